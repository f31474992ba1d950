/*
 * Reads, counts and writes DebtCostingLedger records keyed by an int Postingref through
 * NHibernate. Queries begin from basic criteria, gain the Filters list, an optional SQL condition,
 * sort orders and paging, and are listed into a DebtCostingLedgerCollection. Each write wraps its
 * session call in BeginTransaction(false) and Commit(false), rolls back on exceptions, and calls
 * CloseSession(false) in finally. Under the default SessionScope.SessionFactory, every write is
 * committed and closed at once. Under another scope the writes share one transaction that stays
 * open until the caller calls Commit() and CloseSession(true).
 */
namespace DrameMex {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using NHibernate.Criterion;
    using System.ComponentModel;
    using NHibernate;
    using NHibernate.Impl;
    
    
    [DataObject()]
    public class DebtCostingLedgerFactory {
        /// <summary>
        /// Decides whether unforced commits and closes take effect; only
        /// SessionScope.SessionFactory lets them through.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        
        /// <summary>
        /// Live list added to the criteria of Count() and of the five-argument GetAll on every
        /// call; replacing it through the setter affects all later queries.
        /// </summary>
        private List<ICriterion> _filters = new List <ICriterion>();
        
        /// <summary>
        /// Null whenever no transaction is open through this factory; commit, rollback and close
        /// all reset it.
        /// </summary>
        private ITransaction _lastTransaction;

        public DebtCostingLedgerFactory() {
        }
        
        public DebtCostingLedgerFactory(SessionScope pSessionScope) {
            this._sessionScope = pSessionScope;
        }

        public List<ICriterion> Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }

        public ISession Session {
            get {
                // Every access asks SessionFactory.GetSession() again; the factory keeps no
                // session reference of its own.
                return SessionFactory.GetSession();
            }
        }
        
        /// <summary>
        /// With a non-default scope, a transaction still active at finalization is only traced here, so a
        /// caller that begins work through this factory must commit or roll back before dropping
        /// it.
        /// </summary>
        ~DebtCostingLedgerFactory() {
            if ((this._sessionScope != SessionScope.SessionFactory)) 
            {
                if ((this._lastTransaction != null)) {
                    if (this._lastTransaction.IsActive) {
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                    }
                    this._lastTransaction = null;
                }
            }
        }
        
        /// <summary>
        /// A new transaction starts under the default scope, when forced, or when none is recorded.
        /// Under another scope, an unforced call with a recorded transaction keeps using it, so two
        /// Inserts in a row share one transaction.
        /// </summary>
        private void BeginTransaction(bool pForce) {
            if (((this._sessionScope == SessionScope.SessionFactory) 
                        || (pForce == true)
                        || (this._lastTransaction == null))) {
                this._lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        private void BeginTransaction() {
            this.BeginTransaction(true);
        }
        
        private void RollBack() {
            // Safe to call with nothing open: a null field returns at once, and an already
            // rolled-back transaction is only forgotten.
            if ((this._lastTransaction == null)) {
                return;
            }
            if (this._lastTransaction.WasRolledBack) {
                this._lastTransaction = null;
                return;
            }
            SessionFactory.RollBackTransaction();
            this._lastTransaction = null;
        }
        
        private void Commit(bool pForce) {
            // Returning early here is what keeps a non-default scope's transaction open across
            // several writes.
            if (((this._sessionScope != SessionScope.SessionFactory) 
                        && (pForce != true))) {
                return;
            }
            try {
                // The field is cleared in finally, so a failed commit still leaves no recorded
                // transaction.
                SessionFactory.CommitTransaction();
            }
            finally {
                this._lastTransaction = null;
            }
        }
        
        public void Commit() {
            // Forced commit, taking effect under any scope.
            this.Commit(true);
        }
        
        public ITransaction GetCurrentTransaction() {
            return this._lastTransaction;
        }
        
        public void CloseSession(bool pForce) {
            // Unforced closes are ignored under a non-default scope, which keeps the session alive
            // between the caller's writes.
            if (((this._sessionScope != SessionScope.SessionFactory) 
                        && (pForce != true))) {
                return;
            }
            SessionFactory.CloseSession();
            this._lastTransaction = null;
        }
        
        /// <summary>
        /// Fetch an object from persistance but only if exist.
        /// </summary>
        public DebtCostingLedger Fetch(int pPostingref) {
            DebtCostingLedger tempDebtCostingLedger = default(DebtCostingLedger);
            try {
                // Finds the record with a query on Postingref; UniqueResult gives null for no
                // match and allows at most one.
                ICriteria tempICriteria = this.GetBasicCriteria();
                tempICriteria.Add(Restrictions.Eq("Postingref", pPostingref));
                tempDebtCostingLedger = ((DebtCostingLedger)(tempICriteria.UniqueResult()));
                if ((tempDebtCostingLedger == null)) {
                    return null;
                }
            }
            catch (System.Exception exc) {
                string message = exc.Message;
                throw;
            }
            finally {
            }
            return tempDebtCostingLedger;
        }
        
        /// <summary>
        /// Get an object from persistance. Returns null if not exist.
        /// </summary>
        public DebtCostingLedger Get(int pPostingref) {
            DebtCostingLedger tempDebtCostingLedger = default(DebtCostingLedger);
            try {
                // Load by identifier: a missing row gives null rather than an exception.
                tempDebtCostingLedger = this.Session.Get(typeof(DebtCostingLedger), pPostingref) as DebtCostingLedger;
                if ((tempDebtCostingLedger == null)) {
                    return null;
                }
            }
            catch (System.Exception exc) {
                string message = exc.Message;
                throw;
            }
            finally {
            }
            return tempDebtCostingLedger;
        }
        
        /// <summary>
        /// Get number of records
        /// </summary>
        public int Count() {
            // Counts with every Filters entry applied but without SQL conditions or paging.
            ICriteria tempICriteria = this.GetBasicCriteria();
            foreach (ICriterion expression in this.Filters)
                tempICriteria.Add(expression);
            return this.Count(tempICriteria);
        }
        
        public int Count(ICriteria pCriteria) {
            if ((pCriteria == null)) {
                throw new ArgumentNullException("pCriteria");
            }
            // RowCount replaces the select list for one query, and the projection is cleared
            // afterwards so the criteria can list entities again.
            pCriteria.SetProjection(Projections.RowCount());
            int iTotalRecords = pCriteria.UniqueResult<System.Int32>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return iTotalRecords;
        }
        
        public DebtCostingLedgerCollection GetAll() {
            // Goes through the five-argument overload, which adds the filters and sets offset zero
            // with no row limit.
            return this.GetAll(this.GetBasicCriteria(), null, null, null, null);
        }

        public ICriteria GetBasicCriteria() {
            // New criteria on the session of the moment, rooted at the alias "DebtCostingLedger".
            ICriteria tempICriteria = this.Session.CreateCriteria(typeof(DebtCostingLedger), "DebtCostingLedger");
            if ((tempICriteria == null)) {
                throw new System.Exception("Failed to create criteria for DebtCostingLedger");
            }
            return tempICriteria;
        }
        
        public DebtCostingLedgerCollection GetAll(ICriteria pCriteria) {
            if ((pCriteria == null)) {
                throw new ArgumentNullException("pCriteria");
            }
            // Gets this factory through its constructor before List fills it.
            DebtCostingLedgerCollection tempDebtCostingLedgerCollection = new DebtCostingLedgerCollection(this);
            pCriteria.List(tempDebtCostingLedgerCollection);
            return tempDebtCostingLedgerCollection;
        }

        public DebtCostingLedgerCollection GetAll(ICriteria pCriteria, string pSortExpression) {
            return this.GetAll(pCriteria, null, pSortExpression, null, null);
        }

        public DebtCostingLedgerCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult) {
            return this.GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public DebtCostingLedgerCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult) {
            return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public DebtCostingLedgerCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult) {
            // The criteria passed in is modified, not copied; additions made here remain for the
            // caller's later use of it.
            if ((pCriteria == null)) {
                pCriteria = this.GetBasicCriteria();
            }
            try {
                // A raw SQL restriction is added first, then each filter, then orders, then
                // paging.
                if ((!(string.IsNullOrEmpty(pSQLExpression)))) {
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }
                foreach (ICriterion expression in this.Filters) {
                    pCriteria.Add(expression);
                }
                if ((!(string.IsNullOrEmpty(pSortExpression)))) {
                    this.ApplySorting(pCriteria, pSortExpression);
                }
                if ((pFirstResult.HasValue == true)) {
                    pCriteria.SetFirstResult(pFirstResult.Value);
                }
                else {
                    // Resets any earlier offset on a reused criteria object to the first row.
                    pCriteria.SetFirstResult(0);;
                }
                if ((pMaxResult.HasValue == true)) {
                    pCriteria.SetMaxResults(pMaxResult.Value);
                }
                else {
                    pCriteria.SetMaxResults(-1); // get all records
                }
            }
            catch (System.Exception exc) {
                string message = exc.Message;
                throw;
            }
            finally {
            }
            return this.GetAll(pCriteria);
        }

        /// <summary>
        /// Splits a comma-separated sort string and adds one order per entry, descending only for
        /// entries that end in " DESC" in upper case. A name without dots is ordered on the root; a
        /// dotted name is ordered on each existing subcriteria whose alias equals its path. The
        /// cast to CriteriaImpl gives access to IterateSubcriteria.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression) {
            if ((pCriteria == null)) {
                throw new ArgumentNullException("pCriteria");
            }
            if ((string.IsNullOrEmpty(pSortExpression))) {
                throw new ArgumentNullException("pSortExpression");
            }
            CriteriaImpl crit = (pCriteria as CriteriaImpl);
            if ((crit == null)) {
                throw new System.Exception("ApplySorting can only work with CriteriaImpl");
            }
            string[] sortExpressions = pSortExpression.Split(',');
            for (int i = 0; (i < sortExpressions.Length); i = (i + 1)) {
                string sortExpression = sortExpressions[i].Trim();
                // Example: "Account.Total DESC" splits into ["Account", "Total DESC"]. Dropping
                // five characters gives "Total", CnvPath gives "Account", and a descending order
                // lands on the subcriteria aliased "Account".
                bool decending = sortExpression.EndsWith(" DESC");
                string[] sortProperty = sortExpression.Split('.');
                string property = sortProperty[(sortProperty.Length - 1)].Trim();
                if ((decending == true)) {
                    property = property.Substring(0, (property.Length - 5));
                }
                // "Total" alone has one part and is ordered on the root criteria.
                if ((sortProperty.Length < 2)) {
                    pCriteria.AddOrder(new Order(property, !(decending)));
                }
                else {
                    string tempPath = this.CnvPath(sortProperty);
                    // An entry whose path matches no subcriteria alias is silently skipped.
                    foreach (ICriteria tempICriteria in crit.IterateSubcriteria()) {
                        if ((tempICriteria.Alias == tempPath)) {
                            tempICriteria.AddOrder(new Order(property, !(decending)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the alias path from all parts except the last: ["x", "y", "Total"] becomes
        /// "x.y".
        /// </summary>
        private string CnvPath(string[] pPath) {
            if ((pPath == null)) {
                throw new ArgumentNullException("pPath");
            }
            string newPath = string.Empty;
            for (int i = 0; (i < (pPath.Length - 1)); i = (i + 1)) {
                if ((i > 0)) {
                    newPath = (newPath + ".");
                }
                newPath = (newPath + pPath[i]);
            }
            return newPath;
        }

        public void ReAttach(DebtCostingLedger pDebtCostingLedger) {
            if ((pDebtCostingLedger == null)) {
                throw new ArgumentNullException("pDebtCostingLedger");
            }
            try {
                // Reattaches a detached instance to the current session without taking a database
                // lock, so later lazy loads and updates can use it.
                this.Session.Lock(pDebtCostingLedger, NHibernate.LockMode.None);
            }
            catch (System.Exception exc) {
                string message = exc.Message;
                throw;
            }
            finally {
            }
        }

        public void Insert(DebtCostingLedger pDebtCostingLedger) {
            if ((pDebtCostingLedger == null)) {
                throw new ArgumentNullException("pDebtCostingLedger");
            }
            try {
                // An exception from the save or the commit triggers RollBack before it is
                // rethrown, and the finally still runs the unforced close.
                this.BeginTransaction(false);
                this.Session.Save(pDebtCostingLedger);
                this.Commit(false);
            }
            catch (System.Exception exc) {
                this.RollBack();
                string message = exc.Message;
                throw;
            }
            finally {
                this.CloseSession(false);
            }
        }
        
        public void Insert(IEnumerable<DebtCostingLedger> pListDebtCostingLedger) {
            if ((pListDebtCostingLedger == null)) {
                throw new ArgumentNullException("pListDebtCostingLedger");
            }
            try {
                this.BeginTransaction(false);
                // Saves every item in one transaction; one failure rolls back all saves made so
                // far in that transaction.
                foreach (DebtCostingLedger tempDebtCostingLedger in pListDebtCostingLedger) {
                    this.Session.Save(tempDebtCostingLedger);
                }
                this.Commit(false);
            }
            catch (System.Exception exc) {
                this.RollBack();
                string message = exc.Message;
                throw;
            }
            finally {
                this.CloseSession(false);
            }
        }

        public void Save(DebtCostingLedger pDebtCostingLedger) {
            if ((pDebtCostingLedger == null)) {
                throw new ArgumentNullException("pDebtCostingLedger");
            }
            try {
                this.BeginTransaction(false);
                // Update assumes the record already exists and schedules an UPDATE for it.
                this.Session.Update(pDebtCostingLedger);
                this.Commit(false);
            }
            catch (System.Exception exc) {
                this.RollBack();
                string message = exc.Message;
                throw;
            }
            finally {
                this.CloseSession(false);
            }
        }

        public void Delete(DebtCostingLedger pDebtCostingLedger) {
            if ((pDebtCostingLedger == null)) {
                throw new ArgumentNullException("pDebtCostingLedger");
            }
            try {
                this.BeginTransaction(false);
                // Deletes in a transaction that commits here only under the default scope.
                this.Session.Delete(pDebtCostingLedger);
                this.Commit(false);
            }
            catch (System.Exception exc) {
                this.RollBack();
                string message = exc.Message;
                throw;
            }
            finally {
                this.CloseSession(false);
            }
        }

        public void Delete(IEnumerable<DebtCostingLedger> pListDebtCostingLedger) {
            if ((pListDebtCostingLedger == null)) {
                throw new ArgumentNullException("pListDebtCostingLedger");
            }
            try {
                this.BeginTransaction(false);
                // One transaction covers every delete in the sequence, so a failure undoes the
                // earlier ones.
                foreach (DebtCostingLedger tempDebtCostingLedger in pListDebtCostingLedger) {
                    this.Session.Delete(tempDebtCostingLedger);
                }
                this.Commit(false);
            }
            catch (System.Exception exc) {
                this.RollBack();
                string message = exc.Message;
                throw;
            }
            finally {
                this.CloseSession(false);
            }
        }

        /// <summary>
        /// Delete object with pPostingref provided. This method WILL NOT delete dependent children. This method will throw if object is not found.
        /// </summary>
        public void Delete(int pPostingref) {
            // Looking the record up first means a missing Postingref throws "Object not found"
            // before any transaction begins.
            DebtCostingLedger tempDebtCostingLedger = this.Fetch(pPostingref);
            if ((tempDebtCostingLedger == null)) {
                throw new System.Exception("Object not found , could not delete");
            }
            this.Delete(tempDebtCostingLedger);
        }

        public DebtCostingLedger Dummy(DebtCostingLedger pDebtCostingLedger) {
            // Hands back the given instance unchanged once it is known not to be null.
            if ((pDebtCostingLedger == null)) {
                throw new ArgumentNullException("pDebtCostingLedger");
            }
            return pDebtCostingLedger;
        }
    }
}
