using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NHibernate;
using NHibernate.Criterion;
 

namespace DrameMex
{
	[System.ComponentModel.DataObject]
	public class TemplateActionUDFFactory
	{
		private ITransaction _lastTransaction;
 
		/// <summary>
		/// Fetch one record using the Primary Key fields
		/// </summary>
		/// <param name="pActioncode">Actioncode</param>
		/// <param name="pFileprefix">Fileprefix</param>
		/// <param name="pFieldname">Fieldname</param>
		/// <returns>Fetchted TemplateActionUDF if match any records those primary key, else null</returns>
		public TemplateActionUDF Fetch (string pActioncode, string pFileprefix, string pFieldname)
		{
			if(string.IsNullOrEmpty(pActioncode))
				throw new ArgumentException("Argument Name:pActioncode. Primary Key Column must have a value (different from null or empty)");
				  	// Keys are stored padded to a fixed width, so the value is padded with spaces
				  	// to 15 characters before comparing. For example "ACT" becomes "ACT" followed
				  	// by 12 spaces. A longer value is left as it is and will not match a padded
				  	// key.
				  	pActioncode = pActioncode.PadRight(15 , ' ');
			if(string.IsNullOrEmpty(pFileprefix))
				throw new ArgumentException("Argument Name:pFileprefix. Primary Key Column must have a value (different from null or empty)");
				  	// Padded to the 5-character stored width of the file prefix.
				  	pFileprefix = pFileprefix.PadRight(5 , ' ');
			if(string.IsNullOrEmpty(pFieldname))
				throw new ArgumentException("Argument Name:pFieldname. Primary Key Column must have a value (different from null or empty)");
				  	// Padded to the 30-character stored width of the field name.
				  	pFieldname = pFieldname.PadRight(30 , ' ');
 
			TemplateActionUDF  result = null;
 
			
			try
			{
				ICriteria criteria = GetBasicCriteria();
				criteria.Add(Restrictions.Eq("Actioncode",  pActioncode));
				criteria.Add(Restrictions.Eq("Fileprefix",  pFileprefix));
				criteria.Add(Restrictions.Eq("Fieldname",  pFieldname));
				// UniqueResult throws if the three key fields match more than one row, and returns
				// null when none match.
				result = (TemplateActionUDF)criteria.UniqueResult();
 
				if (result == null)
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}
			return result;
			
		}
		
		/// <summary>
        /// Fetch one record using a up-to 3 fields concatenation key, separated by the '^'. 
		/// </summary>
		/// <param name="pVirtualKey">virtual key that will be used to fetch data</param>
		/// <example>FetchVirtual("pActioncode^pFileprefix^pFieldname");</example>
		/// <returns>Fount TemplateActionUDF object if any match, else null</returns>
		public TemplateActionUDF FetchVirtual (string pVirtualKey)
		{
			if(string.IsNullOrEmpty(pVirtualKey)) throw new ArgumentNullException("pVirtualKey");
			// Each part is passed to Fetch, which pads it and rejects it if it is empty. So "A^^C"
			// splits into three parts but then fails on the empty file prefix.
			string[] lst = pVirtualKey.Split('^');
			// Any count other than 3 is rejected. A key with a fourth '^' fails here even though
			// the first three parts might form a valid key.
			if(lst.Length != 3 ) throw new Exception("The virtual key format does not match the number of expected key values");
			string pActioncode= lst[0];
			string pFileprefix= lst[1];
			string pFieldname= lst[2];
			return Fetch(pActioncode,pFileprefix,pFieldname);
			
		}
		 
		
		/// <summary>
		/// Count existing records on BD.
		/// </summary>
		/// <returns>Cout of records existance</returns>
		public int Count()
		{
            ICriteria criteria = GetBasicCriteria();
            foreach (ICriterion filter in Filters)
                criteria.Add(filter);
            return Count(criteria);
        }
		
		/// <summary>
        ///  Count filtered records on DB and using criteria given
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns></returns>
		public int Count(ICriteria pCriteria)
		{
			if(pCriteria == null) throw new ArgumentNullException("pCriteria");
			// The row-count projection is removed again afterwards, so the same criteria object
			// can still be used to list entities. If UniqueResult throws, the projection stays on
			// the criteria.
			pCriteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
			int currentTotal = pCriteria.UniqueResult<int>();
			pCriteria.SetProjection((NHibernate.Criterion.IProjection)null);
			return currentTotal;
        }
 
		  

		public TemplateActionUDFCollection GetAll()
		{			
			return GetAll(GetBasicCriteria(),null,null,null,null);
		}
		
		/// <summary>
		/// Using the HBM file info to create a Criteria Object for the TemplateActionUDF Class
		/// </summary>
		/// <returns></returns>
		public ICriteria GetBasicCriteria()
		{
			ICriteria result = Session.CreateCriteria(typeof(TemplateActionUDF), "TemplateActionUDF");
			if(result == null) throw new Exception("Failed to create criteria for TemplateActionUDF");
			return result;	
		}
		
		/// <summary>
		/// Get all records based on the pCriteria given
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns></returns>
		public TemplateActionUDFCollection GetAll(ICriteria pCriteria)
		{
			if(pCriteria==null) throw new ArgumentNullException("pCriteria");
			TemplateActionUDFCollection 	result = new TemplateActionUDFCollection (this);
			pCriteria.List( result );
			return result;
		}
 
    	/// <summary>
		/// Get all records based on the pCriteria and ordering given
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <returns></returns>
		public TemplateActionUDFCollection GetAll(ICriteria pCriteria, string pSortExpression)
		{
			return GetAll(pCriteria, null, pSortExpression, null, null);
		}
		
		
		
		/// <summary>
		/// Get all records using ordering criteria and pagination
		/// </summary>
		/// <param name="pSortExpression">sort expression (already parsed) </param>
		/// <param name="pFirstResult">Index of first record to be shown (Used for pagination, null otherwise)</param>
		/// <param name="pMaxResult">Number maximum of records to be shown (Used for pagination, null otherwise)</param>
		/// <returns>Collection of TemplateActionUDF object</returns>
		public TemplateActionUDFCollection GetAll(string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			return GetAll((ICriteria)null,null,pSortExpression,pFirstResult,pMaxResult);
		}
		
		
		/// <summary>
		/// Get all records using filtering criteria, ordering criteria and pagination
		/// </summary>
		/// <param name="pCriteria">Criteria to filter result</param>
		/// <param name="pSortExpression">sort expression (already parsed) </param>
		/// <param name="pFirstResult">Index of first record to be shown (Used for pagination, null otherwise)</param>
		/// <param name="pMaxResult">Number maximum of records to be shown (Used for pagination, null otherwise)</param>
		/// <returns>Collection of TemplateActionUDF object</returns>
		public TemplateActionUDFCollection GetAll(ICriteria pCriteria, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
				return GetAll(pCriteria,null,pSortExpression,pFirstResult,pMaxResult);
		}
		
		
		
		/// <summary>
		/// Get all records using uses either native SQL or Filtering criteria, a managed list of filter criterias, a managed list of ordering criterias, and pagination
		/// </summary>
		/// <param name="pCriteria">Criteria to be used as basis</param>
		/// <param name="pSQLExpression">Native SQL filtering expression</param>
		/// <param name="pSortExpression">sort expression (already parsed) </param>
		/// <param name="pFirstResult">First result to be shown (use null to ignore and get all)</param>
		/// <param name="pMaxResult">Max number of records to be retrived (use null to ignore and get all)</param>
		/// <returns>Collection of TemplateActionUDF object</returns>
		public TemplateActionUDFCollection GetAll(ICriteria pCriteria, string pSQLExpression, string pSortExpression, int? pFirstResult, int? pMaxResult)
		{
			// The filter, sorting and paging steps below modify pCriteria, so a criteria passed in
			// by the caller carries these changes after the call.
			if(pCriteria == null) pCriteria=GetBasicCriteria();
 
			try
			{
				if (!string.IsNullOrEmpty(pSQLExpression)) {
					//Add SQL Criteria
					pCriteria.Add(NHibernate.Criterion.Expression.Sql(pSQLExpression));
				}
				
				
				
				//apply filters
				foreach (ICriterion filter in Filters) {
					pCriteria.Add(filter);
				}
				
				//Apply Ordering
				if (!string.IsNullOrEmpty(pSortExpression)) {
					ApplySorting(pCriteria, pSortExpression);
				}
				
				
				//Apply Paging
				if(pFirstResult.HasValue) {
					pCriteria.SetFirstResult(pFirstResult.Value);
				} else {
					// Paging values left by an earlier call on the same criteria are reset: the
					// first row goes back to 0.
					pCriteria.SetFirstResult(0);
				}
				
				if(pMaxResult.HasValue) {
					pCriteria.SetMaxResults(pMaxResult.Value);
				}else {
					// A max results value of -1 removes any earlier row limit.
					pCriteria.SetMaxResults(-1);
				}
			} catch (Exception ex){
				string msg = ex.Message;;
				throw;
			}
			finally{
			}
			return GetAll(pCriteria);
		}
		
		 
		 
				
		/// <summary>
        /// Apply sorting to the criteria
		/// </summary>
		/// <param name="pCriteria"></param>
		/// <param name="pSortExpression"></param>
		protected virtual void ApplySorting(ICriteria pCriteria, string pSortExpression)
        {
            if(pCriteria == null) throw new ArgumentNullException("pCriteria");
            if(string.IsNullOrEmpty(pSortExpression)) throw new ArgumentNullException("pSortExpression");
            NHibernate.Impl.CriteriaImpl criteriaImpl = pCriteria as NHibernate.Impl.CriteriaImpl;
            // Sub-criteria can only be enumerated on the concrete CriteriaImpl, so other ICriteria
            // implementations are rejected.
            if (criteriaImpl == null ) throw new Exception("ApplySorting can only work with CriteriaImpl");

            //Split sort order
            string[] sortColumns = pSortExpression.Split(',');
			for (int i=0; i<sortColumns.Length; ++i)
            {
                string columnSort = sortColumns[i].Trim();
                //Column comes with "Asc" or "Desc"
                bool descending = columnSort.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);

                //Split between properties ( e.g. OBJECT.ATTRIB )
				string[] colSortParts = columnSort.Split('.');
				//strip off the ASC or DESC from the last portion of the sort expression
				string propertyName = colSortParts[colSortParts.Length - 1].Trim();
				// Removes the five characters of " DESC". For example "Code DESC" becomes "Code".
				if (descending)
				{
					//strip the DESC
					propertyName = propertyName.Substring(0, propertyName.Length - 5);
				}
				else if (propertyName.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase))
				{
					//strip the ASC
					propertyName = propertyName.Substring(0, propertyName.Length - 4);
				}

				//in case table name ( parameter NodeName.Attribute)
				if (colSortParts.Length >= 2)
				{
					//get path for subcriterias
					string strCriteriaAlias = CnvPath(colSortParts);
					//iterate over subcriterias
					foreach (ICriteria subCriteria in criteriaImpl.IterateSubcriteria())
					{
						//Find alias case sensitive
						if (subCriteria.Alias == strCriteriaAlias)
						{
							//apply order system table criteria ordering
							subCriteria.AddOrder(new NHibernate.Criterion.Order(propertyName, !descending));
						}
					}
				}
				else
                {
					//apply system order criteria ordering
					pCriteria.AddOrder(new NHibernate.Criterion.Order(propertyName, !descending));
                }
            }
        }
		
		/// <summary>
		/// Transform an array of string in a dot concatenated string
		/// </summary>
		/// <param name="pPath"></param>
		/// <returns>string with all path joined by dot character</returns>
        private string CnvPath(string[] pPath)
        {
            if (pPath == null) throw new ArgumentNullException("pPath");
            string strResult = string.Empty;
            for (int i = 0; i < pPath.Length - 1; ++i)
            {
                if (i > 0) strResult +=".";
                strResult += pPath[i];
            }
                    
            return strResult;
        }
        
				
		/// <summary>
		/// Reattach object to the current session
		/// </summary>
		/// <param name="pTemplateActionUDF">object to be reattached</param>
		public void ReAttach (TemplateActionUDF pTemplateActionUDF)
		{
			if(pTemplateActionUDF== null) throw new ArgumentNullException("pTemplateActionUDF");
			try
			{
				// LockMode.None reattaches a detached object to the current session without
				// querying the database or taking a lock.
				this.Session.Lock(pTemplateActionUDF, LockMode.None);
			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				throw;
			}
			finally
			{
			}
		}		
		
         /// <summary>
		/// Insert a single object in database
		/// </summary>
		/// <param name="pTemplateActionUDF">object to be inserted</param>
		public void Insert(TemplateActionUDF pTemplateActionUDF)
		{
			if(pTemplateActionUDF == null) throw new ArgumentNullException("pTemplateActionUDF");
			try
			{
				BeginTransaction(false);
				this.Session.Save(pTemplateActionUDF);
				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}		
		
		/// <summary>
        /// Insert a list of objects to the database
		/// </summary>
		/// <param name="pListTemplateActionUDF"></param>
		public void Insert(IEnumerable<TemplateActionUDF> pListTemplateActionUDF)
		{
			if(pListTemplateActionUDF==null) throw new ArgumentNullException("pListTemplateActionUDF");
			try
			{
				BeginTransaction(false);
				// All items are saved inside one transaction. If any save fails, the whole batch
				// is rolled back, including the items saved before the failure.
				foreach(TemplateActionUDF vTemplateActionUDF in pListTemplateActionUDF)
				{
					this.Session.Save(vTemplateActionUDF);
				}
				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}		
        
		/// <summary>
        /// Save an given object to the database
		/// </summary>
        /// <param name="pTemplateActionUDF"></param>
		public void Save(TemplateActionUDF pTemplateActionUDF)
		{
			if(pTemplateActionUDF == null) throw new ArgumentNullException("pTemplateActionUDF");
			try
			{
				BeginTransaction(false);
				// Update expects the object to already exist. Use Insert for new records.
				this.Session.Update(pTemplateActionUDF);
				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}		
		
		/// <summary>
        /// Delete the given object from database
		/// </summary>
        /// <param name="pTemplateActionUDF"></param>
		public void Delete(TemplateActionUDF pTemplateActionUDF)
		{
			if(pTemplateActionUDF == null) throw new ArgumentNullException("pTemplateActionUDF");
				
			try
			{
				BeginTransaction(false);
				this.Session.Delete(pTemplateActionUDF);
				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}
		
		/// <summary>
		/// Delete the given list of objects from database
		/// </summary>
		/// <param name="pListTemplateActionUDF"></param>
		public void Delete(IEnumerable<TemplateActionUDF> pListTemplateActionUDF)
		{
			if(pListTemplateActionUDF==null) throw new ArgumentNullException("pListTemplateActionUDF");
			try
			{
				BeginTransaction(false);
				foreach(TemplateActionUDF vTemplateActionUDF in pListTemplateActionUDF)
				{
					this.Session.Delete(vTemplateActionUDF);
				}
				Commit(false);
			}
			catch (Exception ex)
			{
				RollBack();
				string msg = ex.Message;
				throw;
			}
			finally
			{
				CloseSession(false);
			}
		}		
		 
        
		/// <summary>
		/// Delete a object using it's key fields
		/// </summary>
		/// <param name="pActioncode">Actioncode</param>
		/// <param name="pFileprefix">Fileprefix</param>
		/// <param name="pFieldname">Fieldname</param>
		public void Delete(string pActioncode, string pFileprefix, string pFieldname)
		{
			// Goes through Fetch, so the keys are padded and checked, and a key that matches no
			// record throws instead of being ignored.
			TemplateActionUDF vRetrieved = Fetch( pActioncode, pFileprefix, pFieldname);
			if (vRetrieved == null) throw new Exception("Object not found , could not delete");
			Delete(vRetrieved);
		}
		
        public TemplateActionUDF Dummy(TemplateActionUDF pTemplateActionUDF)
        {
			if (pTemplateActionUDF == null) throw new ArgumentNullException("pTemplateActionUDF");
			return pTemplateActionUDF;
        }
		
		/// <summary>
		/// The list is shared by every GetAll call on this factory instance. Setting it to null
		/// makes GetAll fail when it loops over the filters.
		/// </summary>
		public List<ICriterion> Filters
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
			// Each access asks SessionFactory for the session, so closing the session between
			// calls gives the next operation whatever session SessionFactory supplies then.
			get { return SessionFactory.GetSession(); }
		}
		
		private SessionScope _sessionScope = SessionScope.SessionFactory;
		
		private List<ICriterion> _filters = new List<ICriterion>();
		
		public TemplateActionUDFFactory()
		{
		}
		/// <summary>
		/// Any scope other than SessionFactory makes writes share one transaction that the caller
		/// must commit and close.
		/// </summary>
		public TemplateActionUDFFactory(SessionScope pSessionScope)
		{		
			_sessionScope = pSessionScope;
		}
		
		/// <summary>
		/// Under a scope other than SessionFactory, a transaction still active at collection time
		/// means the caller never committed or rolled back. The finalizer reports it rather than
		/// letting that pass silently.
		/// </summary>
		~TemplateActionUDFFactory()
		{
			if(_sessionScope != SessionScope.SessionFactory)
			{
				if(_lastTransaction != null)
				{
					if(_lastTransaction.IsActive)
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
		
		/// <summary>
		/// Starts a new transaction when the scope is SessionFactory, when forced, or when none is
		/// held. Under any other scope a held transaction is reused, so several Insert, Save or
		/// Delete calls join one unit of work until Commit() or CloseSession(true) is called.
		/// </summary>
		private void BeginTransaction(bool pForce) 
		{
			if(_sessionScope == SessionScope.SessionFactory || pForce || _lastTransaction == null)
			{
				_lastTransaction = SessionFactory.BeginTransaction();
			}
		}
		
		private void BeginTransaction()
	    {
	       BeginTransaction(true);
	    }
		
		/// <summary>
		/// Does nothing when no transaction is held or it was already rolled back, so a second
		/// rollback after a failed commit cannot raise a new error that hides the first.
		/// </summary>
		private void RollBack()
		{
			if(_lastTransaction == null) return;
			if(_lastTransaction.WasRolledBack) { _lastTransaction = null; return; }
			
			SessionFactory.RollBackTransaction();
			_lastTransaction = null;	
		}

		
		/// <summary>
		/// Under any scope other than SessionFactory, the write methods call this with false and
		/// nothing is committed. The caller must call the public Commit() to make the work
		/// permanent.
		/// </summary>
		private void Commit(bool pForce)
		{
			if(_sessionScope == SessionScope.SessionFactory || pForce)
			{
				try 
				{
					SessionFactory.CommitTransaction();	
				}
				finally 
				{
					// The reference is cleared even when the commit throws, so the next
					// BeginTransaction opens a fresh transaction rather than reusing a failed one.
					_lastTransaction = null;
				}
			}
		}
		
        /// <summary>
        /// Commit transaction
        /// </summary>
		public void Commit()
		{
			Commit(true);	
		}
		
        /// <summary>
		/// Get current ITransaction 
		/// </summary>
		/// <returns></returns>
		public ITransaction GetCurrentTransaction()
		{
			return _lastTransaction;
		}
		
        /// <summary>
		/// Close the session, this method cannot be called if 
		/// the session scope equals SessionFactory
		/// </summary>             
		public void CloseSession(bool pForce)
		{
			// Under a scope other than SessionFactory the session stays open after each write, so
			// the pending transaction survives until the caller closes it with pForce set to true.
			if(_sessionScope == SessionScope.SessionFactory || pForce)
			{
				SessionFactory.CloseSession();
				_lastTransaction = null;
			}
		}
	}
}
