using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One desktop control record, keyed by its numeric record id.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class DesktopControl : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private decimal _recordid;
		#endregion

		#region Constructors

		public DesktopControl()
		{
		}

		public DesktopControl(decimal pRecordid)
		{
			_recordid = pRecordid;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key.
		/// </remarks>
		public virtual decimal Recordid
		{
			get { return _recordid; }
			set
			{
				if (_recordid != value)
				{
					_recordid = value;
					OnPropertyChanged("Recordid");
				}
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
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

		/// <summary>
		/// The only column is the numeric key, which always has a value, so no rules are defined.
		/// </summary>
		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			return errors;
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
