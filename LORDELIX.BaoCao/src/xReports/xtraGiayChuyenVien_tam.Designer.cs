namespace LORDELIX.BaoCao.xReports
{
    public class xtraGiayChuyenVien_tam : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public xtraGiayChuyenVien_tam()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.reportHeaderBand1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.pageHeaderBand1 = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.reportFooterBand1 = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.pageFooterBand1 = new DevExpress.XtraReports.UI.PageFooterBand();
            this.Section3 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection10 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection1 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection2 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection3 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection4 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection5 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection6 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection7 = new DevExpress.XtraReports.UI.SubBand();
            this.DetailSection8 = new DevExpress.XtraReports.UI.SubBand();
            this.Text20 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text6 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text14 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text16 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text18 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text21 = new DevExpress.XtraReports.UI.XRLabel();
            this.mavach1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.Text28 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text29 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text22 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text23 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text25 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text27 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text2 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text26 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text3 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text4 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text5 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text8 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text9 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text10 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text11 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text12 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text13 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text17 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text19 = new DevExpress.XtraReports.UI.XRLabel();
            this.pTenSYT1 = new DevExpress.XtraReports.UI.XRLabel();
            this.pTenBv1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text24 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line1 = new DevExpress.XtraReports.UI.XRLine();
            this.quochieu1 = new DevExpress.XtraReports.UI.XRLabel();
            this.subquochieu1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text30 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line2 = new DevExpress.XtraReports.UI.XRLine();
            this.Line3 = new DevExpress.XtraReports.UI.XRLine();
            this.Line4 = new DevExpress.XtraReports.UI.XRLine();
            this.Line5 = new DevExpress.XtraReports.UI.XRLine();
            this.sBH11 = new DevExpress.XtraReports.UI.XRLabel();
            this.sBH21 = new DevExpress.XtraReports.UI.XRLabel();
            this.sBH31 = new DevExpress.XtraReports.UI.XRLabel();
            this.sBH41 = new DevExpress.XtraReports.UI.XRLabel();
            this.sBH51 = new DevExpress.XtraReports.UI.XRLabel();
            this.sBH61 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text7 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line6 = new DevExpress.XtraReports.UI.XRLine();
            this.Line7 = new DevExpress.XtraReports.UI.XRLine();
            this.sBH71 = new DevExpress.XtraReports.UI.XRLabel();
            this.strgionin1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text37 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text41 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text39 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text38 = new DevExpress.XtraReports.UI.XRLabel();
            this.pBGD1 = new DevExpress.XtraReports.UI.XRLabel();
            this.pGiamDoc1 = new DevExpress.XtraReports.UI.XRLabel();
            this.pBacSi1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Box1 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            this.sBH1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.sBH2 = new DevExpress.XtraReports.UI.CalculatedField();
            this.sBH3 = new DevExpress.XtraReports.UI.CalculatedField();
            this.sBH4 = new DevExpress.XtraReports.UI.CalculatedField();
            this.sBH5 = new DevExpress.XtraReports.UI.CalculatedField();
            this.sBH6 = new DevExpress.XtraReports.UI.CalculatedField();
            this.sBH7 = new DevExpress.XtraReports.UI.CalculatedField();
            this.pHoTenBN = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTuoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.pGioiTinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDanToc = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNgheNghiep = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNgoaiKieu = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNoiLV = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTuNgayBH = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDenNgayBH = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDiaChi = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBenhVien = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTuNgayKh = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDenNgayKh = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDauHieuLS = new DevExpress.XtraReports.Parameters.Parameter();
            this.pXetNghiem = new DevExpress.XtraReports.Parameters.Parameter();
            this.pChanDoan = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTinhTrang = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLyDo = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTGChuyen = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPhuongTien = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNguoiChuyen = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBacSi = new DevExpress.XtraReports.Parameters.Parameter();
            this.pGiamDoc = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBH = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTenSYT = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTenBv = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBenhVienNhan = new DevExpress.XtraReports.Parameters.Parameter();
            this.pMaKb = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNgayGioIn = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSoLuu = new DevExpress.XtraReports.Parameters.Parameter();
            this.strgioin = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBGD = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCVBVorTT = new DevExpress.XtraReports.Parameters.Parameter();
            this.quochieu = new DevExpress.XtraReports.Parameters.Parameter();
            this.subquochieu = new DevExpress.XtraReports.Parameters.Parameter();
            this.pHuongDT = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBVTT = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSoGCT = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTuyen = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTieuDe = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDuDK = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand1
            // 
            this.detailBand1.HeightF = 0F;
            this.detailBand1.Name = "detailBand1";
            this.detailBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand1.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.Section3,
            this.DetailSection10,
            this.DetailSection1,
            this.DetailSection2,
            this.DetailSection3,
            this.DetailSection4,
            this.DetailSection5,
            this.DetailSection6,
            this.DetailSection7,
            this.DetailSection8});
            this.detailBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // reportHeaderBand1
            // 
            this.reportHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text2,
            this.Text26,
            this.Text3,
            this.Text4,
            this.Text5,
            this.Text8,
            this.Text9,
            this.Text10,
            this.Text11,
            this.Text12,
            this.Text13,
            this.Text17,
            this.Text19,
            this.pTenSYT1,
            this.pTenBv1,
            this.Text24,
            this.Line1,
            this.quochieu1,
            this.subquochieu1,
            this.Text1,
            this.Text30,
            this.Line2,
            this.Line3,
            this.Line4,
            this.Line5,
            this.sBH11,
            this.sBH21,
            this.sBH31,
            this.sBH41,
            this.sBH51,
            this.sBH61,
            this.Text7,
            this.Line6,
            this.Line7,
            this.sBH71});
            this.reportHeaderBand1.HeightF = 377F;
            this.reportHeaderBand1.KeepTogether = true;
            this.reportHeaderBand1.Name = "reportHeaderBand1";
            this.reportHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageHeaderBand1
            // 
            this.pageHeaderBand1.HeightF = 0F;
            this.pageHeaderBand1.Name = "pageHeaderBand1";
            this.pageHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // reportFooterBand1
            // 
            this.reportFooterBand1.HeightF = 0F;
            this.reportFooterBand1.KeepTogether = true;
            this.reportFooterBand1.Name = "reportFooterBand1";
            this.reportFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageFooterBand1
            // 
            this.pageFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.strgionin1,
            this.Text37,
            this.Text41,
            this.Text39,
            this.Text38,
            this.pBGD1,
            this.pGiamDoc1,
            this.pBacSi1});
            this.pageFooterBand1.HeightF = 241F;
            this.pageFooterBand1.Name = "pageFooterBand1";
            this.pageFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Section3
            // 
            this.Section3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text20});
            this.Section3.HeightF = 27F;
            this.Section3.KeepTogether = true;
            this.Section3.Name = "Section3";
            this.Section3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Section3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection10
            // 
            this.DetailSection10.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text6});
            this.DetailSection10.HeightF = 27F;
            this.DetailSection10.KeepTogether = true;
            this.DetailSection10.Name = "DetailSection10";
            this.DetailSection10.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection1
            // 
            this.DetailSection1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text14});
            this.DetailSection1.HeightF = 26F;
            this.DetailSection1.KeepTogether = true;
            this.DetailSection1.Name = "DetailSection1";
            this.DetailSection1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection2
            // 
            this.DetailSection2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text16});
            this.DetailSection2.HeightF = 30F;
            this.DetailSection2.KeepTogether = true;
            this.DetailSection2.Name = "DetailSection2";
            this.DetailSection2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection3
            // 
            this.DetailSection3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text18});
            this.DetailSection3.HeightF = 27F;
            this.DetailSection3.KeepTogether = true;
            this.DetailSection3.Name = "DetailSection3";
            this.DetailSection3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection4
            // 
            this.DetailSection4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text21,
            this.mavach1,
            this.Text28,
            this.Text29});
            this.DetailSection4.HeightF = 71F;
            this.DetailSection4.KeepTogether = true;
            this.DetailSection4.Name = "DetailSection4";
            this.DetailSection4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection5
            // 
            this.DetailSection5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text22});
            this.DetailSection5.HeightF = 26F;
            this.DetailSection5.KeepTogether = true;
            this.DetailSection5.Name = "DetailSection5";
            this.DetailSection5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection6
            // 
            this.DetailSection6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text23});
            this.DetailSection6.HeightF = 30F;
            this.DetailSection6.KeepTogether = true;
            this.DetailSection6.Name = "DetailSection6";
            this.DetailSection6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection7
            // 
            this.DetailSection7.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text25});
            this.DetailSection7.HeightF = 30F;
            this.DetailSection7.KeepTogether = true;
            this.DetailSection7.Name = "DetailSection7";
            this.DetailSection7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailSection8
            // 
            this.DetailSection8.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text27});
            this.DetailSection8.HeightF = 28F;
            this.DetailSection8.KeepTogether = true;
            this.DetailSection8.Name = "DetailSection8";
            this.DetailSection8.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSection8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text20
            // 
            this.Text20.BackColor = System.Drawing.Color.White;
            this.Text20.BorderColor = System.Drawing.Color.Black;
            this.Text20.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text20.BorderWidth = 1F;
            this.Text20.Font = new System.Drawing.Font("Arial", 10F);
            this.Text20.ForeColor = System.Drawing.Color.Black;
            this.Text20.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 0.625F);
            this.Text20.Name = "Text20";
            this.Text20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text20.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text20.Text = "- Dấu hiệu lâm sàng :  [Parameters.pDauHieuLS]";
            this.Text20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text6
            // 
            this.Text6.BackColor = System.Drawing.Color.White;
            this.Text6.BorderColor = System.Drawing.Color.Black;
            this.Text6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text6.BorderWidth = 1F;
            this.Text6.Font = new System.Drawing.Font("Arial", 10F);
            this.Text6.ForeColor = System.Drawing.Color.Black;
            this.Text6.LocationFloat = new DevExpress.Utils.PointFloat(26.04167F, 3.472222F);
            this.Text6.Name = "Text6";
            this.Text6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text6.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text6.Text = "- Kết quả xét nghiệm, cận lâm sàng :  [Parameters.pXetNghiem]";
            this.Text6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text14
            // 
            this.Text14.BackColor = System.Drawing.Color.White;
            this.Text14.BorderColor = System.Drawing.Color.Black;
            this.Text14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text14.BorderWidth = 1F;
            this.Text14.Font = new System.Drawing.Font("Arial", 10F);
            this.Text14.ForeColor = System.Drawing.Color.Black;
            this.Text14.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 5.555555F);
            this.Text14.Name = "Text14";
            this.Text14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text14.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text14.Text = "- Chẩn đoán :  [Parameters.pChanDoan]";
            this.Text14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text16
            // 
            this.Text16.BackColor = System.Drawing.Color.White;
            this.Text16.BorderColor = System.Drawing.Color.Black;
            this.Text16.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text16.BorderWidth = 1F;
            this.Text16.Font = new System.Drawing.Font("Arial", 10F);
            this.Text16.ForeColor = System.Drawing.Color.Black;
            this.Text16.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 9.027778F);
            this.Text16.Name = "Text16";
            this.Text16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text16.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text16.Text = "- Phương pháp, thủ thuật, kỹ thuật, thuốc đã sử dụng trong điều trị :  [Parameters.pThuoc]";
            this.Text16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text18
            // 
            this.Text18.BackColor = System.Drawing.Color.White;
            this.Text18.BorderColor = System.Drawing.Color.Black;
            this.Text18.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text18.BorderWidth = 1F;
            this.Text18.Font = new System.Drawing.Font("Arial", 10F);
            this.Text18.ForeColor = System.Drawing.Color.Black;
            this.Text18.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 6.666667F);
            this.Text18.Name = "Text18";
            this.Text18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text18.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text18.Text = "- Tình trạng người bệnh lúc chuyển tuyến :  [Parameters.pTinhTrang]";
            this.Text18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text21
            // 
            this.Text21.BackColor = System.Drawing.Color.White;
            this.Text21.BorderColor = System.Drawing.Color.Black;
            this.Text21.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text21.BorderWidth = 1F;
            this.Text21.Font = new System.Drawing.Font("Arial", 10F);
            this.Text21.ForeColor = System.Drawing.Color.Black;
            this.Text21.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 6.180555F);
            this.Text21.Name = "Text21";
            this.Text21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text21.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text21.Text = "- Lý do chuyển tuyến : Khoanh tròn vào lý do chuyển tuyến phù hợp sau đây :";
            this.Text21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // mavach1
            // 
            this.mavach1.BackColor = System.Drawing.Color.White;
            this.mavach1.BorderColor = System.Drawing.Color.Black;
            this.mavach1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.mavach1.BorderWidth = 1F;
            this.mavach1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "mavach")});
            this.mavach1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.mavach1.ForeColor = System.Drawing.Color.Black;
            this.mavach1.LocationFloat = new DevExpress.Utils.PointFloat(45.83333F, 25.97222F);
            this.mavach1.Name = "mavach1";
            this.mavach1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.mavach1.SizeF = new System.Drawing.SizeF(22.22222F, 45.69444F);
            // 
            // Text28
            // 
            this.Text28.BackColor = System.Drawing.Color.White;
            this.Text28.BorderColor = System.Drawing.Color.Black;
            this.Text28.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text28.BorderWidth = 1F;
            this.Text28.Font = new System.Drawing.Font("Arial", 10F);
            this.Text28.ForeColor = System.Drawing.Color.Black;
            this.Text28.LocationFloat = new DevExpress.Utils.PointFloat(79.16666F, 28.40278F);
            this.Text28.Name = "Text28";
            this.Text28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text28.SizeF = new System.Drawing.SizeF(668.75F, 16.66667F);
            this.Text28.Text = "Đủ điều kiện chuyển tuyến. [Parameters.pDuDK]";
            this.Text28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text29
            // 
            this.Text29.BackColor = System.Drawing.Color.White;
            this.Text29.BorderColor = System.Drawing.Color.Black;
            this.Text29.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text29.BorderWidth = 1F;
            this.Text29.Font = new System.Drawing.Font("Arial", 10F);
            this.Text29.ForeColor = System.Drawing.Color.Black;
            this.Text29.LocationFloat = new DevExpress.Utils.PointFloat(79.72222F, 50.55556F);
            this.Text29.Name = "Text29";
            this.Text29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text29.SizeF = new System.Drawing.SizeF(667.0139F, 20.83333F);
            this.Text29.Text = "Theo yêu cầu của người bệnh hoặc đại diện hợp pháp của người bệnh.";
            this.Text29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text22
            // 
            this.Text22.BackColor = System.Drawing.Color.White;
            this.Text22.BorderColor = System.Drawing.Color.Black;
            this.Text22.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text22.BorderWidth = 1F;
            this.Text22.Font = new System.Drawing.Font("Arial", 10F);
            this.Text22.ForeColor = System.Drawing.Color.Black;
            this.Text22.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 4.861111F);
            this.Text22.Name = "Text22";
            this.Text22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text22.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text22.Text = "- Hướng điều trị :  [Parameters.pHuongDT]";
            this.Text22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text23
            // 
            this.Text23.BackColor = System.Drawing.Color.White;
            this.Text23.BorderColor = System.Drawing.Color.Black;
            this.Text23.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text23.BorderWidth = 1F;
            this.Text23.Font = new System.Drawing.Font("Arial", 10F);
            this.Text23.ForeColor = System.Drawing.Color.Black;
            this.Text23.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 7.777778F);
            this.Text23.Name = "Text23";
            this.Text23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text23.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text23.Text = "- Chuyển tuyến hồi :  [Parameters.pTGChuyen]";
            this.Text23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text25
            // 
            this.Text25.BackColor = System.Drawing.Color.White;
            this.Text25.BorderColor = System.Drawing.Color.Black;
            this.Text25.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text25.BorderWidth = 1F;
            this.Text25.Font = new System.Drawing.Font("Arial", 10F);
            this.Text25.ForeColor = System.Drawing.Color.Black;
            this.Text25.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 8.75F);
            this.Text25.Name = "Text25";
            this.Text25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text25.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text25.Text = "- Phương tiện vận chuyển :  [Parameters.pPhuongTien]";
            this.Text25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text27
            // 
            this.Text27.BackColor = System.Drawing.Color.White;
            this.Text27.BorderColor = System.Drawing.Color.Black;
            this.Text27.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text27.BorderWidth = 1F;
            this.Text27.Font = new System.Drawing.Font("Arial", 10F);
            this.Text27.ForeColor = System.Drawing.Color.Black;
            this.Text27.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 6.319445F);
            this.Text27.Name = "Text27";
            this.Text27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text27.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text27.Text = "- Họ tên, chức danh, trình độ chuyên môn của người hộ tống :  [Parameters.pNguoiChuyen]";
            this.Text27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // Text2
            // 
            this.Text2.BackColor = System.Drawing.Color.White;
            this.Text2.BorderColor = System.Drawing.Color.Black;
            this.Text2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text2.BorderWidth = 1F;
            this.Text2.CanGrow = false;
            this.Text2.Font = new System.Drawing.Font("Arial", 10F);
            this.Text2.ForeColor = System.Drawing.Color.Black;
            this.Text2.LocationFloat = new DevExpress.Utils.PointFloat(581.5972F, 4.166667F);
            this.Text2.Name = "Text2";
            this.Text2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text2.SizeF = new System.Drawing.SizeF(173.0556F, 18.75F);
            this.Text2.Text = "Số hồ sơ : [Parameters.pMaKb]";
            this.Text2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text26
            // 
            this.Text26.BackColor = System.Drawing.Color.White;
            this.Text26.BorderColor = System.Drawing.Color.Black;
            this.Text26.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text26.BorderWidth = 1F;
            this.Text26.CanGrow = false;
            this.Text26.Font = new System.Drawing.Font("Times New Roman", 15F, System.Drawing.FontStyle.Bold);
            this.Text26.ForeColor = System.Drawing.Color.Black;
            this.Text26.LocationFloat = new DevExpress.Utils.PointFloat(52.5F, 69.02778F);
            this.Text26.Name = "Text26";
            this.Text26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text26.SizeF = new System.Drawing.SizeF(692.2222F, 28.125F);
            this.Text26.Text = "[Parameters.pTieuDe]";
            this.Text26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text3
            // 
            this.Text3.BackColor = System.Drawing.Color.White;
            this.Text3.BorderColor = System.Drawing.Color.Black;
            this.Text3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text3.BorderWidth = 1F;
            this.Text3.CanGrow = false;
            this.Text3.Font = new System.Drawing.Font("Times New Roman", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))));
            this.Text3.ForeColor = System.Drawing.Color.Black;
            this.Text3.LocationFloat = new DevExpress.Utils.PointFloat(53.47222F, 103.0556F);
            this.Text3.Name = "Text3";
            this.Text3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text3.SizeF = new System.Drawing.SizeF(691.25F, 21.875F);
            this.Text3.Text = "Kính gửi : [Parameters.pBenhVienNhan]";
            this.Text3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text4
            // 
            this.Text4.BackColor = System.Drawing.Color.White;
            this.Text4.BorderColor = System.Drawing.Color.Black;
            this.Text4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text4.BorderWidth = 1F;
            this.Text4.CanGrow = false;
            this.Text4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.Text4.ForeColor = System.Drawing.Color.Black;
            this.Text4.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 129.3056F);
            this.Text4.Name = "Text4";
            this.Text4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text4.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text4.Text = "[Parameters.pTenBv]  trân trọng giới thiệu:";
            this.Text4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text5
            // 
            this.Text5.BackColor = System.Drawing.Color.White;
            this.Text5.BorderColor = System.Drawing.Color.Black;
            this.Text5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text5.BorderWidth = 1F;
            this.Text5.CanGrow = false;
            this.Text5.Font = new System.Drawing.Font("Arial", 10F);
            this.Text5.ForeColor = System.Drawing.Color.Black;
            this.Text5.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 151.8056F);
            this.Text5.Name = "Text5";
            this.Text5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text5.SizeF = new System.Drawing.SizeF(718.0555F, 20.83333F);
            this.Text5.Text = "- Họ tên người bệnh: [Parameters.pHoTenBN]                   Nam/Nữ : [Parameters.pGioiTinh]\t\t[Parameters.pTuoi]";
            this.Text5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text8
            // 
            this.Text8.BackColor = System.Drawing.Color.White;
            this.Text8.BorderColor = System.Drawing.Color.Black;
            this.Text8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text8.BorderWidth = 1F;
            this.Text8.CanGrow = false;
            this.Text8.Font = new System.Drawing.Font("Arial", 10F);
            this.Text8.ForeColor = System.Drawing.Color.Black;
            this.Text8.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 201.9444F);
            this.Text8.Name = "Text8";
            this.Text8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text8.SizeF = new System.Drawing.SizeF(425.5555F, 20.83333F);
            this.Text8.Text = "- Dân tộc: [Parameters.pDanToc]";
            this.Text8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text9
            // 
            this.Text9.BackColor = System.Drawing.Color.White;
            this.Text9.BorderColor = System.Drawing.Color.Black;
            this.Text9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text9.BorderWidth = 1F;
            this.Text9.CanGrow = false;
            this.Text9.Font = new System.Drawing.Font("Arial", 10F);
            this.Text9.ForeColor = System.Drawing.Color.Black;
            this.Text9.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 225.2778F);
            this.Text9.Name = "Text9";
            this.Text9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text9.SizeF = new System.Drawing.SizeF(718.0555F, 21.875F);
            this.Text9.Text = "- Nghề nghiệp: [Parameters.pNgheNghiep];  \t\tNơi làm việc : [Parameters.pNoiLV]";
            this.Text9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text10
            // 
            this.Text10.BackColor = System.Drawing.Color.White;
            this.Text10.BorderColor = System.Drawing.Color.Black;
            this.Text10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text10.BorderWidth = 1F;
            this.Text10.CanGrow = false;
            this.Text10.Font = new System.Drawing.Font("Arial", 10F);
            this.Text10.ForeColor = System.Drawing.Color.Black;
            this.Text10.LocationFloat = new DevExpress.Utils.PointFloat(383.0555F, 246.9444F);
            this.Text10.Name = "Text10";
            this.Text10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text10.SizeF = new System.Drawing.SizeF(360.4167F, 22.91667F);
            this.Text10.Text = "- Hạn sử dụng: [Parameters.pTuNgayBH] đến: [Parameters.pDenNgayBH]";
            this.Text10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text11
            // 
            this.Text11.BackColor = System.Drawing.Color.White;
            this.Text11.BorderColor = System.Drawing.Color.Black;
            this.Text11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text11.BorderWidth = 1F;
            this.Text11.CanGrow = false;
            this.Text11.Font = new System.Drawing.Font("Arial", 10F);
            this.Text11.ForeColor = System.Drawing.Color.Black;
            this.Text11.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 176.1111F);
            this.Text11.Name = "Text11";
            this.Text11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text11.SizeF = new System.Drawing.SizeF(718.0555F, 22.91667F);
            this.Text11.Text = "- Địa chỉ: [Parameters.pDiaChi]";
            this.Text11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text12
            // 
            this.Text12.BackColor = System.Drawing.Color.White;
            this.Text12.BorderColor = System.Drawing.Color.Black;
            this.Text12.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text12.BorderWidth = 1F;
            this.Text12.CanGrow = false;
            this.Text12.Font = new System.Drawing.Font("Arial", 10F);
            this.Text12.ForeColor = System.Drawing.Color.Black;
            this.Text12.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 274.4445F);
            this.Text12.Name = "Text12";
            this.Text12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text12.SizeF = new System.Drawing.SizeF(718.0555F, 23.95833F);
            this.Text12.Text = "Đã được khám bệnh/điều trị tại: ";
            this.Text12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text13
            // 
            this.Text13.BackColor = System.Drawing.Color.White;
            this.Text13.BorderColor = System.Drawing.Color.Black;
            this.Text13.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text13.BorderWidth = 1F;
            this.Text13.Font = new System.Drawing.Font("Arial", 10F);
            this.Text13.ForeColor = System.Drawing.Color.Black;
            this.Text13.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 299.8611F);
            this.Text13.Name = "Text13";
            this.Text13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text13.SizeF = new System.Drawing.SizeF(718.0555F, 22.91667F);
            this.Text13.Text = "+ Tại : [Parameters.pBenhVien] (Tuyến : [Parameters.pTuyen] )  Từ ngày  [Parameters.pTuNgayKh] đến ngày  [Parameters.pDenN" +
                "gayKh]";
            this.Text13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text17
            // 
            this.Text17.BackColor = System.Drawing.Color.White;
            this.Text17.BorderColor = System.Drawing.Color.Black;
            this.Text17.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text17.BorderWidth = 1F;
            this.Text17.CanGrow = false;
            this.Text17.Font = new System.Drawing.Font("Arial", 10F);
            this.Text17.ForeColor = System.Drawing.Color.Black;
            this.Text17.LocationFloat = new DevExpress.Utils.PointFloat(464.4445F, 201.9444F);
            this.Text17.Name = "Text17";
            this.Text17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text17.SizeF = new System.Drawing.SizeF(283.8889F, 21.875F);
            this.Text17.Text = "Quốc tịch : [Parameters.pNgoaiKieu]";
            this.Text17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // Text19
            // 
            this.Text19.BackColor = System.Drawing.Color.White;
            this.Text19.BorderColor = System.Drawing.Color.Black;
            this.Text19.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text19.BorderWidth = 1F;
            this.Text19.CanGrow = false;
            this.Text19.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Bold);
            this.Text19.ForeColor = System.Drawing.Color.Black;
            this.Text19.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 355.2083F);
            this.Text19.Name = "Text19";
            this.Text19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text19.SizeF = new System.Drawing.SizeF(269.3055F, 21.875F);
            this.Text19.Text = "TÓM TẮT BỆNH ÁN";
            this.Text19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pTenSYT1
            // 
            this.pTenSYT1.BackColor = System.Drawing.Color.White;
            this.pTenSYT1.BorderColor = System.Drawing.Color.Black;
            this.pTenSYT1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pTenSYT1.BorderWidth = 1F;
            this.pTenSYT1.CanGrow = false;
            this.pTenSYT1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pTenSYT, "Text", "")});
            this.pTenSYT1.Font = new System.Drawing.Font("Arial", 10F);
            this.pTenSYT1.ForeColor = System.Drawing.Color.Black;
            this.pTenSYT1.LocationFloat = new DevExpress.Utils.PointFloat(15.55556F, 5.833333F);
            this.pTenSYT1.Name = "pTenSYT1";
            this.pTenSYT1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pTenSYT1.SizeF = new System.Drawing.SizeF(248.8889F, 20.83333F);
            this.pTenSYT1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pTenBv1
            // 
            this.pTenBv1.BackColor = System.Drawing.Color.White;
            this.pTenBv1.BorderColor = System.Drawing.Color.Black;
            this.pTenBv1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pTenBv1.BorderWidth = 1F;
            this.pTenBv1.CanGrow = false;
            this.pTenBv1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pTenBv, "Text", "")});
            this.pTenBv1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.pTenBv1.ForeColor = System.Drawing.Color.Black;
            this.pTenBv1.LocationFloat = new DevExpress.Utils.PointFloat(15.55556F, 26.25F);
            this.pTenBv1.Name = "pTenBv1";
            this.pTenBv1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pTenBv1.SizeF = new System.Drawing.SizeF(299.4445F, 20.83333F);
            this.pTenBv1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text24
            // 
            this.Text24.BackColor = System.Drawing.Color.White;
            this.Text24.BorderColor = System.Drawing.Color.Black;
            this.Text24.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text24.BorderWidth = 1F;
            this.Text24.CanGrow = false;
            this.Text24.Font = new System.Drawing.Font("Arial", 10F);
            this.Text24.ForeColor = System.Drawing.Color.Black;
            this.Text24.LocationFloat = new DevExpress.Utils.PointFloat(582.0833F, 29.09722F);
            this.Text24.Name = "Text24";
            this.Text24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text24.SizeF = new System.Drawing.SizeF(173.0556F, 40.83333F);
            this.Text24.Text = "Vào sổ chuyển\ntuyến số : [Parameters.pSoLuu]";
            this.Text24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.White;
            this.Line1.BorderColor = System.Drawing.Color.Black;
            this.Line1.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line1.BorderWidth = 1F;
            this.Line1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line1.ForeColor = System.Drawing.Color.Black;
            this.Line1.LocationFloat = new DevExpress.Utils.PointFloat(350F, 51.11111F);
            this.Line1.Name = "Line1";
            this.Line1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line1.SizeF = new System.Drawing.SizeF(159.375F, 2F);
            // 
            // quochieu1
            // 
            this.quochieu1.BackColor = System.Drawing.Color.White;
            this.quochieu1.BorderColor = System.Drawing.Color.Black;
            this.quochieu1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.quochieu1.BorderWidth = 1F;
            this.quochieu1.CanGrow = false;
            this.quochieu1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.quochieu, "Text", "")});
            this.quochieu1.Font = new System.Drawing.Font("Times New Roman", 10F);
            this.quochieu1.ForeColor = System.Drawing.Color.Black;
            this.quochieu1.LocationFloat = new DevExpress.Utils.PointFloat(282.2917F, 8.333333F);
            this.quochieu1.Name = "quochieu1";
            this.quochieu1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.quochieu1.SizeF = new System.Drawing.SizeF(296.3195F, 19.79167F);
            this.quochieu1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // subquochieu1
            // 
            this.subquochieu1.BackColor = System.Drawing.Color.White;
            this.subquochieu1.BorderColor = System.Drawing.Color.Black;
            this.subquochieu1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.subquochieu1.BorderWidth = 1F;
            this.subquochieu1.CanGrow = false;
            this.subquochieu1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.subquochieu, "Text", "")});
            this.subquochieu1.Font = new System.Drawing.Font("Times New Roman", 10F);
            this.subquochieu1.ForeColor = System.Drawing.Color.Black;
            this.subquochieu1.LocationFloat = new DevExpress.Utils.PointFloat(318.8889F, 29.16667F);
            this.subquochieu1.Name = "subquochieu1";
            this.subquochieu1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subquochieu1.SizeF = new System.Drawing.SizeF(229.4444F, 19.79167F);
            this.subquochieu1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text1
            // 
            this.Text1.BackColor = System.Drawing.Color.White;
            this.Text1.BorderColor = System.Drawing.Color.Black;
            this.Text1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text1.BorderWidth = 1F;
            this.Text1.CanGrow = false;
            this.Text1.Font = new System.Drawing.Font("Arial", 10F);
            this.Text1.ForeColor = System.Drawing.Color.Black;
            this.Text1.LocationFloat = new DevExpress.Utils.PointFloat(15.55556F, 46.66667F);
            this.Text1.Name = "Text1";
            this.Text1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text1.SizeF = new System.Drawing.SizeF(248.8889F, 20.83333F);
            this.Text1.Text = "Số : [Parameters.pSoGCT] ";
            this.Text1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text30
            // 
            this.Text30.BackColor = System.Drawing.Color.White;
            this.Text30.BorderColor = System.Drawing.Color.Black;
            this.Text30.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text30.BorderWidth = 1F;
            this.Text30.CanGrow = false;
            this.Text30.Font = new System.Drawing.Font("Arial", 10F);
            this.Text30.ForeColor = System.Drawing.Color.Black;
            this.Text30.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 247.9167F);
            this.Text30.Name = "Text30";
            this.Text30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text30.SizeF = new System.Drawing.SizeF(57.36111F, 22.91667F);
            this.Text30.Text = "Số thẻ : ";
            this.Text30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line2
            // 
            this.Line2.BackColor = System.Drawing.Color.White;
            this.Line2.BorderColor = System.Drawing.Color.Black;
            this.Line2.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line2.BorderWidth = 1F;
            this.Line2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line2.ForeColor = System.Drawing.Color.Black;
            this.Line2.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line2.LocationFloat = new DevExpress.Utils.PointFloat(121.6667F, 246.9444F);
            this.Line2.Name = "Line2";
            this.Line2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line2.SizeF = new System.Drawing.SizeF(2F, 23.33333F);
            // 
            // Line3
            // 
            this.Line3.BackColor = System.Drawing.Color.White;
            this.Line3.BorderColor = System.Drawing.Color.Black;
            this.Line3.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line3.BorderWidth = 1F;
            this.Line3.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line3.ForeColor = System.Drawing.Color.Black;
            this.Line3.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line3.LocationFloat = new DevExpress.Utils.PointFloat(140.4167F, 246.9444F);
            this.Line3.Name = "Line3";
            this.Line3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line3.SizeF = new System.Drawing.SizeF(2F, 23.33333F);
            // 
            // Line4
            // 
            this.Line4.BackColor = System.Drawing.Color.White;
            this.Line4.BorderColor = System.Drawing.Color.Black;
            this.Line4.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line4.BorderWidth = 1F;
            this.Line4.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line4.ForeColor = System.Drawing.Color.Black;
            this.Line4.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line4.LocationFloat = new DevExpress.Utils.PointFloat(169.7222F, 246.9444F);
            this.Line4.Name = "Line4";
            this.Line4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line4.SizeF = new System.Drawing.SizeF(2F, 23.33333F);
            // 
            // Line5
            // 
            this.Line5.BackColor = System.Drawing.Color.White;
            this.Line5.BorderColor = System.Drawing.Color.Black;
            this.Line5.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line5.BorderWidth = 1F;
            this.Line5.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line5.ForeColor = System.Drawing.Color.Black;
            this.Line5.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line5.LocationFloat = new DevExpress.Utils.PointFloat(197.7778F, 246.9444F);
            this.Line5.Name = "Line5";
            this.Line5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line5.SizeF = new System.Drawing.SizeF(2F, 23.61111F);
            // 
            // sBH11
            // 
            this.sBH11.BackColor = System.Drawing.Color.White;
            this.sBH11.BorderColor = System.Drawing.Color.Black;
            this.sBH11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH11.BorderWidth = 1F;
            this.sBH11.CanGrow = false;
            this.sBH11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH1")});
            this.sBH11.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH11.ForeColor = System.Drawing.Color.Black;
            this.sBH11.LocationFloat = new DevExpress.Utils.PointFloat(93.33334F, 250.8333F);
            this.sBH11.Name = "sBH11";
            this.sBH11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH11.SizeF = new System.Drawing.SizeF(23.33333F, 16.66667F);
            this.sBH11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // sBH21
            // 
            this.sBH21.BackColor = System.Drawing.Color.White;
            this.sBH21.BorderColor = System.Drawing.Color.Black;
            this.sBH21.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH21.BorderWidth = 1F;
            this.sBH21.CanGrow = false;
            this.sBH21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH2")});
            this.sBH21.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH21.ForeColor = System.Drawing.Color.Black;
            this.sBH21.LocationFloat = new DevExpress.Utils.PointFloat(123.4722F, 250.8333F);
            this.sBH21.Name = "sBH21";
            this.sBH21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH21.SizeF = new System.Drawing.SizeF(14.58333F, 16.66667F);
            this.sBH21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // sBH31
            // 
            this.sBH31.BackColor = System.Drawing.Color.White;
            this.sBH31.BorderColor = System.Drawing.Color.Black;
            this.sBH31.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH31.BorderWidth = 1F;
            this.sBH31.CanGrow = false;
            this.sBH31.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH3")});
            this.sBH31.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH31.ForeColor = System.Drawing.Color.Black;
            this.sBH31.LocationFloat = new DevExpress.Utils.PointFloat(145.8333F, 250.8333F);
            this.sBH31.Name = "sBH31";
            this.sBH31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH31.SizeF = new System.Drawing.SizeF(19.44444F, 16.66667F);
            this.sBH31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // sBH41
            // 
            this.sBH41.BackColor = System.Drawing.Color.White;
            this.sBH41.BorderColor = System.Drawing.Color.Black;
            this.sBH41.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH41.BorderWidth = 1F;
            this.sBH41.CanGrow = false;
            this.sBH41.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH4")});
            this.sBH41.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH41.ForeColor = System.Drawing.Color.Black;
            this.sBH41.LocationFloat = new DevExpress.Utils.PointFloat(175.9722F, 250.8333F);
            this.sBH41.Name = "sBH41";
            this.sBH41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH41.SizeF = new System.Drawing.SizeF(17.5F, 16.66667F);
            this.sBH41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // sBH51
            // 
            this.sBH51.BackColor = System.Drawing.Color.White;
            this.sBH51.BorderColor = System.Drawing.Color.Black;
            this.sBH51.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH51.BorderWidth = 1F;
            this.sBH51.CanGrow = false;
            this.sBH51.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH5")});
            this.sBH51.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH51.ForeColor = System.Drawing.Color.Black;
            this.sBH51.LocationFloat = new DevExpress.Utils.PointFloat(201.25F, 250.8333F);
            this.sBH51.Name = "sBH51";
            this.sBH51.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH51.SizeF = new System.Drawing.SizeF(35F, 16.66667F);
            this.sBH51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // sBH61
            // 
            this.sBH61.BackColor = System.Drawing.Color.White;
            this.sBH61.BorderColor = System.Drawing.Color.Black;
            this.sBH61.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH61.BorderWidth = 1F;
            this.sBH61.CanGrow = false;
            this.sBH61.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH6")});
            this.sBH61.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH61.ForeColor = System.Drawing.Color.Black;
            this.sBH61.LocationFloat = new DevExpress.Utils.PointFloat(243.0556F, 250.8333F);
            this.sBH61.Name = "sBH61";
            this.sBH61.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH61.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.sBH61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text7
            // 
            this.Text7.BackColor = System.Drawing.Color.White;
            this.Text7.BorderColor = System.Drawing.Color.Black;
            this.Text7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text7.BorderWidth = 1F;
            this.Text7.Font = new System.Drawing.Font("Arial", 10F);
            this.Text7.ForeColor = System.Drawing.Color.Black;
            this.Text7.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 324.7222F);
            this.Text7.Name = "Text7";
            this.Text7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text7.SizeF = new System.Drawing.SizeF(718.0555F, 22.91667F);
            this.Text7.Text = "[Parameters.pBVTT]";
            this.Text7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line6
            // 
            this.Line6.BackColor = System.Drawing.Color.White;
            this.Line6.BorderColor = System.Drawing.Color.Black;
            this.Line6.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line6.BorderWidth = 1F;
            this.Line6.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line6.ForeColor = System.Drawing.Color.Black;
            this.Line6.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line6.LocationFloat = new DevExpress.Utils.PointFloat(240.1389F, 246.9444F);
            this.Line6.Name = "Line6";
            this.Line6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line6.SizeF = new System.Drawing.SizeF(2F, 23.61111F);
            // 
            // Line7
            // 
            this.Line7.BackColor = System.Drawing.Color.White;
            this.Line7.BorderColor = System.Drawing.Color.Black;
            this.Line7.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line7.BorderWidth = 1F;
            this.Line7.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line7.ForeColor = System.Drawing.Color.Black;
            this.Line7.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line7.LocationFloat = new DevExpress.Utils.PointFloat(305.8333F, 246.9444F);
            this.Line7.Name = "Line7";
            this.Line7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line7.SizeF = new System.Drawing.SizeF(2F, 23.61111F);
            // 
            // sBH71
            // 
            this.sBH71.BackColor = System.Drawing.Color.White;
            this.sBH71.BorderColor = System.Drawing.Color.Black;
            this.sBH71.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.sBH71.BorderWidth = 1F;
            this.sBH71.CanGrow = false;
            this.sBH71.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "sBH7")});
            this.sBH71.Font = new System.Drawing.Font("Arial", 10F);
            this.sBH71.ForeColor = System.Drawing.Color.Black;
            this.sBH71.LocationFloat = new DevExpress.Utils.PointFloat(308.8889F, 250.8333F);
            this.sBH71.Name = "sBH71";
            this.sBH71.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sBH71.SizeF = new System.Drawing.SizeF(65.41666F, 16.66667F);
            this.sBH71.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // strgionin1
            // 
            this.strgionin1.BackColor = System.Drawing.Color.White;
            this.strgionin1.BorderColor = System.Drawing.Color.Black;
            this.strgionin1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.strgionin1.BorderWidth = 1F;
            this.strgionin1.CanGrow = false;
            this.strgionin1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.strgioin, "Text", "")});
            this.strgionin1.Font = new System.Drawing.Font("Arial", 10F);
            this.strgionin1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.strgionin1.LocationFloat = new DevExpress.Utils.PointFloat(8.333333F, 216.6667F);
            this.strgionin1.Name = "strgionin1";
            this.strgionin1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.strgionin1.SizeF = new System.Drawing.SizeF(263.1945F, 12.5F);
            this.strgionin1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text37
            // 
            this.Text37.BackColor = System.Drawing.Color.White;
            this.Text37.BorderColor = System.Drawing.Color.Black;
            this.Text37.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text37.BorderWidth = 1F;
            this.Text37.CanGrow = false;
            this.Text37.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Italic);
            this.Text37.ForeColor = System.Drawing.Color.Black;
            this.Text37.LocationFloat = new DevExpress.Utils.PointFloat(466.6667F, 8.333333F);
            this.Text37.Name = "Text37";
            this.Text37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text37.SizeF = new System.Drawing.SizeF(37.5F, 20.83333F);
            this.Text37.Text = "Ngày";
            this.Text37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text41
            // 
            this.Text41.BackColor = System.Drawing.Color.White;
            this.Text41.BorderColor = System.Drawing.Color.Black;
            this.Text41.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text41.BorderWidth = 1F;
            this.Text41.CanGrow = false;
            this.Text41.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.Text41.ForeColor = System.Drawing.Color.Black;
            this.Text41.LocationFloat = new DevExpress.Utils.PointFloat(33.33333F, 33.33333F);
            this.Text41.Name = "Text41";
            this.Text41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text41.SizeF = new System.Drawing.SizeF(298.4722F, 20.83333F);
            this.Text41.Text = "Y, BÁC SĨ KHÁM, ĐIỀU TRỊ";
            this.Text41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text39
            // 
            this.Text39.BackColor = System.Drawing.Color.White;
            this.Text39.BorderColor = System.Drawing.Color.Black;
            this.Text39.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text39.BorderWidth = 1F;
            this.Text39.CanGrow = false;
            this.Text39.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Italic);
            this.Text39.ForeColor = System.Drawing.Color.Black;
            this.Text39.LocationFloat = new DevExpress.Utils.PointFloat(616.6667F, 8.333333F);
            this.Text39.Name = "Text39";
            this.Text39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text39.SizeF = new System.Drawing.SizeF(31.25F, 20.83333F);
            this.Text39.Text = "năm";
            this.Text39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text38
            // 
            this.Text38.BackColor = System.Drawing.Color.White;
            this.Text38.BorderColor = System.Drawing.Color.Black;
            this.Text38.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text38.BorderWidth = 1F;
            this.Text38.CanGrow = false;
            this.Text38.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Italic);
            this.Text38.ForeColor = System.Drawing.Color.Black;
            this.Text38.LocationFloat = new DevExpress.Utils.PointFloat(541.6667F, 8.333333F);
            this.Text38.Name = "Text38";
            this.Text38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text38.SizeF = new System.Drawing.SizeF(41.66667F, 20.83333F);
            this.Text38.Text = "tháng";
            this.Text38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pBGD1
            // 
            this.pBGD1.BackColor = System.Drawing.Color.White;
            this.pBGD1.BorderColor = System.Drawing.Color.Black;
            this.pBGD1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pBGD1.BorderWidth = 1F;
            this.pBGD1.CanGrow = false;
            this.pBGD1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pBGD, "Text", "")});
            this.pBGD1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.pBGD1.ForeColor = System.Drawing.Color.Black;
            this.pBGD1.LocationFloat = new DevExpress.Utils.PointFloat(350F, 33.33333F);
            this.pBGD1.Name = "pBGD1";
            this.pBGD1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pBGD1.SizeF = new System.Drawing.SizeF(401.0417F, 21.38889F);
            this.pBGD1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // pGiamDoc1
            // 
            this.pGiamDoc1.BackColor = System.Drawing.Color.White;
            this.pGiamDoc1.BorderColor = System.Drawing.Color.Black;
            this.pGiamDoc1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pGiamDoc1.BorderWidth = 1F;
            this.pGiamDoc1.CanGrow = false;
            this.pGiamDoc1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pGiamDoc, "Text", "")});
            this.pGiamDoc1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.pGiamDoc1.ForeColor = System.Drawing.Color.Black;
            this.pGiamDoc1.LocationFloat = new DevExpress.Utils.PointFloat(350F, 183.3333F);
            this.pGiamDoc1.Name = "pGiamDoc1";
            this.pGiamDoc1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pGiamDoc1.SizeF = new System.Drawing.SizeF(393.0555F, 16.66667F);
            this.pGiamDoc1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // pBacSi1
            // 
            this.pBacSi1.BackColor = System.Drawing.Color.White;
            this.pBacSi1.BorderColor = System.Drawing.Color.Black;
            this.pBacSi1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pBacSi1.BorderWidth = 1F;
            this.pBacSi1.CanGrow = false;
            this.pBacSi1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pBacSi, "Text", "")});
            this.pBacSi1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.pBacSi1.ForeColor = System.Drawing.Color.Black;
            this.pBacSi1.LocationFloat = new DevExpress.Utils.PointFloat(33.33333F, 183.3333F);
            this.pBacSi1.Name = "pBacSi1";
            this.pBacSi1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pBacSi1.SizeF = new System.Drawing.SizeF(310.1389F, 22.36111F);
            this.pBacSi1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Box1
            // 
            this.Box1.BorderColor = System.Drawing.Color.Black;
            this.Box1.BorderWidth = 1F;
            this.Box1.EndBand = this.reportHeaderBand1;
            this.Box1.EndPointFloat = new DevExpress.Utils.PointFloat(91.38889F, 270.5555F);
            this.Box1.LocationFloat = new DevExpress.Utils.PointFloat(91.38889F, 246.9444F);
            this.Box1.Name = "Box1";
            this.Box1.StartBand = this.reportHeaderBand1;
            this.Box1.StartPointFloat = new DevExpress.Utils.PointFloat(91.38889F, 246.9444F);
            this.Box1.WidthF = 285.8333F;
            // 
            // sBH1
            // 
            this.sBH1.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},1,2),\"\")\')";
            this.sBH1.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH1.Name = "sBH1";
            // 
            // sBH2
            // 
            this.sBH2.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},3,1),\"\")\')";
            this.sBH2.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH2.Name = "sBH2";
            // 
            // sBH3
            // 
            this.sBH3.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},4,2),\"\")\')";
            this.sBH3.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH3.Name = "sBH3";
            // 
            // sBH4
            // 
            this.sBH4.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},6,2),\"\")\')";
            this.sBH4.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH4.Name = "sBH4";
            // 
            // sBH5
            // 
            this.sBH5.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},8,3),\"\")\')";
            this.sBH5.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH5.Name = "sBH5";
            // 
            // sBH6
            // 
            this.sBH6.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},11,5),\"\")\')";
            this.sBH6.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH6.Name = "sBH6";
            // 
            // sBH7
            // 
            this.sBH7.Expression = "Iif(True, \'\', \'iif(Length({?pBH}) <> 1,Mid({?pBH},16,5),\"\")\')";
            this.sBH7.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.sBH7.Name = "sBH7";
            // 
            // pHoTenBN
            // 
            this.pHoTenBN.Description = null;
            this.pHoTenBN.Name = "pHoTenBN";
            this.pHoTenBN.Visible = false;
            // 
            // pTuoi
            // 
            this.pTuoi.Description = null;
            this.pTuoi.Name = "pTuoi";
            this.pTuoi.Visible = false;
            // 
            // pGioiTinh
            // 
            this.pGioiTinh.Description = null;
            this.pGioiTinh.Name = "pGioiTinh";
            this.pGioiTinh.Visible = false;
            // 
            // pDanToc
            // 
            this.pDanToc.Description = null;
            this.pDanToc.Name = "pDanToc";
            this.pDanToc.Visible = false;
            // 
            // pNgheNghiep
            // 
            this.pNgheNghiep.Description = null;
            this.pNgheNghiep.Name = "pNgheNghiep";
            this.pNgheNghiep.Visible = false;
            // 
            // pNgoaiKieu
            // 
            this.pNgoaiKieu.Description = null;
            this.pNgoaiKieu.Name = "pNgoaiKieu";
            this.pNgoaiKieu.Visible = false;
            // 
            // pNoiLV
            // 
            this.pNoiLV.Description = null;
            this.pNoiLV.Name = "pNoiLV";
            this.pNoiLV.Visible = false;
            // 
            // pTuNgayBH
            // 
            this.pTuNgayBH.Description = null;
            this.pTuNgayBH.Name = "pTuNgayBH";
            this.pTuNgayBH.Visible = false;
            // 
            // pDenNgayBH
            // 
            this.pDenNgayBH.Description = null;
            this.pDenNgayBH.Name = "pDenNgayBH";
            this.pDenNgayBH.Visible = false;
            // 
            // pDiaChi
            // 
            this.pDiaChi.Description = null;
            this.pDiaChi.Name = "pDiaChi";
            this.pDiaChi.Visible = false;
            // 
            // pBenhVien
            // 
            this.pBenhVien.Description = null;
            this.pBenhVien.Name = "pBenhVien";
            this.pBenhVien.Visible = false;
            // 
            // pTuNgayKh
            // 
            this.pTuNgayKh.Description = null;
            this.pTuNgayKh.Name = "pTuNgayKh";
            this.pTuNgayKh.Visible = false;
            // 
            // pDenNgayKh
            // 
            this.pDenNgayKh.Description = null;
            this.pDenNgayKh.Name = "pDenNgayKh";
            this.pDenNgayKh.Visible = false;
            // 
            // pDauHieuLS
            // 
            this.pDauHieuLS.Description = null;
            this.pDauHieuLS.Name = "pDauHieuLS";
            this.pDauHieuLS.Visible = false;
            // 
            // pXetNghiem
            // 
            this.pXetNghiem.Description = null;
            this.pXetNghiem.Name = "pXetNghiem";
            this.pXetNghiem.Visible = false;
            // 
            // pChanDoan
            // 
            this.pChanDoan.Description = null;
            this.pChanDoan.Name = "pChanDoan";
            this.pChanDoan.Visible = false;
            // 
            // pThuoc
            // 
            this.pThuoc.Description = null;
            this.pThuoc.Name = "pThuoc";
            this.pThuoc.Visible = false;
            // 
            // pTinhTrang
            // 
            this.pTinhTrang.Description = null;
            this.pTinhTrang.Name = "pTinhTrang";
            this.pTinhTrang.Visible = false;
            // 
            // pLyDo
            // 
            this.pLyDo.Description = null;
            this.pLyDo.Name = "pLyDo";
            this.pLyDo.Visible = false;
            // 
            // pTGChuyen
            // 
            this.pTGChuyen.Description = null;
            this.pTGChuyen.Name = "pTGChuyen";
            this.pTGChuyen.Visible = false;
            // 
            // pPhuongTien
            // 
            this.pPhuongTien.Description = null;
            this.pPhuongTien.Name = "pPhuongTien";
            this.pPhuongTien.Visible = false;
            // 
            // pNguoiChuyen
            // 
            this.pNguoiChuyen.Description = null;
            this.pNguoiChuyen.Name = "pNguoiChuyen";
            this.pNguoiChuyen.Visible = false;
            // 
            // pBacSi
            // 
            this.pBacSi.Description = null;
            this.pBacSi.Name = "pBacSi";
            this.pBacSi.Visible = false;
            // 
            // pGiamDoc
            // 
            this.pGiamDoc.Description = null;
            this.pGiamDoc.Name = "pGiamDoc";
            this.pGiamDoc.Visible = false;
            // 
            // pBH
            // 
            this.pBH.Description = null;
            this.pBH.Name = "pBH";
            this.pBH.Visible = false;
            // 
            // pTenSYT
            // 
            this.pTenSYT.Description = null;
            this.pTenSYT.Name = "pTenSYT";
            this.pTenSYT.Visible = false;
            // 
            // pTenBv
            // 
            this.pTenBv.Description = null;
            this.pTenBv.Name = "pTenBv";
            this.pTenBv.Visible = false;
            // 
            // pBenhVienNhan
            // 
            this.pBenhVienNhan.Description = null;
            this.pBenhVienNhan.Name = "pBenhVienNhan";
            this.pBenhVienNhan.Visible = false;
            // 
            // pMaKb
            // 
            this.pMaKb.Description = null;
            this.pMaKb.Name = "pMaKb";
            this.pMaKb.Visible = false;
            // 
            // pNgayGioIn
            // 
            this.pNgayGioIn.Description = null;
            this.pNgayGioIn.Name = "pNgayGioIn";
            this.pNgayGioIn.Type = typeof(System.DateTime);
            this.pNgayGioIn.Visible = false;
            // 
            // pSoLuu
            // 
            this.pSoLuu.Description = null;
            this.pSoLuu.Name = "pSoLuu";
            this.pSoLuu.Visible = false;
            // 
            // strgioin
            // 
            this.strgioin.Description = null;
            this.strgioin.Name = "strgioin";
            this.strgioin.Visible = false;
            // 
            // pBGD
            // 
            this.pBGD.Description = null;
            this.pBGD.Name = "pBGD";
            this.pBGD.Visible = false;
            // 
            // pCVBVorTT
            // 
            this.pCVBVorTT.Description = null;
            this.pCVBVorTT.Name = "pCVBVorTT";
            this.pCVBVorTT.Visible = false;
            // 
            // quochieu
            // 
            this.quochieu.Description = null;
            this.quochieu.Name = "quochieu";
            this.quochieu.Visible = false;
            // 
            // subquochieu
            // 
            this.subquochieu.Description = null;
            this.subquochieu.Name = "subquochieu";
            this.subquochieu.Visible = false;
            // 
            // pHuongDT
            // 
            this.pHuongDT.Description = "Enter pHuongDT:";
            this.pHuongDT.Name = "pHuongDT";
            // 
            // pBVTT
            // 
            this.pBVTT.Description = "Enter pBVTT:";
            this.pBVTT.Name = "pBVTT";
            // 
            // pSoGCT
            // 
            this.pSoGCT.Description = "Enter pSoGCT:";
            this.pSoGCT.Name = "pSoGCT";
            // 
            // pTuyen
            // 
            this.pTuyen.Description = "Enter pTuyen:";
            this.pTuyen.Name = "pTuyen";
            // 
            // pTieuDe
            // 
            this.pTieuDe.Description = "Enter pTieuDe:";
            this.pTieuDe.Name = "pTieuDe";
            // 
            // pDuDK
            // 
            this.pDuDK.Description = "Enter pDuDK:";
            this.pDuDK.Name = "pDuDK";
            // 
            // xtraGiayChuyenVien_tam
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand1,
            this.reportHeaderBand1,
            this.pageHeaderBand1,
            this.reportFooterBand1,
            this.pageFooterBand1});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.sBH1,
            this.sBH2,
            this.sBH3,
            this.sBH4,
            this.sBH5,
            this.sBH6,
            this.sBH7});
            this.CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] {
            this.Box1});
            this.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pHoTenBN,
            this.pTuoi,
            this.pGioiTinh,
            this.pDanToc,
            this.pNgheNghiep,
            this.pNgoaiKieu,
            this.pNoiLV,
            this.pTuNgayBH,
            this.pDenNgayBH,
            this.pDiaChi,
            this.pBenhVien,
            this.pTuNgayKh,
            this.pDenNgayKh,
            this.pDauHieuLS,
            this.pXetNghiem,
            this.pChanDoan,
            this.pThuoc,
            this.pTinhTrang,
            this.pLyDo,
            this.pTGChuyen,
            this.pPhuongTien,
            this.pNguoiChuyen,
            this.pBacSi,
            this.pGiamDoc,
            this.pBH,
            this.pTenSYT,
            this.pTenBv,
            this.pBenhVienNhan,
            this.pMaKb,
            this.pNgayGioIn,
            this.pSoLuu,
            this.strgioin,
            this.pBGD,
            this.pCVBVorTT,
            this.quochieu,
            this.subquochieu,
            this.pHuongDT,
            this.pBVTT,
            this.pSoGCT,
            this.pTuyen,
            this.pTieuDe,
            this.pDuDK});
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand detailBand1;
        private DevExpress.XtraReports.UI.SubBand Section3;
        private DevExpress.XtraReports.UI.XRLabel Text20;
        private DevExpress.XtraReports.UI.SubBand DetailSection10;
        private DevExpress.XtraReports.UI.XRLabel Text6;
        private DevExpress.XtraReports.UI.SubBand DetailSection1;
        private DevExpress.XtraReports.UI.XRLabel Text14;
        private DevExpress.XtraReports.UI.SubBand DetailSection2;
        private DevExpress.XtraReports.UI.XRLabel Text16;
        private DevExpress.XtraReports.UI.SubBand DetailSection3;
        private DevExpress.XtraReports.UI.XRLabel Text18;
        private DevExpress.XtraReports.UI.SubBand DetailSection4;
        private DevExpress.XtraReports.UI.XRLabel Text21;
        private DevExpress.XtraReports.UI.XRPictureBox mavach1;
        private DevExpress.XtraReports.UI.XRLabel Text28;
        private DevExpress.XtraReports.UI.XRLabel Text29;
        private DevExpress.XtraReports.UI.SubBand DetailSection5;
        private DevExpress.XtraReports.UI.XRLabel Text22;
        private DevExpress.XtraReports.UI.SubBand DetailSection6;
        private DevExpress.XtraReports.UI.XRLabel Text23;
        private DevExpress.XtraReports.UI.SubBand DetailSection7;
        private DevExpress.XtraReports.UI.XRLabel Text25;
        private DevExpress.XtraReports.UI.SubBand DetailSection8;
        private DevExpress.XtraReports.UI.XRLabel Text27;
        private DevExpress.XtraReports.UI.ReportHeaderBand reportHeaderBand1;
        private DevExpress.XtraReports.UI.XRLabel Text2;
        private DevExpress.XtraReports.UI.XRLabel Text26;
        private DevExpress.XtraReports.UI.XRLabel Text3;
        private DevExpress.XtraReports.UI.XRLabel Text4;
        private DevExpress.XtraReports.UI.XRLabel Text5;
        private DevExpress.XtraReports.UI.XRLabel Text8;
        private DevExpress.XtraReports.UI.XRLabel Text9;
        private DevExpress.XtraReports.UI.XRLabel Text10;
        private DevExpress.XtraReports.UI.XRLabel Text11;
        private DevExpress.XtraReports.UI.XRLabel Text12;
        private DevExpress.XtraReports.UI.XRLabel Text13;
        private DevExpress.XtraReports.UI.XRLabel Text17;
        private DevExpress.XtraReports.UI.XRLabel Text19;
        private DevExpress.XtraReports.UI.XRLabel pTenSYT1;
        private DevExpress.XtraReports.Parameters.Parameter pTenSYT;
        private DevExpress.XtraReports.UI.XRLabel pTenBv1;
        private DevExpress.XtraReports.Parameters.Parameter pTenBv;
        private DevExpress.XtraReports.UI.XRLabel Text24;
        private DevExpress.XtraReports.UI.XRLine Line1;
        private DevExpress.XtraReports.UI.XRLabel quochieu1;
        private DevExpress.XtraReports.Parameters.Parameter quochieu;
        private DevExpress.XtraReports.UI.XRLabel subquochieu1;
        private DevExpress.XtraReports.Parameters.Parameter subquochieu;
        private DevExpress.XtraReports.UI.XRLabel Text1;
        private DevExpress.XtraReports.UI.XRLabel Text30;
        private DevExpress.XtraReports.UI.XRLine Line2;
        private DevExpress.XtraReports.UI.XRLine Line3;
        private DevExpress.XtraReports.UI.XRLine Line4;
        private DevExpress.XtraReports.UI.XRLine Line5;
        private DevExpress.XtraReports.UI.XRLabel sBH11;
        private DevExpress.XtraReports.UI.XRLabel sBH21;
        private DevExpress.XtraReports.UI.XRLabel sBH31;
        private DevExpress.XtraReports.UI.XRLabel sBH41;
        private DevExpress.XtraReports.UI.XRLabel sBH51;
        private DevExpress.XtraReports.UI.XRLabel sBH61;
        private DevExpress.XtraReports.UI.XRLabel Text7;
        private DevExpress.XtraReports.UI.XRLine Line6;
        private DevExpress.XtraReports.UI.XRLine Line7;
        private DevExpress.XtraReports.UI.XRLabel sBH71;
        private DevExpress.XtraReports.UI.PageHeaderBand pageHeaderBand1;
        private DevExpress.XtraReports.UI.ReportFooterBand reportFooterBand1;
        private DevExpress.XtraReports.UI.PageFooterBand pageFooterBand1;
        private DevExpress.XtraReports.UI.XRLabel strgionin1;
        private DevExpress.XtraReports.Parameters.Parameter strgioin;
        private DevExpress.XtraReports.UI.XRLabel Text37;
        private DevExpress.XtraReports.UI.XRLabel Text41;
        private DevExpress.XtraReports.UI.XRLabel Text39;
        private DevExpress.XtraReports.UI.XRLabel Text38;
        private DevExpress.XtraReports.UI.XRLabel pBGD1;
        private DevExpress.XtraReports.Parameters.Parameter pBGD;
        private DevExpress.XtraReports.UI.XRLabel pGiamDoc1;
        private DevExpress.XtraReports.Parameters.Parameter pGiamDoc;
        private DevExpress.XtraReports.UI.XRLabel pBacSi1;
        private DevExpress.XtraReports.Parameters.Parameter pBacSi;
        private DevExpress.XtraReports.UI.XRCrossBandBox Box1;
        private DevExpress.XtraReports.UI.CalculatedField sBH1;
        private DevExpress.XtraReports.UI.CalculatedField sBH2;
        private DevExpress.XtraReports.UI.CalculatedField sBH3;
        private DevExpress.XtraReports.UI.CalculatedField sBH4;
        private DevExpress.XtraReports.UI.CalculatedField sBH5;
        private DevExpress.XtraReports.UI.CalculatedField sBH6;
        private DevExpress.XtraReports.UI.CalculatedField sBH7;
        private DevExpress.XtraReports.Parameters.Parameter pHoTenBN;
        private DevExpress.XtraReports.Parameters.Parameter pTuoi;
        private DevExpress.XtraReports.Parameters.Parameter pGioiTinh;
        private DevExpress.XtraReports.Parameters.Parameter pDanToc;
        private DevExpress.XtraReports.Parameters.Parameter pNgheNghiep;
        private DevExpress.XtraReports.Parameters.Parameter pNgoaiKieu;
        private DevExpress.XtraReports.Parameters.Parameter pNoiLV;
        private DevExpress.XtraReports.Parameters.Parameter pTuNgayBH;
        private DevExpress.XtraReports.Parameters.Parameter pDenNgayBH;
        private DevExpress.XtraReports.Parameters.Parameter pDiaChi;
        private DevExpress.XtraReports.Parameters.Parameter pBenhVien;
        private DevExpress.XtraReports.Parameters.Parameter pTuNgayKh;
        private DevExpress.XtraReports.Parameters.Parameter pDenNgayKh;
        private DevExpress.XtraReports.Parameters.Parameter pDauHieuLS;
        private DevExpress.XtraReports.Parameters.Parameter pXetNghiem;
        private DevExpress.XtraReports.Parameters.Parameter pChanDoan;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc;
        private DevExpress.XtraReports.Parameters.Parameter pTinhTrang;
        private DevExpress.XtraReports.Parameters.Parameter pLyDo;
        private DevExpress.XtraReports.Parameters.Parameter pTGChuyen;
        private DevExpress.XtraReports.Parameters.Parameter pPhuongTien;
        private DevExpress.XtraReports.Parameters.Parameter pNguoiChuyen;
        private DevExpress.XtraReports.Parameters.Parameter pBH;
        private DevExpress.XtraReports.Parameters.Parameter pBenhVienNhan;
        private DevExpress.XtraReports.Parameters.Parameter pMaKb;
        private DevExpress.XtraReports.Parameters.Parameter pNgayGioIn;
        private DevExpress.XtraReports.Parameters.Parameter pSoLuu;
        private DevExpress.XtraReports.Parameters.Parameter pCVBVorTT;
        private DevExpress.XtraReports.Parameters.Parameter pHuongDT;
        private DevExpress.XtraReports.Parameters.Parameter pBVTT;
        private DevExpress.XtraReports.Parameters.Parameter pSoGCT;
        private DevExpress.XtraReports.Parameters.Parameter pTuyen;
        private DevExpress.XtraReports.Parameters.Parameter pTieuDe;
        private DevExpress.XtraReports.Parameters.Parameter pDuDK;
    }
}
