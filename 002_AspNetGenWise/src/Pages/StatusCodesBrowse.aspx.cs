using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using DrameMex;
using GenWise.Web.Controls;
using NHibernate.Criterion;//Alias Expression

namespace AspNet_GenWise.Pages
{
public class StatusCodesBrowse : System.Web.UI.Page, IPageValidation
{

	/// <summary>
	/// Same factory instance as in ObjectCreating, so updates, deletes and the commit in
	/// Browse1_Transaction use one session.
	/// </summary>
	private StatusCodesFactory _statusCodesFactory = new StatusCodesFactory(SessionScope.SessionFactory);
	private DrameMex.StatusCodes _statusCodesBrowse1;

	protected System.Web.UI.ScriptManager scriptManager1;
	protected System.Web.UI.WebControls.Label SearchLabel1;
	protected System.Web.UI.WebControls.TextBox SearchText1;
	protected System.Web.UI.WebControls.Button SearchBtn1;
	protected System.Web.UI.UpdatePanel UpdatePanel1;
	protected System.Web.UI.WebControls.GridView Browse1;
	protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
	protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

	/// <summary>
	/// Caches the fetched status code until the grid has no selection; Browse1_Refresh writes the
	/// edited values onto this cached object.
	/// </summary>
	public DrameMex.StatusCodes StatusCodesBrowse1
	{
		get
		{
		        if (Browse1.SelectedIndex < 0)
		        {
		            _statusCodesBrowse1 = null;
		        } 
		        else if (_statusCodesBrowse1 == null)
		        {
		            _statusCodesBrowse1 = this.Browse1_GetCurrent("Select", Browse1.SelectedIndex);
		        }
		        return _statusCodesBrowse1;
		}
	}

	#region PageValidation
    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
	
	// Data source and validation handlers are attached on each request, because wiring is not kept
	// across postbacks.
	ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
	ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
	ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Browse1_Updating);
	ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Browse1_Deleting);
	ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Browse1_Deleted);
	ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Browse1_Updated);

	this.PageValidate +=new PageValidationEventHandler(Browse1_PageValidate);
	
	if (!IsPostBack)
	{
		//By default, sort on first column that's obviously...mates!
		Browse1.Sort("Code", SortDirection.Ascending);
	}
	else
	{
	}
	Browse1_ActionChanged("Browse");

	
    }

    private event PageValidationEventHandler _pageValidate;
    public event PageValidationEventHandler PageValidate
    {
        add { _pageValidate += value; }
        remove { _pageValidate -= value; }
    }

    protected List<Error> OnPageValidate()
    {
        List<Error> lErrors = new List<Error>();

        if (_pageValidate != null)
        {
            // Each handler is called one by one so that every handler's error list is collected;
            // calling the delegate directly would return only the last one.
            foreach (PageValidationEventHandler lPEH in _pageValidate.GetInvocationList())
            {
                List<Error> lSubErrors = lPEH(this, EventArgs.Empty);
                if (lSubErrors != null && lSubErrors.Count > 0)
                {
                    lErrors.AddRange(lSubErrors);
                }
            }
        }

        return lErrors;
    }

    public override void Validate()
    {
        // The summary is reset before the standard validators and the business-rule errors are
        // added.
        ValidationSummary1.Initialize();  //Now a structured ValidationSummary
        base.Validate();
        List<Error> lErrors = OnPageValidate();
        if (lErrors.Count > 0)
        {
            this.ShowError(DrameMex.Error.ErrorsToString(lErrors));
        }
    }

    public void ShowError(string pErrorText)
    {
        if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
        ValidationSummary1.AddErrorMessage(pErrorText);
    }
    #endregion

	protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
	{
	    // Selecting the row first makes StatusCodesBrowse1 fetch the record being edited, so the
	    // new values go onto it.
	    Browse1.SelectedIndex = pEventArgs.RowIndex;
	    Browse1_Refresh(pEventArgs.NewValues);
	    // Browse1_Refresh has fetched the object through the property, so it is set here; invalid
	    // objects cancel the update before the data source runs.
	    if (!_statusCodesBrowse1.IsValid)
	    {
	        pEventArgs.Cancel = true;
	    }
	}

	protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
	{
	    // The record is fetched by row index, since a delete does not change the grid selection.
	    _statusCodesBrowse1 = Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
	    Browse1_Refresh(pEventArgs.Values);
	}

	protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
    	{
        	// When user clicks the button, a RowCommand is passed following which 
            	// Objectdatasource1 is calling the factory passing the neccessary context
            	// the business object to/from.
            	// NOTE: This code is not the most efficient, and may incur serious performance
            	// penalty. It should be enhanced to load those business objects as it is needed
        	if (pEventArgs.CommandName == "Insert")
        	{
	            // The current URL is stored before redirecting so the form can come back to this
	            // list.
	            NavigationManager.Current.Add(Request.Url.ToString());
	            string lFormUrl = "StatusCodesForm.aspx?Action=Insert";
	            Response.Redirect(lFormUrl);
        	}
        	if (pEventArgs.CommandName == "Change")
	        {
	            NavigationManager.Current.Add(Request.Url.ToString());
	            // The argument holds the ready-made form URL built by Browse1_GetFormURL_Change or
	            // _View.
	            string lFormUrl = pEventArgs.CommandArgument.ToString();
	            Response.Redirect(lFormUrl);
	        }
	        if (pEventArgs.CommandName == "Delete")
	        {
	            //no need to call Browse1_Transaction() since this is the main class
            }
	        if (pEventArgs.CommandName == "View")
	        {
	            NavigationManager.Current.Add(Request.Url.ToString());
	            string lFormUrl = pEventArgs.CommandArgument.ToString();
	            Response.Redirect(lFormUrl);
	        }

	        if (pEventArgs.CommandName == "Edit")
	        {
	            Browse1_ActionChanged("Change");
	        }
       }

	protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
	{

		// Add a tail arrow header to indicate SortExpression
		if (pEventArgs.Row.RowType == DataControlRowType.Header)
		{
			if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;
			int lColumnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
			if (lColumnIndex < 0) return;
			Image lImage = new Image();
			if ((pSender as GridView).SortDirection == SortDirection.Ascending)
			{
				lImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
			}
			else
			{
				lImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
			}
			pEventArgs.Row.Cells[lColumnIndex].Controls.Add(lImage);
		}

		
		// Disable the validators of the data rows
		if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
		{
			// Validators in display rows are turned off so they do not block postbacks from other
			// rows.
			WebControl lField_0 = pEventArgs.Row.FindControl("CODE_DTypeVal1") as WebControl;
			if (lField_0 != null) lField_0.Enabled = false;

			WebControl lField_1 = pEventArgs.Row.FindControl("Code_ReqVal1") as WebControl;
			if (lField_1 != null) lField_1.Enabled = false;

		}
	}

	protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
	{
	    // The search box always filters on the sorted column, so the text is cleared when the sort
	    // changes.
	    SearchText1.Text = string.Empty;
	}

	public List<NHibernate.Criterion.ICriterion> Browse1_GetFilters()
	{
		List<NHibernate.Criterion.ICriterion> lFilters = new List<NHibernate.Criterion.ICriterion>();

		ICriterion lLocatorFilter = GetBrowse1LocatorFilter();
		
		if (lLocatorFilter != null)
		{
			lFilters.Add(lLocatorFilter);
		}
		
		return lFilters;
	}

	public NHibernate.ICriteria Browse1_GetCriteria()
	{
		NHibernate.ICriteria lCriteria = _statusCodesFactory.GetBasicCriteria();

		foreach ( ICriterion lCriterion in this.Browse1_GetFilters())
		{
		    lCriteria.Add(lCriterion);
		}

		return lCriteria;
	}

	protected DrameMex.StatusCodes Browse1_GetCurrent(string pAction, int pIndex)
	{
	    // Insert needs no row, so an empty record is returned.
	    if (pAction == "Insert") return new DrameMex.StatusCodes();
        //This function is called under select, delete, change actions.
        // For delete, it is called by RowDeleting
        // For select and change, it  is called by property's getter.

	    // more robust and errorsafe way would be to search for the 
        // row to be user selected, then fetch the corresponding datarow
        // and its Id (statusCode). For faster performance sake, we 
        // assume (which is MOST commonly the case - that the Gridview selected 
        // row index is the same as the data source )  that the selected row 
        // is the same as the corresponding selected row in datasource and its Id can be
        // extracted directly by issuing DataKeys[pIndex]
	        string lIdStr = (string)Browse1.DataKeys[pIndex][0];
            DrameMex.StatusCodes lStatusCodes = _statusCodesFactory.Fetch(lIdStr);
            return lStatusCodes;
        }

	 protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
	{
		pEventArgs.ObjectInstance = _statusCodesFactory;
	}


	protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
	{
		if ( pEventArgs.ExecutingSelectCount )
		{
			// The count query does not take a sort argument, so it is removed only for the count
			// call.
			pEventArgs.InputParameters.Remove("pSortExpression");
		}

		//When Load from business object factory, use a delegate as Criteria
		pEventArgs.InputParameters["pCriteria"] = this.Browse1_GetCriteria();

	}

	protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
	{
            // Throwing here stops the update; the error then reaches Browse1_Updated and is shown.
            if (!_statusCodesBrowse1.IsValid) throw new ArgumentException("The Object is not valid.");   // we need to send a proper message here so that ObjectDataSource Updated event
            //  can be caught
	    pEventArgs.InputParameters.Clear();
	    pEventArgs.InputParameters.Add("pStatusCodes", _statusCodesBrowse1);
	}

	protected void Browse1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
	{
        // Browse1_RowDeleting must have set the object before the data source deletes.
        if (_statusCodesBrowse1 == null) throw new Exception("Error: Object to delete is null.");
	    pEventArgs.InputParameters.Clear();
	    pEventArgs.InputParameters.Add("pStatusCodes", _statusCodesBrowse1);

	}

	protected void Browse1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
	{
	    if (pEventArgs.Exception != null)
	    {
	        ShowError(pEventArgs.Exception.GetBaseException().Message);
	        // Marks the error as handled so it is shown in the summary rather than as an error
	        // page.
	        pEventArgs.ExceptionHandled = true;
	    }
	    else
	    {
	        // The delete is saved only when the commit succeeds; on failure the message is shown.
	        Browse1_Transaction();
	    }
	}

	protected void Browse1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
	{
	    if (pEventArgs.Exception != null)
	    {
	        ShowError(pEventArgs.Exception.GetBaseException().Message);
	        pEventArgs.ExceptionHandled = true;
	    }
	    else
	    {
	        Browse1_Transaction();
	    }
	}

	private void Browse1_Refresh(IOrderedDictionary pDictionary)
	{

		//Transfer new value to current business object
		foreach (string lKey in pDictionary.Keys)
		{
			// The key is skipped so the record's identity is never changed by an edit.
			if (lKey == "CODE") continue;
			//Transfer
			try
			{
				WebUtils.SetValue(this.StatusCodesBrowse1, lKey, pDictionary[lKey]);
			}
			catch (Exception pE)
			{
				// One bad field is reported and the rest are still applied.
				this.ShowError("There was a datatype mismatch error for the Property " + lKey + " could not assign value =" + pDictionary[lKey]
					+ ". Error Detail:" + pE.Message);
			}
		}
		this.Validate();  // server-side validation
		this.Browse1.DataBind();

	}

	protected virtual bool Browse1_Transaction()
	{
		NHibernate.ITransaction lTransaction = _statusCodesFactory.GetCurrentTransaction();
		if (lTransaction == null) throw new Exception("Transaction is null");
		// Committing requires a transaction that is still open; one committed earlier cannot be
		// committed twice.
		if (!lTransaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
		try
		{
			//We'll commit to persistance store only at the end!
			SessionFactory.CommitTransaction();
			return true;
		}
		catch(Exception pE)
		{
			ShowError(pE.GetBaseException().Message);
			return false;
		}
	}

	private List<Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
	{
	    if (this._statusCodesBrowse1 != null)
	    {
	        return _statusCodesBrowse1.Validate();
	    }
	    else
	    {
	        return new List<Error>();
	    }
	}

	 protected DataControlField Browse1_GetProperty(string pHeaderText)
	{

		if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");

		//Under attention: some strip-out of header text may be required
		//Eg. the header name may contain a space
		//Might research for a tolerant way to retreive columns by titles
		string lHeaderTextStriped;
		foreach ( DataControlField lField in Browse1.Columns)
		{
			lHeaderTextStriped = lField.HeaderText.Replace(" ", string.Empty);
			if (lHeaderTextStriped == pHeaderText ) return lField;
		}
		return null;

	}

	 private void Browse1_ActionChanged(string pNewAction)
	{
            //By default, show all Columns.
            foreach (DataControlField lField in Browse1.Columns)
            {
                lField.Visible = true;
            }

            switch (pNewAction)
            {
                case "Insert":
                    //insert mode
                    break;
                case "Change_Dummy":
                case "Change":
                    //change mode.
                    this.Browse1_GetProperty("CODE").Visible = false;
                    break;
                case "Delete":  //delete mode
                {
                    break;
                }
                case "View":
                //view mode
                    break;
                case "Edit":
                    //edit mode
                    this.Browse1_GetProperty("CODE").Visible = false;
                    break;
                case "Browse":
                    //Browse mode
            		break;
            }
    } //method

	protected void Browse1_PreRender (object pSender, EventArgs pEventArgs)
	{
            //The postback initiated from search button does not re-render the gridview
            // somuch data cached. This seems to fix it.
            // infact interestingly turning off viewState didn't help.            
		if (IsPostBack)
		{
			// The grid is rebound on each postback so search results appear.
			Browse1.DataBind();
		}
	}


	public NHibernate.Criterion.ICriterion GetBrowse1LocatorFilter()
	{
		string lLoc = Browse1.SortExpression;
		ICriterion lFilter = null;

		// Return if not filter needed
		if (string.IsNullOrEmpty(SearchText1.Text)) return lFilter;

		try
		{
			switch(lLoc)
			{
           		// Treats the StatusCodesBrowse PropertyDescription properties
            		// For day, number, dateindicator...make sure their values are valid before searching!!!

           		case "Code":
               			// Matches anywhere in the field, ignoring case.
               			lFilter = new NHibernate.Criterion.LikeExpression("Code",SearchText1.Text, MatchMode.Anywhere, null, true);
               			break;

            		case "Description":
               			lFilter = new NHibernate.Criterion.LikeExpression("Description",SearchText1.Text, MatchMode.Anywhere, null, true);
               			break;

	    		default:
				lFilter = null;
				break;
			} //swtich
		}catch(FormatException)
		{
			ShowError("The Search content was not correct (did not match the Property's type).");
			SearchText1.Text = string.Empty;
		}

		return lFilter;
	}

	protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
	{
		Browse1.DataBind();
	}

    protected string Browse1_GetFormURL_Change(StatusCodes pStatusCodes)
    {
        if (pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
        string lFormURL = "StatusCodesForm.aspx?Action=Change";
        // The code is URL-encoded so characters such as "&" or spaces stay within the query value.
        lFormURL += "&CODE=" + System.Web.HttpUtility.UrlEncodeUnicode(pStatusCodes.Code.ToString());
        return lFormURL;
    }

    protected string Browse1_GetFormURL_View(StatusCodes pStatusCodes)
    {
        if (pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
        string lFormURL = "StatusCodesForm.aspx?Action=View";
        lFormURL += "&CODE=" + System.Web.HttpUtility.UrlEncodeUnicode(pStatusCodes.Code.ToString());
        return lFormURL;
    }

	   protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
   	{
   	
   	}
}
}
