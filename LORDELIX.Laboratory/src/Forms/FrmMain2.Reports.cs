/*
 * Ribbon command handlers that open the laboratory's supply, statistics, lab-room and system
 * windows inside this main window, plus one handler that updates database structure. Most handlers
 * follow one pattern: set the wait cursor, create a new FrmStatus, build the target form only when
 * its cached field is null or disposed (showing the status form only in that case), then attach,
 * show and activate it and reset the cursor. Each command has its own cached field, so a second
 * click brings back the existing window instead of opening another. Session values from
 * ClsDangNhap, ClsSystemInfo and ClsCauHinhMay are passed only when a form is constructed.
 */
using System;
using System.Windows.Forms;


using MessageBoxAdv;

using Utilities.Report;

using Janus.Windows.Ribbon;
using Janus.Windows.UI.Tab;
using Janus.Windows.GridEX;

using LORDELIX.PublicCLS;
using LORDELIX.PublicCLS.Forms;

using Microsoft.Win32;

using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.DataAdapter;


using Statistics.Forms.Laboratory.Warehouse;
using Utilities.Forms.Subclinical.Laboratory;
using Utilities.Forms.Events;
using Statistics.Books.Forms;
using Statistics.Forms.Laboratory;
using Utilities.Classes;
using Utilities.Executable.Forms;

namespace LORDELIX.Laboratory.Forms
{
    public partial class FrmMain2 : Form
    {
        #region Hóa chất & Vật tư tiêu hao VP
        /// <summary>
        /// Opens FrmPhieuDuTru in mode 1. This handler and bcDuTruThuocVT_Click build the same
        /// class but keep it in separate fields, so both modes can be open side by side as separate
        /// MDI children.
        /// </summary>
        private void bcDuTruHoaChat_Click(object sender, CommandEventArgs e)
        {
            // FrmPhieuDuTru is given makho. When makho is empty, the user only gets a warning, and
            // neither the status form nor the wait cursor is touched.
            if (makho.Equals(""))
                MsgBoxAdv.Warning("Khoa hiện tại chưa cấu hình kho cấp phát!\nVui lòng liên hệ quản trị để cập nhật.");
            else
            {
                this.Cursor = Cursors.WaitCursor;
                // A status form is created on every click but shown only when the child has to be
                // built, so it stays on screen while the constructor runs. On reuse it is created
                // and closed without being displayed.
                objFrmStatus = new FrmStatus();
                // A modeless MDI child is disposed when the user closes it, so IsDisposed catches
                // a window closed since the last click, and a new one is built. Otherwise the
                // existing instance is reused with whatever the user left in it.
                if (objFrmPhieuDuTru == null || objFrmPhieuDuTru.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    // All session values are copied in here. A reused instance keeps the values it
                    // was built with, so a later change to ClsDangNhap.NgayLV or the accounting
                    // month is not passed to it by this handler.
                    objFrmPhieuDuTru = new FrmPhieuDuTru(ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Madv, ClsCauHinhMay.Tenmay, ClsDangNhap.Taikhoan, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, 1, makho, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
                }
                // MdiParent is reassigned on every click. This requires this form to be an MDI
                // container, or WinForms throws.
                objFrmPhieuDuTru.MdiParent = this;
                objFrmPhieuDuTru.Show();
                // Show on an already visible form changes nothing, so Activate is what brings a
                // reused child in front of the other children.
                objFrmPhieuDuTru.Activate();
                this.Cursor = Cursors.Default;
                // The cursor is reset and the status form closed only after the child is shown, so
                // both cover the whole open sequence.
                objFrmStatus.Close();
            }
        }

        /// <summary>
        /// Same flow as bcDuTruHoaChat_Click, but passes 3 instead of 1 to FrmPhieuDuTru and caches
        /// the result in objFrmPhieuDuTruVT. Clicking one command therefore never reuses the other
        /// command's window.
        /// </summary>
        private void bcDuTruThuocVT_Click(object sender, CommandEventArgs e)
        {
            // Both request commands depend on the same makho value, so an empty makho blocks both
            // of them.
            if (makho.Equals(""))
                MsgBoxAdv.Warning("Khoa hiện tại chưa cấu hình kho cấp phát!\nVui lòng liên hệ quản trị để cập nhật.");
            else
            {
                this.Cursor = Cursors.WaitCursor;
                objFrmStatus = new FrmStatus();
                if (objFrmPhieuDuTruVT == null || objFrmPhieuDuTruVT.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmPhieuDuTruVT = new FrmPhieuDuTru(ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Madv, ClsCauHinhMay.Tenmay, ClsDangNhap.Taikhoan, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, 3, makho, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
                }
                objFrmPhieuDuTruVT.MdiParent = this;
                objFrmPhieuDuTruVT.Show();
                objFrmPhieuDuTruVT.Activate();
                this.Cursor = Cursors.Default;
                objFrmStatus.Close();
            }
        }

        /// <summary>
        /// Opens FrmCatChuyenTonKho as a modal dialog rather than an MDI child. It gets only the
        /// accounting month, the account and the machine name.
        /// </summary>
        private void bcCatChuyenTonKho_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            // A form shown with ShowDialog is hidden, not disposed, when closed. After the first
            // click this check normally finds the cached instance and reuses it with its previous
            // state.
            if (objFrmCatChuyenTonKho == null || objFrmCatChuyenTonKho.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmCatChuyenTonKho = new FrmCatChuyenTonKho(ClsDangNhap.ThangKT, ClsDangNhap.Taikhoan, ClsCauHinhMay.Tenmay);
            }
            // ShowDialog blocks until the dialog closes, and only then do the following lines run.
            // The wait cursor and any status form shown above stay on this window while the dialog
            // is open.
            objFrmCatChuyenTonKho.ShowDialog(this);
            // Activate returns focus to this main window once the dialog has closed.
            Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }
        #endregion

        #region Thống kê
        /// <summary>
        /// FrmLuotChiDinhBS is the only statistics form here given a leading 0 before the working
        /// period.
        /// </summary>
        private void bcLuotChiDinhKhoaBS_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmLuotChiDinhBS == null || objFrmLuotChiDinhBS.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmLuotChiDinhBS = new FrmLuotChiDinhBS(0, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmLuotChiDinhBS.MdiParent = this;
            objFrmLuotChiDinhBS.Show();
            objFrmLuotChiDinhBS.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Besides the period and unit names, FrmSoXetNghiem receives the account and sDienThoai, a
        /// field of this form. bcLuotChiDinhXetNghiem_Click uses ClsSystemInfo.DienThoai instead.
        /// </summary>
        private void bcSoXetNghiem_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmSoXetNghiem == null || objFrmSoXetNghiem.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmSoXetNghiem = new FrmSoXetNghiem(ClsDangNhap.Taikhoan, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, sDienThoai, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmSoXetNghiem.MdiParent = this;
            objFrmSoXetNghiem.Show();
            objFrmSoXetNghiem.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Builds FrmSoXetNghiem14 with exactly the same arguments as FrmSoXetNghiem but keeps it
        /// in its own field, so both books can be open at once.
        /// </summary>
        private void bcSoXetNghiem14_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmSoXetNghiem14 == null || objFrmSoXetNghiem14.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmSoXetNghiem14 = new FrmSoXetNghiem14(ClsDangNhap.Taikhoan, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, sDienThoai, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmSoXetNghiem14.MdiParent = this;
            objFrmSoXetNghiem14.Show();
            objFrmSoXetNghiem14.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Handler and form names differ here: bcLuotThucHienNhanVienKhoa opens FrmLuotXetNghiemBS.
        /// That form gets the period, unit names, MaBVBH and license, but no account.
        /// </summary>
        private void bcLuotThucHienNhanVienKhoa_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmLuotXetNghiemBS == null || objFrmLuotXetNghiemBS.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmLuotXetNghiemBS = new FrmLuotXetNghiemBS(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmLuotXetNghiemBS.MdiParent = this;
            objFrmLuotXetNghiemBS.Show();
            objFrmLuotXetNghiemBS.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcLuotThucHienXetNghiem_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Fully qualified FrmStatus; this is the same type as the short name used elsewhere in
            // this file, brought in by the LORDELIX.PublicCLS.Forms using.
            objFrmStatus = new LORDELIX.PublicCLS.Forms.FrmStatus();
            if (objFrmLuotXetNghiemChiTiet == null || objFrmLuotXetNghiemChiTiet.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmLuotXetNghiemChiTiet = new FrmLuotXetNghiemChiTiet(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmLuotXetNghiemChiTiet.MdiParent = this;
            objFrmLuotXetNghiemChiTiet.Show();
            objFrmLuotXetNghiemChiTiet.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// FrmLuotXetNghiemDoiTuong takes the same eight arguments, in the same order, as
        /// FrmLuotXetNghiemChiTiet; only the form type and cached field differ.
        /// </summary>
        private void bcLuotThucHienDoiTuong_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new LORDELIX.PublicCLS.Forms.FrmStatus();
            if (objFrmLuotXetNghiemDoiTuong == null || objFrmLuotXetNghiemDoiTuong.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmLuotXetNghiemDoiTuong = new FrmLuotXetNghiemDoiTuong(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmLuotXetNghiemDoiTuong.MdiParent = this;
            objFrmLuotXetNghiemDoiTuong.Show();
            objFrmLuotXetNghiemDoiTuong.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// FrmLuotChiDinhXN takes the longest argument list in this region, adding the account and
        /// ClsSystemInfo.DiaChi and DienThoai to the usual period and unit values.
        /// </summary>
        private void bcLuotChiDinhXetNghiem_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmLuotChiDinhXN == null || objFrmLuotChiDinhXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmLuotChiDinhXN = new FrmLuotChiDinhXN(ClsDangNhap.Taikhoan, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsSystemInfo.DiaChi, ClsSystemInfo.DienThoai, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmLuotChiDinhXN.MdiParent = this;
            objFrmLuotChiDinhXN.Show();
            objFrmLuotChiDinhXN.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// FrmBangKeTienChiDinhXN here and FrmBangKeTienThucHienXN below share one argument list
        /// but are cached separately, so each listing keeps its own window.
        /// </summary>
        private void bcChiPhiChiDinh_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new LORDELIX.PublicCLS.Forms.FrmStatus();
            if (objFrmBangKeTienChiDinhXN == null || objFrmBangKeTienChiDinhXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmBangKeTienChiDinhXN = new FrmBangKeTienChiDinhXN(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmBangKeTienChiDinhXN.MdiParent = this;
            objFrmBangKeTienChiDinhXN.Show();
            objFrmBangKeTienChiDinhXN.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcChiPhiThucHien_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new LORDELIX.PublicCLS.Forms.FrmStatus();
            if (objFrmBangKeTienThucHienXN == null || objFrmBangKeTienThucHienXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmBangKeTienThucHienXN = new FrmBangKeTienThucHienXN(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmBangKeTienThucHienXN.MdiParent = this;
            objFrmBangKeTienThucHienXN.Show();
            objFrmBangKeTienThucHienXN.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// FrmChuaThuVP uses the same argument list as the two cost listings above and has its own
        /// cached field.
        /// </summary>
        private void bcChuaThuPhi_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new LORDELIX.PublicCLS.Forms.FrmStatus();
            if (objFrmChuaThuVP == null || objFrmChuaThuVP.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmChuaThuVP = new FrmChuaThuVP(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmChuaThuVP.MdiParent = this;
            objFrmChuaThuVP.Show();
            objFrmChuaThuVP.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }
        #endregion

        #region Phòng XN
        /// <summary>
        /// FrmTheXetNghiem takes NgayLV before ThangKT and NamKT, unlike the statistics forms that
        /// start with ThangKT. Keep that order when editing the call.
        /// </summary>
        private void bcTheXetNghiem_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmTheXetNghiem == null || objFrmTheXetNghiem.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmTheXetNghiem = new FrmTheXetNghiem(ClsDangNhap.NgayLV, ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmTheXetNghiem.MdiParent = this;
            objFrmTheXetNghiem.Show();
            objFrmTheXetNghiem.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Builds FrmBaoCaoTieuHaoHoaChat from the period, unit names, MaBVBH and license. Reuse
        /// and activation match the other report handlers.
        /// </summary>
        private void bcTieuHaoHoaChat_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new LORDELIX.PublicCLS.Forms.FrmStatus();
            if (objFrmBaoCaoTieuHaoHoaChat == null || objFrmBaoCaoTieuHaoHoaChat.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmBaoCaoTieuHaoHoaChat = new FrmBaoCaoTieuHaoHoaChat(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
            }
            objFrmBaoCaoTieuHaoHoaChat.MdiParent = this;
            objFrmBaoCaoTieuHaoHoaChat.Show();
            objFrmBaoCaoTieuHaoHoaChat.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Unlike the neighboring report forms, FrmLanThu is built without ClsDangNhap.MaBVBH and
        /// takes only the period, unit names and license.
        /// </summary>
        private void bcSoLanThu_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmLanThu == null || objFrmLanThu.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmLanThu = new FrmLanThu(ClsDangNhap.ThangKT, ClsDangNhap.NamKT, ClsDangNhap.NgayLV, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, ClsSystemInfo.BLicense);
            }
            objFrmLanThu.MdiParent = this;
            objFrmLanThu.Show();
            objFrmLanThu.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }
        #endregion

        #region Hệ thống
        /// <summary>
        /// Opens FrmDSBacSi modally with the single argument 1. As with the carry-over dialog, the
        /// closed dialog is kept and shown again on the next click.
        /// </summary>
        private void bcChonNhanVien_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmDSBacSi == null || objFrmDSBacSi.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmDSBacSi = new FrmDSBacSi(1);
            }
            // Blocks until the dialog closes, and the following Activate then gives focus back to
            // this window.
            objFrmDSBacSi.ShowDialog(this);
            Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Opens the operation log form from LibraryApp with the Office2007 Janus style, the
        /// working date and the unit names. The literal "5", false and the empty last argument are
        /// passed as they stand.
        /// </summary>
        private void bcNhatKy_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmNhatKyThaoTac == null || objFrmNhatKyThaoTac.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmNhatKyThaoTac = new LibraryApp.FrmNhatKyThaoTac(Janus.Windows.Common.VisualStyle.Office2007, "5", ClsDangNhap.NgayLV, false, ClsSystemInfo.TenSYT, ClsSystemInfo.TenBV, ClsCauHinhMay.Tendv, "");
            }
            objFrmNhatKyThaoTac.MdiParent = this;
            objFrmNhatKyThaoTac.Show();
            // Here the log form itself is activated, so a reused log form is brought to the
            // front.
            objFrmNhatKyThaoTac.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// FrmHuyKetQuaXN receives the account, full name and both admin flags from ClsDangNhap as
        /// they are when it is built. A reused instance is not given newer values by this handler.
        /// </summary>
        private void bcHuyKetQua_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmHuyKetQuaXN == null || objFrmHuyKetQuaXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmHuyKetQuaXN = new FrmHuyKetQuaXN(ClsDangNhap.NgayLV, ClsCauHinhMay.Tenmay, ClsDangNhap.Taikhoan, ClsDangNhap.Hoten, ClsDangNhap.QuyenAdmin, ClsDangNhap.QuyenUserInAdminGroup, ClsDangNhap.MaBVBH, ClsSystemInfo.TenSYT, ClsSystemInfo.BLicense);
            }
            objFrmHuyKetQuaXN.MdiParent = this;
            objFrmHuyKetQuaXN.Show();
            // As with the log form, Activate is called on the cancel form, so an already open
            // cancel form is brought in front of other children.
            objFrmHuyKetQuaXN.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Runs the structure updates in sequence inside this click handler, with no child form
        /// involved. Each block below has its own error handling, so a failure stops only part of
        /// the run.
        /// </summary>
        private void bcCapNhatCauTruc_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            // Unlike the other handlers, this call passes a message to ShowForm, and the status
            // form is shown on every click.
            objFrmStatus.ShowForm("Đang cập nhật cấu trúc ...");

            LoaiCLS objLoaiCLS = new LoaiCLS(ClsDangNhap.MaBVBH);
            // Any exception from CreateST is discarded without a message, so the steps after it
            // still run.
            try { objLoaiCLS.CreateST(); }
            catch { }

            ChanDoanGiaiPhau objChanDoanGiaiPhau = new ChanDoanGiaiPhau(ClsDangNhap.MaBVBH);
            // These four calls share one try, so if CreateTable throws, AlterColumn and both
            // AddColumn calls are skipped and the error is discarded without a message.
            try { objChanDoanGiaiPhau.CreateTable(); objChanDoanGiaiPhau.AlterColumn(); objChanDoanGiaiPhau.AddColumnKetQua(); objChanDoanGiaiPhau.AddColumnYeuCau(); }
            catch { }

            LORDELIX.BLLCLS.System objSystem = new LORDELIX.BLLCLS.System();
            // Failures here are reported, and the first exception stops every later call in this
            // block. For example, if CreateView_ListKhoa throws, the remaining views, all function
            // calls, UpdateNVThucHien, FixSizeColumnSDMau and CreateColumn are skipped and
            // MsgBoxAdv.Error shows the exception.
            try
            {
                objSystem.CreateView_ListBacSi();
                objSystem.CreateView_ListChanDoan();
                objSystem.CreateView_ListCLS();
                objSystem.CreateView_ListDoiTuong();
                objSystem.CreateView_ListKhoa();
                objSystem.CreateView_ListLoaiXN();
                objSystem.CreateView_ListOrder();
                // The view calls come first and the function calls follow, so a failed view call
                // means none of these functions are created in this run.
                objSystem.CreateFuntion_List1();
                objSystem.CreateFuntion_List2();
                objSystem.CreateFuntion_List3();
                objSystem.CreateFuntion_List4();
                objSystem.CreateFuntion_List5();
                objSystem.CreateFuntion_List6();
                objSystem.CreateFuntion_ListOrder1();
                objSystem.CreateFuntion_ListOrder2();
                objSystem.CreateFuntion_ListOrder3();

                PsMotaXN objPsMotaXN = new PsMotaXN();
                // This nested try swallows UpdateNVThucHien failures, so they neither show the
                // error box nor stop the two steps after it.
                try { objPsMotaXN.UpdateNVThucHien(); }
                catch { }

                PsMauXNAdapter objPsMauXNAdapter = new PsMauXNAdapter();
                // FixSizeColumnSDMau and CreateColumn have no try of their own, so an exception
                // from either goes to the outer catch.
                objPsMauXNAdapter.FixSizeColumnSDMau();

                CauHinhMay objCauHinhMay = new CauHinhMay();
                // CreateColumn is given "test_cls" and false as they stand and is the last step of
                // the run.
                objCauHinhMay.CreateColumn("test_cls", false);
            }
            catch (Exception ex) { MsgBoxAdv.Error("Lỗi cập nhật cấu trúc.", ex); this.Cursor = Cursors.Default; objFrmStatus.Close(); }

            // Reached whether or not the outer block failed, since its catch does not rethrow. On
            // the failure path the catch has already reset the cursor and closed the status form
            // once before these lines run.
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Opens FrmCauHinhMauXN from Utilities.Configuration.Forms, given only ClsDangNhap.MaBVBH.
        /// It is reused until the user closes it.
        /// </summary>
        private void bcMauXetNghiem_Click(object sender, CommandEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmCauHinhMauXN == null || objFrmCauHinhMauXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmCauHinhMauXN = new Utilities.Configuration.Forms.FrmCauHinhMauXN(ClsDangNhap.MaBVBH);
            }
            objFrmCauHinhMauXN.MdiParent = this;
            objFrmCauHinhMauXN.Show();
            objFrmCauHinhMauXN.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }
        #endregion
    }
}
