/*
 * Data-access helper that reads and writes AssociateCategory records through NHibernate sessions
 * obtained from SessionFactory. Reads start from GetBasicCriteria and add the Filters list, an
 * optional raw SQL condition, parsed sort text and paging. The results are listed into an
 * AssociateCategoryCollection tied back to this factory. Every write follows one sequence:
 * BeginTransaction(false), the session call, Commit(false), RollBack on any exception, then
 * CloseSession(false) in finally. In the default SessionFactory scope each write commits and
 * closes the session itself; with any other scope the transaction is reused across writes until
 * the caller invokes Commit() and CloseSession(true).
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
	/// AssociateCategory Factory
	/// </summary>
	[DataObject]
	public class AssociateCategoryFactory
	{
		/// <summary>
		/// Transaction started by BeginTransaction, reset to null after a commit, rollback or
		/// session close; while it is non-null, later writes in a non-default scope join it instead
		/// of starting another.
		/// </summary>
		private ITransaction _lastTransaction = null;
		/// <summary>
		/// The default scope makes every write self-contained; any other value passed to the
		/// constructor leaves commit and close to the caller.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Criteria appended to every query built by Count() and the GetAll overloads; setting it
		/// to null makes those calls throw when they enumerate it.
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

		public AssociateCategoryFactory()
		{
		}

		public AssociateCategoryFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}


		/// <summary>
		/// Runs on the finalizer thread; in a non-default scope it only writes a trace message when
		/// the held transaction is still active, and otherwise drops the reference.
		/// </summary>
		~AssociateCategoryFactory()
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
		/// Starts a new transaction when the scope is the default, when forced, or when none is
		/// held; in a non-default scope with one already held, unforced calls keep it so several
		/// writes share it.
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
		/// Rolls back whatever the scope; when the held transaction already reports WasRolledBack,
		/// only the reference is cleared so no second rollback is sent.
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
		/// Unforced calls commit only in the default scope; the finally clears the held transaction
		/// even when the commit throws, so the next BeginTransaction starts fresh.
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
		/// Forced commit for callers in a non-default scope, where the write methods leave the
		/// transaction open.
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
		/// Each access calls SessionFactory.GetSession(); no session is cached in this class.
		/// </summary>
		public ISession Session
		{
			get { return SessionFactory.GetSession(); }
		}

		/// <summary>
		/// Unforced calls close only in the default scope; pass true to close a session that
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
		/// Looks up by criteria query; UniqueResult returns null when no row matches and throws
		/// when more than one does.
		/// </summary>
		public AssociateCategory Fetch(string pCategory)
		{
			if (string.IsNullOrEmpty(pCategory)) throw new ArgumentException("Argument Name:pCategory. Primary Key Column must have a value (different from null or empty)");
			// The key is right-padded with spaces to 50 characters before comparison, e.g. "GOLD"
			// becomes "GOLD" followed by 46 spaces; a key of 50 or more characters is left
			// unchanged.
			pCategory = pCategory.PadRight(50, ' ');
			AssociateCategory lResult = null;
			try
			{
				ICriteria lCriteria = GetBasicCriteria();
				lCriteria.Add(Restrictions.Eq("Category", pCategory));
				lResult = (AssociateCategory)lCriteria.UniqueResult();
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
		/// Looks up by identifier through Session.Get, which can return an instance the session
		/// already holds without querying; the key is padded as in Fetch.
		/// </summary>
		public AssociateCategory Get(string pCategory)
		{
			if (string.IsNullOrEmpty(pCategory)) throw new ArgumentException("Argument Name:pCategory. Primary Key Column must have a value (different from null or empty)");
			pCategory = pCategory.PadRight(50, ' ');
			AssociateCategory lResult = null;
			try
			{
				lResult = Session.Get(typeof(AssociateCategory), pCategory) as AssociateCategory;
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
		/// Counts only the rows that match the Filters list.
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
			// The row-count projection is removed again after reading, so the same criteria can
			// still be used to list entities.
			pCriteria.SetProjection(Projections.RowCount());
			int lResult = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return lResult;
		}

		public AssociateCategoryCollection GetAll()
		{
			return GetAll(GetBasicCriteria(), null, null, null, null);
		}

		public ICriteria GetBasicCriteria()
		{
			// Root criteria aliased "AssociateCategory"; a null result is turned into an
			// exception, so callers never receive null.
			ICriteria lResult = Session.CreateCriteria(typeof(AssociateCategory), "AssociateCategory");
			if (lResult == null) throw new Exception("Failed to create criteria for AssociateCategory");
			return lResult;
		}

		/// <summary>
		/// Fills a new collection bound to this factory; the criteria must already hold every
		/// condition, order and page limit.
		/// </summary>
		public AssociateCategoryCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			AssociateCategoryCollection lResult = new AssociateCategoryCollection(this);
			pCriteria.List(lResult);
			return lResult;
		}

		public AssociateCategoryCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}

		public AssociateCategoryCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		public AssociateCategoryCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Modifies the passed criteria in place; a null criteria is replaced with a fresh one from
		/// GetBasicCriteria.
		/// </summary>
		public AssociateCategoryCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			if (pCriteria == null) pCriteria = GetBasicCriteria();
			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// The raw SQL text is added unchanged as a condition of the query.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}

				// Filters are added to the caller's criteria object itself, so they remain on it
				// after the call.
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
					// Without a page start the first row is reset to 0, clearing any offset set on
					// the criteria earlier.
					pCriteria.SetFirstResult(0);
				}
				if (pMaxResult.HasValue)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					// Without a page size the limit is reset to -1, which NHibernate treats as no
					// maximum.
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
		/// Turns a comma-separated list of property paths, each optionally ending in " DESC"
		/// (case-sensitive), into orders; anything else sorts ascending. Example: "Name,
		/// Owner.Address.City DESC" orders the root by Name ascending and the subcriteria aliased
		/// "Owner.Address" by City descending.
		/// </summary>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			// The cast is needed because IterateSubcriteria is defined on CriteriaImpl, not on
			// ICriteria.
			var iicls = pCriteria as NHibernate.Impl.CriteriaImpl;
			if (iicls == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			string[] lExpression = pSortExpression.Split(',');
			for (int lCountExpression = 0; lCountExpression < lExpression.Length; lCountExpression++)
			{
				string lOrder = lExpression[lCountExpression].Trim();
				bool lDescending = lOrder.EndsWith(" DESC");
				string[] lTables = lOrder.Split('.');
				string lOrderElement = lTables[lTables.Length - 1].Trim();
				// Cuts the five characters of " DESC", which sat at the end of the last dotted
				// segment.
				if (lDescending) lOrderElement = lOrderElement.Substring(0, lOrderElement.Length - 5);
				if (lTables.Length >= 2)
				{
					// A dotted path sorts the subcriteria whose alias equals everything before the
					// last dot; if no subcriteria has that alias, the entry adds no order.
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
		/// Joins all elements but the last with dots, e.g. ["A","B","Name"] gives "A.B"; a
		/// one-element array gives an empty string.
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
		/// Lock with LockMode.None reassociates a detached object with the current session without
		/// a version check.
		/// </summary>
		public void ReAttach(AssociateCategory pAssociateCategory)
		{
			if (pAssociateCategory == null) throw new ArgumentNullException("pAssociateCategory");
			try
			{
				Session.Lock(pAssociateCategory, LockMode.None);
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
		/// Session.Save persists a new row; whether it commits here depends on the scope.
		/// </summary>
		public void Insert(AssociateCategory pAssociateCategory)
		{
			if (pAssociateCategory == null) throw new ArgumentNullException("pAssociateCategory");
			try
			{
				BeginTransaction(false);
				Session.Save(pAssociateCategory);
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
		/// All items share one transaction, so in the default scope a failure on any item rolls
		/// back the whole batch.
		/// </summary>
		public void Insert(IEnumerable<AssociateCategory> pListAssociateCategory)
		{
			if (pListAssociateCategory == null) throw new ArgumentNullException("pListAssociateCategory");
			try
			{
				BeginTransaction(false);
				foreach (AssociateCategory lAssociateCategory in pListAssociateCategory)
				{
					Session.Save(lAssociateCategory);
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
		/// Uses Session.Update, so the object must already exist as a persisted row; new objects go
		/// through Insert.
		/// </summary>
		public void Save(AssociateCategory pAssociateCategory)
		{
			if (pAssociateCategory == null) throw new ArgumentNullException("pAssociateCategory");
			try
			{
				BeginTransaction(false);
				Session.Update(pAssociateCategory);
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


		public void Delete(AssociateCategory pAssociateCategory)
		{
			if (pAssociateCategory == null) throw new ArgumentNullException("pAssociateCategory");
			try
			{
				BeginTransaction(false);
				Session.Delete(pAssociateCategory);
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

		public void Delete(IEnumerable<AssociateCategory> pListAssociateCategory)
		{
			if (pListAssociateCategory == null) throw new ArgumentNullException("pListAssociateCategory");
			try
			{
				BeginTransaction(false);
				foreach (AssociateCategory lAssociateCategory in pListAssociateCategory)
				{
					Session.Delete(lAssociateCategory);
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
		/// Loads by key through Fetch, so the same padding applies; a missing row raises an
		/// exception instead of returning quietly.
		/// </summary>
		public void Delete(string pCategory)
		{
			AssociateCategory lObject = Fetch(pCategory);
			if (lObject == null) throw new Exception("Object not found , could not delete");
			Delete(lObject);
		}
		/// <summary>
		/// Returns its argument unchanged; the null check is its only effect.
		/// </summary>
		public AssociateCategory Dummy(AssociateCategory pAssociateCategory)
		{
			if (pAssociateCategory == null) throw new ArgumentNullException("pAssociateCategory");
			return pAssociateCategory;
		}
	}
}
