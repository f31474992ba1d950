using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;
using System.Xml.Serialization;
using System.Linq;
using System.Linq.Expressions;

namespace DrameMex
{
	#region Sec_RolesFactory
	
	/// <summary>
	/// Summary description for Sec_RolesFactory.
	/// </summary>
	[DataObject]
	public class Sec_RolesFactory
	{
		#region Private Variables
		/// <summary>
		/// Variable to hold the current <see cref="NHibernate.ITransaction"/>
		/// </summary>
		private ITransaction _lastTransaction = null;
		
		/// <summary>
		/// Variable to hold the current <see cref="SessionScope"/>
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		
		#endregion
		
		#region Public Properties/Class

		/// <summary>
		/// Filter property to contain the expressions to use in the criteria
		/// </summary>
		/// <value>List[ICriterion]</value>
		private List<ICriterion> _filters = new List<ICriterion>();
		
		/// <summary>
		/// Filter property to contain the expressions to use in the criteria
		/// </summary>
		public List<ICriterion> Filters
		{
			get { return _filters; }
			set
			{ 
				if (_filters != value)
				{
					_filters = value;
				}
			}
		}

		/// <summary>
		/// Property to return the current session
		/// </summary>
		public ISession Session
		{
			// Each access asks SessionFactory for the session, so the factory keeps no session of
			// its own.
			get { return SessionFactory.GetSession(); }
		}
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public Sec_RolesFactory()
		{
		}

		/// <summary>
		/// Constructor to specify a custom session handling
		/// </summary>
		/// <param name="pSessionScope"></param>
		public Sec_RolesFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}
		
		#endregion
		
		#region Destructor
		/// <summary>
		/// Destructor, we take care of our Session
		/// </summary>
		~Sec_RolesFactory()
		{
			// Only factories built with a custom scope check their transaction here. A transaction
			// still active at finalization is reported through a trace message.
			if(_sessionScope != SessionScope.SessionFactory)
			{
				if(_lastTransaction != null)
				{
					if(_lastTransaction.IsActive)
					{
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!"); 
					}
					_lastTransaction=null;
				}
			}
		}
		#endregion
		
		#region Transaction Methods
		
		/// <summary>
		/// Method to begin a transaction
		/// </summary>
		/// <param name="pForce">boolean value to force a transaction event on a factory instatiated with OpenSession</param>
		private void BeginTransaction(bool pForce)
		{
			// With the SessionFactory scope every call opens a fresh transaction. Under any other
			// scope a new one is opened only when forced or when none is held. This lets several
			// Insert, Save or Delete calls share one transaction until the caller invokes
			// Commit().
			if ((SessionScope.SessionFactory == _sessionScope) || pForce || _lastTransaction == null)
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}

		}
		
		/// <summary>
		/// Method to begin a transaction
		/// </summary>
		private void BeginTransaction()
		{
			BeginTransaction(true);
		}

		/// <summary>
		/// Method to rollback a transaction
		/// </summary>
		private void RollBack()
		{
			// Returns quietly when no transaction is held or it was already rolled back, so this
			// is safe to call from every catch block.
			if (_lastTransaction == null) return;
			if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}
		
		/// <summary>
		/// Method to commit a transaction
		/// </summary>
		/// <param name="pForce">boolean value to force a commit event. Used when using a startegy of OpenSession. If you don't use it, your transactions won't take place!</param>
		private void Commit(bool pForce)
		{
			// Under a non-SessionFactory scope an unforced commit does nothing, so the data
			// reaches the database only through the public Commit().
			if(_sessionScope != SessionScope.SessionFactory && !pForce)
			{
				// do nothing, the developer must call Commit() explicitly to flush the data					
			}
			else
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
                finally
                {
					// The field is cleared even when the commit throws. The later RollBack in the
					// persist methods then sees null and returns without acting.
					_lastTransaction = null;
				}
			}
		}
		
		/// <summary>
		/// Method to commit a transaction
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}
		
		/// <summary>
		/// Method to get the current transaction
		/// </summary>
		/// <returns>Current transaction</returns>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}
		
		/// <summary>
		/// Method to close the current session
		/// </summary>
		/// <param name="pForce">boolean value to force closing the current session. Used when using a startegy of OpenSession. If you don't use it, your next transactions won't take place!</param>
		public void CloseSession(bool pForce)
		{
			// Mirrors Commit: under a non-SessionFactory scope the session stays open unless
			// forced, so a shared transaction survives between calls.
			if(_sessionScope != SessionScope.SessionFactory && !pForce)
			{ 
				// do nothing
			}
			else
			{
				SessionFactory.CloseSession();
                _lastTransaction = null;
			}
		}

		#endregion

		#region Get/Fetch/GetAll Methods
		/// <summary>
		/// Method to get/fetch a unique instance given all the fields that integrates the primary key
		/// </summary>
		/// <param name="pRoleID"></param>
		/// <returns>Sec_Roles</returns>
		public Sec_Roles Fetch(string pRoleID)
		{
			if (String.IsNullOrEmpty(pRoleID)) throw new ArgumentException("Argument Name:pRoleID. Primary Key Column must have a value (different from null or empty)");
				
			Sec_Roles result = null;
			
			try
			{
				
				ICriteria criteria = GetBasicCriteria();
				criteria.Add(Restrictions.Eq("RoleID",pRoleID));
				result=(Sec_Roles)criteria.UniqueResult();	

				if (result == null)
				{
					return null;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}
			
			return result;
		}
			
		/// <summary>
		/// Method to get an unique instance, if it can't be found it returns null
		/// </summary>
		/// <param name="pRoleID"></param>
		/// <returns>Sec_Roles</returns>
		public Sec_Roles Get(string pRoleID)
		{
			if (String.IsNullOrEmpty(pRoleID)) throw new ArgumentException("Argument Name:pRoleID. Primary Key Column must have a value (different from null or empty)");
				
			Sec_Roles result = null;
			
			try
			{
				result = Session.Get(typeof(Sec_Roles),pRoleID) as Sec_Roles;
				if (result == null)
				{
					return null;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}
			
			return result;
		}
			
		/// <summary>
		/// Count all the persisted objects in the memory context
		/// </summary>
		/// <returns>Integer value with the contents of the query</returns>
		public  int Count()
		{
			ICriteria criteria = GetBasicCriteria();
			foreach (ICriterion iCriterion in Filters)
				criteria.Add(iCriterion);
			return Count(criteria);
		}
		
		
		/// <summary>
		/// Count all the persisted objects in the memory context filtered by the criteria passed as parameter
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns>Integer value with the contents of the query</returns>
		public int Count(ICriteria pCriteria)
		{
            //
			// Validate the parameters
			//
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			
			// The row-count projection is set on the caller's criteria and removed afterwards, so
			// the same criteria can still list full entities.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int count=pCriteria.UniqueResult<int>();
			//clean up custom projection so we can return full entities
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return count;
		}
			
		/// <summary>
		/// Method to get all the persisted objects in the memory context
		/// </summary>
		/// <returns>ICollection of Sec_Roles instances</returns>
		public Sec_RolesCollection GetAll()
		{
			return (GetAll(GetBasicCriteria(), null, null, null, null));
		}
		
		/// <summary>
		/// Creates a criteria instance preconfigured, applies subclass inheritance 
		/// </summary>
		/// <returns>An instance of <see cref="ICriteria"/></returns>
		public ICriteria GetBasicCriteria()
		{
			// The alias "Sec_Roles" is the root name that dotted sort paths and SQL expressions
			// can refer to.
			ICriteria result = Session.CreateCriteria(typeof(Sec_Roles), "Sec_Roles");
			
			if (result == null) throw new Exception("Failed to create criteria for Sec_Roles"); 

			return result;
		}
		
		/// <summary>
		/// Method to get all the persisted objects in the memory context filtered by the criteria passed as parameter
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns>ICollection of Sec_Roles instances</returns>
		public Sec_RolesCollection GetAll(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");

			Sec_RolesCollection coll = new Sec_RolesCollection(this);
			
			pCriteria.List(coll);

			return coll;
		}
		
		
		/// <summary>
		///  Method to get all the persisted objects in the memory context filtered by the criteria passed as parameter and sorting the result
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		/// <returns>ICollection</returns>
		public  Sec_RolesCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return (GetAll(pCriteria, null, pSortExpression, null, null));
		}
		
		/// <summary>
		/// Method to get all the persisted objects in the memory context sorting the result
		/// </summary>
		/// <param name="pSortExpression"></param>
		/// <param name="pFirstResult"></param>
		/// <param name="pMaxResult"></param>
		/// <returns>ICollection</returns>
		public  Sec_RolesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return (GetAll(null, null, pSortExpression, pFirstResult, pMaxResult));
		}
			
		/// <summary>
		/// Method to get all the persisted objects in the memory context filtered by the criteria passed as parameter and sorting the result and allowing 
		/// to make a paginated query
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		/// <param name="pFirstResult"></param>
		/// <param name="pMaxResult"></param>
		/// <returns>ICollection</returns>
		public  Sec_RolesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return (GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult));
		}
		
		/// <summary>
		/// Advanced method to get all the persisted objects in the memory context filtered by the criteria passed as parameter, filtered by criteria passed as string
		/// and sorting the result and allowing to make a paginated query
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSQLExpression"></param>
		/// <param name="pSortExpression"></param>
		/// <param name="pFirstResult"></param>
		/// <param name="pMaxResult"></param>
		/// <returns>ICollection</returns>
		public  Sec_RolesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			if (pCriteria == null) pCriteria = GetBasicCriteria();

			try
			{
				if (!String.IsNullOrEmpty(pSQLExpression))
				{
					// The string is inserted as raw SQL into the WHERE clause, so it must be valid
					// for the database dialect in use.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}
				
				// Every stored filter is added to the passed criteria, which is modified in place.
				// Passing the same criteria twice adds the filters twice.
				foreach(ICriterion iCriterion in Filters)
				{
					pCriteria.Add(iCriterion);
				}
				
				if (!String.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}

				if (pFirstResult.HasValue)
				{
					pCriteria.SetFirstResult((int)pFirstResult);
				}
				else
				{
					// Paging is always reset, so values left on a reused criteria do not carry
					// over. A first result of 0 starts at the first row.
					pCriteria.SetFirstResult(0);
				}

				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults((int)pMaxResult);
				}
				else
				{
					// -1 is taken by NHibernate as no row limit.
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}

			return GetAll(pCriteria); 
		}
		 
		/// <summary>
		/// Method for sorting data through a Criteria Query with sorting expression compatible with DataGrid
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (String.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			CriteriaImpl impl = pCriteria as CriteriaImpl;
			// Requires the concrete CriteriaImpl because only that type exposes IterateSubcriteria
			// for dotted sort paths.
			if (impl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");
				
			string[] sortExpressions = pSortExpression.Split(',');
				
			for (int i = 0; i < sortExpressions.Length; i++) 
			{
				string expr = sortExpressions[i].Trim();

				// The " DESC" suffix must be the last text of the term, in upper case.
				bool desc = expr.EndsWith(" DESC");
				string[] path = expr.Split('.');
				string property = path[path.Length - 1].Trim();
				
				if (desc) 
				{
					// Cuts the last five characters, " DESC", from the trimmed name. For example
					// "Name DESC" gives "Name".
					property = property.Substring(0, property.Length-5);
				}
				
				if (path.Length < 2) 
				{
					pCriteria.AddOrder(new NHibernate.Criterion.Order(property, !desc));
				}
				else 
				{
					// The prefix before the final dot must equal a subcriteria alias. For example
					// "Owner.Name" orders the subcriteria aliased "Owner" by "Name". When no alias
					// matches, the term adds no order at all.
					string subCriteria = CnvPath(path);

					foreach (ICriteria subImpl in impl.IterateSubcriteria()) 
					{
						if (subImpl.Alias == subCriteria)
						{
							subImpl.AddOrder(new NHibernate.Criterion.Order(property, !desc));
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Method to sort data through a Criteria Query with sorting expression compatible with DataGrid
		/// </summary>
		/// <param name="pPath"></param>
		/// <returns></returns>
		private string CnvPath(string[] pPath) 
		{
			if (pPath == null) throw new ArgumentNullException("pPath");

			string val = String.Empty;

			// Joins all segments except the last. For example {"a","b","c"} gives "a.b", and a
			// one-element path gives an empty string.
			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0) val += ".";
				val += pPath[i];
			}
			return val;
		}
		#endregion
		
		#region Persist Methods (Insert, Update, Delete)	
		/// <summary>
		/// Method to reattach a entity instance to a session, this method should be used in HTTP session where business entities are stored between post backs
		/// </summary>
		/// <param name="pSec_Roles"><see cref="Sec_Roles"/></param>
		public void ReAttach(Sec_Roles pSec_Roles)
		{
			if (pSec_Roles == null) throw new ArgumentNullException("pSec_Roles");
				
			try
			{		
				// LockMode.None reassociates a detached instance with the current session without
				// any version check or database lock.
				Session.Lock(pSec_Roles, NHibernate.LockMode.None);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Method to insert the new state of the entity instance to the persistent context
		/// </summary>
		/// <param name="pSec_Roles"><see cref="Sec_Roles"/></param>
		public void Insert(Sec_Roles pSec_Roles)
		{
			if (pSec_Roles == null) throw new ArgumentNullException("pSec_Roles");

			try
			{
				BeginTransaction(false);
				Session.Save(pSec_Roles);
				Commit(false);
			}
			catch (Exception) 
			{
				RollBack();
				throw;			
			}
			finally
			{
                CloseSession(false);
			}
		}
		
		/// <summary>
		/// Method to insert a list of entity instances to the persistent context
		/// </summary>
		/// <param name="pListSec_Roles"><see cref="Sec_Roles"/></param>
		public void Insert(IEnumerable<Sec_Roles> pListSec_Roles)
		{
			if (pListSec_Roles == null) throw new ArgumentNullException("pListSec_Roles");

			try
			{
				BeginTransaction(false);
				// All items are saved in one transaction. If any save throws, the whole batch is
				// rolled back; an empty list commits nothing.
				foreach(Sec_Roles item in pListSec_Roles)
				{
					Session.Save(item);
				}
				Commit(false);
			}
			catch (Exception) 
			{
				RollBack();
				throw;			
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Method to save the new state of the entity instance to the persistent context
		/// </summary>
		/// <param name="pSec_Roles"><see cref="Sec_Roles"/></param>
		public void Save(Sec_Roles pSec_Roles)
		{
			if (pSec_Roles == null) throw new ArgumentNullException("pSec_Roles");

			try
			{
				BeginTransaction(false);
				// Update expects an entity that already exists. New entities go through Insert,
				// which uses Save.
				Session.Update(pSec_Roles);
				Commit(false);
			}
			catch (Exception)
			{
				RollBack();
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Method to delete the state of the entity instance to the persistent context
		/// </summary>
		/// <param name="pSec_Roles"><see cref="Sec_Roles"/></param>
		public void Delete(Sec_Roles pSec_Roles)
		{
			if (pSec_Roles == null) throw new ArgumentNullException("pSec_Roles");

			try
			{
				BeginTransaction(false);
				Session.Delete(pSec_Roles);
				Commit(false);
			}
			catch (Exception)
			{
				RollBack();
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Method to delete a list of entity instances to the persistent context
		/// </summary>
		/// <param name="pListSec_Roles"><see cref="Sec_Roles"/></param>
		public void Delete(IEnumerable<Sec_Roles> pListSec_Roles)
		{
			if (pListSec_Roles == null) throw new ArgumentNullException("pListSec_Roles");

			try
			{
				BeginTransaction(false);
				foreach(Sec_Roles item in pListSec_Roles)
				{
					Session.Delete(item);
				}
				Commit(false);
			}
			catch (Exception)
			{
				RollBack();
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Method to delete the state corresponding to the id of the entity instance to the persistent context
		/// </summary>
		public void Delete(string pRoleID)
		{
			// Loads through Fetch so that a missing key raises an exception here instead of
			// deleting nothing.
			Sec_Roles item=Fetch(pRoleID);
			if (item == null) throw new Exception("Object not found , could not delete");
			Delete(item);
		}
			
		/// <summary>
        /// NOTE: This method does not call database. It only returns provided object.
		/// </summary>
		public Sec_Roles Dummy(Sec_Roles pSec_Roles)
		{
			if (pSec_Roles == null) throw new ArgumentNullException("pSec_Roles");

            //returns provided object. You can inspect provided Sec_Roles to clarify
            // whether user wanted to do Insert or Update or Fetch later
            return pSec_Roles;
		}
		#endregion
		
	}
	
	#endregion //Sec_RolesFactory
	
	
	#region ContactsFactory
	
	/// <summary>
	/// Summary description for ContactsFactory.
	/// </summary>
	[DataObject]
	public class ContactsFactory
	{
		#region Private Variables
		/// <summary>
		/// Variable to hold the current <see cref="NHibernate.ITransaction"/>
		/// </summary>
		private ITransaction _lastTransaction = null;
		
		/// <summary>
		/// Variable to hold the current <see cref="SessionScope"/>
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		
		#endregion
		
		#region Public Properties/Class

		/// <summary>
		/// Filter property to contain the expressions to use in the criteria
		/// </summary>
		/// <value>List[ICriterion]</value>
		private List<ICriterion> _filters = new List<ICriterion>();
		
		/// <summary>
		/// Filter property to contain the expressions to use in the criteria
		/// </summary>
		public List<ICriterion> Filters
		{
			get { return _filters; }
			set
			{ 
				if (_filters != value)
				{
					_filters = value;
				}
			}
		}

		/// <summary>
		/// Property to return the current session
		/// </summary>
		public ISession Session
		{
			// Each access asks SessionFactory for the session, so the factory keeps no session of
			// its own.
			get { return SessionFactory.GetSession(); }
		}
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ContactsFactory()
		{
		}

		/// <summary>
		/// Constructor to specify a custom session handling
		/// </summary>
		/// <param name="pSessionScope"></param>
		public ContactsFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}
		
		#endregion
		
		#region Destructor
		/// <summary>
		/// Destructor, we take care of our Session
		/// </summary>
		~ContactsFactory()
		{
			// Only factories built with a custom scope check their transaction here. A transaction
			// still active at finalization is reported through a trace message.
			if(_sessionScope != SessionScope.SessionFactory)
			{
				if(_lastTransaction != null)
				{
					if(_lastTransaction.IsActive)
					{
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!"); 
					}
					_lastTransaction=null;
				}
			}
		}
		#endregion
		
		#region Transaction Methods
		
		/// <summary>
		/// Method to begin a transaction
		/// </summary>
		/// <param name="pForce">boolean value to force a transaction event on a factory instatiated with OpenSession</param>
		private void BeginTransaction(bool pForce)
		{
			// With the SessionFactory scope every call opens a fresh transaction. Under any other
			// scope a new one is opened only when forced or when none is held. This lets several
			// Insert, Save or Delete calls share one transaction until the caller invokes
			// Commit().
			if ((SessionScope.SessionFactory == _sessionScope) || pForce || _lastTransaction == null)
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}

		}
		
		/// <summary>
		/// Method to begin a transaction
		/// </summary>
		private void BeginTransaction()
		{
			BeginTransaction(true);
		}

		/// <summary>
		/// Method to rollback a transaction
		/// </summary>
		private void RollBack()
		{
			// Returns quietly when no transaction is held or it was already rolled back, so this
			// is safe to call from every catch block.
			if (_lastTransaction == null) return;
			if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}
		
		/// <summary>
		/// Method to commit a transaction
		/// </summary>
		/// <param name="pForce">boolean value to force a commit event. Used when using a startegy of OpenSession. If you don't use it, your transactions won't take place!</param>
		private void Commit(bool pForce)
		{
			// Under a non-SessionFactory scope an unforced commit does nothing, so the data
			// reaches the database only through the public Commit().
			if(_sessionScope != SessionScope.SessionFactory && !pForce)
			{
				// do nothing, the developer must call Commit() explicitly to flush the data					
			}
			else
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
                finally
                {
					// The field is cleared even when the commit throws. The later RollBack in the
					// persist methods then sees null and returns without acting.
					_lastTransaction = null;
				}
			}
		}
		
		/// <summary>
		/// Method to commit a transaction
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}
		
		/// <summary>
		/// Method to get the current transaction
		/// </summary>
		/// <returns>Current transaction</returns>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}
		
		/// <summary>
		/// Method to close the current session
		/// </summary>
		/// <param name="pForce">boolean value to force closing the current session. Used when using a startegy of OpenSession. If you don't use it, your next transactions won't take place!</param>
		public void CloseSession(bool pForce)
		{
			// Mirrors Commit: under a non-SessionFactory scope the session stays open unless
			// forced, so a shared transaction survives between calls.
			if(_sessionScope != SessionScope.SessionFactory && !pForce)
			{ 
				// do nothing
			}
			else
			{
				SessionFactory.CloseSession();
                _lastTransaction = null;
			}
		}

		#endregion

		#region Get/Fetch/GetAll Methods
		/// <summary>
		/// Method to get/fetch a unique instance given all the fields that integrates the primary key
		/// </summary>
		/// <param name="pCode"></param>
		/// <returns>Contacts</returns>
		public Contacts Fetch(string pCode)
		{
			if (String.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
				
			// Contact codes are matched as fixed-width six-character keys, so shorter input is
			// right-padded with spaces; for example "AB" becomes "AB" followed by four spaces.
			// Longer input is left unchanged, and the same padding is applied in Get so both
			// lookups hit the same key.
			pCode = pCode.PadRight(6, ' ');
			Contacts result = null;
			
			try
			{
				
				ICriteria criteria = GetBasicCriteria();
				criteria.Add(Restrictions.Eq("Code",pCode));
				result=(Contacts)criteria.UniqueResult();	

				if (result == null)
				{
					return null;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}
			
			return result;
		}
			
		/// <summary>
		/// Method to get an unique instance, if it can't be found it returns null
		/// </summary>
		/// <param name="pCode"></param>
		/// <returns>Contacts</returns>
		public Contacts Get(string pCode)
		{
			if (String.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
				
			// Padded the same way as in Fetch, so that "AB" and "AB" followed by four spaces both
			// resolve to the same identifier.
			pCode = pCode.PadRight(6, ' ');
			Contacts result = null;
			
			try
			{
				result = Session.Get(typeof(Contacts),pCode) as Contacts;
				if (result == null)
				{
					return null;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}
			
			return result;
		}
			
		/// <summary>
		/// Count all the persisted objects in the memory context
		/// </summary>
		/// <returns>Integer value with the contents of the query</returns>
		public  int Count()
		{
			ICriteria criteria = GetBasicCriteria();
			foreach (ICriterion iCriterion in Filters)
				criteria.Add(iCriterion);
			return Count(criteria);
		}
		
		
		/// <summary>
		/// Count all the persisted objects in the memory context filtered by the criteria passed as parameter
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns>Integer value with the contents of the query</returns>
		public int Count(ICriteria pCriteria)
		{
            //
			// Validate the parameters
			//
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			
			// The row-count projection is set on the caller's criteria and removed afterwards, so
			// the same criteria can still list full entities.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int count=pCriteria.UniqueResult<int>();
			//clean up custom projection so we can return full entities
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return count;
		}
			
		/// <summary>
		/// Method to get all the persisted objects in the memory context
		/// </summary>
		/// <returns>ICollection of Contacts instances</returns>
		public ContactsCollection GetAll()
		{
			return (GetAll(GetBasicCriteria(), null, null, null, null));
		}
		
		/// <summary>
		/// Creates a criteria instance preconfigured, applies subclass inheritance 
		/// </summary>
		/// <returns>An instance of <see cref="ICriteria"/></returns>
		public ICriteria GetBasicCriteria()
		{
			// The alias "Contacts" is the root name that dotted sort paths and SQL expressions can
			// refer to.
			ICriteria result = Session.CreateCriteria(typeof(Contacts), "Contacts");
			
			if (result == null) throw new Exception("Failed to create criteria for Contacts"); 

			return result;
		}
		
		/// <summary>
		/// Method to get all the persisted objects in the memory context filtered by the criteria passed as parameter
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns>ICollection of Contacts instances</returns>
		public ContactsCollection GetAll(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");

			ContactsCollection coll = new ContactsCollection(this);
			
			pCriteria.List(coll);

			return coll;
		}
		
		
		/// <summary>
		///  Method to get all the persisted objects in the memory context filtered by the criteria passed as parameter and sorting the result
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		/// <returns>ICollection</returns>
		public  ContactsCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return (GetAll(pCriteria, null, pSortExpression, null, null));
		}
		
		/// <summary>
		/// Method to get all the persisted objects in the memory context sorting the result
		/// </summary>
		/// <param name="pSortExpression"></param>
		/// <param name="pFirstResult"></param>
		/// <param name="pMaxResult"></param>
		/// <returns>ICollection</returns>
		public  ContactsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return (GetAll(null, null, pSortExpression, pFirstResult, pMaxResult));
		}
			
		/// <summary>
		/// Method to get all the persisted objects in the memory context filtered by the criteria passed as parameter and sorting the result and allowing 
		/// to make a paginated query
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		/// <param name="pFirstResult"></param>
		/// <param name="pMaxResult"></param>
		/// <returns>ICollection</returns>
		public  ContactsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return (GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult));
		}
		
		/// <summary>
		/// Advanced method to get all the persisted objects in the memory context filtered by the criteria passed as parameter, filtered by criteria passed as string
		/// and sorting the result and allowing to make a paginated query
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSQLExpression"></param>
		/// <param name="pSortExpression"></param>
		/// <param name="pFirstResult"></param>
		/// <param name="pMaxResult"></param>
		/// <returns>ICollection</returns>
		public  ContactsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			if (pCriteria == null) pCriteria = GetBasicCriteria();

			try
			{
				if (!String.IsNullOrEmpty(pSQLExpression))
				{
					// The string is inserted as raw SQL into the WHERE clause, so it must be valid
					// for the database dialect in use.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}
				
				// Every stored filter is added to the passed criteria, which is modified in place.
				// Passing the same criteria twice adds the filters twice.
				foreach(ICriterion iCriterion in Filters)
				{
					pCriteria.Add(iCriterion);
				}
				
				if (!String.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}

				if (pFirstResult.HasValue)
				{
					pCriteria.SetFirstResult((int)pFirstResult);
				}
				else
				{
					// Paging is always reset, so values left on a reused criteria do not carry
					// over. A first result of 0 starts at the first row.
					pCriteria.SetFirstResult(0);
				}

				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults((int)pMaxResult);
				}
				else
				{
					// -1 is taken by NHibernate as no row limit.
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}

			return GetAll(pCriteria); 
		}
		 
		/// <summary>
		/// Method for sorting data through a Criteria Query with sorting expression compatible with DataGrid
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (String.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			CriteriaImpl impl = pCriteria as CriteriaImpl;
			// Requires the concrete CriteriaImpl because only that type exposes IterateSubcriteria
			// for dotted sort paths.
			if (impl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");
				
			string[] sortExpressions = pSortExpression.Split(',');
				
			for (int i = 0; i < sortExpressions.Length; i++) 
			{
				string expr = sortExpressions[i].Trim();

				// The " DESC" suffix must be the last text of the term, in upper case.
				bool desc = expr.EndsWith(" DESC");
				string[] path = expr.Split('.');
				string property = path[path.Length - 1].Trim();
				
				if (desc) 
				{
					// Cuts the last five characters, " DESC", from the trimmed name. For example
					// "Name DESC" gives "Name".
					property = property.Substring(0, property.Length-5);
				}
				
				if (path.Length < 2) 
				{
					pCriteria.AddOrder(new NHibernate.Criterion.Order(property, !desc));
				}
				else 
				{
					// The prefix before the final dot must equal a subcriteria alias. For example
					// "Owner.Name" orders the subcriteria aliased "Owner" by "Name". When no alias
					// matches, the term adds no order at all.
					string subCriteria = CnvPath(path);

					foreach (ICriteria subImpl in impl.IterateSubcriteria()) 
					{
						if (subImpl.Alias == subCriteria)
						{
							subImpl.AddOrder(new NHibernate.Criterion.Order(property, !desc));
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Method to sort data through a Criteria Query with sorting expression compatible with DataGrid
		/// </summary>
		/// <param name="pPath"></param>
		/// <returns></returns>
		private string CnvPath(string[] pPath) 
		{
			if (pPath == null) throw new ArgumentNullException("pPath");

			string val = String.Empty;

			// Joins all segments except the last. For example {"a","b","c"} gives "a.b", and a
			// one-element path gives an empty string.
			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0) val += ".";
				val += pPath[i];
			}
			return val;
		}
		#endregion
		
		#region Persist Methods (Insert, Update, Delete)	
		/// <summary>
		/// Method to reattach a entity instance to a session, this method should be used in HTTP session where business entities are stored between post backs
		/// </summary>
		/// <param name="pContacts"><see cref="Contacts"/></param>
		public void ReAttach(Contacts pContacts)
		{
			if (pContacts == null) throw new ArgumentNullException("pContacts");
				
			try
			{		
				// LockMode.None reassociates a detached instance with the current session without
				// any version check or database lock.
				Session.Lock(pContacts, NHibernate.LockMode.None);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Method to insert the new state of the entity instance to the persistent context
		/// </summary>
		/// <param name="pContacts"><see cref="Contacts"/></param>
		public void Insert(Contacts pContacts)
		{
			if (pContacts == null) throw new ArgumentNullException("pContacts");

			try
			{
				BeginTransaction(false);
				Session.Save(pContacts);
				Commit(false);
			}
			catch (Exception) 
			{
				RollBack();
				throw;			
			}
			finally
			{
                CloseSession(false);
			}
		}
		
		/// <summary>
		/// Method to insert a list of entity instances to the persistent context
		/// </summary>
		/// <param name="pListContacts"><see cref="Contacts"/></param>
		public void Insert(IEnumerable<Contacts> pListContacts)
		{
			if (pListContacts == null) throw new ArgumentNullException("pListContacts");

			try
			{
				BeginTransaction(false);
				// All items are saved in one transaction. If any save throws, the whole batch is
				// rolled back; an empty list commits nothing.
				foreach(Contacts item in pListContacts)
				{
					Session.Save(item);
				}
				Commit(false);
			}
			catch (Exception) 
			{
				RollBack();
				throw;			
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Method to save the new state of the entity instance to the persistent context
		/// </summary>
		/// <param name="pContacts"><see cref="Contacts"/></param>
		public void Save(Contacts pContacts)
		{
			if (pContacts == null) throw new ArgumentNullException("pContacts");

			try
			{
				BeginTransaction(false);
				// Update expects an entity that already exists. New entities go through Insert,
				// which uses Save.
				Session.Update(pContacts);
				Commit(false);
			}
			catch (Exception)
			{
				RollBack();
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Method to delete the state of the entity instance to the persistent context
		/// </summary>
		/// <param name="pContacts"><see cref="Contacts"/></param>
		public void Delete(Contacts pContacts)
		{
			if (pContacts == null) throw new ArgumentNullException("pContacts");

			try
			{
				BeginTransaction(false);
				Session.Delete(pContacts);
				Commit(false);
			}
			catch (Exception)
			{
				RollBack();
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Method to delete a list of entity instances to the persistent context
		/// </summary>
		/// <param name="pListContacts"><see cref="Contacts"/></param>
		public void Delete(IEnumerable<Contacts> pListContacts)
		{
			if (pListContacts == null) throw new ArgumentNullException("pListContacts");

			try
			{
				BeginTransaction(false);
				foreach(Contacts item in pListContacts)
				{
					Session.Delete(item);
				}
				Commit(false);
			}
			catch (Exception)
			{
				RollBack();
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Method to delete the state corresponding to the id of the entity instance to the persistent context
		/// </summary>
		public void Delete(string pCode)
		{
			// Loads through Fetch so that a missing key raises an exception here instead of
			// deleting nothing.
			Contacts item=Fetch(pCode);
			if (item == null) throw new Exception("Object not found , could not delete");
			Delete(item);
		}
			
		/// <summary>
        /// NOTE: This method does not call database. It only returns provided object.
		/// </summary>
		public Contacts Dummy(Contacts pContacts)
		{
			if (pContacts == null) throw new ArgumentNullException("pContacts");

            //returns provided object. You can inspect provided Contacts to clarify
            // whether user wanted to do Insert or Update or Fetch later
            return pContacts;
		}
		#endregion
		
	}

	
	#endregion //ContactsFactory
	
	
	#region TemplateActionCommandsCollection
	
	/// <summary>
	/// Typed collection of type TemplateActionCommands, usable in DataGrid etc., sortable.
	/// </summary>
	[Serializable()]
	public class TemplateActionCommandsCollection : BindingList<TemplateActionCommands>
	{
		#region Private members
		/// <summary>
		/// Variable to hold the <see cref="TemplateActionCommandsFactory"/> instance with wich the collection is instantiated
		/// </summary>
		[NonSerialized()]
		TemplateActionCommandsFactory _factory = null;
	
		/// <summary>
		/// This flag is serialized while the direction and sort property are not, so a deserialized
		/// list can report itself as sorted with no sort property.
		/// </summary>
		private bool _isSorted = false;
		
		[NonSerialized()] 
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		
		[NonSerialized()]
		private PropertyDescriptor _currentSortProp = null;
		#endregion
		
		#region constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public TemplateActionCommandsCollection()
		{}
	
		/// <summary>
		/// Constructor with an instance of the factory as param
		/// </summary>
		public TemplateActionCommandsCollection(TemplateActionCommandsFactory pFactory)
		{
			_factory = pFactory;
		}
		#endregion
		
		#region Public members
		/// <summary>
		/// Add range method
		/// </summary>
		/// <param name="pList"></param>
		public void AddRange(System.Collections.IList pList)
		{
			foreach (TemplateActionCommands o in pList)
			{
				this.Add(o);
			}
		}
		
		/// <summary>
		/// RemoveItem overriden implementation
		/// </summary>
		/// <param name="pIndex"></param>
		protected override void RemoveItem(int pIndex)
		{
			// The item is deleted from the database before it leaves the list. If Delete throws,
			// the list is unchanged. Without a factory the item only leaves the list.
			TemplateActionCommands loItem = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(loItem);
			base.RemoveItem(pIndex);
		}
		
		/// <summary>
		/// InsertItem overriden implementation
		/// </summary>
		/// <param name="pIndex"></param>
		/// <param name="pTemplateActionCommands"></param>
		protected override void InsertItem(int pIndex, TemplateActionCommands pTemplateActionCommands)
		{
			base.InsertItem(pIndex, pTemplateActionCommands);
		}
		#endregion
	
		#region Sorting 
		protected override bool SupportsSortingCore 
		{
			get { return true; }
		}
		
		protected override bool IsSortedCore 
		{
			get { return _isSorted; }
		}
		
		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
		{
			// Items is a List only for the default BindingList backing. Otherwise no sort happens,
			// but the property and the reset event are still applied.
			List<TemplateActionCommands> lItems = this.Items as List<TemplateActionCommands>;
	
			if (lItems != null)
			{
				// The comparer uses the requested direction, which is then stored as the current
				// direction.
				PropertyComparer<TemplateActionCommands> pc = 
					new PropertyComparer<TemplateActionCommands>(pProperty, pDirection);
				lItems.Sort(pc);
				_currentDirection = pDirection;
	
				_isSorted = true;
			}
	
			_currentSortProp = pProperty;
	
			// A Reset event makes bound controls reread the whole list after the in-place reorder.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
	
		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}
		
		protected override PropertyDescriptor SortPropertyCore 
		{
			get { return _currentSortProp; }
		}
		
		protected override ListSortDirection SortDirectionCore 
		{
			get { return _currentDirection; }
		}
		#endregion
	}
	#endregion //TemplateActionCommandsCollection
	
}
