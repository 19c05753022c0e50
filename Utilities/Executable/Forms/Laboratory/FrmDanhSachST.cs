/*
 * Handles biopsy orders of a date range in two steps per order: a request sheet, then the
 * pathology result, both kept in one record fetched by the order's four keys. Selecting an order
 * fills both the request boxes and the result boxes from that record. Whether the record exists
 * decides if saving the request adds or updates it. The record is also required before the result
 * can be saved or either sheet printed, and cancelling additionally needs a read date. XetNghiem
 * builds the print model from the order row, the patient row and the record, and it is internal
 * static.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LORDELIX.BLLCLS;
using OTH.Entity.HosLabor;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>
    /// "Sinh thiết": the biopsy orders (maloai ST) of the period. For the one selected, the request (the
    /// specimen, the clinical data: ChanDoanGiaiPhau.Add/Update, the order then reads "received") and the
    /// result (the pathologist's findings and diagnosis, picked from the catalogue or written:
    /// ChanDoanGiaiPhau.UpdateSinhThiet) are saved, the result cancelled, and both sheets printed by 011.
    /// </summary>
    public class FrmDanhSachST : Form
    {
        /// <summary>
        /// These values go unchanged into the saves, the cancellation and the printing.
        /// </summary>
        private readonly string thangKT, namKT, madv, tenmay, manv, taikhoan;
        private readonly ChanDoanGiaiPhau objChanDoanGiaiPhau;
        /// <summary>
        /// Text boxes are keyed by column name as given to Lab.Fields; the same keys fill them from
        /// sinhThiet and read them back when saving.
        /// </summary>
        private readonly Dictionary<string, TextBox> yeuCau = new Dictionary<string, TextBox>(), ketQua = new Dictionary<string, TextBox>();
        /// <summary>
        /// Holds the saved record of the selected order, or null when there is none or the read
        /// failed. Only LoadSinhThiet sets it, and it gates saving the result, cancelling and
        /// printing.
        /// </summary>
        private DataRow sinhThiet;
        private DateTimePicker dtpTuNgay, dtpDenNgay;
        private Button btnTai, btnLuuYeuCau, btnLuuKetQua, btnHuy, btnInPhieu, btnInKetQua;
        private ComboBox cboChanDoan;
        private DataGridView dgvDanhSach;

        public FrmDanhSachST(DateTime ngayLV, string thangKT, string namKT, string madv, string tendv, string maphong, string tenmay, string manv, string tenSYT, string tenBV, string dienThoai, string taikhoan, string maBVBH, string maBVBH_Ekip, bool bLicense)
        {
            this.thangKT = thangKT;
            this.namKT = namKT;
            this.madv = madv;
            this.tenmay = tenmay;
            this.manv = manv;
            this.taikhoan = taikhoan;
            // The data object is built with the maBVBH code passed to the form.
            objChanDoanGiaiPhau = new ChanDoanGiaiPhau(maBVBH);
            dtpTuNgay = Lab.Date("dtpTuNgay", ngayLV);
            dtpDenNgay = Lab.Date("dtpDenNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            btnLuuYeuCau = Lab.Button("btnLuuYeuCau", "Lưu phiếu yêu cầu");
            btnLuuKetQua = Lab.Button("btnLuuKetQua", "Lưu kết quả");
            btnHuy = Lab.Button("btnHuy", "Hủy kết quả");
            btnInPhieu = Lab.Button("btnInPhieu", "In phiếu yêu cầu");
            btnInKetQua = Lab.Button("btnInKetQua", "In kết quả");
            dgvDanhSach = Lab.Grid("dgvDanhSach");
            var pYeuCau = Lab.Fields(yeuCau, "duoclaytu", "Bệnh phẩm lấy từ", "dungdichcodinh", "Dung dịch cố định", "tomtat", "Tóm tắt bệnh sử",
                "quatrinhdieutri", "Quá trình điều trị", "nhanxetdaithelaysinhthiet", "Nhận xét đại thể khi lấy", "ketqualantruoc", "Kết quả lần trước",
                "chandoanlamsang", "Chẩn đoán lâm sàng");
            var pKetQua = Lab.Fields(ketQua, "nhanxetdaithe", "Nhận xét đại thể", "nhanxetvithe", "Nhận xét vi thể", "chandoangiaiphaubenh", "Chẩn đoán giải phẫu bệnh",
                "ketqua", "Kết quả", "somanh", "Số mảnh", "phuongphapnhuom", "Phương pháp nhuộm", "soluutru", "Số lưu trữ", "yeucau", "Đề nghị");
            cboChanDoan = new ComboBox { Name = "cboChanDoan", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            // The catalogue name is copied into the diagnosis box only when the combo has focus,
            // so selection changes raised by binding its DataSource on load do not overwrite the
            // text; the box stays free to edit afterwards.
            cboChanDoan.SelectedIndexChanged += (s, e) => { if (cboChanDoan.Focused && cboChanDoan.SelectedIndex >= 0) ketQua["chandoangiaiphaubenh"].Text = ((DataRowView)cboChanDoan.SelectedItem)["tencd"] + ""; };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("Phiếu yêu cầu") { Name = "tpYeuCau" });
            tabs.TabPages.Add(new TabPage("Kết quả") { Name = "tpKetQua" });
            tabs.TabPages[0].Controls.Add(pYeuCau);
            tabs.TabPages[1].Controls.Add(pKetQua);
            tabs.TabPages[1].Controls.Add(Lab.Strip(Lab.Label("Chẩn đoán theo danh mục"), cboChanDoan));
            Controls.Add(Lab.Split(dgvDanhSach, tabs, 160));
            Controls.Add(Lab.Strip(Lab.Label("Từ ngày"), dtpTuNgay, Lab.Label("Đến ngày"), dtpDenNgay, btnTai, btnLuuYeuCau, btnLuuKetQua, btnHuy, btnInPhieu, btnInKetQua));
            btnTai.Click += (s, e) => LoadDanhSach();
            btnLuuYeuCau.Click += btnLuuYeuCau_Click;
            btnLuuKetQua.Click += btnLuuKetQua_Click;
            btnHuy.Click += btnHuy_Click;
            btnInPhieu.Click += (s, e) => In(false);
            btnInKetQua.Click += (s, e) => In(true);
            // Every change of the selected order reloads its record into both tabs.
            dgvDanhSach.SelectionChanged += (s, e) => LoadSinhThiet();
            ClientSize = new System.Drawing.Size(1100, 650);
            Name = "FrmDanhSachST";
            Text = "Sinh thiết - " + tendv;
            // The catalogue loads before the list, and a catalogue failure is reported without
            // stopping the list from loading.
            Load += (s, e) =>
            {
                try
                {
                    cboChanDoan.DataSource = objChanDoanGiaiPhau.GetData();
                    cboChanDoan.DisplayMember = "tencd";
                    cboChanDoan.ValueMember = "macd";
                }
                catch (Exception ex)
                {
                    MsgBoxAdv.Error("Lỗi đọc danh mục chẩn đoán giải phẫu.", ex);
                }
                LoadDanhSach();
            };
        }

        private void LoadDanhSach()
        {
            try
            {
                // Loads orders of type ST in the range, with a status column; mabn, makb, macls
                // and ngaykcb are read back from the current row by every action.
                Lab.Bind(dgvDanhSach, Lab.WithTrangThai(Lab.ChiDinh("ST", dtpTuNgay.Value, dtpDenNgay.Value)), "mabn", "makb", "macls", "ngaykcb");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách chỉ định sinh thiết.", ex);
            }
        }

        /// <summary>
        /// Reads the current order row afresh on each use; it is null when nothing is selected.
        /// </summary>
        private DataRow ChiDinh { get { return Lab.Current(dgvDanhSach); } }

        /// <summary>The biopsy of the selected order, when its request is saved.</summary>
        private void LoadSinhThiet()
        {
            DataRow dr = ChiDinh;
            // Cleared first, so that an empty selection or a failed read leaves no record
            // belonging to the previous order.
            sinhThiet = null;
            try
            {
                if (dr != null)
                {
                    DataTable dt = objChanDoanGiaiPhau.GetSinhThiet(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"]);
                    if (dt.Rows.Count > 0) sinhThiet = dt.Rows[0];
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc thông tin sinh thiết.", ex);
            }
            // The request boxes and the result boxes are filled from the same record, which holds
            // both kinds of column.
            Lab.Fill(yeuCau, sinhThiet);
            Lab.Fill(ketQua, sinhThiet);
        }

        private void btnLuuYeuCau_Click(object sender, EventArgs e)
        {
            DataRow dr = ChiDinh;
            if (dr == null) return;
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), macls = dr["macls"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            try
            {
                // With no record yet, Add creates it using the order's maba, noitru and ordering
                // doctor dr["manv"]; otherwise Update rewrites the request fields under the same
                // keys.
                if (sinhThiet == null)
                    objChanDoanGiaiPhau.Add(mabn, makb, dr["maba"].ToString(), Convert.ToDecimal(dr["noitru"]), macls, ngaykcb, yeuCau["duoclaytu"].Text,
                        yeuCau["dungdichcodinh"].Text, ngaykcb, false, yeuCau["tomtat"].Text, yeuCau["quatrinhdieutri"].Text,
                        yeuCau["nhanxetdaithelaysinhthiet"].Text, yeuCau["ketqualantruoc"].Text, yeuCau["chandoanlamsang"].Text, dr["manv"].ToString());
                else
                    objChanDoanGiaiPhau.Update(mabn, makb, dr["maba"].ToString(), Convert.ToDecimal(dr["noitru"]), macls, ngaykcb, yeuCau["duoclaytu"].Text,
                        yeuCau["dungdichcodinh"].Text, ngaykcb, false, yeuCau["tomtat"].Text, yeuCau["quatrinhdieutri"].Text,
                        yeuCau["nhanxetdaithelaysinhthiet"].Text, yeuCau["ketqualantruoc"].Text, yeuCau["chandoanlamsang"].Text);
                // The list is reloaded so that its status column reflects the saved request.
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu phiếu yêu cầu sinh thiết.", ex);
            }
        }

        private void btnLuuKetQua_Click(object sender, EventArgs e)
        {
            DataRow dr = ChiDinh;
            if (dr == null) return;
            // A result can only be written onto an existing record, so the request must be saved
            // first.
            if (sinhThiet == null)
            {
                MsgBoxAdv.Warning("Chưa có phiếu yêu cầu sinh thiết.\nVui lòng lưu phiếu yêu cầu trước.");
                return;
            }
            // The archive number is checked for uniqueness only when it is non-empty and differs
            // from the stored one. For example, with "A12" stored, typing "A12" skips the check,
            // while typing "A13" when it already exists elsewhere is refused.
            string soluutru = ketQua["soluutru"].Text.Trim();
            if (soluutru != "" && soluutru != sinhThiet["soluutru"] + "" && objChanDoanGiaiPhau.ExistsSoLuuTru(soluutru))
            {
                MsgBoxAdv.Warning("Số lưu trữ [" + soluutru + "] đã có.");
                return;
            }
            decimal somanh;
            // An empty or non-numeric piece count leaves somanh at 0, because TryParse sets 0 when
            // it fails.
            decimal.TryParse(ketQua["somanh"].Text, out somanh);
            // The team table is sent with its manv and loai columns but no rows.
            var ekip = new DataTable();
            ekip.Columns.Add("manv");
            ekip.Columns.Add("loai");
            try
            {
                // One server timestamp fills every time argument, and manv is passed for each
                // staff argument.
                DateTime now = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
                objChanDoanGiaiPhau.UpdateSinhThiet(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"], manv, now, false,
                    somanh, ketQua["phuongphapnhuom"].Text, now, false, manv, ketQua["nhanxetdaithe"].Text, ketQua["nhanxetvithe"].Text,
                    ketQua["chandoangiaiphaubenh"].Text, manv, soluutru, thangKT, namKT, ketQua["ketqua"].Text, ketQua["yeucau"].Text, tenmay, madv, taikhoan,
                    ekip, "", manv, now, now);
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu kết quả sinh thiết.", ex);
            }
        }

        private void btnHuy_Click(object sender, EventArgs e)
        {
            DataRow dr = ChiDinh;
            // A result counts as present only when the record has a ngaydoc, so a request that has
            // no result is refused here.
            if (dr == null || sinhThiet == null || sinhThiet["ngaydoc"] == DBNull.Value)
            {
                MsgBoxAdv.Warning("Chỉ định này chưa có kết quả sinh thiết.");
                return;
            }
            // The confirmation names the patient; declining it leaves everything unchanged.
            if (!MsgBoxAdv.Confirm("Hủy kết quả sinh thiết của bệnh nhân " + dr["hoten"] + "?")) return;
            try
            {
                // Besides the keys, this passes the patient name, the archive number, the read
                // date, the account and the machine name.
                objChanDoanGiaiPhau.HuyKetQua(dr["mabn"].ToString(), dr["makb"].ToString(), dr["hoten"].ToString(), sinhThiet["soluutru"] + "", dr["macls"].ToString(),
                    dr["tencls"].ToString(), (DateTime)dr["ngaykcb"], (DateTime)sinhThiet["ngaydoc"], taikhoan, tenmay);
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi hủy kết quả sinh thiết.", ex);
            }
        }

        /// <summary>The request sheet, or the result sheet, of the selected order (011 HOSO).</summary>
        private void In(bool ketqua)
        {
            DataRow dr = ChiDinh;
            if (dr == null) return;
            if (sinhThiet == null)
            {
                MsgBoxAdv.Warning("Chưa có phiếu yêu cầu sinh thiết.");
                return;
            }
            try
            {
                // Rows[0] of an empty result throws, and the catch below reports it.
                DataRow tt = objChanDoanGiaiPhau.GetThongTin(dr["mabn"].ToString(), dr["makb"].ToString(), dr["macls"].ToString(), (DateTime)dr["ngaykcb"]).Rows[0];
                // The ketqua flag picks the result sheet (true, from In kết quả) or the request
                // sheet (false, from In phiếu yêu cầu).
                LORDELIX.XML4750.HOSO.ShowKqXetNghiemSinhThiet(XetNghiem(dr, tt, sinhThiet), thangKT, namKT, this, taikhoan, ketqua);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi in phiếu sinh thiết.", ex);
            }
        }

        /// <summary>What a print needs of an order: the patient (tt: ChanDoanGiaiPhau/TeBaoTuCung GetThongTin) and the request.</summary>
        internal static EXetnghiem XetNghiem(DataRow dr, DataRow tt, DataRow yc)
        {
            // Returns an empty string when yc is null or lacks the column; DBNull also becomes ""
            // through the concatenation.
            Func<string, string> v = c => yc != null && yc.Table.Columns.Contains(c) ? yc[c] + "" : "";
            // ngaycodinh takes the stored value when the column exists and is not null, and falls
            // back to the order's ngaykcb otherwise.
            var x = new EXetnghiem
            {
                mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), maba = dr["maba"].ToString(), macls = dr["macls"].ToString(),
                tencls = dr["tencls"].ToString(), ngaykcb = (DateTime)dr["ngaykcb"], duoclaytu = v("duoclaytu"), dungdichcodinh = v("dungdichcodinh"),
                ngaycodinh = yc != null && yc.Table.Columns.Contains("ngaycodinh") && yc["ngaycodinh"] != DBNull.Value ? (DateTime)yc["ngaycodinh"] : (DateTime)dr["ngaykcb"],
                tomtat = v("tomtat"), quatrinhdieutri = v("quatrinhdieutri"), nhanxetdaithelaysinhthiet = v("nhanxetdaithelaysinhthiet"),
                ketqualantruoc = v("ketqualantruoc"), chandoanlamsang = v("chandoanlamsang")
            };
            x.Benhnhan.hotenbn = tt["holot"] + " " + tt["ten"];
            x.Benhnhan.gioitinh = tt["gioitinh"] + "";
            x.Benhnhan.diachi = tt["diachi"] + "";
            // A null age gives 0.
            x.Benhnhan.tuoi = tt["tuoi"] == DBNull.Value ? 0 : Convert.ToInt32(tt["tuoi"]);
            x.Benhnhan.dvtuoi = tt["dvtuoi"] + "";
            // The department name comes from the khoa column of the patient row.
            x.Benhnhan.tendv = tt["khoa"] + "";
            x.Benhnhan.buong = tt["buong"] + "";
            x.Benhnhan.giuong = tt["giuong"] + "";
            // Marks an emergency when tinhtrang is non-empty and not "1": "2" gives true, while
            // "1" or null gives false.
            x.Benhnhan.capcuu = tt["tinhtrang"] + "" != "" && tt["tinhtrang"] + "" != "1";
            x.Nhanvien.tenbs = tt["bacsi"] + "";
            return x;
        }
    }
}
