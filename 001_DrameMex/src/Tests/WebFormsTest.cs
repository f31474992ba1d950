/*
 * NUnit fixture that reads WebForms records through WebFormsFactory and checks that a fetched form
 * reaches its parents and children. Fetch takes the FormId of the first record GetAll returns and
 * loads that record again by key. ParentAccessTest checks that each loaded parent's key matches
 * the form's own key field, and ChildAccessTest reads three child collections. When GetAll returns
 * no rows, Fetch returns null and both of those tests finish without asserting anything.
 */
using System;
using NUnit.Framework;

using DrameMex;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex.Tests
{ 
    /// <summary/>
    [TestFixture]
    public class WebFormsTest
    {  
        /// <summary>
        /// Get a collection of all WebForms instances.
        /// </summary>
        [Test]
        public void GetAllTest()
        {
            WebFormsCollection _webForms = GetAll();
        }

        /// <summary>
        /// Test to see if we can fetch a WebForms.
        /// </summary>
        [Test]
        public void FetchTest()
        {
            WebForms _webForms = Fetch();
        }

				/// <summary>
				/// Test for accessing parent(s).
				/// </summary>
				[Test]
				public void ParentAccessTest()
				{
					WebForms _webForms = Fetch();
					
					if(_webForms != null && _webForms.WorkTypes != null)
					{
						// AreEqual takes the expected value first: the parent's Code must equal
						// the form's WorkType key.
						Assert.AreEqual(_webForms.WorkTypes.Code, _webForms.WorkType);
						Assert.IsNotNull(_webForms.WorkTypes);
					}

					if(_webForms != null && _webForms.Templates != null)
					{
						// Templates is matched on its Wkcode, not on a Code property.
						Assert.AreEqual(_webForms.Templates.Wkcode, _webForms.TemplateCode);
						Assert.IsNotNull(_webForms.Templates);
					}

					if(_webForms != null && _webForms.Handlers != null)
					{
						Assert.AreEqual(_webForms.Handlers.Code, _webForms.Handler);
						Assert.IsNotNull(_webForms.Handlers);
					}

				}

				/// <summary>
				/// Test for enumerating child(ren).
				/// </summary>
				[Test]
				public void ChildAccessTest()
				{
					WebForms _webForms = Fetch();

					if(_webForms != null)
					{
						// Count is an int, so IsNotNull passes for any value; these checks pass
						// whenever reading each collection does not throw.
						Assert.IsNotNull(_webForms.WebAssociates.Count);
						Assert.IsNotNull(_webForms.WebFields.Count);
						Assert.IsNotNull(_webForms.WebForms_Actions.Count);
					}

				}

        /// <summary>
        /// Used internally to get all WebForms instances.
        /// </summary>
        /// <returns></returns>
        private	WebFormsCollection GetAll()
        {
            WebFormsFactory _webFormsFactory = new WebFormsFactory();
            Assert.IsNotNull(_webFormsFactory);

            // GetAll is called with null criteria and null strings, plus 0 and 100.
            WebFormsCollection _webFormsCollection = _webFormsFactory.GetAll((ICriteria)null, (string)null, (string)null, 0, 100);
            Assert.IsNotNull(_webFormsCollection);
            return _webFormsCollection;
        }

        /// <summary>
        /// Internal util method for testing.
        /// </summary>
        /// <returns></returns>
        private WebForms Fetch()
        {
            WebFormsCollection _webFormsCollection = GetAll();
			// An empty result returns null rather than failing, so the callers skip their asserts.
			if(_webFormsCollection.Count < 1)
				return null;
			
            int _primaryKeyValue = _webFormsCollection[0].FormId;
            // The key is an int, so this assertion cannot fail.
            Assert.IsNotNull(_primaryKeyValue, "Primary key _formId is null");

            WebFormsFactory _webFormsFactory = new WebFormsFactory();
            Assert.IsNotNull(_webFormsFactory);

            WebForms _webForms = _webFormsFactory.Fetch(_primaryKeyValue);
            Assert.IsNotNull(_webForms);
   
            return _webForms;
        }

    }
}
