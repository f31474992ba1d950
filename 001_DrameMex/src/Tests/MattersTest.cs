/*
 * Exercises MattersFactory against live data. GetAll reads up to 100 rows from offset 0, with no
 * criteria, sort or SQL. Fetch then re-reads the first row by its Code key. If no rows exist,
 * Fetch returns null and the tests pass without checking anything.
 */
using System;
using NUnit.Framework;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex.Tests
{
	/// <summary>
	/// TestFixture for Matters
	/// </summary>
	[TestFixture]
	public class MattersTest
	{
		[Test]
		public void GetAllTest()
		{
			MattersCollection oColl = GetAll();
		}
		
		[Test]
		public void FetchTest()
		{
			Matters oTest = Fetch();
		}
		

		[Test]
		public void ParentAccessTest()
		{
			Matters oTest = Fetch();
			
			// Each parent is checked only when it is loaded. Its Code must equal the matching
			// foreign key property on the matter: WType, FECode, Dept or Status.
			if(oTest != null && oTest.WorkTypes != null)
			{
				Assert.AreEqual(oTest.WorkTypes.Code, oTest.WType);
				Assert.IsNotNull(oTest.WorkTypes);
			}
			
			if(oTest != null && oTest.FeeEarnerCodes != null)
			{
				Assert.AreEqual(oTest.FeeEarnerCodes.Code, oTest.FECode);
				Assert.IsNotNull(oTest.FeeEarnerCodes);
			}
			
			if(oTest != null && oTest.Departments != null)
			{
				Assert.AreEqual(oTest.Departments.Code, oTest.Dept);
				Assert.IsNotNull(oTest.Departments);
			}
			
			if(oTest != null && oTest.StatusCodes != null)
			{
				Assert.AreEqual(oTest.StatusCodes.Code, oTest.Status);
				Assert.IsNotNull(oTest.StatusCodes);
			}
			
		}
		
		private MattersCollection GetAll()
		{
			MattersFactory oFactory = new MattersFactory();
			Assert.IsNotNull(oFactory);
			
			MattersCollection oColl = oFactory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(oColl);
			return oColl;		
		}
		
		private Matters Fetch()
		{
			MattersCollection oColl = GetAll();
			if(oColl.Count < 1)
				return null;
			
			string _code = oColl[0].Code;
			Assert.IsNotNull(_code, "Primary key _code is null");
			MattersFactory oFactory = new MattersFactory();
			Assert.IsNotNull(oFactory);
			
			// The key was just read from the listed rows, so fetching by it must find a row. A
			// null here means key lookup and listing disagree.
			Matters oTest = oFactory.Fetch(_code);
			Assert.IsNotNull(oTest);
			return oTest;
		}

	}
}
