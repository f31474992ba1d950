/*
 * Drives the admin set-up pages through a logged-in SiteSession. Each test opens a browse page,
 * reaches its form through the browse buttons, posts field values, and then checks which page the
 * post landed on and what the grid text holds. Find and GridDataRows do the shared work: Find
 * resets the search, sorts and searches, and GridDataRows counts the rows that match. NewTag and
 * NewCode give the keys a random part, so a run is unlikely to meet rows left by earlier runs. The
 * validation tests instead work on fixed rows and expect to find them unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// The set-up tables' browse/form pairs (roles, status codes, system files, user-defined fields,
    /// user roles): each inserts a row through its form, finds it in the browse by sorting and
    /// searching, changes it and deletes it; and the forms refuse what their validators reject.
    /// Look-up and fixed rows: testdata.adt.sql.
    /// </summary>
    [TestFixture]
    public class AdminPagesTest
    {
        private static string NewTag()
        {
            // Returns "adt" plus the first 8 hex digits of a new GUID, which is 11 lower-case
            // characters, for example "adt3f9a0c1b".
            return "adt" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A short upper-case key for the fixed-width key columns.</summary>
        private static string NewCode(int pLength)
        {
            // The result is exactly pLength characters long: NewCode(3) gives "7" plus two
            // upper-cased hex digits, as in "7A4". pLength must be from 1 to 33; at 0 the
            // Substring length is -1 and it throws.
            return "7" + Guid.NewGuid().ToString("N").Substring(0, pLength - 1).ToUpper();
        }

        /// <summary>Opens the page by the link the master page's menu holds.</summary>
        private static void Open(SiteSession s, string pPage)
        {
            // The page is fetched directly, so the href check proves only that the menu on that
            // page lists it by its relative name.
            s.Get("/Pages/" + pPage);
            StringAssert.Contains("<a href=\"" + pPage + "\">", s.Html, "menu link");
            s.AssertOn(pPage);
        }

        private static int GridDataRows(SiteSession s)
        {
            // Counts the posted names of the BtnView buttons inside the Browse1 grid, which carry
            // the ASP.NET "$" separators. Only rows with a view button are counted, so a grid that
            // a search left empty gives 0.
            return Regex.Matches(s.Html, "name=\"[^\"]*\\$Browse1\\$[^\"]*\\$BtnView\"").Count;
        }

        /// <summary>
        /// Sorts on the column, then searches it for the text: the search filters the sorted column.
        /// The last search is cleared first, since a list it leaves empty shows no column headers.
        /// </summary>
        private static void Find(SiteSession s, string pSortExpression, string pText)
        {
            s.Post(s.Values("SearchText1", ""), submit: s.Field("SearchBtn1"));
            // This is the grid's sort expression, which may be qualified by table, as
            // "Sec_Roles.Description" is in the user-roles test.
            s.SortBy(pSortExpression);
            s.Post(s.Values("SearchText1", pText), submit: s.Field("SearchBtn1"));
        }

        [Test]
        public void RolesAreInsertedFoundChangedInTheFormAndDeletedInTheList()
        {
            string role = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            Open(s, "Sec_RolesBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert"));
            s.AssertOn("Sec_RolesForm.aspx");
            s.Post(s.Values("RoleID", role, "Description", "ADT role"), submit: s.Field("BtnSave"));
            s.AssertOn("Sec_RolesBrowse.aspx");

            // The role id carries a random tag, so the search must leave exactly one row.
            Find(s, "RoleID", role);
            Assert.AreEqual(1, GridDataRows(s));
            // The expected text has RoleID before Description, the two cells separated by a space.
            StringAssert.Contains(role + " ADT role", s.Grid());

            // With the one row left by the search, BtnChange opens that row's form.
            s.Post(submit: s.Field("BtnChange"));
            s.AssertOn("Sec_RolesForm.aspx");
            // Only Description is posted; the next search and check show that the role id kept its
            // value.
            s.Post(s.Values("Description", "ADT role changed"), submit: s.Field("BtnSave"));
            s.AssertOn("Sec_RolesBrowse.aspx");
            // The search on the new description also proves that the change was stored.
            Find(s, "Description", "ADT role changed");
            StringAssert.Contains(role + " ADT role changed", s.Grid());

            // Deleted in the list, which stays open with its search.
            Find(s, "RoleID", role);
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("Sec_RolesBrowse.aspx");
            // The list keeps the RoleID search after the delete, so zero rows means the role is
            // gone.
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void StatusCodesAreInsertedFoundChangedInTheListAndDeletedInTheForm()
        {
            // Three characters, for example "7C2", fit the fixed-width CODE column.
            string code = NewCode(3);
            SiteSession s = SiteSession.LoggedIn();
            Open(s, "StatusCodesBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert"));
            s.AssertOn("StatusCodesForm.aspx");
            s.Post(s.Values("CODE", code, "Description", "ADT status " + code), submit: s.Field("BtnSave"));
            s.AssertOn("StatusCodesBrowse.aspx");

            // The description contains the random code, so exactly one row matches.
            Find(s, "Description", "ADT status " + code);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains(code + " ADT status " + code, s.Grid());

            // Changed in the list, which stays open.
            s.Post(submit: s.Field("BtnEdit"));
            // BtnEdit opens the row for editing inside the grid, and BtnUpdate saves it; there is
            // no page check between them because the list stays open.
            s.Post(s.Values("Description", "ADT changed " + code), submit: s.Field("BtnUpdate"));
            s.AssertOn("StatusCodesBrowse.aspx");
            // The sort expression is "Code", although the form field is "CODE".
            Find(s, "Code", code);
            StringAssert.Contains(code + " ADT changed " + code, s.Grid());

            s.Post(submit: s.Field("BtnView"));
            s.AssertOn("StatusCodesForm.aspx");
            // The form opened by BtnView must show the description that was changed in the list.
            StringAssert.Contains("ADT changed " + code, s.Html);
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("StatusCodesBrowse.aspx");
            // The search is run again after the form returns to the list before the rows are
            // counted, so zero means the code was deleted.
            Find(s, "Code", code);
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void SystemFilesAreInsertedFoundAndChangedAndDeletedInTheListWhichKeepsTheirNames()
        {
            // The prefix is five characters, for example "7B31E"; Actual_prefix is fixed at "ADT1"
            // and is changed to "ADT2" below.
            string name = NewTag(), prefix = NewCode(5);
            SiteSession s = SiteSession.LoggedIn();
            Open(s, "SystemFilesBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert"));
            s.AssertOn("SystemFilesForm.aspx");
            s.Post(s.Values("NAME", name, "Prefix", prefix, "Actual_prefix", "ADT1"), submit: s.Field("BtnSave"));
            s.AssertOn("SystemFilesBrowse.aspx");

            Find(s, "Prefix", prefix);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains(name + " " + prefix + " ADT1", s.Grid());

            // The name is the key: an edit of it in the list is not applied, the other columns are.
            s.Post(submit: s.Field("BtnEdit"));
            // The name is posted with "x" appended while Actual_prefix changes.
            s.Post(s.Values("NAME", name + "x", "Actual_prefix", "ADT2"), submit: s.Field("BtnUpdate"));
            s.AssertOn("SystemFilesBrowse.aspx");
            // Searching the old name still finds exactly one row, now showing ADT2, so the key was
            // kept and the other column was applied.
            Find(s, "Name", name);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains(name + " " + prefix + " ADT2", s.Grid());

            // BtnDelete acts on the single row the name search left, and the list keeps that
            // search, so the count drops to 0.
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("SystemFilesBrowse.aspx");
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void UserDefinedFieldsAreInsertedWithTheirFileFoundChangedAndDeleted()
        {
            string field = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            Open(s, "SystemUserDefinedFieldsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert"));
            s.AssertOn("SystemUserDefinedFieldsForm.aspx");
            // DropDown1 is posted with the value that OptionValue gives for the "ADT Lookup File"
            // option. FILEPREFIX is the fixed "ADTF", so only FIELDNAME makes the row unique.
            s.Post(s.Values("DropDown1", s.OptionValue("DropDown1", "ADT Lookup File"), "FILEPREFIX", "ADTF",
                "FIELDNAME", field, "Prompt", "ADT prompt", "Length", "12"), submit: s.Field("BtnSave"));
            s.AssertOn("SystemUserDefinedFieldsBrowse.aspx");

            Find(s, "Fieldname", field);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains("ADTF " + field + " ADT prompt 12", s.Grid());
            // The grid text must also contain "ADTF ADTACT" next to the new row.
            StringAssert.Contains("ADTF ADTACT", s.Grid());

            s.Post(submit: s.Field("BtnChange"));
            s.AssertOn("SystemUserDefinedFieldsForm.aspx");
            // Length goes from 12 to 15, and the grid text below must show 15.
            s.Post(s.Values("Prompt", "ADT changed prompt", "Length", "15"), submit: s.Field("BtnSave"));
            s.AssertOn("SystemUserDefinedFieldsBrowse.aspx");
            Find(s, "Prompt", "ADT changed prompt");
            StringAssert.Contains("ADTF " + field + " ADT changed prompt 15", s.Grid());

            s.Post(submit: s.Field("BtnView"));
            s.AssertOn("SystemUserDefinedFieldsForm.aspx");
            // The view form shows ADTACT as well, as the grid did.
            StringAssert.Contains("ADTACT", s.Html);
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("SystemUserDefinedFieldsBrowse.aspx");
            // The Fieldname search is repeated after the form's delete, so zero rows means the
            // field is gone.
            Find(s, "Fieldname", field);
            Assert.AreEqual(0, GridDataRows(s));
        }

        /// <summary>
        /// Both columns of a user role are its key, which the Change form does not show: a user role
        /// is inserted from the drop-downs (users sorted by id), found, viewed and deleted.
        /// </summary>
        [Test]
        public void UserRolesAreInsertedFromTheDropDownsFoundViewedAndDeleted()
        {
            SiteSession s = SiteSession.LoggedIn();
            Open(s, "Sec_UsersRolesBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert"));
            s.AssertOn("Sec_UsersRolesForm.aspx");
            // adtAdmin's password sorts after adtUser's, its id before.
            StringAssert.IsMatch("(?s)>adtAdmin<.*>adtUser<", s.Html, "users listed by id, not by password");
            // UserID and RoleID go as text fields, along with the option values that the two
            // drop-downs give for adtUser and the lookup role.
            s.Post(s.Values("UserID", "adtUser", "RoleID", "adtRole", "DropDown1", s.OptionValue("DropDown1", "adtUser"),
                "DropDown2", s.OptionValue("DropDown2", "ADT Lookup Role")), submit: s.Field("BtnSave"));
            s.AssertOn("Sec_UsersRolesBrowse.aspx");

            // The sort expression is qualified by table, because the grid shows the role's
            // description next to the user role.
            Find(s, "Sec_Roles.Description", "ADT Lookup Role");
            // This key is fixed, not random, so exactly one row is expected only if no earlier run
            // left this user role behind.
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains("adtUser adtRole ADT Lookup Role", s.Grid());

            s.Post(submit: s.Field("BtnView"));
            s.AssertOn("Sec_UsersRolesForm.aspx");
            StringAssert.Contains("ADT Lookup Role", s.Html);
            s.Post(submit: s.Field("BtnDelete"));
            s.AssertOn("Sec_UsersRolesBrowse.aspx");
            // The check looks for the row's text in the grid; the grid rows are not counted here.
            StringAssert.DoesNotContain("adtUser adtRole", s.Grid());
        }

        /// <summary>A grid row edit with a value too large for its column reports it and saves nothing.</summary>
        [Test]
        public void AValueTooLargeForItsColumnInAGridRowEditIsReportedAndTheRowKept()
        {
            SiteSession s = SiteSession.LoggedIn();
            Open(s, "SystemUserDefinedFieldsBrowse.aspx");
            // ADTVALID is a fixed row, found by its field name before it is edited in the grid.
            Find(s, "Fieldname", "ADTVALID");
            s.Post(submit: s.Field("BtnEdit"));
            // Common is posted as 300, which is too large for its column; Prompt is posted as
            // well, to show below that nothing was saved.
            s.Post(s.Values("Prompt", "ADT not saved", "Common", "300"), submit: s.Field("BtnUpdate"));
            // The path is checked directly, so the test shows that the post stayed on the list.
            StringAssert.EndsWith("/Pages/SystemUserDefinedFieldsBrowse.aspx", s.Url.AbsolutePath, "stays on the list");
            StringAssert.Contains("There was a datatype mismatch error for the Property Common", s.Summary());
            // The view form is opened by its key query string, so it reads the row as stored.
            s.Get("/Pages/SystemUserDefinedFieldsForm.aspx?Action=View&FILEPREFIX=ADTF&FIELDNAME=ADTVALID");
            // The old prompt is still shown, so "ADT not saved" was not written together with the
            // rejected value.
            StringAssert.Contains(">ADT validation field<", s.Html);
        }

        [Test]
        public void AnEmptyRequiredFieldOrLettersInANumberAreRefusedAndTheRowKept()
        {
            SiteSession s = SiteSession.LoggedIn();
            // K7V is a fixed status code whose Change form is opened by query string.
            s.Get("/Pages/StatusCodesForm.aspx?Action=Change&CODE=K7V");
            s.AssertOn("StatusCodesForm.aspx");
            // An empty Description must be refused, leaving the browser on the form.
            s.Post(s.Values("Description", ""), submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/StatusCodesForm.aspx", s.Url.AbsolutePath, "stays on the form");
            s.Get("/Pages/StatusCodesForm.aspx?Action=View&CODE=K7V");
            // The match has no closing "<", so it accepts any text that continues the stored
            // description.
            StringAssert.Contains(">ADT validation code", s.Html);

            s.Get("/Pages/SystemUserDefinedFieldsForm.aspx?Action=Change&FILEPREFIX=ADTF&FIELDNAME=ADTVALID");
            s.AssertOn("SystemUserDefinedFieldsForm.aspx");
            // Letters in the numeric Length field make the save fail; Prompt is posted as well so
            // the test can show it was not saved.
            s.Post(s.Values("Prompt", "ADT not saved", "Length", "twelve"), submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/SystemUserDefinedFieldsForm.aspx", s.Url.AbsolutePath, "stays on the form");
            StringAssert.Contains("mismatch error for the Property Length could not assign value =twelve", s.Summary());
            s.Get("/Pages/SystemUserDefinedFieldsForm.aspx?Action=View&FILEPREFIX=ADTF&FIELDNAME=ADTVALID");
            StringAssert.Contains(">ADT validation field<", s.Html);
            // Length is still 8, shown with five decimals, so neither posted value was stored.
            StringAssert.Contains(">8.00000<", s.Html);
        }
    }
}
