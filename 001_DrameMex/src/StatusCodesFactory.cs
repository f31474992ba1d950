using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
// Ignore Spelling: Bo, criterion, Nullable

namespace DrameMex
{	/// <summary>
	/// This is an object factory for StatusCodes
	/// </summary>
	[DataObject]
	public class StatusCodesFactory
	{
        #region Declarations
        
		/// <summary>
		/// Tracks the transaction this factory began; it is cleared after commit, rollback or
		/// closing the session.
		/// </summary>
		private ITransaction _lastTransaction;
        #endregion
		
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public StatusCodesFactory()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StatusCodesFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}
		#endregion
		#region Finalizer
		
		/// <summary>
		/// The finalizer checks that the transaction should in fact be closed
		/// </summary>
		~StatusCodesFactory()
		{
			// In SessionFactory scope transactions are shared, so the finalizer skips the check.
			if (_sessionScope == SessionScope.SessionFactory)
				return ; // no finalization needed when using SessionFactory	
			
			if (this._lastTransaction != null)
			{ // if we arrive here it is because no commit() or rollback() was called. We do this here since it is a safe operation
				if (this._lastTransaction.IsActive)
				{
					// Throwing from a finalizer would run on the finalizer thread and end the process,
					// so an uncommitted transaction in other scopes is only traced.
					System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
				}
				this._lastTransaction = null;
			}
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Every criterion here is added to each paged GetAll query on this factory; the same list
		/// is reused across calls.
		/// </summary>
		private List<ICriterion> _filters = new List<ICriterion> ();		

		public List<ICriterion> Filters
		{ 
			get 
			{ 
				return this._filters; 
			}
			set
			{
				if(!ReferenceEquals(this._filters, value))
				{
					this._filters = value;
				}			
			}  
		}

		public ISession Session
		{ 
			get { return SessionFactory.GetSession(); }
		}

		/// <summary>
		/// Defaults to SessionFactory scope, in which the non-forced Commit and CloseSession do
		/// nothing and the caller must call Commit().
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		#endregion

		#region Utility Methods
	
		private void BeginTransaction(bool pForce)
		{
			// In SessionFactory scope a non-forced begin reuses the open transaction, so several
			// Insert, Save or Delete calls join one unit of work.
			if (this._sessionScope == SessionScope.SessionFactory && !pForce && this._lastTransaction != null)
			{ // do not do any further processing since we're using a session factory and there already is an open transaction
				return;
			}
			
			this._lastTransaction = SessionFactory.BeginTransaction();
		}
		
		private void BeginTransaction()
		{
			this.BeginTransaction(true);
		}

		private void RollBack()
		{
			if (this._lastTransaction == null)
				return ;			
			
			// Rolling back twice is skipped; the rollback itself goes through SessionFactory, not
			// through _lastTransaction.
			if (this._lastTransaction.WasRolledBack)
				{ this._lastTransaction = null; return; }
			
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			if (this._sessionScope == SessionScope.SessionFactory && !pForce)
			{
				return;
			}
			
			try
			{
				SessionFactory.CommitTransaction();
			}
			finally
			{
				// Cleared even if the commit throws, so a failed commit is not retried by a later
				// Commit.
				this._lastTransaction = null;
			}
		}

		public void Commit()
		{
			Commit(true);				
		}

		public ITransaction GetCurrentTransaction()
		{
			return this._lastTransaction;
		}

		public void CloseSession(bool pForce)
		{
			if (this._sessionScope == SessionScope.SessionFactory && !pForce)
			{
				return;
			}
			
			SessionFactory.CloseSession();
			this._lastTransaction = null;
		}

		#endregion
		#region Fetch Methods
		
		#region Fetch by primary key 
		
		/// <summary>
		/// Fetches an instance of StatusCodes (by looking up it's primary keys (Code))
		/// </summary>
		/// <param name="pCode">pCode</param>
		public StatusCodes Fetch(string pCode)
		{
			if (string.IsNullOrEmpty(pCode)){ throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)"); }
			// The key is padded to 3 characters so it matches a fixed-width column: "AB" becomes
			// "AB ". Codes longer than 3 are left unchanged.
			pCode = pCode.PadRight(3);
			
			StatusCodes retValue = null;
			ICriteria c = null;
			
			try
			{
				c = this.GetBasicCriteria();
				c.Add(Expression.Eq("Code", pCode));
				
				retValue = (StatusCodes)c.UniqueResult();
				
				if(retValue == null)
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				// The message is captured but unused; throw without an argument keeps the original
				// stack trace.
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}
			return retValue;
		} // end of method Fetch
		
		/// <summary>
		/// Get one specified entity back by looking up its primary keys (Code)
		/// </summary>
		public StatusCodes Get(string pCode)
		{
			if (string.IsNullOrEmpty(pCode)){ throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)"); }
			// Padded the same way as in Fetch, so Get and Fetch resolve the same identifier.
			pCode = pCode.PadRight(3);
			
			StatusCodes retValue = null;
			
			try
			{
				// Unlike Fetch, Session.Get can return an instance already in the session cache
				// without querying.
				retValue = this.Session.Get(typeof(StatusCodes), pCode) as StatusCodes;
				if(retValue == null)
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{			
			}
			return retValue;
		} // end of method Get
		
		#endregion		
		#region Fetch by index (not primary key)
		/// <summary>
		/// Gets a collection of StatusCodes by its - StatusCodes
		/// 	association
		/// </summary>
		/// <param name="pDescription">pDescription</param>		
		public StatusCodesCollection GetByKeyDescription(string pDescription)
		{
			ICriteria c = this.GetBasicCriteria();			
			// Padded to 50 for the fixed-width column; a null argument throws
			// NullReferenceException here. The criterion names the property "DESCRIPTION" in upper
			// case.
			pDescription = pDescription.PadRight(50);
			c.Add(Expression.Eq("Description", pDescription));
			return this.GetAll(c);
		}// end of method GetByKeyDescription

		#endregion

		#endregion
		
		#region Count Methods
		/// <summary>
		/// Returns the total number of items for StatusCodes in a DataBase
		/// </summary>
		public int Count()
		{
			ICriteria criteria = GetBasicCriteria();
			foreach (ICriterion item in Filters)
				criteria.Add(item);
			return Count(criteria);
		}

		/// <summary>
		/// Returns the total number of items for StatusCodes in a DataBase based on a filter query.
		/// <example>
		/// Datasource.SelectCount() Sample:
		/// <code>
		///  
		///  	ICriteria c = DrameMex.GetStatusCodesFactory().GetBasicCriteria();
		/// 	ICriteria key= c.CreateCriteria("[Relation]");//[Example: c.CriterCriteria("Order");]
		/// 	key.Add(Expression.Eq("ForeignKeyColumn", "requestValue"));
		/// 	return DrameMex.StatusCodesFactory().Count(c);
		/// 
		/// </code>
		/// 
		/// </example>
		/// </summary>
		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			// The criteria are switched to a row count and then reset with a null projection, so
			// the same object can be reused for a list query afterwards.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int _count = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return _count;
		}
		
		#endregion
		
		#region Finder Methods
		
		/// <summary>
		/// Returns all StatusCodess 
		/// </summary>
		public StatusCodesCollection GetAll()
		{
			return GetAll(this.GetBasicCriteria(), null, null, null, null);
		}
		
		/// <summary>
		/// Creates the basic criteria used to query StatusCodes
		/// <example>
		/// How to apply Criteria:
		/// <code>
		/// 
		/// ICriteria c = StatusCodesFactory.GetBasicCriteria();
		/// c.Add(Expression.Eq("ForeignKeyColumn", "requestValue"));
		/// return this.StatusCodesFactory.GetAll(c);
		/// 
		/// </code>
		/// 
		/// </example>
		/// </summary>
		public NHibernate.ICriteria GetBasicCriteria()
		{
			NHibernate.ICriteria c = this.Session.CreateCriteria(typeof(StatusCodes), "StatusCodes");
			if (c == null) throw new Exception("Failed to create criteria for StatusCodes");
			
			return c;
		}// end of method GetBasicCriteria
		
		/// <summary>
		/// Finds all StatusCodesCollection in the database by specified criteria
		/// <example>
		/// How to apply Criteria:
		/// <code>
		/// 
		/// ICriteria c = StatusCodesFactory.GetBasicCriteria();
		/// c.Add(Expression.Eq("ForeignKeyColumn", "requestValue"));
		/// return this.StatusCodesFactory.GetAll(c);
		/// 
		/// </code>
		/// 
		/// </example>
		/// </summary>
		/// <param name="pCriteria">NHibernate's ICriteria object used to join, filter and sort your collection</param>
		public StatusCodesCollection GetAll(NHibernate.ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			StatusCodesCollection objectsCollection = new StatusCodesCollection(this);
			// Results are loaded straight into the binding collection, which keeps this factory
			// for deletes on removal.
			pCriteria.List(objectsCollection);	
			return objectsCollection;
		}// end of method GetAll
		/// <summary>		
		/// Finds all StatusCodesCollection in the database by specified criteria, sorts the collection according to the user's preference
		/// <example>
		/// How to apply Criteria:
		/// <code>
		/// 
		/// ICriteria c = StatusCodesFactory.GetBasicCriteria();
		/// c.Add(Expression.Eq("ForeignKeyColumn", "requestValue"));
		/// return this.StatusCodesFactory.GetAll(c, StatusCodes.Columns.ColumnName + " ASC", StatusCodes.Columns.AnotherColumnName + " DESC");
		/// 
		/// </code>
		/// 
		/// </example>
		/// </summary>
		/// <param name="pCriteria">NHibernate's ICriteria object used to join, filter and sort your collection</param>
		/// <param name="pSortExpression">An expression used to sort the result according to user's preference, ex: "Column1 ASC, Column2 DESC"</param>
		public StatusCodesCollection GetAll(NHibernate.ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}
		
		/// <summary>
		/// Finds all StatusCodesCollection from the database. Note that you must bring a lot of datas from the database by doing this and could be a real memory killer.
		/// </summary>
		/// <param name="pSortExpression">An expression used to sort the result according to user's preference, ex: "Column1 ASC, Column2 DESC"</param>
		/// <param name="pFirstResult">An expression used to specify which record should be returned first when retrieving the result of this query</param>
		/// <param name="pMaxResult">The max. number of records retrieved as the result of this query</param>
		public StatusCodesCollection GetAll(string pSortExpression, System.Nullable<int> pFirstResult, System.Nullable<int> pMaxResult)
		{
			// The cast picks the five-argument overload; a null criteria is replaced with fresh
			// basic criteria there.
			return GetAll((NHibernate.ICriteria)null, null, pSortExpression , pFirstResult, pMaxResult);
		}
		
		/// <summary>		
		/// Finds all StatusCodesCollection in the database by specified criteria, sorts the collection according to the user's preference
		/// <example>
		/// How to apply Criteria:
		/// <code>
		/// 
		/// ICriteria c = StatusCodesFactory.GetBasicCriteria();
		/// c.Add(Expression.Eq("ForeignKeyColumn", "requestValue"));
		/// return this.StatusCodesFactory.GetAll(c, StatusCodes.Columns.ColumnName + " ASC", StatusCodes.Columns.AnotherColumnName + " DESC");
		/// 
		/// </code>
		/// 
		/// </example>
		/// </summary>
		/// <param name="pCriteria">NHibernate's ICriteria object used to join, filter and sort your collection</param>
		/// <param name="pSortExpression">An expression used to sort the result according to user's preference, ex: "Column1 ASC, Column2 DESC"</param>
		/// <param name="pFirstResult">An expression used to specify which record should be returned first when retrieving the result of this query</param>
		/// <param name="pMaxResult">The max. number of records retrieved as the result of this query</param>
		public StatusCodesCollection GetAll(NHibernate.ICriteria pCriteria, string pSortExpression, System.Nullable<int> pFirstResult, System.Nullable<int> pMaxResult)
		{
			return GetAll(pCriteria , null, pSortExpression , pFirstResult, pMaxResult);
		}
		
		/// <summary>
		/// Finds all StatusCodesCollection in the database by SQL Criteria, sorts the collection according to the user's preference and limits the entire result to only the specified portion
		/// <example>
		/// How to apply Criteria:
		/// <code>
		/// 
		/// ICriteria c = StatusCodesFactory.GetBasicCriteria();
		/// c.Add(Expression.Eq("ForeignKeyColumn", "requestValue"));
		/// return this.StatusCodesFactory.GetAll(c, StatusCodes.Columns.ColumnName + " ASC", StatusCodes.Columns.AnotherColumnName + " DESC", 1, 15);
		/// 
		/// </code>
		/// 
		/// </example>
		/// </summary>
		/// <param name="pCriteria">NHibernate's ICriteria object used to join, filter and sort your collection</param>
		/// <param name="pSQLExpression">An expression used to filter the result.  This option is more flexible since you can use an normal SQL expression , ex: (CONCAT(col1, col2) BETWEEN CONCAT('10' , '20') AND CONCAT('50' , '50'))</param>
		/// <param name="pSortExpression">An expression used to sort the result according to user's preference, ex: "Column1 ASC, Column2 DESC"</param>
		/// <param name="pFirstResult">An expression used to specify which record should be returned first when retrieving the result of this query</param>
		/// <param name="pMaxResult">The max. number of records retrieved as the result of this query</param>
		public StatusCodesCollection GetAll(NHibernate.ICriteria pCriteria, string pSQLExpression, string pSortExpression, System.Nullable<int> pFirstResult, System.Nullable<int> pMaxResult)
		{
			// Caller criteria are changed in place: the SQL, filters, ordering and paging added
			// below stay on the object after the call.
			if (pCriteria == null) pCriteria = this.GetBasicCriteria();
			try
			{
				// SQL Expression definition
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// The SQL fragment is added verbatim as a restriction, so it must be valid SQL
					// for the target database.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}
				// 	Iterate Criterions in Filters list
				foreach (NHibernate.Criterion.ICriterion item in Filters)
				{
					pCriteria.Add(item);
				}
				
				// Apply Sorting
				if (!string.IsNullOrEmpty(pSortExpression))
				{
					this.ApplySorting(pCriteria, pSortExpression);
				}
				
				// Filter the results
				if (pFirstResult.HasValue)
				{
					pCriteria.SetFirstResult(pFirstResult.Value);
				}
				else
				{
					// With no first result the query starts at row 0, so a page position left from
					// earlier use of the criteria is overwritten.
					pCriteria.SetFirstResult(0);
				}
				// Limit to Max of results
				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					// -1 removes any row limit, so leaving out pMaxResult returns every matching
					// row.
					pCriteria.SetMaxResults(-1);
				}
				
			}
			catch(Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}
			return this.GetAll(pCriteria);
		}
		
		/// <summary>
		/// Applies sorting according to user's preference.
		/// </summary>
		/// <param name="pCriteria">NHibernate's ICriteria object used to join, filter and sort your collection</param>
		/// <param name="pSortExpression">An expression used to sort the result according to user's preference, ex: "Column1 ASC, Column2 DESC"</param>
		protected virtual void ApplySorting(NHibernate.ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
			NHibernate.Impl.CriteriaImpl _criteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
			if (_criteriaImpl == null)  throw new Exception("ApplySorting can only work with CriteriaImpl");

			string[] _sortItems = pSortExpression.Split(',');
			
			for(int i = 0; i < _sortItems.Length; i++)
			{
				string _sortItem = _sortItems[i].Trim();
				// A " DESC" suffix, in any letter case, sorts descending. An " ASC" suffix is stripped.
				bool _desc = _sortItem.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
				string[] _path = _sortItem.Split('.');
				// The last dotted segment is the column, e.g. "Parent.Child.Name DESC" gives
				// column "Name" on alias "Parent.Child".
				string _sortColumn = _path[_path.Length - 1].Trim();
				if (_desc)
				{
					// Removes the 5 characters of " DESC", which are still there after the trim.
					_sortColumn = _sortColumn.Substring(0, _sortColumn.Length - 5);
				}
				else if (_sortColumn.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase))
				{
					_sortColumn = _sortColumn.Substring(0, _sortColumn.Length - 4);
				}
				if (_path.Length < 2)
				{ // not a path - sort on local column
					pCriteria.AddOrder(new Order(_sortColumn, !_desc));
				}
				else
				{ // has path -  sort on column of joined entity
					string _alias = CnvPath(_path);
					// A path with no matching subcriteria alias is ignored, so that sort item is
					// dropped without error.
					foreach (ICriteria _joinCrit in  _criteriaImpl.IterateSubcriteria())
					{
						if (_joinCrit.Alias == _alias)
						{
							_joinCrit.AddOrder(new Order(_sortColumn, !_desc));
						}
					}
				}
			}
		}
		
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");			
			string _result = string.Empty;
			// Joins every segment except the last: {"A","B","Col"} gives "A.B".
			for(int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0)
					_result += ".";
				_result += pPath[i];
			}
			return _result;
		}

		#endregion
		
		#region Insert Methods
		
		/// <summary>
		/// Attach an instance of a detached (disconnected) StatusCodes entity
		/// </summary>
		public void ReAttach(StatusCodes pStatusCodes)
		{
			if(pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
			
			try
			{
				// LockMode.None reattaches the detached entity without a database lock or version
				// check.
				this.Session.Lock(pStatusCodes, LockMode.None);					
			}
			catch(Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{			
			}			
		}

		/// <summary>
		/// Inserts an instance of StatusCodes and returns the saved entity
		/// </summary>
		public void Insert(StatusCodes pStatusCodes)
		{
			if(pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
			
			try
			{
				// With the default scope the commit below does nothing, so the save stays pending
				// until Commit() is called.
				this.BeginTransaction(false);				
				this.Session.Save(pStatusCodes);
				this.Commit(false);			
			}
			catch(Exception ex)
			{
				// Any failure rolls back the whole transaction, so one bad item in the batch
				// undoes the earlier ones too.
				this.RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}
        
		/// <summary>
		/// Inserts an enumerable collection of StatusCodes objects
		/// </summary>
		public void Insert(IEnumerable<StatusCodes> pListStatusCodes)
		{
			if(pListStatusCodes == null) throw new ArgumentNullException("pListStatusCodes");
			
			try
			{
				this.BeginTransaction(false);
				foreach (StatusCodes _item in pListStatusCodes)
				{
					// Items are saved in enumeration order in one transaction; a null item throws
					// and rolls back.
					this.Session.Save(_item);
				}
				this.Commit(false);			
			}
			catch(Exception ex)
			{
				this.RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}
		#endregion
		
	#region Save Methods
		/// <summary>
		/// Saves an instance of StatusCodes and returns the generated primary keys (Code) into the same instance			
		/// </summary>
		public void Save(StatusCodes pStatusCodes)
		{
			if(pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
			
			try
			{
				this.BeginTransaction(false);
				// Update, not Save: the entity must already exist, and a new instance fails here.
				this.Session.Update(pStatusCodes);
				this.Commit(false);			
			}
			catch(Exception ex)
			{
				this.RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}
		#endregion
		
		#region Delete Methods
		/// <summary>
		/// Removes an instance of the given type StatusCodes
		/// </summary>
		public void Delete(StatusCodes pStatusCodes)
		{
			if(pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
			
			try
			{
				this.BeginTransaction(false);
				this.Session.Delete(pStatusCodes);
				this.Commit(false);			
			}
			catch(Exception ex)
			{
				this.RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}
		
		/// <summary>
		/// Deletes an enumerable collection of StatusCodes objects
		/// </summary>
		public void Delete(IEnumerable<StatusCodes> pListStatusCodes)
		{
			if(pListStatusCodes == null) throw new ArgumentNullException("pListStatusCodes");
			
			try
			{
				this.BeginTransaction(false);
				foreach (StatusCodes _item in pListStatusCodes)
				{
					this.Session.Delete(_item);
				}
				this.Commit(false);			
			}
			catch(Exception ex)
			{
				this.RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
			
		}

		/// <summary>
		/// Deletes an instance of StatusCodes by looking up it's primary key
		/// </summary>
		/// <remarks>If the entity can not be found, an exception will be thrown</remarks>
		public void Delete(string pCode)
		{
			// Fetch pads and checks the key, so a null or empty code throws ArgumentException
			// before the not-found check.
			StatusCodes _objectToDelete = this.Fetch(pCode);
			
			if(_objectToDelete == null)
				throw new Exception("Object not found , could not delete"); 
			Delete(_objectToDelete);
		}

		#endregion
		#region Dummy Methods
		
		/// <summary>
		/// Dummy method. This method does nothing and is useful when trying to get a data source bound event attached by Visual Studio.
		/// </summary>
		public StatusCodes Dummy(StatusCodes pStatusCodes)
		{
			if(pStatusCodes == null) throw new ArgumentNullException("pStatusCodes");
			return pStatusCodes;
		}
		#endregion

        
		#region Static Properties
		#endregion		
		
	}
}
