using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using NHibernate;
using GenWise.Web.Controls;
using DrameMex;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages
{
    public class Sec_UsersRolesForm : Page, IPageValidation
    {
        protected System.Web.UI.ScriptManager scriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected DetailsView FormSec_UsersRoles;
        protected ObjectDataSource ObjectDataSource1;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource2;
        protected ObjectDataSource ObjectDataSource3;

        private bool _isRefreshing;

        private Sec_UsersRolesFactory _sec_UsersRolesFactory = new Sec_UsersRolesFactory(SessionScope.FactoryScope);
        private Sec_UsersFactory _sec_UsersFactory = new Sec_UsersFactory(SessionScope.FactoryScope);
        private Sec_RolesFactory _sec_RolesFactory = new Sec_RolesFactory(SessionScope.FactoryScope);

        #region Page Methods, Properties and Events

        /// <summary>
        /// This method can be used to track field-level changes. It monitors the action chosen 
        /// by the user for normal CRUD operations - like Create, Read, Update, Destroy or a more 
        /// specai action like ShowPopup. Based on the current action, the data for the form is 
        /// populated from the database.
        /// </summary>
		public string Action
		{
			 get 
			 {
				// State variable for this page.
				if (ViewState["Action"]==null)
					return null;
				else
					return ViewState["Action"].ToString();
			 }
			 set 
			 {
				 if (ViewState["Action"]==null || ViewState["Action"].ToString()!=value) 
				 {
					 // Set the new value
					 ViewState["Action"]=value;

					 // Also set values for other UI elements
					 FormSec_UsersRoles_ActionChanged(value);
				 }
			 }
		}

        /// <summary>
        /// This property returns the current Sec_UsersRolesForm1 in the page.
        /// </summary>
        public Sec_UsersRoles Sec_UsersRolesForm1
		{
			get { if (_sec_UsersRolesForm1==null) _sec_UsersRolesForm1 = Form1_GetCurrent(Action);
				  return _sec_UsersRolesForm1; }
		}
		private Sec_UsersRoles _sec_UsersRolesForm1 = null;

        /// <summary>
        /// This property returns the current Sec_UsersDropDown1 in the page.
        /// </summary>
        public Sec_Users Sec_UsersDropDown1
		{
			get 
			{ 
				// If there is no matching item, return null
				if (this.DropDown1.SelectedIndex< 0) { _sec_UsersDropDown1 = null; }
				// Else get a matching item
				else if (_sec_UsersDropDown1==null) { _sec_UsersDropDown1 = DropDown1_GetCurrent("Select", this.DropDown1.SelectedIndex); }
				return _sec_UsersDropDown1; 
			}
		}
		private Sec_Users _sec_UsersDropDown1 = null;

        /// <summary>
        /// This property returns the DropDownList control that refers to the Sec_UsersDropDown1.
        /// </summary>
        public DropDownList DropDown1
        {
            get { return (DropDownList)FormSec_UsersRoles.FindControl("DropDown1"); }
        }

        /// <summary>
        /// This property returns the current Sec_RolesDropDown2 in the page.
        /// </summary>
        public Sec_Roles Sec_RolesDropDown2
		{
			get 
			{ 
				// If there is no matching item, return null
				if (this.DropDown2.SelectedIndex< 0) { _sec_RolesDropDown2 = null; }
				// Else get a matching item
				else if (_sec_RolesDropDown2==null) { _sec_RolesDropDown2 = DropDown2_GetCurrent("Select", this.DropDown2.SelectedIndex); }
				return _sec_RolesDropDown2; 
			}
		}
		private Sec_Roles _sec_RolesDropDown2 = null;

        /// <summary>
        /// This property returns the DropDownList control that refers to the Sec_RolesDropDown2.
        /// </summary>
        public DropDownList DropDown2
        {
            get { return (DropDownList)FormSec_UsersRoles.FindControl("DropDown2"); }
        }

        /// <summary>
        /// This event runs when the page loads. Query string variables are read and 
        /// assigned to Action. Events associated with this page, its controls and 
        /// child userforms and controls are wired up here.
        /// </summary>
        protected void Page_Load(Object pSender, EventArgs pEventArgs)
        {
            // Hook events
			ObjectDataSource1.ObjectCreating += Form1_ObjectCreating;
			ObjectDataSource1.Selecting += Form1_Selecting;
			ObjectDataSource1.Updating += Form1_Updating;
			ObjectDataSource1.Deleting += Form1_Deleting;
			ObjectDataSource1.Deleted += Form1_Deleted;
			ObjectDataSource1.Updated += Form1_Updated;
			ObjectDataSource2.ObjectCreating += DropDown1_ObjectCreating;
			ObjectDataSource2.Selecting += DropDown1_Selecting;
			ObjectDataSource3.ObjectCreating += DropDown2_ObjectCreating;
			ObjectDataSource3.Selecting += DropDown2_Selecting;
            PageValidate += Form1_PageValidate;

            if (!IsPostBack)
            {
				// Get the Action from the querystring and set the UI state.
				if (String.IsNullOrEmpty(Request.QueryString["Action"])) 
					Action = "Insert"; // Default action.
				else 
					Action = Request.QueryString["Action"];

				// If this page was opened in Insert mode with valid querystring parameters, 
				// read the data from the querystring and set UI properties.
				if (Action=="Insert")
				{
					foreach (string vStrKey in Request.QueryString.AllKeys)
					{
						// Format of parameter names is (objectType-Id) like Invoice-59
						// All params should have a value for them, Or there is an error
						// in the querystring
						if (vStrKey!="Action" && !String.IsNullOrEmpty(vStrKey))
						{
							WebUtils.SetValue(Sec_UsersRolesForm1, vStrKey, Request.QueryString[vStrKey]);
						}
					}
				}
            }
            else
            {
            }
        }

        /// <summary>
        /// This method evaluates the page using business rules and returns a list of error data.
        /// </summary>
        protected System.Collections.Generic.List<Error> OnPageValidate()
        {
            System.Collections.Generic.List<Error> _results = new System.Collections.Generic.List<Error>();

            // Fire all subscribed events
            if (_pageValidate != null)
            {
                foreach (PageValidationEventHandler vEvent in _pageValidate.GetInvocationList())
                {
                    System.Collections.Generic.List<Error> vErrors = vEvent(this, System.EventArgs.Empty);

                    // Add errors to the results
                    if (vErrors != null && vErrors.Count > 0)
                    {
                        _results.AddRange(vErrors);
                    }
                }
            }
            return _results;
        }

        /// <summary>
        /// Call this method of the Form to instruct it to validate itself.
        /// </summary>
        public override void Validate()
        {
            // First clear previously displayed errors
            this.ValidationSummary1.Initialize();

            // Run data validation rules for the form
            base.Validate();

            // Run page validations
            System.Collections.Generic.List<Error> vErrors = OnPageValidate();
            if (vErrors.Count > 0)
            {
                ShowError(DrameMex.Error.ErrorsToString(vErrors));
            }
        }

        /// <summary>
        /// Call this method to display the supplied text as an error on the page.
        /// </summary>
        /// <param name="pErrorText"></param>
        public void ShowError(string pErrorText)
        {
            if (String.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

            this.ValidationSummary1.AddErrorMessage(pErrorText);
        }

        //----------------------------------------------------
        // EVENT HANDLERS
        //----------------------------------------------------

        /// <summary>
        /// This event is called when the Updating event of the UI control bound to the 
        /// ObjectDataSource is called i.e. when user clicks on the OK button.
        /// </summary>
		protected void FormSec_UsersRoles_ItemUpdating(Object pSender, DetailsViewUpdateEventArgs pEventArgs)
        {
			Form1_Refresh(pEventArgs.NewValues);
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
            }
            else
                // Cancel the operation, if the object cannot be saved
                pEventArgs.Cancel = !Sec_UsersRolesForm1.IsValid;
        }

        /// <summary>
        /// This event runs when an Insert, Update, Cancel,
        /// View, or Delete buttons are clicked, on the UI. 
        /// This event can also be programmatically raised.
        /// </summary>
		protected void FormSec_UsersRoles_ItemCommand(Object pSender, DetailsViewCommandEventArgs pEventArgs)
        {
            // If user clicks on Cancel - finish the navigation
            // i.e go back to the page the user came from.
            if (pEventArgs.CommandName == "Cancel")
            {
                NavigationManager.Current.Finish();
            }

            // If user clicks on Change - set the Action so
            // that it may be handled appropriately
            if (pEventArgs.CommandName == "Change")
            {
                Action = "Change";
            }

            // If user clicks on View - set the Action so
            // that it may be handled appropriately
            if (pEventArgs.CommandName == "View")
            {
                Action = "View";
            }

            // If user clicks on Delete - set the Action so
            // that it may be handled appropriately
            if (pEventArgs.CommandName == "Delete")
            {
                Action = "Delete";
            }

            // If user clicks on Insert - first open the page
            // for Insert - this of course implies that a new
            // entry was sucessfully validated and saved.
            if (pEventArgs.CommandName == "Insert")
            {
                Response.Redirect(this.Page.AppRelativeVirtualPath + "?Action=Insert");
            }
        }

        /// <summary>
        /// This method is called by FormSec_UsersRoles_PreRender to populate the form 
        /// UI Controls with matching data from the business object. This 
        /// could involve a great deal of data assignment. It is mandatory 
        /// to call this method in order to keep the UI in sync with the 
        /// business object.
        /// </summary>
        private void Form1_Refresh()
        {
            // Only refresh if the form is in edit mode.
            if (FormSec_UsersRoles.CurrentMode != DetailsViewMode.Edit)
                return;

            _isRefreshing = true;

            // Call the default update method to refresh data.
            FormSec_UsersRoles.UpdateItem(false);

            _isRefreshing = false;
        }
		protected void FormSec_UsersRoles_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
		{
			if (pEventArgs.NewMode == DetailsViewMode.ReadOnly
				&& (Action == "Insert" || Action == "Change"))
			{
				pEventArgs.Cancel = true;
				Action = "Change_Dummy";
			}
		}

        /// <summary>
        /// This method gets the current Sec_UsersRolesForm1 based on 
        /// action.
        /// </summary>
		protected Sec_UsersRoles Form1_GetCurrent(string pAction)
		{
			// If action is "Insert", it means a row is being inserted,
			// and a blank object is required.
			if (pAction == "Insert")
				return new Sec_UsersRoles();
			else
			{
				// Else get the matching row from the database.
				// Primary Key 1
				String vUserID = (string)this.FormSec_UsersRoles.DataKey[0];
				// Primary Key 2
				String vRoleID = (string)this.FormSec_UsersRoles.DataKey[1];
				// Fetch the matching object
				Sec_UsersRoles vSec_UsersRoles = _sec_UsersRolesFactory.Fetch(vUserID, vRoleID);
				return vSec_UsersRoles;
			}
		}

        /// <summary>
        /// This event is called when the ObjectInstance, or object being managed
        /// by the ObjectDataSource UI control, is being created. This can be used 
        /// to return custom behavior. 
        /// </summary>
        protected void Form1_ObjectCreating(Object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            pEventArgs.ObjectInstance = _sec_UsersRolesFactory;
        }

        /// <summary>
        /// This event is used to dynamically set the bevaviour of the
        /// controls on the page, during loading. The main behavior of
        /// interest here is how child objects are populated in this form.
        /// </summary>
        protected void Form1_Selecting(Object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // If the action is either a delayed Insert or Change
            // then do a "Dummy" Update.
            if (Action == "Insert" || Action == "Change_Dummy")
            {
                ObjectDataSource1.SelectMethod = "Dummy";

                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSec_UsersRoles", Sec_UsersRolesForm1);
            }
        }

        /// <summary>
        /// This event runs when user clicks on OK button.
        /// </summary>
		protected void Form1_Updating(Object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
            // Do not update if form is only to be refreshed
            if (_isRefreshing)
            {
                pEventArgs.Cancel = true;
            }
            else
            {
                // Just to make 100% sure that the object is valid
                if (!_sec_UsersRolesForm1.IsValid) throw new ArgumentException("The Object is not valid.");

                // Pass in the Commit Object before doing an update/insert

                pEventArgs.InputParameters.Clear();
                pEventArgs.InputParameters.Add("pSec_UsersRoles", _sec_UsersRolesForm1);

                switch (Action)
                {
                    case "Insert":
                        ObjectDataSource1.UpdateMethod = "Insert";
                        break;
                    default:
                        break;
                }
            }
		}

        /// <summary>
        /// This event runs when user clicks on Yes in the pop-up confirmation box,
        /// to delete an entry.
        /// </summary>
		protected void Form1_Deleting(Object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			if (Sec_UsersRolesForm1 == null) throw new Exception("Error: Object to delete is null.");

            pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pSec_UsersRoles", _sec_UsersRolesForm1);
		}

        /// <summary>
        /// This method is called after the deleting operation is done. This 
        /// checks any exception from the Delete operaion of the data source.
        /// </summary>
		protected void Form1_Deleted(Object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null) 
			{
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
			}
			else
				if (Form1_Transaction()) { NavigationManager.Current.Finish(); }
		}

        /// <summary>
        /// This method is called after the updating operation is done.
        /// This checks for any exception from the update operation.
        /// </summary>
		protected void Form1_Updated(Object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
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
        /// This method is used to re-populate the business objects with correct data from 
        /// UI Controls.
        /// </summary>
        private void Form1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
        {
            foreach (string vField in pDictionary.Keys)
            {
                try
                {
                    WebUtils.SetValue(this.Sec_UsersRolesForm1, vField, pDictionary[vField]);
                }
                catch (Exception e)
                {
                    ShowError("There was a datatype mismatch error for the Property " +
                            vField + " could not assign value =" +
                            pDictionary[vField] + ". Error Detail:" + e.Message);
                }
            }
            if (this.DropDown1 != null) this.Sec_UsersRolesForm1.Sec_Users = Sec_UsersDropDown1;
            if (this.DropDown2 != null) this.Sec_UsersRolesForm1.Sec_Roles = Sec_RolesDropDown2;

            if (!this._isRefreshing)
            {
                Validate();
            }

            this.FormSec_UsersRoles.DataBind();
			this.FormSec_UsersRoles_ActionChanged(Action);
        }

        /// <summary>
        /// Call this function to commit transactions.
        /// </summary>
        /// <returns></returns>
        protected virtual bool Form1_Transaction()
        {
            ITransaction vTransaction =  _sec_UsersRolesFactory.GetCurrentTransaction();
            if (vTransaction == null) throw new Exception("Transaction is null");
            if (!vTransaction.IsActive) throw new Exception(
                "Transaction has already been commited. Make sure you do "
                + "not commit the transaction before this method is "
                + "called.");
            try
            {
                SessionFactory.CommitTransaction();

                return true;
            }
            catch (Exception e)
            {
                ShowError(e.GetBaseException().Message);
                return false;
            }
        }

        /// <summary>
        /// Provide hook for subscribers to check for validation rules that result in 
        /// automatic cancellation of update operations.
        /// </summary>
        private System.Collections.Generic.List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            if (this._sec_UsersRolesForm1 != null)
            {
                return _sec_UsersRolesForm1.Validate();
            }
            else
            {
                return new System.Collections.Generic.List<Error>();
            }
        }

        /// <summary>
        /// Get a specific field with matching HeaderText from the 
        /// DetailsView control.
        /// </summary>
        /// <param name="pHeaderText"></param>
        /// <returns></returns>
        protected DataControlField Form1_GetProperty(string pHeaderText)
        {
            if (String.IsNullOrEmpty(pHeaderText)) throw new System.ArgumentNullException("pHeaderText");

            foreach (DataControlField vField in FormSec_UsersRoles.Fields)
            {
                string vHeaderTextStripped = vField.HeaderText.Replace(" ", String.Empty);
                if (vHeaderTextStripped==pHeaderText) return vField;
            }
            return null;
        }

        #endregion

        #region - Action / View Handlers -

        /// <summary>
        /// This method is the replica for an Action-View state machine in the page and UI Controls.
        /// Based on the action, this method sets the View properties in the page. In WinForms, this 
        /// is handled using properties and event triggers. However in web, we need to do this in the 
        /// page's codebehind.
        /// </summary>
        private void FormSec_UsersRoles_ActionChanged(string pNewAction)
        {
            // For any action show fields
            foreach (DataControlField vField in this.FormSec_UsersRoles.Fields)
            {
                vField.Visible = true;
            }
            switch (pNewAction)
            {
                case "Insert":
                    this.FormSec_UsersRoles.ChangeMode(DetailsViewMode.Edit);

                    break;
                case "Change_Dummy":
                case "Change":
                    this.FormSec_UsersRoles.ChangeMode(DetailsViewMode.Edit);

                    this.Form1_GetProperty("UserID").Visible = false;
                    this.Form1_GetProperty("RoleID").Visible = false;
                    this.Form1_GetProperty("SecUsers").Visible = false;
                    this.Form1_GetProperty("SecRoles").Visible = false;

                    // Also disable validators
                    WebControl vUserID_DTypeVal1 = this.FormSec_UsersRoles.FindControl("UserID_DTypeVal1") as WebControl;
                    if (vUserID_DTypeVal1 != null) vUserID_DTypeVal1.Enabled = false;
                    WebControl vUserID_ReqVal1 = this.FormSec_UsersRoles.FindControl("UserID_ReqVal1") as WebControl;
                    if (vUserID_ReqVal1 != null) vUserID_ReqVal1.Enabled = false;
                    WebControl vRoleID_DTypeVal1 = this.FormSec_UsersRoles.FindControl("RoleID_DTypeVal1") as WebControl;
                    if (vRoleID_DTypeVal1 != null) vRoleID_DTypeVal1.Enabled = false;
                    WebControl vRoleID_ReqVal1 = this.FormSec_UsersRoles.FindControl("RoleID_ReqVal1") as WebControl;
                    if (vRoleID_ReqVal1 != null) vRoleID_ReqVal1.Enabled = false;
                    WebControl vSec_Users_ReqVal1 = this.FormSec_UsersRoles.FindControl("Sec_Users_ReqVal1") as WebControl;
                    if (vSec_Users_ReqVal1 != null) vSec_Users_ReqVal1.Enabled = false;
                    WebControl vSec_Roles_ReqVal1 = this.FormSec_UsersRoles.FindControl("Sec_Roles_ReqVal1") as WebControl;
                    if (vSec_Roles_ReqVal1 != null) vSec_Roles_ReqVal1.Enabled = false;
                    break;
                case "Delete":
                    break;
                case "View":
                    this.FormSec_UsersRoles.ChangeMode(DetailsViewMode.ReadOnly);

                    this.Form1_GetProperty("SecUsers").Visible = false;
                    this.Form1_GetProperty("SecRoles").Visible = false;
                    break;
                case "Browse":
                    this.Form1_GetProperty("SecUsers").Visible = false;
                    this.Form1_GetProperty("SecRoles").Visible = false;
                    break;
            }
        }

        #endregion

		protected void FormSec_UsersRoles_PreRender(object pSender, System.EventArgs pEventArgs)
		{
            if (IsPostBack)
            {
                Form1_Refresh();
            }
		}

        //----------------------------------------------------
        // DROP-DOWN LIST EVENTS
        //----------------------------------------------------
        public System.Collections.Generic.List<ICriterion> DropDown1_GetFilters()
        {
            System.Collections.Generic.List<ICriterion> _results = new System.Collections.Generic.List<ICriterion>();

            return _results;
        }
        public ICriteria DropDown1_GetCriteria()
        {
            ICriteria _results = _sec_UsersFactory.GetBasicCriteria();

            // Set user selectable filters as criteria object
            foreach (ICriterion _criterion in DropDown1_GetFilters())
            {
                _results.Add(_criterion);
            }
            return _results;
        }
		protected Sec_Users DropDown1_GetCurrent(string pAction, int pIndex)
		{
			// If Action is actually DropDownList action
			if (pAction == "Insert") 
				return new Sec_Users();
			else if (String.IsNullOrEmpty(this.DropDown1.SelectedValue) || this.DropDown1.SelectedValue.Contains("--- N/A ---"))
                    return null;
			else
			{
				string vUserID = this.DropDown1.SelectedValue;
				Sec_Users vSec_UsersDropDown1 = _sec_UsersFactory.Fetch(vUserID);
				return vSec_UsersDropDown1;
			}
		}
		protected void DropDown1_ObjectCreating(Object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _sec_UsersFactory;
		}
		protected void DropDown1_Selecting(Object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			pEventArgs.InputParameters["pSortExpression"] = "Uid";
            pEventArgs.InputParameters["pCriteria"] = DropDown1_GetCriteria();
		}
		protected void DropDown1_SelectedIndexChanged(Object pSender, EventArgs pEventArgs)
		{
			// Added so that Event Handler shows up in form.
		}
		#region - GetDisplayMember -
		//----------------------------------------------------
        // GET DISPLAY MEMBER METHODS
        //----------------------------------------------------
        public string Form1_GetSec_UsersRoles_Sec_Users_Pwd(Sec_UsersRoles pDataItem)
        {
			if (pDataItem == null)
				return "(NULL)";
			
			if (pDataItem.Sec_Users == null)
				return "(NULL)";
			
			if (pDataItem.Sec_Users.Pwd == null)
				return "(NULL)";
			
			// The password itself is never shown.
			return "********";
        }
        #endregion
		//----------------------------------------------------
        // DROP-DOWN LIST EVENTS
        //----------------------------------------------------
        public System.Collections.Generic.List<ICriterion> DropDown2_GetFilters()
        {
            System.Collections.Generic.List<ICriterion> _results = new System.Collections.Generic.List<ICriterion>();

            return _results;
        }
        public ICriteria DropDown2_GetCriteria()
        {
            ICriteria _results = _sec_RolesFactory.GetBasicCriteria();

            // Set user selectable filters as criteria object
            foreach (ICriterion _criterion in DropDown2_GetFilters())
            {
                _results.Add(_criterion);
            }
            return _results;
        }
		protected Sec_Roles DropDown2_GetCurrent(string pAction, int pIndex)
		{
			// If Action is actually DropDownList action
			if (pAction == "Insert") 
				return new Sec_Roles();
			else if (String.IsNullOrEmpty(this.DropDown2.SelectedValue) || this.DropDown2.SelectedValue.Contains("--- N/A ---"))
                    return null;
			else
			{
				string vRoleID = this.DropDown2.SelectedValue;
				Sec_Roles vSec_RolesDropDown2 = _sec_RolesFactory.Fetch(vRoleID);
				return vSec_RolesDropDown2;
			}
		}
		protected void DropDown2_ObjectCreating(Object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _sec_RolesFactory;
		}
		protected void DropDown2_Selecting(Object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			pEventArgs.InputParameters["pSortExpression"] = "Description";
            pEventArgs.InputParameters["pCriteria"] = DropDown2_GetCriteria();
		}
		protected void DropDown2_SelectedIndexChanged(Object pSender, EventArgs pEventArgs)
		{
			// Added so that Event Handler shows up in form.
		}
		#region - GetDisplayMember -
		//----------------------------------------------------
        // GET DISPLAY MEMBER METHODS
        //----------------------------------------------------
        public string Form1_GetSec_UsersRoles_Sec_Roles_Description(Sec_UsersRoles pDataItem)
        {
			if (pDataItem == null)
				return "(NULL)";
			
			if (pDataItem.Sec_Roles == null)
				return "(NULL)";
			
			if (pDataItem.Sec_Roles.Description == null)
				return "(NULL)";
			
			return pDataItem.Sec_Roles.Description;
        }
        #endregion
        private event PageValidationEventHandler _pageValidate;

        public event PageValidationEventHandler  PageValidate
        {
          add {  _pageValidate
              += value; }
          remove {  _pageValidate
              -= value; }
        }

    }
}
