/*
 * Edits one Sec_Roles record through the FormSec_Roles DetailsView, bound to ObjectDataSource1,
 * whose data object is the page's Sec_RolesFactory. The Action value is kept in ViewState and
 * selects the layout: Insert, Change, View, Delete, or the internal Change_Dummy. On each
 * postback, PreRender runs UpdateItem with _isRefreshing set, which copies typed values into the
 * cached object and cancels the write. A real Save runs the same path without the flag, validates,
 * calls the factory, commits the current NHibernate transaction and then finishes navigation.
 * Errors from validators, page-validation handlers and failed operations all go to
 * ValidationSummary1.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrameMex;
using GenWise.Web.Controls;
using NHibernate;
using System.Web.Security;

namespace AspNet_GenWise.Pages
{
  public partial class Sec_RolesForm : System.Web.UI.Page, IPageValidation
  {
    /// <summary>
    /// Created per page instance and handed to the data source in Form1_ObjectCreating, so fetches,
    /// saves and the commit check in Form1_Transaction all use this one factory.
    /// </summary>
    private Sec_RolesFactory _sec_RolesFactory = new Sec_RolesFactory(SessionScope.FactoryScope);
    /// <summary>
    /// True only while Form1_Refresh() runs UpdateItem(false); ItemUpdating and Form1_Updating read
    /// it to cancel the data-source write, so that pass only copies values.
    /// </summary>
    private bool _isRefreshing = false;

    /// <summary>
    /// Per-request cache filled through Sec_RolesForm1; Updating and Deleting read this field
    /// directly after ItemUpdating or the property has loaded it.
    /// </summary>
    private DrameMex.Sec_Roles _sec_RolesForm1;
    /// <summary>
    /// Stored in ViewState so it survives postbacks; the setter re-applies the layout only when the
    /// value differs, so assigning "Change" twice triggers FormSec_Roles_ActionChanged once.
    /// </summary>
    public string Action
    {
      get
      {
        if (this.ViewState["Action"] == null) return null;
        return this.ViewState["Action"].ToString();
      }
      set
      {
        if (this.ViewState["Action"] == null || this.ViewState["Action"].ToString() != value)
        {
          this.ViewState["Action"] = value;
          FormSec_Roles_ActionChanged(value);
        }
      }
    }

    /// <summary>
    /// The first read builds or fetches the object according to Action; later reads in the same
    /// request return the cached instance.
    /// </summary>
    public Sec_Roles Sec_RolesForm1
    {
      get
      {
        if (_sec_RolesForm1 == null)
          _sec_RolesForm1 = Form1_GetCurrent(Action);
        return _sec_RolesForm1;
      }
    }

    /// <summary>
    /// Event handlers are attached on every request because delegate subscriptions are not kept
    /// across postbacks.
    /// </summary>
    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
      //Binding all Events.
      ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
      ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
      ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
      ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
      ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
      ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
      PageValidate += Form1_PageValidate;

      if (!IsPostBack)
      {
        // A first visit without an Action query value becomes Insert; "?Action=View" yields View.
        if (string.IsNullOrEmpty(Request.QueryString["Action"]))
          Action = "Insert";
        else
          Action = Request.QueryString["Action"];
        //Set values if passed in the Request Query data
        if (Action == "Insert")
        {
          // Each remaining query key is treated as a property name on the new object, so query
          // values prefill the insert form.
          foreach (string lQueryStrName in Request.QueryString.AllKeys)
          {
            //Skip the 'Action' key.
            if (lQueryStrName == "Action" || string.IsNullOrEmpty(lQueryStrName)) continue;
            //Set the value in the property.
            WebUtils.SetValue(Sec_RolesForm1, lQueryStrName, Request.QueryString[lQueryStrName]);
          }
        }
      }
      else
      {
      }
    }

    private event PageValidationEventHandler _pageValidate;
    public event PageValidationEventHandler PageValidate
    {
      add { _pageValidate += value; }
      remove { _pageValidate -= value; }
    }

    /// <summary>
    /// Each handler is called separately through GetInvocationList, because invoking the multicast
    /// delegate directly would return only the last handler's list. Returns an empty list when no
    /// handler is attached.
    /// </summary>
    protected List<Error> OnPageValidate()
    {
      List<Error> lErrors = new List<Error>();
      if (_pageValidate != null)
      {
        foreach (PageValidationEventHandler lEventHandler in _pageValidate.GetInvocationList())
        {
          List<Error> lValidateErrors = lEventHandler(this, EventArgs.Empty);
          if (lValidateErrors != null && lValidateErrors.Count > 0)
          {
            lErrors.AddRange(lValidateErrors);
          }
        }
      }
      return lErrors;
    }

    /// <summary>
    /// Base validators run first, then the custom handlers; all custom errors are joined into one
    /// message by Error.ErrorsToString.
    /// </summary>
    public override void Validate()
    {
      ValidationSummary1.Initialize();
      base.Validate();
      List<Error> lErrors = OnPageValidate();
      if (lErrors.Count > 0)
      {
        ShowError(DrameMex.Error.ErrorsToString(lErrors));
      }
    }

    /// <summary>
    /// Null or empty text throws, so callers must always supply a message.
    /// </summary>
    public void ShowError(string pErrorText)
    {
      if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
      ValidationSummary1.AddErrorMessage(pErrorText);
    }

    /// <summary>
    /// NewValues are copied into the object first. A refresh pass is always cancelled, and a real
    /// save is cancelled when the object reports itself invalid.
    /// </summary>
    protected void FormSec_Roles_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
    {
      Form1_Refresh(pEventArgs.NewValues);
      if (_isRefreshing)
      {
        pEventArgs.Cancel = true;
      }
      else
        pEventArgs.Cancel = !_sec_RolesForm1.IsValid;
    }

    /// <summary>
    /// Each command is checked on its own. Insert redirects to this page with Action=Insert, so the
    /// next request's Page_Load starts with a fresh object.
    /// </summary>
    protected void FormSec_Roles_ItemCommand(object pSender, System.Web.UI.WebControls.DetailsViewCommandEventArgs pEventArgs)
    {
      if (pEventArgs.CommandName == "Cancel")
        NavigationManager.Current.Finish();

      if (pEventArgs.CommandName == "Change")
        Action = "Change";
 
      if (pEventArgs.CommandName == "View")
        Action = "View";
      
      if (pEventArgs.CommandName == "Delete")
        Action = "Delete";

      if (pEventArgs.CommandName == "Insert")
        Response.Redirect(this.Page.AppRelativeVirtualPath + "?Action=Insert");
      
    }

    /// <summary>
    /// UpdateItem(false) skips page validators and raises ItemUpdating, which copies the edited
    /// values; the flag around it makes that handler cancel.
    /// </summary>
    private void Form1_Refresh()
    {
      //If user has clicked the Save or the Delete button.
      if (FormSec_Roles.CurrentMode != DetailsViewMode.Edit) return;

      _isRefreshing = true;
      FormSec_Roles.UpdateItem(false);
      _isRefreshing = false;
    }

    /// <summary>
    /// Leaving edit for read-only during Insert or Change is cancelled and Action becomes
    /// Change_Dummy. This keeps the edit layout and makes Selecting serve the in-memory object.
    /// </summary>
    protected void FormSec_Roles_ModeChanging(object pSender, System.Web.UI.WebControls.DetailsViewModeEventArgs pEventArgs)
    {
      if (pEventArgs.NewMode == DetailsViewMode.ReadOnly &&
        (Action == "Insert" || Action == "Change"))
      {
        pEventArgs.Cancel = true;
        Action = "Change_Dummy";
      }
    }

    #region ObjectDataSource

    /// <summary>
    /// Insert returns an unsaved object; any other Action reads the string key from DataKey[0] and
    /// fetches by it, so the view must already hold a bound key.
    /// </summary>
    protected DrameMex.Sec_Roles Form1_GetCurrent(string pAction)
    {
      //Return current object based on e.CommandName
      if (pAction == "Insert")
        return new DrameMex.Sec_Roles();
      else
      {
        //Get the PK
        string RoleID = (string) FormSec_Roles.DataKey[0];
        
        DrameMex.Sec_Roles lSec_RolesForm = _sec_RolesFactory.Fetch(RoleID);
        
        return lSec_RolesForm;
      };
    }

    /// <summary>
    /// Supplying the instance makes the data source call its methods on this factory rather than
    /// construct a new one.
    /// </summary>
    protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _sec_RolesFactory;
    }

    /// <summary>
    /// For Insert and Change_Dummy, SelectMethod becomes "Dummy" with the cached object as
    /// pSec_Roles, so the view shows unsaved values; other Actions keep the configured select.
    /// </summary>
    protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      if (Action == "Insert" || Action == "Change_Dummy")
      {
        ObjectDataSource1.SelectMethod = "Dummy";
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pSec_Roles", Sec_RolesForm1);
      }
    }

    /// <summary>
    /// The refresh pass is cancelled here, and an invalid object throws. Otherwise the only
    /// parameter becomes the object itself; Insert switches UpdateMethod to the factory's Insert,
    /// while Change keeps the configured method.
    /// </summary>
    protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      if (_isRefreshing)
      {
        pEventArgs.Cancel = true;
      
        return;
      }
     
      if (!_sec_RolesForm1.IsValid)
        throw new ArgumentException("The Object is not valid.");   

      pEventArgs.InputParameters.Clear();
      pEventArgs.InputParameters.Add("pSec_Roles", _sec_RolesForm1);

      switch(Action)
      {
        case "Insert":
          ObjectDataSource1.UpdateMethod = "Insert";
          break;

        case "Change":
          break;
      }
    }

    /// <summary>
    /// Reading the property loads the object if needed, so the field passed below is set.
    /// </summary>
    protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      if (Sec_RolesForm1 == null) throw new Exception("Error: Object to delete is null.");
      pEventArgs.InputParameters.Clear();
      pEventArgs.InputParameters.Add("pSec_Roles", _sec_RolesForm1);
    }

    /// <summary>
    /// A failure shows the innermost message and is marked handled so it is not rethrown. On
    /// success, navigation finishes only if the commit succeeds.
    /// </summary>
    protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
    {
      if (pEventArgs.Exception != null)
      {
        ShowError(pEventArgs.Exception.GetBaseException().Message);
        pEventArgs.ExceptionHandled = true;
      }
      else
      {
        if (Form1_Transaction())
        {
          NavigationManager.Current.Finish();
        }
      }
    }

    /// <summary>
    /// Same handling as Form1_Deleted, applied after an insert or update.
    /// </summary>
    protected void Form1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
    {
      if (pEventArgs.Exception != null)
      {
        ShowError(pEventArgs.Exception.GetBaseException().Message);
        pEventArgs.ExceptionHandled = true;
      }
      else
      {
        if (Form1_Transaction())
        {
          NavigationManager.Current.Finish();
        }
      }
    }

    /// <summary>
    /// Keys are copied one by one, so a conversion failure becomes a message naming the key and
    /// value while the other keys are still assigned. Rebinding is followed by re-applying the
    /// layout, so the hidden key field and disabled validators apply to the bound controls.
    /// </summary>
    private void Form1_Refresh(IOrderedDictionary pDictionary)
    {
      foreach (string lKey in pDictionary.Keys)
      {
        try
        {
          WebUtils.SetValue(Sec_RolesForm1, lKey, pDictionary[lKey]);
        }
        catch (Exception e)
        {
          ShowError("There was a datatype mismatch error for the Property " + lKey + " could not assign value =" + pDictionary[lKey] + ". Error Detail:" + e.Message);
        }
      }

      if (!_isRefreshing)
      {
        //Only if the object is not busy getting updated.
        Validate();
      }
     
      FormSec_Roles.DataBind();
      FormSec_Roles_ActionChanged(Action);
    }

    /// <summary>
    /// A missing or inactive transaction throws instead of showing a message. A commit failure
    /// shows the innermost message and returns false, so callers skip Finish.
    /// </summary>
    protected virtual bool Form1_Transaction()
    {
      ITransaction lTransaction = _sec_RolesFactory.GetCurrentTransaction();
      if (lTransaction == null) throw new Exception("Transaction is null");
      if (!lTransaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
      try
      {
        SessionFactory.CommitTransaction();
        return true;
      }
      catch (Exception e)
      {
        ShowError(e.GetBaseException().Message);
        return false;
      }
    }

    /// <summary>
    /// With no object loaded in this request, there is nothing to validate and the list is empty.
    /// </summary>
    private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
    {
      if (_sec_RolesForm1 != null)
      {
        return _sec_RolesForm1.Validate();
      }

      return new List<Error>();
    }

    /// <summary>
    /// Finds the DataControlField in the FormSec_Roles using the HeaderText
    /// The header text should be same as the Property name with a space before each Capital letter
    /// Eg: SecurityRoleID
    /// </summary>
    /// <param name="pHeaderText"></param>
    /// <returns></returns>
    protected DataControlField Form1_GetProperty(string pHeaderText)
    {
      // Spaces are stripped from headers, so "Role ID" matches "RoleID"; returns null when no
      // field matches.
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      string lHeaderText;
      foreach (DataControlField lFormSec_Rolesfield in FormSec_Roles.Fields)
      {
        lHeaderText = lFormSec_Rolesfield.HeaderText.Replace(" ", string.Empty);
        if (lHeaderText == pHeaderText) 
          return lFormSec_Rolesfield;
      }
      return null;
    }

    #endregion

    #region Display Format

    /// <summary>
    /// Every field is made visible first, so a key hidden by an earlier Change reappears. Insert
    /// and Change both use Edit mode; Delete and Browse leave the mode unchanged.
    /// </summary>
    private void FormSec_Roles_ActionChanged(string pNewAction)
    {
      foreach (DataControlField lField in FormSec_Roles.Fields)
      {
        lField.Visible = true;
      }

      switch (pNewAction)
      {
        case "Insert":
          FormSec_Roles.ChangeMode(DetailsViewMode.Edit);
          break;

        // Change_Dummy shares Change's layout, so the existing key stays hidden and unvalidated.
        case "Change_Dummy":
        case "Change":
          FormSec_Roles.ChangeMode(DetailsViewMode.Edit);
          // The result is used without a null check, so a field with this header must exist.
          Form1_GetProperty("RoleID").Visible = false;
         
          WebControl RoleID_DTypeVal1 = FormSec_Roles.FindControl("RoleID_DTypeVal1") as WebControl;
          if (RoleID_DTypeVal1 != null) RoleID_DTypeVal1.Enabled = false;
         
          WebControl RoleID_ReqVal1 = FormSec_Roles.FindControl("RoleID_ReqVal1") as WebControl;
          if (RoleID_ReqVal1 != null) RoleID_ReqVal1.Enabled = false;
         
          break;
         

        case "Delete":
          break;

        case "View":
          FormSec_Roles.ChangeMode(DetailsViewMode.ReadOnly);
          break;

        case "Browse":
          break;

      }
    }

    /// <summary>
    /// Runs on every postback after events, pulling the current edits into the object before
    /// rendering.
    /// </summary>
    protected void FormSec_Roles_PreRender(object pSender, EventArgs pEventArgs)
    {
      if (IsPostBack)
      {
        Form1_Refresh();
      }
    }

    #endregion

  }
}
