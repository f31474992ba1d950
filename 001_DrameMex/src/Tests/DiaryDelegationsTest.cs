/*
 * NUnit tests that read DiaryDelegations through DiaryDelegationsFactory. GetAll fetches up to 100
 * rows from offset 0 with no filters. Fetch re-reads the first row by its decimal AssignNo key and
 * expects a result. With no rows, Fetch returns null and the remaining checks are skipped.
 */
using System;
using System.Web;
using System.Web.Caching;
using NUnit.Framework;
using DrameMex;

namespace DrameMex.Tests
{
	[TestFixture]
	public class DiaryDelegationsTest
	{
		[Test]
		public void GetAllTest()
		{
			DiaryDelegationsCollection collection = GetAll();
		}

		[Test]
		public void FetchTest()
		{
			DiaryDelegations item = Fetch();
		}
		/// <summary>
		/// The linked Diary, when loaded, must carry the same Actionid as the delegation row.
		/// </summary>
		[Test]
		public void ParentAccessTest()
		{
			DiaryDelegations item = Fetch();
			if (item != null && item.Diary != null)
			{
				Assert.AreEqual(item.Diary.Actionid, item.Actionid);
				Assert.IsNotNull(item.Diary);
			}

		}


		private DiaryDelegationsCollection GetAll()
		{
			DiaryDelegationsFactory factory = new DiaryDelegationsFactory();
			Assert.IsNotNull(factory);

			DiaryDelegationsCollection collection = factory.GetAll(null, null, null, 0, 100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private DiaryDelegations Fetch()
		{
			DiaryDelegationsCollection collection = GetAll();
			if (collection.Count < 1) return null;
			decimal _assignNo = collection[0].AssignNo;
			Assert.IsNotNull(_assignNo, "Primary key _assignNo is null");

			DiaryDelegationsFactory factory = new DiaryDelegationsFactory();
			Assert.IsNotNull(factory);

			DiaryDelegations item = factory.Fetch(_assignNo);
			Assert.IsNotNull(item);
			return item;
		}
	}
}
