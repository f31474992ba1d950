/*
 * Reads and writes CaseAssociatesNames records through NHibernate. Every query starts from
 * GetBasicCriteria on the session that SessionFactory.GetSession returns. The GetAll overloads
 * lead into the five-argument version, which adds SQL, Filters, sorting and paging and then lets
 * the one-argument GetAll fill a CaseAssociatesNamesCollection. Each write runs
 * BeginTransaction(false), the session call and Commit(false), calls RollBack on an exception and
 * CloseSession(false) in finally. The SessionScope given to the constructor decides whether those
 * non-forced calls take effect, and _lastTransaction is the state they share. In FactoryScope,
 * several writes share one transaction until the caller invokes Commit() and CloseSession(true).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;

namespace DrameMex
{
	/// <summary>
	/// DataObject marks the class so design-time data-source tooling lists it as a data object.
	/// </summary>
	[DataObject]
	public  class CaseAssociatesNamesFactory
	{
		/// <summary>
		/// Holds the transaction from the last BeginTransaction that started one. Commit, RollBack
		/// and a closing CloseSession clear it, and GetCurrentTransaction returns it.
		/// </summary>
		private ITransaction _lastTransaction;

		public List<ICriterion> Filters
		{
			get { return _filters; }
			set
			{
				if (_filters != value) _filters = value;
			}
		}

		/// <summary>
		/// Asks SessionFactory on every read, so the factory keeps no session reference of its own.
		/// </summary>
		public ISession Session
		{
			get
			{
				return SessionFactory.GetSession();
			}
		}

		/// <summary>
		/// With the default scope, every non-forced commit and close takes effect at once, so each
		/// write gets its own transaction.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		private List<ICriterion> _filters = new List<ICriterion>();

		public CaseAssociatesNamesFactory()
		{
		}

		public CaseAssociatesNamesFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}

		/// <summary>
		/// With a scope other than SessionFactory, finalizing while the tracked transaction is
		/// still active writes a trace message, so callers must commit or roll back first.
		/// </summary>
		~CaseAssociatesNamesFactory()
		{
			if (_sessionScope != SessionScope.SessionFactory)
				if(_lastTransaction != null)
					if (_lastTransaction.IsActive)
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					else
						_lastTransaction = null;
		}

		private void BeginTransaction(bool pForce)
		{
			// In FactoryScope, a non-forced call reuses the tracked transaction and only starts
			// one when none is held; other scopes always start a new one.
			if ((_sessionScope != SessionScope.FactoryScope || pForce) || (_lastTransaction == null))
				_lastTransaction = SessionFactory.BeginTransaction();
		}

		/// <summary>
		/// Always forces a new transaction, whatever the scope.
		/// </summary>
		private void BeginTransaction()
		{
			BeginTransaction(true);
		}

		/// <summary>
		/// Does nothing when no transaction is tracked, and only clears the field when it was
		/// already rolled back. The rollback itself goes through SessionFactory rather than through
		/// _lastTransaction.
		/// </summary>
		private void RollBack()
		{
			if (_lastTransaction == null) return;
			if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			// In FactoryScope a non-forced commit does nothing, so several writes share one
			// transaction until Commit() is called.
			if (_sessionScope != SessionScope.FactoryScope || pForce)
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					// The field is cleared even if the commit throws. A caller's catch that then
					// calls RollBack finds null and returns at once.
					_lastTransaction = null;
				}
		}

		public void Commit()
		{
			Commit(true);
		}

		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}

		public void CloseSession(bool pForce)
		{
			// Same scope rule as Commit: in FactoryScope the session stays open unless forced.
			if (_sessionScope != SessionScope.FactoryScope || pForce)
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

 		/// <summary>
 		/// Runs a criteria query with UniqueResult and returns null when no row matches. Get
 		/// instead loads by identifier through Session.Get.
 		/// </summary>
 		public CaseAssociatesNames Fetch(string pCode)
		{
			if(string.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
			// Codes are matched at a fixed width of 6: "AB" becomes "AB" plus four spaces. A
			// longer code is left as it is.
			pCode = pCode.PadRight(6,' ');
			CaseAssociatesNames lReturnCaseAssociatesNames = null;
			
			try
			{
				ICriteria lCriteria = GetBasicCriteria();
				lCriteria.Add( Restrictions.Eq("Code",pCode));
				lReturnCaseAssociatesNames = (CaseAssociatesNames) lCriteria.UniqueResult();
				if (lReturnCaseAssociatesNames == null)
				{
					return null;
				}
			}
			catch (Exception e)
			{
				var lMessage = e.Message;
				throw;
			}
			finally
			{
			}
			return lReturnCaseAssociatesNames;
		}
		
 		public CaseAssociatesNames Get(string pCode)
		{
			if(string.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
			pCode = pCode.PadRight(6,' ');
			CaseAssociatesNames lReturnCaseAssociatesNames = null;

			try
			{
				lReturnCaseAssociatesNames = Session.Get(typeof (CaseAssociatesNames), pCode) as CaseAssociatesNames;
				if (lReturnCaseAssociatesNames == null)
				{
					return null;
				}
			}
			catch (Exception e)
			{
				var lMessage = e.Message;
				throw;
			}
			finally
			{
			}
			return lReturnCaseAssociatesNames;
		}

		/// <summary>
		/// The GetByKey methods call the one-argument GetAll, so Filters are not applied to them.
		/// </summary>
		public CaseAssociatesNamesCollection GetByKeyNo(Decimal? pContactno)
		{
			ICriteria lCriteria = GetBasicCriteria();
			lCriteria.Add(Restrictions.Eq("Contactno", pContactno));
			return GetAll(lCriteria);
		}

		public CaseAssociatesNamesCollection GetByKeySearch(string pSearch)
		{
			ICriteria lCriteria = GetBasicCriteria();
			// Pads to 10 characters to match the stored width; Type below pads to 12 and Code to
			// 6.
			pSearch = pSearch.PadRight(10,' ');
			lCriteria.Add(Restrictions.Eq("Search", pSearch));
			return GetAll(lCriteria);
		}

		public CaseAssociatesNamesCollection GetByKeyType(string pType, string pCode)
		{
			ICriteria lCriteria = GetBasicCriteria();
			pType = pType.PadRight(12,' ');
			lCriteria.Add(Restrictions.Eq("Type", pType));
			pCode = pCode.PadRight(6,' ');
			lCriteria.Add(Restrictions.Eq("Code", pCode));
			return GetAll(lCriteria);
		}

 		/// <summary>
 		/// Applies Filters before counting, while Count(ICriteria) counts the criteria exactly as
 		/// given.
 		/// </summary>
 		public int Count()
		{
			ICriteria lCriteria = GetBasicCriteria();
			foreach (ICriterion lICriterion in Filters)
				lCriteria.Add(lICriterion);
			return Count(lCriteria);
		}

		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The row-count projection is removed again after the query, so the same criteria can
			// still list entities afterwards.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int lReturnValue = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return lReturnValue;
		}

		public CaseAssociatesNamesCollection GetAll()
		{
			return GetAll(GetBasicCriteria(), null, null, null, null) ;
		}

		public ICriteria GetBasicCriteria()
		{
			ICriteria lCriteria = Session.CreateCriteria( typeof(CaseAssociatesNames), "CaseAssociatesNames" );

			if (lCriteria == null) throw new Exception("Failed to create criteria for CaseAssociatesNames");

			return lCriteria;
		}

		/// <summary>
		/// Fills a collection built with this factory, so the collection can work through it.
		/// </summary>
		public CaseAssociatesNamesCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			CaseAssociatesNamesCollection lReturnCollection = new CaseAssociatesNamesCollection(this);
			pCriteria.List( lReturnCollection );
			return lReturnCollection;
		}

		public CaseAssociatesNamesCollection GetAll(ICriteria pCriteria, string pSortExpression )
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}

		public CaseAssociatesNamesCollection GetAll(string pSortExpression, Int32? pFirstResult, Int32? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		public CaseAssociatesNamesCollection GetAll(ICriteria pCriteria, string pSortExpression, Int32? pFirstResult, Int32? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		public CaseAssociatesNamesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, Int32? pFirstResult, Int32? pMaxResult)
		{
			// A null criteria becomes a fresh basic one. Filters are added on every call, so
			// passing the same criteria twice adds them twice.
			if(pCriteria == null) pCriteria = GetBasicCriteria();
			try
			{
				if(!string.IsNullOrEmpty(pSQLExpression)){
					pCriteria.Add(Expression.Sql(pSQLExpression));
				}
				
				foreach(var lICriterion in Filters)
				{
					pCriteria.Add(lICriterion);
				}

				if(!string.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);	
				}

				if (pFirstResult!=null)
				{
					pCriteria.SetFirstResult((int) pFirstResult);
				}
				else
				{
					pCriteria.SetFirstResult(0);
				}

				if (pMaxResult!=null)
				{
					pCriteria.SetMaxResults((int) pMaxResult);
				}
				else
				{
					// With no limit given, first result 0 and max -1 leave the query unpaged,
					// because NHibernate treats -1 as no limit.
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception e)
			{
				var lMessage  = e.Message;
				throw;
			}
			finally
			{
			}
			return GetAll(pCriteria);
		}

		/// <summary>
		/// Takes a comma-separated list. For "Name DESC, Owner.City", the first part ends with "
		/// DESC", so "Name" is sorted descending on the root. The second part splits into " Owner"
		/// and "City", so "City" is sorted ascending on every subcriteria whose alias is "Owner".
		/// If no alias matches, that part adds no order.
		/// </summary>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression )
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			//The criteria must be IMPLEMENTATION not the interface
			CriteriaImpl lCriteriaImpl = pCriteria as CriteriaImpl;

			// Subcriteria aliases are only reachable through CriteriaImpl.IterateSubcriteria, so
			// any other ICriteria is refused.
			if (lCriteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			foreach (string lSortExpression in pSortExpression.Split(','))
			{
				bool lIsDescending = lSortExpression.Trim().EndsWith(" DESC");
				string[] lPath = lSortExpression.Split('.');
				string lPropertyName = lPath[lPath.Length - 1].Trim();
				if (lIsDescending)
				{
					// Removes the five characters of " DESC" from the already trimmed name.
					lPropertyName = lPropertyName.Substring(0, lPropertyName.Length - 5);
				}

				if (lPath.Length < 2)
				{
					pCriteria.AddOrder(new Order(lPropertyName, !lIsDescending));
				}
				else
				{
					//Find the table alias name
					string lAlias = CnvPath(lPath).Trim();

					//Attach the property to the correct table alias
					foreach (ICriteria lSubCriteria in lCriteriaImpl.IterateSubcriteria())
					{
						if (lSubCriteria.Alias == lAlias)
						{
							lSubCriteria.AddOrder(new Order(lPropertyName, !lIsDescending));
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Joins every path segment except the last with dots: ["a","b","c"] gives "a.b", and a
		/// single segment gives an empty string.
		/// </summary>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");
			string result = string.Empty;
			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if(i > 0) result += ".";
				result += pPath[i];
			}
			return result;
		}

		public void ReAttach(CaseAssociatesNames pCaseAssociatesNames)
		{
			if (pCaseAssociatesNames == null) throw new ArgumentNullException("pCaseAssociatesNames");
			
			try
			{
				// LockMode.None reassociates a detached instance with the current session without
				// taking a database lock.
				Session.Lock(pCaseAssociatesNames, LockMode.None);
			}
			catch (Exception e)
			{
				var lMessage = e.Message;
				throw;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Save makes the object persistent as a new row. Any exception rolls back the tracked
		/// transaction before it is rethrown.
		/// </summary>
		public void Insert(CaseAssociatesNames pCaseAssociatesNames)
		{
			if (pCaseAssociatesNames == null) throw new ArgumentNullException("pCaseAssociatesNames");
			
			try
			{
				BeginTransaction(false);
				Session.Save(pCaseAssociatesNames);
				Commit(false);
			}
			catch (Exception e)
			{
				RollBack();
				var lMessage = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// All items are saved in one transaction, so an exception on any item rolls back the whole
		/// batch when the transaction is still tracked.
		/// </summary>
		public void Insert(IEnumerable<CaseAssociatesNames> pListCaseAssociatesNames)
		{
			if (pListCaseAssociatesNames == null) throw new ArgumentNullException("pListCaseAssociatesNames");
			
			try
			{
				BeginTransaction(false);
				foreach (CaseAssociatesNames lItem in pListCaseAssociatesNames)
				{
					Session.Save(lItem);
				}
				Commit(false);
			}
			catch (Exception e)
			{
				RollBack();
				var lMessage = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Uses Update, so the instance must already exist in the database rather than be new.
		/// </summary>
		public void Save(CaseAssociatesNames pCaseAssociatesNames)
		{
			if (pCaseAssociatesNames == null) throw new ArgumentNullException("pCaseAssociatesNames");
			
			try
			{
				BeginTransaction(false);
				Session.Update(pCaseAssociatesNames);
				Commit(false);
			}
			catch (Exception e)
			{
				RollBack();
				var lMessage  = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}	

		public void Delete(CaseAssociatesNames pCaseAssociatesNames)
		{
			if (pCaseAssociatesNames == null) throw new ArgumentNullException("pCaseAssociatesNames");
			
			try
			{
				BeginTransaction(false);
				Session.Delete(pCaseAssociatesNames);
				Commit(false);
			}
			catch (Exception e)
			{
				RollBack();
				var lMessage = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Deletes every item in one transaction, with the same rollback and close rules as the
		/// single-item Delete.
		/// </summary>
		public void Delete(IEnumerable<CaseAssociatesNames> pListCaseAssociatesNames)
		{
			if (pListCaseAssociatesNames == null) throw new ArgumentNullException("pListCaseAssociatesNames");
			
			try
			{
				BeginTransaction(false);
				foreach (CaseAssociatesNames lItem in pListCaseAssociatesNames)
				{
					Session.Delete(lItem);
				}
				Commit(false);
			}
			catch (Exception e)
			{
				RollBack();
				var lMessage = e.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Looks the record up with Fetch, which pads the code, and throws when nothing is found
		/// instead of returning quietly.
		/// </summary>
		public void Delete(string pCode)
		{
			CaseAssociatesNames lItem = Fetch(pCode);
			if (lItem == null) throw new Exception("Object not found , could not delete");
			Delete(lItem);
		}

		/// <summary>
		/// Returns its argument unchanged after the null check and never touches the session.
		/// </summary>
		public CaseAssociatesNames Dummy(CaseAssociatesNames pCaseAssociatesNames)
		{
			if (pCaseAssociatesNames == null) throw new ArgumentNullException("pCaseAssociatesNames");
			return pCaseAssociatesNames;
		}
	}
}
