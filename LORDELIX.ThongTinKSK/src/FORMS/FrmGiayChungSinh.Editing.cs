/*
 * Edits one birth certificate record on the form: dataBingding ties 38 text boxes and four date
 * combos to columns of dtThongTinGCS, and the Sua, Luu and Boqua button handlers switch the
 * control button's state and the read-only flags of controls through objClsCommon. Saving checks
 * required fields in order, writes through objGiayChungSinh.UpdateSua and UpdateSignData, then
 * reloads the data (loadThongTinGCS or loadThongTinGCSMotBenhNhan, chosen by motbenhnhan) and
 * calls dataBingding again; cancel uses the same reload-then-rebind order. Province, district and
 * commune boxes form a lookup chain in which each picker clears the levels below it, and the _ht
 * boxes carry the code that filters the next level's query. When IsUseDmDiaphuong4750_2Cap is set,
 * the chain becomes one picker that fills commune and province from the two-level adapter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.CalendarCombo;
using LORDELIX.DanhMuc;
using DanhMucB;
using LORDELIX.XML4750;
using OTH.Common;
using LORDELIX.XML4750.Adapters;

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayChungSinh : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebinds every data-bound control to the current dtThongTinGCS. It runs after each
        /// reload, so it must clear first: WinForms throws an ArgumentException when a second
        /// binding is added for a property that is already bound.
        /// </summary>
        private void dataBingding()
        {
            txtMabn.DataBindings.Clear();
            txtMaGiayChungSinh.DataBindings.Clear();
            txtSeri.DataBindings.Clear();
            txtMaChungTu.DataBindings.Clear();
            txtBHXH.DataBindings.Clear();
            txtBHYT.DataBindings.Clear();
            txtHoTenMe.DataBindings.Clear();
            // cbLoaiGiayTo is cleared here but gets no binding below; the document-type column
            // "loaigiayto" is bound to txtLoaiGiayTo instead.
            cbLoaiGiayTo.DataBindings.Clear();
            txtHoTenCha.DataBindings.Clear();
            txtCCCD.DataBindings.Clear();
            txtNoiCuTru.DataBindings.Clear();
            txtMaTinh.DataBindings.Clear();
            txtMaHuyen.DataBindings.Clear();
            txtMaXa.DataBindings.Clear();
            txtNguoiDode.DataBindings.Clear();
            txtNguoiGhiPhieu.DataBindings.Clear();
            txtHoTenCon.DataBindings.Clear();
            txtBHYTcon.DataBindings.Clear();
            txtSoCon.DataBindings.Clear();
            txtLanSinh.DataBindings.Clear();
            txtSoConSong.DataBindings.Clear();
            txtCanNang.DataBindings.Clear();
            txtNoiSinh.DataBindings.Clear();
            txtTinhTrang.DataBindings.Clear();
            txtSinhConPhauThuat.DataBindings.Clear();
            txtSinhConDuoi32Tuan.DataBindings.Clear();
            txtSo.DataBindings.Clear();
            txtQuyen.DataBindings.Clear();
            txtMaDinhDanh.DataBindings.Clear();
            txtThuTruongDonVi.DataBindings.Clear();
            txtGhiChu.DataBindings.Clear();
            txtMadt.DataBindings.Clear();
            txtMaqg.DataBindings.Clear();
            txtNoiCapCCCD.DataBindings.Clear();
            txtGt.DataBindings.Clear();
            txtLoaiGiayTo.DataBindings.Clear();
            txtMaba.DataBindings.Clear();
            txtMatinh_ht.DataBindings.Clear();
            txtMahuyen_ht.DataBindings.Clear();
            cboNgayCap.DataBindings.Clear();
            cboNgayCapGCS.DataBindings.Clear();
            cboNgaySinhMe.DataBindings.Clear();
            cboNgaySinhCon.DataBindings.Clear();
            
            txtMabn.DataBindings.Add("TEXT", dtThongTinGCS, "ma_bn");
            txtMaGiayChungSinh.DataBindings.Add("TEXT", dtThongTinGCS, "ma_gcs");
            txtSeri.DataBindings.Add("TEXT", dtThongTinGCS, "so_seri");
            txtMaChungTu.DataBindings.Add("TEXT", dtThongTinGCS, "ma_ct");
            txtBHXH.DataBindings.Add("TEXT", dtThongTinGCS, "ma_bhxh");
            txtBHYT.DataBindings.Add("TEXT", dtThongTinGCS, "mathe");
            txtHoTenMe.DataBindings.Add("TEXT", dtThongTinGCS, "hoten_nnd");
            txtHoTenCha.DataBindings.Add("TEXT", dtThongTinGCS, "hotencha");
            txtCCCD.DataBindings.Add("TEXT", dtThongTinGCS, "cmnd");
            txtNoiCuTru.DataBindings.Add("TEXT", dtThongTinGCS, "noi_cu_tru_nnd");
            txtMaTinh.DataBindings.Add("TEXT", dtThongTinGCS, "matinh");
            txtMaHuyen.DataBindings.Add("TEXT", dtThongTinGCS, "mahuyen");
            // txtMatinh_ht and txtMahuyen_ht share the "matinh" and "mahuyen" columns with
            // txtMaTinh and txtMaHuyen. After a rebind, each pair shows the stored code, and the
            // _ht box is the one the district and commune pickers read for their filter.
            txtMatinh_ht.DataBindings.Add("TEXT", dtThongTinGCS, "matinh");
            txtMahuyen_ht.DataBindings.Add("TEXT", dtThongTinGCS, "mahuyen");
            txtMaXa.DataBindings.Add("TEXT", dtThongTinGCS, "maxa");
            txtNguoiDode.DataBindings.Add("TEXT", dtThongTinGCS, "hoten_nguoidd");
            txtNguoiGhiPhieu.DataBindings.Add("TEXT", dtThongTinGCS, "nguoighiphieu");
            txtHoTenCon.DataBindings.Add("TEXT", dtThongTinGCS, "hoten_con");
            txtBHYTcon.DataBindings.Add("TEXT", dtThongTinGCS, "mathetam");
            txtSoCon.DataBindings.Add("TEXT", dtThongTinGCS, "socon");
            txtLanSinh.DataBindings.Add("TEXT", dtThongTinGCS, "lansinh");
            txtSoConSong.DataBindings.Add("TEXT", dtThongTinGCS, "soconsong");
            txtCanNang.DataBindings.Add("TEXT", dtThongTinGCS, "can_nang_con");
            txtNoiSinh.DataBindings.Add("TEXT", dtThongTinGCS, "noisinh_con");
            txtTinhTrang.DataBindings.Add("TEXT", dtThongTinGCS, "tinhtrangcon");
            txtSinhConPhauThuat.DataBindings.Add("TEXT", dtThongTinGCS, "sinhconphauthuat");
            txtSinhConDuoi32Tuan.DataBindings.Add("TEXT", dtThongTinGCS, "sinhconduoi32tuan");
            txtSo.DataBindings.Add("TEXT", dtThongTinGCS, "so");
            txtQuyen.DataBindings.Add("TEXT", dtThongTinGCS, "quyen");
            txtMaDinhDanh.DataBindings.Add("TEXT", dtThongTinGCS, "mattdv");
            txtThuTruongDonVi.DataBindings.Add("TEXT", dtThongTinGCS, "thutruongdonvi");
            txtGhiChu.DataBindings.Add("TEXT", dtThongTinGCS, "ghichu");
            txtMadt.DataBindings.Add("TEXT", dtThongTinGCS, "ma_dantoc_nnd");
            txtMaqg.DataBindings.Add("TEXT", dtThongTinGCS, "maqg");
            txtNoiCapCCCD.DataBindings.Add("TEXT", dtThongTinGCS, "noicap_cmnd_nnd");
            txtGt.DataBindings.Add("TEXT", dtThongTinGCS, "gioi_tinh_con");
            txtLoaiGiayTo.DataBindings.Add("TEXT", dtThongTinGCS, "loaigiayto");
            txtMaba.DataBindings.Add("TEXT", dtThongTinGCS, "maba");           
            // The date combos bind their VALUE property with formatting enabled. This lets the
            // binding convert between the column's stored value and the combo's Value, rather than
            // binding raw text as the edit boxes do.
            cboNgayCap.DataBindings.Add("VALUE", dtThongTinGCS, "ngaycap", true);
            cboNgayCapGCS.DataBindings.Add("VALUE", dtThongTinGCS, "ngayct", true);
            cboNgaySinhMe.DataBindings.Add("VALUE", dtThongTinGCS, "ngaysinh", true);
            cboNgaySinhCon.DataBindings.Add("VALUE", dtThongTinGCS, "ngaysinhcon", true);

            // A record with no stored code gets a new one from objGiayChungSinh.getMaGCS. The
            // value is written into the text box, so it reaches dtThongTinGCS only through the
            // binding. Luu then sends it to UpdateSua.
            if (txtMaGiayChungSinh.Text == "")
            {
                txtMaGiayChungSinh.Text = objGiayChungSinh.getMaGCS();
            }

        }

        /// <summary>
        /// Mirrors txtGt into the two gender radio buttons. Only the exact trimmed text "1" checks
        /// optNam; any other value, including an empty box after a cancel, checks optNu. For
        /// example, " 1 " gives Nam, while "2" or "" gives Nu.
        /// </summary>
        private void txtGioiTinh_TextChanged(object sender, EventArgs e)
        {
            string sNam = txtGt.Text.Trim();
            if (sNam.Equals("1"))
            {
                optNam.Checked = true;
                optNu.Checked = false;
            }
            else
            {
                optNam.Checked = false;
                optNu.Checked = true;
            }
        }

        private void cbButton_ButtonEvtThoat_click(object sender, EventArgs e)
        {
            Dispose(true);
            this.Close();
        }

        /// <summary>
        /// Puts the button bar into Update state and calls the objClsCommon read-only helpers with
        /// true for a subset of controls. These are the same helpers that Boqua and Luu call with
        /// false for the full set.
        /// </summary>
        private void cbButton_ButtonEvtSua_click(object sender, EventArgs e)
        {
            string strCaiDatIn = objGiayChungSinh.GetGiaTri();
            // When GetGiaTri returns "1", the province, district and commune boxes join the set.
            // Their KeyDown and Leave handlers test ReadOnly first, so that flag decides whether
            // the address lookups can run.
            if (strCaiDatIn.Equals("1"))
            {
                cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Update;
                objClsCommon.SetReadOnlyCalendarCombo(new CalendarCombo[] { cboNgayCapGCS }, true);
                objClsCommon.SetReadOnlyEditBox(new EditBox[] { txtMaChungTu, txtSeri, 
                    txtBHYTcon, txtLanSinh, txtGhiChu, txtMaDinhDanh, txtThuTruongDonVi, txtMaTinh, txtMaHuyen, txtMaXa }, true);
                objClsCommon.SetReadOnlyUIComboBox(new UIComboBox[] { cbLoaiGiayTo, cbSinhConPhauThuat, cbSinhConDuoi32Tuan }, true);
            }
            else
            {
                cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Update;
                objClsCommon.SetReadOnlyCalendarCombo(new CalendarCombo[] { cboNgayCapGCS }, true);
                objClsCommon.SetReadOnlyEditBox(new EditBox[] { txtMaChungTu, txtSeri,
                    txtBHYTcon, txtLanSinh, txtGhiChu, txtMaDinhDanh, txtThuTruongDonVi }, true);
                objClsCommon.SetReadOnlyUIComboBox(new UIComboBox[] { cbLoaiGiayTo, cbSinhConPhauThuat, cbSinhConDuoi32Tuan }, true);
            }
        }

        /// <summary>
        /// Cancels an edit. It returns the button bar to XuatExcel state, calls the read-only
        /// helpers with false for every field, and passes dgSo and all fields to SetNullTextField.
        /// It then reloads and rebinds so the boxes show stored data again.
        /// </summary>
        private void cbButton_ButtonEvtBoqua_click(object sender, EventArgs e)
        {
            cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.XuatExcel;
            objClsCommon.SetReadOnlyCalendarCombo(new CalendarCombo[] { cboNgayCap, cboNgaySinhCon, cboNgaySinhMe, cboNgayCapGCS }, false);
            objClsCommon.SetReadOnlyEditBox(new EditBox[] { txtMaGiayChungSinh, txtSeri, txtMaChungTu, txtBHXH, 
                txtBHYT, txtHoTenMe, txtHoTenCha, txtCCCD, txtNoiCuTru, txtMaTinh, txtMaHuyen, txtMaXa, txtNguoiDode, txtNguoiGhiPhieu, txtHoTenCon, txtBHYTcon,
                txtSoCon, txtLanSinh, txtSoConSong, txtCanNang, txtNoiSinh, txtTinhTrang,
                txtSinhConPhauThuat, txtSinhConDuoi32Tuan, txtSo, txtQuyen, txtMaDinhDanh, txtThuTruongDonVi, 
                txtGhiChu, txtMadt, txtMaqg, txtNoiCapCCCD, txtGt }, false);
            objClsCommon.SetReadOnlyUIComboBox(new UIComboBox[] { cbLoaiGiayTo, cbSinhConPhauThuat, cbSinhConDuoi32Tuan }, false);
            objClsCommon.SetNullTextField(dgSo, new Control[] { txtMaGiayChungSinh, txtSeri, txtMaChungTu, txtBHXH, 
                txtBHYT, txtHoTenMe, txtHoTenCha, txtCCCD, txtNoiCuTru, txtMaTinh, txtMaHuyen, txtMaXa, 
                txtNguoiDode, txtNguoiGhiPhieu, txtHoTenCon, txtBHYTcon, txtSoCon, txtLanSinh, txtSoConSong, txtCanNang, txtNoiSinh, 
                txtTinhTrang, txtSinhConPhauThuat, txtSinhConDuoi32Tuan, txtSo, txtQuyen, txtMaDinhDanh, 
                txtThuTruongDonVi, txtGhiChu, txtMadt, txtMaqg, txtNoiCapCCCD, txtGt });           
            
            // motbenhnhan picks which loader refreshes dtThongTinGCS. dataBingding must run after
            // the loader, because the bindings are only built against the table as it stands at
            // that moment.
            if (!motbenhnhan)
            {
                loadThongTinGCS();
            }
            else
            {
                loadThongTinGCSMotBenhNhan();
            }
            dataBingding();
           
            // When kyso is 0, the Word and print buttons are disabled and Sua is enabled again.
            // When kyso is nonzero, their enabled state is left as it was.
            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, true);
            }
            dgSo.Select();
        }

        /// <summary>
        /// Saves the record. Each IsNullText check runs in order, and the first one that reports
        /// its field empty ends the handler. Nothing is written, and later fields are not checked.
        /// </summary>
        private void cbButton_ButtonEvtLuu_click(object sender, EventArgs e)
        {
            if (objClsCommon.IsNullText(txtMaGiayChungSinh, "Mã giấy chứng sinh")) return;
            if (objClsCommon.IsNullText(txtMabn, "Mabn")) return;
            if (objClsCommon.IsNullText(txtHoTenMe, "Họ tên mẹ")) return;          
            if (objClsCommon.IsNullText(txtMadt, "Mã dân tộc")) return;
            if (objClsCommon.IsNullText(txtMaqg, "Mã quốc gia")) return;
            if (objClsCommon.IsNullText(cbLoaiGiayTo, "Loại giấy tờ")) return;
            if (objClsCommon.IsNullText(txtCCCD, "CCCD")) return;
            if (objClsCommon.IsNullText(txtNoiCapCCCD, "Nơi cấp CCCD")) return;
            if (objClsCommon.IsNullText(txtNoiCuTru, "Nơi cư trú")) return;
            if (objClsCommon.IsNullText(txtHoTenCon, "Họ tên con")) return;
            if (objClsCommon.IsNullText(txtLanSinh, "Lần sinh")) return;
            if (objClsCommon.IsNullText(txtSoConSong, "Số con sống")) return;
            if (objClsCommon.IsNullText(txtNoiSinh, "Nơi sinh")) return;
            if (objClsCommon.IsNullText(txtTinhTrang, "Tình trạng con")) return;
            if (objClsCommon.IsNullText(txtNguoiDode, "Người đở đẻ")) return;
            if (objClsCommon.IsNullText(txtNguoiGhiPhieu, "Người ghi phiếu")) return;
            if (objClsCommon.IsNullText(txtMaDinhDanh, "Mã số định danh y tế")) return;
            if (objClsCommon.IsNullText(txtThuTruongDonVi, "Người đứng đầu cơ sở khám bệnh")) return;

            // Every value is trimmed before it is passed. txtMaGiayChungSinh supplies both the
            // first and the sixteenth argument. cboNgayCapGCS.Value is the only date sent; the
            // other three bound dates are not passed.
            objGiayChungSinh.UpdateSua(txtMaGiayChungSinh.Text.Trim(), txtMabn.Text.Trim(), txtMaChungTu.Text.Trim(), txtSeri.Text.Trim(), txtLoaiGiayTo.Text.Trim(), txtBHYTcon.Text.Trim(),
            txtLanSinh.Text.Trim(), txtTinhTrang.Text.Trim(), txtSinhConPhauThuat.Text.Trim(), txtSinhConDuoi32Tuan.Text.Trim(), txtGhiChu.Text.Trim(), txtNguoiGhiPhieu.Text.Trim(),
            txtMaDinhDanh.Text.Trim(), txtThuTruongDonVi.Text.Trim(), cboNgayCapGCS.Value, txtMaGiayChungSinh.Text.Trim(), txtMaba.Text.Trim(), 
            txtMaTinh.Text.Trim(), txtMaHuyen.Text.Trim(), txtMaXa.Text.Trim());
                                    
            // UpdateSignData is called with the certificate code and an empty string, right after
            // UpdateSua, on every successful save.
            objGiayChungSinh.UpdateSignData(txtMaGiayChungSinh.Text.Trim(), "");

            // After saving, it applies the same read-only reset, reload and rebind as Boqua, but
            // it leaves the button bar in In state. It also does not re-enable Sua when kyso is 0.
            objClsCommon.SetReadOnlyCalendarCombo(new CalendarCombo[] { cboNgayCap, cboNgaySinhCon, cboNgaySinhMe, cboNgayCapGCS }, false);
            objClsCommon.SetReadOnlyEditBox(new EditBox[] { txtMaGiayChungSinh, txtSeri, txtMaChungTu, txtBHXH, 
                txtBHYT, txtHoTenMe, txtHoTenCha, txtCCCD, txtNoiCuTru, txtMaTinh, txtMaHuyen, txtMaXa, txtNguoiDode, txtNguoiGhiPhieu, txtHoTenCon, txtBHYTcon,
                txtSoCon, txtLanSinh, txtSoConSong, txtCanNang, txtNoiSinh, txtTinhTrang,
                txtSinhConPhauThuat, txtSinhConDuoi32Tuan, txtSo, txtQuyen, txtMaDinhDanh, txtThuTruongDonVi, 
                txtGhiChu, txtMadt, txtMaqg, txtNoiCapCCCD, txtGt }, false);
            objClsCommon.SetReadOnlyUIComboBox(new UIComboBox[] { cbLoaiGiayTo, cbSinhConPhauThuat, cbSinhConDuoi32Tuan }, false);
            cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.In;
            if (!motbenhnhan)
            {
                loadThongTinGCS();
            }
            else
            {
                loadThongTinGCSMotBenhNhan();
            }
            dataBingding();
            
            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
            }
             
        }

        /// <summary>
        /// F2 always opens the province picker, while Enter opens it only when the box is empty.
        /// Tab or Down moves to the district box, and Up moves back to txtMaqg. Nothing happens
        /// while the box is read-only.
        /// </summary>
        private void txtMaTinh_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtMaTinh.ReadOnly == true) return;
            if (e.KeyCode == Keys.F2)
            {
                showChonMaTinh();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (txtMaTinh.Text.Trim().Equals(""))
                {
                    showChonMaTinh();
                }
            }
            else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
            {
                txtMaHuyen.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                txtMaqg.Select();
            }
        }

        private void txtMaHuyen_KeyDown(object sender, KeyEventArgs e)
        {
            // This check runs before the read-only test and for any key, including arrows. So
            // while the province is empty, every key press in the district box stops at
            // IsNullText.
            if (objClsCommon.IsNullText(txtMaTinh, "Mã tĩnh")) return;
            if (txtMaHuyen.ReadOnly == true) return;
            if (e.KeyCode == Keys.F2)
            {
                // The district picker is filtered by txtMatinh_ht, not by the visible province
                // box. The province picker writes different columns into those two boxes.
                showChonMaHuyen(txtMatinh_ht.Text.Trim());
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (txtMaHuyen.Text.Trim().Equals(""))
                {
                    showChonMaHuyen(txtMatinh_ht.Text.Trim());
                }
            }
            else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
            {
                txtMaXa.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                txtMaTinh.Select();
            }
        }

        private void txtMaXa_KeyDown(object sender, KeyEventArgs e)
        {
            // With the two-level catalogue, no district is needed, so the district check is
            // skipped. Otherwise an empty district stops the handler the same way an empty
            // province stops txtMaHuyen_KeyDown.
            if (!IsUseDmDiaphuong4750_2Cap && objClsCommon.IsNullText(txtMaHuyen, "Mã huyện")) return;
            if (txtMaXa.ReadOnly == true) return;
            if (e.KeyCode == Keys.F2)
            {
                showChonMaXa(txtMahuyen_ht.Text.Trim());
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (txtMaXa.Text.Trim().Equals(""))
                {
                    showChonMaXa(txtMahuyen_ht.Text.Trim());
                }
            }
            else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
            {
                // Tab and Down move on to the next field; Up goes back to the district box.
                txtNguoiDode.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                txtMaHuyen.Select();
            }
        }

        /// <summary>
        /// On leaving the box, it looks the typed code up in dtMaTinh and, if found, replaces the
        /// text with the stored spelling. DataTable.Select compares strings case-insensitively by
        /// default, so typing "ab" becomes the stored "AB". Single quotes are doubled so the text
        /// cannot break the filter expression. A code that is not found is left as typed.
        /// </summary>
        private void txtMaTinh_Leave(object sender, EventArgs e)
        {
            if (txtMaTinh.ReadOnly == true) return;
            {
                string sMaTinh = txtMaTinh.Text.Trim();
                DataRow[] rMatinh = dtMaTinh.Select("matinh = '" + sMaTinh.Replace("'", "''") + "'");
                if (rMatinh.GetLength(0) > 0)
                {
                    txtMaTinh.Text = rMatinh[0]["matinh"].ToString();
                }
            }
        }

        /// <summary>
        /// Same lookup as txtMaTinh_Leave, against dtMaHuyen and the mahuyen column.
        /// </summary>
        private void txtMaHuyen_Leave(object sender, EventArgs e)
        {
            if (txtMaHuyen.ReadOnly == true) return;
            {
                string sMaHuyen = txtMaHuyen.Text.Trim();
                DataRow[] rMahuyen = dtMaHuyen.Select("mahuyen = '" + sMaHuyen.Replace("'", "''") + "'");
                if (rMahuyen.GetLength(0) > 0)
                {
                    txtMaHuyen.Text = rMahuyen[0]["mahuyen"].ToString();
                }
            }
        }

        /// <summary>
        /// Same lookup as txtMaTinh_Leave, against dtMaXa and the maxa column.
        /// </summary>
        private void txtMaXa_Leave(object sender, EventArgs e)
        {
            if (txtMaXa.ReadOnly == true) return;
            {
                string sMaXa = txtMaXa.Text.Trim();
                DataRow[] rMaxa = dtMaXa.Select("maxa = '" + sMaXa.Replace("'", "''") + "'");
                if (rMaxa.GetLength(0) > 0)
                {
                    txtMaXa.Text = rMaxa[0]["maxa"].ToString();
                }
            }
        }

        private void showChonMaTinh()
        {
            // With the two-level catalogue, there is no separate province step. The commune picker
            // is opened instead, and it can set the province itself.
            if (IsUseDmDiaphuong4750_2Cap)
            {
                showChonMaXa("");
                return;
            }
            string query = " SELECT matinh, tentinh, ma_lienthong FROM current.dmtinh ORDER BY ma_lienthong ASC ";
            // FrmFind runs the query on conn and lists its columns in query order. Because of that
            // order, r[0] is matinh and r[2] is ma_lienthong in the result handling below.
            LORDELIX.DanhMuc.FrmFind frmFind_Chung = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, query, "Chọn mã tỉnh", new string[] { "Mã", "Tên tỉnh", "Mã liên thông" }, conn);
            frmFind_Chung.dgDanhMuc.RootTable.Columns["ma_lienthong"].Width = 100;
            frmFind_Chung.dgDanhMuc.RootTable.Columns["tentinh"].Width = 250;
            frmFind_Chung.AddRowCondition("matinh", "matinh");
            frmFind_Chung.AddRowCondition("tentinh", "tentinh");

            frmFind_Chung.ShowDialog(this);
            // r stays null when the dialog closes without a pick. In that case the province box is
            // emptied.
            if (frmFind_Chung.r != null)
            {
                // The visible box receives ma_lienthong (index 2) and txtMatinh_ht receives matinh
                // (index 0), which then filters the district query. District and commune are
                // cleared because they belonged to the previous province.
                txtMaTinh.Text = frmFind_Chung.r[2].ToString();
                txtMatinh_ht.Text = frmFind_Chung.r[0].ToString();
                txtMaHuyen.Text = "";
                txtMaXa.Text = "";
                txtMaHuyen.Select();
            }
            else
            {
                txtMaTinh.Text = "";
            }
            // The picker is disposed whether or not a row was chosen, since ShowDialog does not
            // dispose the form.
            frmFind_Chung.Dispose();
        }

        private void showChonMaHuyen(string matinh)
        {
            // A null province code becomes an empty string, and embedded quotes are doubled before
            // being placed in the SQL text. An empty code produces a query for matinh = '', which
            // lists nothing unless such rows exist.
            string query = " SELECT mahuyen, tenhuyen, ma_lienthong FROM current.dmhuyen WHERE matinh = '" + (matinh ?? "").Replace("'", "''") + "' ORDER BY ma_lienthong ASC ";

            LORDELIX.DanhMuc.FrmFind frmFind_Chung = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, query, "Chọn mã huyện", new string[] { "Mã", "Tên huyện", "Mã liên thông" }, conn);
            frmFind_Chung.dgDanhMuc.RootTable.Columns["mahuyen"].Width = 100;
            frmFind_Chung.dgDanhMuc.RootTable.Columns["tenhuyen"].Width = 250;
            frmFind_Chung.AddRowCondition("mahuyen", "mahuyen");
            frmFind_Chung.AddRowCondition("tenhuyen", "tenhuyen");
            frmFind_Chung.ShowDialog(this);
            // As with the province picker, index 2 (ma_lienthong) goes to the visible box and
            // index 0 (mahuyen) goes to txtMahuyen_ht, which filters the commune query. The old
            // commune is cleared. Cancelling clears only the district box.
            if (frmFind_Chung.r != null)
            {
                txtMaHuyen.Text = frmFind_Chung.r[2].ToString();
                txtMahuyen_ht.Text = frmFind_Chung.r[0].ToString();
                txtMaXa.Text = "";
                txtMaXa.Select();
            }
            else
            {
                txtMaHuyen.Text = "";
            }
            frmFind_Chung.Dispose();
        }
        private void showChonMaXa(string mahuyen)
        {

            // The two-level path ignores the mahuyen argument and filters by the visible txtMaTinh
            // text. The province box is overwritten only when the chosen row carries a non-empty
            // matinh. The method returns before the district-based query below is built.
            if (IsUseDmDiaphuong4750_2Cap)
            {
                DanhMucB.FrmFind frmFindChung = LORDELIX.XML4750.Adapters.DmDiaphuong4750_2Cap.showFrmDmDiaphuong2Cap(false, txtMaTinh.Text);
                if (frmFindChung.resultRow != null)
                {
                    txtMaXa.Text = frmFindChung.resultRow.Cells["maxa"].Value.toVString();
                    var matinh = frmFindChung.resultRow.Cells["matinh"].Value.toVString();
                    if (matinh.IsNotEmpty()) txtMaTinh.Text = matinh;
                    txtNguoiDode.Select();
                }
                else
                {
                    txtMaXa.Text = "";
                }
                return;
            }
            string query = "";
            query += " SELECT maxa, tenxa, ma_lienthong ";
            query += " FROM current.dmxa ";
            query += " WHERE mahuyen = '" + (mahuyen ?? "").Replace("'", "''") + "' ";
            query += " ORDER BY ma_lienthong ASC ";

            LORDELIX.DanhMuc.FrmFind frmFind_Chung = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, query, "Chọn mã xã", new string[] { "Mã", "Tên xã", "Mã liên thông" }, conn);
            frmFind_Chung.dgDanhMuc.RootTable.Columns["maxa"].Width = 100;
            frmFind_Chung.dgDanhMuc.RootTable.Columns["tenxa"].Width = 250;
            frmFind_Chung.AddRowCondition("maxa", "maxa");
            frmFind_Chung.AddRowCondition("tenxa", "tenxa");

            frmFind_Chung.ShowDialog(this);
            // The commune has no _ht companion box, so only ma_lienthong (index 2) is kept from
            // the chosen row before focus moves to txtNguoiDode.
            if (frmFind_Chung.r != null)
            {
                txtMaXa.Text = frmFind_Chung.r[2].ToString();
                txtNguoiDode.Select();
            }
            else
            {
                txtMaXa.Text = "";
            }
            frmFind_Chung.Dispose();
        }
    }
}
