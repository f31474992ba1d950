namespace AspNet_GenWise.Pages
{
    public partial class Login
    {
        protected System.Web.UI.ScriptManager scriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Login Login1;
    }
}
