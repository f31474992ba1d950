/*
 * Edits one SystemUserDefinedFields record in a DetailsView bound to ObjectDataSource1, and offers
 * a drop-down of SystemFiles records bound to ObjectDataSource2. An Action string kept in
 * ViewState picks the mode: Insert, Change, Change_Dummy, View, Delete or Browse. Each change of
 * Action re-applies the DetailsView mode and which fields are visible. On every postback,
 * PreRender runs an update with _isRefreshing set; this copies the posted values into the
 * in-memory entity and rebinds without saving. A real update validates the entity, saves it
 * through the factory and then commits the current NHibernate transaction. Page-level validation
 * combines the field validators with every handler attached to PageValidate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GenWise.Web.Controls;
using DrameMex;
using NHibernate.Criterion;
using NHibernate;
using System.Collections.Generic;
namespace AspNet_GenWise.Pages
{
    public class SystemUserDefinedFieldsForm : System.Web.UI.Page, IPageValidation
    {
        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DetailsView FormSystemUserDefinedFields;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource1;
        protected ObjectDataSource ObjectDataSource2;
        /// <summary>
        /// True only while Form1_Refresh() runs UpdateItem. It tells ItemUpdating and
        /// Form1_Updating to copy the posted values but cancel the actual save.
        /// </summary>
        private bool _isRefreshing;
        /// <summary>
        /// Both factories share SessionScope.FactoryScope. Form1_Transaction commits through
        /// SessionFactory, so the work done by both factories is meant to end up in one
        /// transaction.
        /// </summary>
        private SystemUserDefinedFieldsFactory _systemUserDefinedFieldsFactory = new SystemUserDefinedFieldsFactory(SessionScope.FactoryScope);
        /// <summary>
        /// A per-request cache of the edited entity, filled lazily by SystemUserDefinedFieldsForm1.
        /// It is not kept in ViewState, so each request refetches the entity, or creates a new one
        /// for Insert.
        /// </summary>
        private SystemUserDefinedFields _systemUserDefinedFieldsForm1;
        private SystemFilesFactory _systemFilesFactory = new SystemFilesFactory(SessionScope.FactoryScope);
        private SystemFiles _systemFilesDropDown1;
        #region Public Properties

        public string Action
        {
            // Returns null until the first assignment, which Page_Load makes on the first request.
            get { return ViewState["Action"] == null ? null : ViewState["Action"].ToString(); }
            set
            {
                // The action hook runs only when the value really changes. Setting "Change" twice
                // in a row re-applies the modes and visibility just once.
                if (ViewState["Action"] == null || ViewState["Action"].ToString() != value)
                {
                    ViewState["Action"] = value;
                    FormSystemUserDefinedFields_ActionChanged(value);
                }
            }
        }
        public SystemUserDefinedFields SystemUserDefinedFieldsForm1
        {
            get
            {
                // On the first access in a request, either a new entity (Insert) or the entity
                // fetched by the DetailsView data keys is created. Later accesses return the same
                // instance.
                if (_systemUserDefinedFieldsForm1 == null)
                    _systemUserDefinedFieldsForm1 = Form1_GetCurrent(this.Action);
                return _systemUserDefinedFieldsForm1;
            }
        }
        public SystemFiles SystemFilesDropDown1
        {
            get
            {
            
                // With no selection the cache is cleared, so a stale SystemFiles is never
                // returned. Once set, the cached value is kept for the rest of the request.
                if (DropDown1.SelectedIndex < 0)
                {
                    _systemFilesDropDown1 = null;
                }
                else if (_systemFilesDropDown1 == null)
                {
                    // Passing "Select" rather than "Insert" skips the new-object branch of
                    // DropDown1_GetCurrent, so the selected value is looked up.
                    _systemFilesDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
                }
                return _systemFilesDropDown1;
            }
        }
          public DropDownList DropDown1
        {
            get
            {
                // The drop-down lives inside the DetailsView template, so it is looked up on every
                // access. It is null when the current mode does not render it.
                return (DropDownList)FormSystemUserDefinedFields.FindControl("DropDown1");
            }
        }
        #endregion
        #region Events Generated
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Handlers are attached on every request because event subscriptions do not survive
            // postbacks.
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
                // The first request takes its Action from the query string and defaults to Insert,
                // for example a bare URL opens an empty insert form.
                if (string.IsNullOrEmpty(Request.QueryString["Action"]))
                    this.Action = "Insert";
                else
                    this.Action = Request.QueryString["Action"];
                if (this.Action == "Insert")
                {
                    // Every other query-string pair is handed to WebUtils.SetValue with the key as
                    // the property name, so a link can prefill a new record. AllKeys can hold null
                    // for value-only entries; those are skipped.
                    foreach (string key in Request.QueryString.AllKeys)
                    {
                        if (key == "Action" || string.IsNullOrEmpty(key))
                            continue;
                        WebUtils.SetValue(this.SystemUserDefinedFieldsForm1, key, Request.QueryString[key]);
                    }
                }
            }
            else
            {
            }
        }
        #region OnPageValidate
        /// <summary>
        /// Each handler is called on its own because invoking the multicast delegate directly would
        /// return only the last handler's list. This way the errors of every handler are combined.
        /// </summary>
        protected List<Error> OnPageValidate()
        {
            List<Error> errors = new List<Error>();
            if (this._pageValidate != null)
            {
                PageValidationEventHandler PageValidate;
                List<Error> innerErrors;
                foreach (Delegate tmpDeligate in this._pageValidate.GetInvocationList())
                {
                    PageValidate = (PageValidationEventHandler)tmpDeligate;
                    innerErrors = PageValidate(this, EventArgs.Empty);
                    if (innerErrors != null && innerErrors.Count > 0)
                    {
                        errors.AddRange(innerErrors);
                    }
                }
            }
            return errors;
        }
        #endregion
        #region Validate
        public override void Validate()
        {
            // The summary is reset first so that messages from earlier passes do not pile up.
            ValidationSummary1.Initialize();
            base.Validate(); // This will call all field level validators.
            // Entity-level rules run after the control validators. All their errors are joined
            // into one message in the summary.
            List<Error> innerErrors = OnPageValidate();
            if (innerErrors.Count > 0)
            {
                ShowError(DrameMex.Error.ErrorsToString(innerErrors));
            }
        }
        #endregion
        #region ShowError
        public void ShowError(string pErrorText)
        {
            // An empty message is treated as a caller error and throws rather than adding a blank
            // line to the summary.
            if (string.IsNullOrEmpty(pErrorText))
                throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        #endregion
        #region Events FormSystemUserDefinedFields
        protected void FormSystemUserDefinedFields_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
            // Posted values are copied into the entity first. The property access inside
            // Form1_Refresh also loads _systemUserDefinedFieldsForm1, which the next lines use
            // directly.
            Form1_Refresh(pEventArgs.NewValues);
            if (_isRefreshing)
            {
                // During a refresh pass the update is always cancelled, so nothing is written.
                pEventArgs.Cancel = true;
            }
            else
                pEventArgs.Cancel = !(this._systemUserDefinedFieldsForm1.IsValid);
        }
        protected void FormSystemUserDefinedFields_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Cancel")
            {
                // Cancel leaves the page through the navigation manager. The other commands only
                // switch Action, which re-runs the mode logic.
                NavigationManager.Current.Finish();
            }
            if (pEventArgs.CommandName == "Change")
            {
                this.Action = "Change";
            }
            if (pEventArgs.CommandName == "View")
            {
                this.Action = "View";
            }
            if (pEventArgs.CommandName == "Delete")
            {
                this.Action = "Delete";
            }
            if (pEventArgs.CommandName == "Insert")
            {
                // A redirect, rather than a mode switch, gives a clean request with a new empty
                // entity.
                Response.Redirect(this.Page.AppRelativeVirtualPath + "?Action=Insert");
            }
        }
        private void Form1_Refresh()
        {
            // Posted values exist only in Edit mode; in other modes there is nothing to copy.
            if (FormSystemUserDefinedFields.CurrentMode != DetailsViewMode.Edit)
                return;
            _isRefreshing = true;
            // Passing false skips the validators. The update pipeline still raises ItemUpdating
            // with NewValues, which copies the input, and the pass is then cancelled.
            FormSystemUserDefinedFields.UpdateItem(false);
            _isRefreshing = false;
        }
        protected void FormSystemUserDefinedFields_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
        {
            // Leaving edit mode while inserting or changing is refused, so the form stays
            // editable, for example after an update or on the DetailsView Cancel button. Action
            // becomes Change_Dummy, so later selects show the in-memory entity and the key fields
            // stay hidden.
            if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (this.Action == "Insert" || this.Action == "Change"))
            {
                pEventArgs.Cancel = true;
                this.Action = "Change_Dummy";
            }
        }
        #endregion
       #region Datasource FormSystemUserDefinedFields
        #region Form1_GetCurrent
        protected SystemUserDefinedFields Form1_GetCurrent(string pAction)
        {
            if (pAction == "Insert")
                return new SystemUserDefinedFields();
            else
            {
                // The key order matters: index 0 is the file prefix and index 1 the field name,
                // matching the Fetch arguments.
                string tFILEPREFIX = (string)FormSystemUserDefinedFields.DataKey[0];
                string tFIELDNAME = (string)FormSystemUserDefinedFields.DataKey[1];
                SystemUserDefinedFields tFormCurrent = _systemUserDefinedFieldsFactory.Fetch(tFILEPREFIX, tFIELDNAME);
                return tFormCurrent;
            }
        }
        #endregion
        #region FormCreating, Selecting, Updating, Deleting, Deleted, Updated
        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // The page supplies its own factory instance, so the ObjectDataSource uses the same
            // session scope instead of building a new object.
            pEventArgs.ObjectInstance = _systemUserDefinedFieldsFactory;
        }
        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // For unsaved or kept-in-edit records, the select call is switched to "Dummy" and
            // given the cached entity, so the form shows the current values instead of rereading
            // the database. Other actions keep the configured select call and its parameters.
            if (this.Action == "Insert" || this.Action == "Change_Dummy")
            {
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemUserDefinedFields", this.SystemUserDefinedFieldsForm1);

            }
        }
        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // This is a second guard for the refresh pass, in case the DetailsView did not cancel
            // it.
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
                return;
            }
            // ItemUpdating has already loaded and validated the field, and cancels when it is
            // invalid, so reaching here with an invalid entity throws.
            if (!_systemUserDefinedFieldsForm1.IsValid)
                throw new ArgumentException("The Object is not valid.");
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemUserDefinedFields", this._systemUserDefinedFieldsForm1);
            // For Insert the same update pipeline calls the factory's Insert method. Other actions
            // leave the UpdateMethod as it was.
            switch (Action)
            {
                case "Insert":
                    ObjectDataSource1.UpdateMethod = "Insert";
                    break;
               
                default:
                    break;
            }
        }

        protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            #region Check whether object is null.
            // Reading the property loads the entity by the data keys if this request has not done
            // so yet, so the field below is set.
            if (SystemUserDefinedFieldsForm1 == null)
                throw new Exception("Error: Object to delete is null.");
            #endregion
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemUserDefinedFields", this._systemUserDefinedFieldsForm1);
        }
        protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            if (pEventArgs.Exception != null)
            {
                // The innermost message is shown, and the exception is marked handled so the page
                // renders with the error instead of failing.
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
    
                // The page is left only when the commit succeeds; on failure the user stays on the
                // form with the error.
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

        #endregion
        #endregion
        #region Form1_Refresh
        private void Form1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
        {
            // Each key is a bound field name. A value that cannot be assigned is reported and
            // skipped, so the remaining fields are still copied.
            foreach (string key in pDictionary.Keys)
            {
                try
                {
                    WebUtils.SetValue(this.SystemUserDefinedFieldsForm1, key, pDictionary[key]);
                }
                catch (System.Exception exc)
                {
                    ShowError("There was a datatype mismatch error for the Property " + key + " could not assign value =" + pDictionary[key] + ". Error Detail:" + exc.Message);
                }
            }
            // The drop-down selection is applied separately because the entity holds a SystemFiles
            // object, not the selected prefix string.
            if (DropDown1 != null) SystemUserDefinedFieldsForm1.SystemFiles = this.SystemFilesDropDown1;
            // Entity validation runs only for a real update. A refresh pass must not show errors
            // for input that is still incomplete.
            if (!_isRefreshing)
            {
                this.Validate();
            }
            FormSystemUserDefinedFields.DataBind();
            // Visibility is re-applied after binding because ActionChanged first makes every field
            // visible and then hides the fields for the current action.
            FormSystemUserDefinedFields_ActionChanged(this.Action);
        }
        #endregion
        #region Form1_Transaction
        protected virtual bool Form1_Transaction()
        {
            // A transaction from the factory must exist and still be active. A commit made earlier
            // in the request would make this method throw instead of committing twice.
            ITransaction tr = _systemUserDefinedFieldsFactory.GetCurrentTransaction();
            if (tr == null)
                throw new Exception("Transaction is null");
        
            if (!tr.IsActive)
                throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            try
            {
                SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
        
                // A commit failure becomes a page error and returns false, so the Updated and
                // Deleted handlers keep the user on the form.
                ShowError(ex.GetBaseException().Message);
                return false;
            }
        }
        #endregion
        #region Form1_Properties
        /// <summary>
        /// A private backing delegate lets OnPageValidate walk the invocation list, which the
        /// public event alone would not allow.
        /// </summary>
        private event PageValidationEventHandler _pageValidate;
        public event PageValidationEventHandler PageValidate
        {
            add { _pageValidate += value; }
            remove { _pageValidate -= value; }
        }
        #endregion
        #region Form1_PageValidate
        private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // The entity is validated only if this request already loaded it, so page validation
            // never triggers a database fetch by itself.
            if (_systemUserDefinedFieldsForm1 != null)
            {
                return _systemUserDefinedFieldsForm1.Validate();
            }
            else
            {
                return new List<Error>();
            }
        }
        #endregion
        #region Form1_GetProperty
        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText))
                throw new ArgumentNullException("pHeaderText");

            string headerText;
            foreach (DataControlField dcf in FormSystemUserDefinedFields.Fields)
            {
                // Spaces are removed from the header before comparing, so a header "FIELD NAME"
                // matches the argument "FIELDNAME". Null is returned when no field matches.
                headerText = dcf.HeaderText.Replace(" ", string.Empty);
                if (headerText == pHeaderText)
                    return dcf;
            }
            return null;
        }
        #endregion
 
        #region FormSystemUserDefinedFields_ActionChanged
        private void FormSystemUserDefinedFields_ActionChanged(string pNewAction)
        {
            foreach (DataControlField dcf in FormSystemUserDefinedFields.Fields)
            {
                // All fields are made visible first, so the hiding below does not carry over from
                // an earlier action.
                dcf.Visible = true;
            }
            switch (pNewAction)
            {
                case "Insert":
                    FormSystemUserDefinedFields.ChangeMode(DetailsViewMode.Edit);

                    break;
                case "Change_Dummy":
                case "Change":
                    // When changing, the key fields and the parent file are hidden and their
                    // validators disabled. This keeps the record's identity fixed and stops hidden
                    // inputs from failing validation.
                    FormSystemUserDefinedFields.ChangeMode(DetailsViewMode.Edit);
                    Form1_GetProperty("FILEPREFIX").Visible = false;
                    Form1_GetProperty("FIELDNAME").Visible = false;
                    Form1_GetProperty("SystemFiles").Visible = false;
                    WebControl tFILEPREFIXDTypeVal = FormSystemUserDefinedFields.FindControl("FILEPREFIX_DTypeVal1") as WebControl;
                    if (tFILEPREFIXDTypeVal != null)tFILEPREFIXDTypeVal.Enabled = false;
                    WebControl tFILEPREFIXReqVal = FormSystemUserDefinedFields.FindControl("Fileprefix_ReqVal1") as WebControl;
                    if (tFILEPREFIXReqVal != null)tFILEPREFIXReqVal.Enabled = false;
                    WebControl tFIELDNAMEDTypeVal = FormSystemUserDefinedFields.FindControl("FIELDNAME_DTypeVal1") as WebControl;
                    if (tFIELDNAMEDTypeVal != null)tFIELDNAMEDTypeVal.Enabled = false;
                    WebControl tFIELDNAMEReqVal = FormSystemUserDefinedFields.FindControl("Fieldname_ReqVal1") as WebControl;
                    if (tFIELDNAMEReqVal != null)tFIELDNAMEReqVal.Enabled = false;
                    WebControl tSystemFilesReqVal = FormSystemUserDefinedFields.FindControl("SystemFiles_ReqVal1") as WebControl;
                    if (tSystemFilesReqVal != null)tSystemFilesReqVal.Enabled = false;
                    break;
                case "Delete":
                    break;
                case "View":
                    FormSystemUserDefinedFields.ChangeMode(DetailsViewMode.ReadOnly);
                    Form1_GetProperty("SystemFiles").Visible = false;
                    break;
                case "Browse":
                    Form1_GetProperty("SystemFiles").Visible = false;
                    break;
                default:
                    break;

            }
        }
        #endregion
        #region GetCurrent
        /// <summary>
        /// This runs only on postbacks, because a first request has no posted values to copy.
        /// </summary>
        protected void FormSystemUserDefinedFields_PreRender(object pSender, EventArgs pEventArgs)
        {
            if (IsPostBack)
            {
                this.Form1_Refresh();
            }
        }
        #endregion
        #region Filters
        public List<ICriterion> DropDown1_GetFilters()
        {
            // An empty list, so the criteria below are just the factory's basic criteria.
            List<ICriterion> filters = new List<ICriterion>();
            return filters;
        }
        #endregion
        #region DropDown1_GetCriteria
        public ICriteria DropDown1_GetCriteria()
        {
            ICriteria criteria = _systemFilesFactory.GetBasicCriteria();
            foreach (ICriterion filter in DropDown1_GetFilters())
            {
                criteria.Add(filter);
            }
            return criteria;
        }
        #endregion
        #region DropDown1_GetCurrent
        protected SystemFiles DropDown1_GetCurrent(string pAction, int pIndex)
        {
            if (pAction == "Insert")
                return new SystemFiles();
            else if (string.IsNullOrEmpty(DropDown1.SelectedValue) || DropDown1.SelectedValue.Contains("--- N/A ---"))
                return null;
            else
            {
                string tPrefix = DropDown1.SelectedValue;
                SystemFiles tFormCurrent = _systemFilesFactory.FetchByIX_Prefix(tPrefix);
                return tFormCurrent;
            }

        }
        #endregion
        #region DropDown1 Datasource
        protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _systemFilesFactory;
        }
        protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // The drop-down list is always sorted by Prefix and filtered by DropDown1_GetCriteria.
            pEventArgs.InputParameters["pSortExpression"] = "Prefix";
            pEventArgs.InputParameters["pCriteria"] = DropDown1_GetCriteria();
        }
        #endregion
        #region FillDropDowns
    
        protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {

        }
 
        #endregion
        public string Form1_GetSystemUserDefinedFields_SystemFiles_Prefix(SystemUserDefinedFields pDataItem)
        {
            // A missing item, a missing SystemFiles or a null Prefix each show "(NULL)". For
            // example, a record with no parent file displays "(NULL)" rather than throwing.
            if (pDataItem == null)return "(NULL)";
            if (pDataItem.SystemFiles == null)return "(NULL)";
            if (pDataItem.SystemFiles.Prefix == null)return "(NULL)";
            return pDataItem.SystemFiles.Prefix;
     
        }
        public string Form1_GetSystemUserDefinedFields_SystemFiles_Actual_prefix(SystemUserDefinedFields pDataItem)
        {
            // The same null chain as the Prefix helper, applied to Actual_prefix.
            if (pDataItem == null)return "(NULL)";
            if (pDataItem.SystemFiles == null)return "(NULL)";
            if (pDataItem.SystemFiles.Actual_prefix == null)return "(NULL)";
            return pDataItem.SystemFiles.Actual_prefix;
     
        }
    }
    #endregion
}
