/*
 * Models one record keyed by three strings (Contact, Categorytype, Category), with one nullable
 * timestamp, ten free text fields and a lazily loaded Contacts parent. The timestamp can be set as
 * a whole through Date, or as separate date and time strings through Date_Date and Date_Time. Each
 * string setter keeps the other half of the timestamp and fills a missing half with
 * DateTime.MinValue. Contact and Contacts share state: changing the key drops the cached parent,
 * and assigning a parent rewrites the key. Equals, GetHashCode and VirtualPk are all built from
 * the three key parts, and Validate feeds IsValid.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex{
	/// <summary>
	/// Description: CONTACTCATEGORIES
	/// Table: CONTACTCATEGORIES
	/// PK Column: CONTACT, CATEGORYTYPE, CATEGORY
	/// </summary>
	[GenWise(IsDataSourceEntity = true)]
	[Serializable]
	public class ContactCategories : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Private Declarations

		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		private string _contact;
		private string _categorytype;
		private string _category;
		/// <summary>
		/// Date_Date and Date_Time are string views over this one value.
		/// </summary>
		private System.Nullable<DateTime> _date;
		private string _fieldvalue1;
		private string _fieldvalue2;
		private string _fieldvalue3;
		private string _fieldvalue4;
		private string _fieldvalue5;
		private string _fieldvalue6;
		private string _fieldvalue7;
		private string _fieldvalue8;
		private string _fieldvalue9;
		private string _fieldvalue10;
		/// <summary>
		/// Cached parent object, loaded from _contact when Contacts is first read.
		/// </summary>
		private Contacts _contacts;
		#endregion Private Declarations

		#region Public Properties
		public virtual string Contact
		{
			get
			{
				return _contact;
			}
			set
			{
				if(_contact != value)
				{
					// The cached parent is dropped so that the next Contacts read loads the record
					// for the new key.
					_contacts = null;
					_contact = value;
					OnPropertyChanged("Contact");
				}
			}
		}

		public virtual string Categorytype
		{
			get
			{
				return _categorytype;
			}
			set
			{
				if(_categorytype != value)
				{
					_categorytype = value;
					OnPropertyChanged("Categorytype");
				}
			}
		}

		public virtual string Category
		{
			get
			{
				return _category;
			}
			set
			{
				if(_category != value)
				{
					_category = value;
					OnPropertyChanged("Category");
				}
			}
		}

		public virtual string Date_Date
		{
			get
			{
				if (!Date.HasValue)
				{
					return string.Empty;
				}
				
				// A date part equal to DateTime.MinValue's date reads as empty, because Date_Time
				// uses that date as filler when only a time is set.
				if(Date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return string.Empty;
				
				return Date.Value.ToShortDateString();
			}

			set
			{
				if(string.IsNullOrEmpty(value))
				{
					// Clearing the date when no time is set makes Date null; otherwise the
					// existing time, such as 14:30:00.000, is kept on DateTime.MinValue's date.
					if(string.IsNullOrEmpty(Date_Time))
						Date = null;
					else
						Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " "  + Date.Value.ToString("HH:mm:ss.fff") );
				}
				else
				{
					// With no time set, the new date gets DateTime.MinValue's time, which is
					// midnight, and Date_Time then still reads as empty.
					if(string.IsNullOrEmpty(Date_Time))
						Date = Convert.ToDateTime(" " + value + " "  + DateTime.MinValue.ToLongTimeString() );
					else
						Date = Convert.ToDateTime(" " + value + " "  + Date.Value.ToString("HH:mm:ss.fff") );

				}
			}
		}

		public virtual string Date_Time
		{
			get
			{
				if (!Date.HasValue)
				{
					return string.Empty;
				}
				
				// Midnight reads as an empty time, so a date stored with no time part shows no
				// time.
				if(Date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return string.Empty;
				
				return Date.Value.ToShortTimeString();
			}

			set
			{
				if(string.IsNullOrEmpty(value))
				{
					// Clearing the time when a date is set moves the value to midnight on the same
					// date; with no date either, Date becomes null.
					if(string.IsNullOrEmpty(Date_Date))
						Date = null;
					else
						Date = Convert.ToDateTime(" "  + Date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString() );
				}
				else
				{
					// With no date set, the time is put on DateTime.MinValue's date, and Date_Date
					// then still reads as empty.
					if(string.IsNullOrEmpty(Date_Date))
						Date = Convert.ToDateTime(" "  + DateTime.MinValue.ToShortDateString() + " " + value );
					else
						Date = Convert.ToDateTime(" " + Date_Date + " " + value );
				}
			}
		}

		public virtual System.Nullable<DateTime> Date
		{
			get
			{
				return _date;
			}
			set
			{
				// Nullable != is false when both values are null or both hold the same DateTime,
				// so an unchanged value raises no event.
				if(_date != value)
				{
					_date = value;
					OnPropertyChanged("Date");
				}
			}
		}

		public virtual string Fieldvalue1
		{
			get
			{
				return _fieldvalue1;
			}
			set
			{
				if(_fieldvalue1 != value)
				{
					_fieldvalue1 = value;
					OnPropertyChanged("Fieldvalue1");
				}
			}
		}

		public virtual string Fieldvalue2
		{
			get
			{
				return _fieldvalue2;
			}
			set
			{
				if(_fieldvalue2 != value)
				{
					_fieldvalue2 = value;
					OnPropertyChanged("Fieldvalue2");
				}
			}
		}

		public virtual string Fieldvalue3
		{
			get
			{
				return _fieldvalue3;
			}
			set
			{
				if(_fieldvalue3 != value)
				{
					_fieldvalue3 = value;
					OnPropertyChanged("Fieldvalue3");
				}
			}
		}

		public virtual string Fieldvalue4
		{
			get
			{
				return _fieldvalue4;
			}
			set
			{
				if(_fieldvalue4 != value)
				{
					_fieldvalue4 = value;
					OnPropertyChanged("Fieldvalue4");
				}
			}
		}

		public virtual string Fieldvalue5
		{
			get
			{
				return _fieldvalue5;
			}
			set
			{
				if(_fieldvalue5 != value)
				{
					_fieldvalue5 = value;
					OnPropertyChanged("Fieldvalue5");
				}
			}
		}

		public virtual string Fieldvalue6
		{
			get
			{
				return _fieldvalue6;
			}
			set
			{
				if(_fieldvalue6 != value)
				{
					_fieldvalue6 = value;
					OnPropertyChanged("Fieldvalue6");
				}
			}
		}

		public virtual string Fieldvalue7
		{
			get
			{
				return _fieldvalue7;
			}
			set
			{
				if(_fieldvalue7 != value)
				{
					_fieldvalue7 = value;
					OnPropertyChanged("Fieldvalue7");
				}
			}
		}

		public virtual string Fieldvalue8
		{
			get
			{
				return _fieldvalue8;
			}
			set
			{
				if(_fieldvalue8 != value)
				{
					_fieldvalue8 = value;
					OnPropertyChanged("Fieldvalue8");
				}
			}
		}

		public virtual string Fieldvalue9
		{
			get
			{
				return _fieldvalue9;
			}
			set
			{
				if(_fieldvalue9 != value)
				{
					_fieldvalue9 = value;
					OnPropertyChanged("Fieldvalue9");
				}
			}
		}

		public virtual string Fieldvalue10
		{
			get
			{
				return _fieldvalue10;
			}
			set
			{
				if(_fieldvalue10 != value)
				{
					_fieldvalue10 = value;
					OnPropertyChanged("Fieldvalue10");
				}
			}
		}

		#region One To Many Relationships

		#region Contacts
		[GenWise(RelationID = "79881318-54d6-4fcd-9134-6e2a21bb8c00")]
		public virtual Contacts Contacts
		{
			get
			{
				if(_contacts == null)
				{
					if (!string.IsNullOrEmpty(_contact) && !_contact.Equals(string.Empty))
					{
						// A new ContactsFactory is created for the load; the result is cached
						// until Contact or Contacts is assigned again.
						_contacts = new ContactsFactory().Get(_contact);
					}
					else
					{
                        if (_contacts != null && _contacts.Code.Equals(string.Empty))
							_contacts = null;
					}
				}

				return _contacts;
			}
			set
			{
				if (_contacts != value)
				{
					// This writes the _contact field directly, so no Contact change event fires; a
					// null parent leaves an empty key, which Validate then reports as missing.
					if (value == null)
						_contact = string.Empty;
					else
						_contact = value.Code;

					_contacts = value;
				}
			}
		}
		#endregion Contacts


		#endregion One To Many Relationships

		#endregion Public Properties

		#region Primary Key(s)
		public virtual string VirtualPk
		{
			get
			{
				string ncPrimaryKeyValue = string.Empty;
				if(Contact != null)
					ncPrimaryKeyValue += Contact.ToString();
				// The "^" keeps empty parts visible: Contact "A1", Categorytype null and Category
				// "X" give "A1^^X".
				ncPrimaryKeyValue += "^";
				if(Categorytype != null)
					ncPrimaryKeyValue += Categorytype.ToString();
				ncPrimaryKeyValue += "^";
				if(Category != null)
					ncPrimaryKeyValue += Category.ToString();
				return ncPrimaryKeyValue;
			}
		}
		#endregion Primary Key(s)

		#region Constructors
		public ContactCategories()
		{
		}

		public ContactCategories(string pContact, string pCategorytype, string pCategory)
		{
			this._contact = pContact;
			this._categorytype = pCategorytype;
			this._category = pCategory;
		}
		#endregion Constructors

		#region GetHashCode() and Equals()
		public override int GetHashCode()
		{
			// Null parts add nothing, the same way Equals treats null as empty, so objects that
			// are equal always get equal hashes.
			string ncHashCode = string.Empty;
			
			if(Contact != null)
				ncHashCode += Contact.ToString();
			if(Categorytype != null)
				ncHashCode += Categorytype.ToString();
			if(Category != null)
				ncHashCode += Category.ToString();
			return ncHashCode.GetHashCode();
		}

		public override bool Equals(object pObject)
		{
			ContactCategories _testObject = pObject as ContactCategories;

			if (_testObject == null)
				return false;

			// Equality is decided by comparing each key part, with null treated as empty.
			if(string.Equals(_testObject.Contact ?? string.Empty, this.Contact ?? string.Empty)
				&& string.Equals(_testObject.Categorytype ?? string.Empty, this.Categorytype ?? string.Empty)
				&& string.Equals(_testObject.Category ?? string.Empty, this.Category ?? string.Empty))
				return true;

			return false;
		}
		#endregion GetHashCode() and Equals() 

		#region Validate (not to be confused with IValidate)


		/// <summary>
		/// Used to validate that all items in this object are valid based upon business rules.
		/// </summary>
		/// <returns>List&lt;Error&gt;</returns>
		public virtual System.Collections.Generic.List<Error> Validate()
		{
			// Each null or empty key part adds two errors, one from its Validate...IsRequired
			// method and one key message, so an empty object yields six.
			System.Collections.Generic.List<Error> ncErrorList = new System.Collections.Generic.List<Error>();

			Error _tempContact = ValidateCONTACTIsRequired();
			if (_tempContact != null)
			{
				ncErrorList.Add(_tempContact);
			}
			Error _tempCategorytype = ValidateCATEGORYTYPEIsRequired();
			if (_tempCategorytype != null)
			{
				ncErrorList.Add(_tempCategorytype);
			}
			Error _tempCategory = ValidateCATEGORYIsRequired();
			if (_tempCategory != null)
			{
				ncErrorList.Add(_tempCategory);
			}


			if(string.IsNullOrEmpty(Contact))
			{
				ncErrorList.Add(new Error("The PK Column (CONTACT) can not be null!. "));
			}
			if(string.IsNullOrEmpty(Categorytype))
			{
				ncErrorList.Add(new Error("The PK Column (CATEGORYTYPE) can not be null!. "));
			}
			if(string.IsNullOrEmpty(Category))
			{
				ncErrorList.Add(new Error("The PK Column (CATEGORY) can not be null!. "));
			}
			return ncErrorList;
		}

        /// <summary>
        /// Used to validate if the CONTACT column has been set.  Returns an Error object if condition is met.
        /// </summary>
		public virtual Error ValidateCONTACTIsRequired()
        {
            if (string.IsNullOrEmpty(Contact) )
            {
                Error _error = new Error();
                _error.ErrorMessage = "CONTACT is required and therefore must have a value.";
                return _error;
            }
			return null;                        
        }

        /// <summary>
        /// Used to validate if the CATEGORYTYPE column has been set.  Returns an Error object if condition is met.
        /// </summary>
		public virtual Error ValidateCATEGORYTYPEIsRequired()
        {
            if (string.IsNullOrEmpty(Categorytype) )
            {
                Error _error = new Error();
                _error.ErrorMessage = "CATEGORYTYPE is required and therefore must have a value.";
                return _error;
            }
			return null;                        
        }

        /// <summary>
        /// Used to validate if the CATEGORY column has been set.  Returns an Error object if condition is met.
        /// </summary>
		public virtual Error ValidateCATEGORYIsRequired()
        {
            if (string.IsNullOrEmpty(Category) )
            {
                Error _error = new Error();
                _error.ErrorMessage = "CATEGORY is required and therefore must have a value.";
                return _error;
            }
			return null;                        
        }


		#endregion Validate Object


		#region IPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			if(_propertyChanged != null)
				_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}
		#endregion IPropertyChanged Members

		#region IValidatable Members

		/// <summary>
		/// Indicates whether or not this object is in a state where it can be persisted.
		/// </summary>
		[Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Validate runs again on every read; any error makes the object invalid.
				System.Collections.Generic.List<Error> _errorList = Validate();

				if (_errorList.Count > 0)
					return false;
				else
					return true;
			}
		}
		#endregion
}
}
