using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// What the laboratory's report forms share: the period (from day to day; by default the working month up to the
    /// working date), the choices a form adds (the patients' kind where its data member takes one: 0 outpatients,
    /// 1 inpatients, 2 all), the rows its data member gives in a grid, with a total row for the columns that add up,
    /// the rows behind the chosen one where a member gives them, and the print (RptBaoCaoXN) under the names of the
    /// health department, hospital and department. A form gives its columns and its data.
    /// </summary>
    public abstract class FrmBaoCaoXN : Form
    {
        protected readonly string thangKT, namKT, tenSYT, tenBV, tendv, maBVBH;
        protected readonly DateTime ngayLV;
        protected readonly bool bLicense;
        protected readonly DateTimePicker dtpTuNgay, dtpDenNgay;
        protected readonly DataGridView grdBaoCao;
        protected DataGridView grdChiTiet;
        protected ComboBox cboLoai;
        private readonly FlowLayoutPanel pnlLoc;
        private readonly Button btnXem;
        private readonly List<ComboBox> luaChon = new List<ComboBox>();
        private DataRow rowTong;

        protected FrmBaoCaoXN(string name, string text, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            this.thangKT = thangKT; this.namKT = namKT; this.ngayLV = ngayLV; this.tenSYT = tenSYT ?? ""; this.tenBV = tenBV ?? "";
            this.tendv = tendv ?? ""; this.maBVBH = maBVBH ?? ""; this.bLicense = bLicense;
            Name = name;
            Text = text;
            Size = new Size(1000, 600);

            grdBaoCao = Grid("grdBaoCao");
            Controls.Add(grdBaoCao);
            pnlLoc = new FlowLayoutPanel { Name = "pnlLoc", Dock = DockStyle.Top, Height = 34, WrapContents = false, Padding = new Padding(3) };
            Controls.Add(pnlLoc);

            // The working month (thangKT/namKT) from its first day to the working date, or to its last day when the
            // working date lies in another month.
            int thang, nam;
            DateTime tu = int.TryParse(thangKT, out thang) && int.TryParse(namKT, out nam) && thang >= 1 && thang <= 12 && nam > 1900
                ? new DateTime(nam, thang, 1) : new DateTime(ngayLV.Year, ngayLV.Month, 1);
            DateTime den = ngayLV.Year == tu.Year && ngayLV.Month == tu.Month ? ngayLV.Date : tu.AddMonths(1).AddDays(-1);
            dtpTuNgay = Ngay("dtpTuNgay", "Từ ngày", tu);
            dtpDenNgay = Ngay("dtpDenNgay", "Đến ngày", den);
            btnXem = Nut("btnXem", "Xem", delegate { Xem(); });
            Nut("btnIn", "In", delegate { In(); });
        }

        /// <summary>The period's first day, and its last day up to its last moment.</summary>
        protected DateTime TuNgay { get { return dtpTuNgay.Value.Date; } }
        protected DateTime DenNgay { get { return dtpDenNgay.Value.Date.AddDays(1).AddTicks(-10); } }
        /// <summary>The month and year of the period's first day, as the data members take them ("03", "2024").</summary>
        protected string ThangKT { get { return TuNgay.ToString("MM"); } }
        protected string NamKT { get { return TuNgay.ToString("yyyy"); } }
        /// <summary>The patients' kind chosen (0 outpatients, 1 inpatients, 2 all).</summary>
        protected int Loai { get { return cboLoai.SelectedIndex; } }

        /// <summary>Count columns from "field|caption": formatted and added up.</summary>
        protected static string[] So(params string[] cols)
        {
            return cols.Select(c => c + "|55|#,##0|+").ToArray();
        }

        /// <summary>The counts per patients' category (dmdoituong.bhyt 0..4, above 4) the count members give.</summary>
        protected static readonly string[] CotDoiTuong = So("thuphi|Thu phí", "bhyt|BHYT", "treem|Trẻ em", "mienphi|Miễn phí", "ksk|KSK", "ksk_hd|KSK HĐ", "khac|Khác");

        /// <summary>The counts per test type (dmloaicls.maloai; GU and KH together) the count members give.</summary>
        protected static readonly string[] CotLoaiXN = So("hh|HH", "sh|SH", "nt|NT", "ht|HT", "md|MD", "vs1|VS1", "kh|GU, KH");

        /// <summary>The rows of the period.</summary>
        protected abstract DataTable LayDuLieu();

        /// <summary>The grid's (and the print's) columns: "field|caption|width[|format[|+]]"; "+" adds the column up.</summary>
        protected abstract string[] Cot();

        /// <summary>The rows behind one row of the grid (for forms that called ChiTiet).</summary>
        protected virtual DataTable LayChiTiet(DataRow dr) { return null; }

        /// <summary>Lines printed under the department's name.</summary>
        protected virtual string[] ThongTin() { return new string[0]; }

        /// <summary>The patients' kind, starting at loai (2, all, when out of range).</summary>
        protected void ChonLoai(int loai)
        {
            cboLoai = Chon("cboLoai", "Đối tượng", "Ngoại trú", "Nội trú", "Tất cả");
            cboLoai.SelectedIndex = loai >= 0 && loai <= 2 ? loai : 2;
        }

        /// <summary>A choice in the bar, before the commands; its text goes on the print under the period.</summary>
        protected ComboBox Chon(string name, string label, params string[] items)
        {
            var cbo = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            cbo.Items.AddRange(items);
            cbo.SelectedIndex = 0;
            int i = pnlLoc.Controls.GetChildIndex(btnXem);
            var lbl = Nhan(label);
            pnlLoc.Controls.SetChildIndex(lbl, i);
            pnlLoc.Controls.Add(cbo);
            pnlLoc.Controls.SetChildIndex(cbo, i + 1);
            luaChon.Add(cbo);
            return cbo;
        }

        /// <summary>A second grid under the first, showing the rows behind the chosen row (LayChiTiet) with these columns.</summary>
        protected void ChiTiet(params string[] cols)
        {
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            Controls.Remove(grdBaoCao);
            split.Panel1.Controls.Add(grdBaoCao);
            grdChiTiet = Grid("grdChiTiet");
            grdChiTiet.Columns.AddRange(Cols(cols));
            split.Panel2.Controls.Add(grdChiTiet);
            Controls.Add(split);
            split.BringToFront();
            grdBaoCao.SelectionChanged += delegate
            {
                DataRow dr = grdBaoCao.CurrentRow == null ? null : (grdBaoCao.CurrentRow.DataBoundItem as DataRowView)?.Row;
                try
                {
                    grdChiTiet.DataSource = dr == null || dr == rowTong ? null : LayChiTiet(dr);
                }
                catch (Exception ex)
                {
                    MsgBoxAdv.Error("Lỗi lấy dữ liệu chi tiết!", ex);
                }
            };
        }

        /// <summary>Reads the period's rows into the grid, with the total row when a column adds up.</summary>
        private void Xem()
        {
            DataTable dt;
            try
            {
                dt = LayDuLieu();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy dữ liệu báo cáo!", ex);
                return;
            }
            string[] cols = Cot();
            rowTong = null;
            string[] tong = cols.Select(c => c.Split('|')).Where(p => p.Length > 4 && p[4] == "+" && dt.Columns.Contains(p[0])).Select(p => p[0]).ToArray();
            // "Tổng cộng" goes in the first text column wide enough for it, else the first text column.
            var chu = cols.Select(c => c.Split('|')).Where(p => dt.Columns.Contains(p[0]) && dt.Columns[p[0]].DataType == typeof(string)).ToList();
            string nhan = (chu.FirstOrDefault(p => int.Parse(p[2]) >= 100) ?? chu.FirstOrDefault())?[0];
            if (tong.Length > 0 && dt.Rows.Count > 0 && nhan != null)
            {
                rowTong = dt.NewRow();
                rowTong[nhan] = "Tổng cộng";
                foreach (string c in tong)
                    rowTong[c] = dt.Rows.Cast<DataRow>().Where(r => r[c] != DBNull.Value).Sum(r => Convert.ToDecimal(r[c], CultureInfo.InvariantCulture));
                dt.Rows.Add(rowTong);
            }
            grdBaoCao.DataSource = null;
            grdBaoCao.Columns.Clear();
            grdBaoCao.Columns.AddRange(Cols(cols));
            grdBaoCao.DataSource = dt;
        }

        /// <summary>The print of the grid's rows and columns.</summary>
        public RptBaoCaoXN BaoCao()
        {
            string thoiGian = "Từ ngày " + TuNgay.ToString("dd/MM/yyyy") + " đến ngày " + DenNgay.ToString("dd/MM/yyyy")
                + string.Concat(luaChon.Select(c => " - " + c.Text));
            return new RptBaoCaoXN(tenSYT, tenBV, tendv, ThongTin(), Text, thoiGian, ngayLV, grdBaoCao.DataSource as DataTable,
                grdBaoCao.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList()) { Name = "Rpt" + Name.Substring(3) };
        }

        private void In()
        {
            DataTable dt = grdBaoCao.DataSource as DataTable;
            if (dt == null || dt.Rows.Count == 0)
            {
                MsgBoxAdv.Warning("Không có dữ liệu để in!");
                return;
            }
            BaoCao().ShowPreviewDialog();
        }

        private static DataGridView Grid(string name)
        {
            return new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24,
                BackgroundColor = SystemColors.Window
            };
        }

        private static DataGridViewColumn[] Cols(string[] cols)
        {
            return cols.Select(c =>
            {
                string[] p = c.Split('|');
                var col = new DataGridViewTextBoxColumn { Name = p[0], DataPropertyName = p[0], HeaderText = p[1], Width = int.Parse(p[2]) };
                if (p.Length > 3 && p[3] != "")
                {
                    col.DefaultCellStyle.Format = p[3];
                    if (p[3].StartsWith("#") || p[3].StartsWith("0"))
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                return (DataGridViewColumn)col;
            }).ToArray();
        }

        private Label Nhan(string text)
        {
            var l = new Label { Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            pnlLoc.Controls.Add(l);
            return l;
        }

        private DateTimePicker Ngay(string name, string label, DateTime value)
        {
            Nhan(label);
            var d = new DateTimePicker { Name = name, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy", Width = 100, Value = value };
            pnlLoc.Controls.Add(d);
            return d;
        }

        private Button Nut(string name, string text, EventHandler click)
        {
            var b = new Button { Name = name, Text = text, AutoSize = true };
            b.Click += click;
            pnlLoc.Controls.Add(b);
            return b;
        }
    }
}
