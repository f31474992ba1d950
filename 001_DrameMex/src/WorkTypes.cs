/*
 * Holds a work type keyed by Code, with a description, a retired flag and lists of related Matters
 * and WebForms. Both lists are created empty on first read, so they are never null when read.
 * AddWebForm and DeleteWebForms keep the list and each form's WorkTypes reference in step, and
 * Validate requires a Code.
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
public class WorkTypes : IValidatable, INotifyPropertyChanged
{
  #region Attributes
  /// <summary>
  /// Subscribers are kept out of serialization with the entity.
  /// </summary>
  [NonSerialized()]
  protected PropertyChangedEventHandler _propertyChanged;
  private string _code;
  private string _desc;
  private string _retired;
  private IList<Matters> _matters;
  private IList<WebForms> _webForms;
  #endregion

  #region Properties
  public virtual string Code
  {
    set
    {
      if (this._code != value)
      {
        this._code = value;
        this.OnPropertyChanged("Code");
      }
    }
    get { return _code; }
  }
  
  public virtual string Desc
  {
    set
    {
      if (this._desc != value)
      {
        this._desc = value;
        this.OnPropertyChanged("Desc");
      }
    }
    get { return _desc; }
  }
  
  public virtual string Retired
  {
    set
    {
      if (this._retired != value)
      {
        this._retired = value;
        this.OnPropertyChanged("Retired");
      }
    }
    get { return _retired; }
  }
  
  [GenWise(RelationID = "b8c2fc40-f722-41fd-806e-aa7e9c9932f9", CollectionOfType = typeof(Matters))]
  public virtual IList<Matters> Matters
  {
    get
    {
      // An empty List is created on first read, so callers can add to it straight away.
      if (this._matters == null) this._matters = new List<Matters>();
      return this._matters;
    }
    set
    {
      // Replacing the list raises no PropertyChanged.
      if (this._matters != value)
      {
        this._matters = value;
      }
    }
  }
  
  [GenWise(RelationID = "53558986-15fc-4ea4-b0b7-74f5ca569e36", CollectionOfType = typeof(WebForms))]
  public virtual IList<WebForms> WebForms
  {
    get
    {
      if (this._webForms == null) this._webForms = new List<WebForms>();
      return this._webForms;
    }
    set
    {
      if (this._webForms != value)
      {
        this._webForms = value;
      }
    }
  }
  
  [Bindable(false)]
  public virtual bool IsValid
  {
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
  public WorkTypes() { }
  
  public WorkTypes(string pCode)
  {
    // Sets the field directly, so no change notification is raised.
    this._code = pCode;
  }
  #endregion
  public virtual void AddWebForm(WebForms pWebForms)
  {
    if (pWebForms == null)
      throw new ArgumentNullException("pWebForms");

    // The back-reference is set before validation, so the form is checked with this work type
    // attached. If validation fails, the exception leaves the form pointing here but not in the
    // list.
    pWebForms.WorkTypes = this;
    if (pWebForms.IsValid == false)
    {
      throw new Exception("pWebForms failed on the Validate() method." + Error.ErrorsToString(pWebForms.Validate()));
    }

    // No duplicate check is made, and the default List accepts the same form twice.
    this.WebForms.Add(pWebForms);
  }

  public virtual void DeleteWebForms(WebForms pWebForms)
  {
    if (pWebForms == null)
      throw new ArgumentNullException("pWebForms");

    // The back-reference is cleared whether or not the form was found in the list.
    this.WebForms.Remove(pWebForms);
    pWebForms.WorkTypes = null;
  }

  #region IValidatable Members
  /// <summary>
  /// Validation looks only at Code. The related lists are not checked.
  /// </summary>
  public virtual List<Error> Validate()
  {
    List<Error> ErrorList = new List<Error>();
    
    // All Property Rules: CODE : IsRequired
    Error localError = ValidateCODEIsRequired();
    if (localError != null )
    {
    ErrorList.Add(localError);
    }
    if (String.IsNullOrEmpty(this.Code))
    {
      ErrorList.Add(new Error("The PK Column (CODE) can not be null!. "));
    }
    
    return ErrorList;
  }
  #endregion

  #region Validate Properties

  public virtual Error ValidateCODEIsRequired()
  {
    // Null and empty codes both fail.
    if (String.IsNullOrEmpty(this.Code))
    {
      Error error = new Error();
      error.ErrorMessage = "CODE is required and therefore must have a value.";
      return error;
    }
    else
      return null;
  }
  #endregion

  #region INotifyPropertyChanged Members
  public event PropertyChangedEventHandler PropertyChanged
  {
    // Handlers go into the protected field, which OnPropertyChanged invokes.
    add { _propertyChanged += value; }
    remove { _propertyChanged -= value; }
  }
  #endregion
}
}
