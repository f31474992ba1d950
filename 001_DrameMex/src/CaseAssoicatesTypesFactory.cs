/*
 * Reads and writes CaseAssoicatesTypes rows through NHibernate and returns lists as a
 * CaseAssoicatesTypesCollection bound to this factory, so a bound list deletes what it removes.
 * Reads start from GetBasicCriteria and pad keys to their char widths; the five-argument GetAll
 * adds raw SQL, the shared Filters, sorting and paging. Each write runs BeginTransaction(false),
 * the session call and Commit(false), with RollBack on failure and CloseSession(false) last, all
 * through the SessionFactory class. Under SessionScope.FactoryScope those unforced calls keep one
 * transaction and session open, so the caller finishes with Commit() and CloseSession(true). Four
 * more delete-on-remove binding lists follow.
 */
namespace DrameMex
{
	using System;
	using System.Collections.Generic;

	using NHibernate;

	[System.ComponentModel.DataObject]
	public class CaseAssoicatesTypesFactory 
	{	
		/// <summary>
		/// The transaction this factory last began. It is cleared after a commit, a rollback or a
		/// close, and under FactoryScope later writes reuse it while it is set.
		/// </summary>
		ITransaction _lastTransaction = null;

		List<NHibernate.Criterion.ICriterion> _filters = new List<NHibernate.Criterion.ICriterion>();
		/// <summary>
		/// These criteria are added by Count() and by every GetAll path through the five-argument
		/// overload. Fetch, GetByKeySearch and GetAll(ICriteria) ignore them, and each call adds
		/// them again to the criteria it is given.
		/// </summary>
		public List<NHibernate.Criterion.ICriterion> Filters
		{
			get
			{
				return _filters;
			}

			set
			{
				if (_filters != value)
				{
					_filters = value;
				}
			}
		}


		public CaseAssoicatesTypesFactory() { }

		public CaseAssoicatesTypesFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}

		~CaseAssoicatesTypesFactory()
		{
			// Only factories given a session scope other than SessionFactory check for a pending
			// transaction; an active one at finalization is reported through trace output.
			if (_sessionScope != SessionScope.SessionFactory )
			{
				if (_lastTransaction != null )
				{
					if (_lastTransaction.IsActive)
					{
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					}
					_lastTransaction = null;
				}
			}			
		}


		/// <summary>
		/// Defaults to SessionScope.SessionFactory, and the parameterless constructor keeps that
		/// value. Only FactoryScope changes how the unforced transaction and session calls behave,
		/// and any value other than SessionFactory makes the finalizer check for an open
		/// transaction.
		/// </summary>
		SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Asks SessionFactory for the session on every access, so each call here works with
		/// whatever session that class currently hands out.
		/// </summary>
		public ISession Session
		{
			get
			{
				return SessionFactory.GetSession();
			}
		}

		/// <summary>
		/// Begins a new transaction unless this is an unforced call under FactoryScope while a
		/// transaction is already held. For example, three Insert calls under FactoryScope share
		/// the first call's transaction, while under other scopes each begins its own.
		/// </summary>
		void BeginTransaction(bool pForce)
		{
			if ( !(_sessionScope == SessionScope.FactoryScope && !pForce) || _lastTransaction == null)
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}

		void BeginTransaction()
		{
			BeginTransaction(true);
		}		
		
		/// <summary>
		/// Acts only when a transaction was begun here, and one already rolled back is just
		/// forgotten. The rollback goes through SessionFactory whatever the scope, so under
		/// FactoryScope it ends the shared transaction and the next write begins a fresh one.
		/// </summary>
		void RollBack()
		{
			if (_lastTransaction == null) return;

			if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		/// <summary>
		/// Under FactoryScope an unforced commit does nothing and keeps _lastTransaction. Otherwise
		/// _lastTransaction is cleared even when the commit throws, so the write method's RollBack
		/// then finds null and returns without calling SessionFactory.
		/// </summary>
		void Commit(bool pForce)
		{
			if (!(_sessionScope == SessionScope.FactoryScope && !pForce))
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					_lastTransaction = null;
				}
			}			
		}
		
		/// <summary>
		/// A forced commit, which is how a batch of writes made under FactoryScope is finished.
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}

		/// <summary>
		/// Returning the last valid transaction. 
		/// </summary>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}


		/// <summary>
		/// Close session
		/// </summary>
		/// <param name="pForce">Set false to prevent from closing session when SessionScope is FactoryTransaction</param>
		public void CloseSession(bool pForce)
		{
			// Closing also forgets the transaction, so a later write begins a new one.
			if (!(_sessionScope == SessionScope.FactoryScope && !pForce))
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}



		/// <summary>
		/// Retrieve a unique CaseAssoicatesTypes.
		/// </summary>
		/// <returns>null if the object does not exist in the database</returns>
		public CaseAssoicatesTypes Fetch(string pNamecode, string pTypecode)
		{
			// Keys are padded with spaces to their char(6) and char(12) widths, so AB becomes AB
			// followed by four spaces; longer values pass unchanged. A null or empty key throws
			// ArgumentException.
			if (string.IsNullOrEmpty(pNamecode))
				throw new ArgumentException("Argument Name:pNamecode. Primary Key Column must have a value (different from null or empty)");
			else
				pNamecode = pNamecode.PadRight(6, (char)32);

			if (string.IsNullOrEmpty(pTypecode))
				throw new ArgumentException("Argument Name:pTypecode. Primary Key Column must have a value (different from null or empty)");
			else
				pTypecode = pTypecode.PadRight(12, (char)32);


			CaseAssoicatesTypes entity = null;
			try
			{
				ICriteria crit = GetBasicCriteria();

				crit.Add(NHibernate.Criterion.Restrictions.Eq("Namecode", pNamecode));
				crit.Add(NHibernate.Criterion.Restrictions.Eq("Typecode", pTypecode));

				// UniqueResult gives null when no row matches and throws if more than one does.
				// Filters are not applied here.
				entity = (CaseAssoicatesTypes)crit.UniqueResult();
				if (entity == null)
				{
					return null;
				}
			}
			catch (System.Exception e)
			{
				string eMsg = e.Message;
				throw;
			}
			finally
			{

			}
			return entity;
		}

		/// <summary>
		/// There is no null check, so a null argument fails in PadRight. The values are padded to
		/// 12 and 10 characters and listed through GetAll(ICriteria), so Filters, sorting and
		/// paging are not applied.
		/// </summary>
		public CaseAssoicatesTypesCollection GetByKeySearch(string pTypecode, string pSearchcode)
		{
			ICriteria crit = GetBasicCriteria();
			
			pTypecode = pTypecode.PadRight(12, (char)32);
			crit.Add(NHibernate.Criterion.Restrictions.Eq("Typecode", pTypecode));
			
			pSearchcode = pSearchcode.PadRight(10, (char)32);
			crit.Add(NHibernate.Criterion.Restrictions.Eq("Searchcode", pSearchcode));
			
			
			return GetAll(crit);
		}


		public CaseAssoicatesTypes FetchVirtual(string pVirtualKey)
		{
			if (string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");

			// The key is two parts joined by ^, so ACME^SUPPLIER becomes Fetch with ACME and
			// SUPPLIER. Any other number of parts throws, and Fetch rejects an empty part.
			string[] keys = pVirtualKey.Split('^');
			if(keys.Length != 2) throw new System.Exception("The virtual key format does not match the number of expected key values");
	
			string keyNamecode = keys[0];
			string keyTypecode = keys[1];
			
			return Fetch(keyNamecode,keyTypecode);
		}
		
		/// <summary>
		/// Counts the rows that match the Filters alone, on a fresh criteria.
		/// </summary>
		public int Count()
		{
			ICriteria crit = GetBasicCriteria();
			foreach (NHibernate.Criterion.ICriterion filter in Filters)
				crit.Add(filter);
			return Count(crit);
		}

		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The row-count projection is set on the caller's criteria and then cleared with
			// SetProjection((NHibernate.Criterion.IProjection)null), so the same criteria can be listed afterwards; if UniqueResult
			// throws, the projection stays on it.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int count = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return count;
		}

		public CaseAssoicatesTypesCollection GetAll()
		{
			// Goes through the five-argument overload, so Filters apply and paging is reset to
			// first row 0 and limit -1.
			return GetAll(GetBasicCriteria(), null, null, null, null);
		}

		public ICriteria GetBasicCriteria()
		{
			// Each call builds a new criteria from the current Session, and later steps add
			// restrictions, orders and paging to it.
			ICriteria crit = Session.CreateCriteria(typeof(CaseAssoicatesTypes), "CaseAssoicatesTypes");
			if (crit == null) throw new System.Exception("Failed to create criteria for CaseAssoicatesTypes");
			return crit;
		}

		public CaseAssoicatesTypesCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// Results are listed straight into a collection bound to this factory, so removing one
			// of them from that list deletes its row.
			CaseAssoicatesTypesCollection list = new CaseAssoicatesTypesCollection(this);
			pCriteria.List(list);
			return list;
		}

		public CaseAssoicatesTypesCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}

		public CaseAssoicatesTypesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		public CaseAssoicatesTypesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		public CaseAssoicatesTypesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// A null criteria is replaced by a fresh one. A criteria passed in is changed in
			// place, so passing it again adds the SQL text and Filters a second time.
			if (pCriteria == null) pCriteria = GetBasicCriteria();

			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// pSQLExpression is added unchanged as a raw SQL restriction.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}

				foreach (NHibernate.Criterion.ICriterion filter in Filters)
				{
					pCriteria.Add(filter);					
				}


				if (!string.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}

				// Without paging values the first row is set to 0 and the limit to -1, which
				// replaces any paging the caller put on the criteria.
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
			catch (System.Exception e)
			{
				string eMsg = e.Message;
				throw;
			}
			finally
			{
			}

			return GetAll(pCriteria);
		}

		/// <summary>
		/// Apply sorting to the criteria
		/// </summary>
		protected virtual void ApplySorting(NHibernate.ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			NHibernate.Impl.CriteriaImpl crit = pCriteria as NHibernate.Impl.CriteriaImpl;
			// Subcriteria can only be walked on CriteriaImpl, so any other ICriteria
			// implementation is refused.
			if (crit == null) throw new System.Exception("ApplySorting can only work with CriteriaImpl");
			
			// Each comma-separated part is a property, optionally with a subcriteria alias path
			// before it and an upper-case DESC after a single space. For example, Name, Type.Code
			// DESC orders the root by Name ascending and adds Code descending to the subcriteria
			// aliased Type.
			string[] allSorts = pSortExpression.Split(',');
			for (int i = 0; i < allSorts.Length; i++)
			{
				string tSt = allSorts[i].Trim();
				bool desc = tSt.EndsWith(" DESC");

				string[] path = tSt.Split('.');
				string col = path[path.Length - 1].Trim();

				if (desc)
				{
					// Strips the five characters of the space and DESC from the last path element,
					// so Code DESC becomes Code.
					col = col.Substring(0, col.Length - 5);
				}
		
				if (path.Length < 2)
				{
					pCriteria.AddOrder(new NHibernate.Criterion.Order(col, !desc));
				}
				else 
				{
					// The order is added to each subcriteria whose alias equals the joined path.
					// If none matches, that part of the sort is dropped without any error.
					string criteriaName = CnvPath(path);
					foreach (NHibernate.ICriteria t in crit.IterateSubcriteria())
					{
						if (t.Alias == criteriaName)
						{
							t.AddOrder(new NHibernate.Criterion.Order(col, !desc));
						}
				
					}
				}
			}				
		}

		/// <summary>
		/// Joins every element except the last with dots, so A, B, Code gives A.B. A single-element
		/// path gives an empty string.
		/// </summary>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");
			
			string res = string.Empty;

			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0) res += ".";

				res += pPath[i];
			}
			return res;				
		}

		/// <summary>
		/// Refresh an detached object and set it to persistent
		/// </summary>
		public void ReAttach(CaseAssoicatesTypes pCaseAssoicatesTypes)
		{
			if (pCaseAssoicatesTypes == null) throw new ArgumentNullException("pCaseAssoicatesTypes");
			try
			{
				// LockMode.None associates the detached instance with the session without taking a
				// database lock, and no transaction is begun here.
				Session.Lock(pCaseAssoicatesTypes, LockMode.None);
			}
			catch (System.Exception e)
			{
				string eMsg = e.Message;
				throw;
			}
			finally
			{
			}						
		}

		/// <summary>
		/// Inserts a simple CaseAssoicatesTypes 
		/// </summary>
		public void Insert(CaseAssoicatesTypes pCaseAssoicatesTypes)
		{
			if (pCaseAssoicatesTypes == null) throw new ArgumentNullException("pCaseAssoicatesTypes");
			try
			{
				// Session.Save inserts the row. Under FactoryScope the insert stays in the open
				// transaction until Commit() is called.
				BeginTransaction(false);
				Session.Save(pCaseAssoicatesTypes);
				Commit(false);
			}
			catch (System.Exception e)
			{
				RollBack();
				string eMsg = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Inserts a collection of CaseAssoicatesTypes within a single transaction.
		/// </summary>
		public void Insert(IEnumerable<CaseAssoicatesTypes> pListCaseAssoicatesTypes)
		{
			if (pListCaseAssoicatesTypes == null) throw new ArgumentNullException("pListCaseAssoicatesTypes");
			try
			{
				// All saves share one transaction, and a failure partway through goes to RollBack
				// for the whole batch.
				BeginTransaction(false);
				foreach (CaseAssoicatesTypes entity in pListCaseAssoicatesTypes)
				{
					Session.Save(entity);
				}
				Commit(false);
			}
			catch (System.Exception e)
			{
				RollBack();
				string eMsg = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Saves a simple CaseAssoicatesTypes
		/// </summary>
		public void Save(CaseAssoicatesTypes pCaseAssoicatesTypes)
		{
			if (pCaseAssoicatesTypes == null) throw new ArgumentNullException("pCaseAssoicatesTypes");
			try
			{
				BeginTransaction(false);
				// Session.Update writes changes to an existing row and does not insert a new one.
				Session.Update(pCaseAssoicatesTypes);
				Commit(false);
			}
			catch (System.Exception e)
			{
				RollBack();
				string eMsg = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}



		/// <summary>
		/// Deletes a CaseAssoicatesTypes
		/// </summary>

		public void Delete(CaseAssoicatesTypes pCaseAssoicatesTypes)
		{
			if (pCaseAssoicatesTypes == null) throw new ArgumentNullException("pCaseAssoicatesTypes");
			try
			{
				BeginTransaction(false);
				Session.Delete(pCaseAssoicatesTypes);
				Commit(false);
			}
			catch (System.Exception e)
			{
				RollBack();
				string eMsg = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Deletes a collection of CaseAssoicatesTypes within a single transaction.
		/// </summary>
		public void Delete(IEnumerable<CaseAssoicatesTypes> pListCaseAssoicatesTypes)
		{
			if (pListCaseAssoicatesTypes == null) throw new ArgumentNullException("pListCaseAssoicatesTypes");
			try
			{
				BeginTransaction(false);
				foreach (CaseAssoicatesTypes entity in pListCaseAssoicatesTypes)
				{
					Session.Delete(entity);
				}
				Commit(false);
			}
			catch (System.Exception e)
			{
				RollBack();
				string eMsg = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Deletes a simple CaseAssoicatesTypes, with transaction management
		/// </summary>
		public void Delete(string pNamecode, string pTypecode)
		{
			// The row is read first, outside the write transaction. A missing row throws rather
			// than deleting nothing.
			CaseAssoicatesTypes entity = Fetch(pNamecode, pTypecode);
			if (entity == null) throw new System.Exception("Object not found , could not delete");
			Delete(entity);
		}


		/// <summary>
		/// Return a dummy CaseAssoicatesTypes 
		/// </summary>
		public CaseAssoicatesTypes Dummy(CaseAssoicatesTypes pCaseAssoicatesTypes)
		{
			if (pCaseAssoicatesTypes == null) throw new ArgumentNullException("pCaseAssoicatesTypes");
			// Returns the argument unchanged after the null check.
			return pCaseAssoicatesTypes;
		}

		

	}



	/// <summary>
	/// Binding list whose item removal also deletes the record through the factory, and whose sort
	/// uses the requested direction.
	/// </summary>
	[System.Serializable]
	public class TemplateDocumentsCollection : System.ComponentModel.BindingList<TemplateDocuments>
	{
		/// <summary>
		/// The factory is not serialized, so after deserialization or when built with the
		/// parameterless constructor it is null and removing an item only takes it out of the list.
		/// </summary>
		[NonSerialized]
		TemplateDocumentsFactory _factory;
		bool _isSorted = false;
		[System.NonSerialized]
		System.ComponentModel.ListSortDirection _currentDirection = System.ComponentModel.ListSortDirection.Ascending;
		[System.NonSerialized]
		System.ComponentModel.PropertyDescriptor _currentSortProp = null;

		public TemplateDocumentsCollection() {}

		public TemplateDocumentsCollection(TemplateDocumentsFactory pFactory)
		{
			_factory = pFactory;
		}


		public void AddRange(System.Collections.IList pList)
		{
			foreach (TemplateDocuments item in pList)
			{
				this.Add(item);
			}
		}


		/// <summary>
		/// The delete through the factory runs before the removal, so if it throws the item stays
		/// listed. Clear deletes nothing, because ClearItems is not overridden.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			TemplateDocuments entity = Items[pIndex] ;
			if (_factory != null)
				_factory.Delete(entity);
			base.RemoveItem(pIndex);
		}


		protected override void InsertItem(int pIndex, TemplateDocuments pTemplateDocuments)
		{
			base.InsertItem(pIndex, pTemplateDocuments);
		}

		#region Sorting

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		/// <summary>
		/// Each call sorts by the requested direction and stores it as the current direction.
		/// </summary>
		protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor pProperty,
		   System.ComponentModel.ListSortDirection pDirection)
		{
			// Items is sorted in place only when it is a List. Otherwise only the sort property is
			// recorded, and the Reset still fires.
			System.Collections.Generic.List<TemplateDocuments> items = Items as System.Collections.Generic.List<TemplateDocuments>;

			if (items != null)
			{
				PropertyComparer<TemplateDocuments> pc =
				   new PropertyComparer<TemplateDocuments>(pProperty, pDirection);
				items.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}

			_currentSortProp = pProperty;

			//fire an event that the list has been changed.
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Only clears the flag; the items keep their sorted order.
		/// </summary>
		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}


		protected override System.ComponentModel.PropertyDescriptor SortPropertyCore
		{
			get { return _currentSortProp; }
		}

		protected override System.ComponentModel.ListSortDirection SortDirectionCore
		{
			get { return _currentDirection; }
		}

		#endregion

	}



	/// <summary>
	/// Same delete-on-remove and sort behaviour as TemplateDocumentsCollection, for
	/// TemplateActions.
	/// </summary>
	[System.Serializable]
	public class TemplateActionsCollection : System.ComponentModel.BindingList<TemplateActions>
	{
		/// <summary>
		/// Null after deserialization or with the parameterless constructor, in which case removal
		/// only drops the item from the list.
		/// </summary>
		[NonSerialized]
		TemplateActionsFactory _factory;
		bool _isSorted = false;
		[System.NonSerialized]
		System.ComponentModel.ListSortDirection _currentDirection = System.ComponentModel.ListSortDirection.Ascending;
		[System.NonSerialized]
		System.ComponentModel.PropertyDescriptor _currentSortProp = null;

		public TemplateActionsCollection() {}

		public TemplateActionsCollection(TemplateActionsFactory pFactory)
		{
			_factory = pFactory;
		}


		public void AddRange(System.Collections.IList pList)
		{
			foreach (TemplateActions item in pList)
			{
				this.Add(item);
			}
		}


		/// <summary>
		/// If the factory's Delete throws, the item stays in the list.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			TemplateActions entity = Items[pIndex] ;
			if (_factory != null)
				_factory.Delete(entity);
			base.RemoveItem(pIndex);
		}


		protected override void InsertItem(int pIndex, TemplateActions pTemplateActions)
		{
			base.InsertItem(pIndex, pTemplateActions);
		}

		#region Sorting

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor pProperty,
		   System.ComponentModel.ListSortDirection pDirection)
		{
			System.Collections.Generic.List<TemplateActions> items = Items as System.Collections.Generic.List<TemplateActions>;

			if (items != null)
			{
				PropertyComparer<TemplateActions> pc =
				   new PropertyComparer<TemplateActions>(pProperty, pDirection);
				items.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}

			_currentSortProp = pProperty;

			//fire an event that the list has been changed.
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}


		protected override System.ComponentModel.PropertyDescriptor SortPropertyCore
		{
			get { return _currentSortProp; }
		}

		protected override System.ComponentModel.ListSortDirection SortDirectionCore
		{
			get { return _currentDirection; }
		}

		#endregion

	}



	/// <summary>
	/// Same delete-on-remove and sort behaviour as TemplateDocumentsCollection, for
	/// Handlers.
	/// </summary>
	[System.Serializable]
	public class HandlersCollection : System.ComponentModel.BindingList<Handlers>
	{
		/// <summary>
		/// Null after deserialization or with the parameterless constructor, in which case
		/// RemoveItem deletes nothing.
		/// </summary>
		[NonSerialized]
		HandlersFactory _factory;
		bool _isSorted = false;
		[System.NonSerialized]
		System.ComponentModel.ListSortDirection _currentDirection = System.ComponentModel.ListSortDirection.Ascending;
		[System.NonSerialized]
		System.ComponentModel.PropertyDescriptor _currentSortProp = null;

		public HandlersCollection() {}

		public HandlersCollection(HandlersFactory pFactory)
		{
			_factory = pFactory;
		}


		public void AddRange(System.Collections.IList pList)
		{
			foreach (Handlers item in pList)
			{
				this.Add(item);
			}
		}


		/// <summary>
		/// The delete runs before the removal, so an exception from it leaves the item listed.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			Handlers entity = Items[pIndex] ;
			if (_factory != null)
				_factory.Delete(entity);
			base.RemoveItem(pIndex);
		}


		protected override void InsertItem(int pIndex, Handlers pHandlers)
		{
			base.InsertItem(pIndex, pHandlers);
		}

		#region Sorting

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor pProperty,
		   System.ComponentModel.ListSortDirection pDirection)
		{
			System.Collections.Generic.List<Handlers> items = Items as System.Collections.Generic.List<Handlers>;

			if (items != null)
			{
				PropertyComparer<Handlers> pc =
				   new PropertyComparer<Handlers>(pProperty, pDirection);
				items.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}

			_currentSortProp = pProperty;

			//fire an event that the list has been changed.
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}


		protected override System.ComponentModel.PropertyDescriptor SortPropertyCore
		{
			get { return _currentSortProp; }
		}

		protected override System.ComponentModel.ListSortDirection SortDirectionCore
		{
			get { return _currentDirection; }
		}

		#endregion

	}



	/// <summary>
	/// Same delete-on-remove and sort behaviour as TemplateDocumentsCollection, for
	/// DocumentClasses.
	/// </summary>
	[System.Serializable]
	public class DocumentClassesCollection : System.ComponentModel.BindingList<DocumentClasses>
	{
		/// <summary>
		/// Null after deserialization or with the parameterless constructor, in which case removal
		/// only drops the item from the list.
		/// </summary>
		[NonSerialized]
		DocumentClassesFactory _factory;
		bool _isSorted = false;
		[System.NonSerialized]
		System.ComponentModel.ListSortDirection _currentDirection = System.ComponentModel.ListSortDirection.Ascending;
		[System.NonSerialized]
		System.ComponentModel.PropertyDescriptor _currentSortProp = null;

		public DocumentClassesCollection() {}

		public DocumentClassesCollection(DocumentClassesFactory pFactory)
		{
			_factory = pFactory;
		}


		public void AddRange(System.Collections.IList pList)
		{
			foreach (DocumentClasses item in pList)
			{
				this.Add(item);
			}
		}


		/// <summary>
		/// If the factory's Delete throws, base.RemoveItem is not reached and the item stays
		/// listed.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			DocumentClasses entity = Items[pIndex] ;
			if (_factory != null)
				_factory.Delete(entity);
			base.RemoveItem(pIndex);
		}


		protected override void InsertItem(int pIndex, DocumentClasses pDocumentClasses)
		{
			base.InsertItem(pIndex, pDocumentClasses);
		}

		#region Sorting

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor pProperty,
		   System.ComponentModel.ListSortDirection pDirection)
		{
			System.Collections.Generic.List<DocumentClasses> items = Items as System.Collections.Generic.List<DocumentClasses>;

			if (items != null)
			{
				PropertyComparer<DocumentClasses> pc =
				   new PropertyComparer<DocumentClasses>(pProperty, pDirection);
				items.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}

			_currentSortProp = pProperty;

			//fire an event that the list has been changed.
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}


		protected override System.ComponentModel.PropertyDescriptor SortPropertyCore
		{
			get { return _currentSortProp; }
		}

		protected override System.ComponentModel.ListSortDirection SortDirectionCore
		{
			get { return _currentDirection; }
		}

		#endregion

	}


}
