using System.Collections;
using System.Data;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace InputUtilities
{
    /// <summary>
    /// The report preview: the caller names the values (setNew, setPara), then PrintPreview hands each one to
    /// the report's parameter of that name (names the report lacks are left out), gives it the data and shows
    /// its pages in the modal preview.
    /// </summary>
    public class xfrmReports
    {
        private readonly Hashtable para = new Hashtable();

        public void setNew()
        {
            para.Clear();
        }

        public void setPara(string name, object value)
        {
            para[name] = value;
        }

        public void PrintPreview(DataTable data, XtraReport report)
        {
            foreach (Parameter p in report.Parameters)
                if (para.ContainsKey(p.Name)) p.Value = para[p.Name];
            report.DataSource = data;
            report.CreateDocument();
            report.ShowPreviewDialog();
        }
    }
}
