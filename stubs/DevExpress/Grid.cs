// Stand-in for DevExpress.XtraGrid 17.1 (not served by any registry): GridControl is a WinForms DataGridView; its
// GridView shows the view's visible columns (FieldName, Caption, width, display format, editability) over the
// DataSource, or every field when the view defines none, and answers the row, cell and selection calls by row handle
// (= row index in the grid). A CheckBoxRowSelect view has a check column: the ticked rows are the selected ones.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton First { get; } = new NavigatorButton();
    }

    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public string TextStringFormat { get; set; }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }
    public class GridLevelNodeCollection : List<GridLevelNode> { }
    public class GridLevelTree : GridLevelNode { }

    public class ViewRepositoryCollection : List<BaseView> { }

    public class GridControl : DataGridView
    {
        private BaseView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = Color.White;
            RowHeadersWidth = 24;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// The embedded navigator and its button settings are only stored; no navigator bar is
        /// drawn here, unlike DevExpress when UseEmbeddedNavigator is true.
        /// </summary>
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        /// <summary>
        /// Detail levels are not shown in this stub, where DevExpress shows a detail view under a
        /// master row for each level's relation.
        /// </summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) { value.GridControl = this; (value as GridView)?.Populate(); } }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            (mainView as GridView)?.Populate();
            base.OnDataSourceChanged(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn { public bool AllowEdit { get; set; } = true; }

    public class GridColumn : Component
    {
        private bool visible;
        internal GridView View;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        /// <summary>
        /// ColumnEdit is stored but each cell is a plain text box here; DevExpress shows and edits
        /// the cell with the assigned repository editor.
        /// </summary>
        public RepositoryItem ColumnEdit { get; set; }
        public bool Visible { get { return visible; } set { visible = value; View?.Populate(); } }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        /// <summary>
        /// Add alone does not rebuild the grid here, so a visible column added after the view is
        /// shown appears only at the next rebuild (AddRange, a Visible change, EndInit or a new
        /// data source); DevExpress shows it at once.
        /// </summary>
        protected override void InsertItem(int index, GridColumn item) { item.View = view; base.InsertItem(index, item); }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); view.Populate(); }
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName); } }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { (this as GridView)?.Populate(); }
    }

    public class ColumnView : BaseView
    {
        public ColumnView() { Columns = new GridColumnCollection(this as GridView); }
        public GridColumnCollection Columns { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GroupDrawMode { Default, Standard, Office }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView
    {
        /// <summary>
        /// ShowGroupPanel, ShowAutoFilterRow and GroupDrawMode are only stored; no group panel or
        /// filter row is drawn here, as DevExpress draws them when set.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
    }

    public class GridOptionsCustomization { public bool AllowGroup { get; set; } = true; }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo> { }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo) { HitInfo = hitInfo; }
        public GridHitInfo HitInfo { get; }
        public DXPopupMenu Menu { get; } = new DXPopupMenu();
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridView : ColumnView
    {
        public const int InvalidRowHandle = int.MinValue;
        private const string CheckColumn = "\u0001select";
        private GridControl hooked;

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public int GroupCount { get; set; }
        public string NewItemRowText { get; set; }
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event ProgressChangedEventHandler PrintExportProgress;

        private bool CheckBoxes { get { return OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect; } }

        /// <summary>(Re)builds the grid's columns from this view's visible columns, or from the data source's fields.</summary>
        internal void Populate()
        {
            var g = GridControl;
            if (g == null || g.MainView != this) return;
            if (hooked != g) { hooked = g; g.MouseUp += OnMouseUp; g.DataBindingComplete += (s, e) => ApplySort(); }
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.AllowUserToAddRows = OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.AllowAddRows != DefaultBoolean.False;
            g.Columns.Clear();
            if (CheckBoxes) g.Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumn, HeaderText = "", Width = 28 });
            IEnumerable<GridColumn> columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
            if (Columns.Count == 0) columns = Fields(g.DataSource).Select(f => new GridColumn { FieldName = f, Caption = f });
            foreach (var c in columns.ToList())
            {
                var column = new DataGridViewTextBoxColumn
                {
                    Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name, DataPropertyName = c.FieldName, HeaderText = c.Caption ?? c.FieldName,
                    FillWeight = c.Width > 0 ? c.Width : 75, ReadOnly = !c.OptionsColumn.AllowEdit, Tag = c
                };
                if (c.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(c.DisplayFormat.FormatString)) column.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                // Only a centered header is carried over; other header alignments and the rest of
                // AppearanceHeader are dropped, while DevExpress applies them.
                if (c.AppearanceHeader.Options.UseTextOptions && c.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Center)
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                g.Columns.Add(column);
            }
            ApplySort();
        }

        private static IEnumerable<string> Fields(object source)
        {
            if (source is DataSet ds && ds.Tables.Count > 0) source = ds.Tables[0];
            if (source is DataTable dt) return dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
            if (source is DataView dv) return dv.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
            // Any other source, such as a list of objects, yields no fields, so a view without
            // columns over it shows none; DevExpress builds columns from the objects' public
            // properties.
            return new string[0];
        }

        private void ApplySort()
        {
            var g = GridControl;
            // Only the first sort entry is applied and GroupCount is ignored, so there is no
            // multi-column sort or grouping here; DevExpress sorts by every entry and groups by
            // the first GroupCount of them.
            var sort = SortInfo.FirstOrDefault();
            var column = sort == null ? null : g.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == sort.Column);
            if (column != null && g.DataSource != null && g.SortedColumn != column && sort.SortOrder != ColumnSortOrder.None)
                g.Sort(column, sort.SortOrder == ColumnSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }

        public int RowCount { get { var g = GridControl; return g == null ? 0 : g.Rows.Count - (g.AllowUserToAddRows ? 1 : 0); } }

        /// <summary>The focused row's handle (its index), or InvalidRowHandle when the grid has no rows.</summary>
        public int FocusedRowHandle
        {
            get
            {
                var g = GridControl;
                if (g?.CurrentCell != null && g.CurrentCell.RowIndex < RowCount) return g.CurrentCell.RowIndex;
                return RowCount > 0 ? 0 : InvalidRowHandle;
            }
            set
            {
                var g = GridControl;
                // Negative handles, such as DevExpress's new-item-row handle, are ignored here and
                // focus stays where it was; DevExpress moves focus to that row.
                if (g == null || value < 0 || value >= RowCount) return;
                var cell = g.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) g.CurrentCell = cell;
                if (!g.MultiSelect) { g.ClearSelection(); g.Rows[value].Selected = true; }
            }
        }

        public object GetRow(int rowHandle)
        {
            var g = GridControl;
            return g != null && rowHandle >= 0 && rowHandle < RowCount ? g.Rows[rowHandle].DataBoundItem : null;
        }

        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var item = GetRow(rowHandle);
            if (item is DataRowView view) return view.Row.Table.Columns.Contains(fieldName) ? view[fieldName] : null;
            return item == null ? null : TypeDescriptor.GetProperties(item)[fieldName]?.GetValue(item);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column.FieldName); }

        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return "";
            var value = GetRowCellValue(rowHandle, column.FieldName);
            return column.DisplayFormat.FormatType == FormatType.None ? Convert.ToString(value) : column.DisplayFormat.Format(value);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var item = GetRow(rowHandle);
            if (item == null) return;
            if (item is DataRowView view) view.Row[fieldName] = value ?? DBNull.Value;
            else TypeDescriptor.GetProperties(item)[fieldName]?.SetValue(item, value);
            GridControl.InvalidateRow(rowHandle);
        }

        /// <summary>The ticked rows (check-box selection), else the selected rows, else the focused row.</summary>
        public int[] GetSelectedRows()
        {
            var g = GridControl;
            if (g == null || RowCount == 0) return new int[0];
            if (CheckBoxes)
                return Enumerable.Range(0, RowCount).Where(i => Equals(g.Rows[i].Cells[CheckColumn].Value, true)).ToArray();
            var rows = g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i < RowCount).OrderBy(i => i).ToArray();
            return rows.Length > 0 ? rows : new[] { FocusedRowHandle };
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
            var g = GridControl;
            var hit = g.HitTest(e.X, e.Y);
            var info = new GridHitInfo
            {
                InDataRow = hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0 && hit.RowIndex < RowCount,
                RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : InvalidRowHandle,
                Column = hit.ColumnIndex >= 0 ? g.Columns[hit.ColumnIndex].Tag as GridColumn : null
            };
            if (info.InDataRow) FocusedRowHandle = hit.RowIndex;
            var args = new PopupMenuShowingEventArgs(info);
            PopupMenuShowing(this, args);
            if (args.Menu.Items.Count == 0) return;
            var menu = new ContextMenuStrip();
            foreach (var item in args.Menu.Items) { menu.Items.Add(item.Caption, item.Image, (s, a) => item.OnClick()); }
            menu.Show(g, e.Location);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InDataRow { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Layout { internal class Namespace { } }
