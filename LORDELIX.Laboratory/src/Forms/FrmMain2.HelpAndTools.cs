/*
 * Handles ribbon and status-bar commands of the main MDI window that open tools, permission, help
 * and laboratory list screens. Most handlers keep one child form per field: a new one is built
 * only when the field is null or the form has been disposed, then it is attached to this window as
 * an MDI child, shown and brought to the front, so repeated clicks reuse the open window.
 * Constructors take session, machine and system values from static classes. Two handlers first
 * check that a required table exists and only warn when it does not.
 */
using System.Windows.Forms;
using Role;
using LibraryApp;
using Utilities.Audio;
using LORDELIX.PublicCLS.Forms;
using Utilities.Executable.Forms.Laboratory;
using Utilities.Forms.FloatingMenu;
using Janus.Windows.UI.Dock;
using Utilities.Forms.sysAsync;
using Utilities.Forms.Subclinical.Laboratory;
using Utilities.Forms.Subclinical.Laboratory.DbLab;
using Utilities.Forms.Subclinical.Laboratory.Microbiology;
using System.Diagnostics;
using Janus.Windows.Ribbon;
using Utilities.Classes;
using Utilities.Audio.Dialogs;
using LORDELIX.PublicCLS.Dialogs;

namespace LORDELIX.Laboratory.Forms
{
    public partial class FrmMain2 : Form
    {
        private void bcTamNgungXetNghiem_Click(object sender, CommandEventArgs e)
        {
            // The wait cursor and a fresh status form cover the possibly slow construction and are
            // reset once the child form is active.
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            // A closed MDI child is disposed, so the IsDisposed test catches a form the user
            // closed and forces a new instance instead of showing a dead one.
            if (objFrmTamNgungXN == null || objFrmTamNgungXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmTamNgungXN = new FrmTamNgungXN(ClsDangNhap.Taikhoan, ClsCauHinhMay.Tenmay, ClsDangNhap.MaBVBH);
            }
            // Setting MdiParent on every click is needed for a new form before Show and simply
            // repeats the same parent for a reused one.
            objFrmTamNgungXN.MdiParent = this;
            objFrmTamNgungXN.Show();
            objFrmTamNgungXN.Activate();
            Cursor = Cursors.Default;
            // Close runs on every path, including when the existing form was reused and ShowForm
            // was never called.
            objFrmStatus.Close();
        }
        private void bcGioiThieu_Click(object sender, CommandEventArgs e)
        {
            FrmBanQuyen4 objBanQuyen = new FrmBanQuyen4();
            objBanQuyen.ShowDialog(this);
            // ShowDialog blocks until the dialog closes; activating afterwards returns focus to
            // the main window.
            this.Activate();
        }
        private void bcRemote_Click(object sender, CommandEventArgs e)
        {
            // The path in fileRemoteSupport is passed to Process.Start, which launches the file or
            // program it names.
            Process.Start(fileRemoteSupport);
        }
        private void bcDanhSachMau_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();

            if (objFrmDanhSachMau == null || objFrmDanhSachMau.IsDisposed)
            {
                objFrmDanhSachMau = new FrmDanhSachMau(
                     ClsDangNhap.NgayLV
                   , ClsDangNhap.ThangKT
                   , ClsDangNhap.NamKT
                   , ClsDangNhap.MaBVBH
                   , ClsSystemInfo.BLicense);
                // Here the status form is shown after the constructor returns, whereas the other
                // handlers show it before building their form.
                objFrmStatus.ShowForm();
            }
            objFrmDanhSachMau.MdiParent = this;
            objFrmDanhSachMau.Show();

            objFrmDanhSachMau.Activate();
            Cursor = Cursors.Default;

            objFrmStatus.Close();
        }
        private void bcTeBaoTuCung_Click(object sender, CommandEventArgs e)
        {            
            LORDELIX.BLLCLS.TeBaoTuCung objDH_PstebaotucungBLL = new LORDELIX.BLLCLS.TeBaoTuCung();
            // CheckTable gates the screen: when it returns false only a warning about the missing
            // pstebaotucung table appears, and no form is built or cached.
            if (!objDH_PstebaotucungBLL.CheckTable())
            {
                MsgBoxAdv.Warning("Cấu trúc dữ liệu hiện tại đang thiếu bảng [pstebaotucung].\nVui lòng chạy MIRORIA.Hospital UpdateStructures mới nhất.");
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                objFrmStatus = new FrmStatus();

                if (objFrmDanhSachTC == null || objFrmDanhSachTC.IsDisposed)
                {
                    // The list screen is built from the working date, month and year, the
                    // machine's department, room and name, the staff code, hospital identity,
                    // phone, account, MaBVBH value and license flag.
                    objFrmDanhSachTC = new FrmDanhSachTC(
                      ClsDangNhap.NgayLV
                    , ClsDangNhap.ThangKT
                    , ClsDangNhap.NamKT
                    , ClsCauHinhMay.Madv
                    , ClsCauHinhMay.Tendv
                    , ClsCauHinhMay.Maphong
                    , ClsCauHinhMay.Tenmay
                    , ClsDangNhap.Manv
                    , ClsSystemInfo.TenSYT
                    , ClsSystemInfo.TenBV, ClsSystemInfo.DiaChi
                    , sDienThoai
                    , ClsDangNhap.Taikhoan
                    , ClsDangNhap.MaBVBH, ClsSystemInfo.BLicense);
                    objFrmStatus.ShowForm();
                }
                objFrmDanhSachTC.MdiParent = this;
                objFrmDanhSachTC.Show();

                objFrmDanhSachTC.Activate();
                Cursor = Cursors.Default;

                objFrmStatus.Close();
            }
        }
        private void bcChanDoanGP_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();

            if (objFrmChanDoanGiaiPhau == null || objFrmChanDoanGiaiPhau.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmChanDoanGiaiPhau = new FrmChanDoanGiaiPhau(ClsDangNhap.MaBVBH);
            }
            objFrmChanDoanGiaiPhau.MdiParent = this;
            objFrmChanDoanGiaiPhau.Show();
            objFrmChanDoanGiaiPhau.Activate();
            Cursor = Cursors.Default;

            objFrmStatus.Close();
        }
        private void dcPhanQuyen_Click(object sender, CommandEventArgs e)
        {

            // Unlike the other handlers, no wait cursor or status form is used while this form is
            // built.
            if (frmPhanQuyenND == null || frmPhanQuyenND.IsDisposed)
            {
                // The permission screen receives this window's ribbon, the Laboratory module name
                // as text, the account and the machine name.
                frmPhanQuyenND = new FrmPhanQuyenND(ribbonMain, "rtTroGiup;", FrmCauHinhMay.HopitalModule.Laboratory.ToString(), ClsDangNhap.Taikhoan, ClsCauHinhMay.Tenmay);
            }
            frmPhanQuyenND.MdiParent = this;
            frmPhanQuyenND.Show();
            frmPhanQuyenND.Activate();
        }
        private void bcDOM_Click(object sender, CommandEventArgs e)
        {
            LORDELIX.BLLCLS.DOM objDH_PsdomBLL = new LORDELIX.BLLCLS.DOM();
            // Same gate as the cell screen, checked against the psdom table; a false result leaves
            // objFrmDanhSachDOM untouched.
            if (!objDH_PsdomBLL.CheckTable())
            {
                MsgBoxAdv.Warning("Cấu trúc dữ liệu hiện tại đang thiếu bảng [psdom].\nVui lòng chạy MIRORIA.Hospital UpdateStructures mới nhất.");
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                objFrmStatus = new FrmStatus();

                if (objFrmDanhSachDOM == null || objFrmDanhSachDOM.IsDisposed)
                {
                    objFrmDanhSachDOM = new FrmDanhSachDOM(
                      ClsDangNhap.NgayLV
                    , ClsDangNhap.ThangKT
                    , ClsDangNhap.NamKT
                    , ClsCauHinhMay.Madv
                    , ClsCauHinhMay.Maphong
                    , ClsCauHinhMay.Tenmay
                    , ClsDangNhap.Manv
                    , ClsSystemInfo.TenSYT
                    , ClsSystemInfo.TenBV
                    , ClsDangNhap.Taikhoan
                    , ClsDangNhap.MaBVBH
                    , ClsSystemInfo.BLicense);
                    objFrmStatus.ShowForm();
                }
                objFrmDanhSachDOM.MdiParent = this;
                objFrmDanhSachDOM.Show();

                objFrmDanhSachDOM.Activate();
                Cursor = Cursors.Default;

                objFrmStatus.Close();
            }
        }
        private void sbpThongTin_Click(object sender, CommandEventArgs e)
        {
            // Shows the same modal dialog as bcGioiThieu_Click, reached from the status bar panel.
            FrmBanQuyen4 objBanQuyen = new FrmBanQuyen4();
            objBanQuyen.ShowDialog(this);
            Activate();
        }
        private void sbpCopyRight_Click(object sender, CommandEventArgs e)
        {
            // A second status bar panel opening the same modal dialog.
            FrmBanQuyen4 objBanQuyen = new FrmBanQuyen4();
            objBanQuyen.ShowDialog(this);
            Activate();
        }
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization; base.Dispose then tears down the form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
