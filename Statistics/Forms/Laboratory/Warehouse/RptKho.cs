using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// The print of a store form: the health department, hospital and department names, the title and period, then
    /// one table row per data row with the form's grid columns, and the name of the one who made it (the labels and
    /// table of the report forms' print, RptBaoCaoXN).
    /// </summary>
    internal class RptKho : XtraReport
    {
        public RptKho(string tenSYT, string tenBV, string tendv, string title, string subtitle, DataTable dt, IList<DataGridViewColumn> cols, string nguoiLap)
        {
            PaperKind = PaperKind.A4;
            Margins = new Margins(40, 40, 40, 40);
            float w = PageWidth - 80;
            float total = cols.Sum(c => c.Width);

            var header = new ReportHeaderBand { HeightF = 115 };
            header.Controls.Add(RptBaoCaoXN.Lbl(null, (tenSYT ?? "").ToUpper(), 0, 0, w / 2, 18, false, 9, TextAlignment.MiddleCenter));
            header.Controls.Add(RptBaoCaoXN.Lbl(null, (tenBV ?? "").ToUpper(), 0, 18, w / 2, 18, true, 9, TextAlignment.MiddleCenter));
            header.Controls.Add(RptBaoCaoXN.Lbl(null, tendv, 0, 36, w / 2, 18, false, 9, TextAlignment.MiddleCenter));
            header.Controls.Add(RptBaoCaoXN.Lbl(null, (title ?? "").ToUpper(), 0, 62, w, 25, true, 14, TextAlignment.MiddleCenter));
            header.Controls.Add(RptBaoCaoXN.Lbl(null, subtitle, 0, 88, w, 20, false, 10, TextAlignment.MiddleCenter));

            var pageHeader = new PageHeaderBand { HeightF = 30 };
            pageHeader.Controls.Add(RptBaoCaoXN.Table(cols, w, total, true));
            var detail = new DetailBand { HeightF = 20 };
            detail.Controls.Add(RptBaoCaoXN.Table(cols, w, total, false));

            var footer = new ReportFooterBand { HeightF = 90 };
            footer.Controls.Add(RptBaoCaoXN.Lbl(null, "Người lập", w * 2 / 3, 15, w / 3, 18, true, 10, TextAlignment.MiddleCenter));
            footer.Controls.Add(RptBaoCaoXN.Lbl(null, nguoiLap, w * 2 / 3, 65, w / 3, 18, false, 10, TextAlignment.MiddleCenter));

            Bands.AddRange(new Band[] { header, pageHeader, detail, footer });
            DataSource = dt;
        }
    }
}
