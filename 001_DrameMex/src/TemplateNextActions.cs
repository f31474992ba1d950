using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One follow-on action of a template action, keyed by the action code and the next action
	/// code.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class TemplateNextActions : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _action;
		private string _nextaction;
		private TemplateActions _templateActions;
		#endregion

		#region Constructors

		public TemplateNextActions()
		{
		}

		public TemplateNextActions(string pAction, string pNextaction)
		{
			_action = pAction;
			_nextaction = pNextaction;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Key part, char(15); also the link to TemplateActions.
		/// </remarks>
		public virtual string Action
		{
			get { return _action; }
			set
			{
				if (_action != value)
				{
					// Drops the cached action so it reloads by the new code.
					_templateActions = null;
					_action = value;
					OnPropertyChanged("Action");
				}
			}
		}

		/// <remarks>
		/// Key part, char(15).
		/// </remarks>
		public virtual string Nextaction
		{
			get { return _nextaction; }
			set
			{
				if (_nextaction != value)
				{
					_nextaction = value;
					OnPropertyChanged("Nextaction");
				}
			}
		}

		[GenWise(RelationID="2b753444-f392-435a-a395-a0202750659c")]
		public virtual TemplateActions TemplateActions
		{
			get
			{
				if (_templateActions == null)
				{
					if (!string.IsNullOrEmpty(_action))
					{
						_templateActions = new TemplateActionsFactory().Get(_action);
					}
				}
				return _templateActions;
			}
			set
			{
				if (_templateActions != value)
				{
					// Keeps Action in step with the action; no change event is raised.
					if (value == null)
						_action = string.Empty;
					else
						_action = value.Actioncode;
					_templateActions = value;
				}
			}
		}

		/// <summary>
		/// Composite key text, e.g. "A1^A2"; null parts are left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string vPk = string.Empty;
				if (Action != null) vPk += Action;
				vPk += "^";
				if (Nextaction != null) vPk += Nextaction;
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
			TemplateNextActions toCompare = pObject as TemplateNextActions;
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

			Error e = ValidateActionIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateNextactionIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateActionIsRequired()
		{
			if (string.IsNullOrEmpty(this.Action))
			{
				Error error = new Error();
				error.ErrorMessage = "Action is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateNextactionIsRequired()
		{
			if (string.IsNullOrEmpty(this.Nextaction))
			{
				Error error = new Error();
				error.ErrorMessage = "Nextaction is required and therefore must have a value.";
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
