using System;
using System.Collections.Generic;
using System.ComponentModel;

using DrameMex.Validation;

namespace DrameMex
{
    /// <summary>
    /// Object Name:    CaseUDFAnswers   
    /// </summary>
    [Serializable, GenWiseAttribute(IsDataSourceEntity = true)]
    public class CaseUDFAnswers : IValidatable, INotifyPropertyChanged
    {
        [NonSerialized()]
        protected PropertyChangedEventHandler _propertyChanged;

        #region MEMBER VARIABLES
        /// <summary>
        /// Casecode, Udffile and Udfname together form the key used by VirtualPk, GetHashCode,
        /// Equals and Validate.
        /// </summary>
        private String _casecode;
        private String _udffile;
        private String _udfname;
        private Nullable<short> _seqno;
        private Nullable<DateTime> _dateValue;
        private Nullable<decimal> _numberValue;
        private String _forCopy;
        private string _text1;
        private CaseMaster _caseMaster;
        private SystemUserDefinedFields _systemUserDefinedFields;
        #endregion//MEMBER VARIABLES

        #region PROPERTIES
		public virtual String Casecode 
		{
			get { return _casecode; }
			set
			{
				if(_casecode != value)
				{
					_caseMaster = null;
					_casecode = value;
					OnPropertyChanged("Casecode");
				}
			}
		}

		public virtual String Udffile 
		{
			get { return _udffile; }
			set
			{
				if(_udffile != value)
				{
					_systemUserDefinedFields = null;
					_udffile = value;
					OnPropertyChanged("Udffile");
				}
			}
		}

		public virtual String Udfname 
		{
			get { return _udfname; }
			set
			{
				if(_udfname != value)
				{
					_systemUserDefinedFields = null;
					_udfname = value;
					OnPropertyChanged("Udfname");
				}
			}
		}

        public virtual Nullable<short> Seqno
        {
            get { return _seqno; }
            set
            {
                if (_seqno != value)
                {
                    _seqno = value;
                    OnPropertyChanged("Seqno");
                }
            }
        }

        /// <summary>
        /// Wrapper property for the Date portion of a DateTime. This
        /// property is used for databinding on the web forms
        /// </summary>
        /// <remarks>
        /// SQL Server DateTime holds an internal representation of both a date and time,
        /// so that the below is required to separate this functionality.
        /// </remarks>
        public virtual string DateValue_Date
        {
            get
            {
                if (!DateValue.HasValue)
                    return string.Empty;
                else
                {
                    // A date equal to the DateTime.MinValue date reads as empty, so a value
                    // holding only a time shows a blank date.
                    if (DateValue.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                        return DateValue.Value.ToShortDateString();
                }
            }
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // With no time part, the time of DateTime.MinValue is used, which is midnight.
                    if (string.IsNullOrEmpty(DateValue_Time))
                        // happy day - the time is the *VERY* start of the day.
                        DateValue = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        // happy day - both pieces were there in the first place.
                        DateValue = Convert.ToDateTime(" " + value + " " + DateValue.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    // Clearing the date keeps the time by moving it onto the DateTime.MinValue
                    // date; only when both parts are empty does the value become null.
                    if (string.IsNullOrEmpty(DateValue_Time))
                        // legit - both were empty.
                        DateValue = null;
                    else
                        // no date given - the date falls back to the *VERY* start of time.
                        DateValue = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + DateValue.Value.ToString("HH:mm:ss.fff"));
                }

            } // set


        }
        /// <summary>
        /// Wrapper property for the Time portion of a DateTime. This
        /// property is used for databinding on the web forms
        /// </summary>
        /// <remarks>
        /// SQL Server DateTime holds an internal representation of both a date and time,
        /// so that the below is required to separate this functionality.
        /// </remarks>
        public virtual string DateValue_Time
        {
            get
            {
                if (!DateValue.HasValue)
                    return string.Empty;
                else
                {
                    // Midnight shows as an empty time, so a value at exactly midnight and a
                    // date-only value look alike.
                    if (DateValue.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return DateValue.Value.ToShortTimeString();
                }
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // With no date the time lands on the DateTime.MinValue date, which the date
                    // getter then shows as empty.
                    if (string.IsNullOrEmpty(DateValue_Date))
                        // broken day - the date is the *VERY* start of time.
                        DateValue = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        // happy day - both pieces were there in the first place.
                        DateValue = Convert.ToDateTime(" " + DateValue_Date + " " + value);
                }
                else
                {
                    if (string.IsNullOrEmpty(DateValue_Date))
                        // legit - both were empty.
                        DateValue = null;
                    else
                        // no time given - the time is the *VERY* start of the day.
                        DateValue = Convert.ToDateTime(" " + DateValue.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
            }
        }


        public virtual Nullable<DateTime> DateValue
        {
            get { return _dateValue; }
            set
            {
                // Raises a change only when null-ness differs or both hold values that differ;
                // null to null does nothing.
                if ((_dateValue.HasValue != value.HasValue) ||
                    (_dateValue.HasValue && _dateValue.GetValueOrDefault() != value.GetValueOrDefault()))
                {
                    _dateValue = value;
                    OnPropertyChanged("DateValue");
                }
            }
        }

        public virtual Nullable<decimal> NumberValue
        {
            get { return _numberValue; }
            set
            {
                // Lifted comparison of nullables; two nulls count as equal and raise no event.
                if (_numberValue != value)
                {
                    _numberValue = value;
                    OnPropertyChanged("NumberValue");
                }
            }
        }

		public virtual String ForCopy 
		{
			get { return _forCopy; }
			set
			{
				if(_forCopy != value)
				{
					_forCopy = value;
					OnPropertyChanged("ForCopy");
				}
			}
		}

        public virtual string Text1
        {
            get { return _text1; }
            set
            {
                if (_text1 != value)
                {
                    _text1 = value;
                    OnPropertyChanged("Text1");
                }
            }
        }


        [GenWiseAttribute(RelationID = "9f23f1a2-1845-42da-b181-62683ec743a5")]
        public virtual CaseMaster CaseMaster
        {
            get
            {
                // Loaded lazily from the database on first read and cached until Casecode changes.
                if (_caseMaster == null)
                {
                    // A null or empty code does no lookup, so the getter returns null.
                    if (!(string.IsNullOrEmpty(_casecode)) && !_casecode.Equals(string.Empty))
                    {
                        _caseMaster = new CaseMasterFactory().Get(_casecode);
                    }
                    else
                    {
                        if (_caseMaster != null && _caseMaster.Cscode.Equals(string.Empty))
                        {
                            _caseMaster = null;
                        }
                    }
                }
                return _caseMaster;
            }
            set
            {
                if (_caseMaster != value)
                {
                    // Setting null writes an empty string, not null, to the key field, and neither
                    // key field raises a change event.
                    if (value == null)
                        _casecode = string.Empty;
                    else
                        _casecode = value.Cscode;
                    _caseMaster = value;
                }
            }
        }
        [GenWiseAttribute(RelationID = "368b2bf0-dc9d-4e98-8baa-64f38d2ecd12")]
        public virtual SystemUserDefinedFields SystemUserDefinedFields
        {
            get
            {
                // Loads on the first read and caches the record until Udffile or Udfname changes.
                if (_systemUserDefinedFields == null || _systemUserDefinedFields == null)
                {
                    // The lookup needs both Udffile and Udfname; if either is empty the getter
                    // returns null.
                    if (!(string.IsNullOrEmpty(_udffile) || _udffile.Equals(string.Empty)) && !(string.IsNullOrEmpty(_udfname) || _udfname.Equals(string.Empty)))
                    {
                        _systemUserDefinedFields = new SystemUserDefinedFieldsFactory().Fetch(_udffile, _udfname);
                    }
                    else
                    {
                        if (_systemUserDefinedFields != null && ((_systemUserDefinedFields.Fileprefix.Equals(string.Empty)) || (_systemUserDefinedFields.Fieldname.Equals(string.Empty))))
                        {
                            _systemUserDefinedFields = null;
                        }
                    }
                }
                return _systemUserDefinedFields;
            }
            set
            {
                if (_systemUserDefinedFields != value)
                {
                    // Setting null leaves both key parts empty strings, and both are written
                    // without change events.
                    if (value == null)
                        _udffile = string.Empty;
                    else
                        _udffile = value.Fileprefix;
                    if (value == null)
                        _udfname = string.Empty;
                    else
                        _udfname = value.Fieldname;
                    _systemUserDefinedFields = value;
                }
            }
        }
        public virtual string VirtualPk
        {
            get
            {
				// Example: "C1", "F", "N" give "C1^F^N"; a null part adds nothing, so null and
				// empty give the same key.
				string vPk = string.Empty;

				if (Casecode != null) vPk += Casecode.ToString();
				vPk += "^";
				if (Udffile != null) vPk += Udffile.ToString();
				vPk += "^";
				if (Udfname != null) vPk += Udfname.ToString();
				return vPk;
            }        
        }
        #endregion//PROPERTIES

        #region VALIDATION PROPERTIES
        /// <summary>
        /// Check to see if this CaseUDFAnswers is currently valid. 
        /// This will check the return of <code>Validate()</code> to see if the 
        /// Error count is greater than zero.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public virtual bool IsValid
        {
            get
            {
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
        /// Creates a new instance of the <see cref="T:CaseUDFAnswers"/> class.
        /// </summary>
        public CaseUDFAnswers() { }
        public CaseUDFAnswers(
			String pCasecode, 
			String pUdffile, 
			String pUdfname 
			)
        {
			_casecode = pCasecode;
			_udffile = pUdffile;
			_udfname = pUdfname;
        }
        #endregion//CONSTRUCTORS

        public override int GetHashCode()
        {
			// The parts are joined with no separator, so "AB","C","D" and "A","BC","D" hash alike.
			string hashcode = string.Empty;

			if (Casecode != null) hashcode += Casecode.ToString();
			if (Udffile != null) hashcode += Udffile.ToString();
			if (Udfname != null) hashcode += Udfname.ToString();
            return hashcode.GetHashCode();
        }
        public override bool Equals(object pObject)
        {
            CaseUDFAnswers _tmpCaseUDFAnswers = pObject as CaseUDFAnswers;
            // Equality compares each key part in turn; a null part counts as an empty one.
            if (_tmpCaseUDFAnswers == null)
                return false;
            else if (string.Equals(_tmpCaseUDFAnswers.Casecode ?? string.Empty, Casecode ?? string.Empty)
                && string.Equals(_tmpCaseUDFAnswers.Udffile ?? string.Empty, Udffile ?? string.Empty)
                && string.Equals(_tmpCaseUDFAnswers.Udfname ?? string.Empty, Udfname ?? string.Empty))
                return true;
            else
                return false;
        }

        #region VALIDATION METHODS
        /// <summary>
        /// Run all class validations and return a List of Error objects.
        /// </summary>
        public virtual List<Error> Validate()
        {
            List<Error> lErrors = new List<Error>();
            DrameMex.Error lCASECODEIsRequired = ValidateCASECODEIsRequired();
            if (lCASECODEIsRequired != null)
            {
                lErrors.Add(lCASECODEIsRequired);
            }
            DrameMex.Error lUDFFILEIsRequired = ValidateUDFFILEIsRequired();
            if (lUDFFILEIsRequired != null)
            {
                lErrors.Add(lUDFFILEIsRequired);
            }
            DrameMex.Error lUDFNAMEIsRequired = ValidateUDFNAMEIsRequired();
            if (lUDFNAMEIsRequired != null)
            {
                lErrors.Add(lUDFNAMEIsRequired);
            }
			// Each empty key part adds two errors: the required-field error and this key-column
			// error.
			if (string.IsNullOrEmpty(this.Casecode))
			{
				lErrors.Add(new Error("The PK Column (CASECODE) can not be null!. "));
			}
			if (string.IsNullOrEmpty(this.Udffile))
			{
				lErrors.Add(new Error("The PK Column (UDFFILE) can not be null!. "));
			}
			if (string.IsNullOrEmpty(this.Udfname))
			{
				lErrors.Add(new Error("The PK Column (UDFNAME) can not be null!. "));
			}
            return lErrors;
        }
		/// <summary>
		/// Determines whether or not CASECODE is required and has a valid value.
		/// </summary>
		public virtual Error ValidateCASECODEIsRequired()
		{
			if (String.IsNullOrEmpty(this.Casecode))
			{
				Error lError = new Error();
				lError.ErrorMessage = "CASECODE is required and therefore must have a value.";
				return lError;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Determines whether or not UDFFILE is required and has a valid value.
		/// </summary>
		public virtual Error ValidateUDFFILEIsRequired()
		{
			if (String.IsNullOrEmpty(this.Udffile))
			{
				Error lError = new Error();
				lError.ErrorMessage = "UDFFILE is required and therefore must have a value.";
				return lError;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Determines whether or not UDFNAME is required and has a valid value.
		/// </summary>
		public virtual Error ValidateUDFNAMEIsRequired()
		{
			if (String.IsNullOrEmpty(this.Udfname))
			{
				Error lError = new Error();
				lError.ErrorMessage = "UDFNAME is required and therefore must have a value.";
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
