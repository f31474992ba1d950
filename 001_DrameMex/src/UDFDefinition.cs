/*
 * An entity keyed by two parts, Uvtype and Uvcode, with a short code. Each setter stores a new
 * value and raises PropertyChanged only when the value differs from the old one. VirtualPk joins
 * the two key parts with "^", and both Equals and GetHashCode use it. Validate returns one Error
 * for each missing key part, and IsValid is true only when that list is empty.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One user-defined value definition, keyed by its type and code, with its short code.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class UDFDefinition : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so subscribers do not travel with the entity. A deserialized copy starts
		/// with no listeners.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _uvtype;
		private string _uvcode;
		private string _uvshortcode;
		#endregion

		#region Constructors

		public UDFDefinition()
		{
		}

		/// <summary>
		/// Writes the fields directly, so no PropertyChanged is raised during construction.
		/// </summary>
		public UDFDefinition(string pUvtype, string pUvcode)
		{
			_uvtype = pUvtype;
			_uvcode = pUvcode;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// First part of the primary key, char(3).
		/// </remarks>
		public virtual string Uvtype
		{
			get { return _uvtype; }
			set
			{
				// Assigning an equal string changes nothing and raises no event.
				if (_uvtype != value)
				{
					_uvtype = value;
					OnPropertyChanged("Uvtype");
				}
			}
		}

		/// <remarks>
		/// Second part of the primary key, char(40).
		/// </remarks>
		public virtual string Uvcode
		{
			get { return _uvcode; }
			set
			{
				if (_uvcode != value)
				{
					_uvcode = value;
					OnPropertyChanged("Uvcode");
				}
			}
		}

		/// <remarks>
		/// char(30).
		/// </remarks>
		public virtual string Uvshortcode
		{
			get { return _uvshortcode; }
			set
			{
				if (_uvshortcode != value)
				{
					_uvshortcode = value;
					OnPropertyChanged("Uvshortcode");
				}
			}
		}

		/// <summary>
		/// Composite key text, e.g. "T1^CODE"; null parts are left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				// Null and empty parts give the same text. Uvtype "T1" with Uvcode null or "" both
				// give "T1^", and two null parts give "^".
				string vPk = string.Empty;
				if (Uvtype != null) vPk += Uvtype;
				vPk += "^";
				if (Uvcode != null) vPk += Uvcode;
				return vPk;
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Runs the full validation and builds a new error list on every read.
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
			// The hash follows the current key. If Uvtype or Uvcode changes while the instance is
			// in a hashed collection, it stays stored under its old hash.
			return VirtualPk.GetHashCode();
		}

		/// <summary>
		/// Two instances are equal when their key parts match.
		/// </summary>
		public override bool Equals(object pObject)
		{
			UDFDefinition toCompare = pObject as UDFDefinition;
			if (toCompare == null)
				return false;
			// Uvshortcode is not compared, so two instances that differ only in short code are
			// equal.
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

			// Both checks run whatever the first one returns. The list holds zero, one or two
			// errors, with the Uvtype error first.
			Error e = ValidateUvtypeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateUvcodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateUvtypeIsRequired()
		{
			// An empty string fails just as null does.
			if (string.IsNullOrEmpty(this.Uvtype))
			{
				Error error = new Error();
				error.ErrorMessage = "Uvtype is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateUvcodeIsRequired()
		{
			if (string.IsNullOrEmpty(this.Uvcode))
			{
				Error error = new Error();
				error.ErrorMessage = "Uvcode is required and therefore must have a value.";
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
