namespace InputUtilities.EMR.Reports
{
    using System.Drawing;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.BarCode;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.ParameterComponents;
    using InputUtilities.Common.Utils;
    using InputUtilities.Common.Model;

    public partial class xtra_CNSong : DevExpress.XtraReports.UI.XtraReport
    {

        private void InitializeComponentPart2() {
            // 
            // Line16
            // 
            this.Line16.Name = "Line16";
            this.Line16.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line16.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line17
            // 
            this.Line17.BackColor = System.Drawing.Color.White;
            this.Line17.BorderColor = System.Drawing.Color.Black;
            this.Line17.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line17.BorderWidth = 1F;
            this.Line17.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line17.ForeColor = System.Drawing.Color.Black;
            this.Line17.LocationFloat = new DevExpress.Utils.PointFloat(25.27778F, 807.5F);
            this.Line17.Name = "Line17";
            this.Line17.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line17.SizeF = new System.Drawing.SizeF(730.2778F, 2F);
            // 
            // Line18
            // 
            this.Line18.BackColor = System.Drawing.Color.White;
            this.Line18.BorderColor = System.Drawing.Color.Black;
            this.Line18.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line18.BorderWidth = 1F;
            this.Line18.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line18.ForeColor = System.Drawing.Color.Black;
            this.Line18.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 460.9722F);
            this.Line18.Name = "Line18";
            this.Line18.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line18.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line19
            // 
            this.Line19.BackColor = System.Drawing.Color.White;
            this.Line19.BorderColor = System.Drawing.Color.Black;
            this.Line19.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line19.BorderWidth = 1F;
            this.Line19.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line19.ForeColor = System.Drawing.Color.Black;
            this.Line19.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 530.4167F);
            this.Line19.Name = "Line19";
            this.Line19.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line19.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line20
            // 
            this.Line20.BackColor = System.Drawing.Color.White;
            this.Line20.BorderColor = System.Drawing.Color.Black;
            this.Line20.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line20.BorderWidth = 1F;
            this.Line20.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line20.ForeColor = System.Drawing.Color.Black;
            this.Line20.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 585.2778F);
            this.Line20.Name = "Line20";
            this.Line20.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line20.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line21
            // 
            this.Line21.BackColor = System.Drawing.Color.White;
            this.Line21.BorderColor = System.Drawing.Color.Black;
            this.Line21.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line21.BorderWidth = 1F;
            this.Line21.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line21.ForeColor = System.Drawing.Color.Black;
            this.Line21.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 640.8333F);
            this.Line21.Name = "Line21";
            this.Line21.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line21.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line22
            // 
            this.Line22.BackColor = System.Drawing.Color.White;
            this.Line22.BorderColor = System.Drawing.Color.Black;
            this.Line22.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line22.BorderWidth = 1F;
            this.Line22.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line22.ForeColor = System.Drawing.Color.Black;
            this.Line22.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 696.3889F);
            this.Line22.Name = "Line22";
            this.Line22.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line22.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line23
            // 
            this.Line23.BackColor = System.Drawing.Color.White;
            this.Line23.BorderColor = System.Drawing.Color.Black;
            this.Line23.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line23.BorderWidth = 1F;
            this.Line23.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line23.ForeColor = System.Drawing.Color.Black;
            this.Line23.LocationFloat = new DevExpress.Utils.PointFloat(26.25F, 751.9445F);
            this.Line23.Name = "Line23";
            this.Line23.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line23.SizeF = new System.Drawing.SizeF(729.1667F, 2F);
            // 
            // Line24
            // 
            this.Line24.BackColor = System.Drawing.Color.White;
            this.Line24.BorderColor = System.Drawing.Color.Black;
            this.Line24.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line24.BorderWidth = 1F;
            this.Line24.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line24.ForeColor = System.Drawing.Color.Black;
            this.Line24.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line24.LocationFloat = new DevExpress.Utils.PointFloat(77.77778F, 35F);
            this.Line24.Name = "Line24";
            this.Line24.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line24.SizeF = new System.Drawing.SizeF(2F, 494.7222F);
            // 
            // Line25
            // 
            this.Line25.BackColor = System.Drawing.Color.White;
            this.Line25.BorderColor = System.Drawing.Color.Black;
            this.Line25.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line25.BorderWidth = 1F;
            this.Line25.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line25.ForeColor = System.Drawing.Color.Black;
            this.Line25.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line25.LocationFloat = new DevExpress.Utils.PointFloat(166.25F, 34.02778F);
            this.Line25.Name = "Line25";
            this.Line25.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line25.SizeF = new System.Drawing.SizeF(2F, 496.8055F);
            // 
            // Line26
            // 
            this.Line26.BackColor = System.Drawing.Color.White;
            this.Line26.BorderColor = System.Drawing.Color.Black;
            this.Line26.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line26.BorderWidth = 1F;
            this.Line26.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line26.ForeColor = System.Drawing.Color.Black;
            this.Line26.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line26.LocationFloat = new DevExpress.Utils.PointFloat(235.6944F, 35F);
            this.Line26.Name = "Line26";
            this.Line26.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line26.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line27
            // 
            this.Line27.BackColor = System.Drawing.Color.White;
            this.Line27.BorderColor = System.Drawing.Color.Black;
            this.Line27.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line27.BorderWidth = 1F;
            this.Line27.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line27.ForeColor = System.Drawing.Color.Black;
            this.Line27.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line27.LocationFloat = new DevExpress.Utils.PointFloat(305.1389F, 35F);
            this.Line27.Name = "Line27";
            this.Line27.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line27.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line28
            // 
            this.Line28.BackColor = System.Drawing.Color.White;
            this.Line28.BorderColor = System.Drawing.Color.Black;
            this.Line28.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line28.BorderWidth = 1F;
            this.Line28.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line28.ForeColor = System.Drawing.Color.Black;
            this.Line28.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line28.LocationFloat = new DevExpress.Utils.PointFloat(374.5833F, 35F);
            this.Line28.Name = "Line28";
            this.Line28.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line28.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line29
            // 
            this.Line29.BackColor = System.Drawing.Color.White;
            this.Line29.BorderColor = System.Drawing.Color.Black;
            this.Line29.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line29.BorderWidth = 1F;
            this.Line29.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line29.ForeColor = System.Drawing.Color.Black;
            this.Line29.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line29.LocationFloat = new DevExpress.Utils.PointFloat(444.0278F, 35F);
            this.Line29.Name = "Line29";
            this.Line29.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line29.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line30
            // 
            this.Line30.BackColor = System.Drawing.Color.White;
            this.Line30.BorderColor = System.Drawing.Color.Black;
            this.Line30.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line30.BorderWidth = 1F;
            this.Line30.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line30.ForeColor = System.Drawing.Color.Black;
            this.Line30.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line30.LocationFloat = new DevExpress.Utils.PointFloat(513.4722F, 35F);
            this.Line30.Name = "Line30";
            this.Line30.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line30.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line31
            // 
            this.Line31.BackColor = System.Drawing.Color.White;
            this.Line31.BorderColor = System.Drawing.Color.Black;
            this.Line31.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line31.BorderWidth = 1F;
            this.Line31.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line31.ForeColor = System.Drawing.Color.Black;
            this.Line31.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line31.LocationFloat = new DevExpress.Utils.PointFloat(582.9167F, 35F);
            this.Line31.Name = "Line31";
            this.Line31.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line31.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line32
            // 
            this.Line32.BackColor = System.Drawing.Color.White;
            this.Line32.BorderColor = System.Drawing.Color.Black;
            this.Line32.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line32.BorderWidth = 1F;
            this.Line32.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line32.ForeColor = System.Drawing.Color.Black;
            this.Line32.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line32.LocationFloat = new DevExpress.Utils.PointFloat(652.3611F, 35F);
            this.Line32.Name = "Line32";
            this.Line32.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line32.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Line33
            // 
            this.Line33.BackColor = System.Drawing.Color.White;
            this.Line33.BorderColor = System.Drawing.Color.Black;
            this.Line33.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.Line33.BorderWidth = 1F;
            this.Line33.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line33.ForeColor = System.Drawing.Color.Black;
            this.Line33.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.Line33.LocationFloat = new DevExpress.Utils.PointFloat(721.8055F, 35F);
            this.Line33.Name = "Line33";
            this.Line33.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line33.SizeF = new System.Drawing.SizeF(2F, 495.4167F);
            // 
            // Text1
            // 
            this.Text1.BackColor = System.Drawing.Color.White;
            this.Text1.BorderColor = System.Drawing.Color.Black;
            this.Text1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text1.BorderWidth = 1F;
            this.Text1.CanGrow = false;
            this.Text1.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text1.ForeColor = System.Drawing.Color.Black;
            this.Text1.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 8.75F);
            this.Text1.Name = "Text1";
            this.Text1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text1.SizeF = new System.Drawing.SizeF(100.1389F, 21.875F);
            this.Text1.Text = "Ngày, tháng";
            this.Text1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Text8
            // 
            this.Text8.BackColor = System.Drawing.Color.White;
            this.Text8.BorderColor = System.Drawing.Color.Black;
            this.Text8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text8.BorderWidth = 1F;
            this.Text8.CanGrow = false;
            this.Text8.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text8.ForeColor = System.Drawing.Color.Black;
            this.Text8.LocationFloat = new DevExpress.Utils.PointFloat(32.08333F, 36.94444F);
            this.Text8.Name = "Text8";
            this.Text8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text8.SizeF = new System.Drawing.SizeF(42.77778F, 39.86111F);
            this.Text8.Text = "Mạch\nL/ph";
            this.Text8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text10
            // 
            this.Text10.BackColor = System.Drawing.Color.White;
            this.Text10.BorderColor = System.Drawing.Color.Black;
            this.Text10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text10.BorderWidth = 1F;
            this.Text10.CanGrow = false;
            this.Text10.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text10.ForeColor = System.Drawing.Color.Black;
            this.Text10.LocationFloat = new DevExpress.Utils.PointFloat(85.55556F, 35.97222F);
            this.Text10.Name = "Text10";
            this.Text10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text10.SizeF = new System.Drawing.SizeF(43.75F, 39.86111F);
            this.Text10.Text = "Nhiệt\nđộ C";
            this.Text10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text11
            // 
            this.Text11.BackColor = System.Drawing.Color.White;
            this.Text11.BorderColor = System.Drawing.Color.Black;
            this.Text11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text11.BorderWidth = 1F;
            this.Text11.CanGrow = false;
            this.Text11.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text11.ForeColor = System.Drawing.Color.Black;
            this.Text11.LocationFloat = new DevExpress.Utils.PointFloat(32.08333F, 86.52778F);
            this.Text11.Name = "Text11";
            this.Text11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text11.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text11.Text = "160";
            this.Text11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text12
            // 
            this.Text12.BackColor = System.Drawing.Color.White;
            this.Text12.BorderColor = System.Drawing.Color.Black;
            this.Text12.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text12.BorderWidth = 1F;
            this.Text12.CanGrow = false;
            this.Text12.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text12.ForeColor = System.Drawing.Color.Black;
            this.Text12.LocationFloat = new DevExpress.Utils.PointFloat(83.61111F, 86.52778F);
            this.Text12.Name = "Text12";
            this.Text12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text12.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text12.Text = "41";
            this.Text12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text14
            // 
            this.Text14.BackColor = System.Drawing.Color.White;
            this.Text14.BorderColor = System.Drawing.Color.Black;
            this.Text14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text14.BorderWidth = 1F;
            this.Text14.CanGrow = false;
            this.Text14.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text14.ForeColor = System.Drawing.Color.Black;
            this.Text14.LocationFloat = new DevExpress.Utils.PointFloat(83.61111F, 137.0833F);
            this.Text14.Name = "Text14";
            this.Text14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text14.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text14.Text = "40";
            this.Text14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text15
            // 
            this.Text15.BackColor = System.Drawing.Color.White;
            this.Text15.BorderColor = System.Drawing.Color.Black;
            this.Text15.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text15.BorderWidth = 1F;
            this.Text15.CanGrow = false;
            this.Text15.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text15.ForeColor = System.Drawing.Color.Black;
            this.Text15.LocationFloat = new DevExpress.Utils.PointFloat(32.08333F, 137.0833F);
            this.Text15.Name = "Text15";
            this.Text15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text15.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text15.Text = "140";
            this.Text15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text16
            // 
            this.Text16.BackColor = System.Drawing.Color.White;
            this.Text16.BorderColor = System.Drawing.Color.Black;
            this.Text16.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text16.BorderWidth = 1F;
            this.Text16.CanGrow = false;
            this.Text16.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text16.ForeColor = System.Drawing.Color.Black;
            this.Text16.LocationFloat = new DevExpress.Utils.PointFloat(84.58334F, 205.1389F);
            this.Text16.Name = "Text16";
            this.Text16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text16.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text16.Text = "39";
            this.Text16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text17
            // 
            this.Text17.BackColor = System.Drawing.Color.White;
            this.Text17.BorderColor = System.Drawing.Color.Black;
            this.Text17.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text17.BorderWidth = 1F;
            this.Text17.CanGrow = false;
            this.Text17.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text17.ForeColor = System.Drawing.Color.Black;
            this.Text17.LocationFloat = new DevExpress.Utils.PointFloat(33.05556F, 205.1389F);
            this.Text17.Name = "Text17";
            this.Text17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text17.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text17.Text = "120";
            this.Text17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text18
            // 
            this.Text18.BackColor = System.Drawing.Color.White;
            this.Text18.BorderColor = System.Drawing.Color.Black;
            this.Text18.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text18.BorderWidth = 1F;
            this.Text18.CanGrow = false;
            this.Text18.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text18.ForeColor = System.Drawing.Color.Black;
            this.Text18.LocationFloat = new DevExpress.Utils.PointFloat(84.58334F, 275.1389F);
            this.Text18.Name = "Text18";
            this.Text18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text18.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text18.Text = "38";
            this.Text18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text19
            // 
            this.Text19.BackColor = System.Drawing.Color.White;
            this.Text19.BorderColor = System.Drawing.Color.Black;
            this.Text19.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text19.BorderWidth = 1F;
            this.Text19.CanGrow = false;
            this.Text19.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text19.ForeColor = System.Drawing.Color.Black;
            this.Text19.LocationFloat = new DevExpress.Utils.PointFloat(33.05556F, 275.1389F);
            this.Text19.Name = "Text19";
            this.Text19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text19.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text19.Text = "100";
            this.Text19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text20
            // 
            this.Text20.BackColor = System.Drawing.Color.White;
            this.Text20.BorderColor = System.Drawing.Color.Black;
            this.Text20.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text20.BorderWidth = 1F;
            this.Text20.CanGrow = false;
            this.Text20.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text20.ForeColor = System.Drawing.Color.Black;
            this.Text20.LocationFloat = new DevExpress.Utils.PointFloat(84.58334F, 347.0833F);
            this.Text20.Name = "Text20";
            this.Text20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text20.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text20.Text = "37";
            this.Text20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text21
            // 
            this.Text21.BackColor = System.Drawing.Color.White;
            this.Text21.BorderColor = System.Drawing.Color.Black;
            this.Text21.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text21.BorderWidth = 1F;
            this.Text21.CanGrow = false;
            this.Text21.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text21.ForeColor = System.Drawing.Color.Black;
            this.Text21.LocationFloat = new DevExpress.Utils.PointFloat(33.05556F, 347.0833F);
            this.Text21.Name = "Text21";
            this.Text21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text21.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text21.Text = "80";
            this.Text21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text22
            // 
            this.Text22.BackColor = System.Drawing.Color.White;
            this.Text22.BorderColor = System.Drawing.Color.Black;
            this.Text22.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text22.BorderWidth = 1F;
            this.Text22.CanGrow = false;
            this.Text22.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text22.ForeColor = System.Drawing.Color.Black;
            this.Text22.LocationFloat = new DevExpress.Utils.PointFloat(85.55556F, 417.0833F);
            this.Text22.Name = "Text22";
            this.Text22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text22.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text22.Text = "36";
            this.Text22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text23
            // 
            this.Text23.BackColor = System.Drawing.Color.White;
            this.Text23.BorderColor = System.Drawing.Color.Black;
            this.Text23.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text23.BorderWidth = 1F;
            this.Text23.CanGrow = false;
            this.Text23.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text23.ForeColor = System.Drawing.Color.Black;
            this.Text23.LocationFloat = new DevExpress.Utils.PointFloat(34.02778F, 417.0833F);
            this.Text23.Name = "Text23";
            this.Text23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text23.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text23.Text = "60";
            this.Text23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text25
            // 
            this.Text25.BackColor = System.Drawing.Color.White;
            this.Text25.BorderColor = System.Drawing.Color.Black;
            this.Text25.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text25.BorderWidth = 1F;
            this.Text25.CanGrow = false;
            this.Text25.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text25.ForeColor = System.Drawing.Color.Black;
            this.Text25.LocationFloat = new DevExpress.Utils.PointFloat(87.5F, 484.1667F);
            this.Text25.Name = "Text25";
            this.Text25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text25.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text25.Text = "35";
            this.Text25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text27
            // 
            this.Text27.BackColor = System.Drawing.Color.White;
            this.Text27.BorderColor = System.Drawing.Color.Black;
            this.Text27.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text27.BorderWidth = 1F;
            this.Text27.CanGrow = false;
            this.Text27.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text27.ForeColor = System.Drawing.Color.Black;
            this.Text27.LocationFloat = new DevExpress.Utils.PointFloat(32.08333F, 484.1667F);
            this.Text27.Name = "Text27";
            this.Text27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text27.SizeF = new System.Drawing.SizeF(42.77778F, 21.875F);
            this.Text27.Text = "40";
            this.Text27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text28
            // 
            this.Text28.BackColor = System.Drawing.Color.White;
            this.Text28.BorderColor = System.Drawing.Color.Black;
            this.Text28.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text28.BorderWidth = 1F;
            this.Text28.CanGrow = false;
            this.Text28.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text28.ForeColor = System.Drawing.Color.Black;
            this.Text28.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 536.6667F);
            this.Text28.Name = "Text28";
            this.Text28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text28.SizeF = new System.Drawing.SizeF(100.1389F, 44.72222F);
            this.Text28.Text = "1. Huyết áp\n(mmHg)";
            this.Text28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text29
            // 
            this.Text29.BackColor = System.Drawing.Color.White;
            this.Text29.BorderColor = System.Drawing.Color.Black;
            this.Text29.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text29.BorderWidth = 1F;
            this.Text29.CanGrow = false;
            this.Text29.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text29.ForeColor = System.Drawing.Color.Black;
            this.Text29.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 589.1667F);
            this.Text29.Name = "Text29";
            this.Text29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text29.SizeF = new System.Drawing.SizeF(100.1389F, 44.72222F);
            this.Text29.Text = "2.Cân nặng\n(Kg)";
            this.Text29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text30
            // 
            this.Text30.BackColor = System.Drawing.Color.White;
            this.Text30.BorderColor = System.Drawing.Color.Black;
            this.Text30.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text30.BorderWidth = 1F;
            this.Text30.CanGrow = false;
            this.Text30.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text30.ForeColor = System.Drawing.Color.Black;
            this.Text30.LocationFloat = new DevExpress.Utils.PointFloat(30.13889F, 646.5278F);
            this.Text30.Name = "Text30";
            this.Text30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text30.SizeF = new System.Drawing.SizeF(100.1389F, 44.72222F);
            this.Text30.Text = "3. Nhịp thở\n(lần/phút)";
            this.Text30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text31
            // 
            this.Text31.BackColor = System.Drawing.Color.White;
            this.Text31.BorderColor = System.Drawing.Color.Black;
            this.Text31.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text31.BorderWidth = 1F;
            this.Text31.CanGrow = false;
            this.Text31.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text31.ForeColor = System.Drawing.Color.Black;
            this.Text31.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 701.9445F);
            this.Text31.Name = "Text31";
            this.Text31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text31.SizeF = new System.Drawing.SizeF(100.1389F, 44.72222F);
            this.Text31.Text = "4.";
            this.Text31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text32
            // 
            this.Text32.BackColor = System.Drawing.Color.White;
            this.Text32.BorderColor = System.Drawing.Color.Black;
            this.Text32.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text32.BorderWidth = 1F;
            this.Text32.CanGrow = false;
            this.Text32.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text32.ForeColor = System.Drawing.Color.Black;
            this.Text32.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 755.4167F);
            this.Text32.Name = "Text32";
            this.Text32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text32.SizeF = new System.Drawing.SizeF(100.1389F, 44.72222F);
            this.Text32.Text = "5.";
            this.Text32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text33
            // 
            this.Text33.BackColor = System.Drawing.Color.White;
            this.Text33.BorderColor = System.Drawing.Color.Black;
            this.Text33.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text33.BorderWidth = 1F;
            this.Text33.CanGrow = false;
            this.Text33.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text33.ForeColor = System.Drawing.Color.Black;
            this.Text33.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 811.8055F);
            this.Text33.Name = "Text33";
            this.Text33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text33.SizeF = new System.Drawing.SizeF(100.1389F, 44.72222F);
            this.Text33.Text = "Y tá - ĐD ";
            this.Text33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Text34
            // 
            this.Text34.BackColor = System.Drawing.Color.White;
            this.Text34.BorderColor = System.Drawing.Color.Black;
            this.Text34.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Text34.BorderWidth = 1F;
            this.Text34.CanGrow = false;
            this.Text34.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.Text34.ForeColor = System.Drawing.Color.Black;
            this.Text34.LocationFloat = new DevExpress.Utils.PointFloat(29.16667F, 910F);
            this.Text34.Name = "Text34";
            this.Text34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Text34.SizeF = new System.Drawing.SizeF(100.1389F, 23.33333F);
            this.Text34.Text = "Ký và ghi tên";
            this.Text34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Line34
            // 
            this.Line34.BackColor = System.Drawing.Color.White;
            this.Line34.BorderColor = System.Drawing.Color.Gray;
            this.Line34.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line34.BorderWidth = 1F;
            this.Line34.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line34.ForeColor = System.Drawing.Color.Gray;
            this.Line34.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line34.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 85.27778F);
            this.Line34.Name = "Line34";
            this.Line34.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line34.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line35
            // 
            this.Line35.BackColor = System.Drawing.Color.White;
            this.Line35.BorderColor = System.Drawing.Color.Gray;
            this.Line35.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line35.BorderWidth = 1F;
            this.Line35.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line35.ForeColor = System.Drawing.Color.Gray;
            this.Line35.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line35.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 92.22222F);
            this.Line35.Name = "Line35";
            this.Line35.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line35.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line36
            // 
            this.Line36.BackColor = System.Drawing.Color.White;
            this.Line36.BorderColor = System.Drawing.Color.Gray;
            this.Line36.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line36.BorderWidth = 1F;
            this.Line36.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line36.ForeColor = System.Drawing.Color.Gray;
            this.Line36.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line36.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 99.16666F);
            this.Line36.Name = "Line36";
            this.Line36.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line36.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line37
            // 
            this.Line37.BackColor = System.Drawing.Color.White;
            this.Line37.BorderColor = System.Drawing.Color.Gray;
            this.Line37.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line37.BorderWidth = 1F;
            this.Line37.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line37.ForeColor = System.Drawing.Color.Gray;
            this.Line37.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line37.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 106.1111F);
            this.Line37.Name = "Line37";
            this.Line37.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line37.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line42
            // 
            this.Line42.BackColor = System.Drawing.Color.White;
            this.Line42.BorderColor = System.Drawing.Color.Gray;
            this.Line42.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line42.BorderWidth = 1F;
            this.Line42.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line42.ForeColor = System.Drawing.Color.Gray;
            this.Line42.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            this.Line42.LocationFloat = new DevExpress.Utils.PointFloat(133.1944F, 141.9444F);
            this.Line42.Name = "Line42";
            this.Line42.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Line42.SizeF = new System.Drawing.SizeF(622.9167F, 2F);
            // 
            // Line43
            // 
            this.Line43.BackColor = System.Drawing.Color.White;
            this.Line43.BorderColor = System.Drawing.Color.Gray;
            this.Line43.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.Line43.BorderWidth = 1F;
            this.Line43.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Line43.ForeColor = System.Drawing.Color.Gray;
            this.Line43.LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
        }
    }
}
