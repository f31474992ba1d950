using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
	/// <summary>
	/// Factory class to be used to manage business objects Sec_Users
	/// </summary>
	[System.ComponentModel.DataObject]
	public class Sec_UsersFactory
	{
		/// <summary>
		/// Holds the transaction of the last write. In caller-controlled mode it spans calls until
		/// Commit() or CloseSession(true).
		/// </summary>
		ITransaction _lastTransaction =null;
		List<ICriterion> _filters = new List<ICriterion>(); 
		
		/// <summary>
		/// Filter that can be use when querying the nhibernate session with criteria
		/// </summary>
		public List<ICriterion> Filters
		{
			get
			{
				return _filters;
			}
			set
			{
				if (_filters!=value)
				{
					_filters =value; 
				}
			}
		}
		
		/// <summary>
		/// Get the Nhibernate session from the current SessionFactory.
		/// If a session Context has been established, it will return the session stored in the context
		/// </summary>
		public ISession Session
		{
			get
			{
				return SessionFactory.GetSession();   
			}
		}
		
		/// <summary>
		/// Default is automatic mode: each write begins, commits and closes on its own. Any other
		/// scope defers commit and close to the caller.
		/// </summary>
		SessionScope _sessionScope = SessionScope.SessionFactory;
		
				
		/// <summary>
		/// Initializes a new instance of the Sec_UsersFactory class.
		/// </summary>
		public Sec_UsersFactory() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the Sec_UsersFactory class.
		/// </summary>
		public Sec_UsersFactory(SessionScope pSessionScope) 
		{
			_sessionScope =pSessionScope; 
		}
		/// <summary>
		/// Destructor
		/// </summary>
		~Sec_UsersFactory() 
		{	
			// Only caller-controlled mode can leave a transaction open. This runs on the finalizer
			// thread, so an open one is only traced.
			if (_sessionScope != SessionScope.SessionFactory)
			{
				if (_lastTransaction != null)
				{
					if (_lastTransaction.IsActive) System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					_lastTransaction = null;
				}
			}
		}
		
		/// <summary>
		/// Begin a transaction with the current session
		/// </summary>
		void BeginTransaction(bool pForce)
		{
			// In caller-controlled mode writes join the held transaction. A new one starts only
			// when none is held, or when forced or in automatic mode.
			if ((_sessionScope == SessionScope.SessionFactory) || (pForce) || (_lastTransaction==null))
				_lastTransaction = SessionFactory.BeginTransaction();  
		}

		/// <summary>
		/// Begin a transaction with the current session
		/// </summary>
		void BeginTransaction()
		{
			BeginTransaction(true);
		}

		/// <summary>
		/// Roll back the current transaction if any
		/// </summary>
		void RollBack()
		{
		    if (_lastTransaction!=null){
				// Skips a transaction that was already rolled back, and clears the reference in
				// that case too.
				if (_lastTransaction.WasRolledBack ) { _lastTransaction = null; return; }
				SessionFactory.RollBackTransaction();
				_lastTransaction = null;
			}
		}

		/// <summary>
		/// Commit the current transaction
		/// </summary>
		void Commit(bool pForce)
		{
			// Internal writes pass false, so in caller-controlled mode only the public Commit()
			// commits. The field is cleared even if the commit throws.
			if ((_sessionScope == SessionScope.SessionFactory) || (pForce))
				try 
				{
					SessionFactory.CommitTransaction();  
				}
				finally 
				{
					_lastTransaction = null;
				}
		}
		
		/// <summary>
		/// Commit the current transaction
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}
		
		
		/// <summary>
		/// Returns the current transaction if any
		/// </summary>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}

		/// <summary>
		/// Close the current session
		/// </summary>
		public void CloseSession(bool pForce)
		{
			// With pForce false in caller-controlled mode the session is kept open for later
			// calls.
			if ((_sessionScope == SessionScope.SessionFactory) || (pForce)){
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}
		/// <summary>
		/// Retrieve an object from the database using it's given unique accessor (Primary key)
		/// </summary>
		/// <returns>Sec_Users</returns>
		public Sec_Users Fetch(string pUid)
		{
			if (string.IsNullOrEmpty(pUid)) {
				throw new ArgumentException("Argument Name:pUid. Primary Key Column must have a value (different from null or empty)");
			}
			
			Sec_Users Sec_Users  = null;
			try 
			{
				ICriteria crit = GetBasicCriteria();
				// Unlike the template actions factory, the uid is not padded, so it must match the
				// stored value exactly. UniqueResult throws when more than one row matches.
				crit.Add(Restrictions.Eq("Uid",pUid));
				
				Sec_Users = (Sec_Users)crit.UniqueResult();
				if (Sec_Users == null) {
					return null;
				}
			}
			catch (Exception pException){
				string s =pException.Message;
				throw;
			}
			finally 
			{
			}
			return Sec_Users;
		}

		/// <summary>
		/// Retrieve an object from the database using it's given primary key
		/// </summary>
		/// <returns>Sec_Users</returns>
		public Sec_Users Get(string pUid)
		{
			if (string.IsNullOrEmpty(pUid)) throw new ArgumentException("Argument Name:pUid. Primary Key Column must have a value (different from null or empty)");
           
			Sec_Users Sec_Users  = null;
			try 
			{
				// May return an instance the session already holds without querying the database.
				Sec_Users  = Session.Get(typeof(Sec_Users), pUid) as Sec_Users;
				if (Sec_Users == null) {
					return null;
				}
			}
			catch (Exception pException)
			{
				string s =pException.Message;
				throw;
			}
			finally 
			{
			}
            return Sec_Users;
		}

        
		/// <summary>
		/// Retrieve the row count in the database for the table
		/// </summary>
		public int Count()
		{
			ICriteria crit = GetBasicCriteria();
			foreach (ICriterion criterion in Filters)
				crit.Add(criterion);
			return Count(crit);
		}

		/// <summary>
		/// Retrieve the row count in the database using a nhibernate ICriteria object
		/// </summary>
		public int Count(ICriteria pCriteria)
		{
			if (pCriteria==null) throw new ArgumentNullException("pCriteria");
			// The projection is cleared after counting, so the criteria can still list entities.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
            int iResult = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return iResult;
		}
        
		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, and no sorting expression.
		/// </summary>
		public Sec_UsersCollection GetAll()
		{
			return GetAll(GetBasicCriteria(),null,null,null,null);
		}
		/// <summary>
		/// Create a basic criteria without any filter for Sec_Users
		/// </summary>
		public ICriteria GetBasicCriteria()
		{
			ICriteria crit =Session.CreateCriteria(typeof(Sec_Users), "Sec_Users");
			if (crit==null) throw new Exception("Failed to create criteria for Sec_Users");
            return crit;
		}

		/// <summary>
		/// Retrieve a collection of Nhibernate objects using the given nhibernate criteria,and no sorting expression.
		/// </summary>
		/// <param name="pCriteria">Nhibernate criteria to execute the query with</param>
		
		public Sec_UsersCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria==null) throw new ArgumentNullException("pCriteria");
            // The collection receives this factory, so it shares its transaction mode.
            Sec_UsersCollection Sec_UsersCollection = new Sec_UsersCollection(this);
           pCriteria.List(Sec_UsersCollection);
			return Sec_UsersCollection;
		}

		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, and a sorting expression.
		/// </summary>
		public Sec_UsersCollection GetAll(ICriteria pCriteria,string pSortExpression)
		{
			return GetAll(pCriteria,null,pSortExpression,null,null);
		}
		
		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, a sorting expression and returns an collection with a given range.
		/// </summary>
		public Sec_UsersCollection GetAll(string pSortExpression,int? pFirstResult,int? pMaxResult)
		{
			return GetAll(null,null,pSortExpression,pFirstResult,pMaxResult);
		}	

		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, a sorting expression and returns an collection with a given range.
		/// </summary>
		public Sec_UsersCollection GetAll(ICriteria pCriteria,string pSortExpression,int? pFirstResult,int? pMaxResult)
		{
			return GetAll(pCriteria,null,pSortExpression,pFirstResult,pMaxResult);
        }

		/// <summary>
		/// Retrieve a collection of objects using an sql expression, a sorting expression and returns an collection with a given range.
		/// </summary>
		public Sec_UsersCollection GetAll(ICriteria pCriteria,string pSQLExpression,string pSortExpression,int? pFirstResult,int? pMaxResult)
		{
			// The given criteria is changed in place. Filters are added again on every call with
			// the same object.
			if (pCriteria==null) pCriteria = GetBasicCriteria();

			try 
			{

				//Add sql criteria
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression)); 
				}
				//Add filters
				foreach (ICriterion criterion in Filters)
				{
					pCriteria.Add(criterion);
				}
				//Apply sorting
                if (!string.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}
				//Limits to firt result 
				if (pFirstResult.HasValue) 
				{
					pCriteria.SetFirstResult(pFirstResult.Value);
				}
				else
				{
					// Resets to the first row with no limit (-1), so a reused criteria does not
					// keep an earlier page.
					pCriteria.SetFirstResult(0);
				}
				//Limits to maximum result
				if (pMaxResult.HasValue) 
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					pCriteria.SetMaxResults(-1);
				}
                
			}
			catch (Exception pException)
			{
				string s =pException.Message;
				throw;
			}
			finally 
			{
			}
			return GetAll(pCriteria);
		}
		
		///<summary>
		/// Method ApplySorting is called whenever goes through the SortExpression. The programmer may override this method to sort strings in a case-insensitive way for example.
		///</summary>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression) 
		{
			if (pCriteria==null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
			
			// Dotted sort paths need the concrete CriteriaImpl to find subcriteria by alias.
			NHibernate.Impl.CriteriaImpl crit = pCriteria as NHibernate.Impl.CriteriaImpl;
			if (crit==null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			// Split sort expression and create the order-by clause
			string[] orderList = pSortExpression.Split(',');
						
			for (int i = 0; i < orderList.Length; i++) 
			{
				//get field name
				string orderField = orderList[i].Trim();
				//Check ascending/descending order
				bool desc = orderField.EndsWith(" DESC");

				//determine property name
				string[] temp = orderField.Split('.');
				string orderProperty = temp[temp.Length - 1].Trim();
				if (desc)
				{
					// Removes " DESC" (5 characters). For example, "Login DESC" becomes "Login".
					// Only the uppercase suffix counts.
					orderProperty = orderProperty.Substring(0, orderProperty.Length - 5);
				}
				
				if (temp.Length < 2) 
				{
					// No join required
					pCriteria.AddOrder(new Order(orderProperty,!desc)); 
				}
				else 
				{
					//retrieve subcriteria based on path
					string subCriteriaAlias = CnvPath(temp);
					// A term like "a.Name" sorts only a subcriteria aliased "a". Without a match
					// the term is dropped.
					foreach( ICriteria sub in crit.IterateSubcriteria() ) 
					{
						if (sub.Alias == subCriteriaAlias)
						{
							sub.AddOrder(new Order(orderProperty, !desc));
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins every element but the last. For example, {"a","b","X"} gives "a.b".
		/// </summary>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");
			
			string result = string.Empty;
			for(int i = 0; i < pPath.Length - 1; i++) 
			{
				if (i > 0) result += ".";
				result += pPath[i];
			}
			
			return result;
		}
		
		/// <summary>
		/// Re-attach an instance to the session
		/// </summary>
        public void ReAttach(Sec_Users pSec_Users)
        {
            if (pSec_Users == null) throw new ArgumentNullException("pSec_Users");
            try
            {
                // Reattaches a detached instance with no database lock.
                Session.Lock(pSec_Users, LockMode.None);
            }	
			catch (Exception pException)
			{
				string s =pException.Message;
				throw;
			}
			finally 
			{
			}
		}		
		
		/// <summary>
		/// Insert the given instance
		/// </summary>
        public void Insert(Sec_Users pSec_Users)
        {
            if (pSec_Users == null) throw new ArgumentNullException("pSec_Users");
			
			try 
			{
				BeginTransaction(false);
                Session.Save(pSec_Users);
				// Commits only in automatic mode. Otherwise the caller must commit.
				Commit(false);
			}	
			catch (Exception pException)
			{
				// Rolls back everything in the transaction, including earlier joined writes, then
				// rethrows.
				RollBack();
				string s =pException.Message;
				throw;
			}
			finally 
			{
				CloseSession(false);
			}
		}
		
		/// <summary>
		/// Insert the given instances
		/// </summary>
        public void Insert(IEnumerable<Sec_Users> pListSec_Users)
        {
            if (pListSec_Users == null) throw new ArgumentNullException("pListSec_Users");
			
			try 
			{
				// One transaction covers the whole sequence, and one failure undoes all of it.
				BeginTransaction(false);
                foreach (Sec_Users Sec_Users in pListSec_Users)
                    Session.Save(Sec_Users);
				Commit(false);
			}	
			catch (Exception pException)
			{
				RollBack();
				string s =pException.Message;
				throw;
			}
			finally 
			{
				CloseSession(false);
			}
		}	
		/// <summary>
		/// Save (update) the given instance
		/// </summary>
        public void Save(Sec_Users pSec_Users)
        {
            if (pSec_Users == null) throw new ArgumentNullException("pSec_Users");
			
			try 
			{
				BeginTransaction(false);
                Session.Update(pSec_Users);
				Commit(false);
			}	
			catch (Exception pException)
			{
				RollBack();
				string s =pException.Message;
				throw;
			}
			finally 
			{
				CloseSession(false);
			}
		}
        /// <summary>
        /// Delete the given instance
        /// </summary>
        public void Delete(Sec_Users pSec_Users)
        {
            if (pSec_Users == null) throw new ArgumentNullException("pSec_Users");

            try
            {
                BeginTransaction(false);
                Session.Delete(pSec_Users);
                Commit(false);
            }
			catch (Exception pException)
			{
				RollBack();
				string s =pException.Message;
				throw;
			}
			finally 
			{
				CloseSession(false);
			}
        }
        /// <summary>
        /// Delete the given instances
        /// </summary>
        public void Delete(IEnumerable<Sec_Users> pListSec_Users)
        {
            if (pListSec_Users == null) throw new ArgumentNullException("pListSec_Users");

            try
            {
                BeginTransaction(false);
            	foreach (Sec_Users Sec_Users in pListSec_Users)
                    Session.Delete(Sec_Users);
                Commit(false);
            }
			catch (Exception pException)
			{
				RollBack();
				string s =pException.Message;
				throw;
			}
			finally 
			{
				CloseSession(false);
			}
        }
                
        /// <summary>
        /// Delete a data item from the database which has the same accessor
        /// </summary>
        /// <param name="pUid"></param>
        public void Delete(String pUid)
        {
			// A missing user throws instead of returning. A null or empty uid throws
			// ArgumentException from Fetch.
			Sec_Users Sec_Users =Fetch(pUid);
			if (Sec_Users==null) throw new Exception("Object not found , could not delete");
           	Delete(Sec_Users);
        }
		
		
        /// <summary>
        /// Returns the given instance unchanged
        /// </summary>
        /// <param name="pSec_Users"></param>
        public Sec_Users Dummy(Sec_Users pSec_Users)
        {
            if (pSec_Users == null) throw new ArgumentNullException("pSec_Users");

            return pSec_Users;
        }
	}
}
