// A stand-in for the GrayMatterSoft date picker control (GrayMatterSoft.GMDatePicker), written
// from this project's callers (GenericForm, DebtorUC). Only what they use.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GrayMatterSoft
{
    /// <summary>
    /// A date entry box: a text input named by the control's UniqueID. The date typed in it is
    /// read back on postback and returned by DateString (as typed) and Date (parsed in the
    /// current culture). Validators can point at it (they check DateString).
    /// </summary>
    [ValidationProperty("DateString")]
    public class GMDatePicker : WebControl, IPostBackDataHandler
    {
        public GMDatePicker() : base(HtmlTextWriterTag.Input)
        {
        }

        /// <summary>The date as text, as typed or set; empty when there is none.</summary>
        public string DateString
        {
            get { return (string)ViewState["DateString"] ?? string.Empty; }
            set { ViewState["DateString"] = value == null ? string.Empty : value.Trim(); }
        }

        /// <summary>The date in DateString, or DateTime.MinValue when it is empty.
        /// Throws FormatException when the text is not a date.</summary>
        public DateTime Date
        {
            get { return DateString.Length == 0 ? DateTime.MinValue : DateTime.Parse(DateString); }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, DateString);
            base.AddAttributesToRender(writer); // id, title (ToolTip), style, class
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string lPosted = postCollection[postDataKey];
            if (lPosted == null || lPosted.Trim() == DateString) return false;
            DateString = lPosted;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }
    }
}
