/*
 * Defines a DevExpress XtraReports report class that holds, as private fields, its bands, its
 * XRLabel, XRCheckBox and XRShape controls, and a set of report Parameter objects, plus an
 * IContainer for components. Construction is a single call to InitializeComponent. Disposal
 * follows the standard disposing pattern: the components container is released first, then the
 * XtraReport base class releases the report itself. No field has an initializer except components,
 * which starts as null. Because every field is private, outside code reaches the report only
 * through its public and protected members, such as those inherited from XtraReport.
 */
namespace InputUtilities.EMR.Reports
{
    public partial class xtraPhuKhoa_01HanhChanh : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// DetailBand is the band XtraReports repeats once per row of the report's data source, and
        /// prints once when no data source is set. Controls placed in it are repeated with the
        /// data, unlike controls in the header, footer and margin bands declared below.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// Each Parameter field is a DevExpress report parameter: a named value that expressions
        /// and bound controls read as [Parameters.Name]. Expressions find a parameter by its Name
        /// property, not by this C# field name. Renaming a field alone does not change which
        /// parameter an expression reaches, while changing a parameter's Name leaves expressions
        /// that use the old name pointing at nothing.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tenbenhanphu;
        /// <summary>
        /// XRLabel prints text, either fixed or taken from an expression or binding. The numeric
        /// suffixes in these field names are not in declaration order and say nothing about where a
        /// label sits on the page; that comes from the label's own location and the band that
        /// contains it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.Parameters.Parameter tenbenhan;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.Parameters.Parameter benhvien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.Parameters.Parameter soyt;
        private DevExpress.XtraReports.Parameters.Parameter ngayra;
        private DevExpress.XtraReports.Parameters.Parameter ngayvao;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.Parameters.Parameter tuoi1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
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
        /// TopMarginBand fills the top page margin and prints on every page, so anything placed
        /// here repeats on each printed page and is limited by the margin's height.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        /// <summary>
        /// BottomMarginBand is the bottom-margin counterpart of TopMargin and likewise prints on
        /// every page within the bottom margin.
        /// </summary>
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// ReportHeaderBand prints once, at the start of the report before the first Detail row.
        /// Content that must appear only once belongs here rather than in Detail or PageFooter.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        /// <summary>
        /// PageFooterBand prints at the bottom of every page, above the bottom margin, so its
        /// content repeats on each page of a multi-page report.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel25;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel34;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private DevExpress.XtraReports.UI.XRLabel xrLabel36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel35;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        /// <summary>
        /// tuoi2 is a separate Parameter object from tuoi1. Nothing in this class links their
        /// values, so each has to be set on its own.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tuoi2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.UI.XRLabel xrLabel38;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.Parameters.Parameter dantoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.Parameters.Parameter nghenghiep;
        private DevExpress.XtraReports.UI.XRLabel xrLabel54;
        private DevExpress.XtraReports.Parameters.Parameter huyen;
        private DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private DevExpress.XtraReports.Parameters.Parameter xaphuong;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
        private DevExpress.XtraReports.Parameters.Parameter ngoaikieu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private DevExpress.XtraReports.UI.XRLabel xrLabel55;
        private DevExpress.XtraReports.Parameters.Parameter thanhpho;
        private DevExpress.XtraReports.UI.XRLabel xrLabel56;
        private DevExpress.XtraReports.Parameters.Parameter noilamviec;
        private DevExpress.XtraReports.UI.XRLabel xrLabel57;
        private DevExpress.XtraReports.Parameters.Parameter giatriden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel58;
        private DevExpress.XtraReports.Parameters.Parameter thebhyt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel60;
        private DevExpress.XtraReports.Parameters.Parameter dienthoai;
        private DevExpress.XtraReports.UI.XRLabel xrLabel59;
        private DevExpress.XtraReports.Parameters.Parameter baotincho;
        private DevExpress.XtraReports.UI.XRLabel xrLabel61;
        private DevExpress.XtraReports.UI.XRLabel xrLabel86;
        private DevExpress.XtraReports.UI.XRLabel xrLabel85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel84;
        private DevExpress.XtraReports.UI.XRLabel xrLabel83;
        private DevExpress.XtraReports.UI.XRLabel xrLabel82;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        private DevExpress.XtraReports.UI.XRLabel xrLabel79;
        private DevExpress.XtraReports.UI.XRLabel xrLabel81;
        private DevExpress.XtraReports.UI.XRLabel xrLabel74;
        private DevExpress.XtraReports.UI.XRLabel xrLabel75;
        private DevExpress.XtraReports.UI.XRLabel xrLabel77;
        private DevExpress.XtraReports.UI.XRLabel xrLabel69;
        private DevExpress.XtraReports.UI.XRLabel xrLabel70;
        private DevExpress.XtraReports.UI.XRLabel xrLabel72;
        private DevExpress.XtraReports.UI.XRLabel xrLabel73;
        private DevExpress.XtraReports.UI.XRLabel xrLabel68;
        private DevExpress.XtraReports.UI.XRLabel xrLabel64;
        private DevExpress.XtraReports.UI.XRLabel xrLabel65;
        private DevExpress.XtraReports.UI.XRLabel xrLabel63;
        private DevExpress.XtraReports.UI.XRLabel xrLabel62;
        private DevExpress.XtraReports.UI.XRLabel xrLabel91;
        private DevExpress.XtraReports.UI.XRLabel xrLabel87;
        private DevExpress.XtraReports.UI.XRLabel xrLabel92;
        private DevExpress.XtraReports.UI.XRLabel xrLabel93;
        private DevExpress.XtraReports.UI.XRLabel xrLabel96;
        private DevExpress.XtraReports.UI.XRLabel xrLabel95;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel102;
        private DevExpress.XtraReports.UI.XRLabel xrLabel103;
        private DevExpress.XtraReports.UI.XRLabel xrLabel104;
        private DevExpress.XtraReports.UI.XRLabel xrLabel99;
        private DevExpress.XtraReports.UI.XRLabel xrLabel100;
        private DevExpress.XtraReports.UI.XRLabel xrLabel101;
        private DevExpress.XtraReports.UI.XRLabel xrLabel127;
        private DevExpress.XtraReports.UI.XRLabel xrLabel126;
        private DevExpress.XtraReports.UI.XRLabel xrLabel117;
        private DevExpress.XtraReports.UI.XRLabel xrLabel118;
        private DevExpress.XtraReports.UI.XRLabel xrLabel125;
        private DevExpress.XtraReports.UI.XRLabel xrLabel122;
        private DevExpress.XtraReports.UI.XRLabel xrLabel123;
        private DevExpress.XtraReports.UI.XRLabel xrLabel124;
        private DevExpress.XtraReports.UI.XRLabel xrLabel119;
        private DevExpress.XtraReports.UI.XRLabel xrLabel120;
        private DevExpress.XtraReports.UI.XRLabel xrLabel121;
        private DevExpress.XtraReports.UI.XRLabel xrLabel116;
        private DevExpress.XtraReports.UI.XRLabel xrLabel115;
        private DevExpress.XtraReports.UI.XRLabel xrLabel114;
        private DevExpress.XtraReports.UI.XRLabel xrLabel113;
        private DevExpress.XtraReports.UI.XRLabel xrLabel111;
        private DevExpress.XtraReports.UI.XRLabel xrLabel112;
        private DevExpress.XtraReports.UI.XRLabel xrLabel110;
        private DevExpress.XtraReports.UI.XRLabel xrLabel109;
        /// <summary>
        /// XRCheckBox draws a box in a checked, unchecked or indeterminate state, with optional
        /// caption text. Its state can be fixed or bound to an expression, such as one reading a
        /// parameter.
        /// </summary>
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel135;
        private DevExpress.XtraReports.UI.XRLabel xrLabel134;
        private DevExpress.XtraReports.UI.XRLabel xrLabel133;
        private DevExpress.XtraReports.UI.XRLabel xrLabel132;
        private DevExpress.XtraReports.UI.XRLabel xrLabel131;
        private DevExpress.XtraReports.UI.XRLabel xrLabel130;
        private DevExpress.XtraReports.UI.XRLabel xrLabel128;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox28;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox27;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel145;
        private DevExpress.XtraReports.UI.XRLabel xrLabel144;
        private DevExpress.XtraReports.UI.XRLabel xrLabel143;
        private DevExpress.XtraReports.UI.XRLabel xrLabel142;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox25;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox24;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox23;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox22;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel141;
        private DevExpress.XtraReports.UI.XRLabel xrLabel140;
        private DevExpress.XtraReports.UI.XRLabel xrLabel139;
        private DevExpress.XtraReports.UI.XRLabel xrLabel138;
        private DevExpress.XtraReports.UI.XRLabel xrLabel137;
        private DevExpress.XtraReports.UI.XRLabel xrLabel136;
        private DevExpress.XtraReports.UI.XRLabel xrLabel129;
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel170;
        private DevExpress.XtraReports.UI.XRLabel xrLabel169;
        private DevExpress.XtraReports.UI.XRLabel xrLabel167;
        private DevExpress.XtraReports.UI.XRLabel xrLabel168;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox14;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel173;
        private DevExpress.XtraReports.UI.XRLabel xrLabel174;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox12;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel176;
        private DevExpress.XtraReports.UI.XRLabel xrLabel175;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox4;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox3;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox2;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel177;
        private DevExpress.XtraReports.UI.XRLabel xrLabel178;
        private DevExpress.XtraReports.UI.XRLabel xrLabel179;
        private DevExpress.XtraReports.UI.XRLabel xrLabel180;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox10;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox9;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel181;
        private DevExpress.XtraReports.UI.XRLabel xrLabel182;
        private DevExpress.XtraReports.UI.XRLabel xrLabel183;
        /// <summary>
        /// ns1 through ns8 are eight separate Parameter objects declared in sequence. Each holds
        /// its own value, and none is derived from another in this class.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ns1;
        private DevExpress.XtraReports.Parameters.Parameter ns2;
        private DevExpress.XtraReports.Parameters.Parameter ns3;
        private DevExpress.XtraReports.Parameters.Parameter ns4;
        private DevExpress.XtraReports.Parameters.Parameter ns5;
        private DevExpress.XtraReports.Parameters.Parameter ns6;
        private DevExpress.XtraReports.Parameters.Parameter ns7;
        private DevExpress.XtraReports.Parameters.Parameter ns8;
        private DevExpress.XtraReports.Parameters.Parameter nn1;
        private DevExpress.XtraReports.Parameters.Parameter nn2;
        private DevExpress.XtraReports.Parameters.Parameter dtoc1;
        private DevExpress.XtraReports.Parameters.Parameter dtoc2;
        /// <summary>
        /// NationalityPrimary and NationalitySecondary, like CityPrimary and CitySecondary below,
        /// are independent Parameter objects. The Primary and Secondary pairing exists only in
        /// their names; no code here copies or compares them.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter NationalityPrimary;
        private DevExpress.XtraReports.Parameters.Parameter NationalitySecondary;
        private DevExpress.XtraReports.Parameters.Parameter h1;
        private DevExpress.XtraReports.Parameters.Parameter h2;
        private DevExpress.XtraReports.Parameters.Parameter CityPrimary;
        private DevExpress.XtraReports.Parameters.Parameter CitySecondary;
        private DevExpress.XtraReports.Parameters.Parameter dtbhyt;
        private DevExpress.XtraReports.Parameters.Parameter dtthuphi;
        private DevExpress.XtraReports.Parameters.Parameter dtmien;
        private DevExpress.XtraReports.Parameters.Parameter dtkhac;
        private DevExpress.XtraReports.UI.XRLabel xrLabel184;
        private DevExpress.XtraReports.UI.XRLabel xrLabel185;
        private DevExpress.XtraReports.UI.XRLabel xrLabel186;
        private DevExpress.XtraReports.Parameters.Parameter mayt;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox36;
        private DevExpress.XtraReports.Parameters.Parameter khac;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox37;
        private DevExpress.XtraReports.Parameters.Parameter coquanyte;
        private DevExpress.XtraReports.UI.XRLabel xrLabel187;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox38;
        private DevExpress.XtraReports.Parameters.Parameter tuden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel188;
        private DevExpress.XtraReports.UI.XRLabel xrLabel189;
        private DevExpress.XtraReports.Parameters.Parameter capcuu;
        private DevExpress.XtraReports.Parameters.Parameter kkb;
        private DevExpress.XtraReports.Parameters.Parameter khoadt;
        private DevExpress.XtraReports.Parameters.Parameter lanthu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel190;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox5;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel191;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel192;
        private DevExpress.XtraReports.UI.XRLabel xrLabel193;
        private DevExpress.XtraReports.UI.XRLabel xrLabel66;
        private DevExpress.XtraReports.UI.XRLabel xrLabel67;
        private DevExpress.XtraReports.Parameters.Parameter vaokhoa;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa1;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa1;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa1;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa2;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa2;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa2;
        private DevExpress.XtraReports.Parameters.Parameter chuyenden;
        private DevExpress.XtraReports.Parameters.Parameter tongngaydt;
        private DevExpress.XtraReports.Parameters.Parameter tuyentren;
        private DevExpress.XtraReports.Parameters.Parameter ck;
        private DevExpress.XtraReports.Parameters.Parameter tuyenduoi;
        private DevExpress.XtraReports.Parameters.Parameter xinve;
        private DevExpress.XtraReports.Parameters.Parameter ravien;
        private DevExpress.XtraReports.Parameters.Parameter bove;
        private DevExpress.XtraReports.Parameters.Parameter duave;
        /// <summary>
        /// Each cd_ parameter sits next to an icd_ parameter with the same suffix, but they are
        /// distinct objects. Setting one leaves its partner unchanged.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter cd_noichuyenden;
        private DevExpress.XtraReports.Parameters.Parameter icd_noichuyenden;
        private DevExpress.XtraReports.Parameters.Parameter cd_kkb;
        private DevExpress.XtraReports.Parameters.Parameter icd_kkb;
        private DevExpress.XtraReports.Parameters.Parameter cd_vaovien;
        private DevExpress.XtraReports.Parameters.Parameter icd_vaovien;
        private DevExpress.XtraReports.Parameters.Parameter cd_ravien;
        private DevExpress.XtraReports.Parameters.Parameter icd_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter icdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter khoi;
        private DevExpress.XtraReports.Parameters.Parameter dogiam;
        private DevExpress.XtraReports.Parameters.Parameter khongdoi;
        private DevExpress.XtraReports.Parameters.Parameter nanghon;
        private DevExpress.XtraReports.Parameters.Parameter tuvong;
        /// <summary>
        /// XRShape draws a geometric figure such as a rectangle or ellipse and holds no text. These
        /// shape fields shape the look of the page rather than carrying values.
        /// </summary>
        private DevExpress.XtraReports.UI.XRShape xrShape8;
        private DevExpress.XtraReports.UI.XRShape xrShape7;
        private DevExpress.XtraReports.UI.XRShape xrShape6;
        private DevExpress.XtraReports.UI.XRShape xrShape5;
        private DevExpress.XtraReports.UI.XRShape xrShape4;
        private DevExpress.XtraReports.UI.XRShape xrShape3;
        private DevExpress.XtraReports.UI.XRShape xrShape2;
        private DevExpress.XtraReports.UI.XRShape xrShape1;
        private DevExpress.XtraReports.Parameters.Parameter giamdoc;
        private DevExpress.XtraReports.Parameters.Parameter truongkhoa;
        private DevExpress.XtraReports.Parameters.Parameter ngaythangnam;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        /// <summary>
        /// components is the IContainer that Dispose releases. It starts as null, and Dispose
        /// checks for null before using it, so an instance whose container is never assigned still
        /// disposes without error.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every field except components lacks an initializer, so a new instance depends on this
        /// constructor for all of its setup.
        /// </summary>
        public xtraPhuKhoa_01HanhChanh()
        {
            // InitializeComponent is the only statement here, so any construction-time setup of
            // the bands, controls and parameters happens inside it. Reference fields that it does
            // not assign stay null, so any code reading them would hit a null reference.
            InitializeComponent();
        }

        /// <summary>
        /// Overrides the XtraReport dispose path using the standard pattern. disposing is true when
        /// reached through Dispose() and false when run from a finalizer, where other managed
        /// objects may already have been finalized and must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed. disposing false means finalization, where the container
            // must be left alone, and components null means there is nothing to release. For
            // example, disposing true with components null skips straight to the base call.
            if (disposing && components != null)
            {
                // Disposes the container before the base class tears down the report. For the
                // standard Container implementation, this also disposes each component that was
                // added to it.
                components.Dispose();
            }
            // Runs on every path, including disposing false and components null, so the XtraReport
            // base always gets to release its own resources. Calling it last keeps the container's
            // release ahead of the report's.
            base.Dispose(disposing);
        }
    }
}
