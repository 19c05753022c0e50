/*
 * Builds a DevExpress report page whose bands, labels, check boxes, panels, lines and many report
 * parameters are created by InitializeComponent, called from the constructor, so the private
 * fields are only usable once construction finishes. The Parameter fields are report parameters
 * whose values can be set on the finished instance. AutoscaleControlText fits one control's text
 * inside its width. It reads the report unit from the report that owns the control, asks
 * MeasureTextWidthPixels for the text width in that unit, and steps the font down by 0.1 point
 * until the text fits or cannot shrink further. Three BeforePrint handlers have empty bodies, and
 * Dispose hands over to XtraReport's cleanup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Data.SqlClient;


using DevExpress.XtraReports.Parameters;
using DevExpress.Data.Filtering;
using DevExpress.XtraReports;
using DevExpress.XtraPrinting;

using DevExpress.XtraReports.UI;
using InputUtilities.BaoCao;
using DevExpress.Utils;

namespace InputUtilities.EMR.Reports
{
    public partial class xtraNOITRU_01HanhChanh_Chung : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Fields for the bands, labels, check boxes, lines, panels and parameters of the printed
        /// page. None has an initializer here, so each stays null until InitializeComponent runs.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// Parameter fields such as this one are DevExpress report parameters, each with its own
        /// Value that code holding the report can assign after construction. None of the methods in
        /// this class reads or writes any of them, so their values come only from
        /// InitializeComponent or from the caller.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter khoadt;
        private DevExpress.XtraReports.Parameters.Parameter capcuu;
        private DevExpress.XtraReports.Parameters.Parameter kkb;
        private DevExpress.XtraReports.Parameters.Parameter lanthu;
        private DevExpress.XtraReports.Parameters.Parameter khac;
        private DevExpress.XtraReports.Parameters.Parameter coquanyte;
        private DevExpress.XtraReports.Parameters.Parameter tuden;
        /// <summary>
        /// XRLabel fields are the text boxes of the page, and their layout comes from
        /// InitializeComponent. Any of them can be passed to AutoscaleControlText, which changes
        /// only its Font and leaves its Text, position and size as they were.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel185;
        /// <summary>
        /// ns1 to ns8 are eight separate Parameter fields declared in no particular order. Nothing
        /// in this class ties them together, so code that fills them has to assign each one by
        /// name.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ns2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel186;
        private DevExpress.XtraReports.Parameters.Parameter ns1;
        private DevExpress.XtraReports.Parameters.Parameter ngayra;
        private DevExpress.XtraReports.Parameters.Parameter tuyentren;
        private DevExpress.XtraReports.Parameters.Parameter ck;
        private DevExpress.XtraReports.Parameters.Parameter tuyenduoi;
        /// <summary>
        /// XRCheckBox fields draw a box shown as checked or unchecked. No method of this class sets
        /// their state, so what they show is decided by their layout in InitializeComponent or by
        /// code outside the class.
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
        private DevExpress.XtraReports.Parameters.Parameter xinve;
        private DevExpress.XtraReports.Parameters.Parameter ravien;
        private DevExpress.XtraReports.Parameters.Parameter bove;
        private DevExpress.XtraReports.Parameters.Parameter duave;
        private DevExpress.XtraReports.UI.XRLabel xrLabel168;
        private DevExpress.XtraReports.Parameters.Parameter mayt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel170;
        private DevExpress.XtraReports.Parameters.Parameter giamdoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel169;
        private DevExpress.XtraReports.Parameters.Parameter truongkhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel167;
        private DevExpress.XtraReports.Parameters.Parameter ngaythangnam;
        private DevExpress.XtraReports.Parameters.Parameter tuvong;
        private DevExpress.XtraReports.Parameters.Parameter khongdoi;
        private DevExpress.XtraReports.Parameters.Parameter dogiam;
        private DevExpress.XtraReports.Parameters.Parameter nanghon;
        private DevExpress.XtraReports.Parameters.Parameter khoi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel129;
        private DevExpress.XtraReports.UI.XRLabel xrLabel131;
        private DevExpress.XtraReports.UI.XRLabel xrLabel130;
        /// <summary>
        /// These parameters come in icd_ and cd_ pairs sharing a suffix: ravien, vaovien, kkb and
        /// noichuyenden, plus the icdp_ and cdp_ pair for ravien. Each is an independent field, so
        /// setting one member of a pair leaves the other at its own value.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter icdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cd_ravien;
        private DevExpress.XtraReports.Parameters.Parameter icd_ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel106;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel102;
        private DevExpress.XtraReports.UI.XRLabel lblCD_VV;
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
        private DevExpress.XtraReports.Parameters.Parameter icd_noichuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel92;
        private DevExpress.XtraReports.Parameters.Parameter tongngaydt;
        private DevExpress.XtraReports.Parameters.Parameter chuyenden;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa2;
        /// <summary>
        /// ngayvaokhoa, ngaydtkhoa and chuyenkhoa each appear in a plain form and in forms ending
        /// in 1 and 2. These are distinct fields with no shared logic here, so each variant has to
        /// be assigned on its own.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa2;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa2;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa1;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa1;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa1;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa;
        private DevExpress.XtraReports.Parameters.Parameter vaokhoa;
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
        /// <summary>
        /// h1 and h2, tp1 and tp2, nkieu1 and nkieu2, dtoc1 and dtoc2, and nn1 and nn2 are declared
        /// as numbered pairs of separate parameters. Like ns1 to ns8, they hold nothing in common
        /// beyond the name.
        /// </summary>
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
        /// <summary>
        /// tuoi2 here and tuoi1 further down are two independent parameters. Assigning one does not
        /// change the other.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tuoi2;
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
        private DevExpress.XtraReports.Parameters.Parameter tenbenhan;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.Parameters.Parameter benhvien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.Parameters.Parameter soyt;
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
        /// Together with Detail, these four fields are the report's bands. In DevExpress,
        /// ReportHeader prints once at the start, PageFooter prints at the foot of each page, the
        /// margin bands fill the page margins, and Detail prints once per data row, or once when no
        /// data source is set.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.Parameters.Parameter tenbenhanphu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel90;
        private DevExpress.XtraReports.UI.XRLabel xrLabel89;
        private DevExpress.XtraReports.UI.XRLabel xrLabel88;
        private DevExpress.XtraReports.UI.XRLabel xrLabel80;
        private DevExpress.XtraReports.UI.XRLabel xrLabel76;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        private DevExpress.XtraReports.UI.XRLabel xrLabel162;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox39;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox40;
        private DevExpress.XtraReports.UI.XRLabel xrLabel157;
        private DevExpress.XtraReports.UI.XRLabel xrLabel158;
        private DevExpress.XtraReports.UI.XRLabel xrLabel155;
        private DevExpress.XtraReports.UI.XRLabel xrLabel164;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel172;
        /// <summary>
        /// quoctich and qt1 to qt3 are four separate Parameter fields. No code in this class
        /// derives any one of them from the others.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter quoctich;
        private DevExpress.XtraReports.UI.XRLabel xrLabel128;
        private DevExpress.XtraReports.UI.XRLabel xrLabel95;
        private DevExpress.XtraReports.UI.XRLabel xrLabel93;
        private DevExpress.XtraReports.Parameters.Parameter qt1;
        /// <summary>
        /// nu and nam are two independent parameters, each with its own Value. This class does
        /// nothing to keep them consistent with each other.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter nu;
        private DevExpress.XtraReports.Parameters.Parameter nam;
        private DevExpress.XtraReports.Parameters.Parameter qt3;
        private DevExpress.XtraReports.Parameters.Parameter qt2;
        /// <summary>
        /// mabn and maba sit next to each other but are unrelated in code. Each is a plain report
        /// parameter with its own Value.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter mabn;
        private DevExpress.XtraReports.Parameters.Parameter maba;
        private DevExpress.XtraReports.Parameters.Parameter buong;
        private DevExpress.XtraReports.Parameters.Parameter giuong;
        /// <summary>
        /// mayhct and tenyhct each have a counterpart ending in _kb. All four are separate fields,
        /// so filling the plain pair does not fill the _kb pair.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter mayhct;
        private DevExpress.XtraReports.Parameters.Parameter tenyhct;
        private DevExpress.XtraReports.Parameters.Parameter tenyhct_kb;
        private DevExpress.XtraReports.Parameters.Parameter mayhct_kb;
        private DevExpress.XtraReports.Parameters.Parameter thuthuat;
        private DevExpress.XtraReports.Parameters.Parameter phauthuat;
        private DevExpress.XtraReports.Parameters.Parameter bienchung;
        private DevExpress.XtraReports.Parameters.Parameter taibien;
        /// <summary>
        /// An XRPanel is a container control. The controls placed inside it are positioned relative
        /// to the panel and move with it when the panel is moved in the layout.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel195;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel132;
        private DevExpress.XtraReports.UI.XRLabel xrLabel133;
        private DevExpress.XtraReports.UI.XRLabel xrLabel134;
        private DevExpress.XtraReports.UI.XRLabel xrLabel135;
        private DevExpress.XtraReports.UI.XRLabel xrLabel184;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox42;
        private DevExpress.XtraReports.UI.XRLabel xrLabel190;
        private DevExpress.XtraReports.UI.XRLabel xrLabel194;
        private DevExpress.XtraReports.UI.XRLabel xrLabel107;
        /// <summary>
        /// A handler named after this label, xrLabel103_BeforePrint, appears below with an empty
        /// body.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel103;
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        /// <summary>
        /// A handler named after this label, xrLabel97_BeforePrint, appears below with an empty
        /// body.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel97;
        private DevExpress.XtraReports.UI.XRLabel xrLabel67;
        /// <summary>
        /// A handler named after this label, xrLabel108_BeforePrint, appears below with an empty
        /// body.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel108;
        private DevExpress.XtraReports.UI.XRLabel xrLabel109;
        private DevExpress.XtraReports.UI.XRLabel xrLabel105;
        private DevExpress.XtraReports.UI.XRLabel xrLabel111;
        private DevExpress.XtraReports.UI.XRLabel xrLabel114;
        private DevExpress.XtraReports.UI.XRLabel xrLabel115;
        private DevExpress.XtraReports.UI.XRLabel xrLabel112;
        private DevExpress.XtraReports.UI.XRLabel xrLabel113;
        private DevExpress.XtraReports.UI.XRLabel xrLabel110;
        private DevExpress.XtraReports.UI.XRLabel xrLabel116;
        /// <summary>
        /// An XRLine draws a straight line inside its own bounds. Its position and direction come
        /// from InitializeComponent.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        /// <summary>
        /// Second container panel. Like xrPanel1, its children are positioned relative to it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel2;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel87;
        private DevExpress.XtraReports.UI.XRLabel xrLabel189;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel187;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox38;
        private DevExpress.XtraReports.UI.XRLabel xrLabel188;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel79;
        private DevExpress.XtraReports.UI.XRLabel xrLabel82;
        private DevExpress.XtraReports.UI.XRLabel xrLabel183;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel182;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel181;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel84;
        private DevExpress.XtraReports.UI.XRLabel xrLabel83;
        private DevExpress.XtraReports.UI.XRLabel xrLabel85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel86;
        private DevExpress.XtraReports.UI.XRLabel xrLabel173;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel174;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel175;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel176;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel91;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel61;
        private DevExpress.XtraReports.UI.XRLabel xrLabel193;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel191;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel192;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel63;
        private DevExpress.XtraReports.UI.XRLabel xrLabel65;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        private DevExpress.XtraReports.UI.XRLabel xrLabel62;
        private DevExpress.XtraReports.UI.XRLabel xrLabel64;
        private DevExpress.XtraReports.UI.XRLabel xrLabel68;
        private DevExpress.XtraReports.UI.XRLabel xrLabel66;
        private DevExpress.XtraReports.UI.XRLabel xrLabel72;
        private DevExpress.XtraReports.UI.XRLabel xrLabel73;
        private DevExpress.XtraReports.UI.XRLabel xrLabel70;
        private DevExpress.XtraReports.UI.XRLabel xrLabel69;
        private DevExpress.XtraReports.UI.XRLabel xrLabel74;
        private DevExpress.XtraReports.UI.XRLabel xrLabel75;
        private DevExpress.XtraReports.UI.XRLabel xrLabel77;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        /// <summary>
        /// Third container panel, declared alongside the xrLine3 and xrLine4 fields.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel3;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel196;
        private DevExpress.XtraReports.UI.XRLabel xrLabel137;
        private DevExpress.XtraReports.UI.XRLabel xrLabel139;
        private DevExpress.XtraReports.UI.XRLabel xrLabel141;
        private DevExpress.XtraReports.UI.XRLabel xrLabel142;
        private DevExpress.XtraReports.UI.XRLabel xrLabel143;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel144;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel145;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox28;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox24;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox23;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel138;
        private DevExpress.XtraReports.UI.XRLabel xrLabel140;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox22;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox25;
        private DevExpress.XtraReports.UI.XRLabel xrLabel146;
        private DevExpress.XtraReports.UI.XRLabel xrLabel147;
        private DevExpress.XtraReports.UI.XRLabel xrLabel150;
        private DevExpress.XtraReports.UI.XRLabel xrLabel153;
        private DevExpress.XtraReports.UI.XRLabel xrLabel159;
        private DevExpress.XtraReports.UI.XRLabel xrLabel160;
        private DevExpress.XtraReports.UI.XRLabel xrLabel166;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox35;
        private DevExpress.XtraReports.UI.XRLabel xrLabel161;
        private DevExpress.XtraReports.UI.XRLabel xrLabel163;
        private DevExpress.XtraReports.UI.XRLabel xrLabel154;
        private DevExpress.XtraReports.UI.XRLabel xrLabel156;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox32;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel148;
        private DevExpress.XtraReports.UI.XRLabel xrLabel151;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox30;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox33;
        private DevExpress.XtraReports.UI.XRLabel xrLabel149;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel136;
        /// <summary>
        /// Last control field. The components container that follows is separate from the layout
        /// controls and exists only for disposal.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel117;
        /// <summary>
        /// Container for designer-created components that need disposing. It stays null when the
        /// designer adds none, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Because InitializeComponent runs inside the constructor, a caller can set parameter
        /// values or call AutoscaleControlText on a label only after the instance has been
        /// returned.
        /// </summary>
        public xtraNOITRU_01HanhChanh_Chung()
        {
            // Creates and lays out every control and parameter declared above. Until this call has
            // run, any code touching those fields sees null.
            InitializeComponent();
        }

        /// <summary>
        /// The signature matches PrintEventHandler from System.Drawing.Printing. The body is empty,
        /// so e.Cancel keeps its default of false, and the handler neither suppresses the label nor
        /// changes any of its properties before printing.
        /// </summary>
        private void xrLabel103_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Shrinks a control's font in 0.1-point steps until its text fits within the control's
        /// width. Only the font changes; the control's size, position and text stay as they are, so
        /// a label that shrinks keeps its height and the text sits smaller inside the same box. The
        /// control must belong to a report whose Report chain ends in an XtraReport, because the
        /// unit for measuring is read from there.
        /// </summary>
        public static void AutoscaleControlText(XRControl control)
        {
            // The label width is in the report's own unit. MeasureTextWidthPixels converts its
            // result into that same unit, so the two numbers can be compared directly.
            float et = control.SizeF.Width;
            // Each pass takes 0.1 point off the size and measures again, so a 10-point font that
            // is 1.5 points too large needs about 15 passes. Equal width counts as fitting, since
            // the loop only continues while the measured width is strictly greater. Text that
            // never fits stops shrinking before the size would reach zero or below, keeping the
            // smallest size reached.
            while (MeasureTextWidthPixels(((XtraReport)control.Report.Report).ReportUnit, control.Text, control.Font) > et
                && control.Font.Size - 0.1f > 0)
                control.Font = new System.Drawing.Font(control.Font.FontFamily, control.Font.Size - 0.1f, control.Font.Style);
        }

        /// <summary>
        /// Returns the width of text drawn in font, in the report unit passed in rather than in
        /// pixels. For HundredthsOfAnInch the result is in hundredths of an inch; for any other
        /// unit it is in tenths of a millimetre. Example: a string 1.5 inches wide gives 150 for
        /// HundredthsOfAnInch, and a string 38 mm wide gives 380 for any other unit.
        /// </summary>
        public static float MeasureTextWidthPixels(ReportUnit unit, string text, System.Drawing.Font font)
        {
            // The Graphics comes from the desktop window handle, so the measurement follows screen
            // rendering rather than a printer's. It serves this single measurement and is disposed
            // straight after.
            System.Drawing.Graphics lcGraphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            // Both branches below assign this before it is used, so the multiplication never sees
            // an unset value. It ends up as 100 or 10, the number of report units in one inch or
            // one millimetre.
            int dpi;
            // Setting PageUnit makes MeasureString report inches or millimetres. dpi then holds
            // the factor that turns that unit into report units.
            if (unit == ReportUnit.HundredthsOfAnInch)
            {
                // From here on, MeasureString returns sizes in inches. For example, a width of
                // 1.25 becomes 125 after scaling.
                lcGraphics.PageUnit = GraphicsUnit.Inch;
                // 100 hundredths make one inch.
                dpi = 100;
            }
            else
            {
                // From here on, MeasureString returns sizes in millimetres. For example, a width
                // of 12.4 becomes 124 after scaling.
                lcGraphics.PageUnit = GraphicsUnit.Millimeter;
                // 10 tenths make one millimetre. Every report unit other than hundredths of an
                // inch lands in this branch.
                dpi = 10;
            }
            // With no layout width given, MeasureString lays the text out on one line, apart from
            // any line breaks the text already contains. The width returned is therefore that of
            // the unwrapped text.
            SizeF it = lcGraphics.MeasureString(text, font);
            // Only the returned SizeF is needed from here on, so the Graphics is released before
            // scaling.
            lcGraphics.Dispose();

            // Converts to report units. For example, 2.3 mm × 10 gives 23 tenths of a millimetre,
            // and 0.8 inch × 100 gives 80 hundredths of an inch.
            float width = it.Width * dpi;

            // The value is returned as a float without rounding. AutoscaleControlText can
            // therefore see differences smaller than one report unit, such as 123.4 against a
            // width of 123, and still take another step down.
            return width;
        }

        /// <summary>
        /// Same empty pattern as xrLabel103_BeforePrint: e.Cancel stays false, and the label prints
        /// exactly as laid out.
        /// </summary>
        private void xrLabel108_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Same empty pattern as the other handlers: nothing is read from sender or e, and nothing
        /// on the label is changed.
        /// </summary>
        private void xrLabel97_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose call, and only when it exists.
        /// base.Dispose runs in every case, so XtraReport always releases its own resources,
        /// whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path disposing is false, so the container is not touched there,
            // following the standard Dispose(bool) pattern for managed members.
            if (disposing && components != null)
            {
                // Disposes every component the designer placed in the container.
                components.Dispose();
            }
            // This call comes after the container has been disposed, so the report's own cleanup
            // runs last, on both the explicit path and the finalizer path.
            base.Dispose(disposing);
        }

    }
}
