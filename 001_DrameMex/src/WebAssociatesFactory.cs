/*
 * Reads and writes WebAssociates entities with NHibernate, using sessions and transactions handed
 * out by SessionFactory. Queries start from GetBasicCriteria and may gain the instance's Filters,
 * a raw SQL condition, sort orders and paging before the rows are listed into a
 * WebAssociatesCollection. Each write opens or reuses a transaction, calls the session, commits,
 * and closes the session in its finally block, rolling back on error. Here _sessionScope starts as
 * SessionScope.SessionFactory, so each write commits and closes its session by itself; another
 * scope passed to the constructor leaves that to Commit() and CloseSession(true).
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;
using System.Data.Sql;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace DrameMex
{
    /// <summary>
    /// Class WebAssociatesFactory
    /// </summary>
    [DataObject(true)]
    public class WebAssociatesFactory
    {
		#region Membri privati
		/// <summary>
		/// Holds the transaction of the most recent BeginTransaction; outside SessionFactory scope
		/// later writes reuse it, and commit, rollback or a close that runs set it back to null.
		/// </summary>
		private ITransaction _lastTransaction;
		/// <summary>
		/// SessionFactory by default, so each write commits and closes its own session without
		/// further calls.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Restrictions added to Count() and to every full GetAll query; callers change them
		/// through the Filters property.
		/// </summary>
		private List<ICriterion> _filters = new List<ICriterion>();
		#endregion
		
        #region Costruttori

        /// <summary>
        /// Main constructor: class WebAssociatesFactory
        /// </summary>
        public WebAssociatesFactory()
        {
        }

        /// <summary>
        /// Overload constructor: class WebAssociatesFactory
        /// </summary>
        public WebAssociatesFactory(SessionScope pSessionScope)
        {
            // Any scope other than SessionFactory keeps transactions open across writes until
            // Commit() and CloseSession(true) are called.
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// Last resource distructor
        /// </summary>
        ~WebAssociatesFactory()
        {
            // Finalizer only writes a Trace message when a tracked transaction is still active; it
            // never commits or rolls back, and in SessionFactory scope it skips everything.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    if (_lastTransaction.IsActive)
                    {
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    }
                    _lastTransaction = null;
                }
            }
        }
        #endregion

        #region Gestione della transazione
        /// <summary>
        /// Begin database transaction
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            // Begins a new transaction if forced, if in SessionFactory scope, or if none is
            // tracked; otherwise the held transaction is reused so several writes share it.
            if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
                _lastTransaction = SessionFactory.BeginTransaction();
        }
        /// <summary>
        /// Begin database transaction
        /// </summary>
        private void BeginTransaction()
        {
            // Forces a new transaction, replacing whatever is tracked.
            BeginTransaction(true);
        }
        /// <summary>
        /// Rollback operations
        /// </summary>
        private void RollBack()
        {
            // Nothing to do without a tracked transaction; one that was already rolled back is
            // dropped without calling rollback again.
            if (_lastTransaction == null) return;
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }
        /// <summary>
        /// Commit operations
        /// </summary>
        private void Commit(bool pForce)
        {
            // Unforced commits happen only in SessionFactory scope; elsewhere the work waits for
            // the public Commit().
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // Reset in finally so a commit that throws still leaves no stale reference for
                    // the next BeginTransaction to reuse.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Commit operations
        /// </summary>
        public void Commit()
        {
            // Forces the commit whatever the scope.
            Commit(true);
        }

        /// <summary>
        /// Get current transaction object
        /// </summary>
        public ITransaction GetCurrentTransaction()
        {
            // Null when no write has started a transaction or after one was committed, rolled back
            // or closed.
            return _lastTransaction;
        }
        #endregion Gestione della transazione
        #region Gestione della sessione
        /// <summary>
        /// Close session
        /// </summary>
        public void CloseSession(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                // Dropping the reference keeps later writes from reusing a transaction of the
                // closed session.
                _lastTransaction = null;
            }
        }
        /// <summary>
        /// Get current session object
        /// </summary>
        public ISession Session
        {
            get
            {
                // Fetched from SessionFactory on each access rather than stored, so every call
                // works on the session it currently provides.
                return SessionFactory.GetSession();
            }
        }
        #endregion Gestione della sessione

        #region Fetch
        /// <summary>
        /// Il record viene ricaricato dal database
        /// </summary>
        public WebAssociates Fetch(int pWebAssociateID)
        {
            WebAssociates res = null;
            try
    		{
                ICriteria criteria = GetBasicCriteria();
                criteria.Add(Restrictions.Eq("WebAssociateID", pWebAssociateID));
                // UniqueResult yields null when no row has the id and throws if several rows
                // match.
                res = (WebAssociates)criteria.UniqueResult();
                if (res == null)
                    return null;
            }
            catch (Exception exc)
            {
                string excMsg = exc.Message;
                throw;
            }
            finally
    		{
    		}
            return res;
        }
        /// <summary>
        /// Il record viene ricaricato dalla sessione solo se non è già in memoria
        /// </summary>
        public WebAssociates Get(int pWebAssociateID)
        {
            WebAssociates res = null;
        	try
    		{
                // Session.Get consults the session's loaded entities before querying, unlike
                // Fetch, which always runs a criteria query; a missing id gives null.
                res = Session.Get(typeof(WebAssociates), pWebAssociateID) as WebAssociates;
                if (res == null)
                    return null;
            }
            catch (Exception exc)
            {
                string excMsg = exc.Message;
                throw;
            }
            finally
    		{
    		}
            return res;
        }
        #endregion

        /// <summary>
        /// Returns the total number of records
        /// </summary>
        public int Count()
        {
            // Uses the same Filters as the full GetAll, so paging totals line up with the listed
            // rows.
            ICriteria crit = GetBasicCriteria();
            foreach (ICriterion criterio in Filters)
                crit.Add(criterio);
            return Count(crit);
        }

        /// <summary>
        /// Returns the total number of records
        /// </summary>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The projection is cleared after counting so the criteria returns entities again if
            // it is listed later.
            pCriteria.SetProjection(Projections.RowCount());
            int count = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return count;
        }
        #region GetAll
        public WebAssociatesCollection GetAll()
        {
            // Lists every row the Filters allow, without SQL, sorting or paging.
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        public ICriteria GetBasicCriteria()
        {
            // The root alias "WebAssociates" is what property paths in criteria conditions refer
            // to.
            ICriteria crit = Session.CreateCriteria(typeof(WebAssociates), "WebAssociates");
            if (crit == null) throw new Exception("Failed to create criteria for WebAssociates");
            return crit;
        }

        public WebAssociatesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // NHibernate fills the collection in place through its IList interface; the collection
            // is given this factory.
            WebAssociatesCollection resCollection = new WebAssociatesCollection(this);
            pCriteria.List((IList)resCollection);
            return resCollection;
        }

        public WebAssociatesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public WebAssociatesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // The null criteria routes to the four-argument overload and on to a fresh basic
            // criteria.
            return GetAll(null, pSortExpression, pFirstResult, pMaxResult);
        }

        public WebAssociatesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public WebAssociatesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A missing criteria is replaced by a new unrestricted one before the other options
            // are applied.
            if (pCriteria == null) pCriteria = GetBasicCriteria();
            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The SQL text is added as-is as an extra restriction.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }
                // The Filters are added to the given criteria object, which retains them after the
                // call.
                foreach (ICriterion criterio in Filters)
	            	pCriteria.Add(criterio);
                //Ordinamento
                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }
                if (pFirstResult != null)
                {
                    pCriteria.SetFirstResult((int)pFirstResult);
                }
                else
                {
                    // Both paging values are always set, so values left on a reused criteria do
                    // not carry over; -1 is passed when no maximum is given.
                    pCriteria.SetFirstResult(0);
                }
                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults((int)pMaxResult);
                }
                else
                {
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception exc)
            {
                string excMsg = exc.Message;
                throw;
            }
            finally
            {
            }
            
            // Runs the configured criteria through the one-argument overload.
            return GetAll(pCriteria);
        }

        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
            CriteriaImpl criteria = pCriteria as CriteriaImpl;
            // Only CriteriaImpl provides IterateSubcriteria, which dotted sort paths need to reach
            // joined aliases.
            if (criteria == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // Example: "Email, Owner.Name DESC" orders the root by Email ascending, then the
            // subcriteria aliased "Owner" by Name descending.
            string[] appliedSorters = pSortExpression.Split(',');

            for (int i = 0; i < appliedSorters.Length; i++)
            {
                string sorter = appliedSorters[i].Trim();

                // Case-sensitive, and only a trailing " DESC" with its leading space counts.
                bool desc = sorter.EndsWith(" DESC");

                string[] path = sorter.Split('.');
                string property = path[path.Length - 1].Trim();
                // Drops the five characters of " DESC" from the last segment, leaving "Name" from
                // "Name DESC".
                if (desc) property = property.Substring(0, property.Length - 5);

                if (path.Length < 2)
                {
                    // A plain property orders the root; the second Order argument means ascending
                    // when true.
                    pCriteria.AddOrder(new Order(property, !desc));
                }
                else
                {
                    // The alias is every segment but the last; the order is added to each
                    // subcriteria with that exact alias and is silently skipped when none has it.
                    string alias = CnvPath(path);
                    foreach (ICriteria subcriteria in criteria.IterateSubcriteria())
                    {
                        if (subcriteria.Alias== alias)
                        {
                            subcriteria.AddOrder(new Order(property, !desc));
                        }
                    }
                }
            }
        }

        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string res = String.Empty;
            // For ["x","y","z"] this builds "x.y"; a single-segment path yields an empty string.
            for(int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) res += ".";
                res += pPath[i];
            }
            return res;
        }
        #endregion

        #region Utility methods
        public void ReAttach(WebAssociates pWebAssociates)
        {
            if (pWebAssociates == null) throw new ArgumentNullException("pWebAssociates");
        	try
    		{
                // Reattaches a detached instance to the current session with no database lock or
                // version check.
                Session.Lock(pWebAssociates, LockMode.None);
            }
            catch (Exception exc)
            {
                string excMsg = exc.Message;
                throw;
            }
            finally
    		{
    		}
        }
        #endregion Utility methods
        #region Persistence methods
        public void Insert(WebAssociates pWebAssociates)
        {
            if (pWebAssociates == null) throw new ArgumentNullException("pWebAssociates");
            try
            {
                // In SessionFactory scope this call begins, commits and closes on its own; in
                // other scopes it may join an open transaction and leave it open.
                BeginTransaction(false);
                Session.Save(pWebAssociates);
                Commit(false);
            }
            catch (Exception exc)
            {
                // Rolls back the tracked transaction, then rethrows the same exception;
                // CloseSession(false) still runs in finally.
                RollBack();
                string excMsg = exc.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        public void Insert(IEnumerable<WebAssociates> pListWebAssociates)
        {
            if (pListWebAssociates == null) throw new ArgumentNullException("pListWebAssociates");
            try
            {
                BeginTransaction(false);
                // Every item is saved within one transaction, so one failure undoes the whole
                // batch.
                foreach (WebAssociates item in pListWebAssociates)
                {
                    Session.Save(item);
                }
                Commit(false);
            }
            catch (Exception exc)
            {
                RollBack();
                string excMsg = exc.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        public void Save(WebAssociates pWebAssociates)
        {
            if (pWebAssociates == null) throw new ArgumentNullException("pWebAssociates");
            try
            {
                BeginTransaction(false);
                // Update marks the instance as persistent and modified, so it is written as an
                // update of its existing row.
                Session.Update(pWebAssociates);
                Commit(false);
            }
            catch (Exception exc)
            {
                RollBack();
                string excMsg = exc.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        public void Delete(WebAssociates pWebAssociates)
        {
            if (pWebAssociates == null) throw new ArgumentNullException("pWebAssociates");
            try
            {
                BeginTransaction(false);
                Session.Delete(pWebAssociates);
                Commit(false);
            }
            catch (Exception exc)
            {
                // A failed delete rolls back and rethrows; the session close in finally still
                // runs.
                RollBack();
                string excMsg = exc.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
            
        }

        public void Delete(IEnumerable<WebAssociates> pListWebAssociates)
        {
            if (pListWebAssociates == null) throw new ArgumentNullException("pListWebAssociates");
            try
            {
                BeginTransaction(false);
                foreach (WebAssociates item in pListWebAssociates)
                {
                    // All deletes share one transaction and commit or roll back together.
                    Session.Delete(item);
                }
                Commit(false);
            }
            catch (Exception exc)
            {
                RollBack();
                string excMsg = exc.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        public void Delete(int pWebAssociateID)
        {
            // Loads the entity by id through a criteria query; a missing id throws rather than
            // deleting nothing.
            WebAssociates res = Fetch(pWebAssociateID);
            if (res == null) throw new Exception("Object not found , could not delete");
            Delete(res);
        }

        public WebAssociates Dummy(WebAssociates pWebAssociates)
        {
            if (pWebAssociates == null) throw new ArgumentNullException("pWebAssociates");
            // Returns the given instance unchanged once it is known to be non-null.
            return pWebAssociates;
        }
        #endregion Persistence methods

        #region Filters
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                // Only a different list instance replaces the filters; it is used by reference,
                // not copied.
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }
        #endregion
    }
}
