/*
 * NUnit tests that load up to 100 TemplateActionUDF rows through the factory, re-fetch the first
 * row by its three-part key, and check that each loaded parent carries the same key values. Fetch
 * builds on GetAll and the tests build on Fetch; an empty table makes Fetch return null, so
 * ParentAccessTest then asserts nothing.
 */
using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	/// Test class for TemplateActionUDF.
	/// </summary>
	[TestFixture]
	public class TemplateActionUDFTest
	{
	
		[Test]
		public void GetAllTest()
		{
			TemplateActionUDFCollection c = GetAll();
		}
				
		[Test]
		public void FetchTest()
		{
			TemplateActionUDF b = Fetch();
		}

		[Test]
		public void ParentAccessTest()
		{
			TemplateActionUDF b = Fetch();
			// The SystemUserDefinedFields parent is matched on two key fields, Fileprefix and
			// Fieldname.
			if (b != null && b.SystemUserDefinedFields != null)
			{
				Assert.AreEqual(b.SystemUserDefinedFields.Fileprefix, b.Fileprefix);
				Assert.AreEqual(b.SystemUserDefinedFields.Fieldname, b.Fieldname);
				Assert.IsNotNull(b.SystemUserDefinedFields);
			}
			// The TemplateActions parent is matched on Actioncode alone.
			if (b != null && b.TemplateActions != null)
			{
				Assert.AreEqual(b.TemplateActions.Actioncode, b.Actioncode);
				Assert.IsNotNull(b.TemplateActions);
			}
		}

		private TemplateActionUDFCollection GetAll()
		{
			TemplateActionUDFFactory factory = new TemplateActionUDFFactory();
			Assert.IsNotNull(factory);

			// No criteria or sort, and only the first page of at most 100 rows is read.
			TemplateActionUDFCollection c = factory.GetAll(/* criteria = */ null, /* sortExpression = */ null, 
				/* sortDirection = */ null, /* startIndex = */ 0, /* pageSize = */ 100);
			Assert.IsNotNull(c);
			return c;
		}

		/// <summary>
		/// Many tests will want to try getting a sample object.. this function
		/// just returns the first in the list.
		/// </summary>
		private TemplateActionUDF Fetch()
		{
			TemplateActionUDFCollection c = GetAll();
			// An empty result returns null instead of failing, so callers must check for null.
			if (c.Count < 1) return null;
			
			string _actioncode = c[0].Actioncode;
			Assert.IsNotNull(_actioncode, "Primary key _actioncode is null");

			string _fileprefix = c[0].Fileprefix;
			Assert.IsNotNull(_fileprefix, "Primary key _fileprefix is null");

			string _fieldname = c[0].Fieldname;
			Assert.IsNotNull(_fieldname, "Primary key _fieldname is null");

			TemplateActionUDFFactory factory = new TemplateActionUDFFactory();
			Assert.IsNotNull(factory);

			// The key is passed in the order actioncode, fileprefix, fieldname.
			TemplateActionUDF b = factory.Fetch(_actioncode, _fileprefix, _fieldname);
			Assert.IsNotNull(b);
			return b;
		}
	}
}
