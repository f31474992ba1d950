#region Using Directives

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrameMex;
using NHibernate;
using NHibernate.Criterion;
using GenWise.Web.Controls;

#endregion

namespace AspNet_GenWise.Pages
{

	public partial class WebAssociatesFieldsForm : System.Web.UI.Page, IPageValidation
	{
		#region Private Members
			bool _form1IsRefreshing = false;
			DrameMex.WebAssociatesFields _webAssociatesFieldsForm1 = null;
			DrameMex.WebAssociates _webAssociatesDropDown1 = null;
			DrameMex.WebAssociatesFieldsFactory _webAssociatesFieldsFactory = new DrameMex.WebAssociatesFieldsFactory(SessionScope.FactoryScope);

			DrameMex.WebAssociatesFactory _webAssociatesFactory = new DrameMex.WebAssociatesFactory(SessionScope.FactoryScope);
		#endregion

		#region Public Properties
			public string Form1_Action
			{
				get
				{
					if (this.ViewState["Form1_Action"] == null)
						return null;

					else
						return this.ViewState["Form1_Action"].ToString();
				}
				set
				{
					// ActionChanged runs only when the value actually changes. An action outside
					// Insert, Change, Change_Dummy, Delete, View or Browse throws there.
					if (this.ViewState["Form1_Action"] == null || this.ViewState["Form1_Action"].ToString() != value)
					{
						this.ViewState["Form1_Action"] = value;
						FormWebAssociatesFields_ActionChanged(value);
					}
				}
			}

			/// <summary>
			///	Provides an in-memory representation of a WebAssociatesFields
			/// object that is the backing of FormWebAssociatesFields.
			/// This object is constructed at the appropriate time during page execution.
			/// </summary>
			public DrameMex.WebAssociatesFields WebAssociatesFieldsForm1
			{
				get
				{
					// The object lives only in this field, not in view state, so it is rebuilt
					// once per request for the current action.
					if (_webAssociatesFieldsForm1 == null)
						_webAssociatesFieldsForm1 = Form1_GetCurrent(Form1_Action);

					return _webAssociatesFieldsForm1;
				}
			}
			/// <summary>
			///	Provides an in-memory representation of a WebAssociates object
			/// that is the backing of FormWebAssociatesFields's DropDown1 control.
			/// This object is constructed at the appropriate time during page execution
			/// </summary>
			public DrameMex.WebAssociates WebAssociatesDropDown1
			{
				get
				{
					// A missing selection always resets the cache. Otherwise the entity is fetched
					// once per request and reused.
					if (DropDown1.SelectedIndex < 0)
					{
						_webAssociatesDropDown1 = null;   // null is valid value if it wasn't set by the user
					}
					else if (_webAssociatesDropDown1 == null)
					{
						// "Select" is passed, so this never takes the Insert branch that creates a
						// new entity.
						_webAssociatesDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
					}
					return _webAssociatesDropDown1;
				}
			}
		
			public DropDownList DropDown1
			{
				get
				{
					return (DropDownList) FormWebAssociatesFields.FindControl("DropDown1");
				}
			}
#endregion

	#region Upper Event Handlers
		protected void Page_Load(object pSender, EventArgs pEventArgs)
		{
			// Event subscriptions do not survive between requests, so the handlers are attached on
			// every load, postbacks included.
			ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
			ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
			ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
			ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
			ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
			ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
            ObjectDataSource2.ObjectCreating += new ObjectDataSourceObjectEventHandler(DropDown1_ObjectCreating);
            ObjectDataSource2.Selecting += new ObjectDataSourceSelectingEventHandler(DropDown1_Selecting);
			PageValidate += Form1_PageValidate;

			if (!IsPostBack)
			{
				// Decide whether to display the form in edit/insert mode here.
				// We use Request parameters to decide the form mode.

				// Note: When this page starts in Insert Mode, it is difficult to determine which additional properties
				// are passed via QueryString to replace the initial values.
				// The following loop populates form with all additional properties from query string.

				if (String.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
					Form1_Action = "Insert";
				else
					Form1_Action = Request.QueryString["Form1_Action"];

				if (Form1_Action == "Insert")
				{
					foreach (string key in Request.QueryString.AllKeys)
					{
						// AllKeys can hold null for a value without a name, and
						// String.IsNullOrEmpty covers that.
						if (key == "Form1_Action" || String.IsNullOrEmpty(key))
							continue;	// this request variable was already logically processed.

						// Every remaining query-string key is applied to the new object as a
						// property of the same name.
						WebUtils.SetValue(WebAssociatesFieldsForm1, key, Request.QueryString[key]);
					}
				}
			}
			else
			{
				// We don't have to do anything here because at this point, the form auto-refreshes itself with new user input.
			}
		}
	#endregion

	#region Validation Control
		protected List<Error> OnPageValidate()
		{
			List<Error> lAllMessages = new List<Error>();

			if (_pageValidate != null)
			{
				// Each delegate is invoked separately because invoking the multicast delegate
				// directly would return only the last handler's list.
				foreach (PageValidationEventHandler lDelegate in _pageValidate.GetInvocationList())
				{
					List<Error> lMessages = lDelegate(this, EventArgs.Empty);
					if (lMessages != null && lMessages.Count > 0)
					{
						lAllMessages.AddRange(lMessages);
					}
				}
			}

			return lAllMessages;
		}

		public override void Validate()
		{
			// The summary is initialized before any validator or business-rule message is added
			// this round.
			ValidationSummary1.Initialize();
			base.Validate();

			List<Error> Errors = OnPageValidate();
			foreach (Error error in Errors)
			{
				ShowError(error.ErrorMessage);
			}
		}

		public void ShowError(string pErrorText)
		{
				// An empty string is rejected the same way as null.
				if (String.IsNullOrEmpty(pErrorText))
				throw new ArgumentNullException("pErrorText");
		
			ValidationSummary1.AddErrorMessage(pErrorText);
		}
	#endregion

	#region  Form1 Event Handlers
		protected void FormWebAssociatesFields_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
		{
			// This runs before the refreshing check, so even a cancelled refresh copies the
			// current input into the business object.
			Form1_Refresh(pEventArgs.NewValues);

			// The controller manages this Details View's refresh.
			if (_form1IsRefreshing)
			{
				pEventArgs.Cancel = true;
				return;
			}

			// Invalid objects cancel the update, so Form1_Updating is reached only for valid ones
			// unless refreshing.
			pEventArgs.Cancel = !_webAssociatesFieldsForm1.IsValid;
		}

		protected void FormWebAssociatesFields_ItemCommand(object pSender, DetailsViewCommandEventArgs pEventArgs)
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
				// redirect to a new instance
				Response.Redirect(this.Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
			}
		}

		private void Form1_Refresh()
		{
			// If we are in Edit mode, we have to manually refresh the item
			// because it doesn't happen automatically in an Object Data Source.
			// The other modes get refreshed automatically in the Selecting event handler.

			// We create a false postback on our own.
			// Otherwise, the Validation Control does not fire as desired.
			if (FormWebAssociatesFields.CurrentMode != DetailsViewMode.Edit)
				return;

			// The flag is raised only around UpdateItem, so ItemUpdating and Form1_Updating cancel
			// the update. The posted values still reach the business object, but nothing is saved.
			// UpdateItem(false) skips the page validators.
			_form1IsRefreshing = true;
			FormWebAssociatesFields.UpdateItem(false);
			_form1IsRefreshing = false;
		}

		protected void FormWebAssociatesFields_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
		{
			// Trying to cancel insert may cause null reference error because the business object is not available.
			if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (Form1_Action == "Insert" || Form1_Action == "Change"))
			{
				pEventArgs.Cancel = true;
				if (_webAssociatesFieldsForm1 != null)
				{
					// The value must differ from "Change" so the setter fires ActionChanged again.
					// Form1_Selecting then binds the in-memory object. It is set only when that
					// object has already been built.
					Form1_Action = "Change_Dummy";
				}
			}
		}

		protected DrameMex.WebAssociatesFields Form1_GetCurrent(string pAction)
		{
			if (pAction == "Insert")
				return new DrameMex.WebAssociatesFields();

			else if (FormWebAssociatesFields.DataKey.Values.Count == 0)
				return null;

			else
			{
				// The key's first value must be an int, or the cast throws.
				int pWebAssociateFieldID = (int) FormWebAssociatesFields.DataKey[0];

				// we have to fetch it again from the database because the above objects
				// may have changed in the database in a long running request.
				DrameMex.WebAssociatesFields lWebAssociatesFields = _webAssociatesFieldsFactory.Fetch(pWebAssociateFieldID);
				return lWebAssociatesFields;
			}

		}

		protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			// We set the transaction here to use one object factory's transaction for all data updates in this page.
			pEventArgs.ObjectInstance = _webAssociatesFieldsFactory;
		}

		protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			// Override with our object.
			if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
			{
				// The in-memory object is bound through the "Dummy" select method instead of a
				// database row. This lets unsaved input survive re-rendering in Insert and
				// Change_Dummy modes.
				ObjectDataSource1.SelectMethod = "Dummy";
				pEventArgs.InputParameters.Clear();
				pEventArgs.InputParameters.Add("pWebAssociatesFields", WebAssociatesFieldsForm1);
			}
		}

		protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			// The controller manages this Details View's refresh.
			// The Details View is updated manually without causing any postback.
			if (_form1IsRefreshing)
			{
				pEventArgs.Cancel = true;
				return;
			}

			// We already created a new object and fully populated it before the update.
			// So, this will work for new and changed objects.
			if (!_webAssociatesFieldsForm1.IsValid)
				throw new ArgumentException("The Object is not valid.");

			// We always save the object using the NHibernate Session
			// associated with our factory as set in Form1_ObjectCreating event handler
			// because we want all saves to participate in that transaction.
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebAssociatesFields", _webAssociatesFieldsForm1);

			// now that we have "Action" we can "dynamically" call InsertMethod/UpdateMethod 
			// depending upon situation
			switch (Form1_Action)
			{
				case "Insert":
					// Insert mode puts the DetailsView in Edit mode, so new rows also go through
					// the update pipeline. Switching UpdateMethod here makes the factory insert
					// instead of update.
					ObjectDataSource1.UpdateMethod = "Insert";
					break;
				 
				default:
					break;
			}
		}

		protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			if (this.WebAssociatesFieldsForm1 == null)
				throw new Exception("Error: Object to delete is null.");

			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebAssociatesFields", _webAssociatesFieldsForm1);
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
				// Navigation finishes only after a successful commit. On a failed commit the error
				// is shown and the page stays open.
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

		private void Form1_Refresh(System.Collections.Specialized.IOrderedDictionary pDictionary)
		{
			foreach (string key in pDictionary.Keys)
			{
				// The id is never taken from posted values, so the key read from DataKey stays
				// authoritative.
				if (key == "WebAssociateFieldID") // we always exclude the id
					continue;

				try
				{
					WebUtils.SetValue(WebAssociatesFieldsForm1, key, pDictionary[key]);
				}
				catch (Exception ex)
				{
					// A failed conversion is reported for that property only, and the loop
					// continues with the remaining keys.
					ShowError("There was a datatype mismatch error for the Property " + key
					                          + " could not assign value =" + pDictionary[key]
					                          + ". Error Detail:" + ex.Message);
				}
			}
		
			// This is assigned after the field loop, so the dropdown selection always decides the
			// association. Null clears it.
			WebAssociatesFieldsForm1.WebAssociates = WebAssociatesDropDown1;
			
			// Validators run only for real user updates, not during the PreRender refresh.
			if (!_form1IsRefreshing)	// refresh only when user enters data
			{
				Validate();			// must be called always to initiate calling of all validators
			}

			// After rebinding, the mode and field visibility for the current action are applied
			// again.
			FormWebAssociatesFields.DataBind();	
			FormWebAssociatesFields_ActionChanged(Form1_Action);
		}

		protected virtual bool Form1_Transaction()
		{
			// The factory's transaction must still be active. Calling this after it was committed
			// or rolled back throws instead of committing.
			ITransaction currentTx = _webAssociatesFieldsFactory.GetCurrentTransaction();
			if (currentTx == null)
				throw new Exception("Transaction is null");

			if (!currentTx.IsActive)
				throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");

			try
			{
				SessionFactory.CommitTransaction();
				return true;
			}
			catch (Exception e)
			{
				// this could be a optimistic locking (versioning) error due to an stale update.
				ShowError(e.GetBaseException().Message);
				return false;
			}
		}

		private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
		{
			// Validates the business object upon changes.
			if (_webAssociatesFieldsForm1 != null)
			{
				return _webAssociatesFieldsForm1.Validate();
			}
			else
			{
				return new List<Error>();
			}
		}

		protected DataControlField Form1_GetProperty(string pHeaderText)
		{
			if (String.IsNullOrEmpty(pHeaderText))
				throw new ArgumentNullException("pHeaderText");

			foreach (DataControlField field in FormWebAssociatesFields.Fields)
			{
				// Spaces are removed from header text, so "Web Associates" matches
				// "WebAssociates". Callers in ActionChanged dereference the result, so each
				// looked-up header must exist.
				string headerText = field.HeaderText.Replace(" ", String.Empty);
				if (headerText == pHeaderText)
					return field;
			}
			return null;
		}

			private void FormWebAssociatesFields_ActionChanged(string pNewAction)
			{
				// By default, show all fields.
				// Determine the default state based on controller action.
				foreach (DataControlField field in FormWebAssociatesFields.Fields)
				{
					field.Visible = true;
				}

				switch (pNewAction)
				{
					case "Insert":
						FormWebAssociatesFields.ChangeMode(DetailsViewMode.Edit);
						Form1_GetProperty("WebAssociateFieldID").Visible = false;
						break;
			
					case "Change_Dummy":
					case "Change":
						FormWebAssociatesFields.ChangeMode(DetailsViewMode.Edit);
						Form1_GetProperty("WebAssociateFieldID").Visible = false;
						break;
			
					case "Delete":
						break;
			
					case "View":
						FormWebAssociatesFields.ChangeMode(DetailsViewMode.ReadOnly);
						Form1_GetProperty("WebAssociates").Visible = false;
						break;
			
					case "Browse":
						Form1_GetProperty("WebAssociates").Visible = false;
						break;
			
					default:
						throw new Exception("Action not supported :" + pNewAction);
				}
			}

		protected void FormWebAssociatesFields_PreRender(object pSender, EventArgs pEventArgs)
		{
			if (IsPostBack)
			{
				// On every postback the edit-mode form is rebuilt from the current input before
				// rendering.
				Form1_Refresh();
			}
		}

		public List<ICriterion> DropDown1_GetFilters()
		{
			List<ICriterion> filters = new List<ICriterion>();
			
			return filters;
		}

        public ICriteria DropDown1_GetCriteria()
	    {
		    ICriteria criteria = _webAssociatesFactory.GetBasicCriteria();

		    foreach(ICriterion filter in DropDown1_GetFilters())
		    {
			    criteria.Add(filter);
		    }
		    
		    return criteria;
	    }

		protected DrameMex.WebAssociates DropDown1_GetCurrent(string pAction, int pIndex)
		{
			if (pAction == "Insert")
			    return new DrameMex.WebAssociates();

			// nothing selected.
			else if (String.IsNullOrEmpty(DropDown1.SelectedValue) || DropDown1.SelectedValue.Contains("--- N/A ---"))
				return null;

			else
			{
				int pWebAssociateID = int.Parse(DropDown1.SelectedValue);

				// we have to fetch it again from the database because the above objects
				// may have changed in the database in a long running request.
				DrameMex.WebAssociates lWebAssociates = _webAssociatesFactory.Fetch(pWebAssociateID);
				return lWebAssociates;
			}
		}

		protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _webAssociatesFactory;
		}

		protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			// The dropdown is sorted by CaseAssociateType. The filter list is empty, so every row
			// from the basic criteria is offered.
			pEventArgs.InputParameters["pSortExpression"] = "CaseAssociateType";
			pEventArgs.InputParameters["pCriteria"] = DropDown1_GetCriteria();
		}

		protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
		{
		}
	#endregion

	#region string Format
	public string Form1_GetWebAssociatesFields_WebAssociates_CaseAssociateType(DrameMex.WebAssociatesFields pDataItem)
	{
		// "(NULL)" is shown when the item, its associate or the value is missing at any level.
		if (pDataItem == null)
			return "(NULL)";
	
		if (pDataItem.WebAssociates == null)
			return "(NULL)";

		if (pDataItem.WebAssociates.CaseAssociateType == null)
			return "(NULL)";

		return pDataItem.WebAssociates.CaseAssociateType;
	}

	public string Form1_GetWebAssociatesFields_WebAssociates_AssociateLabel(DrameMex.WebAssociatesFields pDataItem)
	{
		if (pDataItem == null)
			return "(NULL)";
	
		if (pDataItem.WebAssociates == null)
			return "(NULL)";

		if (pDataItem.WebAssociates.AssociateLabel == null)
			return "(NULL)";

		return pDataItem.WebAssociates.AssociateLabel;
	}
	#endregion

		#region IPageValidation Members

		/// <summary>
		/// The private field backs the public event so OnPageValidate can read its invocation list.
		/// </summary>
		event PageValidationEventHandler _pageValidate;

		public event PageValidationEventHandler PageValidate
		{
			
			add { _pageValidate += value; }
			
			remove { _pageValidate -= value; }
		}

		#endregion

		}
}
