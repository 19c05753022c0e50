/*
 * Lays out a DevExpress report with page margins, a report header and footer, a main detail band
 * and five detail-report bands at levels 0 to 4. The constructor calls InitializeComponent, which
 * creates every band and label, sets their sizes and positions, then adds all bands to the report
 * between BeginInit and EndInit. Each label shows the text xrLabel1, and Detail5 holds no control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace LORDELIX.BaoCao.xReports
{
    public class xtraCDTV02 : XtraReport
    {
        DetailBand Detail;
        TopMarginBand TopMargin;
        BottomMarginBand BottomMargin;
        ReportHeaderBand ReportHeader;
        ReportFooterBand ReportFooter;
        DetailReportBand DetailReport;
        DetailBand Detail1;
        ReportHeaderBand ReportHeader1;
        DetailReportBand DetailReport1;
        DetailBand Detail2;
        ReportHeaderBand ReportHeader2;
        DetailReportBand DetailReport2;
        DetailBand Detail3;
        DetailReportBand DetailReport3;
        DetailBand Detail4;
        ReportHeaderBand ReportHeader3;
        ReportHeaderBand ReportHeader4;
        DetailReportBand DetailReport4;
        DetailBand Detail5;
        ReportHeaderBand ReportHeader5;
        XRLabel xrLabel2;
        XRLabel xrLabel4;
        XRLabel xrLabel3;
        XRLabel xrLabel6;
        XRLabel xrLabel5;
        XRLabel xrLabel8;
        XRLabel xrLabel7;
        XRLabel xrLabel10;
        XRLabel xrLabel9;
        XRLabel xrLabel11;

        /// <summary>
        /// Nothing here assigns this container, so it stays null and Dispose only passes through to
        /// the base report.
        /// </summary>
        private IContainer components = null;
        public xtraCDTV02()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            ReportHeader1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail2 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            ReportHeader2 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail3 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            ReportHeader3 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            DetailReport3 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail4 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            ReportHeader4 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            DetailReport4 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail5 = new DevExpress.XtraReports.UI.DetailBand();
            ReportHeader5 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2});
            Detail.HeightF = 100F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel2.Text = "xrLabel1";
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 28F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 27F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            ReportHeader.HeightF = 140.625F;
            ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            ReportFooter.HeightF = 100F;
            ReportFooter.Name = "ReportFooter";
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.ReportHeader1});
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel4});
            Detail1.HeightF = 100F;
            Detail1.Name = "Detail1";
            // 
            // xrLabel4
            // 
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 20.41664F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel4.Text = "xrLabel1";
            // 
            // ReportHeader1
            // 
            ReportHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel3});
            ReportHeader1.HeightF = 100F;
            ReportHeader1.Name = "ReportHeader1";
            // 
            // xrLabel3
            // 
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel3.Text = "xrLabel1";
            // 
            // DetailReport1
            // 
            DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail2,
            this.ReportHeader2});
            DetailReport1.Level = 1;
            DetailReport1.Name = "DetailReport1";
            // 
            // Detail2
            // 
            Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel6});
            Detail2.HeightF = 100F;
            Detail2.Name = "Detail2";
            // 
            // xrLabel6
            // 
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 9.999974F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel6.Text = "xrLabel1";
            // 
            // ReportHeader2
            // 
            ReportHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel5});
            ReportHeader2.HeightF = 100F;
            ReportHeader2.Name = "ReportHeader2";
            // 
            // xrLabel5
            // 
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 9.999974F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel5.Text = "xrLabel1";
            // 
            // DetailReport2
            // 
            DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail3,
            this.ReportHeader3});
            DetailReport2.Level = 2;
            DetailReport2.Name = "DetailReport2";
            // 
            // Detail3
            // 
            Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel8});
            Detail3.HeightF = 100F;
            Detail3.Name = "Detail3";
            // 
            // xrLabel8
            // 
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 24.58331F);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel8.Text = "xrLabel1";
            // 
            // ReportHeader3
            // 
            ReportHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel7});
            ReportHeader3.HeightF = 100F;
            ReportHeader3.Name = "ReportHeader3";
            // 
            // xrLabel7
            // 
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel7.Text = "xrLabel1";
            // 
            // DetailReport3
            // 
            DetailReport3.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail4,
            this.ReportHeader4});
            DetailReport3.Level = 3;
            DetailReport3.Name = "DetailReport3";
            // 
            // Detail4
            // 
            Detail4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel10});
            Detail4.HeightF = 100F;
            Detail4.Name = "Detail4";
            // 
            // xrLabel10
            // 
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(28.75001F, 29.79164F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel10.Text = "xrLabel1";
            // 
            // ReportHeader4
            // 
            ReportHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel9});
            ReportHeader4.HeightF = 100F;
            ReportHeader4.Name = "ReportHeader4";
            // 
            // xrLabel9
            // 
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 9.999974F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel9.Text = "xrLabel1";
            // 
            // DetailReport4
            // 
            DetailReport4.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail5,
            this.ReportHeader5});
            DetailReport4.Level = 4;
            DetailReport4.Name = "DetailReport4";
            // 
            // Detail5
            // 
            Detail5.HeightF = 100F;
            Detail5.Name = "Detail5";
            // 
            // ReportHeader5
            // 
            ReportHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel11});
            ReportHeader5.HeightF = 100F;
            ReportHeader5.Name = "ReportHeader5";
            // 
            // xrLabel11
            // 
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel11.Text = "xrLabel1";
            // 
            // xtraCDTV02
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            ReportHeader,
            ReportFooter,
            DetailReport,
            DetailReport1,
            DetailReport2,
            DetailReport3,
            DetailReport4});
            this.Margins = new System.Drawing.Printing.Margins(49, 67, 28, 27);
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
