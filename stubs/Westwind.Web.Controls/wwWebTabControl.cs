// A stand-in for the West Wind web tab control (Westwind.Web.Controls.wwWebTabControl),
// written from this project's callers (MatterForm, TestTabControl). Only what they use.
//
// Markup: the TabPage items go directly inside the control, or inside a <TabPages> wrapper tag;
// each TabPage holds the content of its tab.
//   <ww:wwWebTabControl ID="Tabs" runat="server" SelectedTab="TabDiary">
//     <ww:TabPage ID="tab1" runat="server" TabPageClientId="TabDiary" Caption="Diary"> ... </ww:TabPage>
//   </ww:wwWebTabControl>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Westwind.Web.Controls
{
    /// <summary>
    /// A row of tab headers over the content of its TabPage children. Only the selected tab's
    /// content is shown; clicking a header switches tabs in the browser, and the choice is posted
    /// back in a hidden field so it survives postbacks.
    /// </summary>
    [ParseChildren(false), PersistChildren(true)]
    public class wwWebTabControl : WebControl, IPostBackDataHandler
    {
        private TabPageCollection _tabPages;

        public wwWebTabControl() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>TabPageClientId of the tab that is shown.</summary>
        public string SelectedTab
        {
            get { return (string)ViewState["SelectedTab"] ?? string.Empty; }
            set { ViewState["SelectedTab"] = value; }
        }

        /// <summary>The tab pages, in markup order.</summary>
        public TabPageCollection TabPages
        {
            get
            {
                if (_tabPages == null) _tabPages = new TabPageCollection(this);
                return _tabPages;
            }
        }

        protected override void AddParsedSubObject(object obj)
        {
            // Text between the items (white space, a <TabPages> wrapper tag) is dropped.
            if (obj is LiteralControl) return;
            if (!(obj is TabPage))
                throw new HttpException("wwWebTabControl can only hold TabPage items, not " + obj.GetType().Name);
            Controls.Add((Control)obj);
        }

        /// <summary>The tab that is shown: the SelectedTab if it is still there, else the first tab.</summary>
        internal TabPage ActiveTab
        {
            get
            {
                TabPage lFirst = null;
                foreach (TabPage lTab in TabPages)
                {
                    if (lFirst == null) lFirst = lTab;
                    if (string.Equals(lTab.TabPageClientId.Trim(), SelectedTab.Trim(), StringComparison.OrdinalIgnoreCase))
                        return lTab;
                }
                return lFirst;
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            TabPage lActive = ActiveTab;
            string lHiddenId = ClientID + "_SelectedTab";

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, lHiddenId);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, lActive == null ? string.Empty : lActive.TabPageClientId);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            // Each header shows its own page and hides the others, then records the choice.
            string lOnClick =
                "var h=this.parentNode.getElementsByTagName('a'),i,e;" +
                "for(i=0;i<h.length;i++){e=document.getElementById(h[i].getAttribute('data-tab'));" +
                "if(e)e.style.display=h[i]==this?'':'none';" +
                "h[i].className=h[i]==this?'wwTabSelected':'wwTab';h[i].style.fontWeight=h[i]==this?'bold':'normal';}" +
                "document.getElementById('" + lHiddenId + "').value=this.getAttribute('data-tab');return false;";

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "wwTabHeaders");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (TabPage lTab in TabPages)
            {
                bool lSelected = lTab == lActive;
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute("data-tab", lTab.TabPageClientId);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, lSelected ? "wwTabSelected" : "wwTab");
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, lSelected ? "bold" : "normal");
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, "1em");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, lOnClick);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(string.IsNullOrEmpty(lTab.Caption) ? lTab.TabPageClientId : lTab.Caption);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            base.RenderContents(writer); // the TabPage children
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string lPosted = postCollection[postDataKey];
            if (lPosted == null || lPosted == SelectedTab) return false;
            SelectedTab = lPosted;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }
    }

    /// <summary>The tab pages of a wwWebTabControl: a view over its TabPage child controls.</summary>
    public class TabPageCollection : IEnumerable<TabPage>
    {
        private readonly wwWebTabControl _owner;

        internal TabPageCollection(wwWebTabControl pOwner)
        {
            _owner = pOwner;
        }

        /// <summary>
        /// Takes the tab (header and content) off the control. A null or foreign tab is ignored.
        /// The page stays in the control tree, hidden, so that the view state of the tabs after it
        /// still lines up on the next postback.
        /// </summary>
        public void Remove(TabPage pTabPage)
        {
            if (pTabPage != null && pTabPage.Parent == _owner)
                pTabPage.Visible = false;
        }

        public IEnumerator<TabPage> GetEnumerator()
        {
            foreach (Control lControl in _owner.Controls)
            {
                TabPage lTab = lControl as TabPage;
                if (lTab != null && lTab.Visible) yield return lTab;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
