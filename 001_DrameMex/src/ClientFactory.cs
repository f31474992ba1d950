using System;
using System.ComponentModel;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Impl;
using NHibernate.Criterion;
using System.Linq;

namespace DrameMex
{
    /// <summary>
    /// Data-access factory for Client rows. The session and transaction rules are the same as for
    /// ContactCategoriesFactory: the default SessionFactory scope defers commits until Commit() is
    /// called.
    /// </summary>
    [DataObject]
    public class ClientFactory
    {
        /// <summary>
        /// Only the FactoryManaged scope commits and closes the session inside each write.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        /// <summary>
        /// Null means no transaction is held. The write methods use this to decide whether to open
        /// a new transaction or join the held one.
        /// </summary>
        private ITransaction _lastTransaction = null;
        private List<ICriterion> _filters = new List<ICriterion>();

        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                // Only the reference is compared. A null value makes the next filtered GetAll
                // throw.
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }

        public ISession Session
        {
            // The session is obtained from the shared SessionFactory on each access and is not
            // cached.
            get { return SessionFactory.GetSession(); }
        }

        #region Ctors

        public ClientFactory()
        {
        }

        public ClientFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Ensures that we can't have a half finished transaction. If the _lastTransaction 
        /// member is not null and the transaction is still active, a trace message is written.
        /// </summary>
        ~ClientFactory()
        {
            // This check is skipped in the default scope, where transactions stay open between
            // calls.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    // This runs on the finalizer thread, not in any caller's try block, so it only traces.
                    if (_lastTransaction.IsActive)
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    else
                        _lastTransaction = null;
                }

            }
        }

        #endregion 

        #region Private Functions

        /// <summary>
        /// Begins a transaction on the underlying session.
        /// </summary>
        /// <param name="pForce">
        /// If set to <b>true</b>, this call will always create a new transaction. Even if the factory was not instantiated with the SessionScope.PerOperation
        /// In any other case, the current transaction <b>must</b> be committed or rolled back.
        /// </param>
        private void BeginTransaction(bool pForce)
        {
            // A held transaction is reused only in the default scope with pForce false.
            if ((_sessionScope == SessionScope.PerOperation || pForce) || _lastTransaction == null)
                _lastTransaction = SessionFactory.BeginTransaction();
        }

        /// <summary>
        /// Begins a transaction on the underlying session.
        /// </summary>
        private void BeginTransaction()
        {
            // This always opens a new transaction and discards the held reference.
            BeginTransaction(true);
        }

        /// <summary>
        /// Roll backs the current transaction, if there is one.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null) return;
            // An already rolled-back transaction is skipped, and the field is left unchanged.
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();

            _lastTransaction = null;
        }

        /// <summary>
        /// Commits the current transaction, flushing all changes to the database.
        /// </summary>
        /// <param name="pForce">
        /// If set to <b>true</b>, this call will always commit the transaction. Even if the factory was not instantiated with the SessionScope.PerOperation 
        /// In any other case this call may be ignored to be later handled explicitly.
        /// </param>
        private void Commit(bool pForce)
        {
            // Commit(false) does nothing outside the FactoryManaged scope.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even when the commit throws, so a later RollBack
                    // does nothing.
                    _lastTransaction = null;
                }

            }
        }

        #endregion

        #region Public FacadeMethods
        /// <summary>
        /// Commits the current transaction, flushing all changes to the database.
        /// </summary>
        public void Commit()
        {
            // This commits regardless of scope. It is needed to persist writes made in the default
            // scope.
            Commit(true);
        }

        /// <summary>
        /// Retrieves the current transaction
        /// </summary>
        /// <returns>The ITransaction object</returns>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Closes the underlying NHibernate.ISession.
        /// </summary>
        /// <param name="pForce">
        /// If set to <see langword="true"/>, this call will always attempt to close the underlying session. Otherwise
        /// the session will be closed only when in fatory managed scope.
        /// </param>
        public void CloseSession(bool pForce)
        {
            // The write methods pass false, so they close the session only in the FactoryManaged
            // scope.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }
        #endregion

        #region Fetch
        /// <summary>
        /// Fetches the specified records.
        /// </summary> 
        /// <returns>a entity instance, or null if not found</returns>
        public Client Fetch(
            string pClcode)
        {

            Client item = null;
            // Null or empty throws. The key is then right-padded with spaces to 6 characters, for
            // example "42" becomes "42    ". A longer key is left as is and matches no row.
            if (string.IsNullOrEmpty(pClcode)) throw new ArgumentException("Argument Name:pClcode. Primary Key Column must have a value (different from null or empty)");
            pClcode = pClcode.PadRight(6, ' ');

            try
            {
                ICriteria criteria = GetBasicCriteria();
                criteria.Add(Restrictions.Eq("Clcode", pClcode));
                // This returns null when no row matches and throws if more than one matches.
                item = (Client)criteria.UniqueResult();
                if (item == null) return null;
            }
            catch (Exception ex)
            {
                String error = ex.Message;
                throw;
            }
            finally
            {
            }

            return item;
        }

        

        #endregion

        #region Get

        /// <summary>
        /// Returns an instance of Client with the given key value(s), if no record was found it returns null.
        /// </summary>
        public Client Get(
            string pClcode)
        {
            if (string.IsNullOrEmpty(pClcode)) throw new ArgumentException("Argument Name:pClcode. Primary Key Column must have a value (different from null or empty)");
            // The key is padded the same way as in Fetch, so both methods find the same row for
            // the same input.
            pClcode = pClcode.PadRight(6, ' ');
            Client item = null;

            try
            {
                // Session.Get looks the row up by identifier and returns null when it is missing.
                // Unlike Fetch, it can return an instance the session already holds.
                item = Session.Get(typeof(Client), pClcode) as Client;
                if (item == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                String error = ex.Message;
                throw;
            }
            finally
            {
            }
            return item;
        }

        #endregion


        /// <summary>
        /// Performs a count on the current criteria. You use this to count records based on
        /// a set criteria.
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            // The Filters are added, so the count matches GetAll.
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion filter in Filters)
                criteria.Add(filter);
            return Count(criteria);
        }

        /// <summary>
        /// Performs a count on the current criteria. You use this to count records based on
        /// a set criteria.
        /// </summary>
        /// <param name="pCriteria">An NHibernate ICriteria instance.</param>
        /// <returns></returns>
        public int Count(ICriteria pCriteria)
        {
            /* Validate params
			   ------------------------------------- */
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            /* Get the count and restore the criteria
			   ------------------------------------- */
            pCriteria.SetProjection(Projections.RowCount());
            // The row-count projection returns a single integer.
            int _counter = pCriteria.UniqueResult<int>();
            // The projection is cleared so the criteria can list entities again.
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

            return _counter;
        }


        /// <summary>
        /// Fetches all records as a collection.
        /// Be careful as this may be a very heavy load.
        /// </summary>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ClientCollection GetAll()
        {
            /* Pass to overload with default criteria and ordering */
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        public ICriteria GetBasicCriteria()
        {
            // The alias "Client" is the name that plain SQL and sort paths must use for this
            // table.
            ICriteria criteria = Session.CreateCriteria(typeof(Client), "Client");

            /* Handle an unexpected error creating the criteria, in 
			   the unlikely event that the session did not create one
			   ------------------------------------------------------- */
            if (criteria == null)
                throw new Exception("Failed to create criteria for Client");

            return criteria;
        }

        /// <summary>
        /// Fetches all records as a collection.
        /// Be careful as this may be a very heavy load.
        /// </summary>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ClientCollection GetAll(ICriteria pCriteria)
        {
            /* Validate params
			   ------------------------------------- */
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            /* Fetch
			   ------------------------------------- */
            ClientCollection obj = new ClientCollection(this);
            // The collection owned by this factory is filled and returned.
            pCriteria.List(obj);
            return obj;
        }

        /// <summary>
        /// Fetches all records using a specific criteria and a particular sort order
        /// </summary>
        /// <param name="pCriteria"></param>
        /// <param name="pSortExpression"></param>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ClientCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            // This path goes through the full overload, so Filters are applied.
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Fetches all records using the default criteria (GetBasicCriteria), a sorted order 
        /// expression and paging
        /// </summary>
        /// <param name="pSortExpression">
        /// Specify a sort expression d.SCT_SCTxxx DESC, d.DateAdded ASC
        /// d = is the alias used for SCT_SCTxxx property mapping
        /// if you do not specify an alias, the alias used will be | x_TABLE |
        /// </param>
        /// <param name="pFirstResult">The first result to return. Use null to ignore</param>
        /// <param name="pMaxResult">The max number of results to return. Use null to ignore</param>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ClientCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria is replaced by a basic one in the full overload.
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Fetches all records using a specific criteria, a sorted order expression and paging.
        /// </summary>
        /// <param name="pCriteria">Specify a criteria (use the SpecFactory's GetBasicCriteria() to get a NHibernate criteria)</param>
        /// <param name="pSortExpression">
        /// Specify a sort expression d.SCT_SCTxxx DESC, d.DateAdded ASC
        /// d = is the alias used for SCT_SCTxxx property mapping
        /// if you do not specify an alias, the alias used will be | x_TABLE |
        /// </param>
        /// <param name="pFirstResult">The first result to return. Use null to ignore</param>
        /// <param name="pMaxResult">The max number of results to return. Use null to ignore</param>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ClientCollection GetAll(
            ICriteria pCriteria,
            string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // No plain SQL is passed, so only the criteria, Filters, sort and paging apply.
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Fetches all records using a specific criteria, a plain sql and sorted order expression and paging.
        /// The plain sql if exists, is appended to the criteria. In this way you can use with Nhibernate mapped 
        /// columns and plain select columns in order to allow you to use the db functionalities that are not 
        /// supported by the .net framework. ATTENTION, use an alias before the plain sql column references in
        /// order to indicate to witch table the columns refer to. The table aliases to use are listed below:
        /// 
        ///    TABLE NAME          | TABLE ALIAS
        ///  ----------------------|---------------
        ///    Client   |  Client
        /// </summary>
        /// <param name="pCriteria">Specify a criteria (use the SpecFactory's GetBasicCriteria() to get a NHibernate criteria)</param>
        /// <param name="pSQLExpression">Append a plain sql expression.</param>
        /// <param name="pSortExpression">
        /// Specify a sort expression d.SCT_SCTxxx DESC, d.DateAdded ASC
        /// d = is the alias used for SCT_SCTxxx property mapping
        /// if you do not specify an alias, the alias used will be | x_TABLE |
        /// </param>
        /// <param name="pFirstResult">The first result to return. Use null to ignore</param>
        /// <param name="pMaxResult">The max number of results to return. Use null to ignore</param>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ClientCollection GetAll(
            ICriteria pCriteria,
            string pSQLExpression,
            string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            /* If no criteria is specified get the default one
			   ------------------------------------------------- */
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            /* Try to fetch using the specified order and the criteria 
			   -------------------------------------------------------- */
            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The SQL fragment is added unchanged to the WHERE clause.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }

                /* Apply any filters from the factory property ...
				  ------------------------------------------------- */
                foreach (ICriterion filter in Filters)
                {
                    // Filters are added to the criteria passed in, so reusing the criteria repeats
                    // them.
                    pCriteria.Add(filter);
                }

                /* Apply sorting ?
				  ---------------- */
                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    // Orders accumulate on the criteria across calls.
                    ApplySorting(pCriteria, pSortExpression);
                }

                /* Setup paging
				  ---------------------- */
                if (pFirstResult.HasValue)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    // A null first result resets any earlier offset to 0.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult.HasValue)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    // A value of -1 clears any row limit.
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception ex)
            {
                String error = ex.Message;
                throw;
            }
            finally
            {
            }

            /* Do the query
			   -------------*/
            return GetAll(pCriteria);
        }

        /// <summary>
        /// The ApplySorting method is used to sort the grid arbitrarilly
        /// given a NHibernate.ICritertia object and the sort expression
        /// use: prop.subProp.subProp ASC, prop.subProp.subProp DESC 
        ///      for multiple column sorting (the md format: d.prop.subProp.subProp ASC)
        ///      d = is the table alias used in the criteria
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            /* Validate params
			   ------------------------------------ */
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            if (criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            string[] _sortCols = pSortExpression.Split(',');
            for (int i = 0; i < _sortCols.Length; i++)
            {
                string sortcol = _sortCols[i].Trim();
                // A " DESC" at the end of the term, in any case, sorts descending. Any other form
                // sorts ascending.
                bool isDescending = sortcol.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
                bool isAscending = sortcol.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase);
                string[] path = sortcol.Split('.');
                // The last dot-separated segment is the property name. For example, "a.Name DESC"
                // gives "Name".
                string propertyName = path[path.Length - 1].Trim();
                if (isDescending)
                    propertyName = propertyName.Substring(0, propertyName.Length - (" DESC").Length).Trim();
                else if (isAscending)
                    propertyName = propertyName.Substring(0, propertyName.Length - (" ASC").Length).Trim();
                // A term with no dot sorts on the root criteria.
                if (path.Length < 2)
                { /* No path */
                    pCriteria.AddOrder(new Order(propertyName, !isDescending));
                }
                else
                { /* Path */
                    string childName = CnvPath(path);
                    // The root alias itself, as in "Client.Clname", orders the root criteria.
                    if (childName == criteriaImpl.Alias)
                        pCriteria.AddOrder(new Order(propertyName, !isDescending));
                    // A term whose path matches neither the root nor a subcriteria alias is ignored
                    // without error.
                    foreach (ICriteria childCriteria in criteriaImpl.IterateSubcriteria())
                    {
                        if (childCriteria.Alias == childName)
                        {
                            childCriteria.AddOrder(new Order(propertyName, !isDescending));
                        }
                    }
                }
            }//endfor

        }
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string path = string.Empty;
            // All segments but the last are joined to form the alias. For example,
            // ["a","b","Name"] gives "a.b".
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) path += ".";
                path += pPath[i];
            }
            return path;
        }

        public void ReAttach(Client pClient)
        {
            /* Validate params
			   ------------------------------------ */
            if (pClient == null) throw new ArgumentNullException("pClient");

            try
            {
                // This reattaches a detached Client without locking it or checking its version.
                Session.Lock(pClient, LockMode.None);

            }
            catch (Exception ex)
            {
                String error = ex.Message;
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Inserts a new Client entity.
        /// </summary>
        /// <param name="pClient">The entity to insert</param>
        public void Insert(Client pClient)
        {
            /* Validate params
			   ------------------------------------ */
            if (pClient == null) throw new ArgumentNullException("pClient");

            try
            {
                // In the default scope this joins the held transaction. In FactoryManaged it
                // begins a new one.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                Session.Save(pClient);

                // The commit happens here only in the FactoryManaged scope.
                Commit(false);
            }
            catch (Exception ex)
            {
                // The rollback also discards earlier uncommitted writes in the shared transaction.
                RollBack();
                String error = ex.Message;
                throw;
            }
            finally
            {
                // The session stays open unless the scope is FactoryManaged.
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts a collection of Client entities.
        /// </summary>
        /// <param name="pListClient">The entities to insert</param>
        public void Insert(System.Collections.Generic.IEnumerable<Client> pListClient)
        {
            /* Validate params
			   ------------------------------------ */
            if (pListClient == null) throw new ArgumentNullException("pListClient");

            try
            {
                // The whole batch shares one transaction, so one failure rolls back every item.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                foreach (var pClient in pListClient)
                {
                    Session.Save(pClient);
                }

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                String error = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Updates a Client entity.
        /// </summary>
        /// <param name="pClient">The entity to update</param>
        public void Save(Client pClient)
        {
            /* Validate params
			   ------------------------------------ */
            if (pClient == null) throw new ArgumentNullException("pClient");

            try
            {
                // This follows the same begin, commit and close rules as Insert.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                Session.Update(pClient);

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                String error = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes the specified Client entity.
        /// </summary>
        /// <param name="pClient">The entity to delete</param>
        public void Delete(Client pClient)
        {
            /* Validate params
			   ------------------------------------ */
            if (pClient == null) throw new ArgumentNullException("pClient");

            try
            {
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                Session.Delete(pClient);

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                String error = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes the specified collection of Client entities.
        /// </summary>
        /// <param name="pListClient">The entities to delete</param>
        public void Delete(System.Collections.Generic.IEnumerable<Client> pListClient)
        {
            /* Validate params
			   ------------------------------------ */
            if (pListClient == null) throw new ArgumentNullException("pListClient");

            try
            {
                // The deletes share one transaction and are all rolled back if one fails.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                foreach (var pClient in pListClient)
                {
                    Session.Delete(pClient);
                }

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                String error = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes the specified record.
        /// </summary>
        public void Delete(
            string pClcode)
        {
            /* Load the entity
			   ---------------------- */
            Client _item = Fetch(
                pClcode);

            /* Check existance
			   ---------------------- */
            if (_item == null) throw new Exception("Object not found , could not delete");

            /* Delete
			   ---------------------- */
            Delete(_item);
        }


        /// <summary>
        /// Dummy function. Used only to ensure that the entity class is generated correctly.
        /// </summary>
        public Client Dummy(Client pClient)
        {
            if (pClient == null) throw new ArgumentNullException("pClient");
            return pClient;
        }
    }
}
