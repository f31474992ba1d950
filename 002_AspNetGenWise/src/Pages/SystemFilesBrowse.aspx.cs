/*
 * Lists SystemFiles records in a GridView bound through an ObjectDataSource. Its select receives
 * an NHibernate criteria made of the factory's basic criteria plus an optional text filter, a
 * case-insensitive substring match on whichever of Name, Prefix or Actual_prefix is the current
 * sort column. Inline updates and deletes load the row's entity by its Name key, copy the row's
 * values onto it, validate it and hand it to the factory; Updated and Deleted then commit the
 * current transaction. Insert, Change and View store the current URL with the navigation manager
 * and redirect to the SystemFilesForm page.
 */
namespace AspNet_GenWise.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Data;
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
    /// Summary description for SystemFilesBrowse
    /// </summary>
    public partial class SystemFilesBrowse : System.Web.UI.Page, GenWise.Web.Controls.IPageValidation
    {
        /// <summary>
        /// One factory per page instance. Browse1_ObjectCreating hands this same instance to the
        /// data source, and Browse1_Transaction asks it for the current transaction.
        /// </summary>
        private DrameMex.SystemFilesFactory _systemFilesFactory = new DrameMex.SystemFilesFactory(SessionScope.FactoryScope);
        /// <summary>
        /// Entity for the selected or deleted row, cached for the rest of the request.
        /// </summary>
        private DrameMex.SystemFiles _systemFilesBrowse1;
        
        /// <summary>
        /// Returns null whenever no row is selected, and discards any cached entity in that case.
        /// Otherwise it returns the selected row's entity, loaded by key on first read and then
        /// reused. Browse1_RowDeleting sets the field directly instead of going through this
        /// getter.
        /// </summary>
        public DrameMex.SystemFiles SystemFilesBrowse1
        {
            get
            {
                if (Browse1.SelectedIndex < 0)
                {
                    _systemFilesBrowse1 = null;
                }
                else if (_systemFilesBrowse1 == null)
                {
                    _systemFilesBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
                }
                
                return _systemFilesBrowse1;
            }
        }
        
        /// <summary>
        /// Data-source and validation handlers are attached on every request, since subscriptions
        /// do not survive postbacks.
        /// </summary>
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Attach events to the DataSource
            ObjectDataSource1.ObjectCreating += Browse1_ObjectCreating;
            ObjectDataSource1.Selecting += Browse1_Selecting;
            ObjectDataSource1.Updating += Browse1_Updating;
            ObjectDataSource1.Deleting += Browse1_Deleting;
            ObjectDataSource1.Deleted += Browse1_Deleted;
            ObjectDataSource1.Updated += Browse1_Updated;
            
            // Attach events to the Page
            this.PageValidate += Browse1_PageValidate;
            
            // The first load sorts by Name ascending. The sort column also decides which property
            // the search text filters.
            if (!IsPostBack)
            {
                // Fix the first sort column
                Browse1.Sort("Name", SortDirection.Ascending);
            }
            
            // First call for Action Change
            Browse1_ActionChanged("Browse");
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
            // Gathers the errors from every subscriber. The result is an empty list, never null,
            // when nothing fails.
            List<DrameMex.Error> errors = new List<DrameMex.Error>();

            // If we hae validation controls that subscribe to _pageValidate 
            // event then execute those methods.
            if (_pageValidate != null)
            {
                PageValidationEventHandler currentHandler;
                
                // Each subscriber is invoked on its own, so every returned list is kept rather
                // than only the last one. Null or empty results add nothing.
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
        /// Resets the summary, runs the control validators, then the entity rules. All entity
        /// errors are shown as one combined message.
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
            // Callers must pass non-empty text; null or empty text throws.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        #endregion

        #region Browse1 Code
        /// <summary>
        /// Selecting the edited row makes SystemFilesBrowse1 load that row's entity.
        /// Browse1_Refresh fills that entity with the new values and validates it, and an invalid
        /// result cancels before Browse1_Updating runs.
        /// </summary>
        protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
        {
            Browse1.SelectedIndex = pEventArgs.RowIndex;
            
            Browse1_Refresh( pEventArgs.NewValues);
            
            if (!_systemFilesBrowse1.IsValid)
            {
                pEventArgs.Cancel = true;
            }
        }
        
        /// <summary>
        /// The entity is fetched by the row's key and stored in the field directly. Browse1_Refresh
        /// then applies the row's values through SystemFilesBrowse1 and runs validation.
        /// </summary>
        protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
        {
            // For the delete the Current here is based on the PK of the table = NAME
             _systemFilesBrowse1 = Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
            
            Browse1_Refresh( pEventArgs.Values);
        }
        
        /// <summary>
        /// Insert, Change and View each store the current URL with the navigation manager before
        /// redirecting. Change and View take their target URL from the row button's
        /// CommandArgument.
        /// </summary>
        protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Insert")
            {
                NavigationManager.Current.Add(Request.Url.ToString());
                String FormURL = "SystemFilesForm.aspx?Action=Insert";
                Response.Redirect(FormURL);
            }
            
            if (pEventArgs.CommandName == "Change")
            {
                NavigationManager.Current.Add(Request.Url.ToString());
                String FormURL = pEventArgs.CommandArgument.ToString();
                Response.Redirect(FormURL);
            }
            
            if (pEventArgs.CommandName == "Delete")
            {
              // Handled by YES/NO pupup and JavaScript Post So no Event will come here
            }
            
            if (pEventArgs.CommandName == "View")
            {
                NavigationManager.Current.Add(Request.Url.ToString());
                String FormURL = pEventArgs.CommandArgument.ToString();
                Response.Redirect(FormURL);
            }
        }
        
        /// <summary>
        /// On the header row, an ascending or descending image is appended to the column that
        /// WebUtils.FindColumnIndex returns for the sort expression. Nothing is added when there is
        /// no sort expression or no matching column. On data rows, the Name key's two validators
        /// are switched off, since Browse1_Refresh never writes NAME.
        /// </summary>
        protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {
             if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {
               if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;

                Int32 HeaderIndex;
                HeaderIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                if (HeaderIndex < 0) return;
                
                Image SortOrderImage = new Image();
                if ((pSender as GridView).SortDirection == SortDirection.Ascending)
                {
                    SortOrderImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif"; 
                }
                else
                {
                    SortOrderImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif"; 
                }
                
                pEventArgs.Row.Cells[HeaderIndex].Controls.Add(SortOrderImage);
            }
            
            if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                // Disable Validator if Non Editable
                WebControl Validator;
                Validator = pEventArgs.Row.FindControl("NAME_DTypeVal1") as WebControl;
                if (Validator != null) Validator.Enabled = false;
                Validator = pEventArgs.Row.FindControl("Name_ReqVal1") as WebControl;
                if (Validator != null) Validator.Enabled = false;
            }
        }
        
        /// <summary>
        /// A new sort never applies an old search text to a different column.
        /// </summary>
        protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
        {
            SearchText1.Text = string.Empty;// Reset Search Filter on Sorting Columns.
        }
        
        /// <summary>
        /// Holds at most one criterion, the locator filter. An empty list leaves the basic criteria
        /// unfiltered.
        /// </summary>
        public List<ICriterion> Browse1_GetFilters()
        {
            List<ICriterion> criterion = new List<ICriterion>();
    
            ICriterion locatorFilter =  GetBrowse1LocatorFilter();
            if (locatorFilter != null)
            {
                criterion.Add(locatorFilter);
            }
    
            return criterion;
        }
        
        /// <summary>
        /// Built afresh for every select, including the count query, so row counts and rows use the
        /// same filter.
        /// </summary>
        public NHibernate.ICriteria Browse1_GetCriteria()
        {
            NHibernate.ICriteria criteria;
            criteria = _systemFilesFactory.GetBasicCriteria();
            
            foreach (ICriterion crit in Browse1_GetFilters())
            {
                criteria.Add(crit);
            }
            
            return criteria;
        }
        
        /// <summary>
        /// Gets the Current Object from the Browse1. 
        /// Ensure correct IndexOf(PrimaryKey) for your Table in your implementation
        /// </summary>
        /// <param name="pAction">WebForm's Action</param>
        /// <param name="pIndex">current Row Index</param>
        /// <returns></returns>
        protected DrameMex.SystemFiles Browse1_GetCurrent(string pAction, Int32 pIndex)
        {
            // Insert needs no lookup. For other actions the row's first data key, the Name, is
            // passed to Fetch; for example, row index 2 reads DataKeys[2][0].
            if (pAction == "Insert") return new DrameMex.SystemFiles();
            
            // Get the PK of the selected Row
            string Name = (string)Browse1.DataKeys[pIndex][0];
            
            DrameMex.SystemFiles SystemFiles = _systemFilesFactory.Fetch(Name);
            return SystemFiles;
        }
        
        protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // The data source calls its methods on the page's factory instead of creating its own
            // instance.
            pEventArgs.ObjectInstance = _systemFilesFactory;
        }
        
        protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // For the row-count call, pSortExpression is removed so the parameters match the count
            // method by name. Both the count and the row select receive the same pCriteria.
            if (pEventArgs.ExecutingSelectCount)
            {
                 pEventArgs.InputParameters.Remove("pSortExpression");                
            }

            pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
        }
        
        protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {

            // Passes the entity already filled by Browse1_Refresh in place of the grid's raw
            // values. An invalid entity throws here if RowUpdating has not already cancelled.
            if (!_systemFilesBrowse1.IsValid) throw new ArgumentException("The Object is not valid.");
            
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemFiles", _systemFilesBrowse1);
        }          
        
        protected void Browse1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // The entity was set by Browse1_RowDeleting from the row's key.
            if (_systemFilesBrowse1 == null) throw new Exception("Error: Object to delete is null.");

            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemFiles", _systemFilesBrowse1);
        }
        
        protected void Browse1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // A failed delete is shown in the summary and marked handled, so the page does not
            // throw. Otherwise the transaction is committed, and Browse1_Transaction reports any
            // commit error itself.
            if (pEventArgs.Exception != null)
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                Browse1_Transaction();
            }
        }
        
        protected void Browse1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Handled the same way as a delete. The grid stays on this page whether or not the
            // commit succeeds.
            if (pEventArgs.Exception != null)
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                Browse1_Transaction();
            }
        }

        /// <summary>
        /// The NAME key is skipped, so an inline edit never changes it. Other fields go through
        /// WebUtils.SetValue; a failure is reported for its key and the loop continues. Validation
        /// always runs here, and the grid is then rebound.
        /// </summary>
        private void Browse1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
        {
            foreach (string key in pDictionary.Keys)
            {
                if (key == "NAME") continue; // Ignore insertion of PK in a browse.
                
                try
                {
                    WebUtils.SetValue(SystemFilesBrowse1, key, pDictionary[key]);
                }
                catch (Exception e)
                {
                    ShowError("There was a datatype mismatch error for the Property " + key + " could not assign value =" + pDictionary[key]  + ". Error Detail:"  + e.Message);
                }
            }            

            Validate();
            
            Browse1.DataBind();
        }
        
        /// <summary>
        /// Requires the factory's current transaction to exist and still be active. A commit error
        /// becomes a summary message and a false result. The method is virtual so a subclass can
        /// replace the commit step.
        /// </summary>
        protected virtual bool Browse1_Transaction()
        {
            NHibernate.ITransaction transaction = _systemFilesFactory.GetCurrentTransaction();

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
        /// Subscribed to PageValidate in Page_Load. Returns the current row entity's rule errors,
        /// or an empty list if no entity is loaded.
        /// </summary>
        private List<DrameMex.Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            if (_systemFilesBrowse1 != null)
            {
                return _systemFilesBrowse1.Validate();
            }
            else
            {
                return new List<DrameMex.Error>();
            }
        }
        
        /// <summary>
        /// Compares column header text with its spaces removed, and returns null when no column
        /// matches.
        /// </summary>
        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");

            string HeaderText;
            foreach(DataControlField Field in Browse1.Columns)
            {
                HeaderText = Field.HeaderText.Replace(" ", string.Empty);
                if (HeaderText == pHeaderText) return Field;
            }

            return null;
        }      

        /// <summary>
        /// Page_Load calls this with "Browse" on every request, and that case only makes every
        /// column visible. For Change or Change_Dummy, the NAME column would be hidden.
        /// </summary>
        private void Browse1_ActionChanged(string pNewAction)
        {
            foreach (DataControlField Field in Browse1.Columns)
            {
                Field.Visible = true;
            }      
            
            switch (pNewAction)
            {
                case "Insert":
                break;
                case "Change_Dummy":
                case "Change":
                Browse1_GetProperty("NAME").Visible = false;//First Column in your Browse
                break;
                case "Delete":
                break;
                case "View":
                break;
                case "Browse":
                break;
            }
        }
        
        /// <summary>
        /// Rebinding on each postback reloads the rows after an update, a delete or a search.
        /// </summary>
        protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
        {
            if (IsPostBack)
            {
                Browse1.DataBind();
            }
        }
        #endregion
        
        /// <summary>
        /// No search text means no filter. Otherwise the text is matched anywhere in the sorted
        /// column, ignoring case; for example, sorting by "Prefix" with text "ab" matches a prefix
        /// of "xABy". Any other sort column gives no filter.
        /// </summary>
        public ICriterion GetBrowse1LocatorFilter()
        {
            string SortExpression = Browse1.SortExpression;
            ICriterion returnObject = null;
                
            if (string.IsNullOrEmpty(SearchText1.Text)) return returnObject;
            
            try
            {
                switch (SortExpression)
                {
                    case "Name" :
                    returnObject = new LikeExpression("Name", SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
                    break;
                    case "Prefix" :
                    returnObject = new LikeExpression("Prefix", SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
                    break;
                    case "Actual_prefix" :
                    returnObject = new LikeExpression("Actual_prefix", SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
                    break;
                    default:
                    returnObject = null;
                    break;
                }
            }
            catch (FormatException)
            {
                // The search text is cleared, so the next bind runs unfiltered.
                ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }

            return returnObject;
        }
        
        protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
        {
            // Rebinding reruns Browse1_Selecting, which reads the new search text into the
            // criteria.
            Browse1.DataBind();
        }
        protected string Browse1_GetFormURL_Change(DrameMex.SystemFiles pSystemFiles)
        {
            // The Name key is URL-encoded into the link so that special characters survive the
            // query string; a null entity throws.
            if (pSystemFiles == null) throw new ArgumentNullException("pSystemFiles");
            string FormUrl = "SystemFilesForm.aspx?Action=Change";
            FormUrl = FormUrl + "&NAME=" + HttpUtility.UrlEncodeUnicode(pSystemFiles.Name.ToString());

            return FormUrl;
        }

        protected string Browse1_GetFormURL_View(DrameMex.SystemFiles pSystemFiles)
        {
            // Builds the View link the same way as the Change link, with only the Action value
            // different.
            if (pSystemFiles == null) throw new ArgumentNullException("pSystemFiles");
            string FormUrl = "SystemFilesForm.aspx?Action=View";
            FormUrl = FormUrl + "&NAME=" + HttpUtility.UrlEncodeUnicode(pSystemFiles.Name.ToString());

            return FormUrl;
        }

        protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
        }

}
}
