/*
 * Data-access helper that reads and writes CasePlanCodes records through NHibernate sessions taken
 * from SessionFactory. Queries start from GetBasicCriteria and add the Filters list, an optional
 * raw SQL condition, parsed sort text and paging. The results are listed into a
 * CasePlanCodesCollection that keeps a reference to this factory. Each write runs
 * BeginTransaction(false), the session call and Commit(false), calls RollBack on any exception,
 * then calls CloseSession(false). Under the default SessionFactory scope every write finishes its
 * own transaction and session; under another scope one transaction spans many writes until the
 * caller calls Commit() and CloseSession(true).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
	using System;
	/// <summary>
	/// CasePlanCodes Factory
	/// </summary>
	[DataObject]
	public class CasePlanCodesFactory
	{
		/// <summary>
		/// Current transaction, or null once it has been committed, rolled back or had its session
		/// closed; in a non-default scope a non-null value is joined by the next write.
		/// </summary>
		private ITransaction _lastTransaction = null;
		/// <summary>
		/// Default scope: each write commits and closes on its own. Any other value from the
		/// constructor defers both to the caller.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Extra conditions added to every query built by Count() and the GetAll overloads; a null
		/// list makes those calls throw while enumerating.
		/// </summary>
		public List<NHibernate.Criterion.ICriterion> Filters
		{
			set
			{
				if (_filters != value)
				{
					_filters = value;
				}
			}
			get { return _filters; }
		}
		private List<NHibernate.Criterion.ICriterion> _filters = new List<NHibernate.Criterion.ICriterion>();

		public CasePlanCodesFactory()
		{
		}

		public CasePlanCodesFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}


		/// <summary>
		/// Finalizer; in a non-default scope it writes a trace message if the transaction is still
		/// active, otherwise it drops the reference.
		/// </summary>
		~CasePlanCodesFactory()
		{
			if (_sessionScope != SessionScope.SessionFactory)
				if (_lastTransaction != null)
					if (_lastTransaction.IsActive)
					{
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					}
					else
						_lastTransaction = null;
		}


		/// <summary>
		/// In a non-default scope an unforced call reuses a transaction already held; in every
		/// other case a new one is begun and stored.
		/// </summary>
		void BeginTransaction(bool pForce)
		{
			if ((_sessionScope == SessionScope.SessionFactory || pForce) || _lastTransaction == null)
				_lastTransaction = SessionFactory.BeginTransaction();
		}

		void BeginTransaction()
		{
			BeginTransaction(true);
		}

		/// <summary>
		/// Rolls back in any scope; a transaction already marked WasRolledBack is only forgotten,
		/// so no second rollback is issued.
		/// </summary>
		void RollBack()
		{
			if (_lastTransaction == null)
				return;
			if (_lastTransaction.WasRolledBack)
				{ _lastTransaction = null; return; }
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		/// <summary>
		/// Without force this commits only in the default scope; the reference is cleared even if
		/// the commit throws.
		/// </summary>
		void Commit(bool pForce)
		{
			if (_sessionScope == SessionScope.SessionFactory || pForce)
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
		/// Forced commit; callers in a non-default scope must call it, since the write methods do
		/// not commit there.
		/// </summary>
		public void Commit()
		{
			Commit(true);
		}

		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}

		/// <summary>
		/// Calls SessionFactory.GetSession() on every access instead of storing a session here.
		/// </summary>
		public ISession Session
		{
			get { return SessionFactory.GetSession(); }
		}

		/// <summary>
		/// Without force this closes only in the default scope; pass true to end a session that
		/// another scope kept open.
		/// </summary>
		public void CloseSession(bool pForce)
		{
			if (_sessionScope == SessionScope.SessionFactory || pForce)
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

		/// <summary>
		/// Criteria-based lookup; UniqueResult yields null for no match and throws if several rows
		/// match.
		/// </summary>
		public CasePlanCodes Fetch(string pCpcode)
		{
			if (string.IsNullOrEmpty(pCpcode)) throw new ArgumentException("Argument Name:pCpcode. Primary Key Column must have a value (different from null or empty)");
			// The code is right-padded with spaces to 10 characters, e.g. "A12" becomes "A12" plus
			// 7 spaces; codes of 10 or more characters pass through unchanged.
			pCpcode = pCpcode.PadRight(10, ' ');
			CasePlanCodes lResult = null;
			try
			{
				ICriteria lCriteria = GetBasicCriteria();
				lCriteria.Add(Restrictions.Eq("Cpcode", pCpcode));
				lResult = (CasePlanCodes)lCriteria.UniqueResult();
				if (lResult == null)
				{
					return null;
				}
			}

			catch (Exception x)
			{
				string mess = x.Message;
				throw;
			}
			finally
			{
			}
			return lResult;
		}

		/// <summary>
		/// Identifier lookup through Session.Get, which may hand back an instance the session
		/// already holds without a query; padding matches Fetch.
		/// </summary>
		public CasePlanCodes Get(string pCpcode)
		{
			if (string.IsNullOrEmpty(pCpcode)) throw new ArgumentException("Argument Name:pCpcode. Primary Key Column must have a value (different from null or empty)");
			pCpcode = pCpcode.PadRight(10, ' ');
			CasePlanCodes lResult = null;
			try
			{
				lResult = Session.Get(typeof(CasePlanCodes), pCpcode) as CasePlanCodes;
				if (lResult == null)
				{
					return null;
				}
			}

			catch (Exception x)
			{
				string mess = x.Message;
				throw;
			}
			finally
			{
			}
			return lResult;
		}

		/// <summary>
		/// Row count restricted by the Filters list only.
		/// </summary>
		public int Count()
		{
			ICriteria lCriteria = GetBasicCriteria();
			foreach (ICriterion lFilter in Filters)
				lCriteria.Add(lFilter);
			return Count(lCriteria);
		}
		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			// The projection is set for the count and then cleared, so the same criteria can go on
			// to list entities.
			pCriteria.SetProjection(Projections.RowCount());
			int lResult = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return lResult;
		}

		public CasePlanCodesCollection GetAll()
		{
			return GetAll(GetBasicCriteria(), null, null, null, null);
		}

		public ICriteria GetBasicCriteria()
		{
			// Root criteria aliased "CasePlanCodes"; a null result becomes an exception rather
			// than reaching callers.
			ICriteria lResult = Session.CreateCriteria(typeof(CasePlanCodes), "CasePlanCodes");
			if (lResult == null) throw new Exception("Failed to create criteria for CasePlanCodes");
			return lResult;
		}

		/// <summary>
		/// Lists the query results into a new collection tied to this factory; conditions, order
		/// and page limits must already be on the criteria.
		/// </summary>
		public CasePlanCodesCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			CasePlanCodesCollection lResult = new CasePlanCodesCollection(this);
			pCriteria.List(lResult);
			return lResult;
		}

		public CasePlanCodesCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}

		public CasePlanCodesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		public CasePlanCodesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Works on the caller's criteria in place, or on a new one from GetBasicCriteria when none
		/// is given.
		/// </summary>
		public CasePlanCodesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			if (pCriteria == null) pCriteria = GetBasicCriteria();
			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// Raw SQL text is added unchanged as a condition.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}

				// Filters are attached to the same criteria object, so they stay on it once this
				// call returns.
				foreach (var lFilter in Filters)
				{
					pCriteria.Add(lFilter);
				}

				if (!string.IsNullOrEmpty(pSortExpression))
				{
					ApplySorting(pCriteria, pSortExpression);
				}
				if (pFirstResult.HasValue)
				{
					pCriteria.SetFirstResult(pFirstResult.Value);
				}
				else
				{
					// No page start resets the first row to 0, overriding any earlier offset.
					pCriteria.SetFirstResult(0);
				}
				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					// No page size resets the limit to -1, NHibernate's value for unlimited.
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception x)
			{
				string mess = x.Message;
				throw;
			}
			finally
			{
			}
			return GetAll(pCriteria);
		}

		/// <summary>
		/// Each comma-separated entry is a property path with an optional case-sensitive " DESC"
		/// suffix; other entries sort ascending. Example: "Cpcode DESC, Plan.Name" orders the root
		/// by Cpcode descending and the subcriteria aliased "Plan" by Name ascending.
		/// </summary>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			// IterateSubcriteria exists only on CriteriaImpl, hence the cast.
			var iicls = pCriteria as NHibernate.Impl.CriteriaImpl;
			if (iicls == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			string[] lExpression = pSortExpression.Split(',');
			for (int lCountExpression = 0; lCountExpression < lExpression.Length; lCountExpression++)
			{
				string lOrder = lExpression[lCountExpression].Trim();
				bool lDescending = lOrder.EndsWith(" DESC");
				string[] lTables = lOrder.Split('.');
				string lOrderElement = lTables[lTables.Length - 1].Trim();
				// Drops the five characters of the " DESC" suffix from the property name.
				if (lDescending) lOrderElement = lOrderElement.Substring(0, lOrderElement.Length - 5);
				if (lTables.Length >= 2)
				{
					// The alias is everything before the last dot; entries whose alias matches no
					// subcriteria add no order.
					string AliastoOrder = CnvPath(lTables);
					foreach (ICriteria crit in iicls.IterateSubcriteria())
					{
						if (crit.Alias == AliastoOrder)
						{
							crit.AddOrder(new Order(lOrderElement, !lDescending));
						}
					}
				}
				else
				{
					pCriteria.AddOrder(new Order(lOrderElement, !lDescending));
				}
			}
		}

		/// <summary>
		/// Joins all but the last element with dots, e.g. ["A","B","Name"] gives "A.B"; one element
		/// gives an empty string.
		/// </summary>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");
			string lResult = string.Empty;
			for (int i = 0; i < pPath.Length - 1; i++)
			{
				if (i > 0) lResult += ".";
				lResult += pPath[i];

			}
			return lResult;
		}

		/// <summary>
		/// Lock with LockMode.None reassociates a detached instance with the session without
		/// checking its version.
		/// </summary>
		public void ReAttach(CasePlanCodes pCasePlanCodes)
		{
			if (pCasePlanCodes == null) throw new ArgumentNullException("pCasePlanCodes");
			try
			{
				Session.Lock(pCasePlanCodes, LockMode.None);
			}
			catch (Exception x)
			{
				string mess = x.Message;
				throw;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Session.Save adds a new row; whether the commit happens here depends on the scope.
		/// </summary>
		public void Insert(CasePlanCodes pCasePlanCodes)
		{
			if (pCasePlanCodes == null) throw new ArgumentNullException("pCasePlanCodes");
			try
			{
				BeginTransaction(false);
				Session.Save(pCasePlanCodes);
				Commit(false);
			}
			catch (Exception x)
			{
				RollBack();
				string mess = x.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// One transaction covers the whole batch, so in the default scope any failing item rolls
		/// back all of them.
		/// </summary>
		public void Insert(IEnumerable<CasePlanCodes> pListCasePlanCodes)
		{
			if (pListCasePlanCodes == null) throw new ArgumentNullException("pListCasePlanCodes");
			try
			{
				BeginTransaction(false);
				foreach (CasePlanCodes lCasePlanCodes in pListCasePlanCodes)
				{
					Session.Save(lCasePlanCodes);
				}
				Commit(false);
			}
			catch (Exception x)
			{
				string mess = x.Message;
				RollBack();
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}


		/// <summary>
		/// Calls Session.Update, so the row must already exist; new objects go through Insert.
		/// </summary>
		public void Save(CasePlanCodes pCasePlanCodes)
		{
			if (pCasePlanCodes == null) throw new ArgumentNullException("pCasePlanCodes");
			try
			{
				BeginTransaction(false);
				Session.Update(pCasePlanCodes);
				Commit(false);
			}
			catch (Exception x)
			{
				string mess = x.Message;
				RollBack();
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}


		public void Delete(CasePlanCodes pCasePlanCodes)
		{
			if (pCasePlanCodes == null) throw new ArgumentNullException("pCasePlanCodes");
			try
			{
				BeginTransaction(false);
				Session.Delete(pCasePlanCodes);
				Commit(false);
			}
			catch (Exception x)
			{
				string mess = x.Message;
				RollBack();
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		public void Delete(IEnumerable<CasePlanCodes> pListCasePlanCodes)
		{
			if (pListCasePlanCodes == null) throw new ArgumentNullException("pListCasePlanCodes");
			try
			{
				BeginTransaction(false);
				foreach (CasePlanCodes lCasePlanCodes in pListCasePlanCodes)
				{
					Session.Delete(lCasePlanCodes);
				}
				Commit(false);
			}
			catch (Exception x)
			{
				string mess = x.Message;
				RollBack();
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}

		/// <summary>
		/// Finds the object with Fetch, so the same padding applies, and throws if nothing matches.
		/// </summary>
		public void Delete(string pCpcode)
		{
			CasePlanCodes lObject = Fetch(pCpcode);
			if (lObject == null) throw new Exception("Object not found , could not delete");
			Delete(lObject);
		}
		/// <summary>
		/// Hands back its argument unchanged; only the null check does anything.
		/// </summary>
		public CasePlanCodes Dummy(CasePlanCodes pCasePlanCodes)
		{
			if (pCasePlanCodes == null) throw new ArgumentNullException("pCasePlanCodes");
			return pCasePlanCodes;
		}
	}
}
