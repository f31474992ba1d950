/*
 * Holds one associate record as a serializable, bindable entity, mostly plain string and nullable
 * fields whose setters raise PropertyChanged only when the value changes. The Type code string and
 * the AssociateTypes object are kept in step: setting either updates or clears the other, and the
 * object is fetched lazily from AssociateTypesFactory using the stored code. Each nullable
 * DateTime (Dob, Marriagedate, Dateseparated, Deceaseddate) is also exposed as separate date and
 * time strings that split it apart and rebuild it, using DateTime.MinValue's parts to stand for a
 * missing half. The two child collections are created empty on first read, and contacts added
 * through AddCaseAssociatesContact are linked back to this record and validated first.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using DrameMex.Validation;
using System.Collections.Generic;
using DrameMex;

namespace DrameMex
{	
	[System.Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class CaseAssociatesNames : IValidatable , INotifyPropertyChanged
	{
		/// <summary>
		/// NonSerialized keeps subscribed handlers out of the serialized state; after
		/// deserialization the field is null until a new subscription.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove {  _propertyChanged -= value; }		
		}
		#region fields
		private string _code ;
		private string _type ;
		private string _name ;
		private string _salutation ;
		private string _title ;
		private string _company ;
		private string _address ;
		private string _forename ;
		private string _surname ;
		private string _phoneno ;
		private string _faxno ;
		private string _home ;
		private string _mobileno ;
		private string _email ;
		private string _webaddress ;
		private string _ssnumber ;
		private string _legalname ;
		private string _legaladdress ;
		private short? _courtno ;
		private string _courtarea ;
		private string _tax ;
		private string _dxref ;
		private DateTime? _dob ;
		private string _martialstatus ;
		private DateTime? _marriagedate ;
		private string _deceased ;
		private string _separated ;
		private string _howseparated ;
		private DateTime? _dateseparated ;
		private DateTime? _deceaseddate ;
		private string _occupation ;
		private string _search ;
		private decimal? _contactno ;
		private string _notes ;
		private string _area ;
		private string _town ;
		private string _gender ;
 		/// <summary>
 		/// The list fields stay null until their property getter first runs, which creates an empty
 		/// list.
 		/// </summary>
 		private IList<CaseContacts> _caseContacts;
		private IList<CaseAssociatesContacts> _caseAssociatesContacts;
 		/// <summary>
 		/// Cache for the looked-up type object; it is cleared whenever _type changes and rebuilt
 		/// from _type on the next read.
 		/// </summary>
 		private AssociateTypes _associateTypes;
    
		#endregion
		public CaseAssociatesNames() {}
		/// <summary>
		/// Sets only the key; every other field starts null.
		/// </summary>
		public CaseAssociatesNames (string pCode) 		
		{
						_code = pCode ;
		}				

		#region public properties

		public virtual string Code
		{
			get {return _code;}
			set
			{										
				if (_code != value)
				{
					_code= value;
					OnPropertyChanged("Code");
				}
			}
		}
		
		public virtual string Type
		{
			// Reading Type goes through the AssociateTypes getter, so when the cache is empty and
			// _type is non-empty this read can call the factory, and a loaded object's Code then
			// overwrites _type.
			get 
			{ 
				if(this.AssociateTypes != null)
	    	    {
					_type = this.AssociateTypes.Code;
					
				}
				return _type;
				}
			set
			{	
				
				if (_type != value)
				{
					// Dropping the cached object makes the next AssociateTypes read fetch the
					// object for the new code instead of returning the old one.
					_associateTypes=null;					
					_type = value;
					OnPropertyChanged("Type");
				}
			}
		}
		
		public virtual string Name
		{
			get {return _name;}
			set
			{										
				if (_name != value)
				{
					_name= value;
					OnPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Shares _name with Name, but this setter raises the event under "NAME" only, and Name's
		/// setter only under "Name".
		/// </summary>
		public virtual string NAME
		{
			get {return _name;}
			set
			{										
				if (_name != value)
				{
					_name= value;
					OnPropertyChanged("NAME");
				}
			}
		}
		
		public virtual string Salutation
		{
			get {return _salutation;}
			set
			{										
				if (_salutation != value)
				{
					_salutation= value;
					OnPropertyChanged("Salutation");
				}
			}
		}
		
		public virtual string Title
		{
			get {return _title;}
			set
			{										
				if (_title != value)
				{
					_title= value;
					OnPropertyChanged("Title");
				}
			}
		}
		
		public virtual string Company
		{
			get {return _company;}
			set
			{										
				if (_company != value)
				{
					_company= value;
					OnPropertyChanged("Company");
				}
			}
		}
		
		public virtual string Address
		{
			get {return _address;}
			set
			{										
				if (_address != value)
				{
					_address= value;
					OnPropertyChanged("Address");
				}
			}
		}
		
		public virtual string Forename
		{
			get {return _forename;}
			set
			{										
				if (_forename != value)
				{
					_forename= value;
					OnPropertyChanged("Forename");
				}
			}
		}
		
		public virtual string Surname
		{
			get {return _surname;}
			set
			{										
				if (_surname != value)
				{
					_surname= value;
					OnPropertyChanged("Surname");
				}
			}
		}
		
		public virtual string Phoneno
		{
			get {return _phoneno;}
			set
			{										
				if (_phoneno != value)
				{
					_phoneno= value;
					OnPropertyChanged("Phoneno");
				}
			}
		}
		
		public virtual string Faxno
		{
			get {return _faxno;}
			set
			{										
				if (_faxno != value)
				{
					_faxno= value;
					OnPropertyChanged("Faxno");
				}
			}
		}
		
		public virtual string Home
		{
			get {return _home;}
			set
			{										
				if (_home != value)
				{
					_home= value;
					OnPropertyChanged("Home");
				}
			}
		}
		
		public virtual string Mobileno
		{
			get {return _mobileno;}
			set
			{										
				if (_mobileno != value)
				{
					_mobileno= value;
					OnPropertyChanged("Mobileno");
				}
			}
		}
		
		public virtual string Email
		{
			get {return _email;}
			set
			{										
				if (_email != value)
				{
					_email= value;
					OnPropertyChanged("Email");
				}
			}
		}
		
		public virtual string Webaddress
		{
			get {return _webaddress;}
			set
			{										
				if (_webaddress != value)
				{
					_webaddress= value;
					OnPropertyChanged("Webaddress");
				}
			}
		}
		
		public virtual string Ssnumber
		{
			get {return _ssnumber;}
			set
			{										
				if (_ssnumber != value)
				{
					_ssnumber= value;
					OnPropertyChanged("Ssnumber");
				}
			}
		}
		
		/// <summary>
		/// Shares _legalname with LegalName; each setter raises the event under its own property
		/// name only.
		/// </summary>
		public virtual string LEGALNAME
		{
			get {return _legalname;}
			set
			{										
				if (_legalname != value)
				{
					_legalname= value;
					OnPropertyChanged("LEGALNAME");
				}
			}
		}
		
		public virtual string LegalName
		{
			get {return _legalname;}
			set
			{										
				if (_legalname != value)
				{
					_legalname= value;
					OnPropertyChanged("LegalName");
				}
			}
		}
		
		public virtual string legalAddress
		{
			get {return _legaladdress;}
			set
			{										
				if (_legaladdress != value)
				{
					_legaladdress= value;
					OnPropertyChanged("legalAddress");
				}
			}
		}
		
		public virtual short? Courtno
		{
			get {return _courtno;}
			set
			{										
				if (_courtno != value)
				{
					_courtno= value;
					OnPropertyChanged("Courtno");
				}
			}
		}
		
		public virtual string Courtarea
		{
			get {return _courtarea;}
			set
			{										
				if (_courtarea != value)
				{
					_courtarea= value;
					OnPropertyChanged("Courtarea");
				}
			}
		}
		
		public virtual string Tax
		{
			get {return _tax;}
			set
			{										
				if (_tax != value)
				{
					_tax= value;
					OnPropertyChanged("Tax");
				}
			}
		}
		
		public virtual string Dxref
		{
			get {return _dxref;}
			set
			{										
				if (_dxref != value)
				{
					_dxref= value;
					OnPropertyChanged("Dxref");
				}
			}
		}
		
		public virtual string Dob_Date
		{
			// Returns an empty string when Dob is null or when its date part equals
			// DateTime.MinValue's date, which is how a time-only value is held; for example after
			// setting only Dob_Time to "14:30", Dob holds MinValue's date at 14:30 and this getter
			// returns "".
			get 
			{
				if(!this.Dob.HasValue)
				{
					return String.Empty;
				}
				else if(this.Dob.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Dob.Value.ToShortDateString(); 
			}
			// Four cases: empty value and no time clears Dob; empty value with a time keeps that
			// time (to milliseconds) on MinValue's date; a value with no time gives that date at
			// midnight; a value with a time keeps the existing time. Convert.ToDateTime parses
			// with the current culture and throws on text it cannot read.
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Dob_Time))
						Dob = null;
					else
						Dob = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Dob.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					if(string.IsNullOrEmpty(Dob_Time))
						Dob = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Dob = Convert.ToDateTime(" " + value + " " + Dob.Value.ToString("HH:mm:ss.fff"));
				}
	   		}
		}
		
		public virtual string Dob_Time
		{
			// A value at exactly midnight compares equal to MinValue's short time, so it is
			// reported as "" just like a missing time.
			get 
			{
				if(!this.Dob.HasValue)
				{
					return String.Empty;
				}
				else if(this.Dob.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Dob.Value.ToShortTimeString(); 
			}
			set
			{ 
				// Empty value with a date resets the time to midnight; otherwise the new time is
				// placed on the current date, or on MinValue's date when there is none. Only what
				// the supplied text holds survives, so "14:30" drops any seconds held before.
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Dob_Date))
						Dob = null;
					else
						Dob = Convert.ToDateTime(" " + Dob.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					if(string.IsNullOrEmpty(Dob_Date))
						Dob = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Dob = Convert.ToDateTime(" " + Dob_Date + " " + value);
				}
			}
		}			
				
		
		/// <summary>
		/// The underlying value for the two string views above; a change made through either view
		/// raises the event under "Dob" only, not under Dob_Date or Dob_Time.
		/// </summary>
		public virtual DateTime? Dob
		{
			get {return _dob;}
			set
			{										
				if (_dob != value)
				{
					_dob= value;
					OnPropertyChanged("Dob");
				}
			}
		}
		
		public virtual string Martialstatus
		{
			get {return _martialstatus;}
			set
			{										
				if (_martialstatus != value)
				{
					_martialstatus= value;
					OnPropertyChanged("Martialstatus");
				}
			}
		}
		
		/// <summary>
		/// Same date/time split and rebuild as Dob_Date and Dob_Time, applied to Marriagedate.
		/// </summary>
		public virtual string Marriagedate_Date
		{
			get 
			{
				if(!this.Marriagedate.HasValue)
				{
					return String.Empty;
				}
				else if(this.Marriagedate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Marriagedate.Value.ToShortDateString(); 
			}
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Marriagedate_Time))
						Marriagedate = null;
					else
						Marriagedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Marriagedate.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					if(string.IsNullOrEmpty(Marriagedate_Time))
						Marriagedate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Marriagedate = Convert.ToDateTime(" " + value + " " + Marriagedate.Value.ToString("HH:mm:ss.fff"));
				}
	   		}
		}
		
		public virtual string Marriagedate_Time
		{
			get 
			{
				if(!this.Marriagedate.HasValue)
				{
					return String.Empty;
				}
				else if(this.Marriagedate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Marriagedate.Value.ToShortTimeString(); 
			}
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Marriagedate_Date))
						Marriagedate = null;
					else
						Marriagedate = Convert.ToDateTime(" " + Marriagedate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					if(string.IsNullOrEmpty(Marriagedate_Date))
						Marriagedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Marriagedate = Convert.ToDateTime(" " + Marriagedate_Date + " " + value);
				}
			}
		}			
				
		
		/// <summary>
		/// Changes made through Marriagedate_Date or Marriagedate_Time end here and raise
		/// "Marriagedate" only.
		/// </summary>
		public virtual DateTime? Marriagedate
		{
			get {return _marriagedate;}
			set
			{										
				if (_marriagedate != value)
				{
					_marriagedate= value;
					OnPropertyChanged("Marriagedate");
				}
			}
		}
		
		public virtual string Deceased
		{
			get {return _deceased;}
			set
			{										
				if (_deceased != value)
				{
					_deceased= value;
					OnPropertyChanged("Deceased");
				}
			}
		}
		
		public virtual string Separated
		{
			get {return _separated;}
			set
			{										
				if (_separated != value)
				{
					_separated= value;
					OnPropertyChanged("Separated");
				}
			}
		}
		
		public virtual string Howseparated
		{
			get {return _howseparated;}
			set
			{										
				if (_howseparated != value)
				{
					_howseparated= value;
					OnPropertyChanged("Howseparated");
				}
			}
		}
		
		/// <summary>
		/// Same date/time split as for Dob, applied to Dateseparated; an empty date and empty time
		/// together clear the value to null.
		/// </summary>
		public virtual string Dateseparated_Date
		{
			get 
			{
				if(!this.Dateseparated.HasValue)
				{
					return String.Empty;
				}
				else if(this.Dateseparated.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Dateseparated.Value.ToShortDateString(); 
			}
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Dateseparated_Time))
						Dateseparated = null;
					else
						Dateseparated = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Dateseparated.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					if(string.IsNullOrEmpty(Dateseparated_Time))
						Dateseparated = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Dateseparated = Convert.ToDateTime(" " + value + " " + Dateseparated.Value.ToString("HH:mm:ss.fff"));
				}
	   		}
		}
		
		public virtual string Dateseparated_Time
		{
			get 
			{
				if(!this.Dateseparated.HasValue)
				{
					return String.Empty;
				}
				else if(this.Dateseparated.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Dateseparated.Value.ToShortTimeString(); 
			}
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Dateseparated_Date))
						Dateseparated = null;
					else
						Dateseparated = Convert.ToDateTime(" " + Dateseparated.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					if(string.IsNullOrEmpty(Dateseparated_Date))
						Dateseparated = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Dateseparated = Convert.ToDateTime(" " + Dateseparated_Date + " " + value);
				}
			}
		}			
				
		
		/// <summary>
		/// Changes through Dateseparated_Date or Dateseparated_Time arrive here and raise
		/// "Dateseparated" only.
		/// </summary>
		public virtual DateTime? Dateseparated
		{
			get {return _dateseparated;}
			set
			{										
				if (_dateseparated != value)
				{
					_dateseparated= value;
					OnPropertyChanged("Dateseparated");
				}
			}
		}
		
		/// <summary>
		/// Same date/time split as for Dob, applied to Deceaseddate, with MinValue's date standing
		/// for a missing date and midnight for a missing time.
		/// </summary>
		public virtual string Deceaseddate_Date
		{
			get 
			{
				if(!this.Deceaseddate.HasValue)
				{
					return String.Empty;
				}
				else if(this.Deceaseddate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Deceaseddate.Value.ToShortDateString(); 
			}
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Deceaseddate_Time))
						Deceaseddate = null;
					else
						Deceaseddate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Deceaseddate.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					if(string.IsNullOrEmpty(Deceaseddate_Time))
						Deceaseddate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Deceaseddate = Convert.ToDateTime(" " + value + " " + Deceaseddate.Value.ToString("HH:mm:ss.fff"));
				}
	   		}
		}
		
		public virtual string Deceaseddate_Time
		{
			get 
			{
				if(!this.Deceaseddate.HasValue)
				{
					return String.Empty;
				}
				else if(this.Deceaseddate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Deceaseddate.Value.ToShortTimeString(); 
			}
			set
			{ 
				if (String.IsNullOrEmpty(value)) 
				{
					if(string.IsNullOrEmpty(Deceaseddate_Date))
						Deceaseddate = null;
					else
						Deceaseddate = Convert.ToDateTime(" " + Deceaseddate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					if(string.IsNullOrEmpty(Deceaseddate_Date))
						Deceaseddate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Deceaseddate = Convert.ToDateTime(" " + Deceaseddate_Date + " " + value);
				}
			}
		}			
				
		
		/// <summary>
		/// Changes through Deceaseddate_Date or Deceaseddate_Time arrive here and raise
		/// "Deceaseddate" only.
		/// </summary>
		public virtual DateTime? Deceaseddate
		{
			get {return _deceaseddate;}
			set
			{										
				if (_deceaseddate != value)
				{
					_deceaseddate= value;
					OnPropertyChanged("Deceaseddate");
				}
			}
		}
		
		public virtual string Occupation
		{
			get {return _occupation;}
			set
			{										
				if (_occupation != value)
				{
					_occupation= value;
					OnPropertyChanged("Occupation");
				}
			}
		}
		
		public virtual string Search
		{
			get {return _search;}
			set
			{										
				if (_search != value)
				{
					_search= value;
					OnPropertyChanged("Search");
				}
			}
		}
		
		/// <summary>
		/// Nullable decimal, compared with lifted equality, so a change between null and a number
		/// counts as a change and raises the event.
		/// </summary>
		public virtual decimal? Contactno
		{
			get {return _contactno;}
			set
			{										
				if (_contactno != value)
				{
					_contactno= value;
					OnPropertyChanged("Contactno");
				}
			}
		}
		
		public virtual string Notes
		{
			get {return _notes;}
			set
			{										
				if (_notes != value)
				{
					_notes= value;
					OnPropertyChanged("Notes");
				}
			}
		}
		
		public virtual string Area
		{
			get {return _area;}
			set
			{										
				if (_area != value)
				{
					_area= value;
					OnPropertyChanged("Area");
				}
			}
		}
		
		public virtual string Town
		{
			get {return _town;}
			set
			{										
				if (_town != value)
				{
					_town= value;
					OnPropertyChanged("Town");
				}
			}
		}
		
		public virtual string Gender
		{
			get {return _gender;}
			set
			{										
				if (_gender != value)
				{
					_gender= value;
					OnPropertyChanged("Gender");
				}
			}
		}

		/// <summary>
		/// The getter never returns null: a null field, including one set to null through the
		/// setter, is replaced by a new empty list on the next read.
		/// </summary>
		[GenWise(RelationID = "703780bf-19e7-4251-81a3-daaf1510b81e", CollectionOfType = typeof(CaseContacts))]
		public virtual IList<CaseContacts> CaseContacts
		{
			get
			{
				if (_caseContacts == null) _caseContacts = new List<CaseContacts>();
				return _caseContacts;
			}
			set
			{
				// Assigning a different list replaces the reference without raising
				// PropertyChanged.
				if (!ReferenceEquals(_caseContacts, value))
				{
	   				_caseContacts = value;
				}
			}
		}

		/// <summary>
		/// Same lazy creation as CaseContacts; AddCaseAssociatesContact and
		/// DeleteCaseAssociatesContacts work on the list this getter returns.
		/// </summary>
		[GenWise(RelationID = "2ee3ff20-d535-41ed-8679-633051aef8aa", CollectionOfType = typeof(CaseAssociatesContacts))]
		public virtual IList<CaseAssociatesContacts> CaseAssociatesContacts
		{
			get
			{
				if (_caseAssociatesContacts == null) _caseAssociatesContacts = new List<CaseAssociatesContacts>();
				return _caseAssociatesContacts;
			}
			set
			{
				if (!ReferenceEquals(_caseAssociatesContacts, value))
				{
	   				_caseAssociatesContacts = value;
				}
			}
		}
		
		[GenWise(RelationID = "6e8d9a0c-79dc-4d15-a6a1-fc86a822388a")]
		public virtual AssociateTypes AssociateTypes
		{
			get 
			{ 
				// Loads only when nothing is cached and _type holds a code; if the factory returns
				// null, nothing is cached and the next read asks the factory again.
				if(_associateTypes == null)
                {
					if(!String.IsNullOrEmpty(_type) && !_type.Equals(String.Empty))
                    {
						
					    _associateTypes = new AssociateTypesFactory().Get( _type );
						
                    }																
		            else
					{
						if(_associateTypes!=null && !_associateTypes.Code.Equals(null))
		            	{
		                	_associateTypes=null;	
                     	}
					}
				 
   			}
   			return _associateTypes;
			}
			set
			{	
 				// The type object and the _type code are replaced together, so Type then reports
 				// value.Code, or null when value is null; no PropertyChanged event is raised here.
 				if (!ReferenceEquals(_associateTypes, value))
				{
					if(value == null)
					{
							_type = null;
					}
					else
						_type = value.Code;
									
		 			_associateTypes = value;
				}
			}
		}


		#endregion
	
		[Bindable(false)]
		public virtual bool IsValid
		{
			get 
			{
				// Runs the full Validate on each read, so the cost and the result follow the
				// current Code.
				List<Error> errors = Validate();
				if (errors.Count > 0) return false;
    			
    			
		
				return true;
			}			
		}
		
		#region Validate
		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();
			
			Error error = ValidateCODEIsRequired();
			if (error != null)
			{
				errors.Add(error);
			}
			// Repeats the required check, so an empty Code produces two errors: the required
			// message and the PK message.
			if (string.IsNullOrEmpty(Code))
			{
				errors.Add(new Error("The PK Column (CODE) can not be null!. "));
			}
                
			return errors;
		}
		
				 
		public virtual Error ValidateCODEIsRequired()
		{
			if (string.IsNullOrEmpty(Code))
			{
				Error error = new Error();
				error.ErrorMessage =  "CODE is required and therefore must have a value.";
				return error;
			}
			return null;
				
				 			
		}
					 
		#endregion

        #region protected

        protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			// With no subscribers the delegate is null, hence the check before invoking it.
			if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}
		#endregion
		
 		public virtual void AddCaseAssociatesContact(CaseAssociatesContacts pCaseAssociatesContacts)
		{
			if (pCaseAssociatesContacts == null) 
				throw new ArgumentNullException("pCaseAssociatesContacts");
				
			// The back-reference is set before validation, so when validation fails the exception
			// is thrown with the child already pointing at this record although it was never added
			// to the list.
			pCaseAssociatesContacts.CaseAssociatesNames = this;
			if (pCaseAssociatesContacts.IsValid == false)
			{
			    // The message appends the errors from a second Validate call on the child, after
			    // IsValid has already run it once.
			    throw new Exception("pCaseAssociatesContacts failed on the Validate() method." + DrameMex.Error.ErrorsToString(pCaseAssociatesContacts.Validate()));
			}
			this.CaseAssociatesContacts.Add(pCaseAssociatesContacts);
			
		}
				
		
		
		 public virtual void DeleteCaseAssociatesContacts(CaseAssociatesContacts pCaseAssociatesContacts)
		{
			if (pCaseAssociatesContacts == null) 
				throw new ArgumentNullException("pCaseAssociatesContacts");
			
			// The child's back-reference is cleared whether or not the list actually held it.
			this.CaseAssociatesContacts.Remove(pCaseAssociatesContacts);
			pCaseAssociatesContacts.CaseAssociatesNames = null;
		
		
		}
	}
}
#pragma warning restore 1591
