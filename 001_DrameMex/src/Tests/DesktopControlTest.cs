using System;
using NUnit.Framework;
using NHibernate.Criterion;

namespace DrameMex.Tests
{
	/// <summary>
	/// Summary description for DesktopControlTest.
	/// </summary>
    [TestFixture()]
	public class DesktopControlTest
	{
        [Test()]
		public void GetAllTest()
		{
			DesktopControlCollection collection = GetAll();
		}

        [Test()]
		public void FetchTest()
		{
			DesktopControl instance = Fetch();
		}


		private DesktopControlCollection GetAll()
		{
			DesktopControlFactory fty = new DesktopControlFactory();
            Assert.IsNotNull(fty);
			DesktopControlCollection collection = fty.GetAll( (NHibernate.ICriteria) null,(string) null,(string) null,0,100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private DesktopControl Fetch()
		{
			DesktopControlCollection collection = GetAll();
			if(collection.Count < 1) return null;
			
			decimal _recordid = collection[0].Recordid;

#if DEBUG
            Assert.IsNotNull( _recordid , "Primary key _recordid is null");
#endif
			
			DesktopControlFactory fty = new DesktopControlFactory();
            Assert.IsNotNull(fty);
			DesktopControl instance = fty.Fetch(_recordid);
			Assert.IsNotNull(instance);
			
			return instance;
		}
		
				
	}
}
