/*
 * Defines one field inside a web associate section: the user-defined field it shows (prefix plus
 * name), its label, tip, required flag, control type and display size. WebAssociateId,
 * ControlTypeID, FieldPrefix and FieldName are mirrored by the lazily loaded WebAssociates,
 * WebControlType, SystemFiles and SystemUserDefinedFields objects, each fetched through its
 * factory. Setting a key drops every cached object that depends on it. GetWidth and GetRows supply
 * display defaults when no size is stored. Validate checks the required values, the Y/N flag, that
 * multi-line fields use a memo control, and that FieldName names a writable property of
 * CaseAssociatesNames.
 */
using System; 
using DrameMex.Validation;
namespace DrameMex
{
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class WebAssociatesFields: DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		
		#region Member Variables
		
	

		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private int _webAssociateFieldID;
		private int _webAssociateId;
		private string _fieldPrefix;
		private string _fieldName;
		private int _fieldOrder;
		private string _fieldLabel;
		private string _fieldTip;
		private string _required;
		private int? _controlTypeID;
		private byte? _lines;
		private byte? _widthChars;
		private WebAssociates _webAssociates;
		private WebControlType _webControlType;
		private SystemUserDefinedFields _systemUserDefinedFields;
		private SystemFiles _systemFiles;
		#endregion


		#region Constructors
		        public WebAssociatesFields()
        {
            _webAssociateFieldID = int.MinValue;
            // New fields start as required ("Y") with prefix "CAN:", so Required passes its list
            // check and FieldPrefix its required check without being set.
            _required = "Y";
            _fieldPrefix = "CAN:";
        }

		#endregion Constructors

		#region Public Properties

        public virtual int WebAssociateFieldID
        {
            get { return _webAssociateFieldID; }
        }
        
        public virtual int WebAssociateId
        {
        	get
				{
					// A loaded parent's WebAssociateID overwrites the stored id, so a parent that
					// is not yet saved makes this read return int.MinValue.
					if(this.WebAssociates != null)
					{
						_webAssociateId = this.WebAssociates.WebAssociateID;
					}
					return _webAssociateId;
				}
        	set
				{
					if (_webAssociateId != value)
					{
                        _webAssociates = null;
						_webAssociateId = value;
						OnPropertyChanged("WebAssociateId");
					}
				}
        }
        
        public virtual string FieldPrefix
        {
        	get
				{
					// Reading FieldPrefix reads SystemFiles, which can fetch by prefix; when a
					// record is found, its Prefix replaces the stored value.
					if(this.SystemFiles != null)
					{
						_fieldPrefix = this.SystemFiles.Prefix;
					}
					return _fieldPrefix;
				}
        	set
				{
					if (_fieldPrefix != value)
					{
                        // Both caches depend on the prefix, since SystemUserDefinedFields is
                        // fetched by prefix and name and SystemFiles by prefix, so both are
                        // dropped so the next reads use the new prefix.
                        _systemUserDefinedFields = null;
                        _systemFiles = null;
						_fieldPrefix = value;
						OnPropertyChanged("FieldPrefix");
					}
				}
        }
        
        public virtual string FieldName
        {
        	get
				{
					if(this.SystemUserDefinedFields != null)
					{
						_fieldName = this.SystemUserDefinedFields.Fieldname;
					}
					return _fieldName;
				}
        	set
				{
					if (_fieldName != value)
					{
                        // Only the user-defined field depends on the name; SystemFiles stays
                        // cached because the prefix has not changed.
                        _systemUserDefinedFields = null;
						_fieldName = value;
						OnPropertyChanged("FieldName");
					}
				}
        }
        
        public virtual int FieldOrder
        {
        	get
				{
					return _fieldOrder;
				}
        	set
				{
					if (_fieldOrder != value)
					{
						_fieldOrder = value;
						OnPropertyChanged("FieldOrder");
					}
				}
        }
        
        public virtual string FieldLabel
        {
        	get
				{
					return _fieldLabel;
				}
        	set
				{
					if (_fieldLabel != value)
					{
						_fieldLabel = value;
						OnPropertyChanged("FieldLabel");
					}
				}
        }
        
        public virtual string FieldTip
        {
        	get
				{
					return _fieldTip;
				}
        	set
				{
					if (_fieldTip != value)
					{
						_fieldTip = value;
						OnPropertyChanged("FieldTip");
					}
				}
        }
        
        public virtual string Required
        {
        	get
				{
					return _required;
				}
        	set
				{
					if (_required != value)
					{
						_required = value;
						OnPropertyChanged("Required");
					}
				}
        }
        
        public virtual string Required_Value
        {
        	// "Y" gives "Yes", "N" gives "No", and anything else, including null or empty, is
        	// returned unchanged.
        	get
				{
					if (string.IsNullOrEmpty(_required))
						return _required;
					if (_required.Equals("Y"))
						return "Yes";
					if (_required.Equals("N"))
						return "No";
					return _required;
				}
        }
        
        public virtual int? ControlTypeID
        {
        	get
				{
					if(this.WebControlType != null)
					{
						_controlTypeID = this.WebControlType.ControlTypeID;
					}
					return _controlTypeID;
				}
        	set
				{
					if (_controlTypeID != value)
					{
                        _webControlType = null;
						_controlTypeID = value;
						OnPropertyChanged("ControlTypeID");
					}
				}
        }
        
        public virtual byte? Lines
        {
        	get
				{
					return _lines;
				}
        	set
				{
					if (_lines != value)
					{
						_lines = value;
						OnPropertyChanged("Lines");
					}
				}
        }
        
        public virtual byte? WidthChars
        {
        	get
				{
					return _widthChars;
				}
        	set
				{
					if (_widthChars != value)
					{
						_widthChars = value;
						OnPropertyChanged("WidthChars");
					}
				}
        }
        
        [GenWise(RelationID="0dfd4aae-58f8-4fda-92d5-c6bbcafef6ba")]
        public virtual WebAssociates WebAssociates
        {
        	// Looks up the parent only for an id other than 0 and int.MinValue, so a field whose
        	// parent was never saved, or was detached by DeleteWebAssociatesFields, triggers no
        	// lookup.
        	get
					{
						if (_webAssociates == null)
						{
							if(!_webAssociateId.Equals(0) & !_webAssociateId.Equals(int.MinValue))
							{
								_webAssociates = new WebAssociatesFactory().Get(_webAssociateId);
							}
							else if (_webAssociates != null && _webAssociates.WebAssociateID.Equals(int.MinValue))
								_webAssociates = null;
						}
						return _webAssociates;
					}
        	set
				{
					if (_webAssociates != value)
					{
						if (value == null)
							_webAssociateId = int.MinValue;
						else
							_webAssociateId = value.WebAssociateID;
                            
						_webAssociates = value;
					}
				}
        }        
        
        [GenWise(RelationID="bb872fc1-2b60-442e-b515-f5591ff1f89a")]
        public virtual WebControlType WebControlType
        {
        	get
					{
						if (_webControlType == null)
						{
							// A null or int.MinValue id means no control type, so WebControlType
							// stays null and Validate treats the field as not a memo.
							if(_controlTypeID.HasValue && !_controlTypeID.Value.Equals(int.MinValue) )
							{
								_webControlType = new WebControlTypeFactory().Get(_controlTypeID.Value);
							}
							else if (_webControlType != null && _webControlType.ControlTypeID.Equals(null))
								_webControlType = null;
						}
						return _webControlType;
					}
        	set
				{
					if (_webControlType != value)
					{
						if (value == null)
							_controlTypeID = null;
						else
							_controlTypeID = value.ControlTypeID;
                            
						_webControlType = value;
					}
				}
        }        
        
        /// <summary>
        /// Fetches only when both prefix and name are non-empty; for example, prefix "CAN:" with a
        /// name N calls Fetch("CAN:", N). The setter copies both keys from the object, or empties
        /// them for null, and drops the cached SystemFiles so it is reloaded for the possibly new
        /// prefix.
        /// </summary>
        [GenWise(RelationID="f82d0fd2-078e-4607-9260-9ec0f5488fa5")]
        public virtual SystemUserDefinedFields SystemUserDefinedFields
        {
        	get
					{
						if (_systemUserDefinedFields == null && _systemUserDefinedFields == null)
						{
							if(!string.IsNullOrEmpty(_fieldPrefix) && !_fieldPrefix.Equals(string.Empty) && !string.IsNullOrEmpty(_fieldName) && !_fieldName.Equals(string.Empty))
							{
								_systemUserDefinedFields = new SystemUserDefinedFieldsFactory().Fetch(_fieldPrefix, _fieldName);
							}
							else if (_systemUserDefinedFields != null && (_systemUserDefinedFields.Fileprefix.Equals(string.Empty) || _systemUserDefinedFields.Fieldname.Equals(string.Empty)))
								_systemUserDefinedFields = null;
						}
						return _systemUserDefinedFields;
					}
        	set
				{
					if (_systemUserDefinedFields != value)
					{
						if (value == null)
							_fieldPrefix = string.Empty;
						else
							_fieldPrefix = value.Fileprefix;
                            
						if (value == null)
							_fieldName = string.Empty;
						else
							_fieldName = value.Fieldname;
                            
						_systemFiles = null;
						_systemUserDefinedFields = value;
					}
				}
        }        
        
        /// <summary>
        /// Resolved by prefix alone through FetchByIX_Prefix. Its setter rewrites _fieldPrefix but
        /// leaves any cached SystemUserDefinedFields in place.
        /// </summary>
        [GenWise(RelationID="8a452676-8186-479e-8bce-eb95db98debe")]
        public virtual SystemFiles SystemFiles
        {
        	get
					{
						if (_systemFiles == null)
						{
							if(!string.IsNullOrEmpty(_fieldPrefix))
							{
								_systemFiles = new SystemFilesFactory().FetchByIX_Prefix(_fieldPrefix);
							}
							else if (_systemFiles != null && _systemFiles.Prefix.Equals(string.Empty))
								_systemFiles = null;
						}
						return _systemFiles;
					}
        	set
				{
					if (_systemFiles != value)
					{
						if (value == null)
							_fieldPrefix = string.Empty;
						else
							_fieldPrefix = value.Prefix;
                            
						_systemFiles = value;
					}
				}
        }        
       		
		/// <summary>
		/// Each read reruns the whole of Validate, including any factory lookups it triggers.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				System.Collections.Generic.List<Error> errors = Validate();
				if (errors.Count > 0)
					return false;
				
				return true;
			}
			
		}
		#endregion

		#region Public Functions

        /// <summary>
        /// Falls back to 80 characters when WidthChars is null; a stored 0 is returned as 0, and
        /// byte storage keeps the result within 0 to 255.
        /// </summary>
        public virtual int GetWidth()
        {
            return !WidthChars.HasValue ? 80 : WidthChars.Value;
        }

        /// <summary>
        /// A null Lines gives 2 rows, so callers always get a row count even before a size is
        /// saved.
        /// </summary>
        public virtual int GetRows()
        {
            return !Lines.HasValue ? 2 : Lines.Value;
        }

		#endregion
		
		#region Protected Functions
		#region OnPropertyChanged

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}
		
		#endregion

		#endregion
		#region Validate Functions

		/// <summary>
		/// Collects errors in order: the required prefix, name and label, the Y/N check, the memo
		/// rule, then the property checks against CaseAssociatesNames. Reading FieldPrefix,
		/// FieldName and WebControlType here may fetch related objects through their factories.
		/// </summary>
		public virtual System.Collections.Generic.List<DrameMex.Error> Validate()
		{
			var errors = new System.Collections.Generic.List<DrameMex.Error>();
			
			DrameMex.Error e = ValidateFieldPrefixIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidateFieldNameIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidateFieldLabelRequiredValidation();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidateRequiredListValidation();
			if (e != null)
			{
				errors.Add(e);
			}
			
			if(Lines.HasValue && Lines.Value > 1 && (WebControlType == null || WebControlType.Description.ToLower() != "memo"))
			{
				errors.Add(new DrameMex.Error("Use a MEMO if you want >1 line"));
			}

            // A fresh instance is used only to read the list of public properties through
            // TypeDescriptor.
            var caseAssociateNames = new CaseAssociatesNames();
            // Whitespace is trimmed, so a FieldName of "  " passes ValidateFieldNameIsRequired but
            // stops here with "Field Name CAN'T be empty", while a null or empty name gets both
            // messages. Returning early skips the property lookup, which needs a name.
            var cleanUDF = (FieldName ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(cleanUDF))
            {
                errors.Add(new DrameMex.Error("Field Name CAN'T be empty"));
                return errors;
            }

            // The name indexer of PropertyDescriptorCollection returns null when no property
            // matches, and the match is by exact name, so the name's letter case must agree with
            // the property's.
            var propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(caseAssociateNames)[cleanUDF];

            if (propertyDescriptor == null)
            {
                errors.Add(new DrameMex.Error("The Property " + cleanUDF + " was not found in object."));
                return errors;
            }

            // A property that is found but read-only adds an error and falls through to the final
            // return along with any earlier errors.
            if (propertyDescriptor.IsReadOnly)
            {
                errors.Add(new DrameMex.Error("The Property " + cleanUDF + " is read only. can't be written"));
            }


			
			return errors;
 		}
		
		public virtual Error ValidateFieldPrefixIsRequired()
		{
			if(string.IsNullOrEmpty(this.FieldPrefix))
			{
				var error = new Error();
				
				error.ErrorMessage = "FieldPrefix is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidateFieldNameIsRequired()
		{
			if(string.IsNullOrEmpty(this.FieldName))
			{
				var error = new Error();
				
				error.ErrorMessage = "FieldName is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidateFieldLabelRequiredValidation()
		{
			if(string.IsNullOrEmpty(this.FieldLabel))
			{
				var error = new Error();
				
				error.ErrorMessage = "Field label is required";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidateRequiredListValidation()
		{
			if("Y".Equals(this.Required))
				return null;
		
			if("N".Equals(this.Required))
				return null;
			
			var error = new Error();
			
			error.ErrorMessage = "Please select a valid option";
			
			return error;
		}
		#endregion
		
		#region Events

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		
		#endregion
	}
}
