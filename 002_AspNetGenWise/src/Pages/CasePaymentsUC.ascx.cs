using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using DrameMex;
using NHibernate;
using NHibernate.Criterion;
using GenWise.Web.Controls;


namespace AspNet_GenWise.Pages
{
  /// <summary> Code behind file for CasePaymentsUC.aspx page </summary>
  public partial class CasePaymentsUC : System.Web.UI.UserControl
  {
    #region Constructors

    /// <summary>Constructor </summary>
    public CasePaymentsUC() { }

    #endregion Constructors

    #region Fields

    private Matters _currentMatter = null;

    #endregion Fields 

    #region Properties

    /// <summary>
    /// Fetched at most once per control instance, unless BOUtils returns null.
    /// </summary>
    protected Matters CurrentMatter
    {
      get
      {
        if (_currentMatter == null)
        {
          _currentMatter = BOUtils.GetCurrentMatter();
        }
        return _currentMatter;
      }
    }

     

    /// <summary>
    /// Gets the current DebtCostingLedgerBrowse1 for the Details page
    /// </summary>
    public DebtCostingLedger DebtCostingLedgerBrowse1
    {
      get
      {
        // The cached row is cleared when nothing is selected. It is not refreshed if the selection
        // changes later in the same request.
        if (Browse1.SelectedIndex < 0)
          _debtCostingLedgerBrowse1 = null;
        else if (_debtCostingLedgerBrowse1 == null)
          _debtCostingLedgerBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
        return _debtCostingLedgerBrowse1;
      }
    }


    #endregion Properties

    #region Event Handlers

    protected string FormatNullable(decimal? pDecimal)
    {
      // A null amount is shown as zero in the same numeric format as real values.
      if (!pDecimal.HasValue || !pDecimal.HasValue)
        return decimal.Parse("0").ToString(WebUtils.NumericFormat);
      else
        return pDecimal.Value.ToString(WebUtils.NumericFormat);
    }
    /// <summary>
    /// Load Page Event
    /// </summary>
    /// <param name="pSender"></param>
    /// <param name="pEventArgs"></param>
    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
      this.RefreshMattersInfo();
      //Assign Event Handlers
      ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
      // Event subscriptions do not survive postbacks, so they are attached on every load.
      ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
      // The default sort applies only on first load. Afterwards the grid keeps the user's sort in
      // view state.
      if (!IsPostBack)
      {
        //Do the default Sort in Browse action
        Browse1.Sort("Date", SortDirection.Descending);
      }

      //Set action for form Browse1
      Browse1_ActionChanged("Browse");


    }

    /// <summary> Handles the Click event for the NavigationButton BtnPostPayment </summary>
    protected void BtnPostPayment_Click(Object pSender, EventArgs pE)
    {
      Session["mattersForms_SelectedTab"] = "TabPayments";
      NavigationManager.Current.GoTo("PostPayments.aspx", true);
    }

    /// <summary> Handles the Click event for the NavigationButton BtnPostCosts </summary>
    protected void BtnPostCosts_Click(Object pSender, EventArgs pE)
    {
      Session["mattersForms_SelectedTab"] = "TabPayments";
      // Records this URL so the costs page can return here when it finishes.
      NavigationManager.Current.Add(Request.RawUrl);

      Response.Redirect("PostCosts.aspx");
    }

    #region Browse1 Event Handlers

    /// <summary> RowDataBound event handler for Browse1 </summary>
    protected void Browse1_RowDataBound(Object pSender
      , GridViewRowEventArgs pEventArgs)
    {
      if (pEventArgs.Row.RowType == DataControlRowType.Header)
      {
        // The arrow goes in the header only, and is skipped when there is no sort or its column is
        // not found.
        if (String.IsNullOrEmpty((pSender as GridView).SortExpression))
          return;
        int columnIndex = WebUtils.FindColumnIndex(pSender as GridView
          , (pSender as GridView).SortExpression);
        if (columnIndex < 0)
          return;
        System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
        if ((pSender as GridView).SortDirection == SortDirection.Ascending)
        {
          image.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
        }
        else
        {
          image.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
        }
        pEventArgs.Row.Cells[columnIndex].Controls.Add(image);
      }
    }

    /// <summary> Sorting event handler for Browse1 </summary>
    protected void Browse1_Sorting(Object pSender
      , GridViewSortEventArgs pEventArgs)
    {
      // The search text is read according to the sort column, so old text would be parsed against
      // the new column's type.
      WebUtils.SortExpressionTransformer(pEventArgs);
      SearchText1.Text = string.Empty;
    }

    /// <summary> Returns the filters list for the Browse method </summary>
    public List<ICriterion> Browse1_GetFilters()
    {
      List<ICriterion> pExpressions = new List<ICriterion>();
      ICriterion expression = Browse1_GetLocatorFilter();
      if (expression != null) { pExpressions.Add(expression); }
      //Extra expressions
      /************START FILTER**********/
      string caseCode = BOUtils.GetCurrentMatterCaseCode();
      // Throws rather than list ledger rows for every case. Results are always restricted to the
      // current case code.
      if (String.IsNullOrEmpty(caseCode))
        throw new Exception("Case Code should have been previously selected");
      ICriterion filteraccount = Restrictions.Eq(
          "Mattercode",caseCode);
      pExpressions.Add(filteraccount);
       
      return pExpressions;
    }

    /// <summary> Returns the criteria to be passed on the Browse1_Select </summary>
    public ICriteria Browse1_GetCriteria()
    {
      ICriteria criteria = _debtCostingLedgerFactory.GetBasicCriteria();
      foreach (ICriterion expression in Browse1_GetFilters())
      {
        criteria.Add(expression);
      }
      return criteria;
    }

    /// <summary> Gets the current DebtCostingLedger for the page</summary>
    /// <param name="pAction">Current Action of the page</param>
    /// <param name="pIndex">The index of the object on which the current action is operating</param>
    /// <returns>Instance of DebtCostingLedger</returns>
    protected DebtCostingLedger Browse1_GetCurrent(string pAction, int pIndex)
    {
      // Insert gets a fresh object; an index past the data keys yields null.
      if (pAction == "Insert") return new DebtCostingLedger();
      else if (Browse1.DataKeys.Count <= pIndex)
      {
        return null;
      }
      else
      {
        // The cast assumes the grid's data key is an int.
        int myKey = (int)Browse1.DataKeys[pIndex].Value;
        DebtCostingLedger debtCostingLedger = _debtCostingLedgerFactory.Fetch(myKey);
        return debtCostingLedger;
      }
    }

    /// <summary> Creates the data source control for the form Browse1 </summary>
    protected void Browse1_ObjectCreating(Object pSender
      , ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _debtCostingLedgerFactory;
    }

    /// <summary> Handles the data source control Selecting event for the form Browse1 </summary>
    protected void Browse1_Selecting(Object pSender
      , ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      // The count query takes no sort parameter, so it is removed before the call.
      if (pEventArgs.ExecutingSelectCount)
      {
        pEventArgs.InputParameters.Remove("pSortExpression");
      }
      // Criteria are rebuilt on each select, so the current search text and case code always
      // apply.
      pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
    }

    /// <summary> Returns the <see cref="DataControlField"/> for the property </summary>
    /// <param name="pHeaderText">The Header Text of the property</param>
    /// <returns>The <see cref="DataControlField"/> for the property</returns>
    protected DataControlField Browse1_GetProperty(string pHeaderText)
    {
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      foreach (DataControlField field in Browse1.Columns)
      {
        // Spaces are stripped before a case-sensitive compare, so "Premium Paid" matches
        // "PremiumPaid".
        string myField = field.HeaderText.Replace(" ", string.Empty);
        if (myField == pHeaderText)
          return field;
      }
      return null;
    }

    /// <summary> Handles the Browse1 ActionChanged event </summary>
    private void Browse1_ActionChanged(string pNewAction)
    {
      foreach (DataControlField field in Browse1.Columns)
      {
        field.Visible = true;
      }
      // Only Browse is supported, and all columns stay visible; any other action throws.
      switch (pNewAction)
      {
        case "Browse":
          return;
        default:
          throw new Exception("Action not supported :" + pNewAction);
      }
    }

    /// <summary> Handles the data bound control OnPreRender event for the 
    /// form Browse1 </summary>
    protected void Browse1_PreRender(Object pSender, EventArgs pEventArgs)
    {
      // Rebinds on postback so the grid reflects search and sort changes made by event handlers.
      if (IsPostBack)
      {
        Browse1.DataBind();
      }
    }

    #endregion Browse1 Event Handlers
    #region Browse1 Locator Event Handlers

    ///<summary> Returns the locator 's filter </summary>
    public ICriterion Browse1_GetLocatorFilter()
    {
      //Set Up the filter Expression 
      string sortExpression = Browse1.SortExpression;
      ICriterion ex = null;
      // Empty search text means no locator filter.
      if (String.IsNullOrEmpty(SearchText1.Text))
        return ex;
      try
      {
        switch (sortExpression)
        {
          case "Date":
            // Subtracting one second turns "greater than" into "at or after", so rows stamped
            // exactly at the entered time are included.
            ex = Restrictions.Gt("Date", DateTime.Parse(SearchText1.Text).AddSeconds(-1));
            break;
          case "Paymentmethod":
            // This is a case-insensitive substring match.
            ex = new LikeExpression("Paymentmethod", SearchText1.Text, MatchMode.Anywhere, null, true);
            break;
          case "Type":
            ex = new LikeExpression("Type", SearchText1.Text, MatchMode.Anywhere, null, true);
            break;
          case "Value":
            // Amount columns match only on exact equality.
            ex = Restrictions.Eq("Value", Decimal.Parse(SearchText1.Text));
            break;
          case "Premiumpaid":
            ex = Restrictions.Eq("Premiumpaid", Decimal.Parse(SearchText1.Text));
            break;
          case "Interestpaid":
            ex = Restrictions.Eq("Interestpaid", Decimal.Parse(SearchText1.Text));
            break;
          case "Costspaid":
            ex = Restrictions.Eq("Costspaid", Decimal.Parse(SearchText1.Text));
            break;
          case "Interest":
            ex = Restrictions.Eq("Interest", Decimal.Parse(SearchText1.Text));
            break;
          case "Costs":
            ex = Restrictions.Eq("Costs", Decimal.Parse(SearchText1.Text));
            break;
          // An unknown sort column ignores the search text.
          default:
            ex = null;
            break;
        }//switch
      }
      catch (FormatException)
      {
        // On a parse failure ex stays null, so the grid lists unfiltered rows and the text is
        // cleared.
        ShowError("The Search content was not correct (did not match the Property's type).");
        SearchText1.Text = string.Empty;
      }
      catch (OverflowException)
      {
        ShowError("The Search content was not correct (did not match the Property's type).");
        SearchText1.Text = string.Empty;
      }
      return ex;
    }

    /// <summary> It will call the DataBind() to the Browse1, to refresh it with new Locator criteria  </summary>
    protected void SearchBtn1_Click(Object pSender, EventArgs pEventArgs)
    {
      Browse1.DataBind();
    }



    #endregion Browse1 Event Handlers

    #endregion Event Handlers

    #region Methods

    #region Validation

    /// <summary>
    /// An empty message throws instead of adding a blank entry.
    /// </summary>
    public void ShowError(string pErrorText)
    {
      if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
      ValidationSummary1.AddErrorMessage(pErrorText);
    }

    #endregion

    private void RefreshMattersInfo()
    {
      // A missing original debt is shown as zero.
      this.lbOriginalDebt.Text = CurrentMatter.OriginalDebt.GetValueOrDefault().ToString(WebUtils.NumericFormat);
      this.lbOutstanding.Text = CurrentMatter.OutstandingAmount.ToString(WebUtils.NumericFormat);
    }

    #endregion Methods

    #region Member variables

    private DebtCostingLedger _debtCostingLedgerBrowse1 = null;
    private DebtCostingLedgerFactory _debtCostingLedgerFactory = new DebtCostingLedgerFactory(SessionScope.FactoryScope);
    #endregion
  }
}
