/*
 * NUnit tests that run StatusCodesFactory against whatever data it returns. They list a page of
 * records, check that a lower-case "desc" suffix reverses the default sort, and fetch one record
 * by the code of the first listed item. Fetch builds on GetAll and returns null when the list is
 * empty, so ChildAccessTest then skips its checks.
 */
using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	/// Test class for StatusCodes.
	/// </summary>
	[TestFixture]
	public class StatusCodesTest
	{
	
		[Test]
		public void GetAllTest()
		{
			StatusCodesCollection c = GetAll();
		}
				
		[Test]
		public void GetAllSortsDescendingOnALowerCaseDescSuffix()
		{
			StatusCodesFactory factory = new StatusCodesFactory();
			StatusCodesCollection descending = factory.GetAll("Code desc", null, null);
			StatusCodesCollection byDefault = factory.GetAll("Code", null, null);

			// At least two rows are needed, or the reversal check below proves nothing.
			Assert.Greater(byDefault.Count, 1);
			Assert.AreEqual(byDefault.Count, descending.Count);
			// With three rows, byDefault[0] is compared with descending[2] and byDefault[2] with
			// descending[0].
			for (int i = 0; i < byDefault.Count; i++)
				Assert.AreEqual(byDefault[i].Code, descending[descending.Count - 1 - i].Code);
		}

		[Test]
		public void FetchTest()
		{
			StatusCodes b = Fetch();
		}

		[Test]
		public void ChildAccessTest()
		{
			StatusCodes b = Fetch();
			if (b != null)
			{
				// Count is an int, so these assertions pass whenever reading Diaries and Matters
				// succeeds.
				Assert.IsNotNull(b.Diaries.Count);
				Assert.IsNotNull(b.Matters.Count);
			}
		}

		private StatusCodesCollection GetAll()
		{
			StatusCodesFactory factory = new StatusCodesFactory();
			Assert.IsNotNull(factory);

			StatusCodesCollection c = factory.GetAll(/* criteria = */ null, /* sortExpression = */ null, 
				/* sortDirection = */ null, /* startIndex = */ 0, /* pageSize = */ 100);
			Assert.IsNotNull(c);
			return c;
		}

		/// <summary>
		/// Many tests will want to try getting a sample object.. this function
		/// just returns the first in the list.
		/// </summary>
		private StatusCodes Fetch()
		{
			StatusCodesCollection c = GetAll();
			if (c.Count < 1) return null;
			
			string _code = c[0].Code;
			Assert.IsNotNull(_code, "Primary key _code is null");

			StatusCodesFactory factory = new StatusCodesFactory();
			Assert.IsNotNull(factory);

			StatusCodes b = factory.Fetch(_code);
			Assert.IsNotNull(b);
			return b;
		}
	}
}
