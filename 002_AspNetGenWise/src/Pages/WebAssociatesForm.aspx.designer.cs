namespace AspNet_GenWise.Pages
{
  public partial class WebAssociatesForm
  {
    protected global::System.Web.UI.ScriptManager scriptManager1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.DetailsView FormWebAssociates;
    protected global::GenWise.Web.Controls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
  }
}
