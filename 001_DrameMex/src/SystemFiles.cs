/*
 * Holds one system file row as a change-notifying entity. Each setter stores a new value and
 * raises PropertyChanged only when the value really differs. Validate, which IsValid also runs,
 * reports a missing Name. The class overrides neither Equals nor GetHashCode, so two instances
 * that carry the same Name still compare by reference.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One system file, keyed by its name. User-defined fields, web fields and web associate
	/// fields reach it through its Prefix, not through its key.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class SystemFiles : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so a deserialized copy starts with no subscribers and raises its events
		/// to nobody until handlers are added again.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _name;
		private string _prefix;
		private string _actual_prefix;
		#endregion

		#region Constructors

		public SystemFiles()
		{
		}

		public SystemFiles(string pName)
		{
			_name = pName;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(30).
		/// </remarks>
		public virtual string Name
		{
			get { return _name; }
			set
			{
				// String inequality is ordinal, so assigning the same text again raises no event,
				// while a change of letter case does.
				if (_name != value)
				{
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		/// <remarks>
		/// char(5), looked up through the IX_Prefix index (SystemFilesFactory.FetchByIX_Prefix).
		/// </remarks>
		public virtual string Prefix
		{
			get { return _prefix; }
			set
			{
				if (_prefix != value)
				{
					_prefix = value;
					OnPropertyChanged("Prefix");
				}
			}
		}

		public virtual string Actual_prefix
		{
			get { return _actual_prefix; }
			set
			{
				if (_actual_prefix != value)
				{
					_actual_prefix = value;
					OnPropertyChanged("Actual_prefix");
				}
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Builds a fresh error list on every read, so code that polls IsValid reruns each
				// check each time.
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
			// IsNullOrEmpty makes an empty string fail as well as null, while a name made only of
			// spaces passes.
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
