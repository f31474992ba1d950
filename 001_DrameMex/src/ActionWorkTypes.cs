/*
 * Represents one row that links a work type to an action code, keyed by both values together.
 * Property setters raise PropertyChanged only when a value really changes, and changing a key
 * clears the cached related object for that key. The Templates and TemplateActions getters load
 * those related objects on demand from their factories and keep them until the matching key
 * changes. Assigning a related object writes its code back into the key field. Validate checks
 * that both keys are present, and IsValid, Equals, GetHashCode and VirtualPk all build on the two
 * keys.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// ActionWorkTypes object. 
	/// Mapped to SQL Table <b>Action Work Types</b> 
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class ActionWorkTypes : IValidatable , INotifyPropertyChanged 
	{
		

		#region "Fields "
        /// <summary>
        /// Marked NonSerialized, so subscribers are not carried through serialization and the
        /// handler is null on a deserialized copy until someone subscribes again.
        /// </summary>
        [NonSerialized] protected PropertyChangedEventHandler _propertyChanged;
		private string _worktype;
		private string _actioncode;
		private decimal? _seq;
		private string _forCopy;
    	/// <summary>
    	/// Cached related objects; null means not loaded yet, and the getters below reload them
    	/// from the key fields.
    	/// </summary>
    	private Templates _templates;
		private TemplateActions _templateActions;
		#endregion
		#region "Properties "
        /// <remarks>
        /// This is the PK Column<br/>
        /// Mandatory property <br/>
        /// Database column CASELink.INI.ActionWorkTypes.WORKTYPE<br/>
        /// </remarks>
		public virtual string Worktype 
		{
			get 
			{
				return _worktype;
			}
			set
			{
				if(_worktype != value)
				{
					// Drops the cached template so the next Templates read loads the one for the
					// new work type instead of returning the old one.
					_templates = null;
					_worktype = value;
					OnPropertyChanged("Worktype");
				}
			}
		}
		
        /// <remarks>
        /// This is the PK Column<br/>
        /// Mandatory property <br/>
        /// Database column CASELink.INI.ActionWorkTypes.ACTIONCODE<br/>
        /// </remarks>
		public virtual string Actioncode 
		{
			get 
			{
				return _actioncode;
			}
			set
			{
				if(_actioncode != value)
				{
					// Drops the cached action for the same reason as Worktype does, so
					// TemplateActions reloads it for the new code.
					_templateActions = null;
					_actioncode = value;
					OnPropertyChanged("Actioncode");
				}
			}
		}
		
        /// <remarks>
        /// Database column CASELink.INI.ActionWorkTypes.SEQ<br/>
        /// </remarks>
		public virtual decimal? Seq 
		{
			get 
			{
				return _seq;
			}
			set
			{
				if(_seq != value)
				{
					_seq = value;
					OnPropertyChanged("Seq");
				}
			}
		}
		
        /// <remarks>
        /// Database column CASELink.INI.ActionWorkTypes.FORCOPY<br/>
        /// </remarks>
		public virtual string ForCopy 
		{
			get 
			{
				return _forCopy;
			}
			set
			{
				if(_forCopy != value)
				{
					_forCopy = value;
					OnPropertyChanged("ForCopy");
				}
			}
		}
				
		/// <summary>
		/// Associated Templates
		/// </summary>
		[GenWise(RelationID="1c0907dc-7cd8-4960-be7e-5fa28642e265")]
		
		public virtual Templates Templates
		{
			get
			{
				// Loads the template lazily by Worktype; after that the cached instance is returned
				// until Worktype changes.
				if (_templates == null)
				{
					// With no work type there is nothing to look up, so the getter returns null
					// without calling the factory.
					if (string.IsNullOrEmpty(_worktype) || _worktype.Equals(string.Empty))
					{
						if (_templates != null && _templates.Wkcode.Equals(string.Empty))
						{
							_templates = null;
						}
					}
					else
					{
						_templates = new TemplatesFactory().Get(_worktype);
					}
				}
        	
				return _templates;
			}
			
			set
			{
				// A null value leaves the key as an empty string, not null. The key field is
				// written directly, so no PropertyChanged is raised for Worktype here.
				if (_templates != value)
				{
					if (value == null)
						_worktype = string.Empty;
					else
                    	_worktype = value.Wkcode;
                    _templates = value;
				}
			}
		}

		
		/// <summary>
		/// Associated TemplateActions
		/// </summary>
		[GenWise(RelationID="d463afb6-79f5-4dc1-9dd5-dbd0ff7f2ac0")]
		
		public virtual TemplateActions TemplateActions
		{
			get
			{
				// Loads the template action lazily by Actioncode; after that the cached instance is
				// returned until Actioncode changes.
				if (_templateActions == null)
				{
					if (string.IsNullOrEmpty(_actioncode) || _actioncode.Equals(string.Empty))
					{
						if (_templateActions != null && _templateActions.Actioncode.Equals(string.Empty))
						{
							_templateActions = null;
						}
					}
					else
					{
						_templateActions = new TemplateActionsFactory().Get(_actioncode);
					}
				}
        	
				return _templateActions;
			}
			
			set
			{
				// Works like the Templates setter: null gives an empty Actioncode, and no
				// PropertyChanged is raised for Actioncode.
				if (_templateActions != value)
				{
					if (value == null)
						_actioncode = string.Empty;
					else
                    	_actioncode = value.Actioncode;
                    _templateActions = value;
				}
			}
		}

		/// <summary>
		/// Joins the two keys with '^', and a null key contributes nothing. Worktype "AB" with
		/// Actioncode "X1" gives "AB^X1", and a null Worktype with the same code gives "^X1".
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string voReturnValue = string.Empty;
				if(Worktype != null) voReturnValue += Worktype.ToString();
				voReturnValue += "^";
				if(Actioncode != null) voReturnValue += Actioncode.ToString();
				return voReturnValue;
			}
		}

        
        /// <summary>
        /// IValidatable implementation property. 
        /// </summary>
        [Bindable(false)]
        public virtual bool IsValid
        {
            // Runs the full Validate on every read, so the result follows the current values; the
            // object is valid only when no error comes back.
            get
            {
                List<Error> voErr = Validate();
                if (voErr.Count > 0)
                    return false;
                else
                    return true;
            }
        }
        #endregion

        #region "Events "
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(string pPropertyChanged)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));            
        }
        #endregion
		#region "Constructors "
		
		/// <summary>
		/// Minimal constructor 
		/// </summary>
        public ActionWorkTypes()
		{ 
		}

		/// <summary>
		/// Full constructor 
		/// </summary>
		public ActionWorkTypes(string pWorktype, string pActioncode)
		{ 
			// Assigns the fields directly, so no PropertyChanged events fire during construction.
			_worktype = pWorktype;
			_actioncode = pActioncode;
		}
		#endregion
						
		#region " GetHashCode and Equals "

		public override int GetHashCode() 
		{
			// Null keys count as empty, as they do in Equals, so equal objects get equal hashes.
			// The keys are joined with no separator, so ("AB","C") and ("A","BC") share a hash,
			// and Equals still tells them apart.
			string voPK = string.Empty;
			if(Worktype != null) voPK += Worktype.ToString();
			if(Actioncode != null) voPK += Actioncode.ToString();
			return voPK.GetHashCode();
		}

		/// <summary>
		/// Two instances are equal when their Worktype and Actioncode match, regardless of other fields.
		/// </summary>
		public override bool Equals(object pObject)
		{
			ActionWorkTypes voToCompare = pObject as ActionWorkTypes;
			if(voToCompare == null) 
				return false;
			// string.Equals is ordinal and case-sensitive. Null and empty keys compare as equal,
			// so an object with a null Worktype equals one whose Worktype is empty.
			if(string.Equals(voToCompare.Worktype ?? string.Empty, Worktype ?? string.Empty)
				&& string.Equals(voToCompare.Actioncode ?? string.Empty, Actioncode ?? string.Empty))
				return true;
			return false;
		}
		#endregion  

		#region " Additionnal members "

        /// <summary>
        /// IValidatable implementation function. 
        /// </summary>
        /// <returns>List of Errors</returns>
        public virtual List<Error> Validate()
        {
            // A missing key is reported twice, once by its IsRequired check and once by the PK
            // check below, so an instance with both keys empty returns four errors.
            List<Error> voReturnValue = new List<Error>();
            Error voError;

			voError = ValidateWORKTYPEIsRequired();
            if (voError != null)
            {
                voReturnValue.Add(voError);
            }
			voError = ValidateACTIONCODEIsRequired();
            if (voError != null)
            {
                voReturnValue.Add(voError);
            }
            if (string.IsNullOrEmpty(Worktype))
            {
                voReturnValue.Add(new Error("The PK Column (WORKTYPE) can not be null!. "));
            }
            if (string.IsNullOrEmpty(Actioncode))
            {
                voReturnValue.Add(new Error("The PK Column (ACTIONCODE) can not be null!. "));
            }
			return voReturnValue;            
        }
		
		/// <summary>
        /// The WORKTYPE is mandatory 
        /// </summary>
        /// <returns>A Validation.Error if error, null otherwise</returns>
        public virtual Error ValidateWORKTYPEIsRequired()
        {
            // Null and empty both fail, but a value made only of spaces passes.
            if (string.IsNullOrEmpty(Worktype))
            {
                Error voError = new Error();
                voError.ErrorMessage
                    = "WORKTYPE is required and therefore must have a value.";
                return voError;
            }
			return null;
        }
		
		/// <summary>
        /// The ACTIONCODE is mandatory 
        /// </summary>
        /// <returns>A Validation.Error if error, null otherwise</returns>
        public virtual Error ValidateACTIONCODEIsRequired()
        {
            if (string.IsNullOrEmpty(Actioncode))
            {
                Error voError = new Error();
                voError.ErrorMessage
                    = "ACTIONCODE is required and therefore must have a value.";
                return voError;
            }
			return null;
        }

		#endregion
	}
}
