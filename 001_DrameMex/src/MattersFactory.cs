using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using System.ComponentModel;

namespace DrameMex
{
    ///<summary>
    /// Factory class for the PERSISTENT
    ///</summary>
	[System.ComponentModel.DataObject]
    public class MattersFactory
    {
        private List<NHibernate.Criterion.ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// List of filters that will be applied to all find/get all queries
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

        /// <summary>
        /// Current NHibernate session
        /// </summary>
        public NHibernate.ISession Session
        {
            get
            {
                // The session is obtained afresh on every access, so each use goes through
                // SessionFactory.GetSession.
                return SessionFactory.GetSession();
            }
        }

        private SessionScope _sessionScope = SessionScope.SessionFactory;

        /// <summary>
        /// Creating a factory object with default sessionscope (FACTORY)
        /// </summary>
        /// <returns>A MattersFactory dao object</returns>
        public MattersFactory()
        {
        }

        /// <summary>
        /// Creating a factory object with a session scope
        /// </summary>
        /// <returns>A MattersFactory dao object</returns>
        /// <param name="pSessionScope">THe session scope</param>
        public MattersFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        private NHibernate.ITransaction _lastTransaction;

        /// <summary>
        /// Destructor that will report an error if a transaction was forgotten without closing
        /// </summary>
        ~MattersFactory()
        {
            // if this is a session scoped factory, i.e not using factory scope
            // then the last transaction needs to be committed or rollbacked before the session ends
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

        private void BeginTransaction(bool pForce)
        {
            // In a session-scoped factory a transaction that is already open is reused when pForce
            // is false. This lets several Insert, Save and Delete calls share one transaction
            // until the caller invokes the public Commit.
            if (!(_sessionScope != SessionScope.SessionFactory && pForce == false && _lastTransaction != null))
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
            // A transaction that was already rolled back is left alone; the reference is cleared
            // either way.
            if (_lastTransaction != null && !_lastTransaction.WasRolledBack)
            {
                SessionFactory.RollBackTransaction();
            }
            _lastTransaction = null;
        }

        private void Commit(bool pForce)
        {
            // With pForce false in a session-scoped factory this does nothing, so the work stays
            // pending until Commit() is called. In the default factory scope every call commits at
            // once.
            if (!(_sessionScope != SessionScope.SessionFactory && pForce == false))
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even when the commit throws, so the next
                    // BeginTransaction always starts a new transaction.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Commits a pending transaction
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        /// <summary>
        /// Returns the last created transaction
        /// </summary>
        /// <returns>A transaction object</returns>
        public NHibernate.ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Closes the current session
        /// </summary>
        /// <param name="pForce">Will force the closing of the session even if scop is session scoped</param>
        public void CloseSession(bool pForce)
        {
            // The same scope rule as Commit applies. A session-scoped factory keeps its session
            // open after each write unless it is forced closed.
            if (!(_sessionScope != SessionScope.SessionFactory && pForce == false))
            {
                SessionFactory.CloseSession();

                _lastTransaction = null;
            }
        }

        /// <summary>
        /// Retrieves a MATTERSs, or null if not found
        /// </summary>
        /// <returns>A MATTERS object</returns>
        /// <param name="pCode">CODE for MATTERS object to fetch</param>
        public Matters Fetch(string pCode)
        {
           if (string.IsNullOrEmpty(pCode)) 
                throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");

            // Codes are matched as fixed-width fields of 11 characters padded with spaces. For
            // example "AB" becomes "AB" followed by 9 spaces. PadRight never shortens, so a longer
            // code is passed unchanged and cannot match.
            pCode = pCode.PadRight(11,' ');
            
            Matters vMatters = null;
           
            try
            {
            
                ICriteria vCriteria = GetBasicCriteria();
                vCriteria.Add(Expression.Eq("Code", pCode));
                vMatters = vCriteria.UniqueResult() as Matters;
                
                if (vMatters == null)
                {
                   return null;
                }
            }
            catch (Exception vException)
            {  
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
            
            }
            
            return vMatters;
        }

        /// <summary>
        /// Retrieves a MATTERSs, or null if not found
        /// </summary>
        /// <returns>A MATTERS object</returns>
        /// <param name="pCode">CODE for MATTERS object to fetch</param>
        public Matters Get(string pCode)
        {
           if (string.IsNullOrEmpty(pCode)) 
                throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");

            pCode = pCode.PadRight(11,' ');
            
            Matters vMatters = null;
           
            try
            {
            
                // Looks up by identifier, so an instance already loaded in the session can be
                // returned without a query. Fetch always runs a criteria query instead.
                vMatters = Session.Get(typeof(Matters), pCode) as Matters;
                
                if (vMatters == null)
                {
                   return null;
                }
            }
            catch (Exception vException)
            {  
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
            
            }
            
            return vMatters;
        }

		public MattersCollection GetByKeyBranch(string pBranch
			,string pCode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		// Each key is padded to its column width before comparing: Branch 1, Dept and
           		// FECode 3, WType 4, ClientCode 6. A null argument throws NullReferenceException
           		// here, because there is no argument check.
           		pBranch = pBranch.PadRight(1,' ');
		vICriteria.Add(Expression.Eq("Branch", pBranch));
		pCode = pCode.PadRight(11,' ');
		vICriteria.Add(Expression.Eq("Code", pCode));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyClientMatter(string pClientCode
			,string pCode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pClientCode = pClientCode.PadRight(6,' ');
		vICriteria.Add(Expression.Eq("ClientCode", pClientCode));
		pCode = pCode.PadRight(11,' ');
		vICriteria.Add(Expression.Eq("Code", pCode));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyDept(string pDept
			,string pCode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pDept = pDept.PadRight(3,' ');
		vICriteria.Add(Expression.Eq("Dept", pDept));
		pCode = pCode.PadRight(11,' ');
		vICriteria.Add(Expression.Eq("Code", pCode));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyFee(string pFECode
			,string pCode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pFECode = pFECode.PadRight(3,' ');
		vICriteria.Add(Expression.Eq("FECode", pFECode));
		pCode = pCode.PadRight(11,' ');
		vICriteria.Add(Expression.Eq("Code", pCode));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyFePCode(string pPfecode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pPfecode = pPfecode.PadRight(3,' ');
		vICriteria.Add(Expression.Eq("Pfecode", pPfecode));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyFileColor(string pFileColour
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pFileColour = pFileColour.PadRight(3,' ');
		vICriteria.Add(Expression.Eq("FileColour", pFileColour));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyFileNumber(int? pFileNum
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		// A null file number is passed to Expression.Eq unchanged.
           		vICriteria.Add(Expression.Eq("FileNum", pFileNum));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyMatterInprogress(string pPcode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pPcode = pPcode.PadRight(11,' ');
		vICriteria.Add(Expression.Eq("Pcode", pPcode));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyOldMatter(string pOldRef
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		// OldRef is compared at 12 characters, and the User fields below at 20.
           		pOldRef = pOldRef.PadRight(12,' ');
		vICriteria.Add(Expression.Eq("OldRef", pOldRef));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyUser1(string pUser1
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pUser1 = pUser1.PadRight(20,' ');
		vICriteria.Add(Expression.Eq("User1", pUser1));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyUser2(string pUser2
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pUser2 = pUser2.PadRight(20,' ');
		vICriteria.Add(Expression.Eq("User2", pUser2));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyUser3(string pUser3
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pUser3 = pUser3.PadRight(20,' ');
		vICriteria.Add(Expression.Eq("User3", pUser3));
		return GetAll(vICriteria);
	    }

		public MattersCollection GetByKeyWorkType(string pWType
			,string pCode
		)
        {
            ICriteria vICriteria = GetBasicCriteria();
            
           		pWType = pWType.PadRight(4,' ');
		vICriteria.Add(Expression.Eq("WType", pWType));
		pCode = pCode.PadRight(11,' ');
		vICriteria.Add(Expression.Eq("Code", pCode));
		return GetAll(vICriteria);
	    }

        /// <summary>
        /// Retrieves a a count objects based on a specified criteria
        /// </summary>
        public int Count()
        {
            return Count(GetBasicCriteria());
        }

        /// <summary>
        /// Retrieves "count" objects count based a specified criteria
        /// </summary>
        /// <param name="pCriteria">Criteria to apply to Count operation</param>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) 
                throw new ArgumentNullException("pCriteria");

            // Add select count operator
            pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
            int vCount = pCriteria.UniqueResult<int>();
            // Reset select count
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

            return vCount;
        }

        /// <summary>
        /// Retrieves all MATTERSs in database.
        /// </summary>
        /// <remarks>
        /// Warning, this method can be very expensive in memory
        /// if the table has lot of records.
        /// </remarks>
        /// <returns>Returns a non null, but possibly empty, list.</returns>
        public MattersCollection GetAll()
        {
            return GetAll(GetBasicCriteria()
				, null
				, null
				, null
				, null
				);
        }

        /// <summary>
        /// Return a basic criteria based on current set filters
        /// </summary>
        /// <returns>Criteria to apply filters function of FE</returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria vCriteria = Session.CreateCriteria(typeof(Matters), "Matters");
            if (vCriteria == null) 
                throw new Exception("Failed to create criteria for Matters");
            
            foreach (ICriterion vFilter in Filters)
                vCriteria.Add(vFilter);

            return vCriteria;
        }

        /// <summary>
        /// Retrieves all MATTERSs from a NHibernate criteria.
        /// </summary>
        /// <returns>A non null but possibly empty list.</returns>
        public MattersCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            // The collection receives this factory, and the results are listed directly into it.
            MattersCollection vMattersCollection = new MattersCollection(this);
            pCriteria.List(vMattersCollection);
            return vMattersCollection;
        }

        /// <summary>
        /// Retrieves all MATTERSs from a NHibernate criteria and sort
        /// </summary>
        /// <param name="pCriteria">Criteria to apply to find operation</param>
        /// <param name="pSortExpression">Sort expression like "FieldA.FieldB DESC"</param>
        public MattersCollection GetAll(ICriteria pCriteria, string pSortExpression)        
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Retrieves all MATTERSs from a NHibernate criteria and sort
        /// </summary>
        /// <param name="pSortExpression">Sort expression like "FieldA.FieldB DESC"</param>
        /// <param name="pFirstResult">Index of first row to retrieve</param>
        /// <param name="pMaxResult">Max number of rows to retrieve</param>
        public MattersCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves all MATTERSs from a NHibernate criteria and sort
        /// </summary>
        /// <param name="pCriteria">Criteria to apply to find operation</param>
        /// <param name="pSortExpression">Sort expression like "FieldA.FieldB DESC"</param>
        /// <param name="pFirstResult">Index of first row to retrieve</param>
        /// <param name="pMaxResult">Max number of rows to retrieve</param>
        public MattersCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves all MATTERSs from a NHibernate criteria and sort
        /// </summary>
        /// <param name="pCriteria">Criteria to apply to find operation</param>
        /// <param name="pSQLExpression">A query SQL in order to answer with query function https://www.hibernate.org/hib_docs/nhibernate/html/querysql.html </param>
        /// <param name="pSortExpression">Sort expression like "FieldA.FieldB DESC"</param>
        /// <param name="pFirstResult">Index of first row to retrieve</param>
        /// <param name="pMaxResult">Max number of rows to retrieve</param>
        public MattersCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null) 
                pCriteria = GetBasicCriteria();
            
           
            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The raw SQL fragment is added as a condition in the WHERE clause, together
                    // with the other criteria.
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }

                // The shared Filters are appended to the criteria on every call. Passing the same
                // criteria object twice adds them twice.
                foreach (ICriterion vFilter in Filters)
                    pCriteria.Add(vFilter);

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
                    // Paging is always set explicitly, so a reused criteria does not keep the
                    // offset or limit of an earlier call.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    // -1 sets no row limit.
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception vException)
            {
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
            }

            return GetAll(pCriteria);
        }

        /// <summary>
        /// Apply sorting in an NHibernate criteria based on a string such as: A.B.C DESC
        /// </summary>
        /// <param name="pCriteria">NHibernate criteria to apply sorting</param>
        /// <param name="pSortExpression">Sort string, path and asc or desc at end of chain</param>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression))
                throw new ArgumentNullException("pSortExpression");

            // Subcriteria can only be listed through the concrete CriteriaImpl, so a criteria from
            // any other implementation is refused.
            NHibernate.Impl.CriteriaImpl vCriteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (vCriteriaImpl == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");


            // Several sort keys are separated by commas and applied in the order given. Each
            // chunk is trimmed first.
            string[] vChunks = pSortExpression.Split(',');
            for (int vChunk = 0; vChunk < vChunks.Length; vChunk++)
            {
                string vSortString = vChunks[vChunk].Trim();
                // Format is xxx[.xxx][ DESC]
                // Check type
                bool vDesc = vSortString.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);              
                // A chunk with dots is a path to a joined entity. For "Client.Name DESC" the path
                // is ["Client", "Name DESC"], the property becomes "Name", and the order goes on
                // the subcriteria whose alias is "Client".
                string[] vPath = vSortString.Split('.');
                string vProperty = vPath[vPath.Length - 1].Trim();
                if (vDesc)
                {
                    // A chunk ending in " DESC" has those five characters cut from the property
                    // name, and the order is then added as descending, because Order takes true
                    // for ascending and gets the negated flag. The test ignores case, as does the
                    // one for " ASC", which is cut off the same way.
                    vProperty = vProperty.Substring(0, vProperty.Length - 5);
                }
                else if (vProperty.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase))
                {
                    vProperty = vProperty.Substring(0, vProperty.Length - 4);
                }
                if (vPath.Length < 2)
                {
                    // Apply simple ordering
                    pCriteria.AddOrder(new NHibernate.Criterion.Order(vProperty, !vDesc));
                }
                else
                {
                    string vSubPath = CnvPath(vPath);
                    // If no subcriteria has an alias equal to the joined path, that chunk adds no
                    // ordering at all and raises no error. The caller must create the alias before
                    // sorting on it.
                    foreach (NHibernate.ICriteria vCriT in vCriteriaImpl.IterateSubcriteria())
                    {
                        if (vCriT.Alias == vSubPath)
                        {
                            vCriT.AddOrder(new NHibernate.Criterion.Order(vProperty, !vDesc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins every segment except the last with dots to rebuild the alias path. For example
        /// ["A", "B", "C"] gives "A.B", and a single segment gives an empty string.
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null)
                throw new ArgumentNullException("pPath");
            string vResult = string.Empty;
            for (int vCpt = 0; vCpt < pPath.Length - 1; vCpt++)
            {
                if (vCpt > 0)
                    vResult += ".";
                vResult += pPath[vCpt];
            }
            return vResult;
        }

	 #region SessionFactory

        /// <summary>
        /// Reattach a disconnected object
        /// </summary>
        public void ReAttach(Matters pMatters)
        {
            if (pMatters == null)
                throw new ArgumentNullException("pMatters");

            try
            {
                // LockMode.None reattaches the detached object to the current session without a
                // version check and without a database lock.
                Session.Lock(pMatters, NHibernate.LockMode.None);
            }
            catch (Exception vException)
            {
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
         
            }
        }

        /// <summary>
        /// Inserts a MATTERS in database
        /// </summary>
        /// <param name="pMatters">New MATTERS to insert</param>
        public void Insert(Matters pMatters)
        {
            if (pMatters == null)
                throw new ArgumentNullException("pMatters");

            try
            {
                // Under the default factory scope, each write gets its own transaction and the
                // session is closed afterwards in finally. Objects returned earlier from that
                // session are then detached.
                BeginTransaction(false);
                Session.Save(pMatters);
		Commit(false);
            }
            catch (Exception vException)
            {
                RollBack();
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts a list of new PERSIST in database
        /// </summary>
        /// <param name="pListMatters">List of new MATTERS to insert</param>
        public void Insert(IEnumerable<Matters> pListMatters)
        {
            if (pListMatters == null)
                throw new ArgumentNullException("pListMatters");

            try
            {                
                // All items are saved in one transaction, so if one save fails the whole batch is
                // rolled back. An empty sequence commits nothing.
                BeginTransaction(false);
                foreach (Matters vMatters in pListMatters)
                {
                    Session.Save(vMatters);
                }
		Commit(false);
            }
            catch (Exception vException)
            {
                RollBack();
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Save the state of a MATTERS object to database
        /// </summary>
        /// <remarks>
        /// MATTERS object have to exist in database.
        /// To store a new object use Insert method.
        /// </remarks>
        /// <param name=" pMatters"> MATTERS object to store</param>
        public void Save(Matters pMatters)
        {
            if (pMatters == null)
                throw new ArgumentNullException("pMatters");

            try
            {
                BeginTransaction(false);
                // Update requires an existing row. New objects must go through Insert.
                Session.Update(pMatters);
				Commit(false);
            }
            catch (Exception vException)
            {
                RollBack();
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Delete a MATTERS object from database.
        /// </summary>
        /// <param name="pMatters">Object to delete from database</param>
        public void Delete(Matters pMatters)
        {
            if (pMatters == null)
                throw new ArgumentNullException("pMatters");

            try
            {
                BeginTransaction(false);
                Session.Delete(pMatters);
				Commit(false);
            }
            catch (Exception vException)
            {
                RollBack();
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Delete a list of  ("Code") objects from database.
        /// </summary>
        /// <param name="pListMatters">List of  to delete from database</param>
        public void Delete(IEnumerable<Matters> pListMatters)
        {
            if (pListMatters == null)
                throw new ArgumentNullException("pListMatters");

            try
            {                
                // All deletes in the list share one transaction, so one failure rolls back the
                // whole list.
                BeginTransaction(false);
                foreach (Matters vMatters in pListMatters)
                {
                    Session.Delete(vMatters);
                }
				Commit(false);
            }
            catch (Exception vException)
            {
                RollBack();
                string vMessage = vException.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

       
		/// <summary>
		/// Delete a object from database by code
		/// </summary>
		public void Delete(string pCode)
		{
			// Loads the object by its padded code before deleting it. An empty code is refused by
			// Fetch, and a code that matches no row throws here.
			Matters vMatters = Fetch(pCode);
			
			if (vMatters == null)
				throw new Exception("Object not found , could not delete");
			
			Delete (vMatters);
		}
 
	/// <summary>
	/// Returns its argument unchanged after the null check.
	/// </summary>
	public Matters Dummy(Matters pMatters)
        {
            if (pMatters == null)
                throw new ArgumentNullException("pMatters");

            return pMatters; 
        }

        #endregion
    }
}
