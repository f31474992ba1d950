using System;
using NUnit.Framework;
using NHibernate.Criterion;

namespace DrameMex.Tests
{
	/// <summary>
	/// Summary description for DiaryAttachmentsTest.
	/// </summary>
    [TestFixture()]
	public class DiaryAttachmentsTest
	{
        [Test()]
		public void GetAllTest()
		{
			DiaryAttachmentsCollection collection = GetAll();
		}

        [Test()]
		public void FetchTest()
		{
			DiaryAttachments instance = Fetch();
		}


        /// <summary>
        /// This method test the lazy loading the parents of this object
        /// </summary>
        [Test()]
        public void ParentAccessTest()
        {
            DiaryAttachments instance = Fetch();

            if(instance != null && instance.Diary != null) {
                Assert.AreEqual(instance.Diary.Actionid, instance.Diaryid);
                Assert.IsNotNull(instance.Diary);}

            if(instance != null && instance.CaseMaster != null) {
                Assert.AreEqual(instance.CaseMaster.Cscode, instance.Casecode);
                Assert.IsNotNull(instance.CaseMaster);}

            if(instance != null && instance.TemplateDocuments != null) {
                Assert.AreEqual(instance.TemplateDocuments.Code, instance.Name);
                Assert.IsNotNull(instance.TemplateDocuments);}
        }

        private DiaryAttachmentsCollection GetAll()
		{
			DiaryAttachmentsFactory fty = new DiaryAttachmentsFactory();
            Assert.IsNotNull(fty);
			DiaryAttachmentsCollection collection = fty.GetAll( (NHibernate.ICriteria) null,(string) null,(string) null,0,100);
			Assert.IsNotNull(collection);

			return collection;
		}

		private DiaryAttachments Fetch()
		{
			DiaryAttachmentsCollection collection = GetAll();
			if(collection.Count < 1) return null;
			
			decimal _trackreference = collection[0].Trackreference;

#if DEBUG
            Assert.IsNotNull( _trackreference , "Primary key _trackreference is null");
#endif
			
			DiaryAttachmentsFactory fty = new DiaryAttachmentsFactory();
            Assert.IsNotNull(fty);
			DiaryAttachments instance = fty.Fetch(_trackreference);
			Assert.IsNotNull(instance);
			
			return instance;
		}
		
				
	}
}
