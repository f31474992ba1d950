using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using NHibernate;
using NHibernate.Criterion;
namespace DrameMex
{
/// <summary>
/// Data access implementation for table SecurityLog
///
/// Create Date:  20/06/2006 15:01:04
/// </summary>
/// <remarks>
/// WARNING: DO NOT ALTER THIS CODE!! The contents of this
/// file may be overwritten by next code generation.
/// </remarks>
[System.ComponentModel.DataObject]
public class SecurityLogFactory 
{
    /// <summary>
    /// use this property to assign a session scope to this data access instance
    /// </summary>
    private SessionScope _sessionScope = SessionScope.SessionFactory;
    /// <summary>
    /// Use this property to assign a filter to the current data access factory
    /// You can assign from 0 to N filters to the data access object
    /// </summary>
    private List<ICriterion> _filters = new List<ICriterion>();
    /// <summary>
    /// The setter keeps the same list instance when it is handed back, so callers holding a
    /// reference still see later additions. Any filter in this list is added to every criteria
    /// passed through the five-argument GetAll.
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
            {
                _filters = value;
            }
        }
    }
    /// <summary>
    /// Use this property to retrieve the internal NHibernate session
    /// </summary>
    public ISession Session
    {
        get 
        {
            // Each access asks SessionFactory for its session instead of caching one, so the
            // session in use depends on the SessionFactory state at the time of the call.
            return SessionFactory.GetSession();
        }
    }
    /// <summary>
    /// last Transaction
    ///</summary>
    private ITransaction _lastTransaction = null;
    /// <summary>
    /// SecurityLog Constructor
    /// </summary>
    public SecurityLogFactory()
    {
    }
    /// <summary>
    /// SecurityLog Constructor with the session scope provided as parameter. 
    /// </summary>
    /// <param name="pSessionScope">Session scope to be used by this data access factory object</param>
    public SecurityLogFactory(SessionScope pSessionScope)
    {
        // With any scope other than SessionScope.SessionFactory, Insert, Save and Delete leave the
        // transaction open and the session alive. The caller must then call Commit() and
        // CloseSession(true) itself.
        _sessionScope = pSessionScope;
    }
    /// <summary>
    /// Finalize can not clear HttpContext base _sessionScope 
    /// </summary>
    ~SecurityLogFactory()
    {
        // This check applies only to caller-managed scopes. In the default scope, every write
        // commits and clears _lastTransaction before returning.
        if (_sessionScope != SessionScope.SessionFactory)
        {
            if(_lastTransaction != null)
            {
                if(_lastTransaction.IsActive)
                {
                    // The message is written from the finalizer thread, so it appears at garbage
                    // collection rather than at the call that left the transaction open.
                    System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
                }
                _lastTransaction = null;
            }
        }
    }
    /// <summary>
    /// Opens a transaction on the internal nHibernate session. 
    /// </summary>
    /// <param name="pForce">override the session scope restriction and force the opening of a transaction</param>
    private void BeginTransaction(bool pForce)
    {
        // A new transaction is opened in three cases: the default scope, a forced call, or no
        // transaction yet held. In a caller-managed scope, a second write therefore joins the
        // transaction already held.
        if( (_sessionScope == SessionScope.SessionFactory || pForce) || false == (_lastTransaction != null))
        {
            _lastTransaction = SessionFactory.BeginTransaction();
        }
    }
    /// <summary>
    /// Opens a transaction on the internal nHibernate session. 
    /// </summary>
    private void BeginTransaction()
    {
        BeginTransaction(true);
    }
    /// <summary>
    /// Rollbacks an transaction on the internal nHibernate session. 
    /// </summary>
    private void RollBack()
    {
        // A factory with no transaction, or one already rolled back, does nothing here. Calling
        // RollBack twice is therefore harmless.
        if(_lastTransaction == null) return;
        if(_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
        SessionFactory.RollBackTransaction();
        // _lastTransaction is cleared only after a real rollback, so a later
        // BeginTransaction(false) in a caller-managed scope starts a new one.
        _lastTransaction = null;
    }
    /// <summary>
    /// Commits an transaction on the internal nHibernate session. 
    /// </summary>
    /// <param name="pForce">override the session scope restriction and force the opening of a transaction</param>
    private void Commit(bool pForce)
    {
        // With pForce false in a caller-managed scope, nothing is committed and the open
        // transaction is kept for the caller.
        if( (_sessionScope == SessionScope.SessionFactory || pForce) )
        {
            try
            {
                SessionFactory.CommitTransaction();
            }
            finally
            {
                // The reference is cleared even when the commit throws, so a following RollBack
                // call returns immediately.
                _lastTransaction = null;
            }
        }
    }
    /// <summary>
    /// Commits an transaction on the internal nHibernate session. 
    /// </summary>
    public void Commit()
    {
        // This always commits, whatever the scope. It is the way to finish a transaction left open
        // by writes in a caller-managed scope.
        Commit(true);
    }
    /// <summary>
    /// Gets the current transaction.
    /// </summary>
    /// <returns></returns>
    public ITransaction GetCurrentTransaction()
    {
        return _lastTransaction;
    }
    /// <summary>
    /// Closes the Current Session
    /// </summary>
    /// <param name="pForce">override the session scope restriction and force the closing a session</param>
    public void CloseSession(bool pForce)
    {
        if( (_sessionScope == SessionScope.SessionFactory || pForce))
        {
            SessionFactory.CloseSession();
            // Any transaction reference is dropped together with the session, so it is never
            // reused on the next session.
            _lastTransaction = null;
        }
    }
    /// <summary>
    /// fetches the requested object from the data source
    /// </summary>
    /// <param name="pCode">
    /// (char(6), not null) Primary Key. Column must have a value (different from null or empty)
    /// </param>
    /// <returns>If exists a row in the database , returns a instance of SecurityLog. Otherwise returns null.</returns>
    public SecurityLog Fetch(string pCode)
    {
        // Null and empty are rejected before padding, because padding an empty string would yield
        // a key of six spaces.
        if(string.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
        // The key is padded to the char(6) width so it compares equal to the stored value. For
        // example, "AB" becomes "AB" followed by four spaces; a longer value is left unchanged.
        pCode=pCode.PadRight(6,' ');
        SecurityLog vSecurityLog = null;
        try
        {
            // This runs a criteria query against the database. UniqueResult throws if more than
            // one row matches.
            vSecurityLog = (SecurityLog) this.GetBasicCriteria()
                .Add(Restrictions.Eq("Id", decimal.Parse(pCode)))
                .UniqueResult();
            if (vSecurityLog == null)
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            // The exception is captured only to make its message visible while debugging. The
            // rethrow keeps the original stack trace.
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
        }
        return vSecurityLog;
    }
    /// <summary>
    /// loads the requested object from the data source
    /// </summary>
    /// <param name="pCode">
    /// (char(6), not null) Primary Key. Column must have a value (different from null or empty)
    /// </param>
    /// <returns>If exists a row in the database , returns a instance of SecurityLog. Otherwise returns null.</returns>
    public SecurityLog Get(string pCode)
    {
        if(string.IsNullOrEmpty(pCode)) throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");
        pCode=pCode.PadRight(6,' ');
        SecurityLog vSecurityLog = null;
        try
        {
            // Session.Get returns an instance already held in the session without querying the
            // database, and returns null when no row exists.
            vSecurityLog = Session.Get(typeof(SecurityLog),decimal.Parse(pCode)) as SecurityLog;
            if (vSecurityLog == null)
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
        }
        return vSecurityLog;
    }
    /// <summary>
    /// Counts the number of instances stored, using the current SecurityLog factory filters
    /// </summary>
    /// <returns>number of instances stored in the data base</returns>
    public int Count()
    {
        // The factory filters are added to the basic criteria, so the count matches GetAll.
        ICriteria vCriteria = GetBasicCriteria();
        foreach (ICriterion vFilter in Filters)
            vCriteria.Add(vFilter);
        return Count(vCriteria);
    }
    /// <summary>
    /// Counts the number of instances stored in a for the given criteria that match the current filters
    /// </summary>
    /// <param name="pCriteria">criteria used to filter the result</param>
    /// <returns>number of instances stored in the data base</returns>
    /// <remarks>
    /// WARNING: this method has the side effect to modify the given criteria. The projection property is changed.
    /// </remarks>
    public int Count(ICriteria pCriteria)
    {
        if(pCriteria == null) throw new ArgumentNullException("pCriteria");
        // The row count projection replaces the entity projection for this one query.
        pCriteria.SetProjection(Projections.RowCount());
        int vCount = pCriteria.UniqueResult<int>();
        // The projection is reset so the same criteria can still be used to list entities
        // afterwards.
        pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
        return vCount;
    }
    /// <summary>
    /// fetches all the instances stored permanently in the data source, using the current SecurityLog factory filters
    /// </summary>
    /// <returns>collection of instances if success; otherwise null</returns>
    public SecurityLogCollection GetAll()
    {
        // Passing nulls means no SQL restriction, no sorting, and paging reset to all rows.
        return GetAll(GetBasicCriteria(), null, null, null, null);
    }
    /// <summary>
    /// Retrieve a basic criteria filled with conditions stored as SecurityLog factory filters
    /// </summary>
    /// <returns>Filled NHibernate Criteria</returns>
    public ICriteria GetBasicCriteria()
    {
        // The root alias "SecurityLog" lets SQL and sort expressions refer to the root entity by
        // that name.
        ICriteria vResult =  Session.CreateCriteria(typeof(SecurityLog), "SecurityLog");
        if(vResult == null) throw new Exception("Failed to create criteria for SecurityLog");
        return vResult;
    }
    /// <summary>
    /// fetches all the instances stored permanently in the data source, using for a given criteria
    /// </summary>
    /// <param name="pCriteria">NHibernate Criteria object used to retrieve the required instances</param>
    /// <returns>collection of instances if success; otherwise null</returns>
    public SecurityLogCollection GetAll(ICriteria pCriteria)
    {
        if(pCriteria ==  null) throw new ArgumentNullException("pCriteria");
        SecurityLogCollection vResult = new SecurityLogCollection(this);
        // Results are appended into the collection, which is created with this factory as its
        // owner.
        pCriteria.List(vResult);
        return vResult;
    }
    /// <summary>
    /// fetches all the instances stored permanently in the data source,
    /// given the following input parameters, using the current SecurityLog factory filters
    /// </summary>
    /// <param name="pCriteria">NHibenrate criteria used to create the result</param>
    /// <param name="pSortExpression">string, (default null), 
    /// Sort expression for the query. A sorting column name with space and ASC or DESC
    /// example: pSortExpression="FieldName1 DESC"
    /// example: pSortExpression="FieldName1, FieldName2 DESC, FieldName3"
    /// </param>
    /// <returns>collection of instances if success; otherwise null</returns>
    public SecurityLogCollection GetAll(ICriteria pCriteria, string pSortExpression)
    {
        return GetAll(pCriteria, null, pSortExpression, null, null);
    }
    /// <summary>
    /// Retrieve all instances stored permanently in the data source, given the following input parameters.
    /// </summary>
    /// <param name="pSortExpression">string, (default null), 
    /// Sort expression for the query. A sorting column name with space and ASC or DESC
    /// example: pSortExpression="FieldName1 DESC"
    /// example: pSortExpression="FieldName1, FieldName2 DESC, FieldName3"
    /// </param>
    /// <param name="pFirstResult">int?, (default null), first record number to read from the table</param>
    /// <param name="pMaxResults">int?, (default null), Maximum number of records  fetched from persistent storage</param>
    /// <returns>collection of SecurityLog instances if success; Otherwise null</returns>
    public SecurityLogCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
        return GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
    }
    /// <summary>
    /// Retrieve all instances stored permanently in the data source,
    /// Given an existing criteria, and the following input parameters.
    /// </summary>
    /// <param name="pCriteria">NHibenrate criteria used to create the result</param>
    /// <param name="pSortExpression">string, (default null), 
    /// Sort expression for the query. A sorting column name with space and ASC or DESC
    /// example: pSortExpression="FieldName1 DESC"
    /// example: pSortExpression="FieldName1, FieldName2 DESC, FieldName3"
    /// </param>
    /// <param name="pFirstResult">int?, (default null), first record number to read from the table</param>
    /// <param name="pMaxResults">int?, (default null), Maximum number of records  fetched from persistent storage</param>
    /// <returns>collection of SecurityLog instances if success; Otherwise null</returns>
    public SecurityLogCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
        return GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
    }
    /// <summary>
    /// Retrieve all instances stored permanently in the data source,
    /// Given an existing criteria, and the following input parameters.
    /// </summary>
    /// <param name="pCriteria">NHibenrate criteria used to create the result</param>
    /// <param name="pSQLExpression">
    /// string, (default null), Restriction expresison that will be appended
    /// to the factory native sql to create the required result 
    /// </param>
    /// <param name="pSortExpression">string, (default null), 
    /// Sort expression for the query. A sorting column name with space and ASC or DESC
    /// example: pSortExpression="FieldName1 DESC"
    /// example: pSortExpression="FieldName1, FieldName2 DESC, FieldName3"
    /// </param>
    /// <param name="pFirstResult">int?, (default null), first record number to read from the table</param>
    /// <param name="pMaxResults">int?, (default null), Maximum number of records  fetched from persistent storage</param>
    /// <returns>collection of SecurityLog instances if success; Otherwise null</returns>
    public SecurityLogCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
        // A null criteria is replaced by a fresh one. A supplied criteria is modified in place and
        // keeps these additions after the call.
        if(pCriteria ==  null)
            pCriteria = GetBasicCriteria();
        try
        {
            if(!string.IsNullOrEmpty(pSQLExpression))
            {
                // The expression is added as raw SQL without parameters, so its text goes into the
                // query exactly as given.
                pCriteria.Add(Expression.Sql(pSQLExpression));
            }
            // The factory filters are added on every call. Passing the same criteria twice adds
            // them twice.
            foreach(ICriterion vFilter in Filters)
            {
                pCriteria.Add(vFilter);
            }
            if(!string.IsNullOrEmpty(pSortExpression))
            {
                ApplySorting(pCriteria,pSortExpression);
            }
            if (pFirstResult != null)
            {
                // Offsets are zero-based. For example, pFirstResult 20 with pMaxResult 10 returns
                // rows 21 through 30.
                pCriteria.SetFirstResult((int)pFirstResult);
            }
            else
            {
                // The offset is reset explicitly so that paging left on a reused criteria does not
                // carry over.
                pCriteria.SetFirstResult(0);
            }
            if (pMaxResult != null)
            {
                pCriteria.SetMaxResults((int)pMaxResult);
            }
            else
            {
                // In NHibernate, -1 means no row limit, which clears any earlier limit on a reused
                // criteria.
                pCriteria.SetMaxResults(-1);
            }
        }
        catch (Exception ex)
        {
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
        }
        // Listing happens outside the try block, so query errors propagate without passing through
        // the catch above.
        return GetAll(pCriteria);
    }
    /// <summary>
    /// Ordering the required criteria with the clause expression
    /// </summary>
    /// <param name="pCriteria">ICriteria, (not null), required NHibernate criteria</param>
    /// <param name="pSortExpression">string, (default null), 
    /// Sort expression for the query. A sorting column name with space and ASC or DESC
    /// example: pSortExpression="FieldName1 DESC"
    /// example: pSortExpression="FieldName1, FieldName2 DESC, FieldName3"
    /// </param>
    protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
    {
        if(pCriteria == null) throw new ArgumentNullException("pCriteria");
        if(string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
        // Subcriteria can be listed only through the concrete CriteriaImpl type, so any other
        // ICriteria implementation is rejected.
        NHibernate.Impl.CriteriaImpl vCriteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
        if(vCriteriaImpl == null) throw new System.Exception("ApplySorting can only work with CriteriaImpl");
        // Each comma-separated item is one order. Items apply in sequence, so the first becomes
        // the primary sort.
        string[] vSortExpItems = pSortExpression.Split(',');

        for (int vCnt = 0; vCnt < vSortExpItems.Length; vCnt++)
        {
            string vSortExp = vSortExpItems[vCnt].Trim();
            // Only an uppercase " DESC" at the very end of the item marks a descending
            // order. An " ASC" suffix is removed below and keeps ascending order.
            bool vIsDescending = vSortExp.EndsWith(" DESC");
            // Dots separate a subcriteria alias path from the property name. For example,
            // "a.b.Name DESC" gives the parts "a", "b" and "Name DESC".
            string[] vSortFieldParts = vSortExp.Split('.');
            string vSortField = vSortFieldParts[vSortFieldParts.Length - 1].Trim();

            //if it is a desceding order , remove the "DESC" expression at the end of the name of the field
            if(vIsDescending)
            {
                // Five characters cover the " DESC" suffix. For example, "Name DESC" becomes
                // "Name".
                vSortField = vSortField.Substring(0, vSortField.Length - 5);
            }
            else if(vSortExp.EndsWith(" ASC"))
            {
                vSortField = vSortField.Substring(0, vSortField.Length - 4);
            }

            //usually it is one criteria just add the order and finish the task
            if(vSortFieldParts.Length < 2)
            {
                // A plain property name is ordered on the root criteria.
                pCriteria.AddOrder(new Order(vSortField,!vIsDescending));
                continue;
            }

            //we have a part to look for
            string vAlias = this.CnvPath(vSortFieldParts);
            // The order is added to every subcriteria whose alias equals the joined path. If none
            // matches, the item adds no order.
            foreach (ICriteria vSubCriteria in vCriteriaImpl.IterateSubcriteria())
            {
                if(vSubCriteria.Alias == vAlias)
                {
                    vSubCriteria.AddOrder(
                        new Order(vSortField,!vIsDescending)
                        );
                    continue;
                }
            }
        }
    }
    private string CnvPath(string[] pPath)
    {
        // Every element except the last is joined with dots. For example, {"a","b","Field"} gives
        // "a.b", and a single-element array gives an empty string.
        if(pPath == null) throw new System.ArgumentNullException("pPath");
        string vAlias = string.Empty;
        for (int vLoopPath=0;vLoopPath < pPath.Length-1;vLoopPath++)
        {
            if(vLoopPath > 0) vAlias += "."; 
            vAlias += pPath[vLoopPath];
        }
        return vAlias;
    }
    /// <summary>
    /// Reattach the input POCO instance to the current internal session
    /// </summary>
    /// <param name="pSecurityLog">
    /// instance of POCO class SecurityLog
    /// </param>
    /// <remarks>
    /// The current session will not try to persist the stat anymore by itself but it will respond to the call of flush
    /// </remarks>
    public void ReAttach(SecurityLog pSecurityLog)
    {
        if(pSecurityLog ==  null) throw new ArgumentNullException("pSecurityLog");
        try
        {
            // LockMode.None reattaches the detached instance without a database round trip or
            // version check. The instance must not already be associated with another session.
            Session.Lock(pSecurityLog, LockMode.None);
        }
        catch (Exception ex)
        {
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
        }
    }
    /// <summary>
    /// persists the input POCO instance in the data base
    /// </summary>
    /// <param name="pSecurityLog">
    /// instance of POCO class SecurityLog
    /// </param>
    public void Insert(SecurityLog pSecurityLog)
    {
        if(pSecurityLog ==  null) throw new ArgumentNullException("pSecurityLog");
        try
        {
            // BeginTransaction, Save, Commit: each step depends on the one before. In the default
            // scope the insert is flushed and committed here; otherwise it waits for Commit().
            BeginTransaction(false);
            Session.Save(pSecurityLog);
            Commit(false);
        }
        catch (Exception ex)
        {
            // Rollback happens before the rethrow, so the failed write is never left pending in
            // the session.
            RollBack();
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
            // Closing runs even on failure, but only in the default scope. In a caller-managed
            // scope the session stays open for further work.
            CloseSession(false);
        }
    }
    /// <summary>
    /// persists the input POCO instance in the data base
    /// </summary>
    /// <param name="pListSecurityLog">
    /// list of instances of POCO class SecurityLog
    /// </param>
    public void Insert(IEnumerable<SecurityLog> pListSecurityLog)
    {
        if(pListSecurityLog ==  null) throw new ArgumentNullException("pListSecurityLog");
        try
        {
            // All items share one transaction, so a failure on any item rolls back the whole
            // batch. An empty sequence commits an empty transaction.
            BeginTransaction(false);
            foreach (SecurityLog vSecurityLog in pListSecurityLog)
            {
                Session.Save(vSecurityLog);
            }
            Commit(false);
        }
        catch (Exception ex)
        {
            RollBack();
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
            CloseSession(false);
        }
    }
    /// <summary>
    /// saves the input POCO instance to the data base
    /// </summary>
    /// <param name="pSecurityLog">
    /// instance of POCO class SecurityLog
    /// </param>
    public void Save(SecurityLog pSecurityLog)
    {
        if(pSecurityLog ==  null) throw new ArgumentNullException("pSecurityLog");
        try
        {
            BeginTransaction(false);
            // Update is used for instances that already exist. A new instance must go through
            // Insert instead.
            Session.Update(pSecurityLog);
            Commit(false);
        }
        catch (Exception ex)
        {
            RollBack();
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
            CloseSession(false);
        }
    }
    /// <summary>
    /// remove the given instance of POCO class SecurityLog from the data storage
    /// </summary>
    /// <param name="pSecurityLog">
    /// instance of POCO class SecurityLog
    /// </param>
    public void Delete(SecurityLog pSecurityLog)
    {
        if(pSecurityLog ==  null) throw new ArgumentNullException("pSecurityLog");
        try
        {
            BeginTransaction(false);
            // The instance passed in should have its identifier set, since the delete is issued by
            // key.
            Session.Delete(pSecurityLog);
            Commit(false);
        }
        catch (Exception ex)
        {
            RollBack();
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
            CloseSession(false);
        }
    }
    /// <summary>
    /// remove all the given instances of POCO class SecurityLog from the data storage
    /// </summary>
    /// <param name="pListSecurityLog">
    /// list of instance of POCO class SecurityLog to remove from the data storage
    /// </param>
    public void Delete(IEnumerable<SecurityLog> pListSecurityLog)
    {
        if(pListSecurityLog ==  null) throw new ArgumentNullException("pListSecurityLog");
        try
        {
            BeginTransaction(false);
            // All deletes run in one transaction, so either all items are removed or none are.
            foreach (SecurityLog vSecurityLog in pListSecurityLog)
            {
                Session.Delete(vSecurityLog);
            }
            Commit(false);
        }
        catch (Exception ex)
        {
            RollBack();
            string vMessage = ex.Message;
            throw;
        }
        finally
        {
            CloseSession(false);
        }
    }
    /// <summary>
    /// Remove the POCO/POJO from the persistent storage
    /// </summary>
    /// <param name="pCode">
    /// (char(6), not null) Primary Key. Column must have a value (different from null or empty)
    /// </param>
    public void Delete(string pCode)
    {
        // The row is read before deleting. A missing key throws here instead of silently deleting
        // nothing.
        SecurityLog vSecurityLog = Fetch(pCode);
        if(vSecurityLog == null) throw new System.Exception("Object not found , could not delete");
        Delete(vSecurityLog);
    }
    /// <summary>
    /// Test Method self implemented by the code generator, CRUD methods are usually tested one by one, passing a dummy object instance 
    /// created in the testing code
    /// </summary>
    /// <param name="pSecurityLog">
    /// instance of POCO class SecurityLog
    /// </param>
    /// <returns>returns the input object , not actual use</returns>
    public SecurityLog Dummy(SecurityLog pSecurityLog)
    {
        // A null argument throws. Any other value is returned unchanged without touching the
        // session.
        if(pSecurityLog ==  null) throw new ArgumentNullException("pSecurityLog");
        return pSecurityLog;
    }
}
}
