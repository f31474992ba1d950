// A stand-in for the AJAX Control Toolkit's CalendarExtender (AjaxControlToolkit.CalendarExtender),
// written from this project's callers (NewDiary). Only what they use.
//
// Markup: <act:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="tbDate"
//           PopupButtonID="btnDate" Format="dd/MM/yyyy" />
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Attaches the browser's own date picker to a text box: clicking the popup button (or the
    /// text box when there is none) opens the picker, and the chosen date is written into the
    /// text box in Format (default: the server culture's short date pattern).
    /// </summary>
    public class CalendarExtender : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? string.Empty; }
            set { ViewState["TargetControlID"] = value; }
        }

        public string PopupButtonID
        {
            get { return (string)ViewState["PopupButtonID"] ?? string.Empty; }
            set { ViewState["PopupButtonID"] = value; }
        }

        public string Format
        {
            get { return (string)ViewState["Format"] ?? string.Empty; }
            set { ViewState["Format"] = value; }
        }

        private string PickerId
        {
            get { return ClientID + "_picker"; }
        }

        private Control FindSibling(string pId)
        {
            Control lControl = NamingContainer.FindControl(pId);
            if (lControl == null)
                throw new HttpException(string.Format("The control '{0}' named by CalendarExtender '{1}' was not found.", pId, ID));
            return lControl;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (string.IsNullOrEmpty(TargetControlID))
                throw new HttpException("CalendarExtender '" + ID + "' needs a TargetControlID.");
            FindSibling(TargetControlID);
            Control lButton = FindSibling(string.IsNullOrEmpty(PopupButtonID) ? TargetControlID : PopupButtonID);
            IAttributeAccessor lAttributes = lButton as IAttributeAccessor;
            if (lAttributes != null)
                lAttributes.SetAttribute("onclick",
                    "var d=document.getElementById('" + PickerId + "');" +
                    "try{d.showPicker();}catch(x){d.focus();d.click();}return false;");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string lFormat = string.IsNullOrEmpty(Format) ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : Format;
            string lTarget = FindSibling(TargetControlID).ClientID;
            // The picker gives yyyy-MM-dd; the parts are put into the format's yyyy, yy, MM, M, dd, d.
            string lOnChange =
                "var p=this.value.split('-');if(p.length!=3)return;" +
                "document.getElementById('" + lTarget + "').value='" + HttpUtility.JavaScriptStringEncode(lFormat) + "'" +
                ".replace(/yyyy|yy|MM|M|dd|d/g,function(t){return t=='yyyy'?p[0]:t=='yy'?p[0].substr(2):" +
                "t=='MM'?p[1]:t=='M'?String(+p[1]):t=='dd'?p[2]:String(+p[2]);});";
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, PickerId);
            writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, "-1");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "position:absolute;opacity:0;width:1px;height:1px;border:0;padding:0");
            writer.AddAttribute(HtmlTextWriterAttribute.Onchange, lOnChange);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
