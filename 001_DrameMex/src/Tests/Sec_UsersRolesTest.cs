/*
 * Exercises Sec_UsersRolesFactory against live data, where each link row has a two-part key.
 * GetAll reads up to 100 rows, and Fetch re-reads the first of them using both UserID and RoleID.
 * ParentAccessTest then checks that each loaded parent's id matches its part of the key. An empty
 * table makes every test pass without assertions.
 */
using System;
using NUnit.Framework;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex.Tests
{
	/// <summary>
	/// TestFixture for Sec_UsersRoles
	/// </summary>
	[TestFixture]
	public class Sec_UsersRolesTest
	{
		[Test]
		public void GetAllTest()
		{
			Sec_UsersRolesCollection oColl = GetAll();
		}
		
		[Test]
		public void FetchTest()
		{
			Sec_UsersRoles oTest = Fetch();
		}
		

		[Test]
		public void ParentAccessTest()
		{
			Sec_UsersRoles oTest = Fetch();
			
			if(oTest != null && oTest.Sec_Users != null)
			{
				Assert.AreEqual(oTest.Sec_Users.Uid, oTest.UserID);
				Assert.IsNotNull(oTest.Sec_Users);
			}
			
			if(oTest != null && oTest.Sec_Roles != null)
			{
				Assert.AreEqual(oTest.Sec_Roles.RoleID, oTest.RoleID);
				Assert.IsNotNull(oTest.Sec_Roles);
			}
			
		}
		
		private Sec_UsersRolesCollection GetAll()
		{
			Sec_UsersRolesFactory oFactory = new Sec_UsersRolesFactory();
			Assert.IsNotNull(oFactory);
			
			Sec_UsersRolesCollection oColl = oFactory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(oColl);
			return oColl;		
		}
		
		private Sec_UsersRoles Fetch()
		{
			Sec_UsersRolesCollection oColl = GetAll();
			if(oColl.Count < 1)
				return null;
			
			// Both parts of the composite key must be non-null before the lookup, since neither
			// one alone identifies a row.
			string _userID = oColl[0].UserID;
			Assert.IsNotNull(_userID, "Primary key _userID is null");
			string _roleID = oColl[0].RoleID;
			Assert.IsNotNull(_roleID, "Primary key _roleID is null");
			Sec_UsersRolesFactory oFactory = new Sec_UsersRolesFactory();
			Assert.IsNotNull(oFactory);
			
			Sec_UsersRoles oTest = oFactory.Fetch(_userID, _roleID);
			Assert.IsNotNull(oTest);
			return oTest;
		}

	}
}
