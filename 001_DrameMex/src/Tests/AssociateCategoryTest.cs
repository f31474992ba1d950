/*
 * Checks AssociateCategory reading through its factory. One helper loads a collection and asserts
 * it is non-null. A second helper fetches the first row again by its Category key. Both tests only
 * call these helpers, so they pass when no assertion inside them fails.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class AssociateCategoryTest
	{
        [Test]
        public void GetAllTest()
		{
            AssociateCategoryCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            AssociateCategory obj = Fetch();
        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private AssociateCategoryCollection GetAll()
        {
            AssociateCategoryFactory factory = new AssociateCategoryFactory();
            Assert.IsNotNull(factory);

            // The arguments null, null, null, 0, 100 are the same in every fixture here; only a
            // non-null result is asserted.
            AssociateCategoryCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private AssociateCategory Fetch()
        {
            AssociateCategoryCollection col = GetAll();

            // With no rows, Fetch returns null and FetchTest passes without fetching anything.
            if (col.Count < 1)
                return null;

            string category = col[0].Category;
            Assert.IsNotNull(category, "Primary key _category is null");

            AssociateCategoryFactory fac = new AssociateCategoryFactory();
            Assert.IsNotNull(fac);

            // Round trip: the key read from the list must fetch a non-null row.
            AssociateCategory obj = fac.Fetch(category);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
