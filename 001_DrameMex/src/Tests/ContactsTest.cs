/*
 * NUnit fixture that reads up to 100 Contacts records and fetches the first one again by its Code.
 * It then checks the link to its FeeEarnerCodes parent and reads its child collections. When no
 * contacts exist, each test passes without checking anything.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class ContactsTest
    {
        [Test]
        public void GetAllTest()
        {
            ContactsCollection actual = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            Contacts actual = Fetch();
        }
    	
    	[Test]
    	public void ParentAccessTest()
    	{
    		Contacts actual = Fetch();
    		// The test is skipped when there are no contacts or the contact has no linked
    		// FeeEarnerCodes.
    		if (actual != null && actual.FeeEarnerCodes != null)
    		{
    			// The parent's Code must equal the contact's own Fe value, so the loaded parent
    			// has to match the stored key field.
    			Assert.AreEqual(actual.FeeEarnerCodes.Code, actual.Fe);
    			Assert.IsNotNull(actual.FeeEarnerCodes);
    		}
    	}
    	
    	[Test]
    	public void ChildAccessTest()
    	{
    		Contacts actual = Fetch();
    		if (actual != null)
    		{
    			// Reading Count throws if a child collection is null or cannot be loaded.
    			Assert.IsNotNull(actual.Matters.Count);
    			Assert.IsNotNull(actual.ContactCategories.Count);
    			Assert.IsNotNull(actual.CaseMasters.Count);
    			Assert.IsNotNull(actual.Clients.Count);
    			Assert.IsNotNull(actual.ClientDiaries.Count);
    		}
    	}
    	
    	#region Private methods
    	
    	private ContactsCollection GetAll()
    	{
    		ContactsFactory factory = new ContactsFactory();
    		Assert.IsNotNull(factory);
    		
    		ContactsCollection actual = factory.GetAll(null, null, null, 0, 100);
    		Assert.IsNotNull(actual);
    		return actual;
    	}
    	
    	private Contacts Fetch()
    	{
    		ContactsCollection all = GetAll();
    		if (all.Count < 1) return null;
    		
    		string _code = all[0].Code; 
    		Assert.IsNotNull(_code, "Primary key _code is null");
    		
    		ContactsFactory factory = new ContactsFactory();
    		Assert.IsNotNull(factory);
    		// The record taken from the list must also load by its key, or the assert below fails.
    		Contacts actual = factory.Fetch(_code);
    		Assert.IsNotNull(actual);
    		
    		return actual;
    	}
    	
    	#endregion
    }
}
