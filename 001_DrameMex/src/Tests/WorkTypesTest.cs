/*
 * Runs NUnit checks of WorkTypesFactory against the database: listing, fetching by Code, reaching
 * the Matters and WebForms child collections, and comparing two sort strings. The private GetAll
 * and Fetch helpers load up to 100 rows and read the first back by key. They return null on an
 * empty table, so the child checks are skipped.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class WorkTypesTest
    {
        [Test]
        public void GetAllTest()
        {
            WorkTypesCollection workTypesCollection = this.GetAll();
        }

        [Test]
        public void GetAllTakesTheAscSuffixItsDocumentationShows()
        {
            WorkTypesFactory workTypesFactory = new WorkTypesFactory();
            // Both calls pass null page bounds and sort on Code, once with an explicit " ASC"
            // suffix and once without.
            WorkTypesCollection ascending = workTypesFactory.GetAll("Code ASC", null, null);
            WorkTypesCollection byDefault = workTypesFactory.GetAll("Code", null, null);

            // Passing means both strings give the same rows in the same order, compared Code by
            // Code.
            Assert.AreEqual(byDefault.Count, ascending.Count);
            for (int i = 0; i < byDefault.Count; i++)
                Assert.AreEqual(byDefault[i].Code, ascending[i].Code);
        }

        [Test]
        public void FetchTest()
        {
            WorkTypes workTypes = this.Fetch();
        }

        [Test]
        public void ChildAccessTest()
        {
            WorkTypes workTypes = this.Fetch();
            if (workTypes != null)
            {


                // Touches both child collections of the fetched WorkTypes row.
                Assert.IsNotNull(workTypes.Matters.Count);

                Assert.IsNotNull(workTypes.WebForms.Count);
            }
        }


        private WorkTypesCollection GetAll()
        {
            WorkTypesFactory workTypesFactory = new WorkTypesFactory();
            Assert.IsNotNull(workTypesFactory);
            WorkTypesCollection workTypesCollection = workTypesFactory.GetAll(
                null,// filter pCritera 
                null, // pSqlFilter
                null, // pSortExpression
                0, // pFirstResult
                100  //pMaxResult
            );
            Assert.IsNotNull(workTypesCollection);

            return workTypesCollection;
        }

        private WorkTypes Fetch()
        {
            WorkTypesCollection workTypesCollection = this.GetAll();
            if (workTypesCollection.Count < 1) return null;
            string code = workTypesCollection[0].Code;


            Assert.IsNotNull(code, "Primary key _code is null");

            WorkTypesFactory workTypesFactory = new WorkTypesFactory();
            Assert.IsNotNull(workTypesFactory);
            WorkTypes workTypes = workTypesFactory.Fetch(
                code
            );
            Assert.IsNotNull(workTypes);
            return workTypes;
        }
    }
}
