/*
 * Checks the login page and what follows it. A good login lands on the matters list under the
 * master page, and logging out ends the session. Repeated wrong passwords lock an account, a
 * client without a password is refused, and an exception in a page ends on the error page. Each
 * test starts its own SiteSession, either already logged in or fresh for LogIn calls.
 */
using System.Collections.Generic;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// The site's start: login through the membership provider, lock-out, the error page.
    /// </summary>
    [TestFixture]
    public class SiteStartTest
    {
        [Test]
        public void LoginLandsOnMattersBrowseWithTheMasterPage()
        {
            SiteSession s = SiteSession.LoggedIn();
            StringAssert.EndsWith("/Pages/MattersBrowse.aspx", s.Url.AbsolutePath);
            StringAssert.Contains("Demo Law Office", s.Html);
            StringAssert.Contains("User : web01", s.Html);

            s.Post(submit: s.Field("btnLogOut"));
            // The path after logging out is matched without regard to case.
            Assert.That(s.Url.AbsolutePath, Does.EndWith("/Pages/Login.aspx").IgnoreCase, "log out returns to the login page");
            // The matters page is requested again after logging out; landing on Login.aspx shows
            // the session has ended.
            s.Get("/Pages/MattersBrowse.aspx");
            StringAssert.EndsWith("/Pages/Login.aspx", s.Url.AbsolutePath, "logged out");
        }

        [Test]
        public void WrongPasswordsFailThenLockTheAccountOut()
        {
            SiteSession s = new SiteSession();
            s.LogIn("lock01", "wrong-1");
            StringAssert.Contains("Your login attempt was not successful", s.Html);
            s.LogIn("lock01", "wrong-2");
            s.LogIn("lock01", "wrong-3");
            // The third wrong password locks this account.
            StringAssert.Contains("Your account has been locked out", s.Html);
            // After the lock, even the right password leaves the browser on the login page.
            s.LogIn("lock01", "secret1");
            StringAssert.EndsWith("/Pages/Login.aspx", s.Url.AbsolutePath, "the right password no longer opens a locked account");
        }

        /// <summary>A client with no password (nopw01) is refused like a wrong password.</summary>
        [Test]
        public void AClientWithoutAPasswordIsRefused()
        {
            SiteSession s = new SiteSession();
            s.LogIn("nopw01", "secret1");
            StringAssert.Contains("Your login attempt was not successful", s.Html);
        }

        [Test]
        public void AnExceptionLandsOnTheErrorPage()
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/ZenvoZo/TestError.aspx");
            // The submit button is named by the plain string "button1", not through s.Field.
            s.Post(new Dictionary<string, string> { { "textbox1", "test failure" } }, submit: "button1");
            StringAssert.EndsWith("/ErrorPage.aspx", s.Url.AbsolutePath);
            StringAssert.Contains("An error has occurred", s.Html);
        }
    }
}
