/*
 * Exercises TemplateActionCommandsFactory against the database with NUnit. GetAll lists the first
 * 100 rows through the five-argument overload, and Fetch takes the first row's Actioncode and
 * Order and reads it back by that composite key. ParentAccessTest checks the link to the parent
 * TemplateActions. On an empty table Fetch returns null and the dependent checks are skipped.
 */
using System;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class TemplateActionCommandsTest
    {
        [Test]
        public void GetAllTest()
        {
            TemplateActionCommandsCollection templateActionCommandsCollection = this.GetAll();
        }

        [Test]
        public void FetchTest()
        {
            TemplateActionCommands templateActionCommands = this.Fetch();
        }

        [Test]
        public void ParentAccessTest()
        {
            TemplateActionCommands templateActionCommands = this.Fetch();

            if (templateActionCommands != null && templateActionCommands.TemplateActions != null)
            {

                // Checks that the parent TemplateActions row carries the same Actioncode as this
                // row.
                Assert.AreEqual(templateActionCommands.TemplateActions.Actioncode, templateActionCommands.Actioncode);

                Assert.IsNotNull(templateActionCommands.TemplateActions);

            }
        }


        private TemplateActionCommandsCollection GetAll()
        {
            TemplateActionCommandsFactory templateActionCommandsFactory = new TemplateActionCommandsFactory();
            Assert.IsNotNull(templateActionCommandsFactory);
            TemplateActionCommandsCollection templateActionCommandsCollection = templateActionCommandsFactory.GetAll(
                null,// filter pCritera 
                null, // pSqlFilter
                null, // pSortExpression
                0, // pFirstResult
                100  //pMaxResult
            );
            Assert.IsNotNull(templateActionCommandsCollection);

            return templateActionCommandsCollection;
        }

        private TemplateActionCommands Fetch()
        {
            TemplateActionCommandsCollection templateActionCommandsCollection = this.GetAll();
            if (templateActionCommandsCollection.Count < 1) return null;
            // The first listed row supplies both parts of the key; the factory's Fetch pads
            // Actioncode with spaces to 15 characters before comparing.
            string actioncode = templateActionCommandsCollection[0].Actioncode;


            Assert.IsNotNull(actioncode, "Primary key _actioncode is null");
            decimal order = templateActionCommandsCollection[0].Order;


            Assert.IsNotNull(order, "Primary key _order is null");

            TemplateActionCommandsFactory templateActionCommandsFactory = new TemplateActionCommandsFactory();
            Assert.IsNotNull(templateActionCommandsFactory);
            // Goes back through the factory by key instead of reusing the listed object, so the
            // key lookup itself is exercised.
            TemplateActionCommands templateActionCommands = templateActionCommandsFactory.Fetch(
                actioncode,
                order
            );
            Assert.IsNotNull(templateActionCommands);
            return templateActionCommands;
        }
    }
}
