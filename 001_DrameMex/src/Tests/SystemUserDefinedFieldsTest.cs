/*
 * NUnit tests for SystemUserDefinedFields: they list rows through the factory, fetch the first row
 * again by its two-part key, and read its parent and child collections. Every test reuses the
 * private Fetch, which returns null when no row exists, so the parent and child checks are skipped
 * on an empty table.
 */
using System;
using NHibernate.Criterion;
using NUnit.Framework;

namespace DrameMex.Tests
{
    [TestFixture]
    public class SystemUserDefinedFieldsTest
    {
        [Test]
        public void GetAllTest()
        {
            SystemUserDefinedFieldsCollection list = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            SystemUserDefinedFields c = Fetch();
        }

        [Test]
        public void ParentAccessTest()
        {
            SystemUserDefinedFields c = Fetch();
            if (c != null && c.SystemFiles != null)
            {
                // The parent's Prefix must equal this row's Fileprefix. This check runs only when
                // both the row and its parent are present.
                Assert.AreEqual(c.SystemFiles.Prefix, c.Fileprefix);
                Assert.IsNotNull(c.SystemFiles);
            }
        }

        [Test]
        public void ChildAccessTest()
        {
            SystemUserDefinedFields c = Fetch();
            if (c != null)
            {
                // The test passes as long as every collection's Count can be read; a null
                // collection or a loading failure throws.
                Assert.IsNotNull(c.CaseUDFAnswers.Count);
                Assert.IsNotNull(c.TemplateActionUDFs.Count);
                Assert.IsNotNull(c.UDFTemplatesWorkTypes.Count);
                Assert.IsNotNull(c.WebFields.Count);
                Assert.IsNotNull(c.WebAssociatesFields.Count);
}
        }

        private SystemUserDefinedFieldsCollection GetAll()
        {
            SystemUserDefinedFieldsFactory  factory   = new SystemUserDefinedFieldsFactory();
            Assert.IsNotNull(factory);
            
            // At most 100 rows are listed, starting from the first.
            SystemUserDefinedFieldsCollection list = factory.GetAll(null, null, null, 0, 100);
            
            Assert.IsNotNull(list);
            return list;
        }

       
        private SystemUserDefinedFields Fetch()
        {
            SystemUserDefinedFieldsCollection listAll = GetAll();
            if (listAll.Count < 1)
                return null;
            //Primary key tests
            string _fileprefix= listAll[0].Fileprefix;
            Assert.IsNotNull(_fileprefix, "Primary key _fileprefix is null");
            // The key has two parts, and both are taken from the same listed row, so that row
            // should be found again.
            string _fieldname= listAll[0].Fieldname;
            Assert.IsNotNull(_fieldname, "Primary key _fieldname is null");

            //now fetch the record
            SystemUserDefinedFieldsFactory factory = new SystemUserDefinedFieldsFactory();
            Assert.IsNotNull(factory);
            SystemUserDefinedFields item = factory.Fetch(_fileprefix,_fieldname);
            Assert.IsNotNull(item);
            return item;            
        }

    }
}
