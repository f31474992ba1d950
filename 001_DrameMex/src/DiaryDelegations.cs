/*
 * Holds one delegation record as a bindable, serializable object. Each setter stores a value only
 * when it differs and then raises PropertyChanged with that property's name. The nullable date
 * fields can also be read and written as separate date and time strings. The parent Diary is
 * loaded lazily from DiaryFactory by Actionid and kept in step with it. Validation collects rule
 * errors into a list, and IsValid is true when that list is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// Object representation of DIARY_DELEGATIONS table
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class DiaryDelegations : IValidatable, INotifyPropertyChanged
	{
		/// <summary>
		/// Excluded from serialization so subscribers are not serialized along with the entity.
		/// After deserialization this is null until someone subscribes again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;

		#region Member Variables

		/// <summary>
		/// decimal.MinValue marks "no diary" here, the same as in AssignNo. A value of 0, the
		/// default, also stops the Diary getter from loading.
		/// </summary>
		private decimal _actionid;
		private string _handler;
		private string _team;
		private DateTime? _date;
		private string _time;
		private DateTime? _dater;
		private string _timer;
		private DateTime? _duedate;
		private string _duetime;
		private string _review;
		private Int16? _status;
		private string _owner;
		private string _delegate;
		private Int16? _delegatestatus;
		private string _actionType;
		private decimal _assignNo;
		private string _fromHandler;
		private string _returnedBy;
		private string _delType;
		/// <summary>
		/// Cached parent row. The Diary getter and setter keep it consistent with _actionid.
		/// </summary>
		private Diary _diary;

		#endregion

		#region Public Properties

		virtual public decimal Actionid
		{
			get 
			{
				// Reading Diary may call DiaryFactory.Get. When a diary is present, its Actionid
				// replaces the stored one, so the returned id always follows the linked Diary.
				if (this.Diary != null)
					_actionid = this.Diary.Actionid;
				
				return _actionid;
			}
			set 
			{
				if( _actionid != value )
				{
                    // Drops the cached diary so the next Diary read loads the row for the new id.
                    // Without this, the getter above would overwrite the new id with the old
                    // diary's Actionid.
                    _diary = null;
					_actionid = value;
					OnPropertyChanged("Actionid");
				}
			}
		}

		virtual public string Handler
		{
			get { return _handler; }
			set 
			{
				if( _handler != value )
				{
					_handler = value;
					OnPropertyChanged("Handler");
				}
			}
		}

		virtual public string Team
		{
			get { return _team; }
			set 
			{
				if( _team != value )
				{
					_team = value;
					OnPropertyChanged("Team");
				}
			}
		}

        /// <summary>
        /// A date-only view of Date. It returns empty when Date is null or its date part is
        /// DateTime.MinValue's date, which marks a value that carries only a time.
        /// </summary>
        virtual public string Date_Date
        {
            get
            {
                if (!this.Date.HasValue)
                    return string.Empty;
                
                if (this.Date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;

                return this.Date.Value.ToShortDateString();
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Clearing the date keeps any existing time by moving it onto
                    // DateTime.MinValue's date. Date has a value here because Date_Time was
                    // non-empty. For example, a time of 14:30:15.250 stays 14:30:15.250, Date_Date
                    // then reads empty, and Date_Time reads the short time.
                    if (string.IsNullOrEmpty(this.Date_Time))
                        this.Date = null;
                    else
                        this.Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Date.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    // Without a time the new date is set to midnight via MinValue's long time.
                    // Otherwise the existing time is kept down to milliseconds through the
                    // "HH:mm:ss.fff" format. Strings are parsed by Convert.ToDateTime in the
                    // current culture.
                    if (string.IsNullOrEmpty(this.Date_Time))
                        this.Date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        this.Date = Convert.ToDateTime(" " + value + " " + this.Date.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }

        /// <summary>
        /// A time-only view of Date, shown without seconds. A value at exactly midnight reads
        /// empty, the same as having no time.
        /// </summary>
        virtual public string Date_Time
        {
            get
            {
                if (!this.Date.HasValue)
                    return string.Empty;

                if (this.Date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;

                return this.Date.Value.ToShortTimeString();
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Clearing the time resets Date to midnight on its current date. It becomes
                    // null only when the date is empty as well.
                    if (string.IsNullOrEmpty(this.Date_Date))
                        this.Date = null;
                    else
                        this.Date = Convert.ToDateTime(" " + this.Date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    // With no date, the time is placed on DateTime.MinValue's date, which
                    // Date_Date then reports as empty.
                    if (string.IsNullOrEmpty(this.Date_Date))
                        this.Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.Date = Convert.ToDateTime(" " + this.Date_Date + " " + value);
                }
            }
        }

		virtual public DateTime? Date
		{
			get 
			{
                return _date;
			}
			set 
			{
                // Nullable comparison, so null to null raises nothing. Only "Date" is raised,
                // never Date_Date or Date_Time, so listeners of the split views must watch Date.
                if (_date != value)
                {
                    _date = value;
                    OnPropertyChanged("Date");
                }
			}
		}

		/// <summary>
		/// A separate string. It is not linked to Date or Date_Time.
		/// </summary>
		virtual public string Time
		{
			get { return _time; }
			set 
			{
				if( _time != value )
				{
					_time = value;
					OnPropertyChanged("Time");
				}
			}
		}

        /// <summary>
        /// Same split-view rules as Date_Date, applied to Dater.
        /// </summary>
        virtual public string Dater_Date
        {
            get
            {
                if (!this.Dater.HasValue)
                    return string.Empty;

                if (this.Dater.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;

                return this.Dater.Value.ToShortDateString();
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Mirrors Date_Date's setter. A cleared date keeps the existing time on
                    // DateTime.MinValue's date.
                    if (string.IsNullOrEmpty(this.Dater_Time))
                        this.Dater = null;
                    else
                        this.Dater = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Dater.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    if (string.IsNullOrEmpty(this.Dater_Time))
                        this.Dater = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        this.Dater = Convert.ToDateTime(" " + value + " " + this.Dater.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }

        /// <summary>
        /// Same rules as Date_Time, applied to Dater. Midnight reads empty.
        /// </summary>
        virtual public string Dater_Time
        {
            get
            {
                if (!this.Dater.HasValue)
                    return string.Empty;

                if (this.Dater.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;

                return this.Dater.Value.ToShortTimeString();
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(this.Dater_Date))
                        this.Dater = null;
                    else
                        this.Dater = Convert.ToDateTime(" " + this.Dater.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    // With no date, the time is placed on DateTime.MinValue's date.
                    if (string.IsNullOrEmpty(this.Dater_Date))
                        this.Dater = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                        this.Dater = Convert.ToDateTime(" " + this.Dater_Date + " " + value);
                }
            }
        }

		virtual public DateTime? Dater
		{
      get 
      {
        return _dater;
      }
			set 
			{
        // Raises only "Dater", not its split views.
        if( _dater != value )
        {
          _dater = value;
          OnPropertyChanged("Dater");
        }
      }
		}

		virtual public string Timer
		{
			get { return _timer; }
			set 
			{
				if( _timer != value )
				{
					_timer = value;
					OnPropertyChanged("Timer");
				}
			}
		}

        /// <summary>
        /// Same split-view rules as Date_Date, applied to Duedate.
        /// </summary>
        virtual public string Duedate_Date
        {
            get
            {
                if (!this.Duedate.HasValue)
                    return string.Empty;

                if (this.Duedate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
                    return string.Empty;

                return this.Duedate.Value.ToShortDateString();
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    // A cleared date keeps the time on DateTime.MinValue's date. It becomes null
                    // only when there is no time either.
                    if (string.IsNullOrEmpty(this.Duedate_Time))
                        this.Duedate = null;
                    else
                        this.Duedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + this.Duedate.Value.ToString("HH:mm:ss.fff"));
                }
                else
                {
                    if (string.IsNullOrEmpty(this.Duedate_Time))
                        this.Duedate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
                    else
                        this.Duedate = Convert.ToDateTime(" " + value + " " + this.Duedate.Value.ToString("HH:mm:ss.fff"));
                }
            }
        }

        /// <summary>
        /// Same rules as Date_Time, applied to Duedate.
        /// </summary>
        virtual public string Duedate_Time
        {
            get
            {
                if (!this.Duedate.HasValue)
                    return string.Empty;

                if (this.Duedate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
                    return string.Empty;

                return this.Duedate.Value.ToShortTimeString();
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Clearing the time resets Duedate to midnight on its date.
                    if (string.IsNullOrEmpty(this.Duedate_Date))
                        this.Duedate = null;
                    else
                        this.Duedate = Convert.ToDateTime(" " + this.Duedate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
                }
                else
                {
                    if (string.IsNullOrEmpty(this.Duedate_Date))
                        this.Duedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
                    else
                         this.Duedate = Convert.ToDateTime(" " + this.Duedate_Date + " " + value);
                 }
            }
        }

		virtual public DateTime? Duedate
		{
      get 
      {
        return _duedate;
      }
			set 
			{
        // Raises only "Duedate", not Duedate_Date or Duedate_Time.
        if( _duedate != value )
        {
          _duedate = value;
          OnPropertyChanged("Duedate");
        }
      }
		}

		/// <summary>
		/// A plain string that is independent of Duedate_Time.
		/// </summary>
		virtual public string Duetime
		{
			get { return _duetime; }
			set 
			{
				if( _duetime != value )
				{
					_duetime = value;
					OnPropertyChanged("Duetime");
				}
			}
		}

		virtual public string Review
		{
			get { return _review; }
			set 
			{
				if( _review != value )
				{
					_review = value;
					OnPropertyChanged("Review");
				}
			}
		}

		virtual public Int16? Status
		{
			get { return _status; }
			set
			{
				// Int16? comparison treats null and a value as different, so null to 0 raises a
				// change.
				if (_status != value)
				{
					_status = value;
					OnPropertyChanged("Status");
				}
			}
		}

		virtual public string Owner
		{
			get { return _owner; }
			set 
			{
				if( _owner != value )
				{
					_owner = value;
					OnPropertyChanged("Owner");
				}
			}
		}

		virtual public string Delegate
		{
			get { return _delegate; }
			set 
			{
				if( _delegate != value )
				{
					_delegate = value;
					OnPropertyChanged("Delegate");
				}
			}
		}

		/// <summary>
		/// Nullable like Status, with the same change rules.
		/// </summary>
		virtual public Int16? Delegatestatus
		{
			get { return _delegatestatus; }
			set
			{
				if (_delegatestatus != value)
				{
					_delegatestatus = value;
					OnPropertyChanged("Delegatestatus");
				}
			}
		}

		virtual public string ActionType
		{
			get { return _actionType; }
			set 
			{
				if( _actionType != value )
				{
					_actionType = value;
					OnPropertyChanged("ActionType");
				}
			}
		}


		/// <summary>
		/// Read-only here. The constructor sets it to decimal.MinValue, and no setter in this class
		/// changes it.
		/// </summary>
		virtual public decimal AssignNo
		{
			get { return _assignNo; }
		}

		virtual public string FromHandler
		{
			get { return _fromHandler; }
			set 
			{
				if( _fromHandler != value )
				{
					_fromHandler = value;
					OnPropertyChanged("FromHandler");
				}
			}
		}

		virtual public string ReturnedBy
		{
			get { return _returnedBy; }
			set 
			{
				if( _returnedBy != value )
				{
					_returnedBy = value;
					OnPropertyChanged("ReturnedBy");
				}
			}
		}

		virtual public string DelType
		{
			get { return _delType; }
			set
			{
				if (_delType != value)
				{
					_delType = value;
					OnPropertyChanged("DelType");
				}
			}
		}

		[GenWise(RelationID="a77d9960-6a50-4ac1-b224-7361fda2ce13")]
		virtual public Diary Diary
		{
			get
			{
				// Loads only when nothing is cached and the id is neither 0 nor the
				// decimal.MinValue sentinel. A cached diary whose own Actionid is decimal.MinValue
				// is discarded, and null is returned.
				if (_diary == null && !_actionid.Equals(0) && !_actionid.Equals(decimal.MinValue))
                    _diary = new DiaryFactory().Get(_actionid);
        else if(_diary != null && _diary.Actionid.Equals(decimal.MinValue))
				    _diary = null;

				return _diary;
			}
			set 
			{
				if( _diary != value )
				{
					// Keeps _actionid in step with the assigned diary. A null diary stores the
					// sentinel, so the getter will not reload it. This setter raises no
					// PropertyChanged.
					if (value == null)
						_actionid = decimal.MinValue;
					else
						_actionid = value.Actionid;
					_diary = value;
				}
			}
		}

		#endregion

        #region Validation

        /// <summary>
        /// Hidden from data binding. Each read runs the full Validate again.
        /// </summary>
        [Bindable(false)]
        public virtual bool IsValid
        {
            get
            {
                List<Error> lErrors = this.Validate();
                if (lErrors.Count > 0)
                    return false;
                return true;
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Explicit add and remove route subscriptions to the NonSerialized backing field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string pPropertyChanged)
        {
            // The null check covers the cases with no subscriber, including a freshly deserialized
            // object.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
        }

        #endregion

        #region constructors

        /// <summary>
        /// The AssignNo sentinel is set here. _actionid stays 0, so no Diary is loaded until an id
        /// is given.
        /// </summary>
        public DiaryDelegations()
        {
            this._assignNo = decimal.MinValue;
        }

        #endregion

        #region Validatable

		/// <summary>
		/// Gathers every failing rule's Error. An empty list means valid, which is what IsValid
		/// checks.
		/// </summary>
		public virtual List<Error> Validate()
		{
			List<Error> lRet = new List<Error>();
			Error lTmpErr;

			lTmpErr = this.ValidateHANDLERIsRequired();
			if (lTmpErr != null)
			{
				lRet.Add(lTmpErr);
			}

			return lRet;
		}

		public virtual Error ValidateHANDLERIsRequired()
		{
            // Only null or "" fails. A whitespace-only Handler passes.
            if (string.IsNullOrEmpty(this.Handler))
			{
				Error lErr = new Error();
				lErr.ErrorMessage = "HANDLER is required and therefore must have a value.";
				return lErr;
			}
			return null;

		}

		#endregion
    }
}
