using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;

namespace DrameMex
{
	#region DesktopControlFactory Class Definition

	/// <summary>
	/// Used to persist an instance of <see cref="DesktopControl"/> Object.
	/// </summary>
	[DataObject]
	public class DesktopControlFactory
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesktopControlFactory"/> class.
		/// </summary>
		public DesktopControlFactory()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DesktopControlFactory"/> class.
		/// </summary>
		/// <param name="pSessionScope">The p session scope.</param>
		public DesktopControlFactory(SessionScope pSessionScope)
		{
			// SessionFactory is the default scope; passing FactoryOwnSession makes every write
			// begin, commit and close its own transaction and session.
			_sessionScope = pSessionScope;
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="DesktopControlFactory"/> class.
		/// </summary>
		~DesktopControlFactory()
		{
			// Under the SessionFactory scope the transaction belongs to the shared session, so the
			// finalizer leaves it alone.
			if (_sessionScope == SessionScope.SessionFactory)
			{
				// transaction is not managed by this factory object
			}
			else
			{
				if (_lastTransaction != null)
				{
					// This runs on the finalizer thread, not in the caller's code, so an active
					// transaction is only traced.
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

		private SessionScope _sessionScope = SessionScope.SessionFactory;

		private void BeginTransaction(bool pForce)
		{
			// A new transaction is started when this factory owns its session, when the caller
			// forces one, or when none has been started yet; otherwise writes join the last one.
			if (_sessionScope == SessionScope.PerOperation || pForce 
				|| _lastTransaction == null)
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
			// Nothing to roll back when no transaction was begun, or when the current one was
			// already rolled back.
			if (_lastTransaction == null)
				return;

			if (_lastTransaction.WasRolledBack)
				{ _lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			// With pForce false and the shared scope, the commit is left to the caller through the
			// public Commit, so several writes can share one transaction.
			if (_sessionScope == SessionScope.PerOperation || pForce)
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					// The reference is cleared even when the commit throws, so the next write
					// starts a new transaction.
					_lastTransaction = null;
				}
			}
		}

		/// <summary>
		/// Commit/flush
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}

		private ITransaction _lastTransaction = null;

		/// <summary>
		/// Gets the current transaction.
		/// </summary>
		/// <returns></returns>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}

		/// <summary>
		/// Closes the session.
		/// </summary>
		/// <param name="pForce">if set to <c>true</c> [p force].</param>
		public void CloseSession(bool pForce)
		{
			// Closing is skipped for the shared scope unless forced, because other factories may
			// still use that session.
			if (_sessionScope == SessionScope.PerOperation || pForce)
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

		/// <summary>
		/// Fetch <see cref="DesktopControl"/> object.
		/// </summary>
		/// <param name="pRecordid">primary key for DesktopControl</param>
		public DesktopControl Fetch(decimal pRecordid)
		{
			DesktopControl result = null;

			try
			{
				ICriteria criteria = GetBasicCriteria();
				// The property name "Recordid" must match the mapped property, not the column.
				criteria.Add(Restrictions.Eq("Recordid", pRecordid));
				// UniqueResult throws when more than one row matches the key.
				result = (DesktopControl)criteria.UniqueResult();

				if (result == null)
				{
					return null;
				}
			}
			catch (Exception exc)
			{
				string s = exc.Message;
				throw;
			}
			finally
			{
			}

			return result;
		}

		/// <summary>
		/// Get <see cref="DesktopControl"/> object without fetching its properties.
		/// </summary>
		/// <param name="pRecordid">primary key for DesktopControl</param>
		public DesktopControl Get(decimal pRecordid)
		{
			DesktopControl result = null;

			try
			{
				// Session.Get returns null for an unknown id instead of throwing.
				result = Session.Get(typeof(DesktopControl), pRecordid) as DesktopControl;

				if (result == null)
				{
					return null;
				}
			}
			catch (Exception exc)
			{
				string s = exc.Message;
				throw;
			}
			finally
			{
			}

			return result;
		}

		/// <summary>
		/// Count records matched
		/// </summary>
		/// <returns></returns>
		public int Count()
		{
			ICriteria criteria = GetBasicCriteria();
			foreach (ICriterion criterion in Filters)
				criteria.Add(criterion);
			return Count(criteria);
		}

		/// <summary>
		/// Count records matched, use criteria
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <returns></returns>
		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The row-count projection is removed again after the count, so the same criteria can
			// be reused to list entities.
			pCriteria.SetProjection(Projections.RowCount());
			int count = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return count;
		}

		/// <summary>
		/// Get all <see cref="DesktopControl"/> objects
		/// </summary>
		public DesktopControlCollection GetAll()
		{
			return GetAll(GetBasicCriteria(), null, null, null, null);
		}

		/// <summary>
		/// Get basic criteria for this factory for basic queries on this factory
		/// </summary>
		public ICriteria GetBasicCriteria()
		{
			ICriteria criteria = Session.CreateCriteria(typeof(DesktopControl), "DesktopControl");
			if (criteria == null) throw new Exception("Failed to create criteria for DesktopControl");
			return criteria; 
		}

		/// <summary>
		/// Get all <see cref="DesktopControl"/> objects with <see cref="ICriteria"/>
		/// </summary>
		/// <param name="pCriteria">criteria to do (must not null)</param>
		/// <returns>list of <see cref="DesktopControl"/> objects</returns>
		public DesktopControlCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			DesktopControlCollection result = new DesktopControlCollection(this);
			// The collection is created with this factory, so removing an item from it deletes
			// that record.
			pCriteria.List(result);

			return result;
		}

		/// <summary>
		/// Get all <see cref="DesktopControl"/> objects with <see cref="ICriteria"/> with sort expression
		/// </summary>
		/// <param name="pCriteria">criteria to do (must not null)</param>
		/// <param name="pSortExpression">criteria sorting expression</param>
		/// <returns>list of <see cref="DesktopControl"/> objects</returns>
		public DesktopControlCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}

		/// <summary>
		/// Get all <see cref="DesktopControl"/> objects
		/// </summary>
		/// <param name="pSortExpression">SQL sorting expression, 
		/// ex: "(column_name = 5) DESC, id, column_name ASC"</param>
		/// <param name="pFirstResult">start offset of records that want to be fetched</param>
		/// <param name="pMaxResult">maksimum total of records that want to be fetched</param>
		public DesktopControlCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Get all <see cref="DesktopControl"/> objects with <see cref="ICriteria"/> and sort expression
		/// </summary>
		/// <param name="pCriteria">criteria to do (must not null)</param>
		/// <param name="pSortExpression">SQL sorting expression, 
		/// ex: "(column_name = 5) DESC, id, column_name ASC"</param>
		/// <param name="pFirstResult">start offset of records that want to be fetched</param>
		/// <param name="pMaxResult">maksimum total of records that want to be fetched</param>
		public DesktopControlCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Get all <see cref="DesktopControl"/> objects
		/// </summary>
		/// <param name="pSQLExpression">SQL expression</param>
		/// <param name="pSortExpression">SQL sorting expression, 
		/// ex: "(column_name = 5) DESC, id, column_name ASC"</param>
		/// <param name="pFirstResult">start offset of records that want to be fetched</param>
		/// <param name="pMaxResult">maksimum total of records that want to be fetched</param>		
		/// <param name="pCriteria">Criteria</param>
		public DesktopControlCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// A null criteria falls back to the basic criteria on the DesktopControl alias.
			if (pCriteria == null) pCriteria = GetBasicCriteria();

			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// The raw SQL fragment is added as is; its column names must be valid for the
					// generated query.
					pCriteria.Add(Expression.Sql(pSQLExpression));
				}

				// Every filter in Filters is added on each call, so reusing the same criteria
				// object adds them again.
				foreach (ICriterion criterion in Filters)
				{
					pCriteria.Add(criterion);
				}

				if (!string.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}

				// Paging is always reset: no first result means 0, and no max means -1, which
				// leaves the row count unlimited.
				if (pFirstResult.HasValue)
				{
					pCriteria.SetFirstResult(pFirstResult.Value);
				}
				else
				{
					pCriteria.SetFirstResult(0);
				}

				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception exc)
			{
				string s = exc.Message;
				throw;
			}
			finally
			{
			}

			return GetAll(pCriteria);
		}

		/// <summary>
		/// Applies sorting to the query
		/// </summary>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			CriteriaImpl pCriteriaImpl = pCriteria as CriteriaImpl;

			if (pCriteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			// Items are split on commas; "Name DESC" sorts descending, and "Alias.Prop" sorts on
			// the subcriteria whose alias is "Alias". Example: "a.b.Name DESC" orders subcriteria
			// "a.b" by Name descending.
			string[] sort = pSortExpression.Split(',');

			for (int i = 0; i < sort.Length; i++)
			{
				string sortItem = sort[i].Trim();

				// Only an upper-case " DESC" suffix is recognised; the item is trimmed before
				// it is tested.
				bool descending = sortItem.EndsWith(" DESC");

				string[] sortName = sortItem.Split('.');

				string sortOrder = sortName[sortName.Length - 1].Trim(); // get sort order attribute

				if (descending)
				{
					// Removes the 5 characters of "DESC" plus the space, leaving the trimmed
					// property name.
					sortOrder = sortOrder.Substring(0, sortOrder.Length - 5);
				}
				else if (sortOrder.EndsWith(" ASC"))
				{
					sortOrder = sortOrder.Substring(0, sortOrder.Length - 4).TrimEnd();
				}

				if (sortName.Length < 2)
				{
					pCriteria.AddOrder(new Order(sortOrder, !descending));
				}
				else
				{
					string path = CnvPath(sortName);

					// A dotted path with no subcriteria of that alias adds no ordering and raises
					// no error.
					foreach (ICriteria subCriteria in pCriteriaImpl.IterateSubcriteria())
					{
						if (subCriteria.Alias == path)
						{
							subCriteria.AddOrder(new Order(sortOrder, !descending));
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins every segment except the last with dots, e.g. {"a","b","Name"} gives "a.b".
		/// </summary>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");

			string path = string.Empty;

			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0) path += ".";
				path += pPath[i];
			}

			return path;
		}

		private List<ICriterion> _filters = new List<ICriterion>();

		/// <summary>
		/// Gets or sets the filters for queries.
		/// </summary>
		/// <value>The filters.</value>
		public List<ICriterion> Filters
		{
			get { return _filters; }
			set
			{
				// A null value is accepted here, but GetAll then fails when it enumerates Filters.
				if (_filters != value)
				{
					_filters = value;
				}
			}
		}

		/// <summary>
		/// Attach a <see cref="DesktopControl"/> object into current session object
		/// </summary>
		/// <param name="pDesktopControl">object want to be attached/reattached</param>
		public void ReAttach(DesktopControl pDesktopControl)
		{
			if (pDesktopControl == null) throw new ArgumentNullException("pDesktopControl");

			try
			{
				// LockMode.None reassociates the detached object with the session without a
				// version check or a database lock.
				Session.Lock(pDesktopControl, LockMode.None);
			}
			catch (Exception exc)
			{
				string s = exc.Message;
				throw;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Insert a <see cref="DesktopControl"/> 
		/// </summary>
		/// <param name="pDesktopControl">object want to be saved</param>
		public void Insert(DesktopControl pDesktopControl)
		{
			if (pDesktopControl == null) throw new ArgumentNullException("pDesktopControl");

			try
			{
				// Insert, Save and Delete share one pattern: begin or join a transaction, run the
				// operation, commit, roll back on failure, then close the session when this
				// factory owns it.
				BeginTransaction(false);
				Session.Save(pDesktopControl);
				Commit(false);
			}
			catch (Exception exc)
			{
				RollBack();
				string s = exc.Message;
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Insert a list of <see cref="DesktopControl"/> objects
		/// </summary>
		/// <param name="pListDesktopControl">objects want to be saved</param>
		public void Insert(IEnumerable<DesktopControl> pListDesktopControl)
		{
			if (pListDesktopControl == null) throw new ArgumentNullException("pListDesktopControl");

			try
			{
				BeginTransaction(false);

				// All items are saved in one transaction, so a failure rolls back the whole batch.
				foreach (DesktopControl item in pListDesktopControl)
				{
					Session.Save(item);
				}

				Commit(false);
			}
			catch (Exception exc)
			{
				RollBack();
				string s = exc.Message;
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Save a <see cref="DesktopControl"/> 
		/// </summary>
		/// <param name="pDesktopControl">object want to be saved</param>
		public void Save(DesktopControl pDesktopControl)
		{
			if (pDesktopControl == null) throw new ArgumentNullException("pDesktopControl");

			try
			{
				BeginTransaction(false);
				// Update reattaches the object and marks it for an update; an object not in the
				// database fails at flush.
				Session.Update(pDesktopControl);
				Commit(false);
			}
			catch (Exception exc)
			{
				RollBack();
				string s = exc.Message;
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Delete a <see cref="DesktopControl"/> 
		/// </summary>
		/// <param name="pDesktopControl">object want to be deleted</param>
		public void Delete(DesktopControl pDesktopControl)
		{
			if (pDesktopControl == null) throw new ArgumentNullException("pDesktopControl");

			try
			{
				BeginTransaction(false);
				Session.Delete(pDesktopControl);
				Commit(false);
			}
			catch (Exception exc)
			{
				RollBack();
				string s = exc.Message;
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Delete a list <see cref="DesktopControl"/> objects
		/// </summary>
		/// <param name="pListDesktopControl">objects want to be deleted</param>
		public void Delete(IEnumerable<DesktopControl> pListDesktopControl)
		{
			if (pListDesktopControl == null) throw new ArgumentNullException("pListDesktopControl");

			try
			{
				BeginTransaction(false);

				foreach (DesktopControl item in pListDesktopControl)
				{
					Session.Delete(item);
				}

				Commit(false);
			}
			catch (Exception exc)
			{
				RollBack();
				string s = exc.Message;
				throw;
			}
			finally
			{
                CloseSession(false);
			}
		}

		/// <summary>
		/// Delete a <see cref="DesktopControl"/> 
		/// </summary>
		/// <param name="pRecordid">DesktopControl primary key which want to be deleted</param> 
		public void Delete(decimal pRecordid)
		{
			// The object is loaded first because the session deletes entities, not keys; an
			// unknown id throws instead of deleting nothing.
			DesktopControl desktopControl = Fetch(pRecordid);
			if (desktopControl == null) throw new Exception("Object not found , could not delete");

			Delete(desktopControl);
		}

		/// <summary>
		/// Dummy <see cref="DesktopControl"/> 
		/// </summary>
		/// <param name="pDesktopControl">object want to be dummyed</param>
		public DesktopControl Dummy(DesktopControl pDesktopControl)
		{
			if (pDesktopControl == null) throw new ArgumentNullException("pDesktopControl");

			// return dummy object reference...
			return pDesktopControl;
		}

		/// <summary>
		/// Gets the current session.
		/// </summary>
		/// <value>The session.</value>
		public ISession Session
		{
			get
			{
				// Each access asks SessionFactory for its session, so Session is not cached in
				// this factory.
				return SessionFactory.GetSession();
			}
		}

	}

	#endregion
}
