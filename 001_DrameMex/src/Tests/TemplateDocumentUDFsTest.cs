using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	/// Test class for TemplateDocumentUDFs.
	/// </summary>
	[TestFixture]
	public class TemplateDocumentUDFsTest
	{
	
		[Test]
		public void GetAllTest()
		{
			TemplateDocumentUDFsCollection c = GetAll();
		}
				
		[Test]
		public void FetchTest()
		{
			TemplateDocumentUDFs b = Fetch();
		}

		[Test]
		public void ParentAccessTest()
		{
			TemplateDocumentUDFs b = Fetch();
			if (b != null && b.TemplateDocuments != null)
			{
				// The parent's Code matches the child's Document column, not a field with the same
				// name.
				Assert.AreEqual(b.TemplateDocuments.Code, b.Document);
				Assert.IsNotNull(b.TemplateDocuments);
			}
		}

		private TemplateDocumentUDFsCollection GetAll()
		{
			TemplateDocumentUDFsFactory factory = new TemplateDocumentUDFsFactory();
			Assert.IsNotNull(factory);

			TemplateDocumentUDFsCollection c = factory.GetAll(/* criteria = */ null, /* sortExpression = */ null, 
				/* sortDirection = */ null, /* startIndex = */ 0, /* pageSize = */ 100);
			Assert.IsNotNull(c);
			return c;
		}

		/// <summary>
		/// Many tests will want to try getting a sample object.. this function
		/// just returns the first in the list.
		/// </summary>
		private TemplateDocumentUDFs Fetch()
		{
			TemplateDocumentUDFsCollection c = GetAll();
			// An empty table gives null, and ParentAccessTest then asserts nothing.
			if (c.Count < 1) return null;
			
			string _udfcode = c[0].Udfcode;
			Assert.IsNotNull(_udfcode, "Primary key _udfcode is null");

			string _document = c[0].Document;
			Assert.IsNotNull(_document, "Primary key _document is null");

			TemplateDocumentUDFsFactory factory = new TemplateDocumentUDFsFactory();
			Assert.IsNotNull(factory);

			// The key order is udfcode, then document; swapping them looks up a different key.
			TemplateDocumentUDFs b = factory.Fetch(_udfcode, _document);
			Assert.IsNotNull(b);
			return b;
		}
	}
}
