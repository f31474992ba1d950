using System;
using System.Web;
using NHibernate;
using NHibernate.Criterion;
using DrameMex.MatterConfig;

namespace DrameMex
{
	/// <summary>
	/// Fins utilitos comunes. Todos los metodos son estáticos.
	/// Estos métodos sólo pueden ser usados por la plataforma Web.
	/// </summary>
	public class BOUtils
	{
		/// <summary>
		/// Step added to the highest numeric code. It is static, so one value is shared by every
		/// caller in the process.
		/// </summary>
		public static short IncrementBy
		{
			get {return _increment;}
			set {_increment = value;}
		}

		public  static string GetMaximumCodeForAssociatesNames()
		{
			CaseAssociatesNamesFactory _factory = new CaseAssociatesNamesFactory(SessionScope.SessionFactory);

			ICriteria Test = _factory.GetBasicCriteria();

			////Si el predicado NO se inicializa, el criterio será EXACTAMENTE el que esté definido
			////en el GetAll.  
			NHibernate.Criterion.ICriterion crit = null; 
        
			// Chars 66 to 90 are 'B' to 'Z'. Together with the "A" term, this excludes any code
			// containing a letter, in either case, so int.Parse below only sees codes without
			// letters.
			for(int n=66; n < 91; n++)
			{
				string charValue = ((char)n).ToString();
                
				if(crit == null) //Si esta vacío el predicado.
				{

					crit = new AndExpression(new NotExpression(new LikeExpression("Code","A",MatchMode.Anywhere, null, true)),
						new NotExpression(new LikeExpression("Code",charValue,MatchMode.Anywhere, null, true)));
				}
				else
				{
					crit = new AndExpression(new NotExpression(new LikeExpression("Code",charValue,MatchMode.Anywhere, null, true)),crit);
				}
			}

			Test.Add(crit); //Add a new predicate in the where statement

			// Highest code first, one row only.
			CaseAssociatesNamesCollection associatesCollection = _factory.GetAll(Test,"Code DESC",0,1);
			int newValue = 0;

			// With no matching rows the base is 0, so the first code is just the increment.
			if(associatesCollection.Count > 0)
                newValue = int.Parse(associatesCollection[0].Code);
            
			//como resultado del where, sale el maximo valor INT que no usa letras
            
			newValue += _increment;

			// Padded to six digits. For example, highest "000041" plus 1 gives "000042".
			string nextCode = newValue.ToString("000000");
			System.Diagnostics.Debug.WriteLine("*** GetMaximumCodeForAssociatesNames returns:" + nextCode);
			return nextCode;
		}

		public static Matters GetCurrentMatter()
		{
			string caseCode = GetCurrentMatterCaseCode();
			MattersFactory matterFactory = new MattersFactory();

			Matters currentMatter = matterFactory.Fetch(caseCode);
			return currentMatter;
		}

		/// <summary>
		/// Needs CaseCode in the session and lowercases it. The code must start with the login name
		/// plus "/": user "Smith" may open "smith/0003" but not "jones/0003". With no user on the
		/// context it returns "N/A" rather than the case code.
		/// </summary>
		public static string GetCurrentMatterCaseCode()
		{
			string noMatterMessage = "No matter has been selected";

			if(HttpContext.Current.Session["CaseCode"] == null)
				throw new Exception("bug: you forgot to pass the CaseCode. " + noMatterMessage);

			string caseCode = HttpContext.Current.Session["CaseCode"].ToString().ToLower();
			
			if(string.IsNullOrEmpty(caseCode))
				throw new Exception(noMatterMessage);
            //el caso que estoy accesando NO pertenece a mi request context, es un security Breach serio
            //compruebo que la persona que consulta el caso
            //sea quien lo creo
            if(HttpContext.Current.User == null)
                return "N/A";

            // Ordinal comparison on values already lowercased and trimmed, so culture rules cannot
            // change the match.
            if(!caseCode.StartsWith(HttpContext.Current.User.Identity.Name.ToLower().Trim() + "/", StringComparison.Ordinal))
            {
                throw new Exception("Security: You are trying to access a case that does not belong to your login code");
            }
			return caseCode;
		}

		#region GetNextDebtCostingLedgeNumber
		/// <summary>
		/// Next posting reference is the highest existing one plus 1, or 1 when the table is empty.
		/// The number is not reserved, so it is only unique if saved before another call.
		/// </summary>
		public static int GetNextDebtCostingLedgerNumber()
		{
			DebtCostingLedgerFactory factory = new DebtCostingLedgerFactory();
			DebtCostingLedgerCollection coll = factory.GetAll("Postingref DESC", null, 1);
			
			if(coll == null || coll.Count == 0) return 1;
			
			DebtCostingLedger debtCostingLedger = coll[0];
			return debtCostingLedger.Postingref + 1;
		}
		#endregion

		#region UsePayments
		/// <summary>
		/// Throws when the case or its template is missing. True only when Wksrndrc, trimmed and
		/// uppercased, equals "Y".
		/// </summary>
		public static bool UsePayments(string pCaseCode)
		{
			if(string.IsNullOrEmpty(pCaseCode)) throw new ArgumentNullException("pCaseCode");
			
			CaseMasterFactory caseFactory = new CaseMasterFactory();
			CaseMaster theCase = caseFactory.Fetch(pCaseCode);
			if(theCase == null) throw new Exception("Case Master not found for case:" + pCaseCode);
			
			TemplatesFactory templateFactory = new TemplatesFactory();
			Templates template = templateFactory.Fetch(theCase.Cswktcode);
			if(template == null) throw new Exception("Unknown Template type = " + theCase.Cswktcode);

			if(template.Wksrndrc.Trim().ToUpper() == "Y") return true;

			return false;
		}
		#endregion

		#region GetMatterCode
		/// <summary>
		/// Throws when the code is already in use. Used to detect a LastMatter counter that has
		/// fallen behind the matters table.
		/// </summary>
		public static void CheckExistingMatter(string pMatterCode)
		{
			if(string.IsNullOrEmpty(pMatterCode)) 
				throw new ArgumentNullException ("matter should have an assigned code");

			MattersFactory matterFactory = new MattersFactory();
			Matters matter = matterFactory.Fetch(pMatterCode);
			
			if(matter != null)
			{
				throw new Exception("This matter already exists! Database inconsistency. LastMatter in contacts not correct.");
			}
		}

		/// <summary>
		/// Get the new case code and update the Contacts.LastMatter 
		/// The new code can only be used if the save is done
		/// successfull.
		/// CheckExistingMatter checks the existence of the matter code in the database in order to
		/// check the consistense of the system (in the case that the LastMatter in Contacts becames not reliable)
		/// </summary>
		public static string GetMatterNumber(string pContactCode)
		{	
			// Raises LastMatter in memory only and does not save the contact; the caller's save
			// makes the number stick. LastMatter.Value throws if LastMatter has no value.
			if(string.IsNullOrEmpty(pContactCode)) throw new ArgumentNullException("pContactCode");
			
			Contacts customer = GetContact(pContactCode, true);
			int newMatterNumber = customer.LastMatter.Value + 1;
			customer.LastMatter = newMatterNumber;
			
			//Regresa el numero con formato
			return newMatterNumber.ToString(FormatMatter); 
		}

		private static string _formatMatter;

		/// <summary>
		/// Retorna la máscara que se le puede aplicar a las secuencias.
		/// </summary>
		public static string FormatMatter
		{
			get
			{
				// Built once per process from config and cached. A length of 0 or less falls back
				// to 4, so 4 gives "0000" and matter 7 becomes "0007".
				if(_formatMatter == null)
				{
					_formatMatter = string.Empty;

					int length = WebConfigReader.MatterFormatLength; 
				
					if(length <= 0) length = 4; //Si el valor es inválido se usa 4

					for(int index=0; index < length; index ++)
						_formatMatter += "0";
				}

				return _formatMatter;
			}
		}

		/// <summary>
		/// Contacts.Code + / + Matter
		/// </summary>
		public static string GetMatterCode(string pContactCode, string pMatterNumber)
		{
			if(string.IsNullOrEmpty(pContactCode)) throw new ArgumentNullException("pContactCode");
			if(string.IsNullOrEmpty(pMatterNumber)) throw new ArgumentNullException("pMatterNumber");

			// For example, contact "C1" and number "0007" give "C1/0007".
			string matterCode = pContactCode + "/" + pMatterNumber;
			
			//Antes de retornar el nuevo matter code se asegura que dicho codigo no existe en la base de datos
			//Es una forma para controlar la consistencia de la informacion cuando el campo LastMatter en
			//la Tabla Contacts esta inconsistente.
			CheckExistingMatter(matterCode);

			return matterCode;
		}
		
		public static Contacts GetContact(
			string pContactCode, 
			bool pRaiseExceptionIfNotFound)
		{
			ContactsFactory factory = new ContactsFactory();
			Contacts customer = factory.Fetch(pContactCode);

			if(pRaiseExceptionIfNotFound && customer == null)
			{
				throw new Exception("Contact not found. Using Contact code = " + pContactCode);
			}

			return customer;
		}
			
		#endregion
		#region CreateDiary

		public static void RefreshDiaryPK(Diary pDiary)
		{
			//en diary el ID es autonumerico
			pDiary.Actionid = GetNextDiaryNumber();
		}
		
		/// <summary>
		/// The id is taken when the entry is created. Due date and date are both today, type is
		/// "A", status is 0.
		/// </summary>
		public static Diary CreateDiary(
			string pInitialActionCode, 
			string pHandler, 
			string pTeamCode)
		{
			
			Diary diary = new Diary();
			//en diary el ID es autonumerico
			diary.Actionid = GetNextDiaryNumber();
			

			diary.Actioncode = pInitialActionCode; 
			diary.Actiontype = "A";
			diary.Duedate = diary.Date = DateTime.Today;
			diary.Publish = "P";
			diary.Status = 0;
			diary.Fncode = pHandler;
			diary.Teamcode = pTeamCode;

			return diary;
		}
		
		public static decimal GetNextDiaryNumber()
		{
			DiaryFactory factory = new DiaryFactory();
			
			DiaryCollection coll = factory.GetAll("Actionid DESC", 0, 1);
			
			if(coll == null || coll.Count == 0) return 1;
			
			Diary curDiary = coll[0];

			return (decimal) curDiary.Actionid + 1; 
		}

		#endregion 

		#region CreateDiaryDelegation
		/// <summary>
		/// The diary's own handler is both sender and receiver. The delegation is attached to the
		/// diary and also returned.
		/// </summary>
		public static DiaryDelegations CreateDiaryDelegation (
			Diary pDiary)
		{
			if(pDiary == null) throw new ArgumentNullException ("pDiary");
			
			DiaryDelegations delegation = new DiaryDelegations();
			
			delegation.Actionid = pDiary.Actionid; 
			delegation.ActionType = pDiary.Actiontype;
			delegation.Date = DateTime.Today;
			delegation.DelType = "Created";
			delegation.Duedate = DateTime.Today;
			delegation.Duetime = "";
			delegation.FromHandler = pDiary.Fncode;
			delegation.Handler = pDiary.Fncode;
			delegation.Owner = "Y";
			delegation.Status = 0;
			delegation.Team = pDiary.Teamcode;
			
			pDiary.AddDiaryDelegation(delegation);
			
			return delegation;
		}



		#endregion

        public static string ContactCode
        {
            get {

                return HttpContext.Current.User.Identity.Name;
            }
        }


        #region Security and Lock Out Control 
        
        /// <summary>
        /// An unknown contact counts as locked, as does RemoteAccess "N".
        /// </summary>
        public static bool IsLocked(string pContactCode)
        {
            if(string.IsNullOrEmpty(pContactCode)) 
                throw new ArgumentNullException ("pContactCode");

            ContactsFactory contactsFactory = new ContactsFactory();
            Contacts contactInfo = contactsFactory.Fetch(pContactCode);

            if(contactInfo == null)
            {
                return true;
            }

            if(contactInfo.RemoteAccess == "N")  return true;

            return false;
        }
        
        /// <summary>
        /// Locks when the failures in the last pWindow minutes reach pMaxAttemps. For example, a
        /// limit of 3 locks on the third failure.
        /// </summary>
        public static void ControlLockOut(
            string pContactCode,
            int pMaxAttemps,
            int pWindow)
        {
            if(ShouldLockOut(pContactCode,pMaxAttemps,pWindow))
            {
                LockUser(pContactCode);
            }

        }

        private static void LockUser(string pContactCode)
        {
            if(string.IsNullOrEmpty(pContactCode))
                throw new ArgumentNullException("pContactCode");


            ContactsFactory contactsFactory = new ContactsFactory();
            Contacts contactInfo = contactsFactory.Fetch(pContactCode);
            if(contactInfo == null)
            {
                return;    
            }

            // The lock is saved and committed at once, outside any caller's unit of work.
            contactInfo.RemoteAccess = "N";

            contactsFactory.Save(contactInfo);

            contactsFactory.Commit();

        }

        private static bool ShouldLockOut(
            string pContactCode,
            int pMaxAttemps,
            int pMinutes)
        {
            // Prepare the criteria to find out

            SecurityLogFactory fty = new SecurityLogFactory();
            NHibernate.ICriteria crit = fty.GetBasicCriteria();
            // Counts failures between now minus pMinutes and now. The bounds are inclusive, as in
            // SQL BETWEEN.
            crit.Add(Restrictions.Eq("ContactCode",pContactCode))
                .Add(new BetweenExpression("TimeLoginFailed",DateTime.Now.AddMinutes(pMinutes * -1),DateTime.Now));

            crit.SetProjection(Projections.RowCount());
            int count = crit.UniqueResult<int>();
            
            // Reaching the limit is enough; the count does not need to exceed it.
            if(count >= pMaxAttemps) return true;
            
            return false;
        }

        #endregion

        private static short _increment = 1;

    }
	
}
