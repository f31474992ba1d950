/*
 * Lets a user add a diary entry to the current matter. The date box starts at today's date, and
 * every response is marked so it is not cached. On save, the entry is built from the current
 * matter, the typed text and date, and action, team and status codes read from the application
 * settings. Its key is then refreshed, and it is inserted and committed in one transaction that is
 * rolled back and rethrown on failure. The navigation manager's Finish is called only after the
 * commit succeeds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenWise.Web.Controls;
using DrameMex;



namespace AspNet_GenWise.Pages
{
    public partial class NewDiary : System.Web.UI.Page
    {
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {                        
            // Today's date fills the box only on the first request, so a postback keeps whatever
            // the user typed.
            if (!IsPostBack)
                tbDate.Text = DateTime.Now.ToShortDateString();
                // This call sits outside the if, so it runs on every load, postbacks included.
                InvalidatePage();

        }

        private void InvalidatePage()
        {
            Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
        }

        protected void BtnSave_Click(object pSender, EventArgs pE)
        {
            // If any page validator failed, nothing is created or saved.
            if (!IsValid)
                return;
            Matters _currentMatter = BOUtils.GetCurrentMatter();
            if (_currentMatter == null)
                throw new Exception("Did not find associated matter");

            // ReadOption throws if either settings key is missing, so a setup gap stops the save
            // here.
            Diary _diary = BOUtils.CreateDiary(ConfigurationUtils.ReadOption("NewDiary_ACTIONCODE"),
                                                _currentMatter.FECode,
                                                ConfigurationUtils.ReadOption("NewDiary_TEAMCODE"));

            if (_diary == null)
                throw new Exception("Could not create Diary");

                _diary.Casecode = _currentMatter.Code;

                _diary.Text1 = txtText.Text;
                // DateTime.Parse uses the current culture, the same culture that ToShortDateString
                // used to fill the box.
                if (string.IsNullOrEmpty(tbDate.Text))
                    throw new Exception("Validation is missing, can't add empty date");
                else 
                    _diary.Date = DateTime.Parse(tbDate.Text);
                
            _diary.Processtype = "I";
            _diary.Actioncode = ConfigurationUtils.ReadOption("NewDiary_ACTIONCODE");
            _diary.Actionstatus = ConfigurationUtils.ReadOption("NewDiary_ACTIONSTATUS");

            DiaryDelegations _diaryDelegation =
                BOUtils.CreateDiaryDelegation(_diary);
                _diaryDelegation.Status = _diary.Status;
            

            if (_diaryDelegation == null)
                throw new Exception("_diaryDelegation Could not be created ");

            // Order matters here: the key is refreshed, then the entry is inserted, then the
            // transaction is committed, all inside the try so any failure rolls back.
            try
            {
                {
                    DiaryFactory _diaryFactory = new DiaryFactory(SessionScope.FactoryScope);

                    
                    BOUtils.RefreshDiaryPK(_diary);                    
                    _diaryFactory.Insert(_diary);                    

                    SessionFactory.CommitTransaction();
                }
            }
            catch (Exception)
            {
                // The rollback undoes the insert, and rethrowing still surfaces the error, which
                // also skips Finish below.
                SessionFactory.RollBackTransaction();
                throw;
            }

            NavigationManager.Current.Finish();
        }
    }
}
