/*
 * Helpers shared by the laboratory worklists: factories for the controls they lay out, and read
 * queries run with Npgsql on the application's shared connection. FrmDanhSachTC, for one, fetches
 * orders with ChiDinh, adds a state text with WithTrangThai and binds with Bind, which keeps the
 * selected order across reloads. Grids from Grid rename their headings from Headers after each
 * binding. Fields and Fill share a dictionary keyed by column name, so boxes built once can be
 * refilled from any row that has those columns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Npgsql;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>What the laboratory worklists share: their controls and the queries none of the data layer's members serves.</summary>
    internal static class Lab
    {
        /// <summary>A read-only grid of whole rows, filling its place.</summary>
        public static DataGridView Grid(string name)
        {
            var g = new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            // Columns are regenerated from the table at each binding, so headings are renamed
            // every time; names missing from Headers keep the column name.
            g.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn c in g.Columns)
                {
                    string text;
                    if (Headers.TryGetValue(c.Name, out text)) c.HeaderText = text;
                }
                // Resized after renaming, because header text counts toward AllCells widths.
                g.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            };
            return g;
        }

        /// <summary>The columns' headings, by the name the queries give them.</summary>
        static readonly System.Collections.Generic.Dictionary<string, string> Headers = new System.Collections.Generic.Dictionary<string, string>
        {
            { "mabn", "Mã BN" }, { "makb", "Mã KB" }, { "maba", "Mã BA" }, { "hoten", "Họ tên" }, { "gioitinh", "Giới tính" }, { "gioitinhc", "Giới tính" },
            { "ngaykcb", "Ngày chỉ định" }, { "manv", "Mã BS" }, { "bschidinh", "BS chỉ định" }, { "madt", "Đối tượng" }, { "soxn", "Số XN" },
            { "dalaymau", "Đã lấy mẫu" }, { "daketqua", "Đã có KQ" }, { "macls", "Mã XN" }, { "tencls", "Tên xét nghiệm" }, { "ketqua", "Kết quả" },
            { "batthuong", "Bất thường" }, { "dvt", "Đơn vị" }, { "min", "Min" }, { "max", "Max" }, { "trisobt", "Trị số BT" }, { "dath", "TT" },
            { "trangthai", "Trạng thái" }, { "maloai", "Loại" }, { "giolaymau", "Giờ lấy mẫu" }, { "lanthu", "Lần thử" }, { "mamay", "Máy XN" },
            { "soid", "SID" }, { "sttngay", "STT" }, { "ngayth", "Ngày lấy mẫu" }, { "dagui", "Gửi" }, { "ngayxn", "Ngày KQ" }, { "ngaykq", "Ngày KQ" },
            { "bsxetnghiem", "Người thực hiện" }, { "taikhoan", "Tài khoản" }, { "chon", "Chọn" }, { "holot", "Họ lót" }, { "ten", "Tên" },
            { "stuoi", "Tuổi" }, { "noitru", "Nội trú" }, { "tendv", "Khoa chỉ định" }, { "soluong", "Số lượng" }, { "chandoan", "Chẩn đoán" },
            { "macd", "Mã" }, { "tencd", "Chẩn đoán" }, { "nhanxet", "Nhận xét" }, { "tenloai", "Loại XN" }, { "tamngung", "Tạm ngưng" },
            { "mau", "Mẫu" }, { "ngaynhan", "Ngày nhận" }, { "am", "Âm tính" }, { "afb", "AFB" }, { "mot_cong", "1+" }, { "hai_cong", "2+" }, { "ba_cong", "3+" }
        };

        /// <summary>The top strip of a worklist: its filter and commands, left to right.</summary>
        public static FlowLayoutPanel Strip(params Control[] controls)
        {
            var p = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4), WrapContents = false };
            foreach (Control c in controls)
            {
                // Labels get a 7-pixel top margin so their text sits lower beside the taller
                // buttons and boxes.
                if (c is Label) { c.AutoSize = true; c.Margin = new Padding(3, 7, 3, 0); }
                p.Controls.Add(c);
            }
            return p;
        }

        public static Button Button(string name, string text)
        {
            return new Button { Name = name, Text = text, AutoSize = true };
        }

        public static DateTimePicker Date(string name, DateTime value)
        {
            // The time part is dropped; ChiDinh compares dates only.
            return new DateTimePicker { Name = name, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy", Width = 100, Value = value.Date };
        }

        public static Label Label(string text)
        {
            return new Label { Text = text };
        }

        /// <summary>Two parts, the first above the second, a splitter between.</summary>
        public static Panel Split(Control first, Control second, int firstHeight)
        {
            var p = new Panel { Dock = DockStyle.Fill };
            var top = new Panel { Dock = DockStyle.Top, Height = firstHeight };
            first.Dock = DockStyle.Fill;
            top.Controls.Add(first);
            second.Dock = DockStyle.Fill;
            // Added fill first, splitter second and top part last; the last added docks first, so
            // the top panel takes the top edge, the splitter sits under it, and second fills the
            // rest.
            p.Controls.Add(second);
            p.Controls.Add(new Splitter { Dock = DockStyle.Top });
            p.Controls.Add(top);
            return p;
        }

        /// <summary>Binds the table and selects again the row whose key columns hold the values the selected one held.</summary>
        public static void Bind(DataGridView grid, DataTable dt, params string[] keys)
        {
            // The key is captured before rebinding, because changing DataSource drops the current
            // row.
            DataRow cu = Current(grid);
            object[] key = cu == null ? null : keys.Select(k => cu[k]).ToArray();
            grid.DataSource = dt;
            // If nothing was selected, the grid keeps its own default current row.
            if (key == null) return;
            foreach (DataGridViewRow r in grid.Rows)
            {
                var row = ((DataRowView)r.DataBoundItem).Row;
                // Every key column must match, compared value by value with Equals, for example
                // all of mabn, makb, macls and ngaykcb.
                if (keys.Select(k => row[k]).SequenceEqual(key))
                {
                    // The first visible cell is used because a hidden cell can't be made current.
                    grid.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    return;
                }
            }
        }

        /// <summary>The selected row's data, or null.</summary>
        public static DataRow Current(DataGridView grid)
        {
            // Null when there is no current row or the row isn't bound to a DataRowView.
            var v = grid.CurrentRow?.DataBoundItem as DataRowView;
            return v?.Row;
        }

        public static DataTable Query(string sql, params NpgsqlParameter[] ps)
        {
            return LibraryApp.NpgsqlHelper.ExecuteDataTable(LibraryApp.ClsConnection.conn, CommandType.Text, sql, ps);
        }

        /// <summary>The orders of one kind of test (dmcls.maloai, "" for the general tests) made in the period, one row a test.</summary>
        public static DataTable ChiDinh(string maloai, DateTime tuNgay, DateTime denNgay)
        {
            // "" selects every test with kho 'XN' except the kinds ST, TC, DOM and CV19. Any other
            // value selects that maloai exactly.
            string loai = maloai == "" ? " cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') " : " cls.maloai = @maloai ";
            // Only rows with xoa = 0 are returned. The range is inclusive by date, so equal dates
            // cover that whole day. The patient table is LEFT JOINed, so orders without a patient
            // row still appear. gioitinh 1 gives "Nam" and anything else, null included, "Nữ".
            // Null maba, noitru, manv and dath come back as '' or 0.
            return Query(" SELECT ls.mabn, ls.makb, COALESCE(ls.maba,'') AS maba, COALESCE(ls.noitru,0) AS noitru, (bn.holot || ' ' || bn.ten) AS hoten," +
                "        CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh, ls.macls, cls.tencls, ls.ngaykcb, COALESCE(ls.manv,'') AS manv," +
                "        COALESCE(ls.dath,0) AS dath" +
                " FROM current.chidinhcls ls" +
                "      JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "      LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn" +
                " WHERE ls.xoa = 0 AND " + loai + " AND ls.ngaykcb::date BETWEEN @tungay::date AND @denngay::date" +
                " ORDER BY ls.ngaykcb, bn.ten",
                new NpgsqlParameter("maloai", maloai), new NpgsqlParameter("tungay", tuNgay), new NpgsqlParameter("denngay", denNgay));
        }

        /// <summary>The state of an order as chidinhcls.dath holds it.</summary>
        public static string TrangThai(object dath)
        {
            // Any code other than 1 to 4, 0 included, reads as "Chưa thực hiện".
            switch (Convert.ToInt32(dath))
            {
                case 1: return "Đã có kết quả";
                case 2: return "Đã lấy mẫu";
                case 3: return "Đang thực hiện";
                case 4: return "Đã nhận bệnh phẩm";
                default: return "Chưa thực hiện";
            }
        }

        /// <summary>Adds the state's text beside dath.</summary>
        public static DataTable WithTrangThai(DataTable dt)
        {
            // The column is added to the table passed in, so calling this twice on one table
            // throws for a duplicate column.
            dt.Columns.Add("trangthai", typeof(string));
            foreach (DataRow r in dt.Rows) r["trangthai"] = TrangThai(r["dath"]);
            return dt;
        }

        /// <summary>Labelled text boxes (named "txt" + key) in rows of two, for the pairs key, label; the boxes by key.</summary>
        public static TableLayoutPanel Fields(System.Collections.Generic.Dictionary<string, TextBox> boxes, params string[] pairs)
        {
            var t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true };
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            // Pairs are read two at a time, and a trailing odd element is ignored: 5 items give 2
            // boxes.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                var box = new TextBox { Name = "txt" + pairs[i], Dock = DockStyle.Fill };
                // A repeated key keeps only the later box in the dictionary, although both are
                // laid out.
                boxes[pairs[i]] = box;
                // Label and box fill cells left to right, so the four columns hold two pairs per
                // row.
                t.Controls.Add(new Label { Text = pairs[i + 1], AutoSize = true, Margin = new Padding(3, 6, 3, 0) });
                t.Controls.Add(box);
            }
            return t;
        }

        /// <summary>Fills the boxes from the row's columns of the same keys (empty without a row).</summary>
        public static void Fill(System.Collections.Generic.Dictionary<string, TextBox> boxes, DataRow dr)
        {
            foreach (var b in boxes)
                b.Value.Text = dr != null && dr.Table.Columns.Contains(b.Key) ? dr[b.Key] + "" : "";
        }

        /// <summary>A table of these rows alone (same columns).</summary>
        public static DataTable Table(DataRow[] rows, DataTable of)
        {
            // Clone copies the columns without rows; ImportRow then copies each row's values and
            // state.
            DataTable dt = of.Clone();
            foreach (DataRow r in rows) dt.ImportRow(r);
            return dt;
        }
    }
}
