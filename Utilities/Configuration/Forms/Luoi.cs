using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>The grids of the configuration forms: plain DataGridViews with their columns given, bound by name.</summary>
    internal static class Luoi
    {
        public static DataGridView Tao(string name, bool readOnly)
        {
            return new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, ReadOnly = readOnly, AutoGenerateColumns = false, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
        }

        /// <summary>A column bound to the field ten; width 0 fills what is left.</summary>
        public static void Cot(DataGridView g, string ten, string tieuDe, int rong, bool chiDoc)
        {
            DataGridViewColumn c = ten == "chon" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
            c.Name = c.DataPropertyName = ten;
            c.HeaderText = tieuDe;
            c.ReadOnly = chiDoc;
            if (rong > 0) c.Width = rong;
            else c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            g.Columns.Add(c);
        }
    }
}
