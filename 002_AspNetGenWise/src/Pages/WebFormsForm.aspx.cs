/*
 * Drives a DetailsView that inserts, edits, views or deletes one WebForms object through an
 * ObjectDataSource bound to a WebFormsFactory. The current action lives in view state as
 * Form1_Action, and changing it resets field visibility and the view's mode. The object is built
 * or fetched lazily from the view's data key and gets posted values copied into it; on every
 * postback in Edit mode a cancelled UpdateItem pulls those values in. A real update or delete then
 * passes the object to the factory, commits the transaction and finishes navigation.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Collections.Specialized;
using GenWise.Web.Controls;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;

namespace AspNet_GenWise.Pages
{
	public class WebFormsForm : System.Web.UI.Page, IPageValidation
	{		
		protected System.Web.UI.ScriptManager scriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.DetailsView FormWebForms;
		protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
		
		/// <summary>
		/// Kept in view state so the action survives postbacks; the setter calls
		/// FormWebForms_ActionChanged only when the stored value actually differs, so setting the
		/// same action twice does not reset the view.
		/// </summary>
		public string Form1_Action
		{
			get
			{				
				if (ViewState["Form1_Action"] == null)
				{	
					return null;
				}
				else
				{
					return ViewState["Form1_Action"].ToString();
				}
			}
			set
			{
				if (ViewState["Form1_Action"] == null ||
					ViewState["Form1_Action"].ToString() != value)
				{
					ViewState["Form1_Action"] = value;
					FormWebForms_ActionChanged(value);
				}
			}
		}
		
	
		private bool _form1IsRefreshing;

		/// <summary>
		/// Same factory instance is handed to the ObjectDataSource in Form1_ObjectCreating, so
		/// fetches, saves and the transaction check all go through it.
		/// </summary>
		private WebFormsFactory _webFormsFactory = new WebFormsFactory(SessionScope.FactoryScope);

		private WebForms _webFormsForm1;

	
		/// <summary>
		/// Loaded on first access: a new object for Insert, null when the view has no data key,
		/// otherwise fetched from the factory by the integer key.
		/// </summary>
		public WebForms WebFormsForm1
		{
			get
			{
				if (_webFormsForm1 == null)
					_webFormsForm1 = Form1_GetCurrent(Form1_Action);
				return _webFormsForm1;
			}
		}
		
	
	
			
		protected void Page_Load(object pSender, EventArgs pEventArgs)
		{
			
			
			// Event subscriptions are not kept between requests, so they are attached on every
			// load, postbacks included.
			ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Form1_ObjectCreating);
			ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Form1_Selecting);
			ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Form1_Updating);
			ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Form1_Deleting);
			ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Form1_Deleted);
			ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Form1_Updated);
			PageValidate += new PageValidationEventHandler(Form1_PageValidate);
			
			if (!IsPostBack)
			{
	
				// With no Form1_Action in the query string the page starts in Insert, e.g.
				// "?Form1_Action=View" opens read-only while a bare URL opens a blank form.
				if (string.IsNullOrEmpty(Request.QueryString["Form1_Action"]))
				{
					Form1_Action = "Insert";
				}
				else
				{
					Form1_Action = Request.QueryString["Form1_Action"];
				}
				
				if (Form1_Action == "Insert")
				{
					// Other query keys are written onto the new object as preset values, e.g.
					// "?Name=x" sets the property Name; FormId and empty keys are skipped.
					foreach (string key in Request.QueryString.AllKeys)
					{
						if (key == "Form1_Action" || key == "FormId" || string.IsNullOrEmpty(key))
							continue;
						
						WebUtils.SetValue(WebFormsForm1, key, Request.QueryString[key]);
						
					}
				}
				
			}
			else
			{
			}
		}
		
	
		/// <summary>
		/// Runs every PageValidate handler and merges their error lists; a handler returning null
		/// or an empty list adds nothing.
		/// </summary>
		protected List<Error> OnPageValidate()
		{
			List<Error> errors = new List<Error>();
			if (_pageValidate != null)
			{
				foreach (PageValidationEventHandler del in _pageValidate.GetInvocationList())
				{
					List<Error> delErrors = del(this, EventArgs.Empty);
					if (delErrors != null && delErrors.Count > 0)
					{
						errors.AddRange(delErrors);
					}
				}
			}
			return errors;
		}
		
		event PageValidationEventHandler _pageValidate;
		public event PageValidationEventHandler PageValidate 
		{
			add{_pageValidate += value;}
			remove{_pageValidate -= value;}
		}

		/// <summary>
		/// Summary is reset first so errors from an earlier pass are not shown again, then control
		/// validators run, then the object's own rules.
		/// </summary>
		public override void Validate()
		{
			ValidationSummary1.Initialize();
			base.Validate();
			List<Error> ruleErrors = OnPageValidate();
			foreach (Error error in ruleErrors)
			{
				ShowError(error.ErrorMessage);
			}
		}

		public void ShowError(string pErrorText)
		{
			if (string.IsNullOrEmpty(pErrorText))
				throw new ArgumentNullException("pErrorText");
			ValidationSummary1.AddErrorMessage(pErrorText);
		}
	
	
		/// <summary>
		/// Posted values are always copied into the object first; a refresh pass is cancelled after
		/// copying, and a real update goes ahead only when the object is valid.
		/// </summary>
		protected void FormWebForms_ItemUpdating(object pSender, DetailsViewUpdateEventArgs pEventArgs)
		{	
			Form1_Refresh(pEventArgs.NewValues);
			if (_form1IsRefreshing)
			{
				pEventArgs.Cancel = true;
			}
			else
				pEventArgs.Cancel = !_webFormsForm1.IsValid;
		}
		
		/// <summary>
		/// Insert redirects rather than changing the action, so Page_Load builds a fresh object
		/// from an empty query.
		/// </summary>
		protected void FormWebForms_ItemCommand (object pSender, DetailsViewCommandEventArgs pEventArgs)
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
				this.Response.Redirect(this.Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
			}
		}

		/// <summary>
		/// UpdateItem(false) skips validation and raises ItemUpdating, whose handler copies the
		/// posted values and then cancels because the flag is set; nothing reaches the factory.
		/// </summary>
		private void Form1_Refresh()
		{
			if (FormWebForms.CurrentMode != DetailsViewMode.Edit)
				return;
			
			_form1IsRefreshing = true;
			FormWebForms.UpdateItem(false);
			_form1IsRefreshing = false;
		}

		protected void FormWebForms_ModeChanging(object pSender, DetailsViewModeEventArgs pEventArgs)
		{
			// Leaving Edit mode after an insert or change is blocked; with an object in memory the
			// action switches to Change_Dummy so the next select shows that object instead of
			// re-fetching.
			if (pEventArgs.NewMode == DetailsViewMode.ReadOnly && (Form1_Action == "Insert" || Form1_Action == "Change"))
			{
				pEventArgs.Cancel = true;
				if (_webFormsForm1 != null)
				{
					Form1_Action = "Change_Dummy";
				}
			}
		}

		protected WebForms Form1_GetCurrent(string pAction)
		{
			if (pAction == "Insert")
				return new WebForms();
			if (FormWebForms.DataKey.Values.Count == 0)
				return null;
			
			// Assumes the data key holds an int.
			int key = (int)FormWebForms.DataKey[0];
			
			WebForms aWebForms = _webFormsFactory.Fetch(key);
			return aWebForms;
		}
		
		protected void Form1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _webFormsFactory;
			
		}
		
		protected void Form1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
		    // In Insert or Change_Dummy the factory's Dummy method is used with the in-memory
		    // object, so unsaved values are shown rather than stored data.
		    if (Form1_Action == "Insert" || Form1_Action == "Change_Dummy")
			{
				ObjectDataSource1.SelectMethod = "Dummy";
				pEventArgs.InputParameters.Clear();
				pEventArgs.InputParameters.Add("pWebForms", WebFormsForm1);
			}
		}
		
		protected void Form1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{	
			if (_form1IsRefreshing)
			{
				pEventArgs.Cancel = true;
			}	
			else
			{
				if (!_webFormsForm1.IsValid)
					throw new ArgumentException("The Object is not valid.");

				pEventArgs.InputParameters.Clear();
				pEventArgs.InputParameters.Add("pWebForms", _webFormsForm1);
				// Only Insert changes the method; every other action keeps the UpdateMethod set on
				// the data source.
				switch (Form1_Action)
				{
					case ("Insert"):
						ObjectDataSource1.UpdateMethod = "Insert";
						break;
				}
			}
		}

		protected void Form1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{	
			// The property access loads the object when needed, so the field passed below is
			// filled.
			if (WebFormsForm1 == null)
				throw new Exception("Error: Object to delete is null.");

			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebForms", _webFormsForm1);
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
				// Navigation finishes only after a successful commit; a commit failure leaves the
				// user on the page with the error shown.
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
		/// Each assignment failure is reported per property and the loop goes on, so one bad value
		/// does not stop the others; e.g. text in an integer property yields a mismatch message for
		/// that key.
		/// </summary>
		private void Form1_Refresh(IOrderedDictionary pDictionary)
		{
			foreach (string key in pDictionary.Keys)
			{	
				if (key == "FormId")
				{
					continue;
				}
				else
				{
					try
					{	
						WebUtils.SetValue(WebFormsForm1, key, pDictionary[key]);
					}
					catch (Exception e)
					{
						ShowError("There was a datatype mismatch error for the Property " + key + " could not assign value =" + pDictionary[key] + ". Error Detail:" + e.Message);
					}
				}
			}

			// Validation is skipped during the refresh pass so partially entered data does not
			// raise errors on each postback.
			if (!_form1IsRefreshing)
			{
				Validate();
			}
			FormWebForms.DataBind();
			// Rebinding can bring back hidden fields, so the current action's visibility and mode
			// are applied again.
			FormWebForms_ActionChanged(Form1_Action);
		}


		protected virtual bool Form1_Transaction()
		{
			
				ITransaction CurrentTransaction = _webFormsFactory.GetCurrentTransaction();
																															
				// Requires an active transaction from the factory; a missing or already committed
				// one throws instead of returning false.
				if(CurrentTransaction == null)
					throw new Exception("Transaction is null");
				if(CurrentTransaction.IsActive == false)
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

		private List<Error> Form1_PageValidate(object pSender, EventArgs pEventArgs)
		{
			// Uses the field, not the property, so validation never triggers a load.
			if (_webFormsForm1 != null)
			{
				return _webFormsForm1.Validate();
			}
			else
			{
				return new List<Error>();
			}
		}

		protected DataControlField Form1_GetProperty(string pHeaderText)
		{
			if (string.IsNullOrEmpty(pHeaderText))
				throw new ArgumentNullException("pHeaderText");
			
			string h;
			foreach (DataControlField f in FormWebForms.Fields)
			{
				// Spaces are removed from header text before comparing, so a header "Form Id"
				// matches "FormId"; returns null when nothing matches.
				h = f.HeaderText.Replace(" ", string.Empty);
				if (h == pHeaderText)
					return f;
			}
			return null;
		}

		
	
		private void FormWebForms_ActionChanged(string pNewAction)
		{
			// All fields are made visible first so a field hidden for a previous action does not
			// stay hidden.
			foreach (DataControlField d in FormWebForms.Fields)
			{
				d.Visible = true;
			}
			switch (pNewAction)
			{
				// The edit-type cases expect a field whose header reads FormId once spaces are
				// removed.
				case ("Insert"):
					FormWebForms.ChangeMode(DetailsViewMode.Edit);
					Form1_GetProperty("FormId").Visible = false;
					break;
				case ("Change_Dummy"):
					FormWebForms.ChangeMode(DetailsViewMode.Edit);
					Form1_GetProperty("FormId").Visible = false;
					break;
				case ("Change"):
					FormWebForms.ChangeMode(DetailsViewMode.Edit);
					Form1_GetProperty("FormId").Visible = false;
					break;
				case ("Delete"):
					break;
				case ("View"):
					FormWebForms.ChangeMode(DetailsViewMode.ReadOnly);
					break;
				case ("Browse"):
					break;
				default:
					throw new Exception("Action not supported :" + pNewAction);
			}
		}

		protected void FormWebForms_PreRender(object pSender, EventArgs pEventArgs)
		{
			// Only postbacks carry posted values to pull into the object.
			if(IsPostBack)
			{
				Form1_Refresh();
			}
		}		
		
	}
}
