using System;
using System.Collections.Generic;
using System.Collections;

using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// This object represents the factory for entity: SystemConfig
	/// </summary>

	[DataObject]
	public class SystemConfigFactory
	{
		#region Attributes

		private SessionScope _sessionScope = SessionScope.SessionFactory;
	
		private List<ICriterion> _filters = new List<ICriterion>();

		/// <summary>
		/// Filters to apply with the where clausule separeted with and, this filter applies in generic Get method. 
		/// </summary>
		public List<ICriterion> Filters
		{
			get { return _filters; }
			set { if (_filters != value) _filters = value; }
		}

        
		/// <summary>
		/// Each access asks SessionFactory for the current session; the factory does not hold one
		/// itself.
		/// </summary>
		public ISession Session
		{
			get { return SessionFactory.GetSession(); }
		}


        private ITransaction _lastTransaction = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SystemConfigFactory"/> class.
		/// </summary>
		public SystemConfigFactory()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SystemConfigFactory"/> class.
		/// </summary>
		/// <param name="pSessionScope">The session scope.</param>
		public SystemConfigFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="SystemConfigFactory"/> class.
		/// </summary>
		~SystemConfigFactory()
		{
			// The transaction checks run only for a non-default scope; the default scope leaves
			// transactions open after each call.
			if (_sessionScope != SessionScope.SessionFactory)
			{
				if (_lastTransaction != null)
					if (_lastTransaction.IsActive)
					{
						// Throwing from a finalizer would run on the finalizer thread and usually
						// end the process, so the problem is only reported.
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					}
					else
						_lastTransaction = null;
			}
		}
        #endregion

        #region BeginTransaction methods

        /// <summary>
        /// With the default scope, a new transaction is opened only when forced or when none exists
        /// yet, so later writes join it.
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            if (_sessionScope != SessionScope.SessionFactory || pForce || _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

          

        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        #endregion

        #region Commit, RollBack
        private void RollBack()
        {
            if (_lastTransaction == null) return;
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// With the default scope, non-forced commits are skipped, so Insert, Save and Delete stay
        /// uncommitted until Commit() is called.
        /// </summary>
        private void Commit(bool pForce)
        {
            if (_sessionScope != SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // Cleared in finally so a failed commit does not leave a stale transaction
                    // behind.
                    _lastTransaction = null;
                }
            }
        }

        public void Commit()
        {
            Commit(true);
        }
        #endregion

        #region GetCurrentTransaction

        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        #endregion

        #region close session

        /// <summary>
        /// With the default scope, non-forced closes leave the session open for later calls.
        /// </summary>
        public void CloseSession(bool pForce)
        {
            if (_sessionScope != SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }

        #endregion

        #region Select Methods

        #region Select by Primary Keys

        /// <summary>
        /// Retrieves an entity from the database using the specified this primary key parameter.
		/// </summary>
		/// <param name="pScuserid">scuserid.</param>
        /// <returns>SystemConfig entity.</returns>
		public SystemConfig Fetch(string pScuserid)
        {
            if (string.IsNullOrEmpty(pScuserid)) throw new ArgumentException("Argument Name:pScuserid. Primary Key Column must have a value (different from null or empty)");
            // The key is padded to 20 characters to match a fixed-width column, e.g. "bob" becomes
            // "bob" plus 17 spaces. An ID longer than 20 characters is left as is.
            pScuserid = pScuserid.PadRight(20, ' ');
            SystemConfig entity = null;
            try
            {
                ICriteria criteria = GetBasicCriteria();

                criteria.Add(Restrictions.Eq("Scuserid", (string)pScuserid));
				
                // UniqueResult throws if more than one row matches.
                entity = (SystemConfig)criteria.UniqueResult();
                if (entity == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string m = ex.Message;
                throw;
            }
            finally
            {
            }

            return entity;
        }

        /// <summary>
        /// Retrieves an unique instance of SystemConfig from the database using get.
		/// </summary>
		/// <param name="pScuserid">scuserid.</param>
        /// <returns>Single instance of SystemConfig</returns>
		public SystemConfig Get(string pScuserid)
        {
            if (string.IsNullOrEmpty(pScuserid)) throw new ArgumentException("Argument Name:pScuserid. Primary Key Column must have a value (different from null or empty)");
            pScuserid = pScuserid.PadRight(20, ' ');
            SystemConfig entity = null;
            try
            {
                // Get may return the cached instance from the session rather than query the
                // database.
                entity = Session.Get(typeof(SystemConfig), pScuserid) as SystemConfig;
                if (entity == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string m = ex.Message;
                throw;
            }
            finally
            {
            }

            return entity;
        }
        #endregion

        #region Select collections

        #region Count

        /// <summary>
        /// Gets the count all rows from SystemConfig table
        /// </summary>
        /// <returns>Number of rows in SystemConfig table</returns>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion f in Filters)
                criteria.Add(f);
            return Count(criteria);
        }

        /// <summary>
        /// Counts rows using criteria select count
        /// </summary>
        /// <param name="pCriteria">Criteria.</param>
        /// <returns>Number of rows in SystemConfig table using criteria select count</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The projection is removed after counting so the same criteria can be reused to list
            // entities.
            pCriteria.SetProjection(Projections.RowCount());

            int count = pCriteria.UniqueResult<int>();

            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

            return count;
        }

        #endregion

        #region Get All

        /// <summary>
        /// Gets all the rows from SystemConfig table in the persistence media.
        /// <returns>Every rows in SystemConfig table in the persistence media.</returns>
        /// </summary>
        public SystemConfigCollection GetAll()
        {
            // An empty SQL expression and a null sort are both skipped by the full overload.
            return GetAll(null, null, string.Empty, null, null);
        }

		/// <summary>
		/// Gets the basic criteria of SystemConfig in the persistence media.
		/// The basic criteria corresponds to ICriteria.
		/// </summary>
		/// <returns>Basic Criteria of SystemConfig in the persistence media.</returns>
        public ICriteria GetBasicCriteria()
        {
			ICriteria criteria = Session.CreateCriteria(typeof(SystemConfig), "SystemConfig");
            if (criteria == null) throw new Exception("Failed to create criteria for SystemConfig");
            
            return criteria;            
        }        

        /// <summary>
        /// Gets all rows from SystemConfig using a criteria
        /// </summary>
        /// <param name="pCriteria">Criteria from NHibernate</param>
        /// <returns>All rows in SystemConfig table using pCriteria criteria</returns>
        public SystemConfigCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            SystemConfigCollection entitys = new SystemConfigCollection(this);

            pCriteria.List(entitys);

            return entitys;
        }

        /// <summary>
        /// Gets all the rows from SystemConfig table in the persistence using sorted expression
        /// </summary>
        /// <param name="pCriteria">Criteria from NHibernate</param>
        /// <param name="pSortExpression">Columns to sortable</param>
        /// <returns>All the rows from SystemConfig table in the persistence using sorted expression using pCriteria</returns>
        public SystemConfigCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Gets all the rows from SystemConfig using a sorted expression and a first and maximum result
        /// </summary>
        /// <param name="pSortExpression">Columns to sortable</param>
        /// <param name="pFirstResult">First page</param>
        /// <param name="pMaxResult">Maximum result</param>
        /// <returns>All the rows from SystemConfig using sorted expression, a first and maximum result.</returns>
        public SystemConfigCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll((ICriteria)null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Gets all the rows from SystemConfig table in the persistence using a criteria, sorted expression
        /// </summary>
        /// <param name="pCriteria">Criteria from NHibernate</param>
        /// <param name="pSortExpression">Columns to be sortable</param>
        /// <param name="pFirstResult">First page</param>
        /// <param name="pMaxResult">Maximum result</param>
        /// <returns>All the rows from SystemConfig table in the persistence using pCriteria, sorted expression</returns>
        public SystemConfigCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

		/// <summary>
		/// Gets all the rows from SystemConfig table. SystemConfigCollection is a sorted collection. 
		/// </summary>
        /// <param name="pCriteria">Criteria from NHibernate</param>
        /// <param name="pSQLExpression">SQL expression for selecting data, for example:   " YEAR(TABLE_BIRTHDAY) = '1980' "</param>
        /// <param name="pSortExpression">Columns to be sortable</param>
        /// <param name="pFirstResult">First page</param>
        /// <param name="pMaxResult">Maximum result</param>
		/// <returns>Collection of SystemConfig</returns>
		/// 
		public SystemConfigCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// When pCriteria is supplied, the SQL expression and Filters are added to it in place,
			// so reusing the same criteria repeats those clauses.
			if (pCriteria == null)
				pCriteria = GetBasicCriteria();
			try
			{
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The raw SQL fragment goes straight into the WHERE clause and must use column
                    // names, not property names.
                    pCriteria.Add(Expression.Sql(pSQLExpression));                    
                }

                // Every entry in Filters is ANDed onto every query built here.
                foreach (ICriterion f in Filters)
                {
                    pCriteria.Add(f);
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
					pCriteria.SetFirstResult(0);
				}
				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					// A max of -1 leaves the result set unbounded.
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception ex)
			{
				string m = ex.Message;
				throw;
			}
			finally
			{
			}

            return GetAll(pCriteria);
        }

        /// <summary>
        /// Applies the sorting to pCriteria.
        /// </summary>
        /// <param name="pCriteria">Criteria on which the sorting will be applied</param>
        /// <param name="pSortExpression">Expression to be applied to pCriteria</param>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            NHibernate.Impl.CriteriaImpl criteria = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (criteria == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // Each comma-separated item reads "Prop" or "Alias.Prop", with an optional trailing "
            // DESC", e.g. "Name, Dept.Code DESC".
            foreach (string orderby in pSortExpression.Split(','))
            {
                string tOrderBy = orderby.Trim();

                // A lowercase "desc" is not recognised.
                bool isDescending = tOrderBy.EndsWith(" DESC");
                string[] subPath = tOrderBy.Split('.');
                string subOrderBY = subPath[subPath.Length - 1].Trim();
                // Removes the five-character " DESC" suffix.
                if (isDescending) subOrderBY = subOrderBY.Substring(0, subOrderBY.Length - 5);

                // if the ordering is specified for the primary entity, simply perform it
                if (subPath.Length < 2)
                {
                    pCriteria.AddOrder(new Order(subOrderBY, !isDescending));
                    continue;
                }

                string vPath = CnvPath(subPath);
                // if the order by is set for a secondary element, pick up the
                // sub criteria we have defined by path  

                foreach (NHibernate.ICriteria crit in criteria.IterateSubcriteria())
                {
                    if (crit.Alias == vPath)
                    {
                        crit.AddOrder(new Order(subOrderBY, !isDescending));
                    }
                }
            }
        }
		/// <summary>
		/// Joins every segment except the last one, e.g. {"A","B","Prop"} gives "A.B".
		/// </summary>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");

			string tRet = string.Empty;
			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0) tRet += ".";
				tRet += pPath[i];
			}

			return tRet;
		}

       
        #endregion
        #endregion

        #endregion

        #region Method for Insert, Save and Delete
        /// <summary>
        /// Reattach an entity modified to the session.
        /// </summary>
        /// <param name="pSystemConfig">Persistent Instance of SystemConfig</param>
        public void ReAttach(SystemConfig pSystemConfig)
        {
            if (pSystemConfig == null) throw new ArgumentNullException("pSystemConfig");

            try
            {
                // LockMode.None reattaches the detached instance without checking its version or
                // touching the database.
                Session.Lock(pSystemConfig, LockMode.None);
            }
            catch (Exception ex)
            {
                string m = ex.Message;
                throw;
            }
            finally
            {
            }
        }

         

        /// <summary>
        /// Saves an entity to the database
        /// </summary>
        /// <param name="pSystemConfig">Persistent Instance of SystemConfig</param>
        public void Insert(SystemConfig pSystemConfig)
        {
            if (pSystemConfig == null) throw new ArgumentNullException("pSystemConfig");

            try
            {
                BeginTransaction(false);               
                Session.Save(pSystemConfig);
                Commit(false);
            }
            catch (Exception e)
            {
                // Rolls back only when a transaction is tracked and not already rolled back.
                RollBack();
                string m = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);                
            }
        }
       
        /// <summary>
        /// Save a List replacing the suggested transaction
        /// </summary>
        /// <param name="pListSystemConfig">List of SystemConfig to insert</param>
        public void Insert(IEnumerable<SystemConfig> pListSystemConfig)
        {
            if (pListSystemConfig == null) throw new ArgumentNullException("pListSystemConfig");
            try
            {
                // Under the default scope all items join one shared transaction, and no item is
                // committed until Commit() is called.
                BeginTransaction(false);

                foreach (SystemConfig item in pListSystemConfig)
                {                    
                    Session.Save(item);
                }
                Commit(false);

            }
            catch (Exception e)
            {
                RollBack();
                string m = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }             

        /// <summary>
        /// Updates an entity to the database
        /// </summary>
        /// <param name="pSystemConfig">Persistent Instance of SystemConfig</param>
        public void Save(SystemConfig pSystemConfig)
        {
            if (pSystemConfig == null) throw new ArgumentNullException("pSystemConfig");

            try
            {
                BeginTransaction(false);
                Session.Update(pSystemConfig);               
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string m = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes an entity from the database
        /// </summary>
        /// <param name="pSystemConfig">Persistent Instance of SystemConfig</param>
        public void Delete(SystemConfig pSystemConfig)
        {
            if (pSystemConfig == null) throw new ArgumentNullException("pSystemConfig");

            try
            {
                BeginTransaction(false);
                Session.Delete(pSystemConfig);
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string m = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        
        /// <summary>
        /// Deletes a list of entities from the database
        /// </summary>
        /// <param name="pListSystemConfig">List of SystemConfig to delete</param>
        public void Delete(IEnumerable<SystemConfig> pListSystemConfig)
        {
            if (pListSystemConfig == null) throw new ArgumentNullException("pListSystemConfig");
            try
            {
                BeginTransaction(false);
                foreach (SystemConfig item in pListSystemConfig)
                {
                    Session.Delete(item);
                }
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string m = e.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        

        /// <summary>
        /// Deletes an entity from the database
        /// </summary>
        /// <param name="pScuserid">scuserid.</param>
        /// <remarks>
        /// Call the Delete(Entity _SystemConfig)
        /// </remarks>
		public void Delete(string pScuserid)
        {
            // Fetch pads the key and throws on null or empty, so this overload does too.
            SystemConfig _systemConfig = Fetch( pScuserid);
            // An ID that matches no row raises an exception rather than doing nothing.
            if (_systemConfig == null) throw new Exception("Object not found , could not delete");
            Delete(_systemConfig);
        }
        #endregion

        /// <summary>
        /// Returns the given instance of SystemConfig.
        /// </summary>
        /// <param name="pSystemConfig">Persistent Instance of SystemConfig</param> 
        /// <returns>SystemConfig</returns>
        public SystemConfig Dummy(SystemConfig pSystemConfig)
        {
            if (pSystemConfig == null) throw new ArgumentNullException("pSystemConfig");
            return pSystemConfig;
        }

    }
}
