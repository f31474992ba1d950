/*
 * NUnit fixtures that run four data factories against whatever rows the configured data source
 * holds. In each fixture, GetAll builds a factory and reads one page of up to 100 rows, and Fetch
 * takes the key values of the first row on that page and loads the same row again through the
 * factory's keyed Fetch. ParentAccessTest loads a row that way, and for each related object that
 * is present it checks that the related object's key matches the child's own column. Each helper
 * creates new factories, so the fixtures share no state. With an empty table, Fetch returns null
 * and the relation checks are skipped.
 */
using System;
using NUnit.Framework;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex.Tests
{
    ///<summary>
    /// Test Fixture for WebAssociatesFieldsFactory
    ///</summary>
    [TestFixture]
        
        
    public class WebAssociatesFieldsTest
    {

        #region Public methods
        [Test]
        public void GetAllTest()
        {
            // This test passes when the asserts inside GetAll hold; the collection it returns is
            // not examined further.
            WebAssociatesFieldsCollection webassociatesfieldsCollection = GetAll();
             
        }



        /// <summary>
        /// Test for Fetch method
        /// </summary>
        [Test]
        public void FetchTest()
        {
            WebAssociatesFields webassociatesfields = Fetch();
        }
        #endregion

        #region Private methods


        /// <summary>
        /// Test for parent access
        /// </summary>
        [Test]
        public void ParentAccessTest()
        {

            // Null here means the page was empty, so every guarded block below is skipped and the
            // test passes without checking a relation.
            WebAssociatesFields webassociatesfields = Fetch();
            if (webassociatesfields != null && webassociatesfields.WebAssociates != null)
            {
                // Each block compares a parent's key with the child's matching column; for
                // example, a row whose WebAssociateId is 7 must carry a WebAssociates parent whose
                // WebAssociateID is also 7.
                Assert.AreEqual(webassociatesfields.WebAssociates.WebAssociateID, webassociatesfields.WebAssociateId);
                Assert.IsNotNull(webassociatesfields.WebAssociates);
            }
            if (webassociatesfields != null && webassociatesfields.WebControlType != null)
            {
                Assert.AreEqual(webassociatesfields.WebControlType.ControlTypeID, webassociatesfields.ControlTypeID);
                Assert.IsNotNull(webassociatesfields.WebControlType);
            }
            if (webassociatesfields != null && webassociatesfields.SystemUserDefinedFields != null)
            {
                // This parent is matched on two columns, the prefix and the field name, and both
                // must agree.
                Assert.AreEqual(webassociatesfields.SystemUserDefinedFields.Fileprefix, webassociatesfields.FieldPrefix);
                Assert.AreEqual(webassociatesfields.SystemUserDefinedFields.Fieldname, webassociatesfields.FieldName);
                Assert.IsNotNull(webassociatesfields.SystemUserDefinedFields);
            }
            if (webassociatesfields != null && webassociatesfields.SystemFiles != null)
            {
                // The files parent is checked only against FieldPrefix, the same column used as
                // the prefix in the user-defined-field match above.
                Assert.AreEqual(webassociatesfields.SystemFiles.Prefix, webassociatesfields.FieldPrefix);
                Assert.IsNotNull(webassociatesfields.SystemFiles);
            }
        }


        /// <summary>
        /// Nulls are passed for criteria, SQL and sort, and rows 0 to 99 are requested, so a large
        /// table still returns a bounded page.
        /// </summary>
        private WebAssociatesFieldsCollection GetAll()
        {
            WebAssociatesFieldsFactory webassociatesfieldsFactory =
                new WebAssociatesFieldsFactory();
            Assert.IsNotNull(webassociatesfieldsFactory);

            WebAssociatesFieldsCollection webassociatesfieldsCollection = webassociatesfieldsFactory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(webassociatesfieldsCollection);
            return webassociatesfieldsCollection;
        }

        private WebAssociatesFields Fetch()
        {

            WebAssociatesFieldsCollection webassociatesfieldsCollection = GetAll();
            // An empty table yields null instead of failing, and callers treat null as nothing to
            // check.
            if (webassociatesfieldsCollection.Count < 1)
                return null;

            // The key is taken from the first listed row, so the keyed lookup below must find a
            // row that is known to exist.
            int _webAssociateFieldID = webassociatesfieldsCollection[0].WebAssociateFieldID;

            Assert.IsNotNull(_webAssociateFieldID, "Primary key _webAssociateFieldID is null");

            WebAssociatesFieldsFactory webassociatesfieldsFactory =
                new WebAssociatesFieldsFactory();
            Assert.IsNotNull(webassociatesfieldsFactory);

            WebAssociatesFields webassociatesfields = webassociatesfieldsFactory.Fetch(_webAssociateFieldID);

            // A row that was just listed must be found again by its key, so null here fails the
            // test.
            Assert.IsNotNull(webassociatesfields);
            return webassociatesfields;
        }

        #endregion
    }

    ///<summary>
    /// Test Fixture for TemplateCopyAssociatesFactory
    ///</summary>
    [TestFixture]
        
        
    public class TemplateCopyAssociatesTest
    {

        #region Public methods
        [Test]
        public void GetAllTest()
        {
            TemplateCopyAssociatesCollection templatecopyassociatesCollection = GetAll();
             
        }



        /// <summary>
        /// Test for Fetch method
        /// </summary>
        [Test]
        public void FetchTest()
        {
            TemplateCopyAssociates templatecopyassociates = Fetch();
        }
        #endregion

        #region Private methods


        /// <summary>
        /// This helper follows the same bounded-page pattern: no criteria, SQL or sort, and at most
        /// 100 rows from row 0.
        /// </summary>
        private TemplateCopyAssociatesCollection GetAll()
        {
            TemplateCopyAssociatesFactory templatecopyassociatesFactory =
                new TemplateCopyAssociatesFactory();
            Assert.IsNotNull(templatecopyassociatesFactory);

            TemplateCopyAssociatesCollection templatecopyassociatesCollection = templatecopyassociatesFactory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(templatecopyassociatesCollection);
            return templatecopyassociatesCollection;
        }

        private TemplateCopyAssociates Fetch()
        {

            TemplateCopyAssociatesCollection templatecopyassociatesCollection = GetAll();
            if (templatecopyassociatesCollection.Count < 1)
                return null;

            // This entity is looked up by a two-part key, and both parts are read from the same
            // first row so they identify one record.
            string _planCode = templatecopyassociatesCollection[0].PlanCode;
            string _associateType = templatecopyassociatesCollection[0].AssociateType;

            // A null part would make the keyed lookup meaningless, so each part is asserted
            // separately with its own message.
            Assert.IsNotNull(_planCode, "Primary key _planCode is null");
            Assert.IsNotNull(_associateType, "Primary key _associateType is null");

            TemplateCopyAssociatesFactory templatecopyassociatesFactory =
                new TemplateCopyAssociatesFactory();
            Assert.IsNotNull(templatecopyassociatesFactory);

            // The arguments must be in the same order the factory's Fetch expects: plan code
            // first, then associate type.
            TemplateCopyAssociates templatecopyassociates = templatecopyassociatesFactory.Fetch(_planCode, _associateType);

            Assert.IsNotNull(templatecopyassociates);
            return templatecopyassociates;
        }

        #endregion
    }

    ///<summary>
    /// Test Fixture for CaseUDFAnswersFactory
    ///</summary>
    [TestFixture]
        
        
    public class CaseUDFAnswersTest
    {

        #region Public methods
        [Test]
        public void GetAllTest()
        {
            CaseUDFAnswersCollection caseudfanswersCollection = GetAll();
             
        }



        /// <summary>
        /// Test for Fetch method
        /// </summary>
        [Test]
        public void FetchTest()
        {
            CaseUDFAnswers caseudfanswers = Fetch();
        }
        #endregion

        #region Private methods


        /// <summary>
        /// Test for parent access
        /// </summary>
        [Test]
        public void ParentAccessTest()
        {

            // As in the other parent test, a null row skips both relation blocks.
            CaseUDFAnswers caseudfanswers = Fetch();
            if (caseudfanswers != null && caseudfanswers.CaseMaster != null)
            {
                // The case parent is matched by comparing its Cscode with the child's Casecode
                // column.
                Assert.AreEqual(caseudfanswers.CaseMaster.Cscode, caseudfanswers.Casecode);
                Assert.IsNotNull(caseudfanswers.CaseMaster);
            }
            if (caseudfanswers != null && caseudfanswers.SystemUserDefinedFields != null)
            {
                // The user-defined-field parent is matched on two columns: Fileprefix with Udffile
                // and Fieldname with Udfname.
                Assert.AreEqual(caseudfanswers.SystemUserDefinedFields.Fileprefix, caseudfanswers.Udffile);
                Assert.AreEqual(caseudfanswers.SystemUserDefinedFields.Fieldname, caseudfanswers.Udfname);
                Assert.IsNotNull(caseudfanswers.SystemUserDefinedFields);
            }
        }


        private CaseUDFAnswersCollection GetAll()
        {
            CaseUDFAnswersFactory caseudfanswersFactory =
                new CaseUDFAnswersFactory();
            Assert.IsNotNull(caseudfanswersFactory);

            CaseUDFAnswersCollection caseudfanswersCollection = caseudfanswersFactory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(caseudfanswersCollection);
            return caseudfanswersCollection;
        }

        private CaseUDFAnswers Fetch()
        {

            CaseUDFAnswersCollection caseudfanswersCollection = GetAll();
            if (caseudfanswersCollection.Count < 1)
                return null;

            // The key has three parts, and all three are taken from the first row so the lookup
            // targets that exact record.
            string _casecode = caseudfanswersCollection[0].Casecode;
            string _udffile = caseudfanswersCollection[0].Udffile;
            string _udfname = caseudfanswersCollection[0].Udfname;

            Assert.IsNotNull(_casecode, "Primary key _casecode is null");
            Assert.IsNotNull(_udffile, "Primary key _udffile is null");
            Assert.IsNotNull(_udfname, "Primary key _udfname is null");

            CaseUDFAnswersFactory caseudfanswersFactory =
                new CaseUDFAnswersFactory();
            Assert.IsNotNull(caseudfanswersFactory);

            // The argument order case code, file, name must match the factory's three-argument
            // Fetch.
            CaseUDFAnswers caseudfanswers = caseudfanswersFactory.Fetch(_casecode, _udffile, _udfname);

            Assert.IsNotNull(caseudfanswers);
            return caseudfanswers;
        }

        #endregion
    }

    ///<summary>
    /// Test Fixture for ActionWorkTypesFactory
    ///</summary>
    [TestFixture]
        
        
    public class ActionWorkTypesTest
    {

        #region Public methods
        [Test]
        public void GetAllTest()
        {
            ActionWorkTypesCollection actionworktypesCollection = GetAll();
             
        }



        /// <summary>
        /// Test for Fetch method
        /// </summary>
        [Test]
        public void FetchTest()
        {
            ActionWorkTypes actionworktypes = Fetch();
        }
        #endregion

        #region Private methods


        /// <summary>
        /// Test for parent access
        /// </summary>
        [Test]
        public void ParentAccessTest()
        {

            // A null row means an empty page, and neither relation is then checked.
            ActionWorkTypes actionworktypes = Fetch();
            if (actionworktypes != null && actionworktypes.Templates != null)
            {
                // The template parent's Wkcode must equal the child's Worktype, which is also the
                // first part of the child's key.
                Assert.AreEqual(actionworktypes.Templates.Wkcode, actionworktypes.Worktype);
                Assert.IsNotNull(actionworktypes.Templates);
            }
            if (actionworktypes != null && actionworktypes.TemplateActions != null)
            {
                // The action parent is matched on Actioncode, the second part of the child's key.
                Assert.AreEqual(actionworktypes.TemplateActions.Actioncode, actionworktypes.Actioncode);
                Assert.IsNotNull(actionworktypes.TemplateActions);
            }
        }


        private ActionWorkTypesCollection GetAll()
        {
            ActionWorkTypesFactory actionworktypesFactory =
                new ActionWorkTypesFactory();
            Assert.IsNotNull(actionworktypesFactory);

            ActionWorkTypesCollection actionworktypesCollection = actionworktypesFactory.GetAll(null, null, null, 0, 100);
            Assert.IsNotNull(actionworktypesCollection);
            return actionworktypesCollection;
        }

        private ActionWorkTypes Fetch()
        {

            ActionWorkTypesCollection actionworktypesCollection = GetAll();
            if (actionworktypesCollection.Count < 1)
                return null;

            // These two values form the composite key passed to the factory's Fetch below.
            string _worktype = actionworktypesCollection[0].Worktype;
            string _actioncode = actionworktypesCollection[0].Actioncode;

            Assert.IsNotNull(_worktype, "Primary key _worktype is null");
            Assert.IsNotNull(_actioncode, "Primary key _actioncode is null");

            ActionWorkTypesFactory actionworktypesFactory =
                new ActionWorkTypesFactory();
            Assert.IsNotNull(actionworktypesFactory);

            // Work type comes first and action code second, the same order in which they were
            // read.
            ActionWorkTypes actionworktypes = actionworktypesFactory.Fetch(_worktype, _actioncode);

            Assert.IsNotNull(actionworktypes);
            return actionworktypes;
        }

        #endregion
    }
}
