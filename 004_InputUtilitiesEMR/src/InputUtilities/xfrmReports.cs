using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace InputUtilities
{
    /// <summary>
    /// The report preview: the caller names the values (setNew, setPara), then PrintPreview hands each one to
    /// the report's parameter of that name (names the report lacks are left out), gives it the data and shows
    /// its pages modally.
    /// </summary>
    public class xfrmReports : DevExpress.XtraEditors.XtraForm
    {
        private readonly Hashtable para = new Hashtable();
        private readonly DevExpress.XtraPrinting.Preview.DocumentViewer viewer = new DevExpress.XtraPrinting.Preview.DocumentViewer();

        public xfrmReports()
        {
            Text = "Xem trước khi in";
            WindowState = FormWindowState.Maximized;
            viewer.Dock = DockStyle.Fill;
            Controls.Add(viewer);
        }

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
            viewer.DocumentSource = report;
            ShowDialog();
        }
    }
}
