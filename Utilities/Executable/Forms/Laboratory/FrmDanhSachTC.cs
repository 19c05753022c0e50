/*
 * Lists the cervical cytology orders of a date range in a grid and shows, in two tabs, the saved
 * record of the order selected: the request fields and the reading. Each selection change calls
 * LoadTeBao, which reads the record into teBao and fills the tabs from it. The receive, result,
 * cancel and print handlers all take the order's key (mabn, makb, macls, ngaykcb) from the
 * selected row. Receiving and saving a result depend on teBao: its presence picks Insert or
 * Update, and its absence blocks a result. After each successful write the list is reloaded and
 * Lab.Bind reselects the same order.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>
    /// "Tế bào tử cung": the cervical cytology orders (maloai TC) of the period. For the one selected, the
    /// specimen received with its clinical data (TeBaoTuCungAdapter.Insert/Update, the order then reads
    /// "received"), the reading (sample adequacy and the findings ticked: Update2), its cancel, and the request
    /// and result sheets of 011. What is saved is shown as GetTeBao reads it (the name masked without a licence).
    /// </summary>
    public class FrmDanhSachTC : Form
    {
        /// <summary>
        /// The 25 finding columns in a fixed order: 2 descriptions, 6 infection changes, 5 reactive
        /// changes and 12 abnormalities. Item i of clbKetQua and k[i] in btnLuuKetQua_Click both
        /// stand for ketQuaCot[i], so the order must match Update2's parameters, and any added
        /// column shifts every index after it.
        /// </summary>
        private static readonly string[] ketQuaCot =
            new[] { "motachandoan1", "motachandoan2" }
            .Concat(Enumerable.Range(1, 6).Select(i => "biendoitebao_nhiemtrung" + i))
            .Concat(Enumerable.Range(1, 5).Select(i => "biendoitebao_phanungtudo" + i))
            .Concat(Enumerable.Range(1, 12).Select(i => "batthuong" + i)).ToArray();
        /// <summary>
        /// thangKT and namKT go to Insert and to printing, tenmay and taikhoan to the cancel, and
        /// manv to the saved reading.
        /// </summary>
        private readonly string thangKT, namKT, tenmay, manv, taikhoan;
        private readonly bool bLicense;
        private readonly TeBaoTuCungAdapter objTeBao = new TeBaoTuCungAdapter();
        /// <summary>
        /// The request tab's text boxes, keyed by column name. Lab.Fields creates them, Lab.Fill
        /// fills them from teBao, and btnLuuYeuCau_Click reads them by the same keys.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, TextBox> yeuCau = new System.Collections.Generic.Dictionary<string, TextBox>();
        /// <summary>
        /// The record GetTeBao returned for the selected order. It is null when no order is
        /// selected, when nothing is saved yet or when the read failed. Null makes the request save
        /// Insert, and it blocks saving or cancelling a result.
        /// </summary>
        private DataRow teBao;
        private DateTimePicker dtpTuNgay, dtpDenNgay;
        private Button btnTai, btnLuuYeuCau, btnLuuKetQua, btnHuy, btnInPhieu, btnInKetQua;
        private CheckBox chkAmDao, chkCoNgoai, chkCoTrong;
        private ComboBox cboThai, cboNoiTiet, cboDanhGia;
        private TextBox txtDanhGiaDo;
        private CheckedListBox clbKetQua;
        private Label lblBenhNhan;
        private DataGridView dgvDanhSach;

        public FrmDanhSachTC(DateTime ngayLV, string thangKT, string namKT, string madv, string tendv, string maphong, string tenmay, string manv, string tenSYT, string tenBV, string diaChi, string dienThoai, string taikhoan, string maBVBH, bool bLicense)
        {
            this.thangKT = thangKT;
            this.namKT = namKT;
            this.tenmay = tenmay;
            this.manv = manv;
            this.taikhoan = taikhoan;
            this.bLicense = bLicense;
            // Both pickers start on the working date, so the first list covers that day only.
            dtpTuNgay = Lab.Date("dtpTuNgay", ngayLV);
            dtpDenNgay = Lab.Date("dtpDenNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            btnLuuYeuCau = Lab.Button("btnLuuYeuCau", "Nhận bệnh phẩm");
            btnLuuKetQua = Lab.Button("btnLuuKetQua", "Lưu kết quả");
            btnHuy = Lab.Button("btnHuy", "Hủy kết quả");
            btnInPhieu = Lab.Button("btnInPhieu", "In phiếu yêu cầu");
            btnInKetQua = Lab.Button("btnInKetQua", "In kết quả");
            lblBenhNhan = new Label { Name = "lblBenhNhan" };
            dgvDanhSach = Lab.Grid("dgvDanhSach");
            chkAmDao = new CheckBox { Name = "chkAmDao", Text = "Âm đạo", AutoSize = true };
            chkCoNgoai = new CheckBox { Name = "chkCoNgoai", Text = "Cổ ngoài", AutoSize = true };
            chkCoTrong = new CheckBox { Name = "chkCoTrong", Text = "Cổ trong", AutoSize = true };
            // In these combos the item index is the stored code, and the request save passes
            // SelectedIndex unchanged.
            cboThai = Combo("cboThai", "Không", "Có", "Không rõ");
            cboNoiTiet = Combo("cboNoiTiet", "Không", "Có");
            // Index 0, the empty item, means no adequacy chosen; indexes 1 to 3 are saved as
            // danhgiaphet.
            cboDanhGia = Combo("cboDanhGia", "", "Đạt yêu cầu", "Đạt nhưng hạn chế", "Không đạt yêu cầu");
            txtDanhGiaDo = new TextBox { Name = "txtDanhGiaDo", Width = 300 };
            clbKetQua = new CheckedListBox { Name = "clbKetQua", Dock = DockStyle.Fill, MultiColumn = true, ColumnWidth = 250, CheckOnClick = true };
            // Items are added in ketQuaCot order, so an item's index equals its column's index.
            clbKetQua.Items.AddRange(ketQuaCot.Select(Ten).ToArray());
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("Phiếu yêu cầu") { Name = "tpYeuCau" });
            tabs.TabPages.Add(new TabPage("Kết quả") { Name = "tpKetQua" });
            tabs.TabPages[0].Controls.Add(Lab.Fields(yeuCau, "sotebao", "Số tế bào", "para", "PARA", "maicd_tc", "ICD chẩn đoán lâm sàng", "maicd_gp", "ICD giải phẫu bệnh"));
            tabs.TabPages[0].Controls.Add(Lab.Strip(Lab.Label("Vị trí"), chkAmDao, chkCoNgoai, chkCoTrong, Lab.Label("Có thai"), cboThai, Lab.Label("Điều trị nội tiết tố"), cboNoiTiet));
            tabs.TabPages[1].Controls.Add(clbKetQua);
            tabs.TabPages[1].Controls.Add(Lab.Strip(Lab.Label("Đánh giá phết"), cboDanhGia, Lab.Label("Lý do"), txtDanhGiaDo));
            // The fill part is added first and the strips after it; the last strip added docks
            // topmost, and the split fills what is left.
            Controls.Add(Lab.Split(dgvDanhSach, tabs, 160));
            Controls.Add(Lab.Strip(lblBenhNhan));
            Controls.Add(Lab.Strip(Lab.Label("Từ ngày"), dtpTuNgay, Lab.Label("Đến ngày"), dtpDenNgay, btnTai, btnLuuYeuCau, btnLuuKetQua, btnHuy, btnInPhieu, btnInKetQua));
            btnTai.Click += (s, e) => LoadDanhSach();
            btnLuuYeuCau.Click += btnLuuYeuCau_Click;
            btnLuuKetQua.Click += btnLuuKetQua_Click;
            btnHuy.Click += btnHuy_Click;
            btnInPhieu.Click += (s, e) => In(false);
            btnInKetQua.Click += (s, e) => In(true);
            // Every selection change, including one caused by a rebind, rereads the record from
            // the database.
            dgvDanhSach.SelectionChanged += (s, e) => LoadTeBao();
            ClientSize = new System.Drawing.Size(1100, 650);
            Name = "FrmDanhSachTC";
            Text = "Tế bào tử cung - " + tendv;
            Load += (s, e) => LoadDanhSach();
        }

        /// <summary>A finding's caption from its column: motachandoan2 "Mô tả chẩn đoán 2", batthuong7 "Bất thường 7" ...</summary>
        private static object Ten(string cot)
        {
            // The digits of the column name become the caption's number, for example
            // "biendoitebao_phanungtudo4" gives "Biến đổi TB - phản ứng 4". Any name matching none
            // of the three tests is captioned "Bất thường".
            string so = new string(cot.Where(char.IsDigit).ToArray());
            return (cot.StartsWith("motachandoan") ? "Mô tả chẩn đoán " : cot.Contains("nhiemtrung") ? "Biến đổi TB - nhiễm trùng "
                : cot.Contains("phanungtudo") ? "Biến đổi TB - phản ứng " : "Bất thường ") + so;
        }

        private static ComboBox Combo(string name, params string[] items)
        {
            // DropDownList plus selecting item 0 keeps SelectedIndex from ever being -1 before it
            // is saved as a code.
            var c = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
            c.Items.AddRange(items);
            c.SelectedIndex = 0;
            return c;
        }

        private void LoadDanhSach()
        {
            try
            {
                // The keys passed let Bind reselect the same order after a reload. Without them
                // the selection would fall back to the grid's default row.
                Lab.Bind(dgvDanhSach, Lab.WithTrangThai(Lab.ChiDinh("TC", dtpTuNgay.Value, dtpDenNgay.Value)), "mabn", "makb", "macls", "ngaykcb");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách chỉ định tế bào tử cung.", ex);
            }
        }

        private DataRow ChiDinh { get { return Lab.Current(dgvDanhSach); } }

        /// <summary>
        /// A missing row or a DBNull value reads as 0, so an order with no record shows every box
        /// unticked and every combo on its first item.
        /// </summary>
        private static int So(DataRow r, string c)
        {
            return r == null || r[c] == DBNull.Value ? 0 : Convert.ToInt32(r[c]);
        }

        /// <summary>The specimen and reading saved for the selected order (GetTeBao).</summary>
        private void LoadTeBao()
        {
            DataRow dr = ChiDinh;
            // teBao is cleared before the read, so the tabs never keep the previous order's
            // record.
            teBao = null;
            try
            {
                if (dr != null)
                {
                    DataTable dt = objTeBao.GetTeBao(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"], bLicense);
                    // Only the first row returned is used.
                    if (dt.Rows.Count > 0) teBao = dt.Rows[0];
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc thông tin tế bào tử cung.", ex);
            }
            // With a record the label shows name, age and address; with only an order, just the
            // order's name; with no selection it is empty.
            lblBenhNhan.Text = teBao != null ? teBao["hoten"] + " - " + teBao["tuoi"] + " - " + teBao["diachi"] : dr != null ? dr["hoten"] + "" : "";
            Lab.Fill(yeuCau, teBao);
            // vitri decodes as ViTri encodes it, for example 5 ticks Âm đạo and Cổ trong; 0, or
            // any code outside 1 to 7, ticks none.
            int vitri = So(teBao, "vitri");
            chkAmDao.Checked = new[] { 1, 4, 5, 7 }.Contains(vitri);
            chkCoNgoai.Checked = new[] { 2, 4, 6, 7 }.Contains(vitri);
            chkCoTrong.Checked = new[] { 3, 5, 6, 7 }.Contains(vitri);
            // Stored codes above a combo's last index are capped, so a thai of 4 shows "Không rõ".
            cboThai.SelectedIndex = Math.Min(So(teBao, "thai"), 2);
            cboNoiTiet.SelectedIndex = Math.Min(So(teBao, "dieutrinoitietto"), 1);
            cboDanhGia.SelectedIndex = Math.Min(So(teBao, "danhgiaphet"), 3);
            txtDanhGiaDo.Text = teBao == null ? "" : teBao["danhgiaphetdo"] + "";
            // Only a stored 1 ticks a finding; 0, null or any other value leaves it unticked.
            for (int i = 0; i < ketQuaCot.Length; i++)
                clbKetQua.SetItemChecked(i, So(teBao, ketQuaCot[i]) == 1);
        }

        /// <summary>The sites ticked as vitri: one site 1-3, two 4 (1,2) 5 (1,3) 6 (2,3), all three 7.</summary>
        private int ViTri()
        {
            bool a = chkAmDao.Checked, n = chkCoNgoai.Checked, t = chkCoTrong.Checked;
            // The larger combinations are tested first, for example Âm đạo with Cổ trong gives 5,
            // and nothing ticked gives 0.
            return a && n && t ? 7 : n && t ? 6 : a && t ? 5 : a && n ? 4 : t ? 3 : n ? 2 : a ? 1 : 0;
        }

        private void btnLuuYeuCau_Click(object sender, EventArgs e)
        {
            DataRow dr = ChiDinh;
            if (dr == null) return;
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), macls = dr["macls"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            try
            {
                // Without a record the specimen is inserted from the request tab. With a record,
                // maicd1 to maicd3 and the ngaygoi and ngaynhan flags and dates are carried over
                // from teBao. For a null date, ngaykcb is passed with a false flag.
                if (teBao == null)
                    objTeBao.Insert(mabn, makb, dr["maba"].ToString(), Convert.ToDecimal(dr["noitru"]), macls, ngaykcb, yeuCau["sotebao"].Text, yeuCau["para"].Text,
                        ViTri(), false, ngaykcb, cboThai.SelectedIndex, cboNoiTiet.SelectedIndex, yeuCau["maicd_tc"].Text, yeuCau["maicd_gp"].Text, "", "", "",
                        false, ngaykcb, true, LibraryApp.ClsOtherMethods.GetDateTimeSystem(), dr["manv"].ToString(), thangKT, namKT);
                else
                    objTeBao.Update(mabn, makb, macls, ngaykcb, yeuCau["sotebao"].Text, yeuCau["para"].Text, ViTri(), false, ngaykcb, cboThai.SelectedIndex,
                        cboNoiTiet.SelectedIndex, yeuCau["maicd_tc"].Text, yeuCau["maicd_gp"].Text, teBao["maicd1"] + "", teBao["maicd2"] + "", teBao["maicd3"] + "",
                        teBao["ngaygoi"] != DBNull.Value, teBao["ngaygoi"] as DateTime? ?? ngaykcb,
                        teBao["ngaynhan"] != DBNull.Value, teBao["ngaynhan"] as DateTime? ?? ngaykcb);
                // The reload reselects the order, so the tabs are refilled from what was stored.
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu phiếu yêu cầu tế bào tử cung.", ex);
            }
        }

        private void btnLuuKetQua_Click(object sender, EventArgs e)
        {
            DataRow dr = ChiDinh;
            if (dr == null) return;
            // A reading can only be saved once a specimen record exists.
            if (teBao == null)
            {
                MsgBoxAdv.Warning("Chưa nhận bệnh phẩm của chỉ định này.");
                return;
            }
            // One 1 or 0 per item, in ketQuaCot order, giving the 25 values k[0] to k[24].
            decimal[] k = ketQuaCot.Select((c, i) => clbKetQua.GetItemChecked(i) ? 1m : 0m).ToArray();
            try
            {
                objTeBao.Update2(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"], cboDanhGia.SelectedIndex, txtDanhGiaDo.Text,
                    k[0], k[1], k[2], k[3], k[4], k[5], k[6], k[7], k[8], k[9], k[10], k[11], k[12],
                    k[13], k[14], k[15], k[16], k[17], k[18], k[19], k[20], k[21], k[22], k[23], k[24], manv, "", manv);
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu kết quả tế bào tử cung.", ex);
            }
        }

        private void btnHuy_Click(object sender, EventArgs e)
        {
            DataRow dr = ChiDinh;
            // A null ngayth means there is no result to cancel. The check also guards the cast of
            // ngayth below.
            if (dr == null || teBao == null || teBao["ngayth"] == DBNull.Value)
            {
                MsgBoxAdv.Warning("Chỉ định này chưa có kết quả.");
                return;
            }
            // Nothing is cancelled unless the user confirms with the patient's name shown.
            if (!MsgBoxAdv.Confirm("Hủy kết quả tế bào tử cung của bệnh nhân " + dr["hoten"] + "?")) return;
            try
            {
                objTeBao.HuyKetQua(dr["mabn"].ToString(), dr["makb"].ToString(), dr["hoten"].ToString(), dr["macls"].ToString(), dr["tencls"].ToString(),
                    (DateTime)dr["ngaykcb"], (DateTime)teBao["ngayth"], taikhoan, tenmay);
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi hủy kết quả tế bào tử cung.", ex);
            }
        }

        /// <summary>
        /// false prints the request sheet and true prints the result sheet, both from the same
        /// data.
        /// </summary>
        private void In(bool ketqua)
        {
            DataRow dr = ChiDinh;
            if (dr == null) return;
            try
            {
                // Rows[0] throws when GetThongTin returns no row, and the catch below reports it.
                DataRow tt = objTeBao.GetThongTin(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"]).Rows[0];
                LORDELIX.XML4750.HOSO.ShowKqXetNghiemTeBaoTuCung(FrmDanhSachST.XetNghiem(dr, tt, null), thangKT, namKT, this, taikhoan, ketqua);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi in phiếu tế bào tử cung.", ex);
            }
        }
    }
}
