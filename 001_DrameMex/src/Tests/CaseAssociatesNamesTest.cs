/*
 * Checks CaseAssociatesNames through its factory. It lists rows, then refetches the first one by
 * its Code key. The parent test compares the row's Type with its AssociateTypes key. The child
 * test touches both child collections. Tests skip their checks when the collection is empty.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class CaseAssociatesNamesTest
	{
        [Test]
        public void GetAllTest()
		{
            CaseAssociatesNamesCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            CaseAssociatesNames obj = Fetch();
        }


        [Test]
        public void ParentAccessTest()
        {
            CaseAssociatesNames obj = Fetch();

            // Parent checks run only when a row exists and its AssociateTypes link is set;
            // otherwise the test passes silently.
            if (obj != null && obj.AssociateTypes != null)
			{
				// The linked AssociateTypes row's Code must match this row's Type value.
				Assert.AreEqual(obj.AssociateTypes.Code, obj.Type);
				Assert.IsNotNull(obj.AssociateTypes);
            }        

        }


        [Test]
        public void ChildAccessTest()
        {
            CaseAssociatesNames obj = Fetch();

            if (obj != null)
            {
				// Assert.IsNotNull on Count checks that reading the collection and its Count
				// completes without an exception.
				Assert.IsNotNull(obj.CaseContacts.Count);            

				Assert.IsNotNull(obj.CaseAssociatesContacts.Count);            
            }        
        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private CaseAssociatesNamesCollection GetAll()
        {
            CaseAssociatesNamesFactory factory = new CaseAssociatesNamesFactory();
            Assert.IsNotNull(factory);

            CaseAssociatesNamesCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private CaseAssociatesNames Fetch()
        {
            CaseAssociatesNamesCollection col = GetAll();

            if (col.Count < 1)
                return null;

            // The first listed row supplies the key; the next assertion stops the test if it is
            // null.
            string code = col[0].Code;
            Assert.IsNotNull(code, "Primary key _code is null");

            CaseAssociatesNamesFactory fac = new CaseAssociatesNamesFactory();
            Assert.IsNotNull(fac);

            CaseAssociatesNames obj = fac.Fetch(code);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
