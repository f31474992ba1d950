/*
 * Describes one field placed on a web form: which form it belongs to, which file prefix and field
 * name it shows, which control type draws it, and its label, tip, order and size. Each key value
 * (FormId, ControlTypeID, FilePreFix, FieldName) is kept in step with a related object that is
 * loaded through a factory on first read and cached. Setters raise PropertyChanged only when the
 * value really changes. Validate collects required-field errors and a lines-versus-memo rule. It
 * also checks that FieldName is a writable property of the entity type that the prefix selects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.SqlCommand;
using DrameMex.Validation;

namespace DrameMex
{
[Serializable()]
[GenWise(IsDataSourceEntity = true)]
public class WebFields : IValidatable, INotifyPropertyChanged
{
  #region Attributes
  /// <summary>
  /// Returns the field WidthChars value if provided else 80 chars
  /// </summary>
  /// <returns></returns>
  public virtual int GetWidth()
  {
    // A null WidthChars falls back to 80, so WidthChars 40 gives 40 and no value gives 80.
    if (!WidthChars.HasValue) return 80;
    return WidthChars.Value;
  }
  /// <summary>
  /// Returns the field Lines value if provided else 2
  /// </summary>
  /// <returns></returns>
  public virtual int GetRows()
  {
    // A null Lines falls back to 2 rows.
    if (!Lines.HasValue) return 2;
    return Lines.Value;
  }
  
  /// <summary>
  /// The handler is kept out of serialization so that subscribers are not serialized along with the
  /// entity.
  /// </summary>
  [NonSerialized()]
  protected PropertyChangedEventHandler _propertyChanged;
  /// <summary>
  /// Only the constructor sets this, to Int32.MinValue, and RecordId exposes no setter.
  /// </summary>
  private int _recordId;
  private int _formId;
  private string _filePreFix;
  private string _fieldName;
  private int _fieldOrder;
  private string _fieldLabel;
  private string _required;
  private string _fieldTip;
  private int _controlTypeID;
  /// <summary>
  /// Being byte?, Lines and WidthChars range from 0 to 255, and null means "use the default" in
  /// GetRows and GetWidth.
  /// </summary>
  private byte? _lines;
  private byte? _widthChars;
  private WebForms _webForms;
  private WebControlType _webControlType;
  private SystemUserDefinedFields _systemUserDefinedFields;
  private SystemFiles _systemFiles;
  #endregion

  #region Properties
  public virtual int RecordId
  {
    get { return _recordId; }
  }
  
  public virtual int FormId
  {
    // A new id drops the cached form, so the next WebForms read loads the form for that id.
    set
    {
      if (this._formId != value)
      {
        _webForms = null;
        this._formId = value;
        this.OnPropertyChanged("FormId");
      }
    }
    get
    {
      // Reading FormId can trigger a factory load through WebForms, and a loaded form's id then
      // overrides the stored one.
      if (this.WebForms != null)
      {
        _formId = this.WebForms.FormId;
      }
      return _formId;
    }
  }
  
  public virtual string FilePreFix
  {
    set
    {
      if (this._filePreFix != value)
      {
        // Both related objects depend on the prefix, so both caches are cleared.
        _systemUserDefinedFields = null;
        _systemFiles = null;
        this._filePreFix = value;
        this.OnPropertyChanged("FilePreFix");
      }
    }
    get
    {
      // The prefix comes from SystemFiles when one is available, and that read may fetch it by the
      // stored prefix.
      if (this.SystemFiles != null)
      {
        _filePreFix = this.SystemFiles.Prefix;
      }
      return _filePreFix;
    }
  }
  
  public virtual string FieldName
  {
    set
    {
      if (this._fieldName != value)
      {
        // The field name is part of the user-defined field key only, so SystemFiles stays cached.
        _systemUserDefinedFields = null;
        this._fieldName = value;
        this.OnPropertyChanged("FieldName");
      }
    }
    get
    {
      // The name comes from the user-defined field when one is available, and that read may fetch
      // it by prefix and name.
      if (this.SystemUserDefinedFields != null)
      {
        _fieldName = this.SystemUserDefinedFields.Fieldname;
      }
      return _fieldName;
    }
  }
  
  public virtual int FieldOrder
  {
    set
    {
      if (this._fieldOrder != value)
      {
        this._fieldOrder = value;
        this.OnPropertyChanged("FieldOrder");
      }
    }
    get { return _fieldOrder; }
  }
  
  public virtual string FieldLabel
  {
    set
    {
      if (this._fieldLabel != value)
      {
        this._fieldLabel = value;
        this.OnPropertyChanged("FieldLabel");
      }
    }
    get { return _fieldLabel; }
  }
  
  public virtual string Required
  {
    set
    {
      if (this._required != value)
      {
        this._required = value;
        this.OnPropertyChanged("Required");
      }
    }
    get { return _required; }
  }
  
  public virtual string FieldTip
  {
    set
    {
      if (this._fieldTip != value)
      {
        this._fieldTip = value;
        this.OnPropertyChanged("FieldTip");
      }
    }
    get { return _fieldTip; }
  }
  
  public virtual int ControlTypeID
  {
    set
    {
      if (this._controlTypeID != value)
      {
        // Clearing the cache makes WebControlType reload for the new id.
        _webControlType = null;
        this._controlTypeID = value;
        this.OnPropertyChanged("ControlTypeID");
      }
    }
    get
    {
      if (this.WebControlType != null)
      {
        _controlTypeID = this.WebControlType.ControlTypeID;
      }
      return _controlTypeID;
    }
  }
  
  public virtual byte? Lines
  {
    set
    {
      if (this._lines != value)
      {
        this._lines = value;
        this.OnPropertyChanged("Lines");
      }
    }
    get { return _lines; }
  }
  
  public virtual byte? WidthChars
  {
    set
    {
      if (this._widthChars != value)
      {
        this._widthChars = value;
        this.OnPropertyChanged("WidthChars");
      }
    }
    get { return _widthChars; }
  }
  
  [GenWise(RelationID = "c9e97508-28fb-4126-9265-3689927d0a2d")]
  public virtual WebForms WebForms
  {
    set
    {
      if (this._webForms != value)
      {
        // Null stores the Int32.MinValue sentinel, which the getter treats as "no form", the same
        // as 0. This setter does not raise PropertyChanged.
        if (value == null)
          this._formId = Int32.MinValue;
        else
          this._formId = value.FormId;
        this._webForms = value;
      }
    }
    get
    {
      if (this._webForms == null)
      {
        // A load through a new WebFormsFactory happens only for a real id. The result is cached
        // until FormId or WebForms is set.
        if (this._formId != 0 && this._formId != Int32.MinValue)
        {
          this._webForms = new WebFormsFactory().Get(this._formId);
        }
        else
        {
          if (this._webForms != null && this._webForms.FormId == Int32.MinValue)
          {
            this._webForms = null;
          }
        }
      }
      return this._webForms;
    }
  }
  
  [GenWise(RelationID = "85cab53b-fa8c-4f7a-9322-c0dc1c14c3b7")]
  public virtual WebControlType WebControlType
  {
    set
    {
      if (this._webControlType != value)
      {
        // Null stores the Int32.MinValue sentinel, so the getter will not try to load a control
        // type.
        if (value == null)
          this._controlTypeID = Int32.MinValue;
        else
          this._controlTypeID = value.ControlTypeID;
        this._webControlType = value;
      }
    }
    get
    {
      if (this._webControlType == null)
      {
        // Loads by id only when the id is neither 0 nor Int32.MinValue, then caches the result.
        if (this._controlTypeID != 0 && this._controlTypeID != Int32.MinValue)
        {
          this._webControlType = new WebControlTypeFactory().Get(this._controlTypeID);
        }
        else
        {
          if (this._webControlType != null && this._webControlType.ControlTypeID == Int32.MinValue)
          {
            this._webControlType = null;
          }
        }
      }
      return this._webControlType;
    }
  }
  
  [GenWise(RelationID = "561e1a91-779c-493f-a43b-b99c559aa0c8")]
  public virtual SystemUserDefinedFields SystemUserDefinedFields
  {
    set
    {
      if (this._systemUserDefinedFields != value)
      {
        // Both key parts are copied from the new object, and null blanks them to empty strings.
        if (value == null)
          this._filePreFix = String.Empty;
        else
          this._filePreFix = value.Fileprefix;
        if (value == null)
          this._fieldName = String.Empty;
        else
          this._fieldName = value.Fieldname;
        // The cached SystemFiles is dropped so that it is looked up again for the possibly new
        // prefix.
        this._systemFiles = null;
        this._systemUserDefinedFields = value;
      }
    }
    get
    {
      if (this._systemUserDefinedFields == null || this._systemUserDefinedFields == null)
      {
        // A fetch needs both key parts to be non-empty. For example, prefix "MAT:" with an empty
        // name loads nothing and returns null.
        if ((!String.IsNullOrEmpty(this._filePreFix) && !this._filePreFix.Equals(String.Empty)) && (!String.IsNullOrEmpty(this._fieldName) && !this._fieldName.Equals(String.Empty)))
        {
          this._systemUserDefinedFields = new SystemUserDefinedFieldsFactory().Fetch(this._filePreFix, this._fieldName);
        }
        else
        {
          if (this._systemUserDefinedFields != null && (this._systemUserDefinedFields.Fileprefix.Equals(String.Empty) || this._systemUserDefinedFields.Fieldname.Equals(String.Empty)))
          {
            this._systemUserDefinedFields = null;
          }
        }
      }
      return this._systemUserDefinedFields;
    }
  }
  
  [GenWise(RelationID = "1d6f0bcf-f067-458e-b262-6e1401c23e53")]
  public virtual SystemFiles SystemFiles
  {
    set
    {
      if (this._systemFiles != value)
      {
        // Only the prefix is copied, and the cached user-defined field is left as it is.
        if (value == null)
          this._filePreFix = String.Empty;
        else
          this._filePreFix = value.Prefix;
        this._systemFiles = value;
      }
    }
    get
    {
      if (this._systemFiles == null)
      {
        // Looks the file up by its prefix through the factory whenever a prefix is stored.
        if (!String.IsNullOrEmpty(this._filePreFix))
        {
          this._systemFiles = new SystemFilesFactory().FetchByIX_Prefix(this._filePreFix);
        }
        else
        {
          if (this._systemFiles != null && this._systemFiles.Prefix.Equals(String.Empty))
          {
            this._systemFiles = null;
          }
        }
      }
      return this._systemFiles;
    }
  }
  
  [Bindable(false)]
  public virtual bool IsValid
  {
    // Each read runs the full Validate, so it can load related objects, and it throws whenever
    // TestValidField throws.
    get
    {
      List<Error> ErrorList = Validate();
      if (ErrorList.Count > 0)
        return false;
      else
        return true;
    }
  }
  #endregion

  #region Methods
  protected virtual void OnPropertyChanged(string pPropertyChanged)
  {
    if (_propertyChanged != null)
      _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
  }
  public WebFields() 
  { 
    // New instances get the Int32.MinValue record id.
    _recordId = Int32.MinValue;
  }
  #endregion
  #region IValidatable Members
  public virtual List<Error> Validate()
  {
    List<Error> ErrorList = new List<Error>();
    
    // All Property Rules: FilePreFix : IsRequired
    Error localError = ValidateFilePreFixIsRequired();
    if (localError != null )
    {
    ErrorList.Add(localError);
    }
    
    // All Property Rules: FieldName : IsRequired
    localError = ValidateFieldNameIsRequired();
    if (localError != null )
    {
    ErrorList.Add(localError);
    }
    
    if (Lines.HasValue && Lines.Value > 1)
    {
      if (this.WebControlType == null || this.WebControlType.Description.ToLower() != "memo")
      {
        ErrorList.Add(new Error("When using Lines>1 the Control Type must be MEMO!"));
      }
    }
    
    // This check can throw instead of returning an error, so Validate and IsValid can throw too.
    localError = TestValidField();
    if (localError != null)
      ErrorList.Add(localError);
    
    return ErrorList;
  }
  #endregion

  #region Validate Properties
  private Error TestValidField()
  {
    object o = null;
    if (String.IsNullOrEmpty(FilePreFix))
      return null;
    // The trimmed prefix picks an entity to test the field name against. "UDF:" and an empty
    // prefix skip the test, while "CAN:" and any unknown prefix throw.
    switch (FilePreFix.Trim())
    {
      case "MAT:":
        o = new Matters();
        break;
      case "MAS:":
        o = new CaseMaster();
        break;
      case "DIA:":
        o = new Diary();
        break;
      case "CAN:":
        throw new Exception("CAN: is not supported at WebFields level");
      case "UDF:":
        return null;//UDF fields don't support testing
      default:
        throw new Exception("Prefix : " + FilePreFix + " is unknown for this process");
    }
    if (String.IsNullOrEmpty(FieldName))
      return null;
    // The trimmed field name is tested, and an empty name skips the test.
    return CheckObjectProperty(o, FieldName.Trim());
  }

  /// <summary>
  /// Test if the string pKey match a property of the object pObject.
  /// </summary>
  /// <param name="pObject">An object instance to test if has the Property pKey</param>
  /// <param name="pKey">The key(property) to be tested on the object</param>
  /// <returns>An Error or null</returns>
  private Error CheckObjectProperty(object pObject, string pKey)
  {
    if (pObject == null)
      throw new ArgumentNullException("pObject");
    if (String.IsNullOrEmpty(pKey))
      throw new ArgumentNullException("pKey");
    
    // The name lookup through the property collection is case-sensitive, so "matterno" does not
    // match a "MatterNo" property.
    PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(pObject)[pKey];
    if (propertyDescriptor == null)
      return new Error("The Property " + pKey + " was not found in object.");
    
    // A property that exists but cannot be written is reported as an error, because the form would
    // have nothing to set.
    if (propertyDescriptor.IsReadOnly)
      return new Error("The Property " + pKey + " is read only. You should not change it's value");
    
    return null;
  }

  public virtual Error ValidateFilePreFixIsRequired()
  {
    // Goes through the property getter, so it may load SystemFiles first.
    if (String.IsNullOrEmpty(this.FilePreFix))
    {
      Error error = new Error();
      error.ErrorMessage = "FilePreFix is required and therefore must have a value.";
      return error;
    }
    else
      return null;
  }

  public virtual Error ValidateFieldNameIsRequired()
  {
    // Goes through the property getter, so it may load the user-defined field first.
    if (String.IsNullOrEmpty(this.FieldName))
    {
      Error error = new Error();
      error.ErrorMessage = "FieldName is required and therefore must have a value.";
      return error;
    }
    else
      return null;
  }
  #endregion

  #region INotifyPropertyChanged Members
  public event PropertyChangedEventHandler PropertyChanged
  {
    // Handlers are stored in the protected field, which OnPropertyChanged invokes.
    add { _propertyChanged += value; }
    remove { _propertyChanged -= value; }
  }
  #endregion
}
}
