using System;
using System.Data;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using DrameMex;
using GenWise.Web.Controls;
using NHibernate;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages
{
	/// <summary>
	/// This class is the WebForm class for SystemUserDefinedFieldsBrowse in project ZenvoZo 
	/// </summary>
	public class SystemUserDefinedFieldsBrowse : System.Web.UI.Page, IPageValidation
	{
		protected System.Web.UI.ScriptManager scriptManager1;
		protected System.Web.UI.WebControls.Label SearchLabel1;
		protected System.Web.UI.WebControls.TextBox SearchText1;
		protected System.Web.UI.WebControls.Button SearchBtn1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.GridView Browse1;
		protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
		protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;

		/// <summary>
		/// One factory per page instance, scoped to the request session; it is handed to
		/// ObjectDataSource1 as the data object, so selects, updates and deletes all share its
		/// session and transaction.
		/// </summary>
		SystemUserDefinedFieldsFactory _systemUserDefinedFieldsFactory = new SystemUserDefinedFieldsFactory(SessionScope.FactoryScope);
		
		private event PageValidationEventHandler _pageValidate;

		/// <summary>
		/// Raised when the page is validated; each handler returns its list of errors.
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
		/// Cached BO for the selected or edited row. Row handlers set it directly, and the getter
		/// reuses it while a row stays selected, so edits applied by Browse1_Refresh survive until
		/// Updating hands it on.
		/// </summary>
		private SystemUserDefinedFields _systemUserDefinedFieldsBrowse1 = null;
		private bool _browse1ValueMismatch = false;
		public SystemUserDefinedFields SystemUserDefinedFieldsBrowse1
		{
			get
			{
				// With no selected row the cache is dropped, so a stale object never leaks into a
				// later request step.
				if (Browse1.SelectedIndex < 0)
				{
					_systemUserDefinedFieldsBrowse1 = null;
				}
				else if (_systemUserDefinedFieldsBrowse1 == null)
				{
				    /*
				     * NOTE: The controls might not be bound correctly during this call
				     * Read the sequence of EVENT execution in table 24-2 IN ( 
				     *  Richter, Jeffrey. 2006. "CLR via C#, Second Edition." ISBN:0735621632 Microsoft Press
				     */
					_systemUserDefinedFieldsBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
				}
			    return _systemUserDefinedFieldsBrowse1; // the 'private' property has already updated in Update screen, so OK.
			}
		}

		/// <summary>
		/// Page Load event handing.
		/// </summary>
        /// During this event handling the objects like buttons don't know what has been clicked.
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param>
        protected void Page_Load(Object pSender, EventArgs pEventArgs)
		{
		    // These handlers are attached on every request, postbacks included, because event
		    // subscriptions are not kept in view state.
		    ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
		    ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
		    ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Browse1_Updating);
		    ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Browse1_Deleting);
		    ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Browse1_Deleted);
		    ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Browse1_Updated);

			// Subscribed on every load; OnPageValidate runs whatever is attached during this
			// request only.
			PageValidate += new PageValidationEventHandler(Browse1_PageValidate);
					
			// Only on the first request; on a postback the grid restores the user's chosen sort
			// from view state and must not be reset.
			if (!IsPostBack)
			{
			    /* 
			     * This bit is needed because the first time the Browse1 will not yet 
			     * be initialized. In that case, let the default sort be on the 
			     * Fileprefix Column. */
				Browse1.Sort ("Fileprefix", (SortDirection.Ascending));
			}
            										
			// Runs on every load, so all columns are made visible again each time before any
			// action-specific hiding.
			Browse1_ActionChanged("Browse");
		}


		/// <summary>
		/// Standard handing for Validate Event for the Page.
		/// </summary>
		/// <returns>the list of error messages, zero length list if there are none</returns>
		protected List<Error> OnPageValidate()
		{
			List<Error> errs = new List<Error>();
			if (_pageValidate != null)
			{
				// Each handler is invoked separately so that errors from every subscriber are
				// collected, rather than keeping only the last delegate's return value.
				PageValidationEventHandler EventHandlers = _pageValidate;
				foreach (PageValidationEventHandler EventHandler in EventHandlers.GetInvocationList()) 
				{
					List<Error> evterrs = EventHandler(this, EventArgs.Empty);
					// A null or empty list from a handler counts as no errors.
					if (evterrs != null && evterrs.Count > 0)
					{
						errs.AddRange(evterrs);
					}
				}
			}
			return errs;
		}

		/// <summary>
		/// Override of the default Validate() method for the browse.
		/// </summary>
		public override void Validate()
		{			
			// The summary is reset first so messages from an earlier pass on the same request are
			// not shown twice.
			ValidationSummary1.Initialize();
			base.Validate();
			List<Error> errs = OnPageValidate();

			// Only business-rule errors are reported here; standard validator results from
			// base.Validate stay on their own controls.
			if (errs.Count > 0)
			{
				ShowError(DrameMex.Error.ErrorsToString(errs));
			}		
		}


        /// <summary>
        /// Put the error message into validationsummary control.
        /// </summary>
        /// Also display the error message on Screen if there is a designated control.
        /// <param name="pErrorText">error message from exception code.</param>        
        public void ShowError(string pErrorText)
        {
			// Empty text is rejected, so callers must pass a real message.
			if(string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
        
            ValidationSummary1.AddErrorMessage (pErrorText);
        }


		/// <summary>
		/// This event handler is called for updating (in-place Edit) events on the object 's Browse screen.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_RowUpdating (object pSender, GridViewUpdateEventArgs pEventArgs)
		{	
			// Important Note:
			// Every asp:Textbox etc control after this command no longer contains new values from user.
			Browse1.SelectedIndex = pEventArgs.RowIndex;		
			// Browse1_Refresh reads the property getter, which fetches the row from the database
			// because SelectedIndex was just set. The user's new values are then copied onto that
			// fetched object.
			Browse1_Refresh(pEventArgs.NewValues);
			// Cancelling keeps the grid in edit mode with the errors shown, and Browse1_Updating
			// is never reached with an invalid object.
			if (_systemUserDefinedFieldsBrowse1.IsValid == false || _browse1ValueMismatch) 
			{
				pEventArgs.Cancel = true;
			}
		}

		/// <summary>
		/// This event handler is called for deleting events on the object's Browse screen.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_RowDeleting (object pSender, GridViewDeleteEventArgs pEventArgs)
		{
			// Important Note:
			// Every asp:Textbox etc control after this command no longer contains new values from user.
			_systemUserDefinedFieldsBrowse1 = Browse1_GetCurrent("Delete",pEventArgs.RowIndex); // Get from Database into BO
			// After Get... we lose the row index of grid view so we can't call code to set the selected row.			
			Browse1_Refresh(pEventArgs.Values);
		}

		/// <summary>
		/// This event handler is called for processing events generated by the Gridview's DataControlField
		/// commands. This method will allow a transition to a detail form like SystemUserDefinedFieldsForm
		/// of type Insert or Change or View, based on the selection.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_RowCommand (object pSender, GridViewCommandEventArgs pEventArgs)
		{
			string url;
			// Each redirect first records this page's URL, so NavigationManager.Finish on the
			// detail form can return here.
			if (pEventArgs.CommandName == "Insert") 
			{
				NavigationManager.Current.Add(Request.Url.ToString());
                url = "SystemUserDefinedFieldsForm.aspx?Action=Insert";
				Response.Redirect(url);
			}
			
			if (pEventArgs.CommandName == "Change") 
			{
				NavigationManager.Current.Add(Request.Url.ToString());
				// For Change and View, CommandArgument carries the full target URL, built in
				// markup with Browse1_GetFormURL_Change or Browse1_GetFormURL_View.
				url = pEventArgs.CommandArgument.ToString();
				Response.Redirect(url);
			}
			
			if (pEventArgs.CommandName == "Delete") 
			{
				// Don't need code here, buttons set to CommantName="Delete", designers set CommandName="Delete" in markup
			}
			
			if (pEventArgs.CommandName == "View") 
			{
				NavigationManager.Current.Add(Request.Url.ToString());
				url = pEventArgs.CommandArgument.ToString();
				Response.Redirect(url);
			}
			
		}

		/// <summary>
        /// Row Data Databound is triggered for every row of the GridView. This method is used
        /// to attach sorting functionality to the GridView.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
        protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {
            if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {
				// Adds an arrow image to the header cell of the sorted column. With no sort, or a
				// sort expression that matches no column, the header is left unchanged.
				string sortExpr = ((GridView)pSender).SortExpression;
				if (string.IsNullOrEmpty(sortExpr)) return;
				int colIndex = WebUtils.FindColumnIndex((pSender as GridView), sortExpr);
				if (colIndex < 0) return;
				Image img = new Image();
				if (((GridView)pSender).SortDirection == SortDirection.Ascending)
				{
					img.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
				}
				else
				{
					img.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
				}
				pEventArgs.Row.Cells[colIndex].Controls.Add(img);
            }

        // Validators inside data rows are switched off so they do not block postbacks from other
        // rows; values are checked server side through the BO's Validate instead.
        if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
                {
                WebControl browse1FILEPREFIXDTypeVal1 = pEventArgs.Row.FindControl("FILEPREFIX_DTypeVal1") as WebControl;
                if (browse1FILEPREFIXDTypeVal1 != null) browse1FILEPREFIXDTypeVal1.Enabled = false;
                WebControl browse1FileprefixReqVal1 = pEventArgs.Row.FindControl("Fileprefix_ReqVal1") as WebControl;
                if (browse1FileprefixReqVal1 != null) browse1FileprefixReqVal1.Enabled = false;
                WebControl browse1FIELDNAMEDTypeVal1 = pEventArgs.Row.FindControl("FIELDNAME_DTypeVal1") as WebControl;
                if (browse1FIELDNAMEDTypeVal1 != null) browse1FIELDNAMEDTypeVal1.Enabled = false;
                WebControl browse1FieldnameReqVal1 = pEventArgs.Row.FindControl("Fieldname_ReqVal1") as WebControl;
                if (browse1FieldnameReqVal1 != null) browse1FieldnameReqVal1.Enabled = false;
                }
        }

        /// <summary>
        /// Sort event is generated when a Column's heading is clicked to sort on.
        /// This method is used to clear the locator text provided by the user, if any.
        /// The GridView will automatically sort the data based on DB rows when it refreshes itself.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
		{
			// The locator filter is read against the current sort column, so search text typed for
			// the old column would be applied to the new one.
			SearchText1.Text = string.Empty;
		}

		/// <summary>
		/// This method is used to collect a list of filter criteria for the Browse1.
		/// This method returns a list of NHibernate expressions which will be executed by the 
		///  method Browse1_GetCriteria().
        /// </summary>
        /// <returns>list of filter criteria</returns>
		public List<ICriterion> Browse1_GetFilters()
		{		
			List<ICriterion> expressions = new List<ICriterion>();
			/* Locator Pattern*/

			ICriterion locatorFilter = GetBrowse1LocatorFilter();
			if (locatorFilter != null) 
			{
				expressions.Add(locatorFilter);
			}
			/* Locator Pattern*/

			return expressions;
		}
		/// <summary>
		/// This method returns NHibernate criteria that is used to fetch the Browse1 data.
        /// </summary>
        /// <returns>the criteria with the SystemFiles join and all filters added.</returns>		
		public NHibernate.ICriteria Browse1_GetCriteria()
		{
			ICriteria criteria = _systemUserDefinedFieldsFactory.GetBasicCriteria();
			// The left outer join keeps fields with no related SystemFiles row, and the
			// "SystemFiles" alias lets sort and locator expressions such as "SystemFiles.Prefix"
			// resolve.
			criteria.CreateCriteria("SystemFiles", "SystemFiles", NHibernate.SqlCommand.JoinType.LeftOuterJoin);
			foreach (ICriterion expression in Browse1_GetFilters())
			{
				criteria.Add(expression);
			}			
			return criteria;
		}
		/// <summary>
		/// This method returns the BO for a row of GridView Browse1, fetched by its keys through the ObjectFactory.
		/// </summary>
        /// <param name="pAction">the action requested; Insert returns a new instance.</param>
        /// <param name="pIndex">the GridView row index.</param>
        /// <returns>Returns an instance of the BO class requested.</returns>
        protected SystemUserDefinedFields Browse1_GetCurrent(String pAction, int pIndex)
		{
			if (pAction == "Insert") return new SystemUserDefinedFields();
			// DataKeys order must match the grid's DataKeyNames: index 0 is Fileprefix and index 1
			// is Fieldname, forming the composite key.
			string tmpFileprefix = ((string)Browse1.DataKeys[pIndex][0]);
			string tmpFieldname = ((string)Browse1.DataKeys[pIndex][1]);
			SystemUserDefinedFields tmpSystemUserDefinedFields = _systemUserDefinedFieldsFactory.Fetch(tmpFileprefix, tmpFieldname);
			return tmpSystemUserDefinedFields;
		}

		/// <summary>
		/// This event is generated when Dataquery ObjectDataSource1 asks for ObjectCreation.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _systemUserDefinedFieldsFactory;
		}

		/// <summary>
		/// This method is used to customize the fetching process for the GridView Browse1
		/// It overwrites input parameters to the ST Method that will be called.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			// The count query takes no sort parameter, so it is removed to let the count method
			// signature bind.
			if (pEventArgs.ExecutingSelectCount)
			{
				pEventArgs.InputParameters.Remove("pSortExpression");
			}
			// The criteria are rebuilt on every select, so the current locator text and sort
			// column always apply.
			pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
		}		

		/// <summary>
        /// Data Updating is triggered when the ObjectDataSource is about to send an Update request
        /// to the data tier. Here we catch the request and use our Original BO. This way a concurrency
        /// check can be performed to see if the data has been changed.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			// Relies on RowUpdating having loaded and filled the cached BO; the original
			// parameters from the grid are replaced by that object.
			if (_systemUserDefinedFieldsBrowse1.IsValid == false)
				throw new ArgumentException("The Object is not valid.");
			// Clear, then add only the BO, so the ObjectDataSource calls the overload that takes
			// the whole object.
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pSystemUserDefinedFields", _systemUserDefinedFieldsBrowse1);
		}

		/// <summary>
        /// Data Deleting is triggered when the ObjectDataSource is about to send an Delete request
        /// to the data tier. Here we catch the request and use our Original BO. This way a concurrency
        /// check can be performed to see if the data has been changed.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_Deleting (object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			// The BO is set in Browse1_RowDeleting; without it there is nothing to delete.
			if (_systemUserDefinedFieldsBrowse1 == null)
				throw new Exception ("Error: Object to delete is null.");
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pSystemUserDefinedFields", _systemUserDefinedFieldsBrowse1);
		}
	
		/// <summary>
        /// Browse1 is triggered after 
        /// it has deleted the data on the data tier. Here do error handling
        /// and perform ROS based changes.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_Deleted (object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null)
			{
				ShowError (pEventArgs.Exception.GetBaseException().Message);
				// Marking the exception handled keeps the page alive and shows the message in the
				// summary instead of an error page.
				pEventArgs.ExceptionHandled = true;
			}
			else
			{
				// Changes are committed only after a successful delete; a failed commit shows its
				// message on this page.
				Browse1_Transaction ();
			}
		}
	
		/// <summary>
        /// Browse1 is triggered after 
        /// it has updated the data on the data tier. Here do error handling
        /// and perform ROS based changes.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_Updated (object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null)
			{
				ShowError(pEventArgs.Exception.GetBaseException().Message);
				pEventArgs.ExceptionHandled = true;
			}
			else
			{
				Browse1_Transaction ();
			}
		}

		/// <summary>
        /// This method is used to pass the dictionary list values on to the setter methods
        /// of corresponding Dataquery in-place data edit.
        /// </summary>
        /// <param name="pDictionary">the dictionary of NEW values from user input.</param>
		private void Browse1_Refresh (IOrderedDictionary pDictionary)
		{
			List<string> mismatches = new List<string>();
			foreach (string key in pDictionary.Keys)
			{
			    // Key columns are skipped so the composite key of the fetched object is never
			    // overwritten from user input.
			    if (key == "FILEPREFIX")
		        {
			        continue; // skip the key columns
		        }

			    if (key == "FIELDNAME")
		        {
			        continue; // skip the key columns
		        }

				try
				{
					// A value that does not fit the property type is reported per key, and the
					// loop continues with the remaining values.
					WebUtils.SetValue(SystemUserDefinedFieldsBrowse1, key, ((IDictionary)pDictionary)[key]);
				}
				catch (Exception ex)
				{
					mismatches.Add("There was a datatype mismatch error for the Property " 
						+ key + " could not assign value =" + ((IDictionary)pDictionary)[key] + ". Error Detail:" + ex.Message);
				}
			}
			// Validation runs after all values are applied, so the BO's rules see the complete
			// edited state.
			Validate();
			foreach (string mismatch in mismatches)
			{
				ShowError(mismatch);
			}
			_browse1ValueMismatch = mismatches.Count > 0;
			Browse1.DataBind();
		}

		/// <summary>
		/// This method calls the Commit method of the current transaction.
		/// </summary>
        /// <returns>true if commit succeeded.</returns>
        protected virtual bool Browse1_Transaction()
        {
            NHibernate.ITransaction tx = _systemUserDefinedFieldsFactory.GetCurrentTransaction();
            if (tx == null) throw new Exception("Transaction is null");
            // Commit is expected exactly once, here, after the data source operation; a
            // transaction that is missing or already finished is a fatal error.
            if (!tx.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
			try
			{
				SessionFactory.CommitTransaction();
				return true;
			}
			catch (Exception ex)
			{
				ShowError(ex.GetBaseException().Message);
				return false;
			}
        }

		/// <summary>
		/// Perform Data Validations on the browse.
		/// Also set the Server-side validity flags.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		private List<Error> Browse1_PageValidate(Object pSender, EventArgs pEventArgs)
		{
			if (_systemUserDefinedFieldsBrowse1 != null)
			{
					return _systemUserDefinedFieldsBrowse1.Validate();
			}
			return new List<Error>();
		}


		/// <summary>
        /// This method is a utility method to assist the Browse.ascx usercontrol with
        ///  currently selected column/property of the GridView..
        /// </summary>
        /// <param name="pHeaderText">header of the column</param>
        /// <returns>the column whose header text, without spaces, matches; null if none does.</returns>        
        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {
			if(string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
            foreach (DataControlField c in Browse1.Columns)
            {
                // Spaces are removed from header text before comparing, so a header written as
                // "Field Name" matches "FieldName". Matching is case sensitive.
                string tmpHdrText = c.HeaderText.Replace(" ", string.Empty);
                if (tmpHdrText == pHeaderText) return c;
            }
            return null;
        }

		/// <summary>
		/// This method is call to hide/show the DataControlField given the action.
		/// </summary>
        /// <param name="pNewAction">Insert, Change, Delete, View or Browse</param>
		private void Browse1_ActionChanged (string pNewAction)
		{

			foreach (DataControlField c in Browse1.Columns)
			{
                c.Visible = true;
			}
			switch (pNewAction)
			{
				case "Insert": 
					break;
				case "Change_Dummy": // deliberate fallthrough
				case "Change":
                    // Key columns are hidden in Change mode; Browse1_GetProperty returns null for
                    // a missing header, which would throw here.
                    Browse1_GetProperty("FILEPREFIX").Visible = false;
                    Browse1_GetProperty("FIELDNAME").Visible = false;
					break;
				case "Delete": 
					break;
				case "View": 
					break;
				case "Browse":break;
			}
		}
		
		/// <summary>
		/// This event is generated before the <code>GridView</code> is rendered.
		/// We call the <code>Databind()</code> method here to properly prepare the rows for display.
        /// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void Browse1_PreRender(Object pSender, EventArgs pEventArgs)
		{
			// On postback the grid is rebound late, so changes made by event handlers (search,
			// update, delete) show in this response.
			if (IsPostBack) 
			{
				Browse1.DataBind();
			}
		}

		#region Locator Functions
		/// <summary>
		/// This method gets the criteria expression for the locator filter for the Browse1.
        /// This method also does data-type validation on Search Text fields.
		/// </summary>
        /// <returns>NHibernate criteria expression that will be used in the Browse1_GetCriteria method </returns>
		
		public ICriterion GetBrowse1LocatorFilter()
		{
			// Search text is matched against the column currently sorted on. With no sort, or an
			// unlisted column, no filter is applied.
			string tmpExpression = Browse1.SortExpression;
			ICriterion criterion = null;
			// Empty search text means no filter at all.
			if (string.IsNullOrEmpty(SearchText1.Text)) return criterion;
			try
			{
				switch (tmpExpression)
				{	
					case "Fileprefix":
						criterion = new NHibernate.Criterion.LikeExpression("Fileprefix", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Fieldname":
						criterion = new NHibernate.Criterion.LikeExpression("Fieldname", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Type":
						criterion = new NHibernate.Criterion.LikeExpression("Type", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Prompt":
						criterion = new NHibernate.Criterion.LikeExpression("Prompt", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Length":
						// Numeric columns need an exact value; for example "12" matches Length 12
						// only, while text columns match any substring regardless of case.
						criterion = Restrictions.Eq("Length", decimal.Parse(SearchText1.Text));
						break;
					case "Decmial":
						criterion = Restrictions.Eq("Decmial", decimal.Parse(SearchText1.Text));
						break;
					case "Format":
						criterion = new NHibernate.Criterion.LikeExpression("Format", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Initialvalue":
						criterion = new NHibernate.Criterion.LikeExpression("Initialvalue", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Calcinitialvalue":
						criterion = new NHibernate.Criterion.LikeExpression("Calcinitialvalue", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Overrideinitialvalue":
						criterion = new NHibernate.Criterion.LikeExpression("Overrideinitialvalue", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Required":
						criterion = new NHibernate.Criterion.LikeExpression("Required", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Validation":
						criterion = new NHibernate.Criterion.LikeExpression("Validation", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Low":
						criterion = Restrictions.Eq("Low", decimal.Parse(SearchText1.Text));
						break;
					case "High":
						criterion = Restrictions.Eq("High", decimal.Parse(SearchText1.Text));
						break;
					case "Systemfield":
						criterion = new NHibernate.Criterion.LikeExpression("Systemfield", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Top":
						criterion = Restrictions.Eq("Top", decimal.Parse(SearchText1.Text));
						break;
					case "Left":
						criterion = Restrictions.Eq("Left", decimal.Parse(SearchText1.Text));
						break;
					case "Height":
						criterion = Restrictions.Eq("Height", decimal.Parse(SearchText1.Text));
						break;
					case "Width":
						criterion = Restrictions.Eq("Width", decimal.Parse(SearchText1.Text));
						break;
					case "Font":
						criterion = new NHibernate.Criterion.LikeExpression("Font", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Visible":
						criterion = new NHibernate.Criterion.LikeExpression("Visible", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Enabled":
						criterion = new NHibernate.Criterion.LikeExpression("Enabled", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Readonly":
						criterion = new NHibernate.Criterion.LikeExpression("Readonly", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Multiline":
						criterion = new NHibernate.Criterion.LikeExpression("Multiline", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Actualname":
						criterion = new NHibernate.Criterion.LikeExpression("Actualname", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "Common":
						// Parsed as a byte, so input outside 0 to 255 is rejected as a format
						// error.
						criterion = Restrictions.Eq("Common", byte.Parse(SearchText1.Text));
						break;
					case "SystemFiles.Prefix":
						criterion = new NHibernate.Criterion.LikeExpression("SystemFiles.Prefix", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					case "SystemFiles.Actual_prefix":
						criterion = new NHibernate.Criterion.LikeExpression("SystemFiles.Actual_prefix", SearchText1.Text, MatchMode.Anywhere, null, true);
						break;
					default: 
						criterion = null;
						break;
				}
			}
			catch (FormatException)
			{
				// Bad input is cleared and no filter is applied, so the grid shows every row
				// instead of failing.
				ShowError("The Search content was not correct (did not match the Property's type).");
				SearchText1.Text = String.Empty;
			}
			catch (OverflowException)
			{
				ShowError("The Search content was not correct (did not match the Property's type).");
				SearchText1.Text = String.Empty;
			}
			return criterion;
		}
		#endregion
		
		/// <summary>
		/// This eventhandler is generated when SearchBtn1 is clicked.
        /// The Grid Browse1 is re-databound.
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 
		protected void SearchBtn1_Click(Object pSender, EventArgs pEventArgs)
		{
			Browse1.DataBind();
		}

		/// <summary>
        /// This method is used to create scriptURL for HyperLink Control named Change
        /// for form SystemUserDefinedFieldsForm
        /// </summary>
        /// <param name="pSystemUserDefinedFields">instance of SystemUserDefinedFields class</param>
        /// <returns>
        /// Returns the URL of the form SystemUserDefinedFieldsForm, passing the necessary HTTP Get parameters.
        /// </returns> 		
		protected string Browse1_GetFormURL_Change (SystemUserDefinedFields pSystemUserDefinedFields)
		{	
			if (pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
			string url = "SystemUserDefinedFieldsForm.aspx?Action=Change";
			// Key values are URL-encoded so characters such as '&' or spaces in a key cannot break
			// the query string.
			url += "&FILEPREFIX=" + System.Web.HttpUtility.UrlEncodeUnicode(pSystemUserDefinedFields.Fileprefix.ToString());
			url += "&FIELDNAME=" + System.Web.HttpUtility.UrlEncodeUnicode(pSystemUserDefinedFields.Fieldname.ToString());
            return url;
		}
		/// <summary>
		/// This method is used to create scriptURL for HyperLink Control named View
        /// for form SystemUserDefinedFieldsForm
		/// </summary>
        /// <param name="pSystemUserDefinedFields">instance of SystemUserDefinedFields class</param>
        /// <returns>
        /// Returns the URL of the form SystemUserDefinedFieldsForm, passing the necessary HTTP Get parameters.
        /// </returns>               
		protected string Browse1_GetFormURL_View (SystemUserDefinedFields pSystemUserDefinedFields)
		{	
			if (pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
			string url = "SystemUserDefinedFieldsForm.aspx?Action=View";
			url += "&FILEPREFIX=" + System.Web.HttpUtility.UrlEncodeUnicode(pSystemUserDefinedFields.Fileprefix.ToString());
			url += "&FIELDNAME=" + System.Web.HttpUtility.UrlEncodeUnicode(pSystemUserDefinedFields.Fieldname.ToString());
            return url;
		}
		
		/// <summary>
        /// This method checks if the nested Prefix instance is null or not
        /// If it is not null then it returns the actual Prefix instance value.
        /// </summary>
        /// <param name="pDataItem">Instance of the SystemUserDefinedFields.</param>
        /// <returns>Returns the Prefix instance value. Else returns "(NULL)".</returns>
		public string Browse1_GetSystemUserDefinedFields_SystemFiles_Prefix(SystemUserDefinedFields pDataItem)
		{
			// "(NULL)" is shown for a missing row, a missing joined file, or a null prefix, since
			// the left join can leave SystemFiles empty.
			if (pDataItem == null) return "(NULL)"; 
			else if (pDataItem.SystemFiles == null) return "(NULL)";
			else if (pDataItem.SystemFiles.Prefix == null) return "(NULL)";
			else return pDataItem.SystemFiles.Prefix;
		}
		/// <summary>
        /// This method checks if the nested Actual_prefix instance is null or not
        /// If it is not null then it returns the actual Actual_prefix instance value.
        /// </summary>
        /// <param name="pDataItem">Instance of the SystemUserDefinedFields.</param>
        /// <returns>Returns the Actual_prefix instance value. Else returns "(NULL)".</returns>
		public string Browse1_GetSystemUserDefinedFields_SystemFiles_Actual_prefix(SystemUserDefinedFields pDataItem)
		{
			if (pDataItem == null) return "(NULL)"; 
			else if (pDataItem.SystemFiles == null) return "(NULL)";
			else if (pDataItem.SystemFiles.Actual_prefix == null) return "(NULL)";
			else return pDataItem.SystemFiles.Actual_prefix;
		}

		/// <summary>
		/// This event handler is called when the index of the grid is changed. 
		/// </summary>
        /// <param name="pSender">the object sending the event.</param>
        /// <param name="pEventArgs">arguments for the event.</param> 		
		protected void Browse1_SelectedIndexChanged (Object pSender, EventArgs pEventArgs)
		{
		}
	}
}
