/*
 * Runs a web form that inserts, changes, views or deletes one StatusCodes record through the
 * FormStatusCodes DetailsView and ObjectDataSource1, with the page's StatusCodesFactory as the
 * data source object. The Action string is kept in ViewState and drives the form: setting it to a
 * new value calls FormStatusCodes_ActionChanged, which picks the DetailsView mode and the visible
 * fields. On each postback, PreRender runs a refresh that calls UpdateItem with _isRefreshing set,
 * so posted values are copied into the current object but the update is cancelled. A real update
 * or delete goes through the data source handlers, then commits the transaction and calls
 * NavigationManager.Current.Finish if the commit succeeds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NHibernate;
using DrameMex;
using GenWise.Web.Controls;


namespace AspNet_GenWise.Pages
{
	public class StatusCodesForm : System.Web.UI.Page, IPageValidation
	{
		protected ScriptManager scriptManager1;
		protected UpdatePanel UpdatePanel1;
		protected DetailsView FormStatusCodes;
		protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
		protected ObjectDataSource ObjectDataSource1;

		#region FormMethods

		/// <summary>
		/// Returns null until set. The setter calls FormStatusCodes_ActionChanged only when the
		/// value differs from the stored one, so assigning the same action again does not reapply
		/// modes or field settings.
		/// </summary>
		public String Action
		{
			get
			{
				if (ViewState["Action"] == null)
					return null;
				else
					return ViewState["Action"].ToString();
			}
			set
			{
				if (ViewState["Action"] == null || ViewState["Action"].ToString() != value)
				{
					ViewState["Action"] = value;
					FormStatusCodes_ActionChanged(value);
				}
			}
		}

		private bool _isRefreshing;

		/// <summary>
		/// Given to ObjectDataSource1 in Form1_ObjectCreating, so the data source methods and
		/// Form1_Transaction use this same factory and its current transaction.
		/// </summary>
		StatusCodesFactory _statusCodesFactory = new StatusCodesFactory(SessionScope.SessionFactory);

		private StatusCodes _statusCodesForm1;

		/// <summary>
		/// Loaded once per request: a new empty object for Insert, otherwise fetched by the
		/// DetailsView data key.
		/// </summary>
		public StatusCodes StatusCodesForm1
		{
			get
			{
				if (_statusCodesForm1 == null)
					_statusCodesForm1 = Form1_GetCurrent(this.Action);
				return _statusCodesForm1;
			}
		}

		/// <summary>
		/// Handlers are attached on every load, postbacks included, because event wiring is not
		/// kept between requests. On the first request, Action comes from the query string and
		/// defaults to Insert. For Insert, the other keys prefill the new object; for example
		/// ?Action=Insert&amp;Code=X skips Action and passes Code with value X to
		/// WebUtils.SetValue.
		/// </summary>
		protected void Page_Load(Object pSender, EventArgs pEventArgs)
		{
			ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
			ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
			ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
			ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
			ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
			ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
			this.PageValidate += this.Form1_PageValidate;
			if (IsPostBack != true)
			{
				if (string.IsNullOrEmpty(Request.QueryString["Action"]))
					Action = "Insert";
				else
					Action = Request.QueryString["Action"];
				if (Action == "Insert")
				{
					foreach (var key in Request.QueryString.AllKeys)
					{
						if (key == "Action" || string.IsNullOrEmpty(key))
							continue;
						WebUtils.SetValue(StatusCodesForm1, key, Request.QueryString[key]);
					}
				}
			}
		}

		/// <summary>
		/// Calls each subscriber separately through GetInvocationList, because invoking a multicast
		/// delegate directly would return only the last handler's list. Null or empty results are
		/// skipped.
		/// </summary>
		protected List<Error> OnPageValidate()
		{
			var errorsList = new List<Error>();
			if (this._pageValidate != null)
			{
				foreach (PageValidationEventHandler validate in this._pageValidate.GetInvocationList())
				{
					var errors = validate(this, EventArgs.Empty);
					if (errors != null && errors.Count > 0)
					{
						errorsList.AddRange(errors);
					}
				}
			}
			return errorsList;
		}

		/// <summary>
		/// The standard validators run first through base.Validate. Then all PageValidate errors
		/// are joined into a single message for the summary.
		/// </summary>
		public override void Validate()
		{
			this.ValidationSummary1.Initialize();
			base.Validate();
			var errorList = OnPageValidate();
			if (errorList.Count > 0)
			{
				this.ShowError(DrameMex.Error.ErrorsToString(errorList));
			}
		}

		/// <summary>
		/// Empty or null text is rejected with an exception instead of adding a blank message.
		/// </summary>
		public void ShowError(string pErrorText)
		{
			if (string.IsNullOrEmpty(pErrorText))
				throw new ArgumentNullException("pErrorText");
			ValidationSummary1.AddErrorMessage(pErrorText);

		}

		/// <summary>
		/// Copies the posted values into the object first. The DetailsView update is then cancelled
		/// during a refresh or when the object is invalid, so Form1_Updating sees only real updates
		/// of valid objects.
		/// </summary>
		protected void FormStatusCodes_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
		{

			this.Form1_Refresh(pEventArgs.NewValues);

			if (_isRefreshing)
			{
				pEventArgs.Cancel = true;
			}
			else
				pEventArgs.Cancel = !_statusCodesForm1.IsValid;
		}

		/// <summary>
		/// Change, View and Delete only switch Action. Insert redirects to this page with
		/// Action=Insert, so it starts as a fresh first request with a new empty object.
		/// </summary>
		protected void FormStatusCodes_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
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
		/// Works only in Edit mode. The flag around UpdateItem(false) makes ItemUpdating and
		/// Form1_Updating cancel, so the call only pulls control values into the object without
		/// saving. The false argument skips validation.
		/// </summary>
		private void Form1_Refresh()
		{
			if (FormStatusCodes.CurrentMode != DetailsViewMode.Edit)
				return;
			_isRefreshing = true;
			FormStatusCodes.UpdateItem(false);
			_isRefreshing = false;
		}

		/// <summary>
		/// Leaving edit mode for read-only during Insert or Change is blocked. Action becomes
		/// Change_Dummy, which keeps the form in Edit mode and makes Form1_Selecting show the
		/// in-memory object.
		/// </summary>
		protected void FormStatusCodes_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
		{

			if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (Action == "Insert" || Action == "Change"))
			{
				pEventArgs.Cancel = true;
				Action = "Change_Dummy";
			}
		}

		/// <summary>
		/// For any action other than Insert, the first DataKey value must be set and be a String.
		/// </summary>
		protected StatusCodes Form1_GetCurrent(String pAction)
		{
			if (pAction == "Insert")
				return new StatusCodes();
			else
			{
				var lKey1 = (String)FormStatusCodes.DataKey.Values[0];
				StatusCodes lItem = _statusCodesFactory.Fetch(lKey1 );
				return lItem;
			}
		}

		protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = this._statusCodesFactory;
		}

		/// <summary>
		/// For Insert and Change_Dummy, the select method is switched to Dummy with the in-memory
		/// object as its only parameter, so the view shows unsaved values instead of a stored row.
		/// </summary>
		protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{

			if (Action == "Insert" || Action == "Change_Dummy")
			{
				ObjectDataSource1.SelectMethod = "Dummy";
				pEventArgs.InputParameters.Clear();
				pEventArgs.InputParameters.Add("pStatusCodes",StatusCodesForm1);
			}
		}

		/// <summary>
		/// Only Insert changes UpdateMethod, so new records are saved through the same DetailsView
		/// update path. Other actions keep the configured update method.
		/// </summary>
		protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			if (_isRefreshing)
			{
				pEventArgs.Cancel = true;
			}
			else
			{
				if (!_statusCodesForm1.IsValid)
					throw new ArgumentException("The Object is not valid.");
				pEventArgs.InputParameters.Clear();
				pEventArgs.InputParameters.Add("pStatusCodes",_statusCodesForm1);
				switch (Action)
				{
					case "Insert":
						ObjectDataSource1.UpdateMethod = "Insert";
						break;
				}
			}
		}

		protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			if (StatusCodesForm1 == null)
				throw new Exception("Error: Object to delete is null.");
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pStatusCodes", _statusCodesForm1);
		}

		/// <summary>
		/// On failure, the base exception message is shown and marked handled so the page renders
		/// with the error. On success, navigation finishes only if the commit succeeds.
		/// </summary>
		protected void Form1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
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


		/// <summary>
		/// A value that cannot be assigned is reported for its key and the loop continues, so one
		/// bad field does not stop the others. Validation is skipped during a refresh, so
		/// background refreshes show no errors. Rebinding is followed by reapplying the action's
		/// field settings.
		/// </summary>
		private void Form1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
		{
			foreach (string lKey in pDictionary.Keys)
			{
				try
				{
					WebUtils.SetValue(StatusCodesForm1, lKey, pDictionary[lKey]);
				}
				catch (Exception ex)
				{
					ShowError("There was a datatype mismatch error for the Property " + lKey + " could not assign value =" + pDictionary[lKey] + ". Error Detail:" + ex.Message);
					continue;
				}
			}
			if (_isRefreshing != true)
			{
				Validate();
			}
			FormStatusCodes.DataBind();
			FormStatusCodes_ActionChanged(Action);
		}

		/// <summary>
		/// Needs the factory's transaction to exist and still be active, otherwise it throws.
		/// Commit errors are shown and false is returned, so callers do not navigate away.
		/// </summary>
		protected virtual bool Form1_Transaction()
		{
			ITransaction lTransaction = _statusCodesFactory.GetCurrentTransaction();
			if (lTransaction == null) throw new Exception("Transaction is null");
			if (!lTransaction.IsActive)
				throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
			try
			{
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
		/// Returns an empty list when the object was never loaded in this request.
		/// </summary>
		private List<Error> Form1_PageValidate(Object pSender, EventArgs pEventArgs)
		{
			if (this._statusCodesForm1 != null)
			{
				return this._statusCodesForm1.Validate();
			}
			else
				return new List<Error>();
		}



		/// <summary>
		/// Spaces are removed from each header before comparing, so a header "CO DE" matches
		/// "CODE". Returns null when no field matches.
		/// </summary>
		protected DataControlField Form1_GetProperty(string pHeaderText)
		{
			if (string.IsNullOrEmpty(pHeaderText))
				throw new ArgumentNullException("pHeaderText");
			foreach (DataControlField lField in FormStatusCodes.Fields)
			{
				string lHeaderText = lField.HeaderText.Replace(" ", string.Empty);
				if (lHeaderText == pHeaderText)
					return lField;
			}
			return null;
		}


		/// <summary>
		/// All fields are made visible first, undoing any hiding from an earlier action. For
		/// changes, the CODE field is hidden and its validators disabled, so the key cannot be
		/// edited or block validation.
		/// </summary>
		private void FormStatusCodes_ActionChanged(String pNewAction)
		{
			foreach (DataControlField lField in FormStatusCodes.Fields)
			{
				lField.Visible = true;
			}

			switch (pNewAction)
			{
		case "Insert":
				FormStatusCodes.ChangeMode(DetailsViewMode.Edit);
				break;

				case "Change_Dummy":
				case "Change":
						FormStatusCodes.ChangeMode(DetailsViewMode.Edit);

						Form1_GetProperty("CODE").Visible = false;

						WebControl bCODE_DTypeVal1 = FormStatusCodes.FindControl("CODE_DTypeVal1") as WebControl;
						if (bCODE_DTypeVal1 != null) bCODE_DTypeVal1.Enabled = false;

						WebControl bCode_ReqVal1 = FormStatusCodes.FindControl("Code_ReqVal1") as WebControl;
						if (bCode_ReqVal1 != null) bCode_ReqVal1.Enabled = false;

						break;
		case "Delete":
				break;

				case "View":
						FormStatusCodes.ChangeMode(DetailsViewMode.ReadOnly);
						break;
		case "Browse":
				break;

				default:
				break;
			}
		}
		/// <summary>
		/// Only postbacks refresh; on the first request Page_Load has already set the mode.
		/// </summary>
		protected void FormStatusCodes_PreRender(object pSender, EventArgs pEventArgs)
		{
			if (IsPostBack)
			{
				Form1_Refresh();
			}
		}
		#endregion

        /// <summary>
        /// Backing delegate read by OnPageValidate; PageValidate adds to it and removes from it.
        /// </summary>
        private event PageValidationEventHandler _pageValidate;
        public event PageValidationEventHandler PageValidate
        {
            add
            {
                this._pageValidate += value;
            }
            remove
            {
                this._pageValidate -= value;
            }
        }

}
}
