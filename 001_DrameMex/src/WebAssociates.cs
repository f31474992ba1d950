/*
 * Describes one associate section of a web form: the form it belongs to, the associate type it
 * shows, its label, order, popup and multiples flags, and its child field definitions. The keys
 * FormId and CaseAssociateType are mirrored by lazily loaded WebForms and AssociateTypes objects;
 * setting a key drops the cached object, and reading the object fetches it through the matching
 * factory. Children are added and removed through AddWebAssociatesField and
 * DeleteWebAssociatesFields, which also maintain each child's back-reference. Validate checks the
 * required text values and the Y/N flags, and IsValid is true only when it returns no errors.
 */
using System; 
using DrameMex.Validation;
namespace DrameMex
{
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class WebAssociates: DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		
		#region Member Variables
		
	

		/// <summary>
		/// Not serialized, so a deserialized instance starts with no subscribers.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private int _webAssociateID;
		private int _formId;
		private string _caseAssociateType;
		private string _associateLabel;
		private int? _associateOrder;
		private string _popupSelection;
		private string _allowMultiples;
		private short? _defaultMultiples;
		private System.Collections.Generic.IList<WebAssociatesFields> _webAssociatesFields;
		private WebForms _webForms;
		private AssociateTypes _associateTypes;
		#endregion


		#region Constructors
		        public WebAssociates()
        {
            // int.MinValue marks an unsaved section; WebAssociatesFields treats the same value as
            // no parent, so a field attached to a new section gets MinValue as its WebAssociateId.
            _webAssociateID = int.MinValue;
            // Both flags start as "N", so a new section passes the required and Y/N list checks in
            // Validate without either being set.
            _popupSelection = "N";
            _allowMultiples = "N";
        }

		#endregion Constructors

		#region Public Properties

        public virtual int WebAssociateID
        {
            get { return _webAssociateID; }
        }
        
        public virtual int FormId
        {
        	// Reading FormId may trigger the WebForms lookup; when a form is loaded, its FormId
        	// overwrites the stored key.
        	get
				{
					if(this.WebForms != null)
					{
						_formId = this.WebForms.FormId;
					}
					return _formId;
				}
        	set
				{
					if (_formId != value)
					{
                        // Dropping the cached form makes the next WebForms read fetch the form for
                        // the new id instead of copying the old form's id back.
                        _webForms = null;
						_formId = value;
						OnPropertyChanged("FormId");
					}
				}
        }
        
        public virtual string CaseAssociateType
        {
        	get
				{
					// Same pattern as FormId: a loaded AssociateTypes object's Code takes
					// precedence over the stored value.
					if(this.AssociateTypes != null)
					{
						_caseAssociateType = this.AssociateTypes.Code;
					}
					return _caseAssociateType;
				}
        	set
				{
					if (_caseAssociateType != value)
					{
                        _associateTypes = null;
						_caseAssociateType = value;
						OnPropertyChanged("CaseAssociateType");
					}
				}
        }
        
        public virtual string AssociateLabel
        {
        	get
				{
					return _associateLabel;
				}
        	set
				{
					if (_associateLabel != value)
					{
						_associateLabel = value;
						OnPropertyChanged("AssociateLabel");
					}
				}
        }
        
        public virtual int? AssociateOrder
        {
        	get
				{
					return _associateOrder;
				}
        	set
				{
					if (_associateOrder != value)
					{
						_associateOrder = value;
						OnPropertyChanged("AssociateOrder");
					}
				}
        }
        
        public virtual string PopupSelection
        {
        	get
				{
					return _popupSelection;
				}
        	set
				{
					if (_popupSelection != value)
					{
						_popupSelection = value;
						OnPropertyChanged("PopupSelection");
					}
				}
        }
        
        public virtual string PopupSelection_Value
        {
        	// Turns the stored flag into display text: "Y" gives "Yes", "N" gives "No", and null,
        	// empty or any other value such as "y" is returned unchanged, because the comparisons
        	// are case-sensitive.
        	get
				{
					if (string.IsNullOrEmpty(_popupSelection))
						return _popupSelection;
					if (_popupSelection.Equals("Y"))
						return "Yes";
					if (_popupSelection.Equals("N"))
						return "No";
					return _popupSelection;
				}
        }
        
        public virtual string AllowMultiples
        {
        	get
				{
					return _allowMultiples;
				}
        	set
				{
					if (_allowMultiples != value)
					{
						_allowMultiples = value;
						OnPropertyChanged("AllowMultiples");
					}
				}
        }
        
        public virtual string AllowMultiples_Value
        {
        	// Same mapping as PopupSelection_Value, applied to AllowMultiples.
        	get
				{
					if (string.IsNullOrEmpty(_allowMultiples))
						return _allowMultiples;
					if (_allowMultiples.Equals("Y"))
						return "Yes";
					if (_allowMultiples.Equals("N"))
						return "No";
					return _allowMultiples;
				}
        }
        
        public virtual short? DefaultMultiples
        {
        	get
				{
					return _defaultMultiples;
				}
        	set
				{
					if (_defaultMultiples != value)
					{
						_defaultMultiples = value;
						OnPropertyChanged("DefaultMultiples");
					}
				}
        }
        
        [GenWise(RelationID="0dfd4aae-58f8-4fda-92d5-c6bbcafef6ba", CollectionOfType=typeof(WebAssociatesFields))]
        public virtual System.Collections.Generic.IList<WebAssociatesFields> WebAssociatesFields
        {
        	// Never returns null: a missing list, including one cleared by assigning null, is
        	// replaced by an empty List on the next read. The setter stores the given list
        	// reference and raises no PropertyChanged.
        	get
				{
					if(_webAssociatesFields == null)
						_webAssociatesFields = new System.Collections.Generic.List<DrameMex.WebAssociatesFields>();
						
					return _webAssociatesFields;
				}
			
        	set
				{
					if (_webAssociatesFields != value)
					{  
                        this._webAssociatesFields = value;
					}
				}
			       
        }
               
        
        /// <summary>
        /// Loads the form only when _formId is neither 0, the int default for a fresh object, nor
        /// int.MinValue, which the setter writes for null. For example, _formId 12 calls
        /// WebFormsFactory().Get(12) once and caches the result until FormId or this property is
        /// set again.
        /// </summary>
        [GenWise(RelationID="ac34d17e-b781-4b37-8c39-c8556f0c4d8d")]
        public virtual WebForms WebForms
        {
        	get
					{
						if (_webForms == null)
						{
							if(!_formId.Equals(0) & !_formId.Equals(int.MinValue))
							{
								_webForms = new WebFormsFactory().Get(_formId);
							}
							else if (_webForms != null && _webForms.FormId.Equals(int.MinValue))
								_webForms = null;
						}
						return _webForms;
					}
        	set
				{
					if (_webForms != value)
					{
						if (value == null)
							_formId = int.MinValue;
						else
							_formId = value.FormId;
                            
						_webForms = value;
					}
				}
        }        
        
        /// <summary>
        /// Same lazy pattern keyed by the type code. Setting null stores string.Empty rather than
        /// null; both count as no code for the lookup and for ValidateCaseAssociateTypeIsRequired.
        /// </summary>
        [GenWise(RelationID="1a16e082-868c-459f-8189-cbc9dcd02f12")]
        public virtual AssociateTypes AssociateTypes
        {
        	get
					{
						if (_associateTypes == null)
						{
							if(!string.IsNullOrEmpty(_caseAssociateType) && !_caseAssociateType.Equals(string.Empty))
							{
								_associateTypes = new AssociateTypesFactory().Get(_caseAssociateType);
							}
							else if (_associateTypes != null && _associateTypes.Code.Equals(string.Empty))
								_associateTypes = null;
						}
						return _associateTypes;
					}
        	set
				{
					if (_associateTypes != value)
					{
						if (value == null)
							_caseAssociateType = string.Empty;
						else
							_caseAssociateType = value.Code;
                            
						_associateTypes = value;
					}
				}
        }        
       		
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
		/// Sets the child's back-reference first, then validates the child and throws with its
		/// error list if it is invalid; only a valid child is appended. If validation throws, the
		/// child keeps pointing at this section even though it is not in the list. With the default
		/// List, adding the same child twice appends it twice.
		/// </summary>
		public virtual void AddWebAssociatesField(DrameMex.WebAssociatesFields pWebAssociatesFields)
		{
			if (pWebAssociatesFields == null)
				throw new ArgumentNullException("pWebAssociatesFields");
				
			pWebAssociatesFields.WebAssociates = this;

			if (!pWebAssociatesFields.IsValid)
			{
				throw new Exception("pWebAssociatesFields failed on the Validate() method." +
					Error.ErrorsToString(pWebAssociatesFields.Validate()));
			}
				
			this.WebAssociatesFields.Add(pWebAssociatesFields);

		}

		/// <summary>
		/// Removes the child, then clears its back-reference, which sets the child's WebAssociateId
		/// to int.MinValue. With the default List, a child that is not in the list leaves the list
		/// unchanged but still loses its back-reference.
		/// </summary>
		public virtual void DeleteWebAssociatesFields(DrameMex.WebAssociatesFields pWebAssociatesFields)
		{
			if (pWebAssociatesFields == null)
				throw new ArgumentNullException("pWebAssociatesFields");

			this.WebAssociatesFields.Remove(pWebAssociatesFields);
			pWebAssociatesFields.WebAssociates = null;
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
		/// Runs the six checks in a fixed order and collects every failure rather than stopping at
		/// the first. An empty PopupSelection produces two errors, the required message and "Select
		/// a valid option". Reading CaseAssociateType may fetch AssociateTypes through its factory.
		/// </summary>
		public virtual System.Collections.Generic.List<DrameMex.Error> Validate()
		{
			var errors = new System.Collections.Generic.List<DrameMex.Error>();
			
			DrameMex.Error e = ValidateCaseAssociateTypeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidateAssociateLabelIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidatePopupSelectionIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidatePopupSelectionListValidation();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidateAllowMultiplesIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			e = ValidateAllowMultiplesListValidation();
			if (e != null)
			{
				errors.Add(e);
			}
			
			return errors;
 		}
		
		public virtual Error ValidateCaseAssociateTypeIsRequired()
		{
			if(string.IsNullOrEmpty(this.CaseAssociateType))
			{
				var error = new Error();
				
				error.ErrorMessage = "CaseAssociateType is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidateAssociateLabelIsRequired()
		{
			if(string.IsNullOrEmpty(this.AssociateLabel))
			{
				var error = new Error();
				
				error.ErrorMessage = "AssociateLabel is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidatePopupSelectionIsRequired()
		{
			if(string.IsNullOrEmpty(this.PopupSelection))
			{
				var error = new Error();
				
				error.ErrorMessage = "PopupSelection is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidatePopupSelectionListValidation()
		{
			// The comparison is ordinal and case-sensitive, so only exactly "Y" or "N" pass, while
			// "y", "Yes" or null yield an error; calling Equals on the literal means a null
			// PopupSelection does not throw.
			if("Y".Equals(this.PopupSelection))
				return null;
		
			if("N".Equals(this.PopupSelection))
				return null;
			
			var error = new Error();
			
			error.ErrorMessage = "Select a valid option";
			
			return error;
		}
		
		public virtual Error ValidateAllowMultiplesIsRequired()
		{
			if(string.IsNullOrEmpty(this.AllowMultiples))
			{
				var error = new Error();
				
				error.ErrorMessage = "AllowMultiples is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		
		public virtual Error ValidateAllowMultiplesListValidation()
		{
			// Same rule as ValidatePopupSelectionListValidation, with a different message.
			if("Y".Equals(this.AllowMultiples))
				return null;
		
			if("N".Equals(this.AllowMultiples))
				return null;
			
			var error = new Error();
			
			error.ErrorMessage = "Please select Yes or No.";
			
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
