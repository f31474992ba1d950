/*
 * Checks that TemplateActionTypesFactory can list rows and reload the first one by its Code. With
 * no rows, Fetch returns null and FetchTest checks nothing further.
 */
using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	///	This is a test class for TemplateActionTypesTest and is intended
	///	to contain all TemplateActionTypesTest Unit Tests
	///</summary>
	[TestFixture()]
	public class TemplateActionTypesTest
	{

		#region Collection Test
		[Test()]
		public void GetAllTest()
		{
			TemplateActionTypesCollection coll = GetAll();
		}
		#endregion
		
		#region Fetch Test
		[Test()]
		public void FetchTest()
		{
			TemplateActionTypes myTest = this.Fetch();
		}
		#endregion
		
		#region GetAll
		private TemplateActionTypesCollection GetAll()
		{
			TemplateActionTypesFactory fac = new TemplateActionTypesFactory();
			Assert.IsNotNull(fac);
			TemplateActionTypesCollection myColl = fac.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(myColl);
			return myColl;
		}
		#endregion
		
		#region Fetch
		private TemplateActionTypes Fetch()
		{
			TemplateActionTypesCollection myColl = GetAll();
			// An empty collection ends Fetch early with null, which FetchTest accepts without
			// asserting.
			if(myColl.Count<1) return null;
			
			string pkCode = myColl[0].Code;
			Assert.IsNotNull (pkCode, "Primary key _code is null");
			
			TemplateActionTypesFactory fac = new TemplateActionTypesFactory();
			Assert.IsNotNull (fac);
			TemplateActionTypes myTest = fac.Fetch(pkCode);
			Assert.IsNotNull (myTest);
			return myTest;
		}
		#endregion		
	}
}
