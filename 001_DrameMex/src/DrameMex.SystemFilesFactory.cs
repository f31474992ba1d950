using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    /// <summary>
    /// Data access for SystemFiles rows through the shared SessionFactory session. With
    /// SessionScope.PerOperation each write commits and closes the session itself; with any other
    /// scope, writes join one transaction that the caller must end with Commit() and
    /// CloseSession(true).
    /// </summary>
    [System.ComponentModel.DataObject]
    public class SystemFilesFactory
    {
        // #region Attributes
        private SessionScope _sessionScope = SessionScope.SessionFactory;

        private ITransaction _lastTransaction;
        // #endregion

        // #region Properties
        private List<ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// Every criterion in this list is added to each query built by the five-argument GetAll,
        /// and by Count, so a filter set once narrows every later listing from this instance.
        /// Fetch and Get do not read it.
        /// </summary>
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set { if (_filters != value) _filters = value; }
        }

        /// <summary>
        /// Each read goes back to SessionFactory, so after CloseSession the next access gets
        /// whatever session SessionFactory hands out then, not a cached one.
        /// </summary>
        public ISession Session
        {
            get
            {
                return SessionFactory.GetSession();
            }
        }
        // #endregion

        // #region Constructors
        /// <summary>
        /// ctr
        /// </summary>
        public SystemFilesFactory()
        {
        }

        /// <summary>
        /// ctr(SessionScope)
        /// </summary>
        /// <param name="pSessionScope">
        /// Determines if it will share the session.
        /// e.g. SessionFactory (default), Transaction.
        /// </param>
        public SystemFilesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }
        // #endregion

        // #region Destructors
        /// <summary>
        /// dtr
        /// </summary>
        ~SystemFilesFactory()
        {
            // Only non-default scopes are checked, because under SessionFactory scope a
            // transaction left open is expected to be ended by the caller. An exception thrown
            // from a finalizer runs on the finalizer thread and takes down the process, so an
            // active transaction that is never ended is only reported as a trace message.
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
        // #endregion

        // #region Control Methods
        private void BeginTransaction(bool pForce)
        {
            // Under Transaction scope, or when forced, a new transaction is started every time.
            // Otherwise one is started only if none is held, so a run of writes under a shared
            // scope joins the first transaction.
            if (_sessionScope == SessionScope.PerOperation || pForce || _lastTransaction == null)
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
            if (_lastTransaction == null)
            {
                return;
            }
            // A transaction that was already rolled back is left alone so that a second rollback
            // is not attempted. The reference is then cleared, so the next write begins a fresh
            // transaction.
            if (_lastTransaction.WasRolledBack)
            {
                _lastTransaction = null;
                return;
            }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// Without pForce, a shared-scope write leaves its work uncommitted so the caller can batch
        /// several writes. Only Transaction scope commits per call.
        /// </summary>
        private void Commit(bool pForce)
        {
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even when the commit throws, so the next write
                    // begins a fresh transaction instead of reusing a failed one.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Public entry that always commits, whatever the scope. This is how a caller using a
        /// shared scope ends the batch.
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <param name="pForce">
        /// False will close session only with SessionScope = Transaction
        /// </param>
        public void CloseSession(bool pForce)
        {
            // Clearing the transaction here matters because it was bound to the session that has
            // just been closed.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }
        // #endregion

        /// <summary>
        /// pName : Column Name Primary Key.
        /// </summary>
        /// <param name="pName">Column Name Primary Key</param>
        /// <returns>
        /// Retrun casted type. Null instead.
        /// </returns>
        public SystemFiles Fetch(string pName)
        {
            SystemFiles retVal = null;

            try
            {
                if (string.IsNullOrEmpty(pName))
                    throw new ArgumentException("Argument Name:pName. Primary Key Column must have a value (different from null or empty)");
                // Keys are stored padded to the column width, so a lookup must pad too. For
                // example "ABC" becomes "ABC" followed by 27 spaces, 30 characters in all. A value
                // longer than 30 characters is passed on unchanged.
                pName = pName.PadRight(30, ' ');

                ICriteria criteria = GetBasicCriteria();
                // Goes through a criteria query rather than Session.Get, so this always hits the
                // database. UniqueResult throws if more than one row matches.
                criteria.Add(Restrictions.Eq("Name", pName));
                retVal = (SystemFiles) criteria.UniqueResult();
                if (retVal == null)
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
            return retVal;
        }

        /// <summary>
        /// pName : Column Name Primary Key.
        /// </summary>
        /// <param name="pName">Column Name Primary Key</param>
        /// <returns>
        /// Retrun casted type. Null instead.
        /// </returns>
        public SystemFiles Get(string pName)
        {
            SystemFiles retVal = null;

            try
            {
                if (string.IsNullOrEmpty(pName))
                    throw new ArgumentException("Argument Name:pName. Primary Key Column must have a value (different from null or empty)");
                pName = pName.PadRight(30, ' ');

                // Session.Get may answer from the session cache without a query, unlike Fetch. It
                // needs the same 30-character padding so that the identifier matches the one that
                // is cached.
                retVal = Session.Get(typeof(SystemFiles), pName) as SystemFiles;
                if (retVal == null)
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
            return retVal;
        }

        /// <summary>
        /// pPrefix : Column Prefix Index using IX_Prefix.
        /// </summary>
        /// <param name="pPrefix">Column Prefix Index using IX_Prefix</param>
        /// <returns>
        /// Retrun casted type. Null instead.
        /// </returns>
        public SystemFiles FetchByIX_Prefix(string pPrefix)
        {
            SystemFiles retVal = null;

            try
            {
                if (string.IsNullOrEmpty(pPrefix))
                    throw new ArgumentException("Argument Name:pPrefix. Primary Key Column must have a value (different from null or empty)");
                // Prefix values are padded to 5 characters to match the stored width. For example
                // "AB" becomes "AB" followed by three spaces.
                pPrefix = pPrefix.PadRight(5, ' ');

                ICriteria criteria = GetBasicCriteria();
                criteria.Add(Restrictions.Eq("Prefix", pPrefix));
                retVal = (SystemFiles) criteria.UniqueResult();
                if (retVal == null)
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
            return retVal;
        }
        /// <summary>
        /// Counts all using GetBasicCriteria()
        /// </summary>
        /// <returns>Number of SystemFiles</returns>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion filter in Filters)
                criteria.Add(filter);
            return Count(criteria);
        }

        /// <summary>
        /// Counts all using the specified criteria
        /// </summary>
        /// <param name="pCriteria">Criteria to be applied count count query</param>
        /// <returns>Number of SystemFiless</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The row-count projection is removed again after use, so the same criteria can then
            // be passed to GetAll and list whole entities.
            pCriteria.SetProjection(Projections.RowCount());
            int retVal = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return retVal;
        }
        /// <summary>
        /// Retrieves all SystemFiles Objects.
        /// </summary>
        /// <returns>
        /// Returns a SystemFilesCollection
        /// </returns>
        public SystemFilesCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Creates a criteria for the SystemFiles
        /// </summary>
        /// <returns>
        /// An nhibernate criteria with alias SystemFiles
        /// </returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria retVal = Session.CreateCriteria(typeof(SystemFiles), "SystemFiles");

            if (retVal == null) throw new Exception("Failed to create criteria for SystemFiles");

            return retVal;
        }
        /// <summary>
        /// Interfaces with the datasession and retrieves all records
        /// that matches the criteria given
        /// </summary>
        /// <param name="pCriteria">Nhibernate Criteria</param>
        /// <returns>SystemFilesCollection</returns>
        public SystemFilesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The collection receives this factory, so its items can be reached later through the
            // same session scope.
            SystemFilesCollection retVal = new SystemFilesCollection(this);
            pCriteria.List(retVal);

            return retVal;
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pCriteria">Criteria of the query</param>
        /// <param name="pSortExpression">Sorting expression ie.: Customer.Name</param>
        /// <returns>A collection of SystemFiles</returns>
        public SystemFilesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pSortExpression">Sorting expression ie.: Customer.Name</param>
        /// <param name="pFirstResult">First result to begin fetching sequence from database</param>
        /// <param name="pMaxResult">Max number of results to fetch</param>
        /// <returns>A collection of SystemFiles</returns>
        public SystemFilesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pSortExpression">Sorting expression ie.: Customer.Name</param>
        /// <param name="pFirstResult">First result to begin fetching sequence from database</param>
        /// <param name="pMaxResult">Max number of results to fetch</param>
        /// <returns>A collection of SystemFiles</returns>
        public SystemFilesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pSQLExpression">SQL complement to be added as an expression to the criteria</param>
        /// <param name="pSortExpression">Sorting expression ie.: Name DESC</param>
        /// <param name="pFirstResult">First result to begin fetching sequence from database</param>
        /// <param name="pMaxResult">Max number of results to fetch</param>
        /// <returns>A collection of SystemFiles</returns>
        public SystemFilesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // When pCriteria is null a new criteria is built. When one is passed in, it is changed
            // in place: the SQL, the filters, the order and the paging all stay on it after the
            // call.
            if (pCriteria == null) pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The text goes into the WHERE clause as raw SQL, without parameters.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }

                foreach (ICriterion filter in Filters)
                {
                    pCriteria.Add(filter);
                }

                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }

                if (pFirstResult != null)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    // The first result and the maximum are always reset. This clears any paging
                    // left on a criteria that is being reused. A maximum of -1 means no limit.
                    pCriteria.SetFirstResult(0);
                }
                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    pCriteria.SetMaxResults(-1);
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

            return GetAll(pCriteria);
        }

        /// <summary>
        /// The sort expression is a comma-separated list of property paths, each with an optional
        /// trailing " DESC". For example "Name DESC, Owner.Code" orders by Name descending on the
        /// root, then by Code on the subcriteria whose alias is "Owner". A path with a dot whose
        /// alias matches no subcriteria adds no order at all.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            NHibernate.Impl.CriteriaImpl crit = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (crit == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");
            string[] wholeSort = pSortExpression.Split(',');
            for (int i = 0; i < wholeSort.Length; ++i)
            {
                string sortProperty = wholeSort[i].Trim();
                // The test is case-sensitive, so "Name desc" is not read as descending.
                bool isDesc = sortProperty.EndsWith(" DESC");
                string[] propertyPath = sortProperty.Split('.');
                string property = propertyPath[propertyPath.Length - 1].Trim();
                if (isDesc)
                {
                    // Removes the 5 characters of " DESC". Because the property was trimmed first,
                    // "Name DESC" becomes "Name " and then "Name". Any space that comes out of the
                    // middle of the property name this way is kept.
                    property = property.Substring(0, property.Length - 5);
                }
                if (propertyPath.Length < 2)
                {
                    pCriteria.AddOrder(new Order(property, !isDesc));
                }
                else
                {
                    string pathSection = CnvPath(propertyPath);

                    foreach (ICriteria subCrit in crit.IterateSubcriteria())
                    {
                        if (subCrit.Alias == pathSection)
                        {
                            subCrit.AddOrder(new Order(property, !isDesc));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Joins every segment except the last with dots to form the alias. For example
        /// ["A","B","Prop"] gives "A.B".
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string retVal = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) retVal += ".";
                retVal += pPath[i];
            }
            return retVal;
        }
        /// <summary>
        /// Reassociates a transient instance with a session.
        /// </summary>
        /// <param name="pSystemFiles">The SystemFiles object</param>
        public void ReAttach(SystemFiles pSystemFiles)
        {
            if (pSystemFiles == null)
                throw new ArgumentNullException("pSystemFiles");

            try
            {
                // LockMode.None attaches the detached object to the session without touching the
                // database or taking a lock. The object must be unchanged, or the lock call fails.
                Session.Lock(pSystemFiles, LockMode.None);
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
        /// <summary>
        /// Insert a SystemFiles instance
        /// </summary>
        /// <param name="pSystemFiles">The SystemFiles entity instance to insert</param>
        public void Insert(SystemFiles pSystemFiles)
        {
            if (pSystemFiles == null) throw new ArgumentNullException("pSystemFiles");

            try
            {
                // The same pattern is used by every write: begin or join a transaction, do the
                // work, commit only under Transaction scope, roll back on any failure and rethrow,
                // then close the session only under Transaction scope.
                BeginTransaction(false);
                Session.Save(pSystemFiles);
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

        /// <summary>
        /// Inserts a list of SystemFiless
        /// </summary>
        /// <param name="pListSystemFiles">The list with SystemFiles entities instance to insert</param>
        public void Insert(IEnumerable<SystemFiles> pListSystemFiles)
        {
            if (pListSystemFiles == null) throw new ArgumentNullException("pListSystemFiles");

            try
            {
                BeginTransaction(false);
                // All entities share one transaction, so a failure on any item rolls back the
                // items saved before it. An empty list begins a transaction and, under Transaction
                // scope, commits it with nothing in it.
                foreach (SystemFiles entity in pListSystemFiles)
                    Session.Save(entity);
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

        /// <summary>
        /// Updates a SystemFiles instance
        /// </summary>
        /// <param name="pSystemFiles">The SystemFiles instance to be updated on database</param>
        public void Save(SystemFiles pSystemFiles)
        {
            if (pSystemFiles == null)
                throw new ArgumentNullException("pSystemFiles");

            try
            {
                BeginTransaction(false);
                // Update requires that no other instance with the same identifier is already held
                // by the session. An object that was never saved fails here instead of being
                // inserted.
                Session.Update(pSystemFiles);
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

        /// <summary>
        /// Delete a SystemFiles instance. You must specify previously that you
        /// are either doing cascade deletes or intelligent deletes where
        /// the dependant currency is deleted and the core object is maintained
        /// since it must be the parent part of the relationship.
        /// </summary>
        /// <param name="pSystemFiles">The instance to be deleted</param>
        public void Delete(SystemFiles pSystemFiles)
        {
            if (pSystemFiles == null)
                throw new ArgumentNullException("pSystemFiles");

            try
            {
                BeginTransaction(false);
                Session.Delete(pSystemFiles);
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

        /// <summary>
        /// Deletes a collection of SystemFiles. You must specify previously that you
        /// are either doing cascade deletes or intelligent deletes where
        /// the dependant currency is deleted and the core object is maintained
        /// since it must be the parent part of the relationship.
        /// </summary>
        /// <param name="pListSystemFiles">The collection of SystemFiless to be deleted</param>
        public void Delete(IEnumerable<SystemFiles> pListSystemFiles)
        {
            if (pListSystemFiles == null) throw new ArgumentNullException("pListSystemFiles");

            try
            {
                BeginTransaction(false);
                foreach (SystemFiles entity in pListSystemFiles)
                    Session.Delete(entity);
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

        /// <summary>
        /// pName : Column Name Primary Key
        /// </summary>
        /// <param name="pName">Column Name Primary Key</param>
        public void Delete(string pName)
        {
            // The lookup is made through Fetch, so the name gets the same padding. The lookup and
            // the delete run as two separate steps.
            SystemFiles retVal = Fetch(pName);
            if (retVal == null) throw new Exception("Object not found , could not delete");
            Delete(retVal);
        }



        /// <summary>
        /// Dummy method for running a local test
        /// </summary>
        public SystemFiles Dummy(SystemFiles pSystemFiles)
        {
            if (pSystemFiles == null) throw new ArgumentNullException("pSystemFiles");

            return pSystemFiles;
        }
    }
}
