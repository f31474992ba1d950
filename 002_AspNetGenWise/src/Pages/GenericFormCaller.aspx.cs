namespace AspNet_GenWise.Pages
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using GenWise.Web.Controls;

    using DrameMex;

    using NHibernate.Criterion;
    #endregion
    
    /// <summary>
    /// Page that lists forms in a drop-down and opens the chosen one in GenericForm.aspx; it also
    /// exposes PageValidate so other code can add object-level errors to validation.
    /// </summary>
    public class GenericFormCaller : System.Web.UI.Page, IPageValidation
    {
        #region Controls
        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList DropDown1;
        protected Button Button1;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected ObjectDataSource ObjectDataSource1;
        #endregion

        #region Variables
        private WebFormsFactory _webFormsFactory = new WebFormsFactory(SessionScope.FactoryScope);
        #endregion

        #region properties

        /// <summary>
        /// Current contents of the Drop Down's Selected Value's bound <see cref="WebForms"/> business object
        /// </summary>
        private WebForms _webFormsDropDown1 = null;

        /// <summary>
        /// Gets a reference to the currently bound <see cref="WebForms">WebForms</see> business object.
        /// </summary>
        public WebForms WebFormsDropDown1
        {
            get
            {
                // - LEAVE OBJECT = NOTHING IF DROPDOWN ISN'T LOADED TO PREVENT WASTED OBJECT INSTANTIATION
                if(DropDown1.SelectedIndex < 0)
                {
                    _webFormsDropDown1 = null;
                }
                else if(_webFormsDropDown1 == null)
                {
                    // Cached for the rest of the request; DropDown1_GetCurrent reads
                    // SelectedValue, so the index argument only has to be non-negative.
                    _webFormsDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
                }
                return _webFormsDropDown1;
            }
        }
        #endregion

        #region Events

        #region Page Events

        /// <summary>
        /// Runs every time the page is hit, including during postbacks.
        /// </summary>
        /// <param name="pSender">Reference to the control instance that raised this event, in this case 
        /// the page itself. </param>
        /// <param name="pEventArgs">Optional arguments to the event, which are rarely used</param>
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            #region - ASSOCIATE CONTROL EVENTS
            // Event wiring is not kept across postbacks, so it is redone on every request before
            // the data source binds.
            ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(this.DropDown1_ObjectCreating);
            ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(this.DropDown1_Selecting);
            #endregion
            // - END ASSOCIATE CONTROL EVENTS
        }

        protected void Button1_Click(object pSender, EventArgs pE)
        {
            string vUrl = "GenericForm.aspx";
            // Assumes an item is selected: with SelectedIndex below zero WebFormsDropDown1 is
            // null. Example: form id 7 gives "GenericForm.aspx?FormID=7".
            vUrl += "?FormID=" + WebFormsDropDown1.FormId;

            // Redirect ends the response, so nothing after this line runs.
            this.Page.Response.Redirect(vUrl);
            return;
        }

        protected List<DrameMex.Error> OnPageValidate()
        {
            List<DrameMex.Error> vResult = new List<DrameMex.Error>();
            if(_pageValidate != null)
            {
                // Invoking the multicast delegate directly would return only the last handler's
                // list, so each handler is called on its own and every non-empty result is
                // gathered.
                foreach(PageValidationEventHandler vInvocation in _pageValidate.GetInvocationList())
                {
                    List<DrameMex.Error> vErrors = vInvocation(this, EventArgs.Empty);
                    if(vErrors != null && vErrors.Count > 0)
                    {
                        vResult.AddRange(vErrors);
                    }
                }
            }
            return vResult;
        }

        public override void Validate()
        {
            // - INITIALIZE VALIDATION MESSAGES PANEL TO EMPTY STATE
            ValidationSummary1.Initialize();
            // - NORMAL CONTROL-VALIDATION PROCESSING
            base.Validate();
            // - CHECK OBJECT-RELATED VALIDATIONS WHOSE ERRORS WILL BE MAPPED TO ASP.NET CONTROLS IN THE PAGE
            List<DrameMex.Error> vPageErrors = OnPageValidate();
            // All page-level errors are joined into one message, so the summary gets a single
            // entry however many handlers report.
            if(vPageErrors.Count > 0)
            {
                ShowError(DrameMex.Error.ErrorsToString(vPageErrors));
            }
        }

        /// <summary>
        /// Adds an error message to the page's validation summary.
        /// </summary>
        /// <param name="pErrorText">The message to show</param>
        public void ShowError(string pErrorText)
        {
            // Callers must pass a non-empty message; an empty one throws rather than adding a
            // blank line to the summary.
            if(string.IsNullOrEmpty(pErrorText))
            {
                throw new ArgumentNullException("pErrorText");
            }
            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        #endregion

        #region Control Events

        #region DropDown1 Control Events

        /// <summary>
        /// Returns criteria used as Filters for DropDown1
        /// </summary>
        /// <returns>A <see cref="List(Of ICriterion)">List(Of ICriterion)</see> to be used as Filters for DropDown1.Search</returns>
        public List<ICriterion> DropDown1_GetFilters()
        {
            // An empty list means DropDown1_GetCriteria returns the basic criteria unchanged, so
            // every form is listed.
            List<ICriterion> vFilters = new List<ICriterion>();
            return vFilters;
        }

        /// <summary>
        /// Returns the criteria used as Filters for DropDown1
        /// </summary>
        /// <returns>A <see cref="NHibernate.ICriteria">NHibernate.ICritera</see> to be used as the Filter for DropDown1.Search</returns>
        public NHibernate.ICriteria DropDown1_GetCriteria()
        {
            // - SELECT ALL
            NHibernate.ICriteria vCriteria = _webFormsFactory.GetBasicCriteria();
            foreach(ICriterion vFilter in this.DropDown1_GetFilters())
            {
                vCriteria.Add(vFilter);
            }
            return vCriteria;
        }
        protected WebForms DropDown1_GetCurrent(string pAction, int pIndex)
        {
            if(pAction == "Insert")
            {
                return new WebForms();
            }
            else
            {
                // Int32.Parse throws when the selected value is not an integer, so the list's
                // value field has to hold the numeric form id.
                int vFormId = Int32.Parse(DropDown1.SelectedValue);
                WebForms vWebForms = _webFormsFactory.Fetch(vFormId);
                return vWebForms;
            }
        }
        protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // - Supplies the page's WebForms factory as the ObjectDataSource object
            pEventArgs.ObjectInstance = _webFormsFactory;
        }
        protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // Keys must match the select method's parameter names, which ObjectDataSource resolves
            // by name.
            pEventArgs.InputParameters["pSortExpression"] = "FormName";
            pEventArgs.InputParameters["pCriteria"] = this.DropDown1_GetCriteria();
        }
        protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
        }
        #endregion
        #endregion

        #endregion

        #region - DELEGATE PAGE-VALIDATION-EVENT SUPPORT CODE
        private PageValidationEventHandler _pageValidate;
        public event PageValidationEventHandler PageValidate
        {
            add { _pageValidate += value; }
            remove { _pageValidate -= value; }
        }
        #endregion
    }
}
