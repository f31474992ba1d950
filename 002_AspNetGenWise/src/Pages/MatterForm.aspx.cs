namespace AspNet_GenWise.Pages
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;

    using GenWise.Web.Controls;

    using DrameMex;
    using Control = System.Web.UI.Control;

    using NHibernate.Criterion;

    using Westwind.Web.Controls;
    #endregion

    /// <summary>
    /// Matter page with a FormView for the matter, a diary grid for its entries and tabs for
    /// payments, contacts, user-defined fields and reports; it exposes PageValidate so object-level
    /// errors join page validation.
    /// </summary>
    public class MatterForm : System.Web.UI.Page, IPageValidation
    {
        #region Controls
        protected Label lblTitle;
        protected FormView FormMatters;
        protected wwWebTabControl Tabs;
        protected TabPage tab1;
        protected TabPage tab2;
        protected TabPage tab3;
        protected TabPage tab4;
        protected TabPage tab5;
        protected Button BtnInsert1;
        protected GridView DiaryBrowse;
        protected Panel TabContactsPanel;
        protected Panel TabPaymentsPanel;
        protected Panel TabUDFPanel;
        protected Label lbReports;
        protected DropDownList ddReports;
        protected Button BtnRun;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource2;
        protected ObjectDataSource ObjectDataSource1;
        #endregion

        #region Variables
        private readonly DiaryFactory _diaryFactory = new DiaryFactory(SessionScope.FactoryScope);
        private readonly MattersFactory _mattersFactory = new MattersFactory(SessionScope.FactoryScope);
        #endregion

        #region properties

        /// <summary>
        /// Gets a read-only reference to the current Form1_Action value.
        /// </summary>
        /// <returns>
        /// Returns a string value containing the value of the Form1_Action,
        /// which is kept in the ViewState.
        /// </returns>
        public string Form1_Action
        {
            get
            {
                if (ViewState["Form1_Action"] == null)
                {
                    return null;
                }
                else
                {
                    return ViewState["Form1_Action"].ToString();
                }
            }
            set
            {
                // The action-change handler runs only when the stored value actually changes, so
                // assigning the same action twice does not reset the form again.
                if (ViewState["Form1_Action"] == null || ViewState["Form1_Action"].ToString() != value)
                {
                    ViewState["Form1_Action"] = value;
                    FormMatters_ActionChanged(value);
                    return;
                }
            }
        }

        /// <summary>
        /// Current contents of the FormView's bound <see cref="Matters"/> business object
        /// </summary>
        private Matters _mattersForm1 = null;

        /// <summary>
        /// Gets a reference to the currently bound <see cref="Matters">Matters</see> business object.
        /// </summary>
        public Matters MattersForm1
        {
            get
            {
                // Cached for the request and built from Form1_Action, so Form1_Action must be set
                // before the first read; in Insert mode this is the new object that Page_Load
                // fills from the query string and Form1_Selecting binds.
                if (_mattersForm1 == null)
                    _mattersForm1 = Form1_GetCurrent(Form1_Action);
                return _mattersForm1;
            }
        }

        /// <summary>
        /// Current contents of the DataGrids Checked drop-down's bound <see cref="Diary"/> business object
        /// </summary>
        private Diary _diaryDiaryBrowse = null;

        /// <summary>
        /// Gets a reference to the currently bound <see cref="Diary">Diary</see> business object.
        /// </summary>
        public Diary DiaryDiaryBrowse
        {
            get
            {
                // - LEAVE OBJECT = NOTHING IF DATAGRID ISN'T LOADED TO PREVENT WASTED OBJECT INSTANTIATION
                if (DiaryBrowse.SelectedIndex < 0)
                {
                    _diaryDiaryBrowse = null;
                }
                else if (_diaryDiaryBrowse == null)
                {
                    _diaryDiaryBrowse = DiaryBrowse_GetCurrent("Select", DiaryBrowse.SelectedIndex);
                }
                return _diaryDiaryBrowse;
            }
        }
        private bool _form1IsRefreshing = false;

        #endregion

        #region Events

        #region Page Events

        /// <summary>
        /// Runs every time the page is hit, including during postbacks. Generally, we don't want to
        /// rebind the object in reaction to postbacks, or else we'll see that they don't post back.
        /// </summary>
        /// <param name="pSender">Reference to the control instance that raised this event, in this case 
        /// the page itself. </param>
        /// <param name="pEventArgs">Optional arguments to the event, which are rarely used</param>
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Event wiring is not kept across postbacks, so all data-source and validation
            // handlers are attached again on every request before binding.
            ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(this.Form1_ObjectCreating);
            ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(this.Form1_Selecting);
            #region - ASSOCIATE CONTROL EVENTS
            ObjectDataSource2.ObjectCreating += new ObjectDataSourceObjectEventHandler(this.DiaryBrowse_ObjectCreating);
            ObjectDataSource2.Selecting += new ObjectDataSourceSelectingEventHandler(this.DiaryBrowse_Selecting);
            ObjectDataSource2.Updating += new ObjectDataSourceMethodEventHandler(this.DiaryBrowse_Updating);
            ObjectDataSource2.Updated += new ObjectDataSourceStatusEventHandler(this.DiaryBrowse_Updated);
            PageValidate += new PageValidationEventHandler(this.DiaryBrowse_PageValidate);
            #endregion
            // - END ASSOCIATE CONTROL EVENTS
            if (!IsPostBack)
            {
                // - ACTION VERIFICATION
                if (string.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
                {
                    Form1_Action = "Insert";
                }
                else
                {
                    Form1_Action = Request.QueryString["Form1_Action"];
                }
                if (Form1_Action == "Insert")
                {
                    // On first load of a new matter every other query-string key is copied onto
                    // the new Matters as an initial value; Form1_Action itself and blank keys are
                    // skipped.
                    foreach (string vKey in Request.QueryString.AllKeys)
                    {
                        if (vKey == "Form1_Action" || string.IsNullOrEmpty(vKey))
                        {
                        }
                        else
                        {
                            WebUtils.SetValue(MattersForm1, vKey, Request.QueryString[vKey]);
                        }
                    }
                }
                // - SORTING INITIALIZATION
                DiaryBrowse.Sort("Date", SortDirection.Descending);
            }
            // Runs on every request because user controls added at runtime must be added again on
            // each postback to keep their state and events.
            ConfigureTabs();
            FindReports();
            // Resets every grid column to visible on each request; View and Insert would hide the
            // listed columns.
            DiaryBrowse_ActionChanged("Browse");
            InvalidatePage();
        }

        private void InvalidatePage()
        {
            // These headers tell browsers and proxies to fetch the page again instead of showing a
            // stored copy.
            this.Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
        }

        protected void BtnRun_Click(object pSender, EventArgs pE)
        {
            if (string.IsNullOrEmpty(MattersForm1.Code))
            {
                throw new Exception("MattersForm1.Code is emtpy!");
            }
            if (string.IsNullOrEmpty(ddReports.SelectedValue))
            {
                throw new Exception("Report not selected in DropDown.");
            }
            // The tab key is read back by GetSelectedTab, so coming back here reopens TabReports;
            // the raw URL gives the report page a way back.
            Session["CaseCode"] = MattersForm1.Code;
            Session["mattersForms_SelectedTab"] = "TabReports";
            Session["CaseReports_URLBack"] = Request.RawUrl;
            // The report name is URL-encoded because it goes into the query string.
            NavigationManager.Current.GoTo("CrystalReport.aspx?TypeReport=Case&ReportName=" + HttpUtility.UrlEncode(ddReports.SelectedValue), true);
        }

        protected List<DrameMex.Error> OnPageValidate()
        {
            List<DrameMex.Error> vResult = new List<DrameMex.Error>();
            if (_pageValidate != null)
            {
                // Each handler is called on its own so every handler's list is kept, not only the
                // last one's.
                foreach (PageValidationEventHandler vInvocation in _pageValidate.GetInvocationList())
                {
                    List<DrameMex.Error> vErrors = vInvocation(this, EventArgs.Empty);
                    if (vErrors != null && vErrors.Count > 0)
                    {
                        vResult.AddRange(vErrors);
                    }
                }
            }
            return vResult;
        }

        public override void Validate()
        {
            // - INITIALIZE VALIDATION MESSAGES PANEL TO EMPTY STATE
            ValidationSummary1.Initialize();
            // - NORMAL CONTROL-VALIDATION PROCESSING
            base.Validate();
            // - CHECK OBJECT-RELATED VALIDATIONS WHOSE ERRORS WILL BE MAPPED TO ASP.NET CONTROLS IN THE PAGE
            List<DrameMex.Error> vPageErrors = OnPageValidate();
            foreach (DrameMex.Error vError in vPageErrors)
            {
                // Each error becomes its own summary entry; an error with an empty message makes
                // ShowError throw.
                ShowError(vError.ErrorMessage);
            }
        }

        /// <summary>
        /// Adds an error message to the page's validation summary.
        /// </summary>
        /// <param name="pErrorText">The message to show</param>
        public void ShowError(string pErrorText)
        {
            // Callers must pass a non-empty message; an empty one throws.
            if (string.IsNullOrEmpty(pErrorText))
            {
                throw new ArgumentNullException("pErrorText");
            }
            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        #endregion
        #region Control Events
        /// <summary>
        /// Called when a command event occurs (bubbles up) in the FormView
        /// Occurs when one of the command buttons is clicked, includes buttons in <EditItemTemplate>, 
        /// <InsertItemTEmplate>, and <ItemTemplate> whose CommandName properties were set.
        /// </summary>
        /// <param name="pSender">Reference to the control instance that raised this event, in this case 
        /// the FormView itself</param>
        /// <param name="pEventArgs">Optional arguments to the event, such as the CommandName and Command 
        /// Argument set in the CommandField</param>
        protected void FormMatters_ItemCommand(object pSender, FormViewCommandEventArgs pEventArgs)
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
                // Redirecting rather than changing mode starts a new request, so ViewState from
                // the current matter is dropped and Page_Load builds a fresh one.
                Response.Redirect(this.Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
            }
        }
        /// <summary>
        /// Updates the <see cref="Matters">Matters</see> business object in response to each keystroke 
        /// in the FormView's Edit and New templates.
        /// </summary>
        private void Form1_Refresh()
        {
            // Only edit mode has input fields to read back.
            if (FormMatters.CurrentMode != FormViewMode.Edit)
                return;
            _form1IsRefreshing = true;
            // Pushes the edited values through the update without running validation; the flag is
            // true only while that call runs.
            FormMatters.UpdateItem(false);
            _form1IsRefreshing = false;
        }
        protected Matters Form1_GetCurrent(string pAction)
        {
            if (pAction == "Insert")
            {
                return new Matters();
            }
            else if (FormMatters.DataKey.Values.Count == 0)
            {
                return null;
            }
            else
            {
                // The first data key value is expected to be the matter code string.
                string vCode = (string)FormMatters.DataKey.Values[0];
                Matters vMatters = _mattersFactory.Fetch(vCode);
                return vMatters;
            }
        }
        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _mattersFactory;
        }
        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // For a new matter there is no stored row, so the select method is switched to Dummy
            // and given the in-memory Matters; clearing first leaves pMatters as the only
            // parameter.
            if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
            {
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pMatters", MattersForm1);
            }
        }
        private void FormMatters_ActionChanged(string pNewAction)
        {
            // - MAKE ALL CONTROLS VISIBLE BY DEFAULT.
            foreach (Control vControl in FormMatters.Controls)
            {
                vControl.Visible = true;
            }
            // Only Insert, View and Browse are accepted; any other action throws. Insert and View
            // both show the form read-only.
            switch (pNewAction)
            {
                case "Insert":
                case "View":
                    FormMatters.ChangeMode(FormViewMode.ReadOnly);
                    break;
                case "Browse":
                    break;
                default:
                    throw new Exception("Action not supported :" + pNewAction);
            }
        }

        /// <summary>
        /// Runs every time the page is hit, including during postbacks.
        /// </summary>
        /// <param name="pSender">Reference to the control instance that raised this event, in this case 
        /// the FormView itself. </param>
        /// <param name="pEventArgs">Optional arguments to the event, which are rarely used</param>
        protected void FormMatters_PreRender(object pSender, EventArgs pEventArgs)
        {
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        }

        #region Mappings
        /// <summary>
        /// Provides an easy way to map ASP.NET <FormView-control> 
        /// properties to <see cref="Matters.FeeEarnerCodes">FeeEarnerCodes</see> business object properties
        /// </summary>
        /// <param name="pDataItem">The <see cref="Matters">Form1</see> business object whose 
        /// child <see cref="Matters.FeeEarnerCodes">FeeEarnerCodes</see> object property to retrieve the property for</param>
        /// <returns>a <see cref="String">string</see> containing the value of the property to map as specified by the <paramref name="pDataItem">DataItem</paramref> parameter</returns>
        public string Form1_GetMatters_FeeEarnerCodes_Name(Matters pDataItem)
        {
            // Each missing link in the chain gives the text "(NULL)" so template binding never
            // dereferences a null.
            if (pDataItem == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.FeeEarnerCodes == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.FeeEarnerCodes.Name == null)
            {
                return "(NULL)";
            }
            return pDataItem.FeeEarnerCodes.Name;
        }

        /// <summary>
        /// Provides an easy way to map ASP.NET <FormView-control> 
        /// properties to <see cref="Matters.WorkTypes">WorkTypes</see> business object properties
        /// </summary>
        /// <param name="pDataItem">The <see cref="Matters">Form1</see> business object whose 
        /// child <see cref="Matters.WorkTypes">WorkTypes</see> object property to retrieve the property for</param>
        /// <returns>a <see cref="String">string</see> containing the value of the property to map as specified by the <paramref name="pDataItem">DataItem</paramref> parameter</returns>
        public string Form1_GetMatters_WorkTypes_Desc(Matters pDataItem)
        {
            if (pDataItem == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.WorkTypes == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.WorkTypes.Desc == null)
            {
                return "(NULL)";
            }
            return pDataItem.WorkTypes.Desc;
        }

        /// <summary>
        /// Provides an easy way to map ASP.NET <FormView-control> 
        /// properties to <see cref="Matters.Departments">Departments</see> business object properties
        /// </summary>
        /// <param name="pDataItem">The <see cref="Matters">Form1</see> business object whose 
        /// child <see cref="Matters.Departments">Departments</see> object property to retrieve the property for</param>
        /// <returns>a <see cref="String">string</see> containing the value of the property to map as specified by the <paramref name="pDataItem">DataItem</paramref> parameter</returns>
        public string Form1_GetMatters_Departments_Desc(Matters pDataItem)
        {
            if (pDataItem == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.Departments == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.Departments.Desc == null)
            {
                return "(NULL)";
            }
            return pDataItem.Departments.Desc;
        }

        /// <summary>
        /// Provides an easy way to map ASP.NET <FormView-control> 
        /// properties to <see cref="Matters.StatusCodes">StatusCodes</see> business object properties
        /// </summary>
        /// <param name="pDataItem">The <see cref="Matters">Form1</see> business object whose 
        /// child <see cref="Matters.StatusCodes">StatusCodes</see> object property to retrieve the property for</param>
        /// <returns>a <see cref="String">string</see> containing the value of the property to map as specified by the <paramref name="pDataItem">DataItem</paramref> parameter</returns>
        public string Form1_GetMatters_StatusCodes_Description(Matters pDataItem)
        {
            if (pDataItem == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.StatusCodes == null)
            {
                return "(NULL)";
            }
            else if (pDataItem.StatusCodes.Description == null)
            {
                return "(NULL)";
            }
            return pDataItem.StatusCodes.Description;
        }
        #endregion
        #region Grid Events

        protected void DiaryBrowse_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
        {
            // - CANCEL NORMAL GRID UPDATING
            DiaryBrowse.SelectedIndex = pEventArgs.RowIndex;
            DiaryBrowse_Refresh(pEventArgs.NewValues);
            if (!_diaryDiaryBrowse.IsValid)
            {
                // Cancelling here stops the data source update, so DiaryBrowse_Updating is reached
                // only for a valid Diary.
                pEventArgs.Cancel = true;
            }
        }
        protected void DiaryBrowse_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
        {
            // - BIND A DIARY BUSINESS OBJECT TO THE GRID'S CURRENT ROW
            _diaryDiaryBrowse = DiaryBrowse_GetCurrent("Delete", pEventArgs.RowIndex);
            // - POPULATE DIARY BUSINESS OBJECT WITH VALUES FROM THE GRID
            DiaryBrowse_Refresh(pEventArgs.Values);
        }
        protected void DiaryBrowse_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "View")
            {
                // The current URL is recorded so the target page can come back here;
                // CommandArgument has to carry the target URL.
                NavigationManager.Current.Add(Request.RawUrl);
                string vUrl = pEventArgs.CommandArgument.ToString();
                Response.Redirect(vUrl);
            }
        }
        protected void DiaryBrowse_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {
            if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {
                // No sort arrow when the grid is unsorted or the sorted column cannot be found.
                if (string.IsNullOrEmpty((pSender as GridView).SortExpression))
                    return;
                int vColumnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                if (vColumnIndex < 0)
                    return;
                Image vImage = new Image();
                if ((pSender as GridView).SortDirection == SortDirection.Ascending)
                {
                    vImage.ImageUrl = @"~/App_Themes/EvlaVel/asc.gif";
                }
                else
                {
                    vImage.ImageUrl = @"~/App_Themes/EvlaVel/desc.gif";
                }
                pEventArgs.Row.Cells[vColumnIndex].Controls.Add(vImage);
            }
            if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                // - IS READ-ONLY due to ASP.NET bubbling up row events from events occuring inside controls
                WebControl vDATE_DTypeVal1 = pEventArgs.Row.FindControl("DATE_DTypeVal1") as WebControl;
                if (vDATE_DTypeVal1 != null)
                    vDATE_DTypeVal1.Enabled = false;
                // - IS READ-ONLY due to ASP.NET bubbling up row events from events occuring inside controls
                WebControl vFNCODE_DTypeVal1 = pEventArgs.Row.FindControl("FNCODE_DTypeVal1") as WebControl;
                if (vFNCODE_DTypeVal1 != null)
                    vFNCODE_DTypeVal1.Enabled = false;
                // - IS READ-ONLY due to ASP.NET bubbling up row events from events occuring inside controls
                WebControl vACTIONCODE_DTypeVal1 = pEventArgs.Row.FindControl("ACTIONCODE_DTypeVal1") as WebControl;
                if (vACTIONCODE_DTypeVal1 != null)
                    vACTIONCODE_DTypeVal1.Enabled = false;
                // - IS READ-ONLY due to ASP.NET bubbling up row events from events occuring inside controls
                WebControl vTEXT1_DTypeVal1 = pEventArgs.Row.FindControl("TEXT1_DTypeVal1") as WebControl;
                if (vTEXT1_DTypeVal1 != null)
                    vTEXT1_DTypeVal1.Enabled = false;
            }
        }
        protected void DiaryBrowse_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
        {
            WebUtils.SortExpressionTransformer(pEventArgs);
        }

        /// <summary>
        /// Returns criteria used as Filters for DiaryBrowse, restricting it to the published diary entries of the current matter.
        /// </summary>
        /// <returns>A <see cref="List(Of ICriterion)">List(Of ICriterion)</see> to be used as Filters for DiaryBrowse.Search</returns>
        public List<ICriterion> DiaryBrowse_GetFilters()
        {
            List<ICriterion> vFilters = new List<ICriterion>();
            // A matter not yet saved has no diary entries, so only rows with no matter match.
            if (Form1_Action == "Insert")
            {
                vFilters.Add(Expression.IsNull("Matters"));
                return vFilters;
            }
            // - ADD PARENT OBJECT CONSTRAINT
            if (MattersForm1 != null)
            {
                ICriterion vPARENT = Restrictions.Eq("Matters", MattersForm1);
                vFilters.Add(vPARENT);
            }
            // - STRING MATCH
            if (!string.IsNullOrEmpty("P"))
            {
                // MatchMode.Anywhere makes this a contains match: any Publish value with "P" in it
                // passes.
                LikeExpression vLikeExpression = new LikeExpression("Publish", "P", MatchMode.Anywhere);
                vFilters.Add(vLikeExpression);
            }
            return vFilters;
        }

        /// <summary>
        /// Returns the criteria used as Filters for DiaryBrowse
        /// </summary>
        /// <returns>A <see cref="NHibernate.ICriteria">NHibernate.ICritera</see> to be used as the Filter for DiaryBrowse.Search</returns>
        public NHibernate.ICriteria DiaryBrowse_GetCriteria()
        {
            // - SELECT ALL
            NHibernate.ICriteria vCriteria = _diaryFactory.GetBasicCriteria();
            foreach (ICriterion vFilter in this.DiaryBrowse_GetFilters())
            {
                vCriteria.Add(vFilter);
            }
            return vCriteria;
        }
        protected Diary DiaryBrowse_GetCurrent(string pAction, int pIndex)
        {
            if (pAction == "Insert")
            {
                return new Diary();
            }
            else if (DiaryBrowse.DataKeys.Count <= pIndex)
            {
                return null;
            }
            else
            {
                decimal vActionid = (decimal)DiaryBrowse.DataKeys[pIndex].Values[0];
                Diary vDiary = _diaryFactory.Fetch(vActionid);
                return vDiary;
            }
        }
        protected void DiaryBrowse_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // - Supplies the page's Diary factory as the ObjectDataSource object
            pEventArgs.ObjectInstance = _diaryFactory;
        }
        protected void DiaryBrowse_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // The row-count call is made without the sort parameter.
            if (pEventArgs.ExecutingSelectCount)
            {
                // - RETRIEVE ALL RECORDS
                pEventArgs.InputParameters.Remove("pSortExpression");
            }
            pEventArgs.InputParameters["pCriteria"] = this.DiaryBrowse_GetCriteria();
        }
        protected void DiaryBrowse_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            if (!_diaryDiaryBrowse.IsValid)
                throw new ArgumentException("The Object is not valid.");
            // The grid's own values are discarded and the populated Diary is passed as the only
            // parameter, pDiary.
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pDiary", _diaryDiaryBrowse);
        }
        protected void DiaryBrowse_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            if (pEventArgs.Exception != null)
            {
                // - OUTPUT USER-FRIENDLY ERROR MESSAGE
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                // Marking the exception handled keeps the page from failing; the message is shown
                // in the summary instead.
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                // Commits only after a successful update, so a failed update leaves the
                // transaction open.
                this.DiaryBrowse_Transaction();
            }
        }
        private void DiaryBrowse_Refresh(IOrderedDictionary pDictionary)
        {
            // - POPULATE DIARY BUSINESS OBJECT FROM IODICTIONARY CONTAINING CELL VALUES
            foreach (string vKey in pDictionary.Keys)
            {
                // ACTIONID is the row key and is not written back onto the object.
                if (vKey == "ACTIONID")
                {
                }
                else
                {
                    try
                    {
                        WebUtils.SetValue(DiaryDiaryBrowse, vKey, pDictionary[vKey]);
                    }
                    catch (Exception vException)
                    {
                        // A value that cannot be assigned is reported and the loop goes on, so one
                        // bad cell does not stop the remaining properties.
                        ShowError("There was a datatype mismatch error for the Property " + vKey + " could not assign value =" + pDictionary[vKey] + ". Error Detail:" + vException.Message);
                    }
                }
            }
            // Validate runs DiaryBrowse_PageValidate on the object just filled; the grid is then
            // rebound to show the result.
            Validate();
            DiaryBrowse.DataBind();
        }
        /// <summary>
        /// Commits the GridView's current transaction to the database.
        /// </summary>
        /// <returns>A <see cref="Boolean">Boolean</see> indicating the success of the change.</returns>
        protected virtual bool DiaryBrowse_Transaction()
        {
            NHibernate.ITransaction vTransaction = _diaryFactory.GetCurrentTransaction();
            if (vTransaction == null)
                throw new Exception("Transaction is null");
            // A commit is only possible while the transaction is active; a missing or finished one
            // throws instead of returning false.
            if (vTransaction.IsActive == false)
                throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            try
            {
                SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception vError)
            {
                // Commit failures are reported to the user and return false instead of
                // propagating.
                ShowError(vError.GetBaseException().Message);
                return false;
            }
        }
        private List<DrameMex.Error> DiaryBrowse_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // With no Diary bound during this request there is nothing to validate, so an empty
            // list is returned.
            if (_diaryDiaryBrowse != null)
            {
                return _diaryDiaryBrowse.Validate();
            }
            else
            {
                return new List<DrameMex.Error>();
            }
        }
        protected DataControlField DiaryBrowse_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText))
            {
                throw new ArgumentNullException("pHeaderText");
            }
            foreach (DataControlField vField in DiaryBrowse.Columns)
            {
                // Spaces are dropped from the header before comparing, so "Action Code" matches
                // "ActionCode"; returns null when no column matches.
                string vHeaderText = vField.HeaderText.Replace(" ", string.Empty);
                if (vHeaderText == pHeaderText)
                    return vField;
            }
            return null;
        }
        private void DiaryBrowse_ActionChanged(string pNewAction)
        {
            foreach (DataControlField vField in DiaryBrowse.Columns)
            {
                vField.Visible = true;
            }
            switch (pNewAction)
            {
                case "View":
                    // Every name used here must match a column header, otherwise
                    // DiaryBrowse_GetProperty returns null and setting Visible throws.
                    DiaryBrowse_GetProperty("Date").Visible = false;
                    DiaryBrowse_GetProperty("Handler").Visible = false;
                    DiaryBrowse_GetProperty("ActionCode").Visible = false;
                    DiaryBrowse_GetProperty("ActionDescription").Visible = false;
                    break;
                case "Insert":
                    DiaryBrowse_GetProperty("Date").Visible = false;
                    DiaryBrowse_GetProperty("Handler").Visible = false;
                    DiaryBrowse_GetProperty("ActionCode").Visible = false;
                    DiaryBrowse_GetProperty("ActionDescription").Visible = false;
                    break;
                case "Browse":
                    break;
                default:
                    throw new Exception("Action not supported :" + pNewAction);
            }
        }

        /// <summary>
        /// Runs every time the page is hit, including during postbacks.
        /// </summary>
        /// <param name="pSender">Reference to the control instance that raised this event, in this case 
        /// the GridView itself. </param>
        /// <param name="pEventArgs">Optional arguments to the event, which are rarely used</param>
        protected void DiaryBrowse_PreRender(object pSender, EventArgs pEventArgs)
        {
            if (IsPostBack)
            {
                // Rebinding on postback shows changes made by event handlers earlier in the
                // request.
                DiaryBrowse.DataBind();
            }
        }

        #region Mappings
        protected string DiaryBrowse_GetFormURL_View(Diary pDiary)
        {
            if (pDiary == null)
            {
                throw new ArgumentNullException("pDiary");
            }
            string vFormUrl = "DiaryForm.aspx?Form1_Action=View";
            // Example: Actionid 42 gives "DiaryForm.aspx?Form1_Action=View&Form1_ACTIONID=42".
            vFormUrl += "&Form1_ACTIONID=" + HttpUtility.UrlEncodeUnicode(pDiary.Actionid.ToString());
            return vFormUrl;
        }
        #endregion
        #endregion
        #region Buttons
        protected void BtnInsert1_Command(object pSender, CommandEventArgs pE)
        {
            if (pE.CommandName == "Insert")
            {
                // Diary entries need a saved matter to belong to, so the child form is not opened
                // while the matter is still being inserted.
                if (Form1_Action == "Insert")
                {
                    ShowError("You first need to save the Parent Form before have access to the Child Form.");
                }
                else
                {
                    string vUrl = "NewDiary.aspx?Action=Insert";
                    if (MattersForm1 != null)
                        vUrl += "&Casecode=" + MattersForm1.Code;
                    NavigationManager.Current.GoTo(vUrl, true);
                }
                return;
            }
        }
        #endregion

        #endregion
        #region - DELEGATE PAGE-VALIDATION-EVENT SUPPORT CODE
        private PageValidationEventHandler _pageValidate;
        public event PageValidationEventHandler PageValidate
        {
            add { _pageValidate += value; }
            remove { _pageValidate -= value; }
        }
        #endregion
        #endregion
        #region Private Methods

        /// <summary>
        /// This method configures the tabs for the Matter Form
        /// </summary>
        private void ConfigureTabs()
        {
            Tabs.SelectedTab = GetSelectedTab();
            if (Request.QueryString["Form1_Code"] != null) Session["CaseCode"] = Request.QueryString["Form1_Code"];
            if (!CheckTab("ShowPaymentDetails", "TabPayments"))
            {
                Control vCasePaymentsUC = Page.LoadControl("CasePaymentsUC.ascx");
                TabPaymentsPanel.Controls.Add(vCasePaymentsUC);
            }
            if (!CheckTab("ShowCaseAssociates", "TabContacts"))
            {
                Control vCaseAssociatesUC = Page.LoadControl("CaseAssociatesUC.ascx");
                TabContactsPanel.Controls.Add(vCaseAssociatesUC);
            }
            if (!CheckTab("ShowUDF", "TabUDF"))
            {
                Control vCaseUDFAnswersUC = Page.LoadControl("CaseUDFAnswersUC.ascx");
                TabUDFPanel.Controls.Add(vCaseUDFAnswersUC);
            }
        }

        /// <summary>
        /// Checks wheter a tab should be visible or not based on its web.config setting,
        /// removing the tab when it should be hidden
        /// </summary>
        /// <param name="pWebConfigOption">Name of the web.config option</param>
        /// <param name="pTabID">Client id of the tab</param>
        /// <returns>true if the tab was removed</returns>
        private bool CheckTab(string pWebConfigOption, string pTabID)
        {
            if (string.IsNullOrEmpty(pTabID))
                throw new ArgumentNullException("pTabID");
            bool vShowTab;
            if (string.IsNullOrEmpty(pWebConfigOption))
            {
                vShowTab = true;
            }
            else
            {
                // The tab is kept only when the option reads "yes", ignoring case and surrounding
                // spaces; any other value removes it.
                vShowTab = ConfigurationUtils.ReadOption(pWebConfigOption).Trim().ToLower() != "yes";
            }
            // A payments tab enabled in configuration is still removed when the current matter
            // does not use payments.
            if (pTabID == "TabPayments" && !vShowTab)
            {
                // Payment option in web.config is Yes, but let's verify paymenst should be visible anyway
                if (!BOUtils.UsePayments(BOUtils.GetCurrentMatterCaseCode()))
                    vShowTab = true;
            }
            if (vShowTab)
            {
                TabPage vTabPage = FindTabByID(pTabID);
                Tabs.TabPages.Remove(vTabPage);
            }
            // True means the tab was removed, so ConfigureTabs loads a tab's user control only
            // when it is kept.
            return vShowTab;
        }

        /// <summary>
        /// Searches for a Tab via the TabID 
        /// </summary>
        /// <param name="pTabID">Client id of the tab</param>
        /// <returns>The matching tab, or null</returns>
        private TabPage FindTabByID(string pTabID)
        {
            if (string.IsNullOrEmpty(pTabID))
            {
                throw new ArgumentNullException("pTabID");
            }
            foreach (TabPage vTabPage in Tabs.TabPages)
            {
                // Comparison ignores case and surrounding spaces.
                if (vTabPage.TabPageClientId.Trim().ToLower() == pTabID.Trim().ToLower())
                {
                    return vTabPage;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the selected tab from the session via their ClientId
        /// </summary>
        private string GetSelectedTab()
        {
            if (Session["mattersForms_SelectedTab"] != null)
            {
                return Session["mattersForms_SelectedTab"].ToString();
            }
            else
                return "TabDiary";
        }

        /// <summary>
        /// Find a list of form view reports to display in the drop down list
        /// </summary>
        private void FindReports()
        {
            // On postback the items come back from ViewState, so the list is filled only on first
            // load.
            if (IsPostBack)
                return;
            ddReports.Items.Clear();
            foreach (string vReport in Reports.GetCaseReports())
            {
                ddReports.Items.Add(vReport);
            }
        }

        protected string GetNextAction()
        {
            return GetActionInfo(MattersForm1.NextDiaryAction);
        }

        protected string GetLastAction()
        {
            return GetActionInfo(MattersForm1.LastDiaryAction);
        }

        protected string GetActionInfo(Diary pAction)
        {
            if (pAction == null)
                return "<No Action>";
            else
                return pAction.Date.Value.ToShortDateString() + " - " + pAction.Text1;
        }

        public string GetImageUrlForStatus(short pStatus)
        {
            // Only status 1 counts as complete; every other value gets the incomplete image.
            if (pStatus == 1)
                return @"~\Images\complete.gif";
            else
                return @"~\Images\uncompletion.gif";
        }

        #endregion
    }
}
