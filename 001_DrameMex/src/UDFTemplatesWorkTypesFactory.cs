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
  /// Data access for UDFTemplatesWorkTypes records. With the default SessionScope.SessionFactory
  /// scope, the write methods leave committing and closing to the caller through Commit() and
  /// CloseSession(true). With any other scope, each write commits and closes on its own.
  /// </summary>
  [DataObject]
  public class UDFTemplatesWorkTypesFactory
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
      // Swaps the list only when a different instance is given. The list is read on every GetAll
      // call, so changes to it affect later queries.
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
      // Read on every use, so each call returns whatever session SessionFactory currently holds.
      // Nothing is cached on this instance.
      get { return SessionFactory.GetSession(); }
    }

    #region Private Memebers

    /// <summary>
    /// Decides whether the non-forced Commit and CloseSession calls in the write methods take
    /// effect. The default scope makes them do nothing.
    /// </summary>
    private SessionScope _sessionScope = SessionScope.SessionFactory;
    private ITransaction _lastTransaction = null;
    private List<ICriterion> _filters = new List<ICriterion>();

    #endregion

    #region Constructors

    public UDFTemplatesWorkTypesFactory()
    {
    }

    public UDFTemplatesWorkTypesFactory(SessionScope pSessionScope)
    {
      this._sessionScope = pSessionScope;
    }

    #endregion

    #region Destructors


    /// <remarks>
    /// the destructor checks if a transaction is being left open. if so, a trace message is written.
    /// this is really a very dummy way to encourage the user to be proactive about this behavior.
    /// </remarks>
    ~UDFTemplatesWorkTypesFactory()
    {
      // Only for scopes other than SessionFactory, which commit themselves. Here a still-active
      // transaction at finalization is traced from the finalizer thread.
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
      // With the default scope and no force, a transaction is started only if none is tracked.
      // This lets several writes share one transaction until Commit() is called. Forced calls, or
      // any other scope, always start a new one.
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
      // Nothing to undo if no transaction was begun, or if it was already rolled back.
      if (_lastTransaction == null)
        return;
      if (_lastTransaction.WasRolledBack)
        { _lastTransaction = null; return; }

      SessionFactory.RollBackTransaction();
      // Clearing the field lets the next write begin a fresh transaction.
      _lastTransaction = null;
    }

    /// <summary>
    /// Commits the transaction.
    /// </summary>
    /// <param name="pForce">if set to <c>true</c> [force] transaction authorization regardless of session scope.</param>
    private void Commit(bool pForce)
    {
      // Same gate as BeginTransaction. With the default scope, a non-forced commit does nothing,
      // so the pending work stays open for the caller.
      if (!(this._sessionScope == SessionScope.SessionFactory && !pForce))
      {
        try
        {
          SessionFactory.CommitTransaction();
        }
        finally
        {
          // The transaction is forgotten even if the commit throws. A later RollBack then finds
          // nothing to roll back.
          _lastTransaction = null;
        }
      }
    }

    /// <summary>
    /// Commits the transaction.
    /// </summary>
    public void Commit()
    {
      // Forces the commit whatever the scope. Callers on the default scope must use this after
      // Insert, Save or Delete for the changes to be committed.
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
      // Like Commit, a non-forced close is ignored under the default scope, so the shared session
      // stays open across calls.
      if (!(this._sessionScope == SessionScope.SessionFactory && !pForce))
      {
        SessionFactory.CloseSession();
        _lastTransaction = null;
      }
    }


    #endregion

    #region Fetch Methods
    /// <summary>
    /// Fetches Single entity UDFTemplatesWorkTypes
    /// </summary>
    /// <example>Usage:
    /// <code>
    /// UDFTemplatesWorkTypes lUDFTemplatesWorkTypes = lUDFTemplatesWorkTypesFactory.Fetch(...);
    /// if (lUDFTemplatesWorkTypes == null)
    ///     ...not found
    /// else
    ///     ...found
    /// </code>
    /// </example>
    public UDFTemplatesWorkTypes Fetch(string pUdfile, string pUduvcode, string pUdwkcode, short pUdseq)
    {
      // All four key parts are required. Each text part is padded to its column width, because the
      // stored values are blank-padded. For example, "AB" becomes "AB" followed by three spaces
      // for Udfile. Values longer than the width are passed through unchanged.
      if (String.IsNullOrEmpty(pUdfile))
        throw new ArgumentException("Argument Name:pUdfile. Primary Key Column must have a value (different from null or empty)");

      pUdfile = pUdfile.PadRight(5, ' ');
      if (String.IsNullOrEmpty(pUduvcode))
        throw new ArgumentException("Argument Name:pUduvcode. Primary Key Column must have a value (different from null or empty)");

      pUduvcode = pUduvcode.PadRight(30, ' ');
      if (String.IsNullOrEmpty(pUdwkcode))
        throw new ArgumentException("Argument Name:pUdwkcode. Primary Key Column must have a value (different from null or empty)");

      pUdwkcode = pUdwkcode.PadRight(4, ' ');

      UDFTemplatesWorkTypes lUDFTemplatesWorkTypes = null;
      String lOp;
      try
      {
        ICriteria lCrit = GetBasicCriteria();

        lCrit.Add(Restrictions.Eq("Udfile", pUdfile));
        lCrit.Add(Restrictions.Eq("Uduvcode", pUduvcode));
        lCrit.Add(Restrictions.Eq("Udwkcode", pUdwkcode));
        // Udseq is a short and is matched as given, with no padding.
        lCrit.Add(Restrictions.Eq("Udseq", pUdseq));

        // UniqueResult throws if more than one row matches. It yields null when none does, and
        // that null is returned to the caller.
        lUDFTemplatesWorkTypes = (UDFTemplatesWorkTypes)lCrit.UniqueResult();
        if (lUDFTemplatesWorkTypes == null)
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
      return lUDFTemplatesWorkTypes;

    }

    /// <summary>
    /// Query for UDFTemplatesWorkTypes by UDWKCODE and UDUVCODE
    /// </summary>
    public UDFTemplatesWorkTypesCollection GetByUDW_KEY_UDWKCODE(string pUdwkcode
, string pUduvcode
)
    {
      ICriteria lCrit = this.GetBasicCriteria();
      // Unlike Fetch, there is no null or empty check here. A null argument fails at PadRight with
      // NullReferenceException, and an empty one matches all-blank values.
      pUdwkcode = pUdwkcode.PadRight(4, ' ');
      // Property names in these lookups are the mapped ones, as in Fetch.
      lCrit.Add(Restrictions.Eq("Udwkcode", pUdwkcode));
      pUduvcode = pUduvcode.PadRight(30, ' ');
      lCrit.Add(Restrictions.Eq("Uduvcode", pUduvcode));
      return this.GetAll(lCrit);
    }


    /// <summary>
    /// Query for UDFTemplatesWorkTypes by UDUVCODE
    /// </summary>
    public UDFTemplatesWorkTypesCollection GetByUDW_UDVWCODE(string pUduvcode)
    {
      ICriteria lCrit = this.GetBasicCriteria();
      pUduvcode = pUduvcode.PadRight(30, ' ');
      lCrit.Add(Restrictions.Eq("Uduvcode", pUduvcode));
      return this.GetAll(lCrit);
    }


    /// <summary>
    /// Query for UDFTemplatesWorkTypes by UDWKCODE and UDSEQ
    /// </summary>
    public UDFTemplatesWorkTypesCollection GetByUDW_UDWKSEQ(string pUdwkcode
, short pUdseq
)
    {
      ICriteria lCrit = this.GetBasicCriteria();
      pUdwkcode = pUdwkcode.PadRight(4, ' ');
      lCrit.Add(Restrictions.Eq("Udwkcode", pUdwkcode));
      lCrit.Add(Restrictions.Eq("Udseq", pUdseq));
      return this.GetAll(lCrit);
    }

    /// <summary>
    /// The key is the four primary key parts joined by '^'. For example, "F1^VIEW^WK^3" gives
    /// Udfile "F1", Uduvcode "VIEW", Udwkcode "WK" and Udseq 3.
    /// </summary>
    public UDFTemplatesWorkTypes FetchVirtual(String pVirtualKey)
    {
      if (String.IsNullOrEmpty(pVirtualKey))
        throw new ArgumentNullException("pVirtualKey");
      string[] lKeys = pVirtualKey.Split('^');
      // A part that itself contains '^' changes the count and is rejected here.
      if (lKeys.Length != 4)
        throw new Exception("The virtual key format does not match the number of expected key values");
      string pUdfile = lKeys[0];
      string pUduvcode = lKeys[1];
      string pUdwkcode = lKeys[2];
      // Throws on non-numeric text, or on values outside -32768 to 32767.
      short pUdseq = Int16.Parse(lKeys[3]);
      return Fetch(pUdfile, pUduvcode, pUdwkcode, pUdseq);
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
      // A row-count projection is applied, then removed so the same criteria can still be used to
      // list rows. Filters are not added here, only whatever the criteria already has.
      pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
      int lCount = pCriteria.UniqueResult<int>();
      pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
      return lCount;
    }

    /// <summary>
    /// This method returns all the UDFTemplatesWorkTypes
    /// </summary>
    public UDFTemplatesWorkTypesCollection GetAll()
    {
      return this.GetAll(GetBasicCriteria(), null, null, null, null);
    }

    /// <summary>
    /// Get the base criteria that all criteria should be based on since the filters are applied to this base criteria
    /// </summary>
    public ICriteria GetBasicCriteria()
    {
      // The alias "UDFTemplatesWorkTypes" is the root alias for any raw SQL or sort path built on
      // this criteria.
      var lCriteria = this.Session.CreateCriteria(typeof (UDFTemplatesWorkTypes),"UDFTemplatesWorkTypes");
      if (lCriteria == null)
        throw new Exception("Failed to create criteria for UDFTemplatesWorkTypes");
      foreach (ICriterion lICriterion in this.Filters)
      {
        lCriteria.Add(lICriterion);
      }
      return lCriteria;
      
    }
    /// <summary>
    /// Common Helper 
    /// </summary>
    public UDFTemplatesWorkTypesCollection GetAll(ICriteria pCriteria)
    {
      if (pCriteria == null)
        throw new ArgumentNullException("pCriteria");

      var lObjectCollection = new UDFTemplatesWorkTypesCollection(
        this);
      // Results are loaded into a collection that holds a reference back to this factory.
      pCriteria.List(lObjectCollection);
      return lObjectCollection;
    }

    /// <summary>
    /// Gets the List of objects corresponding to a List of Creterias
    /// </summary>
    public UDFTemplatesWorkTypesCollection GetAll(ICriteria pCriteria, string pSortExpression)
    {
      return this.GetAll(pCriteria, null, pSortExpression, null, null);
    }


    public UDFTemplatesWorkTypesCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
      return this.GetAll(null, null, pSortExpression, pFirstResult, pMaxResult);
    }

    public UDFTemplatesWorkTypesCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
      return this.GetAll(pCriteria, null, pSortExpression, pFirstResult, pMaxResult);
    }

    public UDFTemplatesWorkTypesCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
    {
      // A null criteria starts from a fresh base criteria.
      if (pCriteria == null)
        pCriteria = this.GetBasicCriteria();

      try
      {

        if (!String.IsNullOrEmpty(pSQLExpression))
        {
          // The text is inserted into the WHERE clause as raw SQL, exactly as given.
          pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
        }

        // add the filters
        foreach (ICriterion lICriterion in this.Filters)
        {
          // Filters are appended on every call. Passing the same criteria twice adds them twice.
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
          // Offset and limit are always set, so a reused criteria does not keep the paging window
          // from an earlier call. The value -1 is passed when no limit is given.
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

    /// <summary>
    /// The sort text is a comma-separated list of terms. Each term is a property name, or an alias
    /// path ending in a property name, optionally followed by " DESC". For example, "Name,
    /// Team.Code DESC" sorts by Name ascending, then by Code descending on the subcriteria aliased
    /// "Team".
    /// </summary>
    protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
    {
      if (pCriteria == null)
        throw new ArgumentNullException("pCriteria");

      if (String.IsNullOrEmpty(pSortExpression))
        throw new ArgumentNullException("pSortExpression");

      var lCriteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
      // Subcriteria can only be enumerated on the concrete CriteriaImpl, so other ICriteria types
      // are rejected.
      if (lCriteriaImpl == null)
        throw new Exception("ApplySorting can only work with CriteriaImpl");

      string[] lsortTerms = pSortExpression.Split(new char[] { ',' });
      for (int i = 0; i < lsortTerms.Length; i++)
      {
        string lsortTerm = lsortTerms[i].Trim();


        // True when the term is descending, despite the name. Only an exact upper-case " DESC"
        // suffix counts.
        bool lDesc = lsortTerm.EndsWith(" DESC");

        String[] lPath = lsortTerm.Split(new char[] { '.' });
        String lProp = lPath[lPath.Length - 1].Trim();
        if (lDesc == true)
        {
          // Strips the five characters of " DESC" after trimming. For example, "Code DESC" becomes
          // "Code".
          lProp = lProp.Substring(0, lProp.Length - 5);
        }


        if (lPath.Length < 2)
        {
          // With no dot, the order goes on the root criteria. Order's second argument is true for
          // ascending.
          pCriteria.AddOrder(new Order(lProp, !lDesc));
        }
        else
        {
          String lSubCriteriaName = this.CnvPath(lPath);
          // With a path, the order goes only on subcriteria whose alias equals the joined prefix.
          // If none match, the term is silently dropped.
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
    /// Joins every element except the last with dots. For example, {"a","b","Code"} becomes "a.b".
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
    /// <param name="pUDFTemplatesWorkTypes">UDFTemplatesWorkTypes to ReAttach</param>
    public void ReAttach(UDFTemplatesWorkTypes pUDFTemplatesWorkTypes)
    {
      if (pUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pUDFTemplatesWorkTypes");

      try
      {
        // LockMode.None reassociates a detached object with the current session without reloading
        // or locking it.
        this.Session.Lock(pUDFTemplatesWorkTypes, LockMode.None);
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
    /// Inserts the specified UDFTemplatesWorkTypes to the database
    /// <param name="pUDFTemplatesWorkTypes">UDFTemplatesWorkTypes to Insert</param>
    /// </summary>
    public void Insert(UDFTemplatesWorkTypes pUDFTemplatesWorkTypes)
    {
      if (pUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pUDFTemplatesWorkTypes");

      try
      {

        // BeginTransaction, the write, then Commit are all non-forced, so the scope decides
        // whether they take effect. Any failure rolls back the tracked transaction and rethrows.
        this.BeginTransaction(false);
        this.Session.Save(pUDFTemplatesWorkTypes);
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
        // Runs even after a failure, but only closes the session for scopes other than
        // SessionFactory.
        this.CloseSession(false);
      }
    }



    /// <summary>
    /// Insert a List of UDFTemplatesWorkTypes
    /// <param name="pListUDFTemplatesWorkTypes">UDFTemplatesWorkTypes List of objectst to Insert</param>
    /// </summary>
    public void Insert(IEnumerable<UDFTemplatesWorkTypes> pListUDFTemplatesWorkTypes)
    {
      if (pListUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pListUDFTemplatesWorkTypes");

      try
      {

        this.BeginTransaction(false);
        // All items share one transaction. A failure on any item rolls back the whole batch, for
        // scopes that commit per call. An empty sequence still begins and commits a transaction.
        foreach (UDFTemplatesWorkTypes lUDFTemplatesWorkTypes in pListUDFTemplatesWorkTypes)
        {
          this.Session.Save(lUDFTemplatesWorkTypes);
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
    /// Saves the specified UDFTemplatesWorkTypes and store the changes in the database.
    /// <param name="pUDFTemplatesWorkTypes">UDFTemplatesWorkTypes to Save</param>
    /// </summary>
    public void Save(UDFTemplatesWorkTypes pUDFTemplatesWorkTypes)
    {
      if (pUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pUDFTemplatesWorkTypes");

      try
      {

        this.BeginTransaction(false);
        // Update, not SaveOrUpdate. The object must already exist in the database.
        this.Session.Update(pUDFTemplatesWorkTypes);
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
    /// Deletes the specified UDFTemplatesWorkTypes.
    /// <param name="pUDFTemplatesWorkTypes">UDFTemplatesWorkTypes to Delete</param>
    /// </summary>
    public void Delete(UDFTemplatesWorkTypes pUDFTemplatesWorkTypes)
    {
      if (pUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pUDFTemplatesWorkTypes");

      try
      {

        this.BeginTransaction(false);
        this.Session.Delete(pUDFTemplatesWorkTypes);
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
    /// Deletes a List of UDFTemplatesWorkTypes.
    /// <param name="pListUDFTemplatesWorkTypes">UDFTemplatesWorkTypes List of objects to Delete</param>
    /// </summary>
    public void Delete(IEnumerable<UDFTemplatesWorkTypes> pListUDFTemplatesWorkTypes)
    {
      if (pListUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pListUDFTemplatesWorkTypes");

      try
      {

        this.BeginTransaction(false);
        foreach (UDFTemplatesWorkTypes lUDFTemplatesWorkTypes in pListUDFTemplatesWorkTypes)
        {
          this.Session.Delete(lUDFTemplatesWorkTypes);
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


    public void Delete(string pUdfile
, string pUduvcode
, string pUdwkcode
, short pUdseq
)
    {
      // Goes through Fetch, so the same padding and empty-key rules apply. A missing row raises an
      // exception rather than returning quietly.
      UDFTemplatesWorkTypes lUDFTemplatesWorkTypes = this.Fetch(pUdfile, pUduvcode, pUdwkcode, pUdseq);
      if (lUDFTemplatesWorkTypes == null)
        throw new Exception("Object not found , could not delete");
      this.Delete(lUDFTemplatesWorkTypes);
    }


    /// <summary>
    /// this is a dummy method to help easy regenerate
    /// </summary>
    public UDFTemplatesWorkTypes Dummy(UDFTemplatesWorkTypes pUDFTemplatesWorkTypes)
    {
      if (pUDFTemplatesWorkTypes == null)
        throw new ArgumentNullException("pUDFTemplatesWorkTypes");
      return pUDFTemplatesWorkTypes;
    }

    #endregion

  }
}
