/*
 * Code-behind for the login page. The load handler does nothing on either the first request or a
 * postback. The login-error handler sets a general failure message and replaces it with a
 * locked-out notice when the membership provider reports that the named user is locked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace AspNet_GenWise.Pages
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            if (!IsPostBack)
            {
            }
            else
            {
            }
        }

        protected void Login1_LoginError(object sender, EventArgs e)
        {
            // The general text is set first, so it stays when the user is unknown or not locked
            // out.
            Login1.FailureText = "Your login attempt was not successful. Please try again.";
            
            // Check to see whether the user was valid, but locked out..
            MembershipUser mu = Membership.GetUser(Login1.UserName, false); 
            // Passing false to GetUser leaves the user's online activity unchanged. A null result
            // means no such user exists.
            if (mu != null) 
            {
                if (mu.IsLockedOut) 
                {
                    Login1.FailureText = "Your account has been locked out because of too many invalid login attempts. Please contact the administrator to have your account unlocked.";
                }
            }
        }

    }
}
