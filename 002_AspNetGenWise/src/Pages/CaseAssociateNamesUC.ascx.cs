using System;
using System.Collections.Generic;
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
using NHibernate.Criterion;//Alias Expression

namespace AspNet_GenWise.Pages
{
    /// <summary>
    /// NOTE:
    /// This UC expects to be only on the Browse variable states.   !!!
    /// </summary>
    public class CaseAssociateNamesUC : System.Web.UI.UserControl, ISelect, IAssociateTypeFilter
    {

        /// <summary>
        /// The factory is bound to the current session scope when the control is built, and the
        /// same instance is handed to the data source in Browse1_ObjectCreating.
        /// </summary>
        private CaseAssociatesNamesFactory _caseAssociatesNamesFactory = new CaseAssociatesNamesFactory(SessionScope.FactoryScope);
        private DrameMex.CaseAssociatesNames _caseAssociatesNamesBrowse1;
        private string _filterOnAssociateType = null;

        protected System.Web.UI.WebControls.Button BtnOpenSelect;
        protected System.Web.UI.WebControls.Button BtnUnSelect;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Label SearchLabel1;
        protected System.Web.UI.WebControls.TextBox SearchText1;
        protected System.Web.UI.WebControls.Button SearchBtn1;
        protected System.Web.UI.WebControls.GridView Browse1;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

        /// <summary>
        /// Caches the fetched record until the grid has no selection; a negative SelectedIndex
        /// clears the cache so a stale record is never returned.
        /// </summary>
        public CaseAssociatesNames CaseAssociatesNamesBrowse1
        {
            get
            {
                if (Browse1.SelectedIndex < 0)
                {
                    _caseAssociatesNamesBrowse1 = null;
                }
                else if (_caseAssociatesNamesBrowse1 == null)
                {
                    _caseAssociatesNamesBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
                }
                return _caseAssociatesNamesBrowse1;
            }
        }

        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {

            // Handlers are attached on every load, postbacks included, because ASP.NET does not
            // keep event wiring between requests.
            ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
            ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);


            if (!IsPostBack)
            {
                this.Panel1.Visible = false;     // Hides the popup dialog
                this.BtnOpenSelect.Text = "Select Solicitor";
                this.BtnOpenSelect.CausesValidation = false;   // Don't allow validation on the title of UC button

                //By default, sort on first column that's obviously...mates!
                Browse1.Sort("Company", SortDirection.Ascending);
            }
            else
            {
            }
            // Runs on every request so all columns are made visible again; any action other than
            // "Browse" throws here.
            Browse1_ActionChanged("Browse");

        }


        protected void BtnOpenSelect_Click(object pSender, EventArgs pE)
        {
            // Toggles the pop-up; closing it without picking a row counts as clearing the
            // selection.
            this.Panel1.Visible = !this.Panel1.Visible;

            if (!this.Panel1.Visible)
            {
                // Subscribers receive null as the sender, which here means no associate is
                // selected.
                SelectedObjectChanged(null, new EventArgs());
            }
        }
        protected void BtnUnSelect_Click(object pSender, EventArgs pE)
        {
            this.Panel1.Visible = false;
            SelectedObjectChanged(null, new EventArgs());
        }
        public void ShowError(string pErrorText)
        {
            // An empty message is rejected rather than adding a blank line to the summary.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
        {
            // When button command with name arg of 'Select' is clicked...
            if (pEventArgs.CommandName == "Select")
            {
                // none

            }

        }

        protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {

            // Add a tail arrow header to indicate SortExpression
            if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {
                // With no sort set there is no column to mark, so the header is left without an
                // arrow.
                if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;
                int lColumnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                // A negative index means no column matches the sort expression; adding the image
                // would index past the cells.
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


            if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
            {


            }
        }

        protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
        {
            WebUtils.SortExpressionTransformer(pEventArgs);
            // The search box always filters on the sorted column, so the text is cleared when the
            // sort column changes.
            SearchText1.Text = string.Empty;
        }

        public List<NHibernate.Criterion.ICriterion> Browse1_GetFilters()
        {
            List<NHibernate.Criterion.ICriterion> lFilters = new List<NHibernate.Criterion.ICriterion>();

            ICriterion lLocatorFilter = Browse1_GetLocatorFilter();

            if (lLocatorFilter != null)
            {
                lFilters.Add(lLocatorFilter);
            }

            return lFilters;
        }

        public NHibernate.ICriteria Browse1_GetCriteria()
        {
            // Filters are added first and the associate type last; every query must carry the type
            // restriction.
            NHibernate.ICriteria lCriteria = _caseAssociatesNamesFactory.GetBasicCriteria();

            foreach (ICriterion lCriterion in Browse1_GetFilters())
            {
                lCriteria.Add(lCriterion);
            }

            // based on the _filterOnAssociateType
            if (string.IsNullOrEmpty(_filterOnAssociateType)) throw new ArgumentNullException("Incorrect UC usage. _filterOnAssociateType needs to be set from caller");
            lCriteria.Add(Restrictions.Eq("Type", _filterOnAssociateType));

            return lCriteria;
        }

        protected CaseAssociatesNames Browse1_GetCurrent(string pAction, int pIndex)
        {
            // Insert needs no row, so an empty record is returned without touching the grid.
            if (pAction == "Insert") return new CaseAssociatesNames();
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
            if (!(Browse1.DataKeys.Count > pIndex))
            {
                return null;
            }

            // The first data key is read as a string, so the key field must be a string property.
            string lIdStr = (string)Browse1.DataKeys[pIndex][0];
            CaseAssociatesNames lCaseAssociatesNames = _caseAssociatesNamesFactory.Fetch(lIdStr);
            return lCaseAssociatesNames;
        }


        protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // Hands the page's factory to the data source so the query uses the same session
            // instead of a new instance.
            pEventArgs.ObjectInstance = _caseAssociatesNamesFactory;
        }


        protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // The count query cannot take a sort argument, so it is removed only for the count
            // call.
            if (pEventArgs.ExecutingSelectCount)
            {
                pEventArgs.InputParameters.Remove("pSortExpression");
            }

            //When Load from business object factory, use a delegate as Criteria
            pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();

        }



        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {

            // Spaces are stripped from the column titles but not from the argument, so callers
            // pass the title without spaces, e.g. "Company Name" is matched by "CompanyName".
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");

            //Under attention: some strip-out of header text may be required
            //Eg. the header name may contain a space
            //Might research for a tolerant way to retreive columns by titles
            string lHeaderTextStriped;
            foreach (DataControlField lField in Browse1.Columns)
            {
                lHeaderTextStriped = lField.HeaderText.Replace(" ", string.Empty);
                if (lHeaderTextStriped == pHeaderText) return lField;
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
                case "Browse":
                    //Browse mode
                    break;
                default:
                    throw new Exception("Action not supported :" + pNewAction);
            } //switch
        }

        protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
        {

            // The grid is rebound on every postback so it reflects the current search text and
            // sort.
            if (IsPostBack)
            {
                Browse1.DataBind();
            }
        }

        public NHibernate.Criterion.ICriterion Browse1_GetLocatorFilter()
        {
            // The sort column decides which field the search text is matched against; any other
            // sort column means no filter.
            string lLoc = Browse1.SortExpression;
            ICriterion lFilter = null;

            // Return if not filter needed
            if (string.IsNullOrEmpty(SearchText1.Text)) return lFilter;

            try
            {
                switch (lLoc)
                {
                    case "Company":
                        // Matches anywhere in the field, ignoring case, e.g. "smi" finds "Smith &
                        // Co".
                        lFilter = new NHibernate.Criterion.LikeExpression("Company", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    case "Name":
                        lFilter = new NHibernate.Criterion.LikeExpression("Name", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    case "Address":
                        lFilter = new NHibernate.Criterion.LikeExpression("Address", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    default:
                        lFilter = null;
                        break;
                } //swtich
            }
            catch (FormatException)
            {
                // Clearing the text stops the same bad value being applied again on the next bind.
                ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }

            return lFilter;
        }

        protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
        {
            Browse1.DataBind();
        }

        protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
            // Listeners are told first, then the pop-up is closed.
            OnSelectedObjectChanged();
            this.Panel1.Visible = false;
        }



        #region ISelect
        public object SelectedObject
        {
            get
            {
                return CaseAssociatesNamesBrowse1;
            }
        }

        public event EventHandler SelectedObjectChanged;
        protected virtual void OnSelectedObjectChanged()
        {
            if (SelectedObjectChanged != null)
            {
                SelectedObjectChanged(this.SelectedObject, EventArgs.Empty);
            }
        }
        #endregion

        #region IAssociateTypeFilter

        /// <summary>
        /// set the associate type that will be returned by the br
        /// </summary>
        /// CaseAssociatesTypes
        public void SetAssociateType(string pAssociateType)
        {
            // Must be set by the host before the grid binds; Browse1_GetCriteria filters on this
            // value.
            _filterOnAssociateType = pAssociateType;
        }
        #endregion
        
        
    }
}
