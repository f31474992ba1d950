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
    /// the menu insert a row, then open it by its key and change it. Look-up rows: testdata.k7b.sql.
    /// </summary>
    [TestFixture]
    public class AdminWebPagesTest
    {
        private static string NewTag()
        {
            return "k7b" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The browse grid's text, tags removed.</summary>
        private static string Grid(SiteSession s)
        {
            Match m = Regex.Match(s.Html, "<table[^>]*id=\"[^\"]*_Browse1\".*?</table>", RegexOptions.Singleline);
            Assert.IsTrue(m.Success, "no grid on " + s.Url);
            return HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(m.Value, "<[^>]+>", " "), "\\s+", " "));
        }

        private static int GridDataRows(SiteSession s)
        {
            Match m = Regex.Match(s.Html, "<table[^>]*id=\"[^\"]*_Browse1\".*?</table>", RegexOptions.Singleline);
            return Regex.Matches(m.Value, "name=\"[^\"]*\\$BtnChange\"").Count;
        }

        /// <summary>Clicks the grid's column header that sorts on pSortExpression.</summary>
        private static void SortBy(SiteSession s, string pSortExpression)
        {
            Match m = Regex.Match(s.Html, "__doPostBack\\(&#39;([^&]*\\$Browse1)&#39;,&#39;Sort\\$" + Regex.Escape(pSortExpression) + "&#39;\\)");
            Assert.IsTrue(m.Success, "no sortable column " + pSortExpression);
            s.Post(eventTarget: m.Groups[1].Value, eventArgument: "Sort$" + pSortExpression);
        }

        /// <summary>Sorts on the column, then searches it for the text: the locator filters the sorted column.</summary>
        private static void Find(SiteSession s, string pSortExpression, string pText)
        {
            SortBy(s, pSortExpression);
            s.Post(new Dictionary<string, string> { { s.Field("SearchText1"), pText } }, submit: s.Field("SearchBtn1"));
        }

        private static string OptionValue(SiteSession s, string pSelectId, string pText)
        {
            Match select = Regex.Match(s.Html, "<select[^>]*name=\"[^\"]*\\$" + pSelectId + "\".*?</select>", RegexOptions.Singleline);
            Match option = Regex.Match(select.Value, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + Regex.Escape(pText) + "\\s*</option>");
            Assert.IsTrue(option.Success, "no option " + pText + " in " + pSelectId);
            return HttpUtility.HtmlDecode(option.Groups[1].Value);
        }

        private static Dictionary<string, string> Values(SiteSession s, params string[] pIdsAndValues)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 0; i < pIdsAndValues.Length; i += 2) values[s.Field(pIdsAndValues[i])] = pIdsAndValues[i + 1];
            return values;
        }

        private static void AssertOn(SiteSession s, string pPage)
        {
            StringAssert.EndsWith("/Pages/" + pPage, s.Url.AbsolutePath, "an error page or another page: " + s.Url);
            Match summary = Regex.Match(s.Html, "<div[^>]*_ValidationSummary1\".*?</div>", RegexOptions.Singleline);
            Assert.AreEqual("", Regex.Replace(summary.Value, "<[^>]+>", "").Trim(), "the page reports an error");
        }

        [Test]
        public void WebFormsAreInsertedFoundChangedAndDeleted()
        {
            string name = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebFormsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            AssertOn(s, "WebFormsForm.aspx");
            s.Post(Values(s, "FormName", name, "CasePlanCode", "K7BPLAN", "Team", "K7B", "InitialActionCode", "K7BACT1"),
                submit: s.Field("BtnSave"));
            AssertOn(s, "WebFormsBrowse.aspx");

            Find(s, "FormName", name);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains(name + " K7BPLAN", Grid(s));

            s.Post(submit: s.Field("BtnChange"));
            AssertOn(s, "WebFormsForm.aspx");
            s.Post(Values(s, "Department", "K7B department"), submit: s.Field("BtnSave"));
            AssertOn(s, "WebFormsBrowse.aspx");
            Find(s, "FormName", name);
            StringAssert.Contains("K7B department", Grid(s));

            s.Post(submit: s.Field("BtnView"));
            AssertOn(s, "WebFormsForm.aspx");
            StringAssert.Contains("K7B department", s.Html);
            s.Post(submit: s.Field("BtnDelete"));
            AssertOn(s, "WebFormsBrowse.aspx");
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
            AssertOn(s, "WebFieldsForm.aspx");
            s.Post(Values(s, "DropDown1", OptionValue(s, "DropDown1", "K7B Lookup Form"), "FilePreFix", "MAT:",
                "FieldName", "Description", "FieldOrder", "1", "FieldLabel", label, "Required", "Y", "ControlTypeID", "7701"),
                submit: s.Field("BtnSave"));
            AssertOn(s, "WebFieldsBrowse.aspx");

            Find(s, "FieldLabel", label);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains("7701 MAT: Description 1 " + label + " Y K7B Lookup Form K7BPLAN", Grid(s));

            s.Post(submit: s.Field("BtnChange"));
            AssertOn(s, "WebFieldsForm.aspx");
            s.Post(Values(s, "FieldTip", "K7B tip"), submit: s.Field("BtnSave"));
            AssertOn(s, "WebFieldsBrowse.aspx");
            Find(s, "FieldLabel", label);
            StringAssert.Contains(label + " Y K7B tip", Grid(s));

            s.Post(submit: s.Field("BtnView"));
            AssertOn(s, "WebFieldsForm.aspx");
            s.Post(submit: s.Field("BtnDelete"));
            AssertOn(s, "WebFieldsBrowse.aspx");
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
            AssertOn(s, "WebAssociatesForm.aspx");
            s.Post(Values(s, "DropDown1", OptionValue(s, "DropDown1", "K7B Lookup Form"), "CaseAssociateType", "K7BPAYEE",
                "AssociateLabel", label, "AssociateOrder", "2", "PopupSelection", "Y", "AllowMultiples", "N", "DefaultMultiples", "1"),
                submit: s.Field("BtnSave"));
            AssertOn(s, "WebAssociatesBrowse.aspx");

            Find(s, "AssociateLabel", label);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains("7701 K7BPAYEE " + label + " 2 Yes No 1 K7B Lookup Form K7BPLAN", Grid(s));

            s.Post(submit: s.Field("BtnChange"));
            AssertOn(s, "WebAssociatesForm.aspx");
            s.Post(Values(s, "AllowMultiples", "Y"), submit: s.Field("BtnSave"));
            AssertOn(s, "WebAssociatesBrowse.aspx");
            Find(s, "AssociateLabel", label);
            StringAssert.Contains(label + " 2 Yes Yes 1", Grid(s));

            // Deleted in the grid, which keeps its search: the row is gone from the filtered list.
            s.Post(submit: s.Field("BtnDelete"));
            AssertOn(s, "WebAssociatesBrowse.aspx");
            Assert.AreEqual(0, GridDataRows(s));
        }

        [Test]
        public void WebAssociatesFieldsAreInsertedFoundChangedAndDeleted()
        {
            string label = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            s.Get("/Pages/WebAssociatesFieldsBrowse.aspx");
            s.Post(submit: s.Field("BtnInsert1"));
            AssertOn(s, "WebAssociatesFieldsForm.aspx");
            s.Post(Values(s, "DropDown1", OptionValue(s, "DropDown1", "K7BDEBTOR"), "FieldPrefix", "CAN:",
                "FieldName", "Name", "FieldOrder", "3", "FieldLabel", label, "Required", "Y"),
                submit: s.Field("BtnSave"));
            AssertOn(s, "WebAssociatesFieldsBrowse.aspx");

            Find(s, "FieldLabel", label);
            Assert.AreEqual(1, GridDataRows(s));
            StringAssert.Contains("7701 CAN: Name 3 " + label + " K7BDEBTOR K7B Debtor", Grid(s));

            s.Post(submit: s.Field("BtnChange"));
            AssertOn(s, "WebAssociatesFieldsForm.aspx");
            s.Post(Values(s, "FieldOrder", "4"), submit: s.Field("BtnSave"));
            AssertOn(s, "WebAssociatesFieldsBrowse.aspx");
            Find(s, "FieldLabel", label);
            StringAssert.Contains("CAN: Name 4 " + label, Grid(s));

            s.Post(submit: s.Field("BtnDelete"));
            AssertOn(s, "WebAssociatesFieldsBrowse.aspx");
            Assert.AreEqual(0, GridDataRows(s));
        }

        /// <summary>Opens the single form through the master page's menu link (Insert).</summary>
        private static void OpenFromMenu(SiteSession s, string pLink)
        {
            s.Get("/Pages/WebFormsBrowse.aspx");
            StringAssert.Contains("href=\"" + pLink + "\"", s.Html, "menu link");
            s.Get("/Pages/" + pLink);
        }

        [Test]
        public void UsersAreInsertedThenOpenedByKeyAndChanged()
        {
            string uid = NewTag();
            SiteSession s = SiteSession.LoggedIn();
            OpenFromMenu(s, "Sec_UsersForm.aspx?Action=Insert");
            AssertOn(s, "Sec_UsersForm.aspx");
            s.Post(Values(s, "Uid", uid, "Pwd", "first"), submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/Sec_UsersForm.aspx", s.Url.AbsolutePath, "saved and left the form");

            s.Get("/Pages/Sec_UsersForm.aspx?Action=Change&UID=" + uid);
            AssertOn(s, "Sec_UsersForm.aspx");
            s.Post(Values(s, "Pwd", "second"), submit: s.Field("BtnSave"));
            s.Get("/Pages/Sec_UsersForm.aspx?Action=View&UID=" + uid);
            StringAssert.Contains(">" + uid + "<", s.Html);
            StringAssert.Contains(">second<", s.Html);
        }

        [Test]
        public void SystemConfigIsInsertedThenOpenedByKeyAndChanged()
        {
            string user = NewTag().ToUpper();
            SiteSession s = SiteSession.LoggedIn();
            OpenFromMenu(s, "SystemConfigForm.aspx?Action=Insert");
            AssertOn(s, "SystemConfigForm.aspx");
            s.Post(Values(s, "Scuserid", user, "Scsystemname", "K7B system", "Screportlines", "60"), submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/SystemConfigForm.aspx", s.Url.AbsolutePath, "saved and left the form");

            s.Get("/Pages/SystemConfigForm.aspx?Action=Change&SCUSERID=" + user);
            AssertOn(s, "SystemConfigForm.aspx");
            s.Post(Values(s, "Scsystemname", "K7B system changed"), submit: s.Field("BtnSave"));
            s.Get("/Pages/SystemConfigForm.aspx?Action=View&SCUSERID=" + user);
            StringAssert.Contains(">K7B system changed<", s.Html);
            StringAssert.Contains(">60<", s.Html);
        }

        [Test]
        public void ActionCommandsAreInsertedThenOpenedByKeyAndChanged()
        {
            string order = new Random().Next(1, 99999) + ".5";
            SiteSession s = SiteSession.LoggedIn();
            OpenFromMenu(s, "TemplateActionCommandsForm.aspx?Action=Insert");
            AssertOn(s, "TemplateActionCommandsForm.aspx");
            s.Post(Values(s, "Actioncode", "K7BACT2", "Order", order, "DropDown1", OptionValue(s, "DropDown1", "K7B second action")),
                submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/TemplateActionCommandsForm.aspx", s.Url.AbsolutePath, "saved and left the form");

            // The action and the order are the key: Change shows neither, and saving keeps both.
            string key = "ACTIONCODE=K7BACT2&ORDER=" + order;
            s.Get("/Pages/TemplateActionCommandsForm.aspx?Action=Change&" + key);
            AssertOn(s, "TemplateActionCommandsForm.aspx");
            StringAssert.Contains("K7B second action", s.Html);
            s.Post(submit: s.Field("BtnSave"));
            StringAssert.DoesNotEndWith("/TemplateActionCommandsForm.aspx", s.Url.AbsolutePath, "saved and left the form");
            s.Get("/Pages/TemplateActionCommandsForm.aspx?Action=View&" + key);
            StringAssert.Contains(">K7BACT2", s.Html);
            StringAssert.Contains(">" + order + "0000<", s.Html);
            StringAssert.Contains("K7B second action", s.Html);
        }
    }
}
