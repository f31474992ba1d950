/*
 * Creates a debt-costing ledger entry of type Receipt for the current matter through a FormView
 * bound to an ObjectDataSource that calls this page's factory. When the entry is saved, its value
 * is added to the matter's collected-debt total. The action is kept in view state as Form1_Action,
 * and on each postback PreRender runs a cancelled UpdateItem that copies posted values onto the
 * in-memory entry and restamps its insert-time fields. A real update validates the entry, passes
 * it to the factory, copies Value into Bounced, updates the matter and commits the current
 * transaction. After a successful commit, the navigation manager leaves the page.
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
using Control = System.Web.UI.Control;
using GenWise.Web.Controls;

namespace AspNet_GenWise.Pages
{
    public class PostPayments : Page, IPageValidation
    {
        /// <summary>
        /// The ObjectDataSource is handed this instance, so its select and update calls run on this
        /// factory.
        /// </summary>
        private readonly DebtCostingLedgerFactory _debtCostingLedgerFactory = new DebtCostingLedgerFactory(SessionScope.FactoryScope);
        /// <summary>
        /// Cached for the current request only. It is filled on first use of DebtCostingLedgerForm1
        /// and read directly by the update, mode and transaction code after that.
        /// </summary>
        private DebtCostingLedger _debtCostingLedgerForm1;
        /// <summary>
        /// True only while the parameterless Form1_Refresh runs UpdateItem(false). The update
        /// handlers then cancel and skip validation, so a refresh never saves.
        /// </summary>
        private bool _form1IsRefreshing;

        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label lblTitle;
        protected FormView FormDebtCostingLedger;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource1;

        public string Form1_Action
        {
            get
            {
                if (ViewState["Form1_Action"] == null)
                    return null;
                return ViewState["Form1_Action"].ToString();
            }
            set
            {
                // FormDebtCostingLedger_ActionChanged runs only when the stored value changes. The
                // first assignment always triggers it.
                if (ViewState["Form1_Action"] == null || ViewState["Form1_Action"].ToString() != value)
                {
                    ViewState["Form1_Action"] = value;
                    FormDebtCostingLedger_ActionChanged(value);
                }
            }
        }

        public DebtCostingLedger DebtCostingLedgerForm1
        {
            // With the Insert action this yields a new entry. Any other action fetches by the
            // view's data key, or yields null when there is no key.
            get { if (_debtCostingLedgerForm1 == null) _debtCostingLedgerForm1 = Form1_GetCurrent(Form1_Action); return _debtCostingLedgerForm1; }
        }

        /// <summary>
        /// Adds the entry's Value to the matter's DebtCollected, treating a missing total as zero,
        /// and saves the matter. For example, a null total with Value 150 gives 150, and a total of
        /// 200 gives 350. The entry must be loaded and Value must be set, because Value.Value
        /// throws otherwise.
        /// </summary>
        private void UpdateMatter()
        {
            Matters matter = _debtCostingLedgerForm1.Matters;
            MattersFactory mf = new MattersFactory();
        
            matter.DebtCollected = matter.DebtCollected.GetValueOrDefault() + _debtCostingLedgerForm1.Value.Value;
            mf.Save(matter);
        }

        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Handlers are attached again on every request because event wiring is not kept across
            // postbacks.
            ObjectDataSource1.ObjectCreating += Form1_ObjectCreating;
            ObjectDataSource1.Selecting += Form1_Selecting;
            ObjectDataSource1.Updating += Form1_Updating;
            ObjectDataSource1.Updated += Form1_Updated;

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
                    // On insert, each named query-string key other than the action is applied to
                    // the new entry as a property of the same name.
                    foreach (string item in Request.QueryString.AllKeys)
                    {
                        if (item == "Form1_Action")
                            continue;
                        if (string.IsNullOrEmpty(item))
                        { continue; }

                        WebUtils.SetValue(DebtCostingLedgerForm1, item, Request.QueryString[item]);
                    }

                    // These defaults are assigned after the query-string copy, so they replace any
                    // query-string value for the same properties.
                    DebtCostingLedgerForm1.Matters = BOUtils.GetCurrentMatter();
                    DebtCostingLedgerForm1.Type = "Receipt";
                    DebtCostingLedgerForm1.Paymentmethod = "Blank";
                    DebtCostingLedgerForm1.Premiumstatus = "B";
                    DebtCostingLedgerForm1.Intereststatus = "B";
                    DebtCostingLedgerForm1.Coststatus = "B";
                }
            }
        }

        protected List<Error> OnPageValidate()
        {
            List<Error> list = new List<Error>();

            if (_pageValidate != null)
            {
                // Each handler is invoked on its own because a direct multicast call would return
                // only the last handler's list.
                foreach (PageValidationEventHandler handler in _pageValidate.GetInvocationList())
                {
                    List<Error> errors = handler(this, EventArgs.Empty);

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
            // The summary is cleared before the standard and custom validation add messages for
            // this pass.
            ValidationSummary1.Initialize();
            base.Validate();
            List<Error> list = OnPageValidate();

            foreach (Error e in list)

                ShowError(e.ErrorMessage);
        }

        public void ShowError(string pErrorText)
        {
            // Empty text is refused rather than shown as a blank message.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

            ValidationSummary1.AddErrorMessage(pErrorText);
        }

        #region Form1
        protected void FormDebtCostingLedger_ItemUpdating(Object pSender, FormViewUpdateEventArgs pEventArgs)
        {
            // Posted values are copied first, because both branches below need the entry to be
            // current.
            Form1_Refresh(pEventArgs.NewValues);
            // During a refresh the update is always cancelled. Otherwise it goes ahead only if the
            // entry, just validated, is valid.
            if (_form1IsRefreshing)
            {
                //ObjectDataSource.Update() has been called internally by the FormView.UpdateItem() method.
                pEventArgs.Cancel = true;
            }
            else
                pEventArgs.Cancel = !_debtCostingLedgerForm1.IsValid;
        } //protected void FormDebtCostingLedger_ItemUpdating 

        protected void FormDebtCostingLedger_ItemCommand(Object pSender, FormViewCommandEventArgs pEventArgs)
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
                // Redirecting restarts the page as a fresh Insert request, so Page_Load creates
                // and defaults a new entry.
                Response.Redirect(Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
            }
        } //protected void FormDebtCostingLedger_ItemCommand

        private void Form1_Refresh()
        {
            // Only Edit mode has posted field values to copy.
            if (FormDebtCostingLedger.CurrentMode != FormViewMode.Edit) return;

            _form1IsRefreshing = true;
            // UpdateItem(false) skips page validation and raises ItemUpdating, which copies the
            // values and cancels because the flag is set.
            FormDebtCostingLedger.UpdateItem(false);
            _form1IsRefreshing = false;
        }

        protected void FormDebtCostingLedger_ModeChanging(Object pSender, FormViewModeEventArgs pEventArgs)
        {
            // Leaving Insert or Change for read-only mode is cancelled, so the form stays in Edit
            // mode.
            if (pEventArgs.NewMode == FormViewMode.ReadOnly && (Form1_Action == "Insert" || Form1_Action == "Change"))
            {
                //Cancel Button is clicked, cancel the edit operation
                pEventArgs.Cancel = true;
                // Change_Dummy keeps Edit mode and makes Selecting bind the in-memory entry. It is
                // set only when the entry was loaded in this request.
                if (_debtCostingLedgerForm1 != null)
                {
                    // Revert Edit mode to previous since user cancel has cancelled the changes
                    Form1_Action = "Change_Dummy";
                }
            }
        } //protected void FormDebtCostingLedger_ModeChanging

        protected DebtCostingLedger Form1_GetCurrent(string pAction)
        {
            if (pAction == "Insert")
                return new DebtCostingLedger();

            if (FormDebtCostingLedger.DataKey.Values.Count == 0)
                return null;
            // The first key value is read as an int, so a key of another type fails this cast.
            int id = (int)FormDebtCostingLedger.DataKey[0];
            DebtCostingLedger debtCostingLedger = _debtCostingLedgerFactory.Fetch(id);
            return debtCostingLedger;
        } //protected DebtCostingLedger Form1_GetCurrent

        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _debtCostingLedgerFactory;
        } //protected void Form1_ObjectCreating

        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // A new or reverted entry has no stored record to fetch, so the select method becomes
            // Dummy with the in-memory entry as its only parameter.
            if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
            {
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pDebtCostingLedger", DebtCostingLedgerForm1);
            }
        } // protected void Form1_Selecting

        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            if (_form1IsRefreshing)
            {
                //ObjectDataSource.Update() was implicitly called by FormView.UpdateItem(). We don't want to save it twice.
                pEventArgs.Cancel = true;
            }
            else
            {
                // If this point is reached with an invalid entry, it throws. ItemUpdating normally
                // cancels before that happens.
                if (!_debtCostingLedgerForm1.IsValid)
                    throw new ArgumentException("The Object is not valid.");
                // The factory receives the whole entry instead of the separate field values posted
                // by the view.
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pDebtCostingLedger", _debtCostingLedgerForm1);

                // The update method is switched to Insert at save time. For any other action the
                // data source keeps its configured update method.
                switch (Form1_Action)
                {
                    case "Insert":
                        {
                            ObjectDataSource1.UpdateMethod = "Insert";
                            break;
                        }
                } //switch (Form1_Action)
            } //if (_form1IsRefreshing)
        } //protected void Form1_Updating

        protected void Form1_Updated(Object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            if (pEventArgs.Exception != null)
            {
                // A save failure is shown in the summary, and marking it handled keeps the
                // exception from propagating further.
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;

            }
            else
            {
                // The page is left only when the commit succeeds.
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
                    WebUtils.SetValue(DebtCostingLedgerForm1, key, pDictionary[key]);
                }
                catch (Exception e)
                {
                    ShowError("There was a datatype mismatch error for the Property " + key + " could not assign value =" + pDictionary[key] + ". Error Detail:" + e.Message);
                }
            }

            // On insert, every pass restamps these properties after the posted values, replacing
            // any form input for them. A new posting number is requested on each postback, and
            // Helddate is set 14 days after now, so an entry made on day 1 is held until day 15.
            if (Form1_Action == "Insert")
            {
                _debtCostingLedgerForm1.Postingref = BOUtils.GetNextDebtCostingLedgerNumber();
                _debtCostingLedgerForm1.Matters = BOUtils.GetCurrentMatter();
                _debtCostingLedgerForm1.Enteredby = "WebUser";
                _debtCostingLedgerForm1.Entrydate = DateTime.Now;
                _debtCostingLedgerForm1.Helddate = DateTime.Now.AddDays(14);
            }

            // Validation is skipped during the background refresh, so errors appear only on a real
            // save.
            if (_form1IsRefreshing == false)
            {
                Validate();
            }
        
            // Rebinds the view to the updated entry and then applies the action's mode again.
            FormDebtCostingLedger.DataBind();
            FormDebtCostingLedger_ActionChanged(Form1_Action);
        } // private void Form1_Refresh

        protected virtual bool Form1_Transaction()
        {
            NHibernate.ITransaction transaction = _debtCostingLedgerFactory.GetCurrentTransaction();

            // Both checks come before the try, so these exceptions reach the caller instead of the
            // summary.
            if (transaction == null) throw new Exception("Transaction is null");
            if (transaction.IsActive == false) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            try
            {
                // Bounced is set to Value and the matter is updated inside the same try as the
                // commit. A failure in any of these steps is shown and returns false, so the page
                // stays open.
                _debtCostingLedgerForm1.Bounced = _debtCostingLedgerForm1.Value;
                UpdateMatter();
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
            if (_debtCostingLedgerForm1 != null)
                return _debtCostingLedgerForm1.Validate();
            return new List<DrameMex.Error>();
        } //private List<DrameMex.Error> Form1_PageValidate

        private void FormDebtCostingLedger_ActionChanged(string pNewAction)
        {
            // Every top-level control in the view is made visible before the mode is chosen.
            foreach (Control control in FormDebtCostingLedger.Controls)
            {
                control.Visible = true;
            }
            switch (pNewAction)
            {
                // Insert and Change_Dummy both put the view in Edit mode, Browse leaves the mode
                // as it is, and any other value throws.
                case "Change_Dummy":
                case "Insert":
                    {
                        FormDebtCostingLedger.ChangeMode(FormViewMode.Edit);
                        break;
                    }
                case "Browse":
                    {
                        break;
                    }
                default:
                    {
                        throw new Exception("Action not supported :" + pNewAction);
                    }
            } //switch (pNewAction)
        } //private void FormDebtCostingLedger_ActionChanged

        protected void FormDebtCostingLedger_PreRender(object pSender, EventArgs pEventArgs)
        {
            // Only postbacks carry edits to copy, because the first request is set up by
            // Page_Load.
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        } //protected void FormDebtCostingLedger_PreRender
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

    } //public class PostPayments
} //namespace AspNet_GenWise.Pages
