/*
 * Supplies the birth certificate form's code lookups, cached code tables, keyboard handling for
 * the nationality and ethnicity boxes, and the batch signing of checked grid rows. Lookup dialogs
 * run a fixed catalogue query through FrmFind and copy the picked row's code into a text box; one
 * dialog also copies the name. The load methods fill the DataTables that the Leave handlers
 * search. Signing starts in the sign button handler, which first runs KiemTraThongTin over every
 * checked row of dtThongTinGCS and then sends each checked row to the signing routine chosen by
 * the cks.donvi_api_ksk parameter. KySo builds an XML record from a row, sends it Base64-encoded
 * for signing under an account and saves the returned text. The routines report back through the
 * shared fields check, kiemtra and chukyso, which the button handler reads after the loop to
 * choose its closing message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LORDELIX.ThongTinKSK.DAL;
using LORDELIX.ThongTinKSK.CLASSES;
using Janus.Windows.GridEX;
using OTH.Common;
using VnptHashSignatures.Interface;
using VnptHashSignatures.Pdf;
using Janus.Windows.GridEX.EditControls;
using LORDELIX.ThongTinKSK.CLASSES.ApiKsk;
using RestSharp;
using Newtonsoft.Json;
using LORDELIX.ThongTinKSK.CLASSES.Ky2Soft_KS;
using Ctrl;
using UC= Chuoi.Helper;
namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayChungSinh : Form
    {
        /// <summary>
        /// Hàm show form tìm kiếm quốc gia
        /// </summary>
        ///            
        #region Khai báo hàm xử lý trên form
        private void showChonQuocGia()
        {
            string _sql;

            _sql = " SELECT maqg, tenqg FROM current.dmquocgia ORDER BY maqg ASC ";
            // The dialog receives the form's current visual style, the query, a title, the column
            // headers and the form's open connection conn.
            LORDELIX.DanhMuc.FrmFind frm = new LORDELIX.DanhMuc.FrmFind(this.visualStyleManager.ColorSchemes[0].VisualStyle, _sql, "Chọn quốc gia", new string[] { "Mã", "Tên quốc gia" }, this.conn);
            // The widths index columns by the field names in the query, so renaming a field in the
            // SQL also means changing these lines.
            frm.dgDanhMuc.RootTable.Columns["maqg"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tenqg"].Width = 250;
            frm.AddRowCondition("maqg", "maqg");
            frm.AddRowCondition("tenqg", "tenqg");
            // ShowDialog blocks until the dialog closes, so frm.r is read only after the user has
            // either picked a row or cancelled.
            frm.ShowDialog(this);

            // frm.r stays null when no row was picked. Otherwise its first cell is the nationality
            // code, and a null cell becomes an empty string through the ?? fallback.
            if (frm.r != null)
            {
                txtMaqg.Text = frm.r[0]?.ToString() ?? "";
                // Focus moves on to the province box so entry can continue with the address.
                txtMaTinh.Select();
            }
            else
            {
                txtMaTinh.Text = "";
            }
        }
        /// <summary>
        /// Hàm show form tìm kiếm dân tộc
        /// </summary>
        private void showChonDanToc()
        {
            string _sql;

            // Same pattern as the nationality picker: the first column of the query is the code
            // that gets copied back.
            _sql = " SELECT madt, tendt FROM current.dmdantoc ORDER BY madt ASC ";
            LORDELIX.DanhMuc.FrmFind frm = new LORDELIX.DanhMuc.FrmFind(this.visualStyleManager.ColorSchemes[0].VisualStyle, _sql, "Chọn dân tộc", new string[] { "Mã", "Tên dân tộc" }, this.conn);
            frm.dgDanhMuc.RootTable.Columns["madt"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tendt"].Width = 250;
            frm.AddRowCondition("madt", "madt");
            frm.AddRowCondition("tendt", "tendt");
            frm.ShowDialog(this);

            // A picked row writes its code into txtMadt; cancelling clears the box.
            if (frm.r != null)
            {
                txtMadt.Text = frm.r[0]?.ToString() ?? "";
                txtMadt.Select();
            }
            else
            {
                txtMadt.Text = "";
            }
        }

        /// <summary>
        /// Hàm show form tìm kiếm thông tin thủ trưởng đơn vị
        /// </summary>
        private void showTTDV()
        {
            string _sql;

            // Sorted by name rather than by code, so the unit heads are listed alphabetically.
            _sql = " SELECT mattdv, tenttdv FROM current.dmttdv ORDER BY tenttdv ASC ";
            LORDELIX.DanhMuc.FrmFind frm = new LORDELIX.DanhMuc.FrmFind(this.visualStyleManager.ColorSchemes[0].VisualStyle, _sql, "Chọn dân tộc", new string[] { "Mã thủ trưởng đơn vị", "Tên thủ trưởng đơn vị" }, this.conn);
            frm.dgDanhMuc.RootTable.Columns["mattdv"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tenttdv"].Width = 250;
            frm.AddRowCondition("mattdv", "mattdv");
            frm.AddRowCondition("tenttdv", "tenttdv");
            frm.ShowDialog(this);

            // Both the code (column 0) and the name (column 1) are copied, so the two boxes stay
            // paired; on cancel neither box is touched.
            if (frm.r != null)
            {
                txtMaDinhDanh.Text = frm.r[0]?.ToString() ?? "";
                txtThuTruongDonVi.Text = frm.r[1]?.ToString() ?? "";
            }
            else
            {

            }
        }
        #endregion
        #region Thủ tục load dữ liệu
        /// <summary>
        /// Hàm load dữ liệu từ bảng mã tỉnh
        /// </summary>
        private void loadMaTinh()
        {
            try
            {
                // Replaces the cached province table. On failure the error is reported through
                // ErrorGetData and dtMaTinh keeps whatever it held before.
                dtMaTinh = objMaTinhAdapter.GetData();

            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Hàm load dữ liệu mã huyện
        /// </summary>
        private void loadMaHuyen()
        {
            try
            {
                // Same pattern as loadMaTinh: a failure is reported and the previous dtMaHuyen is
                // kept.
                dtMaHuyen = objMaHuyenAdapter.GetData();

            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Hàm load mã xã
        /// </summary>
        private void loadMaXa()
        {
            try
            {
                // Same pattern: a failure is reported and the previous dtMaXa is kept.
                dtMaXa = objMaXaAdapter.GetData();

            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Hàm load mã quốc gia
        /// </summary>
        private void loadMaQuocGia()
        {
            try
            {
                // dtQg is the table that txtMaqg_Leave searches, so it has to be loaded before
                // that handler can find any code.
                dtQg = objMaQuocGia.GetData();

            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Hàm load mã dân tộc
        /// </summary>
        private void loadMaDanToc()
        {
            try
            {
                // dtDt is the table that txtMadt_Leave searches, so it has to be loaded before
                // that handler can find any code.
                dtDt = objMaDanToc.GetData();

            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Hàm load dữ liệu thông tin thủ trưởng đơn vị
        /// </summary>
        private void loadTTDV()
        {
            try
            {
                // Fills dtTTDV; a failure is reported and the previous table is kept.
                dtTTDV = objTTDV.GetData();

            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        #endregion
        #region Các sự kiện khác trong form
        /// <summary>
        /// Xử lý leave ô quốc ca
        /// </summary>
        private void txtMaqg_Leave(object sender, EventArgs e)
        {
            if (!txtMabn.ReadOnly)
            {
                // The typed code is trimmed, and single quotes are doubled so the value stays one
                // string literal inside the DataTable.Select filter; for example O'X becomes maqg
                // = 'O''X'.
                String q_maqg = txtMaqg.Text.Trim();
                DataRow[] rs = dtQg.Select("maqg = '" + q_maqg.Replace("'", "''") + "'");

                // On a match the box is rewritten with the stored code. Because DataTable
                // comparisons ignore case unless CaseSensitive is set, typing " vn " can match a
                // stored "VN", which is then written back. With no match the text stays as typed
                // and nothing is flagged.
                if (rs.GetLength(0) > 0)
                {
                    txtMaqg.Text = rs[0]["maqg"].ToString();
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Bắt sự kiện KeyDown ô mã quốc gia
        /// </summary>
        private void txtMaqg_KeyDown(object sender, KeyEventArgs e)
        {
            // The keys act only while the box is editable.
            if (!txtMaqg.ReadOnly)
            {

                if (e.KeyCode == Keys.F2)
                {
                    // F2 always opens the picker. Enter opens it only when the box is blank, so
                    // pressing Enter on a typed code keeps that code.
                    showChonQuocGia();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMaqg.Text.Trim().Equals("") == true)
                    {
                        showChonQuocGia();
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    // Tab, Down and Up all move focus to the province box.
                    txtMaTinh.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMaTinh.Select();
                }
            }
        }

        /// <summary>
        /// Hàm leave ô mã dân tộc
        /// </summary>
        private void txtMadt_Leave(object sender, EventArgs e)
        {

            if (!txtMadt.ReadOnly)
            {
                String q_madt = txtMadt.Text.Trim();
                // Same quote-doubling as the nationality filter, so a code containing ' cannot
                // break the Select expression.
                DataRow[] rs = dtDt.Select("madt = '" + q_madt.Replace("'", "''") + "'");

                if (rs.GetLength(0) > 0)
                {
                    txtMadt.Text = rs[0]["madt"].ToString();
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Hàm bắt sự kiện KeyDown ô mã dân tộc
        /// </summary>
        private void txtMadt_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtMadt.ReadOnly)
            {

                // Same key rule as the nationality box: F2 always opens the picker, and Enter
                // opens it only when the box is empty.
                if (e.KeyCode == Keys.F2)
                {
                    showChonDanToc();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMadt.Text.Trim().Equals("") == true)
                    {
                        showChonDanToc();
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    txtMadt.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMadt.Select();
                }
            }
        }

        #endregion
        /// <summary>
        /// Hàm bắt sự kiện click bangt OKB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region Hàm bắt sự kiện click button ký
        private void cbButton_ButtonEvtWord_click(object sender, EventArgs e)
        {
            // KiemTraThongTin returns either "true" or "field/ma_bn" for the first checked row
            // that lacks a required field. Splitting on '/' puts the verdict or the missing field
            // name in vt[0] and the patient code in vt[1]. For example, "maqg/BN01" leads to the
            // else branch, which names maqg as empty for Mabn BN01.
            string kq = KiemTraThongTin();
            string[] vt = kq.Split('/');
            string check1 = vt[0];
            // kiemtra is cleared before the loop. A signing routine sets it after showing its own
            // error, and that later suppresses the "nothing selected" message.
            kiemtra = false;
            if (check1.Equals("true") == true)
            {

                // chukyso starts true and is cleared only by a routine that refuses to sign, such
                // as KySo when kyso is 0. While it is false, the success message is withheld.
                chukyso = true;

                
                // Rows are handled one at a time in table order, and a failure on one row does not
                // stop the loop.
                for (int i = 0; i < dtThongTinGCS.Rows.Count; i++)
                {
                    string ck = dtThongTinGCS.Rows[i]["checkbox"].ToString();
                    if (ck.Equals("True") == true)
                    {
                        // With the per-doctor option ticked, each row is signed under that row's
                        // manv account; otherwise the form's own taikhoan account signs every row.
                        if (chkKyTheoBacSy.Checked == true)
                        {
                            tk = dtThongTinGCS.Rows[i]["manv"].ToString();
                        }
                        else
                        {
                            tk = taikhoan;
                        }

                        // check records that a checked row was reached. KySo may reset it to false
                        // on failure, but any later checked row sets it true again.
                        check = true;
                        
                        // The signing route comes from the cks.donvi_api_ksk parameter: "0" or
                        // empty builds Base64 XML, "1" uses KySo and "2" uses KySoVNPT. Any other
                        // value signs nothing for the row, yet check stays true.
                        switch (objGetTS.ThamSo("cks.donvi_api_ksk"))
                        {
                            case "0":
                                Base64Xml(i);
                                break;
                            case "":
                                Base64Xml(i);
                                break;
                            case "1":
                                KySo(i, tk);
                                break;
                            case "2":
                                KySoVNPT(i, tk);
                                break;
                        }

                    }
                }
                // Traced outcomes: with no checked row, check and kiemtra stay false and "Chưa
                // chọn thông tin cần ký" is shown. If the last checked row fails in KySo, check is
                // false but kiemtra is true, so only that routine's error appears. If an earlier
                // row fails and a later one succeeds, check ends true and "Thành công" is shown.
                if (check == false)
                {
                    if (kiemtra == false)
                    {
                        MessageBox.Show("Chưa chọn thông tin cần ký");
                    }
                }
                else
                {
                    // Both branches reset check, because it is a form field shared across clicks.
                    if (chukyso == false)
                    {
                        check = false;
                    }
                    else
                    {
                        MessageBox.Show("Thành công");
                        check = false;
                    }
                }
                // The grid data is reloaded and rebound after every run that passed validation,
                // whatever the signing result.
                loadThongTinGCS();
                dataBingding();

            }
            else
            {
                // Validation failed: vt[1] is the patient code of the offending row, and it is
                // empty when ma_bn itself was the missing field.
                string ma_bn = vt[1];
                MessageBox.Show("Mabn: " +ma_bn + "\r\n "+ check1 + " không được để trống.");
            }
        }
        #endregion
        /// <summary>
        /// Kiểm tra dữ liệu ở lưới với những ô đã check thì phải khác rỗng
        /// </summary>
        public string KiemTraThongTin()
        {
            // Stays "true" unless the loop finds a missing field, which overwrites it exactly once
            // before breaking.
            string kt = "true";
            for (int i = 0; i < dtThongTinGCS.Rows.Count; i++)
            {
                // A checked grid cell holds a boolean whose ToString is "True". Unchecked or
                // DBNull cells give other strings, and such rows are skipped.
                string ck = dtThongTinGCS.Rows[i]["checkbox"].ToString();
                //Check từng trường có trống hay nhập trường không vào
                if (ck.Equals("True") == true)
                {
                    // Fields are tested in a fixed order and the loop stops at the first gap, so
                    // one click reports a single problem. For example, a row missing both nguoidd
                    // and maqg yields "nguoidd/" followed by its ma_bn.
                    if (dtThongTinGCS.Rows[i]["ma_gcs"].ToString().Equals("") == true)
                    {
                        kt = "ma_gcs/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["ma_bn"].ToString().Equals("") == true)
                    {
                        kt = "ma_bn/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["nguoidd"].ToString().Equals("") == true)
                    {
                        kt = "nguoidd/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["ma_dantoc_nnd"].ToString().Equals("") == true)
                    {
                        kt = "ma_dantoc_nnd/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["maqg"].ToString().Equals("") == true)
                    {
                        kt = "maqg/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["loaigiayto"].ToString().Equals("") == true)
                    {
                        kt = "loaigiayto/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["cmnd"].ToString().Equals("") == true)
                    {
                        kt = "cmnd/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["noicap_cmnd_nnd"].ToString().Equals("") == true)
                    {
                        kt = "noicap_cmnd_nnd/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["noi_cu_tru_nnd"].ToString().Equals("") == true)
                    {
                        kt = "noi_cu_tru_nnd/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (IsUseDmDiaphuong4750_2Cap == false && dtThongTinGCS.Rows[i]["matinh"].ToString().Equals("") == true)
                    {
                        // Reached only when IsUseDmDiaphuong4750_2Cap is false. With that flag
                        // set, matinh and mahuyen may be empty, while maxa is required either way.
                        kt = "matinh/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["maxa"].ToString().Equals("") == true)
                    {
                        kt = "maxa/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (IsUseDmDiaphuong4750_2Cap == false && dtThongTinGCS.Rows[i]["mahuyen"].ToString().Equals("") == true)
                    {
                        kt = "mahuyen/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break; 
                    }
                    else if (dtThongTinGCS.Rows[i]["hoten_con"].ToString().Equals("") == true)
                    {
                        kt = "hoten_con/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["lansinh"].ToString().Equals("") == true)
                    {
                        kt = "lansinh/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["soconsong"].ToString().Equals("") == true)
                    {
                        kt = "soconsong/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["noisinh_con"].ToString().Equals("") == true)
                    {
                        kt = "noisinh_con/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["tinhtrangcon"].ToString().Equals("") == true)
                    {
                        kt = "tinhtrangcon/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["hoten_nguoidd"].ToString().Equals("") == true)
                    {
                        kt = "hoten_nguoidd/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["nguoighiphieu"].ToString().Equals("") == true)
                    {
                        kt = "nguoighiphieu/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["mattdv"].ToString().Equals("") == true)
                    {
                        kt = "mattdv/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                    else if (dtThongTinGCS.Rows[i]["thutruongdonvi"].ToString().Equals("") == true)
                    {
                        kt = "thutruongdonvi/" + dtThongTinGCS.Rows[i]["ma_bn"].ToString();
                        break;
                    }
                }
            }
            // The result names at most one field and one row; rows after the first failing one are
            // not examined.
            return kt;
        }
        /// <summary>
        /// Signs one grid row when kyso allows it: the row becomes a GIAYCHUNGSINH XML record,
        /// which is sent Base64-encoded under account tk, and the returned text is stored against
        /// the row's ma_gcs. Failures are shown in a message box and signalled by setting check to
        /// false and kiemtra to true.
        /// </summary>
        public void KySo(int i,string tk)
        {
            // A kyso value of 0 means signing is not available; clearing chukyso stops the caller
            // from announcing success.
            if (kyso == 0)
            {
                chukyso = false;
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số.");
            }
            else
            {
                string mabv = dtThongTinGCS.Rows[i]["mabv"]?.ToString()??"";
                string q_ngaysinh_nnd = "";
                string q_n_ngaycap_cmnd = "";
                string q_n_ct = "";
                string ngaysinh_con = "";
     

                // Dates are read with ToString, so their text is whatever the column value formats
                // to, and it goes into the XML unchanged.
                q_ngaysinh_nnd = dtThongTinGCS.Rows[i]["ngaysinh_nnd"].ToString();
                q_n_ngaycap_cmnd = dtThongTinGCS.Rows[i]["ngaycap_cmnd"].ToString();
                q_n_ct = dtThongTinGCS.Rows[i]["ngay_ct"].ToString();
                // The child's birth date is checked here rather than in KiemTraThongTin. A missing
                // value skips this row only and marks the error as already shown.
                if (dtThongTinGCS.Rows[i]["ngaysinh_con"].ToString().Equals("") == true)
                {
                    MessageBox.Show("Chưa nhập ngày sinh con");
                    check = false;
                    kiemtra = true;
                }
                else
                {
                    ngaysinh_con = dtThongTinGCS.Rows[i]["ngaysinh_con"].ToString();
                    // The DataRow indexer returns DBNull rather than null for empty cells, and
                    // DBNull's ToString is an empty string, so absent values become empty elements
                    // such as <MA_THE_TAM></MA_THE_TAM>.
                    string ma_gcs = dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString()??"";
                    string ma_bn = dtThongTinGCS.Rows[i]["ma_bn"]?.ToString()??"";
                    string ma_ct = dtThongTinGCS.Rows[i]["ma_ct"]?.ToString()??"";
                    string so_seri = dtThongTinGCS.Rows[i]["so_seri"]?.ToString()??"";
                    string ma_bhxh_nnd = dtThongTinGCS.Rows[i]["ma_bhxh"]?.ToString()??"";
                    string ma_the_nnd = dtThongTinGCS.Rows[i]["mathe"]?.ToString()??"";
                    string hoten_nnd = dtThongTinGCS.Rows[i]["hoten_nnd"]?.ToString()??"";
                    string ngaysinh_nnd = q_ngaysinh_nnd;
                    string ma_dantoc_nnd = dtThongTinGCS.Rows[i]["ma_dantoc_nnd"]?.ToString()??"";
                    string ma_quoctich_nnd = dtThongTinGCS.Rows[i]["maqg"]?.ToString()??"";
                    string loai_giayto_nnd = dtThongTinGCS.Rows[i]["loaigiayto"]?.ToString()??"";
                    string so_cccd_nnd = dtThongTinGCS.Rows[i]["cmnd"]?.ToString()??"";
                    string ngaycap_cccd_nnd = q_n_ngaycap_cmnd;
                    string noicap_cccd_nnd = dtThongTinGCS.Rows[i]["noicap_cmnd_nnd"]?.ToString()??"";
                    string noi_cu_tru_nnd = dtThongTinGCS.Rows[i]["noi_cu_tru_nnd"]?.ToString()??"";
                    string matinh_cu_tru = dtThongTinGCS.Rows[i]["matinh"]?.ToString()??"";
                    string mahuyen_cu_tru = dtThongTinGCS.Rows[i]["mahuyen"]?.ToString()??"";
                    string maxa_cu_tru = dtThongTinGCS.Rows[i]["maxa"]?.ToString()??"";
                    string ho_ten_cha = dtThongTinGCS.Rows[i]["hotencha"]?.ToString()??"";
                    string ma_the_tam = dtThongTinGCS.Rows[i]["mathetam"]?.ToString()??"";
                    string ten_con = dtThongTinGCS.Rows[i]["hoten_con"]?.ToString()??"";
                    string gioi_tinh_con = dtThongTinGCS.Rows[i]["gioi_tinh_con"]?.ToString()??"";
                    // A stored sex code of "0" is sent as "2"; every other code passes through
                    // unchanged.
                    if (dtThongTinGCS.Rows[i]["gioi_tinh_con"].ToString().Equals("0"))
                    {
                        gioi_tinh_con = "2";
                    }

                    string so_con = dtThongTinGCS.Rows[i]["socon"]?.ToString()??"";
                    string lan_sinh = dtThongTinGCS.Rows[i]["lansinh"]?.ToString()??"";
                    string so_con_song = dtThongTinGCS.Rows[i]["soconsong"]?.ToString()??"";
                    string can_nang_con = dtThongTinGCS.Rows[i]["can_nang_con"]?.ToString()??"";
                    string ngay_sinh_con = ngaysinh_con;
                    string noi_sinh_con = dtThongTinGCS.Rows[i]["noisinh_con"]?.ToString()??"";
                    string tinh_trang_con = dtThongTinGCS.Rows[i]["tinhtrangcon"]?.ToString()??"";
                    string sinhcon_phauthuat = dtThongTinGCS.Rows[i]["sinhconphauthuat"]?.ToString()??"";
                    string sinhcon_duoi32tuan = dtThongTinGCS.Rows[i]["sinhconduoi32tuan"]?.ToString()??"";
                    string ghi_chu = dtThongTinGCS.Rows[i]["ghichu"]?.ToString()??"";
                    string nguoi_do_de = dtThongTinGCS.Rows[i]["hoten_nguoidd"]?.ToString()??"";
                    string nguoi_ghi_phieu = dtThongTinGCS.Rows[i]["nguoighiphieu"]?.ToString()??"";
                    string ma_ttdv = dtThongTinGCS.Rows[i]["mattdv"]?.ToString()??"";
                    string thu_truong_dvi = dtThongTinGCS.Rows[i]["thutruongdonvi"]?.ToString()??"";
                    string ngay_ct = q_n_ct;
                    string so = dtThongTinGCS.Rows[i]["so"]?.ToString()??"";
                    string quyen_so = dtThongTinGCS.Rows[i]["quyen"]?.ToString()??"";



                    // Free-text fields (names, places, notes and the unit head) pass through
                    // SecurityElement.Escape, so characters such as & and < become entities.
                    // Codes, counts and dates are concatenated raw. The fixed element Id and the
                    // empty CHUKYDONVI element are sent exactly as written here.
                    string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?> <HSDLGCS Id=\"SigningData\"><GIAYCHUNGSINH Id=\"Id-b5dafee8ea9f451d89430ba276cb4153\"><MA_GCS>" + ma_gcs + "</MA_GCS><MA_BN>" + ma_bn + "</MA_BN><MA_CT>" + ma_ct + "</MA_CT><SO_SERI>" + so_seri + "</SO_SERI><MA_BHXH_NND>" + ma_bhxh_nnd + "</MA_BHXH_NND><MA_THE_NND>" + ma_the_nnd + "</MA_THE_NND><HOTEN_NND>" + System.Security.SecurityElement.Escape(hoten_nnd) + "</HOTEN_NND><NGAYSINH_NND>"+ngaysinh_nnd+ "</NGAYSINH_NND>"+"<MA_DANTOC_NND>" + ma_dantoc_nnd + "</MA_DANTOC_NND><MA_QUOCTICH_NND>" + ma_quoctich_nnd + "</MA_QUOCTICH_NND><LOAI_GIAYTO_NND>" + loai_giayto_nnd + "</LOAI_GIAYTO_NND><SO_CCCD_NND>" + so_cccd_nnd + "</SO_CCCD_NND><NGAYCAP_CCCD_NND>" + ngaycap_cccd_nnd + "</NGAYCAP_CCCD_NND><NOICAP_CCCD_NND>" + System.Security.SecurityElement.Escape(noicap_cccd_nnd) + "</NOICAP_CCCD_NND><NOI_CU_TRU_NND>" + System.Security.SecurityElement.Escape(noi_cu_tru_nnd) + "</NOI_CU_TRU_NND><MATINH_CU_TRU>" + matinh_cu_tru + "</MATINH_CU_TRU><MAHUYEN_CU_TRU>" + mahuyen_cu_tru + "</MAHUYEN_CU_TRU><MAXA_CU_TRU>" + maxa_cu_tru + "</MAXA_CU_TRU><HO_TEN_CHA>" + System.Security.SecurityElement.Escape(ho_ten_cha) + "</HO_TEN_CHA><MA_THE_TAM>" + ma_the_tam + "</MA_THE_TAM><TEN_CON>" + System.Security.SecurityElement.Escape(ten_con) + "</TEN_CON><GIOI_TINH_CON>" + gioi_tinh_con + "</GIOI_TINH_CON><SO_CON>" + so_con + "</SO_CON><LAN_SINH>" + lan_sinh + "</LAN_SINH><SO_CON_SONG>" + so_con_song + "</SO_CON_SONG><CAN_NANG_CON>" + can_nang_con + "</CAN_NANG_CON><NGAY_SINH_CON>" + ngay_sinh_con + "</NGAY_SINH_CON><NOI_SINH_CON>" + System.Security.SecurityElement.Escape(noi_sinh_con) + "</NOI_SINH_CON><TINH_TRANG_CON>" + System.Security.SecurityElement.Escape(tinh_trang_con) + "</TINH_TRANG_CON><SINHCON_PHAUTHUAT>" + sinhcon_phauthuat + "</SINHCON_PHAUTHUAT><SINHCON_DUOI32TUAN>" + sinhcon_duoi32tuan + "</SINHCON_DUOI32TUAN><GHI_CHU>" + System.Security.SecurityElement.Escape(ghi_chu) + "</GHI_CHU><NGUOI_DO_DE>" + System.Security.SecurityElement.Escape(nguoi_do_de) + "</NGUOI_DO_DE><NGUOI_GHI_PHIEU>" + System.Security.SecurityElement.Escape(nguoi_ghi_phieu) + "</NGUOI_GHI_PHIEU><MA_TTDV>" + ma_ttdv + "</MA_TTDV><THU_TRUONG_DVI>" + System.Security.SecurityElement.Escape(thu_truong_dvi) + "</THU_TRUONG_DVI><NGAY_CT>" + ngay_ct + "</NGAY_CT><SO>" + so + "</SO><QUYEN_SO>" + quyen_so + "</QUYEN_SO></GIAYCHUNGSINH><CHUKYDONVI></CHUKYDONVI></HSDLGCS>";
                    // The signing endpoint is the cks.url parameter with "/xml" appended.
                    string path = objGetTS.ThamSo("cks.url") + "/xml";

                    // The XML text is encoded as UTF-8 bytes and then as Base64, so Vietnamese
                    // characters travel as plain ASCII.
                    string sign_value = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(xml));
                    
                    // CTS receives the signer account, the encoded XML and the endpoint. A null
                    // reply is turned into an empty string, which the next check treats as
                    // failure.
                    string signxml = objThongTinKSKAdapter.CTS(tk, sign_value, path) ?? "";

                    if (signxml.Equals("") == true ||signxml == null)
                    {
                        MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGCS.Rows[i]["ma_bn"].ToString());
                        check = false;
                        kiemtra = true;
                    }
                    else
                    {

                        // The returned text is saved against the certificate code ma_gcs. A false
                        // return means it was not stored, and the row is reported as failed.
                        bool updated = objGiayChungSinh.UpdateSignData(dtThongTinGCS.Rows[i]["ma_gcs"].ToString(), signxml);
                        if (updated == false)
                        {

                            MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGCS.Rows[i]["ma_bn"].ToString());
                            check = false;
                            kiemtra = true;

                        }
                    }
                }
            }
        }
    }
}
