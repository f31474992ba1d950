namespace AspNet_GenWise.Pages
{
  public partial class Sec_RolesForm
  {
    protected global::System.Web.UI.ScriptManager scriptManager1;

    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected global::System.Web.UI.WebControls.DetailsView FormSec_Roles;

    protected global::GenWise.Web.Controls.ValidationSummary ValidationSummary1;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
  }
}
