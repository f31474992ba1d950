using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DrameMex;
using NHibernate;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages
{
    public class MasterPage : System.Web.UI.MasterPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lbWelcome;
        protected System.Web.UI.WebControls.Label lbSecurity;
        protected System.Web.UI.WebControls.Button BtnHome;
        protected System.Web.UI.WebControls.Button BtnReports;
        protected System.Web.UI.WebControls.Button BtnGoBack;
        protected System.Web.UI.WebControls.Button btnLogOut;
        protected System.Web.UI.WebControls.DropDownList WebFormsDropDown;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;

         WebFormsFactory _webFormsFactory = new WebFormsFactory(SessionScope.FactoryScope);

        private WebForms _webFormsWebFormsDropDown = null;
        public WebForms WebFormsWebFormsDropDown
        {
            get
            {
        // The dropdown selection drives the cache. No selection clears it, and otherwise the
        // selected form is fetched only once per request.
        if (WebFormsDropDown.SelectedIndex < 0) 
        { 
            _webFormsWebFormsDropDown = null;
        }
        else if (_webFormsWebFormsDropDown == null)
        {
              /*
               * NOTE: The controls might not be bound correctly during this call
               * Read the sequence of EVENT execution in table 24-2 IN ( 
               *  Richter, Jeffrey. 2006. "CLR via C#, Second Edition." ISBN:0735621632 Microsoft Press
               */
            _webFormsWebFormsDropDown = WebFormsDropDown_GetCurrent("Select", WebFormsDropDown.SelectedIndex);
        }
			return _webFormsWebFormsDropDown; // the 'private' property has already updated in Update screen, so OK.
			
            }
        }
        
        protected void Page_Load(Object pSender, EventArgs pEventArgs)
	    {
		    // Attached on every load, like the content pages, because event subscriptions are not
		    // kept across postbacks.
		    ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(WebFormsDropDown_ObjectCreating);
		    ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(WebFormsDropDown_Selecting);

            if (Context.User.Identity.IsAuthenticated)
                lbSecurity.Text = "User : " + Context.User.Identity.Name + " -  " + WebUtils.CurrentContact.Name;
            else
                lbSecurity.Text = "User : UNKNOWN (Login Required)";


            // The SystemTitle option is a format string; its placeholder {0} receives the control
            // row's Name.
            lbWelcome.Text = string.Format( ConfigurationUtils.ReadOption ("SystemTitle"), WebUtils.ControlRow.Name);
        }

        protected void WebFormsDropDown_SelectedIndexChanged(object pSender, EventArgs pE)
        {
        // An invalid form definition throws, so the user is never sent to GenericForm with a bad
        // definition. The placeholder entry (null here) opens nothing.
        if (WebFormsWebFormsDropDown == null) return;
        if (! WebFormsWebFormsDropDown.IsValid) 
			{
			List<Error> errors = WebFormsWebFormsDropDown.Validate();
			throw new Exception("Invalid WebForm definition :" +  DrameMex.Error.ErrorsToString (errors)); // to be caught by exception utility
			}
			String url = "GenericForm.aspx?FormID=" + WebFormsWebFormsDropDown.FormId; 
			NavigationManager.Current.GoTo(url, false);
        }

        protected void BtnHome_Click(Object pSender, EventArgs pE)
        {
            NavigationManager.Current.GoTo("default.aspx", false); // == Response.Redirect
        }

        protected void BtnReports_Click(Object pSender, EventArgs pE)
        {
            NavigationManager.Current.GoTo("ReportsPage.aspx", false); // == Response.Redirect
        }

        protected void BtnGoBack_Click(Object pSender, EventArgs pE)
        {
            NavigationManager.Current.Finish();
        }   
		
		/// <summary>
		/// This method is used to collect a list of filter criteria for the WebFormsDropDown.
		/// This method returns a list of NHibernate expressions which will be executed by the 
		///  method WebFormsDropDown_GetCriteria().
		/// </summary>
		public List<ICriterion> WebFormsDropDown_GetFilters()
		{		
			List<ICriterion> expressions = new List<ICriterion>();
			return expressions;
		}
		
		/// <summary>
		/// This method returns NHibernate criteria that is used to fetch the WebFormsDropDown data.
		/// </summary>
		public NHibernate.ICriteria WebFormsDropDown_GetCriteria()
		{
			ICriteria criteria = _webFormsFactory.GetBasicCriteria();
			foreach (ICriterion expression in WebFormsDropDown_GetFilters())
			{
				criteria.Add(expression);
			}			
			return criteria;
        }	

   		/// <summary>
		/// This method returns the WebForms instance selected in WebFormsDropDown, fetched by its FormId
		/// through the ObjectFactory. Returns null when nothing usable is selected.
		/// </summary>
		protected WebForms WebFormsDropDown_GetCurrent(String pAction, int pIndex)
		{
		if (pAction == "Insert") return new WebForms();
		// An empty value or the "<New Instruction>" placeholder entry means no real form, so null
		// is returned before Int32.Parse can fail.
		if (String.IsNullOrEmpty(WebFormsDropDown.SelectedValue) || (WebFormsDropDown.SelectedValue.Contains("<New Instruction>"))) return null;
		int tmpFormId = Int32.Parse (WebFormsDropDown.SelectedValue);
        WebForms tmpWebForms = _webFormsFactory.Fetch(tmpFormId);
		return tmpWebForms;
		}
		
		/// <summary>
		/// This event eventhandler that is plugged into objectdatasource's OnObjectCreating EventHandler
		/// for WebFormsDropDown. This method attaches the WebFormsFactory object to the eventargs.
		/// </summary>
		protected void WebFormsDropDown_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _webFormsFactory;
		}
		
		/// <summary>
		/// This event is triggered as a result of the SelectData process.
		/// The input parameters of the dataSource are stuffed with the
		/// sortExpression and the criteria.
		/// </summary>
		/// <param name="pSender">the object sending the event.</param>
		/// <param name="pEventArgs">arguments for the event.</param>
		protected void WebFormsDropDown_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
				// The dropdown is always ordered by FormName, with no filters.
				pEventArgs.InputParameters["pSortExpression"] = "FormName";
				pEventArgs.InputParameters["pCriteria"] = WebFormsDropDown_GetCriteria();
		}

        protected void btnLogOut_Click(object sender, EventArgs e)
        {
            // Clearing the navigation stack before abandoning the session keeps a later Finish
            // from returning to pages visited before logout.
            NavigationManager.Current.Clear();
            Session.Abandon();
            FormsAuthentication.SignOut();
            // Context.User is cleared so the rest of this request no longer treats the user as
            // signed in.
            Context.User = null;
            Response.Redirect("login.aspx");
        }
    }
}
