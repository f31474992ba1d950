/*
 * Holds one client diary entry as a bindable, serializable record. Each setter stores its value
 * only when it differs from the current one, then raises PropertyChanged through
 * OnPropertyChanged. Four nullable date-times are also exposed as separate date and time strings,
 * whose setters rebuild the underlying value and use DateTime.MinValue's date and midnight as
 * markers for a missing part. The client code and the Contacts reference are kept in step: reading
 * Contacts looks the contact up by code through ContactsFactory, and reading ClientCode copies the
 * code back from it. Equality combines the client code, Actionid and a hash built from every
 * field's text, and Validate reports errors from a single required-field rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DrameMex.Validation;
using System.Resources;

namespace DrameMex
{
    /// <summary>
    /// Serialization copies every field except _propertyChanged, so a deserialized instance starts
    /// with no PropertyChanged subscribers.
    /// </summary>
    [Serializable]
    [GenWise(IsDataSourceEntity = true)]
    public class ClientDiary : IValidatable, INotifyPropertyChanged
    {
        #region Constructors
        /// <summary>
        /// Blank Constructor for Evlavel.DAL.Pocos.ClientDiary
        /// </summary>
        public ClientDiary()
        {
        }
        #endregion

        #region Identity Member
        /// <summary>
        /// Get a Hash Code for This instance.
        /// </summary>
        /// <returns>integer result of Hash calculation. </returns>
        public override int GetHashCode()
        {
            // Builds one string from the text of every field in a fixed order and hashes it, so
            // the result changes whenever any property changes. There is no separator between
            // parts, so Casecode "AB" with Actioncode "C" and Casecode "A" with Actioncode "BC"
            // produce the same string.
            string id = string.Empty;
            // The backing field is read instead of ClientCode, so hashing never triggers the
            // Contacts lookup inside that getter; a null code adds nothing.
            if (_clientCode != null)
                id +=	_clientCode.ToString();
            if (Casecode != null)
                id +=	Casecode.ToString();
            // Nullable value types need no null check, because ToString on an empty Nullable
            // returns an empty string; a missing Date therefore adds nothing, like a skipped null
            // string. The date text follows the current culture.
            id += Date.ToString();
            id += Status.ToString();
            if (Actioncode != null)
                id +=	Actioncode.ToString();
            if (Actionstatus != null)
                id +=	Actionstatus.ToString();
            if (Actiontype != null)
                id +=	Actiontype.ToString();
            if (Processtype != null)
                id +=	Processtype.ToString();
            if (Fncode != null)
                id +=	Fncode.ToString();
            if (Teamcode != null)
                id +=	Teamcode.ToString();
            if (Text1 != null)
                id +=	Text1.ToString();
            if (Text2 != null)
                id +=	Text2.ToString();
            if (Delegatedfnr != null)
                id +=	Delegatedfnr.ToString();
            id += Delegateddate.ToString();
            id += Delegatedbackdate.ToString();
            if (Deferred != null)
                id +=	Deferred.ToString();
            id += Duedate.ToString();
            id += Imageno.ToString();
            if (Publish != null)
                id +=	Publish.ToString();
            if (Dystarttime != null)
                id +=	Dystarttime.ToString();
            if (Dyendtime != null)
                id +=	Dyendtime.ToString();
            id += Duration.ToString();
            // Actionid is a plain decimal, so a new entry appends 0. Orginalactionid's getter also
            // turns null into 0, so a null original id and a zero one hash alike.
            id += Actionid.ToString();
            id += Orginalactionid.ToString();
            if (Priority != null)
                id +=	Priority.ToString();
            if (Highlighted != null)
                id +=	Highlighted.ToString();
            if (Milesteonetype != null)
                id +=	Milesteonetype.ToString();
            if (Attachments != null)
                id +=	Attachments.ToString();
            id += Processstatus.ToString();
            id += Workprocess.ToString();
            id += Billable.ToString();
            if (Billdescription != null)
                id +=	Billdescription.ToString();
            if (Emailaddress != null)
                id +=	Emailaddress.ToString();
            if (Addressto != null)
                id +=	Addressto.ToString();
            if (Email != null)
                id +=	Email.ToString();
            if (Subject != null)
                id +=	Subject.ToString();
            id += Delegationstatus.ToString();
            id += Draftbillno.ToString();
            id += Chequereqno.ToString();
            // TxmSent is appended unconditionally as True or False, so it always affects the hash.
            id += TxmSent.ToString();
            if (Location != null)
                id +=	Location.ToString();
            if (HearingType != null)
                id +=	HearingType.ToString();
            if (ForCopy != null)
                id +=	ForCopy.ToString();
            // string.GetHashCode turns the assembled text into the result, so two instances whose
            // field texts match give equal hashes within one process.
            return id.GetHashCode();
        }
        /// <summary>
        /// Determines equality by the key parts (ClientCode, Actionid), a null code counting as empty,
        /// and by the hash codes of all fields.
        /// </summary>
        /// <param name="pObject">Object to be Compared with this instance.</param>
        /// <returns>Bolean result of comparison.</returns>
        public override bool Equals(object pObject)
            {
            // The as cast yields null both for a null argument and for an object of another type,
            // so either case returns false.
            ClientDiary obj = pObject as ClientDiary;
            if (obj == null)
                return false;
			
            // The key parts tell entries apart; the hash still separates two copies of one entry
            // whose other fields differ.
            if (string.Equals(obj._clientCode ?? string.Empty, _clientCode ?? string.Empty)
                && obj.Actionid == Actionid && obj.GetHashCode() == this.GetHashCode())
                return true;
            // Example: entries with ClientCode null and "" and the same Actionid 5 pass the key
            // test, since ?? maps null to empty, and are equal only if their hashes of all field
            // text also agree.
            return false;
            }
        #endregion

        #region Properties
        /// <summary>
        /// Written by three paths: the ClientCode setter, the Contacts setter, and the ClientCode
        /// getter, which overwrites it with the loaded contact's Code.
        /// </summary>
        private string _clientCode;
        public virtual string ClientCode
        {
            // Reading goes through Contacts, which may load a contact for the current code. When a
            // contact is present, its Code replaces the stored code, so the result follows the
            // contact rather than the last assignment.
            get 
            {
                if (this.Contacts != null)
                {
                    _clientCode = this.Contacts.Code;
                }
                return _clientCode;
            }
            set
            {
                if (_clientCode != value)
                {
                    // Dropping the cached contact before storing the new code makes the next
                    // Contacts read look up the contact for the new code instead of returning the
                    // old one.
                    _contacts = null;
                    _clientCode = value;
                    OnPropertyChanged("ClientCode");
                }
            }
        }

        /// <summary>
        /// Casecode is the one property Validate checks; a null or empty value produces the
        /// required-field error.
        /// </summary>
        private string _casecode;
        public virtual string Casecode
        {
            get { return _casecode; }
            set
            {
                // String != compares contents, so assigning an equal string raises no event; every
                // setter in this class follows this compare-then-notify rule.
                if (_casecode != value)
                {
                    _casecode = value;
                    OnPropertyChanged("Casecode");
                }
            }
        }

    	/// <summary>
    	/// Exposes only the date part of Date as short-date text in the current culture, for
    	/// binding a separate date input; DateTime.MinValue's date stands for no date.
    	/// </summary>
    	public virtual string Date_Date
    	{
    	    get {

                // A null Date gives empty text for both the date and the time view.
                if (!Date.HasValue) return string.Empty;

                // Comparing short-date strings rather than DateTime values ignores the time. Any
                // value lying on DateTime.MinValue's date, such as the one the setter stores when
                // only a time is known, therefore reads back as empty.
                if (Date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;
                else
                    return Date.Value.ToShortDateString();
    		}
    		set { 
                                       
                // Clearing the date keeps any time: with a time present the value moves to
                // DateTime.MinValue's date, and with no time Date becomes null.
                if (string.IsNullOrEmpty(value))
                {
                    // Date_Time is non-empty only when Date has a value, so Date.Value on the else
                    // branch is always backed by a value.
                    if (string.IsNullOrEmpty(Date_Time))
                        Date = null;
                    else
                        Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Date.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    // A date set while no time is shown is paired with DateTime.MinValue's long
                    // time, which is midnight. Otherwise the existing time is kept to the
                    // millisecond via HH:mm:ss.fff; for example, 14:30:15.250 survives a date
                    // change. Convert.ToDateTime parses under the current culture, ignores the
                    // leading space and throws FormatException on unreadable text.
                    if (string.IsNullOrEmpty(Date_Time))
                        Date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        Date = Convert.ToDateTime(" " + value + " " + Date.Value.ToString("HH:mm:ss.fff"));
                }
            }
    	}

    	/// <summary>
    	/// Exposes only the time of Date as short-time text. A time of exactly midnight reads as
    	/// empty, so midnight and no time look the same to a bound control.
    	/// </summary>
    	public virtual string Date_Time
    	{
    	    get {
                if (!Date.HasValue) return string.Empty;

                if (Date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;
                else
                    return Date.Value.ToShortTimeString();
    		}
    		set { 
                // Clearing the time resets it to midnight when a date remains, which the getter
                // then reports as empty; with no date either, Date becomes null.
                if (string.IsNullOrEmpty(value))
                {
                    // Date_Date is non-empty only when Date has a value, so Date.Value on the else
                    // branch is always backed by a value.
                    if (string.IsNullOrEmpty(Date_Date))
                        Date = null;
                    else
                        Date = Convert.ToDateTime(" " + Date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    // A time with no date is stored on DateTime.MinValue's date, the marker
                    // Date_Date reads back as empty. With a date present, Date_Date's text is
                    // joined with the new time, so the old seconds and milliseconds give way to
                    // whatever the new text carries; setting "09:05" gives 09:05:00.000 on the
                    // same date.
                    if (string.IsNullOrEmpty(Date_Date))
                        Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        Date = Convert.ToDateTime(" " + Date_Date + " " + value);
                }
            }
    	}
		
        /// <summary>
        /// Backing value for the date and time string views. Those setters route through Date, so
        /// each change raises PropertyChanged for "Date" only, not for Date_Date or Date_Time.
        /// </summary>
        private System.Nullable<DateTime> _date;
		public virtual System.Nullable<DateTime> Date
 		{
 			get { return _date; }
 			set 
			{
			    // Lifted != on nullables treats two nulls as equal and null against a value as
			    // different, so clearing an already-null Date raises nothing.
			    if (_date != value)
			    {
			    _date = value;
			    OnPropertyChanged("Date");
			    }
			}
		}

        /// <summary>
        /// Nullable short; when null it contributes empty text to the hash and equality.
        /// </summary>
        private System.Nullable<Int16> _status;
		public virtual System.Nullable<Int16> Status
 		{
 			get { return _status; }
 			set 
			{
			    if (_status != value)
			    {
			    _status = value;
			    OnPropertyChanged("Status");
			    }
			}
		}

        private string _actioncode;
        public virtual string Actioncode
        {
            get { return _actioncode; }
            set
            {
                if (_actioncode != value)
                {
                    _actioncode = value;
                    OnPropertyChanged("Actioncode");
                }
            }
        }

        private string _actionstatus;
        public virtual string Actionstatus
        {
            get { return _actionstatus; }
            set
            {
                if (_actionstatus != value)
                {
                    _actionstatus = value;
                    OnPropertyChanged("Actionstatus");
                }
            }
        }

        private string _actiontype;
        public virtual string Actiontype
        {
            get { return _actiontype; }
            set
            {
                if (_actiontype != value)
                {
                    _actiontype = value;
                    OnPropertyChanged("Actiontype");
                }
            }
        }

        private string _processtype;
        public virtual string Processtype
        {
            get { return _processtype; }
            set
            {
                if (_processtype != value)
                {
                    _processtype = value;
                    OnPropertyChanged("Processtype");
                }
            }
        }

        private string _fncode;
        public virtual string Fncode
        {
            get { return _fncode; }
            set
            {
                if (_fncode != value)
                {
                    _fncode = value;
                    OnPropertyChanged("Fncode");
                }
            }
        }

        private string _teamcode;
        public virtual string Teamcode
        {
            get { return _teamcode; }
            set
            {
                if (_teamcode != value)
                {
                    _teamcode = value;
                    OnPropertyChanged("Teamcode");
                }
            }
        }

        private string _text1;
        public virtual string Text1
        {
            get { return _text1; }
            set
            {
                if (_text1 != value)
                {
                    _text1 = value;
                    OnPropertyChanged("Text1");
                }
            }
        }

        private string _text2;
        public virtual string Text2
        {
            get { return _text2; }
            set
            {
                if (_text2 != value)
                {
                    _text2 = value;
                    OnPropertyChanged("Text2");
                }
            }
        }

        private string _delegatedfnr;
        public virtual string Delegatedfnr
        {
            get { return _delegatedfnr; }
            set
            {
                if (_delegatedfnr != value)
                {
                    _delegatedfnr = value;
                    OnPropertyChanged("Delegatedfnr");
                }
            }
        }

    	/// <summary>
    	/// The same date-part view as Date_Date, applied to Delegateddate with the same
    	/// MinValue-date and midnight markers.
    	/// </summary>
    	public virtual string Delegateddate_Date
    	{
    	    get {
                if (!Delegateddate.HasValue) return string.Empty;

                if (Delegateddate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;
                else
                    return Delegateddate.Value.ToShortDateString();
    		}
    		set { 
                if (string.IsNullOrEmpty(value))
                {
                    // Delegateddate_Time is non-empty only when Delegateddate has a value, so its
                    // Value on the else branch is backed by a value.
                    if (string.IsNullOrEmpty(Delegateddate_Time))
                        Delegateddate = null;
                    else
                        Delegateddate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Delegateddate.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    if (string.IsNullOrEmpty(Delegateddate_Time))
                        Delegateddate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        Delegateddate = Convert.ToDateTime(" " + value + " " + Delegateddate.Value.ToString("HH:mm:ss.fff"));
                }
            }
    	}

    	/// <summary>
    	/// The time-part view of Delegateddate; midnight reads as empty, as in Date_Time.
    	/// </summary>
    	public virtual string Delegateddate_Time
    	{
    	    get {
                if (!Delegateddate.HasValue) return string.Empty;

                if (Delegateddate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;
                else
                    return Delegateddate.Value.ToShortTimeString();
    		}
    		set { 
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(Delegateddate_Date))
                        Delegateddate = null;
                    else
                        Delegateddate = Convert.ToDateTime(" " + Delegateddate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    // The joined text is parsed under the same current culture that formatted
                    // Delegateddate_Date, which lets the date part read back unchanged.
                    if (string.IsNullOrEmpty(Delegateddate_Date))
                        Delegateddate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        Delegateddate = Convert.ToDateTime(" " + Delegateddate_Date + " " + value);
                }
            }
    	}
		
        /// <summary>
        /// Backing value for both Delegateddate views; a change raises PropertyChanged for
        /// "Delegateddate" only.
        /// </summary>
        private System.Nullable<DateTime> _delegateddate;
		public virtual System.Nullable<DateTime> Delegateddate
 		{
 			get { return _delegateddate; }
 			set 
			{
			    if (_delegateddate != value)
			    {
			    _delegateddate = value;
			    OnPropertyChanged("Delegateddate");
			    }
			}
		}

    	/// <summary>
    	/// The date-part view of Delegatedbackdate, with the same rules as Date_Date.
    	/// </summary>
    	public virtual string Delegatedbackdate_Date
    	{
    	    get {
                if (!Delegatedbackdate.HasValue) return string.Empty;

                if (Delegatedbackdate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;
                else
                    return Delegatedbackdate.Value.ToShortDateString();
    		}
    		set { 
                if (string.IsNullOrEmpty(value))
                {
                    // As with Date, clearing the date keeps an existing time by moving it onto
                    // DateTime.MinValue's date.
                    if (string.IsNullOrEmpty(Delegatedbackdate_Time))
                        Delegatedbackdate = null;
                    else
                        Delegatedbackdate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Delegatedbackdate.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    if (string.IsNullOrEmpty(Delegatedbackdate_Time))
                        Delegatedbackdate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        Delegatedbackdate = Convert.ToDateTime(" " + value + " " + Delegatedbackdate.Value.ToString("HH:mm:ss.fff"));
                }
            }
    	}

    	/// <summary>
    	/// The time-part view of Delegatedbackdate; midnight and no value both read as empty.
    	/// </summary>
    	public virtual string Delegatedbackdate_Time
    	{
    	    get {
                if (!Delegatedbackdate.HasValue) return string.Empty;

                if (Delegatedbackdate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;
                else
                    return Delegatedbackdate.Value.ToShortTimeString();
    		}
    		set { 
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(Delegatedbackdate_Date))
                        Delegatedbackdate = null;
                    else
                        Delegatedbackdate = Convert.ToDateTime(" " + Delegatedbackdate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    // A time alone lands on DateTime.MinValue's date, so Delegatedbackdate_Date
                    // keeps reading as empty afterwards.
                    if (string.IsNullOrEmpty(Delegatedbackdate_Date))
                        Delegatedbackdate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        Delegatedbackdate = Convert.ToDateTime(" " + Delegatedbackdate_Date + " " + value);
                }
            }
    	}
		
        /// <summary>
        /// Backing value for both Delegatedbackdate views; only "Delegatedbackdate" is named in the
        /// change event.
        /// </summary>
        private System.Nullable<DateTime> _delegatedbackdate;
		public virtual System.Nullable<DateTime> Delegatedbackdate
 		{
 			get { return _delegatedbackdate; }
 			set 
			{
			    if (_delegatedbackdate != value)
			    {
			    _delegatedbackdate = value;
			    OnPropertyChanged("Delegatedbackdate");
			    }
			}
		}

        private string _deferred;
        public virtual string Deferred
        {
            get { return _deferred; }
            set
            {
                if (_deferred != value)
                {
                    _deferred = value;
                    OnPropertyChanged("Deferred");
                }
            }
        }

    	/// <summary>
    	/// The date-part view of Duedate, with the same rules as Date_Date.
    	/// </summary>
    	public virtual string Duedate_Date
    	{
    	    get {
                if (!Duedate.HasValue) return string.Empty;

                if (Duedate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;
                else
                    return Duedate.Value.ToShortDateString();
    		}
    		set { 
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(Duedate_Time))
                        Duedate = null;
                    else
                        Duedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Duedate.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    // A due date entered without a time is stored at midnight, which Duedate_Time
                    // then shows as empty.
                    if (string.IsNullOrEmpty(Duedate_Time))
                        Duedate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        Duedate = Convert.ToDateTime(" " + value + " " + Duedate.Value.ToString("HH:mm:ss.fff"));
                }
            }
    	}

    	/// <summary>
    	/// The time-part view of Duedate; midnight and no value both read as empty.
    	/// </summary>
    	public virtual string Duedate_Time
    	{
    	    get {
                if (!Duedate.HasValue) return string.Empty;

                if (Duedate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;
                else
                    return Duedate.Value.ToShortTimeString();
    		}
    		set { 
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(Duedate_Date))
                        Duedate = null;
                    else
                        Duedate = Convert.ToDateTime(" " + Duedate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    // With a date present, the date text and the new time are parsed together; a
                    // time the culture cannot read throws FormatException and leaves Duedate
                    // unchanged.
                    if (string.IsNullOrEmpty(Duedate_Date))
                        Duedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        Duedate = Convert.ToDateTime(" " + Duedate_Date + " " + value);
                }
            }
    	}
		
        /// <summary>
        /// Backing value for both Duedate views; only "Duedate" is named in the change event.
        /// </summary>
        private System.Nullable<DateTime> _duedate;
		public virtual System.Nullable<DateTime> Duedate
 		{
 			get { return _duedate; }
 			set 
			{
			    if (_duedate != value)
			    {
			    _duedate = value;
			    OnPropertyChanged("Duedate");
			    }
			}
		}

        /// <summary>
        /// Nullable int; it enters the hash as its digits, or as nothing when null.
        /// </summary>
        private System.Nullable<Int32> _imageno;
		public virtual System.Nullable<Int32> Imageno
 		{
 			get { return _imageno; }
 			set 
			{
			    if (_imageno != value)
			    {
			    _imageno = value;
			    OnPropertyChanged("Imageno");
			    }
			}
		}

        private string _publish;
        public virtual string Publish
        {
            get { return _publish; }
            set
            {
                if (_publish != value)
                {
                    _publish = value;
                    OnPropertyChanged("Publish");
                }
            }
        }

        private string _dystarttime;
        public virtual string Dystarttime
        {
            get { return _dystarttime; }
            set
            {
                if (_dystarttime != value)
                {
                    _dystarttime = value;
                    OnPropertyChanged("Dystarttime");
                }
            }
        }

        private string _dyendtime;
        public virtual string Dyendtime
        {
            get { return _dyendtime; }
            set
            {
                if (_dyendtime != value)
                {
                    _dyendtime = value;
                    OnPropertyChanged("Dyendtime");
                }
            }
        }

        /// <summary>
        /// Nullable short; reassigning the same number raises no event.
        /// </summary>
        private System.Nullable<Int16> _duration;
		public virtual System.Nullable<Int16> Duration
 		{
 			get { return _duration; }
 			set 
			{
			    if (_duration != value)
			    {
			    _duration = value;
			    OnPropertyChanged("Duration");
			    }
			}
		}

        /// <summary>
        /// Non-nullable, so a new instance holds 0; together with the client code it forms the key
        /// part of Equals.
        /// </summary>
        private decimal _actionid;
        public virtual decimal Actionid
        {
            get { return _actionid; }
            set
            {
                if (_actionid != value)
                {
                    _actionid = value;
                    OnPropertyChanged("Actionid");
                }
            }
        }

        private System.Nullable<decimal> _orginalactionid;
        public virtual decimal? Orginalactionid
        {
            // A null id is returned as 0, so callers and the hash never see null, while the setter
            // still compares against the raw field. Setting 0 over null therefore raises
            // PropertyChanged even though the getter returned 0 before and after.
            get { return _orginalactionid ?? new Decimal(0); }
            set
            {
                if (_orginalactionid != value)
                {
                    _orginalactionid = value;
                    OnPropertyChanged("Orginalactionid");
                }
            }
        }

        private string _priority;
        public virtual string Priority
        {
            get { return _priority; }
            set
            {
                if (_priority != value)
                {
                    _priority = value;
                    OnPropertyChanged("Priority");
                }
            }
        }

        private string _highlighted;
        public virtual string Highlighted
        {
            get { return _highlighted; }
            set
            {
                if (_highlighted != value)
                {
                    _highlighted = value;
                    OnPropertyChanged("Highlighted");
                }
            }
        }

        private string _milesteonetype;
        public virtual string Milesteonetype
        {
            get { return _milesteonetype; }
            set
            {
                if (_milesteonetype != value)
                {
                    _milesteonetype = value;
                    OnPropertyChanged("Milesteonetype");
                }
            }
        }

        private string _attachments;
        public virtual string Attachments
        {
            get { return _attachments; }
            set
            {
                if (_attachments != value)
                {
                    _attachments = value;
                    OnPropertyChanged("Attachments");
                }
            }
        }

        private System.Nullable<Int16> _processstatus;
		public virtual System.Nullable<Int16> Processstatus
 		{
 			get { return _processstatus; }
 			set 
			{
			    if (_processstatus != value)
			    {
			    _processstatus = value;
			    OnPropertyChanged("Processstatus");
			    }
			}
		}

        private System.Nullable<Int16> _workprocess;
		public virtual System.Nullable<Int16> Workprocess
 		{
 			get { return _workprocess; }
 			set 
			{
			    if (_workprocess != value)
			    {
			    _workprocess = value;
			    OnPropertyChanged("Workprocess");
			    }
			}
		}

        /// <summary>
        /// Nullable int, separate from the text in Billdescription; both enter the hash.
        /// </summary>
        private System.Nullable<Int32> _billable;
		public virtual System.Nullable<Int32> Billable
 		{
 			get { return _billable; }
 			set 
			{
			    if (_billable != value)
			    {
			    _billable = value;
			    OnPropertyChanged("Billable");
			    }
			}
		}

        private string _billdescription;
        public virtual string Billdescription
        {
            get { return _billdescription; }
            set
            {
                if (_billdescription != value)
                {
                    _billdescription = value;
                    OnPropertyChanged("Billdescription");
                }
            }
        }

        private string _emailaddress;
        public virtual string Emailaddress
        {
            get { return _emailaddress; }
            set
            {
                if (_emailaddress != value)
                {
                    _emailaddress = value;
                    OnPropertyChanged("Emailaddress");
                }
            }
        }

        private string _addressto;
        public virtual string Addressto
        {
            get { return _addressto; }
            set
            {
                if (_addressto != value)
                {
                    _addressto = value;
                    OnPropertyChanged("Addressto");
                }
            }
        }

        private string _email;
        public virtual string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        private string _subject;
        public virtual string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }

        /// <summary>
        /// Unlike Orginalactionid, a null here is returned as null.
        /// </summary>
        private System.Nullable<decimal> _delegationstatus;
        public virtual decimal? Delegationstatus
        {
            get { return _delegationstatus; }
            set
            {
                if (_delegationstatus != value)
                {
                    _delegationstatus = value;
                    OnPropertyChanged("Delegationstatus");
                }
            }
        }

        /// <summary>
        /// Nullable int; null adds nothing to the hash, whereas 0 adds "0".
        /// </summary>
        private System.Nullable<Int32> _draftbillno;
		public virtual System.Nullable<Int32> Draftbillno
 		{
 			get { return _draftbillno; }
 			set 
			{
			    if (_draftbillno != value)
			    {
			    _draftbillno = value;
			    OnPropertyChanged("Draftbillno");
			    }
			}
		}

        private System.Nullable<Int32> _chequereqno;
		public virtual System.Nullable<Int32> Chequereqno
 		{
 			get { return _chequereqno; }
 			set 
			{
			    if (_chequereqno != value)
			    {
			    _chequereqno = value;
			    OnPropertyChanged("Chequereqno");
			    }
			}
		}

        /// <summary>
        /// Plain bool, false by default; the setter raises an event only when the flag actually
        /// flips.
        /// </summary>
        private bool _txmSent;
        public virtual bool TxmSent
        {
            get { return _txmSent; }
            set
            {
                if (_txmSent != value)
                {
                    _txmSent = value;
                    OnPropertyChanged("TxmSent");
                }
            }
        }

        private string _location;
        public virtual string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        private string _hearingType;
        public virtual string HearingType
        {
            get { return _hearingType; }
            set
            {
                if (_hearingType != value)
                {
                    _hearingType = value;
                    OnPropertyChanged("HearingType");
                }
            }
        }

        /// <summary>
        /// The last field in the hash order; a null value adds nothing.
        /// </summary>
        private string _forCopy;
        public virtual string ForCopy
        {
            get { return _forCopy; }
            set
            {
                if (_forCopy != value)
                {
                    _forCopy = value;
                    OnPropertyChanged("ForCopy");
                }
            }
        }

        /// <summary>
        /// NonSerialized keeps subscriber delegates out of serialized data, so after
        /// deserialization the field is null until handlers subscribe again.
        /// </summary>
        [NonSerialized]
        protected PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Used to notify when a propterty has been changed.
        /// </summary>
		public event PropertyChangedEventHandler PropertyChanged
        {
            // Explicit add and remove route subscriptions to the protected field, so
            // OnPropertyChanged and subclasses can invoke it directly.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
		
		/// <summary>
        /// Fires the PropertyChanged Event after a property has been changed.
        /// </summary>
        /// <param name="pPropertyChanged">The Property Name that has been changed.</param>
		protected virtual void OnPropertyChanged(string pPropertyChanged)
        {
            // The null check skips raising when nobody has subscribed. Each setter passes its
            // property name as a string literal, so renaming a property means updating its literal
            // too.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
        }

        /// <summary>
        /// Cached contact. Null means either not yet loaded or no code, and the getter tries the
        /// lookup again on each read while it stays null.
        /// </summary>
        private Contacts _contacts;
        /////<summary>
		/////Get/Set for Contacts
		/////</summary>		
        [GenWise(RelationID = "601acf01-1ded-4fc5-9452-30720e42bf99")]
		public virtual Contacts Contacts
        {
			get
            {
                if (_contacts == null)
                {
                    // Only a non-empty code triggers a lookup, and each read with a code calls
                    // ContactsFactory again for as long as the cache is still null.
                    if (!string.IsNullOrEmpty(_clientCode) && !_clientCode.Equals(string.Empty))
                    {
                        _contacts = new ContactsFactory().Get(_clientCode);
                    }
                }

                return _contacts;
            }
            set
            {
                // The cast to object makes this a reference comparison, bypassing any == defined
                // on Contacts; assigning the same instance again does nothing.
                if ((object)_contacts != (object)value)
                {
                    // Assigning null also clears the code, so ClientCode then reads null;
                    // assigning a contact copies its Code. Neither path calls OnPropertyChanged.
                    if (value == null)
                        _clientCode = null;
                    else
                        _clientCode = value.Code;
                    _contacts = value;
                }
            }
        }

        #endregion

        #region Validation Attributes

        /// <summary>
        /// Gets that this instance is Valid based on the Validation Attributes.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public virtual bool IsValid
        {
            get
            {
                // Runs the full Validate on every read and discards the list; the result is true
                // exactly when no Error is produced.
                if (Validate().Count > 0)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Validate that all properties in this class are valid based on the validation Attributes.
        /// </summary>
        /// <returns>Returns list of errors in the current object.</returns>
        public virtual List<Error> Validate()
        {
            // A new list is created on each call, so a caller may keep or change the result
            // without affecting later calls.
            List<Error> errors = new List<Error>();
            Error error = null;


            #region ClientDiary.Casecode Validation
            // Each rule returns an Error or null, and only non-null results are added; Casecode's
            // required check is the one rule run here.
            error = ValidateCASECODEIsRequired();
            if (error != null)
            {
                errors.Add(error);
            }
            #endregion ClientDiary.Casecode

            return errors;
        }

        #region Property Inspectors

        /// <summary>
        /// Indicates whether the value for Casecode violates its Required attribute
        /// </summary>
        /// <returns>Returns the Error or NULL if no error.</returns>
        public virtual Error ValidateCASECODEIsRequired()
        {
            // IsNullOrEmpty rejects null and "" but lets whitespace through, so a Casecode of " "
            // passes.
            if (string.IsNullOrEmpty(Casecode))
            {
                Error error = new Error();
                error.ErrorMessage = "CASECODE is required and therefore must have a value.";
                return error;
            }
            return null;
        }
        #endregion Property Inspectors


        #endregion

	}
}
