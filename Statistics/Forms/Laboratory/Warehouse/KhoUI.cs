using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// What the reagent store's forms share: a bar of filters and commands, a grid with named columns, the month
    /// and year of a period, and the print of a grid (RptKho).
    /// </summary>
    internal static class KhoUI
    {
        /// <summary>A bar of the given number of rows across the top of parent (its height fixed: a bar sizing itself
        /// to its wrapped contents keeps an MDI child laying itself out under Mono).</summary>
        public static FlowLayoutPanel Bar(Control parent, int rows)
        {
            var p = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 * rows, Padding = new Padding(3), WrapContents = rows > 1 };
            parent.Controls.Add(p);
            return p;
        }

        /// <summary>Two panes filling parent, one above the other (Horizontal) or side by side (Vertical).</summary>
        public static SplitContainer Split(Control parent, Orientation orientation)
        {
            var s = new SplitContainer { Dock = DockStyle.Fill, Orientation = orientation };
            parent.Controls.Add(s);
            s.BringToFront();
            return s;
        }

        /// <summary>
        /// A grid filling parent. Each column is "field|caption|width", with "|format" to format numbers and
        /// "|*" to let the user type in it.
        /// </summary>
        public static DataGridView Grid(Control parent, string name, params string[] cols)
        {
            var g = new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                RowHeadersWidth = 24, BackgroundColor = SystemColors.Window
            };
            g.Columns.AddRange(Cols(cols));
            parent.Controls.Add(g);
            g.BringToFront();
            return g;
        }

        /// <summary>Grid columns from "field|caption|width[|format][|*]" (also what a print without a grid takes).</summary>
        public static DataGridViewColumn[] Cols(params string[] cols)
        {
            return cols.Select(c =>
            {
                string[] p = c.Split('|');
                var col = new DataGridViewTextBoxColumn { Name = p[0], DataPropertyName = p[0], HeaderText = p[1], Width = int.Parse(p[2]), ReadOnly = !p.Contains("*") };
                if (p.Length > 3 && p[3] != "*") { col.DefaultCellStyle.Format = p[3]; col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; }
                return (DataGridViewColumn)col;
            }).ToArray();
        }

        public static Button Button(Control bar, string name, string text, EventHandler click)
        {
            var b = new Button { Name = name, Text = text, AutoSize = true };
            b.Click += click;
            bar.Controls.Add(b);
            return b;
        }

        public static Label Label(Control bar, string text)
        {
            var l = new Label { Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            bar.Controls.Add(l);
            return l;
        }

        /// <summary>The month ("01".."12") and year of a period, set to thang/nam.</summary>
        public static void Ky(Control bar, string thang, string nam, out ComboBox cboThang, out NumericUpDown numNam)
        {
            Label(bar, "Tháng");
            cboThang = new ComboBox { Name = "cboThang", DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
            for (int i = 1; i <= 12; i++) cboThang.Items.Add(i.ToString("00"));
            cboThang.SelectedItem = thang;
            bar.Controls.Add(cboThang);
            Label(bar, "Năm");
            numNam = new NumericUpDown { Name = "numNam", Minimum = 2000, Maximum = 2100, Width = 65 };
            int n;
            numNam.Value = int.TryParse(nam, out n) && n >= 2000 && n <= 2100 ? n : DateTime.Today.Year;
            bar.Controls.Add(numNam);
        }

        /// <summary>The grid's row under the cursor, or null.</summary>
        public static DataRow Current(DataGridView g)
        {
            return g.CurrentRow == null ? null : (g.CurrentRow.DataBoundItem as DataRowView)?.Row;
        }

        /// <summary>Ends the grid's edit, so the table holds what was typed (also in the row still being edited).</summary>
        public static DataTable Commit(DataGridView g)
        {
            g.EndEdit();
            if (g.DataSource != null) g.BindingContext[g.DataSource].EndCurrentEdit();
            return g.DataSource as DataTable;
        }

        /// <summary>A decimal cell: "" and DBNull are 0.</summary>
        public static decimal Dec(object v)
        {
            return v == null || v == DBNull.Value || v.ToString().Trim() == "" ? 0 : Convert.ToDecimal(v);
        }

        /// <summary>Previews the grid's rows and columns under the hospital's and department's names.</summary>
        public static void Print(string tenSYT, string tenBV, string tendv, string title, string subtitle, DataGridView g, string nguoiLap)
        {
            DataTable dt = g.DataSource as DataTable ?? (g.DataSource as DataView)?.ToTable();
            Print(tenSYT, tenBV, tendv, title, subtitle, dt, g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToArray(), nguoiLap);
        }

        public static void Print(string tenSYT, string tenBV, string tendv, string title, string subtitle, DataTable dt, DataGridViewColumn[] cols, string nguoiLap)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                MsgBoxAdv.Warning("Không có dữ liệu để in!");
                return;
            }
            new RptKho(tenSYT, tenBV, tendv, title, subtitle, dt, cols, nguoiLap).ShowPreviewDialog();
        }
    }
}
