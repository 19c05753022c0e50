using System;
using System.Windows.Forms;

namespace OTH.XForms.Common
{
    /// <summary>The PDF viewer of the OTH screens (LibraryApp's viewer), shown through an action run on the UI thread.</summary>
    public class XFrmPdfViewer : LibraryApp.FrmPdfViewer
    {
        public XFrmPdfViewer(byte[] pdf, string title = "") : base(pdf, title) { }

        /// <summary>Runs the action (which shows this viewer) on the thread of the program's open windows.</summary>
        public void SetInvokeAction(Action action)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired) main.Invoke(action);
            else action();
        }
    }

    /// <summary>Shows a report in the viewer.</summary>
    public static class callXtraViewer
    {
        public static void ShowDialog(DevExpress.XtraReports.UI.XtraReport report, Form parent)
        {
            byte[] pdf;
            using (var ms = new System.IO.MemoryStream())
            {
                report.ExportToPdf(ms);
                pdf = ms.ToArray();
            }
            using (var viewer = new XFrmPdfViewer(pdf, OTH.CtrlDev.ClsXtraRPT.XtraV2.TitleOf(report)))
            {
                if (parent != null && !parent.IsDisposed && parent.Visible) viewer.ShowDialog(parent);
                else viewer.ShowDialog();
            }
        }
    }
}

namespace OTH.XForms.HosPrinter
{
    /// <summary>What the print screens know of the session.</summary>
    public static class callForm
    {
        /// <summary>The signed-in HIS user (null while nobody is signed in).</summary>
        public static object login
        {
            get { return OTH.Adapter.CommonHis.LoginHis; }
        }
    }
}

namespace OTH.XForms
{
    /// <summary>The "please wait" window of long tasks.</summary>
    public static class XWait
    {
        static Form waitForm;

        /// <summary>Closes the wait window if one is open.</summary>
        public static void nowait()
        {
            if (waitForm != null && !waitForm.IsDisposed) waitForm.Close();
            waitForm = null;
        }
    }
}
