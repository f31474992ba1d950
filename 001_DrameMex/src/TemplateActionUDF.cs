using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// Links a template action to a user defined field, keyed by the action code, the file
	/// prefix and the field name.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class TemplateActionUDF : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _actioncode;
		private string _fileprefix;
		private string _fieldname;
		private TemplateActions _templateActions;
		private SystemUserDefinedFields _systemUserDefinedFields;
		#endregion

		#region Constructors

		public TemplateActionUDF()
		{
		}

		public TemplateActionUDF(string pActioncode, string pFileprefix, string pFieldname)
		{
			_actioncode = pActioncode;
			_fileprefix = pFileprefix;
			_fieldname = pFieldname;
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
		/// Key part, char(5); with Fieldname the link to SystemUserDefinedFields.
		/// </remarks>
		public virtual string Fileprefix
		{
			get { return _fileprefix; }
			set
			{
				if (_fileprefix != value)
				{
					_systemUserDefinedFields = null;
					_fileprefix = value;
					OnPropertyChanged("Fileprefix");
				}
			}
		}

		/// <remarks>
		/// Key part, char(30).
		/// </remarks>
		public virtual string Fieldname
		{
			get { return _fieldname; }
			set
			{
				if (_fieldname != value)
				{
					_systemUserDefinedFields = null;
					_fieldname = value;
					OnPropertyChanged("Fieldname");
				}
			}
		}

		[GenWise(RelationID="61812288-b3a2-4fc8-b997-9c618184f907")]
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

		[GenWise(RelationID="49b72f6e-844c-4bf0-8707-a341978eed65")]
		public virtual SystemUserDefinedFields SystemUserDefinedFields
		{
			get
			{
				if (_systemUserDefinedFields == null)
				{
					// The lookup needs both key parts of the field.
					if (!string.IsNullOrEmpty(_fileprefix) && !string.IsNullOrEmpty(_fieldname))
					{
						_systemUserDefinedFields = new SystemUserDefinedFieldsFactory().Fetch(_fileprefix, _fieldname);
					}
				}
				return _systemUserDefinedFields;
			}
			set
			{
				if (_systemUserDefinedFields != value)
				{
					// Keeps Fileprefix and Fieldname in step with the field; no change events.
					if (value == null)
					{
						_fileprefix = string.Empty;
						_fieldname = string.Empty;
					}
					else
					{
						_fileprefix = value.Fileprefix;
						_fieldname = value.Fieldname;
					}
					_systemUserDefinedFields = value;
				}
			}
		}

		/// <summary>
		/// Composite key text, e.g. "A1^CAS^FIELD"; null parts are left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string vPk = string.Empty;
				if (Actioncode != null) vPk += Actioncode;
				vPk += "^";
				if (Fileprefix != null) vPk += Fileprefix;
				vPk += "^";
				if (Fieldname != null) vPk += Fieldname;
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
			TemplateActionUDF toCompare = pObject as TemplateActionUDF;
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

			Error e = ValidateActioncodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateFileprefixIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateFieldnameIsRequired();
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

		public virtual Error ValidateFileprefixIsRequired()
		{
			if (string.IsNullOrEmpty(this.Fileprefix))
			{
				Error error = new Error();
				error.ErrorMessage = "Fileprefix is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateFieldnameIsRequired()
		{
			if (string.IsNullOrEmpty(this.Fieldname))
			{
				Error error = new Error();
				error.ErrorMessage = "Fieldname is required and therefore must have a value.";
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
