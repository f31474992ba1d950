/*
 * Builds a Crystal Reports document from query-string parameters and then shows it in the page's
 * viewer, prints it, or exports it to a temporary file that is streamed back. Page_Init reads
 * TypeReport and passes either the current matter's case code or the current client code through
 * RunCaseReport or RunClientReport into RunReport. RunReport finds the .rpt file under the
 * matching reports folder and points every table of the report and its subreports at the
 * configured database. It then sets the one parameter that was supplied and acts on OutputTo. The
 * loaded document is kept in mDoc so OnUnload can close and dispose it after rendering, and
 * IsInsideFolder keeps both the report path and the export file inside their folders.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DrameMex;

namespace AspNet_GenWise.Pages
{
    public class CrystalReport : System.Web.UI.Page
    {
        protected CrystalDecisions.Web.CrystalReportViewer Cr;

        // The report loaded for this request; closed and disposed when the page unloads.
        private ReportDocument mDoc;

        /// <summary>
        /// The report is built during Init, so Cr already has its ReportSource before Page_Load
        /// runs.
        /// </summary>
        protected void Page_Init(object pSender, EventArgs pEventArgs)
        {
            // If passed invalid type throw an exception
            string lReportType = Request.QueryString["TypeReport"];
            // Only "Case" and "General" are accepted. RunReport reads the same TypeReport value
            // again to choose the reports folder, so the two switches must stay in step.
            switch (lReportType)
            {
                case "Case":
                    RunCaseReport(DrameMex.BOUtils.GetCurrentMatterCaseCode());
                    break;

                case "General":
                    RunClientReport(WebUtils.CurrentClientCode);
                    break;

                default:
                    throw new Exception("Wrong type report passed:" + lReportType);
            }
        }
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            // This runs on every request, including postbacks, so no rendering of this page is
            // served from the browser cache.
            InvalidatePage();
        }

        /// <summary>
        /// The viewer has rendered by now, so the report and its engine resources are released.
        /// </summary>
        protected override void OnUnload(EventArgs pEventArgs)
        {
            // mDoc is set to null after disposal, so a second unload, or a request that failed
            // before loading a report, does nothing here.
            base.OnUnload(pEventArgs);
            if (mDoc != null)
            {
                mDoc.Close();
                mDoc.Dispose();
                mDoc = null;
            }
        }

        /// <summary>
        /// Invalidate some values on this page.
        /// So if we press the back button it forces the page to be reloaded again.
        /// </summary>
        private void InvalidatePage()
        {
            Response.Expires = 0;
        }

        /// <summary>
        /// Loads a CR Report with Case Criterion 
        /// </summary>
        private void RunCaseReport(string pCase)
        {
            // An empty case code is rejected before any report file is touched. RunReport relies
            // on exactly one of its two codes being non-empty.
            if (string.IsNullOrEmpty(pCase)) 
                throw new ArgumentNullException("pCase");

            RunReport(pCase, null);
        }

        private void RunClientReport(string pClientCode)
        {
            if (string.IsNullOrEmpty(pClientCode)) 
                throw new ArgumentNullException("pClientCode");

            // Passing null for the case code means only the ClientCode parameter is set further
            // down.
            RunReport(null, pClientCode);
        }

        private void RunReport(string pCaseCode, string pClientCode)
        {
            // Load The Report File from the file system.
            ReportDocument doc = new ReportDocument();
            // The document is stored before anything can throw, so OnUnload still releases it if
            // loading or exporting fails partway.
            mDoc = doc;

            // Get the Rpt file name from the query string.
            string lRptName = Request.QueryString["ReportName"];

            // Path
            string lPath = ConfigurationSettings.AppSettings["CRRptPath"];
            string lTypeReport = Request.QueryString["TypeReport"];
            // The folder from AppSettings is only a fallback. A recognised TypeReport replaces it
            // with the folder exposed by Reports.
            if (!string.IsNullOrEmpty(lTypeReport))
            {
                switch (lTypeReport)
                {
                    case "Case":
                        lPath = Reports.CaseReportsFolder;
                        break;

                    case "General":
                        lPath = Reports.GeneralReportsFolder;
                        break;

                    default:
                        throw new Exception("Unknown Report Type :" + lTypeReport);
                }
            }
            // The folder always ends in a separator before the name is appended, so "Reports" plus
            // "Sales" gives "Reports/Sales.rpt", not "ReportsSales.rpt".
            if (!lPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) lPath += System.IO.Path.DirectorySeparatorChar;
            // The folder is kept with its trailing separator so IsInsideFolder can compare against
            // it after the report name has been appended.
            string lReportsFolder = lPath;
            lPath += lRptName;
            // A name that already ends in ".rpt" is left as it is, so "Sales" and "Sales.rpt" both
            // resolve to "Reports/Sales.rpt".
            if (!lPath.EndsWith(".rpt")) lPath += ".rpt";

            // ReportName comes straight from the query string. A value such as "../x" resolves
            // outside the reports folder and is refused here, and so is a name that points to no
            // file.
            if (!IsInsideFolder(lPath, lReportsFolder) || !System.IO.File.Exists(lPath))
                throw new Exception("The Report you requested was not found. Path=" + lPath + "; ReportName=" + lRptName); 

            doc.Load(lPath);

            // Setting database connections ...
            CrystalDecisions.CrystalReports.Engine.Database lDatabase = doc.Database;
            CrystalDecisions.CrystalReports.Engine.Tables lTables = lDatabase.Tables;
            ConnectionInfo lConnectionInfo = new ConnectionInfo();
            lConnectionInfo.ServerName = ConfigurationSettings.AppSettings["CRServerName"];
            lConnectionInfo.DatabaseName = ConfigurationSettings.AppSettings["CRDbName"];
            lConnectionInfo.UserID = ConfigurationSettings.AppSettings["CRUID"];
            lConnectionInfo.Password = ConfigurationSettings.AppSettings["CRPWD"];

            // Each table's existing LogOnInfo is edited and written back through ApplyLogOnInfo.
            // This points it at the server, database and credentials read from AppSettings.
            foreach (CrystalDecisions.CrystalReports.Engine.Table lTable in lTables)
            {
                // Set Table Connections
                TableLogOnInfo lCurrentLogOnInfo = lTable.LogOnInfo;
                lCurrentLogOnInfo.ConnectionInfo.ServerName = lConnectionInfo.ServerName;
                lCurrentLogOnInfo.ConnectionInfo.DatabaseName = lConnectionInfo.DatabaseName;
                lCurrentLogOnInfo.ConnectionInfo.UserID = lConnectionInfo.UserID;
                lCurrentLogOnInfo.ConnectionInfo.Password = lConnectionInfo.Password;
                lTable.ApplyLogOnInfo(lCurrentLogOnInfo);
            }

            // The report must declare a parameter with the matching name. Otherwise a descriptive
            // exception is thrown instead of an engine error when the report runs.
            if (!string.IsNullOrEmpty(pCaseCode))
            {
                // Pass the case number to the crystal report ... i.e. Set on paramater 
                if (doc.ParameterFields["CaseCode"] == null) 
                    throw new Exception("Your Report:" + lRptName + " is missing required parameter [CaseCode]");
                doc.SetParameterValue("CaseCode", pCaseCode);
            }

            if (!string.IsNullOrEmpty(pClientCode))
            {                
                if (doc.ParameterFields["ClientCode"] == null) 
                    throw new Exception("Your Report:" + lRptName + " is missing required parameter [ClientCode]");
                doc.SetParameterValue("ClientCode", pClientCode);
            }            
        
            // Connect subreports    
            ReportDocument lSubrptDoc = null;
            // Subreports keep their own table lists, so every report object in every section is
            // scanned. Each subreport gets the same connection values as the main report.
            foreach (CrystalDecisions.CrystalReports.Engine.Section lSection in doc.ReportDefinition.Sections)
            {
                foreach (CrystalDecisions.CrystalReports.Engine.ReportObject reportObject in lSection.ReportObjects)
                {
                    if (reportObject.Kind == ReportObjectKind.SubreportObject)
                    {
                        SubreportObject subreport = (SubreportObject)reportObject;                        
                        lSubrptDoc = subreport.OpenSubreport(subreport.SubreportName);

                        // Setting database connections ...
                        lDatabase = lSubrptDoc.Database;
                        lTables = lDatabase.Tables;

                        foreach (CrystalDecisions.CrystalReports.Engine.Table table in lTables)
                        {
                            // Set Table Connections
                            TableLogOnInfo logOnInfo = table.LogOnInfo;
                            logOnInfo.ConnectionInfo.ServerName = lConnectionInfo.ServerName;
                            logOnInfo.ConnectionInfo.DatabaseName = lConnectionInfo.DatabaseName;
                            logOnInfo.ConnectionInfo.UserID = lConnectionInfo.UserID;
                            logOnInfo.ConnectionInfo.Password = lConnectionInfo.Password;
                            table.ApplyLogOnInfo(logOnInfo);
                        }
                    }
                }
            }

            // In Previewer mode this assignment is the whole output; the switch below returns
            // right after it.
            Cr.ReportSource = doc;

            // Defining file paths with commands
            DiskFileDestinationOptions lDiskOpts = new DiskFileDestinationOptions();
            ExportOptions lCrExportOptions;
            string lOutputTo;
            string lPrinterName;
            string lFileName;
            string lExtension = string.Empty;
            ExportFormatType lExportFormatType = ExportFormatType.PortableDocFormat;
            string lCTYPE = string.Empty;
            string lReportName = string.Empty;
            bool lRedirect = true;

            lPrinterName = Request.QueryString.Get("PrinterName");

            // get the Query Strings
            lOutputTo = Request.QueryString.Get("OutputTo");

            // if the reportName is defined set the variable.
            if (Request.QueryString.Get("ReportName") != "" && Request.QueryString.Get("ReportName") != null) 
            { 
                lReportName = Request.QueryString.Get("ReportName");
            }       

            // If its empty then go to default as previewer
            if (lOutputTo == "" || lOutputTo == null)
            {
                lOutputTo = "Previewer";
            }

            // Checking the option of the output.
            switch (lOutputTo)
            {
                // Each export choice sets three things together: the engine format, the file
                // extension and the subtype used in the Content-Type header. A value not listed
                // here keeps the PDF format with an empty extension and subtype.
                case "PDF":
                    lExportFormatType = ExportFormatType.PortableDocFormat;
                    lExtension = "pdf";
                    lCTYPE = "pdf";
                    break;
                case "Excel":
                    lExportFormatType = ExportFormatType.Excel;
                    lExtension = "xls";
                    lCTYPE = "vnd.ms-excel";
                    break;
                case "Word for Windows":
                    lExportFormatType = ExportFormatType.WordForWindows;
                    lExtension = "doc";
                    lCTYPE = "msword";
                    break;
                case "Rich Text":
                    lExportFormatType = ExportFormatType.RichText;
                    lExtension = "rtf";
                    lCTYPE = "msword";
                    break;
            }

            Trace.Warn("Crystal", "Outputto=" + lOutputTo);
        
            // if Printer - then send to printer            
            switch (lOutputTo)
            {
                case "Previewer":
                    return;
                // Printing happens on the server's printer named by PrinterName. Cr is hidden
                // because the user is redirected away instead of shown the report.
                case "Printer":
                    Cr.Visible = false;
                    doc.PrintOptions.PrinterName = lPrinterName;
                    // This prints one uncollated copy, and the page range 0 to 0 prints every
                    // page.
                    doc.PrintToPrinter(1, false, 0, 0);
                    string lBackUrl = Session["CaseReports_URLBack"].ToString();
                    // The separator depends on whether the stored URL already has a query, so
                    // "Cases.aspx?id=5" becomes "Cases.aspx?id=5&CRResponse=..." and "Cases.aspx"
                    // becomes "Cases.aspx?CRResponse=...".
                    if (lBackUrl.IndexOf("?") > -1)
                    {
                        lBackUrl = lBackUrl + "&";
                    }
                    else
                    {
                        lBackUrl = lBackUrl + "?";
                    }
                    lBackUrl += "CRResponse=Report has been sent to the printer.";
                    lBackUrl = lBackUrl + " Report=" + lReportName;
                    Response.Redirect(lBackUrl);

                    return;
            }

            // otherwise save to file system
            Cr.Visible = false;
            // The default name joins the temp path, the session ID and the report name. For
            // example, session "abc", report "Sales" and Excel give "<temp>abcSales.xls".
            lFileName = System.IO.Path.GetTempPath() + Session.SessionID.ToString() + lReportName + "." + lExtension;
     
            // if we need a file name
            if (Request.QueryString.Get("FileName") != "" && Request.QueryString.Get("FileName") != null)
            {
                // GetFileName drops any directory part of the requested name, so "a/b/out.pdf" is
                // written as "<temp>out.pdf".
                lFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(Request.QueryString.Get("FileName")));
            }
            // The final name, default or requested, must resolve inside the temp folder before the
            // engine writes to it.
            if (!IsInsideFolder(lFileName, System.IO.Path.GetTempPath()))
                throw new Exception("Invalid export file name: " + lFileName);
            lDiskOpts.DiskFileName = lFileName;

            // export
            lCrExportOptions = doc.ExportOptions;
            lCrExportOptions.DestinationOptions = lDiskOpts;
            lCrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            lCrExportOptions.ExportFormatType = lExportFormatType;
            doc.Export();

            if (lRedirect)
            {
                // return the file then remove it from the HD
                Response.ClearContent();
                Response.ClearHeaders();
                // The subtype chosen above completes the MIME type, for example
                // "application/vnd.ms-excel" for Excel.
                Response.ContentType = "application/" + lCTYPE;
                if (lCTYPE != "pdf")
                {
                    Response.AddHeader("Content-Disposition", "inline;filename=" + lFileName);
                    // The file is opened only to read its size for Content-Length, and it is
                    // closed before WriteFile reads it again.
                    System.IO.FileStream fs = System.IO.File.Open(lFileName, System.IO.FileMode.Open);
                    Response.AddHeader("Content-Length", fs.Length.ToString());
                    fs.Close();
                }
                Response.WriteFile(lFileName);
                Response.Flush();
                // The response is flushed and closed before the delete below, so the file's
                // contents have already been handed to the response.
                Response.Close();

                // Delete file if it exists
                if (System.IO.File.Exists(lFileName))
                {
                    System.IO.File.Delete(lFileName);
                }
            }
            else
            {
                // if not redirect ... send back file has been saved
                string lBackUrlFile = Session["CaseReports_URLBack"].ToString();
                if (lBackUrlFile.IndexOf("?") > -1)
                {
                    lBackUrlFile += "&";
                }
                else
                {
                    lBackUrlFile += "?";
                }
                lBackUrlFile += "CRResponse=File has been saved.";
                lBackUrlFile = lBackUrlFile + " FileName= " + lFileName;
                Response.Redirect(lBackUrlFile);
            }
        }

        /// <summary>
        /// The check returns true when pPath, once fully resolved, lies under pFolder, ignoring
        /// case.
        /// </summary>
        private static bool IsInsideFolder(string pPath, string pFolder)
        {
            // GetFullPath resolves relative parts and ".." segments. For example, "C:\R\..\x.rpt"
            // becomes "C:\x.rpt", which fails the check against "C:\R\".
            string lFolder = System.IO.Path.GetFullPath(pFolder);
            // The trailing separator stops a sibling folder such as "C:\Reports2" from matching
            // the prefix "C:\Reports".
            if (!lFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) lFolder += System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(pPath).StartsWith(lFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
