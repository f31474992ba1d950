/*
 * Holds one diary entry as a bindable, validatable record, where each scalar setter stores a
 * changed value and raises PropertyChanged with the property's name. Related records are loaded
 * lazily from their code fields through a new factory and cached. Changing a code drops its cache,
 * while assigning a related object copies its code back without an event. Date and Duedate are
 * also exposed as separate date and time strings, and their setters rebuild the full value by
 * parsing text. Validate checks only that Actionid is non-zero, and AddDiaryDelegation relies on
 * it before adding a child.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One diary entry (action) of a matter, keyed by Actionid, with its dates, status, handler,
	/// delegations and attachments.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Diary : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Subscribers live in this NonSerialized field, so they are not serialized with the entry.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private decimal _actionid;
		private string _actioncode;
		private string _casecode;
		private DateTime? _date;
		private DateTime? _duedate;
		private short? _status;
		private string _actionstatus;
		private string _actiontype;
		private string _fncode;
		private string _teamcode;
		private string _publish;
		private string _text1;
		private string _processtype;
		private short? _processstatus;
		private string _highlighted;
		private decimal? _orginalactionid;
		/// <summary>
		/// Child lists; their getters create them empty on first read.
		/// </summary>
		private IList<DiaryDelegations> _diaryDelegations;
		private IList<DiaryAttachments> _diaryAttachments;
		/// <summary>
		/// Related records cached by the lazy getters below. Each is cleared when its code field's
		/// setter sees a new value, so the next read loads it again.
		/// </summary>
		private Matters _matters;
		private CaseMaster _caseMaster;
		private TemplateActions _templateActions;
		private Handlers _handlers;
		private StatusCodes _statusCodes;
		#endregion

		#region Constructors

		public Diary()
		{
		}

		public Diary(decimal pActionid)
		{
			_actionid = pActionid;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key; assigned from BOUtils.GetNextDiaryNumber.
		/// </remarks>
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

		/// <remarks>
		/// char(15), the link to TemplateActions.
		/// </remarks>
		public virtual string Actioncode
		{
			get { return _actioncode; }
			set
			{
				if (_actioncode != value)
				{
					// Drops the cached template action so the next TemplateActions read loads it
					// by the new code.
					_templateActions = null;
					_actioncode = value;
					OnPropertyChanged("Actioncode");
				}
			}
		}

		/// <remarks>
		/// char(11), the link to Matters (Code) and to CaseMaster (Cscode).
		/// </remarks>
		public virtual string Casecode
		{
			get { return _casecode; }
			set
			{
				if (_casecode != value)
				{
					// Matters and CaseMaster are both keyed by Casecode, so both caches are
					// dropped.
					_matters = null;
					_caseMaster = null;
					_casecode = value;
					OnPropertyChanged("Casecode");
				}
			}
		}

		/// <summary>
		/// Date part of Date; a date equal to DateTime.MinValue's date shows as empty.
		/// </summary>
		public virtual string Date_Date
		{
			get
			{
				// The setters store a time-only value on the DateTime.MinValue day, which is why
				// that day reads as no date here. The output uses the current culture's short date
				// format.
				if (!this.Date.HasValue)
					return String.Empty;
				else if (this.Date.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Date.Value.ToShortDateString();
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					// Clearing the date keeps any time by moving it onto the DateTime.MinValue
					// day; for example, 14:30:05.250 stays 14:30:05.250. When no time is left,
					// because Date is null or at midnight, Date becomes null.
					if (string.IsNullOrEmpty(Date_Time))
						Date = null;
					else
						Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Date.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					// A new date keeps the existing time to the millisecond, or takes midnight
					// from DateTime.MinValue's long time string. The joined text is parsed with
					// the current culture, so unparsable input throws FormatException.
					if (string.IsNullOrEmpty(Date_Time))
						Date = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Date = Convert.ToDateTime(" " + value + " " + Date.Value.ToString("HH:mm:ss.fff"));
				}
			}
		}

		/// <summary>
		/// Time part of Date; midnight shows as empty.
		/// </summary>
		public virtual string Date_Time
		{
			get
			{
				// The short time format shows hours and minutes only, so seconds and milliseconds
				// never appear in this string.
				if (!this.Date.HasValue)
					return String.Empty;
				else if (this.Date.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Date.Value.ToShortTimeString();
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					// Clearing the time sets midnight on the existing day. It sets null when Date
					// is null or sits on the DateTime.MinValue day.
					if (string.IsNullOrEmpty(Date_Date))
						Date = null;
					else
						Date = Convert.ToDateTime(" " + Date.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					// With no real day, the time goes onto the DateTime.MinValue day. Otherwise it
					// is joined to the shown short date; for example, text 09:15 gives 09:15:00 on
					// that day, and any old seconds are lost.
					if (string.IsNullOrEmpty(Date_Date))
						Date = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Date = Convert.ToDateTime(" " + Date_Date + " " + value);
				}
			}
		}

		public virtual DateTime? Date
		{
			get { return _date; }
			set
			{
				// With nullable comparison, going from null to a value or from a value to null
				// both count as a change and raise the event.
				if (_date != value)
				{
					_date = value;
					OnPropertyChanged("Date");
				}
			}
		}

		/// <summary>
		/// Date part of Duedate; a date equal to DateTime.MinValue's date shows as empty.
		/// </summary>
		public virtual string Duedate_Date
		{
			get
			{
				if (!this.Duedate.HasValue)
					return String.Empty;
				else if (this.Duedate.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Duedate.Value.ToShortDateString();
			}
			set
			{
				// Mirrors the Date_Date setter for Duedate. Clearing keeps the time on the
				// DateTime.MinValue day, or sets null when no time is left.
				if (String.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(Duedate_Time))
						Duedate = null;
					else
						Duedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Duedate.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					if (string.IsNullOrEmpty(Duedate_Time))
						Duedate = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Duedate = Convert.ToDateTime(" " + value + " " + Duedate.Value.ToString("HH:mm:ss.fff"));
				}
			}
		}

		/// <summary>
		/// Time part of Duedate; midnight shows as empty.
		/// </summary>
		public virtual string Duedate_Time
		{
			get
			{
				if (!this.Duedate.HasValue)
					return String.Empty;
				else if (this.Duedate.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Duedate.Value.ToShortTimeString();
			}
			set
			{
				// Mirrors the Date_Time setter for Duedate: midnight on the kept day, or null, or
				// the new time joined to the shown date.
				if (String.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(Duedate_Date))
						Duedate = null;
					else
						Duedate = Convert.ToDateTime(" " + Duedate.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					if (string.IsNullOrEmpty(Duedate_Date))
						Duedate = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Duedate = Convert.ToDateTime(" " + Duedate_Date + " " + value);
				}
			}
		}

		public virtual DateTime? Duedate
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

		/// <remarks>
		/// 1 marks a completed entry.
		/// </remarks>
		public virtual short? Status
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

		/// <remarks>
		/// char(3), the link to StatusCodes.
		/// </remarks>
		public virtual string Actionstatus
		{
			get { return _actionstatus; }
			set
			{
				if (_actionstatus != value)
				{
					_statusCodes = null;
					_actionstatus = value;
					OnPropertyChanged("Actionstatus");
				}
			}
		}

		/// <remarks>
		/// char(1).
		/// </remarks>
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

		/// <remarks>
		/// char(3), the handler; the link to Handlers.
		/// </remarks>
		public virtual string Fncode
		{
			get { return _fncode; }
			set
			{
				if (_fncode != value)
				{
					_handlers = null;
					_fncode = value;
					OnPropertyChanged("Fncode");
				}
			}
		}

		/// <remarks>
		/// char(3).
		/// </remarks>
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

		public virtual short? Processstatus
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

		/// <remarks>
		/// char(1).
		/// </remarks>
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

		public virtual decimal? Orginalactionid
		{
			get { return _orginalactionid; }
			set
			{
				if (_orginalactionid != value)
				{
					_orginalactionid = value;
					OnPropertyChanged("Orginalactionid");
				}
			}
		}

		[GenWise(RelationID="a77d9960-6a50-4ac1-b224-7361fda2ce13", CollectionOfType=typeof(DiaryDelegations))]
		public virtual IList<DiaryDelegations> DiaryDelegations
		{
			get
			{
				// Created on first read, so callers never get null. Setting null only makes the
				// next read create a new empty list, and no change event is raised.
				if (_diaryDelegations == null)
					_diaryDelegations = new List<DiaryDelegations>();
				return _diaryDelegations;
			}
			set
			{
				if (_diaryDelegations != value)
				{
					_diaryDelegations = value;
				}
			}
		}

		[GenWise(RelationID="65777127-ad1e-483b-8d38-931c60ad59eb", CollectionOfType=typeof(DiaryAttachments))]
		public virtual IList<DiaryAttachments> DiaryAttachments
		{
			get
			{
				// Same lazy creation as DiaryDelegations.
				if (_diaryAttachments == null)
					_diaryAttachments = new List<DiaryAttachments>();
				return _diaryAttachments;
			}
			set
			{
				if (_diaryAttachments != value)
				{
					_diaryAttachments = value;
				}
			}
		}

		[GenWise(RelationID="31ad409e-00e5-4ff4-bafc-6fbfec1f4104")]
		public virtual Matters Matters
		{
			get
			{
				// An empty code gives null without a query. A null result from Get is not cached,
				// so later reads query again.
				if (_matters == null)
				{
					if (!string.IsNullOrEmpty(_casecode))
					{
						_matters = new MattersFactory().Get(_casecode);
					}
				}
				return _matters;
			}
			set
			{
				if (_matters != value)
				{
					// Keeps Casecode in step with the matter; no change event is raised.
					if (value == null)
						_casecode = string.Empty;
					else
						_casecode = value.Code;
					_matters = value;
				}
			}
		}

		[GenWise(RelationID="8553be44-087b-447b-af65-7022098028d1")]
		public virtual CaseMaster CaseMaster
		{
			get
			{
				if (_caseMaster == null)
				{
					if (!string.IsNullOrEmpty(_casecode))
					{
						// Loads by the same Casecode as Matters, through a separate
						// CaseMasterFactory call and a separate cache.
						_caseMaster = new CaseMasterFactory().Get(_casecode);
					}
				}
				return _caseMaster;
			}
			set
			{
				if (_caseMaster != value)
				{
					// Casecode is shared with Matters: the case master's Cscode is the matter code.
					if (value == null)
						_casecode = string.Empty;
					else
						_casecode = value.Cscode;
					_caseMaster = value;
				}
			}
		}

		[GenWise(RelationID="6bd9ec5a-7ebe-44f7-bd98-91799b7b28f2")]
		public virtual TemplateActions TemplateActions
		{
			get
			{
				if (_templateActions == null)
				{
					if (!string.IsNullOrEmpty(_actioncode))
					{
						_templateActions = new TemplateActionsFactory().Get(_actioncode);
					}
				}
				return _templateActions;
			}
			set
			{
				if (_templateActions != value)
				{
					// Null empties Actioncode so the getter stops loading. The field is written
					// directly, so no Actioncode change event is raised.
					if (value == null)
						_actioncode = string.Empty;
					else
						_actioncode = value.Actioncode;
					_templateActions = value;
				}
			}
		}

		[GenWise(RelationID="62301296-572d-4791-8576-f36c00e6392d")]
		public virtual Handlers Handlers
		{
			get
			{
				if (_handlers == null)
				{
					if (!string.IsNullOrEmpty(_fncode))
					{
						_handlers = new HandlersFactory().Get(_fncode);
					}
				}
				return _handlers;
			}
			set
			{
				if (_handlers != value)
				{
					// Same pattern for Fncode: null empties it, a handler supplies its Code, and
					// no event is raised.
					if (value == null)
						_fncode = string.Empty;
					else
						_fncode = value.Code;
					_handlers = value;
				}
			}
		}

		[GenWise(RelationID="28ee754c-66ea-4cc0-ba82-71471d8cb12e")]
		public virtual StatusCodes StatusCodes
		{
			get
			{
				if (_statusCodes == null)
				{
					if (!string.IsNullOrEmpty(_actionstatus))
					{
						_statusCodes = new StatusCodesFactory().Get(_actionstatus);
					}
				}
				return _statusCodes;
			}
			set
			{
				if (_statusCodes != value)
				{
					// Same pattern for Actionstatus, taken from the status code's Code.
					if (value == null)
						_actionstatus = string.Empty;
					else
						_actionstatus = value.Code;
					_statusCodes = value;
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

		#region Public Functions

		/// <summary>
		/// Links the delegation to this diary entry, validates it, then adds it to
		/// DiaryDelegations. An invalid delegation throws and is not added, though its link to this
		/// entry has already been set.
		/// </summary>
		public virtual void AddDiaryDelegation(DrameMex.DiaryDelegations pDiaryDelegations)
		{
			// Checked before any linking, so a null argument leaves this entry untouched.
			if (pDiaryDelegations == null)
				throw new ArgumentNullException("pDiaryDelegations");

			// Also copies Actionid into the delegation.
			pDiaryDelegations.Diary = this;

			// IsValid runs Validate, and on failure Validate runs a second time to put the error
			// text into the exception message.
			if (pDiaryDelegations.IsValid == false)
			{
				throw new Exception("pDiaryDelegations failed on the Validate() method." + Error.ErrorsToString(pDiaryDelegations.Validate()));
			}

			// There is no duplicate check, so adding the same delegation twice lists it twice.
			this.DiaryDelegations.Add(pDiaryDelegations);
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

			// Only the key is checked; every other field may be null or empty.
			Error e = ValidateACTIONIDIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateACTIONIDIsRequired()
		{
			// 0 is the default after new Diary(), so an entry fails until Actionid holds a
			// non-zero value.
			if (this.Actionid.Equals(0m))
			{
				Error error = new Error();
				error.ErrorMessage = "ACTIONID is required and therefore must have a value.";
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
