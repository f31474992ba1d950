namespace AspNet_GenWise.Pages
{
  public partial class CasePaymentsUC
  {
    protected global::System.Web.UI.WebControls.Label SearchLabel1;

    protected global::System.Web.UI.WebControls.TextBox SearchText1;

    protected global::System.Web.UI.WebControls.Button SearchBtn1;

    protected global::System.Web.UI.WebControls.Button BtnPostPayment;

    protected global::System.Web.UI.WebControls.Button BtnPostCosts;

    protected global::System.Web.UI.WebControls.Label lbOriginalDebt;

    protected global::System.Web.UI.WebControls.Label lbOutstanding;

    protected global::System.Web.UI.WebControls.GridView Browse1;

    protected global::GenWise.Web.Controls.ValidationSummary ValidationSummary1;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
  }
}
