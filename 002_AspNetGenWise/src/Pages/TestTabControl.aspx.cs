using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DrameMex;
using GenWise.Web.Controls;

namespace AspNet_GenWise.Pages
{
	///<summary>
	/// TestTabControl derived class
	///</summary>
	public partial class TestTabControl : System.Web.UI.Page, IPageValidation
	{
	#region Factory & Current Properties
		/// <summary>
		/// ObjectDataSource1 is given this instance through DropDown1_ObjectCreating instead of
		/// creating its own.
		/// </summary>
		private ActionWorkTypesFactory _actionWorkTypesFactory = new ActionWorkTypesFactory(SessionScope.FactoryScope);

		private ActionWorkTypes _actionWorkTypesDropDown1;
		///<summary>
		///Returns the ActionWorkTypes Object which is selected in DropDown1.
		/// Returns null if no item selected.
		///</summary>
		public ActionWorkTypes ActionWorkTypesDropDown1
		{
			get
			{
				//if DDL has no items, we can't select one so return null.
				if (DropDown1.SelectedIndex < 0)
				{
					// The cache is cleared whenever nothing is selected.
					_actionWorkTypesDropDown1 = null;
				}
				else if (_actionWorkTypesDropDown1 == null) //fetch it from the db.
				{
					// Fetched at most once per request, so a selection change later in the same
					// request still returns the cached object. "Select" never creates a new
					// object.
					_actionWorkTypesDropDown1 = DropDown1_GetCurrent("Select", DropDown1.SelectedIndex);
				}
				//return it
				return _actionWorkTypesDropDown1;
			}
		}
	#endregion

	#region Events
		private event PageValidationEventHandler _pageValidate;

		/// <summary>
		/// Raised when the page is validated.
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

		/// <summary>
		/// Wired on every request because handler subscriptions are not kept across postbacks.
		/// </summary>
		protected void Page_Load(object pSender, EventArgs pEventArgs)
		{
			ObjectDataSource1.ObjectCreating += new ObjectDataSourceObjectEventHandler(DropDown1_ObjectCreating);
			ObjectDataSource1.Selecting += new ObjectDataSourceSelectingEventHandler(DropDown1_Selecting);
		}

		#region Page Events

		/// <summary>
		/// All <see cref="IPageValidation"/> user controls in the page will be validated within this event.
		/// </summary>
		protected List<Error> OnPageValidate()
		{
			List<Error> lErrors = new List<Error>();
			if (_pageValidate != null)
			{
				// Each subscriber is called separately so that every returned list is kept.
				foreach (PageValidationEventHandler del in _pageValidate.GetInvocationList())
				{
					List<Error> lResult = del(this, EventArgs.Empty);
					if (lResult != null && lResult.Count > 0)
						lErrors.AddRange(lResult);
				}
			}
			return lErrors;
		}

		/// <summary>
		/// All <see cref="IPageValidation"/> user controls in the page will be validated within this method.
		/// </summary>
		public override void Validate()
		{
			ValidationSummary1.Initialize();

			//Also checks against RequiredFieldValidators.
			base.Validate();

			List<Error> lErrors = OnPageValidate();
			// Each error goes to the summary as its own message. An error with an empty
			// ErrorMessage makes ShowError throw.
			foreach (Error lError in lErrors)
			{
				ShowError(lError.ErrorMessage);
			}
		}
		#endregion

		#region Form Processing
		/// <summary>
		/// Used to add additional ICriterion to DropDown1's query.
		/// </summary>
		public List<NHibernate.Criterion.ICriterion> DropDown1_GetFilters()
		{
			List<NHibernate.Criterion.ICriterion> lFilters = new List<NHibernate.Criterion.ICriterion>();
			// Empty list, so DropDown1 is queried unfiltered. Criteria added here are applied by
			// DropDown1_GetCriteria.
			return lFilters;
		}

		/// <summary>
		/// Retrieves the criteria for DropDown1's query.
		/// Used in DropDown1_Selecting.
		/// </summary>
		public NHibernate.ICriteria DropDown1_GetCriteria()
		{
			NHibernate.ICriteria lCriteria = _actionWorkTypesFactory.GetBasicCriteria();
			//Apply filters
			foreach (NHibernate.Criterion.ICriterion lFilter in DropDown1_GetFilters())
			{
				lCriteria.Add(lFilter);
			}
			return lCriteria;
		}

		#endregion
		/// <summary>
		/// returns the current instance of ActionWorkTypes created by the ActionWorkTypesFactory within the context of DropDown1
		/// </summary>
		protected ActionWorkTypes DropDown1_GetCurrent(string pAction, int pIndex)
		{
			//if pAction is "Insert" return a new object; if text is "--- N/A ---" or blank, then return null
			if (pAction == "Insert")
				return new ActionWorkTypes();
			// An empty value, or one containing the placeholder "--- N/A ---", means no real item,
			// so null is returned.
			if (string.IsNullOrEmpty(DropDown1.SelectedValue) || DropDown1.SelectedValue.Contains("--- N/A ---"))
				return null;

			//This string value should be the primary identifying property value or its display value (e.g. VirID or DisplayText)
			string lValue = DropDown1.SelectedValue;
			ActionWorkTypes lCurr = _actionWorkTypesFactory.FetchVirtual(lValue);
			return lCurr;
		}
		#region DropDown

		/// <summary>
		/// Creates the factory for DropDown1.
		/// Used as the ObjectDataSource1.ObjectCreating delegate (method).
		/// </summary>
		protected void DropDown1_ObjectCreating(object pSender, ObjectDataSourceEventArgs pEventArgs)
		{
			pEventArgs.ObjectInstance = _actionWorkTypesFactory;
		}

		/// <summary>
		/// Inserts additional information to the ObjectDataSources.
		/// This is especially useful for 'Presentation Layer' information like WebControl Ids.
		/// In this case, the DropDown1 Sort option object is added.
		/// </summary>
		protected void DropDown1_Selecting(object pSender, ObjectDataSourceSelectingEventArgs pEventArgs)
		{
			//This will insert a sort option for DropDown1 into the pEventArgs parameters.
			pEventArgs.InputParameters["pSortExpression"] = "ForCopy";
			// Indexer assignment adds or overwrites, so both parameters are always present in the
			// select call. Sorting is fixed to "ForCopy".
			pEventArgs.InputParameters["pCriteria"] = DropDown1_GetCriteria();
		}
		#endregion
		/// <summary>
		/// handles the DropDown1.SelectedIndexChanged event.
		/// </summary>
		protected void DropDown1_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
		{
		}

	#region ShowError Methods
		/// <summary>
		/// Displays the exception message to the user within the designated Error Area.
		/// </summary>
		public void ShowError(string pErrorText)
		{
			// Empty text throws ArgumentNullException.
			if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
			ValidationSummary1.AddErrorMessage(pErrorText);
		}
	#endregion
	}
}
