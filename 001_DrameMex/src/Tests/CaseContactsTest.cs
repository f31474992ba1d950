/*
 * NUnit tests that read CaseContacts rows through CaseContactsFactory against the configured data
 * store. GetAll pulls at most 100 rows from offset 0 with no criteria, SQL or sort. Fetch takes
 * the first row's three key parts (Casecode, Contype, Connum), re-reads that row by key and
 * expects a result. With an empty table Fetch returns null, and the tests pass without further
 * checks.
 */
using System;
using System.Web;
using System.Web.Caching;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
	[TestFixture]
	public class CaseContactsTest
	{
		[Test]
		public void GetAllTest()
		{
			CaseContactsCollection collection = GetAll();
		}

		[Test]
		public void FetchTest()
		{
			CaseContacts item = Fetch();
		}
		/// <summary>
		/// Each loaded parent's key must match the child's foreign-key field, and null parents are
		/// skipped; Casecode must equal both Matters.Code and CaseMaster.Cscode.
		/// </summary>
		[Test]
		public void ParentAccessTest()
		{
			CaseContacts item = Fetch();
			if (item != null && item.Matters != null)
			{
				Assert.AreEqual(item.Matters.Code, item.Casecode);
				Assert.IsNotNull(item.Matters);
			}
			if (item != null && item.CaseAssociatesNames != null)
			{
				Assert.AreEqual(item.CaseAssociatesNames.Code, item.Namecode);
				Assert.IsNotNull(item.CaseAssociatesNames);
			}
			if (item != null && item.AssociateTypes != null)
			{
				Assert.AreEqual(item.AssociateTypes.Code, item.Contype);
				Assert.IsNotNull(item.AssociateTypes);
			}
			if (item != null && item.CaseMaster != null)
			{
				Assert.AreEqual(item.CaseMaster.Cscode, item.Casecode);
				Assert.IsNotNull(item.CaseMaster);
			}

		}


		private CaseContactsCollection GetAll()
		{
			CaseContactsFactory factory = new CaseContactsFactory();
			Assert.IsNotNull(factory);

			CaseContactsCollection collection = factory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private CaseContacts Fetch()
		{
			CaseContactsCollection collection = GetAll();
			if (collection.Count < 1) return null;
			string _casecode = collection[0].Casecode;
			Assert.IsNotNull(_casecode, "Primary key _casecode is null");
			string _contype = collection[0].Contype;
			Assert.IsNotNull(_contype, "Primary key _contype is null");
			short _connum = collection[0].Connum;
			Assert.IsNotNull(_connum, "Primary key _connum is null");

			CaseContactsFactory factory = new CaseContactsFactory();
			Assert.IsNotNull(factory);

			CaseContacts item = factory.Fetch(_casecode,_contype,_connum);
			Assert.IsNotNull(item);
			return item;
		}
	}
}
