using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Impl;
using NHibernate.Metadata;
using NHibernate.Type;
using NHibernate.Criterion;
using Criterion = NHibernate.Criterion.ICriterion;

namespace DrameMex
{
    [System.ComponentModel.DataObject]
    public class WorkTypesFactory
    {
        #region MEMBERS
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private ITransaction _lastTransaction;
        private List<Criterion> _filters = new List<Criterion>();
        #endregion MEMBERS

        #region PROPERTIES
        /// <summary>
        /// The list is shared by reference. Changes made after assignment affect later Count and
        /// GetAll calls.
        /// </summary>
        public List<Criterion> Filters
        {
            get { return _filters; }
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
            get
            {
                // Every access goes back to SessionFactory. This class keeps no session of its
                // own.
                return SessionFactory.GetSession();
            }
        }
        #endregion PROPERTIES

        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public WorkTypesFactory()
        {

        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pSessionScope">SessionScope parameter defines if database operations must be performed from a single session and with a single transaction</param>
        public WorkTypesFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }
        #endregion CTOR

        #region DTOR
        /// <summary>
        /// Only writes a trace message. It neither commits nor rolls back, and it runs on the
        /// finalizer thread.
        /// </summary>
        ~WorkTypesFactory()
        {
            if (_sessionScope != SessionScope.SessionFactory)
            {
                if (_lastTransaction != null)
                {
                    if (_lastTransaction.IsActive)
                    {
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");

                    }
                    _lastTransaction = null;
                }
            }
        }
        #endregion DTOR

        #region TRANSACTION
        private void BeginTransaction(bool pForce)
        {
            // Outside the SessionFactory scope, a new transaction is only started when none is
            // held yet. This lets several Insert, Save or Delete calls share one transaction.
            if (_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }
        private void BeginTransaction()
        {
            BeginTransaction(true);
        }
        /// <summary>
        /// Unlike Commit, this runs in every scope. A failure in any CRUD method therefore undoes
        /// the whole shared transaction, including earlier calls.
        /// </summary>
        private void RollBack()
        {
            if (_lastTransaction == null) return;
            // A transaction that was already rolled back is only forgotten, not rolled back a
            // second time.
            if (_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }
        private void Commit(bool pForce)
        {
            // Outside the SessionFactory scope, the CRUD methods pass false and leave the
            // transaction open. The caller must then call Commit() and CloseSession(true).
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even if the commit throws, so the next
                    // BeginTransaction starts a new transaction.
                    _lastTransaction = null;
                }
            }
        }
        public void Commit()
        {
            Commit(true);
        }

        /// <summary>
        /// Returns null when no transaction has been started, or after a commit, rollback or forced
        /// close.
        /// </summary>
        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        #endregion TRANSACTION

        #region SESSION
        public void CloseSession(bool pForce)
        {
            if (_sessionScope == SessionScope.SessionFactory || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }

        #endregion SESSION

        #region ACCESSORS
        public WorkTypes Fetch(string pCode)
        {
            if (string.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
            // The stored key is compared padded to 4 characters, so "AB" is looked up as "AB  ". A
            // code longer than 4 characters is left unchanged.
            pCode = pCode.PadRight(4, ' ');

            WorkTypes vResult = null;
            try
            {
                ICriteria vCriteria = GetBasicCriteria();
                vCriteria.Add(Restrictions.Eq("Code", pCode));
                // UniqueResult throws if more than one row matches the padded code.
                vResult = (WorkTypes)vCriteria.UniqueResult();
                if (vResult == null) { return null; }
            }
            catch (Exception ex) { string pMsg = ex.Message; throw; }
            finally
            {
            }
            return vResult;
        }

        /// <summary>
        /// Recupère une instance de WorkTypes à partir de son id.
        /// </summary>
        /// <param name="pCode">L'id de l'objet à récupèrer.</param>
        /// <returns>L'objet s'il est trouvé, sinon null.</returns>
        public WorkTypes Get(string pCode)
        {
            if (string.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
            pCode = pCode.PadRight(4, ' ');

            WorkTypes _workTypes = null;
            try
            {
                // Loads by identifier, so an instance already in the session is returned without a
                // query.
                _workTypes = Session.Get(typeof(WorkTypes), pCode) as WorkTypes;
                if (_workTypes == null) { return null; }
            }
            catch (Exception ex) { string pMsg = ex.Message; throw; }
            finally
            {
            }
            return _workTypes;
        }
        #endregion ACCESSORS

        #region LIST ACCESSORS
        /// <summary>
        /// Count the total records on database (for paging feature on asp.net lists)
        /// </summary>
        /// <returns>the number of records on the database</returns>
        public int Count()
        {
            ICriteria vCriteria = GetBasicCriteria();
            foreach (Criterion vCriterion in Filters)
                vCriteria.Add(vCriterion);
            return Count(vCriteria);
        }

        /// <summary>
        /// Count the total records on database (for paging feature on asp.net lists)
        /// based on the nhibernate criteria            
        /// </summary>        
        /// <param name="pCriteria">the nhibernate criteria object</param>
        /// <returns>the number of records on the database</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            // The projection is cleared afterwards so the same criteria can then be listed as
            // entities instead of a row count.
            pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
            int vCnt = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return vCnt;
        }

        public WorkTypesCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }
        /// <summary>

        /// This function creates a base criteria. 

        /// Derived classes can implement this function to apply a default sort order 

        /// and to add default criterias.

        /// </summary>

        /// <returns>The base criteria to use</returns>

        public ICriteria GetBasicCriteria()
        {
            // The root alias "WorkTypes" is the name under which this entity appears in the
            // criteria. Subcriteria aliases are what ApplySorting matches against.
            ICriteria vCriteria = Session.CreateCriteria(typeof(WorkTypes), "WorkTypes");
            if (vCriteria == null) throw new Exception("Failed to create criteria for WorkTypes");
            return vCriteria;
        }
        /// <summary>
        /// Lists the criteria exactly as given, with no filters, sorting or paging added.
        /// </summary>
        public WorkTypesCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            WorkTypesCollection vCol = new WorkTypesCollection(this);
            pCriteria.List(vCol);
            return vCol;
        }

        public WorkTypesCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }
        public WorkTypesCollection GetAll(String pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll((ICriteria)null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public WorkTypesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>

        /// called by aspnet data objects only - creates a default criteria based on the filters and parameters passed

        /// </summary>
        public WorkTypesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            if (pCriteria == null) pCriteria = GetBasicCriteria();

            try
            {
                if (!(string.IsNullOrEmpty(pSQLExpression)))
                {
                    // The raw SQL restriction is ANDed with the filters below.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }
                // The filters are appended to whatever criteria is passed in. This overload,
                // GetAll() and Count() apply Filters, but GetAll(ICriteria) does not.
                foreach (Criterion vCriterion in Filters)
                {
                    pCriteria.Add(vCriterion); // filters contains a list of filters established trought the addfilter function
                }
                if (!(string.IsNullOrEmpty(pSortExpression)))
                {
                    ApplySorting(pCriteria, pSortExpression);
                }
                if (pFirstResult != null)
                {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else
                {
                    // Explicit defaults overwrite any paging left on a reused criteria. A max of
                    // -1 is NHibernate's "no limit".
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
            catch (Exception ex) { string pMsg = ex.Message; throw; }
            finally
            {

            }
            return GetAll(pCriteria);
        }
        /// <summary>        
        /// Supports the following syntax PropertyName.PropertyName.PropertyName {ASC | DESC} , PropertyName.PropertyName.PropertyName {ASC | DESC}
        /// </summary>
        /// <param name="pCriteria">The ICriteria object to which this sort will be applied(typicallyh generated via <code>owner.GetBasicCriteria</code></param>
        /// <param name="pSortExpression">The sort expression</param>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            CriteriaImpl vBaseCriteria = pCriteria as CriteriaImpl;
            // This check runs before any parsing, so even a plain one-level sort fails on an
            // ICriteria that is not a CriteriaImpl. IterateSubcriteria is only available on the
            // concrete type.
            if (vBaseCriteria == null) throw new Exception("ApplySorting can only work with CriteriaImpl");


            // Each comma-separated part sorts on its own. A trailing " DESC" or " ASC" is matched
            // case-sensitively, so "Code desc" keeps "desc" in the property name. The default is
            // ascending.
            string[] vSortCriteria = pSortExpression.Split(',');
            for (int vIdx = 0; vIdx < vSortCriteria.Length; vIdx++)
            {
                string vOneSort = vSortCriteria[vIdx].Trim();
                //this allow for default direction specification
                bool vDesc = vOneSort.EndsWith(" DESC"); //ASC by default

                string[] vSplittedSort = vOneSort.Split('.');
                string vLookup = vSplittedSort[vSplittedSort.Length - 1].Trim();
                if (vDesc)
                {
                    vLookup = vLookup.Substring(0, vLookup.Length - 5);
                }
                else if (vLookup.EndsWith(" ASC"))
                {
                    vLookup = vLookup.Substring(0, vLookup.Length - 4);
                }



                //nested sort syntax : Attempt.Parent.Code DESC
                if (vSplittedSort.Length < 2)
                {
                    pCriteria.AddOrder(new Order(vLookup, vDesc ? false : true));
                }
                else
                {
                    //walk to the right criteria for nested sorts
                    string vKey = CnvPath(vSplittedSort);


                    // A nested sort only applies to a subcriteria whose alias equals the path
                    // without its last part. For example, "Parent.Code DESC" orders the "Parent"
                    // subcriteria by "Code" descending. If no subcriteria has that alias, the sort
                    // is silently dropped.
                    foreach (ICriteria vSubCriteria in vBaseCriteria.IterateSubcriteria())
                    {
                        if (vSubCriteria.Alias == vKey)
                        {
                            vSubCriteria.AddOrder(new Order(vLookup, !vDesc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins every element but the last with '.'. For example, ["A","B","C DESC"] gives "A.B".
        /// A single element gives an empty string.
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string vRes = string.Empty;
            for (int vIdx = 0; vIdx < pPath.Length - 1; vIdx++)
            {
                if (vIdx > 0) vRes += ".";  //skip the last element (effective property)
                vRes += pPath[vIdx]; //append the properties together with the '.'
            }
            return vRes;
        }
        #endregion LIST ACCESSORS

        #region CRUD METHODS
        public void ReAttach(WorkTypes pWorkTypes)
        {
            if (pWorkTypes == null) throw new ArgumentNullException("pWorkTypes");
            try
            {
                // LockMode.None reassociates a detached instance with the session without taking a
                // database lock or checking its version.
                Session.Lock(pWorkTypes, LockMode.None);
            }
            catch (Exception ex) { string pMsg = ex.Message; throw; }
            finally
            {
            }
        }
        #endregion
        #region RELATION ITEMS ACCESSORS


        #endregion


        #region INSERT
        /// <summary>
        /// Persist a new WorkTypes instance in the database.
        /// </summary>
        /// <param name="pWorkTypes">The instance of the WorkTypes entity to persist.</param>
        public void Insert(WorkTypes pWorkTypes)
        {
            if (pWorkTypes == null) throw new ArgumentNullException("pWorkTypes");
            try
            {
                BeginTransaction(false);

                Session.Save(pWorkTypes);
                Commit(false);
            }
            catch (Exception ex) { RollBack(); string pMsg = ex.Message; throw; }
            finally
            {
                // In the SessionFactory scope the session is closed after every call, so entities
                // returned from it are detached afterwards.
                CloseSession(false);
            }
        }
        /// <summary>
        /// Persist a collection WorkTypes instance in the database.
        /// </summary>
        /// <export>supported</export>
        /// <param name="pListWorkTypes">The instance collection of the WorkTypes entity to persist.</param>
        public void Insert(IEnumerable<WorkTypes> pListWorkTypes)
        {
            if (pListWorkTypes == null) throw new ArgumentNullException("pListWorkTypes");
            try
            {
                BeginTransaction(false);
                // All items are saved in one transaction. In the SessionFactory scope, one failure
                // rolls back the whole batch. An empty sequence commits an empty transaction.
                foreach (WorkTypes item in pListWorkTypes)
                {
                    Session.Save(item);
                }
                Commit(false);
            }
            catch (Exception ex) { RollBack(); string pMsg = ex.Message; throw; }
            finally
            {
                CloseSession(false);
            }
        }

        #endregion INSERT

        #region SAVE
        /// <summary>
        /// Update a persisted WorkTypes instance in the database.
        /// </summary>
        /// <export>supported</export>
        /// <param name="pWorkTypes">The instance of the WorkTypes entity to be updated.</param>
        public void Save(WorkTypes pWorkTypes)
        {
            if (pWorkTypes == null) throw new ArgumentNullException("pWorkTypes");
            try
            {
                BeginTransaction(false);
                Session.Update(pWorkTypes);
                Commit(false);
            }
            catch (Exception ex) { RollBack(); string pMsg = ex.Message; throw; }
            finally
            {
                CloseSession(false);
            }
        }
        #endregion SAVE

        #region DELETE

        /// <summary>
        /// Delete the persisted WorkTypes instance from the database.
        /// </summary>
        /// <export>supported</export>
        /// <param name="pWorkTypes">The instance of the WorkTypes entity t be deleted.</param>
        public void Delete(WorkTypes pWorkTypes)
        {
            if (pWorkTypes == null) throw new ArgumentNullException("pWorkTypes");
            try
            {
                BeginTransaction(false);
                Session.Delete(pWorkTypes);
                Commit(false);
            }
            catch (Exception ex) { RollBack(); string pMsg = ex.Message; throw; }
            finally
            {
                CloseSession(false);
            }
        }
        /// <summary>
        /// Delete the persisted  collection WorkTypes instance from the database.
        /// </summary>
        /// <param name="pListWorkTypes">The  colletion instance of the WorkTypes entity t be deleted.</param>
        public void Delete(IEnumerable<WorkTypes> pListWorkTypes)
        {
            if (pListWorkTypes == null) throw new ArgumentNullException("pListWorkTypes");
            try
            {
                BeginTransaction(false);
                foreach (WorkTypes item in pListWorkTypes)
                {
                    Session.Delete(item);
                }
                Commit(false);
            }
            catch (Exception ex) { RollBack(); string pMsg = ex.Message; throw; }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Delete a WorkTypes instance from the database with the supplied instance's id.
        /// </summary>
        /// <export>supported</export>
        /// <param name="pCode">The Code of the instance to delete.</param>
        public void Delete(string pCode)
        {
            // Uses Fetch, so the code is padded and must match one row. A missing row throws
            // instead of returning silently.
            WorkTypes pWorkTypes = Fetch(pCode);
            if (pWorkTypes == null) throw new Exception("Object not found , could not delete");
            Delete(pWorkTypes);
        }
        #endregion DELETE

        #region DUMMY

        /// <summary>
        /// Persist the given transient instance, first assigning a generated identifier.
        /// </summary>
        /// <export>supported</export> 
        /// <param name="pWorkTypes">The instance to save.</param>
        /// <returns>The persistend WorkTypes already commited.</returns>
        public WorkTypes Dummy(WorkTypes pWorkTypes)
        {
            if (pWorkTypes == null) throw new ArgumentNullException("pWorkTypes");
            return pWorkTypes;
        }

        #endregion
    }
}
