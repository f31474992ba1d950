using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Data.Sql;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Hql;
using NHibernate.Cfg;
using NHibernate.Connection;
using NHibernate.Dialect;
using NHibernate.Impl;
using NHibernate.Mapping;
using NHibernate.Persister.Collection;
using NHibernate.Persister.Entity;
using NHibernate.Tool.hbm2ddl;
using NHibernate.Type;

namespace DrameMex
{
		/// <summary>
		/// Factory class for loading WebAssociatesFields objects.
		/// </summary>
		[System.ComponentModel.DataObject]
		public class WebAssociatesFieldsFactory
		{
						
			#region Private Members

			/// <summary>
			/// Decides how the transaction helpers behave. With SessionScope.SessionFactory every
			/// Insert, Save and Delete commits and closes on its own. With any other scope those
			/// calls share one transaction, and the caller must end it through Commit() and
			/// CloseSession(true).
			/// </summary>
			private SessionScope _sessionScope = SessionScope.SessionFactory;

			/// <summary>
			/// Holds the transaction opened by this instance. It is cleared on commit, rollback or
			/// close so the next write opens a new one.
			/// </summary>
			private ITransaction _lastTransaction;

			/// <summary>
			/// These criteria are added to every query built by the five-argument GetAll, on top of
			/// any criteria the caller passes in.
			/// </summary>
			private List<ICriterion> _filters = new List<ICriterion>();
			
			#endregion
			
			#region Constructors
			public WebAssociatesFieldsFactory() { }
			
			public WebAssociatesFieldsFactory(SessionScope pSessionScope)
			{
				_sessionScope = pSessionScope;
			}
						
			#endregion
			
			#region Destructor
			/// <summary>
			/// Factory's destructor.
			/// </summary>
			/// <remarks>
			/// If a transaction is still active at time of finalization by GC, a trace message is written to signify a programming error.
			/// </remarks>
			~WebAssociatesFieldsFactory()
			{
				// If we are not under a SessionFactory umbrella then verify no transactions was opened by this instance that somehow
				// wes not committed/rolled-back.

				if(_sessionScope != SessionScope.SessionFactory)
					if(_lastTransaction != null)
						if(_lastTransaction.IsActive)
							System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
						else
							_lastTransaction = null;
			}
			#endregion
			
			#region Transaction Management		
			/// <summary>
			/// Session management - Start of a transaction.
			/// </summary>
			private void BeginTransaction(bool pForce)
			{
				// A new transaction starts when the scope is SessionFactory, when pForce is set,
				// or when none is held. So under any other scope, non-forced calls reuse the
				// transaction already open and writes pile up in it.
				if(!(_sessionScope!=SessionScope.SessionFactory && !pForce) || _lastTransaction==null)
					_lastTransaction = SessionFactory.BeginTransaction();
			}
			
			/// Session management - Start of a transaction.
			/// </summary>
			private void BeginTransaction()
			{
				BeginTransaction(true);
			}

			/// <summary>
			/// Session management - RollBack.
			/// </summary>
			private void RollBack()
			{
				// Does nothing when no transaction is held or it was already rolled back. This
				// lets every catch block call it without checking first.
				if(_lastTransaction==null)
					return;

				if(_lastTransaction.WasRolledBack)
					{ _lastTransaction = null; return; }

				SessionFactory.RollBackTransaction();
				_lastTransaction=null;
			}
			
			/// <summary>
			/// Session management - Commit.
			/// </summary>
			private void Commit(bool pForce)
			{
				// A non-forced commit under any scope other than SessionFactory does nothing. The
				// shared transaction stays open until the caller commits with force.
				if(!(_sessionScope!=SessionScope.SessionFactory && !pForce))
				{
					try
					{
						SessionFactory.CommitTransaction();
					}
					finally
					{
						// Cleared even when the commit throws, so a failed transaction is never
						// reused by a later BeginTransaction.
						_lastTransaction = null;
					}
				}
			}
			
			/// <summary>Commits the current transaction.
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
				// Same rule as Commit: a non-forced close only takes effect under the
				// SessionFactory scope.
				if(!(_sessionScope!=SessionScope.SessionFactory && !pForce))
				{
					SessionFactory.CloseSession();
					_lastTransaction = null;
				}
			}
			
			#endregion

			/// <summary>
			/// Current session. 
			/// </summary>
			public ISession Session
			{
				get
				{
					// Each access asks SessionFactory for the session, so every call made here
					// uses whatever session is current at that moment.
					return SessionFactory.GetSession();
				}
			}

			/// <summary>
			/// List of Filters to respect when getting a collection of the requested objects. 
			/// </summary>
			public List<ICriterion> Filters
			{
				get
				{
					return _filters;
				}
				set
				{
					if(_filters != value)
						_filters = value;
				}
			}

			#region Fetch

			/// <summary>
			/// WebAssociatesFields object Fetch operation [pWebAssociateFieldID]. 
			/// Null is the fetched object was not found. 
			/// </summary>
			public WebAssociatesFields Fetch(int pWebAssociateFieldID) 
			{
				WebAssociatesFields lObject = null;
			
				try
				{	
					// Goes through criteria rather than Session.Get, so it runs a query instead of
					// returning an instance the session may already hold. UniqueResult throws if
					// more than one row matches.
					ICriteria criteria = GetBasicCriteria();
					
					criteria.Add
					(
						Expression.Eq("WebAssociateFieldID", pWebAssociateFieldID)
					);
					
					lObject = (WebAssociatesFields) criteria.UniqueResult();
					
					if(lObject == null)
						return null;		
				}
				catch(Exception ex)
				{
					string error = ex.Message;
					throw;
				}
				finally
				{
				}
				
				return lObject;
			}

			/// <summary>
			/// WebAssociatesFields object Get operation[pWebAssociateFieldID]. 
			/// Null is the fetched object was not found. 
			/// object associated to the current session 
			/// </summary>
			public WebAssociatesFields Get(int pWebAssociateFieldID) 
			{
				WebAssociatesFields lObject = null;
			
				try
				{	
					// Session.Get returns the instance already loaded in the session if there is
					// one, and null when the id does not exist.
					lObject = Session.Get(typeof(WebAssociatesFields),pWebAssociateFieldID) as WebAssociatesFields;
					
					if(lObject == null)
						return null;	
				}
				catch(Exception ex)
				{
					string error = ex.Message;
					throw;
				}
				finally
				{
				}
				
				return lObject;
			}
			
			#endregion

			#region GetAll / Count

			public int Count()
			{
				ICriteria lCriteria = GetBasicCriteria();
				foreach (ICriterion lFilter in Filters)
					lCriteria.Add(lFilter);
				return Count(lCriteria);
			}
			
			public int Count(ICriteria pCriteria)
			{
				if(pCriteria == null)
					throw new ArgumentNullException("pCriteria");

				// The row-count projection is removed again afterwards, so the same criteria can
				// still be used to list entities.
				pCriteria.SetProjection(Projections.RowCount());
				
				int count = pCriteria.UniqueResult<int>();

				pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
				
				return count;
			}

			/// <summary>
			/// WebAssociatesFields object GetAll operation[]. 
			/// Empty collection if no records found. 
			/// </summary>
			public WebAssociatesFieldsCollection GetAll() 
			{
				WebAssociatesFieldsCollection lListOfObjects;
				
				lListOfObjects = GetAll(GetBasicCriteria(),null,null,null,null);
				
				return lListOfObjects;
			}

			public ICriteria GetBasicCriteria()
			{
				ICriteria criteria = Session.CreateCriteria(typeof(WebAssociatesFields),"WebAssociatesFields");
				
				if(criteria == null)
					throw new Exception("Failed to create criteria for WebAssociatesFields");
				
				return criteria;	
			}
			
			public WebAssociatesFieldsCollection GetAll(ICriteria pCriteria)
			{
				if(pCriteria == null)
					throw new ArgumentNullException("pCriteria");
					
				WebAssociatesFieldsCollection lListOfObjects = new WebAssociatesFieldsCollection(this);
				
				// Each result is added through the collection's Add, so a collection built here
				// carries this factory for its later removals.
				pCriteria.List(lListOfObjects);

				return lListOfObjects;
			}
			
			public WebAssociatesFieldsCollection GetAll(ICriteria pCriteria,string pSortExpression)
			{
				return GetAll(pCriteria, null, pSortExpression, null, null);
			}
			
			public WebAssociatesFieldsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
			{
				// no criteria...
				return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
			}
			
			public WebAssociatesFieldsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
			{
				return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
			}
			
			/// <summary>
			/// WebAssociatesFields object GetAll operation with custom criteria. 
			/// Empty collection if no records found. 
			/// </summary>
			public WebAssociatesFieldsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult) 
			{
			
				try
				{
					// A null criteria means no restriction beyond the Filters list.
					if(pCriteria == null)
						pCriteria = GetBasicCriteria();
					
					if(!string.IsNullOrEmpty(pSQLExpression))
					{
						// The text is added to the WHERE clause as raw SQL and is not
						// parameterised.
						pCriteria.Add(Expression.Sql(pSQLExpression));
					}
					
					foreach (ICriterion lFilter in Filters)
					{
						pCriteria.Add(lFilter);
					}
					
					if(!string.IsNullOrEmpty(pSortExpression))
					{
						ApplySorting(pCriteria,pSortExpression);
					}

					if (pFirstResult.HasValue)
					{
						pCriteria.SetFirstResult(pFirstResult.Value);
					}else
					{
						// Resetting to 0 and -1 clears any paging already set on a criteria that
						// the caller passes in again.
						pCriteria.SetFirstResult(0);
					}
		
					if (pMaxResult.HasValue)
					{
						pCriteria.SetMaxResults(pMaxResult.Value);
					}else
					{
						pCriteria.SetMaxResults(-1);
					}
							
				}
				catch(Exception ex)
				{
					string error = ex.Message;
					throw;
				}
				finally
				{
				}
				
				return GetAll(pCriteria);
			}

			/// <summary>
			/// The sort expression is a comma-separated list of optional "alias.Property" items,
			/// each of which may end in " DESC". For example "Name, Address.City DESC" sorts
			/// ascending by Name on the root, then descending by City on the subcriteria whose
			/// alias is "Address".
			/// </summary>
			protected virtual void ApplySorting(ICriteria pCriteria,string pSortExpression)
			{
				if(pCriteria == null)
					throw new ArgumentNullException("pCriteria");
				
				if(string.IsNullOrEmpty(pSortExpression))
					throw new ArgumentNullException("pSortExpression");

				// Subcriteria can only be listed through CriteriaImpl, so any other ICriteria
				// implementation is rejected.
				CriteriaImpl lCriteriaImpl = pCriteria as CriteriaImpl;
				
				if(lCriteriaImpl == null)
					throw new Exception("ApplySorting can only work with CriteriaImpl");

				string[] lMultiSortingArr = pSortExpression.Split(',');

				for (int z = 0; z < lMultiSortingArr.Length; z++)
				{
					string lSortingPair = lMultiSortingArr[z].Trim();

					// The match is case-sensitive, so "City desc" is not read as descending.
					bool lDesc = lSortingPair.EndsWith(" DESC");

					string[] nameArr = lSortingPair.Split('.');

					string lPropertyName = nameArr[nameArr.Length-1].Trim();
								 	 
					if(lDesc)
					{
				   	// Removes the 5 characters of " DESC". For example, "City DESC" becomes
				   	// "City".
				   	lPropertyName = lPropertyName.Substring(0,lPropertyName.Length - 5);
					}
					
					/// Simple Sorting...
					if(nameArr.Length < 2)
					{
						pCriteria.AddOrder
						(
							new Order(lPropertyName,!lDesc)
						);
					}
					else
					{
						/// Sorting...
						string subCriteriaName = CnvPath(nameArr);

						/// Search in the sub criterias name inside the Impl list to match the alias..
						foreach (ICriteria subCriteria in lCriteriaImpl.IterateSubcriteria())
						{
							// An alias with no matching subcriteria adds no order at all, and no
							// error is raised.
							if(subCriteria.Alias == subCriteriaName) /// if matches the subcriteria of the sorting string in criteria
							{
								subCriteria.AddOrder
								(
									new Order(lPropertyName,!lDesc)
								);
							}
						}
					}
				}
			}
			
			/// <summary>
			/// Joins every segment except the last with dots. For example, {"A","B","City"} gives
			/// "A.B".
			/// </summary>
			private string CnvPath(string[] pPath)
			{
				if(pPath == null)
					throw new ArgumentNullException("pPath");
				
				string lResult = string.Empty;
				
				for (int i = 0; i < pPath.Length-1; i++)
				{
					if(i > 0)
						lResult += ".";
					lResult += pPath[i];
				}
				
				return lResult;
			}
			
			#endregion

			#region ReAttach

			/// <summary>
			/// Reattaches an anemic instance with the session associated with the current thread.
			/// </summary>
			/// <remarks>
			/// An object created by a seperate thread has no relation with the current contextual session.
			/// This will reasociate the object to the current session.
			/// </remarks>
			public void ReAttach(WebAssociatesFields pWebAssociatesFields) 
			{
				if(pWebAssociatesFields == null)
					throw new ArgumentNullException("pWebAssociatesFields");

				try
				{
					// LockMode.None reassociates the object with the session without a version
					// check or a database lock. The object must not be tied to another open
					// session.
					Session.Lock(pWebAssociatesFields, LockMode.None);
				}
				catch(Exception ex)
				{
					string error = ex.Message;
					throw;
				}
				finally
				{
				}
			}
			
			#endregion

			#region Insert

			/// <summary>
			/// WebAssociatesFields object Insert operation. 
			/// </summary>
			
			public void Insert(WebAssociatesFields pWebAssociatesFields) 
			{
				if(pWebAssociatesFields == null)
					throw new ArgumentNullException("pWebAssociatesFields");

				try
				{
					BeginTransaction(false);

					// Inserts as a new entity. Save on this factory calls Update, which only works
					// for rows that already exist.
					Session.Save(pWebAssociatesFields);

					Commit(false);
				}
				catch(Exception ex)
				{
					// The error is rethrown after the rollback, and CloseSession(false) still runs
					// in the finally block.
					RollBack();
					string error = ex.Message;
					throw;
				}
				finally
				{
					CloseSession(false);
				}
			}
			
			public void Insert(IEnumerable<WebAssociatesFields> pListWebAssociatesFields) 
			{
				if(pListWebAssociatesFields == null)
					throw new ArgumentNullException("pListWebAssociatesFields");

				try
				{
					BeginTransaction(false);
					
					// All items go into one transaction, so under the SessionFactory scope a
					// failure on any item rolls back the whole batch.
					foreach (WebAssociatesFields lObject in pListWebAssociatesFields)
						Session.Save(lObject);

					Commit(false);
				}
				catch(Exception ex)
				{
					RollBack();
					string error = ex.Message;
					throw;
				}
				finally
				{
					CloseSession(false);
				}
			}
			
			
			#endregion
			
			#region Save

			/// <summary>
			/// WebAssociatesFields object Save operation. 
			/// </summary>
			public void Save(WebAssociatesFields pWebAssociatesFields) 
			{
				if(pWebAssociatesFields == null)
					throw new ArgumentNullException("pWebAssociatesFields");
					
				try
				{
					BeginTransaction(false);
					
					Session.Update(pWebAssociatesFields);
					
					Commit(false);
				}
				catch(Exception ex)
				{
					RollBack();
					string error = ex.Message;
					throw;
				}
				finally
				{
					CloseSession(false);
				}
			}
			
			#endregion
			
			#region Delete

			/// <summary>
			/// WebAssociatesFields object Delete operation. 
			/// </summary>
			public void Delete(WebAssociatesFields pWebAssociatesFields) 
			{
				if(pWebAssociatesFields == null)
					throw new ArgumentNullException("pWebAssociatesFields");
					
				try
				{
					BeginTransaction(false);

					Session.Delete(pWebAssociatesFields);

					Commit(false);
				}
				catch(Exception ex)
				{
					RollBack();
					string error = ex.Message;
					throw;
				}
				finally
				{
					CloseSession(false);
				}
			}
			
			public void Delete(IEnumerable<WebAssociatesFields> pListWebAssociatesFields) 
			{
				if(pListWebAssociatesFields == null)
					throw new ArgumentNullException("pListWebAssociatesFields");
					
				try
				{
					BeginTransaction(false);
					
					foreach (WebAssociatesFields lObject in pListWebAssociatesFields)
						Session.Delete(lObject);

					Commit(false);
				}
				catch(Exception ex)
				{
					RollBack();
					string error = ex.Message;
					throw;
				}
				finally
				{
					CloseSession(false);
				}
			}
			
			/// <summary>
			/// WebAssociatesFields object Delete operation. 
			/// </summary>
			public void Delete(int pWebAssociateFieldID) 
			{
				// Loads the entity first, so an unknown id throws instead of deleting nothing
				// without notice.
				WebAssociatesFields lObject = Fetch(pWebAssociateFieldID);

				if (lObject == null)
					throw new Exception("Object not found , could not delete");

				Delete(lObject);
			}
			#endregion
			
			#region Dummy

			/// <summary>
			/// WebAssociatesFields object Dummy operation. 
			/// </summary>
			public WebAssociatesFields Dummy(WebAssociatesFields pWebAssociatesFields) 
			{
				if(pWebAssociatesFields == null)
					throw new ArgumentNullException("pWebAssociatesFields");
					
				return pWebAssociatesFields;
			}
			
			#endregion
		}
}
