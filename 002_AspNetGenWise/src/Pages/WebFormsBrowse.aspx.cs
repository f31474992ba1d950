using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DrameMex;
using GenWise.Web.Controls;
using NHibernate;
using NHibernate.Criterion;

namespace AspNet_GenWise.Pages
{
	/// <summary>
	/// CodeBehind class for WebForms table Browse
	/// </summary>
	public partial class WebFormsBrowse : System.Web.UI.Page, IPageValidation
	{
		#region PageLevelVariablesAndChildItems

		WebFormsFactory _webFormsFactory = new WebFormsFactory(SessionScope.FactoryScope);
		WebForms _webFormsBrowse1;
		event PageValidationEventHandler _pageValidate;

		/// <summary>
		/// Occurs when the page is validated.
		/// </summary>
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

		#endregion

		#region Properties

		/// <summary>
		/// Gets the selected object.
		/// </summary>
		/// <returns></returns>
		public WebForms WebFormsBrowse1
		{
			get
			{
				// A negative SelectedIndex clears the cache. Otherwise the object is fetched once
				// and reused for the rest of the request, even if SelectedIndex changes later.
				if (this.Browse1.SelectedIndex < 0)
				{
					_webFormsBrowse1 = null;
				}
				else
				{
					if (_webFormsBrowse1 == null)
					{
						_webFormsBrowse1 = Browse1_GetCurrent("Select", this.Browse1.SelectedIndex);
					}
				}
				return _webFormsBrowse1;
			}
		}
		#endregion

		#region EventHandlers

		/// <summary>
		/// Registers the data source and validation handlers.
		/// </summary>
		protected void Page_Load(object pSender, EventArgs pEventArgs)
		{
			ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
			ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
			ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Browse1_Updating);
			ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Browse1_Deleting);
			ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Browse1_Deleted);
			ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Browse1_Updated);
			// Event subscriptions last only for one page instance, so they are repeated on every
			// request. Page_Load runs before the postback row events that need them.
			this.PageValidate += new PageValidationEventHandler(Browse1_PageValidate);

			if (!IsPostBack)
			{
				// The initial sort is set only on first load; after that the grid keeps its own
				// sort across postbacks.
				Browse1.Sort("FormId", SortDirection.Ascending);
			}
			else
			{
			}
			// This resets all columns to visible for the browse view on every request.
			Browse1_ActionChanged("Browse");
		}

		/// <summary>
		/// Invokes the PageValidate event.
		/// </summary>
		protected List<Error> OnPageValidate()
		{
			List<Error> errors = new List<Error>();

			if (_pageValidate != null)
			{
				PageValidationEventHandler eventHandler;
				List<Error> errs;
				// Each handler is called on its own because calling the multicast delegate
				// directly would return only the last handler's error list.
				Delegate[] delegates = _pageValidate.GetInvocationList();
				for (int i = 0; i < delegates.Length; i++)
				{
					eventHandler = (PageValidationEventHandler) delegates[i];
					errs = eventHandler(this, EventArgs.Empty);
					// Handlers may return null or an empty list; both add nothing.
					if (errs != null && errs.Count > 0)
					{
						errors.AddRange(errs);
					}
				}
			}

			return errors;
		}

		/// <summary>
		/// Validates the page.
		/// </summary>
		public override void Validate()
		{
			this.ValidationSummary1.Initialize();
			
			base.Validate();

			// for automatic validation throught the BusinessObject.Validate method
			if (_pageValidate != null)
			{
				List<Error> errors = OnPageValidate();
				foreach (Error error in errors)
				{
					ShowError(error.ErrorMessage);
				}
			}
		}

		/// <summary>
		/// Displays an error message to the user.
		/// You can have in your code : ShowError("Welcome to my world!");
		/// </summary>
		/// <param name="pErrorText"></param>
		public void ShowError(string pErrorText)
		{
			// An empty message throws, so every error passed in must carry text.
			if (string.IsNullOrEmpty(pErrorText)) throw new System.ArgumentNullException("pErrorText");
			this.ValidationSummary1.AddErrorMessage(pErrorText);
		}

		/// <summary>
		/// Occurs when user is updating a row in the Browse.
		/// Everytime this event is called a validation is executed and the object will be visualized anyway.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
		{
			// The edited row must be selected first: the WebFormsBrowse1 getter used inside
			// Browse1_Refresh loads the object for SelectedIndex and caches it in
			// _webFormsBrowse1.
			Browse1.SelectedIndex = pEventArgs.RowIndex;

			Browse1_Refresh(pEventArgs.NewValues);
			if (!_webFormsBrowse1.IsValid)
			{
				// we can't update the object since there are errors! cancel the update.
				pEventArgs.Cancel = true;
			}
		}

		/// <summary>
		/// Occurs when user is deleting a row in the Browse
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
		{
			// The object to delete is assigned directly. The getter keeps this cached value as
			// long as SelectedIndex is not negative.
			_webFormsBrowse1 = Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
			Browse1_Refresh(pEventArgs.Values);
		}

		/// <summary>
		/// Occurs when a command is raised in a row.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
		{
			string url;
			if (pEventArgs.CommandName == "Change")
			{
				// The current URL is recorded before leaving. Response.Redirect ends the response,
				// so the checks after it are not reached.
				NavigationManager.Current.Add(Request.Url.ToString());
				// The command argument is used as the target URL without change.
				url = pEventArgs.CommandArgument.ToString();
				Response.Redirect(url);
			}
			if (pEventArgs.CommandName == "Delete")
			{
			}
			if (pEventArgs.CommandName == "View")
			{
				NavigationManager.Current.Add(Request.Url.ToString());
				url = pEventArgs.CommandArgument.ToString();
				Response.Redirect(url);
			}
			if (pEventArgs.CommandName == "Select")
			{
			}
		}

		/// <summary>
		/// Occurs when a row in the Browse is bound to data. Could be used for row data formatting.
		/// For instance, display negative numbers in red color.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
		{
			if (pEventArgs.Row.RowType == DataControlRowType.Header)
			{
				// No sort expression means no arrow. The same applies below when the sort
				// expression matches no column.
				if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;

				int columnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
				if (columnIndex < 0) return;

				Image img = new Image();
				if ((pSender as GridView).SortDirection == SortDirection.Ascending)
				{
					img.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
				}
				else
				{
					img.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
				}
				pEventArgs.Row.Cells[columnIndex].Controls.Add(img);
			}

			if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
			{
				// Disable the validators of the data rows.
				WebControl webControl;
				// Validators absent from a row's template are skipped.
				webControl = pEventArgs.Row.FindControl("FormName_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("FormName_ReqVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("CasePlanCode_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("CasePlanCode_ReqVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("Handler_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("Team_ReqVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("Team_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("InitialActionCode_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("InitialActionCode_ReqVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("RequestAction_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("Department_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("WorkType_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
				webControl = pEventArgs.Row.FindControl("FeCode_DTypeVal1") as WebControl;
				if (webControl != null) webControl.Enabled = false;
			}
		}

		/// <summary>
		/// Occurs when user clicks on the column header of the grid.
		/// This event is to take care of neested properties sorting.
		/// For instance SortExpression="Address.City"
		/// It will change the SortExpression into "City" in order for the NHibernate query
		/// system work correct.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
		{
			WebUtils.SortExpressionTransformer(pEventArgs);
			// The locator filter is built against the current sort column, so old search text
			// would otherwise be applied to the newly sorted column.
			SearchText1.Text = string.Empty;
		}
		#endregion

		#region CRUD

		/// <summary>
		/// Gets all the filters in this page.
		/// This includes the locator filter.
		/// </summary>
		/// <returns></returns>
		public List<ICriterion> Browse1_GetFilters()
		{
			List<ICriterion> filters = new List<ICriterion>();

			// This filter only applies to the locator.
			ICriterion locatorFilter = this.Browse1_GetLocatorFilter();
			if (locatorFilter != null)
			{
				filters.Add(locatorFilter);
			}

			return filters;
		}

		/// <summary>
		/// Gets all the filters currently selected in the browse.
		/// </summary>
		/// <returns></returns>
		public ICriteria Browse1_GetCriteria()
		{
			ICriteria criteria = _webFormsFactory.GetBasicCriteria();
			foreach (ICriterion criterion in Browse1_GetFilters())
			{
				criteria.Add(criterion);
			}
			return criteria;
		}

		/// <summary>
		/// Gets the object in the current row.
		/// The fastest way (and smartest) is to set DataKeyNames in the grid.
		/// </summary>
		/// <returns></returns>
		protected WebForms Browse1_GetCurrent(string pAction, int pIndex)
		{
			if (pAction == "Insert") return new WebForms();
			// A row index beyond the bound keys yields null rather than an exception.
			if (Browse1.DataKeys.Count <= pIndex) return null;

			// The DataKeyNames parameter in the GridView must match the PK column name(s).
			// If we are in the middle of a transaction then we will return the object that has been modified
			// as part of that transaction. This is unless we refresh the objects based on PK.
			int FormIdVal = (int) Browse1.DataKeys[pIndex][0];

			WebForms getResult = _webFormsFactory.Fetch(FormIdVal);
			return getResult;
		}

		/// <summary>
		/// This method just creates a factory instance and hands it over to the ObjectDataSource.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			// we need this to provide the ObjectDataSource with the instance and allow it to find out about 
			// something is in the transaction.
			pEventArgs.ObjectInstance = _webFormsFactory;
		}

		/// <summary>
		/// Occurs when retrieving the query. This method is meant to populate the query with filters to the query.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			// Row Count is the first select that the datasource does. We have to take advantage of 
			// the datasource insert and assign the criteria object.
			if (pEventArgs.ExecutingSelectCount)
			{
				// ObjectDataSource picks the count method by the remaining parameter names, so the
				// sort parameter is dropped for the row count query and kept for the data query.
				pEventArgs.InputParameters.Remove("pSortExpression");
			}

			// We have to get the criteria object populated with all the filters available.
			pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
		}

		/// <summary>
		/// Occurs when updating data objects.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			// This rejects an invalid object even if the RowUpdating cancel was skipped.
			if (!_webFormsBrowse1.IsValid) throw new ArgumentException("The Object is not valid.");
			// Only the whole business object is passed to the factory method; the individual field
			// values have already been copied onto it by Browse1_Refresh.
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebForms", _webFormsBrowse1);
		}

		/// <summary>
		/// Occurs when removing an object.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
		{
			if (_webFormsBrowse1 == null) throw new Exception("Error: Object to delete is null.");
			pEventArgs.InputParameters.Clear();
			pEventArgs.InputParameters.Add("pWebForms", _webFormsBrowse1);
		}

		/// <summary>
		/// Occurs after that the delete operation has succeeded.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null)
			{
				ShowError(pEventArgs.Exception.GetBaseException().Message);
				pEventArgs.ExceptionHandled = true;
			}
			else
			{
				if (Browse1_Transaction())
				{
				}
			}
		}

		/// <summary>
		/// Occurs after that the update operation has succeeded.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
		{
			if (pEventArgs.Exception != null)
			{
				ShowError(pEventArgs.Exception.GetBaseException().Message);

				// Indicate that the exception is handled
				pEventArgs.ExceptionHandled = true;
			}
			else
			{
				if (Browse1_Transaction())
				{
				}
			}
		}

		/// <summary>
		/// Updates an object by copying the values from NewValues back to the object.
		/// </summary>
		/// <param name="pDictionary"></param>
		private void Browse1_Refresh(IOrderedDictionary pDictionary)
		{
			foreach (string fieldName in pDictionary.Keys)
			{
				if (fieldName == "FormId")
				{
					// The primary key is never copied back onto the object.
					continue; // don't update the PK since we will get a NHibernate exception
				}

				try
				{
					// Each field is assigned on its own. A conversion failure is reported and the
					// loop continues, so the other fields are still set.
					WebUtils.SetValue(WebFormsBrowse1, fieldName, pDictionary[fieldName]);
				}
				catch (Exception exception)
				{
					ShowError("There was a datatype mismatch error for the Property " + fieldName + " could not assign value =" + pDictionary[fieldName] + ". Error Detail:" + exception.Message);
				}
			}

			// Validation runs only after every field is assigned, so business rules see the
			// complete edited object. The rebind then redisplays the grid.
			this.Validate();
			Browse1.DataBind();
		}

		/// <summary>
		/// Updates the transaction.
		/// </summary>
		protected virtual bool Browse1_Transaction()
		{
			// A missing or already committed transaction throws. A failing commit is shown to the
			// user and returns false instead.
			ITransaction transaction = _webFormsFactory.GetCurrentTransaction();
			if (transaction == null) throw new Exception("Transaction is null");
			if (!transaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");

			try
			{
				// do commit
				SessionFactory.CommitTransaction();
				return true;
			}
			catch (Exception exception)
			{
				ShowError(exception.GetBaseException().Message);
				return false;
			}
		}

		/// <summary>
		/// Validation method.
		/// The calling order of the validation methods goes like this:
		/// 1. asp.net controls validation.
		/// 2. Browse1_PageValidate
		/// 3. PageValidate of BO.
		/// </summary>
		/// <returns></returns>
		private List<Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
		{
			// With no object loaded there are no business rule errors.
			if (_webFormsBrowse1 != null)
			{
				// This method errors validates all Business Rules from DrameMex.WebForms class.
				// It has to be called so that we get the error messages. We populate the list 
				// of [ Errors ] here because at the end of this event we will validate the list
				// and initialize the validator control if there are any error messages in it.
				return _webFormsBrowse1.Validate();
			}
			else
			{
				return new List<Error>();
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the column based on the column's HeaderText.
		/// </summary>
		/// <param name="pHeaderText"></param>
		/// <returns></returns>
		protected DataControlField Browse1_GetProperty(string pHeaderText)
		{
			if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");

			string headerText;
			foreach (DataControlField column in Browse1.Columns)
			{
				// Spaces are removed before comparing, so a header "Form Name" matches "FormName".
				// Returns null when nothing matches.
				headerText = column.HeaderText.Replace(" ", string.Empty);
				if (headerText == pHeaderText) return column;
			}
			return null;
		}
		#endregion

		#region Actions

		private void Browse1_ActionChanged(string pNewAction)
		{
			// All columns are made visible first, so columns hidden for an earlier action do not
			// stay hidden.
			foreach (DataControlField column in Browse1.Columns)
			{
				column.Visible = true;
			}

			switch (pNewAction)
			{
				case "Insert" :
				{
					// Every header named here must exist, because a null result from
					// Browse1_GetProperty throws NullReferenceException.
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FormName").Visible = false;
					this.Browse1_GetProperty("CasePlanCode").Visible = false;
					this.Browse1_GetProperty("Handler").Visible = false;
					this.Browse1_GetProperty("Team").Visible = false;
					this.Browse1_GetProperty("InitialActionCode").Visible = false;
					this.Browse1_GetProperty("RequestAction").Visible = false;
					this.Browse1_GetProperty("Department").Visible = false;
					this.Browse1_GetProperty("WorkType").Visible = false;
					this.Browse1_GetProperty("FeCode").Visible = false;
					break;
				}
				case "Change_Dummy":
				case "Change" :
				{
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FormName").Visible = false;
					this.Browse1_GetProperty("CasePlanCode").Visible = false;
					this.Browse1_GetProperty("Handler").Visible = false;
					this.Browse1_GetProperty("Team").Visible = false;
					this.Browse1_GetProperty("InitialActionCode").Visible = false;
					this.Browse1_GetProperty("RequestAction").Visible = false;
					this.Browse1_GetProperty("Department").Visible = false;
					this.Browse1_GetProperty("WorkType").Visible = false;
					this.Browse1_GetProperty("FeCode").Visible = false;
					break;
				}
				case "Delete" :
				{
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FormName").Visible = false;
					this.Browse1_GetProperty("CasePlanCode").Visible = false;
					this.Browse1_GetProperty("Handler").Visible = false;
					this.Browse1_GetProperty("Team").Visible = false;
					this.Browse1_GetProperty("InitialActionCode").Visible = false;
					this.Browse1_GetProperty("RequestAction").Visible = false;
					this.Browse1_GetProperty("Department").Visible = false;
					this.Browse1_GetProperty("WorkType").Visible = false;
					this.Browse1_GetProperty("FeCode").Visible = false;
					break;
				}
				case "View" :
				{
					this.Browse1_GetProperty("FormId").Visible = false;
					this.Browse1_GetProperty("FormName").Visible = false;
					this.Browse1_GetProperty("CasePlanCode").Visible = false;
					this.Browse1_GetProperty("Handler").Visible = false;
					this.Browse1_GetProperty("Team").Visible = false;
					this.Browse1_GetProperty("InitialActionCode").Visible = false;
					this.Browse1_GetProperty("RequestAction").Visible = false;
					this.Browse1_GetProperty("Department").Visible = false;
					this.Browse1_GetProperty("WorkType").Visible = false;
					this.Browse1_GetProperty("FeCode").Visible = false;
					break;
				}
				case "Browse" :
				{
					break;
				}
				default :
				{
					// Unknown action names throw instead of leaving the columns unchanged.
					throw new Exception("Action not supported :" + pNewAction);
				}
			}
		}
		#endregion

		#region Rendering

		/// <summary>
		/// Executes before the page is rendered.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
		{
			// On postbacks the grid is rebound explicitly, so it shows the state after commits,
			// filters and sorting.
			if (IsPostBack)
			{
				Browse1.DataBind();
			}
		}

		#endregion

		#region Filters

		/// <summary>
		/// Creates the Criterion object.
		/// </summary>
		/// <returns></returns>
		public ICriterion Browse1_GetLocatorFilter()
		{
			string sortExpression = this.Browse1.SortExpression;
			ICriterion locatorFilter = null;
            // Empty search text means no locator filter at all.
            if (string.IsNullOrEmpty(SearchText1.Text)) return locatorFilter;

            try
            {
                switch (sortExpression)
                {
                    case "FormId":
                        // Only FormId is parsed as a number. "12a" raises FormatException and
                        // "99999999999" raises OverflowException; both are caught below.
                        locatorFilter = Restrictions.Eq("FormId", int.Parse(SearchText1.Text));
                        break;

                    case "FormName":
                        // Matches anywhere in the value and ignores case, so "abc" finds "xABCy".
                        locatorFilter = new LikeExpression("FormName", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "CasePlanCode":
                        locatorFilter = new LikeExpression("CasePlanCode", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "Handler":
                        locatorFilter = new LikeExpression("Handler", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "Team":
                        locatorFilter = new LikeExpression("Team", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "InitialActionCode":
                        locatorFilter = new LikeExpression("InitialActionCode", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "RequestAction":
                        locatorFilter = new LikeExpression("RequestAction", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "Department":
                        locatorFilter = new LikeExpression("Department", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "WorkType":
                        locatorFilter = new LikeExpression("WorkType", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    case "FeCode":
                        locatorFilter = new LikeExpression("FeCode", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;

                    default:
                        // With a sort column that has no locator case, the search text is ignored.
                        locatorFilter = null;
                        break;
                }
            }
            catch (FormatException)
            {
                ShowError("The Search content was not correct (did not match the Property's type).");
                // The bad text is cleared so the same error is not raised again on the next
                // request.
                SearchText1.Text = string.Empty;
            }
            catch (OverflowException)
            {
                ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }

            return locatorFilter;
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// Occurs when clicking the Go button in the top part of the Browse.
		///	This button operates the locator filter.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
		{
			Browse1.DataBind();
		}

		/// <summary>
		/// Occurs when the Insert button is clicked in the top part of the Browse.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pE"></param>
		protected void BtnInsert1_Command(object pSender, CommandEventArgs pE)
		{
			if (pE.CommandName == "Insert")
			{
				NavigationManager.Current.Add(Request.Url.ToString());
				// Inserting always starts from the form page in Insert mode; no row is involved.
				string url = "WebFormsForm.aspx?Form1_Action=Insert";
				Response.Redirect(url);
			}
		}

		/// <summary>
		/// Gets the derived url from the form Change.
		/// </summary>
		/// <param name="pWebForms"></param>
		/// <returns></returns>
		protected string Browse1_GetFormURL_Change(WebForms pWebForms)
		{
			if (pWebForms == null) throw new ArgumentNullException("pWebForms");
			string url = "WebFormsForm.aspx?Form1_Action=Change";
			// FormId is an int, so the encoded value consists only of digits and an optional minus
			// sign.
			url = url + "&Form1_FormId=" + HttpUtility.UrlEncodeUnicode(pWebForms.FormId.ToString());
			return url;
		}

		/// <summary>
		/// Gets the derived url from the form View.
		/// </summary>
		/// <param name="pWebForms"></param>
		/// <returns></returns>
		protected string Browse1_GetFormURL_View(WebForms pWebForms)
		{
			if (pWebForms == null) throw new ArgumentNullException("pWebForms");
			string url = "WebFormsForm.aspx?Form1_Action=View";
			url = url + "&Form1_FormId=" + HttpUtility.UrlEncodeUnicode(pWebForms.FormId.ToString());
			return url;
		}

		/// <summary>
		/// Occurs when the user clicks the Select command button on a GridView row.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
		{
		}
		#endregion
	}
}
