using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NHibernate;
using NHibernate.Criterion;
using DrameMex;

namespace DrameMex
{
  /// <summary>
  /// Data access for Handlers records, keyed by a single Code column of width 3. Transactions and
  /// sessions follow the same SessionScope rules as the other factories.
  /// </summary>
  [DataObject]
  public class HandlersFactory
  {

    /// <summary>
    /// list of filters that will be always added to the where clause of each query
    /// </summary>
    public List<ICriterion> Filters
    {
      get
      {
        return _filters;
      }
      set
      {
        if (_filters != value)
        {
          _filters = value;
        }
      }
    }

    /// <summary>
    /// return the current session of the session factory
    /// </summary>
    public ISession Session
    {
      get { return SessionFactory.GetSession(); }
    }

    #region Private Memebers

    /// <summary>
    /// With the default scope, Insert, Save and Delete do not commit or close on their own. The
    /// caller must use Commit() and CloseSession(true).
    /// </summary>
    private SessionScope _sessionScope = SessionScope.SessionFactory;
    private ITransaction _lastTransaction = null;
    private List<ICriterion> _filters = new List<ICriterion>();

    #endregion

    #region Constructors

    public HandlersFactory()
    {
    }

    public HandlersFactory(SessionScope pSessionScope)
    {
      this._sessionScope = pSessionScope;
    }

    #endregion

    #region Destructors


    /// <remarks>
    /// the destructor checks if a transaction is being left open. if so, a trace message is written.
    /// this is really a very dummy way to encourage the user to be proactive about this behavior.
    /// </remarks>
    ~HandlersFactory()
    {
      // The finalizer reports only for scopes other than SessionFactory, and only if a transaction
      // is still active.
      if (this._sessionScope != SessionScope.SessionFactory)
      {
        if (_lastTransaction != null)
        {
          if (_lastTransaction.IsActive)
          {
            System.Diagnostics.Trace.WriteLine("You forgot to commit or rollback the current transaction!");
          }
          else
          {
            _lastTransaction = null;
          }
        }
      }
    }

    #endregion

    #region Session & Transaction Management

    /// <summary>
    /// Begins the transaction.
    /// </summary>
    /// <param name="pForce">if set to <c>true</c> [force] transaction authorization regardless of session scope.</param>
    private void BeginTransaction(bool pForce)
    {
      // Under the default scope without force, an already tracked transaction is reused, so
      // several writes join it.
      if (!(this._sessionScope == SessionScope.SessionFactory && !pForce) || _lastTransaction == null)
      {
        _lastTransaction = SessionFactory.BeginTransaction();
      }
    }

    /// <summary>
    /// Begins the transaction.
    /// </summary>
    private void BeginTransaction()
    {
      this.BeginTransaction(true);
    }

    /// <summary>
    /// Rollbacks this instance.
    /// </summary>
    private void RollBack()
    {
      if (_lastTransaction == null)
        return;
      if (_lastTransaction.WasRolledBack)
        { _lastTransaction = null; return; }

      SessionFactory.RollBackTransaction();
      _lastTransaction = null;
    }

    /// <summary>
    /// Commits the transaction.
    /// </summary>
    /// <param name="pForce">if set to <c>true</c> [force] transaction authorization regardless of session scope.</param>
    private void Commit(bool pForce)
    {
      // A non-forced commit is skipped under the default scope. The field is cleared even when the
      // commit fails.
      if (!(this._sessionScope == SessionScope.SessionFactory && !pForce))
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
    /// Commits the transaction.
    /// </summary>
    public void Commit()
    {
      Commit(true);
    }

    /// <summary>
    /// Gets the current transaction.
    /// </summary>
    /// <returns>
    /// Last Transaction
    /// </returns>
    public ITransaction GetCurrentTransaction()
    {
      return (_lastTransaction);
    }

    /// <summary>
    /// Close the session.
    /// </summary>
    /// <param name="pForce">if set to <c>true</c> [force] session authorization regardless of session scope.</param>
    public void CloseSession(bool pForce)
    {
      // Under the default scope, only a forced close takes effect.
      if (!(this._sessionScope == SessionScope.SessionFactory && !pForce))
      {
        SessionFactory.CloseSession();
        _lastTransaction = null;
      }
    }


    #endregion

    #region Fetch Methods
    /// <summary>
    /// Fetches Single entity Handlers
    /// </summary>
    /// <example>Usage:
    /// <code>
    /// Handlers lHandlers = lHandlersFactory.Fetch(...);
    /// if (lHandlers == null)
    ///     ...not found
    /// else
    ///     ...found
    /// </code>
    /// </example>
    public Handlers Fetch(string pCode)
    {
      if (String.IsNullOrEmpty(pCode))
        throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");

      // Code is blank-padded to 3 characters to match the stored value. For example, "A" becomes
      // "A" followed by two spaces. Longer codes are not cut.
      pCode = pCode.PadRight(3, ' ');

      Handlers lHandlers = null;
      String lOp;
      try
      {
        ICriteria lCrit = GetBasicCriteria();

        lCrit.Add(Restrictions.Eq("Code", pCode));

        // Throws if several rows share the code. Returns null if none does.
        lHandlers = (Handlers)lCrit.UniqueResult();
        if (lHandlers == null)
        {
          return null;
        }
      }
      catch (Exception e)
      {
        lOp = e.Message;
        throw;
      }
      finally
      {
      }
      return lHandlers;

    }

    public Handlers Get(string pCode)
    {
      if (String.IsNullOrEmpty(pCode))
        throw new ArgumentException("Argument Name:pCode. Primary Key Column must have a value (different from null or empty)");

      pCode = pCode.PadRight(3, ' ');

      Handlers lHandlers = null;
      String lOp;
      try
      {

        // Loads by identifier through the session instead of building a query. Filters are not
        // applied here, and an object already in the session can be returned without a query.
        lHandlers = this.Session.Get(typeof(Handlers), pCode) as Handlers;
        if (lHandlers == null)
        {
          return null;
        }
      }
      catch (Exception e)
      {
        lOp = e.Message;
        throw;
      }
      finally
      {
      }
      return lHandlers;

    }


    /// <summary>
    /// Query for Handlers by EXCHANGEALIAS
    /// </summary>
    public HandlersCollection GetByKeyExchange(string pExchangealias)
    {
      ICriteria lCrit = this.GetBasicCriteria();
      // The alias is padded to 256 characters, the logon below to 10. Neither argument is checked
      // for null.
      pExchangealias = pExchangealias.PadRight(256, ' ');
      lCrit.Add(Restrictions.Eq("Exchangealias", pExchangealias));
      return this.GetAll(lCrit);
    }


    /// <summary>
    /// Query for Handlers by LOGON
    /// </summary>
    public HandlersCollection GetByKeyLogon(string pLogon)
    {
      ICriteria lCrit = this.GetBasicCriteria();
      pLogon = pLogon.PadRight(10, ' ');
      lCrit.Add(Restrictions.Eq("Logon", pLogon));
      return this.GetAll(lCrit);
    }


    /// <summary>
    /// Query for Handlers by TEAM and CODE
    /// </summary>
    public HandlersCollection GetByKeyTeam(string pTeam
, string pCode
)
    {
      ICriteria lCrit = this.GetBasicCriteria();
      // Team and Code are each padded to 3 characters.
      pTeam = pTeam.PadRight(3, ' ');
      lCrit.Add(Restrictions.Eq("Team", pTeam));
      pCode = pCode.PadRight(3, ' ');
      lCrit.Add(Restrictions.Eq("Code", pCode));
      return this.GetAll(lCrit);
    }

    #endregion

    #region GetAll method

    public int Count()
    {
      return Count(this.GetBasicCriteria());
    }

    public int Count(ICriteria pCriteria)
    {
      // Verify
      if (pCriteria == null)
        throw new ArgumentNullException("pCriteria");
      // The row-count projection is removed afterwards so the criteria can still list rows.
      pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
      int lCount = pCriteria.UniqueResult<int>();
      pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
      return lCount;
    }

    /// <summary>
    /// This method returns all the Handlers
    /// </summary>
    public HandlersCollection GetAll()
    {
      return this.GetAll(GetBasicCriteria(), null, null, null, null);
    }

    /// <summary>
    /// Get the base criteria that all criteria should be based on since the filters are applied to this base criteria
    /// </summary>
    public ICriteria GetBasicCriteria()
    {
      var lCriteria = this.Session.CreateCriteria(typeof (Handlers),"Handlers");
      if (lCriteria == null)
        throw new Exception("Failed to create criteria for Handlers");
      foreach (ICriterion lICriterion in this.Filters)
      {
        lCriteria.Add(lICriterion);
      }
      return lCriteria;
      
    }
    /// <summary>
    /// Common Helper 
    /// </summary>
    public HandlersCollection GetAll(ICriteria pCriteria)
    {
      if (pCriteria == null)
        throw new ArgumentNullException("pCriteria");

      var lObjectCollection = new HandlersCollection(
        this);
      pCriteria.List(lObjectCollection);
      return lObjectCollection;
    }

    /// <summary>
    /// Gets the List of objects corresponding to a List of Creterias
    /// </summary>
    public HandlersCollection GetAll(ICriteria pCriteria, string pSortExpression)
    {
      return this.GetAll(pCriteria, null, pSortExpression, null, null);
    }


    public HandlersCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
      return this.GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
    }

    public HandlersCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
      return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
    }

    public HandlersCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
      if (pCriteria == null)
        pCriteria = this.GetBasicCriteria();

      try
      {

        if (!String.IsNullOrEmpty(pSQLExpression))
        {
          // The text goes into the WHERE clause verbatim.
          pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
        }

        // add the filters
        foreach (ICriterion lICriterion in this.Filters)
        {
          // Filters are appended each time this runs on a given criteria.
          pCriteria.Add(lICriterion);
        }

        if (!String.IsNullOrEmpty(pSortExpression))
        {
          this.ApplySorting(pCriteria, pSortExpression);
        }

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
          // Paging is always reset. Here -1 is passed when no maximum is given.
          pCriteria.SetMaxResults(-1);
        }
      }
      catch (Exception e)
      {
        String op = e.Message;
        throw;
      }
      finally
      {
      }

      return this.GetAll(pCriteria);

    }

    protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
    {
      if (pCriteria == null)
        throw new ArgumentNullException("pCriteria");

      if (String.IsNullOrEmpty(pSortExpression))
        throw new ArgumentNullException("pSortExpression");

      var lCriteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
      if (lCriteriaImpl == null)
        throw new Exception("ApplySorting can only work with CriteriaImpl");

      string[] lsortTerms = pSortExpression.Split(new char[] { ',' });
      for (int i = 0; i < lsortTerms.Length; i++)
      {
        string lsortTerm = lsortTerms[i].Trim();


        // True means descending. Only the exact upper-case " DESC" suffix is recognised.
        bool lDesc = lsortTerm.EndsWith(" DESC");

        String[] lPath = lsortTerm.Split(new char[] { '.' });
        String lProp = lPath[lPath.Length - 1].Trim();
        if (lDesc == true)
        {
          // Removes the trailing " DESC" from the trimmed property. For example, "Logon DESC"
          // becomes "Logon".
          lProp = lProp.Substring(0, lProp.Length - 5);
        }


        if (lPath.Length < 2)
        {
          pCriteria.AddOrder(new Order(lProp, !lDesc));
        }
        else
        {
          String lSubCriteriaName = this.CnvPath(lPath);
          // Orders are added only to subcriteria whose alias equals the dotted prefix. Terms with
          // no matching alias have no effect.
          foreach (ICriteria lSubCriteria in lCriteriaImpl.IterateSubcriteria())
          {
            if (lSubCriteria.Alias == lSubCriteriaName)
            {
              lSubCriteria.AddOrder(new Order(lProp, !lDesc));
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds an alias from all but the last path element. For example, {"Team","Code"} becomes
    /// "Team".
    /// </summary>
    private string CnvPath(String[] pPath)
    {
      if (pPath == null)
        throw new ArgumentNullException("pPath");

      // Convert name for a sub-criteria
      String lRet = String.Empty;
      for (int j = 0; j < pPath.Length - 1; j++)
      {
        if (j > 0) lRet += ".";
        lRet += pPath[j];
      }
      return lRet;
    }


    #endregion

    #region Insert, Save, Delete, ReAttach methods

    /// <summary>
    /// ReAttach an object
    /// </summary>
    /// <param name="pHandlers">Handlers to ReAttach</param>
    public void ReAttach(Handlers pHandlers)
    {
      if (pHandlers == null)
        throw new ArgumentNullException("pHandlers");

      try
      {
        // Reattaches a detached object with no lock and no reload.
        this.Session.Lock(pHandlers, LockMode.None);
      }
      catch (Exception e)
      {
        string op = e.Message;
        throw;
      }
      finally
      {

      }
    }


    /// <summary>
    /// Inserts the specified Handlers to the database
    /// <param name="pHandlers">Handlers to Insert</param>
    /// </summary>
    public void Insert(Handlers pHandlers)
    {
      if (pHandlers == null)
        throw new ArgumentNullException("pHandlers");

      try
      {

        // Whether this commits and closes depends on the scope. On failure, the tracked
        // transaction is rolled back and the exception rethrown.
        this.BeginTransaction(false);
        this.Session.Save(pHandlers);
        this.Commit(false);
      }
      catch (Exception e)
      {
        this.RollBack();
        string op = e.Message;
        throw;
      }
      finally
      {
        this.CloseSession(false);
      }
    }



    /// <summary>
    /// Insert a List of Handlers
    /// <param name="pListHandlers">Handlers List of objectst to Insert</param>
    /// </summary>
    public void Insert(IEnumerable<Handlers> pListHandlers)
    {
      if (pListHandlers == null)
        throw new ArgumentNullException("pListHandlers");

      try
      {

        this.BeginTransaction(false);
        // One transaction covers the whole sequence, so the batch succeeds or fails together.
        foreach (Handlers lHandlers in pListHandlers)
        {
          this.Session.Save(lHandlers);
        }
        this.Commit(false);
      }
      catch (Exception e)
      {
        this.RollBack();
        string op = e.Message;
        throw;
      }
      finally
      {
        this.CloseSession(false);
      }
    }


    /// <summary>
    /// Saves the specified Handlers and store the changes in the database.
    /// <param name="pHandlers">Handlers to Save</param>
    /// </summary>
    public void Save(Handlers pHandlers)
    {
      if (pHandlers == null)
        throw new ArgumentNullException("pHandlers");

      try
      {

        this.BeginTransaction(false);
        // Update requires an existing row. It does not insert.
        this.Session.Update(pHandlers);
        this.Commit(false);
      }
      catch (Exception e)
      {
        this.RollBack();
        string op = e.Message;
        throw;
      }
      finally
      {
        this.CloseSession(false);
      }
    }


    /// <summary>
    /// Deletes the specified Handlers.
    /// <param name="pHandlers">Handlers to Delete</param>
    /// </summary>
    public void Delete(Handlers pHandlers)
    {
      if (pHandlers == null)
        throw new ArgumentNullException("pHandlers");

      try
      {

        this.BeginTransaction(false);
        this.Session.Delete(pHandlers);
        this.Commit(false);
      }
      catch (Exception e)
      {
        this.RollBack();
        string op = e.Message;
        throw;
      }
      finally
      {
        this.CloseSession(false);
      }
    }


    /// <summary>
    /// Deletes a List of Handlers.
    /// <param name="pListHandlers">Handlers List of objects to Delete</param>
    /// </summary>
    public void Delete(IEnumerable<Handlers> pListHandlers)
    {
      if (pListHandlers == null)
        throw new ArgumentNullException("pListHandlers");

      try
      {

        this.BeginTransaction(false);
        foreach (Handlers lHandlers in pListHandlers)
        {
          this.Session.Delete(lHandlers);
        }
        this.Commit(false);
      }
      catch (Exception e)
      {
        this.RollBack();
        string op = e.Message;
        throw;
      }
      finally
      {
        this.CloseSession(false);
      }
    }


    public void Delete(string pCode)
    {
      // Uses Fetch, so an empty code throws ArgumentException and an unknown code throws "Object
      // not found".
      Handlers lHandlers = this.Fetch(pCode);
      if (lHandlers == null)
        throw new Exception("Object not found , could not delete");
      this.Delete(lHandlers);
    }


    /// <summary>
    /// this is a dummy method to help easy regenerate
    /// </summary>
    public Handlers Dummy(Handlers pHandlers)
    {
      if (pHandlers == null)
        throw new ArgumentNullException("pHandlers");
      return pHandlers;
    }

    #endregion

  }
}
