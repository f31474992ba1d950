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
using NHibernate.Criterion;


namespace AspNet_GenWise.Pages
{
public partial class CaseAssociatesUC : System.Web.UI.UserControl
{
    /// <summary>
    /// The factory shares SessionScope.FactoryScope with the data source, because Browse1_ObjectCreating
    /// hands this same instance to it.
    /// </summary>
    private CaseContactsFactory _caseContactsFactory = new CaseContactsFactory(SessionScope.FactoryScope);

    private CaseContacts _caseContactsBrowse1;
    public CaseContacts CaseContactsBrowse1
    {
        // The row is fetched lazily from the selected index and cached. A negative index clears
        // the cache, so a deselected grid gives null.
        get
        {
            if (Browse1.SelectedIndex < 0) _caseContactsBrowse1 = null;
            else if (_caseContactsBrowse1 == null)
                _caseContactsBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
            return _caseContactsBrowse1;
        }
    }


    /// <summary>
    /// The data source handlers and the page validation hook are wired on every load, because event
    /// subscriptions do not survive postbacks.
    /// </summary>
    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
        ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
        ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
        ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Browse1_Updating);
        ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Browse1_Updated);

        ((IPageValidation)this.Page).PageValidate += new PageValidationEventHandler(Browse1_PageValidate);
        
        // The default sort by Namecode is set only on first load, so a sort the user chose is kept
        // on postback.
        if (!IsPostBack)
        {
            Browse1.Sort("Namecode", SortDirection.Ascending);  //Property_Format_DBColumn
        }

        // Every column is made visible on each load. The Browse mode hides none.
        Browse1_ActionChanged("Browse");
    }
    #region RegularButton Browse1_RowUpdating() (Update)
    /// <summary>
    /// Selects the edited row, copies the new values onto the fetched record and validates it. An
    /// invalid record cancels the update.
    /// </summary>
    protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
    {
        Browse1.SelectedIndex = pEventArgs.RowIndex;
        Browse1_Refresh(pEventArgs.NewValues);

        //If the Property values were not valid 
        if (!_caseContactsBrowse1.IsValid)
        {
            //set the Cancel property to true to prevent the records 
            //in the database from being updated.
            pEventArgs.Cancel = true;
        }
    }
    #endregion
    #region RegularButton Browse1_RowDeleting() (Delete)
    protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
    {
        // The record is taken from DataKeys by the row index of the delete event, not from the
        // selected index.
        _caseContactsBrowse1 = Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
        Browse1_Refresh(pEventArgs.Values);
    }
    #endregion
    #region RegularButton Browse1_RowCommand
    protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
    {

        // Change and View both save the current URL so the next page can come back here, then
        // redirect to the URL given in the command argument.
        if (pEventArgs.CommandName == "Change")
        {
            NavigationManager.Current.Add(Request.RawUrl);
            string _url = pEventArgs.CommandArgument.ToString();
            Response.Redirect(_url);
        }

        if (pEventArgs.CommandName == "View")
        {
            NavigationManager.Current.Add(Request.RawUrl);
            string _url = pEventArgs.CommandArgument.ToString();
            Response.Redirect(_url);
        }
    }
    #endregion
    #region RegularButton Browse1_RowDataBound
    protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
    {
        if (pEventArgs.Row.RowType == DataControlRowType.Header)
        {
            // No header image is added when there is no sort expression or when it matches no
            // column.
            if (String.IsNullOrEmpty(((GridView)pSender).SortExpression)) return;

            int _columnIndex = WebUtils.FindColumnIndex((GridView)pSender, ((GridView)pSender).SortExpression);
            if (_columnIndex < 0) return;

            // Add the sort image (up or down).
            System.Web.UI.WebControls.Image _sortImage = new System.Web.UI.WebControls.Image();
            if (((GridView)pSender).SortDirection == SortDirection.Ascending)
            {
                _sortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";    
            }
            else
            {
                _sortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
            }
            pEventArgs.Row.Cells[_columnIndex].Controls.Add(_sortImage);
        }
        if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
        {
            //The Control Generated also needs to be databinded (with at least and assigment)
            //++ for foreign keys and FindControl are used explcitly
            //++ all the controls generated inside the view row 

            WebControl NAMECODE_DTypeVal1 = pEventArgs.Row.FindControl("NAMECODE_DTypeVal1") as WebControl; if (NAMECODE_DTypeVal1 != null) NAMECODE_DTypeVal1.Enabled = false;
            // These validators in data rows are disabled so that they cannot block postbacks from
            // browse mode.
            WebControl CONTYPE_DTypeVal1 = pEventArgs.Row.FindControl("CONTYPE_DTypeVal1") as WebControl; if (CONTYPE_DTypeVal1 != null) CONTYPE_DTypeVal1.Enabled = false;
            WebControl Contype_ReqVal1 = pEventArgs.Row.FindControl("Contype_ReqVal1") as WebControl; if (Contype_ReqVal1 != null) Contype_ReqVal1.Enabled = false; 
        }



    }
    #endregion

    #region RegularButton Browse1_Sorting
    /// <summary>
    /// The search box is cleared on every sort, because the locator filter depends on the sort
    /// column and old text would filter a different column.
    /// </summary>
    protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
    {
        WebUtils.SortExpressionTransformer(pEventArgs);
        SearchText1.Text = string.Empty;
    }
    #endregion

    /// <summary>
    /// Gets the filter list for all the queries spawned by Browse1.
    /// </summary>
    /// <returns>The filter list (not null).</returns>
    public List<ICriterion> Browse1_GetFilters()
    {
        // The locator filter goes first. The current case and the N/A exclusion are always added.
        // With no case code selected, this method throws instead of returning every case.
        List<ICriterion> _filters = new List<ICriterion>();
        
        ICriterion _locatorFilter = Browse1_GetLocatorFilter();
        if (_locatorFilter != null)
        {
            _filters.Add(_locatorFilter);
        }

        string _currentCaseCode = BOUtils.GetCurrentMatterCaseCode(); 

        if (string.IsNullOrEmpty(_currentCaseCode))
            throw new Exception("Case Code should have been previously selected");

        _filters.Add(Restrictions.Eq("Casecode", _currentCaseCode));
        
        // Add an exclusion for N/A
        _filters.Add(new NotExpression(Restrictions.Eq("Namecode", "N/A")));

        return _filters;

    }

    /// <summary>
    /// Create criteria to query (the DB).
    /// </summary>
    /// <returns>The criteria (never null).</returns>
    public NHibernate.ICriteria Browse1_GetCriteria()
    {
        // A left outer join to CaseAssociatesNames keeps contacts that have no name record and
        // lets filters refer to CaseAssociatesNames.Address.
        NHibernate.ICriteria _criteria = _caseContactsFactory.GetBasicCriteria();

        _criteria.CreateCriteria("CaseAssociatesNames", "CaseAssociatesNames", NHibernate.SqlCommand.JoinType.LeftOuterJoin);


        foreach (NHibernate.Criterion.ICriterion _criterion in Browse1_GetFilters())
        {
            _criteria.Add(_criterion);
        }
        return _criteria;
    }

    /// <summary>
    /// Gets the instance of CaseContacts to be used.
    /// </summary>
    /// <param name="pAction">The action to be executed. Supported actions: Insert, Select, Delete.</param>
    /// <param name="pIndex">The index of the datakeys to be used to fetch the caseContacts.</param>
    /// <returns>The CaseContacts instance or null if not found.</returns>
    protected CaseContacts Browse1_GetCurrent(string pAction, int pIndex)
    {

        //CAUTION: This method is necessary since the DataKeyNames property of the GridView
        //has the LAST DataKeyName setted for EVERY ItemView, thats why we have to get the value
        //from the DataKeys Collection
            if (pAction == "Insert") return new CaseContacts();
            // An index beyond the data keys gives null. The keys are read by position: case code,
            // contact type, then contact number, which must be a short.
            if (Browse1.DataKeys.Count <= pIndex) return null;

            /* Set the values that uniquelly identify a BO and fetch it */
            string _casecode = (string)Browse1.DataKeys[pIndex][0];
            string _contype = (string)Browse1.DataKeys[pIndex][1];
            short _connum = (short)Browse1.DataKeys[pIndex][2];

        CaseContacts _caseContacts = _caseContactsFactory.Fetch(_casecode,_contype, _connum);

            return _caseContacts;
    }
    #region Browse1_ObjectCreating Custom Method
    /// <summary>
    /// Hands the data source this control's factory, so that it does not build a new one.
    /// </summary>
    protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
    {
        // This assigns the instance of a previously created object to the newly created one
        pEventArgs.ObjectInstance = _caseContactsFactory;
    }
    #endregion
    #region Browse1_Selecting Custom Method
    /// <summary>
    /// Runs before every query. The count query must not get the sort parameter, but both queries
    /// get the same criteria.
    /// </summary>
    protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
    {
        /* This is executed every time you query the database */

        if (pEventArgs.ExecutingSelectCount)
        {
            /* The ObjectDataSource executes an Exists for counting the nuber of rowa. */
            /* The SortExpresion should not be passed to the query in case it was a custom one */
            pEventArgs.InputParameters.Remove("pSortExpression");
        }

        //Template method for setting the query criteria
        pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
    }
    #endregion
    #region Browse1_Updating Custom Method
    /// <summary>
    /// Replaces the data source parameters with the record that was already updated. This relies on
    /// Browse1_RowUpdating having filled _caseContactsBrowse1.
    /// </summary>
    protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
    {
        if (!_caseContactsBrowse1.IsValid)
            throw new ArgumentException("The Object is not valid.");

        pEventArgs.InputParameters.Clear();

        pEventArgs.InputParameters.Add("pCaseContacts", _caseContactsBrowse1);
    }
    #endregion
    #region Browse1_Updated Custom Method
    /// <summary>
    /// A data error is shown and marked handled. Otherwise the shared transaction is committed
    /// here, and a failed commit is shown instead of thrown.
    /// </summary>
    protected void Browse1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
    {
        if (pEventArgs.Exception != null)
        {
            ShowError(pEventArgs.Exception.GetBaseException().Message);
            pEventArgs.ExceptionHandled = true;
        }
        else if (Browse1_Transaction())
        {
            /* The transaction is already commited */
        }
    }
    #endregion

    /// <summary>
    /// Assigns the designated values to the selected CaseContacts.
    /// </summary>
    /// <param name="pDictionary">The values to assign, keyed by property name.</param>
    private void Browse1_Refresh(IOrderedDictionary pDictionary)
    {
        //Put the Values into the dataset according to its type
        foreach (string _key in pDictionary.Keys)
        {
            //Skip over the PK since the Primary Key 
            if (_key == "CASECODE") continue;
            // The key columns are skipped so that the identity of the fetched record never
            // changes.
            if (_key == "CONTYPE") continue;
            if (_key == "CONNUM") continue;
            try
            {
                // A value that cannot be converted is reported and skipped, so the other fields
                // are still assigned.
                WebUtils.SetValue(CaseContactsBrowse1, _key, pDictionary[_key]);
            }
            catch (Exception _ex)
            {
                ShowError("There was a datatype mismatch error for the Property " + _key + " could not assign value ="+pDictionary[_key]+". Error Detail:" + _ex.Message);
            }
        }
        // Validation runs after all values are assigned, so the business rules see the finished
        // record. The grid is then rebound.
        Page.Validate();
        Browse1.DataBind();
    }

    /// <summary>
    /// Throws if no transaction is open or if it has already been committed. A commit failure
    /// returns false after showing the error.
    /// </summary>
    protected virtual bool Browse1_Transaction()
    {
        NHibernate.ITransaction _transaction = _caseContactsFactory.GetCurrentTransaction();
        if (_transaction == null) throw new Exception("Transaction is null");
        if (!_transaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
        try
        {
            SessionFactory.CommitTransaction();
            return true;

        }
        catch (Exception _ex)
        {
            ShowError(_ex.GetBaseException().Message);
            return false;
        }
    }

    #region Browse1_PageValidate
    /// <summary>
    /// Has something to validate only after a row update or delete has loaded a record. Otherwise
    /// no errors are returned.
    /// </summary>
    List<Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
    {

        if (_caseContactsBrowse1 != null)
        {
            return _caseContactsBrowse1.Validate(); //Validate the object
        }
        else
            return new List<Error>();
    }

    #endregion

    /// <summary>
    /// Gets a specified field according to the header text.
    /// </summary>
    /// <param name="pHeaderText">The text that identifies the desired property.</param>
    /// <returns>The DataControlField that represents the Property. (null if not found).</returns>
    protected DataControlField Browse1_GetProperty(string pHeaderText)
    {

        // Headers are compared with their spaces removed, so "Post Code" would match "PostCode".
        if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
        string _headerText;
        
        foreach (DataControlField _columnField in Browse1.Columns)
        {
            _headerText = _columnField.HeaderText.Replace(" ", string.Empty);
            if (_headerText == pHeaderText) return _columnField;
        }
        return null;
    }



    /// <summary>
    /// Configure control according to the mode (Insert, Update, others).
    /// </summary>
    /// <param name="pNewAction">The new mode of the designated BO.</param>
    private void Browse1_ActionChanged(string pNewAction)
    {
        // All columns are reset to visible first, so that columns hidden by an earlier mode do not
        // stay hidden.
        foreach (DataControlField _column in Browse1.Columns)
        {
            _column.Visible = true;
        }
        switch (pNewAction)
        {
            case "Change_Dummy":
            case "Change": // Not supproted in Relation mode 
                Browse1_GetProperty("Code").Visible = false;
                Browse1_GetProperty("Type").Visible = false;
                Browse1_GetProperty("Name").Visible = false;
                Browse1_GetProperty("Address").Visible = false;
                break;
            case "View":
                Browse1_GetProperty("Code").Visible = false;
                Browse1_GetProperty("Type").Visible = false;
                Browse1_GetProperty("Name").Visible = false;
                Browse1_GetProperty("Address").Visible = false;
               break;
            case "Browse":
                break;
            default: throw new Exception("Action not supported :" + pNewAction);
        }
    }

    #region RegularButton Browse1_PreRender
    /* This is necessary grids (BrowseControls) in order to avoid re-databinding each time there is postback.
     * The Grid needs to be rebinded each time since the query to the DB is made from the DatasSource
     * */
    protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
    {
        // On postback the grid is rebound so that the query reflects the current search, sort and
        // updates.
        if (IsPostBack) { Browse1.DataBind(); }
    }
    #endregion

    /// <summary>
    /// Builds a case-insensitive contains filter on the current sort column. Empty text or an
    /// unlisted sort column gives no filter.
    /// </summary>
    public ICriterion Browse1_GetLocatorFilter()
    {
        string _sortExpression = Browse1.SortExpression;
        ICriterion _criterion = null;

        if (string.IsNullOrEmpty(SearchText1.Text)) return _criterion;
            
        try
        {
            switch (_sortExpression)
            {
                case "Namecode": _criterion = new LikeExpression("Namecode", SearchText1.Text, MatchMode.Anywhere, null, true); break; //Property_Format_NHibernate
                case "Contype": _criterion = new LikeExpression("Contype", SearchText1.Text, MatchMode.Anywhere, null, true); break; //Property_Format_NHibernate
                case "CaseAssociatesNames.Name": _criterion = new LikeExpression("CaseAssociatesNames.Name", SearchText1.Text, MatchMode.Anywhere, null, true); break; //Property_Format_NHibernate
                case "CaseAssociatesNames.Address": _criterion = new LikeExpression("CaseAssociatesNames.Address", SearchText1.Text, MatchMode.Anywhere, null, true); break; //Property_Format_NHibernate

                default: _criterion = null; break;
            }
            
        }
        catch (FormatException)
        {
            ShowError("The Search content was not correct (did not match the Property's type).");
            SearchText1.Text = string.Empty;
        }

        return _criterion;
    }

    #region RegularButton SearchBtn1_Click
    protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
    {
        Browse1.DataBind();
    }
    #endregion

    /// <summary>
    /// Gets the URL to the Form control.
    /// </summary>
    /// <param name="pCaseContacts">The reference to the CaseContacts.</param>
    /// <returns>the complete URL (never null).</returns>
    protected string Browse1_GetFormURL_Change(CaseContacts pCaseContacts)
    {
        if (pCaseContacts == null) throw new ArgumentNullException("pCaseContacts");

        string _url = "CaseAssociatesNamesForm.aspx?Form1_Action=Change";
        // The case, type and number parameters are built and then discarded: the returned URL
        // keeps only the action and the name code.
        _url = _url + "&Form1_CASECODE=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Casecode);
        _url = _url + "&Form1_CONTYPE=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Contype);
        _url = _url + "&Form1_CONNUM=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Connum.ToString());
        
        if (string.IsNullOrEmpty(pCaseContacts.Namecode)) 
            throw new Exception("The caseContacts has no NameCode");
        _url = "CaseAssociatesNamesForm.aspx?Form1_Action=Change&Form1_CODE=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Namecode.ToString());

        return _url;
    }


    protected string Browse1_GetFormURL_View(CaseContacts pCaseContacts)
    {
        if (pCaseContacts == null) throw new ArgumentNullException("pCaseContacts");

        string _url = "CaseAssociatesNamesForm.aspx?Form1_Action=View";
        _url = _url + "&Form1_CASECODE=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Casecode);
        _url = _url + "&Form1_CONTYPE=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Contype);
        _url = _url + "&Form1_CONNUM=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Connum.ToString());

        if (string.IsNullOrEmpty(pCaseContacts.Namecode))
            throw new Exception("The caseContacts has no NameCode");
        _url = "CaseAssociatesNamesForm.aspx?Form1_Action=View&Form1_CODE=" + HttpUtility.UrlEncodeUnicode(pCaseContacts.Namecode);
        return _url;
    }

    // Custom structure GetFormValue Method
    public string Browse1_GetCaseContacts_CaseAssociatesNames_Name(CaseContacts pDataItem)
    {
        // Missing data at any level shows as the literal "(NULL)" in the grid.
        if (pDataItem == null) return "(NULL)";
        if (pDataItem.CaseAssociatesNames == null) return "(NULL)";
        if (pDataItem.CaseAssociatesNames.Name == null) return "(NULL)";
        return pDataItem.CaseAssociatesNames.Name; 
    }

    // Custom structure GetFormValue Method
    public string Browse1_GetCaseContacts_CaseAssociatesNames_Company(CaseContacts pDataItem)
    {
        if (pDataItem == null) return "(NULL)";
        if (pDataItem.CaseAssociatesNames == null) return "(NULL)";
        if (pDataItem.CaseAssociatesNames.Company == null) return "(NULL)";
        return pDataItem.CaseAssociatesNames.Company; 
    }

    // Custom structure GetFormValue Method
    public string Browse1_GetCaseContacts_CaseAssociatesNames_Address(CaseContacts pDataItem)
    {
        if (pDataItem == null) return "(NULL)";
        if (pDataItem.CaseAssociatesNames == null) return "(NULL)";
        if (pDataItem.CaseAssociatesNames.Address == null) return "(NULL)";
        return pDataItem.CaseAssociatesNames.Address; 
    }

    /// <summary>
    /// Displays an error message taken from a text.
    /// </summary>
    /// <param name="pErrorText">The error message that has to be displayed.</param>
    public void ShowError(string pErrorText)
    {
        if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

        // There is 1 Validation Summary in each page
        ValidationSummary1.AddErrorMessage(pErrorText);
    }
}
}

public class DynamicProperty
{
    private string _dataField;
    private string _headerText;
    private string _searchType;
    private string _sortExpression;

    public DynamicProperty() { }
    public DynamicProperty(string pDataField, string pHeaderText, string pSearchType, string pSortExpression)
    {
        this.DataField = pDataField;
        this.HeaderText = pHeaderText;
        this.SearchType = pSearchType;
        this.SortExpression = pSortExpression;
    }

    //Property: DataField
    public string DataField
    {
        get { return _dataField; }
        set { _dataField = value; }
    }
    //Property: HeaderText
    public string HeaderText
    {
        get { return _headerText; }
        set { _headerText = value; }
    }
    //Property: SearchType
    public string SearchType
    {
        get { return _searchType; }
        set { _searchType = value; }
    }
    //Property: SortExpression
    public string SortExpression
    {
        get { return _sortExpression; }
        set { _sortExpression = value; }
    }
}
