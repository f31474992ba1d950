/*
 * Reads and writes TemplateActionCommands rows through NHibernate, keyed by the pair Actioncode
 * and Order. Queries start from GetBasicCriteria, which asks SessionFactory for a session. The
 * paged GetAll overload layers a raw SQL restriction, the shared Filters list, sorting and paging
 * onto that criteria, then lists into a collection built with this factory. Writes follow one
 * pattern: BeginTransaction(false), the session call, Commit(false), RollBack on error, and
 * CloseSession(false) in finally. The SessionScope given to the constructor decides whether those
 * steps act; under FactoryScope nothing is committed or closed until the caller calls Commit() and
 * CloseSession(true).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;


namespace DrameMex
{ 
    /// <summary>
    /// DataObject lets design-time data source tools offer this class as a data object.
    /// </summary>
    [DataObject]
    public class TemplateActionCommandsFactory        
    {
        /// <summary>
        /// Holds the transaction begun by BeginTransaction until Commit, RollBack or CloseSession
        /// clears it; while it is set, BeginTransaction starts no second one.
        /// </summary>
        private ITransaction _lastTransaction;
        /// <summary>
        /// Defaults to SessionScope.SessionFactory. Under that value BeginTransaction(false) starts
        /// nothing, but Commit(false) and CloseSession(false) still call SessionFactory, and the
        /// finalizer skips its check.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        /// <summary>
        /// Criteria added to every Count() and paged GetAll query; Fetch, Count(ICriteria) and
        /// GetAll(ICriteria) do not apply them.
        /// </summary>
        private List<ICriterion> _filters = new List<ICriterion>();

        public List<ICriterion> Filters
        {
            get { return _filters; }
            // The setter stores the new list only when it is a different reference. A null list
            // makes later Count() and paged GetAll calls throw when they enumerate it.
            set
            {
                if (_filters != value)
                {
                    _filters = value;
                }
            }
        }

        public ISession Session
        {
            // No session is cached here: every access goes back to SessionFactory.GetSession().
            get { return SessionFactory.GetSession(); }
        }
		
        
        public TemplateActionCommandsFactory()
        {
            // default constructor
        }

        /// <summary>
        /// The scope decides how the write methods end. Under FactoryScope, commit and close are
        /// left to the caller; under any other scope, the write methods commit and close on their
        /// own.
        /// </summary>
        public TemplateActionCommandsFactory(SessionScope pSessionScope )
        {
            _sessionScope = pSessionScope;
        }

        ~TemplateActionCommandsFactory()
        {
            // Only for a scope other than SessionFactory: writes a trace warning when a
            // transaction this factory began is still active at finalization, then drops the
            // reference without rolling it back.
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    if (_lastTransaction.IsActive)
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    _lastTransaction = null;
                }
            }
        }

        private void BeginTransaction(bool pForce)
        {
            // Starts a transaction only under FactoryScope or when forced, and only when none is
            // held, so repeated calls keep using the one already begun.
            if ((_sessionScope == SessionScope.FactoryScope || pForce) &&
                 _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        private void BeginTransaction()
        {
            this.BeginTransaction( true );
        }

        private void RollBack()
        {
            // There is nothing to undo when this factory holds no transaction, as under the
            // default scope, where the write methods' BeginTransaction(false) never sets one.
            if (_lastTransaction == null) return;
            // A transaction already rolled back is just forgotten, so SessionFactory is not asked
            // to roll it back a second time.
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        private void Commit(bool pForce)
        {
            // Under FactoryScope an unforced commit is skipped, so several writes share one
            // transaction until the caller calls Commit().
            if (_sessionScope == SessionScope.FactoryScope && !pForce) return;
            try
            {
                SessionFactory.CommitTransaction();
            }
            finally
            {
                // The reference is cleared even when the commit throws, so the RollBack in a
                // caller's catch block then finds no transaction held and returns without calling
                // SessionFactory.
                _lastTransaction = null;
            }
        }

        public void Commit()
        {
            // Forces the commit whatever the scope; under FactoryScope this is the call that
            // commits writes the write methods left pending.
            this.Commit( true );
        }

        public ITransaction GetCurrentTransaction()
        {
            // Null when no transaction is held, including throughout use under the default scope.
            return _lastTransaction;
        }

        public void CloseSession(bool pForce)
        {
            // Mirrors Commit: under FactoryScope the session stays open unless forced, so the
            // write methods' finally blocks leave closing to the caller.
            if (_sessionScope == SessionScope.FactoryScope && !pForce) return;
            SessionFactory.CloseSession();
            _lastTransaction = null;
        }

        /// <summary>
        /// Fetches the object with the specified primary keys.
        /// </summary>
        public TemplateActionCommands Fetch(
            string pActioncode,
            decimal pOrder
        )
        {
			if (String.IsNullOrEmpty(pActioncode)) throw new ArgumentException("Argument Name:pActioncode. Primary Key Column must have a value (different from null or empty)");
            // Pads the key with spaces to 15 characters before comparing. For example, "AB"
            // becomes "AB" followed by 13 spaces; keys of 15 characters or more pass unchanged.
            pActioncode = pActioncode.PadRight(15, ' ');
			
            TemplateActionCommands result = null;
            try
            {
                // Filters are not applied here, so a row excluded by Filters can still be fetched
                // by key.
                ICriteria criteria = GetBasicCriteria();
                criteria.Add(Restrictions.Eq("Actioncode", pActioncode));
				criteria.Add(Restrictions.Eq("Order", pOrder));
      
                // UniqueResult returns null when no row matches and throws when more than one
                // does.
                result = (TemplateActionCommands) criteria.UniqueResult();
                if(result == null)
                {
                    return null;
                }
            }
            catch (System.Exception exc)
            {
                throw;
            }
            finally
            {
            }

            return result;
        }
        
		public TemplateActionCommands FetchVirtual(string pVirtualKey)
		{
            if (string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");
            // The key format is Actioncode^Order. For example, "AB^3" splits into "AB" and "3" and
            // fetches Actioncode AB with Order 3; any other number of '^' separators is rejected.
            string [] keyValues = pVirtualKey.Split('^');
            if (keyValues.Length != 2) throw new Exception("The virtual key format does not match the number of expected key values");


			string pActioncode;
			decimal pOrder;

            pActioncode = keyValues[0];
            // decimal.Parse uses the current culture and throws FormatException on a non-numeric
            // part.
            pOrder = decimal.Parse(keyValues[1]);
	
			return this.Fetch( pActioncode,
			 pOrder);
		}
        
		/// <summary>
        /// Counts the number of elements in database.
        /// </summary>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            // Filters go onto a fresh criteria on each call, so they never pile up here.
            foreach (ICriterion filter in Filters)
                criteria.Add(filter);
            return this.Count(criteria);
        }
        
        /// <summary>
        /// Counts the number of elements in database.
        /// </summary>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // Switches the criteria to a row count and reads it. It then clears the projection so
            // the same criteria can afterwards be listed as entities; its restrictions stay in
            // place.
            pCriteria.SetProjection(Projections.RowCount());
            int total = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return total;
        }

        public TemplateActionCommandsCollection GetAll()
        {
            // Sends a fresh criteria through the full overload with no SQL, sort or page bounds,
            // so Filters are still applied.
            return GetAll(
                GetBasicCriteria(),
                null, null, null, null);
        }

        public ICriteria GetBasicCriteria()
        {
            // The alias "TemplateActionCommands" names the root entity within the criteria.
            ICriteria result = Session.CreateCriteria(typeof(TemplateActionCommands), "TemplateActionCommands");
			if (result == null) throw new Exception("Failed to create criteria for TemplateActionCommands");
            return result;
        }

        public TemplateActionCommandsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new  ArgumentNullException("pCriteria");
            // Lists straight into the collection with no Filters, sorting or paging added.
            TemplateActionCommandsCollection result = new TemplateActionCommandsCollection(this);
            pCriteria.List(result);
            return result;
        }

        public TemplateActionCommandsCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public TemplateActionCommandsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria makes the full overload build a fresh one from GetBasicCriteria.
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateActionCommandsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplateActionCommandsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A criteria supplied by the caller is changed in place. The SQL restriction and
            // Filters are added on every call, so passing the same criteria twice adds them twice.
            if (pCriteria == null) pCriteria = GetBasicCriteria();
            try
            {
				if (!String.IsNullOrEmpty(pSQLExpression))
				{
				    // pSQLExpression is added as a raw SQL where-clause fragment, ANDed with the
				    // other restrictions.
				    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));				
				}
				
                foreach (ICriterion filter in Filters)
                {
                    pCriteria.Add(filter);
                }
            
				
							    


                if (!String.IsNullOrEmpty(pSortExpression))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }
                // Missing page bounds become first row 0 and max results -1, which overwrite any
                // paging values already set on a reused criteria.
                if (pFirstResult != null)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    pCriteria.SetFirstResult(0);
                }

                if (pMaxResult != null)
                {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else
                {
                    pCriteria.SetMaxResults(-1);
                }
            }
            catch (Exception exc)
            {
                throw ;
            }
            finally
            {
            }
            return this.GetAll(pCriteria);
        }

        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new  ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new  ArgumentNullException("pSortExpression");

            // Only NHibernate's concrete CriteriaImpl exposes the subcriteria list needed to order
            // on joined paths.
            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            if (criteriaImpl == null) throw new Exception("ApplySorting can only work with CriteriaImpl");

            // Example: "Name, Parent.Code DESC" adds an ascending order on Name to the root. For
            // "Parent.Code DESC" it strips the five-character " DESC" to get Code and adds a
            // descending order to the subcriteria aliased Parent.
            string[] strSortExpColl = pSortExpression.Split(',');
            for (int c = 0; c < strSortExpColl.Length; c++)
            {
                string strSortExp = strSortExpColl[c].Trim();
                // Only an upper-case trailing " DESC" marks a term as descending; any other
                // suffix, such as " ASC" or " desc", stays part of the property name.
                var isAscending = !strSortExp.EndsWith(" DESC");
                string[] pathElements = strSortExp.Split('.');
                string propertyName = pathElements[pathElements.Length - 1].Trim();
                if (isAscending == false)
                {
                    propertyName = propertyName.Substring(0, propertyName.Length - 5);
                }

                if (pathElements.Length < 2)
                {
                    pCriteria.AddOrder(new Order(propertyName, isAscending));
                }
                else
                {
                    // The alias is every path element but the last, joined with dots. If no
                    // subcriteria carries that alias, the term is dropped without error.
                    string aliasExp = this.CnvPath(pathElements);
                    foreach (ICriteria subCriteria in criteriaImpl.IterateSubcriteria())
                    {
                        if (subCriteria.Alias == aliasExp)
                        {
                            subCriteria.AddOrder(new Order(propertyName, isAscending));
                        }
                    }
                }
            }
        }

        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new  ArgumentNullException("pPath");
            string strRetVal = string.Empty;
            // Example: "A", "B", "Code" gives "A.B"; a single-element path gives an empty string.
            for (int c = 0; c < pPath.Length - 1; c++)
            {
                if (c > 0) strRetVal += ".";
                strRetVal += pPath[c];
            }
            return strRetVal;
        }
        
        
        public void ReAttach(TemplateActionCommands pTemplateActionCommands)        
        {
            if (pTemplateActionCommands == null) throw new  ArgumentNullException("pTemplateActionCommands");
            try
            {
                // LockMode.None associates the detached object with the current session without
                // taking a lock or checking its version.
                Session.Lock(pTemplateActionCommands, LockMode.None); //Just Reattach the object
            }
            catch (System.Exception exc)
            {
                throw ;
            }
            finally
            {
            }
        }


        public void Insert(TemplateActionCommands pTemplateActionCommands)        
        {
            if (pTemplateActionCommands == null) throw new  ArgumentNullException("pTemplateActionCommands");
            try
            {
                // Under FactoryScope the save joins the open transaction and stays uncommitted
                // until Commit(). Under any other scope it is committed and the session closed
                // before returning.
                BeginTransaction(false);
                Session.Save(pTemplateActionCommands);
                Commit(false);
            }
            catch (System.Exception exc)
            {
                // RollBack acts only on a transaction this factory holds. The exception is
                // rethrown unchanged, and the finally block still runs CloseSession(false).
                RollBack();
                throw ;
            }
            finally
            {
                this.CloseSession(false);
            }
        }
        
        public void Insert(IEnumerable<TemplateActionCommands> pListTemplateActionCommands)        
        {
            if (pListTemplateActionCommands == null) throw new ArgumentNullException("pListTemplateActionCommands");
            try
            {
                BeginTransaction(false);
                // All items are saved between one BeginTransaction and one Commit, so a failure on
                // any item leads to a single RollBack for the whole batch.
                foreach(TemplateActionCommands item in pListTemplateActionCommands)
                {
                    Session.Save(item);
                }
                Commit(false);
            }
            catch (System.Exception exc)
            {
                RollBack();
                throw ;
            }
            finally
            {
                this.CloseSession(false);
            }
        }



        public void Save(TemplateActionCommands pTemplateActionCommands)
        {
            if (pTemplateActionCommands == null) throw new  ArgumentNullException("pTemplateActionCommands");
            try
            {
                BeginTransaction(false);
                // Update, not Save, is called, so this method is for objects that already have a
                // row; new objects go through Insert.
                Session.Update(pTemplateActionCommands);
                Commit(false);
            }
            catch (System.Exception exc)
            {
                RollBack();
                throw ;
            }
            finally
            {
                this.CloseSession(false);
            }
        }
        
        
        public void Delete(TemplateActionCommands pTemplateActionCommands)        
        {
            if (pTemplateActionCommands == null) throw new  ArgumentNullException("pTemplateActionCommands");
            try
            {
                BeginTransaction(false);
                Session.Delete(pTemplateActionCommands);
                Commit(false);
            }
            catch (System.Exception exc)
            {
                RollBack();
                throw ;
            }
            finally
            {
                this.CloseSession(false);
            }
        }
        
        public void Delete(IEnumerable<TemplateActionCommands> pListTemplateActionCommands)        
        {
            if (pListTemplateActionCommands == null) throw new  ArgumentNullException("pListTemplateActionCommands");
            try
            {
                BeginTransaction(false);
                foreach(TemplateActionCommands item in pListTemplateActionCommands)
                {
                    // Each item is deleted inside the same transaction and commit step, as in the
                    // batch Insert.
                    Session.Delete(item);
                }
                Commit(false);
            }
            catch (System.Exception exc)
            {
                RollBack();
                throw ;
            }
            finally
            {
                this.CloseSession(false);
            }
        }



        /// <summary>
        /// Deletes where the primary keys were specified
        /// </summary>
        public void Delete(
            string pActioncode,
            decimal pOrder
        )
        {
            // Fetch checks and pads the key. The removal itself goes through Delete(object), which
            // applies the scope rules for commit and close.
            TemplateActionCommands currentTemplateActionCommands = Fetch(
            pActioncode,
            pOrder);
            // A key with no matching row raises an exception rather than being ignored.
            if (currentTemplateActionCommands == null) throw new Exception("Object not found , could not delete");
            Delete(currentTemplateActionCommands);
        }
        
        public TemplateActionCommands Dummy(TemplateActionCommands pTemplateActionCommands)
        {
            if (pTemplateActionCommands == null) throw new  ArgumentNullException("pTemplateActionCommands");
            // Returns the same reference it was given, after the null check; nothing is copied or
            // changed.
            TemplateActionCommands result = pTemplateActionCommands;
            return result;
        }
    }
}
