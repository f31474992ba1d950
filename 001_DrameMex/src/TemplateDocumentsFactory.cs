/*
 * Wraps NHibernate data access for TemplateDocuments entities. Reads build an ICriteria from the
 * Session property, optionally add the shared Filters list, a sort and paging, and fill a
 * TemplateDocumentsCollection that is tied back to this factory. Writes follow a begin, act and
 * commit sequence, roll back on failure and close the session in finally. The SessionScope chosen
 * at construction decides who owns the transaction. With SessionScope.SessionFactory each write
 * commits and closes on its own; any other scope leaves the transaction open in _lastTransaction,
 * so the caller can group several writes and then call Commit() and CloseSession(true).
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
    /// DataObject(true) marks the class for design-time data-source binding tools such as
    /// ObjectDataSource.
    /// </summary>
    [DataObject(true)] 
    public class TemplateDocumentsFactory 
    {

        #region " CTOR, FINALIZER "
        /// <summary>
        /// Leaves _sessionScope at its field default, SessionScope.SessionFactory, so each write
        /// runs in its own transaction that is committed and then closed.
        /// </summary>
        public TemplateDocumentsFactory()
        {
        }

        /// <summary>
        /// With any scope other than SessionScope.SessionFactory, the non-forced Commit and
        /// CloseSession calls inside Insert, Save and Delete return early, so pending work stays
        /// open until the caller commits.
        /// </summary>
        public TemplateDocumentsFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// Writes a trace message on the finalizer thread if a caller-scoped transaction was left active.
        /// </summary>
        ~TemplateDocumentsFactory()
        {
            // Only caller-scoped factories can hold a transaction between calls, because in
            // SessionFactory scope every write ends by clearing _lastTransaction through Commit or
            // RollBack.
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
        /// The default SessionFactory scope means this factory owns each transaction; the
        /// constructor that takes a scope overrides it.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        /// <summary>
        /// Holds the transaction returned by SessionFactory.BeginTransaction. It is set back to
        /// null after a commit, a rollback or CloseSession, and GetCurrentTransaction exposes it.
        /// </summary>
        private ITransaction _lastTransaction;
        /// <summary>
        /// Count() and the five-argument GetAll append these criteria to every query they run; the
        /// one-argument GetAll and Count(ICriteria) never read this list.
        /// </summary>
        private List<ICriterion> _filters = new List<ICriterion>();
        #endregion

        #region " Protected Methods "
        private void BeginTransaction(bool pForce)
        {
            // A transaction is started when the factory owns transactions, when the call is
            // forced, or when none is held yet. In caller scope, a second Insert finds
            // _lastTransaction set and joins the existing transaction instead of starting another.
            if (((this._sessionScope == SessionScope.SessionFactory) || pForce)
            || (this._lastTransaction == null))
            {
                this._lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        private void BeginTransaction()
        {
            // Forcing starts a new transaction regardless of scope or of one already being held.
            BeginTransaction(true);
        }

        private void RollBack()
        {
            // A null field means nothing was begun or the transaction has already ended, so there
            // is nothing to undo.
            if (this._lastTransaction == null)
                return;

            // A transaction that was already rolled back is only forgotten, so
            // SessionFactory.RollBackTransaction is not called a second time.
            if (this._lastTransaction.WasRolledBack)
                { this._lastTransaction = null; return; }

            SessionFactory.RollBackTransaction();
            this._lastTransaction = null;
        }

        private void Commit(bool pForce)
        {
            // In caller scope only the public Commit() passes pForce as true, so writes stay
            // pending until the caller commits.
            if ((this._sessionScope != SessionScope.SessionFactory) && (!pForce))
                return;

            try
            {
                // _lastTransaction is cleared in finally even when the commit throws, so the
                // RollBack in a write's catch block then finds null and returns without calling
                // SessionFactory.RollBackTransaction.
                SessionFactory.CommitTransaction();
            }
            finally
            {
                _lastTransaction = null;
            }
        }

        #endregion

        #region " Public methods "

        public void Commit()
        {
            // Commits through SessionFactory whatever the scope is; a caller-scoped factory uses
            // this to end the transaction its writes joined.
            Commit(true);
        }

        public ITransaction GetCurrentTransaction()
        {
            // Returns null when no write has begun a transaction, or after it was committed,
            // rolled back or its session closed.
            return _lastTransaction;
        }

        public void CloseSession(bool pForce)
        {
            // Writes call this with false, so a caller-scoped factory keeps its session open; pass
            // true to close it.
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
                // Only a different list reference is stored. If null is assigned, Count() and the
                // five-argument GetAll throw when they enumerate the filters.
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }

        #endregion

        #region " Generated Methods "

		public TemplateDocuments Fetch(string pCode)
		{
			TemplateDocuments ret;
			
			if (string.IsNullOrEmpty(pCode))
				throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
			// Keys are right-padded with spaces to 10 characters before the comparison, so "AB"
			// becomes "AB" followed by eight spaces. PadRight never shortens a string, so a longer
			// key is used as given.
			pCode = pCode.PadRight(10, ' ');
			

			ret = null;

			try
			{
				ICriteria ICObj = GetBasicCriteria();
				ICObj.Add(Restrictions.Eq("Code", pCode));
				// UniqueResult returns null when no row matches and throws when more than one
				// does. Filters are not applied here.
				ret = (TemplateDocuments)ICObj.UniqueResult();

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

		public TemplateDocuments Get(string pCode)
		{
			TemplateDocuments ret;
			
			if (string.IsNullOrEmpty(pCode))
				throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
			pCode = pCode.PadRight(10, ' ');
			

			ret = null;

			try
			{
				// Loads by identifier through ISession.Get instead of a criteria query, so the
				// padded key must equal the mapped identifier value; a missing row yields null.
				ret = this.Session.Get(typeof(TemplateDocuments), pCode) as TemplateDocuments;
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

        public TemplateDocumentsCollection GetByKeyClass(string pDocclass, string pCode)
        {
            ICriteria ICObj = GetBasicCriteria();
            // Both parts are padded as in Fetch, to 3 and 10 characters, and a null argument
            // throws NullReferenceException from PadRight. The one-argument GetAll is used, so
            // Filters and paging are not applied.
            pDocclass = pDocclass.PadRight(3, ' ');
            ICObj.Add(Restrictions.Eq("Docclass", pDocclass));
            pCode = pCode.PadRight(10, ' ');
            ICObj.Add(Restrictions.Eq("Code", pCode));
            return GetAll(ICObj);
        }

        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion crit in this.Filters)
                criteria.Add(crit);
            return Count(criteria);
        }

        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            // The row-count projection reduces the query to one integer, so 42 matching rows
            // return 42. The projection is cleared afterwards so the same criteria can still list
            // entities.
            pCriteria.SetProjection(Projections.RowCount());
            int retCount = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            
            return retCount;
        }

        public TemplateDocumentsCollection GetAll()
        {
            // Runs with no sort or SQL and with default paging (first row 0, no maximum), but the
            // Filters are still applied.
            return GetAll(GetBasicCriteria(), (string)null, (string)null, (int?)null, (int?)null);
        }

        public ICriteria GetBasicCriteria()
        {
            // Each call opens a new criteria on the current session with the root alias
            // "TemplateDocuments", which restrictions and sort paths can refer to.
            ICriteria ICObj = Session.CreateCriteria(typeof(TemplateDocuments), "TemplateDocuments");
            if (ICObj == null)
                throw new Exception("Failed to create criteria for TemplateDocuments");
            
            return ICObj;
        }

        public TemplateDocumentsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            // The collection receives this factory, and ICriteria.List fills it in place as an
            // IList.
            TemplateDocumentsCollection retList = new TemplateDocumentsCollection(this);
            
            pCriteria.List(retList);
            
            return retList;
        }

        public TemplateDocumentsCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, (string)null, pSortExpression, (int?)null, (int?)null);
        }

        public TemplateDocumentsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll((ICriteria)null, (string)null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateDocumentsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, (string)null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateDocumentsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria is replaced by a fresh one, so the overload taking only sort and
            // paging arguments queries all rows.
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The raw SQL fragment is added unchanged as a restriction and is combined
                    // with any Filters.
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }

                // Filters are added to the criteria object that was passed in, so that object
                // keeps them after this call returns.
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
                    // When no value is given, paging is reset to row 0 and -1, NHibernate's
                    // no-limit value, which clears any paging left on a reused criteria.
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

            // Hands off to the one-argument overload, which only lists the criteria configured
            // above.
            return GetAll(pCriteria);
        }


        /// <summary>
        /// This method is protected virtual so a subclass can replace how sort expressions are
        /// parsed.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");

            if (string.IsNullOrEmpty(pSortExpression))
                throw new ArgumentNullException("pSortExpression");

            // Sub-criteria can only be enumerated on CriteriaImpl, so any other ICriteria
            // implementation is rejected.
            NHibernate.Impl.CriteriaImpl implCriteria = pCriteria as NHibernate.Impl.CriteriaImpl;

            if (implCriteria == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");

            string[] sortExpressions = pSortExpression.Split(',');

            foreach (string sortElement in sortExpressions)
            {
                // Each comma-separated element is trimmed. The suffix test is case-sensitive and
                // expects one space, so "Code desc" is not treated as descending.
                bool isDescending = sortElement.Trim().EndsWith(" DESC");
                string[] parts = sortElement.Trim().Split('.');

                // For "Owner.Name DESC" the parts are "Owner" and "Name DESC"; removing the suffix
                // leaves the property "Name", and the path becomes "Owner".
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

                    // The order is added to every sub-criteria whose alias equals the path; if
                    // none matches, that element adds no ordering.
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

        /// <summary>
        /// Joins all segments except the last with dots, so {"a","b","c"} gives "a.b" and a
        /// one-element array gives an empty string.
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null)
                throw new ArgumentNullException("pPath");

            string retStr = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0)
                    retStr += ".";
                retStr += pPath[i];
            }
            return retStr;
        }

        public void ReAttach(TemplateDocuments pTemplateDocuments)
        {
            if (pTemplateDocuments == null)
                throw new ArgumentNullException("pTemplateDocuments");

            try
            {
                // LockMode.None reassociates a detached entity with the current session without a
                // version check or a database lock.
                Session.Lock(pTemplateDocuments, LockMode.None);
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

        public void Insert(TemplateDocuments pTemplateDocuments)
        {
            if (pTemplateDocuments == null)
                throw new ArgumentNullException("pTemplateDocuments");

            try
            {
                // In caller scope this joins an open transaction, and the Commit(false) and
                // CloseSession(false) that follow return early.
                BeginTransaction(false);
                Session.Save(pTemplateDocuments);
                Commit(false);
            }
            catch (Exception ex)
            {
                // A rollback is attempted before rethrowing; the finally block then closes the
                // session when this factory owns it.
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        public void Insert(IEnumerable<TemplateDocuments> pListTemplateDocuments)
        {
            if (pListTemplateDocuments == null)
				throw new ArgumentNullException("pListTemplateDocuments");

			try
			{
				// Every entity is saved in one transaction, so a failure on any item triggers
				// RollBack for the whole transaction. An empty sequence still begins and commits a
				// transaction.
				BeginTransaction(false);
				foreach (TemplateDocuments pTemplateDocuments in pListTemplateDocuments)
				{
					Session.Save(pTemplateDocuments);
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

        public void Save(TemplateDocuments pTemplateDocuments)
        {
            if (pTemplateDocuments == null)
                throw new ArgumentNullException("pTemplateDocuments");

            try
            {
                BeginTransaction(false);
                // ISession.Update associates the given instance with the session as persistent and
                // schedules an update; new rows go through Insert.
                Session.Update(pTemplateDocuments);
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

        public void Delete(TemplateDocuments pTemplateDocuments)
        {
            if (pTemplateDocuments == null)
                throw new ArgumentNullException("pTemplateDocuments");

            try
            {
                BeginTransaction(false);
                Session.Delete(pTemplateDocuments);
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

        public void Delete(IEnumerable<TemplateDocuments> pListTemplateDocuments)
        {
            if (pListTemplateDocuments == null)
				throw new ArgumentNullException("pListTemplateDocuments");

			try
			{
				BeginTransaction(false);
				// Deletes share one transaction, so an exception from any item rolls back the
				// whole batch before it is rethrown.
				foreach (TemplateDocuments pTemplateDocuments in pListTemplateDocuments)
				{
					Session.Delete(pTemplateDocuments);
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

        public void Delete(string pCode)
        {
            // Fetch pads the key and throws on a null or empty key. A missing row becomes an
            // exception rather than a silent no-op, and a found entity goes through the
            // transactional Delete.
            TemplateDocuments cachedObject = Fetch(pCode);
            
            if (cachedObject == null)
                throw new Exception("Object not found , could not delete");
            
            Delete(cachedObject);
        }

        public TemplateDocuments Dummy(TemplateDocuments pTemplateDocuments)
        {
            if (pTemplateDocuments == null)
                throw new ArgumentNullException("pTemplateDocuments");
            // Returns the argument unchanged after the null check; it opens no session and runs no
            // query.
            return pTemplateDocuments;
        }

        public ISession Session 
        {
            // Every access asks SessionFactory.GetSession for the session, so the queries and
            // writes here share whatever session it hands out.
            get { return SessionFactory.GetSession(); }
        }
        #endregion

    }
}
