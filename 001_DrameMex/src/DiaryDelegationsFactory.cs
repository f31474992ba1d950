namespace DrameMex
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using NHibernate;
    using NHibernate.Criterion;

    /// <summary>
    /// FactoryClass 'DiaryDelegationsFactory'
    /// </summary>
    [System.ComponentModel.DataObject()]
    public class DiaryDelegationsFactory
    {
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        /// <summary>
        /// These criteria are added to every query built through the five-argument GetAll, which
        /// all the paged and sorted overloads reach.
        /// </summary>
        private List<ICriterion> _filters = new List<ICriterion>();
        private ITransaction _lastTransaction;

        #region Properties

        /// <summary>
        /// Filters that are applied when returning a collection from data database
        /// </summary>
        public List<ICriterion> Filters
        {
            get
            {
                return _filters;
            }
            set
            {
                // The new list replaces the old one only by reference; its contents are not
                // copied.
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }

        /// <summary>
        /// Returns a reference to the Session used within this factory
        /// </summary>
        public ISession Session
        {
            // Each access asks SessionFactory for the session, so every use reflects the session
            // the factory currently holds, not one captured at construction.
            get { return SessionFactory.GetSession(); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor with default scope. (<see cref="SessionScope">SessionScope</see>)
        /// </summary>
        public DiaryDelegationsFactory()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pSessionScope"></param>
        public DiaryDelegationsFactory(SessionScope pSessionScope)
        {
            // Any scope other than SessionFactory makes the write methods leave commit and close
            // to the caller.
            _sessionScope = pSessionScope;
        }

        #endregion Constructors

        #region Destructors
        /// <summary>
        /// Destructor
        /// </summary>
        ~DiaryDelegationsFactory()
        {
            // The check runs only outside SessionFactory scope, because in that scope every write
            // commits or rolls back before it returns.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    // A transaction still active at finalization means Commit() or a rollback was
                    // never reached for work started in this scope.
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

        #endregion Destructors

        #region Private Methods
        /// <summary>
        /// Starts a transaction
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            // A new transaction is started in SessionFactory scope, when forced, or when none is
            // held. In any other scope an existing transaction is reused, so several
            // Insert/Save/Delete calls can share one transaction until Commit() is called.
            if ((_sessionScope == SessionScope.SessionFactory || pForce) || _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        /// <summary>
        /// Starts a transaction
        /// </summary>
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// Rolls back current transaction. Rolls back only if working with a transaction
        /// </summary>
        private void RollBack()
        {
            // Rolls back nothing when no transaction is held or it was already rolled back, so it
            // can be called from any catch block without a guard.
            if (_lastTransaction == null) return;
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }

            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// Commits the currently used transaction. Commits only if not working within a session
        /// </summary>
        private void Commit(bool pForce)
        {
            // Commits only in SessionFactory scope or when forced, so in any other scope a write
            // leaves its transaction open for the caller to finish. The reference is cleared in
            // finally even if the commit throws, so a RollBack() right after a failed commit finds
            // no transaction and does nothing.
            if (_sessionScope == SessionScope.SessionFactory || pForce)
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    _lastTransaction = null;
                }
        }

        #endregion Private Methods

        #region Public Methods
        
        /// <summary>
        /// Commits the currently used transaction.
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }
        
        /// <summary>
        /// Fetches the current transaction
        /// </summary>
        /// <returns></returns>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Closes the current session. Closes only if not working within a session or if forced
        /// </summary>
        public void CloseSession(bool pForce)
        {
            // Like Commit(bool), this closes only in SessionFactory scope unless forced. Forcing
            // is needed to release the session of a longer-lived scope.
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }

        /// <summary>
        /// Fetches one DiaryDelegations using query by criteria
        /// </summary>
        /// <param name="pAssignNo">pAssignNo matching the ASSIGNNO field</param>
        /// <returns>If found returns object matching db query, other wise null</returns>
        public DiaryDelegations Fetch(Decimal pAssignNo)
        {
            DiaryDelegations item = null;
            try
            {
                ICriteria crit = GetBasicCriteria();
                crit.Add(Restrictions.Eq("AssignNo", pAssignNo));
                // UniqueResult throws if more than one row matches, and gives null if none does.
                item = (DiaryDelegations)crit.UniqueResult();
                if (item == null)
                    return null;
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                throw;
            }
            finally
            {
            }
            return item;
        }

        /// <summary>
        ///  Load an instance of DiaryDelegations
        /// </summary>
        /// <param name="pAssignNo">pAssignNo matching the ASSIGNNO field.</param>
        /// <returns>If found returns object matching db query, other wise null</returns>
        public DiaryDelegations Get(Decimal pAssignNo)
        {
            DiaryDelegations item = null;
            try
            {
                // Session.Get looks up by identifier and can return an instance already held by
                // the session without a query. Fetch always builds a criteria query.
                item = Session.Get(typeof(DiaryDelegations), pAssignNo) as DiaryDelegations;

                if (item == null)
                    return null;
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                throw;
            }
            finally
            {
            }
            return item;
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyActionAssignNo(Decimal pActionid, Decimal pAssignNo)
        {
            ICriteria criteria = GetBasicCriteria();

            // Each name must match the mapped property name exactly.
            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            criteria.Add(Restrictions.Eq("AssignNo", pAssignNo));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyHandler(String pHandler, DateTime? pDate, String pTime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            // The handler is padded with spaces to 3 characters before comparing, so "AB" is
            // matched as "AB ". A null handler throws NullReferenceException here before any query
            // runs.
            pHandler = pHandler.PadRight(3);
            criteria.Add(Restrictions.Eq("Handler", pHandler));

            // A null date is passed into the equality as is.
            criteria.Add(Restrictions.Eq("Date", pDate));

            // Time is padded to 10 characters the same way, so "9:00" is matched as "9:00"
            // followed by six spaces.
            pTime = pTime.PadRight(10);
            criteria.Add(Restrictions.Eq("Time", pTime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyHandlerDue(String pHandler, DateTime? pDuedate, String pDuetime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            // Same 3-character padding for the handler as in GetByKeyHandler.
            pHandler = pHandler.PadRight(3);
            criteria.Add(Restrictions.Eq("Handler", pHandler));

            criteria.Add(Restrictions.Eq("Duedate", pDuedate));

            // Due time is padded to 10 characters, like Time.
            pDuetime = pDuetime.PadRight(10);
            criteria.Add(Restrictions.Eq("Duetime", pDuetime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyHandlerDueStatus(String pHandler, Int16? pStatus, DateTime? pDuedate, String pDuetime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            pHandler = pHandler.PadRight(3);
            criteria.Add(Restrictions.Eq("Handler", pHandler));

            // A null status is passed into the equality as is.
            criteria.Add(Restrictions.Eq("Status", pStatus));

            criteria.Add(Restrictions.Eq("Duedate", pDuedate));

            pDuetime = pDuetime.PadRight(10);
            criteria.Add(Restrictions.Eq("Duetime", pDuetime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyHandlerStatus(String pHandler, Int16? pStatus, DateTime? pDate, String pTime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            pHandler = pHandler.PadRight(3);
            criteria.Add(Restrictions.Eq("Handler", pHandler));

            criteria.Add(Restrictions.Eq("Status", pStatus));

            criteria.Add(Restrictions.Eq("Date", pDate));

            pTime = pTime.PadRight(10);
            criteria.Add(Restrictions.Eq("Time", pTime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyOwner(Decimal pActionid, String pOwner)
        {
            ICriteria criteria = GetBasicCriteria();

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            // Owner is padded to one character, so an empty string is matched as a single space.
            pOwner = pOwner.PadRight(1);
            criteria.Add(Restrictions.Eq("Owner", pOwner));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyTeam(String pTeam, DateTime? pDate, String pTime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            // Team is padded to 3 characters, like the handler.
            pTeam = pTeam.PadRight(3);
            criteria.Add(Restrictions.Eq("Team", pTeam));

            criteria.Add(Restrictions.Eq("Date", pDate));

            // Time is padded to 10 characters, like in the handler lookups.
            pTime = pTime.PadRight(10);
            criteria.Add(Restrictions.Eq("Time", pTime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyTeamStatus(String pTeam, Int16? pStatus, DateTime? pDate, String pTime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            // Team is padded to 3 characters, like the handler.
            pTeam = pTeam.PadRight(3);
            criteria.Add(Restrictions.Eq("Team", pTeam));

            criteria.Add(Restrictions.Eq("Status", pStatus));

            criteria.Add(Restrictions.Eq("Date", pDate));

            pTime = pTime.PadRight(10);
            criteria.Add(Restrictions.Eq("Time", pTime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches a collection using criteria bound query
        /// </summary>
        public DiaryDelegationsCollection GetByKeyTeamStatusDue(String pTeam, Int16? pStatus, DateTime? pDuedate, String pDuetime, Decimal pActionid)
        {
            ICriteria criteria = GetBasicCriteria();

            // Team is padded to 3 characters, like the handler.
            pTeam = pTeam.PadRight(3);
            criteria.Add(Restrictions.Eq("Team", pTeam));

            criteria.Add(Restrictions.Eq("Status", pStatus));

            criteria.Add(Restrictions.Eq("Duedate", pDuedate));

            // Due time is padded to 10 characters, like Time.
            pDuetime = pDuetime.PadRight(10);
            criteria.Add(Restrictions.Eq("Duetime", pDuetime));

            criteria.Add(Restrictions.Eq("Actionid", pActionid));

            return GetAll(criteria);
        }

        #endregion

        #region GetAll...

        /// <summary>
        /// Counts all instances of the DiaryDelegations class
        /// </summary>
        /// <remarks>
        /// This method is a simple form for the other analog method that acceps
        /// criteria as a argument. Useful for counting purposes when querying the database
        /// </remarks>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion criterion in Filters)
                criteria.Add(criterion);
            return Count(criteria);
        }


        /// <summary>
        /// Counts instances of DiaryDelegations using query by criteria
        /// </summary>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The row-count projection is removed after the query so the same criteria can still
            // be listed as entities afterwards.
            pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
            int count = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return count;
        }


        /// <summary>
        /// Returns collection of all instances of the DiaryDelegations class in the database
        /// </summary>
        public DiaryDelegationsCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Creates a new Criteria bound to this type
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            ICriteria criteria = Session.CreateCriteria(typeof(DiaryDelegations), "DiaryDelegations");
            if (criteria == null) throw new Exception("Failed to create criteria for DiaryDelegations");
             return criteria;
        }
       
        /// <summary>
        /// Returns collection of DiaryDelegations based on the query posed by the criteria argument
        /// </summary>
        /// <remarks>
        /// The method shares the root alias with this factory and the EntityName (in this case DiaryDelegations). Adding criterias to the
        /// query that changes the root alias will break the other methods functionallity, <c>ApplyWhere</c> and <c>ApplySorting</c>.
        /// ie, <code>Criteria.Add(Expression.Eq("c = 1"));</code> and this query
        /// <code>Factory.GetAll(Criteria)</code>.
        /// <para>
        /// This puts the focus on extending this class with methods that returns <c>persistent collections</c> based on queries
        /// made on the criteria.</para>
        /// </remarks>
        public DiaryDelegationsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The collection is created with this factory, and the query results are listed
            // directly into it.
            DiaryDelegationsCollection coll = new DiaryDelegationsCollection(this);
            pCriteria.List(coll);
            return coll;
        }

        #endregion

        #region GetAll... with Filters

        /// <summary>
        /// Returns collection of all instances of the DiaryDelegations class in the database,
        /// according to the specified sort expression
        /// </summary>
        public DiaryDelegationsCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Returns collection of all instances of the DiaryDelegations class in the database,
        /// according to the specified sort expression
        /// </summary>
        public DiaryDelegationsCollection GetAll(string pSortExpression,
            int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Returns collection of all instances of the DiaryDelegations class in the database,
        /// according to the specified sort expression
        /// </summary>
        public DiaryDelegationsCollection GetAll(ICriteria pCriteria, string pSortExpression,
            int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Returns collection of DiaryDelegations based on the query posed by the criteria argument,
        /// with filter and sorting applied
        /// </summary>
        public DiaryDelegationsCollection GetAll(ICriteria pCriteria, string pSQLExpression,
            string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria becomes a fresh basic criteria. Filters, the SQL fragment and sort
            // orders are added to the criteria passed in, so calling this twice with the same
            // criteria adds them twice.
            if (pCriteria == null) pCriteria = GetBasicCriteria();
            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The fragment is inserted as raw SQL in the where clause.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }
                foreach (ICriterion criterion in Filters)
                {
                    pCriteria.Add(criterion);
                }
                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }
                if (pFirstResult.HasValue)
                {
                    // Example: first 20 and max 10 return rows 21 to 30 of the sorted result.
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    // Paging is always reset. No first result means starting at row 0, and no
                    // maximum means -1, which NHibernate treats as no row limit.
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
            catch (Exception ex)
            {
                string str = ex.Message;
                throw;
            }
            finally
            {
            }
            return GetAll(pCriteria);
        }

        /// <summary>
        /// Applies sort to a ICriteria
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
            // Subcriteria can be enumerated only through the concrete CriteriaImpl, so any other
            // ICriteria is rejected here.
            NHibernate.Impl.CriteriaImpl lCrit = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (lCrit == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // Each comma-separated item is one sort key, applied in the order given. A trailing "
            // DESC" (space first, upper case) makes it descending and anything else ascending.
            // Example: "Owner, Action.Name DESC" orders by Owner ascending on the root, then by
            // Name descending on the subcriteria aliased "Action".
            string[] sortStrings = pSortExpression.Split(',');
            for (int i = 0; i < sortStrings.Length; i++)
            {
                string exp = sortStrings[i].Trim();
                bool isDesc = exp.EndsWith(" DESC");
                string[] parts = exp.Split('.');
                // Trim drops spaces left after the comma split. The five characters of " DESC" are
                // then cut off, turning "Name DESC" into "Name".
                string field = parts[parts.Length - 1].Trim();
                if (isDesc)
                {
                    field = field.Substring(0, field.Length - 5);
                }

                // A key with no dot orders the root criteria. A dotted key orders only a
                // subcriteria whose alias equals the path before the last dot. If no alias
                // matches, the key is ignored.
                if (parts.Length < 2)
                {
                    pCriteria.AddOrder(new Order(field, !isDesc));
                }
                else
                {
                    string path = CnvPath(parts);
                    foreach (ICriteria subcriteria in lCrit.IterateSubcriteria())
                    {
                        if (subcriteria.Alias == path)
                        {
                            subcriteria.AddOrder(new Order(field, !isDesc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a string array contaning a path to a dot separated string
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            // Joins every element but the last with dots. Example: ["a","b","c"] gives "a.b", the
            // alias part of a sort key whose field is "c".
            if (pPath == null) throw new ArgumentNullException("pPath");
            string ret = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) ret += ".";
                ret += pPath[i];
            }
            return ret;
        }

        #endregion

        #region ReAttach

        /// <summary>
        /// Reattaches a persisted object to NHibernate
        /// </summary>
        /// <param name="pDiaryDelegations">Object to reattach</param>
        public void ReAttach(DiaryDelegations pDiaryDelegations)
        {
            if (pDiaryDelegations == null) throw new ArgumentNullException("pDiaryDelegations");
            try
            {
                // LockMode.None reassociates the detached object with the session without taking a
                // database lock or checking its version.
                Session.Lock(pDiaryDelegations, LockMode.None);
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                throw;
            }
            finally
            {
            }
        }

        #endregion

        #region Write methods

        /// <summary>
        /// This method inserts a transient object of this kind into the NHibernate
        /// </summary>
        /// <param name="pDiaryDelegations">Nhibernate object DiaryDelegations to be stored in persistent storage</param>
        public void Insert(DiaryDelegations pDiaryDelegations)
        {
            if (pDiaryDelegations == null) throw new ArgumentNullException("pDiaryDelegations");
            try
            {
                // With false, this joins the caller's open transaction outside SessionFactory
                // scope. Commit(false) and CloseSession(false) below likewise act only in
                // SessionFactory scope, so the caller must commit and close in the other scopes.
                BeginTransaction(false);
                Session.Save(pDiaryDelegations);
                Commit(false);
            }
            catch (Exception ex)
            {
                // Rolls back whatever transaction is held, including a caller's shared one outside
                // SessionFactory scope, then rethrows the original exception.
                RollBack();
                string str = ex.Message;
                throw;
            }
            finally
            {
                // Runs on both success and failure, but closes only in SessionFactory scope.
                CloseSession(false);
            }
        }

        /// <summary>
        /// This method inserts a collection of transient objects of this kind into the NHibernate
        /// </summary>
        /// <param name="pListDiaryDelegations">Nhibernate list containing DiaryDelegations to be stored in persistent storage</param>
        public void Insert(IEnumerable<DiaryDelegations> pListDiaryDelegations)
        {
            if (pListDiaryDelegations == null) throw new ArgumentNullException("pListDiaryDelegations");
            try
            {
                // All items are saved inside one transaction, so a failure rolls back the whole
                // batch in SessionFactory scope.
                BeginTransaction(false);
                foreach (DiaryDelegations oDiaryDelegations in pListDiaryDelegations)
                {
                    Session.Save(oDiaryDelegations);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// This method updates a persisted object of the DiaryDelegations class
        /// </summary>
        /// <param name="pDiaryDelegations">Nhibernate object DiaryDelegations to be updated in persistent storage</param>
        public void Save(DiaryDelegations pDiaryDelegations)
        {
            if (pDiaryDelegations == null) throw new ArgumentNullException("pDiaryDelegations");
            try
            {
                BeginTransaction(false);
                // Update expects an object that already has an identifier. New objects go through
                // Insert.
                Session.Update(pDiaryDelegations);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        #endregion

        #region Delete methods

        /// <summary>
        /// This method makes a persisted object of the DiaryDelegations class
        /// to become transient, it will be deleted from the database when
        /// doing Flush() or Commit() on the Session or Transaction
        /// </summary>
        /// <param name="pDiaryDelegations">Object to delete</param>
        public void Delete(DiaryDelegations pDiaryDelegations)
        {
            if (pDiaryDelegations == null) throw new ArgumentNullException("pDiaryDelegations");
            try
            {
                BeginTransaction(false);
                Session.Delete(pDiaryDelegations);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// This method makes a collection of persisted objects of the DiaryDelegations class
        /// to become transient, it will be deleted from the database when
        /// doing flush() or commit() on the Session or Transaction
        /// </summary>
        /// <param name="pListDiaryDelegations">Collection of objects to delete</param>
        public void Delete(IEnumerable<DiaryDelegations> pListDiaryDelegations)
        {
            if (pListDiaryDelegations == null) throw new ArgumentNullException("pListDiaryDelegations");
            try
            {
                BeginTransaction(false);
                // All deletions share one transaction, as in the batch Insert.
                foreach (DiaryDelegations oDiaryDelegations in pListDiaryDelegations)
                {
                    Session.Delete(oDiaryDelegations);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// This method makes a persisted object of the DiaryDelegations class to become transient,
        /// it will be deleted from the database when doing flush() or commit() on the Session or Transaction
        /// </summary>
        /// <param name="pAssignNo">pAssignNo matching the ASSIGNNO field</param>
        public void Delete(Decimal pAssignNo)
        {
            // The object is loaded by a query first so that Session.Delete gets a persistent
            // instance. A missing number throws instead of silently deleting nothing.
            DiaryDelegations oDiaryDelegations = Fetch(pAssignNo);
            if (oDiaryDelegations == null) throw new Exception("Object not found , could not delete");
            Delete(oDiaryDelegations);
        }
        #endregion

        #region Dummy methods

        /// <summary>
        /// Returns the given DiaryDelegations unchanged
        /// </summary>
        public DiaryDelegations Dummy(DiaryDelegations pDiaryDelegations)
        {
            if (pDiaryDelegations == null) throw new ArgumentNullException("pDiaryDelegations");
            return pDiaryDelegations;
        }

        #endregion
    }
}
