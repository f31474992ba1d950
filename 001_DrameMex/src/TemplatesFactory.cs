/*
 * Gives Templates records NHibernate data access: lookups by the four-character padded Wkcode,
 * lookups by Dept, Wkaction and Wktype, counts, sorted or paged listings and transactional writes.
 * Every query takes its session from the Session property, which asks SessionFactory on each
 * access. A write begins a transaction, calls the session, commits and then closes the session; on
 * an exception it rolls back. In SessionScope.SessionFactory every write ends itself, while a
 * shared scope keeps one transaction across writes until Commit() and CloseSession(true) are
 * called. Count() and every GetAll overload except GetAll(ICriteria) add Filters to the criteria
 * they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using NHibernate;
using NHibernate.Impl;
using NHibernate.Cfg;
using NHibernate.Criterion;
using System.Collections;

using System.Collections.Generic;

namespace DrameMex
{
    /// <summary>
    /// Represents a Data Access Object to work with Templates
    /// </summary>
    [DataObject()]
    public class TemplatesFactory
    {
        /// <summary>
        /// This is null when no transaction is tracked. BeginTransaction(false) uses that to decide
        /// whether a shared scope needs a new transaction.
        /// </summary>
        private ITransaction _lastTransaction;

        /// <summary>
        /// Each filter is added to the criteria being run, including one the caller passed in, so
        /// that criteria object keeps them afterwards.
        /// </summary>
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set
            {
                if (_filters != value)
                    _filters = value;
            }
        }

        /// <summary>
        /// Each read calls SessionFactory.GetSession(); this factory holds no session of its own.
        /// </summary>
        public ISession Session
        {
            get { return SessionFactory.GetSession(); }
        }

        /// <summary>
        /// The default makes each write commit and close by itself. Other scopes hand both steps to
        /// the caller.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private List<ICriterion> _filters = new List<ICriterion>();

        public TemplatesFactory()
        {
        }

        /// <summary>
        /// With a shared scope, consecutive writes join the first transaction started. The caller
        /// finishes with Commit() and then CloseSession(true).
        /// </summary>
        public TemplatesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// In a shared scope, a transaction still active when the factory is collected is reported
        /// from the finalizer as a trace message, so callers must end it first.
        /// </summary>
        ~TemplatesFactory()
        {
            // In the default scope, write methods always clear the reference before they return,
            // so only shared scopes are checked.
            if (_sessionScope != SessionScope.SessionFactory && _lastTransaction != null)
            {
                if (_lastTransaction.IsActive)
                    System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                _lastTransaction = null;
            }
        }

        /// <summary>
        /// In a shared scope that already has a transaction, an unforced call does nothing, and the
        /// next write joins the open transaction.
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
                _lastTransaction = SessionFactory.BeginTransaction();
        }

        /// <summary>
        /// This always begins a new transaction, replacing any tracked reference.
        /// </summary>
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// An untracked or already rolled-back transaction is skipped. On every path the reference
        /// ends as null.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null || _lastTransaction.WasRolledBack)
                { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// The finally clears the reference even when committing throws. The write method's
        /// RollBack then sees nothing tracked and does not call SessionFactory.
        /// </summary>
        private void Commit(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// A forced commit, so it takes effect in a shared scope too.
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        /// <summary>
        /// The result is null outside a write in the default scope, and also after a commit,
        /// rollback or close.
        /// </summary>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// Unforced calls from the write methods close only in the default scope. Shared-scope
        /// callers close by passing true.
        /// </summary>
        public void CloseSession(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }

        ///<summary>
        ///Retrieves an instance of an <typeparamref name="Templates"/> object with the given primary key
        ///</summary>
        /// <remarks>
        ///Returns NULL of element was not found
        ///</remarks>
        public Templates Fetch(string pWkcode)
        {
            //Test parameters
            if (String.IsNullOrEmpty(pWkcode))
                throw new ArgumentException("Argument Name:pWkcode. Primary Key Column must have a value (different from null or empty)");
            
            //Padr String parametesr with Spaces
            pWkcode = pWkcode.PadRight(4, ' ');


            Templates item = null;


            try
            {

                // The key is padded to four characters first, so "AB" is compared as "AB  ". The
                // criteria query ignores Filters.
                ICriteria criteria = GetBasicCriteria();
                
                criteria.Add(Restrictions.Eq("Wkcode", pWkcode));
                
                // More than one matching row makes UniqueResult throw; no match gives null.
                item = (Templates) criteria.UniqueResult();

                //if the criteria result is null , the element was not found
                if (item == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                throw;
            }
            finally
            {
              
            }
            
            return item;
        }

        /// <summary>
        /// Retrieves an instance of an<typeparamref name="Templates"/> using the "get" method
        /// </summary>
        /// <remarks>
        /// Returns a NULL reference if the element does not exist, does NOT throw an exception
        /// </remarks>
        public Templates Get(string pWkcode)
        {
            //Test parameters
            if (String.IsNullOrEmpty(pWkcode)) 
                throw new ArgumentException("Argument Name:pWkcode. Primary Key Column must have a value (different from null or empty)");
            
            //Padr String parametesr with Spaces
            pWkcode = pWkcode.PadRight(4, ' ');



            Templates item = null;


            try
            {
                // The lookup is by identifier, so the four-character padded Wkcode must equal the
                // mapped id. A missing row gives null.
                item = Session.Get(typeof(Templates), pWkcode) as Templates;

                //if the criteria result is null , the element was not found
                if (item == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                throw;
            }
            finally
            {
               
            }
            
            return item;            
        }

        /// <summary>
        /// Both values are padded to their column widths before being compared: Dept to three
        /// characters and Wkcode to four. The result skips Filters, sorting and paging because it
        /// goes straight to GetAll(ICriteria). A null argument throws at PadRight.
        /// </summary>
        public TemplatesCollection GetByKeyDepartment(string pDept, string pWkcode)
        {
            ICriteria criteria = GetBasicCriteria();

            pDept = pDept.PadRight(3, ' ');
            criteria.Add(Restrictions.Eq("Dept", pDept));

            pWkcode = pWkcode.PadRight(4, ' ');
            criteria.Add(Restrictions.Eq("Wkcode", pWkcode));

            return GetAll(criteria);
        }

        /// <summary>
        /// Wkaction is padded to fifteen characters, so "CALL" is matched as "CALL" followed by
        /// eleven spaces.
        /// </summary>
        public TemplatesCollection GetByWOR_WKTACT(string pWkaction)
        {
            ICriteria criteria = GetBasicCriteria();

            pWkaction = pWkaction.PadRight(15, ' ');
            criteria.Add(Restrictions.Eq("Wkaction", pWkaction));

            return GetAll(criteria);
        }

        /// <summary>
        /// All three equalities must hold on the same row, with widths of fifteen, three and four
        /// characters. Like the other lookups, this ignores Filters.
        /// </summary>
        public TemplatesCollection GetByWOR_WKTACTION(string pWkaction, string pWktype, string pWkcode)
        {
            ICriteria criteria = GetBasicCriteria();

            pWkaction = pWkaction.PadRight(15, ' ');
            criteria.Add(Restrictions.Eq("Wkaction", pWkaction));

            pWktype = pWktype.PadRight(3, ' ');
            criteria.Add(Restrictions.Eq("Wktype", pWktype));

            pWkcode = pWkcode.PadRight(4, ' ');
            criteria.Add(Restrictions.Eq("Wkcode", pWkcode));

            return GetAll(criteria);
        }

        /// <summary>
        /// The fresh criteria carries only Filters, so the count covers the whole table narrowed by
        /// them.
        /// </summary>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion filter in Filters)
                criteria.Add(filter);
            return Count(criteria);
        }

        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            // The query returns a single row count. The projection is then cleared on the caller's
            // criteria.
            pCriteria.SetProjection(Projections.RowCount());
            int count = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return count;
        }

        /// <summary>
        /// Everything passing Filters is returned, unsorted and without a row limit.
        /// </summary>
        public TemplatesCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// The root alias "Templates" is shared by every query built here.
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            ICriteria criteria = Session.CreateCriteria(typeof(Templates), "Templates");
            if (criteria == null)
                throw new Exception("Failed to create criteria for Templates");
            return criteria;
        }

        public TemplatesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            // The new collection is given this factory, and List adds every matching row as the
            // criteria stands.
            TemplatesCollection list = new TemplatesCollection(this);
            pCriteria.List(list);
            return list;
        }

        public TemplatesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public TemplatesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public TemplatesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Example: (null, null, "Wkcode DESC", 0, 50) creates a basic criteria, adds Filters,
        /// orders by Wkcode descending and returns the first 50 rows.
        /// </summary>
        public TemplatesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                // The SQL fragment is added unchanged and refers to database columns.
                if (!String.IsNullOrEmpty(pSQLExpression))
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));

                foreach (ICriterion filter in Filters)
                    pCriteria.Add(filter);

                if (!String.IsNullOrEmpty(pSortExpression))
                    ApplySorting(pCriteria, pSortExpression);

                // Paging is always set, to 0 when no first row is given, so earlier paging on a
                // reused criteria does not remain.
                if (pFirstResult.HasValue)
                    pCriteria.SetFirstResult(pFirstResult.Value);
                else
                    pCriteria.SetFirstResult(0);

                // When no maximum is given, -1 is used as NHibernate's no-limit value.
                if (pMaxResult.HasValue)
                    pCriteria.SetMaxResults(pMaxResult.Value);
                else
                    pCriteria.SetMaxResults(-1);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                throw;
            }

            return GetAll(pCriteria);
        }

        /// <summary>
        /// A comma-separated list of items is accepted, each a property or a dotted path optionally
        /// ending in " DESC". Example: "Dept.Name DESC" orders the subcriteria aliased "Dept" by
        /// Name descending. If no subcriteria matches the alias, no order is added for that item.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            if (String.IsNullOrEmpty(pSortExpression))
                throw new ArgumentNullException("pSortExpression");

            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            if (criteriaImpl == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");

            foreach (string sortItem in pSortExpression.Split(','))
            {
                bool descending = sortItem.Trim().EndsWith(" DESC");
                string[] path = sortItem.Trim().Split('.');
                string propertyName = path[path.Length - 1].Trim();
                // "Wkcode DESC" loses its last five characters and becomes "Wkcode".
                if (descending)
                    propertyName = propertyName.Substring(0, propertyName.Length - 5);

                if (path.Length < 2)
                {
                    pCriteria.AddOrder(new Order(propertyName, !descending));
                }
                else
                {
                    // The alias is everything before the last dot, and only subcriteria with
                    // exactly that alias are ordered.
                    string alias = CnvPath(path);
                    foreach (ICriteria subCriteria in criteriaImpl.IterateSubcriteria())
                    {
                        if (subCriteria.Alias == alias)
                            subCriteria.AddOrder(new Order(propertyName, !descending));
                    }
                }
            }
        }

        /// <summary>
        /// ["Dept","Name"] gives "Dept", ["A","B","C"] gives "A.B", and one segment gives an empty
        /// string.
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null)
                throw new ArgumentNullException("pPath");

            string alias = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0)
                    alias += ".";
                alias += pPath[i];
            }
            return alias;
        }

        /// <summary>
        /// Lock with LockMode.None links a detached instance to the current session without locking
        /// its row.
        /// </summary>
        public void ReAttach(Templates pTemplates)
        {
            if (pTemplates == null)
                throw new ArgumentNullException("pTemplates");
            try
            {
                Session.Lock(pTemplates, LockMode.None);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// The object is saved as new. Default scope: commit, then close the session; on failure,
        /// roll back and rethrow.
        /// </summary>
        public void Insert(Templates pTemplates)
        {
            if (pTemplates == null)
                throw new ArgumentNullException("pTemplates");
            try
            {
                BeginTransaction(false);
                Session.Save(pTemplates);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string s = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// One transaction covers the whole sequence, so in the default scope a failure on any item
        /// also undoes the items saved before it.
        /// </summary>
        public void Insert(IEnumerable<Templates> pListTemplates)
        {
            if (pListTemplates == null)
                throw new ArgumentNullException("pListTemplates");
            try
            {
                BeginTransaction(false);
                foreach (Templates item in pListTemplates)
                    Session.Save(item);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string s = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Session.Update is used, so the object must already exist as a row.
        /// </summary>
        public void Save(Templates pTemplates)
        {
            if (pTemplates == null)
                throw new ArgumentNullException("pTemplates");
            try
            {
                BeginTransaction(false);
                Session.Update(pTemplates);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string s = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// In the default scope the delete is committed and the session closed in the same call.
        /// </summary>
        public void Delete(Templates pTemplates)
        {
            if (pTemplates == null)
                throw new ArgumentNullException("pTemplates");
            try
            {
                BeginTransaction(false);
                Session.Delete(pTemplates);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string s = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Every item is deleted within one transaction and committed together in the default
        /// scope.
        /// </summary>
        public void Delete(IEnumerable<Templates> pListTemplates)
        {
            if (pListTemplates == null)
                throw new ArgumentNullException("pListTemplates");
            try
            {
                BeginTransaction(false);
                foreach (Templates item in pListTemplates)
                    Session.Delete(item);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string s = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// The key is padded and fetched first; an empty key or a missing row throws before any
        /// delete.
        /// </summary>
        public void Delete(string pWkcode)
        {
            Templates item = Fetch(pWkcode);
            if (item == null)
                throw new Exception("Object not found , could not delete");
            Delete(item);
        }

        /// <summary>
        /// This checks for null and returns the same instance without touching the session.
        /// </summary>
        public Templates Dummy(Templates pTemplates)
        {
            if (pTemplates == null)
                throw new ArgumentNullException("pTemplates");
            return pTemplates;
        }
    }
}
