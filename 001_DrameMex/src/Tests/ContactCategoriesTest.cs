/*
 * Exercises ContactCategoriesFactory on stored data. Fetch takes the first row from GetAll and
 * reloads it by its three-part key of contact, category type and category, passed in that order.
 * ParentAccessTest checks that the linked contact's Code equals the row's Contact. When the table
 * is empty, Fetch returns null and the two dependent tests check nothing.
 */
using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	///	This is a test class for ContactCategoriesTest and is intended
	///	to contain all ContactCategoriesTest Unit Tests
	///</summary>
	[TestFixture()]
	public class ContactCategoriesTest
	{

		#region Collection Test
		[Test()]
		public void GetAllTest()
		{
			ContactCategoriesCollection coll = GetAll();
		}
		#endregion
		
		#region Fetch Test
		[Test()]
		public void FetchTest()
		{
			ContactCategories myTest = this.Fetch();
		}
		#endregion
		
		#region ParentAccess Test
		[Test()]
		public void ParentAccessTest()
		{
			ContactCategories myTest = this.Fetch();
			if(myTest != null && myTest.Contacts != null)
			{
				Assert.AreEqual(myTest.Contacts.Code, myTest.Contact);
				Assert.IsNotNull (myTest.Contacts);
			}
		}
		#endregion

		#region GetAll
		private ContactCategoriesCollection GetAll()
		{
			ContactCategoriesFactory fac = new ContactCategoriesFactory();
			Assert.IsNotNull(fac);
			ContactCategoriesCollection myColl = fac.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(myColl);
			return myColl;
		}
		#endregion
		
		#region Fetch
		private ContactCategories Fetch()
		{
			ContactCategoriesCollection myColl = GetAll();
			if(myColl.Count<1) return null;
			
			// All three key parts come from the same first row, so the fetch is expected to return
			// that row again.
			string pkContact = myColl[0].Contact;
			Assert.IsNotNull (pkContact, "Primary key _contact is null");
        	string pkCategorytype = myColl[0].Categorytype;
			Assert.IsNotNull (pkCategorytype, "Primary key _categorytype is null");
        	string pkCategory = myColl[0].Category;
			Assert.IsNotNull (pkCategory, "Primary key _category is null");
			
			ContactCategoriesFactory fac = new ContactCategoriesFactory();
			Assert.IsNotNull (fac);
			ContactCategories myTest = fac.Fetch(pkContact, pkCategorytype, pkCategory);
			Assert.IsNotNull (myTest);
			return myTest;
		}
		#endregion		
	}
}
