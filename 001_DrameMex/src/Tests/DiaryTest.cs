using System;

using NUnit.Framework;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex.Tests
{
	/// <summary>
	/// Test Fixture for Diary.
	/// Test methods are located here.
	/// If the schema of the table DIARY changes, remember to run the generator again in order to regenerate necessary objects reflecting the schema
	/// </summary>
	[TestFixture]	
	public class DiaryTest
	{	
		/// <summary>
		/// Get all - test method
		/// </summary>
		[Test]
		public void GetAllTest()
		{
			// Passes only if GetAll returns a non-null collection; no row count is checked.
			DiaryCollection entityCollection = GetAll();
		}
		
		/// <summary>
		/// Fetch - test method
		/// </summary>
		[Test]
		public void FetchTest()
		{
			Diary entity = Fetch();
		}		
		
		/// <summary>
		/// Test Parent Access
		/// </summary>
		[Test]
		public void ParentAccessTest()
		{
			Diary entity = Fetch();
			
			// Each relation check is skipped when there is no row or the parent is not loaded, so
			// an empty table passes.
			if(entity != null && entity.Matters != null)
			{
				// Trouble Shooting:
				// If this following Assert fails : Relation's ChildProperty does not Map to parent table's primary key
				// So make sure ChildProperty="Code":
				// <relation id="7f31e4d4-382e-4976-a23d-f95602c5ff5d" type="Association" childEntityId="f6abd16d-f513-4d13-816c-b139fc15a83f" keyTable="MASTER" keyColumn="FILEID"    parentEntityId="4cf6311f-fab3-4874-a44b-002bf2a83fc4" childProperty="Code" parentProperty="Casecode" lazy="AgressiveLoad"  csType="Default"/>
				Assert.AreEqual(entity.Matters.Code, entity.Casecode);
				// Always true inside this branch, because the condition above already excludes
				// null.
				Assert.IsNotNull(entity.Matters);
			}
			
			if(entity != null && entity.TemplateActions != null)
			{
				Assert.AreEqual(entity.TemplateActions.Actioncode, entity.Actioncode);
				Assert.IsNotNull(entity.TemplateActions);
			}
			
			if(entity != null && entity.CaseMaster != null)
			{
				// Trouble Shooting:
				// If this following Assert fails : Relation's ChildProperty does not Map to parent table's primary key
				// So make sure ChildProperty="Cscode":
				// <relation id="3ab595f6-3470-4b89-9a58-e009928a0b7b" type="Association" childEntityId="f6abd16d-f513-4d13-816c-b139fc15a83f" keyTable="CASEMAST" keyColumn="FILEID"    parentEntityId="50a4b81a-88ba-4ab5-9c83-b00e3970400d" childProperty="Cscode" parentProperty="Casecode" lazy="AgressiveLoad"  csType="Default"/>
				Assert.AreEqual(entity.CaseMaster.Cscode, entity.Casecode);
				Assert.IsNotNull(entity.CaseMaster);
			}
			
			if(entity != null && entity.Handlers != null)
			{
				// Trouble Shooting:
				// If this following Assert fails : Relation's ChildProperty does not Map to parent table's primary key
				// So make sure ChildProperty="Code":
				// <relation id="1b87f3d7-533a-4afe-b6a7-3f362668ef69" type="Association" childEntityId="f6abd16d-f513-4d13-816c-b139fc15a83f" keyTable="FEEEARN" keyColumn="CODE"    parentEntityId="ecb68e8d-122f-40ae-a313-c128fb80c250" childProperty="Code" parentProperty="Fncode" lazy="AgressiveLoad"  csType="Default"/>
				Assert.AreEqual(entity.Handlers.Code, entity.Fncode);
				Assert.IsNotNull(entity.Handlers);
			}
			
			if(entity != null && entity.StatusCodes != null)
			{
				Assert.AreEqual(entity.StatusCodes.Code, entity.Actionstatus);
				Assert.IsNotNull(entity.StatusCodes);
			}
		
		}
		
		/// <summary>
		/// Test Child Access
		/// </summary>
		[Test]
		public void ChildAccessTest()
		{
			Diary entity = Fetch();
			
			if(entity != null)
			{
				// Count is an int, so IsNotNull always passes; the real check is that reading each
				// child collection does not throw.
				Assert.IsNotNull(entity.DiaryDelegations.Count);
Assert.IsNotNull(entity.DiaryAttachments.Count);
			}
		
		}


		/// <summary>
		/// Get all
		/// </summary>
		private DiaryCollection GetAll()
		{
			DiaryFactory factory = new DiaryFactory();
			Assert.IsNotNull(factory);
			
			// Null criteria, SQL and sort with first result 0 and max 100 give the first 100 rows
			// in database order.
			DiaryCollection entityCollection = factory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(entityCollection);
			return entityCollection;
		}
		
		/// <summary>
		/// Fetch 1 record from the database
		/// </summary>
		private Diary Fetch()
		{
			DiaryCollection entityCollection = GetAll();		
			
			// An empty table yields null rather than a failure, so every test built on Fetch
			// passes silently with no data.
			if(entityCollection.Count < 1) 
				return null;
			
			decimal code = entityCollection[0].Actionid;
			// Actionid is a decimal value type, so this assertion can never fail.
			Assert.IsNotNull(code, "Primary key _actionid is null");
			
			DiaryFactory factory = new DiaryFactory();
			Assert.IsNotNull(factory);
			
			Diary entity = factory.Fetch(code);
			Assert.IsNotNull(entity);
			
			return entity;
		}
	}

}
