// A stand-in for the Crystal Reports runtime's report engine (CrystalDecisions.CrystalReports.Engine),
// written from this project's callers (Pages/CrystalReport.aspx.cs). It renders nothing: a report
// file is a plain text placeholder naming the parameters the report takes, one a line:
//     parameter: CaseCode
// (blank lines, lines starting with '#' and any other lines are ignored). The report's name is
// its file name without extension. Viewing, exporting and printing give the report's name and
// its parameter values as plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private string _fileName;
        private readonly ParameterFields _parameterFields = new ParameterFields();
        private readonly Database _database = new Database();
        private readonly ReportDefinition _reportDefinition = new ReportDefinition();
        private readonly PrintOptions _printOptions = new PrintOptions();
        private readonly ExportOptions _exportOptions = new ExportOptions();

        /// <summary>Reads the report file; throws FileNotFoundException when it is missing.</summary>
        public void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename)) throw new ArgumentNullException("filename");
            if (!File.Exists(filename)) throw new FileNotFoundException("Load report failed: the report file was not found.", filename);
            _parameterFields.Clear();
            foreach (string lLine in File.ReadAllLines(filename))
            {
                string lText = lLine.Trim();
                if (lText.StartsWith("parameter:", StringComparison.OrdinalIgnoreCase))
                {
                    string lName = lText.Substring("parameter:".Length).Trim();
                    if (lName.Length > 0 && _parameterFields[lName] == null)
                        _parameterFields.Add(new ParameterField(lName));
                }
            }
            _fileName = filename;
        }

        public Database Database { get { return _database; } }
        public ParameterFields ParameterFields { get { return _parameterFields; } }
        public ReportDefinition ReportDefinition { get { return _reportDefinition; } }
        public PrintOptions PrintOptions { get { return _printOptions; } }
        public ExportOptions ExportOptions { get { return _exportOptions; } }

        /// <summary>Sets a parameter's value; throws for a parameter the report does not have.</summary>
        public void SetParameterValue(string name, object val)
        {
            ParameterField lField = _parameterFields[name];
            if (lField == null)
                throw new ArgumentException("The report " + ReportName + " has no parameter named [" + name + "].", "name");
            lField.CurrentValue = val;
        }

        /// <summary>Unloads the report: it must be loaded again before it is shown.</summary>
        public void Close()
        {
            _fileName = null;
            _parameterFields.Clear();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Writes the report to the disk file its ExportOptions name.</summary>
        public void Export()
        {
            DiskFileDestinationOptions lDisk = _exportOptions.DestinationOptions as DiskFileDestinationOptions;
            if (_exportOptions.ExportDestinationType != ExportDestinationType.DiskFile || lDisk == null || string.IsNullOrEmpty(lDisk.DiskFileName))
                throw new InvalidOperationException("Export needs a DiskFile destination with a DiskFileName.");
            File.WriteAllText(lDisk.DiskFileName, ToText(), Encoding.UTF8);
        }

        /// <summary>There is no printer: the copies are written to a file in the temp folder named after the printer.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string lPrinter = string.IsNullOrEmpty(_printOptions.PrinterName) ? "DefaultPrinter" : _printOptions.PrinterName;
            foreach (char c in Path.GetInvalidFileNameChars()) lPrinter = lPrinter.Replace(c, '_');
            string lText = ToText();
            StringBuilder lOut = new StringBuilder();
            for (int i = 0; i < Math.Max(1, nCopies); i++) lOut.Append(lText);
            File.WriteAllText(Path.Combine(Path.GetTempPath(), lPrinter + ".txt"), lOut.ToString(), Encoding.UTF8);
        }

        /// <summary>The report's name: its file name without extension.</summary>
        internal string ReportName
        {
            get
            {
                if (_fileName == null) throw new InvalidOperationException("No report has been loaded.");
                return Path.GetFileNameWithoutExtension(_fileName.Replace('\\', Path.DirectorySeparatorChar));
            }
        }

        /// <summary>The report as plain text: its name, then one line per parameter.</summary>
        internal string ToText()
        {
            StringBuilder lText = new StringBuilder();
            lText.AppendLine("Report: " + ReportName);
            foreach (ParameterField lField in _parameterFields.Items)
                lText.AppendLine(lField.Name + " = " + Convert.ToString(lField.CurrentValue));
            return lText.ToString();
        }
    }

    public class Database
    {
        private readonly Tables _tables = new Tables();
        public Tables Tables { get { return _tables; } }
    }

    /// <summary>The report's database tables: a placeholder report has none.</summary>
    public class Tables : IEnumerable
    {
        private readonly List<Table> _items = new List<Table>();
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Table
    {
        private TableLogOnInfo _logOnInfo = new TableLogOnInfo();
        internal Table() { }
        public TableLogOnInfo LogOnInfo { get { return _logOnInfo; } }
        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            if (logonInfo == null) throw new ArgumentNullException("logonInfo");
            _logOnInfo = logonInfo;
        }
    }

    public class ReportDefinition
    {
        private readonly Sections _sections = new Sections();
        public Sections Sections { get { return _sections; } }
    }

    /// <summary>The report's sections: a placeholder report has none (so no subreports).</summary>
    public class Sections : IEnumerable
    {
        private readonly List<Section> _items = new List<Section>();
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Section
    {
        private readonly ReportObjects _reportObjects = new ReportObjects();
        internal Section() { }
        public ReportObjects ReportObjects { get { return _reportObjects; } }
    }

    public class ReportObjects : IEnumerable
    {
        private readonly List<ReportObject> _items = new List<ReportObject>();
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class ReportObject
    {
        private readonly ReportObjectKind _kind;
        internal ReportObject(ReportObjectKind pKind) { _kind = pKind; }
        public ReportObjectKind Kind { get { return _kind; } }
    }

    public class SubreportObject : ReportObject
    {
        private readonly string _subreportName;
        internal SubreportObject(string pName) : base(ReportObjectKind.SubreportObject) { _subreportName = pName; }
        public string SubreportName { get { return _subreportName; } }

        /// <summary>Opens this object's subreport (a report with no tables).</summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            if (!string.Equals(subreportName, _subreportName, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("No subreport named [" + subreportName + "].", "subreportName");
            return new ReportDocument();
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }
}
