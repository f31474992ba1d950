namespace AspNet_GenWise.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    using DrameMex;

    using GenWise.Web.Controls;

    public class TemplateActionCommandsForm : System.Web.UI.Page, IPageValidation
    {
        #region Declarations

        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DetailsView FormTemplateActionCommands;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource1;
        protected ObjectDataSource ObjectDataSource2;

        private bool _isRefreshing;

        public String Action 
        { 
            get 
            { 
                if (ViewState["Action"] == null)
                    return null;
                return (String) ViewState["Action"];
            }
            set 
            { 
                // Layout is reapplied only when the value changes. The first assignment always
                // applies it because ViewState starts empty, but setting the same action again
                // does nothing.
                if (ViewState["Action"] == null || (String) ViewState["Action"] != value)
                {
                    ViewState["Action"] = value; 
                    FormTemplateActionCommands_ActionChanged(value);
                }
            }
        }

        private TemplateActionCommandsFactory _templateActionCommandsFactory = new TemplateActionCommandsFactory(SessionScope.FactoryScope);
        /// <summary>
        /// Gets the value of the TemplateActionCommandsForm1 for this page. 
        /// </summary>
        public TemplateActionCommands TemplateActionCommandsForm1
        {
            get
            {
                if (_templateActionCommandsForm1 == null)
                    _templateActionCommandsForm1 = Form1_GetCurrent(Action);
                return _templateActionCommandsForm1;
            }
        }
        private TemplateActionCommands _templateActionCommandsForm1 = null;

        private TemplateActionsFactory _templateActionsFactory = new TemplateActionsFactory(SessionScope.FactoryScope);
        /// <summary>
        /// Gets the value of the TemplateActionsDropDown1 for this page. 
        /// </summary>
        public TemplateActions TemplateActionsDropDown1
        {
            get
            {
                // The cached item is cleared whenever nothing is selected. Once loaded, it is not
                // reloaded for a different selection within the same request.
                if (DropDown1.SelectedIndex < 0)
                    _templateActionsDropDown1 = null;
                else if (_templateActionsDropDown1 == null)
                    _templateActionsDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
                return _templateActionsDropDown1;
            }
        }
        private TemplateActions _templateActionsDropDown1 = null;

        public DropDownList DropDown1
        {
            get
            {
                return (DropDownList) FormTemplateActionCommands.FindControl("DropDown1");
            }
        }
        #endregion

        #region Event Handlers

        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Event subscriptions are not kept across requests, so they are attached on every
            // load, including postbacks.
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
                // On first load the mode comes from the query string and defaults to Insert when
                // it is missing or empty.
                if (String.IsNullOrEmpty(Request.QueryString["Action"]))
                {
                    Action = "Insert";
                }
                else
                {
                    Action = Request.QueryString["Action"];
                }
                if (Action == "Insert")
                {
                      // For an insert, every other query string pair presets a property. For
                      // example, ?Action=Insert&ORDER=5 passes "ORDER" and "5" to
                      // WebUtils.SetValue. AllKeys holds a null key for a bare value such as
                      // "?abc".
                      foreach (String key in Request.QueryString.AllKeys)
                      {
                          //Skip the Action key and keys that are just an empty string.
                          if (key == "Action" || String.IsNullOrEmpty(key))
                              continue;
                          WebUtils.SetValue(TemplateActionCommandsForm1, key, Request.QueryString[key]);
                      }
                }
            }
        }

        /// <summary>
        /// This method executes each Validate function to test if the page is valid.
        /// </summary>
        /// <returns></returns>
        protected List<Error> OnPageValidate()
        {
            List<Error> errors = new List<Error>();
            if (_pageValidate != null)
            {
                // Each handler is called on its own because invoking the multicast delegate
                // directly would return only the last handler's list. Calling the handlers one at
                // a time lets every handler's errors be collected.
                foreach (PageValidationEventHandler pageValidation in this._pageValidate.GetInvocationList())
                {
                    List<Error> error = pageValidation(this, EventArgs.Empty);
                    if (error != null && error.Count > 0)
                        errors.AddRange(error);
                }
            }
            return errors;
        }

        /// <summary>
        /// Raises the validate event and shows error if any
        /// </summary>
        public override void Validate()
        {
            ValidationSummary1.Initialize();
            base.Validate();
            List<Error> errors = this.OnPageValidate();
            if (errors.Count > 0)
                this.ShowError(DrameMex.Error.ErrorsToString(errors));
        }

        /// <summary>
        /// Adds the pErrorText to the validation summary object on the page
        /// </summary>
        /// <param name="pErrorText">The text of the error message</param>
        public void ShowError(String pErrorText)
        {
            // Empty text is rejected, so callers must pass a message.
            if (String.IsNullOrEmpty(pErrorText))
                throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }

        protected void FormTemplateActionCommands_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
            this.Form1_Refresh(pEventArgs.NewValues);
            if (this._isRefreshing)
            {
                pEventArgs.Cancel = true;
                return;
            }
            // A real update proceeds only when the refreshed object reports itself valid.
            pEventArgs.Cancel = !_templateActionCommandsForm1.IsValid;
        }

        protected void FormTemplateActionCommands_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Cancel")
            {
                NavigationManager.Current.Finish();
            }

            if (pEventArgs.CommandName == "Change")
            {
                // Setting Action applies the mode and field layout through the setter.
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
                // A redirect starts a new first load in Insert mode. This runs Page_Load's
                // non-postback path again and gives a fresh object.
                Response.Redirect(Page.AppRelativeVirtualPath + "?Action=Insert");
            }
        }

        /// <summary>
        /// Perform field refreshes in this method. It is necessary to check IsPostBack as well as _isRefreshing member.
        /// If the Form is in edit mode, then we have to call UpdateItem before we can refresh the fields.
        /// </summary>
        private void Form1_Refresh()
        {
            if (FormTemplateActionCommands.CurrentMode != DetailsViewMode.Edit) return;
            _isRefreshing = true;
            // UpdateItem with _isRefreshing set runs ItemUpdating, which copies the posted values
            // into the object, and both ItemUpdating and Form1_Updating then cancel. The posted
            // edits reach the object without saving it and without running Validate.
            FormTemplateActionCommands.UpdateItem(false);
            _isRefreshing = false;
        }

        /// <summary>
        /// Override the base methods that change the mode of a Detailsview/Gridview or 
        /// a FormView. Attempts at changing to read-only mode while the Action is "Insert"
        /// or "Change" are caught here and the Action is changed to Change_Dummy.
        /// </summary>
        protected void FormTemplateActionCommands_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
        {
            if (pEventArgs.NewMode == DetailsViewMode.ReadOnly &&
               (Action == "Insert" || Action =="Change")) 
            {
                // Edit mode is kept after Insert or Change instead of switching to ReadOnly.
                // Change_Dummy keeps the Change layout and makes Form1_Selecting bind the
                // in-memory object, not a reloaded row.
                pEventArgs.Cancel = true;
                Action = "Change_Dummy";
            }
        }

        /// <summary>
        /// Creates the instance of TemplateActionCommands1 when Detailsview is loaded.
        /// </summary>
        protected TemplateActionCommands Form1_GetCurrent(string pAction)
        {
            if (pAction == "Insert")
                return new TemplateActionCommands();
            else
            {                
                // The key order and types are fixed: key 0 must be a string and key 1 a decimal,
                // or the casts throw InvalidCastException.
                string tStr = (String) FormTemplateActionCommands.DataKey[0];
                decimal tnactioncode = (decimal) FormTemplateActionCommands.DataKey[1];
                TemplateActionCommands qRecords = _templateActionCommandsFactory.Fetch(tStr,tnactioncode);
                return qRecords;
            }
        }

        /// <summary>
        /// Creates the instance of the DataSource object. This simply binds the specific
        /// kind of Factory object to the BindingObject of the datasource to handle the 
        /// select,update,delete,insert CRUD actions.
        /// </summary>
        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _templateActionCommandsFactory;
        }

        /// <summary>
        /// Handles the Form1 ObjectDataSource's Selecting event. This method is an extra
        /// layer of security in case the Datasource's select method is called when the page
        /// Action state is Insert.
        /// </summary>
        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            if (Action == "Insert" || Action == "Change_Dummy")
            {
                // Insert and Change_Dummy have no stored row to read, so the select goes to
                // "Dummy" with the current object as its only parameter. Other actions keep the
                // configured select method and parameters.
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pTemplateActionCommands",TemplateActionCommandsForm1);
                return;
            }
        }

        /// <summary>
        /// Invoked when an Insert or Update performed. The update is cancelled while the fields are being refreshed.
        /// If the Action is Insert, then sets the update method and inserts the data row into the database table.
        /// </summary>
        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
                return;
            }
            if (!_templateActionCommandsForm1.IsValid)
                throw new ArgumentException("The Object is not valid.");                
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pTemplateActionCommands",_templateActionCommandsForm1);
            switch (Action)
            {
                case "Insert":
                    // An insert is posted through the DetailsView's edit-mode Update, so the
                    // update call is redirected to the factory's Insert. Other actions use the
                    // configured update method.
                    ObjectDataSource1.UpdateMethod = "Insert";
                    break;
            }
        }

        /// <summary>
        /// Deletion of DataRow from the underlying object table is performed here.
        /// </summary>
        protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Reading the property loads the object into _templateActionCommandsForm1 when it is
            // still null, so the field used below holds the record.
            if (TemplateActionCommandsForm1 == null)
                throw new Exception("Error: Object to delete is null.");
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pTemplateActionCommands", _templateActionCommandsForm1);
        }

        protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            if (pEventArgs.Exception != null)
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                // The commit is attempted only when the delete raised no exception. The page is
                // finished only if the commit succeeds, and otherwise the error is shown and the
                // user stays on the form.
                if (Form1_Transaction())
                {
                    NavigationManager.Current.Finish();
                }
            }
        }

        /// <summary>
        /// When the Update Performs succcesfully on the database table, an event is raised
        /// to finish the whole update process. If there is an exception during the update
        /// process, then the user is shown this error while still in the updating process.
        /// This allows the user to take corrective action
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
                // This follows the same rule as delete: commit only on success, and finish only
                // when the commit succeeds, so the user can correct the input after an error.
                if (Form1_Transaction())
                {
                    NavigationManager.Current.Finish();
                }
            }
        }
        #endregion

        #region Public and Protected Methods

        /// <summary>
        /// Refreshes values posted on the page
        /// </summary>
        /// <param name="pDictionary">IOrderedDictionary containing the posted values</param>
        private void Form1_Refresh(IOrderedDictionary pDictionary)
        {
            foreach (String prop in pDictionary.Keys)
            {
                // A value that cannot be assigned is reported, and the remaining properties are
                // still set.
                try
                {
                    WebUtils.SetValue(TemplateActionCommandsForm1, prop, pDictionary[prop]);
                }
                catch (Exception tEx)
                {
                    ShowError(
                    "There was a datatype mismatch error for the Property " + prop + " could not assign value ="
                        + pDictionary[prop] + ". Error Detail:" +
                        tEx.Message);
                }
            }
            // DropDown1 is null when the current template has no such control, and the
            // TemplateActionsDropDown1 getter reads it without a check.
            if (TemplateActionCommandsForm1 != null && DropDown1 != null) TemplateActionCommandsForm1.TemplateActions = TemplateActionsDropDown1;
            //Validate if object is not refreshing.
            if (!_isRefreshing)
                Validate();
            // ActionChanged is called directly because the Action setter would skip it when the
            // value is unchanged. This reapplies mode and field visibility after binding.
            FormTemplateActionCommands.DataBind();
            //Propagate the state of the current Action to the form.
            FormTemplateActionCommands_ActionChanged(Action);
        }

        /// <summary>
        /// Commits the current transaction. Throws if there is no transaction or if it
        /// is no longer active.
        /// </summary>
        /// <returns>True if commit succeeded.</returns>
        protected virtual bool Form1_Transaction()
        {
            //Get the current transaction data
            NHibernate.ITransaction leTransaction = _templateActionCommandsFactory.GetCurrentTransaction();
            //Check if we got data for some transaction. If none, throw an exception since this is usage error
            if (leTransaction == null)
                throw new Exception("Transaction is null");
            if (!leTransaction.IsActive)
                throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            // A failed commit is reported in the validation summary and returns false instead of
            // throwing. A missing or inactive transaction still throws.
            try
            {
                SessionFactory.CommitTransaction();
                return true;
            }
            //Catch any exceptions that might have been thrown in trying to commit the transaction. 
            catch (Exception e)
            {                
                ShowError(e.GetBaseException().Message);
                return false;
            }
        }

        private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // The backing field is read directly so that validation never triggers a fetch. When
            // no object has been loaded, there is nothing to validate.
            if (_templateActionCommandsForm1 != null)
            {
                return _templateActionCommandsForm1.Validate();
            }
            else
            {
                return new List<Error>();
            }
        }

        /// <summary>
        /// Gets the property of the DetailsView object - Warning!! If it does not find
        /// the specific match it may return null.
        /// </summary>
        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText))
                throw new ArgumentNullException("pHeaderText");
            string temp;
            foreach (DataControlField field in FormTemplateActionCommands.Fields)
            {
                // Spaces are removed only from the header, so "ACTION CODE" matches "ACTIONCODE",
                // but a search text containing spaces never matches.
                temp = field.HeaderText.Replace(" ", string.Empty); //make sure there is no space betwen header text
                if (temp == pHeaderText) 
                    return field;
            }
            return null;
        }

        private void FormTemplateActionCommands_ActionChanged(String pNewAction)
        {
            //Reset visibility
            foreach (DataControlField fields in FormTemplateActionCommands.Fields)
            {
                // Visibility is reset first because fields hidden by an earlier Change, View or
                // Browse would otherwise stay hidden.
                fields.Visible = true;
            } 

            switch (pNewAction)
            {
                case "Insert":
                    {
                        FormTemplateActionCommands.ChangeMode(DetailsViewMode.Edit);
                        break;
                    }
                case "Change_Dummy":
                case "Change":
                    {
                        //Apply Logic for those "FIELDS" that should not be changed.
                        FormTemplateActionCommands.ChangeMode(DetailsViewMode.Edit);
                        // Form1_GetProperty returns null when no header matches, so each of these
                        // headers must exist or this line throws NullReferenceException.
                        Form1_GetProperty("ACTIONCODE").Visible = false;
                        Form1_GetProperty("ORDER").Visible = false;
                        Form1_GetProperty("TemplateActions").Visible = false;
                        //Disable Required Validations
                        WebControl ACTIONCODE_DTypeVal1 = FormTemplateActionCommands.FindControl("ACTIONCODE_DTypeVal1") as WebControl;
                        if (ACTIONCODE_DTypeVal1 != null) ACTIONCODE_DTypeVal1.Enabled = false;
                        WebControl Actioncode_ReqVal1 = FormTemplateActionCommands.FindControl("Actioncode_ReqVal1") as WebControl;
                        if (Actioncode_ReqVal1 != null) Actioncode_ReqVal1.Enabled = false;
                        WebControl ORDER_DTypeVal1 = FormTemplateActionCommands.FindControl("ORDER_DTypeVal1") as WebControl;
                        if (ORDER_DTypeVal1 != null) ORDER_DTypeVal1.Enabled = false;
                        WebControl TemplateActions_ReqVal1 = FormTemplateActionCommands.FindControl("TemplateActions_ReqVal1") as WebControl;
                        if (TemplateActions_ReqVal1 != null) TemplateActions_ReqVal1.Enabled = false;
                        break;        
                    }
                // Delete leaves the mode unchanged and all fields visible. An action not listed
                // below does the same.
                case "Delete":
                    {
                        return;
                    }
                case "View":
                    {
                        FormTemplateActionCommands.ChangeMode(DetailsViewMode.ReadOnly);
                        Form1_GetProperty("TemplateActions").Visible = false;
                        break;
                    }
                case "Browse":
                    {
                        Form1_GetProperty("TemplateActions").Visible = false;
                        break;
                    }
            }
        }

        protected void FormTemplateActionCommands_PreRender(object pSender, EventArgs pEventArgs)
        {
            // Posted values are pulled into the object only on postback. The first load has
            // nothing posted.
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        }
        #endregion

        #region DropDown1 Event Handlers
        /// <summary>
        /// Returns the filter criteria that will be used to filter
        /// the records in the dropdown.
        /// </summary>
        public List<NHibernate.Criterion.ICriterion> DropDown1_GetFilters()
        {
            List<NHibernate.Criterion.ICriterion> tCriteria = new List<NHibernate.Criterion.ICriterion>();
            return tCriteria;
        }

        /// <summary>
        /// Returns the criteria with which to fetch the records for the
        /// dropdown.
        /// </summary>
        public NHibernate.ICriteria DropDown1_GetCriteria()
        {
            NHibernate.ICriteria tCriteria = _templateActionsFactory.GetBasicCriteria();
            foreach (NHibernate.Criterion.ICriterion pFilter in DropDown1_GetFilters())
            {
                tCriteria.Add(pFilter);
            }
            return tCriteria;
        }

        /// <summary>
        /// Finds the dropdown's currently selected data item
        /// </summary>
        protected TemplateActions DropDown1_GetCurrent(string pAction, int pIndex)
        {
            // The only caller passes "Select", so the Insert branch is not reached from the
            // property. An empty value or the "--- N/A ---" placeholder means no related item.
            if (pAction == "Insert")
                return new TemplateActions();
            else if (string.IsNullOrEmpty(DropDown1.SelectedValue) ||
                DropDown1.SelectedValue.Contains("--- N/A ---"))
                return null;
            else
            {                
            string tStr = DropDown1.SelectedValue;
                TemplateActions qRecords = _templateActionsFactory.Fetch(tStr);
                return qRecords;
            }
        }

        /// <summary>
        /// Initializes the datasource component on the dropdown.
        /// </summary>
        protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _templateActionsFactory;
        }

        /// <summary>
        /// Method to handle what records to fetch for the dropdown.
        /// </summary>
        protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // The dropdown is sorted by "Desc". With no filters returned, the basic criteria fetch
            // every record.
            pEventArgs.InputParameters["pSortExpression"] = "Desc";
            pEventArgs.InputParameters["pCriteria"] = DropDown1_GetCriteria();
        }

        protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
        }
        #endregion

        #region DataControlField EventHandlers

        public string Form1_GetTemplateActionCommands_TemplateActions_Desc(TemplateActionCommands pDataItem)
        {
            // A missing item, link or Desc is shown as "(NULL)" instead of throwing during
            // binding.
            if (pDataItem == null)
                return "(NULL)";
            if (pDataItem.TemplateActions == null)
                return "(NULL)";
            if (pDataItem.TemplateActions.Desc == null)
                return "(NULL)";
            return pDataItem.TemplateActions.Desc;
        }
        public string Form1_GetTemplateActionCommands_TemplateActions_Wktcode(TemplateActionCommands pDataItem)
        {
            if (pDataItem == null)
                return "(NULL)";
            if (pDataItem.TemplateActions == null)
                return "(NULL)";
            if (pDataItem.TemplateActions.Wktcode == null)
                return "(NULL)";
            return pDataItem.TemplateActions.Wktcode;
        }

        #endregion

        private event PageValidationEventHandler _pageValidate;
		/// <summary>
		/// Gets the delegates attached specifically to this event
		/// </summary>
		public event PageValidationEventHandler PageValidate
		{
			add
			{
				// The event is backed by a private field so that OnPageValidate can read its
				// invocation list.
				_pageValidate += value;
			}
			remove
			{
				_pageValidate -= value;
			}
		}
    }
}
