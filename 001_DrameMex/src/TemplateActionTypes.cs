using System;
using System.Collections.Generic;
using System.ComponentModel;

using DrameMex.Validation;

namespace DrameMex
{
    /// <summary>
    /// Object Name:    TemplateActionTypes   
    /// </summary>
    [Serializable, GenWiseAttribute(IsDataSourceEntity = true)]
    public class TemplateActionTypes : IValidatable, INotifyPropertyChanged
    {
        [NonSerialized()]
        protected PropertyChangedEventHandler _propertyChanged;

        #region MEMBER VARIABLES
        /// <summary>
        /// Code is the key; Validate requires it to be non-empty.
        /// </summary>
        private String _code;
        private String _description;
        #endregion//MEMBER VARIABLES

        #region PROPERTIES
		public virtual String Code 
		{
			get { return _code; }
			set
			{
				// Ordinal comparison; an unchanged value raises no event.
				if(_code != value)
				{
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}

		public virtual String Description 
		{
			get { return _description; }
			set
			{
				if(_description != value)
				{
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}

        #endregion//PROPERTIES

        #region VALIDATION PROPERTIES
        /// <summary>
        /// Check to see if this TemplateActionTypes is currently valid. 
        /// This will check the return of <code>Validate()</code> to see if the 
        /// Error count is greater than zero.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public virtual bool IsValid
        {
            get
            {
                // Recomputed on each read; nothing is cached.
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
        /// Creates a new instance of the <see cref="T:TemplateActionTypes"/> class.
        /// </summary>
        public TemplateActionTypes() { }
        public TemplateActionTypes(
			String pCode 
			)
        {
			// The field is set directly, so construction raises no PropertyChanged.
			_code = pCode;
        }
        #endregion//CONSTRUCTORS

        #region VALIDATION METHODS
        /// <summary>
        /// Run all class validations and return a List of Error objects.
        /// </summary>
        public virtual List<Error> Validate()
        {
            List<Error> lErrors = new List<Error>();
            DrameMex.Error lCODEIsRequired = ValidateCODEIsRequired();
            if (lCODEIsRequired != null)
            {
                lErrors.Add(lCODEIsRequired);
            }
			// An empty Code adds a second error next to the required-field error, so an invalid
			// record reports two.
			if (string.IsNullOrEmpty(this.Code))
			{
				lErrors.Add(new Error("The PK Column (CODE) can not be null!. "));
			}
            return lErrors;
        }
		/// <summary>
		/// Determines whether or not CODE is required and has a valid value.
		/// </summary>
		public virtual Error ValidateCODEIsRequired()
		{
			if (String.IsNullOrEmpty(this.Code))
			{
				Error lError = new Error();
				lError.ErrorMessage = "CODE is required and therefore must have a value.";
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
