using System;
using System.ComponentModel;

#region using directives

using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using System.Drawing.Design;
using Janus.Windows.Common;

#endregion

namespace LORDELIX.Laboratory.Forms
{
	public partial class FrmMain2 :System.Windows.Forms.Form
	{
		#region Designer
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain2));
            this.ribbonMain = new Janus.Windows.Ribbon.Ribbon();
            this.dcCauHinhDuLieu = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhMay = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhHuyetHoc = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhHoaSinhNuocTieu = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhHoaSinhMau = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhRoiLoanDongCamMau = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhViSinh = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhNuocDich = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcCauHinhThucHien = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcPhanQuyen = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcDangXuat = new Janus.Windows.Ribbon.DropDownCommand();
            this.dcKetThuc = new Janus.Windows.Ribbon.DropDownCommand();
            this.rtXetNghiem = new Janus.Windows.Ribbon.RibbonTab();
            this.rgXetNghiem = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcCobasIT = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgSinhThiet = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcSinhThiet = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcChanDoanGP = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgMau = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcDanhSachMau = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgTeBaoTuCung = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcTeBaoTuCung = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgDOM = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcDOM = new Janus.Windows.Ribbon.ButtonCommand();
            this.rtKhoXetNghiem = new Janus.Windows.Ribbon.RibbonTab();
            this.rgDinhNghia = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcDanhMuc = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcDinhMuc = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgNhapXuat = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcNhapKho = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcXuatDieuVe = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgBaoCaoKho = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcTonKho = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcNhapXuatTon = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcTheKho = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgTienIchKho = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcCatChuyenTonKho = new Janus.Windows.Ribbon.ButtonCommand();
            this.rtBaoCao = new Janus.Windows.Ribbon.RibbonTab();
            this.rgLuotChiDinh = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcLuotChiDinhKhoaBS = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcLuotChiDinhXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgLuotThucHien = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcLuotThucHienNhanVienKhoa = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcLuotThucHienXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcLuotThucHienDoiTuong = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgChiPhi = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcChiPhiChiDinh = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcChiPhiThucHien = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcChuaThuPhi = new Janus.Windows.Ribbon.ButtonCommand();
            this.rgBaoCaoKhac = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcSoXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcSoXetNghiem14 = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcTheXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcTieuHaoHoaChat = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcSoLanThu = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcSoSinhThiet = new Janus.Windows.Ribbon.ButtonCommand();
            this.rtTienIch = new Janus.Windows.Ribbon.RibbonTab();
            this.rgTienIch = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcChonNhanVien = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcNhatKy = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcDuTruHoaChat = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcDuTruThuocVT = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcHuyKetQua = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcCapNhatCauTruc = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcMauXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcTamNgungXetNghiem = new Janus.Windows.Ribbon.ButtonCommand();
            this.rtTroGiup = new Janus.Windows.Ribbon.RibbonTab();
            this.rgTroGiup = new Janus.Windows.Ribbon.RibbonGroup();
            this.bcHuongDanSuDung = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcGioiThieu = new Janus.Windows.Ribbon.ButtonCommand();
            this.bcRemote = new Janus.Windows.Ribbon.ButtonCommand();
            this.uiPanelManager = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.ribbonStatusBar = new Janus.Windows.Ribbon.RibbonStatusBar();
            this.sbpThangLV = new Janus.Windows.Ribbon.StatusBarPanel();
            this.sbpUsername = new Janus.Windows.Ribbon.StatusBarPanel();
            this.sbpCopyRight = new Janus.Windows.Ribbon.StatusBarPanel();
            this.sbpThongTin = new Janus.Windows.Ribbon.StatusBarPanel();
            this.pbCYVOVO = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCYVOVO)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonMain
            // 
            this.ribbonMain.ControlBoxMenu.LeftCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.dcCauHinhDuLieu,
            this.dcCauHinhMay,
            this.dcCauHinhHuyetHoc,
            this.dcCauHinhHoaSinhNuocTieu,
            this.dcCauHinhHoaSinhMau,
            this.dcCauHinhRoiLoanDongCamMau,
            this.dcCauHinhViSinh,
            this.dcCauHinhNuocDich,
            this.dcCauHinhThucHien,
            this.dcPhanQuyen,
            this.dcDangXuat,
            this.dcKetThuc});
            this.ribbonMain.ControlBoxMenu.SuperTipSettings.ImageListProvider = this.ribbonMain.ControlBoxMenu;
            this.ribbonMain.EnableGlassEffect = false;
            this.ribbonMain.Location = new System.Drawing.Point(0, 0);
            this.ribbonMain.Name = "ribbonMain";
            this.ribbonMain.ShowCustomizeButton = false;
            this.ribbonMain.Size = new System.Drawing.Size(892, 146);
            // 
            // ribbonMain.SuperTipComponent
            // 
            this.ribbonMain.SuperTipComponent.AutoPopDelay = 2000;
            this.ribbonMain.SuperTipComponent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonMain.SuperTipComponent.ImageList = null;
            this.ribbonMain.TabIndex = 1;
            this.ribbonMain.Tabs.AddRange(new Janus.Windows.Ribbon.RibbonTab[] {
            this.rtXetNghiem,
            this.rtKhoXetNghiem,
            this.rtBaoCao,
            this.rtTienIch,
            this.rtTroGiup});
            // 
            // dcCauHinhDuLieu
            // 
            this.dcCauHinhDuLieu.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhDuLieu.Icon")));
            this.dcCauHinhDuLieu.Key = "dropDownCommand1";
            this.dcCauHinhDuLieu.Name = "dcCauHinhDuLieu";
            this.dcCauHinhDuLieu.SuperTipSettings.ImageListProvider = this.dcCauHinhDuLieu;
            this.dcCauHinhDuLieu.Text = "Cấu hình dữ liệu";
            this.dcCauHinhDuLieu.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhDuLieu_Click);
            // 
            // dcCauHinhMay
            // 
            this.dcCauHinhMay.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhMay.Icon")));
            this.dcCauHinhMay.Key = "dropDownCommand2";
            this.dcCauHinhMay.Name = "dcCauHinhMay";
            this.dcCauHinhMay.SuperTipSettings.ImageListProvider = this.dcCauHinhMay;
            this.dcCauHinhMay.Text = "Cấu hình máy";
            this.dcCauHinhMay.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhMay_Click);
            // 
            // dcCauHinhHuyetHoc
            // 
            this.dcCauHinhHuyetHoc.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhHuyetHoc.Icon")));
            this.dcCauHinhHuyetHoc.Key = "dropDownCommand3";
            this.dcCauHinhHuyetHoc.Name = "dcCauHinhHuyetHoc";
            this.dcCauHinhHuyetHoc.SuperTipSettings.ImageListProvider = this.dcCauHinhHuyetHoc;
            this.dcCauHinhHuyetHoc.Text = "Cấu hình huyết học";
            this.dcCauHinhHuyetHoc.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhHuyetHoc_Click);
            // 
            // dcCauHinhHoaSinhNuocTieu
            // 
            this.dcCauHinhHoaSinhNuocTieu.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhHoaSinhNuocTieu.Icon")));
            this.dcCauHinhHoaSinhNuocTieu.Key = "dropDownCommand4";
            this.dcCauHinhHoaSinhNuocTieu.Name = "dcCauHinhHoaSinhNuocTieu";
            this.dcCauHinhHoaSinhNuocTieu.SuperTipSettings.ImageListProvider = this.dcCauHinhHoaSinhNuocTieu;
            this.dcCauHinhHoaSinhNuocTieu.Text = "Cấu hình hóa sinh nước tiểu";
            this.dcCauHinhHoaSinhNuocTieu.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhHoaSinhNuocTieu_Click);
            // 
            // dcCauHinhHoaSinhMau
            // 
            this.dcCauHinhHoaSinhMau.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhHoaSinhMau.Icon")));
            this.dcCauHinhHoaSinhMau.Key = "dropDownCommand5";
            this.dcCauHinhHoaSinhMau.Name = "dcCauHinhHoaSinhMau";
            this.dcCauHinhHoaSinhMau.SuperTipSettings.ImageListProvider = this.dcCauHinhHoaSinhMau;
            this.dcCauHinhHoaSinhMau.Text = "Cấu hình hóa sinh máu";
            this.dcCauHinhHoaSinhMau.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhHoaSinhMau_Click);
            // 
            // dcCauHinhRoiLoanDongCamMau
            // 
            this.dcCauHinhRoiLoanDongCamMau.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhRoiLoanDongCamMau.Icon")));
            this.dcCauHinhRoiLoanDongCamMau.Key = "dropDownCommand6";
            this.dcCauHinhRoiLoanDongCamMau.Name = "dcCauHinhRoiLoanDongCamMau";
            this.dcCauHinhRoiLoanDongCamMau.SuperTipSettings.ImageListProvider = this.dcCauHinhRoiLoanDongCamMau;
            this.dcCauHinhRoiLoanDongCamMau.Text = "Cấu hình rối loạn đông cầm máu";
            this.dcCauHinhRoiLoanDongCamMau.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhRoiLoanDongCamMau_Click);
            // 
            // dcCauHinhViSinh
            // 
            this.dcCauHinhViSinh.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhViSinh.Icon")));
            this.dcCauHinhViSinh.Key = "dropDownCommand7";
            this.dcCauHinhViSinh.Name = "dcCauHinhViSinh";
            this.dcCauHinhViSinh.SuperTipSettings.ImageListProvider = this.dcCauHinhViSinh;
            this.dcCauHinhViSinh.Text = "Cấu hình vi sinh";
            this.dcCauHinhViSinh.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhViSinh_Click);
            // 
            // dcCauHinhNuocDich
            // 
            this.dcCauHinhNuocDich.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhNuocDich.Icon")));
            this.dcCauHinhNuocDich.Key = "dropDownCommand8";
            this.dcCauHinhNuocDich.Name = "dcCauHinhNuocDich";
            this.dcCauHinhNuocDich.SuperTipSettings.ImageListProvider = this.dcCauHinhNuocDich;
            this.dcCauHinhNuocDich.Text = "Cấu hình nước dịch";
            this.dcCauHinhNuocDich.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhNuocDich_Click);
            // 
            // dcCauHinhThucHien
            // 
            this.dcCauHinhThucHien.Icon = ((System.Drawing.Icon)(resources.GetObject("dcCauHinhThucHien.Icon")));
            this.dcCauHinhThucHien.Key = "dropDownCommand9";
            this.dcCauHinhThucHien.Name = "dcCauHinhThucHien";
            this.dcCauHinhThucHien.SuperTipSettings.ImageListProvider = this.dcCauHinhThucHien;
            this.dcCauHinhThucHien.Text = "Cấu hình thực hiện xét nghiệm";
            this.dcCauHinhThucHien.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcCauHinhThucHien_Click);
            // 
            // dcPhanQuyen
            // 
            this.dcPhanQuyen.Icon = ((System.Drawing.Icon)(resources.GetObject("dcPhanQuyen.Icon")));
            this.dcPhanQuyen.Key = "dropDownCommand10";
            this.dcPhanQuyen.Name = "dcPhanQuyen";
            this.dcPhanQuyen.SuperTipSettings.ImageListProvider = this.dcPhanQuyen;
            this.dcPhanQuyen.Text = "Phân quyền";
            this.dcPhanQuyen.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcPhanQuyen_Click);
            // 
            // dcDangXuat
            // 
            this.dcDangXuat.Icon = ((System.Drawing.Icon)(resources.GetObject("dcDangXuat.Icon")));
            this.dcDangXuat.Key = "dropDownCommand11";
            this.dcDangXuat.Name = "dcDangXuat";
            this.dcDangXuat.SuperTipSettings.ImageListProvider = this.dcDangXuat;
            this.dcDangXuat.Text = "Đăng xuất";
            this.dcDangXuat.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcDangXuat_Click);
            // 
            // dcKetThuc
            // 
            this.dcKetThuc.Icon = ((System.Drawing.Icon)(resources.GetObject("dcKetThuc.Icon")));
            this.dcKetThuc.Key = "dropDownCommand12";
            this.dcKetThuc.Name = "dcKetThuc";
            this.dcKetThuc.SuperTipSettings.ImageListProvider = this.dcKetThuc;
            this.dcKetThuc.Text = "Kết thúc";
            this.dcKetThuc.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.dcKetThuc_Click);
            // 
            // rtXetNghiem
            // 
            this.rtXetNghiem.Groups.AddRange(new Janus.Windows.Ribbon.RibbonGroup[] {
            this.rgXetNghiem,
            this.rgSinhThiet,
            this.rgMau,
            this.rgTeBaoTuCung,
            this.rgDOM});
            this.rtXetNghiem.Key = "rtXetNghiem";
            this.rtXetNghiem.Name = "rtXetNghiem";
            this.rtXetNghiem.Text = "Xét nghiệm";
            // 
            // rgXetNghiem
            // 
            this.rgXetNghiem.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcXetNghiem,
            this.bcCobasIT});
            this.rgXetNghiem.DialogButtonSuperTipSettings.ImageListProvider = this.rgXetNghiem;
            this.rgXetNghiem.Key = "rgXetNghiem";
            this.rgXetNghiem.Name = "rgXetNghiem";
            this.rgXetNghiem.SuperTipSettings.ImageListProvider = this.rgXetNghiem;
            // 
            // bcXetNghiem
            // 
            this.bcXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcXetNghiem.Icon")));
            this.bcXetNghiem.Key = "XetNghiem";
            this.bcXetNghiem.Name = "bcXetNghiem";
            this.bcXetNghiem.SuperTipSettings.ImageListProvider = this.bcXetNghiem;
            this.bcXetNghiem.Text = " Xét nghiệm";
            this.bcXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcXetNghiem_Click);
            // 
            // bcCobasIT
            // 
            this.bcCobasIT.Icon = ((System.Drawing.Icon)(resources.GetObject("bcCobasIT.Icon")));
            this.bcCobasIT.Key = "cobas";
            this.bcCobasIT.Name = "bcCobasIT";
            this.bcCobasIT.SuperTipSettings.ImageListProvider = this.bcCobasIT;
            this.bcCobasIT.Text = "Theo dõi kết quả từ Cobas IT";
            this.bcCobasIT.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcCobasIT_Click);
            // 
            // rgSinhThiet
            // 
            this.rgSinhThiet.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcSinhThiet,
            this.bcChanDoanGP});
            this.rgSinhThiet.DialogButtonSuperTipSettings.ImageListProvider = this.rgSinhThiet;
            this.rgSinhThiet.Key = "rgSinhThiet";
            this.rgSinhThiet.Name = "rgSinhThiet";
            this.rgSinhThiet.SuperTipSettings.ImageListProvider = this.rgSinhThiet;
            this.rgSinhThiet.Text = "Giải phẫu bệnh";
            // 
            // bcSinhThiet
            // 
            this.bcSinhThiet.Icon = ((System.Drawing.Icon)(resources.GetObject("bcSinhThiet.Icon")));
            this.bcSinhThiet.Key = "SinhThiet";
            this.bcSinhThiet.Name = "bcSinhThiet";
            this.bcSinhThiet.SuperTipSettings.ImageListProvider = this.bcSinhThiet;
            this.bcSinhThiet.Text = " Sinh thiết";
            this.bcSinhThiet.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcSinhThiet_Click);
            // 
            // bcChanDoanGP
            // 
            this.bcChanDoanGP.Icon = ((System.Drawing.Icon)(resources.GetObject("bcChanDoanGP.Icon")));
            this.bcChanDoanGP.Key = "ChanDoan";
            this.bcChanDoanGP.Name = "bcChanDoanGP";
            this.bcChanDoanGP.SuperTipSettings.ImageListProvider = this.bcChanDoanGP;
            this.bcChanDoanGP.Text = "Danh mục chẩn đoán giải phẫu";
            this.bcChanDoanGP.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcChanDoanGP_Click);
            // 
            // rgMau
            // 
            this.rgMau.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcDanhSachMau});
            this.rgMau.DialogButtonSuperTipSettings.ImageListProvider = this.rgMau;
            this.rgMau.Key = "rgMau";
            this.rgMau.Name = "rgMau";
            this.rgMau.SuperTipSettings.ImageListProvider = this.rgMau;
            // 
            // bcDanhSachMau
            // 
            this.bcDanhSachMau.Icon = ((System.Drawing.Icon)(resources.GetObject("bcDanhSachMau.Icon")));
            this.bcDanhSachMau.Key = "Mau";
            this.bcDanhSachMau.Name = "bcDanhSachMau";
            this.bcDanhSachMau.SuperTipSettings.ImageListProvider = this.bcDanhSachMau;
            this.bcDanhSachMau.Text = "Danh sách chỉ định máu";
            this.bcDanhSachMau.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcDanhSachMau_Click);
            // 
            // rgTeBaoTuCung
            // 
            this.rgTeBaoTuCung.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcTeBaoTuCung});
            this.rgTeBaoTuCung.DialogButtonSuperTipSettings.ImageListProvider = this.rgTeBaoTuCung;
            this.rgTeBaoTuCung.Key = "rgTeBaoTuCung";
            this.rgTeBaoTuCung.Name = "rgTeBaoTuCung";
            this.rgTeBaoTuCung.SuperTipSettings.ImageListProvider = this.rgTeBaoTuCung;
            // 
            // bcTeBaoTuCung
            // 
            this.bcTeBaoTuCung.Icon = ((System.Drawing.Icon)(resources.GetObject("bcTeBaoTuCung.Icon")));
            this.bcTeBaoTuCung.Key = "TBTC";
            this.bcTeBaoTuCung.Name = "bcTeBaoTuCung";
            this.bcTeBaoTuCung.SuperTipSettings.ImageListProvider = this.bcTeBaoTuCung;
            this.bcTeBaoTuCung.Text = "Tế bào tử cung";
            this.bcTeBaoTuCung.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcTeBaoTuCung_Click);
            // 
            // rgDOM
            // 
            this.rgDOM.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcDOM});
            this.rgDOM.DialogButtonSuperTipSettings.ImageListProvider = this.rgDOM;
            this.rgDOM.Key = "rgDOM";
            this.rgDOM.Name = "rgDOM";
            this.rgDOM.SuperTipSettings.ImageListProvider = this.rgDOM;
            // 
            // bcDOM
            // 
            this.bcDOM.Icon = ((System.Drawing.Icon)(resources.GetObject("bcDOM.Icon")));
            this.bcDOM.Key = "bcDOM";
            this.bcDOM.Name = "bcDOM";
            this.bcDOM.SuperTipSettings.ImageListProvider = this.bcDOM;
            this.bcDOM.Text = "Xét nghiệm đờm";
            this.bcDOM.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcDOM_Click);
            // 
            // rtKhoXetNghiem
            // 
            this.rtKhoXetNghiem.Groups.AddRange(new Janus.Windows.Ribbon.RibbonGroup[] {
            this.rgDinhNghia,
            this.rgNhapXuat,
            this.rgBaoCaoKho,
            this.rgTienIchKho});
            this.rtKhoXetNghiem.Key = "rtKhoXetNghiem";
            this.rtKhoXetNghiem.Name = "rtKhoXetNghiem";
            this.rtKhoXetNghiem.Text = "Kho xét nghiệm";
            // 
            // rgDinhNghia
            // 
            this.rgDinhNghia.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcDanhMuc,
            this.bcDinhMuc});
            this.rgDinhNghia.DialogButtonSuperTipSettings.ImageListProvider = this.rgDinhNghia;
            this.rgDinhNghia.Key = "rgDinhNghia";
            this.rgDinhNghia.Name = "rgDinhNghia";
            this.rgDinhNghia.SuperTipSettings.ImageListProvider = this.rgDinhNghia;
            this.rgDinhNghia.Text = "Định nghĩa";
            // 
            // bcDanhMuc
            // 
            this.bcDanhMuc.Icon = ((System.Drawing.Icon)(resources.GetObject("bcDanhMuc.Icon")));
            this.bcDanhMuc.Key = "QuiDoiMau";
            this.bcDanhMuc.Name = "bcDanhMuc";
            this.bcDanhMuc.SuperTipSettings.ImageListProvider = this.bcDanhMuc;
            this.bcDanhMuc.Text = " Danh mục";
            this.bcDanhMuc.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcDanhMuc_Click);
            // 
            // bcDinhMuc
            // 
            this.bcDinhMuc.Icon = ((System.Drawing.Icon)(resources.GetObject("bcDinhMuc.Icon")));
            this.bcDinhMuc.Key = "MauXN";
            this.bcDinhMuc.Name = "bcDinhMuc";
            this.bcDinhMuc.SuperTipSettings.ImageListProvider = this.bcDinhMuc;
            this.bcDinhMuc.Text = "Định mức thực hiện";
            this.bcDinhMuc.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcDinhMuc_Click);
            // 
            // rgNhapXuat
            // 
            this.rgNhapXuat.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcNhapKho,
            this.bcXuatDieuVe});
            this.rgNhapXuat.DialogButtonSuperTipSettings.ImageListProvider = this.rgNhapXuat;
            this.rgNhapXuat.Key = "rgNhapXuat";
            this.rgNhapXuat.Name = "rgNhapXuat";
            this.rgNhapXuat.SuperTipSettings.ImageListProvider = this.rgNhapXuat;
            this.rgNhapXuat.Text = "Nhập - Xuất";
            // 
            // bcNhapKho
            // 
            this.bcNhapKho.Icon = ((System.Drawing.Icon)(resources.GetObject("bcNhapKho.Icon")));
            this.bcNhapKho.Key = "NhapKho";
            this.bcNhapKho.Name = "bcNhapKho";
            this.bcNhapKho.SuperTipSettings.ImageListProvider = this.bcNhapKho;
            this.bcNhapKho.Text = " Nhập kho";
            this.bcNhapKho.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcNhapKho_Click);
            // 
            // bcXuatDieuVe
            // 
            this.bcXuatDieuVe.Icon = ((System.Drawing.Icon)(resources.GetObject("bcXuatDieuVe.Icon")));
            this.bcXuatDieuVe.Key = "XuatTra";
            this.bcXuatDieuVe.Name = "bcXuatDieuVe";
            this.bcXuatDieuVe.SuperTipSettings.ImageListProvider = this.bcXuatDieuVe;
            this.bcXuatDieuVe.Text = "Xuất điều về";
            this.bcXuatDieuVe.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcXuatDieuVe_Click);
            // 
            // rgBaoCaoKho
            // 
            this.rgBaoCaoKho.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcTonKho,
            this.bcNhapXuatTon,
            this.bcTheKho});
            this.rgBaoCaoKho.DialogButtonSuperTipSettings.ImageListProvider = this.rgBaoCaoKho;
            this.rgBaoCaoKho.Key = "rgBaoCaoKho";
            this.rgBaoCaoKho.Name = "rgBaoCaoKho";
            this.rgBaoCaoKho.SuperTipSettings.ImageListProvider = this.rgBaoCaoKho;
            this.rgBaoCaoKho.Text = "Báo cáo";
            // 
            // bcTonKho
            // 
            this.bcTonKho.Icon = ((System.Drawing.Icon)(resources.GetObject("bcTonKho.Icon")));
            this.bcTonKho.Key = "TonKho";
            this.bcTonKho.Name = "bcTonKho";
            this.bcTonKho.SuperTipSettings.ImageListProvider = this.bcTonKho;
            this.bcTonKho.Text = " Tồn kho";
            this.bcTonKho.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcTonKho_Click);
            // 
            // bcNhapXuatTon
            // 
            this.bcNhapXuatTon.Icon = ((System.Drawing.Icon)(resources.GetObject("bcNhapXuatTon.Icon")));
            this.bcNhapXuatTon.Key = "NhapXuatTon";
            this.bcNhapXuatTon.Name = "bcNhapXuatTon";
            this.bcNhapXuatTon.SuperTipSettings.ImageListProvider = this.bcNhapXuatTon;
            this.bcNhapXuatTon.Text = "Nhập - Xuất - Tồn";
            this.bcNhapXuatTon.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcNhapXuatTon_Click);
            // 
            // bcTheKho
            // 
            this.bcTheKho.Icon = ((System.Drawing.Icon)(resources.GetObject("bcTheKho.Icon")));
            this.bcTheKho.Key = "TheKho";
            this.bcTheKho.Name = "bcTheKho";
            this.bcTheKho.SuperTipSettings.ImageListProvider = this.bcTheKho;
            this.bcTheKho.Text = " Thẻ kho";
            this.bcTheKho.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcTheKho_Click);
            // 
            // rgTienIchKho
            // 
            this.rgTienIchKho.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcCatChuyenTonKho});
            this.rgTienIchKho.DialogButtonSuperTipSettings.ImageListProvider = this.rgTienIchKho;
            this.rgTienIchKho.Key = "rgTienIchKho";
            this.rgTienIchKho.Name = "rgTienIchKho";
            this.rgTienIchKho.SuperTipSettings.ImageListProvider = this.rgTienIchKho;
            this.rgTienIchKho.Text = "Tiện ích";
            // 
            // bcCatChuyenTonKho
            // 
            this.bcCatChuyenTonKho.Icon = ((System.Drawing.Icon)(resources.GetObject("bcCatChuyenTonKho.Icon")));
            this.bcCatChuyenTonKho.Key = "KetChuyen";
            this.bcCatChuyenTonKho.Name = "bcCatChuyenTonKho";
            this.bcCatChuyenTonKho.SuperTipSettings.ImageListProvider = this.bcCatChuyenTonKho;
            this.bcCatChuyenTonKho.Text = "Cắt chuyển tồn kho";
            this.bcCatChuyenTonKho.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcCatChuyenTonKho_Click);
            // 
            // rtBaoCao
            // 
            this.rtBaoCao.Groups.AddRange(new Janus.Windows.Ribbon.RibbonGroup[] {
            this.rgLuotChiDinh,
            this.rgLuotThucHien,
            this.rgChiPhi,
            this.rgBaoCaoKhac});
            this.rtBaoCao.Key = "rtBaoCao";
            this.rtBaoCao.Name = "rtBaoCao";
            this.rtBaoCao.Text = "Báo cáo";
            // 
            // rgLuotChiDinh
            // 
            this.rgLuotChiDinh.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcLuotChiDinhKhoaBS,
            this.bcLuotChiDinhXetNghiem});
            this.rgLuotChiDinh.DialogButtonSuperTipSettings.ImageListProvider = this.rgLuotChiDinh;
            this.rgLuotChiDinh.Key = "rgLuotChiDinh";
            this.rgLuotChiDinh.Name = "rgLuotChiDinh";
            this.rgLuotChiDinh.SuperTipSettings.ImageListProvider = this.rgLuotChiDinh;
            this.rgLuotChiDinh.Text = "Lượt chỉ định";
            // 
            // bcLuotChiDinhKhoaBS
            // 
            this.bcLuotChiDinhKhoaBS.Icon = ((System.Drawing.Icon)(resources.GetObject("bcLuotChiDinhKhoaBS.Icon")));
            this.bcLuotChiDinhKhoaBS.Key = "LuotChiDinhBS";
            this.bcLuotChiDinhKhoaBS.Name = "bcLuotChiDinhKhoaBS";
            this.bcLuotChiDinhKhoaBS.SuperTipSettings.ImageListProvider = this.bcLuotChiDinhKhoaBS;
            this.bcLuotChiDinhKhoaBS.Text = "Theo Khoa - Bác sĩ";
            this.bcLuotChiDinhKhoaBS.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcLuotChiDinhKhoaBS_Click);
            // 
            // bcLuotChiDinhXetNghiem
            // 
            this.bcLuotChiDinhXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcLuotChiDinhXetNghiem.Icon")));
            this.bcLuotChiDinhXetNghiem.Key = "LuotChiDinhXN";
            this.bcLuotChiDinhXetNghiem.Name = "bcLuotChiDinhXetNghiem";
            this.bcLuotChiDinhXetNghiem.SuperTipSettings.ImageListProvider = this.bcLuotChiDinhXetNghiem;
            this.bcLuotChiDinhXetNghiem.Text = "Theo xét nghiệm";
            this.bcLuotChiDinhXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcLuotChiDinhXetNghiem_Click);
            // 
            // rgLuotThucHien
            // 
            this.rgLuotThucHien.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcLuotThucHienNhanVienKhoa,
            this.bcLuotThucHienXetNghiem,
            this.bcLuotThucHienDoiTuong});
            this.rgLuotThucHien.DialogButtonSuperTipSettings.ImageListProvider = this.rgLuotThucHien;
            this.rgLuotThucHien.Key = "rgLuotThucHien";
            this.rgLuotThucHien.Name = "rgLuotThucHien";
            this.rgLuotThucHien.SuperTipSettings.ImageListProvider = this.rgLuotThucHien;
            this.rgLuotThucHien.Text = "Lượt thực hiện";
            // 
            // bcLuotThucHienNhanVienKhoa
            // 
            this.bcLuotThucHienNhanVienKhoa.Icon = ((System.Drawing.Icon)(resources.GetObject("bcLuotThucHienNhanVienKhoa.Icon")));
            this.bcLuotThucHienNhanVienKhoa.Key = "LuotXetNghiemBS";
            this.bcLuotThucHienNhanVienKhoa.Name = "bcLuotThucHienNhanVienKhoa";
            this.bcLuotThucHienNhanVienKhoa.SuperTipSettings.ImageListProvider = this.bcLuotThucHienNhanVienKhoa;
            this.bcLuotThucHienNhanVienKhoa.Text = "Theo Nhân viên - Khoa chỉ định";
            this.bcLuotThucHienNhanVienKhoa.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcLuotThucHienNhanVienKhoa_Click);
            // 
            // bcLuotThucHienXetNghiem
            // 
            this.bcLuotThucHienXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcLuotThucHienXetNghiem.Icon")));
            this.bcLuotThucHienXetNghiem.Key = "LuotXetNghiem";
            this.bcLuotThucHienXetNghiem.Name = "bcLuotThucHienXetNghiem";
            this.bcLuotThucHienXetNghiem.SuperTipSettings.ImageListProvider = this.bcLuotThucHienXetNghiem;
            this.bcLuotThucHienXetNghiem.Text = "Theo xét nghiệm";
            this.bcLuotThucHienXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcLuotThucHienXetNghiem_Click);
            // 
            // bcLuotThucHienDoiTuong
            // 
            this.bcLuotThucHienDoiTuong.Icon = ((System.Drawing.Icon)(resources.GetObject("bcLuotThucHienDoiTuong.Icon")));
            this.bcLuotThucHienDoiTuong.Key = "LuotXetNghiemDT";
            this.bcLuotThucHienDoiTuong.Name = "bcLuotThucHienDoiTuong";
            this.bcLuotThucHienDoiTuong.SuperTipSettings.ImageListProvider = this.bcLuotThucHienDoiTuong;
            this.bcLuotThucHienDoiTuong.Text = "Theo đối tượng";
            this.bcLuotThucHienDoiTuong.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcLuotThucHienDoiTuong_Click);
            // 
            // rgChiPhi
            // 
            this.rgChiPhi.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcChiPhiChiDinh,
            this.bcChiPhiThucHien,
            this.bcChuaThuPhi});
            this.rgChiPhi.DialogButtonSuperTipSettings.ImageListProvider = this.rgChiPhi;
            this.rgChiPhi.Key = "rgChiPhi";
            this.rgChiPhi.Name = "rgChiPhi";
            this.rgChiPhi.SuperTipSettings.ImageListProvider = this.rgChiPhi;
            this.rgChiPhi.Text = "Chi phí";
            // 
            // bcChiPhiChiDinh
            // 
            this.bcChiPhiChiDinh.Icon = ((System.Drawing.Icon)(resources.GetObject("bcChiPhiChiDinh.Icon")));
            this.bcChiPhiChiDinh.Key = "ChiPhiChiDinhXN";
            this.bcChiPhiChiDinh.Name = "bcChiPhiChiDinh";
            this.bcChiPhiChiDinh.SuperTipSettings.ImageListProvider = this.bcChiPhiChiDinh;
            this.bcChiPhiChiDinh.Text = "Chỉ định xét nghiệm";
            this.bcChiPhiChiDinh.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcChiPhiChiDinh_Click);
            // 
            // bcChiPhiThucHien
            // 
            this.bcChiPhiThucHien.Icon = ((System.Drawing.Icon)(resources.GetObject("bcChiPhiThucHien.Icon")));
            this.bcChiPhiThucHien.Key = "ChiPhiXN";
            this.bcChiPhiThucHien.Name = "bcChiPhiThucHien";
            this.bcChiPhiThucHien.SuperTipSettings.ImageListProvider = this.bcChiPhiThucHien;
            this.bcChiPhiThucHien.Text = "Thực hiện xét nghiệm";
            this.bcChiPhiThucHien.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcChiPhiThucHien_Click);
            // 
            // bcChuaThuPhi
            // 
            this.bcChuaThuPhi.Icon = ((System.Drawing.Icon)(resources.GetObject("bcChuaThuPhi.Icon")));
            this.bcChuaThuPhi.Key = "ChuaThuVP";
            this.bcChuaThuPhi.Name = "bcChuaThuPhi";
            this.bcChuaThuPhi.SuperTipSettings.ImageListProvider = this.bcChuaThuPhi;
            this.bcChuaThuPhi.Text = "Bệnh nhân chưa thu viện phí";
            this.bcChuaThuPhi.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcChuaThuPhi_Click);
            // 
            // rgBaoCaoKhac
            // 
            this.rgBaoCaoKhac.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcSoXetNghiem,
            this.bcSoXetNghiem14,
            this.bcTheXetNghiem,
            this.bcTieuHaoHoaChat,
            this.bcSoLanThu,
            this.bcSoSinhThiet});
            this.rgBaoCaoKhac.DialogButtonSuperTipSettings.ImageListProvider = this.rgBaoCaoKhac;
            this.rgBaoCaoKhac.Key = "rgBaoCaoKhac";
            this.rgBaoCaoKhac.Name = "rgBaoCaoKhac";
            this.rgBaoCaoKhac.SuperTipSettings.ImageListProvider = this.rgBaoCaoKhac;
            // 
            // bcSoXetNghiem
            // 
            this.bcSoXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcSoXetNghiem.Icon")));
            this.bcSoXetNghiem.Key = "SoXetNghiem";
            this.bcSoXetNghiem.Name = "bcSoXetNghiem";
            this.bcSoXetNghiem.SuperTipSettings.ImageListProvider = this.bcSoXetNghiem;
            this.bcSoXetNghiem.Text = "Sổ xét nghiệm";
            this.bcSoXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcSoXetNghiem_Click);
            // 
            // bcSoXetNghiem14
            // 
            this.bcSoXetNghiem14.Icon = ((System.Drawing.Icon)(resources.GetObject("bcSoXetNghiem14.Icon")));
            this.bcSoXetNghiem14.Key = "SoXetNghiem14";
            this.bcSoXetNghiem14.Name = "bcSoXetNghiem14";
            this.bcSoXetNghiem14.SuperTipSettings.ImageListProvider = this.bcSoXetNghiem14;
            this.bcSoXetNghiem14.Text = "Sổ xét nghiệm [14/BV-01]";
            this.bcSoXetNghiem14.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcSoXetNghiem14_Click);
            // 
            // bcTheXetNghiem
            // 
            this.bcTheXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcTheXetNghiem.Icon")));
            this.bcTheXetNghiem.Key = "TheXetNghiem";
            this.bcTheXetNghiem.Name = "bcTheXetNghiem";
            this.bcTheXetNghiem.SuperTipSettings.ImageListProvider = this.bcTheXetNghiem;
            this.bcTheXetNghiem.Text = "Thẻ xét nghiệm";
            this.bcTheXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcTheXetNghiem_Click);
            // 
            // bcTieuHaoHoaChat
            // 
            this.bcTieuHaoHoaChat.Icon = ((System.Drawing.Icon)(resources.GetObject("bcTieuHaoHoaChat.Icon")));
            this.bcTieuHaoHoaChat.Key = "TieuHaoHoaChat";
            this.bcTieuHaoHoaChat.Name = "bcTieuHaoHoaChat";
            this.bcTieuHaoHoaChat.SuperTipSettings.ImageListProvider = this.bcTieuHaoHoaChat;
            this.bcTieuHaoHoaChat.Text = "Tiêu hao hóa chất";
            this.bcTieuHaoHoaChat.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcTieuHaoHoaChat_Click);
            // 
            // bcSoLanThu
            // 
            this.bcSoLanThu.Icon = ((System.Drawing.Icon)(resources.GetObject("bcSoLanThu.Icon")));
            this.bcSoLanThu.Key = "LanThu";
            this.bcSoLanThu.Name = "bcSoLanThu";
            this.bcSoLanThu.SuperTipSettings.ImageListProvider = this.bcSoLanThu;
            this.bcSoLanThu.Text = "Bảng kê số lần thử";
            this.bcSoLanThu.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcSoLanThu_Click);
            // 
            // bcSoSinhThiet
            // 
            this.bcSoSinhThiet.Icon = ((System.Drawing.Icon)(resources.GetObject("bcSoSinhThiet.Icon")));
            this.bcSoSinhThiet.Key = "SoSinhThiet";
            this.bcSoSinhThiet.Name = "bcSoSinhThiet";
            this.bcSoSinhThiet.SuperTipSettings.ImageListProvider = this.bcSoSinhThiet;
            this.bcSoSinhThiet.Text = "Sổ giải phẫu bệnh sinh thiết";
            this.bcSoSinhThiet.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcSoSinhThiet_Click);
            // 
            // rtTienIch
            // 
            this.rtTienIch.Groups.AddRange(new Janus.Windows.Ribbon.RibbonGroup[] {
            this.rgTienIch});
            this.rtTienIch.Key = "rtTienIch";
            this.rtTienIch.Name = "rtTienIch";
            this.rtTienIch.Text = "Tiện ích";
            // 
            // rgTienIch
            // 
            this.rgTienIch.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcChonNhanVien,
            this.bcNhatKy,
            this.bcDuTruHoaChat,
            this.bcDuTruThuocVT,
            this.bcHuyKetQua,
            this.bcCapNhatCauTruc,
            this.bcMauXetNghiem,
            this.bcTamNgungXetNghiem});
            this.rgTienIch.DialogButtonSuperTipSettings.ImageListProvider = this.rgTienIch;
            this.rgTienIch.Key = "rgTienIch";
            this.rgTienIch.Name = "rgTienIch";
            this.rgTienIch.SuperTipSettings.ImageListProvider = this.rgTienIch;
            // 
            // bcChonNhanVien
            // 
            this.bcChonNhanVien.Icon = ((System.Drawing.Icon)(resources.GetObject("bcChonNhanVien.Icon")));
            this.bcChonNhanVien.Key = "BacSi";
            this.bcChonNhanVien.Name = "bcChonNhanVien";
            this.bcChonNhanVien.SuperTipSettings.ImageListProvider = this.bcChonNhanVien;
            this.bcChonNhanVien.Text = "Chọn nhân viên thực hiện";
            this.bcChonNhanVien.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcChonNhanVien_Click);
            // 
            // bcNhatKy
            // 
            this.bcNhatKy.Icon = ((System.Drawing.Icon)(resources.GetObject("bcNhatKy.Icon")));
            this.bcNhatKy.Key = "NhatKy";
            this.bcNhatKy.Name = "bcNhatKy";
            this.bcNhatKy.SuperTipSettings.ImageListProvider = this.bcNhatKy;
            this.bcNhatKy.Text = "Nhật ký thao tác";
            this.bcNhatKy.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcNhatKy_Click);
            // 
            // bcDuTruHoaChat
            // 
            this.bcDuTruHoaChat.Icon = ((System.Drawing.Icon)(resources.GetObject("bcDuTruHoaChat.Icon")));
            this.bcDuTruHoaChat.Key = "DuTru";
            this.bcDuTruHoaChat.Name = "bcDuTruHoaChat";
            this.bcDuTruHoaChat.SuperTipSettings.ImageListProvider = this.bcDuTruHoaChat;
            this.bcDuTruHoaChat.Text = "Dự trù hóa chất";
            this.bcDuTruHoaChat.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcDuTruHoaChat_Click);
            // 
            // bcDuTruThuocVT
            // 
            this.bcDuTruThuocVT.Icon = ((System.Drawing.Icon)(resources.GetObject("bcDuTruThuocVT.Icon")));
            this.bcDuTruThuocVT.Key = "DuTruVT";
            this.bcDuTruThuocVT.Name = "bcDuTruThuocVT";
            this.bcDuTruThuocVT.SuperTipSettings.ImageListProvider = this.bcDuTruThuocVT;
            this.bcDuTruThuocVT.Text = "Dự trù thuốc, vật tư";
            this.bcDuTruThuocVT.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcDuTruThuocVT_Click);
            // 
            // bcHuyKetQua
            // 
            this.bcHuyKetQua.Icon = ((System.Drawing.Icon)(resources.GetObject("bcHuyKetQua.Icon")));
            this.bcHuyKetQua.Key = "HuyKetQua";
            this.bcHuyKetQua.Name = "bcHuyKetQua";
            this.bcHuyKetQua.SuperTipSettings.ImageListProvider = this.bcHuyKetQua;
            this.bcHuyKetQua.Text = "Hủy kết quả";
            this.bcHuyKetQua.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcHuyKetQua_Click);
            // 
            // bcCapNhatCauTruc
            // 
            this.bcCapNhatCauTruc.Icon = ((System.Drawing.Icon)(resources.GetObject("bcCapNhatCauTruc.Icon")));
            this.bcCapNhatCauTruc.Key = "CapNhatCauTruc";
            this.bcCapNhatCauTruc.Name = "bcCapNhatCauTruc";
            this.bcCapNhatCauTruc.SuperTipSettings.ImageListProvider = this.bcCapNhatCauTruc;
            this.bcCapNhatCauTruc.Text = "Cập nhật cấu trúc";
            this.bcCapNhatCauTruc.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcCapNhatCauTruc_Click);
            // 
            // bcMauXetNghiem
            // 
            this.bcMauXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcMauXetNghiem.Icon")));
            this.bcMauXetNghiem.Key = "Mau2";
            this.bcMauXetNghiem.Name = "bcMauXetNghiem";
            this.bcMauXetNghiem.SuperTipSettings.ImageListProvider = this.bcMauXetNghiem;
            this.bcMauXetNghiem.Text = "Mẫu xét nghiệm";
            this.bcMauXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcMauXetNghiem_Click);
            // 
            // bcTamNgungXetNghiem
            // 
            this.bcTamNgungXetNghiem.Icon = ((System.Drawing.Icon)(resources.GetObject("bcTamNgungXetNghiem.Icon")));
            this.bcTamNgungXetNghiem.Key = "TamNgungXN";
            this.bcTamNgungXetNghiem.Name = "bcTamNgungXetNghiem";
            this.bcTamNgungXetNghiem.SuperTipSettings.ImageListProvider = this.bcTamNgungXetNghiem;
            this.bcTamNgungXetNghiem.Text = "Tạm ngưng xét nghiệm";
            this.bcTamNgungXetNghiem.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcTamNgungXetNghiem_Click);
            // 
            // rtTroGiup
            // 
            this.rtTroGiup.Groups.AddRange(new Janus.Windows.Ribbon.RibbonGroup[] {
            this.rgTroGiup});
            this.rtTroGiup.Key = "rtTroGiup";
            this.rtTroGiup.Name = "rtTroGiup";
            this.rtTroGiup.Text = "Trợ giúp";
            // 
            // rgTroGiup
            // 
            this.rgTroGiup.Commands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.bcHuongDanSuDung,
            this.bcGioiThieu,
            this.bcRemote});
            this.rgTroGiup.DialogButtonSuperTipSettings.ImageListProvider = this.rgTroGiup;
            this.rgTroGiup.Key = "rgTroGiup";
            this.rgTroGiup.Name = "rgTroGiup";
            this.rgTroGiup.SuperTipSettings.ImageListProvider = this.rgTroGiup;
            // 
            // bcHuongDanSuDung
            // 
            this.bcHuongDanSuDung.Icon = ((System.Drawing.Icon)(resources.GetObject("bcHuongDanSuDung.Icon")));
            this.bcHuongDanSuDung.Key = "HuongDan";
            this.bcHuongDanSuDung.Name = "bcHuongDanSuDung";
            this.bcHuongDanSuDung.SuperTipSettings.ImageListProvider = this.bcHuongDanSuDung;
            this.bcHuongDanSuDung.Text = "Hướng dẫn sử dụng";
            // 
            // bcGioiThieu
            // 
            this.bcGioiThieu.Icon = ((System.Drawing.Icon)(resources.GetObject("bcGioiThieu.Icon")));
            this.bcGioiThieu.Key = "ThongTin";
            this.bcGioiThieu.Name = "bcGioiThieu";
            this.bcGioiThieu.SuperTipSettings.ImageListProvider = this.bcGioiThieu;
            this.bcGioiThieu.Text = " Giới thiệu";
            this.bcGioiThieu.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcGioiThieu_Click);
            // 
            // bcRemote
            // 
            this.bcRemote.Icon = ((System.Drawing.Icon)(resources.GetObject("bcRemote.Icon")));
            this.bcRemote.Key = "Remote";
            this.bcRemote.Name = "bcRemote";
            this.bcRemote.SuperTipSettings.ImageListProvider = this.bcRemote;
            this.bcRemote.Text = "Hỗ trợ từ xa";
            this.bcRemote.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.bcRemote_Click);
            // 
            // uiPanelManager
            // 
            this.uiPanelManager.ContainerControl = this;
            this.uiPanelManager.PanelPadding.Bottom = 0;
            this.uiPanelManager.PanelPadding.Left = 0;
            this.uiPanelManager.PanelPadding.Right = 0;
            this.uiPanelManager.PanelPadding.Top = 0;
            this.uiPanelManager.TabbedMdi = true;
            this.uiPanelManager.TabbedMdiSettings.ShowCloseButton = false;
            this.uiPanelManager.TabbedMdiSettings.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2010;
            this.uiPanelManager.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2010;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ImageSize = new System.Drawing.Size(16, 16);
            this.ribbonStatusBar.LeftPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.sbpThangLV,
            this.sbpUsername,
            this.sbpCopyRight});
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 604);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Office2007CustomColor = System.Drawing.Color.Empty;
            this.ribbonStatusBar.RightPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.sbpThongTin});
            this.ribbonStatusBar.ShowToolTips = false;
            this.ribbonStatusBar.Size = new System.Drawing.Size(892, 23);
            // 
            // ribbonStatusBar.SuperTipComponent
            // 
            this.ribbonStatusBar.SuperTipComponent.AutoPopDelay = 2000;
            this.ribbonStatusBar.SuperTipComponent.ImageList = null;
            this.ribbonStatusBar.TabIndex = 7;
            this.ribbonStatusBar.UseCompatibleTextRendering = false;
            // 
            // sbpThangLV
            // 
            this.sbpThangLV.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpThangLV.Icon")));
            this.sbpThangLV.Key = "sbpThangLV";
            this.sbpThangLV.Name = "sbpThangLV";
            this.sbpThangLV.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Large;
            this.sbpThangLV.SuperTipSettings.ImageListProvider = this.sbpThangLV;
            this.sbpThangLV.Text = "Ngày :              – Tháng : ";
            this.sbpThangLV.Width = 230;
            // 
            // sbpUsername
            // 
            this.sbpUsername.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpUsername.Icon")));
            this.sbpUsername.Key = "statusBarPanel1";
            this.sbpUsername.Name = "sbpUsername";
            this.sbpUsername.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Large;
            this.sbpUsername.SuperTipSettings.ImageListProvider = this.sbpUsername;
            this.sbpUsername.Text = "";
            this.sbpUsername.Width = 250;
            // 
            // sbpCopyRight
            // 
            this.sbpCopyRight.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpCopyRight.Icon")));
            this.sbpCopyRight.Key = "sbpCopyRight";
            this.sbpCopyRight.Name = "sbpCopyRight";
            this.sbpCopyRight.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Large;
            this.sbpCopyRight.SuperTipSettings.ImageListProvider = this.sbpCopyRight;
            this.sbpCopyRight.Text = "Bản quyền © 2015-2022 thuộc về LORDELIX";
            this.sbpCopyRight.Width = 265;
            this.sbpCopyRight.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.sbpCopyRight_Click);
            // 
            // sbpThongTin
            // 
            this.sbpThongTin.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpThongTin.Icon")));
            this.sbpThongTin.Key = "sbpThongTin";
            this.sbpThongTin.Name = "sbpThongTin";
            this.sbpThongTin.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Large;
            this.sbpThongTin.SuperTipSettings.ImageListProvider = this.sbpThongTin;
            this.sbpThongTin.Text = "Phiên bản";
            this.sbpThongTin.Width = 110;
            this.sbpThongTin.Click += new Janus.Windows.Ribbon.CommandEventHandler(this.sbpThongTin_Click);
            // 
            // pbCYVOVO
            // 
            this.pbCYVOVO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCYVOVO.BackColor = System.Drawing.Color.Transparent;
            this.pbCYVOVO.Image = global::LORDELIX.Laboratory.Properties.Resources.logo_DH;
            this.pbCYVOVO.Location = new System.Drawing.Point(736, 460);
            this.pbCYVOVO.Name = "pbCYVOVO";
            this.pbCYVOVO.Size = new System.Drawing.Size(83, 80);
            this.pbCYVOVO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCYVOVO.TabIndex = 9;
            this.pbCYVOVO.TabStop = false;
            // 
            // FrmMain2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 627);
            this.Controls.Add(this.pbCYVOVO);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "FrmMain2";
            this.Text = "LORDELIX.HIS [Laboratory]";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain2_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCYVOVO)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
