using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One command of a template action, keyed by the action code and its order.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class TemplateActionCommands : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _actioncode;
		private decimal _order;
		private TemplateActions _templateActions;
		#endregion

		#region Constructors

		public TemplateActionCommands()
		{
		}

		public TemplateActionCommands(string pActioncode, decimal pOrder)
		{
			_actioncode = pActioncode;
			_order = pOrder;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Key part, char(15); also the link to TemplateActions.
		/// </remarks>
		public virtual string Actioncode
		{
			get { return _actioncode; }
			set
			{
				if (_actioncode != value)
				{
					// Drops the cached action so it reloads by the new code.
					_templateActions = null;
					_actioncode = value;
					OnPropertyChanged("Actioncode");
				}
			}
		}

		/// <remarks>
		/// Key part. Column "Order" (a reserved word, quoted in the mapping).
		/// </remarks>
		public virtual decimal Order
		{
			get { return _order; }
			set
			{
				if (_order != value)
				{
					_order = value;
					OnPropertyChanged("Order");
				}
			}
		}

		[GenWise(RelationID="38fda1d7-7616-46b4-8374-800f2d2ac160")]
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
					// Keeps Actioncode in step with the action; no change event is raised.
					if (value == null)
						_actioncode = string.Empty;
					else
						_actioncode = value.Actioncode;
					_templateActions = value;
				}
			}
		}

		/// <summary>
		/// Composite key text, e.g. "A1^3"; a null action code is left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string vPk = string.Empty;
				if (Actioncode != null) vPk += Actioncode;
				vPk += "^";
				vPk += Order.ToString();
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
		/// Hashes the key parts; decimal hashing ignores trailing zeros (1.0 and 1 hash alike).
		/// </summary>
		public override int GetHashCode()
		{
			int hash = (Actioncode == null) ? 0 : Actioncode.GetHashCode();
			return hash ^ Order.GetHashCode();
		}

		/// <summary>
		/// Two instances are equal when their key parts match.
		/// </summary>
		public override bool Equals(object pObject)
		{
			TemplateActionCommands toCompare = pObject as TemplateActionCommands;
			if (toCompare == null)
				return false;
			return toCompare.Actioncode == Actioncode && toCompare.Order == Order;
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

			Error e = ValidateActioncodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateOrderIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateActioncodeIsRequired()
		{
			if (string.IsNullOrEmpty(this.Actioncode))
			{
				Error error = new Error();
				error.ErrorMessage = "Actioncode is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		/// <summary>
		/// As for the siblings' numeric keys, zero counts as missing.
		/// </summary>
		public virtual Error ValidateOrderIsRequired()
		{
			if (this.Order.Equals(0m))
			{
				Error error = new Error();
				error.ErrorMessage = "Order is required and therefore must have a value.";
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
