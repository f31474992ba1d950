/*
 * Holds one user record as a bindable, serializable object whose Uid and Pwd setters raise
 * PropertyChanged only when the new string differs ordinally from the old one. Its Sec_UsersRoles
 * list is created empty on first read and replaced without an event. Validate reports one error
 * when Uid is null or empty, and IsValid is true only when no error is returned.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One user of the administration screens, keyed by Uid, with its password and its role
	/// links.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Sec_Users : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Serialization skips this delegate, so a deserialized user starts with no subscribers.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _uid;
		private string _pwd;
		private IList<Sec_UsersRoles> _sec_UsersRoles;
		#endregion

		#region Constructors

		public Sec_Users()
		{
		}

		/// <summary>
		/// Sets the key directly, so no PropertyChanged is raised.
		/// </summary>
		public Sec_Users(string pUid)
		{
			_uid = pUid;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key.
		/// </remarks>
		public virtual string Uid
		{
			get { return _uid; }
			set
			{
				if (_uid != value)
				{
					_uid = value;
					OnPropertyChanged("Uid");
				}
			}
		}

		public virtual string Pwd
		{
			get { return _pwd; }
			set
			{
				if (_pwd != value)
				{
					_pwd = value;
					OnPropertyChanged("Pwd");
				}
			}
		}

		/// <summary>
		/// The getter never returns null: a null-assigned list is replaced by a new empty one on
		/// the next read. Adding or swapping raises no event.
		/// </summary>
		[GenWise(RelationID="f4679823-ff3a-4689-a876-ebed05e23557", CollectionOfType=typeof(Sec_UsersRoles))]
		public virtual IList<Sec_UsersRoles> Sec_UsersRoles
		{
			get
			{
				if (_sec_UsersRoles == null)
					_sec_UsersRoles = new List<Sec_UsersRoles>();
				return _sec_UsersRoles;
			}
			set
			{
				if (_sec_UsersRoles != value)
					_sec_UsersRoles = value;
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// The full Validate runs on each read.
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

			Error e = ValidateUidIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateUidIsRequired()
		{
			// A whitespace-only Uid passes, because only null and empty are rejected.
			if (string.IsNullOrEmpty(this.Uid))
			{
				Error error = new Error();
				error.ErrorMessage = "Uid is required and therefore must have a value.";
				return error;
			}

			return null;
		}
		#endregion

		#region Events

		/// <summary>
		/// Subscribers are kept in the protected field that serialization skips.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
	}
}
