using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex
{
	/// <summary>
	/// Factory class to be used to manage business objects TemplateActions
	/// </summary>
	[System.ComponentModel.DataObject]
	public class TemplateActionsFactory
	{
		/// <summary>
		/// Holds the transaction opened by the last write. In caller-controlled mode it spans
		/// several calls until Commit() or CloseSession(true) clears it.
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
		/// Default is automatic mode: every write begins, commits and closes its own session. Any
		/// other scope leaves commit and close to the caller.
		/// </summary>
		SessionScope _sessionScope = SessionScope.SessionFactory;
		
				
		/// <summary>
		/// Initializes a new instance of the TemplateActionsFactory class.
		/// </summary>
		public TemplateActionsFactory() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the TemplateActionsFactory class.
		/// </summary>
		public TemplateActionsFactory(SessionScope pSessionScope) 
		{
			_sessionScope =pSessionScope; 
		}
		/// <summary>
		/// Destructor
		/// </summary>
		~TemplateActionsFactory() 
		{	
			// Only caller-controlled mode is checked, because automatic mode never leaves a
			// transaction open between calls. The mistake is reported through tracing, because
			// this runs on the finalizer thread.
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
			// In caller-controlled mode a new transaction starts only when none is held, so
			// consecutive writes join the same one. pForce or automatic mode always starts a fresh
			// one.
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
				// Returns early so a transaction that was already rolled back is not rolled back a
				// second time. The field is cleared in that case too.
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
			// In caller-controlled mode the internal writes pass false and skip this, so nothing
			// is committed until the public Commit() runs. The field is cleared even when the
			// commit throws.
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
			// With pForce false in caller-controlled mode the session stays open, so later calls
			// keep the same session and transaction.
			if ((_sessionScope == SessionScope.SessionFactory) || (pForce)){
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

        /// <summary>
        /// Retrieve an object from the database using it's given unique accessor (Primary key)
        /// </summary>
        /// <param name="pActioncode"></param>
        /// <returns></returns>
        public TemplateActions Fetch(string pActioncode)
        {
            if (string.IsNullOrEmpty(pActioncode)) throw new ArgumentException("Argument Name:pActioncode. Primary Key Column must have a value (different from null or empty)");
            
			// Keys are matched padded with spaces to 15 characters. For example, "ABC" becomes
			// "ABC" followed by 12 spaces. Keys longer than 15 characters are passed on unchanged.
			pActioncode = pActioncode.PadRight(15, ' ');
            TemplateActions TemplateActions  = null;
			try 
			{
                ICriteria crit = GetBasicCriteria();
                // Queries by criteria rather than Session.Get, so it always goes to the database.
                // UniqueResult throws when more than one row matches.
                crit.Add(Restrictions.Eq("Actioncode",pActioncode));
                TemplateActions = (TemplateActions)crit.UniqueResult();
				if (TemplateActions == null) {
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
            return TemplateActions;
		}

        /// <summary>
        /// Retrieve an object from the database using it's given primary key
        /// </summary>
        /// <param name="pActioncode"></param>
        /// <returns></returns>
        public TemplateActions Get(string pActioncode)
        {
            if (string.IsNullOrEmpty(pActioncode)) throw new ArgumentException("Argument Name:pActioncode. Primary Key Column must have a value (different from null or empty)");
            
			// Uses the same 15-character padding as Fetch, so both methods look up the identical
			// key value.
			pActioncode = pActioncode.PadRight(15, ' ');
            TemplateActions TemplateActions  = null;
			try 
			{
				// Session.Get may return an instance already held by the session without querying
				// the database.
				TemplateActions  = Session.Get(typeof(TemplateActions), pActioncode) as TemplateActions;
				if (TemplateActions == null) {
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
            return TemplateActions;
		}
        /// <summary>
        /// Retrieve a collection of objects by milestone type and action code
        /// </summary>
        /// <param name="pMilestonetype"></param>
        /// <param name="pActioncode"></param>
        /// <returns></returns>
        public TemplateActionsCollection GetByKeyMilestone(string pMilestonetype,string pActioncode)
        {
            ICriteria crit = GetBasicCriteria();
			// Each key part is padded to its own width (milestone type 12, action code 15). An
			// unpadded value would not equal the stored fixed-width value. A null argument throws
			// NullReferenceException here.
			pMilestonetype = pMilestonetype.PadRight(12, ' ');
            crit.Add(Restrictions.Eq("Milestonetype",pMilestonetype));
			pActioncode = pActioncode.PadRight(15, ' ');
            crit.Add(Restrictions.Eq("Actioncode",pActioncode));
            return GetAll(crit);
		}

        /// <summary>
        /// Retrieve a collection of objects by status and action code
        /// </summary>
        /// <param name="pStatus"></param>
        /// <param name="pActioncode"></param>
        /// <returns></returns>
        public TemplateActionsCollection GetByKeyStatus(string pStatus,string pActioncode)
        {
            ICriteria crit = GetBasicCriteria();
			pStatus = pStatus.PadRight(3, ' ');
            crit.Add(Restrictions.Eq("Status",pStatus));
			pActioncode = pActioncode.PadRight(15, ' ');
            crit.Add(Restrictions.Eq("Actioncode",pActioncode));
            return GetAll(crit);
		}

        /// <summary>
        /// Retrieve a collection of objects by action type and action code
        /// </summary>
        /// <param name="pActtype"></param>
        /// <param name="pActioncode"></param>
        /// <returns></returns>
        public TemplateActionsCollection GetByKeyType(string pActtype,string pActioncode)
        {
            ICriteria crit = GetBasicCriteria();
			// A width of 1 only pads an empty string to a single space. Non-empty values are left
			// as they are.
			pActtype = pActtype.PadRight(1, ' ');
            crit.Add(Restrictions.Eq("Acttype",pActtype));
			pActioncode = pActioncode.PadRight(15, ' ');
            crit.Add(Restrictions.Eq("Actioncode",pActioncode));
            return GetAll(crit);
		}

        /// <summary>
        /// Retrieve a collection of objects by template code
        /// </summary>
        /// <param name="pWktcode"></param>
        /// <returns></returns>
        public TemplateActionsCollection GetByKeyTemplate(string pWktcode)
        {
            ICriteria crit = GetBasicCriteria();
			pWktcode = pWktcode.PadRight(4, ' ');
            crit.Add(Restrictions.Eq("Wktcode",pWktcode));
            return GetAll(crit);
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
			// The row-count projection is removed after the query, so the same criteria can be
			// reused afterwards to list entities.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
            int iResult = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return iResult;
		}
        
		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, and no sorting expression.
		/// </summary>
		public TemplateActionsCollection GetAll()
		{
			return GetAll(GetBasicCriteria(),null,null,null,null);
		}
		/// <summary>
		/// Create a basic criteria without any filter for TemplateActions
		/// </summary>
		public ICriteria GetBasicCriteria()
		{
			ICriteria crit =Session.CreateCriteria(typeof(TemplateActions), "TemplateActions");
			if (crit==null) throw new Exception("Failed to create criteria for TemplateActions");
            return crit;
		}

		/// <summary>
		/// Retrieve a collection of Nhibernate objects using the given nhibernate criteria,and no sorting expression.
		/// </summary>
		/// <param name="pCriteria">Nhibernate criteria to execute the query with</param>
		
		public TemplateActionsCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria==null) throw new ArgumentNullException("pCriteria");
            // The collection is given this factory, so it can call back into the same factory and
            // its transaction mode.
            TemplateActionsCollection TemplateActionsCollection = new TemplateActionsCollection(this);
           pCriteria.List(TemplateActionsCollection);
			return TemplateActionsCollection;
		}

		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, and a sorting expression.
		/// </summary>
		public TemplateActionsCollection GetAll(ICriteria pCriteria,string pSortExpression)
		{
			return GetAll(pCriteria,null,pSortExpression,null,null);
		}
		
		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, a sorting expression and returns an collection with a given range.
		/// </summary>
		public TemplateActionsCollection GetAll(string pSortExpression,int? pFirstResult,int? pMaxResult)
		{
			return GetAll(null,null,pSortExpression,pFirstResult,pMaxResult);
		}	

		/// <summary>
		/// Retrieve a collection of objects using simple criteria with properties, a sorting expression and returns an collection with a given range.
		/// </summary>
		public TemplateActionsCollection GetAll(ICriteria pCriteria,string pSortExpression,int? pFirstResult,int? pMaxResult)
		{
			return GetAll(pCriteria,null,pSortExpression,pFirstResult,pMaxResult);
        }

		/// <summary>
		/// Retrieve a collection of objects using an sql expression, a sorting expression and returns an collection with a given range.
		/// </summary>
		public TemplateActionsCollection GetAll(ICriteria pCriteria,string pSQLExpression,string pSortExpression,int? pFirstResult,int? pMaxResult)
		{
			// The criteria object is changed in place, including filters, orders and the row
			// range. Reusing it afterwards keeps everything added here.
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
					// The Filters list is added on every call. Passing the same criteria twice
					// adds the filters twice.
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
					// Resets the range explicitly, so a reused criteria does not keep an earlier
					// page. In NHibernate -1 means no row limit.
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
			
			// Needs the concrete CriteriaImpl to walk subcriteria for dotted paths. A wrapped or
			// other ICriteria is rejected.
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
					// Cuts off the 5 characters of "DESC" plus the space before it. For example,
					// "Name DESC" becomes "Name". Only the exact uppercase suffix is recognised,
					// and "ASC" is not stripped.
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
					// For a dotted path such as "a.b.Name", orders are added only to subcriteria
					// whose alias equals "a.b". If no alias matches, that sort term is silently
					// ignored.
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
		/// Joins every element except the last with dots. For example, {"a","b","Name"} gives
		/// "a.b". An array of one element gives an empty string.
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
        public void ReAttach(TemplateActions pTemplateActions)
        {
            if (pTemplateActions == null) throw new ArgumentNullException("pTemplateActions");
            try
            {
                // LockMode.None attaches the detached instance to the session without a database
                // lock or version check.
                Session.Lock(pTemplateActions, LockMode.None);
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
        public void Insert(TemplateActions pTemplateActions)
        {
            if (pTemplateActions == null) throw new ArgumentNullException("pTemplateActions");
			
			try 
			{
				BeginTransaction(false);
                Session.Save(pTemplateActions);
				// In caller-controlled mode nothing is committed here. The save is only written
				// when the caller commits.
				Commit(false);
			}	
			catch (Exception pException)
			{
				// Any failure rolls back the whole transaction, including earlier writes joined to
				// it in caller-controlled mode. The exception is then rethrown unchanged.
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
        public void Insert(IEnumerable<TemplateActions> pListTemplateActions)
        {
            if (pListTemplateActions == null) throw new ArgumentNullException("pListTemplateActions");
			
			try 
			{
				// All items share one transaction. One failure rolls back the whole batch. An
				// empty sequence still begins and commits a transaction.
				BeginTransaction(false);
                foreach (TemplateActions TemplateActions in pListTemplateActions)
                    Session.Save(TemplateActions);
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
        public void Save(TemplateActions pTemplateActions)
        {
            if (pTemplateActions == null) throw new ArgumentNullException("pTemplateActions");
			
			try 
			{
				BeginTransaction(false);
                // Update expects an instance that already exists. New instances must go through
                // Insert.
                Session.Update(pTemplateActions);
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
        public void Delete(TemplateActions pTemplateActions)
        {
            if (pTemplateActions == null) throw new ArgumentNullException("pTemplateActions");

            try
            {
                BeginTransaction(false);
                Session.Delete(pTemplateActions);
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
        public void Delete(IEnumerable<TemplateActions> pListTemplateActions)
        {
            if (pListTemplateActions == null) throw new ArgumentNullException("pListTemplateActions");

            try
            {
                BeginTransaction(false);
            	foreach (TemplateActions TemplateActions in pListTemplateActions)
                    Session.Delete(TemplateActions);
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
        /// <param name="pActioncode"></param>
        public void Delete(String pActioncode)
        {
			// Fetch is used, which queries the database, so the key is padded and an empty key
			// throws ArgumentException. A missing row throws a generic Exception rather than
			// returning.
			TemplateActions TemplateActions =Fetch(pActioncode);
			if (TemplateActions==null) throw new Exception("Object not found , could not delete");
           	Delete(TemplateActions);
        }
		
		
        /// <summary>
        /// Returns the given instance unchanged
        /// </summary>
        /// <param name="pTemplateActions"></param>
        public TemplateActions Dummy(TemplateActions pTemplateActions)
        {
            if (pTemplateActions == null) throw new ArgumentNullException("pTemplateActions");

            return pTemplateActions;
        }
	}
}
