/*
 * NUnit fixture that reads up to 100 FeeEarnerCodes records, fetches the first one again by its
 * Code and reads its Contacts and Matters collections. When the table is empty, each test passes
 * without checking anything.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class FeeEarnerCodesTest
    {
        [Test]
        public void GetAllTest()
        {
            FeeEarnerCodesCollection actual = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            FeeEarnerCodes actual = Fetch();
        }
    	
    	[Test]
    	public void ChildAccessTest()
    	{
    		FeeEarnerCodes actual = Fetch();
    		if (actual != null)
    		{
    			// Reading Count throws if a child collection is null or fails to load.
    			Assert.IsNotNull(actual.Contacts.Count);
    			Assert.IsNotNull(actual.Matters.Count);
    		}
    	}
    	
    	#region Private methods
    	
    	private FeeEarnerCodesCollection GetAll()
    	{
    		FeeEarnerCodesFactory factory = new FeeEarnerCodesFactory();
    		Assert.IsNotNull(factory);
    		
    		FeeEarnerCodesCollection actual = factory.GetAll(null, null, null, 0, 100);
    		Assert.IsNotNull(actual);
    		return actual;
    	}
    	
    	private FeeEarnerCodes Fetch()
    	{
    		FeeEarnerCodesCollection all = GetAll();
    		// A null return makes the calling tests skip their checks.
    		if (all.Count < 1) return null;
    		
    		string _code = all[0].Code; 
    		Assert.IsNotNull(_code, "Primary key _code is null");
    		
    		FeeEarnerCodesFactory factory = new FeeEarnerCodesFactory();
    		Assert.IsNotNull(factory);
    		FeeEarnerCodes actual = factory.Fetch(_code);
    		Assert.IsNotNull(actual);
    		
    		return actual;
    	}
    	
    	#endregion
    }
}
