using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	/// Test class for ClientContacts.
	/// </summary>
	[TestFixture]
	public class ClientContactsTest
	{
	
		[Test]
		public void GetAllTest()
		{
			ClientContactsCollection c = GetAll();
		}
				
		[Test]
		public void FetchTest()
		{
			ClientContacts b = Fetch();
		}

		[Test]
		public void ParentAccessTest()
		{
			ClientContacts b = Fetch();
			// The parent check runs only when a row exists and its Client is loaded; otherwise the
			// test passes without asserting anything.
			if (b != null && b.Client != null)
			{
				Assert.AreEqual(b.Client.Clcode, b.Clcode);
				Assert.IsNotNull(b.Client);
			}
		}

		private ClientContactsCollection GetAll()
		{
			ClientContactsFactory factory = new ClientContactsFactory();
			Assert.IsNotNull(factory);

			// Reads at most 100 rows from index 0 with no filter or sort, so which row counts as
			// first depends on the database's order.
			ClientContactsCollection c = factory.GetAll(/* criteria = */ null, /* sortExpression = */ null, 
				/* sortDirection = */ null, /* startIndex = */ 0, /* pageSize = */ 100);
			Assert.IsNotNull(c);
			return c;
		}

		/// <summary>
		/// Many tests will want to try getting a sample object.. this function
		/// just returns the first in the list.
		/// </summary>
		private ClientContacts Fetch()
		{
			ClientContactsCollection c = GetAll();
			// An empty table gives null instead of a failure, so the callers' checks are skipped.
			if (c.Count < 1) return null;
			
			string _clcode = c[0].Clcode;
			Assert.IsNotNull(_clcode, "Primary key _clcode is null");

			short _clnumcontact = c[0].Clnumcontact;
			Assert.IsNotNull(_clnumcontact, "Primary key _clnumcontact is null");

			ClientContactsFactory factory = new ClientContactsFactory();
			Assert.IsNotNull(factory);

			ClientContacts b = factory.Fetch(_clcode, _clnumcontact);
			Assert.IsNotNull(b);
			return b;
		}
	}
}
