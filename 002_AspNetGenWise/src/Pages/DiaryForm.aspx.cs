/*
 * Code-behind for a page that edits one diary record in a DetailsView and lists that diary's
 * attachments in a GridView below it. Both controls are fed by ObjectDataSources whose creation
 * and selection events are redirected to the page's own two factories. The current form action
 * (Insert, View, Browse, …) lives in ViewState. Each change of action resets the form's fields and
 * mode. The attachment grid is filtered by the diary shown in the form, and validation gathers
 * errors from subscribed handlers into the page's validation summary.
 */
namespace AspNet_GenWise.Pages
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using GenWise.Web.Controls;
  using DrameMex;
  using NHibernate.Criterion;
  
  public partial class DiaryForm : System.Web.UI.Page, IPageValidation
  {
    /// <summary>
    /// Built once per page instance. The ObjectCreating handlers give these same factories to the
    /// data sources, so page code and data binding share one factory each.
    /// </summary>
    private readonly DiaryAttachmentsFactory _diaryAttachmentsFactory = new DiaryAttachmentsFactory(DrameMex.SessionScope.FactoryScope);
    private readonly DiaryFactory _diaryFactory = new DiaryFactory(DrameMex.SessionScope.FactoryScope);
    /// <summary>
    /// Request-level caches for the grid's selected attachment and the form's diary.
    /// </summary>
    DrameMex.DiaryAttachments _diaryAttachmentsBrowse1;
    DrameMex.Diary _diaryForm1;
    /// <summary>
    /// Set only for the span of the UpdateItem call in Form1_Refresh.
    /// </summary>
    bool _form1IsRefreshing;
    /// <summary>
    /// Backing delegate for PageValidate; kept private so OnPageValidate can walk its invocation
    /// list.
    /// </summary>
    private event PageValidationEventHandler _pageValidate;
    
    /// <summary>
    /// Kept in ViewState so the action survives postbacks. The setter runs FormDiary_ActionChanged
    /// only when the value really changes; for example, assigning "View" twice resets the form
    /// once.
    /// </summary>
    public string Form1_Action
    {
      get
      {
        if ((this.ViewState["Form1_Action"] == null)) return null;
        return this.ViewState["Form1_Action"].ToString();
      }
      set
      {
        if (((this.ViewState["Form1_Action"] == null) 
              || (this.ViewState["Form1_Action"].ToString() != value)))
        {
          this.ViewState["Form1_Action"] = value;
          this.FormDiary_ActionChanged(value);
        }
      }
    }
    
    /// <summary>
    /// Loaded lazily from Form1_GetCurrent with the current action and then reused for the rest of
    /// the request. It is a new empty diary in Insert mode, or null when the form has no data key.
    /// </summary>
    public DrameMex.Diary DiaryForm1
    {
      get
      {
        if ((this._diaryForm1 == null)) this._diaryForm1 = this.Form1_GetCurrent(this.Form1_Action);
        return this._diaryForm1;
      }
    }
    
    /// <summary>
    /// Null whenever the grid has no selection. Otherwise the attachment is fetched once through
    /// Browse1_GetCurrent for the selected row's key.
    /// </summary>
    public DrameMex.DiaryAttachments DiaryAttachmentsBrowse1
    {
      get
      {
        if ((this.Browse1.SelectedIndex < 0))
        {
          this._diaryAttachmentsBrowse1 = null;
        }
        else
        {
          if ((this._diaryAttachmentsBrowse1 == null))
          {
            this._diaryAttachmentsBrowse1 = this.Browse1_GetCurrent("Select", this.Browse1.SelectedIndex);
          }
        }
        return this._diaryAttachmentsBrowse1;
      }
    }
    
    public event PageValidationEventHandler PageValidate
    {
      add
      {
        _pageValidate += value;
      }
      remove
      {
        _pageValidate -= value;
      }
    }
    
    /// <summary>
    /// Data source handlers are attached on every request, because event subscriptions are not kept
    /// between requests.
    /// </summary>
    protected void Page_Load(object pSender, System.EventArgs pEventArgs)
    {
      ObjectDataSource1.ObjectCreating += Form1_ObjectCreating;
      ObjectDataSource1.Selecting += Form1_Selecting;
      ObjectDataSource2.ObjectCreating += Browse1_ObjectCreating;
      ObjectDataSource2.Selecting += Browse1_Selecting;
      
      // On the first GET the action comes from the query string and defaults to Insert.
      if ((!IsPostBack))
      {
        if ((string.IsNullOrEmpty(Request.QueryString["Form1_Action"])))
          Form1_Action = "Insert";
        else
          Form1_Action = Request.QueryString["Form1_Action"];
        
        // For an insert, every other query-string pair is passed with the new diary to
        // WebUtils.SetValue. This lets a link preset fields, as in ?Form1_Action=Insert&Title=x.
        if (Form1_Action == "Insert")
        {
          string fieldname;
          foreach(string fieldNameLoopVariable in Request.QueryString.AllKeys)
          {fieldname = fieldNameLoopVariable;
            if (fieldname == "Form1_Action" || string.IsNullOrEmpty(fieldname))
              continue; 
            WebUtils.SetValue(DiaryForm1, fieldname, Request.QueryString[fieldname]);
          }
        }
        
        
        // The initial grid order is newest Dateentered first. Later sorts come from the user.
        Browse1.Sort("Dateentered", System.Web.UI.WebControls.SortDirection.Descending);
      }
      Browse1_ActionChanged("Browse");
      
      InvalidatePage();
    }

    /// <summary>
    /// Sends no-cache and no-store headers so the browser does not show a stale copy of the form
    /// after navigation.
    /// </summary>
    private void InvalidatePage()
    {
        this.Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.AppendHeader("Pragma", "no-cache");
    }
    
    /// <summary>
    /// Each handler is called one by one instead of invoking the multicast delegate. A multicast
    /// call would return only the last handler's list, so the lists are merged here. Null or empty
    /// results are skipped.
    /// </summary>
    protected List<Error> OnPageValidate()
    {
      List<Error> allErrors = new List<Error>();
      
      if (_pageValidate != null)
      {
        foreach (PageValidationEventHandler validationDelegate in _pageValidate.GetInvocationList())
        {
          List<Error> errors = validationDelegate(this, EventArgs.Empty);
          
          if (errors != null && errors.Count > 0)
          {
            allErrors.AddRange(errors);
          }
        }
      }

      return allErrors;
    }
    /// <summary>
    /// The summary is cleared first, then control validators run, then the errors from the
    /// PageValidate handlers are appended. An error whose message is empty makes ShowError throw.
    /// </summary>
    public override void Validate()
    {
      ValidationSummary1.Initialize();
      base.Validate();
      List<DrameMex.Error> listOfError = OnPageValidate();

      foreach (DrameMex.Error errorLoopVariable in listOfError)
      {
          this.ShowError(errorLoopVariable.ErrorMessage);
      }
    }
    
    public void ShowError(string pErrorText)
    {
      if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
      ValidationSummary1.AddErrorMessage(pErrorText);
    }
    
    /// <summary>
    /// Change, View and Delete only set Form1_Action. Insert redirects to this page with
    /// Form1_Action=Insert, so a fresh GET rebuilds a blank form through Page_Load.
    /// </summary>
    protected void FormDiary_ItemCommand(object pSender, System.Web.UI.WebControls.DetailsViewCommandEventArgs pEventArgs)
    {
      if (pEventArgs.CommandName == "Cancel")
      {
        NavigationManager.Current.Finish();
      }
      if (pEventArgs.CommandName == "Change")
      {
        Form1_Action = "Change";
      }
      if (pEventArgs.CommandName == "View")
      {
        Form1_Action = "View";
      }
      if (pEventArgs.CommandName == "Delete")
      {
        Form1_Action = "Delete";
      }
      if (pEventArgs.CommandName == "Insert")
      {
        Response.Redirect(this.Page.AppRelativeVirtualPath + "?Form1_Action=Insert");
      }
    }
    
    /// <summary>
    /// Outside Edit mode nothing happens. UpdateItem(false) pushes the edited values through the
    /// data source without running validation.
    /// </summary>
    void Form1_Refresh()
    {
      if (FormDiary.CurrentMode != System.Web.UI.WebControls.DetailsViewMode.Edit)
        return;
      _form1IsRefreshing = true;
      FormDiary.UpdateItem(false);
      _form1IsRefreshing = false;
    }
    
    /// <summary>
    /// The key is unboxed as decimal, so the DetailsView key must hold a decimal or the cast
    /// throws.
    /// </summary>
    protected DrameMex.Diary Form1_GetCurrent(string pAction)
    {
      if (pAction == "Insert")
        return new DrameMex.Diary();
      else if ((this.FormDiary.DataKey.Values.Count == 0))
        return null;
      else
      {
        decimal keys = ((decimal)(FormDiary.DataKey[0]));
        DrameMex.Diary result = _diaryFactory.Fetch(keys);
        return result;
      }
    }
    
    protected void Form1_ObjectCreating(object pSender, System.Web.UI.WebControls.ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _diaryFactory;
    }
    
    /// <summary>
    /// For an insert, the select is redirected to the factory's Dummy method, and DiaryForm1 is its
    /// only argument, pDiary. The form then binds to the blank diary instead of a stored one.
    /// </summary>
    protected void Form1_Selecting(object pSender, System.Web.UI.WebControls.ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      if (Form1_Action == "Insert" 
              || Form1_Action == "Change_Dummy")
      {
        ObjectDataSource1.SelectMethod = "Dummy";
        pEventArgs.InputParameters.Clear();
        pEventArgs.InputParameters.Add("pDiary", DiaryForm1);
      }
    }
    
    /// <summary>
    /// Matches a field by header text with spaces removed, case-sensitively. For example, "Date
    /// Entered" matches "DateEntered". Returns the first match, or null.
    /// </summary>
    protected System.Web.UI.WebControls.DataControlField Form1_GetProperty(string pHeaderText)
    {
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      
      foreach (System.Web.UI.WebControls.DataControlField field in FormDiary.Fields)
      {
        string fieldHeader = field.HeaderText.Replace(" ", string.Empty);
        if (fieldHeader == pHeaderText)
          return field;
      }
      return null;
    }
    
    /// <summary>
    /// All fields are made visible again before the new mode applies. View switches to read-only.
    /// Insert and Browse keep the current mode, and any other action throws.
    /// </summary>
    private void FormDiary_ActionChanged(string pNewAction)
    {
      foreach (System.Web.UI.WebControls.DataControlField field in FormDiary.Fields)
      {
        field.Visible = true;
      }
      switch (pNewAction)
      {
        case "View":
          FormDiary.ChangeMode(System.Web.UI.WebControls.DetailsViewMode.ReadOnly);
          break;
        case "Insert":
        case "Browse":
          break;
        default:
          throw new System.Exception("Action not supported :" + pNewAction);
      }
    }
    
    protected void FormDiary_PreRender(object pSender, System.EventArgs pEventArgs)
    {
      if (IsPostBack)
      {
        Form1_Refresh();
      }
    }
    
    /// <summary>
    /// Returns "(NULL)" if the diary, its Matters or the description is null.
    /// </summary>
    public string Form1_GetDiary_Matters_Description(DrameMex.Diary pDataItem)
    {
      if (pDataItem == null) return "(NULL)";
      else if (pDataItem.Matters == null) return "(NULL)";
      else if (pDataItem.Matters.Description == null) return "(NULL)";
      else return pDataItem.Matters.Description;
    }
    /// <summary>
    /// On the header row, an up or down arrow image is added to the sorted column. Nothing is added
    /// when there is no sort expression or the column can't be found.
    /// </summary>
    protected void Browse1_RowDataBound(object pSender, System.Web.UI.WebControls.GridViewRowEventArgs pEventArgs)
    {
      if (pEventArgs.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)
      {
        if (string.IsNullOrEmpty((pSender as GridView).SortExpression))
          return;
        
        int columnIndex = WebUtils.FindColumnIndex((pSender as GridView), (pSender as GridView).SortExpression);
        if (columnIndex < 0)
          return;
        
        var arrow = new Image();

        if ((pSender as GridView).SortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
        {
          arrow.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
        }
        else
        {
          arrow.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
        }
        
        pEventArgs.Row.Cells[columnIndex].Controls.Add(arrow);
      }
      
      if (pEventArgs.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
      {
      }
    }
    
    protected void Browse1_Sorting(object pSender, System.Web.UI.WebControls.GridViewSortEventArgs pEventArgs)
    {
      WebUtils.SortExpressionTransformer(pEventArgs);
    }
    
    /// <summary>
    /// In Insert mode, only attachments with no diary are listed. Otherwise they are matched to the
    /// form's diary. When DiaryForm1 is null the list is empty, and the criteria are left
    /// unfiltered.
    /// </summary>
    public List<ICriterion> Browse1_GetFilters()
    {
      var filters = new List<ICriterion>();

      if (Form1_Action == "Insert")
      {
        filters.Add(new NullExpression("Diary"));
        return filters;
      }
      if ((this.DiaryForm1 != null))
      {
        var where0 = Restrictions.Eq("Diary", DiaryForm1);
        filters.Add(where0);
      }
      
      return filters;
    }
    
    /// <summary>
    /// Starts from the factory's basic criteria and adds each filter. NHibernate joins added
    /// criteria with AND.
    /// </summary>
    public NHibernate.ICriteria Browse1_GetCriteria()
    {
      NHibernate.ICriteria criteria = _diaryAttachmentsFactory.GetBasicCriteria();
      
      foreach(ICriterion whereLoopVariable in Browse1_GetFilters())
      {
        criteria.Add(whereLoopVariable);
      }
      return criteria;
    }
    
    /// <summary>
    /// An index past the end of DataKeys gives null. Callers must keep the index non-negative;
    /// DiaryAttachmentsBrowse1 does this by checking SelectedIndex first.
    /// </summary>
    protected DrameMex.DiaryAttachments Browse1_GetCurrent(string pAction, int pIndex)
    {
      if (pAction == "Insert")
        return new DrameMex.DiaryAttachments();
      else if ((this.Browse1.DataKeys.Count <= pIndex))
      {
        return null;
      }
      else
      {
        decimal keys = ((decimal)(Browse1.DataKeys[pIndex][0]));
        DrameMex.DiaryAttachments result = _diaryAttachmentsFactory.Fetch(keys);
        return result;
      }
    }
    
    protected void Browse1_ObjectCreating(object pSender, System.Web.UI.WebControls.ObjectDataSourceEventArgs pEventArgs)
    {
      pEventArgs.ObjectInstance = _diaryAttachmentsFactory;
    }
    
    /// <summary>
    /// The row-count call is made without the sort parameter. Both the count and the data select
    /// receive the same criteria, so paging counts only matching attachments.
    /// </summary>
    protected void Browse1_Selecting(object pSender, System.Web.UI.WebControls.ObjectDataSourceSelectingEventArgs pEventArgs)
    {
      if (pEventArgs.ExecutingSelectCount)
      {
        pEventArgs.InputParameters.Remove("pSortExpression");
      }
      pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
    }
    
    /// <summary>
    /// Same header matching as Form1_GetProperty, applied to the grid's columns.
    /// </summary>
    protected System.Web.UI.WebControls.DataControlField Browse1_GetProperty(string pHeaderText)
    {
      if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
      
      foreach (System.Web.UI.WebControls.DataControlField field in Browse1.Columns)
      {
        string fieldHeader = field.HeaderText.Replace(" ", string.Empty);
        if (fieldHeader == pHeaderText)
          return field;
      }
      return null;
    }
    
    /// <summary>
    /// Every column is made visible again. Browse is the only action accepted; anything else
    /// throws.
    /// </summary>
    private void Browse1_ActionChanged(string pNewAction)
    {
      foreach (System.Web.UI.WebControls.DataControlField field in Browse1.Columns)
      {
        field.Visible = true;
      }
      switch (pNewAction)
      {
        case "Browse":
          break;
        default:
          throw new System.Exception("Action not supported :" + pNewAction);
      }
    }
    
    /// <summary>
    /// On postbacks the grid is rebound late, after the events have run, so it reflects the form's
    /// current diary and action.
    /// </summary>
    protected void Browse1_PreRender(object pSender, System.EventArgs pEventArgs)
    {
      if (IsPostBack)
      {
        Browse1.DataBind();
      }
    }
  }
}
