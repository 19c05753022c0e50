/*
 * Handles the main MDI window's exit, logout and configuration commands, coordinating through
 * state held in ClsCauHinhMay and ClsDangNhap. The exit and logout paths share one teardown order:
 * close MDI children, remove the lichtruc record through closeLichTruc, call SetNotUseCobas, and,
 * on exit only, close ClsCauHinhMay.ClientSocket. Most configuration handlers read the
 * "xn.sudungmauchuan" system setting on every click and pick one of three form classes from it.
 * Each form instance is cached in its own field and rebuilt only when that field is null or the
 * form was disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.Common;
using Janus.Windows.Ribbon;
using Utilities.Configuration.Forms;
using LORDELIX.BLLCLS;
using LORDELIX.PublicCLS.Classes;
using LORDELIX.PublicCLS.Forms;
using LibraryApp;
using Utilities.Classes;
namespace LORDELIX.Laboratory.Forms
{
    public partial class FrmMain2 : Form
    {
        #region Methods

        #region Events

        /// <summary>
        /// Completion callback for an asynchronous connect on ClsCauHinhMay.ClientSocket. A failed
        /// connect surfaces as an exception from EndConnect, so it is caught and shown to the user
        /// instead of escaping on the callback's thread.
        /// </summary>
        private void OnConnect(IAsyncResult ar)
        {
            try
            {
                // EndConnect must receive the same IAsyncResult to finish the pending connect, and
                // it rethrows any error the connection attempt hit.
                ClsCauHinhMay.ClientSocket.EndConnect(ar);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi kết nối tới máy chủ cobasIT!\nVui lòng kiểm tra lại", ex);
            }
        }

        /// <summary>
        /// Runs the full shutdown sequence only when the user confirms, and otherwise sets e.Cancel
        /// so the window stays open. dcKetThuc_Click repeats these steps with its own prompt, so a
        /// change to the teardown order here needs the same change there.
        /// </summary>
        private void FrmMain2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MsgBoxAdv.Confirm(Resources.Info.ThongBao, Resources.Info.QuestionExit))
            {
                // Unload
                foreach (Form objForm in MdiChildren)
                {
                    // The loop disposes at most one child, the first one named "FrmHome2", and
                    // then breaks. Other MDI children are not touched by this loop.
                    if (!objForm.IsDisposed && objForm != null)
                    {
                        if (objForm.Name.Equals("FrmHome2"))
                        {
                            objForm.BackgroundImage = null;
                            objForm.Dispose();
                            objForm.Close();
                            break;
                        }
                    }
                }

                //Hủy lịch trực
                closeLichTruc();

                //Set không sử dụng cobasit
                objCauHinhMay2.SetNotUseCobas(ClsCauHinhMay.Tenmay, ClsCauHinhMay.Tenmayw);
                // ClientSocket stays null when no connection was ever set up, so the check avoids
                // a NullReferenceException on exit.
                if (ClsCauHinhMay.ClientSocket != null)
                {
                    ClsCauHinhMay.ClientSocket.Close();
                }

                // The form releases its own resources here, after the lichtruc and socket cleanup
                // above has finished.
                Dispose(true);
                Close();
            }
            else
            {
                // Cancelling the event keeps the application running, and none of the teardown
                // steps above have been run.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Removes the lichtruc entry keyed by this session's Madv, Maphong and Tenmay over the
        /// shared ClsConnection.conn. Errors are passed to ErrorUpdate and swallowed, so a database
        /// failure does not stop the later steps of exit or logout (SetNotUseCobas and the socket
        /// close).
        /// </summary>
        private void closeLichTruc()
        {
            try
            {
                objLichTruc.Remove(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay, ClsConnection.conn);
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorUpdate(ex);
            }
        }

        /// <summary>
        /// Exit command from the ribbon, with the same teardown as FrmMain2_FormClosing. If the
        /// user declines the prompt, nothing happens.
        /// </summary>
        private void dcKetThuc_Click(object sender, CommandEventArgs e)
        {
            if (MsgBoxAdv.Confirm("Thông báo", "Kết thúc chương trình?"))
            {
                // Unload
                foreach (Form objForm in MdiChildren)
                {
                    if (!objForm.IsDisposed && objForm != null)
                    {
                        if (objForm.Name.Equals("FrmHome2"))
                        {
                            objForm.BackgroundImage = null;
                            objForm.Dispose();
                            objForm.Close();
                            break;
                        }
                    }
                }

                //Hủy lịch trực
                closeLichTruc();

                //Set không sử dụng cobasit
                objCauHinhMay2.SetNotUseCobas(ClsCauHinhMay.Tenmay, ClsCauHinhMay.Tenmayw);
                if (ClsCauHinhMay.ClientSocket != null)
                {
                    ClsCauHinhMay.ClientSocket.Close();
                }

                Dispose(true);
                Close();
            }
        }

        /// <summary>
        /// Logout command. Unlike exit, it disposes every MDI child except "FrmHome2" (no break, so
        /// all matching children are visited), does not close ClientSocket, and finishes by calling
        /// dangNhap so a new user can sign in inside the same window.
        /// </summary>
        private void dcDangXuat_Click(object sender, CommandEventArgs e)
        {
            if (MsgBoxAdv.Confirm("Thông báo", "Đăng xuất chương trình?"))
            {
                // Unload
                foreach (Form objForm in MdiChildren)
                {
                    if (!objForm.IsDisposed && objForm != null)
                    {
                        // MdiChildren returns an array snapshot, so disposing children inside the
                        // loop does not disturb the iteration.
                        if (!objForm.Name.Equals("FrmHome2"))
                        {
                            objForm.Dispose();
                            objForm.Close();
                        }
                    }
                }

                //Hủy lịch trực
                closeLichTruc();

                //Set không sử dụng cobasit
                objCauHinhMay2.SetNotUseCobas(ClsCauHinhMay.Tenmay, ClsCauHinhMay.Tenmayw);

                // The previous session's working-date and user-name panels are cleared before
                // dangNhap runs.
                sbpThangLV.Text = "Ngày :              – Tháng :";
                sbpUsername.Text = "";
                dangNhap();
            }
        }

        /// <summary>
        /// Opens FrmCauHinh modally with this window as owner. Activate then gives focus back to
        /// the main window once the dialog closes.
        /// </summary>
        private void dcCauHinhDuLieu_Click(object sender, CommandEventArgs e)
        {
            var objFrm = new FrmCauHinh();
            objFrm.ShowDialog(this);
            Activate();
        }

        /// <summary>
        /// Reuses the cached FrmCauHinhMay unless it is null or disposed. Because ShowDialog
        /// blocks, loadCauHinhMay and the checks below see whatever the user saved in the dialog.
        /// </summary>
        private void dcCauHinhMay_Click(object sender, CommandEventArgs e)
        {
            if (objFrmCauHinhMay == null || objFrmCauHinhMay.IsDisposed)
            {
                objFrmCauHinhMay = new FrmCauHinhMay(VisualStyle.Office2007, FrmCauHinhMay.HopitalModule.Laboratory);
            }

            objFrmCauHinhMay.ShowDialog();
            Activate();

            //Load cấu hình máy
            loadCauHinhMay();

            // The setting is read again from the database on every click, so a change takes effect
            // without restarting. After Trim, only "1" shows rgMau; for example " 1 " shows it,
            // while "0" or "" hides it.
            ClsDangNhap.xnDanhSachChiDinhMau = objClsCommon.GetSystem("xn.ds_chidinh_mau", ClsConnection.conn);
            if (ClsDangNhap.xnDanhSachChiDinhMau.Trim().Equals("1"))
            {
                rgMau.Visible = true;
            }
            else
            {
                rgMau.Visible = false;
            }

            // disPanel(true) is called only when Madv, Maphong and Tenmay are all non-empty. If
            // any of them is empty, the panel state is left as it was.
            if (!ClsCauHinhMay.Madv.Equals("") && !ClsCauHinhMay.Maphong.Equals("") && !ClsCauHinhMay.Tenmay.Equals(""))
            {
                disPanel(true);
            }

            try
            {
                // A duty record is added only when none exists yet for this unit, room, machine
                // and employee, and only when DuocKham is set. This avoids a duplicate row each
                // time the configuration dialog is reopened. Any error from the lookup or the
                // insert goes to ErrorGetData.
                if (!objLichTruc.CheckExists(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay, ClsDangNhap.Manv))
                {
                    if (ClsDangNhap.DuocKham)
                    {
                        if (!ClsCauHinhMay.Madv.Equals("") && !ClsCauHinhMay.Maphong.Equals("") && !ClsCauHinhMay.Tenmay.Equals(""))
                        {
                            DataRow dtDr = objNhanVien.GetDataBy("taikhoan", ClsDangNhap.Taikhoan);
                            // A DBNull column value also becomes an empty string, because
                            // DBNull.ToString returns an empty string.
                            var holot = dtDr["holot"] == null ? "" : dtDr["holot"].ToString();
                            var ten = dtDr["ten"] == null ? "" : dtDr["ten"].ToString();

                            //Cập nhật lịch trực
                            objLichTruc.lichtruc.Manv = ClsDangNhap.Manv;
                            objLichTruc.lichtruc.Madv = ClsCauHinhMay.Madv;
                            objLichTruc.lichtruc.Maphong = ClsCauHinhMay.Maphong;
                            // The stored name parts are passed through ToProper.
                            // ClsBacSiTruc.Hoten below is built from the raw holot and ten
                            // instead, so the two can differ in letter case.
                            objLichTruc.lichtruc.Holot = objClsCommon.ToProper(holot, true);
                            objLichTruc.lichtruc.Ten = objClsCommon.ToProper(ten, true);
                            objLichTruc.lichtruc.Tenmay = ClsCauHinhMay.Tenmay;
                            objLichTruc.lichtruc.Module = ClsCauHinhMay.Module;
                            objLichTruc.lichtruc.Ngaytruc = ClsDangNhap.NgayLV;
                            // Boolean flags are stored as the integers 1 and 0.
                            objLichTruc.lichtruc.Duockham = ClsDangNhap.DuocKham ? 1 : 0;
                            objLichTruc.lichtruc.Thuchien = ClsDangNhap.ThucHien ? 1 : 0;
                            // Add is called only after every lichtruc field above has been set for
                            // the current session.
                            objLichTruc.Add();

                            // A non-empty CCHN, after Trim, fills ClsBacSiTruc with this employee.
                            // Otherwise only Hoten and Manv are cleared, and Madv and Maphong keep
                            // any earlier values.
                            if (!ClsDangNhap.CCHN.Trim().Equals(""))
                            {
                                ClsBacSiTruc.Hoten = holot + " " + ten;
                                ClsBacSiTruc.Madv = ClsCauHinhMay.Madv;
                                ClsBacSiTruc.Manv = ClsDangNhap.Manv;
                                ClsBacSiTruc.Maphong = ClsCauHinhMay.Maphong;
                            }
                            else
                            {
                                ClsBacSiTruc.Hoten = "";
                                ClsBacSiTruc.Manv = "";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Cau hinh huyet hoc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dcCauHinhHuyetHoc_Click(object sender, CommandEventArgs e)
        {
            // The setting is read on each click: "1" opens FrmCauHinhPhieuHuyetHoc, "4" opens the
            // BT variant, and any other value, including an empty one, opens the 7 variant. Each
            // variant has its own cached field, so after the setting changes a different instance
            // opens while an earlier one may still be alive.
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            ClsDangNhap.xnSuDungMauChuan = objClsCommon.GetSystem("xn.sudungmauchuan", ClsConnection.conn);
            if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("1"))
            {
                if (objFrmCauHinhPhieuHuyetHoc == null || objFrmCauHinhPhieuHuyetHoc.IsDisposed)
                {
                    // The status form is shown only while a new instance is being constructed.
                    // Reopening a cached form skips it.
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHuyetHoc = new FrmCauHinhPhieuHuyetHoc(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                }
                // MdiParent is set on every click, and the cached form is shown again under this
                // window. Activate here focuses the main window, not the child.
                objFrmCauHinhPhieuHuyetHoc.MdiParent = this;
                objFrmCauHinhPhieuHuyetHoc.Show();
                Activate();
            }
            else if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("4"))
            {
                if (objFrmCauHinhPhieuHuyetHocBT == null || objFrmCauHinhPhieuHuyetHocBT.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHuyetHocBT = new FrmCauHinhPhieuHuyetHocBT(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                }
                objFrmCauHinhPhieuHuyetHocBT.MdiParent = this;
                objFrmCauHinhPhieuHuyetHocBT.Show();
                Activate();
            }
            else
            {
                if (objFrmCauHinhPhieuHuyetHoc7 == null || objFrmCauHinhPhieuHuyetHoc7.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHuyetHoc7 = new FrmCauHinhPhieuHuyetHoc7(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                }
                objFrmCauHinhPhieuHuyetHoc7.MdiParent = this;
                objFrmCauHinhPhieuHuyetHoc7.Show();
                Activate();
            }
            Cursor = Cursors.Default;
            // The status form is closed on every path, including when it was never shown because a
            // cached form was reused.
            objFrmStatus.Close();
        }

        /// <summary>
        /// Uses the same three-way choice on "xn.sudungmauchuan" as dcCauHinhHuyetHoc_Click. When a
        /// form is first created, it also minimizes the ribbon and registers the form's Name with
        /// the value 1 in ClsDangNhap.RibbonMain. A cached form therefore is not registered a
        /// second time, and the child form rather than the main window is activated.
        /// </summary>
        private void dcCauHinhHoaSinhNuocTieu_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            ClsDangNhap.xnSuDungMauChuan = objClsCommon.GetSystem("xn.sudungmauchuan", ClsConnection.conn);
            if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("1"))
            {
                if (objFrmCauHinhPhieuHoaSinhNuocTieu == null || objFrmCauHinhPhieuHoaSinhNuocTieu.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHoaSinhNuocTieu = new FrmCauHinhPhieuHoaSinhNuocTieu(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                    // The ribbon is minimized only when the form is constructed, not when a cached
                    // instance is shown again.
                    ribbonMain.Minimized = true;
                    ClsDangNhap.RibbonMain.Add(objFrmCauHinhPhieuHoaSinhNuocTieu.Name, 1);
                }
                objFrmCauHinhPhieuHoaSinhNuocTieu.MdiParent = this;
                objFrmCauHinhPhieuHoaSinhNuocTieu.Show();
                objFrmCauHinhPhieuHoaSinhNuocTieu.Activate();
            }
            else if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("4"))
            {
                if (objFrmCauHinhPhieuHoaSinhNuocTieuBT == null || objFrmCauHinhPhieuHoaSinhNuocTieuBT.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHoaSinhNuocTieuBT = new FrmCauHinhPhieuHoaSinhNuocTieuBT(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                    ribbonMain.Minimized = true;
                    ClsDangNhap.RibbonMain.Add(objFrmCauHinhPhieuHoaSinhNuocTieuBT.Name, 1);
                }
                objFrmCauHinhPhieuHoaSinhNuocTieuBT.MdiParent = this;
                objFrmCauHinhPhieuHoaSinhNuocTieuBT.Show();
                objFrmCauHinhPhieuHoaSinhNuocTieuBT.Activate();
            }
            else
            {
                if (objFrmCauHinhPhieuHoaSinhNuocTieu7 == null || objFrmCauHinhPhieuHoaSinhNuocTieu7.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHoaSinhNuocTieu7 = new FrmCauHinhPhieuHoaSinhNuocTieu7(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                    ribbonMain.Minimized = true;
                    ClsDangNhap.RibbonMain.Add(objFrmCauHinhPhieuHoaSinhNuocTieu7.Name, 1);
                }
                objFrmCauHinhPhieuHoaSinhNuocTieu7.MdiParent = this;
                objFrmCauHinhPhieuHoaSinhNuocTieu7.Show();
                objFrmCauHinhPhieuHoaSinhNuocTieu7.Activate();
            }
            Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Follows the same pattern as dcCauHinhHoaSinhNuocTieu_Click, including the ribbon
        /// minimize and the RibbonMain registration done only on creation.
        /// </summary>
        private void dcCauHinhHoaSinhMau_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            ClsDangNhap.xnSuDungMauChuan = objClsCommon.GetSystem("xn.sudungmauchuan", ClsConnection.conn);
            if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("1"))
            {
                if (objFrmCauHinhPhieuHoaSinhMau == null || objFrmCauHinhPhieuHoaSinhMau.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHoaSinhMau = new FrmCauHinhPhieuHoaSinhMau(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                    ribbonMain.Minimized = true;
                    // The same RibbonMain collection is passed to the constructor above before
                    // this entry is added.
                    ClsDangNhap.RibbonMain.Add(objFrmCauHinhPhieuHoaSinhMau.Name, 1);
                }
                objFrmCauHinhPhieuHoaSinhMau.MdiParent = this;
                objFrmCauHinhPhieuHoaSinhMau.Show();
                objFrmCauHinhPhieuHoaSinhMau.Activate();
            }
            else if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("4"))
            {
                if (objFrmCauHinhPhieuHoaSinhMauBT == null || objFrmCauHinhPhieuHoaSinhMauBT.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHoaSinhMauBT = new FrmCauHinhPhieuHoaSinhMauBT(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                    ribbonMain.Minimized = true;
                    ClsDangNhap.RibbonMain.Add(objFrmCauHinhPhieuHoaSinhMauBT.Name, 1);
                }
                objFrmCauHinhPhieuHoaSinhMauBT.MdiParent = this;
                objFrmCauHinhPhieuHoaSinhMauBT.Show();
                objFrmCauHinhPhieuHoaSinhMauBT.Activate();
            }
            else
            {
                if (objFrmCauHinhPhieuHoaSinhMau7 == null || objFrmCauHinhPhieuHoaSinhMau7.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuHoaSinhMau7 = new FrmCauHinhPhieuHoaSinhMau7(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                    ribbonMain.Minimized = true;
                    ClsDangNhap.RibbonMain.Add(objFrmCauHinhPhieuHoaSinhMau7.Name, 1);
                }
                objFrmCauHinhPhieuHoaSinhMau7.MdiParent = this;
                objFrmCauHinhPhieuHoaSinhMau7.Show();
                objFrmCauHinhPhieuHoaSinhMau7.Activate();
            }
            Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Uses the same three-way choice as dcCauHinhHuyetHoc_Click, leaves the ribbon untouched,
        /// and activates the main window after showing the child.
        /// </summary>
        private void dcCauHinhRoiLoanDongCamMau_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            ClsDangNhap.xnSuDungMauChuan = objClsCommon.GetSystem("xn.sudungmauchuan", ClsConnection.conn);
            if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("1"))
            {
                if (objFrmCauHinhPhieuRLDCM == null || objFrmCauHinhPhieuRLDCM.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuRLDCM = new FrmCauHinhPhieuRLDCM(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                }
                objFrmCauHinhPhieuRLDCM.MdiParent = this;
                objFrmCauHinhPhieuRLDCM.Show();
                Activate();
            }
            else if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("4"))
            {
                if (objFrmCauHinhPhieuRLDCM_BT == null || objFrmCauHinhPhieuRLDCM_BT.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuRLDCM_BT = new FrmCauHinhPhieuRLDCM_BT(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                }
                objFrmCauHinhPhieuRLDCM_BT.MdiParent = this;
                objFrmCauHinhPhieuRLDCM_BT.Show();
                Activate();
            }
            else
            {
                if (objFrmCauHinhPhieuRLDCM7 == null || objFrmCauHinhPhieuRLDCM7.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmCauHinhPhieuRLDCM7 = new FrmCauHinhPhieuRLDCM7(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
                }
                objFrmCauHinhPhieuRLDCM7.MdiParent = this;
                objFrmCauHinhPhieuRLDCM7.Show();
                Activate();
            }
            Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Has no "xn.sudungmauchuan" lookup and always opens the single FrmCauHinhPhieuViSinh
        /// class, cached and rebuilt on the same null-or-disposed rule.
        /// </summary>
        private void dcCauHinhViSinh_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmCauHinhPhieuViSinh == null || objFrmCauHinhPhieuViSinh.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmCauHinhPhieuViSinh = new FrmCauHinhPhieuViSinh(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
            }
            objFrmCauHinhPhieuViSinh.MdiParent = this;
            objFrmCauHinhPhieuViSinh.Show();
            Activate();
            Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// Works the same way as dcCauHinhViSinh_Click for FrmCauHinhPhieuNuocDich: a single class,
        /// reused while alive, with the status form shown only during construction.
        /// </summary>
        private void dcCauHinhNuocDich_Click(object sender, CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmCauHinhPhieuNuocDich == null || objFrmCauHinhPhieuNuocDich.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmCauHinhPhieuNuocDich = new FrmCauHinhPhieuNuocDich(ClsDangNhap.RibbonMain, ClsDangNhap.nSH, ClsDangNhap.nHH, ClsDangNhap.nNT, ClsDangNhap.nCM, ClsDangNhap.nVS, ClsDangNhap.nND, ClsDangNhap.MaBVBH);
            }
            objFrmCauHinhPhieuNuocDich.MdiParent = this;
            objFrmCauHinhPhieuNuocDich.Show();
            Activate();
            Cursor = Cursors.Default;
            objFrmStatus.Close();
        }
        #endregion

        #endregion
    }
}
