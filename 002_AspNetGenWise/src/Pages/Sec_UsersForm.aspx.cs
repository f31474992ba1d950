/*
 * Drives a single-record DetailsView for Sec_Users through an ObjectDataSource, with the form mode
 * held as an Action string in ViewState. Page_Load wires the data source and validation events,
 * and on the first request reads Action from the query string; for Insert it also copies the other
 * query-string pairs onto a new entity. On update, the posted values are copied onto the entity
 * and validated by Validate, which combines the ASP.NET validators with the PageValidate
 * subscribers, before the entity goes to the factory. Updated and Deleted then commit the
 * NHibernate transaction and finish navigation if the commit succeeds. On each postback, PreRender
 * runs an edit-mode refresh with _isRefreshing set, so the update pipeline is entered but the
 * write is cancelled.
 */
namespace AspNet_GenWise.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using NHibernate.Criterion;
    using DrameMex;
    using GenWise.Web.Controls;
    
    /// <summary>
    /// Summary description for Sec_UsersForm
    /// </summary>
    public partial class Sec_UsersForm : System.Web.UI.Page, GenWise.Web.Controls.IPageValidation
    {
        /// <summary>
        /// One factory per page instance. Form1_ObjectCreating hands this same instance to the data
        /// source, so Fetch, the data-source calls and GetCurrentTransaction all go through it.
        /// </summary>
        private DrameMex.Sec_UsersFactory _sec_UsersFactory = new DrameMex.Sec_UsersFactory(SessionScope.FactoryScope);
        /// <summary>
        /// True only while Form1_Refresh() runs UpdateItem. ItemUpdating and Form1_Updating read it
        /// to cancel the write, and Form1_Refresh(dictionary) reads it to skip validation.
        /// </summary>
        private bool _isRefreshing = false;
        /// <summary>
        /// Backing field for Sec_UsersForm1. Form1_Updating and Form1_Deleting read it directly,
        /// after an earlier read of the property in the same request has filled it (from
        /// Form1_Refresh or the Deleting check).
        /// </summary>
        private DrameMex.Sec_Users _sec_UsersForm1;
        
        /// <summary>
        /// Form mode: "Insert", "Change", "Change_Dummy", "View" or "Delete". It is kept in
        /// ViewState so it survives postbacks, and it is null until first set.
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
                // Only a real change is stored and reapplied. Setting "Change" while the value is
                // already "Change" neither writes ViewState nor calls FormSec_Users_ActionChanged.
                if (this.ViewState["Action"] == null || this.ViewState["Action"].ToString() != value)
                {
                    this.ViewState["Action"] = value;
                    FormSec_Users_ActionChanged(value);
                }
            }
        }

        /// <summary>
        /// For Insert this is a new Sec_Users; otherwise the record is fetched by the DetailsView's
        /// data key. The result is cached for the rest of the request, so a later Action change in
        /// the same request does not reload it.
        /// </summary>
        public DrameMex.Sec_Users Sec_UsersForm1
        {
            get
            {
                if (_sec_UsersForm1 == null) _sec_UsersForm1 = Form1_GetCurrent(Action);
                return _sec_UsersForm1;
            }
        }
        
        /// <summary>
        /// Handlers are attached on every request, because event subscriptions are not kept between
        /// postbacks.
        /// </summary>
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Attach events to the DataSource
            ObjectDataSource1.ObjectCreating += Form1_ObjectCreating;
            ObjectDataSource1.Selecting += Form1_Selecting;
            ObjectDataSource1.Updating += Form1_Updating;
            ObjectDataSource1.Deleting += Form1_Deleting;
            ObjectDataSource1.Deleted += Form1_Deleted;
            ObjectDataSource1.Updated += Form1_Updated;
            
            // Attach events to the Page
            this.PageValidate += Form1_PageValidate;
    
            // Runs on the first GET only. On postbacks Action comes back from ViewState and the
            // query string is not read again.
            if (!IsPostBack)
            {
                
                // Grab & set the action from the requested querystring.
                // Will default to Insert if action is null
                if (string.IsNullOrEmpty(Request.QueryString["Action"])) Action = "Insert";
                else Action = Request.QueryString["Action"];
                
                // Prefills the new entity. For example, ?Action=Insert&Name=abc passes the pair
                // ("Name", "abc") to WebUtils.SetValue; the Action key and blank keys are skipped.
                if (Action == "Insert")
                {
                    foreach (string QueryString in Request.QueryString.AllKeys)
                    {
                        if (QueryString == "Action" || string.IsNullOrEmpty(QueryString)) continue;
                        
                        WebUtils.SetValue(Sec_UsersForm1, QueryString, Request.QueryString[QueryString]);
                    }
                }
            }
        }
        
        #region PageValidation Controls Code
        // Declare event that different controls can listen to.
        // Each time Validate() is called this event will execute for all
        // objects that subscribe to it. 
        private event PageValidationEventHandler _pageValidate;
        
        // Expose event to external methods
        public event PageValidationEventHandler PageValidate
        {
            add { this._pageValidate += value; }
            remove { this._pageValidate -= value; }
        }
        
        // Run all registered validation methods & return List of errors
        protected List<DrameMex.Error> OnPageValidate()
        {
            // Collects every subscriber's errors into one list. The result is empty, not null,
            // when there are no subscribers or no errors.
            List<DrameMex.Error> errors = new List<DrameMex.Error>();

            // If we hae validation controls that subscribe to _pageValidate 
            // event then execute those methods.
            if (_pageValidate != null)
            {
                PageValidationEventHandler currentHandler;
                
                // Each handler is called separately through the invocation list, because invoking
                // the multicast delegate directly would return only the last handler's list. Null
                // or empty results are skipped.
                foreach (Delegate currentHandlerDelegate in _pageValidate.GetInvocationList())
                {
                    currentHandler = (PageValidationEventHandler)currentHandlerDelegate;
                    
                    List<DrameMex.Error> currentErrors;
                    currentErrors = currentHandler(this, EventArgs.Empty);
                    if (currentErrors != null && currentErrors.Count > 0)
                    {
                        errors.AddRange(currentErrors);
                    }
                }            
            }
            
            return errors;
        }
        
        /// <summary>
        /// Clears the summary, runs the control validators, then runs the entity rules. All entity
        /// errors are joined into one summary message.
        /// </summary>
        public override void Validate()
        {
            // This will execute all controlpecific validation rules
            ValidationSummary1.Initialize();
            base.Validate();
            
            // This will execute all pagespecific validations
            List<DrameMex.Error> errors = OnPageValidate();
            
            if (errors.Count > 0)
            {
                ShowError(DrameMex.Error.ErrorsToString(errors));
            }
        }
        #endregion
        
        #region ValidationSummary's Code
        public void ShowError(string pErrorText)
        {
            // An empty message is rejected, so callers must always pass non-empty text.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        #endregion
        
        #region Form1 Code
        /// <summary>
        /// Raised by FormSec_Users.UpdateItem, both for a user's Update and for the PreRender
        /// refresh. Posted values are copied onto the entity first. A refresh always cancels; a
        /// real update cancels when the entity is not valid, so the data source's Updating sees
        /// only a valid object from this path.
        /// </summary>
        protected void FormSec_Users_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
            Form1_Refresh(pEventArgs.NewValues);

            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
            }
            else
                pEventArgs.Cancel = (! _sec_UsersForm1.IsValid);
        }

        /// <summary>
        /// The checks are separate ifs, each matching one command name. Change, View and Delete
        /// only switch Action, which reapplies the DetailsView mode. Insert reloads this page with
        /// Action=Insert so a fresh entity is created.
        /// </summary>
        protected void FormSec_Users_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Cancel")
            {
                NavigationManager.Current.Finish();
            }
            
            if (pEventArgs.CommandName == "Change")
            {
                Action = "Change";
            }
            
            if (pEventArgs.CommandName == "View")
            {
                Action = "View";
            }
            
            if (pEventArgs.CommandName == "Delete")
            {
                Action = "Delete";
            }
            
            if (pEventArgs.CommandName == "Insert")
            {
                Response.Redirect(this.Page.AppRelativeVirtualPath + "?Action=Insert");
            }
        }
        
        /// <summary>
        /// Refresh the Form to get it in Edit Mode for Validation
        /// </summary>
        private void Form1_Refresh()
        {
            // Only a form in Edit mode has posted edit values to copy.
            if (FormSec_Users.CurrentMode != DetailsViewMode.Edit) return;

            // UpdateItem(false) skips page validation and raises ItemUpdating. With the flag set,
            // the values are copied onto the entity and the view is rebound, but no write happens.
            // The flag is cleared afterwards so a later real update can proceed.
            _isRefreshing = true;
            FormSec_Users.UpdateItem(false);
            _isRefreshing = false;
        }

        /// <summary>
        /// When the DetailsView asks to switch to ReadOnly during Insert or Change, the switch is
        /// refused. Action becomes "Change_Dummy", which keeps Edit mode, hides the UID field and
        /// makes the next select return the in-memory entity.
        /// </summary>
        protected void FormSec_Users_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
        {
            // Keep the Edit Mode while inserting or changing.
            if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (Action == "Insert" || Action == "Change"))
            {
                pEventArgs.Cancel = true;
                Action = "Change_Dummy";// Before the Action changes to Change we want to force a dummy Select instead of Filling with Empty Data.
            }
        }
        
        /// <summary>
        /// Get the Object for the Form from the Database or a new Instance if Insert
        /// </summary>
        /// <param name="pAction">WebForm's Action</param>
        /// <returns></returns>
        protected DrameMex.Sec_Users Form1_GetCurrent(string pAction)
        {
            // Insert needs no lookup. Otherwise the DetailsView's first data key is the UID string
            // passed to Fetch.
            if (pAction == "Insert") return new DrameMex.Sec_Users();
            
           // Get the PK of the selected Row
            string UID = (string)FormSec_Users.DataKey[0];
            
            DrameMex.Sec_Users Sec_Users = _sec_UsersFactory.Fetch(UID);
            return Sec_Users;
        }
        
        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // The data source calls its methods on the page's factory instead of creating its own
            // instance.
            pEventArgs.ObjectInstance = _sec_UsersFactory;
        }
        
        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // A new record, or one just saved, has no key to select by. The select method is
            // therefore switched to Dummy, and its only parameter, pSec_Users, is set to the
            // current entity.
            if (Action == "Insert" || Action == "Change_Dummy") // (Action == "Change_Dummy") - Before the Action changes to Change we want to force a dummy Select instead of Filling with Empty Data.
            {
                ObjectDataSource1.SelectMethod = "Dummy";// Dummy Select Method implemented to just return parameter passed. Safty measure if no PK is passed, could be anything.
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSec_Users", Sec_UsersForm1);
            }
        }
        
        /// <summary>
        /// During a refresh the write is cancelled. Otherwise the entity replaces the DetailsView's
        /// own parameters. For Insert, the update method name is switched to "Insert", so the same
        /// Update command creates the record.
        /// </summary>
        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true; 
            }
            else
            {
                if (!_sec_UsersForm1.IsValid) throw new ArgumentException("The Object is not valid.");
                
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSec_Users", _sec_UsersForm1);
                
                switch (Action)
                {
                    case "Insert" :
                    ObjectDataSource1.UpdateMethod = "Insert";
                    break;
                }
            }
        }
        
        protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Reading the property here loads the entity by key if it is not already cached, which
            // fills the field used below.
            if (Sec_UsersForm1 == null) throw new Exception("Error: Object to delete is null.");

            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSec_Users", _sec_UsersForm1);
        }
        
        protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // A data-source failure is shown in the summary and marked handled, so the page does
            // not throw. On success the transaction is committed, and navigation finishes only if
            // the commit returned true.
            if (pEventArgs.Exception != null)
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                if(Form1_Transaction())
                {
                    NavigationManager.Current.Finish();
                }
            }
        }
        
        protected void Form1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Handled the same way as a delete, after either an insert or an update.
            if (pEventArgs.Exception != null)
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                if(Form1_Transaction())
                {
                    NavigationManager.Current.Finish();
                }
            }
        }

        /// <summary>
        /// Each posted field goes through WebUtils.SetValue. A failure is reported for its key and
        /// the loop continues, so one bad field does not block the rest. Validation runs only
        /// outside a refresh. The view is then rebound, and FormSec_Users_ActionChanged reapplies
        /// visibility and mode for the current Action.
        /// </summary>
        private void Form1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
        {
            foreach (string key in pDictionary.Keys)
            {
                try
                {
                    WebUtils.SetValue(Sec_UsersForm1, key, pDictionary[key]);
                }
                catch (Exception e)
                {
                    ShowError("There was a datatype mismatch error for the Property " + key + " could not assign value =" + pDictionary[key]  + ". Error Detail:"  + e.Message);
                }
            }
            
            if (! _isRefreshing)
            {
                Validate();
            }
            
            FormSec_Users.DataBind();
            FormSec_Users_ActionChanged(Action);
        }
        
        /// <summary>
        /// Requires the factory's current transaction to exist and still be active. A commit error
        /// becomes a summary message and a false result, so callers stay on the page. The method is
        /// virtual so a subclass can replace the commit step.
        /// </summary>
        protected virtual bool Form1_Transaction()
        {
            NHibernate.ITransaction transaction = _sec_UsersFactory.GetCurrentTransaction();

            if (transaction == null) throw new Exception("Transaction is null");
            if (!transaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            
            try
            {
                // Call the Session which Manage Transactions
                DrameMex.SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                ShowError(ex.GetBaseException().Message);
                return false;
            }
        }
        
        /// <summary>
        /// Subscribed to PageValidate in Page_Load. Returns the entity's own rule errors, or an
        /// empty list if the entity was not loaded this request.
        /// </summary>
        private List<DrameMex.Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            if (_sec_UsersForm1 != null)
            {
                return _sec_UsersForm1.Validate();
            }
            else
            {
                return new List<DrameMex.Error>();
            }
        }
        
        /// <summary>
        /// Compares header text with its spaces removed; for example, the header "First Name"
        /// matches "FirstName". Returns null when no field matches.
        /// </summary>
        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");

            string HeaderText;
            foreach(DataControlField Field in FormSec_Users.Fields)
            {
                HeaderText = Field.HeaderText.Replace(" ", string.Empty);
                if (HeaderText == pHeaderText) return Field;
            }

            return null;
        }
        
        /// <summary>
        /// Every field is reset to visible before the mode for the new action is applied. Change
        /// and Change_Dummy hide the UID field and switch off its two validators. Delete and Browse
        /// leave the current mode as it is.
        /// </summary>
        private void FormSec_Users_ActionChanged(string pNewAction)
        {
            // Defaults
            foreach (DataControlField Field in FormSec_Users.Fields)
            {
                Field.Visible = true;
            }
            
            switch (pNewAction)
            {
                case "Insert":
                FormSec_Users.ChangeMode(DetailsViewMode.Edit);
                break;
                case "Change_Dummy":
                case "Change":
                FormSec_Users.ChangeMode(DetailsViewMode.Edit);
                Form1_GetProperty("UID").Visible = false;//PrimaryKey column (or Auto Increment)
                
                // Disable Validator if Non Editable
                WebControl Validator;
                Validator = FormSec_Users.FindControl("UID_DTypeVal1") as WebControl;
                if (Validator != null) Validator.Enabled = false;
                Validator = FormSec_Users.FindControl("Uid_ReqVal1") as WebControl;
                if (Validator != null) Validator.Enabled = false;
                break;
                case "Delete":
                break;
                case "View":
                FormSec_Users.ChangeMode(DetailsViewMode.ReadOnly);
                break;
                case "Browse":
                break;
            }
        }
        
        /// <summary>
        /// On each postback, posted edit values are copied onto the entity and the view is rebound
        /// before rendering, so the displayed form matches the entity.
        /// </summary>
        protected void FormSec_Users_PreRender(object pSender, EventArgs pEventArgs)
        {
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        }
        #endregion
    }
}
