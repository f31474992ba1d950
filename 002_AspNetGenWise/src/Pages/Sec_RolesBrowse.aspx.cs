using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DrameMex;
using GenWise.Web.Controls;
using NHibernate;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages
{
    /// <summary>
    /// Browse page for Sec_Roles rows: the grid reads through ObjectDataSource1, which is handed
    /// the page's own factory, and inline update and delete commit the request transaction only
    /// after the data source reports success.
    /// </summary>
    public class Sec_RolesBrowse : System.Web.UI.Page, IPageValidation 
    {
        protected ScriptManager scriptManager1;
        protected Label SearchLabel1;
        protected TextBox SearchText1;
        protected Button SearchBtn1;
        protected UpdatePanel UpdatePanel1;
        protected GridView Browse1;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource1;

        /// <summary>
        /// The factory is built with the request scope so the grid's reads, the fetched role and
        /// the commit in Browse1_Transaction share one session and one transaction.
        /// </summary>
        private Sec_RolesFactory _sec_RolesFactory = new Sec_RolesFactory(SessionScope.FactoryScope); 
        private Sec_Roles _sec_RolesBrowse1;
        public Sec_Roles Sec_RolesBrowse1
		{
            get 
            {
                // With no selected row the cached role is cleared every time, so a stale object
                // from an earlier selection is never returned.
                if (this.Browse1.SelectedIndex < 0) 
                {
                    _sec_RolesBrowse1 = null;
                } 
                else if (_sec_RolesBrowse1 == null) 
                {
                    // Fetched lazily once per request; later reads reuse the same instance, so
                    // edits applied by Browse1_Refresh stay on the object that gets saved.
                    _sec_RolesBrowse1 = Browse1_GetCurrent("Select", this.Browse1.SelectedIndex);
                }
                return _sec_RolesBrowse1;
            } 
        }
        #region Events 
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // Events --------------------------------
            ObjectDataSource1.ObjectCreating 
                += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
            // Handlers are attached on every load, postbacks included, because the data source
            // raises these events during the same request and wiring from an earlier request does
            // not carry over.
            ObjectDataSource1.Selecting 
                += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
            ObjectDataSource1.Updating
                += new ObjectDataSourceMethodEventHandler(Browse1_Updating);
            ObjectDataSource1.Deleting
                += new ObjectDataSourceMethodEventHandler(Browse1_Deleting);
            ObjectDataSource1.Deleted
                += new ObjectDataSourceStatusEventHandler(Browse1_Deleted);
            ObjectDataSource1.Updated
                += new ObjectDataSourceStatusEventHandler(Browse1_Updated);
            this.PageValidate += new PageValidationEventHandler(Browse1_PageValidate);

            // Load default Sort Order -----------------
            if (!IsPostBack)           
            {                
				// Sorting only on first load sets "RoleID" as the grid's sort expression, which
				// GetBrowse1LocatorFilter then uses to decide which column the search text applies
				// to.
				this.Browse1.Sort("RoleID", SortDirection.Ascending);
            }

            // Hide/Show columns depending on the page Action ------------
            Browse1_ActionChanged("Browse");
        }

        /// <summary>
        /// The OnPageValidate method collects the errors
        /// of every handler assigned to the PageValidate event
        /// in order to perform business field 
        /// validations. 
        /// </summary>
        protected List<Error> OnPageValidate()
        {
            List<Error> lErrors = new List<Error>();
            // With no handlers attached the result is an empty list, never null, so Validate can
            // read Count without a check.
            if(_pageValidate != null) 
            {     
                // For each delegate assigned to the _pageValidate event 
                // which acts as a list of methods.                
                foreach (PageValidationEventHandler vCurrent in _pageValidate.GetInvocationList())
                {                    
                    // Invokes the delegate.
                    List<Error> vErrors = vCurrent(this, EventArgs.Empty); 
                    
                    // Adds the errors
                    if (vErrors != null && vErrors.Count > 0)
                    {
                        // Errors from every handler are kept in invocation order; a handler that
                        // returns null or nothing adds no entry.
                        lErrors.AddRange(vErrors);
                    }
                }
            }            
            return lErrors;
        }
        
        /// <summary>
        ///  Base.Validate considers controls with validation functions.
        ///  All field errors, item errors and saveerrors
        ///  will be retrieved and displayed in the ValidationSummary group.
        /// </summary>
        public override void Validate()
        {
            // Initialize validation message.
            ValidationSummary1.Initialize();
            
            // System.Web.UI.Page.Validate() 
            base.Validate();
            
            // Page Validations.
            List<Error> lErrors = OnPageValidate();
            // Nothing is shown when there are no page errors, which also keeps ShowError from
            // throwing on an empty string.
            if (lErrors.Count > 0)
            {
                ShowError(DrameMex.Error.ErrorsToString(lErrors));
			}
        } 

        /// <summary>
        /// Shows customer errors on the Validation Summary Controller.
        /// </summary>
        /// <param name="pErrorText"> The error text to be shown to the customer </param>
        public void ShowError(string pErrorText)
        {
            // Empty text is rejected rather than added, so the summary never shows a blank entry.
            if(string.IsNullOrEmpty(pErrorText))
                throw new ArgumentNullException("pErrorText");         
     
            // show the error message
            ValidationSummary1.AddErrorMessage(pErrorText); 
        }
        
        /// <summary>
        /// Sets SelectedIndex first so Sec_RolesBrowse1 fetches the row being edited, then applies
        /// the new values to that object before the data source's Updating event sends it on.
        /// </summary>
        protected void Browse1_RowUpdating(Object pSender, GridViewUpdateEventArgs pEventArgs)
        {
            // Set SelectedIndex
            Browse1.SelectedIndex = pEventArgs.RowIndex;

            // Update the BO with the edited fields
            Browse1_Refresh(pEventArgs.NewValues);
            // Cancelling here stops the update before Browse1_Updating runs, so the invalid object
            // is never passed to the factory; its errors were already added by Validate inside
            // Browse1_Refresh.
            if(!_sec_RolesBrowse1.IsValid) 
            {
                pEventArgs.Cancel = true;
            }
        }

        protected void Browse1_RowDeleting(Object pSender, GridViewDeleteEventArgs pEventArgs)
        {
            // Fetched by row index, not through SelectedIndex, because the deleted row need not be
            // selected; Browse1_Deleting throws if this leaves the field null.
            _sec_RolesBrowse1 = Browse1_GetCurrent("Delete", pEventArgs.RowIndex);

            // Update the BO with the edited fields, and get the current BO
            Browse1_Refresh(pEventArgs.Values);
        }

        protected void Browse1_RowCommand(Object pSender, GridViewCommandEventArgs pEventArgs) 
        {
            // On Entering Insert Mode.
            if(pEventArgs.CommandName == "Insert") 
            {
                // take the current URL of this page and store it in the StackNavigator
                NavigationManager.Current.Add(Request.Url.ToString());
                
                // switch to insert mode
                string lPageString = "Sec_RolesForm.aspx?Action=Insert";
                // Redirect ends the request here, so the URL stored just before is the place
                // NavigationManager can return to.
                Response.Redirect(lPageString);
            }

            // On Entering Change Mode.
            if(pEventArgs.CommandName == "Change") 
            {
                // take the current URL of this page and store it in the StackNavigator
                NavigationManager.Current.Add(Request.Url.ToString());

                // take the Change URL
                string lPageString = pEventArgs.CommandArgument.ToString();
                // switch to change mode
                Response.Redirect(lPageString);
            }

            // On Entering View Mode.
            if(pEventArgs.CommandName == "View") 
            {
                // take the current URL of this page and store it in the StackNavigator
                NavigationManager.Current.Add(Request.Url.ToString());

                // take the View URL               
                string lPageString = pEventArgs.CommandArgument.ToString();
                // switch to view mode
                Response.Redirect(lPageString);
            }            

            // On Entering inline Edit Mode.
            if(pEventArgs.CommandName == "Edit") 
            {
                // Inline edit hides the RoleID column so the key cannot be changed in the grid;
                // Browse1_Refresh also skips that key.
                Browse1_ActionChanged("Change");
            }            
        }

        protected void Browse1_RowDataBound(Object pSender, GridViewRowEventArgs pEventArgs) 
        {
            // Header Sorting Image
            if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {                
                // Header rows with no sort expression, or a sort expression not found among the
                // columns, get no arrow image.
                if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;
                // find the column for the sortexpression
                int lColumnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                if (lColumnIndex < 0) return;
                // create the image control
                Image lSortImage = new Image();
                if ((pSender as GridView).SortDirection == SortDirection.Ascending)
                {
                    lSortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
                }
                else
                {
                    lSortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
                }
                // add it to the column
                pEventArgs.Row.Cells[lColumnIndex].Controls.Add(lSortImage);
            }

            // For DataRows
            if(pEventArgs.Row.RowType == DataControlRowType.DataRow) 
            {
                // disabling the primary key field validators
                WebControl lRoleID_DTypeVal1 = pEventArgs.Row.FindControl("RoleID_DTypeVal1") as WebControl;
                // The RoleID validators are switched off in data rows because the key column is
                // hidden or read-only there; if they stayed on, postbacks could fail on a field
                // the user cannot edit.
                if(lRoleID_DTypeVal1 != null)
                    lRoleID_DTypeVal1.Enabled = false;
                WebControl lRoleID_ReqVal1 = pEventArgs.Row.FindControl("RoleID_ReqVal1") as WebControl;
                if(lRoleID_ReqVal1 != null)
                    lRoleID_ReqVal1.Enabled = false;
            }
        }   

        /// <summary>
        /// The search text is cleared on sort because its meaning depends on the sort column; text
        /// typed for one column would otherwise filter a different one.
        /// </summary>
        protected void Browse1_Sorting(Object pSender, GridViewSortEventArgs pEventArgs) 
        {
            // Required to reset the search string.
            SearchText1.Text = string.Empty;
        }

        /// <summary>
        /// This methods returns the current browse Filters. 
        /// it does not include any filters set by web query strings.
        /// </summary>
        /// <returns> List of ICriterion. </returns>
        public List<ICriterion> Browse1_GetFilters()
        {
            // start with an empty list
            List<ICriterion> lCriterions = new List<ICriterion>();

            // search as you type
            ICriterion lLocatorFilter = GetBrowse1LocatorFilter();
            // With no search text or an unsupported sort column the list stays empty, and the
            // criteria keep only the factory's base filters.
            if(lLocatorFilter != null) 
            {
                lCriterions.Add(lLocatorFilter);
            }
            
            return lCriterions;
        }
        
        /// <summary>
        /// Creates a criteria to execute the current browse selection.
        /// </summary>
        /// <returns> ICriteria </returns>
        public ICriteria Browse1_GetCriteria()
        {           
            // get factory basic criteria and add browse-level filters
            ICriteria lCriteria = _sec_RolesFactory.GetBasicCriteria();
            // Each criterion is added to the factory's basic criteria, which narrows the base
            // selection and never widens it.
            foreach (ICriterion lCriterion in Browse1_GetFilters())
            {
                lCriteria.Add(lCriterion);
            } 
 
            // return the criteria
            return lCriteria;
        }
        
		protected Sec_Roles Browse1_GetCurrent(string pAction, int pIndex)
		{
			if(pAction == "Insert")
				return new Sec_Roles();
			else 
			{   
				// Reads DataKeys column 0 as a string, so the grid's first DataKeyNames entry must
				// be the string RoleID; a non-string key throws an InvalidCastException here.
				string lRoleID = (string)this.Browse1.DataKeys[pIndex][0];
				Sec_Roles lCurrent = _sec_RolesFactory.Fetch(lRoleID);
				return lCurrent;
			}
		}
		
        protected void Browse1_ObjectCreating(Object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // Handing over the page's factory, instead of letting the data source build its own,
            // keeps select, update and delete inside the transaction this page commits.
            pEventArgs.ObjectInstance = _sec_RolesFactory;
        }

        protected void Browse1_Selecting(Object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // Remove sortexpression parameter when counting rows
            if (pEventArgs.ExecutingSelectCount) 
            {
                // The count query receives no sort parameter, so the factory's count method must
                // not declare pSortExpression.
                pEventArgs.InputParameters.Remove("pSortExpression");
            } 

            // take any built-in filter and add the extra filters (Search and locator)
            pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();            
        }

        /// <summary>
        /// Relies on Browse1_RowUpdating having loaded _sec_RolesBrowse1; an update raised any
        /// other way finds the field null and throws a NullReferenceException.
        /// </summary>
        protected void Browse1_Updating(Object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // If invalid do nothing
            if(!_sec_RolesBrowse1.IsValid)
                throw new ArgumentException("The Object is not valid.");

            // Remove all data and Add the current Role into pEventArgs.InputParameters
            pEventArgs.InputParameters.Clear();
            // All grid values are replaced by the single business object, so the factory's update
            // method must take one parameter named pSec_Roles.
            pEventArgs.InputParameters.Add("pSec_Roles", _sec_RolesBrowse1);
        }

        protected void Browse1_Deleting(Object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // If null -- do nothing
            if(_sec_RolesBrowse1 == null)
                throw new Exception("Error: Object to delete is null.");

            // Remove all data and Add the current Role into pEventArgs.InputParameters
            pEventArgs.InputParameters.Clear();
            // Same contract as update: the delete method receives only the role object fetched in
            // Browse1_RowDeleting.
            pEventArgs.InputParameters.Add("pSec_Roles", _sec_RolesBrowse1);
        }

        protected void Browse1_Deleted(Object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Exception Handling
            if(pEventArgs.Exception != null) 
            {
                // The innermost message is shown, and marking the exception handled keeps the page
                // rendering with the error in place of an error page.
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            } 
            else 
            {                      
                // Transaction: attempts to execute the database logic   
                Browse1_Transaction();
            }
		}

        protected void Browse1_Updated(Object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Exception Handling
            if(pEventArgs.Exception != null) 
            {
                ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            } 
            else 
            {                      
                // Transaction: attempts to execute the database logic   
                Browse1_Transaction();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Keys that fail to convert are reported one by one and do not stop the loop, so valid
        /// fields are still applied before validation runs.
        /// </summary>
        private void Browse1_Refresh(IOrderedDictionary pDictionary) 
        {
            foreach(string lProperty in pDictionary.Keys) 
            {
                // skip PKs
                if(lProperty == "RoleID") 
                    continue;
            
                try 
                {   
                    // Goes through the Sec_RolesBrowse1 property, so with no selected row the
                    // target is null and every key ends up reported as a mismatch.
                    WebUtils.SetValue(Sec_RolesBrowse1, lProperty, pDictionary[lProperty]);
                } 
                catch(Exception lException) 
                {
                    ShowError("There was a datatype mismatch error for the Property " + lProperty + " could not assign value =" + pDictionary[lProperty] + ". Error Detail:" + lException.Message);
                }
            }            

            // Validate Object against validation rules
            Validate();
            // rebind the grid after refresh
            this.Browse1.DataBind();
        }

        /// <summary>
        /// Transaction handling.
        /// </summary>        
        protected virtual bool Browse1_Transaction()
        {
            // An absent or inactive transaction throws rather than returning false, because either
            // state means the save path is not wired as this page expects.
            ITransaction lCurrentTransaction = _sec_RolesFactory.GetCurrentTransaction();
            if (lCurrentTransaction == null)
                throw new Exception("Transaction is null");
            if (!lCurrentTransaction.IsActive)
                throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            
            try
            {
                // perform root committ
                SessionFactory.CommitTransaction();
                return true;
            }
            catch(Exception lException)
            {
                ShowError(lException.GetBaseException().Message);  
                return false;     
            }
        }
        #endregion

        #region Page Validation
        // page validation event-related methods
        private event PageValidationEventHandler _pageValidate; 
        /// <summary>
        /// Explicit accessors over the private event let OnPageValidate walk the invocation list
        /// one handler at a time and gather errors from each.
        /// </summary>
        public event PageValidationEventHandler PageValidate
        {
            add { _pageValidate += value; } 
            remove { _pageValidate -= value; } 
        }

        private List<Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            // With no current role there is nothing to check, so an empty list is returned and
            // page validation passes.
            if(_sec_RolesBrowse1 != null) 
            {
                return _sec_RolesBrowse1.Validate();
            } 
            else 
            {
                return new List<Error>();
            }
        }
        #endregion

        #region Browse Field Functions

        /// <summary>
        /// Gets the Grid Displayed Field.
        /// </summary>
        /// <param name="pHeaderText"> The Header Text where the Column is found. </param> 
        /// <returns> DataControlField: Corresponding to the Gridview Column. </returns>
        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) 
                throw new ArgumentNullException("pHeaderText");

            string lColumnHeaderText;
            foreach(DataControlField lField in this.Browse1.Columns)
			{
                // Spaces are removed from header text before comparing, so a header of "Role ID"
                // matches "RoleID"; the match is case-sensitive and returns null when nothing
                // matches.
                lColumnHeaderText = lField.HeaderText.Replace(" ", String.Empty);
                if (lColumnHeaderText == pHeaderText) return lField;
            }
            return null;
        }

        /// <summary>
        /// Renders the Browse Columns visibility per action.
        /// </summary>
        /// <param name="pNewAction"> The new action of the page. </param>        
        private void Browse1_ActionChanged(string pNewAction)
        {
            // Set the visibility for default of all fields 
            foreach (DataControlField lColumn in this.Browse1.Columns)
            {
                // Every column is made visible again before the action's rules run, so columns
                // hidden by an earlier action do not stay hidden.
                lColumn.Visible = true;				
            }            

            switch (pNewAction)
            {
                case "Insert":
                    break;

                case "Change_Dummy":
                case "Change":
				    // Throws a NullReferenceException if no column header reduces to "RoleID".
				    Browse1_GetProperty("RoleID").Visible = false;
                    break;

                case "Delete":
                    break;

                case "View":
                    break;

                case "Edit":
                    Browse1_GetProperty("RoleID").Visible = false;
                    break;

                case "Browse":
                default:
                    break;
            }
        }

        #endregion Browse Field Functions

        #region Presentation Logic

        protected void Browse1_PreRender(Object pSender, EventArgs pEventArgs)
        {
            // repeated binding on postback
            if (IsPostBack)
            {
                // rebind the datagrid after the page is loaded
                this.Browse1.DataBind();
            }
        }

		
        // Browse1.LocatorFilter
        public ICriterion GetBrowse1LocatorFilter()
        {
            // The search only applies to the column the grid is sorted by; a sort on any other
            // column gives no filter even when search text is entered.
            string lSortExpression = Browse1.SortExpression;
            ICriterion lCriterion = null;
            // no locatorText, do not filter
            if (string.IsNullOrEmpty(SearchText1.Text)) return lCriterion;

            try
			{
                switch (lSortExpression)
				{
                    case "RoleID":
                        // Matches anywhere in the value and ignores case, so "adm" finds
                        // "SysAdmin".
                        lCriterion = new LikeExpression("RoleID", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    case "Description":
                        lCriterion = new LikeExpression("Description", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
					default:
                        lCriterion = null;
						break;
                }
            }
            catch (System.FormatException)
            {
                // search text does not match the column's value/type
                this.ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }
            return lCriterion;
        }

        /// <summary>
        /// Rebinding raises Selecting, which reads SearchText1 through Browse1_GetCriteria and
        /// applies the filter.
        /// </summary>
        protected void SearchBtn1_Click(Object pSender, EventArgs pEventArgs) 
        {
            // Searching done on OnFetch data event
            this.Browse1.DataBind();
        }

        protected string Browse1_GetFormURL_Change(DrameMex.Sec_Roles pSec_Roles)
        {
            if (pSec_Roles == null) 
                throw new ArgumentNullException("pSec_Roles");

            string lPageString = "Sec_RolesForm.aspx?Action=Change";
			// The key is URL-encoded so characters such as & or spaces in RoleID do not break the
			// query string.
			lPageString = lPageString + "&RoleID=" + HttpUtility.UrlEncodeUnicode(pSec_Roles.RoleID.ToString());
			return lPageString;
        }

        protected string Browse1_GetFormURL_View(DrameMex.Sec_Roles pSec_Roles)
        {
            if (pSec_Roles == null) 
                throw new ArgumentNullException("pSec_Roles");

            string lPageString = "Sec_RolesForm.aspx?Action=View";
			lPageString = lPageString + "&RoleID=" + HttpUtility.UrlEncodeUnicode(pSec_Roles.RoleID.ToString());
			return lPageString;
        }

		protected void Browse1_SelectedIndexChanged(Object pSender, EventArgs pEventArgs)
		{
		}

		#endregion
	}
}
