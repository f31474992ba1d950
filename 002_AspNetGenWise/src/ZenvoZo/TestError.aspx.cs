/*
 * Raises failures on demand: button1 throws an exception, not caught here, whose message is the
 * textbox text, and button2 redirects to fileNotExist.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ZenvoZo
{
	public partial class TestError : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{

		}

		protected void button1_Click(object sender, EventArgs e)
		{
			throw new Exception(textbox1.Text);
		}

		protected void button2_Click(object sender, EventArgs e)
		{
			Response.Redirect("fileNotExist.aspx");
		}
	}
}
