using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DrameMex;
using System.Collections.Specialized;
using AspNet_GenWise;
using GenWise.Web.Controls;
using NHibernate.Criterion;
using NHibernate;
using System.Collections.Generic;

namespace AspNet_GenWise.Pages
{
    ///<summary>
    /// SystemConfigForm derived class
    ///</summary>
    public partial class SystemConfigForm : System.Web.UI.Page, IPageValidation
    {
        #region Private Members
        private SystemConfigFactory _systemConfigFactory = new SystemConfigFactory(SessionScope.SessionFactory);
        /// <summary>
        /// Set only while Form1_Refresh() pushes the form values into the object.
        /// FormSystemConfig_ItemUpdating and Form1_Updating see it and cancel, so a refresh never
        /// writes to the database.
        /// </summary>
        private bool _isRefreshing = false;
        #endregion

        #region Events
        private event PageValidationEventHandler _pageValidate;

        /// <summary>
        /// Raised when the page is validated.
        /// </summary>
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

        #region Public Properties

        /// <summary>
        /// Current action being performed in the Form.
        /// Some common values: Insert | View | Change | Delete
        /// </summary>
        public string Action
        {
            get
            {
                if (this.ViewState["Action"] == null)
                    return null;
                else
                    return this.ViewState["Action"].ToString();
            }
            set
            {
                // Kept in ViewState so the action survives postbacks.
                // FormSystemConfig_ActionChanged runs only when the value actually differs, so
                // reassigning the current action does not reset the form mode or field visibility.
                if (this.ViewState["Action"] == null || this.ViewState["Action"].ToString() != value)
                {
                    this.ViewState["Action"] = value;
                    FormSystemConfig_ActionChanged(value);
                }
            }
        }
        private SystemConfig _systemConfigForm1;
        ///<summary>
        /// SystemConfig object housed by FormSystemConfig
        ///</summary>
        public SystemConfig SystemConfigForm1
        {
            get
            {
                // Loaded at most once per request and cached, so a later change of Action in the
                // same request does not reload it. Insert gives a new unsaved SystemConfig; any
                // other action fetches the record by the form's data key.
                if (_systemConfigForm1 == null)
                    _systemConfigForm1 = Form1_GetCurrent(Action);
                return _systemConfigForm1;
            }
        }
        #endregion

        #region Page Events
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Handlers are attached on every request because subscriptions belong to this page
            // instance and are not kept across postbacks.
            ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
            ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
            ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
            ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
            ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
            ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);

            //Initialize page validation
            PageValidate += new PageValidationEventHandler(Form1_PageValidate);

            // The action and query-string values are applied only on the first request; postbacks
            // keep the action from ViewState.
            if (!IsPostBack)
            {
                //query string value for action overrides default.
                if (string.IsNullOrEmpty(Request.QueryString["Action"]))
                    Action = "Insert";
                else
                    Action = Request.QueryString["Action"];
                //get values from querystring, except for action.
                //this will override any previous calls.
                if (this.Action == "Insert")
                {
                    // Only for Insert: each remaining key is passed to WebUtils.SetValue as a
                    // property name with its query-string value, on the new object.
                    foreach (string lParam in Request.QueryString.AllKeys)
                    {
                        // AllKeys holds null for a query-string item without a name, so empty keys
                        // are skipped along with Action itself.
                        if (lParam == "Action" || string.IsNullOrEmpty(lParam))
                            continue;
                        WebUtils.SetValue(SystemConfigForm1, lParam, Request.QueryString[lParam]);
                    }
                }
            }
        }
        #endregion

        #region Page Events

        /// <summary>
        /// All <see cref="IPageValidation"/> user controls in the page will be validated within this event.
        /// </summary>
        protected List<Error> OnPageValidate()
        {
            List<Error> lErrors = new List<Error>();
            if (_pageValidate != null)
            {
                // Each subscriber is called separately because invoking a multicast delegate
                // directly returns only the last subscriber's list. Null or empty results are
                // ignored.
                foreach (PageValidationEventHandler del in _pageValidate.GetInvocationList())
                {
                    List<Error> lResult = del(this, EventArgs.Empty);
                    if (lResult != null && lResult.Count > 0)
                        lErrors.AddRange(lResult);
                }
            }
            return lErrors;
        }

        /// <summary>
        /// All <see cref="IPageValidation"/> user controls in the page will be validated within this method.
        /// </summary>
        public override void Validate()
        {
            ValidationSummary1.Initialize();

            //Also checks against RequiredFieldValidators.
            base.Validate();

            // Framework validators run first; errors from the PageValidate subscribers are then
            // joined into a single message.
            List<Error> lErrors = OnPageValidate();
            if (lErrors.Count > 0)
            {
                // Show errors.
                ShowError(DrameMex.Error.ErrorsToString(lErrors));
            }
        }
        #endregion


        #region FormSystemConfig Methods

        #region FormSystemConfig Events (UI)

        protected void FormSystemConfig_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
            // NewValues are copied into the object first, so the validity check below sees the
            // edited values.
            Form1_Refresh(pEventArgs.NewValues);
            if (_isRefreshing)
            {
                // A refresh only loads values, and cancelling stops the DetailsView from calling
                // the update method. Otherwise an invalid object cancels the update and its errors
                // stay on screen.
                pEventArgs.Cancel = true;
            }
            else
                pEventArgs.Cancel = !_systemConfigForm1.IsValid;
        }


        protected void FormSystemConfig_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Cancel")
            {
                //This will close the window if it was a modal dialog and fire
                //the proper events that will enable the refresh of the controls on the parent page.
                NavigationManager.Current.Finish();
            }
            //Need these to make sure Action will be set BEFORE we try to reference it in the page events
            if (pEventArgs.CommandName == "Change")
            {
                // Action must be set here, before the data source events of this postback read it.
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
                // Insert starts over with a new request carrying Action=Insert, so the page goes
                // through the first-load path. Response.Redirect ends the current response.
                Response.Redirect(this.Page.AppRelativeVirtualPath + "?Action=Insert");
            }
        }

        /// <summary>
        /// Refresh the SystemConfigForm1 object from the user supplied information in the FormSystemConfig.
        /// </summary>
        private void Form1_Refresh()
        {
            // Outside Edit mode there are no input fields to read.
            if (FormSystemConfig.CurrentMode != DetailsViewMode.Edit) return;
            _isRefreshing = true;
            // UpdateItem(false) raises ItemUpdating without running the validators. With
            // _isRefreshing set, that handler copies the values and cancels, so nothing is saved.
            FormSystemConfig.UpdateItem(false);
            _isRefreshing = false;
        }

        protected void FormSystemConfig_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
        {
            if (pEventArgs.NewMode == DetailsViewMode.ReadOnly)
            {
                if (Action == "Insert" || Action == "Change")
                {
                    // After an insert or update the DetailsView tries to return to ReadOnly. For
                    // Insert and Change that switch is cancelled and the action becomes
                    // Change_Dummy. This keeps the form in Edit mode and makes Form1_Selecting
                    // bind the in-memory object. Change_Dummy differs from both actions, so the
                    // Action setter reapplies the Change layout.
                    pEventArgs.Cancel = true;
                    Action = "Change_Dummy";
                }
            }
        }

        #endregion

        #region Data Handling Events

        /// <summary>
        /// Returns an instance of SystemConfig to the form.
        /// </summary>
        /// <returns>SystemConfig instance</returns>
        protected SystemConfig Form1_GetCurrent(string pAction)
        {
            if (pAction == "Insert")
                return new SystemConfig();
            // The data key must be a string; it comes from the record currently bound to
            // FormSystemConfig.
            string lValue = (string)FormSystemConfig.DataKey[0];
            SystemConfig lForm1 = _systemConfigFactory.Fetch(lValue);
            return lForm1;
        }
        /// <summary>
        /// Supplies the factory to the ObjectDataSource1.
        /// </summary>
        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _systemConfigFactory;
        }

        /// <summary>
        /// Called when the ObjectDataSource is about to select a record.
        /// </summary>
        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            //Create mock SelectMethod for Insert
            if (Action == "Insert" || Action == "Change_Dummy")
            {
                // Insert and Change_Dummy must show the unsaved object rather than a stored row.
                // The select is therefore sent to the factory's Dummy method, with the current
                // object as pSystemConfig as its only parameter.
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSystemConfig", SystemConfigForm1);
            }
        }

        /// <summary>
        /// Called right before a method is called.
        /// </summary>
        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Same refresh guard as in FormSystemConfig_ItemUpdating.
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
                return;
            }
            // FormSystemConfig_ItemUpdating already cancels invalid updates, so an invalid object
            // here is treated as an error.
            if (!_systemConfigForm1.IsValid)
                throw new ArgumentException("The Object is not valid.");
            // The field-by-field values are replaced by the whole object, which already holds them
            // through Form1_Refresh.
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemConfig", _systemConfigForm1);
            switch (Action)
            {
                case "Insert":
                    // The form uses Edit mode for new records too, so an insert arrives as an
                    // update. For Insert the call is sent to the factory's Insert method instead;
                    // other actions keep the configured UpdateMethod.
                    ObjectDataSource1.UpdateMethod = "Insert";
                    break;
            }
        }

        /// <summary>
        /// Called right before a method is called.
        /// </summary>
        protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Make sure _systemConfigForm1 is populated before executing the delete.
            if (SystemConfigForm1 == null)
                throw new Exception("Error: Object to delete is null.");
            // The factory receives the loaded object instead of the key values from the form.
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemConfig", _systemConfigForm1);
        }

        /// <summary>
        /// This event handler is called after the data-bound control has executed a delete 
        /// operation using the ObjectDataSourceView object.
        /// </summary>
        protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Check to see if an exception occurred.
            if (pEventArgs.Exception != null)
            {
                // Alert the end-user and change the message of the exception 
                // back to its original state.
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                // Marked handled so the failure is shown in the summary instead of surfacing as an
                // unhandled page error. No commit is attempted.
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                // Block certain transactions from being executed if the validation failed.
                if (Form1_Transaction())
                {
                    // This will close the window if it was a modal dialog and fire
                    // the proper events that will enable the refresh of the controls on the parent page.
                    NavigationManager.Current.Finish();
                }
            }
        }

        /// <summary>
        /// Called after the data-bound control updates the record by calling the ObjectDataSourceView object's Update method.
        /// </summary>
        protected void Form1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Check to see if an exception occurred.
            if (pEventArgs.Exception != null)
            {
                // Alert the end-user and change the message of the exception 
                // back to its original state.
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                // As in Form1_Deleted, the error is shown and no commit is attempted.
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                // Block certain transactions from being executed if the validation failed.
                if (Form1_Transaction())
                {
                    // This will close the window if it was a modal dialog and fire
                    // the proper events that will enable the refresh of the controls on the parent page.
                    NavigationManager.Current.Finish();
                }
            }
        }
        #endregion

        #region Form Processing Methods
        /// <summary>
        /// Updates SystemConfigForm1 object to contain the values in the FormSystemConfig.
        /// </summary>
        private void Form1_Refresh(IOrderedDictionary pDictionary)
        {
            // Assign the new values to the BO.
            foreach (string lKey in pDictionary.Keys)
            {
                try
                {
                    // Each key is set on its own, so a value that cannot be converted is reported
                    // and the remaining keys are still assigned.
                    WebUtils.SetValue(SystemConfigForm1, lKey, pDictionary[lKey]);
                }
                catch (Exception lException)
                {
                    ShowError("There was a datatype mismatch error for the Property " + lKey + " could not assign value =" + pDictionary[lKey] + ". Error Detail:" + lException.Message);
                }
            }

            // Refreshes from PreRender skip validation, so errors appear only on a real update.
            if (!_isRefreshing)
            {
                Validate();
            }
            // Rebinding rebuilds the field controls, so FormSystemConfig_ActionChanged must run
            // after it to hide SCUSERID and disable its validators again.
            FormSystemConfig.DataBind();
            FormSystemConfig_ActionChanged(Action);
        }
        /// <summary>
        /// Allows a derived class to add transactional code.
        /// </summary>
        protected virtual bool Form1_Transaction()
        {
            //1.) Get Current Transaction
            ITransaction lTransaction = _systemConfigFactory.GetCurrentTransaction();

            //2.) Check if Transaction is Null
            if (lTransaction == null)
                throw new Exception("Transaction is null");
            //3.) Check to see if the Transaction has been created as ACTIVE
            if (!lTransaction.IsActive)
                throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            //Try to commit the transaction
            try
            {
                // Commits through SessionFactory after checking that the factory's current
                // transaction is still active. Returns true only on success; the callers close the
                // page only then, and on failure the error is shown and the form stays open.
                SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception lException)
            {
                ShowError(lException.GetBaseException().Message);
                return false;
            }
        }

        /// <summary>
        /// Default page validation.
        /// You cannot override this method. Instead subscrive to PageValidate and add your
        /// own error to return collection.
        /// </summary>
        private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // Returns no errors if the object was never loaded in this request; it does not force
            // a fetch.
            if (_systemConfigForm1 != null)
            {
                return _systemConfigForm1.Validate();
            }
            else
            {
                return new List<Error>();
            }
        }
        #endregion

        /// <summary>
        /// Returns the data control field form the details view with the given HeaderText.
        /// This method only works when there is only one instance of the fied. If there are more than one versions just ensure that you refer to the control
        /// explicitly in code.
        /// </summary>
        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
            foreach (DataControlField lField in FormSystemConfig.Fields)
            {
                // Spaces in the header text are ignored, so "SC USERID" matches "SCUSERID". The
                // comparison is case-sensitive, the first match wins, and null is returned when
                // nothing matches.
                string lName = lField.HeaderText.Replace(" ", string.Empty);
                if (lName == pHeaderText)
                    return lField;
            }
            return null;
        }

        /// <summary>
        /// changes the state of the form based on the action specified.
        /// </summary>
        private void FormSystemConfig_ActionChanged(string pNewAction)
        {
            //Need to make Visible again any fields currently hidden in the Change_Dummy view state
            foreach (DataControlField lField in FormSystemConfig.Fields)
            {
                // Every field is shown again first, so leaving Change or Change_Dummy for another
                // action restores SCUSERID.
                lField.Visible = true;
            }
            switch (pNewAction)
            {
                case "Insert":
                    FormSystemConfig.ChangeMode(DetailsViewMode.Edit);
                    break;
                case "Change_Dummy":
                case "Change":
                    FormSystemConfig.ChangeMode(DetailsViewMode.Edit);
                    // Requires a field whose header reads SCUSERID once spaces are removed.
                    Form1_GetProperty("SCUSERID").Visible = false;

                    //Need to disable validators that are based on fields we hide. Otherwise we get errors from the framework.
                    //The only relief has been to disable the field altogether (validators, then control).
                    WebControl lScuserid = FormSystemConfig.FindControl("SCUSERID_DTypeVal1") as WebControl;
                    if (lScuserid != null)
                        lScuserid.Enabled = false;
                    WebControl lScuserid2 = FormSystemConfig.FindControl("Scuserid_ReqVal1") as WebControl;
                    if (lScuserid2 != null)
                        lScuserid2.Enabled = false;
                    break;
                case "Delete":
                    // Delete, Browse, Search and unknown actions leave the current mode unchanged.
                    break;
                case "View":
                    FormSystemConfig.ChangeMode(DetailsViewMode.ReadOnly);
                    break;
                case "Browse":
                case "Search":
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Stucture to assign values before they are displayed on an edit form.
        /// </summary>
        protected void FormSystemConfig_PreRender(object pSender, EventArgs pEventArgs)
        {
            // On each postback the user's entries are copied into the object before rendering. In
            // Insert and Change_Dummy the form is bound from that object and would otherwise lose
            // them.
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        }

        #endregion

        #region ShowError Methods
        /// <summary>
        /// Displays the exception message to the user within the designated Error Area.
        /// </summary>
        public void ShowError(string pErrorText)
        {
            // An empty message throws, so every caller must pass non-empty text, including
            // exception messages.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }



        #endregion
    }
}
