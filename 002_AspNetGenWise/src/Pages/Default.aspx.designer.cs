namespace AspNet_GenWise.Pages
{
    public partial class Default
    {
        protected System.Web.UI.ScriptManager scriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
    }
}
