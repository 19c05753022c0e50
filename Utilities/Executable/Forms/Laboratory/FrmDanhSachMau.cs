/*
 * Shows the blood and blood-product orders of a date range, read-only and queried directly from
 * the database, with a status column added; the list refreshes on load and on Tải danh sách.
 */
using System;
using System.Windows.Forms;
using Npgsql;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Danh sách chỉ định máu": the orders of blood and blood products (dmcls.kho MU) of the period, by the ordering department.</summary>
    public class FrmDanhSachMau : Form
    {
        private DateTimePicker dtpTuNgay, dtpDenNgay;
        private Button btnTai;
        private DataGridView dgvDanhSach;

        public FrmDanhSachMau(DateTime ngayLV, string thangKT, string namKT, string maBVBH, bool bLicense)
        {
            dtpTuNgay = Lab.Date("dtpTuNgay", ngayLV);
            dtpDenNgay = Lab.Date("dtpDenNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            dgvDanhSach = Lab.Grid("dgvDanhSach");
            Controls.Add(dgvDanhSach);
            Controls.Add(Lab.Strip(Lab.Label("Từ ngày"), dtpTuNgay, Lab.Label("Đến ngày"), dtpDenNgay, btnTai));
            btnTai.Click += (s, e) => LoadDanhSach();
            ClientSize = new System.Drawing.Size(1000, 600);
            Name = "FrmDanhSachMau";
            Text = "Danh sách chỉ định máu";
            // On opening, both pickers hold ngayLV, so the first list covers that single day.
            Load += (s, e) => LoadDanhSach();
        }

        private void LoadDanhSach()
        {
            try
            {
                // Both sides are compared as dates only, so a one-day range covers every time of
                // that day, and ls.xoa = 0 drops deleted orders. soid is makb when noitru is 0 or
                // null, and maba otherwise. chandoan adds "; " and the secondary diagnosis only
                // when that one is non-empty. gioitinh 1 reads Nam, and anything else, including
                // null, reads Nữ. The LEFT JOINs keep orders whose patient, department or doctor
                // row is missing, and COALESCE turns a missing doctor into blank and a null dath
                // into 0.
                dgvDanhSach.DataSource = Lab.WithTrangThai(Lab.Query(
                    " SELECT dv.tendv, ls.ngaykcb, ls.mabn, (bn.holot || ' ' || bn.ten) AS hoten, CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh," +
                    "        CASE WHEN COALESCE(ls.noitru,0) = 0 THEN ls.makb ELSE ls.maba END AS soid, ls.macls, cls.tencls, cls.dvt, ls.soluong," +
                    "        CASE WHEN COALESCE(ls.kqcdoanp,'') = '' THEN ls.kqcdoan ELSE ls.kqcdoan || '; ' || ls.kqcdoanp END AS chandoan," +
                    "        COALESCE(nv.holot || ' ' || nv.ten, '') AS bschidinh, COALESCE(ls.dath,0) AS dath" +
                    " FROM current.chidinhcls ls" +
                    "      JOIN current.dmcls cls ON ls.macls = cls.macls" +
                    "      LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn" +
                    "      LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv" +
                    "      LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" +
                    " WHERE ls.xoa = 0 AND cls.kho = 'MU' AND ls.ngaykcb::date BETWEEN @tungay::date AND @denngay::date" +
                    " ORDER BY dv.tendv, ls.ngaykcb",
                    new NpgsqlParameter("tungay", dtpTuNgay.Value.Date), new NpgsqlParameter("denngay", dtpDenNgay.Value.Date)));
            }
            catch (Exception ex)
            {
                // On error a message is shown and the grid keeps its previous rows.
                MsgBoxAdv.Error("Lỗi đọc danh sách chỉ định máu.", ex);
            }
        }
    }
}
