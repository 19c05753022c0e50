/*
 * Maintains how many samples' worth of each reagent a test uses. The grid lists the stored norms;
 * selecting a row copies its test, reagent, analyser and sample count into the pickers, which the
 * add, change, delete and assign buttons then use, each reloading the grid afterwards. The
 * analyser column, label, picker and button are shown only when bMaMay is set, and only then is
 * the analyser list loaded. Printing uses a separate query with one row per test.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LibraryApp;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Định mức thực hiện": how many samples' worth of each reagent a test uses (mauxn, through BLLCLS.MauXN),
    /// per analyser when the laboratory books reagents by analyser (bMaMay). The reagents are those with a
    /// conversion (quidoimau), which the caller requires before opening it.
    /// </summary>
    public class FrmDinhMucThucHien : Form
    {
        private readonly string taikhoan, tenmay, tenSYT, tenBV, tendv, maBVBH;
        private readonly bool bMaMay, bLicense;
        private readonly LORDELIX.BLLCLS.MauXN objMauXN = new LORDELIX.BLLCLS.MauXN();
        private readonly DataGridView grdDinhMuc;
        private readonly ComboBox cboXetNghiem, cboHoaChat, cboMay;
        private readonly NumericUpDown numSoMau;

        public FrmDinhMucThucHien(string taikhoan, string tenmay, string tenSYT, string tenBV, string tendv, bool bMaMay, string maBVBH, bool bLicense)
        {
            this.taikhoan = taikhoan; this.tenmay = tenmay; this.tenSYT = tenSYT; this.tenBV = tenBV; this.tendv = tendv;
            this.bMaMay = bMaMay; this.maBVBH = maBVBH; this.bLicense = bLicense;
            Name = "FrmDinhMucThucHien";
            Text = "Định mức thực hiện";
            Size = new Size(1000, 600);

            grdDinhMuc = KhoUI.Grid(this, "grdDinhMuc", "tenloai|Loại|100", "macls|Mã XN|70", "tencls|Tên xét nghiệm|180", "mahh|Mã HC|70",
                "tenhh|Tên hóa chất|180", "somau|Số mẫu|60|#,##0", "tongmauc|Sử dụng|90", "sobn|Số BN / ĐV|70|#,##0", "tenmay|Máy|100");
            // Without analyser booking the analyser column stays in the data but is hidden.
            grdDinhMuc.Columns["tenmay"].Visible = bMaMay;
            // Each change of row copies the row's values into the pickers.
            grdDinhMuc.SelectionChanged += delegate { ShowDong(); };

            FlowLayoutPanel bar = KhoUI.Bar(this, 2);
            KhoUI.Label(bar, "Xét nghiệm");
            cboXetNghiem = Combo(bar, "cboXetNghiem", 220, "tencls", "macls");
            KhoUI.Label(bar, "Hóa chất");
            cboHoaChat = Combo(bar, "cboHoaChat", 200, "tenhh", "mahh");
            KhoUI.Label(bar, "Máy").Visible = bMaMay;
            cboMay = Combo(bar, "cboMay", 120, "tenmay", "mamay");
            cboMay.Visible = bMaMay;
            KhoUI.Label(bar, "Số mẫu");
            // The sample count is held between 1 and 100000.
            numSoMau = new NumericUpDown { Name = "numSoMau", Minimum = 1, Maximum = 100000, Value = 1, Width = 70 };
            bar.Controls.Add(numSoMau);
            bar.SetFlowBreak(numSoMau, true);
            KhoUI.Button(bar, "btnThem", "Thêm", btnThem_Click);
            KhoUI.Button(bar, "btnSua", "Sửa số mẫu", btnSua_Click);
            KhoUI.Button(bar, "btnXoa", "Xóa", btnXoa_Click);
            KhoUI.Button(bar, "btnMaMay", "Gán máy", btnMaMay_Click).Visible = bMaMay;
            KhoUI.Button(bar, "btnIn", "In", btnIn_Click);
            // The pick lists are filled before the grid so the first row's values can find their
            // items when the grid selects it.
            Load += delegate { LoadDanhMuc(); LoadData(); };
        }

        private static ComboBox Combo(Control bar, string name, int width, string display, string value)
        {
            // DropDownList accepts only listed items, and ValueMember makes SelectedValue return
            // the code rather than the name.
            var c = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = width, DisplayMember = display, ValueMember = value };
            bar.Controls.Add(c);
            return c;
        }

        private void LoadDanhMuc()
        {
            try
            {
                cboXetNghiem.DataSource = new LORDELIX.BLLCLS.CLS(maBVBH).GetData();
                // Only goods with a conversion can be picked; a good missing from dmthuoc shows
                // its code as its name because of the LEFT JOIN and COALESCE.
                cboHoaChat.DataSource = NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text,
                    " SELECT quidoi.mahh, COALESCE(thuoc.tenhh, quidoi.mahh) AS tenhh FROM current.quidoimau quidoi" +
                    " LEFT JOIN current.dmthuoc thuoc ON quidoi.mahh = thuoc.mahh ORDER BY tenhh ");
                // Without analyser booking the analyser picker gets no data source.
                if (bMaMay)
                    cboMay.DataSource = NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text, " SELECT mamay, COALESCE(tenmay, mamay) AS tenmay FROM current.dmmamay ORDER BY mamay ");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy danh mục xét nghiệm, hóa chất!", ex);
            }
        }

        private void LoadData()
        {
            try
            {
                grdDinhMuc.DataSource = objMauXN.GetData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy định mức!", ex);
            }
        }

        private void ShowDong()
        {
            DataRow dr = KhoUI.Current(grdDinhMuc);
            // With no current row the pickers keep their values.
            if (dr == null) return;
            cboXetNghiem.SelectedValue = dr["macls"].ToString();
            cboHoaChat.SelectedValue = dr["mahh"].ToString();
            if (bMaMay) cboMay.SelectedValue = dr["mamay"].ToString();
            // Math.Max keeps a zero or empty sample count at the NumericUpDown minimum of 1, since
            // a Value below Minimum throws.
            numSoMau.Value = Math.Max(1, KhoUI.Dec(dr["somau"]));
        }

        /// <summary>
        /// Empty when analysers are not used, none is picked, or the value is not a string.
        /// </summary>
        private string MaMay { get { return bMaMay ? cboMay.SelectedValue as string ?? "" : ""; } }

        private void btnThem_Click(object sender, EventArgs e)
        {
            // Both a test and a reagent must be picked before anything is added.
            if (cboXetNghiem.SelectedValue == null || cboHoaChat.SelectedValue == null) return;
            try
            {
                // Add returns a message, empty when there is nothing to report; a message is shown
                // as a warning and the grid is reloaded either way.
                string loi = objMauXN.Add(cboXetNghiem.SelectedValue.ToString(), cboHoaChat.SelectedValue.ToString(), numSoMau.Value, MaMay);
                if (loi != "") MsgBoxAdv.Warning(loi);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi thêm định mức!", ex);
            }
        }

        private void btnSua_Click(object sender, EventArgs e)
        {
            DataRow dr = KhoUI.Current(grdDinhMuc);
            if (dr == null) return;
            try
            {
                // The row's own test, reagent and analyser pick the norm; only the sample count
                // comes from the picker, so changes to the other pickers are not applied here.
                objMauXN.Update(dr["macls"].ToString(), dr["mahh"].ToString(), numSoMau.Value, dr["mamay"].ToString());
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi sửa định mức!", ex);
            }
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            DataRow dr = KhoUI.Current(grdDinhMuc);
            // The confirmation names the reagent and the test of the current row.
            if (dr == null || !MsgBoxAdv.Confirm("Xóa định mức " + dr["tenhh"] + " của " + dr["tencls"] + "?")) return;
            try
            {
                // The row's sample count, analyser, account and machine name are passed with the
                // keys.
                objMauXN.Remove(dr["macls"].ToString(), dr["mahh"].ToString(), KhoUI.Dec(dr["somau"]), dr["mamay"].ToString(), taikhoan, tenmay);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi xóa định mức!", ex);
            }
        }

        /// <summary>Moves the chosen row, when it has no analyser, onto the analyser chosen.</summary>
        private void btnMaMay_Click(object sender, EventArgs e)
        {
            DataRow dr = KhoUI.Current(grdDinhMuc);
            // Without an analyser picked, which is always the case when analysers are not used,
            // nothing is done.
            if (dr == null || MaMay == "") return;
            try
            {
                // Like Add, a non-empty returned message is shown as a warning before the grid is
                // reloaded.
                string loi = objMauXN.UpdateMaMay(dr["macls"].ToString(), dr["mahh"].ToString(), MaMay, taikhoan, tenmay);
                if (loi != "") MsgBoxAdv.Warning(loi);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi gán máy!", ex);
            }
        }

        /// <summary>The reagents of each test (GetDinhNghiaHoaChat: one row per test, one line per reagent).</summary>
        private void btnIn_Click(object sender, EventArgs e)
        {
            try
            {
                // The printed rows come from GetDinhNghiaHoaChat, not from the grid, with their
                // own column list.
                KhoUI.Print(tenSYT, tenBV, tendv, "Định mức hóa chất xét nghiệm", "", objMauXN.GetDinhNghiaHoaChat(),
                    KhoUI.Cols("tenloai|Loại|90", "tencls|Xét nghiệm|150", "hoachat|Hóa chất|170", "dvt|ĐVT|50", "dungluong|Dung lượng|70",
                        "mausd|Mẫu SD|60", "somau|Số mẫu|50", "tongmau|Sử dụng|60", "sobn|Số BN|50"), "");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi in định mức!", ex);
            }
        }
    }
}
