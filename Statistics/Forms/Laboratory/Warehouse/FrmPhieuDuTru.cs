/*
 * Lets a department list, create, change, delete and print its supply requests for one kind of
 * goods in the accounting month. LoadPhieu fills grdPhieu with the month's requests for the
 * department and kind. The right grid shows either a blank new request built from the store's
 * stock list (PhieuMoi) or the lines of the clicked request (ShowPhieu). The field sohd ties these
 * together: when it is empty, Lưu creates a request; otherwise Lưu updates that request and In
 * prints it. Xóa acts on the row selected in grdPhieu instead. Each save or delete reloads the
 * list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Dự trù": the department's requests to its issuing store (makho) for one kind of goods, loai 1 (chemicals,
    /// kho '01') or 3 (drugs and supplies, kho '03'). A new request lists the store's goods of that kind with the
    /// store's stock; the quantities typed are saved as one request (DuTru.Add), numbered tenmay.KKnnnnn/thang with
    /// KK the kind. A request the store has not taken up or that is not printed can be changed or deleted.
    /// </summary>
    public class FrmPhieuDuTru : Form
    {
        /// <summary>
        /// The request type passed to Add, Update and DuTruCT.GetDataBy, so saved lines are read
        /// back under the same type.
        /// </summary>
        private const string LOAIDT = "dtkp";
        private readonly string tenSYT, tenBV, madv, tenmay, taikhoan, thangKT, namKT, makho, maBVBH, kho;
        private readonly DateTime ngayLV;
        private readonly int loai;
        private readonly bool bLicense;
        private readonly LORDELIX.BLLCLS.DuTru objDuTru = new LORDELIX.BLLCLS.DuTru();
        private readonly LORDELIX.BLLCLS.DuTruCT objDuTruCT = new LORDELIX.BLLCLS.DuTruCT();
        private readonly ThuocAdapter objThuocAdapter = new ThuocAdapter();
        private readonly DataGridView grdPhieu, grdHangHoa;
        private readonly TextBox txtGhiChu;
        /// <summary>The request shown in grdHangHoa; "" while a new one is being made.</summary>
        private string sohd = "";

        public FrmPhieuDuTru(string tenSYT, string tenBV, string madv, string tenmay, string taikhoan, string thangKT, string namKT, DateTime ngayLV, int loai, string makho, string maBVBH, bool bLicense)
        {
            this.tenSYT = tenSYT; this.tenBV = tenBV; this.madv = madv; this.tenmay = tenmay; this.taikhoan = taikhoan; this.thangKT = thangKT;
            this.namKT = namKT; this.ngayLV = ngayLV; this.loai = loai; this.makho = makho; this.maBVBH = maBVBH; this.bLicense = bLicense;
            // The kind as two digits: loai 1 gives "01" and loai 3 gives "03". It filters the
            // request list and the goods, and it is passed when numbering and date-checking a new
            // request.
            kho = loai.ToString("00");
            Name = "FrmPhieuDuTru";
            Text = loai == 1 ? "Dự trù hóa chất" : "Dự trù thuốc - vật tư";
            Size = new Size(1000, 600);

            SplitContainer split = KhoUI.Split(this, Orientation.Vertical);
            split.SplitterDistance = 420;
            grdPhieu = KhoUI.Grid(split.Panel1, "grdPhieu", "sohd|Số phiếu|130", "ngaylap|Ngày lập|90|dd/MM/yyyy", "diengiai|Kho|100", "ghichu|Ghi chú|120");
            // Only soluong ends in "|*", so it is the one column the user can type in.
            grdHangHoa = KhoUI.Grid(split.Panel2, "grdHangHoa", "mahh|Mã|70", "tenhh|Tên|200", "dvt|ĐVT|60", "tonkho|Tồn kho|70|#,##0.##", "soluong|Số lượng|80|#,##0.##|*");
            grdPhieu.CellClick += delegate
            {
                DataRow dr = KhoUI.Current(grdPhieu);
                // The request's note goes into txtGhiChu, so a later save keeps it unless the user
                // edits it.
                if (dr != null) ShowPhieu(dr["sohd"].ToString(), dr["ghichu"].ToString());
            };

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Label(bar, "Tháng " + thangKT + "/" + namKT + "   Ghi chú");
            txtGhiChu = new TextBox { Name = "txtGhiChu", Width = 220 };
            bar.Controls.Add(txtGhiChu);
            KhoUI.Button(bar, "btnMoi", "Lập phiếu mới", delegate { PhieuMoi(); });
            KhoUI.Button(bar, "btnLuu", "Lưu", btnLuu_Click);
            KhoUI.Button(bar, "btnXoa", "Xóa phiếu", btnXoa_Click);
            KhoUI.Button(bar, "btnIn", "In", btnIn_Click);
            // The list loads first, then a blank new request, so the form opens ready for typing.
            Load += delegate { LoadPhieu(); PhieuMoi(); };
        }

        private void LoadPhieu()
        {
            try
            {
                grdPhieu.DataSource = objDuTru.GetDataBy(madv, kho, thangKT, namKT);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy danh sách phiếu dự trù!", ex);
            }
        }

        /// <summary>The store's goods of this kind with its stock of the month, to type the quantities of a new request.</summary>
        private void PhieuMoi()
        {
            sohd = "";
            txtGhiChu.Text = "";
            try
            {
                // kho is built from an int, so this filter literal only ever holds digits.
                DataTable dt = objThuocAdapter.GetData(thangKT, namKT, makho, "thuoc.kho = '" + kho + "'");
                // The store's stock arrives as soluong. Renaming it to tonkho frees that name for
                // the typed quantity, which starts as DBNull in every row.
                if (dt.Columns.Contains("soluong")) dt.Columns["soluong"].ColumnName = "tonkho";
                dt.Columns.Add("soluong", typeof(decimal));
                grdHangHoa.DataSource = dt;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy danh mục hàng hóa!", ex);
            }
        }

        private void ShowPhieu(string so, string ghichu)
        {
            sohd = so;
            txtGhiChu.Text = ghichu;
            try
            {
                // The request's lines replace the goods list, and sohd is now set, so the next Lưu
                // updates this request.
                grdHangHoa.DataSource = objDuTruCT.GetDataBy(sohd, LOAIDT, thangKT, namKT);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy chi tiết phiếu dự trù!", ex);
            }
        }

        /// <summary>A request the store has taken up (trangthai) or that was printed (duyet) stays as it is.</summary>
        private bool DaKhoa(string so)
        {
            // A nonzero value in either flag locks the request, and the user is told why.
            if (objDuTru.GetTrangThai(so) != 0 || objDuTru.GetDaIn(so) != 0)
            {
                MsgBoxAdv.Warning("Phiếu " + so + " đã được in hoặc đã được kho xử lý, không thể thay đổi!");
                return true;
            }
            return false;
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // Returns null when the grid holds no DataTable, for example after a failed load. In
            // that case nothing is saved.
            DataTable dt = KhoUI.Commit(grdHangHoa);
            if (dt == null) return;
            // Clone copies only the columns. Rows with a DBNull or zero quantity fail "soluong >
            // 0" and are dropped, so 30 goods with 2 quantities typed give a 2-line request.
            DataTable dtCT = dt.Clone();
            foreach (DataRow dr in dt.Select("soluong > 0")) dtCT.ImportRow(dr);
            if (dtCT.Rows.Count == 0)
            {
                MsgBoxAdv.Warning("Chưa nhập số lượng dự trù!");
                return;
            }
            try
            {
                if (sohd == "")
                {
                    // Only one new request is allowed per department, kind and working day. If one
                    // exists for ngayLV, the user must edit it instead.
                    if (objDuTru.CheckNgayLap(madv, ngayLV, kho))
                    {
                        MsgBoxAdv.Warning("Khoa đã lập phiếu " + Text.ToLower() + " ngày " + ngayLV.ToString("dd/MM/yyyy") + ", vui lòng sửa phiếu đã lập!");
                        return;
                    }
                    string so = objDuTru.GetMaxSoHD(tenmay, thangKT, kho);
                    objDuTru.Add(dtCT, madv, so, ngayLV, LOAIDT, makho, thangKT, namKT, taikhoan, tenmay, txtGhiChu.Text);
                    // Keeping the new number makes the next Lưu an update and lets In print this
                    // request.
                    sohd = so;
                }
                else
                {
                    // The lock is checked only for an existing request, right before it is
                    // rewritten.
                    if (DaKhoa(sohd)) return;
                    objDuTru.Update(dtCT, madv, sohd, ngayLV, LOAIDT, makho, thangKT, namKT, taikhoan, tenmay, txtGhiChu.Text);
                }
                LoadPhieu();
                // Reloading the saved lines means goods left at zero no longer appear in the grid.
                ShowPhieu(sohd, txtGhiChu.Text);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu phiếu dự trù!", ex);
            }
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            DataRow dr = KhoUI.Current(grdPhieu);
            if (dr == null) return;
            string so = dr["sohd"].ToString();
            try
            {
                // DaKhoa runs before the confirmation, so a locked request never prompts the user.
                if (DaKhoa(so) || !MsgBoxAdv.Confirm("Xóa phiếu dự trù " + so + "?")) return;
                objDuTru.Update(so, thangKT, namKT);
                LoadPhieu();
                // PhieuMoi clears sohd and the note, even if the deleted request was not the one
                // shown.
                PhieuMoi();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi xóa phiếu dự trù!", ex);
            }
        }

        /// <summary>Prints the request shown and marks it printed.</summary>
        private void btnIn_Click(object sender, EventArgs e)
        {
            if (sohd == "")
            {
                MsgBoxAdv.Warning("Chọn phiếu dự trù cần in!");
                return;
            }
            try
            {
                // Prints grdHangHoa as it stands, including quantities typed but not saved. The
                // date shown is ngayLV, the working day.
                KhoUI.Print(tenSYT, tenBV, objDuTru.GetTenDV(madv), "Phiếu " + Text.ToLower(), "Số phiếu: " + sohd + " - Ngày " + ngayLV.ToString("dd/MM/yyyy"), grdHangHoa, "");
                // The request is marked printed only after the preview returns without an
                // exception. From then on DaKhoa blocks changes to it.
                objDuTru.UpdateDaIn(sohd);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi in phiếu dự trù!", ex);
            }
        }
    }
}
