/*
 * Drives the web-form set-up pages through a logged-in SiteSession, posting forms and checking the
 * page it lands on, the browse grid's text and the validation summary. The browse/form tests all
 * follow one path: insert through the form, return to the browse, locate the row with Find, count
 * it with GridDataRows, then change it and delete it. Each row is labelled with a fresh NewTag
 * value, so a search matches only the row made by the current run and not rows left by earlier
 * runs. The single-form tests open their page through the menu link, then reopen the saved row by
 * putting its key in the query string.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// The web-form set-up pages: each browse/form pair inserts a row through the form, finds it in
    /// the browse by sorting and searching, changes it and deletes it; the single forms reached from
    /// the menu insert a row, then open it by its key and change it. Look-up rows: testdata.awt.sql.
    /// </summary>
    [TestFixture]
    public class AdminWebPagesTest
    {
        private static string NewTag()
        {
            // "awt" plus the first eight hex digits of a new Guid gives an 11-character tag such
            // as "awt" followed by eight hex characters. Being unique per call, it lets a search
            // on the label return exactly this test's row.
            return "awt" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static int GridDataRows(SiteSession s)
        {
            // Non-greedy and Singleline, so the match runs from the browse table's opening tag,
            // across line breaks, to the first closing table tag after it. If no such table
            // exists, Value is empty and the count below is 0.
            Match m = Regex.Match(s.Html, "<table[^>]*id=\"[^\"]*_Browse1\".*?</table>", RegexOptions.Singleline);
            // Counts the per-row Change buttons rather than the table rows, so header and pager
            // rows are not counted as data rows.
            return Regex.Matches(m.Value, "name=\"[^\"]*\\$BtnChange\"").Count;
        }

        /// <summary>Sorts on the column, then searches it for the text: the locator filters the sorted column.</summary>
        private static void Find(SiteSession s, string pSortExpression, string pText)
        {
            // The sort must come first: the search text is applied to the column the grid is
            // sorted on.
            s.SortBy(pSortExpression);
            // The search text and the search button go in one post, so the search runs on the page
            // the sort returned.
            s.Post(s.Values("SearchText1", pText), submit: s.Field("SearchBtn1"));
        }

        [Test]
        public void WebFormsAreInsertedFoundChangedAndDeleted()
        {
            // The generated name is the search key, so the grid holds at most this run's form.
            string name = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebFormsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            s.AssertOn("WebFormsForm.aspx");
            // AWTPLAN, AWT and AWTACT1 are look-up rows from testdata.awt.sql; a code missing from
            // that file would make the save fail.
            s.Post(s.Values("FormName", name, "CasePlanCode", "AWTPLAN", "Team", "AWT", "InitialActionCode", "AWTACT1"),
                submit: s.Field("BtnSave"));
            s.AssertOn("WebFormsBrowse.aspx");

            Find(s, "FormName", name);
            // Exactly one row proves that the search filtered the grid down to the new form.
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains(name + " AWTPLAN", s.Grid());

            // With one row left in the grid, the Change button found here belongs to the new form.
            s.Post(submit: s.Field("BtnChange"));
            s.AssertOn("WebFormsForm.aspx");
            s.Post(s.Values("Department", "AWT department"), submit: s.Field("BtnSave"));
            s.AssertOn("WebFormsBrowse.aspx");
            // The search is run again after the save to find the changed row and its new
            // department.
            Find(s, "FormName", name);
            StringAssert.Contains("AWT department", s.Grid());

            s.Post(submit: s.Field("BtnView"));
            s.AssertOn("WebFormsForm.aspx");
            StringAssert.Contains("AWT department", s.Html);
            // This delete is done from the form opened by View, not from the grid.
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("WebFormsBrowse.aspx");
            // After the delete, the browse is searched again, and zero rows shows that the row is
            // gone.
            Find(s, "FormName", name);
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void WebFieldsAreInsertedFoundChangedAndDeleted()
        {
            string label = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebFieldsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            s.AssertOn("WebFieldsForm.aspx");
            // The form drop-down is set by its visible text, so the test does not rely on the id
            // the look-up form got in the database.
            s.Post(s.Values("DropDown1", s.OptionValue("DropDown1", "AWT Lookup Form"), "FilePreFix", "MAT:",
                "FieldName", "Description", "FieldOrder", "1", "FieldLabel", label, "Required", "Y", "ControlTypeID", "7701"),
                submit: s.Field("BtnSave"));
            s.AssertOn("WebFieldsBrowse.aspx");

            Find(s, "FieldLabel", label);
            Assert.AreEqual(1, GridDataRows(s));
            // The grid line joins its cells with spaces, so one Contains checks the control type,
            // prefix, field name, order, label and Required flag together with the form and plan
            // names.
            StringAssert.Contains("7701 MAT: Description 1 " + label + " Y AWT Lookup Form AWTPLAN", s.Grid());

            s.Post(submit: s.Field("BtnChange"));
            s.AssertOn("WebFieldsForm.aspx");
            s.Post(s.Values("FieldTip", "AWT tip"), submit: s.Field("BtnSave"));
            s.AssertOn("WebFieldsBrowse.aspx");
            Find(s, "FieldLabel", label);
            // After the change, the tip appears in the grid right after the label and the Required
            // flag.
            StringAssert.Contains(label + " Y AWT tip", s.Grid());

            s.Post(submit: s.Field("BtnView"));
            s.AssertOn("WebFieldsForm.aspx");
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("WebFieldsBrowse.aspx");
            Find(s, "FieldLabel", label);
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void WebAssociatesAreInsertedFoundChangedAndDeleted()
        {
            string label = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebAssociatesBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            s.AssertOn("WebAssociatesForm.aspx");
            // PopupSelection Y and AllowMultiples N are posted as letters, and the grid shows them
            // as words.
            s.Post(s.Values("DropDown1", s.OptionValue("DropDown1", "AWT Lookup Form"), "CaseAssociateType", "AWTPAYEE",
                "AssociateLabel", label, "AssociateOrder", "2", "PopupSelection", "Y", "AllowMultiples", "N", "DefaultMultiples", "1"),
                submit: s.Field("BtnSave"));
            s.AssertOn("WebAssociatesBrowse.aspx");

            Find(s, "AssociateLabel", label);
            Assert.AreEqual(1, GridDataRows(s));
            // The grid line shows Y and N as "Yes No", between the order 2 and the default
            // multiples 1.
            StringAssert.Contains("7701 AWTPAYEE " + label + " 2 Yes No 1 AWT Lookup Form AWTPLAN", s.Grid());

            s.Post(submit: s.Field("BtnChange"));
            s.AssertOn("WebAssociatesForm.aspx");
            s.Post(s.Values("AllowMultiples", "Y"), submit: s.Field("BtnSave"));
            s.AssertOn("WebAssociatesBrowse.aspx");
            Find(s, "AssociateLabel", label);
            // After AllowMultiples is changed to Y, the same two cells read "Yes Yes".
            StringAssert.Contains(label + " 2 Yes Yes 1", s.Grid());

            // Deleted in the grid, which keeps its search: the row is gone from the filtered list.
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("WebAssociatesBrowse.aspx");
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void WebAssociatesFieldsAreInsertedFoundChangedAndDeleted()
        {
            string label = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebAssociatesFieldsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            s.AssertOn("WebAssociatesFieldsForm.aspx");
            // The drop-down option is chosen by its text AWTDEBTOR, the associate type from
            // testdata.awt.sql.
            s.Post(s.Values("DropDown1", s.OptionValue("DropDown1", "AWTDEBTOR"), "FieldPrefix", "CAN:",
                "FieldName", "Name", "FieldOrder", "3", "FieldLabel", label, "Required", "Y"),
                submit: s.Field("BtnSave"));
            s.AssertOn("WebAssociatesFieldsBrowse.aspx");

            Find(s, "FieldLabel", label);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains("7701 CAN: Name 3 " + label + " AWTDEBTOR AWT Debtor", s.Grid());

            s.Post(submit: s.Field("BtnChange"));
            s.AssertOn("WebAssociatesFieldsForm.aspx");
            s.Post(s.Values("FieldOrder", "4"), submit: s.Field("BtnSave"));
            s.AssertOn("WebAssociatesFieldsBrowse.aspx");
            Find(s, "FieldLabel", label);
            // The order changed from 3 to 4 shows in the grid just before the label.
            StringAssert.Contains("CAN: Name 4 " + label, s.Grid());

            // As in the previous test, the delete is made in the grid, whose search remains
            // applied, so no new Find is needed before the count.
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("WebAssociatesFieldsBrowse.aspx");
            Assert.AreEqual(0, GridDataRows(s));
        }

        /// <summary>
        /// More than one line needs the MEMO control type: a field with Lines above 1 and no control
        /// type, or a control type number that has no row, is refused on its form with that message.
        /// </summary>
        [Test]
        public void LinesAboveOneWithoutAMemoControlTypeAreRefusedOnTheForm()
        {
            // The row is never saved, so each label from NewTag is used only for that one attempt.
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebAssociatesFieldsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            s.AssertOn("WebAssociatesFieldsForm.aspx");
            s.Post(s.Values("DropDown1", s.OptionValue("DropDown1", "AWTDEBTOR"), "FieldPrefix", "CAN:",
                "FieldName", "Name", "FieldOrder", "3", "FieldLabel", NewTag(), "Required", "Y", "Lines", "2"),
                submit: s.Field("BtnSave"));
            // A refusal is seen as the URL still being the form, and the message being in the
            // validation summary.
            StringAssert.EndsWith("/Pages/WebAssociatesFieldsForm.aspx", s.Url.AbsolutePath, "stays on the form");
            StringAssert.Contains("Use a MEMO if you want >1 line", s.Summary());

            s.Get("/Pages/WebFieldsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            s.AssertOn("WebFieldsForm.aspx");
            // The second case gives a control type number but no MEMO, with Lines set to 3.
            s.Post(s.Values("DropDown1", s.OptionValue("DropDown1", "AWT Lookup Form"), "FilePreFix", "MAT:",
                "FieldName", "Description", "FieldOrder", "1", "FieldLabel", NewTag(), "Required", "Y",
                "ControlTypeID", "7799", "Lines", "3"), submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/WebFieldsForm.aspx", s.Url.AbsolutePath, "stays on the form");
            // Each form words the same rule in its own way, so each page's message is checked
            // separately.
            StringAssert.Contains("When using Lines>1 the Control Type must be MEMO!", s.Summary());
        }

        /// <summary>A search of a number too large for the sorted numeric column is reported, not failed on.</summary>
        [Test]
        public void ANumberTooLargeForTheSortedColumnIsReportedByTheSearch()
        {
            // A single logged-in session is reused for all four pages.
            SiteSession s = SiteSession.LoggedIn();
            foreach (string[] pageAndColumn in new[] { new[] { "WebAssociatesBrowse.aspx", "FormId" },
                new[] { "WebFieldsBrowse.aspx", "FormId" }, new[] { "WebFormsBrowse.aspx", "FormId" },
                new[] { "WebAssociatesFieldsBrowse.aspx", "WebAssociateId" } })
            {
                s.Get("/Pages/" + pageAndColumn[0]);
                // Eleven nines, 99999999999, is larger than Int32.MaxValue (2147483647).
                Find(s, pageAndColumn[1], "99999999999");
                StringAssert.EndsWith("/Pages/" + pageAndColumn[0], s.Url.AbsolutePath, "stays on the page");
                // The page name is passed as the assertion message, so a failure shows which of
                // the four pages broke.
                StringAssert.Contains("The Search content was not correct", s.Summary(), pageAndColumn[0]);
            }
        }

        /// <summary>Opens the single form through the master page's menu link (Insert).</summary>
        private static void OpenFromMenu(SiteSession s, string pLink)
        {
            // The menu is read from the browse page; the link's href must match the text exactly,
            // query string included.
            s.Get("/Pages/WebFormsBrowse.aspx");
            StringAssert.Contains("href=\"" + pLink + "\"", s.Html, "menu link");
            // The link is then requested directly, not clicked, which gives the same URL the menu
            // holds.
            s.Get("/Pages/" + pLink);
        }

        [Test]
        public void UsersAreInsertedThenOpenedByKeyAndChanged()
        {
            string uid = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            OpenFromMenu(s, "Sec_UsersForm.aspx?Action=Insert");
            s.AssertOn("Sec_UsersForm.aspx");
            s.Post(s.Values("Uid", uid, "Pwd", "first"), submit: s.Field("BtnSave"));
            // The test checks only that the save left the form; the page it went to is not
            // checked.
            StringAssert.DoesNotEndWith("/Sec_UsersForm.aspx", s.Url.AbsolutePath, "saved and left the form");

            // The user is reopened by putting its uid in the query string as the key.
            s.Get("/Pages/Sec_UsersForm.aspx?Action=Change&UID=" + uid);
            s.AssertOn("Sec_UsersForm.aspx");
            s.Post(s.Values("Pwd", "second"), submit: s.Field("BtnSave"));
            s.Get("/Pages/Sec_UsersForm.aspx?Action=View&UID=" + uid);
            // The values are matched as whole element text between ">" and "<", so a longer value
            // that only contains them would not pass.
            StringAssert.Contains(">" + uid + "<", s.Html);
            StringAssert.Contains(">second<", s.Html);
        }

        [Test]
        public void SystemConfigIsInsertedThenOpenedByKeyAndChanged()
        {
            // The upper-cased tag serves both as the value posted in the form and as the key in
            // the query string below.
            string user = NewTag().ToUpper();
            SiteSession s = SiteSession.LoggedIn();
            OpenFromMenu(s, "SystemConfigForm.aspx?Action=Insert");
            s.AssertOn("SystemConfigForm.aspx");
            s.Post(s.Values("Scuserid", user, "Scsystemname", "AWT system", "Screportlines", "60"), submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/SystemConfigForm.aspx", s.Url.AbsolutePath, "saved and left the form");

            s.Get("/Pages/SystemConfigForm.aspx?Action=Change&SCUSERID=" + user);
            s.AssertOn("SystemConfigForm.aspx");
            s.Post(s.Values("Scsystemname", "AWT system changed"), submit: s.Field("BtnSave"));
            s.Get("/Pages/SystemConfigForm.aspx?Action=View&SCUSERID=" + user);
            StringAssert.Contains(">AWT system changed<", s.Html);
            StringAssert.Contains(">60<", s.Html);
        }

        [Test]
        public void ActionCommandsAreInsertedThenOpenedByKeyAndChanged()
        {
            // Random.Next(1, 99999) returns a number from 1 to 99998, so the order is for example
            // "4217.5". A fresh order keeps the action/order key from matching a row made by an
            // earlier run.
            string order = new Random().Next(1, 99999) + ".5";
            SiteSession s = SiteSession.LoggedIn();
            OpenFromMenu(s, "TemplateActionCommandsForm.aspx?Action=Insert");
            s.AssertOn("TemplateActionCommandsForm.aspx");
            s.Post(s.Values("Actioncode", "AWTACT2", "Order", order, "DropDown1", s.OptionValue("DropDown1", "AWT second action")),
                submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/TemplateActionCommandsForm.aspx", s.Url.AbsolutePath, "saved and left the form");

            // The action and the order are the key: Change shows neither, and saving keeps both.
            string key = "ACTIONCODE=AWTACT2&ORDER=" + order;
            // Both key parts go in the query string, in upper case, as in the key built above.
            s.Get("/Pages/TemplateActionCommandsForm.aspx?Action=Change&" + key);
            s.AssertOn("TemplateActionCommandsForm.aspx");
            StringAssert.Contains("AWT second action", s.Html);
            // Nothing is posted but the save button, so the key kept from the Change page has to
            // survive the save.
            s.Post(submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/TemplateActionCommandsForm.aspx", s.Url.AbsolutePath, "saved and left the form");
            s.Get("/Pages/TemplateActionCommandsForm.aspx?Action=View&" + key);
            StringAssert.Contains(">AWTACT2", s.Html);
            // The view shows the order with four more zero digits, so "4217.5" is expected as
            // "4217.50000".
            StringAssert.Contains(">" + order + "0000<", s.Html);
            StringAssert.Contains("AWT second action", s.Html);
        }
    }
}
