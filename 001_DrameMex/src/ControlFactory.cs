using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// A Control is a User defined control such as staff number, fees type, country, etc.
	/// <code>
	/// ' Visual Basic example 
	/// Dim f As New ControlFactory()
	/// Dim t As Control = f.Fetch("some value")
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
	/// Dim f As New ControlFactory()
	/// Dim t As Control = f.Fetch("some value")
	/// <br/>
	/// ' Modify properties of 'MyTable2'
	/// t.BindingElementList("some value")
	/// <br/>
	/// f.Save(t)
	/// f.Commit()
	/// </code>
	/// </summary>
	[DataObject]
	public class ControlFactory
	{
		/// <summary>
		/// Holds the transaction opened by BeginTransaction. It is cleared after a commit, a
		/// rollback or a session close, so null means this container has nothing pending.
		/// </summary>
		private ITransaction _lastTransaction;

		/// <summary>
		/// The default scope means every write opens, commits and closes on its own. Any other
		/// scope leaves commit and close to the caller.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;

		/// <summary>
		/// These criteria are added to every query built by the five-argument GetAll, on top of
		/// whatever criteria the caller passes in.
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
			get { return this._filters; }
			// Replacing the list affects every later GetAll call on this container. Changing the
			// old list after it has been replaced has no effect here.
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
			// This is read fresh from SessionFactory on every access, so after CloseSession the
			// next access gets whatever session SessionFactory supplies then.
			get { return SessionFactory.GetSession(); }
		}

		#region Constructors

		/// <summary>
		/// Create a transaction container that can create it's own transaction and dispose of it (when asked to Commit or when it's Finalized)
		/// </summary>
		public ControlFactory()
		{
		}

		/// <summary>
		/// Create a transaction container with a specific scope for transaction handling
		/// </summary>
		/// <param name="pSessionScope">The session scope.</param>
		public ControlFactory(SessionScope pSessionScope)
		{
			// Any scope other than SessionFactory makes Insert, Save and Delete skip their own
			// commit and close, so the caller must call Commit and CloseSession(true).
			this._sessionScope = pSessionScope;
		}

		#endregion

		#region Destructors

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <code>ControlFactory</code> is reclaimed by garbage collection.
		/// </summary>
		~ControlFactory()
		{
			// Only non-default scopes can leave a transaction open between calls, so only they are
			// checked here.
			if (this._sessionScope != SessionScope.SessionFactory)
			{
				if (this._lastTransaction != null)
				{
					// This runs on the finalizer thread, not in the code that created this container,
					// so an active transaction is only traced.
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
			// In the default scope, or when forced, a new transaction is always started. Otherwise
			// an existing pending transaction is reused, so several writes share one transaction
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
			// If the transaction was already rolled back, returning here avoids a second rollback.
			// _lastTransaction is cleared in that case too.
			if (this._lastTransaction.WasRolledBack) { this._lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			this._lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			// With pForce false, a non-default scope commits nothing here, and the transaction
			// stays pending for the public Commit.
			if (this._sessionScope == SessionScope.SessionFactory || pForce)
			{
				try
				{
					SessionFactory.CommitTransaction();
				}
				finally
				{
					// The field is cleared even if the commit throws. The RollBack in the caller's
					// catch then sees null and does nothing.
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
			// Insert, Save and Delete call this with false, so a non-default scope keeps its
			// session open across them.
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
		/// <param name="pName">name [<c>System.String</c>] type <c>nvarchar(40)</c></param>
		public Control Fetch(string pName)
		{
			Control l_Control;
			ICriteria l_Criteria;

			// The key is checked before padding, because padding would turn an empty string into
			// 40 spaces.
			if (string.IsNullOrEmpty(pName)) 
				throw new ArgumentException("Argument Name:pName. Primary Key Column must have a value (different from null or empty)");

			//pad the string argument to match the column length
			pName = pName.PadRight(40, ' ');

			l_Control = null;

			try
			{
				l_Criteria = this.GetBasicCriteria();

				l_Criteria.Add(Expression.Eq("Name", pName));

				// UniqueResult returns null when no row matches. More than one match is not
				// expected, because Name is the key.
				l_Control = l_Criteria.UniqueResult<Control>();
				if (l_Control == null)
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
			return l_Control;
		}

		/// <summary>
		/// Fetches data for the specified key(s). If there's no data for the specified key, a null is returned.
		/// </summary>
		/// <param name="pName">name <c>System.String</c> type <c>nvarchar(40)</c></param>
		public Control Get(string pName)
		{
			Control l_Control;

			// The key is checked and padded exactly as in Fetch, so both methods look up the same
			// 40-character value.
			if (string.IsNullOrEmpty(pName)) 
				throw new ArgumentException("Argument Name:pName. Primary Key Column must have a value (different from null or empty)");

			//pad the string argument to match the column length
			pName = pName.PadRight(40, ' ');

			l_Control = null;

			try
			{
				// This looks up by identifier through the session rather than by building a query
				// as Fetch does.
				l_Control = Session.Get(typeof(Control), pName) as Control;
				if (l_Control == null)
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
			return l_Control;
		}

		#endregion

		#region Counting

		/// <summary>
		/// Gets the count for all the Control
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
		/// Gets the count for all the Control by Criteria
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <returns></returns>
		public int Count(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			// The same criteria object is switched to a row count and then switched back.
			pCriteria.SetProjection(Projections.RowCount());
			int l_Count = pCriteria.UniqueResult<int>();
			// Clearing the projection lets a caller reuse pCriteria afterwards to list entities
			// rather than counts.
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);

			return l_Count;
		}

		#endregion

		#region Read Methods - Fetch one instance or an ControlCollection - memory only instances

		/// <summary>
		/// Gets an <code>ControlCollection</code> that corresponds to the whole Control table.
		/// </summary>
		/// <returns>A <code>ControlCollection</code></returns>
		public ControlCollection GetAll()
		{
			return this.GetAll(this.GetBasicCriteria(), null, null, null, null);
		}

		/// <summary>
		/// Gets the basic criteria.
		/// </summary>
		/// <returns></returns>
		public ICriteria GetBasicCriteria()
		{
			// The alias "Control" is what a raw SQL fragment or a filter can use to refer to this
			// root.
			ICriteria l_Criteria = Session.CreateCriteria(typeof(Control), "Control");
			if (l_Criteria == null) throw new Exception("Failed to create criteria for Control");
			return l_Criteria;
		}

		/// <summary>
		/// Gets the collection of <code>Control</code>.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <returns>A <code>ControlCollection</code></returns>
		public ControlCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null) throw new ArgumentNullException("pCriteria");

			ControlCollection l_Return = new ControlCollection(this);
			// The results are listed straight into a collection that keeps a reference to this
			// factory.
			pCriteria.List(l_Return);
			return l_Return;
		}

		#region Result Manipulation

		/// <summary>
		/// Gets an <code>ControlCollection</code> that corresponds to the whole Control table.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <returns>
		/// A <code>ControlCollection</code>
		/// </returns>
		public ControlCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return this.GetAll(pCriteria, null, pSortExpression, null, null);
		}

		/// <summary>
		/// Gets an <code>ControlCollection</code> that corresponds to the whole Control table.
		/// </summary>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <param name="pFirstResult">The p first result.</param>
		/// <param name="pMaxResult">The p max result.</param>
		/// <returns>
		/// A <code>ControlCollection</code>
		/// </returns>
		public ControlCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return this.GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Gets an <code>ControlCollection</code> that corresponds to the whole Control table.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <param name="pFirstResult">The p first result.</param>
		/// <param name="pMaxResult">The p max result.</param>
		/// <returns>
		/// A <code>ControlCollection</code>
		/// </returns>
		public ControlCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Gets an <code>ControlCollection</code> that corresponds to the whole Control table.
		/// </summary>
		/// <param name="pCriteria">The p criteria.</param>
		/// <param name="pSQLExpression">The p SQL expression.</param>
		/// <param name="pSortExpression">The p sort expression.</param>
		/// <param name="pFirstResult">The p first result.</param>
		/// <param name="pMaxResult">The p max result.</param>
		/// <returns>
		/// A <code>ControlCollection</code>
		/// </returns>
		public ControlCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// A null criteria means a fresh query over the whole table.
			if (pCriteria == null) pCriteria = this.GetBasicCriteria();

			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					pCriteria.Add(Expression.Sql(pSQLExpression));
				}

				// The filters are added on each call. Passing the same criteria object twice adds
				// them twice.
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
					// A null first result means start at row 0.
					pCriteria.SetFirstResult(0);
				}

				if (pMaxResult != null)
				{
					pCriteria.SetMaxResults(pMaxResult.Value);
				}
				else
				{
					// A null max result sets -1, which means no row limit.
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
			// Walking the subcriteria needs the concrete criteria type, so any other ICriteria
			// implementation is rejected.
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
				// The entry has to end in exactly " DESC" in upper case.
				bool l_bolIsDescending = l_strOriginal.EndsWith(" DESC");

				//Break apart parts based on the '.'
				string[] l_strSortingExpression = l_strOriginal.Split('.');
				string l_strName = l_strSortingExpression[l_strSortingExpression.Length - 1].Trim();
				if (l_bolIsDescending)
				{
					// This removes the five characters of "DESC" after the trim. For example,
					// "Street DESC" becomes "Street".
					l_strName = l_strName.Substring(0, l_strName.Length - 5);
				}

				// An entry with no dot orders the root. Ascending is true unless the entry is
				// descending.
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
						// A qualified entry is ordered only on a subcriteria whose alias equals
						// the path. For example, "Name.Address.Street" needs the alias
						// "Name.Address". With no such alias, no ordering is added.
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
			// Every part except the last is joined with dots. For example,
			// ["Name","Address","Street"] gives "Name.Address".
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
		/// <param name="pControl">The p control.</param>
		public void ReAttach(Control pControl)
		{
			if (pControl == null) throw new ArgumentNullException("pControl");

			try
			{
				// LockMode.None attaches the object to the current session without a version check
				// or a database lock.
				Session.Lock(pControl, LockMode.None);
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
		/// Control.BindingElementList = "Hello"
		/// f.Insert(Control)
		/// </code>
		/// </summary>
		/// <param name="pControl">An instance of the Persistant Class.</param>
		public void Insert(Control pControl)
		{
			if (pControl == null) throw new ArgumentNullException("pControl");

			try
			{
				// Each write follows the same order: begin, change, commit, and on failure roll
				// back before rethrowing, then close the session whatever happens.
				this.BeginTransaction(false);

				Session.Save(pControl);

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
		/// Persists a List of Controls to db. Transaction Support is provided.
		/// <code>
		/// Dim l_Control as new List(Of Control)
		/// l_Control.Control.Add(Control)
		/// F.Insert(l_Control))
		/// </code>
		/// </summary>
		/// <param name="pListControl">List of Persistant Class type objects.</param>
		public void Insert(IEnumerable<Control> pListControl)
		{
			if (pListControl == null) throw new ArgumentNullException("pListControl");

			try
			{
				this.BeginTransaction(false);

				foreach (Control l_Control in pListControl)
				{
					// Every element goes through one transaction, so a failure on any element
					// rolls back all the saves made before it.
					Session.Save(l_Control);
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
		/// Control.BindingElementList = "Hello"
		/// f.Save(Control)
		/// </code>
		/// </summary>
		/// <param name="pControl">An instance of the Persistant Class.</param>
		public void Save(Control pControl)
		{
			if (pControl == null) throw new ArgumentNullException("pControl");

			try
			{
				this.BeginTransaction(false);

				// Update attaches the given instance and issues an update for it.
				Session.Update(pControl);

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
		/// Delete method. Removes a Control item from the database
		/// </summary>
		/// <param name="pControl">An instance of the Persistant Class.</param>
		public void Delete(Control pControl)
		{
			if (pControl == null) throw new ArgumentNullException("pControl");

			try
			{
				this.BeginTransaction(false);

				Session.Delete(pControl);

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
		/// Delete method. Removes a List of Control items from the database. 
		/// All delete operations are performed inside a single transaction.
		/// </summary>
		/// <param name="pListControl">List of Persistant Class type objects.</param>
		public void Delete(IEnumerable<Control> pListControl)
		{
			if (pListControl == null) throw new ArgumentNullException("pListControl");

			try
			{
				this.BeginTransaction(false);

				foreach (Control l_Control in pListControl)
				{
					// All deletes share one transaction, so either the whole list is removed or
					// none of it is.
					Session.Delete(l_Control);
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
		public void Delete(string pName)
		{
			// This looks up the row with the padded key. A missing row throws instead of silently
			// doing nothing.
			Control l_Control = this.Fetch(pName);
			if (l_Control == null) throw new Exception("Object not found , could not delete");
			this.Delete(l_Control);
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
		/// <param name="pControl">The p control.</param>
		/// <returns></returns>
		public Control Dummy(Control pControl)
		{
			// Hands the argument back unchanged. Only the null check has any effect.
			if (pControl == null) throw new ArgumentNullException("pControl");
			return pControl;
		}

		#endregion

		#endregion
	}
}
