/*
 * Lists the sputum orders of a date range and edits the three-sample result of the order that is
 * selected. Whenever the list's selection changes, the sample grid is rebuilt from that order's
 * saved result, or as three blank rows when there is none. On save, the edited grid is read back:
 * ticks become 1 or 0, and an empty receive date becomes a flag. Update is called when a result
 * already exists for the order's four keys and Add otherwise, and then the list is reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LORDELIX.BLLCLS;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>
    /// "Xét nghiệm đờm": the sputum (AFB) orders (maloai DOM) of the period and, for the one selected, its three
    /// samples (day received, aspect, negative, AFB count, 1+ 2+ 3+), saved as its result through DOM
    /// (Add the first time, Update after); the result is cancelled in "Hủy kết quả".
    /// </summary>
    public class FrmDanhSachDOM : Form
    {
        /// <summary>
        /// These values are passed unchanged into every save; manv goes in twice, once before and
        /// once after the accounting month and year.
        /// </summary>
        private readonly string thangKT, namKT, manv;
        /// <summary>
        /// One DOM object serves both the read in LoadMau and the write in btnLuu_Click.
        /// </summary>
        private readonly DOM objDOM = new DOM();
        private DateTimePicker dtpTuNgay, dtpDenNgay;
        private Button btnTai, btnLuu;
        private TextBox txtSoXetNghiem;
        private DataGridView dgvDanhSach, dgvMau;

        public FrmDanhSachDOM(DateTime ngayLV, string thangKT, string namKT, string madv, string maphong, string tenmay, string manv, string tenSYT, string tenBV, string taikhoan, string maBVBH, bool bLicense)
        {
            this.thangKT = thangKT;
            this.namKT = namKT;
            this.manv = manv;
            dtpTuNgay = Lab.Date("dtpTuNgay", ngayLV);
            dtpDenNgay = Lab.Date("dtpDenNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            btnLuu = Lab.Button("btnLuu", "Lưu kết quả");
            txtSoXetNghiem = new TextBox { Name = "txtSoXetNghiem", Width = 120 };
            dgvDanhSach = Lab.Grid("dgvDanhSach");
            dgvMau = Lab.Grid("dgvMau");
            // Only the sample grid is made editable, and below, only its sample-number column is
            // locked again.
            dgvMau.ReadOnly = false;
            // The lock is reapplied after every bind, because LoadMau assigns a new table on each
            // selection; the Contains check covers a bind that has no such column.
            dgvMau.DataBindingComplete += (s, e) => { if (dgvMau.Columns.Contains("mau")) dgvMau.Columns["mau"].ReadOnly = true; };
            var pMau = new Panel { Dock = DockStyle.Fill };
            pMau.Controls.Add(dgvMau);
            pMau.Controls.Add(Lab.Strip(Lab.Label("Số xét nghiệm"), txtSoXetNghiem));
            Controls.Add(Lab.Split(dgvDanhSach, pMau, 180));
            Controls.Add(Lab.Strip(Lab.Label("Từ ngày"), dtpTuNgay, Lab.Label("Đến ngày"), dtpDenNgay, btnTai, btnLuu));
            btnTai.Click += (s, e) => LoadDanhSach();
            btnLuu.Click += btnLuu_Click;
            // This keeps the sample grid in step with whichever order row is current.
            dgvDanhSach.SelectionChanged += (s, e) => LoadMau();
            ClientSize = new System.Drawing.Size(1000, 600);
            Name = "FrmDanhSachDOM";
            Text = "Xét nghiệm đờm";
            // On opening, both pickers hold ngayLV, so the first list covers that one day.
            Load += (s, e) => LoadDanhSach();
        }

        private void LoadDanhSach()
        {
            try
            {
                // Loads orders of type DOM in the chosen range, with a status column added;
                // LoadMau and btnLuu_Click later read mabn, makb, macls and ngaykcb back from the
                // current row.
                Lab.Bind(dgvDanhSach, Lab.WithTrangThai(Lab.ChiDinh("DOM", dtpTuNgay.Value, dtpDenNgay.Value)), "mabn", "makb", "macls", "ngaykcb");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách chỉ định xét nghiệm đờm.", ex);
            }
        }

        /// <summary>The three samples of the selected order, from its saved result (DOM.GetDaTH) or empty.</summary>
        private void LoadMau()
        {
            // This is null when no row is selected; three blank samples are still shown in that
            // case.
            DataRow dr = Lab.Current(dgvDanhSach);
            var dt = new DataTable();
            // The column types matter: bool columns show as check boxes and are read back as bool
            // by the co helper when saving, and ngaynhan is read back as a DateTime by ngay and
            // rong.
            dt.Columns.Add("mau", typeof(int));
            dt.Columns.Add("ngaynhan", typeof(DateTime));
            dt.Columns.Add("trangthai");
            dt.Columns.Add("am", typeof(bool));
            dt.Columns.Add("afb");
            dt.Columns.Add("mot_cong", typeof(bool));
            dt.Columns.Add("hai_cong", typeof(bool));
            dt.Columns.Add("ba_cong", typeof(bool));
            // This stays null when nothing is saved yet or the read failed, which gives blank
            // rows.
            DataRow kq = null;
            try
            {
                if (dr != null)
                {
                    // The saved result is one wide row whose columns are numbered per sample, such
                    // as ngaynhan1 to ngaynhan3 and am1 to am3.
                    DataTable daTH = objDOM.GetDaTH(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"]);
                    if (daTH.Rows.Count > 0) kq = daTH.Rows[0];
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc kết quả xét nghiệm đờm.", ex);
            }
            // Turns the wide row into three rows: for i = 2, the row takes ngaynhan2, trangthai2,
            // am2, afb2, mot_cong2, hai_cong2 and ba_cong2, and appending "" turns DBNull text
            // into an empty string.
            for (int i = 1; i <= 3; i++)
                dt.Rows.Add(i, kq == null ? DBNull.Value : kq["ngaynhan" + i], kq == null ? "" : kq["trangthai" + i] + "", Co(kq, "am" + i),
                    kq == null ? "" : kq["afb" + i] + "", Co(kq, "mot_cong" + i), Co(kq, "hai_cong" + i), Co(kq, "ba_cong" + i));
            txtSoXetNghiem.Text = kq == null ? "" : kq["soxetnghiem"] + "";
            dgvMau.DataSource = dt;
        }

        /// <summary>
        /// Gives true only for a stored value equal to 1; a null row, DBNull, 0 or any other number
        /// all give false.
        /// </summary>
        private static bool Co(DataRow r, string c)
        {
            return r != null && r[c] != DBNull.Value && Convert.ToDecimal(r[c]) == 1;
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            DataTable dt = dgvMau.DataSource as DataTable;
            // Nothing is saved when no order is selected or the sample grid has not been bound
            // yet.
            if (dr == null || dt == null) return;
            // Commits first the cell being edited and then the row's pending edit into the
            // DataTable; without both steps, the last value typed would be missing from dt below.
            dgvMau.EndEdit();
            BindingContext[dt].EndCurrentEdit();
            // Row index i runs from 0 to 2 and stands for samples 1 to 3.
            Func<int, string, object> v = (i, c) => dt.Rows[i][c];
            // An empty receive date is sent as today's date, and the rong(i) flag sent beside it
            // is true in exactly that case.
            Func<int, DateTime> ngay = i => v(i, "ngaynhan") as DateTime? ?? DateTime.Today;
            Func<int, bool> rong = i => v(i, "ngaynhan") == DBNull.Value;
            // A ticked box gives 1, while an unticked box or DBNull gives 0; this matches Co,
            // which reads only 1 as ticked.
            Func<int, string, decimal> co = (i, c) => v(i, c) is bool && (bool)v(i, c) ? 1 : 0;
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), macls = dr["macls"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            try
            {
                // One server timestamp fills both time arguments of the call.
                DateTime now = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
                // Whether a result exists for the four keys decides between Update and Add; Add
                // also takes the order's maba and noitru.
                if (objDOM.CheckExists(mabn, makb, macls, ngaykcb))
                    objDOM.Update(mabn, makb, macls, ngaykcb, txtSoXetNghiem.Text, ngay(0), rong(0), ngay(1), rong(1), ngay(2), rong(2),
                        v(0, "trangthai") + "", v(1, "trangthai") + "", v(2, "trangthai") + "", co(0, "am"), co(1, "am"), co(2, "am"),
                        v(0, "afb") + "", v(1, "afb") + "", v(2, "afb") + "", co(0, "mot_cong"), co(1, "mot_cong"), co(2, "mot_cong"),
                        co(0, "hai_cong"), co(1, "hai_cong"), co(2, "hai_cong"), co(0, "ba_cong"), co(1, "ba_cong"), co(2, "ba_cong"),
                        manv, thangKT, namKT, "", now, manv, now);
                else
                    objDOM.Add(mabn, makb, dr["maba"].ToString(), Convert.ToDecimal(dr["noitru"]), macls, ngaykcb, txtSoXetNghiem.Text, ngay(0), rong(0), ngay(1), rong(1), ngay(2), rong(2),
                        v(0, "trangthai") + "", v(1, "trangthai") + "", v(2, "trangthai") + "", co(0, "am"), co(1, "am"), co(2, "am"),
                        v(0, "afb") + "", v(1, "afb") + "", v(2, "afb") + "", co(0, "mot_cong"), co(1, "mot_cong"), co(2, "mot_cong"),
                        co(0, "hai_cong"), co(1, "hai_cong"), co(2, "hai_cong"), co(0, "ba_cong"), co(1, "ba_cong"), co(2, "ba_cong"),
                        manv, thangKT, namKT, "", now, manv, now);
                // The list is reloaded so that its status column reflects the save.
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu kết quả xét nghiệm đờm.", ex);
            }
        }
    }
}
