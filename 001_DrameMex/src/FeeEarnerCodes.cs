/*
 * Holds a fee earner's code and name, plus lists of contacts and matters that are created on first
 * read. PropertyChanged is raised when Code or Name actually changes. Validate collects an Error
 * from each rule, and IsValid is true only when that list is empty.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One fee earner, keyed by its three-character code, with the contacts and matters
	/// assigned to it.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class FeeEarnerCodes : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Marked NonSerialized so subscribers are not serialized with the entity; after
		/// deserialization it is null until something subscribes, which OnPropertyChanged
		/// tolerates.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _code;
		private string _name;
		private IList<Contacts> _contacts;
		private IList<Matters> _matters;
		#endregion

		#region Constructors

		public FeeEarnerCodes()
		{
		}

		public FeeEarnerCodes(string pCode)
		{
			// Sets the field directly, so no PropertyChanged is raised during construction.
			_code = pCode;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(3).
		/// </remarks>
		public virtual string Code
		{
			get { return _code; }
			set
			{
				// String equality compares by value, so assigning an equal string raises no event.
				if (_code != value)
				{
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}

		public virtual string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		[GenWise(RelationID="36972062-f24d-4fbd-9627-7fd59abbe844", CollectionOfType=typeof(Contacts))]
		public virtual IList<Contacts> Contacts
		{
			get
			{
				// Created on first read so callers can add items without a null check; a null
				// assigned through the setter is replaced here by a new empty list.
				if (_contacts == null)
					_contacts = new List<Contacts>();
				return _contacts;
			}
			set
			{
				// Unlike Code and Name, replacing the collection raises no PropertyChanged.
				if (_contacts != value)
					_contacts = value;
			}
		}

		[GenWise(RelationID="849b2022-ce6b-4e8d-8c18-7ee9c7588d50", CollectionOfType=typeof(Matters))]
		public virtual IList<Matters> Matters
		{
			get
			{
				if (_matters == null)
					_matters = new List<Matters>();
				return _matters;
			}
			set
			{
				if (_matters != value)
					_matters = value;
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Runs every rule again on each read, so the result reflects the current values.
				List<Error> errors = Validate();
				if (errors.Count > 0)
					return false;

				return true;
			}
		}
		#endregion

		#region Protected Functions

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}

		#endregion

		#region Validate Functions

		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			Error e = ValidateCodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateCodeIsRequired()
		{
			// Null and "" both fail, but a code of spaces such as "   " passes.
			if (string.IsNullOrEmpty(this.Code))
			{
				Error error = new Error();
				error.ErrorMessage = "Code is required and therefore must have a value.";
				return error;
			}

			return null;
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
