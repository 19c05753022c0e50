/*
 * Shows the rows GetTamNgungXN returns in a grid where only the tamngung column can be edited, and
 * keeps an unedited copy of them in dtGoc. Saving commits any pending cell edit, then passes the
 * edited table and the copy, with account and machine name, to UpdateTamNgungXN. It then reloads,
 * which takes a fresh copy.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>
    /// "Tạm ngưng xét nghiệm": the laboratory's tests in use, each ticked while it is suspended (dmcls.sudung 2)
    /// and can't be ordered; saving writes the ticks that changed, each in the operation log.
    /// </summary>
    public class FrmTamNgungXN : Form
    {
        private readonly string taikhoan, tenmay;
        private readonly DmCLSAdapter objDmCLS;
        /// <summary>
        /// Snapshot taken at each load, passed with the edited table as the basis for comparison.
        /// </summary>
        private DataTable dtGoc;
        private Button btnLuu;
        private DataGridView dgvXetNghiem;

        public FrmTamNgungXN(string taikhoan, string tenmay, string maBVBH)
        {
            this.taikhoan = taikhoan;
            this.tenmay = tenmay;
            objDmCLS = new DmCLSAdapter(maBVBH);
            btnLuu = Lab.Button("btnLuu", "Lưu");
            dgvXetNghiem = Lab.Grid("dgvXetNghiem");
            // Lab.Grid makes the grid read-only, so it is reopened here and each column but
            // tamngung is locked again after every binding.
            dgvXetNghiem.ReadOnly = false;
            dgvXetNghiem.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn c in dgvXetNghiem.Columns) c.ReadOnly = c.Name != "tamngung";
            };
            Controls.Add(dgvXetNghiem);
            Controls.Add(Lab.Strip(btnLuu, Lab.Label("Đánh dấu [Tạm ngưng] các xét nghiệm tạm ngưng thực hiện")));
            btnLuu.Click += btnLuu_Click;
            ClientSize = new System.Drawing.Size(800, 600);
            Name = "FrmTamNgungXN";
            Text = "Tạm ngưng xét nghiệm";
            Load += (s, e) => LoadData();
        }

        private void LoadData()
        {
            try
            {
                DataTable dt = objDmCLS.GetTamNgungXN();
                // The copy is taken before binding, so edits made in the grid never reach it.
                dtGoc = dt.Copy();
                dgvXetNghiem.DataSource = dt;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh mục xét nghiệm.", ex);
            }
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataTable dt = dgvXetNghiem.DataSource as DataTable;
            if (dt == null) return;
            // EndEdit commits the open cell and EndCurrentEdit pushes it into its DataRow; without
            // both, the last tick made could be missing from dt.
            dgvXetNghiem.EndEdit();
            BindingContext[dt].EndCurrentEdit();
            try
            {
                objDmCLS.UpdateTamNgungXN(dt, dtGoc, taikhoan, tenmay);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu tạm ngưng xét nghiệm.", ex);
            }
        }
    }
}
