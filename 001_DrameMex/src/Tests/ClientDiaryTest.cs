/*
 * NUnit fixture that loads one page of client diary rows through the factory and checks only that
 * a collection comes back.
 */
using NUnit.Framework;

namespace DrameMex.Tests
{
    [TestFixture]
    public class ClientDiaryTest
    {
        [Test]
        public void GetAllTest()
        {
            ClientDiaryCollection voCol = GetAll();
        }

        private ClientDiaryCollection GetAll()
        {
            ClientDiaryFactory vofactory = new ClientDiaryFactory();
            Assert.IsNotNull(vofactory);
            // Passes null for the first three arguments, then 0 and 100.
            ClientDiaryCollection voCol = vofactory.GetAll(null, null,
                null, 0, 100);
            Assert.IsNotNull(voCol);
            return voCol;
        }
    }
}
