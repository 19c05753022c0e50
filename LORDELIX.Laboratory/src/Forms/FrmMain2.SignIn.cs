/*
 * Runs the laboratory sign-in and, when it succeeds, sets up this workstation's session. It
 * creates the tables and columns that CreateTable and the column calls build, and loads the
 * settings table into static ClsDangNhap properties, seeding any missing row with a default. It
 * then reads the signed-in staff record, resolves the doctor on duty, and sets ribbon commands by
 * role, admin rights, working date and workstation type. The settings must load before the ribbon
 * section, because xn.sudungmauchuan and xn.layketqua decide which groups show and whether a
 * socket with OnConnect as its callback is opened. State is shared through static ClsDangNhap,
 * ClsCauHinhMay and ClsBacSiTruc members and the form's objClsCommon, objNhanVien, objLichTruc and
 * objCauHinhMay2 helpers. When the dialog reports no login, the method closes the FrmHome2 child,
 * clears the workstation's cobas flag, closes any client socket and disposes the main window.
 */
using DataHelper.Books;
using DataHelper.Configuration;
using LORDELIX.BLLCLS;
using LORDELIX.PublicCLS;
using Janus.Windows.Common;
using LibraryApp;
using MessageBoxAdv;
using Role;
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Utilities.Classes;

namespace LORDELIX.Laboratory.Forms
{
    public partial class FrmMain2 : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Every result lands in static class members, form
        /// fields and the enabled or visible state of ribbon controls, so callers see its effect
        /// only through them.
        /// </summary>
        private void dangNhap()
        {
            // The dialog gets the Office2007 visual style and the Laboratory module value.
            // Everything it collects is read from its properties after it closes: Login, both
            // admin flags, the working date, the month texts and the account name.
            var frm = new FrmDangNhap(VisualStyle.Office2007, FrmCauHinhMay.HopitalModule.Laboratory);
            // ShowDialog blocks until the dialog closes and makes this form its owner. A form
            // shown this way is hidden rather than disposed when it closes, so its properties can
            // still be read below.
            frm.ShowDialog(this);
            // Focus is brought back to the main window after the modal sign-in dialog closes.
            Activate();
            // Login picks one of two paths: the long session set-up below, or the else branch at
            // the end, which shuts this window down.
            if (frm.Login)
            {
                // Both admin flags are stored in static members for use elsewhere. The ribbon
                // checks further down read frm.qAdmin and frm.UserInAdminGroup directly rather
                // than these copies.
                ClsDangNhap.QuyenAdmin = frm.qAdmin;
                ClsDangNhap.QuyenUserInAdminGroup = frm.UserInAdminGroup;
                // ClsDangNhap.MaBVBH is not assigned anywhere in this method, so it must already
                // hold its value when sign-in runs. Several objects below are built from it.
                var objChanDoan = new ChanDoanGiaiPhau(ClsDangNhap.MaBVBH);

                try
                {
                    // Failure to reset this workstation's flag is ignored so that sign-in can
                    // still proceed.
                    objChanDoan.ReSetDaTH(ClsCauHinhMay.Tenmay);
                }
                catch
                { }

                #region -- TẠO 3 BẢNG/CỘT: PSSOIDCOBAS/PSCOBAS/CAUHINHLOAIXN --

                // Schema setup runs on every sign-in. Each step has its own try, so one failure
                // shows an error and the following steps still run.
                var pscobasIdAdapter = new SoCobasAdapter(ClsDangNhap.MaBVBH);
                // From here on, each step sits in its own try, so the steps are linked only by
                // their order. A column step still runs when the table step before it failed, and
                // it then reports its own error.
                try
                {
                    // The false argument is passed on to CreateTable unchanged.
                    pscobasIdAdapter.CreateTable(false);
                }
                catch (Exception ex)
                {
                    // MsgBoxAdv.Error shows the message together with the exception and returns.
                    // The method then continues with the next step instead of stopping sign-in.
                    MsgBoxAdv.Error("Lỗi tạo table pssoidcobas.", ex);
                }
                // PsCobas is built without MaBVBH, unlike SoCobasAdapter above and CauHinhXN
                // below. This one instance serves the pscobas table step and both column steps
                // that follow it.
                var objPsCobas = new PsCobas();
                try
                {
                    // The table is created before its columns are added. On a fresh database this
                    // gives the pscobas table first and the soluong column after it.
                    objPsCobas.CreateTable();
                }
                catch (Exception ex)
                {
                    // A failure here is shown, but the two column steps on the same object still
                    // run.
                    MsgBoxAdv.Error("Lỗi tạo table pscobas.", ex);
                }
                try
                {
                    // Its error message names the idcobas column of table chidinhcls. A failure
                    // here therefore points at that table, not at pscobas.
                    objPsCobas.CreateColumnIdCobas();
                }
                catch (Exception ex)
                {
                    MsgBoxAdv.Error("Lỗi tạo cột idcobas table chidinhcls.", ex);
                }
                try
                {
                    // Adds the soluong column, which the message below places in pscobas. This is
                    // the last of the three calls on objPsCobas.
                    objPsCobas.CreateColumnSoLuong();
                }
                catch (Exception ex)
                {
                    MsgBoxAdv.Error("Lỗi tạo cột soluong table pscobas.", ex);
                }
                // CauHinhLoaiXNAdapter is built with no MaBVBH argument, unlike the adapter for
                // pssoidcobas above.
                var tbLoaiXn = new CauHinhLoaiXNAdapter();
                try
                {
                    // Passes false, the same argument given to SoCobasAdapter.CreateTable above.
                    tbLoaiXn.CreateTable(false);
                }
                catch (Exception ex)
                {
                    // A failure is shown naming table cauhinhloaixn. The microbiology step below
                    // still runs.
                    MsgBoxAdv.Error("Lỗi tạo table cauhinhloaixn.", ex);
                }
                // This object is built from MaBVBH. It is used only for the one CreateTableViSinh
                // call that follows.
                var objCauHinhXn = new CauHinhXN(ClsDangNhap.MaBVBH);
                try
                {
                    // Errors from creating the microbiology table are ignored without any message.
                    objCauHinhXn.CreateTableViSinh();
                }
                catch
                { }
                try
                {
                    // This clears the analyser-server use for this workstation at start-up; the
                    // same call is made again when sign-in fails.
                    objCauHinhMay2.SetNotUseCobas(ClsCauHinhMay.Tenmay, ClsCauHinhMay.Tenmayw);
                }
                catch (Exception ex)
                {
                    // A failure is shown naming column [com]. The settings load that follows still
                    // runs.
                    MsgBoxAdv.Error("Lỗi thiết đặt giá trị cho cột [com].", ex);
                }

                #endregion -- TẠO 3 BẢNG/CỘT: PSSOIDCOBAS/PSCOBAS/CAUHINHLOAIXN --

                #region -- Get tham số --

                // GetData replaces this empty table right away. tb is used only inside this try,
                // so a failed load leaves nothing that later code reads.
                var tb = new DataTable();
                try
                {
                    #region >> Get bảng tham số

                    // The full name is required because, with using System in effect, a bare
                    // System would refer to the namespace rather than this class. The same objSys
                    // instance handles every read, insert, rename, delete and description update
                    // below.
                    var objSys = new LORDELIX.BLLCLS.System();
                    // GetData loads the whole settings table once. Every GetSystem(tb, ...) call
                    // below reads this in-memory copy, not the database.
                    tb = objSys.GetData();
                    // The table is keyed on (tents, module), so lookups go by setting name and
                    // module number. Module 0 holds shared settings and module 6 holds lab
                    // settings.
                    objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });

                    #endregion >> Get bảng tham số

                    #region >> Thu 1 lần

                    // Each setting below follows one pattern: read it from the cached table, and
                    // if GetSystem returns "---" the row is treated as missing. The row is then
                    // added with its default, the table is reloaded and re-keyed, and the value is
                    // read again. A failed insert is only logged, so the property can stay "---".
                    ClsDangNhap.DanThu1LAN = objClsCommon.GetSystem(tb, "thu1lan", 0);
                    // Thanks to Trim, a stored "---" padded with spaces also counts as missing.
                    // Any other text counts as a set value, including an empty string.
                    if (ClsDangNhap.DanThu1LAN.Trim().Equals("---"))
                    {
                        try
                        {
                            // The arguments are the key, the description, the default value, a
                            // flag string and the module as a string. Here the default is "1" and
                            // the module is "0", which matches the 0 passed to GetSystem, so the
                            // read below finds the new row.
                            objSys.Add("thu1lan", "Bệnh nhân đóng tiền viện phí mới thực hiện được CLS. Giá trị: 0: Không bắt buộc đóng tiền, 1: Bắt buộc đóng tiền.", "1", "0", "0");
                            // The table must be reloaded after Add; otherwise the cached copy
                            // would still lack the new row and the read would return "---" again.
                            tb = new DataTable();
                            // The key set earlier belonged to the old table object, so the newly
                            // loaded table is keyed again on the next line before the lookup.
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.DanThu1LAN = objClsCommon.GetSystem(tb, "thu1lan", 0);
                        }
                        catch (Exception ex)
                        {
                            // ErrorInsert receives an empty first argument and the exception.
                            // Nothing is shown to the user, and loading continues with the next
                            // setting.
                            objClsCommon.ErrorInsert("", ex);
                        }
                    }

                    #endregion >> Thu 1 lần

                    #region >> BHYT Thu chênh lệch

                    // bhytthuchenhlech is a module-0 setting. Its seeded text lists the values 1,
                    // 0 and 2, with 1 as the default.
                    ClsDangNhap.BHYTThuChenhLech = objClsCommon.GetSystem(tb, "bhytthuchenhlech", 0);
                    if (ClsDangNhap.BHYTThuChenhLech.Trim().Equals("---"))
                    {
                        try
                        {
                            // Seeded with default "1", flag "1" and module "0".
                            objSys.Add("bhytthuchenhlech", "Bệnh nhân BHYT có thu chênh lệch/BHYT không thanh khi thực hiện CLS. Giá trị: 1 (mặc định): Bắt đóng tiền trước khi thực hiện; 0: Không bắt buộc đóng tiền; 2: Không bắt buộc (có cảnh báo tùy chọn).", "1", "1", "0");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.BHYTThuChenhLech = objClsCommon.GetSystem(tb, "bhytthuchenhlech", 0);
                        }
                        catch (Exception ex)
                        {
                            objClsCommon.ErrorInsert("", ex);
                        }
                    }

                    #endregion >> BHYT Thu chênh lệch

                    #region >> Tự đến

                    // tuden is also read from module 0. Its default is a text value rather than a
                    // number, and the seeded row stores that text as is.
                    ClsDangNhap.TuDen = objClsCommon.GetSystem(tb, "tuden", 0);
                    if (ClsDangNhap.TuDen.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("tuden", "Tiêu đề \"TỰ ĐẾN\" trong các phiếu kết quả CLS trường hợp các bệnh nhân có làm CLS được chỉ định tự do. Mặc định là từ \"TỰ ĐẾN\"", "TỰ ĐẾN", "0", "0");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.TuDen = objClsCommon.GetSystem(tb, "tuden", 0);
                        }
                        catch (Exception ex)
                        {
                            objClsCommon.ErrorInsert("", ex);
                        }
                    }

                    #endregion >> Tự đến

                    #region >> xnBacSiXN: Sử dụng tên Trưởng khoa/Người thực hiện xét nghiệm để ký trên phiếu kết quả.

                    // From here, most keys carry an "xn." prefix and are read from module 6. Each
                    // matching Add passes "6" as its last argument, so the row it seeds is found
                    // by the read that follows.
                    ClsDangNhap.xnBacSiXN = objClsCommon.GetSystem(tb, "xn.bacsixn", 6);
                    if (ClsDangNhap.xnBacSiXN.Trim().Equals("---"))
                    {
                        try
                        {
                            // Default "0". The UpdateDienGiai call for xn.bacsixn near the end of
                            // the try rewrites this description.
                            objSys.Add("xn.bacsixn", "Sử dụng tên trưởng khoa/người thực hiện xét nghiệm để ký trên phiếu kết quả. 0: Tên trưởng khoa, 1: Tên người thực hiện xét nghiệm", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnBacSiXN = objClsCommon.GetSystem(tb, "xn.bacsixn", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnBacSiXN: Sử dụng tên Trưởng khoa/Người thực hiện xét nghiệm để ký trên phiếu kết quả.

                    #region >> xnFolderImage: Thư mục lưu trữ ảnh sinh thiết.

                    // The default is an empty string, so once this row is seeded the property
                    // holds "" rather than "---".
                    ClsDangNhap.xnFolderImage = objClsCommon.GetSystem(tb, "xn.folderimage", 6);
                    if (ClsDangNhap.xnFolderImage.Trim().Equals("---"))
                    {
                        try
                        {
                            // Seeded with an empty default and flag "0"; the read that follows
                            // returns that empty value.
                            objSys.Add("xn.folderimage", "Thư mục lưu trữ ảnh sinh thiết.", "", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnFolderImage = objClsCommon.GetSystem(tb, "xn.folderimage", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnFolderImage: Thư mục lưu trữ ảnh sinh thiết.

                    #region >> xnHienThiST: Hiển thị bệnh nhân thực hiện giải phẫu sinh thiết.

                    // Default "0". The description written near the end adds a value 2 that this
                    // seeded text does not list.
                    ClsDangNhap.xnHienThiST = objClsCommon.GetSystem(tb, "xn.hienthist", 6);
                    if (ClsDangNhap.xnHienThiST.Trim().Equals("---"))
                    {
                        try
                        {
                            // Seeded with default "0", flag "1" and module "6".
                            objSys.Add("xn.hienthist", "Hiển thị bệnh nhân thực hiện giải phẫu sinh thiết. Giá trị ==> 0: Chỉ những bệnh nhân đã có phiếu chỉ định (mặc định); 1: Hiển thị tất cả các bệnh nhân (bao gồm những bệnh nhân chưa có phiếu chỉ định).", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnHienThiST = objClsCommon.GetSystem(tb, "xn.hienthist", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnHienThiST: Hiển thị bệnh nhân thực hiện giải phẫu sinh thiết.

                    #region >> xnNgayGioIn: Hiển thị ngày giờ in trên các phiếu của module Laboratory.

                    // Default "1", so the print date and time are shown unless the row says
                    // otherwise.
                    ClsDangNhap.xnNgayGioIn = objClsCommon.GetSystem(tb, "xn.ngaygioin", 6);
                    if (ClsDangNhap.xnNgayGioIn.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.ngaygioin", "Hiển thị ngày giờ in trên các phiếu của module Laboratory. Giá trị ==> 0: Không hiển thị; 1: Hiển thị (mặc định).", "1", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnNgayGioIn = objClsCommon.GetSystem(tb, "xn.ngaygioin", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnNgayGioIn: Hiển thị ngày giờ in trên các phiếu của module Laboratory.

                    #region >> xnSoXN14: Sổ xét nghiệm (sổ 14/BV). Giá trị: 0 ==> Không hiển thị các kết quả RỖNG. 1 ==> Hiển thị các kết quả RỖNG

                    // Default "1". Like the others, the value stays a string and is not checked
                    // against the listed values 0 and 1.
                    ClsDangNhap.xnSoXN14 = objClsCommon.GetSystem(tb, "xn.soxn14", 6);
                    if (ClsDangNhap.xnSoXN14.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.soxn14", "Sổ xét nghiệm (sổ 14/BV). Giá trị: 0 ==> Không hiển thị các kết quả RỖNG. 1 ==> Hiển thị các kết quả RỖNG", "1", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnSoXN14 = objClsCommon.GetSystem(tb, "xn.soxn14", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnSoXN14: Sổ xét nghiệm (sổ 14/BV). Giá trị: 0 ==> Không hiển thị các kết quả RỖNG. 1 ==> Hiển thị các kết quả RỖNG

                    #region >> xnSoID: Giá trị cột soid trong danh sách bệnh nhân xét nghiệm. Giá trị: 0: Ngoại trú (makb), nội trú (soba), 1: makb

                    // Default "0". The rewritten description at the end keeps the same two values.
                    ClsDangNhap.xnSoID = objClsCommon.GetSystem(tb, "xn.soid", 6);
                    if (ClsDangNhap.xnSoID.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.soid", "Giá trị cột soid trong danh sách bệnh nhân xét nghiệm. Giá trị: 0: Ngoại trú (makb), nội trú (soba), 1: makb", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnSoID = objClsCommon.GetSystem(tb, "xn.soid", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnSoID: Giá trị cột soid trong danh sách bệnh nhân xét nghiệm. Giá trị: 0: Ngoại trú (makb), nội trú (soba), 1: makb

                    #region >> xnBangKe: In chi tiết xét nghiệm con trên bảng kê xét nghiệm

                    // Default "0", under which only the parent test is printed according to its
                    // description.
                    ClsDangNhap.xnBangKe = objClsCommon.GetSystem(tb, "xn.bangke", 6);
                    if (ClsDangNhap.xnBangKe.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.bangke", "In chi tiết xét nghiệm con trên bảng kê xét nghiệm. Giá trị: 0: Chỉ in XN cha; 1: In chi tiết XN cha và XN con", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnBangKe = objClsCommon.GetSystem(tb, "xn.bangke", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnBangKe: In chi tiết xét nghiệm con trên bảng kê xét nghiệm

                    #region >> xnHomTruoc: Lấy danh sách bệnh nhân ngày trước. Giá trị: 3 (mặc định lấy 3 ngày)

                    // The value stays a string. Nothing here parses it or checks the 0 to 30 range
                    // given in its description, so a stored "45" is loaded unchanged.
                    ClsDangNhap.xnHomTruoc = objClsCommon.GetSystem(tb, "xn.homtruoc", 6);
                    if (ClsDangNhap.xnHomTruoc.Trim().Equals("---"))
                    {
                        try
                        {
                            // Seeded with default "3", the count of days its description gives as
                            // the default.
                            objSys.Add("xn.homtruoc", "Lấy danh sách bệnh nhân ngày trước. Giá trị: 3 (mặc định lấy 3 ngày). Lưu ý: giá trị phải >= 0 và <= 30 ", "3", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnHomTruoc = objClsCommon.GetSystem(tb, "xn.homtruoc", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnHomTruoc: Lấy danh sách bệnh nhân ngày trước. Giá trị: 3 (mặc định lấy 3 ngày)

                    #region >> xnDanhSachChiDinhMau: Hiển thị danh sách chỉ định máu. Giá trị: 0: Không hiển thị (mặc định), 1: Hiển thị

                    // The non-biopsy branch below reads this value again straight from the
                    // database and overwrites what is loaded here.
                    ClsDangNhap.xnDanhSachChiDinhMau = objClsCommon.GetSystem(tb, "xn.ds_chidinh_mau", 6);
                    if (ClsDangNhap.xnDanhSachChiDinhMau.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.ds_chidinh_mau", "Hiển thị danh sách chỉ định máu. Giá trị: 0: Không hiển thị (mặc định), 1: Hiển thị", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnDanhSachChiDinhMau = objClsCommon.GetSystem(tb, "xn.ds_chidinh_mau", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnDanhSachChiDinhMau: Hiển thị danh sách chỉ định máu. Giá trị: 0: Không hiển thị (mặc định), 1: Hiển thị

                    #region >> xnLayKetQua: Liên kết lấy kết quả xét nghiệm. Giá trị:

                    #region ** Chuyển giá trị từ tham số xn.labconn (nếu có) vào tham số xn.layketquả, sau đó Xóa tham số xn.labconn

                    {
                        // Renaming xn.labconn to xn.layketqua must happen before xn.layketqua is
                        // read, so an older value carries over instead of the default being
                        // seeded. The table is reloaded only when the rename reports success.
                        var update = objSys.UpdateTenThamSo("xn.labconn", "xn.layketqua");
                        // Only a result equal to true triggers the reload. Any other result keeps
                        // the current cached table.
                        if (update == true)
                        {
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                        }
                    }

                    #endregion ** Chuyển giá trị từ tham số xn.labconn (nếu có) vào tham số xn.layketquả, sau đó Xóa tham số xn.labconn

                    // After a successful rename this finds the carried-over value. Otherwise an
                    // existing xn.layketqua row is found, or the default "0" is seeded.
                    ClsDangNhap.xnLayKetQua = objClsCommon.GetSystem(tb, "xn.layketqua", 6);
                    if (ClsDangNhap.xnLayKetQua.Trim().Equals("---"))
                    {
                        try
                        {
                            // The seeded description lists values 0 to 2. The rewrite near the end
                            // adds 3, which the ribbon section treats like 2 for showing
                            // bcCobasIT.
                            objSys.Add("xn.layketqua", "Liên kết lấy kết quả xét nghiệm. Giá trị:\n- 0: Không sử dụng;\n- 1: Lấy kết quả từ Labconn;\n- 2: Lấy kết quả từ cobasIT", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnLayKetQua = objClsCommon.GetSystem(tb, "xn.layketqua", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }
                    // The old xn.labconn row is deleted on every sign-in, whether or not a rename
                    // took place. This call sits inside the outer try, so a failure here skips
                    // every setting below.
                    objSys.Delete("xn.labconn");

                    #endregion >> xnLayKetQua: Liên kết lấy kết quả xét nghiệm. Giá trị:

                    #region >> xnKhongTonKho: Thực hiện xét nghiệm khi chưa có tồn kho hóa chất

                    // Default "0". The value is only loaded here; nothing else in this method
                    // reads it.
                    ClsDangNhap.xnKhongTonKho = objClsCommon.GetSystem(tb, "xn.khongtonkho", 6);
                    if (ClsDangNhap.xnKhongTonKho.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.khongtonkho", "Thực hiện xét nghiệm khi chưa có tồn kho hóa chất. Giá trị: 0: Không cho phép; 1: Cho phép.", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnKhongTonKho = objClsCommon.GetSystem(tb, "xn.khongtonkho", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnKhongTonKho: Thực hiện xét nghiệm khi chưa có tồn kho hóa chất

                    #region >> xnIP_Port_cobas: IP và Port máy chủ cobasIT.

                    // Default is empty. The value is parsed only in the socket block near the end,
                    // and only when xn.layketqua is exactly "2".
                    ClsDangNhap.xnIP_Port_cobas = objClsCommon.GetSystem(tb, "xn.ip_port_cobas", 6);
                    if (ClsDangNhap.xnIP_Port_cobas.Trim().Equals("---"))
                    {
                        try
                        {
                            // Seeded with an empty default and flag "0". An empty value later
                            // skips the connection without any warning.
                            objSys.Add("xn.ip_port_cobas", "IP và Port máy chủ cobasIT. Tham số này chỉ sử dụng khi giá trị tham số xn.layketqua = 2.\nLưu ý: phải có dấu \":\" phân cách giữa IP và port.", "", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnIP_Port_cobas = objClsCommon.GetSystem(tb, "xn.ip_port_cobas", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnIP_Port_cobas: IP và Port máy chủ cobasIT.

                    #region >> xnFolder_cobas_IN: Đường dẫn chứa các tập tin kết xuất từ MIRORIA.Hospital cho cobasIT.

                    // Empty default. This method loads the input folder path but does not use it.
                    ClsDangNhap.xnFolder_cobas_IN = objClsCommon.GetSystem(tb, "xn.folder_cobas_in", 6);
                    if (ClsDangNhap.xnFolder_cobas_IN.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.folder_cobas_in", "Đường dẫn chứa các tập tin kết xuất từ MIRORIA.Hospital cho cobasIT. Lưu ý: Tham số này chỉ sử dụng khi giá trị tham số xn.layketqua = 3.", "", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnFolder_cobas_IN = objClsCommon.GetSystem(tb, "xn.folder_cobas_in", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnFolder_cobas_IN: Đường dẫn chứa các tập tin kết xuất từ MIRORIA.Hospital cho cobasIT.

                    #region >> xnFolder_cobas_OUT: Đường dẫn chứa các tập tin kết xuất từ cobasIT cho MIRORIA.Hospital.

                    // Empty default. Like the input folder above, it is loaded and not used in
                    // this method.
                    ClsDangNhap.xnFolder_cobas_OUT = objClsCommon.GetSystem(tb, "xn.folder_cobas_out", 6);
                    if (ClsDangNhap.xnFolder_cobas_OUT.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.folder_cobas_out", "Đường dẫn chứa các tập tin kết xuất từ cobasIT cho MIRORIA.Hospital. Lưu ý: Tham số này chỉ sử dụng khi giá trị tham số xn.layketqua = 3.", "", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnFolder_cobas_OUT = objClsCommon.GetSystem(tb, "xn.folder_cobas_out", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnFolder_cobas_OUT: Đường dẫn chứa các tập tin kết xuất từ cobasIT cho MIRORIA.Hospital.

                    #region >> xnCobas_Second: Số giây hệ thống nhận kết quả tự động từ cobas (nhận kết quả từ tham số xn.folder_cobas_out)

                    // Default "0". The value stays a string here; nothing in this method parses it
                    // or acts on it.
                    ClsDangNhap.xnCobas_Second = objClsCommon.GetSystem(tb, "xn.cobas_second", 6);
                    if (ClsDangNhap.xnCobas_Second.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.cobas_second", "Số giây hệ thống nhận kết quả tự động từ cobas (nhận kết quả từ tham số xn.folder_cobas_out). Lưu ý: giá trị bằng 0 hoặc rỗng coi như không sử dụng.", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnCobas_Second = objClsCommon.GetSystem(tb, "xn.cobas_second", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnCobas_Second: Số giây hệ thống nhận kết quả tự động từ cobas (nhận kết quả từ tham số xn.folder_cobas_out)

                    #region >> xnHienThiKQ: Cho phép hiển thị kết quả sau khi lưu

                    // Default "1", so results are shown after saving unless the row says
                    // otherwise.
                    ClsDangNhap.xnHienThiKQ = objClsCommon.GetSystem(tb, "xn.hienthikq", 6);
                    if (ClsDangNhap.xnHienThiKQ.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.hienthikq", "Cho phép hiển thị kết quả sau khi lưu. Giá trị: 1(mặc định): Hiển thị, 0: Không hiển thị", "1", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnHienThiKQ = objClsCommon.GetSystem(tb, "xn.hienthikq", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnHienThiKQ: Cho phép hiển thị kết quả sau khi lưu

                    #region >> xnBHYT_SoXN: Cho phép hiển thị các xét nghiệm BHYT không thanh lên sổ xét nghiệm

                    // Default "1". The stored key is xn.soxn_bhyt, while the property is named
                    // xnBHYT_SoXN.
                    ClsDangNhap.xnBHYT_SoXN = objClsCommon.GetSystem(tb, "xn.soxn_bhyt", 6);
                    if (ClsDangNhap.xnBHYT_SoXN.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.soxn_bhyt", "Cho phép hiển thị các xét nghiệm BHYT không thanh lên sổ xét nghiệm (khi chọn xem theo đối tượng BHYT hoặc trẻ em). Giá trị: 1: Hiển thị, 0: Không hiển thị.", "1", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnBHYT_SoXN = objClsCommon.GetSystem(tb, "xn.soxn_bhyt", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnBHYT_SoXN: Cho phép hiển thị các xét nghiệm BHYT không thanh lên sổ xét nghiệm

                    #region >> xnInLayMauBHYT: Cho phép in bảng kê xét nghiệm đối tượng có BHYT khi click lấy mẫu

                    // Default "0", so the BHYT statement is not printed at sample collection
                    // unless the row says otherwise.
                    ClsDangNhap.xnInLayMauBHYT = objClsCommon.GetSystem(tb, "xn.inlaymaubhyt", 6);
                    if (ClsDangNhap.xnInLayMauBHYT.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.inlaymaubhyt", "Cho phép in bảng kê xét nghiệm đối tượng có BHYT khi click lấy mẫu. Giá trị: 0: Không in (mặc định), 1: In", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnInLayMauBHYT = objClsCommon.GetSystem(tb, "xn.inlaymaubhyt", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnInLayMauBHYT: Cho phép in bảng kê xét nghiệm đối tượng có BHYT khi click lấy mẫu

                    #region >> xnInPhieuXN: Cho phép in phiếu thứ tự xét nghiệm

                    // Default "0". The seeded description already lists its values with line
                    // breaks.
                    ClsDangNhap.xnInPhieuXN = objClsCommon.GetSystem(tb, "xn.inphieuxn", 6);
                    if (ClsDangNhap.xnInPhieuXN.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.inphieuxn", "Cho phép in phiếu thứ tự xét nghiệm khi click lấy mẫu. Giá trị:\n- 0: Không in;\n- 1: In", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnInPhieuXN = objClsCommon.GetSystem(tb, "xn.inphieuxn", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnInPhieuXN: Cho phép in phiếu thứ tự xét nghiệm

                    #region >> xnInLayMauKhongBHYT: Cho phép in bảng kê xét nghiệm đối tượng không có BHYT khi click lấy mẫu

                    // Default "0". This is the non-BHYT counterpart of xn.inlaymaubhyt above.
                    ClsDangNhap.xnInLayMauKhongBHYT = objClsCommon.GetSystem(tb, "xn.inlaymaukhongbhyt", 6);
                    if (ClsDangNhap.xnInLayMauKhongBHYT.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.inlaymaukhongbhyt", "Cho phép in bảng kê xét nghiệm đối tượng không có BHYT khi click lấy mẫu. Giá trị: 0: Không in (mặc định), 1: In", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnInLayMauKhongBHYT = objClsCommon.GetSystem(tb, "xn.inlaymaukhongbhyt", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnInLayMauKhongBHYT: Cho phép in bảng kê xét nghiệm đối tượng không có BHYT khi click lấy mẫu

                    #region >> BHYTThu1LAN: Cho phép thu tiền viện phí bệnh nhân BHYT trước khi thực hiện xét nghiệm

                    // A module-0 setting placed among module-6 ones. Its Add passes "0" as the
                    // module so that the read finds the seeded row. The default is "0".
                    ClsDangNhap.BHYTThu1LAN = objClsCommon.GetSystem(tb, "bhytthu1lan", 0);
                    if (ClsDangNhap.BHYTThu1LAN.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("bhytthu1lan", "Bệnh nhân BHYT có phát sinh % cùng chi trả phải đóng tiền viện phí. Giá trị: 0: Không bắt buộc đóng tiền (có cảnh báo), 1: Bắt buộc đóng tiền.", "0", "1", "0");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.BHYTThu1LAN = objClsCommon.GetSystem(tb, "bhytthu1lan", 0);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> BHYTThu1LAN: Cho phép thu tiền viện phí bệnh nhân BHYT trước khi thực hiện xét nghiệm

                    #region >> xnTieuDeTruongKhoaXN: Tiêu đề trưởng khoa xét nghiệm trên phiếu kết quả được thay đổi thủ công.

                    // Text default. The final UpdateDienGiai for this key rewrites only the
                    // description, not the stored title.
                    ClsDangNhap.xnTieuDeTruongKhoaXN = objClsCommon.GetSystem(tb, "xn.tieudetruongkhoa", 6);
                    if (ClsDangNhap.xnTieuDeTruongKhoaXN.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.tieudetruongkhoa", "Tiêu đề trưởng khoa xét nghiệm trên phiếu kết quả. Sử dụng cho HH, SH, KH. Mặc định: TRƯỞNG KHOA XÉT NGHIỆM", "TRƯỞNG KHOA XÉT NGHIỆM", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnTieuDeTruongKhoaXN = objClsCommon.GetSystem(tb, "xn.tieudetruongkhoa", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnTieuDeTruongKhoaXN: Tiêu đề trưởng khoa xét nghiệm trên phiếu kết quả được thay đổi thủ công.

                    #region >> xnTieuDeBacSiXN: Tiêu đề bác sĩ xét nghiệm trên phiếu kết quả được thay đổi thủ công.

                    // Text default. Unlike xn.tieudetruongkhoa, this key's description is not
                    // rewritten at the end.
                    ClsDangNhap.xnTieuDeBacSiXN = objClsCommon.GetSystem(tb, "xn.tieudebacsixn", 6);
                    if (ClsDangNhap.xnTieuDeBacSiXN.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.tieudebacsixn", "Tiêu đề bác sĩ xét nghiệm trên phiếu kết quả. Sử dụng cho NT. Mặc định: BÁC SĨ CHUYÊN KHOA", "BÁC SĨ CHUYÊN KHOA", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnTieuDeBacSiXN = objClsCommon.GetSystem(tb, "xn.tieudebacsixn", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnTieuDeBacSiXN: Tiêu đề bác sĩ xét nghiệm trên phiếu kết quả được thay đổi thủ công.

                    #region >> xnChuKy: BV sử dụng chữ ký điện tử cho phiếu xét nghiệm (1: sử dụng, 0: không)

                    // Default "0". The rewritten description adds a value 2.
                    ClsDangNhap.xnChuKy = objClsCommon.GetSystem(tb, "xn.chuky", 6);
                    if (ClsDangNhap.xnChuKy.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.chuky", "BV sử dụng chữ ký điện tử cho phiếu xét nghiệm (1: sử dụng, 0: không)", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnChuKy = objClsCommon.GetSystem(tb, "xn.chuky", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnChuKy: BV sử dụng chữ ký điện tử cho phiếu xét nghiệm (1: sử dụng, 0: không)

                    #region >> xnTruongKhoa: Tên trưởng khoa xét nghiệm

                    // Empty default, seeded with flag "0" like the other free-text settings.
                    ClsDangNhap.xnTruongKhoa = objClsCommon.GetSystem(tb, "xn.truongkhoa", 6);
                    if (ClsDangNhap.xnTruongKhoa.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.truongkhoa", "Tên trưởng khoa xét nghiệm", "", "0", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnTruongKhoa = objClsCommon.GetSystem(tb, "xn.truongkhoa", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnTruongKhoa: Tên trưởng khoa xét nghiệm

                    #region >> xnSuDungMauChuan: Sử dụng phiếu kết quả mẫu chuẩn khi IN. Giá trị: 0: Không sử dụng; 1: Sử dụng mẫu chuẩn (kể cả trị số bình thường); 2: Mẫu đặt in kéo lụa (đã có header và footer)); 3: Tất cả các kết quả trên 1 phiếu (A4 - in ngang); 4: Sử dụng mẫu chuẩn (trị số bình thường tự lập)

                    // The loaded value later decides whether the six per-section setup commands
                    // are shown. Only "1", "4" and "7" show them.
                    ClsDangNhap.xnSuDungMauChuan = objClsCommon.GetSystem(tb, "xn.sudungmauchuan", 6);
                    if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("---"))
                    {
                        try
                        {
                            // The seeded text lists values 0 to 4. The UpdateDienGiai just below
                            // replaces it at once.
                            objSys.Add("xn.sudungmauchuan", "Sử dụng mẫu chuẩn của Bộ Y tế (0 : Không sử dụng; 1 : Sử dụng mẫu chuẩn (kể cả trị số bình thường); 2: Mẫu đặt in kéo lụa (đã có header và footer)); 3: Tất cả các kết quả trên 1 phiếu (A4 - in ngang); 4: Sử dụng mẫu chuẩn (trị số bình thường tự lập)", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnSuDungMauChuan = objClsCommon.GetSystem(tb, "xn.sudungmauchuan", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnSuDungMauChuan: Sử dụng phiếu kết quả mẫu chuẩn khi IN. Giá trị: 0: Không sử dụng; 1: Sử dụng mẫu chuẩn (kể cả trị số bình thường); 2: Mẫu đặt in kéo lụa (đã có header và footer)); 3: Tất cả các kết quả trên 1 phiếu (A4 - in ngang); 4: Sử dụng mẫu chuẩn (trị số bình thường tự lập)

                    #region >> xnKetQuaDVT: Thể hiện đơn vị tính phía sau kết quả. Giá trị: 0: Không thể hiện; 1: Thể hiện

                    ClsDangNhap.xnKetQuaDVT = objClsCommon.GetSystem(tb, "xn.ketqua_dvt", 6);
                    if (ClsDangNhap.xnKetQuaDVT.Trim().Equals("---"))
                    {
                        try
                        {
                            // Default "0". The description is rewritten at the end with the same
                            // two values.
                            objSys.Add("xn.ketqua_dvt", "Thể hiện đơn vị tính phía sau kết quả. 0 : Không thể hiện; 1: Thể hiện", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnKetQuaDVT = objClsCommon.GetSystem(tb, "xn.ketqua_dvt", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnKetQuaDVT: Thể hiện đơn vị tính phía sau kết quả. Giá trị: 0: Không thể hiện; 1: Thể hiện

                    #region >> Cập nhật lại diễn giải của tham số (nếu có thay đổi)

                    // This description update has its own empty catch, so its failure does not
                    // stop the remaining settings from loading.
                    try
                    {
                        // This runs after the seeding above, so a newly added row gets the longer
                        // text in the same sign-in. The new text lists values 0 to 7, whereas the
                        // seeded text lists 0 to 4.
                        objSys.UpdateDienGiai("xn.sudungmauchuan", "Sử dụng mẫu chuẩn của Bộ Y tế. Giá trị:\n- 0 : Mẫu không chuẩn (chỉ 1 trang A4 in đứng theo từng loại);\n- 1 : Mẫu chuẩn (kể cả trị số bình thường);\n- 2: Mẫu đặt in kéo lụa (đã có header và footer);\n- 3: Tất cả XN trên 1 phiếu (A4 - in ngang);\n- 4: Mẫu chuẩn (lấy trị số bình thường từ danh mục CLS);\n- 5: Mẫu không chuẩn (có phân trang A4 in đứng theo từng loại);\n- 6: Tất cả XN trên 1 phiếu (A4 - in ngang, phần kết quả bên phải có trị số bình thường);\n- 7: Mẫu chuẩn (lấy tên XN và trị số bình thường từ danh mục CLS).");
                    }
                    catch
                    { }

                    #endregion >> Cập nhật lại diễn giải của tham số (nếu có thay đổi)

                    #region >> xnKetQuaMau: Sử dụng phiếu kết quả chuẩn in có màu. Giá trị: 0: Sử dụng phiếu chuẩn in trắng đen; 1: Sử dụng phiếu chuẩn in có màu

                    // Default "0". The rewritten description at the end keeps the same two values.
                    ClsDangNhap.xnKetQuaMau = objClsCommon.GetSystem(tb, "xn.ketquamau", 6);
                    if (ClsDangNhap.xnKetQuaMau.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.ketquamau", "Sử dụng phiếu kết quả chuẩn in có màu. 0: Sử dụng phiếu chuẩn in trắng đen, 1: Sử dụng phiếu chuẩn in có màu", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnKetQuaMau = objClsCommon.GetSystem(tb, "xn.ketquamau", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnKetQuaMau: Sử dụng phiếu kết quả chuẩn in có màu. Giá trị: 0: Sử dụng phiếu chuẩn in trắng đen; 1: Sử dụng phiếu chuẩn in có màu

                    #region >> xnAnBSChiDinh: Ẩn tên bác sĩ chỉ định trên phiếu xét nghiệm. Giá trị: 1 (mặc định): Hiển thị, 0: Ẩn tên bác sĩ

                    // Default "1". The rewritten description also lists value 2.
                    ClsDangNhap.xnAnBSChiDinh = objClsCommon.GetSystem(tb, "xn.anbschidinh", 6);
                    if (ClsDangNhap.xnAnBSChiDinh.Trim().Equals("---"))
                    {
                        try
                        {
                            // Seeded with default "1", flag "1" and module "6".
                            objSys.Add("xn.anbschidinh", "Ẩn tên bác sĩ chỉ định trên phiếu xét nghiệm. Giá trị: 1 (mặc định): Hiển thị, 0: Ẩn tên bác sĩ", "1", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnAnBSChiDinh = objClsCommon.GetSystem(tb, "xn.anbschidinh", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    #endregion >> xnAnBSChiDinh: Ẩn tên bác sĩ chỉ định trên phiếu xét nghiệm. Giá trị: 1 (mặc định): Hiển thị , 0: Ẩn tên bác sĩ

                    #region >> xnPhieuKhac: Sử dụng phiếu kết quả khi IN, giá trị 0: A4; 1: A5; 2: ...; 3: ...; 4: A5 (in khay giấy A5), ...

                    // Default "0". The seeded description lists values 0 to 5.
                    ClsDangNhap.xnPhieuKhac = objClsCommon.GetSystem(tb, "xn.phieukhac", 6);
                    if (ClsDangNhap.xnPhieuKhac.Trim().Equals("---"))
                    {
                        try
                        {
                            objSys.Add("xn.phieukhac", "Sử dụng phiếu kết quả 27/BV (phiếu khác). 0: A4, 1: A5 (Khay giấy A4); 2: A5 tách các phiếu còn lại (HT,MD,GU,VS1,KST,SPT,KH) ra thành từng phiếu riêng (Khay giấy A4); 3: A4 tách các phiếu còn lại (HT,MD,GU,KST,SPT,KH) ra thành từng phiếu riêng; 4: A5 (Khay giấy A5); 5: A5 tách các phiếu còn lại (HT,MD,GU,VS1,KST,SPT,KH) ra thành từng phiếu riêng (Khay giấy A5).", "0", "1", "6");
                            tb = new DataTable();
                            tb = objSys.GetData();
                            objClsCommon.SetPrimaryKey(tb, new object[] { "tents", "module" });
                            ClsDangNhap.xnPhieuKhac = objClsCommon.GetSystem(tb, "xn.phieukhac", 6);
                        }
                        catch (Exception ex) { objClsCommon.ErrorInsert("", ex); }
                    }

                    // This second read makes no difference when the value already existed, since
                    // the table has not changed since the read above.
                    ClsDangNhap.xnPhieuKhac = objClsCommon.GetSystem(tb, "xn.phieukhac", 6);

                    #endregion >> xnPhieuKhac: Sử dụng phiếu kết quả khi IN, giá trị 0: A4; 1: A5; 2: ...; 3: ...; 4: A5 (in khay giấy A5), ...

                    #region Cập nhật lại diễn giải của các tham số (nếu có thay đổi)

                    // These description rewrites overwrite the texts seeded above on every
                    // sign-in, so the value lists here are the ones users see. They have no
                    // individual try blocks; one failure skips the rest and goes to ErrorGetData.
                    objSys.UpdateDienGiai("xn.layketqua", "Liên kết lấy kết quả xét nghiệm. Giá trị:\n- 0: Không sử dụng;\n- 1: Lấy kết quả từ Labconn;\n- 2: Lấy kết quả từ cobasIT (sử dụng Socket);\n- 3: Lấy kết quả từ cobasIT (sử dụng file);");
                    // Every UpdateDienGiai here changes only the description of an existing row.
                    // The values already loaded into ClsDangNhap are left untouched.
                    objSys.UpdateDienGiai("xn.phieukhac", "Sử dụng phiếu kết quả 27/BV (phiếu khác). Giá trị:\n- 0: A4;\n- 1: A5 (Khay giấy A4);\n- 2: A5 tách các phiếu còn lại (HT,MD,GU,KST,SPT,KH) ra thành từng phiếu riêng (Khay giấy A4);\n- 3: A4 tách các phiếu còn lại (HT,MD,GU,KST,SPT,KH) ra thành từng phiếu riêng;\n- 4: A5 (Khay giấy A5);\n- 5: A5 tách các phiếu còn lại (HT,MD,GU,KST,SPT,KH) ra thành từng phiếu riêng (Khay giấy A5).");
                    objSys.UpdateDienGiai("xn.homtruoc", "Lấy danh sách bệnh nhân ngày trước. Giá trị: 3 (mặc định lấy 3 ngày).\n\nLưu ý: giá trị phải >= 0 và <= 30");
                    // The new description adds value 2 for this key, which the seeded text did not
                    // list.
                    objSys.UpdateDienGiai("xn.hienthist", "Hiển thị bệnh nhân thực hiện giải phẫu sinh thiết. Giá trị:\n- 0: Chỉ những BN đã có phiếu chỉ định (mặc định);\n- 1: Hiển thị tất cả các BN (bao gồm những BN chưa có phiếu chỉ định);\n- 2: Hiển thị tất cả các BN - maloai = ST (bao gồm những BN chưa có phiếu chỉ định);.");
                    objSys.UpdateDienGiai("xn.chuky", "BV sử dụng chữ ký điện tử cho phiếu xét nghiệm. Giá trị:\n- 0: không;\n- 1: sử dụng;\n- 2: chỉ sử dụng cho bệnh nhân ngoại trú.");
                    objSys.UpdateDienGiai("xn.bacsixn", "Sử dụng tên Trưởng khoa/Người thực hiện xét nghiệm để ký trên phiếu kết quả. Giá trị:\n- 0: Tên trưởng khoa;\n- 1: Tên người thực hiện xét nghiệm;");
                    objSys.UpdateDienGiai("xn.tieudetruongkhoa", "Tiêu đề trưởng khoa xét nghiệm trên phiếu kết quả. Sử dụng cho phiếu Huyết học (HH), Sinh hóa máu (SH) và phiếu xét nghiệm khác (KH).\n\nGiá trị mặc định: TRƯỞNG KHOA XÉT NGHIỆM");
                    // giavoncls is neither read nor seeded in this method; only its description is
                    // rewritten here.
                    objSys.UpdateDienGiai("giavoncls", "Quản lý giá vốn cận lâm sàng. Giá trị:\n- 0: Không quản lý;\n- 1: Có quản lý;");
                    objSys.UpdateDienGiai("xn.ketquamau", "Kết quả phiếu xét nghiệm CHUẨN in màu. Giá trị:\n- 0: In trắng đen;\n- 1: In màu;");
                    objSys.UpdateDienGiai("xn.soid", "Thể hiện giá trị cột soid trong danh sách bệnh nhân xét nghiệm. Giá trị:\n- 0: Ngoại trú (makb), nội trú (soba);\n- 1: Chỉ thể hiện (makb);");
                    objSys.UpdateDienGiai("xn.anbschidinh", "Ẩn bác sĩ chỉ định trên phiếu xét nghiệm. Giá trị:\n- 1 (mặc định): Hiển thị;\n- 0: Chỉ ẩn tên bác sĩ;\n- 2: Ẩn tất cả (ngày tháng, tiêu đề, chữ ký, họ tên bác sĩ);");
                    objSys.UpdateDienGiai("xn.inlaymaubhyt", "Cho phép in bảng kê xét nghiệm đối tượng có BHYT khi click lấy mẫu. Giá trị:\n- 0: Không in (mặc định);\n- 1: In;");
                    objSys.UpdateDienGiai("xn.inlaymaukhongbhyt", "Cho phép in bảng kê xét nghiệm đối tượng không có BHYT khi click lấy mẫu. Giá trị:\n- 0: Không in (mặc định);\n- 1: In;");
                    objSys.UpdateDienGiai("xn.hienthikq", "Cho phép hiển thị kết quả sau khi lưu. Giá trị:\n- 1 (mặc định): Hiển thị;\n- 0: Không hiển thị;");
                    objSys.UpdateDienGiai("xn.ds_chidinh_mau", "Hiển thị danh sách chỉ định máu. Giá trị:\n- 0: Không hiển thị (mặc định);\n- 1: Hiển thị;");
                    objSys.UpdateDienGiai("xn.soxn14", "Sổ xét nghiệm (sổ 14/BV). Giá trị:\n- 0: Không hiển thị các kết quả RỖNG;\n- 1: Hiển thị các kết quả RỖNG;");
                    objSys.UpdateDienGiai("xn.ngaygioin", "Hiển thị ngày giờ in trên các phiếu của module Laboratory. Giá trị:\n- 0: Không hiển thị;\n- 1: Hiển thị (mặc định);");
                    objSys.UpdateDienGiai("xn.bangke", "In chi tiết xét nghiệm con trên bảng kê xét nghiệm. Giá trị:\n- 0: Chỉ in XN cha;\n- 1: In chi tiết XN cha và XN con;");
                    objSys.UpdateDienGiai("xn.khongtonkho", "Thực hiện xét nghiệm khi chưa có tồn kho hóa chất. Giá trị:\n- 0: Không cho phép;\n- 1: Cho phép;");
                    objSys.UpdateDienGiai("xn.soxn_bhyt", "Cho phép hiển thị các xét nghiệm BHYT không thanh lên sổ xét nghiệm (khi chọn xem theo đối tượng BHYT hoặc trẻ em). Giá trị:\n- 1: Hiển thị;\n- 0: Không hiển thị;");
                    // This is the last call in the outer try. If every step succeeds, control
                    // passes straight to the dialog values and the staff record.
                    objSys.UpdateDienGiai("xn.ketqua_dvt", "Thể hiện đơn vị tính phía sau kết quả. Giá trị:\n- 0: Không thể hiện;\n- 1: Thể hiện;");

                    #endregion Cập nhật lại diễn giải của các tham số (nếu có thay đổi)
                }
                catch (Exception ex) { objClsCommon.ErrorGetData(ex); }

                #endregion -- Get tham số --

                #region -- get thông tin đăng nhập --

                // These values come from the dialog and are stored whether or not the settings
                // load above succeeded.
                ClsDangNhap.NgayLV = frm.NgayLV;
                ClsDangNhap.ThangLV = frm.strThangNam;
                // The account name is the key for the staff lookup below. It is also compared with
                // ADMIN in the ribbon section.
                ClsDangNhap.Taikhoan = frm.strUserName;
                // ThangKT and NamKT are copied from the dialog and are not read again in this
                // method.
                ClsDangNhap.ThangKT = frm.strThangKT;
                ClsDangNhap.NamKT = frm.strNamKT;
                // holot and ten are declared outside the try so that the roster entry and the
                // status bar can use them. They stay "" if the lookup fails before they are
                // assigned.
                var holot = "";
                var ten = "";
                try
                {
                    // The staff record is looked up by its taikhoan column, and the result is then
                    // indexed by column name.
                    var drNhanVien = objNhanVien.GetDataBy("taikhoan", ClsDangNhap.Taikhoan);
                    // A missing column value becomes an empty string through ?. and ??, but a null
                    // row from GetDataBy throws and is only reported by ErrorGetData; Manv and
                    // Hoten then keep their earlier values.
                    ClsDangNhap.Manv = drNhanVien["manv"]?.ToString() ?? "";
                    // The code read here is stored in CCHN. It also gates DuocKham and ThucHien,
                    // and later decides whether this user can become the doctor on duty.
                    var cchn = drNhanVien["macc_hanhnghe_cv2348"]?.ToString() ?? "";
                    ClsDangNhap.CCHN = cchn;
                    // DuocKham and ThucHien are set only for staff with a practising-certificate code;
                    // they are cleared first, so that an earlier user's rights do not carry over.
                    ClsDangNhap.DuocKham = ClsDangNhap.ThucHien = false;
                    // Both flags need a code that is not blank. For example, a row with duockham
                    // "1" but an empty code leaves DuocKham false.
                    if (!cchn.Trim().Equals(""))
                    {
                        var duocKham = drNhanVien["duockham"]?.ToString() ?? "";
                        // Only "1" after trimming sets the flag; "0", "" or any other text leaves
                        // it false.
                        if (duocKham.Trim().Equals("1")) ClsDangNhap.DuocKham = true;
                        var thucHien = drNhanVien["thuchien"]?.ToString() ?? "";
                        // ThucHien follows the same rule from the thuchien column and is stored
                        // later in the roster entry.
                        if (thucHien.Trim().Equals("1")) ClsDangNhap.ThucHien = true;
                    }
                    holot = drNhanVien["holot"]?.ToString() ?? "";
                    ten = drNhanVien["ten"]?.ToString() ?? "";
                    // Each part of Hoten goes through ToProper, whereas the status bar and the
                    // roster entry below use holot and ten unchanged.
                    ClsDangNhap.Hoten = objClsCommon.ToProper(holot, true) + " " + objClsCommon.ToProper(ten, true);
                }
                catch (Exception ex) { objClsCommon.ErrorGetData(ex); }

                #endregion -- get thông tin đăng nhập --

                #region -- get bác sĩ trực --

                try
                {
                    // The duty roster is looked up by unit, room and workstation; the first row
                    // found becomes the doctor on duty.
                    var dtLichTruc = objLichTruc.GetDataBy(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay);
                    // An empty roster leads to the else branch, which may add this user to it.
                    if (dtLichTruc.Rows.Count > 0)
                    {
                        // A missing column gives "" here, so a row with both name parts null
                        // produces a single space.
                        ClsBacSiTruc.Hoten = dtLichTruc.Rows[0]["holot"]?.ToString() + " " + dtLichTruc.Rows[0]["ten"]?.ToString();
                        // The unit and room come from the workstation configuration, not from the
                        // roster row.
                        ClsBacSiTruc.Madv = ClsCauHinhMay.Madv;
                        // The staff code comes from the first roster row, and ?? turns a missing
                        // value into "".
                        ClsBacSiTruc.Manv = dtLichTruc.Rows[0]["manv"]?.ToString() ?? "";
                        ClsBacSiTruc.Maphong = ClsCauHinhMay.Maphong;
                    }
                    else
                    {
                        // If nobody is rostered and this user may examine patients, the user is
                        // added to the roster for the working date, provided unit, room and
                        // workstation are all set.
                        if (ClsDangNhap.DuocKham)
                        {
                            // All three workstation values must be non-empty. Otherwise nothing is
                            // added and ClsBacSiTruc keeps its earlier values.
                            if (!ClsCauHinhMay.Madv.Equals("") && !ClsCauHinhMay.Maphong.Equals("") && !ClsCauHinhMay.Tenmay.Equals(""))
                            {
                                // The fields of objLichTruc.lichtruc are filled one by one, then
                                // saved by Add. Module and Ngaytruc tie the entry to this module
                                // and the signed-in working date.
                                objLichTruc.lichtruc.Manv = ClsDangNhap.Manv;
                                objLichTruc.lichtruc.Madv = ClsCauHinhMay.Madv;
                                objLichTruc.lichtruc.Maphong = ClsCauHinhMay.Maphong;
                                objLichTruc.lichtruc.Holot = holot;
                                objLichTruc.lichtruc.Ten = ten;
                                objLichTruc.lichtruc.Tenmay = ClsCauHinhMay.Tenmay;
                                objLichTruc.lichtruc.Module = ClsCauHinhMay.Module;
                                objLichTruc.lichtruc.Ngaytruc = ClsDangNhap.NgayLV;
                                // Inside this branch DuocKham is true, so Duockham is always 1.
                                // Thuchien is 1 or 0, taken from ThucHien.
                                objLichTruc.lichtruc.Duockham = ClsDangNhap.DuocKham ? 1 : 0;
                                objLichTruc.lichtruc.Thuchien = ClsDangNhap.ThucHien ? 1 : 0;
                                // If Add throws, the catch below logs the error, and ClsBacSiTruc
                                // is not updated.
                                objLichTruc.Add();
                                // The user becomes doctor on duty only with a certificate code;
                                // otherwise name and staff code are blanked, but the unit and room
                                // from earlier remain.
                                if (!ClsDangNhap.CCHN.Trim().Equals(""))
                                {
                                    // Here the name is holot and ten joined by a space without
                                    // ToProper, unlike ClsDangNhap.Hoten.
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
                    // Roster errors go to ErrorInsert with an empty first argument, and the ribbon
                    // set-up still runs.
                    objClsCommon.ErrorInsert("", ex);
                }

                #endregion -- get bác sĩ trực --

                #region -- thiết đặt thông số hiển thị --

                // The status bar shows the working date formatted by ConvertDateToString with
                // format 0, followed by the month text from the dialog.
                sbpThangLV.Text = "Ngày : " + objClsCommon.ConvertDateToString(ClsDangNhap.NgayLV, 0) + " – Tháng : " + ClsDangNhap.ThangLV;
                // The raw name parts are shown, so a failed staff lookup leaves a single space
                // here.
                sbpUsername.Text = holot + " " + ten;
                // ClsBRole applies the user's rights to the ribbon in Quyen2Ribbon, keyed by Manv
                // and the module name. If the staff lookup failed, Manv still holds whatever it
                // held before.
                var objRole = new ClsBRole();
                // Role permissions are applied to the ribbon first; the admin and date rules below
                // then override individual commands, so this order matters.
                objRole.Quyen2Ribbon(ribbonMain, ClsDangNhap.Manv, FrmCauHinhMay.HopitalModule.Laboratory.ToString());

                // Full configuration rights go to admin-flag users, admin-group users and the
                // account named ADMIN, compared case-insensitively after trimming.
                if ((frm.qAdmin || frm.UserInAdminGroup) || ClsDangNhap.Taikhoan.Trim().ToUpper().Equals("ADMIN"))
                {
                    // All ten configuration commands are enabled first. The nested check below
                    // then takes back three of them for users who have only the admin flag.
                    dcCauHinhMay.Enabled = true;
                    dcCauHinhHuyetHoc.Enabled = true;
                    dcCauHinhHoaSinhNuocTieu.Enabled = true;
                    dcCauHinhHoaSinhMau.Enabled = true;
                    dcCauHinhRoiLoanDongCamMau.Enabled = true;
                    dcCauHinhViSinh.Enabled = true;
                    dcCauHinhNuocDich.Enabled = true;
                    dcCauHinhThucHien.Enabled = true;
                    dcCauHinhDuLieu.Enabled = true;
                    dcPhanQuyen.Enabled = true;
                    // Lock2Ribbon is called with true here and with false in the date check below,
                    // where three commands are re-enabled after the call.
                    objRole.Lock2Ribbon(ribbonMain, true);
                    // A user who has only the admin flag keeps the lab setup commands but loses
                    // rights, workstation and data configuration; those three need the admin group
                    // or the ADMIN account.
                    if (!frm.UserInAdminGroup && !ClsDangNhap.Taikhoan.Trim().ToUpper().Equals("ADMIN"))
                    {
                        // These three commands were enabled a few lines up, so for these users the
                        // net result is disabled.
                        dcPhanQuyen.Enabled = false;
                        dcCauHinhMay.Enabled = false;
                        dcCauHinhDuLieu.Enabled = false;
                    }
                }
                else
                {
                    // Non-admin users lose every configuration command. bcCapNhatCauTruc is
                    // disabled only in this branch, so for admins it keeps the state the role step
                    // gave it.
                    dcCauHinhMay.Enabled = false;
                    dcCauHinhHuyetHoc.Enabled = false;
                    dcCauHinhHoaSinhNuocTieu.Enabled = false;
                    dcCauHinhHoaSinhMau.Enabled = false;
                    dcCauHinhRoiLoanDongCamMau.Enabled = false;
                    dcCauHinhViSinh.Enabled = false;
                    dcCauHinhNuocDich.Enabled = false;
                    dcCauHinhThucHien.Enabled = false;
                    dcCauHinhDuLieu.Enabled = false;
                    dcPhanQuyen.Enabled = false;
                    bcCapNhatCauTruc.Enabled = false;
                }

                // The system working date is read straight from the connection, not from the
                // cached settings table. A missing or unparsable value makes DateTime.Parse throw,
                // and nothing in this method catches it.
                var ngayLvSys = DateTime.Parse(objClsCommon.GetSystem("ngaylv", ClsConnection.conn) ?? ""); // Ngày làm việc của hệ thống
                // A sign-in date later than the system working date locks the whole ribbon; only
                // help, about and remote support are re-enabled after the lock.
                if (ClsDangNhap.NgayLV > ngayLvSys)
                {
                    // Equal dates pass. Only a sign-in date later than the system date, even by
                    // one day, reaches this branch.
                    MsgBoxAdv.Warning("Ngày đăng nhập hiện tại lớn hơn ngày làm việc của hệ thống!\nVui lòng kiểm tra lại.");
                    // Called with false after the admin handling above, so for an admin it also
                    // undoes the enabling done earlier.
                    objRole.Lock2Ribbon(ribbonMain, false);
                    // These three commands are turned back on after the lock, so help, about and
                    // remote support remain usable.
                    bcHuongDanSuDung.Enabled = true;
                    bcGioiThieu.Enabled = true;
                    bcRemote.Enabled = true;
                }
                // GetSinhThiet is asked with unit, room and workstation name, the same triple used
                // for the roster lookup.
                var objMay = new LORDELIX.BLLCLS.CauHinhMay();
                // A biopsy workstation gets its own ribbon layout: most routine lab groups and
                // commands are hidden and the biopsy book is shown. Every other workstation gets
                // the reverse.
                if (objMay.GetSinhThiet(ClsCauHinhMay.Madv, ClsCauHinhMay.Maphong, ClsCauHinhMay.Tenmay))
                {
                    // In this branch the per-section setup commands are hidden whatever
                    // xn.sudungmauchuan holds.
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
                    // bcSoSinhThiet is the one command made visible here. The other branch hides
                    // it.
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
                    // The standard layout reverses each biopsy setting. rgMau is made visible
                    // here, but xn.ds_chidinh_mau decides it again below.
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
                    // Per-section result setup is shown only for the standard-template modes 1, 4
                    // and 7.
                    if (ClsDangNhap.xnSuDungMauChuan.Trim().Equals("1") || ClsDangNhap.xnSuDungMauChuan.Trim().Equals("4") || ClsDangNhap.xnSuDungMauChuan.Trim().Equals("7"))
                    {
                        // Visibility is separate from the Enabled state set earlier, so for a
                        // non-admin these commands can be visible but disabled.
                        dcCauHinhHuyetHoc.Visible = true;
                        dcCauHinhHoaSinhNuocTieu.Visible = true;
                        dcCauHinhHoaSinhMau.Visible = true;
                        dcCauHinhRoiLoanDongCamMau.Visible = true;
                        dcCauHinhViSinh.Visible = true;
                        dcCauHinhNuocDich.Visible = true;
                    }
                    else
                    {
                        // Values 0, 2, 3, 5 and 6, as well as an unseeded "---", hide all six
                        // commands.
                        dcCauHinhHuyetHoc.Visible = false;
                        dcCauHinhHoaSinhNuocTieu.Visible = false;
                        dcCauHinhHoaSinhMau.Visible = false;
                        dcCauHinhRoiLoanDongCamMau.Visible = false;
                        dcCauHinhViSinh.Visible = false;
                        dcCauHinhNuocDich.Visible = false;
                    }

                    // This re-reads the blood-order setting from the database and overwrites the
                    // value loaded earlier. The comparison is exact, so surrounding spaces hide
                    // the group.
                    ClsDangNhap.xnDanhSachChiDinhMau = objClsCommon.GetSystem("xn.ds_chidinh_mau", ClsConnection.conn);
                    // Only an exact "1" shows the blood-order group. Any other returned text hides
                    // it.
                    if (ClsDangNhap.xnDanhSachChiDinhMau.Equals("1"))
                    {
                        rgMau.Visible = true;
                    }
                    else
                    {
                        rgMau.Visible = false;
                    }
                }

                // These two checks run after the biopsy branch and override the rgTeBaoTuCung
                // visibility set there.
                var objCls = new CLS(ClsDangNhap.MaBVBH);
                // CheckTeBaoTuCung decides this group even on a biopsy workstation, where the
                // branch above had hidden it.
                if (objCls.CheckTeBaoTuCung())
                {
                    rgTeBaoTuCung.Visible = true;
                }
                else
                {
                    rgTeBaoTuCung.Visible = false;
                }
                // rgDOM is set only here and does not depend on the workstation type.
                if (objCls.CheckDOM())
                {
                    rgDOM.Visible = true;
                }
                else
                {
                    rgDOM.Visible = false;
                }

                // Both "2" and "3" are trimmed before the comparison, so values with surrounding
                // spaces still show the command.
                if (ClsDangNhap.xnLayKetQua.Trim().Equals("2") || ClsDangNhap.xnLayKetQua.Trim().Equals("3"))
                {
                    // The command follows the visibility of bcXetNghiem, so it stays hidden when
                    // role rules have already hidden that command.
                    bcCobasIT.Visible = bcXetNghiem.Visible;
                }
                else
                {
                    // Any value other than 2 or 3 hides the command, including 0, 1 and an
                    // unseeded "---".
                    bcCobasIT.Visible = false;
                }
                // Only value "2" (socket link) opens a connection; value "3" shows the command but
                // works through folders instead. This check does not trim, unlike the one above,
                // so " 2" shows the command but never connects.
                if (ClsDangNhap.xnLayKetQua.Equals("2"))
                {
                    // An empty value skips the connection attempt without showing any warning.
                    if (ClsDangNhap.xnIP_Port_cobas.Length > 0)
                    {
                        // The value must be exactly "ip:port"; any other number of colon-separated
                        // parts shows a warning and no socket is opened, and an empty value skips
                        // this block entirely.
                        var endPoint = ClsDangNhap.xnIP_Port_cobas.Split(':');
                        // A host:port value splits into exactly two parts. An IPv6 literal
                        // contains colons of its own, so it splits into more parts and gets the
                        // warning instead.
                        if (endPoint.GetLength(0) == 2)
                        {
                            // The socket is created before any parsing and stored in the static
                            // ClsCauHinhMay.ClientSocket, which the failed-sign-in branch also
                            // reads. InterNetwork limits it to IPv4.
                            ClsCauHinhMay.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            try
                            {
                                // IPAddress.Parse accepts only a numeric address. A host name
                                // throws FormatException and ends in the catch below.
                                var ipAdd = IPAddress.Parse(endPoint[0]);
                                // Prefixing "0" lets an empty port part parse as 0 instead of
                                // throwing; "8080" becomes "08080", which is still 8080. A non-numeric
                                // port or an unparsable address still throws; the error is shown
                                // and the socket is closed.
                                var port = int.Parse("0" + endPoint[1]);
                                // IPEndPoint throws for a port outside 0 to 65535, for example
                                // "70000", and that case also ends in the catch below.
                                var remoteEP = new IPEndPoint(ipAdd, port);
                                // The connect is asynchronous; OnConnect runs later on a thread-pool
                                // thread, so sign-in continues whether or not the analyser server is
                                // reachable.
                                ClsCauHinhMay.ClientSocket.BeginConnect(remoteEP, OnConnect, null);
                            }
                            catch (Exception ex)
                            {
                                // On any error the socket is closed and the static reference is
                                // set to null. A later failed sign-in then finds null and skips
                                // its own Close.
                                ClsCauHinhMay.ClientSocket.Close();
                                ClsCauHinhMay.ClientSocket = null;
                                MsgBoxAdv.Error("Giá trị tham số [xn.ip_port_cobas] không hợp lệ!\nVui lòng kiểm tra lại.", ex);
                            }
                        }
                        else
                        {
                            // Reached when the value has no colon or has more than one.
                            MsgBoxAdv.Warning("Giá trị tham số [xn.layketqua] không hợp lệ!\nVui lòng kiểm tra lại.");
                        }
                    }
                }

                #endregion -- thiết đặt thông số hiển thị --
            }
            else
            {
                // On failed sign-in the home child form is closed first; only the first form named
                // FrmHome2 is handled, then the loop stops.
                foreach (Form frmChild in this.MdiChildren)
                {
                    // The IsDisposed check runs before the null check, so a null entry would throw
                    // before reaching it.
                    if (!frmChild.IsDisposed && frmChild != null)
                    {
                        // Names are compared exactly, so only a child whose Name is FrmHome2 is
                        // closed. Other MDI children stay open until this window is disposed.
                        if (frmChild.Name.Equals("FrmHome2"))
                        {
                            // The background image reference is cleared before the child is
                            // disposed.
                            frmChild.BackgroundImage = null;
                            frmChild.Dispose();
                            frmChild.Close();
                            // break ends the loop after the first match, so later children are
                            // never examined.
                            break;
                        }
                    }
                }
                // This call is not wrapped in try here, unlike at sign-in, so a failure throws
                // before the socket is closed and the window disposed.
                objCauHinhMay2.SetNotUseCobas(ClsCauHinhMay.Tenmay, ClsCauHinhMay.Tenmayw);
                // ClientSocket is static, so it can still hold a socket from an earlier successful
                // sign-in. It is null when none was opened or when a connection error cleared it.
                if (ClsCauHinhMay.ClientSocket != null)
                {
                    ClsCauHinhMay.ClientSocket.Close();
                }
                // The main window disposes and closes itself, which ends the application when it
                // is the main form.
                Dispose(true);
                Close();
            }
        }
    }
}
