using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataHelper.Configuration;

namespace Utilities.Configuration.Forms
{
    /// <summary>
    /// "Cấu hình thực hiện xét nghiệm": the test types this workstation does (cauhinhloaixn, read by the
    /// worklists and the printing through KetQuaBenhNhanAdapter.GetCauHinhLoaiXN; none chosen means all),
    /// and whether it is a biopsy workstation (cauhinhmay.test_cls of its unit and room, which FrmMain2 reads
    /// again after this dialog to lay out its ribbon).
    /// </summary>
    public class FrmCauHinhLoaiXN : Form
    {
        private readonly string madv, maphong, tenmay;
        private readonly CauHinhLoaiXNAdapter objCauHinhLoaiXN = new CauHinhLoaiXNAdapter();
        private DataGridView dgvLoaiXN;
        private CheckBox chkSinhThiet;

        /// <param name="flag">passed false by FrmMain2; nothing in the code tells what true would change</param>
        public FrmCauHinhLoaiXN(string madv, string maphong, string tenmay, bool flag)
        {
            this.madv = madv;
            this.maphong = maphong;
            this.tenmay = tenmay;
            dgvLoaiXN = Luoi.Tao("dgvLoaiXN", false);
            dgvLoaiXN.Dock = DockStyle.None;
            dgvLoaiXN.Location = new Point(8, 8);
            dgvLoaiXN.Size = new Size(384, 330);
            Luoi.Cot(dgvLoaiXN, "chon", "Chọn", 50, false);
            Luoi.Cot(dgvLoaiXN, "maloai", "Mã loại", 80, true);
            Luoi.Cot(dgvLoaiXN, "tenloai", "Loại xét nghiệm", 0, true);
            chkSinhThiet = new CheckBox { Name = "chkSinhThiet", Text = "Máy chỉ thực hiện sinh thiết", Location = new Point(8, 346), AutoSize = true };
            var btnLuu = new Button { Name = "btnLuu", Text = "Lưu", Location = new Point(226, 372), Width = 80 };
            var btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(312, 372), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { dgvLoaiXN, chkSinhThiet, btnLuu, btnDong });
            btnLuu.Click += btnLuu_Click;
            CancelButton = btnDong;
            ClientSize = new Size(400, 404);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmCauHinhLoaiXN";
            Text = "Cấu hình thực hiện xét nghiệm - " + tenmay;
            // FrmMain2 keeps one instance and shows it again: each showing reads what is saved.
            VisibleChanged += (s, e) => { if (Visible) LoadData(); };
        }

        private void LoadData()
        {
            try
            {
                dgvLoaiXN.DataSource = objCauHinhLoaiXN.GetData(tenmay);
                chkSinhThiet.Checked = new LORDELIX.BLLCLS.CauHinhMay().GetSinhThiet(madv, maphong, tenmay);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc cấu hình loại xét nghiệm.", ex);
            }
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            dgvLoaiXN.EndEdit();
            BindingContext[dgvLoaiXN.DataSource].EndCurrentEdit();
            try
            {
                objCauHinhLoaiXN.Update(tenmay, (DataTable)dgvLoaiXN.DataSource);
                new LORDELIX.BLLCLS.CauHinhMay().Update(madv, maphong, tenmay, chkSinhThiet.Checked);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu cấu hình loại xét nghiệm.", ex);
            }
        }
    }
}
