namespace AspNet_GenWise.Pages
{
  public partial class DiaryForm
  {
    protected System.Web.UI.ScriptManager scriptManager1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DetailsView FormDiary;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.GridView Browse1;
    protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
  }
}
