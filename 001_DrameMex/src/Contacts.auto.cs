namespace DrameMex {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Represents the Contacts ORM object. For detailed information on the methods and properties of this object, refer to the help file documentation for the Contacts class.
    /// </summary>
    [Serializable()]
    [GenWise(IsDataSourceEntity=true)]
    public class Contacts : DrameMex.Validation.IValidatable, INotifyPropertyChanged {
        
        #region Declarations
        
        /// <summary>
        /// Handlers are excluded from serialization, so a deserialized instance starts with no
        /// subscribers; OnPropertyChanged therefore checks for null before invoking.
        /// </summary>
        [NonSerialized()]
        protected PropertyChangedEventHandler _propertyChanged;
        
        private string _code;
        
        private string _name;
        
        private string _address;
        
        private string _salut;
        
        private string _tel;
        
        private string _fax;
        
        private string _email;
        
        private string _principal;
        
        private string _fe;
        
        private string _clientID;
        
        private string _nation;
        
        private Int32? _lastMatter;
        
        private Int16? _openMatters;
        
        private DateTime? _startDate;
        
        private decimal? _billBal;
        
        private decimal? _outlayBal;
        
        private decimal? _clientCur;
        
        private decimal? _clientDep;
        
        private string _rSINo;
        
        private string _spouse;
        
        private DateTime? _dob;
        
        private DateTime? _spouseDOB;
        
        private string _introducer;
        
        private string _introFE;
        
        private string _comments;
        
        private string _corporate;
        
        private string _inactive;
        
        private DateTime? _dateInactive;
        
        private DateTime? _lastAR;
        
        private string _otherAddress;
        
        private DateTime? _dateOfMarriage;
        
        private string _spouseDead;
        
        private string _separated;
        
        private string _howSeparated;
        
        private string _partner;
        
        private DateTime? _partnerSince;
        
        private string _occupation;
        
        private string _otherRef;

        private string _opsisRef;

        private Int32? _contactNo;
        
        private decimal? _curBillBal;
        
        private decimal? _curOutlayBal;
        
        private decimal? _curClientCBal;
        
        private decimal? _curClientDBal;
        
        private string _statements;
        
        private string _remoteAccess;
        
        private string _password;
        
        private byte? _compBillOnOff;
        
        private string _compMatter;
        
        private string _compFrequency;
        
        private decimal? _compOutlayLimit;
        
        private decimal? _compFeesLimit;
        
        private decimal? _compTotalLimit;
        
        private string _chargeArrangement;
        
        private string _billingMethod;
        
        private Int16? _approved;
        
        private string _spousePPS;
        private IList<Matters> _matters;
        private IList<ContactCategories> _contactCategories;
        private IList<CaseMaster> _caseMasters;
        private IList<Client> _clients;
		private IList<ClientDiary> _clientDiaries;
        private FeeEarnerCodes _feeEarnerCodes;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Code property. Maps to the database table column 'Code'.
        /// </summary>
        public virtual string Code {
            get {
                return this._code;
            }
            set {
                // Every scalar setter compares before assigning, so setting the same value again
                // raises no PropertyChanged. String comparison is ordinal, and null is not equal
                // to empty.
                if (this._code != value) {
                    this._code = value;
                    this.OnPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name property. Maps to the database table column 'Name'.
        /// </summary>
        public virtual string Name {
            get {
                return this._name;
            }
            set {
                if (this._name != value) {
                    this._name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Address property. Maps to the database table column 'Address'.
        /// </summary>
        public virtual string Address {
            get {
                return this._address;
            }
            set {
                if (this._address != value) {
                    this._address = value;
                    this.OnPropertyChanged("Address");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Salut property. Maps to the database table column 'Salut'.
        /// </summary>
        public virtual string Salut {
            get {
                return this._salut;
            }
            set {
                if (this._salut != value) {
                    this._salut = value;
                    this.OnPropertyChanged("Salut");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Tel property. Maps to the database table column 'Tel'.
        /// </summary>
        public virtual string Tel {
            get {
                return this._tel;
            }
            set {
                if (this._tel != value) {
                    this._tel = value;
                    this.OnPropertyChanged("Tel");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Fax property. Maps to the database table column 'Fax'.
        /// </summary>
        public virtual string Fax {
            get {
                return this._fax;
            }
            set {
                if (this._fax != value) {
                    this._fax = value;
                    this.OnPropertyChanged("Fax");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Email property. Maps to the database table column 'Email'.
        /// </summary>
        public virtual string Email {
            get {
                return this._email;
            }
            set {
                if (this._email != value) {
                    this._email = value;
                    this.OnPropertyChanged("Email");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Principal property. Maps to the database table column 'Principal'.
        /// </summary>
        public virtual string Principal {
            get {
                return this._principal;
            }
            set {
                if (this._principal != value) {
                    this._principal = value;
                    this.OnPropertyChanged("Principal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Fe property. Maps to the database table column 'FE'.
        /// </summary>
        public virtual string Fe {
            // Whenever a fee earner object is cached or can be loaded, its Code overwrites the
            // stored code on every read. Reading Fe can therefore trigger a factory lookup through
            // FeeEarnerCodes and silently update _fe.
            get {
                if (this.FeeEarnerCodes != null)
                {
                  this._fe = this.FeeEarnerCodes.Code;
                }
                return this._fe;
            }
            set {
                if (this._fe != value) {
                	// Drops the cached fee earner so that the next read of FeeEarnerCodes looks it
                	// up again from the new code; without this the getter above would restore the
                	// old object's code.
                	this._feeEarnerCodes = null;
                    this._fe = value;
                    this.OnPropertyChanged("Fe");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ClientID property. Maps to the database table column 'ClientID'.
        /// </summary>
        public virtual string ClientID {
            get {
                return this._clientID;
            }
            set {
                if (this._clientID != value) {
                    this._clientID = value;
                    this.OnPropertyChanged("ClientID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Nation property. Maps to the database table column 'Nation'.
        /// </summary>
        public virtual string Nation {
            get {
                return this._nation;
            }
            set {
                if (this._nation != value) {
                    this._nation = value;
                    this.OnPropertyChanged("Nation");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the LastMatter property. Maps to the database table column 'LastMatter'.
        /// </summary>
        public virtual Int32? LastMatter {
            get {
                return this._lastMatter;
            }
            set {
                if (this._lastMatter != value) {
                    this._lastMatter = value;
                    this.OnPropertyChanged("LastMatter");
                }
            }
        }
		
		/// <summary>
        /// Gets or sets the OpenMatters property. Maps to the database table column 'OpenMatters'.
        /// </summary>
        public virtual Int16? OpenMatters {
            get {
                return this._openMatters;
            }
            set {
                if (this._openMatters != value) {
                    this._openMatters = value;
                    this.OnPropertyChanged("OpenMatters");
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a StartDate_Date from this Contact.
        /// </summary>
        public virtual string StartDate_Date {
            // Returns the date part of StartDate as culture-formatted short date text for form
            // fields. It is empty when the value is null or falls on DateTime.MinValue's date, so
            // MinValue acts as the "no date" marker when only a time was entered.
            get {
                if (this.StartDate.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.StartDate.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.StartDate.Value.ToShortDateString();
                }
            }
            // Rebuilds StartDate from the text given and the time part already held, reading
            // StartDate_Time before anything is assigned. For example, with a held time of
            // 14:30:00.000 and a value of "01/03/2020", the text " 01/03/2020 14:30:00.000" is
            // parsed under the current culture. Text that does not parse makes Convert.ToDateTime
            // throw, and StartDate is then left unchanged.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    // An empty date with no time clears StartDate to null. An empty date with a
                    // time keeps that time on MinValue's date, so the time survives and the date
                    // getter then reports empty.
                    if (string.IsNullOrEmpty(this.StartDate_Time) == true)
                        this.StartDate = null;
                    else
                        this.StartDate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.StartDate.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     // With no held time, the time is taken from MinValue's long time text, which
                     // is midnight, so the value carries a date and a zero time.
                     if (string.IsNullOrEmpty(this.StartDate_Time) == true)
                         this.StartDate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.StartDate = Convert.ToDateTime(" " + value + " " + this.StartDate.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a StartDate_Time from this Contact.
        /// </summary>
        public virtual string StartDate_Time {
            // Returns the time part as culture short time text. Midnight compares equal to
            // MinValue's time and is reported as empty, so a real time of 00:00 cannot be told
            // apart from "no time".
            get {
                if (this.StartDate.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.StartDate.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.StartDate.Value.ToShortTimeString();
                }
            }
            // Rebuilds StartDate from the time text and the date already held. The empty checks
            // read StartDate_Date, which treats a MinValue date as absent, so a time with no date
            // is stored on MinValue's date.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    // An empty time with no date clears StartDate to null. An empty time with a
                    // date resets the time to midnight and keeps the date.
                    if (string.IsNullOrEmpty(this.StartDate_Date) == true)
                        this.StartDate = null;
                    else
                        this.StartDate = Convert.ToDateTime(" " + this.StartDate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.StartDate_Date) == true)
                        this.StartDate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.StartDate = Convert.ToDateTime(" " + this.StartDate_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the StartDate property. Maps to the database table column 'StartDate'.
        /// </summary>
        public virtual DateTime? StartDate {
            get {
                return this._startDate;
            }
            set {
                // The split date and time setters above go through this setter, so they raise
                // StartDate only when the combined value actually differs. No event is raised
                // under the names StartDate_Date or StartDate_Time.
                if (this._startDate != value) {
                    this._startDate = value;
                    this.OnPropertyChanged("StartDate");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the BillBal property. Maps to the database table column 'BillBal'.
        /// </summary>
        public virtual decimal? BillBal {
            get {
                return this._billBal;
            }
            set {
                if (this._billBal != value) {
                    this._billBal = value;
                    this.OnPropertyChanged("BillBal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the OutlayBal property. Maps to the database table column 'OutlayBal'.
        /// </summary>
        public virtual decimal? OutlayBal {
            get {
                return this._outlayBal;
            }
            set {
                if (this._outlayBal != value) {
                    this._outlayBal = value;
                    this.OnPropertyChanged("OutlayBal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ClientCur property. Maps to the database table column 'ClientCur'.
        /// </summary>
        public virtual decimal? ClientCur {
            get {
                return this._clientCur;
            }
            set {
                if (this._clientCur != value) {
                    this._clientCur = value;
                    this.OnPropertyChanged("ClientCur");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ClientDep property. Maps to the database table column 'ClientDep'.
        /// </summary>
        public virtual decimal? ClientDep {
            get {
                return this._clientDep;
            }
            set {
                if (this._clientDep != value) {
                    this._clientDep = value;
                    this.OnPropertyChanged("ClientDep");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the RSINo property. Maps to the database table column 'RSINo'.
        /// </summary>
        public virtual string RSINo {
            get {
                return this._rSINo;
            }
            set {
                if (this._rSINo != value) {
                    this._rSINo = value;
                    this.OnPropertyChanged("RSINo");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Spouse property. Maps to the database table column 'Spouse'.
        /// </summary>
        public virtual string Spouse {
            get {
                return this._spouse;
            }
            set {
                if (this._spouse != value) {
                    this._spouse = value;
                    this.OnPropertyChanged("Spouse");
                }
            }
        }
        ///<summary>
        /// Provides the ability to get and set a Dob_Date from this Contact.
        /// </summary>
        public virtual string Dob_Date {
            // Same date/time split as StartDate_Date, applied to Dob: empty means null or
            // MinValue's date.
            get {
                if (this.Dob.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.Dob.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.Dob.Value.ToShortDateString();
                }
            }
            // Same rules as the StartDate_Date setter. The held time is read before Dob is
            // replaced, and unparsable text throws without changing Dob.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.Dob_Time) == true)
                        this.Dob = null;
                    else
                        this.Dob = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Dob.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     if (string.IsNullOrEmpty(this.Dob_Time) == true)
                         this.Dob = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.Dob = Convert.ToDateTime(" " + value + " " + this.Dob.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a Dob_Time from this Contact.
        /// </summary>
        public virtual string Dob_Time {
            // Same as StartDate_Time: midnight is reported as empty.
            get {
                if (this.Dob.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.Dob.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.Dob.Value.ToShortTimeString();
                }
            }
            // Same rules as the StartDate_Time setter; a time given with no date is stored on
            // MinValue's date.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.Dob_Date) == true)
                        this.Dob = null;
                    else
                        this.Dob = Convert.ToDateTime(" " + this.Dob.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.Dob_Date) == true)
                        this.Dob = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.Dob = Convert.ToDateTime(" " + this.Dob_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Dob property. Maps to the database table column 'DOB'.
        /// </summary>
        public virtual DateTime? Dob {
            get {
                return this._dob;
            }
            set {
                if (this._dob != value) {
                    this._dob = value;
                    this.OnPropertyChanged("Dob");
                }
            }
        }
        ///<summary>
        /// Provides the ability to get and set a SpouseDOB_Date from this Contact.
        /// </summary>
        public virtual string SpouseDOB_Date {
            // Same date/time split, applied to SpouseDOB.
            get {
                if (this.SpouseDOB.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.SpouseDOB.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.SpouseDOB.Value.ToShortDateString();
                }
            }
            // Same rules as the StartDate_Date setter, applied to SpouseDOB.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.SpouseDOB_Time) == true)
                        this.SpouseDOB = null;
                    else
                        this.SpouseDOB = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.SpouseDOB.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     if (string.IsNullOrEmpty(this.SpouseDOB_Time) == true)
                         this.SpouseDOB = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.SpouseDOB = Convert.ToDateTime(" " + value + " " + this.SpouseDOB.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a SpouseDOB_Time from this Contact.
        /// </summary>
        public virtual string SpouseDOB_Time {
            // Midnight is reported as empty, as for the other time fields.
            get {
                if (this.SpouseDOB.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.SpouseDOB.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.SpouseDOB.Value.ToShortTimeString();
                }
            }
            // Same rules as the StartDate_Time setter, applied to SpouseDOB.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.SpouseDOB_Date) == true)
                        this.SpouseDOB = null;
                    else
                        this.SpouseDOB = Convert.ToDateTime(" " + this.SpouseDOB.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.SpouseDOB_Date) == true)
                        this.SpouseDOB = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.SpouseDOB = Convert.ToDateTime(" " + this.SpouseDOB_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the SpouseDOB property. Maps to the database table column 'SpouseDOB'.
        /// </summary>
        public virtual DateTime? SpouseDOB {
            get {
                return this._spouseDOB;
            }
            set {
                if (this._spouseDOB != value) {
                    this._spouseDOB = value;
                    this.OnPropertyChanged("SpouseDOB");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Introducer property. Maps to the database table column 'Introducer'.
        /// </summary>
        public virtual string Introducer {
            get {
                return this._introducer;
            }
            set {
                if (this._introducer != value) {
                    this._introducer = value;
                    this.OnPropertyChanged("Introducer");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the IntroFE property. Maps to the database table column 'IntroFE'.
        /// </summary>
        public virtual string IntroFE {
            get {
                return this._introFE;
            }
            set {
                if (this._introFE != value) {
                    this._introFE = value;
                    this.OnPropertyChanged("IntroFE");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Comments property. Maps to the database table column 'Comments'.
        /// </summary>
        public virtual string Comments {
            get {
                return this._comments;
            }
            set {
                if (this._comments != value) {
                    this._comments = value;
                    this.OnPropertyChanged("Comments");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Corporate property. Maps to the database table column 'Corporate'.
        /// </summary>
        public virtual string Corporate {
            get {
                return this._corporate;
            }
            set {
                if (this._corporate != value) {
                    this._corporate = value;
                    this.OnPropertyChanged("Corporate");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Inactive property. Maps to the database table column 'Inactive'.
        /// </summary>
        public virtual string Inactive {
            get {
                return this._inactive;
            }
            set {
                if (this._inactive != value) {
                    this._inactive = value;
                    this.OnPropertyChanged("Inactive");
                }
            }
        }
        ///<summary>
        /// Provides the ability to get and set a DateInactive_Date from this Contact.
        /// </summary>
        public virtual string DateInactive_Date {
            // Same date/time split, applied to DateInactive.
            get {
                if (this.DateInactive.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.DateInactive.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.DateInactive.Value.ToShortDateString();
                }
            }
            // Same rules as the StartDate_Date setter, applied to DateInactive.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.DateInactive_Time) == true)
                        this.DateInactive = null;
                    else
                        this.DateInactive = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.DateInactive.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     if (string.IsNullOrEmpty(this.DateInactive_Time) == true)
                         this.DateInactive = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.DateInactive = Convert.ToDateTime(" " + value + " " + this.DateInactive.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a DateInactive_Time from this Contact.
        /// </summary>
        public virtual string DateInactive_Time {
            // Midnight is reported as empty, as for the other time fields.
            get {
                if (this.DateInactive.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.DateInactive.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.DateInactive.Value.ToShortTimeString();
                }
            }
            // Same rules as the StartDate_Time setter, applied to DateInactive.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.DateInactive_Date) == true)
                        this.DateInactive = null;
                    else
                        this.DateInactive = Convert.ToDateTime(" " + this.DateInactive.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.DateInactive_Date) == true)
                        this.DateInactive = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.DateInactive = Convert.ToDateTime(" " + this.DateInactive_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the DateInactive property. Maps to the database table column 'DateInactive'.
        /// </summary>
        public virtual DateTime? DateInactive {
            get {
                return this._dateInactive;
            }
            set {
                if (this._dateInactive != value) {
                    this._dateInactive = value;
                    this.OnPropertyChanged("DateInactive");
                }
            }
        }
        ///<summary>
        /// Provides the ability to get and set a LastAR_Date from this Contact.
        /// </summary>
        public virtual string LastAR_Date {
            // Same date/time split, applied to LastAR.
            get {
                if (this.LastAR.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.LastAR.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.LastAR.Value.ToShortDateString();
                }
            }
            // Same rules as the StartDate_Date setter, applied to LastAR.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.LastAR_Time) == true)
                        this.LastAR = null;
                    else
                        this.LastAR = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.LastAR.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     if (string.IsNullOrEmpty(this.LastAR_Time) == true)
                         this.LastAR = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.LastAR = Convert.ToDateTime(" " + value + " " + this.LastAR.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a LastAR_Time from this Contact.
        /// </summary>
        public virtual string LastAR_Time {
            // Midnight is reported as empty, as for the other time fields.
            get {
                if (this.LastAR.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.LastAR.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.LastAR.Value.ToShortTimeString();
                }
            }
            // Same rules as the StartDate_Time setter, applied to LastAR.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.LastAR_Date) == true)
                        this.LastAR = null;
                    else
                        this.LastAR = Convert.ToDateTime(" " + this.LastAR.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.LastAR_Date) == true)
                        this.LastAR = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.LastAR = Convert.ToDateTime(" " + this.LastAR_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the LastAR property. Maps to the database table column 'LastAR'.
        /// </summary>
        public virtual DateTime? LastAR {
            get {
                return this._lastAR;
            }
            set {
                if (this._lastAR != value) {
                    this._lastAR = value;
                    this.OnPropertyChanged("LastAR");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the OtherAddress property. Maps to the database table column 'OtherAddress'.
        /// </summary>
        public virtual string OtherAddress {
            get {
                return this._otherAddress;
            }
            set {
                if (this._otherAddress != value) {
                    this._otherAddress = value;
                    this.OnPropertyChanged("OtherAddress");
                }
            }
        }
        ///<summary>
        /// Provides the ability to get and set a DateOfMarriage_Date from this Contact.
        /// </summary>
        public virtual string DateOfMarriage_Date {
            // Same date/time split, applied to DateOfMarriage.
            get {
                if (this.DateOfMarriage.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.DateOfMarriage.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.DateOfMarriage.Value.ToShortDateString();
                }
            }
            // Same rules as the StartDate_Date setter, applied to DateOfMarriage.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.DateOfMarriage_Time) == true)
                        this.DateOfMarriage = null;
                    else
                        this.DateOfMarriage = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.DateOfMarriage.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     if (string.IsNullOrEmpty(this.DateOfMarriage_Time) == true)
                         this.DateOfMarriage = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.DateOfMarriage = Convert.ToDateTime(" " + value + " " + this.DateOfMarriage.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a DateOfMarriage_Time from this Contact.
        /// </summary>
        public virtual string DateOfMarriage_Time {
            // Midnight is reported as empty, as for the other time fields.
            get {
                if (this.DateOfMarriage.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.DateOfMarriage.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.DateOfMarriage.Value.ToShortTimeString();
                }
            }
            // Same rules as the StartDate_Time setter, applied to DateOfMarriage.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.DateOfMarriage_Date) == true)
                        this.DateOfMarriage = null;
                    else
                        this.DateOfMarriage = Convert.ToDateTime(" " + this.DateOfMarriage.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.DateOfMarriage_Date) == true)
                        this.DateOfMarriage = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.DateOfMarriage = Convert.ToDateTime(" " + this.DateOfMarriage_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the DateOfMarriage property. Maps to the database table column 'DateOfMarriage'.
        /// </summary>
        public virtual DateTime? DateOfMarriage {
            get {
                return this._dateOfMarriage;
            }
            set {
                if (this._dateOfMarriage != value) {
                    this._dateOfMarriage = value;
                    this.OnPropertyChanged("DateOfMarriage");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the SpouseDead property. Maps to the database table column 'SpouseDead'.
        /// </summary>
        public virtual string SpouseDead {
            get {
                return this._spouseDead;
            }
            set {
                if (this._spouseDead != value) {
                    this._spouseDead = value;
                    this.OnPropertyChanged("SpouseDead");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Separated property. Maps to the database table column 'Separated'.
        /// </summary>
        public virtual string Separated {
            get {
                return this._separated;
            }
            set {
                if (this._separated != value) {
                    this._separated = value;
                    this.OnPropertyChanged("Separated");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the HowSeparated property. Maps to the database table column 'HowSeparated'.
        /// </summary>
        public virtual string HowSeparated {
            get {
                return this._howSeparated;
            }
            set {
                if (this._howSeparated != value) {
                    this._howSeparated = value;
                    this.OnPropertyChanged("HowSeparated");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Partner property. Maps to the database table column 'Partner'.
        /// </summary>
        public virtual string Partner {
            get {
                return this._partner;
            }
            set {
                if (this._partner != value) {
                    this._partner = value;
                    this.OnPropertyChanged("Partner");
                }
            }
        }
        ///<summary>
        /// Provides the ability to get and set a PartnerSince_Date from this Contact.
        /// </summary>
        public virtual string PartnerSince_Date {
            // Same date/time split, applied to PartnerSince.
            get {
                if (this.PartnerSince.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.PartnerSince.Value).ToShortDateString() == DateTime.MinValue.ToShortDateString())
                        return string.Empty;
                    else
                       return this.PartnerSince.Value.ToShortDateString();
                }
            }
            // Same rules as the StartDate_Date setter, applied to PartnerSince.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.PartnerSince_Time) == true)
                        this.PartnerSince = null;
                    else
                        this.PartnerSince = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.PartnerSince.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                     if (string.IsNullOrEmpty(this.PartnerSince_Time) == true)
                         this.PartnerSince = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                     else
                         this.PartnerSince = Convert.ToDateTime(" " + value + " " + this.PartnerSince.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }
        
        ///<summary>
        /// Provides the ability to get and set a PartnerSince_Time from this Contact.
        /// </summary>
        public virtual string PartnerSince_Time {
            // Midnight is reported as empty, as for the other time fields.
            get {
                if (this.PartnerSince.HasValue == false)
                {
                    return string.Empty;
                }
                else
                {
                    if (Convert.ToDateTime(this.PartnerSince.Value).ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                        return string.Empty;
                    else
                        return this.PartnerSince.Value.ToShortTimeString();
                }
            }
            // Same rules as the StartDate_Time setter, applied to PartnerSince.
            set
            {
                if(string.IsNullOrEmpty(value) == true)
                {
                    if (string.IsNullOrEmpty(this.PartnerSince_Date) == true)
                        this.PartnerSince = null;
                    else
                        this.PartnerSince = Convert.ToDateTime(" " + this.PartnerSince.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.PartnerSince_Date) == true)
                        this.PartnerSince = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.PartnerSince = Convert.ToDateTime(" " + this.PartnerSince_Date + " " + value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the PartnerSince property. Maps to the database table column 'PartnerSince'.
        /// </summary>
        public virtual DateTime? PartnerSince {
            get {
                return this._partnerSince;
            }
            set {
                if (this._partnerSince != value) {
                    this._partnerSince = value;
                    this.OnPropertyChanged("PartnerSince");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Occupation property. Maps to the database table column 'Occupation'.
        /// </summary>
        public virtual string Occupation {
            get {
                return this._occupation;
            }
            set {
                if (this._occupation != value) {
                    this._occupation = value;
                    this.OnPropertyChanged("Occupation");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the OtherRef property. Maps to the database table column 'OtherRef'.
        /// </summary>
        public virtual string OtherRef {
            get {
                return this._otherRef;
            }
            set {
                if (this._otherRef != value) {
                    this._otherRef = value;
                    this.OnPropertyChanged("OtherRef");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the OpsisRef property. Maps to the database table column 'OpsisRef'.
        /// </summary>
        public virtual string OpsisRef {
            get {
                return this._opsisRef;
            }
            set {
                if (this._opsisRef != value) {
                    this._opsisRef = value;
                    this.OnPropertyChanged("OpsisRef");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ContactNo property. Maps to the database table column 'ContactNo'.
        /// </summary>
        public virtual Int32? ContactNo {
            get {
                return this._contactNo;
            }
            set {
                if (this._contactNo != value) {
                    this._contactNo = value;
                    this.OnPropertyChanged("ContactNo");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CurBillBal property. Maps to the database table column 'CurBillBal'.
        /// </summary>
        public virtual decimal? CurBillBal {
            get {
                return this._curBillBal;
            }
            set {
                if (this._curBillBal != value) {
                    this._curBillBal = value;
                    this.OnPropertyChanged("CurBillBal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CurOutlayBal property. Maps to the database table column 'CurOutlayBal'.
        /// </summary>
        public virtual decimal? CurOutlayBal {
            get {
                return this._curOutlayBal;
            }
            set {
                if (this._curOutlayBal != value) {
                    this._curOutlayBal = value;
                    this.OnPropertyChanged("CurOutlayBal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CurClientCBal property. Maps to the database table column 'CurClientCBal'.
        /// </summary>
        public virtual decimal? CurClientCBal {
            get {
                return this._curClientCBal;
            }
            set {
                if (this._curClientCBal != value) {
                    this._curClientCBal = value;
                    this.OnPropertyChanged("CurClientCBal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CurClientDBal property. Maps to the database table column 'CurClientDBal'.
        /// </summary>
        public virtual decimal? CurClientDBal {
            get {
                return this._curClientDBal;
            }
            set {
                if (this._curClientDBal != value) {
                    this._curClientDBal = value;
                    this.OnPropertyChanged("CurClientDBal");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Statements property. Maps to the database table column 'Statements'.
        /// </summary>
        public virtual string Statements {
            get {
                return this._statements;
            }
            set {
                if (this._statements != value) {
                    this._statements = value;
                    this.OnPropertyChanged("Statements");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the RemoteAccess property. Maps to the database table column 'RemoteAccess'.
        /// </summary>
        public virtual string RemoteAccess {
            get {
                return this._remoteAccess;
            }
            set {
                if (this._remoteAccess != value) {
                    this._remoteAccess = value;
                    this.OnPropertyChanged("RemoteAccess");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Password property. Maps to the database table column 'Password'.
        /// </summary>
        public virtual string Password {
            get {
                return this._password;
            }
            set {
                if (this._password != value) {
                    this._password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CompBillOnOff property. Maps to the database table column 'CompBillOnOff'.
        /// </summary>
        public virtual byte? CompBillOnOff {
            get {
                return this._compBillOnOff;
            }
            set {
                if (this._compBillOnOff != value) {
                    this._compBillOnOff = value;
                    this.OnPropertyChanged("CompBillOnOff");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CompMatter property. Maps to the database table column 'CompMatter'.
        /// </summary>
        public virtual string CompMatter {
            get {
                return this._compMatter;
            }
            set {
                if (this._compMatter != value) {
                    this._compMatter = value;
                    this.OnPropertyChanged("CompMatter");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CompFrequency property. Maps to the database table column 'CompFrequency'.
        /// </summary>
        public virtual string CompFrequency {
            get {
                return this._compFrequency;
            }
            set {
                if (this._compFrequency != value) {
                    this._compFrequency = value;
                    this.OnPropertyChanged("CompFrequency");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CompOutlayLimit property. Maps to the database table column 'CompOutlayLimit'.
        /// </summary>
        public virtual decimal? CompOutlayLimit {
            get {
                return this._compOutlayLimit;
            }
            set {
                if (this._compOutlayLimit != value) {
                    this._compOutlayLimit = value;
                    this.OnPropertyChanged("CompOutlayLimit");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CompFeesLimit property. Maps to the database table column 'CompFeesLimit'.
        /// </summary>
        public virtual decimal? CompFeesLimit {
            get {
                return this._compFeesLimit;
            }
            set {
                if (this._compFeesLimit != value) {
                    this._compFeesLimit = value;
                    this.OnPropertyChanged("CompFeesLimit");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the CompTotalLimit property. Maps to the database table column 'CompTotalLimit'.
        /// </summary>
        public virtual decimal? CompTotalLimit {
            get {
                return this._compTotalLimit;
            }
            set {
                if (this._compTotalLimit != value) {
                    this._compTotalLimit = value;
                    this.OnPropertyChanged("CompTotalLimit");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ChargeArrangement property. Maps to the database table column 'ChargeArrangement'.
        /// </summary>
        public virtual string ChargeArrangement {
            get {
                return this._chargeArrangement;
            }
            set {
                if (this._chargeArrangement != value) {
                    this._chargeArrangement = value;
                    this.OnPropertyChanged("ChargeArrangement");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the BillingMethod property. Maps to the database table column 'BillingMethod'.
        /// </summary>
        public virtual string BillingMethod {
            get {
                return this._billingMethod;
            }
            set {
                if (this._billingMethod != value) {
                    this._billingMethod = value;
                    this.OnPropertyChanged("BillingMethod");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Approved property. Maps to the database table column 'Approved'.
        /// </summary>
        public virtual Int16? Approved {
            get {
                return this._approved;
            }
            set {
                if (this._approved != value) {
                    this._approved = value;
                    this.OnPropertyChanged("Approved");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the SpousePPS property. Maps to the database table column 'SpousePPS'.
        /// </summary>
        public virtual string SpousePPS {
            get {
                return this._spousePPS;
            }
            set {
                if (this._spousePPS != value) {
                    this._spousePPS = value;
                    this.OnPropertyChanged("SpousePPS");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Matters property. Represents a one to many relationship.
        /// </summary>
        [GenWise(RelationID = "55d632aa-6e96-4829-ba36-17f06298cf0a", CollectionOfType = typeof(Matters))]
        public virtual IList<Matters> Matters {
            // Lists are created empty on first read, so callers never receive null. Their setters
            // swap the reference without raising PropertyChanged, and changes made inside a list
            // are not reported.
            get {
                // The new List is held from then on, so items added to it before any assignment
                // are kept until a different list is set.
                if (this._matters == null) this._matters = new List<Matters>();
                return this._matters;
            }
            // The back-references of the items are not touched; only the list reference changes,
            // and only when a different instance is assigned.
            set {
                if (this._matters != value)
                {
                      this._matters = value; 
                }
            }
        }
        /// <summary>
        /// Gets or sets the ContactCategories property. Represents a one to many relationship.
        /// </summary>
        [GenWise(RelationID = "79881318-54d6-4fcd-9134-6e2a21bb8c00", CollectionOfType = typeof(ContactCategories))]
        public virtual IList<ContactCategories> ContactCategories {
            get {
                if (this._contactCategories == null) this._contactCategories = new List<ContactCategories>();
                return this._contactCategories;
            }
            set {
                if (this._contactCategories != value)
                {
                      this._contactCategories = value; 
                }
            }
        }
        /// <summary>
        /// Gets or sets the CaseMasters property. Represents a one to many relationship.
        /// </summary>
        [GenWise(RelationID = "d37ea131-01cd-4377-9008-d6e30a01938a", CollectionOfType = typeof(CaseMaster))]
        public virtual IList<CaseMaster> CaseMasters {
            get {
                if (this._caseMasters == null) this._caseMasters = new List<CaseMaster>();
                return this._caseMasters;
            }
            set {
                if (this._caseMasters != value)
                {
                      this._caseMasters = value; 
                }
            }
        }
        /// <summary>
        /// Gets or sets the Clients property. Represents a one to many relationship.
        /// </summary>
        [GenWise(RelationID = "94edb890-6347-46d2-815c-b8d43155fefe", CollectionOfType = typeof(Client))]
        public virtual IList<Client> Clients {
            get {
                if (this._clients == null) this._clients = new List<Client>();
                return this._clients;
            }
            set {
                if (this._clients != value)
                {
                      this._clients = value; 
                }
            }
        }
        /// <summary>
        /// Gets or sets the ClientDiaries property. Represents a one to many relationship.
        /// </summary>
        [GenWise(RelationID = "601acf01-1ded-4fc5-9452-30720e42bf99", CollectionOfType = typeof(ClientDiary))]
        public virtual IList<ClientDiary> ClientDiaries {
            get {
                if (this._clientDiaries == null) this._clientDiaries = new List<ClientDiary>();
                return this._clientDiaries;
            }
            set {
                if (this._clientDiaries != value)
                {
                      this._clientDiaries = value; 
                }
            }
        }
        /// <summary>
        /// Gets or sets the FeeEarnerCodes property. Represents a many to one relationship.
        /// </summary>
        [GenWise(RelationID = "36972062-f24d-4fbd-9627-7fd59abbe844")]
        public virtual FeeEarnerCodes FeeEarnerCodes {
            // Lazily resolves the fee earner from the stored Fe code on first read and caches it.
            // A null or empty code leaves the reference null, so no lookup is made. Once resolved,
            // the cached object is returned even if the record it came from changes, until Fe or
            // this property is set again.
            get {
            	if(this._feeEarnerCodes == null)
                {   
                	if(!string.IsNullOrEmpty(this._fe) && !this._fe.Equals(string.Empty))
                    {
                      // This is the only place this class loads related data on demand; each read
                      // after the Fe setter has cleared the cache performs a fresh factory lookup
                      // for the current code.
                      this._feeEarnerCodes = new FeeEarnerCodesFactory().Get(this._fe);
                    }
                    else
                      if(this._feeEarnerCodes != null && this._feeEarnerCodes.Code.Equals(null))
                      {
                      	this._feeEarnerCodes = null; 
                      }
                }
                
                return this._feeEarnerCodes;
            }
            // Keeps the Fe code and the cached object in step. Assigning null clears the code, and
            // assigning an object copies its Code. Neither this setter nor the Fe change it causes
            // raises PropertyChanged, so bound views of Fe are not told.
            set {
                if (this._feeEarnerCodes != value) {
                   	if(value == null) this._fe = null;
                     else
                        this._fe = value.Code;
                    
                    this._feeEarnerCodes = value;
                }
            }
        }
		
        /// <summary>
        /// Gets the validation state for this instance.
        /// </summary>
        /// <value>true if this instance is valid; otherwise, false.</value>
        /// <remarks>The validation checks for any validation errors and returns false if errors were found, otherwise true.</remarks>
        [Bindable(false)]
        public virtual bool IsValid {
            // Runs a full Validate on every read and builds a new error list each time, so the
            // result always reflects the current Code with nothing cached.
            get {
                List<DrameMex.Error> theErrors = this.Validate();
                if(theErrors.Count > 0)
                    return false;
                else
                    return true;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Applies to the PropertyChanged event.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            // Handlers are combined into the non-serialized field by hand rather than stored as an
            // auto event, which keeps them out of the serialized state.
            add {
                _propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(Delegate.Combine(_propertyChanged, value)));
            }
            remove {
                _propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(Delegate.Remove(_propertyChanged, value)));
            }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="pPropertyChanged">The property changed.</param>
        protected virtual void OnPropertyChanged(string pPropertyChanged) {
            // Raises the event only when someone is subscribed. The delegate is read from the
            // field twice, so a handler removed on another thread between the check and the call
            // is not accounted for.
            if (this._propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
        }
        #endregion
		#endregion
        
        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the Contacts class.
        /// </summary>
        public Contacts() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Contacts"/> class.
        /// </summary>
        /// <param name="pCode">The p code.</param>
        public Contacts(string pCode) {
            // Assigns the field directly, so constructing with a code raises no PropertyChanged.
            this._code = pCode;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a new CaseMaster to the CaseMasters collection.
        /// </summary>
        /// <param name="pCaseMaster">The CaseMaster.</param>
        /// <exception cref="System.ArgumentNullException"><c>pCaseMaster</c> is <c>null</c>.</exception>
        /// <exception cref="System.Exception"><c>pCaseMaster</c> is <c>not valid</c>.</exception>
        public virtual void AddCaseMaster(CaseMaster pCaseMaster) {
            // Sets the back-reference before validating, because the case master's own validation
            // may depend on its owner. If validation fails the exception is thrown and the item is
            // not added, but its Contacts reference still points at this contact.
            if (pCaseMaster == null)
                throw new System.ArgumentNullException("pCaseMaster");
            
            pCaseMaster.Contacts = this;
			 if (pCaseMaster.IsValid == false)
            {
                // The message joins the fixed text with every error the case master reports, so
                // Validate runs a second time here after IsValid has already run it.
                throw new System.Exception("pCaseMaster failed on the Validate() method." + Error.ErrorsToString(pCaseMaster.Validate()));
            }

            // Adding the same case master twice stores it twice; the list does no duplicate check.
            this.CaseMasters.Add(pCaseMaster);
        }

        /// <summary>
        /// Deletes the case masters.
        /// </summary>
        /// <param name="pCaseMaster">The p case master.</param>
        /// <exception cref="System.ArgumentNullException"><c>pCaseMaster</c> is <c>null</c>.</exception>
        public virtual void DeleteCaseMasters(CaseMaster pCaseMaster) {
            // Removes the item first and then clears its back-reference. The reference is cleared
            // even when the item was not in the list.
            if (pCaseMaster == null)
                throw new System.ArgumentNullException("pCaseMaster");

            this.CaseMasters.Remove(pCaseMaster);
            pCaseMaster.Contacts = null;
        }
        #endregion

        #region Validatation Methods

        /// <summary>
        /// Validate this instance.
        /// </summary>
        /// <returns>Generic List of type Error.</returns>
        public virtual List<DrameMex.Error> Validate() {
            // Collects every failure instead of stopping at the first one. An empty list means
            // valid, and IsValid relies on that.
            List<DrameMex.Error> theErrors = new List<DrameMex.Error> ();
            
            DrameMex.Error theError = this.ValidateCodeIsRequired();
            if(theError != null)
            {
                theErrors.Add(theError);
            }
            // When Code is null or empty, this check and ValidateCodeIsRequired both fail, so the
            // list holds two errors for that single cause.
            if(string.IsNullOrEmpty(this.Code) == true)
            {
            	   theErrors.Add(new DrameMex.Error("The PK Column (Code) can not be null!. "));
            }
            return theErrors;
        }

        /// <summary>
        /// Validate the Code property of type String.
        /// </summary>
        /// <returns>Error instance with the results of the validation.</returns>
        public virtual DrameMex.Error ValidateCodeIsRequired() {
        			// Only null or empty counts as missing; a code made only of spaces passes.
        			if(string.IsNullOrEmpty(this.Code))
			{
				var theError = new DrameMex.Error();
            	theError.ErrorMessage = "Code is required and therefore must have a value.";
            	return theError;
			}
			else
			    return null;
        }
        #endregion
    }
}
