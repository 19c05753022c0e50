/*
 * Edits in memory the numbered places of one section's sheet (dtCauHinh: maloai, thutu, macls,
 * tencls) next to a list of the section's tests that have no place yet. The list is rebuilt from
 * dtCauHinh after each change. Tests are placed by button, double-click or a typed code, and
 * removed with Bỏ ra. These edits stay in dtCauHinh until Lưu sends it, with the antibiotic table
 * on the microbiology sheet, to CauHinhXN.Update along with tt37. Adding a place and clearing all
 * write to the database at once. The Thông tư 37 box switches which code columns are read and
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.BLLCLS;

namespace Utilities.Configuration.Forms
{
    /// <summary>
    /// The layout of one section's standard result sheet (cauhinhxn of maloai): which test prints at each
    /// numbered place (thutu), so in what order. The standard prints read it back (CauHinhXN.GetDataBy and
    /// KetQuaBenhNhan.GetKetQuaPhieuChuan); tests without a place print on the sheet of their type.
    /// "Thông tư 37" edits the places' codes of circular 37 (macls37, tests with dmcls.tt37 = 1).
    /// The microbiology sheet also names its antibiotics (cauhinhvisinh). Each FrmCauHinhPhieu* form of
    /// FrmMain2 is this form for its section; the plain, BT and 7 variants only print differently.
    /// </summary>
    public class FrmCauHinhPhieu : Form
    {
        /// <summary>
        /// The dictionary shared with FrmMain2; this form removes its own Name from it when it
        /// closes.
        /// </summary>
        private readonly Dictionary<string, int> ribbonMain;
        private readonly string maloai;
        private readonly bool coKhangSinh;
        private readonly CauHinhXN objCauHinhXN;
        private readonly CLS objCLS;
        private DataTable dtCauHinh;
        private DataTable dtKhangSinh;
        /// <summary>
        /// Either 0 or 1. It picks the code columns in LoadCauHinh and is passed to every lookup
        /// and save.
        /// </summary>
        private int tt37;
        /// <summary>
        /// The code the macls cell held when editing began, put back when a typed code is rejected.
        /// </summary>
        private string maclsCu = "";
        private DataGridView dgvCauHinh, dgvChuaCauHinh, dgvKhangSinh;
        private CheckBox chkTT37;

        /// <param name="maloai">the section: HH, SH, NT, CM, VS1 or ND</param>
        /// <param name="coKhangSinh">the microbiology sheet, with its antibiotics</param>
        protected FrmCauHinhPhieu(string text, string maloai, bool coKhangSinh, Dictionary<string, int> ribbonMain,
            int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            this.ribbonMain = ribbonMain;
            this.maloai = maloai;
            this.coKhangSinh = coKhangSinh;
            objCauHinhXN = new CauHinhXN(maBVBH);
            objCLS = new CLS(maBVBH);
            // The constructor is protected, so Name is the subclass's type name, which is the key
            // removed from ribbonMain on close.
            Name = GetType().Name;
            Text = text;
            // Controls are built before the try block because the loading code below uses chkTT37
            // and dgvKhangSinh.
            InitControls();
            FormClosed += (s, e) => this.ribbonMain.Remove(Name);
            try
            {
                // Runs before any read, with the sheet layout counts given to the form.
                objCauHinhXN.CreateTable(nHH, nSH, nNT, nCM, nVS, nND);
                // When hidden, the box cannot be checked, so tt37 stays 0.
                chkTT37.Visible = objCauHinhXN.CheckMaCLS37();
                if (coKhangSinh)
                {
                    // Runs on every opening, before the antibiotics are read.
                    objCauHinhXN.InsertCauHinhViSinh();
                    dtKhangSinh = objCauHinhXN.GetCauHinhViSinh();
                    dgvKhangSinh.DataSource = dtKhangSinh;
                }
                LoadCauHinh();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc cấu hình phiếu.", ex);
            }
        }

        private void InitControls()
        {
            var pnlNut = new Panel { Dock = DockStyle.Top, Height = 36 };
            chkTT37 = new CheckBox { Name = "chkTT37", Text = "Thông tư 37", Location = new Point(8, 9), AutoSize = true };
            var btnGan = new Button { Name = "btnGan", Text = "<< Đưa vào", Location = new Point(120, 6), Width = 90 };
            var btnBo = new Button { Name = "btnBo", Text = "Bỏ ra >>", Location = new Point(214, 6), Width = 90 };
            var btnThem = new Button { Name = "btnThem", Text = "Thêm vị trí", Location = new Point(308, 6), Width = 90 };
            var btnXoaHet = new Button { Name = "btnXoaHet", Text = "Xóa hết", Location = new Point(402, 6), Width = 90 };
            var btnLuu = new Button { Name = "btnLuu", Text = "Lưu", Location = new Point(496, 6), Width = 80 };
            var btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(580, 6), Width = 80 };
            pnlNut.Controls.AddRange(new Control[] { chkTT37, btnGan, btnBo, btnThem, btnXoaHet, btnLuu, btnDong });

            dgvCauHinh = Luoi.Tao("dgvCauHinh", false);
            Luoi.Cot(dgvCauHinh, "thutu", "Vị trí", 50, true);
            Luoi.Cot(dgvCauHinh, "macls", "Mã XN", 90, false);
            Luoi.Cot(dgvCauHinh, "tencls", "Tên xét nghiệm", 0, true);
            dgvChuaCauHinh = Luoi.Tao("dgvChuaCauHinh", true);
            Luoi.Cot(dgvChuaCauHinh, "macls", "Mã XN", 90, true);
            Luoi.Cot(dgvChuaCauHinh, "tencls", "Tên xét nghiệm", 0, true);
            Luoi.Cot(dgvChuaCauHinh, "trisobt", "Trị số bình thường", 110, true);
            Luoi.Cot(dgvChuaCauHinh, "dvt", "Đơn vị", 60, true);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(dgvCauHinh);
            if (coKhangSinh)
            {
                dgvKhangSinh = Luoi.Tao("dgvKhangSinh", false);
                Luoi.Cot(dgvKhangSinh, "thutu", "STT", 50, true);
                Luoi.Cot(dgvKhangSinh, "tenkhangsinh", "Kháng sinh", 0, false);
                var splitPhai = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
                splitPhai.Panel1.Controls.Add(dgvChuaCauHinh);
                splitPhai.Panel2.Controls.Add(dgvKhangSinh);
                split.Panel2.Controls.Add(splitPhai);
            }
            else
            {
                split.Panel2.Controls.Add(dgvChuaCauHinh);
            }
            Controls.Add(split);
            Controls.Add(pnlNut);
            ClientSize = new Size(900, 560);
            // Splits the panes evenly once the size is known; with the 900-wide client area the
            // splitter sits at 450.
            Load += (s, e) => split.SplitterDistance = ClientSize.Width / 2;

            chkTT37.CheckedChanged += chkTT37_CheckedChanged;
            btnGan.Click += (s, e) => GanXetNghiem();
            // RowIndex is -1 on the header, so double-clicking a column header places nothing.
            dgvChuaCauHinh.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) GanXetNghiem(); };
            btnBo.Click += btnBo_Click;
            btnThem.Click += btnThem_Click;
            btnXoaHet.Click += btnXoaHet_Click;
            btnLuu.Click += btnLuu_Click;
            btnDong.Click += (s, e) => Close();
            // Saved before editing so CellEndEdit can tell a new code from the old one.
            dgvCauHinh.CellBeginEdit += (s, e) => maclsCu = dgvCauHinh.Rows[e.RowIndex].Cells["macls"].Value + "";
            dgvCauHinh.CellEndEdit += dgvCauHinh_CellEndEdit;
        }

        /// <summary>The places of the section with the test in each (macls, or macls37 under circular 37).</summary>
        private void LoadCauHinh()
        {
            // Under circular 37, macls37 and tencls37 are read, but they are stored under macls
            // and tencls, so the grid, lookups and save use one set of column names.
            string cot = tt37 == 1 ? "37" : "";
            dtCauHinh = new DataTable();
            dtCauHinh.Columns.Add("maloai", typeof(string));
            // Decimal, because btnThem_Click casts thutu to decimal.
            dtCauHinh.Columns.Add("thutu", typeof(decimal));
            dtCauHinh.Columns.Add("macls", typeof(string));
            dtCauHinh.Columns.Add("tencls", typeof(string));
            foreach (DataRow dr in objCauHinhXN.GetDataBy(maloai).Rows)
                dtCauHinh.Rows.Add(maloai, dr["thutu"], dr["macls" + cot] + "", dr["tencls" + cot] + "");
            // Loaded rows count as unchanged, so only later edits make GetChanges non-null in
            // chkTT37_CheckedChanged.
            dtCauHinh.AcceptChanges();
            dgvCauHinh.DataSource = dtCauHinh;
            LoadChuaCauHinh();
        }

        /// <summary>The tests of the section that have no place yet (the unsaved places count too).</summary>
        private void LoadChuaCauHinh()
        {
            // Builds an SQL list of the placed codes, unsaved ones included: each is upper-cased,
            // has single quotes doubled and is quoted, so glu and O'B become ('GLU','O''B'). With
            // no code placed, "" is passed instead.
            string[] daCo = dtCauHinh.Rows.Cast<DataRow>().Select(r => r["macls"] + "").Where(m => m != "")
                .Select(m => "'" + m.ToUpper().Replace("'", "''") + "'").ToArray();
            dgvChuaCauHinh.DataSource = objCLS.GetXetNghiemChuaCauHinh(maloai, daCo.Length == 0 ? "" : "(" + string.Join(",", daCo) + ")", tt37);
        }

        /// <summary>Puts the chosen test at the chosen place, else at the first empty one, and moves to the next place.</summary>
        private void GanXetNghiem()
        {
            // With nothing chosen in the right grid, nothing happens.
            if (dgvChuaCauHinh.CurrentRow == null) return;
            DataRowView test = (DataRowView)dgvChuaCauHinh.CurrentRow.DataBoundItem;
            DataRow viTri = dgvCauHinh.CurrentRow == null ? null : ((DataRowView)dgvCauHinh.CurrentRow.DataBoundItem).Row;
            // An occupied or missing current place gives way to the first empty place in table
            // order. With 1 = GLU, 2 and 3 empty, and the cursor on 1, the test goes to 2.
            if (viTri == null || (viTri["macls"] + "") != "")
                viTri = dtCauHinh.Rows.Cast<DataRow>().FirstOrDefault(r => (r["macls"] + "") == "");
            if (viTri == null)
            {
                MsgBoxAdv.Warning("Phiếu không còn vị trí trống.\nAnh/chị vui lòng thêm vị trí.");
                return;
            }
            // Upper-cased to match the comparisons in LoadChuaCauHinh and dgvCauHinh_CellEndEdit.
            viTri["macls"] = test["macls"].ToString().ToUpper();
            viTri["tencls"] = test["tencls"];
            // The filled place's index in dtCauHinh is used as the grid row index to move to the
            // next place, so repeated adds fill consecutive places.
            int i = dtCauHinh.Rows.IndexOf(viTri);
            LoadChuaCauHinh();
            if (i + 1 < dgvCauHinh.Rows.Count) dgvCauHinh.CurrentCell = dgvCauHinh.Rows[i + 1].Cells["macls"];
        }

        private void btnBo_Click(object sender, EventArgs e)
        {
            if (dgvCauHinh.CurrentRow == null) return;
            DataRow viTri = ((DataRowView)dgvCauHinh.CurrentRow.DataBoundItem).Row;
            // The place and its thutu stay; only the test is taken off it.
            viTri["macls"] = "";
            viTri["tencls"] = "";
            LoadChuaCauHinh();
        }

        /// <summary>A code typed at a place: a test in use of the catalogue, not yet at another place; else the old code stays.</summary>
        private void dgvCauHinh_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCauHinh.Columns[e.ColumnIndex].Name != "macls") return;
            DataRow viTri = ((DataRowView)dgvCauHinh.Rows[e.RowIndex].DataBoundItem).Row;
            // Codes are compared trimmed and upper-case.
            string macls = (viTri["macls"] + "").Trim().ToUpper();
            // The same code, differing only in case or spaces, is written back in normal form
            // without any lookup.
            if (macls == maclsCu) { viTri["macls"] = macls; return; }
            if (macls == "")
            {
                viTri["tencls"] = "";
            }
            else if (dtCauHinh.Rows.Cast<DataRow>().Any(r => r != viTri && (r["macls"] + "").ToUpper() == macls))
            {
                MsgBoxAdv.Warning("Xét nghiệm " + macls + " đã có trên phiếu.");
                macls = maclsCu;
            }
            else
            {
                // Looks the code up by macls under the current tt37. If no row comes back, the old
                // code returns; otherwise the first row's name is taken.
                DataTable dt = objCLS.GetCLS("macls", macls, tt37);
                if (dt.Rows.Count == 0)
                {
                    MsgBoxAdv.Warning("Không có xét nghiệm mã " + macls + (tt37 == 1 ? " (thông tư 37)" : "") + ".");
                    macls = maclsCu;
                }
                else
                {
                    viTri["tencls"] = dt.Rows[0]["tencls"];
                }
            }
            // Written in every branch, including when the old code was put back.
            viTri["macls"] = macls;
            LoadChuaCauHinh();
        }

        /// <summary>Adds an empty place after the last one.</summary>
        private void btnThem_Click(object sender, EventArgs e)
        {
            // The next place is one past the largest thutu, not past the row count: with places 1,
            // 2 and 7 the new one is 8, and with none it is 1.
            int thutu = dtCauHinh.Rows.Count == 0 ? 1 : Convert.ToInt32(dtCauHinh.Rows.Cast<DataRow>().Max(r => (decimal)r["thutu"])) + 1;
            try
            {
                // The database row is created, if absent, before the local row is added.
                if (!objCauHinhXN.ExistsSTT(maloai, thutu))
                    objCauHinhXN.AddKhac(maloai, thutu);
                DataRow dr = dtCauHinh.Rows.Add(maloai, thutu, "", "");
                // The new empty place is marked unchanged, so it alone does not trigger the
                // unsaved-changes question.
                dr.AcceptChanges();
                dgvCauHinh.CurrentCell = dgvCauHinh.Rows[dgvCauHinh.Rows.Count - 1].Cells["macls"];
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi thêm vị trí.", ex);
            }
        }

        /// <summary>Empties every place of the section (both codes).</summary>
        private void btnXoaHet_Click(object sender, EventArgs e)
        {
            if (!MsgBoxAdv.Confirm("Xóa hết các xét nghiệm trên phiếu " + maloai + "?")) return;
            try
            {
                // Empties the section on the database at once; the reload then discards any
                // unsaved edits in the grid.
                objCauHinhXN.Update(maloai);
                LoadCauHinh();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi xóa cấu hình phiếu.", ex);
            }
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            dgvCauHinh.EndEdit();
            // Same table as the grid's DataSource, so a pending row edit is committed before
            // saving.
            BindingContext[dtCauHinh].EndCurrentEdit();
            try
            {
                if (coKhangSinh)
                {
                    dgvKhangSinh.EndEdit();
                    BindingContext[dtKhangSinh].EndCurrentEdit();
                    // On the microbiology sheet, places and antibiotics are saved in one call.
                    objCauHinhXN.Update(dtCauHinh, dtKhangSinh, tt37);
                    dtKhangSinh.AcceptChanges();
                }
                else
                {
                    objCauHinhXN.Update(dtCauHinh, tt37);
                }
                // Accepted only after a successful save; if Update throws, the changes stay marked
                // and can be saved again.
                dtCauHinh.AcceptChanges();
                MsgBoxAdv.Information("Đã lưu cấu hình phiếu.");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu cấu hình phiếu.", ex);
            }
        }

        private void chkTT37_CheckedChanged(object sender, EventArgs e)
        {
            // Only dtCauHinh's changes are checked before switching modes reloads the table.
            if (dtCauHinh.GetChanges() != null && !MsgBoxAdv.Confirm("Cấu hình chưa lưu sẽ mất. Tiếp tục?"))
            {
                // The handler is detached while the box is set back, or setting Checked would run
                // this method again and ask a second time.
                chkTT37.CheckedChanged -= chkTT37_CheckedChanged;
                chkTT37.Checked = !chkTT37.Checked;
                chkTT37.CheckedChanged += chkTT37_CheckedChanged;
                return;
            }
            // tt37 must be set before LoadCauHinh, which uses it to choose the columns.
            tt37 = chkTT37.Checked ? 1 : 0;
            try
            {
                LoadCauHinh();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc cấu hình phiếu.", ex);
            }
        }
    }
}
