/*
 * Exercises UDFTemplatesWorkTypesFactory against whatever records the data source holds. GetAll
 * must return a non-null collection, Fetch reloads the first record by its four key parts, and
 * ParentAccessTest checks that the record's SystemUserDefinedFields parent carries the same file
 * prefix and field name as the child's key.
 */
using System;

using NUnit.Framework;

namespace DrameMex.Tests
{
	[TestFixture]
	public class UDFTemplatesWorkTypesTest
	{
		[Test]
		public void GetAllTest()
		{
			UDFTemplatesWorkTypesCollection theCollection = GetAll();
		}
		[Test]
		public void FetchTest()
		{
			UDFTemplatesWorkTypes theElement = Fetch();
		}
		[Test]
		public void ParentAccessTest()
		{
			UDFTemplatesWorkTypes lUDFTemplatesWorkTypes = Fetch();
			if ((lUDFTemplatesWorkTypes==null)||(lUDFTemplatesWorkTypes.SystemUserDefinedFields==null))
				{}//cant test.
			else
			{
				Assert.AreEqual(lUDFTemplatesWorkTypes.SystemUserDefinedFields.Fileprefix, lUDFTemplatesWorkTypes.Udfile);
				Assert.AreEqual(lUDFTemplatesWorkTypes.SystemUserDefinedFields.Fieldname, lUDFTemplatesWorkTypes.Uduvcode);
				Assert.IsNotNull(lUDFTemplatesWorkTypes.SystemUserDefinedFields);
			}
		}
		private UDFTemplatesWorkTypesCollection GetAll()
		{
			UDFTemplatesWorkTypesFactory factory = new UDFTemplatesWorkTypesFactory();
			Assert.IsNotNull(factory);
			
			UDFTemplatesWorkTypesCollection theCollection = factory.GetAll();
			Assert.IsNotNull(theCollection);
			
			return theCollection;
		}
		private UDFTemplatesWorkTypes Fetch()
		{
			UDFTemplatesWorkTypesCollection theCollection = GetAll();
			// With no records Fetch returns null, and ParentAccessTest then passes without
			// asserting anything.
			if (theCollection.Count < 1)
			{
				return null;
			}
			else
			{
				String _udfile = theCollection[0].Udfile;
				Assert.IsNotNull(_udfile, "Primary key _udfile is null");
				String _uduvcode = theCollection[0].Uduvcode;
				Assert.IsNotNull(_uduvcode, "Primary key _uduvcode is null");
				String _udwkcode = theCollection[0].Udwkcode;
				Assert.IsNotNull(_udwkcode, "Primary key _udwkcode is null");
				Int16 _udseq = theCollection[0].Udseq;
				Assert.IsNotNull(_udseq, "Primary key _udseq is null");
				
				UDFTemplatesWorkTypesFactory factory = new UDFTemplatesWorkTypesFactory();
				Assert.IsNotNull(factory);
			
				// The key parts are passed in the order Udfile, Uduvcode, Udwkcode, Udseq,
				// matching the values read from the first element.
				UDFTemplatesWorkTypes theElement = factory.Fetch(_udfile, _uduvcode, _udwkcode, _udseq);
				Assert.IsNotNull(theElement);
				
				return theElement;
			}
		}
	}
}
