/*
 * NUnit fixture that reads up to 100 AssociateTypes records, fetches the first one again by its
 * Code and touches its child collections. When the table is empty, each test passes without
 * checking anything.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class AssociateTypesTest
    {
        [Test]
        public void GetAllTest()
        {
            AssociateTypesCollection actual = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            AssociateTypes actual = Fetch();
        }
    	
    	[Test]
    	public void ChildAccessTest()
    	{
    		AssociateTypes actual = Fetch();
    		if (actual != null)
    		{
    			// Reading Count throws if a child collection is null or fails to load, so these
    			// lines check access to each relation as much as the asserts do.
    			Assert.IsNotNull(actual.CaseAssociatesNames.Count);
    			Assert.IsNotNull(actual.CaseAssoicatesTypes.Count);
    			Assert.IsNotNull(actual.CaseContacts.Count);
    			Assert.IsNotNull(actual.WebAssociates.Count);
    		}
    	}
    	
    	#region Private methods
    	
    	private AssociateTypesCollection GetAll()
    	{
    		AssociateTypesFactory factory = new AssociateTypesFactory();
    		Assert.IsNotNull(factory);
    		
    		AssociateTypesCollection actual = factory.GetAll(null, null, null, 0, 100);
    		Assert.IsNotNull(actual);
    		return actual;
    	}
    	
    	private AssociateTypes Fetch()
    	{
    		AssociateTypesCollection all = GetAll();
    		// A null return makes the calling tests skip their checks.
    		if (all.Count < 1) return null;
    		
    		string _code = all[0].Code; 
    		Assert.IsNotNull(_code, "Primary key _code is null");
    		
    		AssociateTypesFactory factory = new AssociateTypesFactory();
    		Assert.IsNotNull(factory);
    		// The listed record must also load by its key, or the assert below fails.
    		AssociateTypes actual = factory.Fetch(_code);
    		Assert.IsNotNull(actual);
    		
    		return actual;
    	}
    	
    	#endregion
    }
}
