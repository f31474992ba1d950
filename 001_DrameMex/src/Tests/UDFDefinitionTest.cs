/*
 * Checks UDFDefinition through its factory. It lists definitions, then refetches the first one by
 * a two-part key. There is no parent or child test, only the list and fetch round trip.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class UDFDefinitionTest
	{
        [Test]
        public void GetAllTest()
		{
            UDFDefinitionCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            UDFDefinition obj = Fetch();
        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private UDFDefinitionCollection GetAll()
        {
            UDFDefinitionFactory factory = new UDFDefinitionFactory();
            Assert.IsNotNull(factory);

            UDFDefinitionCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private UDFDefinition Fetch()
        {
            UDFDefinitionCollection col = GetAll();

            if (col.Count < 1)
                return null;

            // Both key parts come from the same first row and must each be non-null before
            // fetching.
            string uvtype = col[0].Uvtype;
            Assert.IsNotNull(uvtype, "Primary key _uvtype is null");

            string uvcode = col[0].Uvcode;
            Assert.IsNotNull(uvcode, "Primary key _uvcode is null");

            UDFDefinitionFactory fac = new UDFDefinitionFactory();
            Assert.IsNotNull(fac);

            // The key parts go in the order uvtype, then uvcode; swapping them would look up a
            // different key.
            UDFDefinition obj = fac.Fetch(uvtype, uvcode);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
