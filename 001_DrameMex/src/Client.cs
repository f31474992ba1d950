using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DrameMex.Validation;

namespace DrameMex 
{
	/// <summary>
	///This is an object class for Client Table 
	///</summary>
	[Serializable]
	[GenWise(IsDataSourceEntity = true)]
	public partial class Client : IValidatable,INotifyPropertyChanged 
	{
		/// <summary>
		/// Not serialized: subscribers are not carried across a serialize/deserialize round trip,
		/// and the event is empty again afterwards.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Backing fields are written directly only by the constructor; the property setters are
		/// the only path that raises PropertyChanged.
		/// </summary>
		private string _clcode;
		private string _clname;
		private string _clfnr;
		private string _clgrp;
		private string _claddr;
		private string _cllegalname;
		private string _cllegaladdr;
		private string _cltel;
		private string _clfax;
		private string _clmobno;
		private string _clemail;
		private string _cltype;
		private short? _clnextcseno;
		private short? _clcsecount;
		private string _clMartialCde;
		private DateTime? _clDateBirth_DATE;
		private short? _clnumchild;
		private string _cloccupcde;
		private string _clemployer;
		private string _clcontactcde;
		private string _clhouseyn;
		private string _clfamilyyn;
		private string _clclientyn;
		private string _clbusyn;
		private string _clotheryn;
		private string _dcoumentfolder;
		private IList<ClientContacts> _clientContacts;
		private Contacts _contacts;

		/// <summary>
	/// This is Clcode property of Client class. It is a PK column.
	/// This is MANDATORY column.
	/// </summary>
	public virtual	string Clcode
	{
		get { return _clcode; }
		set 
		{ 
			// Equality guard: assigning the same value raises no event, so binding code sees only
			// real changes. Strings compare by value, so an equal but distinct string also counts
			// as no change.
			if (_clcode != value)
			{
				_clcode = value;
				OnPropertyChanged("Clcode");
			}
		}
	}


		/// <summary>
	/// This is Clname property of Client class.
	/// This is a MANDATORY column. 
	/// </summary>
	public virtual	string Clname
	{
		get { return _clname; }
		set 
		{ 
			if (_clname != value)
			{
				_clname = value;
				OnPropertyChanged("Clname");
			}
		}
	}


		/// <summary>
	/// This is Clfnr property of Client class.
	/// This is a MANDATORY column. 
	/// </summary>
	public virtual	string Clfnr
	{
		get { return _clfnr; }
		set 
		{ 
			if (_clfnr != value)
			{
				_clfnr = value;
				OnPropertyChanged("Clfnr");
			}
		}
	}


		/// <summary>
	/// This is Clgrp property of Client class.
	/// </summary>
	public virtual	string Clgrp
	{
		get { return _clgrp; }
		set 
		{ 
			if (_clgrp != value)
			{
				_clgrp = value;
				OnPropertyChanged("Clgrp");
			}
		}
	}


		/// <summary>
	/// This is Claddr property of Client class.
	/// </summary>
	public virtual	string Claddr
	{
		get { return _claddr; }
		set 
		{ 
			if (_claddr != value)
			{
				_claddr = value;
				OnPropertyChanged("Claddr");
			}
		}
	}


		/// <summary>
	/// This is Cllegalname property of Client class.
	/// </summary>
	public virtual	string Cllegalname
	{
		get { return _cllegalname; }
		set 
		{ 
			if (_cllegalname != value)
			{
				_cllegalname = value;
				OnPropertyChanged("Cllegalname");
			}
		}
	}


		/// <summary>
	/// This is Cllegaladdr property of Client class.
	/// </summary>
	public virtual	string Cllegaladdr
	{
		get { return _cllegaladdr; }
		set 
		{ 
			if (_cllegaladdr != value)
			{
				_cllegaladdr = value;
				OnPropertyChanged("Cllegaladdr");
			}
		}
	}


		/// <summary>
	/// This is Cltel property of Client class.
	/// </summary>
	public virtual	string Cltel
	{
		get { return _cltel; }
		set 
		{ 
			if (_cltel != value)
			{
				_cltel = value;
				OnPropertyChanged("Cltel");
			}
		}
	}


		/// <summary>
	/// This is Clfax property of Client class.
	/// </summary>
	public virtual	string Clfax
	{
		get { return _clfax; }
		set 
		{ 
			if (_clfax != value)
			{
				_clfax = value;
				OnPropertyChanged("Clfax");
			}
		}
	}


		/// <summary>
	/// This is Clmobno property of Client class.
	/// </summary>
	public virtual	string Clmobno
	{
		get { return _clmobno; }
		set 
		{ 
			if (_clmobno != value)
			{
				_clmobno = value;
				OnPropertyChanged("Clmobno");
			}
		}
	}


		/// <summary>
	/// This is Clemail property of Client class.
	/// </summary>
	public virtual	string Clemail
	{
		get { return _clemail; }
		set 
		{ 
			if (_clemail != value)
			{
				_clemail = value;
				OnPropertyChanged("Clemail");
			}
		}
	}


		/// <summary>
	/// This is Cltype property of Client class.
	/// </summary>
	public virtual	string Cltype
	{
		get { return _cltype; }
		set 
		{ 
			if (_cltype != value)
			{
				_cltype = value;
				OnPropertyChanged("Cltype");
			}
		}
	}


		/// <summary>
	/// This is Clnextcseno property of Client class.
	/// </summary>
	public virtual	short? Clnextcseno
	{
		get { return _clnextcseno; }
		set 
		{ 
			// Nullable comparison: null to 5 or 5 to null counts as a change, and null to null
			// does not.
			if (_clnextcseno != value)
			{
				_clnextcseno = value;
				OnPropertyChanged("Clnextcseno");
			}
		}
	}


		/// <summary>
	/// This is Clcsecount property of Client class.
	/// </summary>
	public virtual	short? Clcsecount
	{
		get { return _clcsecount; }
		set 
		{ 
			if (_clcsecount != value)
			{
				_clcsecount = value;
				OnPropertyChanged("Clcsecount");
			}
		}
	}


		/// <summary>
	/// This is ClMartialCde property of Client class.
	/// </summary>
	public virtual	string ClMartialCde
	{
		get { return _clMartialCde; }
		set 
		{ 
			if (_clMartialCde != value)
			{
				_clMartialCde = value;
				OnPropertyChanged("ClMartialCde");
			}
		}
	}


		/// <summary>
	/// This is ClDateBirth_DATE without time property representation of Client class.
	/// </summary>
public	virtual string ClDateBirth_DATE_Date
{
	// A DateTime equal to default(DateTime) on its date part reads back as empty, so a time-only
	// value shows no date. Example: 01/01/0001 14:30 gives "" here and "14:30" from the time
	// property.
	get { return ClDateBirth_DATE.HasValue && ClDateBirth_DATE.Value.ToShortDateString() != (new DateTime()).ToShortDateString() ? ClDateBirth_DATE.Value.ToShortDateString() : string.Empty; }
	// Setting a date keeps the existing time when one is shown, otherwise it uses midnight.
	// Setting empty keeps only the time on the default date, or clears the whole value when no
	// time is shown. Parsing uses the current culture through Convert.ToDateTime, so the text must
	// match that culture's short date format.
	set { ClDateBirth_DATE = !String.IsNullOrEmpty(value)? String.IsNullOrEmpty(ClDateBirth_DATE_Time)? (Convert.ToDateTime( " " + value + " " + (new DateTime()).ToLongTimeString())) : (Convert.ToDateTime(" " + value + " " + ClDateBirth_DATE.Value.ToString("HH:mm:ss.fff"))) : ClDateBirth_DATE = String.IsNullOrEmpty(ClDateBirth_DATE_Time)? (DateTime?)null : (Convert.ToDateTime(" " + (new DateTime()).ToShortDateString() + " " + ClDateBirth_DATE.Value.ToString("HH:mm:ss.fff")));}
}


		/// <summary>
	/// This is ClDateBirth_DATE timepart property representation of Client class.
	/// </summary>
public virtual string ClDateBirth_DATE_Time
{
	// Midnight reads back as empty, so a date with no time shows no time part.
	get { return ClDateBirth_DATE.HasValue && ClDateBirth_DATE.Value.ToShortTimeString() != (new DateTime()).ToShortTimeString() ? ClDateBirth_DATE.Value.ToShortTimeString() : string.Empty; }
	// Setting a time keeps the shown date, or uses the default date when none is shown. Setting
	// empty drops the time to midnight, or clears the whole value when no date is shown. The order
	// of the two setters matters, because each reads the other's current display value.
	set { ClDateBirth_DATE = !String.IsNullOrEmpty(value)? String.IsNullOrEmpty(ClDateBirth_DATE_Date)? (Convert.ToDateTime(" " + (new DateTime()).ToShortDateString() + " " + value)) : (Convert.ToDateTime(" " + ClDateBirth_DATE_Date + " " + value)) : ClDateBirth_DATE = String.IsNullOrEmpty(ClDateBirth_DATE_Date)? (DateTime?)null : (Convert.ToDateTime(" " + ClDateBirth_DATE.Value.ToShortDateString() + " " + (new DateTime()).ToLongTimeString()));}
}


		/// <summary>
	/// This is ClDateBirth_DATE property of Client class.
	/// This is a NOT MANDATORY column. 
	/// </summary>
	public virtual	DateTime? ClDateBirth_DATE
	{
		get { return _clDateBirth_DATE; }
		set 
		{ 
			if (_clDateBirth_DATE != value)
			{
				_clDateBirth_DATE = value;
				OnPropertyChanged("ClDateBirth_DATE");
			}
		}
	}


		/// <summary>
	/// This is Clnumchild property of Client class.
	/// </summary>
	public virtual	short? Clnumchild
	{
		get { return _clnumchild; }
		set 
		{ 
			if (_clnumchild != value)
			{
				_clnumchild = value;
				OnPropertyChanged("Clnumchild");
			}
		}
	}


		/// <summary>
	/// This is Cloccupcde property of Client class.
	/// </summary>
	public virtual	string Cloccupcde
	{
		get { return _cloccupcde; }
		set 
		{ 
			if (_cloccupcde != value)
			{
				_cloccupcde = value;
				OnPropertyChanged("Cloccupcde");
			}
		}
	}


		/// <summary>
	/// This is Clemployer property of Client class.
	/// </summary>
	public virtual	string Clemployer
	{
		get { return _clemployer; }
		set 
		{ 
			if (_clemployer != value)
			{
				_clemployer = value;
				OnPropertyChanged("Clemployer");
			}
		}
	}


		/// <summary>
	/// This is Clcontactcde property of Client class.
	/// </summary>
	public virtual	string Clcontactcde
	{
		get { return _clcontactcde; }
		set 
		{ 
			if (_clcontactcde != value)
			{
				_clcontactcde = value;
				OnPropertyChanged("Clcontactcde");
			}
		}
	}


		/// <summary>
	/// This is Clhouseyn property of Client class.
	/// </summary>
	public virtual	string Clhouseyn
	{
		get { return _clhouseyn; }
		set 
		{ 
			if (_clhouseyn != value)
			{
				_clhouseyn = value;
				OnPropertyChanged("Clhouseyn");
			}
		}
	}


		/// <summary>
	/// This is Clfamilyyn property of Client class.
	/// </summary>
	public virtual	string Clfamilyyn
	{
		get { return _clfamilyyn; }
		set 
		{ 
			if (_clfamilyyn != value)
			{
				_clfamilyyn = value;
				OnPropertyChanged("Clfamilyyn");
			}
		}
	}


		/// <summary>
	/// This is Clclientyn property of Client class.
	/// </summary>
	public virtual	string Clclientyn
	{
		get { return _clclientyn; }
		set 
		{ 
			if (_clclientyn != value)
			{
				_clclientyn = value;
				OnPropertyChanged("Clclientyn");
			}
		}
	}


		/// <summary>
	/// This is Clbusyn property of Client class.
	/// </summary>
	public virtual	string Clbusyn
	{
		get { return _clbusyn; }
		set 
		{ 
			if (_clbusyn != value)
			{
				_clbusyn = value;
				OnPropertyChanged("Clbusyn");
			}
		}
	}


		/// <summary>
	/// This is Clotheryn property of Client class.
	/// </summary>
	public virtual	string Clotheryn
	{
		get { return _clotheryn; }
		set 
		{ 
			if (_clotheryn != value)
			{
				_clotheryn = value;
				OnPropertyChanged("Clotheryn");
			}
		}
	}


		/// <summary>
	/// This is Dcoumentfolder property of Client class.
	/// </summary>
	public virtual	string Dcoumentfolder
	{
		get { return _dcoumentfolder; }
		set 
		{ 
			if (_dcoumentfolder != value)
			{
				_dcoumentfolder = value;
				OnPropertyChanged("Dcoumentfolder");
			}
		}
	}



		/// <summary>
		/// This is ClientContacts property of Client class.
		/// This is a 1:M  property representation of the  Client and ClientContacts relationship.
		/// </summary>
	[GenWise(RelationID="b74a6934-9673-4b88-9647-2ea37a2667af",CollectionOfType=typeof(ClientContacts))]
	public virtual IList<ClientContacts> ClientContacts
	{
		get
		{
			// Created lazily, so callers and tests can read Count without a null check on a new or
			// unloaded client.
			if (_clientContacts == null)
				_clientContacts = new List<ClientContacts>();
					
			return _clientContacts;
		}
		set
		{
				// Replacing the collection or the related Contacts raises no PropertyChanged,
				// unlike the scalar properties.
				if (_clientContacts!=value)
				{
					_clientContacts = value;
				}
			}
		}


		/// <summary>
		/// This is Contacts property of Client class.
		/// This is a 1:1 property representation of the Client and Contacts relationship.
		/// </summary>
	[GenWise(RelationID="94edb890-6347-46d2-815c-b8d43155fefe")]
	public virtual Contacts Contacts
	{
		get{ return _contacts; }
		set
		{
		if (_contacts != value)
		{
			_contacts = value;
		}
		}
	}



	/// <summary>
	/// Hidden from data binding; every read runs Validate in full and builds a new error list.
	/// </summary>
	[Bindable(false)]
	public	virtual bool IsValid
	{
		get
		{
			var validationErrors = Validate();

			if (validationErrors.Count > 0)
				return false;

			return true;
		}
	}

	protected virtual	void OnPropertyChanged(string pPropertyChanged)
	{
		// A local copy of the handler is not taken, so an unsubscribe on another thread between
		// the check and the call can race.
		if (_propertyChanged != null)
			_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
	}



	#region Constructores

		public Client(){}

		/// <summary>
		/// Assigns the field directly, so no PropertyChanged is raised during construction.
		/// </summary>
		public Client(string pClcode)
		{
			_clcode = pClcode;
		}

	#endregion

	#region Validation

		/// <summary>
		/// Validation code for Client. 
		/// </summary>
		public virtual List<Error> Validate()
		{
			// Errors are collected rather than thrown, so one call reports every missing field. A
			// null or empty Clcode yields two errors, one from the required check and one from the
			// PK check below.
			var errors = new List<Error>();
			var error = ValidateCLCODEIsRequired();
		if (error != null)
		{
			errors.Add(error);
		}
			error = ValidateCLNAMEIsRequired();
		if (error != null)
		{
			errors.Add(error);
		}
			error = ValidateCLFNRIsRequired();
		if (error != null)
		{
			errors.Add(error);
		}


			if (string.IsNullOrEmpty(Clcode))
			{
				errors.Add(new Error("The PK Column (CLCODE) can not be null!. "));
			}

			return errors;
		}

		public virtual Error ValidateCLCODEIsRequired()
		{
		if ( string.IsNullOrEmpty(Clcode))
		{
			var errorInfo = new Error();
			errorInfo.ErrorMessage="CLCODE is required and therefore must have a value.";
			return errorInfo;
		}
			return null;
		}

		public virtual Error ValidateCLNAMEIsRequired()
		{
		if ( string.IsNullOrEmpty(Clname))
		{
			var errorInfo = new Error();
			errorInfo.ErrorMessage="CLNAME is required and therefore must have a value.";
			return errorInfo;
		}
			return null;
		}

		public virtual Error ValidateCLFNRIsRequired()
		{
		if ( string.IsNullOrEmpty(Clfnr))
		{
			var errorInfo = new Error();
			errorInfo.ErrorMessage="CLFNR is required and therefore must have a value.";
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
