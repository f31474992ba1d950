/*
 * Code-behind for a grid page that lists, filters, sorts, edits and deletes user-role links
 * (entities keyed by UserID plus RoleID). It loads and saves them through NHibernate and an
 * ObjectDataSource. Page_Load wires the data source events to this page. Selecting supplies
 * criteria built from two outer joins and an optional search filter. Updating and Deleting pass
 * the single cached entity, which the RowUpdating and RowDeleting handlers load by the row's data
 * keys and fill from the grid's values. After a successful update or delete, the open transaction
 * is committed. Errors from validation, type conversion, the data source and commit all go to
 * ValidationSummary1.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrameMex;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using System.Collections.Specialized;
using System.Web.UI.HtmlControls;
using GenWise.Web.Controls;
using System.Collections.Generic;
using NHibernate.Mapping;
using System.Transactions;
using System.Data;

namespace AspNet_GenWise.Pages
{
    public partial class Sec_UsersRolesBrowse : System.Web.UI.Page, IPageValidation
    {
        /// <summary>
        /// One factory per page instance serves criteria building, fetching by key, the current
        /// transaction, and the data source object (see Browse1_ObjectCreating).
        /// </summary>
        private Sec_UsersRolesFactory _sec_UsersRolesFactory = new Sec_UsersRolesFactory(SessionScope.FactoryScope);
        /// <summary>
        /// Cached entity for the row being updated or deleted; the update, delete and validation
        /// handlers all read this field.
        /// </summary>
        private Sec_UsersRoles _sec_UsersRolesBrowse1;
        /// <summary>
        /// Backing multicast delegate for PageValidate; OnPageValidate reads its invocation list
        /// directly.
        /// </summary>
        private event PageValidationEventHandler _pageValidate;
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
        /// Lazily fetches the selected row's entity once and caches it; with no selection (index
        /// below zero) it clears the cache and returns null.
        /// </summary>
        public Sec_UsersRoles Sec_UsersRolesBrowse1
        {
            get
            {
                if (Browse1.SelectedIndex < 0)
                {
                    _sec_UsersRolesBrowse1 = null;
                }
                else if (_sec_UsersRolesBrowse1 == null)
                {
                    _sec_UsersRolesBrowse1 = this.Browse1_GetCurrent("Select", Browse1.SelectedIndex);
                }
                return _sec_UsersRolesBrowse1;
            }
        }
        /// <summary>
        /// Data source and validation handlers are attached again on every request, because event
        /// subscriptions are not kept across postbacks.
        /// </summary>
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            this.ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(Browse1_ObjectCreating);
            this.ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(Browse1_Selecting);
            this.ObjectDataSource1.Updating += new ObjectDataSourceMethodEventHandler(Browse1_Updating);
            this.ObjectDataSource1.Deleting += new ObjectDataSourceMethodEventHandler(Browse1_Deleting);
            this.ObjectDataSource1.Deleted += new ObjectDataSourceStatusEventHandler(Browse1_Deleted);
            this.ObjectDataSource1.Updated += new ObjectDataSourceStatusEventHandler(Browse1_Updated);
            this.PageValidate += new PageValidationEventHandler(Browse1_PageValidate);
            if (!IsPostBack)
            {
                // Sets the default order only on the first request; later requests keep the grid's
                // own sort state.
                Browse1.Sort("UserID", SortDirection.Ascending);
            }
            else
            {
                //Do Nothing
            }
            // Runs on every load and always passes "Browse", so all columns are made visible each
            // time.
            Browse1_ActionChanged("Browse");
        }
        /// <summary>
        /// Calls each subscriber separately, because invoking a multicast delegate directly returns
        /// only the last handler's list. A null or empty result from a handler adds nothing, so the
        /// returned list is empty when all handlers pass.
        /// </summary>
        protected List<DrameMex.Error> OnPageValidate()
        {
            List<DrameMex.Error> results = new List<DrameMex.Error>();
            if (_pageValidate != null)
            {
                foreach (Delegate d in _pageValidate.GetInvocationList())
                {
                    PageValidationEventHandler handler = (PageValidationEventHandler)(Delegate)d;
                    List<DrameMex.Error> errors = handler(this, EventArgs.Empty);
                    if (errors != null && errors.Count > 0)
                    {
                        results.AddRange(errors);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Resets the summary, runs the page's standard validators, then adds the entity rules from
        /// PageValidate as a single message.
        /// </summary>
        public override void Validate()
        {
            ValidationSummary1.Initialize();
            base.Validate();
            List<DrameMex.Error> failedValidations = OnPageValidate();
            if (failedValidations.Count > 0)
                ShowError(DrameMex.Error.ErrorsToString(failedValidations));
        }
        public void ShowError(string pErrorText)
        {
            // Empty or null text throws, so callers must always pass a message.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }
        /// <summary>
        /// Selecting the edited row makes the Sec_UsersRolesBrowse1 getter fetch that row, Refresh
        /// copies the new grid values onto it, and an invalid result cancels the update before the
        /// data source's Updating step runs.
        /// </summary>
        protected void Browse1_RowUpdating(object pSender, GridViewUpdateEventArgs pEventArgs)
        {
            Browse1.SelectedIndex = pEventArgs.RowIndex;
            this.Browse1_Refresh(pEventArgs.NewValues);
            if (!_sec_UsersRolesBrowse1.IsValid) pEventArgs.Cancel = true;
        }
        protected void Browse1_RowDeleting(object pSender, GridViewDeleteEventArgs pEventArgs)
        {
            // Loads the entity for the row being deleted by its data keys into the cache that
            // Browse1_Deleting passes on.
            _sec_UsersRolesBrowse1 = this.Browse1_GetCurrent("Delete", pEventArgs.RowIndex);
            this.Browse1_Refresh(pEventArgs.Values);
        }

        protected void Browse1_RowCommand(object pSender, GridViewCommandEventArgs pEventArgs)
        {
            // Insert, Change and View push the current URL onto the navigation stack and then
            // redirect, which ends the request. Insert uses a fixed form URL, while Change and
            // View use the URL carried in the command argument.
            if (pEventArgs.CommandName == "Insert")
            {
                NavigationManager.Current.Add(Request.Url.ToString());
                string lUrlInsert = "Sec_UsersRolesForm.aspx?Action=Insert";
                Response.Redirect(lUrlInsert);
            }
            if (pEventArgs.CommandName == "Change")
            {
                NavigationManager.Current.Add(Request.Url.ToString());
                string edit = pEventArgs.CommandArgument.ToString();
                Response.Redirect(edit);
            }
            // Deletion is handled by Browse1_RowDeleting and the data source, not by this command
            // handler.
            if (pEventArgs.CommandName == "Delete")
            {
            }
            if (pEventArgs.CommandName == "View")
            {
                NavigationManager.Current.Add(Request.Url.ToString());
                string view = pEventArgs.CommandArgument.ToString();
                Response.Redirect(view);
            }
        }

        /// <summary>
        /// Header rows get an arrow image on the sorted column. Data rows have the UserID and
        /// RoleID validators turned off, matching Browse1_Refresh, which never writes those key
        /// fields.
        /// </summary>
        protected void Browse1_RowDataBound(object pSender, GridViewRowEventArgs pEventArgs)
        {
            if (pEventArgs.Row.RowType == DataControlRowType.Header)
            {
                //if this sort setting was made programmatically, don't do anything
                if (string.IsNullOrEmpty((pSender as GridView).SortExpression)) return;
                //get the referenced column for sorting
                int lColumnIndex = WebUtils.FindColumnIndex(pSender as GridView, (pSender as GridView).SortExpression);
                //if no column was found, do nothing.
                if (lColumnIndex < 0) return;
                //create the image
                Image lSortImage = new Image();
                if ((pSender as GridView).SortDirection == SortDirection.Ascending)
                {
                    lSortImage.ImageUrl = "~/App_Themes/EvlaVel/asc.gif";
                }
                else
                {
                    lSortImage.ImageUrl = "~/App_Themes/EvlaVel/desc.gif";
                }
                //and add the image to the column being sorted.
                pEventArgs.Row.Cells[lColumnIndex].Controls.Add(lSortImage);
            }
            if (pEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                WebControl UserID_DTypeVal = pEventArgs.Row.FindControl("UserID_DTypeVal1") as WebControl;
                if (UserID_DTypeVal != null) UserID_DTypeVal.Enabled = false;
                WebControl UserID_ReqVal = pEventArgs.Row.FindControl("UserID_ReqVal1") as WebControl;
                if (UserID_ReqVal != null) UserID_ReqVal.Enabled = false;
                WebControl RoleID_DTypeVal = pEventArgs.Row.FindControl("RoleID_DTypeVal1") as WebControl;
                if (RoleID_DTypeVal != null) RoleID_DTypeVal.Enabled = false;
                WebControl RoleID_ReqVal = pEventArgs.Row.FindControl("RoleID_ReqVal1") as WebControl;
                if (RoleID_ReqVal != null) RoleID_ReqVal.Enabled = false;
            }
        }
        /// <summary>
        /// Clears the search box so a term typed for one column is not applied as a filter on the
        /// newly sorted column.
        /// </summary>
        protected void Browse1_Sorting(object pSender, GridViewSortEventArgs pEventArgs)
        {
            SearchText1.Text = string.Empty;
        }

        /// <summary>
        /// Returns either an empty list or one criterion from the locator search.
        /// </summary>
        public List<NHibernate.Criterion.ICriterion> Browse1_GetFilters()
        {
            List<ICriterion> filters = new List<ICriterion>();
            ICriterion criterion = this.GetBrowse1LocatorFilter();
            if (criterion != null) filters.Add(criterion);
            return filters;
        }
        public ICriteria Browse1_GetCriteria()
        {
            ICriteria crit = _sec_UsersRolesFactory.GetBasicCriteria();
            // The aliases "Sec_Users" and "Sec_Roles" are needed for filters on aliased paths such
            // as "Sec_Roles.Description". Left outer joins keep links whose user or role is
            // missing.
            crit.CreateCriteria("Sec_Users", "Sec_Users", JoinType.LeftOuterJoin);
            crit.CreateCriteria("Sec_Roles", "Sec_Roles", JoinType.LeftOuterJoin);

            foreach (NHibernate.Criterion.ICriterion expr in Browse1_GetFilters())
            {
                crit.Add(expr);
            }
            return crit;
        }

        /// <summary>
        /// "Insert" returns a new entity. Any other action reads the two data keys of the given
        /// row, as strings in UserID, RoleID order, and fetches the stored entity by that composite
        /// key.
        /// </summary>
        protected Sec_UsersRoles Browse1_GetCurrent(string pAction, int pIndex)
        {
            if (pAction == "Insert")
                return new Sec_UsersRoles();
            else
            {
                string lKey_UserID = (string)Browse1.DataKeys[pIndex][0];
                string lKey_RoleID = (string)Browse1.DataKeys[pIndex][1];
                Sec_UsersRoles lObj_Sec_UsersRoles = _sec_UsersRolesFactory.Fetch(lKey_UserID, lKey_RoleID);
                return lObj_Sec_UsersRoles;
            }
        }

        protected void Browse1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
        {
            // Hands the data source this page's factory instead of letting it construct one.
            pEventArgs.ObjectInstance = _sec_UsersRolesFactory;
        }
        protected void Browse1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
        {
            // The count query takes no sort parameter, so it is removed only for that call. Both
            // the count and the page queries receive the same criteria.
            if (pEventArgs.ExecutingSelectCount)
            {
                //Remove the sortparameter before ExecutingSelectCount of SelectMethod, because
                //it does not have such parameter
                pEventArgs.InputParameters.Remove("pSortExpression");
            }
            pEventArgs.InputParameters["pCriteria"] = Browse1_GetCriteria();
        }
        protected void Browse1_Updating(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Rejects an invalid entity. The input parameters are then replaced by the single
            // "pSec_UsersRoles" argument, so the factory's update method gets the cached object
            // rather than the grid values.
            if (!_sec_UsersRolesBrowse1.IsValid) throw new ArgumentException("The Object is not valid.");
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSec_UsersRoles", _sec_UsersRolesBrowse1);
        }
        protected void Browse1_Deleting(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            // Deletion needs the entity loaded by Browse1_RowDeleting. As with updates, the only
            // argument is "pSec_UsersRoles".
            if (_sec_UsersRolesBrowse1 == null) throw new Exception("Error: Object to delete is null.");
            pEventArgs.InputParameters.Clear();
            pEventArgs.InputParameters.Add("pSec_UsersRoles", _sec_UsersRolesBrowse1);
        }
        protected void Browse1_Deleted(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // A failed delete shows its innermost exception message and is marked handled so the
            // page still renders. Only a success commits.
            if (pEventArgs.Exception != null)
            {
                this.ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                this.Browse1_Transaction();
            }
        }
        protected void Browse1_Updated(object pSender, ObjectDataSourceStatusEventArgs pEventArgs)
        {
            // Same handling as Browse1_Deleted: show and absorb the error, or commit on success.
            if (pEventArgs.Exception != null)
            {
                this.ShowError(pEventArgs.Exception.GetBaseException().Message);
                pEventArgs.ExceptionHandled = true;
            }
            else
            {
                this.Browse1_Transaction();
            }
        }
        /// <summary>
        /// Copies each non-key grid value onto the selected entity through WebUtils.SetValue. A
        /// value that fails conversion adds a summary message naming the property and does not stop
        /// the other keys. Validation and rebinding follow once all keys are processed.
        /// </summary>
        private void Browse1_Refresh(IOrderedDictionary pDictionary)
        {
            foreach (string lKey in pDictionary.Keys)
            {
                // The key fields are skipped so the composite identity of the loaded entity is
                // never changed from the grid.
                if (lKey == "UserID") continue;
                if (lKey == "RoleID") continue;
                try
                {
                    WebUtils.SetValue(Sec_UsersRolesBrowse1, lKey, pDictionary[lKey]);
                }
                catch (Exception ex)
                {
                    ShowError("There was a datatype mismatch error for the Property " + lKey + " could not assign value =" + pDictionary[lKey] + ". Error Detail:" + ex.Message);
                }
            }
            Validate();
            Browse1.DataBind();
        }
        /// <summary>
        /// Commits only when the factory reports an open, active transaction. A missing or already
        /// finished transaction throws. A commit failure is shown in the summary and returns false
        /// instead of throwing.
        /// </summary>
        protected virtual bool Browse1_Transaction()
        {
            ITransaction lTransaction = _sec_UsersRolesFactory.GetCurrentTransaction();
            if (lTransaction == null) throw new Exception("Transaction is null");
            if (!lTransaction.IsActive) throw new Exception("Transaction has already been commited. Make sure you do not commit the transaction before this method is called.");
            try
            {
                SessionFactory.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                this.ShowError(ex.GetBaseException().Message);
                return false;
            }
        }
        /// <summary>
        /// PageValidate subscriber: returns the cached entity's own rule errors, or an empty list
        /// when no entity is loaded.
        /// </summary>
        private List<DrameMex.Error> Browse1_PageValidate(object pSender, EventArgs pEventArgs)
        {
            if (_sec_UsersRolesBrowse1 != null)
            {
                return _sec_UsersRolesBrowse1.Validate();
            }
            else
                return new List<DrameMex.Error>();
        }
        /// <summary>
        /// Matches header text with its spaces removed, so a header "User ID" matches "UserID".
        /// Returns null when no column matches, and throws on empty input.
        /// </summary>
        protected DataControlField Browse1_GetProperty(string pHeaderText)
        {
            if (string.IsNullOrEmpty(pHeaderText)) throw new ArgumentNullException("pHeaderText");
            String lText;
            foreach (DataControlField lColumn in Browse1.Columns)
            {
                lText = lColumn.HeaderText.Replace(" ", string.Empty);
                if (lText == pHeaderText) return lColumn;
            }
            return null;
        }
        /// <summary>
        /// First makes every column visible; only "Change" and "Change_Dummy" then hide the two key
        /// columns. Any other value leaves all columns shown.
        /// </summary>
        private void Browse1_ActionChanged(string pNewAction)
        {
            foreach (DataControlField lField in Browse1.Columns)
            {
                lField.Visible = true;
            }
            switch (pNewAction)
            {
                case "Insert":
                    break;
                case "Change_Dummy":
                case "Change":
                    {
                        Browse1_GetProperty("UserID").Visible = false;
                        Browse1_GetProperty("RoleID").Visible = false;
                        break;
                    }
                case "Delete":
                    {
                        break;
                    }
                case "View":
                    {
                        break;
                    }
                case "Browse":
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Rebinds on postbacks so the grid reflects search, update and delete results made during
        /// event handling.
        /// </summary>
        protected void Browse1_PreRender(object pSender, EventArgs pEventArgs)
        {
            if (IsPostBack)
            {
                Browse1.DataBind();
            }
        }
        /// <summary>
        /// Filters on whichever column the grid is sorted by, as a case-insensitive contains match.
        /// For example, sorting by RoleID with search text "adm" matches any RoleID containing
        /// "adm". An empty search box, an unlisted sort column, and the password column give no
        /// filter.
        /// </summary>
        public ICriterion GetBrowse1LocatorFilter()
        {
            string lSortExpression = Browse1.SortExpression;
            ICriterion lCriterion = null;
            if (string.IsNullOrEmpty(SearchText1.Text)) return lCriterion;
            try
            {
                switch (lSortExpression)
                {
                    case "UserID":
                        lCriterion = new LikeExpression("UserID", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    case "RoleID":
                        lCriterion = new LikeExpression("RoleID", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    case "Sec_Users.Pwd":
                        // Passwords are not searched.
                        lCriterion = null;
                        break;
                    case "Sec_Roles.Description":
                        lCriterion = new LikeExpression("Sec_Roles.Description", SearchText1.Text, MatchMode.Anywhere, null, true);
                        break;
                    default:
                        lCriterion = null;
                        break;
                }
            }
            catch (FormatException)
            {
                // On a format error, the message is shown and the search box cleared, and no
                // filter is applied.
                ShowError("The Search content was not correct (did not match the Property's type).");
                SearchText1.Text = string.Empty;
            }
            return lCriterion;
        }
        /// <summary>
        /// Rebinding triggers Selecting again, which reads the current search text into the
        /// criteria.
        /// </summary>
        protected void SearchBtn1_Click(object pSender, EventArgs pEventArgs)
        {
            Browse1.DataBind();
        }
        /// <summary>
        /// Builds the edit form URL with both key values URL-encoded, so keys containing characters
        /// such as '&amp;' or spaces stay single query values.
        /// </summary>
        protected string Browse1_GetFormURL_Change(Sec_UsersRoles pSec_UsersRoles)
        {
            if (pSec_UsersRoles == null) throw new ArgumentNullException("pSec_UsersRoles");
            string lURL = "Sec_UsersRolesForm.aspx?Action=Change";
            lURL += "&UserID=" + HttpUtility.UrlEncodeUnicode(pSec_UsersRoles.UserID.ToString());
            lURL += "&RoleID=" + HttpUtility.UrlEncodeUnicode(pSec_UsersRoles.RoleID.ToString());
            return lURL;
        }
        /// <summary>
        /// Same as the Change URL but with Action=View.
        /// </summary>
        protected string Browse1_GetFormURL_View(Sec_UsersRoles pSec_UsersRoles)
        {
            if (pSec_UsersRoles == null) throw new ArgumentNullException("pSec_UsersRoles");
            string lURL = "Sec_UsersRolesForm.aspx?Action=View";
            lURL += "&UserID=" + HttpUtility.UrlEncodeUnicode(pSec_UsersRoles.UserID.ToString());
            lURL += "&RoleID=" + HttpUtility.UrlEncodeUnicode(pSec_UsersRoles.RoleID.ToString());
            return lURL;
        }
        /// <summary>
        /// Shows "(NULL)" when the item, its user or the password is missing, and otherwise a fixed
        /// mask.
        /// </summary>
        public string Browse1_GetSec_UsersRoles_Sec_Users_Pwd(Sec_UsersRoles pDataItem)
        {
            if (pDataItem == null) return "(NULL)";
            if (pDataItem.Sec_Users == null) return "(NULL)";
            if (pDataItem.Sec_Users.Pwd == null) return "(NULL)";
            // The password itself is never shown.
            return "********";
        }
        /// <summary>
        /// Shows the role description, or "(NULL)" when the item, its role or the description is
        /// missing.
        /// </summary>
        public string Browse1_GetSec_UsersRoles_Sec_Roles_Description(Sec_UsersRoles pDataItem)
        {
            if (pDataItem == null) return "(NULL)";
            if (pDataItem.Sec_Roles == null) return "(NULL)";
            if (pDataItem.Sec_Roles.Description == null) return "(NULL)";
            return pDataItem.Sec_Roles.Description;
        }
        protected void Browse1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
        {
            
        }
    }
}
