/*
 * Runs read-only NUnit checks of HandlersFactory against the database. GetAll loads up to the
 * first 100 rows through the five-argument overload, and Fetch takes the first row's Code and
 * reads that row back by key. On an empty table Fetch returns null, so ChildAccessTest then skips
 * its asserts.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class HandlersTest
    {
        [Test]
        public void GetAllTest()
        {
            HandlersCollection handlersCollection = this.GetAll();
        }

        [Test]
        public void FetchTest()
        {
            Handlers handlers = this.Fetch();
        }

        [Test]
        public void ChildAccessTest()
        {
            Handlers handlers = this.Fetch();
            if (handlers != null)
            {


                // Touches both child collections of the fetched Handlers row; the test errors if
                // reading either Count throws.
                Assert.IsNotNull(handlers.Diaries.Count);

                Assert.IsNotNull(handlers.WebForms.Count);
            }
        }


        private HandlersCollection GetAll()
        {
            HandlersFactory handlersFactory = new HandlersFactory();
            Assert.IsNotNull(handlersFactory);
            // The nulls leave the factory to build its own criteria with no SQL filter or sort,
            // and rows 0 to 99 are requested.
            HandlersCollection handlersCollection = handlersFactory.GetAll(
                null,// filter pCritera 
                null, // pSqlFilter
                null, // pSortExpression
                0, // pFirstResult
                100  //pMaxResult
            );
            Assert.IsNotNull(handlersCollection);

            return handlersCollection;
        }

        private Handlers Fetch()
        {
            HandlersCollection handlersCollection = this.GetAll();
            // No rows means nothing to fetch, and callers treat null as a skip.
            if (handlersCollection.Count < 1) return null;
            string code = handlersCollection[0].Code;


            Assert.IsNotNull(code, "Primary key _code is null");

            HandlersFactory handlersFactory = new HandlersFactory();
            Assert.IsNotNull(handlersFactory);
            Handlers handlers = handlersFactory.Fetch(
                code
            );
            Assert.IsNotNull(handlers);
            return handlers;
        }
    }
}
