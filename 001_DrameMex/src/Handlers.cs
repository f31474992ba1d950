/*
 * Holds one handler record as a bindable, serializable object. Each scalar setter raises
 * PropertyChanged only on a real change. The Diaries and WebForms lists are created empty on first
 * read and replaced without any event. Validate and IsValid require only a non-empty Code.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One handler (fee earner working a case), keyed by its three-character code, with the
	/// diary entries and web forms assigned to it.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Handlers : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Serialization skips this delegate, so subscribers are lost on a round trip and it stays
		/// null until something subscribes again.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _code;
		private string _exchangealias;
		private string _logon;
		private string _team;
		private IList<Diary> _diaries;
		private IList<WebForms> _webForms;
		#endregion

		#region Constructors

		public Handlers()
		{
		}

		/// <summary>
		/// Sets the key field directly, so construction raises no PropertyChanged.
		/// </summary>
		public Handlers(string pCode)
		{
			_code = pCode;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(3).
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
		/// char(256).
		/// </remarks>
		public virtual string Exchangealias
		{
			get { return _exchangealias; }
			set
			{
				if (_exchangealias != value)
				{
					_exchangealias = value;
					OnPropertyChanged("Exchangealias");
				}
			}
		}

		/// <remarks>
		/// char(10).
		/// </remarks>
		public virtual string Logon
		{
			get { return _logon; }
			set
			{
				if (_logon != value)
				{
					_logon = value;
					OnPropertyChanged("Logon");
				}
			}
		}

		/// <remarks>
		/// char(3).
		/// </remarks>
		public virtual string Team
		{
			get { return _team; }
			set
			{
				if (_team != value)
				{
					_team = value;
					OnPropertyChanged("Team");
				}
			}
		}

		/// <summary>
		/// The getter never returns null: a missing or null-assigned list is replaced by a new
		/// empty one on the next read. Adding items or replacing the list raises no
		/// PropertyChanged.
		/// </summary>
		[GenWise(RelationID="62301296-572d-4791-8576-f36c00e6392d", CollectionOfType=typeof(Diary))]
		public virtual IList<Diary> Diaries
		{
			get
			{
				if (_diaries == null)
					_diaries = new List<Diary>();
				return _diaries;
			}
			set
			{
				if (_diaries != value)
					_diaries = value;
			}
		}

		/// <summary>
		/// Follows the same rule as Diaries: created empty on demand, and swapped by reference with
		/// no event.
		/// </summary>
		[GenWise(RelationID="0e1aca36-fe55-4395-99a6-dc1023e76a86", CollectionOfType=typeof(WebForms))]
		public virtual IList<WebForms> WebForms
		{
			get
			{
				if (_webForms == null)
					_webForms = new List<WebForms>();
				return _webForms;
			}
			set
			{
				if (_webForms != value)
					_webForms = value;
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// The full Validate runs again on each read.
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
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}

		#endregion

		#region Validate Functions

		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			Error e = ValidateCodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateCodeIsRequired()
		{
			// Null or empty fails, but a whitespace-only code passes, since string.IsNullOrEmpty
			// does not trim.
			if (string.IsNullOrEmpty(this.Code))
			{
				Error error = new Error();
				error.ErrorMessage = "Code is required and therefore must have a value.";
				return error;
			}

			return null;
		}
		#endregion

		#region Events

		/// <summary>
		/// Handlers are stored in _propertyChanged, the field that serialization skips.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
	}
}
