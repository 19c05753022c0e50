/*
 * Shows the result batches PsKhamXN.GetDaKham returns for the picked date, lists the tests of the
 * selected batch with a tick column, and cancels the ticked ones through PsKhamXN.HuyKetQua before
 * reloading the list. The list grid drives the rest: its selection refills the detail grid, and
 * both the detail query and the cancel read their keys (mabn, makb, ngaykcb, ngayxn, manv, loai)
 * from its current row. The row's loai decides which table the details come from. A cancel needs
 * at least one ticked row and, for an account with neither admin flag, a batch whose taikhoan
 * equals the logged-in account, ignoring case.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LORDELIX.BLLCLS;
using Npgsql;
using Utilities.Executable.Forms.Laboratory;

namespace Utilities.Forms.Subclinical.Laboratory
{
    /// <summary>
    /// "Hủy kết quả": the result batches of a day (PsKhamXN.GetDaKham: the tests' results and the sputum results),
    /// the tests of the one selected, and the cancel of those ticked (PsKhamXN.HuyKetQua), which sets the
    /// orders back to not done. An account outside the admin rights cancels only the results it entered.
    /// </summary>
    public class FrmHuyKetQuaXN : Form
    {
        /// <summary>
        /// Both are handed to HuyKetQua with every cancel; taikhoan is also the account the
        /// ownership check compares against.
        /// </summary>
        private readonly string tenmay, taikhoan;
        /// <summary>
        /// Either flag lets the account cancel batches entered under another account.
        /// </summary>
        private readonly bool quyenAdmin, quyenUserInAdminGroup;
        private readonly PsKhamXN objPsKhamXN;
        private DateTimePicker dtpNgay;
        private Button btnTai, btnHuy;
        private DataGridView dgvDanhSach, dgvChiTiet;

        public FrmHuyKetQuaXN(DateTime ngayLV, string tenmay, string taikhoan, string hoten, bool quyenAdmin, bool quyenUserInAdminGroup, string maBVBH, string tenSYT, bool bLicense)
        {
            this.tenmay = tenmay;
            this.taikhoan = taikhoan;
            this.quyenAdmin = quyenAdmin;
            this.quyenUserInAdminGroup = quyenUserInAdminGroup;
            objPsKhamXN = new PsKhamXN(maBVBH);
            dtpNgay = Lab.Date("dtpNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            btnHuy = Lab.Button("btnHuy", "Hủy kết quả");
            dgvDanhSach = Lab.Grid("dgvDanhSach");
            dgvChiTiet = Lab.Grid("dgvChiTiet");
            // The grid is opened for editing, and then every column except chon is locked again
            // after each binding, so only the tick box can change. Because the lock runs in
            // DataBindingComplete, columns created by a new DataSource are covered too.
            dgvChiTiet.ReadOnly = false;
            dgvChiTiet.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn c in dgvChiTiet.Columns) c.ReadOnly = c.Name != "chon";
            };
            Controls.Add(Lab.Split(dgvDanhSach, dgvChiTiet, 280));
            Controls.Add(Lab.Strip(Lab.Label("Ngày"), dtpNgay, btnTai, btnHuy, Lab.Label(hoten)));
            btnTai.Click += (s, e) => LoadDanhSach();
            btnHuy.Click += btnHuy_Click;
            // Each selection change reloads the details from the list's current row.
            dgvDanhSach.SelectionChanged += (s, e) => LoadChiTiet();
            ClientSize = new System.Drawing.Size(1000, 600);
            Name = "FrmHuyKetQuaXN";
            Text = "Hủy kết quả";
            Load += (s, e) => LoadDanhSach();
        }

        private void LoadDanhSach()
        {
            try
            {
                // Only the date part of the picker is passed, so the time it holds does not change
                // which batches come back; on an error the grid keeps its previous rows.
                dgvDanhSach.DataSource = objPsKhamXN.GetDaKham(dtpNgay.Value.Date);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách kết quả.", ex);
            }
        }

        /// <summary>The tests of the batch: its results (loai 0) or its sputum tests (loai 1), all ticked.</summary>
        private void LoadChiTiet()
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            // With no current row the details are cleared instead of queried.
            if (dr == null) { dgvChiTiet.DataSource = null; return; }
            try
            {
                // loai 0 reads psmotaxn rows matched on patient, visit, ngayxn and performer. manv
                // is compared against COALESCE(nvthuchien,''), and dr["manv"] + "" turns a null
                // manv into "", so such a batch matches the results that have no performer. Any
                // other loai reads psdom by patient and visit only, with ketqua as an empty string
                // so both queries return the same columns. Each row starts with chon true, and the
                // LEFT JOIN keeps tests missing from dmcls with a null tencls.
                if (Convert.ToInt32(dr["loai"]) == 0)
                    dgvChiTiet.DataSource = Lab.Query(
                        " SELECT true AS chon, mota.macls, cls.tencls, mota.ketqua FROM current.psmotaxn mota LEFT JOIN current.dmcls cls ON mota.macls = cls.macls" +
                        " WHERE mota.mabn = @mabn AND mota.makb = @makb AND mota.ngaykcb = @ngaykcb AND mota.ngayxn = @ngayxn AND COALESCE(mota.nvthuchien,'') = @manv" +
                        " ORDER BY cls.stt, cls.sttxn",
                        new NpgsqlParameter("mabn", dr["mabn"]), new NpgsqlParameter("makb", dr["makb"]), new NpgsqlParameter("ngaykcb", dr["ngaykcb"]),
                        new NpgsqlParameter("ngayxn", dr["ngayxn"]), new NpgsqlParameter("manv", dr["manv"] + ""));
                else
                    dgvChiTiet.DataSource = Lab.Query(
                        " SELECT true AS chon, dom.macls, cls.tencls, '' AS ketqua FROM current.psdom dom LEFT JOIN current.dmcls cls ON dom.macls = cls.macls" +
                        " WHERE dom.mabn = @mabn AND dom.makb = @makb AND dom.ngaykcb = @ngaykcb",
                        new NpgsqlParameter("mabn", dr["mabn"]), new NpgsqlParameter("makb", dr["makb"]), new NpgsqlParameter("ngaykcb", dr["ngaykcb"]));
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc chi tiết kết quả.", ex);
            }
        }

        private void btnHuy_Click(object sender, EventArgs e)
        {
            DataRow dr = Lab.Current(dgvDanhSach);
            DataTable dt = dgvChiTiet.DataSource as DataTable;
            if (dr == null || dt == null) return;
            // Commits a tick still being edited, first in the grid cell and then in the binding,
            // so dt.Select sees it; otherwise the box just clicked would still count with its old
            // value.
            dgvChiTiet.EndEdit();
            BindingContext[dt].EndCurrentEdit();
            DataRow[] chon = dt.Select("chon = true");
            if (chon.Length == 0)
            {
                MsgBoxAdv.Warning("Chưa chọn xét nghiệm cần hủy kết quả.");
                return;
            }
            // dr["taikhoan"] + "" turns a null into "", so a batch with no account passes only for
            // an empty login name.
            if (!quyenAdmin && !quyenUserInAdminGroup && !(dr["taikhoan"] + "").Equals(taikhoan, StringComparison.OrdinalIgnoreCase))
            {
                MsgBoxAdv.Warning("Anh/chị chỉ được hủy kết quả do chính mình thực hiện.");
                return;
            }
            string hoten = dr["holot"] + " " + dr["ten"];
            if (!MsgBoxAdv.Confirm("Hủy kết quả", "Hủy kết quả " + chon.Length + " xét nghiệm của bệnh nhân " + hoten + "?")) return;
            try
            {
                // maba and manv go through + "" so nulls become "", while mabn and makb use
                // ToString. A null ngayxn falls back to ngaykcb. The ticked rows are passed
                // through Lab.Table together with their table, and loai tells HuyKetQua which kind
                // of batch it is.
                objPsKhamXN.HuyKetQua(dr["mabn"].ToString(), dr["makb"].ToString(), dr["maba"] + "", dr["manv"] + "", taikhoan, tenmay, hoten,
                    (DateTime)dr["ngaykcb"], dr["ngayxn"] == DBNull.Value ? (DateTime)dr["ngaykcb"] : (DateTime)dr["ngayxn"], Lab.Table(chon, dt), Convert.ToInt32(dr["loai"]));
                // The list is refreshed only after a successful cancel; when HuyKetQua throws, the
                // grids stay as they were.
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi hủy kết quả.", ex);
            }
        }
    }
}
