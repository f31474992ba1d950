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
    /// Data-access factory for ContactCategories rows. By default the session scope is
    /// SessionScope.SessionFactory. In that scope the write methods reuse one open transaction,
    /// never commit it and never close the session, so the caller must call Commit() or
    /// CloseSession(true).
    /// </summary>
    [DataObject]
    public class ContactCategoriesFactory
    {
        /// <summary>
        /// Every method other than the constructor that takes a scope compares against this value.
        /// The FactoryManaged scope makes each write begin, commit and close on its own.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        /// <summary>
        /// Null means this factory holds no open transaction. Commit, RollBack and CloseSession
        /// reset it to null, and BeginTransaction(false) tests it to decide whether to open a new
        /// one.
        /// </summary>
        private ITransaction _lastTransaction = null;
        private List<ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// These criteria are added to every query that goes through the five-argument GetAll. They
        /// are added to the criteria passed in, so running a query twice with the same criteria
        /// adds them twice.
        /// </summary>
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                // Only the reference is compared. Assigning the same list instance does nothing,
                // and assigning null makes the next GetAll throw when it loops over Filters.
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }

        /// <summary>
        /// The session comes from the shared SessionFactory on every access, never from a field.
        /// After CloseSession, the next access gets whatever session GetSession then returns.
        /// </summary>
        public ISession Session
        {
            get { return SessionFactory.GetSession(); }
        }

        #region Ctors

        public ContactCategoriesFactory()
        {
        }

        public ContactCategoriesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Ensures that we can't have a half finished transaction. If the _lastTransaction 
        /// member is not null and the transaction is still active, a trace message is written.
        /// </summary>
        ~ContactCategoriesFactory()
        {
            // This check is skipped in the SessionFactory scope. That scope keeps transactions
            // open on purpose between calls, so an active transaction there is not treated as
            // forgotten.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    // The message is traced on the finalizer thread, outside any caller's try
                    // block. Leaving a transaction active in a non-default scope therefore
                    // surfaces at garbage collection time, not at the call that left it open.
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
            // A new transaction is opened when the scope is FactoryManaged, when pForce is true,
            // or when none is held. With pForce false in the default scope, a held transaction is
            // reused, so several writes share one commit.
            if ((_sessionScope == SessionScope.PerOperation || pForce) || _lastTransaction == null)
                _lastTransaction = SessionFactory.BeginTransaction();
        }

        /// <summary>
        /// Begins a transaction on the underlying session.
        /// </summary>
        private void BeginTransaction()
        {
            // The parameterless overload always forces a new transaction. Any transaction already
            // held is replaced in _lastTransaction without being committed.
            BeginTransaction(true);
        }

        /// <summary>
        /// Roll backs the current transaction, if there is one.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null) return;
            // A transaction that was already rolled back is left alone, and _lastTransaction is
            // not reset in that case.
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            // The rollback goes through the shared SessionFactory, not through _lastTransaction.
            // It acts on whatever transaction the factory currently tracks.
            SessionFactory.RollBackTransaction();

            // This is reached only after a rollback. If RollBackTransaction throws, the field
            // keeps its old value.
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
            // In the default scope, Commit(false) does nothing. Changes stay pending until the
            // public Commit() runs.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even when the commit throws. A later RollBack then
                    // sees null and returns without rolling back.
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
            // This always commits, whatever the scope. It is the only way to commit writes made in
            // the default scope.
            Commit(true);
        }

        /// <summary>
        /// Retrieves the current transaction
        /// </summary>
        /// <returns>The ITransaction object</returns>
        public ITransaction GetCurrentTransaction()
        {
            // The result may be null, either before any write or after a commit, rollback or
            // close.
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
            // The write methods call this with false, so the session is closed after each write
            // only in the FactoryManaged scope.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                SessionFactory.CloseSession();
                // Closing the session drops any transaction it held, so the reference is cleared
                // as well.
                _lastTransaction = null;
            }
        }
        #endregion

        #region Fetch
        /// <summary>
        /// Fetches the specified records.
        /// </summary> 
        /// <returns>a entity instance, or null if not found</returns>
        public ContactCategories Fetch(
            string pContact,
            string pCategorytype,
            string pCategory)
        {

            ContactCategories item = null;
            // Each key is checked before it is padded. Null or empty throws, and whitespace alone
            // passes.
            if (string.IsNullOrEmpty(pContact)) throw new ArgumentException("Argument Name:pContact. Primary Key Column must have a value (different from null or empty)");
            // Keys are right-padded with spaces to 6, 6 and 10 characters to match fixed-width
            // values. For example, "1" becomes "1     ". PadRight never truncates, so a longer key
            // is sent unchanged and matches no row.
            pContact = pContact.PadRight(6, ' ');
            if (string.IsNullOrEmpty(pCategorytype)) throw new ArgumentException("Argument Name:pCategorytype. Primary Key Column must have a value (different from null or empty)");
            pCategorytype = pCategorytype.PadRight(6, ' ');
            if (string.IsNullOrEmpty(pCategory)) throw new ArgumentException("Argument Name:pCategory. Primary Key Column must have a value (different from null or empty)");
            pCategory = pCategory.PadRight(10, ' ');

            try
            {
                ICriteria criteria = GetBasicCriteria();
                criteria.Add(Restrictions.Eq("Contact", pContact));
                criteria.Add(Restrictions.Eq("Categorytype", pCategorytype));
                criteria.Add(Restrictions.Eq("Category", pCategory));
                // UniqueResult throws if more than one row matches, and it returns null if none
                // match.
                item = (ContactCategories)criteria.UniqueResult();
                if (item == null) return null;
            }
            catch (Exception ex)
            {
                // The message is read and the exception is rethrown unchanged with its original
                // stack trace.
                String error = ex.Message;
                throw;
            }
            finally
            {
            }

            return item;
        }

        
        /// <summary>
        /// Fetches the records matching the given category type, category and contact as a collection.
        /// </summary>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ContactCategoriesCollection GetByCOC_CATCON(string pCategorytype, string pCategory, string pContact)
        {
            /* Get the criteria
			   ------------------------------------ */
            ICriteria criteria = GetBasicCriteria();

            /* Add the primary columns, if required
			   ------------------------------------ */
            pCategorytype = pCategorytype.PadRight(6, ' ');
            // These criteria use the mapped names, as Fetch does.
            criteria.Add(Restrictions.Eq("Categorytype", pCategorytype));

            // There is no null check here. A null argument throws NullReferenceException from
            // PadRight, not ArgumentException. The padding widths are the same as in Fetch.
            pCategory = pCategory.PadRight(10, ' ');
            criteria.Add(Restrictions.Eq("Category", pCategory));

            pContact = pContact.PadRight(6, ' ');
            criteria.Add(Restrictions.Eq("Contact", pContact));


            
            // This query goes through GetAll(ICriteria) directly, so Filters, sorting and paging
            // are not applied.
            return GetAll(criteria);
        }
        /// <summary>
        /// Fetches the records matching the given contact, category type and category as a collection.
        /// </summary>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ContactCategoriesCollection GetByCOC_CONCAT(string pContact, string pCategorytype, string pCategory)
        {
            /* Get the criteria
			   ------------------------------------ */
            ICriteria criteria = GetBasicCriteria();

            /* Add the primary columns, if required
			   ------------------------------------ */
            pContact = pContact.PadRight(6, ' ');
            // This applies the same three equality tests as GetByCOC_CATCON in a different order,
            // so both methods return the same rows.
            criteria.Add(Restrictions.Eq("Contact", pContact));

            pCategorytype = pCategorytype.PadRight(6, ' ');
            criteria.Add(Restrictions.Eq("Categorytype", pCategorytype));

            pCategory = pCategory.PadRight(10, ' ');
            criteria.Add(Restrictions.Eq("Category", pCategory));


            
            // As above, the factory Filters are not applied on this path.
            return GetAll(criteria);
        }

        /// <summary>
        /// Fetches the specified records given a virtual key (made up of the record keys)
        /// The format of the virtual key must match the schema configured primary key order
        /// and the columns are separted using the '^' separator character as in the example below.
        /// 
        ///		"1^P^G"
        /// </summary>
        /// <param name="pVirtualKey"></param>
        /// <returns></returns>
        public ContactCategories FetchVirtual(string pVirtualKey)
        {
            /* Check params
			   ------------------------------------ */
            if (string.IsNullOrEmpty(pVirtualKey))
                throw new ArgumentNullException("pVirtualKey");

            /* Split virtual key into separate parts
			   -------------------------------------*/
            string[] _keyParts = pVirtualKey.Split('^');

            /* Check if key parts match the schema configured primary key
			   count and order.
			   -----------------------------------------------------------*/
            if (_keyParts.Length != 3)
                throw new Exception(
                    "The virtual key format does not match the number of expected key values");

            /* Call the normal overload
			   ------------------------------------ */
            string pContact = _keyParts[0];

            // Empty parts are allowed through the split. Fetch then throws ArgumentException for
            // them. For example, "1^^G" fails on the category type.
            string pCategorytype = _keyParts[1];

            string pCategory = _keyParts[2];

            // The parts are padded inside Fetch. Parts given already padded, or with trailing
            // spaces, match the same way.
            return Fetch(pContact, pCategorytype, pCategory);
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
            // The RowCount projection makes the query return one integer instead of entities.
            int _counter = pCriteria.UniqueResult<int>();
            // Clearing the projection lets the caller reuse the same criteria to list entities
            // afterwards.
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

            return _counter;
        }


        /// <summary>
        /// Fetches all records as a collection.
        /// Be careful as this may be a very heavy load.
        /// </summary>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ContactCategoriesCollection GetAll()
        {
            /* Pass to overload with default criteria and ordering */
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// The alias passed here is the name that plain SQL fragments and sort paths must use to
        /// refer to this table.
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            // Each call builds a new criteria on the current session, so criteria do not share
            // filters or orders.
            ICriteria criteria = Session.CreateCriteria(typeof(ContactCategories), "ContactCategories");

            /* Handle an unexpected error creating the criteria, in 
			   the unlikely event that the session did not create one
			   ------------------------------------------------------- */
            if (criteria == null)
                throw new Exception("Failed to create criteria for ContactCategories");

            // Nothing is added to the criteria here. Factory Filters are applied only later, by
            // the five-argument GetAll.
            return criteria;
        }

        /// <summary>
        /// Fetches all records as a collection.
        /// Be careful as this may be a very heavy load.
        /// </summary>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ContactCategoriesCollection GetAll(ICriteria pCriteria)
        {
            /* Validate params
			   ------------------------------------- */
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            /* Fetch
			   ------------------------------------- */
            ContactCategoriesCollection obj = new ContactCategoriesCollection(this);
            // List fills the collection passed in, so the collection built with this factory as
            // its owner is the one returned.
            pCriteria.List(obj);
            return obj;
        }

        /// <summary>
        /// Fetches all records using a specific criteria and a particular sort order
        /// </summary>
        /// <param name="pCriteria"></param>
        /// <param name="pSortExpression"></param>
        /// <returns>A collection, it may be empty if no records were found</returns>
        public ContactCategoriesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            // Going through the five-argument overload means Filters are applied.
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
        public ContactCategoriesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria here is replaced by GetBasicCriteria() in the five-argument
            // overload.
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
        public ContactCategoriesCollection GetAll(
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
        ///    ContactCategories   |  ContactCategories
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
        public ContactCategoriesCollection GetAll(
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
                    // The SQL text is added to the WHERE clause unchanged, with no parameters.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }

                /* Apply any filters from the factory property ...
				  ------------------------------------------------- */
                foreach (ICriterion filter in Filters)
                {
                    // Filters are added to the criteria passed in. Reusing that criteria for a
                    // second query adds the filters again.
                    pCriteria.Add(filter);
                }

                /* Apply sorting ?
				  ---------------- */
                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    // Sort orders accumulate on the criteria, so calling this again appends
                    // further orders.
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
                    // A null first result resets the offset to 0, overwriting any offset already
                    // set on the criteria.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult.HasValue)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    // NHibernate reads -1 as no row limit. This clears any limit set earlier on
                    // the criteria.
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
            // Callers in this class check for empty first, so this throw is reached only through
            // direct or overriding calls.
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            // Only criteria created by a session are CriteriaImpl. Subcriteria or wrapped criteria
            // are rejected here.
            if (criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            string[] _sortCols = pSortExpression.Split(',');
            for (int i = 0; i < _sortCols.Length; i++)
            {
                string sortcol = _sortCols[i].Trim();
                // The term is trimmed first. A trailing " DESC" in any letter case sorts
                // descending, and a trailing " ASC" in any letter case is stripped.
                bool isDescending = sortcol.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
                if (!isDescending && sortcol.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase))
                    sortcol = sortcol.Substring(0, sortcol.Length - (" ASC").Length);
                string[] path = sortcol.Split('.');
                // Terms are split on '.', and the last segment is the property name. For example,
                // " a.b.Name DESC" gives path ["a","b","Name DESC"] and property "Name".
                string propertyName = path[path.Length - 1].Trim();
                if (isDescending)
                    propertyName = propertyName.Substring(0, propertyName.Length - (" DESC").Length).Trim();
                // A term with no dot is ordered on the root criteria.
                if (path.Length < 2)
                { /* No path */
                    pCriteria.AddOrder(new Order(propertyName, !isDescending));
                }
                else
                { /* Path */
                    // All segments but the last are joined back into a subcriteria alias. For
                    // example, "a.b.Name DESC" gives "a.b", as the term was trimmed.
                    string childName = CnvPath(path);
                    // The root alias itself, as in "ContactCategories.Category", orders the root
                    // criteria.
                    if (childName == criteriaImpl.Alias)
                        pCriteria.AddOrder(new Order(propertyName, !isDescending));
                    foreach (ICriteria childCriteria in criteriaImpl.IterateSubcriteria())
                    {
                        // If neither the root nor any subcriteria alias matches exactly, the term
                        // is dropped without error.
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
            // The last segment is left out because it is the property name, not part of the alias.
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) path += ".";
                path += pPath[i];
            }
            return path;
        }

        public void ReAttach(ContactCategories pContactCategories)
        {
            /* Validate params
			   ------------------------------------ */
            if (pContactCategories == null) throw new ArgumentNullException("pContactCategories");

            try
            {
                // LockMode.None reassociates a detached entity with the current session without a
                // database lock or version check.
                Session.Lock(pContactCategories, LockMode.None);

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
        /// Inserts a new ContactCategories entity.
        /// </summary>
        /// <param name="pContactCategories">The entity to insert</param>
        public void Insert(ContactCategories pContactCategories)
        {
            /* Validate params
			   ------------------------------------ */
            if (pContactCategories == null) throw new ArgumentNullException("pContactCategories");

            try
            {
                // In the default scope this reuses any transaction already held, so the insert
                // joins earlier uncommitted writes.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                Session.Save(pContactCategories);

                // In the default scope this does nothing, and the row is written only at a later
                // public Commit().
                Commit(false);
            }
            catch (Exception ex)
            {
                // The rollback undoes every write in the shared transaction, including earlier
                // ones made in the default scope.
                RollBack();
                String error = ex.Message;
                throw;
            }
            finally
            {
                // The session is closed only in the FactoryManaged scope. In the default scope it
                // stays open so the pending transaction survives.
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts a collection of ContactCategories entities.
        /// </summary>
        /// <param name="pListContactCategories">The entities to insert</param>
        public void Insert(System.Collections.Generic.IEnumerable<ContactCategories> pListContactCategories)
        {
            /* Validate params
			   ------------------------------------ */
            if (pListContactCategories == null) throw new ArgumentNullException("pListContactCategories");

            try
            {
                // All items share one transaction. If any Save fails, the whole batch is rolled
                // back.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                foreach (var pContactCategories in pListContactCategories)
                {
                    // A null item in the list reaches Session.Save without being checked first.
                    Session.Save(pContactCategories);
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
        /// Updates a ContactCategories entity.
        /// </summary>
        /// <param name="pContactCategories">The entity to update</param>
        public void Save(ContactCategories pContactCategories)
        {
            /* Validate params
			   ------------------------------------ */
            if (pContactCategories == null) throw new ArgumentNullException("pContactCategories");

            try
            {
                // The write pattern is the same as in Insert: the transaction is reused in the
                // default scope, and begun and committed per call in FactoryManaged.
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                Session.Update(pContactCategories);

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
        /// Deletes the specified ContactCategories entity.
        /// </summary>
        /// <param name="pContactCategories">The entity to delete</param>
        public void Delete(ContactCategories pContactCategories)
        {
            /* Validate params
			   ------------------------------------ */
            if (pContactCategories == null) throw new ArgumentNullException("pContactCategories");

            try
            {
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                Session.Delete(pContactCategories);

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
        /// Deletes the specified collection of ContactCategories entities.
        /// </summary>
        /// <param name="pListContactCategories">The entities to delete</param>
        public void Delete(System.Collections.Generic.IEnumerable<ContactCategories> pListContactCategories)
        {
            /* Validate params
			   ------------------------------------ */
            if (pListContactCategories == null) throw new ArgumentNullException("pListContactCategories");

            try
            {
                BeginTransaction(false);

                /* Invoke Nhibernate
				   ----------------- */
                foreach (var pContactCategories in pListContactCategories)
                {
                    // All deletes share one transaction. A failure rolls back the entire list.
                    Session.Delete(pContactCategories);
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
            string pContact,
            string pCategorytype,
            string pCategory)
        {
            /* Load the entity
			   ---------------------- */
            ContactCategories _item = Fetch(
                pContact,
                pCategorytype,
                pCategory);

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
        public ContactCategories Dummy(ContactCategories pContactCategories)
        {
            if (pContactCategories == null) throw new ArgumentNullException("pContactCategories");
            return pContactCategories;
        }
    }
}
