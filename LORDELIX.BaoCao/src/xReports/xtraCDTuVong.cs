/*
 * Defines a DevExpress XtraReport whose fields hold its bands, labels, check boxes, report
 * Parameters and five subreport controls. The constructor runs InitializeComponent and then keeps
 * the DataSet it receives. At print time, five BeforePrint handlers each cast their sender to
 * XRSubreport and hand that same DataSet to the subreport's ReportSource. So every subreport
 * served by these handlers reads one shared DataSet instance, taken from the field's value when it
 * prints rather than when the report is built.
 */
namespace LORDELIX.BaoCao.xReports {
    using System.Data;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using System.Drawing.Printing;
    
    
    public partial class xtraCDTuVong : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Band fields for the report's layout areas: detail, top and bottom margins, report
        /// header, and, further down, the page footer and report footer.
        /// </summary>
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrLabel117;
        /// <summary>
        /// Parameter fields are declared beside the labels and check boxes that share their name
        /// stem, as with tvtai1 to tvtai3 next to xrCheckBox1 to xrCheckBox3.
        /// </summary>
        private Parameter tenbvdk;
        private XRLabel xrLabel89;
        private XRCheckBox xrCheckBox3;
        private Parameter tvtai3;
        private XRCheckBox xrCheckBox2;
        private Parameter tvtai2;
        private XRLabel xrLabel88;
        private XRLabel xrLabel87;
        private XRLabel xrLabel86;
        private Parameter chandoan;
        private XRLabel xrLabel85;
        private XRLabel xrLabel84;
        private Parameter chuyenden;
        private XRLabel xrLabel83;
        private XRLabel xrLabel82;
        private Parameter cannang;
        private XRLabel xrLabel81;
        private XRLabel xrLabel80;
        private Parameter songayicu;
        private XRLabel xrLabel79;
        private XRLabel xrLabel78;
        private Parameter ketquadieutri;
        private XRLabel xrLabel77;
        private XRLabel xrLabel76;
        private Parameter tinhtrangravien;
        private XRLabel xrLabel75;
        private XRLabel xrLabel74;
        private Parameter ngayvv;
        private XRLabel xrLabel73;
        private XRLabel xrLabel72;
        private Parameter chuyentu;
        private XRLabel xrLabel71;
        private XRLabel xrLabel70;
        private Parameter loaivv;
        private XRLabel xrLabel69;
        private XRLabel xrLabel67;
        private Parameter songayvm;
        private XRLabel xrLabel68;
        private XRLabel xrLabel65;
        private XRLabel xrLabel66;
        private XRLabel xrLabel64;
        private XRLabel xrLabel60;
        private XRLabel xrLabel53;
        private XRLabel xrLabel54;
        private XRLabel xrLabel58;
        private XRLabel xrLabel59;
        private XRLabel xrLabel41;
        private XRLabel xrLabel42;
        private XRLabel xrLabel45;
        private XRLabel xrLabel46;
        private XRLabel xrLabel30;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        private XRLabel xrLabel24;
        private XRLabel xrLabel4;
        private XRLabel xrLabel40;
        private Parameter quoctich;
        private XRLabel xrLabel23;
        private Parameter tongiao;
        private XRLabel xrLabel49;
        private XRLabel xrLabel39;
        private XRLabel xrLabel55;
        private Parameter dantoc;
        private XRLabel xrLabel38;
        private Parameter nghenghiep;
        private XRLabel xrLabel37;
        private XRLabel xrLabel35;
        private Parameter gioitinh;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        private Parameter tuoi;
        private XRLabel xrLabel32;
        private XRLabel xrLabel22;
        private Parameter ngaysinh;
        private XRLabel xrLabel19;
        private XRLabel xrLabel18;
        private XRLabel xrLabel16;
        private XRLabel xrLabel17;
        private XRLabel xrLabel14;
        private XRLabel xrLabel10;
        private XRLabel xrLabel63;
        private XRLabel xrLabel61;
        private XRLabel xrLabel62;
        private Parameter giatriden;
        private XRLabel xrLabel36;
        private Parameter giatritu;
        private XRLabel xrLabel20;
        private XRLabel xrLabel12;
        private Parameter thebhyt;
        private XRLabel xrLabel11;
        private XRLabel xrLabel9;
        private Parameter loai;
        private XRLabel xrLabel8;
        private XRLabel xrLabel6;
        private Parameter iddinhdanh;
        private XRLabel xrLabel3;
        private XRLabel xrLabel2;
        private Parameter maba;
        private XRLabel xrLabel1;
        private XRLabel xrLabel90;
        private XRLabel xrLabel50;
        private Parameter benhan;
        private XRLabel xrLabel15;
        private Parameter hoten;
        private XRLabel xrLabel13;
        private Parameter khoa;
        private XRLabel xrLabel7;
        private XRLabel xrLabel5;
        private XRCheckBox xrCheckBox1;
        private Parameter tvtai1;
        private XRLabel xrLabel21;
        private Parameter benhvien;
        private PageFooterBand PageFooter;
        private FormattingRule formattingRule1;
        private Parameter huyen;
        private Parameter tinh;
        private Parameter xa;
        private Parameter ngayrv;
        /// <summary>
        /// Its BeforePrint handler gives the report set as this control's ReportSource the
        /// dataset passed to the constructor.
        /// </summary>
        public XRSubreport xrSubNguyenNhan;
        public XRSubreport xrSubBenhLy;
        private XRLabel xrLabel96;
        private XRLabel xrLabel92;
        private XRCheckBox xrCheckBox4;
        private XRCheckBox xrCheckBox5;
        private XRCheckBox xrCheckBox6;
        private XRLabel xrLabel93;
        private XRLabel xrLabel94;
        private XRLabel xrLabel95;
        private XRLabel xrLabel91;
        private XRLabel xrLabel97;
        private XRLabel xrLabel98;
        private XRCheckBox xrCheckBox9;
        private XRCheckBox xrCheckBox8;
        private XRCheckBox xrCheckBox7;
        private XRCheckBox xrCheckBox12;
        private XRCheckBox xrCheckBox11;
        private XRCheckBox xrCheckBox10;
        private XRLabel xrLabel99;
        private XRCheckBox xrCheckBox14;
        private XRCheckBox xrCheckBox13;
        private XRCheckBox xrCheckBox15;
        private XRCheckBox xrCheckBox18;
        private XRCheckBox xrCheckBox17;
        private XRCheckBox xrCheckBox16;
        private XRCheckBox xrCheckBox21;
        private XRCheckBox xrCheckBox20;
        private XRCheckBox xrCheckBox19;
        private XRLabel xrLabel100;
        public XRSubreport xrSubNguyenNhanBN;
        private XRLabel xrLabel113;
        private XRCheckBox xrCheckBox23;
        private XRCheckBox xrCheckBox24;
        private XRCheckBox xrCheckBox22;
        private XRCheckBox xrCheckBox27;
        private XRCheckBox xrCheckBox26;
        private XRCheckBox xrCheckBox25;
        private XRLabel xrLabel102;
        private XRLabel xrLabel103;
        private XRCheckBox xrCheckBox33;
        private XRCheckBox xrCheckBox32;
        private XRLabel xrLabel104;
        private XRCheckBox xrCheckBox36;
        private XRCheckBox xrCheckBox35;
        private XRCheckBox xrCheckBox34;
        private XRLabel xrLabel105;
        private XRCheckBox xrCheckBox39;
        private XRCheckBox xrCheckBox38;
        private XRCheckBox xrCheckBox37;
        private XRLabel xrLabel106;
        private XRLabel xrLabel107;
        private XRLabel xrLabel108;
        private XRLabel xrLabel109;
        private XRLabel xrLabel101;
        private XRLabel xrLabel112;
        private XRLabel xrLabel111;
        private XRLabel xrLabel110;
        public XRSubreport xrSubSoSinh;
        public XRSubreport xrSubKetLuan;
        private XRCheckBox xrCheckBox41;
        private XRCheckBox xrCheckBox42;
        private XRLabel xrLabel114;
        private XRCheckBox xrCheckBox40;
        private XRCheckBox xrCheckBox31;
        private XRCheckBox xrCheckBox29;
        private XRCheckBox xrCheckBox30;
        private XRCheckBox xrCheckBox28;
        private XRLabel xrLabel115;
        private XRCheckBox xrCheckBox45;
        private XRCheckBox xrCheckBox44;
        private XRCheckBox xrCheckBox43;
        private ReportFooterBand ReportFooter;
        private XRLabel xrLabel31;
        private XRLabel xrLabel29;
        private XRLabel xrLabel28;
        private XRLabel xrLabel25;
        /// <summary>
        /// The report also declares suffix-numbered Parameter series: pt0 to pt2, nntv0 to nntv2,
        /// gd0 to gd2, httv0 to httv8, noitv0 to noitv9, and the pairs and triples that follow.
        /// Within each series the members differ only by a trailing index.
        /// </summary>
        private Parameter pt0;
        private Parameter pt1;
        private Parameter pt2;
        private Parameter ngaypt;
        private Parameter lydopt;
        private Parameter nntv2;
        private Parameter nntv0;
        private Parameter nntv1;
        private Parameter gd2;
        private Parameter gd0;
        private Parameter gd1;
        private Parameter httv1;
        private Parameter httv2;
        private Parameter httv3;
        private Parameter httv4;
        private Parameter httv5;
        private Parameter httv6;
        private Parameter httv7;
        private Parameter httv8;
        private Parameter httv0;
        private XRCheckBox xrCheckBox46;
        private XRCheckBox xrCheckBox47;
        /// <summary>
        /// noitv_khac stands apart from the indexed noitv0 to noitv9 series and is not part of its
        /// numbering.
        /// </summary>
        private Parameter noitv_khac;
        private Parameter noitv0;
        private Parameter noitv1;
        private Parameter noitv2;
        private Parameter noitv3;
        private Parameter noitv4;
        private Parameter noitv5;
        private Parameter noitv6;
        private Parameter noitv7;
        private Parameter noitv8;
        private XRCheckBox xrCheckBox48;
        private Parameter noitv9;
        private Parameter tvss0;
        private Parameter tvss1;
        private Parameter dathai0;
        private Parameter dathai1;
        private Parameter dathai2;
        private Parameter sinhnon0;
        private Parameter sinhnon1;
        private Parameter sinhnon2;
        private Parameter sogiosong;
        private Parameter cannang_sosinh;
        private Parameter tuoithai;
        private Parameter tuoime;
        private Parameter tvmangthai0;
        private Parameter tvmangthai1;
        private Parameter tvmangthai2;
        private Parameter cotvmangthai0;
        private Parameter cotvmangthai1;
        private Parameter cotvmangthai2;
        private Parameter cotvmangthai3;
        private Parameter mangthaitv0;
        private Parameter mangthaitv1;
        private Parameter mangthaitv2;
        private XRCheckBox xrCheckBox49;
        /// <summary>
        /// Starts as an empty DataSet, but the constructor overwrites it. Whatever it holds when a
        /// subreport prints is what the BeforePrint handlers pass on, including null if the
        /// constructor was given null.
        /// </summary>
        private System.Data.DataSet dataset = new DataSet();
        
        /// <summary>
        /// Container disposed in Dispose when non-null. Left null unless something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public xtraCDTuVong(DataSet dts)
        {
            // Runs before the DataSet is stored. Nothing in this constructor reads dataset after
            // this call, and the handlers read it only at print time, so this order does not
            // affect what the subreports receive.
            InitializeComponent();
            // Keeps the caller's DataSet reference itself, not a copy. Later changes to that
            // DataSet by the caller are visible to the subreports when they print.
            dataset = dts;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit Dispose (disposing true) and
            // only if the container exists. A finalizer-driven call skips this step.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Called on every path, whether or not components was disposed, so the XtraReport base
            // always gets to release its own resources.
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The sender must be an XRSubreport, or the cast throws InvalidCastException. Its
        /// ReportSource must already be assigned, or setting DataSource throws
        /// NullReferenceException. The subreport then prints from the shared dataset field.
        /// </summary>
        private void xrSubNguyenNhan_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = dataset;

        }

        /// <summary>
        /// Same assignment as the other four handlers. Because the handler works only through
        /// sender, it would serve any XRSubreport it is attached to, not only the control its name
        /// suggests.
        /// </summary>
        private void xrSubBenhLy_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = dataset;

        }

        /// <summary>
        /// Hands the shared dataset to the sender's subreport report, with the same cast and
        /// ReportSource requirements as the handlers above.
        /// </summary>
        private void xrSubNguyenNhanBN_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = dataset;
        }

        /// <summary>
        /// Sets the subreport's DataSource on every BeforePrint, so a subreport printed more than
        /// once picks up the field's current DataSet each time.
        /// </summary>
        private void xrSubSoSinh_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = dataset;
        }

        /// <summary>
        /// Same assignment again. All five handlers give their subreports the identical DataSet
        /// instance, so any table any subreport needs must be present in that one DataSet.
        /// </summary>
        private void xrSubKetLuan_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = dataset;
        }
    }
}
