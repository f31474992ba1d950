using System;
using NUnit.Framework;
using NHibernate.Criterion;

namespace DrameMex.Tests
{
	/// <summary>
	/// Summary description for SystemFilesTest.
	/// </summary>
    [TestFixture()]
	public class SystemFilesTest
	{
        [Test()]
		public void GetAllTest()
		{
			SystemFilesCollection collection = GetAll();
		}

        [Test()]
		public void FetchTest()
		{
			SystemFiles instance = Fetch();
		}


		private SystemFilesCollection GetAll()
		{
			SystemFilesFactory fty = new SystemFilesFactory();
            Assert.IsNotNull(fty);
			SystemFilesCollection collection = fty.GetAll( (NHibernate.ICriteria) null,(string) null,(string) null,0,100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private SystemFiles Fetch()
		{
			SystemFilesCollection collection = GetAll();
			if(collection.Count < 1) return null;
			
			string _name = collection[0].Name;

#if DEBUG
            Assert.IsNotNull( _name , "Primary key _name is null");
#endif
			
			SystemFilesFactory fty = new SystemFilesFactory();
            Assert.IsNotNull(fty);
			SystemFiles instance = fty.Fetch(_name);
			Assert.IsNotNull(instance);
			
			return instance;
		}
		
				
	}
}
