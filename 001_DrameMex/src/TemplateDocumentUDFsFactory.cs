using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// Factory to handle all data access and conversions for TemplateDocumentUDFs.
	/// </summary>
	[DataObject]
	public class TemplateDocumentUDFsFactory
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
		/// later queries until it is removed.
		/// </summary>
		private System.Collections.Generic.List<ICriterion> _filters = new System.Collections.Generic.List<ICriterion>();

		#endregion

		#region public properties

		public System.Collections.Generic.List<ICriterion> Filters
		{
			get { return _filters; }
			// Reassigning the same list is a no-op; a different list replaces the filters
			// wholesale rather than merging with them.
			set { if (_filters != value) { _filters = value; } }
		}

		public ISession Session
		{
			// Returns whatever session SessionFactory hands out, so repeated reads go through the
			// same session only as far as SessionFactory keeps one.
			get { return SessionFactory.GetSession(); }
		}
				
		#endregion

		#region constructors...

		public TemplateDocumentUDFsFactory()
		{

		}

		public TemplateDocumentUDFsFactory(SessionScope pSessionScope)
		{
			_sessionScope = pSessionScope;
		}

		/// <summary>
		/// A finalizer runs on the collector's thread at an unknown time, so a transaction left open
		/// is reported through tracing rather than thrown.
		/// </summary>
		~TemplateDocumentUDFsFactory()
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
			// In SessionFactory scope every write starts a fresh transaction; in any other scope
			// the first write starts one and later writes reuse it until Commit, RollBack or
			// CloseSession clears it.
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

			// A transaction that already rolled back is cleared, so a later BeginTransaction(false)
			// in a caller-owned scope starts a new one.
			if (_lastTransaction.WasRolledBack)
				{ _lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}

		private void Commit(bool pForce)
		{
			// Outside SessionFactory scope per-call commits are skipped, so Insert, Save and
			// Delete only stage work until the caller calls Commit().
			if (_sessionScope != SessionScope.SessionFactory && pForce == false)
				return;

			try
			{
				SessionFactory.CommitTransaction();
			}
			finally
			{
				// Cleared even when the commit throws, so the next write begins a new transaction
				// instead of reusing a failed one.
				_lastTransaction = null;
			}
		}

		/// <summary>
		/// Method to commit the current transaction to the database. This is useful for
		/// operations which are normal bulk operations. (e.g. update land numbers for all employees)
		/// </summary>
		public void Commit()
		{
			// Forces the commit in any scope; this is how a caller-owned scope ends its batch.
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
			// Closes in SessionFactory scope always, otherwise only when forced, so a caller-owned
			// session survives across writes.
			if (!(_sessionScope != SessionScope.SessionFactory && pForce == false))
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

		#endregion

		#region Get, Fetch, GetByParent...

		/// <summary>
		/// This method uses Hibernate criteria to get any TemplateDocumentUDFs
		/// Use: TemplateDocumentUDFs udfs = new TemplateDocumentUDFsFactory().Fetch(pUdfcode, pDocument);
		/// </summary>
		/// <param name="pUdfcode">column 'UDFCODE' type varchar length:30 (Primary Key)</param>
		/// <param name="pDocument">column 'DOCUMENT' type varchar length:10 (Primary Key)</param>
		/// <returns>A TemplateDocumentUDFs object (or dereived object), if not found returns
		/// null</returns>
		public TemplateDocumentUDFs Fetch(string pUdfcode, string pDocument)
		{
System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(pUdfcode),"Primary Key Value cannot be null");
			if (string.IsNullOrEmpty(pUdfcode))
				throw new System.ArgumentException("Argument Name:pUdfcode. Primary Key Column must have a value (different from null or empty)");

			// Keys are compared against fixed-width space-padded columns, so "AB" becomes "AB"
			// plus 28 spaces before matching; longer values are passed through untouched.
			pUdfcode = pUdfcode.PadRight(30, ' ');//enforce size for 'UDFCODE'

			if (string.IsNullOrEmpty(pDocument))
				throw new System.ArgumentException("Argument Name:pDocument. Primary Key Column must have a value (different from null or empty)");

			pDocument = pDocument.PadRight(10, ' ');//enforce size for 'DOCUMENT'

			TemplateDocumentUDFs udfs = null;

			try
			{
				ICriteria criteria = GetBasicCriteria();
				criteria.Add(Expression.Eq("Udfcode",pUdfcode));
				criteria.Add(Expression.Eq("Document",pDocument));

				// UniqueResult throws if more than one row matches, and yields null when none
				// does.
				udfs = criteria.UniqueResult() as TemplateDocumentUDFs;

				if (udfs == null)
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				string msg = ex.Message;
				// Rethrows with the original stack trace; the message is only captured for
				// inspection while debugging.
				throw;
			}
			finally
			{

			}

			return udfs;
		}
	
		/// <summary>
		/// This method uses Hibernate criteria to get TemplateDocumentUDFs matching the criteria passed.
		/// Use: TemplateDocumentUDFsCollection udfss = new TemplateDocumentUDFsFactory().GetByKeyDocument(pDocument, pUdfcode);
		/// </summary>
		/// <param name="pUdfcode">column 'UDFCODE' type varchar length:30</param>
		/// <param name="pDocument">column 'DOCUMENT' type varchar length:10</param>
		/// <returns>TemplateDocumentUDFsCollection</returns>
		public TemplateDocumentUDFsCollection GetByKeyDocument(string pDocument, string pUdfcode)
		{
			// No null checks here: a null pDocument or pUdfcode throws NullReferenceException from
			// PadRight, and an empty one is padded to all spaces.
			ICriteria criteria = GetBasicCriteria();
			
			pDocument = pDocument.PadRight(10, ' ');//enforce size for 'DOCUMENT'
		
			// Matches on the mapped "Document" and "Udfcode", as Fetch does.
			criteria.Add(Expression.Eq("Document",pDocument));
			
		
			pUdfcode = pUdfcode.PadRight(30, ' ');//enforce size for 'UDFCODE'
		
			criteria.Add(Expression.Eq("Udfcode",pUdfcode));
			
			return GetAll(criteria);
		}	
		
			/// <summary>
		/// This method uses Hibernate criteria to get TemplateDocumentUDFs matching the criteria passed.
		/// Use: TemplateDocumentUDFsCollection udfss = new TemplateDocumentUDFsFactory().GetByUDD_KEYDOCUMENT(pDocument, pUdfcode);
		/// </summary>
		/// <param name="pUdfcode">column 'UDFCODE' type varchar length:30</param>
		/// <param name="pDocument">column 'DOCUMENT' type varchar length:10</param>
		/// <returns>TemplateDocumentUDFsCollection</returns>
		public TemplateDocumentUDFsCollection GetByUDD_KEYDOCUMENT(string pDocument, string pUdfcode)
		{
			ICriteria criteria = GetBasicCriteria();
			
			pDocument = pDocument.PadRight(10, ' ');//enforce size for 'DOCUMENT'
		
			criteria.Add(Expression.Eq("Document",pDocument));
			
		
			pUdfcode = pUdfcode.PadRight(30, ' ');//enforce size for 'UDFCODE'
		
			criteria.Add(Expression.Eq("Udfcode",pUdfcode));
			
			return GetAll(criteria);
		}	
		

		/// <summary>
		/// This method gets a TemplateDocumentUDFs (or derived object) by a virtual key.
		/// Use: new TemplateDocumentUDFsFactory().FetchVirtual(pUdfcode + "^" + pDocument);
		/// </summary>
		/// <param name="pVirtualKey">the selected virtual key</param>
		/// <returns>Base class TemplateDocumentUDFs object if exists</returns>
		public TemplateDocumentUDFs FetchVirtual(string pVirtualKey)
		{
			if (string.IsNullOrEmpty(pVirtualKey))
				throw new System.ArgumentNullException("pVirtualKey");

			// Key layout is udfcode^document; a value containing a further '^' yields more than
			// two parts and is rejected.
			string[] keys = pVirtualKey.Split('^');

			if (keys.Length != 2)
				throw new System.Exception("The virtual key format does not match the number of expected key values");

			// Each part still goes through Fetch, so an empty part such as in "^X" raises
			// ArgumentException there.
			string pUdfcode = keys[0];
			string pDocument = keys[1];
			return Fetch(pUdfcode, pDocument);
		}

		/// <summary>
		/// Returns the number of TemplateDocumentUDFs in the DB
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

			// Temporarily turns the caller's criteria into a row-count query; the projection is
			// cleared afterwards so the same criteria can be listed again.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			// Any filters or paging already on the criteria apply to the count as well.
			int cnt = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return cnt;
		}


		/// <summary>
		/// This method gets all TemplateDocumentUDFs objects.
		/// </summary>
		/// <returns>TemplateDocumentUDFsCollection of TemplateDocumentUDFs objects</returns>
		public TemplateDocumentUDFsCollection GetAll()
		{
			return GetAll(GetBasicCriteria(),null,null,null,null);
		}
		
		
		public ICriteria GetBasicCriteria()
		{
			// The alias equals the entity name, so SQL or sort expressions can refer to the root
			// as TemplateDocumentUDFs.
			ICriteria criteria = Session.CreateCriteria(typeof(TemplateDocumentUDFs),"TemplateDocumentUDFs");
			if (criteria == null)
				throw new System.Exception("Failed to create criteria for TemplateDocumentUDFs");

			return criteria;

		}

		/// <summary>
		/// Returns a collection of TemplateDocumentUDFs by the specified Hibernate Criteria. Calling this method directly allows full
		/// customization of all criteria to be used to get TemplateDocumentUDFs.
		/// Use: TemplateDocumentUDFsCollection udfss = new TemplateDocumentUDFsFactory().GetAll(criteria);
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <returns>a TemplateDocumentUDFsCollection of TemplateDocumentUDFs</returns>
		public TemplateDocumentUDFsCollection GetAll(ICriteria pCriteria)
		{
			if (pCriteria == null)
				throw new System.ArgumentNullException("pCriteria");

			// The collection keeps a reference to this factory, and List fills it in place.
			TemplateDocumentUDFsCollection coll = new TemplateDocumentUDFsCollection(this);
			pCriteria.List(coll);
			return coll;
		}

		/// <summary>
		/// Returns a collection of TemplateDocumentUDFs by the specified Hibernate Criteria. Calling this method directly allows full
		/// customization of all criteria to be used to get TemplateDocumentUDFs.
		/// Use: TemplateDocumentUDFsCollection udfss = new TemplateDocumentUDFsFactory().GetAll(criteria, sortExpression);
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <returns>TemplateDocumentUDFsCollection of TemplateDocumentUDFs</returns>
		public TemplateDocumentUDFsCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria,null,pSortExpression,null, null);
		}

		/// <summary>
		/// This method is used to get all paged TemplateDocumentUDFs
		/// </summary>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <param name="pFirstResult">first result to return</param>
		/// <param name="pMaxResult">max results to return</param>
		/// <returns>TemplateDocumentUDFsCollection of TemplateDocumentUDFs</returns>
		public TemplateDocumentUDFsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// This method is used to get all paged TemplateDocumentUDFs by criteria in specified sort order
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <param name="pFirstResult">first result to return</param>
		/// <param name="pMaxResult">max results to return</param>
		/// <returns>TemplateDocumentUDFsCollection of TemplateDocumentUDFs</returns>
		public TemplateDocumentUDFsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
		}

		/// <summary>
		/// Returns a collection of TemplateDocumentUDFs by the specified Hibernate Criteria. Calling this method directly allows full
		/// customization of all criteria to be used to get TemplateDocumentUDFs.
		/// </summary>
		/// <param name="pCriteria">Active nhibernate criteria</param>
		/// <param name="pSQLExpression">SQL Expression for filter</param>
		/// <param name="pSortExpression">Nhibernate sort expression (c# string)</param>
		/// <param name="pFirstResult">first result to return</param>
		/// <param name="pMaxResult">max results to return</param>
		/// <returns>TemplateDocumentUDFsCollection of TemplateDocumentUDFs</returns>
		public TemplateDocumentUDFsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// A null criteria means a fresh unfiltered query over all records.
			if (pCriteria == null)
				pCriteria = GetBasicCriteria();

			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression))
				{
					// Raw SQL is added verbatim to the WHERE clause with no parameterisation.
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}

				// Filters are added to the caller's criteria object itself, so reusing the same
				// criteria in another call adds them again.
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

			// Needs the concrete CriteriaImpl because only it exposes IterateSubcriteria for
			// dotted sort paths.
			NHibernate.Impl.CriteriaImpl criteria = pCriteria as NHibernate.Impl.CriteriaImpl;
			if (criteria == null)
				throw new System.Exception("ApplySorting can only work with CriteriaImpl");

			// Expression form is "Prop[ DESC],Alias.Prop[ DESC]"; e.g. "Code DESC, Child.Name"
			// sorts Code descending, then Name ascending on the subcriteria aliased Child.
			string[] colsDirs = pSortExpression.Split(',');
			for (int colDirIndex = 0; colDirIndex < colsDirs.Length; colDirIndex++)
			{
				string colDir = colsDirs[colDirIndex].Trim();
				// Only an upper-case " DESC" with one space is recognised.
				bool descSort = colDir.EndsWith(" DESC");
				string[] path = colDir.Split('.');
				string propertyName = path[path.Length - 1].Trim();
				if (descSort)
				{
					// Strips the five characters of " DESC"; the trim above already dropped
					// leading spaces.
					propertyName = propertyName.Substring(0, propertyName.Length - 5);
				}

				if (path.Length < 2)
				{
					pCriteria.AddOrder(new Order(propertyName, !descSort));
				}
				else
				{
					// Every segment but the last forms the alias, e.g. "A.B.Name" gives "A.B".
					string subCriteriaName = CnvPath(path);
					foreach (ICriteria subCriteria in criteria.IterateSubcriteria())
					{
						// A path with no matching subcriteria alias adds no order and raises no
						// error.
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
			// Leaves out the last element, which is the property name.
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
		/// <param name="pTemplateDocumentUDFs"></param>
		public void ReAttach(TemplateDocumentUDFs pTemplateDocumentUDFs)
		{
			if (pTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pTemplateDocumentUDFs");

			try
			{
				// LockMode.None reassociates a detached object with the session without a database
				// lock or version check.
				Session.Lock(pTemplateDocumentUDFs, NHibernate.LockMode.None);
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
		/// Persists a new TemplateDocumentUDFs to the database.
		/// </summary>
		/// <param name="pTemplateDocumentUDFs">The TemplateDocumentUDFs to persist.</param>
		public void Insert(TemplateDocumentUDFs pTemplateDocumentUDFs)
		{
			if (pTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pTemplateDocumentUDFs");



			try
			{
				// In caller-owned scope this reuses the open transaction, so this insert joins the
				// caller's batch.
				BeginTransaction(false);
				
				Session.Save(pTemplateDocumentUDFs);

				Commit(false);
			}
			catch (Exception ex)
			{
				// Rolls back the caller's shared transaction too, undoing earlier uncommitted
				// writes in that scope.
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				// In SessionFactory scope this runs after every call, success or failure, so
				// entities saved here end up detached.
				CloseSession(false);
			}
		}

		/// <summary>
		/// This method inserts a collection of TemplateDocumentUDFss - it uses a transaction to insert the collection all together
		/// </summary>
		/// <param name="pListTemplateDocumentUDFs">A collection of TemplateDocumentUDFss to insert</param>
		public void Insert(System.Collections.Generic.IEnumerable<TemplateDocumentUDFs> pListTemplateDocumentUDFs)
		{
			if (pListTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pListTemplateDocumentUDFs");

			try
			{
				// One transaction covers the whole list: a failure on any item rolls back all of
				// them; an empty list commits nothing.
				BeginTransaction(false);
				
				// insert records
				foreach(TemplateDocumentUDFs udfs in pListTemplateDocumentUDFs)
				{
					Session.Save(udfs);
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
		/// Update a persistent TemplateDocumentUDFs to the database.
		/// </summary>
		/// <param name="pTemplateDocumentUDFs">The TemplateDocumentUDFs to update.</param>
		public void Save(TemplateDocumentUDFs pTemplateDocumentUDFs)
		{
			if (pTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pTemplateDocumentUDFs");

			try
			{
				BeginTransaction(false);

				// Update expects an already persisted row; nothing here checks that it exists.
				Session.Update(pTemplateDocumentUDFs);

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
		/// Delete a persistent TemplateDocumentUDFs from the database.
		/// </summary>
		/// <param name="pTemplateDocumentUDFs">The TemplateDocumentUDFs to delete.</param>
		public void Delete(TemplateDocumentUDFs pTemplateDocumentUDFs)
		{
			if (pTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pTemplateDocumentUDFs");

			try
			{
				BeginTransaction(false);

				Session.Delete(pTemplateDocumentUDFs);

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
		/// This method deletes a collection of TemplateDocumentUDFss - it uses a transaction to delete the collection all together
		/// </summary>
		/// <param name="pListTemplateDocumentUDFs">A collection of TemplateDocumentUDFss to delete</param>
		public void Delete(System.Collections.Generic.IEnumerable<TemplateDocumentUDFs> pListTemplateDocumentUDFs)
		{
			if (pListTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pListTemplateDocumentUDFs");

			try
			{
				BeginTransaction(false);
				
				// Each item must be persistent or detached with its key set; the first failure
				// rolls back all deletions.
				foreach (TemplateDocumentUDFs udfs in pListTemplateDocumentUDFs)
				{
					Session.Delete(udfs);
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
		/// This method is used to delete specific TemplateDocumentUDFs by a known definite key
		/// </summary>
		/// <param name="pUdfcode">Value for property 'Udfcode'</param>
		/// <param name="pDocument">Value for property 'Document'</param>
		public void Delete(string pUdfcode, string pDocument)
		{
			// Fetch validates and pads the key, so empty arguments raise ArgumentException before
			// any deletion.
			TemplateDocumentUDFs udfs = Fetch(pUdfcode, pDocument);
			if (udfs == null)
				throw new System.Exception("Object not found , could not delete");

			Delete(udfs);
		}

		/// <summary>
		/// Return a dummy object. Can be used if you want to Add a new TemplateDocumentUDFs, or if you wish
		/// to expose public properties and bind them directly in a form input control (like a combobox/listbox..)
		/// </summary>
		/// <returns>The TemplateDocumentUDFs passed in.</returns>
		public TemplateDocumentUDFs Dummy(TemplateDocumentUDFs pTemplateDocumentUDFs)
		{
			if (pTemplateDocumentUDFs == null)
				throw new ArgumentNullException("pTemplateDocumentUDFs");

			// Returns the same instance; nothing is created or persisted.
			return pTemplateDocumentUDFs;
		}
		#endregion
	}
}
