/*
 * Checks Sec_Users through its factory. It lists users, then refetches the first one by its Uid
 * key. The child test reads the Sec_UsersRoles collection count. When no user exists, the fetch
 * and the child test both skip their assertions.
 */
using System;
using DrameMex;
using NUnit.Framework;
using NHibernate;


namespace DrameMex.Tests
{
    [TestFixture]
	public class Sec_UsersTest
	{
        [Test]
        public void GetAllTest()
		{
            Sec_UsersCollection col = GetAll();
        }


        [Test]
        public void FetchTest()
        {
            Sec_Users obj = Fetch();
        }


        [Test]
        public void ChildAccessTest()
        {
            Sec_Users obj = Fetch();

            if (obj != null)
            {
				// Passes as long as reading Sec_UsersRoles and its Count does not throw.
				Assert.IsNotNull(obj.Sec_UsersRoles.Count);            
            }        
        }

        #region Helper Methods

        /// <summary>
        /// Gets the instance collection.
        /// </summary>
        private Sec_UsersCollection GetAll()
        {
            Sec_UsersFactory factory = new Sec_UsersFactory();
            Assert.IsNotNull(factory);

            Sec_UsersCollection col = factory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(col);

            return col;
        }

        /// <summary>
        ///Gets a single instance by id.
        /// </summary>
        private Sec_Users Fetch()
        {
            Sec_UsersCollection col = GetAll();

            // An empty user list returns null here rather than failing the test.
            if (col.Count < 1)
                return null;

            string uid = col[0].Uid;
            Assert.IsNotNull(uid, "Primary key _uid is null");

            Sec_UsersFactory fac = new Sec_UsersFactory();
            Assert.IsNotNull(fac);

            // Fetching by the listed Uid must return a non-null user.
            Sec_Users obj = fac.Fetch(uid);
            Assert.IsNotNull(obj);

            return obj;
        }

        #endregion
    }
}
