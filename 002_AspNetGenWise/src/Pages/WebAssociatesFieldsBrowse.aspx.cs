namespace AspNet_GenWise.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DrameMex;
    using GenWise.Web.Controls;
    using NHibernate;
    using NHibernate.Criterion;
    using NHibernate.SqlCommand;

    /// <summary>
    /// This is the class behind the browse form "WebAssociatesFieldsBrowse".
    /// </summary>
    public class WebAssociatesFieldsBrowse : System.Web.UI.Page, IPageValidation
    {
        private DrameMex.WebAssociatesFields _webAssociatesFieldsBrowse1;
        private bool _browse1ValueMismatch = false;
        /// <summary>
        /// The factory is scoped to the whole request, so fetch, update or delete and the commit in
        /// Browse1_Transaction all share one session and transaction.
        /// </summary>
        private DrameMex.WebAssociatesFieldsFactory _webAssociatesFieldsFactory = new DrameMex.WebAssociatesFieldsFactory(DrameMex.SessionScope.FactoryScope);

        #region Properties

        public DrameMex.WebAssociatesFields WebAssociatesFieldsBrowse1
        {
            get
            {
                if (this.Browse1.SelectedIndex < 0)
                {
                    // With no selected row the cached object is dropped, so a later selection
                    // always fetches again.
                    _webAssociatesFieldsBrowse1 = null;
                }
                else
                {
                    // The object is fetched once per request; after that, the cached instance
                    // holds any values Browse1_Refresh wrote into it.
                    if (_webAssociatesFieldsBrowse1 == null)
                    {
                        // The fetch uses the "Select" action, so it returns null rather than a new
                        // object when the index is beyond the grid's data keys.
                        _webAssociatesFieldsBrowse1 = this.Browse1_GetCurrent("Select", this.Browse1.SelectedIndex);                        
                    }
                }
            
                return _webAssociatesFieldsBrowse1;
            }
        }
        #endregion

        #region Design Code
        protected System.Web.UI.ScriptManager scriptManager1;
protected System.Web.UI.UpdatePanel UpdatePanel1;
protected System.Web.UI.WebControls.Label SearchLabel1;
protected System.Web.UI.WebControls.TextBox SearchText1;
protected System.Web.UI.WebControls.Button SearchBtn1;
protected System.Web.UI.WebControls.Button BtnInsert1;
protected System.Web.UI.WebControls.GridView Browse1;
protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
        #endregion

        #region Events Code

/// <summary>
/// Handlers are attached on every request, postback or not, because event subscriptions are not
/// kept between requests.
/// </summary>
protected void Page_Load(object pSender, System.EventArgs pEventArgs)
{
    ObjectDataSource1.ObjectCreating += new System.Web.UI.WebControls.ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
    ObjectDataSource1.Selecting += new System.Web.UI.WebControls.ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
    ObjectDataSource1.Updating += new System.Web.UI.WebControls.ObjectDataSourceMethodEventHandler(Browse1_Updating);
    ObjectDataSource1.Deleting += new System.Web.UI.WebControls.ObjectDataSourceMethodEventHandler(Browse1_Deleting);
    ObjectDataSource1.Deleted += new System.Web.UI.WebControls.ObjectDataSourceStatusEventHandler(Browse1_Deleted);
    ObjectDataSource1.Updated += new System.Web.UI.WebControls.ObjectDataSourceStatusEventHandler(Browse1_Updated);
    PageValidate += new PageValidationEventHandler(Browse1_PageValidate);
    
    // The initial sort is applied only on the first load; on postbacks the grid keeps the sort the
    // user chose.
    if (!this.IsPostBack)
    {
        
        

        //Sort the data.
        this.Browse1.Sort("WebAssociateFieldID", SortDirection.Ascending);
    }
    else
    {
        
    }
    
    // Change the layout according to the first Action value.
    //
    Browse1_ActionChanged("Browse");
}

        /// <summary>
        /// Each handler is called separately so the errors from every subscriber are gathered
        /// instead of only the last delegate's return value.
        /// </summary>
        protected List<Error> OnPageValidate()
        {
            List<Error> lvErrors = new List<Error>();

            if (_pageValidate != null)
            {
                foreach (PageValidationEventHandler handler in _pageValidate.GetInvocationList())
                {
                    List<Error> handlerErrors = handler(this, EventArgs.Empty);

                    // A handler may return null or an empty list to report no errors.
                    if (handlerErrors != null && handlerErrors.Count > 0)
                    {
                        // Combine the error lists
                        lvErrors.AddRange(handlerErrors);
                    }
                }
            }

            return lvErrors;
        }

        /// <summary>
        /// Overrides the Page.Validate method. The method triggers first the
        /// PageValidate event, then the default functionality.
        /// </summary>
        public override void Validate()
        {
            // The summary is reset before any validation so messages from an earlier pass are not
            // shown twice.
            ValidationSummary1.Initialize();

            base.Validate();

            List<Error> lvErrors = OnPageValidate();

            foreach (Error lvError in lvErrors)
            {
                this.ShowError(lvError.ErrorMessage);
            }
        }

        /// <summary>
        /// Add a message in the validation message grid.
        /// </summary>
        /// <param name="pErrorText">The message to show.</param>
        public void ShowError(string pErrorText)
        {
            // An empty text is rejected as well as null, so every error source must supply a
            // message.
            if (string.IsNullOrEmpty(pErrorText)) throw new System.ArgumentNullException("pErrorText");

            this.ValidationSummary1.AddErrorMessage(pErrorText);
        }

        protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
        {
            // The selected index must be set first: the WebAssociatesFieldsBrowse1 property uses
            // it to fetch the object that Browse1_Refresh writes into.
            this.Browse1.SelectedIndex = pEventArgs.RowIndex;
            Browse1_Refresh(pEventArgs.NewValues);
            // Browse1_Refresh ends with Validate, which fills IsValid; cancelling here stops
            // Browse1_Updating from throwing on an invalid object.
            if (_webAssociatesFieldsBrowse1.IsValid == false || _browse1ValueMismatch)
            {
                pEventArgs.Cancel = true;
                //  The datasource will raise an exception if you try to update
                //  an invalid object.
            }
        }

        protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
        {
            // The object to delete is fetched by the row's data key and stored in the field that
            // Browse1_Deleting later hands to the data source.
            _webAssociatesFieldsBrowse1 = this.Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
            this.Browse1_Refresh(pEventArgs.Values);
        }

        /// <summary>
        /// Reacts on click onbuttons in the gridview.
        /// The Edit/Change Button and the View Button are concerned by this
        /// method. This method:
        ///     -   redirects to Form view in either Update(Change) or
        ///         View mode.
        ///     -   update the NavigationManager singleton.
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pEventArgs"></param>
        protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
        {   //  Change/Edit/Update name combine
            
            // A redirect ends the current request, so nothing after it runs for "Change".
            if (pEventArgs.CommandName == "Change")
            {
                //  Navigation part
                NavigationManager.Current.Add(this.Request.Url.ToString());

                //  Mandatory Form Parameters (e.g. Action) part
                string url = pEventArgs.CommandArgument.ToString();
                this.Response.Redirect(url);
            }
            //  Delete name combine
            
            if (pEventArgs.CommandName == "Delete")
            {
                //  No confirmation, Delete action is done by
                //  the data source.
            }
            //  View name combine
            
            if (pEventArgs.CommandName == "View")
            {
                //  Navigation part
                NavigationManager.Current.Add(this.Request.Url.ToString());

                //  Mandatory Form Parameters (e.g. Action) part
                string url = pEventArgs.CommandArgument.ToString();
                // The command argument must already be a complete form URL, as built by
                // Browse1_GetFormURL_View.
                this.Response.Redirect(url);
            }
            
            if (pEventArgs.CommandName == "Select")
            {
                //  no op
            }
        }

        /// <summary>
        /// Browse1 (GridView) event on RowDataBound. 
        /// Does following actions:
        ///     -   enable/disable control based on business rules
        ///     -   display image to indicate sort position and sort order
        /// </summary>
        /// <param name="pSender">Browse1</param>
        /// <param name="pEventArgs">GridViewRowEventArgs pEventArgs</param>
        protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {
            //  Header
            if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {
                // With no sort expression no header image is added; this is the normal case before
                // any sort is applied.
                if (string.IsNullOrEmpty((pSender as GridView).SortExpression) == true) return;

                int columnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                // A sort expression that matches no grid column gets no image instead of an
                // out-of-range cell index.
                if (columnIndex < 0) return;

                Image sortImage = new Image();
                if ((pSender as GridView).SortDirection == SortDirection.Ascending)
                {
                    sortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
                }
                else
                {
                    sortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
                }
                pEventArgs.Row.Cells[columnIndex].Controls.Add(sortImage);
            }

            //  Data
            if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                #region Business rules code


                //  Decide whether to activate or inactivate control objects based
                //  on the business rule defined in the model
                WebControl _WebAssociateId_DTypeVal1 = pEventArgs.Row.FindControl("WebAssociateId_DTypeVal1") as WebControl;
            // The row validators are switched off so they cannot block the grid's postbacks;
            // business-rule validation happens in Browse1_PageValidate instead.
            if (_WebAssociateId_DTypeVal1 != null) _WebAssociateId_DTypeVal1.Enabled = false;
                WebControl _FieldPrefix_DTypeVal1 = pEventArgs.Row.FindControl("FieldPrefix_DTypeVal1") as WebControl;
            if (_FieldPrefix_DTypeVal1 != null) _FieldPrefix_DTypeVal1.Enabled = false;
                WebControl _FieldPrefix_ReqVal1 = pEventArgs.Row.FindControl("FieldPrefix_ReqVal1") as WebControl;
            if (_FieldPrefix_ReqVal1 != null) _FieldPrefix_ReqVal1.Enabled = false;
                WebControl _FieldName_DTypeVal1 = pEventArgs.Row.FindControl("FieldName_DTypeVal1") as WebControl;
            if (_FieldName_DTypeVal1 != null) _FieldName_DTypeVal1.Enabled = false;
                WebControl _FieldName_ReqVal1 = pEventArgs.Row.FindControl("FieldName_ReqVal1") as WebControl;
            if (_FieldName_ReqVal1 != null) _FieldName_ReqVal1.Enabled = false;
                WebControl _FieldOrder_DTypeVal1 = pEventArgs.Row.FindControl("FieldOrder_DTypeVal1") as WebControl;
            if (_FieldOrder_DTypeVal1 != null) _FieldOrder_DTypeVal1.Enabled = false;
                WebControl _FieldLabel_ReqVal1 = pEventArgs.Row.FindControl("FieldLabel_ReqVal1") as WebControl;
            if (_FieldLabel_ReqVal1 != null) _FieldLabel_ReqVal1.Enabled = false;
                WebControl _FieldLabel_DTypeVal1 = pEventArgs.Row.FindControl("FieldLabel_DTypeVal1") as WebControl;
            if (_FieldLabel_DTypeVal1 != null) _FieldLabel_DTypeVal1.Enabled = false;
                #endregion Business rules code
            }
        }

        protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
        {
            
            // The sort expression is rewritten before the grid applies it, and
            // Browse1_GetLocatorFilter switches on the rewritten value.
            WebUtils.SortExpressionTransformer(pEventArgs);

            // The search text is cleared because its meaning depends on the sort column; a number
            // typed for WebAssociateFieldID is not valid text for FieldName.
            SearchText1.Text = string.Empty;
            //  The datasource becomes the list sorted because of 
            //  the GridView's AllowSorting property set to True
        }
        
        #endregion

        #region Methods Code
        public List<ICriterion> Browse1_GetFilters()
        {
            List<ICriterion> filters = new List<ICriterion>();

            ICriterion locatorFilter = Browse1_GetLocatorFilter();
            if (locatorFilter != null)
            {
                filters.Add(locatorFilter);
            }

            return filters;
        }
        
        public ICriteria Browse1_GetCriteria()
        {
            ICriteria criteria = this._webAssociatesFieldsFactory.GetBasicCriteria();

            // The alias "WebAssociates" lets sort expressions and locator filters such as
            // "WebAssociates.AssociateLabel" refer to the joined entity; with a left outer join,
            // rows without an associate still appear.
            criteria.CreateCriteria("WebAssociates", "WebAssociates", JoinType.LeftOuterJoin);


                
            foreach (ICriterion filter in Browse1_GetFilters())
            {
                criteria.Add(filter);
            }

            return criteria;
        }

        // Get current method
        protected DrameMex.WebAssociatesFields Browse1_GetCurrent(string pAction, int pIndex)
        {
            // Insert never reads the grid; it always yields a fresh, unsaved object.
            if (pAction == "Insert") return new DrameMex.WebAssociatesFields();

            // An index beyond the grid's data keys gives null, which the callers must handle.
            if (Browse1.DataKeys.Count <= pIndex) return null;

            // Get Current Id
            int webAssociateFieldID = (int)Browse1.DataKeys[pIndex][0];
            // The object is fetched through the factory.
            return _webAssociatesFieldsFactory.Fetch(webAssociateFieldID);
        }

        /// <summary>
        /// Browse1 ObjectDataSource event.
        /// Links the datasource with the member variable on ObjectCreation.
        /// </summary>
        /// <param name="pSender">Browse1 Datasource</param>
        /// <param name="pEventArgs">ObjectDataSourceEventArgs pEventArgs</param>
        protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // The data source uses the request-scoped factory, not one it creates itself, so its
            // calls share the session that Browse1_Transaction commits.
            pEventArgs.ObjectInstance = this._webAssociatesFieldsFactory;
        }

        /// <summary>
        /// Browse1 ObjectDataSource event.
        /// Feeds the parameters for the Browse's Sorting and Criteria.
        /// Note: parameter pSortExpression is removed when only the row
        ///     count is selected. No sort is needed to count the rows.
        /// </summary>
        /// <param name="pSender">Browse1 Datasource</param>
        /// <param name="pEventArgs">ObjectDataSourceSelectingEventArgs pEventArgs</param>
        protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            if (pEventArgs.ExecutingSelectCount == true)
            {
                // Only the count call drops the sort parameter; the data call keeps it, so the
                // factory's count method must not declare a pSortExpression argument.
                pEventArgs.InputParameters.Remove("pSortExpression");
            }
            // Both the row fetch and the row count get the same criteria, so the count and the
            // shown page always agree on the locator filter and the WebAssociates join.
            pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
        }

        /// <summary>
        /// Browse1 ObjectDataSource event.
        /// </summary>
        /// <param name="pSender">Browse1 Datasource</param>
        /// <param name="pEventArgs">ObjectDataSourceMethodEventArgs pEventArgs</param>
        protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            //  The GridView's Update command does no immediate validation. At this
            //  point here, the object is validated against its business rules.
           if (_webAssociatesFieldsBrowse1.IsValid == false) throw new System.ArgumentException("The Object is not valid.");

            // Any values the data source collected from the grid row are discarded; the only
            // argument passed to the factory is the whole object already refreshed in
            // Browse1_RowUpdating.
            pEventArgs.InputParameters.Clear();
            //  Because the GridView does not allow every Property to be updated (for
            //  every object), the parameters are cleared in order to fill
            //  them correctly with the current object.
            pEventArgs.InputParameters.Add("pWebAssociatesFields", this._webAssociatesFieldsBrowse1);
        }

        /// <summary>
        /// Browse1 ObjectDataSource event.
        /// </summary>
        /// <param name="pSender">Browse1 Datasource</param>
        /// <param name="pEventArgs">ObjectDataSourceMethodEventArgs pEventArgs</param>
        protected void Browse1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // This field is set only by Browse1_RowDeleting; if the row index was beyond the data
            // keys, Browse1_GetCurrent returned null and the delete stops here.
            if (_webAssociatesFieldsBrowse1 == null) throw new System.Exception("Error: Object to delete is null.");

            // The factory's delete method receives the object fetched in Browse1_RowDeleting, not
            // the grid's key and old values.
            pEventArgs.InputParameters.Clear();
            //  Because the GridView does not allow every Property to be
            //  deleted (for every object), the parameters are cleared in order to fill
            //  them correctly with the current object.
            pEventArgs.InputParameters.Add("pWebAssociatesFields", this._webAssociatesFieldsBrowse1);
        }

        /// <summary>
        /// Browse1 ObjectDataSource event.
        /// </summary>
        /// <param name="pSender">Browse1 Datasource</param>
        /// <param name="pEventArgs">ObjectDataSourceStatusEventArgs pEventArgs</param>
        protected void Browse1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // The ObjectDataSource has already been executed (during Deleting).
            // The Exception (if exists) is aggregated.
            if (pEventArgs.Exception != null)
            {
                // GetBaseException gives the innermost error, e.g. the database message rather
                // than the data source's reflection wrapper.
                ShowError(((Exception)pEventArgs.Exception).GetBaseException().Message);
                // Without this the exception would leave the page unhandled instead of showing it
                // in the summary.
                pEventArgs.ExceptionHandled = true;    // Forces the postback to return without exception.
            }
            else
            {
                // The commit only runs after a delete that succeeded; a commit failure is shown
                // through ShowError and nothing else happens.
                if (Browse1_Transaction())
                {
                    //  Empty.
                }
            }
        }

        /// <summary>
        /// Browse1 ObjectDataSource event.
        /// </summary>
        /// <param name="pSender">Browse1 Datasource</param>
        /// <param name="pEventArgs">ObjectDataSourceStatusEventArgs pEventArgs</param>
        protected void Browse1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // The ObjectDataSource has already been executed (during Updating).
            // The Exception (if exists) is aggregated.
            if (pEventArgs.Exception != null)
            {
                ShowError(((Exception)pEventArgs.Exception).GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;    // Forces the postback to return without exception.
            }
            else
            {
                if (Browse1_Transaction())
                {
                    //  Empty.
                }
            }
        }

        /// <summary>
        /// Updates WebAssociatesFieldsBrowse1 with data from the GridView.
        /// </summary>
        /// <param name="pDictionary">Dictionary containing keys (column) and
        /// values to refresh.</param>
        private void Browse1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
        {
            List<string> mismatches = new List<string>();
            foreach (string key in pDictionary.Keys)
            {
                #region Property Switch

                // The key column is skipped so the object's identity can never be overwritten from
                // grid input.
                if (key == "WebAssociateFieldID") continue;

                try
                {
                    // Each column is set on its own, so one bad value leaves the others applied
                    // and adds one message per failing column.
                    WebUtils.SetValue(this.WebAssociatesFieldsBrowse1, key, pDictionary[key]);
                    // Note: Exception with SetProperty is when type are not the same.
                }
                catch (Exception ex)
                {
                    mismatches.Add("There was a datatype mismatch error for the Property " + key
                        + " could not assign value =" + pDictionary[key]
                        + ". Error Detail:" + ex.Message);
                }
                #endregion Property Switch
            }

                  
        // Validate must run after every column is written, so the business rules see the edited
        // state, and before IsValid is checked by the caller.
        Validate();
        foreach (string mismatch in mismatches)
        {
            ShowError(mismatch);
        }
        _browse1ValueMismatch = mismatches.Count > 0;
        this.Browse1.DataBind();
    }
        
        /// <summary>
        /// Commit the global transaction.
        /// </summary>
        /// <returns>TRUE if commited, FALSE if not.</returns>
        protected virtual bool Browse1_Transaction()
        {
            // This is the transaction of the request-scoped factory session that the data source
            // used.
            ITransaction webAssociatesFieldsTranscation = this._webAssociatesFieldsFactory.GetCurrentTransaction();

            if (webAssociatesFieldsTranscation == null) throw new Exception("Transaction is null");
            // An inactive transaction means a commit already happened this request; committing
            // twice would fail, so it is reported as its own error.
            if (webAssociatesFieldsTranscation.IsActive == false) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");

            try
            {
                DrameMex.SessionFactory.CommitTransaction();
                return true;
            }
            catch(Exception ex)
            {                
                // A failed commit is shown in the summary instead of being thrown, and the caller
                // sees false.
                this.ShowError(ex.GetBaseException().Message);
                return false;
            }
        }

        /// <summary>
        /// Browse1 PageValidate event.
        /// Validation is done by the business method ValidationRules.
        /// </summary>
        /// <remarks>
        ///     This is the hand shake connected to the Validate method. The
        ///     event is raised by the overridden Validate method.
        /// </remarks>
        /// <param name="pSender">aspx Page</param>
        /// <param name="pEventArgs">EventArgs pEventArgs</param>
        /// <returns>List containing errors.</returns>
        private List<Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
        {

            // Only an object fetched this request is validated; with nothing selected, no errors
            // are reported.
            if (_webAssociatesFieldsBrowse1 != null)
            {
                return _webAssociatesFieldsBrowse1.Validate();
                //  The object Validate() may return Empty for no error.
            }
            else
            {
                return new List<Error>();
                //  When an error has been raised during the insertion
                //  into the database, the postback process is broken, i.e.
                //  the variable has been disposed and no handshake is possible.
            }
        }

        /// <summary>
        /// Get a specific column from the browse table.
        /// This method allows you to get the property by passing the field Name.
        /// </summary>
        /// <param name="pHeaderText">The column's Header.
        /// </param>
        /// <returns>The column.</returns>
        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {
            // The name is matched against header texts with their spaces removed, so "Field Label"
            // in a header matches "FieldLabel".
            if (string.IsNullOrEmpty(pHeaderText)) throw new System.ArgumentNullException("pHeaderText");

            string headerText;
            foreach (DataControlField dataControlField in Browse1.Columns)
            {
                // Removes blank spaces to allow labels with multiples words.
                headerText = dataControlField.HeaderText.Replace(" ",string.Empty);
                if (headerText == pHeaderText) return dataControlField;
            }
            // An unmatched name gives null, so Browse1_ActionChanged would throw a
            // NullReferenceException if a header is renamed.
            return null;
        }

        /// <summary>
        /// Layout changes, depending on the action in Form page.
        /// </summary>
        /// <param name="pNewAction"></param>
        private void Browse1_ActionChanged(string pNewAction)
        {
            //  At first, all the properties is visible..
            foreach (DataControlField column in Browse1.Columns)
            {
                // All columns are made visible first so that columns hidden on earlier calls do
                // not stay hidden.
                column.Visible = true;
            }
            
            switch (pNewAction)
            {


                case "Insert":


                    //  .. then some columns disappears depending on the Action for the aspx page.
                    Browse1_GetProperty("WebAssociateFieldID").Visible = false;
                    // The lookups depend on the header texts, not on the data field names.
                    Browse1_GetProperty("WebAssociateId").Visible = false;
                    Browse1_GetProperty("FieldPrefix").Visible = false;
                    Browse1_GetProperty("FieldName").Visible = false;
                    Browse1_GetProperty("FieldOrder").Visible = false;
                    Browse1_GetProperty("FieldLabel").Visible = false;
                    Browse1_GetProperty("WebAssociatesCaseAssociateType").Visible = false;
                    Browse1_GetProperty("WebAssociatesAssociateLabel").Visible = false;
                    break;


                case "Change_Dummy":
                case "Change":


                    //  .. then some columns disappears depending on the Action for the aspx page.
                    Browse1_GetProperty("WebAssociateFieldID").Visible = false;
                    Browse1_GetProperty("WebAssociateId").Visible = false;
                    Browse1_GetProperty("FieldPrefix").Visible = false;
                    Browse1_GetProperty("FieldName").Visible = false;
                    Browse1_GetProperty("FieldOrder").Visible = false;
                    Browse1_GetProperty("FieldLabel").Visible = false;
                    Browse1_GetProperty("WebAssociatesCaseAssociateType").Visible = false;
                    Browse1_GetProperty("WebAssociatesAssociateLabel").Visible = false;
                    break;
   

                case "Delete":


                    //  .. then some columns disappears depending on the Action for the aspx page.
                    Browse1_GetProperty("WebAssociateFieldID").Visible = false;
                    Browse1_GetProperty("WebAssociateId").Visible = false;
                    Browse1_GetProperty("FieldPrefix").Visible = false;
                    Browse1_GetProperty("FieldName").Visible = false;
                    Browse1_GetProperty("FieldOrder").Visible = false;
                    Browse1_GetProperty("FieldLabel").Visible = false;
                    Browse1_GetProperty("WebAssociatesCaseAssociateType").Visible = false;
                    Browse1_GetProperty("WebAssociatesAssociateLabel").Visible = false;
                    break;


                case "View":


                    //  .. then some columns disappears depending on the Action for the aspx page.
                    Browse1_GetProperty("WebAssociateFieldID").Visible = false;
                    Browse1_GetProperty("WebAssociateId").Visible = false;
                    Browse1_GetProperty("FieldPrefix").Visible = false;
                    Browse1_GetProperty("FieldName").Visible = false;
                    Browse1_GetProperty("FieldOrder").Visible = false;
                    Browse1_GetProperty("FieldLabel").Visible = false;
                    Browse1_GetProperty("WebAssociatesCaseAssociateType").Visible = false;
                    Browse1_GetProperty("WebAssociatesAssociateLabel").Visible = false;
                    break;   
                

                // Page_Load always passes "Browse", so every column stays visible on this page.
                case "Browse":
                    break;


                default:
                    // Any other action is rejected instead of showing a random layout.
                    throw new System.Exception("Action not supported :" + pNewAction);
            }
        }

        /// <summary>
        /// Binds the browse's datasource when postback.
        /// </summary>
        /// <param name="pSender">WebAssociatesFields Table</param>
        /// <param name="pEventArgs">Event Arguments</param>
        protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
        {
            // On postback the grid is bound again so the list reflects the latest updates, deletes
            // and search text.
            if (IsPostBack == true)
            {
                this.Browse1.DataBind();
            }
        }

        /// <summary>
        /// Provides custom test for filtering data (Type is known).
        /// This method is the locator method. The filter is only applied when the locator
        /// text box in filled. The method supports all property's type and performs validation.
        /// </summary>
        /// <returns>Return the filter.</returns>
        public ICriterion Browse1_GetLocatorFilter()
        {
            string locatorSortExpression = Browse1.SortExpression;
            ICriterion locatorFilter = null;

            // An empty search box means no filter, so every row is listed.
            if (string.IsNullOrEmpty(SearchText1.Text)) return locatorFilter;

            try
            {
                switch (locatorSortExpression)
                {
                    // WebAssociateFieldID (int)
                    case "WebAssociateFieldID":
                        // Numeric columns need an exact match, and a non-numeric search text
                        // raises the FormatException caught below.
                        locatorFilter = Restrictions.Eq("WebAssociateFieldID",
                            int.Parse(SearchText1.Text));
                        break;

                    // WebAssociateId (int)
                    case "WebAssociateId":
                        locatorFilter = Restrictions.Eq("WebAssociateId",
                            int.Parse(SearchText1.Text));
                        break;

                    // FieldPrefix (string)
                    case "FieldPrefix":
                        // Text columns match the search text anywhere in the value, ignoring case;
                        // e.g. "ab" matches "Tab".
                        locatorFilter = new NHibernate.Criterion.LikeExpression("FieldPrefix",
                            SearchText1.Text,
                            NHibernate.Criterion.MatchMode.Anywhere, null, true);
                        break;

                    // FieldName (string)
                    case "FieldName":
                        locatorFilter = new NHibernate.Criterion.LikeExpression("FieldName",
                            SearchText1.Text,
                            NHibernate.Criterion.MatchMode.Anywhere, null, true);
                        break;

                    // FieldOrder (int)
                    case "FieldOrder":
                        locatorFilter = Restrictions.Eq("FieldOrder",
                            int.Parse(SearchText1.Text));
                        break;

                    // FieldLabel (string)
                    case "FieldLabel":
                        locatorFilter = new NHibernate.Criterion.LikeExpression("FieldLabel",
                            SearchText1.Text,
                            NHibernate.Criterion.MatchMode.Anywhere, null, true);
                        break;

                    // WebAssociates.CaseAssociateType (string)
                    case "WebAssociates.CaseAssociateType":
                        locatorFilter = new NHibernate.Criterion.LikeExpression("WebAssociates.CaseAssociateType",
                            SearchText1.Text,
                            NHibernate.Criterion.MatchMode.Anywhere, null, true);
                        break;

                    // WebAssociates.AssociateLabel (string)
                    case "WebAssociates.AssociateLabel":
                        locatorFilter = new NHibernate.Criterion.LikeExpression("WebAssociates.AssociateLabel",
                            SearchText1.Text,
                            NHibernate.Criterion.MatchMode.Anywhere, null, true);
                        break;

                    default:
                        // If the sort column has no locator case, the search text is ignored.
                        locatorFilter = null;
                        break;
                }
            }
            catch(System.FormatException)
            {
                // The bad search text is cleared and no filter is applied, so the full list is
                // shown.
                ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }
            catch(System.OverflowException)
            {
                ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }

            return locatorFilter;
        }


        /// <summary>
        /// Fires the SearchBtn1 event handling loop.
        /// </summary>
        /// <param name="pSender">The SearchBtn1 button.</param>
        /// <param name="pEventArgs">The event arguments.</param>
        protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
        {
            // Binding again runs Browse1_Selecting, which reads the current search text into the
            // criteria.
            this.Browse1.DataBind();
        }

        /// <summary>
        /// Send the programs to the corresponding Form page, using
        /// Response.Redirect(). It is supposed the current page is the Browse
        /// page.
        /// Only the Insert action is handled.
        /// </summary>
        /// <param name="pSender">The button raising the event.</param>
        /// <param name="pE">Button Event Arguments.</param>
        protected void BtnInsert1_Command(object pSender, CommandEventArgs pE)
        {
            // The current URL is stored before the redirect so the form page can navigate back to
            // this list.
            if (pE.CommandName == "Insert")
            {
                //  Navigation part
                NavigationManager.Current.Add(this.Request.Url.ToString());

                //  Mandatory Form name 
                string url = "WebAssociatesFieldsForm.aspx?Form1_Action=Insert";

                //  Redirect to Form
                this.Response.Redirect(url);
            }
        }

        /// <summary>
        /// Builds the URL to go to a Form in modification mode. Takes the Primary
        /// key(s) as parameters.
        /// </summary>
        /// <param name="pWebAssociatesFields">Current object to modify.</param>
        /// <returns>The Form URL with parameters.</returns>
        protected string Browse1_GetFormURL_Change(DrameMex.WebAssociatesFields pWebAssociatesFields)
        {
            // Only the primary key goes into the query string; the form fetches the record itself.
            if (pWebAssociatesFields == null) throw new System.ArgumentNullException("pWebAssociatesFields");

            string formURL = "WebAssociatesFieldsForm.aspx?Form1_Action=Change";

            // Get Values from databinder

            formURL = formURL + "&Form1_WebAssociateFieldID=" + HttpUtility.UrlEncodeUnicode(pWebAssociatesFields.WebAssociateFieldID.ToString());

            return formURL;
        }

        /// <summary>
        /// Builds the URL to go to a Form in view only mode. Takes the Primary
        /// key(s) as parameters.
        /// </summary>
        /// <param name="pWebAssociatesFields">Current object to view.</param>
        /// <returns>The Form URL with parameters.</returns>
        protected string Browse1_GetFormURL_View(DrameMex.WebAssociatesFields pWebAssociatesFields)
        {
            if (pWebAssociatesFields == null) throw new System.ArgumentNullException("pWebAssociatesFields");

            string formURL = "WebAssociatesFieldsForm.aspx?Form1_Action=View";

            // Get Values from databinder

            formURL = formURL + "&Form1_WebAssociateFieldID=" + HttpUtility.UrlEncodeUnicode(pWebAssociatesFields.WebAssociateFieldID.ToString());

            return formURL;
        }


            public string Browse1_GetWebAssociatesFields_WebAssociates_CaseAssociateType(DrameMex.WebAssociatesFields pDataItem)
            {
                // Each missing link in the chain shows as "(NULL)" instead of raising an exception
                // during binding.
                if (pDataItem == null) return "(NULL)";
                if (pDataItem.WebAssociates == null) return "(NULL)";
                if (pDataItem.WebAssociates.CaseAssociateType == null) return "(NULL)";
                return pDataItem.WebAssociates.CaseAssociateType;
            }

            public string Browse1_GetWebAssociatesFields_WebAssociates_AssociateLabel(DrameMex.WebAssociatesFields pDataItem)
            {
                if (pDataItem == null) return "(NULL)";
                if (pDataItem.WebAssociates == null) return "(NULL)";
                if (pDataItem.WebAssociates.AssociateLabel == null) return "(NULL)";
                return pDataItem.WebAssociates.AssociateLabel;
            }

        protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
            
        }
        
        #endregion


         // Implements IPageValidation

            #region IPageValidation Implementation.  Do not change !

            private event PageValidationEventHandler _pageValidate;

            public event PageValidationEventHandler PageValidate
            {
                // The event uses a private delegate field so that OnPageValidate can walk its
                // invocation list.
                add { _pageValidate += value; }
                remove { _pageValidate -= value; }
            }

            #endregion
}
}
