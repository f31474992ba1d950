/*
 * Runs reports through the site as logged-in client web01 and checks what CrystalReport.aspx
 * returns: the report title, the parameters it filled, an export, printing, and the error page for
 * a missing report or a missing parameter. Two tests write a temporary .rpt into the site's
 * General folder, holding one parameter line, and delete it in a finally block so the folder is
 * left as it was. The checks read parameter names and values out of the rendered page, so they
 * depend on that page echoing each parameter.
 */
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// The general reports (ReportsPage) and the case reports (MatterForm's Reports tab), run by
    /// CrystalReport.aspx over the site's Reports folder (placeholder .rpt files).
    /// </summary>
    [TestFixture]
    public class ReportsTest
    {
        /// <summary>
        /// Prefix for running a general report directly by URL; callers append the report name and
        /// any further query parameters unencoded.
        /// </summary>
        private const string GeneralReport = "/Pages/CrystalReport.aspx?TypeReport=General&ReportName=";

        /// <summary>
        /// A report file of the site's General folder (the site runs from this tree's
        /// 002_AspNetGenWise/src).
        /// </summary>
        private static string GeneralReportFile(string pName)
        {
            // Climbs six folders from the test output folder to the tree root; the depth is fixed,
            // so a different output layout gives a wrong path.
            return Path.Combine(TestContext.CurrentContext.TestDirectory,
                "../../../../../../002_AspNetGenWise/src/Reports/General/" + pName + ".rpt");
        }

        [Test]
        public void ReportsPageListsTheGeneralReportsAndRunsOne()
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/ReportsPage.aspx");
            // The option's value and text are both the report file name without its extension.
            StringAssert.Contains("<option value=\"ClientMatters\">ClientMatters</option>", s.Html);

            s.Post(s.Values("ddGeneralReports", "ClientMatters"),
                submit: s.Field("btnRun_GeneralReports"));
            StringAssert.EndsWith("/Pages/CrystalReport.aspx", s.Url.AbsolutePath);
            StringAssert.IsMatch("<h2>\\s*ClientMatters\\s*</h2>", s.Html);
            // The client code reaches the report from the login, since the request names only the
            // report.
            StringAssert.Contains("<th>ClientCode</th><td>web01</td>", s.Html, "a general report gets the client's code");
        }

        [Test]
        public void AGeneralReportWhoseNameHoldsAnAmpersandRunsFromReportsPage()
        {
            string file = GeneralReportFile("Rates & Fees");
            File.WriteAllText(file, "parameter: ClientCode\n");
            try
            {
                SiteSession s = SiteSession.LoggedIn();
                s.Get("/Pages/ReportsPage.aspx");
                // Post URL-encodes the ampersand, so the name arrives whole; the title then shows
                // it HTML-escaped.
                s.Post(s.Values("ddGeneralReports", "Rates & Fees"), submit: s.Field("btnRun_GeneralReports"));
                StringAssert.EndsWith("/Pages/CrystalReport.aspx", s.Url.AbsolutePath);
                StringAssert.IsMatch("<h2>\\s*Rates &amp; Fees\\s*</h2>", s.Html);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void CaseReportRunFromAMatterShowsItsCaseCodeAndPrintingReturnsToTheMatter()
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/MatterForm.aspx?Form1_Action=View&Form1_Code=web01/0921");
            s.Post(s.Values("ddReports", "CaseSummary"), submit: s.Field("BtnRun"));
            StringAssert.EndsWith("/Pages/CrystalReport.aspx", s.Url.AbsolutePath);
            // A case report carries its type in the query string; the pattern allows trailing
            // blanks after the case code in its cell.
            StringAssert.Contains("TypeReport=Case", s.Url.Query);
            StringAssert.IsMatch("<th>CaseCode</th><td>web01/0921\\s*</td>", s.Html);

            // Asking for printer output redirects back to the matter form, which the session
            // follows; only the code's client prefix is checked in the query.
            s.Get("/Pages/CrystalReport.aspx?TypeReport=Case&ReportName=CaseSummary&OutputTo=Printer");
            StringAssert.EndsWith("/Pages/MatterForm.aspx", s.Url.AbsolutePath, "printing returns to the matter");
            StringAssert.Contains("Form1_Code=web01", s.Url.Query);
        }

        [Test]
        public void AnExportReturnsTheFile()
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get(GeneralReport + "ClientMatters&OutputTo=Excel");
            StringAssert.EndsWith("/Pages/CrystalReport.aspx", s.Url.AbsolutePath);
            StringAssert.Contains("Report: ClientMatters", s.Html);
            StringAssert.Contains("ClientCode = web01", s.Html);
            // An export returns the report's content instead of an HTML page, so no html tag
            // appears in the body.
            StringAssert.DoesNotContain("<html", s.Html);
        }

        [Test]
        public void AReportThatDoesNotExistEndsOnTheErrorPage()
        {
            SiteSession s = SiteSession.LoggedIn();
            s.Get(GeneralReport + "NoSuchReport");
            StringAssert.EndsWith("/ErrorPage.aspx", s.Url.AbsolutePath);
        }

        [Test]
        public void AGeneralReportWithoutTheClientCodeParameterEndsOnTheErrorPage()
        {
            // A report of its own in the site's General folder, taking only a case code.
            string file = GeneralReportFile("ReportsTestCaseOnly");
            // Declares only CaseCode, so a general run, which supplies ClientCode, fails and ends
            // on the error page.
            File.WriteAllText(file, "parameter: CaseCode\n");
            try
            {
                SiteSession s = SiteSession.LoggedIn();
                s.Get(GeneralReport + "ReportsTestCaseOnly");
                StringAssert.EndsWith("/ErrorPage.aspx", s.Url.AbsolutePath);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
