using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One user defined field of a template document, keyed by the UDF code and the document
	/// code.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class TemplateDocumentUDFs : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Not serialized, so event subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _udfcode;
		private string _document;
		private TemplateDocuments _templateDocuments;
		#endregion

		#region Constructors

		public TemplateDocumentUDFs()
		{
		}

		public TemplateDocumentUDFs(string pUdfcode, string pDocument)
		{
			_udfcode = pUdfcode;
			_document = pDocument;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Key part, char(30).
		/// </remarks>
		public virtual string Udfcode
		{
			get { return _udfcode; }
			set
			{
				if (_udfcode != value)
				{
					_udfcode = value;
					OnPropertyChanged("Udfcode");
				}
			}
		}

		/// <remarks>
		/// Key part, char(10); also the link to TemplateDocuments.
		/// </remarks>
		public virtual string Document
		{
			get { return _document; }
			set
			{
				if (_document != value)
				{
					// Drops the cached document so it reloads by the new code.
					_templateDocuments = null;
					_document = value;
					OnPropertyChanged("Document");
				}
			}
		}

		[GenWise(RelationID="19842be5-6a44-48e9-828c-afca70310994")]
		public virtual TemplateDocuments TemplateDocuments
		{
			get
			{
				if (_templateDocuments == null)
				{
					if (!string.IsNullOrEmpty(_document))
					{
						_templateDocuments = new TemplateDocumentsFactory().Get(_document);
					}
				}
				return _templateDocuments;
			}
			set
			{
				if (_templateDocuments != value)
				{
					// Keeps Document in step with the document; no change event is raised.
					if (value == null)
						_document = string.Empty;
					else
						_document = value.Code;
					_templateDocuments = value;
				}
			}
		}

		/// <summary>
		/// Composite key text, e.g. "UDF^DOC"; null parts are left empty.
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{
				string vPk = string.Empty;
				if (Udfcode != null) vPk += Udfcode;
				vPk += "^";
				if (Document != null) vPk += Document;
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
			TemplateDocumentUDFs toCompare = pObject as TemplateDocumentUDFs;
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

			Error e = ValidateUdfcodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			e = ValidateDocumentIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateUdfcodeIsRequired()
		{
			if (string.IsNullOrEmpty(this.Udfcode))
			{
				Error error = new Error();
				error.ErrorMessage = "Udfcode is required and therefore must have a value.";
				return error;
			}

			return null;
		}

		public virtual Error ValidateDocumentIsRequired()
		{
			if (string.IsNullOrEmpty(this.Document))
			{
				Error error = new Error();
				error.ErrorMessage = "Document is required and therefore must have a value.";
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
