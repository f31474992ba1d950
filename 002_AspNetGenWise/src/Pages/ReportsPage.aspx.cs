using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DrameMex;
namespace AspNet_GenWise.Pages
{
    /// <summary>
    /// Lists the general reports and passes the chosen name to CrystalReport.aspx.
    /// </summary>
    public class ReportsPage : System.Web.UI.Page
    {
        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label lbTitle;
        protected DropDownList ddGeneralReports;
        protected Button btnRun_GeneralReports;

        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            if (!this.Page.IsPostBack)
            {
                // Filled only on first load; on postbacks view state restores the items and keeps
                // the user's selection.
                AddGeneralReports();
            }
        }

        protected void btnRun_GeneralReports_Click(object pSender, EventArgs pE)
        {
            // The name is URL-encoded into the query string, and CrystalReport reads it
            // back through ReportName.
            Response.Redirect("CrystalReport.aspx?TypeReport=General&ReportName=" + HttpUtility.UrlEncode(this.ddGeneralReports.SelectedValue));
        }

        private void AddGeneralReports()
        {
            // this function should never be called from a postback
            if (this.Page.IsPostBack) throw new Exception("Should not be called in postback");

            this.ddGeneralReports.Items.Clear();
            // add each item to the dropdown
            foreach (string lFileName in Reports.GetGeneralReports())
            {
                this.ddGeneralReports.Items.Add(lFileName);
            }
        }
    }
}
