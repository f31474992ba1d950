// A stand-in for the Crystal Reports runtime's shared types (CrystalDecisions.Shared), written
// from this project's callers (Pages/CrystalReport.aspx.cs). Only what they use.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        private ConnectionInfo _connectionInfo = new ConnectionInfo();
        public ConnectionInfo ConnectionInfo { get { return _connectionInfo; } set { _connectionInfo = value; } }
    }

    /// <summary>A report parameter and the value it has been given.</summary>
    public class ParameterField
    {
        internal ParameterField(string pName) { Name = pName; }
        internal string Name { get; private set; }
        internal object CurrentValue { get; set; }
    }

    /// <summary>The report's parameters; the indexer gives null for a name the report does not have.</summary>
    public class ParameterFields
    {
        private readonly List<ParameterField> _items = new List<ParameterField>();

        public ParameterField this[string name]
        {
            get { return _items.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        internal void Add(ParameterField pField) { _items.Add(pField); }
        internal void Clear() { _items.Clear(); }
        internal IEnumerable<ParameterField> Items { get { return _items; } }
    }

    public enum ReportObjectKind
    {
        SubreportObject
    }

    public enum ExportFormatType
    {
        NoFormat, PortableDocFormat, Excel, WordForWindows, RichText
    }

    public enum ExportDestinationType
    {
        NoDestination, DiskFile
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        public object DestinationOptions { get; set; }
    }
}
