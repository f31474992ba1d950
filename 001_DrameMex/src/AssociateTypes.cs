/*
 * Models one record keyed by a single string Code, with three more string columns and four child
 * lists. Each scalar setter raises PropertyChanged only when the new value differs from the stored
 * one, through the shared _propertyChanged delegate. The child lists are created empty on first
 * read, so callers can add to them without a null check. AddWebAssociate and DeleteWebAssociates
 * keep both sides of the WebAssociates link in step. Validate builds the error list that IsValid
 * and AddWebAssociate rely on.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;
using System.Collections;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex{
	/// <summary>
	/// Description: ASSOCIATETYPES
	/// Table: ASSOCIATETYPES
	/// PK Column: CODE
	/// </summary>
	[GenWise(IsDataSourceEntity = true)]
	[Serializable]
	public class AssociateTypes : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Private Declarations

		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// The only key column; VirtualPk, Validate and ValidateCODEIsRequired all read it through
		/// the Code property.
		/// </summary>
		private string _code;
		private string _description;
		private string _associatetype;
		private string _category;

		#region One To Many Relationship Declarations

		private System.Collections.Generic.IList<CaseAssociatesNames> _caseAssociatesNames;

		private System.Collections.Generic.IList<CaseAssoicatesTypes> _caseAssoicatesTypes;

		private System.Collections.Generic.IList<CaseContacts> _caseContacts;

		private System.Collections.Generic.IList<WebAssociates> _webAssociates;


		#endregion One To Many Relationship Declarations

		#endregion Private Declarations

		#region Public Properties
		public virtual string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// String != compares text, so assigning the same text again raises no
				// PropertyChanged; the other scalar setters follow the same rule.
				if(_code != value)
				{
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}

		public virtual string Description
		{
			get
			{
				return _description;
			}
			set
			{
				if(_description != value)
				{
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}

		public virtual string Associatetype
		{
			get
			{
				return _associatetype;
			}
			set
			{
				if(_associatetype != value)
				{
					_associatetype = value;
					OnPropertyChanged("Associatetype");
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

		#region One To Many Relationships
		#region Lists

		#region CaseAssociatesNames
		[GenWise(RelationID = "6e8d9a0c-79dc-4d15-a6a1-fc86a822388a", CollectionOfType = typeof(CaseAssociatesNames))]
		public virtual System.Collections.Generic.IList<CaseAssociatesNames> CaseAssociatesNames
		{
			get
			{
				// The getter never returns null: on a new object the first read stores and returns
				// an empty List, and later reads return that same instance.
				if(_caseAssociatesNames == null)
                    _caseAssociatesNames = new System.Collections.Generic.List<CaseAssociatesNames>();

				return _caseAssociatesNames;
			}
			set
			{
				// Only the reference is compared and swapped, and unlike the scalar properties no
				// PropertyChanged is raised for a list.
				if(!object.ReferenceEquals(_caseAssociatesNames, value))
				{
					_caseAssociatesNames = value;
				}
			}
		}
		#endregion

		#region CaseAssoicatesTypes
		[GenWise(RelationID = "cc1d24e5-277f-4ce8-a3cd-e3f8060b7665", CollectionOfType = typeof(CaseAssoicatesTypes))]
		public virtual System.Collections.Generic.IList<CaseAssoicatesTypes> CaseAssoicatesTypes
		{
			get
			{
				if(_caseAssoicatesTypes == null)
                    _caseAssoicatesTypes = new System.Collections.Generic.List<CaseAssoicatesTypes>();

				return _caseAssoicatesTypes;
			}
			set
			{
				if(!object.ReferenceEquals(_caseAssoicatesTypes, value))
				{
					_caseAssoicatesTypes = value;
				}
			}
		}
		#endregion

		#region CaseContacts
		[GenWise(RelationID = "48b4fae9-6fc9-48a8-a996-392ee82bf11a", CollectionOfType = typeof(CaseContacts))]
		public virtual System.Collections.Generic.IList<CaseContacts> CaseContacts
		{
			get
			{
				if(_caseContacts == null)
                    _caseContacts = new System.Collections.Generic.List<CaseContacts>();

				return _caseContacts;
			}
			set
			{
				if(!object.ReferenceEquals(_caseContacts, value))
				{
					_caseContacts = value;
				}
			}
		}
		#endregion

		#region WebAssociates
		[GenWise(RelationID = "1a16e082-868c-459f-8189-cbc9dcd02f12", CollectionOfType = typeof(WebAssociates))]
		public virtual System.Collections.Generic.IList<WebAssociates> WebAssociates
		{
			get
			{
				if(_webAssociates == null)
                    _webAssociates = new System.Collections.Generic.List<WebAssociates>();

				return _webAssociates;
			}
			set
			{
				if(!object.ReferenceEquals(_webAssociates, value))
				{
					_webAssociates = value;
				}
			}
		}
		#endregion

		#endregion Lists

		#endregion One To Many Relationships

		#endregion Public Properties

		#region Primary Key(s)
		public virtual string VirtualPk
		{
			get
			{
				string ncPrimaryKeyValue = string.Empty;
				// A null Code yields an empty key, and "ABC" yields "ABC"; with one key column no
				// separator is added.
				if(Code != null)
					ncPrimaryKeyValue += Code.ToString();
				return ncPrimaryKeyValue;
			}
		}
		#endregion Primary Key(s)

		#region Constructors
		public AssociateTypes()
		{
		}

		public AssociateTypes(string pCode)
		{
			// Writes the field directly, so constructing with a code raises no PropertyChanged.
			this._code = pCode;
		}
		#endregion Constructors

		#region Methods

		#region One To Many Relationships
		#region WebAssociates
		public virtual void AddWebAssociate(WebAssociates pWebAssociates)
		{
			if(pWebAssociates == null)
				throw new ArgumentNullException("pWebAssociates");

			// The back-reference is set before validation and is not undone if the check below
			// throws, so a rejected child still points at this object.
			pWebAssociates.AssociateTypes = this;
			if(!pWebAssociates.IsValid)
			{
				// When the child is invalid, its Validate runs a second time here to build the
				// message text, and the child is not added.
				throw new Exception("pWebAssociates failed on the Validate() method." + 
                     Error.ErrorsToString(
		                     pWebAssociates.Validate()));
			}
			this.WebAssociates.Add(pWebAssociates);
		}

		public virtual void DeleteWebAssociates(WebAssociates pWebAssociates)
		{
			if(pWebAssociates == null)
				throw new ArgumentNullException("pWebAssociates");

			// The back-reference is cleared even when the child was not in the list, because
			// List.Remove simply returns false in that case.
			this.WebAssociates.Remove(pWebAssociates);
			pWebAssociates.AssociateTypes = null;
		}
		#endregion
		#endregion One To Many Relationships


		#endregion Methods

		#region Validate (not to be confused with IValidate)


		/// <summary>
		/// Used to validate that all items in this object are valid based upon business rules.
		/// </summary>
		/// <returns>List&lt;Error&gt;</returns>
		public virtual System.Collections.Generic.List<Error> Validate()
		{
			System.Collections.Generic.List<Error> ncErrorList = new System.Collections.Generic.List<Error>();

			Error _tempCode = ValidateCODEIsRequired();
			if (_tempCode != null)
			{
				ncErrorList.Add(_tempCode);
			}


			// A null or empty Code therefore produces two entries: one from ValidateCODEIsRequired
			// and this key message.
			if(string.IsNullOrEmpty(Code))
			{
				ncErrorList.Add(new Error("The PK Column (CODE) can not be null!. "));
			}
			return ncErrorList;
		}

        /// <summary>
        /// Used to validate if the CODE column has been set.  Returns an Error object if condition is met.
        /// </summary>
		public virtual Error ValidateCODEIsRequired()
        {
            if (string.IsNullOrEmpty(Code) )
            {
                Error _error = new Error();
                _error.ErrorMessage = "CODE is required and therefore must have a value.";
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
			// With no subscribers, nothing happens.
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
				// The whole error list is rebuilt on every read, so IsValid always reflects the
				// current field values.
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
