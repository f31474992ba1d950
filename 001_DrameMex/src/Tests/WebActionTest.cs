using System;
using NUnit.Framework;

using DrameMex;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex.Tests
{ 
    /// <summary/>
    [TestFixture]
    public class WebActionTest
    {  
        /// <summary>
        /// Get a collection of all WebAction instances.
        /// </summary>
        [Test]
        public void GetAllTest()
        {
            WebActionCollection _webAction = GetAll();
        }

        /// <summary>
        /// Test to see if we can fetch a WebAction.
        /// </summary>
        [Test]
        public void FetchTest()
        {
            WebAction _webAction = Fetch();
        }

				/// <summary>
				/// Test for enumerating child(ren).
				/// </summary>
				[Test]
				public void ChildAccessTest()
				{
					WebAction _webAction = Fetch();

					// The check is skipped when no WebAction rows exist.
					if(_webAction != null)
					{
						// A boxed Count is never null, so this passes whenever the child list
						// loads.
						Assert.IsNotNull(_webAction.WebForms_Actions.Count);
					}

				}

        /// <summary>
        /// Used internally to get all WebAction instances.
        /// </summary>
        /// <returns></returns>
        private	WebActionCollection GetAll()
        {
            WebActionFactory _webActionFactory = new WebActionFactory();
            Assert.IsNotNull(_webActionFactory);

            // Reads the first page of up to 100 rows with no criteria or ordering.
            WebActionCollection _webActionCollection = _webActionFactory.GetAll((ICriteria)null, (string)null, (string)null, 0, 100);
            Assert.IsNotNull(_webActionCollection);
            return _webActionCollection;
        }

        /// <summary>
        /// Internal util method for testing.
        /// </summary>
        /// <returns></returns>
        private WebAction Fetch()
        {
            WebActionCollection _webActionCollection = GetAll();
			// Returns null when the table is empty, so the callers skip their assertions.
			if(_webActionCollection.Count < 1)
				return null;
			
            int _primaryKeyValue = _webActionCollection[0].ActionID;
            // An int boxed for this check can never be null.
            Assert.IsNotNull(_primaryKeyValue, "Primary key _actionID is null");

            WebActionFactory _webActionFactory = new WebActionFactory();
            Assert.IsNotNull(_webActionFactory);

            // Fetches again by the key from the list, which exercises the single-record lookup.
            WebAction _webAction = _webActionFactory.Fetch(_primaryKeyValue);
            Assert.IsNotNull(_webAction);
   
            return _webAction;
        }

    }
}
