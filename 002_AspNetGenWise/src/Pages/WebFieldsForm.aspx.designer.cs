namespace AspNet_GenWise.Pages
{

  public partial class WebFieldsForm
  {
    protected System.Web.UI.ScriptManager scriptManager1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.DetailsView FormWebFields;
    protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
  }
}
