/*
 * Edits one WebAssociates record in the FormWebAssociates DetailsView, backed by ObjectDataSource1
 * over WebAssociatesFactory, with a WebForms drop-down filled through ObjectDataSource2.
 * Form1_Action is kept in ViewState, and every change to it calls FormWebAssociates_ActionChanged,
 * which sets the DetailsView mode and hides fields. On postback, PreRender calls Form1_Refresh,
 * which runs UpdateItem with _form1IsRefreshing set. That lets ItemUpdating copy the posted values
 * onto the entity while the data-source update is cancelled. A real update validates the entity,
 * hands it to the data source, then commits the factory transaction and finishes navigation;
 * errors go to ValidationSummary1.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.Adapters;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;
using GenWise.Web.Controls;

using System.Security.AccessControl;

namespace AspNet_GenWise.Pages
{
  public partial class WebAssociatesForm : Page, IPageValidation
  {
    /// <summary>
    /// The data sources get these instances in their ObjectCreating handlers, so their select,
    /// update and delete calls run on the same factory whose transaction Form1_Transaction commits.
    /// </summary>
    private WebAssociatesFactory _webAssociatesFactory = new WebAssociatesFactory(SessionScope.FactoryScope);
    private WebFormsFactory _webFormsFactory = new WebFormsFactory(SessionScope.FactoryScope);

    #region Form1_Properties
    /// <summary>
    /// Form1_ItemUpdating and Form1_Updating check this flag and cancel the update, so a refresh
    /// pass only pushes posted values into the entity.
    /// </summary>
    private bool _form1IsRefreshing;  // Indicates that the data form is refreshing.
    /// <summary>
    /// Filled lazily by WebAssociatesForm1 once per request; Form1_Updating and Form1_Deleting read
    /// the field directly, relying on an earlier getter call.
    /// </summary>
    private WebAssociates _webAssociatesForm1;

    /// <summary>
    /// Stored in ViewState so the action survives postbacks; it is null until Page_Load first sets
    /// it.
    /// </summary>
    public string Form1_Action
    {
      get
      {
        if (ViewState["Form1_Action"] == null) return null;
        return ViewState["Form1_Action"].ToString();
      }
      set
      {
        // The setter only acts on a real change, so assigning "Change" while already "Change" does
        // not rerun ActionChanged.
        if (ViewState["Form1_Action"] == null || ViewState["Form1_Action"].ToString() != value)
        {
          ViewState["Form1_Action"] = value;
          FormWebAssociates_ActionChanged(value);
        }
      }
    }
    /// <summary>
    /// For "Insert" this gives a new empty entity; otherwise it fetches by the DetailsView key, and
    /// it is null when there is no key.
    /// </summary>
    public WebAssociates WebAssociatesForm1
    {
      get
      {
        if (_webAssociatesForm1 == null)
          _webAssociatesForm1 = Form1_GetCurrent(Form1_Action);
        return _webAssociatesForm1;
      }
    }
    #endregion
    #region DropDown1_Properties
    private WebForms _webFormsDropDown1;

    /// <summary>
    /// With no selection this returns null; otherwise the first fetched WebForms is cached for the
    /// rest of the request.
    /// </summary>
    public WebForms WebFormsDropDown1
    {
      get
      {
        if (DropDown1.SelectedIndex < 0)
        {
          _webFormsDropDown1 = null;
        }
        else if (_webFormsDropDown1 == null)
        {
          // "Select" makes DropDown1_GetCurrent fetch by the selected value rather than create a
          // new WebForms.
          _webFormsDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
        }
        return _webFormsDropDown1;
      }
    }
    public DropDownList DropDown1
    {
      get {
        // The list sits inside FormWebAssociates, so it is looked up by ID on each access rather
        // than declared as a page field.
        return (DropDownList)FormWebAssociates.FindControl("DropDown1");
      }
    }
    #endregion

    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {

      // Event subscriptions are not persisted, so these handlers are attached on every request,
      // postbacks included.
      ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating); 
      ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting); 
      ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating); 
      ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
      ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
      ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);


      ObjectDataSource2.ObjectCreating += new ObjectDataSourceObjectEventHandler(DropDown1_ObjectCreating); 
      ObjectDataSource2.Selecting += new ObjectDataSourceSelectingEventHandler(DropDown1_Selecting); 

      PageValidate += new PageValidationEventHandler(Form1_PageValidate);
      if (!IsPostBack)
      {

        // Get the value of the action from the url, if its not defined it should
        // be an insertion
        if (string.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
          Form1_Action = "Insert";
        else
          Form1_Action = Request.QueryString["Form1_Action"];
        // On first load for an insert, the other query-string pairs preset the new entity; for
        // example, ?Notes=abc passes "abc" to WebUtils.SetValue for the property "Notes". The
        // action and key parameters are skipped.
        if (Form1_Action == "Insert")
        {
          foreach (string key in Request.QueryString.AllKeys)
          {
            if (key == "Form1_Action" || key == "WebAssociateID" || string.IsNullOrEmpty(key))
              continue;
            WebUtils.SetValue(WebAssociatesForm1, key, Request.QueryString[key]);
          }
        }

      }
      else
      {
      }
    }

    #region Page_Validation
    /// <summary>
    /// Each handler is invoked on its own because a multicast call would return only the last
    /// handler's list; here the errors of all handlers are merged.
    /// </summary>
    protected List<Error> OnPageValidate()
    {
            List<Error> lErrorsList = new List<Error>();
            if (_pageValidate != null)
            {
                PageValidationEventHandler lHandler;
                List<Error> lInvocationList;
                foreach (Delegate lDelegate in _pageValidate.GetInvocationList())
                {
                    lHandler = (PageValidationEventHandler)lDelegate;
                    lInvocationList = lHandler(this, EventArgs.Empty);
                    if (lInvocationList != null && lInvocationList.Count > 0)
                    {
                        lErrorsList.AddRange(lInvocationList);
                    }
                }
            }
            return lErrorsList;
    }

    /// <summary>
    /// The summary is reset first, then the validator controls are checked, then the errors of the
    /// entity's handlers are added to the same summary.
    /// </summary>
    public override void Validate()
    {
      ValidationSummary1.Initialize();     
      // base.Validate() validates the forms server-
      // side controls for validity at that time. The validator
      // controls on the page become valid or invalid as a result.
      base.Validate();

      List<Error> lErrors = OnPageValidate();

      foreach (Error lError in lErrors)
      {
        ShowError(lError.ErrorMessage);
      }
    }

    public void ShowError(string pErrorText)
    {
      // An empty message is rejected, so an Error with an empty ErrorMessage makes Validate throw.
      if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
      ValidationSummary1.AddErrorMessage(pErrorText);
    }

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
    #endregion
    #region Form1_Events
    /// <summary>
    /// This runs both for refresh passes and real saves; in both cases Form1_Refresh first copies
    /// NewValues onto the entity. A real save is cancelled when the entity is invalid, so
    /// ObjectDataSource1 is never called with bad data.
    /// </summary>
    protected void FormWebAssociates_ItemUpdating(Object pSender, DetailsViewUpdateEventArgs pEventArgs)
    {
      Form1_Refresh(pEventArgs.NewValues);
      if (_form1IsRefreshing)
      {
        pEventArgs.Cancel = true;
      }
      else
        pEventArgs.Cancel = !_webAssociatesForm1.IsValid;
    }
    /// <summary>
    /// "Insert" restarts the page with a fresh insert URL, while "Cancel" ends the navigation; the
    /// other commands only switch Form1_Action, which changes the DetailsView mode.
    /// </summary>
    protected void FormWebAssociates_ItemCommand(Object pSender, DetailsViewCommandEventArgs pEventArgs)
    {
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
        Response.Redirect(Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
      }
    }
    /// <summary>
    /// This only runs in Edit mode, and false skips validator checks. The flag makes the
    /// ItemUpdating and Updating handlers cancel the store call.
    /// </summary>
    private void Form1_Refresh()
    {
      if (FormWebAssociates.CurrentMode != DetailsViewMode.Edit)
        return;
      _form1IsRefreshing = true;
      FormWebAssociates.UpdateItem(false);
      _form1IsRefreshing = false;
    }

    #endregion

    #region Form1_Methods
    /// <summary>
    /// When the DetailsView would drop to ReadOnly during an insert or change, the mode switch is
    /// cancelled. If the entity was loaded this request, "Change_Dummy" makes the next select bind
    /// the in-memory entity instead of rereading the store.
    /// </summary>
    protected void FormWebAssociates_ModeChanging(Object pSender, DetailsViewModeEventArgs pEventArgs)
    {
      if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (Form1_Action == "Insert" || Form1_Action == "Change"))
      {
        pEventArgs.Cancel = true;
        if (_webAssociatesForm1 != null)
        {
          Form1_Action = "Change_Dummy";
        }
      }
    }

    protected WebAssociates Form1_GetCurrent(string pAction)
    {
      if (pAction == "Insert")
        return new WebAssociates();
      if (FormWebAssociates.DataKey.Values.Count == 0) return null;
      // The first key value must be an int; any other type makes this cast throw.
      int lWebAssociateID = (int)FormWebAssociates.DataKey[0];

      WebAssociates lWebAssociates = _webAssociatesFactory.Fetch(lWebAssociateID);

      return lWebAssociates;
    }

    protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _webAssociatesFactory;
    }
    /// <summary>
    /// For "Insert" and "Change_Dummy", the select goes to the factory's "Dummy" method with the
    /// in-memory entity; other actions keep the select method and parameters set in markup.
    /// </summary>
    protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
      {
        ObjectDataSource1.SelectMethod = "Dummy";
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pWebAssociates", WebAssociatesForm1);
      }
    }
    /// <summary>
    /// A real save replaces the bound parameters with the entity itself; for "Insert", UpdateMethod
    /// is switched so the DetailsView's update command inserts instead.
    /// </summary>
    protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      if (_form1IsRefreshing)
      {
        pEventArgs.Cancel = true;
      }
      else
      {
        if (!_webAssociatesForm1.IsValid)
          throw new ArgumentException("The Object is not valid.");
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pWebAssociates", _webAssociatesForm1);
        switch (Form1_Action)
        {
          case "Insert":
            ObjectDataSource1.UpdateMethod = "Insert";
            break;
        }
      }
    }
    protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      // Reading the property here loads _webAssociatesForm1 from the DetailsView key before it is
      // passed below.
      if (WebAssociatesForm1 == null)
        throw new Exception("Error: Object to delete is null.");

      pEventArgs.InputParameters.Clear();
      pEventArgs.InputParameters.Add("pWebAssociates", _webAssociatesForm1);
    }

    /// <summary>
    /// Errors are shown and marked handled so the page still renders; on success, navigation
    /// finishes only if the commit succeeds.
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
    /// Every posted value except the key is copied onto the entity, and a conversion failure is
    /// reported for that property without stopping the loop. The drop-down choice is then assigned,
    /// null when nothing is selected. Validation is skipped on refresh passes, and after rebinding,
    /// the field visibility for the current action is applied again.
    /// </summary>
    private void Form1_Refresh(IOrderedDictionary pDictionary)
    {
      foreach (string lKey in pDictionary.Keys)
      {
        if (lKey == "WebAssociateID")
        {
          continue;
        }
        try
        {
          WebUtils.SetValue(WebAssociatesForm1, lKey, pDictionary[lKey]);
        }
        catch (Exception e)
        {
          ShowError("There was a datatype mismatch error for the Property " + lKey + " could not assign value =" + pDictionary[lKey] + ". Error Detail:" + e.Message);
        }
      }

      WebAssociatesForm1.WebForms = WebFormsDropDown1;

      if (!_form1IsRefreshing)
      {
        Validate();
      }
      FormWebAssociates.DataBind();
      FormWebAssociates_ActionChanged(Form1_Action);
    }
    #endregion

    /// <summary>
    /// This requires an active transaction from the factory and throws otherwise. A commit error is
    /// shown and false is returned, so the Deleted and Updated handlers keep the user on the page.
    /// </summary>
    protected virtual Boolean Form1_Transaction()
    {
      ITransaction lTransaction = _webAssociatesFactory.GetCurrentTransaction();
      if (lTransaction == null)
        throw new Exception("Transaction is null");
     
      if (!lTransaction.IsActive)
        throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");

      try
      {
        SessionFactory.CommitTransaction();
        return true;
      }
      catch (Exception ex)
      {
        ShowError(ex.GetBaseException().Message);
        return false;
      }
    }

    /// <summary>
    /// Only an entity already loaded this request is validated; otherwise there are no errors.
    /// </summary>
    private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
    {
      if (_webAssociatesForm1 != null)
      {
        return _webAssociatesForm1.Validate();
      }
      else
      {
        return new List<Error>();
      }
    }

    protected DataControlField Form1_GetProperty(string pHeaderText)
    {
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      string lHeaderText;
      foreach (DataControlField  lField in FormWebAssociates.Fields)
      {
        // Spaces are removed from the header before comparing, so a header "Web Forms" matches
        // "WebForms"; null is returned when nothing matches.
        lHeaderText = lField.HeaderText.Replace(" ", string.Empty);
        if (lHeaderText == pHeaderText)
          return lField;
      }
      return null;
    }
    private void FormWebAssociates_ActionChanged(string pNewAction)
    {
      // All fields are shown first so that fields hidden by a previous action reappear.
      foreach (DataControlField lField in FormWebAssociates.Fields)
      {
        lField.Visible = true;
      }
      switch (pNewAction)
      {
        case "Insert":
          FormWebAssociates.ChangeMode(DetailsViewMode.Edit);
          Form1_GetProperty("WebAssociateID").Visible = false;

          break;
        case "Change_Dummy":
        case "Change":
          FormWebAssociates.ChangeMode(DetailsViewMode.Edit);
          Form1_GetProperty("WebAssociateID").Visible = false;

          break;
        case "Delete":
          break;
        case "View":
          FormWebAssociates.ChangeMode(DetailsViewMode.ReadOnly);
          Form1_GetProperty("WebForms").Visible = false;

          break;
        case "Browse":
          
          Form1_GetProperty("WebForms").Visible = false;

          break;
        // An unknown value, such as one from the query string on first load, throws here through
        // the Form1_Action setter.
        default:
          throw new Exception("Action not supported :" + pNewAction);
      }
    }

    protected void FormWebAssociates_PreRender(Object pSender, EventArgs pEventArgs)
    {
      if (IsPostBack)
      {
        Form1_Refresh();
      }
    }

    public List<ICriterion> DropDown1_GetFilters()
    {
      // No filters are added, so the list uses the factory's basic criteria unchanged.
      List<ICriterion> lFilters = new List<ICriterion>();
      return lFilters;
    }

    public ICriteria DropDown1_GetCriteria()
    {
      ICriteria lCriteria = _webFormsFactory.GetBasicCriteria();
      foreach (ICriterion lFilter in DropDown1_GetFilters())
      {
        lCriteria.Add(lFilter);
      }
      return lCriteria;
    }

    protected WebForms DropDown1_GetCurrent(string pAction, int pIndex)
    {
      if (pAction == "Insert")
        return new WebForms();
      // A "--- N/A ---" entry or an empty value means no form; any other non-numeric value makes
      // int.Parse throw.
      if (string.IsNullOrEmpty(DropDown1.SelectedValue)  || DropDown1.SelectedValue.Contains("--- N/A ---"))
        return null;
      int lWebFormID = int.Parse(DropDown1.SelectedValue);
      WebForms lWebForms;
        lWebForms = _webFormsFactory.Fetch(lWebFormID);
      return lWebForms;
    }

    protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _webFormsFactory;
    }
    
    /// <summary>
    /// ObjectDataSource2 receives the criteria and a sort on FormName through these named
    /// parameters.
    /// </summary>
    protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
    {

      ((IDictionary)pEventArgs.InputParameters)["pSortExpression"] = "FormName";
      
      ((IDictionary)pEventArgs.InputParameters)["pCriteria"] = DropDown1_GetCriteria();
    }

    protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
    {

        
    }

    /// <summary>
    /// Each missing link in the chain (item, WebForms, or name) is shown as the text "(NULL)"
    /// instead of failing the binding.
    /// </summary>
    public string Form1_GetWebAssociates_WebForms_FormName(WebAssociates pDataItem)
    {
      if (pDataItem == null) return "(NULL)";
      if (pDataItem.WebForms == null) return "(NULL)";
      if (pDataItem.WebForms.FormName == null) return "(NULL)";
      return pDataItem.WebForms.FormName;
    }
    public string Form1_GetWebAssociates_WebForms_CasePlanCode(WebAssociates pDataItem)
    {
      if (pDataItem == null) return "(NULL)";
      if (pDataItem.WebForms == null) return "(NULL)";
      if (pDataItem.WebForms.CasePlanCode == null) return "(NULL)";
      return pDataItem.WebForms.CasePlanCode;
    }
  }
}
