/*
 * Lists the user-defined field answers of the current matter case in a grid, each joined to its
 * field definition. The ObjectDataSource is given this control's own factory as its instance.
 * Before each select, the Selecting handler hands it NHibernate criteria restricted to the current
 * case code. The grid is sorted by field prompt on first load and bound again on each postback,
 * and each answer is shown through GetDisplayValue as a date or as HTML-encoded text.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DrameMex;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages
{
public class CaseUDFAnswersUC : System.Web.UI.UserControl
{
    #region Members

    /// <summary>
    /// ObjectCreating hands this instance to the data source, and Browse1_GetCriteria and
    /// Browse1_GetCurrent also use it, so the list query and single-row fetches go through one
    /// factory.
    /// </summary>
    private DrameMex.CaseUDFAnswersFactory _caseUDFAnswersFactory = new DrameMex.CaseUDFAnswersFactory(SessionScope.FactoryScope);
    private DrameMex.CaseUDFAnswers _caseUDFAnswersBrowse1;

    protected GridView Browse1;
    protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
    protected ObjectDataSource ObjectDataSource1;

    /// <summary>
    /// Fetched lazily through Browse1_GetCurrent with the "Select" action and kept in the cache
    /// field; a selection index below zero resets the cache to null.
    /// </summary>
    public DrameMex.CaseUDFAnswers CaseUDFAnswersBrowse1
    {
        get
        {
            if (this.Browse1.SelectedIndex < 0)
            {
                this._caseUDFAnswersBrowse1 = null;
            }
            else if (this._caseUDFAnswersBrowse1 == null)
            {
                this._caseUDFAnswersBrowse1 = this.Browse1_GetCurrent("Select", this.Browse1.SelectedIndex);
            }
            return this._caseUDFAnswersBrowse1;
        }
    }

    #endregion

    #region Events Handling

    protected void Page_Load(object pSender, EventArgs pEventArgs)
    {
        // Handlers are attached on every load because event subscriptions made in code do not
        // carry over between requests, and they must be in place before the data source selects.
        this.ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
        this.ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);

        if (!IsPostBack)
        {
            // Initial sort on the joined definition's prompt; on postbacks the grid keeps its sort
            // state in view state.
            this.Browse1.Sort("SystemUserDefinedFields.Prompt", SortDirection.Ascending);
        }

        // Makes every column visible; "Browse" is the only action accepted.
        this.Browse1_ActionChanged("Browse");
    }

    public void ShowError(string pErrorText)
    {
        if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
        ValidationSummary1.AddErrorMessage(pErrorText);

    }
    
    protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
    {
        // Only the header row is changed: if the sort expression maps to a column, an ascending or
        // descending arrow image is appended to that header cell; no sort expression or no
        // matching column leaves it as is.
        if (pEventArgs.Row.RowType == DataControlRowType.Header)
        {
            if (String.IsNullOrEmpty(((GridView)pSender).SortExpression)) return;

            int _columnIndex = WebUtils.FindColumnIndex((GridView)pSender, ((GridView)pSender).SortExpression);
            if (_columnIndex < 0) return;

            Image _sortImage = new Image();
            if (((GridView)pSender).SortDirection == SortDirection.Ascending)
                _sortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
            else _sortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
            pEventArgs.Row.Cells[_columnIndex].Controls.Add(_sortImage);
        }
    }

    protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
    {
        WebUtils.SortExpressionTransformer(pEventArgs);
    }

    #endregion

    #region Selecting event

    /// <summary>
    /// Returns a one-item list holding an equality on Casecode, taken from the current matter case
    /// code, and Browse1_GetCriteria adds each entry to every select.
    /// </summary>
    public List<NHibernate.Criterion.ICriterion> Browse1_GetFilters()
    {
        List<NHibernate.Criterion.ICriterion> _filterExpressions = new List<NHibernate.Criterion.ICriterion>();

        String matterCaseCode = BOUtils.GetCurrentMatterCaseCode();
        ICriterion matterCaseCodeFilter = Restrictions.Eq("Casecode", matterCaseCode);
        _filterExpressions.Add(matterCaseCodeFilter);

        return _filterExpressions;
    }

    public NHibernate.ICriteria Browse1_GetCriteria()
    {
        NHibernate.ICriteria _criteria = _caseUDFAnswersFactory.GetBasicCriteria();
        // The left outer join keeps answers that have no field definition, and it creates the
        // "SystemUserDefinedFields" alias used by the initial prompt sort expression.
        _criteria.CreateCriteria("SystemUserDefinedFields", "SystemUserDefinedFields", global::NHibernate.SqlCommand.JoinType.LeftOuterJoin);

        foreach (NHibernate.Criterion.ICriterion _filter in this.Browse1_GetFilters())
        {
            _criteria.Add(_filter);
        }

        return _criteria;
    }

    #endregion

    #region Dynamic Behavior

    protected DrameMex.CaseUDFAnswers Browse1_GetCurrent(string pAction, int pIndex)
    {
        // An "Insert" action yields a new empty answer, and an index at or past the data key count
        // yields null; for example, index 3 with 3 keys returns null.
        if (pAction == "Insert")
            return new DrameMex.CaseUDFAnswers();
        else if (Browse1.DataKeys.Count <= pIndex)
        {
            return null;
        } 
        else 
        {
            // Data key order is case code, UDF file, then UDF name, as the grid's DataKeyNames
            // and the factory's Fetch take them.
            string _pCaseCode = (string)this.Browse1.DataKeys[pIndex][0];
            string _pUdffile = (string)this.Browse1.DataKeys[pIndex][1];
            string _pUdfname = (string)this.Browse1.DataKeys[pIndex][2];
            DrameMex.CaseUDFAnswers _item = _caseUDFAnswersFactory.Fetch(_pCaseCode, _pUdffile, _pUdfname);
            return _item;
        }
    }

    //// ObjectDataSource Events
    protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
    {
        // Supplies the existing factory instead of letting the data source construct one.
        pEventArgs.ObjectInstance = this._caseUDFAnswersFactory;
    }

    protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
    {
        // For the row-count call the sort expression is removed from the parameters, while the
        // criteria are set for both the count call and the data call.
        if (pEventArgs.ExecutingSelectCount)
        {
            pEventArgs.InputParameters.Remove("pSortExpression");
        }

        pEventArgs.InputParameters["pCriteria"] = this.Browse1_GetCriteria();
    }

    protected DataControlField Browse1_GetProperty(string pHeaderText)
    {
        if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
        foreach (DataControlField column in Browse1.Columns)
        {
            // Header text is compared with its spaces removed, so "Case Code" matches the argument
            // "CaseCode" but not "Case Code"; no match returns null.
            string headerText = column.HeaderText.Replace(" ", string.Empty);
            if (headerText == pHeaderText)
                return column;
        }
        return null;
    }

    private void Browse1_ActionChanged(string pNewAction)
    {
        foreach (DataControlField column in Browse1.Columns)
        {
            column.Visible = true;
        }

        switch (pNewAction)
        {
            case "Browse":
                break;
            default:
                throw new Exception("Action not supported :" + pNewAction);
        }
    }
    
    protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
    {
        // Binding again on postback makes the data source select again with fresh criteria instead
        // of showing only the rows restored from view state.
        if (this.IsPostBack)
        {
            this.Browse1.DataBind();
        }
    }

    /// <summary>
    /// Returns "(NULL)" when the item, its definition or the prompt is null.
    /// </summary>
    public string Browse1_GetCaseUDFAnswers_SystemUserDefinedFields_Prompt(DrameMex.CaseUDFAnswers pDataItem)
    {
        if (pDataItem == null) return "(NULL)";
        if (pDataItem.SystemUserDefinedFields == null) return "(NULL)";
        if (pDataItem.SystemUserDefinedFields.Prompt == null) return "(NULL)";
        return pDataItem.SystemUserDefinedFields.Prompt;
    }

    public string GetDisplayValue(DrameMex.CaseUDFAnswers pDataItem)
    {
        if (pDataItem == null) return "(NULL)";

        // A date is shown only if a date value exists, the definition type trimmed and lower-cased
        // equals "date", and the year is after 1900; for example, type "Date  " with 1 January
        // 1900 falls to the text branches. Otherwise Text1 is HTML-encoded and each
        // Environment.NewLine becomes <br/>, so "a<b" + newline + "c" gives "a&lt;b<br/>c".
        if (pDataItem.DateValue.HasValue 
            && pDataItem.SystemUserDefinedFields != null
            && pDataItem.SystemUserDefinedFields.Type.TrimEnd ().ToLower() == "date"
            && pDataItem.DateValue.Value.Year > 1900  )
            return pDataItem.DateValue_Date;
        else if (pDataItem.Text1 != null && pDataItem.Text1.Contains(System.Environment.NewLine))
            return HttpUtility.HtmlEncode(pDataItem.Text1).Replace(System.Environment.NewLine, "<br/>");
        else
            return HttpUtility.HtmlEncode(pDataItem.Text1);
    }

    #endregion
}
}
