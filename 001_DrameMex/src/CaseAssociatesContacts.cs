/*
 * Holds one contact record linked to a case associate name by a code, and reports edits through
 * INotifyPropertyChanged. Namecode and the CaseAssociatesNames object are kept in step: setting
 * the code drops the cached object, and reading the object loads it through
 * CaseAssociatesNamesFactory from the code on first use. Scalar setters raise PropertyChanged only
 * when the value really changes, by way of OnPropertyChanged. Validate adds no errors here, so
 * IsValid can only turn false if a subclass overrides Validate.
 */
using System; 
using DrameMex.Validation;
namespace DrameMex
{
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class CaseAssociatesContacts: DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		
		#region Member Variables
		
	

		/// <summary>
		/// NonSerialized keeps subscribers out of the serialized entity; after deserialization the
		/// handler is null until someone subscribes again, which OnPropertyChanged tolerates by
		/// checking for null.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _namecode;
		private decimal _keyid;
		private string _name;
		private string _salutation;
		private string _jobtitle;
		private string _address;
		private string _phone;
		private string _fax;
		private string _mobile;
		private string _email;
		private string _relationship;
		private string _notes;
		private CaseAssociatesNames _caseAssociatesNames;
		#endregion


		#region Constructors
		        public CaseAssociatesContacts()
		{
            // -1 marks a record whose key has not been assigned; the class exposes no setter for
            // Keyid.
            _keyid = -1;
		}

		#endregion Constructors

		#region Public Properties

        
        public virtual string Namecode
        {
        	// When a linked CaseAssociatesNames is available its Code wins and is copied into
        	// _namecode, so merely reading this property can trigger the factory lookup.
        	get
				{
					if(this.CaseAssociatesNames != null)
					{
						_namecode = this.CaseAssociatesNames.Code;
					}
					return _namecode;
				}
        	set
				{
					if (_namecode != value)
					{
                        // Dropping the cached object makes the next CaseAssociatesNames read
                        // reload from the new code; without it, this getter would copy the old
                        // object's Code back over the value just set.
                        _caseAssociatesNames = null;
						_namecode = value;
						OnPropertyChanged("Namecode");
					}
				}
        }
        
        public virtual decimal Keyid
        {
        	get
				{
					return _keyid;
				}
        }
        
        public virtual string Name
        {
        	get
				{
					return _name;
				}
        	set
				{
					if (_name != value)
					{
						_name = value;
						OnPropertyChanged("Name");
					}
				}
        }
        
        public virtual string Salutation
        {
        	get
				{
					return _salutation;
				}
        	set
				{
					if (_salutation != value)
					{
						_salutation = value;
						OnPropertyChanged("Salutation");
					}
				}
        }
        
        public virtual string Jobtitle
        {
        	get
				{
					return _jobtitle;
				}
        	set
				{
					if (_jobtitle != value)
					{
						_jobtitle = value;
						OnPropertyChanged("Jobtitle");
					}
				}
        }
        
        public virtual string Address
        {
        	get
				{
					return _address;
				}
        	set
				{
					if (_address != value)
					{
						_address = value;
						OnPropertyChanged("Address");
					}
				}
        }
        
        public virtual string Phone
        {
        	get
				{
					return _phone;
				}
        	set
				{
					if (_phone != value)
					{
						_phone = value;
						OnPropertyChanged("Phone");
					}
				}
        }
        
        public virtual string Fax
        {
        	get
				{
					return _fax;
				}
        	set
				{
					if (_fax != value)
					{
						_fax = value;
						OnPropertyChanged("Fax");
					}
				}
        }
        
        public virtual string Mobile
        {
        	get
				{
					return _mobile;
				}
        	set
				{
					if (_mobile != value)
					{
						_mobile = value;
						OnPropertyChanged("Mobile");
					}
				}
        }
        
        public virtual string Email
        {
        	get
				{
					return _email;
				}
        	set
				{
					if (_email != value)
					{
						_email = value;
						OnPropertyChanged("Email");
					}
				}
        }
        
        public virtual string Relationship
        {
        	get
				{
					return _relationship;
				}
        	set
				{
					if (_relationship != value)
					{
						_relationship = value;
						OnPropertyChanged("Relationship");
					}
				}
        }
        
        public virtual string Notes
        {
        	get
				{
					return _notes;
				}
        	set
				{
					if (_notes != value)
					{
						_notes = value;
						OnPropertyChanged("Notes");
					}
				}
        }
        
        /// <summary>
        /// Lazily resolves the related name record. With _namecode "ABC" and nothing cached, the
        /// first read calls the factory's Get("ABC") and keeps the result, while a null or empty
        /// code leaves it null. The setter writes the object's Code, or null, into _namecode but
        /// raises no PropertyChanged.
        /// </summary>
        [GenWise(RelationID="2ee3ff20-d535-41ed-8679-633051aef8aa")]
        public virtual CaseAssociatesNames CaseAssociatesNames
        {
        	get
					{
						if (_caseAssociatesNames == null)
						{
							if(!string.IsNullOrEmpty(_namecode) && !_namecode.Equals(string.Empty))
							{
								_caseAssociatesNames = new CaseAssociatesNamesFactory().Get(_namecode);
							}
							else if (_caseAssociatesNames != null && _caseAssociatesNames.Code.Equals(null))
								_caseAssociatesNames = null;
						}
						return _caseAssociatesNames;
					}
        	set
				{
					if (_caseAssociatesNames != value)
					{
						if (value == null)
							_namecode = default(string);
						else
							_namecode = value.Code;
                            
						_caseAssociatesNames = value;
					}
				}
        }        
       		
		/// <summary>
		/// Bindable(false) marks this computed flag as not meant for data binding; each read runs
		/// Validate afresh.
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
		/// Returns a new list on each call; no rules are checked for this entity, so the list comes
		/// back empty.
		/// </summary>
		public virtual System.Collections.Generic.List<DrameMex.Error> Validate()
		{
			var errors = new System.Collections.Generic.List<DrameMex.Error>();
			
			return errors;
 		}
		#endregion
		
		#region Events

		/// <summary>
		/// Explicit accessors route subscriptions into _propertyChanged, the field that
		/// OnPropertyChanged reads.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		
		#endregion
	}
}
