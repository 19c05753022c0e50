/*
 * LoadDanhSach groups the period's test rows into orders keyed by patient, visit, order time and
 * ordering doctor. A selection in that grid makes LoadChiTiet load the order's tests and its lock
 * state below. Each button reads the current order row and the ChiTiet table, writes through
 * ChiDinhCLSAdapter, PsCoBasAdapter or PsKhamXN, then reloads the list. The dath value carries a
 * test through the steps: 0 not begun, 2 sampled, 1 with a result; sampling, saving and locking
 * each pick rows by it. Both queries share the LoaiXN filter, so both must pass @tenmay.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.DataAdapter;
using Npgsql;
using Utilities.Classes;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>
    /// "Xét nghiệm": the laboratory worklist. The test orders of the last xn.homtruoc days up to the working
    /// day, of the test types this workstation works on (cauhinhloaixn), one row an order (patient, doctor,
    /// time); below, its tests. Taking the sample marks them (dath 2) and, with the analyser link
    /// (xn.layketqua 2 or 3), files the sample's order message for FrmDanhSachCobas; results are entered
    /// in the grid and saved, locked (approved) and unlocked through PsKhamXN; the result slip is 011's.
    /// </summary>
    public class FrmDanhSach : Form
    {
        private readonly DateTime ngayLV;
        /// <summary>
        /// Kept for the writes: the period, unit, room, workstation, user and account go into the
        /// PsKhamXN entity or the sampling calls, and mamay is the last fallback device in
        /// LoadChiTiet.
        /// </summary>
        private readonly string thangKT, namKT, madv, maphong, mamay, tenmay, manv, taikhoan, maBVBH;
        private readonly bool bMaMay;
        private readonly PsKhamXN objPsKhamXN;
        private DateTimePicker dtpTuNgay, dtpDenNgay;
        private Button btnTai, btnLayMau, btnLuu, btnKhoa, btnMoKhoa, btnIn;
        private Label lblKhoa;
        private DataGridView dgvDanhSach, dgvChiTiet;

        /// <summary>
        /// Only keeps the values the queries and writes need, then sets the default period; the
        /// list itself loads on Load.
        /// </summary>
        public FrmDanhSach(bool flag, DateTime ngayLV, string thangKT, string namKT, string madv, string tendv, string maphong, string tenphong, string mamay, string tenmay, string tenmayw, bool bMaMay, string manv, string hoten, string tenSYT, string tenBV, string diaChi, string dienThoai, string taikhoan, string module, string maBVBH, bool bLicense, bool flag2)
        {
            this.ngayLV = ngayLV;
            this.thangKT = thangKT;
            this.namKT = namKT;
            this.madv = madv;
            this.maphong = maphong;
            this.mamay = mamay;
            this.tenmay = tenmay;
            this.bMaMay = bMaMay;
            this.manv = manv;
            this.taikhoan = taikhoan;
            this.maBVBH = maBVBH;
            objPsKhamXN = new PsKhamXN(maBVBH);
            InitializeComponent();
            Text = "Xét nghiệm - " + tendv + " - " + tenphong;
            decimal homtruoc;
            // The "0" prefix makes an empty setting parse as 0. "3" becomes "03", so the period
            // starts three days before ngayLV. Anything that fails to parse, such as "-2" read as
            // "0-2", also gives 0, a period of the working day alone.
            decimal.TryParse("0" + ClsDangNhap.xnHomTruoc, out homtruoc);
            dtpTuNgay.Value = ngayLV.Date.AddDays(-(double)homtruoc);
            dtpDenNgay.Value = ngayLV.Date;
        }

        /// <summary>
        /// Lays out the order grid over the test grid, with the tool strip. After every binding of
        /// the test grid only ketqua and batthuong stay editable, so the other columns, which the
        /// saves send back, cannot be typed over.
        /// </summary>
        private void InitializeComponent()
        {
            dtpTuNgay = Lab.Date("dtpTuNgay", ngayLV);
            dtpDenNgay = Lab.Date("dtpDenNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            btnLayMau = Lab.Button("btnLayMau", "Lấy mẫu");
            btnLuu = Lab.Button("btnLuu", "Lưu kết quả");
            btnKhoa = Lab.Button("btnKhoa", "Duyệt (khóa)");
            btnMoKhoa = Lab.Button("btnMoKhoa", "Mở khóa");
            btnIn = Lab.Button("btnIn", "In kết quả");
            lblKhoa = new Label { Name = "lblKhoa" };
            dgvDanhSach = Lab.Grid("dgvDanhSach");
            dgvChiTiet = Lab.Grid("dgvChiTiet");
            dgvChiTiet.ReadOnly = false;
            Controls.Add(Lab.Split(dgvDanhSach, dgvChiTiet, 200));
            Controls.Add(Lab.Strip(Lab.Label("Từ ngày"), dtpTuNgay, Lab.Label("Đến ngày"), dtpDenNgay, btnTai, btnLayMau, btnLuu, btnKhoa, btnMoKhoa, btnIn, lblKhoa));
            btnTai.Click += (s, e) => LoadDanhSach();
            btnLayMau.Click += btnLayMau_Click;
            btnLuu.Click += btnLuu_Click;
            btnKhoa.Click += (s, e) => DatKhoa(1);
            btnMoKhoa.Click += (s, e) => DatKhoa(0);
            btnIn.Click += btnIn_Click;
            dgvDanhSach.SelectionChanged += (s, e) => LoadChiTiet();
            dgvChiTiet.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn c in dgvChiTiet.Columns)
                    c.ReadOnly = c.Name != "ketqua" && c.Name != "batthuong";
            };
            ClientSize = new System.Drawing.Size(1100, 650);
            Name = "FrmDanhSach";
            Load += (s, e) => LoadDanhSach();
        }

        /// <summary>The orders of the period, one row per patient, doctor and order time, with how many tests are sampled and done.</summary>
        public void LoadDanhSach()
        {
            try
            {
                // soxn counts each order's tests, dalaymau those sampled and daketqua those with
                // results. The four columns given to Lab.Bind are the ones LoadChiTiet reads back
                // from the selected row. BETWEEN compares whole dates, so both ends of the period
                // are included.
                Lab.Bind(dgvDanhSach, Lab.Query(
                    " SELECT ls.mabn, ls.makb, COALESCE(ls.maba,'') AS maba, (bn.holot || ' ' || bn.ten) AS hoten," +
                    "        CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh, ls.ngaykcb, COALESCE(ls.manv,'') AS manv," +
                    "        COALESCE(nv.holot || ' ' || nv.ten, '') AS bschidinh, COALESCE(ls.madt,'') AS madt, COUNT(*) AS soxn," +
                    "        SUM(CASE WHEN ls.dath = 2 THEN 1 ELSE 0 END) AS dalaymau, SUM(CASE WHEN ls.dath = 1 THEN 1 ELSE 0 END) AS daketqua" +
                    " FROM current.chidinhcls ls" +
                    "      JOIN current.dmcls cls ON ls.macls = cls.macls" +
                    "      LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn" +
                    "      LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" +
                    " WHERE ls.xoa = 0 AND " + LoaiXN + " AND ls.ngaykcb::date BETWEEN @tungay::date AND @denngay::date" +
                    " GROUP BY ls.mabn, ls.makb, ls.maba, bn.holot, bn.ten, bn.gioitinh, ls.ngaykcb, ls.manv, nv.holot, nv.ten, ls.madt" +
                    " ORDER BY ls.ngaykcb, bn.ten",
                    new NpgsqlParameter("tungay", dtpTuNgay.Value.Date), new NpgsqlParameter("denngay", dtpDenNgay.Value.Date),
                    new NpgsqlParameter("tenmay", tenmay)), "mabn", "makb", "ngaykcb", "manv");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách chỉ định xét nghiệm.", ex);
            }
        }

        /// <summary>The general tests (not biopsy, cytology, sputum, covid) of the types this workstation works on, all when it has none set.</summary>
        private const string LoaiXN = " cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') AND" +
            " (NOT EXISTS (SELECT 1 FROM current.cauhinhloaixn WHERE tenmay = @tenmay)" +
            "  OR cls.maloai IN (SELECT maloai FROM current.cauhinhloaixn WHERE tenmay = @tenmay)) ";

        /// <summary>The tests of the selected order with their results so far, in the columns PsKhamXN's Add and Update read.</summary>
        public void LoadChiTiet()
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            // Clearing the test grid makes ChiTiet null, which the buttons test before acting.
            if (dr == null) { dgvChiTiet.DataSource = null; return; }
            try
            {
                // Results come from psmotaxn by a LEFT JOIN, so a test without one still shows,
                // with ketqua '' and batthuong false. The device falls back from the result's, to
                // the test's own, to this workstation's mamay, and a missing sample time reads as
                // now. COALESCE(ls.manv,'') = @manv matches the '' the list shows for an order
                // with no doctor.
                DataTable dt = Lab.Query(
                    " SELECT ls.mabn, ls.makb, COALESCE(ls.maba,'') AS maba, ls.macls, cls.tencls, COALESCE(mota.ketqua,'') AS ketqua," +
                    "        (COALESCE(mota.batthuong,0) = 1) AS batthuong, cls.dvt, cls.min, cls.max, cls.trisobt, COALESCE(ls.dath,0) AS dath," +
                    "        cls.maloai, ls.ngaykcb, COALESCE(ls.manv,'') AS manv, COALESCE(ls.giolaymau, LOCALTIMESTAMP(0)) AS giolaymau," +
                    "        COALESCE(mota.lanthu,1) AS lanthu, COALESCE(mota.mamay, NULLIF(cls.mamay,''), @mamay) AS mamay," +
                    "        COALESCE(mota.phuongphapxn,'') AS phuongphapxn, COALESCE(ls.idcobas,'') AS soid, COALESCE(mota.nvthuchien,'') AS manv_kq," +
                    "        date_trunc('second', mota.ngayxn) AS ngaykq, COALESCE(mota.manv_thuchien,'') AS manv_nguoithuchien" +
                    " FROM current.chidinhcls ls" +
                    "      JOIN current.dmcls cls ON ls.macls = cls.macls" +
                    "      LEFT JOIN current.psmotaxn mota ON ls.mabn = mota.mabn AND ls.makb = mota.makb AND ls.macls = mota.macls AND ls.ngaykcb = mota.ngaykcb" +
                    " WHERE ls.xoa = 0 AND " + LoaiXN + " AND ls.mabn = @mabn AND ls.makb = @makb AND ls.ngaykcb = @ngaykcb AND COALESCE(ls.manv,'') = @manv" +
                    " ORDER BY cls.stt, cls.sttxn",
                    new NpgsqlParameter("mabn", dr["mabn"]), new NpgsqlParameter("makb", dr["makb"]), new NpgsqlParameter("ngaykcb", dr["ngaykcb"]),
                    new NpgsqlParameter("manv", dr["manv"]), new NpgsqlParameter("tenmay", tenmay), new NpgsqlParameter("mamay", mamay ?? ""));
                dgvChiTiet.DataSource = Lab.WithTrangThai(dt);
                // AcceptChanges marks the loaded rows Unchanged; btnLuu_Click picks edited done
                // tests by RowState Modified.
                dt.AcceptChanges();
                // The lock is read for the patient, visit and order time, not per test.
                bool khoa = objPsKhamXN.CheckKhoa(dr["mabn"].ToString(), dr["makb"].ToString(), (DateTime)dr["ngaykcb"]);
                lblKhoa.Text = khoa ? "Đã duyệt (khóa)" : "";
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc chi tiết xét nghiệm.", ex);
            }
        }

        /// <summary>
        /// Null while nothing is bound.
        /// </summary>
        private DataTable ChiTiet { get { return dgvChiTiet.DataSource as DataTable; } }

        /// <summary>
        /// Marks the order's tests not yet begun as sampled (dath 2) and their types' sample time; with the analyser
        /// link, files the order message (005 ClsCommon) of the sample as pscobas, not yet sent (dagui 0).
        /// </summary>
        private void btnLayMau_Click(object sender, EventArgs e)
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            if (dr == null || ChiTiet == null) return;
            // Only tests not yet begun are sampled, so pressing Lấy mẫu twice finds none and
            // warns.
            DataRow[] moi = ChiTiet.Select("dath = 0");
            if (moi.Length == 0)
            {
                MsgBoxAdv.Warning("Các xét nghiệm của chỉ định này đã lấy mẫu.");
                return;
            }
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            try
            {
                var objChiDinh = new ChiDinhCLSAdapter(maBVBH);
                foreach (DataRow r in moi)
                    objChiDinh.SetDaKham(mabn, makb, r["macls"].ToString(), ngaykcb, 2);
                // One sample time serves all the types taken in this press.
                DateTime giolaymau = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
                // Runs once per distinct test type: tests of types A, A and B give two calls. A
                // stored first-sample row keeps its values; without one the amounts are 0, the
                // note is empty and the quality is 1.
                foreach (string maloai in moi.Select(r => r["maloai"].ToString()).Distinct())
                {
                    DataTable mau = objChiDinh.GetLoaiMauBanDau(mabn, makb, maloai, ngaykcb);
                    DataRow m = mau.Rows.Count > 0 ? mau.Rows[0] : null;
                    objChiDinh.UpdateLoaiMauBanDau(mabn, makb, ngaykcb, maloai,
                        m == null ? 0 : Convert.ToDecimal(m["loaimaubandau_mautinhmach"]), m == null ? 0 : Convert.ToDecimal(m["loaimaubandau_nuoctieu"]),
                        m == null ? 0 : Convert.ToDecimal(m["loaimaubandau_khac"]), m == null ? "" : m["loaimaubandau_ghichu"].ToString(),
                        m == null ? 1 : Convert.ToDecimal(m["chatluongmau"]), giolaymau, 1, taikhoan, tenmay);
                }
                string layketqua = ClsDangNhap.xnLayKetQua.Trim();
                // The sample message is made only in the analyser modes 2 and 3, and only from the
                // tests just sampled.
                if (layketqua == "2" || layketqua == "3")
                    TaoMauCobas(dr, Lab.Table(moi, ChiTiet), layketqua);
                // Reloads the list so its counts show the new samples.
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy mẫu xét nghiệm.", ex);
            }
        }

        /// <summary>The sample's id (xn.soid: 1 the visit, otherwise the stay for an inpatient), its place in the day and its order message.</summary>
        private void TaoMauCobas(DataRow dr, DataTable tests, string layketqua)
        {
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), maba = dr["maba"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            // xn.soid "1", or an order with no stay (maba empty), uses the visit code makb;
            // otherwise the stay code maba is used.
            string soid = ClsDangNhap.xnSoID.Trim() == "1" || maba == "" ? makb : maba;
            var objCobas = new PsCoBasAdapter();
            // A sample already filed for this patient and id returns at once, so no second message
            // is made for it.
            if (objCobas.Exist(mabn, soid)) return;
            // The sample's number in the day is the count GetData returns for ngaykcb plus one:
            // with seven filed it gets 8.
            int stt = objCobas.GetData(ngaykcb).Rows.Count + 1;
            byte[] astm = new LORDELIX.PublicCLS.Classes.ClsCommon().CreateASTM_Byte(mabn, soid, ngaykcb, stt, tests, layketqua,
                dr["madt"].ToString(), madv, manv, maBVBH);
            // Filed with dagui 0, the value FrmDanhSachCobas's Gửi chỉđịnh selects.
            objCobas.Insert(mabn, makb, soid, ngaykcb, astm, stt, 0, tests);
        }

        /// <summary>Saves the results entered: the sampled tests' first results (PsKhamXN.Add), then changed ones (PsKhamXN.Update) while unlocked.</summary>
        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            if (dr == null || ChiTiet == null) return;
            // Commits the cell being edited, then the row, to the DataTable; without this a value
            // still in the editor would be missed by the Select below.
            dgvChiTiet.EndEdit();
            BindingContext[ChiTiet].EndCurrentEdit();
            // First results are sampled tests with a value; a sampled test left blank stays for
            // later.
            DataRow[] moi = ChiTiet.Select("dath = 2 AND ketqua <> ''");
            // Done tests count only when they were edited since LoadChiTiet.
            DataRow[] sua = ChiTiet.Select("dath = 1").Where(r => r.RowState == DataRowState.Modified).ToArray();
            if (moi.Length == 0 && sua.Length == 0)
            {
                MsgBoxAdv.Warning("Không có kết quả mới để lưu." + "\n" + "Xét nghiệm phải được lấy mẫu trước khi nhập kết quả.");
                return;
            }
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            // The lock is checked only for changes, so first results of sampled tests are saved
            // even when the order is locked.
            if (sua.Length > 0 && objPsKhamXN.CheckKhoa(mabn, makb, ngaykcb))
            {
                MsgBoxAdv.Warning("Kết quả đã duyệt (khóa)." + "\n" + "Vui lòng mở khóa trước khi sửa.");
                return;
            }
            try
            {
                DateTime ngayxn = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
                // Cuts the time to whole seconds, so 10:15:30.789 becomes 10:15:30, the same
                // precision LoadChiTiet's date_trunc gives ngaykq.
                ngayxn = ngayxn.AddTicks(-(ngayxn.Ticks % TimeSpan.TicksPerSecond));
                // The header the PsKhamXN calls read: Bschidinh is the order's doctor, while Manv
                // and the performer are this user.
                objPsKhamXN.pskhamxn = new LORDELIX.DALCLS.Entity.PsKhamXN
                {
                    Mabn = mabn, Makb = makb, Maba = dr["maba"].ToString(), Tenmay = tenmay, Taikhoan = taikhoan, Manv = manv,
                    Madv = madv, Maphong = maphong, Ngayxn = ngayxn, Ngaykcb = ngaykcb, Thangkt = thangKT, Namkt = namKT,
                    Bschidinh = dr["manv"].ToString(), Manv_nguoithuchien = manv
                };
                if (moi.Length > 0)
                    objPsKhamXN.Add(Lab.Table(moi, ChiTiet), dr["madt"].ToString(), moi[0]["soid"].ToString(), bMaMay);
                if (sua.Length > 0)
                    objPsKhamXN.Update(Lab.Table(sua, ChiTiet), ngayLV);
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu kết quả xét nghiệm.", ex);
            }
        }

        /// <summary>Locks (1, approved) or unlocks (0) the order's results for its performer.</summary>
        private void DatKhoa(int dakhoa)
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            if (dr == null || ChiTiet == null) return;
            // Any done test with a recorded performer serves: its manv_kq is the performer the
            // lock is set for.
            DataRow kq = ChiTiet.Select("dath = 1 AND manv_kq <> ''").FirstOrDefault();
            if (kq == null)
            {
                MsgBoxAdv.Warning("Chỉ định này chưa có kết quả.");
                return;
            }
            try
            {
                objPsKhamXN.UpdateDaKhoa(dr["mabn"].ToString(), dr["makb"].ToString(), kq["manv_kq"].ToString(), dr["manv"].ToString(),
                    (DateTime)dr["ngaykcb"], dakhoa, taikhoan, tenmay, dr["hoten"].ToString());
                // Reloading the tests refreshes the lock label.
                LoadChiTiet();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi duyệt kết quả xét nghiệm.", ex);
            }
        }

        private void btnIn_Click(object sender, EventArgs e)
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            if (dr == null) return;
            // The slip is found by the selected order's patient, visit and stay; the order time
            // and the period go along with it.
            var hoSo = new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), maba = dr["maba"].ToString() };
            LORDELIX.XML4750.HOSO.ShowKqXetNghiem(hoSo, (DateTime)dr["ngaykcb"], thangKT, namKT, this, taikhoan);
        }
    }
}
