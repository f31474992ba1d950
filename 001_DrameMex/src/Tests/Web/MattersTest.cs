/*
 * Exercises the matters pages of the running site through SiteSession as the logged-in client
 * web01: the matters browse with its search and view button, the matter form and its tabs, the
 * list of case reports, refusal of another client's matter, and the tab control demo page. Each
 * test starts its own session, so no cookies or page state carry over from one test to the next.
 * Assertions are text and regex checks on the raw HTML, so they depend on the seeded rows, the
 * markup's ids and its escaping. The case report drop-down is compared against the .rpt files
 * found on disk in the site's tree.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// The logged-in client's matters: the browse, the matter form with its tabs, and the tab
    /// control demo (rows from testdata.mtt.sql).
    /// </summary>
    [TestFixture]
    public class MattersTest
    {
        /// <summary>
        /// Logs in, then opens the matter form in View mode for the given code; the code goes into
        /// the query string as is, slash included.
        /// </summary>
        private static SiteSession OpenMatter(string code)
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/MatterForm.aspx?Form1_Action=View&Form1_Code=" + code);
            return s;
        }

        [Test]
        public void BrowseListsTheClientsPublishedMattersAndSearchNarrowsIt()
        {
            // LoggedIn only returns once it has landed on the matters browse, so the browse is
            // already the current page and needs no Get.
            SiteSession s = SiteSession.LoggedIn();
            StringAssert.Contains("web01/0901", s.Html);
            StringAssert.Contains("web01/0902", s.Html);
            StringAssert.DoesNotContain("web01/0903", s.Html, "not published");
            StringAssert.DoesNotContain("oth01/0001", s.Html, "another client's");

            // The search box looks in the sorted column, Our Ref. (Code) at first.
            s.Post(s.Values("SearchText1", "0902"), submit: s.Field("SearchBtn1"));
            StringAssert.Contains("web01/0902", s.Html);
            StringAssert.DoesNotContain("web01/0901", s.Html);

            // Finds the grid's image button named with ctl02$ctl00 under Browse1. An image click
            // posts name.x and name.y coordinates rather than a value, and FormFields skips image
            // inputs, so the test builds those two keys itself instead of passing submit.
            string view = Regex.Match(s.Html, "name=\"([^\"]*Browse1\\$ctl02\\$ctl00)\"").Groups[1].Value;
            s.Post(new Dictionary<string, string> { { view + ".x", "1" }, { view + ".y", "1" } });
            // The view lands on the matter form for the one matter the search left, which its
            // description confirms.
            StringAssert.EndsWith("/Pages/MatterForm.aspx", s.Url.AbsolutePath);
            StringAssert.Contains("Unpaid invoice Bolt Traders", s.Html);
        }

        [Test]
        public void MatterFormShowsTheMatterAndEachTabsRows()
        {
            SiteSession s = OpenMatter("web01/0901");
            StringAssert.Contains("Recovery from Acme Widgets", s.Html);
            StringAssert.Contains("Debt Recovery MTT", s.Html);

            StringAssert.Contains("Telephone debtor about offer", s.Html, "diary");
            StringAssert.Contains("Letter before action sent", s.Html, "diary");
            StringAssert.DoesNotContain("Internal note not for the client", s.Html, "unpublished diary entry");

            StringAssert.Contains("id=\"TabPayments\"", s.Html);
            StringAssert.IsMatch("lbOriginalDebt\">1,000\\.00<", s.Html);
            StringAssert.Contains("Transfer", s.Html, "ledger");
            StringAssert.Contains("Cheque", s.Html, "ledger");

            StringAssert.Contains("Alan Acme", s.Html, "contacts");
            StringAssert.Contains("5 Court Street", s.Html, "contacts");

            StringAssert.Contains("Debtor account number", s.Html, "UDF prompt");
            StringAssert.Contains("ACC-55123", s.Html, "UDF answer");

            // Cuts out the ddReports select non-greedily across lines, then takes each option's
            // text. AreEquivalent ignores order but counts duplicates, so the drop-down must list
            // every .rpt name exactly once.
            string select = Regex.Match(s.Html, "<select[^>]*ddReports\".*?</select>", RegexOptions.Singleline).Value;
            string[] listed = Regex.Matches(select, "<option[^>]*>([^<]*)</option>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            CollectionAssert.AreEquivalent(CaseReportFiles(), listed);
        }

        [Test]
        public void MatterWhoseTemplateTakesNoPaymentsHasNoPaymentsTab()
        {
            SiteSession s = OpenMatter("web01/0902");
            StringAssert.Contains("Unpaid invoice Bolt Traders", s.Html);
            StringAssert.DoesNotContain("id=\"TabPayments\"", s.Html);
            StringAssert.Contains("id=\"TabContacts\"", s.Html);
        }

        [Test]
        public void ContactsSortAndSearchOnTheAssociatesName()
        {
            SiteSession s = OpenMatter("web01/0901");
            // Takes the contacts grid's naming-container prefix from the HTML-escaped __doPostBack
            // call of its Name sort link; the capture ends where the escaped quote and $Browse1
            // begin.
            string grid = Regex.Match(s.Html, "&#39;([^&]*)\\$Browse1&#39;,&#39;Sort\\$CaseAssociatesNames\\.Name").Groups[1].Value;
            // Sorts on the associate's name first, because the search box looks only in the sorted
            // column.
            s.Post(eventTarget: grid + "$Browse1", eventArgument: "Sort$CaseAssociatesNames.Name");
            // The grid's own search box and button are named from the same prefix. The search text
            // is lowercase, so finding the capitalised name shows the match ignores case.
            s.Post(new Dictionary<string, string> { { grid + "$SearchText1", "beth" } }, submit: grid + "$SearchBtn1");
            StringAssert.Contains("Beth Brief", s.Html);
            StringAssert.DoesNotContain("Alan Acme", s.Html);
        }

        [Test]
        public void AnotherClientsMatterIsRefused()
        {
            SiteSession s = OpenMatter("oth01/0001");
            // The refusal is a redirect to the error page, which the session follows; the next
            // check makes sure the matter's text was never rendered along the way.
            StringAssert.EndsWith("/ErrorPage.aspx", s.Url.AbsolutePath);
            StringAssert.DoesNotContain("Other client confidential matter", s.Html);
        }

        [Test]
        public void TestTabControlShowsItsTabsAndTheDropDown()
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/TestTabControl.aspx");
            StringAssert.Contains("id=\"Tab1\"", s.Html);
            StringAssert.Contains("id=\"Tab2\"", s.Html);
            // The option value joins two codes with a caret, and the pattern allows trailing
            // blanks after the second code.
            StringAssert.IsMatch("<option[^>]*value=\"MTT1\\^MTTLETTER *\"[^>]*>MTT1 letter before action</option>", s.Html);
        }

        /// <summary>The .rpt names in the site's Reports/Case folder (web.config's CRRptPath).</summary>
        private static string[] CaseReportFiles()
        {
            // Walks up from the test output folder until a parent holds 002_AspNetGenWise, so the
            // lookup does not depend on how deep the output folder sits.
            DirectoryInfo dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "002_AspNetGenWise"))) dir = dir.Parent;
            string folder = Path.Combine(dir.FullName, "002_AspNetGenWise", "src", "Reports", "Case");
            // Names are returned without the .rpt extension, the form in which the drop-down lists
            // them.
            return Directory.GetFiles(folder, "*.rpt").Select(Path.GetFileNameWithoutExtension).ToArray();
        }
    }
}
