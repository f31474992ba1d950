using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using NUnit.Framework;
using NHibernate;

namespace DrameMex.Tests
{
    /// <summary>
    /// Runs once before every fixture of this namespace: opens a session, which builds the schema
    /// from the mappings, and loads testdata.sql and then each testdata.*.sql (copied next to the
    /// test assembly) through the session's connection. The files are re-runnable, so a database
    /// that already holds them is left as it is.
    /// </summary>
    [SetUpFixture]
    public class DatabaseSetUp
    {
        [OneTimeSetUp]
        public void LoadTestData()
        {
            ISession session = SessionFactory.GetSession();
            try
            {
                foreach (string file in Directory.GetFiles(TestContext.CurrentContext.TestDirectory, "testdata*.sql").OrderBy(f => f.Length).ThenBy(f => f))
                {
                    // A plain command rather than CreateSQLQuery, whose parameter parsing would
                    // take the ':' of the times in the files for named parameters.
                    using (DbCommand command = session.Connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(file);
                        command.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                SessionFactory.CloseSession();
            }
        }
    }
}
