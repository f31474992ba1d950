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
		/// Factory class for loading Sec_UsersRoles objects.
		/// </summary>
		[System.ComponentModel.DataObject]
		public class Sec_UsersRolesFactory
		{
			#region Private Members

			/// <summary>
			/// Decides how the transaction helpers behave. With SessionScope.SessionFactory every
			/// Insert, Save and Delete commits and closes on its own. With any other scope those
			/// calls share one transaction, which the caller ends through Commit() and
			/// CloseSession(true).
			/// </summary>
			private SessionScope _sessionScope = SessionScope.SessionFactory;

			private ITransaction _lastTransaction;

			private List<ICriterion> _filters = new List<ICriterion>();

			#endregion
			
			#region Constructors
			public Sec_UsersRolesFactory() { }
			
			public Sec_UsersRolesFactory(SessionScope pSessionScope)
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
			~Sec_UsersRolesFactory()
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
				// or when none is held. So under any other scope, writes reuse the open
				// transaction.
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
				// lets catch blocks call it without checking first.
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
				// caller must commit with force.
				if(!(_sessionScope!=SessionScope.SessionFactory && !pForce))
				{
					try
					{
						SessionFactory.CommitTransaction();
					}
					finally
					{
						// Cleared even when the commit throws, so a failed transaction is not
						// reused.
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
				// A non-forced close only takes effect under the SessionFactory scope.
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
			/// Sec_UsersRoles object Fetch operation [pUserID, pRoleID]. 
			/// Null is the fetched object was not found. 
			/// </summary>
			public Sec_UsersRoles Fetch(string pUserID, string pRoleID)
			{
				// Both parts of the composite key are required, and empty strings are rejected
				// just like null.
				if(string.IsNullOrEmpty(pUserID))
					throw new ArgumentException("Argument Name:pUserID. Primary Key Column must have a value (different from null or empty)");
				
				if(string.IsNullOrEmpty(pRoleID))
					throw new ArgumentException("Argument Name:pRoleID. Primary Key Column must have a value (different from null or empty)");

				Sec_UsersRoles lObject = null;
			
				try
				{	
					ICriteria criteria = GetBasicCriteria();
					
					criteria.Add
					(
						Expression.Eq("UserID", pUserID)
					);
					criteria.Add
					(
						Expression.Eq("RoleID", pRoleID)
					);
					
					// Runs a query even when the session already holds the instance. It throws if
					// more than one row matches.
					lObject = (Sec_UsersRoles) criteria.UniqueResult();
					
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
				/// Sec_UsersRoles object Fetch virtual key operation [UserID^RoleID]. 
				/// Null is the fetched object was not found. 
				/// </summary>
				public Sec_UsersRoles FetchVirtual(string pVirtualKey)
				{
					if(string.IsNullOrEmpty(pVirtualKey))
						throw new ArgumentNullException("pVirtualKey");

					// The key is UserID and RoleID joined by '^'. For example, "u1^r1" gives
					// UserID "u1" and RoleID "r1". "u1^r1^x" gives 3 parts and is rejected, so
					// neither id may contain '^'.
					string[] nameArr = pVirtualKey.Split('^');
					if(nameArr.Length != 2)
						throw new Exception("The virtual key format does not match the number of expected key values");

					string pUserID = nameArr[0];
					string pRoleID = nameArr[1];

					return Fetch(pUserID, pRoleID);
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

				// The row-count projection is removed afterwards so the criteria can still list
				// entities.
				pCriteria.SetProjection(Projections.RowCount());
				
				int count = pCriteria.UniqueResult<int>();

				pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
				
				return count;
			}

			/// <summary>
			/// Sec_UsersRoles object GetAll operation[]. 
			/// Empty collection if no records found. 
			/// </summary>
			public Sec_UsersRolesCollection GetAll() 
			{
				Sec_UsersRolesCollection lListOfObjects;
				
				lListOfObjects = GetAll(GetBasicCriteria(),null,null,null,null);
				
				return lListOfObjects;
			}

			public ICriteria GetBasicCriteria()
			{
				ICriteria criteria = Session.CreateCriteria(typeof(Sec_UsersRoles),"Sec_UsersRoles");
				
				if(criteria == null)
					throw new Exception("Failed to create criteria for Sec_UsersRoles");
				
				return criteria;	
			}
			
			public Sec_UsersRolesCollection GetAll(ICriteria pCriteria)
			{
				if(pCriteria == null)
					throw new ArgumentNullException("pCriteria");
					
				// Results are added through Add, so this collection keeps this factory.
				Sec_UsersRolesCollection lListOfObjects = new Sec_UsersRolesCollection(this);
				
				pCriteria.List(lListOfObjects);

				return lListOfObjects;
			}
			
			public Sec_UsersRolesCollection GetAll(ICriteria pCriteria,string pSortExpression)
			{
				return GetAll(pCriteria, null, pSortExpression, null, null);
			}
			
			public Sec_UsersRolesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
			{
				// no criteria...
				return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
			}
			
			public Sec_UsersRolesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
			{
				return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
			}
			
			/// <summary>
			/// Sec_UsersRoles object GetAll operation with custom criteria. 
			/// Empty collection if no records found. 
			/// </summary>
			public Sec_UsersRolesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult) 
			{
			
				try
				{
					if(pCriteria == null)
						pCriteria = GetBasicCriteria();
					
					if(!string.IsNullOrEmpty(pSQLExpression))
					{
						// The text is added to the WHERE clause as raw, unparameterised SQL.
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
						// Resetting to 0 and -1 clears paging left on a criteria passed in again.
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
			/// Takes a comma-separated list of optional "alias.Property" items, each of which may
			/// end in " DESC". For example "UserID, R.Name DESC" sorts by UserID on the root, then
			/// descending by Name on the subcriteria aliased "R".
			/// </summary>
			protected virtual void ApplySorting(ICriteria pCriteria,string pSortExpression)
			{
				if(pCriteria == null)
					throw new ArgumentNullException("pCriteria");
				
				if(string.IsNullOrEmpty(pSortExpression))
					throw new ArgumentNullException("pSortExpression");

				CriteriaImpl lCriteriaImpl = pCriteria as CriteriaImpl;
				
				if(lCriteriaImpl == null)
					throw new Exception("ApplySorting can only work with CriteriaImpl");

				string[] lMultiSortingArr = pSortExpression.Split(',');

				for (int z = 0; z < lMultiSortingArr.Length; z++)
				{
					string lSortingPair = lMultiSortingArr[z].Trim();

					// Case-sensitive, so "desc" is not read as descending.
					bool lDesc = lSortingPair.EndsWith(" DESC");

					string[] nameArr = lSortingPair.Split('.');

					string lPropertyName = nameArr[nameArr.Length-1].Trim();
								 	 
					if(lDesc)
					{
				   	// Removes the 5 characters of " DESC".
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
							// An alias with no matching subcriteria adds no order and raises no
							// error.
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
			/// Joins all but the last segment with dots. For example, {"A","B","Name"} gives "A.B".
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
			public void ReAttach(Sec_UsersRoles pSec_UsersRoles) 
			{
				if(pSec_UsersRoles == null)
					throw new ArgumentNullException("pSec_UsersRoles");

				try
				{
					// LockMode.None reattaches the object without a database lock or version
					// check.
					Session.Lock(pSec_UsersRoles, LockMode.None);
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
			/// Sec_UsersRoles object Insert operation. 
			/// </summary>
			
			public void Insert(Sec_UsersRoles pSec_UsersRoles) 
			{
				if(pSec_UsersRoles == null)
					throw new ArgumentNullException("pSec_UsersRoles");

				try
				{
					BeginTransaction(false);

					Session.Save(pSec_UsersRoles);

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
			
			public void Insert(IEnumerable<Sec_UsersRoles> pListSec_UsersRoles) 
			{
				if(pListSec_UsersRoles == null)
					throw new ArgumentNullException("pListSec_UsersRoles");

				try
				{
					// All items share one transaction, so under the SessionFactory scope one
					// failure rolls back the whole batch.
					BeginTransaction(false);
					
					foreach (Sec_UsersRoles lObject in pListSec_UsersRoles)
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
			/// Sec_UsersRoles object Save operation. 
			/// </summary>
			public void Save(Sec_UsersRoles pSec_UsersRoles) 
			{
				if(pSec_UsersRoles == null)
					throw new ArgumentNullException("pSec_UsersRoles");
					
				try
				{
					BeginTransaction(false);
					
					Session.Update(pSec_UsersRoles);
					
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
			/// Sec_UsersRoles object Delete operation. 
			/// </summary>
			public void Delete(Sec_UsersRoles pSec_UsersRoles) 
			{
				if(pSec_UsersRoles == null)
					throw new ArgumentNullException("pSec_UsersRoles");
					
				try
				{
					BeginTransaction(false);

					Session.Delete(pSec_UsersRoles);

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
			
			public void Delete(IEnumerable<Sec_UsersRoles> pListSec_UsersRoles) 
			{
				if(pListSec_UsersRoles == null)
					throw new ArgumentNullException("pListSec_UsersRoles");
					
				try
				{
					BeginTransaction(false);
					
					foreach (Sec_UsersRoles lObject in pListSec_UsersRoles)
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
			/// Sec_UsersRoles object Delete operation. 
			/// </summary>
			public void Delete(string pUserID, string pRoleID) 
			{
				// Fetch rejects a null or empty id, and a missing row throws here.
				Sec_UsersRoles lObject = Fetch(pUserID, pRoleID);

				if (lObject == null)
					throw new Exception("Object not found , could not delete");

				Delete(lObject);
			}
			#endregion
			#region Dummy

			/// <summary>
			/// Sec_UsersRoles object Dummy operation. 
			/// </summary>
			public Sec_UsersRoles Dummy(Sec_UsersRoles pSec_UsersRoles) 
			{
				if(pSec_UsersRoles == null)
					throw new ArgumentNullException("pSec_UsersRoles");
					
				return pSec_UsersRoles;
			}
			
			#endregion
		}
}
