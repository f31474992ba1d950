namespace ZenvoZo
{
	public partial class TestError
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox textbox1;
		protected global::System.Web.UI.WebControls.Button button1;
		protected global::System.Web.UI.WebControls.Button button2;
	}
}
