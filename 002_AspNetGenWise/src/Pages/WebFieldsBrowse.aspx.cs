using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;
using GenWise.Web.Controls;
using CrystalDecisions.Shared;

namespace AspNet_GenWise.Pages
{
/// <summary>
/// Browse page class that provides Insert, Search, and Grid component for the WebFields business class.
/// </summary>
public class WebFieldsBrowse: System.Web.UI.Page, IPageValidation { 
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
	private WebFields _webFieldsBrowse1;
	private bool _browse1ValueMismatch = false;
	private WebFieldsFactory _webFieldsFactory = new WebFieldsFactory(SessionScope.FactoryScope); 
		/// <summary>
		///  This Create properties will return null if there is no selectedIndex in the Grid
		/// Or will return the dataBinded instance of the WebFields
		/// </summary>
		/// <value>return value will be WebFields object according the status of the DataObject</value>
		public WebFields WebFieldsBrowse1
		{
			get
			{ 
				// The cached object is discarded whenever no row is selected, even one set
				// directly by Browse1_RowDeleting. With a row selected, the first read fetches
				// that row and later reads within the request reuse it.
				if (Browse1.SelectedIndex < 0)
				{
					_webFieldsBrowse1 = null;
				}
				else if ( _webFieldsBrowse1 == null)
				{
					_webFieldsBrowse1 = this.Browse1_GetCurrent("Select",Browse1.SelectedIndex);
				}
				return _webFieldsBrowse1;
			}
		}
        
		/// <summary>
		/// This method handles the OnLoad events, what needs to be done during
		/// a post back of a page and what needs to be done when(any post back) a page loads.
		/// </summary>
		/// <param name="pSender">The sender object of the Page</param>
		/// <param name="pEventArgs">EventArgs</param>
		protected void Page_Load(object pSender, EventArgs pEventArgs) 
		{           
		
			// Handler subscriptions are not kept between requests, so they are attached again on
			// every load, postbacks included.
			this.ObjectDataSource1.ObjectCreating += new System.Web.UI.WebControls.ObjectDataSourceObjectEventHandler(this.Browse1_ObjectCreating);
			this.ObjectDataSource1.Selecting += new System.Web.UI.WebControls.ObjectDataSourceSelectingEventHandler(this.Browse1_Selecting);
			this.ObjectDataSource1.Updating += new System.Web.UI.WebControls.ObjectDataSourceMethodEventHandler(this.Browse1_Updating);
			this.ObjectDataSource1.Deleting += new System.Web.UI.WebControls.ObjectDataSourceMethodEventHandler(this.Browse1_Deleting);
			this.ObjectDataSource1.Deleted += new System.Web.UI.WebControls.ObjectDataSourceStatusEventHandler(this.Browse1_Deleted);
			this.ObjectDataSource1.Updated += new System.Web.UI.WebControls.ObjectDataSourceStatusEventHandler(this.Browse1_Updated);
			this.PageValidate += new PageValidationEventHandler(Browse1_PageValidate);          
			// The default sort by RecordId is set only on the first load. After that the grid
			// keeps its own sort, which also chooses the search column in
			// Browse1_GetLocatorFilter.
			if(IsPostBack == false) 
			{
      			this.Browse1.Sort("RecordId", SortDirection.Ascending); 
			}
			// The page is always in Browse mode, so every grid column stays visible.
			Browse1_ActionChanged("Browse");
		}
  
		#region Page level validation
		/// <summary>
		/// This event is used to propagate all the validation delegates registered by diffferent validation methods.
		/// </summary>
		private event PageValidationEventHandler _pageValidate;
  
		/// <summary>
		/// Add (+=) or remove (-=) event handler for PageValidate event. This event will be 
		/// fired when validating at the page level and the object level.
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
  
		/// <summary>
		/// This method will delegate and collect all the errors occured in various methods registered for
		/// validation. Those methods were registered with PageValidate event.
		/// </summary>
		/// <returns>Returns a collection of Error objects.</returns>
		protected List<Error> OnPageValidate() 
		{
			List<Error> vErrors = new List<Error>();
    
			if(_pageValidate != null)
			{
				// Each handler is invoked on its own because invoking the multicast delegate
				// directly would return only the last handler's list. This way every handler's
				// errors are collected.
				foreach(PageValidationEventHandler mToInvoke in _pageValidate.GetInvocationList())
				{
					List<Error> list = mToInvoke(this, EventArgs.Empty);
					if (list != null && list.Count > 0)
					{
						vErrors.AddRange(list);
					}
				}
			}
    
			return vErrors;
		}
  
		/// <summary>
		/// Validates the page and the current WebFields object.
		/// </summary>
		public override void Validate()
		{
			// Errors from earlier validation are cleared before this pass adds new ones.
			ValidationSummary1.Initialize();
      
			// validate page
			base.Validate();
    
			// validate object
			List<Error> vErrors = OnPageValidate();
			foreach(Error error in vErrors)
			{
				ShowError(error.ErrorMessage);
			}
		}
  
		/// <summary>
		/// This method will receive the error text and pass it to the validation summary.
		/// </summary>
		/// <param name="pErrorText">Error text as string.</param>
		public void ShowError(string pErrorText)
		{
			// An empty text is rejected just like null.
			if (pErrorText == null || pErrorText == "") throw new ArgumentNullException("pErrorText");
			this.ValidationSummary1.AddErrorMessage(pErrorText);
		}
		#endregion
  
		/// <summary>
		/// Refresh page according the given Dictionary.
		/// </summary>
		/// <param name="pDictionary">Dictionary value to be passed to the refresh method.</param>
		private void Browse1_Refresh(IOrderedDictionary pDictionary)
		{
			List<string> vMismatches = new List<string>();
			foreach (string pKey in pDictionary.Keys)   
			{
				if (pKey == "RecordId") 
				{
					// do nothing this value comes from backend
				}
				else
				{    
					try
					{
						WebUtils.SetValue(this.WebFieldsBrowse1, pKey, pDictionary[pKey]);
					}
					catch (Exception ex)
					{
						// One bad value is reported and the loop continues, so every mismatched
						// property is listed in a single pass.
						vMismatches.Add("There was a datatype mismatch error for the Property " + pKey + " could not assign value =" + pDictionary[pKey] + ". Error Detail:" + ex.Message);
					}
				}  
			}
			//Validate the entire form.
			this.Validate();
			foreach (string vMismatch in vMismatches)
			{
				this.ShowError(vMismatch);
			}
			_browse1ValueMismatch = vMismatches.Count > 0;
			Browse1.DataBind();
		}
		#region Event Handlers
  
		#region Gridview Event Handlers
		/// <summary>
		/// This Event is used when the Grid is is in edit mode and the update event.
		/// </summary>
		/// <param name="pSender">The sender object for Rowupdating event.</param>
		/// <param name="pEventArgs">The EventArgs for the Rowupdating event.</param>
		/// <returns>void method</returns>
		protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
		{
			// The edited row must be selected before Browse1_Refresh, since Refresh writes the new
			// values through WebFieldsBrowse1, which fetches the selected row.
			Browse1.SelectedIndex = pEventArgs.RowIndex;
			Browse1_Refresh(pEventArgs.NewValues);

			// Cancelling here keeps the ObjectDataSource from calling Browse1_Updating, which
			// throws on an invalid object.
			if (_webFieldsBrowse1.IsValid == false || _browse1ValueMismatch)
			{
				pEventArgs.Cancel = true;
			}
		}
  
		/// <summary>
		/// The RowDeleting Event will be handled by this method.
		/// </summary>
		/// <param name="pSender">The sender object for RowDeleting event.</param>
		/// <param name="pEventArgs">The EventArgs for the RowDeleting event.</param>
		/// <returns>void method</returns>
		protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs) 
		{
			// The row is fetched by the grid's own row index, not through the selection, so
			// Refresh and Browse1_Deleting work on the row being deleted.
			_webFieldsBrowse1 = this.Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
			Browse1_Refresh(pEventArgs.Values);
		}
/// <summary>
/// User defined RowCommand for action invocations in the gridview.
/// </summary>
/// <param name="pSender">The sender object for the RowCommand event.</param>
/// <param name="pEventArgs">The EventArgs for the RowCommand event.</param>
/// <returns>void method</returns>
protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
{
String vForwardUrl;
if (pEventArgs.CommandName == "Change") 
{
 // The current URL is recorded before leaving so that the navigation history includes this page.
 // The command argument is used as the redirect target as is.
 NavigationManager.Current.Add(Request.Url.ToString());
 vForwardUrl = pEventArgs.CommandArgument.ToString();
// Response.Redirect with one argument ends the response, so the command checks below do not run
// for this command.
Response.Redirect(vForwardUrl);
} 
if (pEventArgs.CommandName == "Delete") 
{
}  
if (pEventArgs.CommandName == "View" ) 
{
NavigationManager.Current.Add(Request.Url.ToString());
vForwardUrl = pEventArgs.CommandArgument.ToString();
Response.Redirect(vForwardUrl);
}
if (pEventArgs.CommandName == "Select")
{
}
}

		/// <summary>
		/// This method handles the RowDataBound event of the gridview. This method writes codes for 
		/// Disabling reference Property controls on datarow and also writes codes to make visible sorting icon next to header.
		/// </summary>
		/// <param name="pSender">Sender object for the RowDataBound event.</param>
		/// <param name="pEventArgs">Event arguments to the RowDataBound event.</param>
		protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
		{
			if (pEventArgs.Row.RowType == DataControlRowType.Header) 
			{
				// The header gets no sort icon while the grid is unsorted.
				if (string.IsNullOrEmpty(((GridView)pSender).SortExpression)) return;

				// The index is negative when the sort expression matches no grid column. In that
				// case no icon is added.
				int vCellIndex =  WebUtils.FindColumnIndex((GridView)pSender, ((GridView)pSender).SortExpression);         
             
				// Showing sort button reflecting sorting direction.
				if (vCellIndex < 0) return;
				Image Image1 = new Image();
				if (((GridView)pSender).SortDirection == SortDirection.Ascending)
				{
					Image1.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
				}
				else
				{
					Image1.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
				}
			 
				pEventArgs.Row.Cells[vCellIndex].Controls.Add(Image1);
			}
		 
			if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
			{
				// A control missing from the row's template is skipped rather than failing.
				WebControl tempWebControl = pEventArgs.Row.FindControl("FormId_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FilePreFix_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FilePreFix_ReqVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FieldName_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FieldName_ReqVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FieldOrder_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FieldLabel_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("Required_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

				tempWebControl = pEventArgs.Row.FindControl("FieldTip_DTypeVal1") as WebControl;
				if (tempWebControl != null) tempWebControl.Enabled = false;

			} 
		}

		/// <summary>
		/// This method will be called when a gridview column will be sorted. This method will sort the gridview column according to the column sorted.
		/// </summary>
		/// <param name="pSender">The sender sortable object.</param>
		/// <param name="pEventArgs">A GridViewSortEvent argument for the sorting event.</param>
		protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs) 
		{
			WebUtils.SortExpressionTransformer(pEventArgs);
			// The search text is read against the sort column, so it is cleared when the sort
			// changes. Otherwise old text could be parsed against a column of a different type.
			this.SearchText1.Text = "";
		}
		#endregion
  
		#region ObjectDataSource Event Handlers
		/// <summary>
		/// This method will return the filters that has been set in the search criteria.
		/// </summary>
		/// <returns>Collection of the NHibernate Criterion for the selection criteria.</returns>
		public List<ICriterion> Browse1_GetFilters()
		{
			List<ICriterion> vCritList = new List<ICriterion>();
			ICriterion vSearchFilter = Browse1_GetLocatorFilter();
			if (vSearchFilter != null)
			{
				vCritList.Add(vSearchFilter);
			}
			return vCritList;
		}
  
		/// <summary>
		/// Returns the NHibernate criteria for the selection from the database.
		/// </summary>
		/// <returns>Instance of the NHibernate Criteria interface.</returns>
		public ICriteria Browse1_GetCriteria()
		{
			ICriteria vCrit = _webFieldsFactory.GetBasicCriteria();

		 
			//Left join to the parent form.
			vCrit.CreateCriteria("WebForms", "WebForms", NHibernate.SqlCommand.JoinType.LeftOuterJoin);

			//Add filters retrieved from the user inputs to the criteria.
			foreach(ICriterion vCriteria in Browse1_GetFilters())
			{
				vCrit.Add(vCriteria);
			}
			return vCrit;
		}
  
		/// <summary>
		/// This method returns a new instance of WebFields class based on the given action and index.
		/// </summary>
		/// <param name="pAction">Name of the action (Insert, Change, Delete, View, etc) as maintained in this page.</param>
		/// <param name="pIndex">SelectedIndex of the Grid</param>
		/// <returns>Returns the current object.</returns>
		protected WebFields Browse1_GetCurrent(string pAction, int pIndex)
		{
			// Insert gets a new unsaved object and never touches the grid keys.
			if (pAction == "Insert") return new WebFields();
    
			// An index at or past the number of data keys yields null instead of throwing.
			if (Browse1.DataKeys.Count <= pIndex )
			{
				return null;
			}
			else
			{ 
				// The first data key of the row is taken as the integer record id.
				int vRecordId =   (int)Browse1.DataKeys[pIndex][0];
				WebFields vWebFields = (WebFields)_webFieldsFactory.Fetch(vRecordId);
				return vWebFields;
			}
		}
 
		#region ObjectDataSource page event handlers
		/// <summary>
		/// This method handles the ObjectCreating event of the ObjectDataSource control.
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">A ObjectDataSourceEventArgs that contains data related the event.</param>
		protected void Browse1_ObjectCreating(object pSender, System.Web.UI.WebControls.ObjectDataSourceEventArgs pEventArgs)
		{
			// The page's own factory is handed to the data source, so its update and delete calls
			// run in the transaction that Browse1_Transaction later takes from this factory and
			// commits.
			pEventArgs.ObjectInstance = _webFieldsFactory;
		}
   
		/// <summary>
		/// This method handles the Selecting event of the ObjectDataSource control. 
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">A ObjectDataSourceSelectingEventArgs that contains data related the event.</param>
		protected void Browse1_Selecting(object pSender, System.Web.UI.WebControls.ObjectDataSourceSelectingEventArgs pEventArgs )
		{
			// The row-count call is made without a sort, so the sort parameter is removed for it.
			// The criteria are still supplied to both the count and the page fetch, so both see
			// the same search filter.
			if (pEventArgs.ExecutingSelectCount == true)
			{
				pEventArgs.InputParameters.Remove("pSortExpression");
			}
			// The criteria are rebuilt on every select, so a changed search text or sort column
			// takes effect on the next bind.
			pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
		}
		#endregion
  
		#region ObjectDataSource object event handlers
		/// <summary>
		/// This method handles the Updating event of the ObjectDataSource control. 
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">A ObjectDataSourceMethodEventArgs that contains data related the event.</param>
		protected void Browse1_Updating(object pSender, System.Web.UI.WebControls.ObjectDataSourceMethodEventArgs pEventArgs)
		{

			if (_webFieldsBrowse1.IsValid == false) throw new ArgumentException("The Object is not valid.");
			// The grid's column values are dropped, so the data method receives only the entity
			// that Browse1_Refresh already filled and validated.
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebFields", _webFieldsBrowse1);
		}
 
		/// <summary>
		/// This method handles the Deleting event of the datasource control. 
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">A ObjectDataSourceMethodEventArgs that contains data related the event.</param>
		protected void Browse1_Deleting(object pSender, System.Web.UI.WebControls.ObjectDataSourceMethodEventArgs pEventArgs)
		{
			if (_webFieldsBrowse1 == null) throw new System.Exception("Error: Object to delete is null.");
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebFields", _webFieldsBrowse1);
		}
  
		/// <summary>
		/// This method handles the Exception from the Deleted event of the Datasource object if any exception occures.
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs"> A ObjectDataSourceMethodEventArgs that contains data related the event.</param>
		protected void Browse1_Deleted(object pSender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null)
			{
				// The ObjectDataSource reaches the factory through reflection, so the real cause
				// is the innermost exception. Marking the exception handled keeps it from
				// propagating, and the message goes to the validation summary instead.
				this.ShowError(pEventArgs.Exception.GetBaseException().Message);
				pEventArgs.ExceptionHandled = true;
			}      
			else
			{     
				// The commit runs only after the data method finished without an exception. A
				// commit failure is reported by Browse1_Transaction itself.
				if(Browse1_Transaction() == true)
				{ }
			}
		}

		/// <summary>
		/// This method handles the Exception from the Updated event of the datasource object if any exception occurs.
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">A ObjectDataSourceStatusEventArgs that contains data related to the event.</param>
		protected void Browse1_Updated(object pSender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null)
			{
				this.ShowError(pEventArgs.Exception.GetBaseException().Message);
				pEventArgs.ExceptionHandled = true;
			}
			else
			{
				if(Browse1_Transaction() == true)
				{ }
			} 
		}

		/// <summary>
		/// This method commits the transaction
		/// </summary>
		/// <returns>A bool indicating whether transaction was successful or not.</returns>
		protected virtual bool Browse1_Transaction()
		{
			// There must be an open transaction that nothing has committed yet. Both a missing
			// transaction and an already committed one throw rather than being skipped.
			ITransaction trans = _webFieldsFactory.GetCurrentTransaction();
			if (trans == null) throw new System.Exception("Transaction is null");    
			if (!trans.IsActive) throw new System.Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");    
    
			try
			{
				SessionFactory.CommitTransaction();
				return true;
			}
			catch(Exception ex)
			{
				// A commit failure is shown to the user and turned into false instead of being
				// rethrown.
				this.ShowError(ex.GetBaseException().Message);
				return false;
			}
		}
		#endregion
		#endregion
#pragma warning disable 0169
  
		/// <summary>
		/// This event handler validates the current WebFields object if there is one.
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">EventArgs.</param>
		/// <returns></returns>
		private List<Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
		{
			if (_webFieldsBrowse1 != null) 
			{
				return _webFieldsBrowse1.Validate();
			} 
			else 
			{
				// return empty
				return new List<Error>();
			} 
		}

		/// <summary>
		/// This method returns a data field object given a header text.
		/// </summary>
		/// <param name="pHeaderText">Header part of the datacontrol field.</param>
		/// <returns>DataControlField object.</returns>
		protected DataControlField Browse1_GetProperty(string pHeaderText) 
		{
			if (pHeaderText == null || pHeaderText == "") throw new ArgumentNullException("pHeaderText");
			
			foreach(DataControlField field in Browse1.Columns)
			{
				// Spaces in the header are ignored, so a header "Field Name" matches "FieldName".
				// The method returns null when no header matches.
				string colHeader = field.HeaderText.Replace(" ","");
				if(colHeader == pHeaderText) return field;
			}
			return null;
		}

		/// <summary>
		/// This method generates page display according to the changed action mode.This method mainly sets the visible 
		/// properties of the grid columns based on the new action mode.
		/// </summary>
		/// <param name="pNewAction">Parameter "pNewAction" is the new action mode of the current business object.</param>
		private void Browse1_ActionChanged(string pNewAction)
		{
			//Make all the columns visible by default.
			foreach(DataControlField field in Browse1.Columns)
			{
				field.Visible = true;
			}
		 
			// Insert, Change, Delete and View all hide the same data columns, and "Change_Dummy"
			// behaves like Change. Any other name except Browse throws.
			switch(pNewAction)
			{
				case "Insert" :
					//Make the select button column visible only in the browse page
					this.Browse1_GetProperty("RecordId").Visible = false;
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FilePreFix").Visible = false;
					this.Browse1_GetProperty("FieldName").Visible = false;
					this.Browse1_GetProperty("FieldOrder").Visible = false;
					this.Browse1_GetProperty("FieldLabel").Visible = false;
					this.Browse1_GetProperty("Required").Visible = false;
					this.Browse1_GetProperty("FieldTip").Visible = false;
					this.Browse1_GetProperty("WebFormsFormName").Visible = false;
					this.Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "Change_Dummy" :
				case "Change" :   
					//Make the select button column visible only in the browse page
					this.Browse1_GetProperty("RecordId").Visible = false;
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FilePreFix").Visible = false;
					this.Browse1_GetProperty("FieldName").Visible = false;
					this.Browse1_GetProperty("FieldOrder").Visible = false;
					this.Browse1_GetProperty("FieldLabel").Visible = false;
					this.Browse1_GetProperty("Required").Visible = false;
					this.Browse1_GetProperty("FieldTip").Visible = false;
					this.Browse1_GetProperty("WebFormsFormName").Visible = false;
					this.Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "Delete" : 
					//Make the select button column visible only in the browse page
					this.Browse1_GetProperty("RecordId").Visible = false;
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FilePreFix").Visible = false;
					this.Browse1_GetProperty("FieldName").Visible = false;
					this.Browse1_GetProperty("FieldOrder").Visible = false;
					this.Browse1_GetProperty("FieldLabel").Visible = false;
					this.Browse1_GetProperty("Required").Visible = false;
					this.Browse1_GetProperty("FieldTip").Visible = false;
					this.Browse1_GetProperty("WebFormsFormName").Visible = false;
					this.Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "View" :
					//Make the select button column visible only in the browse page
					this.Browse1_GetProperty("RecordId").Visible = false;
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FilePreFix").Visible = false;
					this.Browse1_GetProperty("FieldName").Visible = false;
					this.Browse1_GetProperty("FieldOrder").Visible = false;
					this.Browse1_GetProperty("FieldLabel").Visible = false;
					this.Browse1_GetProperty("Required").Visible = false;
					this.Browse1_GetProperty("FieldTip").Visible = false;
					this.Browse1_GetProperty("WebFormsFormName").Visible = false;
					this.Browse1_GetProperty("WebFormsCasePlanCode").Visible = false;
					break;
				case "Browse" :
					break;
				default :
					throw new Exception("Action not supported :" + pNewAction);
			}
		}
		#endregion

		/// <summary>
		/// Handles the prerender event of the grid and rebinds it on postback.
		/// </summary>
		/// <param name="pSender">Sender object.</param>
		/// <param name="pEventArgs">EventArgs.</param>
		protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
		{
			// Rebinding on every postback lets the grid show the effect of this request's search,
			// update, delete or sort.
			if(IsPostBack == true)
			{             //Rebind the bindable components.
				Browse1.DataBind();
			}
		}

		#region Locator
		/// <summary>
		/// This method will create the search criteria based on which property was selected and what value was given by the user.
		/// </summary>
		/// <returns>Returns Nhibernate.Expression.ICriterion based on the Search Label value and Search Text box value.</returns>
		public ICriterion Browse1_GetLocatorFilter()
		{
			// Create filter only if Sort Expression was choosen and some search text was provided.
			string vLocatorPropName = Browse1.SortExpression;
			ICriterion vLocatorFilter = null;

			// An empty search text means no filter, so every row is listed.
			if (String.IsNullOrEmpty(SearchText1.Text)) return vLocatorFilter;
			try
			{
				switch(vLocatorPropName)
				{
					case "RecordId" :
						// Numeric columns need the whole text to parse as an integer for an exact
						// match. For example, "12" finds only RecordId 12.
						vLocatorFilter = Restrictions.Eq("RecordId", int.Parse(SearchText1.Text));
						break;
					case "FormId" :
						vLocatorFilter = Restrictions.Eq("FormId", int.Parse(SearchText1.Text));
						break;
					case "FilePreFix" :
						// Text columns match case-insensitively anywhere in the value. For
						// example, "tip" finds both "ToolTip" and "TIPS".
						vLocatorFilter = new LikeExpression("FilePreFix", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "FieldName" :
						vLocatorFilter = new LikeExpression("FieldName", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "FieldOrder" :
						vLocatorFilter = Restrictions.Eq("FieldOrder", int.Parse(SearchText1.Text));
						break;
					case "FieldLabel" :
						vLocatorFilter = new LikeExpression("FieldLabel", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Required" :
						vLocatorFilter = new LikeExpression("Required", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "FieldTip" :
						vLocatorFilter = new LikeExpression("FieldTip", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					// This name relies on the "WebForms" alias from the left join in
					// Browse1_GetCriteria. Fields without a parent form still appear unfiltered
					// but can never match here.
					case "WebForms.FormName" :
						vLocatorFilter = new LikeExpression("WebForms.FormName", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "WebForms.CasePlanCode" :
						vLocatorFilter = new LikeExpression("WebForms.CasePlanCode", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					// A sort column with no case here gives no filter, and the search text is
					// ignored.
					default :
						vLocatorFilter = null;
						break;
				}
			}
			catch (FormatException)
			{
           
				// A failed parse clears the text and returns no filter, so the grid falls back to
				// the unfiltered list.
				ShowError("The Search content was not correct (did not match the Property's type).");
				SearchText1.Text = "";
			}
			catch (OverflowException)
			{
				ShowError("The Search content was not correct (did not match the Property's type).");
				SearchText1.Text = "";
			}

			return vLocatorFilter; 
		}
   
		/// <summary>
		/// This method will handle the locatoButton click event. This method will invoke gridview control's DataBind() method.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
		{
			Browse1.DataBind();
		}

		#endregion
 
		/// <summary>
		/// This method handles the 'Insert' button command event. This method will redirect page to the 'Insert' form
		/// with necessary paramenters (url string) for the form.
		/// </summary>
		/// <param name="pSender">Sender object of the sender buttton.</param>
		/// <param name="pE">CommandEventArgs containing command name and command argument.</param>
		protected void BtnInsert1_Command(object pSender, CommandEventArgs pE)
		{
			if (pE.CommandName == "Insert")
			{
				NavigationManager.Current.Add(this.Request.Url.ToString());
				String vForwardUrl = "WebFieldsForm.aspx?Form1_Action=Insert";
				Response.Redirect(vForwardUrl);
			}
		}
   
		#region Method that return the URI string
		protected string Browse1_GetFormURL_Change(WebFields pWebFields)
		{
			if (pWebFields == null) throw new ArgumentNullException("pWebFields");
			string vForwardUrl = "WebFieldsForm.aspx?Form1_Action=Change";

			// The id is URL-encoded before it is added to the query string that WebFieldsForm.aspx
			// reads.
			vForwardUrl += "&Form1_RecordId=" + HttpUtility.UrlEncodeUnicode(pWebFields.RecordId.ToString());
			return vForwardUrl;
		}
		protected string Browse1_GetFormURL_View(WebFields pWebFields)
		{
			if (pWebFields == null) throw new ArgumentNullException("pWebFields");
			string vForwardUrl = "WebFieldsForm.aspx?Form1_Action=View";

			vForwardUrl += "&Form1_RecordId=" + HttpUtility.UrlEncodeUnicode(pWebFields.RecordId.ToString());
			return vForwardUrl;
		}
		#endregion

		#region method that returns the value of the property
		public string Browse1_GetWebFields_WebForms_FormName(WebFields pDataItem)
		{
			// The grid shows the literal "(NULL)" when the row, its parent form or the form's name
			// is missing.
			if (pDataItem == null) return "(NULL)";
			if (pDataItem.WebForms == null) return "(NULL)";
			if (pDataItem.WebForms.FormName == null) return "(NULL)";
			return pDataItem.WebForms.FormName;
		}
		public string Browse1_GetWebFields_WebForms_CasePlanCode(WebFields pDataItem)
		{
			if (pDataItem == null) return "(NULL)";
			if (pDataItem.WebForms == null) return "(NULL)";
			if (pDataItem.WebForms.CasePlanCode == null) return "(NULL)";
			return pDataItem.WebForms.CasePlanCode;
		}
		#endregion
  
		protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
		{
		}
	}
}
