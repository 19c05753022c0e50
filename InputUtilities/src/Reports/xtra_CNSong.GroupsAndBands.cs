/*
 * Finishes the report layout: binds labels to parameters, sets bands and the A4 page, registers
 * parameters.
 */
#region

using DevExpress.XtraReports.UI;

#endregion

namespace InputUtilities.EMR.Reports
{
    public partial class xtra_CNSong : XtraReport
    {
        #region Designer generated code

        /// <summary>
        /// Calls EndInit at its end, closing the report's initialization.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.groupFLabel1.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel1.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel1.LocationFloat = new DevExpress.Utils.PointFloat(169.1667F, 48.61111F);
            this.groupFLabel1.Name = "nd11";
            this.groupFLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel1.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupFLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam1.Description = "Enter nd1:";
            this.groupFParam1.Name = "nd1";
            this.groupELabel2.BackColor = System.Drawing.Color.White;
            this.groupELabel2.BorderColor = System.Drawing.Color.Black;
            this.groupELabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel2.BorderWidth = 1F;
            this.groupELabel2.CanGrow = false;
            this.groupELabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam2, "Text", "")});
            this.groupELabel2.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel2.ForeColor = System.Drawing.Color.Black;
            this.groupELabel2.LocationFloat = new DevExpress.Utils.PointFloat(204.1667F, 48.61111F);
            this.groupELabel2.Name = "ma21";
            this.groupELabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel2.SizeF = new System.Drawing.SizeF(29.16667F, 16.66667F);
            this.groupELabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam2.Description = "Enter ma2:";
            this.groupEParam2.Name = "ma2";
            this.groupELabel3.BackColor = System.Drawing.Color.White;
            this.groupELabel3.BorderColor = System.Drawing.Color.Black;
            this.groupELabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel3.BorderWidth = 1F;
            this.groupELabel3.CanGrow = false;
            this.groupELabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam3, "Text", "")});
            this.groupELabel3.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel3.ForeColor = System.Drawing.Color.Black;
            this.groupELabel3.LocationFloat = new DevExpress.Utils.PointFloat(273.1945F, 48.61111F);
            this.groupELabel3.Name = "ma31";
            this.groupELabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel3.SizeF = new System.Drawing.SizeF(30.13889F, 16.66667F);
            this.groupELabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam3.Description = "Enter ma3:";
            this.groupEParam3.Name = "ma3";
            this.groupELabel4.BackColor = System.Drawing.Color.White;
            this.groupELabel4.BorderColor = System.Drawing.Color.Black;
            this.groupELabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel4.BorderWidth = 1F;
            this.groupELabel4.CanGrow = false;
            this.groupELabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam4, "Text", "")});
            this.groupELabel4.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel4.ForeColor = System.Drawing.Color.Black;
            this.groupELabel4.LocationFloat = new DevExpress.Utils.PointFloat(344.1667F, 48.61111F);
            this.groupELabel4.Name = "ma41";
            this.groupELabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel4.SizeF = new System.Drawing.SizeF(30.13889F, 16.66667F);
            this.groupELabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam4.Description = "Enter ma4:";
            this.groupEParam4.Name = "ma4";
            this.groupELabel5.BackColor = System.Drawing.Color.White;
            this.groupELabel5.BorderColor = System.Drawing.Color.Black;
            this.groupELabel5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel5.BorderWidth = 1F;
            this.groupELabel5.CanGrow = false;
            this.groupELabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam5, "Text", "")});
            this.groupELabel5.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel5.ForeColor = System.Drawing.Color.Black;
            this.groupELabel5.LocationFloat = new DevExpress.Utils.PointFloat(413.1945F, 48.61111F);
            this.groupELabel5.Name = "ma51";
            this.groupELabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel5.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupELabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam5.Description = "Enter ma5:";
            this.groupEParam5.Name = "ma5";
            this.groupELabel6.BackColor = System.Drawing.Color.White;
            this.groupELabel6.BorderColor = System.Drawing.Color.Black;
            this.groupELabel6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel6.BorderWidth = 1F;
            this.groupELabel6.CanGrow = false;
            this.groupELabel6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam6, "Text", "")});
            this.groupELabel6.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel6.ForeColor = System.Drawing.Color.Black;
            this.groupELabel6.LocationFloat = new DevExpress.Utils.PointFloat(483.1945F, 48.61111F);
            this.groupELabel6.Name = "ma61";
            this.groupELabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel6.SizeF = new System.Drawing.SizeF(30.13889F, 16.66667F);
            this.groupELabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam6.Description = "Enter ma6:";
            this.groupEParam6.Name = "ma6";
            this.groupELabel7.BackColor = System.Drawing.Color.White;
            this.groupELabel7.BorderColor = System.Drawing.Color.Black;
            this.groupELabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel7.BorderWidth = 1F;
            this.groupELabel7.CanGrow = false;
            this.groupELabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam7, "Text", "")});
            this.groupELabel7.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel7.ForeColor = System.Drawing.Color.Black;
            this.groupELabel7.LocationFloat = new DevExpress.Utils.PointFloat(552.2222F, 48.61111F);
            this.groupELabel7.Name = "ma71";
            this.groupELabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel7.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupELabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam7.Description = "Enter ma7:";
            this.groupEParam7.Name = "ma7";
            this.groupELabel8.BackColor = System.Drawing.Color.White;
            this.groupELabel8.BorderColor = System.Drawing.Color.Black;
            this.groupELabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel8.BorderWidth = 1F;
            this.groupELabel8.CanGrow = false;
            this.groupELabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam8, "Text", "")});
            this.groupELabel8.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel8.ForeColor = System.Drawing.Color.Black;
            this.groupELabel8.LocationFloat = new DevExpress.Utils.PointFloat(620.2778F, 47.63889F);
            this.groupELabel8.Name = "ma81";
            this.groupELabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel8.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupELabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam8.Description = "Enter ma8:";
            this.groupEParam8.Name = "ma8";
            this.groupELabel9.BackColor = System.Drawing.Color.White;
            this.groupELabel9.BorderColor = System.Drawing.Color.Black;
            this.groupELabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupELabel9.BorderWidth = 1F;
            this.groupELabel9.CanGrow = false;
            this.groupELabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupEParam9, "Text", "")});
            this.groupELabel9.Font = new System.Drawing.Font("Arial", 10F);
            this.groupELabel9.ForeColor = System.Drawing.Color.Black;
            this.groupELabel9.LocationFloat = new DevExpress.Utils.PointFloat(689.3055F, 48.61111F);
            this.groupELabel9.Name = "ma91";
            this.groupELabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupELabel9.SizeF = new System.Drawing.SizeF(33.05556F, 16.66667F);
            this.groupELabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupEParam9.Description = "Enter ma9:";
            this.groupEParam9.Name = "ma9";
            this.groupFLabel2.BackColor = System.Drawing.Color.White;
            this.groupFLabel2.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel2.BorderWidth = 1F;
            this.groupFLabel2.CanGrow = false;
            this.groupFLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam2, "Text", "")});
            this.groupFLabel2.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel2.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel2.LocationFloat = new DevExpress.Utils.PointFloat(238.1944F, 48.61111F);
            this.groupFLabel2.Name = "nd21";
            this.groupFLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel2.SizeF = new System.Drawing.SizeF(32.08333F, 16.66667F);
            this.groupFLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam2.Description = "Enter nd2:";
            this.groupFParam2.Name = "nd2";
            this.groupFLabel3.BackColor = System.Drawing.Color.White;
            this.groupFLabel3.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel3.BorderWidth = 1F;
            this.groupFLabel3.CanGrow = false;
            this.groupFLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam3, "Text", "")});
            this.groupFLabel3.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel3.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel3.LocationFloat = new DevExpress.Utils.PointFloat(308.1945F, 48.61111F);
            this.groupFLabel3.Name = "nd31";
            this.groupFLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel3.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupFLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam3.Description = "Enter nd3:";
            this.groupFParam3.Name = "nd3";
            this.groupFLabel4.BackColor = System.Drawing.Color.White;
            this.groupFLabel4.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel4.BorderWidth = 1F;
            this.groupFLabel4.CanGrow = false;
            this.groupFLabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam4, "Text", "")});
            this.groupFLabel4.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel4.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel4.LocationFloat = new DevExpress.Utils.PointFloat(377.2222F, 48.61111F);
            this.groupFLabel4.Name = "nd41";
            this.groupFLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel4.SizeF = new System.Drawing.SizeF(32.08333F, 16.66667F);
            this.groupFLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam4.Description = "Enter nd4:";
            this.groupFParam4.Name = "nd4";
            this.groupFLabel5.BackColor = System.Drawing.Color.White;
            this.groupFLabel5.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel5.BorderWidth = 1F;
            this.groupFLabel5.CanGrow = false;
            this.groupFLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam5, "Text", "")});
            this.groupFLabel5.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel5.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel5.LocationFloat = new DevExpress.Utils.PointFloat(447.2222F, 48.61111F);
            this.groupFLabel5.Name = "nd51";
            this.groupFLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel5.SizeF = new System.Drawing.SizeF(32.08333F, 16.66667F);
            this.groupFLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam5.Description = "Enter nd5:";
            this.groupFParam5.Name = "nd5";
            this.groupFLabel6.BackColor = System.Drawing.Color.White;
            this.groupFLabel6.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel6.BorderWidth = 1F;
            this.groupFLabel6.CanGrow = false;
            this.groupFLabel6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam6, "Text", "")});
            this.groupFLabel6.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel6.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel6.LocationFloat = new DevExpress.Utils.PointFloat(517.2222F, 48.61111F);
            this.groupFLabel6.Name = "nd61";
            this.groupFLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel6.SizeF = new System.Drawing.SizeF(31.11111F, 16.66667F);
            this.groupFLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam6.Description = "Enter nd6:";
            this.groupFParam6.Name = "nd6";
            this.groupFLabel7.BackColor = System.Drawing.Color.White;
            this.groupFLabel7.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel7.BorderWidth = 1F;
            this.groupFLabel7.CanGrow = false;
            this.groupFLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam7, "Text", "")});
            this.groupFLabel7.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel7.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel7.LocationFloat = new DevExpress.Utils.PointFloat(587.2222F, 48.61111F);
            this.groupFLabel7.Name = "nd71";
            this.groupFLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel7.SizeF = new System.Drawing.SizeF(32.08333F, 16.66667F);
            this.groupFLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam7.Description = "Enter nd7:";
            this.groupFParam7.Name = "nd7";
            this.groupFLabel8.BackColor = System.Drawing.Color.White;
            this.groupFLabel8.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel8.BorderWidth = 1F;
            this.groupFLabel8.CanGrow = false;
            this.groupFLabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam8, "Text", "")});
            this.groupFLabel8.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel8.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel8.LocationFloat = new DevExpress.Utils.PointFloat(655.2778F, 47.63889F);
            this.groupFLabel8.Name = "nd81";
            this.groupFLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel8.SizeF = new System.Drawing.SizeF(32.08333F, 16.66667F);
            this.groupFLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam8.Description = "Enter nd8:";
            this.groupFParam8.Name = "nd8";
            this.groupFLabel9.BackColor = System.Drawing.Color.White;
            this.groupFLabel9.BorderColor = System.Drawing.Color.Black;
            this.groupFLabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.groupFLabel9.BorderWidth = 1F;
            this.groupFLabel9.CanGrow = false;
            this.groupFLabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.groupFParam9, "Text", "")});
            this.groupFLabel9.Font = new System.Drawing.Font("Arial", 10F);
            this.groupFLabel9.ForeColor = System.Drawing.Color.Black;
            this.groupFLabel9.LocationFloat = new DevExpress.Utils.PointFloat(726.25F, 47.63889F);
            this.groupFLabel9.Name = "nd91";
            this.groupFLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupFLabel9.SizeF = new System.Drawing.SizeF(27.22222F, 16.66667F);
            this.groupFLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.groupFParam9.Description = "Enter nd9:";
            this.groupFParam9.Name = "nd9";
            this.pageHeaderBand1.HeightF = 0F;
            this.pageHeaderBand1.Name = "pageHeaderBand1";
            this.pageHeaderBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageHeaderBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.reportFooterBand1.HeightF = 0F;
            this.reportFooterBand1.KeepTogether = true;
            this.reportFooterBand1.Name = "reportFooterBand1";
            this.reportFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.reportFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.pageFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                        this.strgionin1});
            this.pageFooterBand1.HeightF = 14F;
            this.pageFooterBand1.Name = "pageFooterBand1";
            this.pageFooterBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.pageFooterBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.strgionin1.BackColor = System.Drawing.Color.White;
            this.strgionin1.BorderColor = System.Drawing.Color.Black;
            this.strgionin1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.strgionin1.BorderWidth = 1F;
            this.strgionin1.CanGrow = false;
            this.strgionin1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding(this.strgioin, "Text", "")});
            this.strgionin1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.strgionin1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.strgionin1.LocationFloat = new DevExpress.Utils.PointFloat(13.61111F, 1.944444F);
            this.strgionin1.Name = "strgionin1";
            this.strgionin1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.strgionin1.SizeF = new System.Drawing.SizeF(263.1945F, 12.5F);
            this.strgionin1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.strgioin.Description = null;
            this.strgioin.Name = "strgioin";
            this.strgioin.Visible = false;
            this.Box1.BorderColor = System.Drawing.Color.Black;
            this.Box1.BorderWidth = 1F;
            this.Box1.EndBand = this.Section1;
            this.Box1.EndPointFloat = new DevExpress.Utils.PointFloat(25.27778F, 936.5972F);
            this.Box1.LocationFloat = new DevExpress.Utils.PointFloat(25.27778F, 3.888889F);
            this.Box1.Name = "Box1";
            this.Box1.StartBand = this.Section1;
            this.Box1.StartPointFloat = new DevExpress.Utils.PointFloat(25.27778F, 3.888889F);
            this.Box1.WidthF = 730.9028F;
            this.pHoTenBN.Description = null;
            this.pHoTenBN.Name = "pHoTenBN";
            this.pHoTenBN.Visible = false;
            this.pTuoi.Description = null;
            this.pTuoi.Name = "pTuoi";
            this.pTuoi.Visible = false;
            this.pGioiTinh.Description = null;
            this.pGioiTinh.Name = "pGioiTinh";
            this.pGioiTinh.Visible = false;
            this.pDanToc.Description = null;
            this.pDanToc.Name = "pDanToc";
            this.pDanToc.Visible = false;
            this.pNgheNghiep.Description = null;
            this.pNgheNghiep.Name = "pNgheNghiep";
            this.pNgheNghiep.Visible = false;
            this.pNgoaiKieu.Description = null;
            this.pNgoaiKieu.Name = "pNgoaiKieu";
            this.pNgoaiKieu.Visible = false;
            this.pNoiLV.Description = null;
            this.pNoiLV.Name = "pNoiLV";
            this.pNoiLV.Visible = false;
            this.pTuNgayBH.Description = null;
            this.pTuNgayBH.Name = "pTuNgayBH";
            this.pTuNgayBH.Visible = false;
            this.pDenNgayBH.Description = null;
            this.pDenNgayBH.Name = "pDenNgayBH";
            this.pDenNgayBH.Visible = false;
            this.pDiaChi.Description = null;
            this.pDiaChi.Name = "pDiaChi";
            this.pDiaChi.Visible = false;
            this.pBenhVien.Description = null;
            this.pBenhVien.Name = "pBenhVien";
            this.pBenhVien.Visible = false;
            this.pTuNgayKh.Description = null;
            this.pTuNgayKh.Name = "pTuNgayKh";
            this.pTuNgayKh.Visible = false;
            this.pDenNgayKh.Description = null;
            this.pDenNgayKh.Name = "pDenNgayKh";
            this.pDenNgayKh.Visible = false;
            this.pDauHieuLS.Description = null;
            this.pDauHieuLS.Name = "pDauHieuLS";
            this.pDauHieuLS.Visible = false;
            this.pXetNghiem.Description = null;
            this.pXetNghiem.Name = "pXetNghiem";
            this.pXetNghiem.Visible = false;
            this.pChanDoan.Description = null;
            this.pChanDoan.Name = "pChanDoan";
            this.pChanDoan.Visible = false;
            this.pThuoc.Description = null;
            this.pThuoc.Name = "pThuoc";
            this.pThuoc.Visible = false;
            this.pTinhTrang.Description = null;
            this.pTinhTrang.Name = "pTinhTrang";
            this.pTinhTrang.Visible = false;
            this.pLyDo.Description = null;
            this.pLyDo.Name = "pLyDo";
            this.pLyDo.Visible = false;
            this.pTGChuyen.Description = null;
            this.pTGChuyen.Name = "pTGChuyen";
            this.pTGChuyen.Visible = false;
            this.pPhuongTien.Description = null;
            this.pPhuongTien.Name = "pPhuongTien";
            this.pPhuongTien.Visible = false;
            this.pNguoiChuyen.Description = null;
            this.pNguoiChuyen.Name = "pNguoiChuyen";
            this.pNguoiChuyen.Visible = false;
            this.pBacSi.Description = null;
            this.pBacSi.Name = "pBacSi";
            this.pBacSi.Visible = false;
            this.pGiamDoc.Description = null;
            this.pGiamDoc.Name = "pGiamDoc";
            this.pGiamDoc.Visible = false;
            this.pBH.Description = null;
            this.pBH.Name = "pBH";
            this.pBH.Visible = false;
            this.pBenhVienNhan.Description = null;
            this.pBenhVienNhan.Name = "pBenhVienNhan";
            this.pBenhVienNhan.Visible = false;
            this.pMaKb.Description = null;
            this.pMaKb.Name = "pMaKb";
            this.pMaKb.Visible = false;
            this.pNgayGioIn.Description = null;
            this.pNgayGioIn.Name = "pNgayGioIn";
            this.pNgayGioIn.Type = typeof(System.DateTime);
            this.pNgayGioIn.Visible = false;
            this.pSoLuu.Description = null;
            this.pSoLuu.Name = "pSoLuu";
            this.pSoLuu.Visible = false;
            this.pBuong.Description = null;
            this.pBuong.Name = "pBuong";
            this.pBuong.Visible = false;
            this.pGiuong.Description = null;
            this.pGiuong.Name = "pGiuong";
            this.pGiuong.Visible = false;
            this.pChuToa.Description = null;
            this.pChuToa.Name = "pChuToa";
            this.pChuToa.Visible = false;
            this.pThuKy.Description = null;
            this.pThuKy.Name = "pThuKy";
            this.pThuKy.Visible = false;
            this.pThanhVien.Description = null;
            this.pThanhVien.Name = "pThanhVien";
            this.pThanhVien.Visible = false;
            this.pDienBien.Description = null;
            this.pDienBien.Name = "pDienBien";
            this.pDienBien.Visible = false;
            this.pKetLuan.Description = null;
            this.pKetLuan.Name = "pKetLuan";
            this.pKetLuan.Visible = false;
            this.pHuongDT.Description = null;
            this.pHuongDT.Name = "pHuongDT";
            this.pHuongDT.Visible = false;
            this.maba.Description = "Enter maba:";
            this.maba.Name = "maba";
            this.topMarginBand1.HeightF = 25F;
            this.topMarginBand1.Name = "topMarginBand1";
            this.bottomMarginBand1.HeightF = 25F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                        this.detailBand1,
                        this.reportHeaderBand1,
                        this.pageHeaderBand1,
                        this.reportFooterBand1,
                        this.pageFooterBand1,
                        this.topMarginBand1,
                        this.bottomMarginBand1});
            this.CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] {
                        this.Box1});
            this.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                        this.pHoTenBN,
                        this.pTuoi,
                        this.pGioiTinh,
                        this.pDanToc,
                        this.pNgheNghiep,
                        this.pNgoaiKieu,
                        this.pNoiLV,
                        this.pTuNgayBH,
                        this.pDenNgayBH,
                        this.pDiaChi,
                        this.pBenhVien,
                        this.pTuNgayKh,
                        this.pDenNgayKh,
                        this.pDauHieuLS,
                        this.pXetNghiem,
                        this.pChanDoan,
                        this.pThuoc,
                        this.pTinhTrang,
                        this.pLyDo,
                        this.pTGChuyen,
                        this.pPhuongTien,
                        this.pNguoiChuyen,
                        this.pBacSi,
                        this.pGiamDoc,
                        this.pBH,
                        this.healthDeptParam,
                        this.hospitalParam,
                        this.pBenhVienNhan,
                        this.pMaKb,
                        this.pNgayGioIn,
                        this.pSoLuu,
                        this.strgioin,
                        this.departmentParam,
                        this.pBuong,
                        this.pGiuong,
                        this.pChuToa,
                        this.pThuKy,
                        this.pThanhVien,
                        this.pDienBien,
                        this.pKetLuan,
                        this.pHuongDT,
                        this.maba,
                        this.groupAParam1,
                        this.groupAParam2,
                        this.groupAParam3,
                        this.groupAParam4,
                        this.groupAParam5,
                        this.groupAParam6,
                        this.groupAParam7,
                        this.groupAParam8,
                        this.groupAParam9,
                        this.groupBParam1,
                        this.groupBParam2,
                        this.groupBParam3,
                        this.groupBParam4,
                        this.groupBParam5,
                        this.groupBParam6,
                        this.groupBParam7,
                        this.groupBParam8,
                        this.groupBParam9,
                        this.groupCParam1,
                        this.groupCParam2,
                        this.groupCParam3,
                        this.groupCParam4,
                        this.groupCParam5,
                        this.groupCParam6,
                        this.groupCParam7,
                        this.groupCParam8,
                        this.groupCParam9,
                        this.groupDParam1,
                        this.groupDParam2,
                        this.groupDParam3,
                        this.groupDParam4,
                        this.groupDParam5,
                        this.groupDParam6,
                        this.groupDParam7,
                        this.groupDParam8,
                        this.groupDParam9,
                        this.groupEParam1,
                        this.groupEParam2,
                        this.groupEParam3,
                        this.groupEParam4,
                        this.groupEParam5,
                        this.groupEParam6,
                        this.groupEParam7,
                        this.groupEParam8,
                        this.groupEParam9,
                        this.groupFParam1,
                        this.groupFParam2,
                        this.groupFParam3,
                        this.groupFParam4,
                        this.groupFParam5,
                        this.groupFParam6,
                        this.groupFParam7,
                        this.groupFParam8,
                        this.groupFParam9});
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
