/*
 * Provides NHibernate data access for TemplateNextActions rows, which are keyed by an Action and
 * Nextaction pair. Queries start from GetBasicCriteria on the Session property. The five-argument
 * GetAll adds the shared Filters, optional raw SQL, a sort and paging, then fills a
 * TemplateNextActionsCollection that keeps a reference to this factory. A composite key can also
 * arrive as one caret-separated string through FetchVirtual. Each write begins a transaction,
 * makes the session call, commits and closes the session in finally; with a scope other than
 * SessionScope.SessionFactory, the commit and close are left to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    /// <summary>
    /// The DataObject attribute lets design-time tools list this class as a data source for
    /// binding.
    /// </summary>
    [DataObject(true)] 
    public class TemplateNextActionsFactory 
    {

        #region " CTOR, FINALIZER "
        /// <summary>
        /// Keeps the SessionScope.SessionFactory default, in which every write is committed and its
        /// session closed before the method returns.
        /// </summary>
        public TemplateNextActionsFactory()
        {
        }

        /// <summary>
        /// Any other scope lets several writes share one transaction, held in _lastTransaction
        /// until the caller invokes Commit() and CloseSession(true).
        /// </summary>
        public TemplateNextActionsFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// Writes a trace message during finalization if a caller-scoped transaction is still active,
        /// which surfaces on the finalizer thread rather than at the call site.
        /// </summary>
        ~TemplateNextActionsFactory()
        {
            // A factory in SessionFactory scope never keeps a transaction between calls, so only
            // caller scope is checked; an inactive transaction is simply dropped.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    if (_lastTransaction.IsActive)
                    {
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    }
                    else
                    {
                        _lastTransaction = null;
                    }
                }
            }
        }
        #endregion

        
        #region "  Private members  "
        /// <summary>
        /// With this default the write methods commit and close themselves; the scoped constructor
        /// replaces it.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        /// <summary>
        /// Set by BeginTransaction and reset to null by Commit, RollBack and CloseSession;
        /// GetCurrentTransaction returns it.
        /// </summary>
        private ITransaction _lastTransaction;
        /// <summary>
        /// Appended by Count() and the five-argument GetAll to each query they build; Fetch,
        /// GetByKeyAction2 and the one-argument GetAll ignore it.
        /// </summary>
        private List<ICriterion> _filters = new List<ICriterion>();
        #endregion

        #region " Protected Methods "
        private void BeginTransaction(bool pForce)
        {
            // In caller scope, Insert followed by Save on the same factory uses one transaction.
            // The second call sees _lastTransaction is non-null, and neither pForce nor
            // SessionFactory scope holds, so no new transaction is begun.
            if (((this._sessionScope == SessionScope.SessionFactory) || pForce)
            || (this._lastTransaction == null))
            {
                this._lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        private void BeginTransaction()
        {
            // Same as BeginTransaction(true): a transaction is begun even when one is already
            // held.
            BeginTransaction(true);
        }

        private void RollBack()
        {
            // Nothing was begun or the transaction was already ended, so there is nothing to roll
            // back.
            if (this._lastTransaction == null)
                return;

            // An already rolled-back transaction is only dropped, so
            // SessionFactory.RollBackTransaction is not called twice.
            if (this._lastTransaction.WasRolledBack)
                { this._lastTransaction = null; return; }

            SessionFactory.RollBackTransaction();
            this._lastTransaction = null;
        }

        private void Commit(bool pForce)
        {
            // Writes pass false, so in caller scope they leave the work pending; only the public
            // Commit() forces it through.
            if ((this._sessionScope != SessionScope.SessionFactory) && (!pForce))
                return;

            try
            {
                SessionFactory.CommitTransaction();
            }
            finally
            {
                // Clearing in finally means that when the commit fails, the write's catch block
                // reaches RollBack with null and returns immediately.
                _lastTransaction = null;
            }
        }

        #endregion

        #region " Public methods "

        public void Commit()
        {
            // Commits regardless of scope; a caller-scoped factory uses this to end a transaction
            // that several writes joined.
            Commit(true);
        }

        public ITransaction GetCurrentTransaction()
        {
            // Null once a commit, rollback or session close has run, or before any write.
            return _lastTransaction;
        }

        public void CloseSession(bool pForce)
        {
            // Writes call this with false, so only a forced call closes the session of a
            // caller-scoped factory.
            if ((_sessionScope != SessionScope.SessionFactory) && (!pForce))
                return;

            SessionFactory.CloseSession();
            _lastTransaction = null;
        }

        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                // Only a new reference is stored; a null list makes later enumeration in Count()
                // and the five-argument GetAll throw.
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }

        #endregion

        #region " Generated Methods "

        public TemplateNextActions Fetch(string pAction, string pNextaction)
        {
            TemplateNextActions ret;

            if (string.IsNullOrEmpty(pAction))
                throw new ArgumentException("Argument Name:pAction. Primary Key Column must have a value (different from null or empty)");
            // Both key parts are checked for null or empty and right-padded to 15 characters
            // before comparison, so "SEND" becomes "SEND" followed by eleven spaces.
            pAction = pAction.PadRight(15, ' ');
            
            if (string.IsNullOrEmpty(pNextaction))
                throw new ArgumentException("Argument Name:pNextaction. Primary Key Column must have a value (different from null or empty)");
            pNextaction = pNextaction.PadRight(15, ' ');
            
            ret = null;

            try
            {
				ICriteria ICObj = GetBasicCriteria();
				ICObj.Add(Restrictions.Eq("Action", pAction));
				ICObj.Add(Restrictions.Eq("Nextaction", pNextaction));
				// Both padded key parts must match. No row gives null, and more than one row makes
				// UniqueResult throw. Filters are not applied.
				ret = (TemplateNextActions)ICObj.UniqueResult();

                if (ret == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {

            }

            return ret;
        }

        public TemplateNextActionsCollection GetByKeyAction2(string pAction)
        {
            ICriteria ICObj = GetBasicCriteria();

            // A null pAction throws NullReferenceException from PadRight. The one-argument GetAll
            // means Filters, sorting and paging do not apply, so every row for that action is
            // returned.
            pAction = pAction.PadRight(15, ' ');
            ICObj.Add(Restrictions.Eq("Action", pAction));
            return GetAll(ICObj);
        }

        
		public TemplateNextActions FetchVirtual(string pVirtualKey)
		{
			if (string.IsNullOrEmpty(pVirtualKey))
				throw new ArgumentNullException("pVirtualKey");
				
			// The key is split on '^', so "SEND^CLOSE" yields Action "SEND" and Nextaction
			// "CLOSE". "A^B^C" has three parts and throws, while "A^" passes this check but Fetch
			// then rejects the empty Nextaction.
			string[] vKeys = pVirtualKey.Split('^');
			
			if (vKeys.Length != 2)
				throw new Exception("The virtual key format does not match the number of expected key values");
			
			string Action = vKeys[0];
			string Nextaction = vKeys[1];
			
			return Fetch(Action, Nextaction);
		}

        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion crit in this.Filters)
                criteria.Add(crit);
            // The Filters are added before counting, so the total matches what the five-argument
            // GetAll returns without paging.
            return Count(criteria);
        }

        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            // RowCount makes the query return one integer, and removing the projection afterwards
            // lets the same criteria list entities again.
            pCriteria.SetProjection(Projections.RowCount());
            int retCount = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            
            return retCount;
        }

        public TemplateNextActionsCollection GetAll()
        {
            // A fresh criteria with no sort and no row limit, though the Filters still apply.
            return GetAll(GetBasicCriteria(), (string)null, (string)null, (int?)null, (int?)null);
        }

        public ICriteria GetBasicCriteria()
        {
            // The root alias "TemplateNextActions" is what callers' restrictions and root-level
            // sort expressions refer to; each call creates a new criteria on the current session.
            ICriteria ICObj = Session.CreateCriteria(typeof(TemplateNextActions), "TemplateNextActions");
            if (ICObj == null)
                throw new Exception("Failed to create criteria for TemplateNextActions");
            
            return ICObj;
        }

        public TemplateNextActionsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            // ICriteria.List fills the collection in place; the collection is handed this factory.
            TemplateNextActionsCollection retList = new TemplateNextActionsCollection(this);
            
            pCriteria.List(retList);
            
            return retList;
        }

        public TemplateNextActionsCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, (string)null, pSortExpression, (int?)null, (int?)null);
        }

        public TemplateNextActionsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll((ICriteria)null, (string)null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateNextActionsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, (string)null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateNextActionsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // Without a criteria the query starts from all rows.
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The SQL fragment goes into the WHERE clause as given, alongside any other
                    // restrictions.
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }

                // The passed criteria object itself gains the Filters, so they remain on it after
                // the call.
                foreach (ICriterion crit in this.Filters)
                {
                    pCriteria.Add(crit);
                }

                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }

                if (pFirstResult.HasValue)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    // Defaults of row 0 and -1 (no limit in NHibernate) override paging that a
                    // reused criteria may still carry.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult.HasValue)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch(Exception ex)
            {
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
            }

            // Listing happens in the one-argument overload once everything above is configured.
            return GetAll(pCriteria);
        }


        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            if (string.IsNullOrEmpty(pSortExpression))
                throw new ArgumentNullException("pSortExpression");

            // IterateSubcriteria exists only on CriteriaImpl, so other ICriteria implementations
            // cannot be sorted here.
            NHibernate.Impl.CriteriaImpl implCriteria = pCriteria as NHibernate.Impl.CriteriaImpl;

            if (implCriteria == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");

            string[] sortExpressions = pSortExpression.Split(',');

            foreach (string sortElement in sortExpressions)
            {
                // Descending is recognised only by an uppercase " DESC" suffix after trimming.
                bool isDescending = sortElement.Trim().EndsWith(" DESC");
                string[] parts = sortElement.Trim().Split('.');

                // For "Next.Code DESC" the last part "Code DESC" loses the suffix and becomes
                // "Code", and the path passed to CnvPath gives "Next".
                string propName = parts[parts.Length - 1].Trim();

                if (isDescending)
                {
                    propName = propName.Substring(0, propName.Length - " DESC".Length);
                }

                // Sorting for root Alias is simple
                if (parts.Length < 2)
                {
                    pCriteria.AddOrder(new Order(propName, !isDescending));
                }
                else
                {
                    // Otherwise we should find the needed subcriteria
                    string path = CnvPath(parts);

                    // Every sub-criteria whose alias equals the path gets the order; an unmatched
                    // path adds no ordering.
                    foreach (NHibernate.ICriteria subCriteria in implCriteria.IterateSubcriteria())
                    {
                        if (subCriteria.Alias == path)
                        {
                            subCriteria.AddOrder(new Order(propName, !isDescending));
                        }
                    }
                }
            }
        }

        private string CnvPath(string[] pPath)
        {
            if (pPath == null)
                throw new ArgumentNullException("pPath");

            string retStr = string.Empty;
            // All segments but the last are joined with dots, so {"x","y","Name"} yields "x.y".
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0)
                    retStr += ".";
                retStr += pPath[i];
            }
            return retStr;
        }

        public void ReAttach(TemplateNextActions pTemplateNextActions)
        {
            if (pTemplateNextActions == null)
                throw new ArgumentNullException("pTemplateNextActions");

            try
            {
                // LockMode.None reattaches the detached instance to the current session without
                // issuing a lock.
                Session.Lock(pTemplateNextActions, LockMode.None);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {

            }
        }

        public void Insert(TemplateNextActions pTemplateNextActions)
        {
            if (pTemplateNextActions == null)
                throw new ArgumentNullException("pTemplateNextActions");

            try
            {
                // Rollback on failure and session close in finally both respect the scope rules,
                // so only a factory-owned session is closed.
                BeginTransaction(false);
                Session.Save(pTemplateNextActions);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        public void Insert(IEnumerable<TemplateNextActions> pListTemplateNextActions)
        {
            if (pListTemplateNextActions == null)
				throw new ArgumentNullException("pListTemplateNextActions");

			try
			{
				// All items share one transaction, so a failing item rolls back the whole batch
				// before the exception is rethrown.
				BeginTransaction(false);
				foreach (TemplateNextActions pTemplateNextActions in pListTemplateNextActions)
				{
					Session.Save(pTemplateNextActions);
				}
				Commit(false);
			}
			catch(Exception ex)
			{
				RollBack();
				string errorMessage = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
        }

        public void Save(TemplateNextActions pTemplateNextActions)
        {
            if (pTemplateNextActions == null)
                throw new ArgumentNullException("pTemplateNextActions");

            try
            {
                BeginTransaction(false);
                // ISession.Update treats the instance as existing and schedules an update when the
                // transaction commits.
                Session.Update(pTemplateNextActions);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        public void Delete(TemplateNextActions pTemplateNextActions)
        {
            if (pTemplateNextActions == null)
                throw new ArgumentNullException("pTemplateNextActions");

            try
            {
                BeginTransaction(false);
                // The delete is scheduled in the session and committed here only when the factory
                // owns the transaction.
                Session.Delete(pTemplateNextActions);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {

                CloseSession(false);
            }
        }

        public void Delete(IEnumerable<TemplateNextActions> pListTemplateNextActions)
        {
            if (pListTemplateNextActions == null)
				throw new ArgumentNullException("pListTemplateNextActions");

			try
			{
				// One transaction covers every item; an empty sequence still begins and commits
				// one.
				BeginTransaction(false);
				foreach (TemplateNextActions pTemplateNextActions in pListTemplateNextActions)
				{
					Session.Delete(pTemplateNextActions);
				}
				Commit(false);
			}
			catch(Exception ex)
			{
                RollBack();
				string errorMessage = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
        }

        public void Delete(string pAction, string pNextaction)
        {
            // The lookup pads and validates both key parts, and a missing row raises an exception
            // instead of doing nothing.
            TemplateNextActions cachedObject = Fetch(pAction, pNextaction);
            
            if (cachedObject == null)
                throw new Exception("Object not found , could not delete");
            
            Delete(cachedObject);
        }

        public TemplateNextActions Dummy(TemplateNextActions pTemplateNextActions)
        {
            if (pTemplateNextActions == null)
                throw new ArgumentNullException("pTemplateNextActions");
            // Returns the same instance after the null check, without touching a session.
            return pTemplateNextActions;
        }

        public ISession Session 
        {
            // Each read of this property calls SessionFactory.GetSession, which supplies the
            // session used by every query and write in this class.
            get { return SessionFactory.GetSession(); }
        }
        #endregion

    }
}
