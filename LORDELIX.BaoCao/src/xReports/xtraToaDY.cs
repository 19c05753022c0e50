/*
 * Defines a DevExpress report that prints an A5 prescription sheet. It prints one table row per
 * record of the ToaThuoc data member, numbering the rows and showing the name, quantity, unit and
 * usage fields of each record. The report header shows patient and visit details. Most of these
 * are labels bound to hidden report parameters, so the caller must set parameter values as well as
 * supply a data source. The logo, barcode and signature pictures instead bind to the data fields
 * logo, mavach and chuky. The page header repeats the column headings on each page, the report
 * footer prints once after the last row, and the page footer carries per-page text.
 */
namespace LORDELIX.BaoCao.xReports {
    using System;
    using DevExpress.XtraReports.UI;
    
    
    /// <summary>
    /// The page is 583 by 827 report units with 25-unit margins, so the printable width is 583 - 25
    /// - 25 = 533. The detail table, the full-width title and the page-header box are all sized to
    /// that 533 width, so changing the margins or paper size means resizing them together.
    /// </summary>
    public class xtraToaDY : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Repeated once per ToaThuoc record. KeepTogether stops a single row from being split
        /// across a page break.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand detailBand1;
        /// <summary>
        /// Cell widths come from each cell's Weight divided by the sum of the weights, about 2.439.
        /// The first cell gets 0.1876 / 2.439 × 533 ≈ 41 units and the second ≈ 255. That puts the
        /// column edges near x = 41 and x = 296, close to the header divider lines at 38.5 and
        /// 294.6.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        /// <summary>
        /// Shows the row number from a RecordNumber summary that runs over the whole report.
        /// Numbering therefore continues across pages (for example 1 to 12 on page one, then 13
        /// onward) instead of restarting on each page.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        /// <summary>
        /// Bound to ToaThuoc.tenhh. Its designer placeholder text is replaced by the field value
        /// when rows are printed.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        /// <summary>
        /// Bound to ToaThuoc.soluong, printed under the quantity heading.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        /// <summary>
        /// Bound to ToaThuoc.dvt, printed under the unit heading.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        /// <summary>
        /// Bound to ToaThuoc.cachuong, the widest column after the name, printed under the notes
        /// heading.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        /// <summary>
        /// Printed once before the first row. KeepTogether keeps the whole patient block on one
        /// page.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand reportHeaderBand1;
        private DevExpress.XtraReports.UI.XRLabel label2;
        private DevExpress.XtraReports.Parameters.Parameter dvtuoi;
        private DevExpress.XtraReports.UI.XRLabel label1;
        /// <summary>
        /// Typed as double with a default of "0", so label1 prints 0 when the caller never sets an
        /// age.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tuoi;
        private DevExpress.XtraReports.UI.XRLabel title1;
        private DevExpress.XtraReports.Parameters.Parameter title;
        private DevExpress.XtraReports.UI.XRLabel TenBV1;
        private DevExpress.XtraReports.Parameters.Parameter tenbv;
        private DevExpress.XtraReports.UI.XRLabel Text3;
        private DevExpress.XtraReports.UI.XRLabel Text4;
        private DevExpress.XtraReports.UI.XRLabel Text7;
        private DevExpress.XtraReports.UI.XRLabel HoTenBN1;
        private DevExpress.XtraReports.Parameters.Parameter hotenbn;
        private DevExpress.XtraReports.UI.XRLabel Diachi1;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private DevExpress.XtraReports.UI.XRLabel Text6;
        private DevExpress.XtraReports.UI.XRLabel GioiTinh1;
        private DevExpress.XtraReports.Parameters.Parameter gioitinh;
        private DevExpress.XtraReports.UI.XRLabel TheBHYT1;
        private DevExpress.XtraReports.Parameters.Parameter thebhyt;
        private DevExpress.XtraReports.UI.XRLabel Text8;
        private DevExpress.XtraReports.UI.XRLabel ChanDoan1;
        private DevExpress.XtraReports.Parameters.Parameter chandoan;
        private DevExpress.XtraReports.UI.XRLabel Text1;
        private DevExpress.XtraReports.UI.XRLabel maicd1;
        private DevExpress.XtraReports.Parameters.Parameter maicd;
        /// <summary>
        /// Takes its image from the data field logo rather than from a parameter, so the data
        /// source must expose that field.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox logo1;
        private DevExpress.XtraReports.UI.XRLabel Text2;
        /// <summary>
        /// Takes its image from the data field mavach, placed at the top right beside the
        /// disease-code label.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox mavach1;
        private DevExpress.XtraReports.UI.XRLabel Text13;
        private DevExpress.XtraReports.UI.XRLabel SoNgayUong1;
        /// <summary>
        /// Typed as double with a default of 0, so SoNgayUong1 prints 0 when no value is passed.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter songayuong;
        private DevExpress.XtraReports.UI.XRLabel Text20;
        private DevExpress.XtraReports.UI.XRLabel Text21;
        private DevExpress.XtraReports.UI.XRLabel pDoiTuong1;
        /// <summary>
        /// Unlike most parameters here, this one is not hidden and carries a description, so it can
        /// appear in the parameter prompt when the report is previewed.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter doituong;
        private DevExpress.XtraReports.UI.XRLabel chidinhuong1;
        /// <summary>
        /// Also left visible with a prompt description. Its label spans the left part of the last
        /// header line.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter chidinhuong;
        /// <summary>
        /// Repeated at the top of every page. The text labels are the column headings, and Line2,
        /// Line3, Line9 and Line10 draw the vertical separators between them.
        /// </summary>
        private DevExpress.XtraReports.UI.PageHeaderBand pageHeaderBand1;
        private DevExpress.XtraReports.UI.XRLabel Text11;
        private DevExpress.XtraReports.UI.XRLabel Text12;
        private DevExpress.XtraReports.UI.XRLabel Text14;
        private DevExpress.XtraReports.UI.XRLabel Text15;
        private DevExpress.XtraReports.UI.XRLabel Text16;
        private DevExpress.XtraReports.UI.XRLine Line2;
        private DevExpress.XtraReports.UI.XRLine Line3;
        private DevExpress.XtraReports.UI.XRLine Line9;
        private DevExpress.XtraReports.UI.XRLine Line10;
        /// <summary>
        /// Printed once after the last detail row. It holds the usage instructions, the follow-up
        /// date, the signing date and the signature picture.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportFooterBand reportFooterBand1;
        private DevExpress.XtraReports.UI.XRLabel label8;
        private DevExpress.XtraReports.Parameters.Parameter ngaytaikham;
        private DevExpress.XtraReports.UI.XRLabel label7;
        private DevExpress.XtraReports.UI.XRLabel label6;
        private DevExpress.XtraReports.UI.XRLabel label5;
        private DevExpress.XtraReports.UI.XRLabel label4;
        private DevExpress.XtraReports.UI.XRLabel label3;
        private DevExpress.XtraReports.Parameters.Parameter ghichu;
        /// <summary>
        /// Bound to the data field chuky, sitting between the signing-date caption and the doctor's
        /// name.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox chuky1;
        private DevExpress.XtraReports.UI.XRLabel BacSi1;
        private DevExpress.XtraReports.Parameters.Parameter hotenbs;
        private DevExpress.XtraReports.UI.XRLabel NgayThang1;
        private DevExpress.XtraReports.Parameters.Parameter ngayky;
        private DevExpress.XtraReports.UI.XRLabel Text10;
        private DevExpress.XtraReports.UI.XRLabel Text18;
        private DevExpress.XtraReports.UI.XRLabel Text17;
        private DevExpress.XtraReports.UI.XRLine Line1;
        /// <summary>
        /// Bound to phantram and drawn as a bordered grey box at the top right of the footer.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel phantram1;
        private DevExpress.XtraReports.Parameters.Parameter phantram;
        private DevExpress.XtraReports.UI.XRLabel Text5;
        private DevExpress.XtraReports.UI.XRLabel Text9;
        /// <summary>
        /// Printed at the bottom of each page. It shows the ngayin and taikhoan parameter values
        /// side by side.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand pageFooterBand1;
        private DevExpress.XtraReports.UI.XRLabel ngayin1;
        private DevExpress.XtraReports.Parameters.Parameter ngayin;
        private DevExpress.XtraReports.UI.XRLabel taikhoan1;
        private DevExpress.XtraReports.Parameters.Parameter taikhoan;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        /// <summary>
        /// A box confined to the report header, drawn around the pDoiTuong1 label. The box starts
        /// at x 157.99 and is 33.68 wide; the label starts at 161.94 and is 25.14 wide, so the box
        /// leaves a margin of about 4 units on each side.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCrossBandBox Box2;
        /// <summary>
        /// Frames the page-header headings across the full 533-unit printable width on every page.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCrossBandBox Box1;
        private DevExpress.XtraReports.Parameters.Parameter pNgayUong;
        private DevExpress.XtraReports.Parameters.Parameter pHoTenBN;
        private DevExpress.XtraReports.Parameters.Parameter pTenSYT;
        private DevExpress.XtraReports.Parameters.Parameter pTenBv;
        private DevExpress.XtraReports.Parameters.Parameter pTitleNguoiThan;
        private DevExpress.XtraReports.Parameters.Parameter pTaiKham;
        private DevExpress.XtraReports.Parameters.Parameter pTitleTaiKham;
        private DevExpress.XtraReports.Parameters.Parameter pNgayTaiKham;
        private DevExpress.XtraReports.Parameters.Parameter pGhiChu;
        private DevExpress.XtraReports.Parameters.Parameter pDvtTuoi;
        private DevExpress.XtraReports.Parameters.Parameter pChanDoanPhu;
        private DevExpress.XtraReports.Parameters.Parameter pNgayKy;
        private DevExpress.XtraReports.Parameters.Parameter pDienThoai;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc15;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc16;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc17;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc18;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc19;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc20;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc21;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc22;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc23;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc24;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc25;
        private DevExpress.XtraReports.Parameters.Parameter pThuoc26;
        private DevExpress.XtraReports.Parameters.Parameter pSL1;
        private DevExpress.XtraReports.Parameters.Parameter pSL2;
        private DevExpress.XtraReports.Parameters.Parameter pSL3;
        private DevExpress.XtraReports.Parameters.Parameter pSL4;
        private DevExpress.XtraReports.Parameters.Parameter pSL5;
        private DevExpress.XtraReports.Parameters.Parameter pSL6;
        private DevExpress.XtraReports.Parameters.Parameter pSL7;
        private DevExpress.XtraReports.Parameters.Parameter pSL8;
        private DevExpress.XtraReports.Parameters.Parameter pSL9;
        private DevExpress.XtraReports.Parameters.Parameter pSL10;
        private DevExpress.XtraReports.Parameters.Parameter pSL11;
        private DevExpress.XtraReports.Parameters.Parameter pSL12;
        private DevExpress.XtraReports.Parameters.Parameter pSL13;
        private DevExpress.XtraReports.Parameters.Parameter pSL14;
        private DevExpress.XtraReports.Parameters.Parameter pSL15;
        private DevExpress.XtraReports.Parameters.Parameter pSL16;
        private DevExpress.XtraReports.Parameters.Parameter pSL17;
        private DevExpress.XtraReports.Parameters.Parameter pSL18;
        private DevExpress.XtraReports.Parameters.Parameter pSL19;
        private DevExpress.XtraReports.Parameters.Parameter pSL20;
        private DevExpress.XtraReports.Parameters.Parameter pSL21;
        private DevExpress.XtraReports.Parameters.Parameter pSL22;
        private DevExpress.XtraReports.Parameters.Parameter pSL23;
        private DevExpress.XtraReports.Parameters.Parameter pSL24;
        private DevExpress.XtraReports.Parameters.Parameter pSL25;
        private DevExpress.XtraReports.Parameters.Parameter pSL26;
        private DevExpress.XtraReports.Parameters.Parameter SoYTe;
        private DevExpress.XtraReports.Parameters.Parameter SoPhieu;
        private DevExpress.XtraReports.Parameters.Parameter SoCT;
        private DevExpress.XtraReports.Parameters.Parameter DienThoai;
        private DevExpress.XtraReports.Parameters.Parameter CheDoAn;
        private DevExpress.XtraReports.Parameters.Parameter SinhHoat;
        private DevExpress.XtraReports.Parameters.Parameter NguoiThan;
        private DevExpress.XtraReports.Parameters.Parameter taikham;
        private DevExpress.XtraReports.Parameters.Parameter congkhoan;
        private DevExpress.XtraReports.Parameters.Parameter mabn;
        private DevExpress.XtraReports.Parameters.Parameter subtitle;
        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds every band, control and parameter. Parameter values and the data source are set
        /// on the instance afterward, before it is previewed or printed.
        /// </summary>
        public xtraToaDY() {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // disposing is true only on an explicit Dispose call, and the null check covers the
            // case where no container was created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base report always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportHeaderBand1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.label2 = new DevExpress.XtraReports.UI.XRLabel();
            this.dvtuoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.label1 = new DevExpress.XtraReports.UI.XRLabel();
            this.tuoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.title1 = new DevExpress.XtraReports.UI.XRLabel();
            this.title = new DevExpress.XtraReports.Parameters.Parameter();
            this.TenBV1 = new DevExpress.XtraReports.UI.XRLabel();
            this.tenbv = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text3 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text4 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text7 = new DevExpress.XtraReports.UI.XRLabel();
            this.HoTenBN1 = new DevExpress.XtraReports.UI.XRLabel();
            this.hotenbn = new DevExpress.XtraReports.Parameters.Parameter();
            this.Diachi1 = new DevExpress.XtraReports.UI.XRLabel();
            this.diachi = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text6 = new DevExpress.XtraReports.UI.XRLabel();
            this.GioiTinh1 = new DevExpress.XtraReports.UI.XRLabel();
            this.gioitinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.TheBHYT1 = new DevExpress.XtraReports.UI.XRLabel();
            this.thebhyt = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text8 = new DevExpress.XtraReports.UI.XRLabel();
            this.ChanDoan1 = new DevExpress.XtraReports.UI.XRLabel();
            this.chandoan = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text1 = new DevExpress.XtraReports.UI.XRLabel();
            this.maicd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.maicd = new DevExpress.XtraReports.Parameters.Parameter();
            this.logo1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.Text2 = new DevExpress.XtraReports.UI.XRLabel();
            this.mavach1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.Text13 = new DevExpress.XtraReports.UI.XRLabel();
            this.SoNgayUong1 = new DevExpress.XtraReports.UI.XRLabel();
            this.songayuong = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text20 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text21 = new DevExpress.XtraReports.UI.XRLabel();
            this.pDoiTuong1 = new DevExpress.XtraReports.UI.XRLabel();
            this.doituong = new DevExpress.XtraReports.Parameters.Parameter();
            this.chidinhuong1 = new DevExpress.XtraReports.UI.XRLabel();
            this.chidinhuong = new DevExpress.XtraReports.Parameters.Parameter();
            this.pageHeaderBand1 = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Text11 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text12 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text14 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text15 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text16 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line2 = new DevExpress.XtraReports.UI.XRLine();
            this.Line3 = new DevExpress.XtraReports.UI.XRLine();
            this.Line9 = new DevExpress.XtraReports.UI.XRLine();
            this.Line10 = new DevExpress.XtraReports.UI.XRLine();
            this.reportFooterBand1 = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.label8 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaytaikham = new DevExpress.XtraReports.Parameters.Parameter();
            this.label7 = new DevExpress.XtraReports.UI.XRLabel();
            this.label6 = new DevExpress.XtraReports.UI.XRLabel();
            this.label5 = new DevExpress.XtraReports.UI.XRLabel();
            this.label4 = new DevExpress.XtraReports.UI.XRLabel();
            this.label3 = new DevExpress.XtraReports.UI.XRLabel();
            this.ghichu = new DevExpress.XtraReports.Parameters.Parameter();
            this.chuky1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.BacSi1 = new DevExpress.XtraReports.UI.XRLabel();
            this.hotenbs = new DevExpress.XtraReports.Parameters.Parameter();
            this.NgayThang1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayky = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text10 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text18 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text17 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line1 = new DevExpress.XtraReports.UI.XRLine();
            this.phantram1 = new DevExpress.XtraReports.UI.XRLabel();
            this.phantram = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text5 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text9 = new DevExpress.XtraReports.UI.XRLabel();
            this.pageFooterBand1 = new DevExpress.XtraReports.UI.PageFooterBand();
            this.ngayin1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayin = new DevExpress.XtraReports.Parameters.Parameter();
            this.taikhoan1 = new DevExpress.XtraReports.UI.XRLabel();
            this.taikhoan = new DevExpress.XtraReports.Parameters.Parameter();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Box2 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            this.Box1 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            this.pNgayUong = new DevExpress.XtraReports.Parameters.Parameter();
            this.pHoTenBN = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTenSYT = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTenBv = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTitleNguoiThan = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTaiKham = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTitleTaiKham = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNgayTaiKham = new DevExpress.XtraReports.Parameters.Parameter();
            this.pGhiChu = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDvtTuoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.pChanDoanPhu = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNgayKy = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDienThoai = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc15 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc16 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc17 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc18 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc19 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc20 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc21 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc22 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc23 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc24 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc25 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThuoc26 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL10 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL11 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL12 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL13 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL14 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL15 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL16 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL17 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL18 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL19 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL20 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL21 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL22 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL23 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL24 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL25 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSL26 = new DevExpress.XtraReports.Parameters.Parameter();
            this.SoYTe = new DevExpress.XtraReports.Parameters.Parameter();
            this.SoPhieu = new DevExpress.XtraReports.Parameters.Parameter();
            this.SoCT = new DevExpress.XtraReports.Parameters.Parameter();
            this.DienThoai = new DevExpress.XtraReports.Parameters.Parameter();
            this.CheDoAn = new DevExpress.XtraReports.Parameters.Parameter();
            this.SinhHoat = new DevExpress.XtraReports.Parameters.Parameter();
            this.NguoiThan = new DevExpress.XtraReports.Parameters.Parameter();
            this.taikham = new DevExpress.XtraReports.Parameters.Parameter();
            this.congkhoan = new DevExpress.XtraReports.Parameters.Parameter();
            this.mabn = new DevExpress.XtraReports.Parameters.Parameter();
            this.subtitle = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand1
            // 
            this.detailBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.detailBand1.HeightF = 25F;
            this.detailBand1.KeepTogether = true;
            this.detailBand1.Name = "detailBand1";
            this.detailBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new System.Drawing.SizeF(533F, 25F);
            this.xrTable1.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.xrTableCell7,
            this.xrTableCell9,
            this.xrTableCell12,
            this.xrTableCell1});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 11.5D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            xrSummary2.Func = DevExpress.XtraReports.UI.SummaryFunc.RecordNumber;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            this.xrTableCell2.Summary = xrSummary2;
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell2.Weight = 0.1876172630935243D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ToaThuoc.tenhh")});
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Text = "xrTableCell7";
            this.xrTableCell7.Weight = 1.1668877887413661D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ToaThuoc.soluong")});
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Text = "xrTableCell9";
            this.xrTableCell9.Weight = 0.26540978393016157D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ToaThuoc.dvt")});
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.Text = "xrTableCell12";
            this.xrTableCell12.Weight = 0.25168169092454645D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ToaThuoc.cachuong")});
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Text = "xrTableCell1";
            this.xrTableCell1.Weight = 0.5674278133972169D;
            // 
            // reportHeaderBand1
            // 
            this.reportHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label2,
            this.label1,
            this.title1,
            this.TenBV1,
            this.Text3,
            this.Text4,
            this.Text7,
            this.HoTenBN1,
            this.Diachi1,
            this.Text6,
            this.GioiTinh1,
            this.TheBHYT1,
            this.Text8,
            this.ChanDoan1,
            this.Text1,
            this.maicd1,
            this.logo1,
            this.Text2,
            this.mavach1,
            this.Text13,
            this.SoNgayUong1,
            this.Text20,
            this.Text21,
            this.pDoiTuong1,
            this.chidinhuong1});
            this.reportHeaderBand1.HeightF = 198.5278F;
            this.reportHeaderBand1.KeepTogether = true;
            this.reportHeaderBand1.Name = "reportHeaderBand1";
            this.reportHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label2
            // 
            this.label2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.dvtuoi, "Text", "")});
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label2.LocationFloat = new DevExpress.Utils.PointFloat(407F, 83.33334F);
            this.label2.Name = "label2";
            this.label2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label2.SizeF = new System.Drawing.SizeF(33F, 15.97222F);
            this.label2.StylePriority.UseFont = false;
            this.label2.Text = "label2";
            // 
            // dvtuoi
            // 
            this.dvtuoi.Name = "dvtuoi";
            this.dvtuoi.Visible = false;
            // 
            // label1
            // 
            this.label1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.tuoi, "Text", "")});
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.LocationFloat = new DevExpress.Utils.PointFloat(383F, 83.33334F);
            this.label1.Name = "label1";
            this.label1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label1.SizeF = new System.Drawing.SizeF(21F, 15.97222F);
            this.label1.StylePriority.UseFont = false;
            this.label1.Text = "label1";
            // 
            // tuoi
            // 
            this.tuoi.Name = "tuoi";
            this.tuoi.Type = typeof(double);
            this.tuoi.ValueInfo = "0";
            this.tuoi.Visible = false;
            // 
            // title1
            // 
            this.title1.BackColor = System.Drawing.Color.Transparent;
            this.title1.BorderColor = System.Drawing.Color.Black;
            this.title1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.title1.BorderWidth = 1F;
            this.title1.CanGrow = false;
            this.title1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.title, "Text", "")});
            this.title1.Font = new System.Drawing.Font("Times New Roman", 14F, System.Drawing.FontStyle.Bold);
            this.title1.ForeColor = System.Drawing.Color.Black;
            this.title1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.title1.Name = "title1";
            this.title1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.title1.SizeF = new System.Drawing.SizeF(532.9999F, 23.33333F);
            this.title1.StylePriority.UseBackColor = false;
            this.title1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // title
            // 
            this.title.Name = "title";
            this.title.Visible = false;
            // 
            // TenBV1
            // 
            this.TenBV1.BackColor = System.Drawing.Color.Transparent;
            this.TenBV1.BorderColor = System.Drawing.Color.Black;
            this.TenBV1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.TenBV1.BorderWidth = 1F;
            this.TenBV1.CanGrow = false;
            this.TenBV1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.tenbv, "Text", "")});
            this.TenBV1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.TenBV1.ForeColor = System.Drawing.Color.Black;
            this.TenBV1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 6.805547F);
            this.TenBV1.Name = "TenBV1";
            this.TenBV1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.TenBV1.SizeF = new System.Drawing.SizeF(377.2222F, 18.19444F);
            this.TenBV1.StylePriority.UseBackColor = false;
            this.TenBV1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // tenbv
            // 
            this.tenbv.Name = "tenbv";
            this.tenbv.Visible = false;
            // 
            // Text3
            // 
            this.Text3.BackColor = System.Drawing.Color.Transparent;
            this.Text3.BorderColor = System.Drawing.Color.Black;
            this.Text3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text3.BorderWidth = 1F;
            this.Text3.CanGrow = false;
            this.Text3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text3.ForeColor = System.Drawing.Color.Black;
            this.Text3.LocationFloat = new DevExpress.Utils.PointFloat(348.9583F, 83.33334F);
            this.Text3.Name = "Text3";
            this.Text3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text3.SizeF = new System.Drawing.SizeF(33.04169F, 15.97222F);
            this.Text3.StylePriority.UseBackColor = false;
            this.Text3.Text = "Tuổi: ";
            this.Text3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text4
            // 
            this.Text4.BackColor = System.Drawing.Color.Transparent;
            this.Text4.BorderColor = System.Drawing.Color.Black;
            this.Text4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text4.BorderWidth = 1F;
            this.Text4.CanGrow = false;
            this.Text4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text4.ForeColor = System.Drawing.Color.Black;
            this.Text4.LocationFloat = new DevExpress.Utils.PointFloat(442.7083F, 83.33334F);
            this.Text4.Name = "Text4";
            this.Text4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text4.SizeF = new System.Drawing.SizeF(47.91667F, 15.97222F);
            this.Text4.StylePriority.UseBackColor = false;
            this.Text4.Text = "nam/nữ:";
            this.Text4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text7
            // 
            this.Text7.BackColor = System.Drawing.Color.Transparent;
            this.Text7.BorderColor = System.Drawing.Color.Black;
            this.Text7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text7.BorderWidth = 1F;
            this.Text7.CanGrow = false;
            this.Text7.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text7.ForeColor = System.Drawing.Color.Black;
            this.Text7.LocationFloat = new DevExpress.Utils.PointFloat(4.166667F, 105F);
            this.Text7.Name = "Text7";
            this.Text7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text7.SizeF = new System.Drawing.SizeF(42.01389F, 15.97222F);
            this.Text7.StylePriority.UseBackColor = false;
            this.Text7.Text = "Địa chỉ:";
            this.Text7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // HoTenBN1
            // 
            this.HoTenBN1.BackColor = System.Drawing.Color.Transparent;
            this.HoTenBN1.BorderColor = System.Drawing.Color.Black;
            this.HoTenBN1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.HoTenBN1.BorderWidth = 1F;
            this.HoTenBN1.CanGrow = false;
            this.HoTenBN1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.hotenbn, "Text", "")});
            this.HoTenBN1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.HoTenBN1.ForeColor = System.Drawing.Color.Black;
            this.HoTenBN1.LocationFloat = new DevExpress.Utils.PointFloat(100F, 82F);
            this.HoTenBN1.Name = "HoTenBN1";
            this.HoTenBN1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.HoTenBN1.SizeF = new System.Drawing.SizeF(247.9167F, 19F);
            this.HoTenBN1.StylePriority.UseBackColor = false;
            this.HoTenBN1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // hotenbn
            // 
            this.hotenbn.Name = "hotenbn";
            this.hotenbn.Visible = false;
            // 
            // Diachi1
            // 
            this.Diachi1.BackColor = System.Drawing.Color.Transparent;
            this.Diachi1.BorderColor = System.Drawing.Color.Black;
            this.Diachi1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Diachi1.BorderWidth = 1F;
            this.Diachi1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.diachi, "Text", "")});
            this.Diachi1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Diachi1.ForeColor = System.Drawing.Color.Black;
            this.Diachi1.LocationFloat = new DevExpress.Utils.PointFloat(49F, 105F);
            this.Diachi1.Name = "Diachi1";
            this.Diachi1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Diachi1.SizeF = new System.Drawing.SizeF(482F, 15.97222F);
            this.Diachi1.StylePriority.UseBackColor = false;
            this.Diachi1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // diachi
            // 
            this.diachi.Name = "diachi";
            this.diachi.Visible = false;
            // 
            // Text6
            // 
            this.Text6.BackColor = System.Drawing.Color.Transparent;
            this.Text6.BorderColor = System.Drawing.Color.Black;
            this.Text6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text6.BorderWidth = 1F;
            this.Text6.CanGrow = false;
            this.Text6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text6.ForeColor = System.Drawing.Color.Black;
            this.Text6.LocationFloat = new DevExpress.Utils.PointFloat(3.888889F, 127.9722F);
            this.Text6.Name = "Text6";
            this.Text6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text6.SizeF = new System.Drawing.SizeF(64.44444F, 15.97222F);
            this.Text6.StylePriority.UseBackColor = false;
            this.Text6.Text = "Đối tượng:";
            this.Text6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GioiTinh1
            // 
            this.GioiTinh1.BackColor = System.Drawing.Color.Transparent;
            this.GioiTinh1.BorderColor = System.Drawing.Color.Black;
            this.GioiTinh1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.GioiTinh1.BorderWidth = 1F;
            this.GioiTinh1.CanGrow = false;
            this.GioiTinh1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.gioitinh, "Text", "")});
            this.GioiTinh1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GioiTinh1.ForeColor = System.Drawing.Color.Black;
            this.GioiTinh1.LocationFloat = new DevExpress.Utils.PointFloat(490.625F, 83.33334F);
            this.GioiTinh1.Name = "GioiTinh1";
            this.GioiTinh1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.GioiTinh1.SizeF = new System.Drawing.SizeF(41.375F, 15.97222F);
            this.GioiTinh1.StylePriority.UseBackColor = false;
            this.GioiTinh1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // gioitinh
            // 
            this.gioitinh.Name = "gioitinh";
            this.gioitinh.Visible = false;
            // 
            // TheBHYT1
            // 
            this.TheBHYT1.BackColor = System.Drawing.Color.Transparent;
            this.TheBHYT1.BorderColor = System.Drawing.Color.Black;
            this.TheBHYT1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.TheBHYT1.BorderWidth = 1F;
            this.TheBHYT1.CanGrow = false;
            this.TheBHYT1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.thebhyt, "Text", "")});
            this.TheBHYT1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.TheBHYT1.ForeColor = System.Drawing.Color.Black;
            this.TheBHYT1.LocationFloat = new DevExpress.Utils.PointFloat(370.4166F, 127.9722F);
            this.TheBHYT1.Name = "TheBHYT1";
            this.TheBHYT1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.TheBHYT1.SizeF = new System.Drawing.SizeF(161.5834F, 15.97222F);
            this.TheBHYT1.StylePriority.UseBackColor = false;
            this.TheBHYT1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // thebhyt
            // 
            this.thebhyt.Name = "thebhyt";
            this.thebhyt.Visible = false;
            // 
            // Text8
            // 
            this.Text8.BackColor = System.Drawing.Color.Transparent;
            this.Text8.BorderColor = System.Drawing.Color.Black;
            this.Text8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text8.BorderWidth = 1F;
            this.Text8.CanGrow = false;
            this.Text8.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text8.ForeColor = System.Drawing.Color.Black;
            this.Text8.LocationFloat = new DevExpress.Utils.PointFloat(3.888889F, 150F);
            this.Text8.Name = "Text8";
            this.Text8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text8.SizeF = new System.Drawing.SizeF(62.63889F, 17F);
            this.Text8.StylePriority.UseBackColor = false;
            this.Text8.Text = "Chẩn đoán:";
            this.Text8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ChanDoan1
            // 
            this.ChanDoan1.BackColor = System.Drawing.Color.Transparent;
            this.ChanDoan1.BorderColor = System.Drawing.Color.Black;
            this.ChanDoan1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ChanDoan1.BorderWidth = 1F;
            this.ChanDoan1.CanGrow = false;
            this.ChanDoan1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.chandoan, "Text", "")});
            this.ChanDoan1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ChanDoan1.ForeColor = System.Drawing.Color.Black;
            this.ChanDoan1.LocationFloat = new DevExpress.Utils.PointFloat(68.05556F, 150.8333F);
            this.ChanDoan1.Name = "ChanDoan1";
            this.ChanDoan1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ChanDoan1.SizeF = new System.Drawing.SizeF(463.9444F, 28.81944F);
            this.ChanDoan1.StylePriority.UseBackColor = false;
            this.ChanDoan1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // chandoan
            // 
            this.chandoan.Name = "chandoan";
            this.chandoan.Visible = false;
            // 
            // Text1
            // 
            this.Text1.BackColor = System.Drawing.Color.Transparent;
            this.Text1.BorderColor = System.Drawing.Color.Black;
            this.Text1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text1.BorderWidth = 1F;
            this.Text1.CanGrow = false;
            this.Text1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text1.ForeColor = System.Drawing.Color.Black;
            this.Text1.LocationFloat = new DevExpress.Utils.PointFloat(380F, 6.805555F);
            this.Text1.Name = "Text1";
            this.Text1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text1.SizeF = new System.Drawing.SizeF(53F, 18.19444F);
            this.Text1.StylePriority.UseBackColor = false;
            this.Text1.Text = "Mã bệnh:";
            this.Text1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // maicd1
            // 
            this.maicd1.BackColor = System.Drawing.Color.Transparent;
            this.maicd1.BorderColor = System.Drawing.Color.Black;
            this.maicd1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.maicd1.BorderWidth = 1F;
            this.maicd1.CanGrow = false;
            this.maicd1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.maicd, "Text", "")});
            this.maicd1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.maicd1.ForeColor = System.Drawing.Color.Black;
            this.maicd1.LocationFloat = new DevExpress.Utils.PointFloat(435F, 6.805555F);
            this.maicd1.Name = "maicd1";
            this.maicd1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.maicd1.SizeF = new System.Drawing.SizeF(98F, 18.19444F);
            this.maicd1.StylePriority.UseBackColor = false;
            this.maicd1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // maicd
            // 
            this.maicd.Name = "maicd";
            this.maicd.Visible = false;
            // 
            // logo1
            // 
            this.logo1.BackColor = System.Drawing.Color.Transparent;
            this.logo1.BorderColor = System.Drawing.Color.White;
            this.logo1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logo1.BorderWidth = 1F;
            this.logo1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "logo")});
            this.logo1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.logo1.ForeColor = System.Drawing.Color.Black;
            this.logo1.LocationFloat = new DevExpress.Utils.PointFloat(30.99999F, 49.00001F);
            this.logo1.Name = "logo1";
            this.logo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.logo1.SizeF = new System.Drawing.SizeF(37.01389F, 34.02778F);
            this.logo1.StylePriority.UseBackColor = false;
            // 
            // Text2
            // 
            this.Text2.BackColor = System.Drawing.Color.Transparent;
            this.Text2.BorderColor = System.Drawing.Color.Black;
            this.Text2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text2.BorderWidth = 1F;
            this.Text2.CanGrow = false;
            this.Text2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text2.ForeColor = System.Drawing.Color.Black;
            this.Text2.LocationFloat = new DevExpress.Utils.PointFloat(4.166667F, 83.33334F);
            this.Text2.Name = "Text2";
            this.Text2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text2.SizeF = new System.Drawing.SizeF(92.77778F, 15.97222F);
            this.Text2.StylePriority.UseBackColor = false;
            this.Text2.Text = "Họ tên bệnh nhân:";
            this.Text2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // mavach1
            // 
            this.mavach1.BackColor = System.Drawing.Color.Transparent;
            this.mavach1.BorderColor = System.Drawing.Color.Black;
            this.mavach1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.mavach1.BorderWidth = 1F;
            this.mavach1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "mavach")});
            this.mavach1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.mavach1.ForeColor = System.Drawing.Color.Black;
            this.mavach1.LocationFloat = new DevExpress.Utils.PointFloat(396.875F, 55.20833F);
            this.mavach1.Name = "mavach1";
            this.mavach1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.mavach1.SizeF = new System.Drawing.SizeF(119.7917F, 27.08333F);
            this.mavach1.StylePriority.UseBackColor = false;
            // 
            // Text13
            // 
            this.Text13.BackColor = System.Drawing.Color.Transparent;
            this.Text13.BorderColor = System.Drawing.Color.Black;
            this.Text13.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text13.BorderWidth = 1F;
            this.Text13.CanGrow = false;
            this.Text13.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text13.ForeColor = System.Drawing.Color.Black;
            this.Text13.LocationFloat = new DevExpress.Utils.PointFloat(377.6111F, 181F);
            this.Text13.Name = "Text13";
            this.Text13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text13.SizeF = new System.Drawing.SizeF(55.41667F, 15.97222F);
            this.Text13.StylePriority.UseBackColor = false;
            this.Text13.Text = "Số thang:";
            this.Text13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // SoNgayUong1
            // 
            this.SoNgayUong1.BackColor = System.Drawing.Color.Transparent;
            this.SoNgayUong1.BorderColor = System.Drawing.Color.Black;
            this.SoNgayUong1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.SoNgayUong1.BorderWidth = 1F;
            this.SoNgayUong1.CanGrow = false;
            this.SoNgayUong1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.songayuong, "Text", "")});
            this.SoNgayUong1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SoNgayUong1.ForeColor = System.Drawing.Color.Black;
            this.SoNgayUong1.LocationFloat = new DevExpress.Utils.PointFloat(434F, 181F);
            this.SoNgayUong1.Name = "SoNgayUong1";
            this.SoNgayUong1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.SoNgayUong1.SizeF = new System.Drawing.SizeF(98.19444F, 15.97222F);
            this.SoNgayUong1.StylePriority.UseBackColor = false;
            this.SoNgayUong1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // songayuong
            // 
            this.songayuong.Name = "songayuong";
            this.songayuong.Type = typeof(double);
            this.songayuong.ValueInfo = "0";
            this.songayuong.Visible = false;
            // 
            // Text20
            // 
            this.Text20.BackColor = System.Drawing.Color.Transparent;
            this.Text20.BorderColor = System.Drawing.Color.Black;
            this.Text20.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text20.BorderWidth = 1F;
            this.Text20.CanGrow = false;
            this.Text20.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text20.ForeColor = System.Drawing.Color.Black;
            this.Text20.LocationFloat = new DevExpress.Utils.PointFloat(100F, 127.9722F);
            this.Text20.Name = "Text20";
            this.Text20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text20.SizeF = new System.Drawing.SizeF(54F, 15.97222F);
            this.Text20.StylePriority.UseBackColor = false;
            this.Text20.Text = "Viện phí";
            this.Text20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text21
            // 
            this.Text21.BackColor = System.Drawing.Color.Transparent;
            this.Text21.BorderColor = System.Drawing.Color.Black;
            this.Text21.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text21.BorderWidth = 1F;
            this.Text21.CanGrow = false;
            this.Text21.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text21.ForeColor = System.Drawing.Color.Black;
            this.Text21.LocationFloat = new DevExpress.Utils.PointFloat(337.3611F, 127.9722F);
            this.Text21.Name = "Text21";
            this.Text21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text21.SizeF = new System.Drawing.SizeF(31.11111F, 15.97222F);
            this.Text21.StylePriority.UseBackColor = false;
            this.Text21.Text = "BHYT";
            this.Text21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pDoiTuong1
            // 
            this.pDoiTuong1.BackColor = System.Drawing.Color.Transparent;
            this.pDoiTuong1.BorderColor = System.Drawing.Color.Black;
            this.pDoiTuong1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.pDoiTuong1.BorderWidth = 1F;
            this.pDoiTuong1.CanGrow = false;
            this.pDoiTuong1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.doituong, "Text", "")});
            this.pDoiTuong1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pDoiTuong1.ForeColor = System.Drawing.Color.Black;
            this.pDoiTuong1.LocationFloat = new DevExpress.Utils.PointFloat(161.9444F, 127F);
            this.pDoiTuong1.Name = "pDoiTuong1";
            this.pDoiTuong1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pDoiTuong1.SizeF = new System.Drawing.SizeF(25.13889F, 16.66667F);
            this.pDoiTuong1.StylePriority.UseBackColor = false;
            this.pDoiTuong1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // doituong
            // 
            this.doituong.Description = "Enter pDoiTuong:";
            this.doituong.Name = "doituong";
            // 
            // chidinhuong1
            // 
            this.chidinhuong1.BackColor = System.Drawing.Color.Transparent;
            this.chidinhuong1.BorderColor = System.Drawing.Color.Black;
            this.chidinhuong1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.chidinhuong1.BorderWidth = 1F;
            this.chidinhuong1.CanGrow = false;
            this.chidinhuong1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.chidinhuong, "Text", "")});
            this.chidinhuong1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.chidinhuong1.ForeColor = System.Drawing.Color.Black;
            this.chidinhuong1.LocationFloat = new DevExpress.Utils.PointFloat(4.166667F, 182F);
            this.chidinhuong1.Name = "chidinhuong1";
            this.chidinhuong1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chidinhuong1.SizeF = new System.Drawing.SizeF(373.1389F, 16.52779F);
            this.chidinhuong1.StylePriority.UseBackColor = false;
            this.chidinhuong1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // chidinhuong
            // 
            this.chidinhuong.Description = "Enter chidinhuong:";
            this.chidinhuong.Name = "chidinhuong";
            // 
            // pageHeaderBand1
            // 
            this.pageHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text11,
            this.Text12,
            this.Text14,
            this.Text15,
            this.Text16,
            this.Line2,
            this.Line3,
            this.Line9,
            this.Line10});
            this.pageHeaderBand1.HeightF = 26.27777F;
            this.pageHeaderBand1.Name = "pageHeaderBand1";
            this.pageHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text11
            // 
            this.Text11.BackColor = System.Drawing.Color.Transparent;
            this.Text11.BorderColor = System.Drawing.Color.Black;
            this.Text11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text11.BorderWidth = 1F;
            this.Text11.CanGrow = false;
            this.Text11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text11.ForeColor = System.Drawing.Color.Black;
            this.Text11.LocationFloat = new DevExpress.Utils.PointFloat(6F, 5.833333F);
            this.Text11.Name = "Text11";
            this.Text11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text11.SizeF = new System.Drawing.SizeF(31.11111F, 16.52778F);
            this.Text11.StylePriority.UseBackColor = false;
            this.Text11.StylePriority.UseFont = false;
            this.Text11.Text = "TT";
            this.Text11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text12
            // 
            this.Text12.BackColor = System.Drawing.Color.Transparent;
            this.Text12.BorderColor = System.Drawing.Color.Black;
            this.Text12.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text12.BorderWidth = 1F;
            this.Text12.CanGrow = false;
            this.Text12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text12.ForeColor = System.Drawing.Color.Black;
            this.Text12.LocationFloat = new DevExpress.Utils.PointFloat(40.83333F, 5.833333F);
            this.Text12.Name = "Text12";
            this.Text12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text12.SizeF = new System.Drawing.SizeF(252.7778F, 16.52778F);
            this.Text12.StylePriority.UseBackColor = false;
            this.Text12.StylePriority.UseFont = false;
            this.Text12.Text = "Tên dược liệu, vị thuốc cổ truyền";
            this.Text12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text14
            // 
            this.Text14.BackColor = System.Drawing.Color.Transparent;
            this.Text14.BorderColor = System.Drawing.Color.Black;
            this.Text14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text14.BorderWidth = 1F;
            this.Text14.CanGrow = false;
            this.Text14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text14.ForeColor = System.Drawing.Color.Black;
            this.Text14.LocationFloat = new DevExpress.Utils.PointFloat(297F, 5.83334F);
            this.Text14.Name = "Text14";
            this.Text14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text14.SizeF = new System.Drawing.SizeF(53.99997F, 16.52778F);
            this.Text14.StylePriority.UseBackColor = false;
            this.Text14.StylePriority.UseFont = false;
            this.Text14.Text = "Số lượng";
            this.Text14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text15
            // 
            this.Text15.BackColor = System.Drawing.Color.Transparent;
            this.Text15.BorderColor = System.Drawing.Color.Black;
            this.Text15.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text15.BorderWidth = 1F;
            this.Text15.CanGrow = false;
            this.Text15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text15.ForeColor = System.Drawing.Color.Black;
            this.Text15.LocationFloat = new DevExpress.Utils.PointFloat(355F, 5.83334F);
            this.Text15.Name = "Text15";
            this.Text15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text15.SizeF = new System.Drawing.SizeF(51F, 16.52778F);
            this.Text15.StylePriority.UseBackColor = false;
            this.Text15.StylePriority.UseFont = false;
            this.Text15.Text = "Đvt";
            this.Text15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text16
            // 
            this.Text16.BackColor = System.Drawing.Color.Transparent;
            this.Text16.BorderColor = System.Drawing.Color.Black;
            this.Text16.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text16.BorderWidth = 1F;
            this.Text16.CanGrow = false;
            this.Text16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text16.ForeColor = System.Drawing.Color.Black;
            this.Text16.LocationFloat = new DevExpress.Utils.PointFloat(412F, 6.00001F);
            this.Text16.Name = "Text16";
            this.Text16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text16.SizeF = new System.Drawing.SizeF(112.0833F, 16.52778F);
            this.Text16.StylePriority.UseBackColor = false;
            this.Text16.StylePriority.UseFont = false;
            this.Text16.Text = "Ghi chú";
            this.Text16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Line2
            // 
            this.Line2.BackColor = System.Drawing.Color.White;
            this.Line2.BorderColor = System.Drawing.Color.Black;
            this.Line2.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line2.BorderWidth = 0.5F;
            this.Line2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line2.ForeColor = System.Drawing.Color.Black;
            this.Line2.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line2.LocationFloat = new DevExpress.Utils.PointFloat(38.54167F, 0F);
            this.Line2.Name = "Line2";
            this.Line2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line2.SizeF = new System.Drawing.SizeF(2F, 25.27778F);
            this.Line2.StylePriority.UseBorderWidth = false;
            // 
            // Line3
            // 
            this.Line3.BackColor = System.Drawing.Color.White;
            this.Line3.BorderColor = System.Drawing.Color.Black;
            this.Line3.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line3.BorderWidth = 0.5F;
            this.Line3.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line3.ForeColor = System.Drawing.Color.Black;
            this.Line3.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line3.LocationFloat = new DevExpress.Utils.PointFloat(294.5833F, 0F);
            this.Line3.Name = "Line3";
            this.Line3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line3.SizeF = new System.Drawing.SizeF(2F, 25.27778F);
            this.Line3.StylePriority.UseBorderWidth = false;
            // 
            // Line9
            // 
            this.Line9.BackColor = System.Drawing.Color.White;
            this.Line9.BorderColor = System.Drawing.Color.Black;
            this.Line9.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line9.BorderWidth = 0.5F;
            this.Line9.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line9.ForeColor = System.Drawing.Color.Black;
            this.Line9.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line9.LocationFloat = new DevExpress.Utils.PointFloat(352.3611F, 0F);
            this.Line9.Name = "Line9";
            this.Line9.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line9.SizeF = new System.Drawing.SizeF(2F, 25.27778F);
            this.Line9.StylePriority.UseBorderWidth = false;
            // 
            // Line10
            // 
            this.Line10.BackColor = System.Drawing.Color.White;
            this.Line10.BorderColor = System.Drawing.Color.Black;
            this.Line10.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line10.BorderWidth = 0.5F;
            this.Line10.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line10.ForeColor = System.Drawing.Color.Black;
            this.Line10.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line10.LocationFloat = new DevExpress.Utils.PointFloat(407F, 0.9999911F);
            this.Line10.Name = "Line10";
            this.Line10.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line10.SizeF = new System.Drawing.SizeF(2F, 25.27778F);
            this.Line10.StylePriority.UseBorderWidth = false;
            // 
            // reportFooterBand1
            // 
            this.reportFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label8,
            this.label7,
            this.label6,
            this.label5,
            this.label4,
            this.label3,
            this.chuky1,
            this.BacSi1,
            this.NgayThang1,
            this.Text10,
            this.Text18,
            this.Text17,
            this.Line1,
            this.phantram1,
            this.Text5,
            this.Text9});
            this.reportFooterBand1.HeightF = 230F;
            this.reportFooterBand1.Name = "reportFooterBand1";
            this.reportFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label8
            // 
            this.label8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ngaytaikham, "Text", "")});
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label8.LocationFloat = new DevExpress.Utils.PointFloat(107F, 97.99998F);
            this.label8.Name = "label8";
            this.label8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label8.SizeF = new System.Drawing.SizeF(216F, 17.00004F);
            this.label8.StylePriority.UseFont = false;
            this.label8.Text = "label8";
            // 
            // ngaytaikham
            // 
            this.ngaytaikham.Name = "ngaytaikham";
            this.ngaytaikham.Visible = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.BorderColor = System.Drawing.Color.Black;
            this.label7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.label7.BorderWidth = 1F;
            this.label7.CanGrow = false;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.LocationFloat = new DevExpress.Utils.PointFloat(5.000003F, 98.00002F);
            this.label7.Name = "label7";
            this.label7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label7.SizeF = new System.Drawing.SizeF(101F, 17.08337F);
            this.label7.StylePriority.UseBackColor = false;
            this.label7.Text = "Hẹn ngày khám lại:";
            this.label7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.BorderColor = System.Drawing.Color.Black;
            this.label6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.label6.BorderWidth = 1F;
            this.label6.CanGrow = false;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.LocationFloat = new DevExpress.Utils.PointFloat(5.000003F, 59.00002F);
            this.label6.Name = "label6";
            this.label6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label6.SizeF = new System.Drawing.SizeF(116F, 17.08337F);
            this.label6.StylePriority.UseBackColor = false;
            this.label6.StylePriority.UseTextAlignment = false;
            this.label6.Text = "Những điều cần lưu ý:";
            this.label6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.BorderColor = System.Drawing.Color.Black;
            this.label5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.label5.BorderWidth = 1F;
            this.label5.CanGrow = false;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.LocationFloat = new DevExpress.Utils.PointFloat(5.000003F, 40.99998F);
            this.label5.Name = "label5";
            this.label5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label5.SizeF = new System.Drawing.SizeF(82.99999F, 17.08336F);
            this.label5.StylePriority.UseBackColor = false;
            this.label5.StylePriority.UseTextAlignment = false;
            this.label5.Text = "Cách uống: ";
            this.label5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.BorderColor = System.Drawing.Color.Black;
            this.label4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.label4.BorderWidth = 1F;
            this.label4.CanGrow = false;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.LocationFloat = new DevExpress.Utils.PointFloat(5.000003F, 22.99999F);
            this.label4.Name = "label4";
            this.label4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label4.SizeF = new System.Drawing.SizeF(82.99999F, 17.08336F);
            this.label4.StylePriority.UseBackColor = false;
            this.label4.StylePriority.UseTextAlignment = false;
            this.label4.Text = "Cách sắc thuốc: ";
            this.label4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label3
            // 
            this.label3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ghichu, "Text", "")});
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label3.LocationFloat = new DevExpress.Utils.PointFloat(125F, 59.00002F);
            this.label3.Name = "label3";
            this.label3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label3.SizeF = new System.Drawing.SizeF(405F, 37.99998F);
            this.label3.StylePriority.UseFont = false;
            this.label3.Text = "label3";
            // 
            // ghichu
            // 
            this.ghichu.Name = "ghichu";
            this.ghichu.Visible = false;
            // 
            // chuky1
            // 
            this.chuky1.BackColor = System.Drawing.Color.Transparent;
            this.chuky1.BorderColor = System.Drawing.Color.White;
            this.chuky1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.chuky1.BorderWidth = 1F;
            this.chuky1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "chuky")});
            this.chuky1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.chuky1.ForeColor = System.Drawing.Color.Black;
            this.chuky1.LocationFloat = new DevExpress.Utils.PointFloat(350.9722F, 143.25F);
            this.chuky1.Name = "chuky1";
            this.chuky1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.chuky1.SizeF = new System.Drawing.SizeF(162.6389F, 61.31944F);
            this.chuky1.StylePriority.UseBackColor = false;
            // 
            // BacSi1
            // 
            this.BacSi1.BackColor = System.Drawing.Color.Transparent;
            this.BacSi1.BorderColor = System.Drawing.Color.Black;
            this.BacSi1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.BacSi1.BorderWidth = 1F;
            this.BacSi1.CanGrow = false;
            this.BacSi1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.hotenbs, "Text", "")});
            this.BacSi1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.BacSi1.ForeColor = System.Drawing.Color.Black;
            this.BacSi1.LocationFloat = new DevExpress.Utils.PointFloat(336.3889F, 211.0277F);
            this.BacSi1.Name = "BacSi1";
            this.BacSi1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.BacSi1.SizeF = new System.Drawing.SizeF(193.125F, 15.97222F);
            this.BacSi1.StylePriority.UseBackColor = false;
            this.BacSi1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // hotenbs
            // 
            this.hotenbs.Name = "hotenbs";
            this.hotenbs.Visible = false;
            // 
            // NgayThang1
            // 
            this.NgayThang1.BackColor = System.Drawing.Color.Transparent;
            this.NgayThang1.BorderColor = System.Drawing.Color.Black;
            this.NgayThang1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.NgayThang1.BorderWidth = 1F;
            this.NgayThang1.CanGrow = false;
            this.NgayThang1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ngayky, "Text", "")});
            this.NgayThang1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.NgayThang1.ForeColor = System.Drawing.Color.Black;
            this.NgayThang1.LocationFloat = new DevExpress.Utils.PointFloat(334.4445F, 100.4722F);
            this.NgayThang1.Name = "NgayThang1";
            this.NgayThang1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.NgayThang1.SizeF = new System.Drawing.SizeF(194.2361F, 15.97222F);
            this.NgayThang1.StylePriority.UseBackColor = false;
            this.NgayThang1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ngayky
            // 
            this.ngayky.Name = "ngayky";
            this.ngayky.Visible = false;
            // 
            // Text10
            // 
            this.Text10.BackColor = System.Drawing.Color.Transparent;
            this.Text10.BorderColor = System.Drawing.Color.Black;
            this.Text10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text10.BorderWidth = 1F;
            this.Text10.CanGrow = false;
            this.Text10.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text10.ForeColor = System.Drawing.Color.Black;
            this.Text10.LocationFloat = new DevExpress.Utils.PointFloat(334.4445F, 117F);
            this.Text10.Name = "Text10";
            this.Text10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text10.SizeF = new System.Drawing.SizeF(194.4444F, 15.97222F);
            this.Text10.StylePriority.UseBackColor = false;
            this.Text10.Text = "Thầy thuốc kê đơn";
            this.Text10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text18
            // 
            this.Text18.BackColor = System.Drawing.Color.Transparent;
            this.Text18.BorderColor = System.Drawing.Color.Black;
            this.Text18.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text18.BorderWidth = 1F;
            this.Text18.CanGrow = false;
            this.Text18.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.Text18.ForeColor = System.Drawing.Color.Black;
            this.Text18.LocationFloat = new DevExpress.Utils.PointFloat(9.722222F, 212F);
            this.Text18.Name = "Text18";
            this.Text18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text18.SizeF = new System.Drawing.SizeF(191.6667F, 14.23611F);
            this.Text18.StylePriority.UseBackColor = false;
            this.Text18.Text = "Khám lại xin mang theo đơn này";
            this.Text18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text17
            // 
            this.Text17.BackColor = System.Drawing.Color.Transparent;
            this.Text17.BorderColor = System.Drawing.Color.Black;
            this.Text17.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text17.BorderWidth = 1F;
            this.Text17.CanGrow = false;
            this.Text17.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text17.ForeColor = System.Drawing.Color.Black;
            this.Text17.LocationFloat = new DevExpress.Utils.PointFloat(5.000003F, 4F);
            this.Text17.Name = "Text17";
            this.Text17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text17.SizeF = new System.Drawing.SizeF(320.6389F, 17.08336F);
            this.Text17.StylePriority.UseBackColor = false;
            this.Text17.StylePriority.UseTextAlignment = false;
            this.Text17.Text = "Hướng dẫn sử dụng:";
            this.Text17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.White;
            this.Line1.BorderColor = System.Drawing.Color.Black;
            this.Line1.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line1.BorderWidth = 1F;
            this.Line1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line1.ForeColor = System.Drawing.Color.Black;
            this.Line1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 227.9166F);
            this.Line1.Name = "Line1";
            this.Line1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line1.SizeF = new System.Drawing.SizeF(531.0001F, 2.083328F);
            // 
            // phantram1
            // 
            this.phantram1.BackColor = System.Drawing.Color.Silver;
            this.phantram1.BorderColor = System.Drawing.Color.Gray;
            this.phantram1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.phantram1.BorderWidth = 1F;
            this.phantram1.CanGrow = false;
            this.phantram1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.phantram, "Text", "")});
            this.phantram1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold);
            this.phantram1.ForeColor = System.Drawing.Color.Gray;
            this.phantram1.LocationFloat = new DevExpress.Utils.PointFloat(408.3333F, 1F);
            this.phantram1.Name = "phantram1";
            this.phantram1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.phantram1.SizeF = new System.Drawing.SizeF(48.61111F, 25.13889F);
            this.phantram1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // phantram
            // 
            this.phantram.Name = "phantram";
            this.phantram.Visible = false;
            // 
            // Text5
            // 
            this.Text5.BackColor = System.Drawing.Color.Transparent;
            this.Text5.BorderColor = System.Drawing.Color.Black;
            this.Text5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text5.BorderWidth = 1F;
            this.Text5.CanGrow = false;
            this.Text5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text5.ForeColor = System.Drawing.Color.Black;
            this.Text5.LocationFloat = new DevExpress.Utils.PointFloat(49.58333F, 117F);
            this.Text5.Name = "Text5";
            this.Text5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text5.SizeF = new System.Drawing.SizeF(90.41666F, 15.97222F);
            this.Text5.StylePriority.UseBackColor = false;
            this.Text5.Text = "Người bệnh";
            this.Text5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text9
            // 
            this.Text9.BackColor = System.Drawing.Color.Transparent;
            this.Text9.BorderColor = System.Drawing.Color.Black;
            this.Text9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text9.BorderWidth = 1F;
            this.Text9.CanGrow = false;
            this.Text9.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text9.ForeColor = System.Drawing.Color.Black;
            this.Text9.LocationFloat = new DevExpress.Utils.PointFloat(221.6667F, 117F);
            this.Text9.Name = "Text9";
            this.Text9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text9.SizeF = new System.Drawing.SizeF(90.41666F, 15.97222F);
            this.Text9.StylePriority.UseBackColor = false;
            this.Text9.Text = "Người cấp phát";
            this.Text9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // pageFooterBand1
            // 
            this.pageFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ngayin1,
            this.taikhoan1});
            this.pageFooterBand1.HeightF = 17.70833F;
            this.pageFooterBand1.Name = "pageFooterBand1";
            this.pageFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ngayin1
            // 
            this.ngayin1.BackColor = System.Drawing.Color.Transparent;
            this.ngayin1.BorderColor = System.Drawing.Color.Black;
            this.ngayin1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ngayin1.BorderWidth = 1F;
            this.ngayin1.CanGrow = false;
            this.ngayin1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ngayin, "Text", "")});
            this.ngayin1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.ngayin1.ForeColor = System.Drawing.Color.Black;
            this.ngayin1.LocationFloat = new DevExpress.Utils.PointFloat(15.55556F, 0F);
            this.ngayin1.Name = "ngayin1";
            this.ngayin1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ngayin1.SizeF = new System.Drawing.SizeF(146.875F, 14F);
            this.ngayin1.StylePriority.UseBackColor = false;
            this.ngayin1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ngayin
            // 
            this.ngayin.Name = "ngayin";
            this.ngayin.Visible = false;
            // 
            // taikhoan1
            // 
            this.taikhoan1.BackColor = System.Drawing.Color.Transparent;
            this.taikhoan1.BorderColor = System.Drawing.Color.Black;
            this.taikhoan1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.taikhoan1.BorderWidth = 1F;
            this.taikhoan1.CanGrow = false;
            this.taikhoan1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.taikhoan, "Text", "")});
            this.taikhoan1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.taikhoan1.ForeColor = System.Drawing.Color.Black;
            this.taikhoan1.LocationFloat = new DevExpress.Utils.PointFloat(164.3056F, 0F);
            this.taikhoan1.Name = "taikhoan1";
            this.taikhoan1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taikhoan1.SizeF = new System.Drawing.SizeF(201.0417F, 14F);
            this.taikhoan1.StylePriority.UseBackColor = false;
            this.taikhoan1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // taikhoan
            // 
            this.taikhoan.Name = "taikhoan";
            this.taikhoan.Visible = false;
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.HeightF = 25F;
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.HeightF = 25F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // Box2
            // 
            this.Box2.BorderColor = System.Drawing.Color.Black;
            this.Box2.BorderWidth = 1F;
            this.Box2.EndBand = this.reportHeaderBand1;
            this.Box2.EndPointFloat = new DevExpress.Utils.PointFloat(157.9861F, 150.4306F);
            this.Box2.LocationFloat = new DevExpress.Utils.PointFloat(157.9861F, 121.8611F);
            this.Box2.Name = "Box2";
            this.Box2.StartBand = this.reportHeaderBand1;
            this.Box2.StartPointFloat = new DevExpress.Utils.PointFloat(157.9861F, 121.8611F);
            this.Box2.WidthF = 33.68056F;
            // 
            // Box1
            // 
            this.Box1.BorderColor = System.Drawing.Color.Black;
            this.Box1.BorderWidth = 1F;
            this.Box1.EndBand = this.pageHeaderBand1;
            this.Box1.EndPointFloat = new DevExpress.Utils.PointFloat(0F, 25.90277F);
            this.Box1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.Box1.Name = "Box1";
            this.Box1.StartBand = this.pageHeaderBand1;
            this.Box1.StartPointFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.Box1.WidthF = 533F;
            // 
            // pNgayUong
            // 
            this.pNgayUong.Name = "pNgayUong";
            this.pNgayUong.Visible = false;
            // 
            // pHoTenBN
            // 
            this.pHoTenBN.Name = "pHoTenBN";
            this.pHoTenBN.Visible = false;
            // 
            // pTenSYT
            // 
            this.pTenSYT.Name = "pTenSYT";
            this.pTenSYT.Visible = false;
            // 
            // pTenBv
            // 
            this.pTenBv.Name = "pTenBv";
            this.pTenBv.Visible = false;
            // 
            // pTitleNguoiThan
            // 
            this.pTitleNguoiThan.Name = "pTitleNguoiThan";
            this.pTitleNguoiThan.Visible = false;
            // 
            // pTaiKham
            // 
            this.pTaiKham.Name = "pTaiKham";
            this.pTaiKham.Visible = false;
            // 
            // pTitleTaiKham
            // 
            this.pTitleTaiKham.Name = "pTitleTaiKham";
            this.pTitleTaiKham.Visible = false;
            // 
            // pNgayTaiKham
            // 
            this.pNgayTaiKham.Name = "pNgayTaiKham";
            this.pNgayTaiKham.Visible = false;
            // 
            // pGhiChu
            // 
            this.pGhiChu.Name = "pGhiChu";
            this.pGhiChu.Visible = false;
            // 
            // pDvtTuoi
            // 
            this.pDvtTuoi.Name = "pDvtTuoi";
            this.pDvtTuoi.Visible = false;
            // 
            // pChanDoanPhu
            // 
            this.pChanDoanPhu.Name = "pChanDoanPhu";
            this.pChanDoanPhu.Visible = false;
            // 
            // pNgayKy
            // 
            this.pNgayKy.Name = "pNgayKy";
            this.pNgayKy.Visible = false;
            // 
            // pDienThoai
            // 
            this.pDienThoai.Name = "pDienThoai";
            this.pDienThoai.Visible = false;
            // 
            // pThuoc15
            // 
            this.pThuoc15.Name = "pThuoc15";
            this.pThuoc15.Visible = false;
            // 
            // pThuoc16
            // 
            this.pThuoc16.Name = "pThuoc16";
            this.pThuoc16.Visible = false;
            // 
            // pThuoc17
            // 
            this.pThuoc17.Name = "pThuoc17";
            this.pThuoc17.Visible = false;
            // 
            // pThuoc18
            // 
            this.pThuoc18.Name = "pThuoc18";
            this.pThuoc18.Visible = false;
            // 
            // pThuoc19
            // 
            this.pThuoc19.Name = "pThuoc19";
            this.pThuoc19.Visible = false;
            // 
            // pThuoc20
            // 
            this.pThuoc20.Name = "pThuoc20";
            this.pThuoc20.Visible = false;
            // 
            // pThuoc21
            // 
            this.pThuoc21.Name = "pThuoc21";
            this.pThuoc21.Visible = false;
            // 
            // pThuoc22
            // 
            this.pThuoc22.Name = "pThuoc22";
            this.pThuoc22.Visible = false;
            // 
            // pThuoc23
            // 
            this.pThuoc23.Name = "pThuoc23";
            this.pThuoc23.Visible = false;
            // 
            // pThuoc24
            // 
            this.pThuoc24.Name = "pThuoc24";
            this.pThuoc24.Visible = false;
            // 
            // pThuoc25
            // 
            this.pThuoc25.Name = "pThuoc25";
            this.pThuoc25.Visible = false;
            // 
            // pThuoc26
            // 
            this.pThuoc26.Name = "pThuoc26";
            this.pThuoc26.Visible = false;
            // 
            // pSL1
            // 
            this.pSL1.Name = "pSL1";
            this.pSL1.Visible = false;
            // 
            // pSL2
            // 
            this.pSL2.Name = "pSL2";
            this.pSL2.Visible = false;
            // 
            // pSL3
            // 
            this.pSL3.Name = "pSL3";
            this.pSL3.Visible = false;
            // 
            // pSL4
            // 
            this.pSL4.Name = "pSL4";
            this.pSL4.Visible = false;
            // 
            // pSL5
            // 
            this.pSL5.Name = "pSL5";
            this.pSL5.Visible = false;
            // 
            // pSL6
            // 
            this.pSL6.Name = "pSL6";
            this.pSL6.Visible = false;
            // 
            // pSL7
            // 
            this.pSL7.Name = "pSL7";
            this.pSL7.Visible = false;
            // 
            // pSL8
            // 
            this.pSL8.Name = "pSL8";
            this.pSL8.Visible = false;
            // 
            // pSL9
            // 
            this.pSL9.Name = "pSL9";
            this.pSL9.Visible = false;
            // 
            // pSL10
            // 
            this.pSL10.Name = "pSL10";
            this.pSL10.Visible = false;
            // 
            // pSL11
            // 
            this.pSL11.Name = "pSL11";
            this.pSL11.Visible = false;
            // 
            // pSL12
            // 
            this.pSL12.Name = "pSL12";
            this.pSL12.Visible = false;
            // 
            // pSL13
            // 
            this.pSL13.Name = "pSL13";
            this.pSL13.Visible = false;
            // 
            // pSL14
            // 
            this.pSL14.Name = "pSL14";
            this.pSL14.Visible = false;
            // 
            // pSL15
            // 
            this.pSL15.Name = "pSL15";
            this.pSL15.Visible = false;
            // 
            // pSL16
            // 
            this.pSL16.Name = "pSL16";
            this.pSL16.Visible = false;
            // 
            // pSL17
            // 
            this.pSL17.Name = "pSL17";
            this.pSL17.Visible = false;
            // 
            // pSL18
            // 
            this.pSL18.Name = "pSL18";
            this.pSL18.Visible = false;
            // 
            // pSL19
            // 
            this.pSL19.Name = "pSL19";
            this.pSL19.Visible = false;
            // 
            // pSL20
            // 
            this.pSL20.Name = "pSL20";
            this.pSL20.Visible = false;
            // 
            // pSL21
            // 
            this.pSL21.Name = "pSL21";
            this.pSL21.Visible = false;
            // 
            // pSL22
            // 
            this.pSL22.Name = "pSL22";
            this.pSL22.Visible = false;
            // 
            // pSL23
            // 
            this.pSL23.Name = "pSL23";
            this.pSL23.Visible = false;
            // 
            // pSL24
            // 
            this.pSL24.Name = "pSL24";
            this.pSL24.Visible = false;
            // 
            // pSL25
            // 
            this.pSL25.Name = "pSL25";
            this.pSL25.Visible = false;
            // 
            // pSL26
            // 
            this.pSL26.Name = "pSL26";
            this.pSL26.Visible = false;
            // 
            // SoYTe
            // 
            this.SoYTe.Name = "SoYTe";
            this.SoYTe.Visible = false;
            // 
            // SoPhieu
            // 
            this.SoPhieu.Name = "SoPhieu";
            this.SoPhieu.Visible = false;
            // 
            // SoCT
            // 
            this.SoCT.Name = "SoCT";
            this.SoCT.Visible = false;
            // 
            // DienThoai
            // 
            this.DienThoai.Name = "DienThoai";
            this.DienThoai.Visible = false;
            // 
            // CheDoAn
            // 
            this.CheDoAn.Name = "CheDoAn";
            this.CheDoAn.Visible = false;
            // 
            // SinhHoat
            // 
            this.SinhHoat.Name = "SinhHoat";
            this.SinhHoat.Visible = false;
            // 
            // NguoiThan
            // 
            this.NguoiThan.Name = "NguoiThan";
            this.NguoiThan.Visible = false;
            // 
            // taikham
            // 
            this.taikham.Name = "taikham";
            this.taikham.Visible = false;
            // 
            // congkhoan
            // 
            this.congkhoan.Name = "congkhoan";
            this.congkhoan.Visible = false;
            // 
            // mabn
            // 
            this.mabn.Name = "mabn";
            this.mabn.Visible = false;
            // 
            // subtitle
            // 
            this.subtitle.Description = "Enter subtitle:";
            this.subtitle.Name = "subtitle";
            // 
            // xtraToaDY
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand1,
            this.reportHeaderBand1,
            this.pageHeaderBand1,
            this.reportFooterBand1,
            this.pageFooterBand1,
            this.topMarginBand1,
            this.bottomMarginBand1});
            this.CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] {
            this.Box2,
            this.Box1});
            this.DataMember = "ToaThuoc";
            this.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
            this.PageHeight = 827;
            this.PageWidth = 583;
            this.PaperKind = System.Drawing.Printing.PaperKind.A5;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pNgayUong,
            this.pHoTenBN,
            this.pTenSYT,
            this.pTenBv,
            this.pTitleNguoiThan,
            this.pTaiKham,
            this.pTitleTaiKham,
            this.pNgayTaiKham,
            this.pGhiChu,
            this.pDvtTuoi,
            this.pChanDoanPhu,
            this.pNgayKy,
            this.pDienThoai,
            this.pThuoc15,
            this.pThuoc16,
            this.pThuoc17,
            this.pThuoc18,
            this.pThuoc19,
            this.pThuoc20,
            this.pThuoc21,
            this.pThuoc22,
            this.pThuoc23,
            this.pThuoc24,
            this.pThuoc25,
            this.pThuoc26,
            this.pSL1,
            this.pSL2,
            this.pSL3,
            this.pSL4,
            this.pSL5,
            this.pSL6,
            this.pSL7,
            this.pSL8,
            this.pSL9,
            this.pSL10,
            this.pSL11,
            this.pSL12,
            this.pSL13,
            this.pSL14,
            this.pSL15,
            this.pSL16,
            this.pSL17,
            this.pSL18,
            this.pSL19,
            this.pSL20,
            this.pSL21,
            this.pSL22,
            this.pSL23,
            this.pSL24,
            this.pSL25,
            this.pSL26,
            this.title,
            this.SoYTe,
            this.tenbv,
            this.SoPhieu,
            this.tuoi,
            this.dvtuoi,
            this.hotenbn,
            this.diachi,
            this.SoCT,
            this.gioitinh,
            this.thebhyt,
            this.DienThoai,
            this.chandoan,
            this.hotenbs,
            this.ngayky,
            this.songayuong,
            this.CheDoAn,
            this.SinhHoat,
            this.NguoiThan,
            this.ghichu,
            this.taikham,
            this.congkhoan,
            this.ngayin,
            this.taikhoan,
            this.maicd,
            this.mabn,
            this.ngaytaikham,
            this.phantram,
            this.subtitle,
            this.chidinhuong,
            this.doituong});
            this.SnapGridSize = 1F;
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
