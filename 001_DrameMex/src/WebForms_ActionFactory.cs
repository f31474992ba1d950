/*
 * Reads and writes WebForms_Action entities through NHibernate, keyed by the pair FormID and
 * ActionID. Reads start from GetBasicCriteria and add an optional raw SQL condition, the shared
 * Filters list, sorting from a comma-separated expression and paging, then list the matches into a
 * WebForms_ActionCollection. Writes go through private transaction helpers whose behaviour depends
 * on the session scope. With the default SessionScope.SessionFactory every write begins, commits
 * and closes on its own. Any other scope reuses one transaction across writes until the caller
 * calls Commit() and CloseSession(true). A failed write calls RollBack and rethrows.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Cfg;
using DrameMex;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
	/// Business class that produces WebForms_Action objects
	/// </summary>
    [DataObject]
	public class WebForms_ActionFactory
	{
		/// <summary>
		/// Default scope. Every comparison against SessionScope.SessionFactory below uses this
		/// field to decide whether writes manage their own transaction and session.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Criteria added to every query built by Count() and the five-argument GetAll. Each call
		/// adds them again to the criteria it is given, so reusing one criteria object across calls
		/// repeats them.
		/// </summary>
		private List<ICriterion> _filters = new List<ICriterion>();

		public List<ICriterion> Filters
		{
			get
			{
				return _filters;
			}
			set
			{
				// Only replaces the reference. Keep it non-null, since Count() and GetAll
				// enumerate it without a null check.
				if (_filters != value)
				{
					_filters = value;
				}
			}
		}
		
		/// <summary>
		/// Asks SessionFactory for the session on every access instead of caching one in this
		/// factory.
		/// </summary>
		public ISession Session
        {
            get
            {
                return SessionFactory.GetSession();
            }
        }


        public WebForms_ActionFactory()
        {
        }

		/// <summary>
		/// Passing any scope other than SessionScope.SessionFactory makes writes share one
		/// transaction and leaves commit and close to the caller.
		/// </summary>
		public WebForms_ActionFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}
		
		/// <summary>
		/// Runs on the finalizer thread, so an exception here would end the process rather than reach
		/// the caller; an active transaction is only traced.
		/// </summary>
		~WebForms_ActionFactory()
		{
			// In the default scope each write clears _lastTransaction itself, through Commit or
			// RollBack, so only other scopes can leave one behind.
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

		private void BeginTransaction(bool pForce)
		{
			// Starts a new transaction in the default scope or when forced. In a shared scope an
			// existing transaction is reused, so the first write of a unit of work opens it and
			// later writes join it.
			if ((_sessionScope == SessionScope.SessionFactory || pForce) || _lastTransaction == null) 
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}
		
		/// <summary>
		/// Always starts a fresh transaction, whatever the scope.
		/// </summary>
		private void BeginTransaction()
		{
			BeginTransaction(true);
		}
		
		/// <summary>
		/// Not gated by scope. A failed write rolls back even a shared transaction that earlier
		/// writes joined, and clears it so the next write starts a new one.
		/// </summary>
		private void RollBack()
		{
			if (_lastTransaction == null)
				return; 
			
			// Already rolled back, so the transaction is only forgotten rather than rolled back
			// twice.
			if (_lastTransaction.WasRolledBack)
				{ _lastTransaction = null; return; }
			
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}
		
		private void Commit(bool pForce)
		{
			// In a shared scope a non-forced commit does nothing, leaving the transaction open for
			// later writes.
			if (_sessionScope == SessionScope.SessionFactory || pForce)
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					// Cleared even when the commit throws, so the caller's RollBack then finds no
					// transaction and returns at once.
					_lastTransaction = null;
				}
			}
		}
		
		/// <summary>
		/// Forced commit. Callers using a shared scope call this to finish their unit of work, then
		/// call CloseSession(true).
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}
		
		/// <summary>
		/// Transaction opened by BeginTransaction. It is null when none is open, or after a commit,
		/// rollback or close.
		/// </summary>
		private ITransaction _lastTransaction;
		
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}
		
		public void CloseSession(bool pForce)
		{
			// Same scope rule as Commit. Writes pass false, so only the default scope closes the
			// session after each write.
			if (_sessionScope == SessionScope.SessionFactory || pForce)
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}
		
        /// <summary>
        /// Fetch  from Primary Key
        /// </summary>
        public WebForms_Action Fetch(int pFormID, int pActionID)
        {
            WebForms_Action oWebForms_Action = null;
            try
            {
                ICriteria oCrit = GetBasicCriteria();
                oCrit.Add(Restrictions.Eq("FormID",pFormID));
                oCrit.Add(Restrictions.Eq("ActionID",pActionID));
                // UniqueResult returns null when no row matches, and throws if the key pair
                // matches more than one row.
                oWebForms_Action = (WebForms_Action) oCrit.UniqueResult();
                if (oWebForms_Action == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                string Message = e.Message;

                throw;
            }
            finally
            {
            }

            return oWebForms_Action;
        }
        
        /// <summary>
        /// Fetch from a virtual key value
        /// </summary>
        public WebForms_Action FetchVirtual(string pVirtualKey)
        {
            if (string.IsNullOrEmpty(pVirtualKey)) 
                throw new ArgumentNullException("pVirtualKey");
            // Expects "FormID^ActionID". For example, "12^3" splits into two parts and fetches
            // (12, 3), while "12^3^4" gives three parts and throws.
            string[] _values = pVirtualKey.Split('^');
            if (_values.Length != 2)
                throw new Exception("The virtual key format does not match the number of expected key values");
            // Int32.Parse throws FormatException for a non-numeric part and OverflowException for
            // a value outside the int range.
            Int32 _FormID = Int32.Parse(_values[0]);
            Int32 _ActionID = Int32.Parse(_values[1]);
            return this.Fetch(_FormID,_ActionID);
        }
        
        /// <summary>
        /// Counts the rows matched by the basic criteria
        /// </summary>
        public int Count()
        {
            ICriteria oCriteria = this.GetBasicCriteria();
            // Applies the shared Filters, so the count matches what the filtered GetAll would list
            // without paging.
            foreach (ICriterion oFilter in Filters)
                oCriteria.Add(oFilter);
            return this.Count(oCriteria);
        }

        /// <summary>
        /// Counts the rows matched by a criteria
        /// </summary>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // Swaps in a row-count projection for this query, then clears it so the criteria is
            // not left projecting a count.
            pCriteria.SetProjection(Projections.RowCount());
            int _count = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return _count;
        }

        /// <summary>   
        /// Retrieves all WebForms_Action objects and fills a collection
        /// </summary>
        public WebForms_ActionCollection GetAll()
        {
            // Goes through the five-argument overload, so Filters apply and paging is reset to all
            // rows.
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }
        
        /// <summary>   
        /// Gets a Basic criteria for this business type
        /// this can be used to add alias to the criteria
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            // Names the root alias "WebForms_Action". Callers can create subcriteria on this
            // criteria, and ApplySorting matches their aliases.
            ICriteria oCriteria = Session.CreateCriteria(typeof(WebForms_Action), "WebForms_Action");
            if (oCriteria == null) throw new Exception("Failed to create criteria for WebForms_Action");
            return oCriteria;
        }
        
        /// <summary>   
        /// Retrieves all WebForms_Action filtered by criteria
        /// </summary>
        public WebForms_ActionCollection GetAll(ICriteria pCriteria)     
        {
        	// Lists exactly the given criteria: unlike the other overloads, this one adds no
        	// Filters, sorting or paging.
        	if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The collection is created with this factory passed in, and NHibernate then fills it
            // in place.
            WebForms_ActionCollection oWebForms_ActionColl = new WebForms_ActionCollection(this); 
            pCriteria.List(oWebForms_ActionColl);
            return oWebForms_ActionColl; 
        }

        /// <summary>   
        /// Retrieves all WebForms_Action filtered by criteria, active filters are applied
        /// </summary>
        public WebForms_ActionCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>   
        /// Retrieves all WebForms_Action filtered by criteria, active filters are applied
        /// and then sorted and filtered based on the sort expression and the first result and max results
        /// </summary>
        public WebForms_ActionCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>   
        /// Retrieves all WebForms_Action filtered by criteria, active filters are applied
        /// and then sorted and filtered based on the sort expression and the first result and max results
        /// </summary>
        public WebForms_ActionCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }
        
        /// <summary>   
        /// Retrieves all WebForms_Action filtered by criteria, active filters are applied
        /// and then sorted and filtered based on the sort expression and the first result and max results
        /// </summary>
        public WebForms_ActionCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult) 
        {
        	// A null criteria means a fresh basic one, so ordinary callers need not build it.
        	if (pCriteria == null)
        		pCriteria = GetBasicCriteria();
            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // Added as a raw SQL restriction and ANDed with the rest of the criteria.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }
                
                foreach (ICriterion oFilter in Filters)
				{
					pCriteria.Add(oFilter);
				}
				
                if (!string.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }
                
                // A null start resets to row 0, and a null max passes -1, which NHibernate treats
                // as no row limit. This clears any paging left on a reused criteria.
                if (pFirstResult != null)
                {
                    pCriteria.SetFirstResult((int) pFirstResult);
                }
                else
                {
                    pCriteria.SetFirstResult(0);
                }
                
                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults((int) pMaxResult);
                }
                else
                { 
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception e)
            {
                string Message = e.Message;
                throw;
            }
            finally
            {
            }

            // The one-argument GetAll does the actual listing and does not add Filters a second
            // time.
            return GetAll(pCriteria);
        }
        
        /// <summary>
        /// Applies sorting
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression) 
        {
	        if (pCriteria == null) throw new ArgumentNullException("pCriteria");
	        if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
				        
	        // Needs the concrete root criteria in order to walk its subcriteria. A root criteria
	        // created by the session passes this check.
	        NHibernate.Impl.CriteriaImpl _criteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
	        if (_criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");
	        
	        // Example "Name DESC, Parent.Code": the first entry orders the root by Name
	        // descending. The second finds the subcriteria aliased "Parent" and orders it by Code
	        // ascending.
	        string[] _fields = pSortExpression.Split(',');
	        for (int _i = 0; _i < _fields.Length; _i++)
	        {
		        string _theField = _fields[_i].Trim();
		        // The suffix match is case-sensitive, so "Name desc" counts as ascending and keeps
		        // " desc" in the property name.
		        bool _desc = _theField.EndsWith(" DESC");
		        string[] _tokens = _theField.Split('.');
		        string _field =  _tokens[_tokens.Length - 1].Trim();
		        if (_desc)
		        {
			        // Removes the five characters " DESC" from the trimmed field name.
			        _field = _field.Substring(0, _field.Length - 5);
		        }
		        if (_tokens.Length < 2)
		        {
			        pCriteria.AddOrder(new Order(_field, !_desc));
		        }
		        else
		        {
			        // For "a.b.c" the alias is "a.b" and the property is "c". When no subcriteria
			        // carries that alias, the entry adds no order.
			        string ___alias = CnvPath(_tokens);
			        foreach (ICriteria _crit in _criteriaImpl.IterateSubcriteria())
			        {
				        if (_crit.Alias == ___alias)
				        {
					        _crit.AddOrder(new Order(_field, !_desc));
				        }
			        }
		        }
	        }
        }
        /// <summary>
        /// Joins every segment but the last with dots. A single segment gives an empty string.
        /// </summary>
        private string CnvPath(string[] pPath)
	    {
		    if (pPath == null) throw new ArgumentNullException("pPath");
		    string ___ret = string.Empty;
		    for (int x = 0; x < pPath.Length - 1; x++)
		    {
			    if (x > 0) ___ret += ".";
			    ___ret += pPath[x];
		    }
		    return ___ret;
	    }
		
		public void ReAttach(WebForms_Action pWebForms_Action)
        {
            if (pWebForms_Action == null) throw new ArgumentNullException("pWebForms_Action");
            try
            {
                // LockMode.None reassociates a detached object with the session without a version
                // check or database lock.
                Session.Lock(pWebForms_Action, LockMode.None);
            }
            catch (Exception e)
            {
                string Message = e.Message;

                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Inserts a WebForms_Action object
        /// </summary>
        public void Insert(WebForms_Action pWebForms_Action)
        {
            if (pWebForms_Action == null) throw new ArgumentNullException("pWebForms_Action");
            try
            {
                // In the default scope this is a self-contained begin, save, commit and close. In
                // a shared scope the save joins the open transaction and stays uncommitted.
                BeginTransaction(false);
                
                Session.Save(pWebForms_Action);
                
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string Message = ex.Message;

                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts a collection of WebForms_Action objects
        /// </summary>
        public void Insert(IEnumerable<WebForms_Action> pListWebForms_Action)
        {
            if (pListWebForms_Action == null) throw new ArgumentNullException("pListWebForms_Action");
            try
            {
                // All objects are saved in one transaction, so an exception from any Save rolls
                // back the whole batch. An empty sequence saves nothing.
                BeginTransaction(false);
                
                foreach (WebForms_Action oWebForms_Action in pListWebForms_Action)
                {
                    Session.Save(oWebForms_Action);
                }
                
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string Message = ex.Message;

                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>   
        /// Saves a WebForms_Action object
        /// </summary>
        public void Save(WebForms_Action pWebForms_Action)
        {
            if (pWebForms_Action == null) throw new ArgumentNullException("pWebForms_Action");
            try
            {
                BeginTransaction(false);
                
                // Uses Update rather than Save, so the object is written as an existing row.
                Session.Update(pWebForms_Action);

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string Message = ex.Message;

                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>   
        /// Deletes a WebForms_Action object
        /// </summary>
        public void Delete(WebForms_Action pWebForms_Action)
        {
            if (pWebForms_Action == null) throw new ArgumentNullException("pWebForms_Action");
            try
            {
                BeginTransaction(false);
                
                Session.Delete(pWebForms_Action);

                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string Message = ex.Message;

                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        
        /// <summary>
        /// Deletes a collection of WebForms_Action objects
        /// </summary>
        public void Delete(IEnumerable<WebForms_Action> pListWebForms_Action)
        {
            if (pListWebForms_Action == null) throw new ArgumentNullException("pListWebForms_Action");
            try
            {
                // Same single-transaction pattern as the batch Insert.
                BeginTransaction(false);
                foreach (WebForms_Action oWebForms_Action in pListWebForms_Action)
                {
                    Session.Delete(oWebForms_Action);
                }
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string Message = ex.Message;

                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }
        
        /// <summary>
        /// Delete from Primary Key
        /// </summary>
        public void Delete(int pFormID, int pActionID)
        {
            // Fetch runs first, outside the delete's transaction, so a missing key throws before
            // any transaction starts.
            WebForms_Action oWebForms_Action = Fetch(pFormID,pActionID);
            if (oWebForms_Action == null) throw new Exception("Object not found , could not delete");
            this.Delete(oWebForms_Action);
        }

        /// <summary>
        /// This is a dummy function for testing purpose
        /// </summary>
        public WebForms_Action Dummy(WebForms_Action pWebForms_Action)
        {
            // Returns its argument unchanged; only the null check can fail.
            if (pWebForms_Action == null) throw new ArgumentNullException("pWebForms_Action");
            return pWebForms_Action;
        }

    }
}
