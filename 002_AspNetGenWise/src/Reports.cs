using System;
using System.Collections.Generic;
using System.IO;

namespace AspNet_GenWise
{
    /// <summary>
    /// Evlavel Reports used from across the app
    /// </summary>
    public class Reports
    {
        // The base folder for Reports, read from web.config
        private static string _baseReportsFolder = null;

        /// <summary>
        /// Get the Base directory in which Crystal reports live
        /// </summary>
        public static string BaseReportsFolder
        {
            get
            {
                // Read and checked once; later calls return the cached value without checking the
                // folder again.
                if (_baseReportsFolder == null)
                {
                    _baseReportsFolder = ConfigurationUtils.ReadOption("CRRptPath");
                    // Fails early with a configuration message instead of a missing-path error
                    // later on.
                    if (!Directory.Exists(_baseReportsFolder))
                    {
                        throw new Exception("CRRptPath = The Directory configured in the web.config does not exist");
                    }
                }
                return _baseReportsFolder;
            }
        }

        public static string CaseReportsFolder
        {
            get
            {
                return Path.Combine(BaseReportsFolder, "Case") + Path.DirectorySeparatorChar;
            }
        }

        public static string GeneralReportsFolder
        {
            get
            {
                return Path.Combine(BaseReportsFolder, "General") + Path.DirectorySeparatorChar;
            }
        }



        /// <summary>
        /// Name (not path) the reports that are defined in the CaseReportsFolder.
        /// </summary>
        public static List<string> GetCaseReports()
        {
            return GetReportinsInDirectory(CaseReportsFolder);
        }

        /// <summary>
        /// Name (not path) the reports that are defined in the GeneralReportsFolder.
        /// </summary>
        public static List<string> GetGeneralReports()
        {
            return GetReportinsInDirectory(GeneralReportsFolder);
        }

        private static List<string> GetReportinsInDirectory(string pPath)
        {
            // Throws if the folder is missing rather than returning an empty list.
            if (string.IsNullOrEmpty(pPath)) throw new ArgumentNullException("pPath");
            DirectoryInfo lDi = new DirectoryInfo(pPath);
            if (!lDi.Exists) throw new ArgumentException(string.Format("This Path [{0}] does not exists", pPath));

            List<string> lFileNames = new List<string>();
            foreach (FileInfo lFile in lDi.GetFiles("*.rpt"))
            {
                // Drops the extension, e.g. "Invoice.rpt" gives "Invoice".
                string lFileName = lFile.Name.Substring(0, lFile.Name.Length - lFile.Extension.Length);
                lFileNames.Add(lFileName);
            }
            return lFileNames;
        }

    }
}
