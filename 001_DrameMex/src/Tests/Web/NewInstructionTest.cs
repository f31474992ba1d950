/*
 * Drives the new-instruction web form end to end and then checks the database rows the save wrote,
 * using a query helper over the data layer's session connection. Tests read the client's
 * LastMatter counter first, predict the next matter code from it, and check both the rows and the
 * counter afterwards. One test raises the debtor default in WebAssociates and restores it in a
 * finally block. Another calls InstructionHelper in-process under a hand-built HttpContext, makes
 * the save fail midway, and compares the row counts of every written table before and after.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Web;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// A new instruction: web form 601 of the site's seed (GenericForm.aspx), opened from the master
    /// page's drop-down, saved by InstructionHelper as a matter of the logged-in client web01.
    /// </summary>
    [TestFixture]
    public class NewInstructionTest
    {
        /// <summary>The rows of a query, over the data layer's session connection.</summary>
        private static List<object[]> Rows(string sql, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            // Closes any open session so GetSession hands out a new one for this query; the
            // finally closes it again, so no connection stays open between queries.
            SessionFactory.CloseSession();
            try
            {
                using (DbCommand command = SessionFactory.GetSession().Connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // Parameters are named p0, p1 and so on in argument order, matching the @p0
                    // style placeholders in the SQL text.
                    for (int i = 0; i < args.Length; i++)
                    {
                        DbParameter p = command.CreateParameter();
                        p.ParameterName = "p" + i;
                        p.Value = args[i];
                        command.Parameters.Add(p);
                    }
                    // UPDATE statements also run through here; ExecuteReader executes them and the
                    // reader simply yields no rows.
                    using (DbDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            // Each row comes back as an object array in column order, with
                            // database nulls as DBNull.Value, which the assertions compare against
                            // directly.
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                }
            }
            finally
            {
                SessionFactory.CloseSession();
            }
            return rows;
        }

        /// <summary>The row counts of the tables an instruction writes to.</summary>
        private const string CountRows = "SELECT (SELECT count(*) FROM Matters), (SELECT count(*) FROM CaseMaster), " +
            "(SELECT count(*) FROM CaseContacts), (SELECT count(*) FROM CaseAssociatesNames), (SELECT count(*) FROM CaseAssoicatesTypes), " +
            "(SELECT count(*) FROM Diary), (SELECT count(*) FROM DiaryDelegations), (SELECT count(*) FROM CaseUDFAnswers)";

        private static int LastMatter()
        {
            // Reads the client's running matter counter; the next instruction is expected to take
            // this number plus one.
            return Convert.ToInt32(Rows("SELECT LastMatter FROM Contacts WHERE Code = @p0", "web01")[0][0]);
        }

        private static string MatterCode(int number)
        {
            // Pads to four digits, so 7 gives web01/0007; a number of five or more digits is
            // printed in full.
            return "web01/" + number.ToString("0000");
        }

        /// <summary>Logs in (unless given a logged-in session) and picks the form in the master page's drop-down.</summary>
        private static SiteSession OpenForm(SiteSession s = null)
        {
            s = s ?? SiteSession.LoggedIn();
            s.Get("/Pages/GenericFormCaller.aspx");
            // Posting 601 with the drop-down itself as event target mimics its auto-postback,
            // which the site answers by redirecting to GenericForm.aspx for that form id.
            s.Post(s.Values("WebFormsDropDown", "601"), eventTarget: s.Field("WebFormsDropDown"));
            StringAssert.EndsWith("/Pages/GenericForm.aspx?FormID=601", s.Url.PathAndQuery);
            StringAssert.Contains("Debt recovery", s.Html);
            return s;
        }

        /// <summary>
        /// Fills the four matter-level fields with fixed values; only the description varies, so a
        /// test can pass an empty one to trip the required check.
        /// </summary>
        private static Dictionary<string, string> MatterFields(SiteSession s, string description)
        {
            return new Dictionary<string, string> {
                { s.Field("WebField_601"), description }, { s.Field("WebField_602"), "1500.50" },
                { s.Field("WebField_603"), "2024-03-15" }, { s.Field("WebField_604"), "LOA" } };
        }

        /// <summary>The posted names of one field of every debtor block, in page order.</summary>
        private static List<string> DebtorFields(SiteSession s, int webAssociateFieldId)
        {
            List<string> names = new List<string>();
            // Every debtor block repeats the same control id under its own naming container, so
            // the full names differ and their page order gives the block index.
            foreach (Match m in Regex.Matches(s.Html, "name=\"([^\"]*\\$WebAssoField_" + webAssociateFieldId + ")\""))
                names.Add(m.Groups[1].Value);
            return names;
        }

        [Test]
        public void TheFormWithTwoDebtorsIsSavedAsANewMatter()
        {
            int last = LastMatter();
            string code = MatterCode(last + 1);
            SiteSession s = OpenForm();

            // Changing the debtor count is sent as an auto-postback of the drop-down so the page
            // is rebuilt with two blocks.
            s.Post(s.Values("ddAmountOfDebtors", "2"), eventTarget: s.Field("ddAmountOfDebtors"));
            Assert.AreEqual(2, DebtorFields(s, 601).Count, "two debtor blocks");
            // The first debtor is picked from the pop-up, the second typed in.
            s.Post(submit: s.Field("BtnOpenSelect"));
            s.Post(s.Values("SearchText1", "Trading"), submit: s.Field("SearchBtn1"));
            StringAssert.Contains("Debtor Trading Ltd", s.Html);
            // Takes the pop-up grid's postback target from the escaped Select link of its first
            // row and posts that selection back.
            string grid = Regex.Match(s.Html, "__doPostBack\\(&#39;([^&]*\\$Browse1)&#39;,&#39;Select\\$0&#39;\\)").Groups[1].Value;
            s.Post(eventTarget: grid, eventArgument: "Select$0");
            StringAssert.Contains("value=\"Ann Debtor\"", s.Html, "the pick fills the first debtor");

            Dictionary<string, string> values = MatterFields(s, "Unpaid invoices of 2023");
            // Index 1 is the second debtor block; field 601 carries the name and 603 the address,
            // as the contact rows checked below show.
            values[DebtorFields(s, 601)[1]] = "Bob Debtor";
            values[DebtorFields(s, 603)[1]] = "5 Low Road";
            s.Post(values, submit: s.Field("BtnSaveInstruction"));
            StringAssert.EndsWith("/Pages/MattersBrowse.aspx", s.Url.AbsolutePath);
            StringAssert.Contains(code, s.Html, "the new matter is listed");
            StringAssert.Contains("Unpaid invoices of 2023", s.Html);

            // trim removes padding from fixed-width columns so the values compare equal to plain
            // strings; Dept, WType, FECode and Publish are not typed on the form, yet the save
            // must fill them.
            List<object[]> matter = Rows("SELECT trim(ClientCode), Description, trim(Dept), trim(WType), trim(FECode), Publish FROM Matters WHERE Code = @p0", code);
            Assert.AreEqual(1, matter.Count, "the matter " + code);
            CollectionAssert.AreEqual(new object[] { "web01", "Unpaid invoices of 2023", "LIT", "DEBT", "FE1", "P" }, matter[0]);
            CollectionAssert.AreEqual(new object[] { "Unpaid invoices of 2023", "DEBT" },
                Rows("SELECT Csdesc, Cswktcode FROM CaseMaster WHERE Cscode = @p0", code)[0]);

            List<object[]> contacts = Rows(
                "SELECT trim(c.Contype), c.Connum, n.Name, n.Company, n.Address, trim(t.Typecode) FROM CaseContacts c " +
                "JOIN CaseAssociatesNames n ON n.Code = c.Namecode JOIN CaseAssoicatesTypes t ON t.Namecode = c.Namecode " +
                "WHERE c.Casecode = @p0 ORDER BY c.Connum", code);
            Assert.AreEqual(2, contacts.Count);
            // The picked debtor brings its company and address from the pop-up's row, while the
            // typed one has an empty company.
            CollectionAssert.AreEqual(new object[] { "DEBTOR", (short)1, "Ann Debtor", "Debtor Trading Ltd", "9 High Street", "DEBTOR" }, contacts[0]);
            CollectionAssert.AreEqual(new object[] { "DEBTOR", (short)2, "Bob Debtor", "", "5 Low Road", "DEBTOR" }, contacts[1]);

            // Ordered by name so the three answers come in a fixed order: amount, type, date. Text
            // answers fill only Text1 and leave the date and number columns null.
            List<object[]> udfs = Rows("SELECT trim(Udfname), Text1, DateValue, NumberValue FROM CaseUDFAnswers WHERE Casecode = @p0 ORDER BY Udfname", code);
            Assert.AreEqual(3, udfs.Count);
            CollectionAssert.AreEqual(new object[] { "CLAIMAMOUNT", "1500.50", DBNull.Value, DBNull.Value }, udfs[0]);
            CollectionAssert.AreEqual(new object[] { "CLAIMTYPE", "LOA", DBNull.Value, DBNull.Value }, udfs[1]);
            // A date is stored as a date, as its Clarion day number, and as that number's text.
            CollectionAssert.AreEqual(new object[] { "DEFAULTDATE", "81527", new DateTime(2024, 3, 15), 81527m }, udfs[2]);

            List<object[]> diary = Rows(
                "SELECT trim(d.Actioncode), trim(d.Fncode), trim(d.Teamcode), d.Text1, trim(g.Handler), g.DelType FROM Diary d " +
                "JOIN DiaryDelegations g ON g.Actionid = d.Actionid WHERE d.Casecode = @p0", code);
            // The join yields one row per delegation, so a count of one means one diary entry with
            // exactly one delegation.
            Assert.AreEqual(1, diary.Count, "one first diary entry, with its delegation");
            CollectionAssert.AreEqual(new object[] { "INSTRUCT", "H01", "WEB", "Initial Instructions", "H01", "Created" }, diary[0]);
            Assert.AreEqual(last + 1, LastMatter());

            // The next instruction, in the same login, starts again from one debtor and takes the next number.
            OpenForm(s);
            values = MatterFields(s, "Second instruction");
            values[s.Field("WebAssoField_601")] = "Carl Debtor";
            s.Post(values, submit: s.Field("BtnSaveInstruction"));
            Assert.AreEqual(1, Rows("SELECT 1 FROM Matters WHERE Code = @p0", MatterCode(last + 2)).Count);
            Assert.AreEqual(last + 2, LastMatter());
        }

        [Test]
        public void AFormWhoseDebtorsDefaultToFiveOpensWithFiveDebtorBlocks()
        {
            // Rows runs the UPDATE as well; the finally puts the default back to 1 so later tests
            // still open with one debtor block.
            Rows("UPDATE WebAssociates SET DefaultMultiples = 5 WHERE WebAssociateID = 601");
            try
            {
                SiteSession s = OpenForm();
                Assert.AreEqual(5, DebtorFields(s, 601).Count, "five debtor blocks");
                StringAssert.Contains("<option selected=\"selected\" value=\"5\">5</option>", s.Html, "the drop-down shows five");
            }
            finally
            {
                Rows("UPDATE WebAssociates SET DefaultMultiples = 1 WHERE WebAssociateID = 601");
            }
        }

        [Test]
        public void ARequiredFieldLeftEmptyIsRefusedAndNothingIsSaved()
        {
            int last = LastMatter();
            SiteSession s = OpenForm();
            // An empty description fails its required check, and no debtor name is posted, so the
            // name is reported as well.
            s.Post(MatterFields(s, ""), submit: s.Field("BtnSaveInstruction"));

            // The failed save posts back to the form itself instead of redirecting to the browse.
            StringAssert.EndsWith("/Pages/GenericForm.aspx", s.Url.AbsolutePath);
            // The browser shows the messages with their blanks collapsed.
            string shown = Regex.Replace(s.Html, "\\s+", " ");
            StringAssert.Contains("[Description (what is owed and why)] is required", shown);
            StringAssert.Contains("[Name ] is required", shown);
            // Neither the counter nor a matter under the next code has appeared, so the refusal
            // came before anything was written.
            Assert.AreEqual(last, LastMatter());
            Assert.AreEqual(0, Rows("SELECT 1 FROM Matters WHERE Code = @p0", MatterCode(last + 1)).Count);
        }

        [Test]
        public void AFailurePartwayThroughTheSaveLeavesNoRowBehind()
        {
            int last = LastMatter();
            // Snapshot of all eight table counts before the in-process save.
            object[] rowsBefore = Rows(CountRows)[0];
            // InstructionHelper runs in this process rather than through the site, so it is given
            // a minimal HttpContext whose user is web01.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("web01"), new string[0]);
            try
            {
                // Builds the instruction from form definition 601 for client web01, and calls
                // Initialize before any value is set.
                InstructionHelper instruction = new InstructionHelper(new WebFormsFactory().Fetch(601), "web01");
                instruction.Initialize();
                // Values are keyed by a prefix and a name: MAT: for a matter column, UDF: for a
                // user-defined answer.
                instruction.SetValue("MAT:", "Description", "Never saved");
                instruction.SetValue("UDF:", "DEFAULTDATE", "2024-03-15");
                // The second debtor's name is longer than its column: the database refuses it
                // after the matter, its case master and the first debtor have been written.
                CaseAssociatesNames first = new CaseAssociatesNames(), second = new CaseAssociatesNames();
                first.Type = second.Type = "DEBTOR";
                first.Name = "Rolled Back Debtor";
                second.Name = new string('x', 300);
                instruction.AddContacts(new List<CaseAssociatesNames> { first, second });
                // Assert.Catch accepts any exception type, so the test only requires that the save
                // fails.
                Assert.Catch(instruction.SaveInstruction);
            }
            finally
            {
                // Closes the data layer's session the helper used and clears the hand-built
                // context, so later code sees no current HttpContext.
                SessionFactory.CloseSession();
                HttpContext.Current = null;
            }

            // Equal counts mean the matter, case master and first debtor rows written before the
            // failure were all rolled back, and the counter was not advanced.
            CollectionAssert.AreEqual(rowsBefore, Rows(CountRows)[0], "rows of " + CountRows);
            Assert.AreEqual(last, LastMatter());
        }
    }
}
