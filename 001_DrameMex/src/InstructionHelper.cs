/*
 * Builds one new case from a web form and saves it in a single transaction. The constructor takes
 * the form and loads the current user. Initialize then creates the matter, the case master (keyed
 * by the matter code) and an initial diary entry linked to both. SetValue routes prefixed keys to
 * one of these objects by reflection or turns UDF: keys into user-defined answers, ApplyRules runs
 * static rule methods chosen by each form action's ID, and AddContacts queues associates.
 * SaveInstruction then inserts everything and updates the client's last matter number, rolling
 * back on any failure.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Diagnostics;
using System.ComponentModel;

namespace DrameMex
{
  public class InstructionHelper
  {
    /// <summary>
    /// Takes its code and client code from the matter, and collects the UDF answers and the initial
    /// diary entry.
    /// </summary>
    private CaseMaster _boCaseMaster;
    private Matters _boMatter;
    private Diary _boDiary;

    public List<CaseAssociatesNames> CaseAssociates
    {
      get { return _caseAssociates; }
    }

    public Matters Matter
    {
      get { return _boMatter; }
    }

    public CaseMaster CaseMaster
    {
      get { return _boCaseMaster; }
    }

    private WebForms _webForm = null;
    private Contacts _currentUser = null;
    /// <summary>
    /// Starts empty rather than null, so AddContacts can append at once and SaveContacts simply
    /// returns when nothing was added.
    /// </summary>
    private List<CaseAssociatesNames> _caseAssociates = new List<CaseAssociatesNames>();

    public InstructionHelper()
    {}

    /// <summary>
    /// Both arguments are required; the user name fetches the contact whose Fe later becomes the
    /// matter's FECode.
    /// </summary>
    public InstructionHelper(WebForms pWebForm, string pUserName)
    {
      if(pWebForm==null)throw new ArgumentNullException("pWebForm");
      if(String.IsNullOrEmpty(pUserName))throw new ArgumentNullException("pUserName");

      _webForm = pWebForm;
      
      ContactsFactory factory = new ContactsFactory();
      _currentUser = factory.Fetch(pUserName);
    }

    /// <summary>
    /// Order matters: the case master needs the matter's Code and ClientCode, and the diary is
    /// attached to both the matter and the case master, so each must exist first. Use the
    /// two-argument constructor before calling this, since building the matter reads the form and
    /// the current user.
    /// </summary>
    public void Initialize()
    {
      _boMatter =  CreateBoMatter();
      _boCaseMaster = CreateCaseMaster();
      _boDiary = CreateDiary();
    }

    /// <summary>
    /// Copies the matter description to the case master, keeping the first 50 characters when the
    /// trimmed text is longer; e.g. a 70-character description keeps its first 50. An empty
    /// description leaves Csdesc as it was.
    /// </summary>
    public void UpdateRedundancy()
    {
        if(!String.IsNullOrEmpty(_boMatter.Description))
        {
            _boCaseMaster.Csdesc = _boMatter.Description;
            if(_boCaseMaster.Csdesc.Trim().Length>50)  _boCaseMaster.Csdesc = _boCaseMaster.Csdesc.Substring(0,50);
        }
    }

    /// <summary>
    /// Allocates the next matter number for the current contact code and derives the matter code
    /// from that contact code and number; department and work type come from the form.
    /// </summary>
    private Matters CreateBoMatter()
    {
      Matters matter = new Matters();
      matter.ClientCode = BOUtils.ContactCode;
      matter.Matter = BOUtils.GetMatterNumber(BOUtils.ContactCode);
      matter.Code = BOUtils.GetMatterCode(BOUtils.ContactCode, matter.Matter);
      matter.Dept = _webForm.Department;
      matter.WType = _webForm.WorkType;
      matter.FECode = _currentUser.Fe;
      matter.Publish = "P";
      matter.Started = DateTime.Today;
      return matter;
    }

    /// <summary>
    /// Creates an answer for the named field on this case, fills it according to the field's type
    /// and appends it to the case master; SaveInstruction inserts the answers later.
    /// </summary>
    private CaseUDFAnswers CreateNewUDF(string pUDFName, object pValue)
    {
      CaseUDFAnswers udf = new CaseUDFAnswers(_boCaseMaster.Cscode,"UDF:",pUDFName);
      
      if(String.IsNullOrEmpty(udf.SystemUserDefinedFields.Type))
        throw new Exception("SystemUserDefinedFields.Type is null or emtpy for UDF: ="+pUDFName);

      string udfType = udf.SystemUserDefinedFields.Type.Trim().ToLower();
      
      // The type is trimmed and lower-cased first, so " Date" matches here.
      if(udfType=="date")
      {
        DateTime date = DateTime.Parse(pValue.ToString());
        udf.DateValue = date;
        // A date is kept three ways: as DateValue, as the Clarion date number and as that number's
        // text in Text1.
        udf.NumberValue = ClarionUtils.ConvertToClarionDate(date);
        udf.Text1 = udf.NumberValue.ToString();
      }
      else if(udfType=="number")
      {
        // Parsing only checks that the value is numeric (a non-numeric value throws
        // FormatException); the original text, not the parsed decimal, is what gets stored.
        decimal value = decimal.Parse(pValue.ToString());
        udf.Text1 = pValue.ToString();
      }  
      else if(udfType=="text")
      {
        udf.Text1 = pValue.ToString();
      }
      else 
      {
        throw new Exception("Unknown SystemUserDefinedFields Type = "+udfType);
      } 

      // Sequence numbers follow the current answer count, so with two answers already present the
      // new one gets 3.
      udf.Seqno = Int16.Parse((_boCaseMaster.CaseUDFAnswers.Count + 1).ToString());
         
      _boCaseMaster.AddCaseUDFAnswer(udf);
      
      return udf;
    }

    private object GetObjectForPrefix(string pFilePrefix)
    {
      if(String.IsNullOrEmpty(pFilePrefix))
        throw new ArgumentNullException("pFilePrefix");

      // The prefix is trimmed before matching, so "MAT: " selects the matter; matching is
      // case-sensitive.
      switch(pFilePrefix.Trim())
      {
        case "MAT:":
          return _boMatter;
        case "MAS:":
          return _boCaseMaster;
        case "DIA:":
          // _boDiary is created by Initialize, so DIA: sets fields of the first diary entry.
          return _boDiary;
        case "CAN:":
          return _caseAssociates;
        case "UDF:":
          // UDF answers are new rows created per call rather than one existing object, so SetValue
          // sends them to CreateNewUDF instead.
          throw new Exception("And UDF object needs to be handled as special case."); 
      } 
      
      throw new Exception("Prefix : "+pFilePrefix+" is unknown for this process");
    }

    public void SetValue(string pFilePrefix, string pKey, string pValue)
    {
      if(String.IsNullOrEmpty(pFilePrefix))throw new ArgumentNullException("pFilePrefix");
       if(String.IsNullOrEmpty(pKey))throw new ArgumentNullException("pKey");

      // Only the exact text "UDF:" takes this branch; this test does not trim, so "UDF: " goes to
      // GetObjectForPrefix, which trims it and throws.
      if(pFilePrefix== "UDF:")
      {
        CreateNewUDF(pKey, pValue);
      }
      else
      {
        object obj = GetObjectForPrefix(pFilePrefix);
        if(obj==null)throw new Exception("Object not found");
        SetObjectValue(obj ,pKey, pValue);
      }
    }

    public void SetObjectValue(object pObject, string pKey, string pValue)
    {
        if(pObject==null)throw new ArgumentNullException("pObject");
        if(String.IsNullOrEmpty(pKey))throw new ArgumentNullException("pKey");

        // Looks the property up by exact name through TypeDescriptor, so an unknown or read-only
        // name throws ArgumentException instead of being ignored.
        PropertyDescriptor  property = TypeDescriptor.GetProperties(pObject)[pKey];
        if(property==null)throw new ArgumentException("The Property "+pKey+" was not found in object.");
        if(property.IsReadOnly)throw new ArgumentException("The Property "+pKey+" is read only. You should not change it's value");
        object value = pValue;
        if(pValue != null){
            // The property's own TypeConverter turns the text into the property's type, e.g. "0"
            // into an Int16 for a short property; a null value reaches the setter unchanged.
            value =  property.Converter.ConvertFromString(pValue.ToString());
        }
        property.SetValue(pObject, value);
    }

    public bool IsValid
    {
      get{return true;}
    }

    public void SaveInstruction()
    {
      if(!IsValid)throw new Exception("Can't save if it's not valid");
      
      // Closing the current session first makes the transaction start on a fresh session rather
      // than on one left over from earlier reads.
      SessionFactory.CloseSession();
      ITransaction tx = null;
      try
      {
        tx = SessionFactory.BeginTransaction();
        Debug.WriteLine("*** Created Transaction =" + tx.GetHashCode());
        
        MattersFactory matterFactory = new MattersFactory(SessionScope.SessionFactory);
        // The matter is written first; the case master, associates and diary that follow all carry
        // its code.
        matterFactory.Insert(_boMatter);
        Debug.WriteLine("*** Insert Matter =" + _boMatter.Code);
        
        // This factory (like CaseContactsFactory) closes its own transaction level only when
        // PerOperation; under SessionFactory it would leave the outer transaction uncommitted.
        CaseMasterFactory caseMasterFactory = new CaseMasterFactory(SessionScope.PerOperation);
        caseMasterFactory.Insert(_boCaseMaster);
        
        SaveContacts();
        
        // Runs before the insert so that whatever it sets on the diary is written with it.
        BOUtils.CreateDiaryDelegation(_boDiary);
        DiaryFactory diaryFactory = new DiaryFactory(SessionScope.SessionFactory);
        diaryFactory.Insert(_boDiary);
        
        CaseUDFAnswersFactory caseUDFAnswersFactory = new CaseUDFAnswersFactory(SessionScope.SessionFactory);
        // The answers are inserted after the case master whose code they carry.
        foreach (CaseUDFAnswers udf in _boCaseMaster.CaseUDFAnswers)
        {
          caseUDFAnswersFactory.Insert(udf);
        }
        
        Contacts client = BOUtils.GetContact(BOUtils.ContactCode, true);
        // The matter number text becomes LastMatter, e.g. "15" gives 15; a non-numeric value
        // throws here and the catch rolls everything back.
        client.LastMatter = int.Parse(_boMatter.Matter);
        ContactsFactory contactFactory = new ContactsFactory(SessionScope.SessionFactory);
        contactFactory.Save(client);

        // Commits only if the session still holds the transaction begun above; a different one
        // means a factory ended it part-way, and this throw leads to a rollback.
        if(SessionFactory.GetSession().Transaction!=tx) throw new Exception("Transaction object is not the same");
        SessionFactory.CommitTransaction();        
      }
      catch(Exception)
      {
        // Rolls back only when a transaction was begun and is still active; the exception is
        // rethrown either way.
        if (tx != null && tx.IsActive) SessionFactory.RollBackTransaction();
        throw;
      }
      finally
      {
        // Puts IncrementBy back to 1 whether the save succeeded or failed, because SaveContacts
        // changes it.
        BOUtils.IncrementBy = 1;
      }
    }

    /// <summary>
    /// For each associate, writes a case contact row, the name record and its type link, giving the
    /// associate a new code first.
    /// </summary>
    public void SaveContacts()
    {
      if(_caseAssociates==null || _caseAssociates.Count == 0)return;
      
      Int16 numberOfContactTypes = 1;
      string previousContactType= null;
      BOUtils.IncrementBy = 1;//Since we are going to create more than 2 starting with 1.
      foreach (CaseAssociatesNames associate in _caseAssociates)
      {
        // IncrementBy rises by one before each code lookup, so the first associate is coded with
        // it at 2, the second at 3, and so on.
        BOUtils.IncrementBy = (short)(BOUtils.IncrementBy + 1);
        associate.Code = BOUtils.GetMaximumCodeForAssociatesNames();
        CaseContacts caseContact= new CaseContacts(_boMatter.Code, associate.Type, 1);
        caseContact.Namecode = associate.Code;
        caseContact.Publish = "Y";
        CaseContactsFactory caseContactFactory = new CaseContactsFactory(SessionScope.PerOperation);
        // Connum counts consecutive associates of the same contact type (compared trimmed) and
        // restarts at 1 when the type changes: types A, A, B, A get 1, 2, 1, 1, so list order
        // decides the numbering.
        if(previousContactType!=null){
          if(previousContactType.Trim() == caseContact.Contype.Trim())
            numberOfContactTypes++;
          else
            numberOfContactTypes = 1;
        }
        previousContactType = caseContact.Contype;
        caseContact.Connum = numberOfContactTypes;
        caseContactFactory.Insert(caseContact);
        Debug.WriteLine("*** Insert CaseContacts NameCode=" +caseContact.Namecode );
        CaseAssociatesNamesFactory caseNamesFactory = new CaseAssociatesNamesFactory(SessionScope.SessionFactory); 
        caseNamesFactory.Insert(associate);
        CaseAssoicatesTypes caseType = new CaseAssoicatesTypes(associate.Code, associate.Type);
        CaseAssoicatesTypesFactory caseTypeFactory = new CaseAssoicatesTypesFactory(SessionScope.SessionFactory); 
        caseTypeFactory.Insert(caseType);
      }
      
      BOUtils.IncrementBy = 1;
    }
    private Matters CreateMatter()
    {
        if(_boMatter != null) throw new Exception("Matter is already created, wrong flow");  
        Matters createMatter = new Matters();
        createMatter.Publish = "P";
        createMatter.Started =  DateTime.Today;
        return createMatter;
    }

    private CaseMaster CreateCaseMaster()
    {
      CaseMaster casemaster = new CaseMaster();
      // The case master reuses the matter's code and client code, so a matter lacking either stops
      // creation here.
      if(String.IsNullOrEmpty(_boMatter.Code))throw new Exception("Can't crete CaseMaster. Matter.Code is required");
      if(String.IsNullOrEmpty(_boMatter.ClientCode))throw new Exception("Can't crete CaseMaster. Matter.ClientCode is required");

      casemaster.Cscode = _boMatter.Code;
      casemaster.Csclientcde = _boMatter.ClientCode;
      casemaster.Cswktcode = _webForm.TemplateCode;
      Debug.WriteLine("*** Insert Case Matter =" + casemaster.Cscode);
      return casemaster;
    }

    private Diary CreateDiary()
    { 
      // Created from the form's initial action code, handler and team, then marked as the initial
      // instructions entry, dated and due today.
      Diary diary = BOUtils.CreateDiary(_webForm.InitialActionCode,_webForm.Handler, _webForm.Team);
      diary.Actiontype = "A";
      diary.Duedate = diary.Date = DateTime.Today;
      diary.Publish = "P";
      diary.Status = 0;
      diary.Text1 = "Initial Instructions";
      _boMatter.AddDiary(diary);
      // AddDiary must set the diary's back-reference to this matter; if it does not,
      // initialization stops rather than saving an unlinked diary.
      if(diary.Matters != _boMatter)throw new Exception("error in matter /diary");
      _boCaseMaster.AddDiary(diary);
      return diary;
    }

    public void AddContacts(List<CaseAssociatesNames> pAssociates)
    {
      if(pAssociates==null)throw new ArgumentNullException("pAssociates");
      // Lists are appended to what is already queued, so repeated calls add up; a null or empty
      // list throws.
      if(pAssociates.Count == 0)throw new ArgumentNullException("pAssociates can't be an empty list.");
     _caseAssociates.AddRange(pAssociates);
    }
    
    public void ApplyRules()
    {
      // Rules run in the form's action order, and each receives this helper so it can change the
      // matter, case master or diary before saving.
      foreach (WebForms_Action formAction in _webForm.WebForms_Actions)
      {
        ApplyRule(formAction.WebAction);  
      }
    }

    /// <summary>
    /// The rules are embedded within the WebActionRules Class. All the rules MUST be public static methods (aka Mehtods aka Functions)
    /// and with a methodname = "Rule_" + the Web Action's ID. If the Web Action's ID = 2 then the corresponding method should be named Rule_2
    /// </summary>
    private void ApplyRule(WebAction pWebAction)
    {
      if(pWebAction==null)throw new ArgumentNullException("pWebAction");
      string methodName = "Rule_"+pWebAction.ActionID;
      // GetMethod by name finds only public methods, and Invoke with a null target needs a static
      // method; an exception thrown inside a rule reaches the caller wrapped in
      // TargetInvocationException.
      System.Reflection.MethodInfo method = typeof(WebActionRules).GetMethod(methodName);
      if(method == null)throw new Exception("Method name=["+methodName+"] not found in class WebAction rules");
      System.Reflection.ParameterInfo[] methodParameters = method.GetParameters();
      if(methodParameters.Length!=1)
        throw new Exception("Rule methods inside WebAction Rules should take 1 parameter and that parameter MUST be of type = InstructionHelper");
      System.Reflection.ParameterInfo methodParameter = methodParameters[0];
      // The parameter type must equal the exact runtime type of this helper.
      if(methodParameter.ParameterType != this.GetType())
        throw new Exception("Prameter MUST be of type = InstructionHelper");
        
      method.Invoke(null, new object[]{this});
    }
    
  }
}
