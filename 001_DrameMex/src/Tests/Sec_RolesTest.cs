/*
 * NUnit tests that read Sec_Roles through Sec_RolesFactory. GetAll fetches up to 100 rows from
 * offset 0, and Fetch re-reads the first row by its RoleID key and expects a result. An empty
 * table makes Fetch return null, so no further checks run.
 */
using System;
using System.Web;
using System.Web.Caching;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
	[TestFixture]
	public class Sec_RolesTest
	{
		[Test]
		public void GetAllTest()
		{
			Sec_RolesCollection collection = GetAll();
		}

		[Test]
		public void FetchTest()
		{
			Sec_Roles item = Fetch();
		}
		[Test]
		public void ChildAccessTest()
		{
			Sec_Roles item = Fetch();
			if (item != null)
			{
				// Reading Count throws if the Sec_UsersRoles child collection is null or fails to
				// load.
				Assert.IsNotNull(item.Sec_UsersRoles.Count);
			}
		}



		private Sec_RolesCollection GetAll()
		{
			Sec_RolesFactory factory = new Sec_RolesFactory();
			Assert.IsNotNull(factory);

			Sec_RolesCollection collection = factory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private Sec_Roles Fetch()
		{
			Sec_RolesCollection collection = GetAll();
			if (collection.Count < 1) return null;
			string _roleID = collection[0].RoleID;
			Assert.IsNotNull(_roleID, "Primary key _roleID is null");

			Sec_RolesFactory factory = new Sec_RolesFactory();
			Assert.IsNotNull(factory);

			Sec_Roles item = factory.Fetch(_roleID);
			Assert.IsNotNull(item);
			return item;
		}
	}
}
