using DevExpress.XtraReports.UI;

namespace LORDELIX.BaoCao.xReports
{
    /// <summary>
    /// A part of the death certificate xtraCDTuVong: the rows of one table of its DataSet (NguyenNhan, BenhLy,
    /// NguyenNhanBN, SoSinh, KetLuan), with the columns of current.psnguyennhantv.
    /// </summary>
    public class xtraCDTuVongSub : XtraReport
    {
        public xtraCDTuVongSub(string table)
        {
            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 22F };
            XRTable xrTable = new XRTable { Name = "xrTable", SizeF = new System.Drawing.SizeF(727F, 22F), Borders = DevExpress.XtraPrinting.BorderSide.All };
            XRTableRow xrRow = new XRTableRow { Name = "xrRow" };
            foreach (string field in new[] { "noidung", "maicd", "tenicd", "thoigian", "tendvt" })
            {
                XRTableCell cell = new XRTableCell { Name = field, Weight = field == "noidung" || field == "tenicd" ? 3 : 1 };
                cell.DataBindings.Add(new XRBinding("Text", null, field));
                xrRow.Cells.Add(cell);
            }
            xrTable.Rows.Add(xrRow);
            detail.Controls.Add(xrTable);
            Bands.Add(detail);
            DataMember = table;
            Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
        }
    }
}
