/*
 * Represents one template document row, keyed by Code, with three lazily created child lists.
 * Scalar setters raise PropertyChanged only when the value changes, while the collection setters
 * swap the list reference silently. TemplateDocumentUDFs entries point back here by copying Code
 * into their Document field. They load this class through TemplateDocumentsFactory when that field
 * is set and their cached reference is empty. Validation checks only that Code is present.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// One document of the case templates, keyed by its code, with the diary attachments made
	/// from it, the actions that use it and its user defined fields.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class TemplateDocuments : DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _code;
		private string _docclass;
		private IList<DiaryAttachments> _diaryAttachments;
		private IList<TemplateActionDcouments> _templateActionDcouments;
		private IList<TemplateDocumentUDFs> _templateDocumentUDFs;
		#endregion

		#region Constructors

		public TemplateDocuments()
		{
		}

		public TemplateDocuments(string pCode)
		{
			_code = pCode;
		}

		#endregion Constructors

		#region Public Properties

		/// <remarks>
		/// Primary key, char(10).
		/// </remarks>
		public virtual string Code
		{
			get { return _code; }
			set
			{
				// Renaming the code leaves the Document values of TemplateDocumentUDFs already
				// linked unchanged, so their lazy lookup still uses the old code.
				if (_code != value)
				{
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}

		/// <remarks>
		/// Document class code, char(3).
		/// </remarks>
		public virtual string Docclass
		{
			get { return _docclass; }
			set
			{
				if (_docclass != value)
				{
					_docclass = value;
					OnPropertyChanged("Docclass");
				}
			}
		}

		[GenWise(RelationID="58a1ad98-9dc7-4259-b153-173cb0a1e7e1", CollectionOfType=typeof(DiaryAttachments))]
		public virtual IList<DiaryAttachments> DiaryAttachments
		{
			get
			{
				// A document with no attachments added yet still yields an empty list here, so
				// counting attachments never needs a null check.
				if (_diaryAttachments == null)
					_diaryAttachments = new List<DiaryAttachments>();
				return _diaryAttachments;
			}
			set
			{
				if (_diaryAttachments != value)
					_diaryAttachments = value;
			}
		}

		[GenWise(RelationID="d260bfb0-1784-4da2-b959-fe0effba0a29", CollectionOfType=typeof(TemplateActionDcouments))]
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

		/// <summary>
		/// Same RelationID as TemplateDocumentUDFs.TemplateDocuments, the child property that sets
		/// Document from Code.
		/// </summary>
		[GenWise(RelationID="19842be5-6a44-48e9-828c-afca70310994", CollectionOfType=typeof(TemplateDocumentUDFs))]
		public virtual IList<TemplateDocumentUDFs> TemplateDocumentUDFs
		{
			get
			{
				if (_templateDocumentUDFs == null)
					_templateDocumentUDFs = new List<TemplateDocumentUDFs>();
				return _templateDocumentUDFs;
			}
			set
			{
				// A null passed in is stored, and the getter above then replaces it with a new
				// empty list on the next read.
				if (_templateDocumentUDFs != value)
					_templateDocumentUDFs = value;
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

		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();

			Error e = ValidateCodeIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}

			return errors;
		}

		public virtual Error ValidateCodeIsRequired()
		{
			// An empty Code fails like null. Because this is the key, an instance built with the
			// parameterless constructor stays invalid until Code is set.
			if (string.IsNullOrEmpty(this.Code))
			{
				Error error = new Error();
				error.ErrorMessage = "Code is required and therefore must have a value.";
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
