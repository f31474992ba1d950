/*
 * NUnit tests that read Control rows through ControlFactory and then look the first row up again
 * by its Name key. When the table has no rows, the fetch test returns early and passes.
 */
using System;
using NHibernate.Criterion;
using NUnit.Framework;

namespace DrameMex.Tests
{
    [TestFixture]
    public class ControlTest
    {
        [Test]
        public void GetAllTest()
        {
            ControlCollection list = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            Control c = Fetch();
        }

      
        private ControlCollection GetAll()
        {
            ControlFactory  factory   = new ControlFactory();
            Assert.IsNotNull(factory);
            
            // The last two arguments, 0 and 100, take the first-result and maximum-row positions
            // used by the factories in this document.
            ControlCollection list = factory.GetAll(null, null, null, 0, 100);
            
            Assert.IsNotNull(list);
            return list;
        }

        private Control Fetch()
        {
            ControlCollection listAll = GetAll();
            if (listAll.Count < 1)
                return null;
            //Primary key tests
            string _name= listAll[0].Name;
            Assert.IsNotNull(_name, "Primary key _name is null");

            //now fetch the record
            ControlFactory factory = new ControlFactory();
            Assert.IsNotNull(factory);
            // The key is read from the listed row, so this lookup should find the same record.
            Control item = factory.Fetch(_name);
            Assert.IsNotNull(item);
            return item;            
        }

    }
}
