/*
 * Builds its whole window in code and runs the query only when the form loads, so AddRowCondition
 * calls made before the form is shown are already in the list. The loaded DataTable is bound to
 * the grid and narrowed through its DefaultView.RowFilter. Filter reruns on every keystroke in the
 * search box and on every change of condition. Pick stores the grid's current row, sets
 * DialogResult OK and closes; Escape and Đóng close without setting DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Npgsql;

namespace DanhMucB
{
    /// <summary>
    /// Pick list over a query: the rows it returns in a grid (headers in the order of its columns), narrowed as one
    /// types in the search box on the chosen condition (a column added with AddRowCondition). Enter or a double-click
    /// picks the current row into resultRow; Escape closes with resultRow null.
    /// </summary>
    public class FrmFind : Form
    {
        public GridEX dgDanhMuc;
        /// <summary>The row picked, or null when the list was closed without a pick.</summary>
        public GridEXRow resultRow;

        readonly string sql;
        readonly string[] headers;
        readonly NpgsqlConnection conn;
        readonly List<KeyValuePair<string, string>> conditions = new List<KeyValuePair<string, string>>();
        readonly TextBox txtTim = new TextBox { Dock = DockStyle.Fill };
        /// <summary>
        /// DropDownList lets only the listed captions be chosen, so a selected index points into
        /// conditions, which is filled in the same order.
        /// </summary>
        readonly ComboBox cboDieuKien = new ComboBox { Dock = DockStyle.Right, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
        DataTable data;

        public FrmFind(Janus.Windows.Common.VisualStyle visualStyle, string sql, string title, string[] headers, NpgsqlConnection conn)
        {
            this.sql = sql;
            // A null header list is treated as empty, which leaves the query's own column names.
            this.headers = headers ?? new string[0];
            this.conn = conn;
            Text = title;
            Size = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            // KeyPreview sends keys to the form's OnKeyDown before the focused control, so Enter
            // and Escape work from the search box too.
            KeyPreview = true;
            dgDanhMuc = new GridEX { Dock = DockStyle.Fill, ReadOnly = true, ColumnAutoResize = true };
            var top = new Panel { Dock = DockStyle.Top, Height = 26, Padding = new Padding(2) };
            top.Controls.Add(txtTim);
            top.Controls.Add(cboDieuKien);
            top.Controls.Add(new Label { Dock = DockStyle.Left, Width = 60, Text = "Tìm:", TextAlign = ContentAlignment.MiddleLeft });
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var btnDong = new Button { Text = "Đó&ng", Width = 90 };
            var btnChon = new Button { Text = "&Chọn", Width = 90 };
            bottom.Controls.Add(btnDong);
            bottom.Controls.Add(btnChon);
            // The Fill grid is added first, so the Top and Bottom panels added after it are docked
            // first and the grid takes the space left between them.
            Controls.Add(dgDanhMuc);
            Controls.Add(top);
            Controls.Add(bottom);

            btnChon.Click += (s, e) => Pick();
            btnDong.Click += (s, e) => Close();
            // A negative RowIndex does not pick.
            dgDanhMuc.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Pick(); };
            txtTim.TextChanged += (s, e) => Filter();
            cboDieuKien.SelectedIndexChanged += (s, e) => Filter();
            Load += (s, e) => LoadData();
        }

        /// <summary>Offers a column to search on, under its caption.</summary>
        public void AddRowCondition(string column, string caption)
        {
            conditions.Add(new KeyValuePair<string, string>(column, caption));
            cboDieuKien.Items.Add(caption);
            // The first condition added becomes selected; this raises Filter, which returns early
            // while data is still null.
            if (cboDieuKien.SelectedIndex < 0) cboDieuKien.SelectedIndex = 0;
        }

        void LoadData()
        {
            data = new DataTable();
            using (var cmd = new NpgsqlCommand(sql, conn))
            using (var da = new NpgsqlDataAdapter(cmd))
                da.Fill(data);
            dgDanhMuc.DataSource = data;
            // Captions apply by position; extra headers and extra columns are both left as they
            // are.
            for (int i = 0; i < headers.Length && i < dgDanhMuc.Columns.Count; i++)
                dgDanhMuc.Columns[i].HeaderText = headers[i];
            txtTim.Select();
        }

        void Filter()
        {
            if (data == null || cboDieuKien.SelectedIndex < 0) return;
            string column = conditions[cboDieuKien.SelectedIndex].Key;
            // A condition that names a column the query did not return leaves the current filter
            // in place.
            if (!data.Columns.Contains(column)) return;
            string text = txtTim.Text.Trim();
            // Escapes text for a DataColumn LIKE pattern: quotes are doubled, and [, ], % and *
            // are wrapped in brackets. So 50% becomes 50[%] and matches the literal percent sign.
            var escaped = new string(text.SelectMany(c => c == '\'' ? "''" : c == '[' || c == ']' || c == '%' || c == '*' ? "[" + c + "]" : c.ToString()).ToArray());
            // CONVERT lets numeric and date columns match typed text. For example, column ten with
            // text ab gives CONVERT([ten], 'System.String') LIKE '%ab%'; empty text clears the
            // filter.
            data.DefaultView.RowFilter = text == "" ? "" : "CONVERT([" + column + "], 'System.String') LIKE '%" + escaped + "%'";
        }

        void Pick()
        {
            resultRow = dgDanhMuc.GetRow();
            // With no current row, the form stays open.
            if (resultRow == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter picks even from the search box; Down moves focus from the search box into the
            // grid.
            if (e.KeyCode == Keys.Enter) { Pick(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { resultRow = null; Close(); e.Handled = true; }
            else if (e.KeyCode == Keys.Down && txtTim.Focused) dgDanhMuc.Select();
            base.OnKeyDown(e);
        }
    }
}
