/*
 * NUnit tests that run WebFieldsFactory against whatever rows the database holds. Each test calls
 * it afresh: it lists up to 100 rows, then re-fetches the first one by its RecordId. The tests
 * check that each loaded parent's key matches the child's own key properties.
 */
using System;
using System.Xml.Xsl;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
    [TestFixture]
    public class WebFieldsTest
    {
        [Test]
        public void GetAllTest()
        {
            WebFieldsCollection coll = GetAll();
        }

        [Test]
        public void FetchTest()
        {
            WebFields obj = Fetch();
        }

        /// <summary>
        /// Each check runs only when a row exists and that parent is loaded, so an empty table
        /// passes without asserting anything.
        /// </summary>
        [Test]
        public void ParentAccessTest()
        {
            WebFields obj = Fetch();
            if(!(obj == null || obj.WebForms ==  null))
            {
                Assert.AreEqual(obj.WebForms.FormId, obj.FormId);
                Assert.IsNotNull(obj.WebForms);
            }//End If
            if(!(obj == null || obj.WebControlType ==  null))
            {
                Assert.AreEqual(obj.WebControlType.ControlTypeID, obj.ControlTypeID);
                Assert.IsNotNull(obj.WebControlType);
            }//End If
            if(!(obj == null || obj.SystemUserDefinedFields ==  null))
            {
                Assert.AreEqual(obj.SystemUserDefinedFields.Fileprefix, obj.FilePreFix );
                Assert.AreEqual(obj.SystemUserDefinedFields.Fieldname, obj.FieldName );
                Assert.IsNotNull(obj.SystemUserDefinedFields);
            }//End If
            if(!(obj == null || obj.SystemFiles ==  null))
            {
                Assert.AreEqual(obj.SystemFiles.Prefix, obj.FilePreFix);
                Assert.IsNotNull(obj.SystemFiles);
            }//End If
        }
        private WebFieldsCollection GetAll()
        {
            WebFieldsFactory fctyWebFields = new WebFieldsFactory();
            Assert.IsNotNull(fctyWebFields);

            // First result 0 and at most 100 rows, with no criteria, SQL text or sort.
            WebFieldsCollection coll = fctyWebFields.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(coll);

            return coll;
        }

        /// <summary>
        /// Returns null for an empty table. Otherwise it fetches the first listed row again by its
        /// RecordId through a new factory.
        /// </summary>
        private WebFields Fetch()
        {
            WebFieldsCollection coll = GetAll();
            if(coll.Count <  1)
                return null;

            int pId = coll[0].RecordId;
            Assert.IsNotNull(pId, "Primary key _recordId is null");

            WebFieldsFactory fctyWebFields = new WebFieldsFactory();
            Assert.IsNotNull(fctyWebFields);

            WebFields obj = fctyWebFields.Fetch(pId);
            Assert.IsNotNull(obj);
            return obj;
        }
    } //End of Test


    }
