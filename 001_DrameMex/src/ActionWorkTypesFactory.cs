using System;
using System.Collections.Generic;

using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    /// <summary>
    /// Object Factory for ActionWorkTypes.  This class is used to perform CRUD on the
    /// ActionWorkTypes object.
    /// </summary>

    [DataObjectAttribute(true)]
    public class ActionWorkTypesFactory
    {
        #region Section: Private Variables
        // Defines the default transaction scoping.  Default transaction scoping is a session factory
        // which creates a new session for each action.
        private SessionScope _sessionScope = SessionScope.SessionFactory;

        // Stores the Last Accessed Transaction.
        private ITransaction _lastTransaction;

        #endregion

        /// <summary>
        /// \DynamicFilter: gets or sets the filters that will be used by the private function GetAll of the factory
        /// </summary>
        public List<ICriterion> Filters
        {
            get
            {
                return this._filters;
            }
            set
            {
                if (this._filters != value)
                {
                    this._filters = value;
                }
            }
        }

        /// <summary>
        /// Gets the current database session.
        /// </summary>
        public ISession Session
        {
            get
            {
                return SessionFactory.GetSession();
            }
        }

        private List<ICriterion> _filters = new List<ICriterion>();

        #region Section: Constructor and Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ActionWorkTypesFactory()
        {
        }

        public ActionWorkTypesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ActionWorkTypesFactory()
        {
            // Only check for a forgotten transaction when a non-default
            // session scoping was applied.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                // Report an error if the transaction was neither committed nor rolled back.
                if (_lastTransaction != null && _lastTransaction.IsActive)
                {
                    // Reported only under a non-default scope when the last transaction is still
                    // active at finalization.
                    System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                }
                _lastTransaction = null;
            }
        }
        #endregion

        #region Section: Transaction, Session Management Functions

        /// <summary>
        ///  Begins a transaction.  If there is already an existing one, it will return the existing session.  This function
        /// will automatically defer established a new session, dealing with the appropriate SessionScoping rules.
        /// </summary>
        /// <param name="pForce">Forces the creation of the session, regardless of SessionScoping rules.</param>
        private void BeginTransaction(bool pForce)
        {
            // Start a new transaction unless the session scoping keeps
            // an existing one open.
            if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
            {
                // With the default scope a new transaction is always started. Otherwise one is
                // started only when forced or when none is held.
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        /// <summary>
        ///  Begins a transaction.  If there is already an existing one, it will return the existing session.  This function
        /// will automatically defer established a new session, dealing with the appropriate SessionScoping rules.
        /// </summary>
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// Performs a rollback of the existing transaction.  This will automatically perform the appropriate session management calls
        /// to leave the session in the desired state.
        /// </summary>
        private void RollBack()
        {
            // Verify that we have a transaction to commit with, and whether
            // or not we already executed the rollback.
            if (_lastTransaction == null || _lastTransaction.WasRolledBack)
            {
                _lastTransaction = null;
                return;
            }

            // Clearing the field afterwards lets the next BeginTransaction(false) open a fresh
            // transaction.
            SessionFactory.RollBackTransaction();

            _lastTransaction = null;
        }

        /// <summary>
        /// Performs a commit of the existing transaction.  This will automatically perform the appropriate session management calls
        /// to leave the session in the desired state.
        /// </summary>
        /// <param name="pForce">Forces the commit action regardless of SessionScope rules.</param>
        private void Commit(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The field is cleared even when the commit throws, so a later RollBack()
                    // finds nothing to roll back.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Performs a commit of the existing transaction.  This will automatically perform the appropriate session management calls
        /// to leave the session in the desired state.
        /// </summary>
        public void Commit()
        {
            // The public commit is always forced, so it works under every scope.
            Commit(true);
        }

        /// <summary>
        /// Returns the Current ITransaction if there it exists, otherwise null.
        /// </summary>
        /// <returns>Returns the Current ITransaction if there it exists, otherwise null.</returns>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Closes the Database Session.  Whenever the behavior depends on the SessionScoping, this function checks
        /// whether the closing desire should happen and acts accordingly.
        /// </summary>
        /// <param name="pForce">Forces closing independently on whether the SessionScoping rules would allow it.</param>
        public void CloseSession(bool pForce)
        {
            // Check whether the SessionScopping is letting us close the session.
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                // The transaction reference is dropped along with the session it belonged to.
                _lastTransaction = null;
            }
        }
        #endregion

        #region Section: Brute Force Fetch, Fetches, FetchVirtual, Count & GetAll
        /// <summary>
        /// Fetches an instance of ActionWorkTypes from the persistence operation.
        /// </summary>
        public ActionWorkTypes Fetch(string pWorktype, string pActioncode)
    	{
			// Key columns are fixed width, so both parts are padded with spaces before matching.
			// For example "AB" becomes "AB  " (4 chars) and the action code is padded to 15.
			// Longer values are not cut.
			if (String.IsNullOrEmpty(pWorktype)) throw (new ArgumentException("Argument Name:pWorktype. Primary Key Column must have a value (different from null or empty)"));
			pWorktype = pWorktype.PadRight(4, ' ');
			if (String.IsNullOrEmpty(pActioncode)) throw (new ArgumentException("Argument Name:pActioncode. Primary Key Column must have a value (different from null or empty)"));
			pActioncode = pActioncode.PadRight(15, ' ');
			ActionWorkTypes aActionWorkTypes = null;
            try
            {
                // Defer the session start point here.
				ICriteria aCriteria = this.GetBasicCriteria();
				aCriteria.Add(Restrictions.Eq("Worktype", pWorktype));
				aCriteria.Add(Restrictions.Eq("Actioncode", pActioncode));
				// UniqueResult expects at most one row for the full two-part key. A null result is
				// passed back to the caller, not thrown.
				aActionWorkTypes = (ActionWorkTypes) aCriteria.UniqueResult();
				if (aActionWorkTypes == null)
				{
					return null;
				}
            }
            catch (Exception ex)
            {
                #pragma warning disable 168, 219
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
            }
            return aActionWorkTypes;
        }

        /// <summary>
        /// Fetches an instance of ActionWorkTypes from a virtual key and value to parse.
        /// </summary>
        /// <param name="pVirtualKey">Virtual Key The virtual Key Name</param>
        /// <returns>An instance of ActionWorkTypes</returns>
        public ActionWorkTypes FetchVirtual(string pVirtualKey)
        {
            // The virtual key is "worktype^actioncode". Exactly one '^' is allowed. "AB^X" gives
            // ("AB", "X"), while "AB" or "A^B^C" throws.
            if (string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");

            string[] tmpFields = pVirtualKey.Split("^".ToCharArray());
            if (tmpFields.Length != 2) throw new Exception("The virtual key format does not match the number of expected key values");
		string tmpWorktype = tmpFields[0];
		string tmpActioncode = tmpFields[1];
            // Fetch pads each part and rejects an empty part, so "^X" fails there and not here.
            return Fetch(tmpWorktype, tmpActioncode);
        }

        /// <summary>
        /// Gets the number of persisted ActionWorkTypes in the database.
        /// </summary>
        /// <returns>Returns the number or records.</returns>
        public int Count()
        {
            ICriteria tmpCriteria = GetBasicCriteria();
            foreach (ICriterion tmpICriterion in this.Filters)
                tmpCriteria.Add(tmpICriterion);
            return this.Count(tmpCriteria);
        }

        /// <summary>
        /// Gets the number of persisted ActionWorkTypes in the database.
        /// </summary>
        /// <returns>Returns the number or records.</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The row-count projection is set only for this query. It is then cleared so the same
            // criteria can still list entities afterwards.
            pCriteria.SetProjection( Projections.RowCount() );
            int tmpSize = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return tmpSize;
        }

        /// <summary>
        /// Gets all the instances of ActionWorkTypes in the database.
        /// </summary>
        /// <returns>Returns a generic collection of ActionWorkTypes.</returns>
        public ActionWorkTypesCollection GetAll()
        {
            return this.GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Returns a basic instance of ICriteria for ActionWorkTypes.
        /// </summary>
        /// <returns>Returns an instance of ICriteria for ActionWorkTypes</returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria tmpCriteria = Session.CreateCriteria(typeof(ActionWorkTypes),"ActionWorkTypes");
            if (tmpCriteria == null)
            {
                throw (new Exception("Failed to create criteria for ActionWorkTypes"));
            }
            return tmpCriteria;
        }

        /// <summary>
        /// Gets all the instances of ActionWorkTypes matching the provided ICriteria.
        /// </summary>
        /// <returns>Returns a generic collection of ActionWorkTypes.</returns>
        public ActionWorkTypesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            ActionWorkTypesCollection tmpCol = new ActionWorkTypesCollection(this);
            pCriteria.List(tmpCol);
            return tmpCol;
        }

        /// <summary>
        /// Gets all the instances of ActionWorkTypes  matching the provided ICriteria and a SortString.
        /// </summary>
        /// <returns>Returns a generic collection of ActionWorkTypes.</returns>
        public ActionWorkTypesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return this.GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public ActionWorkTypesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return this.GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public ActionWorkTypesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Gets all the instances of ActionWorkTypes  matching the provided ICriteria, a SortString, the first and maximum results .
        /// </summary>
        /// <returns>Returns a generic collection of ActionWorkTypes.</returns>
        public ActionWorkTypesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // With no criteria given, a fresh one is built. Any criteria passed in is changed in
            // place and should not be reused for a different query.
            if (pCriteria == null) pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The raw SQL fragment goes into the WHERE clause as written.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }
                // The factory-wide Filters are added on every call. Passing the same criteria
                // twice adds them twice.
                foreach(ICriterion tmpICriterion in this.Filters)
                {
                    pCriteria.Add(tmpICriterion);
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
                    // Paging is always reset, so limits left over on a reused criteria do not leak
                    // into this query.
                    pCriteria.SetFirstResult(0);
                }
                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults((int)pMaxResult);
                }
                else
                {
                    // -1 is NHibernate's "no limit" value, so all matching rows are returned.
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception ex)
            {
                #pragma warning disable 168, 219
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
            }
            return GetAll(pCriteria);
        }

        /// <summary>
        /// This function applies the sorting to an instance of ICriteria object.
        /// </summary>
        /// <param name="pCriteria">Criteria where the sorting expression will be applied.</param>
        /// <param name="pSortExpression">Sorting expression (comma separated) i.e. lastname, firstname DESC</param>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new System.ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new System.ArgumentNullException("pSortExpression");

            // Sub-criteria can only be listed through the concrete CriteriaImpl, so any other
            // ICriteria is rejected.
            NHibernate.Impl.CriteriaImpl tmpImplCriteria = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (tmpImplCriteria == null) throw new System.Exception("ApplySorting can only work with CriteriaImpl");

            string[] tmpSortings = pSortExpression.Split(',');
            for (int tmpI = 0; tmpI < tmpSortings.Length; tmpI++)
            {
                string tmpSorting = tmpSortings[tmpI].Trim();
                // " DESC" must be upper case and end the segment exactly. A lower-case " desc" is
                // not recognised and stays in the field name.
                bool tmpIsDesc = tmpSorting.EndsWith(" DESC");

                // Test if the sortexpression references another field
                string[] tmpPath = tmpSorting.Split('.');
                // Example: for " Dept.Name DESC" the path is ["Dept", "Name DESC"], the field
                // becomes "Name" and the alias becomes "Dept".
                string tmpFieldName = tmpPath[tmpPath.Length - 1].Trim();

                // Removes the DESC part clause if it's there
                if (tmpIsDesc) tmpFieldName = tmpFieldName.Substring(0, tmpFieldName.Length - 5);

                // Apply sorting to the core
                if (tmpPath.Length < 2)
                {
                    // A field with no dot is ordered on the root entity.
                    pCriteria.AddOrder(new Order(tmpFieldName, !tmpIsDesc));
                    continue;
                }

                // Apply sorting based on the alias
                string tmpAlias = CnvPath(tmpPath);
                // Only sub-criteria whose alias matches the path get the order. An unknown alias
                // adds no ordering and raises no error.
                foreach (ICriteria tmpSubCriteria in tmpImplCriteria.IterateSubcriteria())
                {
                    if (tmpSubCriteria.Alias == tmpAlias)
                    {
                        tmpSubCriteria.AddOrder(new Order(tmpFieldName, !tmpIsDesc));
                    }
                }
            }
        }

        /// <summary>
        /// Converts an array of string into a dotted representation except for the last element.
        /// </summary>
        /// <param name="pPath"></param>
        /// <returns></returns>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new System.ArgumentNullException("pPath");

            // Joins all but the last element with dots. For example ["a","b","c"] gives "a.b", and
            // a one-element path gives "".
            string tmpResult = string.Empty;
            for (int tmpI = 0; tmpI < pPath.Length - 1; tmpI++)
            {
                if (tmpI > 0) tmpResult += ".";
                tmpResult += pPath[tmpI];
            }
            return tmpResult;
        }

        #endregion

        #region Section: Persistence Operations - Insert, Update, Delete, ReAttach

        /// <summary>
        /// Reattaches an already persisted instance of ActionWorkTypes to the current session.  This function
        /// only works in scenarios where objects were cached for a period of time, in that case it is
        /// necessary to call this function to guarantee that the custom lazy-loading mechanism will work appropriately.
        /// </summary>
        /// <param name="pActionWorkTypes">An instance of ActionWorkTypes</param>
        public void ReAttach(ActionWorkTypes pActionWorkTypes)
        {
            if (pActionWorkTypes == null) throw new ArgumentNullException("pActionWorkTypes");
            try
            {
                // LockMode.None reattaches the object without reading the database or taking a
                // lock.
                Session.Lock(pActionWorkTypes, LockMode.None);
            }
            catch (Exception ex)
            {
                #pragma warning disable 168, 219
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Inserts or Updates an instance of ActionWorkTypes into the persistence storage.
        /// </summary>
        /// <param name="pActionWorkTypes">An instance of ActionWorkTypes to persist.</param>
        public void Insert(ActionWorkTypes pActionWorkTypes)
        {
            if (pActionWorkTypes == null) throw new ArgumentNullException("pActionWorkTypes");
            try
            {
                // Under the default scope each call starts, commits and closes its own transaction
                // and session. Under any other scope, an open transaction is reused and
                // Commit(false) and CloseSession(false) do nothing, so the caller must call
                // Commit() and CloseSession(true).
                BeginTransaction(false);
                Session.Save(pActionWorkTypes);
                Commit(false);
            }
            catch (Exception ex)
            {
                #pragma warning disable 168, 219
                // Rollback runs whatever the scope is, so a failure also discards earlier work
                // done in the caller's shared transaction.
                RollBack();
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts or Updates a collection of ActionWorkTypes into the persistence storage.  
        /// To provide control over nested transactions the engine is made to use the same
        /// transaction for all instances during the period of the outermost insert collection.
        /// </summary>
        /// <param name="pListActionWorkTypes">A collection of ActionWorkTypes to persist.</param>
        public void Insert(IEnumerable<ActionWorkTypes> pListActionWorkTypes)
        {
            if (pListActionWorkTypes == null) throw new ArgumentNullException("pListActionWorkTypes");
            try
            {
                // All items share one transaction. One failing save rolls back every item in the
                // batch.
                BeginTransaction(false);
                foreach (ActionWorkTypes tmpActionWorkTypes in pListActionWorkTypes)
                {
                    Session.Save(tmpActionWorkTypes);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                #pragma warning disable 168
                RollBack();
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts or Updates an instance of ActionWorkTypes into the persistence storage.
        /// </summary>
        /// <param name="pActionWorkTypes">An instance of ActionWorkTypes to persist.</param>
        public void Save(ActionWorkTypes pActionWorkTypes)
        {
            if (pActionWorkTypes == null) throw new ArgumentNullException("pActionWorkTypes");
            try
            {
                BeginTransaction(false);
                // Update attaches the object as existing. It does not insert an object that is not
                // yet stored.
                Session.Update(pActionWorkTypes);
                Commit(false);
            }
            catch (Exception ex)
            {
                #pragma warning disable 168, 219
                RollBack();
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes an instance of ActionWorkTypes from the persistence storage.
        /// </summary>
        /// <param name="pActionWorkTypes">An instance of ActionWorkTypes to delete.</param>
        public void Delete(ActionWorkTypes pActionWorkTypes)
        {
            if (pActionWorkTypes == null) throw new ArgumentNullException("pActionWorkTypes");
            try
            {
                BeginTransaction(false);
                Session.Delete(pActionWorkTypes);
                Commit(false);
            }
            catch (Exception ex)
            {
                #pragma warning disable 168, 219
                RollBack();
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes a collection of ActionWorkTypes from the persistence storage.  
        /// To provide control over nested transactions the engine is made to use the same
        /// transaction for all instances during the period of the outermost delete collection.
        /// </summary>
        /// <param name="pListActionWorkTypes">A collection of ActionWorkTypes to delete.</param>
        public void Delete(IEnumerable<ActionWorkTypes> pListActionWorkTypes)
        {
            if (pListActionWorkTypes == null) throw new ArgumentNullException("pListActionWorkTypes");
            try
            {
                // All deletes share one transaction, so the batch is removed entirely or not at
                // all.
                BeginTransaction(false);
                foreach (ActionWorkTypes tmpActionWorkTypes in pListActionWorkTypes)
                {
                    Session.Delete(tmpActionWorkTypes);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                #pragma warning disable 168
                RollBack();
                string tmpMessage = ex.Message;
                #pragma warning restore 168, 219
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes an instance of ActionWorkTypes from the persistence storage.
        /// </summary>
        public void Delete(string pWorktype, string pActioncode)
        {
            // Goes through Fetch, so the same key padding and empty-key checks apply before
            // deleting.
            ActionWorkTypes tmpActionWorkTypes = this.Fetch(pWorktype, pActioncode);
            if (tmpActionWorkTypes == null) throw new Exception("Object not found , could not delete");
            this.Delete(tmpActionWorkTypes);
        }

        /// <summary>
        /// Dummy function for testing data-binding purposes.  This function is called instead of the insert when the
        /// default data source ODS_INSERT function is wired in the form, allowing the test to pass through.  This function should
        /// not be used for development purposes.
        /// </summary>
        public ActionWorkTypes Dummy(ActionWorkTypes pActionWorkTypes)
        {
            if (pActionWorkTypes == null) throw new ArgumentNullException("pActionWorkTypes");
            return pActionWorkTypes;
        }
        #endregion
    }
}
