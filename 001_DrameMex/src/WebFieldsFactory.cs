using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    /// <summary>
    /// This is the datasource for WebFields entities. 
    /// Instances of this class connect to the database using NHibernate library and 
    /// fill the properties of instances of WebFields class.
    /// </summary>
    [DataObject()]
    public class WebFieldsFactory
    {
        /// <summary>
        /// transaction remainder not set to null if factory was fatally out of scope without explicit commit/rollback
        /// </summary>
        private ITransaction _lastTransaction = null;
        /// <summary>
        /// The default scope is SessionFactory, which makes the finalizer return at once and makes
        /// non-forced Commit and CloseSession do nothing.
        /// </summary>
        private SessionScope _sessionScope = SessionScope.SessionFactory;
        private List<ICriterion> _filters = new List<ICriterion>();
        public List<ICriterion> Filters
        {
            get { return _filters; }
            // The list is replaced only by reference; every filter in it is added to each query
            // that goes through the five-argument GetAll.
            set { if (_filters != value)
                     _filters = value;
            }
        }

        public ISession Session
        {
            get { return SessionFactory.GetSession(); }
        } //ISession Session

        #region constructors
        public WebFieldsFactory()//default constructor
        {
        } //WebFieldsFactory()

        public WebFieldsFactory(SessionScope pSessionScope)
        {
            _sessionScope = pSessionScope;
        } //WebFieldsFactory(SessionScope pSessionScope)
        #endregion constructors

        /// <summary>
        /// Only a factory built with a different scope checks for leftover work. An active
        /// uncommitted transaction is reported as a trace message from the finalizer thread.
        /// </summary>
        ~WebFieldsFactory()
        {
            if (_sessionScope == SessionScope.SessionFactory)
                return;

            if (_lastTransaction != null)
            {
                if (_lastTransaction.IsActive)
                {
                    {
                        System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!"); 
                    }
                }
                _lastTransaction = null;
            }

        }
        /// <summary>
        /// Creates a transaction if it's required
        /// </summary>
        /// <param name="pForce"></param>
        private void BeginTransaction(bool pForce)
        {
            // In Factory scope, or when forced, a new transaction is always begun. In any other
            // scope one is begun only if this factory has none recorded yet.
            if ((_sessionScope == SessionScope.PerOperation || pForce) ||
                _lastTransaction == null)
            {
                _lastTransaction = SessionFactory.BeginTransaction();
            }
        }//void BeginTransaction(bool pForce)

        private void BeginTransaction()
        {
            BeginTransaction(true);
        }//void BeginTransaction()

        private void RollBack()
        {
            // Does nothing when no transaction was recorded or it was already rolled back, so
            // calling it from a catch block after a failed begin does not throw again.
            if (_lastTransaction == null || _lastTransaction.WasRolledBack)
                { _lastTransaction = null; return; }

            SessionFactory.RollBackTransaction();
            _lastTransaction = null;

        }//void Rollback()

        private void Commit(bool pForce)
        {
            // Non-forced commits only take effect in Factory scope; other scopes leave the
            // transaction open for the caller to commit explicitly.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                try
                {
                    SessionFactory.CommitTransaction();
                }
                finally
                {
                   // Cleared even when the commit throws, so a later RollBack sees no recorded
                   // transaction and returns without doing anything.
                   _lastTransaction = null;
                }
            }
        }
        public void Commit()
        {
            Commit(true);
        }

        public ITransaction GetCurrentTransaction()
        {
            return _lastTransaction;
        }//ITransaction GetCurrentTransaction

        public void CloseSession(bool pForce)
        {
            // Non-forced closes in other scopes keep the session open so several operations can
            // share it.
            if (_sessionScope == SessionScope.PerOperation || pForce)
            {
                SessionFactory.CloseSession();
                _lastTransaction = null;
            }
        }//void CloseSession(bool pForce)

        /// <summary>
        /// fetches the uniq object from datasource according it various criteria 
        /// </summary>
        /// <param name="pRecordId">holds the value for private field RecordId</param>
        /// <returns></returns>
        public WebFields Fetch ( int pRecordId)
        {
            WebFields returnValue = null;
            try
            {
                ICriteria criteria = GetBasicCriteria();
                criteria.Add(NHibernate.Criterion.Expression.Eq("RecordId", pRecordId));
                // UniqueResult throws if more than one row matches, so RecordId must be unique.
                returnValue = (WebFields)criteria.UniqueResult();
                if (returnValue == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
            }
            return returnValue;
        }//public WebFields Fetch 

        public WebFields Get(int pRecordId)
        {
            WebFields returnValue = null;
            try
            {
                // Session.Get goes by the mapped identifier and may return an object already in
                // the session without a query, unlike Fetch, which always builds a criteria query.
                returnValue = Session.Get(typeof(WebFields),pRecordId) as WebFields;
                if (returnValue == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                string exceptionMsg = e.Message;
                throw;
            }
            finally
            {
            }
            return returnValue;
        }

        /// <summary>
        /// executes Select count(*) from ... with all the filters: 
        /// added criteria, SQLStatement, filters in Filters property
        /// calculated before paging
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion filterCriteria in this.Filters)
                criteria.Add(filterCriteria);
            return Count(criteria);
        }

        /// <summary>
        /// executes Select count(*) from ... with all the filters: 
        /// added criteria, SQLStatement, filters in Filters property
        /// calculated before paging
        /// </summary>
        /// <returns></returns>
        public int Count(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            // The row-count projection replaces the select list, and clearing it afterwards lets
            // the same criteria be reused to list entities. Any paging already set on the criteria
            // also applies to the count.
            pCriteria.SetProjection(Projections.RowCount());
            int returnValue = pCriteria.UniqueResult<int>();
            pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
            return returnValue;
        }//public int Count()

        /// <summary>
        /// Fetches the collection of uniq object from datasource
        /// </summary>
        /// <returns>typed collcetion with all the instances of WebFields</returns>
        public WebFieldsCollection GetAll()
        {
              // Null paging sets the first result to 0 and the max to -1, meaning no limit, so
              // this loads every row that matches the Filters.
              return GetAll(GetBasicCriteria(), null, null, null, null);
        }

        public ICriteria GetBasicCriteria()
        {
            ICriteria criteria = Session.CreateCriteria(typeof(WebFields), "WebFields");
            if (criteria == null) throw new Exception("Failed to create criteria for " + "WebFields");
            return criteria;
        }
        public WebFieldsCollection GetAll(ICriteria pCriteria)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");

            WebFieldsCollection returnValue = new WebFieldsCollection(this);
            // Rows are written straight into a collection that holds a reference back to this
            // factory.
            pCriteria.List(returnValue);

            return returnValue;

        }//WebFieldsCollection GetAll(ICriteria pCriteria)


        public WebFieldsCollection GetAll(ICriteria pCriteria,
                                                   string pSortExpression)
        {
            return GetAll(pCriteria,null, pSortExpression, null, null);

        } //WebFieldsCollection GetAll(ICriteria pCriteria,string pSortExpression)

        public WebFieldsCollection GetAll(string pSortExpression,
                                                     int? pFirstResult,
                                                     int? pMaxResult)
        {
            return GetAll(null,null, pSortExpression, pFirstResult, pMaxResult);
        } //WebFieldsCollection GetAll( string pSortExpression, int? pFirstResult,int? pMaxResult)


        public WebFieldsCollection GetAll(ICriteria pCriteria,
                                                     string pSortExpression,
                                                     int? pFirstResult, 
                                                     int? pMaxResult)
        {
            return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
        }

        public WebFieldsCollection GetAll(ICriteria pCriteria,
                                                     string pSQLExpression,
                                                     string pSortExpression,
                                                     int? pFirstResult, 
                                                     int? pMaxResult)
        {
            // A caller's criteria is changed in place, so reusing it adds the SQL fragment and the
            // Filters a second time.
            if (pCriteria == null) pCriteria = GetBasicCriteria();
            try
            {
                        // Raw SQL is added as it stands, so the text must be valid in the
                        // database's own dialect.
                        if (!string.IsNullOrEmpty(pSQLExpression))
                        {
                            pCriteria.Add(
                            NHibernate.Criterion.Expression.Sql(pSQLExpression));
                        }

                        foreach (ICriterion filterCriteria in this.Filters)
                        {
                            pCriteria.Add(filterCriteria);
                        }

                        if (!string.IsNullOrEmpty(pSortExpression))
                        {
                            ApplySorting(pCriteria, pSortExpression);
                        }

                        if (pFirstResult.HasValue)
                        {
                            pCriteria.SetFirstResult(pFirstResult.Value);
                        }
                        else
                        {
                            pCriteria.SetFirstResult(0);
                        }

                        if (pMaxResult.HasValue)
                        {
                            pCriteria.SetMaxResults(pMaxResult.Value);
                        }
                        else
                        {
                            // A value of -1 clears any earlier limit, because the criteria may
                            // have been passed in already paged.
                            pCriteria.SetMaxResults(-1);
                        }
                
            }
            catch (Exception e)
            {
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
            }
            return GetAll(pCriteria);
        }//WebFieldsCollection GetAll
        
        protected virtual void ApplySorting(ICriteria pCriteria,string pSortExpression)
        {
            if (pCriteria == null) throw new ArgumentNullException("pCriteria");
            if (string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");


            // Sorting by a nested path needs the concrete criteria type so it can walk the
            // subcriteria aliases.
            NHibernate.Impl.CriteriaImpl crImp = pCriteria as NHibernate.Impl.CriteriaImpl;
            if (crImp == null) throw new Exception("ApplySorting can only work with CriteriaImpl");


            foreach (string expressionToken in pSortExpression.Split(','))
            {
                // A descending token must end in exactly " DESC" with a single space and upper
                // case; lower-case "desc" is read as part of the property name.
                bool desc = expressionToken.Trim().EndsWith(" DESC");
                string[] parts = expressionToken.Trim().Split('.');
                string propertyName = parts[parts.Length - 1].Trim();
                if (desc)
                {
                    // Removes the 4-letter suffix plus its space. Example: "Name DESC" trimmed is
                    // "Name DESC", which becomes "Name".
                    propertyName = propertyName.Substring(0, propertyName.Length - 5);
                }
                if (parts.Length < 2)
                {
                    pCriteria.AddOrder(new Order(propertyName, !desc));
                }
                else
                {
                    // Example: "Parent.Child.Name" becomes the alias "Parent.Child". If no
                    // subcriteria has that alias, the token adds no ordering.
                    string path = CnvPath(parts);
                    foreach (ICriteria cr in crImp.IterateSubcriteria())
                    {
                        if (cr.Alias == path)
                        {
                            cr.AddOrder(new Order(propertyName, !desc));
                        }
                    }
                }
            }
        }

        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string returnValue = string.Empty;
            // Joins every segment except the last, which is the property name, with dots.
            for (int i = 0; i < pPath.Length - 1; i++)
            {
                if (i > 0)
                    returnValue += ".";

                returnValue += pPath[i];
            }
            return returnValue;
        }


        public void ReAttach(WebFields pWebFields)
        {
            if (pWebFields == null) throw new ArgumentNullException("pWebFields");
            try
            {
                // Locking with LockMode.None attaches a detached object to the session without
                // touching the database or checking its version.
                Session.Lock(pWebFields, LockMode.None);
            }
            catch (Exception e)
            {
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
            }
        }//public void ReAttach(WebFields pWebFields)
        
        /// <summary>
        /// Inserts a new instance of WebFields
        /// </summary>
        /// <param name="pWebFields">instance of WebFields to insert</param>
        public void Insert(WebFields pWebFields)
        {
            if (pWebFields == null) throw new ArgumentNullException("pWebFields");

            try
            {
                // In the default scope these non-forced begin and commit calls leave the
                // transaction to the caller, who must call Commit().
                BeginTransaction(false);
                Session.Save(pWebFields);
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
                CloseSession(false);
            }
        }//Insert
        
        /// <summary>
        /// Inserts new instances of WebFields
        /// </summary>
        /// <param name="pListWebFields">instances of WebFields to insert</param>
        public void Insert(IEnumerable<WebFields> pListWebFields)
        {
            if (pListWebFields == null) throw new ArgumentNullException("pListWebFields");

            try
            {
                BeginTransaction(false);
                // All items share one transaction, so if one save fails, RollBack undoes the
                // earlier saves as well.
                foreach (WebFields OWebFields in pListWebFields)
                {
                    Session.Save(OWebFields);
                }
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
                CloseSession(false);
            }
        }//Insert
        /// <summary>
        /// saves an exitent object to datasource
        /// </summary>
        /// <param name="pWebFields">instance of WebFields to save</param>
        public void Save(WebFields pWebFields)
        {
            if (pWebFields == null) throw new ArgumentNullException("pWebFields");

            try
            {
                BeginTransaction(false);
                // Update expects an entity that is already stored; a new object must go through
                // Insert.
                Session.Update(pWebFields);
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
                CloseSession(false);
            }
        }//Save
        /// <summary>
        /// deletes an exitent object from datasource
        /// </summary>
        /// <param name="pWebFields">instance of WebFields to delete</param>
        public void Delete(WebFields pWebFields)
        {
            if (pWebFields == null) throw new ArgumentNullException("pWebFields");

            try
            {
                BeginTransaction(false);
                Session.Delete(pWebFields);
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
                CloseSession(false);
            }
        }//Delete
        /// <summary>
        /// deletes exitent objects from datasource
        /// </summary>
        /// <param name="pListWebFields">instances of WebFields to delete</param>
        public void Delete(IEnumerable<WebFields> pListWebFields)
        {
            if (pListWebFields == null) throw new ArgumentNullException("pListWebFields");

            try
            {
                BeginTransaction(false);
                foreach (WebFields OWebFields in pListWebFields)
                {
                    Session.Delete(OWebFields);
                }
                Commit(false);
            }
            catch (Exception e)
            {
                RollBack();
                string exceptionMsg = e.Message;
                throw; 
            }
            finally
            {
                CloseSession(false);
            }
        }//Delete
        public void Delete(int pRecordId)
        {
            // The object is loaded first so that Delete works on an instance this session tracks;
            // a missing row throws instead of being ignored.
            WebFields OWebFields = Fetch(pRecordId);
            if (OWebFields == null) throw new Exception("Object not found , could not delete");
            Delete(OWebFields);
        }

        /// <summary>
        /// Sole reason of existence of this method is to disable a warning from the compiler
        /// TypeXXXXXXXXEntity entities are autogenerated templates, in a single auto-generated 
        /// class some of the entities may need to use the datasource instance but others may not. 
        /// This method is a hack for preventing
        /// 'this instance is not used log' warnings and should not be used explicitly by any code
        /// </summary>
        /// <param name="pWebFields">an un-saved in</param>
        /// <returns>the same instance that passed in</returns>
        public WebFields Dummy(WebFields pWebFields)
        {
            if (pWebFields == null) throw new ArgumentNullException("pWebFields");
            return pWebFields;
        }
    }
}
