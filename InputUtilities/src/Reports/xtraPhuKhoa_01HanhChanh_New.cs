/*
 * Declares a DevExpress XtraReport whose fields are its bands, labels, check boxes, panels and
 * lines, a set of Parameter objects that carry values into the report, and a component container.
 * The constructor does nothing except call InitializeComponent, so any layout, sizes, expressions
 * and parameter defaults the report has come from that call and not from the lines here. Every
 * field is private and has no initializer, so each holds null until something assigns it. Disposal
 * follows the usual Component pattern: the container is released only when disposing is true and
 * it exists, and the base report is always released afterwards.
 */
namespace InputUtilities.EMR.Reports {
    using System.ComponentModel;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    public partial class xtraPhuKhoa_01HanhChanh_New : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// DevExpress prints a detail band once for each record of the report's data source, or a
        /// single time when no data source is set. Declaring a control field after this band does
        /// not place the control inside it, because a band's contents are set through its Controls
        /// collection.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// Declaration order here doesn't follow the numeric suffixes (67, then 191, 192, 193,
        /// 190). When locating a control, search by its name rather than by its position in this
        /// list.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel67;
        /// <summary>
        /// An XRCheckBox draws a box in a checked, unchecked or indeterminate state. That state
        /// comes from its CheckState or Checked property, or from a binding on it. If nothing sets
        /// it, the box prints in its default state.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox5;
        /// <summary>
        /// A Parameter holds one value in its Value property. Lookups such as
        /// report.Parameters["..."] use the Parameter's Name string, not this C# identifier, so
        /// renaming the field alone doesn't change how a value is found by name.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter khoadt;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox6;
        /// <summary>
        /// Parameter fields are interleaved with control fields throughout this list. Being
        /// declared next to a control says nothing about which control shows which value, since
        /// that link is made by an expression or binding on the control.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter capcuu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel191;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox7;
        private DevExpress.XtraReports.Parameters.Parameter kkb;
        private DevExpress.XtraReports.UI.XRLabel xrLabel192;
        private DevExpress.XtraReports.UI.XRLabel xrLabel193;
        private DevExpress.XtraReports.UI.XRLabel xrLabel190;
        /// <summary>
        /// When a visible Parameter is left for the user, the print preview's parameter panel asks
        /// for it before the document is built. Code that fills every value itself can switch that
        /// prompt off through the report's RequestParameters property.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter lanthu;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox36;
        /// <summary>
        /// These fields are private, so code outside this class can't reach them by identifier in
        /// C#. XtraReport does offer a Parameters collection searched by name, which reaches a
        /// Parameter only if it has been added to that collection.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter khac;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox37;
        private DevExpress.XtraReports.Parameters.Parameter coquanyte;
        private DevExpress.XtraReports.UI.XRLabel xrLabel187;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox38;
        private DevExpress.XtraReports.Parameters.Parameter tuden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel188;
        private DevExpress.XtraReports.UI.XRLabel xrLabel189;
        private DevExpress.XtraReports.UI.XRLabel xrLabel185;
        /// <summary>
        /// ns1 through ns8 are declared as separate Parameter objects, each with its own Value.
        /// Assigning one leaves the others unchanged.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ns2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel186;
        private DevExpress.XtraReports.Parameters.Parameter ns1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel184;
        private DevExpress.XtraReports.Parameters.Parameter ngayra;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox10;
        private DevExpress.XtraReports.Parameters.Parameter tuyentren;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox9;
        private DevExpress.XtraReports.Parameters.Parameter ck;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox8;
        private DevExpress.XtraReports.Parameters.Parameter tuyenduoi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel181;
        private DevExpress.XtraReports.UI.XRLabel xrLabel182;
        private DevExpress.XtraReports.UI.XRLabel xrLabel183;
        /// <summary>
        /// This check box and the three after it (xrCheckBox3, 2 and 1) are independent controls.
        /// Checking one does not clear the others unless code or expressions do so.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox4;
        private DevExpress.XtraReports.Parameters.Parameter dtkhac;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox3;
        private DevExpress.XtraReports.Parameters.Parameter dtmien;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox2;
        private DevExpress.XtraReports.Parameters.Parameter dtthuphi;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox1;
        private DevExpress.XtraReports.Parameters.Parameter dtbhyt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel177;
        private DevExpress.XtraReports.UI.XRLabel xrLabel178;
        private DevExpress.XtraReports.UI.XRLabel xrLabel179;
        private DevExpress.XtraReports.UI.XRLabel xrLabel180;
        /// <summary>
        /// Check boxes are declared apart from any grouping type here, and none of the shown code
        /// enforces that only one box per row is checked. Keep such rules in whatever sets their
        /// states.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox14;
        private DevExpress.XtraReports.Parameters.Parameter xinve;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox13;
        private DevExpress.XtraReports.Parameters.Parameter ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel173;
        private DevExpress.XtraReports.UI.XRLabel xrLabel174;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox12;
        private DevExpress.XtraReports.Parameters.Parameter bove;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox11;
        private DevExpress.XtraReports.Parameters.Parameter duave;
        private DevExpress.XtraReports.UI.XRLabel xrLabel176;
        private DevExpress.XtraReports.UI.XRLabel xrLabel175;
        private DevExpress.XtraReports.UI.XRLabel xrLabel168;
        private DevExpress.XtraReports.Parameters.Parameter mayt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel170;
        private DevExpress.XtraReports.Parameters.Parameter giamdoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel169;
        private DevExpress.XtraReports.Parameters.Parameter truongkhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel167;
        /// <summary>
        /// A Parameter's value is read at the moment the document is generated. Changing it
        /// afterwards has no effect on pages already built until the document is created again.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ngaythangnam;
        private DevExpress.XtraReports.UI.XRLabel xrLabel166;
        private DevExpress.XtraReports.UI.XRLabel xrLabel163;
        private DevExpress.XtraReports.UI.XRLabel xrLabel161;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox35;
        private DevExpress.XtraReports.UI.XRLabel xrLabel160;
        private DevExpress.XtraReports.UI.XRLabel xrLabel159;
        private DevExpress.XtraReports.UI.XRLabel xrLabel156;
        private DevExpress.XtraReports.UI.XRLabel xrLabel154;
        private DevExpress.XtraReports.UI.XRLabel xrLabel153;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox30;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox34;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox33;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel152;
        private DevExpress.XtraReports.UI.XRLabel xrLabel151;
        private DevExpress.XtraReports.UI.XRLabel xrLabel150;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox31;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel149;
        private DevExpress.XtraReports.UI.XRLabel xrLabel148;
        private DevExpress.XtraReports.UI.XRLabel xrLabel147;
        private DevExpress.XtraReports.UI.XRLabel xrLabel146;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox28;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox27;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel145;
        private DevExpress.XtraReports.UI.XRLabel xrLabel144;
        private DevExpress.XtraReports.UI.XRLabel xrLabel143;
        private DevExpress.XtraReports.UI.XRLabel xrLabel142;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox25;
        /// <summary>
        /// tuvong, khongdoi, dogiam, nanghon and khoi are five distinct Parameter objects declared
        /// beside five check boxes. Each value must be supplied on its own, because nothing here
        /// ties them together.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tuvong;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox24;
        private DevExpress.XtraReports.Parameters.Parameter khongdoi;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox23;
        private DevExpress.XtraReports.Parameters.Parameter dogiam;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox22;
        private DevExpress.XtraReports.Parameters.Parameter nanghon;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox21;
        private DevExpress.XtraReports.Parameters.Parameter khoi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel141;
        private DevExpress.XtraReports.UI.XRLabel xrLabel140;
        private DevExpress.XtraReports.UI.XRLabel xrLabel139;
        private DevExpress.XtraReports.UI.XRLabel xrLabel138;
        private DevExpress.XtraReports.UI.XRLabel xrLabel137;
        private DevExpress.XtraReports.UI.XRLabel xrLabel136;
        private DevExpress.XtraReports.UI.XRLabel xrLabel129;
        private DevExpress.XtraReports.UI.XRLabel xrLabel135;
        private DevExpress.XtraReports.UI.XRLabel xrLabel134;
        private DevExpress.XtraReports.UI.XRLabel xrLabel133;
        private DevExpress.XtraReports.UI.XRLabel xrLabel132;
        private DevExpress.XtraReports.UI.XRLabel xrLabel131;
        private DevExpress.XtraReports.UI.XRLabel xrLabel130;
        private DevExpress.XtraReports.UI.XRLabel xrLabel128;
        private DevExpress.XtraReports.UI.XRLabel xrLabel127;
        private DevExpress.XtraReports.UI.XRLabel xrLabel117;
        private DevExpress.XtraReports.UI.XRLabel xrLabel118;
        private DevExpress.XtraReports.UI.XRLabel xrLabel125;
        private DevExpress.XtraReports.UI.XRLabel xrLabel122;
        private DevExpress.XtraReports.UI.XRLabel xrLabel123;
        private DevExpress.XtraReports.UI.XRLabel xrLabel124;
        private DevExpress.XtraReports.UI.XRLabel xrLabel119;
        /// <summary>
        /// Parameters with and without an icd prefix appear as pairs of separate objects:
        /// icdp_ravien and cdp_ravien, icd_ravien and cd_ravien, icd_vaovien and cd_vaovien,
        /// icd_kkb and cd_kkb, and icd_noichuyenden and cd_noichuyenden. Setting one member of a
        /// pair never sets the other.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter icdp_ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel120;
        private DevExpress.XtraReports.Parameters.Parameter cdp_ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel121;
        private DevExpress.XtraReports.UI.XRLabel xrLabel116;
        private DevExpress.XtraReports.Parameters.Parameter cd_ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel115;
        private DevExpress.XtraReports.Parameters.Parameter icd_ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel114;
        private DevExpress.XtraReports.UI.XRLabel xrLabel113;
        private DevExpress.XtraReports.UI.XRLabel xrLabel111;
        private DevExpress.XtraReports.UI.XRLabel xrLabel112;
        private DevExpress.XtraReports.UI.XRLabel xrLabel110;
        private DevExpress.XtraReports.UI.XRLabel xrLabel109;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox20;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox19;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox18;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel108;
        private DevExpress.XtraReports.UI.XRLabel xrLabel107;
        private DevExpress.XtraReports.UI.XRLabel xrLabel106;
        private DevExpress.XtraReports.UI.XRLabel xrLabel105;
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox16;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel97;
        private DevExpress.XtraReports.UI.XRLabel xrLabel102;
        private DevExpress.XtraReports.UI.XRLabel xrLabel103;
        private DevExpress.XtraReports.Parameters.Parameter cd_vaovien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel104;
        private DevExpress.XtraReports.Parameters.Parameter icd_vaovien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel99;
        private DevExpress.XtraReports.Parameters.Parameter icd_kkb;
        private DevExpress.XtraReports.UI.XRLabel xrLabel100;
        private DevExpress.XtraReports.Parameters.Parameter cd_kkb;
        private DevExpress.XtraReports.UI.XRLabel xrLabel101;
        private DevExpress.XtraReports.UI.XRLabel xrLabel96;
        private DevExpress.XtraReports.Parameters.Parameter cd_noichuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel95;
        private DevExpress.XtraReports.Parameters.Parameter icd_noichuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel93;
        private DevExpress.XtraReports.UI.XRLabel xrLabel92;
        private DevExpress.XtraReports.UI.XRLabel xrLabel91;
        /// <summary>
        /// Any figure shown from tongngaydt is whatever value the caller or a default supplies.
        /// Nothing in the shown code derives it from the date Parameters declared nearby.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tongngaydt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel87;
        private DevExpress.XtraReports.UI.XRLabel xrLabel86;
        private DevExpress.XtraReports.UI.XRLabel xrLabel85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel84;
        private DevExpress.XtraReports.Parameters.Parameter chuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel83;
        private DevExpress.XtraReports.UI.XRLabel xrLabel82;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        private DevExpress.XtraReports.UI.XRLabel xrLabel79;
        private DevExpress.XtraReports.UI.XRLabel xrLabel81;
        private DevExpress.XtraReports.UI.XRLabel xrLabel74;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel75;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel77;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel69;
        private DevExpress.XtraReports.UI.XRLabel xrLabel70;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel72;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel73;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel68;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel66;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel64;
        private DevExpress.XtraReports.Parameters.Parameter vaokhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel65;
        private DevExpress.XtraReports.UI.XRLabel xrLabel63;
        private DevExpress.XtraReports.UI.XRLabel xrLabel62;
        private DevExpress.XtraReports.UI.XRLabel xrLabel61;
        /// <summary>
        /// ngayvao, ngayvaokhoa, ngayvaokhoa1 and ngayvaokhoa2 are four independent Parameters, and
        /// the same holds for ngaydtkhoa, ngaydtkhoa1 and ngaydtkhoa2. Filling only the first of a
        /// group leaves the numbered ones at their own values.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ngayvao;
        private DevExpress.XtraReports.UI.XRLabel xrLabel60;
        private DevExpress.XtraReports.Parameters.Parameter dienthoai;
        private DevExpress.XtraReports.UI.XRLabel xrLabel59;
        private DevExpress.XtraReports.Parameters.Parameter baotincho;
        private DevExpress.XtraReports.UI.XRLabel xrLabel58;
        private DevExpress.XtraReports.Parameters.Parameter thebhyt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel57;
        private DevExpress.XtraReports.Parameters.Parameter giatriden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel56;
        private DevExpress.XtraReports.Parameters.Parameter noilamviec;
        private DevExpress.XtraReports.UI.XRLabel xrLabel55;
        private DevExpress.XtraReports.Parameters.Parameter thanhpho;
        private DevExpress.XtraReports.UI.XRLabel xrLabel54;
        private DevExpress.XtraReports.Parameters.Parameter huyen;
        private DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private DevExpress.XtraReports.Parameters.Parameter xaphuong;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
        private DevExpress.XtraReports.Parameters.Parameter ngoaikieu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.Parameters.Parameter dantoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.Parameters.Parameter nghenghiep;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.Parameters.Parameter h2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.Parameters.Parameter h1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.Parameters.Parameter tp2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.Parameters.Parameter tp1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.Parameters.Parameter nkieu2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.Parameters.Parameter nkieu1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.Parameters.Parameter dtoc2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.Parameters.Parameter dtoc1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.Parameters.Parameter nn2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.Parameters.Parameter nn1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel38;
        private DevExpress.XtraReports.Parameters.Parameter ns4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.Parameters.Parameter ns3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.Parameters.Parameter ns6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel37;
        private DevExpress.XtraReports.Parameters.Parameter ns5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.Parameters.Parameter ns8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.Parameters.Parameter ns7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.Parameters.Parameter tuoi2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel35;
        private DevExpress.XtraReports.UI.XRLabel xrLabel34;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel25;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// tenbenhan and tenbenhanphu (declared further down) are different Parameter objects. Text
        /// assigned to one does not appear through the other.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tenbenhan;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.Parameters.Parameter benhvien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.Parameters.Parameter soyt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.Parameters.Parameter tuoi1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        /// <summary>
        /// Values set on a Parameter are plain data handed to the report. Their formatting on the
        /// page, such as a date or number format, belongs to the control or expression that
        /// displays them, not to the Parameter.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter hoten;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.Parameters.Parameter khoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.Parameters.Parameter soluu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        /// <summary>
        /// Margin bands fill the page's top and bottom margin areas and print on every page, so
        /// their heights follow the report's margin settings. Anything placed in them repeats on
        /// each page.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// A report header band prints once at the very start of the document, before the first
        /// detail band. Content meant to appear only on the first page belongs here rather than in
        /// a page band.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        /// <summary>
        /// A page footer band prints near the bottom of each page, above the bottom margin band.
        /// Its content therefore repeats on every page of a multi-page document.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.Parameters.Parameter tenbenhanphu;
        /// <summary>
        /// An XRPanel is a container: controls placed in it move with it and can share its borders.
        /// Moving or resizing a panel therefore shifts or clips everything inside it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel2;
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        private DevExpress.XtraReports.UI.XRPanel xrPanel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        private DevExpress.XtraReports.UI.XRLabel xrLabel76;
        private DevExpress.XtraReports.UI.XRLabel xrLabel80;
        private DevExpress.XtraReports.UI.XRPanel xrPanel7;
        /// <summary>
        /// An XRLine draws one straight line within its bounds, horizontal, vertical or slanted
        /// according to its LineDirection. It holds no data and needs no Parameter value.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        /// <summary>
        /// From here to the end of the list the fields are almost all Parameters with no control
        /// declared beside them. Whether any control prints their values depends on expressions or
        /// bindings, not on this list.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter taibien;
        private DevExpress.XtraReports.Parameters.Parameter bienchung;
        private DevExpress.XtraReports.Parameters.Parameter dophauthuat;
        private DevExpress.XtraReports.Parameters.Parameter dogayme;
        private DevExpress.XtraReports.Parameters.Parameter donhiemkhuan;
        private DevExpress.XtraReports.Parameters.Parameter cdtruocpt;
        private DevExpress.XtraReports.Parameters.Parameter icdtruocpt;
        private DevExpress.XtraReports.Parameters.Parameter ngaytv;
        private DevExpress.XtraReports.Parameters.Parameter dobenh;
        private DevExpress.XtraReports.Parameters.Parameter dotaibien;
        private DevExpress.XtraReports.Parameters.Parameter dokhac;
        /// <summary>
        /// trong24, trong48 and trong72 are three separate Parameters. Each can carry its own
        /// value, and nothing here makes them exclude one another.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter trong24;
        private DevExpress.XtraReports.Parameters.Parameter trong48;
        private DevExpress.XtraReports.Parameters.Parameter trong72;
        private DevExpress.XtraReports.Parameters.Parameter cdtuvong;
        private DevExpress.XtraReports.Parameters.Parameter khamnghiemtt;
        private DevExpress.XtraReports.Parameters.Parameter cdkhamnghiemtt;
        /// <summary>
        /// lanhtinh, nghingo and actinh are likewise independent Parameter objects. Any rule that
        /// only one of them holds a value must be kept by the code that fills them.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter lanhtinh;
        private DevExpress.XtraReports.Parameters.Parameter nghingo;
        private DevExpress.XtraReports.Parameters.Parameter actinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel88;
        private DevExpress.XtraReports.Parameters.Parameter cdsaupt;
        private DevExpress.XtraReports.Parameters.Parameter icdsaupt;
        /// <summary>
        /// icdtuvong and icdkhamnghiemtt are declared apart from cdtuvong and cdkhamnghiemtt but
        /// follow the same pairing as the other icd fields. Each object of a pair is set
        /// separately.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter icdtuvong;
        private DevExpress.XtraReports.Parameters.Parameter icdkhamnghiemtt;

        /// <summary>
        /// Holds components registered with the report so they can be released together. It starts
        /// as null, and Dispose checks for that, so disposing a report with no container does not
        /// throw.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Takes no arguments, so any Parameter value has to be assigned after construction and
        /// before the document is generated.
        /// </summary>
        public xtraPhuKhoa_01HanhChanh_New() {
            // This is the constructor's only step. Code added here that touches fields must go
            // after this call, because until then those fields may still be null.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // disposing is true when the call comes through Dispose() and false when it comes from
            // a finalizer. Managed objects such as the container may be touched only in the first
            // case, and the null check covers a report whose container was never created.
            if (disposing && (components != null)) {
                // Releases whatever components the container holds. After this, those components
                // must not be used again.
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base XtraReport always gets to release
            // its own resources. Calling it last follows the usual order of freeing derived-class
            // resources before the base class's.
            base.Dispose(disposing);
        }
    }
}
