/*
 * Holds one CaseMaster row as an entity that raises change notifications. Each scalar column has a
 * private field and a property whose setter stores the value and raises PropertyChanged only when
 * the value differs. Each nullable date column also gets two string views, one for the date part
 * and one for the time part, and their setters rebuild the underlying DateTime? from text. The
 * client code and the Contacts reference are kept in step, and Contacts is loaded through
 * ContactsFactory on first read when only the code is known. Child lists are created empty on
 * first access and filled by Add helpers, which set and validate each child's back-reference
 * first.
 */
#pragma warning disable 1591
namespace DrameMex
{
	#region CaseMaster

	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using DrameMex.Validation;


	/// <summary>
	///  CaseMaster object for NHibernate mapped table 'CaseMaster'.
	/// </summary>
	[System.Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class CaseMaster: IValidatable, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing delegate for the PropertyChanged event. It is NonSerialized, so subscribers are
		/// not carried through serialization. After deserialization it is null, and
		/// OnPropertyChanged raises nothing until a handler is added again.
		/// </summary>
		[NonSerialized] protected PropertyChangedEventHandler _propertyChanged;
		#region Member Variables
		/// <summary>
		/// Primary key value. Validate reports errors whenever this is null or empty, and the key
		/// constructor sets it without raising an event.
		/// </summary>
		private string _cscode;
		/// <summary>
		/// Client code kept in step with _contacts. The Contacts setter writes it from the assigned
		/// object's Code. The Csclientcde getter overwrites it from Contacts whenever a contact is
		/// available.
		/// </summary>
		private string _csclientcde;
		private string _csfnr;
		private string _csdesc;
		private string _csinstyn;
		/// <summary>
		/// Each DateTime? field of this kind backs three properties: the nullable value itself and
		/// the string _Date and _Time views that read and rebuild it.
		/// </summary>
		private DateTime? _csdateentered_date;
		private string _csplaintno;
		private string _cswarrant;
		private string _csclexeyn;
		private string _csclbenyn;
		private string _csledgref;
		private string _cspfileref;
		private string _cswktcode;
		private string _cscrtcode;
		private string _csagycode;
		private string _csgenagycode;
		private string _csbsccode;
		private string _csbnkcode;
		private string _cslrgcode;
		private string _csdrgcode;
		private string _cshctcode;
		private string _csshfcode;
		private string _cslauthcode;
		private string _csirtcode;
		private string _csstacode;
		private string _csissfeecode;
		private string _csjudfeecode;
		/// <summary>
		/// Nullable numeric fields start as null rather than zero, so an unset amount or count can
		/// be told apart from an entered 0.
		/// </summary>
		private decimal? _csintadd;
		private short? _cscomptime;
		private string _cscompunit;
		private decimal? _cscontrate;
		private decimal? _csdailyrate;
		private short? _csnodtr;
		private short? _csnogtr;
		private short? _csnoptf;
		private short? _csnoplc;
		private short? _csnodoc;
		private short? _csnospl;
		private short? _csnoben;
		private string _cspremises;
		private string _cssoltrdname;
		private string _cssoltrdaddr;
		private string _cssoltel;
		private string _cssolfax;
		private string _cssolsalute;
		private string _cssoldxno;
		private string _cssolemail;
		private DateTime? _csdateservice_date;
		private DateTime? _csdateinststart_date;
		private decimal? _csinsttotal;
		private decimal? _csinstamt;
		private short? _csinstfreq;
		private string _csinstunit;
		private string _cslastacn;
		private DateTime? _csdatelastacn_date;
		private string _csnextacn;
		private DateTime? _csdatenextacn_date;
		private DateTime? _csdateissue_date;
		private DateTime? _csdatereturn_date;
		private DateTime? _csdatemotion_date;
		private DateTime? _csdatehearing_date;
		private DateTime? _csdatejdgt_date;
		private DateTime? _csdateexchg_date;
		private DateTime? _csdateclose_date;
		private DateTime? _csdatecompletion_date;
		private DateTime? _csdateregist_date;
		private DateTime? _csdateaccept_date;
		private DateTime? _csdatesol_date;
		private DateTime? _csdatefirstinv_date;
		private DateTime? _csdatelastinv_date;
		private DateTime? _csdatelastpay_date;
		private decimal? _csfirstinvamt;
		private decimal? _csorgdebt;
		private decimal? _csbaldebt;
		private decimal? _csbalclient;
		private decimal? _cscostissue;
		private decimal? _cscostjdgt;
		private decimal? _cscostenf;
		private decimal? _csfeeissue;
		private decimal? _csfeejdgt;
		private decimal? _csfeeenf;
		private decimal? _csintissue;
		private decimal? _csintjdgt;
		/// <summary>
		/// Unlike the decimal? amounts around it, this field is a DateTime?. It is exposed through
		/// Csintenf and the Csintenf_Date and Csintenf_Time string views, which work like the other
		/// date views.
		/// </summary>
		private DateTime? _csintenf;
		private string _csclause1;
		private string _csclause2;
		private string _csclause3;
		private string _csclause4;
		private string _csclause5;
		private string _csclause6;
		private string _csclause7;
		private string _csclause8;
		private string _csclause9;
		private string _csclause10;
		private string _cssolref;
		private string _csfilenum;
		
		/// <summary>
		/// Child collection fields stay null until their property getter first runs; the getter
		/// then creates an empty List.
		/// </summary>
		private IList<Diary> _diaries;
		
		private IList<CaseUDFAnswers> _caseUDFAnswers;
		
		private IList<CaseContacts> _caseContacts;
		
		private IList<DiaryAttachments> _diaryAttachments;
		
		/// <summary>
		/// Cached many-to-one contact. Null means there is either no client code or nothing loaded
		/// yet, and the Contacts getter tries a lookup by _csclientcde every time it finds null.
		/// </summary>
		private Contacts _contacts;
		#endregion
	
		#region Constructors

		/// <summary>
		/// Leaves every field at its default, so all nullable values start null and each collection
		/// is created on first access.
		/// </summary>
		public CaseMaster() { }

		public CaseMaster(string pCscode)
		{
			// Assigns the key straight to the field, so no PropertyChanged event is raised during
			// construction, even if a handler could already be attached.
			this._cscode = pCscode;
		}
		#endregion
	
		#region Public Properties

		/// <summary>
		/// The properties are virtual so that NHibernate can subclass the entity for proxies. Each
		/// setter follows one pattern: compare with the current value, store, then raise
		/// PropertyChanged with the property's own name.
		/// </summary>
		public virtual string Cscode
		{
			get {return _cscode;}
			set 
			{
				// String != compares by value, so assigning an equal string, or null over null,
				// stores nothing new and raises no event.
				if (_cscode != value)
				{
					_cscode = value;
					OnPropertyChanged("Cscode");
				}
			}
		}

		public virtual string Csclientcde
		{
			// Reading this property goes through the Contacts getter. That getter can call
			// ContactsFactory().Get when no contact is cached and a code is set, so a plain read
			// may trigger a lookup.
			get 
			{ 
				if (Contacts != null)
				{
					// The cached contact's Code replaces whatever was stored. A code held in the
					// field is therefore overwritten as soon as a contact is present. Without a
					// contact, the stored code is returned unchanged.
					this._csclientcde = Contacts.Code;
				}
				
				return _csclientcde;
			}
			set 
			{
				if (_csclientcde != value)
				{
					// Dropping the cached contact before storing the new code makes the next
					// Contacts read look up the contact for this code instead of returning the
					// previous one. Only Csclientcde is announced; Contacts gets no change event.
					_contacts = null;
					_csclientcde = value;
					OnPropertyChanged("Csclientcde");
				}
			}
		}

		public virtual string Csfnr
		{
			get {return _csfnr;}
			set 
			{
				if (_csfnr != value)
				{
					_csfnr = value;
					OnPropertyChanged("Csfnr");
				}
			}
		}

		/// <summary>
		/// Plain text column with the standard compare-then-notify setter; null and empty are both
		/// accepted and are different values, so switching between them raises an event.
		/// </summary>
		public virtual string Csdesc
		{
			get {return _csdesc;}
			set 
			{
				if (_csdesc != value)
				{
					_csdesc = value;
					OnPropertyChanged("Csdesc");
				}
			}
		}

		public virtual string Csinstyn
		{
			get {return _csinstyn;}
			set 
			{
				if (_csinstyn != value)
				{
					_csinstyn = value;
					OnPropertyChanged("Csinstyn");
				}
			}
		}

		/// <summary>
		/// String view of the date part of Csdateentered_date, in the current culture's short date
		/// pattern. It returns empty for null and for a value on DateTime.MinValue's date, which
		/// the setters use as a placeholder date when only a time is known.
		/// </summary>
		public virtual string Csdateentered_date_Date
		{
			get 
			{ 
				if (Csdateentered_date == null)
				{
					return String.Empty;
				}
				else if (Csdateentered_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateentered_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    // Empty input clears the date part. If no time is showing, the whole value becomes
			    // null. Otherwise the time is kept, milliseconds included, and moved onto
			    // DateTime.MinValue's date, which this getter then reports as empty.
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateentered_date_Time))
				    {
					    Csdateentered_date = null;
				    }
				    else
				    {
					    // The non-empty _Time check means the value cannot be null here. Example:
					    // a value at 14:30:15.250 whose date is cleared becomes
					    // DateTime.MinValue's date at 14:30:15.250. The _Time view still shows the
					    // short form of 14:30, and this view reads empty.
					    Csdateentered_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateentered_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    // A non-empty date is joined with the existing time, or with midnight from
				    // DateTime.MinValue.ToLongTimeString() when no time shows. Convert.ToDateTime
				    // parses the text with the current culture. Unparseable text throws
				    // FormatException and leaves the stored value unchanged.
				    if (string.IsNullOrEmpty(Csdateentered_date_Time))
				    {
					    // With no time showing, the result lands at midnight. The _Time getter
					    // reads midnight back as empty, so a date-only entry round-trips as a date
					    // with a blank time.
					    Csdateentered_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // The time is copied from the current value as HH:mm:ss.fff. Seconds and
					    // milliseconds therefore survive a change of date, even though the _Time
					    // view shows only hours and minutes.
					    Csdateentered_date = Convert.ToDateTime(" " + value + " " + Csdateentered_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// String view of the time part, in the culture's short time pattern. Any time whose short
		/// form equals midnight's reads empty, including 00:00:45, because the short pattern drops
		/// seconds.
		/// </summary>
		public virtual string Csdateentered_date_Time
		{
			get 
			{ 
				if (Csdateentered_date == null)
				{
					return String.Empty;
				}
				else if (Csdateentered_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateentered_date.Value.ToShortTimeString();
			}
			set 
			{		
			    // Empty input clears the time part. If the date view is also empty, the value
			    // becomes null. Otherwise the value is rebuilt from its own short date at
			    // midnight.
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateentered_date_Date))
				    {
					    Csdateentered_date = null;
				    }
				    else
				    {
					    // Rebuilding from ToShortDateString discards hours, minutes, seconds and
					    // milliseconds together, which leaves exactly midnight on the same day.
					    Csdateentered_date = Convert.ToDateTime(" " + Csdateentered_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    // A non-empty time with no date showing is placed on DateTime.MinValue's date.
				    // The _Date view keeps reading empty while _Time shows the new value.
				    if (string.IsNullOrEmpty(Csdateentered_date_Date))
				    {
					    Csdateentered_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // The date text comes from the _Date getter and the time from the caller,
					    // so the old seconds are dropped unless the caller's string carries them.
					    // Setting 09:05 on a value at 14:30:15 gives 09:05:00 on the same date.
					    Csdateentered_date = Convert.ToDateTime(" " + Csdateentered_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable column. The _Date and _Time views write through this setter, so
		/// their edits are announced only under this name, never under the view names.
		/// </summary>
		public virtual DateTime? Csdateentered_date
		{
			get {return _csdateentered_date;}
			set 
			{
				// Lifted != on DateTime? treats two nulls as equal and null versus any value as
				// different. Clearing an already null date raises nothing, while setting any value
				// over null always raises.
				if (_csdateentered_date != value)
				{
					_csdateentered_date = value;
					OnPropertyChanged("Csdateentered_date");
				}
			}
		}

		public virtual string Csplaintno
		{
			get {return _csplaintno;}
			set 
			{
				if (_csplaintno != value)
				{
					_csplaintno = value;
					OnPropertyChanged("Csplaintno");
				}
			}
		}

		/// <summary>
		/// Another text column following the same pattern. Nothing trims or checks the value here,
		/// so whatever the caller supplies, including whitespace, is stored and announced.
		/// </summary>
		public virtual string Cswarrant
		{
			get {return _cswarrant;}
			set 
			{
				if (_cswarrant != value)
				{
					_cswarrant = value;
					OnPropertyChanged("Cswarrant");
				}
			}
		}

		public virtual string Csclexeyn
		{
			get {return _csclexeyn;}
			set 
			{
				if (_csclexeyn != value)
				{
					_csclexeyn = value;
					OnPropertyChanged("Csclexeyn");
				}
			}
		}

		public virtual string Csclbenyn
		{
			get {return _csclbenyn;}
			set 
			{
				if (_csclbenyn != value)
				{
					_csclbenyn = value;
					OnPropertyChanged("Csclbenyn");
				}
			}
		}

		public virtual string Csledgref
		{
			get {return _csledgref;}
			set 
			{
				if (_csledgref != value)
				{
					_csledgref = value;
					OnPropertyChanged("Csledgref");
				}
			}
		}

		public virtual string Cspfileref
		{
			get {return _cspfileref;}
			set 
			{
				if (_cspfileref != value)
				{
					_cspfileref = value;
					OnPropertyChanged("Cspfileref");
				}
			}
		}

		/// <summary>
		/// The code columns from here on are stored as given. They are not tied to any loaded
		/// object the way Csclientcde is tied to Contacts, so changing one triggers no lookup.
		/// </summary>
		public virtual string Cswktcode
		{
			get {return _cswktcode;}
			set 
			{
				if (_cswktcode != value)
				{
					_cswktcode = value;
					OnPropertyChanged("Cswktcode");
				}
			}
		}

		public virtual string Cscrtcode
		{
			get {return _cscrtcode;}
			set 
			{
				if (_cscrtcode != value)
				{
					_cscrtcode = value;
					OnPropertyChanged("Cscrtcode");
				}
			}
		}

		public virtual string Csagycode
		{
			get {return _csagycode;}
			set 
			{
				if (_csagycode != value)
				{
					_csagycode = value;
					OnPropertyChanged("Csagycode");
				}
			}
		}

		public virtual string Csgenagycode
		{
			get {return _csgenagycode;}
			set 
			{
				if (_csgenagycode != value)
				{
					_csgenagycode = value;
					OnPropertyChanged("Csgenagycode");
				}
			}
		}

		public virtual string Csbsccode
		{
			get {return _csbsccode;}
			set 
			{
				if (_csbsccode != value)
				{
					_csbsccode = value;
					OnPropertyChanged("Csbsccode");
				}
			}
		}

		public virtual string Csbnkcode
		{
			get {return _csbnkcode;}
			set 
			{
				if (_csbnkcode != value)
				{
					_csbnkcode = value;
					OnPropertyChanged("Csbnkcode");
				}
			}
		}

		public virtual string Cslrgcode
		{
			get {return _cslrgcode;}
			set 
			{
				if (_cslrgcode != value)
				{
					_cslrgcode = value;
					OnPropertyChanged("Cslrgcode");
				}
			}
		}

		public virtual string Csdrgcode
		{
			get {return _csdrgcode;}
			set 
			{
				if (_csdrgcode != value)
				{
					_csdrgcode = value;
					OnPropertyChanged("Csdrgcode");
				}
			}
		}

		public virtual string Cshctcode
		{
			get {return _cshctcode;}
			set 
			{
				if (_cshctcode != value)
				{
					_cshctcode = value;
					OnPropertyChanged("Cshctcode");
				}
			}
		}

		public virtual string Csshfcode
		{
			get {return _csshfcode;}
			set 
			{
				if (_csshfcode != value)
				{
					_csshfcode = value;
					OnPropertyChanged("Csshfcode");
				}
			}
		}

		public virtual string Cslauthcode
		{
			get {return _cslauthcode;}
			set 
			{
				if (_cslauthcode != value)
				{
					_cslauthcode = value;
					OnPropertyChanged("Cslauthcode");
				}
			}
		}

		public virtual string Csirtcode
		{
			get {return _csirtcode;}
			set 
			{
				if (_csirtcode != value)
				{
					_csirtcode = value;
					OnPropertyChanged("Csirtcode");
				}
			}
		}

		public virtual string Csstacode
		{
			get {return _csstacode;}
			set 
			{
				if (_csstacode != value)
				{
					_csstacode = value;
					OnPropertyChanged("Csstacode");
				}
			}
		}

		public virtual string Csissfeecode
		{
			get {return _csissfeecode;}
			set 
			{
				if (_csissfeecode != value)
				{
					_csissfeecode = value;
					OnPropertyChanged("Csissfeecode");
				}
			}
		}

		public virtual string Csjudfeecode
		{
			get {return _csjudfeecode;}
			set 
			{
				if (_csjudfeecode != value)
				{
					_csjudfeecode = value;
					OnPropertyChanged("Csjudfeecode");
				}
			}
		}

		/// <summary>
		/// Nullable decimal columns use the same compare-then-notify setter. The comparison is
		/// numeric, so assigning 1.00 over a stored 1.0 counts as equal: no event is raised and the
		/// stored scale stays as it was.
		/// </summary>
		public virtual decimal? Csintadd
		{
			get {return _csintadd;}
			set 
			{
				if (_csintadd != value)
				{
					_csintadd = value;
					OnPropertyChanged("Csintadd");
				}
			}
		}

		/// <summary>
		/// Lifted comparison on short?: assigning null over a stored 0 counts as a change and
		/// raises an event, because null and 0 differ for a nullable value.
		/// </summary>
		public virtual short? Cscomptime
		{
			get {return _cscomptime;}
			set 
			{
				if (_cscomptime != value)
				{
					_cscomptime = value;
					OnPropertyChanged("Cscomptime");
				}
			}
		}

		public virtual string Cscompunit
		{
			get {return _cscompunit;}
			set 
			{
				if (_cscompunit != value)
				{
					_cscompunit = value;
					OnPropertyChanged("Cscompunit");
				}
			}
		}

		public virtual decimal? Cscontrate
		{
			get {return _cscontrate;}
			set 
			{
				if (_cscontrate != value)
				{
					_cscontrate = value;
					OnPropertyChanged("Cscontrate");
				}
			}
		}

		public virtual decimal? Csdailyrate
		{
			get {return _csdailyrate;}
			set 
			{
				if (_csdailyrate != value)
				{
					_csdailyrate = value;
					OnPropertyChanged("Csdailyrate");
				}
			}
		}

		/// <summary>
		/// Count-style short? columns accept any short value, including negatives; this setter
		/// applies no range check before storing.
		/// </summary>
		public virtual short? Csnodtr
		{
			get {return _csnodtr;}
			set 
			{
				if (_csnodtr != value)
				{
					_csnodtr = value;
					OnPropertyChanged("Csnodtr");
				}
			}
		}

		public virtual short? Csnogtr
		{
			get {return _csnogtr;}
			set 
			{
				if (_csnogtr != value)
				{
					_csnogtr = value;
					OnPropertyChanged("Csnogtr");
				}
			}
		}

		public virtual short? Csnoptf
		{
			get {return _csnoptf;}
			set 
			{
				if (_csnoptf != value)
				{
					_csnoptf = value;
					OnPropertyChanged("Csnoptf");
				}
			}
		}

		public virtual short? Csnoplc
		{
			get {return _csnoplc;}
			set 
			{
				if (_csnoplc != value)
				{
					_csnoplc = value;
					OnPropertyChanged("Csnoplc");
				}
			}
		}

		public virtual short? Csnodoc
		{
			get {return _csnodoc;}
			set 
			{
				if (_csnodoc != value)
				{
					_csnodoc = value;
					OnPropertyChanged("Csnodoc");
				}
			}
		}

		public virtual short? Csnospl
		{
			get {return _csnospl;}
			set 
			{
				if (_csnospl != value)
				{
					_csnospl = value;
					OnPropertyChanged("Csnospl");
				}
			}
		}

		public virtual short? Csnoben
		{
			get {return _csnoben;}
			set 
			{
				if (_csnoben != value)
				{
					_csnoben = value;
					OnPropertyChanged("Csnoben");
				}
			}
		}

		/// <summary>
		/// String columns in this run follow the same setter pattern and impose no length or format
		/// rule, even where the stored text would need one elsewhere.
		/// </summary>
		public virtual string Cspremises
		{
			get {return _cspremises;}
			set 
			{
				if (_cspremises != value)
				{
					_cspremises = value;
					OnPropertyChanged("Cspremises");
				}
			}
		}

		public virtual string Cssoltrdname
		{
			get {return _cssoltrdname;}
			set 
			{
				if (_cssoltrdname != value)
				{
					_cssoltrdname = value;
					OnPropertyChanged("Cssoltrdname");
				}
			}
		}

		public virtual string Cssoltrdaddr
		{
			get {return _cssoltrdaddr;}
			set 
			{
				if (_cssoltrdaddr != value)
				{
					_cssoltrdaddr = value;
					OnPropertyChanged("Cssoltrdaddr");
				}
			}
		}

		public virtual string Cssoltel
		{
			get {return _cssoltel;}
			set 
			{
				if (_cssoltel != value)
				{
					_cssoltel = value;
					OnPropertyChanged("Cssoltel");
				}
			}
		}

		public virtual string Cssolfax
		{
			get {return _cssolfax;}
			set 
			{
				if (_cssolfax != value)
				{
					_cssolfax = value;
					OnPropertyChanged("Cssolfax");
				}
			}
		}

		public virtual string Cssolsalute
		{
			get {return _cssolsalute;}
			set 
			{
				if (_cssolsalute != value)
				{
					_cssolsalute = value;
					OnPropertyChanged("Cssolsalute");
				}
			}
		}

		public virtual string Cssoldxno
		{
			get {return _cssoldxno;}
			set 
			{
				if (_cssoldxno != value)
				{
					_cssoldxno = value;
					OnPropertyChanged("Cssoldxno");
				}
			}
		}

		public virtual string Cssolemail
		{
			get {return _cssolemail;}
			set 
			{
				if (_cssolemail != value)
				{
					_cssolemail = value;
					OnPropertyChanged("Cssolemail");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateservice_date, working like Csdateentered_date_Date. It reads
		/// empty for null or for DateTime.MinValue's date.
		/// </summary>
		public virtual string Csdateservice_date_Date
		{
			get 
			{ 
				if (Csdateservice_date == null)
				{
					return String.Empty;
				}
				else if (Csdateservice_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateservice_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    // Each setter reads the other view before writing, so the branch taken depends on
			    // the current state. Setting Date then Time, or Time then Date, on a null value
			    // ends at the same date and time either way.
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateservice_date_Time))
				    {
					    Csdateservice_date = null;
				    }
				    else
				    {
					    // Reached only when a time is showing, so the value is non-null. The date
					    // moves to DateTime.MinValue's date and the exact time, milliseconds
					    // included, is kept.
					    Csdateservice_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateservice_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateservice_date_Time))
				    {
					    // First date entered on an empty value: the time is midnight, taken from
					    // DateTime.MinValue's long time string in the current culture.
					    Csdateservice_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdateservice_date = Convert.ToDateTime(" " + value + " " + Csdateservice_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csdateservice_date. It returns empty for null or a midnight time, so a
		/// service value set only through the date view shows a blank time.
		/// </summary>
		public virtual string Csdateservice_date_Time
		{
			get 
			{ 
				if (Csdateservice_date == null)
				{
					return String.Empty;
				}
				else if (Csdateservice_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateservice_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    // When the date view is empty and the time is cleared, the value becomes null.
				    // This happens whether the stored value was null or sat on DateTime.MinValue's
				    // date.
				    if (string.IsNullOrEmpty(Csdateservice_date_Date))
				    {
					    Csdateservice_date = null;
				    }
				    else
				    {
					    Csdateservice_date = Convert.ToDateTime(" " + Csdateservice_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateservice_date_Date))
				    {
					    // Time entered first: for example, 10:15 on a null value becomes 10:15 on
					    // DateTime.MinValue's date. A later date entry keeps 10:15 through the
					    // HH:mm:ss.fff copy.
					    Csdateservice_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdateservice_date = Convert.ToDateTime(" " + Csdateservice_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable service date. Only this name is used in change notifications,
		/// including for edits made through the string views.
		/// </summary>
		public virtual DateTime? Csdateservice_date
		{
			get {return _csdateservice_date;}
			set 
			{
				if (_csdateservice_date != value)
				{
					_csdateservice_date = value;
					OnPropertyChanged("Csdateservice_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateinststart_date. The text it returns is in the current culture's
		/// short date format and is the same text the time setter parses back.
		/// </summary>
		public virtual string Csdateinststart_date_Date
		{
			get 
			{ 
				if (Csdateinststart_date == null)
				{
					return String.Empty;
				}
				else if (Csdateinststart_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateinststart_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    // Empty input and no time showing makes the value null. With a time showing, that
			    // time moves to DateTime.MinValue's date.
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateinststart_date_Time))
				    {
					    Csdateinststart_date = null;
				    }
				    else
				    {
					    Csdateinststart_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateinststart_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateinststart_date_Time))
				    {
					    // The date text and the midnight time are both culture-formatted, and
					    // Convert.ToDateTime parses them with the current culture. The round trip
					    // relies on formatting and parsing under the same culture.
					    Csdateinststart_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // Keeps the existing time to the millisecond while replacing the date with
					    // the caller's text.
					    Csdateinststart_date = Convert.ToDateTime(" " + value + " " + Csdateinststart_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csdateinststart_date, empty for null or for any time that shows as
		/// midnight in the short time pattern.
		/// </summary>
		public virtual string Csdateinststart_date_Time
		{
			get 
			{ 
				if (Csdateinststart_date == null)
				{
					return String.Empty;
				}
				else if (Csdateinststart_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateinststart_date.Value.ToShortTimeString();
			}
			set 
			{		
			    // Clearing the time keeps the date by reformatting it with ToShortDateString and
			    // joining it with midnight.
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateinststart_date_Date))
				    {
					    Csdateinststart_date = null;
				    }
				    else
				    {
					    Csdateinststart_date = Convert.ToDateTime(" " + Csdateinststart_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateinststart_date_Date))
				    {
					    // Time with no date showing goes onto DateTime.MinValue's date, so the
					    // _Date view for this column keeps reading empty.
					    Csdateinststart_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Joins the date view's text with the caller's time. Any time format that
					    // Convert.ToDateTime accepts in the current culture is allowed.
					    Csdateinststart_date = Convert.ToDateTime(" " + Csdateinststart_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable value for this column, announced under this name for every edit made
		/// through the views.
		/// </summary>
		public virtual DateTime? Csdateinststart_date
		{
			get {return _csdateinststart_date;}
			set 
			{
				if (_csdateinststart_date != value)
				{
					_csdateinststart_date = value;
					OnPropertyChanged("Csdateinststart_date");
				}
			}
		}

		/// <summary>
		/// Amount columns are separate nullable decimals. Nothing here derives one from another, so
		/// each must be set on its own.
		/// </summary>
		public virtual decimal? Csinsttotal
		{
			get {return _csinsttotal;}
			set 
			{
				if (_csinsttotal != value)
				{
					_csinsttotal = value;
					OnPropertyChanged("Csinsttotal");
				}
			}
		}

		public virtual decimal? Csinstamt
		{
			get {return _csinstamt;}
			set 
			{
				if (_csinstamt != value)
				{
					_csinstamt = value;
					OnPropertyChanged("Csinstamt");
				}
			}
		}

		/// <summary>
		/// Nullable short paired in the column list with the text unit below it; each is stored and
		/// announced on its own.
		/// </summary>
		public virtual short? Csinstfreq
		{
			get {return _csinstfreq;}
			set 
			{
				if (_csinstfreq != value)
				{
					_csinstfreq = value;
					OnPropertyChanged("Csinstfreq");
				}
			}
		}

		public virtual string Csinstunit
		{
			get {return _csinstunit;}
			set 
			{
				if (_csinstunit != value)
				{
					_csinstunit = value;
					OnPropertyChanged("Csinstunit");
				}
			}
		}

		public virtual string Cslastacn
		{
			get {return _cslastacn;}
			set 
			{
				if (_cslastacn != value)
				{
					_cslastacn = value;
					OnPropertyChanged("Cslastacn");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatelastacn_date, working like the other date views.
		/// </summary>
		public virtual string Csdatelastacn_date_Date
		{
			get 
			{ 
				if (Csdatelastacn_date == null)
				{
					return String.Empty;
				}
				else if (Csdatelastacn_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatelastacn_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    // Clearing both views in turn yields null. Clearing the date first moves the time
			    // onto DateTime.MinValue's date. Clearing the time next then finds this view empty
			    // and sets null.
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatelastacn_date_Time))
				    {
					    Csdatelastacn_date = null;
				    }
				    else
				    {
					    // Keeps milliseconds through the HH:mm:ss.fff pattern, so a value cleared
					    // here and re-dated later still carries its full time.
					    Csdatelastacn_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatelastacn_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatelastacn_date_Time))
				    {
					    // Date-only entry: midnight is appended, and the _Time view then reads
					    // empty.
					    Csdatelastacn_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdatelastacn_date = Convert.ToDateTime(" " + value + " " + Csdatelastacn_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csdatelastacn_date, empty for null or a time that shows as midnight.
		/// </summary>
		public virtual string Csdatelastacn_date_Time
		{
			get 
			{ 
				if (Csdatelastacn_date == null)
				{
					return String.Empty;
				}
				else if (Csdatelastacn_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatelastacn_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    // If the date view is empty, which includes a value sitting on
				    // DateTime.MinValue's date, clearing the time sets the whole value to null.
				    if (string.IsNullOrEmpty(Csdatelastacn_date_Date))
				    {
					    Csdatelastacn_date = null;
				    }
				    else
				    {
					    // Keeps only the calendar day; the rebuilt value is exactly midnight.
					    Csdatelastacn_date = Convert.ToDateTime(" " + Csdatelastacn_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatelastacn_date_Date))
				    {
					    Csdatelastacn_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Joining the date view with the caller's time replaces hours and minutes
					    // and resets seconds unless the caller supplies them.
					    Csdatelastacn_date = Convert.ToDateTime(" " + Csdatelastacn_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable column behind the two string views above.
		/// </summary>
		public virtual DateTime? Csdatelastacn_date
		{
			get {return _csdatelastacn_date;}
			set 
			{
				if (_csdatelastacn_date != value)
				{
					_csdatelastacn_date = value;
					OnPropertyChanged("Csdatelastacn_date");
				}
			}
		}

		public virtual string Csnextacn
		{
			get {return _csnextacn;}
			set 
			{
				if (_csnextacn != value)
				{
					_csnextacn = value;
					OnPropertyChanged("Csnextacn");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatenextacn_date, empty for null or for DateTime.MinValue's date.
		/// </summary>
		public virtual string Csdatenextacn_date_Date
		{
			get 
			{ 
				if (Csdatenextacn_date == null)
				{
					return String.Empty;
				}
				else if (Csdatenextacn_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatenextacn_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    // Clearing the time first moves the value to midnight on its date. A later
				    // date clear then finds the time view empty and sets null, so both orders of
				    // clearing end at null.
				    if (string.IsNullOrEmpty(Csdatenextacn_date_Time))
				    {
					    Csdatenextacn_date = null;
				    }
				    else
				    {
					    Csdatenextacn_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatenextacn_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatenextacn_date_Time))
				    {
					    // New date with no time yet: the result is midnight on that date.
					    Csdatenextacn_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // Existing time, to the millisecond, is carried over onto the new date.
					    Csdatenextacn_date = Convert.ToDateTime(" " + value + " " + Csdatenextacn_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csdatenextacn_date, blank for null or a midnight time.
		/// </summary>
		public virtual string Csdatenextacn_date_Time
		{
			get 
			{ 
				if (Csdatenextacn_date == null)
				{
					return String.Empty;
				}
				else if (Csdatenextacn_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatenextacn_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatenextacn_date_Date))
				    {
					    Csdatenextacn_date = null;
				    }
				    else
				    {
					    // Rebuilds the same day at midnight from the short date text.
					    Csdatenextacn_date = Convert.ToDateTime(" " + Csdatenextacn_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatenextacn_date_Date))
				    {
					    // A time with no date goes onto DateTime.MinValue's date and keeps the
					    // date view blank.
					    Csdatenextacn_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatenextacn_date = Convert.ToDateTime(" " + Csdatenextacn_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable column; change events for edits through either view are raised under
		/// this name.
		/// </summary>
		public virtual DateTime? Csdatenextacn_date
		{
			get {return _csdatenextacn_date;}
			set 
			{
				if (_csdatenextacn_date != value)
				{
					_csdatenextacn_date = value;
					OnPropertyChanged("Csdatenextacn_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateissue_date, working like the other date views.
		/// </summary>
		public virtual string Csdateissue_date_Date
		{
			get 
			{ 
				if (Csdateissue_date == null)
				{
					return String.Empty;
				}
				else if (Csdateissue_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateissue_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    // Clearing the date of a value that is already null finds the time view empty
				    // and assigns null again, which raises no event because the lifted comparison
				    // sees no change.
				    if (string.IsNullOrEmpty(Csdateissue_date_Time))
				    {
					    Csdateissue_date = null;
				    }
				    else
				    {
					    Csdateissue_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateissue_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateissue_date_Time))
				    {
					    // The parse uses the current culture, so a date string in another
					    // culture's order may be read with day and month swapped or may throw
					    // FormatException.
					    Csdateissue_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdateissue_date = Convert.ToDateTime(" " + value + " " + Csdateissue_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csdateissue_date, empty for null or for a time that shows as midnight.
		/// </summary>
		public virtual string Csdateissue_date_Time
		{
			get 
			{ 
				if (Csdateissue_date == null)
				{
					return String.Empty;
				}
				else if (Csdateissue_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateissue_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateissue_date_Date))
				    {
					    Csdateissue_date = null;
				    }
				    else
				    {
					    // Clears the time but keeps the day, giving exactly midnight.
					    Csdateissue_date = Convert.ToDateTime(" " + Csdateissue_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateissue_date_Date))
				    {
					    Csdateissue_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Caller's time on the date view's day; the old seconds are discarded.
					    Csdateissue_date = Convert.ToDateTime(" " + Csdateissue_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable column behind the two views.
		/// </summary>
		public virtual DateTime? Csdateissue_date
		{
			get {return _csdateissue_date;}
			set 
			{
				if (_csdateissue_date != value)
				{
					_csdateissue_date = value;
					OnPropertyChanged("Csdateissue_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatereturn_date, returning only the short date text with no time.
		/// </summary>
		public virtual string Csdatereturn_date_Date
		{
			get 
			{ 
				if (Csdatereturn_date == null)
				{
					return String.Empty;
				}
				else if (Csdatereturn_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatereturn_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatereturn_date_Time))
				    {
					    Csdatereturn_date = null;
				    }
				    else
				    {
					    Csdatereturn_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatereturn_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatereturn_date_Time))
				    {
					    // Date entered with no time showing lands at midnight.
					    Csdatereturn_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // Preserves the current time to the millisecond.
					    Csdatereturn_date = Convert.ToDateTime(" " + value + " " + Csdatereturn_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csdatereturn_date, blank for null or a midnight time.
		/// </summary>
		public virtual string Csdatereturn_date_Time
		{
			get 
			{ 
				if (Csdatereturn_date == null)
				{
					return String.Empty;
				}
				else if (Csdatereturn_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatereturn_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatereturn_date_Date))
				    {
					    Csdatereturn_date = null;
				    }
				    else
				    {
					    Csdatereturn_date = Convert.ToDateTime(" " + Csdatereturn_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatereturn_date_Date))
				    {
					    // Time with no date showing is placed on DateTime.MinValue's date.
					    Csdatereturn_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatereturn_date = Convert.ToDateTime(" " + Csdatereturn_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable value for this column.
		/// </summary>
		public virtual DateTime? Csdatereturn_date
		{
			get {return _csdatereturn_date;}
			set 
			{
				if (_csdatereturn_date != value)
				{
					_csdatereturn_date = value;
					OnPropertyChanged("Csdatereturn_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatemotion_date. A value on DateTime.MinValue's date reads empty
		/// here even though it may hold a time.
		/// </summary>
		public virtual string Csdatemotion_date_Date
		{
			get 
			{ 
				if (Csdatemotion_date == null)
				{
					return String.Empty;
				}
				else if (Csdatemotion_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatemotion_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatemotion_date_Time))
				    {
					    Csdatemotion_date = null;
				    }
				    else
				    {
					    // Moves the kept time onto DateTime.MinValue's date.
					    Csdatemotion_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatemotion_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatemotion_date_Time))
				    {
					    Csdatemotion_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdatemotion_date = Convert.ToDateTime(" " + value + " " + Csdatemotion_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatemotion_date_Time
		{
			get 
			{ 
				if (Csdatemotion_date == null)
				{
					return String.Empty;
				}
				else if (Csdatemotion_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatemotion_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatemotion_date_Date))
				    {
					    Csdatemotion_date = null;
				    }
				    else
				    {
					    Csdatemotion_date = Convert.ToDateTime(" " + Csdatemotion_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatemotion_date_Date))
				    {
					    // A time with no date showing keeps the date view blank by using
					    // DateTime.MinValue's date.
					    Csdatemotion_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatemotion_date = Convert.ToDateTime(" " + Csdatemotion_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable column behind the two views above.
		/// </summary>
		public virtual DateTime? Csdatemotion_date
		{
			get {return _csdatemotion_date;}
			set 
			{
				if (_csdatemotion_date != value)
				{
					_csdatemotion_date = value;
					OnPropertyChanged("Csdatemotion_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatehearing_date, following the same empty rules as the other date
		/// views.
		/// </summary>
		public virtual string Csdatehearing_date_Date
		{
			get 
			{ 
				if (Csdatehearing_date == null)
				{
					return String.Empty;
				}
				else if (Csdatehearing_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatehearing_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatehearing_date_Time))
				    {
					    Csdatehearing_date = null;
				    }
				    else
				    {
					    Csdatehearing_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatehearing_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatehearing_date_Time))
				    {
					    Csdatehearing_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // Carries the exact existing time over onto the new date.
					    Csdatehearing_date = Convert.ToDateTime(" " + value + " " + Csdatehearing_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatehearing_date_Time
		{
			get 
			{ 
				if (Csdatehearing_date == null)
				{
					return String.Empty;
				}
				else if (Csdatehearing_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatehearing_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatehearing_date_Date))
				    {
					    Csdatehearing_date = null;
				    }
				    else
				    {
					    Csdatehearing_date = Convert.ToDateTime(" " + Csdatehearing_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatehearing_date_Date))
				    {
					    Csdatehearing_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Joins the date view with the caller's time and parses the result with
					    // the current culture.
					    Csdatehearing_date = Convert.ToDateTime(" " + Csdatehearing_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable hearing value, announced only under this name.
		/// </summary>
		public virtual DateTime? Csdatehearing_date
		{
			get {return _csdatehearing_date;}
			set 
			{
				if (_csdatehearing_date != value)
				{
					_csdatehearing_date = value;
					OnPropertyChanged("Csdatehearing_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatejdgt_date, working like the other date views.
		/// </summary>
		public virtual string Csdatejdgt_date_Date
		{
			get 
			{ 
				if (Csdatejdgt_date == null)
				{
					return String.Empty;
				}
				else if (Csdatejdgt_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatejdgt_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatejdgt_date_Time))
				    {
					    Csdatejdgt_date = null;
				    }
				    else
				    {
					    Csdatejdgt_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatejdgt_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatejdgt_date_Time))
				    {
					    Csdatejdgt_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // The existing time is carried over to the millisecond.
					    Csdatejdgt_date = Convert.ToDateTime(" " + value + " " + Csdatejdgt_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatejdgt_date_Time
		{
			get 
			{ 
				if (Csdatejdgt_date == null)
				{
					return String.Empty;
				}
				else if (Csdatejdgt_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatejdgt_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatejdgt_date_Date))
				    {
					    Csdatejdgt_date = null;
				    }
				    else
				    {
					    Csdatejdgt_date = Convert.ToDateTime(" " + Csdatejdgt_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatejdgt_date_Date))
				    {
					    Csdatejdgt_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Joins the date view with the caller's time and drops any old seconds.
					    Csdatejdgt_date = Convert.ToDateTime(" " + Csdatejdgt_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdatejdgt_date
		{
			get {return _csdatejdgt_date;}
			set 
			{
				if (_csdatejdgt_date != value)
				{
					_csdatejdgt_date = value;
					OnPropertyChanged("Csdatejdgt_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateexchg_date, working like the other date views.
		/// </summary>
		public virtual string Csdateexchg_date_Date
		{
			get 
			{ 
				if (Csdateexchg_date == null)
				{
					return String.Empty;
				}
				else if (Csdateexchg_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateexchg_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateexchg_date_Time))
				    {
					    Csdateexchg_date = null;
				    }
				    else
				    {
					    Csdateexchg_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateexchg_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateexchg_date_Time))
				    {
					    Csdateexchg_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdateexchg_date = Convert.ToDateTime(" " + value + " " + Csdateexchg_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdateexchg_date_Time
		{
			get 
			{ 
				if (Csdateexchg_date == null)
				{
					return String.Empty;
				}
				else if (Csdateexchg_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateexchg_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateexchg_date_Date))
				    {
					    Csdateexchg_date = null;
				    }
				    else
				    {
					    Csdateexchg_date = Convert.ToDateTime(" " + Csdateexchg_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateexchg_date_Date))
				    {
					    // A time with no date showing goes onto DateTime.MinValue's date.
					    Csdateexchg_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdateexchg_date = Convert.ToDateTime(" " + Csdateexchg_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdateexchg_date
		{
			get {return _csdateexchg_date;}
			set 
			{
				if (_csdateexchg_date != value)
				{
					_csdateexchg_date = value;
					OnPropertyChanged("Csdateexchg_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateclose_date, working like the other date views.
		/// </summary>
		public virtual string Csdateclose_date_Date
		{
			get 
			{ 
				if (Csdateclose_date == null)
				{
					return String.Empty;
				}
				else if (Csdateclose_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateclose_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateclose_date_Time))
				    {
					    // With both parts empty, the close value becomes null.
					    Csdateclose_date = null;
				    }
				    else
				    {
					    Csdateclose_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateclose_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateclose_date_Time))
				    {
					    Csdateclose_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdateclose_date = Convert.ToDateTime(" " + value + " " + Csdateclose_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdateclose_date_Time
		{
			get 
			{ 
				if (Csdateclose_date == null)
				{
					return String.Empty;
				}
				else if (Csdateclose_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateclose_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateclose_date_Date))
				    {
					    Csdateclose_date = null;
				    }
				    else
				    {
					    // Keeps the day at midnight when the time is cleared.
					    Csdateclose_date = Convert.ToDateTime(" " + Csdateclose_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateclose_date_Date))
				    {
					    Csdateclose_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdateclose_date = Convert.ToDateTime(" " + Csdateclose_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdateclose_date
		{
			get {return _csdateclose_date;}
			set 
			{
				if (_csdateclose_date != value)
				{
					_csdateclose_date = value;
					OnPropertyChanged("Csdateclose_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatecompletion_date, working like the other date views.
		/// </summary>
		public virtual string Csdatecompletion_date_Date
		{
			get 
			{ 
				if (Csdatecompletion_date == null)
				{
					return String.Empty;
				}
				else if (Csdatecompletion_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatecompletion_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatecompletion_date_Time))
				    {
					    Csdatecompletion_date = null;
				    }
				    else
				    {
					    Csdatecompletion_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatecompletion_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatecompletion_date_Time))
				    {
					    Csdatecompletion_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdatecompletion_date = Convert.ToDateTime(" " + value + " " + Csdatecompletion_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatecompletion_date_Time
		{
			get 
			{ 
				if (Csdatecompletion_date == null)
				{
					return String.Empty;
				}
				else if (Csdatecompletion_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatecompletion_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatecompletion_date_Date))
				    {
					    Csdatecompletion_date = null;
				    }
				    else
				    {
					    Csdatecompletion_date = Convert.ToDateTime(" " + Csdatecompletion_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatecompletion_date_Date))
				    {
					    // A time entered first goes onto DateTime.MinValue's date until a date is
					    // set.
					    Csdatecompletion_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatecompletion_date = Convert.ToDateTime(" " + Csdatecompletion_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdatecompletion_date
		{
			get {return _csdatecompletion_date;}
			set 
			{
				if (_csdatecompletion_date != value)
				{
					_csdatecompletion_date = value;
					OnPropertyChanged("Csdatecompletion_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateregist_date, working like the other date views.
		/// </summary>
		public virtual string Csdateregist_date_Date
		{
			get 
			{ 
				if (Csdateregist_date == null)
				{
					return String.Empty;
				}
				else if (Csdateregist_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateregist_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateregist_date_Time))
				    {
					    Csdateregist_date = null;
				    }
				    else
				    {
					    Csdateregist_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateregist_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateregist_date_Time))
				    {
					    Csdateregist_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // Preserves the existing time to the millisecond when the date changes.
					    Csdateregist_date = Convert.ToDateTime(" " + value + " " + Csdateregist_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdateregist_date_Time
		{
			get 
			{ 
				if (Csdateregist_date == null)
				{
					return String.Empty;
				}
				else if (Csdateregist_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateregist_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateregist_date_Date))
				    {
					    Csdateregist_date = null;
				    }
				    else
				    {
					    Csdateregist_date = Convert.ToDateTime(" " + Csdateregist_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateregist_date_Date))
				    {
					    Csdateregist_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdateregist_date = Convert.ToDateTime(" " + Csdateregist_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdateregist_date
		{
			get {return _csdateregist_date;}
			set 
			{
				if (_csdateregist_date != value)
				{
					_csdateregist_date = value;
					OnPropertyChanged("Csdateregist_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdateaccept_date, working like the other date views.
		/// </summary>
		public virtual string Csdateaccept_date_Date
		{
			get 
			{ 
				if (Csdateaccept_date == null)
				{
					return String.Empty;
				}
				else if (Csdateaccept_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdateaccept_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateaccept_date_Time))
				    {
					    Csdateaccept_date = null;
				    }
				    else
				    {
					    Csdateaccept_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdateaccept_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateaccept_date_Time))
				    {
					    Csdateaccept_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdateaccept_date = Convert.ToDateTime(" " + value + " " + Csdateaccept_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdateaccept_date_Time
		{
			get 
			{ 
				if (Csdateaccept_date == null)
				{
					return String.Empty;
				}
				else if (Csdateaccept_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdateaccept_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdateaccept_date_Date))
				    {
					    Csdateaccept_date = null;
				    }
				    else
				    {
					    Csdateaccept_date = Convert.ToDateTime(" " + Csdateaccept_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdateaccept_date_Date))
				    {
					    // A time with no date showing goes onto DateTime.MinValue's date.
					    Csdateaccept_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdateaccept_date = Convert.ToDateTime(" " + Csdateaccept_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdateaccept_date
		{
			get {return _csdateaccept_date;}
			set 
			{
				if (_csdateaccept_date != value)
				{
					_csdateaccept_date = value;
					OnPropertyChanged("Csdateaccept_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatesol_date, working like the other date views.
		/// </summary>
		public virtual string Csdatesol_date_Date
		{
			get 
			{ 
				if (Csdatesol_date == null)
				{
					return String.Empty;
				}
				else if (Csdatesol_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatesol_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatesol_date_Time))
				    {
					    Csdatesol_date = null;
				    }
				    else
				    {
					    Csdatesol_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatesol_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatesol_date_Time))
				    {
					    Csdatesol_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdatesol_date = Convert.ToDateTime(" " + value + " " + Csdatesol_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatesol_date_Time
		{
			get 
			{ 
				if (Csdatesol_date == null)
				{
					return String.Empty;
				}
				else if (Csdatesol_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatesol_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatesol_date_Date))
				    {
					    Csdatesol_date = null;
				    }
				    else
				    {
					    // Clears the time and keeps the day at midnight.
					    Csdatesol_date = Convert.ToDateTime(" " + Csdatesol_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatesol_date_Date))
				    {
					    Csdatesol_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatesol_date = Convert.ToDateTime(" " + Csdatesol_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdatesol_date
		{
			get {return _csdatesol_date;}
			set 
			{
				if (_csdatesol_date != value)
				{
					_csdatesol_date = value;
					OnPropertyChanged("Csdatesol_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatefirstinv_date, working like the other date views.
		/// </summary>
		public virtual string Csdatefirstinv_date_Date
		{
			get 
			{ 
				if (Csdatefirstinv_date == null)
				{
					return String.Empty;
				}
				else if (Csdatefirstinv_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatefirstinv_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatefirstinv_date_Time))
				    {
					    Csdatefirstinv_date = null;
				    }
				    else
				    {
					    Csdatefirstinv_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatefirstinv_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatefirstinv_date_Time))
				    {
					    Csdatefirstinv_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    // Carries the existing time over onto the new date.
					    Csdatefirstinv_date = Convert.ToDateTime(" " + value + " " + Csdatefirstinv_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatefirstinv_date_Time
		{
			get 
			{ 
				if (Csdatefirstinv_date == null)
				{
					return String.Empty;
				}
				else if (Csdatefirstinv_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatefirstinv_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatefirstinv_date_Date))
				    {
					    Csdatefirstinv_date = null;
				    }
				    else
				    {
					    Csdatefirstinv_date = Convert.ToDateTime(" " + Csdatefirstinv_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatefirstinv_date_Date))
				    {
					    Csdatefirstinv_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatefirstinv_date = Convert.ToDateTime(" " + Csdatefirstinv_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdatefirstinv_date
		{
			get {return _csdatefirstinv_date;}
			set 
			{
				if (_csdatefirstinv_date != value)
				{
					_csdatefirstinv_date = value;
					OnPropertyChanged("Csdatefirstinv_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatelastinv_date, working like the other date views.
		/// </summary>
		public virtual string Csdatelastinv_date_Date
		{
			get 
			{ 
				if (Csdatelastinv_date == null)
				{
					return String.Empty;
				}
				else if (Csdatelastinv_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatelastinv_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatelastinv_date_Time))
				    {
					    Csdatelastinv_date = null;
				    }
				    else
				    {
					    Csdatelastinv_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatelastinv_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatelastinv_date_Time))
				    {
					    Csdatelastinv_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdatelastinv_date = Convert.ToDateTime(" " + value + " " + Csdatelastinv_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatelastinv_date_Time
		{
			get 
			{ 
				if (Csdatelastinv_date == null)
				{
					return String.Empty;
				}
				else if (Csdatelastinv_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatelastinv_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatelastinv_date_Date))
				    {
					    Csdatelastinv_date = null;
				    }
				    else
				    {
					    Csdatelastinv_date = Convert.ToDateTime(" " + Csdatelastinv_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatelastinv_date_Date))
				    {
					    // A time with no date showing goes onto DateTime.MinValue's date.
					    Csdatelastinv_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    Csdatelastinv_date = Convert.ToDateTime(" " + Csdatelastinv_date_Date + " " + value);
				    }
				}
			}
		}
		
		public virtual DateTime? Csdatelastinv_date
		{
			get {return _csdatelastinv_date;}
			set 
			{
				if (_csdatelastinv_date != value)
				{
					_csdatelastinv_date = value;
					OnPropertyChanged("Csdatelastinv_date");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csdatelastpay_date, working like the other date views.
		/// </summary>
		public virtual string Csdatelastpay_date_Date
		{
			get 
			{ 
				if (Csdatelastpay_date == null)
				{
					return String.Empty;
				}
				else if (Csdatelastpay_date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csdatelastpay_date.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatelastpay_date_Time))
				    {
					    Csdatelastpay_date = null;
				    }
				    else
				    {
					    Csdatelastpay_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csdatelastpay_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatelastpay_date_Time))
				    {
					    Csdatelastpay_date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csdatelastpay_date = Convert.ToDateTime(" " + value + " " + Csdatelastpay_date.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		public virtual string Csdatelastpay_date_Time
		{
			get 
			{ 
				if (Csdatelastpay_date == null)
				{
					return String.Empty;
				}
				else if (Csdatelastpay_date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csdatelastpay_date.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csdatelastpay_date_Date))
				    {
					    Csdatelastpay_date = null;
				    }
				    else
				    {
					    Csdatelastpay_date = Convert.ToDateTime(" " + Csdatelastpay_date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csdatelastpay_date_Date))
				    {
					    Csdatelastpay_date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Joins the date view's text with the caller's time.
					    Csdatelastpay_date = Convert.ToDateTime(" " + Csdatelastpay_date_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable value behind the last of the paired date views among the date
		/// columns.
		/// </summary>
		public virtual DateTime? Csdatelastpay_date
		{
			get {return _csdatelastpay_date;}
			set 
			{
				if (_csdatelastpay_date != value)
				{
					_csdatelastpay_date = value;
					OnPropertyChanged("Csdatelastpay_date");
				}
			}
		}

		public virtual decimal? Csfirstinvamt
		{
			get {return _csfirstinvamt;}
			set 
			{
				if (_csfirstinvamt != value)
				{
					_csfirstinvamt = value;
					OnPropertyChanged("Csfirstinvamt");
				}
			}
		}

		/// <summary>
		/// Debt and balance amounts are independent nullable decimals. Nothing here recalculates
		/// one when another changes, so callers must keep them consistent.
		/// </summary>
		public virtual decimal? Csorgdebt
		{
			get {return _csorgdebt;}
			set 
			{
				if (_csorgdebt != value)
				{
					_csorgdebt = value;
					OnPropertyChanged("Csorgdebt");
				}
			}
		}

		public virtual decimal? Csbaldebt
		{
			get {return _csbaldebt;}
			set 
			{
				if (_csbaldebt != value)
				{
					_csbaldebt = value;
					OnPropertyChanged("Csbaldebt");
				}
			}
		}

		public virtual decimal? Csbalclient
		{
			get {return _csbalclient;}
			set 
			{
				if (_csbalclient != value)
				{
					_csbalclient = value;
					OnPropertyChanged("Csbalclient");
				}
			}
		}

		public virtual decimal? Cscostissue
		{
			get {return _cscostissue;}
			set 
			{
				if (_cscostissue != value)
				{
					_cscostissue = value;
					OnPropertyChanged("Cscostissue");
				}
			}
		}

		public virtual decimal? Cscostjdgt
		{
			get {return _cscostjdgt;}
			set 
			{
				if (_cscostjdgt != value)
				{
					_cscostjdgt = value;
					OnPropertyChanged("Cscostjdgt");
				}
			}
		}

		public virtual decimal? Cscostenf
		{
			get {return _cscostenf;}
			set 
			{
				if (_cscostenf != value)
				{
					_cscostenf = value;
					OnPropertyChanged("Cscostenf");
				}
			}
		}

		public virtual decimal? Csfeeissue
		{
			get {return _csfeeissue;}
			set 
			{
				if (_csfeeissue != value)
				{
					_csfeeissue = value;
					OnPropertyChanged("Csfeeissue");
				}
			}
		}

		public virtual decimal? Csfeejdgt
		{
			get {return _csfeejdgt;}
			set 
			{
				if (_csfeejdgt != value)
				{
					_csfeejdgt = value;
					OnPropertyChanged("Csfeejdgt");
				}
			}
		}

		public virtual decimal? Csfeeenf
		{
			get {return _csfeeenf;}
			set 
			{
				if (_csfeeenf != value)
				{
					_csfeeenf = value;
					OnPropertyChanged("Csfeeenf");
				}
			}
		}

		public virtual decimal? Csintissue
		{
			get {return _csintissue;}
			set 
			{
				if (_csintissue != value)
				{
					_csintissue = value;
					OnPropertyChanged("Csintissue");
				}
			}
		}

		public virtual decimal? Csintjdgt
		{
			get {return _csintjdgt;}
			set 
			{
				if (_csintjdgt != value)
				{
					_csintjdgt = value;
					OnPropertyChanged("Csintjdgt");
				}
			}
		}

		/// <summary>
		/// Date-part view of Csintenf, with the same placeholder rule as the other date views even
		/// though this column sits among the amounts.
		/// </summary>
		public virtual string Csintenf_Date
		{
			get 
			{ 
				if (Csintenf == null)
				{
					return String.Empty;
				}
				else if (Csintenf.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
						return String.Empty;
				else
				{
					return Csintenf.Value.ToShortDateString();
				}
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csintenf_Time))
				    {
					    Csintenf = null;
				    }
				    else
				    {
					    // With a time showing, that time moves to DateTime.MinValue's date and the
					    // date view then reads empty.
					    Csintenf = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Csintenf.Value.ToString("HH:mm:ss.fff"));
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csintenf_Time))
				    {
					    Csintenf = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
				    }
				    else
				    {
					    Csintenf = Convert.ToDateTime(" " + value + " " + Csintenf.Value.ToString("HH:mm:ss.fff"));
				    }
				}
			}
		}

		/// <summary>
		/// Time-part view of Csintenf, blank for null or a time that shows as midnight.
		/// </summary>
		public virtual string Csintenf_Time
		{
			get 
			{ 
				if (Csintenf == null)
				{
					return String.Empty;
				}
				else if (Csintenf.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
						return String.Empty; 
				else
					return Csintenf.Value.ToShortTimeString();
			}
			set 
			{		
			    if (string.IsNullOrEmpty(value))
				{
				    if (string.IsNullOrEmpty(Csintenf_Date))
				    {
					    Csintenf = null;
				    }
				    else
				    {
					    Csintenf = Convert.ToDateTime(" " + Csintenf.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				    }
				}
				else 
				{
				    if (string.IsNullOrEmpty(Csintenf_Date))
				    {
					    Csintenf = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
				    }
				    else
				    {
					    // Joins the date view with the caller's time and parses with the current
					    // culture.
					    Csintenf = Convert.ToDateTime(" " + Csintenf_Date + " " + value);
				    }
				}
			}
		}
		
		/// <summary>
		/// Underlying nullable DateTime for Csintenf, announced under this name for edits made
		/// through either view.
		/// </summary>
		public virtual DateTime? Csintenf
		{
			get {return _csintenf;}
			set 
			{
				if (_csintenf != value)
				{
					_csintenf = value;
					OnPropertyChanged("Csintenf");
				}
			}
		}

		/// <summary>
		/// The ten clause columns are independent strings with the standard setter; nothing links
		/// or orders them.
		/// </summary>
		public virtual string Csclause1
		{
			get {return _csclause1;}
			set 
			{
				if (_csclause1 != value)
				{
					_csclause1 = value;
					OnPropertyChanged("Csclause1");
				}
			}
		}

		public virtual string Csclause2
		{
			get {return _csclause2;}
			set 
			{
				if (_csclause2 != value)
				{
					_csclause2 = value;
					OnPropertyChanged("Csclause2");
				}
			}
		}

		public virtual string Csclause3
		{
			get {return _csclause3;}
			set 
			{
				if (_csclause3 != value)
				{
					_csclause3 = value;
					OnPropertyChanged("Csclause3");
				}
			}
		}

		public virtual string Csclause4
		{
			get {return _csclause4;}
			set 
			{
				if (_csclause4 != value)
				{
					_csclause4 = value;
					OnPropertyChanged("Csclause4");
				}
			}
		}

		public virtual string Csclause5
		{
			get {return _csclause5;}
			set 
			{
				if (_csclause5 != value)
				{
					_csclause5 = value;
					OnPropertyChanged("Csclause5");
				}
			}
		}

		public virtual string Csclause6
		{
			get {return _csclause6;}
			set 
			{
				if (_csclause6 != value)
				{
					_csclause6 = value;
					OnPropertyChanged("Csclause6");
				}
			}
		}

		public virtual string Csclause7
		{
			get {return _csclause7;}
			set 
			{
				if (_csclause7 != value)
				{
					_csclause7 = value;
					OnPropertyChanged("Csclause7");
				}
			}
		}

		public virtual string Csclause8
		{
			get {return _csclause8;}
			set 
			{
				if (_csclause8 != value)
				{
					_csclause8 = value;
					OnPropertyChanged("Csclause8");
				}
			}
		}

		public virtual string Csclause9
		{
			get {return _csclause9;}
			set 
			{
				if (_csclause9 != value)
				{
					_csclause9 = value;
					OnPropertyChanged("Csclause9");
				}
			}
		}

		public virtual string Csclause10
		{
			get {return _csclause10;}
			set 
			{
				if (_csclause10 != value)
				{
					_csclause10 = value;
					OnPropertyChanged("Csclause10");
				}
			}
		}

		public virtual string Cssolref
		{
			get {return _cssolref;}
			set 
			{
				if (_cssolref != value)
				{
					_cssolref = value;
					OnPropertyChanged("Cssolref");
				}
			}
		}

		/// <summary>
		/// Last scalar column; like the others, it is stored and announced only when the new value
		/// differs.
		/// </summary>
		public virtual string Csfilenum
		{
			get {return _csfilenum;}
			set 
			{
				if (_csfilenum != value)
				{
					_csfilenum = value;
					OnPropertyChanged("Csfilenum");
				}
			}
		}

		/// <summary>
		/// One to many relationship between CaseMaster and Diary.
		/// </summary>
		[GenWise(RelationID="8553be44-087b-447b-af65-7022098028d1", CollectionOfType = typeof(Diary))]
		public virtual IList<Diary> Diaries
		{ 
			// Creates an empty List on first read, so callers always get a non-null list. AddDiary
			// relies on this when it appends.
			get { 
				if (_diaries == null) _diaries = new List<Diary>();
				return _diaries;
			}
			set 
			{ 
				// Replacing the list only swaps the reference. No PropertyChanged event is raised,
				// and children in either list keep whatever CaseMaster they already had.
				if (_diaries != value) 
				{ 
					_diaries = value; 
				} 
			}
		}
		
		/// <summary>
		/// One to many relationship between CaseMaster and CaseUDFAnswers.
		/// </summary>
		[GenWise(RelationID="9f23f1a2-1845-42da-b181-62683ec743a5", CollectionOfType = typeof(CaseUDFAnswers))]
		public virtual IList<CaseUDFAnswers> CaseUDFAnswers
		{ 
			// Created empty on first read; AddCaseUDFAnswer appends through this getter.
			get { 
				if (_caseUDFAnswers == null) _caseUDFAnswers = new List<CaseUDFAnswers>();
				return _caseUDFAnswers;
			}
			set 
			{ 
				// Swaps the reference only; no notification is raised and no back-references are
				// set.
				if (_caseUDFAnswers != value) 
				{ 
					_caseUDFAnswers = value; 
				} 
			}
		}
		
		/// <summary>
		/// One to many relationship between CaseMaster and CaseContacts.
		/// </summary>
		[GenWise(RelationID="9e1f2c47-93f2-48f0-af65-b29778bf4ee0", CollectionOfType = typeof(CaseContacts))]
		public virtual IList<CaseContacts> CaseContacts
		{ 
			// Created empty on first read so callers can add to it directly.
			get { 
				if (_caseContacts == null) _caseContacts = new List<CaseContacts>();
				return _caseContacts;
			}
			set 
			{ 
				if (_caseContacts != value) 
				{ 
					_caseContacts = value; 
				} 
			}
		}
		
		/// <summary>
		/// One to many relationship between CaseMaster and DiaryAttachments.
		/// </summary>
		[GenWise(RelationID="d68bc3ff-c853-4cb0-a42a-13dfa35e4b6c", CollectionOfType = typeof(DiaryAttachments))]
		public virtual IList<DiaryAttachments> DiaryAttachments
		{ 
			// Created empty on first read; AddDiaryAttachment and DeleteDiaryAttachments both go
			// through this getter.
			get { 
				if (_diaryAttachments == null) _diaryAttachments = new List<DiaryAttachments>();
				return _diaryAttachments;
			}
			set 
			{ 
				// Swaps the reference only; attachments already present are not re-pointed at this
				// case.
				if (_diaryAttachments != value) 
				{ 
					_diaryAttachments = value; 
				} 
			}
		}
		
		/// <summary>
		/// Many to one relationship between CaseMaster and Contacts.
		/// </summary>
		[GenWise(RelationID="d37ea131-01cd-4377-9008-d6e30a01938a")]
		public virtual Contacts Contacts
		{
			get
			{
				// Looks up the contact only when nothing is cached and a client code is present.
				// The result of ContactsFactory().Get becomes the cache. If that result is null,
				// the next read calls the factory again.
				if ( _contacts == null )
				{
					if (!String.IsNullOrEmpty(_csclientcde) && !_csclientcde.Equals(String.Empty))
						_contacts = new ContactsFactory().Get(_csclientcde);
					else 
					{
						if (_contacts != null && _contacts.Code.Equals(null))
							_contacts = null;
					}
				}

				return _contacts;
			}
			// A different contact also rewrites the client code, from its Code, or to null when
			// null is assigned. The field is written directly, so no Csclientcde event is raised.
			set 
			{
				if ( _contacts != value ) 
				{
					if (value == null)
						_csclientcde = null;
					else
						_csclientcde = value.Code;

					_contacts = value;
				}
			}
		}

		/// <summary>
		/// Bindable(false) marks this computed flag as unsuitable for data binding. Each read runs
		/// Validate again, so the result always reflects the current Cscode.
		/// </summary>
		[Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				List<Error> brokenRules = Validate();

				if (brokenRules.Count > 0)
					return false;
				else
					return true;
			}
		}


		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Raises the event synchronously, with this object as the sender. With no subscribers the
		/// delegate is null and nothing happens. Because it is protected virtual, a subclass can
		/// override it to observe or suppress every notification.
		/// </summary>
		protected virtual void OnPropertyChanged(string pPropertyChanged )
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}


		#endregion

		#region CaseMaster Validation

		/// <summary>
		/// Links an attachment to this case and adds it only if it passes its own validation.
		/// </summary>
		public virtual void AddDiaryAttachment(DiaryAttachments pDiaryAttachments)
		{
			if (pDiaryAttachments == null)
				throw new ArgumentNullException("pDiaryAttachments");

			// The back-reference is set before IsValid is read, so the child's validation runs
			// with this case attached.
			pDiaryAttachments.CaseMaster = this;

			if (pDiaryAttachments.IsValid == false)
			{
				// On failure, the message carries the child's errors from Error.ErrorsToString.
				// The child keeps the back-reference but is not added to the list.
				throw new Exception("pDiaryAttachments failed on the Validate() method." + Error.ErrorsToString(pDiaryAttachments.Validate()));
			}

			// Nothing here checks for an existing entry, so adding the same attachment again puts
			// it in the list again.
			DiaryAttachments.Add(pDiaryAttachments);
		}
		
		/// <summary>
		/// Removes the attachment and clears its back-reference. If the attachment was not in the
		/// list, nothing is removed but its CaseMaster is still set to null.
		/// </summary>
		public virtual void DeleteDiaryAttachments(DiaryAttachments pDiaryAttachments)
		{
			if (pDiaryAttachments == null) throw new ArgumentNullException("pDiaryAttachments");

			DiaryAttachments.Remove(pDiaryAttachments);
			pDiaryAttachments.CaseMaster = null;
		}

		/// <summary>
		/// Builds a new list of rule failures on each call; an empty list means valid, which
		/// IsValid tests. A null or empty Cscode yields two entries, one from
		/// ValidateCSCODEIsRequired and one from the key check. Any non-empty key yields none.
		/// </summary>
		public virtual List<Error> Validate()
		{
			List<Error> brokenRules = new List<Error>();
		 
			
			Error errorCSCODE = ValidateCSCODEIsRequired();
			if (errorCSCODE != null)
			{
				brokenRules.Add(errorCSCODE);
			}
			
			if (string.IsNullOrEmpty(this.Cscode))
			{
				brokenRules.Add(new Error("The PK Column (CSCODE) can not be null!. "));
			}

			return brokenRules;
		}
		
		/// <summary>
		/// Returns an Error for a missing key, or null when Cscode has any non-empty value. A key
		/// of only spaces passes, because only null and empty are checked.
		/// </summary>
		public virtual Error ValidateCSCODEIsRequired()
		{
			if (string.IsNullOrEmpty(this.Cscode))
			{
				Error errorCSCODE = new Error();
				errorCSCODE.ErrorMessage = "CSCODE is required and therefore must have a value.";
				return errorCSCODE;
			}
			else return null;
		}
		
		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs when a change is made to a property of this object.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Custom accessors route subscriptions to the protected _propertyChanged field.
			// OnPropertyChanged and any subclass can therefore invoke it directly, which a
			// subclass cannot do with a field-like event.
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
		
		#region Helper Methods
		
		/// <summary>
		/// Attaches a UDF answer to this case, validates it, and appends it to CaseUDFAnswers only
		/// when it passes. On failure, it throws with the child's error list and leaves the
		/// back-reference set.
		/// </summary>
		public virtual void AddCaseUDFAnswer(CaseUDFAnswers pCaseUDFAnswer) 
		{
			if (pCaseUDFAnswer == null) 
				throw new ArgumentNullException("pCaseUDFAnswer");
			
			pCaseUDFAnswer.CaseMaster = this;
			if (pCaseUDFAnswer.IsValid == false) 
				throw new Exception("pWebAssociates failed on the Validate() method." + Error.ErrorsToString(pCaseUDFAnswer.Validate()));
			this.CaseUDFAnswers.Add(pCaseUDFAnswer) ;
		}

		/// <summary>
		/// Attaches a diary entry to this case, then checks its IsValid. A failing entry throws
		/// with its errors listed and is not appended; a passing entry goes to the end of Diaries.
		/// </summary>
		public virtual void AddDiary(Diary pDiary)
		{
			if (pDiary == null) throw new ArgumentNullException("pDiary");
			pDiary.CaseMaster = this;
			
			if ( pDiary.IsValid == false)
			{
				throw new Exception("pDiary failed on the Validate() method." + Error.ErrorsToString(pDiary.Validate()));
			}
			
			this.Diaries.Add(pDiary);
		}
		
		#endregion

	}
	#endregion
}
#pragma warning restore 1591
