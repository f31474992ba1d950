using System;
using NHibernate.Criterion;
using NHibernate;
using NHibernate.Impl;
using System.ComponentModel;
using System.Collections.Generic;
using NHibernate.Metadata;

namespace DrameMex
{
    #region class DiaryAttachmentsFactory
	/// <summary>
	/// Data access for DiaryAttachments. Every query and write goes through the shared
	/// SessionFactory session; the scope chosen at construction decides whether each write commits
	/// and closes on its own or leaves that to the caller.
	/// </summary>
	[System.ComponentModel.DataObject(true)]
	public  class DiaryAttachmentsFactory
	{
		#region Constructors
        private NHibernate.ITransaction _lastTransaction = null;

        public DiaryAttachmentsFactory() { }

        /// <summary>
        /// With a scope other than SessionScope.SessionFactory, writes do not commit or close; the
        /// caller must call Commit() and CloseSession(true) itself.
        /// </summary>
        public DiaryAttachmentsFactory(SessionScope pSessionScope)
        {
            this._sessionScope = pSessionScope;
        }

		/// <summary>
		/// A finalizer runs on the finalizer thread, so an exception thrown here would end the
		/// process rather than reach the code that left the transaction open; it is only traced.
		/// </summary>
		~DiaryAttachmentsFactory()
		{
			if (_sessionScope != SessionScope.SessionFactory)
			{
				if (_lastTransaction != null)
				{
					if(_lastTransaction.IsActive )
					System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					
					_lastTransaction=null ;
				}
			}
		}

        #endregion

		#region protected & private methods

		private void BeginTransaction(bool pForce)
		{
			// A new transaction starts when the scope is SessionFactory, when forced, or when none
			// is held yet. With a caller-owned scope and a held transaction, repeated writes share
			// the one already open.
			if (!(_sessionScope != SessionScope.SessionFactory && !pForce) || _lastTransaction == null)
				_lastTransaction = SessionFactory.BeginTransaction();
		}

		private void BeginTransaction()
		{
			BeginTransaction(true);
		}

		private void RollBack()
		{
  			// Nothing to undo when no transaction was started, or it was already rolled back.
  			if (_lastTransaction == null) return;
			if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
			SessionFactory.RollBackTransaction();
			_lastTransaction=null ;
		}
		#endregion

		public void Commit()
		{
			this.Commit(true);
		}

		private void Commit(bool pForce)
		{
			// Commits only under the SessionFactory scope or when forced. Under a caller-owned
			// scope the non-forced commit from each write does nothing, so the writes build up
			// until Commit() is called.
			if (!(_sessionScope != SessionScope.SessionFactory && !pForce))
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					// Cleared even if the commit throws, so the next BeginTransaction opens a
					// fresh transaction rather than reusing a failed one.
					_lastTransaction=null;
				}
			}
		}
		/// <summary>
		/// Returns the current NHibernate Transaction
		/// </summary>
		/// <returns>Current NHibernate.ITransaction</returns>
        public NHibernate.ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

		/// <summary>
		/// CLoses the session
		/// </summary>
		/// <param name="pForce">To determine whether to clse the session forcefully or to check the session status</param>
		public void CloseSession(bool pForce)
		{
			// Same rule as Commit: a non-forced close is skipped under a caller-owned scope, so
			// the session outlives single writes.
			if (!(_sessionScope != SessionScope.SessionFactory && !pForce))
			{
				SessionFactory.CloseSession();
				_lastTransaction=null;
			}
		}
		#region Fetch methods

		/// <summary>
		/// This method is used to fetch the Object with the key values passed as parameters to this method.
		/// This method internally uses the NHibernate.ICriteria's UniqueResult method.
		/// </summary>
		/// <param name="pTrackreference">Primary key of type Decimal</param>
		/// <returns>DiaryAttachments with requested key values</returns>
        public DiaryAttachments Fetch(decimal pTrackreference)
        {
            DiaryAttachments wElem = null;
       
            try
            {
                ICriteria wCrit = GetBasicCriteria();
                // The property name here is "Trackreference", while GetByKeyCaseCode uses
                // "TRACKREFERENCE"; each name must match the mapped property exactly.
                wCrit.Add(Restrictions.Eq("Trackreference", pTrackreference));
                wElem = (DiaryAttachments)wCrit.UniqueResult();
                if (wElem == null) return null;
            }
            catch (System.Exception ex)
            {
                string test = ex.Message;
                throw;
            }
            finally
            {


            }

            return wElem;
        }
		/// <summary>
		/// Unlike Fetch, this loads through Session.Get by identifier, so an object already held by
		/// the session can be returned without a criteria query.
		/// </summary>
		public DiaryAttachments Get(decimal pTrackreference)
		{
			DiaryAttachments wElem = null;
						
			try
			{				
                wElem = this.Session.Get(typeof(DiaryAttachments), pTrackreference) as DiaryAttachments;
				if (wElem == null) return null;				
			}
			catch(System.Exception ex)
			{
				string test = ex.Message;
				throw;
			}
            finally{}

			return wElem;
		}

		#endregion
        public DiaryAttachmentsCollection GetByKeyCaseCode(string pCasecode, decimal pTrackreference)
        {
            NHibernate.ICriteria crit = GetBasicCriteria();
            // Key values are padded with spaces to a fixed width, e.g. "AB" becomes "AB" plus 9
            // spaces for an 11-character case code, so they equal the stored padded values. A null
            // argument throws NullReferenceException here.
            pCasecode = pCasecode.PadRight(11, ' ');
            crit.Add(Restrictions.Eq("Casecode", pCasecode ));
            crit.Add(Restrictions.Eq("Trackreference", pTrackreference ));
            return GetAll(crit);
        }

        public DiaryAttachmentsCollection GetByKeyDocClass(string pDocclass)
        {
            NHibernate.ICriteria crit = GetBasicCriteria();
            // Document class is padded to 3 characters.
            pDocclass = pDocclass.PadRight(3, ' ');
            crit.Add(Restrictions.Eq("Docclass", pDocclass ));
            return GetAll(crit);
        }

        public DiaryAttachmentsCollection GetByKeyDocument(string pName, decimal pDiaryid)
        {
            NHibernate.ICriteria crit = GetBasicCriteria();
            // Name is padded to 10 characters.
            pName = pName.PadRight(10, ' ');
            crit.Add(Restrictions.Eq("Name", pName ));
            crit.Add(Restrictions.Eq("Diaryid", pDiaryid ));
            return GetAll(crit);
        }

        public DiaryAttachmentsCollection GetByKeyName(string pName, string pCasecode, decimal pTrackreference)
        {
            NHibernate.ICriteria crit = GetBasicCriteria();
            pName = pName.PadRight(10, ' ');
            crit.Add(Restrictions.Eq("Name", pName ));
            pCasecode = pCasecode.PadRight(11, ' ');
            crit.Add(Restrictions.Eq("Casecode", pCasecode ));
            crit.Add(Restrictions.Eq("Trackreference", pTrackreference ));
            return GetAll(crit);
        }

        public DiaryAttachmentsCollection GetByKeyType(string pType)
        {
            NHibernate.ICriteria crit = GetBasicCriteria();
            // Type is padded to 3 characters.
            pType = pType.PadRight(3, ' ');
            crit.Add(Restrictions.Eq("Type", pType ));
            return GetAll(crit);
        }

	#region Count methods

		/// <summary>
		/// This method is used to count all Objects created using this factory
		/// </summary>
		/// <returns>Count of DiaryAttachments available on this instance</returns>
		
		public int Count()
		{
			NHibernate.ICriteria wCriteria = GetBasicCriteria();
			foreach (ICriterion wCrit in this.Filters)
				wCriteria.Add(wCrit);
			return Count(wCriteria);
		}
		/// <summary>
		/// this method is used to count all objects using the NHibernate.IDbCriteria
		/// </summary>
		/// <param name="pCriteria">NHibernate.IDbCriteria</param>
		/// <returns>Count of DiaryAttachments based on the NHibernate.IDbCriteria</returns>
		/// <remarks>When pCriteria is null System.ArgumentNullException will be thrown</remarks>
		public int Count(NHibernate.ICriteria pCriteria)
		{
			if (pCriteria == null) throw new System.ArgumentNullException("pCriteria");
			
			// The count projection is set on the caller's criteria and removed afterwards, so the
			// same criteria can still list rows. If UniqueResult throws, the projection stays in
			// place.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int count = (int) pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return count;
	    } 
		#endregion

		#region GetAll methods

		#region private method

		/// <summary>
		/// This method is used to create the collection from the database table
		/// </summary>
		/// <returns>DiaryAttachmentsCollection</returns>
		public DiaryAttachmentsCollection GetAll()
		{
			return  GetAll(GetBasicCriteria(),null,null,null,null);
		}

        public NHibernate.ICriteria GetBasicCriteria()
        {
            NHibernate.ICriteria crit = this.Session.CreateCriteria(typeof(DiaryAttachments), "DiaryAttachments");

            if (crit == null)     throw new System.Exception("Failed to create criteria for DiaryAttachments");

            return crit;
        }

		public DiaryAttachmentsCollection GetAll(NHibernate.ICriteria pCriteria)
		{
			if (pCriteria == null)      throw new System.ArgumentNullException("pCriteria");

            // The collection keeps this factory, so removing an item from it deletes that record
            // through the factory.
            DiaryAttachmentsCollection wRetColl = new DiaryAttachmentsCollection(this);
			pCriteria.List(wRetColl);
			return wRetColl; 
		}		

		#endregion
		#region With SortExpression and Or Pagination

        public DiaryAttachmentsCollection GetAll(NHibernate.ICriteria pCriteria,string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

		public DiaryAttachmentsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
            return this.GetAll((NHibernate.ICriteria)null, null, pSortExpression, pFirstResult, pMaxResult);
		}

        public DiaryAttachmentsCollection GetAll(NHibernate.ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);

        }
		public DiaryAttachmentsCollection GetAll(NHibernate.ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
            // A null criteria starts from the unfiltered base query. The Filters list is then
            // added to every query built here.
            if (pCriteria == null) pCriteria = this.GetBasicCriteria();
			
			try
			{
				
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // Apply Sql Expression
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }
                // Filters are added to the criteria passed in, so calling twice with the same
                // criteria adds them twice.
                foreach (ICriterion wCrit in this.Filters)
                {
                    pCriteria.Add(wCrit);
                }

				if (! string.IsNullOrEmpty(pSortExpression))
				{
					//Apply the sorting
					this.ApplySorting(pCriteria,pSortExpression);
				}

				if(pFirstResult != null)
				{
					//Apply FirstResult
					pCriteria.SetFirstResult(pFirstResult.Value);
				}else{
					// Reset to explicit values so a reused criteria does not keep paging from an
					// earlier call; -1 means no row limit.
					pCriteria.SetFirstResult(0);
				}
				if(pMaxResult != null)
				{
					//Apply Maxresult
					pCriteria.SetMaxResults(pMaxResult.Value);
				}else{
					pCriteria.SetMaxResults(-1);
				}
			}
			catch(System.Exception ex)
			{
				string test = ex.Message;
				throw;
			}
            finally{}

            return GetAll(pCriteria);
		}
		#endregion

		#region ApplySorting method

        /// <summary>
        /// The sort expression is a comma list such as "Name, Owner.Code DESC". A name without a
        /// dot orders the root query. A dotted path orders only the subcriteria whose alias equals
        /// the path before the last part; if there is no match, that term is silently ignored.
        /// </summary>
        protected virtual void ApplySorting(NHibernate.ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null)
            {
                throw new ArgumentNullException("pCriteria");
            }

            if (string.IsNullOrEmpty(pSortExpression))
            {
                throw new ArgumentNullException("pSortExpression");
            }

            CriteriaImpl wCriteriaImpl = pCriteria as CriteriaImpl;
            if (wCriteriaImpl == null)
            {
                throw new Exception("ApplySorting can only work with CriteriaImpl");
            }

            //Parse the sortExpression.
            string[] wSortParameters = pSortExpression.Split(',');

            for (int i = 0; i < wSortParameters.Length; i++)
            {
                string wParam = wSortParameters[i].Trim();
                // Only an exact trailing " DESC" sorts descending; lower case is not recognised.
                bool wIsOrderByAsc = wParam.EndsWith(" DESC") == false;

                //Split the property path
                string[] wParams = wParam.Split('.');
                string wPropertyName = wParams[wParams.Length - 1].Trim();

                // remove ' DESC' from the propertyName if the order is DESC
                if (!wIsOrderByAsc)
                {
                    // Strips the 5 characters of " DESC". The name was trimmed first, so "Code
                    // DESC" becomes "Code".
                    wPropertyName = wPropertyName.Substring(0, wPropertyName.Length - 5);
                }

                if (wParams.Length < 2)
                {
                    pCriteria.AddOrder(new global::NHibernate.Criterion.Order(wPropertyName, wIsOrderByAsc));
                }
                else
                {
                    //Create alias
                    string wAlias = CnvPath(wParams);

                    //Get the subcriteria and only sort if the alias equals
                    foreach (ICriteria wCrit in wCriteriaImpl.IterateSubcriteria())
                    {
                        if (wCrit.Alias == wAlias)
                        {
                            wCrit.AddOrder(new global::NHibernate.Criterion.Order(wPropertyName, wIsOrderByAsc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins all parts except the last with dots, e.g. ["Owner","Address","City"] gives
        /// "Owner.Address", which is matched against subcriteria aliases.
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null)
            {
                throw new System.ArgumentNullException("pPath");
            }

            string ret = string.Empty;

            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) ret += ".";

                ret += pPath[i];
            }

            return ret;
        }

		#endregion

		#endregion

		#region DML methods [ insert/modify/delete]

		/// <summary>
		/// This method is used to attach the object to the NHibernate's session
		/// </summary>
		/// <param name="pDiaryAttachments">DiaryAttachments to be attached to the NHibernate's session</param>
		/// <remarks>When pDiaryAttachments is null System.ArgumentNullException will be thrown</remarks>
        public void ReAttach(DiaryAttachments pDiaryAttachments)
        {
            if (pDiaryAttachments == null) throw new System.ArgumentNullException("pDiaryAttachments");

            try
            {
                // LockMode.None reattaches a detached object to the current session without a
                // database lock or version check.
                this.Session.Lock(pDiaryAttachments, LockMode.None);
            }
            catch (System.Exception ex)
            {
                string test = ex.Message;
                throw;
            }
            finally { }
        }      


		/// <summary>
		/// This method is used to Insert the DiaryAttachments to the database
		/// </summary>
		/// <param name="pDiaryAttachments">DiaryAttachments to be inserted in the database table</param>
		/// <remarks>When pDiaryAttachments is null System.ArgumentNullException will be thrown</remarks>
        public void Insert(DiaryAttachments pDiaryAttachments)
        {
            if (pDiaryAttachments == null) throw new System.ArgumentNullException("pDiaryAttachments");

            try
            {
                // Non-forced begin and commit: under a caller-owned scope these join the open
                // transaction and leave the commit to the caller.
                this.BeginTransaction(false);
                this.Session.Save(pDiaryAttachments);
                this.Commit(false);
            }
            catch (System.Exception ex)
            {
                // On failure the transaction is rolled back before the exception is rethrown. The
                // finally block then closes the session as the scope allows.
                this.RollBack();
                string test = ex.Message;
                throw;
            }
            finally { this.CloseSession(false); }
        }	

		/// <summary>
		/// This method is used to Insert the collection of System.Collections.Generic.IEnumerable<DiaryAttachments> to the database
		/// </summary>
		/// <param name="pListDiaryAttachments">System.Collections.Generic.IEnumerable<DiaryAttachments> to be inserted in the database table</param>
		/// <remarks>
		/// When pListDiaryAttachments is null System.ArgumentNullException will be thrown
		/// </remarks>
        public void Insert(IEnumerable<DiaryAttachments> pListDiaryAttachments)
        {
            if (pListDiaryAttachments == null) throw new System.ArgumentNullException("pListDiaryAttachments");

            try
            {
                this.BeginTransaction(false);
                // All items are saved in one transaction, so one failure rolls back the whole
                // batch.
                foreach (DiaryAttachments wDiaryAttachments in pListDiaryAttachments)
                {
                    this.Session.Save(wDiaryAttachments);
                }
                this.Commit(false);
            }
            catch (System.Exception ex)
            {
                this.RollBack();
                string test = ex.Message;
                throw;
            }
            finally { this.CloseSession(false); }
        }	

		/// <summary>
		/// This method is used to Save the DiaryAttachments to the database
		/// </summary>
		/// <param name="pDiaryAttachments">DiaryAttachments to be saved in the database table</param>
		/// <remarks>When pDiaryAttachments is null System.ArgumentNullException will be thrown</remarks>
        public void Save(DiaryAttachments pDiaryAttachments)
        {
            if (pDiaryAttachments == null) throw new System.ArgumentNullException("pDiaryAttachments");

            try
            {
                this.BeginTransaction(false);
                // Update, not Save: the row must already exist, so use Insert for new records.
                this.Session.Update(pDiaryAttachments);
                this.Commit(false);
            }
            catch (System.Exception ex)
            {
                this.RollBack();
                string test = ex.Message;
                throw;
            }
            finally { this.CloseSession(false); }
        }	

		/// <summary>
		/// This method is used to Delete the DiaryAttachments to the database
		/// </summary>
		/// <param name="pDiaryAttachments">DiaryAttachments to be deleted in the database table</param>
		/// <remarks>When pDiaryAttachments is null System.ArgumentNullException will be thrown</remarks>
        public void Delete(DiaryAttachments pDiaryAttachments)
        {
            if (pDiaryAttachments == null) throw new System.ArgumentNullException("pDiaryAttachments");

            try
            {
                this.BeginTransaction(false);
                this.Session.Delete(pDiaryAttachments);
                this.Commit(false);
            }
            catch (System.Exception ex)
            {
                this.RollBack();
                string test = ex.Message;
                throw;
            }
            finally { this.CloseSession(false); }
        }	

		/// <summary>
		/// This method is used to Delete the collection of System.Collections.Generic.IEnumerable<DiaryAttachments> to the database
		/// </summary>
		/// <param name="pListDiaryAttachments">System.Collections.Generic.IEnumerable<DiaryAttachments> to be deleted in the database table</param>
		/// <remarks>
		/// When pListDiaryAttachments is null System.ArgumentNullException will be thrown
		/// </remarks>
        public void Delete(IEnumerable<DiaryAttachments> pListDiaryAttachments)
        {
            if (pListDiaryAttachments == null) throw new System.ArgumentNullException("pListDiaryAttachments");

            try
            {
                this.BeginTransaction(false);
                foreach (DiaryAttachments wDiaryAttachments in pListDiaryAttachments)
                {
                    this.Session.Delete(wDiaryAttachments);
                }
                this.Commit(false);
            }
            catch (System.Exception ex)
            {
                this.RollBack();
                string test = ex.Message;
                throw;
            }
            finally { this.CloseSession(false); }
        }

        /// <summary>
		/// This method is used to Delete the DiaryAttachments to the database
		/// </summary>
		/// <param name="pTrackreference">pTrackreference of object of type DiaryAttachments to be deleted in the database table</param>
		/// <remarks>When no object is found System.Exception will be thrown</remarks>
        public void Delete(decimal pTrackreference)
		{
			// Loads by key first so the delete removes a loaded object. A missing key raises an
			// exception rather than doing nothing.
			DiaryAttachments old = Fetch(pTrackreference);
            if (old == null)
            {
                throw new System.Exception("Object not found , could not delete");
            }
            this.Delete(old);
			
		}
		/// <summary>
		/// This method returns the passed DiaryAttachments unchanged
		/// </summary>
		/// <param name="pDiaryAttachments">DiaryAttachments to be returned</param>
		/// <remarks>When pDiaryAttachments is null System.ArgumentNullException will be thrown</remarks>
		public DiaryAttachments Dummy(DiaryAttachments pDiaryAttachments)
		{
			if (pDiaryAttachments == null) throw new System.ArgumentNullException("pDiaryAttachments");
			return pDiaryAttachments;
		}
  
		#endregion

        /// <summary>
        /// Criteria here are added to every query built by the five-argument GetAll. Setting null
        /// makes that GetAll throw.
        /// </summary>
        public System.Collections.Generic.List<NHibernate.Criterion.ICriterion> Filters { 
                get { return _filters; }
                set
                {
                    if (_filters != value) _filters = value;
                }
            }
            System.Collections.Generic.List<NHibernate.Criterion.ICriterion> _filters = new System.Collections.Generic.List<NHibernate.Criterion.ICriterion>();

            SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// This is the property for setting up the session
		/// </summary>
		public NHibernate.ISession  Session 
		{ 
			// Each access asks the shared SessionFactory for the current session; nothing is
			// cached on this instance.
			get {   return SessionFactory.GetSession();   }		 
		} 
    }
	#endregion
}
