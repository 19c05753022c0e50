/*
 * Lists every row of current.system in a grid sorted by module, then by parameter name, and saves
 * only the rows whose value was changed. Reading happens on Load. On Lưu, the rows the DataTable
 * marks as Modified are sent one by one, name and value, to SystemAdapter.UpdateGiaTri, and the
 * dialog then closes with OK. A failure in either step shows an error and leaves the form open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Utilities.Configuration.Forms
{
    /// <summary>
    /// "Cấu hình dữ liệu": the system parameters (current.system) the programs read at sign-in and while
    /// they work, each with the explanation the program keeps in diengiai; a changed value is saved with
    /// SystemAdapter.UpdateGiaTri and read at the next sign-in.
    /// </summary>
    public class FrmCauHinh : Form
    {
        private DataGridView dgvThamSo;

        public FrmCauHinh()
        {
            dgvThamSo = Luoi.Tao("dgvThamSo", false);
            dgvThamSo.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Rows size to their content, and the explanation column wraps (set below), so a long
            // diengiai shows in full.
            dgvThamSo.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            Luoi.Cot(dgvThamSo, "tents", "Tham số", 200, true);
            Luoi.Cot(dgvThamSo, "diengiai", "Diễn giải", 0, true);
            // Of the four columns, only giatri is passed false here.
            Luoi.Cot(dgvThamSo, "giatri", "Giá trị", 160, false);
            Luoi.Cot(dgvThamSo, "module", "Phân hệ", 60, true);
            dgvThamSo.Columns["diengiai"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            var pnlNut = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            var btnLuu = new Button { Name = "btnLuu", Text = "Lưu", Location = new Point(8, 6), Width = 80 };
            // Đóng carries DialogResult.Cancel and is also the CancelButton, so it and Esc both
            // close without saving; Lưu has none and sets OK in code only after saving.
            var btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(94, 6), Width = 80, DialogResult = DialogResult.Cancel };
            pnlNut.Controls.AddRange(new Control[] { btnLuu, btnDong });
            Controls.Add(dgvThamSo);
            Controls.Add(pnlNut);
            btnLuu.Click += btnLuu_Click;
            CancelButton = btnDong;
            ClientSize = new Size(900, 560);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmCauHinh";
            Text = "Cấu hình dữ liệu";
            Load += (s, e) => LoadData();
        }

        private void LoadData()
        {
            try
            {
                // The grid is bound to the returned DataTable; btnLuu_Click casts the DataSource
                // back to that table.
                dgvThamSo.DataSource = LibraryApp.NpgsqlHelper.ExecuteDataTable(LibraryApp.ClsConnection.conn, CommandType.Text,
                    " SELECT tents, diengiai, giatri, module FROM current.system ORDER BY module, tents ");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc tham số hệ thống.", ex);
            }
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell being typed in, and EndCurrentEdit pushes it into its
            // DataRow, so that row is Modified before GetChanges runs; without them the last value
            // typed is not saved.
            dgvThamSo.EndEdit();
            BindingContext[dgvThamSo.DataSource].EndCurrentEdit();
            var dt = (DataTable)dgvThamSo.DataSource;
            // GetChanges returns null when nothing was modified; the null check then skips
            // straight to closing with OK.
            DataTable dtSua = dt.GetChanges(DataRowState.Modified);
            try
            {
                var objSystem = new SystemAdapter();
                if (dtSua != null)
                    foreach (DataRow dr in dtSua.Rows)
                        objSystem.UpdateGiaTri(dr["tents"].ToString(), dr["giatri"] + "");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu tham số hệ thống.", ex);
            }
        }
    }
}
