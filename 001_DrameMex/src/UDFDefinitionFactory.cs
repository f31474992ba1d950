/*
 * Reads and writes UDFDefinition rows through NHibernate, keyed by a type and a code that are
 * padded with spaces to 3 and 40 characters before lookup. Besides the composite-key Fetch, rows
 * can be found by short code or by a single "type^code" string, which is split and passed on to
 * Fetch. Queries start at GetBasicCriteria; Count() and the five-argument GetAll also add the
 * shared Filters, optional SQL, sorting and paging. Writes run BeginTransaction(false), the
 * session call, Commit(false), RollBack on failure and CloseSession(false), and the constructor's
 * scope decides whether each write commits at once or waits for Commit().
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
	public class UDFDefinitionFactory
	{
		/// <summary>
		/// The parameterless constructor keeps this scope, under which writes neither commit nor
		/// close by themselves.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Holds the transaction begun by this factory and still pending. Commit, RollBack and a
		/// closing CloseSession all set it back to null.
		/// </summary>
		private ITransaction _lastTransaction;
		/// <summary>
		/// Only Count() and the five-argument GetAll apply these criteria; key lookups and
		/// GetByUSE_KEY_UVSHORTCODE do not.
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

		public UDFDefinitionFactory()
		{
		}

		public UDFDefinitionFactory(SessionScope pSessionScope)
		{
            _sessionScope = pSessionScope;
		}

		/// <summary>
		/// A finalizer that reports an active transaction in non-SessionFactory scopes; under
		/// SessionFactory scope it returns at once.
		/// </summary>
		~UDFDefinitionFactory()
		{   
			if(_sessionScope == SessionScope.SessionFactory) return;
			// Because the else belongs to the inner if, a finished transaction is dropped silently
			// and only one still active is reported.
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
			// Begins a new transaction unconditionally, replacing any reference already held.
			BeginTransaction(true);
		}

		private void RollBack()
		{
			if(_lastTransaction == null) return;			
			// An already rolled-back transaction needs no second rollback, so it is just
			// forgotten.
			if(_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
						
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;					
		}
		

		private void Commit(bool pForce)
		{
			// Unless forced, only PerOperation commits here. Other scopes keep the transaction
			// open for the public Commit().
			if(_sessionScope == SessionScope.PerOperation || pForce) {
                try {
                    SessionFactory.CommitTransaction();
                } finally {
                    // Runs even if the commit throws, so a failed transaction is never reused by
                    // the next write.
                    _lastTransaction = null;
                }
            }
		}

		public void Commit()
		{
			// Commits whatever the scope, ending the transaction that the non-forced writes share.
			Commit(true);
		}

		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}


		public void CloseSession(bool pForce)
		{
			// Under PerOperation every write closes the session in its finally block; other scopes keep
			// it open until CloseSession(true).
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
        /// <param name="pUvtype"></param>
        /// <param name="pUvcode"></param>
        public UDFDefinition Fetch(string pUvtype, string pUvcode)
		{
            if(String.IsNullOrEmpty(pUvtype)) throw new ArgumentException("Argument Name:pUvtype. Primary Key Column must have a value (different from null or empty)");
            // "AB" becomes "AB " (3 characters) and the code is padded to 40. Longer values pass
            // through unpadded because PadRight never truncates.
            pUvtype = pUvtype.PadRight(3, ' ');
            if(String.IsNullOrEmpty(pUvcode)) throw new ArgumentException("Argument Name:pUvcode. Primary Key Column must have a value (different from null or empty)");
            pUvcode = pUvcode.PadRight(40, ' ');

			UDFDefinition lreturn = null;
			try
			{
				ICriteria lCriteria = GetBasicCriteria();
                lCriteria.Add(Restrictions.Eq("Uvtype", pUvtype));
                lCriteria.Add(Restrictions.Eq("Uvcode", pUvcode));			
				// Both key restrictions must match. UniqueResult yields null when nothing matches
				// and throws when more than one row does.
				lreturn = (UDFDefinition)lCriteria.UniqueResult();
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

		#region Specific methods

		/// <summary>
		/// This method returns all the UDFDefinition objects that have the
		/// specified short code.
		/// </summary>		
		public UDFDefinitionCollection GetByUSE_KEY_UVSHORTCODE(String pUvshortcode)
		{

            ICriteria lcriteria = GetBasicCriteria();
            // The short code is padded to 30 characters, so an empty code becomes 30 spaces. The
            // one-argument GetAll used here adds no Filters or paging and returns every match.
            pUvshortcode = pUvshortcode.PadRight(30, ' ');
            lcriteria.Add(Restrictions.Eq("Uvshortcode", pUvshortcode));
            return GetAll(lcriteria);
			
		}

		/// <summary>
		/// Returns an object using the VirtualKey
		/// </summary>
        /// <param name="pVirtualKey"></param>
		public UDFDefinition FetchVirtual(string pVirtualKey)
		{			
			if(String.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");
			// The key must split on '^' into exactly two parts. "ABC^CODE1" fetches type "ABC" and
			// code "CODE1"; "ABC" and "A^B^C" throw here; "ABC^" passes this check but Fetch
			// rejects its empty code.
			string[] lArray = pVirtualKey.Split('^'); 
			if(lArray.Length != 2) throw new Exception("The virtual key format does not match the number of expected key values");
            string lpUvtype= lArray[0];
            string lpUvcode= lArray[1];
			return Fetch(lpUvtype,lpUvcode);
		}
		#endregion

		#endregion
		#region Count Methods
		public int Count()
		{
			ICriteria lCriteria = GetBasicCriteria();
			foreach (ICriterion filter in Filters)
				lCriteria.Add(filter);
			return Count(lCriteria);
		}	

		public int Count(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			// A row-count projection makes the query return one integer. The projection is removed
			// again so the criteria can be listed afterwards.
			pCriteria.SetProjection(Projections.RowCount());
			int lresult = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
 			return lresult;
		}
		#endregion

		#region Save/Insert/Update Methods

		#region GetAll Methods

		/// <summary>
		/// Returns a collection of UDFDefinition objects
		/// </summary>
		/// <returns>A collection of UDFDefinition objects.</returns>
		public UDFDefinitionCollection GetAll()
		{			
			// Routing through the five-argument overload applies Filters and resets paging to
			// start at row 0 with no limit.
			return GetAll(GetBasicCriteria(),(string)null,(string)null,null,null);
		}

		public NHibernate.ICriteria GetBasicCriteria()
		{
			// The root alias "UDFDefinition" is what plain sort names order. Dotted names are
			// matched to subcriteria aliases.
			NHibernate.ICriteria lCriteria = Session.CreateCriteria(typeof(UDFDefinition),"UDFDefinition");
			if(lCriteria == null) throw new Exception("Failed to create criteria for UDFDefinition");			
			return lCriteria;
		}

		public UDFDefinitionCollection GetAll(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			// The new collection is tied to this factory and filled in place by List with whatever
			// criteria it is given.
			UDFDefinitionCollection lcollection = new UDFDefinitionCollection(this);
			pCriteria.List(lcollection);			
			return lcollection;									
		}


        public UDFDefinitionCollection GetAll(ICriteria pCriteria, String pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public UDFDefinitionCollection GetAll(String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll((ICriteria)null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public UDFDefinitionCollection GetAll(ICriteria pCriteria, String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Each call adds SQL, Filters, orders and paging to the caller's own criteria object
        /// rather than to a copy.
        /// </summary>
        public UDFDefinitionCollection GetAll(ICriteria pCriteria, string pSQLExpression, String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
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
                    // Without a first result, paging always restarts at row 0.
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    // -1 removes any earlier row limit from a reused criteria.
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
		/// Each comma-separated token sorts one property. "Code DESC" orders the root criteria
		/// descending by "Code"; "Owner.Name" orders the subcriteria aliased "Owner" ascending by
		/// "Name".
		/// </summary>
		protected virtual void ApplySorting(ICriteria pCriteria, String pSortExpression)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			if(string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
			
			CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
			// Subcriteria can only be enumerated through CriteriaImpl, so other ICriteria
			// implementations are refused.
			if(criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			String[] lExpression;
			String lFieldName;
			
			String[] arraySortTokens = pSortExpression.Split(new char[]{','});
			for(int i=0;i<arraySortTokens.Length;i++)
			{
				string sortField = arraySortTokens[i].Trim();
				
				// Only an upper-case " DESC" at the end of the token sorts descending.
				bool sortDescending = sortField.EndsWith(" DESC");

				// Only the last dotted part is the property; for "Owner.Name DESC" the code below
				// strips " DESC" to leave "Name".
				lExpression = sortField.Split(new char[]{'.'});
				lFieldName = lExpression[lExpression.Length-1].Trim();
				if(sortDescending)
					lFieldName = lFieldName.Substring(0, lFieldName.Length - 5);
					
				if(lExpression.Length < 2)
				{
					pCriteria.AddOrder(new Order(lFieldName, !sortDescending));
				}
				else
				{
					// The alias is every part except the last, so "a.b.Name" gives "a.b".
					// Subcriteria with a different alias are left untouched, and an unmatched
					// alias adds no order.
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
		/// ["Owner", "Name"] gives "Owner", ["a", "b", "Name"] gives "a.b", and a one-element path
		/// gives an empty string.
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
        /// <param name="pUDFDefinition"></param>
        /// <remarks>This call dosent cause an update call so it is safe on a persisted object</remarks>
        public void ReAttach(UDFDefinition pUDFDefinition)
        {
            if (pUDFDefinition == null) throw new ArgumentNullException("pUDFDefinition");
            try
            {
                // Locking with LockMode.None only reattaches the detached object to the session;
                // no lock and no update are issued.
                Session.Lock(pUDFDefinition, LockMode.None);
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
        public void Insert(UDFDefinition pUDFDefinition)
        {
            if (pUDFDefinition == null) throw new ArgumentNullException("pUDFDefinition");
            try
            {
                BeginTransaction(false);
                // Outside PerOperation the save joins the pending transaction and is committed
                // only by Commit().
                Session.Save(pUDFDefinition);
                Commit(false);
            }
            catch (Exception lError)
            {
                // Rolls back the held transaction, which outside PerOperation may also hold
                // earlier uncommitted writes from this factory.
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
		/// Insert all UDFDefinition objects in the colllection
		/// </summary>
		/// <param name="pListUDFDefinition"></param>
        public void Insert(IEnumerable<UDFDefinition> pListUDFDefinition)
        {
            if (pListUDFDefinition == null) throw new ArgumentNullException("pListUDFDefinition");
            try
            {
                BeginTransaction(false);

                // Every item is saved in one transaction, so a failing item also undoes the saves
                // before it.
                foreach (UDFDefinition lUDFDefinition in pListUDFDefinition)
                {
                    Session.Save(lUDFDefinition);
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
        public void Save(UDFDefinition pUDFDefinition)
        {
            if (pUDFDefinition == null) throw new ArgumentNullException("pUDFDefinition");
            try
            {
                BeginTransaction(false);
                // Update expects an object that already has a row. New objects belong in Insert.
                Session.Update(pUDFDefinition);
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

        public void Delete(UDFDefinition pUDFDefinition)
        {
            if (pUDFDefinition == null) throw new ArgumentNullException("pUDFDefinition");
            try
            {
                BeginTransaction(false);
                Session.Delete(pUDFDefinition);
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
		
		
		public void Delete(IEnumerable<UDFDefinition> pListUDFDefinition)
		{
		
			if(pListUDFDefinition == null) throw new ArgumentNullException("pListUDFDefinition");
			try
			{
				BeginTransaction(false);

				// All deletions share one transaction and are committed or rolled back together.
				foreach(UDFDefinition lUDFDefinition in pListUDFDefinition)
				{
					Session.Delete(lUDFDefinition);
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
        /// <param name="pUvtype"></param>
        /// <param name="pUvcode"></param>
		public void Delete(string pUvtype, string pUvcode)
		{
            // Fetch validates and pads both key parts first. A missing row is turned into the
            // exception below rather than a silent no-op.
            UDFDefinition lUDFDefinition = Fetch(pUvtype, pUvcode);
            if (lUDFDefinition == null) throw new Exception("Object not found , could not delete");
            Delete(lUDFDefinition);            
		}


		#endregion

		#region Other Public Functions

		/// <summary>
		/// Do not use in regular code.
		/// </summary>
		/// <param name="pUDFDefinition"></param>
		public UDFDefinition Dummy(UDFDefinition pUDFDefinition)
		{
			if(pUDFDefinition == null) throw new ArgumentNullException("pUDFDefinition");
			return pUDFDefinition;
		}
		#endregion
	}
}
