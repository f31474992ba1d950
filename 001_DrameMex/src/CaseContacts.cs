/*
 * Holds one case-contact row: a key made of case code, contact type and contact number, plus the
 * associate's name code, a publish flag and an assigned-contact number. Scalar setters raise
 * PropertyChanged only on a real change and drop any cached related object that the changed code
 * points to. The related-object getters load that object through a new factory on first use, and
 * their setters rewrite the code field without raising an event. Equality and hashing both go
 * through VirtualPk, and Validate checks that the three key parts are set.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// Links a case to one of its associates (a CaseAssociatesNames row), keyed by the case code,
	/// the contact type and the contact's number within that type.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class CaseContacts : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so a deserialized instance has no subscribers and raises nothing until
		/// handlers are added again.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _casecode;
		private string _contype;
		private short _connum;
		private string _namecode;
		private string _publish;
		private decimal? _assignedContact;
		private Matters _matters;
		private CaseMaster _caseMaster;
		private CaseAssociatesNames _caseAssociatesNames;
		private AssociateTypes _associateTypes;
		#endregion

		#region Constructors

		public CaseContacts()
		{
		}

		public CaseContacts(string pCasecode, string pContype, short pConnum)
		{
			_casecode = pCasecode;
			_contype = pContype;
			_connum = pConnum;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Key part, char(11); the link to Matters (Code) and to CaseMaster (Cscode).
		/// </remarks>
		public virtual string Casecode
		{
			get { return _casecode; }
			set
			{
				// Both Matters and CaseMaster are looked up by this code, so both caches are
				// dropped and reload on their next access.
				if (_casecode != value)
				{
					_matters = null;
					_caseMaster = null;
					_casecode = value;
					OnPropertyChanged("Casecode");
				}
			}
		}

		/// <remarks>
		/// Key part, char(12), the contact type; the link to AssociateTypes.
		/// </remarks>
		public virtual string Contype
		{
			get { return _contype; }
			set
			{
				// Drops the cached AssociateTypes so the next read loads the type for the new
				// code.
				if (_contype != value)
				{
					_associateTypes = null;
					_contype = value;
					OnPropertyChanged("Contype");
				}
			}
		}

		/// <remarks>
		/// Key part, the number of the contact within its type (1, 2, ...).
		/// </remarks>
		public virtual short Connum
		{
			get { return _connum; }
			set
			{
				if (_connum != value)
				{
					_connum = value;
					OnPropertyChanged("Connum");
				}
			}
		}

		/// <remarks>
		/// char(6), the link to CaseAssociatesNames.
		/// </remarks>
		public virtual string Namecode
		{
			get { return _namecode; }
			set
			{
				// Drops the cached CaseAssociatesNames so the next read loads the associate for
				// the new code.
				if (_namecode != value)
				{
					_caseAssociatesNames = null;
					_namecode = value;
					OnPropertyChanged("Namecode");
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

		public virtual decimal? AssignedContact
		{
			get { return _assignedContact; }
			set
			{
				if (_assignedContact != value)
				{
					_assignedContact = value;
					OnPropertyChanged("AssignedContact");
				}
			}
		}

		[GenWise(RelationID="3ce68c7e-54f1-4f55-8d57-7e1a54375054")]
		public virtual Matters Matters
		{
			get
			{
				// Loaded once through a new MattersFactory. With an empty code it returns null,
				// and a null result is looked up again on every read.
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

		[GenWise(RelationID="9e1f2c47-93f2-48f0-af65-b29778bf4ee0")]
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
					// A null value sets the code to an empty string rather than null, and the
					// case-code check in Validate then rejects it.
					if (value == null)
						_casecode = string.Empty;
					else
						_casecode = value.Cscode;
					_caseMaster = value;
				}
			}
		}

		[GenWise(RelationID="703780bf-19e7-4251-81a3-daaf1510b81e")]
		public virtual CaseAssociatesNames CaseAssociatesNames
		{
			get
			{
				if (_caseAssociatesNames == null)
				{
					if (!string.IsNullOrEmpty(_namecode))
					{
						_caseAssociatesNames = new CaseAssociatesNamesFactory().Get(_namecode);
					}
				}
				return _caseAssociatesNames;
			}
			set
			{
				if (_caseAssociatesNames != value)
				{
					// The name code is kept in step here without raising a change event.
					if (value == null)
						_namecode = string.Empty;
					else
						_namecode = value.Code;
					_caseAssociatesNames = value;
				}
			}
		}

		[GenWise(RelationID="48b4fae9-6fc9-48a8-a996-392ee82bf11a")]
		public virtual AssociateTypes AssociateTypes
		{
			get
			{
				if (_associateTypes == null)
				{
					if (!string.IsNullOrEmpty(_contype))
					{
						_associateTypes = new AssociateTypesFactory().Get(_contype);
					}
				}
				return _associateTypes;
			}
			set
			{
				if (_associateTypes != value)
				{
					if (value == null)
						_contype = string.Empty;
					else
						_contype = value.Code;
					_associateTypes = value;
				}
			}
		}

		/// <summary>
		/// Composite key text as FetchVirtual reads it, e.g. "C1^PLAINTIFF^3"; null parts are
		/// left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string vPk = string.Empty;
				// Connum always contributes, so an instance with nothing set gives ^^0.
				if (Casecode != null) vPk += Casecode;
				vPk += "^";
				if (Contype != null) vPk += Contype;
				vPk += "^";
				vPk += Connum.ToString();
				return vPk;
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Runs the whole validation on every read.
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
			// The hash follows the key, so changing a key part while the instance sits in a hash
			// set or dictionary makes it unreachable there.
			return VirtualPk.GetHashCode();
		}

		/// <summary>
		/// Two instances are equal when their key parts match.
		/// </summary>
		public override bool Equals(object pObject)
		{
			// Accepts CaseContacts subclasses as well. Two instances with no key set compare
			// equal, because both give ^^0.
			CaseContacts toCompare = pObject as CaseContacts;
			if (toCompare == null)
				return false;
			return toCompare.VirtualPk == VirtualPk;
		}

		#endregion

		#region Protected Functions

		/// <summary>
		/// Only the scalar setters call this; the relation setters change their code fields without
		/// an event.
		/// </summary>
		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}

		#endregion

		#region Validate Functions

		public virtual List<Error> Validate()
		{
			// Collects every failing check instead of stopping at the first, so an empty list
			// means valid.
			List<Error> errors = new List<Error>();

			Error e = ValidateCASECODEIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateCONTYPEIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateCONNUMIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateCASECODEIsRequired()
		{
			if (string.IsNullOrEmpty(this.Casecode))
			{
				Error error = new Error();
				error.ErrorMessage = "CASECODE is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateCONTYPEIsRequired()
		{
			if (string.IsNullOrEmpty(this.Contype))
			{
				Error error = new Error();
				error.ErrorMessage = "CONTYPE is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateCONNUMIsRequired()
		{
			// Zero counts as missing, while negative numbers pass.
			if (this.Connum.Equals((short)0))
			{
				Error error = new Error();
				error.ErrorMessage = "CONNUM is required and therefore must have a value.";
				return error;
			}

			return null;
		}
		#endregion

		#region Events

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Handlers go straight onto the non-serialized backing field.
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
	}
}
