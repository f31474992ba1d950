/*
 * Exercises CaseMasterFactory against live data. GetAll reads up to 100 rows from offset 0, with
 * no criteria, sort or SQL. Fetch then re-reads the first of those rows by its Cscode key. When
 * the table is empty, Fetch returns null and every test below passes without asserting anything
 * about the entity.
 */
using System;
using NUnit.Framework;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex.Tests
{
	/// <summary>
	/// TestFixture for CaseMaster
	/// </summary>
	[TestFixture]
	public class CaseMasterTest
	{
		[Test]
		public void GetAllTest()
		{
			CaseMasterCollection oColl = GetAll();
		}
		
		[Test]
		public void FetchTest()
		{
			CaseMaster oTest = Fetch();
		}
		
		[Test]
		public void ParentAccessTest()
		{
			CaseMaster oTest = Fetch();
			
			if(oTest != null && oTest.Contacts != null)
			{
				// Checks that the loaded Contacts parent has the Code held in the case's
				// Csclientcde property.
				Assert.AreEqual(oTest.Contacts.Code, oTest.Csclientcde);
				Assert.IsNotNull(oTest.Contacts);
			}
			
		}
		
		[Test]
		public void ChildAccessTest()
		{
			CaseMaster oTest = Fetch();
			if(oTest != null)
			{
				
				// Count is an int, so these asserts cannot fail. The test fails only if loading
				// one of the child collections throws.
				Assert.IsNotNull(oTest.Diaries.Count);
				Assert.IsNotNull(oTest.CaseUDFAnswers.Count);
				Assert.IsNotNull(oTest.CaseContacts.Count);
				Assert.IsNotNull(oTest.DiaryAttachments.Count);
				
			}
		}

		private CaseMasterCollection GetAll()
		{
			CaseMasterFactory oFactory = new CaseMasterFactory();
			Assert.IsNotNull(oFactory);
			
			CaseMasterCollection oColl = oFactory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(oColl);
			return oColl;		
		}
		
		private CaseMaster Fetch()
		{
			CaseMasterCollection oColl = GetAll();
			if(oColl.Count < 1)
				return null;
			
			string _cscode = oColl[0].Cscode;
			Assert.IsNotNull(_cscode, "Primary key _cscode is null");
			CaseMasterFactory oFactory = new CaseMasterFactory();
			Assert.IsNotNull(oFactory);
			
			CaseMaster oTest = oFactory.Fetch(_cscode);
			Assert.IsNotNull(oTest);
			return oTest;
		}

	}
}
