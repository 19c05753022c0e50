/*
 * Declares a DevExpress XtraReports report class. Its state is a set of private fields: layout
 * bands, text labels, check boxes, lines, panels, report Parameter objects and a component
 * container. None of the control or parameter fields has an initializer here, so each holds null
 * until something assigns it. The constructor's only step is a call to InitializeComponent. Many
 * Parameter fields are declared right after a label or check box, but nothing in this code links a
 * parameter to a control, so any such pairing has to be confirmed where the controls are
 * configured. Dispose releases the component container on the managed path and then hands off to
 * the XtraReport base class.
 */
namespace InputUtilities.EMR.Reports
{
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;

    public partial class xtra_02_HanhChanh_Nhi : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// The detail band of the report. In XtraReports a DetailBand is the band printed for each
        /// record of the report's data, so controls placed in it repeat per record rather than once
        /// per document or per page.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// An XRLabel prints text on the page. The numbers in these label names carry no meaning in
        /// the code. A label's role can only be read from its text, position and bindings, not from
        /// its number or from the field declared next to it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel164;
        /// <summary>
        /// Fields of this type are DevExpress Parameter objects. Each holds a Value that calling
        /// code can set before the document is created, and report expressions read it by the
        /// Parameter's Name property. That Name is separate from the C# field name, so renaming
        /// this field does not rename the parameter the report looks up, and the reverse holds too.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter qt1;
        /// <summary>
        /// An XRCheckBox renders a box in a checked, unchecked or indeterminate state on the
        /// printed page. Its state comes from however the control is configured. Being declared
        /// next to a Parameter field is not a binding, because declaration order inside a class has
        /// no effect on how the report runs.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox39;
        private DevExpress.XtraReports.Parameters.Parameter nu;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox40;
        private DevExpress.XtraReports.Parameters.Parameter nam;
        private DevExpress.XtraReports.UI.XRLabel xrLabel157;
        private DevExpress.XtraReports.UI.XRLabel xrLabel158;
        private DevExpress.XtraReports.UI.XRLabel xrLabel155;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        private DevExpress.XtraReports.UI.XRLabel xrLabel90;
        private DevExpress.XtraReports.UI.XRLabel xrLabel89;
        private DevExpress.XtraReports.Parameters.Parameter mabn;
        private DevExpress.XtraReports.UI.XRLabel xrLabel88;
        private DevExpress.XtraReports.Parameters.Parameter maba;
        private DevExpress.XtraReports.UI.XRLabel xrLabel80;
        private DevExpress.XtraReports.UI.XRLabel xrLabel76;
        private DevExpress.XtraReports.UI.XRLabel xrLabel185;
        private DevExpress.XtraReports.Parameters.Parameter ns2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel186;
        private DevExpress.XtraReports.Parameters.Parameter ns1;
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel168;
        private DevExpress.XtraReports.Parameters.Parameter mayt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel170;
        private DevExpress.XtraReports.Parameters.Parameter giamdoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel169;
        private DevExpress.XtraReports.Parameters.Parameter truongkhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel167;
        private DevExpress.XtraReports.Parameters.Parameter ngaythangnam;
        private DevExpress.XtraReports.UI.XRLabel xrLabel129;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel92;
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
        private DevExpress.XtraReports.Parameters.Parameter quoctich;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.Parameters.Parameter dantoc;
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
        private DevExpress.XtraReports.Parameters.Parameter qt3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.Parameters.Parameter qt2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.Parameters.Parameter dtoc2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.Parameters.Parameter dtoc1;
        private DevExpress.XtraReports.Parameters.Parameter nn2;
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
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
        /// An XRPanel is a container control. Controls placed inside it are positioned relative to
        /// the panel, so moving or resizing the panel moves its children with it, and the group
        /// prints as one block.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel117;
        private DevExpress.XtraReports.UI.XRLabel xrLabel116;
        private DevExpress.XtraReports.UI.XRLabel xrLabel100;
        private DevExpress.XtraReports.Parameters.Parameter cd_kkb;
        private DevExpress.XtraReports.UI.XRLabel lblCD_VV;
        private DevExpress.XtraReports.UI.XRLabel xrLabel111;
        private DevExpress.XtraReports.Parameters.Parameter cd_noichuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel114;
        private DevExpress.XtraReports.UI.XRLabel xrLabel115;
        private DevExpress.XtraReports.UI.XRLabel xrLabel112;
        private DevExpress.XtraReports.UI.XRLabel xrLabel113;
        private DevExpress.XtraReports.UI.XRLabel xrLabel110;
        private DevExpress.XtraReports.UI.XRLabel xrLabel107;
        private DevExpress.XtraReports.UI.XRLabel xrLabel108;
        private DevExpress.XtraReports.UI.XRLabel xrLabel109;
        private DevExpress.XtraReports.UI.XRLabel xrLabel105;
        private DevExpress.XtraReports.UI.XRLabel xrLabel103;
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        private DevExpress.XtraReports.UI.XRLabel xrLabel97;
        private DevExpress.XtraReports.UI.XRLabel xrLabel67;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox41;
        private DevExpress.XtraReports.Parameters.Parameter phauthuat;
        private DevExpress.XtraReports.UI.XRLabel xrLabel172;
        private DevExpress.XtraReports.UI.XRLabel xrLabel131;
        private DevExpress.XtraReports.UI.XRLabel xrLabel130;
        private DevExpress.XtraReports.UI.XRLabel xrLabel128;
        private DevExpress.XtraReports.UI.XRLabel xrLabel106;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox15;
        private DevExpress.XtraReports.Parameters.Parameter thuthuat;
        private DevExpress.XtraReports.UI.XRLabel xrLabel102;
        private DevExpress.XtraReports.UI.XRLabel xrLabel104;
        private DevExpress.XtraReports.Parameters.Parameter icd_vaovien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel99;
        private DevExpress.XtraReports.Parameters.Parameter icd_kkb;
        private DevExpress.XtraReports.UI.XRLabel xrLabel101;
        private DevExpress.XtraReports.UI.XRLabel xrLabel96;
        private DevExpress.XtraReports.UI.XRLabel xrLabel95;
        private DevExpress.XtraReports.Parameters.Parameter icd_noichuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel93;
        private DevExpress.XtraReports.UI.XRLabel xrLabel195;
        private DevExpress.XtraReports.Parameters.Parameter icd_ravien;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox20;
        private DevExpress.XtraReports.Parameters.Parameter bienchung;
        private DevExpress.XtraReports.UI.XRLabel xrLabel132;
        private DevExpress.XtraReports.UI.XRLabel xrLabel133;
        private DevExpress.XtraReports.Parameters.Parameter icdp_ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel134;
        private DevExpress.XtraReports.UI.XRLabel xrLabel135;
        private DevExpress.XtraReports.UI.XRLabel xrLabel184;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox42;
        private DevExpress.XtraReports.Parameters.Parameter taibien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel190;
        private DevExpress.XtraReports.UI.XRLabel xrLabel194;
        /// <summary>
        /// An XRLine draws a straight line on the page and holds no data. Changing it affects only
        /// layout, not any value the report prints.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        /// <summary>
        /// A second panel, with its own set of child controls positioned relative to it. The same
        /// rule applies as for the first panel: moving it carries its children along.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel2;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel87;
        private DevExpress.XtraReports.UI.XRLabel xrLabel189;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox37;
        private DevExpress.XtraReports.Parameters.Parameter coquanyte;
        private DevExpress.XtraReports.UI.XRLabel xrLabel187;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox38;
        private DevExpress.XtraReports.Parameters.Parameter tuden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel188;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox36;
        private DevExpress.XtraReports.Parameters.Parameter khac;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel79;
        private DevExpress.XtraReports.Parameters.Parameter lanthu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel82;
        private DevExpress.XtraReports.UI.XRLabel xrLabel183;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox10;
        private DevExpress.XtraReports.Parameters.Parameter tuyentren;
        private DevExpress.XtraReports.UI.XRLabel xrLabel182;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox8;
        private DevExpress.XtraReports.Parameters.Parameter tuyenduoi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel181;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox9;
        private DevExpress.XtraReports.Parameters.Parameter ck;
        private DevExpress.XtraReports.UI.XRLabel xrLabel84;
        private DevExpress.XtraReports.Parameters.Parameter chuyenden;
        private DevExpress.XtraReports.UI.XRLabel xrLabel83;
        private DevExpress.XtraReports.UI.XRLabel xrLabel85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel86;
        private DevExpress.XtraReports.Parameters.Parameter ngayra;
        private DevExpress.XtraReports.UI.XRLabel xrLabel173;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox13;
        private DevExpress.XtraReports.Parameters.Parameter ravien;
        private DevExpress.XtraReports.UI.XRLabel xrLabel174;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox14;
        private DevExpress.XtraReports.Parameters.Parameter xinve;
        private DevExpress.XtraReports.UI.XRLabel xrLabel175;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox12;
        private DevExpress.XtraReports.Parameters.Parameter bove;
        private DevExpress.XtraReports.UI.XRLabel xrLabel176;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox11;
        private DevExpress.XtraReports.Parameters.Parameter duave;
        private DevExpress.XtraReports.UI.XRLabel xrLabel91;
        private DevExpress.XtraReports.Parameters.Parameter tongngaydt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel61;
        private DevExpress.XtraReports.Parameters.Parameter ngayvao;
        private DevExpress.XtraReports.UI.XRLabel xrLabel193;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox6;
        private DevExpress.XtraReports.Parameters.Parameter capcuu;
        private DevExpress.XtraReports.UI.XRLabel xrLabel191;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox7;
        private DevExpress.XtraReports.Parameters.Parameter kkb;
        private DevExpress.XtraReports.UI.XRLabel xrLabel192;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox5;
        private DevExpress.XtraReports.Parameters.Parameter khoadt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel63;
        private DevExpress.XtraReports.UI.XRLabel xrLabel65;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        private DevExpress.XtraReports.UI.XRLabel xrLabel62;
        private DevExpress.XtraReports.UI.XRLabel xrLabel64;
        private DevExpress.XtraReports.Parameters.Parameter vaokhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel68;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa;
        private DevExpress.XtraReports.UI.XRLabel xrLabel66;
        private DevExpress.XtraReports.UI.XRLabel xrLabel72;
        private DevExpress.XtraReports.UI.XRLabel xrLabel73;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel70;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel69;
        private DevExpress.XtraReports.UI.XRLabel xrLabel74;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel75;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel77;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        /// <summary>
        /// A third panel with a line declared on either side of it. As with the others, what sits
        /// inside the panel depends on how the controls are configured, not on which fields are
        /// declared nearby.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel xrPanel3;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel196;
        private DevExpress.XtraReports.Parameters.Parameter tuvong;
        private DevExpress.XtraReports.UI.XRLabel xrLabel137;
        private DevExpress.XtraReports.UI.XRLabel xrLabel139;
        private DevExpress.XtraReports.UI.XRLabel xrLabel141;
        private DevExpress.XtraReports.UI.XRLabel xrLabel142;
        private DevExpress.XtraReports.UI.XRLabel xrLabel143;
        /// <summary>
        /// In this run several check boxes have no Parameter declared beside them, which shows
        /// again that adjacency is not the link. Check each control's own settings to find where
        /// its checked state comes from before changing or removing a parameter.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel144;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel145;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox28;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox24;
        private DevExpress.XtraReports.Parameters.Parameter khongdoi;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox23;
        private DevExpress.XtraReports.Parameters.Parameter dogiam;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox21;
        private DevExpress.XtraReports.Parameters.Parameter khoi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel138;
        private DevExpress.XtraReports.UI.XRLabel xrLabel140;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox22;
        private DevExpress.XtraReports.Parameters.Parameter nanghon;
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
        /// The margin bands fill the page's top and bottom margins. In XtraReports a margin band's
        /// height follows the report's margin setting, so resizing one of these bands changes the
        /// space left on each page for the other bands.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// A ReportHeaderBand prints once, at the start of the document, before the first detail
        /// band. Controls placed here do not repeat on later pages.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        /// <summary>
        /// A PageFooterBand prints at the bottom of every page. Controls placed here repeat on each
        /// page, unlike those in the report header.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        /// <summary>
        /// From here the Parameter fields are declared in a block with no control beside them.
        /// Their place in the class has no bearing on where or whether the report shows their
        /// values.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tenbenhan;
        private DevExpress.XtraReports.Parameters.Parameter tenbenhanphu;
        private DevExpress.XtraReports.Parameters.Parameter ngoaikieu;
        private DevExpress.XtraReports.Parameters.Parameter nkieu1;
        private DevExpress.XtraReports.Parameters.Parameter nkieu2;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa1;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa2;
        private DevExpress.XtraReports.Parameters.Parameter cd_vaovien;
        private DevExpress.XtraReports.Parameters.Parameter cd_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter buong;
        private DevExpress.XtraReports.Parameters.Parameter giuong;
        private DevExpress.XtraReports.Parameters.Parameter mayhct;
        private DevExpress.XtraReports.Parameters.Parameter tenyhct;
        private DevExpress.XtraReports.Parameters.Parameter tenyhct_kb;
        private DevExpress.XtraReports.Parameters.Parameter mayhct_kb;
        /// <summary>
        /// More labels are declared after the parameter block. As elsewhere, a field's place in
        /// this list says nothing about where its control sits on the page or which band holds it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel119;
        private DevExpress.XtraReports.UI.XRLabel xrLabel120;
        private DevExpress.XtraReports.UI.XRLabel xrLabel81;
        private DevExpress.XtraReports.UI.XRLabel xrLabel118;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel122;
        private DevExpress.XtraReports.UI.XRLabel xrLabel121;
        /// <summary>
        /// Two more Parameter fields declared last. A caller that sets parameter values must use
        /// the names the report knows them by, which come from each Parameter's Name property
        /// rather than from these field names.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter hotenme;
        private DevExpress.XtraReports.Parameters.Parameter hotencha;

        /// <summary>
        /// A container for components that must be disposed together with the report. It starts
        /// null and Dispose touches it only when it is non-null, so an instance that never receives
        /// a container is disposed without error.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A public constructor with no arguments, so the report can be created with new and
        /// nothing else. InitializeComponent runs before the constructor returns, so code that sets
        /// parameter values right after new sees whatever that call assigned.
        /// </summary>
        public xtra_02_HanhChanh_Nhi()
        {
            // This call is the constructor's only step. Any code added to the constructor that
            // uses the fields belongs after it, because before it runs every field declared above
            // still holds null.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when this method is reached through the public Dispose call and
            // false when it comes from the finalizer. On the finalizer path, managed objects such
            // as the container may already have been finalized, so they are skipped. The null
            // check covers an instance whose container was never created.
            if (disposing && (components != null))
            {
                // Disposing the container disposes each component that was added to it, so
                // components registered there need no separate cleanup in this method.
                components.Dispose();
            }
            // The base call runs on both the disposing and the finalizer path, and it runs after
            // the container is released. This lets XtraReport free its own bands, controls and
            // resources. Leaving the call out would keep those alive until garbage collection
            // reached them.
            base.Dispose(disposing);
        }
    }
}
