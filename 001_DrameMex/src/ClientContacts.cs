using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One contact of a client, keyed by the client code and the contact's number.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class ClientContacts : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _clcode;
		private short _clnumcontact;
		private Client _client;
		#endregion

		#region Constructors

		public ClientContacts()
		{
		}

		public ClientContacts(string pClcode, short pClnumcontact)
		{
			_clcode = pClcode;
			_clnumcontact = pClnumcontact;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Key part, char(6); the link to Client.
		/// </remarks>
		public virtual string Clcode
		{
			get { return _clcode; }
			set
			{
				if (_clcode != value)
				{
					// Drops the cached client so it reloads by the new code.
					_client = null;
					_clcode = value;
					OnPropertyChanged("Clcode");
				}
			}
		}

		/// <remarks>
		/// Key part, the contact's number within the client.
		/// </remarks>
		public virtual short Clnumcontact
		{
			get { return _clnumcontact; }
			set
			{
				if (_clnumcontact != value)
				{
					_clnumcontact = value;
					OnPropertyChanged("Clnumcontact");
				}
			}
		}

		[GenWise(RelationID="b74a6934-9673-4b88-9647-2ea37a2667af")]
		public virtual Client Client
		{
			get
			{
				if (_client == null)
				{
					if (!string.IsNullOrEmpty(_clcode))
					{
						_client = new ClientFactory().Get(_clcode);
					}
				}
				return _client;
			}
			set
			{
				if (_client != value)
				{
					// Keeps Clcode in step with the client; no change event is raised.
					if (value == null)
						_clcode = string.Empty;
					else
						_clcode = value.Clcode;
					_client = value;
				}
			}
		}

		/// <summary>
		/// Composite key text as FetchVirtual reads it, e.g. "C1^3"; a null code is left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string vPk = string.Empty;
				if (Clcode != null) vPk += Clcode;
				vPk += "^";
				vPk += Clnumcontact.ToString();
				return vPk;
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

		#region GetHashCode and Equals

		/// <summary>
		/// Hashes the key parts joined with "^".
		/// </summary>
		public override int GetHashCode()
		{
			return VirtualPk.GetHashCode();
		}

		/// <summary>
		/// Two instances are equal when their key parts match.
		/// </summary>
		public override bool Equals(object pObject)
		{
			ClientContacts toCompare = pObject as ClientContacts;
			if (toCompare == null)
				return false;
			return toCompare.VirtualPk == VirtualPk;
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

			Error e = ValidateCLCODEIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateCLNUMCONTACTIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateCLCODEIsRequired()
		{
			if (string.IsNullOrEmpty(this.Clcode))
			{
				Error error = new Error();
				error.ErrorMessage = "CLCODE is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateCLNUMCONTACTIsRequired()
		{
			if (this.Clnumcontact.Equals((short)0))
			{
				Error error = new Error();
				error.ErrorMessage = "CLNUMCONTACT is required and therefore must have a value.";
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
