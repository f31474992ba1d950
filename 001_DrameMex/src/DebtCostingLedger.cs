using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Class is a Business Object Model(BOM) implementation of the 'DebtCostingLedger' table.
    /// </summary>
	[Serializable]
    [GenWise(IsDataSourceEntity = true)]
	public class DebtCostingLedger : DrameMex.Validation.IValidatable, INotifyPropertyChanged
	{

		#region ENUMs.


		#endregion ENUMs.



		#region Variables.




			// Column : MATTERCODE
			private string _mattercode;
			// Column : DATE
			private DateTime? _date;
			// Column : REFERENCE
			private string _reference;
			// Column : DESCRIPTION
			private string _description;
			// Column : TYPE
			private string _type;
			// Column : VALUE
			private decimal? _value;
			// Column : INTEREST
			private decimal? _interest;
			// Column : COSTS
			private decimal? _costs;
			// Column : REMITTANCENO
			private int? _remittanceno;
			// Column : DATEREMITTED
			private DateTime? _dateremitted;
			// Column : HELDDATE
			private DateTime? _helddate;
			// Column : ENTRYDATE
			private DateTime? _entrydate;
			// Column : ENTEREDBY
			private string _enteredby;
			// Column : POSTINGREF
			private int _postingref;
			// Column : BOUNCED
			private decimal? _bounced;
			// Column : PREMIUMPAID
			private decimal? _premiumpaid;
			// Column : PREMIUMSTATUS
			private string _premiumstatus;
			// Column : INTERESTPAID
			private decimal? _interestpaid;
			// Column : INTERESTSTATUS
			private string _intereststatus;
			// Column : COSTSPAID
			private decimal? _costspaid;
			// Column : COSTSTATUS
			private string _coststatus;
			// Column : PAYMENTMETHOD
			private string _paymentmethod;
			// Relation : Matters
			private DrameMex.Matters _matters;

		#endregion Variables.

		#region Eventhandlers.
		/// <summary>
		/// The handler list is kept out of serialization so listeners are not written along with
		/// the entry.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Raised when a property value changes.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Listeners are kept in a protected field so OnPropertyChanged and derived classes can
			// raise the event directly.
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		#endregion Eventhandlers.

		#region Constructors.

		/// <summary>
        /// Initialise the BOM for the 'DebtCostingLedger' table.
		/// </summary>
		public DebtCostingLedger()
		{


			// New entries start with "Cheque" as the payment method, so a Receipt or Sent-on entry
			// passes the payment-method check unless it is changed.
			Paymentmethod = "Cheque";






		}

		/// <summary>
        /// Initialise the BOM for the 'DebtCostingLedger' table.
		/// </summary>
        public DebtCostingLedger(int pPostingref)
		{

			// This constructor sets only the key; Paymentmethod stays null here, unlike the
			// parameterless constructor, and no change event is raised.
			this._postingref = pPostingref;


		}

		#endregion Constructors.

		#region Public Properties.




            /// <summary>
            /// Gets and sets the Mattercode property.
            /// 
	        /// </summary>
	        public virtual string Mattercode
	        {
			    get
                {
                    // check to see if the object has been initialised.
                    if (this.Matters != null)
                    {
                        // When the related Matters object can be loaded, its Code overwrites the
                        // stored code on every read, so the relation wins over a code set earlier.
                        _mattercode = this.Matters.Code;
                    }
                    return _mattercode;
                }
			    set
			    {
                    if (_mattercode != value)
                    {
                        // Setting a new code drops the cached Matters object so the next read of
                        // Matters reloads it for this code instead of returning the old one.
                        _matters = null;
				        _mattercode = value;
                        OnPropertyChanged("Mattercode");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Date_Date property.
            /// This is the date part only of the Date.
            /// </summary>
            public virtual string Date_Date
            {
			    get
                {
            	    if (!this.Date.HasValue) { return string.Empty; }
                    if (this.Date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString()) return string.Empty;
                    return this.Date.Value.ToShortDateString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Date_Time))
                        {
				            this.Date = null;
                        }
                        else
                        {
                            // The kept time is written with "HH:mm:ss.fff" so milliseconds survive
                            // the rebuild; the date side falls back to DateTime.MinValue's date
                            // when the date text is cleared but a time remains.
                            this.Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Date.Value.ToString("HH:mm:ss.fff"));
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Date_Time))
                        {
                    		// With no existing time, the new date is paired with
                    		// DateTime.MinValue's long time, which is midnight, so the stored
                    		// value has a zero time part.
                    		this.Date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                        }
                        else
                        {
                            // The Date_Time check above treats a midnight time as empty, because
                            // its getter returns empty when the short time matches
                            // DateTime.MinValue's; a value at exactly midnight therefore takes the
                            // previous branch.
                            this.Date = Convert.ToDateTime(" " + value + " " + this.Date.Value.ToString("HH:mm:ss.fff"));
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Date_Time property.
            /// This is the time part only of the Date.
            /// </summary>
            public virtual string Date_Time
            {
			    get
                {
            	    if (!this.Date.HasValue) { return string.Empty; }
                    // A time equal to midnight is shown as empty, so a date with no time and a
                    // date at exactly midnight look the same through this property.
                    if (this.Date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString()) return string.Empty;
                    return this.Date.Value.ToShortTimeString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Date_Date))
                        {
				            this.Date = null;
                        }
                        else
                        {
                            // Clearing the time keeps the date and resets the time to midnight;
                            // the date comes from the short-date text, so any time part is
                            // dropped.
                            this.Date = Convert.ToDateTime(" " + this.Date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Date_Date))
                        {
                            // With no date part, the time is stored against DateTime.MinValue's
                            // date, which the Date_Date getter later hides as empty.
                            this.Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                        }
                        else
                        {
                            // The date is re-read through Date_Date as short-date text, and the
                            // whole string is parsed with Convert.ToDateTime under the current
                            // culture; a value that does not parse throws a FormatException and
                            // leaves Date unchanged.
                            this.Date = Convert.ToDateTime(" " + this.Date_Date + " " + value);
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Date property.
            /// 
	        /// </summary>
	        public virtual DateTime? Date
	        {
			    get
                {
				    return _date;
                }
			    set
			    {
                    if ( _date != value )
                    {
				        _date = value;
                        OnPropertyChanged("Date");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Reference property.
            /// 
	        /// </summary>
	        public virtual string Reference
	        {
			    get
                {
				    return _reference;
                }
			    set
			    {
                    if ( _reference != value )
                    {
				        _reference = value;
                        OnPropertyChanged("Reference");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Description property.
            /// 
	        /// </summary>
	        public virtual string Description
	        {
			    get
                {
				    return _description;
                }
			    set
			    {
                    if ( _description != value )
                    {
				        _description = value;
                        OnPropertyChanged("Description");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Type property.
            /// 
	        /// </summary>
	        public virtual string Type
	        {
			    get
                {
				    return _type;
                }
			    set
			    {
                    if ( _type != value )
                    {
				        _type = value;
                        OnPropertyChanged("Type");
                    }
                }
		    }



            /// <summary>
            /// Gets the Value property if Type is null, empty, or not a format the Value property will return.
            /// </summary>
            public virtual string Type_Value
            {
                get
                {
                    if (!string.IsNullOrEmpty(this._type))
                    {
                        //lookup item : ID=3AA8BBAD-DC4F-4052-8946-86131812936C,Code=Receipt,Value=
                        if (this._type.Equals("")) return "Receipt";
                        //lookup item : ID=3308B4E4-EBA2-4975-AD6C-67DA58B5D0F1,Code=Sent-on,Value=
                        if (this._type.Equals("")) return "Sent-on";
                        //lookup item : ID=80558AFC-DAF0-4849-A916-4B71E3908266,Code=Direct Payment,Value=
                        if (this._type.Equals("")) return "Direct Payment";
                        //lookup item : ID=6CCBD679-1236-4F1A-86FB-683AFE7FF338,Code=Credit,Value=
                        if (this._type.Equals("")) return "Credit";
                        //lookup item : ID=empty,Code=Costs,Value=
                        if (this._type.Equals("")) return "Costs";
                    }
                    // The stored type is returned as it is, whatever its value, so callers may get
                    // null.
                    return this._type;
                }
            }



            /// <summary>
            /// Gets and sets the Value property.
            /// 
	        /// </summary>
	        public virtual decimal? Value
	        {
			    get
                {
				    return _value;
                }
			    set
			    {
                    if ( _value != value )
                    {
				        _value = value;
                        OnPropertyChanged("Value");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Interest property.
            /// 
	        /// </summary>
	        public virtual decimal? Interest
	        {
			    get
                {
				    return _interest;
                }
			    set
			    {
                    if ( _interest != value )
                    {
				        _interest = value;
                        OnPropertyChanged("Interest");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Costs property.
            /// 
	        /// </summary>
	        public virtual decimal? Costs
	        {
			    get
                {
				    return _costs;
                }
			    set
			    {
                    if ( _costs != value )
                    {
				        _costs = value;
                        OnPropertyChanged("Costs");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Remittanceno property.
            /// 
	        /// </summary>
	        public virtual int? Remittanceno
	        {
			    get
                {
				    return _remittanceno;
                }
			    set
			    {
                    if ( _remittanceno != value )
                    {
				        _remittanceno = value;
                        OnPropertyChanged("Remittanceno");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Dateremitted_Date property.
            /// This is the date part only of the Dateremitted.
            /// </summary>
            public virtual string Dateremitted_Date
            {
			    get
                {
            	    if (!this.Dateremitted.HasValue) { return string.Empty; }
                    if (this.Dateremitted.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString()) return string.Empty;
                    return this.Dateremitted.Value.ToShortDateString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Dateremitted_Time))
                        {
				            this.Dateremitted = null;
                        }
                        else
                        {
                            this.Dateremitted = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Dateremitted.Value.ToString("HH:mm:ss.fff"));
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Dateremitted_Time))
                        {
                    		this.Dateremitted = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                        }
                        else
                        {
                            this.Dateremitted = Convert.ToDateTime(" " + value + " " + this.Dateremitted.Value.ToString("HH:mm:ss.fff"));
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Dateremitted_Time property.
            /// This is the time part only of the Dateremitted.
            /// </summary>
            public virtual string Dateremitted_Time
            {
			    get
                {
            	    if (!this.Dateremitted.HasValue) { return string.Empty; }
                    if (this.Dateremitted.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString()) return string.Empty;
                    return this.Dateremitted.Value.ToShortTimeString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Dateremitted_Date))
                        {
				            this.Dateremitted = null;
                        }
                        else
                        {
                            this.Dateremitted = Convert.ToDateTime(" " + this.Dateremitted.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Dateremitted_Date))
                        {
                            this.Dateremitted = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                        }
                        else
                        {
                            this.Dateremitted = Convert.ToDateTime(" " + this.Dateremitted_Date + " " + value);
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Dateremitted property.
            /// 
	        /// </summary>
	        public virtual DateTime? Dateremitted
	        {
			    get
                {
				    return _dateremitted;
                }
			    set
			    {
                    if ( _dateremitted != value )
                    {
				        _dateremitted = value;
                        OnPropertyChanged("Dateremitted");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Helddate_Date property.
            /// This is the date part only of the Helddate.
            /// </summary>
            public virtual string Helddate_Date
            {
			    get
                {
            	    if (!this.Helddate.HasValue) { return string.Empty; }
                    if (this.Helddate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString()) return string.Empty;
                    return this.Helddate.Value.ToShortDateString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Helddate_Time))
                        {
				            this.Helddate = null;
                        }
                        else
                        {
                            this.Helddate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Helddate.Value.ToString("HH:mm:ss.fff"));
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Helddate_Time))
                        {
                    		this.Helddate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                        }
                        else
                        {
                            this.Helddate = Convert.ToDateTime(" " + value + " " + this.Helddate.Value.ToString("HH:mm:ss.fff"));
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Helddate_Time property.
            /// This is the time part only of the Helddate.
            /// </summary>
            public virtual string Helddate_Time
            {
			    get
                {
            	    if (!this.Helddate.HasValue) { return string.Empty; }
                    if (this.Helddate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString()) return string.Empty;
                    return this.Helddate.Value.ToShortTimeString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Helddate_Date))
                        {
				            this.Helddate = null;
                        }
                        else
                        {
                            this.Helddate = Convert.ToDateTime(" " + this.Helddate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Helddate_Date))
                        {
                            this.Helddate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                        }
                        else
                        {
                            this.Helddate = Convert.ToDateTime(" " + this.Helddate_Date + " " + value);
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Helddate property.
            /// 
	        /// </summary>
	        public virtual DateTime? Helddate
	        {
			    get
                {
				    return _helddate;
                }
			    set
			    {
                    if ( _helddate != value )
                    {
				        _helddate = value;
                        OnPropertyChanged("Helddate");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Entrydate_Date property.
            /// This is the date part only of the Entrydate.
            /// </summary>
            public virtual string Entrydate_Date
            {
			    get
                {
            	    if (!this.Entrydate.HasValue) { return string.Empty; }
                    if (this.Entrydate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString()) return string.Empty;
                    return this.Entrydate.Value.ToShortDateString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Entrydate_Time))
                        {
				            this.Entrydate = null;
                        }
                        else
                        {
                            this.Entrydate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Entrydate.Value.ToString("HH:mm:ss.fff"));
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Entrydate_Time))
                        {
                    		this.Entrydate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                        }
                        else
                        {
                            this.Entrydate = Convert.ToDateTime(" " + value + " " + this.Entrydate.Value.ToString("HH:mm:ss.fff"));
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Entrydate_Time property.
            /// This is the time part only of the Entrydate.
            /// </summary>
            public virtual string Entrydate_Time
            {
			    get
                {
            	    if (!this.Entrydate.HasValue) { return string.Empty; }
                    if (this.Entrydate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString()) return string.Empty;
                    return this.Entrydate.Value.ToShortTimeString();			
                }
			    set
			    {            		
                    if(string.IsNullOrEmpty(value) )
                    {
                        if(string.IsNullOrEmpty(this.Entrydate_Date))
                        {
				            this.Entrydate = null;
                        }
                        else
                        {
                            this.Entrydate = Convert.ToDateTime(" " + this.Entrydate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                        }
            	    }
                    else
                    {
                		if(string.IsNullOrEmpty(this.Entrydate_Date))
                        {
                            this.Entrydate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                        }
                        else
                        {
                            this.Entrydate = Convert.ToDateTime(" " + this.Entrydate_Date + " " + value);
                        }
                    }
                }
		    }


            /// <summary>
            /// Gets and sets the Entrydate property.
            /// 
	        /// </summary>
	        public virtual DateTime? Entrydate
	        {
			    get
                {
				    return _entrydate;
                }
			    set
			    {
                    if ( _entrydate != value )
                    {
				        _entrydate = value;
                        OnPropertyChanged("Entrydate");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Enteredby property.
            /// 
	        /// </summary>
	        public virtual string Enteredby
	        {
			    get
                {
				    return _enteredby;
                }
			    set
			    {
                    if ( _enteredby != value )
                    {
				        _enteredby = value;
                        OnPropertyChanged("Enteredby");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Postingref property.
            /// 
            /// A unique reference number allocated to each ledger aka postingid
	        /// </summary>
	        public virtual int Postingref
	        {
			    get
                {
				    return _postingref;
                }
			    set
			    {
                    if ( _postingref != value )
                    {
				        _postingref = value;
                        OnPropertyChanged("Postingref");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Bounced property.
            /// 
	        /// </summary>
	        public virtual decimal? Bounced
	        {
			    get
                {
				    return _bounced;
                }
			    set
			    {
                    if ( _bounced != value )
                    {
				        _bounced = value;
                        OnPropertyChanged("Bounced");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Premiumpaid property.
            /// 
	        /// </summary>
	        public virtual decimal? Premiumpaid
	        {
			    get
                {
				    return _premiumpaid;
                }
			    set
			    {
                    if ( _premiumpaid != value )
                    {
				        _premiumpaid = value;
                        OnPropertyChanged("Premiumpaid");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Premiumstatus property.
            /// 
	        /// </summary>
	        public virtual string Premiumstatus
	        {
			    get
                {
				    return _premiumstatus;
                }
			    set
			    {
                    if ( _premiumstatus != value )
                    {
				        _premiumstatus = value;
                        OnPropertyChanged("Premiumstatus");
                    }
                }
		    }



            /// <summary>
            /// Gets the Value property if Premiumstatus is null, empty, or not a format the Value property will return.
            /// </summary>
            public virtual string Premiumstatus_Value
            {
                get
                {
                    if (!string.IsNullOrEmpty(this._premiumstatus))
                    {
                        //lookup item : ID=BA9C76C1-199E-4366-A647-A1A991A5D6E5,Code=B,Value=
                        if (this._premiumstatus.Equals("B")) return "Blank";
                        //lookup item : ID=9BE3CDBF-A254-4894-94B7-D035DCCD26E3,Code=F,Value=
                        if (this._premiumstatus.Equals("F")) return "Full Payment";
                        //lookup item : ID=75F8FA5A-06A2-41E0-A6C4-453E7177292A,Code=P,Value=
                        if (this._premiumstatus.Equals("P")) return "Part Payment";
                        //lookup item : ID=0FE24F10-41F3-4FD4-BB5F-0C29739BF685,Code=S,Value=
                        if (this._premiumstatus.Equals("S")) return "Settlement";
                    }
                    // Null, empty or unknown codes come back as they are, so callers may get null.
                    return this._premiumstatus;
                }
            }



            /// <summary>
            /// Gets and sets the Interestpaid property.
            /// 
	        /// </summary>
	        public virtual decimal? Interestpaid
	        {
			    get
                {
				    return _interestpaid;
                }
			    set
			    {
                    if ( _interestpaid != value )
                    {
				        _interestpaid = value;
                        OnPropertyChanged("Interestpaid");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Intereststatus property.
            /// 
	        /// </summary>
	        public virtual string Intereststatus
	        {
			    get
                {
				    return _intereststatus;
                }
			    set
			    {
                    if ( _intereststatus != value )
                    {
				        _intereststatus = value;
                        OnPropertyChanged("Intereststatus");
                    }
                }
		    }



            /// <summary>
            /// Gets the Value property if Intereststatus is null, empty, or not a format the Value property will return.
            /// </summary>
            public virtual string Intereststatus_Value
            {
                get
                {
                    if (!string.IsNullOrEmpty(this._intereststatus))
                    {
                        //lookup item : ID=183CF545-2E5D-4AA2-809B-30C155C61E89,Code=B,Value=
                        if (this._intereststatus.Equals("B")) return "Blank";
                        //lookup item : ID=388EF9A2-A114-4005-9BBD-5BFF347CC455,Code=F,Value=
                        if (this._intereststatus.Equals("F")) return "Full Payment";
                        //lookup item : ID=8C990A04-DBF7-4907-805A-F618B9D18CFE,Code=P,Value=
                        if (this._intereststatus.Equals("P")) return "Part Payment";
                        //lookup item : ID=EB5F56E7-B1CB-487B-900A-B39A66E13B93,Code=S,Value=
                        if (this._intereststatus.Equals("S")) return "Settlement";
                    }
                    return this._intereststatus;
                }
            }



            /// <summary>
            /// Gets and sets the Costspaid property.
            /// 
	        /// </summary>
	        public virtual decimal? Costspaid
	        {
			    get
                {
				    return _costspaid;
                }
			    set
			    {
                    if ( _costspaid != value )
                    {
				        _costspaid = value;
                        OnPropertyChanged("Costspaid");
                    }
                }
		    }

            /// <summary>
            /// Gets and sets the Coststatus property.
            /// 
	        /// </summary>
	        public virtual string Coststatus
	        {
			    get
                {
				    return _coststatus;
                }
			    set
			    {
                    if ( _coststatus != value )
                    {
				        _coststatus = value;
                        OnPropertyChanged("Coststatus");
                    }
                }
		    }



            /// <summary>
            /// Gets the Value property if Coststatus is null, empty, or not a format the Value property will return.
            /// </summary>
            public virtual string Coststatus_Value
            {
                get
                {
                    if (!string.IsNullOrEmpty(this._coststatus))
                    {
                        //lookup item : ID=B5E2808C-F4C8-40C6-9ABA-182278EB77E4,Code=B,Value=
                        if (this._coststatus.Equals("B")) return "Blank";
                        //lookup item : ID=635E19F0-0AE6-4398-93A2-332D586B3E73,Code=F,Value=
                        if (this._coststatus.Equals("F")) return "Full Payment";
                        //lookup item : ID=7CC3C58A-78B8-4700-9815-DEABC4544CF8,Code=P,Value=
                        if (this._coststatus.Equals("P")) return "Part Payment";
                        //lookup item : ID=EEC88458-E4F0-43A5-86FE-22FF21A296B4,Code=S,Value=
                        if (this._coststatus.Equals("S")) return "Settlement";
                    }
                    return this._coststatus;
                }
            }



            /// <summary>
            /// Gets and sets the Paymentmethod property.
            /// 
	        /// </summary>
	        public virtual string Paymentmethod
	        {
			    get
                {
				    return _paymentmethod;
                }
			    set
			    {
                    if ( _paymentmethod != value )
                    {
				        _paymentmethod = value;
                        OnPropertyChanged("Paymentmethod");
                    }
                }
		    }



            /// <summary>
            /// Gets the Value property if Paymentmethod is null, empty, or not a format the Value property will return.
            /// </summary>
            public virtual string Paymentmethod_Value
            {
                get
                {
                    if (!string.IsNullOrEmpty(this._paymentmethod))
                    {
                        //lookup item : ID=3B83ED34-42C3-44B4-91FD-385EA69F1A66,Code=Blank,Value=
                        if (this._paymentmethod.Equals("")) return "Blank";
                        //lookup item : ID=56ED7CCE-1F61-41DD-BE3D-D3F0811F5E6E,Code=Cheque,Value=
                        if (this._paymentmethod.Equals("")) return "Cheque";
                        //lookup item : ID=48FB9137-218E-4F3C-AED2-8A649A9EEAEA,Code=Cash,Value=
                        if (this._paymentmethod.Equals("")) return "Cash";
                        //lookup item : ID=66063428-7EDF-47C8-B11F-E43257F7E0A2,Code=Standing Order,Value=
                        if (this._paymentmethod.Equals("")) return "Standing Order";
                        //lookup item : ID=7BC20859-5A48-4E9D-A2EA-FD1CD37FE4C7,Code=Transfer,Value=
                        if (this._paymentmethod.Equals("")) return "Transfer";
                        //lookup item : ID=79E63192-C9C4-4471-AAB8-3A8E7FF40132,Code=Bank Draft,Value=
                        if (this._paymentmethod.Equals("")) return "Bank Draft";
                        //lookup item : ID=CA9C4CEA-08A6-47F8-BFFB-26E8FFABF994,Code=Post Order,Value=
                        if (this._paymentmethod.Equals("")) return "Post Order";
                        //lookup item : ID=A91938FF-98A0-43FE-84C6-BA792C35F436,Code=Money Order,Value=
                        if (this._paymentmethod.Equals("")) return "Money Order";
                        //lookup item : ID=empty,Code=Cost,Value=
                        if (this._paymentmethod.Equals("")) return "Cost";
                    }
                    // The stored method is returned as it is, whatever its value, so callers may
                    // get null.
                    return this._paymentmethod;
                }
            }






            /// <summary>
            /// Gets and sets the Matters property.
            /// This is a BOM for the 'Matters' table.
            /// </summary>
            [GenWise(RelationID ="04127ab1-4bca-46f7-ab6a-16c5217d6f9d")]
            public virtual DrameMex.Matters Matters
            {
                get
                {
                    if (_matters == null)
                    {
						// Check that the mattercode is valid and get from db.
                        if (!string.IsNullOrEmpty(_mattercode) && !_mattercode.Equals(string.Empty))
                        {
                            // The related Matters is loaded lazily through MattersFactory on first
                            // read and cached in _matters until Mattercode or Matters is set
                            // again.
                            _matters = new DrameMex.MattersFactory().Get(_mattercode);
                        }
						// check if the matters has an empty code.
						else if (_matters != null && _matters.Code.Equals(string.Empty))
                        {
							// if so then set the matters to null.
                            _matters = null;                        
                    	}
					}
                    
                    // May still be null when no code is set or the factory finds nothing; callers
                    // must check.
                    return _matters;                
                }
                set
                {
					// check if it's changed. 
                    if (_matters != value)
                    {
					// check if it's null and handle setting the mattercode reference.
                    	if(value == null)
						{
							// Clearing the relation also clears the code, so Mattercode reads as
							// empty and ValidateMATTERCODEIsRequired reports it.
							_mattercode = string.Empty;						
						}
						else
						{
						
	                        // The code is copied from the new Matters so the two stay in step;
	                        // unlike the other setters this one raises no PropertyChanged event.
	                        _mattercode = value.Code;
	                    }
	                    	//and finally set the matters to it's new value.
	                    _matters = value;
                    }                
                }
            }
		#endregion Public Properties.

		#region Public Methods.

		/// <summary>
		/// add the isValid bindable property.
		/// </summary>
		[Bindable(false)]
		public virtual bool IsValid {
			get {
				// Runs the full Validate pass on every read, including the Matters lookup through
				// Mattercode, so reading this in a loop repeats that work.
				List<Error> errors = this.Validate();
				if (errors.Count > 0)
					return false;

				return true;
			}
		}


        /// <summary>
        /// Triggers the PropertyChanged event.
        /// </summary>
        /// <param name="pPropertyChanged">Name of changed property</param>
		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
    		// The null check lets changes be made before anyone has subscribed.
    		if (_propertyChanged != null)
			  	_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
  		}

		/// <summary>
		/// Validates the contents of the class.
		/// </summary>
		/// <returns>A list of errors with an empty list if there are no errors.</returns>
		public virtual List<Error> Validate()
		{
			// Declare variables.
			List<Error> errors = new List<Error>();
			// Each check returns null when it passes, so only non-null results are added and the
			// list stays empty for a valid entry.
			Error error;

			// Check if MATTERCODE is not null.
			error = this.ValidateMATTERCODEIsRequired();
			// Mattercode is read through its getter, which may load the Matters relation.
			if (error != null)
			{
				errors.Add(error);
			}
			// Check if TYPE is valid against list [] (Blank/Null allowed)
			error = this.ValidateTYPEListValidation();
			if (error != null)
			{
				errors.Add(error);
			}
			// Check if PREMIUMSTATUS is valid against list (Blank/Null allowed)
			error = this.ValidatePREMIUMSTATUSListValidation();
			if (error != null)
			{
				errors.Add(error);
			}
			// Check if INTERESTSTATUS is valid against list (Blank/Null allowed)
			error = this.ValidateINTERESTSTATUSListValidation();
			if (error != null)
			{
				errors.Add(error);
			}
			// Check if COSTSTATUS is valid against list (Blank/Null allowed)
			error = this.ValidateCOSTSTATUSListValidation();
			if (error != null)
			{
				errors.Add(error);
			}
			// Check if PAYMENTMETHOD is valid against list [] (Blank/Null allowed)
			error = this.ValidatePAYMENTMETHODListValidation();
			if (error != null)
			{
				errors.Add(error);
            }
			// Check if POSTINGREF is primary key of the table is not default (0).			
			if (Postingref.Equals(0))
			{
				errors.Add(new Error("The PK Column (POSTINGREF) can not be null!. "));
			}

			// Check Premiumpaid + Interestpaid + Costspaid = Value
			if (!(Premiumpaid.GetValueOrDefault() + Interestpaid.GetValueOrDefault() + Costspaid.GetValueOrDefault() == Value.GetValueOrDefault()))
			{
				errors.Add(new Error("Principal + Costs + Interest must equal the value"));
			}
			// Type is required here even though ValidateTYPEListValidation lets an empty Type
			// through; both checks run, so an empty Type yields exactly one error, from this line.
			if (string.IsNullOrEmpty(Type))
			{
				errors.Add(new Error("A Payment Type is required"));
			}
			// A payment method is demanded only for Receipt and Sent-on types, compared after
			// trimming and lowering case. "Blank" is accepted by the list check but counts as
			// missing here, so a Receipt with method "Blank" fails.
			if ((string.IsNullOrEmpty(Paymentmethod)
				|| Paymentmethod == "Blank")
				&& !string.IsNullOrEmpty(Type)
				&& (Type.Trim().ToLower() == "receipt"
				|| Type.Trim().ToLower() == "sent-on"))
			{
				errors.Add(new Error("A Payment Method is required [currently it's null or blank]"));
			}
			return errors;
		}

	    /// <summary>
	    /// Validates Mattercode for 'IsRequired (VarChar)'.
	    /// </summary>
	    /// <returns>An error object if the value is Null or not valid, otherwise null.</returns>
	    public virtual Error ValidateMATTERCODEIsRequired()
	    {
            // The getter is used rather than the field so a code taken from a loaded Matters
            // counts.
            if (string.IsNullOrEmpty(this.Mattercode))
            {
                Error error = new Error();
                error.ErrorMessage = "MATTERCODE is required and therefore must have a value.";
                return error;
            }
            else
                return null;
	    }




	    /// <summary>
	    /// Validates Type for 'ListValidation (VarChar)'.
	    /// </summary>
	    /// <returns>An error object if the value is Null or not valid, otherwise null.</returns>
	    public virtual Error ValidateTYPEListValidation()
	    {
			// Values are matched case-sensitively with Equals, so "receipt" fails here even though
			// the payment-method rule in Validate matches it case-insensitively.
			Error error;
		    //"Blank allowed"
            if (string.IsNullOrEmpty(this.Type))	
            {
                  return null;
            }
            //lookup item : ID=6CCBD679-1236-4F1A-86FB-683AFE7FF338,Code=Credit,Value=
            if (this.Type.Equals("Credit"))
            {
                  return null;
            }
            //lookup item : ID=80558AFC-DAF0-4849-A916-4B71E3908266,Code=Direct Payment,Value=
            if (this.Type.Equals("Direct Payment"))
            {
                  return null;
            }
            //lookup item : ID=empty,Code=Costs,Value=
            if (this.Type.Equals("Costs"))
            {
                  return null;
            }
            //lookup item : ID=3AA8BBAD-DC4F-4052-8946-86131812936C,Code=Receipt,Value=
            if (this.Type.Equals("Receipt"))
            {
                  return null;
            }
            //lookup item : ID=3308B4E4-EBA2-4975-AD6C-67DA58B5D0F1,Code=Sent-on,Value=
            if (this.Type.Equals("Sent-on"))
            {
                  return null;
            }
		    
			// Any non-empty Type outside the five listed codes ends here.
			error = new Error();
		   	error.ErrorMessage = "The Type must be one of the options in the list.";
			return error;
	    }




	    /// <summary>
	    /// Validates Premiumstatus for 'ListValidation (VarChar)'.
	    /// </summary>
	    /// <returns>An error object if the value is Null or not valid, otherwise null.</returns>
	    public virtual Error ValidatePREMIUMSTATUSListValidation()
	    {
			// Only the single-letter codes B, F, P and S pass, case-sensitive; null or empty is
			// allowed.
			Error error;
		    //"Blank allowed"
            if (string.IsNullOrEmpty(this.Premiumstatus))	
            {
                  return null;
            }
            //lookup item : ID=BA9C76C1-199E-4366-A647-A1A991A5D6E5,Code=B,Value=
            if (this.Premiumstatus.Equals("B"))
            {
                  return null;
            }
            //lookup item : ID=9BE3CDBF-A254-4894-94B7-D035DCCD26E3,Code=F,Value=
            if (this.Premiumstatus.Equals("F"))
            {
                  return null;
            }
            //lookup item : ID=75F8FA5A-06A2-41E0-A6C4-453E7177292A,Code=P,Value=
            if (this.Premiumstatus.Equals("P"))
            {
                  return null;
            }
            //lookup item : ID=0FE24F10-41F3-4FD4-BB5F-0C29739BF685,Code=S,Value=
            if (this.Premiumstatus.Equals("S"))
            {
                  return null;
            }
		    
			error = new Error();
		   	error.ErrorMessage = "Please enter one of the values from the list.";
			return error;
	    }




	    /// <summary>
	    /// Validates Intereststatus for 'ListValidation (VarChar)'.
	    /// </summary>
	    /// <returns>An error object if the value is Null or not valid, otherwise null.</returns>
	    public virtual Error ValidateINTERESTSTATUSListValidation()
	    {
			// Accepts the same single-letter codes as the premium status: B, F, P or S, or blank.
			Error error;
		    //"Blank allowed"
            if (string.IsNullOrEmpty(this.Intereststatus))	
            {
                  return null;
            }
            //lookup item : ID=183CF545-2E5D-4AA2-809B-30C155C61E89,Code=B,Value=
            if (this.Intereststatus.Equals("B"))
            {
                  return null;
            }
            //lookup item : ID=388EF9A2-A114-4005-9BBD-5BFF347CC455,Code=F,Value=
            if (this.Intereststatus.Equals("F"))
            {
                  return null;
            }
            //lookup item : ID=8C990A04-DBF7-4907-805A-F618B9D18CFE,Code=P,Value=
            if (this.Intereststatus.Equals("P"))
            {
                  return null;
            }
            //lookup item : ID=EB5F56E7-B1CB-487B-900A-B39A66E13B93,Code=S,Value=
            if (this.Intereststatus.Equals("S"))
            {
                  return null;
            }
		    
			error = new Error();
		   	error.ErrorMessage = "Please enter 1 of the options from the list.";
			return error;
	    }




	    /// <summary>
	    /// Validates Coststatus for 'ListValidation (VarChar)'.
	    /// </summary>
	    /// <returns>An error object if the value is Null or not valid, otherwise null.</returns>
	    public virtual Error ValidateCOSTSTATUSListValidation()
	    {
			// Accepts the same single-letter codes as the other status fields: B, F, P or S, or
			// blank.
			Error error;
		    //"Blank allowed"
            if (string.IsNullOrEmpty(this.Coststatus))	
            {
                  return null;
            }
            //lookup item : ID=B5E2808C-F4C8-40C6-9ABA-182278EB77E4,Code=B,Value=
            if (this.Coststatus.Equals("B"))
            {
                  return null;
            }
            //lookup item : ID=635E19F0-0AE6-4398-93A2-332D586B3E73,Code=F,Value=
            if (this.Coststatus.Equals("F"))
            {
                  return null;
            }
            //lookup item : ID=7CC3C58A-78B8-4700-9815-DEABC4544CF8,Code=P,Value=
            if (this.Coststatus.Equals("P"))
            {
                  return null;
            }
            //lookup item : ID=EEC88458-E4F0-43A5-86FE-22FF21A296B4,Code=S,Value=
            if (this.Coststatus.Equals("S"))
            {
                  return null;
            }
		    
			error = new Error();
		   	error.ErrorMessage = "Please enter one of the options from the list.";
			return error;
	    }




	    /// <summary>
	    /// Validates Paymentmethod for 'ListValidation (VarChar)'.
	    /// </summary>
	    /// <returns>An error object if the value is Null or not valid, otherwise null.</returns>
	    public virtual Error ValidatePAYMENTMETHODListValidation()
	    {
			// "Blank" passes here as a list value, though Validate still treats it as missing for
			// Receipt and Sent-on entries.
			Error error;
		    //"Blank allowed"
            if (string.IsNullOrEmpty(this.Paymentmethod))	
            {
                  return null;
            }
            //lookup item : ID=3B83ED34-42C3-44B4-91FD-385EA69F1A66,Code=Blank,Value=
            if (this.Paymentmethod.Equals("Blank"))
            {
                  return null;
            }
            //lookup item : ID=56ED7CCE-1F61-41DD-BE3D-D3F0811F5E6E,Code=Cheque,Value=
            if (this.Paymentmethod.Equals("Cheque"))
            {
                  return null;
            }
            //lookup item : ID=48FB9137-218E-4F3C-AED2-8A649A9EEAEA,Code=Cash,Value=
            if (this.Paymentmethod.Equals("Cash"))
            {
                  return null;
            }
            //lookup item : ID=66063428-7EDF-47C8-B11F-E43257F7E0A2,Code=Standing Order,Value=
            if (this.Paymentmethod.Equals("Standing Order"))
            {
                  return null;
            }
            //lookup item : ID=7BC20859-5A48-4E9D-A2EA-FD1CD37FE4C7,Code=Transfer,Value=
            if (this.Paymentmethod.Equals("Transfer"))
            {
                  return null;
            }
            //lookup item : ID=79E63192-C9C4-4471-AAB8-3A8E7FF40132,Code=Bank Draft,Value=
            if (this.Paymentmethod.Equals("Bank Draft"))
            {
                  return null;
            }
            //lookup item : ID=CA9C4CEA-08A6-47F8-BFFB-26E8FFABF994,Code=Post Order,Value=
            if (this.Paymentmethod.Equals("Post Order"))
            {
                  return null;
            }
            //lookup item : ID=A91938FF-98A0-43FE-84C6-BA792C35F436,Code=Money Order,Value=
            if (this.Paymentmethod.Equals("Money Order"))
            {
                  return null;
            }
            //lookup item : ID=empty,Code=Cost,Value=
            if (this.Paymentmethod.Equals("Cost"))
            {
                  return null;
            }
		    
			error = new Error();
		   	error.ErrorMessage = "Please use one of the options in the list.";
			return error;
	    }

		#endregion Public Methods.

	}
}
