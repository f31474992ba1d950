/*
 * Gives NHibernate data access for SystemUserDefinedFields rows, keyed by a file prefix and a
 * field name. It covers padded key lookups, a "prefix^name" key form, lookups by actual name or
 * field name, counts, filtered, sorted and paged lists, and inserts, updates and deletes. Sessions
 * always come from SessionFactory through the Session property. Every write is wrapped in
 * BeginTransaction, Commit and CloseSession, with RollBack on failure. The constructor's
 * SessionScope decides whether that wrapping completes per call or, under FactoryScope, keeps one
 * transaction open until Commit() and CloseSession(true). Filters is instance state joined into
 * Count() and the five-argument GetAll.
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
	/// An instance keeps its scope, its last transaction and its filters; the session itself is
	/// requested from SessionFactory on each use.
	/// </summary>
	[DataObject]
    public class SystemUserDefinedFieldsFactory 
    {
		/// <summary>
		/// No session is stored, so every access goes back to SessionFactory.GetSession().
		/// </summary>
		public ISession Session
		{
			get { return SessionFactory.GetSession(); }
		}

		/// <summary>
		/// Default scope: each write commits and closes the session itself. The helpers below treat
		/// only FactoryScope differently.
		/// </summary>
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		/// <summary>
		/// Set by BeginTransaction and cleared when Commit, RollBack or CloseSession act. The
		/// finaliser inspects it.
		/// </summary>
		private ITransaction _lastTransaction;

		public SystemUserDefinedFieldsFactory(){}
		/// <summary>
		/// Passing FactoryScope lets several writes share one transaction, which the caller ends
		/// with Commit() and CloseSession(true).
		/// </summary>
		public SystemUserDefinedFieldsFactory(SessionScope pSessionScope){ _sessionScope = pSessionScope; }
		/// <summary>
		/// Outside the SessionFactory scope, a transaction still active at finalisation is reported as a
		/// trace message on the finaliser thread.
		/// </summary>
		~SystemUserDefinedFieldsFactory()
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
		/// A new transaction is started unless the scope is FactoryScope, pForce is false and one
		/// is already held. In that case later writes keep using the first transaction instead of
		/// replacing it.
		/// </summary>
		private void BeginTransaction(bool pForce)
		{
			if(!((_sessionScope == SessionScope.FactoryScope && !pForce) && _lastTransaction != null))
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}
		/// <summary>
		/// Always starts a new transaction.
		/// </summary>
		private void BeginTransaction(){ BeginTransaction(true);}
		/// <summary>
		/// Runs in every scope. It returns at once when nothing is held, and a transaction already
		/// rolled back is dropped without a second rollback.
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
		/// Skipped for FactoryScope with pForce false. Otherwise _lastTransaction is cleared in
		/// finally even if the commit throws, leaving a later RollBack with nothing to act on.
		/// </summary>
		private void Commit(bool pForce)
		{
			if(!(_sessionScope == SessionScope.FactoryScope && !pForce))
			{
				try{SessionFactory.CommitTransaction();}finally{_lastTransaction = null;}
			}
		}
		/// <summary>
		/// Ends a FactoryScope transaction that writes have left open.
		/// </summary>
		public void Commit(){Commit(true);}

		/// <summary>
		/// Null whenever the last commit, rollback or close acted.
		/// </summary>
		public ITransaction GetCurrentTransaction(){ return _lastTransaction; }


		/// <summary>
		/// With pForce false the session stays open under FactoryScope. Writes pass false; a
		/// FactoryScope caller passes true to close.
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
      /// Both key parts are required, else ArgumentException. The prefix is padded with spaces to 5
      /// characters and the field name to 30. So "CUST" becomes "CUST " and "Name" gains 26
      /// trailing spaces; longer values are left as they are. A criteria query then returns the
      /// match, or null when there is none, without Filters.
      /// </summary>
      public SystemUserDefinedFields Fetch(string pFileprefix, string pFieldname)
      {
			if(string.IsNullOrEmpty(pFileprefix)) throw new ArgumentException("Argument Name:pFileprefix. Primary Key Column must have a value (different from null or empty)");
			pFileprefix = pFileprefix.PadRight(5, ' ');
			
			if(string.IsNullOrEmpty(pFieldname)) throw new ArgumentException("Argument Name:pFieldname. Primary Key Column must have a value (different from null or empty)");
			pFieldname = pFieldname.PadRight(30, ' ');
			
            SystemUserDefinedFields obj = null;
            try
            {
                ICriteria pCriteria = GetBasicCriteria();
                pCriteria.Add(Restrictions.Eq("Fileprefix", pFileprefix));
                pCriteria.Add(Restrictions.Eq("Fieldname", pFieldname));
                obj = (SystemUserDefinedFields)pCriteria.UniqueResult();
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
      /// Pads the name with spaces to 200 characters, then lists every match through the
      /// one-argument GetAll, so Filters, sorting and paging are not applied. A null name throws
      /// from PadRight.
      /// </summary>
      public SystemUserDefinedFieldsCollection GetByKeyActual(string pActualname)
      {
         ICriteria pCriteria = GetBasicCriteria();
         pActualname = pActualname.PadRight(200, ' ');
          pCriteria.Add(Restrictions.Eq("Actualname", pActualname));

         return GetAll(pCriteria);
      }

      /// <summary>
      /// Same pattern with a 30-character pad, matching rows by field name only, across all
      /// prefixes.
      /// </summary>
      public SystemUserDefinedFieldsCollection GetByKeyFieldName(string pFieldname)
      {
         ICriteria pCriteria = GetBasicCriteria();
         pFieldname = pFieldname.PadRight(30, ' ');
          pCriteria.Add(Restrictions.Eq("Fieldname", pFieldname));

         return GetAll(pCriteria);
      }

	   /// <summary>
	   /// Splits on '^': "CUST^Name" gives Fetch("CUST", "Name"). "A^B^C" throws for having three
	   /// parts, and "A^" reaches Fetch with an empty field name, which throws ArgumentException.
	   /// </summary>
	   public SystemUserDefinedFields FetchVirtual(string pVirtualKey)
	   {
		   if(string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");

		   string[] virtualKeyParts = pVirtualKey.Split('^');
		   if(virtualKeyParts.Length != 2) throw new Exception("The virtual key format does not match the number of expected key values");

		   string Fileprefix = virtualKeyParts[0];
		   string Fieldname = virtualKeyParts[1];

		   return Fetch(Fileprefix, Fieldname);
	   }

      /// <summary>
      /// Adds every filter to a fresh root criteria before counting.
      /// </summary>
      public int Count()
      {
         ICriteria criteria = GetBasicCriteria();
         foreach (ICriterion criterion in Filters)
            criteria.Add(criterion);
         return Count(criteria);
      }
      
      /// <summary>
      /// Modifies the given criteria in place: the row-count projection is set, run, then set back
      /// to null, and its restrictions stay.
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
      /// Everything that passes Filters, unsorted and unpaged.
      /// </summary>
      public SystemUserDefinedFieldsCollection GetAll()
      {
         return GetAll(GetBasicCriteria(), null, null, null, null);
      }
      
      /// <summary>
      /// Root criteria aliased "SystemUserDefinedFields", with no restrictions and no filters.
      /// </summary>
      public ICriteria GetBasicCriteria()
      {
         ICriteria pCriteria = Session.CreateCriteria(typeof(SystemUserDefinedFields), "SystemUserDefinedFields");
         if(pCriteria == null) throw new Exception("Failed to create criteria for SystemUserDefinedFields");
         return pCriteria;
      }

      /// <summary>
      /// Lists the criteria as given into a new collection holding this factory. The key lookups
      /// above end here, and so does the five-argument overload after adding filters and paging.
      /// </summary>
      public SystemUserDefinedFieldsCollection GetAll(ICriteria pCriteria)
      {
         if(pCriteria == null) throw new ArgumentNullException("pCriteria");
         SystemUserDefinedFieldsCollection coll = new SystemUserDefinedFieldsCollection(this);
         pCriteria.List(coll);
         return coll;
      }

      /// <summary>
      /// No paging is passed, so the first result is reset to 0 and the maximum to -1.
      /// </summary>
      public SystemUserDefinedFieldsCollection GetAll(ICriteria pCriteria, string pSortExpression)
      {
         return GetAll(pCriteria, null, pSortExpression, null, null);
      }

      public SystemUserDefinedFieldsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
      {
         return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
      }

      public SystemUserDefinedFieldsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
      {
         return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
      }

      /// <summary>
      /// A null criteria becomes a fresh root criteria. The raw SQL restriction, each filter,
      /// sorting and paging are added in that order. First 0 with max 25 gives the first 25 rows.
      /// Missing paging values set 0 and -1, NHibernate's value for no limit.
      /// </summary>
      public SystemUserDefinedFieldsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
      {
          if(pCriteria == null)
             pCriteria = GetBasicCriteria();

          try
          {
             if(!string.IsNullOrEmpty(pSQLExpression))
             {
                // Added as raw SQL text, unchanged.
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
      /// The sort text is a comma-separated list of property paths, each optionally ending in
      /// upper-case " DESC". Only the root CriteriaImpl is accepted, since sub-criteria are found
      /// through IterateSubcriteria; anything else throws before ordering starts.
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
            // For "Files.Prefix DESC", path is ["Files", "Prefix DESC"], and cutting the five
            // characters of " DESC" leaves the field "Prefix".
            bool desc = fieldDirection.EndsWith(" DESC");
            string[] path = fieldDirection.Split('.');
            string field = path[path.Length-1].Trim();
            if(desc)
               field = field.Substring(0, field.Length - " DESC".Length);

            // A plain property orders the root; !desc turns the flag into Order's ascending
            // argument.
            if(path.Length < 2)
            {
               pCriteria.AddOrder(new Order(field, !desc));
               continue;
            }//End If

            // A dotted path orders each sub-criteria whose alias equals every segment but the
            // last, joined with dots. When none matches, nothing is ordered for that term.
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
      /// ["A", "B", "Name"] becomes "A.B"; a one-segment path yields the empty string.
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
      /// Reattaches a detached instance to the current session with LockMode.None: no lock, no
      /// transaction.
      /// </summary>
      public void ReAttach(SystemUserDefinedFields pSystemUserDefinedFields) 
      {
         if(pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
         try
         {
            Session.Lock(pSystemUserDefinedFields, LockMode.None);
         }//End Try
         catch(Exception ihr){string excMessage = ihr.Message; throw;}
         finally {}
      }

      /// <summary>
      /// Under FactoryScope the new row waits in the shared transaction for Commit(). Elsewhere it
      /// is committed and the session is closed here.
      /// </summary>
      public void Insert(SystemUserDefinedFields pSystemUserDefinedFields)
      {
         if(pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
         try
         {
            BeginTransaction(false);

            Session.Save(pSystemUserDefinedFields);

            Commit(false);
         }//End Try
         catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
         finally { CloseSession(false); }
      }//End of Insert Method

      /// <summary>
      /// One transaction covers every item, and an empty sequence still begins and commits it.
      /// </summary>
      public void Insert(IEnumerable<SystemUserDefinedFields> pListSystemUserDefinedFields)
      {
         if(pListSystemUserDefinedFields == null) throw new ArgumentNullException("pListSystemUserDefinedFields");
         try
         {
            BeginTransaction(false);

            foreach(SystemUserDefinedFields systemuserdefinedfields in pListSystemUserDefinedFields)
            {
                Session.Save(systemuserdefinedfields);
            }//End foreach

            Commit(false);
         }//End Try
         catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
         finally { CloseSession(false); }
      }//End of Insert List 

      /// <summary>
      /// Calls ISession.Update, so the row must already exist; new rows go through Insert.
      /// </summary>
      public void Save(SystemUserDefinedFields pSystemUserDefinedFields)
      {
			if(pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
			try
			{
				BeginTransaction(false);

				Session.Update(pSystemUserDefinedFields);

				Commit(false);
			}//End Try
			catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
			finally {CloseSession(false);}
      }//End of Save Method

      public void Delete(SystemUserDefinedFields pSystemUserDefinedFields)
      {
			if(pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
			try
			{
				BeginTransaction(false);

				Session.Delete(pSystemUserDefinedFields);

				Commit(false);
			}//End Try
			catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
			finally {CloseSession(false);}
      }//End of Delete Method
      
      /// <summary>
      /// All deletions share one transaction, following the same scope rules as the list Insert.
      /// </summary>
      public void Delete(IEnumerable<SystemUserDefinedFields> pListSystemUserDefinedFields)
      {
         if(pListSystemUserDefinedFields == null) throw new ArgumentNullException("pListSystemUserDefinedFields");
         try
         {
            BeginTransaction(false);

            foreach(SystemUserDefinedFields systemuserdefinedfields in pListSystemUserDefinedFields)
            {
                Session.Delete(systemuserdefinedfields);
            }//End foreach

            Commit(false);
         }//End Try
         catch(Exception exc){ RollBack(); string excMessage = exc.Message; throw;}
         finally {CloseSession(false);}
      }//End of Delete List
      
      /// <summary>
      /// Looks the row up with Fetch, so both parts are padded and required. A missing row throws a
      /// plain Exception and no transaction is begun.
      /// </summary>
      public void Delete(string pFileprefix, string pFieldname)
      {
         SystemUserDefinedFields systemuserdefinedfields = Fetch(pFileprefix, pFieldname);
         if (systemuserdefinedfields == null) throw new Exception("Object not found , could not delete");
         Delete(systemuserdefinedfields);
      }//End Delete Method


      /// <summary>
      /// Returns the argument as it is once it is non-null; no session is used.
      /// </summary>
      public SystemUserDefinedFields Dummy(SystemUserDefinedFields pSystemUserDefinedFields)
      {
         if(pSystemUserDefinedFields == null) throw new ArgumentNullException("pSystemUserDefinedFields");
         return pSystemUserDefinedFields;
      }//End Dummy Method

      /// <summary>
      /// Only Count() and the five-argument GetAll enumerate these criteria, and they need the list
      /// non-null. Fetch and the key lookups ignore it.
      /// </summary>
      public List<ICriterion> Filters
      {
         get{return _filters;}
         set{if(_filters != value) _filters = value;}
      }
      private List<ICriterion> _filters = new List<ICriterion>();
   }//End Class
}//End Namespace
