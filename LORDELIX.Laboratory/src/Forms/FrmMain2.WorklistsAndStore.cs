/*
 * Ribbon command handlers for the main MDI window: one re-shapes the ribbon after the per-machine
 * FrmCauHinhLoaiXN dialog, and the rest check parameters before opening laboratory worklists, the
 * FrmSoSinhThiet register and the Warehouse stock forms. Most openers share one pattern: wait
 * cursor, a new FrmStatus, a child form built only when its field is null or disposed, then
 * MdiParent, Show and Activate, and finally cursor reset and status close. Child-form fields
 * persist across clicks, so a second click brings the same window to the front. Inputs come from
 * static ClsDangNhap, ClsCauHinhMay and ClsSystemInfo values plus the form's makho, sDienThoai and
 * objClsCommon fields. Every guard check runs before the wait cursor is set, so an early return
 * has nothing to undo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.StatusBar;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Layout;
using Janus.Windows.UI.Tab;
using Janus.Windows.UI.TabbedMdi;
using Janus.Windows.UI.CommandBars;
using LORDELIX.BLLCLS;
using LORDELIX.PublicCLS;
using LORDELIX.Laboratory.Resources.Classes;
using LORDELIX.PublicCLS.Forms;
using Utilities.Classes;
using LibraryApp;

namespace LORDELIX.Laboratory.Forms
{
    public partial class FrmMain2 : Form
    {
        /// <summary>
        /// Runs the configuration dialog and then picks one of two ribbon layouts from
        /// GetSinhThiet. Later steps override parts of that choice: rgMau follows
        /// xn.ds_chidinh_mau, rgTeBaoTuCung follows CheckTeBaoTuCung, and bcCobasIT follows
        /// xnLayKetQua. Because those assignments come last, they win over the values set inside
        /// the branches.
        /// </summary>
        private void dcCauHinhThucHien_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // A machine name that is blank after trimming stops the handler before any cursor
            // change or form creation, so nothing has to be restored.
            if (ClsCauHinhMay.Tenmay.Trim().Equals(""))
            {
                MsgBoxAdv.Warning("Chưa cấu hình máy.\nAnh/chị vui lòng kiểm tra lại.");
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // A new status form is created on every click but is shown only when the dialog must
            // be constructed. It is closed at the end in both cases.
            objFrmStatus = new FrmStatus();
            //Hiển thị form danh sách loại xét nghiệm
            if (objFrmCauHinhLoaiXN == null || objFrmCauHinhLoaiXN.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmCauHinhLoaiXN = new Utilities.Configuration.Forms.FrmCauHinhLoaiXN(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay, false);
            }
            // ShowDialog blocks until the user closes the dialog, so the settings below are
            // queried only after any changes made there.
            objFrmCauHinhLoaiXN.ShowDialog(this);
            this.Activate();

            //Thay đổi RibbonTab theo cấu hình máy và tham số
            LORDELIX.BLLCLS.CauHinhMay clsCauHinhMay = new LORDELIX.BLLCLS.CauHinhMay();
            // Queried fresh from the BLL on each run, using the same unit, room and machine keys
            // passed to the dialog.
            bool isSinhThiet = clsCauHinhMay.GetSinhThiet(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay);
            if (isSinhThiet)
            {
                // In this layout rgSinhThiet and bcSoSinhThiet are the only members of this set
                // left visible. rgTeBaoTuCung is hidden here, but it is reassigned below from
                // CheckTeBaoTuCung, so it can reappear.
                rgSinhThiet.Visible = true;
                rgMau.Visible = false;
                rgTeBaoTuCung.Visible = false;
                rtKhoXetNghiem.Visible = false;
                rgXetNghiem.Visible = false;
                rgLuotChiDinh.Visible = false;
                rgLuotThucHien.Visible = false;
                rgChiPhi.Visible = false;
                bcSoXetNghiem.Visible = false;
                bcSoXetNghiem14.Visible = false;
                bcTheXetNghiem.Visible = false;
                bcTieuHaoHoaChat.Visible = false;
                bcSoLanThu.Visible = false;
                bcSoSinhThiet.Visible = true;
                bcHuyKetQua.Visible = false;
                bcTamNgungXetNghiem.Visible = false;
                bcMauXetNghiem.Visible = false;
                dcCauHinhHuyetHoc.Visible = false;
                dcCauHinhHoaSinhNuocTieu.Visible = false;
                dcCauHinhHoaSinhMau.Visible = false;
                dcCauHinhRoiLoanDongCamMau.Visible = false;
                dcCauHinhViSinh.Visible = false;
                dcCauHinhNuocDich.Visible = false;
            }
            else
            {
                // This layout is the mirror image of the one above. rgMau is set true here only
                // provisionally: the xn.ds_chidinh_mau check further down decides its final state.
                rgSinhThiet.Visible = false;
                rgMau.Visible = true;
                rgTeBaoTuCung.Visible = true;
                rtKhoXetNghiem.Visible = true;
                rgXetNghiem.Visible = true;
                rgLuotChiDinh.Visible = true;
                rgLuotThucHien.Visible = true;
                rgChiPhi.Visible = true;
                bcSoXetNghiem.Visible = true;
                bcSoXetNghiem14.Visible = true;
                bcTheXetNghiem.Visible = true;
                bcTieuHaoHoaChat.Visible = true;
                bcSoLanThu.Visible = true;
                bcSoSinhThiet.Visible = false;
                bcHuyKetQua.Visible = true;
                bcTamNgungXetNghiem.Visible = true;
                bcMauXetNghiem.Visible = true;
                // The six dc configuration commands appear only for trimmed xnSuDungMauChuan
                // values "1", "4" or "7". A value such as "2" or an empty string hides all six.
                if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("1") || ClsDangNhap.xnSuDungMauChuan.Trim().Equals("4") || ClsDangNhap.xnSuDungMauChuan.Trim().Equals("7"))
                {
                    dcCauHinhHuyetHoc.Visible = true;
                    dcCauHinhHoaSinhNuocTieu.Visible = true;
                    dcCauHinhHoaSinhMau.Visible = true;
                    dcCauHinhRoiLoanDongCamMau.Visible = true;
                    dcCauHinhViSinh.Visible = true;
                    dcCauHinhNuocDich.Visible = true;
                }
                else
                {
                    dcCauHinhHuyetHoc.Visible = false;
                    dcCauHinhHoaSinhNuocTieu.Visible = false;
                    dcCauHinhHoaSinhMau.Visible = false;
                    dcCauHinhRoiLoanDongCamMau.Visible = false;
                    dcCauHinhViSinh.Visible = false;
                    dcCauHinhNuocDich.Visible = false;
                }
                // Re-reads the system parameter on every run and stores it in the static
                // ClsDangNhap field, so other code sees the refreshed value. The comparison below
                // does not trim, so only the exact string "1" keeps rgMau visible.
                Utilities.Classes.ClsDangNhap.xnDanhSachChiDinhMau = objClsCommon.GetSystem("xn.ds_chidinh_mau", LibraryApp.ClsConnection.conn);
                if (Utilities.Classes.ClsDangNhap.xnDanhSachChiDinhMau.Equals("1"))
                {
                    rgMau.Visible = true;
                }
                else
                {
                    rgMau.Visible = false;
                }
            }

            // This check runs for both layouts and overwrites rgTeBaoTuCung whatever the branch
            // above set.
            LORDELIX.BLLCLS.CLS objCLSBLL = new LORDELIX.BLLCLS.CLS(Utilities.Classes.ClsDangNhap.MaBVBH);
            bool hasTeBaoTuCung = objCLSBLL.CheckTeBaoTuCung();
            if (hasTeBaoTuCung)
            {
                rgTeBaoTuCung.Visible = true;
            }
            else
            {
                rgTeBaoTuCung.Visible = false;
            }

            // When trimmed xnLayKetQua is "2" or "3", bcCobasIT mirrors bcXetNghiem's current
            // visibility, which this method does not change. Any other value hides it.
            if (Utilities.Classes.ClsDangNhap.xnLayKetQua.Trim().Equals("2") || Utilities.Classes.ClsDangNhap.xnLayKetQua.Trim().Equals("3"))
                bcCobasIT.Visible = bcXetNghiem.Visible;
            else
                bcCobasIT.Visible = false;

            // The cursor reset and status close are reached only on the normal path. The only
            // early return happens before either was changed.
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        /// <summary>
        /// First refuses to continue when CheckCobas reports true for this machine's Tenmay and
        /// Tenmayw. It then validates the setup for the current xnLayKetQua mode: "2" needs a
        /// host:port pair and opens a socket, "3" needs two folders accepted by chungThuc. Any
        /// other mode skips straight to opening FrmDanhSachCobas.
        /// </summary>
        private void bcCobasIT_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            LORDELIX.BLLCLS.CauHinhMay objClsCauHinhMay = new LORDELIX.BLLCLS.CauHinhMay();
            if (objClsCauHinhMay.CheckCobas(ClsCauHinhMay.Tenmay, ClsCauHinhMay.Tenmayw))
            {
                MsgBoxAdv.Warning("Form danh sách liên kết CobasIT đã được mở ở máy khác!." + "\n\n" + "Vui lòng kiểm tra lại.");
                return;
            }

            //Nếu tham số [xn.LayKetQua] == 2 thì khởi tạo kết nối với COBAS, xn.LayKetQua == 1 không làm gì cả
            #region TH xn.LayKetQua == 2
            if (Utilities.Classes.ClsDangNhap.xnLayKetQua.Equals("2"))
            {
                // An empty xnIP_Port_cobas is rejected with the same warning as a malformed one.
                if (Utilities.Classes.ClsDangNhap.xnIP_Port_cobas.Length > 0)
                {
                    // The value must split on ':' into exactly two parts: an address and a port. A
                    // value with no colon, or with extra colons, gives a count other than 2 and
                    // falls to the warning further down.
                    string[] ipPort = Utilities.Classes.ClsDangNhap.xnIP_Port_cobas.Split(':');
                    if (ipPort.GetLength(0) == 2)
                    {
                        // The socket is created only while ClsCauHinhMay.ClientSocket is null. An
                        // existing socket is left untouched, so repeated clicks do not start a
                        // second connection.
                        if (ClsCauHinhMay.ClientSocket == null)
                        {
                            System.Net.IPEndPoint serverEndPoint;
                            try
                            {
                                System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse(ipPort[0]);
                                // The "0" prefix lets an empty port part parse as 0 instead of
                                // throwing: "5000" becomes "05000", which is 5000. Non-digit text,
                                // or a port above 65535 that IPEndPoint rejects, lands in the
                                // catch below.
                                int port = int.Parse("0" + ipPort[1]);
                                serverEndPoint = new System.Net.IPEndPoint(ipAddress, port);
                            }
                            catch
                            {
                                MsgBoxAdv.Warning("Giá trị tham số [xn.layketqua] không hợp lệ!" + "\n" + "Vui lòng kiểm tra lại.");
                                return;
                            }

                            //Khởi tạo kết nối socket
                            ClsCauHinhMay.ClientSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                            // The connect is asynchronous and completes in OnConnect. The worklist
                            // form below opens without waiting for the connection to succeed.
                            ClsCauHinhMay.ClientSocket.BeginConnect(serverEndPoint, new AsyncCallback(OnConnect), null);
                        }
                    }
                    else
                    {
                        MsgBoxAdv.Warning("Giá trị tham số [xn.layketqua] không hợp lệ!" + "\n" + "Vui lòng kiểm tra lại.");
                        return;
                    }

                }
                else
                {
                    MsgBoxAdv.Warning("Giá trị tham số [xn.layketqua] không hợp lệ!" + "\n" + "Vui lòng kiểm tra lại.");
                    return;
                }
            }
            #endregion

            #region TH xn.LayKetQua == 3
            // Mode "3" checks the IN folder before the OUT folder. The first blank or rejected
            // value stops the handler. A blank value gets a not-configured warning, and a rejected
            // one gets a warning that quotes the value.
            if (Utilities.Classes.ClsDangNhap.xnLayKetQua.Equals("3"))
            {
                if (Utilities.Classes.ClsDangNhap.xnFolder_cobas_IN.Trim().Length == 0)
                {
                    MsgBoxAdv.Warning("Giá trị tham số [xn.folder_cobas_in] chưa cấu hình!" + "\n" + "Vui lòng kiểm tra lại.");
                    return;
                }
                else
                {
                    // chungThuc alone decides whether a non-blank folder value is accepted.
                    if (!chungThuc(Utilities.Classes.ClsDangNhap.xnFolder_cobas_IN))
                    {
                        MsgBoxAdv.Warning("Giá trị tham số [xn.folder_cobas_in] = '" + Utilities.Classes.ClsDangNhap.xnFolder_cobas_IN + "'" + "\n" + "là không hợp lệ." + "\n\n" + "Vui lòng kiểm tra lại.");
                        return;
                    }
                }

                if (Utilities.Classes.ClsDangNhap.xnFolder_cobas_OUT.Trim().Length == 0)
                {
                    MsgBoxAdv.Warning("Giá trị tham số [xn.folder_cobas_out] chưa cấu hình!" + "\n" + "Vui lòng kiểm tra lại.");
                    return;
                }
                else
                {
                    if (!chungThuc(Utilities.Classes.ClsDangNhap.xnFolder_cobas_OUT))
                    {
                        MsgBoxAdv.Warning("Giá trị tham số [xn.folder_cobas_out] = '" + Utilities.Classes.ClsDangNhap.xnFolder_cobas_OUT + "'" + "\n" + "là không hợp lệ." + "\n\n" + "Vui lòng kiểm tra lại.");
                        return;
                    }
                }
            }
            #endregion

            //Hiển thị form danh sách cận lâm sàng
            this.Cursor = Cursors.WaitCursor;
            // From here the handler follows the shared opener pattern. An existing, undisposed
            // FrmDanhSachCobas is reused with the constructor arguments it was first given.
            objFrmStatus = new FrmStatus();
            if (objFrmDanhSachCobas == null || objFrmDanhSachCobas.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmDanhSachCobas = new Utilities.Executable.Forms.Laboratory.FrmDanhSachCobas(Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT,
                    Utilities.Classes.ClsCauHinhMay.Madv, Utilities.Classes.ClsCauHinhMay.Maphong, Utilities.Classes.ClsCauHinhMay.Tenmay, Utilities.Classes.ClsCauHinhMay.Tenmayw,
                    Utilities.Classes.ClsDangNhap.bMaMay, Utilities.Classes.ClsDangNhap.Taikhoan,
                    Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, sDienThoai,
                    Utilities.Classes.ClsDangNhap.MaBVBH, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmDanhSachCobas.MdiParent = this;
            objFrmDanhSachCobas.Show();
            objFrmDanhSachCobas.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcXetNghiem_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // Re-reads xn.homtruoc on every click and caches it in ClsDangNhap before validating
            // it, so the cached value is refreshed even when validation fails.
            Utilities.Classes.ClsDangNhap.xnHomTruoc = objClsCommon.GetSystem("xn.homtruoc", LibraryApp.ClsConnection.conn);
            decimal homTruoc = 0;
            // The "0" prefix maps an empty parameter to 0 and "7" to 7. A negative value such as
            // "-3" becomes "0-3", which fails to parse and produces the invalid-value warning.
            try { homTruoc = decimal.Parse("0" + Utilities.Classes.ClsDangNhap.xnHomTruoc); }
            catch
            {
                MsgBoxAdv.Warning("Tham số xn.homtruoc có giá trị không hợp lệ." + "\n\n" + "Vui lòng kiểm tra lại!");
                return;
            }
            // The upper bound is inclusive of 30: a value of 30 is accepted and 31 is rejected as
            // too large.
            if (homTruoc > 30)
            {
                MsgBoxAdv.Warning("Tham số xn.homtruoc có giá trị quá lớn. Vượt mức cho phép." + "\n\n" + "Vui lòng kiểm tra lại!");
                return;
            }

            //Hiển thị form danh sách cận lâm sàng
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            // Unlike most handlers here, the status form is shown only after the FrmDanhSach
            // constructor returns, not before it runs.
            if (objFrmDanhSach == null || objFrmDanhSach.IsDisposed)
            {
                objFrmDanhSach = new Utilities.Executable.Forms.Laboratory.FrmDanhSach(false, Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsCauHinhMay.Madv,
             Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsCauHinhMay.Maphong, Utilities.Classes.ClsCauHinhMay.Tenphong, Utilities.Classes.ClsCauHinhMay.Mamay, Utilities.Classes.ClsCauHinhMay.Tenmay, Utilities.Classes.ClsCauHinhMay.Tenmayw, Utilities.Classes.ClsDangNhap.bMaMay, Utilities.Classes.ClsDangNhap.Manv,
                    Utilities.Classes.ClsDangNhap.Hoten, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsSystemInfo.DiaChi, sDienThoai, Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsCauHinhMay.Module, Utilities.Classes.ClsDangNhap.MaBVBH, Utilities.Classes.ClsSystemInfo.BLicense, false);
                objFrmStatus.ShowForm();
            }
            objFrmDanhSach.MdiParent = this;
            objFrmDanhSach.Show();
            objFrmDanhSach.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcSinhThiet_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            //Check bảng [dmchandoangiaiphau] vì tính năng mới nên DB tại một số BV chưa được tạo table sẽ xảy ra lỗi
            LORDELIX.BLLCLS.ChanDoanGiaiPhau objChanDoanGiaiPhau = new LORDELIX.BLLCLS.ChanDoanGiaiPhau(Utilities.Classes.ClsDangNhap.MaBVBH);
            // CheckTable must return true before the worklist opens. Otherwise the user is told to
            // run the structure update from the utilities menu at least once.
            if (!objChanDoanGiaiPhau.CheckTable())
            {
                MsgBoxAdv.Warning("Cấu trúc dữ liệu hiện tại đang thiếu bảng [dmchandoangiaiphau].\nVui lòng vào menu [Tiện ích] ==> [Cập nhật cấu trúc] chạy ít nhất 1 lần.");
                return;
            }

            //Hiển thị form danh sách Giai phẫu 
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            // A reused FrmDanhSachST keeps the arguments from its first construction, including
            // both MaBVBH and MaBVBH_Ekip.
            if (objFrmDanhSachST == null || objFrmDanhSachST.IsDisposed)
            {
                objFrmDanhSachST = new Utilities.Executable.Forms.Laboratory.FrmDanhSachST(
                    Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT,
                    Utilities.Classes.ClsCauHinhMay.Madv, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsCauHinhMay.Maphong, Utilities.Classes.ClsCauHinhMay.Tenmay,
                    Utilities.Classes.ClsDangNhap.Manv, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsSystemInfo.DienThoai, Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsDangNhap.MaBVBH, Utilities.Classes.ClsDangNhap.MaBVBH_Ekip, Utilities.Classes.ClsSystemInfo.BLicense);
                objFrmStatus.ShowForm();
            }
            objFrmDanhSachST.MdiParent = this;
            objFrmDanhSachST.Show();
            objFrmDanhSachST.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcSoSinhThiet_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // A plain opener with no preconditions. The register form receives the working month,
            // year and date captured when it is first built.
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmSoSinhThiet == null || objFrmSoSinhThiet.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmSoSinhThiet = new Statistics.Books.Forms.FrmSoSinhThiet(Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsDangNhap.NgayLV,
                    Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsCauHinhMay.Madv,
                    Utilities.Classes.ClsCauHinhMay.Tenmay, sDienThoai, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsDangNhap.MaBVBH, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmSoSinhThiet.MdiParent = this;
            objFrmSoSinhThiet.Show();
            objFrmSoSinhThiet.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcDanhMuc_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // An empty makho blocks this form. A value that is only whitespace is not equal to ""
            // and passes the check.
            if (makho.Equals(""))
            {
                MsgBoxAdv.Warning("Khoa hiện tại chưa cấu hình kho cấp phát!" + "\nVui lòng liên hệ quản trị để cập nhật.");
                return;
            }

            //Hiển thị form xử lý chính
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmDanhMucHoaChat == null || objFrmDanhMucHoaChat.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmDanhMucHoaChat = new Statistics.Forms.Laboratory.Warehouse.FrmDanhMucHoaChat(Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsCauHinhMay.Tenmay, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsCauHinhMay.Madv, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmDanhMucHoaChat.MdiParent = this;
            objFrmDanhMucHoaChat.Show();
            objFrmDanhMucHoaChat.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcDinhMuc_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // The adapter is queried on every click, even when the form is already open. At least
            // one row must come back before FrmDinhMucThucHien is shown.
            LORDELIX.DALCLS.DataAdapter.QuiDoiMauAdapter objQuiDoiMauAdapter = new LORDELIX.DALCLS.DataAdapter.QuiDoiMauAdapter();
            DataTable objDataTable = objQuiDoiMauAdapter.GetData();
            if (objDataTable.Rows.Count > 0)
            {
                //Hiển thị form định mức thực hiện
                this.Cursor = Cursors.WaitCursor;
                objFrmStatus = new FrmStatus();
                if (objFrmDinhMucThucHien == null || objFrmDinhMucThucHien.IsDisposed)
                {
                    objFrmStatus.ShowForm();
                    objFrmDinhMucThucHien = new Statistics.Forms.Laboratory.Warehouse.FrmDinhMucThucHien(Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsCauHinhMay.Tenmay, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsDangNhap.bMaMay, Utilities.Classes.ClsDangNhap.MaBVBH, Utilities.Classes.ClsSystemInfo.BLicense);
                }
                objFrmDinhMucThucHien.MdiParent = this;
                objFrmDinhMucThucHien.Show();
                objFrmDinhMucThucHien.Activate();
                this.Cursor = Cursors.Default;
                objFrmStatus.Close();
            }
            else
            {
                // With zero rows, the message is "Bạn chưa " followed by the Quidoimau_Lower
                // resource text, and no form is created.
                MsgBoxAdv.Warning("Bạn chưa " + LORDELIX.Laboratory.Resources.Info.Quidoimau_Lower);
            }
        }

        /// <summary>
        /// Unlike bcDanhMuc_Click and bcXuatDieuVe_Click, this opener does not check makho before
        /// showing FrmNhapKho.
        /// </summary>
        private void bcNhapKho_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            //Hiển thị form nhập kho 
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmNhapKho == null || objFrmNhapKho.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmNhapKho = new Statistics.Forms.Laboratory.Warehouse.FrmNhapKho(Utilities.Classes.ClsDangNhap.Manv, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsCauHinhMay.Madv, Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmNhapKho.MdiParent = this;
            objFrmNhapKho.Show();
            objFrmNhapKho.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcXuatDieuVe_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // This is the same makho guard as in bcDanhMuc_Click. It returns before the cursor or
            // status form is touched.
            if (makho.Equals(""))
            {
                MsgBoxAdv.Warning("Khoa hiện tại chưa cấu hình kho cấp phát!" + "\nVui lòng liên hệ quản trị để cập nhật.");
                return;
            }

            //Hiển thị form xuat kho - Lĩnh kho
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmXuatDieuVe == null || objFrmXuatDieuVe.IsDisposed)
            {
                objFrmStatus.ShowForm();
                // The constructor captures NgayLV, ThangKT and NamKT once. A reused window keeps
                // those values from its first creation.
                objFrmXuatDieuVe = new Statistics.Forms.Laboratory.Warehouse.FrmXuatDieuVe(Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsCauHinhMay.Madv, Utilities.Classes.ClsCauHinhMay.Maphong, Utilities.Classes.ClsDangNhap.Manv, Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsCauHinhMay.Tenmay, Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmXuatDieuVe.MdiParent = this;
            objFrmXuatDieuVe.Show();
            objFrmXuatDieuVe.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcTonKho_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // A plain opener. The admin-group flag QuyenUserInAdminGroup is passed at construction
            // only, so it reflects the login state at first open.
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmTonKho == null || objFrmTonKho.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmTonKho = new Statistics.Forms.Laboratory.Warehouse.FrmTonKho(Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsDangNhap.Hoten, Utilities.Classes.ClsDangNhap.QuyenUserInAdminGroup, Utilities.Classes.ClsDangNhap.Taikhoan, Utilities.Classes.ClsCauHinhMay.Tenmay, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmTonKho.MdiParent = this;
            objFrmTonKho.Show();
            objFrmTonKho.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcNhapXuatTon_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // A plain opener for FrmNhapXuatTon, following the shared pattern with no precondition
            // checks.
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmNhapXuatTon == null || objFrmNhapXuatTon.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmNhapXuatTon = new Statistics.Forms.Laboratory.Warehouse.FrmNhapXuatTon(Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsDangNhap.Hoten, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmNhapXuatTon.MdiParent = this;
            objFrmNhapXuatTon.Show();
            objFrmNhapXuatTon.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }

        private void bcTheKho_Click(object sender, Janus.Windows.Ribbon.CommandEventArgs e)
        {
            // A plain opener for FrmTheKho. objFrmStatus is replaced on each click after the
            // previous instance was closed at the end of the last handler.
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            if (objFrmTheKho == null || objFrmTheKho.IsDisposed)
            {
                objFrmStatus.ShowForm();
                objFrmTheKho = new Statistics.Forms.Laboratory.Warehouse.FrmTheKho(Utilities.Classes.ClsDangNhap.ThangKT, Utilities.Classes.ClsDangNhap.NamKT, Utilities.Classes.ClsDangNhap.NgayLV, Utilities.Classes.ClsSystemInfo.TenSYT, Utilities.Classes.ClsSystemInfo.TenBV, Utilities.Classes.ClsCauHinhMay.Tendv, Utilities.Classes.ClsSystemInfo.BLicense);
            }
            objFrmTheKho.MdiParent = this;
            objFrmTheKho.Show();
            objFrmTheKho.Activate();
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
        }
    }
}
