/*
 * Builds a data-entry page at run time from the form definition named by the FormID query string,
 * then saves the entered values as an instruction. On every init the page fetches the definition
 * and adds one table row per field to Panel1, holding a label, optional validators and one input
 * control. It also binds a repeater of DebtorUC controls to the form's associates. The save button
 * runs the built-in validators plus any PageValidate subscribers, and if the page is valid,
 * SaveForm reads each control back by its generated ID. SaveForm then feeds those values and each
 * associate's contacts through InstructionHelper and redirects.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrameMex;
using Control = System.Web.UI.Control;
using GenWise.Web.Controls;
using GrayMatterSoft;
using AspNet_EldaLio.Pages;

namespace AspNet_GenWise.Pages
{
  public class GenericForm : Page, IPageValidation
    {
        /// <summary>
        /// Per-request helper set by SaveForm or CreateObjects; SetObjectValue throws while it is
        /// still null.
        /// </summary>
        InstructionHelper _instruction;

        protected ScriptManager scriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label lbTitle;
        protected Panel Panel1;
        protected Repeater DebtorRepeater;
        protected Button BtnSaveInstruction;
        protected GenWise.Web.Controls.ValidationSummary ValidationSummary1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            System.Diagnostics.Debug.WriteLine("Generic Form : OnInit");
            // Controls are rebuilt in OnInit on every request, before view state and posted values
            // load, so a postback can restore what the user typed into these dynamic controls.
            CreateForm();
        }

        protected void BtnSaveInstruction_Click(object pSender, EventArgs pE)
        {
            // Calls the Validate override below, then saves only when the page reports itself
            // valid.
            this.Page.Validate();
            if (this.Page.IsValid)
                SaveForm();
        }

        #region Validation 

        protected List<Error> OnPageValidate()
        {
            List<Error> errors = new List<Error>();
            if (_pageValidate != null)
            {
                // Each subscriber is invoked separately through the invocation list, because
                // calling a multicast delegate directly would return only the last handler's list;
                // null or empty results add nothing.
                foreach (PageValidationEventHandler del in _pageValidate.GetInvocationList())
                {
                    List<Error> iErrors = del(this,EventArgs.Empty);
                    if (iErrors != null && iErrors.Count > 0)
                    {
                        errors.AddRange(iErrors);
                    }
                }
            }
            return errors;
        }

        public override void Validate()
        {
            // Runs before any message is added, ahead of the built-in validators and the
            // subscriber errors that ShowError adds afterwards.
            ValidationSummary1.Initialize();
            base.Validate();
            List<Error> errors = OnPageValidate();
            foreach (Error error in errors)
            {
                ShowError(error.ErrorMessage);
            }
        }

        public void ShowError(string pErrorText) 
        {
            // Null or empty text throws instead of adding a blank message.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");
            ValidationSummary1.AddErrorMessage(pErrorText);
        }

        //// Event Handling way of adding more validations
        private event PageValidationEventHandler _pageValidate;

        public event PageValidationEventHandler PageValidate
        {
            add { this._pageValidate += value; }
            remove { this._pageValidate -= value; }
        }

        #endregion


        /// <summary>
        /// CREATING THE FORM
        /// </summary>
        public int FormID
        {
            get
            {
                // Read from the query string on every access; a missing or empty value throws, and
                // a non-numeric one makes int.Parse throw a FormatException.
                string pFormID = Request.QueryString["FormID"];
                if (string.IsNullOrEmpty(pFormID)) throw new Exception("A Form ID is required");
                return int.Parse(pFormID);
            }
        }

        protected void CreateForm()
        {
            // Controls appear in Panel1 in the order of the definition's WebFields, and the
            // associates repeater is bound after all fields are built.
            WebForms _form = GetCurrentForm();
            lbTitle.Text = _form.FormName;
            foreach (WebFields _field in _form.WebFields)
            {
                CreateUI(_field);
            }
            CreateWebAssociates(_form);
        }

        private void CreateWebAssociates(WebForms pWebForms)
        {
            // The handler is attached before DataBind so that each DebtorUC receives its associate
            // while the items are created.
            DebtorRepeater.ItemDataBound += new RepeaterItemEventHandler(DebtorRepeater_ItemDataBound);
            DebtorRepeater.DataSource = pWebForms.WebAssociates;
            DebtorRepeater.DataBind();
        }

        void DebtorRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            RepeaterItem item = e.Item;
            // Items with no DebtorUC, such as a header or footer, are skipped; an item that has
            // one must carry a WebAssociates data item, or an exception is thrown.
            DebtorUC webUC = item.FindControl("DebtorUC") as DebtorUC;
            if (webUC != null)
            {
                WebAssociates associate = e.Item.DataItem as WebAssociates;
                if (associate==null) throw new Exception("DataItem should contain WebAssocaites!!");
                webUC.Initialize(associate);
            }
        }

        private WebForms GetCurrentForm()
        {
            // Creates a new factory and fetches again on each call, so OnInit and SaveForm each
            // load the definition; an unknown ID throws.
            WebFormsFactory _webFormsFactory = new WebFormsFactory ();
            WebForms _currentForm = _webFormsFactory.Fetch (FormID);
            if (_currentForm == null) throw new Exception ("WebForm not found ID:" + FormID.ToString());
            return _currentForm;
        }

        private void CreateUI(WebFields pWebField)
        {
            if (pWebField == null) throw new ArgumentNullException("pWebField");
            System.Diagnostics.Debug.WriteLine("Generic Form - CreateUI for WebField = " + pWebField.FieldName);
            // The literal fragments open a row and its label cell, then split to the control cell,
            // then close the row.
            Panel1.Controls.Add(new LiteralControl("<tr> <td style=\"width: 143px;\" class=\"tdFormLabels\">"));
            Label _newLabel = new Label();
            _newLabel.Text = pWebField.FieldLabel;
            Panel1.Controls.Add(_newLabel);

            // Only the exact value "Y" adds a RequiredFieldValidator; it names its target by the
            // ID GetID will give the control, which is added further down.
            if (pWebField.Required == "Y")
            {
                RequiredFieldValidator _required = new RequiredFieldValidator();
                _required.ErrorMessage = string.Format("[{0}{1}] is required",pWebField.FieldName,WebUtils.Wrap(pWebField.FieldTip));
                _required.SetFocusOnError = true;
                _required.ControlToValidate = GetID(pWebField);
                _required.Text = "(*)";
                Panel1.Controls.Add(_required);
            }
            
            Panel1.Controls.Add(new LiteralControl("</td> <td>"));

            // The description is trimmed and lower-cased before matching, so " DatePicker" selects
            // the date picker; any other description throws.
            string controlType = pWebField.WebControlType.Description.Trim().ToLower();
            switch ( controlType)
            {
                case "currency":
                    CreateTextBoxWithCurrencyValidator(pWebField );
                    break;
                case "textbox":
                    CreateTextBox(pWebField);
                    break;
                case "memo" :
                    CreateMemo(pWebField);
                    break;
                case "datepicker":
                    CreateDatePicker(pWebField);
                    break;
                case "dropdown":
                    CreateDropDown(pWebField);
                    break;
                default:
                    throw new Exception("Unknown Control Type = " + controlType);
            }
            Panel1.Controls.Add(new LiteralControl("</td></tr>"));
        }

        private void CreateDropDown(WebFields pWebField)
        {
            if (pWebField == null) throw new ArgumentNullException("pWebField");
            DropDownList _dropDown = new DropDownList();
            _dropDown.ID = GetID(pWebField);
            if (!string.IsNullOrEmpty(pWebField.FieldTip)) _dropDown.ToolTip = pWebField.FieldTip.Trim();
            UDFLookupsFactory _factory = new UDFLookupsFactory();
            // Options are the UDF lookups for this field name, with Code as the posted value and
            // Description as the shown text, bound during init.
            UDFLookupsCollection _items = _factory.GetAll(pWebField.FieldName);
            _dropDown.DataSource = _items;
            _dropDown.DataValueField = "Code";
            _dropDown.DataTextField = "Description";
            _dropDown.Width = 200;
            _dropDown.DataBind();
            AddControl(_dropDown);
        }

        private void CreateDatePicker(WebFields pWebField)
        {
            if (pWebField == null) throw new ArgumentNullException("pWebField");
            GMDatePicker _picker = new GMDatePicker();
            _picker.ID = GetID(pWebField);
            if (!string.IsNullOrEmpty(pWebField.FieldTip)) _picker.ToolTip = pWebField.FieldTip.Trim();
            AddControl(_picker);
        }

        private void CreateTextBoxWithCurrencyValidator(WebFields pWebField)
        {
            // The text box keeps its length limits; the RangeValidator accepts any double from
            // -999999999999 to 999999999999 and, like other non-required validators, passes an
            // empty box.
            TextBox _txtBox = CreateTextBox(pWebField);

            RangeValidator _currencyValidator = new RangeValidator();
            _currencyValidator.Type = ValidationDataType.Double; 
            _currencyValidator.MinimumValue = "-999999999999";
            _currencyValidator.MaximumValue = "999999999999";
            _currencyValidator.ControlToValidate = GetID(pWebField);
            _currencyValidator.Text = "(*)";
            _currencyValidator.ErrorMessage = string.Format("Wrong value for : [{0}{1}]. (Expected a numeric value)", pWebField.FieldName, WebUtils.Wrap(pWebField.FieldTip));
            Panel1.Controls.Add(_currencyValidator);
        }

        private TextBox CreateTextBox(WebFields pWebField)
        {
            TextBox _textBox = new TextBox();
            _textBox.ID = GetID(pWebField);
            if (!string.IsNullOrEmpty(pWebField.FieldTip )) _textBox.ToolTip  = pWebField.FieldTip.Trim();
            // MaxLength and visible width both come from GetWidth; a field with more than one line
            // throws after these are set and before the box is added.
            _textBox.MaxLength = pWebField.GetWidth();
            _textBox.Columns = _textBox.MaxLength;
            if (pWebField.Lines > 1)
                throw new Exception("This should have been detected during validation. Use a TextBox if you want >1 line");
            AddControl(_textBox);
            return _textBox;
        }

        private void CreateMemo(WebFields pWebField)
        {
            TextBox _memo = new TextBox();
            // Rows come from GetRows and the width from GetWidth, which is also used as MaxLength.
            _memo.Rows = pWebField.GetRows();
            _memo.TextMode = TextBoxMode.MultiLine;
            _memo.Columns = pWebField.GetWidth();
            _memo.MaxLength = _memo.Columns;
            _memo.ID = GetID(pWebField);
            if (!string.IsNullOrEmpty(pWebField.FieldTip)) _memo.ToolTip = pWebField.FieldTip.Trim();
            AddControl(_memo);
        }

        private string GetID(WebFields pWebField)
        {
            if (pWebField  == null)  throw new ArgumentNullException("pWebField");
            // Used by control creation, the validators and SaveForm's lookup alike; for example,
            // RecordId 42 gives "WebField_42".
            return "WebField_" + pWebField.RecordId.ToString();
        }

        private void AddControl(Control pControl) 
        {
            // Two fields with the same RecordId would produce one ID, so the second control is
            // rejected here.
            if (Panel1.FindControl(pControl.ID) != null)
                throw new Exception ("Duplicated control!");
            Panel1.Controls.Add(pControl);
        }

        /// <summary>
        /// ! SAVING TO DATABASE !
        /// </summary>
        protected void SaveForm()
        {
            WebForms _form = GetCurrentForm();  // Uses the WebFormsFactory to fetch

            // The helper is created with the signed-in user's name and initialized before any
            // value is set.
            _instruction = new InstructionHelper(_form,User.Identity.Name );
            _instruction.Initialize();

            foreach (WebFields _field in _form.WebFields)
            {
                // Each field's control is found by the ID it was created with; a missing control
                // throws before SaveInstruction runs.
                Control _control = Panel1.FindControl(GetID(_field));
                if (_control==null) 
                    throw new Exception ("control [" + _field.FieldName.Trim()  + "] not found");
                SetObjectValue(_control, _field);
            }
            // The order is fixed: all field values first, then UpdateRedundancy, then each
            // associate's contacts, then ApplyRules and SaveInstruction.
            _instruction.UpdateRedundancy();

            foreach (WebAssociates _associate in _form.WebAssociates)
            {
                _instruction.AddContacts(ReadUI(_associate));
            }
            _instruction.ApplyRules();
            _instruction.SaveInstruction();  
            // The one-argument Response.Redirect ends the current response after sending the
            // redirect.
            Response.Redirect("MattersBrowse.aspx");
        }

        private List<CaseAssociatesNames > ReadUI(WebAssociates pWebAssociate)
        {
            if (pWebAssociate == null) throw new ArgumentNullException("pWebAssociate");
            // Skips every repeater item except items and alternating items, and returns the
            // contacts of the first direct child DebtorUC whose WebAssociateID matches; no match
            // throws.
            foreach (RepeaterItem _item in DebtorRepeater.Controls)
            {
                if (_item.ItemType != ListItemType.Item &&
                    _item.ItemType != ListItemType.AlternatingItem)
                {
                    //// Skip - header, footer, etc...
                }
                else
                {
                    foreach (Control _ctl in _item.Controls)
                    {
                        if (_ctl is DebtorUC)
                        {
                            DebtorUC _debtorUC = _ctl as DebtorUC;
                            if (_debtorUC.WebAssociateID == pWebAssociate.WebAssociateID)
                            {
                                List<CaseAssociatesNames> associates = _debtorUC.GetCaseAssociates();
                                return associates;
                            }
                        }
                    }
                }
            }
            throw new Exception ("Bug: Should not get to this point. This means that the DebtorUC could not be found for the WebAssociateID = " + pWebAssociate.WebAssociateID );
        }

        private void CreateObjects()
        {
            // Creates and initializes the helper for the current form and signed-in user, as
            // SaveForm also does.
            _instruction = new InstructionHelper(GetCurrentForm (),User.Identity.Name );
            _instruction.Initialize();
        }
        
        private void SetObjectValue(Control pWebControl, WebFields pFormField)
        {
            // Each branch passes the trimmed file prefix and field name with a string: the box
            // text (memos included), the picker's date as a short date string, or the drop-down's
            // selected Code; any other control type throws.
            if (_instruction  == null) throw new Exception ("Instruction helper has not been initialized");
            if (pWebControl is TextBox )
            {
                TextBox _txtBox = pWebControl as TextBox ;
                System.Diagnostics.Debug.WriteLine("Save ID: " + _txtBox.ID + " Property Name=" + pFormField.FieldName.Trim() + " Value(text):" + _txtBox.Text);
                _instruction.SetValue(pFormField.FilePreFix.Trim (), pFormField.FieldName.Trim (), _txtBox.Text);
            } else if (pWebControl is  GMDatePicker )
            {
                GMDatePicker  _datePicker = pWebControl as GMDatePicker ;
                _instruction.SetValue(pFormField.FilePreFix.Trim(), pFormField.FieldName.Trim(), _datePicker.Date.ToShortDateString());
            } 
            else if (pWebControl is DropDownList)
            {
                DropDownList _dropDown = pWebControl as DropDownList;
                System.Diagnostics.Debug.WriteLine("Save ID: " + _dropDown.ID + " Property Name=" + pFormField.FieldName.Trim() + " Value(text):" + _dropDown.SelectedValue);
                _instruction.SetValue(pFormField.FilePreFix.Trim(), pFormField.FieldName.Trim(), _dropDown.SelectedValue);
            }
            else
            {
                throw new Exception("WebField has a non supported Control Type = " + pWebControl.GetType().FullName);
            }
        }
    }
}
