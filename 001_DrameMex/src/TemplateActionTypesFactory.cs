using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// Factory to handle all data access and conversions for Acc_ActionTypes.
	/// </summary>
	[DataObject]
	public class TemplateActionTypesFactory
	{
		#region private and protected members

		/// <summary>
		/// Defaults to the SessionFactory scope, where every write begins, commits and closes its
		/// own transaction; any other scope leaves commit, rollback and close to the caller.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		private ITransaction _lastTransaction;
		
		/// <summary>
		/// Shared by every GetAll call on this factory, so any criterion added here narrows all
		/// later queries.
		/// </summary>
		private System.Collections.Generic.List<ICriterion> _filters = new System.Collections.Generic.List<ICriterion>();

		#endregion

		#region public properties

		public System.Collections.Generic.List<ICriterion> Filters
		{
			get { return _filters; }
			set { if (_filters != value) { _filters = value; } }
		}

		public ISession Session
		{
			get { return SessionFactory.GetSession(); }
		}
				
		#endregion

		#region constructors...

		public TemplateActionTypesFactory()
		{

		}

		public TemplateActionTypesFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}

		/// <summary>
		/// A finalizer runs on the collector's thread, so a transaction left open is reported
		/// through tracing rather than thrown.
		/// </summary>
		~TemplateActionTypesFactory()
		{
			// if scope is not SessionFactory then the user has to commit/rollback...
			if (_sessionScope != SessionScope.SessionFactory)
				if (_lastTransaction != null)
					if (_lastTransaction.IsActive)
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					else
						_lastTransaction = null;

		}

		#endregion

		#region private and protected methods

		private void BeginTransaction(bool pForce)
		{
			// In SessionFactory scope every write starts a fresh transaction; otherwise the first
			// write starts one and later writes reuse it.
			if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
				_lastTransaction = SessionFactory.BeginTransaction();
		}

		private void BeginTransaction()
		{
			BeginTransaction(true);
		}

		private void	RollBack()
		{
			if (_lastTransaction == null)
				return;

			if (_lastTransaction.WasRolledBack)
				{ _lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			// Outside SessionFactory scope per-call commits are skipped until the caller calls
			// Commit().
			if (_sessionScope != SessionScope.SessionFactory && pForce == false)
				return;

			try
			{
				SessionFactory.CommitTransaction();
			}
			finally
			{
				// Cleared even when the commit throws, so the next write starts a fresh
				// transaction.
				_lastTransaction = null;
			}
		}

		/// <summary>
		/// Method to commit the current transaction to the database. This is useful for
		/// operations which are normal bulk operations. (e.g. update land numbers for all employees)
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}

		/// <summary>
		/// This method will return the current transaction. This is useful if you which to use in a
		/// nested transaction to do a group of operations in one transaction. (rollback etc.)
		/// </summary>
		/// <returns>ITransaction</returns>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}

		public void CloseSession(bool pForce)
		{
			// Closes in SessionFactory scope always, otherwise only when forced.
			if (!(_sessionScope != SessionScope.SessionFactory && pForce == false))
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

		#endregion

		#region Get, Fetch, GetByParent...

		/// <summary>
		/// This method uses Hibernate criteria to get any TemplateActionTypes
		/// Use: TemplateActionTypes acc_actiontypes = new TemplateActionTypesFactory().Fetch(pCode);
		/// </summary>
		/// <param name="pCode">column 'Code' type char length:3 (Primary Key)</param>
		/// <returns>A TemplateActionTypes object (or dereived object), if not found returns
		/// null</returns>
		public TemplateActionTypes Fetch(string pCode)
		{
System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(pCode),"Primary Key Value cannot be null");
			if (string.IsNullOrEmpty(pCode))
				throw new System.ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");



			// Code is a fixed three-char column, so "A" becomes "A  " to match the stored value;
			// longer values pass unchanged.
			pCode = pCode.PadRight(3, ' ');//enforce size for 'Code'

			TemplateActionTypes acc_actiontypes = null;

			try
			{
				ICriteria criteria = GetBasicCriteria();
				criteria.Add(Expression.Eq("Code",pCode));

				// UniqueResult throws if more than one row matches, and yields null when none
				// does.
				acc_actiontypes = criteria.UniqueResult() as TemplateActionTypes;

				if (acc_actiontypes == null)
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

			return acc_actiontypes;
		}
	
		
		/// <summary>
		/// This method gets a specific TemplateActionTypes by its primary key through the session.
		/// Use: new TemplateActionTypesFactory().Get(pCode);
		/// </summary>
		/// <param name="pCode">column 'Code' type char length:3 (Primary Key)</param>
		/// <returns>Base class TemplateActionTypes object if exists</returns>
		public TemplateActionTypes Get(string pCode)
		{

		    if (string.IsNullOrEmpty(pCode))
				throw new System.ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
		    pCode = pCode.PadRight(3, ' ');//enforce size for 'Code'
		    
			TemplateActionTypes acc_actiontypes = null;
			
			try
			{
				// Session.Get looks in the session cache first and hits the database only on a
				// miss, unlike Fetch, which always queries.
				acc_actiontypes = Session.Get(typeof(TemplateActionTypes), pCode) as TemplateActionTypes;

				if (acc_actiontypes == null)
				{
					return null;
				}

			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}

			return acc_actiontypes;
		}

		/// <summary>
		/// Returns the number of TemplateActionTypes in the DB
		/// </summary>
		/// <returns></returns>
		public int Count()
		{
			ICriteria criteria = GetBasicCriteria();
			foreach (ICriterion crit in Filters)
				criteria.Add(crit);
			return Count(criteria);
		}

		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null)
				throw new System.ArgumentNullException("pCriteria");

			// Temporarily turns the criteria into a row-count query, then clears the projection so
			// it can be listed again.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int cnt = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return cnt;
		}


		/// <summary>
		/// This method gets all TemplateActionTypes objects.
		/// </summary>
		/// <returns>TemplateActionTypesCollection of TemplateActionTypes objects</returns>
		public TemplateActionTypesCollection GetAll()
		{
			return GetAll(GetBasicCriteria(),null,null,null,null);
		}
		
		
		public ICriteria GetBasicCriteria()
		{
			// The alias equals the entity name, for use in SQL or sort expressions.
			ICriteria criteria = Session.CreateCriteria(typeof(TemplateActionTypes),"TemplateActionTypes");
			if (criteria == null)
				throw new System.Exception("Failed to create criteria for TemplateActionTypes");

			return criteria;

		}

		/// <summary>
		/// Returns a collection of TemplateActionTypes by the specified Hibernate Criteria. Calling this method directly allows full
		/// customization of all criteria to be used to get TemplateActionTypes.
		/// Use: TemplateActionTypesCollection acc_actiontypess = new TemplateActionTypesFactory().GetAll(criteria);
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <returns>a TemplateActionTypesCollection of TemplateActionTypes</returns>
		public TemplateActionTypesCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null)
				throw new System.ArgumentNullException("pCriteria");

			TemplateActionTypesCollection coll = new TemplateActionTypesCollection(this);
			pCriteria.List(coll);
			return coll;
		}

		/// <summary>
		/// Returns a collection of TemplateActionTypes by the specified Hibernate Criteria. Calling this method directly allows full
		/// customization of all criteria to be used to get TemplateActionTypes.
		/// Use: TemplateActionTypesCollection acc_actiontypess = new TemplateActionTypesFactory().GetAll(criteria, sortExpression);
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <returns>TemplateActionTypesCollection of TemplateActionTypes</returns>
		public TemplateActionTypesCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria,null,pSortExpression,null, null);
		}

		/// <summary>
		/// This method is used to get all paged TemplateActionTypes
		/// </summary>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <param name="pFirstResult">first result to return</param>
		/// <param name="pMaxResult">max results to return</param>
		/// <returns>TemplateActionTypesCollection of TemplateActionTypes</returns>
		public TemplateActionTypesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// This method is used to get all paged TemplateActionTypes by criteria in specified sort order
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <param name="pFirstResult">first result to return</param>
		/// <param name="pMaxResult">max results to return</param>
		/// <returns>TemplateActionTypesCollection of TemplateActionTypes</returns>
		public TemplateActionTypesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Returns a collection of TemplateActionTypes by the specified Hibernate Criteria. Calling this method directly allows full
		/// customization of all criteria to be used to get TemplateActionTypes.
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <param name="pSQLExpression">SQL Expression for filter</param>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <param name="pFirstResult">first result to return</param>
		/// <param name="pMaxResult">max results to return</param>
		/// <returns>TemplateActionTypesCollection of TemplateActionTypes</returns>
		public TemplateActionTypesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// A null criteria means a fresh unfiltered query over all records.
			if (pCriteria == null)
				pCriteria = GetBasicCriteria();

			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// Raw SQL is added verbatim to the WHERE clause.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}

				// Filters are added to the criteria object itself, so a reused criteria gets them
				// again on every call.
				foreach (ICriterion crit in Filters)
				{
					pCriteria.Add(crit);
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
					pCriteria.SetFirstResult(0);

				if (pMaxResult != null)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
					pCriteria.SetMaxResults(-1);


			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}

			return GetAll(pCriteria);
		}

		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null)
				throw new System.ArgumentNullException("pCriteria");

			if (string.IsNullOrEmpty(pSortExpression))
				throw new System.ArgumentNullException("pSortExpression");

			NHibernate.Impl.CriteriaImpl criteria = pCriteria as NHibernate.Impl.CriteriaImpl;
			if (criteria == null)
				throw new System.Exception("ApplySorting can only work with CriteriaImpl");

			// Same form as the other factory: "Code DESC, Alias.Prop"; only an exact " DESC"
			// suffix sorts descending.
			string[] colsDirs = pSortExpression.Split(',');
			for (int colDirIndex = 0; colDirIndex < colsDirs.Length; colDirIndex++)
			{
				string colDir = colsDirs[colDirIndex].Trim();
				bool descSort = colDir.EndsWith(" DESC");
				string[] path = colDir.Split('.');
				string propertyName = path[path.Length - 1].Trim();
				if (descSort)
				{
					propertyName = propertyName.Substring(0, propertyName.Length - 5);
				}

				if (path.Length < 2)
				{
					pCriteria.AddOrder(new Order(propertyName, !descSort));
				}
				else
				{
					string subCriteriaName = CnvPath(path);
					foreach (ICriteria subCriteria in criteria.IterateSubcriteria())
					{
						// A path with no matching alias adds no order and raises no error.
						if (subCriteria.Alias == subCriteriaName)
						{
							subCriteria.AddOrder(new Order(propertyName, !descSort));
						}
					}
				}
			}
		}

		private string CnvPath(string[] pPath)
		{
			if (pPath == null)
				throw new System.ArgumentNullException("pPath");

			string path = string.Empty;
			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0)
					path += ".";
				path += pPath[i];
			}
			return path;
		}
		#endregion

		#region Re-attach

		/// <summary>
		/// This method should be called for objects retrieving too many links (and not using them...)
		/// It will refresh all links and hydrate them only if needed.
		/// </summary>
		/// <param name="pTemplateActionTypes"></param>
		public void ReAttach(TemplateActionTypes pTemplateActionTypes)
		{
			if (pTemplateActionTypes == null)
				throw new ArgumentNullException("pTemplateActionTypes");

			try
			{
				// LockMode.None reassociates a detached object without a database lock.
				Session.Lock(pTemplateActionTypes, NHibernate.LockMode.None);
			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}
		}

		#endregion

		#region Insert, Save, Delete, Dummy.....
		/// <summary>
		/// Persists a new TemplateActionTypes to the database.
		/// </summary>
		/// <param name="pTemplateActionTypes">The TemplateActionTypes to persist.</param>
		public void Insert(TemplateActionTypes pTemplateActionTypes)
		{
			if (pTemplateActionTypes == null)
				throw new ArgumentNullException("pTemplateActionTypes");



			try
			{
				BeginTransaction(false);
				
				Session.Save(pTemplateActionTypes);

				Commit(false);
			}
			catch (Exception ex)
			{
				// In caller-owned scope this also undoes earlier uncommitted writes in the shared
				// transaction.
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// This method inserts a collection of TemplateActionTypess - it uses a transaction to insert the collection all together
		/// </summary>
		/// <param name="pListTemplateActionTypes">A collection of TemplateActionTypess to insert</param>
		public void Insert(System.Collections.Generic.IEnumerable<TemplateActionTypes> pListTemplateActionTypes)
		{
			if (pListTemplateActionTypes == null)
				throw new ArgumentNullException("pListTemplateActionTypes");

			try
			{
				// One transaction for the whole list; any failure rolls back every item.
				BeginTransaction(false);
				
				// insert records
				foreach(TemplateActionTypes acc_actiontypes in pListTemplateActionTypes)
				{
					Session.Save(acc_actiontypes);
				}

				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Update a persistent TemplateActionTypes to the database.
		/// </summary>
		/// <param name="pTemplateActionTypes">The TemplateActionTypes to update.</param>
		public void Save(TemplateActionTypes pTemplateActionTypes)
		{
			if (pTemplateActionTypes == null)
				throw new ArgumentNullException("pTemplateActionTypes");

			try
			{
				BeginTransaction(false);

				Session.Update(pTemplateActionTypes);

				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}
		
		/// <summary>
		/// Delete a persistent TemplateActionTypes from the database.
		/// </summary>
		/// <param name="pTemplateActionTypes">The TemplateActionTypes to delete.</param>
		public void Delete(TemplateActionTypes pTemplateActionTypes)
		{
			if (pTemplateActionTypes == null)
				throw new ArgumentNullException("pTemplateActionTypes");

			try
			{
				BeginTransaction(false);

				Session.Delete(pTemplateActionTypes);

				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// This method deletes a collection of TemplateActionTypess - it uses a transaction to delete the collection all together
		/// </summary>
		/// <param name="pListTemplateActionTypes">A collection of TemplateActionTypess to delete</param>
		public void Delete(System.Collections.Generic.IEnumerable<TemplateActionTypes> pListTemplateActionTypes)
		{
			if (pListTemplateActionTypes == null)
				throw new ArgumentNullException("pListTemplateActionTypes");

			try
			{
				// One transaction for the whole list; any failure rolls back every deletion.
				BeginTransaction(false);
				
				foreach (TemplateActionTypes acc_actiontypes in pListTemplateActionTypes)
				{
					Session.Delete(acc_actiontypes);
				}

				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// This method is used to delete specific TemplateActionTypes by a known definite key
		/// </summary>
		/// <param name="pCode">Value for property 'Code'</param>
		public void Delete(string pCode)
		{
			// Fetch validates and pads the code, so an empty code raises ArgumentException first.
			TemplateActionTypes acc_actiontypes = Fetch(pCode);
			if (acc_actiontypes == null)
				throw new System.Exception("Object not found , could not delete");

			Delete(acc_actiontypes);
		}

		/// <summary>
		/// Return a dummy object. Can be used if you want to Add a new TemplateActionTypes, or if you wish
		/// to expose public properties and bind them directly in a form input control (like a combobox/listbox..)
		/// </summary>
		/// <returns>The TemplateActionTypes passed in.</returns>
		public TemplateActionTypes Dummy(TemplateActionTypes pTemplateActionTypes)
		{
			if (pTemplateActionTypes == null)
				throw new ArgumentNullException("pTemplateActionTypes");

			return pTemplateActionTypes;
		}
		#endregion
	}
}
