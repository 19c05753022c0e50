/*
 * Shows the test types whose kho is XN, read through LoaiCLS, and lets the user edit the sheet
 * columns of each: title, form number, version, date and primary sample type. One LoaiCLS, built
 * with the hospital code given to the constructor, both reads and saves. Lưu passes the whole
 * bound table to LoaiCLS.UpdateTenPhieuKetQua and reports success while keeping the form open.
 * Đóng only closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.BLLCLS;

namespace Utilities.Configuration.Forms
{
    /// <summary>
    /// "Mẫu xét nghiệm": the result sheet of each test type of the laboratory (dmloaicls, kho XN): its title,
    /// form number, version, date in force and the primary sample type printed on it (loaimaubandau, the
    /// default of a request's sample type), saved through LoaiCLS.UpdateTenPhieuKetQua.
    /// </summary>
    public class FrmCauHinhMauXN : Form
    {
        private readonly LoaiCLS objLoaiCLS;
        private DataGridView dgvMauXN;

        public FrmCauHinhMauXN(string maBVBH)
        {
            // The same instance reads on Load and saves on Lưu, so both use the same hospital
            // code.
            objLoaiCLS = new LoaiCLS(maBVBH);
            dgvMauXN = Luoi.Tao("dgvMauXN", false);
            dgvMauXN.SelectionMode = DataGridViewSelectionMode.CellSelect;
            Luoi.Cot(dgvMauXN, "maloai", "Mã loại", 60, true);
            Luoi.Cot(dgvMauXN, "tenloai", "Loại xét nghiệm", 140, true);
            Luoi.Cot(dgvMauXN, "tenphieuketqua", "Tên phiếu kết quả", 0, false);
            Luoi.Cot(dgvMauXN, "mauso", "Mẫu số", 90, false);
            Luoi.Cot(dgvMauXN, "phienban", "Phiên bản", 70, false);
            Luoi.Cot(dgvMauXN, "ngayhieuluc", "Ngày hiệu lực", 90, false);
            Luoi.Cot(dgvMauXN, "loaimaubandau", "Loại mẫu ban đầu", 160, false);
            var pnlNut = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            var btnLuu = new Button { Name = "btnLuu", Text = "Lưu", Location = new Point(8, 6), Width = 80 };
            var btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(94, 6), Width = 80 };
            pnlNut.Controls.AddRange(new Control[] { btnLuu, btnDong });
            Controls.Add(dgvMauXN);
            Controls.Add(pnlNut);
            btnLuu.Click += btnLuu_Click;
            // Closing sets no DialogResult, so the caller cannot tell from it whether anything was
            // saved.
            btnDong.Click += (s, e) => Close();
            ClientSize = new Size(900, 500);
            Name = "FrmCauHinhMauXN";
            Text = "Mẫu xét nghiệm";
            Load += (s, e) => LoadData();
        }

        private void LoadData()
        {
            try
            {
                // Reads the rows whose kho column equals XN; the table returned is the one
                // btnLuu_Click casts back and saves.
                dgvMauXN.DataSource = objLoaiCLS.GetDataBy("kho", "XN");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh mục loại xét nghiệm.", ex);
            }
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited into its DataRow first, or the last value typed would
            // not reach the save.
            dgvMauXN.EndEdit();
            BindingContext[dgvMauXN.DataSource].EndCurrentEdit();
            try
            {
                // The whole bound table is passed; which of its rows get written is up to
                // UpdateTenPhieuKetQua.
                objLoaiCLS.UpdateTenPhieuKetQua((DataTable)dgvMauXN.DataSource);
                MsgBoxAdv.Information("Đã lưu mẫu xét nghiệm.");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu mẫu xét nghiệm.", ex);
            }
        }
    }
}
