using System;
using System.Web;
using DrameMex;

namespace AspNet_GenWise
{
    /// <summary>
    /// Builds the NHibernate session factory (and with it the schema) at start, and ends each
    /// request's session, rolling back whatever the request left uncommitted.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            SessionFactory.GetSession();
            SessionFactory.CloseSession();
        }

        protected void Application_EndRequest(object sender, EventArgs e)
        {
            SessionFactory.RollBackTransaction();
            SessionFactory.CloseSession();
        }
    }
}
