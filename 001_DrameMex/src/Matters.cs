using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One matter (case) of a client, keyed by Code ("client/number"), with its department, work
	/// type, fee earner, status, debt figures and diary entries.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Matters : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _code;
		private string _clientCode;
		private string _matter;
		private string _description;
		private string _dept;
		private string _wType;
		private string _fECode;
		private string _publish;
		private DateTime? _started;
		private string _status;
		private string _branch;
		private string _pfecode;
		private string _fileColour;
		private int? _fileNum;
		private string _pcode;
		private string _oldRef;
		private string _user1;
		private string _user2;
		private string _user3;
		private decimal? _originalDebt;
		private decimal? _debtCollected;
		private decimal? _recoverableCosts;
		private IList<Diary> _diaries;
		private WorkTypes _workTypes;
		private FeeEarnerCodes _feeEarnerCodes;
		private Departments _departments;
		private StatusCodes _statusCodes;
		#endregion

		#region Constructors

		public Matters()
		{
		}

		public Matters(string pCode)
		{
			_code = pCode;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(11).
		/// </remarks>
		public virtual string Code
		{
			get { return _code; }
			set
			{
				if (_code != value)
				{
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}

		/// <remarks>
		/// char(6), the client's contact code.
		/// </remarks>
		public virtual string ClientCode
		{
			get { return _clientCode; }
			set
			{
				if (_clientCode != value)
				{
					_clientCode = value;
					OnPropertyChanged("ClientCode");
				}
			}
		}

		/// <summary>
		/// The matter number within the client, e.g. "0007".
		/// </summary>
		public virtual string Matter
		{
			get { return _matter; }
			set
			{
				if (_matter != value)
				{
					_matter = value;
					OnPropertyChanged("Matter");
				}
			}
		}

		public virtual string Description
		{
			get { return _description; }
			set
			{
				if (_description != value)
				{
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}

		/// <remarks>
		/// char(3), the link to Departments.
		/// </remarks>
		public virtual string Dept
		{
			get { return _dept; }
			set
			{
				if (_dept != value)
				{
					// Drops the cached department so it reloads by the new code.
					_departments = null;
					_dept = value;
					OnPropertyChanged("Dept");
				}
			}
		}

		/// <remarks>
		/// char(4), the link to WorkTypes.
		/// </remarks>
		public virtual string WType
		{
			get { return _wType; }
			set
			{
				if (_wType != value)
				{
					_workTypes = null;
					_wType = value;
					OnPropertyChanged("WType");
				}
			}
		}

		/// <remarks>
		/// char(3), the link to FeeEarnerCodes.
		/// </remarks>
		public virtual string FECode
		{
			get { return _fECode; }
			set
			{
				if (_fECode != value)
				{
					_feeEarnerCodes = null;
					_fECode = value;
					OnPropertyChanged("FECode");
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

		/// <summary>
		/// Date part of Started; a date equal to DateTime.MinValue's date shows as empty.
		/// </summary>
		public virtual string Started_Date
		{
			get
			{
				if (!this.Started.HasValue)
					return String.Empty;
				else if (this.Started.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Started.Value.ToShortDateString();
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(Started_Time))
						Started = null;
					else
						Started = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Started.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					if (string.IsNullOrEmpty(Started_Time))
						Started = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Started = Convert.ToDateTime(" " + value + " " + Started.Value.ToString("HH:mm:ss.fff"));
				}
			}
		}

		/// <summary>
		/// Time part of Started; midnight shows as empty.
		/// </summary>
		public virtual string Started_Time
		{
			get
			{
				if (!this.Started.HasValue)
					return String.Empty;
				else if (this.Started.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Started.Value.ToShortTimeString();
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(Started_Date))
						Started = null;
					else
						Started = Convert.ToDateTime(" " + Started.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					if (string.IsNullOrEmpty(Started_Date))
						Started = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Started = Convert.ToDateTime(" " + Started_Date + " " + value);
				}
			}
		}

		public virtual DateTime? Started
		{
			get { return _started; }
			set
			{
				if (_started != value)
				{
					_started = value;
					OnPropertyChanged("Started");
				}
			}
		}

		/// <remarks>
		/// char(3), the link to StatusCodes.
		/// </remarks>
		public virtual string Status
		{
			get { return _status; }
			set
			{
				if (_status != value)
				{
					_statusCodes = null;
					_status = value;
					OnPropertyChanged("Status");
				}
			}
		}

		/// <remarks>
		/// char(1).
		/// </remarks>
		public virtual string Branch
		{
			get { return _branch; }
			set
			{
				if (_branch != value)
				{
					_branch = value;
					OnPropertyChanged("Branch");
				}
			}
		}

		/// <remarks>
		/// char(3).
		/// </remarks>
		public virtual string Pfecode
		{
			get { return _pfecode; }
			set
			{
				if (_pfecode != value)
				{
					_pfecode = value;
					OnPropertyChanged("Pfecode");
				}
			}
		}

		/// <remarks>
		/// char(3).
		/// </remarks>
		public virtual string FileColour
		{
			get { return _fileColour; }
			set
			{
				if (_fileColour != value)
				{
					_fileColour = value;
					OnPropertyChanged("FileColour");
				}
			}
		}

		public virtual int? FileNum
		{
			get { return _fileNum; }
			set
			{
				if (_fileNum != value)
				{
					_fileNum = value;
					OnPropertyChanged("FileNum");
				}
			}
		}

		/// <remarks>
		/// char(11).
		/// </remarks>
		public virtual string Pcode
		{
			get { return _pcode; }
			set
			{
				if (_pcode != value)
				{
					_pcode = value;
					OnPropertyChanged("Pcode");
				}
			}
		}

		/// <remarks>
		/// char(12).
		/// </remarks>
		public virtual string OldRef
		{
			get { return _oldRef; }
			set
			{
				if (_oldRef != value)
				{
					_oldRef = value;
					OnPropertyChanged("OldRef");
				}
			}
		}

		/// <remarks>
		/// char(20).
		/// </remarks>
		public virtual string User1
		{
			get { return _user1; }
			set
			{
				if (_user1 != value)
				{
					_user1 = value;
					OnPropertyChanged("User1");
				}
			}
		}

		/// <remarks>
		/// char(20).
		/// </remarks>
		public virtual string User2
		{
			get { return _user2; }
			set
			{
				if (_user2 != value)
				{
					_user2 = value;
					OnPropertyChanged("User2");
				}
			}
		}

		/// <remarks>
		/// char(20).
		/// </remarks>
		public virtual string User3
		{
			get { return _user3; }
			set
			{
				if (_user3 != value)
				{
					_user3 = value;
					OnPropertyChanged("User3");
				}
			}
		}

		public virtual decimal? OriginalDebt
		{
			get { return _originalDebt; }
			set
			{
				if (_originalDebt != value)
				{
					_originalDebt = value;
					OnPropertyChanged("OriginalDebt");
				}
			}
		}

		/// <summary>
		/// Total of the payments received (PostPayments adds each receipt).
		/// </summary>
		public virtual decimal? DebtCollected
		{
			get { return _debtCollected; }
			set
			{
				if (_debtCollected != value)
				{
					_debtCollected = value;
					OnPropertyChanged("DebtCollected");
				}
			}
		}

		/// <summary>
		/// Total of the recoverable costs posted (PostCosts adds each cost).
		/// </summary>
		public virtual decimal? RecoverableCosts
		{
			get { return _recoverableCosts; }
			set
			{
				if (_recoverableCosts != value)
				{
					_recoverableCosts = value;
					OnPropertyChanged("RecoverableCosts");
				}
			}
		}

		/// <summary>
		/// Balance still owed: the original debt plus the recoverable costs, less what has been
		/// collected. Missing figures count as zero. Not stored.
		/// </summary>
		public virtual decimal OutstandingAmount
		{
			get
			{
				return OriginalDebt.GetValueOrDefault() + RecoverableCosts.GetValueOrDefault() - DebtCollected.GetValueOrDefault();
			}
		}

		/// <summary>
		/// The most recent completed diary entry (Status 1) that has a date, or null.
		/// </summary>
		public virtual Diary LastDiaryAction
		{
			get
			{
				Diary last = null;
				foreach (Diary diary in Diaries)
				{
					if (diary == null || !diary.Date.HasValue || diary.Status != 1)
						continue;
					if (last == null || diary.Date.Value > last.Date.Value)
						last = diary;
				}
				return last;
			}
		}

		/// <summary>
		/// The earliest diary entry that is not completed (Status other than 1) and has a date,
		/// or null.
		/// </summary>
		public virtual Diary NextDiaryAction
		{
			get
			{
				Diary next = null;
				foreach (Diary diary in Diaries)
				{
					if (diary == null || !diary.Date.HasValue || diary.Status == 1)
						continue;
					if (next == null || diary.Date.Value < next.Date.Value)
						next = diary;
				}
				return next;
			}
		}

		[GenWise(RelationID="31ad409e-00e5-4ff4-bafc-6fbfec1f4104", CollectionOfType=typeof(Diary))]
		public virtual IList<Diary> Diaries
		{
			get
			{
				// Created lazily, so callers never get a null list.
				if (_diaries == null)
					_diaries = new List<Diary>();
				return _diaries;
			}
			set
			{
				if (_diaries != value)
				{
					_diaries = value;
				}
			}
		}

		[GenWise(RelationID="b8c2fc40-f722-41fd-806e-aa7e9c9932f9")]
		public virtual WorkTypes WorkTypes
		{
			get
			{
				if (_workTypes == null)
				{
					if (!string.IsNullOrEmpty(_wType))
					{
						_workTypes = new WorkTypesFactory().Get(_wType);
					}
				}
				return _workTypes;
			}
			set
			{
				if (_workTypes != value)
				{
					// Keeps WType in step with the work type; no change event is raised.
					if (value == null)
						_wType = string.Empty;
					else
						_wType = value.Code;
					_workTypes = value;
				}
			}
		}

		[GenWise(RelationID="849b2022-ce6b-4e8d-8c18-7ee9c7588d50")]
		public virtual FeeEarnerCodes FeeEarnerCodes
		{
			get
			{
				if (_feeEarnerCodes == null)
				{
					if (!string.IsNullOrEmpty(_fECode))
					{
						_feeEarnerCodes = new FeeEarnerCodesFactory().Get(_fECode);
					}
				}
				return _feeEarnerCodes;
			}
			set
			{
				if (_feeEarnerCodes != value)
				{
					if (value == null)
						_fECode = string.Empty;
					else
						_fECode = value.Code;
					_feeEarnerCodes = value;
				}
			}
		}

		[GenWise(RelationID="7f31e4d4-382e-4976-a23d-f95602c5ff5d")]
		public virtual Departments Departments
		{
			get
			{
				if (_departments == null)
				{
					if (!string.IsNullOrEmpty(_dept))
					{
						_departments = new DepartmentsFactory().Get(_dept);
					}
				}
				return _departments;
			}
			set
			{
				if (_departments != value)
				{
					if (value == null)
						_dept = string.Empty;
					else
						_dept = value.Code;
					_departments = value;
				}
			}
		}

		[GenWise(RelationID="71779c0b-f768-434a-88be-87e23a24a994")]
		public virtual StatusCodes StatusCodes
		{
			get
			{
				if (_statusCodes == null)
				{
					if (!string.IsNullOrEmpty(_status))
					{
						_statusCodes = new StatusCodesFactory().Get(_status);
					}
				}
				return _statusCodes;
			}
			set
			{
				if (_statusCodes != value)
				{
					if (value == null)
						_status = string.Empty;
					else
						_status = value.Code;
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
		/// Links the diary entry to this matter, validates it, then adds it to Diaries. An invalid
		/// entry throws and is not added, though its link to this matter has already been set.
		/// </summary>
		public virtual void AddDiary(Diary pDiary)
		{
			if (pDiary == null)
				throw new ArgumentNullException("pDiary");

			pDiary.Matters = this;

			if (pDiary.IsValid == false)
			{
				throw new Exception("pDiary failed on the Validate() method." + Error.ErrorsToString(pDiary.Validate()));
			}

			this.Diaries.Add(pDiary);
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

			Error e = ValidateCODEIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateCODEIsRequired()
		{
			if (string.IsNullOrEmpty(this.Code))
			{
				Error error = new Error();
				error.ErrorMessage = "CODE is required and therefore must have a value.";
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
