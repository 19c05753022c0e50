/*
 * Declares a DevExpress XtraReport subclass whose whole state is a set of private fields: layout
 * bands, labels, lines, panels, tables, picture boxes, two subreports and many Parameter objects.
 * None of these fields has an initializer, so each stays null until something assigns it. The
 * constructor's only step is calling InitializeComponent, and nothing else in the class runs
 * before the report is used. Dispose releases the components container only when called with
 * disposing set to true, and then always hands off to the base report. The shown code holds no
 * data loading, event handlers or expressions, so it defines no link between a given Parameter and
 * a given label.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using InputUtilities.BaoCao.Reports;
using InputUtilities.BaoCao.Reports.DataSetTableAdapters;
using InputUtilities.Classes;
using InputUtilities.CLS;

namespace InputUtilities.EMR.Reports
{
    public partial class xtraTam : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Bands are the report's horizontal layout regions. Here there are five: Detail,
        /// TopMargin, BottomMargin, ReportHeader and ReportFooter. Controls inside a band move and
        /// print with it.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// In DevExpress, the top and bottom margin bands print on every page and take their height
        /// from the page margins. The report header and footer print only once per document.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// The xrLabelN and labelN fields are XRLabel controls. Their number suffixes carry no
        /// order or meaning the code relies on, so a label can be found only through the field name
        /// in use, not by counting.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel82;
        /// <summary>
        /// A Parameter object holds one value that report expressions and bindings can read while
        /// the document is built. Being a private field, it cannot be set by name from another
        /// class. A value assigned only after the document is generated has no effect until it is
        /// generated again.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ngaygioin;
        /// <summary>
        /// This band is declared here in the middle of the control fields. Field order in the class
        /// does not decide which band a control belongs to or where it prints.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel64;
        /// <summary>
        /// Each Parameter field is declared next to a label field, as with xrLabel64 and
        /// cacbenh_ksk. The shown code does not bind the two together, so renaming or removing
        /// either one has to be checked against wherever the binding is set up.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter cacbenh_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel131;
        private DevExpress.XtraReports.UI.XRLabel xrLabel130;
        private DevExpress.XtraReports.UI.XRLabel xrLabel129;
        private DevExpress.XtraReports.UI.XRLabel xrLabel103;
        private DevExpress.XtraReports.Parameters.Parameter cangiaiquyet_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel62;
        private DevExpress.XtraReports.UI.XRLabel xrLabel63;
        private DevExpress.XtraReports.Parameters.Parameter plsuckhoe_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel75;
        private DevExpress.XtraReports.Parameters.Parameter hoten_ketluan;
        private DevExpress.XtraReports.UI.XRLabel xrLabel66;
        private DevExpress.XtraReports.UI.XRLabel xrLabel65;
        private DevExpress.XtraReports.Parameters.Parameter ngayky;
        /// <summary>
        /// The report header band holds controls printed once, before any detail rows. It is
        /// declared apart from the Detail band declared at the top of the class.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.Parameters.Parameter hoten_cdha;
        /// <summary>
        /// An XRPictureBox shows an image inside a fixed rectangle. There are nine of them,
        /// xrPictureBox1 through xrPictureBox9. Each image must be assigned before the document is
        /// created, or the box prints blank.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox2;
        /// <summary>
        /// An XRSubreport embeds another report's output inside this one. There are exactly two,
        /// xrSubreport2 and xrSubreport1. The embedded report generates its own content, so its
        /// data is separate from this report's Parameter fields.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.Parameters.Parameter hoten_xn;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
        /// <summary>
        /// An XRPanel groups controls so they move and size as a unit. There are seven, panel1
        /// through panel7, and some are declared just before a table, cell and label block.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPanel panel7;
        /// <summary>
        /// An XRTable arranges XRTableRow objects, and each row arranges XRTableCell objects. There
        /// are eight tables here, table1 through table8. Changing a cell's width in DevExpress
        /// shifts its neighbours within the row.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable table8;
        /// <summary>
        /// Each tableRowN field gives typed access to one row. A row's height sets the height of
        /// every cell in it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableRow tableRow8;
        /// <summary>
        /// A cell can itself contain controls. This explains why labels, picture boxes and
        /// Parameter fields follow tableCell15 and tableCell16 in the declarations, though
        /// containment is not set by declaration order.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell tableCell15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel55;
        private DevExpress.XtraReports.Parameters.Parameter pldalieu_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel54;
        private DevExpress.XtraReports.Parameters.Parameter dalieu_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private DevExpress.XtraReports.UI.XRLabel xrLabel147;
        private DevExpress.XtraReports.UI.XRLabel label42;
        private DevExpress.XtraReports.UI.XRTableCell tableCell16;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel73;
        private DevExpress.XtraReports.Parameters.Parameter hoten_dalieu;
        private DevExpress.XtraReports.UI.XRPanel panel6;
        private DevExpress.XtraReports.UI.XRTable table7;
        private DevExpress.XtraReports.UI.XRTableRow tableRow7;
        private DevExpress.XtraReports.UI.XRTableCell tableCell12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private DevExpress.XtraReports.Parameters.Parameter plrhm_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.Parameters.Parameter rhmbenh_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.Parameters.Parameter hamduoi_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.Parameters.Parameter hamtren_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
        private DevExpress.XtraReports.UI.XRLabel xrLabel125;
        private DevExpress.XtraReports.UI.XRLabel xrLabel124;
        private DevExpress.XtraReports.UI.XRLabel xrLabel126;
        private DevExpress.XtraReports.UI.XRLabel xrLabel148;
        private DevExpress.XtraReports.UI.XRTableCell tableCell14;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel72;
        private DevExpress.XtraReports.Parameters.Parameter hoten_rhm;
        private DevExpress.XtraReports.UI.XRPanel panel5;
        private DevExpress.XtraReports.UI.XRTable table6;
        private DevExpress.XtraReports.UI.XRTableRow tableRow6;
        private DevExpress.XtraReports.UI.XRTableCell tableCell11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.Parameters.Parameter tmhbenh_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.Parameters.Parameter taitrai;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.Parameters.Parameter taiphai;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.Parameters.Parameter pltmh_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel121;
        private DevExpress.XtraReports.UI.XRLabel xrLabel122;
        private DevExpress.XtraReports.UI.XRLabel xrLabel145;
        private DevExpress.XtraReports.UI.XRLabel xrLabel123;
        private DevExpress.XtraReports.UI.XRTableCell tableCell13;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        private DevExpress.XtraReports.Parameters.Parameter hoten_tmh;
        private DevExpress.XtraReports.UI.XRPanel panel4;
        private DevExpress.XtraReports.UI.XRTable table4;
        private DevExpress.XtraReports.UI.XRTableRow tableRow4;
        private DevExpress.XtraReports.UI.XRTableCell tableCell7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel143;
        private DevExpress.XtraReports.UI.XRLabel xrLabel35;
        private DevExpress.XtraReports.Parameters.Parameter plsanphukhoa_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.Parameters.Parameter sanphukhoa_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel31;
        private DevExpress.XtraReports.UI.XRLabel label22;
        private DevExpress.XtraReports.UI.XRTableCell tableCell8;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel69;
        private DevExpress.XtraReports.Parameters.Parameter hoten_sanphukhoa;
        private DevExpress.XtraReports.UI.XRPanel panel3;
        private DevExpress.XtraReports.UI.XRTable table3;
        private DevExpress.XtraReports.UI.XRTableRow tableRow3;
        private DevExpress.XtraReports.UI.XRTableCell tableCell5;
        private DevExpress.XtraReports.UI.XRLabel label20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel34;
        private DevExpress.XtraReports.Parameters.Parameter plngoaikhoa_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private DevExpress.XtraReports.Parameters.Parameter ngoaikhoa_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel142;
        private DevExpress.XtraReports.UI.XRTableCell tableCell6;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel68;
        private DevExpress.XtraReports.Parameters.Parameter hoten_ngoaikhoa;
        private DevExpress.XtraReports.UI.XRPanel panel2;
        private DevExpress.XtraReports.UI.XRTable table2;
        private DevExpress.XtraReports.UI.XRTableRow tableRow2;
        private DevExpress.XtraReports.UI.XRTableCell tableCell3;
        private DevExpress.XtraReports.UI.XRLabel label28;
        private DevExpress.XtraReports.Parameters.Parameter tamthan_ksk;
        private DevExpress.XtraReports.UI.XRLabel label32;
        private DevExpress.XtraReports.Parameters.Parameter co_ksk;
        private DevExpress.XtraReports.UI.XRLabel label36;
        private DevExpress.XtraReports.Parameters.Parameter than_ksk;
        private DevExpress.XtraReports.UI.XRLabel label62;
        private DevExpress.XtraReports.UI.XRLabel label55;
        private DevExpress.XtraReports.UI.XRLabel label26;
        private DevExpress.XtraReports.Parameters.Parameter pltamthan_ksk;
        private DevExpress.XtraReports.UI.XRLabel label61;
        private DevExpress.XtraReports.UI.XRLabel label60;
        private DevExpress.XtraReports.UI.XRLabel label54;
        private DevExpress.XtraReports.UI.XRLabel label53;
        private DevExpress.XtraReports.UI.XRLabel label52;
        private DevExpress.XtraReports.UI.XRLabel label34;
        private DevExpress.XtraReports.Parameters.Parameter noitiet_ksk;
        private DevExpress.XtraReports.UI.XRLabel label33;
        private DevExpress.XtraReports.Parameters.Parameter plnoitiet_ksk;
        private DevExpress.XtraReports.UI.XRLabel label31;
        private DevExpress.XtraReports.Parameters.Parameter plco_ksk;
        private DevExpress.XtraReports.UI.XRLabel label30;
        private DevExpress.XtraReports.Parameters.Parameter thankinh_ksk;
        private DevExpress.XtraReports.UI.XRLabel label29;
        private DevExpress.XtraReports.Parameters.Parameter plthankinh_ksk;
        private DevExpress.XtraReports.UI.XRLabel label59;
        private DevExpress.XtraReports.UI.XRLabel label58;
        private DevExpress.XtraReports.UI.XRLabel label51;
        private DevExpress.XtraReports.UI.XRLabel label35;
        private DevExpress.XtraReports.Parameters.Parameter plthan_ksk;
        private DevExpress.XtraReports.UI.XRLabel label38;
        private DevExpress.XtraReports.Parameters.Parameter tieuhoa_ksk;
        private DevExpress.XtraReports.UI.XRLabel label37;
        private DevExpress.XtraReports.Parameters.Parameter pltieuhoa_ksk;
        private DevExpress.XtraReports.UI.XRLabel label21;
        private DevExpress.XtraReports.UI.XRLabel label57;
        private DevExpress.XtraReports.UI.XRLabel label39;
        private DevExpress.XtraReports.Parameters.Parameter plhohap_ksk;
        private DevExpress.XtraReports.UI.XRLabel label50;
        private DevExpress.XtraReports.UI.XRLabel label40;
        private DevExpress.XtraReports.Parameters.Parameter hohap_ksk;
        private DevExpress.XtraReports.UI.XRLabel label56;
        private DevExpress.XtraReports.UI.XRLabel label41;
        private DevExpress.XtraReports.Parameters.Parameter pltuanhoan_ksk;
        private DevExpress.XtraReports.UI.XRLabel label49;
        private DevExpress.XtraReports.UI.XRLabel label44;
        private DevExpress.XtraReports.Parameters.Parameter tuanhoan_ksk;
        private DevExpress.XtraReports.UI.XRLabel label45;
        private DevExpress.XtraReports.UI.XRLabel label48;
        private DevExpress.XtraReports.UI.XRTableCell tableCell4;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox3;
        private DevExpress.XtraReports.UI.XRLabel label23;
        private DevExpress.XtraReports.Parameters.Parameter hoten_noikhoa;
        /// <summary>
        /// table1 has one declared row, tableRow1, with two declared cells, tableCell1 and
        /// tableCell2. Other tables follow the same one-row pattern, but with varying cell counts.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable table1;
        private DevExpress.XtraReports.UI.XRTableRow tableRow1;
        private DevExpress.XtraReports.UI.XRTableCell tableCell1;
        private DevExpress.XtraReports.UI.XRTableCell tableCell2;
        private DevExpress.XtraReports.UI.XRPanel panel1;
        private DevExpress.XtraReports.UI.XRTable table5;
        private DevExpress.XtraReports.UI.XRTableRow tableRow5;
        private DevExpress.XtraReports.UI.XRTableCell tableCell9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel38;
        private DevExpress.XtraReports.Parameters.Parameter khongkinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.Parameters.Parameter plmat_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.Parameters.Parameter matbenh_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.Parameters.Parameter cokinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel146;
        private DevExpress.XtraReports.UI.XRLabel label1;
        private DevExpress.XtraReports.UI.XRLabel label2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel149;
        private DevExpress.XtraReports.UI.XRTableCell tableCell10;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel70;
        private DevExpress.XtraReports.Parameters.Parameter hoten_mat;
        /// <summary>
        /// label43 and label19 sit among the line fields. Labels and lines are separate controls
        /// with separate positions, so a label stays put when a line moves.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel label43;
        private DevExpress.XtraReports.UI.XRLabel label19;
        /// <summary>
        /// An XRLine draws a straight line within its own bounds. There are ten, line1 through
        /// line10, plus xrLine1 to xrLine3 declared further down. A line's position and size are
        /// independent of any label near it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine line10;
        private DevExpress.XtraReports.UI.XRLabel label18;
        private DevExpress.XtraReports.UI.XRLine line9;
        private DevExpress.XtraReports.UI.XRLine line8;
        private DevExpress.XtraReports.UI.XRLine line7;
        private DevExpress.XtraReports.UI.XRLine line6;
        private DevExpress.XtraReports.UI.XRLine line5;
        private DevExpress.XtraReports.UI.XRLine line4;
        private DevExpress.XtraReports.UI.XRLine line3;
        private DevExpress.XtraReports.UI.XRLine line2;
        private DevExpress.XtraReports.UI.XRLine line1;
        private DevExpress.XtraReports.UI.XRLabel label16;
        private DevExpress.XtraReports.UI.XRLabel label17;
        private DevExpress.XtraReports.UI.XRLabel label15;
        private DevExpress.XtraReports.UI.XRLabel label14;
        private DevExpress.XtraReports.UI.XRLabel label12;
        private DevExpress.XtraReports.UI.XRLabel label13;
        private DevExpress.XtraReports.UI.XRLabel label11;
        private DevExpress.XtraReports.UI.XRLabel label9;
        private DevExpress.XtraReports.UI.XRLabel label8;
        private DevExpress.XtraReports.UI.XRLabel label7;
        private DevExpress.XtraReports.UI.XRLabel label6;
        private DevExpress.XtraReports.UI.XRLabel label5;
        private DevExpress.XtraReports.UI.XRLabel label4;
        private DevExpress.XtraReports.UI.XRLabel label3;
        private DevExpress.XtraReports.UI.XRLabel label27;
        private DevExpress.XtraReports.UI.XRLabel label25;
        private DevExpress.XtraReports.UI.XRLabel label24;
        private DevExpress.XtraReports.UI.XRLabel label10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel150;
        /// <summary>
        /// theluc_ksk and pltheluc_ksk are separate Parameter fields, each holding its own value.
        /// Setting one leaves the other untouched.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter theluc_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel141;
        private DevExpress.XtraReports.UI.XRLabel xrLabel140;
        private DevExpress.XtraReports.UI.XRLabel xrLabel138;
        private DevExpress.XtraReports.UI.XRLabel xrLabel139;
        private DevExpress.XtraReports.UI.XRLabel xrLabel137;
        private DevExpress.XtraReports.UI.XRLabel xrLabel136;
        private DevExpress.XtraReports.UI.XRLabel xrLabel135;
        private DevExpress.XtraReports.UI.XRLabel xrLabel134;
        private DevExpress.XtraReports.UI.XRLabel xrLabel133;
        private DevExpress.XtraReports.UI.XRLabel xrLabel132;
        private DevExpress.XtraReports.UI.XRLabel xrLabel104;
        /// <summary>
        /// noict and the parameters that follow it, from pltheluc_ksk to hotenbn, each sit beside
        /// an XRLabel field. The number suffix of the neighbouring label does not follow any order
        /// of the parameters.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter noict;
        private DevExpress.XtraReports.UI.XRLabel xrLabel58;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.Parameters.Parameter pltheluc_ksk;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.Parameters.Parameter huyetap;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.Parameters.Parameter mach;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.Parameters.Parameter bmi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.Parameters.Parameter cannang;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.Parameters.Parameter chieucao;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel102;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private DevExpress.XtraReports.UI.XRLabel xrLabel101;
        private DevExpress.XtraReports.Parameters.Parameter cmnd;
        private DevExpress.XtraReports.UI.XRLabel xrLabel100;
        private DevExpress.XtraReports.Parameters.Parameter gioitinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel99;
        private DevExpress.XtraReports.Parameters.Parameter namsinh;
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        private DevExpress.XtraReports.Parameters.Parameter hotenbn;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        private DevExpress.XtraReports.UI.XRLabel xrLabel95;
        private DevExpress.XtraReports.UI.XRLabel xrLabel97;
        private DevExpress.XtraReports.UI.XRLabel xrLabel76;
        private DevExpress.XtraReports.UI.XRLabel xrLabel77;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        /// <summary>
        /// xrLine1, xrLine2 and xrLine3 are XRLine controls like line1 to line10. The two naming
        /// patterns are only field names, and the code treats them all the same.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel79;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel80;
        private DevExpress.XtraReports.UI.XRLabel xrLabel81;
        private DevExpress.XtraReports.UI.XRLabel xrLabel83;
        private DevExpress.XtraReports.UI.XRLabel xrLabel85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel86;
        private DevExpress.XtraReports.UI.XRLabel xrLabel87;
        private DevExpress.XtraReports.UI.XRLabel xrLabel88;
        private DevExpress.XtraReports.UI.XRLabel xrLabel89;
        private DevExpress.XtraReports.UI.XRLabel xrLabel90;
        private DevExpress.XtraReports.UI.XRLabel xrLabel91;
        private DevExpress.XtraReports.UI.XRLabel xrLabel92;
        private DevExpress.XtraReports.UI.XRLabel xrLabel93;
        /// <summary>
        /// kqcls_ksk, danhgiacls_ksk and hoten_cls are declared as a run of Parameter fields with
        /// no label field in between. No label field is declared directly beside them.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter kqcls_ksk;
        private DevExpress.XtraReports.Parameters.Parameter danhgiacls_ksk;
        private DevExpress.XtraReports.Parameters.Parameter hoten_cls;
        /// <summary>
        /// tensyt and tenbv are the last Parameter fields declared. Like every other field here,
        /// each starts as null and holds a value only once it is created and assigned.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tensyt;
        private DevExpress.XtraReports.Parameters.Parameter tenbv;
        /// <summary>
        /// The components container starts as null and is only checked in Dispose. If it is still
        /// null when the report is disposed, the null check skips it, and Dispose never throws for
        /// that reason.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The public parameterless constructor is the only constructor shown. Every instance
        /// therefore goes through the same single setup call before use.
        /// </summary>
        public xtraTam()
        {
            // None of the control or Parameter fields above has an initializer. Since this call is
            // the constructor's only work, any creation of those fields has to happen inside it.
            // Code that reads a field before this call finishes sees null.
            InitializeComponent();
        }

        /// <summary>
        /// This follows the standard dispose pattern. disposing is true when called from Dispose()
        /// and false when called from a finalizer. Managed objects such as the components container
        /// must only be released when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions must hold. On the finalizer path (disposing false), managed members
            // may already have been finalized, and touching them there is not allowed. The null
            // check covers an instance whose container was never assigned.
            if (disposing && components != null)
            {
                // Disposing the container disposes every component it holds, in one call.
                components.Dispose();
            }
            // The base report disposes its own resources on both paths, whatever disposing is.
            // Leaving this call out would leak what XtraReport itself holds.
            base.Dispose(disposing);
        }
    }
}
