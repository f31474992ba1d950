/*
 * Edits one SystemFiles record through a DetailsView bound to an ObjectDataSource, whose data
 * object is this page's SystemFilesFactory. The current action (Insert, Change, Change_Dummy,
 * View, Delete) lives in ViewState, and setting it reconfigures the view's mode and visible
 * fields. The entity is created or fetched lazily, edited values are copied into it, and update
 * and delete calls receive it as their single parameter. A successful operation commits the
 * factory's current NHibernate transaction before ending the navigation step.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenWise.Web.Controls;
using DrameMex;

namespace AspNet_GenWise.Pages
{
	public partial class SystemFilesForm : System.Web.UI.Page, IPageValidation
	{
        /// <summary>
        /// This same instance is handed to the ObjectDataSource in Form1_ObjectCreating, so data
        /// source calls and GetCurrentTransaction act on one factory.
        /// </summary>
        private SystemFilesFactory _systemFilesFactory = new SystemFilesFactory(SessionScope.FactoryScope);
        /// <summary>
        /// True only while the parameterless Form1_Refresh forces UpdateItem; the updating handlers
        /// see it and cancel, so posted values reach the entity without being saved.
        /// </summary>
        private bool _isRefreshing;
        /// <summary>
        /// Handlers that read this field directly depend on an earlier access through
        /// SystemFilesForm1 in the same request having filled it.
        /// </summary>
        private SystemFiles _systemFilesForm1;

        /// <summary>
        /// Kept in ViewState so the action survives postbacks.
        /// </summary>
        public string Action
        {
            get
            {
                if (ViewState["Action"] == null) return null;
                else return ViewState["Action"].ToString();
            }
            set
            {
                // Only a different value is stored, so assigning the current action again does not
                // rerun FormSystemFiles_ActionChanged.
                if (ViewState["Action"] == null || ViewState["Action"].ToString() != value)
                {
                    ViewState["Action"] = value;
                    FormSystemFiles_ActionChanged(value);
                }
            }
        }
		public SystemFiles SystemFilesForm1 { 
			get {
                // Resolved once per request from the action current at first access: Insert yields
                // a new object, anything else a fetch by the view's data key.
                if (_systemFilesForm1 == null) _systemFilesForm1 = Form1_GetCurrent(this.Action);
    			return _systemFilesForm1; 
	       	}
		}

        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Handlers are attached on every request, because event subscriptions are not kept
            // across postbacks.
            ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
            ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
            ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
            ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
            ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
            ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
            this.PageValidate += new PageValidationEventHandler(Form1_PageValidate);
			if (!IsPostBack) 
            {
                // On the first visit a missing Action query value means Insert.
                if (string.IsNullOrEmpty(Request.QueryString["Action"])) this.Action = "Insert";
                else this.Action = Request.QueryString["Action"];
                if (this.Action == "Insert")
                {
                    string key;
                    // Each other query-string key is taken as a property name on the new entity;
                    // for example, ?Action=Insert&Foo=bar assigns bar to Foo.
                    foreach(string tempLoopVar_key in Request.QueryString.AllKeys)
                    {
                        key = tempLoopVar_key;
                        if ((key == "Action") | string.IsNullOrEmpty(key)) continue;
                        WebUtils.SetValue(SystemFilesForm1, key, Request.QueryString[key]);
                    }
                }
				
			} 
		}

        protected List<Error> OnPageValidate()
        {
            List<Error> errors = new List<Error>();
            if (_pageValidate != null)
            {
                // Each handler is called separately, because invoking the multicast delegate
                // directly would return only the last handler's list.
                foreach (PageValidationEventHandler handler in _pageValidate.GetInvocationList())
                {
                    List<Error> tempErrors = handler(this, EventArgs.Empty);
                    if (tempErrors != null && tempErrors.Count > 0)
                    {
                        errors.AddRange(tempErrors);
                    }
                }
            }
            return errors;
        }

        public override void Validate()
        {
            // The summary is cleared first, then standard validators and entity rules run, and all
            // entity errors are shown as one message.
            ValidationSummary1.Initialize();
            base.Validate();
            List<Error> errors = OnPageValidate();
            if (errors.Count > 0)
            {
                ShowError(global::DrameMex.Error.ErrorsToString(errors));
            }
        }

        public void ShowError(string pErrorText)
        {
            // An empty message is rejected as well as null.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }

        protected void FormSystemFiles_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
            // The new values are copied into the entity first; a refresh pass always cancels, and
            // a real update is cancelled while the entity is invalid.
            Form1_Refresh(pEventArgs.NewValues);
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
            }
            else pEventArgs.Cancel = !_systemFilesForm1.IsValid;
        }

        protected void FormSystemFiles_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "Cancel")
            {
                // Cancel ends the navigation step, Change, View and Delete only switch the action,
                // and Insert reloads the page to start from a fresh entity.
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
                Response.Redirect(this.Page.AppRelativeVirtualPath + "?Action=Insert");
            }
        }

        void Form1_Refresh()
        {
            // Only Edit mode has input values to collect. UpdateItem(false) skips validators and
            // raises ItemUpdating, and the flag set around it makes both updating handlers cancel.
            if (FormSystemFiles.CurrentMode != DetailsViewMode.Edit) return;
            _isRefreshing = true;
            FormSystemFiles.UpdateItem(false);
            _isRefreshing = false;
        }

        protected void FormSystemFiles_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
        {
            // Instead of switching to ReadOnly after inserting or changing, the view stays in edit
            // and the action becomes Change_Dummy, which makes Selecting bind the in-memory
            // entity.
            if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (this.Action == "Insert" || this.Action == "Change"))
            {
                pEventArgs.Cancel = true;
                this.Action = "Change_Dummy";
            }
        }

        protected SystemFiles Form1_GetCurrent(string pAction)
        {
            if(pAction == "Insert") return new SystemFiles();
            else
            {
                // The record key is the first DetailsView data key, cast to string.
                System.String id = (System.String)FormSystemFiles.DataKey[0];
                SystemFiles result = _systemFilesFactory.Fetch(id);
                return result;
            }
        }

        protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _systemFilesFactory;
        }

        protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // For Insert and Change_Dummy, the view binds to the in-memory entity through Dummy
            // instead of loading by key; other actions keep the configured select method.
            if(this.Action == "Insert" || this.Action == "Change_Dummy")
            {
                ObjectDataSource1.SelectMethod = "Dummy";
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSystemFiles", SystemFilesForm1);

            }
        }

        protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // A refresh pass never persists.
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
            }
            else
            {
                // ItemUpdating normally cancels an invalid entity before this point, so this throw
                // only fires if that step was bypassed.
                if (!_systemFilesForm1.IsValid) throw new System.ArgumentException("The Object is not valid.");
                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSystemFiles", _systemFilesForm1);
                // Insert switches to the factory's Insert method; every other action keeps the
                // configured UpdateMethod.
                switch (this.Action)
                {
                    case "Insert":
                        ObjectDataSource1.UpdateMethod = "Insert";
                        break;
                }
            }
        }
        protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Reading through the property fetches the entity if it was not loaded yet.
            if (SystemFilesForm1 == null) throw new Exception("Error: Object to delete is null.");
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSystemFiles", _systemFilesForm1);
        }

        protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Marking the exception handled keeps it from propagating, and the error appears in
            // the summary instead.
            if (pEventArgs.Exception != null)
            {
                this.ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                // The step only finishes when the commit succeeds; otherwise the page stays open
                // with the commit error shown.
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
                this.ShowError(pEventArgs.Exception.GetBaseException().Message);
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

        void Form1_Refresh(IOrderedDictionary pDictionary)
        {
            // A value that fails to assign becomes a summary message and the loop continues; for
            // example, a text entered into a numeric property reports that property and the value.
            foreach (string name in pDictionary.Keys)
            {
                try
                {
                    WebUtils.SetValue(SystemFilesForm1, name, pDictionary[name]);
                }
                catch (Exception ex)
                {
                    ShowError("There was a datatype mismatch error for the Property " + name + " could not assign value =" + pDictionary[name]+". Error Detail:" + ex.Message);
                }
            }
            // Entity validation runs only for a real update, not during the PreRender refresh.
            if (!_isRefreshing)
            {
                Validate();
            }
            FormSystemFiles.DataBind();
            // Field visibility and validator states are applied again after the rebind.
            FormSystemFiles_ActionChanged(Action);
        }

        protected virtual bool Form1_Transaction()
        {
            NHibernate.ITransaction currentTransaction = _systemFilesFactory.GetCurrentTransaction();
            // An active transaction must still exist; committing it earlier makes this throw.
            if (currentTransaction == null) throw new Exception("Transaction is null");
            if (!currentTransaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            try
            {
                // A commit failure is reported and returns false instead of throwing.
                SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                ShowError(ex.GetBaseException().Message);
                return false;
            }
        }
        private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // With no entity loaded there is nothing to check, so an empty list is returned.
            if (_systemFilesForm1 != null)
            {
                return _systemFilesForm1.Validate();
            }
            else
            {
                return new List<Error>();
            }
        }

        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
            string header;
            foreach (DataControlField field in FormSystemFiles.Fields)
            {
                // Spaces are removed from headers before comparing, so "File Name" matches
                // "FileName"; null is returned when nothing matches.
                header = field.HeaderText.Replace(" ", string.Empty);
                if (header == pHeaderText) return field;
            }
            return null;
        }

        private void FormSystemFiles_ActionChanged(string pNewAction)
        {
            foreach (DataControlField field in FormSystemFiles.Fields)
            {
                // Every field is made visible first, so hiding done for an earlier action does not
                // carry over.
                field.Visible = true;
            }
            switch (pNewAction)
            {

                case "Insert":
                    FormSystemFiles.ChangeMode(DetailsViewMode.Edit);
                    break;
                case "Change_Dummy":
                case "Change":
                    FormSystemFiles.ChangeMode(DetailsViewMode.Edit);
					// For changes the NAME field is hidden and its datatype and required
					// validators disabled, so they do not block the postback.
					Form1_GetProperty("NAME").Visible = false;
                    WebControl ctlNAME = FormSystemFiles.FindControl("NAME_DTypeVal1") as WebControl;
                    if (ctlNAME != null) ctlNAME.Enabled = false;
                    WebControl ctlName_ReqVal1 = FormSystemFiles.FindControl("Name_ReqVal1") as WebControl;
                    if (ctlName_ReqVal1 != null) ctlName_ReqVal1.Enabled = false;
                    break;
                // Delete and Browse leave the current mode unchanged.
                case "Delete":
                    break;
                case "View":
                    FormSystemFiles.ChangeMode(DetailsViewMode.ReadOnly);
                    break;
                case "Browse":
                default:
                    break;
            }
        }

        protected void FormSystemFiles_PreRender(object pSender, EventArgs pEventArgs)
        {
            // Only on postback is there edited input to gather into the entity before rendering.
            if (IsPostBack)
            {
                Form1_Refresh();
            }
        }

        /// <summary>
        /// Backing delegate, kept separate so OnPageValidate can walk its invocation list.
        /// </summary>
        private event PageValidationEventHandler _pageValidate;

        public event PageValidationEventHandler PageValidate
        {
            add { _pageValidate += value; }
            remove { _pageValidate -= value; }
        }
    }
}
