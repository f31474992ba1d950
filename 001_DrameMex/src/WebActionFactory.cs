using System;
using System.ComponentModel;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;
using NHibernate.Mapping;
using DrameMex.Validation;

namespace DrameMex
{
	/// <summary>
	/// WebAction DAO Factory class. 
	/// Mapped to SQL Table <b>Action</b> 
	/// </summary>
	[DataObject]
	public class WebActionFactory 
	{
	    private ITransaction _lastTransaction;
	    /// <summary>
	    /// By default the session belongs to SessionFactory, which affects how transactions and
	    /// closing behave.
	    /// </summary>
	    private SessionScope _sessionScope = SessionScope.SessionFactory;
	    private List<ICriterion> _filters = new List<ICriterion>();
		
		#region "Constructors "
		/// <summary>
		/// Minimal constructor, will use a session owned by SessionFactory 
		/// </summary>
        public WebActionFactory()
		{
		}
		/// <summary>
		/// Full constructor 
		/// </summary>
        public WebActionFactory(SessionScope pSessionScope)
		{
            _sessionScope = pSessionScope;
		}
		#endregion
			
		#region "Public propeties "
        /// <summary>
        /// Allows to define custom filters. <br/>
        /// This custom filters are applied on 
        /// <see cref="GetAll()"/> 
        /// and <see cref="Count()"/> methods 
        /// </summary>
        public List<ICriterion> Filters
        {
            get
            {
                return _filters;
            }
            set
            {
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }
		        
		public ISession Session 
		{
			get 
			{
				return SessionFactory.GetSession();
			}
		}
		#endregion
		
		#region " Finalization "
		/// <summary>
		/// For any scope other than SessionFactory, an active transaction left open is reported
		/// by the finalizer.
		/// </summary>
		~WebActionFactory() 
        {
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
		#endregion

		#region "Transaction / Session management "
		/// <summary>
		/// Begins a transaction 
		/// </summary>
        private void BeginTransaction(bool pForce) 
		{
			// Under PersistentSession a non-forced call reuses the open transaction, so several
			// saves can share one transaction until Commit() is called.
			if (_sessionScope != SessionScope.FactoryScope || pForce || _lastTransaction == null)
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}
		/// <summary>
		/// Begins a transaction 
		/// </summary>
        private void BeginTransaction()
		{
			BeginTransaction(true);
		}
		/// <summary>
		/// Roll backs a transaction 
		/// </summary>
        private void RollBack()
		{
			if (_lastTransaction == null) return;
			// A transaction already rolled back is not rolled back again.
			if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}
		/// <summary>
		/// Commits a transaction 
		/// </summary>
		private void Commit(bool pForce) 
		{
			// A non-forced commit is skipped under PersistentSession; Commit() forces it. The
			// reference is cleared even if the commit throws.
			if (_sessionScope != SessionScope.FactoryScope || pForce)
			{
				try 
				{
					SessionFactory.CommitTransaction();
				}
				finally 
				{
					_lastTransaction = null;
				}
			}
		}
		/// <summary>
		/// Commits a transaction 
		/// </summary>
		public void Commit() 
		{
            Commit(true);
		}
		/// <summary>
		/// Return the current transaction
		/// </summary>
		public ITransaction GetCurrentTransaction() 
		{
			return _lastTransaction;
		}

		/// <summary>
		/// Closes the current Session. 
		/// </summary>
        public void CloseSession(bool pForce)
		{
			// A non-forced close leaves a PersistentSession open.
			if (_sessionScope != SessionScope.FactoryScope || pForce)
			{
				SessionFactory.CloseSession();
                _lastTransaction = null;
			}
		}
		#endregion

        #region " GetOne "
        /// <summary>
        /// Fetches the object through a criteria query
        /// </summary>
        /// <param name="pActionID">PK value of the object to fetch</param>
        /// <returns>A  WebAction object</returns>
        public WebAction Fetch(int pActionID)
        {
            WebAction voWebAction = null;
            try
            {
                ICriteria voCriteria = GetBasicCriteria();

                voCriteria.Add(Restrictions.Eq("ActionID", pActionID));
                
                // UniqueResult throws if more than one row matches the ID.
                voWebAction = (WebAction)voCriteria.UniqueResult();
                if (voWebAction == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                throw;
            }
            finally
            {
            }
            return voWebAction;
        }
        #endregion

		#region " GetById "
        /// <summary>
        /// Retrieves a WebAction object by its PK , eventually from the second level cache
        /// </summary>
        /// <param name="pActionID">PK value of the object to retrieve</param>
        /// <returns>An <see cref="WebAction" /> object</returns>
		public WebAction Get(int pActionID)
        {
        	WebAction voWebAction = null;
            try
            {
                // Session.Get may return an instance already in the session or cache without
                // querying.
                voWebAction = Session.Get(typeof(WebAction), pActionID) as WebAction;
                if (voWebAction == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
        		string msg = ex.Message;
                throw;
            }
            finally
            {
            }
            return voWebAction;
        }
		#endregion
	
		#region "Count "And BasicCriteria
        /// <summary>
        /// Counts the total number of WebAction 
        /// </summary>
        public int Count()
        {
            ICriteria voCriteria = GetBasicCriteria();
            foreach (ICriterion icr in Filters)
            {
                voCriteria.Add(icr);
            }
            return Count(voCriteria);
        }

        /// <summary>
        /// Counts the total number of objects regarding an ICriteria criteria
        /// </summary>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The row-count projection is removed afterwards so the same criteria can still return
            // entities.
            pCriteria.SetProjection(Projections.RowCount());
            int rowCount = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return rowCount;
        }
        #endregion

		#region " GetAll "
		/// <summary>
        /// Retrieves all objects (no filtering) 
		/// </summary>
        public WebActionCollection GetAll() 
		{
			return GetAll(GetBasicCriteria(), null, null, null, null);
		}
        /// <summary>
        /// Retrieves basic criteria for WebAction entities
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            ICriteria voICriteria = Session.CreateCriteria(typeof(WebAction), "WebAction");
            if (voICriteria == null) throw new Exception("Failed to create criteria for WebAction");
            return voICriteria;
        }
        /// <summary>
        /// Retrieves all objects filtered by a custom ICriteria 
        /// </summary>
        /// <param name="pCriteria">NHibernate based filtering</param>
        public WebActionCollection GetAll(ICriteria pCriteria) 
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			WebActionCollection voCol = new WebActionCollection(this);
        	pCriteria.List(voCol);
            return voCol;
		}
        /// <summary>
        /// Retrieves all objects filtered by a custom ICriteria, ordered by pSortExpression
        /// </summary>
        /// <param name="pCriteria">NHibernate based filtering</param>
        /// <param name="pSortExpression">A SQL expression for Ordering</param>
        public WebActionCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }
        /// <summary>
        /// Retrieves all objects ordered by pSortExpression
        /// </summary>
        /// <param name="pSortExpression">A SQL expression for Ordering</param>
        /// <param name="pFirstResult">Index of the first result for paging</param>
        /// <param name="pMaxResult">Number of results per page</param>
        public WebActionCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves all objects filtered by a custom ICriteria, ordered by pSortExpression
        /// </summary>
        /// <param name="pCriteria">NHibernate based filtering</param>
        /// <param name="pSortExpression">A SQL expression for Ordering</param>
        /// <param name="pFirstResult">Index of the first result for paging</param>
        /// <param name="pMaxResult">Number of results per page</param>
        public WebActionCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }
		/// <summary>
		/// Retrieves all objects filtered by a custom ICriteria and a SQL expression.
		/// Ordered by pSortExpression
		/// </summary>
		/// <param name="pCriteria">NHibernate based filtering</param>
		/// <param name="pSQLExpression">SQL based filtering</param>
        /// <param name="pSortExpression">A SQL expression for Ordering</param>
        /// <param name="pFirstResult">Index of the first result for paging</param>
        /// <param name="pMaxResult">Number of results per page</param>
        public WebActionCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // Filters and paging are added to the passed criteria itself, so reusing it carries
            // them forward.
            if (pCriteria == null) pCriteria = GetBasicCriteria();
		    try
		    {
				if (!string.IsNullOrEmpty(pSQLExpression)) 
				{
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}
				// Custom Filters are applied on every call, in addition to pSQLExpression.
				foreach (ICriterion icr in Filters)
		       	{
		       		pCriteria.Add(icr);
				}
				// Apply Sorting ....
				if (!string.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}
                //Apply Pagination ....
                if (pFirstResult.HasValue)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                } else {
                    pCriteria.SetFirstResult(0);
                }
                if (pMaxResult.HasValue)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    // -1 means no row limit.
                    pCriteria.SetMaxResults(-1);
                }
		    }
            catch (Exception ex)
            {
				string msg = ex.Message;
                throw;
            }
            finally
            {
            }
            // Executes ...
            return GetAll(pCriteria);
        }
 		#endregion

		#region " Sorting "
        /// <summary>
        /// Applies custom sorting to the passed Criteria.<br/>
        /// Sorting would take place for any 2-level path,<br/>
        /// by matching the path against the aliases of existing subcriteria,<br/>
        /// and applying sort only to those who match.<br/>
        /// this function will not create any "orphan" criteria.
        /// </summary>
        /// <param name="pCriteria">Presumably root-level criteria</param>
        /// <param name="pSortExpression">Full Sort expression</param>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
            
            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            if (criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // Comma-separated entries, each "path.field" with an optional trailing " DESC". For
            // example, "Client.Name DESC" sorts the subcriteria aliased "Client" by Name,
            // descending.
            string[] expressions = pSortExpression.Split(',');
            for (int i = 0; i < expressions.Length; i++ )
            {
                string expression = expressions[i].Trim();

                bool desc = expression.EndsWith(" DESC");

                string[] pathToColumn = expression.Split('.');
                // Trimming happens before the 5-character " DESC" suffix is removed, so the suffix
                // must be the last text in the entry.
                string fieldName = pathToColumn[pathToColumn.Length - 1].Trim();
                if (desc)
                {
                    fieldName = fieldName.Substring(0, fieldName.Length - 5);
                }
                // A bare field name sorts the root criteria.
                if(pathToColumn.Length < 2){
                    pCriteria.AddOrder(new Order(fieldName, !desc));

                }else{
                    //2-level sorting
                    string key = CnvPath(pathToColumn);

                    // Only subcriteria whose alias equals the path are ordered; a path with no
                    // matching alias is ignored.
                    foreach (ICriteria subCriteria in criteriaImpl.IterateSubcriteria())
                        if (subCriteria.Alias == key)
                        {
                            subCriteria.AddOrder(new Order(fieldName, !desc));
                        }
                }
            }//for
        }

        /// <summary>
        /// Joins every part except the last with dots. For example, ["a","b","c"] gives "a.b".
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string key = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) key += ".";
                key += pPath[i];
            }
            return key;
        }
        #endregion
		
		#region "Save & update mathods "
		/// <summary>
		/// Reattaches pWebAction to the current session. 
		/// Use 
		/// <see cref="Insert(WebAction)"/> 
		/// for inserts 
		/// </summary>
		public void ReAttach(WebAction pWebAction)
		{
			if (pWebAction == null) throw new ArgumentNullException("pWebAction");
            try
            {
				// LockMode.None reattaches the detached object without a database lock or version
				// check.
				Session.Lock(pWebAction, LockMode.None);
			}
            catch (Exception ex)
            {
				string msg = ex.Message;
                throw;
            }
			finally 
            {
            }
		}
		#endregion
		#region "Insert "
		
		/// <summary>
		/// Inserts in the db pWebAction object 
		/// </summary>
		/// <param name="pWebAction">Object to insert</param>
		public void Insert(WebAction pWebAction)
		{
			if(pWebAction == null) throw new ArgumentNullException("pWebAction");
			try
			{
				// Begin, save and commit all share the scope rules, so under PersistentSession the
				// insert stays pending until Commit().
				BeginTransaction(false);
				Session.Save(pWebAction);
				Commit(false);
			}
			catch(Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				// Closes the session after each call unless the session is persistent.
				CloseSession(false);
			}
		}
		/// <summary>
		/// Inserts  a group of objects in the db 
		/// </summary>
		/// <param name="pListWebAction">Collection of objects to insert</param>
		public void Insert(IEnumerable<WebAction> pListWebAction)
		{
			if(pListWebAction == null) throw new ArgumentNullException("pListWebAction");
			try
			{
				// All objects are saved in one transaction, so one failure rolls back the whole
				// batch.
				BeginTransaction(false);
				foreach(WebAction vo in pListWebAction)
				{
					Session.Save(vo);
				}
				Commit(false);
			}
			catch(Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}
		#endregion

		#region "Save "
		
		/// <summary>
		/// Saves pWebAction 
		/// </summary>
		/// <param name="pWebAction">Object to save</param>
		public void Save(WebAction pWebAction)
		{
			if(pWebAction == null) throw new ArgumentNullException("pWebAction");
			try
			{
				BeginTransaction(false);
				// Update expects an object that already exists in the database; Insert is for new
				// ones.
				Session.Update(pWebAction);
				Commit(false);
			}
			catch(Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}
		
		#endregion
		
		#region "Delete "
		#region "Delete by object "
		/// <summary>
		/// Deletes the data row in the database corresponding to the pWebAction instance.
		/// </summary>
		/// <param name="pWebAction">Object to delete</param> 
		public void Delete(WebAction pWebAction)
		{
			if(pWebAction == null) throw new ArgumentNullException("pWebAction");
			try
			{
				BeginTransaction(false);
				Session.Delete(pWebAction);
				Commit(false);
			}
			catch(Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}
		/// <summary>
		/// Deletes the data of a list of objects.
		/// </summary>
		/// <param name="pListWebAction">Object Collection to delete</param>  
		public void Delete(IEnumerable<WebAction> pListWebAction)
		{
			if(pListWebAction == null) throw new ArgumentNullException("pListWebAction");
			try
			{
				// All objects are deleted in one transaction, so one failure rolls back the whole
				// batch.
				BeginTransaction(false);
				foreach(WebAction vo in pListWebAction)
				{
					Session.Delete(vo);
				}
				Commit(false);
			}
			catch(Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}
		#endregion

        #region "Delete By PK "
        /// <summary>
        /// Deletes the data row in the database corresponding to the pWebAction pk instance.
        /// </summary>
        /// <param name="pActionID">PK value of the object to delete</param> 
        public void Delete(int pActionID)
        {
            // Loads the object first, since Delete needs an instance. An unknown ID throws rather
            // than doing nothing.
            WebAction voWebAction = Fetch(pActionID);
            if (voWebAction == null) throw new Exception("Object not found , could not delete");
            Delete(voWebAction);
        }

        #endregion
		#endregion
	
        #region " Query by delegate "

        #region " Utility "
        /// <summary>
        /// Returns pWebAction after checking it is not null
        /// </summary>
        public WebAction Dummy(WebAction pWebAction) {
            if (pWebAction == null) throw new ArgumentNullException("pWebAction");
            return pWebAction;
        }
        #endregion
		
        #endregion
	}// Factory class 
}// NameSpace  
