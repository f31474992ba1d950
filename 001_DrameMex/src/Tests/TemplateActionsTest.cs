/*
 * NUnit fixture that reads up to 100 TemplateActions records, fetches the first one again by its
 * Actioncode and reads its six child collections. When the table is empty, each test passes
 * without checking anything.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class TemplateActionsTest
    {
        [Test]
        public void GetAllTest()
        {
            TemplateActionsCollection actual = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            TemplateActions actual = Fetch();
        }
    	
    	[Test]
    	public void ChildAccessTest()
    	{
    		TemplateActions actual = Fetch();
    		if (actual != null)
    		{
    			// Reading Count throws if a child collection is null or cannot be loaded.
    			Assert.IsNotNull(actual.Diaries.Count);
    			Assert.IsNotNull(actual.TemplateActionUDFs.Count);
    			Assert.IsNotNull(actual.ActionWorkTypes.Count);
    			Assert.IsNotNull(actual.TemplateActionCommands.Count);
    			Assert.IsNotNull(actual.TemplateActionDcouments.Count);
    			Assert.IsNotNull(actual.TemplateNextActions.Count);
    		}
    	}
    	
    	#region Private methods
    	
    	private TemplateActionsCollection GetAll()
    	{
    		TemplateActionsFactory factory = new TemplateActionsFactory();
    		Assert.IsNotNull(factory);
    		
    		TemplateActionsCollection actual = factory.GetAll(null, null, null, 0, 100);
    		Assert.IsNotNull(actual);
    		return actual;
    	}
    	
    	private TemplateActions Fetch()
    	{
    		TemplateActionsCollection all = GetAll();
    		if (all.Count < 1) return null;
    		
    		// Actioncode, not Code, is the key this entity is fetched by.
    		string _actioncode = all[0].Actioncode; 
    		Assert.IsNotNull(_actioncode, "Primary key _actioncode is null");
    		
    		TemplateActionsFactory factory = new TemplateActionsFactory();
    		Assert.IsNotNull(factory);
    		// The listed record must also load by that key, or the assert below fails.
    		TemplateActions actual = factory.Fetch(_actioncode);
    		Assert.IsNotNull(actual);
    		
    		return actual;
    	}
    	
    	#endregion
    }
}
