/*
 * Reads and writes CaseMaster rows through NHibernate, keyed by a single code that is padded with
 * spaces to 11 characters before lookup. Queries start from GetBasicCriteria; Count() and the
 * five-argument GetAll also add the shared Filters list, optional raw SQL, sort text and paging.
 * Every write runs in the same order: BeginTransaction(false), the session call, Commit(false),
 * RollBack on error, and CloseSession(false) in the finally block. The scope given at construction
 * decides whether each write commits and closes at once (PerOperation) or keeps one transaction in
 * _lastTransaction until the caller invokes Commit() or CloseSession(true).
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;

using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;

namespace DrameMex{
	/// <summary>This class has been automatically generated. Do not modify.</summary>
	[DataObject]
	public class CaseMasterFactory
	{
		/// <summary>
		/// The parameterless constructor leaves this default in place; it is compared with
		/// PerOperation and SessionFactory throughout to decide whether writes commit and close
		/// themselves.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Holds the transaction this factory began and has not yet committed, rolled back or
		/// closed. Null means the next non-forced BeginTransaction starts a new one.
		/// </summary>
		private ITransaction _lastTransaction;
		/// <summary>
		/// These criteria are appended by Count() and the five-argument GetAll only; Fetch, Get and
		/// the one-argument GetAll never read them.
		/// </summary>
		private List<ICriterion> _filters = new List<ICriterion>(); 

		public List<NHibernate.Criterion.ICriterion> Filters
		{
			get { return _filters; }
			set {
				if(!_filters.Equals(value))
					_filters = value; }
		}
	
		public ISession Session
		{
			get { return SessionFactory.GetSession(); }

		}

		public CaseMasterFactory()
		{
		}

		public CaseMasterFactory(SessionScope pSessionScope)
		{
            _sessionScope = pSessionScope;
		}

		/// <summary>
		/// A finalizer that reports an active transaction in non-SessionFactory scopes; under
		/// SessionFactory scope it returns at once.
		/// </summary>
		~CaseMasterFactory()
		{   
			if(_sessionScope == SessionScope.SessionFactory) return;
			// The else pairs with the inner if, so only an active transaction is reported and an
			// inactive one is simply dropped.
			if(_lastTransaction != null )
				if(_lastTransaction.IsActive)
					System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
				else
					_lastTransaction = null;
		}

		#region Transaction management

		private void BeginTransaction(bool pForce)
		{
			// Under PerOperation a new transaction is always begun; otherwise one is begun only when
			// none is held, so repeated calls share the first transaction.
			if(_sessionScope == SessionScope.PerOperation || pForce || _lastTransaction == null)
				_lastTransaction = SessionFactory.BeginTransaction();										
		}

		private void BeginTransaction()
		{
			// Forcing begins a new transaction even when one is already held, and the new one
			// replaces the reference in _lastTransaction.
			BeginTransaction(true);
		}

		private void RollBack()
		{
			// With no transaction held there is nothing to undo.
			if(_lastTransaction == null) return;			
			// A transaction that was already rolled back is only forgotten, so calling RollBack
			// twice has no further effect.
			if(_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
						
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;					
		}
		

		private void Commit(bool pForce)
		{
			// Without force, only PerOperation commits here. In other scopes the transaction stays
			// open in _lastTransaction until the public Commit().
			if(_sessionScope == SessionScope.PerOperation || pForce) {
                try {
                    SessionFactory.CommitTransaction();
                } finally {
                    // This is cleared even when the commit throws, so the next write begins a
                    // fresh transaction instead of reusing a failed one.
                    _lastTransaction = null;
                }
            }
		}

		public void Commit()
		{
			// Forces the commit whatever the scope. This is how non-PerOperation callers finish
			// the writes that Insert, Save and Delete left pending.
			Commit(true);
		}

		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}


		public void CloseSession(bool pForce)
		{
			// Without force or PerOperation this does nothing, which is why every write can call
			// it with false in its finally block.
			if(_sessionScope == SessionScope.PerOperation || pForce) {
				SessionFactory.CloseSession();			    				
                _lastTransaction = null;
            }
		}
		#endregion

		#region Fetch Methods

		/// <summary>
        /// Returns an objects 
        /// </summary>
        /// <param name="pCscode"></param>
        public CaseMaster Fetch(string pCscode)
		{
            if(String.IsNullOrEmpty(pCscode)) throw new ArgumentException("Argument Name:pCscode. Primary Key Column must have a value (different from null or empty)");
            // PadRight only lengthens: "AB12" becomes "AB12" followed by seven spaces, while a
            // code longer than 11 characters passes through unchanged.
            pCscode = pCscode.PadRight(11, ' ');

			CaseMaster lreturn = null;
			try
			{
				ICriteria lCriteria = GetBasicCriteria();
                lCriteria.Add(Restrictions.Eq("Cscode", pCscode));			
				// UniqueResult gives null when no row matches. Filters are not added here, so the
				// lookup is not narrowed by them.
				lreturn = (CaseMaster)lCriteria.UniqueResult();
				if(lreturn==null){
					return null;
				}
			}
			catch(System.Exception lError)
			{
                String lMessage = lError.Message;
				throw;
			}
			finally
			{
             }
			return lreturn;
		}
		#region GetBySession
		/// <summary>
		/// Returns an objects from the Cache
		/// </summary>
        /// <param name="pCscode"></param>
        public CaseMaster Get(string pCscode)
		{
            if(String.IsNullOrEmpty(pCscode)) throw new ArgumentException("Argument Name:pCscode. Primary Key Column must have a value (different from null or empty)");
            pCscode = pCscode.PadRight(11, ' ');

			CaseMaster lreturn = null;
			try
			{
                // Session.Get can answer from the session's first-level cache without a query,
                // whereas Fetch always builds and runs a criteria query.
                lreturn = Session.Get(typeof(CaseMaster), pCscode) as CaseMaster;
				if(lreturn==null){
					return null;
				}
			}
			catch(System.Exception lError)
			{
                String lMessage = lError.Message;
				throw;
			}
			finally
			{
             }
			return lreturn;
		}
		#endregion

		#endregion
		#region Count Methods
		public int Count()
		{
			ICriteria lCriteria = GetBasicCriteria();
			// The filters are added to a fresh criteria, so repeated Count() calls do not pile
			// them up.
			foreach (ICriterion filter in Filters)
				lCriteria.Add(filter);
			return Count(lCriteria);
		}	

		public int Count(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			// The row-count projection turns the entity query into a count. It is cleared
			// afterwards so the same criteria can still be listed as entities.
			pCriteria.SetProjection(Projections.RowCount());
			int lresult = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
 			return lresult;
		}
		#endregion

		#region Save/Insert/Update Methods

		#region GetAll Methods

		/// <summary>
		/// Returns a collection of CaseMaster objects
		/// </summary>
		/// <returns>A collection of CaseMaster objects.</returns>
		public CaseMasterCollection GetAll()
		{			
			// This goes through the five-argument overload, so Filters apply and paging is reset
			// to the full result.
			return GetAll(GetBasicCriteria(),(string)null,(string)null,null,null);
		}

		public NHibernate.ICriteria GetBasicCriteria()
		{
			// "CaseMaster" is the root alias. Dotted sort paths in ApplySorting match subcriteria
			// aliases instead.
			NHibernate.ICriteria lCriteria = Session.CreateCriteria(typeof(CaseMaster),"CaseMaster");
			if(lCriteria == null) throw new Exception("Failed to create criteria for CaseMaster");			
			return lCriteria;
		}

		public CaseMasterCollection GetAll(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			// The collection receives this factory and is filled in place by List. Nothing is
			// added to the criteria here.
			CaseMasterCollection lcollection = new CaseMasterCollection(this);
			pCriteria.List(lcollection);			
			return lcollection;									
		}


        public CaseMasterCollection GetAll(ICriteria pCriteria, String pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public CaseMasterCollection GetAll(String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll((ICriteria)null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public CaseMasterCollection GetAll(ICriteria pCriteria, String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// The criteria passed in is changed in place by adding raw SQL, Filters, orders and
        /// paging. Passing the same object again therefore adds the filters a second time.
        /// </summary>
        public CaseMasterCollection GetAll(ICriteria pCriteria, string pSQLExpression, String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // The SQL text is added as one more restriction alongside the criteria's own.
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
                }

                foreach (ICriterion filter in Filters)
                {
                    pCriteria.Add(filter);
                }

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
                    // A missing first result resets paging to row 0 instead of keeping an earlier
                    // setting on a reused criteria.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    // -1 clears any row limit, so all matching rows are returned.
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (System.Exception lError)
            {
                String lMessage = lError.Message;
                throw;
            }
            finally
            {
            }

            return GetAll(pCriteria);
        }
		#endregion
		
		/// <summary>
		/// Parses a comma-separated sort list such as "Code, Owner.Name DESC". Plain names order
		/// the root criteria; dotted names order the subcriteria whose alias is everything before
		/// the last dot.
		/// </summary>
		protected virtual void ApplySorting(ICriteria pCriteria, String pSortExpression)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			if(string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
			
			CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
			// The cast is needed because subcriteria are only reachable through
			// CriteriaImpl.IterateSubcriteria; any other ICriteria is rejected.
			if(criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			String[] lExpression;
			String lFieldName;
			
			String[] arraySortTokens = pSortExpression.Split(new char[]{','});
			for(int i=0;i<arraySortTokens.Length;i++)
			{
				string sortField = arraySortTokens[i].Trim();
				
				// Only an upper-case " DESC" at the end of the token sorts descending.
				bool sortDescending = sortField.EndsWith(" DESC");

				// For "Owner.Name DESC" the split gives ["Owner", "Name DESC"]. The last part
				// minus its five characters " DESC" is "Name".
				lExpression = sortField.Split(new char[]{'.'});
				lFieldName = lExpression[lExpression.Length-1].Trim();
				if(sortDescending)
					lFieldName = lFieldName.Substring(0, lFieldName.Length - 5);
					
				if(lExpression.Length < 2)
				{
					// The second argument of Order means ascending, hence the negation.
					pCriteria.AddOrder(new Order(lFieldName, !sortDescending));
				}
				else
				{
					// For ["Owner", "Name DESC"] the alias is "Owner". When no subcriteria carries
					// that alias, the token adds no order at all.
					String lAlias = CnvPath(lExpression);

					foreach (ICriteria localCriteria in criteriaImpl.IterateSubcriteria())
					{
						if (localCriteria.Alias == lAlias)
						{
							localCriteria.AddOrder(new Order(lFieldName, !sortDescending));
						}
					}
				}
			}
		}
						
		/// <summary>
		/// Joins every element except the last with dots: ["a", "b", "Name"] gives "a.b", and a
		/// single element gives an empty string.
		/// </summary>
		private String CnvPath(String[] pPath)
		{
			if(pPath == null) throw new ArgumentNullException("pPath");
			String lRet = string.Empty;
			for(int lCount = 0; lCount < pPath.Length - 1; lCount++)
			{
				if(lCount > 0) lRet += ".";
				lRet += pPath[lCount];
			}
			return lRet;
		}

		#region ReAttach Methods
        /// <summary>
        /// Reatach an object instance that is already persisted
        /// </summary>
        /// <param name="pCaseMaster"></param>
        /// <remarks>This call dosent cause an update call so it is safe on a persisted object</remarks>
        public void ReAttach(CaseMaster pCaseMaster)
        {
            if (pCaseMaster == null) throw new ArgumentNullException("pCaseMaster");
            try
            {
                // LockMode.None reassociates the detached instance with the session without taking
                // a lock or issuing an update.
                Session.Lock(pCaseMaster, LockMode.None);
            }
            catch (Exception lError)
            {
                String lMessage = lError.Message;
                throw;
            }
            finally
            {
            }
        }
		#endregion

		#region Insert Methods
        public void Insert(CaseMaster pCaseMaster)
        {
            if (pCaseMaster == null) throw new ArgumentNullException("pCaseMaster");
            try
            {
                BeginTransaction(false);
                // Outside PerOperation the save stays inside the pending transaction and is
                // committed only by a later Commit().
                Session.Save(pCaseMaster);
                Commit(false);
            }
            catch (Exception lError)
            {
                // Rolls back the held transaction. Outside PerOperation that transaction can also
                // carry earlier uncommitted writes from this factory.
                RollBack();
                String lMessage = lError.Message;
                throw;

            }
            finally
            {
                CloseSession(false);
            }
        }

		/// <summary>
		/// Insert all CaseMaster objects in the colllection
		/// </summary>
		/// <param name="pListCaseMaster"></param>
        public void Insert(IEnumerable<CaseMaster> pListCaseMaster)
        {
            if (pListCaseMaster == null) throw new ArgumentNullException("pListCaseMaster");
            try
            {
                BeginTransaction(false);

                // All items share one transaction, so a failure on one item rolls back the items
                // saved before it as well.
                foreach (CaseMaster lCaseMaster in pListCaseMaster)
                {
                    Session.Save(lCaseMaster);
                }

                Commit(false);
            }
            catch (Exception lError)
            {
                RollBack();
                String lMessage = lError.Message;
                throw;

            }
            finally
            {
                CloseSession(false);
            }
        }
		#endregion

		#region Save Methods
        public void Save(CaseMaster pCaseMaster)
        {
            if (pCaseMaster == null) throw new ArgumentNullException("pCaseMaster");
            try
            {
                BeginTransaction(false);
                // Save calls Session.Update, so it is meant for objects that already have a row.
                // New objects go through Insert.
                Session.Update(pCaseMaster);
                Commit(false);
            }
            catch (Exception lError)
            {
                RollBack();
                String lMessage = lError.Message;
                throw;

            }
            finally
            {
                CloseSession(false);
            }
        }
		#endregion

		#endregion

		#region Delete Methods

        public void Delete(CaseMaster pCaseMaster)
        {
            if (pCaseMaster == null) throw new ArgumentNullException("pCaseMaster");
            try
            {
                BeginTransaction(false);
                Session.Delete(pCaseMaster);
                Commit(false);
            }
            catch (Exception lError)
            {
                RollBack();
                String lMessage = lError.Message;
                throw;

            }
            finally
            {
                CloseSession(false);
            }
        }
		
		
		public void Delete(IEnumerable<CaseMaster> pListCaseMaster)
		{
		
			if(pListCaseMaster == null) throw new ArgumentNullException("pListCaseMaster");
			try
			{
				BeginTransaction(false);

				// As in the list Insert, all deletions share one transaction and succeed or roll
				// back together.
				foreach(CaseMaster lCaseMaster in pListCaseMaster)
				{
					Session.Delete(lCaseMaster);
				}
																
				Commit(false);
			}
			catch(Exception lError)
			{
				RollBack();
				String lMessage = lError.Message;
				throw;
			
			}
			finally
			{
				CloseSession(false);
			}			
		}
        /// <summary>
        /// Delete an objects
        /// </summary>
        /// <param name="pCscode"></param>
		public void Delete(string pCscode)
		{
            // Fetch rejects a null or empty code and pads it, so deletion follows the same key
            // rules. Fetch's null result becomes the exception below.
            CaseMaster lCaseMaster = Fetch(pCscode);
            if (lCaseMaster == null) throw new Exception("Object not found , could not delete");
            Delete(lCaseMaster);            
		}


		#endregion

		#region Other Public Functions

		/// <summary>
		/// Do not use in regular code.
		/// </summary>
		/// <param name="pCaseMaster"></param>
		public CaseMaster Dummy(CaseMaster pCaseMaster)
		{
			if(pCaseMaster == null) throw new ArgumentNullException("pCaseMaster");
			return pCaseMaster;
		}
		#endregion
	}
}
