namespace AspNet_GenWise.Pages
{
    public partial class Sec_UsersRolesBrowse
    {
        protected global::System.Web.UI.ScriptManager scriptManager1;
        protected global::System.Web.UI.WebControls.Label SearchLabel1;
        protected global::System.Web.UI.WebControls.TextBox SearchText1;
        protected global::System.Web.UI.WebControls.Button SearchBtn1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView Browse1;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource3;
    }
}
