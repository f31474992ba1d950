/*
 * Holds one CasePlanCodes row as a key code and a description. Each property setter raises
 * PropertyChanged only when the stored value actually changes. Validate collects errors for an
 * empty code, and IsValid reports whether that list is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DrameMex.Validation;

namespace DrameMex 
{
	/// <summary>
	///This is an object class for CasePlanCodes Table 
	///</summary>
	[Serializable]
	[GenWise(IsDataSourceEntity = true)]
	public partial class CasePlanCodes : IValidatable,INotifyPropertyChanged 
	{
		/// <summary>
		/// Marked NonSerialized so subscribers are not serialized with the row; after
		/// deserialization the field is null until handlers subscribe again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;

		private string _cpcode;
		private string _cpdesc;

		/// <summary>
	/// This is Cpcode property of CasePlanCodes class. It is a PK column.
	/// This is MANDATORY column.
	/// </summary>
	public virtual	string Cpcode
	{
		get { return _cpcode; }
		set 
		{ 
			// String != compares content, so assigning an equal string raises no event.
			if (_cpcode != value)
			{
				_cpcode = value;
				OnPropertyChanged("Cpcode");
			}
		}
	}


		/// <summary>
	/// This is Cpdesc property of CasePlanCodes class.
	/// </summary>
	public virtual	string Cpdesc
	{
		get { return _cpdesc; }
		set 
		{ 
			if (_cpdesc != value)
			{
				_cpdesc = value;
				OnPropertyChanged("Cpdesc");
			}
		}
	}



	[Bindable(false)]
	public	virtual bool IsValid
	{
		get
		{
			// Validate runs again on every read, so IsValid always reflects the current values.
			var validationErrors = Validate();

			if (validationErrors.Count > 0)
				return false;

			return true;
		}
	}

	protected virtual	void OnPropertyChanged(string pPropertyChanged)
	{
		if (_propertyChanged != null)
			_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
	}



	#region Constructores

		public CasePlanCodes(){}

		/// <summary>
		/// Assigns the field directly, so constructing with a code raises no PropertyChanged.
		/// </summary>
		public CasePlanCodes(string pCpcode)
		{
			_cpcode = pCpcode;
		}

	#endregion

	#region Validation

		/// <summary>
		/// Validation code for CasePlanCodes. 
		/// </summary>
		public virtual List<Error> Validate()
		{
			var errors = new List<Error>();
			var error = ValidateCPCODEIsRequired();
		if (error != null)
		{
			errors.Add(error);
		}


			// An empty Cpcode also failed the required check above, so it yields two errors: Count
			// is 2, not 1.
			if (string.IsNullOrEmpty(Cpcode))
			{
				errors.Add(new Error("The PK Column (CPCODE) can not be null!. "));
			}

			return errors;
		}

		public virtual Error ValidateCPCODEIsRequired()
		{
		if ( string.IsNullOrEmpty(Cpcode))
		{
			var errorInfo = new Error();
			errorInfo.ErrorMessage="CPCODE is required and therefore must have a value.";
			return errorInfo;
		}
			return null;
		}
#endregion

#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

#endregion
}

}
