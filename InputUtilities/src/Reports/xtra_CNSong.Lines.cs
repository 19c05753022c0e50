using DevExpress.XtraPrinting;
using Drawing = System.Drawing;
using DevExpress.XtraReports.UI;
/// <summary>
/// Summary description for xtra_CNSong.
/// </summary>
namespace InputUtilities.EMR.Reports
{
    public partial class xtra_CNSong : DevExpress.XtraReports.UI.XtraReport
     {
        private void InitializeComponentPart3()
        {
            
            this.Line43.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 135F);
            this.Line43.Name = "Line43";
            this.Line43.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line43.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line44
            // 
            this.Line44.BackColor = System.Drawing.Color.White;
            this.Line44.BorderColor = System.Drawing.Color.Gray;
            this.Line44.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line44.BorderWidth = 1F;
            this.Line44.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line44.ForeColor = System.Drawing.Color.Gray;
            this.Line44.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line44.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 128.0556F);
            this.Line44.Name = "Line44";
            this.Line44.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line44.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line45
            // 
            this.Line45.BackColor = System.Drawing.Color.White;
            this.Line45.BorderColor = System.Drawing.Color.Gray;
            this.Line45.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line45.BorderWidth = 1F;
            this.Line45.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line45.ForeColor = System.Drawing.Color.Gray;
            this.Line45.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line45.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 121.1111F);
            this.Line45.Name = "Line45";
            this.Line45.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line45.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line46
            // 
            this.Line46.BackColor = System.Drawing.Color.White;
            this.Line46.BorderColor = System.Drawing.Color.Gray;
            this.Line46.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line46.BorderWidth = 1F;
            this.Line46.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line46.ForeColor = System.Drawing.Color.Gray;
            this.Line46.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line46.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 169.1667F);
            this.Line46.Name = "Line46";
            this.Line46.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line46.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line47
            // 
            this.Line47.BackColor = System.Drawing.Color.White;
            this.Line47.BorderColor = System.Drawing.Color.Gray;
            this.Line47.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line47.BorderWidth = 1F;
            this.Line47.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line47.ForeColor = System.Drawing.Color.Gray;
            this.Line47.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line47.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 162.2222F);
            this.Line47.Name = "Line47";
            this.Line47.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line47.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line48
            // 
            this.Line48.BackColor = System.Drawing.Color.White;
            this.Line48.BorderColor = System.Drawing.Color.Gray;
            this.Line48.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line48.BorderWidth = 1F;
            this.Line48.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line48.ForeColor = System.Drawing.Color.Gray;
            this.Line48.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line48.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 155.2778F);
            this.Line48.Name = "Line48";
            this.Line48.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line48.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line49
            // 
            this.Line49.BackColor = System.Drawing.Color.White;
            this.Line49.BorderColor = System.Drawing.Color.Gray;
            this.Line49.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line49.BorderWidth = 1F;
            this.Line49.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line49.ForeColor = System.Drawing.Color.Gray;
            this.Line49.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line49.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 148.3333F);
            this.Line49.Name = "Line49";
            this.Line49.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line49.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line50
            // 
            this.Line50.BackColor = System.Drawing.Color.White;
            this.Line50.BorderColor = System.Drawing.Color.Gray;
            this.Line50.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line50.BorderWidth = 1F;
            this.Line50.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line50.ForeColor = System.Drawing.Color.Gray;
            this.Line50.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line50.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 175.9722F);
            this.Line50.Name = "Line50";
            this.Line50.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line50.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line51
            // 
            this.Line51.BackColor = System.Drawing.Color.White;
            this.Line51.BorderColor = System.Drawing.Color.Gray;
            this.Line51.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line51.BorderWidth = 1F;
            this.Line51.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line51.ForeColor = System.Drawing.Color.Gray;
            this.Line51.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line51.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 190.5556F);
            this.Line51.Name = "Line51";
            this.Line51.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line51.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line52
            // 
            this.Line52.BackColor = System.Drawing.Color.White;
            this.Line52.BorderColor = System.Drawing.Color.Gray;
            this.Line52.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line52.BorderWidth = 1F;
            this.Line52.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line52.ForeColor = System.Drawing.Color.Gray;
            this.Line52.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line52.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 197.5F);
            this.Line52.Name = "Line52";
            this.Line52.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line52.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line53
            // 
            this.Line53.BackColor = System.Drawing.Color.White;
            this.Line53.BorderColor = System.Drawing.Color.Gray;
            this.Line53.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line53.BorderWidth = 1F;
            this.Line53.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line53.ForeColor = System.Drawing.Color.Gray;
            this.Line53.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line53.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 204.4444F);
            this.Line53.Name = "Line53";
            this.Line53.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line53.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line54
            // 
            this.Line54.BackColor = System.Drawing.Color.White;
            this.Line54.BorderColor = System.Drawing.Color.Gray;
            this.Line54.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line54.BorderWidth = 1F;
            this.Line54.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line54.ForeColor = System.Drawing.Color.Gray;
            this.Line54.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line54.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 211.3889F);
            this.Line54.Name = "Line54";
            this.Line54.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line54.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line55
            // 
            this.Line55.BackColor = System.Drawing.Color.White;
            this.Line55.BorderColor = System.Drawing.Color.Gray;
            this.Line55.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line55.BorderWidth = 1F;
            this.Line55.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line55.ForeColor = System.Drawing.Color.Gray;
            this.Line55.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line55.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 217.7778F);
            this.Line55.Name = "Line55";
            this.Line55.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line55.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line56
            // 
            this.Line56.BackColor = System.Drawing.Color.White;
            this.Line56.BorderColor = System.Drawing.Color.Gray;
            this.Line56.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line56.BorderWidth = 1F;
            this.Line56.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line56.ForeColor = System.Drawing.Color.Gray;
            this.Line56.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line56.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 224.7222F);
            this.Line56.Name = "Line56";
            this.Line56.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line56.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line57
            // 
            this.Line57.BackColor = System.Drawing.Color.White;
            this.Line57.BorderColor = System.Drawing.Color.Gray;
            this.Line57.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line57.BorderWidth = 1F;
            this.Line57.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line57.ForeColor = System.Drawing.Color.Gray;
            this.Line57.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line57.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 231.6667F);
            this.Line57.Name = "Line57";
            this.Line57.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line57.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line58
            // 
            this.Line58.BackColor = System.Drawing.Color.White;
            this.Line58.BorderColor = System.Drawing.Color.Gray;
            this.Line58.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line58.BorderWidth = 1F;
            this.Line58.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line58.ForeColor = System.Drawing.Color.Gray;
            this.Line58.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line58.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 238.6111F);
            this.Line58.Name = "Line58";
            this.Line58.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line58.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line59
            // 
            this.Line59.BackColor = System.Drawing.Color.White;
            this.Line59.BorderColor = System.Drawing.Color.Gray;
            this.Line59.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line59.BorderWidth = 1F;
            this.Line59.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line59.ForeColor = System.Drawing.Color.Gray;
            this.Line59.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line59.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 245.4167F);
            this.Line59.Name = "Line59";
            this.Line59.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line59.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line60
            // 
            this.Line60.BackColor = System.Drawing.Color.White;
            this.Line60.BorderColor = System.Drawing.Color.Gray;
            this.Line60.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line60.BorderWidth = 1F;
            this.Line60.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line60.ForeColor = System.Drawing.Color.Gray;
            this.Line60.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line60.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 260.5555F);
            this.Line60.Name = "Line60";
            this.Line60.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line60.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line61
            // 
            this.Line61.BackColor = System.Drawing.Color.White;
            this.Line61.BorderColor = System.Drawing.Color.Gray;
            this.Line61.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line61.BorderWidth = 1F;
            this.Line61.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line61.ForeColor = System.Drawing.Color.Gray;
            this.Line61.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line61.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 267.5F);
            this.Line61.Name = "Line61";
            this.Line61.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line61.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line62
            // 
            this.Line62.BackColor = System.Drawing.Color.White;
            this.Line62.BorderColor = System.Drawing.Color.Gray;
            this.Line62.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line62.BorderWidth = 1F;
            this.Line62.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line62.ForeColor = System.Drawing.Color.Gray;
            this.Line62.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line62.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 274.4445F);
            this.Line62.Name = "Line62";
            this.Line62.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line62.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line63
            // 
            this.Line63.BackColor = System.Drawing.Color.White;
            this.Line63.BorderColor = System.Drawing.Color.Gray;
            this.Line63.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line63.BorderWidth = 1F;
            this.Line63.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line63.ForeColor = System.Drawing.Color.Gray;
            this.Line63.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line63.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 281.3889F);
            this.Line63.Name = "Line63";
            this.Line63.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line63.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line64
            // 
            this.Line64.BackColor = System.Drawing.Color.White;
            this.Line64.BorderColor = System.Drawing.Color.Gray;
            this.Line64.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line64.BorderWidth = 1F;
            this.Line64.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line64.ForeColor = System.Drawing.Color.Gray;
            this.Line64.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line64.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 287.7778F);
            this.Line64.Name = "Line64";
            this.Line64.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line64.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line65
            // 
            this.Line65.BackColor = System.Drawing.Color.White;
            this.Line65.BorderColor = System.Drawing.Color.Gray;
            this.Line65.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line65.BorderWidth = 1F;
            this.Line65.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line65.ForeColor = System.Drawing.Color.Gray;
            this.Line65.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line65.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 294.7222F);
            this.Line65.Name = "Line65";
            this.Line65.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line65.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line66
            // 
            this.Line66.BackColor = System.Drawing.Color.White;
            this.Line66.BorderColor = System.Drawing.Color.Gray;
            this.Line66.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line66.BorderWidth = 1F;
            this.Line66.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line66.ForeColor = System.Drawing.Color.Gray;
            this.Line66.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line66.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 301.6667F);
            this.Line66.Name = "Line66";
            this.Line66.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line66.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line67
            // 
            this.Line67.BackColor = System.Drawing.Color.White;
            this.Line67.BorderColor = System.Drawing.Color.Gray;
            this.Line67.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line67.BorderWidth = 1F;
            this.Line67.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line67.ForeColor = System.Drawing.Color.Gray;
            this.Line67.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line67.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 308.6111F);
            this.Line67.Name = "Line67";
            this.Line67.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line67.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line68
            // 
            this.Line68.BackColor = System.Drawing.Color.White;
            this.Line68.BorderColor = System.Drawing.Color.Gray;
            this.Line68.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line68.BorderWidth = 1F;
            this.Line68.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line68.ForeColor = System.Drawing.Color.Gray;
            this.Line68.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line68.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 315.4167F);
            this.Line68.Name = "Line68";
            this.Line68.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line68.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line69
            // 
            this.Line69.BackColor = System.Drawing.Color.White;
            this.Line69.BorderColor = System.Drawing.Color.Gray;
            this.Line69.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line69.BorderWidth = 1F;
            this.Line69.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line69.ForeColor = System.Drawing.Color.Gray;
            this.Line69.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line69.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 329.5833F);
            this.Line69.Name = "Line69";
            this.Line69.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line69.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line70
            // 
            this.Line70.BackColor = System.Drawing.Color.White;
            this.Line70.BorderColor = System.Drawing.Color.Gray;
            this.Line70.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line70.BorderWidth = 1F;
            this.Line70.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line70.ForeColor = System.Drawing.Color.Gray;
            this.Line70.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line70.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 336.5278F);
            this.Line70.Name = "Line70";
            this.Line70.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line70.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line71
            // 
            this.Line71.BackColor = System.Drawing.Color.White;
            this.Line71.BorderColor = System.Drawing.Color.Gray;
            this.Line71.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line71.BorderWidth = 1F;
            this.Line71.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line71.ForeColor = System.Drawing.Color.Gray;
            this.Line71.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line71.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 343.4722F);
            this.Line71.Name = "Line71";
            this.Line71.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line71.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line72
            // 
            this.Line72.BackColor = System.Drawing.Color.White;
            this.Line72.BorderColor = System.Drawing.Color.Gray;
            this.Line72.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line72.BorderWidth = 1F;
            this.Line72.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line72.ForeColor = System.Drawing.Color.Gray;
            this.Line72.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line72.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 350.4167F);
            this.Line72.Name = "Line72";
            this.Line72.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line72.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line73
            // 
            this.Line73.BackColor = System.Drawing.Color.White;
            this.Line73.BorderColor = System.Drawing.Color.Gray;
            this.Line73.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line73.BorderWidth = 1F;
            this.Line73.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line73.ForeColor = System.Drawing.Color.Gray;
            this.Line73.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line73.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 356.8055F);
            this.Line73.Name = "Line73";
            this.Line73.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line73.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line74
            // 
            this.Line74.BackColor = System.Drawing.Color.White;
            this.Line74.BorderColor = System.Drawing.Color.Gray;
            this.Line74.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line74.BorderWidth = 1F;
            this.Line74.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line74.ForeColor = System.Drawing.Color.Gray;
            this.Line74.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line74.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 363.75F);
            this.Line74.Name = "Line74";
            this.Line74.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line74.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line75
            // 
            this.Line75.BackColor = System.Drawing.Color.White;
            this.Line75.BorderColor = System.Drawing.Color.Gray;
            this.Line75.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line75.BorderWidth = 1F;
            this.Line75.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line75.ForeColor = System.Drawing.Color.Gray;
            this.Line75.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line75.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 370.6945F);
            this.Line75.Name = "Line75";
            this.Line75.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line75.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line76
            // 
            this.Line76.BackColor = System.Drawing.Color.White;
            this.Line76.BorderColor = System.Drawing.Color.Gray;
            this.Line76.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line76.BorderWidth = 1F;
            this.Line76.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line76.ForeColor = System.Drawing.Color.Gray;
            this.Line76.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line76.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 377.6389F);
            this.Line76.Name = "Line76";
            this.Line76.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line76.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line77
            // 
            this.Line77.BackColor = System.Drawing.Color.White;
            this.Line77.BorderColor = System.Drawing.Color.Gray;
            this.Line77.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line77.BorderWidth = 1F;
            this.Line77.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line77.ForeColor = System.Drawing.Color.Gray;
            this.Line77.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line77.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 384.4445F);
            this.Line77.Name = "Line77";
            this.Line77.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line77.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line78
            // 
            this.Line78.BackColor = System.Drawing.Color.White;
            this.Line78.BorderColor = System.Drawing.Color.Gray;
            this.Line78.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line78.BorderWidth = 1F;
            this.Line78.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line78.ForeColor = System.Drawing.Color.Gray;
            this.Line78.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line78.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 398.6111F);
            this.Line78.Name = "Line78";
            this.Line78.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line78.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line79
            // 
            this.Line79.BackColor = System.Drawing.Color.White;
            this.Line79.BorderColor = System.Drawing.Color.Gray;
            this.Line79.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line79.BorderWidth = 1F;
            this.Line79.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line79.ForeColor = System.Drawing.Color.Gray;
            this.Line79.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line79.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 405.5555F);
            this.Line79.Name = "Line79";
            this.Line79.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line79.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line80
            // 
            this.Line80.BackColor = System.Drawing.Color.White;
            this.Line80.BorderColor = System.Drawing.Color.Gray;
            this.Line80.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line80.BorderWidth = 1F;
            this.Line80.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line80.ForeColor = System.Drawing.Color.Gray;
            this.Line80.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line80.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 412.5F);
            this.Line80.Name = "Line80";
            this.Line80.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line80.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line81
            // 
            this.Line81.BackColor = System.Drawing.Color.White;
            this.Line81.BorderColor = System.Drawing.Color.Gray;
            this.Line81.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line81.BorderWidth = 1F;
            this.Line81.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line81.ForeColor = System.Drawing.Color.Gray;
            this.Line81.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line81.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 419.4445F);
            this.Line81.Name = "Line81";
            this.Line81.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line81.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line82
            // 
            this.Line82.BackColor = System.Drawing.Color.White;
            this.Line82.BorderColor = System.Drawing.Color.Gray;
            this.Line82.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line82.BorderWidth = 1F;
            this.Line82.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line82.ForeColor = System.Drawing.Color.Gray;
            this.Line82.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line82.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 425.8333F);
            this.Line82.Name = "Line82";
            this.Line82.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line82.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line83
            // 
            this.Line83.BackColor = System.Drawing.Color.White;
            this.Line83.BorderColor = System.Drawing.Color.Gray;
            this.Line83.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line83.BorderWidth = 1F;
            this.Line83.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line83.ForeColor = System.Drawing.Color.Gray;
            this.Line83.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line83.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 432.7778F);
            this.Line83.Name = "Line83";
            this.Line83.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line83.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line84
            // 
            this.Line84.BackColor = System.Drawing.Color.White;
            this.Line84.BorderColor = System.Drawing.Color.Gray;
            this.Line84.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line84.BorderWidth = 1F;
            this.Line84.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line84.ForeColor = System.Drawing.Color.Gray;
            this.Line84.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line84.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 439.7222F);
            this.Line84.Name = "Line84";
            this.Line84.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line84.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line85
            // 
            this.Line85.BackColor = System.Drawing.Color.White;
            this.Line85.BorderColor = System.Drawing.Color.Gray;
            this.Line85.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line85.BorderWidth = 1F;
            this.Line85.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line85.ForeColor = System.Drawing.Color.Gray;
            this.Line85.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line85.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 446.6667F);
            this.Line85.Name = "Line85";
            this.Line85.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line85.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line86
            // 
            this.Line86.BackColor = System.Drawing.Color.White;
            this.Line86.BorderColor = System.Drawing.Color.Gray;
            this.Line86.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line86.BorderWidth = 1F;
            this.Line86.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line86.ForeColor = System.Drawing.Color.Gray;
            this.Line86.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line86.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 453.4722F);
            this.Line86.Name = "Line86";
            this.Line86.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line86.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line87
            // 
            this.Line87.BackColor = System.Drawing.Color.White;
            this.Line87.BorderColor = System.Drawing.Color.Gray;
            this.Line87.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line87.BorderWidth = 1F;
            this.Line87.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line87.ForeColor = System.Drawing.Color.Gray;
            this.Line87.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line87.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 469.5833F);
            this.Line87.Name = "Line87";
            this.Line87.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line87.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line88
            // 
            this.Line88.BackColor = System.Drawing.Color.White;
            this.Line88.BorderColor = System.Drawing.Color.Gray;
            this.Line88.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line88.BorderWidth = 1F;
            this.Line88.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line88.ForeColor = System.Drawing.Color.Gray;
            this.Line88.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line88.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 476.5278F);
            this.Line88.Name = "Line88";
            this.Line88.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line88.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line89
            // 
            this.Line89.BackColor = System.Drawing.Color.White;
            this.Line89.BorderColor = System.Drawing.Color.Gray;
            this.Line89.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line89.BorderWidth = 1F;
            this.Line89.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line89.ForeColor = System.Drawing.Color.Gray;
            this.Line89.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line89.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 483.4722F);
            this.Line89.Name = "Line89";
            this.Line89.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line89.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line90
            // 
            this.Line90.BackColor = System.Drawing.Color.White;
            this.Line90.BorderColor = System.Drawing.Color.Gray;
            this.Line90.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line90.BorderWidth = 1F;
            this.Line90.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line90.ForeColor = System.Drawing.Color.Gray;
            this.Line90.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line90.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 490.4167F);
            this.Line90.Name = "Line90";
            this.Line90.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line90.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line91
            // 
            this.Line91.BackColor = System.Drawing.Color.White;
            this.Line91.BorderColor = System.Drawing.Color.Gray;
            this.Line91.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line91.BorderWidth = 1F;
            this.Line91.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line91.ForeColor = System.Drawing.Color.Gray;
            this.Line91.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line91.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 496.8055F);
            this.Line91.Name = "Line91";
            this.Line91.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line91.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line92
            // 
            this.Line92.BackColor = System.Drawing.Color.White;
            this.Line92.BorderColor = System.Drawing.Color.Gray;
            this.Line92.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line92.BorderWidth = 1F;
            this.Line92.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line92.ForeColor = System.Drawing.Color.Gray;
            this.Line92.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line92.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 503.75F);
            this.Line92.Name = "Line92";
            this.Line92.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line92.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line93
            // 
            this.Line93.BackColor = System.Drawing.Color.White;
            this.Line93.BorderColor = System.Drawing.Color.Gray;
            this.Line93.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line93.BorderWidth = 1F;
            this.Line93.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line93.ForeColor = System.Drawing.Color.Gray;
            this.Line93.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line93.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 510.6945F);
            this.Line93.Name = "Line93";
            this.Line93.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line93.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line94
            // 
            this.Line94.BackColor = System.Drawing.Color.White;
            this.Line94.BorderColor = System.Drawing.Color.Gray;
            this.Line94.Borders = DevExpress.XtraPrinting.BorderSide.Top;
        }
    }
}
