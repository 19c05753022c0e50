/*
 * Defines a DevExpress report whose BeforePrint handlers shrink a label's font until its text fits
 * the label's width. Each handler casts its sender to XRControl and passes it to
 * AutoscaleControlText, or to AutoscaleControlText2 for xrLabel96. These helpers call their
 * matching measure method, which turns the GDI+ string width into the report's own unit so it can
 * be compared with SizeF.Width. The font is lowered in 0.1 steps and written back to the control.
 * Later calls start from that reduced font and never enlarge it, so a size once cut stays cut.
 */
using System;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace InputUtilities.EMR.Reports
{
    public partial class xtraYHCT_01HanhChanh : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Sets up the report through InitializeComponent. The BeforePrint handlers below work only
        /// on controls that exist by the time printing starts.
        /// </summary>
        public xtraYHCT_01HanhChanh()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves xrLabel103 exactly as laid out. No font scaling is done for it.
        /// </summary>
        private void xrLabel103_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {


        }
        /// <summary>
        /// Shrinks the control's font in place until the measured text width is no more than the
        /// control's own width. The text is measured again on every pass, so each 0.1 step costs
        /// one MeasureTextWidthPixels call. For example, in hundredths of an inch, a 200-wide label
        /// holding text that measures 230 at 10 pt steps down to about 8.7 pt. Width grows roughly
        /// in line with font size, so that is about 13 passes. The control must belong to a report,
        /// because control.Report.Report supplies the unit used for measuring.
        /// </summary>
        public void AutoscaleControlText(XRControl control)
        {
            // Read once before the loop. Changing the font does not change the control's size, so
            // the limit stays the same on every pass.
            float width = control.SizeF.Width;
           
            // Both sides of the comparison are in report units. Text exactly as wide as the
            // control counts as fitting and is left alone. The loop stops before the size would
            // reach zero or below, so text that still overflows keeps the smallest size reached.
            while (MeasureTextWidthPixels(control.Report.Report.ReportUnit, control.Text, control.Font) > width
                && control.Font.Size - 0.1F > 0)
            {
                // The replacement font keeps the family and style and drops the size by 0.1. The
                // Font(FontFamily, float, FontStyle) constructor measures size in points, so the
                // new font is in points whatever unit the old one used.
                control.Font = new System.Drawing.Font(control.Font.FontFamily, control.Font.Size - 0.1F, control.Font.Style);

            }
        }
        /// <summary>
        /// Returns the width the text would take when drawn in the given font, in the report's own
        /// unit: hundredths of an inch, or tenths of a millimetre for any other unit. The method
        /// name says pixels, but the value is in report units, which makes it directly comparable
        /// with SizeF.Width. Only the width of the measured size is used; the height is dropped.
        /// </summary>
        public float MeasureTextWidthPixels(ReportUnit unit, String text, System.Drawing.Font font)
        {
            // A Graphics for the desktop window is used, so the measurement needs no printer or
            // open form. It is created fresh on each call and released before returning.
            System.Drawing.Graphics gg = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            int dpi;
            // HundredthsOfAnInch is handled by measuring in inches and multiplying by 100. For
            // example, text 2.3 inches wide becomes 230.
            if (unit == ReportUnit.HundredthsOfAnInch)
            {
                gg.PageUnit = System.Drawing.GraphicsUnit.Inch;
                dpi = 100;
            }
            else
            {
                // Every other unit falls here. The text is measured in millimetres and multiplied
                // by 10 to give tenths of a millimetre, so text 25.4 mm wide becomes 254.
                gg.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
                dpi = 10;

            }
            // MeasureString reports its size in the PageUnit set just above, which is why PageUnit
            // must be set before this call.
            System.Drawing.SizeF size = gg.MeasureString(text, font);
            gg.Dispose();
            // dpi holds the factor 100 or 10 chosen above. It scales the width from inches or
            // millimetres to hundredths or tenths.
            return (float)((float)size.Width) * dpi;
        }
        /// <summary>
        /// Leaves xrLabel108 exactly as laid out. No font scaling is done for it.
        /// </summary>
        private void xrLabel108_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        /// <summary>
        /// Leaves xrLabel97 exactly as laid out. No font scaling is done for it.
        /// </summary>
        private void xrLabel97_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Scales whatever control raised this event, which here may be the report itself. The cast
        /// gives null when the sender is not an XRControl, and AutoscaleControlText reads members
        /// of its argument without a null check.
        /// </summary>
        private void xtraYHCT_01HanhChanh_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The 'as' cast gives null for a sender that is not an XRControl. AutoscaleControlText
            // then fails on its first member access.
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Fits xrLabel64's text to its width before it prints. Since the font is changed on the
        /// control, a later print starts from the size already reached.
        /// </summary>
        private void xrLabel64_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Fits xrLabel70's text to its single width through the instance helper.
        /// </summary>
        private void xrLabel70_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Fits xrLabel74's text to its width by shrinking its font.
        /// </summary>
        private void xrLabel74_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Fits xrLabel109's text to its width by shrinking its font.
        /// </summary>
        private void xrLabel109_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Fits xrLabel113's text to its width by shrinking its font.
        /// </summary>
        private void xrLabel113_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Fits xrLabel59's text to its width by shrinking its font.
        /// </summary>
        private void xrLabel59_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            AutoscaleControlText(control);
        }

        /// <summary>
        /// Only this handler uses the static pair of helpers. Text measuring up to twice
        /// xrLabel96's width is therefore left at its current size.
        /// </summary>
        private void xrLabel96_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            AutoscaleControlText2(control);
        }
        /// <summary>
        /// Works like AutoscaleControlText except for the limit, which is twice the control's
        /// width. For example, a 150-wide label keeps its font until the text measures more than
        /// 300. The method is static, so it needs no report instance; the control still has to
        /// belong to a report for the unit lookup.
        /// </summary>
        public static void AutoscaleControlText2(XRControl control)
        {
            // Doubling the limit means text up to 2 × SizeF.Width counts as fitting. Text exactly
            // at that width is not shrunk.
            float width = control.SizeF.Width * 2;

            // Same stopping rule as the instance version. It shrinks while the text is too wide,
            // and stops before the size would reach zero or below.
            while (MeasureTextWidthPixels2(control.Report.Report.ReportUnit, control.Text, control.Font) > width
                && control.Font.Size - 0.1F > 0)
            {
                // Builds a point-sized font with the same family and style, 0.1 smaller. It is
                // assigned back to the control, so the next measurement sees the new size.
                control.Font = new System.Drawing.Font(control.Font.FontFamily, control.Font.Size - 0.1F, control.Font.Style);
            }
        }
        /// <summary>
        /// Same measurement as MeasureTextWidthPixels, made static so AutoscaleControlText2 can
        /// call it. The result is in hundredths of an inch, or in tenths of a millimetre for any
        /// other unit.
        /// </summary>
        public static float MeasureTextWidthPixels2(ReportUnit unit, String text, System.Drawing.Font font)
        {
            // A fresh desktop Graphics is made on each call and released once the string has been
            // measured.
            System.Drawing.Graphics gg = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            int dpi;
            // Inches are scaled by 100 for HundredthsOfAnInch; millimetres are scaled by 10 for
            // any other unit.
            if (unit == ReportUnit.HundredthsOfAnInch)
            {
                gg.PageUnit = System.Drawing.GraphicsUnit.Inch;
                dpi = 100;
            }
            else
            {
                gg.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
                dpi = 10;

            }
            // The width comes back in the PageUnit just chosen, inches or millimetres, before
            // scaling.
            System.Drawing.SizeF size = gg.MeasureString(text, font);
            gg.Dispose();
            // Converts to the report unit so the result can be compared directly with the doubled
            // SizeF.Width.
            return (float)((float)size.Width) * dpi;
        }
        #region

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something has been placed in the container. The check
            // keeps disposal from touching a container that was never created.
            if (disposing && (components != null))
            {
                // Disposing the container releases every component it holds.
                components.Dispose();
            }
            // base.Dispose runs on both paths, whether called from Dispose() or from a finalizer,
            // so the report's own cleanup is never skipped.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The bands, labels, check boxes, shapes, lines and report parameters below make up the
        /// report. The scaling handlers above never use these fields directly; they reach each
        /// control only through their sender argument.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private XRShape xrShape8;
        private XRShape xrShape7;
        private XRCheckBox xrCheckBox5;
        /// <summary>
        /// Parameter fields are report parameters. Their values are set on the report before
        /// printing, and the controls that show them can then display those values.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter khoadt;
        private XRCheckBox xrCheckBox6;
        private DevExpress.XtraReports.Parameters.Parameter capcuu;
        private XRLabel xrLabel191;
        private XRCheckBox xrCheckBox7;
        private DevExpress.XtraReports.Parameters.Parameter kkb;
        private XRLabel xrLabel192;
        private XRLabel xrLabel193;
        private DevExpress.XtraReports.Parameters.Parameter lanthu;
        private DevExpress.XtraReports.Parameters.Parameter khac;
        private DevExpress.XtraReports.Parameters.Parameter coquanyte;
        private DevExpress.XtraReports.Parameters.Parameter tuden;
        private XRLabel xrLabel185;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation2;
        private XRLabel xrLabel186;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation1;
        private DevExpress.XtraReports.Parameters.Parameter ngayra;
        private XRCheckBox xrCheckBox10;
        private DevExpress.XtraReports.Parameters.Parameter tuyentren;
        private XRCheckBox xrCheckBox9;
        private DevExpress.XtraReports.Parameters.Parameter ck;
        private XRCheckBox xrCheckBox8;
        private DevExpress.XtraReports.Parameters.Parameter tuyenduoi;
        private XRLabel xrLabel181;
        private XRLabel xrLabel182;
        private XRLabel xrLabel183;
        private XRCheckBox xrCheckBox4;
        private DevExpress.XtraReports.Parameters.Parameter dtkhac;
        private XRCheckBox xrCheckBox3;
        private DevExpress.XtraReports.Parameters.Parameter dtmien;
        private XRCheckBox xrCheckBox2;
        private DevExpress.XtraReports.Parameters.Parameter dtthuphi;
        private XRCheckBox xrCheckBox1;
        private DevExpress.XtraReports.Parameters.Parameter dtbhyt;
        private XRLabel xrLabel177;
        private XRLabel xrLabel178;
        private XRLabel xrLabel179;
        private XRLabel xrLabel180;
        private XRCheckBox xrCheckBox14;
        private DevExpress.XtraReports.Parameters.Parameter xinve;
        private XRCheckBox xrCheckBox13;
        private DevExpress.XtraReports.Parameters.Parameter ravien;
        private XRLabel xrLabel173;
        private XRLabel xrLabel174;
        private XRCheckBox xrCheckBox12;
        private DevExpress.XtraReports.Parameters.Parameter bove;
        private XRCheckBox xrCheckBox11;
        private DevExpress.XtraReports.Parameters.Parameter duave;
        private XRLabel xrLabel176;
        private XRLabel xrLabel175;
        private XRLabel xrLabel168;
        private DevExpress.XtraReports.Parameters.Parameter mayt;
        private XRLabel xrLabel170;
        private DevExpress.XtraReports.Parameters.Parameter giamdoc;
        private XRLabel xrLabel169;
        private DevExpress.XtraReports.Parameters.Parameter truongkhoa;
        private XRLabel xrLabel167;
        private DevExpress.XtraReports.Parameters.Parameter ngaythangnam;
        private XRLabel xrLabel161;
        private XRCheckBox xrCheckBox35;
        private XRLabel xrLabel160;
        private XRLabel xrLabel159;
        private XRLabel xrLabel154;
        private XRLabel xrLabel153;
        private XRCheckBox xrCheckBox30;
        private XRCheckBox xrCheckBox33;
        private XRCheckBox xrCheckBox32;
        private XRLabel xrLabel151;
        private XRLabel xrLabel150;
        private XRCheckBox xrCheckBox31;
        private XRCheckBox xrCheckBox29;
        private XRLabel xrLabel149;
        private XRLabel xrLabel148;
        private XRLabel xrLabel147;
        private XRLabel xrLabel146;
        private XRCheckBox xrCheckBox28;
        private XRCheckBox xrCheckBox27;
        private XRCheckBox xrCheckBox26;
        private XRLabel xrLabel145;
        private XRLabel xrLabel144;
        private XRLabel xrLabel143;
        private XRLabel xrLabel142;
        private XRCheckBox xrCheckBox25;
        private DevExpress.XtraReports.Parameters.Parameter tuvong;
        private XRCheckBox xrCheckBox24;
        private DevExpress.XtraReports.Parameters.Parameter khongdoi;
        private XRCheckBox xrCheckBox23;
        private DevExpress.XtraReports.Parameters.Parameter dogiam;
        private XRCheckBox xrCheckBox22;
        private DevExpress.XtraReports.Parameters.Parameter nanghon;
        private XRCheckBox xrCheckBox21;
        private DevExpress.XtraReports.Parameters.Parameter khoi;
        private XRLabel xrLabel141;
        private XRLabel xrLabel140;
        private XRLabel xrLabel139;
        private XRLabel xrLabel138;
        private XRLabel xrLabel137;
        private XRLabel xrLabel136;
        private XRLabel xrLabel129;
        /// <summary>
        /// These parameters come in pairs, an icd_ or icdp_ field next to a cd_ or cdp_ field, for
        /// each stage of the record: kkb, noichuyenden, vaovien and ravien.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter icdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cdp_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cd_ravien;
        private DevExpress.XtraReports.Parameters.Parameter icd_ravien;
        private DevExpress.XtraReports.Parameters.Parameter cd_vaovien;
        private DevExpress.XtraReports.Parameters.Parameter icd_vaovien;
        private DevExpress.XtraReports.Parameters.Parameter icd_kkb;
        private DevExpress.XtraReports.Parameters.Parameter cd_kkb;
        private DevExpress.XtraReports.Parameters.Parameter cd_noichuyenden;
        private DevExpress.XtraReports.Parameters.Parameter icd_noichuyenden;
        private XRLabel xrLabel94;
        private XRLabel xrLabel92;
        private XRLabel xrLabel91;
        private DevExpress.XtraReports.Parameters.Parameter tongngaydt;
        private XRLabel xrLabel87;
        private XRLabel xrLabel86;
        private XRLabel xrLabel85;
        private XRLabel xrLabel84;
        private DevExpress.XtraReports.Parameters.Parameter chuyenden;
        private XRLabel xrLabel83;
        private XRLabel xrLabel82;
        private XRLabel xrLabel74;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa2;
        private XRLabel xrLabel75;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa2;
        private XRLabel xrLabel77;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa2;
        private XRLabel xrLabel69;
        private XRLabel xrLabel70;
        private DevExpress.XtraReports.Parameters.Parameter chuyenkhoa1;
        private XRLabel xrLabel72;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa1;
        private XRLabel xrLabel73;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa1;
        private XRLabel xrLabel68;
        private DevExpress.XtraReports.Parameters.Parameter ngayvaokhoa;
        private XRLabel xrLabel66;
        private DevExpress.XtraReports.Parameters.Parameter ngaydtkhoa;
        private XRLabel xrLabel64;
        private DevExpress.XtraReports.Parameters.Parameter vaokhoa;
        private XRLabel xrLabel65;
        private XRLabel xrLabel63;
        private XRLabel xrLabel62;
        private XRLabel xrLabel61;
        private DevExpress.XtraReports.Parameters.Parameter ngayvao;
        private XRLabel xrLabel60;
        private DevExpress.XtraReports.Parameters.Parameter dienthoai;
        private XRLabel xrLabel59;
        private DevExpress.XtraReports.Parameters.Parameter baotincho;
        private XRLabel xrLabel58;
        private DevExpress.XtraReports.Parameters.Parameter thebhyt;
        private XRLabel xrLabel57;
        private DevExpress.XtraReports.Parameters.Parameter giatriden;
        private XRLabel xrLabel56;
        private DevExpress.XtraReports.Parameters.Parameter noilamviec;
        private XRLabel xrLabel55;
        private DevExpress.XtraReports.Parameters.Parameter thanhpho;
        private XRLabel xrLabel54;
        private DevExpress.XtraReports.Parameters.Parameter huyen;
        private XRLabel xrLabel53;
        private DevExpress.XtraReports.Parameters.Parameter xaphuong;
        private XRLabel xrLabel52;
        private DevExpress.XtraReports.Parameters.Parameter ngoaikieu;
        private XRLabel xrLabel51;
        private DevExpress.XtraReports.Parameters.Parameter diachi;
        private XRLabel xrLabel50;
        private DevExpress.XtraReports.Parameters.Parameter dantoc;
        private XRLabel xrLabel49;
        private DevExpress.XtraReports.Parameters.Parameter nghenghiep;
        private XRLabel xrLabel47;
        private DevExpress.XtraReports.Parameters.Parameter HeightField2;
        private XRLabel xrLabel48;
        private DevExpress.XtraReports.Parameters.Parameter HeightField1;
        private XRLabel xrLabel45;
        private DevExpress.XtraReports.Parameters.Parameter TypeField2;
        private XRLabel xrLabel46;
        private DevExpress.XtraReports.Parameters.Parameter TypeField1;
        private XRLabel xrLabel43;
        private DevExpress.XtraReports.Parameters.Parameter PatientType2;
        private XRLabel xrLabel44;
        private DevExpress.XtraReports.Parameters.Parameter PatientType1;
        private XRLabel xrLabel41;
        private DevExpress.XtraReports.Parameters.Parameter dtoc2;
        private XRLabel xrLabel42;
        private DevExpress.XtraReports.Parameters.Parameter dtoc1;
        private XRLabel xrLabel4;
        private DevExpress.XtraReports.Parameters.Parameter NumberField2;
        private XRLabel xrLabel40;
        private DevExpress.XtraReports.Parameters.Parameter NumberField1;
        private XRLabel xrLabel38;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation4;
        private XRLabel xrLabel39;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation3;
        private XRLabel xrLabel19;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation6;
        private XRLabel xrLabel37;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation5;
        private XRLabel xrLabel17;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation8;
        private XRLabel xrLabel18;
        private DevExpress.XtraReports.Parameters.Parameter NurseStation7;
        private XRLabel xrLabel14;
        private DevExpress.XtraReports.Parameters.Parameter Age2;
        private XRLabel xrLabel11;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRLabel xrLabel6;
        private XRLabel xrLabel36;
        private XRLabel xrLabel35;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        private XRLabel xrLabel32;
        private XRLabel xrLabel31;
        private XRLabel xrLabel30;
        private XRLabel xrLabel29;
        private XRLabel xrLabel28;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        private XRLabel xrLabel25;
        private XRLabel xrLabel24;
        private XRLabel xrLabel23;
        private XRLabel xrLabel22;
        private XRLabel xrLabel2;
        private XRLabel xrLabel1;
        private DevExpress.XtraReports.Parameters.Parameter tenbenhan;
        private XRLabel xrLabel21;
        private DevExpress.XtraReports.Parameters.Parameter benhvien;
        private XRLabel xrLabel20;
        private DevExpress.XtraReports.Parameters.Parameter soyt;
        private XRLabel xrLabel16;
        private DevExpress.XtraReports.Parameters.Parameter Age1;
        private XRLabel xrLabel15;
        private DevExpress.XtraReports.Parameters.Parameter hoten;
        private XRLabel xrLabel13;
        private DevExpress.XtraReports.Parameters.Parameter khoa;
        private XRLabel xrLabel12;
        private DevExpress.XtraReports.Parameters.Parameter soluu;
        private XRLabel xrLabel10;
        private XRLabel xrLabel7;
        private XRLabel xrLabel5;
        private XRLabel xrLabel3;
        /// <summary>
        /// The top and bottom margin bands, report header and page footer are the sections the
        /// report lays out around the Detail band.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageFooterBand PageFooter;
        private DevExpress.XtraReports.Parameters.Parameter tenbenhanphu;
        private XRLabel xrLabel90;
        private XRLabel xrLabel89;
        private XRLabel xrLabel88;
        private XRLabel xrLabel80;
        private XRLabel xrLabel76;
        private XRLabel xrLabel71;
        private XRLabel xrLabel162;
        private XRCheckBox xrCheckBox39;
        private XRCheckBox xrCheckBox40;
        private XRLabel xrLabel157;
        private XRLabel xrLabel158;
        private XRLabel xrLabel155;
        private XRLabel xrLabel78;
        private XRLabel xrLabel79;
        private XRShape xrShape1;
        private XRLabel xrLabel164;
        private XRLabel xrLabel165;
        private XRLabel xrLabel81;
        private XRLabel xrLabel196;
        private DevExpress.XtraReports.Parameters.Parameter quoctich;
        private DevExpress.XtraReports.Parameters.Parameter NationalityField1;
        private DevExpress.XtraReports.Parameters.Parameter nu;
        private DevExpress.XtraReports.Parameters.Parameter nam;
        private DevExpress.XtraReports.Parameters.Parameter NationalityField3;
        private DevExpress.XtraReports.Parameters.Parameter NationalityField2;
        private DevExpress.XtraReports.Parameters.Parameter mabn;
        private DevExpress.XtraReports.Parameters.Parameter maba;
        private DevExpress.XtraReports.Parameters.Parameter buong;
        private DevExpress.XtraReports.Parameters.Parameter giuong;
        private DevExpress.XtraReports.Parameters.Parameter mayhct;
        private DevExpress.XtraReports.Parameters.Parameter tenyhct;
        private DevExpress.XtraReports.Parameters.Parameter tenyhct_kb;
        private DevExpress.XtraReports.Parameters.Parameter mayhct_kb;
        private DevExpress.XtraReports.Parameters.Parameter thuthuat;
        private DevExpress.XtraReports.Parameters.Parameter phauthuat;
        private DevExpress.XtraReports.Parameters.Parameter bienchung;
        private DevExpress.XtraReports.Parameters.Parameter taibien;
        private DevExpress.XtraReports.Parameters.Parameter icdp_vaovien;
        /// <summary>
        /// xrLabel103 and xrLabel109 have their own BeforePrint handlers above. xrLabel109's
        /// handler shrinks its font, while xrLabel103's handler changes nothing.
        /// </summary>
        private XRLabel xrLabel103;
        private XRLabel xrLabel109;
        private DevExpress.XtraReports.Parameters.Parameter noigt;
        private XRLine xrLine2;
        private XRLine xrLine3;
        private XRPanel xrPanel1;
        private XRLabel xrLabel67;
        private XRLabel xrLabel97;
        private XRLabel xrLabel98;
        private XRCheckBox xrCheckBox16;
        private XRLabel xrLabel105;
        private XRLabel xrLabel107;
        private XRLabel xrLabel108;
        private XRLabel xrLabel110;
        private XRCheckBox xrCheckBox17;
        private XRCheckBox xrCheckBox41;
        private XRLabel xrLabel172;
        private XRLabel xrLabel127;
        private XRLabel xrLabel131;
        private XRLabel xrLabel130;
        private XRLabel xrLabel128;
        private XRLabel xrLabel106;
        private XRCheckBox xrCheckBox15;
        private XRLabel xrLabel102;
        private XRLabel lblCD_VV;
        private XRLabel xrLabel104;
        private XRLabel xrLabel99;
        private XRLabel xrLabel100;
        private XRLabel xrLabel101;
        /// <summary>
        /// xrLabel96 is the only control whose handler uses the doubled width limit of
        /// AutoscaleControlText2.
        /// </summary>
        private XRLabel xrLabel96;
        private XRLabel xrLabel95;
        private XRLabel xrLabel93;
        private XRLabel xrLabel111;
        private XRLabel xrLabel112;
        private XRLabel xrLabel195;
        private XRLabel xrLabel114;
        private XRLabel xrLabel115;
        private XRLabel xrLabel116;
        private XRLabel xrLabel117;
        private XRLabel xrLabel118;
        private XRLabel xrLabel119;
        private XRCheckBox xrCheckBox18;
        private XRLabel xrLabel120;
        private XRLabel xrLabel121;
        private XRLabel xrLabel122;
        private XRLabel xrLabel123;
        private XRLabel xrLabel124;
        private XRLabel xrLabel126;
        private XRCheckBox xrCheckBox19;
        private XRCheckBox xrCheckBox20;
        private XRLabel xrLabel132;
        private XRLabel xrLabel134;
        private XRLabel xrLabel135;
        private XRLabel xrLabel184;
        private XRCheckBox xrCheckBox42;
        private XRLabel xrLabel190;
        private XRLabel xrLabel194;
        /// <summary>
        /// xrLabel113 is one of the labels whose BeforePrint handler calls AutoscaleControlText, so
        /// its font may be smaller than designed once printed.
        /// </summary>
        private XRLabel xrLabel113;
        private XRLine xrLine1;
        private XRLine xrLine4;
        private XRLabel xrLabel125;
        private XRLabel xrLabel152;

        private XRLabel xrLabel133;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
