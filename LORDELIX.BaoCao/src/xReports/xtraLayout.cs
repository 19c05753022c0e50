using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LORDELIX.BaoCao.xReports
{
    /// <summary>Builds the controls of the plain reports xtraTHHangNgay and xtraBangkeNhap.</summary>
    internal static class xtraLayout
    {
        /// <summary>A label at (x, y) showing text, or the parameter p through format ("{0}" by default).</summary>
        public static XRLabel Label(Band band, float x, float y, float width, string text, Parameter p = null, string format = "", bool bold = false,
            TextAlignment align = TextAlignment.MiddleLeft)
        {
            XRLabel label = new XRLabel { Name = band.Name + band.Controls.Count, Text = text, LocationFloat = new DevExpress.Utils.PointFloat(x, y),
                SizeF = new SizeF(width, 20F), TextAlignment = align, Multiline = true };
            if (bold) label.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            if (p != null) label.DataBindings.Add(new XRBinding(p, "Text", format));
            band.Controls.Add(label);
            return label;
        }

        /// <summary>A one-row table at y: a cell per column, showing the field of that name (fields) or the caption.</summary>
        public static XRTable Row(Band band, float y, float width, string[] captions, float[] weights, string[] fields = null, string[] formats = null)
        {
            XRTable table = new XRTable { Name = band.Name + "Table", LocationFloat = new DevExpress.Utils.PointFloat(0F, y), SizeF = new SizeF(width, 22F),
                Borders = BorderSide.All };
            XRTableRow row = new XRTableRow();
            for (int i = 0; i < captions.Length; i++)
            {
                XRTableCell cell = new XRTableCell { Text = captions[i], Weight = weights[i], TextAlignment = fields == null ? TextAlignment.MiddleCenter
                    : (formats != null && formats[i] != "" ? TextAlignment.MiddleRight : TextAlignment.MiddleLeft) };
                if (fields != null) cell.DataBindings.Add(new XRBinding("Text", null, fields[i], formats == null ? "" : formats[i]));
                else cell.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
                row.Cells.Add(cell);
            }
            table.Rows.Add(row);
            band.Controls.Add(table);
            return table;
        }

        /// <summary>Hidden parameters of these names, added to the report.</summary>
        public static Parameter[] Parameters(XtraReport report, params string[] names)
        {
            Parameter[] ps = new Parameter[names.Length];
            for (int i = 0; i < names.Length; i++) ps[i] = new Parameter { Name = names[i], Visible = false };
            report.Parameters.AddRange(ps);
            return ps;
        }
    }
}
