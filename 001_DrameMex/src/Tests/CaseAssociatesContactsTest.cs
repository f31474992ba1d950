/*
 * Exercises CaseAssociatesContactsFactory against whatever rows are stored. GetAll lists rows,
 * Fetch reloads the first one by its Keyid, and ParentAccessTest checks that the linked name
 * record's Code equals the row's Namecode. With no rows, Fetch returns null and the fetch and
 * parent tests pass without checking anything.
 */
using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	///	This is a test class for CaseAssociatesContactsTest and is intended
	///	to contain all CaseAssociatesContactsTest Unit Tests
	///</summary>
	[TestFixture()]
	public class CaseAssociatesContactsTest
	{

		#region Collection Test
		[Test()]
		public void GetAllTest()
		{
			CaseAssociatesContactsCollection coll = GetAll();
		}
		#endregion
		
		#region Fetch Test
		[Test()]
		public void FetchTest()
		{
			CaseAssociatesContacts myTest = this.Fetch();
		}
		#endregion
		
		#region ParentAccess Test
		[Test()]
		public void ParentAccessTest()
		{
			CaseAssociatesContacts myTest = this.Fetch();
			if(myTest != null && myTest.CaseAssociatesNames != null)
			{
				Assert.AreEqual(myTest.CaseAssociatesNames.Code, myTest.Namecode);
				Assert.IsNotNull (myTest.CaseAssociatesNames);
			}
		}
		#endregion

		#region GetAll
		private CaseAssociatesContactsCollection GetAll()
		{
			CaseAssociatesContactsFactory fac = new CaseAssociatesContactsFactory();
			Assert.IsNotNull(fac);
			// The nulls and the 0, 100 pair go straight to the factory; the assert only requires a
			// collection back, even an empty one.
			CaseAssociatesContactsCollection myColl = fac.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(myColl);
			return myColl;
		}
		#endregion
		
		#region Fetch
		private CaseAssociatesContacts Fetch()
		{
			CaseAssociatesContactsCollection myColl = GetAll();
			if(myColl.Count<1) return null;
			
			// Only the first listed row is fetched again, using its key.
			decimal pkKeyid = myColl[0].Keyid;
			Assert.IsNotNull (pkKeyid, "Primary key _keyid is null");
			
			CaseAssociatesContactsFactory fac = new CaseAssociatesContactsFactory();
			Assert.IsNotNull (fac);
			CaseAssociatesContacts myTest = fac.Fetch(pkKeyid);
			Assert.IsNotNull (myTest);
			return myTest;
		}
		#endregion		
	}
}
