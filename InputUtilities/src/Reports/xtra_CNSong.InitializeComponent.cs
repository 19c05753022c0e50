/*
 * Builds a printed report's layout: header sub-bands with labels filled from hidden parameters,
 * then a ruled grid section.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
namespace InputUtilities.EMR.Reports
{
    public partial class xtra_CNSong : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Creates every control and parameter before setting any, because band and binding setup
        /// refers to objects configured later.
        /// </summary>
        void InitializeComponent()
        {
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.reportHeaderBand1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.ReportHeaderSection1 = new DevExpress.XtraReports.UI.SubBand();
            this.healthDeptLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.healthDeptParam = new DevExpress.XtraReports.Parameters.Parameter();
            this.departmentLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.departmentParam = new DevExpress.XtraReports.Parameters.Parameter();
            this.hospitalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.hospitalParam = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text2 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text24 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text26 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeaderSection2 = new DevExpress.XtraReports.UI.SubBand();
            this.Text5 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text6 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text3 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text4 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeaderSection3 = new DevExpress.XtraReports.UI.SubBand();
            this.Text9 = new DevExpress.XtraReports.UI.XRLabel();
            this.Section1 = new DevExpress.XtraReports.UI.SubBand();
            this.Line1 = new DevExpress.XtraReports.UI.XRLine();
            this.Line2 = new DevExpress.XtraReports.UI.XRLine();
            this.Line3 = new DevExpress.XtraReports.UI.XRLine();
            this.Line4 = new DevExpress.XtraReports.UI.XRLine();
            this.Line5 = new DevExpress.XtraReports.UI.XRLine();
            this.Line6 = new DevExpress.XtraReports.UI.XRLine();
            this.Line7 = new DevExpress.XtraReports.UI.XRLine();
            this.Line8 = new DevExpress.XtraReports.UI.XRLine();
            this.Line9 = new DevExpress.XtraReports.UI.XRLine();
            this.Line10 = new DevExpress.XtraReports.UI.XRLine();
            this.Line11 = new DevExpress.XtraReports.UI.XRLine();
            this.Line12 = new DevExpress.XtraReports.UI.XRLine();
            this.Line13 = new DevExpress.XtraReports.UI.XRLine();
            this.Line14 = new DevExpress.XtraReports.UI.XRLine();
            this.Line15 = new DevExpress.XtraReports.UI.XRLine();
            this.Line16 = new DevExpress.XtraReports.UI.XRLine();
            this.Line17 = new DevExpress.XtraReports.UI.XRLine();
            this.Line18 = new DevExpress.XtraReports.UI.XRLine();
            this.Line19 = new DevExpress.XtraReports.UI.XRLine();
            this.Line20 = new DevExpress.XtraReports.UI.XRLine();
            this.Line21 = new DevExpress.XtraReports.UI.XRLine();
            this.Line22 = new DevExpress.XtraReports.UI.XRLine();
            this.Line23 = new DevExpress.XtraReports.UI.XRLine();
            this.Line24 = new DevExpress.XtraReports.UI.XRLine();
            this.Line25 = new DevExpress.XtraReports.UI.XRLine();
            this.Line26 = new DevExpress.XtraReports.UI.XRLine();
            this.Line27 = new DevExpress.XtraReports.UI.XRLine();
            this.Line28 = new DevExpress.XtraReports.UI.XRLine();
            this.Line29 = new DevExpress.XtraReports.UI.XRLine();
            this.Line30 = new DevExpress.XtraReports.UI.XRLine();
            this.Line31 = new DevExpress.XtraReports.UI.XRLine();
            this.Line32 = new DevExpress.XtraReports.UI.XRLine();
            this.Line33 = new DevExpress.XtraReports.UI.XRLine();
            this.Text1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text8 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text10 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text11 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text12 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text14 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text15 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text16 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text17 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text18 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text19 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text20 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text21 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text22 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text23 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text25 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text27 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text28 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text29 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text30 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text31 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text32 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text33 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text34 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line34 = new DevExpress.XtraReports.UI.XRLine();
            this.Line35 = new DevExpress.XtraReports.UI.XRLine();
            this.Line36 = new DevExpress.XtraReports.UI.XRLine();
            this.Line37 = new DevExpress.XtraReports.UI.XRLine();
            this.Line42 = new DevExpress.XtraReports.UI.XRLine();
            this.Line43 = new DevExpress.XtraReports.UI.XRLine();
            this.Line44 = new DevExpress.XtraReports.UI.XRLine();
            this.Line45 = new DevExpress.XtraReports.UI.XRLine();
            this.Line46 = new DevExpress.XtraReports.UI.XRLine();
            this.Line47 = new DevExpress.XtraReports.UI.XRLine();
            this.Line48 = new DevExpress.XtraReports.UI.XRLine();
            this.Line49 = new DevExpress.XtraReports.UI.XRLine();
            this.Line50 = new DevExpress.XtraReports.UI.XRLine();
            this.Line51 = new DevExpress.XtraReports.UI.XRLine();
            this.Line52 = new DevExpress.XtraReports.UI.XRLine();
            this.Line53 = new DevExpress.XtraReports.UI.XRLine();
            this.Line54 = new DevExpress.XtraReports.UI.XRLine();
            this.Line55 = new DevExpress.XtraReports.UI.XRLine();
            this.Line56 = new DevExpress.XtraReports.UI.XRLine();
            this.Line57 = new DevExpress.XtraReports.UI.XRLine();
            this.Line58 = new DevExpress.XtraReports.UI.XRLine();
            this.Line59 = new DevExpress.XtraReports.UI.XRLine();
            this.Line60 = new DevExpress.XtraReports.UI.XRLine();
            this.Line61 = new DevExpress.XtraReports.UI.XRLine();
            this.Line62 = new DevExpress.XtraReports.UI.XRLine();
            this.Line63 = new DevExpress.XtraReports.UI.XRLine();
            this.Line64 = new DevExpress.XtraReports.UI.XRLine();
            this.Line65 = new DevExpress.XtraReports.UI.XRLine();
            this.Line66 = new DevExpress.XtraReports.UI.XRLine();
            this.Line67 = new DevExpress.XtraReports.UI.XRLine();
            this.Line68 = new DevExpress.XtraReports.UI.XRLine();
            this.Line69 = new DevExpress.XtraReports.UI.XRLine();
            this.Line70 = new DevExpress.XtraReports.UI.XRLine();
            this.Line71 = new DevExpress.XtraReports.UI.XRLine();
            this.Line72 = new DevExpress.XtraReports.UI.XRLine();
            this.Line73 = new DevExpress.XtraReports.UI.XRLine();
            this.Line74 = new DevExpress.XtraReports.UI.XRLine();
            this.Line75 = new DevExpress.XtraReports.UI.XRLine();
            this.Line76 = new DevExpress.XtraReports.UI.XRLine();
            this.Line77 = new DevExpress.XtraReports.UI.XRLine();
            this.Line78 = new DevExpress.XtraReports.UI.XRLine();
            this.Line79 = new DevExpress.XtraReports.UI.XRLine();
            this.Line80 = new DevExpress.XtraReports.UI.XRLine();
            this.Line81 = new DevExpress.XtraReports.UI.XRLine();
            this.Line82 = new DevExpress.XtraReports.UI.XRLine();
            this.Line83 = new DevExpress.XtraReports.UI.XRLine();
            this.Line84 = new DevExpress.XtraReports.UI.XRLine();
            this.Line85 = new DevExpress.XtraReports.UI.XRLine();
            this.Line86 = new DevExpress.XtraReports.UI.XRLine();
            this.Line87 = new DevExpress.XtraReports.UI.XRLine();
            this.Line88 = new DevExpress.XtraReports.UI.XRLine();
            this.Line89 = new DevExpress.XtraReports.UI.XRLine();
            this.Line90 = new DevExpress.XtraReports.UI.XRLine();
            this.Line91 = new DevExpress.XtraReports.UI.XRLine();
            this.Line92 = new DevExpress.XtraReports.UI.XRLine();
            this.Line93 = new DevExpress.XtraReports.UI.XRLine();
            this.Line94 = new DevExpress.XtraReports.UI.XRLine();
            this.Line95 = new DevExpress.XtraReports.UI.XRLine();
            this.groupALabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupALabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupAParam9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupBLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupBParam9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupCLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupCParam9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupDLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupDParam9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupELabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupEParam9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupFLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFParam9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pageHeaderBand1 = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.reportFooterBand1 = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.pageFooterBand1 = new DevExpress.XtraReports.UI.PageFooterBand();
            this.strgionin1 = new DevExpress.XtraReports.UI.XRLabel();
            this.strgioin = new DevExpress.XtraReports.Parameters.Parameter();
            this.Box1 = new DevExpress.XtraReports.UI.XRCrossBandBox();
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
            this.pBenhVienNhan = new DevExpress.XtraReports.Parameters.Parameter();
            this.pMaKb = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNgayGioIn = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSoLuu = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBuong = new DevExpress.XtraReports.Parameters.Parameter();
            this.pGiuong = new DevExpress.XtraReports.Parameters.Parameter();
            this.pChuToa = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuKy = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThanhVien = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDienBien = new DevExpress.XtraReports.Parameters.Parameter();
            this.pKetLuan = new DevExpress.XtraReports.Parameters.Parameter();
            this.pHuongDT = new DevExpress.XtraReports.Parameters.Parameter();
            this.maba = new DevExpress.XtraReports.Parameters.Parameter();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand1
            // 
            this.detailBand1.HeightF = 0F;
            this.detailBand1.KeepTogether = true;
            this.detailBand1.Name = "detailBand1";
            this.detailBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // reportHeaderBand1
            // 
            this.reportHeaderBand1.HeightF = 0F;
            this.reportHeaderBand1.Name = "reportHeaderBand1";
            this.reportHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportHeaderBand1.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.ReportHeaderSection1,
            this.ReportHeaderSection2,
            this.ReportHeaderSection3,
            this.Section1});
            this.reportHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeaderSection1
            // 
            this.ReportHeaderSection1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.healthDeptLabel,
            this.departmentLabel,
            this.hospitalLabel,
            this.Text2,
            this.Text24,
            this.Text26});
            this.ReportHeaderSection1.HeightF = 72F;
            this.ReportHeaderSection1.KeepTogether = true;
            this.ReportHeaderSection1.Name = "ReportHeaderSection1";
            this.ReportHeaderSection1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.ReportHeaderSection1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // healthDeptLabel
            // 
            this.healthDeptLabel.BackColor = System.Drawing.Color.White;
            this.healthDeptLabel.BorderColor = System.Drawing.Color.Black;
            this.healthDeptLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.healthDeptLabel.BorderWidth = 1F;
            this.healthDeptLabel.CanGrow = false;
            this.healthDeptLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.healthDeptParam, "Text", "")});
            this.healthDeptLabel.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.healthDeptLabel.ForeColor = System.Drawing.Color.Black;
            this.healthDeptLabel.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 1.944444F);
            this.healthDeptLabel.Name = "pTenSYT1";
            this.healthDeptLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.healthDeptLabel.SizeF = new System.Drawing.SizeF(212.9167F, 20.83333F);
            this.healthDeptLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // healthDeptParam
            // 
            this.healthDeptParam.Description = null;
            this.healthDeptParam.Name = "pTenSYT";
            this.healthDeptParam.Visible = false;
            // 
            // departmentLabel
            // 
            this.departmentLabel.BackColor = System.Drawing.Color.White;
            this.departmentLabel.BorderColor = System.Drawing.Color.Black;
            this.departmentLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.departmentLabel.BorderWidth = 1F;
            this.departmentLabel.CanGrow = false;
            this.departmentLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.departmentParam, "Text", "")});
            this.departmentLabel.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.departmentLabel.ForeColor = System.Drawing.Color.Black;
            this.departmentLabel.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 44.72222F);
            this.departmentLabel.Name = "pTenKhoa1";
            this.departmentLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.departmentLabel.SizeF = new System.Drawing.SizeF(283.8889F, 21.38889F);
            this.departmentLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // departmentParam
            // 
            this.departmentParam.Description = null;
            this.departmentParam.Name = "pTenKhoa";
            this.departmentParam.Visible = false;
            // 
            // hospitalLabel
            // 
            this.hospitalLabel.BackColor = System.Drawing.Color.White;
            this.hospitalLabel.BorderColor = System.Drawing.Color.Black;
            this.hospitalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.hospitalLabel.BorderWidth = 1F;
            this.hospitalLabel.CanGrow = false;
            this.hospitalLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.hospitalParam, "Text", "")});
            this.hospitalLabel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold);
            this.hospitalLabel.ForeColor = System.Drawing.Color.Black;
            this.hospitalLabel.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 23.33333F);
            this.hospitalLabel.Name = "pTenBv1";
            this.hospitalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.hospitalLabel.SizeF = new System.Drawing.SizeF(284.8611F, 20.83333F);
            this.hospitalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // hospitalParam
            // 
            this.hospitalParam.Description = null;
            this.hospitalParam.Name = "pTenBv";
            this.hospitalParam.Visible = false;
            // 
            // Text2
            // 
            this.Text2.BackColor = System.Drawing.Color.White;
            this.Text2.BorderColor = System.Drawing.Color.Black;
            this.Text2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text2.BorderWidth = 1F;
            this.Text2.CanGrow = false;
            this.Text2.Font = new System.Drawing.Font("Times New Roman", 10F);
            this.Text2.ForeColor = System.Drawing.Color.Black;
            this.Text2.LocationFloat = new DevExpress.Utils.PointFloat(594.0278F, 0.9722222F);
            this.Text2.Name = "Text2";
            this.Text2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text2.SizeF = new System.Drawing.SizeF(155.5556F, 18.75F);
            this.Text2.Text = "MS: 10/BV-01\n";
            this.Text2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text24
            // 
            this.Text24.BackColor = System.Drawing.Color.White;
            this.Text24.BorderColor = System.Drawing.Color.Black;
            this.Text24.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text24.BorderWidth = 1F;
            this.Text24.CanGrow = false;
            this.Text24.Font = new System.Drawing.Font("Times New Roman", 10F);
            this.Text24.ForeColor = System.Drawing.Color.Black;
            this.Text24.LocationFloat = new DevExpress.Utils.PointFloat(594.0278F, 20.44444F);
            this.Text24.Name = "Text24";
            this.Text24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text24.SizeF = new System.Drawing.SizeF(155.5555F, 19.79166F);
            this.Text24.Text = "Số vào viện: [Parameters.maba]";
            this.Text24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text26
            // 
            this.Text26.BackColor = System.Drawing.Color.White;
            this.Text26.BorderColor = System.Drawing.Color.Black;
            this.Text26.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text26.BorderWidth = 1F;
            this.Text26.CanGrow = false;
            this.Text26.Font = new System.Drawing.Font("Times New Roman", 14F, System.Drawing.FontStyle.Bold);
            this.Text26.ForeColor = System.Drawing.Color.Black;
            this.Text26.LocationFloat = new DevExpress.Utils.PointFloat(317.9167F, 0.9722222F);
            this.Text26.Name = "Text26";
            this.Text26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text26.SizeF = new System.Drawing.SizeF(264.4445F, 50.55556F);
            this.Text26.Text = "PHIẾU THEO DÕI \nCHỨC NĂNG SỐNG";
            this.Text26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ReportHeaderSection2
            // 
            this.ReportHeaderSection2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text5,
            this.Text6,
            this.Text3,
            this.Text4});
            this.ReportHeaderSection2.HeightF = 41F;
            this.ReportHeaderSection2.KeepTogether = true;
            this.ReportHeaderSection2.Name = "ReportHeaderSection2";
            this.ReportHeaderSection2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.ReportHeaderSection2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text5
            // 
            this.Text5.BackColor = System.Drawing.Color.White;
            this.Text5.BorderColor = System.Drawing.Color.Black;
            this.Text5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text5.BorderWidth = 1F;
            this.Text5.CanGrow = false;
            this.Text5.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text5.ForeColor = System.Drawing.Color.Black;
            this.Text5.LocationFloat = new DevExpress.Utils.PointFloat(30.27778F, 0F);
            this.Text5.Name = "Text5";
            this.Text5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text5.SizeF = new System.Drawing.SizeF(403.125F, 20.83333F);
            this.Text5.StylePriority.UseFont = false;
            this.Text5.Text = "- Họ tên người bệnh: [Parameters.pHoTenBN]";
            this.Text5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text6
            // 
            this.Text6.BackColor = System.Drawing.Color.White;
            this.Text6.BorderColor = System.Drawing.Color.Black;
            this.Text6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text6.BorderWidth = 1F;
            this.Text6.CanGrow = false;
            this.Text6.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text6.ForeColor = System.Drawing.Color.Black;
            this.Text6.LocationFloat = new DevExpress.Utils.PointFloat(439.5833F, 0F);
            this.Text6.Name = "Text6";
            this.Text6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text6.SizeF = new System.Drawing.SizeF(305.2778F, 21.875F);
            this.Text6.Text = "[Parameters.pTuoi]   Nam/nữ : [Parameters.pGioiTinh]";
            this.Text6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text3
            // 
            this.Text3.BackColor = System.Drawing.Color.White;
            this.Text3.BorderColor = System.Drawing.Color.Black;
            this.Text3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text3.BorderWidth = 1F;
            this.Text3.CanGrow = false;
            this.Text3.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text3.ForeColor = System.Drawing.Color.Black;
            this.Text3.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 22.36111F);
            this.Text3.Name = "Text3";
            this.Text3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text3.SizeF = new System.Drawing.SizeF(210.9722F, 19.44444F);
            this.Text3.Text = "- Tại số giường:    [Parameters.pGiuong]";
            this.Text3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text4
            // 
            this.Text4.BackColor = System.Drawing.Color.White;
            this.Text4.BorderColor = System.Drawing.Color.Black;
            this.Text4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text4.BorderWidth = 1F;
            this.Text4.CanGrow = false;
            this.Text4.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text4.ForeColor = System.Drawing.Color.Black;
            this.Text4.LocationFloat = new DevExpress.Utils.PointFloat(439.4445F, 22.36111F);
            this.Text4.Name = "Text4";
            this.Text4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text4.SizeF = new System.Drawing.SizeF(179.8611F, 19.44444F);
            this.Text4.Text = "Buồng:     [Parameters.pBuong]";
            this.Text4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeaderSection3
            // 
            this.ReportHeaderSection3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text9});
            this.ReportHeaderSection3.HeightF = 19F;
            this.ReportHeaderSection3.KeepTogether = true;
            this.ReportHeaderSection3.Name = "ReportHeaderSection3";
            this.ReportHeaderSection3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.ReportHeaderSection3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text9
            // 
            this.Text9.BackColor = System.Drawing.Color.White;
            this.Text9.BorderColor = System.Drawing.Color.Black;
            this.Text9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text9.BorderWidth = 1F;
            this.Text9.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text9.ForeColor = System.Drawing.Color.Black;
            this.Text9.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 0F);
            this.Text9.Name = "Text9";
            this.Text9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text9.SizeF = new System.Drawing.SizeF(713.8889F, 19.44444F);
            this.Text9.Text = "- Chẩn đoán: [Parameters.pChanDoan]";
            this.Text9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Section1
            // 
            this.Section1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Line1,
            this.Line2,
            this.Line3,
            this.Line4,
            this.Line5,
            this.Line6,
            this.Line7,
            this.Line8,
            this.Line9,
            this.Line10,
            this.Line11,
            this.Line12,
            this.Line13,
            this.Line14,
            this.Line15,
            this.Line16,
            this.Line17,
            this.Line18,
            this.Line19,
            this.Line20,
            this.Line21,
            this.Line22,
            this.Line23,
            this.Line24,
            this.Line25,
            this.Line26,
            this.Line27,
            this.Line28,
            this.Line29,
            this.Line30,
            this.Line31,
            this.Line32,
            this.Line33,
            this.Text1,
            this.Text8,
            this.Text10,
            this.Text11,
            this.Text12,
            this.Text14,
            this.Text15,
            this.Text16,
            this.Text17,
            this.Text18,
            this.Text19,
            this.Text20,
            this.Text21,
            this.Text22,
            this.Text23,
            this.Text25,
            this.Text27,
            this.Text28,
            this.Text29,
            this.Text30,
            this.Text31,
            this.Text32,
            this.Text33,
            this.Text34,
            this.Line34,
            this.Line35,
            this.Line36,
            this.Line37,
            this.Line42,
            this.Line43,
            this.Line44,
            this.Line45,
            this.Line46,
            this.Line47,
            this.Line48,
            this.Line49,
            this.Line50,
            this.Line51,
            this.Line52,
            this.Line53,
            this.Line54,
            this.Line55,
            this.Line56,
            this.Line57,
            this.Line58,
            this.Line59,
            this.Line60,
            this.Line61,
            this.Line62,
            this.Line63,
            this.Line64,
            this.Line65,
            this.Line66,
            this.Line67,
            this.Line68,
            this.Line69,
            this.Line70,
            this.Line71,
            this.Line72,
            this.Line73,
            this.Line74,
            this.Line75,
            this.Line76,
            this.Line77,
            this.Line78,
            this.Line79,
            this.Line80,
            this.Line81,
            this.Line82,
            this.Line83,
            this.Line84,
            this.Line85,
            this.Line86,
            this.Line87,
            this.Line88,
            this.Line89,
            this.Line90,
            this.Line91,
            this.Line92,
            this.Line93,
            this.Line94,
            this.Line95,
            this.groupALabel1,
            this.groupALabel2,
            this.groupALabel3,
            this.groupALabel4,
            this.groupALabel5,
            this.groupALabel6,
            this.groupALabel7,
            this.groupALabel8,
            this.groupALabel9,
            this.groupBLabel1,
            this.groupBLabel2,
            this.groupBLabel3,
            this.groupBLabel4,
            this.groupBLabel5,
            this.groupBLabel6,
            this.groupBLabel7,
            this.groupBLabel8,
            this.groupBLabel9,
            this.groupCLabel1,
            this.groupCLabel2,
            this.groupCLabel3,
            this.groupCLabel4,
            this.groupCLabel5,
            this.groupCLabel6,
            this.groupCLabel7,
            this.groupCLabel8,
            this.groupCLabel9,
            this.groupDLabel1,
            this.groupDLabel2,
            this.groupDLabel3,
            this.groupDLabel4,
            this.groupDLabel5,
            this.groupDLabel6,
            this.groupDLabel7,
            this.groupDLabel8,
            this.groupDLabel9,
            this.groupELabel1,
            this.groupFLabel1,
            this.groupELabel2,
            this.groupELabel3,
            this.groupELabel4,
            this.groupELabel5,
            this.groupELabel6,
            this.groupELabel7,
            this.groupELabel8,
            this.groupELabel9,
            this.groupFLabel2,
            this.groupFLabel3,
            this.groupFLabel4,
            this.groupFLabel5,
            this.groupFLabel6,
            this.groupFLabel7,
            this.groupFLabel8,
            this.groupFLabel9});
            this.Section1.HeightF = 936F;
            this.Section1.KeepTogether = true;
            this.Section1.Name = "Section1";
            this.Section1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Section1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.White;
            this.Line1.BorderColor = System.Drawing.Color.Black;
            this.Line1.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line1.BorderWidth = 1F;
            this.Line1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line1.ForeColor = System.Drawing.Color.Black;
            this.Line1.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 33.88889F);
            this.Line1.Name = "Line1";
            this.Line1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line1.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line2
            // 
            this.Line2.BackColor = System.Drawing.Color.White;
            this.Line2.BorderColor = System.Drawing.Color.Black;
            this.Line2.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line2.BorderWidth = 1F;
            this.Line2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line2.ForeColor = System.Drawing.Color.Black;
            this.Line2.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 78.33334F);
            this.Line2.Name = "Line2";
            this.Line2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line2.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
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
            this.Line3.LocationFloat = new DevExpress.Utils.PointFloat(131.5278F, 4.861111F);
            this.Line3.Name = "Line3";
            this.Line3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line3.SizeF = new System.Drawing.SizeF(2F, 931.7361F);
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
            this.Line4.LocationFloat = new DevExpress.Utils.PointFloat(200.9722F, 3.888889F);
            this.Line4.Name = "Line4";
            this.Line4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line4.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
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
            this.Line5.LocationFloat = new DevExpress.Utils.PointFloat(270.4167F, 3.888889F);
            this.Line5.Name = "Line5";
            this.Line5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line5.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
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
            this.Line6.LocationFloat = new DevExpress.Utils.PointFloat(339.8611F, 3.888889F);
            this.Line6.Name = "Line6";
            this.Line6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line6.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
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
            this.Line7.LocationFloat = new DevExpress.Utils.PointFloat(409.3055F, 4.861111F);
            this.Line7.Name = "Line7";
            this.Line7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line7.SizeF = new System.Drawing.SizeF(2F, 931.7361F);
            // 
            // Line8
            // 
            this.Line8.BackColor = System.Drawing.Color.White;
            this.Line8.BorderColor = System.Drawing.Color.Black;
            this.Line8.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line8.BorderWidth = 1F;
            this.Line8.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line8.ForeColor = System.Drawing.Color.Black;
            this.Line8.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line8.LocationFloat = new DevExpress.Utils.PointFloat(478.75F, 3.888889F);
            this.Line8.Name = "Line8";
            this.Line8.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line8.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
            // 
            // Line9
            // 
            this.Line9.BackColor = System.Drawing.Color.White;
            this.Line9.BorderColor = System.Drawing.Color.Black;
            this.Line9.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line9.BorderWidth = 1F;
            this.Line9.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line9.ForeColor = System.Drawing.Color.Black;
            this.Line9.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line9.LocationFloat = new DevExpress.Utils.PointFloat(548.1945F, 3.888889F);
            this.Line9.Name = "Line9";
            this.Line9.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line9.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
            // 
            // Line10
            // 
            this.Line10.BackColor = System.Drawing.Color.White;
            this.Line10.BorderColor = System.Drawing.Color.Black;
            this.Line10.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line10.BorderWidth = 1F;
            this.Line10.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line10.ForeColor = System.Drawing.Color.Black;
            this.Line10.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line10.LocationFloat = new DevExpress.Utils.PointFloat(617.6389F, 3.888889F);
            this.Line10.Name = "Line10";
            this.Line10.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line10.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
            // 
            // Line11
            // 
            this.Line11.BackColor = System.Drawing.Color.White;
            this.Line11.BorderColor = System.Drawing.Color.Black;
            this.Line11.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line11.BorderWidth = 1F;
            this.Line11.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line11.ForeColor = System.Drawing.Color.Black;
            this.Line11.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line11.LocationFloat = new DevExpress.Utils.PointFloat(687.0833F, 3.888889F);
            this.Line11.Name = "Line11";
            this.Line11.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line11.SizeF = new System.Drawing.SizeF(2F, 932.7083F);
            // 
            // Line12
            // 
            this.Line12.BackColor = System.Drawing.Color.White;
            this.Line12.BorderColor = System.Drawing.Color.Black;
            this.Line12.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line12.BorderWidth = 1F;
            this.Line12.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line12.ForeColor = System.Drawing.Color.Black;
            this.Line12.LocationFloat = new DevExpress.Utils.PointFloat(25.27778F, 113.75F);
            this.Line12.Name = "Line12";
            this.Line12.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line12.SizeF = new System.Drawing.SizeF(730.2778F, 2F);
            // 
            // Line13
            // 
            this.Line13.BackColor = System.Drawing.Color.White;
            this.Line13.BorderColor = System.Drawing.Color.Black;
            this.Line13.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line13.BorderWidth = 1F;
            this.Line13.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line13.ForeColor = System.Drawing.Color.Black;
            this.Line13.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 183.1944F);
            this.Line13.Name = "Line13";
            this.Line13.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line13.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line14
            // 
            this.Line14.BackColor = System.Drawing.Color.White;
            this.Line14.BorderColor = System.Drawing.Color.Black;
            this.Line14.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line14.BorderWidth = 1F;
            this.Line14.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line14.ForeColor = System.Drawing.Color.Black;
            this.Line14.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 252.6389F);
            this.Line14.Name = "Line14";
            this.Line14.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line14.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line15
            // 
            this.Line15.BackColor = System.Drawing.Color.White;
            this.Line15.BorderColor = System.Drawing.Color.Black;
            this.Line15.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line15.BorderWidth = 1F;
            this.Line15.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line15.ForeColor = System.Drawing.Color.Black;
            this.Line15.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 322.0833F);
            this.Line15.Name = "Line15";
            this.Line15.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line15.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line16
            // 
            this.Line16.BackColor = System.Drawing.Color.White;
            this.Line16.BorderColor = System.Drawing.Color.Black;
            this.Line16.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line16.BorderWidth = 1F;
            this.Line16.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line16.ForeColor = System.Drawing.Color.Black;
            this.Line16.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 391.5278F);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
