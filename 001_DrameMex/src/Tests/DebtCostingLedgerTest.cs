/*
 * Checks DebtCostingLedger through its factory. It lists rows, then refetches the first by its
 * integer Postingref key. The parent test checks that the linked Matters row's Code equals the
 * ledger row's Mattercode. Each check is skipped when the list is empty.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class DebtCostingLedgerTest
	{
        [Test]
        public void GetAllTest()
		{
            DebtCostingLedgerCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            DebtCostingLedger obj = Fetch();
        }


        [Test]
        public void ParentAccessTest()
        {
            DebtCostingLedger obj = Fetch();

            // Skipped when no row came back or the row has no Matters link.
            if (obj != null && obj.Matters != null)
			{
				// Matters.Code must equal Mattercode for the link to be consistent.
				Assert.AreEqual(obj.Matters.Code, obj.Mattercode);
				Assert.IsNotNull(obj.Matters);
            }        

        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private DebtCostingLedgerCollection GetAll()
        {
            DebtCostingLedgerFactory factory = new DebtCostingLedgerFactory();
            Assert.IsNotNull(factory);

            DebtCostingLedgerCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private DebtCostingLedger Fetch()
        {
            DebtCostingLedgerCollection col = GetAll();

            if (col.Count < 1)
                return null;

            // The key is an int here, unlike the string keys in the other fixtures.
            int postingref = col[0].Postingref;
            Assert.IsNotNull(postingref, "Primary key _postingref is null");

            DebtCostingLedgerFactory fac = new DebtCostingLedgerFactory();
            Assert.IsNotNull(fac);

            // Fetch takes the int key read from the first listed row.
            DebtCostingLedger obj = fac.Fetch(postingref);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
