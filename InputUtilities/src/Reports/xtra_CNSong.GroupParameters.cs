/*
 * Styles two dashed gray lines and rows of fixed-size labels, binding each label's Text to its own
 * report parameter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Mime;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

namespace InputUtilities.EMR.Reports
{
    public partial class xtra_CNSong : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Only sets properties, so every control and parameter it touches must already be
        /// constructed before this runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.Line94.BorderWidth = 1F;
            this.Line94.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line94.ForeColor = System.Drawing.Color.Gray;
            this.Line94.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line94.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 517.6389F);
            this.Line94.Name = "Line94";
            this.Line94.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line94.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            this.Line95.BackColor = System.Drawing.Color.White;
            this.Line95.BorderColor = System.Drawing.Color.Gray;
            this.Line95.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line95.BorderWidth = 1F;
            this.Line95.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line95.ForeColor = System.Drawing.Color.Gray;
            this.Line95.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line95.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 524.4445F);
            this.Line95.Name = "Line95";
            this.Line95.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line95.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            this.groupALabel1.BackColor = System.Drawing.Color.White;
            this.groupALabel1.BorderColor = System.Drawing.Color.Black;
            this.groupALabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel1.BorderWidth = 1F;
            this.groupALabel1.CanGrow = false;
            this.groupALabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam1, "Text", "")});
            this.groupALabel1.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel1.ForeColor = System.Drawing.Color.Black;
            this.groupALabel1.LocationFloat = new DevExpress.Utils.PointFloat(140F, 11.66667F);
            this.groupALabel1.Name = "ng11";
            this.groupALabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel1.SizeF = new System.Drawing.SizeF(56.38889F, 16.66667F);
            this.groupALabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam1
            // 
            this.groupAParam1.Description = "Enter ng1:";
            this.groupAParam1.Name = "ng1";
            this.groupALabel2.BackColor = System.Drawing.Color.White;
            this.groupALabel2.BorderColor = System.Drawing.Color.Black;
            this.groupALabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel2.BorderWidth = 1F;
            this.groupALabel2.CanGrow = false;
            this.groupALabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam2, "Text", "")});
            this.groupALabel2.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel2.ForeColor = System.Drawing.Color.Black;
            this.groupALabel2.LocationFloat = new DevExpress.Utils.PointFloat(210F, 11.66667F);
            this.groupALabel2.Name = "ng21";
            this.groupALabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel2.SizeF = new System.Drawing.SizeF(56.38889F, 16.66667F);
            this.groupALabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam2
            // 
            this.groupAParam2.Description = "Enter ng2:";
            this.groupAParam2.Name = "ng2";
            this.groupALabel3.BackColor = System.Drawing.Color.White;
            this.groupALabel3.BorderColor = System.Drawing.Color.Black;
            this.groupALabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel3.BorderWidth = 1F;
            this.groupALabel3.CanGrow = false;
            this.groupALabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam3, "Text", "")});
            this.groupALabel3.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel3.ForeColor = System.Drawing.Color.Black;
            this.groupALabel3.LocationFloat = new DevExpress.Utils.PointFloat(277.0833F, 11.66667F);
            this.groupALabel3.Name = "ng31";
            this.groupALabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel3.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupALabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam3
            // 
            this.groupAParam3.Description = "Enter ng3:";
            this.groupAParam3.Name = "ng3";
            this.groupALabel4.BackColor = System.Drawing.Color.White;
            this.groupALabel4.BorderColor = System.Drawing.Color.Black;
            this.groupALabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel4.BorderWidth = 1F;
            this.groupALabel4.CanGrow = false;
            this.groupALabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam4, "Text", "")});
            this.groupALabel4.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel4.ForeColor = System.Drawing.Color.Black;
            this.groupALabel4.LocationFloat = new DevExpress.Utils.PointFloat(348.0555F, 10.69444F);
            this.groupALabel4.Name = "ng41";
            this.groupALabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel4.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupALabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam4
            // 
            this.groupAParam4.Description = "Enter ng4:";
            this.groupAParam4.Name = "ng4";
            this.groupALabel5.BackColor = System.Drawing.Color.White;
            this.groupALabel5.BorderColor = System.Drawing.Color.Black;
            this.groupALabel5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel5.BorderWidth = 1F;
            this.groupALabel5.CanGrow = false;
            this.groupALabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam5, "Text", "")});
            this.groupALabel5.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel5.ForeColor = System.Drawing.Color.Black;
            this.groupALabel5.LocationFloat = new DevExpress.Utils.PointFloat(414.1667F, 10.69444F);
            this.groupALabel5.Name = "ng51";
            this.groupALabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel5.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupALabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam5
            // 
            this.groupAParam5.Description = "Enter ng5:";
            this.groupAParam5.Name = "ng5";
            this.groupALabel6.BackColor = System.Drawing.Color.White;
            this.groupALabel6.BorderColor = System.Drawing.Color.Black;
            this.groupALabel6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel6.BorderWidth = 1F;
            this.groupALabel6.CanGrow = false;
            this.groupALabel6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam6, "Text", "")});
            this.groupALabel6.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel6.ForeColor = System.Drawing.Color.Black;
            this.groupALabel6.LocationFloat = new DevExpress.Utils.PointFloat(485.1389F, 10.69444F);
            this.groupALabel6.Name = "ng61";
            this.groupALabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel6.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupALabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam6
            // 
            this.groupAParam6.Description = "Enter ng6:";
            this.groupAParam6.Name = "ng6";
            this.groupALabel7.BackColor = System.Drawing.Color.White;
            this.groupALabel7.BorderColor = System.Drawing.Color.Black;
            this.groupALabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel7.BorderWidth = 1F;
            this.groupALabel7.CanGrow = false;
            this.groupALabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam7, "Text", "")});
            this.groupALabel7.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel7.ForeColor = System.Drawing.Color.Black;
            this.groupALabel7.LocationFloat = new DevExpress.Utils.PointFloat(552.2222F, 10.69444F);
            this.groupALabel7.Name = "ng71";
            this.groupALabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel7.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupALabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam7
            // 
            this.groupAParam7.Description = "Enter ng7:";
            this.groupAParam7.Name = "ng7";
            this.groupALabel8.BackColor = System.Drawing.Color.White;
            this.groupALabel8.BorderColor = System.Drawing.Color.Black;
            this.groupALabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel8.BorderWidth = 1F;
            this.groupALabel8.CanGrow = false;
            this.groupALabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam8, "Text", "")});
            this.groupALabel8.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel8.ForeColor = System.Drawing.Color.Black;
            this.groupALabel8.LocationFloat = new DevExpress.Utils.PointFloat(624.1667F, 10.69444F);
            this.groupALabel8.Name = "ng81";
            this.groupALabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel8.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupALabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam8
            // 
            this.groupAParam8.Description = "Enter ng8:";
            this.groupAParam8.Name = "ng8";
            this.groupALabel9.BackColor = System.Drawing.Color.White;
            this.groupALabel9.BorderColor = System.Drawing.Color.Black;
            this.groupALabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupALabel9.BorderWidth = 1F;
            this.groupALabel9.CanGrow = false;
            this.groupALabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupAParam9, "Text", "")});
            this.groupALabel9.Font = new System.Drawing.Font("Arial", 10F);
            this.groupALabel9.ForeColor = System.Drawing.Color.Black;
            this.groupALabel9.LocationFloat = new DevExpress.Utils.PointFloat(692.2222F, 10.69444F);
            this.groupALabel9.Name = "ng91";
            this.groupALabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupALabel9.SizeF = new System.Drawing.SizeF(55.41667F, 16.66667F);
            this.groupALabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupAParam9
            // 
            this.groupAParam9.Description = "Enter ng9:";
            this.groupAParam9.Name = "ng9";
            this.groupBLabel1.BackColor = System.Drawing.Color.White;
            this.groupBLabel1.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel1.BorderWidth = 1F;
            this.groupBLabel1.CanGrow = false;
            this.groupBLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam1, "Text", "")});
            this.groupBLabel1.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel1.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel1.LocationFloat = new DevExpress.Utils.PointFloat(135.1389F, 542.5F);
            this.groupBLabel1.Name = "ha11";
            this.groupBLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel1.SizeF = new System.Drawing.SizeF(62.22222F, 32.08333F);
            this.groupBLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam1
            // 
            this.groupBParam1.Description = "Enter ha1:";
            this.groupBParam1.Name = "ha1";
            this.groupBLabel2.BackColor = System.Drawing.Color.White;
            this.groupBLabel2.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel2.BorderWidth = 1F;
            this.groupBLabel2.CanGrow = false;
            this.groupBLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam2, "Text", "")});
            this.groupBLabel2.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel2.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel2.LocationFloat = new DevExpress.Utils.PointFloat(205.1389F, 541.5278F);
            this.groupBLabel2.Name = "ha21";
            this.groupBLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel2.SizeF = new System.Drawing.SizeF(59.30556F, 34.02778F);
            this.groupBLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam2
            // 
            this.groupBParam2.Description = "Enter ha2:";
            this.groupBParam2.Name = "ha2";
            this.groupBLabel3.BackColor = System.Drawing.Color.White;
            this.groupBLabel3.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel3.BorderWidth = 1F;
            this.groupBLabel3.CanGrow = false;
            this.groupBLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam3, "Text", "")});
            this.groupBLabel3.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel3.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel3.LocationFloat = new DevExpress.Utils.PointFloat(274.1667F, 540.5555F);
            this.groupBLabel3.Name = "ha31";
            this.groupBLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel3.SizeF = new System.Drawing.SizeF(57.36111F, 36.94444F);
            this.groupBLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam3
            // 
            this.groupBParam3.Description = "Enter ha3:";
            this.groupBParam3.Name = "ha3";
            this.groupBLabel4.BackColor = System.Drawing.Color.White;
            this.groupBLabel4.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel4.BorderWidth = 1F;
            this.groupBLabel4.CanGrow = false;
            this.groupBLabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam4, "Text", "")});
            this.groupBLabel4.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel4.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel4.LocationFloat = new DevExpress.Utils.PointFloat(343.1945F, 539.5833F);
            this.groupBLabel4.Name = "ha41";
            this.groupBLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel4.SizeF = new System.Drawing.SizeF(61.25F, 38.88889F);
            this.groupBLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam4
            // 
            this.groupBParam4.Description = "Enter ha4:";
            this.groupBParam4.Name = "ha4";
            this.groupBLabel5.BackColor = System.Drawing.Color.White;
            this.groupBLabel5.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel5.BorderWidth = 1F;
            this.groupBLabel5.CanGrow = false;
            this.groupBLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam5, "Text", "")});
            this.groupBLabel5.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel5.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel5.LocationFloat = new DevExpress.Utils.PointFloat(413.1945F, 539.5833F);
            this.groupBLabel5.Name = "ha51";
            this.groupBLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel5.SizeF = new System.Drawing.SizeF(63.19444F, 38.88889F);
            this.groupBLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam5
            // 
            this.groupBParam5.Description = "Enter ha5:";
            this.groupBParam5.Name = "ha5";
            this.groupBLabel6.BackColor = System.Drawing.Color.White;
            this.groupBLabel6.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel6.BorderWidth = 1F;
            this.groupBLabel6.CanGrow = false;
            this.groupBLabel6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam6, "Text", "")});
            this.groupBLabel6.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel6.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel6.LocationFloat = new DevExpress.Utils.PointFloat(483.1945F, 540.5555F);
            this.groupBLabel6.Name = "ha61";
            this.groupBLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel6.SizeF = new System.Drawing.SizeF(61.25F, 36.94444F);
            this.groupBLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam6
            // 
            this.groupBParam6.Description = "Enter ha6:";
            this.groupBParam6.Name = "ha6";
            this.groupBLabel7.BackColor = System.Drawing.Color.White;
            this.groupBLabel7.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel7.BorderWidth = 1F;
            this.groupBLabel7.CanGrow = false;
            this.groupBLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam7, "Text", "")});
            this.groupBLabel7.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel7.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel7.LocationFloat = new DevExpress.Utils.PointFloat(553.1945F, 539.5833F);
            this.groupBLabel7.Name = "ha71";
            this.groupBLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel7.SizeF = new System.Drawing.SizeF(59.30556F, 39.86111F);
            this.groupBLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam7
            // 
            this.groupBParam7.Description = "Enter ha7:";
            this.groupBParam7.Name = "ha7";
            this.groupBLabel8.BackColor = System.Drawing.Color.White;
            this.groupBLabel8.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel8.BorderWidth = 1F;
            this.groupBLabel8.CanGrow = false;
            this.groupBLabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam8, "Text", "")});
            this.groupBLabel8.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel8.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel8.LocationFloat = new DevExpress.Utils.PointFloat(623.1945F, 540.5555F);
            this.groupBLabel8.Name = "ha81";
            this.groupBLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel8.SizeF = new System.Drawing.SizeF(55.41667F, 36.94444F);
            this.groupBLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam8
            // 
            this.groupBParam8.Description = "Enter ha8:";
            this.groupBParam8.Name = "ha8";
            this.groupBLabel9.BackColor = System.Drawing.Color.White;
            this.groupBLabel9.BorderColor = System.Drawing.Color.Black;
            this.groupBLabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupBLabel9.BorderWidth = 1F;
            this.groupBLabel9.CanGrow = false;
            this.groupBLabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupBParam9, "Text", "")});
            this.groupBLabel9.Font = new System.Drawing.Font("Arial", 10F);
            this.groupBLabel9.ForeColor = System.Drawing.Color.Black;
            this.groupBLabel9.LocationFloat = new DevExpress.Utils.PointFloat(691.25F, 538.6111F);
            this.groupBLabel9.Name = "ha91";
            this.groupBLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupBLabel9.SizeF = new System.Drawing.SizeF(59.30556F, 39.86111F);
            this.groupBLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupBParam9
            // 
            this.groupBParam9.Description = "Enter ha9:";
            this.groupBParam9.Name = "ha9";
            this.groupCLabel1.BackColor = System.Drawing.Color.White;
            this.groupCLabel1.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel1.BorderWidth = 1F;
            this.groupCLabel1.CanGrow = false;
            this.groupCLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam1, "Text", "")});
            this.groupCLabel1.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel1.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel1.LocationFloat = new DevExpress.Utils.PointFloat(138.0556F, 603.75F);
            this.groupCLabel1.Name = "cn11";
            this.groupCLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel1.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.groupCLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam1
            // 
            this.groupCParam1.Description = "Enter cn1:";
            this.groupCParam1.Name = "cn1";
            this.groupCLabel2.BackColor = System.Drawing.Color.White;
            this.groupCLabel2.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel2.BorderWidth = 1F;
            this.groupCLabel2.CanGrow = false;
            this.groupCLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam2, "Text", "")});
            this.groupCLabel2.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel2.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel2.LocationFloat = new DevExpress.Utils.PointFloat(205.1389F, 603.75F);
            this.groupCLabel2.Name = "cn21";
            this.groupCLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel2.SizeF = new System.Drawing.SizeF(61.25F, 16.66667F);
            this.groupCLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam2
            // 
            this.groupCParam2.Description = "Enter cn2:";
            this.groupCParam2.Name = "cn2";
            this.groupCLabel3.BackColor = System.Drawing.Color.White;
            this.groupCLabel3.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel3.BorderWidth = 1F;
            this.groupCLabel3.CanGrow = false;
            this.groupCLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam3, "Text", "")});
            this.groupCLabel3.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel3.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel3.LocationFloat = new DevExpress.Utils.PointFloat(277.0833F, 603.75F);
            this.groupCLabel3.Name = "cn31";
            this.groupCLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel3.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupCLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam3
            // 
            this.groupCParam3.Description = "Enter cn3:";
            this.groupCParam3.Name = "cn3";
            this.groupCLabel4.BackColor = System.Drawing.Color.White;
            this.groupCLabel4.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel4.BorderWidth = 1F;
            this.groupCLabel4.CanGrow = false;
            this.groupCLabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam4, "Text", "")});
            this.groupCLabel4.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel4.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel4.LocationFloat = new DevExpress.Utils.PointFloat(347.0833F, 604.7222F);
            this.groupCLabel4.Name = "cn41";
            this.groupCLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel4.SizeF = new System.Drawing.SizeF(56.38889F, 16.66667F);
            this.groupCLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam4
            // 
            this.groupCParam4.Description = "Enter cn4:";
            this.groupCParam4.Name = "cn4";
            this.groupCLabel5.BackColor = System.Drawing.Color.White;
            this.groupCLabel5.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel5.BorderWidth = 1F;
            this.groupCLabel5.CanGrow = false;
            this.groupCLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam5, "Text", "")});
            this.groupCLabel5.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel5.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel5.LocationFloat = new DevExpress.Utils.PointFloat(416.1111F, 604.7222F);
            this.groupCLabel5.Name = "cn51";
            this.groupCLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel5.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.groupCLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam5
            // 
            this.groupCParam5.Description = "Enter cn5:";
            this.groupCParam5.Name = "cn5";
            this.groupCLabel6.BackColor = System.Drawing.Color.White;
            this.groupCLabel6.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel6.BorderWidth = 1F;
            this.groupCLabel6.CanGrow = false;
            this.groupCLabel6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam6, "Text", "")});
            this.groupCLabel6.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel6.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel6.LocationFloat = new DevExpress.Utils.PointFloat(487.0833F, 604.7222F);
            this.groupCLabel6.Name = "cn61";
            this.groupCLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel6.SizeF = new System.Drawing.SizeF(56.38889F, 16.66667F);
            this.groupCLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam6
            // 
            this.groupCParam6.Description = "Enter cn6:";
            this.groupCParam6.Name = "cn6";
            this.groupCLabel7.BackColor = System.Drawing.Color.White;
            this.groupCLabel7.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel7.BorderWidth = 1F;
            this.groupCLabel7.CanGrow = false;
            this.groupCLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam7, "Text", "")});
            this.groupCLabel7.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel7.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel7.LocationFloat = new DevExpress.Utils.PointFloat(555.1389F, 605.6945F);
            this.groupCLabel7.Name = "cn71";
            this.groupCLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel7.SizeF = new System.Drawing.SizeF(57.36111F, 16.66667F);
            this.groupCLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam7
            // 
            this.groupCParam7.Description = "Enter cn7:";
            this.groupCParam7.Name = "cn7";
            this.groupCLabel8.BackColor = System.Drawing.Color.White;
            this.groupCLabel8.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel8.BorderWidth = 1F;
            this.groupCLabel8.CanGrow = false;
            this.groupCLabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam8, "Text", "")});
            this.groupCLabel8.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel8.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel8.LocationFloat = new DevExpress.Utils.PointFloat(625.1389F, 605.6945F);
            this.groupCLabel8.Name = "cn81";
            this.groupCLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel8.SizeF = new System.Drawing.SizeF(57.36111F, 16.66667F);
            this.groupCLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam8
            // 
            this.groupCParam8.Description = "Enter cn8:";
            this.groupCParam8.Name = "cn8";
            this.groupCLabel9.BackColor = System.Drawing.Color.White;
            this.groupCLabel9.BorderColor = System.Drawing.Color.Black;
            this.groupCLabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupCLabel9.BorderWidth = 1F;
            this.groupCLabel9.CanGrow = false;
            this.groupCLabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupCParam9, "Text", "")});
            this.groupCLabel9.Font = new System.Drawing.Font("Arial", 10F);
            this.groupCLabel9.ForeColor = System.Drawing.Color.Black;
            this.groupCLabel9.LocationFloat = new DevExpress.Utils.PointFloat(692.2222F, 605.6945F);
            this.groupCLabel9.Name = "cn91";
            this.groupCLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupCLabel9.SizeF = new System.Drawing.SizeF(57.36111F, 16.66667F);
            this.groupCLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupCParam9
            // 
            this.groupCParam9.Description = "Enter cn9:";
            this.groupCParam9.Name = "cn9";
            this.groupDLabel1.BackColor = System.Drawing.Color.White;
            this.groupDLabel1.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel1.BorderWidth = 1F;
            this.groupDLabel1.CanGrow = false;
            this.groupDLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam1, "Text", "")});
            this.groupDLabel1.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel1.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel1.LocationFloat = new DevExpress.Utils.PointFloat(137.0833F, 659.1667F);
            this.groupDLabel1.Name = "nt11";
            this.groupDLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel1.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.groupDLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam1
            // 
            this.groupDParam1.Description = "Enter nt1:";
            this.groupDParam1.Name = "nt1";
            this.groupDLabel2.BackColor = System.Drawing.Color.White;
            this.groupDLabel2.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel2.BorderWidth = 1F;
            this.groupDLabel2.CanGrow = false;
            this.groupDLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam2, "Text", "")});
            this.groupDLabel2.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel2.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel2.LocationFloat = new DevExpress.Utils.PointFloat(207.0833F, 659.1667F);
            this.groupDLabel2.Name = "nt21";
            this.groupDLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel2.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.groupDLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam2
            // 
            this.groupDParam2.Description = "Enter nt2:";
            this.groupDParam2.Name = "nt2";
            this.groupDLabel3.BackColor = System.Drawing.Color.White;
            this.groupDLabel3.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel3.BorderWidth = 1F;
            this.groupDLabel3.CanGrow = false;
            this.groupDLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam3, "Text", "")});
            this.groupDLabel3.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel3.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel3.LocationFloat = new DevExpress.Utils.PointFloat(277.0833F, 658.1945F);
            this.groupDLabel3.Name = "nt31";
            this.groupDLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel3.SizeF = new System.Drawing.SizeF(58.33333F, 16.66667F);
            this.groupDLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam3
            // 
            this.groupDParam3.Description = "Enter nt3:";
            this.groupDParam3.Name = "nt3";
            this.groupDLabel4.BackColor = System.Drawing.Color.White;
            this.groupDLabel4.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel4.BorderWidth = 1F;
            this.groupDLabel4.CanGrow = false;
            this.groupDLabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam4, "Text", "")});
            this.groupDLabel4.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel4.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel4.LocationFloat = new DevExpress.Utils.PointFloat(346.1111F, 658.1945F);
            this.groupDLabel4.Name = "nt41";
            this.groupDLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel4.SizeF = new System.Drawing.SizeF(60.27778F, 16.66667F);
            this.groupDLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam4
            // 
            this.groupDParam4.Description = "Enter nt4:";
            this.groupDParam4.Name = "nt4";
            this.groupDLabel5.BackColor = System.Drawing.Color.White;
            this.groupDLabel5.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel5.BorderWidth = 1F;
            this.groupDLabel5.CanGrow = false;
            this.groupDLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam5, "Text", "")});
            this.groupDLabel5.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel5.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel5.LocationFloat = new DevExpress.Utils.PointFloat(417.0833F, 658.1945F);
            this.groupDLabel5.Name = "nt51";
            this.groupDLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel5.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.groupDLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam5
            // 
            this.groupDParam5.Description = "Enter nt5:";
            this.groupDParam5.Name = "nt5";
            this.groupDLabel6.BackColor = System.Drawing.Color.White;
            this.groupDLabel6.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel6.BorderWidth = 1F;
            this.groupDLabel6.CanGrow = false;
            this.groupDLabel6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam6, "Text", "")});
            this.groupDLabel6.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel6.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel6.LocationFloat = new DevExpress.Utils.PointFloat(486.1111F, 658.1945F);
            this.groupDLabel6.Name = "nt61";
            this.groupDLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel6.SizeF = new System.Drawing.SizeF(59.30556F, 16.66667F);
            this.groupDLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam6
            // 
            this.groupDParam6.Description = "Enter nt6:";
            this.groupDParam6.Name = "nt6";
            this.groupDLabel7.BackColor = System.Drawing.Color.White;
            this.groupDLabel7.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel7.BorderWidth = 1F;
            this.groupDLabel7.CanGrow = false;
            this.groupDLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam7, "Text", "")});
            this.groupDLabel7.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel7.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel7.LocationFloat = new DevExpress.Utils.PointFloat(557.0833F, 657.2222F);
            this.groupDLabel7.Name = "nt71";
            this.groupDLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel7.SizeF = new System.Drawing.SizeF(57.36111F, 16.66667F);
            this.groupDLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam7
            // 
            this.groupDParam7.Description = "Enter nt7:";
            this.groupDParam7.Name = "nt7";
            this.groupDLabel8.BackColor = System.Drawing.Color.White;
            this.groupDLabel8.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel8.BorderWidth = 1F;
            this.groupDLabel8.CanGrow = false;
            this.groupDLabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam8, "Text", "")});
            this.groupDLabel8.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel8.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel8.LocationFloat = new DevExpress.Utils.PointFloat(623.1945F, 657.2222F);
            this.groupDLabel8.Name = "nt81";
            this.groupDLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel8.SizeF = new System.Drawing.SizeF(62.22222F, 16.66667F);
            this.groupDLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam8
            // 
            this.groupDParam8.Description = "Enter nt8:";
            this.groupDParam8.Name = "nt8";
            this.groupDLabel9.BackColor = System.Drawing.Color.White;
            this.groupDLabel9.BorderColor = System.Drawing.Color.Black;
            this.groupDLabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupDLabel9.BorderWidth = 1F;
            this.groupDLabel9.CanGrow = false;
            this.groupDLabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupDParam9, "Text", "")});
            this.groupDLabel9.Font = new System.Drawing.Font("Arial", 10F);
            this.groupDLabel9.ForeColor = System.Drawing.Color.Black;
            this.groupDLabel9.LocationFloat = new DevExpress.Utils.PointFloat(692.2222F, 655.2778F);
            this.groupDLabel9.Name = "nt91";
            this.groupDLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupDLabel9.SizeF = new System.Drawing.SizeF(60.27778F, 16.66667F);
            this.groupDLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupDParam9
            // 
            this.groupDParam9.Description = "Enter nt9:";
            this.groupDParam9.Name = "nt9";
            this.groupELabel1.BackColor = System.Drawing.Color.White;
            this.groupELabel1.BorderColor = System.Drawing.Color.Black;
            this.groupELabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel1.BorderWidth = 1F;
            this.groupELabel1.CanGrow = false;
            this.groupELabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupEParam1, "Text", "")});
            this.groupELabel1.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel1.ForeColor = System.Drawing.Color.Black;
            this.groupELabel1.LocationFloat = new DevExpress.Utils.PointFloat(134.1667F, 47.63889F);
            this.groupELabel1.Name = "ma11";
            this.groupELabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel1.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupELabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // groupEParam1
            // 
            this.groupEParam1.Description = "Enter ma1:";
            this.groupEParam1.Name = "ma1";
            this.groupFLabel1.BackColor = System.Drawing.Color.White;
            this.groupFLabel1.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel1.BorderWidth = 1F;
            this.groupFLabel1.CanGrow = false;
            this.groupFLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.groupFParam1, "Text", "")});
        }
    }
}
