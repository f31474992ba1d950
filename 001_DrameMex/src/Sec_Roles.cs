/*
 * Holds one security role as a bindable, serializable object whose RoleID and Description setters
 * raise PropertyChanged only when the value changes. Its Sec_UsersRoles list is created empty on
 * first read and replaced without an event. Validate reports one error when RoleID is null or
 * empty, and IsValid is true only when that error list is empty.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One security role, keyed by RoleID, with its description and its user links.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Sec_Roles : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Serialization skips this delegate, so a deserialized role starts with no subscribers.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _roleID;
		private string _description;
		private IList<Sec_UsersRoles> _sec_UsersRoles;
		#endregion

		#region Constructors

		public Sec_Roles()
		{
		}

		/// <summary>
		/// Sets the key directly, so no PropertyChanged is raised.
		/// </summary>
		public Sec_Roles(string pRoleID)
		{
			_roleID = pRoleID;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key.
		/// </remarks>
		public virtual string RoleID
		{
			get { return _roleID; }
			set
			{
				if (_roleID != value)
				{
					_roleID = value;
					OnPropertyChanged("RoleID");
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

		/// <summary>
		/// The getter never returns null: after a null assignment it creates a fresh empty list on
		/// the next read. Changes to the list raise no event.
		/// </summary>
		[GenWise(RelationID="1e3d4d40-2b7b-4512-94bf-0b266d006aa6", CollectionOfType=typeof(Sec_UsersRoles))]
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

			Error e = ValidateRoleIDIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateRoleIDIsRequired()
		{
			// A whitespace-only RoleID passes, because only null and empty are rejected.
			if (string.IsNullOrEmpty(this.RoleID))
			{
				Error error = new Error();
				error.ErrorMessage = "RoleID is required and therefore must have a value.";
				return error;
			}

			return null;
		}
		#endregion

		#region Events

		/// <summary>
		/// Subscribers go into the protected field that serialization skips and that
		/// OnPropertyChanged checks for null.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
	}
}
