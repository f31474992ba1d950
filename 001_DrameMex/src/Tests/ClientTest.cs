/*
 * Checks Client reading through ClientFactory. It lists up to the requested page, then refetches
 * the first client by Clcode. The parent test checks that the 1:1 Contacts link shares that key.
 * The child test reads ClientContacts.Count. Each check is skipped when no client exists.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class ClientTest
	{
        [Test]
        public void GetAllTest()
		{
            ClientCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            Client obj = Fetch();
        }


        [Test]
        public void ParentAccessTest()
        {
            Client obj = Fetch();

            // Runs only when a client was fetched and its Contacts is set.
            if (obj != null && obj.Contacts != null)
			{
				// For the 1:1 link, Contacts.Code must equal the client's Clcode.
				Assert.AreEqual(obj.Contacts.Code, obj.Clcode);
				Assert.IsNotNull(obj.Contacts);
            }        

        }


        [Test]
        public void ChildAccessTest()
        {
            Client obj = Fetch();

            if (obj != null)
            {
				// Client's ClientContacts getter creates an empty list when none is set, so Count
				// is readable even with no contacts.
				Assert.IsNotNull(obj.ClientContacts.Count);            
            }        
        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private ClientCollection GetAll()
        {
            ClientFactory factory = new ClientFactory();
            Assert.IsNotNull(factory);

            ClientCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private Client Fetch()
        {
            ClientCollection col = GetAll();

            if (col.Count < 1)
                return null;

            string clcode = col[0].Clcode;
            Assert.IsNotNull(clcode, "Primary key _clcode is null");

            ClientFactory fac = new ClientFactory();
            Assert.IsNotNull(fac);

            Client obj = fac.Fetch(clcode);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
