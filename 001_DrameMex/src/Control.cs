/*
 * Holds one control record whose only field is its Name key, for binding and validation. The Name
 * setter stores a changed value and raises PropertyChanged. IsValid runs Validate, which reports
 * an error when Name is null or empty.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One system control record, keyed by its name (the site title shows the name).
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Control : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Subscribers live in this NonSerialized field, so they are not serialized with the record
		/// and are gone after deserialization.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _name;
		#endregion

		#region Constructors

		public Control()
		{
		}

		public Control(string pName)
		{
			_name = pName;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(40).
		/// </remarks>
		public virtual string Name
		{
			get { return _name; }
			set
			{
				// String != is ordinal, so a change in case alone counts as a change and raises
				// the event.
				if (_name != value)
				{
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Validate runs again on every read; nothing is cached.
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

			Error e = ValidateNameIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateNameIsRequired()
		{
			// Only null and empty fail; a name made only of spaces passes.
			if (string.IsNullOrEmpty(this.Name))
			{
				Error error = new Error();
				error.ErrorMessage = "Name is required and therefore must have a value.";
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
