/*
 * Provides NHibernate data access for TemplateCopyAssociates records keyed by plan code and
 * associate type: fetch by key, count, list with filters, raw SQL, sorting and paging, and insert,
 * update and delete. Every write goes through the private BeginTransaction, Commit, RollBack and
 * CloseSession helpers, which check the session scope. In PerOperation scope each write commits
 * and closes the session itself. In any other scope, including the default SessionFactory, writes
 * share one open transaction that the caller must end with Commit(). _lastTransaction holds that
 * pending transaction between calls, and the finalizer reports one left active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;
using NHibernate.SqlCommand;

namespace DrameMex {
    /// <summary>
    /// DataObjectAttribute lets design-time data source tools list this class as a data object; it
    /// does not affect the queries.
    /// </summary>
    [System.ComponentModel.DataObject]
    public class TemplateCopyAssociatesFactory 
    {
        /// <summary>
        /// The transaction this instance began and has not yet committed or rolled back, or null
        /// when none is pending; BeginTransaction, Commit, RollBack and CloseSession all read or
        /// clear it.
        /// </summary>
        private NHibernate.ITransaction _lastTransaction;

        /// <summary>
        /// Criteria that Count() and the five-argument GetAll append to every query; the setter
        /// stores the list by reference, so later changes to the list also reach those queries.
        /// </summary>
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                if (_filters != value)
                    _filters = value;
            }
        }

        /// <summary>
        /// Each use calls SessionFactory.GetSession() again, so the session used is whatever that
        /// call returns at that moment.
        /// </summary>
        public ISession Session
        {
            get { return SessionFactory.GetSession(); }
        }

        /// <summary>
        /// TemplateCopyAssociates Constructor
        /// </summary>
        public TemplateCopyAssociatesFactory()
        {
        }

        /// <summary>
        /// TemplateCopyAssociates Constructor
        /// </summary>
        public TemplateCopyAssociatesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// TemplateCopyAssociates Destructor
        /// </summary>
        ~TemplateCopyAssociatesFactory()
        {
            // Only non-SessionFactory scopes are checked. A transaction still active when the
            // object is finalized is reported as a trace message, and one already finished is dropped.
            if (_sessionScope != SessionScope.SessionFactory)
                if (_lastTransaction != null)
                    if (_lastTransaction.IsActive)
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    else
                        _lastTransaction = null;
        }

        /// <summary>
        /// Starts a new transaction when the scope is PerOperation, when pForce is true, or when
        /// none is pending. Otherwise the pending one is reused; for example, the default
        /// SessionFactory scope with pForce false and an open transaction starts nothing.
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            if (!(_sessionScope != SessionScope.PerOperation && !pForce) || (_lastTransaction == null))
                _lastTransaction = SessionFactory.BeginTransaction();
        }

        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// Does nothing when no transaction is pending, so it can run from any catch block, even
        /// one reached before BeginTransaction succeeded.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null)
                return;

            // A transaction that was already rolled back is not rolled back a second time. Its
            // reference is cleared, so BeginTransaction(false) in a non-PerTransaction scope starts
            // a new one.
            if (_lastTransaction.WasRolledBack)
                { _lastTransaction = null; return; }

            // The rollback goes through SessionFactory rather than _lastTransaction, so it ends
            // whatever transaction SessionFactory currently holds, including work from earlier
            // calls in a shared scope.
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// Commits only in PerOperation scope or when forced; otherwise the write stays in the open
        /// transaction. The reference is cleared in finally, so a failed commit still leaves no
        /// pending transaction here.
        /// </summary>
        private void Commit(bool pForce)
        {
            if (!(_sessionScope != SessionScope.PerOperation && !pForce))
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    _lastTransaction = null;
                }
        }

        /// <summary>
        /// Public Method to call when scope is application
        /// </summary>
        public void Commit()
        {
            // Forcing the commit makes it happen in any scope; this is how callers end the shared
            // transaction that non-PerOperation writes leave open.
            Commit(true);
        }

        /// <summary>
        /// Returns null when nothing is pending, including right after any commit, rollback or
        /// forced close.
        /// </summary>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Uses the same scope test as Commit(bool); pass true to close the session and forget the
        /// pending transaction in any scope.
        /// </summary>
        public void CloseSession(bool pForce)
        {
            if (!(_sessionScope != SessionScope.PerOperation && !pForce))
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }

        #region Fetch

        /// <summary>
        /// Defaults to SessionFactory scope, where writes neither commit nor close the session on
        /// their own.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private List<ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// Fetch method
        /// </summary>
        /// <param name="pPlanCode">A string containing characters</param>
        /// <param name="pAssociateType">A string containing characters</param>
        /// <returns></returns>
        public TemplateCopyAssociates Fetch(string pPlanCode, string pAssociateType)
        {
            // Both key parts are required; empty strings are rejected the same way as null.
            if (String.IsNullOrEmpty(pPlanCode)) throw new ArgumentException("Argument Name:pPlanCode. Primary Key Column must have a value (different from null or empty)");
            // The key is right-padded with spaces to 3 characters, so "AB" is compared as "AB "
            // against the stored value; longer values are passed on unchanged.
            pPlanCode = pPlanCode.PadRight(3, ' ');
            if (String.IsNullOrEmpty(pAssociateType)) throw new ArgumentException("Argument Name:pAssociateType. Primary Key Column must have a value (different from null or empty)");
            // The associate type is padded the same way, to 12 characters.
            pAssociateType = pAssociateType.PadRight(12, ' ');


            TemplateCopyAssociates record = null;

            try
            {
                ICriteria unitCriteria = GetBasicCriteria();
                unitCriteria.Add(Restrictions.Eq("PlanCode", pPlanCode));
                unitCriteria.Add(Restrictions.Eq("AssociateType", pAssociateType));
                // UniqueResult returns null when no row matches and throws when more than one
                // does.
                record = (TemplateCopyAssociates)unitCriteria.UniqueResult();
                if (record == null) return null;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            return record;
        }

        /// <summary>
        /// Fetch method
        /// </summary>
        /// <param name="pVirtualKey">A string containing characters</param>
        /// <returns></returns>
        public TemplateCopyAssociates FetchVirtual(string pVirtualKey)
        {
            // The virtual key is the two primary key parts joined by '^', for example
            // "ABC^MANAGER", which becomes Fetch("ABC", "MANAGER").
            if (String.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");
            string[] keys = pVirtualKey.Split(new[] { '^' });
            // "ABC" (one part) and "A^B^C" (three parts) are both rejected here; "^X" passes this
            // check but then fails in Fetch because its plan code is empty.
            if (keys.Length != 2) throw new Exception("The virtual key format does not match the number of expected key values");
            string arg0 = keys[0];
            string arg1 = keys[1];
            return Fetch(arg0, arg1);
        }

        #endregion

        #region GetAll

        /// <summary>
        /// Count all
        /// </summary>
        /// <returns>Int</returns>
        public int Count()
        {
            // Starts from a fresh criteria so that only the Filters list limits the count.
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion l_criterion in Filters)
                criteria.Add(l_criterion);
            return Count(criteria);
        }

        /// <summary>
        /// Count based on additionnal filters
        /// </summary>
        /// <param name="pCriteria">ICriteria</param>
        /// <returns>Int</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            // The row-count projection makes the query return one integer instead of entities.
            pCriteria.SetProjection(Projections.RowCount());
            int totalRowCount = pCriteria.UniqueResult<int>();
            // Clearing the projection afterwards lets the caller reuse the same criteria to list
            // entities.
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return totalRowCount;
        }

        /// <summary>
        /// Fetches all 
        /// </summary>
        /// <returns>TemplateCopyAssociatesCollection</returns>
        public TemplateCopyAssociatesCollection GetAll()
        {
            // Lists every row that the Filters list allows, with no sorting or paging.
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Get a simple criteria for TemplateCopyAssociates objects
        /// </summary>
        /// <returns></returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria unitCriteria = Session.CreateCriteria(typeof(TemplateCopyAssociates), "TemplateCopyAssociates");
            if (unitCriteria == null)
                throw new Exception("Failed to create criteria for TemplateCopyAssociates");
            return unitCriteria;
        }

        /// <summary>
        /// Runs the criteria as given, adding neither Filters nor paging, and fills a collection
        /// bound to this factory.
        /// </summary>
        public TemplateCopyAssociatesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            TemplateCopyAssociatesCollection unit = new TemplateCopyAssociatesCollection(this);
            pCriteria.List(unit);
            return unit;
        }

        /// <summary>
        /// Fetches all matching the criteria, sorted
        /// </summary>
        /// <returns>TemplateCopyAssociatesCollection</returns>
        public TemplateCopyAssociatesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public TemplateCopyAssociatesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateCopyAssociatesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// All the other GetAll overloads end here. A null criteria is replaced by
        /// GetBasicCriteria(). Raw SQL, Filters, sorting and paging are then added to the criteria
        /// in that order before it is listed.
        /// </summary>
        public TemplateCopyAssociatesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The SQL text is added as a WHERE fragment exactly as given, with no
                    // parameters.
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }

                // Filters are added on every call, so passing the same criteria twice adds them
                // twice.
                foreach (ICriterion l_criterion in Filters)
                {
                    pCriteria.Add(l_criterion);
                }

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
                    // A null start row resets the criteria to row 0, so paging left from an
                    // earlier use of the same criteria does not carry over.
                    pCriteria.SetFirstResult(0);
                }
                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults((int)pMaxResult);
                }
                else
                {

                    // -1 is NHibernate's no-value setting for maximum results, so all rows from
                    // the start row onward are returned.
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                throw;
            }

            return GetAll(pCriteria);
        }

        /// <summary>
        /// Takes a comma-separated list such as "Name, Plan.Owner.Name DESC". A part with no dot is
        /// ordered on the root criteria; a dotted part is ordered on the subcriteria whose alias
        /// matches its path.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");


            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            // IterateSubcriteria is only available on CriteriaImpl, so other ICriteria
            // implementations are rejected.
            if (criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            string[] sortExpressions = pSortExpression.Split(',');
            for (int i = 0; i < sortExpressions.Length; i++)
            {
                string currentSortExpression = sortExpressions[i].Trim();
                // Only the exact uppercase suffix " DESC" marks descending order; anything else
                // sorts ascending.
                bool desc = currentSortExpression.EndsWith(" DESC");
                string[] sortExpression = currentSortExpression.Split('.');
                // The field is the text after the last dot; for "Plan.Owner.Name DESC" that is
                // "Name DESC", and removing the 5-character suffix leaves "Name".
                string sortField = sortExpression[sortExpression.Length - 1].Trim();
                if (desc)
                {
                    sortField = sortField.Substring(0, sortField.Length - 5);
                }

                if (sortExpression.Length < 2)
                {
                    // The second Order argument means ascending, hence !desc.
                    pCriteria.AddOrder(new Order(sortField, !desc));
                }
                else
                {
                    // For "Plan.Owner.Name" the alias path is "Plan.Owner".
                    string cSortExpression = CnvPath(sortExpression);

                    // Every subcriteria with that exact alias gets the order; if none matches,
                    // that sort part is dropped without an error.
                    foreach (ICriteria criteria in criteriaImpl.IterateSubcriteria())
                    {
                        if (criteria.Alias == cSortExpression)
                        {
                            criteria.AddOrder(new Order(sortField, !desc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins every element except the last with dots: ["a","b","c"] gives "a.b", and a single
        /// element gives an empty string.
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");

            string rPath = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) rPath += ".";
                rPath += pPath[i];
            }
            return rPath;
        }

        #endregion

        #region Helper methods

        public void ReAttach(TemplateCopyAssociates pTemplateCopyAssociates)
        {
            if (pTemplateCopyAssociates == null) throw new ArgumentNullException("pTemplateCopyAssociates");
            try
            {
                // LockMode.None attaches a detached object to the session without a version check
                // or a database lock.
                Session.Lock(pTemplateCopyAssociates, LockMode.None);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                throw;
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// In PerOperation scope the row is committed and the session closed before this returns.
        /// In other scopes the save waits in the shared transaction until Commit() is called.
        /// </summary>
        public void Insert(TemplateCopyAssociates pTemplateCopyAssociates)
        {
            if (pTemplateCopyAssociates == null) throw new ArgumentNullException("pTemplateCopyAssociates");
            try
            {
                BeginTransaction(false);
                Session.Save(pTemplateCopyAssociates);
                Commit(false);
            }
            catch (Exception ex)
            {
                // On failure the pending transaction is rolled back; in a shared scope this also
                // undoes earlier uncommitted writes before the exception is rethrown.
                RollBack();
                string message = ex.Message;
                throw;
            }
            finally
            {
                // Runs on success and on failure, but only closes the session in PerOperation
                // scope.
                CloseSession(false);
            }
        }

        /// <summary>
        /// Insert a list of items
        /// </summary>
        /// <param name="pListTemplateCopyAssociates"></param>
        public void Insert(IEnumerable<TemplateCopyAssociates> pListTemplateCopyAssociates)
        {
            // All items are saved in one transaction, so a failure on any item rolls back the
            // items saved before it.
            if (pListTemplateCopyAssociates == null) throw new ArgumentNullException("pListTemplateCopyAssociates");
            try
            {
                BeginTransaction(false);
                foreach (TemplateCopyAssociates item in pListTemplateCopyAssociates)
                {
                    Session.Save(item);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMsg = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        #endregion

        #region Save

        public void Save(TemplateCopyAssociates pTemplateCopyAssociates)
        {
            if (pTemplateCopyAssociates == null) throw new ArgumentNullException("pTemplateCopyAssociates");
            try
            {
                BeginTransaction(false);
                // Update rather than Save: this attaches an existing, possibly detached, object
                // and schedules an UPDATE; new objects go through Insert.
                Session.Update(pTemplateCopyAssociates);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMsg = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        #endregion

        #region Delete

        public void Delete(TemplateCopyAssociates pTemplateCopyAssociates)
        {
            if (pTemplateCopyAssociates == null) throw new ArgumentNullException("pTemplateCopyAssociates");
            try
            {
                BeginTransaction(false);
                Session.Delete(pTemplateCopyAssociates);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMsg = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);

            }
        }

        /// <summary>
        /// Like the list Insert, all deletions share one transaction and are committed or rolled
        /// back together.
        /// </summary>
        public void Delete(IEnumerable<TemplateCopyAssociates> pListTemplateCopyAssociates)
        {
            if (pListTemplateCopyAssociates == null) throw new ArgumentNullException("pListTemplateCopyAssociates");
            try
            {
                BeginTransaction(false);
                foreach (TemplateCopyAssociates item in pListTemplateCopyAssociates)
                {
                    Session.Delete(item);
                }

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMsg = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        public void Delete(string pPlanCode, string pAssociateType)
        {
            // Fetch pads and checks the keys and reads the row before the delete begins its
            // transaction.
            TemplateCopyAssociates criteria = Fetch(pPlanCode, pAssociateType);
            if (criteria == null) throw new Exception("Object not found , could not delete");
            Delete(criteria);
        }

        #endregion

        /// <summary>
        /// Returns its argument unchanged after rejecting null.
        /// </summary>
        public TemplateCopyAssociates Dummy(TemplateCopyAssociates pTemplateCopyAssociates)
        {
            if (pTemplateCopyAssociates == null) throw new ArgumentNullException("pTemplateCopyAssociates");
            return pTemplateCopyAssociates;
        }
    }
}
