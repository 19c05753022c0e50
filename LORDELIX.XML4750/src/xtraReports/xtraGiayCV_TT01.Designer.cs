namespace LORDELIX.XML4750.xtraReports {
    public class xtraGiayCV_TT01 : DevExpress.XtraReports.UI.XtraReport {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel57;
        private DevExpress.XtraReports.Parameters.Parameter thuthuat;
        private DevExpress.XtraReports.UI.XRLabel xrLabel56;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox2;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private DevExpress.XtraReports.Parameters.Parameter khongphuhop;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
        private DevExpress.XtraReports.Parameters.Parameter phuhop;
        private DevExpress.XtraReports.UI.XRLabel xrLabel34;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.UI.XRLabel xrLabel35;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.Parameters.Parameter mathe;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.Parameters.Parameter noilamviec;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.Parameters.Parameter nghenghiep;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.Parameters.Parameter quoctich;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.Parameters.Parameter dantoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.Parameters.Parameter namsinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel38;
        private DevExpress.XtraReports.Parameters.Parameter gioitinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox2;
        private DevExpress.XtraReports.Parameters.Parameter khongxd;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel31;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.Parameters.Parameter hoten;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox1;
        private DevExpress.XtraReports.Parameters.Parameter hethan;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel55;
        private DevExpress.XtraReports.Parameters.Parameter gioin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel25;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.Parameters.Parameter benhvien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.Parameters.Parameter soyt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.Parameters.Parameter tieude;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel54;
        private DevExpress.XtraReports.Parameters.Parameter giamdoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.Parameters.Parameter ngaythang;
        private DevExpress.XtraReports.Parameters.Parameter sogct;
        private DevExpress.XtraReports.Parameters.Parameter chuoibh;
        private DevExpress.XtraReports.Parameters.Parameter chandoan;
        private DevExpress.XtraReports.Parameters.Parameter benhviennhan;
        private DevExpress.XtraReports.Parameters.Parameter quochieu;
        private DevExpress.XtraReports.Parameters.Parameter subquochieu;
        private DevExpress.XtraReports.Parameters.Parameter makb;
        private DevExpress.XtraReports.Parameters.Parameter soluu;
        private DevExpress.XtraReports.Parameters.Parameter cv_benhvientrungtam;
        private DevExpress.XtraReports.Parameters.Parameter ngayhethan;
        private DevExpress.XtraReports.Parameters.Parameter tuyen;
        private DevExpress.XtraReports.Parameters.Parameter tungaykh;
        private DevExpress.XtraReports.Parameters.Parameter denngaykh;
        private DevExpress.XtraReports.Parameters.Parameter bvtt;
        private DevExpress.XtraReports.Parameters.Parameter dauhieuls;
        private DevExpress.XtraReports.Parameters.Parameter xetnghiem;
        private DevExpress.XtraReports.Parameters.Parameter thuoc;
        private DevExpress.XtraReports.Parameters.Parameter tinhtrang;
        private DevExpress.XtraReports.Parameters.Parameter huongdt;
        private DevExpress.XtraReports.Parameters.Parameter tgchuyen;
        private DevExpress.XtraReports.Parameters.Parameter phuongtien;
        private DevExpress.XtraReports.Parameters.Parameter nguoichuyen;
        private DevExpress.XtraReports.Parameters.Parameter daidien;
        private DevExpress.XtraReports.Parameters.Parameter bacsi;
        private DevExpress.XtraReports.Parameters.Parameter giatri01nam;
        private DevExpress.XtraReports.Parameters.Parameter cosokcb;
        private DevExpress.XtraReports.Parameters.Parameter cap;
        private DevExpress.XtraReports.Parameters.Parameter tungay_denngay;
        private LORDELIX.XML4750.Dataset.ToaThuoc toaThuoc1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private System.ComponentModel.IContainer components = null;
        public xtraGiayCV_TT01() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            thuthuat = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            xrPictureBox2 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            khongphuhop = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            phuhop = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            mathe = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            noilamviec = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            nghenghiep = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            quoctich = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            dantoc = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            namsinh = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            gioitinh = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrCheckBox2 = new DevExpress.XtraReports.UI.XRCheckBox();
            khongxd = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            diachi = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            hoten = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrCheckBox1 = new DevExpress.XtraReports.UI.XRCheckBox();
            hethan = new DevExpress.XtraReports.Parameters.Parameter();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            gioin = new DevExpress.XtraReports.Parameters.Parameter();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            benhvien = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            soyt = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            tieude = new DevExpress.XtraReports.Parameters.Parameter();
            ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            giamdoc = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            ngaythang = new DevExpress.XtraReports.Parameters.Parameter();
            sogct = new DevExpress.XtraReports.Parameters.Parameter();
            chuoibh = new DevExpress.XtraReports.Parameters.Parameter();
            chandoan = new DevExpress.XtraReports.Parameters.Parameter();
            benhviennhan = new DevExpress.XtraReports.Parameters.Parameter();
            quochieu = new DevExpress.XtraReports.Parameters.Parameter();
            subquochieu = new DevExpress.XtraReports.Parameters.Parameter();
            makb = new DevExpress.XtraReports.Parameters.Parameter();
            soluu = new DevExpress.XtraReports.Parameters.Parameter();
            cv_benhvientrungtam = new DevExpress.XtraReports.Parameters.Parameter();
            ngayhethan = new DevExpress.XtraReports.Parameters.Parameter();
            tuyen = new DevExpress.XtraReports.Parameters.Parameter();
            tungaykh = new DevExpress.XtraReports.Parameters.Parameter();
            denngaykh = new DevExpress.XtraReports.Parameters.Parameter();
            bvtt = new DevExpress.XtraReports.Parameters.Parameter();
            dauhieuls = new DevExpress.XtraReports.Parameters.Parameter();
            xetnghiem = new DevExpress.XtraReports.Parameters.Parameter();
            thuoc = new DevExpress.XtraReports.Parameters.Parameter();
            tinhtrang = new DevExpress.XtraReports.Parameters.Parameter();
            huongdt = new DevExpress.XtraReports.Parameters.Parameter();
            tgchuyen = new DevExpress.XtraReports.Parameters.Parameter();
            phuongtien = new DevExpress.XtraReports.Parameters.Parameter();
            nguoichuyen = new DevExpress.XtraReports.Parameters.Parameter();
            daidien = new DevExpress.XtraReports.Parameters.Parameter();
            bacsi = new DevExpress.XtraReports.Parameters.Parameter();
            giatri01nam = new DevExpress.XtraReports.Parameters.Parameter();
            cosokcb = new DevExpress.XtraReports.Parameters.Parameter();
            cap = new DevExpress.XtraReports.Parameters.Parameter();
            tungay_denngay = new DevExpress.XtraReports.Parameters.Parameter();
            toaThuoc1 = new LORDELIX.XML4750.Dataset.ToaThuoc();
            xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)toaThuoc1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel23,
            xrLabel57,
            xrLabel56,
            xrPictureBox2,
            xrPictureBox1,
            xrLabel53,
            xrLabel52,
            xrLabel34,
            xrLabel14,
            xrLabel13,
            xrLabel51,
            xrLabel50,
            xrLabel49,
            xrLabel35,
            xrLabel33,
            xrLabel22,
            xrLabel20,
            xrLabel18,
            xrLabel16,
            xrLabel12,
            xrLabel15,
            xrLabel48,
            xrLabel47,
            xrLabel19,
            xrLabel46,
            xrLabel45,
            xrLabel44,
            xrLabel43,
            xrLabel42,
            xrLabel17,
            xrLabel9,
            xrLabel40,
            xrLabel38,
            xrLabel37,
            xrLabel36,
            xrLabel6,
            xrCheckBox2,
            xrLabel5,
            xrLabel32,
            xrLabel31,
            xrLabel11,
            xrLabel10,
            xrLabel26,
            xrLabel8,
            xrCheckBox1});
            Detail.HeightF = 646.2946f;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(1.280149f, 573.1946f);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel23.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel23.StylePriority.UseTextAlignment = false;
            xrLabel23.Text = "- Trường hợp chuyển cơ sở khám bệnh, chữa bệnh có giá trị trong 01 năm (có/không):" +
                " [Parameters.giatri01nam]";
            xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel57.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel57.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel57.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(thuthuat, "Text", "")});
            xrLabel57.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(1.280149f, 328.1945f);
            xrLabel57.Multiline = true;
            xrLabel57.Name = "xrLabel57";
            xrLabel57.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel57.SizeF = new System.Drawing.SizeF(753.7201f, 22.99997f);
            xrLabel57.StylePriority.UseBorderDashStyle = false;
            xrLabel57.StylePriority.UseBorders = false;
            xrLabel57.StylePriority.UseFont = false;
            xrLabel57.StylePriority.UsePadding = false;
            xrLabel57.StylePriority.UseTextAlignment = false;
            xrLabel57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            thuthuat.Description = "thuthuat";
            thuthuat.Name = "thuthuat";
            xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(1.280046f, 353.1945f);
            xrLabel56.Name = "xrLabel56";
            xrLabel56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel56.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel56.StylePriority.UseTextAlignment = false;
            xrLabel56.Text = "- Kỹ thuật, thuốc điều trị chính đã sử dụng (*): [Parameters.thuoc]";
            xrLabel56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrPictureBox2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "dtMavach.mot")});
            xrPictureBox2.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.BottomRight;
            xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(8.000009f, 436.1945f);
            xrPictureBox2.Name = "xrPictureBox2";
            xrPictureBox2.SizeF = new System.Drawing.SizeF(24.27779f, 22.99997f);
            xrPictureBox1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "dtMavach.hai")});
            xrPictureBox1.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.BottomRight;
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(8.000009f, 502.1946f);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(24.27779f, 22.99997f);
            xrLabel53.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel53.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(khongphuhop, "Text", "")});
            xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(461.1367f, 482.1947f);
            xrLabel53.Name = "xrLabel53";
            xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel53.SizeF = new System.Drawing.SizeF(21.18167f, 21.99994f);
            xrLabel53.StylePriority.UseBorders = false;
            xrLabel53.StylePriority.UseTextAlignment = false;
            xrLabel53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            khongphuhop.Description = "khongphuhop";
            khongphuhop.Name = "khongphuhop";
            xrLabel52.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel52.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(phuhop, "Text", "")});
            xrLabel52.LocationFloat = new DevExpress.Utils.PointFloat(460.5641f, 458.1945f);
            xrLabel52.Name = "xrLabel52";
            xrLabel52.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel52.SizeF = new System.Drawing.SizeF(21.18167f, 21.99994f);
            xrLabel52.StylePriority.UseBorders = false;
            xrLabel52.StylePriority.UseTextAlignment = false;
            xrLabel52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            phuhop.Description = "phuhop";
            phuhop.Name = "phuhop";
            xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(1.279978f, 620.1948f);
            xrLabel34.Name = "xrLabel34";
            xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel34.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel34.StylePriority.UseTextAlignment = false;
            xrLabel34.Text = "- Họ tên, chức danh, trình độ chuyên môn của người hộ tống (nếu có): [Parameters.n" +
                "guoichuyen]";
            xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(0f, 597.1948f);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel14.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "- Phương tiện vận chuyển: [Parameters.phuongtien]";
            xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0f, 550.1946f);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel13.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "- Chuyển cơ sở khám bệnh, chữa bệnh hồi: [Parameters.tgchuyen]";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(34.27779f, 504.1946f);
            xrLabel51.Name = "xrLabel51";
            xrLabel51.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel51.SizeF = new System.Drawing.SizeF(720.7224f, 23.00006f);
            xrLabel51.StylePriority.UseTextAlignment = false;
            xrLabel51.Text = "Theo yêu cầu của người bệnh hoặc người đại điện hợp pháp của người bệnh.";
            xrLabel51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel50.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(34.27779f, 481.1945f);
            xrLabel50.Name = "xrLabel50";
            xrLabel50.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel50.SizeF = new System.Drawing.SizeF(426.8589f, 23.00003f);
            xrLabel50.StylePriority.UseFont = false;
            xrLabel50.StylePriority.UseTextAlignment = false;
            xrLabel50.Text = "b) Không phù hợp với khả năng đáp ứng của cơ sở khám bệnh, chữa bệnh";
            xrLabel50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel49.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(36.27779f, 458.1945f);
            xrLabel49.Name = "xrLabel49";
            xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel49.SizeF = new System.Drawing.SizeF(362.468f, 23.00003f);
            xrLabel49.StylePriority.UseFont = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            xrLabel49.Text = "a) Phù hợp với quy định chuyển cấp chuyên môn kỹ thuật (**)";
            xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel35.BorderWidth = 0.5F;
            xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(34.27779f, 435.1945f);
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel35.SizeF = new System.Drawing.SizeF(720.7224f, 23.00003f);
            xrLabel35.StylePriority.UseBorderWidth = false;
            xrLabel35.StylePriority.UseTextAlignment = false;
            xrLabel35.Text = "Đủ điều kiện chuyển cơ sở khám bệnh, chữa bệnh:";
            xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(1.279978f, 527.1946f);
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel33.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrLabel33.Text = "- Hướng điều trị: [Parameters.huongdt]";
            xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(0f, 399.1945f);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel22.SizeF = new System.Drawing.SizeF(753.7202f, 35.00003f);
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "- Lí do chuyển cơ sở khám bệnh, chữa bệnh: Khoan tròn vào mục 1 hoặc 2 lý do chuyể" +
                "n cơ sở khám bệnh, chữa bệnh. Trường hợp chọn mục 1, đánh dấu (X) vào ô tương ứng" +
                ".";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(0f, 376.1945f);
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel20.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel20.StylePriority.UseTextAlignment = false;
            xrLabel20.Text = "- Tình trạng người bệnh lúc chuyển tuyến: [Parameters.tinhtrang]";
            xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(0.2243335f, 305.1945f);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel18.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "- Phương pháp, thủ thuật đã thực hiện (nếu có):";
            xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(0.0001192093f, 282.1945f);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel16.SizeF = new System.Drawing.SizeF(753.72f, 23.00003f);
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "- Chẩn đoán (bệnh chính): [Parameters.chandoan]";
            xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(0.2243335f, 259.1944f);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel12.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "- Tóm tắt kết quả xét nghiệm, cận lâm sàng chính có giá trị chẩn đoán, theo dõi đi" +
                "ều trị: [Parameters.xetnghiem]";
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(0f, 236.1944f);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel15.SizeF = new System.Drawing.SizeF(753.7202f, 23.00003f);
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "- Tóm tắt dấu hiệu lâm sàng: [Parameters.dauhieuls]";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel48.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(0f, 213.1944f);
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel48.SizeF = new System.Drawing.SizeF(287.5f, 22.99999f);
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            xrLabel48.Text = "TÓM TẮT BỆNH ÁN";
            xrLabel48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(0f, 117.1944f);
            xrLabel47.Name = "xrLabel47";
            xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel47.SizeF = new System.Drawing.SizeF(755.0001f, 22.99998f);
            xrLabel47.StylePriority.UseTextAlignment = false;
            xrLabel47.Text = "- Thời hạn sử dụng của thẻ bảo hiểm y tế đến [Parameters.ngayhethan]";
            xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel19.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel19.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel19.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(mathe, "Text", "")});
            xrLabel19.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(129.2778f, 94.19446f);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel19.SizeF = new System.Drawing.SizeF(625.7224f, 23.00001f);
            xrLabel19.StylePriority.UseBorderDashStyle = false;
            xrLabel19.StylePriority.UseBorders = false;
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.StylePriority.UsePadding = false;
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            mathe.Name = "mathe";
            xrLabel46.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel46.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel46.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(noilamviec, "Text", "")});
            xrLabel46.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(471.829f, 71.1946f);
            xrLabel46.Name = "xrLabel46";
            xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel46.SizeF = new System.Drawing.SizeF(283.171f, 23f);
            xrLabel46.StylePriority.UseBorderDashStyle = false;
            xrLabel46.StylePriority.UseBorders = false;
            xrLabel46.StylePriority.UseFont = false;
            xrLabel46.StylePriority.UsePadding = false;
            xrLabel46.StylePriority.UseTextAlignment = false;
            xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            noilamviec.Name = "noilamviec";
            xrLabel45.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel45.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(nghenghiep, "Text", "")});
            xrLabel45.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(87.27778f, 71.19447f);
            xrLabel45.Name = "xrLabel45";
            xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel45.SizeF = new System.Drawing.SizeF(303.7478f, 23f);
            xrLabel45.StylePriority.UseBorderDashStyle = false;
            xrLabel45.StylePriority.UseBorders = false;
            xrLabel45.StylePriority.UseFont = false;
            xrLabel45.StylePriority.UsePadding = false;
            xrLabel45.StylePriority.UseTextAlignment = false;
            xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            nghenghiep.Name = "nghenghiep";
            xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(391.0256f, 71.19443f);
            xrLabel44.Name = "xrLabel44";
            xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel44.SizeF = new System.Drawing.SizeF(80.80341f, 22.99998f);
            xrLabel44.StylePriority.UseTextAlignment = false;
            xrLabel44.Text = "Nơi làm việc:";
            xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel43.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel43.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel43.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(quoctich, "Text", "")});
            xrLabel43.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(461.1367f, 48.19459f);
            xrLabel43.Name = "xrLabel43";
            xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel43.SizeF = new System.Drawing.SizeF(292.8077f, 23f);
            xrLabel43.StylePriority.UseBorderDashStyle = false;
            xrLabel43.StylePriority.UseBorders = false;
            xrLabel43.StylePriority.UseFont = false;
            xrLabel43.StylePriority.UsePadding = false;
            xrLabel43.StylePriority.UseTextAlignment = false;
            xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            quoctich.Name = "quoctich";
            xrLabel42.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel42.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel42.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(dantoc, "Text", "")});
            xrLabel42.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(70.1111f, 48.19444f);
            xrLabel42.Name = "xrLabel42";
            xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel42.SizeF = new System.Drawing.SizeF(320.9145f, 23f);
            xrLabel42.StylePriority.UseBorderDashStyle = false;
            xrLabel42.StylePriority.UseBorders = false;
            xrLabel42.StylePriority.UseFont = false;
            xrLabel42.StylePriority.UsePadding = false;
            xrLabel42.StylePriority.UseTextAlignment = false;
            xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            dantoc.Name = "dantoc";
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(391.0256f, 48.19444f);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel17.SizeF = new System.Drawing.SizeF(70.11112f, 22.99999f);
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = "Quốc tịch:";
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(0f, 48.19447f);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel9.SizeF = new System.Drawing.SizeF(70.11112f, 22.99999f);
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "- Dân tộc:";
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel40.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel40.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel40.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(namsinh, "Text", "")});
            xrLabel40.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(675.8016f, 2.194405f);
            xrLabel40.Name = "xrLabel40";
            xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel40.SizeF = new System.Drawing.SizeF(79.19849f, 23f);
            xrLabel40.StylePriority.UseBorderDashStyle = false;
            xrLabel40.StylePriority.UseBorders = false;
            xrLabel40.StylePriority.UseFont = false;
            xrLabel40.StylePriority.UsePadding = false;
            xrLabel40.StylePriority.UseTextAlignment = false;
            xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            namsinh.Name = "namsinh";
            xrLabel38.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel38.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel38.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(gioitinh, "Text", "")});
            xrLabel38.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(557.8107f, 2.194595f);
            xrLabel38.Name = "xrLabel38";
            xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel38.SizeF = new System.Drawing.SizeF(50.19849f, 23f);
            xrLabel38.StylePriority.UseBorderDashStyle = false;
            xrLabel38.StylePriority.UseBorders = false;
            xrLabel38.StylePriority.UseFont = false;
            xrLabel38.StylePriority.UsePadding = false;
            xrLabel38.StylePriority.UseTextAlignment = false;
            xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            gioitinh.Name = "gioitinh";
            xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(505.8247f, 2.1945f);
            xrLabel37.Name = "xrLabel37";
            xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel37.SizeF = new System.Drawing.SizeF(51.98608f, 23f);
            xrLabel37.StylePriority.UseTextAlignment = false;
            xrLabel37.Text = "Nam/nữ:";
            xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(608.6667f, 2.194405f);
            xrLabel36.Name = "xrLabel36";
            xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel36.SizeF = new System.Drawing.SizeF(65.52777f, 23f);
            xrLabel36.StylePriority.UseTextAlignment = false;
            xrLabel36.Text = "Năm sinh:";
            xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0.2243335f, 163.1944f);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel6.SizeF = new System.Drawing.SizeF(331.5215f, 22.99998f);
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "- Đã được khám bệnh, điều trị:";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrCheckBox2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(khongxd, "CheckState", "")});
            xrCheckBox2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            xrCheckBox2.LocationFloat = new DevExpress.Utils.PointFloat(212.4226f, 140.1944f);
            xrCheckBox2.Name = "xrCheckBox2";
            xrCheckBox2.SizeF = new System.Drawing.SizeF(162.7222f, 23f);
            xrCheckBox2.StylePriority.UseTextAlignment = false;
            xrCheckBox2.Text = "Không xác định thời hạn:";
            khongxd.Name = "khongxd";
            khongxd.Type = typeof(bool);
            khongxd.ValueInfo = "False";
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0f, 94.19444f);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel5.SizeF = new System.Drawing.SizeF(129.2778f, 22.99998f);
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "- Số thẻ bảo hiểm y tế:";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel32.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel32.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel32.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(1.280299f, 186.1944f);
            xrLabel32.Multiline = true;
            xrLabel32.Name = "xrLabel32";
            xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel32.SizeF = new System.Drawing.SizeF(753.7201f, 22.99997f);
            xrLabel32.StylePriority.UseBorderDashStyle = false;
            xrLabel32.StylePriority.UseBorders = false;
            xrLabel32.StylePriority.UseFont = false;
            xrLabel32.StylePriority.UsePadding = false;
            xrLabel32.StylePriority.UseTextAlignment = false;
            xrLabel32.Text = "[Parameters.bvtt]\r\n+ Tại [Parameters.cosokcb] ([Parameters.cap]) [Parameters.tungay_denngay]";
            xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel31.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel31.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel31.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(diachi, "Text", "")});
            xrLabel31.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(70.11109f, 25.19458f);
            xrLabel31.Name = "xrLabel31";
            xrLabel31.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel31.SizeF = new System.Drawing.SizeF(683.8334f, 23.00001f);
            xrLabel31.StylePriority.UseBorderDashStyle = false;
            xrLabel31.StylePriority.UseBorders = false;
            xrLabel31.StylePriority.UseFont = false;
            xrLabel31.StylePriority.UsePadding = false;
            xrLabel31.StylePriority.UseTextAlignment = false;
            xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            diachi.Name = "diachi";
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(0f, 71.19448f);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel11.SizeF = new System.Drawing.SizeF(87.2778f, 22.99998f);
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "- Nghề nghiệp:";
            xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(0f, 25.19449f);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel10.SizeF = new System.Drawing.SizeF(70.11112f, 22.99999f);
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "- Địa chỉ:";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrLabel26.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel26.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(hoten, "Text", "")});
            xrLabel26.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(159.9188f, 2.194405f);
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel26.SizeF = new System.Drawing.SizeF(345.9059f, 23f);
            xrLabel26.StylePriority.UseBorderDashStyle = false;
            xrLabel26.StylePriority.UseBorders = false;
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UsePadding = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            hoten.Name = "hoten";
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(0f, 2.194484f);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel8.SizeF = new System.Drawing.SizeF(159.9188f, 23f);
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "- Họ và tên người bệnh :";
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrCheckBox1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(hethan, "CheckState", "")});
            xrCheckBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            xrCheckBox1.LocationFloat = new DevExpress.Utils.PointFloat(34.27779f, 140.1944f);
            xrCheckBox1.Name = "xrCheckBox1";
            xrCheckBox1.SizeF = new System.Drawing.SizeF(100f, 23f);
            xrCheckBox1.StylePriority.UseTextAlignment = false;
            xrCheckBox1.Text = "Hết thời hạn:";
            hethan.Name = "hethan";
            hethan.Type = typeof(bool);
            hethan.ValueInfo = "False";
            TopMargin.HeightF = 27F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel55});
            BottomMargin.HeightF = 40F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrLabel55.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(gioin, "Text", "")});
            xrLabel55.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            xrLabel55.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            xrLabel55.Name = "xrLabel55";
            xrLabel55.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel55.SizeF = new System.Drawing.SizeF(331.5215f, 17.99998f);
            xrLabel55.StylePriority.UseFont = false;
            xrLabel55.StylePriority.UseTextAlignment = false;
            xrLabel55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            gioin.Description = "gioin";
            gioin.Name = "gioin";
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel29,
            xrLabel28,
            xrLabel27,
            xrLabel25,
            xrLine1,
            xrLabel3,
            xrLabel2,
            xrLabel1,
            xrLabel7,
            xrLabel41,
            xrLabel4});
            ReportHeader.HeightF = 142.2708f;
            ReportHeader.Name = "ReportHeader";
            xrLabel29.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Bold);
            xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(0f, 122.8333f);
            xrLabel29.Name = "xrLabel29";
            xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            xrLabel29.SizeF = new System.Drawing.SizeF(755.0001f, 17.91664f);
            xrLabel29.StylePriority.UseFont = false;
            xrLabel29.StylePriority.UsePadding = false;
            xrLabel29.StylePriority.UseTextAlignment = false;
            xrLabel29.Text = "Cơ sở khám bệnh, chữa bệnh: [Parameters.cv_benhvientrungtam] trân trọng giới thiệ" +
                "u:";
            xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLabel28.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Bold);
            xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(2.649095e-05f, 98.91663f);
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            xrLabel28.SizeF = new System.Drawing.SizeF(755.0001f, 23.91665f);
            xrLabel28.StylePriority.UseFont = false;
            xrLabel28.StylePriority.UsePadding = false;
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "Kính gửi: [Parameters.benhviennhan]";
            xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrLabel27.Font = new System.Drawing.Font("Times New Roman", 8F);
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(566.243f, 23.00003f);
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel27.SizeF = new System.Drawing.SizeF(186.7015f, 23f);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.Text = "Vào sổ chuyển cơ sở KCB số: [Parameters.soluu]";
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLabel25.Font = new System.Drawing.Font("Times New Roman", 8F);
            xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(567.2986f, 0f);
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel25.SizeF = new System.Drawing.SizeF(186.7015f, 23f);
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.StylePriority.UseTextAlignment = false;
            xrLabel25.Text = "Số hồ sơ: [Parameters.makb]";
            xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(360.5117f, 43.91669f);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(100.625f, 2.083332f);
            xrLabel3.Font = new System.Drawing.Font("Times New Roman", 8F);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0f, 46f);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel3.SizeF = new System.Drawing.SizeF(264.5834f, 23f);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "Số: [Parameters.sogct]";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(benhvien, "Text", "")});
            xrLabel2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0f, 23.00002f);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel2.SizeF = new System.Drawing.SizeF(264.5834f, 23f);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "xrLabel2";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            benhvien.Name = "benhvien";
            xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(soyt, "Text", "")});
            xrLabel1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel1.SizeF = new System.Drawing.SizeF(264.5834f, 23f);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "xrLabel1";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            soyt.Name = "soyt";
            xrLabel7.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(264.5834f, 2.445319e-05f);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            xrLabel7.SizeF = new System.Drawing.SizeF(299.2274f, 21.99997f);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UsePadding = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "[Parameters.quochieu]";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(264.5834f, 22.00002f);
            xrLabel41.Multiline = true;
            xrLabel41.Name = "xrLabel41";
            xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            xrLabel41.SizeF = new System.Drawing.SizeF(299.2274f, 15.99997f);
            xrLabel41.StylePriority.UsePadding = false;
            xrLabel41.StylePriority.UseTextAlignment = false;
            xrLabel41.Text = "[Parameters.subquochieu]";
            xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrLabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(tieude, "Text", "")});
            xrLabel4.Font = new System.Drawing.Font("Times New Roman", 15F, System.Drawing.FontStyle.Bold);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0f, 68.99998f);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            xrLabel4.SizeF = new System.Drawing.SizeF(755.0001f, 29.91665f);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UsePadding = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "xrLabel4";
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            tieude.Name = "tieude";
            ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel30,
            xrLabel39,
            xrLabel54,
            xrLabel24,
            xrLabel21});
            ReportFooter.HeightF = 156.9203f;
            ReportFooter.Name = "ReportFooter";
            xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(405.941f, 45.99997f);
            xrLabel39.Name = "xrLabel39";
            xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel39.SizeF = new System.Drawing.SizeF(347.7791f, 23f);
            xrLabel39.StylePriority.UseTextAlignment = false;
            xrLabel39.Text = "(Ký tên, đóng dấu)";
            xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrLabel54.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot;
            xrLabel54.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(giamdoc, "Text", "")});
            xrLabel54.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel54.LocationFloat = new DevExpress.Utils.PointFloat(405.9411f, 133.9203f);
            xrLabel54.Name = "xrLabel54";
            xrLabel54.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 0, 0, 100f);
            xrLabel54.SizeF = new System.Drawing.SizeF(349.0591f, 22.99999f);
            xrLabel54.StylePriority.UseBorderDashStyle = false;
            xrLabel54.StylePriority.UseBorders = false;
            xrLabel54.StylePriority.UseFont = false;
            xrLabel54.StylePriority.UsePadding = false;
            xrLabel54.StylePriority.UseTextAlignment = false;
            xrLabel54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            giamdoc.Name = "giamdoc";
            xrLabel24.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(405.941f, 22.99998f);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel24.SizeF = new System.Drawing.SizeF(349.0589f, 22.99999f);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "[Parameters.daidien]";
            xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrLabel21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(ngaythang, "Text", "")});
            xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(405.941f, 0f);
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel21.SizeF = new System.Drawing.SizeF(347.7791f, 23f);
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            ngaythang.Name = "ngaythang";
            sogct.Name = "sogct";
            chuoibh.Name = "chuoibh";
            chandoan.Name = "chandoan";
            benhviennhan.Description = "benhviennhan";
            benhviennhan.Name = "benhviennhan";
            quochieu.Name = "quochieu";
            subquochieu.Name = "subquochieu";
            makb.Name = "makb";
            soluu.Name = "soluu";
            cv_benhvientrungtam.Name = "cv_benhvientrungtam";
            ngayhethan.Name = "ngayhethan";
            tuyen.Name = "tuyen";
            tungaykh.Name = "tungaykh";
            denngaykh.Name = "denngaykh";
            bvtt.Name = "bvtt";
            dauhieuls.Name = "dauhieuls";
            xetnghiem.Name = "xetnghiem";
            thuoc.Name = "thuoc";
            tinhtrang.Name = "tinhtrang";
            huongdt.Name = "huongdt";
            tgchuyen.Name = "tgchuyen";
            phuongtien.Name = "phuongtien";
            nguoichuyen.Name = "nguoichuyen";
            daidien.Name = "daidien";
            bacsi.Name = "bacsi";
            giatri01nam.Name = "giatri01nam";
            cosokcb.Name = "cosokcb";
            cap.Name = "cap";
            tungay_denngay.Name = "tungay_denngay";
            toaThuoc1.DataSetName = "ToaThuoc";
            toaThuoc1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            xrLabel30.ForeColor = System.Drawing.Color.Gainsboro;
            xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(405.941f, 68.99997f);
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel30.SizeF = new System.Drawing.SizeF(347.7791f, 23f);
            xrLabel30.StylePriority.UseForeColor = false;
            xrLabel30.StylePriority.UseTextAlignment = false;
            xrLabel30.Text = "##{S1}##";
            xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            ReportHeader,
            ReportFooter});
            DataMember = "logo";
            DataSource = toaThuoc1;
            Margins = new System.Drawing.Printing.Margins(35, 37, 27, 40);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = System.Drawing.Printing.PaperKind.A4;
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            soyt,
            benhvien,
            tieude,
            sogct,
            hoten,
            namsinh,
            gioitinh,
            chuoibh,
            diachi,
            chandoan,
            ngaythang,
            benhviennhan,
            quochieu,
            subquochieu,
            makb,
            soluu,
            cv_benhvientrungtam,
            dantoc,
            quoctich,
            nghenghiep,
            noilamviec,
            mathe,
            ngayhethan,
            hethan,
            khongxd,
            tuyen,
            tungaykh,
            denngaykh,
            bvtt,
            dauhieuls,
            xetnghiem,
            thuoc,
            tinhtrang,
            huongdt,
            tgchuyen,
            phuongtien,
            nguoichuyen,
            daidien,
            bacsi,
            giamdoc,
            phuhop,
            khongphuhop,
            gioin,
            thuthuat,
            giatri01nam,
            cosokcb,
            cap,
            tungay_denngay});
            Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)toaThuoc1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
