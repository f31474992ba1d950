/*
 * Holds one template record as a bindable entity. Each string property setter stores its value and
 * raises PropertyChanged through OnPropertyChanged when the value changes. The two child lists,
 * ActionWorkTypes and WebForms, are created empty on first read. AddWebForm and DeleteWebForms
 * keep a web form's Templates reference in step with its membership in WebForms, and AddWebForm
 * rejects a form whose own validation fails. Validate checks only Wkcode, and IsValid reruns it on
 * every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using DrameMex.Validation;

namespace DrameMex
{
    /// <summary>
    /// Object Name:    Templates   
    /// </summary>
    [Serializable, GenWiseAttribute(IsDataSourceEntity = true)]
    public class Templates : IValidatable, INotifyPropertyChanged
    {
        /// <summary>
        /// Marked NonSerialized so subscribers are not written out with the entity; a deserialized
        /// copy starts with no handlers until something subscribes again.
        /// </summary>
        [NonSerialized()]
        protected PropertyChangedEventHandler _propertyChanged;

        #region MEMBER VARIABLES
        /// <summary>
        /// Wkcode is the key field; Validate checks none of the other strings, so they may be null
        /// or empty.
        /// </summary>
        private String _wktype;
        private String _wkcode;
        private String _wkdesc;
        private String _wkaction;
        private String _wkaccsrn;
        private String _wksrnlit;
        private String _wksrncon;
        private String _wksrnprb;
        private String _wksrndrc;
        private String _wksrngen;
        private String _wkpath;
        private String _dept;
        private String _sourceMatter;

        /// <summary>
        /// Both child lists stay null until their getter first runs, or until a setter stores null.
        /// </summary>
        private IList<ActionWorkTypes> _actionWorkTypes;
        private IList<WebForms> _webForms;

        #endregion//MEMBER VARIABLES

        #region PROPERTIES
		public virtual String Wktype 
		{
			get { return _wktype; }
			set
			{
				// Each setter in this class uses the string inequality operator, so assigning the
				// same text raises no event, while null and an empty string count as different
				// values and do raise one.
				if(_wktype != value)
				{
					_wktype = value;
					OnPropertyChanged("Wktype");
				}
			}
		}

		public virtual String Wkcode 
		{
			get { return _wkcode; }
			set
			{
				if(_wkcode != value)
				{
					_wkcode = value;
					OnPropertyChanged("Wkcode");
				}
			}
		}

		public virtual String Wkdesc 
		{
			get { return _wkdesc; }
			set
			{
				if(_wkdesc != value)
				{
					_wkdesc = value;
					OnPropertyChanged("Wkdesc");
				}
			}
		}

		public virtual String Wkaction 
		{
			get { return _wkaction; }
			set
			{
				if(_wkaction != value)
				{
					_wkaction = value;
					OnPropertyChanged("Wkaction");
				}
			}
		}

		public virtual String Wkaccsrn 
		{
			get { return _wkaccsrn; }
			set
			{
				if(_wkaccsrn != value)
				{
					_wkaccsrn = value;
					OnPropertyChanged("Wkaccsrn");
				}
			}
		}

		public virtual String Wksrnlit 
		{
			get { return _wksrnlit; }
			set
			{
				if(_wksrnlit != value)
				{
					_wksrnlit = value;
					OnPropertyChanged("Wksrnlit");
				}
			}
		}

		public virtual String Wksrncon 
		{
			get { return _wksrncon; }
			set
			{
				if(_wksrncon != value)
				{
					_wksrncon = value;
					OnPropertyChanged("Wksrncon");
				}
			}
		}

		public virtual String Wksrnprb 
		{
			get { return _wksrnprb; }
			set
			{
				if(_wksrnprb != value)
				{
					_wksrnprb = value;
					OnPropertyChanged("Wksrnprb");
				}
			}
		}

		public virtual String Wksrndrc 
		{
			get { return _wksrndrc; }
			set
			{
				if(_wksrndrc != value)
				{
					_wksrndrc = value;
					OnPropertyChanged("Wksrndrc");
				}
			}
		}

		public virtual String Wksrngen 
		{
			get { return _wksrngen; }
			set
			{
				if(_wksrngen != value)
				{
					_wksrngen = value;
					OnPropertyChanged("Wksrngen");
				}
			}
		}

		public virtual String Wkpath 
		{
			get { return _wkpath; }
			set
			{
				if(_wkpath != value)
				{
					_wkpath = value;
					OnPropertyChanged("Wkpath");
				}
			}
		}

		public virtual String Dept 
		{
			get { return _dept; }
			set
			{
				if(_dept != value)
				{
					_dept = value;
					OnPropertyChanged("Dept");
				}
			}
		}

		public virtual String SourceMatter 
		{
			get { return _sourceMatter; }
			set
			{
				if(_sourceMatter != value)
				{
					_sourceMatter = value;
					OnPropertyChanged("SourceMatter");
				}
			}
		}

        [GenWiseAttribute(RelationID = "1c0907dc-7cd8-4960-be7e-5fa28642e265", CollectionOfType = typeof(ActionWorkTypes))]
        public virtual IList<ActionWorkTypes> ActionWorkTypes
        {
            get 
            {
				// Creating the list on demand means callers can add to it without a null check;
				// after the setter stores null, the next read hands back a fresh empty list.
				if (_actionWorkTypes == null) _actionWorkTypes = new List<ActionWorkTypes>();
				return _actionWorkTypes; 
            }
            // The reference check skips a no-op assignment; unlike the scalar setters, replacing a
            // list raises no PropertyChanged.
            set { if (!ReferenceEquals(_actionWorkTypes, value)) { _actionWorkTypes = value; } }
        }
        [GenWiseAttribute(RelationID = "9e5be012-21dc-44cb-b841-0ff9ce1ac40d", CollectionOfType = typeof(WebForms))]
        public virtual IList<WebForms> WebForms
        {
            get 
            {
				if (_webForms == null) _webForms = new List<WebForms>();
				return _webForms; 
            }
            set { if (!ReferenceEquals(_webForms, value)) { _webForms = value; } }
        }
        
        #endregion//PROPERTIES

        #region VALIDATION PROPERTIES
        /// <summary>
        /// Check to see if this Templates is currently valid. 
        /// This will check the return of <code>Validate()</code> to see if the 
        /// Error count is greater than zero.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public virtual bool IsValid
        {
            get
            {
                // Validation is rebuilt on each read, so the result always reflects the current
                // Wkcode.
                List<Error> lErrors = this.Validate();
                if (lErrors.Count > 0)
                    return false;
                else
                    return true;
            }
        }

        #endregion//VALIDATION PROPERTIES

        #region INotifyPropertyChanged Members
        protected virtual void OnPropertyChanged(string pPropertyChanged)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        #endregion

        #region CONSTRUCTORS
         /// <summary>
        /// Creates a new instance of the <see cref="T:Templates"/> class.
        /// </summary>
        public Templates() { }
        /// <summary>
        /// Writes the field directly, so constructing with a key raises no PropertyChanged.
        /// </summary>
        public Templates(
			String pWkcode 
			)
        {
			_wkcode = pWkcode;
        }
        #endregion//CONSTRUCTORS

		public virtual void AddWebForm(WebForms pWebForms)
		{ 
			if (pWebForms == null) throw new ArgumentNullException("pWebForms");
				// The parent reference is assigned before the validity check, so the form's
				// Validate runs with it already in place; if the check fails an exception is
				// thrown and the form is not added to WebForms.
				pWebForms.Templates = this;
			if (!pWebForms.IsValid) 
			{
				// Validate is called a second time here only to format the error list into the
				// exception message.
				throw new Exception("pWebForms failed on the Validate() method." + Error.ErrorsToString(pWebForms.Validate()));
			}	
			this.WebForms.Add(pWebForms);
		}	
		public virtual void DeleteWebForms(WebForms pWebForms)
		{	
			if (pWebForms == null) throw new ArgumentNullException("pWebForms");
			// If the form is not in the list, Remove changes nothing, yet its Templates reference
			// is still cleared on the next line.
			this.WebForms.Remove(pWebForms);
			pWebForms.Templates = null;
		}

        #region VALIDATION METHODS
        /// <summary>
        /// Run all class validations and return a List of Error objects.
        /// </summary>
        public virtual List<Error> Validate()
        {
            List<Error> lErrors = new List<Error>();
            // A null or empty Wkcode produces two errors, one from ValidateWKCODEIsRequired and
            // one from the primary-key check below, so the returned list holds either zero or two
            // entries.
            DrameMex.Error lWKCODEIsRequired = ValidateWKCODEIsRequired();
            if (lWKCODEIsRequired != null)
            {
                lErrors.Add(lWKCODEIsRequired);
            }
			if (string.IsNullOrEmpty(this.Wkcode))
			{
				lErrors.Add(new Error("The PK Column (WKCODE) can not be null!. "));
			}
            return lErrors;
        }
		/// <summary>
		/// Determines whether or not WKCODE is required and has a valid value.
		/// </summary>
		public virtual Error ValidateWKCODEIsRequired()
		{
			if (String.IsNullOrEmpty(this.Wkcode))
			{
				Error lError = new Error();
				lError.ErrorMessage = "WKCODE is required and therefore must have a value.";
				return lError;
			}
			else
			{
				return null;
			}
		}
        #endregion//VALIDATION METHODS
    }
}
