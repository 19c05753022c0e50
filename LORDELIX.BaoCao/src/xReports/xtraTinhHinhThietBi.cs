/*
 * Defines a fixed-layout report whose controls, bindings and parameters are all created in
 * InitializeComponent, which the constructor runs. The caller supplies rows with tents, mats,
 * model, tennh, namsd, tinhtrang and tendvsd fields and sets the hidden parameters. The report
 * header shows SoYTe, TenBV, TenBaoCao and ThoiGianBaoCao, and the report footer shows ngaythang
 * above the signature captions. Vertical lines placed at the same x in the page header and detail
 * bands draw the table grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using LORDELIX.Classes;

namespace LORDELIX.BaoCao.xReports
{
    /// <summary>
    /// Equipment status report with one row per record, grouped by tendvsd. It also has a facility
    /// header, column headings repeated on each page, and signature lines at the end.
    /// </summary>
    public class xtraTinhHinhThietBi : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// The row's vertical lines sit at x = 5, 35, 120, 375, 505, 635, 695 and 790, matching the
        /// page header's lines. Moving a column means moving both sets.
        /// </summary>
        private DetailBand detailBand1;
        private XRLine Line1;
        private XRLine Line5;
        private XRLine Line2;
        private XRLine Line7;
        /// <summary>
        /// Line14 runs 785 wide at y = 25, the bottom of the 25-high detail band, so each row is
        /// closed by its own rule.
        /// </summary>
        private XRLine Line14;
        private XRLine Line15;
        private XRLine Line16;
        private XRLine Line24;
        private XRLabel tents1;
        private XRLabel mats1;
        private XRLabel model1;
        private XRLabel tennh1;
        private XRLabel tinhtrang1;
        /// <summary>
        /// Shows a Count summary that runs over the whole report, so numbering continues across pages.
        /// </summary>
        private XRLabel RTotal01;
        private XRLabel namsd1;
        private XRLine Line9;
        /// <summary>
        /// Rows are sorted ascending by tendvsd, and each change of value starts a new group.
        /// </summary>
        private GroupHeaderBand groupHeaderBand1;
        /// <summary>
        /// CanGrow is off, so a long tendvsd value is cut to the 435-wide box rather than making
        /// the group header taller.
        /// </summary>
        private XRLabel GroupNametendvsd1;
        private XRLine Line3;
        private XRLine Line4;
        private XRLine Line6;
        /// <summary>
        /// With height 0 the group footer takes no space on the page.
        /// </summary>
        private GroupFooterBand groupFooterBand1;
        private ReportHeaderBand reportHeaderBand1;
        private XRLabel TenBV1;
        /// <summary>
        /// Every parameter is hidden, so the caller must set its value; the preview never prompts
        /// for it.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter TenBV;
        /// <summary>
        /// Shows the ThoiGianBaoCao value centered below the TenBaoCao title.
        /// </summary>
        private XRLabel SoPhieu1;
        private DevExpress.XtraReports.Parameters.Parameter ThoiGianBaoCao;
        private XRLabel TenPhieu1;
        private DevExpress.XtraReports.Parameters.Parameter TenBaoCao;
        private XRLabel SoYTe1;
        private DevExpress.XtraReports.Parameters.Parameter SoYTe;
        private PageHeaderBand pageHeaderBand1;
        private XRLabel Text6;
        private XRLabel Text7;
        private XRLabel Text8;
        private XRLabel Text14;
        private XRLabel Text5;
        private XRLine Line18;
        private XRLine Line20;
        private XRLine Line21;
        private XRLabel Text11;
        private XRLine Line22;
        private XRLine Line23;
        private XRLabel Text2;
        private XRLine Line8;
        private ReportFooterBand reportFooterBand1;
        private XRLabel ngaythang1;
        private DevExpress.XtraReports.Parameters.Parameter ngaythang;
        private XRLabel Text3;
        private XRLabel Text4;
        private PageFooterBand pageFooterBand1;
        /// <summary>
        /// Text18 "Trang" at x = 705, this number at 735, the "/" label Text1 at 760 and the total
        /// at 765 read together as, for example, Trang 2/5.
        /// </summary>
        private XRPageInfo PageNumber1;
        private XRPageInfo TotalPageCount1;
        private XRLabel Text1;
        private XRLabel Text18;
        /// <summary>
        /// Frames only the page header, so the heading border repeats on each page.
        /// </summary>
        private XRCrossBandBox Box2;
        private DevExpress.XtraReports.Parameters.Parameter DonVi;
        private DevExpress.XtraReports.Parameters.Parameter BGD;
        private DevExpress.XtraReports.Parameters.Parameter nguoigiao;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public xtraTinhHinhThietBi()
        {
            // Every band, control and parameter field is created and wired here; until this runs
            // they are all null.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.Line1 = new DevExpress.XtraReports.UI.XRLine();
            this.Line5 = new DevExpress.XtraReports.UI.XRLine();
            this.Line2 = new DevExpress.XtraReports.UI.XRLine();
            this.Line7 = new DevExpress.XtraReports.UI.XRLine();
            this.Line14 = new DevExpress.XtraReports.UI.XRLine();
            this.Line15 = new DevExpress.XtraReports.UI.XRLine();
            this.Line16 = new DevExpress.XtraReports.UI.XRLine();
            this.Line24 = new DevExpress.XtraReports.UI.XRLine();
            this.tents1 = new DevExpress.XtraReports.UI.XRLabel();
            this.mats1 = new DevExpress.XtraReports.UI.XRLabel();
            this.model1 = new DevExpress.XtraReports.UI.XRLabel();
            this.tennh1 = new DevExpress.XtraReports.UI.XRLabel();
            this.tinhtrang1 = new DevExpress.XtraReports.UI.XRLabel();
            this.RTotal01 = new DevExpress.XtraReports.UI.XRLabel();
            this.namsd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line9 = new DevExpress.XtraReports.UI.XRLine();
            this.groupHeaderBand1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupNametendvsd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line3 = new DevExpress.XtraReports.UI.XRLine();
            this.Line4 = new DevExpress.XtraReports.UI.XRLine();
            this.Line6 = new DevExpress.XtraReports.UI.XRLine();
            this.groupFooterBand1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.reportHeaderBand1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.TenBV1 = new DevExpress.XtraReports.UI.XRLabel();
            this.TenBV = new DevExpress.XtraReports.Parameters.Parameter();
            this.SoPhieu1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ThoiGianBaoCao = new DevExpress.XtraReports.Parameters.Parameter();
            this.TenPhieu1 = new DevExpress.XtraReports.UI.XRLabel();
            this.TenBaoCao = new DevExpress.XtraReports.Parameters.Parameter();
            this.SoYTe1 = new DevExpress.XtraReports.UI.XRLabel();
            this.SoYTe = new DevExpress.XtraReports.Parameters.Parameter();
            this.pageHeaderBand1 = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Text6 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text7 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text8 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text14 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text5 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line18 = new DevExpress.XtraReports.UI.XRLine();
            this.Line20 = new DevExpress.XtraReports.UI.XRLine();
            this.Line21 = new DevExpress.XtraReports.UI.XRLine();
            this.Text11 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line22 = new DevExpress.XtraReports.UI.XRLine();
            this.Line23 = new DevExpress.XtraReports.UI.XRLine();
            this.Text2 = new DevExpress.XtraReports.UI.XRLabel();
            this.Line8 = new DevExpress.XtraReports.UI.XRLine();
            this.reportFooterBand1 = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.ngaythang1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaythang = new DevExpress.XtraReports.Parameters.Parameter();
            this.Text3 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text4 = new DevExpress.XtraReports.UI.XRLabel();
            this.pageFooterBand1 = new DevExpress.XtraReports.UI.PageFooterBand();
            this.PageNumber1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.TotalPageCount1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.Text1 = new DevExpress.XtraReports.UI.XRLabel();
            this.Text18 = new DevExpress.XtraReports.UI.XRLabel();
            this.Box2 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            this.DonVi = new DevExpress.XtraReports.Parameters.Parameter();
            this.BGD = new DevExpress.XtraReports.Parameters.Parameter();
            this.nguoigiao = new DevExpress.XtraReports.Parameters.Parameter();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand1
            // 
            this.detailBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Line1,
            this.Line5,
            this.Line2,
            this.Line7,
            this.Line14,
            this.Line15,
            this.Line16,
            this.Line24,
            this.tents1,
            this.mats1,
            this.model1,
            this.tennh1,
            this.tinhtrang1,
            this.RTotal01,
            this.namsd1,
            this.Line9});
            this.detailBand1.HeightF = 25F;
            this.detailBand1.KeepTogether = true;
            this.detailBand1.Name = "detailBand1";
            this.detailBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.White;
            this.Line1.BorderColor = System.Drawing.Color.Black;
            this.Line1.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line1.BorderWidth = 1F;
            this.Line1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line1.ForeColor = System.Drawing.Color.Black;
            this.Line1.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line1.LocationFloat = new DevExpress.Utils.PointFloat(120F, 0F);
            this.Line1.Name = "Line1";
            this.Line1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line1.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Line5
            // 
            this.Line5.BackColor = System.Drawing.Color.White;
            this.Line5.BorderColor = System.Drawing.Color.Black;
            this.Line5.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line5.BorderWidth = 1F;
            this.Line5.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line5.ForeColor = System.Drawing.Color.Black;
            this.Line5.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line5.LocationFloat = new DevExpress.Utils.PointFloat(504.8611F, 0F);
            this.Line5.Name = "Line5";
            this.Line5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line5.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // Line2
            // 
            this.Line2.BackColor = System.Drawing.Color.White;
            this.Line2.BorderColor = System.Drawing.Color.Black;
            this.Line2.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line2.BorderWidth = 1F;
            this.Line2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line2.ForeColor = System.Drawing.Color.Black;
            this.Line2.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line2.LocationFloat = new DevExpress.Utils.PointFloat(35F, 0F);
            this.Line2.Name = "Line2";
            this.Line2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line2.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // Line7
            // 
            this.Line7.BackColor = System.Drawing.Color.White;
            this.Line7.BorderColor = System.Drawing.Color.Black;
            this.Line7.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line7.BorderWidth = 1F;
            this.Line7.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line7.ForeColor = System.Drawing.Color.Black;
            this.Line7.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line7.LocationFloat = new DevExpress.Utils.PointFloat(695F, 0F);
            this.Line7.Name = "Line7";
            this.Line7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line7.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // Line14
            // 
            this.Line14.BackColor = System.Drawing.Color.White;
            this.Line14.BorderColor = System.Drawing.Color.Black;
            this.Line14.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line14.BorderWidth = 1F;
            this.Line14.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line14.ForeColor = System.Drawing.Color.Black;
            this.Line14.LocationFloat = new DevExpress.Utils.PointFloat(5F, 25F);
            this.Line14.Name = "Line14";
            this.Line14.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line14.SizeF = new System.Drawing.SizeF(785F, 2F);
            // 
            // Line15
            // 
            this.Line15.BackColor = System.Drawing.Color.White;
            this.Line15.BorderColor = System.Drawing.Color.Black;
            this.Line15.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line15.BorderWidth = 1F;
            this.Line15.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line15.ForeColor = System.Drawing.Color.Black;
            this.Line15.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line15.LocationFloat = new DevExpress.Utils.PointFloat(5.208333F, 0F);
            this.Line15.Name = "Line15";
            this.Line15.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line15.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // Line16
            // 
            this.Line16.BackColor = System.Drawing.Color.White;
            this.Line16.BorderColor = System.Drawing.Color.Black;
            this.Line16.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line16.BorderWidth = 1F;
            this.Line16.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line16.ForeColor = System.Drawing.Color.Black;
            this.Line16.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line16.LocationFloat = new DevExpress.Utils.PointFloat(790F, 0F);
            this.Line16.Name = "Line16";
            this.Line16.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line16.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Line24
            // 
            this.Line24.BackColor = System.Drawing.Color.White;
            this.Line24.BorderColor = System.Drawing.Color.Black;
            this.Line24.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line24.BorderWidth = 1F;
            this.Line24.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line24.ForeColor = System.Drawing.Color.Black;
            this.Line24.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line24.LocationFloat = new DevExpress.Utils.PointFloat(375F, 0F);
            this.Line24.Name = "Line24";
            this.Line24.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line24.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // tents1
            // 
            this.tents1.BackColor = System.Drawing.Color.White;
            this.tents1.BorderColor = System.Drawing.Color.Black;
            this.tents1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.tents1.BorderWidth = 1F;
            this.tents1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "tents")});
            this.tents1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tents1.ForeColor = System.Drawing.Color.Black;
            this.tents1.LocationFloat = new DevExpress.Utils.PointFloat(125F, 5F);
            this.tents1.Name = "tents1";
            this.tents1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tents1.SizeF = new System.Drawing.SizeF(245F, 15.97222F);
            this.tents1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // mats1
            // 
            this.mats1.BackColor = System.Drawing.Color.White;
            this.mats1.BorderColor = System.Drawing.Color.Black;
            this.mats1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.mats1.BorderWidth = 1F;
            this.mats1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "mats")});
            this.mats1.Font = new System.Drawing.Font("Arial", 8F);
            this.mats1.ForeColor = System.Drawing.Color.Black;
            this.mats1.LocationFloat = new DevExpress.Utils.PointFloat(40F, 5F);
            this.mats1.Name = "mats1";
            this.mats1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.mats1.SizeF = new System.Drawing.SizeF(75F, 12.98611F);
            this.mats1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // model1
            // 
            this.model1.BackColor = System.Drawing.Color.White;
            this.model1.BorderColor = System.Drawing.Color.Black;
            this.model1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.model1.BorderWidth = 1F;
            this.model1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "model")});
            this.model1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.model1.ForeColor = System.Drawing.Color.Black;
            this.model1.LocationFloat = new DevExpress.Utils.PointFloat(380F, 5F);
            this.model1.Name = "model1";
            this.model1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.model1.SizeF = new System.Drawing.SizeF(120F, 15.97222F);
            this.model1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // tennh1
            // 
            this.tennh1.BackColor = System.Drawing.Color.White;
            this.tennh1.BorderColor = System.Drawing.Color.Black;
            this.tennh1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.tennh1.BorderWidth = 1F;
            this.tennh1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "tennh")});
            this.tennh1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tennh1.ForeColor = System.Drawing.Color.Black;
            this.tennh1.LocationFloat = new DevExpress.Utils.PointFloat(510F, 5F);
            this.tennh1.Name = "tennh1";
            this.tennh1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tennh1.SizeF = new System.Drawing.SizeF(120F, 15.97222F);
            this.tennh1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // tinhtrang1
            // 
            this.tinhtrang1.BackColor = System.Drawing.Color.White;
            this.tinhtrang1.BorderColor = System.Drawing.Color.Black;
            this.tinhtrang1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.tinhtrang1.BorderWidth = 1F;
            this.tinhtrang1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "tinhtrang")});
            this.tinhtrang1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tinhtrang1.ForeColor = System.Drawing.Color.Black;
            this.tinhtrang1.LocationFloat = new DevExpress.Utils.PointFloat(700F, 5F);
            this.tinhtrang1.Name = "tinhtrang1";
            this.tinhtrang1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tinhtrang1.SizeF = new System.Drawing.SizeF(85F, 15.97222F);
            this.tinhtrang1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // RTotal01
            // 
            this.RTotal01.BackColor = System.Drawing.Color.White;
            this.RTotal01.BorderColor = System.Drawing.Color.Black;
            this.RTotal01.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.RTotal01.BorderWidth = 1F;
            this.RTotal01.CanGrow = false;
            this.RTotal01.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "tents")});
            this.RTotal01.Font = new System.Drawing.Font("Arial", 8F);
            this.RTotal01.ForeColor = System.Drawing.Color.Black;
            this.RTotal01.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5F);
            this.RTotal01.Name = "RTotal01";
            this.RTotal01.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RTotal01.SizeF = new System.Drawing.SizeF(20F, 12.98611F);
            xrSummary1.Func = DevExpress.XtraReports.UI.SummaryFunc.Count;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            this.RTotal01.Summary = xrSummary1;
            this.RTotal01.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // namsd1
            // 
            this.namsd1.BackColor = System.Drawing.Color.White;
            this.namsd1.BorderColor = System.Drawing.Color.Black;
            this.namsd1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.namsd1.BorderWidth = 1F;
            this.namsd1.CanGrow = false;
            this.namsd1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "namsd")});
            this.namsd1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.namsd1.ForeColor = System.Drawing.Color.Black;
            this.namsd1.LocationFloat = new DevExpress.Utils.PointFloat(640F, 5F);
            this.namsd1.Name = "namsd1";
            this.namsd1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.namsd1.SizeF = new System.Drawing.SizeF(50F, 15.97222F);
            this.namsd1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line9
            // 
            this.Line9.BackColor = System.Drawing.Color.White;
            this.Line9.BorderColor = System.Drawing.Color.Black;
            this.Line9.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line9.BorderWidth = 1F;
            this.Line9.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line9.ForeColor = System.Drawing.Color.Black;
            this.Line9.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line9.LocationFloat = new DevExpress.Utils.PointFloat(635F, 0F);
            this.Line9.Name = "Line9";
            this.Line9.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line9.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // groupHeaderBand1
            // 
            this.groupHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.GroupNametendvsd1,
            this.Line3,
            this.Line4,
            this.Line6});
            this.groupHeaderBand1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("tendvsd", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand1.HeightF = 48F;
            this.groupHeaderBand1.KeepTogether = true;
            this.groupHeaderBand1.Name = "groupHeaderBand1";
            this.groupHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.groupHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupNametendvsd1
            // 
            this.GroupNametendvsd1.BackColor = System.Drawing.Color.White;
            this.GroupNametendvsd1.BorderColor = System.Drawing.Color.Black;
            this.GroupNametendvsd1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.GroupNametendvsd1.BorderWidth = 1F;
            this.GroupNametendvsd1.CanGrow = false;
            this.GroupNametendvsd1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "tendvsd")});
            this.GroupNametendvsd1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.GroupNametendvsd1.ForeColor = System.Drawing.Color.Black;
            this.GroupNametendvsd1.LocationFloat = new DevExpress.Utils.PointFloat(13.61111F, 5.833333F);
            this.GroupNametendvsd1.Name = "GroupNametendvsd1";
            this.GroupNametendvsd1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.GroupNametendvsd1.SizeF = new System.Drawing.SizeF(435F, 15.97222F);
            this.GroupNametendvsd1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line3
            // 
            this.Line3.BackColor = System.Drawing.Color.White;
            this.Line3.BorderColor = System.Drawing.Color.Black;
            this.Line3.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line3.BorderWidth = 1F;
            this.Line3.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line3.ForeColor = System.Drawing.Color.Black;
            this.Line3.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line3.LocationFloat = new DevExpress.Utils.PointFloat(5F, 0F);
            this.Line3.Name = "Line3";
            this.Line3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line3.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // Line4
            // 
            this.Line4.BackColor = System.Drawing.Color.White;
            this.Line4.BorderColor = System.Drawing.Color.Black;
            this.Line4.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line4.BorderWidth = 1F;
            this.Line4.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line4.ForeColor = System.Drawing.Color.Black;
            this.Line4.LocationFloat = new DevExpress.Utils.PointFloat(5F, 25F);
            this.Line4.Name = "Line4";
            this.Line4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line4.SizeF = new System.Drawing.SizeF(785F, 2F);
            // 
            // Line6
            // 
            this.Line6.BackColor = System.Drawing.Color.White;
            this.Line6.BorderColor = System.Drawing.Color.Black;
            this.Line6.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line6.BorderWidth = 1F;
            this.Line6.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line6.ForeColor = System.Drawing.Color.Black;
            this.Line6.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line6.LocationFloat = new DevExpress.Utils.PointFloat(790F, 0F);
            this.Line6.Name = "Line6";
            this.Line6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line6.SizeF = new System.Drawing.SizeF(2F, 24.93056F);
            // 
            // groupFooterBand1
            // 
            this.groupFooterBand1.HeightF = 0F;
            this.groupFooterBand1.KeepTogether = true;
            this.groupFooterBand1.Name = "groupFooterBand1";
            this.groupFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.groupFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // reportHeaderBand1
            // 
            this.reportHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.TenBV1,
            this.SoPhieu1,
            this.TenPhieu1,
            this.SoYTe1});
            this.reportHeaderBand1.HeightF = 116F;
            this.reportHeaderBand1.KeepTogether = true;
            this.reportHeaderBand1.Name = "reportHeaderBand1";
            this.reportHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TenBV1
            // 
            this.TenBV1.BackColor = System.Drawing.Color.White;
            this.TenBV1.BorderColor = System.Drawing.Color.Black;
            this.TenBV1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.TenBV1.BorderWidth = 1F;
            this.TenBV1.CanGrow = false;
            this.TenBV1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.TenBV, "Text", "")});
            this.TenBV1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TenBV1.ForeColor = System.Drawing.Color.Black;
            this.TenBV1.LocationFloat = new DevExpress.Utils.PointFloat(15F, 30F);
            this.TenBV1.Name = "TenBV1";
            this.TenBV1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.TenBV1.SizeF = new System.Drawing.SizeF(240F, 15.69444F);
            this.TenBV1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TenBV
            // 
            this.TenBV.Description = null;
            this.TenBV.Name = "TenBV";
            this.TenBV.Visible = false;
            // 
            // SoPhieu1
            // 
            this.SoPhieu1.BackColor = System.Drawing.Color.White;
            this.SoPhieu1.BorderColor = System.Drawing.Color.Black;
            this.SoPhieu1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.SoPhieu1.BorderWidth = 1F;
            this.SoPhieu1.CanGrow = false;
            this.SoPhieu1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ThoiGianBaoCao, "Text", "")});
            this.SoPhieu1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.SoPhieu1.ForeColor = System.Drawing.Color.Black;
            this.SoPhieu1.LocationFloat = new DevExpress.Utils.PointFloat(125F, 90F);
            this.SoPhieu1.Name = "SoPhieu1";
            this.SoPhieu1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.SoPhieu1.SizeF = new System.Drawing.SizeF(595F, 21.66667F);
            this.SoPhieu1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ThoiGianBaoCao
            // 
            this.ThoiGianBaoCao.Description = null;
            this.ThoiGianBaoCao.Name = "ThoiGianBaoCao";
            this.ThoiGianBaoCao.Visible = false;
            // 
            // TenPhieu1
            // 
            this.TenPhieu1.BackColor = System.Drawing.Color.White;
            this.TenPhieu1.BorderColor = System.Drawing.Color.Black;
            this.TenPhieu1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.TenPhieu1.BorderWidth = 1F;
            this.TenPhieu1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.TenBaoCao, "Text", "")});
            this.TenPhieu1.Font = new System.Drawing.Font("Times New Roman", 14F, System.Drawing.FontStyle.Bold);
            this.TenPhieu1.ForeColor = System.Drawing.Color.Black;
            this.TenPhieu1.LocationFloat = new DevExpress.Utils.PointFloat(125F, 60F);
            this.TenPhieu1.Name = "TenPhieu1";
            this.TenPhieu1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.TenPhieu1.SizeF = new System.Drawing.SizeF(595F, 22.98611F);
            this.TenPhieu1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // TenBaoCao
            // 
            this.TenBaoCao.Description = null;
            this.TenBaoCao.Name = "TenBaoCao";
            this.TenBaoCao.Visible = false;
            // 
            // SoYTe1
            // 
            this.SoYTe1.BackColor = System.Drawing.Color.White;
            this.SoYTe1.BorderColor = System.Drawing.Color.Black;
            this.SoYTe1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.SoYTe1.BorderWidth = 1F;
            this.SoYTe1.CanGrow = false;
            this.SoYTe1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.SoYTe, "Text", "")});
            this.SoYTe1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.SoYTe1.ForeColor = System.Drawing.Color.Black;
            this.SoYTe1.LocationFloat = new DevExpress.Utils.PointFloat(15F, 5F);
            this.SoYTe1.Name = "SoYTe1";
            this.SoYTe1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.SoYTe1.SizeF = new System.Drawing.SizeF(240F, 15.69444F);
            this.SoYTe1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // SoYTe
            // 
            this.SoYTe.Description = null;
            this.SoYTe.Name = "SoYTe";
            this.SoYTe.Visible = false;
            // 
            // pageHeaderBand1
            // 
            this.pageHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Text6,
            this.Text7,
            this.Text8,
            this.Text14,
            this.Text5,
            this.Line18,
            this.Line20,
            this.Line21,
            this.Text11,
            this.Line22,
            this.Line23,
            this.Text2,
            this.Line8});
            this.pageHeaderBand1.HeightF = 25F;
            this.pageHeaderBand1.Name = "pageHeaderBand1";
            this.pageHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text6
            // 
            this.Text6.BackColor = System.Drawing.Color.White;
            this.Text6.BorderColor = System.Drawing.Color.Black;
            this.Text6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text6.BorderWidth = 1F;
            this.Text6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text6.ForeColor = System.Drawing.Color.Black;
            this.Text6.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5F);
            this.Text6.Name = "Text6";
            this.Text6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text6.SizeF = new System.Drawing.SizeF(25F, 15F);
            this.Text6.Text = "STT";
            this.Text6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text7
            // 
            this.Text7.BackColor = System.Drawing.Color.White;
            this.Text7.BorderColor = System.Drawing.Color.Black;
            this.Text7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text7.BorderWidth = 1F;
            this.Text7.CanGrow = false;
            this.Text7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text7.ForeColor = System.Drawing.Color.Black;
            this.Text7.LocationFloat = new DevExpress.Utils.PointFloat(125F, 5F);
            this.Text7.Name = "Text7";
            this.Text7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text7.SizeF = new System.Drawing.SizeF(250F, 16.66667F);
            this.Text7.Text = "Tên tài sản";
            this.Text7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text8
            // 
            this.Text8.BackColor = System.Drawing.Color.White;
            this.Text8.BorderColor = System.Drawing.Color.Black;
            this.Text8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text8.BorderWidth = 1F;
            this.Text8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text8.ForeColor = System.Drawing.Color.Black;
            this.Text8.LocationFloat = new DevExpress.Utils.PointFloat(40F, 5F);
            this.Text8.Name = "Text8";
            this.Text8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text8.SizeF = new System.Drawing.SizeF(75F, 13.47222F);
            this.Text8.Text = "Mã tài sản";
            this.Text8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text14
            // 
            this.Text14.BackColor = System.Drawing.Color.White;
            this.Text14.BorderColor = System.Drawing.Color.Black;
            this.Text14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text14.BorderWidth = 1F;
            this.Text14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text14.ForeColor = System.Drawing.Color.Black;
            this.Text14.LocationFloat = new DevExpress.Utils.PointFloat(380F, 5F);
            this.Text14.Name = "Text14";
            this.Text14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text14.SizeF = new System.Drawing.SizeF(120F, 13.47222F);
            this.Text14.Text = "Model";
            this.Text14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text5
            // 
            this.Text5.BackColor = System.Drawing.Color.White;
            this.Text5.BorderColor = System.Drawing.Color.Black;
            this.Text5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text5.BorderWidth = 1F;
            this.Text5.CanGrow = false;
            this.Text5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text5.ForeColor = System.Drawing.Color.Black;
            this.Text5.LocationFloat = new DevExpress.Utils.PointFloat(705F, 5F);
            this.Text5.Name = "Text5";
            this.Text5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text5.SizeF = new System.Drawing.SizeF(80F, 16.66667F);
            this.Text5.Text = "Tình trạng";
            this.Text5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Line18
            // 
            this.Line18.BackColor = System.Drawing.Color.White;
            this.Line18.BorderColor = System.Drawing.Color.Black;
            this.Line18.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line18.BorderWidth = 1F;
            this.Line18.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line18.ForeColor = System.Drawing.Color.Black;
            this.Line18.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line18.LocationFloat = new DevExpress.Utils.PointFloat(695.1389F, 0F);
            this.Line18.Name = "Line18";
            this.Line18.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line18.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Line20
            // 
            this.Line20.BackColor = System.Drawing.Color.White;
            this.Line20.BorderColor = System.Drawing.Color.Black;
            this.Line20.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line20.BorderWidth = 1F;
            this.Line20.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line20.ForeColor = System.Drawing.Color.Black;
            this.Line20.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line20.LocationFloat = new DevExpress.Utils.PointFloat(505F, 0F);
            this.Line20.Name = "Line20";
            this.Line20.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line20.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Line21
            // 
            this.Line21.BackColor = System.Drawing.Color.White;
            this.Line21.BorderColor = System.Drawing.Color.Black;
            this.Line21.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line21.BorderWidth = 1F;
            this.Line21.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line21.ForeColor = System.Drawing.Color.Black;
            this.Line21.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line21.LocationFloat = new DevExpress.Utils.PointFloat(375F, 0F);
            this.Line21.Name = "Line21";
            this.Line21.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line21.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Text11
            // 
            this.Text11.BackColor = System.Drawing.Color.White;
            this.Text11.BorderColor = System.Drawing.Color.Black;
            this.Text11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text11.BorderWidth = 1F;
            this.Text11.CanGrow = false;
            this.Text11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text11.ForeColor = System.Drawing.Color.Black;
            this.Text11.LocationFloat = new DevExpress.Utils.PointFloat(510F, 5F);
            this.Text11.Name = "Text11";
            this.Text11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text11.SizeF = new System.Drawing.SizeF(120F, 16.66667F);
            this.Text11.Text = "Hãng sản xuất";
            this.Text11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Line22
            // 
            this.Line22.BackColor = System.Drawing.Color.White;
            this.Line22.BorderColor = System.Drawing.Color.Black;
            this.Line22.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line22.BorderWidth = 1F;
            this.Line22.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line22.ForeColor = System.Drawing.Color.Black;
            this.Line22.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line22.LocationFloat = new DevExpress.Utils.PointFloat(35F, 0F);
            this.Line22.Name = "Line22";
            this.Line22.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line22.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Line23
            // 
            this.Line23.BackColor = System.Drawing.Color.White;
            this.Line23.BorderColor = System.Drawing.Color.Black;
            this.Line23.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line23.BorderWidth = 1F;
            this.Line23.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line23.ForeColor = System.Drawing.Color.Black;
            this.Line23.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line23.LocationFloat = new DevExpress.Utils.PointFloat(120F, 0F);
            this.Line23.Name = "Line23";
            this.Line23.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line23.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // Text2
            // 
            this.Text2.BackColor = System.Drawing.Color.White;
            this.Text2.BorderColor = System.Drawing.Color.Black;
            this.Text2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text2.BorderWidth = 1F;
            this.Text2.CanGrow = false;
            this.Text2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Text2.ForeColor = System.Drawing.Color.Black;
            this.Text2.LocationFloat = new DevExpress.Utils.PointFloat(635F, 5F);
            this.Text2.Name = "Text2";
            this.Text2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text2.SizeF = new System.Drawing.SizeF(55F, 15.97222F);
            this.Text2.Text = "Năm sử dụng";
            this.Text2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Line8
            // 
            this.Line8.BackColor = System.Drawing.Color.White;
            this.Line8.BorderColor = System.Drawing.Color.Black;
            this.Line8.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line8.BorderWidth = 1F;
            this.Line8.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line8.ForeColor = System.Drawing.Color.Black;
            this.Line8.LineDirection = DevExpress.XtraReports.UI.LineDirection.Vertical;
            this.Line8.LocationFloat = new DevExpress.Utils.PointFloat(634.7222F, 0F);
            this.Line8.Name = "Line8";
            this.Line8.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line8.SizeF = new System.Drawing.SizeF(2F, 25F);
            // 
            // reportFooterBand1
            // 
            this.reportFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ngaythang1,
            this.Text3,
            this.Text4});
            this.reportFooterBand1.HeightF = 109F;
            this.reportFooterBand1.KeepTogether = true;
            this.reportFooterBand1.Name = "reportFooterBand1";
            this.reportFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ngaythang1
            // 
            this.ngaythang1.BackColor = System.Drawing.Color.White;
            this.ngaythang1.BorderColor = System.Drawing.Color.Black;
            this.ngaythang1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ngaythang1.BorderWidth = 1F;
            this.ngaythang1.CanGrow = false;
            this.ngaythang1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ngaythang, "Text", "")});
            this.ngaythang1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ngaythang1.ForeColor = System.Drawing.Color.Black;
            this.ngaythang1.LocationFloat = new DevExpress.Utils.PointFloat(575F, 30F);
            this.ngaythang1.Name = "ngaythang1";
            this.ngaythang1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ngaythang1.SizeF = new System.Drawing.SizeF(210.2083F, 15F);
            this.ngaythang1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ngaythang
            // 
            this.ngaythang.Description = null;
            this.ngaythang.Name = "ngaythang";
            this.ngaythang.Visible = false;
            // 
            // Text3
            // 
            this.Text3.BackColor = System.Drawing.Color.White;
            this.Text3.BorderColor = System.Drawing.Color.Black;
            this.Text3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text3.BorderWidth = 1F;
            this.Text3.CanGrow = false;
            this.Text3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text3.ForeColor = System.Drawing.Color.Black;
            this.Text3.LocationFloat = new DevExpress.Utils.PointFloat(575F, 50F);
            this.Text3.Name = "Text3";
            this.Text3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text3.SizeF = new System.Drawing.SizeF(210F, 16.66667F);
            this.Text3.Text = "Người lập";
            this.Text3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text4
            // 
            this.Text4.BackColor = System.Drawing.Color.White;
            this.Text4.BorderColor = System.Drawing.Color.Black;
            this.Text4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text4.BorderWidth = 1F;
            this.Text4.CanGrow = false;
            this.Text4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Text4.ForeColor = System.Drawing.Color.Black;
            this.Text4.LocationFloat = new DevExpress.Utils.PointFloat(15F, 50F);
            this.Text4.Name = "Text4";
            this.Text4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text4.SizeF = new System.Drawing.SizeF(210F, 16.66667F);
            this.Text4.Text = "Trưởng đơn vị";
            this.Text4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // pageFooterBand1
            // 
            this.pageFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.PageNumber1,
            this.TotalPageCount1,
            this.Text1,
            this.Text18});
            this.pageFooterBand1.HeightF = 34F;
            this.pageFooterBand1.Name = "pageFooterBand1";
            this.pageFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageNumber1
            // 
            this.PageNumber1.BackColor = System.Drawing.Color.White;
            this.PageNumber1.BorderColor = System.Drawing.Color.Black;
            this.PageNumber1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.PageNumber1.BorderWidth = 1F;
            this.PageNumber1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PageNumber1.ForeColor = System.Drawing.Color.Black;
            this.PageNumber1.LocationFloat = new DevExpress.Utils.PointFloat(735F, 5F);
            this.PageNumber1.Name = "PageNumber1";
            this.PageNumber1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.PageNumber1.PageInfo = DevExpress.XtraPrinting.PageInfo.Number;
            this.PageNumber1.SizeF = new System.Drawing.SizeF(24.65278F, 13.33333F);
            this.PageNumber1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // TotalPageCount1
            // 
            this.TotalPageCount1.BackColor = System.Drawing.Color.White;
            this.TotalPageCount1.BorderColor = System.Drawing.Color.Black;
            this.TotalPageCount1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.TotalPageCount1.BorderWidth = 1F;
            this.TotalPageCount1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TotalPageCount1.ForeColor = System.Drawing.Color.Black;
            this.TotalPageCount1.LocationFloat = new DevExpress.Utils.PointFloat(765F, 5F);
            this.TotalPageCount1.Name = "TotalPageCount1";
            this.TotalPageCount1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.TotalPageCount1.PageInfo = DevExpress.XtraPrinting.PageInfo.Total;
            this.TotalPageCount1.SizeF = new System.Drawing.SizeF(23.68056F, 13.33333F);
            this.TotalPageCount1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text1
            // 
            this.Text1.BackColor = System.Drawing.Color.White;
            this.Text1.BorderColor = System.Drawing.Color.Black;
            this.Text1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text1.BorderWidth = 1F;
            this.Text1.CanGrow = false;
            this.Text1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text1.ForeColor = System.Drawing.Color.Black;
            this.Text1.LocationFloat = new DevExpress.Utils.PointFloat(760F, 5F);
            this.Text1.Name = "Text1";
            this.Text1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text1.SizeF = new System.Drawing.SizeF(5F, 15.69444F);
            this.Text1.Text = "/";
            this.Text1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text18
            // 
            this.Text18.BackColor = System.Drawing.Color.White;
            this.Text18.BorderColor = System.Drawing.Color.Black;
            this.Text18.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text18.BorderWidth = 1F;
            this.Text18.CanGrow = false;
            this.Text18.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Text18.ForeColor = System.Drawing.Color.Black;
            this.Text18.LocationFloat = new DevExpress.Utils.PointFloat(705F, 5F);
            this.Text18.Name = "Text18";
            this.Text18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text18.SizeF = new System.Drawing.SizeF(30F, 16.66667F);
            this.Text18.Text = "Trang";
            this.Text18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // Box2
            // 
            this.Box2.BorderColor = System.Drawing.Color.Black;
            this.Box2.BorderWidth = 1F;
            this.Box2.EndBand = this.pageHeaderBand1;
            this.Box2.EndPointFloat = new DevExpress.Utils.PointFloat(5F, 25.69444F);
            this.Box2.LocationFloat = new DevExpress.Utils.PointFloat(5F, 0F);
            this.Box2.Name = "Box2";
            this.Box2.StartBand = this.pageHeaderBand1;
            this.Box2.StartPointFloat = new DevExpress.Utils.PointFloat(5F, 0F);
            this.Box2.WidthF = 785.625F;
            // 
            // DonVi
            // 
            this.DonVi.Description = null;
            this.DonVi.Name = "DonVi";
            this.DonVi.Visible = false;
            // 
            // BGD
            // 
            this.BGD.Description = null;
            this.BGD.Name = "BGD";
            this.BGD.Visible = false;
            // 
            // nguoigiao
            // 
            this.nguoigiao.Description = null;
            this.nguoigiao.Name = "nguoigiao";
            this.nguoigiao.Visible = false;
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
            // xtraTinhHinhThietBi
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand1,
            this.groupHeaderBand1,
            this.groupFooterBand1,
            this.reportHeaderBand1,
            this.pageHeaderBand1,
            this.reportFooterBand1,
            this.pageFooterBand1,
            this.topMarginBand1,
            this.bottomMarginBand1});
            this.CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] {
            this.Box2});
            this.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.TenBV,
            this.DonVi,
            this.ThoiGianBaoCao,
            this.TenBaoCao,
            this.ngaythang,
            this.BGD,
            this.nguoigiao,
            this.SoYTe});
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
