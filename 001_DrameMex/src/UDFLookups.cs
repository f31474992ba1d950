using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// UDFLookups is a class which represents a table in the database.
    /// </summary>
    [Serializable()]
    [GenWise(IsDataSourceEntity=true)]
    public class UDFLookups : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
    {
        #region private members
        /// <summary>
        /// FieldName and Code together form the identity used by Equals and GetHashCode.
        /// </summary>
        private string _code;
        private string _fieldName;
        private string _Description;
        #endregion

        #region constructors
        public UDFLookups() { }
        /// <summary>
        /// Sets the two identity fields directly, so no PropertyChanged events fire.
        /// </summary>
        public UDFLookups(string pFieldName, string pCode)
        {
            _fieldName = pFieldName;
            _code = pCode ; 
        }
        #endregion

        #region public properties

        public virtual string Code
        {
            get { return _code; }
            set { _code = value;
                OnPropertyChanged("Code");
            }
        }

        public virtual string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value;
                OnPropertyChanged("FieldName"); 
            }
        }

        public virtual string Description
        {
            get { return _Description; }
            set { _Description = value;
                OnPropertyChanged("Description");
            }
        }

        #endregion

        #region data binding helpers

        /// <summary>
        /// Handlers are not serialized, so a deserialized object raises no events until subscribers
        /// attach again.
        /// </summary>
        [NonSerialized]
        protected PropertyChangedEventHandler _propertyChanged; 

        protected virtual void OnPropertyChanged(string pPropertyChanged)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        #endregion

        #region Methods and functions

        public override bool Equals(object pObject)
        {
            UDFLookups item = pObject as UDFLookups;

            if (item == null) return false;

            // Equality compares FieldName and Code, a null value counting as empty as in the hash.
            if(string.Equals(item.FieldName ?? string.Empty, this.FieldName ?? string.Empty)
                && string.Equals(item.Code ?? string.Empty, this.Code ?? string.Empty)) return true;

            return false;
        }

        public override int GetHashCode()
        {
            // The parts are joined with nothing between them, so FieldName "AB" with Code "C"
            // hashes like "A" with "BC"; Equals still tells the two apart.
            string ItemHashCode = string.Empty;

            if (this.FieldName != null)
                ItemHashCode += this.FieldName;

            if (this.Code != null)
                ItemHashCode += this.Code;

            // Changing FieldName or Code changes the hash, so an object kept in a hash set or
            // dictionary key must not be edited.
            return ItemHashCode.GetHashCode();
        }
        #endregion

        #region "IValidatable Members"
        /// <summary>
        /// Decides whether the object is valid by getting a list of validation errors.
        /// </summary>
        /// <returns>a boolean</returns>
        public virtual bool IsValid
        {
            get
            {
                List<Error> validationErrors = Validate();
                if (validationErrors.Count > 0) return false;
                else return true;
            }
        }

        /// <summary>
        /// Gets a list of validation errors.
        /// </summary>
        /// <returns>List with Errors</returns>
        public virtual List<Error> Validate()
        {
            List<Error> validationErrors = new List<Error>();
            // No rules are checked, so IsValid is always true.
            return validationErrors;

        }
        #endregion
    }
}
