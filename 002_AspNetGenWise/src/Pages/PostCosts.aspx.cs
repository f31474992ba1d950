/*
 * Edits and saves one cost entry for the current matter in a DetailsView bound through an
 * ObjectDataSource to a ledger factory. The current action lives in view state; for Insert and
 * Change_Dummy the data source selects the in-memory ledger instead of querying. On each postback
 * PreRender runs a refresh that pushes posted values into the ledger and rebinds without saving. A
 * real update validates, calls the factory's Insert for new entries, adds the costs to the
 * matter's recoverable costs and commits the factory's transaction before navigation finishes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Specialized;

using DrameMex;
using NHibernate;
using NHibernate.Criterion;
using GenWise.Web.Controls;

namespace AspNet_GenWise.Pages
{
  /// <summary> Code behind file for PostCosts.aspx page </summary>
  public partial class PostCosts : System.Web.UI.Page, IPageValidation
  {
    #region Constructors

    /// <summary>Constructor </summary>
    public PostCosts() { }

    #endregion Constructors

    #region Fields
  

    #endregion Fields 

    #region Properties
    /// <summary> Property to save the ViewState of the form Form1_Action field </summary>
    public string Form1_Action
    {
      // Returns null until an action has been stored for this page's view state.
      get
      {
        if (ViewState["Form1_Action"] == null) return null;
        else return ViewState["Form1_Action"].ToString();
      }
      set
      {
        // Only a changed value is stored, so setting the same action again does not re-run the
        // mode switch.
        if (ViewState["Form1_Action"] == null ||
          ViewState["Form1_Action"].ToString() != value)
        {
          ViewState["Form1_Action"] = value;
          // ActionChanged throws for unsupported actions, and by then the new value is already in
          // view state.
          FormDebtCostingLedger_ActionChanged(value);
        }
      }
    }

    /// <summary>
    /// Gets the current DebtCostingLedgerForm1 for the Details page
    /// </summary>
    public DebtCostingLedger DebtCostingLedgerForm1
    {
      get
      {
        // Cached for the rest of the request. For Insert this is a new empty ledger on every
        // request, so posted values must be copied back into it each postback.
        if (_debtCostingLedgerForm1 == null)
          _debtCostingLedgerForm1 = Form1_GetCurrent(this.Form1_Action);
        return _debtCostingLedgerForm1;
      }      
    }



    
    /// <summary>
    /// Adds this entry's costs to the matter, treating null recoverable costs as zero: null plus
    /// 150 gives 150, then 150 plus 25 gives 175. A null Costs makes .Value throw
    /// InvalidOperationException.
    /// </summary>
    private void UpdateMatter()
    {
      Matters currentMatter = this._debtCostingLedgerForm1.Matters;
      MattersFactory mf = new MattersFactory();
      currentMatter.RecoverableCosts = currentMatter.RecoverableCosts.GetValueOrDefault() + this._debtCostingLedgerForm1.Costs.Value;
      mf.Save(currentMatter);
    }

    #endregion Properties


    #region Event Handlers

    /// <summary>
    /// Load Page Event
    /// </summary>
    /// <param name="pSender"></param>
    /// <param name="pEventArgs"></param>
    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
      string currentCaseCode = BOUtils.GetCurrentMatterCaseCode();

      //Assign Event Handlers
      ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
      ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
      ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
      ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
      // Handlers are attached on every request, postbacks included, because each request builds a
      // new page instance.
      PageValidate += new PageValidationEventHandler(Form1_PageValidate);
      
      
      // Without a Form1_Action query value the page starts in Insert mode.
      if (!IsPostBack)
      {
        //Set default form action 
        if (string.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
          Form1_Action = "Insert";
        else
          Form1_Action = Request.QueryString["Form1_Action"];

        //Assign Default Values for the Form1 Insert action
        if (Form1_Action == "Insert")
        {
         
          foreach (string pParameterKey in Request.QueryString.AllKeys)
          {
            // The action key and keyless query parameters are not ledger values, so they are
            // skipped.
            if (pParameterKey == "Form1_Action" ||
                String.IsNullOrEmpty(pParameterKey))
              continue;
            // Each other key and its string value go to WebUtils.SetValue on the new ledger, so
            // the query string can preset fields.
            WebUtils.SetValue(DebtCostingLedgerForm1, pParameterKey, Request.QueryString[pParameterKey]);
          }
          /**
           * Sets Current Matter against which we are about to post the costs
           */
          DebtCostingLedgerForm1.Matters = BOUtils.GetCurrentMatter(); 
        }



      }
    }

    #region Validation

    /// <summary>
    /// Walks the invocation list because invoking a multicast delegate directly returns only the
    /// last handler's list.
    /// </summary>
    protected List<Error> OnPageValidate()
    {
      List<Error> value = new List<Error>();
      if (_pageValidate != null)
      {
        foreach (PageValidationEventHandler item in _pageValidate.GetInvocationList())
        {
          List<Error> errors = item(this, EventArgs.Empty);
          if (errors != null && errors.Count > 0)
          {
            value.AddRange(errors);
          }
        }
      }
      return value;
    }

    public override void Validate()
    {
      // The summary is initialized before this pass adds any messages.
      this.ValidationSummary1.Initialize();
      base.Validate();
      // Control validators run first, then each PageValidate handler's errors are appended to the
      // summary.
      List<Error> errors = OnPageValidate();
      foreach (Error item in errors)
      {
        ShowError(item.ErrorMessage);
      }
    }

    public void ShowError(string pErrorText)
    {
      if (string.IsNullOrEmpty(pErrorText)) 
        throw new ArgumentNullException("pErrorText");
      ValidationSummary1.AddErrorMessage(pErrorText);
    }
    /// <summary>
    /// Backing delegate for PageValidate; OnPageValidate reads it to call each subscriber.
    /// </summary>
    private event PageValidationEventHandler _pageValidate;
    public event PageValidationEventHandler PageValidate
    {
      add { _pageValidate += value; }
      remove { _pageValidate -= value; }
    }
    #endregion

    #region Form1 Event Handlers
    /// <summary> Handles the form Form1 ItemUpdating event</summary>
    protected void FormDebtCostingLedger_ItemUpdating(object pSender
      , System.Web.UI.WebControls.DetailsViewUpdateEventArgs pEventArgs)
    {
      // Copies posted values into the ledger first, so both the refresh path and a real update
      // work on current input.
      Form1_Refresh(pEventArgs.NewValues);
      // A refresh only redraws the form, so its update is always cancelled; a real update proceeds
      // only when the ledger is valid.
      if (_form1IsRefreshing)
      {
        pEventArgs.Cancel = true;
      }
      else
        pEventArgs.Cancel = !_debtCostingLedgerForm1.IsValid;
    }

    /// <summary> Handles the form Form1 ItemCommand event</summary>
    protected void FormDebtCostingLedger_ItemCommand(object pSender
      , System.Web.UI.WebControls.DetailsViewCommandEventArgs pEventArgs)
    {
      // Cancel leaves through the navigation manager; Insert reloads this page with
      // Form1_Action=Insert so a new ledger starts.
      if (pEventArgs.CommandName == "Cancel")
      {
        NavigationManager.Current.Finish();
      }
      if (pEventArgs.CommandName == "Change")
        Form1_Action = "Change";
      if (pEventArgs.CommandName == "View")
        Form1_Action = "View";
      if (pEventArgs.CommandName == "Delete")
        Form1_Action = "Delete";
      if (pEventArgs.CommandName == "Insert")
        Response.Redirect(this.Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
    }


    /// <summary> Handles the form Form1 Update event</summary>
    private void Form1_Refresh()
    {
      // Only Edit mode has posted field values to read back.
      if (FormDebtCostingLedger.CurrentMode != DetailsViewMode.Edit)
        return;
      _form1IsRefreshing = true;
      // UpdateItem(false) skips validation controls and raises ItemUpdating, which sees the flag
      // and cancels the save.
      FormDebtCostingLedger.UpdateItem(false);
      _form1IsRefreshing = false;
    }

    /// <summary> Handles the form Form1 ModeChanging event</summary>
    protected void FormDebtCostingLedger_ModeChanging(object pSender
      , DetailsViewModeEventArgs pEventArgs)
    {
      // Keeps the form editable when the DetailsView tries to go read-only during Insert or
      // Change.
      if (pEventArgs.NewMode == DetailsViewMode.ReadOnly
        && (Form1_Action == "Insert"
        || Form1_Action == "Change"))
      {
        pEventArgs.Cancel = true;
        // Once a ledger exists, switching to Change_Dummy returns the form to Edit and makes the
        // data source bind the in-memory ledger.
        if (_debtCostingLedgerForm1 != null)
          this.Form1_Action = "Change_Dummy";
      }
    }


    /// <summary> Gets the current DebtCostingLedger for the page</summary>
    /// <param name="pAction">Current Action of the page</param>
    /// <returns>Instance of DebtCostingLedger</returns>
    protected DebtCostingLedger Form1_GetCurrent(string pAction)
    {
      // Insert always gets a new object; otherwise the ledger is fetched by the DetailsView's
      // first key, which must be an int.
      if (pAction == "Insert") return new DebtCostingLedger();
      else if (FormDebtCostingLedger.DataKey.Values.Count == 0) return null;
      else
      {
        int myKey = (int)FormDebtCostingLedger.DataKey[0];
        DebtCostingLedger debtCostingLedger = _debtCostingLedgerFactory.Fetch(myKey);
        return debtCostingLedger;
      }
    }

    /// <summary> Creates the data source control for the form Form1 </summary>
    protected void Form1_ObjectCreating(object pSender
      , ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _debtCostingLedgerFactory;
    }

    /// <summary> Handles the data source control Selecting event for the form Form1 </summary>
    protected void Form1_Selecting(object pSender
      , ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      // Switching to the Dummy select method keeps the data source from querying and binds the
      // form to the in-memory ledger.
      if (((Form1_Action == "Insert") || (Form1_Action == "Change_Dummy")))
      {
        //Create Dummy select to avoid a call with the default select
        ObjectDataSource1.SelectMethod = "Dummy"; ;
        // Parameters are cleared so Dummy receives only the ledger.
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pDebtCostingLedger", DebtCostingLedgerForm1);
      }
    }

    /// <summary> Handles the data source control Updating event for the 
    /// form Form1 </summary>
    protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
      // Second guard: a refresh must never reach the factory's update method.
      if (_form1IsRefreshing)
      {
        pEventArgs.Cancel = true;
      }
      else
      {
        // ItemUpdating already cancels invalid ledgers, so reaching here with one is treated as an
        // error.
        if (!_debtCostingLedgerForm1.IsValid)
          throw new ArgumentException("The Object is not valid.");
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pDebtCostingLedger", _debtCostingLedgerForm1);
        switch (this.Form1_Action)
        {
          case "Insert":
            // Only Insert redirects the call to the factory's Insert method; other actions keep
            // the configured update method.
            ObjectDataSource1.UpdateMethod = "Insert";
            break;
        }
      }
    }

    /// <summary>After update, process exceptions and clean resources</summary>
    protected void Form1_Updated(object pSender
      , ObjectDataSourceStatusEventArgs pEventArgs)
    {
      // Marking the exception handled keeps the user on this page with the message in the summary.
      if (pEventArgs.Exception != null)
      {
        ShowError(pEventArgs.Exception.GetBaseException().Message);
        pEventArgs.ExceptionHandled = true;
      }
      else
      {
        // Navigation finishes only after the matter update and commit succeed.
        if (Form1_Transaction())
        {
          NavigationManager.Current.Finish();
        }
      }
    }
    #endregion Form1 Event Handlers

    #region Methods


    #region Form1 Methods

    /// <summary>
    /// Call all custom refreshes partials methods
    /// </summary>
    /// <param name="pDictionary"></param>
    private void Form1_Refresh(IOrderedDictionary pDictionary)
    {
      // A bad value is reported and the loop continues, so one mismatched field does not stop the
      // others.
      foreach (string myKey in pDictionary.Keys)
      {
        try
        {
          WebUtils.SetValue(DebtCostingLedgerForm1, myKey, pDictionary[myKey]);
        }
        catch (Exception ex)
        {
          ShowError("There was a datatype mismatch error for the Property "
            + myKey + " could not assign value =" + pDictionary[myKey]
            + ". Error Detail:" + ex.Message);
        }
      }
      // For Insert these server-set fields overwrite any posted values; Type is always "Costs" and
      // Entrydate is the current time.
      if (this.Form1_Action == "Insert")
      {
        _debtCostingLedgerForm1.Postingref = BOUtils.GetNextDebtCostingLedgerNumber();
        _debtCostingLedgerForm1.Matters = BOUtils.GetCurrentMatter();
        this._debtCostingLedgerForm1.Enteredby = "WebUser";
        this._debtCostingLedgerForm1.Type = "Costs";
        this._debtCostingLedgerForm1.Entrydate = DateTime.Now;
      }
      // Business validation runs only on a real update, not during the PreRender refresh.
      if (!_form1IsRefreshing) { Validate(); }
      FormDebtCostingLedger.DataBind();
      // Re-applies the action so the form returns to Edit mode after rebinding.
      FormDebtCostingLedger_ActionChanged(this.Form1_Action);
    }

    /// <summary>
    /// The transaction comes from the same factory instance handed to the data source, so it must
    /// still be active after the save.
    /// </summary>
    protected virtual bool Form1_Transaction()
    {
      ITransaction transaction = _debtCostingLedgerFactory.GetCurrentTransaction();
      if (transaction == null)
        throw new Exception("Transaction is null");
      // Missing or already committed transactions throw outside the try, so they are not shown in
      // the summary.
      if (!transaction.IsActive)
        throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
      try
      {
        //Update Matter with the recoverable costs 
        this.UpdateMatter();

        SessionFactory.CommitTransaction();
        return true;
      }
      catch (Exception ex)
      {
        // Failures in the matter update or commit are shown and return false, so navigation does
        // not finish.
        ShowError(ex.GetBaseException().Message);
        return false;
      }
    }

    #endregion /Form1 Methods


    #region Extra Methods


    private List<Error> Form1_PageValidate(Object pSender, EventArgs pEventArgs)
    {
      // Until the ledger has been loaded this request there is nothing to validate, so no errors
      // are reported.
      if (_debtCostingLedgerForm1 != null)
      {
        //Object level validation includes validation of child collection objects and business rules. 
        return _debtCostingLedgerForm1.Validate();
      }
      return new List<Error>();
    }



    /// <summary> Returns the <see cref="DataControlField"/> for the property </summary>
    /// <param name="pHeaderText">The Header Text of the property</param>
    /// <returns>The <see cref="DataControlField"/> for the property</returns>
    protected DataControlField Form1_GetProperty(string pHeaderText)
    {
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      foreach (DataControlField field in FormDebtCostingLedger.Fields)
      {
        // Header text is compared with spaces removed and case kept, so "Entry Date" matches
        // "EntryDate" but not "entrydate"; no match returns null.
        string myField = field.HeaderText.Replace(" ", string.Empty);
        if (myField == pHeaderText)
          return field;
      }
      return null;
    }

    /// <summary> Handles the Form1 ActionChanged event </summary>
    private void FormDebtCostingLedger_ActionChanged(string pNewAction)
    {
      // Every field is made visible again before the new action is applied.
      foreach (DataControlField field in FormDebtCostingLedger.Fields)
      {
        field.Visible = true;
      }
      switch (pNewAction)
      {
        // Insert and Change_Dummy both edit the in-memory ledger, so both force Edit mode.
        case "Change_Dummy":
        case "Insert":
          FormDebtCostingLedger.ChangeMode(DetailsViewMode.Edit);
          break;
        case "Browse":
          return;
        // Any other action, including Change, View and Delete, throws here.
        default:
          throw new Exception("Action not supported :" + pNewAction);
      }
    }

    /// <summary> Handles the form Form1 OnPreRender event</summary>
    protected void FormDebtCostingLedger_PreRender(Object pSender, EventArgs pEventArgs)
    {
      if (IsPostBack)
      {
        // Pushes posted values into the ledger and rebinds on each postback without saving.
        Form1_Refresh();       
      }
    }

    #endregion Extra Methods
    #endregion Methods       

    #endregion Event Handlers

    #region Member variables
    /// <summary>
    /// True only while Form1_Refresh runs UpdateItem, telling the update handlers to cancel and
    /// skip validation.
    /// </summary>
    private bool _form1IsRefreshing;
    /// <summary>
    /// Several methods read this field directly instead of DebtCostingLedgerForm1, so they depend
    /// on the property having been read earlier in the request.
    /// </summary>
    private DebtCostingLedger _debtCostingLedgerForm1 = null;
    /// <summary>
    /// One factory per page instance; ObjectCreating hands this instance to the data source.
    /// </summary>
    private DebtCostingLedgerFactory _debtCostingLedgerFactory = new DebtCostingLedgerFactory(SessionScope.FactoryScope);

    #endregion
  }
}
