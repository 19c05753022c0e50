/*
 * A fixed-layout DevExpress printed form: a partial XtraReport subclass whose fields hold its
 * bands, XRLabel and XRLine controls, one cross-band box and a large set of report Parameter
 * objects. The constructor does all of its work through one InitializeComponent call. Until that
 * call has run, every field here holds null, so nothing may touch a control or parameter before
 * the constructor finishes. This code never reads or writes a parameter value itself; values reach
 * the report only through the Parameter objects. Dispose releases the optional components
 * container and then always hands over to XtraReport's own cleanup.
 */
namespace InputUtilities.EMR.Reports
{
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;

    public partial class xtra_CNSong : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Detail band. XtraReports prints it once for each row of the data source, or once in
        /// total when the report has no data source. Anything placed here repeats along with the
        /// data rows.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand detailBand1;
        /// <summary>
        /// Report header band, printed once at the very start of the report, before the first
        /// detail band. The SubBand fields below are of a type that prints only as part of a parent
        /// band's SubBands collection, directly after that parent and in collection order.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand reportHeaderBand1;
        /// <summary>
        /// First of four SubBand fields, with ReportHeaderSection2, ReportHeaderSection3 and
        /// Section1. A SubBand has no position of its own in the report. To move or reorder one,
        /// change the SubBands collection of the band that holds it; changing where this field is
        /// declared does nothing.
        /// </summary>
        private DevExpress.XtraReports.UI.SubBand ReportHeaderSection1;
        /// <summary>
        /// healthDeptLabel, departmentLabel and hospitalLabel are each declared next to a Parameter
        /// field. Declaration order creates no link between them. A label shows a parameter's value
        /// only through its own binding or expression, and that link refers to the parameter's Name
        /// property, not to this field name.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel healthDeptLabel;
        /// <summary>
        /// A Parameter holds a single value that the report reads while it builds its document. A
        /// value changed after the document has been created shows up only when the document is
        /// created again.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter healthDeptParam;
        private DevExpress.XtraReports.UI.XRLabel departmentLabel;
        private DevExpress.XtraReports.Parameters.Parameter departmentParam;
        private DevExpress.XtraReports.UI.XRLabel hospitalLabel;
        private DevExpress.XtraReports.Parameters.Parameter hospitalParam;
        /// <summary>
        /// Text2, Text24 and Text26 are plain XRLabel fields with no Parameter field declared
        /// beside them.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel Text2;
        private DevExpress.XtraReports.UI.XRLabel Text24;
        private DevExpress.XtraReports.UI.XRLabel Text26;
        /// <summary>
        /// Second header SubBand. The labels declared after it (Text5, Text6, Text3, Text4) are
        /// fields of the report as a whole; which band actually holds each one depends on the
        /// band's Controls collection, not on the order of these fields.
        /// </summary>
        private DevExpress.XtraReports.UI.SubBand ReportHeaderSection2;
        private DevExpress.XtraReports.UI.XRLabel Text5;
        private DevExpress.XtraReports.UI.XRLabel Text6;
        private DevExpress.XtraReports.UI.XRLabel Text3;
        private DevExpress.XtraReports.UI.XRLabel Text4;
        /// <summary>
        /// Third header SubBand. It is followed by one label, Text9, and then by Section1, the last
        /// of the four SubBand fields.
        /// </summary>
        private DevExpress.XtraReports.UI.SubBand ReportHeaderSection3;
        private DevExpress.XtraReports.UI.XRLabel Text9;
        private DevExpress.XtraReports.UI.SubBand Section1;
        /// <summary>
        /// Line1 to Line33 form an unbroken run of 33 XRLine fields. An XRLine draws one straight
        /// stroke inside the band that holds it. Its direction and width are properties, so a
        /// horizontal rule and a vertical divider are the same type and can only be told apart by
        /// their settings.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine Line1;
        private DevExpress.XtraReports.UI.XRLine Line2;
        private DevExpress.XtraReports.UI.XRLine Line3;
        private DevExpress.XtraReports.UI.XRLine Line4;
        private DevExpress.XtraReports.UI.XRLine Line5;
        private DevExpress.XtraReports.UI.XRLine Line6;
        private DevExpress.XtraReports.UI.XRLine Line7;
        private DevExpress.XtraReports.UI.XRLine Line8;
        private DevExpress.XtraReports.UI.XRLine Line9;
        private DevExpress.XtraReports.UI.XRLine Line10;
        private DevExpress.XtraReports.UI.XRLine Line11;
        private DevExpress.XtraReports.UI.XRLine Line12;
        private DevExpress.XtraReports.UI.XRLine Line13;
        private DevExpress.XtraReports.UI.XRLine Line14;
        private DevExpress.XtraReports.UI.XRLine Line15;
        private DevExpress.XtraReports.UI.XRLine Line16;
        private DevExpress.XtraReports.UI.XRLine Line17;
        private DevExpress.XtraReports.UI.XRLine Line18;
        private DevExpress.XtraReports.UI.XRLine Line19;
        private DevExpress.XtraReports.UI.XRLine Line20;
        private DevExpress.XtraReports.UI.XRLine Line21;
        private DevExpress.XtraReports.UI.XRLine Line22;
        private DevExpress.XtraReports.UI.XRLine Line23;
        private DevExpress.XtraReports.UI.XRLine Line24;
        private DevExpress.XtraReports.UI.XRLine Line25;
        private DevExpress.XtraReports.UI.XRLine Line26;
        private DevExpress.XtraReports.UI.XRLine Line27;
        private DevExpress.XtraReports.UI.XRLine Line28;
        private DevExpress.XtraReports.UI.XRLine Line29;
        private DevExpress.XtraReports.UI.XRLine Line30;
        private DevExpress.XtraReports.UI.XRLine Line31;
        private DevExpress.XtraReports.UI.XRLine Line32;
        private DevExpress.XtraReports.UI.XRLine Line33;
        /// <summary>
        /// The label numbers run from Text1 to Text34 with gaps. Text7 and Text13 are never
        /// declared, and Text2 to Text6, Text9, Text24 and Text26 appear earlier. The highest
        /// number is therefore not a count of labels, so check any new name against the whole list.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel Text1;
        private DevExpress.XtraReports.UI.XRLabel Text8;
        private DevExpress.XtraReports.UI.XRLabel Text10;
        private DevExpress.XtraReports.UI.XRLabel Text11;
        private DevExpress.XtraReports.UI.XRLabel Text12;
        private DevExpress.XtraReports.UI.XRLabel Text14;
        private DevExpress.XtraReports.UI.XRLabel Text15;
        private DevExpress.XtraReports.UI.XRLabel Text16;
        private DevExpress.XtraReports.UI.XRLabel Text17;
        private DevExpress.XtraReports.UI.XRLabel Text18;
        private DevExpress.XtraReports.UI.XRLabel Text19;
        private DevExpress.XtraReports.UI.XRLabel Text20;
        private DevExpress.XtraReports.UI.XRLabel Text21;
        private DevExpress.XtraReports.UI.XRLabel Text22;
        private DevExpress.XtraReports.UI.XRLabel Text23;
        private DevExpress.XtraReports.UI.XRLabel Text25;
        private DevExpress.XtraReports.UI.XRLabel Text27;
        private DevExpress.XtraReports.UI.XRLabel Text28;
        private DevExpress.XtraReports.UI.XRLabel Text29;
        private DevExpress.XtraReports.UI.XRLabel Text30;
        private DevExpress.XtraReports.UI.XRLabel Text31;
        private DevExpress.XtraReports.UI.XRLabel Text32;
        private DevExpress.XtraReports.UI.XRLabel Text33;
        private DevExpress.XtraReports.UI.XRLabel Text34;
        /// <summary>
        /// Line34 to Line37, then Line42 to Line95. Line38 to Line41 are never declared, so this
        /// run holds 4 plus 54 XRLine fields.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine Line34;
        private DevExpress.XtraReports.UI.XRLine Line35;
        private DevExpress.XtraReports.UI.XRLine Line36;
        private DevExpress.XtraReports.UI.XRLine Line37;
        private DevExpress.XtraReports.UI.XRLine Line42;
        private DevExpress.XtraReports.UI.XRLine Line43;
        private DevExpress.XtraReports.UI.XRLine Line44;
        private DevExpress.XtraReports.UI.XRLine Line45;
        private DevExpress.XtraReports.UI.XRLine Line46;
        private DevExpress.XtraReports.UI.XRLine Line47;
        private DevExpress.XtraReports.UI.XRLine Line48;
        private DevExpress.XtraReports.UI.XRLine Line49;
        private DevExpress.XtraReports.UI.XRLine Line50;
        private DevExpress.XtraReports.UI.XRLine Line51;
        private DevExpress.XtraReports.UI.XRLine Line52;
        private DevExpress.XtraReports.UI.XRLine Line53;
        private DevExpress.XtraReports.UI.XRLine Line54;
        private DevExpress.XtraReports.UI.XRLine Line55;
        private DevExpress.XtraReports.UI.XRLine Line56;
        private DevExpress.XtraReports.UI.XRLine Line57;
        private DevExpress.XtraReports.UI.XRLine Line58;
        private DevExpress.XtraReports.UI.XRLine Line59;
        private DevExpress.XtraReports.UI.XRLine Line60;
        private DevExpress.XtraReports.UI.XRLine Line61;
        private DevExpress.XtraReports.UI.XRLine Line62;
        private DevExpress.XtraReports.UI.XRLine Line63;
        private DevExpress.XtraReports.UI.XRLine Line64;
        private DevExpress.XtraReports.UI.XRLine Line65;
        private DevExpress.XtraReports.UI.XRLine Line66;
        private DevExpress.XtraReports.UI.XRLine Line67;
        private DevExpress.XtraReports.UI.XRLine Line68;
        private DevExpress.XtraReports.UI.XRLine Line69;
        private DevExpress.XtraReports.UI.XRLine Line70;
        private DevExpress.XtraReports.UI.XRLine Line71;
        private DevExpress.XtraReports.UI.XRLine Line72;
        private DevExpress.XtraReports.UI.XRLine Line73;
        private DevExpress.XtraReports.UI.XRLine Line74;
        private DevExpress.XtraReports.UI.XRLine Line75;
        private DevExpress.XtraReports.UI.XRLine Line76;
        private DevExpress.XtraReports.UI.XRLine Line77;
        private DevExpress.XtraReports.UI.XRLine Line78;
        private DevExpress.XtraReports.UI.XRLine Line79;
        private DevExpress.XtraReports.UI.XRLine Line80;
        private DevExpress.XtraReports.UI.XRLine Line81;
        private DevExpress.XtraReports.UI.XRLine Line82;
        private DevExpress.XtraReports.UI.XRLine Line83;
        private DevExpress.XtraReports.UI.XRLine Line84;
        private DevExpress.XtraReports.UI.XRLine Line85;
        private DevExpress.XtraReports.UI.XRLine Line86;
        private DevExpress.XtraReports.UI.XRLine Line87;
        private DevExpress.XtraReports.UI.XRLine Line88;
        private DevExpress.XtraReports.UI.XRLine Line89;
        private DevExpress.XtraReports.UI.XRLine Line90;
        private DevExpress.XtraReports.UI.XRLine Line91;
        private DevExpress.XtraReports.UI.XRLine Line92;
        private DevExpress.XtraReports.UI.XRLine Line93;
        private DevExpress.XtraReports.UI.XRLine Line94;
        private DevExpress.XtraReports.UI.XRLine Line95;
        /// <summary>
        /// Groups A to F each declare nine XRLabel fields numbered 1 to 9. Each label is followed
        /// by the Parameter of the same group and number, giving 54 label and parameter pairs in
        /// all. As with the header labels, a pair is joined only if the label's binding or
        /// expression refers to that parameter's Name.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel groupALabel1;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam1;
        private DevExpress.XtraReports.UI.XRLabel groupALabel2;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam2;
        private DevExpress.XtraReports.UI.XRLabel groupALabel3;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam3;
        private DevExpress.XtraReports.UI.XRLabel groupALabel4;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam4;
        private DevExpress.XtraReports.UI.XRLabel groupALabel5;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam5;
        private DevExpress.XtraReports.UI.XRLabel groupALabel6;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam6;
        private DevExpress.XtraReports.UI.XRLabel groupALabel7;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam7;
        private DevExpress.XtraReports.UI.XRLabel groupALabel8;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam8;
        private DevExpress.XtraReports.UI.XRLabel groupALabel9;
        private DevExpress.XtraReports.Parameters.Parameter groupAParam9;
        /// <summary>
        /// groupB repeats the group A pattern exactly: label N is followed by groupBParamN, for N
        /// from 1 to 9.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel groupBLabel1;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam1;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel2;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam2;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel3;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam3;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel4;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam4;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel5;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam5;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel6;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam6;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel7;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam7;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel8;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam8;
        private DevExpress.XtraReports.UI.XRLabel groupBLabel9;
        private DevExpress.XtraReports.Parameters.Parameter groupBParam9;
        /// <summary>
        /// groupC pairs follow the same label-then-parameter order for numbers 1 to 9.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel groupCLabel1;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam1;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel2;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam2;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel3;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam3;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel4;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam4;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel5;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam5;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel6;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam6;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel7;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam7;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel8;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam8;
        private DevExpress.XtraReports.UI.XRLabel groupCLabel9;
        private DevExpress.XtraReports.Parameters.Parameter groupCParam9;
        /// <summary>
        /// groupD pairs follow the same label-then-parameter order for numbers 1 to 9.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel groupDLabel1;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam1;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel2;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam2;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel3;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam3;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel4;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam4;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel5;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam5;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel6;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam6;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel7;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam7;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel8;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam8;
        private DevExpress.XtraReports.UI.XRLabel groupDLabel9;
        private DevExpress.XtraReports.Parameters.Parameter groupDParam9;
        /// <summary>
        /// groupELabel1 and groupFLabel1 come before the rest of groups E and F. Field order in a
        /// class has no effect on the printed layout, which depends only on each control's bounds
        /// and the band that holds it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel groupELabel1;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam1;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel1;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam1;
        private DevExpress.XtraReports.UI.XRLabel groupELabel2;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam2;
        private DevExpress.XtraReports.UI.XRLabel groupELabel3;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam3;
        private DevExpress.XtraReports.UI.XRLabel groupELabel4;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam4;
        private DevExpress.XtraReports.UI.XRLabel groupELabel5;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam5;
        private DevExpress.XtraReports.UI.XRLabel groupELabel6;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam6;
        private DevExpress.XtraReports.UI.XRLabel groupELabel7;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam7;
        private DevExpress.XtraReports.UI.XRLabel groupELabel8;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam8;
        private DevExpress.XtraReports.UI.XRLabel groupELabel9;
        private DevExpress.XtraReports.Parameters.Parameter groupEParam9;
        /// <summary>
        /// Remaining group F pairs, numbers 2 to 9. Together with groupFLabel1 they make group F
        /// complete at nine.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel groupFLabel2;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam2;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel3;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam3;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel4;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam4;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel5;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam5;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel6;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam6;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel7;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam7;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel8;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam8;
        private DevExpress.XtraReports.UI.XRLabel groupFLabel9;
        private DevExpress.XtraReports.Parameters.Parameter groupFParam9;
        /// <summary>
        /// Page header band, printed at the top of every page, including pages created when the
        /// detail content overflows.
        /// </summary>
        private DevExpress.XtraReports.UI.PageHeaderBand pageHeaderBand1;
        /// <summary>
        /// Report footer band, printed once after the last detail band, on whichever page the
        /// report ends.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportFooterBand reportFooterBand1;
        /// <summary>
        /// Page footer band, printed at the bottom of every page.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand pageFooterBand1;
        /// <summary>
        /// strgionin1 is a label and strgioin is a Parameter. As with the other pairs, declaring
        /// them side by side does not bind one to the other.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel strgionin1;
        private DevExpress.XtraReports.Parameters.Parameter strgioin;
        /// <summary>
        /// An XRCrossBandBox draws one rectangle that starts in one band and ends in another, so it
        /// can frame content across band boundaries. Its start and end bands must both be bands of
        /// this report. Removing or reordering either band changes where the box is drawn.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCrossBandBox Box1;
        /// <summary>
        /// pHoTenBN through pHuongDT, and maba after them, are Parameter fields with no XRLabel
        /// declared beside them. Any use they have in the output goes through expressions or
        /// bindings on other controls. Those refer to a parameter by its Name property, so renaming
        /// only the field leaves them untouched, while renaming the Name requires updating every
        /// expression that uses it.
        /// </summary>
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
        private DevExpress.XtraReports.Parameters.Parameter pBacSi;
        private DevExpress.XtraReports.Parameters.Parameter pGiamDoc;
        private DevExpress.XtraReports.Parameters.Parameter pBH;
        private DevExpress.XtraReports.Parameters.Parameter pBenhVienNhan;
        private DevExpress.XtraReports.Parameters.Parameter pMaKb;
        private DevExpress.XtraReports.Parameters.Parameter pNgayGioIn;
        private DevExpress.XtraReports.Parameters.Parameter pSoLuu;
        private DevExpress.XtraReports.Parameters.Parameter pBuong;
        private DevExpress.XtraReports.Parameters.Parameter pGiuong;
        private DevExpress.XtraReports.Parameters.Parameter pChuToa;
        private DevExpress.XtraReports.Parameters.Parameter pThuKy;
        private DevExpress.XtraReports.Parameters.Parameter pThanhVien;
        private DevExpress.XtraReports.Parameters.Parameter pDienBien;
        private DevExpress.XtraReports.Parameters.Parameter pKetLuan;
        private DevExpress.XtraReports.Parameters.Parameter pHuongDT;
        private DevExpress.XtraReports.Parameters.Parameter maba;
        /// <summary>
        /// The top and bottom margin bands fill the page margins. Their heights follow the report's
        /// Margins settings, so content placed in them competes with those settings for space.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        /// <summary>
        /// Container for non-visual components. It starts as null and stays null unless something
        /// assigns it, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the report by calling InitializeComponent and nothing else. A new instance has
        /// whatever bands, controls and parameters that method creates, with no data source and no
        /// parameter values set here.
        /// </summary>
        public xtra_CNSong()
        {
            // Must stay the first statement. Until it runs, every control and Parameter field
            // above is null, so code added to this constructor that touches them must come after
            // this call.
            this.InitializeComponent();
        }
        /// <summary>
        /// Standard dispose pattern. disposing is true when called through Dispose() and false when
        /// called from a finalizer, where other managed objects may already have been collected and
        /// must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Touches components only on the disposing path and only if it was assigned. With
            // disposing false, or with components still null, this block is skipped and only the
            // base cleanup runs.
            if ((disposing && (this.components != null)))
            {
                // Disposes the container, and with it the components registered in it.
                this.components.Dispose();
            }
            // Runs on both paths, after the container, so XtraReport always performs its own
            // cleanup whether or not a components container exists.
            base.Dispose(disposing);
        }
    }
}
