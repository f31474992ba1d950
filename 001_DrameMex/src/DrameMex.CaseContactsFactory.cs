using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    /// <summary>
    /// Data access for CaseContacts rows, whose key is made of Casecode, Contype and Connum.
    /// Transactions and sessions follow the same scope rules as the other factory: Transaction
    /// scope commits and closes on each write, and other scopes join one transaction that the
    /// caller ends with Commit() and CloseSession(true).
    /// </summary>
    [System.ComponentModel.DataObject]
    public class CaseContactsFactory
    {
        // #region Attributes
        private SessionScope _sessionScope = SessionScope.SessionFactory;

        private ITransaction _lastTransaction;
        // #endregion

        // #region Properties
        private List<ICriterion> _filters = new List<ICriterion>();

        /// <summary>
        /// Every criterion here is added to each query built by the five-argument GetAll on this
        /// instance, and to Count. Fetch, FetchVirtual and GetByKeyAssignedContacts do not read it.
        /// </summary>
        public List<ICriterion> Filters
        {
            get { return _filters; }
            set { if (_filters != value) _filters = value; }
        }

        /// <summary>
        /// Each read asks SessionFactory again, so the session can change after CloseSession.
        /// </summary>
        public ISession Session
        {
            get
            {
                return SessionFactory.GetSession();
            }
        }
        // #endregion

        // #region Constructors
        /// <summary>
        /// ctr
        /// </summary>
        public CaseContactsFactory()
        {
        }

        /// <summary>
        /// ctr(SessionScope)
        /// </summary>
        /// <param name="pSessionScope">
        /// Determines if it will share the session.
        /// e.g. SessionFactory (default), Transaction.
        /// </param>
        public CaseContactsFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        }
        // #endregion

        // #region Destructors
        /// <summary>
        /// dtr
        /// </summary>
        ~CaseContactsFactory()
        {
            // Only non-default scopes are checked. An exception thrown from a finalizer ends the
            // process, so a transaction that is never ended is only reported as a trace message.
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
        // #endregion

        // #region Control Methods
        private void BeginTransaction(bool pForce)
        {
            // A transaction that is already held is joined unless the scope is Transaction or the
            // start is forced.
            if (_sessionScope == SessionScope.PerOperation || pForce || _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }

        private void BeginTransaction()
        {
            BeginTransaction(true);
        }

        private void RollBack()
        {
            if (_lastTransaction == null)
            {
                return;
            }
            // A transaction that was already rolled back is skipped and its reference cleared, so
            // later non-forced writes start a new one.
            if (_lastTransaction.WasRolledBack)
            {
                _lastTransaction = null;
                return;
            }
            SessionFactory.RollBackTransaction();
            _lastTransaction = null;
        }

        /// <summary>
        /// Shared-scope writes stay uncommitted until the caller uses Commit(). Only Transaction
        /// scope or a forced call commits here.
        /// </summary>
        private void Commit(bool pForce)
        {
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                    // The reference is cleared even if the commit throws, so the next write starts
                    // clean.
                    _lastTransaction = null;
                }
            }
        }

        /// <summary>
        /// Public commit that ignores the scope and ends any batched writes.
        /// </summary>
        public void Commit()
        {
            Commit(true);
        }

        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }

        /// <param name="pForce">
        /// False will close session only with SessionScope = Transaction
        /// </param>
        public void CloseSession(bool pForce)
        {
            // The transaction reference is dropped together with the session it belonged to.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }
        // #endregion

        /// <summary>
        /// pCasecode : Column Casecode Primary Key.
        /// pContype : Column Contype Primary Key.
        /// pConnum : Column Connum Primary Key.
        /// </summary>
        /// <param name="pCasecode">Column Casecode Primary Key</param>
        /// <param name="pContype">Column Contype Primary Key</param>
        /// <param name="pConnum">Column Connum Primary Key</param>
        /// <returns>
        /// Retrun casted type. Null instead.
        /// </returns>
        public CaseContacts Fetch(string pCasecode, string pContype, short pConnum)
        {
            CaseContacts retVal = null;

            try
            {
                if (string.IsNullOrEmpty(pCasecode))
                    throw new ArgumentException("Argument Name:pCasecode. Primary Key Column must have a value (different from null or empty)");
                // The key parts are padded to their stored widths: Casecode to 11 and Contype to
                // 12. For example "C1" becomes "C1" followed by 9 spaces. Connum is numeric and
                // needs no padding.
                pCasecode = pCasecode.PadRight(11, ' ');
                if (string.IsNullOrEmpty(pContype))
                    throw new ArgumentException("Argument Name:pContype. Primary Key Column must have a value (different from null or empty)");
                pContype = pContype.PadRight(12, ' ');

                ICriteria criteria = GetBasicCriteria();
                criteria.Add(Restrictions.Eq("Casecode", pCasecode));
                criteria.Add(Restrictions.Eq("Contype", pContype));
                criteria.Add(Restrictions.Eq("Connum", pConnum));
                // UniqueResult throws if the three key values match more than one row.
                retVal = (CaseContacts) criteria.UniqueResult();
                if (retVal == null)
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                
            }
            return retVal;
        }
        /// <summary>
        /// Unlike the other lookups, this one does not check its arguments. A null pCasecode or
        /// pNamecode throws NullReferenceException when it is padded. A null pAssignedContact is
        /// passed as it is to an equality expression.
        /// </summary>
        public CaseContactsCollection GetByKeyAssignedContacts(decimal? pAssignedContact, string pCasecode, string pNamecode)
        {
            ICriteria criteria = GetBasicCriteria();

            criteria.Add(Restrictions.Eq("AssignedContact", pAssignedContact));

            pCasecode = pCasecode.PadRight(11, ' ');
            // Property names must match the mapping exactly as it is written.
            criteria.Add(Restrictions.Eq("Casecode", pCasecode));
            // Namecode is padded to a width of 6.
            pNamecode = pNamecode.PadRight(6, ' ');
            criteria.Add(Restrictions.Eq("Namecode", pNamecode));

            return GetAll(criteria);

        }
        /// <summary>
        /// pVirtualKey: "[Casecode],[Contype],[Connum]" SEPARATOR is ^
        /// </summary>
        /// <param name="pVirtualKey">Composite primary key column names separated by  ^ </param>
        /// <returns>
        /// Retrun casted type. Null instead.
        /// </returns>
        public CaseContacts FetchVirtual(string pVirtualKey)
        {
            if (string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");

            // Exactly three parts are required. For example "C1^PLAINTIFF^3" gives Casecode "C1",
            // Contype "PLAINTIFF" and Connum 3. A value containing ^ cannot be used as a key part.
            string[] key = pVirtualKey.Split('^');
            if (key.Length != 3)
                throw new Exception("The virtual key format does not match the number of expected key values");

            string p_Casecode; 
            string p_Contype; 
            short p_Connum; 

            p_Casecode = key[0]; 
            p_Contype = key[1]; 
            // short.Parse throws for text that is not a number or that falls outside -32768 to
            // 32767.
            p_Connum = short.Parse(key[2]);

            return Fetch(p_Casecode, p_Contype, p_Connum);
        }

        /// <summary>
        /// Counts all using GetBasicCriteria()
        /// </summary>
        /// <returns>Number of CaseContacts</returns>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion filter in Filters)
                criteria.Add(filter);
            return Count(criteria);
        }

        /// <summary>
        /// Counts all using the specified criteria
        /// </summary>
        /// <param name="pCriteria">Criteria to be applied count count query</param>
        /// <returns>Number of CaseContactss</returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The projection is cleared afterwards so the criteria can still be used to list
            // entities.
            pCriteria.SetProjection(Projections.RowCount());
            int retVal = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return retVal;
        }
        /// <summary>
        /// Retrieves all CaseContacts Objects.
        /// </summary>
        /// <returns>
        /// Returns a CaseContactsCollection
        /// </returns>
        public CaseContactsCollection GetAll()
        {
            return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        /// <summary>
        /// Creates a criteria for the CaseContacts
        /// </summary>
        /// <returns>
        /// An nhibernate criteria with alias CaseContacts
        /// </returns>
        public ICriteria GetBasicCriteria()
        {
            ICriteria retVal = Session.CreateCriteria(typeof(CaseContacts), "CaseContacts");

            if (retVal == null) throw new Exception("Failed to create criteria for CaseContacts");

            return retVal;
        }
        /// <summary>
        /// Interfaces with the datasession and retrieves all records
        /// that matches the criteria given
        /// </summary>
        /// <param name="pCriteria">Nhibernate Criteria</param>
        /// <returns>CaseContactsCollection</returns>
        public CaseContactsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The collection is handed this factory for later access through the same scope.
            CaseContactsCollection retVal = new CaseContactsCollection(this);
            pCriteria.List(retVal);

            return retVal;
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pCriteria">Criteria of the query</param>
        /// <param name="pSortExpression">Sorting expression ie.: Customer.Name</param>
        /// <returns>A collection of CaseContacts</returns>
        public CaseContactsCollection GetAll(ICriteria pCriteria, string pSortExpression)
        {
            return GetAll(pCriteria, null, pSortExpression, null, null);
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pSortExpression">Sorting expression ie.: Customer.Name</param>
        /// <param name="pFirstResult">First result to begin fetching sequence from database</param>
        /// <param name="pMaxResult">Max number of results to fetch</param>
        /// <returns>A collection of CaseContacts</returns>
        public CaseContactsCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pSortExpression">Sorting expression ie.: Customer.Name</param>
        /// <param name="pFirstResult">First result to begin fetching sequence from database</param>
        /// <param name="pMaxResult">Max number of results to fetch</param>
        /// <returns>A collection of CaseContacts</returns>
        public CaseContactsCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        /// <summary>
        /// Retrieves results using the criteria applying 
        /// the sorting expression.
        /// </summary>
        /// <param name="pSQLExpression">SQL complement to be added as an expression to the criteria</param>
        /// <param name="pSortExpression">Sorting expression ie.: Casecode DESC</param>
        /// <param name="pFirstResult">First result to begin fetching sequence from database</param>
        /// <param name="pMaxResult">Max number of results to fetch</param>
        /// <returns>A collection of CaseContacts</returns>
        public CaseContactsCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
        {
            // A criteria that is passed in is changed in place and keeps the SQL, filters, order
            // and paging added here.
            if (pCriteria == null) pCriteria = GetBasicCriteria();

            try
            {
                if (!string.IsNullOrEmpty(pSQLExpression))
                {
                    // Inserted into the WHERE clause as raw SQL text.
                    pCriteria.Add(Expression.Sql(pSQLExpression));
                }

                foreach (ICriterion filter in Filters)
                {
                    pCriteria.Add(filter);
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
                {
                    // The paging is always reset. A maximum of -1 removes the row limit.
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
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                throw;
            }
            finally 
            {
            }

            return GetAll(pCriteria);
        }

        /// <summary>
        /// The sort syntax is comma-separated paths, each with an optional " DESC". For example
        /// "Casecode DESC, Contact.Name" orders by Casecode descending, then by Name on the
        /// subcriteria whose alias is "Contact". A dotted path whose alias matches no subcriteria
        /// is ignored.
        /// </summary>
        protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");

            NHibernate.Impl.CriteriaImpl crit = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (crit == null)
                throw new Exception("ApplySorting can only work with CriteriaImpl");
            string[] wholeSort = pSortExpression.Split(',');
            for (int i = 0; i < wholeSort.Length; ++i)
            {
                string sortProperty = wholeSort[i].Trim();
                // The match is case-sensitive, so "Casecode desc" is not read as descending.
                bool isDesc = sortProperty.EndsWith(" DESC");
                string[] propertyPath = sortProperty.Split('.');
                string property = propertyPath[propertyPath.Length - 1].Trim();
                if (isDesc)
                {
                    // Removes the 5 characters of " DESC" from the trimmed property.
                    property = property.Substring(0, property.Length - 5);
                }
                if (propertyPath.Length < 2)
                {
                    pCriteria.AddOrder(new Order(property, !isDesc));
                }
                else
                {
                    string pathSection = CnvPath(propertyPath);

                    foreach (ICriteria subCrit in crit.IterateSubcriteria())
                    {
                        if (subCrit.Alias == pathSection)
                        {
                            subCrit.AddOrder(new Order(property, !isDesc));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Joins all segments except the last into an alias. For example ["A","B","Prop"] gives
        /// "A.B".
        /// </summary>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string retVal = string.Empty;
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0) retVal += ".";
                retVal += pPath[i];
            }
            return retVal;
        }
        /// <summary>
        /// Reassociates a transient instance with a session.
        /// </summary>
        /// <param name="pCaseContacts">The CaseContacts object</param>
        public void ReAttach(CaseContacts pCaseContacts)
        {
            if (pCaseContacts == null)
                throw new ArgumentNullException("pCaseContacts");

            try
            {
                // Attaches the detached object without a query or a database lock. It fails if the
                // object was changed.
                Session.Lock(pCaseContacts, LockMode.None);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Insert a CaseContacts instance
        /// </summary>
        /// <param name="pCaseContacts">The CaseContacts entity instance to insert</param>
        public void Insert(CaseContacts pCaseContacts)
        {
            if (pCaseContacts == null) throw new ArgumentNullException("pCaseContacts");

            try
            {
                // Begin or join, write, commit only under Transaction scope, roll back and rethrow
                // on failure, and close only under Transaction scope.
                BeginTransaction(false);
                Session.Save(pCaseContacts);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Inserts a list of CaseContactss
        /// </summary>
        /// <param name="pListCaseContacts">The list with CaseContacts entities instance to insert</param>
        public void Insert(IEnumerable<CaseContacts> pListCaseContacts)
        {
            if (pListCaseContacts == null) throw new ArgumentNullException("pListCaseContacts");

            try
            {
                BeginTransaction(false);
                // One transaction covers the whole list, so a failure rolls back the earlier items
                // too.
                foreach (CaseContacts entity in pListCaseContacts)
                    Session.Save(entity);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Updates a CaseContacts instance
        /// </summary>
        /// <param name="pCaseContacts">The CaseContacts instance to be updated on database</param>
        public void Save(CaseContacts pCaseContacts)
        {
            if (pCaseContacts == null)
                throw new ArgumentNullException("pCaseContacts");

            try
            {
                BeginTransaction(false);
                // Update fails if the session already holds another instance with the same
                // composite key, or if the object was never saved.
                Session.Update(pCaseContacts);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Delete a CaseContacts instance. You must specify previously that you
        /// are either doing cascade deletes or intelligent deletes where
        /// the dependant currency is deleted and the core object is maintained
        /// since it must be the parent part of the relationship.
        /// </summary>
        /// <param name="pCaseContacts">The instance to be deleted</param>
        public void Delete(CaseContacts pCaseContacts)
        {
            if (pCaseContacts == null)
                throw new ArgumentNullException("pCaseContacts");

            try
            {
                BeginTransaction(false);
                Session.Delete(pCaseContacts);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// Deletes a collection of CaseContacts. You must specify previously that you
        /// are either doing cascade deletes or intelligent deletes where
        /// the dependant currency is deleted and the core object is maintained
        /// since it must be the parent part of the relationship.
        /// </summary>
        /// <param name="pListCaseContacts">The collection of CaseContactss to be deleted</param>
        public void Delete(IEnumerable<CaseContacts> pListCaseContacts)
        {
            if (pListCaseContacts == null) throw new ArgumentNullException("pListCaseContacts");

            try
            {
                BeginTransaction(false);
                foreach (CaseContacts entity in pListCaseContacts)
                    Session.Delete(entity);
                Commit(false);
            }
            catch (Exception ex)
            {
                RollBack();
                string errorMessage = ex.Message;
                throw;
            }
            finally
            {
                CloseSession(false);
            }
        }

        /// <summary>
        /// pCasecode : Column Casecode Primary Key
        /// pContype : Column Contype Primary Key
        /// pConnum : Column Connum Primary Key
        /// </summary>
        /// <param name="pCasecode">Column Casecode Primary Key</param>
        /// <param name="pContype">Column Contype Primary Key</param>
        /// <param name="pConnum">Column Connum Primary Key</param>
        public void Delete(string pCasecode, string pContype, short pConnum)
        {
            // The lookup pads the key just as Fetch does. It then deletes in a separate step.
            CaseContacts retVal = Fetch(pCasecode, pContype, pConnum);
            if (retVal == null) throw new Exception("Object not found , could not delete");
            Delete(retVal);
        }



        /// <summary>
        /// Dummy method for running a local test
        /// </summary>
        public CaseContacts Dummy(CaseContacts pCaseContacts)
        {
            if (pCaseContacts == null) throw new ArgumentNullException("pCaseContacts");

            return pCaseContacts;
        }
    }
}
