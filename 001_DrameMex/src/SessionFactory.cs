using System;
using System.Web;
using NHibernate;
using NHibernate.Cfg;

namespace DrameMex
{
    /// <summary>
    /// Holds the NHibernate session every factory works on: one per HTTP request when there is an
    /// HttpContext, one per thread otherwise. The configuration (driver, dialect, connection,
    /// hbm2ddl.auto) is read once from the running program's config file, and the mappings are the
    /// *.hbm.xml files embedded in this assembly.
    /// A transaction begun while another is active joins it: its commit only closes the nesting
    /// level, and the outermost commit writes everything; a rollback at any level rolls back the
    /// whole transaction. While a transaction is active, CloseSession leaves the session open.
    /// </summary>
    public static class SessionFactory
    {
        private const string ContextKey = "DrameMex.SessionFactory.Holder";

        private class Holder
        {
            public ISession Session;
            public int Depth;
        }

        [ThreadStatic]
        private static Holder _threadHolder;

        private static readonly object _lock = new object();
        private static ISessionFactory _factory;

        private static ISessionFactory Factory
        {
            get
            {
                lock (_lock)
                {
                    if (_factory == null)
                    {
                        Configuration configuration = new Configuration().Configure();
                        configuration.AddAssembly(typeof(SessionFactory).Assembly);
                        _factory = configuration.BuildSessionFactory();
                    }
                    return _factory;
                }
            }
        }

        private static Holder Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    Holder holder = context.Items[ContextKey] as Holder;
                    if (holder == null)
                        context.Items[ContextKey] = holder = new Holder();
                    return holder;
                }
                return _threadHolder ?? (_threadHolder = new Holder());
            }
        }

        public static ISession GetSession()
        {
            Holder holder = Current;
            if (holder.Session == null || !holder.Session.IsOpen)
            {
                holder.Session = Factory.OpenSession();
                holder.Depth = 0;
            }
            return holder.Session;
        }

        public static ITransaction BeginTransaction()
        {
            ISession session = GetSession();
            Holder holder = Current;
            if (holder.Depth > 0 && session.Transaction.IsActive)
            {
                holder.Depth++;
                return session.Transaction;
            }
            holder.Depth = 1;
            return session.BeginTransaction();
        }

        public static void CommitTransaction()
        {
            Holder holder = Current;
            if (holder.Session == null || !holder.Session.Transaction.IsActive)
                return;
            if (holder.Depth > 1)
            {
                holder.Depth--;
                return;
            }
            holder.Depth = 0;
            holder.Session.Transaction.Commit();
        }

        public static void RollBackTransaction()
        {
            Holder holder = Current;
            holder.Depth = 0;
            if (holder.Session != null && holder.Session.Transaction.IsActive)
                holder.Session.Transaction.Rollback();
        }

        public static void CloseSession()
        {
            Holder holder = Current;
            if (holder.Session == null || (holder.Depth > 0 && holder.Session.Transaction.IsActive))
                return;
            if (holder.Session.IsOpen)
                holder.Session.Close();
            holder.Session = null;
            holder.Depth = 0;
        }
    }
}
