/*
 * Reads and writes AssociateTypes entities through NHibernate for a data-bound caller. Reads build
 * criteria from the current Session and can add the shared Filters, a raw SQL fragment, sorting
 * and paging. The rows go into an AssociateTypesCollection that keeps a reference back to this
 * factory. Every write follows one pattern: BeginTransaction(false), the session call,
 * Commit(false), RollBack on error, then CloseSession(false). Outside FactoryScope each write
 * begins, commits and closes on its own. In FactoryScope, writes share _lastTransaction until the
 * caller calls Commit() and CloseSession(true).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    [DataObject]
    public class AssociateTypesFactory
    {
        #region fields

        /// <summary>
        /// Holds the transaction from the most recent BeginTransaction call, and
        /// GetCurrentTransaction returns it. Commit, rollback and close clear it when they act. In
        /// FactoryScope it stays set between writes, so later writes reuse it.
        /// </summary>
        private ITransaction _lastTransaction;
        /// <summary>
        /// Defaults to SessionScope.SessionFactory, so a factory built with the parameterless
        /// constructor commits and closes after every write.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        #endregion

        #region properties

        private List<ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// Criteria added to queries built by Count() and by the five-argument GetAll, along with
        /// every overload that forwards to it. Fetch, Get, Count(ICriteria) and GetAll(ICriteria)
        /// ignore them. Setting this to null makes those queries throw when they enumerate it.
        /// </summary>
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }
        /// <summary>
        /// Asks SessionFactory for a session on every access instead of caching one, so each use
        /// within a method calls GetSession again.
        /// </summary>
        public ISession Session
        {
            get { return SessionFactory.GetSession(); }
        }
        #endregion

        #region methods

        public AssociateTypesFactory()
        {
        }

        public AssociateTypesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// Only a scope other than SessionFactory is checked, and then only if a transaction is
        /// still held; an active one is reported through tracing from the finalizer thread.
        /// </summary>
        ~AssociateTypesFactory()
        {
            if (_sessionScope != SessionScope.SessionFactory && _lastTransaction != null)
            {
                if (_lastTransaction.IsActive)
                    System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                _lastTransaction = null;
            }
        }

        /// <summary>
        /// Starts a new transaction unless three things hold together: the scope is FactoryScope,
        /// the call is not forced, and a transaction is already held. In that case the held one is
        /// reused. Example: in FactoryScope the first Insert begins a transaction and a following
        /// Save keeps it.
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            if (!(_sessionScope == SessionScope.FactoryScope && !pForce && _lastTransaction != null))
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        /// <summary>
        /// Forced, so it begins a new transaction and replaces the held reference in every scope.
        /// </summary>
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// Does nothing when no transaction is held. A transaction already rolled back is only
        /// dropped, so RollBackTransaction is not called for it again. Unlike commit and close,
        /// this is not gated by scope, so a failing write also rolls back a shared FactoryScope
        /// transaction.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null) return;
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }

            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// The if governs the whole try/finally. In FactoryScope without force nothing runs, not
        /// even the clearing of _lastTransaction, so the transaction stays open for the next write.
        /// Otherwise _lastTransaction is cleared even if the commit throws.
        /// </summary>
        private void Commit(bool pForce)
        {
            if (!(_sessionScope == SessionScope.FactoryScope && !pForce))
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
        /// Forced, so it commits in every scope; in FactoryScope this is how the transaction left
        /// open by the writes gets ended.
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Unforced calls are skipped in FactoryScope so the session outlives individual writes;
        /// pass true to close it there. Closing also drops the held transaction reference.
        /// </summary>
        public void CloseSession(bool pForce)
        {
            if (!(_sessionScope == SessionScope.FactoryScope && !pForce))
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }

        /// <summary>
        /// Right-pads the key with spaces to 12 characters, so "AB" becomes "AB" followed by ten
        /// spaces; longer codes pass unchanged. Queries on Code without Filters. UniqueResult gives
        /// null when no row matches and throws when more than one does.
        /// </summary>
        public AssociateTypes Fetch( String pCode)
        {
            if (String.IsNullOrEmpty(pCode )) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
            pCode = pCode.PadRight(12 , ' ');
            AssociateTypes lAssociateTypes = null;

            try
            {
                ICriteria lCriteria = GetBasicCriteria();
                lCriteria.Add(Restrictions.Eq("Code", pCode));
                lAssociateTypes = (AssociateTypes)lCriteria.UniqueResult();

                if (lAssociateTypes == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                String lErrMsg = e.Message;
                // throw; rethrows the original exception with its stack trace intact.
                throw;
            }
            finally
            {
            }
            return lAssociateTypes;
        }

        /// <summary>
        /// Pads the key the same way as Fetch but loads by identifier with Session.Get instead of a
        /// query, so no Filters apply. The as-cast yields null when nothing is found.
        /// </summary>
        public AssociateTypes Get(String  pCode)
        {
            if (String.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
            pCode = pCode.PadRight(12, ' ');
            AssociateTypes lAssociateTypes = null;

            try
            {
                lAssociateTypes = Session.Get(typeof(AssociateTypes), pCode) as AssociateTypes;

                if (lAssociateTypes == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                String lErrMsg = e.Message;
                throw;
            }
            finally
            {
            }
            return lAssociateTypes;
        }

        /// <summary>
        /// Counts the rows of fresh basic criteria narrowed by Filters.
        /// </summary>
        public int Count()
        {
            ICriteria lCriteria = GetBasicCriteria();
            foreach (ICriterion lCriterion in Filters)
                lCriteria.Add(lCriterion);
            return Count(lCriteria);
        }

        /// <summary>
        /// Sets a row-count projection, reads the single int, then removes the projection so the
        /// same criteria can go on to list entities. The passed criteria is changed in place.
        /// </summary>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            pCriteria.SetProjection(Projections.RowCount());
            int lReturn = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

            return lReturn;
        }

        /// <summary>
        /// No criteria, SQL, sort or paging is given, so this returns every row that passes
        /// Filters.
        /// </summary>
        public AssociateTypesCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Each call creates new criteria rooted at AssociateTypes with the alias "AssociateTypes",
        /// from whatever session Session returns at that moment.
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            ICriteria lReturn = Session.CreateCriteria(typeof(AssociateTypes), "AssociateTypes");
            if (lReturn == null) throw new Exception("Failed to create criteria for AssociateTypes");
            return lReturn;
        }

        /// <summary>
        /// Lists the criteria exactly as given, without Filters or paging, into a collection that
        /// is handed this factory.
        /// </summary>
        public AssociateTypesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)  throw new ArgumentNullException("pCriteria");

            AssociateTypesCollection lCollection = new AssociateTypesCollection(this);
            pCriteria.List(lCollection);
            return lCollection;
        }

        public AssociateTypesCollection GetAll(ICriteria pCriteria, String pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public AssociateTypesCollection GetAll(String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public AssociateTypesCollection GetAll(ICriteria pCriteria, String pSortExpression, int?
            pFirstResult, int?  pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Builds onto the given criteria in place, or onto new basic criteria when it is null.
        /// Adds the SQL fragment as a restriction, then Filters, then sorting and paging. Paging is
        /// always set, defaulting to first row 0 and max -1, which overwrites values left from an
        /// earlier use of the same criteria. Passing the same criteria twice adds the SQL and
        /// Filters twice.
        /// </summary>
        public AssociateTypesCollection GetAll(ICriteria pCriteria, String pSQLExpression, String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null) pCriteria = GetBasicCriteria();

            try
            {
                if (!String.IsNullOrEmpty(pSQLExpression))
                {
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }

                foreach (ICriterion lCriterion in Filters)
                {
                    pCriteria.Add(lCriterion);
                }

                if (!String.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }

                if (pFirstResult != null)
                {
                    pCriteria.SetFirstResult((int)pFirstResult);
                }
                else
                {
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
            catch (Exception e)
            {
                String lErrMsg = e.Message;
                throw;
            }
            finally
            {
            }
            return GetAll(pCriteria);
        }

        /// <summary>
        /// Splits the expression on commas. A part ending in an uppercase " DESC" sorts descending
        /// and any other part ascending. A part without dots orders the root criteria. A dotted
        /// part orders every subcriteria whose alias equals the path before the last dot. Example:
        /// "Code, Parent.Name DESC" orders the root by Code ascending and subcriteria "Parent" by
        /// Name descending. If no subcriteria has alias "Parent", that part adds no order.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, String pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if  (String.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
            
            // The cast is needed because IterateSubcriteria is available only on CriteriaImpl.
            NHibernate.Impl.CriteriaImpl lCriteria = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (lCriteria == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            foreach (string lSortExp in pSortExpression.Split(','))
            {
                bool lDescending = lSortExp.Trim().EndsWith(" DESC");
                String[] lMembers = lSortExp.Split('.');
                String lProperty = lMembers[lMembers.Length - 1].Trim();
                if (lDescending)
                {
                    // Strips the five characters of " DESC" from the trimmed last member, so "Name
                    // DESC" becomes "Name".
                    lProperty = lProperty.Substring(0, lProperty.Length - 5);
                }
                if (lMembers.Length < 2)
                {
                    pCriteria.AddOrder(new Order(lProperty, !lDescending));
                }
                else
                {
                    String lPath = CnvPath(lMembers).Trim();
                    foreach( ICriteria lSubCriteria in lCriteria.IterateSubcriteria())
                    {
                        if (lSubCriteria.Alias == lPath)
                        {
                            lSubCriteria.AddOrder(new Order(lProperty, !lDescending));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins every element except the last with dots: ["a", "b", "c"] gives "a.b", and a single
        /// element gives an empty string.
        /// </summary>
        private String CnvPath(String[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");

            String lReturn = String.Empty;
            for (int m = 0; m < pPath.Length - 1; m++)
            {
                if (m > 0) lReturn += ".";
                lReturn += pPath[m];
            }
            return lReturn;
        }


        /// <summary>
        /// Lock with LockMode.None associates a detached entity with the current session without
        /// taking a database lock. No transaction step is involved.
        /// </summary>
        public void ReAttach(AssociateTypes pAssociateTypes)
        {
            if (pAssociateTypes == null)  throw new ArgumentNullException("pAssociateTypes");

            try
            {
                Session.Lock(pAssociateTypes, LockMode.None);
            }
            catch (Exception e)
            {
                string lErrMsg = e.Message;
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Save treats the entity as new. Outside FactoryScope the insert is committed and the
        /// session closed before returning; in FactoryScope it joins the shared transaction.
        /// </summary>
        public void Insert(AssociateTypes pAssociateTypes)
        {
            if (pAssociateTypes == null)  throw new ArgumentNullException("pAssociateTypes");

            try
            {
                BeginTransaction(false);
                Session.Save(pAssociateTypes);
                Commit(false);
            }
            catch (Exception e)
            {
                // Rolls back before rethrowing; the finally block then still calls CloseSession,
                // subject to scope.
                RollBack();
                string lErrMsg = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Saves every entity in one transaction, so an exception on any of them rolls back all
        /// saves made in it. An empty sequence still begins a transaction, and outside FactoryScope
        /// commits it.
        /// </summary>
        public void Insert(IEnumerable<AssociateTypes> pListAssociateTypes)
        {
            if (pListAssociateTypes == null) throw new ArgumentNullException("pListAssociateTypes");

            try
            {
                BeginTransaction(false);
                foreach (AssociateTypes lAssociateTypes in pListAssociateTypes)
                {
                    Session.Save(lAssociateTypes);
                }
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string lErrMsg = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Uses Update rather than Save, which handles the entity as an existing row; new entities
        /// go through Insert.
        /// </summary>
        public void Save(AssociateTypes pAssociateTypes)
        {
            if (pAssociateTypes == null)  throw new ArgumentNullException("pAssociateTypes");

            try
            {
                BeginTransaction(false);
                Session.Update(pAssociateTypes);
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string lErrMsg = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Same begin, commit, rollback and close sequence as Insert, with Session.Delete as the
        /// write.
        /// </summary>
        public void Delete(AssociateTypes pAssociateTypes)
        {
            if (pAssociateTypes == null)  throw new ArgumentNullException("pAssociateTypes");

            try
            {
                BeginTransaction(false);
                Session.Delete(pAssociateTypes);
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string lErrMsg = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes every entity in one transaction, so a failure on any of them rolls back the
        /// deletes before it.
        /// </summary>
        public void Delete(IEnumerable<AssociateTypes> pListAssociateTypes)
        {
            if (pListAssociateTypes == null) throw new ArgumentNullException("pListAssociateTypes");

            try
            {
                BeginTransaction(false);
                foreach (AssociateTypes lAssociateTypes in pListAssociateTypes)
                {
                    Session.Delete(lAssociateTypes);
                }
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string lErrMsg = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Looks the row up through Fetch, so the code is padded the same way and a null or empty
        /// code throws ArgumentException. A missing row throws before any transaction begins.
        /// </summary>
        public void Delete(String pCode)
        {
            AssociateTypes lFetched = Fetch(pCode);
            if (lFetched == null) throw new Exception("Object not found , could not delete");

            Delete(lFetched);
        }

        /// <summary>
        /// Returns the argument unchanged after the null check; no session or transaction is
        /// touched.
        /// </summary>
        public AssociateTypes Dummy(AssociateTypes pAssociateTypes)
        {
            if ( pAssociateTypes == null)  throw new ArgumentNullException("pAssociateTypes");

            return  pAssociateTypes;
        }
        #endregion
    }
}
