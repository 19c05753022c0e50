// Stand-in for the Janus WinForms controls (Janus.Windows.GridEX): the GridEX grid as a DataGridView bound to a
// DataTable (or a table of a DataSet). The designers' saved layouts are not read: the columns are those of the bound
// table (Key = caption = column name), in its order. A column named before the grid is bound (RootTable.Columns["x"])
// is made under that key and keeps its settings when the table brings it. Rows are not grouped, totalled or filtered;
// the appearance settings are kept, not drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.GridEX
{
    public enum EditType { TextBox, NoEdit }
    public enum FilterEditType { TextBox, NoEdit, NumericEdit }
    public enum FilterConditionOperator { Equal, Contains }
    public enum FilterMode { None, Automatic }
    public enum GroupMode { Default, Collapsed }
    public enum GroupRowVisualStyle { Default, UseRowStyle }
    public enum GroupTotals { Default, Never, Auto, Always }
    public enum HideSelection { Highlight, HighlightInactive }
    public enum InheritableBoolean { Default, True, False }
    public enum TextAlignment { Empty, Near, Center, Far }
    public enum TotalRowPosition { Default, BottomFixed }
    public enum TriState { Empty, True, False }
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }

    /// <summary>A saved grid layout. Its string is kept only: the columns come from the bound table.</summary>
    public class GridEXLayout
    {
        public string LayoutString { get; set; }
    }

    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public TriState FontBold { get; set; }
        public int Alpha { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    /// <summary>The arguments of a grid error (such as a wrong row number typed in the record navigator).</summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string errorMessage) { ErrorMessage = errorMessage; DisplayErrorMessage = true; }
        public string ErrorMessage { get; }
        public bool DisplayErrorMessage { get; set; }
    }

    /// <summary>A column of the grid, named by the field of the bound table it shows.</summary>
    public class GridEXColumn
    {
        readonly GridEX grid;
        bool visible = true;
        int width = -1;
        EditType editType;

        internal GridEXColumn(GridEX grid, string key) { this.grid = grid; Key = key; }

        public string Key { get; }
        public FilterEditType FilterEditType { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Apply(); } }
        public EditType EditType { get { return editType; } set { editType = value; Apply(); } }
        public int Width
        {
            get { DataGridViewColumn c = grid.ColumnOf(Key); return c != null ? c.Width : width; }
            set { width = value; Apply(); }
        }

        /// <summary>Puts this column's settings on the grid column that shows its field.</summary>
        internal void Apply()
        {
            DataGridViewColumn c = grid.ColumnOf(Key);
            if (c == null) return;
            c.Visible = visible;
            c.ReadOnly = editType == EditType.NoEdit;
            if (width >= 0) c.Width = width;
        }
    }

    public class GridEXColumnCollection : Collection<GridEXColumn>
    {
        readonly GridEX grid;
        internal GridEXColumnCollection(GridEX grid) { this.grid = grid; }

        /// <summary>The column of that key; with no layout, a column named before the table is bound is made here.</summary>
        public GridEXColumn this[string key]
        {
            get
            {
                GridEXColumn c = Find(key);
                if (c == null) Add(c = new GridEXColumn(grid, key));
                return c;
            }
        }

        internal GridEXColumn Find(string key)
        {
            foreach (GridEXColumn c in this)
                if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
    }

    /// <summary>The grouping of the rows. The stand-in groups nothing: with no saved layout there is no group to remove.</summary>
    public class GridEXGroupCollection
    {
        public void RemoveAt(int index) { }
    }

    public class GridEXTable
    {
        internal GridEXTable(GridEX grid) { Columns = new GridEXColumnCollection(grid); }
        public GridEXColumnCollection Columns { get; }
        public GridEXGroupCollection Groups { get; } = new GridEXGroupCollection();
    }

    /// <summary>A cell of a row: the value of its field. Its ToString is object's (the type name), as callers check.</summary>
    public class GridEXCell
    {
        readonly DataRowView row;
        readonly string key;
        internal GridEXCell(DataRowView row, string key) { this.row = row; this.key = key; }
        public object Value { get { return row[key]; } }
    }

    public class GridEXCellCollection
    {
        readonly DataRowView row;
        internal GridEXCellCollection(DataRowView row) { this.row = row; }

        /// <summary>The cell of that field, or null when the row has no such field.</summary>
        public GridEXCell this[string key]
        {
            get { return row != null && row.Row.Table.Columns.Contains(key) ? new GridEXCell(row, key) : null; }
        }
    }

    /// <summary>A row of the grid: the bound record (a DataRowView) and its cells.</summary>
    public class GridEXRow
    {
        internal GridEXRow(object dataRow) { DataRow = dataRow; Cells = new GridEXCellCollection(dataRow as DataRowView); }
        public object DataRow { get; }
        public GridEXCellCollection Cells { get; }
    }

    /// <summary>The grid: a DataGridView showing the records of DataSource (a DataTable, or DataSet + DataMember).</summary>
    public class GridEX : DataGridView
    {
        object dataSource;
        string dataMember = "";
        bool columnAutoResize;

        public GridEX()
        {
            RootTable = new GridEXTable(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            RowHeadersWidth = 24;
            BackgroundColor = SystemColors.Window;
        }

        public GridEXTable RootTable { get; }

        public new object DataSource { get { return dataSource; } set { dataSource = value; Bind(); } }
        public new string DataMember { get { return dataMember; } set { dataMember = value ?? ""; Bind(); } }

        /// <summary>The number of records bound.</summary>
        public int RecordCount { get { return Rows.Count; } }

        public bool ColumnAutoResize
        {
            get { return columnAutoResize; }
            set { columnAutoResize = value; AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        /// <summary>The rows of every bound record.</summary>
        public GridEXRow[] GetDataRows()
        {
            List<GridEXRow> rows = new List<GridEXRow>();
            foreach (DataGridViewRow r in Rows)
                if (!r.IsNewRow) rows.Add(new GridEXRow(r.DataBoundItem));
            return rows.ToArray();
        }

        /// <summary>The current row, or null when there is none.</summary>
        public GridEXRow GetRow()
        {
            return CurrentRow == null || CurrentRow.IsNewRow ? null : new GridEXRow(CurrentRow.DataBoundItem);
        }

        public GridEXLayout DesignTimeLayout { get; set; }
        public string BuiltInTextsData { get; set; }
        public FilterConditionOperator DefaultFilterRowComparison { get; set; }
        public FilterMode FilterMode { get; set; }
        public bool GroupByBoxVisible { get; set; }
        public GroupMode GroupMode { get; set; }
        public GroupRowVisualStyle GroupRowVisualStyle { get; set; }
        public GroupTotals GroupTotals { get; set; }
        public HideSelection HideSelection { get; set; }
        public bool RecordNavigator { get; set; }
        public InheritableBoolean TotalRow { get; set; }
        public TotalRowPosition TotalRowPosition { get; set; }
        public GridEXFormatStyle TotalRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle HeaderFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle SelectedFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle FocusCellFormatStyle { get; } = new GridEXFormatStyle();
        public VisualStyle VisualStyle { get; set; }
        public VisualStyleManager VisualStyleManager { get; set; }
        public bool UseCompatibleTextRendering { get; set; }

        /// <summary>Binds the grid to the table named by DataSource/DataMember; a DataTable named by its own name is the table.</summary>
        void Bind()
        {
            object list = dataSource;
            DataSet ds = dataSource as DataSet;
            if (ds != null && ds.Tables.Contains(dataMember)) list = ds.Tables[dataMember];
            base.DataMember = "";
            base.DataSource = list;
            SyncColumns();
        }

        /// <summary>The columns now are those of the table: those already named keep their settings.</summary>
        void SyncColumns()
        {
            List<GridEXColumn> columns = new List<GridEXColumn>();
            foreach (DataGridViewColumn c in Columns)
            {
                string key = string.IsNullOrEmpty(c.DataPropertyName) ? c.Name : c.DataPropertyName;
                columns.Add(RootTable.Columns.Find(key) ?? new GridEXColumn(this, key));
            }
            RootTable.Columns.Clear();
            foreach (GridEXColumn c in columns) { RootTable.Columns.Add(c); c.Apply(); }
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            SyncColumns();
            base.OnDataBindingComplete(e);
        }

        internal DataGridViewColumn ColumnOf(string key)
        {
            foreach (DataGridViewColumn c in Columns)
                if (string.Equals(c.DataPropertyName, key, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        /// <summary>A ticked check box goes to its record at once.</summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (CurrentCell is DataGridViewCheckBoxCell && !CurrentCell.ReadOnly) EndEdit();
        }
    }
}
