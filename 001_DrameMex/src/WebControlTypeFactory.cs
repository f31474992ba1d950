using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Cfg;
using System.ComponentModel;
using NHibernate.Driver;

namespace DrameMex
{
    [DataObject]
    public class WebControlTypeFactory
    {

        #region Properties

        /// <summary>
        /// The default mode leaves transactions and sessions to be committed and closed explicitly,
        /// not per call.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;

        private ITransaction _lastTransaction;

        // Custom filters passed to the fetch operations from DAL

        private List<NHibernate.Criterion.ICriterion> _filters = new List<NHibernate.Criterion.ICriterion>();

        /// <summary>
        /// Filters to be used by the fetch operations
        /// </summary>
        public List<NHibernate.Criterion.ICriterion> Filters
        {
            get
            {
                return _filters;
            }

            set
            {
                // Assigning the same list is a no-op; a null assignment is stored and would fail
                // when fetches enumerate it.
                if (_filters != value)
                    _filters = value;
            }
        }
        #endregion
        #region Constructors

        public WebControlTypeFactory()
        {
        }


        public WebControlTypeFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }


        /// <summary>
        /// Finalizer check that a transaction begun in a non-default session mode was committed or
        /// rolled back before the factory is collected.
        /// </summary>
        ~WebControlTypeFactory()
        {
            // In the default SessionFactory mode nothing is checked at finalization.
            if (_sessionScope == SessionScope.SessionFactory) return;

            if (_lastTransaction != null)
            {
                // An exception thrown from a finalizer runs on the finalizer thread and can
                // terminate the process, so the unfinished transaction is reported through tracing.
                if (_lastTransaction.IsActive)
                {
                    System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                }
                _lastTransaction = null;
            }
        }

        #endregion
        #region Methods

        private void BeginTransaction(bool pForce)
        {
            //Begin a Transaction if we
            //1. If we are in Transaction Percall SessionScope mode - need to begin a transaction for each operation
            //2. If there is no on-going transaction
            if ((_sessionScope == SessionScope.PerOperation || pForce) || _lastTransaction == null)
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
            // Rollback only if we have an on-going transaction
            if (_lastTransaction == null || _lastTransaction.WasRolledBack) { _lastTransaction = null; return; }

            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }


        private void Commit(bool pForce)
        {
            // If we are in PerOperation session scope - go ahead and commit the transaction on the 
            // call itself
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }

                finally
                {
                    // Cleared even when the commit throws, so a later BeginTransaction(false)
                    // starts a fresh transaction.
                    _lastTransaction = null;
                }
            }
        }


        public void Commit()
        {
            Commit(true);
        }


        public ISession Session
        {
            get
            {
                return SessionFactory.GetSession();
            }
        }


        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }


        public void CloseSession(bool pForce)
        {
            // If we are in PerOperation session scope - go ahead and close the session on the 
            // call itself
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }


        #region Fetching

    
        public WebControlType Fetch(int pControlTypeID)
        {
            WebControlType webControlType = null;
                    
            try
            {
                ICriteria criteria = this.GetBasicCriteria();
                criteria.Add(Restrictions.Eq("ControlTypeID", pControlTypeID));
                // UniqueResult throws if more than one row matches, which cannot happen for a
                // unique identifier.
                webControlType = criteria.UniqueResult() as WebControlType;
        		if (webControlType == null) return null;
                
                }

			catch (Exception exception)
			{
				String s = exception.Message;
				throw;
			}

			finally
			{
			 //Empty
			}
            
            return webControlType;
        }

        /// <summary>
        /// Fetch a WebControlType object by passing the 'id' 
        /// </summary>
        /// <param name="pControlTypeID">Pass the Object Identifier to fetch the object</param>
        /// <returns>WebControlType object</returns>
        
        public WebControlType Get(int pControlTypeID)
        {
            WebControlType webControlType = null;

            try
            {
                // Session.Get may return a cached instance from the current session without
                // querying the database.
                webControlType = this.Session.Get(typeof(WebControlType), pControlTypeID) as WebControlType;
                if (webControlType == null) return null;
            }

			catch (Exception exception)
			{
				String s = exception.Message;
				throw;
			}

			finally
			{
				//Empty
			}

            return webControlType;
        }

        #endregion


        #region <!--Fetching-->


        /// <summary>
        /// Counts the number of rows matching the criteria
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion criterion in Filters)
                criteria.Add(criterion);
            return this.Count(criteria);
        }


        /// <summary>
        /// Counts the number of rows matching the crietria
        /// </summary>
        /// <param name="pCriteria"></param>
        /// <returns></returns>
        public int Count(ICriteria pCriteria)
        {

            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The projection is swapped to a row count only for the query and then cleared, so the
            // same criteria can be reused for listing afterwards.
            pCriteria.SetProjection(Projections.RowCount());
            int count = pCriteria.UniqueResult<int>();
            // Without clearing, a later List on this criteria would return the count instead of
            // entities.
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return count;
        }


        public WebControlTypeCollection GetAll()
        {
            // Note this overload skips Filters, the SQL condition, sorting and paging; it goes
            // through the five-argument overload only so paging defaults are reset.
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        
        /// <summary>
        /// Returns a basic Criteria implementation for this type
        /// </summary>
        /// <returns></returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria criteria = this.Session.CreateCriteria(typeof(WebControlType), "WebControlType");
            // Guard against a null criteria so callers always receive a usable object.
            if (criteria == null) throw new Exception("Failed to create criteria for WebControlType");
            return criteria;
        }

        /// <summary>
        /// Fetch all rows matching the Criteria
        /// </summary>
        /// <param name="pCriteria"></param>
        /// <returns></returns>
        public WebControlTypeCollection GetAll(NHibernate.ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The collection is given this factory so its items can be tied back to the same
            // session mode.
            WebControlTypeCollection collection = new WebControlTypeCollection(this);
            pCriteria.List(collection);
            return collection;
        }


        public WebControlTypeCollection GetAll(NHibernate.ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }


        public WebControlTypeCollection GetAll(String pSortExpression, Nullable<int> pFirstResult, Nullable<int> pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }


        public WebControlTypeCollection GetAll(NHibernate.ICriteria pCriteria, String pSortExpression, Nullable<int> pFirstResult, Nullable<int> pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }


        public WebControlTypeCollection GetAll(NHibernate.ICriteria pCriteria, string pSQLExpression, string pSortExpression, Nullable<int> pFirstResult, Nullable<int> pMaxResult)
        {

            // Load the default criteria if no custom criteria is passed
            if (pCriteria == null) pCriteria = GetBasicCriteria();

			try
			{
                if (!String.IsNullOrEmpty(pSQLExpression))
                {
                    // The raw SQL condition is inserted into the WHERE clause as given, with no
                    // parameters.
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }

                // Add all the custom filters that were set by the caller
                foreach (ICriterion criterion in Filters)
                {
                    // Filters are added to the criteria object itself, so calling this twice with
                    // the same criteria adds them twice.
                    pCriteria.Add(criterion);
                }
                

                // Apply Sorting
                if (!String.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }

                    // Apply First & Max Results for Paging
                    if (pFirstResult.HasValue)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }

                else
                {
                    // Paging is always reset so a reused criteria does not keep an offset or limit
                    // from an earlier call; 0 means start at the first row.
                    pCriteria.SetFirstResult(0);
                }
                if (pMaxResult.HasValue)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }

                else
                {
                    // -1 removes any row limit.
                    pCriteria.SetMaxResults(-1);
                }
                

			}


			catch (Exception exception)
			{
				String s = exception.Message;
				throw;
			}

			finally
			{
				//Empty
			}

            return GetAll(pCriteria);
        }


        /// <summary>
        /// Applies sorting to the underlying criteria. This is called by all the GetAll and paged versions
        /// of GetAll methods internally - this method applies sorting to proper sub-criteria objects. 
        /// For eg, if we have a parent object with a child, and we're trying to apply sorting on a property of the child, 
        /// sorting cannot be applied to the base criteria. This method correctly identifies the sub-critieria here 
        /// and applies the sorting accordingly
        /// </summary>
        /// <param name="pCriteria">Base Criteria</param>
        /// <param name="pSortExpression">Example: "CustomerName,OrderDate DESC" or
        /// "Customer.CustomerName,OrderDate DESC"</param>
        protected virtual void ApplySorting(NHibernate.ICriteria pCriteria, string pSortExpression)
        {
            // Throw errors for empty input
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (String.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            // Sub-criteria can only be enumerated on the concrete CriteriaImpl, so criteria from
            // any other ICriteria implementation are rejected here.
            NHibernate.Impl.CriteriaImpl criteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // We can have multiple sort expressions, seperated by a comma
            foreach (string expression in pSortExpression.Split(','))
            {
                // Lookup if the expression ends with the work "DESC"
                string e = expression.Trim();
                // Each comma-separated term is trimmed, so "Name DESC, Date" sorts Name
                // descending and "Date" ascending.
                bool isDesc = e.EndsWith(" DESC");

                // Split by "."
                string[] splitExpressions = e.Split('.');

                // First remove the "DESC" text from the last segment, if exists 
                string colName = splitExpressions[splitExpressions.Length - 1].Trim();
                // A segment ending in " DESC" loses its last five characters, e.g. "OrderDate
                // DESC" becomes "OrderDate"; a lowercase " desc" is not matched and stays in the
                // column name.
                if (isDesc) colName = colName.Substring(0, colName.Length - 5);

                // If we still have 1 expression - its a simple property name
                // Just sort using the direct criteria
                if (splitExpressions.Length < 2)
                {
                    pCriteria.AddOrder(new Order(colName, !isDesc));
                    continue;
                }

                // If we have more than 1 split expression, we need to add sorting to a sub-criteria 

                // In the above example, we want to reach the criteria for the "Customer" property
                // To do this, we need an alias for it. 
                // The alias is assumed to be the property path without its last segment
                string subCriteriaPath = CnvPath(splitExpressions);

                // Loop to find the sub-criteria bearing the alias
                foreach (NHibernate.ICriteria subCriteria in criteriaImpl.IterateSubcriteria())
                {
                    // Apply sorting to that criteria
                    if (subCriteria.Alias == subCriteriaPath)
                    {
                        subCriteria.AddOrder(new Order(colName, !isDesc));
                    }
                }
            }
        }

        private String CnvPath(String[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            String pRet = String.Empty;
            // Joins every segment except the last with dots; a single-segment path yields an empty
            // string.
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) pRet += "."; 
                pRet += pPath[i];
            }
            return pRet;
        }
        #endregion

        #region Modifications


        /// <summary>
        /// If the object was Fetched in SessionScope.TransactionPerPage, and then we need to call an update 
        /// in SessionScope.PerOperation, then we need to Re-attach the object to he sessionFactory
        /// This can be done by a call to this methods
        /// </summary>
        /// <param name="pWebControlType"></param>
        public void ReAttach(WebControlType pWebControlType)
        {
            if (pWebControlType == null) throw new ArgumentNullException("pWebControlType");

			try
			{
				Session.Lock(pWebControlType, LockMode.None);
			}

			catch (Exception exception)
			{

				string s = exception.Message;
				throw;
			}

			finally
			{
				
			}
        }


    	/// <summary>
        /// Insert a new WebControlType object
        /// </summary>
		/// <param name="pWebControlType"></param>
       
       	public void Insert(WebControlType pWebControlType)
        {
			if (pWebControlType == null) throw new ArgumentNullException("pWebControlType");
            
            try
			{
				BeginTransaction(false);
												Session.Save(pWebControlType);
				Commit(false);
			}


			catch (Exception exception)
			{
				// Rollback runs before the exception is rethrown, and the finally block then
				// closes the session in PerOperation mode.
				RollBack();
				string e = exception.Message;
				throw;
			}

			finally
			{
				CloseSession(false);
			}
        }


        public void Insert(IEnumerable<WebControlType> pListWebControlType)
        {
			if (pListWebControlType == null) throw new ArgumentNullException("pListWebControlType");

			try
			{
				// One transaction covers the whole list, so a failure on any item rolls back every
				// save in this call.
				BeginTransaction(false);
            	
				foreach(WebControlType webControlType in pListWebControlType)
				{
				    Session.Save(webControlType);
				}
            	
				Commit(false);              
			}


			catch (Exception exception)
			{
				RollBack();
				string e = exception.Message;
				throw;
			}

			finally
			{
				CloseSession(false);
			}
        }

        #endregion

        /// <summary>
        /// Update the modifications made to this object
        /// </summary>
		/// <param name="pWebControlType"></param>
        
        public void Save(WebControlType pWebControlType)
        {
			if (pWebControlType == null) throw new ArgumentNullException("pWebControlType");
            
            try
			{
				BeginTransaction(false);
																	
					// Update attaches the object to the session; it fails if another instance with
					// the same identifier is already loaded there.
					Session.Update(pWebControlType);
				Commit(false);
			}


			catch (Exception exception)
			{
				RollBack();
				string e = exception.Message;
				throw;
			}

			finally
			{
				CloseSession(false);
			}
        }

        #region Removal/Deletion
        /// <summary>
        /// Delete the object
        /// </summary>
		/// <param name="pWebControlType"></param>
        
        public void Delete(WebControlType pWebControlType)
        {
        	
			if (pWebControlType == null) throw new ArgumentNullException("pWebControlType");

			try
			{
				BeginTransaction(false);
				Session.Delete(pWebControlType);                
				Commit(false);
			}


			catch (Exception exception)
			{
				RollBack();
				string e = exception.Message;
				throw;
			}

			finally
			{
				CloseSession(false);
			}
		}
        

        /// <summary>
        /// Delete a collection of WebControlType Objects
        /// </summary>
		/// <param name="pListWebControlType"></param>
                        
        public void Delete(IEnumerable<WebControlType> pListWebControlType)
        {
			if (pListWebControlType == null) throw new ArgumentNullException("pListWebControlType");

			try
			{
				// All deletes share one transaction; one failure undoes them all.
				BeginTransaction(false);

				foreach(WebControlType webControlType in pListWebControlType)
				{
				    Session.Delete(webControlType);
				}                
				
				Commit(false);
			}


			catch (Exception exception)
			{
				RollBack();
				string e = exception.Message;
				throw;
			}

			finally
			{
				CloseSession(false);
			}
		}

        /// <summary>
        /// Delete a WebControlType Object
        /// Uses the Identifier to fetch the object and delete it from the DB.
        /// Therefore, make sure the Identifier is filled in correctly by the calling application
        /// </summary>
        /// <param name="pControlTypeID">Pass the Identifier of the WebControlType object to be deleted</param>
        
		public void Delete(int pControlTypeID)
        {
			// Fetch runs a criteria query by ID; a missing row becomes an exception rather than a
			// silent no-op.
			WebControlType webControlType = Fetch(pControlTypeID);
			if (webControlType == null) throw new Exception("Object not found , could not delete");
            
			Delete(webControlType);
        }

        #endregion
        #region Dummy
        /// <summary>
        /// This method returns the WebControlType object passed as a parameter. This method is used
		/// in UI scenarios
        /// </summary>		
		/// <param name="pWebControlType"></param>
        /// <returns>WebControlType object</returns>

		public WebControlType Dummy(WebControlType pWebControlType)
        {
			// Returns its argument unchanged; null is rejected so UI binding always gets an
			// object.
			if (pWebControlType == null) throw new ArgumentNullException("pWebControlType");
			return pWebControlType;
        }
        #endregion

        #endregion



     
        
    }
}
