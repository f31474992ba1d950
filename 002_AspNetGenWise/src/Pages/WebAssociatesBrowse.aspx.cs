#pragma warning disable 1591

using System;
using System.Web.UI.WebControls;
using GenWise.Web.Controls;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages {
	
	
	public class WebAssociatesBrowse : System.Web.UI.Page, IPageValidation {
		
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
		
		private DrameMex.WebAssociates _webAssociatesBrowse1;
		private bool _browse1ValueMismatch = false;

		/// <summary>
		/// The currently selected WebAssociates instance (based on which row is seledted in the WebAssociates).
		/// </summary>
		public DrameMex.WebAssociates WebAssociatesBrowse1 {
			get {
				if (Browse1.SelectedIndex < 0) {
					_webAssociatesBrowse1 = null;
				}
				else if (_webAssociatesBrowse1 == null) {
                    _webAssociatesBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
				}
				return _webAssociatesBrowse1;
			}
		}

		/// <summary>
		/// Handles the page's Load event: registers the data source and validation handlers and sets the default sort.
		/// </summary>
		protected void Page_Load(object pSender, System.EventArgs pEventArgs) {
			
			// Register delegates for ObjectDataSource control's events. 
			this.ObjectDataSource1.ObjectCreating += new System.Web.UI.WebControls.ObjectDataSourceObjectEventHandler(this.Browse1_ObjectCreating);
			this.ObjectDataSource1.Selecting += new System.Web.UI.WebControls.ObjectDataSourceSelectingEventHandler(this.Browse1_Selecting);
			this.ObjectDataSource1.Updating += new System.Web.UI.WebControls.ObjectDataSourceMethodEventHandler(this.Browse1_Updating);
			this.ObjectDataSource1.Deleting += new System.Web.UI.WebControls.ObjectDataSourceMethodEventHandler(this.Browse1_Deleting);
			this.ObjectDataSource1.Deleted += new System.Web.UI.WebControls.ObjectDataSourceStatusEventHandler(this.Browse1_Deleted);
			this.ObjectDataSource1.Updated += new System.Web.UI.WebControls.ObjectDataSourceStatusEventHandler(this.Browse1_Updated);
			this.PageValidate += new PageValidationEventHandler(this.Browse1_PageValidate);
			
			// First time this page is loaded - not a PostBack - default the sort.
			if (!(this.IsPostBack)) {
				
                this.Browse1.Sort("WebAssociateID", System.Web.UI.WebControls.SortDirection.Ascending);
			}
			else {
			}
			
			// Enable/Disable controls.
			Browse1_ActionChanged("Browse");
		}

		/// <summary>
		/// Raises the PageValidate event.
		/// </summary>
		protected System.Collections.Generic.List<DrameMex.Error> OnPageValidate() {
			System.Collections.Generic.List<DrameMex.Error> __errors = new System.Collections.Generic.List<DrameMex.Error>();
			if (this._pageValidate != null) {
				PageValidationEventHandler __ph;
				System.Collections.Generic.List<DrameMex.Error> __er;
				foreach (Delegate __d in this._pageValidate.GetInvocationList()) {
					__ph = ((PageValidationEventHandler)(__d));
					__er = __ph(this, EventArgs.Empty);
					if (((__er != null) 
								&& (__er.Count > 0))) {
						__errors.AddRange(__er);
					}
				}
			}
			return __errors;
		}
		
		/// <summary>
		/// Perform server side page validation.
		/// </summary>
		public override void Validate() {
			this.ValidationSummary1.Initialize();
			base.Validate();
			System.Collections.Generic.List<DrameMex.Error> __errors = this.OnPageValidate();
			foreach (DrameMex.Error __error in __errors) {
				this.ShowError(__error.ErrorMessage);
			}
		}

		/// <summary>
		///  Adds a Error message to the ValidationSummary.
		/// </summary>
		public void ShowError(string pErrorText) {
			if ((pErrorText == null) 
						|| (pErrorText.Length == 0)) {
				throw new System.ArgumentNullException("pErrorText");
			}
			this.ValidationSummary1.AddErrorMessage(pErrorText);
		}

		/// <summary>
		/// Occurs when a GridView control updates a row. 
		/// </summary>
		protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs) {
			this.Browse1.SelectedIndex = pEventArgs.RowIndex;
			this.Browse1_Refresh(pEventArgs.NewValues);
			if ((!(this._webAssociatesBrowse1.IsValid) || this._browse1ValueMismatch)) {
				pEventArgs.Cancel = true;
			}
		}

		/// <summary>
		/// Occurs when a row's Delete button is clicked, before the GridView control deletes the row.
		/// </summary>
		protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs) {
			this._webAssociatesBrowse1 = this.Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
			this.Browse1_Refresh(pEventArgs.Values);
		}

		/// <summary>
		/// Occurs when a row's Change, New, Delete or Select button is clicked.
		/// </summary>
		protected void Browse1_RowCommand(object sender, GridViewCommandEventArgs e) {
			
			// If multiple buttons are used in a GridView control, use the
			// CommandName property to determine which button was clicked.
			// Change - The change button was clicked.
			if ((e.CommandName == "Change")) {
				
				// Remember the current page in the navigation stack.
				NavigationManager.Current.Add(this.Request.Url.ToString());
				string _test;
				_test = e.CommandArgument.ToString();
				this.Response.Redirect(_test);
			}
			
			// Delete - The delete button was clicked.
			if ((e.CommandName == "Delete")) {
			}
			
			// View - The view button was clicked.
			if ((e.CommandName == "View")) {
				
				// Remember the current page in the navigation stack.
				NavigationManager.Current.Add(this.Request.Url.ToString());
				string _view;
				_view = e.CommandArgument.ToString();
				this.Response.Redirect(_view);
			}
			
			// Select - The select button was clicked.
			if ((e.CommandName == "Select")) {
			}
		}

		/// <summary>
		/// Row Databound event handler for the GridView control. Provides Link Buttons and Sort indicator icons.
		/// </summary>
		protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs) {
			if ((pEventArgs.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)) {
				if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) {
					return;
				}
				int _i;
				_i = WebUtils.FindColumnIndex((pSender as GridView), (pSender as GridView).SortExpression);
				if ((_i < 0)) {
					return;
				}
				System.Web.UI.WebControls.Image _sortImage = new System.Web.UI.WebControls.Image();
				if (((pSender as GridView).SortDirection == SortDirection.Ascending)) {
					_sortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
				}
				else {
					_sortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
				}
				pEventArgs.Row.Cells[_i].Controls.Add(_sortImage);
			}
			if ((pEventArgs.Row.RowType == DataControlRowType.DataRow)) {
				
				// Disable.
				WebControl _ctrl;
				_ctrl = (pEventArgs.Row.FindControl("FormId_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("CaseAssociateType_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("CaseAssociateType_ReqVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("AssociateLabel_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("AssociateLabel_ReqVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("AssociateOrder_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("PopupSelection_ListValidation1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("PopupSelection_ReqVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("PopupSelection_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("AllowMultiples_ListValidation1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("AllowMultiples_ReqVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("AllowMultiples_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
				_ctrl = (pEventArgs.Row.FindControl("DefaultMultiples_DTypeVal1") as WebControl);
				if ((_ctrl != null)) {
					_ctrl.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Occurs when the user clicks the Browse1 Sort button.
		/// </summary>
		protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs) {
			
			// Sorting tranformer.
			WebUtils.SortExpressionTransformer(pEventArgs);
			
			// Restore back to default.
			this.SearchText1.Text = System.String.Empty;
		}

		/// <summary>
		/// Returns a list of basic criteria (user selected or simply just basic filters).
		/// </summary>
		public System.Collections.Generic.List<NHibernate.Criterion.ICriterion> Browse1_GetFilters() {
			System.Collections.Generic.List<NHibernate.Criterion.ICriterion> _filters;
			_filters = new System.Collections.Generic.List<NHibernate.Criterion.ICriterion>();
			NHibernate.Criterion.ICriterion _locatorFilter;
			_locatorFilter = this.Browse1_GetLocatorFilter();
			if ((_locatorFilter != null)) {
				_filters.Add(_locatorFilter);
			}
			return _filters;
		}

		/// <summary>
		/// Gets the criteria (basic or user selected) to use when browsing.
		/// </summary>
		public NHibernate.ICriteria Browse1_GetCriteria() {
			NHibernate.ICriteria _criteria;
			_criteria = this._webAssociatesFactory.GetBasicCriteria();
			_criteria.CreateCriteria("WebForms", "WebForms", NHibernate.SqlCommand.JoinType.LeftOuterJoin);
			foreach (NHibernate.Criterion.ICriterion _criterion in this.Browse1_GetFilters()) {
				_criteria.Add(_criterion);
			}
			return _criteria;
		}

		/// <summary>
		/// This method either returns a new current instance of the WebAssociates
		/// or returns a WebAssociates based on the next available DataKey.
		/// </summary>
		protected DrameMex.WebAssociates Browse1_GetCurrent(string pAction, int pIndex) {
			if (pAction == "Insert") {
				// We must be inserting.
				return new DrameMex.WebAssociates();
			}
			else if ((this.Browse1.DataKeys.Count <= pIndex)) {
				// Returning NULL.
				return null;
			}
			else {
				int _webAssociateID;
				_webAssociateID = ((int)(this.Browse1.DataKeys[pIndex][0]));
				DrameMex.WebAssociates _current;
				_current = this._webAssociatesFactory.Fetch(_webAssociateID);
				return _current;
			}
		}

		/// <summary>
		/// Fires after the ObjectDataSource control instantiates the object to use for data operations, but before the ObjectDataSource control performs any method or page-lifecycle tasks.
		/// </summary>
		protected void Browse1_ObjectCreating(object pSender, System.Web.UI.WebControls.ObjectDataSourceEventArgs pEventArgs) {
			pEventArgs.ObjectInstance = this._webAssociatesFactory;
		}

		/// <summary>
		/// Method called by ObjectDateSource when executing a selection.
		/// </summary>
		protected void Browse1_Selecting(object pSender, System.Web.UI.WebControls.ObjectDataSourceSelectingEventArgs pEventArgs) {
			// If it's the select count select we removed the sortexp parms.
			if (pEventArgs.ExecutingSelectCount) {
				pEventArgs.InputParameters.Remove("pSortExpression");
			}
			pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
		}

		/// <summary>
		/// Method called by ObjectDateSource when executing an update.
		/// </summary>
		protected void Browse1_Updating(object pSender, System.Web.UI.WebControls.ObjectDataSourceMethodEventArgs pEventArgs) {
			if (!(this._webAssociatesBrowse1.IsValid)) {
				throw new System.ArgumentException("The Object is not valid.");
			}
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebAssociates", _webAssociatesBrowse1);
		}

		/// <summary>
		/// Method called by ObjectDateSource when executing a delete.
		/// </summary>
		protected void Browse1_Deleting(object pSender, System.Web.UI.WebControls.ObjectDataSourceMethodEventArgs pEventArgs) {
			if ((this._webAssociatesBrowse1 == null)) {
				throw new System.Exception("Error: Object to delete is null.");
			}
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebAssociates", this._webAssociatesBrowse1);
		}

		/// <summary>
		/// Occurs when a delete operation has completed.
		/// </summary>
		protected void Browse1_Deleted(object pSender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs pEventArgs) {
			if ((pEventArgs.Exception != null)) {
				this.ShowError(pEventArgs.Exception.GetBaseException().Message);
				pEventArgs.ExceptionHandled = true;
			}
			else {
				if (this.Browse1_Transaction()) {
				}
			}
		}

		/// <summary>
		/// Occurs when an update operation has completed.
		/// </summary>
		protected void Browse1_Updated(object pSender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs pEventArgs) {
			if ((pEventArgs.Exception != null)) {
				this.ShowError(pEventArgs.Exception.GetBaseException().Message);
				pEventArgs.ExceptionHandled = true;
			}
			else {
				if (this.Browse1_Transaction()) {
				}
			}
		}

		/// <summary>
		/// This method populates the 'current' object based on the passed
		/// dictionary.
		/// </summary>
		private void Browse1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary) {
			System.Collections.Generic.List<string> _mismatches = new System.Collections.Generic.List<string>();
			foreach (string _key in pDictionary.Keys) {
				// We don't do anything for IDs.
				if ((_key == "WebAssociateID")) {
				}
				else {
					try {
						WebUtils.SetValue(this.WebAssociatesBrowse1, _key, pDictionary[_key]);
					}
					catch (Exception ex) {
						_mismatches.Add((((
									((
									((
									("There was a datatype mismatch error for the Property " 
												+ (_key + " could not assign value =")) 
												+ (pDictionary[_key] + ". Error Detail:")) 
												+ ex.Message) 
												+ ""))))));
					}
				}
			}
			this.Validate();
			foreach (string _mismatch in _mismatches) {
				this.ShowError(_mismatch);
			}
			this._browse1ValueMismatch = (_mismatches.Count > 0);
			this.Browse1.DataBind();
		}

		/// <summary>
		/// Called to commit a transaction (simply transaction.commmit(), but can be overriden).
		/// </summary>
		protected virtual bool Browse1_Transaction() {
			NHibernate.ITransaction _trans;
			_trans = this._webAssociatesFactory.GetCurrentTransaction();
			if ((_trans == null)) {
				throw new System.Exception("Transaction is null");
			}
			if (!(_trans.IsActive)) {
				throw new System.Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
			}
			try {
				DrameMex.SessionFactory.CommitTransaction();
				return true;
			}
			catch (System.Exception _ex) {
				this.ShowError(_ex.GetBaseException().Message);
				return false;
			}
		}

		/// <summary>
		/// This is the delegtate for when the page collects all the
		/// validation calls.
		/// </summary>
		private System.Collections.Generic.List<DrameMex.Error> Browse1_PageValidate(object pSender, System.EventArgs pEventArgs) {
			if ((this._webAssociatesBrowse1 != null)) {
				return this._webAssociatesBrowse1.Validate();
			}
			else {
				return new System.Collections.Generic.List<DrameMex.Error>();
			}
		}

		/// <summary>
		/// find a specific header column (based on the header text).
		/// </summary>
		protected System.Web.UI.WebControls.DataControlField Browse1_GetProperty(string pHeaderText) {
			if (string.IsNullOrEmpty(pHeaderText)) {
				throw new System.ArgumentNullException("pHeaderText");
			}
			string _s;
			foreach (DataControlField _field in this.Browse1.Columns) {
				_s = _field.HeaderText.Replace(" ", string.Empty);
				if ((_s == pHeaderText)) {
					return _field;
				}
			}
			return null;
		}

		/// <summary>
		/// This method enables/disabled certain controls based on a new action.
		/// </summary>
		private void Browse1_ActionChanged(string pNewAction) {
			foreach (DataControlField _field in this.Browse1.Columns) {
				_field.Visible = true;
			}
			// Enable/Disable controls.
			switch (pNewAction) {
				case "Insert":
					Browse1_GetProperty("WebAssociateID").Visible = false;
					Browse1_GetProperty("FormId").Visible = false;
					Browse1_GetProperty("CaseAssociateType").Visible = false;
					Browse1_GetProperty("AssociateLabel").Visible = false;
					Browse1_GetProperty("AssociateOrder").Visible = false;
					Browse1_GetProperty("PopupSelection").Visible = false;
					Browse1_GetProperty("AllowMultiples").Visible = false;
					Browse1_GetProperty("DefaultMultiples").Visible = false;
					Browse1_GetProperty("WebFormsFormName").Visible = false;
					Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "Change":
				case "Change_Dummy":
					Browse1_GetProperty("WebAssociateID").Visible = false;
					Browse1_GetProperty("FormId").Visible = false;
					Browse1_GetProperty("CaseAssociateType").Visible = false;
					Browse1_GetProperty("AssociateLabel").Visible = false;
					Browse1_GetProperty("AssociateOrder").Visible = false;
					Browse1_GetProperty("PopupSelection").Visible = false;
					Browse1_GetProperty("AllowMultiples").Visible = false;
					Browse1_GetProperty("DefaultMultiples").Visible = false;
					Browse1_GetProperty("WebFormsFormName").Visible = false;
					Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "Delete":
					Browse1_GetProperty("WebAssociateID").Visible = false;
					Browse1_GetProperty("FormId").Visible = false;
					Browse1_GetProperty("CaseAssociateType").Visible = false;
					Browse1_GetProperty("AssociateLabel").Visible = false;
					Browse1_GetProperty("AssociateOrder").Visible = false;
					Browse1_GetProperty("PopupSelection").Visible = false;
					Browse1_GetProperty("AllowMultiples").Visible = false;
					Browse1_GetProperty("DefaultMultiples").Visible = false;
					Browse1_GetProperty("WebFormsFormName").Visible = false;
					Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "View":
					Browse1_GetProperty("WebAssociateID").Visible = false;
					Browse1_GetProperty("FormId").Visible = false;
					Browse1_GetProperty("CaseAssociateType").Visible = false;
					Browse1_GetProperty("AssociateLabel").Visible = false;
					Browse1_GetProperty("AssociateOrder").Visible = false;
					Browse1_GetProperty("PopupSelection").Visible = false;
					Browse1_GetProperty("AllowMultiples").Visible = false;
					Browse1_GetProperty("DefaultMultiples").Visible = false;
					Browse1_GetProperty("WebFormsFormName").Visible = false;
					Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "Browse":
					break;
				default:
					throw new System.Exception(("Action not supported :" + pNewAction));
			}
		}

		/// <summary>
		/// Occurs immediately before the control is rendered.
		/// </summary>
		protected void Browse1_PreRender(object pSender, System.EventArgs pEventArgs) {
			if (this.IsPostBack) {
				this.Browse1.DataBind();
			}
		}

		/// <summary>
		/// Returns a ICriteria based on the current property filter.
		/// </summary>
		public NHibernate.Criterion.ICriterion Browse1_GetLocatorFilter() {
			string _text;
			_text = this.Browse1.SortExpression;
			NHibernate.Criterion.ICriterion _filter;
			_filter = null;
			// if nothing is entered we return null.
			if ((string.IsNullOrEmpty(this.SearchText1.Text) == true)) {
				return _filter;
			}
			// We try to make a user friendly message here.
			else {
				try {
					switch (_text) {
						case "WebAssociateID":
							_filter = Restrictions.Eq("WebAssociateID", System.Int32.Parse(this.SearchText1.Text));
							break;
						case "FormId":
							_filter = Restrictions.Eq("FormId", System.Int32.Parse(this.SearchText1.Text));
							break;
						case "CaseAssociateType":
							_filter = new NHibernate.Criterion.LikeExpression("CaseAssociateType", this.SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
							break;
						case "AssociateLabel":
							_filter = new NHibernate.Criterion.LikeExpression("AssociateLabel", this.SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
							break;
						case "AssociateOrder":
							_filter = Restrictions.Eq("AssociateOrder", System.Int32.Parse(this.SearchText1.Text));
							break;
						case "PopupSelection":
							_filter = new NHibernate.Criterion.LikeExpression("PopupSelection", this.SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
							break;
						case "AllowMultiples":
							_filter = new NHibernate.Criterion.LikeExpression("AllowMultiples", this.SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
							break;
						case "DefaultMultiples":
							_filter = Restrictions.Eq("DefaultMultiples", System.Int16.Parse(this.SearchText1.Text));
							break;
						case "WebForms.FormName":
							_filter = new NHibernate.Criterion.LikeExpression("WebForms.FormName", this.SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
							break;
						case "WebForms.CasePlanCode":
							_filter = new NHibernate.Criterion.LikeExpression("WebForms.CasePlanCode", this.SearchText1.Text, NHibernate.Criterion.MatchMode.Anywhere, null, true);
							break;
						default:
							_filter = null;
							break;
					}
				}
				catch (System.FormatException) {
					this.ShowError("The Search content was not correct (did not match the Property\'s type).");
					this.SearchText1.Text = string.Empty;
				}
				catch (System.OverflowException) {
					this.ShowError("The Search content was not correct (did not match the Property\'s type).");
					this.SearchText1.Text = string.Empty;
				}
				return _filter;
			}
		}

		/// <summary>
		/// Event handler for the Search Button's click event.
		/// </summary>
		protected void SearchBtn1_Click(object pSender, System.EventArgs pEventArgs) {
			// Only need to update the GridView.
			this.Browse1.DataBind();
		}

		/// <summary>
		/// Button handler for the Insert Button's command event.
		/// </summary>
		protected void BtnInsert1_Command(object pSender, System.Web.UI.WebControls.CommandEventArgs pE) {
			if ((pE.CommandName == "Insert")) {
				NavigationManager.Current.Add(this.Request.Url.ToString());
				string _url;
				_url = "WebAssociatesForm.aspx?Form1_Action=Insert";
				this.Response.Redirect(_url);
			}
		}

		/// <summary>
		/// This method returns a valid url in order to navigate to 
		/// the appropiate detail page.
		/// </summary>
		protected string Browse1_GetFormURL_Change(DrameMex.WebAssociates pWebAssociates) {
			if ((pWebAssociates == null)) {
				throw new System.ArgumentNullException("pWebAssociates");
			}
            String _url = "WebAssociatesForm.aspx?Form1_Action=Change";
			_url += ("&Form1_WebAssociateID=" 
						+ (System.Web.HttpUtility.UrlEncodeUnicode(pWebAssociates.WebAssociateID.ToString()) + ""));
			return _url;
		}

		/// <summary>
		/// This method returns a valid url in order to navigate to 
		/// the appropiate detail page.
		/// </summary>
		protected string Browse1_GetFormURL_View(DrameMex.WebAssociates pWebAssociates) {
			if ((pWebAssociates == null)) {
				throw new System.ArgumentNullException("pWebAssociates");
			}
            String _url = "WebAssociatesForm.aspx?Form1_Action=View";
			_url += ("&Form1_WebAssociateID=" 
						+ (System.Web.HttpUtility.UrlEncodeUnicode(pWebAssociates.WebAssociateID.ToString()) + ""));
			return _url;
		}
		
		public string Browse1_GetWebAssociates_WebForms_FormName(DrameMex.WebAssociates pDataItem) {
            if (pDataItem == null) return "(NULL)";
            if (pDataItem.WebForms == null) return "(NULL)";
            if (pDataItem.WebForms.FormName == null) return "(NULL)";
            return pDataItem.WebForms.FormName;
		}

		public string Browse1_GetWebAssociates_WebForms_CasePlanCode(DrameMex.WebAssociates pDataItem) {
            if (pDataItem == null) return "(NULL)";
            if (pDataItem.WebForms == null) return "(NULL)";
            if (pDataItem.WebForms.CasePlanCode == null) return "(NULL)";
            return pDataItem.WebForms.CasePlanCode;
		}

		protected void Browse1_SelectedIndexChanged(object pSender, System.EventArgs pEventArgs) {
		}

		#region Validation (DO NOT EDIT)
		/// <summary>
		/// Page Validate event is raised subscribe to this event in order
		/// to validate server side out of the normal ASP.NET Validation Process.
		/// </summary>
		private event PageValidationEventHandler _pageValidate;
		
		/// <summary>
		/// Occurs when a page validation is fired.
		/// </summary>
		public event PageValidationEventHandler PageValidate {
			add {
				this._pageValidate += value;
			}
			remove {
				this._pageValidate -= value;
			}
		}
		#endregion

        private DrameMex.WebAssociatesFactory _webAssociatesFactory = new DrameMex.WebAssociatesFactory(DrameMex.SessionScope.FactoryScope);
	}
}
#pragma warning restore 1591
