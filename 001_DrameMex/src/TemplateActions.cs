/*
 * Models one template action row and its six child collections. Every property and method is
 * virtual. The scalar setters raise PropertyChanged only on a real change, and the collection
 * properties never hand out null. TemplateActionCommands and TemplateActionUDF reach back to this
 * class by Actioncode through TemplateActionsFactory, and they copy Actioncode from it when an
 * instance is assigned to them. Validate, and IsValid which runs it, check only that Actioncode is
 * set. Equals is not overridden, so identity is by reference, which is also what the children's
 * setters compare.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One action of the case templates, keyed by its action code, with the diary entries,
	/// UDFs, work types, commands, documents and next actions that hang off it.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class TemplateActions : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _actioncode;
		private string _desc;
		private string _milestonetype;
		private string _status;
		private string _acttype;
		private string _wktcode;
		/// <summary>
		/// Null until first read: each collection getter below swaps in an empty List on demand.
		/// </summary>
		private IList<Diary> _diaries;
		private IList<TemplateActionUDF> _templateActionUDFs;
		private IList<ActionWorkTypes> _actionWorkTypes;
		private IList<TemplateActionCommands> _templateActionCommands;
		private IList<TemplateActionDcouments> _templateActionDcouments;
		private IList<TemplateNextActions> _templateNextActions;
		#endregion

		#region Constructors

		public TemplateActions()
		{
		}

		public TemplateActions(string pActioncode)
		{
			_actioncode = pActioncode;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(15).
		/// </remarks>
		public virtual string Actioncode
		{
			get { return _actioncode; }
			set
			{
				// Changing the key here does not rewrite the Actioncode copies held by children
				// already in the collections, so they keep pointing at the old code.
				if (_actioncode != value)
				{
					_actioncode = value;
					OnPropertyChanged("Actioncode");
				}
			}
		}

		/// <remarks>
		/// Column "Desc" (a reserved word, quoted in the mapping).
		/// </remarks>
		public virtual string Desc
		{
			get { return _desc; }
			set
			{
				if (_desc != value)
				{
					_desc = value;
					OnPropertyChanged("Desc");
				}
			}
		}

		public virtual string Milestonetype
		{
			get { return _milestonetype; }
			set
			{
				if (_milestonetype != value)
				{
					_milestonetype = value;
					OnPropertyChanged("Milestonetype");
				}
			}
		}

		public virtual string Status
		{
			get { return _status; }
			set
			{
				if (_status != value)
				{
					_status = value;
					OnPropertyChanged("Status");
				}
			}
		}

		public virtual string Acttype
		{
			get { return _acttype; }
			set
			{
				if (_acttype != value)
				{
					_acttype = value;
					OnPropertyChanged("Acttype");
				}
			}
		}

		/// <remarks>
		/// Template (work type) code, char(4).
		/// </remarks>
		public virtual string Wktcode
		{
			get { return _wktcode; }
			set
			{
				if (_wktcode != value)
				{
					_wktcode = value;
					OnPropertyChanged("Wktcode");
				}
			}
		}

		[GenWise(RelationID="6bd9ec5a-7ebe-44f7-bd98-91799b7b28f2", CollectionOfType=typeof(Diary))]
		public virtual IList<Diary> Diaries
		{
			get
			{
				// Lazily creates an empty list so callers can Add without a null check; after the
				// setter is given null, the next read makes a new empty list rather than returning
				// null.
				if (_diaries == null)
					_diaries = new List<Diary>();
				return _diaries;
			}
			set
			{
				// Replaces the list reference itself and raises no PropertyChanged, unlike the
				// scalar setters.
				if (_diaries != value)
					_diaries = value;
			}
		}

		/// <summary>
		/// Same RelationID as TemplateActionUDF.TemplateActions, the property on the child that
		/// points back here.
		/// </summary>
		[GenWise(RelationID="61812288-b3a2-4fc8-b997-9c618184f907", CollectionOfType=typeof(TemplateActionUDF))]
		public virtual IList<TemplateActionUDF> TemplateActionUDFs
		{
			get
			{
				if (_templateActionUDFs == null)
					_templateActionUDFs = new List<TemplateActionUDF>();
				return _templateActionUDFs;
			}
			set
			{
				if (_templateActionUDFs != value)
					_templateActionUDFs = value;
			}
		}

		[GenWise(RelationID="d463afb6-79f5-4dc1-9dd5-dbd0ff7f2ac0", CollectionOfType=typeof(ActionWorkTypes))]
		public virtual IList<ActionWorkTypes> ActionWorkTypes
		{
			get
			{
				if (_actionWorkTypes == null)
					_actionWorkTypes = new List<ActionWorkTypes>();
				return _actionWorkTypes;
			}
			set
			{
				if (_actionWorkTypes != value)
					_actionWorkTypes = value;
			}
		}

		/// <summary>
		/// Same RelationID as TemplateActionCommands.TemplateActions; entries keep the order they
		/// were added or loaded in, and nothing here sorts them by their Order key.
		/// </summary>
		[GenWise(RelationID="38fda1d7-7616-46b4-8374-800f2d2ac160", CollectionOfType=typeof(TemplateActionCommands))]
		public virtual IList<TemplateActionCommands> TemplateActionCommands
		{
			get
			{
				if (_templateActionCommands == null)
					_templateActionCommands = new List<TemplateActionCommands>();
				return _templateActionCommands;
			}
			set
			{
				if (_templateActionCommands != value)
					_templateActionCommands = value;
			}
		}

		[GenWise(RelationID="7cbb058d-0180-4f63-9cd4-6f570bbf6da9", CollectionOfType=typeof(TemplateActionDcouments))]
		public virtual IList<TemplateActionDcouments> TemplateActionDcouments
		{
			get
			{
				if (_templateActionDcouments == null)
					_templateActionDcouments = new List<TemplateActionDcouments>();
				return _templateActionDcouments;
			}
			set
			{
				if (_templateActionDcouments != value)
					_templateActionDcouments = value;
			}
		}

		[GenWise(RelationID="2b753444-f392-435a-a395-a0202750659c", CollectionOfType=typeof(TemplateNextActions))]
		public virtual IList<TemplateNextActions> TemplateNextActions
		{
			get
			{
				if (_templateNextActions == null)
					_templateNextActions = new List<TemplateNextActions>();
				return _templateNextActions;
			}
			set
			{
				if (_templateNextActions != value)
					_templateNextActions = value;
			}
		}

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Validate returns an empty list, never null, when nothing fails, so reading Count
				// is always possible here.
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

			Error e = ValidateActioncodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateActioncodeIsRequired()
		{
			// Only the key is checked; Desc, Status, Wktcode and the other scalars may be null or
			// empty and still pass.
			if (string.IsNullOrEmpty(this.Actioncode))
			{
				Error error = new Error();
				error.ErrorMessage = "Actioncode is required and therefore must have a value.";
				return error;
			}

			return null;
		}
		#endregion

		#region Events

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Forwards to the protected field, so a subclass can raise the event directly through
			// _propertyChanged.
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion
	}
}
