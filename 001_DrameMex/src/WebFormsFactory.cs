namespace DrameMex {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using System.Threading;
    using NHibernate;
    using NHibernate.Criterion;
    using NHibernate.Impl;
    using NHibernate.Tool.hbm2ddl;
    
    /// <summary>
    /// <para>Represents the NHibernate ActiveRecord specialization of <see cref="WebForms"/>.</para>
    /// </summary>

	[DataObject]
    public class WebFormsFactory {

        #region Attributes

        /// <summary>
        /// Holds the transaction begun by this factory. With the default SessionFactory scope, each
        /// CRUD call begins, commits and closes on its own; other scopes let one transaction span
        /// several calls.
        /// </summary>
        private ITransaction _lastTransaction;
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private List<ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// Property with extra criterions
        /// </summary>
        public List<ICriterion> Filters {
            // Filters are added to the parameterless Count and the five-argument GetAll only.
            // Fetch, Get, Count(ICriteria) and GetAll(ICriteria) ignore them.
            get { return _filters; }
            set {
                if (_filters != value) {
                    _filters = value;
                }
            }
        }

        /// <summary>
        /// Property.
        /// </summary>
        public ISession Session {
            // Each read asks SessionFactory for the session; none is cached on this factory.
            get { return SessionFactory.GetSession(); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public WebFormsFactory() {}
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public WebFormsFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }
         
        /// <summary>
        /// Destructor
        /// </summary>
        ~WebFormsFactory()
        {
            // Transactions outlive a call only outside the SessionFactory scope. The finalizer
            // only traces an active one; it neither commits nor rolls it back.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                { 
                    if (_lastTransaction.IsActive) System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    _lastTransaction = null;
                }
            }
        }
        #endregion

        #region General Private Services

        /// <summary>
        /// Method to begin a transaction based on session config
        /// </summary>
        /// <param name="pForce">Indicate to use force</param>
		private void BeginTransaction(bool pForce)
        {
            // In the SessionFactory scope, or when forced, a new transaction always starts.
            // Otherwise one starts only if none is held, so later calls join the first.
            if ((_sessionScope == SessionScope.SessionFactory || pForce) || _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        /// <summary>
        /// Method to begin a transaction forcing it
        /// </summary>
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// Method to roll back a transaction
        /// </summary>
        private void RollBack()
        {
            // With no transaction held there is nothing to undo. One already rolled back is only
            // forgotten, not rolled back twice.
            if (_lastTransaction == null) return;
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// Method to commit a transaction
        /// </summary>
        /// <param name="pForce">Indicate to use force</param>
		private void Commit(bool pForce)
        {
            // Outside the SessionFactory scope an unforced commit does nothing, and the caller
            // must call the public Commit().
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // Cleared even when the commit throws, so the next BeginTransaction starts a
                    // new transaction.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Method to commit a transaction forcing it
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        /// <summary>
        /// Method to retrieve the current transaction
        /// </summary>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Method to close a session
        /// </summary>
        /// <param name="pForce">Indicate to use force</param>
        public void CloseSession(bool pForce)
        {
            // CRUD methods pass false, so outside the SessionFactory scope the session stays open
            // for the caller to close.
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }
        #endregion
        
        #region Counting Services

        /// <summary>
        /// Method to Fetch a <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pFormId">The pFormId</param>
		public WebForms Fetch(int pFormId) {

            WebForms webForms = null;

           try
            {
				ICriteria crit = GetBasicCriteria();
				crit.Add(Restrictions.Eq("FormId", pFormId));
                // UniqueResult throws if more than one row matches, and returns null when none do.
                webForms = (WebForms)crit.UniqueResult();
				
				
                if (webForms == null)
                {
	                // return null - no boject returned
                    return null;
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
	
            // return item found
            return webForms;
		}

        /// <summary>
        /// Method to Get a <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pFormId">The pFormId</param>
		public WebForms Get(int pFormId) {

            WebForms webForms = null;

           try
            {
                // Get looks up by identifier and returns null when no row exists.
                webForms = Session.Get(typeof(WebForms), pFormId) as WebForms;
                if (webForms == null)
                {
	                // return null - no boject returned
                    return null;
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
	
            // return item found
            return webForms;
		}

        /// <summary>
        /// Method to count the <see cref="WebForms"/> rows
        /// </summary>
        public int Count ()
        {
            ICriteria crit = GetBasicCriteria();
            foreach (ICriterion criterion in Filters)
                crit.Add(criterion);
            return Count(crit);
        }

        /// <summary>
        /// Method to count the <see cref="WebForms"/> rows
        /// </summary>
        /// <param name="pCriteria">The pCriteria</param>
        public int Count (ICriteria pCriteria)
		{
	       	if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The row-count projection is removed again so the same criteria can still list
            // entities afterwards.
            pCriteria.SetProjection(Projections.RowCount());
            int results = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return results;
		}

        /// <summary>
        /// Method to get all the <see cref="WebForms"/> object
        /// </summary>
       public WebFormsCollection GetAll () 
        {
            // The basic criteria with no sort or paging gives every row from index 0, with Filters
            // applied.
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Returns a basic criteria object
        /// </summary>
		public ICriteria GetBasicCriteria() {
			// The root alias is WebForms.
			ICriteria crit = Session.CreateCriteria(typeof(WebForms), "WebForms");
			if (crit == null) throw new Exception("Failed to create criteria for WebForms");
			return crit;
		}

        /// <summary>
        /// Method to get all the <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pCriteria">The pCriteria</param>
        public WebFormsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            WebFormsCollection ret = new WebFormsCollection(this);

            // The collection is given this factory, and List fills it in place.
            pCriteria.List(ret);
            return ret;
        }

        /// <summary>
        /// Method to get all the <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pCriteria">The pCriteria</param>
        public WebFormsCollection GetAll (ICriteria pCriteria, string pSortExpression) 
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }
		
        /// <summary>
        /// Method to get all the <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pSortExpression">The sort expression to use</param>
        /// <param name="pFirstResult">The first result</param>
        /// <param name="pMaxResult">The max result</param>
        public WebFormsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria is replaced with a new basic criteria in the five-argument overload.
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Method to get all the <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pCriteria">The pCriteria</param>
        /// <param name="pSortExpression">The sort expression</param>
        /// <param name="pFirstResult">The first result</param>
        /// <param name="pMaxResult">The max result</param>
        /// <returns></returns>
        public WebFormsCollection GetAll (ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult) 
        {
            return(GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult));
        }

        /// <summary>
        /// Method to get all the <see cref="WebForms"/> object
        /// </summary>
        /// <param name="pCriteria">The pCriteria</param>
        /// <param name="pSQLExpression">The pSQLExpression</param>
        /// <param name="pSortExpression">The sort expression</param>
        /// <param name="pFirstResult">The first result</param>
        /// <param name="pMaxResult">The max result</param>
        /// <returns></returns>
        public WebFormsCollection GetAll (ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult) 
        {
            if (pCriteria == null) pCriteria = GetBasicCriteria();
            try
			{
				//if the caller has specified a sql cluase, then add this
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// The SQL fragment is added unchanged as an extra restriction.
					pCriteria.Add(Expression.Sql(pSQLExpression)) ;
				}

                foreach (ICriterion criterion in Filters) {
                    pCriteria.Add(criterion);
                }

				if (!string.IsNullOrEmpty(pSortExpression))
				{
                    ApplySorting(pCriteria, pSortExpression);
				}
                
				if (pFirstResult.HasValue) {
					pCriteria.SetFirstResult(pFirstResult.Value);
				} else {
					pCriteria.SetFirstResult(0 );
				}

				if (pMaxResult.HasValue) {
					pCriteria.SetMaxResults(pMaxResult.Value);
				} else {
					// -1 clears any row limit set earlier on a reused criteria.
					pCriteria.SetMaxResults(-1);
				}
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                throw;
            }
            finally {
            }

            return GetAll(pCriteria);
        }

		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression) {
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
			CriteriaImpl crit = pCriteria as CriteriaImpl;
			if (crit == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			// add the asc/desc parameter
			// We can deal with one level of nesting for an order by specified by FT.Xyz , ie OINVOICE.InvoiceNumber
			// multiple sub tables can be deal with generically but we have not implemented this
			// For example, if the parameter was LOB.EMPLOYER.ID nested sub criteria for 
			// lineOfBusiness.employer. You would have to add this level of nesting as well.
			// .. This is routine for a developer to write but has not been automatically implemented yet

			foreach (string sortPart in pSortExpression.Split(new char[] { ',' })) {
				// Only a case-sensitive " DESC" suffix means descending; any other suffix stays
				// part of the field name.
				bool reverseOrder = sortPart.Trim().EndsWith(" DESC");
				string[] parts = sortPart.Trim().Split(new char[] { '.' });
				string rawFieldname = parts[parts.Length-1].Trim();
				if (reverseOrder) {
					// Removes the five characters of " DESC". For example, "OINVOICE.InvoiceNumber
					// DESC" gives parts "OINVOICE" and "InvoiceNumber".
					rawFieldname = rawFieldname.Substring(0, rawFieldname.Length - 5);
				}
			
				// The path is matched against existing subcriteria aliases. If none match, no
				// order is added for this part.
				if (parts.Length >= 2) {
					string path = CnvPath(parts);
					foreach (ICriteria crit2 in crit.IterateSubcriteria()) {
						if (crit2.Alias == path) {
							crit2.AddOrder(new Order(rawFieldname, !reverseOrder));
						}
					}
				} else {
					pCriteria.AddOrder(new Order(rawFieldname, !reverseOrder));
				}
			}
		}

		private string CnvPath(string[] pPath) {
			if (pPath == null) throw new ArgumentNullException("pPath");
			string ret = string.Empty;
			// Joins all parts except the last, so "A.B.Name" gives "A.B".
			for (int i = 0; i < pPath.Length - 1; i++) {
				if (i > 0) ret += ".";
				ret += pPath[i];
			}
			return ret;
		}

        #endregion

        #region CRUD Services

        /// <summary>
        /// Method to make the object attached to this ISession
        /// </summary>
        public void ReAttach(WebForms pWebForms) {

		   // Appease FxCop
		   if (pWebForms == null) throw new ArgumentNullException("pWebForms");

           try
            {
					// LockMode.None re-associates a detached object with the session without a
					// version check.
					Session.Lock(pWebForms, LockMode.None);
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

        /// <summary>
        /// Method to show the create the object
        /// </summary>
        public void Insert(WebForms pWebForms) {

		   // Appease FxCop
		   if (pWebForms == null) throw new ArgumentNullException("pWebForms");

           try
            {
                // In the SessionFactory scope this is one transaction per call. Otherwise the call
                // joins the held transaction, and commit and close are left to the caller.
                BeginTransaction(false);
                Session.Save(pWebForms);
                Commit(false);
            }
            catch (Exception ex)
            {
                // Rolls back for any exception, whatever the scope, then rethrows with the
                // original stack trace.
                RollBack();
                string str = ex.Message;
				// we want to roll back the transaction for any type of exception
                throw;
            }
            finally 
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Method to show the create list of objects
        /// </summary>
        public void Insert(IEnumerable<WebForms> pListWebForms) {

            // Appease FxCop
            if (pListWebForms == null) throw new ArgumentNullException("pListWebForms");

            try
            {
                BeginTransaction(false);
                // All saves share one transaction, so one failure rolls back the whole list. An
                // empty list commits an empty transaction.
                foreach (WebForms webForms in pListWebForms) {
                    Session.Save(webForms);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
                // we want to roll back the transaction for any type of exception
                throw;
            }
            finally 
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Method to show the update the object
        /// </summary>
        public void Save(WebForms pWebForms) {
				   // Appease FxCop
		   if (pWebForms == null) throw new ArgumentNullException("pWebForms");

           try
            {
                BeginTransaction(false);
					// Update re-associates the object, and it must already have an identifier.
					Session.Update(pWebForms);

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;

				// we want to roll back the transaction for any type of exception

                throw;
            }
            finally 
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Method to show the delete the object
        /// </summary>
        public void Delete(WebForms pWebForms) {
				   // Appease FxCop
		   if (pWebForms == null) throw new ArgumentNullException("pWebForms");

           try
            {
                BeginTransaction(false);
                Session.Delete(pWebForms);
				
						
				        Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
				// we want to roll back the transaction for any type of exception
                throw;
            }
            finally 
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Method to show the delete list of objects
        /// </summary>
        public void Delete(IEnumerable<WebForms> pListWebForms) {

            // Appease FxCop
            if (pListWebForms == null) throw new ArgumentNullException("pListWebForms");

            try
            {
                BeginTransaction(false);
                // All deletes share one transaction, so a failure undoes the whole list.
                foreach (WebForms webForms in pListWebForms) {
                    Session.Delete(webForms);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string str = ex.Message;
                // we want to roll back the transaction for any type of exception
                throw;
            }
            finally 
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Method to show the delete the object
        /// </summary>
		public  void Delete(int pFormId) {
			// The object is loaded before deleting. A missing id throws a plain Exception, not a
			// null return.
			WebForms webForms = Fetch(pFormId);
			if (webForms == null) throw new Exception ("Object not found , could not delete");
            Delete(webForms);
        }

        /// <summary>
        /// Use this method to trick the code analyzer
        /// </summary>
        public WebForms Dummy(WebForms pWebForms) {
		   // Appease FxCop
		   if (pWebForms == null) throw new ArgumentNullException("pWebForms");
		   // Returns the argument unchanged.
		   return pWebForms;
		}
        #endregion


    }
}
