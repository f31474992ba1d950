/*
 * Gives NHibernate data access for DocumentClasses entities: lookups by a three-character code,
 * row counts, list queries with filters, sorting and paging, and inserts, updates and deletes.
 * Every call gets its ISession from SessionFactory through the Session property. Each write runs
 * its session call between BeginTransaction, Commit and CloseSession, and calls RollBack before
 * rethrowing any failure. The SessionScope given to the constructor decides whether those steps
 * complete on each call. Under FactoryScope they leave one transaction and session open across
 * calls until the caller runs Commit() and CloseSession(true). The Filters list is instance state
 * that Count() and the five-argument GetAll add to their criteria on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;

namespace DrameMex
{
	/// <summary>
	/// Each instance holds its own scope, last transaction and filter list, but no session: the
	/// session is asked of SessionFactory every time.
	/// </summary>
	[DataObject]
    public class DocumentClassesFactory 
    {
		/// <summary>
		/// Nothing is cached here, so the session a call works on is whatever SessionFactory
		/// returns at that moment.
		/// </summary>
		public ISession Session
		{
			get { return SessionFactory.GetSession(); }
		}

		/// <summary>
		/// The default scope, in which every write commits and closes the session by itself. Only
		/// FactoryScope changes what the bool-taking helpers do.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// The transaction from the last BeginTransaction. It is cleared whenever Commit, RollBack
		/// or CloseSession act, and it is read by the finaliser and GetCurrentTransaction.
		/// </summary>
		private ITransaction _lastTransaction;

		public DocumentClassesFactory(){}
		/// <summary>
		/// With FactoryScope, successive writes share one transaction, and the caller must end it
		/// with Commit() and CloseSession(true).
		/// </summary>
		public DocumentClassesFactory(SessionScope pSessionScope){ _sessionScope = pSessionScope; }
		/// <summary>
		/// An active transaction left open outside the SessionFactory scope is reported as a
		/// trace message when the finaliser runs.
		/// </summary>
		~DocumentClassesFactory()
		{
			if(_sessionScope != SessionScope.SessionFactory)
			{
				if(_lastTransaction != null)
				{
					if(_lastTransaction.IsActive)
					{
					   System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
					}
					_lastTransaction = null;
				}
			}
		}

		/// <summary>
		/// Starts a new transaction in every case but one: FactoryScope, pForce false and a
		/// transaction already held, where the held one is kept. So under FactoryScope the first
		/// write opens the transaction and later writes join it; in the other scopes each call
		/// replaces _lastTransaction.
		/// </summary>
		private void BeginTransaction(bool pForce)
		{
			if(!((_sessionScope == SessionScope.FactoryScope && !pForce) && _lastTransaction != null))
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}
		/// <summary>
		/// The parameterless form always starts a new transaction.
		/// </summary>
		private void BeginTransaction(){ BeginTransaction(true);}
		/// <summary>
		/// Unlike Commit and CloseSession, this acts in every scope. A transaction already rolled
		/// back is only forgotten, so SessionFactory is not asked to roll it back again.
		/// </summary>
		private void RollBack()
		{
			if(_lastTransaction == null)
				return;
			if(_lastTransaction.WasRolledBack)
				{ _lastTransaction = null; return; }

			SessionFactory.RollBackTransaction();
			_lastTransaction = null;
		}
		/// <summary>
		/// With FactoryScope and pForce false this does nothing and the shared transaction stays
		/// open. Otherwise the field is cleared in finally even when the commit throws, so a
		/// RollBack that follows finds null and returns.
		/// </summary>
		private void Commit(bool pForce)
		{
			if(!(_sessionScope == SessionScope.FactoryScope && !pForce))
			{
				try{SessionFactory.CommitTransaction();}finally{_lastTransaction = null;}
			}
		}
		/// <summary>
		/// The forced commit that ends a FactoryScope transaction after a series of writes.
		/// </summary>
		public void Commit(){Commit(true);}

		/// <summary>
		/// Returns null after any commit, rollback or close that acted.
		/// </summary>
		public ITransaction GetCurrentTransaction(){ return _lastTransaction; }


		/// <summary>
		/// Writes call this with false, which closes the session in every scope but FactoryScope.
		/// FactoryScope callers pass true to end the shared session.
		/// </summary>
		public void CloseSession(bool pForce)
		{
			if(!(_sessionScope == SessionScope.FactoryScope && !pForce))
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}

      /// <summary>
      /// Runs a criteria query on Classcode. Null or empty throws ArgumentException. The code is
      /// padded with spaces to three characters, so "AB" is compared as "AB "; longer codes are not
      /// cut. No match returns null, and Filters are not applied.
      /// </summary>
      public DocumentClasses Fetch(string pClasscode)
      {
			if(string.IsNullOrEmpty(pClasscode)) throw new ArgumentException("Argument Name:pClasscode. Primary Key Column must have a value (different from null or empty)");
			pClasscode = pClasscode.PadRight(3, ' ');
			
            DocumentClasses obj = null;
            try
            {
                ICriteria pCriteria = GetBasicCriteria();
                pCriteria.Add(Restrictions.Eq("Classcode", pClasscode));
                obj = (DocumentClasses)pCriteria.UniqueResult();
                if(obj == null)
                {
                    return null;  //Not found
                }//End If
            }//End Try
            catch(Exception ihr){string excMessage = ihr.Message; throw;}
            finally {}

            return obj;
      }

      /// <summary>
      /// Same padding and argument rule as Fetch, but it loads by identifier through ISession.Get.
      /// NHibernate may answer from the session cache without a query, and returns null when no row
      /// exists.
      /// </summary>
      public DocumentClasses Get(string pClasscode)
      {
			if(string.IsNullOrEmpty(pClasscode)) throw new ArgumentException("Argument Name:pClasscode. Primary Key Column must have a value (different from null or empty)");
			pClasscode = pClasscode.PadRight(3, ' ');
			
            DocumentClasses obj = null;
            try
            {
                obj = Session.Get(typeof(DocumentClasses), pClasscode) as DocumentClasses;
                if(obj == null)
                {
                    return null;  //Not found
                }//End If
            }//End Try
            catch(Exception ihr){string excMessage = ihr.Message; throw;}
            finally {}

            return obj;
      }

      /// <summary>
      /// Counts rows after adding every entry of Filters to a fresh root criteria.
      /// </summary>
      public int Count()
      {
         ICriteria criteria = GetBasicCriteria();
         foreach (ICriterion criterion in Filters)
            criteria.Add(criterion);
         return Count(criteria);
      }
      
      /// <summary>
      /// The criteria is changed in place: its restrictions stay, and the row-count projection is
      /// set back to null after the query.
      /// </summary>
      public int Count(ICriteria pCriteria)
      {
         if(pCriteria == null) throw new ArgumentNullException("pCriteria");
         pCriteria.SetProjection(Projections.RowCount());
         int result = pCriteria.UniqueResult<int>();
         pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
         return result;
      }

      /// <summary>
      /// All rows with Filters applied, starting at the first row with no limit.
      /// </summary>
      public DocumentClassesCollection GetAll()
      {
         return GetAll(GetBasicCriteria(), null, null, null, null);
      }
      
      /// <summary>
      /// A root criteria with alias "DocumentClasses". It carries no restrictions and no Filters.
      /// </summary>
      public ICriteria GetBasicCriteria()
      {
         ICriteria pCriteria = Session.CreateCriteria(typeof(DocumentClasses), "DocumentClasses");
         if(pCriteria == null) throw new Exception("Failed to create criteria for DocumentClasses");
         return pCriteria;
      }

      /// <summary>
      /// Lists the criteria exactly as given into a new collection that holds this factory. Filters
      /// and paging are only added by the five-argument overload, which ends here.
      /// </summary>
      public DocumentClassesCollection GetAll(ICriteria pCriteria)
      {
         if(pCriteria == null) throw new ArgumentNullException("pCriteria");
         DocumentClassesCollection coll = new DocumentClassesCollection(this);
         pCriteria.List(coll);
         return coll;
      }

      /// <summary>
      /// Sorted but not paged, so the first result falls back to 0 and the maximum to -1.
      /// </summary>
      public DocumentClassesCollection GetAll(ICriteria pCriteria, string pSortExpression)
      {
         return GetAll(pCriteria, null, pSortExpression, null, null);
      }

      public DocumentClassesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
      {
         return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
      }

      public DocumentClassesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
      {
         return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
      }

      /// <summary>
      /// A null criteria is replaced by a fresh root one. The steps run in this order: raw SQL
      /// restriction, every filter, sorting, then paging. For example, first 20 and max 10 return
      /// rows 21 to 30. Missing values set first 0 and max -1, which NHibernate treats as no limit,
      /// so paging left on a reused criteria is reset.
      /// </summary>
      public DocumentClassesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
      {
          if(pCriteria == null)
             pCriteria = GetBasicCriteria();

          try
          {
             if(!string.IsNullOrEmpty(pSQLExpression))
             {
                // The text is added unchanged as a raw SQL restriction.
                pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
             }//End If

             foreach(ICriterion criterion in Filters)
             {
                pCriteria.Add(criterion);
             }//End foreach

             if(!string.IsNullOrEmpty(pSortExpression))
             {
                 this.ApplySorting(pCriteria, pSortExpression);
             }//End If

             if (pFirstResult.HasValue)
             {
                 pCriteria.SetFirstResult(pFirstResult.Value);
             }
             else
             {
                 pCriteria.SetFirstResult(0);
             }//End IF

             if (pMaxResult.HasValue)
             {
                 pCriteria.SetMaxResults(pMaxResult.Value);
             }
             else
             {
                 pCriteria.SetMaxResults(-1);
             }//End IF
          }
          catch(Exception exc){ string excMessage = exc.Message; throw;}
          finally {}

          return GetAll(pCriteria);
      }

      /// <summary>
      /// Takes a comma-separated list such as "Name DESC, Parent.Code". Only an upper-case " DESC"
      /// suffix makes a term descending; every other term is ascending. The root CriteriaImpl is
      /// required because sub-criteria are reached only through IterateSubcriteria, so any other
      /// ICriteria throws before any term is applied.
      /// </summary>
      protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
      {
         if(pCriteria == null) throw new ArgumentNullException("pCriteria");
         if(string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

         NHibernate.Impl.CriteriaImpl criteria = pCriteria as NHibernate.Impl.CriteriaImpl;
         if(criteria == null) throw new Exception("ApplySorting can only work with CriteriaImpl");
         string[] fieldDirections = pSortExpression.Split(',');
         for(int i=0; i < fieldDirections.Length; i++)
         {
            string fieldDirection = fieldDirections[i].Trim();
            // For "Parent.Code DESC", desc is true, path is ["Parent", "Code DESC"], and the field
            // becomes "Code" once the five characters of " DESC" are cut.
            bool desc = fieldDirection.EndsWith(" DESC");
            string[] path = fieldDirection.Split('.');
            string field = path[path.Length-1].Trim();
            if(desc)
               field = field.Substring(0, field.Length - " DESC".Length);

            // A term without a dot orders the root criteria. The second argument of Order is true
            // for ascending, hence !desc.
            if(path.Length < 2)
            {
               pCriteria.AddOrder(new Order(field, !desc));
               continue;
            }//End If

            // A dotted term is added to each sub-criteria whose alias equals the joined prefix,
            // for example "Parent". If no alias matches, the term is dropped without error.
            string criteriaPath = CnvPath(path);
            foreach(ICriteria subCriteria in criteria.IterateSubcriteria())
            {
               if(subCriteria.Alias == criteriaPath)
               {
                  subCriteria.AddOrder(new Order(field, !desc));
               }//End If
            }//End foreach
         }// End For
      }//End Function

      /// <summary>
      /// Joins every segment but the last with dots: ["A", "B", "Code"] gives "A.B".
      /// </summary>
      private string CnvPath(string[] pPath)
      {
         if(pPath == null) throw new ArgumentNullException("pPath");
         string result = string.Empty;
         for(int level = 0; level < pPath.Length - 1; level++)
         {
            if(level > 0) result += ".";
            result += pPath[level];
         }// End For
         return result;
      }//End Function

      /// <summary>
      /// Reassociates a detached instance with the current session using LockMode.None, so no lock
      /// is requested and no transaction is begun.
      /// </summary>
      public void ReAttach(DocumentClasses pDocumentClasses) 
      {
         if(pDocumentClasses == null) throw new ArgumentNullException("pDocumentClasses");
         try
         {
            Session.Lock(pDocumentClasses, LockMode.None);
         }//End Try
         catch(Exception ihr){string excMessage = ihr.Message; throw;}
         finally {}
      }

      /// <summary>
      /// Under FactoryScope the save joins the open transaction and waits for Commit(). In the
      /// other scopes it is committed and the session is closed before returning.
      /// </summary>
      public void Insert(DocumentClasses pDocumentClasses)
      {
         if(pDocumentClasses == null) throw new ArgumentNullException("pDocumentClasses");
         try
         {
            BeginTransaction(false);

            Session.Save(pDocumentClasses);

            Commit(false);
         }//End Try
         catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
         finally { CloseSession(false); }
      }//End of Insert Method

      /// <summary>
      /// All items are saved in one transaction. An empty sequence still begins and commits one.
      /// </summary>
      public void Insert(IEnumerable<DocumentClasses> pListDocumentClasses)
      {
         if(pListDocumentClasses == null) throw new ArgumentNullException("pListDocumentClasses");
         try
         {
            BeginTransaction(false);

            foreach(DocumentClasses documentclasses in pListDocumentClasses)
            {
                Session.Save(documentclasses);
            }//End foreach

            Commit(false);
         }//End Try
         catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
         finally { CloseSession(false); }
      }//End of Insert List 

      /// <summary>
      /// Calls ISession.Update, so it applies to rows that already exist; new rows go through
      /// Insert.
      /// </summary>
      public void Save(DocumentClasses pDocumentClasses)
      {
			if(pDocumentClasses == null) throw new ArgumentNullException("pDocumentClasses");
			try
			{
				BeginTransaction(false);

				Session.Update(pDocumentClasses);

				Commit(false);
			}//End Try
			catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
			finally {CloseSession(false);}
      }//End of Save Method

      public void Delete(DocumentClasses pDocumentClasses)
      {
			if(pDocumentClasses == null) throw new ArgumentNullException("pDocumentClasses");
			try
			{
				BeginTransaction(false);

				Session.Delete(pDocumentClasses);

				Commit(false);
			}//End Try
			catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
			finally {CloseSession(false);}
      }//End of Delete Method
      
      /// <summary>
      /// Every item is deleted inside one shared transaction, with the same scope rules as the list
      /// Insert.
      /// </summary>
      public void Delete(IEnumerable<DocumentClasses> pListDocumentClasses)
      {
         if(pListDocumentClasses == null) throw new ArgumentNullException("pListDocumentClasses");
         try
         {
            BeginTransaction(false);

            foreach(DocumentClasses documentclasses in pListDocumentClasses)
            {
                Session.Delete(documentclasses);
            }//End foreach

            Commit(false);
         }//End Try
         catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
         finally {CloseSession(false);}
      }//End of Delete List
      
      /// <summary>
      /// Uses Fetch, so the padding and empty-key rules apply. A missing row throws a plain
      /// Exception before any transaction begins.
      /// </summary>
      public void Delete(string pClasscode)
      {
         DocumentClasses documentclasses = Fetch(pClasscode);
         if (documentclasses == null) throw new Exception("Object not found , could not delete");
         Delete(documentclasses);
      }//End Delete Method


      /// <summary>
      /// Returns its argument after the null check and touches no session.
      /// </summary>
      public DocumentClasses Dummy(DocumentClasses pDocumentClasses)
      {
         if(pDocumentClasses == null) throw new ArgumentNullException("pDocumentClasses");
         return pDocumentClasses;
      }//End Dummy Method

      /// <summary>
      /// Count() and the five-argument GetAll enumerate this list on every call, so it must stay
      /// non-null. Fetch, Get and the one-argument GetAll ignore it.
      /// </summary>
      public List<ICriterion> Filters
      {
         get{return _filters;}
         set{if(_filters != value) _filters = value;}
      }
      private List<ICriterion> _filters = new List<ICriterion>();
   }//End Class
}//End Namespace
