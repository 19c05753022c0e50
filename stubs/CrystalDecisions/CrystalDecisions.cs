// Stand-in for SAP Crystal Reports for .NET (CrystalDecisions.*; not served by any registry). The code only builds
// parameter lists, sets parameter values, walks the viewer's controls and exports a report it is handed; no Crystal
// report exists in the project and the report engine is not rebuilt, so exporting says so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat }

    public abstract class ParameterValue { }

    public class ParameterDiscreteValue : ParameterValue { public object Value { get; set; } }

    public class ParameterValues : Collection<ParameterValue> { }

    public class ParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();
    }

    /// <summary>A list of ParameterField (the code casts it to ArrayList).</summary>
    public class ParameterFields : ArrayList { }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        // The parameter values set, by name (a discrete value is stored as its Value).
        private readonly Dictionary<string, object> parameterValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public void SetParameterValue(string name, object value)
        {
            parameterValues[name] = value is ParameterDiscreteValue discrete ? discrete.Value : value;
        }

        public void ExportToDisk(ExportFormatType format, string fileName)
        {
            throw new NotSupportedException("Crystal Reports is not available here: the report cannot be exported to " + fileName);
        }

        public void Close() { }
    }

    public class ReportClass : ReportDocument { }
}

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>The viewer's page area: its first control is the tab control whose first page is "Main Report".</summary>
    public class PageView : Control
    {
        public PageView()
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("Main Report"));
            Controls.Add(tabs);
        }
    }

    public class CrystalReportViewer : Control
    {
        public CrystalReportViewer() { Controls.Add(new PageView { Dock = DockStyle.Fill }); }
    }
}
