/*
 * NUnit tests that read Departments through DepartmentsFactory. GetAll fetches up to 100 rows from
 * offset 0, and Fetch re-reads the first row by its Code key and expects a match. An empty table
 * makes Fetch return null, so the tests pass without further checks.
 */
using System;
using System.Web;
using System.Web.Caching;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
	[TestFixture]
	public class DepartmentsTest
	{
		[Test]
		public void GetAllTest()
		{
			DepartmentsCollection collection = GetAll();
		}

		[Test]
		public void FetchTest()
		{
			Departments item = Fetch();
		}
		[Test]
		public void ChildAccessTest()
		{
			Departments item = Fetch();
			if (item != null)
			{
				// Reading Count throws if Matters is null or cannot be loaded, which fails the
				// test.
				Assert.IsNotNull(item.Matters.Count);
			}
		}



		private DepartmentsCollection GetAll()
		{
			DepartmentsFactory factory = new DepartmentsFactory();
			Assert.IsNotNull(factory);

			DepartmentsCollection collection = factory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private Departments Fetch()
		{
			DepartmentsCollection collection = GetAll();
			if (collection.Count < 1) return null;
			string _code = collection[0].Code;
			Assert.IsNotNull(_code, "Primary key _code is null");

			DepartmentsFactory factory = new DepartmentsFactory();
			Assert.IsNotNull(factory);

			Departments item = factory.Fetch(_code);
			Assert.IsNotNull(item);
			return item;
		}
	}
}
