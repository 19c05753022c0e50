/*
 * Lists the staff GetNhanVienThucHien returns, preselecting the one held in ClsBacSiTruc.
 * Choosing, by button or by double-clicking a row, builds a LichTruc for the roster given by loai.
 * It calls Remove with this machine's department, room and name, fills a new entry with the chosen
 * person and calls Add. Only when those calls succeed is ClsBacSiTruc updated and the dialog
 * closed with OK. Any failure keeps the dialog open and reports the error.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;
using Utilities.Classes;

namespace Utilities.Forms.Subclinical.Laboratory
{
    /// <summary>
    /// "Chọn nhân viên thực hiện": picks, among the working staff who perform tests, the one on duty
    /// at this workstation (the roster of its module, lichtruc_laboratory for loai 1), and makes him
    /// or her the doctor on duty (ClsBacSiTruc).
    /// </summary>
    public class FrmDSBacSi : Form
    {
        private readonly int loai;
        private DataGridView dgvNhanVien;
        private Button btnChon;

        /// <param name="loai">the roster: 0 diagnose, otherwise laboratory</param>
        public FrmDSBacSi(int loai)
        {
            this.loai = loai;
            dgvNhanVien = new DataGridView
            {
                Name = "dgvNhanVien", Location = new Point(8, 8), Size = new Size(384, 300), ReadOnly = true,
                AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            btnChon = new Button { Name = "btnChon", Text = "Chọn", Location = new Point(226, 316), Width = 80 };
            var btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(312, 316), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { dgvNhanVien, btnChon, btnDong });
            btnChon.Click += btnChon_Click;
            // A double-click on the header row has RowIndex -1 and is ignored.
            dgvNhanVien.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnChon_Click(s, e); };
            CancelButton = btnDong;
            ClientSize = new Size(400, 350);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmDSBacSi";
            Text = "Chọn nhân viên thực hiện";
            Load += FrmDSBacSi_Load;
        }

        private void FrmDSBacSi_Load(object sender, EventArgs e)
        {
            try
            {
                dgvNhanVien.DataSource = new DmNhanVienAdapter().GetNhanVienThucHien();
                // Each row's Selected is set from the match, so when nobody matches no row stays
                // selected and Chọn does nothing until one is clicked.
                foreach (DataGridViewRow row in dgvNhanVien.Rows)
                    row.Selected = row.Cells["manv"].Value.ToString().Equals(ClsBacSiTruc.Manv);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách nhân viên.", ex);
            }
        }

        /// <summary>Replaces this workstation's roster entry with the selected employee.</summary>
        private void btnChon_Click(object sender, EventArgs e)
        {
            // With no row selected the click does nothing.
            if (dgvNhanVien.SelectedRows.Count == 0) return;
            // All three machine settings are needed because they identify the roster entry that is
            // replaced.
            if (ClsCauHinhMay.Madv.Equals("") || ClsCauHinhMay.Maphong.Equals("") || ClsCauHinhMay.Tenmay.Equals(""))
            {
                MsgBoxAdv.Warning("Chưa cấu hình máy.\nAnh/chị vui lòng kiểm tra lại.");
                return;
            }
            DataRowView dr = (DataRowView)dgvNhanVien.SelectedRows[0].DataBoundItem;
            string manv = dr["manv"].ToString(), holot = dr["holot"].ToString(), ten = dr["ten"].ToString();
            try
            {
                var objLichTruc = new LORDELIX.BLLCLS.LichTruc(loai, LibraryApp.ClsConnection.conn);
                // Remove is called before the new entry is filled and added.
                objLichTruc.Remove(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay, LibraryApp.ClsConnection.conn);
                objLichTruc.lichtruc.Manv = manv;
                objLichTruc.lichtruc.Madv = ClsCauHinhMay.Madv;
                objLichTruc.lichtruc.Maphong = ClsCauHinhMay.Maphong;
                objLichTruc.lichtruc.Holot = holot;
                objLichTruc.lichtruc.Ten = ten;
                objLichTruc.lichtruc.Tenmay = ClsCauHinhMay.Tenmay;
                objLichTruc.lichtruc.Module = ClsCauHinhMay.Module;
                objLichTruc.lichtruc.Ngaytruc = ClsDangNhap.NgayLV;
                // 1 only when the employee's duockham, trimmed, is "1"; for example " 1 " gives 1
                // and "0" or "" gives 0.
                objLichTruc.lichtruc.Duockham = new DmNhanVienAdapter().GetNhanVien(manv)["duockham"].ToString().Trim().Equals("1") ? 1 : 0;
                objLichTruc.lichtruc.Thuchien = 1;
                objLichTruc.Add();
                // ClsBacSiTruc is updated only after Add has succeeded.
                ClsBacSiTruc.Manv = manv;
                ClsBacSiTruc.Hoten = holot + " " + ten;
                ClsBacSiTruc.Madv = ClsCauHinhMay.Madv;
                ClsBacSiTruc.Maphong = ClsCauHinhMay.Maphong;
                // Setting DialogResult closes the modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi cập nhật lịch trực.", ex);
            }
        }
    }
}
