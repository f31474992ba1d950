// A stand-in for the West Wind tab page (Westwind.Web.Controls.TabPage), written from this
// project's callers (MatterForm, TestTabControl). Only what they use.
using System;
using System.Web.UI;

namespace Westwind.Web.Controls
{
    /// <summary>
    /// One tab of a wwWebTabControl. It holds the tab's content (its child controls) and renders
    /// it in a div whose id is TabPageClientId, hidden unless the tab is the selected one.
    /// </summary>
    public class TabPage : Control
    {
        /// <summary>Client id of the tab's content div; also the value of wwWebTabControl.SelectedTab.</summary>
        public string TabPageClientId
        {
            get { return (string)ViewState["TabPageClientId"] ?? ClientID; }
            set { ViewState["TabPageClientId"] = value; }
        }

        /// <summary>Text of the tab header.</summary>
        public string Caption
        {
            get { return (string)ViewState["Caption"] ?? string.Empty; }
            set { ViewState["Caption"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            wwWebTabControl lOwner = Parent as wwWebTabControl;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, TabPageClientId);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "wwTabPage");
            if (lOwner != null && lOwner.ActiveTab != this)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            base.Render(writer);
            writer.RenderEndTag();
        }
    }
}
