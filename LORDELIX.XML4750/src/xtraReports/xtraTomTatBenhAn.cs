/*
 * Builds a fixed-layout A4 printed form with DevExpress XtraReports, made of a report header and a
 * detail band. The header holds the title block, and its two top labels are bound to the soyt and
 * benhvien parameters. The detail band pairs static caption labels with labels that have a dotted
 * bottom border and are bound to report parameters through XRBinding on "Text". A caller
 * constructs the report and then fills the parameters by name, and each bound label prints the
 * value its parameter holds when the document is generated.
 */
#region

using System.ComponentModel;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

#endregion

namespace LORDELIX.XML4750.xtraReports
{
    /// <summary>
    ///     Summary description for xtraTomTatBenhAn.
    /// </summary>
    public class xtraTomTatBenhAn : XtraReport
    {
        /// <summary>
        /// Detail height 712.8453 leaves room below the lowest control, xrLabel5, which ends at
        /// 674.4513 + 24 = 698.45.
        /// </summary>
        private DetailBand Detail;
        private XRLabel xrLabel3;
        private XRLabel xrLabel5;
        /// <summary>
        /// Each Parameter below gets a Name equal to its field name in InitializeComponent, and
        /// that string is the key callers use in the report's Parameters collection.
        /// </summary>
        private Parameter ghichu;
        private Parameter ppdieutri;
        private Parameter tinhtrang;
        private Parameter ngayrv;
        private Parameter khoa;
        private XRLabel xrLabel37;
        private Parameter ngayvv;
        private Parameter diachi;
        private Parameter thebhyt;
        private Parameter ngaycap;
        private XRLabel xrLabel13;
        private Parameter nghenghiep;
        private Parameter dantoc;
        private XRLabel xrLabel17;
        private XRLabel xrLabel16;
        private Parameter chandoanrv;
        private XRLabel xrLabel31;
        private Parameter cccd;
        private XRLabel xrLabel26;
        private Parameter hoten;
        private XRLabel xrLabel8;
        /// <summary>
        /// Margin band heights 25 and 40 match the top and bottom values given to Margins.
        /// </summary>
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Prints once at the start of the report and carries the national heading, the title and
        /// the form code.
        /// </summary>
        private ReportHeaderBand ReportHeader;
        private Parameter mauso;
        private XRLabel xrLabel6;
        private XRLine xrLine1;
        private XRLabel xrLabel2;
        private Parameter benhvien;
        private XRLabel xrLabel1;
        private Parameter soyt;
        private XRLabel xrLabel7;
        private XRLabel xrLabel41;
        private XRLabel xrLabel4;
        private Parameter tieude;
        private PageFooterBand PageFooter;
        private Parameter namsinh;
        private Parameter ngaythang;
        private Parameter gioitinh;
        private Parameter maba;
        private Parameter mabn;
        private Parameter makb;
        private Parameter tuoi;
        private Parameter noicap;
        private Parameter ngaythangnam;
        private Parameter ngaygioin;
        private XRLabel xrLabel9;
        private XRLabel xrLabel12;
        private XRLabel xrLabel50;
        private XRLabel xrLabel49;
        private XRLabel xrLabel48;
        private XRLabel xrLabel47;
        /// <summary>
        /// Only text, font, size and position are set on the check boxes here.
        /// </summary>
        private XRCheckBox xrCheckBox2;
        private XRLabel xrLabel46;
        private XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRCheckBox xrCheckBox1;
        private XRLabel xrLabel10;
        private XRLabel xrLabel19;
        private XRLabel xrLabel18;
        private XRLabel xrLabel11;
        private XRLabel xrLabel43;
        private XRLabel xrLabel42;
        private XRCheckBox xrCheckBox13;
        private XRCheckBox xrCheckBox12;
        private XRCheckBox xrCheckBox11;
        private XRCheckBox xrCheckBox10;
        private XRCheckBox xrCheckBox9;
        private XRCheckBox xrCheckBox7;
        private XRCheckBox xrCheckBox8;
        private XRLabel xrLabel40;
        private XRLabel xrLabel38;
        private XRCheckBox xrCheckBox5;
        private XRCheckBox xrCheckBox6;
        private XRLabel xrLabel39;
        private XRLabel xrLabel36;
        private XRCheckBox xrCheckBox4;
        private XRCheckBox xrCheckBox3;
        private XRLabel xrLabel35;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        private XRLabel xrLabel32;
        private XRLabel xrLabel30;
        private XRLabel xrLabel29;
        private XRLabel xrLabel28;
        private XRLabel xrLabel27;
        private XRLabel xrLabel25;
        private XRLabel xrLabel24;
        private XRLabel xrLabel23;
        private XRLabel xrLabel22;
        private XRLabel xrLabel21;
        private XRLabel xrLabel20;
        private XRLabel xrLabel51;
        private XRLabel xrLabel45;
        private XRLabel xrLabel44;
        private Parameter chandoanvv;
        private Parameter lydovv;
        private XRLabel xrLabel52;
        private Parameter phauthuat;
        private Parameter tomtatcls;
        private Parameter kqcls;
        private Parameter tsbanthan;
        private Parameter qtbenhly;
        private Parameter huongdt;
        private Parameter mappdieutri;
        private Parameter makq;
        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent does
        /// not assign it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Parameter values are assigned after construction, since InitializeComponent creates
        /// every parameter empty.
        /// </summary>
        public xtraTomTatBenhAn()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// All controls are created and configured between BeginInit and EndInit, and bands and
        /// parameters are attached to the report at the end. The page is 827 × 1169 hundredths of
        /// an inch (A4), and 827 − 35 − 29 = 763 leaves the usable width that the full-row labels
        /// fill.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            PageFooter = new PageFooterBand();
            xrLabel3 = new XRLabel();
            xrLabel5 = new XRLabel();
            xrLabel37 = new XRLabel();
            xrLabel13 = new XRLabel();
            xrLabel17 = new XRLabel();
            xrLabel16 = new XRLabel();
            xrLabel31 = new XRLabel();
            xrLabel26 = new XRLabel();
            xrLabel8 = new XRLabel();
            xrLabel6 = new XRLabel();
            xrLine1 = new XRLine();
            xrLabel2 = new XRLabel();
            xrLabel1 = new XRLabel();
            xrLabel7 = new XRLabel();
            xrLabel41 = new XRLabel();
            xrLabel4 = new XRLabel();
            soyt = new Parameter();
            benhvien = new Parameter();
            khoa = new Parameter();
            tieude = new Parameter();
            hoten = new Parameter();
            namsinh = new Parameter();
            thebhyt = new Parameter();
            chandoanrv = new Parameter();
            ngaythang = new Parameter();
            gioitinh = new Parameter();
            mauso = new Parameter();
            maba = new Parameter();
            mabn = new Parameter();
            makb = new Parameter();
            tuoi = new Parameter();
            cccd = new Parameter();
            ngaycap = new Parameter();
            noicap = new Parameter();
            dantoc = new Parameter();
            nghenghiep = new Parameter();
            diachi = new Parameter();
            ngayvv = new Parameter();
            ngayrv = new Parameter();
            tinhtrang = new Parameter();
            ppdieutri = new Parameter();
            ghichu = new Parameter();
            ngaythangnam = new Parameter();
            ngaygioin = new Parameter();
            xrLabel9 = new XRLabel();
            xrLabel14 = new XRLabel();
            xrLabel15 = new XRLabel();
            xrLabel46 = new XRLabel();
            xrCheckBox1 = new XRCheckBox();
            xrCheckBox2 = new XRCheckBox();
            xrLabel47 = new XRLabel();
            xrLabel48 = new XRLabel();
            xrLabel49 = new XRLabel();
            xrLabel50 = new XRLabel();
            xrLabel12 = new XRLabel();
            xrLabel10 = new XRLabel();
            xrLabel11 = new XRLabel();
            xrLabel18 = new XRLabel();
            xrLabel19 = new XRLabel();
            xrLabel20 = new XRLabel();
            xrLabel21 = new XRLabel();
            xrLabel22 = new XRLabel();
            xrLabel23 = new XRLabel();
            xrLabel24 = new XRLabel();
            xrLabel25 = new XRLabel();
            xrLabel27 = new XRLabel();
            xrLabel28 = new XRLabel();
            xrLabel29 = new XRLabel();
            xrLabel30 = new XRLabel();
            xrLabel32 = new XRLabel();
            xrLabel33 = new XRLabel();
            xrLabel34 = new XRLabel();
            xrLabel35 = new XRLabel();
            xrCheckBox3 = new XRCheckBox();
            xrCheckBox4 = new XRCheckBox();
            xrLabel36 = new XRLabel();
            xrLabel38 = new XRLabel();
            xrCheckBox5 = new XRCheckBox();
            xrCheckBox6 = new XRCheckBox();
            xrLabel39 = new XRLabel();
            xrLabel40 = new XRLabel();
            xrCheckBox7 = new XRCheckBox();
            xrCheckBox8 = new XRCheckBox();
            xrCheckBox9 = new XRCheckBox();
            xrCheckBox10 = new XRCheckBox();
            xrCheckBox11 = new XRCheckBox();
            xrCheckBox12 = new XRCheckBox();
            xrCheckBox13 = new XRCheckBox();
            xrLabel42 = new XRLabel();
            xrLabel43 = new XRLabel();
            xrLabel44 = new XRLabel();
            xrLabel45 = new XRLabel();
            xrLabel51 = new XRLabel();
            chandoanvv = new Parameter();
            lydovv = new Parameter();
            xrLabel52 = new XRLabel();
            phauthuat = new Parameter();
            tomtatcls = new Parameter();
            kqcls = new Parameter();
            tsbanthan = new Parameter();
            qtbenhly = new Parameter();
            huongdt = new Parameter();
            mappdieutri = new Parameter();
            makq = new Parameter();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[]
            {
                xrLabel52,
                xrLabel51,
                xrLabel45,
                xrLabel44,
                xrLabel43,
                xrLabel42,
                xrCheckBox13,
                xrCheckBox12,
                xrCheckBox11,
                xrCheckBox10,
                xrCheckBox9,
                xrCheckBox7,
                xrCheckBox8,
                xrLabel40,
                xrLabel38,
                xrCheckBox5,
                xrCheckBox6,
                xrLabel39,
                xrLabel36,
                xrCheckBox4,
                xrCheckBox3,
                xrLabel35,
                xrLabel34,
                xrLabel33,
                xrLabel32,
                xrLabel30,
                xrLabel29,
                xrLabel28,
                xrLabel27,
                xrLabel25,
                xrLabel24,
                xrLabel23,
                xrLabel22,
                xrLabel21,
                xrLabel20,
                xrLabel19,
                xrLabel18,
                xrLabel11,
                xrLabel10,
                xrLabel12,
                xrLabel50,
                xrLabel49,
                xrLabel48,
                xrLabel47,
                xrCheckBox2,
                xrLabel46,
                xrLabel15,
                xrLabel14,
                xrLabel9,
                xrLabel3,
                xrLabel5,
                xrLabel37,
                xrLabel13,
                xrLabel17,
                xrLabel16,
                xrLabel31,
                xrLabel26,
                xrLabel8,
                xrCheckBox1
            });
            Detail.HeightF = 712.8453f;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 40F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new XRControl[]
            {
                xrLabel6,
                xrLine1,
                xrLabel2,
                xrLabel1,
                xrLabel7,
                xrLabel41,
                xrLabel4
            });
            ReportHeader.HeightF = 108.3194f;
            ReportHeader.Name = "ReportHeader";
            // 
            // PageFooter
            // 
            PageFooter.HeightF = 28.125f;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new Font("Times New Roman", 9.75F, FontStyle.Italic);
            xrLabel3.LocationFloat = new PointFloat(438.1875f, 649.4514f);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new SizeF(314.8125f, 23F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = ".... Ngày .... tháng ..... năm .....";
            xrLabel3.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            xrLabel5.LocationFloat = new PointFloat(438.1875f, 674.4513f);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new SizeF(314.8125f, 24F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Đại diện đơn vị";
            xrLabel5.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel37
            // 
            xrLabel37.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel37.Borders = BorderSide.Bottom;
            xrLabel37.DataBindings.AddRange(new[]
            {
                new XRBinding(ngayrv, "Text", "")
            });
            xrLabel37.Font = new Font("Times New Roman", 10F);
            xrLabel37.LocationFloat = new PointFloat(416.0903f, 139.1596f);
            xrLabel37.Name = "xrLabel37";
            xrLabel37.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel37.SizeF = new SizeF(343.6877f, 21F);
            xrLabel37.StylePriority.UseBorderDashStyle = false;
            xrLabel37.StylePriority.UseBorders = false;
            xrLabel37.StylePriority.UseFont = false;
            xrLabel37.StylePriority.UsePadding = false;
            xrLabel37.StylePriority.UseTextAlignment = false;
            xrLabel37.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new Font("Times New Roman", 10F);
            xrLabel13.LocationFloat = new PointFloat(0.0001068115f, 70.15977f);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new SizeF(50.2778f, 22.99998f);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "Địa chỉ:";
            xrLabel13.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel17
            // 
            xrLabel17.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel17.Borders = BorderSide.Bottom;
            xrLabel17.DataBindings.AddRange(new[]
            {
                new XRBinding(namsinh, "Text", "")
            });
            xrLabel17.Font = new Font("Times New Roman", 9.75F);
            xrLabel17.LocationFloat = new PointFloat(463.9305f, 24.15976f);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel17.SizeF = new SizeF(138.9791f, 21.00001f);
            xrLabel17.StylePriority.UseBorderDashStyle = false;
            xrLabel17.StylePriority.UseBorders = false;
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UsePadding = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel16
            // 
            xrLabel16.Font = new Font("Times New Roman", 10F);
            xrLabel16.LocationFloat = new PointFloat(0.0001068115f, 47.15977f);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new SizeF(130.2778f, 23F);
            xrLabel16.StylePriority.UseFont = false;
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "Giới tính:";
            xrLabel16.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel31
            // 
            xrLabel31.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel31.Borders = BorderSide.Bottom;
            xrLabel31.DataBindings.AddRange(new[]
            {
                new XRBinding(cccd, "Text", "")
            });
            xrLabel31.Font = new Font("Times New Roman", 10F);
            xrLabel31.LocationFloat = new PointFloat(259.7083f, 116.1597f);
            xrLabel31.Name = "xrLabel31";
            xrLabel31.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel31.SizeF = new SizeF(500.0695f, 21.00001f);
            xrLabel31.StylePriority.UseBorderDashStyle = false;
            xrLabel31.StylePriority.UseBorders = false;
            xrLabel31.StylePriority.UseFont = false;
            xrLabel31.StylePriority.UsePadding = false;
            xrLabel31.StylePriority.UseTextAlignment = false;
            xrLabel31.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel26
            // 
            xrLabel26.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel26.Borders = BorderSide.Bottom;
            xrLabel26.DataBindings.AddRange(new[]
            {
                new XRBinding(hoten, "Text", "")
            });
            xrLabel26.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel26.LocationFloat = new PointFloat(59.89768f, 24.15977f);
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel26.SizeF = new SizeF(336.2552f, 21.00001f);
            xrLabel26.StylePriority.UseBorderDashStyle = false;
            xrLabel26.StylePriority.UseBorders = false;
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UsePadding = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.Font = new Font("Times New Roman", 10F);
            xrLabel8.LocationFloat = new PointFloat(0.0001043081f, 24.15977f);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new SizeF(63.89759f, 23F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "Họ và tên:";
            xrLabel8.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new Font("Times New Roman", 10F);
            xrLabel6.LocationFloat = new PointFloat(650.9584f, 1.874977f);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new SizeF(108.8194f, 23F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "MS: 52/BV2";
            xrLabel6.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLine1
            // 
            xrLine1.LocationFloat = new PointFloat(370.3055f, 58.66659f);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new SizeF(111.625f, 2.083332f);
            // 
            // xrLabel2
            // 
            xrLabel2.DataBindings.AddRange(new[]
            {
                new XRBinding(benhvien, "Text", "")
            });
            xrLabel2.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel2.LocationFloat = new PointFloat(0.0001324548f, 23.87497f);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new SizeF(239.8335f, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "xrLabel2";
            xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.DataBindings.AddRange(new[]
            {
                new XRBinding(soyt, "Text", "")
            });
            xrLabel1.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel1.LocationFloat = new PointFloat(0F, 0.8749432f);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new SizeF(239.8336f, 23F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "xrLabel1";
            xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new Font("Times New Roman", 13F, FontStyle.Bold);
            xrLabel7.LocationFloat = new PointFloat(241.8335f, 1.874971f);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel7.SizeF = new SizeF(382.0069f, 30.99997f);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UsePadding = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM\r\n";
            xrLabel7.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel41
            // 
            xrLabel41.Font = new Font("Times New Roman", 13F, FontStyle.Bold);
            xrLabel41.LocationFloat = new PointFloat(241.8335f, 34.87497f);
            xrLabel41.Multiline = true;
            xrLabel41.Name = "xrLabel41";
            xrLabel41.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel41.SizeF = new SizeF(382.0069f, 17.99997f);
            xrLabel41.StylePriority.UseFont = false;
            xrLabel41.StylePriority.UsePadding = false;
            xrLabel41.StylePriority.UseTextAlignment = false;
            xrLabel41.Text = "Độc lập - Tự do - Hạnh phúc";
            xrLabel41.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new Font("Times New Roman", 13F, FontStyle.Bold);
            xrLabel4.LocationFloat = new PointFloat(130.2779f, 69.83337f);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel4.SizeF = new SizeF(518.5624f, 32.91665f);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UsePadding = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "TÓM TẮT HỒ SƠ BỆNH ÁN";
            xrLabel4.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // soyt
            // 
            soyt.Name = "soyt";
            // 
            // benhvien
            // 
            benhvien.Name = "benhvien";
            // 
            // khoa
            // 
            khoa.Name = "khoa";
            // 
            // tieude
            // 
            tieude.Name = "tieude";
            // 
            // hoten
            // 
            hoten.Name = "hoten";
            // 
            // namsinh
            // 
            namsinh.Name = "namsinh";
            // 
            // thebhyt
            // 
            thebhyt.Name = "thebhyt";
            // 
            // chandoanrv
            // 
            chandoanrv.Name = "chandoanrv";
            // 
            // ngaythang
            // 
            ngaythang.Name = "ngaythang";
            // 
            // gioitinh
            // 
            gioitinh.Name = "gioitinh";
            // 
            // mauso
            // 
            mauso.Name = "mauso";
            // 
            // maba
            // 
            maba.Name = "maba";
            // 
            // mabn
            // 
            mabn.Name = "mabn";
            // 
            // makb
            // 
            makb.Name = "makb";
            // 
            // tuoi
            // 
            tuoi.Name = "tuoi";
            // 
            // cccd
            // 
            cccd.Name = "cccd";
            // 
            // ngaycap
            // 
            ngaycap.Name = "ngaycap";
            // 
            // noicap
            // 
            noicap.Name = "noicap";
            // 
            // dantoc
            // 
            dantoc.Name = "dantoc";
            // 
            // nghenghiep
            // 
            nghenghiep.Name = "nghenghiep";
            // 
            // diachi
            // 
            diachi.Name = "diachi";
            // 
            // ngayvv
            // 
            ngayvv.Name = "ngayvv";
            // 
            // ngayrv
            // 
            ngayrv.Name = "ngayrv";
            // 
            // tinhtrang
            // 
            tinhtrang.Name = "tinhtrang";
            // 
            // ppdieutri
            // 
            ppdieutri.Name = "ppdieutri";
            // 
            // ghichu
            // 
            ghichu.Name = "ghichu";
            // 
            // ngaythangnam
            // 
            ngaythangnam.Name = "ngaythangnam";
            // 
            // ngaygioin
            // 
            ngaygioin.Name = "ngaygioin";
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel9.LocationFloat = new PointFloat(0F, 0F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new SizeF(239.8335f, 23F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "I. HÀNH CHÍNH:";
            xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.Font = new Font("Times New Roman", 10F);
            xrLabel14.LocationFloat = new PointFloat(400.1529f, 24.15976f);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new SizeF(68.77759f, 23F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Ngày sinh:";
            xrLabel14.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel15
            // 
            xrLabel15.Font = new Font("Times New Roman", 10F);
            xrLabel15.LocationFloat = new PointFloat(603.9095f, 24.15976f);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new SizeF(44.77759f, 23F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Tuổi:";
            xrLabel15.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel46
            // 
            xrLabel46.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel46.Borders = BorderSide.Bottom;
            xrLabel46.DataBindings.AddRange(new[]
            {
                new XRBinding(tuoi, "Text", "")
            });
            xrLabel46.Font = new Font("Times New Roman", 9.75F);
            xrLabel46.LocationFloat = new PointFloat(638.6871f, 24.15977f);
            xrLabel46.Name = "xrLabel46";
            xrLabel46.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel46.SizeF = new SizeF(122.313f, 21F);
            xrLabel46.StylePriority.UseBorderDashStyle = false;
            xrLabel46.StylePriority.UseBorders = false;
            xrLabel46.StylePriority.UseFont = false;
            xrLabel46.StylePriority.UsePadding = false;
            xrLabel46.StylePriority.UseTextAlignment = false;
            xrLabel46.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrCheckBox1
            // 
            xrCheckBox1.Font = new Font("Times New Roman", 10F);
            xrCheckBox1.LocationFloat = new PointFloat(130.2779f, 47.15977f);
            xrCheckBox1.Name = "xrCheckBox1";
            xrCheckBox1.SizeF = new SizeF(73.09029f, 23F);
            xrCheckBox1.StylePriority.UseFont = false;
            xrCheckBox1.StylePriority.UseTextAlignment = false;
            xrCheckBox1.Text = " Nam";
            // 
            // xrCheckBox2
            // 
            xrCheckBox2.Font = new Font("Times New Roman", 10F);
            xrCheckBox2.LocationFloat = new PointFloat(203.3682f, 47.15977f);
            xrCheckBox2.Name = "xrCheckBox2";
            xrCheckBox2.SizeF = new SizeF(73.09029f, 23F);
            xrCheckBox2.StylePriority.UseFont = false;
            xrCheckBox2.StylePriority.UseTextAlignment = false;
            xrCheckBox2.Text = " Nữ";
            // 
            // xrLabel47
            // 
            xrLabel47.Font = new Font("Times New Roman", 10F);
            xrLabel47.LocationFloat = new PointFloat(276.4584f, 47.15977f);
            xrLabel47.Name = "xrLabel47";
            xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel47.SizeF = new SizeF(73.84714f, 23F);
            xrLabel47.StylePriority.UseFont = false;
            xrLabel47.StylePriority.UseTextAlignment = false;
            xrLabel47.Text = "Dân tộc:";
            xrLabel47.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel48
            // 
            xrLabel48.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel48.Borders = BorderSide.Bottom;
            xrLabel48.DataBindings.AddRange(new[]
            {
                new XRBinding(dantoc, "Text", "")
            });
            xrLabel48.Font = new Font("Times New Roman", 9.75F);
            xrLabel48.LocationFloat = new PointFloat(329.5312f, 47.15977f);
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel48.SizeF = new SizeF(431.4688f, 21F);
            xrLabel48.StylePriority.UseBorderDashStyle = false;
            xrLabel48.StylePriority.UseBorders = false;
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UsePadding = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            xrLabel48.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel49
            // 
            xrLabel49.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel49.Borders = BorderSide.Bottom;
            xrLabel49.DataBindings.AddRange(new[]
            {
                new XRBinding(diachi, "Text", "")
            });
            xrLabel49.Font = new Font("Times New Roman", 9.75F);
            xrLabel49.LocationFloat = new PointFloat(50.27791f, 70.15977f);
            xrLabel49.Name = "xrLabel49";
            xrLabel49.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel49.SizeF = new SizeF(712.7222f, 21.00001f);
            xrLabel49.StylePriority.UseBorderDashStyle = false;
            xrLabel49.StylePriority.UseBorders = false;
            xrLabel49.StylePriority.UseFont = false;
            xrLabel49.StylePriority.UsePadding = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            xrLabel49.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel50
            // 
            xrLabel50.Font = new Font("Times New Roman", 10F);
            xrLabel50.LocationFloat = new PointFloat(1.000192f, 93.15974f);
            xrLabel50.Name = "xrLabel50";
            xrLabel50.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel50.SizeF = new SizeF(85.27781f, 22.99998f);
            xrLabel50.StylePriority.UseFont = false;
            xrLabel50.StylePriority.UseTextAlignment = false;
            xrLabel50.Text = "Số thẻ BHYT:";
            xrLabel50.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel12
            // 
            xrLabel12.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel12.Borders = BorderSide.Bottom;
            xrLabel12.DataBindings.AddRange(new[]
            {
                new XRBinding(thebhyt, "Text", "")
            });
            xrLabel12.Font = new Font("Times New Roman", 9.75F);
            xrLabel12.LocationFloat = new PointFloat(86.278f, 93.15975f);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel12.SizeF = new SizeF(676.7221f, 21.00001f);
            xrLabel12.StylePriority.UseBorderDashStyle = false;
            xrLabel12.StylePriority.UseBorders = false;
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UsePadding = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new Font("Times New Roman", 10F);
            xrLabel10.LocationFloat = new PointFloat(0F, 116.1597f);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new SizeF(259.7083f, 22.99998f);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "Số căn cước/Hộ chiếu/Mã định danh cá nhân:";
            xrLabel10.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel11
            // 
            xrLabel11.Font = new Font("Times New Roman", 10F);
            xrLabel11.LocationFloat = new PointFloat(0F, 139.1597f);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new SizeF(90.2778f, 22.99998f);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "Vào viện ngày:";
            xrLabel11.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel18
            // 
            xrLabel18.Font = new Font("Times New Roman", 10F);
            xrLabel18.LocationFloat = new PointFloat(324.8125f, 139.1596f);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new SizeF(91.2778f, 22.99998f);
            xrLabel18.StylePriority.UseFont = false;
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "Ra viện ngày:";
            xrLabel18.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel19
            // 
            xrLabel19.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel19.Borders = BorderSide.Bottom;
            xrLabel19.DataBindings.AddRange(new[]
            {
                new XRBinding(ngayvv, "Text", "")
            });
            xrLabel19.Font = new Font("Times New Roman", 10F);
            xrLabel19.LocationFloat = new PointFloat(90.27779f, 139.1597f);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel19.SizeF = new SizeF(234.5347f, 21F);
            xrLabel19.StylePriority.UseBorderDashStyle = false;
            xrLabel19.StylePriority.UseBorders = false;
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.StylePriority.UsePadding = false;
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel20
            // 
            xrLabel20.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel20.LocationFloat = new PointFloat(0F, 178.1597f);
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new SizeF(620.0418f, 22.99998f);
            xrLabel20.StylePriority.UseFont = false;
            xrLabel20.StylePriority.UseTextAlignment = false;
            xrLabel20.Text = "II. CHẨN ĐOÁN (Tên bệnh và mã ICD đính kèm):";
            xrLabel20.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel21
            // 
            xrLabel21.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel21.LocationFloat = new PointFloat(0F, 201.1597f);
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel21.SizeF = new SizeF(119.2778f, 22.99998f);
            xrLabel21.StylePriority.UseFont = false;
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "Chẩn đoán vào viện:";
            xrLabel21.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel22
            // 
            xrLabel22.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel22.LocationFloat = new PointFloat(0F, 224.1597f);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new SizeF(119.2778f, 22.99998f);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Chẩn đoán ra viện:";
            xrLabel22.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel23.LocationFloat = new PointFloat(0F, 255.9236f);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new SizeF(620.0418f, 22.99998f);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.StylePriority.UseTextAlignment = false;
            xrLabel23.Text = "III. TÓM TẮT QUÁ TRÌNH ĐIỀU TRỊ";
            xrLabel23.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel24.LocationFloat = new PointFloat(0F, 278.9236f);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new SizeF(102.2778f, 22.99998f);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "Lý do vào viện:";
            xrLabel24.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel25
            // 
            xrLabel25.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel25.LocationFloat = new PointFloat(1.000192f, 301.9235f);
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel25.SizeF = new SizeF(701.4584f, 22.99997f);
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.StylePriority.UseTextAlignment = false;
            xrLabel25.Text = "Tóm tắt quá trình bệnh lý và diễn biến lâm sàng (Đặc điểm khởi phát, các triệu chứng lâm sàng, diễn biến bệnh...):";
            xrLabel25.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel27
            // 
            xrLabel27.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel27.Borders = BorderSide.Bottom;
            xrLabel27.DataBindings.AddRange(new[]
            {
                new XRBinding(qtbenhly, "Text", "")
            });
            xrLabel27.Font = new Font("Times New Roman", 9.75F);
            xrLabel27.LocationFloat = new PointFloat(1.000206f, 324.9235f);
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel27.SizeF = new SizeF(761.9999f, 21F);
            xrLabel27.StylePriority.UseBorderDashStyle = false;
            xrLabel27.StylePriority.UseBorders = false;
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UsePadding = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel28
            // 
            xrLabel28.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel28.LocationFloat = new PointFloat(1.000186f, 347.9235f);
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel28.SizeF = new SizeF(88.27782f, 22.99997f);
            xrLabel28.StylePriority.UseFont = false;
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "Tiền sử bệnh:";
            xrLabel28.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel29
            // 
            xrLabel29.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel29.LocationFloat = new PointFloat(0F, 370.9235f);
            xrLabel29.Name = "xrLabel29";
            xrLabel29.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel29.SizeF = new SizeF(648.8403f, 22.99997f);
            xrLabel29.StylePriority.UseFont = false;
            xrLabel29.StylePriority.UseTextAlignment = false;
            xrLabel29.Text = "Những dấu hiệu lâm sàng chính được ghi nhận (có giá trị chẩn đoán trong quá trình điều trị):";
            xrLabel29.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel30
            // 
            xrLabel30.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel30.Borders = BorderSide.Bottom;
            xrLabel30.DataBindings.AddRange(new[]
            {
                new XRBinding(kqcls, "Text", "")
            });
            xrLabel30.Font = new Font("Times New Roman", 9.75F);
            xrLabel30.LocationFloat = new PointFloat(0F, 393.9234f);
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel30.SizeF = new SizeF(763.0001f, 20.99997f);
            xrLabel30.StylePriority.UseBorderDashStyle = false;
            xrLabel30.StylePriority.UseBorders = false;
            xrLabel30.StylePriority.UseFont = false;
            xrLabel30.StylePriority.UsePadding = false;
            xrLabel30.StylePriority.UseTextAlignment = false;
            xrLabel30.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel32
            // 
            xrLabel32.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel32.LocationFloat = new PointFloat(0F, 416.9234f);
            xrLabel32.Name = "xrLabel32";
            xrLabel32.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel32.SizeF = new SizeF(648.8403f, 22.99997f);
            xrLabel32.StylePriority.UseFont = false;
            xrLabel32.StylePriority.UseTextAlignment = false;
            xrLabel32.Text = "Tóm tắt kết quả xét nghiệm, cận lâm sàng có giá trị chẩn đoán:";
            xrLabel32.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel33
            // 
            xrLabel33.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel33.Borders = BorderSide.Bottom;
            xrLabel33.DataBindings.AddRange(new[]
            {
                new XRBinding(tomtatcls, "Text", "")
            });
            xrLabel33.Font = new Font("Times New Roman", 9.75F);
            xrLabel33.LocationFloat = new PointFloat(1.000191f, 439.9234f);
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel33.SizeF = new SizeF(760.9999f, 20.99997f);
            xrLabel33.StylePriority.UseBorderDashStyle = false;
            xrLabel33.StylePriority.UseBorders = false;
            xrLabel33.StylePriority.UseFont = false;
            xrLabel33.StylePriority.UsePadding = false;
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrLabel33.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel34
            // 
            xrLabel34.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel34.LocationFloat = new PointFloat(0F, 462.9233f);
            xrLabel34.Name = "xrLabel34";
            xrLabel34.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel34.SizeF = new SizeF(648.8403f, 22.99997f);
            xrLabel34.StylePriority.UseFont = false;
            xrLabel34.StylePriority.UseTextAlignment = false;
            xrLabel34.Text = "Phương pháp điều trị (tương ứng với chẩn đoán):";
            xrLabel34.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel35
            // 
            xrLabel35.Font = new Font("Times New Roman", 10F);
            xrLabel35.LocationFloat = new PointFloat(1.000192f, 485.9233f);
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel35.SizeF = new SizeF(75.59035f, 23F);
            xrLabel35.StylePriority.UseFont = false;
            xrLabel35.StylePriority.UseTextAlignment = false;
            xrLabel35.Text = "Nội khoa:";
            xrLabel35.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrCheckBox3
            // 
            xrCheckBox3.Font = new Font("Times New Roman", 10F);
            xrCheckBox3.LocationFloat = new PointFloat(76.59054f, 489.9233f);
            xrCheckBox3.Name = "xrCheckBox3";
            xrCheckBox3.SizeF = new SizeF(73.09029f, 18F);
            xrCheckBox3.StylePriority.UseFont = false;
            xrCheckBox3.Text = " Không";
            // 
            // xrCheckBox4
            // 
            xrCheckBox4.Font = new Font("Times New Roman", 10F);
            xrCheckBox4.LocationFloat = new PointFloat(149.6808f, 489.9233f);
            xrCheckBox4.Name = "xrCheckBox4";
            xrCheckBox4.SizeF = new SizeF(60.09029f, 18F);
            xrCheckBox4.StylePriority.UseFont = false;
            xrCheckBox4.Text = " Có";
            // 
            // xrLabel36
            // 
            xrLabel36.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel36.Borders = BorderSide.Bottom;
            xrLabel36.DataBindings.AddRange(new[]
            {
                new XRBinding(ppdieutri, "Text", "")
            });
            xrLabel36.Font = new Font("Times New Roman", 9.75F);
            xrLabel36.LocationFloat = new PointFloat(209.771f, 485.9233f);
            xrLabel36.Name = "xrLabel36";
            xrLabel36.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel36.SizeF = new SizeF(552.2291f, 21F);
            xrLabel36.StylePriority.UseBorderDashStyle = false;
            xrLabel36.StylePriority.UseBorders = false;
            xrLabel36.StylePriority.UseFont = false;
            xrLabel36.StylePriority.UsePadding = false;
            xrLabel36.StylePriority.UseTextAlignment = false;
            xrLabel36.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel38
            // 
            xrLabel38.Font = new Font("Times New Roman", 10F);
            xrLabel38.LocationFloat = new PointFloat(1.000192f, 508.9233f);
            xrLabel38.Name = "xrLabel38";
            xrLabel38.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel38.SizeF = new SizeF(148.6806f, 23.00003f);
            xrLabel38.StylePriority.UseFont = false;
            xrLabel38.StylePriority.UseTextAlignment = false;
            xrLabel38.Text = "Phẫu thuật, thủ thuật:";
            xrLabel38.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrCheckBox5
            // 
            xrCheckBox5.Font = new Font("Times New Roman", 10F);
            xrCheckBox5.LocationFloat = new PointFloat(149.6808f, 512.9233f);
            xrCheckBox5.Name = "xrCheckBox5";
            xrCheckBox5.SizeF = new SizeF(73.09029f, 18F);
            xrCheckBox5.StylePriority.UseFont = false;
            xrCheckBox5.Text = " Không";
            // 
            // xrCheckBox6
            // 
            xrCheckBox6.Font = new Font("Times New Roman", 10F);
            xrCheckBox6.LocationFloat = new PointFloat(222.771f, 512.9233f);
            xrCheckBox6.Name = "xrCheckBox6";
            xrCheckBox6.SizeF = new SizeF(51.09027f, 18F);
            xrCheckBox6.StylePriority.UseFont = false;
            xrCheckBox6.Text = " Có";
            // 
            // xrLabel39
            // 
            xrLabel39.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel39.Borders = BorderSide.Bottom;
            xrLabel39.DataBindings.AddRange(new[]
            {
                new XRBinding(phauthuat, "Text", "")
            });
            xrLabel39.Font = new Font("Times New Roman", 9.75F);
            xrLabel39.LocationFloat = new PointFloat(273.8612f, 508.9233f);
            xrLabel39.Name = "xrLabel39";
            xrLabel39.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel39.SizeF = new SizeF(488.1389f, 20.99994f);
            xrLabel39.StylePriority.UseBorderDashStyle = false;
            xrLabel39.StylePriority.UseBorders = false;
            xrLabel39.StylePriority.UseFont = false;
            xrLabel39.StylePriority.UsePadding = false;
            xrLabel39.StylePriority.UseTextAlignment = false;
            xrLabel39.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel40
            // 
            xrLabel40.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            xrLabel40.LocationFloat = new PointFloat(1.000192f, 531.9233f);
            xrLabel40.Name = "xrLabel40";
            xrLabel40.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel40.SizeF = new SizeF(148.6806f, 23.00003f);
            xrLabel40.StylePriority.UseFont = false;
            xrLabel40.StylePriority.UseTextAlignment = false;
            xrLabel40.Text = "Tình trạng ra viện:";
            xrLabel40.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrCheckBox7
            // 
            xrCheckBox7.Font = new Font("Times New Roman", 10F);
            xrCheckBox7.LocationFloat = new PointFloat(1.000192f, 554.9233f);
            xrCheckBox7.Name = "xrCheckBox7";
            xrCheckBox7.SizeF = new SizeF(86.97913f, 23F);
            xrCheckBox7.StylePriority.UseFont = false;
            xrCheckBox7.Text = " Khỏi";
            // 
            // xrCheckBox8
            // 
            xrCheckBox8.Font = new Font("Times New Roman", 10F);
            xrCheckBox8.LocationFloat = new PointFloat(87.97932f, 554.9233f);
            xrCheckBox8.Name = "xrCheckBox8";
            xrCheckBox8.SizeF = new SizeF(73.09029f, 23F);
            xrCheckBox8.StylePriority.UseFont = false;
            xrCheckBox8.Text = " Đỡ";
            // 
            // xrCheckBox9
            // 
            xrCheckBox9.Font = new Font("Times New Roman", 10F);
            xrCheckBox9.LocationFloat = new PointFloat(161.0698f, 554.9233f);
            xrCheckBox9.Name = "xrCheckBox9";
            xrCheckBox9.SizeF = new SizeF(134.7915f, 23F);
            xrCheckBox9.StylePriority.UseFont = false;
            xrCheckBox9.Text = " Không thay đổi";
            // 
            // xrCheckBox10
            // 
            xrCheckBox10.Font = new Font("Times New Roman", 10F);
            xrCheckBox10.LocationFloat = new PointFloat(295.8612f, 554.9233f);
            xrCheckBox10.Name = "xrCheckBox10";
            xrCheckBox10.SizeF = new SizeF(104.2917f, 23F);
            xrCheckBox10.StylePriority.UseFont = false;
            xrCheckBox10.Text = " Nặng hơn";
            // 
            // xrCheckBox11
            // 
            xrCheckBox11.Font = new Font("Times New Roman", 10F);
            xrCheckBox11.LocationFloat = new PointFloat(400.1529f, 554.9233f);
            xrCheckBox11.Name = "xrCheckBox11";
            xrCheckBox11.SizeF = new SizeF(81.77759f, 23F);
            xrCheckBox11.StylePriority.UseFont = false;
            xrCheckBox11.Text = " Tử vong";
            // 
            // xrCheckBox12
            // 
            xrCheckBox12.Font = new Font("Times New Roman", 10F);
            xrCheckBox12.LocationFloat = new PointFloat(481.9305f, 554.9233f);
            xrCheckBox12.Name = "xrCheckBox12";
            xrCheckBox12.SizeF = new SizeF(166.9098f, 23F);
            xrCheckBox12.StylePriority.UseFont = false;
            xrCheckBox12.Text = " Tiên lượng nặng xin về";
            // 
            // xrCheckBox13
            // 
            xrCheckBox13.Font = new Font("Times New Roman", 10F);
            xrCheckBox13.LocationFloat = new PointFloat(648.8403f, 554.9233f);
            xrCheckBox13.Name = "xrCheckBox13";
            xrCheckBox13.SizeF = new SizeF(114.1598f, 23F);
            xrCheckBox13.StylePriority.UseFont = false;
            xrCheckBox13.Text = "Chưa xác định";
            // 
            // xrLabel42
            // 
            xrLabel42.Font = new Font("Times New Roman", 10F);
            xrLabel42.LocationFloat = new PointFloat(0F, 577.9233f);
            xrLabel42.Name = "xrLabel42";
            xrLabel42.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel42.SizeF = new SizeF(308.4029f, 23F);
            xrLabel42.StylePriority.UseFont = false;
            xrLabel42.StylePriority.UseTextAlignment = false;
            xrLabel42.Text = "Hướng điều trị và các chế độ tiếp theo: ";
            xrLabel42.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel43
            // 
            xrLabel43.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel43.Borders = BorderSide.Bottom;
            xrLabel43.DataBindings.AddRange(new[]
            {
                new XRBinding(huongdt, "Text", "")
            });
            xrLabel43.Font = new Font("Times New Roman", 9.75F);
            xrLabel43.LocationFloat = new PointFloat(0F, 600.9233f);
            xrLabel43.Name = "xrLabel43";
            xrLabel43.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel43.SizeF = new SizeF(763.0001f, 21F);
            xrLabel43.StylePriority.UseBorderDashStyle = false;
            xrLabel43.StylePriority.UseBorders = false;
            xrLabel43.StylePriority.UseFont = false;
            xrLabel43.StylePriority.UsePadding = false;
            xrLabel43.StylePriority.UseTextAlignment = false;
            xrLabel43.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel44
            // 
            xrLabel44.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel44.Borders = BorderSide.Bottom;
            xrLabel44.DataBindings.AddRange(new[]
            {
                new XRBinding(chandoanvv, "Text", "")
            });
            xrLabel44.Font = new Font("Times New Roman", 10F);
            xrLabel44.LocationFloat = new PointFloat(119.2778f, 201.1597f);
            xrLabel44.Name = "xrLabel44";
            xrLabel44.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel44.SizeF = new SizeF(643.7224f, 20.99998f);
            xrLabel44.StylePriority.UseBorderDashStyle = false;
            xrLabel44.StylePriority.UseBorders = false;
            xrLabel44.StylePriority.UseFont = false;
            xrLabel44.StylePriority.UsePadding = false;
            xrLabel44.StylePriority.UseTextAlignment = false;
            xrLabel44.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel45
            // 
            xrLabel45.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel45.Borders = BorderSide.Bottom;
            xrLabel45.DataBindings.AddRange(new[]
            {
                new XRBinding(chandoanrv, "Text", "")
            });
            xrLabel45.Font = new Font("Times New Roman", 10F);
            xrLabel45.LocationFloat = new PointFloat(119.2778f, 224.1596f);
            xrLabel45.Name = "xrLabel45";
            xrLabel45.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel45.SizeF = new SizeF(642.7224f, 21F);
            xrLabel45.StylePriority.UseBorderDashStyle = false;
            xrLabel45.StylePriority.UseBorders = false;
            xrLabel45.StylePriority.UseFont = false;
            xrLabel45.StylePriority.UsePadding = false;
            xrLabel45.StylePriority.UseTextAlignment = false;
            xrLabel45.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel51
            // 
            xrLabel51.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel51.Borders = BorderSide.Bottom;
            xrLabel51.DataBindings.AddRange(new[]
            {
                new XRBinding(lydovv, "Text", "")
            });
            xrLabel51.Font = new Font("Times New Roman", 10F);
            xrLabel51.LocationFloat = new PointFloat(102.2778f, 278.9236f);
            xrLabel51.Name = "xrLabel51";
            xrLabel51.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel51.SizeF = new SizeF(660.7222f, 21F);
            xrLabel51.StylePriority.UseBorderDashStyle = false;
            xrLabel51.StylePriority.UseBorders = false;
            xrLabel51.StylePriority.UseFont = false;
            xrLabel51.StylePriority.UsePadding = false;
            xrLabel51.StylePriority.UseTextAlignment = false;
            xrLabel51.TextAlignment = TextAlignment.BottomLeft;
            // 
            // chandoanvv
            // 
            chandoanvv.Name = "chandoanvv";
            // 
            // lydovv
            // 
            lydovv.Name = "lydovv";
            // 
            // xrLabel52
            // 
            xrLabel52.BorderDashStyle = BorderDashStyle.Dot;
            xrLabel52.Borders = BorderSide.Bottom;
            xrLabel52.DataBindings.AddRange(new[]
            {
                new XRBinding(tsbanthan, "Text", "")
            });
            xrLabel52.Font = new Font("Times New Roman", 9.75F);
            xrLabel52.LocationFloat = new PointFloat(90.27779f, 347.9235f);
            xrLabel52.Name = "xrLabel52";
            xrLabel52.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            xrLabel52.SizeF = new SizeF(671.7224f, 21F);
            xrLabel52.StylePriority.UseBorderDashStyle = false;
            xrLabel52.StylePriority.UseBorders = false;
            xrLabel52.StylePriority.UseFont = false;
            xrLabel52.StylePriority.UsePadding = false;
            xrLabel52.StylePriority.UseTextAlignment = false;
            xrLabel52.TextAlignment = TextAlignment.BottomLeft;
            // 
            // phauthuat
            // 
            phauthuat.Name = "phauthuat";
            // 
            // tomtatcls
            // 
            tomtatcls.Name = "tomtatcls";
            // 
            // kqcls
            // 
            kqcls.Name = "kqcls";
            // 
            // tsbanthan
            // 
            tsbanthan.Name = "tsbanthan";
            // 
            // qtbenhly
            // 
            qtbenhly.Name = "qtbenhly";
            // 
            // huongdt
            // 
            huongdt.Name = "huongdt";
            // 
            // mappdieutri
            // 
            mappdieutri.Name = "mappdieutri";
            // 
            // makq
            // 
            makq.Name = "makq";
            // 
            // xtraTomTatBenhAn
            // 
            Bands.AddRange(new Band[]
            {
                Detail,
                TopMargin,
                BottomMargin,
                ReportHeader,
                PageFooter
            });
            DataMember = "MaVach";
            Margins = new System.Drawing.Printing.Margins(35, 29, 25, 40);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = System.Drawing.Printing.PaperKind.A4;
            Parameters.AddRange(new[]
            {
                soyt,
                benhvien,
                khoa,
                tieude,
                hoten,
                namsinh,
                thebhyt,
                chandoanrv,
                ngaythang,
                gioitinh,
                mauso,
                maba,
                mabn,
                makb,
                tuoi,
                cccd,
                ngaycap,
                noicap,
                dantoc,
                nghenghiep,
                diachi,
                ngayvv,
                ngayrv,
                tinhtrang,
                ppdieutri,
                ghichu,
                ngaythangnam,
                ngaygioin,
                chandoanvv,
                lydovv,
                phauthuat,
                tomtatcls,
                kqcls,
                tsbanthan,
                qtbenhly,
                huongdt,
                mappdieutri,
                makq
            });
            Version = "17.1";
            ((ISupportInitialize)this).EndInit();
        }
    }
}
