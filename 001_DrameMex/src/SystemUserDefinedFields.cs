using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// SystemUserDefinedFields object for NHibernate.
	/// This is a Data source entity and contains the property definition
	/// for NHibernate for the creation of datasource entities.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity = true)]
	public class SystemUserDefinedFields : IValidatable, INotifyPropertyChanged
	{
		#region Declarations

		/// <summary>
		/// Handlers are not serialized, so a deserialized instance has no subscribers until they
		/// attach again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		private string _fileprefix;
		private string _fieldname;
		private string _type;
		private string _prompt;
		private decimal? _length;
		private decimal? _decmial;
		private string _format;
		private string _initialvalue;
		private string _calcinitialvalue;
		private string _overrideinitialvalue;
		private string _required;
		private string _validation;
		private decimal? _low;
		private decimal? _high;
		private string _systemfield;
		private decimal? _top;
		private decimal? _left;
		private decimal? _height;
		private decimal? _width;
		private string _font;
		private string _visible;
		private string _enabled;
		private string _readonly;
		private string _multiline;
		private string _actualname;
		/// <summary>
		/// Stored as a nullable byte, which allows 0 to 255 or no value.
		/// </summary>
		private byte? _common;
		private IList<CaseUDFAnswers> _caseUDFAnswers;
		private IList<TemplateActionUDF> _templateActionUDFs;
		private IList<UDFTemplatesWorkTypes> _uDFTemplatesWorkTypes;
		private IList<WebFields> _webFields;
		private IList<WebAssociatesFields> _webAssociatesFields;
		private SystemFiles _systemFiles;

		#endregion

		#region Public Virtual Properties

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.FILEPREFIX
		/// </summary>
		public virtual string Fileprefix
		{
			get { return _fileprefix; }
			set
			{
				// The event fires only when the value really changes. String comparison is by
				// value, so assigning an equal string stays silent.
				if (_fileprefix != value)
				{
					_systemFiles = null;
					_fileprefix = value;
					OnPropertyChanged("Fileprefix");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.FIELDNAME
		/// </summary>
		public virtual string Fieldname
		{
			get { return _fieldname; }
			set
			{
				if (_fieldname != value)
				{
					_fieldname = value;
					OnPropertyChanged("Fieldname");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.TYPE
		/// </summary>
		public virtual string Type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
					OnPropertyChanged("Type");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.PROMPT
		/// </summary>
		public virtual string Prompt
		{
			get { return _prompt; }
			set
			{
				if (_prompt != value)
				{
					_prompt = value;
					OnPropertyChanged("Prompt");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.LENGTH_
		/// </summary>
		public virtual decimal? Length
		{
			get { return _length; }
			set
			{
				// Nullable comparison treats null as different from any number, so going from null
				// to 0 raises the event.
				if (_length != value)
				{
					_length = value;
					OnPropertyChanged("Length");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.DECMIAL
		/// </summary>
		public virtual decimal? Decmial
		{
			get { return _decmial; }
			set
			{
				if (_decmial != value)
				{
					_decmial = value;
					OnPropertyChanged("Decmial");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.FORMAT
		/// </summary>
		public virtual string Format
		{
			get { return _format; }
			set
			{
				if (_format != value)
				{
					_format = value;
					OnPropertyChanged("Format");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.INITIALVALUE
		/// </summary>
		public virtual string Initialvalue
		{
			get { return _initialvalue; }
			set
			{
				if (_initialvalue != value)
				{
					_initialvalue = value;
					OnPropertyChanged("Initialvalue");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.CALCINITIALVALUE
		/// </summary>
		public virtual string Calcinitialvalue
		{
			get { return _calcinitialvalue; }
			set
			{
				if (_calcinitialvalue != value)
				{
					_calcinitialvalue = value;
					OnPropertyChanged("Calcinitialvalue");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.OVERRIDEINITIALVALUE
		/// </summary>
		public virtual string Overrideinitialvalue
		{
			get { return _overrideinitialvalue; }
			set
			{
				if (_overrideinitialvalue != value)
				{
					_overrideinitialvalue = value;
					OnPropertyChanged("Overrideinitialvalue");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.REQUIRED
		/// </summary>
		public virtual string Required
		{
			get { return _required; }
			set
			{
				if (_required != value)
				{
					_required = value;
					OnPropertyChanged("Required");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.VALIDATION
		/// </summary>
		public virtual string Validation
		{
			get { return _validation; }
			set
			{
				if (_validation != value)
				{
					_validation = value;
					OnPropertyChanged("Validation");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.LOW
		/// </summary>
		public virtual decimal? Low
		{
			get { return _low; }
			set
			{
				if (_low != value)
				{
					_low = value;
					OnPropertyChanged("Low");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.HIGH
		/// </summary>
		public virtual decimal? High
		{
			get { return _high; }
			set
			{
				if (_high != value)
				{
					_high = value;
					OnPropertyChanged("High");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.SYSTEMFIELD
		/// </summary>
		public virtual string Systemfield
		{
			get { return _systemfield; }
			set
			{
				if (_systemfield != value)
				{
					_systemfield = value;
					OnPropertyChanged("Systemfield");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.TOP
		/// </summary>
		public virtual decimal? Top
		{
			get { return _top; }
			set
			{
				if (_top != value)
				{
					_top = value;
					OnPropertyChanged("Top");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.LEFT_
		/// </summary>
		public virtual decimal? Left
		{
			get { return _left; }
			set
			{
				if (_left != value)
				{
					_left = value;
					OnPropertyChanged("Left");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.HEIGHT
		/// </summary>
		public virtual decimal? Height
		{
			get { return _height; }
			set
			{
				if (_height != value)
				{
					_height = value;
					OnPropertyChanged("Height");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.WIDTH
		/// </summary>
		public virtual decimal? Width
		{
			get { return _width; }
			set
			{
				if (_width != value)
				{
					_width = value;
					OnPropertyChanged("Width");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.FONT
		/// </summary>
		public virtual string Font
		{
			get { return _font; }
			set
			{
				if (_font != value)
				{
					_font = value;
					OnPropertyChanged("Font");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.VISIBLE
		/// </summary>
		public virtual string Visible
		{
			get { return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					OnPropertyChanged("Visible");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.ENABLED
		/// </summary>
		public virtual string Enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					OnPropertyChanged("Enabled");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.READONLY
		/// </summary>
		public virtual string Readonly
		{
			get { return _readonly; }
			set
			{
				if (_readonly != value)
				{
					_readonly = value;
					OnPropertyChanged("Readonly");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.MULTILINE
		/// </summary>
		public virtual string Multiline
		{
			get { return _multiline; }
			set
			{
				if (_multiline != value)
				{
					_multiline = value;
					OnPropertyChanged("Multiline");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.ACTUALNAME
		/// </summary>
		public virtual string Actualname
		{
			get { return _actualname; }
			set
			{
				if (_actualname != value)
				{
					_actualname = value;
					OnPropertyChanged("Actualname");
				}
			}
		}

		/// <summary>
		/// This property maps to the database table's column SystemUserDefinedFields.COMMON
		/// </summary>
		public virtual byte? Common
		{
			get { return _common; }
			set
			{
				if (_common != value)
				{
					_common = value;
					OnPropertyChanged("Common");
				}
			}
		}

		/// <summary>
		/// This property holds the One to Many relationship of the CaseUDFAnswers to this SystemUserDefinedFields.
		/// </summary>
		[GenWise(RelationID = "368b2bf0-dc9d-4e98-8baa-64f38d2ecd12", CollectionOfType = typeof(CaseUDFAnswers))]
		public virtual IList<CaseUDFAnswers> CaseUDFAnswers
		{
			get
			{
				// The list is created on first read, so callers never get null. Assigning null
				// through the setter is undone by the next get, which returns a fresh empty list.
				if (_caseUDFAnswers == null)
					_caseUDFAnswers = new List<CaseUDFAnswers>();

				return _caseUDFAnswers;
			}
			set
			{
				// Swapping the whole list raises no change event. Only a different reference is
				// stored.
				if (!ReferenceEquals(_caseUDFAnswers, value))
				{
					_caseUDFAnswers = value;
				}
			}
		}

		/// <summary>
		/// This property holds the One to Many relationship of the TemplateActionUDF to this SystemUserDefinedFields.
		/// </summary>
		[GenWise(RelationID = "49b72f6e-844c-4bf0-8707-a341978eed65", CollectionOfType = typeof(TemplateActionUDF))]
		public virtual IList<TemplateActionUDF> TemplateActionUDFs
		{
			get
			{
				// The list is created on first read, so callers never get null. A null assignment
				// is replaced by an empty list on the next get.
				if (_templateActionUDFs == null)
					_templateActionUDFs = new List<TemplateActionUDF>();

				return _templateActionUDFs;
			}
			set
			{
				if (!ReferenceEquals(_templateActionUDFs, value))
				{
					_templateActionUDFs = value;
				}
			}
		}

		/// <summary>
		/// This property holds the One to Many relationship of the UDFTemplatesWorkTypes to this SystemUserDefinedFields.
		/// </summary>
		[GenWise(RelationID = "bc3ac73e-d54c-4bf6-b41a-3c8923fd01f7", CollectionOfType = typeof(UDFTemplatesWorkTypes))]
		public virtual IList<UDFTemplatesWorkTypes> UDFTemplatesWorkTypes
		{
			get
			{
				// The list is created on first read, so callers never get null. A null assignment
				// is replaced by an empty list on the next get.
				if (_uDFTemplatesWorkTypes == null)
					_uDFTemplatesWorkTypes = new List<UDFTemplatesWorkTypes>();

				return _uDFTemplatesWorkTypes;
			}
			set
			{
				if (!ReferenceEquals(_uDFTemplatesWorkTypes, value))
				{
					_uDFTemplatesWorkTypes = value;
				}
			}
		}

		/// <summary>
		/// This property holds the One to Many relationship of the WebFields to this SystemUserDefinedFields.
		/// </summary>
		[GenWise(RelationID = "561e1a91-779c-493f-a43b-b99c559aa0c8", CollectionOfType = typeof(WebFields))]
		public virtual IList<WebFields> WebFields
		{
			get
			{
				// The list is created on first read, so callers never get null. A null assignment
				// is replaced by an empty list on the next get.
				if (_webFields == null)
					_webFields = new List<WebFields>();

				return _webFields;
			}
			set
			{
				if (!ReferenceEquals(_webFields, value))
				{
					_webFields = value;
				}
			}
		}

		/// <summary>
		/// This property holds the One to Many relationship of the WebAssociatesFields to this SystemUserDefinedFields.
		/// </summary>
		[GenWise(RelationID = "f82d0fd2-078e-4607-9260-9ec0f5488fa5", CollectionOfType = typeof(WebAssociatesFields))]
		public virtual IList<WebAssociatesFields> WebAssociatesFields
		{
			get
			{
				// The list is created on first read, so callers never get null. A null assignment
				// is replaced by an empty list on the next get.
				if (_webAssociatesFields == null)
					_webAssociatesFields = new List<WebAssociatesFields>();

				return _webAssociatesFields;
			}
			set
			{
				if (!ReferenceEquals(_webAssociatesFields, value))
				{
					_webAssociatesFields = value;
				}
			}
		}

		/// <summary>
		/// This property's setter and getter allows the caller access to the SystemFiles object that belongs to this SystemUserDefinedFields.
		/// You can assign a new SystemFiles to this SystemUserDefinedFields by setting this property with a different SystemFiles.
		/// </summary>
		[GenWise(RelationID = "76bff790-dd18-496b-a037-c8573f507fbe")]
		public virtual SystemFiles SystemFiles
		{
			get
			{
				if (_systemFiles == null)
				{
					if (!String.IsNullOrEmpty(_fileprefix))
					{
						// Only runs while nothing is loaded yet. The SystemFiles row is looked up
						// by the current prefix, and an empty or null prefix leaves the result
						// null.
						_systemFiles = new SystemFilesFactory().FetchByIX_Prefix(_fileprefix);
					}
					else
					if (_systemFiles != null && _systemFiles.Prefix.Equals(string.Empty))
					{
						_systemFiles = null;
					}
				}

				return _systemFiles;
			}
			set
			{
				if (!ReferenceEquals(_systemFiles, value))
				{
					// Assigning the object also rewrites the prefix key so the two never disagree.
					// Null gives an empty prefix, which then fails both key checks in Validate.
					// The field is written directly, so no "Fileprefix" change event is raised.
					if (value == null)
						_fileprefix = string.Empty;
					else
						_fileprefix = value.Prefix;

					// If the object is cleared, the next get looks it up again from the prefix.
					// Because the prefix is now empty, it stays null.
					_systemFiles = value;
				}
			}
		}

		#endregion

		#region Public Virtual Read-Only Properties

		/// <summary>
		/// This is a read only property. It holds the persistable properties
		/// as a delimited list so that the test automation scripts or any other code generator
		/// can derive the primary key for this business object. 
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string pkvalue = string.Empty;

				if (Fileprefix != null)
					pkvalue += Fileprefix.ToString();

				// The separator is always added, even when a part is null. For example, prefix
				// "AB" and field name "X" give "AB^X", and a null prefix with "X" gives "^X".
				pkvalue += "^";

				if (Fieldname != null)
					pkvalue += Fieldname.ToString();


				return pkvalue;
			}
		}

		#endregion

		#region Public Read Only Properties

		[Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				// Runs the full Validate on every read, so each access rebuilds the error list.
				List<Error> errors = Validate();

				if (errors.Count > 0)
					return false;
				else
					return true;
			}
		}

		#endregion

		#region Protected Functions

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			// With no subscribers this is a no-op.
			if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}

		#endregion

		#region Constructors

		public SystemUserDefinedFields() { }

		/// <summary>
		/// The keys are written to the fields directly, so construction raises no change events.
		/// </summary>
		public SystemUserDefinedFields(string pFileprefix, string pFieldname)
		{
			this._fileprefix = pFileprefix;
			this._fieldname = pFieldname;
		}

		#endregion

		#region Public Functions
		public virtual void AddWebField(WebFields pWebFields)
		{
			if (pWebFields == null)
				throw new ArgumentNullException("pWebFields");

			// The back-reference is set before validation, so the child's own checks see its
			// owner. If validation throws, the child keeps that reference but is not added to the
			// list.
			pWebFields.SystemUserDefinedFields = this;
			if (!pWebFields.IsValid)
			{
				throw new System.Exception("pWebFields failed on the Validate() method." + Error.ErrorsToString(pWebFields.Validate()));
			}

			this.WebFields.Add(pWebFields);
		}

		public virtual void DeleteWebFields(WebFields pWebFields)
		{
			if (pWebFields == null)
				throw new ArgumentNullException("pWebFields");

			// Removing an item that is not in the list does nothing. The back-reference is still
			// cleared either way.
			this.WebFields.Remove(pWebFields);
			pWebFields.SystemUserDefinedFields = null;
		}

		public virtual void AddWebAssociatesField(WebAssociatesFields pWebAssociatesFields)
		{
			if (pWebAssociatesFields == null)
				throw new ArgumentNullException("pWebAssociatesFields");

			// The back-reference is set before validation, so the child's own checks see its
			// owner. If validation throws, the child keeps that reference but is not added to the
			// list.
			pWebAssociatesFields.SystemUserDefinedFields = this;
			if (!pWebAssociatesFields.IsValid)
			{
				throw new System.Exception("pWebAssociatesFields failed on the Validate() method." + Error.ErrorsToString(pWebAssociatesFields.Validate()));
			}

			this.WebAssociatesFields.Add(pWebAssociatesFields);
		}

		public virtual void DeleteWebAssociatesFields(WebAssociatesFields pWebAssociatesFields)
		{
			if (pWebAssociatesFields == null)
				throw new ArgumentNullException("pWebAssociatesFields");

			// Removing an item that is not in the list does nothing. The back-reference is still
			// cleared either way.
			this.WebAssociatesFields.Remove(pWebAssociatesFields);
			pWebAssociatesFields.SystemUserDefinedFields = null;
		}


		/// <summary>
		/// The hash is built from the two key values joined with no separator, so two instances
		/// with the same keys hash alike whether or not they are loaded. Null parts count as empty.
		/// </summary>
		public override int GetHashCode()
		{
			string pk = string.Empty;

			if (Fileprefix != null)
				pk += Fileprefix.ToString();

			if (Fieldname != null)
				pk += Fieldname.ToString();


			return pk.GetHashCode();
		}

		public override bool Equals(Object pObject)
		{
			SystemUserDefinedFields theObject = pObject as SystemUserDefinedFields;

			if (theObject == null)
				return false;

			// Two instances count as equal exactly when both key values match, with null parts
			// counted as empty. No other property is compared.
			if (string.Equals(theObject.Fileprefix ?? string.Empty, Fileprefix ?? string.Empty)
				&& string.Equals(theObject.Fieldname ?? string.Empty, Fieldname ?? string.Empty))
				return true;
			else
				return false;
		}

		/// <summary>
		/// The result is empty exactly when both key values are non-empty. Null and empty strings
		/// fail alike.
		/// </summary>
		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			// Each validator is called twice, once for the test and once for the value added. A
			// missing key adds two errors here: this required message plus the PK message below.
			// For example, with both keys empty Validate returns 4 errors.
			if (ValidateFILEPREFIXIsRequired() != null) errors.Add(ValidateFILEPREFIXIsRequired());
			if (ValidateFIELDNAMEIsRequired() != null) errors.Add(ValidateFIELDNAMEIsRequired());

			if (string.IsNullOrEmpty(Fileprefix))
			{
				errors.Add(new Error("The PK Column (FILEPREFIX) can not be null!. "));
			}

			if (string.IsNullOrEmpty(Fieldname))
			{
				errors.Add(new Error("The PK Column (FIELDNAME) can not be null!. "));
			}
			return errors;
		}

		/// <summary>
		///	This function validates that the FILEPREFIX has been given a value
		/// otherwise it return an error.
		/// </summary>
		public virtual Error ValidateFILEPREFIXIsRequired()
		{
			// Null and empty strings both count as missing.
			if (string.IsNullOrEmpty(Fileprefix))
			{
				Error errorMessage = new Error();
				errorMessage.ErrorMessage = "FILEPREFIX is required and therefore must have a value.";
				return errorMessage;
			}
			else
				return null;
		}

		/// <summary>
		///	This function validates that the FIELDNAME has been given a value
		/// otherwise it return an error.
		/// </summary>
		public virtual Error ValidateFIELDNAMEIsRequired()
		{
			// Null and empty strings both count as missing.
			if (string.IsNullOrEmpty(Fieldname))
			{
				Error errorMessage = new Error();
				errorMessage.ErrorMessage = "FIELDNAME is required and therefore must have a value.";
				return errorMessage;
			}
			else
				return null;
		}
		#endregion

		#region Events declaration

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Handlers are kept in the non-serialized field, so they are lost when the object is
			// serialized.
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion

	}
}
