// A stand-in for the Crystal Reports runtime's web viewer (CrystalDecisions.Web.CrystalReportViewer),
// written from this project's callers (Pages/CrystalReport.aspx.cs). It shows the report's name
// and its parameter values as plain HTML; no handlers are needed in web.config.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : WebControl
    {
        public CrystalReportViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>The ReportDocument to show (set on every request; not kept in view state).</summary>
        public object ReportSource { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            ReportDocument lReport = ReportSource as ReportDocument;
            if (lReport == null) return;
            writer.RenderBeginTag(HtmlTextWriterTag.H2);
            writer.WriteEncodedText(lReport.ReportName);
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            foreach (ParameterField lField in lReport.ParameterFields.Items)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(lField.Name);
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Convert.ToString(lField.CurrentValue));
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
