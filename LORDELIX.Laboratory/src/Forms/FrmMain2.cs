/*
 * Main MDI window of the laboratory module, holding references to its child windows and the ribbon
 * commands that open them. The constructor reads the "mabvbh" system value through its own
 * database connection into the static ClsDangNhap.MaBVBH. On load it fills the status bar and
 * copies this workstation's configuration into the static ClsCauHinhMay fields. It then looks up
 * the warehouse code for the configured unit, shows FrmHome2 as an MDI child and calls dangNhap.
 * If the unit, room or machine name is still empty, it warns the user and locks the ribbon through
 * disPanel(false).
 */
namespace LORDELIX.Laboratory.Forms {
    using Janus.Windows.Ribbon;
    using Janus.Windows.UI.Dock;
    using LibraryApp;
    using PublicCLS.Classes;
    using PublicCLS.Forms;
    using Role;
    using Statistics.Books.Forms;
    using Statistics.Forms.Laboratory;
    using Statistics.Forms.Laboratory.Warehouse;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using Utilities.Configuration;
    using Utilities.Configuration.Forms;
    using Utilities.Executable;
    using Utilities.Executable.Forms;
    using Utilities.Executable.Forms.Laboratory;
    using Utilities.Executable.Forms.User;
    using Utilities.Executable.Forms.RIS;
    using Utilities.Forms;
    using Utilities.Forms.Subclinical.Laboratory;

    public partial class FrmMain2 : Form {
        private FrmLuotXetNghiemBS objFrmLuotXetNghiemBS;
        private FrmLuotXetNghiemChiTiet objFrmLuotXetNghiemChiTiet;
        private FrmLuotXetNghiemDoiTuong objFrmLuotXetNghiemDoiTuong;
        private FrmLuotChiDinhBS objFrmLuotChiDinhBS;
        private FrmLuotChiDinhXN objFrmLuotChiDinhXN;
        private FrmSoXetNghiem objFrmSoXetNghiem;
        private FrmSoXetNghiem14 objFrmSoXetNghiem14;
        private FrmSoSinhThiet objFrmSoSinhThiet;
        private FrmChuaThuVP objFrmChuaThuVP;
        private FrmBangKeTienThucHienXN objFrmBangKeTienThucHienXN;
        private FrmBangKeTienChiDinhXN objFrmBangKeTienChiDinhXN;
        private FrmBaoCaoTieuHaoHoaChat objFrmBaoCaoTieuHaoHoaChat;
        private FrmLanThu objFrmLanThu;
        private FrmCauHinhMay objFrmCauHinhMay;
        private FrmCauHinhLoaiXN objFrmCauHinhLoaiXN;
        private FrmCauHinhPhieuHuyetHoc objFrmCauHinhPhieuHuyetHoc;
        private FrmCauHinhPhieuHuyetHocBT objFrmCauHinhPhieuHuyetHocBT;
        private FrmCauHinhPhieuHuyetHoc7 objFrmCauHinhPhieuHuyetHoc7;
        private FrmCauHinhPhieuHoaSinhNuocTieu objFrmCauHinhPhieuHoaSinhNuocTieu;
        private FrmCauHinhPhieuHoaSinhNuocTieuBT objFrmCauHinhPhieuHoaSinhNuocTieuBT;
        private FrmCauHinhPhieuHoaSinhNuocTieu7 objFrmCauHinhPhieuHoaSinhNuocTieu7;
        private FrmCauHinhPhieuHoaSinhMau objFrmCauHinhPhieuHoaSinhMau;
        private FrmCauHinhPhieuHoaSinhMauBT objFrmCauHinhPhieuHoaSinhMauBT;
        private FrmCauHinhPhieuHoaSinhMau7 objFrmCauHinhPhieuHoaSinhMau7;
        private FrmCauHinhPhieuRLDCM objFrmCauHinhPhieuRLDCM;
        private FrmCauHinhPhieuRLDCM_BT objFrmCauHinhPhieuRLDCM_BT;
        private FrmCauHinhPhieuRLDCM7 objFrmCauHinhPhieuRLDCM7;
        private FrmCauHinhPhieuViSinh objFrmCauHinhPhieuViSinh;
        private FrmCauHinhPhieuNuocDich objFrmCauHinhPhieuNuocDich;
        private FrmPhanQuyenND frmPhanQuyenND;
        private FrmDanhSach objFrmDanhSach;
        private FrmDSBacSi objFrmDSBacSi;
        private FrmDinhMucThucHien objFrmDinhMucThucHien;
        private FrmDanhMucHoaChat objFrmDanhMucHoaChat;
        private FrmTheXetNghiem objFrmTheXetNghiem;
        /// <summary>
        /// Home child window; FrmMain2_Load builds a new one only when this is null or already
        /// disposed, and otherwise shows the existing instance again.
        /// </summary>
        private FrmHome2 objFrmHome2;
        private FrmNhapXuatTon objFrmNhapXuatTon;
        private FrmStatus objFrmStatus;
        private FrmNhapKho objFrmNhapKho;
        private FrmTonKho objFrmTonKho;
        private FrmTheKho objFrmTheKho;
        private FrmPhieuDuTru objFrmPhieuDuTru;
        /// <summary>
        /// A second field of type FrmPhieuDuTru, so two instances of that form can be held apart
        /// from objFrmPhieuDuTru.
        /// </summary>
        private FrmPhieuDuTru objFrmPhieuDuTruVT;
        private FrmXuatDieuVe objFrmXuatDieuVe;
        private FrmCatChuyenTonKho objFrmCatChuyenTonKho;
        private FrmHuyKetQuaXN objFrmHuyKetQuaXN;
        private FrmTamNgungXN objFrmTamNgungXN;
        private FrmNhatKyThaoTac objFrmNhatKyThaoTac;
        private FrmCauHinhMauXN objFrmCauHinhMauXN;
        private FrmDanhSachMau objFrmDanhSachMau;
        private FrmDanhSachST objFrmDanhSachST;
        private FrmDanhSachTC objFrmDanhSachTC;
        private FrmDanhSachDOM objFrmDanhSachDOM;
        private FrmChanDoanGiaiPhau objFrmChanDoanGiaiPhau;
        private FrmDanhSachCobas objFrmDanhSachCobas;
        /// <summary>
        /// Ribbon commands; disPanel turns some of them back on after the whole ribbon is locked or
        /// unlocked.
        /// </summary>
        private ButtonCommand bcCauHinhMau;
        private ButtonCommand bcCapNhatCauTruc;
        private ButtonCommand bcChanDoanGP;
        private ButtonCommand bcChiPhiChiDinh;
        private ButtonCommand bcChiPhiThucHien;
        private ButtonCommand bcChonNhanVien;
        private ButtonCommand bcChuaThuPhi;
        private ButtonCommand bcCobasIT;
        private ButtonCommand bcDanhMuc;
        private ButtonCommand bcDanhSachMau;
        private ButtonCommand bcDinhMuc;
        private ButtonCommand bcDOM;
        private ButtonCommand bcDuTruHoaChat;
        private ButtonCommand bcDuTruThuocVT;
        private ButtonCommand bcGioiThieu;
        private ButtonCommand bcHuongDanSuDung;
        private ButtonCommand bcHuyKetQua;
        private ButtonCommand bcLuotChiDinhKhoaBS;
        private ButtonCommand bcLuotChiDinhXetNghiem;
        private ButtonCommand bcLuotThucHienDoiTuong;
        private ButtonCommand bcLuotThucHienNhanVienKhoa;
        private ButtonCommand bcLuotThucHienXetNghiem;
        private ButtonCommand bcMauXetNghiem;
        private ButtonCommand bcNhapKho;
        private ButtonCommand bcNhapXuatTon;
        private ButtonCommand bcNhatKy;
        private ButtonCommand bcRemote;
        private ButtonCommand bcSinhThiet;
        private ButtonCommand bcCatChuyenTonKho;
        private ButtonCommand bcSoLanThu;
        private ButtonCommand bcSoSinhThiet;
        private ButtonCommand bcSoXetNghiem;
        private ButtonCommand bcSoXetNghiem14;
        private ButtonCommand bcTamNgungXetNghiem;
        private ButtonCommand bcTeBaoTuCung;
        private ButtonCommand bcTheKho;
        private ButtonCommand bcTheXetNghiem;
        private ButtonCommand bcTieuHaoHoaChat;
        private ButtonCommand bcTonKho;
        private ButtonCommand bcXetNghiem;
        private ButtonCommand bcXuatDieuVe;
        private DropDownCommand dcCauHinhDuLieu;
        private DropDownCommand dcCauHinhMay;
        private DropDownCommand dcCauHinhHuyetHoc;
        private DropDownCommand dcCauHinhHoaSinhNuocTieu;
        private DropDownCommand dcCauHinhHoaSinhMau;
        private DropDownCommand dcCauHinhRoiLoanDongCamMau;
        private DropDownCommand dcCauHinhViSinh;
        private DropDownCommand dcCauHinhNuocDich;
        private DropDownCommand dcCauHinhThucHien;
        private DropDownCommand dcPhanQuyen;
        private DropDownCommand dcDangXuat;
        private DropDownCommand dcKetThuc;
        private UIPanelManager uiPanelManager;
        private Ribbon ribbonMain;
        private RibbonStatusBar ribbonStatusBar;
        private RibbonTab rtBaoCao;
        private RibbonTab rtKhoXetNghiem;
        private RibbonTab rtTienIch;
        private RibbonTab rtTroGiup;
        private RibbonTab rtXetNghiem;
        private RibbonGroup rgBaoCaoKhac;
        private RibbonGroup rgBaoCaoKho;
        private RibbonGroup rgChiPhi;
        private RibbonGroup rgDinhNghia;
        private RibbonGroup rgDOM;
        private RibbonGroup rgLuotChiDinh;
        private RibbonGroup rgLuotThucHien;
        private RibbonGroup rgMau;
        private RibbonGroup rgNhapXuat;
        private RibbonGroup rgSinhThiet;
        private RibbonGroup rgTeBaoTuCung;
        private RibbonGroup rgTienIch;
        private RibbonGroup rgTienIchKho;
        private RibbonGroup rgTroGiup;
        private RibbonGroup rgXetNghiem;
        private Janus.Windows.Ribbon.StatusBarPanel sbpCopyRight;
        private Janus.Windows.Ribbon.StatusBarPanel sbpThangLV;
        private Janus.Windows.Ribbon.StatusBarPanel sbpThongTin;
        private Janus.Windows.Ribbon.StatusBarPanel sbpUsername;
        private PictureBox pbCYVOVO;
        private LORDELIX.PublicCLS.Classes.ClsCommon objClsCommon = new LORDELIX.PublicCLS.Classes.ClsCommon();
        private LORDELIX.BLLCLS.NhanVien objNhanVien = new LORDELIX.BLLCLS.NhanVien();
        /// <summary>
        /// Field initializers run before the constructor body and InitializeComponent, so this
        /// object is built with LibraryApp.ClsConnection.conn as it stands when the form is
        /// instantiated.
        /// </summary>
        private LORDELIX.BLLCLS.LichTruc objLichTruc = new LORDELIX.BLLCLS.LichTruc(1, LibraryApp.ClsConnection.conn);
        private LORDELIX.BLLCLS.CauHinhMay objCauHinhMay2 = new LORDELIX.BLLCLS.CauHinhMay();
        /// <summary>
        /// Empty until FrmMain2_Load sets it to an executable path under the application's startup
        /// folder.
        /// </summary>
        private string fileRemoteSupport = "";
        /// <summary>
        /// Empty until FrmMain2_Load fills it from the configured unit code, which requires
        /// loadCauHinhMay to have run first.
        /// </summary>
        private string makho = "";
        private LORDELIX.BLLCLS.DonVi objDonVi = new LORDELIX.BLLCLS.DonVi();
        private string sDienThoai = "";
        private IContainer components = null;

        public FrmMain2() {
            this.InitializeComponent();
            // A separate DataHelper connection is used here, independent of the LibraryApp
            // connection the field initializers use.
            DataHelper.ClsConnection conn = new DataHelper.ClsConnection();
            Npgsql.NpgsqlConnection nConn = conn.Conn;
            Utilities.Classes.ClsDangNhap.MaBVBH = this.objClsCommon.GetSystem("mabvbh", nConn);
            // Clearing the locals only drops these references; the read value already lives in the
            // static MaBVBH.
            nConn = null;
            conn = null;
        }

        /// <summary>
        /// Returns true only if an empty file named testfile.txt can be written into the folder.
        /// Paths of length 0 or 1 return false without touching the disk; for example "C" yields
        /// false.
        /// </summary>
        private bool chungThuc(string folderImage) {
            bool chungThuc = false;
            if (folderImage.Length > 1) {
                // A leading backslash marks a UNC path such as "\\srv\img", giving the test file
                // "\\srv\img\testfile.txt". Both branches run the same steps.
                if (folderImage.StartsWith("\\")) { //Network
                    try {
                        string testFile = folderImage + "\\testfile.txt";
                        File.WriteAllBytes(testFile, new byte[0]);
                        // The flag is set before the delete, so a folder that accepts the write
                        // still counts as writable even if File.Delete then throws and the
                        // exception is swallowed.
                        chungThuc = true;
                        File.Delete(testFile);
                    } catch { }
                } else {//Local
                    try {
                        string testFile = folderImage + "\\testfile.txt";
                        File.WriteAllBytes(testFile, new byte[0]);
                        chungThuc = true;
                        File.Delete(testFile);
                    } catch { }
                }
            }
            return chungThuc;
        }

        /// <summary>
        /// Copies this workstation's configuration for the laboratory module into the static
        /// ClsCauHinhMay fields, which other code reads afterwards. Must run before anything uses
        /// Madv, Maphong or Tenmay.
        /// </summary>
        private void loadCauHinhMay() {
            // Passing the Laboratory module makes the object load the configuration stored for
            // that module on this machine.
            LibraryApp.CauHinhMay objCauHinhMay = new LibraryApp.CauHinhMay(FrmCauHinhMay.HopitalModule.Laboratory);
            Utilities.Classes.ClsCauHinhMay.Module = objCauHinhMay.Module;
            Utilities.Classes.ClsCauHinhMay.Madv = objCauHinhMay.Madv;
            Utilities.Classes.ClsCauHinhMay.Maphong = objCauHinhMay.Maphong;
            Utilities.Classes.ClsCauHinhMay.Tendv = objCauHinhMay.Tendv;
            Utilities.Classes.ClsCauHinhMay.Tenmay = objCauHinhMay.Tenmay;
            Utilities.Classes.ClsCauHinhMay.Tenmayw = objCauHinhMay.Tenmayw;
            Utilities.Classes.ClsCauHinhMay.Tenphong = objCauHinhMay.Tenphong;
        }

        private void FrmMain2_Load(object sender, EventArgs e) {
            // Built by plain concatenation with a backslash, so the file is expected directly
            // inside the startup folder.
            this.fileRemoteSupport = System.Windows.Forms.Application.StartupPath + "\\TeamViewerQS.exe";
            // The end year comes from objClsCommon rather than the local clock.
            this.sbpCopyRight.Text = @"Bản quyền © 2006-" + this.objClsCommon.GetCurrentYear() + @" thuộc về Northwind Health";
            this.sbpThongTin.Text = System.Windows.Forms.Application.ProductVersion;
            // Must come before GetKhoCP and before the empty-value check below, because both read
            // the static Madv, Maphong and Tenmay that this call fills.
            this.loadCauHinhMay();
            makho = objDonVi.GetKhoCP(Utilities.Classes.ClsCauHinhMay.Madv);
            // The null-or-disposed test lets a closed home window be rebuilt instead of reusing a
            // disposed instance.
            if (this.objFrmHome2 == null || this.objFrmHome2.IsDisposed) this.objFrmHome2 = new FrmHome2();
            // MdiParent is set before Show so the window opens inside this MDI container rather
            // than as a separate top-level window.
            this.objFrmHome2.MdiParent = this;
            this.objFrmHome2.Show();
            // dangNhap runs after the home window is shown and before the configuration check, so
            // the warning below comes after it.
            this.dangNhap();
            // Only exact empty strings trigger the lock; whitespace passes the check. A null value
            // here would make Equals throw a NullReferenceException.
            if (Utilities.Classes.ClsCauHinhMay.Madv.Equals("") || Utilities.Classes.ClsCauHinhMay.Maphong.Equals("") || Utilities.Classes.ClsCauHinhMay.Tenmay.Equals("")) {
                MsgBoxAdv.Warning("Chưa cấu hình hệ thống!\nVui lòng cấu hình trước khi sử dụng chương trình.");
                // With an incomplete configuration the ribbon is locked, but disPanel leaves help,
                // logout, exit and the other commands it re-enables usable.
                this.disPanel(false);
            }
        }

        /// <summary>
        /// flag true unlocks the ribbon and false locks it. In both cases the assignments that
        /// follow run after Lock2Ribbon and so override whatever it set on those items.
        /// </summary>
        private void disPanel(bool flag) {
            ClsBRole clsRole = new ClsBRole();
            // Applies the lock state to the whole ribbon first; the individual Enabled lines below
            // depend on coming after this call.
            clsRole.Lock2Ribbon(this.ribbonMain, flag);
            // The help tab and its three commands stay enabled regardless of flag.
            this.rtTroGiup.Enabled = true;
            this.bcHuongDanSuDung.Enabled = true;
            this.bcGioiThieu.Enabled = true;
            this.bcRemote.Enabled = true;
            this.dcDangXuat.Enabled = true;
            // The only item here that follows flag: it is disabled whenever the ribbon is locked.
            this.dcCauHinhDuLieu.Enabled = flag;
            // Exit, like logout, is always re-enabled, so a locked window can still be closed
            // through the ribbon.
            this.dcKetThuc.Enabled = true;
        }
    }
}
