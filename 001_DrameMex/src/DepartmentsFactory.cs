/*
 * Gives Departments records data access through NHibernate: lookups by the padded Code key, row
 * counts, sorted or paged listings built on one ICriteria, and inserts, updates and deletes. Every
 * query and write uses the Session property, which asks SessionFactory for a session on each use.
 * Each write follows the same path: BeginTransaction, the session call and Commit, with RollBack
 * on an exception and CloseSession in finally. With the default SessionScope.SessionFactory, each
 * write commits and closes by itself; with any other scope, writes share one transaction until the
 * caller calls Commit() and CloseSession(true). Count() and every GetAll overload except
 * GetAll(ICriteria) add the shared Filters list to the criteria they run.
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
    /// Represents a Data Access Object to work with Departments
    /// </summary>
    [DataObject()]
    public class DepartmentsFactory
    {
        /// <summary>
        /// The transaction this factory began and has not yet committed, rolled back or closed.
        /// Null means none is tracked, and that is what lets BeginTransaction(false) start a new
        /// one in a shared scope.
        /// </summary>
        private ITransaction _lastTransaction;

        /// <summary>
        /// The filters are added to whatever criteria object they are run against, so a criteria
        /// passed in by the caller is changed. The setter only replaces the list reference.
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
        /// The session is not kept here: each access calls SessionFactory.GetSession(), so that
        /// method decides which session a call uses.
        /// </summary>
        public ISession Session
        {
            get { return SessionFactory.GetSession(); }
        }

        /// <summary>
        /// With SessionScope.SessionFactory, each write method commits and closes by itself; any
        /// other value leaves committing and closing to the caller.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private List<ICriterion> _filters = new List<ICriterion>();

        public DepartmentsFactory()
        {
        }

        /// <summary>
        /// A scope other than SessionScope.SessionFactory lets several Insert, Save and Delete
        /// calls run in one transaction, which the caller ends with Commit() and then
        /// CloseSession(true).
        /// </summary>
        public DepartmentsFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }

        /// <summary>
        /// Writes a trace message from the finalizer if a transaction in a shared scope was left active.
        /// </summary>
        ~DepartmentsFactory()
        {
            // In the default scope, every write method clears the reference before it returns, so
            // only a shared scope is checked here.
            if (_sessionScope != SessionScope.SessionFactory && _lastTransaction != null)
            {
                if (_lastTransaction.IsActive)
                    System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                _lastTransaction = null;
            }
        }

        /// <summary>
        /// A transaction is started when the scope is the default, when forced, or when none is
        /// tracked. Example: in a shared scope, the first Insert starts one and a second Insert
        /// finds it tracked and joins it.
        /// </summary>
        private void BeginTransaction(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
                _lastTransaction = SessionFactory.BeginTransaction();
        }

        /// <summary>
        /// The forced form always starts a new transaction and replaces the tracked reference.
        /// </summary>
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        /// <summary>
        /// SessionFactory is asked to roll back only when a transaction is tracked and not already
        /// rolled back. The reference is cleared on every path, so the next write starts fresh.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null || _lastTransaction.WasRolledBack)
                { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// An unforced call commits only in the default scope; in a shared scope it leaves the
        /// transaction running. The finally clears the reference even when the commit throws, so
        /// the caller's RollBack then finds nothing tracked and returns without calling
        /// SessionFactory.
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
        /// This commits through SessionFactory whatever the scope, which is how a shared-scope
        /// caller ends its work.
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        /// <summary>
        /// The result is null whenever no transaction is tracked; in the default scope that holds
        /// outside a write call.
        /// </summary>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <summary>
        /// With pForce false this acts only in the default scope, which is how the write methods
        /// call it. A shared-scope caller must pass true for anything to close. The tracked
        /// transaction is dropped as well.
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
        ///Retrieves an instance of an <typeparamref name="Departments"/> object with the given primary key
        ///</summary>
        /// <remarks>
        ///Returns NULL of element was not found
        ///</remarks>
        public Departments Fetch(string pCode)
        {
            //Test parameters
            if (String.IsNullOrEmpty(pCode))
                throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
            
            //Padr String parametesr with Spaces
            pCode = pCode.PadRight(3, ' ');


            Departments item = null;


            try
            {

                // The key is padded to three characters before comparing, so "IT" is matched as
                // "IT " and a longer code stays as it is. The query goes to the database through
                // criteria, and Filters are not added here.
                ICriteria criteria = GetBasicCriteria();
                
                criteria.Add(Restrictions.Eq("Code", pCode));
                
                // UniqueResult gives null when no row matches and throws if more than one does.
                item = (Departments) criteria.UniqueResult();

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
        /// Retrieves an instance of an<typeparamref name="Departments"/> using the "get" method
        /// </summary>
        /// <remarks>
        /// Returns a NULL reference if the element does not exist, does NOT throw an exception
        /// </remarks>
        public Departments Get(string pCode)
        {
            //Test parameters
            if (String.IsNullOrEmpty(pCode)) 
                throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
            
            //Padr String parametesr with Spaces
            pCode = pCode.PadRight(3, ' ');



            Departments item = null;


            try
            {
                // Session.Get looks the object up by identifier, so the padded key must equal the
                // mapped id exactly. It gives null when no row exists.
                item = Session.Get(typeof(Departments), pCode) as Departments;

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
        /// The count runs on a fresh criteria, so it covers the whole table narrowed only by
        /// Filters.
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
            // The row-count projection makes the query return one integer. The projection is
            // cleared again before returning, so the caller's criteria no longer carries it.
            pCriteria.SetProjection(Projections.RowCount());
            int count = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return count;
        }

        /// <summary>
        /// No SQL, sort or paging is given, so this returns every row that passes Filters.
        /// </summary>
        public DepartmentsCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Every query method starts from this root criteria, whose alias is "Departments".
        /// </summary>
        public ICriteria GetBasicCriteria()
        {
            ICriteria criteria = Session.CreateCriteria(typeof(Departments), "Departments");
            if (criteria == null)
                throw new Exception("Failed to create criteria for Departments");
            return criteria;
        }

        public DepartmentsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            // The collection receives this factory, and List fills it with each matching row. The
            // criteria runs as given, with no filters, sort or paging added.
            DepartmentsCollection list = new DepartmentsCollection(this);
            pCriteria.List(list);
            return list;
        }

        public DepartmentsCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public DepartmentsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public DepartmentsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Steps run in this order: SQL restriction, filters, sorting, then paging. Example: (null,
        /// null, "Code DESC", 20, 10) builds a basic criteria, adds each filter, orders by Code
        /// descending and returns rows 21 to 30.
        /// </summary>
        public DepartmentsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A null criteria is replaced by the basic one, so the other GetAll overloads can pass
            // null.
            if (pCriteria == null)
                pCriteria = GetBasicCriteria();

            try
            {
                // The fragment is added as it stands, in database terms rather than mapped
                // property names.
                if (!String.IsNullOrEmpty(pSQLExpression))
                    pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));

                foreach (ICriterion filter in Filters)
                    pCriteria.Add(filter);

                if (!String.IsNullOrEmpty(pSortExpression))
                    ApplySorting(pCriteria, pSortExpression);

                // Without values, paging falls back to the first row and to -1, NHibernate's
                // no-limit value for the maximum, so a reused criteria drops any earlier paging.
                if (pFirstResult.HasValue)
                    pCriteria.SetFirstResult(pFirstResult.Value);
                else
                    pCriteria.SetFirstResult(0);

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
        /// The sort expression is a comma-separated list in which each item may end in " DESC";
        /// this check is case-sensitive and needs the space. A plain name orders the root criteria,
        /// and a dotted path orders the subcriteria whose alias is everything before the last dot.
        /// Example: "Code, Dept.Name DESC" orders the root by Code ascending and the subcriteria
        /// aliased "Dept" by Name descending. If no subcriteria has that alias, the item adds no
        /// order.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null)
                throw new ArgumentNullException("pCriteria");
            if (String.IsNullOrEmpty(pSortExpression))
                throw new ArgumentNullException("pSortExpression");

            // Subcriteria can be listed only through CriteriaImpl, so any other ICriteria is
            // refused, even for plain names.
            CriteriaImpl criteriaImpl = pCriteria as CriteriaImpl;
            if (criteriaImpl == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");

            foreach (string sortItem in pSortExpression.Split(','))
            {
                bool descending = sortItem.Trim().EndsWith(" DESC");
                string[] path = sortItem.Trim().Split('.');
                string propertyName = path[path.Length - 1].Trim();
                // The five characters of " DESC" are removed, so "Code DESC" becomes "Code".
                if (descending)
                    propertyName = propertyName.Substring(0, propertyName.Length - 5);

                if (path.Length < 2)
                {
                    pCriteria.AddOrder(new Order(propertyName, !descending));
                }
                else
                {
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
        /// The path segments except the last are joined with dots: ["A","B","Name"] gives "A.B",
        /// and a single segment gives an empty string.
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
        /// Lock with LockMode.None puts a detached instance back into the current session without a
        /// database lock or version check.
        /// </summary>
        public void ReAttach(Departments pDepartments)
        {
            if (pDepartments == null)
                throw new ArgumentNullException("pDepartments");
            try
            {
                Session.Lock(pDepartments, LockMode.None);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Session.Save adds the object as new. In the default scope it is committed and the
        /// session is closed before returning; a failure rolls back and rethrows the original
        /// exception.
        /// </summary>
        public void Insert(Departments pDepartments)
        {
            if (pDepartments == null)
                throw new ArgumentNullException("pDepartments");
            try
            {
                BeginTransaction(false);
                Session.Save(pDepartments);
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
        /// All items are saved in one transaction, so in the default scope a failure on any item
        /// also rolls back the items saved before it.
        /// </summary>
        public void Insert(IEnumerable<Departments> pListDepartments)
        {
            if (pListDepartments == null)
                throw new ArgumentNullException("pListDepartments");
            try
            {
                BeginTransaction(false);
                foreach (Departments item in pListDepartments)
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
        /// Session.Update is used here, so the object is written as an existing row, not inserted.
        /// </summary>
        public void Save(Departments pDepartments)
        {
            if (pDepartments == null)
                throw new ArgumentNullException("pDepartments");
            try
            {
                BeginTransaction(false);
                Session.Update(pDepartments);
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

        public void Delete(Departments pDepartments)
        {
            if (pDepartments == null)
                throw new ArgumentNullException("pDepartments");
            try
            {
                BeginTransaction(false);
                Session.Delete(pDepartments);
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
        /// Deleting every item in one transaction keeps the whole batch together, the same way the
        /// list Insert does.
        /// </summary>
        public void Delete(IEnumerable<Departments> pListDepartments)
        {
            if (pListDepartments == null)
                throw new ArgumentNullException("pListDepartments");
            try
            {
                BeginTransaction(false);
                foreach (Departments item in pListDepartments)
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
        /// The row is loaded by its padded key first. An empty key throws ArgumentException from
        /// Fetch, and a missing row throws before any delete.
        /// </summary>
        public void Delete(string pCode)
        {
            Departments item = Fetch(pCode);
            if (item == null)
                throw new Exception("Object not found , could not delete");
            Delete(item);
        }

        /// <summary>
        /// The same instance is returned after the null check, with no session or database work.
        /// </summary>
        public Departments Dummy(Departments pDepartments)
        {
            if (pDepartments == null)
                throw new ArgumentNullException("pDepartments");
            return pDepartments;
        }
    }
}
