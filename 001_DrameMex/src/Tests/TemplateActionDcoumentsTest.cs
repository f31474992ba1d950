/*
 * Runs NUnit checks of TemplateActionDcoumentsFactory against the database, keyed by the string
 * pair Action and Document. GetAll lists the first 100 rows through the five-argument overload,
 * and Fetch reads the first of them back by that key. ParentAccessTest checks each row's two
 * parents. On an empty table Fetch returns null and ParentAccessTest skips its asserts.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class TemplateActionDcoumentsTest
    {
        [Test]
        public void GetAllTest()
        {
            TemplateActionDcoumentsCollection templateActionDcoumentsCollection = this.GetAll();
        }

        [Test]
        public void FetchTest()
        {
            TemplateActionDcouments templateActionDcouments = this.Fetch();
        }

        [Test]
        public void ParentAccessTest()
        {
            TemplateActionDcouments templateActionDcouments = this.Fetch();

            if (templateActionDcouments != null && templateActionDcouments.TemplateActions != null)
            {

                // Action on this row must equal the Actioncode of its TemplateActions parent.
                Assert.AreEqual(templateActionDcouments.TemplateActions.Actioncode, templateActionDcouments.Action);

                Assert.IsNotNull(templateActionDcouments.TemplateActions);

            }
            // Each parent is checked on its own, so a missing TemplateActions does not skip the
            // TemplateDocuments check.
            if (templateActionDcouments != null && templateActionDcouments.TemplateDocuments != null)
            {

                // Document on this row must equal the Code of its TemplateDocuments parent.
                Assert.AreEqual(templateActionDcouments.TemplateDocuments.Code, templateActionDcouments.Document);

                Assert.IsNotNull(templateActionDcouments.TemplateDocuments);

            }
        }


        private TemplateActionDcoumentsCollection GetAll()
        {
            TemplateActionDcoumentsFactory templateActionDcoumentsFactory = new TemplateActionDcoumentsFactory();
            Assert.IsNotNull(templateActionDcoumentsFactory);
            TemplateActionDcoumentsCollection templateActionDcoumentsCollection = templateActionDcoumentsFactory.GetAll(
                null,// filter pCritera 
                null, // pSqlFilter
                null, // pSortExpression
                0, // pFirstResult
                100  //pMaxResult
            );
            Assert.IsNotNull(templateActionDcoumentsCollection);

            return templateActionDcoumentsCollection;
        }

        private TemplateActionDcouments Fetch()
        {
            TemplateActionDcoumentsCollection templateActionDcoumentsCollection = this.GetAll();
            if (templateActionDcoumentsCollection.Count < 1) return null;
            // Both parts of the composite key come from the first listed row and are checked for
            // null before the lookup.
            string action = templateActionDcoumentsCollection[0].Action;


            Assert.IsNotNull(action, "Primary key _action is null");
            string document = templateActionDcoumentsCollection[0].Document;


            Assert.IsNotNull(document, "Primary key _document is null");

            TemplateActionDcoumentsFactory templateActionDcoumentsFactory = new TemplateActionDcoumentsFactory();
            Assert.IsNotNull(templateActionDcoumentsFactory);
            // The argument order matches the key: Action first, then Document.
            TemplateActionDcouments templateActionDcouments = templateActionDcoumentsFactory.Fetch(
                action,
                document
            );
            Assert.IsNotNull(templateActionDcouments);
            return templateActionDcouments;
        }
    }
}
