/*
 * Edits, saves and digitally signs death-notice records held in the dtThongTinGBT table. The Luu
 * handler checks the required edit fields, writes the edited values through UpdateSua, then resets
 * control states and reloads the grid. Address-code boxes look up typed codes in the in-memory
 * province, district and commune tables and open pickers on F2 or on Enter in an empty box. The
 * Word handler runs KiemTraThongTin over the checked rows, then signs each checked row by a route
 * chosen from a setting. KySo builds an XML payload, sends it Base64-encoded to the signing
 * service and stores the reply, and the fields check, kiemtra and chukyso carry each row's outcome
 * back to the Word handler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using LORDELIX.ThongTinKSK.CLASSES;
using LORDELIX.ThongTinKSK.DAL;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using LORDELIX.XML4750;


namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayBaoTu : Form
    {
        #region Event
        /// <summary>
        /// Required fields are tested one at a time in a fixed order, and the first IsNullText call
        /// that returns true ends the handler before anything is written, so a form with several
        /// empty boxes stops at the earliest one in this list.
        /// </summary>
        private void cbButton_ButtonEvtLuu_click(object sender, EventArgs e)
        {
            // Each IsNullText call gets the edit box and its caption, and a true result means the
            // box is empty.
            if (this.objClsCommon.IsNullText(this.txtMaGiayBaoTu, "Mã giấy báo tử"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtHoTen, "Họ tên"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtMadt, "Mã dân tộc"))
            {
                return;
            }
            if (this.objClsCommon.IsNullText(this.txtMaqg, "Mã quốc tịch"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtNoiCuTru, "Nơi cư trú"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtMaTinhTT, "Mã tỉnh thường trú"))
            {
                return;
            }

            // The district box is required only while IsUseDmDiaphuong4750_2Cap is false. With the
            // flag set, district checks are skipped here, in the commune key handler and in
            // KiemTraThongTin.
            if (!IsUseDmDiaphuong4750_2Cap && this.objClsCommon.IsNullText(this.txtMaHuyenTT, "Mã huyện"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtMaXaTT, "Mã xã thường trú"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtTinhTrang, "Tình trạng tử vong"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtNguyenNhan, "Nguyên nhân tử vong"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtNguoiGhiGiay, "Người ghi giấy"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtNguoiThan, "Người thân thích"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtThuTruongDonVi, "Thủ trưởng đơn vị"))
            {
                return;
            }

            if (this.objClsCommon.IsNullText(this.txtSoQuyen, "Quyển số"))
            {
                return;
            }

            // Only these nine values, keyed by the patient code in txtMabn, go to UpdateSua. Name,
            // ethnicity, nationality and address codes are validated above but are not part of
            // this call.
            objGiayBaoTu.UpdateSua(
                this.txtMabn.Text.Trim(),
                this.txtLoaiGiayTo.Text.Trim(),
                this.txtTinhTrang.Text.Trim(),
                this.txtNguoiGhiGiay.Text.Trim(),
                this.txtNguoiThan.Text.Trim(),
                this.txtThuTruongDonVi.Text.Trim(),
                this.txtSoGiayBaoBD.Text.Trim(),
                this.txtSoQuyenBD.Text.Trim(),
                this.cboNgayCapGBT.Value);

            // After the write, the form's date pickers, combo boxes and edit boxes go through the
            // shared read-only helpers with the same false flag, so they change state as one
            // group.
            this.objClsCommon.SetReadOnlyCalendarCombo(
                new Janus.Windows.CalendarCombo.CalendarCombo[]{this.cboNgaySinh, this.cboNgayCap, this.cboNgayVaoVien, this.cboNgayTuVong, this.cboNgayCapGBT}, false
                );

            this.objClsCommon.SetReadOnlyUIComboBox(
                    new Janus.Windows.EditControls.UIComboBox[]{this.cbLoaiGiayTo, this.cbTinhTrang}, false
                );

            this.objClsCommon.SetReadOnlyEditBox(
                new Janus.Windows.GridEX.EditControls.EditBox[]{
                    this.txtMaGiayBaoTu    
                    ,this.txtHoTen
                    ,this.txtBHYT              
                    ,this.txtMadt  
                    ,this.txtMaqg        
                    ,this.txtNoiCuTru       
                    ,this.txtMaTinhTT
                    ,this.txtMaHuyenTT
                    ,this.txtMaXaTT
                    ,this.txtDiaChiHT
                    ,this.txtMaTinhHT
                    ,this.txtMaXaHT
                    ,this.txtMaHuyenHT
                    ,this.txtLoaiGiayTo
                    ,this.txtSoGiayTo
                    ,this.txtNoiCap
                    ,this.txtTinhTrang
                    ,this.txtNguyenNhan
                    ,this.txtNguoiGhiGiay
                    ,this.txtNguoiThan
                    ,this.txtThuTruongDonVi
                    ,this.txtSoGiayBao
                    ,this.txtSoQuyen
                    ,this.txtSoGiayBaoBD
                    ,this.txtSoQuyenBD}, false
                );

            this.objClsCommon.SetEnableControl(this.dgSo, new Control[] { cbButton.btnSua });

            // The button bar is put in its Save state before the data is reloaded.
            this.cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Save;

            // motbenhnhan picks the reload: false reloads the full list, and true reloads the
            // single-patient view.
            if (!motbenhnhan)
            {
                this.loadThongTinGBT();
            }
            else
            {
                this.loadThongTinGBTMotBenhNhan();
            }

            // Binding runs after the reload so that it picks up the data just loaded rather than
            // the data from before the save.
            this.dataBingding();

            // With kyso at 0, the Word and Inan buttons are disabled after every save. KySo tests
            // the same value and refuses to sign when it is 0.
            if (kyso == 0)
            {
                this.objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
            }
        }

        /// <summary>
        /// Only the trimmed text "1" selects optNam. Any other value, including an empty box or
        /// "0", selects optNu, so after this runs exactly one of the two options is checked.
        /// </summary>
        private void txtGt_TextChanged(object sender, EventArgs e)
        {
            string gt = this.txtGt.Text.Trim();
            if (gt.Equals("1"))
            {
                this.optNam.Checked = true;
                this.optNu.Checked = false;
            }
            else
            {
                this.optNam.Checked = false;
                this.optNu.Checked = true;
            }
        }

        /// <summary>
        /// Sets the checkbox column of every row in dtThongTinGBT to match chkAll. The Word handler
        /// and KiemTraThongTin read that column as the text "True" to decide which rows to validate
        /// and sign.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAll.Checked == true)
            {
                for (int i = 0; i < this.dtThongTinGBT.Rows.Count; i++)
                {
                    this.dtThongTinGBT.Rows[i]["checkbox"] = true;
                }
            }
            else
            {
                for (int i = 0; i < this.dtThongTinGBT.Rows.Count; i++)
                {
                    this.dtThongTinGBT.Rows[i]["checkbox"] = false;
                }
            }
        }

        /// <summary>
        /// Works only while the province box is editable, so a read-only form never rewrites the
        /// code.
        /// </summary>
        private void txtMaTinhHT_Leave(object sender, EventArgs e)
        {
            if (this.txtMaTinhHT.ReadOnly == false)
            {
                string matinh = this.txtMaTinhHT.Text.Trim();
                // Single quotes are doubled so that a typed code such as 0'1 becomes the filter
                // matinh = '0''1' instead of breaking the filter expression.
                DataRow[] dr = dtMaTinh.Select("matinh = '" + matinh.Replace("'", "''") + "'");
                // When a row matches, the box takes the stored code. DataTable filters compare
                // text case-insensitively unless CaseSensitive is set, so this can normalise
                // letter case. An unknown code is left as typed, with no message.
                if (dr.GetLength(0) > 0)
                {
                    this.txtMaTinhHT.Text = dr[0]["matinh"].ToString();
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Does nothing while the box is read-only.
        /// </summary>
        private void txtMaTinhHT_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.txtMaTinhHT.ReadOnly == false)
            {
                // F2 always opens the province picker.
                if (e.KeyCode == Keys.F2)
                {
                    this.showChonMaTinhHT();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Enter opens the picker only when the box is empty, so a code already typed
                    // is kept and not replaced by a lookup.
                    if (this.txtMaTinhHT.Text.Trim().Equals(""))
                    {
                        this.showChonMaTinhHT();
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    // Tab and Down move forward to the district box, and Up moves back to the
                    // current address box.
                    this.txtMaHuyenHT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    this.txtDiaChiHT.Select();
                }
            }
        }

        /// <summary>
        /// Same lookup as the province box, against dtMaHuyen by mahuyen. The province code is not
        /// part of the filter, so any district code found in the table is accepted.
        /// </summary>
        private void txtMaHuyenHT_Leave(object sender, EventArgs e)
        {
            if (this.txtMaHuyenHT.ReadOnly == false)
            {
                string mahuyen = this.txtMaHuyenHT.Text.Trim();
                // Quotes are doubled for the filter, as in the province lookup.
                DataRow[] dr = dtMaHuyen.Select("mahuyen = '" + mahuyen.Replace("'", "''") + "'");
                if (dr.GetLength(0) > 0)
                {
                    this.txtMaHuyenHT.Text = dr[0]["mahuyen"].ToString();
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// The province check runs on every key and before the read-only test, so while the
        /// province box is empty any key pressed here goes through IsNullText and ends the handler.
        /// </summary>
        private void txtMaHuyenHT_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.objClsCommon.IsNullText(this.txtMaTinhHT, "Mã tĩnh"))
            {
                return;
            }
            // When the box is editable, F2 and Enter in an empty box open the district picker with
            // the trimmed province code. Tab and Down go on to the commune box, and Up goes back
            // to the province box.
            if (this.txtMaHuyenHT.ReadOnly == false)
            {
                if (e.KeyCode == Keys.F2)
                {
                    this.showChonMaHuyenHT(this.txtMaTinhHT.Text.Trim());
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (this.txtMaHuyenHT.Text.Trim().Equals(""))
                    {
                        this.showChonMaHuyenHT(this.txtMaTinhHT.Text.Trim());
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    this.txtMaXaHT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    this.txtMaTinhHT.Select();
                }
            }
        }

        /// <summary>
        /// Commune lookup against dtMaXa by maxa, with the same quote doubling and the same
        /// behaviour on a miss as the province and district boxes.
        /// </summary>
        private void txtMaXaHT_Leave(object sender, EventArgs e)
        {
            if (this.txtMaXaHT.ReadOnly == false)
            {
                string maxa = this.txtMaXaHT.Text.Trim();
                DataRow[] dr = dtMaXa.Select("maxa = '" + maxa.Replace("'", "''") + "'");
                if (dr.GetLength(0) > 0)
                {
                    this.txtMaXaHT.Text = dr[0]["maxa"].ToString();
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// When IsUseDmDiaphuong4750_2Cap is false, the district must be filled in before any key
        /// is handled here.
        /// </summary>
        private void txtMaXaHT_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsUseDmDiaphuong4750_2Cap && this.objClsCommon.IsNullText(this.txtMaHuyenHT, "Mã huyện"))
            {
                return;
            }
            if (this.txtMaXaHT.ReadOnly == false)
            {
                if (e.KeyCode == Keys.F2)
                {
                    // The picker receives the district text as it stands. With
                    // IsUseDmDiaphuong4750_2Cap set, that text can be empty, because no district
                    // check ran.
                    this.showChonMaXaHT(this.txtMaHuyenHT.Text.Trim());
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (this.txtMaXaHT.Text.Trim().Equals(""))
                    {
                        this.showChonMaXaHT(this.txtMaHuyenHT.Text.Trim());
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    this.txtMaHuyenHT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    this.txtMaHuyenHT.Select();
                }
            }
        }

        /// <summary>
        /// Signing runs only after every checked row passes KiemTraThongTin. One empty required
        /// field on any checked row blocks the whole batch, and no row is signed.
        /// </summary>
        private void cbButton_ButtonEvtWord_click(object sender, EventArgs e)
        {
            // KiemTraThongTin returns either "true" or "column/mabn". Splitting on '/' puts the
            // column name in resType[0] and the patient code in resType[1], so "hoten/BN01" gives
            // res = "hoten" and msg = "BN01".
            string kt = this.KiemTraThongTin();
            string[] resType = kt.Split('/');
            string res = resType[0];
            // kiemtra and chukyso are reset before the loop. KySo sets kiemtra to true when a row
            // fails and sets chukyso to false when signing is not supported, and the checks after
            // the loop read both flags.
            kiemtra = false;
            if (res.Equals("true"))
            {
                chukyso = true;
                for (int i = 0; i < dtThongTinGBT.Rows.Count; i++)
                {
                    string chk = dtThongTinGBT.Rows[i]["checkbox"].ToString();
                    if (chk.Equals("True"))
                    {
                        // check records that at least one row was selected. KySo clears it again
                        // when that row fails.
                        check = true;

                        // The setting is read again for each checked row rather than once per
                        // click.
                        string ksk = objGetTS.ThamSo("cks.donvi_api_ksk");

                        // The setting picks the signing route per checked row. A missing setting
                        // ("") behaves like "0", and any other value skips the row with no
                        // message while check is still set.
                        switch (ksk)
                        {
                            case "0":
                                this.Base64Xml(i);
                                break;
                            case "":
                                this.Base64Xml(i);
                                break;
                            case "1":
                                this.KySo(i, this.taikhoan);
                                break;
                            case "2":
                                this.KySoVNPT(i, this.taikhoan);
                                break;
                        }
                    }
                }
                // With check false after the loop, the "nothing selected" message appears only if
                // kiemtra is false. A failed row has already shown its own message and set
                // kiemtra, so the two messages do not stack.
                if (!check)
                {
                    if (!kiemtra)
                    {
                        MessageBox.Show("Chưa chọn thông tin cần ký");
                    }
                }
                else
                {
                    // When chukyso was cleared because signing is not supported, no success
                    // message is shown. Both branches reset check so that the next click starts
                    // from false.
                    if (!chukyso)
                    {
                        check = false;
                    }
                    else
                    {
                        MessageBox.Show("Thành công");
                        check = false;
                    }
                }
                // The list is reloaded and rebound after every click that passed validation,
                // whether or not any row was signed.
                this.loadThongTinGBT();
                this.dataBingding();
            }
            else
            {
                // The message shows the patient code first and then the raw column name, for
                // example "Mabn: BN01" followed by " hoten không được để trống."
                string msg = resType[1];
                MessageBox.Show("Mabn: " + msg + "\r\n " + res + " không được để trống.");
            }
        }

        /// <summary>
        /// Only rows whose checkbox column reads "True" are checked, and the first empty required
        /// field stops the scan. Cells are compared as text, so a null column (DBNull) counts as
        /// empty.
        /// </summary>
        public string KiemTraThongTin()
        {
            // The result stays "true" unless a checked row has an empty required column. Columns
            // are tested in the order below, so a row missing both hoten and quyenso reports
            // "hoten/" followed by its mabn.
            string kq = "true";
            for (int i = 0; i < this.dtThongTinGBT.Rows.Count; i++)
            {
                string chk = this.dtThongTinGBT.Rows[i]["checkbox"].ToString();
                if (chk.Equals("True"))
                {
                    // Every test compares the cell's text with "", so a cell holding only spaces
                    // passes.
                    if (this.dtThongTinGBT.Rows[i]["magbt"].ToString().Equals(""))
                    {
                        kq = "magbt/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["hoten"].ToString().Equals(""))
                    {
                        kq = "hoten/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["madantoc"].ToString().Equals(""))
                    {
                        kq = "madantoc/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }
                    if (this.dtThongTinGBT.Rows[i]["maquoctich"].ToString().Equals(""))
                    {
                        kq = "maquoctich/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["dchithuongtru"].ToString().Equals(""))
                    {
                        kq = "dchithuongtru/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    // The permanent-address province and district columns are skipped while
                    // IsUseDmDiaphuong4750_2Cap is set. The save handler still requires a province
                    // code in the edit form either way.
                    if (!IsUseDmDiaphuong4750_2Cap && this.dtThongTinGBT.Rows[i]["matinhthuongtru"].ToString().Equals(""))
                    {
                        kq = "matinhthuongtru/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (!IsUseDmDiaphuong4750_2Cap && this.dtThongTinGBT.Rows[i]["mahuyenthuongtru"].ToString().Equals(""))
                    {
                        kq = "mahuyenthuongtru/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["maxathuongtru"].ToString().Equals(""))
                    {
                        kq = "maxathuongtru/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["loaigiayto"].ToString().Equals(""))
                    {
                        kq = "loaigiayto/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["tinhtrangtv"].ToString().Equals(""))
                    {
                        kq = "tinhtrangtv/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["nguyennhantv"].ToString().Equals(""))
                    {
                        kq = "nguyennhantv/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["nguoighigiay"].ToString().Equals(""))
                    {
                        kq = "nguoighigiay/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["nguoithanthich"].ToString().Equals(""))
                    {
                        kq = "nguoithanthich/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["ttruongdvi"].ToString().Equals(""))
                    {
                        kq = "ttruongdvi/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["sobaotu"].ToString().Equals(""))
                    {
                        kq = "sobaotu/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }

                    if (this.dtThongTinGBT.Rows[i]["quyenso"].ToString().Equals(""))
                    {
                        kq = "quyenso/" + this.dtThongTinGBT.Rows[i]["mabn"].ToString();
                        break;
                    }
                }
            }
            // Only the first failing column of the first failing row is reported. Later problems
            // show up on the next click.
            return kq;
        }

        /// <summary>
        /// Signs row i of dtThongTinGBT for account tk. The result is reported only through message
        /// boxes and the shared fields: chukyso false when signing is unsupported, and check false
        /// with kiemtra true when the call or the store fails.
        /// </summary>
        public void KySo(int i, string tk)
        {
            // Runs once per checked row, so with kyso at 0 the "unsupported" message appears once
            // for each checked row.
            if (kyso == 0)
            {
                chukyso = false;
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số.");
            }
            else
            {
                string ngay_sinh = "";
                string ngaycap = "";
                string ngaygiovv = "";
                string ngaytv = "";
                string ngay_capgiaybt = "";

                // Dates are read with ToString. A DateTime column therefore comes out in the
                // current culture's format, and a null cell (DBNull) becomes an empty element.
                ngay_sinh = dtThongTinGBT.Rows[i]["ngay_sinh"].ToString();
                ngaycap = dtThongTinGBT.Rows[i]["ngaycap"].ToString();
                ngaygiovv = dtThongTinGBT.Rows[i]["ngaygiovv"].ToString();
                ngaytv = dtThongTinGBT.Rows[i]["ngaytv"].ToString();
                ngay_capgiaybt = dtThongTinGBT.Rows[i]["ngay_capgiaybt"].ToString();

                string magbt = dtThongTinGBT.Rows[i]["magbt"].ToString();
                string mabn = dtThongTinGBT.Rows[i]["mabn"].ToString();
                string mahsba = dtThongTinGBT.Rows[i]["mahsba"].ToString();
                string hoten = dtThongTinGBT.Rows[i]["hoten"].ToString();
                string ngaysinh = ngay_sinh;
                string gioitinh = dtThongTinGBT.Rows[i]["gioitinh"].ToString();

                // A gender code of "0" is rewritten to "2". Every other value, such as "1" or an
                // empty cell, is copied unchanged.
                if (dtThongTinGBT.Rows[i]["gioitinh"].ToString().Equals("0"))
                {
                    gioitinh = "2";
                }
                string mathe = dtThongTinGBT.Rows[i]["mathe"].ToString();
                string madantoc = dtThongTinGBT.Rows[i]["madantoc"].ToString();
                string maquoctich = dtThongTinGBT.Rows[i]["maquoctich"].ToString();
                string dchithuongtru = dtThongTinGBT.Rows[i]["dchithuongtru"].ToString();
                string matinhthuongtru = dtThongTinGBT.Rows[i]["matinhthuongtru"].ToString();
                string mahuyenthuongtru = dtThongTinGBT.Rows[i]["mahuyenthuongtru"].ToString();
                string maxathuongtru = dtThongTinGBT.Rows[i]["maxathuongtru"].ToString();
                string diachihientai = dtThongTinGBT.Rows[i]["diachihientai"].ToString();
                string matinhhientai = dtThongTinGBT.Rows[i]["matinhhientai"].ToString();
                string mahuyenhientai = dtThongTinGBT.Rows[i]["mahuyenhientai"].ToString();
                string maxahientai = dtThongTinGBT.Rows[i]["maxahientai"].ToString();
                string loaigiayto = dtThongTinGBT.Rows[i]["loaigiayto"].ToString();
                string sogiayto = dtThongTinGBT.Rows[i]["sogiayto"].ToString();
                string ngaycapp = ngaycap;
                string noicap = dtThongTinGBT.Rows[i]["noicap"].ToString();
                string ngaygiovvv = ngaygiovv;
                string ngayttv = ngaytv;
                string tinhtrangtv = dtThongTinGBT.Rows[i]["tinhtrangtv"].ToString();
                string nguyennhantv = dtThongTinGBT.Rows[i]["nguyennhantv"].ToString();
                string nguoighigiay = dtThongTinGBT.Rows[i]["nguoighigiay"].ToString();
                string nguoithanthich = dtThongTinGBT.Rows[i]["nguoithanthich"].ToString();
                string ttruongdvi = dtThongTinGBT.Rows[i]["ttruongdvi"].ToString();
                string sobaotu = dtThongTinGBT.Rows[i]["sobaotu"].ToString();
                string quyenso = dtThongTinGBT.Rows[i]["quyenso"].ToString();
                string ngaycapgiay = ngay_capgiaybt;
                string sobaotubd = dtThongTinGBT.Rows[i]["sobaotubd"].ToString();
                string quyensobd = dtThongTinGBT.Rows[i]["quyensobd"].ToString();
                string macskcb = dtThongTinGBT.Rows[i]["macskcb"].ToString();
                string diachicskcb = dtThongTinGBT.Rows[i]["diachicskcb"].ToString();

                // The XML is built by plain concatenation; free-text values are XML-escaped, while
                // codes and dates go in as they are. The element
                // order and the fixed Id attributes form the payload the signing service receives.
                string noidung = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                        + "<HSDLGBT Id=\"SigningData\">"
                        + "<GIAYBAOTU Id=\"Id-b5dafee8ea9f451d89430ba276cb4153\">"
                    + "<MA_GBT>" + magbt + "</MA_GBT>"
                    + "<MA_BN>" + mabn + "</MA_BN>"
                    + "<MA_HSBA>" + mahsba + "</MA_HSBA>"
                    + "<HO_TEN>" + System.Security.SecurityElement.Escape(hoten) + "</HO_TEN>"
                    + "<NGAY_SINH>" + ngaysinh + "</NGAY_SINH>"
                    + "<GIOI_TINH>" + gioitinh + "</GIOI_TINH>"
                    + "<MA_THE>" + mathe + "</MA_THE>"
                    + "<MA_DANTOC>" + madantoc + "</MA_DANTOC>"
                    + "<MA_QUOCTICH>" + maquoctich + "</MA_QUOCTICH>"
                    + "<DCHI_THUONGTRU>" + System.Security.SecurityElement.Escape(dchithuongtru) + "</DCHI_THUONGTRU>"
                    + "<MATINH_THUONGTRU>" + matinhthuongtru + "</MATINH_THUONGTRU>"
                    + "<MAHUYEN_THUONGTRU>" + mahuyenthuongtru + "</MAHUYEN_THUONGTRU>"
                    + "<MAXA_THUONGTRU>" + maxathuongtru + "</MAXA_THUONGTRU>"
                    + "<DCHI_HIENTAI>" + System.Security.SecurityElement.Escape(diachihientai) + "</DCHI_HIENTAI>"
                    + "<MATINH_HIENTAI>" + matinhhientai + "</MATINH_HIENTAI>"
                    + "<MAHUYEN_HIENTAI>" + mahuyenhientai + "</MAHUYEN_HIENTAI>"
                    + "<MAXA_HIENTAI>" + maxahientai + "</MAXA_HIENTAI>"
                    + "<LOAI_GIAYTO>" + loaigiayto + "</LOAI_GIAYTO>"
                    + "<SO_GIAYTO>" + sogiayto + "</SO_GIAYTO>"
                    + "<NGAY_CAP>" + ngaycapp + "</NGAY_CAP>"
                    + "<NOI_CAP>" + System.Security.SecurityElement.Escape(noicap) + "</NOI_CAP>"
                    + "<NGAYGIO_VV>" + ngaygiovvv + "</NGAYGIO_VV>"
                    + "<NGAY_TV>" + ngayttv + "</NGAY_TV>"
                    + "<TINH_TRANG_TV>" + System.Security.SecurityElement.Escape(tinhtrangtv) + "</TINH_TRANG_TV>"
                    + "<NGUYENNHAN_TV>" + System.Security.SecurityElement.Escape(nguyennhantv) + "</NGUYENNHAN_TV>"
                    + "<NGUOI_GHIGIAY>" + System.Security.SecurityElement.Escape(nguoighigiay) + "</NGUOI_GHIGIAY>"
                    + "<NGUOI_THANTHICH>" + System.Security.SecurityElement.Escape(nguoithanthich) + "</NGUOI_THANTHICH>"
                    + "<TTRUONG_DVI>" + System.Security.SecurityElement.Escape(ttruongdvi) + "</TTRUONG_DVI>"
                    + "<SO_BAOTU>" + sobaotu + "</SO_BAOTU>"
                    + "<QUYEN_SO>" + quyenso + "</QUYEN_SO>"
                    + "<NGAY_CAPGIAYBT>" + ngaycapgiay + "</NGAY_CAPGIAYBT>"
                    + "<SO_BAOTU_BD>" + sobaotubd + "</SO_BAOTU_BD>"
                    + "<QUYEN_SO_BD>" + quyensobd + "</QUYEN_SO_BD>"
                    + "<MACSKCB>" + macskcb + "</MACSKCB>"
                    + "<DIACHI_CSKCB>" + System.Security.SecurityElement.Escape(diachicskcb) + "</DIACHI_CSKCB>"
                        + "</GIAYBAOTU>"
                        + "<CHUKYDONVI></CHUKYDONVI>"
                        + "</HSDLGBT>";
                // The endpoint is the cks.url setting with "/xml" appended. An empty setting
                // leaves only "/xml".
                string ur = objGetTS.ThamSo("cks.url") + "/xml";
                // The whole XML text, including its declaration, is UTF-8 encoded and then
                // Base64-encoded, so Vietnamese names travel as plain ASCII.
                string idcksaddress = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(noidung));
                // A null reply becomes an empty string, so an empty string is the one failure case
                // the test below needs to catch.
                string res = objThongTinKSKAdapter.CTS(tk, idcksaddress, ur) ?? "";

                // On failure, the patient code is shown, check is cleared and kiemtra is set, so
                // the Word handler does not also report that nothing was selected.
                if (res.Equals("") || res.Equals(null) || res == null)
                {
                    MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGBT.Rows[i]["mabn"].ToString());
                    check = false;
                    kiemtra = true;
                }
                else
                {
                    // A non-empty reply is stored against the patient code.
                    bool kt = objGiayBaoTu.UpdateSignData(dtThongTinGBT.Rows[i]["mabn"].ToString(), res);

                    // A false return from UpdateSignData is reported the same way as a failed
                    // signing call.
                    if (!kt)
                    {
                        MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGBT.Rows[i]["mabn"].ToString());
                        check = false;
                        kiemtra = true;
                    }
                }
            }
        }

        #endregion
    }
}
