using System.Collections.Generic;
using System.Data;
using DevExpress.XtraReports.UI;

namespace LORDELIX.BaoCao.xForms
{
    /// <summary>
    /// Prints the screens' reports: the values set with setPara go to the report's parameters of that name, the
    /// table becomes its data; PrintDefault prints at once, PrintPreview shows the preview first.
    /// </summary>
    public static class rpXtra
    {
        static readonly Dictionary<string, object> para = new Dictionary<string, object>();

        /// <summary>Forgets the values of the previous print.</summary>
        public static void setNew()
        {
            para.Clear();
        }

        public static void setPara(string name, object value)
        {
            para[name] = value;
        }

        static XtraReport fill(DataTable data, XtraReport report)
        {
            foreach (DevExpress.XtraReports.Parameters.Parameter p in report.Parameters)
                if (p.Name != null && para.ContainsKey(p.Name)) p.Value = para[p.Name];
            report.DataSource = data;
            return report;
        }

        public static void PrintDefault(DataTable data, XtraReport report)
        {
            fill(data, report).Print();
        }

        public static void PrintPreview(DataTable data, XtraReport report)
        {
            fill(data, report).ShowPreviewDialog();
        }
    }
}
