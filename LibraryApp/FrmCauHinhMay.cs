/*
 * Dialog that reads and writes this computer's configuration row for one module. On load it fills
 * the department list and then selects the stored department, room and workstation name. Changing
 * the department reloads the room list through its selection handler. Saving updates the row keyed
 * by computer name and module, inserts one when none matched, and runs both steps in one
 * transaction on the shared connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// "Cấu hình máy": sets this workstation's department, room and workstation name for a module
    /// (one row of current.cauhinhmay per computer name and module).
    /// </summary>
    public class FrmCauHinhMay : Form
    {
        /// <summary>The program modules a workstation is configured for; the name is the module key stored in the tables.</summary>
        public enum HopitalModule
        {
            Laboratory,
            Subclinical,
            Overview
        }

        private readonly HopitalModule module;
        private ComboBox cboKhoa;
        private ComboBox cboPhong;
        private TextBox txtTenMay;
        private TextBox txtTenMayW;
        private Button btnLuu;
        private Button btnDong;

        public FrmCauHinhMay(Janus.Windows.Common.VisualStyle visualStyle, HopitalModule module)
        {
            this.module = module;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            cboKhoa = new ComboBox { Name = "cboKhoa", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 16), Width = 260 };
            cboPhong = new ComboBox { Name = "cboPhong", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 48), Width = 260 };
            txtTenMay = new TextBox { Name = "txtTenMay", Location = new Point(130, 80), Width = 260 };
            txtTenMayW = new TextBox { Name = "txtTenMayW", Location = new Point(130, 112), Width = 260, ReadOnly = true };
            btnLuu = new Button { Name = "btnLuu", Text = "Lưu", Location = new Point(214, 150), Width = 85 };
            btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(305, 150), Width = 85, DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "Khoa / phòng ban", Location = new Point(16, 19), AutoSize = true });
            Controls.Add(new Label { Text = "Phòng", Location = new Point(16, 51), AutoSize = true });
            Controls.Add(new Label { Text = "Tên máy", Location = new Point(16, 83), AutoSize = true });
            Controls.Add(new Label { Text = "Tên máy Windows", Location = new Point(16, 115), AutoSize = true });
            Controls.AddRange(new Control[] { cboKhoa, cboPhong, txtTenMay, txtTenMayW, btnLuu, btnDong });
            cboKhoa.SelectedIndexChanged += cboKhoa_SelectedIndexChanged;
            btnLuu.Click += btnLuu_Click;
            AcceptButton = btnLuu;
            CancelButton = btnDong;
            ClientSize = new Size(410, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmCauHinhMay";
            Text = "Cấu hình máy [" + module + "]";
            Load += FrmCauHinhMay_Load;
        }

        private void FrmCauHinhMay_Load(object sender, EventArgs e)
        {
            try
            {
                // DisplayMember and ValueMember are set before DataSource so the binding uses
                // these columns from the start.
                cboKhoa.DisplayMember = "tendv";
                cboKhoa.ValueMember = "madv";
                cboKhoa.DataSource = NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                    " SELECT madv, tendv FROM current.dmdonvi WHERE COALESCE(xoa,0) = 0 ORDER BY madv ");
                txtTenMayW.Text = Environment.MachineName;
                DataRow dr = CauHinhMay.GetRow(Environment.MachineName, module.ToString());
                if (dr != null)
                {
                    // The department is selected first: changing it raises SelectedIndexChanged,
                    // which reloads that department's rooms, and only then can the stored room be
                    // found in cboPhong.
                    cboKhoa.SelectedValue = dr["madv"].ToString();
                    cboPhong.SelectedValue = dr["maphong"].ToString();
                    txtTenMay.Text = dr["tenmay"].ToString();
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc cấu hình máy.", ex);
            }
        }

        private void cboKhoa_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboPhong.DisplayMember = "tenphong";
            cboPhong.ValueMember = "maphong";
            // Rooms are queried afresh on every department change; a null department selection is
            // sent as an empty code.
            cboPhong.DataSource = NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                " SELECT maphong, tenphong FROM current.dmphong WHERE madv = @madv ORDER BY maphong ",
                new NpgsqlParameter("@madv", (cboKhoa.SelectedValue ?? "").ToString()));
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // Both lists need a selection and the workstation name must not be blank; otherwise
            // nothing is written.
            if (cboKhoa.SelectedValue == null || cboPhong.SelectedValue == null || txtTenMay.Text.Trim().Equals(""))
            {
                MsgBoxAdv.Warning("Vui lòng chọn khoa, phòng và nhập tên máy.");
                return;
            }
            // One parameter array serves both the UPDATE and the INSERT, which works because
            // NpgsqlHelper clears each command's parameters after running it. tendv is stored from
            // the department name as displayed.
            NpgsqlParameter[] ps =
            {
                new NpgsqlParameter("@madv", cboKhoa.SelectedValue.ToString()),
                new NpgsqlParameter("@tendv", cboKhoa.Text),
                new NpgsqlParameter("@maphong", cboPhong.SelectedValue.ToString()),
                new NpgsqlParameter("@tenmay", txtTenMay.Text.Trim()),
                new NpgsqlParameter("@tenmayw", Environment.MachineName),
                new NpgsqlParameter("@module", module.ToString())
            };
            NpgsqlTransaction trans = ClsConnection.conn.BeginTransaction();
            try
            {
                // The match on computer name and module ignores letter case, as GetRow's does, so
                // a row stored in other case is updated rather than duplicated.
                int n = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text,
                    " UPDATE current.cauhinhmay SET madv = @madv, tendv = @tendv, maphong = @maphong, tenmay = @tenmay " +
                    " WHERE UPPER(tenmayw) = UPPER(@tenmayw) AND UPPER(module) = UPPER(@module) ", ps);
                // Zero rows updated means this computer has no row for the module yet, so one is
                // inserted with the same values.
                if (n == 0)
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text,
                        " INSERT INTO current.cauhinhmay (madv, tendv, maphong, tenmay, tenmayw, module) " +
                        " VALUES (@madv, @tendv, @maphong, @tenmay, @tenmayw, @module) ", ps);
                trans.Commit();
                // DialogResult is set only after the commit, so a modal dialog closes as saved
                // only when the row is stored.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure both statements are undone and the dialog stays open; the transaction
                // is disposed in finally either way.
                trans.Rollback();
                MsgBoxAdv.Error("Lỗi lưu cấu hình máy.", ex);
            }
            finally
            {
                trans.Dispose();
            }
        }
    }
}
