using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;

namespace DrameMex
{
	/// <summary>
	/// Provides data access for Diary objects.
	/// </summary>
	[DataObject]
	public class DiaryFactory {
		#region Private Members

		/// <summary>
		/// Defaults to SessionFactory scope, in which every write begins and commits its own
		/// transaction and closes the session afterwards.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Holds the transaction this factory began. A null value tells BeginTransaction(false)
		/// that no root transaction is open yet.
		/// </summary>
		private ITransaction _lastTransaction;
		/// <summary>
		/// Each criterion here is added to every query that passes through the five-argument
		/// GetAll. Replacing the list affects all later queries on this factory.
		/// </summary>
		private List<ICriterion> _filters = new List<ICriterion>();

		#endregion

		#region Public Properties

		/// <summary>
		/// The Current Active Filters.
		/// Filters are criteria that are automatically applied to all queries.
		/// </summary>
		public List<ICriterion> Filters {
			get { return _filters; }
			set {
				if (_filters != value) {
					_filters = value;
				}
			}
		}

		/// <summary>
		/// The Session used for the Objects
		/// </summary>
		public ISession Session {
			// Each read asks SessionFactory for the session, so the factory keeps no session of
			// its own between calls.
			get { return SessionFactory.GetSession(); }
		} 

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a build Factory
		/// </summary>
		public DiaryFactory() {
		}

		/// <summary>
		/// Creates a build Factory
		/// </summary>
		/// <param name="pSessionScope">The session live span</param>
		public DiaryFactory(SessionScope pSessionScope) {
			// With any scope other than SessionFactory, writes join an open transaction and leave
			// commit and close to the caller.
			_sessionScope = pSessionScope;
		}

		/// <summary>
		/// Only in a scope other than SessionFactory does the finalizer check for a transaction
		/// that was left active.
		/// </summary>
		~DiaryFactory() {
			if (_sessionScope != SessionScope.SessionFactory) {
				if (_lastTransaction != null) {
					if (_lastTransaction.IsActive) {
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					} else {
						_lastTransaction = null;
					}
				}
			}
		}

		#endregion

		#region Transaction Commands

		/// <summary>
		/// A new transaction starts in three cases: in SessionFactory scope, when forced, or when
		/// none is held yet. A nested call in a longer scope reuses the root's transaction.
		/// </summary>
		private void BeginTransaction(bool pForce) {
			if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null) { // If the session is single call or  this is the root call
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}

		/// <summary>
		/// This overload always starts a new transaction.
		/// </summary>
		private void BeginTransaction() {
			BeginTransaction(true);
		}

		private void RollBack() {
			// Rolls back only once. After a rollback the reference is cleared, so an outer catch
			// calling RollBack again does nothing.
			if (_lastTransaction != null && !_lastTransaction.WasRolledBack) //if root call , also allocated it , and it is not roall backed
			{
				SessionFactory.RollBackTransaction();
			}
			_lastTransaction = null;
		}

		/// <summary>
		/// In a longer scope, Commit(false) does nothing, so the commit is left to whoever calls
		/// the public Commit().
		/// </summary>
		private void Commit(bool pForce) {
			if (_sessionScope == SessionScope.SessionFactory || pForce) //if single call or if forced by the root
			{
				try {
					SessionFactory.CommitTransaction();
				} finally {
					// The reference is cleared even if the commit throws, so the next
					// BeginTransaction(false) starts a new transaction.
					_lastTransaction = null;
				}
			}
		}

		/// <summary>
		/// Commits the current transaction
		/// </summary>
		public void Commit() {
			// This is the root commit in a longer scope. It always commits the transaction held by
			// SessionFactory.
			Commit(true);
		}

		/// <summary>
		/// Gets the current tran in effect
		/// </summary>
		/// <returns>The ref to the tran</returns>
		public ITransaction GetCurrentTransaction() {
			return _lastTransaction;
		}

		#endregion

		#region Session Commands

		/// <summary>
		/// Closes the session
		/// </summary>
		public void CloseSession(bool pForce) {
			// With false, the session stays open in a longer scope, so entities loaded by earlier
			// calls stay attached.
			if (_sessionScope == SessionScope.SessionFactory || pForce) {
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

		#endregion

		#region Fetch

		/// <summary>
		/// Fetches (Retrieves) Diary from the DB.
		/// </summary>
		/// <param name="pActionid">The unique KEY search criteria.</param>
		public Diary Fetch(decimal pActionid) {

			// Returns null when no row has this Actionid. UniqueResult throws if more than one row
			// matches.
			Diary result = null;

			try {
				ICriteria pCriteria = GetBasicCriteria();
				pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
				result = (Diary)pCriteria.UniqueResult();

				if (result == null) {
					return null;
				}
			} catch (Exception ex) {
				string ErrorMsg = ex.Message;
				throw;
			} finally {
			}

			return result;
		}

		/// <summary>
		/// Fetches (Retrieves) Diary from the DB.
		/// </summary>
		/// <param name="pActionid">The unique Get search criteria.</param>
		public Diary Get(decimal pActionid) {

			Diary result = null;

			try {
				// This goes by identifier through Session.Get, not through a criteria query. It
				// returns null when no row has this id.
				result = Session.Get(typeof(Diary), pActionid) as Diary;

				if (result == null) {
					return null;
				}
			} catch (Exception ex) {
				string ErrorMsg = ex.Message;
				throw;
			} finally {
			}

			return result;
		}

		#endregion

		#region GetByKey

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, DATE, ACTIONCODE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyAction(string pActioncode, string pCasecode, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			// The match is exact, so codes are padded with spaces to the column width. For
			// example, "AB" becomes "AB" followed by 13 spaces, a width of 15. A null code throws
			// NullReferenceException here.
			pActioncode = pActioncode.PadRight(15, ' ');
			pCriteria.Add(Restrictions.Eq("Actioncode", pActioncode));
			// Case codes are padded to a width of 11.
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			// A null pDate is passed into EqExpression as it stands.
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, DATE, ACTIONCODE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyCase(string pCasecode, DateTime? pDate, string pActioncode, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pActioncode = pActioncode.PadRight(15, ' ');
			pCriteria.Add(Restrictions.Eq("Actioncode", pActioncode));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyCaseDes(string pCasecode, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyCaseStatus(string pCasecode, short? pStatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:FNCODE, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyFeEarner(string pFncode, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			// Fee earner codes are padded to a width of 3.
			pFncode = pFncode.PadRight(3, ' ');
			pCriteria.Add(Restrictions.Eq("Fncode", pFncode));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:FNCODE, PROCESSSTATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyFeProcess(string pFncode, short? pProcessstatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pFncode = pFncode.PadRight(3, ' ');
			pCriteria.Add(Restrictions.Eq("Fncode", pFncode));
			pCriteria.Add(Restrictions.Eq("Processstatus", pProcessstatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:FNCODE, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyFeStatus(string pFncode, short? pStatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pFncode = pFncode.PadRight(3, ' ');
			pCriteria.Add(Restrictions.Eq("Fncode", pFncode));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, FNCODE, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyFnCase(string pFncode, short? pStatus, string pCasecode, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pFncode = pFncode.PadRight(3, ' ');
			pCriteria.Add(Restrictions.Eq("Fncode", pFncode));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, HIGHLIGHTED, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyHighLighted(string pCasecode, string pHighlighted, short? pStatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			// Padding to width 1 turns an empty string into a single space. A longer string is
			// left unchanged.
			pHighlighted = pHighlighted.PadRight(1, ' ');
			pCriteria.Add(Restrictions.Eq("Highlighted", pHighlighted));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:ORGINALACTIONID, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyOrginalId(decimal? pOrginalactionid, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCriteria.Add(Restrictions.Eq("Orginalactionid", pOrginalactionid));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, PROCESSSTATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyProcess(string pCasecode, short? pProcessstatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Processstatus", pProcessstatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyStatus(string pCasecode, short? pStatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:TEAMCODE, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyTeam(string pTeamcode, short? pStatus, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			// Team codes are padded to a width of 3.
			pTeamcode = pTeamcode.PadRight(3, ' ');
			pCriteria.Add(Restrictions.Eq("Teamcode", pTeamcode));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:CASECODE, TEAMCODE, STATUS, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyTeamCase(string pTeamcode, short? pStatus, string pCasecode, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			pTeamcode = pTeamcode.PadRight(3, ' ');
			pCriteria.Add(Restrictions.Eq("Teamcode", pTeamcode));
			pCriteria.Add(Restrictions.Eq("Status", pStatus));
			pCasecode = pCasecode.PadRight(11, ' ');
			pCriteria.Add(Restrictions.Eq("Casecode", pCasecode));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		}

	/// <summary>
	/// Retrievs a batch of objects filtered by theses parameters:ACTIONTYPE, DATE, ACTIONID
	/// </summary>
		public DiaryCollection GetByKeyTypeCase(string pActiontype, DateTime? pDate, decimal pActionid) {
			ICriteria pCriteria = GetBasicCriteria();
			// Action types are padded to width 1, so an empty string becomes one space.
			pActiontype = pActiontype.PadRight(1, ' ');
			pCriteria.Add(Restrictions.Eq("Actiontype", pActiontype));
			pCriteria.Add(Restrictions.Eq("Date", pDate));
			pCriteria.Add(Restrictions.Eq("Actionid", pActionid));
			return GetAll(pCriteria);
		} 

	#endregion

		#region GetAll

	/// <summary>
	/// Counts all of the Diary in the data storage.
	/// </summary>
		public int Count() {
			// GetBasicCriteria adds the Filters, so the count matches GetAll.
			return Count(GetBasicCriteria());
		}

	/// <summary>
	/// Counts the Diary in the data storage that match the criteria.
	/// </summary>
		public int Count(ICriteria pCriteria) {
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The row-count projection replaces the entity result for this one query. It is then
			// cleared, so a caller can still list entities with the same criteria.
			pCriteria.SetProjection(Projections.RowCount());
			int result = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

			return result;
		}

		/// <summary>
		/// Retrievs a collection of all of the Diary in the data storage.
		/// </summary>
		public DiaryCollection GetAll() {
			return GetAll(GetBasicCriteria(), null, null, null, null);
		}

		/// <summary>
		/// Gets the basic Criteria of this Object
		/// </summary>
		public ICriteria GetBasicCriteria() {
			// The alias "Diary" lets sort and SQL expressions refer to this root entity.
			ICriteria pCriteria = Session.CreateCriteria(typeof(Diary), "Diary");
			if (pCriteria == null) throw new Exception("Failed to create criteria for Diary");
			foreach (ICriterion ACriterion in Filters) {
				pCriteria.Add(ACriterion);
			}
			return pCriteria;
		}

		/// <summary>
		/// Retrievs a collection of all of the Diary in the data storage.
		/// </summary>
		/// <param name="pCriteria">a prepopulated Criteria , used to get control of everything.</param>
		/// <returns>A collection of all of Diary in the data storage</returns>
		public DiaryCollection GetAll(ICriteria pCriteria) {
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The collection is given this factory, which it can use for later actions on its
			// items.
			DiaryCollection result = new DiaryCollection(this);

			// This runs the criteria as it stands; it adds no Filters, sorting or paging itself.
			pCriteria.List(result);

			return result;
		}

		/// <summary>
		/// Retrievs a collection of all of the Diary in the data storage
		/// </summary>
		/// <param name="pSortExpression">The SortExpression e.g. Diary.Name DESC , client.Id ASC</param>
		public DiaryCollection GetAll(ICriteria pCriteria, string pSortExpression) {
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}

		/// <summary>
		/// Retrievs a collection of all of the Diary in the data storage
		/// </summary>
		/// <param name="pSortExpression">The SortExpression e.g. Diary.Name DESC , client.Id ASC</param>
		public DiaryCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult) {
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Retrievs a collection of all of the Diary in the data storage
		/// </summary>
		/// <param name="pSortExpression">The SortExpression e.g. Diary.Name DESC , client.Id ASC</param>
		public DiaryCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult) {
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Retrievs a collection of all of the Diary in the data storage
		/// </summary>
		/// <param name="pCriteria">a prepopulated Criteria , used to get control of everything.</param>
		/// <param name="pSQLExpression">An SQL Sub expression to use in the querires(used in the IN , NOT IN expressions</param>
		/// <param name="pSortExpression">The SortExpression e.g. Diary.Name DESC , client.Id ASC</param>
		/// <param name="pFirstResult">Pagging , starts from</param>
		/// <param name="pMaxResult">Paging , how many to retrieve</param>
		/// <returns>A collection of all of Diary in the data storage</returns>
		public DiaryCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult) {
			// A null criteria becomes an unfiltered query on all Diary rows.
			if (pCriteria == null) pCriteria = GetBasicCriteria();

			try {
				if (!string.IsNullOrEmpty(pSQLExpression)) {
					// The raw SQL is added to the query as it stands.
					pCriteria.Add(Expression.Sql(pSQLExpression));
				}

				// The filters are added to the caller's criteria object itself, so calling this
				// again with the same object adds them a second time.
				foreach (ICriterion ACriterion in Filters) {
					pCriteria.Add(ACriterion);
				}

				if (!string.IsNullOrEmpty(pSortExpression)) {
					ApplySorting(pCriteria, pSortExpression);
                }

                if(pFirstResult != null)
				{
                    pCriteria.SetFirstResult((int)pFirstResult);
                }
                else
				{
                    // Without a start row, paging starts at row 0.
                    pCriteria.SetFirstResult(0);
                }

                if(pMaxResult != null)
				{
                    pCriteria.SetMaxResults((int)pMaxResult);
                }
                else
				{
                    // A max result of -1 means no row limit.
                    pCriteria.SetMaxResults(-1);
                }
            } catch (Exception ex) {
				string ErrorMsg = ex.Message;
				throw;
			} finally {
			}
			return GetAll(pCriteria);
		}

		/// <summary>
		/// Applies a sorting expression on the criteria
		/// </summary>
		/// <param name="pCriteria">The criteria to use</param>
		/// <param name="pSortExpression">Csv Search expressions e.g. Diary.Name DESC , client.Id ASC</param>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression) {
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			// Sorting on a path needs the subcriteria of the concrete CriteriaImpl. Any other
			// ICriteria is rejected.
			CriteriaImpl CriteriaImpl = pCriteria as CriteriaImpl;
			if (CriteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			// Each comma-separated part is trimmed and sorted on its own, in order. For example,
			// "Diary.Name DESC , client.Id ASC" gives "Diary.Name DESC" and "client.Id ASC".
			foreach (string Expression in pSortExpression.Split(',')) {
				// Only an exact trailing " DESC" counts as descending. Any other suffix sorts
				// ascending.
				bool Desc = Expression.Trim().EndsWith(" DESC");
				string[] AllPath = Expression.Trim().Split('.');
				// The last dotted segment is the property. For "client.Id ASC" this gives "Id
				// ASC", and the suffix is then stripped off.
				string ColumnName = AllPath[AllPath.Length - 1].Trim();

				if (Desc) {
					// Removes the 5 characters of " DESC" left at the end of the name.
					ColumnName = ColumnName.Substring(0, ColumnName.Length - 5);
				} else if (ColumnName.EndsWith(" ASC")) {
					ColumnName = ColumnName.Substring(0, ColumnName.Length - 4);
				}

				// With no dot, the order is set on the root criteria.
				if (AllPath.Length < 2) {

					pCriteria.AddOrder(new Order(ColumnName, !Desc));
					continue;
				}

				// A part matching neither the root alias nor a subcriteria alias adds no order.
				string Path = CnvPath(AllPath);

				// The root alias itself, as in "Diary.Date", orders the root criteria.
				if (Path == CriteriaImpl.Alias) {
					pCriteria.AddOrder(new Order(ColumnName, !Desc));
				}

				foreach (ICriteria SubCriteria in CriteriaImpl.IterateSubcriteria()) {
					if (SubCriteria.Alias == Path) {
						SubCriteria.AddOrder(new Order(ColumnName, !Desc));
					}
				}
			}
		}

		/// <summary>
		/// Joins every segment except the last. For example, {"a","b","Id"} becomes "a.b".
		/// </summary>
		private string CnvPath(string[] pPath) {
			if (pPath == null) throw new ArgumentNullException("pPath");
			string result = string.Empty;

			for (int i = 0; i < pPath.Length - 1; i++) {
				if (i > 0) result += ".";
				result += pPath[i];
			}
			return result;
		} 

		#endregion

		#region Insert

		/// <summary>
		/// ReAttach an previously Instance that wasnt created under the current Session , to the current Session.
		/// </summary>
		/// <param name="pDiary">The Diary to attach</param>
		public void ReAttach(Diary pDiary) {
			if (pDiary == null) throw new ArgumentNullException("pDiary");

			try {
				// LockMode.None attaches the object without a database lock or a version check.
				Session.Lock(pDiary, LockMode.None);
			} catch (Exception ex) {
				string ErrorMsg = ex.Message;
				throw;
			} finally {
			}
		}

		/// <summary>
		/// Inserts into the the Data store a new Diary
		/// </summary>
		/// <param name="pDiary">The Diary to be added to the store.</param>
		public void Insert(Diary pDiary) {
			if (pDiary == null) throw new ArgumentNullException("pDiary");

			try {
				// BeginTransaction(false) joins the transaction already open in a longer scope.
				BeginTransaction(false);

				Session.Save(pDiary);

				Commit(false);
			} catch (Exception ex) {
				RollBack();
				string ErrorMsg = ex.Message;
				throw;
			} finally {
				// Closes only in SessionFactory scope. In a longer scope the session stays open
				// after both success and failure.
				CloseSession(false);
			}
		}

		/// <summary>
		/// Inserts a batch of objects,If one fails all fails.
		/// </summary>
		/// <param name="pListDiary">A batch of Diary to be added to DB.</param>
		public void Insert(IEnumerable<Diary> pListDiary) {
			if (pListDiary == null) throw new ArgumentNullException("pListDiary");
			try {
				// One transaction covers the whole batch, so one failure rolls back every Save
				// done before it.
				BeginTransaction(false);

				foreach (Diary ADiary in pListDiary) {
					Session.Save(ADiary);
				}

				Commit(false);
			} catch (Exception ex) {
				RollBack();
				string ErrorMsg = ex.Message;
				throw;
			} finally {
				CloseSession(false);
			}
		} 

		#endregion

		#region Delete , Save

		/// <summary>
		/// Saves a Diary
		/// </summary>
		/// <param name="pDiary">The Diary to Save.</param>
		public void Save(Diary pDiary) {
			if (pDiary == null) throw new ArgumentNullException("pDiary");

			try {
				BeginTransaction(false);

				// Update attaches the object as it stands. It does not check whether the row
				// already exists.
				Session.Update(pDiary);

				Commit(false);
			} catch (Exception ex) {
				RollBack();
				string ErrorMsg = ex.Message;
				throw;
			} finally {
				CloseSession(false);
			}
		}

		/// <summary>
		/// Deletes a Diary .
		/// </summary>
		/// <param name="pDiary">The Diary to delete.</param>
		public void Delete(Diary pDiary) {
			if (pDiary == null) throw new ArgumentNullException("pDiary");

			try {
				BeginTransaction(false);

				Session.Delete(pDiary);

				Commit(false);
			} catch (Exception ex) {
				RollBack();
				string ErrorMsg = ex.Message;
				throw;
			} finally {
				CloseSession(false);
			}
		}

		/// <summary>
		/// Deletes a batch of objects,If one fails all fails.
		/// </summary>
		/// <param name="pListDiary">A batch of Diary to be deleted.</param>
		public void Delete(IEnumerable<Diary> pListDiary) {
			if (pListDiary == null) throw new ArgumentNullException("pListDiary");
			try {
				// One transaction covers every delete, so any failure undoes them all.
				BeginTransaction(false);

				foreach (Diary ADiary in pListDiary) {
					Session.Delete(ADiary);
				}

				Commit(false);
			} catch (Exception ex) {
				RollBack();
				string ErrorMsg = ex.Message;
				throw;
			} finally {
				CloseSession(false);
			}
		}

		/// <summary>
		/// Deletes a Diary from the Db With this unique value.
		/// </summary>
		/// <param name="pActionid">The unique Search Key.</param>
		public void Delete(decimal pActionid) {
			// Loads the entity first, because Session.Delete takes an entity, not a key.
			Diary AEntity = Fetch(pActionid);
			// A missing row raises an exception instead of being ignored.
			if (AEntity == null) throw new Exception("Object not found , could not delete");
			Delete(AEntity);
		}
		#endregion

		/// <summary>
		///   Returns the given Diary unchanged.
		/// </summary>
		public Diary Dummy(Diary pDiary) {
			if (pDiary == null) throw new ArgumentNullException("pDiary");
			return pDiary;
		}

	}
}
