using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// Data access container for <b>CaseUDFAnswers</b>.
	/// <code>
	/// ' Visual Basic example 
	/// Dim f As New CaseUDFAnswersFactory()
	/// Dim t As CaseUDFAnswers = f.Fetch("some value")
	/// If (t Is Nothing) = False Then
	///    t.BindingElementList("hello")
	///    f.Save(t)
	/// End If
	/// f.Commit()
	/// <br/>
	/// </code>
	/// <para>This class is a member of the <b>High Level API</b> and offers container functionality. Here are some ways of using it...</para>
	/// <para>1) Create a new session and transaction for one specific action</para>
	/// <code>
	/// Dim f As New CaseUDFAnswersFactory()
	/// Dim t As CaseUDFAnswers = f.Fetch("some value")
	/// <br/>
	/// ' Modify properties of 'MyTable2'
	/// t.BindingElementList("some value")
	/// <br/>
	/// f.Save(t)
	/// f.Commit()
	/// </code>
	/// </summary>
	[DataObject]
	public class CaseUDFAnswersFactory
	{
		/// <summary>
		/// Holds the transaction opened by BeginTransaction. It is cleared after a commit, a
		/// rollback or a session close, so null means nothing is pending.
		/// </summary>
		private ITransaction _lastTransaction;

		/// <summary>
		/// The default scope means every write opens, commits and closes on its own. Other scopes
		/// leave commit and close to the caller.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;

		/// <summary>
		/// These criteria are appended to every query built by the five-argument GetAll, in
		/// addition to the caller's criteria.
		/// </summary>
		private List<ICriterion> _filters = new List<ICriterion>();

		/// <summary>
		/// Gets the filters for the SelectCommand.
		/// <code>
		/// col.Filters.Add(Expression.Like("BindingColumn" , "h" , MatchMode.Start))
		/// </code>
		/// </summary>
		/// <value>The filter.</value>
		public List<ICriterion> Filters
		{
			// The list is returned by reference, so adding to it changes every later GetAll call
			// on this container.
			get { return this._filters; }
			set
			{
				if (this._filters != value)
				{
					this._filters = value;
				}
			}
		}

		/// <summary>
		/// Gets the current session.
		/// </summary>
		/// <value>The session.</value>
		public ISession Session
		{
			// This is read from SessionFactory on every access rather than cached by this
			// container.
			get { return SessionFactory.GetSession(); }
		}

		#region Constructors

		/// <summary>
		/// Create a transaction container that can create it's own transaction and dispose of it (when asked to Commit or when it's Finalized)
		/// </summary>
		public CaseUDFAnswersFactory()
		{
		}

		/// <summary>
		/// Create a transaction container with a specific scope for transaction handling
		/// </summary>
		/// <param name="pSessionScope">The session scope.</param>
		public CaseUDFAnswersFactory(SessionScope pSessionScope)
		{
			// A non-default scope makes Insert, Save and Delete leave their transaction pending
			// and the session open until Commit and CloseSession(true).
			this._sessionScope = pSessionScope;
		}

		#endregion

		#region Destructors

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <code>CaseUDFAnswersFactory</code> is reclaimed by garbage collection.
		/// </summary>
		~CaseUDFAnswersFactory()
		{
			// Only non-default scopes can keep a transaction open between calls, so only they are
			// checked.
			if (this._sessionScope != SessionScope.SessionFactory)
			{
				if (this._lastTransaction != null)
				{
					// An active transaction at finalization is reported as a trace message, because
					// this runs on the finalizer thread.
					if (this._lastTransaction.IsActive)
					{
						//We cannot commit as there is no session , but we check to make sure the transaction is not active
						System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					}

					this._lastTransaction = null;
				}
			}
		}

		#endregion

		#region Transaction Handling

		/// <summary>
		/// Begin transaction, with the SessionFactory scope or when forced we allways begin a new one,
		/// otherwise only when no last transaction is pending.
		/// </summary>
		/// <param name="pForce">if set to <c>true</c> [P force.</param>
		private void BeginTransaction(bool pForce)
		{
			// A non-default scope reuses a pending transaction, so consecutive writes are grouped
			// until Commit.
			if ((_sessionScope == SessionScope.SessionFactory || pForce) || this._lastTransaction == null)
			{
				this._lastTransaction = SessionFactory.BeginTransaction();
			}
		}

		private void BeginTransaction()
		{
			this.BeginTransaction(true);
		}

		private void RollBack()
		{
			//I know this kind of defeats the purpose, but i did not wanted to change the public API, 
			//that's why i private the method but allow only internal calls, so it simulates the old RollBack() call.
			if (this._lastTransaction == null) return;
			// A transaction that was already rolled back is left alone, and the field is not
			// cleared in that case.
			if (this._lastTransaction.WasRolledBack) { this._lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			this._lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			// With pForce false, a non-default scope commits nothing here.
			if (this._sessionScope == SessionScope.SessionFactory || pForce)
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					// This is cleared even when the commit throws, so the later RollBack in the
					// caller finds null and returns.
					this._lastTransaction = null;
				}
			}
		}

		/// <summary>
		/// Commit any pending transaction, this should be run at least once at the end of every operation.
		/// </summary>
		public void Commit()
		{
			this.Commit(true);
		}

		/// <summary>
		/// Gets the current running transaction (null if no transaction is running)
		/// </summary>
		/// <returns></returns>
		public ITransaction GetCurrentTransaction()
		{
			return this._lastTransaction;
		}

		/// <summary>
		/// Close the current session, any pending transactions will be rollbacked.
		/// </summary>
		/// <param name="pForce">Force the close without checking for SessionScope, this is only to be used by Free objects that don't have enough scope information to do this</param>
		public void CloseSession(bool pForce)
		{
			// Write methods pass false, so only the default scope closes the session after each
			// write.
			if (this._sessionScope == SessionScope.SessionFactory || pForce)
			{
				SessionFactory.CloseSession();
				this._lastTransaction = null;
			}
		}

		#endregion

		#region Fetch Methods - Always fetch to "MEMORY" using READ-ONLY method

		/// <summary>
		/// Fetches data for the specified key(s). If there's no data for the specified key, a null is returned.
		/// </summary>
		/// <param name="pCasecode">casecode [<c>System.String</c>] type <c>varchar(11)</c></param>
		/// <param name="pUdffile">udffile [<c>System.String</c>] type <c>varchar(5)</c></param>
		/// <param name="pUdfname">udfname [<c>System.String</c>] type <c>varchar(20)</c></param>
		public CaseUDFAnswers Fetch(string pCasecode, string pUdffile, string pUdfname)
		{
			CaseUDFAnswers l_CaseUDFAnswers;
			ICriteria l_Criteria;

			// Each part of the key is checked before padding, because padding would turn an empty
			// string into spaces.
			if (string.IsNullOrEmpty(pCasecode)) 
				throw new ArgumentException("Argument Name:pCasecode. Primary Key Column must have a value (different from null or empty)");

			//pad the string argument to match the column length
			pCasecode = pCasecode.PadRight(11, ' ');

			if (string.IsNullOrEmpty(pUdffile)) 
				throw new ArgumentException("Argument Name:pUdffile. Primary Key Column must have a value (different from null or empty)");

			//pad the string argument to match the column length
			pUdffile = pUdffile.PadRight(5, ' ');

			if (string.IsNullOrEmpty(pUdfname)) 
				throw new ArgumentException("Argument Name:pUdfname. Primary Key Column must have a value (different from null or empty)");

			//pad the string argument to match the column length
			pUdfname = pUdfname.PadRight(20, ' ');

			l_CaseUDFAnswers = null;

			try
			{
				l_Criteria = this.GetBasicCriteria();

				// All three parts must match together, because they form the composite key.
				l_Criteria.Add(Expression.Eq("Casecode", pCasecode));
				l_Criteria.Add(Expression.Eq("Udffile", pUdffile));
				l_Criteria.Add(Expression.Eq("Udfname", pUdfname));

				// This returns null when no row matches the three-part key.
				l_CaseUDFAnswers = l_Criteria.UniqueResult<CaseUDFAnswers>();
				if (l_CaseUDFAnswers == null)
				{
					return null;
				}
			}
			catch (Exception l_ex)
			{
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
			}
			return l_CaseUDFAnswers;
		}

		#endregion

		#region Fetch By Key Methods - Always fetch to "MEMORY" using READ-ONLY method

		/// <summary>
		/// Gets by Key_Seq No.
		/// </summary>
		/// <param name="pSeqno"></param>
		/// <returns></returns>
		public CaseUDFAnswersCollection GetByKey_SeqNo(short? pSeqno)
		{
			//Get your criteria
			ICriteria l_Criteria = this.GetBasicCriteria();
			// A null pSeqno is passed into the equality unchanged.
			l_Criteria.Add(Expression.Eq("Seqno", pSeqno));
			return this.GetAll(l_Criteria);
		}

		/// <summary>
		/// Gets by Key_UDF.
		/// </summary>
		/// <param name="pUdffile"></param>
		/// <param name="pUdfname"></param>
		/// <param name="pCasecode"></param>
		/// <returns></returns>
		public CaseUDFAnswersCollection GetByKey_UDF(string pUdffile, string pUdfname, string pCasecode)
		{
			//Get your criteria
			ICriteria l_Criteria = this.GetBasicCriteria();
			// Unlike Fetch, no empty or null check is made here. A null argument makes PadRight
			// throw NullReferenceException.
			pUdffile = pUdffile.PadRight(5, ' ');
			// The property names are the mapped ones, as in Fetch.
			l_Criteria.Add(Expression.Eq("Udffile", pUdffile));
			pUdfname = pUdfname.PadRight(20, ' ');
			l_Criteria.Add(Expression.Eq("Udfname", pUdfname));
			pCasecode = pCasecode.PadRight(11, ' ');
			l_Criteria.Add(Expression.Eq("Casecode", pCasecode));
			return this.GetAll(l_Criteria);
		}

		/// <summary>
		/// Gets by Key_Case_Seq.
		/// </summary>
		/// <param name="pCasecode"></param>
		/// <param name="pSeqno"></param>
		/// <returns></returns>
		public CaseUDFAnswersCollection GetByKeyCaseSeq(string pCasecode, short? pSeqno)
		{
			//Get your criteria
			ICriteria l_Criteria = this.GetBasicCriteria();
			// The case code is padded to 11 characters as in Fetch. A null value throws
			// NullReferenceException from PadRight.
			pCasecode = pCasecode.PadRight(11, ' ');
			l_Criteria.Add(Expression.Eq("Casecode", pCasecode));
			l_Criteria.Add(Expression.Eq("Seqno", pSeqno));
			return this.GetAll(l_Criteria);
		}

		#endregion

		/// <summary>
		/// This method is used mainly by the Web DataSource, it uses a virtual key instead of the list of keys
		/// </summary>
		/// <param name="pVirtualKey">casecode^udffile^udfname.</param>
		/// <returns></returns>
		public CaseUDFAnswers FetchVirtual(string pVirtualKey)
		{
			// The virtual key joins the three key parts with '^', for example "C1^AB^COLOUR".
			if (string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");

			string[] l_keys = pVirtualKey.Split('^');
			// Exactly three parts are required. A '^' inside any part changes the count and is
			// rejected.
			if (l_keys.Length != 3) throw new Exception("The virtual key format does not match the number of expected key values");

			string l_strcasecode = l_keys[0];
			string l_strudffile = l_keys[1];
			string l_strudfname = l_keys[2];

			// Padding and the empty checks happen inside Fetch, so an empty part such as "C1^^X"
			// throws there.
			return this.Fetch(l_strcasecode, l_strudffile, l_strudfname);
		}

		#region Counting

		/// <summary>
		/// Gets the count for all the CaseUDFAnswers
		/// </summary>
		/// <returns></returns>
		public int Count()
		{
			ICriteria l_Criteria = this.GetBasicCriteria();
			foreach (ICriterion l_Criterion in this.Filters)
				l_Criteria.Add(l_Criterion);
			return this.Count(l_Criteria);
		}

		/// <summary>
		/// Gets the count for all the CaseUDFAnswers by Criteria
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <returns></returns>
		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The same criteria object is switched to a row count and then back.
			pCriteria.SetProjection(Projections.RowCount());
			int l_Count = pCriteria.UniqueResult<int>();
			// Clearing the projection lets the caller list entities from pCriteria afterwards.
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

			return l_Count;
		}

		#endregion

		#region Read Methods - Fetch one instance or an CaseUDFAnswersCollection - memory only instances

		/// <summary>
		/// Gets an <code>CaseUDFAnswersCollection</code> that corresponds to the whole CaseUDFAnswers table.
		/// </summary>
		/// <returns>A <code>CaseUDFAnswersCollection</code></returns>
		public CaseUDFAnswersCollection GetAll()
		{
			return this.GetAll(this.GetBasicCriteria(), null, null, null, null);
		}

		/// <summary>
		/// Gets the basic criteria.
		/// </summary>
		/// <returns></returns>
		public ICriteria GetBasicCriteria()
		{
			// The alias "CaseUDFAnswers" is the root name that SQL fragments or filters can refer
			// to.
			ICriteria l_Criteria = Session.CreateCriteria(typeof(CaseUDFAnswers), "CaseUDFAnswers");
			if (l_Criteria == null) throw new Exception("Failed to create criteria for CaseUDFAnswers");
			return l_Criteria;
		}

		/// <summary>
		/// Gets the collection of <code>CaseUDFAnswers</code>.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <returns>A <code>CaseUDFAnswersCollection</code></returns>
		public CaseUDFAnswersCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			CaseUDFAnswersCollection l_Return = new CaseUDFAnswersCollection(this);
			// The results are listed straight into a collection that keeps a reference to this
			// factory.
			pCriteria.List(l_Return);
			return l_Return;
		}

		#region Result Manipulation

		/// <summary>
		/// Gets an <code>CaseUDFAnswersCollection</code> that corresponds to the whole CaseUDFAnswers table.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <returns>
		/// A <code>CaseUDFAnswersCollection</code>
		/// </returns>
		public CaseUDFAnswersCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return this.GetAll(pCriteria, null, pSortExpression, null, null);
		}

		/// <summary>
		/// Gets an <code>CaseUDFAnswersCollection</code> that corresponds to the whole CaseUDFAnswers table.
		/// </summary>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <param name="pFirstResult">The p first result.</param>
		/// <param name="pMaxResult">The p max result.</param>
		/// <returns>
		/// A <code>CaseUDFAnswersCollection</code>
		/// </returns>
		public CaseUDFAnswersCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return this.GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Gets an <code>CaseUDFAnswersCollection</code> that corresponds to the whole CaseUDFAnswers table.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <param name="pFirstResult">The p first result.</param>
		/// <param name="pMaxResult">The p max result.</param>
		/// <returns>
		/// A <code>CaseUDFAnswersCollection</code>
		/// </returns>
		public CaseUDFAnswersCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Gets an <code>CaseUDFAnswersCollection</code> that corresponds to the whole CaseUDFAnswers table.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSQLExpression">The p SQL expression.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <param name="pFirstResult">The p first result.</param>
		/// <param name="pMaxResult">The p max result.</param>
		/// <returns>
		/// A <code>CaseUDFAnswersCollection</code>
		/// </returns>
		public CaseUDFAnswersCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// A null criteria means a fresh query over the whole table.
			if (pCriteria == null) pCriteria = this.GetBasicCriteria();

			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					pCriteria.Add(Expression.Sql(pSQLExpression));
				}

				// The filters are added on every call. Reusing one criteria object across calls
				// adds them repeatedly.
				foreach (ICriterion l_Criterion in this.Filters)
				{
					pCriteria.Add(l_Criterion);
				}

				if (!string.IsNullOrEmpty(pSortExpression))
				{
					this.ApplySorting(pCriteria, pSortExpression);
				}

				if (pFirstResult != null)
				{
					pCriteria.SetFirstResult(pFirstResult.Value);
				}
				else
				{
					// A null first result starts at row 0.
					pCriteria.SetFirstResult(0);
				}

				if (pMaxResult != null)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					// A null max result sets -1, meaning no row limit.
					pCriteria.SetMaxResults(-1);
				}
			}
			catch (Exception l_ex)
			{
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
			}

			return this.GetAll(pCriteria);
		}

		/// <summary>
		/// Applies the sorting to the specified criteria.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");
			if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

			NHibernate.Impl.CriteriaImpl l_CriteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
			// Walking the subcriteria needs the concrete criteria type, so other ICriteria
			// implementations are rejected.
			if (l_CriteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

			//Breaking apart the sort expression by commas
			string[] l_strSortingExpressions = pSortExpression.Split(',');

			// for each expression there can be only 2 things
			// 1) a "bare" named property i.e. NAME
			// 2) a property qualified by sub-properties i.e. Name.Address.Street
			for (int l_intPos = 0; l_intPos < l_strSortingExpressions.Length; l_intPos++)
			{
				//Remove ' DESC'
				string l_strOriginal = l_strSortingExpressions[l_intPos].Trim();
				// This is case-sensitive, so only an exact trailing " DESC" counts.
				bool l_bolIsDescending = l_strOriginal.EndsWith(" DESC");

				//Break apart parts based on the '.'
				string[] l_strSortingExpression = l_strOriginal.Split('.');
				string l_strName = l_strSortingExpression[l_strSortingExpression.Length - 1].Trim();
				if (l_bolIsDescending)
				{
					// This strips "DESC" after the trim. For example, "Udfname DESC" becomes
					// "Udfname".
					l_strName = l_strName.Substring(0, l_strName.Length - 5);
				}

				// An entry without a dot orders the root criteria.
				if (l_strSortingExpression.Length < 2)
				{
					//Not Qualified - AddOrder in the correct direction
					pCriteria.AddOrder(new Order(l_strName, !l_bolIsDescending));
				}
				else
				{
					//Qualified - More Work
					//First get the property in question
					string l_strPath = this.CnvPath(l_strSortingExpression);

					//Walk existing subCriteria to locate the property
					foreach (ICriteria l_subCriteria in l_CriteriaImpl.IterateSubcriteria())
					{
						// A qualified entry orders only a subcriteria whose alias equals the
						// joined path. When no alias matches, that entry adds no ordering.
						if (l_subCriteria.Alias == l_strPath)
						{
							// we found one, apply ordering
							l_subCriteria.AddOrder(new Order(l_strName, !l_bolIsDescending));
						}
					}
				}
			}
		}

		/// <summary>
		/// Cnvs the path.
		/// </summary>
		/// <param name="pPath">The p path.</param>
		/// <returns></returns>
		private string CnvPath(string[] pPath)
		{
			if (pPath == null) throw new ArgumentNullException("pPath");

			string l_strReturn = string.Empty;
			// All parts but the last are joined with dots. For example, ["A","B","C"] gives "A.B".
			for (int l_intPos = 0; l_intPos < pPath.Length - 1; l_intPos++)
			{
				if (l_intPos > 0) l_strReturn += ".";
				l_strReturn += pPath[l_intPos];
			}
			return l_strReturn;
		}

		#endregion

		#endregion

		#region CRUD Access

		#region Begin Transaction

		/// <summary>
		/// Reattach the specified instance to the current session (this is not done automatically because we did not open this session).
		/// </summary>
		/// <param name="pCaseUDFAnswers">The p caseudfanswers.</param>
		public void ReAttach(CaseUDFAnswers pCaseUDFAnswers)
		{
			if (pCaseUDFAnswers == null) throw new ArgumentNullException("pCaseUDFAnswers");

			try
			{
				// LockMode.None reattaches the instance without a version check or a database
				// lock.
				Session.Lock(pCaseUDFAnswers, LockMode.None);
			}
			catch (Exception l_ex)
			{
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
			}
		}

		#endregion

		#region Insert

		/// <summary>
		/// Persists the created state of a entity to the database.
		/// <code>
		/// CaseUDFAnswers.BindingElementList = "Hello"
		/// f.Insert(CaseUDFAnswers)
		/// </code>
		/// </summary>
		/// <param name="pCaseUDFAnswers">An instance of the Persistant Class.</param>
		public void Insert(CaseUDFAnswers pCaseUDFAnswers)
		{
			if (pCaseUDFAnswers == null) throw new ArgumentNullException("pCaseUDFAnswers");

			try
			{
				// Each write follows the same order: begin, change, commit, and on failure roll
				// back before rethrowing, then close whatever happens.
				this.BeginTransaction(false);

				Session.Save(pCaseUDFAnswers);

				this.Commit(false);
			}
			catch (Exception l_ex)
			{
				this.RollBack();
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}

		/// <summary>
		/// Persists a List of CaseUDFAnswers to db. Transaction Support is provided.
		/// <code>
		/// Dim l_CaseUDFAnswers as new List(Of CaseUDFAnswers)
		/// l_CaseUDFAnswers.CaseUDFAnswers.Add(CaseUDFAnswers)
		/// F.Insert(l_CaseUDFAnswers))
		/// </code>
		/// </summary>
		/// <param name="pListCaseUDFAnswers">List of Persistant Class type objects.</param>
		public void Insert(IEnumerable<CaseUDFAnswers> pListCaseUDFAnswers)
		{
			if (pListCaseUDFAnswers == null) throw new ArgumentNullException("pListCaseUDFAnswers");

			try
			{
				this.BeginTransaction(false);

				foreach (CaseUDFAnswers l_CaseUDFAnswers in pListCaseUDFAnswers)
				{
					// All saves share one transaction, so a failure on any element undoes the
					// earlier ones too.
					Session.Save(l_CaseUDFAnswers);
				}

				this.Commit(false);
			}
			catch (Exception l_ex)
			{
				this.RollBack();
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}

		#endregion

		#region Update

		/// <summary>
		/// This method will save changes made to a persistent object to the database. 
		/// <br/>
		/// Will Update the state using the session's snapshot cache, therfore there's no need to perform Fetch before hand.
		/// <code>
		/// CaseUDFAnswers.BindingElementList = "Hello"
		/// f.Save(CaseUDFAnswers)
		/// </code>
		/// </summary>
		/// <param name="pCaseUDFAnswers">An instance of the Persistant Class.</param>
		public void Save(CaseUDFAnswers pCaseUDFAnswers)
		{
			if (pCaseUDFAnswers == null) throw new ArgumentNullException("pCaseUDFAnswers");

			try
			{
				this.BeginTransaction(false);

				// Update attaches the given instance to the session and schedules an update for
				// it.
				Session.Update(pCaseUDFAnswers);

				this.Commit(false);
			}
			catch (Exception l_ex)
			{
				this.RollBack();
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}

		#endregion

		#region Delete

		/// <summary>
		/// Delete method. Removes a CaseUDFAnswers item from the database
		/// </summary>
		/// <param name="pCaseUDFAnswers">An instance of the Persistant Class.</param>
		public void Delete(CaseUDFAnswers pCaseUDFAnswers)
		{
			if (pCaseUDFAnswers == null) throw new ArgumentNullException("pCaseUDFAnswers");

			try
			{
				this.BeginTransaction(false);

				Session.Delete(pCaseUDFAnswers);

				this.Commit(false);
			}
			catch (Exception l_ex)
			{
				this.RollBack();
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}

		/// <summary>
		/// Delete method. Removes a List of CaseUDFAnswers items from the database. 
		/// All delete operations are performed inside a single transaction.
		/// </summary>
		/// <param name="pListCaseUDFAnswers">List of Persistant Class type objects.</param>
		public void Delete(IEnumerable<CaseUDFAnswers> pListCaseUDFAnswers)
		{
			if (pListCaseUDFAnswers == null) throw new ArgumentNullException("pListCaseUDFAnswers");

			try
			{
				this.BeginTransaction(false);

				foreach (CaseUDFAnswers l_CaseUDFAnswers in pListCaseUDFAnswers)
				{
					// All deletes share one transaction, so either the whole list is removed or
					// none is.
					Session.Delete(l_CaseUDFAnswers);
				}

				this.Commit(false);
			}
			catch (Exception l_ex)
			{
				this.RollBack();
				string l_strMessage = l_ex.Message;
				throw;
			}
			finally
			{
				this.CloseSession(false);
			}
		}

		/// <summary>
		/// Auto delete method. Grabs the object (by it's primary keys) from the database and removes it.
		/// </summary>
		public void Delete(string pCasecode, string pUdffile, string pUdfname)
		{
			// Fetch pads and checks the three parts. A missing row throws instead of doing
			// nothing.
			CaseUDFAnswers l_CaseUDFAnswers = this.Fetch(pCasecode, pUdffile, pUdfname);
			if (l_CaseUDFAnswers == null) throw new Exception("Object not found , could not delete");
			this.Delete(l_CaseUDFAnswers);
		}

		#endregion

		#endregion

		#region Utility Functions

		#region Dummy
		/// <summary>
		/// VS2005 It has a bug where the compile does not include methods that are not used internally (by ObjectDataSource for example), 
		/// it will give a runtime error if this files is compiled in release mode.
		/// <br/>
		/// This method gives a false internal reference, preventing it from being stripped away.
		/// </summary>
		/// <param name="pCaseUDFAnswers">The p caseudfanswers.</param>
		/// <returns></returns>
		public CaseUDFAnswers Dummy(CaseUDFAnswers pCaseUDFAnswers)
		{
			// Returns the argument unchanged. Only the null check has an effect.
			if (pCaseUDFAnswers == null) throw new ArgumentNullException("pCaseUDFAnswers");
			return pCaseUDFAnswers;
		}

		#endregion

		#endregion
	}
}
