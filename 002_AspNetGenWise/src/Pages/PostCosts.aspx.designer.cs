namespace AspNet_GenWise.Pages
{
  public partial class PostCosts
  {
    protected global::System.Web.UI.ScriptManager scriptManager1;

    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected global::System.Web.UI.WebControls.Label lbTitle;

    protected global::System.Web.UI.WebControls.DetailsView FormDebtCostingLedger;

    protected global::GenWise.Web.Controls.ValidationSummary ValidationSummary1;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
  }
}
