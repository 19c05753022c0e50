/*
 * A grid dialog for picking one row of a DataTable. The constructor builds a read-only grid with a
 * column for each table column. Chon stores the focused row and closes the form with OK; closing
 * any other way leaves drResult null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace LORDELIX.Forms
{
    /// <summary>
    /// Picker over a catalogue: the rows of the table, one column per field with the given captions.
    /// Enter or a double-click takes the focused row into drResult; Escape closes with drResult null.
    /// </summary>
    public class FrmDanhMuc : DevExpress.XtraEditors.XtraForm
    {
        public GridControl dgDanhMuc;
        public GridView gviewDanhMuc;
        public DataRow drResult;

        public FrmDanhMuc(DataTable dt, string title, string[] captions)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 420);
            KeyPreview = true;
            dgDanhMuc = new GridControl { Dock = DockStyle.Fill, ReadOnly = true };
            gviewDanhMuc = new GridView();
            // A caption is used only when captions has an entry at that index. A null array, or an
            // index past its end, falls back to the column name.
            for (int i = 0; i < dt.Columns.Count; i++)
                gviewDanhMuc.Columns.Add(new GridColumn
                {
                    FieldName = dt.Columns[i].ColumnName,
                    Caption = captions != null && i < captions.Length ? captions[i] : dt.Columns[i].ColumnName,
                    VisibleIndex = i,
                    Visible = true
                });
            dgDanhMuc.MainView = gviewDanhMuc;
            dgDanhMuc.DataSource = dt;
            dgDanhMuc.DoubleClick += (s, e) => Chon();
            // KeyPreview lets the form see Enter and Escape before the grid does.
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { Chon(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) Close();
            };
            Controls.Add(dgDanhMuc);
        }

        private void Chon()
        {
            // A focused handle with no data row behind it, as on an empty table, gives null, and
            // then the form stays open.
            drResult = gviewDanhMuc.GetDataRow(gviewDanhMuc.FocusedRowHandle);
            if (drResult != null) { DialogResult = DialogResult.OK; Close(); }
        }
    }
}
