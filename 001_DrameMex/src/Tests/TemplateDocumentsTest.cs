/*
 * NUnit tests that read TemplateDocuments through TemplateDocumentsFactory. GetAll fetches up to
 * 100 rows from offset 0, and Fetch re-reads the first row by its Code key and expects a result.
 * With an empty table, Fetch returns null and the child checks are skipped.
 */
using System;
using System.Web;
using System.Web.Caching;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
	[TestFixture]
	public class TemplateDocumentsTest
	{
		[Test]
		public void GetAllTest()
		{
			TemplateDocumentsCollection collection = GetAll();
		}

		[Test]
		public void FetchTest()
		{
			TemplateDocuments item = Fetch();
		}
		[Test]
		public void ChildAccessTest()
		{
			TemplateDocuments item = Fetch();
			if (item != null)
			{
				// The three child collections are read in turn; the first one that is null or
				// fails to load throws and stops the test.
				Assert.IsNotNull(item.DiaryAttachments.Count);
				Assert.IsNotNull(item.TemplateActionDcouments.Count);
				Assert.IsNotNull(item.TemplateDocumentUDFs.Count);
			}
		}



		private TemplateDocumentsCollection GetAll()
		{
			TemplateDocumentsFactory factory = new TemplateDocumentsFactory();
			Assert.IsNotNull(factory);

			TemplateDocumentsCollection collection = factory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private TemplateDocuments Fetch()
		{
			TemplateDocumentsCollection collection = GetAll();
			if (collection.Count < 1) return null;
			string _code = collection[0].Code;
			Assert.IsNotNull(_code, "Primary key _code is null");

			TemplateDocumentsFactory factory = new TemplateDocumentsFactory();
			Assert.IsNotNull(factory);

			TemplateDocuments item = factory.Fetch(_code);
			Assert.IsNotNull(item);
			return item;
		}
	}
}
