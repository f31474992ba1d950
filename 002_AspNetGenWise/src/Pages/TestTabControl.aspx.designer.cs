namespace AspNet_GenWise.Pages
{
	public partial class TestTabControl
	{
		protected global::System.Web.UI.ScriptManager scriptManager1;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::Westwind.Web.Controls.wwWebTabControl wwWebTabControl1;
		protected global::Westwind.Web.Controls.TabPage Tab1;
		protected global::Westwind.Web.Controls.TabPage Tab2;
		protected global::GenWise.Web.Controls.ValidationSummary ValidationSummary1;
		protected global::System.Web.UI.WebControls.Button Button1;
		protected global::System.Web.UI.WebControls.DropDownList DropDown1;
		protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
	}
}
