/*
 * Edits the rights of one user group at a time. Picking a group builds a grid of functions, the
 * module first and then each command of the tabs not left out, fills in the group's stored rights
 * and ticks its accounts. LoadNhom sets tbQuyen, which btnLuu_Click reads, so nothing is saved
 * before a group has been loaded. Saving runs in one transaction on ClsConnection.conn: for each
 * listed function it deletes the group's row and inserts a new one if any right is ticked, then it
 * replaces the group's accounts with the ticked ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Ribbon;
using LibraryApp;
using Npgsql;

namespace Role
{
    /// <summary>
    /// "Phân quyền": for a user group (current.dmnhomnd), the rights on the module and on each
    /// command of the ribbon's tabs (current.psquyennhom, by command Key), and the accounts in the
    /// group (current.psndnhom).
    /// </summary>
    public class FrmPhanQuyenND : Form
    {
        /// <summary>
        /// Quyen serves as the grid's column names and as the psquyennhom columns the save builds
        /// its INSERT from. It is also matched by index to TenQuyen for the headers, so the two
        /// arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] Quyen = { "xem", "nhap", "xuat", "xoa", "chinh", "admin", "fullcontrol" };
        private static readonly string[] TenQuyen = { "Xem", "Nhập", "Xuất", "Xóa", "Chỉnh", "Admin", "Toàn quyền" };

        private readonly Ribbon ribbon;
        private readonly string excludedTabs;
        private readonly string module;
        private ComboBox cboNhom;
        private DataGridView dgvQuyen;
        private CheckedListBox clbTaiKhoan;
        private Button btnLuu;
        private DataTable tbQuyen;

        /// <param name="excludedTabs">the Keys of the tabs left out, each followed by ';'</param>
        public FrmPhanQuyenND(Ribbon ribbon, string excludedTabs, string module, string taikhoan, string tenmay)
        {
            this.ribbon = ribbon;
            // Null becomes empty, so the Contains test in NewTable leaves every tab in.
            this.excludedTabs = excludedTabs ?? "";
            this.module = module;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            // the size first: the anchored controls keep their distances to the edges of the form they are added to
            ClientSize = new Size(900, 490);
            cboNhom = new ComboBox { Name = "cboNhom", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 10), Width = 200 };
            btnLuu = new Button { Name = "btnLuu", Text = "Lưu", Location = new Point(300, 9), Width = 80 };
            dgvQuyen = new DataGridView
            {
                Name = "dgvQuyen", Location = new Point(8, 42), Size = new Size(660, 440), AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            clbTaiKhoan = new CheckedListBox
            {
                Name = "clbTaiKhoan", Location = new Point(676, 42), Size = new Size(216, 440), CheckOnClick = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right
            };
            Controls.Add(new Label { Text = "Nhóm", Location = new Point(8, 13), AutoSize = true });
            Controls.Add(new Label { Text = "Tài khoản trong nhóm", Location = new Point(676, 13), AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right });
            Controls.AddRange(new Control[] { cboNhom, btnLuu, dgvQuyen, clbTaiKhoan });
            cboNhom.SelectedIndexChanged += (s, e) => LoadNhom();
            btnLuu.Click += btnLuu_Click;
            Name = "FrmPhanQuyenND";
            Text = "Phân quyền [" + module + "]";
            Load += FrmPhanQuyenND_Load;
        }

        private void FrmPhanQuyenND_Load(object sender, EventArgs e)
        {
            try
            {
                clbTaiKhoan.Items.Clear();
                foreach (DataRow dr in NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                    " SELECT taikhoan FROM current.dmnhanvien WHERE COALESCE(taikhoan,'') <> '' AND COALESCE(trangthai,'') = '1' ORDER BY taikhoan ").Rows)
                    clbTaiKhoan.Items.Add(dr["taikhoan"].ToString());
                // Both members are manhom, so SelectedValue is the group code that the queries
                // use.
                cboNhom.DisplayMember = cboNhom.ValueMember = "manhom";
                cboNhom.DataSource = NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                    " SELECT manhom FROM current.dmnhomnd ORDER BY manhom ");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách nhóm.", ex);
            }
        }

        /// <summary>The functions the rights are set on: the module, then each command of the tabs not left out.</summary>
        private DataTable NewTable()
        {
            var tb = new DataTable();
            tb.Columns.Add("chucnang", typeof(string));
            tb.Columns.Add("Chức năng", typeof(string));
            foreach (string q in Quyen) tb.Columns.Add(q, typeof(bool));
            // The module row comes first and uses the module name as its key. ClsBRole reads
            // fullcontrol on that key as a right on the whole module.
            tb.Rows.Add(module, "[" + module + "] Toàn phân hệ");
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                if (excludedTabs.Contains(tab.Key + ";")) continue;
                foreach (RibbonGroup group in tab.Groups)
                    foreach (CommandBase command in group.Commands)
                        tb.Rows.Add(command.Key, tab.Text + " / " + group.Text + " / " + (command.Text ?? "").Trim());
            }
            // Every right starts as false rather than DBNull, so the (bool) casts in btnLuu_Click
            // never meet a null.
            foreach (DataRow dr in tb.Rows)
                foreach (string q in Quyen) dr[q] = false;
            return tb;
        }

        private void LoadNhom()
        {
            // With nothing selected, the code is an empty string rather than null.
            string manhom = (cboNhom.SelectedValue ?? "").ToString();
            tbQuyen = NewTable();
            var dong = new Dictionary<string, DataRow>();
            // Keys are upper-cased both here and for the stored rows, so a stored chucnang matches
            // a command Key whatever its case. If two grid rows share a key, only the later one
            // receives the stored rights.
            foreach (DataRow dr in tbQuyen.Rows) dong[dr["chucnang"].ToString().ToUpper()] = dr;
            foreach (DataRow dr in NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                " SELECT * FROM current.psquyennhom WHERE manhom = @manhom ", new NpgsqlParameter("@manhom", manhom)).Rows)
            {
                DataRow row;
                // Stored rights for functions not in the grid, such as one on a tab left out, are
                // skipped here. The save also leaves them in the table, because it deletes only
                // the listed functions.
                if (!dong.TryGetValue(dr["chucnang"].ToString().ToUpper(), out row)) continue;
                foreach (string q in Quyen) row[q] = dr[q] != DBNull.Value && Convert.ToBoolean(dr[q]);
            }
            tbQuyen.AcceptChanges();
            dgvQuyen.DataSource = tbQuyen;
            dgvQuyen.Columns["chucnang"].Visible = false;
            dgvQuyen.Columns["Chức năng"].ReadOnly = true;
            dgvQuyen.Columns["Chức năng"].Width = 300;
            for (int i = 0; i < Quyen.Length; i++)
            {
                dgvQuyen.Columns[Quyen[i]].HeaderText = TenQuyen[i];
                dgvQuyen.Columns[Quyen[i]].Width = 50;
            }

            var thanhVien = new List<string>();
            foreach (DataRow dr in NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                " SELECT taikhoan FROM current.psndnhom WHERE manhom = @manhom ", new NpgsqlParameter("@manhom", manhom)).Rows)
                thanhVien.Add(dr["taikhoan"].ToString());
            // Only accounts with a taikhoan and trangthai '1' are listed, and the save rewrites
            // membership from this list. A member account that is not listed therefore drops out
            // of the group on Lưu.
            for (int i = 0; i < clbTaiKhoan.Items.Count; i++)
                clbTaiKhoan.SetItemChecked(i, thanhVien.Contains(clbTaiKhoan.Items[i].ToString()));
        }

        /// <summary>Replaces the group's rights on the listed functions and its accounts with what is ticked.</summary>
        private void btnLuu_Click(object sender, EventArgs e)
        {
            if (cboNhom.SelectedValue == null || tbQuyen == null) return;
            // EndEdit pushes a tick that is still being edited into tbQuyen before the rows are
            // read.
            dgvQuyen.EndEdit();
            string manhom = cboNhom.SelectedValue.ToString();
            NpgsqlTransaction trans = ClsConnection.conn.BeginTransaction();
            try
            {
                foreach (DataRow dr in tbQuyen.Rows)
                {
                    string chucnang = dr["chucnang"].ToString();
                    // The delete matches chucnang without regard to case, so a stored row that
                    // differs from the Key only in case is replaced too.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text,
                        " DELETE FROM current.psquyennhom WHERE manhom = @manhom AND UPPER(chucnang) = UPPER(@chucnang) ",
                        new NpgsqlParameter("@manhom", manhom), new NpgsqlParameter("@chucnang", chucnang));
                    bool co = false;
                    // A function with no right ticked gets no row at all, and that is how a right
                    // is taken away.
                    foreach (string q in Quyen) co |= (bool)dr[q];
                    if (!co) continue;
                    var ps = new List<NpgsqlParameter> { new NpgsqlParameter("@manhom", manhom), new NpgsqlParameter("@chucnang", chucnang) };
                    foreach (string q in Quyen) ps.Add(new NpgsqlParameter("@" + q, (bool)dr[q]));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text,
                        " INSERT INTO current.psquyennhom (manhom, chucnang, " + string.Join(", ", Quyen) + ") " +
                        " VALUES (@manhom, @chucnang, @" + string.Join(", @", Quyen) + ") ", ps.ToArray());
                }
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, " DELETE FROM current.psndnhom WHERE manhom = @manhom ",
                    new NpgsqlParameter("@manhom", manhom));
                foreach (object taikhoan in clbTaiKhoan.CheckedItems)
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, " INSERT INTO current.psndnhom (manhom, taikhoan) VALUES (@manhom, @taikhoan) ",
                        new NpgsqlParameter("@manhom", manhom), new NpgsqlParameter("@taikhoan", taikhoan.ToString()));
                // A failure in any statement rolls back every delete and insert, leaving both
                // rights and accounts as they were.
                trans.Commit();
                tbQuyen.AcceptChanges();
                MsgBoxAdv.Information("Đã lưu phân quyền nhóm " + manhom + ".");
            }
            catch (Exception ex)
            {
                trans.Rollback();
                MsgBoxAdv.Error("Lỗi lưu phân quyền.", ex);
            }
            finally
            {
                trans.Dispose();
            }
        }
    }
}
