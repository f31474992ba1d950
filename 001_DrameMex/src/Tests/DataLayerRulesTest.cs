using System;
using System.Data.Common;
using NUnit.Framework;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex.Tests
{
    /// <summary>
    /// The rules the data layer rests on, one test each: fixed-width keys, paging, sorting and
    /// counting in the factories, deleting by key, the equality of composite keys, the next-number
    /// helpers of BOUtils and the Clarion date and time of ClarionUtils. The tests read the rows of
    /// testdata.sql (client tst01 has the matters tst01/0001 to 0003 on work types TW1 to TW3, whose
    /// descriptions run C to A); rows a test needs on top of those are written inside a transaction
    /// that the test rolls back.
    /// </summary>
    [TestFixture]
    public class DataLayerRulesTest
    {
        #region Factories

        [Test]
        public void FetchWithShortKeyFindsPaddedRow()
        {
            // Matters.Code is char(11): "tst01/0001" is stored with one trailing space.
            Matters matter = new MattersFactory().Fetch("tst01/0001");

            Assert.IsNotNull(matter);
            Assert.AreEqual("tst01/0001 ", matter.Code);
        }

        [Test]
        public void GetAllPagesFromFirstResultUpToMaxResult()
        {
            MattersFactory factory = new MattersFactory();

            MattersCollection page = factory.GetAll(ClientMatters(factory), "Code", 1, 1);

            Assert.AreEqual(new[] { "tst01/0002" }, Codes(page));
        }

        [Test]
        public void GetAllSortsAscendingAndDescending()
        {
            MattersFactory factory = new MattersFactory();

            Assert.AreEqual(new[] { "tst01/0001", "tst01/0002", "tst01/0003" },
                Codes(factory.GetAll(ClientMatters(factory), "Code", null, null)));
            Assert.AreEqual(new[] { "tst01/0003", "tst01/0002", "tst01/0001" },
                Codes(factory.GetAll(ClientMatters(factory), "Code DESC", null, null)));
        }

        [Test]
        public void GetAllSortsOnParentColumnThroughItsAlias()
        {
            MattersFactory factory = new MattersFactory();
            // "WorkTypes.Desc" orders the sub-criteria whose alias is "WorkTypes".
            ICriteria criteria = ClientMatters(factory);
            criteria.CreateCriteria("WorkTypes", "WorkTypes");

            MattersCollection matters = factory.GetAll(criteria, "WorkTypes.Desc", null, null);

            Assert.AreEqual(new[] { "tst01/0003", "tst01/0002", "tst01/0001" }, Codes(matters));
        }

        [Test]
        public void CountCountsTheRowsOfItsCriteria()
        {
            MattersFactory factory = new MattersFactory();

            Assert.AreEqual(3, factory.Count(ClientMatters(factory)));
            Assert.AreEqual(factory.GetAll().Count, factory.Count());
        }

        [Test]
        public void DeleteOfUnknownKeyThrows()
        {
            Exception exception = Assert.Throws<Exception>(() => new MattersFactory().Delete("tst99/9999"));

            StringAssert.Contains("not found", exception.Message);
        }

        #endregion

        #region Entities

        [Test]
        public void CompositeKeysCompareEqualPartByPart()
        {
            // The joined parts are alike ("123", "ABC"), the parts are not.
            WebForms_Action action = new WebForms_Action { FormID = 1, ActionID = 23 };
            Assert.IsFalse(action.Equals(new WebForms_Action { FormID = 12, ActionID = 3 }), "1/23 and 12/3");
            Assert.IsTrue(action.Equals(new WebForms_Action { FormID = 1, ActionID = 23 }), "1/23 and 1/23");
            UDFLookups lookup = new UDFLookups("AB", "C");
            Assert.IsFalse(lookup.Equals(new UDFLookups("A", "BC")), "AB/C and A/BC");
            Assert.IsTrue(lookup.Equals(new UDFLookups("AB", "C")), "AB/C and AB/C");
        }

        #endregion

        #region BOUtils next numbers

        [Test]
        public void NextDebtCostingLedgerNumberIsHighestPlusOne()
        {
            InRolledBackTransaction(() =>
            {
                // The highest is inserted first, so neither the last row nor the row order wins.
                Execute("INSERT INTO DebtCostingLedger (Postingref) VALUES (@p0), (@p1)", 2000000007, 2000000003);

                Assert.AreEqual(2000000008, BOUtils.GetNextDebtCostingLedgerNumber());
            });
        }

        [Test]
        public void NextDiaryNumberIsHighestPlusOne()
        {
            InRolledBackTransaction(() =>
            {
                Execute("INSERT INTO Diary (Actionid) VALUES (@p0), (@p1)", 9000000007m, 9000000003m);

                Assert.AreEqual(9000000008m, BOUtils.GetNextDiaryNumber());
            });
        }

        [Test]
        public void NextDiaryNumberIsOneOnEmptyTable()
        {
            // The rows are deleted only inside the transaction, which no other session sees.
            InRolledBackTransaction(() =>
            {
                Execute("DELETE FROM Diary");

                Assert.AreEqual(1m, BOUtils.GetNextDiaryNumber());
            });
        }

        [Test]
        public void NextAssociatesNameCodeSkipsLettersAndAddsIncrement()
        {
            short increment = BOUtils.IncrementBy;
            try
            {
                BOUtils.IncrementBy = 5;
                InRolledBackTransaction(() =>
                {
                    // The codes with letters sort above the highest code without them.
                    Execute("INSERT INTO CaseAssociatesNames (Code) VALUES (@p0), (@p1), (@p2), (@p3)", "999907", "999903", "99999Z", "9999a9");

                    Assert.AreEqual("999912", BOUtils.GetMaximumCodeForAssociatesNames());
                });
            }
            finally
            {
                BOUtils.IncrementBy = increment;
            }
        }

        #endregion

        #region ClarionUtils

        [Test]
        public void ClarionDateCountsDaysFrom28Dec1800AndTimeHundredthsPlusOne()
        {
            Assert.AreEqual(0, ClarionUtils.ConvertToClarionDate(new DateTime(1800, 12, 28)));
            Assert.AreEqual(4, ClarionUtils.ConvertToClarionDate(new DateTime(1801, 1, 1)));
            Assert.AreEqual(81527, ClarionUtils.ConvertToClarionDate(new DateTime(2024, 3, 15, 10, 30, 0)));
            Assert.AreEqual(1, ClarionUtils.ConvertToClarionTime(new DateTime(2024, 3, 15)));
            Assert.AreEqual(3780001, ClarionUtils.ConvertToClarionTime(new DateTime(2024, 3, 15, 10, 30, 0)));
        }

        #endregion

        #region Helpers

        /// <summary>The matters of test client tst01.</summary>
        private static ICriteria ClientMatters(MattersFactory pFactory)
        {
            ICriteria criteria = pFactory.GetBasicCriteria();
            criteria.Add(Restrictions.Eq("ClientCode", "tst01"));
            return criteria;
        }

        private static string[] Codes(MattersCollection pMatters)
        {
            string[] codes = new string[pMatters.Count];
            for (int i = 0; i < codes.Length; i++)
                codes[i] = pMatters[i].Code.TrimEnd();
            return codes;
        }

        /// <summary>
        /// Runs pWork in a transaction on a fresh session of the thread, which the factories join,
        /// and rolls it back.
        /// </summary>
        private static void InRolledBackTransaction(Action pWork)
        {
            SessionFactory.CloseSession();
            SessionFactory.BeginTransaction();
            try
            {
                pWork();
            }
            finally
            {
                SessionFactory.RollBackTransaction();
                SessionFactory.CloseSession();
            }
        }

        /// <summary>Runs a statement, its values as @p0, @p1..., on the thread session's connection, in its transaction.</summary>
        private static void Execute(string pSql, params object[] pValues)
        {
            ISession session = SessionFactory.GetSession();
            using (DbCommand command = session.Connection.CreateCommand())
            {
                session.Transaction.Enlist(command);
                command.CommandText = pSql;
                for (int i = 0; i < pValues.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "p" + i;
                    parameter.Value = pValues[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
