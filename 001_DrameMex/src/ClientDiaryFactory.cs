using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Impl;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Provides methods for CRUD actions with ClientDiary.
    /// </summary>
    [DataObject]
    public class ClientDiaryFactory
    {
        /// <summary>
        /// Defaults to SessionFactory scope, where each BeginTransaction or Commit acts at once;
        /// Transaction scope leaves committing to the caller.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private ITransaction _lastTransaction;
        private List<ICriterion> _filters = new List<ICriterion>();

        public List<ICriterion> Filters
        {
            get { return _filters; }
            set { if (_filters != value) _filters = value; }
        }

        /// <summary>
        /// Each access asks SessionFactory for the session, so criteria built here share whatever
        /// session it hands out.
        /// </summary>
        public ISession Session { get { return SessionFactory.GetSession(); } }

        #region "Constructors"
        
        /// <summary>
        /// Constructor, sets the SessionScope.
        /// </summary>
        public ClientDiaryFactory()
        {
        }
        
        /// <summary>
        /// Constructor, sets the SessionScope to the given value.
        /// </summary>
        /// <param name="pSessionScope">SessionScope.SessionFactory or SessionScope.PerOperation</param>
        public ClientDiaryFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }
        #endregion

        #region "Destructor"
        
        /// <summary>
        /// Destructor.
        /// </summary>
        ~ClientDiaryFactory()
        {
            // Only Transaction scope is checked, because in SessionFactory scope commits happen
            // per call.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    if (_lastTransaction.IsActive)
                    {
                        // This runs on the finalizer thread, where a throw would end the process, so an
                        // uncommitted active transaction is only traced here rather than raised at
                        // the caller.
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    }
                    _lastTransaction = null;
                }
            }
        }
        
        #endregion

        #region "Transaction methods"

        private void BeginTransaction(bool pForce)
        {
            // A new transaction starts in SessionFactory scope, when forced, or when none is held;
            // in Transaction scope an existing one is reused.
            if ((_sessionScope == SessionScope.SessionFactory || pForce)
                || _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        private void RollBack()
        {
            if (_lastTransaction == null) return;
            // Rolling back twice is skipped by checking WasRolledBack first.
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        private void Commit(bool pForce)
        {
            // In Transaction scope a non-forced commit does nothing, so several operations can
            // share one transaction until Commit() is called.
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even if the commit throws, so a failed commit is
                    // never retried on the same transaction.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Commits the previously began transaction.
        /// </summary>
        /// <remarks>
        /// If the SessionFactory is created with SessionScope.PerOperation
        /// it's your responsibility to commit and test your code for bugs.
        /// If you don't, the Destructor writes a trace message
        /// </remarks>
        public void Commit()
        {
            // The public Commit always forces, committing whatever the scope.
            Commit(true);
        }

        /// <summary>
        /// Gets the current transaction if any
        /// null otherwise
        /// </summary>
        /// <returns></returns>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Closes current session
        /// </summary>
        /// <param name="pForce"></param>
        public void CloseSession(bool pForce)
        {
            // Without pForce, Transaction scope keeps the session open for the caller.
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }
        
        #endregion

        #region "RecordCount"

        /// <summary>
        /// Returns a count of ClientDiary records.
        /// </summary>
        /// <returns>int</returns>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion item in Filters)
                criteria.Add(item);
            return Count(criteria);
        }

        /// <summary>
        /// Returns a count of ClientDiary records.
        /// </summary>
        /// <param name="pCriteria">ISession Criteria</param>
        /// <returns>int</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The row-count projection is set on the caller's criteria and cleared afterwards so
            // the same criteria can still list entities.
            pCriteria.SetProjection(Projections.RowCount());
            int actual = pCriteria.UniqueResult<int>();
            
            // If UniqueResult throws, this line is skipped and the criteria keeps the count
            // projection.
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

            return actual;
        }
        #endregion

        #region "GetAll And Variations plus protected ApplySorting"

        /// <summary>
        /// Gets all ClientDiary records from the database.
        /// </summary>
        /// <returns>ClientDiaryCollection</returns>
        public ClientDiaryCollection GetAll()
        {
            // No sort and no paging: every ClientDiary row is loaded.
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

            /// <summary>
        /// Creates the basic criteria for ClientDiary.
        /// </summary>
        /// <returns>ICriteria</returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria actual = Session.CreateCriteria(typeof(ClientDiary), "ClientDiary");
            // Fails early with a clear message instead of passing a null criteria on.
            if (actual == null) throw (new Exception("Failed to create criteria for ClientDiary"));
            return actual;
        }

        /// <summary>
        /// Gets all ClientDiary records from the database.
        /// </summary>
        /// <param name="pCriteria">ISession Criteria</param>
        /// <returns>ClientDiaryCollection</returns>
        public ClientDiaryCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The collection keeps this factory so removing an item from it can delete through the
            // factory.
            ClientDiaryCollection actual = new ClientDiaryCollection(this);
            pCriteria.List(actual);
            return actual;
        }

        /// <summary>
        /// Gets all ClientDiary records from the database.
        /// </summary>
        /// <param name="pCriteria">ISession Criteria</param>
        /// <param name="pSortExpression">Custom sorting expression, i.e. "Id ASC"</param>
        /// <returns>ClientDiaryCollection</returns>
        public ClientDiaryCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Gets all ClientDiary records from the database.
        /// </summary>
        /// <param name="pSortExpression">Custom sorting expression, i.e. "Id ASC"</param>
        /// <param name="pFirstResult">First record number (for paging)</param>
        /// <param name="pMaxResult">Max. number of records to retrieve</param>
        /// <returns>ClientDiaryCollection</returns>
        public ClientDiaryCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Gets all ClientDiary records from the database.
        /// </summary>
        /// <param name="pCriteria">ISession Criteria</param>
        /// <param name="pSortExpression">Custom sorting expression, i.e. "Id ASC"</param>
        /// <param name="pFirstResult">First record number (for paging)</param>
        /// <param name="pMaxResult">Max. number of records to retrieve</param>
        /// <returns>ClientDiaryCollection</returns>
        public ClientDiaryCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Gets all ClientDiary records from the database.
        /// </summary>
        /// <param name="pCriteria">ISession Criteria</param>
        /// <param name="pSQLExpression">SQL WHERE clause without object name but column names</param>
        /// <param name="pSortExpression">Custom sorting expression, i.e. "Id ASC"</param>
        /// <param name="pFirstResult">First record number (for paging)</param>
        /// <param name="pMaxResult">Max. number of records to retrieve</param>
        /// <returns>ClientDiaryCollection</returns>
        public ClientDiaryCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria starts from the basic one for ClientDiary; a supplied one is changed
            // in place by the filters, sort and paging below.
            if (pCriteria == null) pCriteria = GetBasicCriteria();
            try
            {
                #region "Applying filters"
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The SQL text goes in unchanged, so it must use column names and be built
                    // only from controlled input.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }

                // The shared Filters list is added on every call, so reusing one criteria object
                // across calls adds the same filters more than once.
                foreach (ICriterion item in Filters)
                {
                    pCriteria.Add(item);
                }
                #endregion

                #region "Sorting expression"
                
                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);                    
                }
                #endregion
                #region "Paging stuff"
                
                if (pFirstResult.HasValue)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    // A null first result resets paging to 0, so an earlier setting on a reused
                    // criteria does not carry over.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult.HasValue)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }                
                else
                {
                    // -1 clears the row limit; for example GetAll(null, null, null, 0, 100)
                    // returns at most the first 100 rows.
                    pCriteria.SetMaxResults(-1);
                }
                #endregion                
            }
            catch (Exception ex)
            {
                // The message is kept only for inspection in a debugger; the exception is rethrown
                // unchanged.
                string foo = ex.Message;
                throw;                
            }
            finally
            {

            }

            return GetAll(pCriteria);
        }

        /// <summary>
        /// Protected method that applies a string sorting expression
        /// to a given criteria object.
        /// </summary>
        /// <param name="pCriteria">ISession Criteria</param>
        /// <param name="pSortExpression">Expression, columns names with " ASC" or " DESC" appended</param>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            // Sorting by a related path needs the concrete CriteriaImpl to walk its subcriteria,
            // so other ICriteria types are rejected.
            CriteriaImpl criteria = pCriteria as CriteriaImpl;
            if (criteria == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // Apply sorting
            foreach (string s in pSortExpression.Split(','))
            {
                // Only an exact uppercase " DESC" suffix sorts descending; anything else,
                // including " ASC", sorts ascending.
                bool ordDesc = s.Trim().EndsWith(" DESC");
                string[] pathSteps = s.Trim().Split('.');
                // For "Contact.Name DESC" the steps are "Contact" and "Name DESC"; trimming and
                // cutting the last 5 characters leaves "Name".
                string prop = pathSteps[pathSteps.Length - 1].Trim();
                if (ordDesc)
                {
                    // This cut assumes the last step still ends with " DESC" after trimming, which
                    // holds when DESC was the final word.
                    prop = prop.Substring(0, prop.Length - 5);
                }
                else if (prop.EndsWith(" ASC"))
                {
                    prop = prop.Substring(0, prop.Length - 4);
                }

                // A property without a dot is ordered on the root criteria.
                if (pathSteps.Length < 2)
                {
                    pCriteria.AddOrder(new Order(prop, !ordDesc));
                }
                else
                {
                    // In case of related-Entity (sub-subclasses)

                    // Convert xmpl1.xmpl2.xmpl3.Prop to xmpl1.xmpl2.xmpl3
                    string path = CnvPath(pathSteps);

                    // find related pCriteria in query
                    foreach (ICriteria subCriteria in criteria.IterateSubcriteria())
                    {
                        // A dotted sort is applied only to a subcriteria whose alias equals the
                        // path; if none matches, that sort term is ignored.
                        if (subCriteria.Alias == path)
                        {
                            subCriteria.AddOrder(new Order(prop, !ordDesc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reconstructs a Path that was split over a object.property query.
        /// </summary>
        /// <param name="pPath"></param>
        /// <returns>string</returns>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string actual = string.Empty;
            // Joins every step but the last with dots: ["a","b","Prop"] gives "a.b", and a single
            // step gives an empty string.
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                    if (i > 0) actual += ".";
                    actual += pPath[i];
            }
            return actual;
        }
        
        /// <summary>
        /// Dummy method for test purpose only... does nothing!
        /// </summary>
        /// <param name="pClientDiary"></param>
        /// <returns></returns>
        public ClientDiary Dummy(ClientDiary pClientDiary)
        {
            if (pClientDiary == null) throw new ArgumentNullException("pClientDiary"); 
            return pClientDiary;
        }
        #endregion
    }
}
