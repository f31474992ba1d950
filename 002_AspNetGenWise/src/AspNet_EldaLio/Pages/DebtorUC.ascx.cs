/*
 * Builds one block of input rows per associate entry from the field definitions of a
 * WebAssociates, and reads those inputs back into CaseAssociatesNames objects. Initialize must run
 * first: it stores the WebAssociates, can add a lookup control whose selection fills the inputs,
 * picks the entry count, and binds the repeater with one item per entry, adding the field controls
 * to each item's Panel1. Creating, reading and filling all find a field's control by the ID that
 * GetID builds. The entry count is kept in Session under one fixed key, so a dropdown choice
 * survives postbacks.
 */
namespace AspNet_EldaLio.Pages
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	
	using GrayMatterSoft;
	
	using DrameMex;
	using Control = System.Web.UI.Control;

	public class DebtorUC : UserControl
	{
		#region Declaraciones

		protected Label lbTitle;
		protected LinkButton LinkButton1;
		protected Label lbDropDown;
		protected DropDownList ddAmountOfDebtors;
		protected Repeater CaseAssociateRepeater;
		protected Panel LookupPanel;

		/// <summary>
		/// Set only by Initialize. Until then, WebAssociateID and every method that walks the
		/// fields fail.
		/// </summary>
		private WebAssociates _webAssociate;

		/// <summary>
		/// Number of repeater items to build. It comes from the dropdown, from Session, from
		/// DefaultMultiples, or is 1 when multiples are off.
		/// </summary>
		private int _amountOfCaseAssociates;

		/// <summary>
		/// Holds only "1".."n" as the repeater's data source, so the item count equals
		/// _amountOfCaseAssociates.
		/// </summary>
		private List<string> _debtors;

		#endregion

		#region WebProperties

		public int WebAssociateID
		{
			get { return _webAssociate.WebAssociateID; }
		}

		#endregion

		#region public methods

		/// <summary>
		/// Returns one object per repeater item, in item order. It relies on CreateUI having
		/// already added the field controls to each Panel1 in the current request.
		/// </summary>
		public List<CaseAssociatesNames> GetCaseAssociates()
		{
			var ret = new List<CaseAssociatesNames>();

			for (int i = 0; i < CaseAssociateRepeater.Items.Count; i++)
			{
				RepeaterItem item = CaseAssociateRepeater.Items[i];
				var panel = item.FindControl("Panel1") as Panel;
				if (panel == null) throw new Exception("Panel not found.");

				CaseAssociatesNames associant = ReadUI(panel);

				ret.Add(associant);
			}

			return ret;
		}

		private CaseAssociatesNames ReadUI(Panel pPanelControl)
		{
			if (pPanelControl == null) throw new ArgumentNullException("pPanelControl");

			var ret = new CaseAssociatesNames();

			SetCaseAssociateRedundancy(ret);

			// Each field sets the property named by FieldName from the control with that field's
			// ID. A missing control throws instead of leaving the property unset.
			foreach (WebAssociatesFields _webField in _webAssociate.WebAssociatesFields)
			{
				WebControl control = GetControlForField(_webField, pPanelControl);

				if (control == null) throw new Exception("Bug:Web Associate field control could not be found");

				string controlValue = GetControlValue(control);

				SetObjectValue(ret, _webField.FieldName.Trim(), controlValue);
			}

			return ret;
		}

		private string GetControlValue(WebControl pControl)
		{
			// Only TextBox and GMDatePicker are read; any other WebControl type throws.
			if (pControl is TextBox) return (pControl as TextBox).Text;
			if (pControl is GMDatePicker) return (pControl as GMDatePicker).DateString;
			throw new Exception("Control type not coded : " + pControl.GetType());
		}

		private void SetCaseAssociateRedundancy(CaseAssociatesNames pAssociante)
		{
			pAssociante.Type = _webAssociate.CaseAssociateType;
		}

		public void SetObjectValue(object pObject, string pKey, string pValue)
		{
			if (pObject == null) throw new ArgumentNullException("pObject");
			if (String.IsNullOrEmpty(pKey)) throw new ArgumentNullException("pKey");

			// Looks up the property by exact, case-sensitive name through TypeDescriptor.
			PropertyDescriptor prop = TypeDescriptor.GetProperties(pObject)[pKey];
			if (prop == null) throw new ArgumentException("The Property " + pKey + " was not found in object.");
			if (prop.IsReadOnly) throw new ArgumentException("The Property " + pKey + " is read only. can't be written");

			object value = pValue;

			if (pValue != null)
			{
				// The property's own TypeConverter turns the text into the property's type. For an
				// int property, "12" becomes 12, while text the converter cannot parse throws.
				value = prop.Converter.ConvertFromString(pValue.ToString());
			}

			prop.SetValue(pObject, value);
		}

		private WebControl GetControlForField(WebAssociatesFields pWebAssociateField, Panel pPanel)
		{
			if (pWebAssociateField == null) throw new ArgumentNullException("pWebAssociateField");

			string searchedID = GetID(pWebAssociateField);

			// Searches only the panel's direct children, which is where CreateUI puts the inputs.
			// Returns null when no child has the ID.
			foreach (Control _control in pPanel.Controls)
			{
				if (_control.ID == searchedID)
				{
					if (!(_control is WebControl)) throw new Exception("Code only supports TextBoxes");
					return _control as WebControl;
				}
			}

			return null;
		}

		#endregion

		protected void Page_Load(object pSender, EventArgs pEventArgs)
		{
		}

		protected void ddAmountOfDebtors_SelectedIndexChanged(object pSender, EventArgs pE)
		{
			System.Diagnostics.Debug.WriteLine("DebtorUC: ddAmountOfDebtors_SelectedIndexChanged");

			// The dropdown only lists numbers, so the parse succeeds. The value goes to Session
			// before the repeater is rebuilt with that many items.
			_amountOfCaseAssociates = Int32.Parse(ddAmountOfDebtors.SelectedValue);
			Session["DebtorUC_AmountOfDebtors"] = _amountOfCaseAssociates;
			DebtorsInitialize();
		}

		/// <summary>
		/// Call this once on the Class
		/// </summary>
		public void Initialize(WebAssociates pWebAssociate)
		{
			// Stores the definition that every later field lookup depends on, so this must come
			// before the lookup and repeater setup.
			if (pWebAssociate == null) throw new ArgumentNullException("pWebAssociate");

			_webAssociate = pWebAssociate;

			lbTitle.Text = pWebAssociate.AssociateLabel;
			lbTitle.CssClass = "Title2";

			// Only the exact value "N" hides the lookup. Any other value, null included, loads the
			// lookup control.
			if (pWebAssociate.PopupSelection == "N")
			{
				LookupPanel.Visible = false;
			}
			else
			{
				LookupPanel.Visible = true;
				// The loaded control has to implement both ISelect and IAssociateTypeFilter. Its
				// selection event is wired and the type filter set before it is added to the
				// panel.
				var _ucWebCaseAssociate = (UserControl)this.Page.LoadControl("CaseAssociateNamesUC.ascx");
				if (!(_ucWebCaseAssociate is ISelect)) throw new Exception("A Select UC must implement ISelect");
				ISelect _select = _ucWebCaseAssociate as ISelect;
				_select.SelectedObjectChanged += new EventHandler(_select_SelectedObjectChanged);
				var associateFilter = _ucWebCaseAssociate as IAssociateTypeFilter;
				if (associateFilter == null) throw new Exception("UC must implement IAssociateTypeFilter");
				associateFilter.SetAssociateType(pWebAssociate.CaseAssociateType);
				LookupPanel.Controls.Add(_ucWebCaseAssociate);
			}

			// The count must be set before DebtorsInitialize, which throws on zero.
			InitializeAmountOfCaseAssociates();
			DebtorsInitialize();
		}

		private void InitializeAmountOfCaseAssociates()
		{
			if (_webAssociate.AllowMultiples == "N")
			{
				ddAmountOfDebtors.Visible = false;
				lbDropDown.Visible = false;
				_amountOfCaseAssociates = 1;
			}
			else
			{
				// On a postback the Session count wins. On a first load, DefaultMultiples is used
				// and .Value throws if it has no value. Because the key is fixed, every DebtorUC
				// in a session shares this count.
				if (IsPostBack && Session["DebtorUC_AmountOfDebtors"] != null)
					_amountOfCaseAssociates = (int)Session["DebtorUC_AmountOfDebtors"];
				else
				{
					_amountOfCaseAssociates = _webAssociate.DefaultMultiples.Value;
					Session["DebtorUC_AmountOfDebtors"] = _amountOfCaseAssociates;
				}

				ddAmountOfDebtors.Items.Clear();

				// Lists 1 through max(4, count), so the selected value is always present. A count
				// of 2 lists 1..4, and a count of 6 lists 1..6.
				for (int i = 1; i <= Math.Max(4, _amountOfCaseAssociates); i++)
					ddAmountOfDebtors.Items.Add(i.ToString());

				ddAmountOfDebtors.SelectedValue = _amountOfCaseAssociates.ToString();
				lbDropDown.Text = "Number of [" + _webAssociate.AssociateLabel + "]";
			}
		}

		private void _select_SelectedObjectChanged(object sender, EventArgs e)
		{
			// The sender is taken to be the chosen record. Anything else clears the inputs.
			var selected = sender as CaseAssociatesNames;
			if (selected != null)
			{
				FillInControls(selected);
			}
			else
			{
				FillInControls(null);
			}
		}

		private void FillInControls(CaseAssociatesNames pSelectedCaseAssociate)
		{
			if (_webAssociate == null) throw new Exception("The WebAssociate is needed to be able to know what values to move");

			foreach (WebAssociatesFields _webField in _webAssociate.WebAssociatesFields)
			{
				string controlID = GetID(_webField);

				// Searches the whole repeater by ID rather than a single item's panel.
				var control = WebUtils.FindControlRecursive(CaseAssociateRepeater, controlID);

				if (control == null) throw new Exception("Control [" + controlID + "] not found");

				// Stays empty when there is no selection, so a null argument blanks every field.
				// BtnClear relies on this.
				string valueToSetInControl = string.Empty;

				if (pSelectedCaseAssociate != null)
				{
					var fieldValue = WebUtils.GetValue(pSelectedCaseAssociate, _webField.FieldName.Trim());

					valueToSetInControl = fieldValue == null ? string.Empty : fieldValue.ToString();
				}
				
				if (control is TextBox)
				{
					var textBox = control as TextBox;
					textBox.Text = valueToSetInControl;
				}
				else if (control is GMDatePicker)
				{
					var datePicker = control as GMDatePicker;
					datePicker.DateString = valueToSetInControl;
				}
				else throw new Exception("Control =" + controlID + " unknown type=" + control.GetType());
			}
		}

		protected void BtnClear_Click(object sender, EventArgs e)
		{
			FillInControls(null);
		}

		private void DebtorsInitialize()
		{
			if (_webAssociate == null) throw new Exception("WebAssociate is null!");
			// Only zero is rejected. A negative count passes and produces no items.
			if (_amountOfCaseAssociates == 0) throw new Exception("_amountOfCaseAssociates can't be null or zero");

			_debtors = new List<string>();

			// Runs from 1 to the count inclusive; a count of 3 adds "1", "2", "3".
			for (int x = 1; x < _amountOfCaseAssociates + 1; x++)
			{
				_debtors.Add(x.ToString());
			}

			CaseAssociateRepeater.DataSource = _debtors;
			CaseAssociateRepeater.DataBind();

			// Controls are added after DataBind, so each item's Panel1 receives one row per field
			// on every rebuild.
			for (int i = 0; i < CaseAssociateRepeater.Items.Count; i++)
			{
				RepeaterItem item = CaseAssociateRepeater.Items[i];

				var panel = item.FindControl("Panel1") as Panel;
				if (panel == null) throw new Exception("Panel not found.");
				CreateUI(panel);
			}
		}

		private void CreateUI(Panel pPanelControl)
		{
			foreach (WebAssociatesFields _webField in _webAssociate.WebAssociatesFields)
			{
				CreateUI(pPanelControl, _webField);
			}
		}

		private void CreateUI(Panel pPanelControl, WebAssociatesFields pWebField)
		{
			if (pWebField == null) throw new ArgumentNullException("pWebField");
			if (pPanelControl == null) throw new ArgumentNullException("pPanelControl");

			string controlID = GetID(pWebField);

			System.Diagnostics.Debug.WriteLine("DebtorUC - CreateUI : Adding WebAssociateField=[" + controlID + "] Name=" + pWebField.FieldName);

			// Each field becomes a label cell, with an optional validator, followed by an input
			// cell. The literals carry the table row markup around them.
			pPanelControl.Controls.Add(new LiteralControl(@"<tr> <td class=""tdFormLabels"">"));

			var label = new Label();
			label.Text = pWebField.FieldLabel;
			pPanelControl.Controls.Add(label);

			if (pWebField.Required == "Y")
			{
				var requiredValidator = new RequiredFieldValidator();
				requiredValidator.ErrorMessage = string.Format("[{0}{1}] is required", pWebField.FieldName, WebUtils.Wrap(pWebField.FieldTip));
				requiredValidator.SetFocusOnError = true;
				// Points at the ID that CreateControl gives the input. The input is added to the
				// same panel right after the validator.
				requiredValidator.ControlToValidate = controlID;
				requiredValidator.Text = "(*)";
				pPanelControl.Controls.Add(requiredValidator);				
			}

			pPanelControl.Controls.Add(new LiteralControl("</td> <td>"));

			Control control = CreateControl(pWebField);
			pPanelControl.Controls.Add(control);
			pPanelControl.Controls.Add(new LiteralControl("</td></tr>"));
		}

		private Control CreateControl(WebAssociatesFields pWebField)
		{
			if (pWebField == null) throw new ArgumentNullException("pWebField");

			string _controlID = GetID(pWebField);

			// Falls back to a single-line textbox when no control type is set. A type's
			// Description is trimmed and lowercased before matching.
			string controlType = "textbox";
			if (pWebField.WebControlType != null) controlType = pWebField.WebControlType.Description.Trim().ToLower();

			// control types can be 'Textbox', 'Currency', 'Memo' and 'DatePicker'

			switch (controlType)
			{
				case "textbox":
				case "currency":
					TextBox textBox = new TextBox();
					textBox.ID = _controlID;
					if (!string.IsNullOrEmpty(pWebField.FieldTip)) textBox.ToolTip = pWebField.FieldTip.Trim();
					// The visible width matches the character limit, both taken from GetWidth.
					textBox.MaxLength = pWebField.GetWidth();
					textBox.Columns = textBox.MaxLength;
					if (pWebField.Lines > 1) throw new Exception("This should have been detected during validation. Use a TextBox if you want >1 line");
					return textBox;
				case "memo":
					TextBox memoBox = new TextBox();
					memoBox.Rows = pWebField.GetRows();
					memoBox.TextMode = TextBoxMode.MultiLine;
					// The field width is used first to set MaxLength. Columns is then fixed at 50
					// for display.
					memoBox.Columns = pWebField.GetWidth();
					memoBox.MaxLength = memoBox.Columns;
					memoBox.Columns = 50;
					memoBox.ID = _controlID;
					if (!string.IsNullOrEmpty(pWebField.FieldTip)) memoBox.ToolTip = pWebField.FieldTip.Trim();
					return memoBox;
				case "datepicker":
					GMDatePicker datePicker = new GMDatePicker();
					datePicker.ID = _controlID;
					if (!string.IsNullOrEmpty(pWebField.FieldTip)) datePicker.ToolTip = pWebField.FieldTip.Trim();
					return datePicker;
			}

			// Any other description, such as an unrecognised or misspelled one, ends up here.
			throw new Exception("Unknown Control Type = " + controlType);
		}

		private string GetID(WebAssociatesFields pWebField)
		{
			if (pWebField == null) throw new ArgumentNullException("pWebField");

			// Field ID 7 gives "WebAssoField_7". Every repeater item reuses this ID, and each
			// item's own naming container separates the copies.
			return "WebAssoField_" + pWebField.WebAssociateFieldID;
		}

	}
}
