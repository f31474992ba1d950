using System;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One "new instruction" web form: the defaults it gives the new matter (department, work
	/// type, handler, team, template, first action and fee earner), its fields, its associate
	/// blocks and the rules run on save.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class WebForms : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private int _formId;
		private string _formName;
		private string _casePlanCode;
		private string _department;
		private string _workType;
		private string _handler;
		private string _team;
		private string _templateCode;
		private string _initialActionCode;
		private string _feCode;
		private string _requestAction;
		private IList<WebAssociates> _webAssociates;
		private IList<WebFields> _webFields;
		private IList<WebForms_Action> _webForms_Actions;
		private Handlers _handlers;
		private Templates _templates;
		private WorkTypes _workTypes;
		#endregion

		#region Constructors

		public WebForms()
		{
			// int.MinValue marks an unsaved row; the database assigns the id.
			_formId = int.MinValue;
		}

		public WebForms(int pFormId)
		{
			_formId = pFormId;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, assigned by the database.
		/// </remarks>
		public virtual int FormId
		{
			get { return _formId; }
		}

		public virtual string FormName
		{
			get { return _formName; }
			set
			{
				if (_formName != value)
				{
					_formName = value;
					OnPropertyChanged("FormName");
				}
			}
		}

		public virtual string CasePlanCode
		{
			get { return _casePlanCode; }
			set
			{
				if (_casePlanCode != value)
				{
					_casePlanCode = value;
					OnPropertyChanged("CasePlanCode");
				}
			}
		}

		/// <remarks>
		/// Copied into the new matter's Dept.
		/// </remarks>
		public virtual string Department
		{
			get { return _department; }
			set
			{
				if (_department != value)
				{
					_department = value;
					OnPropertyChanged("Department");
				}
			}
		}

		/// <remarks>
		/// Work type code (WorkTypes.Code), copied into the new matter's WType.
		/// </remarks>
		public virtual string WorkType
		{
			get
			{
				// The code is taken from the loaded WorkTypes record when one exists.
				if (this.WorkTypes != null)
				{
					_workType = this.WorkTypes.Code;
				}
				return _workType;
			}
			set
			{
				if (_workType != value)
				{
					// Drops the cached work type so it reloads by the new code.
					_workTypes = null;
					_workType = value;
					OnPropertyChanged("WorkType");
				}
			}
		}

		/// <remarks>
		/// Handler code (Handlers.Code) of the first diary entry.
		/// </remarks>
		public virtual string Handler
		{
			get
			{
				if (this.Handlers != null)
				{
					_handler = this.Handlers.Code;
				}
				return _handler;
			}
			set
			{
				if (_handler != value)
				{
					// Drops the cached handler so it reloads by the new code.
					_handlers = null;
					_handler = value;
					OnPropertyChanged("Handler");
				}
			}
		}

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

		/// <remarks>
		/// Template code (Templates.Wkcode), copied into the new case's Cswktcode.
		/// </remarks>
		public virtual string TemplateCode
		{
			get
			{
				if (this.Templates != null)
				{
					_templateCode = this.Templates.Wkcode;
				}
				return _templateCode;
			}
			set
			{
				if (_templateCode != value)
				{
					// Drops the cached template so it reloads by the new code.
					_templates = null;
					_templateCode = value;
					OnPropertyChanged("TemplateCode");
				}
			}
		}

		/// <remarks>
		/// Action code of the first diary entry.
		/// </remarks>
		public virtual string InitialActionCode
		{
			get { return _initialActionCode; }
			set
			{
				if (_initialActionCode != value)
				{
					_initialActionCode = value;
					OnPropertyChanged("InitialActionCode");
				}
			}
		}

		public virtual string FeCode
		{
			get { return _feCode; }
			set
			{
				if (_feCode != value)
				{
					_feCode = value;
					OnPropertyChanged("FeCode");
				}
			}
		}

		public virtual string RequestAction
		{
			get { return _requestAction; }
			set
			{
				if (_requestAction != value)
				{
					_requestAction = value;
					OnPropertyChanged("RequestAction");
				}
			}
		}

		[GenWise(RelationID="ac34d17e-b781-4b37-8c39-c8556f0c4d8d", CollectionOfType=typeof(WebAssociates))]
		public virtual IList<WebAssociates> WebAssociates
		{
			get
			{
				// Created lazily, so callers never get a null list.
				if (_webAssociates == null)
					_webAssociates = new List<WebAssociates>();
				return _webAssociates;
			}
			set
			{
				if (_webAssociates != value)
					_webAssociates = value;
			}
		}

		[GenWise(RelationID="c9e97508-28fb-4126-9265-3689927d0a2d", CollectionOfType=typeof(WebFields))]
		public virtual IList<WebFields> WebFields
		{
			get
			{
				if (_webFields == null)
					_webFields = new List<WebFields>();
				return _webFields;
			}
			set
			{
				if (_webFields != value)
					_webFields = value;
			}
		}

		[GenWise(RelationID="a94e8e23-8f91-428b-9bbb-6f44620da100", CollectionOfType=typeof(WebForms_Action))]
		public virtual IList<WebForms_Action> WebForms_Actions
		{
			get
			{
				if (_webForms_Actions == null)
					_webForms_Actions = new List<WebForms_Action>();
				return _webForms_Actions;
			}
			set
			{
				if (_webForms_Actions != value)
					_webForms_Actions = value;
			}
		}

		[GenWise(RelationID="0e1aca36-fe55-4395-99a6-dc1023e76a86")]
		public virtual Handlers Handlers
		{
			get
			{
				if (_handlers == null)
				{
					if (!string.IsNullOrEmpty(_handler))
					{
						_handlers = new HandlersFactory().Get(_handler);
					}
				}
				return _handlers;
			}
			set
			{
				if (_handlers != value)
				{
					// Keeps Handler in step with the handler; no change event is raised.
					if (value == null)
						_handler = string.Empty;
					else
						_handler = value.Code;
					_handlers = value;
				}
			}
		}

		[GenWise(RelationID="9e5be012-21dc-44cb-b841-0ff9ce1ac40d")]
		public virtual Templates Templates
		{
			get
			{
				if (_templates == null)
				{
					if (!string.IsNullOrEmpty(_templateCode))
					{
						_templates = new TemplatesFactory().Get(_templateCode);
					}
				}
				return _templates;
			}
			set
			{
				if (_templates != value)
				{
					// Keeps TemplateCode in step with the template; no change event is raised.
					if (value == null)
						_templateCode = string.Empty;
					else
						_templateCode = value.Wkcode;
					_templates = value;
				}
			}
		}

		[GenWise(RelationID="53558986-15fc-4ea4-b0b7-74f5ca569e36")]
		public virtual WorkTypes WorkTypes
		{
			get
			{
				if (_workTypes == null)
				{
					if (!string.IsNullOrEmpty(_workType))
					{
						_workTypes = new WorkTypesFactory().Get(_workType);
					}
				}
				return _workTypes;
			}
			set
			{
				if (_workTypes != value)
				{
					// Keeps WorkType in step with the work type; no change event is raised.
					if (value == null)
						_workType = string.Empty;
					else
						_workType = value.Code;
					_workTypes = value;
				}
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

		#region Protected Functions

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}

		#endregion

		#region Validate Functions

		/// <summary>
		/// The key is assigned by the database, so only the required columns are checked.
		/// </summary>
		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			Error e = ValidateFormNameIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateCasePlanCodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateTeamIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateInitialActionCodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateFormNameIsRequired()
		{
			if (string.IsNullOrEmpty(this.FormName))
			{
				Error error = new Error();
				error.ErrorMessage = "FormName is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateCasePlanCodeIsRequired()
		{
			if (string.IsNullOrEmpty(this.CasePlanCode))
			{
				Error error = new Error();
				error.ErrorMessage = "CasePlanCode is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateTeamIsRequired()
		{
			if (string.IsNullOrEmpty(this.Team))
			{
				Error error = new Error();
				error.ErrorMessage = "Team is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateInitialActionCodeIsRequired()
		{
			if (string.IsNullOrEmpty(this.InitialActionCode))
			{
				Error error = new Error();
				error.ErrorMessage = "InitialActionCode is required and therefore must have a value.";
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
