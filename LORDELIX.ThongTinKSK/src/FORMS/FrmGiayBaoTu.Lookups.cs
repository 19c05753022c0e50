/*
 * Gives the form its code lookups, data binding and toolbar button handlers. The loadMa* methods
 * fill the lookup tables dtMaTinh, dtMaHuyen, dtMaXa, dtQg and dtDt. The *_Leave handlers search
 * those tables for the typed code, and the *_KeyDown handlers open a FrmFind picker on F2, or on
 * Enter when the box is empty. dataBingding ties the edit boxes and calendar combos to columns of
 * dtThongTinGBT and has to run again each time that field is given a new table, which happens in
 * the Xem and Boqua handlers. The motbenhnhan and kyso fields decide what Boqua reloads and which
 * print buttons stay enabled.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LORDELIX.DanhMuc;
using LORDELIX.ThongTinKSK.CLASSES;
using LORDELIX.ThongTinKSK.DAL;
using Janus.Windows.GridEX;
using OTH.Common;
using Status;

#endregion

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayBaoTu : Form
    {
        /// <summary>
        /// Fills txtMaXaHT from a picker, using one of two paths chosen by
        /// IsUseDmDiaphuong4750_2Cap. Either path clears the box when the dialog closes with no
        /// selection.
        /// </summary>
        private void showChonMaXaHT(string mahuyen)
        {
            // In this mode the dialog is filtered by the text in txtMaTinhHT, and the mahuyen
            // argument is not used.
            if (IsUseDmDiaphuong4750_2Cap)
            {
                // The two-level dialog returns its choice in resultRow, which is null when nothing
                // was picked.
                var frmFind = LORDELIX.XML4750.Adapters.DmDiaphuong4750_2Cap.showFrmDmDiaphuong2Cap(false, this.txtMaTinhHT.Text);
                if (frmFind.resultRow != null)
                {
                    txtMaXaHT.Text = frmFind.resultRow.Cells["maxa"].Value.toVString();

                    // matinh overwrites txtMaTinhHT only when it is non-empty, so a row without a
                    // province code leaves the current province as it is.
                    string xxx_matinh = frmFind.resultRow.Cells["matinh"].Value.toVString();
                    if(xxx_matinh.IsNotEmpty())
                        txtMaTinhHT.Text = xxx_matinh;

                    // After a pick, focus moves on to the admission date combo.
                    this.cboNgayVaoVien.Select();
                }
                else
                {
                    this.txtMaXaHT.Text = "";
                }
            }
            else
            {
                // A null mahuyen is treated as an empty string, and each single quote is doubled
                // so the value stays one SQL string literal: O'X becomes 'O''X'. The rows come
                // back sorted by maxa.
                var strSql = " SELECT maxa, tenxa FROM current.dmxa WHERE mahuyen = '" + (mahuyen ?? "").Replace("'", "''") + "' ORDER BY maxa ASC ";
                var frmFind = new FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, strSql, "Chọn mã xã", new[] { "Mã", "Tên xã" },
                    conn);
                // The column keys must match the column names returned by the SELECT above.
                frmFind.dgDanhMuc.RootTable.Columns["maxa"].Width = 100;
                frmFind.dgDanhMuc.RootTable.Columns["tenxa"].Width = 250;
                // Each column is registered through AddRowCondition under its own name as both
                // arguments.
                frmFind.AddRowCondition("maxa", "maxa");
                frmFind.AddRowCondition("tenxa", "tenxa");
                frmFind.ShowDialog(this);
                // r is null when the dialog is closed without a choice. r[0] is the first selected
                // column, maxa.
                if (frmFind.r != null)
                {
                    this.txtMaXaHT.Text = frmFind.r[0].ToString();
                    this.cboNgayVaoVien.Select();
                }
                else
                {
                    this.txtMaXaHT.Text = "";
                }
            }
        }

        /// <summary>
        /// Same picker pattern for the dmquocgia table. A chosen code goes into txtMaqg and focus
        /// moves on to txtMaTinhTT, while a cancel clears txtMaqg.
        /// </summary>
        private void showChonQuocGia()
        {
            var strSql = " SELECT maqg, tenqg FROM current.dmquocgia ORDER BY maqg ASC ";
            var frmFind = new FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, strSql, "Chọn quốc gia", new[] { "Mã", "Tên quốc gia" },
                conn);
            frmFind.dgDanhMuc.RootTable.Columns["maqg"].Width = 100;
            frmFind.dgDanhMuc.RootTable.Columns["tenqg"].Width = 250;
            frmFind.AddRowCondition("maqg", "maqg");
            frmFind.AddRowCondition("tenqg", "tenqg");
            frmFind.ShowDialog(this);
            if (frmFind.r != null)
            {
                this.txtMaqg.Text = frmFind.r[0].ToString();
                this.txtMaTinhTT.Select();
            }
            else
            {
                this.txtMaqg.Text = "";
            }
        }

        /// <summary>
        /// Same picker pattern for the dmdantoc table. Unlike the country picker, focus stays on
        /// txtMadt after a choice.
        /// </summary>
        private void showChonDanToc()
        {
            var strSql = " SELECT madt, tendt FROM current.dmdantoc ORDER BY madt ASC ";
            var frmFind = new FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, strSql, "Chọn dân tộc", new[] { "Mã", "Tên dân tộc" },
                conn);
            frmFind.dgDanhMuc.RootTable.Columns["madt"].Width = 100;
            frmFind.dgDanhMuc.RootTable.Columns["tendt"].Width = 250;
            frmFind.AddRowCondition("madt", "madt");
            frmFind.AddRowCondition("tendt", "tendt");
            frmFind.ShowDialog(this);
            if (frmFind.r != null)
            {
                this.txtMadt.Text = frmFind.r[0].ToString();
                txtMadt.Select();
            }
            else
            {
                this.txtMadt.Text = "";
            }
        }

        /// <summary>
        /// Fills dtMaTinh, which txtMaTinh_Leave searches. If GetData throws, the error is passed
        /// to ErrorGetData and dtMaTinh keeps whatever it held before.
        /// </summary>
        private void loadMaTinh()
        {
            try
            {
                dtMaTinh = objMaTinhAdapter.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Fills dtMaHuyen for txtMaHuyen_Leave. On failure dtMaHuyen keeps its previous value.
        /// </summary>
        private void loadMaHuyen()
        {
            try
            {
                dtMaHuyen = objMaHuyenAdapter.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Fills dtMaXa for txtMaXa_Leave. On failure dtMaXa keeps its previous value.
        /// </summary>
        private void loadMaXa()
        {
            try
            {
                dtMaXa = objMaXaAdapter.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Fills dtQg for txtMaqg_Leave. On failure dtQg keeps its previous value.
        /// </summary>
        private void loadMaQuocGia()
        {
            try
            {
                dtQg = objMaQuocGia.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Fills dtDt for txtMadt_Leave. On failure dtDt keeps its previous value.
        /// </summary>
        private void loadMaDanToc()
        {
            try
            {
                dtDt = objMaDanToc.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Method dataBingding.
        /// </summary>
        private void dataBingding()
        {
            // Every existing binding is cleared first. WinForms throws when a second binding is
            // added for the same property of a control, and the clear is also what lets the
            // controls follow a newly assigned dtThongTinGBT instead of the old table.
            txtMaGiayBaoTu.DataBindings.Clear();
            txtMabn.DataBindings.Clear();
            txtMaba.DataBindings.Clear();
            txtHoTen.DataBindings.Clear();
            txtGt.DataBindings.Clear();
            txtBHYT.DataBindings.Clear();
            txtMadt.DataBindings.Clear();
            txtMaqg.DataBindings.Clear();
            txtNoiCuTru.DataBindings.Clear();
            txtMaTinhTT.DataBindings.Clear();
            txtMaHuyenTT.DataBindings.Clear();
            txtMaXaTT.DataBindings.Clear();
            txtDiaChiHT.DataBindings.Clear();
            txtMaTinhHT.DataBindings.Clear();
            txtMaHuyenHT.DataBindings.Clear();
            txtMaXaHT.DataBindings.Clear();
            txtLoaiGiayTo.DataBindings.Clear();
            txtSoGiayTo.DataBindings.Clear();
            txtNoiCap.DataBindings.Clear();
            txtTinhTrang.DataBindings.Clear();
            txtNguyenNhan.DataBindings.Clear();
            txtNguoiGhiGiay.DataBindings.Clear();
            txtNguoiThan.DataBindings.Clear();
            txtThuTruongDonVi.DataBindings.Clear();
            txtSoGiayBao.DataBindings.Clear();
            txtSoQuyen.DataBindings.Clear();
            txtSoGiayBaoBD.DataBindings.Clear();
            txtSoQuyenBD.DataBindings.Clear();
            txtMabv.DataBindings.Clear();
            txtDiaChiBV.DataBindings.Clear();
            cboNgaySinh.DataBindings.Clear();
            cboNgayCap.DataBindings.Clear();
            cboNgayVaoVien.DataBindings.Clear();
            cboNgayTuVong.DataBindings.Clear();
            cboNgayCapGBT.DataBindings.Clear();
            // Each edit box is bound through its Text property to one column of dtThongTinGBT. The
            // column names must exist in every table assigned to that field.
            txtMaGiayBaoTu.DataBindings.Add("TEXT", dtThongTinGBT, "magbt");
            txtMabn.DataBindings.Add("TEXT", dtThongTinGBT, "mabn");
            txtMaba.DataBindings.Add("TEXT", dtThongTinGBT, "mahsba");
            txtHoTen.DataBindings.Add("TEXT", dtThongTinGBT, "hoten");
            txtGt.DataBindings.Add("TEXT", dtThongTinGBT, "gioitinh");
            txtBHYT.DataBindings.Add("TEXT", dtThongTinGBT, "mathe");
            txtMadt.DataBindings.Add("TEXT", dtThongTinGBT, "madantoc");
            txtMaqg.DataBindings.Add("TEXT", dtThongTinGBT, "maquoctich");
            txtNoiCuTru.DataBindings.Add("TEXT", dtThongTinGBT, "dchithuongtru");
            txtMaTinhTT.DataBindings.Add("TEXT", dtThongTinGBT, "matinhthuongtru");
            txtMaHuyenTT.DataBindings.Add("TEXT", dtThongTinGBT, "mahuyenthuongtru");
            txtMaXaTT.DataBindings.Add("TEXT", dtThongTinGBT, "maxathuongtru");
            txtDiaChiHT.DataBindings.Add("TEXT", dtThongTinGBT, "diachihientai");
            txtMaTinhHT.DataBindings.Add("TEXT", dtThongTinGBT, "matinhhientai");
            txtMaHuyenHT.DataBindings.Add("TEXT", dtThongTinGBT, "mahuyenhientai");
            txtMaXaHT.DataBindings.Add("TEXT", dtThongTinGBT, "maxahientai");
            txtLoaiGiayTo.DataBindings.Add("TEXT", dtThongTinGBT, "loaigiayto");
            txtSoGiayTo.DataBindings.Add("TEXT", dtThongTinGBT, "sogiayto");
            txtNoiCap.DataBindings.Add("TEXT", dtThongTinGBT, "noicap");
            txtTinhTrang.DataBindings.Add("TEXT", dtThongTinGBT, "tinhtrangtv");
            txtNguyenNhan.DataBindings.Add("TEXT", dtThongTinGBT, "nguyennhantv");
            txtNguoiGhiGiay.DataBindings.Add("TEXT", dtThongTinGBT, "nguoighigiay");
            txtNguoiThan.DataBindings.Add("TEXT", dtThongTinGBT, "nguoithanthich");
            txtThuTruongDonVi.DataBindings.Add("TEXT", dtThongTinGBT, "ttruongdvi");
            txtSoGiayBao.DataBindings.Add("TEXT", dtThongTinGBT, "sobaotu");
            txtSoQuyen.DataBindings.Add("TEXT", dtThongTinGBT, "quyenso");
            txtSoGiayBaoBD.DataBindings.Add("TEXT", dtThongTinGBT, "sobaotubd");
            txtSoQuyenBD.DataBindings.Add("TEXT", dtThongTinGBT, "quyensobd");
            txtMabv.DataBindings.Add("TEXT", dtThongTinGBT, "macskcb");
            txtDiaChiBV.DataBindings.Add("TEXT", dtThongTinGBT, "diachicskcb");
            // Date combos bind their Value property with formatting enabled. The binding then
            // converts between the column's type and Value rather than requiring the two types to
            // match exactly.
            cboNgaySinh.DataBindings.Add("VALUE", dtThongTinGBT, "cbngaysinh", true);
            cboNgayCap.DataBindings.Add("VALUE", dtThongTinGBT, "cbngaycap", true);
            cboNgayVaoVien.DataBindings.Add("VALUE", dtThongTinGBT, "cbngayvv", true);
            cboNgayTuVong.DataBindings.Add("VALUE", dtThongTinGBT, "cbngaytv", true);
            cboNgayCapGBT.DataBindings.Add("VALUE", dtThongTinGBT, "cbngaycapgiaybt", true);
        }

        #region Edit or Nhap Ma Dan Toc

        /// <summary>
        /// Does nothing while txtMadt is read-only. F2 always opens the picker, but Enter opens it
        /// only when the box is empty, so Enter on a typed code keeps that code. Tab, Down and Up
        /// all leave focus on txtMadt.
        /// </summary>
        private void txtMadt_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtMadt.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonDanToc();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMadt.Text.Trim().Equals(""))
                    {
                        showChonDanToc();
                    }
                }
                else if ((e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Down))
                {
                    txtMadt.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMadt.Select();
                }
            }
        }

        /// <summary>
        /// Looks the trimmed text up in dtDt. On a match, the box is rewritten with the stored
        /// madt. DataTable.Select compares case-insensitively unless CaseSensitive is set, so
        /// typing " ab " can become the stored "AB". With no match, the typed text stays and no
        /// message is shown.
        /// </summary>
        private void txtMadt_Leave(object sender, EventArgs e)
        {
            if (!txtMadt.ReadOnly)
            {
                var key = txtMadt.Text.Trim();
                var rr = dtDt.Select("madt = '" + key + "'");

                if (rr.GetLength(0) > 0)
                {
                    txtMadt.Text = rr[0]["madt"].ToString();
                }
            }
        }

        #endregion

        #region Eidt or nhap mã quốc gia

        /// <summary>
        /// Same lookup against dtQg. A match replaces the text with the stored maqg, and an
        /// unmatched code is left as typed.
        /// </summary>
        private void txtMaqg_Leave(object sender, EventArgs e)
        {
            if (!txtMaqg.ReadOnly)
            {
                var key = txtMaqg.Text.Trim();
                var rr = dtQg.Select("maqg = '" + key + "'");

                if (rr.GetLength(0) > 0)
                {
                    txtMaqg.Text = rr[0]["maqg"].ToString();
                }
            }
        }

        /// <summary>
        /// Same key rules as txtMadt_KeyDown, except that Tab, Down and Up all move focus to
        /// txtMaTinhTT.
        /// </summary>
        private void txtMaqg_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtMaqg.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonQuocGia();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMaqg.Text.Trim().Equals(""))
                    {
                        showChonQuocGia();
                    }
                }
                else if ((e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Down))
                {
                    txtMaTinhTT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMaTinhTT.Select();
                }
            }
        }

        #endregion

        #region Tất cả các thao tác thêm dữ liệu

        #region Eidt or nhap ma tinh thuong tru

        /// <summary>
        /// Province field: F2, or Enter on an empty box, opens the picker. Tab and Down go forward
        /// to txtMaHuyenTT, and Up goes back to txtMaqg.
        /// </summary>
        private void txtMaTinh_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtMaTinhTT.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonMaTinhTT();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMaTinhTT.Text.Trim().Equals(""))
                    {
                        showChonMaTinhTT();
                    }
                }
                else if ((e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Down))
                {
                    txtMaHuyenTT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMaqg.Select();
                }
            }
        }
        #endregion

        #region Eidt or nhap ma huyen thuong tru

        private void txtMaHuyen_KeyDown(object sender, KeyEventArgs e)
        {
            // The district field requires a province. While IsNullText reports txtMaTinhTT as
            // empty, the handler returns before looking at any key, navigation keys included.
            if (objClsCommon.IsNullText(txtMaTinhTT, "Mã tĩnh"))
            {
                return;
            }
            if (!txtMaHuyenTT.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    // The trimmed province code is passed so the picker can be limited to that
                    // province.
                    showChonMaHuyenTT(txtMaTinhTT.Text.Trim());
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMaHuyenTT.Text.Trim().Equals(""))
                    {
                        showChonMaHuyenTT(txtMaTinhTT.Text.Trim());
                    }
                }
                else if ((e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Down))
                {
                    txtMaXaTT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMaTinhTT.Select();
                }
            }
        }
        #endregion

        #region Eidt or nhap ma xa thuong tru

        private void txtMaXa_KeyDown(object sender, KeyEventArgs e)
        {
            // The district check is skipped in two-level mode, so there the commune picker can
            // open with an empty district.
            if (!IsUseDmDiaphuong4750_2Cap && objClsCommon.IsNullText(txtMaHuyenTT, "Mã huyện"))
            {
                return;
            }
            if (!txtMaXaTT.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonMaXaTT(txtMaHuyenTT.Text.Trim());
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMaXaTT.Text.Trim().Equals(""))
                    {
                        showChonMaXaTT(txtMaHuyenTT.Text.Trim());
                    }
                }
                else if ((e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Down))
                {
                    // From the commune field, Tab, Down and Up all move focus to txtMaHuyenTT.
                    txtMaHuyenTT.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtMaHuyenTT.Select();
                }
            }
        }
        #endregion

        #endregion

        #region Thao tác edit hoặc thêm mới mã tĩnh, mã huyện, mã xã tại nơi cư trú lần cuối

        /// <summary>
        /// Matches the trimmed province code against dtMaTinh and, when found, rewrites the box
        /// with the stored matinh. Otherwise the text stays as typed.
        /// </summary>
        private void txtMaTinh_Leave(object sender, EventArgs e)
        {
            if (!txtMaTinhTT.ReadOnly)
            {
                var key = txtMaTinhTT.Text.Trim();
                var rr = dtMaTinh.Select("matinh = '" + key + "'");

                if (rr.GetLength(0) > 0)
                {
                    txtMaTinhTT.Text = rr[0]["matinh"].ToString();
                }
            }
        }

        /// <summary>
        /// Same lookup against dtMaHuyen, rewriting the box with the stored mahuyen on a match.
        /// </summary>
        private void txtMaHuyen_Leave(object sender, EventArgs e)
        {
            if (!txtMaHuyenTT.ReadOnly)
            {
                var key = txtMaHuyenTT.Text.Trim();
                var rr = dtMaHuyen.Select("mahuyen = '" + key + "'");

                if (rr.GetLength(0) > 0)
                {
                    txtMaHuyenTT.Text = rr[0]["mahuyen"].ToString();
                }
            }
        }

        /// <summary>
        /// Same lookup against dtMaXa, rewriting the box with the stored maxa on a match.
        /// </summary>
        private void txtMaXa_Leave(object sender, EventArgs e)
        {
            if (!txtMaXaTT.ReadOnly)
            {
                var key = txtMaXaTT.Text.Trim();
                var rr = dtMaXa.Select("maxa = '" + key + "'");

                if (rr.GetLength(0) > 0)
                {
                    txtMaXaTT.Text = rr[0]["maxa"].ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// Resets motbenhnhan so that a later Boqua reloads the month list rather than a single
        /// patient. With no month selected, it only shows a message and loads nothing.
        /// </summary>
        private void cbButton_ButtonEvtXem_click(object sender, EventArgs e)
        {
            motbenhnhan = false;
            if (this.cbThangKT.Text.Equals(""))
            {
                MessageBox.Show("Vui lòng chọn tháng cần xem");
            }
            else
            {
                // When chkDaGui is checked, records are loaded with GetThongTinGBTDaGui instead of
                // being updated or inserted.
                if (chkDaGui.Checked)
                {
                    #region Load thông thông tin giấy báo tử đã gửi thượng tuyến
                    this.Cursor = Cursors.WaitCursor;
                    objFrmStatus = new FrmStatus();
                    objFrmStatus.ShowForm();

                    string thang;
                    if (cbThangKT.Text.Equals(""))
                    {
                        thang = ngaylv.ToString("MM/yyyy");
                    }
                    else
                    {
                        thang = cbThangKT.Text;
                    }
                    // dtThongTinGBT is replaced here, so the grid source is set and dataBingding
                    // runs again to point the edit boxes at the new table.
                    dtThongTinGBT = objGiayBaoTu.GetThongTinGBTDaGui(thang);
                    dgSo.DataSource = dtThongTinGBT;
                    dataBingding();
                    this.Cursor = Cursors.Default;
                    objFrmStatus.Close();
                    // In this view Word, In an and Sua are disabled. btnInChiTiet is enabled only
                    // for the account code "00".
                    objClsCommon.SetEnableControl(new Control[] { this.cbButton.btnWord, this.cbButton.btnInan, this.cbButton.btnSua }, false);
                    if (taikhoan.Equals("00"))
                    {
                        objClsCommon.SetEnableControl(new Control[] { this.cbButton.btnInChiTiet }, true);
                    }
                    #endregion
                }
                else
                {
                    // The month text is parsed, written out as MM/dd/yyyy and parsed again, both
                    // in the invariant (month-first) form.
                    DateTime dtngay = DateTime.Parse(this.cbThangKT.Text);
                    dtngay = DateTime.Parse(this.cbThangKT.Text);
                    var pdate = dtngay.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    dtngay = DateTime.Parse(pdate, System.Globalization.CultureInfo.InvariantCulture);
                    // The month's records go through UpdateGBT and then Insert, both with the same
                    // normalized date, before the list is reloaded.
                    objGiayBaoTu.UpdateGBT(dtngay);
                    decimal mangay = objGiayBaoTu.Insert(dtngay);
                    this.Cursor = Cursors.WaitCursor;
                    objFrmStatus = new FrmStatus();
                    objFrmStatus.ShowForm();
                    // loadThongTinGBT refreshes dtThongTinGBT, so the bindings are rebuilt right
                    // after it.
                    loadThongTinGBT();
                    dataBingding();
                    objClsCommon.SetEnableControl(dgSo, new Control[] { cbButton.btnWord, cbButton.btnInan });
                    this.Cursor = Cursors.Default;
                    objFrmStatus.Close();
                    // When kyso is 0, Word and In an are disabled again after being enabled just
                    // above.
                    if (kyso == 0)
                    {
                        objClsCommon.SetEnableControl(new Control[] {this.cbButton.btnWord, this.cbButton.btnInan}, false);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the form and then calls Close.
        /// </summary>
        private void cbButton_ButtonEvtThoat_click(object sender, EventArgs e)
        {
            this.Dispose(true);
            this.Close();
        }

        /// <summary>
        /// Puts cbButton into ITEM_EVENT. It passes true for cboNgayCapGBT, five edit boxes and the
        /// two combos, the opposite flag from the one Boqua passes for a wider set of controls.
        /// </summary>
        private void cbButton_ButtonEvtSua_click(object sender, EventArgs e)
        {
            this.cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.ITEM_EVENT;
            objClsCommon.SetReadOnlyCalendarCombo(new[] { cboNgayCapGBT }, true);
            objClsCommon.SetReadOnlyEditBox(
                new[]
                        {
                            txtNguoiThan, txtNguoiGhiGiay, txtThuTruongDonVi, txtSoGiayBaoBD, txtSoQuyenBD
                        }, true);
            objClsCommon.SetReadOnlyUIComboBox(
                new[] {this.cbLoaiGiayTo,this.cbTinhTrang}, true);
        }

        /// <summary>
        /// Returns cbButton to ENTRY_NORMAL and passes false to every date combo, edit box and the
        /// two combos. It then clears the listed fields through SetNullTextField, reloads the data
        /// and rebuilds the bindings.
        /// </summary>
        private void cbButton_ButtonEvtBoqua_click(object sender, EventArgs e)
        {
            this.cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.ENTRY_NORMAL;
            objClsCommon.SetReadOnlyCalendarCombo(
               new[]
                        {
                             cboNgaySinh, cboNgayCap, cboNgayVaoVien, cboNgayTuVong,  cboNgayCapGBT
                        }, false);
            objClsCommon.SetReadOnlyEditBox(
                new[]
                        {
                            txtMaGiayBaoTu, txtHoTen,
                            txtBHYT, this.txtMadt, this.txtMaqg,
                             txtNoiCuTru, txtMaTinhTT, txtMaHuyenTT,
                            txtMaXaTT, this.txtDiaChiHT,
                            this.txtMaTinhHT, this.txtMaXaHT, this.txtMaHuyenHT, this.txtLoaiGiayTo,
                            this.txtSoGiayTo, this.txtNoiCap, this.txtTinhTrang,this.txtNguyenNhan
                            , txtNguoiGhiGiay, txtNguoiThan, txtThuTruongDonVi, txtSoGiayBao, txtSoQuyen, txtSoGiayBaoBD, txtSoQuyenBD
                        }, false);
            objClsCommon.SetReadOnlyUIComboBox(
                new[] { this.cbLoaiGiayTo, this.cbTinhTrang }, false);
            objClsCommon.SetNullTextField(dgSo,
                                          new Control[]
                                              {
                                                   txtMaGiayBaoTu, txtHoTen, txtBHYT, this.txtMadt,
                                                  this.txtMaqg, txtNoiCuTru, txtMaTinhTT,
                                                  txtMaHuyenTT, txtMaXaTT, this.txtDiaChiHT,
                                                   this.txtMaTinhHT, this.txtMaXaHT, this.txtMaHuyenHT,
                                                  this.txtLoaiGiayTo, this.txtSoGiayTo, this.txtNoiCap,
                                                  this.txtTinhTrang, this.txtNguyenNhan, txtNguoiGhiGiay, txtNguoiThan, txtThuTruongDonVi, txtSoGiayBao, txtSoQuyen, txtSoGiayBaoBD, txtSoQuyenBD
                                              });
            // motbenhnhan selects the reload: false reloads the whole list, anything else reloads
            // a single patient.
            if (motbenhnhan == false)
                loadThongTinGBT();
            else
                loadThongTinGBTMotBenhNhan();
            dataBingding();
            // When kyso is 0, Word and In an are turned off and Sua is turned back on.
            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new Control[] { this.cbButton.btnWord, this.cbButton.btnInan }, false);
                objClsCommon.SetEnableControl(new Control[] { this.cbButton.btnSua }, true);
            }
            // Focus returns to the grid so the user can move to another row.
            this.dgSo.Select();
        }
    }
}
