/*
 * Lists the current client's published matters in the Browse1 grid and lets the user filter them
 * by the sorted column and open one for viewing. ObjectDataSource1 is handed the page's own
 * _mattersFactory, and on each select it receives an NHibernate criteria built from the search
 * box, the grid's sort expression and fixed client and publish restrictions. The grid's columns
 * are rebuilt from an XML view definition picked in ViewDropDown, whose names come from
 * CustomViews.xml. Page_Load wires the data source events on every request, sets the first view
 * and the Code sort on first load, and turns off caching; PreRender rebinds on postbacks. Errors
 * from PageValidate subscribers are added to ValidationSummary1 during Validate.
 */
using System;
using System.Collections;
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
using NHibernate;
using NHibernate.Criterion;
using AjaxControlToolkit;
using GenWise.Web.Controls;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;

namespace AspNet_GenWise.Pages
{
    public partial class MattersBrowse : System.Web.UI.Page, IPageValidation
    {
		/// <summary>
		/// Created once per page instance and shared: the data source queries through it
		/// (Browse1_ObjectCreating), and Browse1_GetCurrent fetches single matters through it.
		/// </summary>
		private MattersFactory _mattersFactory = new MattersFactory(SessionScope.FactoryScope );
		private DrameMex.Matters _mattersBrowse1;

        /// <summary>
        /// Returns null while no row is selected; otherwise it fetches the selected row's matter by
        /// its data key once and keeps it for the rest of this page instance.
        /// </summary>
        public DrameMex.Matters MattersBrowse1
        {
            get
            {
                if (Browse1.SelectedIndex < 0)
                {
                    _mattersBrowse1 = null;
                }
                else if (_mattersBrowse1 == null)
                {
                    _mattersBrowse1 = Browse1_GetCurrent("Select", Browse1.SelectedIndex);
                }

                return _mattersBrowse1;
            }
        }
     
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
			// Attached on every request because the page object is recreated each time; without
			// them the data source would build its own object and get no criteria.
			ObjectDataSource1.ObjectCreating += Browse1_ObjectCreating;
			ObjectDataSource1.Selecting += Browse1_Selecting;

            if (!IsPostBack)
            {
                List<string> viewNames = getViewNames();
                ViewDropDown.DataSource = viewNames;
                ViewDropDown.DataBind();
                // With no views in the XML, ManageViews is skipped and Browse1 keeps whatever
                // columns it already has.
                if (ViewDropDown.Items.Count > 0)
                {
                    ViewDropDown.Items[0].Selected = true;
                    ManageViews((string)ViewDropDown.SelectedValue);
                }

				// The sort expression set here drives both the header arrow in
				// Browse1_RowDataBound and the column the locator filter searches.
				Browse1.Sort("Code", SortDirection.Ascending);
            }

			// "Browse" only resets every column to visible; the "View" branch, which hides a fixed
			// set of columns, is not reached from this page's shown calls.
			Browse1_ActionChanged("Browse");
			InvalidatePage();
        }

        private void InvalidatePage()
        {
            // this is to prevent the browse/page cache.  when form is viewed >> for the first time it loads from browser, >> hitting back button will not 
            // do a second cache.  this is safer in this system since concurrency is limited  and the table updated is more important..
            Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
        }

        private void ManageViews(string pView)
        {
            // The image button goes in first, at cell 0, because Browse1_RowDataBound looks for it
            // at Cells[0].Controls[0] to store its target URL.
            Browse1.Columns.Clear();

            ButtonField lButtonField = new ButtonField();
            lButtonField.DataTextFormatString = "";
            lButtonField.HeaderText = "";
            // Matched by Browse1_RowCommand, which redirects to the URL held in the button's
            // CommandArgument.
            lButtonField.CommandName = "View";
            lButtonField.ButtonType = ButtonType.Image;
            lButtonField.ImageUrl = "~/App_Themes/EvlaVel/view.gif";
            lButtonField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            Browse1.Columns.Add(lButtonField);

            // One BoundField per view property, in the order the view lists them.
            IList<DynamicProperty> viewProperties = MatterViewXmlReader.getView(pView);
            BoundField lBoundField;
            foreach (DynamicProperty viewProperty in viewProperties)
            {
                lBoundField = new BoundField();
                lBoundField.DataField = viewProperty.DataField;
                lBoundField.HeaderText = viewProperty.HeaderText;
                // A blank SortExpression leaves the column unsortable, so it also cannot become
                // the locator filter's column.
                if (!string.IsNullOrEmpty(viewProperty.SortExpression.Trim())) lBoundField.SortExpression = viewProperty.SortExpression;
                Browse1.Columns.Add(lBoundField);
            }
        }



        #region IPageValidation Members

        /// <summary>
        /// An explicit backing delegate lets OnPageValidate walk the individual handlers.
        /// </summary>
        private event PageValidationEventHandler _pageValidate; 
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
        /// Handlers are invoked one by one through GetInvocationList because invoking a multicast
        /// delegate directly returns only the last handler's list; null or empty results are
        /// skipped. With no subscribers the result is an empty list.
        /// </summary>
        protected List<Error> OnPageValidate()
        {
            List<Error> lErrorList = new List<Error>() ;
            if (_pageValidate != null)
            {
                foreach (PageValidationEventHandler lInvocation in _pageValidate.GetInvocationList())
                {
                    List<Error> lErrorsFromHandler = lInvocation(this, EventArgs.Empty);
                    if (lErrorsFromHandler != null && lErrorsFromHandler.Count > 0)
                    {
                        lErrorList.AddRange(lErrorsFromHandler);
                    }
                }    
            }
            return lErrorList;       
        }

        public override void Validate()
        {
            // The summary is reset first so that errors from the standard validators and from the
            // custom handlers, added next, are the only ones shown.
            ValidationSummary1.Initialize();
            
            base.Validate();
            List<Error> lMessages = OnPageValidate();
            foreach (Error lMessage in lMessages)
            {
                ShowError(lMessage.ErrorMessage);
            }
        }

        public void ShowError(string pErrorText)
        {
            // An empty string is rejected too, with the same ArgumentNullException.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);            
        }

        #endregion

        #region Browse1 Methods
        protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
        {
            if (pEventArgs.CommandName == "View")
            {
                // add action to navigation manager for when user returns to Page
                NavigationManager.Current.Add(Request.RawUrl);
                // Holds the form URL set in Browse1_RowDataBound, for example
                // MatterForm.aspx?Form1_Action=View&Form1_Code=A%26B for code "A&B".
                string lCommand = pEventArgs.CommandArgument.ToString();
                Response.Redirect(lCommand);
            }

        }

        protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {
            if (pEventArgs.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)
            {
                if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;
                // A negative index means no displayed column matches the sort expression, so no
                // arrow is drawn.
                int lColumn = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                if (lColumn < 0) return;

                System.Web.UI.WebControls.Image lSortImage = new System.Web.UI.WebControls.Image();
                if ((pSender as GridView).SortDirection == SortDirection.Ascending)
                {
                    lSortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
                }
                else
                {
                    lSortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
                }
                pEventArgs.Row.Cells[lColumn].Controls.Add(lSortImage);
            }

            // Data rows get their view button's target here, because the button column itself
            // carries no per-row data.
            if (pEventArgs.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow && pEventArgs.Row.Cells.Count > 0 && pEventArgs.Row.Cells[0].Controls.Count > 0)
            {
                ImageButton lImageButton = pEventArgs.Row.Cells[0].Controls[0] as ImageButton;
                if (lImageButton != null)
                {
                    DrameMex.Matters lMatters = pEventArgs.Row.DataItem as DrameMex.Matters;
                    if (lMatters != null)
                    {
                        string lButtonCommand = "MatterForm.aspx?Form1_Action=View";
                        lButtonCommand += "&Form1_Code=" + System.Web.HttpUtility.UrlEncodeUnicode(lMatters.Code);
                        lImageButton.CommandArgument = lButtonCommand;
                    }
                }
            }
        }

        /// <summary>
        /// The search text is cleared because the locator filter applies it to the sort column;
        /// after a sort change, old text would silently filter a different column.
        /// </summary>
        protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
        {
            WebUtils.SortExpressionTransformer(pEventArgs);
            SearchText1.Text = string.Empty;
        }

        /// <summary>
        /// Holds zero or one criterion, depending on whether Browse1_GetLocatorFilter produced one.
        /// </summary>
        public List<ICriterion> Browse1_GetFilters()
        {
            List<ICriterion> lFilters = new List<ICriterion>();
            ICriterion lLocator = Browse1_GetLocatorFilter();
            if (lLocator != null)
            {
                lFilters.Add( lLocator );
            }
            return lFilters;
        }

        public ICriteria Browse1_GetCriteria()
        {
            ICriteria lCriteria = _mattersFactory.GetBasicCriteria();
            foreach(ICriterion lFilter in Browse1_GetFilters() )
            {
                lCriteria.Add(lFilter);
            }

            // Added after the user filters and always present, so a search can only narrow the
            // current client's published ("P") matters, never widen them.
            lCriteria.Add(Restrictions.Eq("ClientCode", WebUtils.CurrentClientCode));
            lCriteria.Add(Restrictions.Eq("Publish", "P"));

            return lCriteria;
        }
        protected Matters Browse1_GetCurrent(String pAction, Int32 pIndex)
        {
            // "Insert" yields a new unsaved Matters; an index past the data keys yields null;
            // otherwise the first key value is the matter code to fetch.
            if (pAction == "Insert") return new Matters();
            if (Browse1.DataKeys.Count <= pIndex) return null;

            string lCode = (string)Browse1.DataKeys[pIndex][0];
            Matters lFetchedData = _mattersFactory.Fetch(lCode);

            return lFetchedData;
        }

        /// <summary>
        /// Handler to give factory object to the datasource when creating it.
        /// </summary>
        protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // Hands the page's factory to the data source, so queries use the same factory scope
            // as Browse1_GetCurrent.
            pEventArgs.ObjectInstance = _mattersFactory;
        }

        /// <summary>
        /// Handler to give criteria and remove sortexpression from
        /// handling the query.
        /// </summary>
        protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            //Passing a Sort Expression in will break things
            if (pEventArgs.ExecutingSelectCount)
            {
                pEventArgs.InputParameters.Remove("pSortExpression");
            }
            // The select call and the count call both receive the same criteria, so paging totals
            // match the filtered rows.
            pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
        }

        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
            foreach (DataControlField field in Browse1.Columns)
            {
                // Spaces are removed before comparing, so a column headed "Our Ref." is found as
                // "OurRef."; null is returned when no header matches.
                String lModifiedHeaderText = field.HeaderText.Replace(" ", string.Empty);
                if (lModifiedHeaderText == pHeaderText) return field;
            }
            return null;
        }


        private void Browse1_ActionChanged(string pNewAction)
        {
            foreach (DataControlField field in Browse1.Columns)
            {
                field.Visible = true;
            }

            // Every column is made visible first, so "View" hides its fixed set from a clean
            // state; any action other than "View" or "Browse" throws.
            switch (pNewAction)
            {
                case "View":
                    Browse1_GetProperty("OurRef.").Visible = false;
                    Browse1_GetProperty("YourRef.").Visible = false;
                    Browse1_GetProperty("Matter/CaseDescription").Visible = false;
                    Browse1_GetProperty("Started").Visible = false;
                    Browse1_GetProperty("Solicitor").Visible = false;
                    Browse1_GetProperty("Department").Visible = false;
                    Browse1_GetProperty("WorkType").Visible = false;
                    Browse1_GetProperty("OriginalDebt").Visible = false;
                    Browse1_GetProperty("BalanceofDebt").Visible = false;
                    break;
                case "Browse":
                    break;
                default:
                    throw new Exception("Action not supported :" + pNewAction);
            }
        }

        protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
        {
            //As the Gridview needs to be bound for the Paging and sorting
            if (IsPostBack)
            {
                // Binding here, after click and sort handlers have run, means the search text and
                // sort expression from this postback are in the criteria.
                Browse1.DataBind();
            }
        }

        #endregion
        #region Search Panel Methods

        public ICriterion Browse1_GetLocatorFilter()
        {
            // A filter is built only when there is search text, a sort column, and a property in
            // the current view whose SortExpression equals that column.
            string DisplayedProperty = Browse1.SortExpression;
            ICriterion RetValue = null;

            if (string.IsNullOrEmpty(SearchText1.Text)) return RetValue;
            if (string.IsNullOrEmpty(DisplayedProperty)) return RetValue;

            IList<DynamicProperty> viewProperties = MatterViewXmlReader.getView((string)ViewDropDown.SelectedValue);
            DynamicProperty property = null;
            foreach (DynamicProperty viewProperty in viewProperties)
            {
                if (viewProperty.SortExpression == DisplayedProperty)
                {
                    property = viewProperty;
                    break;
                }
            }

            if (property == null) return RetValue;

            PropertyInfo lProperty = typeof(DrameMex.Matters).GetProperty(property.SortExpression);

            object lTypedEnteredValue = null;

            // The property's type name picks how the text is parsed; nullable types also match
            // because their FullName includes the underlying type. Text that fails to parse as a
            // number becomes 0.
            if (lProperty.PropertyType.FullName.ToLower().Contains("decimal") || lProperty.PropertyType.FullName.ToLower().Contains("int"))
            {
                decimal lOutputDecimal;
                decimal.TryParse(SearchText1.Text, out lOutputDecimal);
                lTypedEnteredValue = lOutputDecimal;
            }
            else if (lProperty.PropertyType.FullName.ToLower().Contains("datetime"))
            {
                DateTime lOutputDate;
                // Unparsable dates fall back to today; for "greater", one second is subtracted so
                // a date entered as midnight still includes records at exactly that midnight.
                if (!DateTime.TryParse(SearchText1.Text, out lOutputDate)) lOutputDate = System.DateTime.Today;
                lTypedEnteredValue = property.SearchType.ToLower() == "greater" ? lOutputDate.AddSeconds(-1) : lOutputDate;

            }
            // For types other than number or date the typed value stays null, so only "like" is
            // meaningful for them.
            switch (property.SearchType.ToLower())
            {
                case "like":
                    // Uses the raw text, matched anywhere in the value and ignoring case.
                    RetValue = new LikeExpression(property.SortExpression, SearchText1.Text, MatchMode.Anywhere, null, true);
                    break;
                case "equal":
                    RetValue = Restrictions.Eq(property.SortExpression, lTypedEnteredValue);
                    break;
                case "greater":
                    RetValue = Restrictions.Gt(property.SortExpression, lTypedEnteredValue);
                    break;
                default:
                    // An unknown search type gives no filter, so the full list is shown.
                    RetValue = null;
                    break;
            }
            return RetValue;
        }

        #endregion

        #region  SearchBtn1 Methods

        protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
        {
            // Rebinding runs Browse1_Selecting, which reads the current search text into the
            // criteria.
            Browse1.DataBind();
        }

        #endregion

		protected string Browse1_GetFormURL_View(DrameMex.Matters pMatters)
		{
			if (pMatters == null) throw new ArgumentNullException("pMatters");
			// Builds the same view URL as Browse1_RowDataBound, with the code URL-encoded so
			// characters such as & stay inside the parameter.
			string lURL = "MatterForm.aspx?Form1_Action=View";
			lURL += "&Form1_Code=" + System.Web.HttpUtility.UrlEncodeUnicode(pMatters.Code.ToString());
			return lURL;
		}
        protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
        }

        protected void ViewDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds columns for the new view; the grid's sort expression is kept, so the
            // locator filter will look for that column in the new view.
            ManageViews((string)ViewDropDown.SelectedValue);
        }


        private List<string> getViewNames()
        {
            List<string> enquiryViewList = new List<string>();

            string directory = Server.MapPath(".");
            // The file is read from the MatterView folder under the page's own directory on every
            // first load.
            directory += "\\MatterView\\CustomViews.xml";

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops the document from fetching external resources while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(directory);

            XmlNodeList nodes = xmlDoc.GetElementsByTagName("Grid");
            //Only one element in this node should be fetched
            XmlNodeList listedColumns = ((XmlElement)nodes[0]).GetElementsByTagName("View");

            foreach (XmlElement element in listedColumns)
            {
                // Returns each view's Name attribute, in document order; the first one becomes the
                // default view in Page_Load.
                enquiryViewList.Add(element.GetAttribute("Name"));
            }

            return enquiryViewList;
        }

    }
}
