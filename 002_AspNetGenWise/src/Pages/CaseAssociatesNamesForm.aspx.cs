/*
 * Shows one case-associates-names record in a DetailsView for inserting, changing or viewing, and
 * saves it through an ObjectDataSource that calls this page's factory. The current action is kept
 * in view state as Form1_Action, and setting it switches the view's mode and field visibility. On
 * each postback, PreRender runs a cancelled UpdateItem that copies the posted values onto the
 * in-memory object, so the view can rebind to unsaved edits. A real update validates the object,
 * passes it to the factory, commits the current transaction and then leaves the page through the
 * navigation manager. Errors from the object's own validation and from any PageValidate subscriber
 * are shown in the validation summary.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using ZenvoZo;
using DrameMex;
using GenWise.Web.Controls;

namespace AspNet_GenWise.Pages
{
    public class CaseAssociatesNamesForm : Page, IPageValidation
    {
        /// <summary>
        /// The ObjectDataSource is handed this instance as its object, so its select and update
        /// calls run on this factory.
        /// </summary>
        private readonly CaseAssociatesNamesFactory _caseAssociatesNamesFactory = new CaseAssociatesNamesFactory(SessionScope.FactoryScope);
        /// <summary>
        /// Cached for the current request only. The CaseAssociatesNamesForm1 property fills it on
        /// first use, and the update and mode handlers then read the field directly.
        /// </summary>
        private CaseAssociatesNames _caseAssociatesNamesForm1;
        /// <summary>
        /// True only while the parameterless Form1_Refresh runs UpdateItem(false). The update
        /// handlers then cancel and skip validation, so a refresh never saves.
        /// </summary>
        private bool _form1IsRefreshing;

        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label Label1;
        protected DetailsView FormCaseAssociatesNames;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource1;

        public string Form1_Action
        {
            get
            {
                // Null until the first assignment on the first request.
                if (ViewState["Form1_Action"] == null)
                    return null;
                return ViewState["Form1_Action"].ToString();
            }
            set
            {
                // ActionChanged runs only when the value really changes. The first assignment
                // always triggers it, while assigning "Change" when view state already holds
                // "Change" leaves the view untouched.
                if (ViewState["Form1_Action"] == null || ViewState["Form1_Action"].ToString() != value)
                {
                    ViewState["Form1_Action"] = value;
                    FormCaseAssociatesNames_ActionChanged(value);
                }
            }
        }

        public CaseAssociatesNames CaseAssociatesNamesForm1
        {
            // With the Insert action this yields a new empty object. Any other action fetches the
            // record by the view's data key, or yields null when the view has no key yet.
            get { if (_caseAssociatesNamesForm1 == null) _caseAssociatesNamesForm1 = Form1_GetCurrent(Form1_Action); return _caseAssociatesNamesForm1; }
        }

        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Handlers are attached again on every request because event wiring is not kept across
            // postbacks.
            ObjectDataSource1.ObjectCreating += Form1_ObjectCreating;
            ObjectDataSource1.Selecting += Form1_Selecting;
            ObjectDataSource1.Updating += Form1_Updating;
            ObjectDataSource1.Updated += Form1_Updated;

            // Adds the object's own validation to the errors gathered by Validate.
            PageValidate += Form1_PageValidate;

            if (IsPostBack == false)
            {
                // A request without the parameter opens the form for inserting.
                if (string.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
                    Form1_Action = "Insert";
                else
                    Form1_Action = Request.QueryString["Form1_Action"];

                if (Form1_Action == "Insert")
                {
                    // On insert, every other query-string key is passed to WebUtils.SetValue as a
                    // property name with its value, so a link can prefill the new object.
                    foreach (string item in Request.QueryString.AllKeys)
                    {
                        if (item == "Form1_Action")
                            continue;
                        // Keys without a name, such as a bare value in the query string, are
                        // skipped.
                        if (string.IsNullOrEmpty(item))
                        { continue; }

                        WebUtils.SetValue(CaseAssociatesNamesForm1, item, Request.QueryString[item]);
                    }
                }
            }
            // Runs on every request, first loads and postbacks alike.
            InvalidatePage();
        }

        private void InvalidatePage()
        {
            // These headers together keep browsers and proxies from caching or storing the form.
            Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
        }

        protected List<DrameMex.Error> OnPageValidate()
        {
            List<DrameMex.Error> list = new List<DrameMex.Error>();

            if (_pageValidate != null)
            {
                // Each handler is invoked on its own because calling the multicast delegate
                // directly would return only the last handler's list. Null or empty results are
                // skipped.
                foreach (PageValidationEventHandler handler in _pageValidate.GetInvocationList())
                {
                    List<DrameMex.Error> errors = handler(this, EventArgs.Empty);

                    if (errors != null && errors.Count > 0)
                    {
                        list.AddRange(errors);
                    }
                }
            }
            return list;
        }

        public override void Validate()
        {
            // The summary is cleared before the standard validators and the custom handlers add
            // messages for this pass.
            ValidationSummary1.Initialize();
            base.Validate();
            List<DrameMex.Error> list = OnPageValidate();

            // Each error needs non-empty text, because ShowError throws on null or empty text.
            foreach (DrameMex.Error e in list)

                ShowError(e.ErrorMessage);
        }

        public void ShowError(string pErrorText)
        {
            // Empty text is refused rather than shown as a blank message.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

            ValidationSummary1.AddErrorMessage(pErrorText);
        }

        #region Form1
        protected void FormCaseAssociatesNames_ItemUpdating(Object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
            // Posted values are copied onto the object first, because both branches below need the
            // object to be current.
            Form1_Refresh(pEventArgs.NewValues);
            // During a refresh the update is always cancelled. Otherwise it goes ahead only if the
            // object, just validated inside Form1_Refresh, is valid.
            if (_form1IsRefreshing)
            {
                //ObjectDataSource.Update() has been called internally by the DetailsView.UpdateItem() method.
                pEventArgs.Cancel = true;
            }
            else
                pEventArgs.Cancel = !_caseAssociatesNamesForm1.IsValid;
        } //protected void FormCaseAssociatesNames_ItemUpdating 

        protected void FormCaseAssociatesNames_ItemCommand(Object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Cancel")
            {
                // Hands control back to the navigation manager without changing the action.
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
                // Redirecting restarts the page as a fresh Insert request, so Page_Load's
                // query-string handling runs again instead of reusing the current object.
                Response.Redirect(Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
            }
        } //protected void FormCaseAssociatesNames_ItemCommand

        private void Form1_Refresh()
        {
            // Only Edit mode has posted field values to copy.
            if (FormCaseAssociatesNames.CurrentMode != DetailsViewMode.Edit) return;

            _form1IsRefreshing = true;
            // Passing false skips page validation. UpdateItem raises ItemUpdating, which copies
            // the values and then cancels because the flag is set.
            FormCaseAssociatesNames.UpdateItem(false);
            // Reset afterwards so that a later real update validates and saves.
            _form1IsRefreshing = false;
        }

        protected void FormCaseAssociatesNames_ModeChanging(Object pSender, DetailsViewModeEventArgs pEventArgs)
        {
            // Leaving Insert or Change for read-only mode is cancelled, so the form stays in Edit
            // mode.
            if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (Form1_Action == "Insert" || Form1_Action == "Change"))
            {
                //Cancel Button is clicked, cancel the edit operation
                pEventArgs.Cancel = true;
                // Change_Dummy keeps Edit mode and makes Selecting bind the in-memory object
                // instead of the stored record. It is set only when the object was loaded in this
                // request.
                if (_caseAssociatesNamesForm1 != null)
                {
                    // Revert Edit mode to previous since user cancel has cancelled the changes
                    Form1_Action = "Change_Dummy";
                }
            }
        } //protected void FormCaseAssociatesNames_ModeChanging

        protected CaseAssociatesNames Form1_GetCurrent(string pAction)
        {
            if (pAction == "Insert")
                return new CaseAssociatesNames();

            if (FormCaseAssociatesNames.DataKey.Values.Count == 0)
                return null;
            // The first key value is read as a string, so a key of another type fails this cast.
            string code = (string)FormCaseAssociatesNames.DataKey[0];
            CaseAssociatesNames caseAssociatesNames = _caseAssociatesNamesFactory.Fetch(code);
            return caseAssociatesNames;
        } //protected CaseAssociatesNames Form1_GetCurrent

        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // The data source uses this page's factory instead of constructing its own.
            pEventArgs.ObjectInstance = _caseAssociatesNamesFactory;
        } //protected void Form1_ObjectCreating

        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // A new or reverted object has no stored record to fetch, so the select method becomes
            // Dummy with the in-memory object as its only parameter. Other actions keep the select
            // configured on the data source.
            if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
            {
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pCaseAssociatesNames", CaseAssociatesNamesForm1);
            }
        } // protected void Form1_Selecting

        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            if (_form1IsRefreshing)
            {
                //ObjectDataSource.Update() was implicitly called by DetailsView.UpdateItem(). We don't want to save it twice.
                pEventArgs.Cancel = true;
            }
            else
            {
                // If this point is reached with an invalid object, it throws. ItemUpdating
                // normally cancels before that happens.
                if (!_caseAssociatesNamesForm1.IsValid)
                    throw new ArgumentException("The Object is not valid.");
                // The factory receives the whole object instead of the separate field values the
                // view would pass. The method called is "Insert" when ActionChanged set it.
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pCaseAssociatesNames", _caseAssociatesNamesForm1);

            } //if (_form1IsRefreshing)
        } //protected void Form1_Updating

        protected void Form1_Updated(Object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // A save failure is shown in the summary, and marking it handled keeps the exception
            // from propagating further.
            if (pEventArgs.Exception != null)
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;

            }
            else
            {
                // The page is left only after the commit succeeds. A failed commit has already
                // shown its message, and the user stays on the form.
                if (Form1_Transaction())
                {
                    NavigationManager.Current.Finish();
                }
            }
        } //protected void Form1_Updated

        private void Form1_Refresh(IOrderedDictionary pDictionary)
        {

            // SET properties from FormView
            foreach (string key in pDictionary.Keys)
            {
                try
                {
                    // Each posted key names a property. A conversion failure is reported, and the
                    // remaining keys are still applied.
                    WebUtils.SetValue(CaseAssociatesNamesForm1, key, pDictionary[key]);
                }
                catch (Exception e)
                {
                    ShowError("There was a datatype mismatch error for the Property " + key + " could not assign value =" + pDictionary[key] + ". Error Detail:" + e.Message);
                }
            }

            // Validation is skipped during the background refresh, so errors appear only when the
            // user actually saves.
            if (_form1IsRefreshing == false)
            {
                Validate();
            }

            // Rebinds the view to the updated object and then applies the action's mode and field
            // visibility again.
            FormCaseAssociatesNames.DataBind();
            FormCaseAssociatesNames_ActionChanged(Form1_Action);
        } // private void Form1_Refresh

        protected virtual bool Form1_Transaction()
        {
            NHibernate.ITransaction transaction = _caseAssociatesNamesFactory.GetCurrentTransaction();

            // Both checks come before the try, so these exceptions reach the caller instead of the
            // summary.
            if (transaction == null) throw new Exception("Transaction is null");
            if (transaction.IsActive == false) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            try
            {
                // A commit failure is shown in the summary and reported as false.
                DrameMex.SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception e)
            {
                ShowError(e.GetBaseException().Message);
                return false;
            }
            // NOTE !!!
            // We do not Close the SessionScope here so the MasterScope must be used OR ASP.NET may use a different thread on a PostBack

        } //protected virtual bool Form1_Transaction()

        private List<DrameMex.Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // If the object was never loaded in this request, there is nothing to validate and no
            // errors are added.
            if (_caseAssociatesNamesForm1 != null)
                return _caseAssociatesNamesForm1.Validate();
            return new List<DrameMex.Error>();
        } //private List<DrameMex.Error> Form1_PageValidate

        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");

            foreach (DataControlField field in FormCaseAssociatesNames.Fields)
            {
                // Only spaces are removed, so a field titled "Co de" matches "Code" but one titled
                // "code" does not. The method returns null when nothing matches.
                string headerText = field.HeaderText.Replace(" ", string.Empty);

                if (headerText == pHeaderText)
                    return field;
            }
            return null;
        } //protected DataControlField Form1_GetProperty

        private void FormCaseAssociatesNames_ActionChanged(string pNewAction)
        {
            // Visibility is reset first, so a field hidden by an earlier Change does not stay
            // hidden in View or Insert.
            foreach (DataControlField field in FormCaseAssociatesNames.Fields)
            {
                field.Visible = true;
            }
            switch (pNewAction)
            {
                case "View":
                    {
                        FormCaseAssociatesNames.ChangeMode(DetailsViewMode.ReadOnly);
                        break;
                    }
                case "Insert":
                    {
                        FormCaseAssociatesNames.ChangeMode(DetailsViewMode.Edit);
                        // The update command then creates a record instead of updating one.
                        ObjectDataSource1.UpdateMethod = "Insert";
                        break;
                    }
                case "Change_Dummy":
                case "Change":
                    {
                        FormCaseAssociatesNames.ChangeMode(DetailsViewMode.Edit);
                        // The key field is hidden while changing. Its validators, found by ID when
                        // present, are disabled so the hidden input cannot fail validation.
                        Form1_GetProperty("Code").Visible = false;

                        WebControl oCODE_DTypeVal1 = FormCaseAssociatesNames.FindControl("CODE_DTypeVal1") as WebControl;
                        WebControl oCode_ReqVal1 = FormCaseAssociatesNames.FindControl("Code_ReqVal1") as WebControl;

                        if (oCODE_DTypeVal1 != null)
                            oCODE_DTypeVal1.Enabled = false;
                        if (oCode_ReqVal1 != null)
                            oCode_ReqVal1.Enabled = false;
                        break;
                    }
                // Browse leaves the current mode as it is.
                case "Browse":
                    {
                        break;
                    }
                default:
                    {
                        // Any other action string stops the request with an exception.
                        throw new Exception("Action not supported :" + pNewAction);
                    }
            } //switch (pNewAction)
        } //private void FormCaseAssociatesNames_ActionChanged

        protected void FormCaseAssociatesNames_PreRender(object pSender, EventArgs pEventArgs)
        {
            // Only postbacks carry edits to copy, because the first request is set up by
            // Page_Load.
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        } //protected void FormCaseAssociatesNames_PreRender
        #endregion

        #region IPageValidation members (allows custom controls sitting on the form to subscribe to the event and add custom validation to the Validate code above)
        /// <summary>
        /// Backing delegate for PageValidate. OnPageValidate walks its invocation list.
        /// </summary>
        private PageValidationEventHandler _pageValidate;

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

    } //public class CaseAssociatesNamesForm
} //namespace AspNet_GenWise.Pages
