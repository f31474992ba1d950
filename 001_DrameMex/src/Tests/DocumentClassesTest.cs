using System;
using NUnit.Framework;
using NHibernate.Criterion;

namespace DrameMex.Tests
{
	/// <summary>
	/// Summary description for DocumentClassesTest.
	/// </summary>
    [TestFixture()]
	public class DocumentClassesTest
	{
        [Test()]
		public void GetAllTest()
		{
			DocumentClassesCollection collection = GetAll();
		}

        [Test()]
		public void FetchTest()
		{
			DocumentClasses instance = Fetch();
		}


		private DocumentClassesCollection GetAll()
		{
			DocumentClassesFactory fty = new DocumentClassesFactory();
            Assert.IsNotNull(fty);
			DocumentClassesCollection collection = fty.GetAll( (NHibernate.ICriteria) null,(string) null,(string) null,0,100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private DocumentClasses Fetch()
		{
			DocumentClassesCollection collection = GetAll();
			if(collection.Count < 1) return null;
			
			string _classcode = collection[0].Classcode;

#if DEBUG
            Assert.IsNotNull( _classcode , "Primary key _classcode is null");
#endif
			
			DocumentClassesFactory fty = new DocumentClassesFactory();
            Assert.IsNotNull(fty);
			DocumentClasses instance = fty.Fetch(_classcode);
			Assert.IsNotNull(instance);
			
			return instance;
		}
		
				
	}
}
