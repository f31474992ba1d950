/*
 * Exercises WebForms_ActionFactory, whose rows link a form and an action through the pair FormID
 * and ActionID. Fetch reloads the first listed row by that pair. ParentAccessTest checks each
 * loaded parent separately: the action's ActionID and the form's FormId must match the row's own
 * keys. Each check is skipped when its parent is null, and both are skipped when no row exists.
 */
using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	///	This is a test class for WebForms_ActionTest and is intended
	///	to contain all WebForms_ActionTest Unit Tests
	///</summary>
	[TestFixture()]
	public class WebForms_ActionTest
	{

		#region Collection Test
		[Test()]
		public void GetAllTest()
		{
			WebForms_ActionCollection coll = GetAll();
		}
		#endregion
		
		#region Fetch Test
		[Test()]
		public void FetchTest()
		{
			WebForms_Action myTest = this.Fetch();
		}
		#endregion
		
		#region ParentAccess Test
		[Test()]
		public void ParentAccessTest()
		{
			WebForms_Action myTest = this.Fetch();
			if(myTest !=null && myTest.WebAction != null)
			{
				Assert.AreEqual(myTest.WebAction.ActionID, myTest.ActionID);
				Assert.IsNotNull (myTest.WebAction);
			}
			if(myTest !=null && myTest.WebForms != null)
			{
				Assert.AreEqual(myTest.WebForms.FormId, myTest.FormID);
				Assert.IsNotNull (myTest.WebForms);
			}
		}
		#endregion

		#region GetAll
		private WebForms_ActionCollection GetAll()
		{
			WebForms_ActionFactory fac = new WebForms_ActionFactory();
			Assert.IsNotNull(fac);
			WebForms_ActionCollection myColl = fac.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(myColl);
			return myColl;
		}
		#endregion
		
		#region Fetch
		private WebForms_Action Fetch()
		{
			WebForms_ActionCollection myColl = GetAll();
			if(myColl.Count<1) return null;
			
			// pkEmailCategory holds the FormID and pkEmailType the ActionID, and Fetch takes them
			// in that order.
			int pkEmailCategory = myColl[0].FormID;
			Assert.IsNotNull (pkEmailCategory, "Primary key _formID is null");
        	int pkEmailType = myColl[0].ActionID;
			Assert.IsNotNull (pkEmailType, "Primary key _actionID is null");
			
			WebForms_ActionFactory fac = new WebForms_ActionFactory();
			Assert.IsNotNull (fac);
			WebForms_Action myTest = fac.Fetch(pkEmailCategory, pkEmailType);
			Assert.IsNotNull (myTest);
			return myTest;
		}
		#endregion		
	}
}
