namespace AspNet_GenWise.Pages
{
    public partial class CaseAssociatesUC
    {
        protected System.Web.UI.WebControls.Label SearchLabel1;
        protected System.Web.UI.WebControls.TextBox SearchText1;
        protected System.Web.UI.WebControls.Button SearchBtn1;
        protected System.Web.UI.WebControls.GridView Browse1;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    }
}
