using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using NHibernate.Criterion;
using GenWise.Web.Controls;
using DrameMex;

/// <summary>
/// Auto generated code. Inherit from this class for page logic implementation.
/// </summary>
namespace AspNet_GenWise.Pages
{

  public partial class WebFieldsForm : Page , IPageValidation
  {

    /// <summary>
    /// A reference to the utility instance factory to create and fetch instances.
    /// </summary>
    private WebFieldsFactory _webFieldsFactory = new WebFieldsFactory(SessionScope.FactoryScope);
    private WebFormsFactory _webFormsFactory = new WebFormsFactory(SessionScope.FactoryScope);
    private bool _form1IsRefreshing;
    private WebFields _webFieldsForm1;
    private WebForms _webFormsDropDown1;

    /// <summary>
    /// Indicates the form action of the form 1.
    /// </summary>
    public string Form1_Action
    {
      get
      {
        // Get action from the view state if any
        if (ViewState["Form1_Action"] == null)
          return null;
        else
          return ViewState["Form1_Action"].ToString();
      }
      set
      {
        // If the action has changed, then perform appropriate logic
        if (ViewState["Form1_Action"] == null || ViewState["Form1_Action"].ToString() != value)
        {
          // Store the action before applying it, because FormWebFields_ActionChanged and the
          // handlers it triggers read Form1_Action. Assigning the same action again does nothing,
          // so the mode and field visibility are not reapplied.
          ViewState["Form1_Action"] = value;
          FormWebFields_ActionChanged(value);
        }
      }
    }

    /// <summary>
    /// Gets the currently loaded or created instance of the entity associated with form1.
    /// </summary>
    public WebFields WebFieldsForm1
    {
      get
      {
        // Cached for the request. For "Insert", Form1_GetCurrent returns a new WebFields on every
        // call, so the cache keeps the query-string values and the posted values on the same
        // instance.
        if (_webFieldsForm1 == null)
          _webFieldsForm1 = Form1_GetCurrent(Form1_Action);
        return _webFieldsForm1;
      }
    }

     /// <summary>
    /// Gets the currently loaded instance of the dropdown associated with form1.
    /// </summary>
     public WebForms WebFormsDropDown1
     {
       get
       {
         // If no record is selected or there are no records, return null
         if (DropDown1.SelectedIndex < 0)
         {
           _webFormsDropDown1 = null;
         }
         // Fetch and return the selected object
         else if (_webFormsDropDown1 == null)
         {
           // Passes "Select", so this path never creates a new WebForms. It returns null when the
           // value is empty or the N/A placeholder.
           _webFormsDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
         }

         return _webFormsDropDown1;
       }
     }
     /// <summary>
    /// Returns the active dropdown control.
    /// </summary>
     public DropDownList DropDown1
     {
       get
       {
         return (DropDownList) FormWebFields.FindControl("DropDown1");
       }
     }

    /// <summary>
    /// We need to setup the ObjectDataSource context. OnInit() is too early, because ViewState is not restored. Page_Load is not
    /// executed if during OnInit() Server.Transfer is called.
    /// </summary>
    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
      // Event subscriptions do not survive a postback, so they are attached on every request
      // before the data sources select or update.
      ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
      ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
      ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
      ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
      ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
      ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
      ObjectDataSource2.ObjectCreating += new ObjectDataSourceObjectEventHandler(DropDown1_ObjectCreating);
      ObjectDataSource2.Selecting += new ObjectDataSourceSelectingEventHandler(DropDown1_Selecting);
      PageValidate += new PageValidationEventHandler(Form1_PageValidate);

      // Only the first request reads the action. Postbacks keep it in ViewState.
      if (!IsPostBack)
      {
        // initialize Action from the query string 
        if (string.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
          Form1_Action = "Insert";
        else
          Form1_Action = Request.QueryString["Form1_Action"];

        // Property name must match BO property. Along with method GetValue, easier way to set values in BO.
        if (Form1_Action == "Insert")
        {
          // Every other query-string name is set as a property on the new entity, so names must
          // match WebFields properties. A value with no name has a null key and is skipped.
          foreach (string wName in Request.QueryString)
          {
            if (wName == "Form1_Action" || string.IsNullOrEmpty(wName))
              continue;
            else
            {
              WebUtils.SetValue(WebFieldsForm1, wName, Request.QueryString[wName]);
            }
          }
        }
      }
    }

    #region Validation related code

    protected List<Error> OnPageValidate()
    {
      List<Error> wErrors = new List<Error>();
      if (_pageValidate != null)
      {
        // Some trick. We want to validate single property as well. 
        PageValidationEventHandler pageValidate;
        List<Error> errorList;
        // Each handler is invoked on its own. Calling a multicast delegate directly returns only
        // the last handler's list, which would drop the other handlers' errors.
        foreach (Delegate handler in _pageValidate.GetInvocationList())
        {
          pageValidate = (PageValidationEventHandler)handler;
          errorList = pageValidate(this, EventArgs.Empty);
          if (errorList != null && errorList.Count > 0)
          {
            wErrors.AddRange(errorList);
          }
        }
      }
      return wErrors;
    }

    /// <summary>
    /// this method is called during LoadComplete. 
    /// </summary>
    public override void Validate()
    {
      // The summary is initialized before the validators run and before server errors are added to
      // it.
      ValidationSummary1.Initialize();
      base.Validate();
      List<Error> serverErrors = OnPageValidate();
      // Add errors to the validation controls
      foreach (Error err in serverErrors)
      {
        // ShowError throws when an Error carries an empty message.
        ShowError(err.ErrorMessage);
      }
    }

    /// <summary>
    /// Displays the server error on the validation summary control.
    /// </summary>
    public void ShowError(string pErrorText)
    {
      // An empty string is rejected as well as null.
      if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
      ValidationSummary1.AddErrorMessage(pErrorText);
    }

    #endregion Validation related code

    #region Form 1
    /// <summary>
    /// Occurs after the Update button is clicked in an edit mode, but before the System.Web.UI.WebControls.DetailsView 
    /// control updates the data.
    /// </summary>
    protected void FormWebFields_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
    {
      Form1_Refresh(pEventArgs.NewValues);
      // If no form1 validations and databind triggered ItemUpdate, then cancel the update operation.
      // The databind was triggered by the quiry string.
      if (_form1IsRefreshing)
      {
        // On a refresh pass, the update is always cancelled whatever the entity's validity.
        pEventArgs.Cancel = true;
      }
      // else check if the object valid.
      else
        pEventArgs.Cancel = !(_webFieldsForm1.IsValid);
    }

    protected void FormWebFields_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
    {
      // Code for supporting custom buttons on the control
      if (pEventArgs.CommandName == "Cancel")
      {
        NavigationManager.Current.Finish();
      }
      if (pEventArgs.CommandName == "Change")
      {
        Form1_Action = "Change";
      }
      if (pEventArgs.CommandName == "View")
      {
        Form1_Action = "View";
      }
      if (pEventArgs.CommandName == "Delete")
      {
        Form1_Action = "Delete";
      }
      if (pEventArgs.CommandName == "Insert")
      {
        // Reloads the page as a fresh Insert request. Response.Redirect ends the current response.
        Response.Redirect(this.Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
      }
    }

    /// <summary>
    /// Refreshes (reloads) form1 and validates the form
    /// </summary>
    private void Form1_Refresh()
    {
      if (FormWebFields.CurrentMode != DetailsViewMode.Edit)
        return;

      // Set before UpdateItem, because ItemUpdating and Form1_Updating read the flag during that
      // call and cancel the write. The result is a reload only.
      _form1IsRefreshing = true;
      // Calling the following method will reload form 1 via the select method
      // and the update method WILL NOT BE CALLED !!
      FormWebFields.UpdateItem(false);
      _form1IsRefreshing = false;
    }

    protected void FormWebFields_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
    {
      // When you cancel the insert or edit action, ASP.NET will change the mode to ReadOnly, and will perform a databind
      // automatically. We want to show the dummy back, so that the cancel command returns back to the same mode.
      if (pEventArgs.NewMode == DetailsViewMode.ReadOnly &&
          (Form1_Action == "Insert" || Form1_Action == "Change"))
      {
        
        // Stops the automatic switch to ReadOnly after cancelling an insert or edit, so the form
        // stays editable.
        pEventArgs.Cancel = true;
        // Show the dummy change mode back, show the form in edit mode again
        if (_webFieldsForm1 != null)
        {
          // Only when an entity was loaded this request. "Change_Dummy" makes Form1_Selecting use
          // the in-memory object instead of reloading it.
          Form1_Action = "Change_Dummy";
        }
      }
    }

    /// <summary>
    /// Returns the instance to be used for the detail view mode
    /// </summary>
    protected WebFields Form1_GetCurrent(string pAction)
    {
      if (pAction == "Insert")
        return new WebFields();
      else if (FormWebFields.DataKey.Values.Count == 0)
      {
        return null;
      }
      else
      {
        // find the record Id. This just handle one key field. You need to extend this
        // to handle multiple field primary key
        int recordId = (int)FormWebFields.DataKey[0];
        WebFields _webFields = _webFieldsFactory.Fetch(recordId);
        return _webFields;
      }
    }

    /// <summary>
    /// Overriding the default instance of the object, to be used to perform operation.
    /// </summary>
    protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
    {
      // The page's own factory instance is used, so the write runs in the transaction that
      // Form1_Transaction commits through this factory.
      pEventArgs.ObjectInstance = _webFieldsFactory;
    }

    /// <summary>
    /// Overriding the selecting event that is called when the form is loaded
    /// </summary>
    protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      // If an action on the BO has been performed, then go for a Dummy select method. Fixes the error that has been found.
      // "Object to delete is null".
      if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
      {
        // "Insert" and "Change_Dummy" bind the in-memory entity through the Dummy method, so
        // unsaved or cancelled edits are shown rather than reread from the database.
        ObjectDataSource1.SelectMethod = "Dummy";
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pWebFields", WebFieldsForm1);
      }
    }

    /// <summary>
    /// Overriding the updating event to provide custom functionality.
    /// You can also override the DrameMex object's save methods to 
    /// trigger your own custom methods
    /// </summary>
    protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      if (_form1IsRefreshing)
      {
        pEventArgs.Cancel = true;
      }
      else
      {
        // Invalid entities are normally cancelled in ItemUpdating already, so this guards direct
        // update calls.
        if (!_webFieldsForm1.IsValid)
          throw new ArgumentException("The Object is not valid.");

        // for now we assume just one object. Clear old values first.
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pWebFields", _webFieldsForm1);

        switch (Form1_Action)
        {
          case "Insert":
            // The DetailsView only raises Update. For "Insert", the call is redirected to the
            // factory's Insert method, and other actions keep the configured update method.
            ObjectDataSource1.UpdateMethod = "Insert";
            break;
        }
      }
      // By default the BO gets saved by the framework. Except for the delete.
    }

    /// <summary>
    /// Overriding the deleting event to provide delete functionality.
    /// </summary>
    protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      // The getter loads the entity by data key if needed, which also sets _webFieldsForm1 for the
      // parameter below.
      if (WebFieldsForm1 == null)
        throw new Exception("Error: Object to delete is null.");

      // for now we assume just one object. Clear old values first.
      pEventArgs.InputParameters.Clear();
      pEventArgs.InputParameters.Add("pWebFields", _webFieldsForm1);
    }

    /// <summary>
    /// Occurs after a delete operation has finished.
    /// </summary>
    protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
    {
      // If there was an exception in the delete operation, show it.
      if (pEventArgs.Exception != null)
      {
        // notify the user about the exception
        ShowError(pEventArgs.Exception.GetBaseException().Message);
        // Marked handled so the page shows the message instead of failing. Nothing is committed.
        pEventArgs.ExceptionHandled = true;
      }
      else
      {
        // commit, then close the pop-up
        if (Form1_Transaction())
        {
          // The dialog closes only after a successful commit. A failed commit leaves the page open
          // with the error.
          NavigationManager.Current.Finish();
        }
      }
    }

    /// <summary>
    /// Occurs after an update operation has finished.
    /// </summary>
    protected void Form1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
    {
      // If there was an exception in the update operation, show it.
      if (pEventArgs.Exception != null)
      {
        // notify the user about the exception
        ShowError(pEventArgs.Exception.GetBaseException().Message);
        pEventArgs.ExceptionHandled = true;
      }
      else
      {
        // commit
        if(Form1_Transaction())
        {
          NavigationManager.Current.Finish();
        }
      }
   }

    /// <summary>
    /// Refreshes form1 from the data received from the form.
    /// </summary>
    private void Form1_Refresh(IOrderedDictionary pDictionary)
    {
      // Use pDictionary("PropertyName").Value to access new values.
      foreach (string s in pDictionary.Keys)
      {
        // The key is not copied from posted values, so the loaded or new entity keeps its
        // identity.
        if (s=="RecordId")
          continue;
        try
        {
          WebUtils.SetValue(WebFieldsForm1, s, pDictionary[s]);
        }
        catch (Exception ex)
        {
          // A value that cannot be converted is reported and the remaining fields are still
          // assigned.
          ShowError("There was a datatype mismatch error for the Property " + s + " could not assign value =" + pDictionary[s] + ". Error Detail:" + ex.Message);
        }
      }
      // Assign the dropdown

      WebFieldsForm1.WebForms = WebFormsDropDown1;
      // Refresh is called when the ItemCommand is fired. And also when the validation fails
      if (!_form1IsRefreshing)
      {
        // No validation on refresh passes, so messages appear only when the user submits.
        Validate();
      }
      // Binding can reset the DetailsView, so the current action's mode and field visibility are
      // reapplied afterwards.
      FormWebFields.DataBind(); // causes the form to reload
      FormWebFields_ActionChanged(Form1_Action);
    }

    /// <summary>
    /// Performs the transaction commit for the datasource.
    /// </summary>
    /// <returns>True if the commit has occured successfully</returns>
    protected virtual bool Form1_Transaction()
    {
      // A transaction must exist and still be active, because the commit happens only here.
      NHibernate.ITransaction _transaction =
                  _webFieldsFactory.GetCurrentTransaction();
      // Check for transaction.
      if (_transaction == null)
        throw new Exception("Transaction is null");
      // Check for non-closing transaction.
      if (!_transaction.IsActive)
        throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");

      try
      {
        SessionFactory.CommitTransaction();
        return true;
      }
      catch (Exception ex)
      {
        // Commit failures are shown rather than rethrown, and false keeps the page open.
        ShowError(ex.GetBaseException().Message);
        return false;
      }
    }

    /// <summary>
    /// Private backing delegate. The explicit accessors on PageValidate let OnPageValidate walk the
    /// invocation list.
    /// </summary>
    private event PageValidationEventHandler _pageValidate;

    public event PageValidationEventHandler PageValidate
    {
      add
      {
        _pageValidate += value;
      }
      remove
      {
        _pageValidate -= value;
      }
    }

    private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
    {
      // Validates only an entity already loaded this request and does not force a load. With none,
      // there are no errors.
      if (_webFieldsForm1 != null)
      {
        // Validate object. returns non-null if some errors occur.
        return _webFieldsForm1.Validate();
      }
      else
      {
        return new List<Error>();
      }
    }

    /// <summary>
    /// Returns the control for the specified DetailsView Item
    /// </summary>
    protected DataControlField Form1_GetProperty(string pHeaderText)
    {
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      // Find the field
      string headerTextPart;
      foreach (DataControlField field in FormWebFields.Fields)
      {
        // Spaces are removed before comparing, so header "Record Id" matches "RecordId".
        // Comparison is case-sensitive.
        headerTextPart = field.HeaderText.Replace(" ", string.Empty);
        if (headerTextPart == pHeaderText)
          return field;
      }
      return null;
    }

   /// <summary>
   /// Controls the behavior of the form
   /// </summary>
   private void FormWebFields_ActionChanged(string pNewAction)
   {
      // Handle update issue
      foreach (DataControlField field in FormWebFields.Fields)
      {
        // Reset first, because a field hidden by an earlier action would otherwise stay hidden.
        field.Visible = true;
      }
      switch (pNewAction)
      {
        case "Insert":
          FormWebFields.ChangeMode(DetailsViewMode.Edit);
          // Form1_GetProperty returns null when no field header matches, so the DetailsView must
          // have "RecordId" and "WebForms" fields.
          Form1_GetProperty("RecordId").Visible = false;
          break;
        case "Change_Dummy":
        case "Change":
          FormWebFields.ChangeMode(DetailsViewMode.Edit);
          Form1_GetProperty("RecordId").Visible = false;
          break;
        case "Delete":
          // Delete keeps the current mode and visibility.
          break;
        case "View":
          FormWebFields.ChangeMode(DetailsViewMode.ReadOnly);
          Form1_GetProperty("WebForms").Visible = false;
          break;
        case "Browse":
          Form1_GetProperty("WebForms").Visible = false;
          break;
        default:
          // An unknown action, including one taken from the query string, throws here.
          throw new Exception("Action not supported :" + pNewAction);
      }
   }

   protected void FormWebFields_PreRender(object pSender, EventArgs pEventArgs)
    {
      // This method refreshes the form1 object by calling the select method each time the page
      // is posted back. This way any changes to the object outside the controls are preserved.
      if (IsPostBack)
      {
        // In edit mode on every postback, the object is reloaded so changes made outside the
        // controls are shown.
        Form1_Refresh();
      }
   }

   #endregion

   #region Drop Down related code. This section contains methods used to build the drop down select/selecting

   /// <summary>
   /// Creates the filters to be used in the select method.
   /// </summary>
   public List<ICriterion> DropDown1_GetFilters()
   {
     // Empty, so the dropdown lists every WebForms record.
     List<ICriterion> filters = new List<ICriterion>();
   
     return filters;
   }

   /// <summary>
   /// Creates the filters to be used in the select method.
   /// </summary>
   public NHibernate.ICriteria DropDown1_GetCriteria()
   {
     NHibernate.ICriteria criteria = _webFormsFactory.GetBasicCriteria();
     // Set Filters on the criteria object
     foreach (ICriterion crit in DropDown1_GetFilters())
     {
       // Add each filter to the criteria
       criteria.Add(crit);
     }
     return criteria;
   }

   /// <summary>
   /// Returns the selected value for the drop down.
   /// </summary>
   /// <param name="pIndex">has to be the index.</param>
   protected WebForms DropDown1_GetCurrent(string pAction, int pIndex)
   {
     if (pAction == "Insert")
       return new WebForms();
     else if (string.IsNullOrEmpty(DropDown1.SelectedValue) || DropDown1.SelectedValue.Contains("--- N/A ---"))
     {
        return null;
     }
     else
     {
       // Any other value must parse as an int, otherwise Int32.Parse throws FormatException.
       int recordId = Int32.Parse(DropDown1.SelectedValue);
       WebForms _webForms = _webFormsFactory.Fetch(recordId);
       return _webForms;
     }
   }
   
   protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
   {
     //Page Validation is not run in this event.
     pEventArgs.ObjectInstance = _webFormsFactory;
   }

   protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
   {
     // set the sort
     pEventArgs.InputParameters["pSortExpression"] = "FormName";
     // Set the criterion
     pEventArgs.InputParameters["pCriteria"] = DropDown1_GetCriteria();
   }

   protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
   {
        
   }

   #endregion
   
   #region Custom Binder methods
   /// <summary>
   /// This method is called many times during databinding to get the text to be displayed. To improve performance ensure
   /// you do the following
   /// 1) In case we have a lazy loaded object and if you cant set finder objects to inner join (fetch mode)
   /// then you should load the object from the database for performance by calling pDataItem.Load() method.
   /// </summary>
   public string Form1_GetWebFields_WebForms_FormName(WebFields pDataItem)
   {
     // Any missing link in the chain shows "(NULL)" instead of throwing.
     if (pDataItem == null)
       return "(NULL)";
     else if (pDataItem.WebForms == null)
       return "(NULL)";
     else if (pDataItem.WebForms.FormName == null)
       return "(NULL)";
     else
       return pDataItem.WebForms.FormName;
   }



   public string Form1_GetWebFields_WebForms_CasePlanCode(WebFields pDataItem)
   {
     if (pDataItem == null)
       return "(NULL)";
     else if (pDataItem.WebForms == null)
       return "(NULL)";
     else if (pDataItem.WebForms.CasePlanCode == null)
       return "(NULL)";
     else
       return pDataItem.WebForms.CasePlanCode;
   }

   #endregion
 }
}
