/*
 * Holds one attachment record as a bindable, serializable object whose property setters raise
 * PropertyChanged only when the value really changes. Three code fields (Casecode, Diaryid, Name)
 * each pair with a cached related object, which the matching property loads through a factory on
 * first read. Changing a code drops its cache, while setting the object rewrites the code.
 * Dateentered is also offered as separate date and time strings, and each of their setters
 * rebuilds the full value from the other half. Validate and IsValid check only that the key is
 * non-zero.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// A document attached to a case's diary entry, keyed by Trackreference.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class DiaryAttachments : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Serialization skips this delegate, so subscribers are not carried across and it is null
		/// after deserialization until something subscribes again.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private decimal _trackreference;
		private string _casecode;
		private decimal _diaryid;
		private string _name;
		private string _docclass;
		private string _type;
		private DateTime? _dateentered;
		private CaseMaster _caseMaster;
		private Diary _diary;
		private TemplateDocuments _templateDocuments;
		#endregion

		#region Constructors

		public DiaryAttachments()
		{
		}

		/// <summary>
		/// Sets the key field directly, so no PropertyChanged is raised during construction.
		/// </summary>
		public DiaryAttachments(decimal pTrackreference)
		{
			_trackreference = pTrackreference;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key.
		/// </remarks>
		public virtual decimal Trackreference
		{
			get { return _trackreference; }
			set
			{
				if (_trackreference != value)
				{
					_trackreference = value;
					OnPropertyChanged("Trackreference");
				}
			}
		}

		/// <remarks>
		/// char(11), the link to CaseMaster (Cscode).
		/// </remarks>
		public virtual string Casecode
		{
			get { return _casecode; }
			set
			{
				if (_casecode != value)
				{
					// Clearing the cached case makes the CaseMaster getter load it again by the
					// new code on its next read.
					_caseMaster = null;
					_casecode = value;
					OnPropertyChanged("Casecode");
				}
			}
		}

		/// <remarks>
		/// The link to Diary (Actionid).
		/// </remarks>
		public virtual decimal Diaryid
		{
			get { return _diaryid; }
			set
			{
				if (_diaryid != value)
				{
					// Dropping the cached diary makes the Diary getter load it again by the new
					// id.
					_diary = null;
					_diaryid = value;
					OnPropertyChanged("Diaryid");
				}
			}
		}

		/// <remarks>
		/// char(10), the document; the link to TemplateDocuments (Code).
		/// </remarks>
		public virtual string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					// Name doubles as the TemplateDocuments code, so the cached template is
					// dropped here.
					_templateDocuments = null;
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		/// <remarks>
		/// char(3).
		/// </remarks>
		public virtual string Docclass
		{
			get { return _docclass; }
			set
			{
				if (_docclass != value)
				{
					_docclass = value;
					OnPropertyChanged("Docclass");
				}
			}
		}

		/// <remarks>
		/// char(3).
		/// </remarks>
		public virtual string Type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
					OnPropertyChanged("Type");
				}
			}
		}

		/// <summary>
		/// Date part of Dateentered; a date equal to DateTime.MinValue's date shows as empty.
		/// </summary>
		public virtual string Dateentered_Date
		{
			get
			{
				// The comparison uses the current culture's short date strings, so any time on
				// DateTime.MinValue's date reads as empty.
				if (!this.Dateentered.HasValue)
					return String.Empty;
				else if (this.Dateentered.Value.ToShortDateString() == DateTime.MinValue.ToShortDateString())
					return String.Empty;
				else
					return this.Dateentered.Value.ToShortDateString();
			}
			// Each branch keeps the other half. When Dateentered_Time is non-empty, hours through
			// milliseconds are copied from Dateentered.Value. For example, clearing the date on a
			// value at 14:30:15.250 stores MinValue's date at 14:30:15.250, so Dateentered stays
			// non-null while this property reads empty.
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(Dateentered_Time))
						Dateentered = null;
					else
						Dateentered = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + Dateentered.Value.ToString("HH:mm:ss.fff"));
				}
				else
				{
					// A date with no time set is joined to MinValue's long time string, which is
					// midnight, and parsed by Convert.ToDateTime in the current culture.
					if (string.IsNullOrEmpty(Dateentered_Time))
						Dateentered = Convert.ToDateTime(" " + value + " " + DateTime.MinValue.ToLongTimeString());
					else
						Dateentered = Convert.ToDateTime(" " + value + " " + Dateentered.Value.ToString("HH:mm:ss.fff"));
				}
			}
		}

		/// <summary>
		/// Time part of Dateentered; midnight shows as empty.
		/// </summary>
		public virtual string Dateentered_Time
		{
			get
			{
				// Midnight reads as empty, so a value set to exactly midnight looks the same here
				// as one with no time.
				if (!this.Dateentered.HasValue)
					return String.Empty;
				else if (this.Dateentered.Value.ToShortTimeString() == DateTime.MinValue.ToShortTimeString())
					return String.Empty;
				else
					return this.Dateentered.Value.ToShortTimeString();
			}
			set
			{
				// Clearing the time sets Dateentered to null only when the date half is also
				// empty; otherwise the date is kept at midnight.
				if (String.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(Dateentered_Date))
						Dateentered = null;
					else
						Dateentered = Convert.ToDateTime(" " + Dateentered.Value.ToShortDateString() + " " + DateTime.MinValue.ToLongTimeString());
				}
				else
				{
					// With no date, the new time lands on MinValue's date. With a date, its short
					// string is reused, so seconds and milliseconds come only from value.
					if (string.IsNullOrEmpty(Dateentered_Date))
						Dateentered = Convert.ToDateTime(" " + DateTime.MinValue.ToShortDateString() + " " + value);
					else
						Dateentered = Convert.ToDateTime(" " + Dateentered_Date + " " + value);
				}
			}
		}

		public virtual DateTime? Dateentered
		{
			get { return _dateentered; }
			set
			{
				if (_dateentered != value)
				{
					_dateentered = value;
					OnPropertyChanged("Dateentered");
				}
			}
		}

		/// <summary>
		/// The getter loads the case through CaseMasterFactory on first read when Casecode is
		/// non-empty and caches it. An empty code leaves it null, and a null result is looked up
		/// again on each read.
		/// </summary>
		[GenWise(RelationID="d68bc3ff-c853-4cb0-a42a-13dfa35e4b6c")]
		public virtual CaseMaster CaseMaster
		{
			get
			{
				if (_caseMaster == null)
				{
					if (!string.IsNullOrEmpty(_casecode))
					{
						_caseMaster = new CaseMasterFactory().Get(_casecode);
					}
				}
				return _caseMaster;
			}
			set
			{
				if (_caseMaster != value)
				{
					// Keeps Casecode in step with the case; no change event is raised.
					if (value == null)
						_casecode = string.Empty;
					else
						_casecode = value.Cscode;
					_caseMaster = value;
				}
			}
		}

		[GenWise(RelationID="65777127-ad1e-483b-8d38-931c60ad59eb")]
		public virtual Diary Diary
		{
			get
			{
				// An id of 0 means no diary entry, so no load is attempted.
				if (_diary == null && !_diaryid.Equals(0m))
				{
					// If the factory yields null, the cache stays empty and the next read calls it
					// again.
					_diary = new DiaryFactory().Get(_diaryid);
				}
				return _diary;
			}
			set
			{
				if (_diary != value)
				{
					if (value == null)
						_diaryid = 0m;
					else
						_diaryid = value.Actionid;
					_diary = value;
				}
			}
		}

		[GenWise(RelationID="58a1ad98-9dc7-4259-b153-173cb0a1e7e1")]
		public virtual TemplateDocuments TemplateDocuments
		{
			get
			{
				if (_templateDocuments == null)
				{
					if (!string.IsNullOrEmpty(_name))
					{
						// The template is looked up with Name as its code.
						_templateDocuments = new TemplateDocumentsFactory().Get(_name);
					}
				}
				return _templateDocuments;
			}
			set
			{
				if (_templateDocuments != value)
				{
					// Clearing the template sets Name's field to an empty string rather than null.
					// As with CaseMaster, no change event is raised.
					if (value == null)
						_name = string.Empty;
					else
						_name = value.Code;
					_templateDocuments = value;
				}
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// The full Validate runs on every read; nothing is cached.
				List<Error> errors = Validate();
				if (errors.Count > 0)
					return false;

				return true;
			}
		}
		#endregion

		#region Protected Functions

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			// With no subscribers, no event arguments are created.
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}

		#endregion

		#region Validate Functions

		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			Error e = ValidateTRACKREFERENCEIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateTRACKREFERENCEIsRequired()
		{
			// Zero counts as missing, since a decimal key cannot be null.
			if (this.Trackreference.Equals(0m))
			{
				Error error = new Error();
				error.ErrorMessage = "TRACKREFERENCE is required and therefore must have a value.";
				return error;
			}

			return null;
		}
		#endregion

		#region Events

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Subscribers are kept in _propertyChanged, the field that serialization skips.
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
	}
}
