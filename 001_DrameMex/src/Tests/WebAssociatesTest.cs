/*
 * Checks WebAssociates through its factory. It lists rows and refetches the first by its int
 * WebAssociateID. The parent test checks two links independently: WebForms by FormId and
 * AssociateTypes by CaseAssociateType. The child test reads WebAssociatesFields. All checks are
 * skipped when no row exists.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class WebAssociatesTest
	{
        [Test]
        public void GetAllTest()
		{
            WebAssociatesCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            WebAssociates obj = Fetch();
        }


        [Test]
        public void ParentAccessTest()
        {
            WebAssociates obj = Fetch();

            // The two parent checks are separate, so a missing WebForms link does not skip the
            // AssociateTypes check.
            if (obj != null && obj.WebForms != null)
			{
				// The linked form's FormId must equal this row's FormId.
				Assert.AreEqual(obj.WebForms.FormId, obj.FormId);
				Assert.IsNotNull(obj.WebForms);
            }        

            if (obj != null && obj.AssociateTypes != null)
			{
				// The linked AssociateTypes Code must equal this row's CaseAssociateType.
				Assert.AreEqual(obj.AssociateTypes.Code, obj.CaseAssociateType);
				Assert.IsNotNull(obj.AssociateTypes);
            }        

        }


        [Test]
        public void ChildAccessTest()
        {
            WebAssociates obj = Fetch();

            if (obj != null)
            {
				// Passes as long as reading the WebAssociatesFields collection and its Count does
				// not throw.
				Assert.IsNotNull(obj.WebAssociatesFields.Count);            
            }        
        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private WebAssociatesCollection GetAll()
        {
            WebAssociatesFactory factory = new WebAssociatesFactory();
            Assert.IsNotNull(factory);

            WebAssociatesCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private WebAssociates Fetch()
        {
            WebAssociatesCollection col = GetAll();

            if (col.Count < 1)
                return null;

            // The int key from the first listed row drives the refetch below.
            int webAssociateID = col[0].WebAssociateID;
            Assert.IsNotNull(webAssociateID, "Primary key _webAssociateID is null");

            WebAssociatesFactory fac = new WebAssociatesFactory();
            Assert.IsNotNull(fac);

            WebAssociates obj = fac.Fetch(webAssociateID);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
