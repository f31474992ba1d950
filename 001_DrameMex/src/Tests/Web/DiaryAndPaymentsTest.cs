/*
 * Tests the pages a matter opens for its diary, payments, costs and contacts by driving them
 * through a SiteSession started on the matter form, and then reading the results straight from the
 * database through the NHibernate factories. Each database read first closes the thread's session,
 * so the factories load rows as the web request left them and not objects cached earlier. The
 * reads also close the session after loading, so everything a test checks is loaded inside the
 * helper. Texts and references made by Unique keep each run's rows apart from the rows left by
 * earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NHibernate;
using NHibernate.Criterion;
using NUnit.Framework;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// The pages a matter opens for its diary, payments, costs and contacts: DiaryForm, NewDiary,
    /// PostPayments, PostCosts and CaseAssociatesNamesForm, on matter web01/0911 (testdata.dpt.sql).
    /// </summary>
    [TestFixture]
    public class DiaryAndPaymentsTest
    {
        private const string CaseCode = "web01/0911";

        /// <summary>Opens the matter form, which makes the matter the session's current case.</summary>
        private static SiteSession OpenMatter()
        {
            SiteSession s = SiteSession.LoggedIn();
            // The matter's description in the page confirms that the View request loaded this
            // matter.
            s.Get("/Pages/MatterForm.aspx?Form1_Action=View&Form1_Code=" + CaseCode);
            StringAssert.Contains("Diary and payments matter", s.Html);
            return s;
        }

        private static string Unique(string text)
        {
            // For example, "DPT" becomes "DPT" followed by a space and eight hex digits.
            return text + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static Matters Matter()
        {
            // Closing before the fetch makes the factory open a new session and read the current
            // row instead of an instance cached earlier.
            SessionFactory.CloseSession();
            try
            {
                return new MattersFactory().Fetch(CaseCode);
            }
            finally
            {
                SessionFactory.CloseSession();
            }
        }

        /// <summary>The matter's diary entries with this text, their delegations loaded.</summary>
        private static DiaryCollection Notes(string text)
        {
            SessionFactory.CloseSession();
            try
            {
                DiaryFactory factory = new DiaryFactory();
                // The matter code and the unique text together narrow the query to the notes
                // written by one test.
                DiaryCollection notes = factory.GetAll(factory.GetBasicCriteria()
                    .Add(Restrictions.Eq("Casecode", CaseCode)).Add(Restrictions.Eq("Text1", text)));
                // The delegations are loaded before the finally block closes the session;
                // otherwise they could not be loaded lazily afterwards.
                foreach (Diary note in notes) NHibernateUtil.Initialize(note.DiaryDelegations);
                return notes;
            }
            finally
            {
                SessionFactory.CloseSession();
            }
        }

        private static void AssertShown(SiteSession s, string validatorId)
        {
            // The id must end in the validator's id, and the negative lookahead fails the match
            // when "display:none" or "display: none" appears among that tag's attributes, which is
            // how a hidden validator is rendered.
            StringAssert.IsMatch("id=\"[^\"]*" + validatorId + "\"(?![^>]*display: ?none)[^>]*>", s.Html, validatorId + " shown");
        }

        [Test]
        public void DiaryFormShowsTheEntryAndItsAttachments()
        {
            SiteSession s = OpenMatter();
            // Entry 9101 and its attachments DPTCLAIM and DPTINVOICE come from testdata.dpt.sql;
            // TSTDOC1 must not appear, which shows that only this entry's attachments are listed.
            s.Get("/Pages/DiaryForm.aspx?Form1_Action=View&Form1_ACTIONID=9101");
            StringAssert.Contains("Letter of claim sent to the debtor", s.Html);
            StringAssert.Contains("Diary and payments matter", s.Html, "the entry's matter");
            StringAssert.Contains("DPTCLAIM", s.Html);
            StringAssert.Contains("DPTINVOICE", s.Html);
            StringAssert.DoesNotContain("TSTDOC1", s.Html, "another entry's attachment");
        }

        [Test]
        public void ANewNoteAppearsInTheDiaryTabWithItsDelegation()
        {
            SiteSession s = OpenMatter();
            s.Post(submit: s.Field("BtnInsert1"));
            StringAssert.EndsWith("/Pages/NewDiary.aspx", s.Url.AbsolutePath);

            string text = Unique("Debtor phoned and promised to pay");
            // The date is posted month first: "03/20/2024" is stored as 20 March 2024, as the
            // check below shows.
            s.Post(s.Values("tbDate", "03/20/2024", "txtText", text),
                submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/MatterForm.aspx", s.Url.AbsolutePath);
            StringAssert.Contains(text, s.Html, "the Diary tab");

            DiaryCollection notes = Notes(text);
            Assert.AreEqual(1, notes.Count);
            Assert.AreEqual(new DateTime(2024, 3, 20), notes[0].Date);
            Assert.AreEqual("NOTE", notes[0].Actioncode.Trim());
            Assert.AreEqual("C", notes[0].Actionstatus.Trim());
            Assert.AreEqual(1, notes[0].DiaryDelegations.Count, "delegation");
            Assert.AreEqual("FE1", notes[0].DiaryDelegations[0].Handler.Trim());
            Assert.AreEqual("WEB", notes[0].DiaryDelegations[0].Team.Trim());
        }

        [Test]
        public void AMissingOrMalformedDateIsRefusedAndNothingSaved()
        {
            SiteSession s = OpenMatter();
            s.Post(submit: s.Field("BtnInsert1"));
            string text = Unique("Note without a proper date");

            // An empty date trips the required validator, and the form stays on NewDiary.
            s.Post(s.Values("tbDate", "", "txtText", text),
                submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/NewDiary.aspx", s.Url.AbsolutePath);
            AssertShown(s, "RequiredFieldValidator1");

            // "31/12/2024" is read month first, so 31 is not a valid month and the compare
            // validator fires.
            s.Post(s.Values("tbDate", "31/12/2024"), submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/NewDiary.aspx", s.Url.AbsolutePath);
            AssertShown(s, "CompareValidator1");

            // Neither refused post may have written a note with this text.
            Assert.AreEqual(0, Notes(text).Count);
        }

        [Test]
        public void APaymentRaisesDebtCollectedAndAppearsInTheLedger()
        {
            // Read before the post; GetValueOrDefault counts a null total as 0, so the check below
            // expects 0 + 60.
            decimal collected = Matter().DebtCollected.GetValueOrDefault();
            SiteSession s = OpenMatter();
            s.Post(submit: s.Field("BtnPostPayment"));
            StringAssert.EndsWith("/Pages/PostPayments.aspx", s.Url.AbsolutePath);

            string reference = Unique("DPT");
            s.Post(new Dictionary<string, string> {
                { s.Field("tbDate"), "03/21/2024" }, { s.Field("ddPaymentmethod"), "Cash" }, { s.Field("tbReference"), reference },
                { s.Field("tbValue"), "60" }, { s.Field("tbPremiumpaid"), "50" }, { s.Field("tbInterestpaid"), "10" } },
                submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/MatterForm.aspx", s.Url.AbsolutePath);

            Assert.AreEqual(collected + 60, Matter().DebtCollected);
            SessionFactory.CloseSession();
            try
            {
                DebtCostingLedgerFactory ledger = new DebtCostingLedgerFactory();
                // The unique reference picks out the single ledger row this payment wrote.
                DebtCostingLedgerCollection rows = ledger.GetAll(ledger.GetBasicCriteria().Add(Restrictions.Eq("Reference", reference)));
                Assert.AreEqual(1, rows.Count);
                Assert.AreEqual(CaseCode, rows[0].Mattercode.Trim());
                Assert.AreEqual("Receipt", rows[0].Type);
                Assert.AreEqual(60m, rows[0].Value);
            }
            finally
            {
                SessionFactory.CloseSession();
            }
        }

        [Test]
        public void ACostRaisesRecoverableCosts()
        {
            // The total before the post is the base for the check below: for example 100 becomes
            // 112.25.
            decimal costs = Matter().RecoverableCosts.GetValueOrDefault();
            SiteSession s = OpenMatter();
            s.Post(submit: s.Field("BtnPostCosts"));
            StringAssert.EndsWith("/Pages/PostCosts.aspx", s.Url.AbsolutePath);

            s.Post(s.Values("tbDate", "03/22/2024", "tbCosts", "12.25"),
                submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/MatterForm.aspx", s.Url.AbsolutePath);
            Assert.AreEqual(costs + 12.25m, Matter().RecoverableCosts);
        }

        [Test]
        public void AnAssociatesNameChangeIsSaved()
        {
            SiteSession s = OpenMatter();
            // The Change button's postback target is read from the page's __doPostBack call, where
            // the quotes are encoded as &#39;. The first match is taken, which is the first
            // contact row.
            string change = Regex.Match(s.Html, "__doPostBack\\(&#39;([^&]*\\$BtnChange)&#39;").Groups[1].Value;
            s.Post(eventTarget: change);
            StringAssert.EndsWith("/Pages/CaseAssociatesNamesForm.aspx", s.Url.AbsolutePath);
            // The contact form is opened for associate DPT001, the contact that the change above
            // selected.
            StringAssert.Contains("Form1_CODE=DPT001", s.Url.Query);

            string name = Unique("Dora Debtor");
            s.Post(s.Values("tbName", name, "tbAddress", "12 New Road"),
                submit: s.Field("BtnSave"));
            StringAssert.EndsWith("/Pages/MatterForm.aspx", s.Url.AbsolutePath);
            StringAssert.Contains(name, s.Html, "the Contacts tab");

            SessionFactory.CloseSession();
            try
            {
                // The associate is fetched on a fresh session, so the values checked are those
                // saved by the form.
                CaseAssociatesNames associate = new CaseAssociatesNamesFactory().Fetch("DPT001");
                Assert.AreEqual(name, associate.Name);
                Assert.AreEqual("12 New Road", associate.Address);
            }
            finally
            {
                SessionFactory.CloseSession();
            }
        }
    }
}
