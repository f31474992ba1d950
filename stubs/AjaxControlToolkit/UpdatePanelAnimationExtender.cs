// A stand-in for the AJAX Control Toolkit's UpdatePanelAnimationExtender
// (AjaxControlToolkit.UpdatePanelAnimationExtender), written from this project's callers
// (MattersBrowse). It plays no animation.
//
// Markup: <act:UpdatePanelAnimationExtender ID="updateAnimations" runat="server" TargetControlID="UpdatePanel1" />
// (any <Animations> content inside it is accepted and ignored).
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>Checks that its target update panel exists and renders nothing.</summary>
    [ParseChildren(false)]
    public class UpdatePanelAnimationExtender : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? string.Empty; }
            set { ViewState["TargetControlID"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (string.IsNullOrEmpty(TargetControlID) || NamingContainer.FindControl(TargetControlID) == null)
                throw new HttpException("UpdatePanelAnimationExtender '" + ID + "': target control '" + TargetControlID + "' was not found.");
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
