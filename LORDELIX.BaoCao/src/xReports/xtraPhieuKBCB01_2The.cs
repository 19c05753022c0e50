/*
 * Lays out a DevExpress XtraReport: band, table, label, checkbox and parameter fields hold the
 * layout, and print-time handlers adjust it as controls render. Six handlers repeat one routine.
 * Each reads a cell's or label's text and parses it as a decimal, then blanks it when the value is
 * zero or not a number, and otherwise exchanges dot and comma separators. Two handlers toggle
 * visibility: one hides GroupHeader2 when a cell reads zero, the other hides xrThucThu when a
 * label's text is empty. A further BeforePrint handler copies the value of the parameter named
 * chuaxuatvien into the report's watermark text.
 */
using System;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using LORDELIX.BaoCao.xDataset;

namespace LORDELIX.BaoCao.xReports
{
    public partial class xtraPhieuKBCB01_2The : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Layout controls and report parameters kept as fields so the handlers below can reach
        /// them; of these, the handlers touch GroupHeader2 and xrThucThu directly, and the
        /// watermark handler reads parameters through the Parameters collection.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel39;
        private Parameter footer;
        private ReportHeaderBand ReportHeader;
        private XRPictureBox xrPictureBox1;
        private XRLabel xrLabel126;
        private XRLabel xrLabel76;
        private XRLabel xrLabel74;
        private Parameter ngaymien;
        private XRLabel xrLabel75;
        private XRLabel xrLabel73;
        private Parameter ngay5nam;
        private XRLabel xrLabel72;
        private XRLabel xrLabel70;
        private XRLabel xrLabel71;
        private Parameter maicdp;
        private XRLabel xrLabel68;
        private Parameter kqcdoanp;
        private XRLabel xrLabel69;
        private XRLabel xrLabel67;
        private Parameter kqcdoan;
        private XRLabel xrLabel66;
        private XRLabel xrLabel65;
        private Parameter maicd;
        private XRLabel xrLabel64;
        private XRLabel xrLabel63;
        private Parameter noichuyendi;
        private XRLabel xrLabel62;
        private Parameter noichuyenden;
        private XRLabel xrLabel61;
        private XRCheckBox xrCheckBox4;
        private Parameter thongtuyen;
        private XRCheckBox xrCheckBox3;
        private Parameter dungtuyen;
        private XRCheckBox xrCheckBox2;
        private Parameter capcuu;
        private XRLabel xrLabel60;
        private XRLabel xrLabel59;
        private XRLabel xrLabel58;
        private XRLabel xrLabel57;
        private XRLabel xrLabel56;
        private XRLabel xrLabel55;
        private XRLabel xrLabel54;
        private Parameter tinhtrangrv;
        private XRLabel xrLabel52;
        private XRLabel xrLabel53;
        private Parameter songaydt;
        private XRLabel xrLabel51;
        private Parameter ngayrv;
        private XRLabel xrLabel50;
        private Parameter ngayvv;
        private XRLabel xrLabel49;
        private Parameter ngaykham;
        private XRLabel xrLabel48;
        private Parameter mabvdk;
        private XRLabel xrLabel47;
        private Parameter tenbvdk;
        private XRLabel xrLabel46;
        private XRLabel xrLabel45;
        private XRLabel xrLabel41;
        private XRLabel xrLabel44;
        private XRLabel xrLabel43;
        private XRLabel xrLabel42;
        private Parameter giatri;
        private XRLabel xrLabel36;
        private Parameter makv;
        private XRLabel xrLabel35;
        private XRLabel xrLabel34;
        private Parameter diachi;
        private XRLabel xrLabel33;
        private Parameter gioitinh;
        private XRLabel xrLabel32;
        private XRLabel xrLabel31;
        private Parameter ngaysinh;
        private XRLabel xrLabel30;
        private XRLabel xrLabel29;
        private Parameter hoten;
        private XRLabel xrLabel28;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        private XRLabel xrLabel4;
        private XRLabel xrLabel25;
        private XRLabel xrLabel24;
        private Parameter makhoa;
        private XRLabel xrLabel20;
        private Parameter khoa;
        private XRLabel xrLabel8;
        private Parameter mabn;
        private XRLabel xrLabel7;
        private Parameter mauso;
        private XRLabel xrLabel3;
        private XRLabel xrLabel2;
        private Parameter benhvien;
        private XRLabel xrLabel1;
        private Parameter soyt;
        private XRCheckBox xrCheckBox1;
        private Parameter traituyen;
        private XRTable xrTable5;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell23;
        private Parameter the1;
        private XRTableCell xrTableCell24;
        private Parameter the2;
        private XRTableCell xrTableCell25;
        private Parameter the3;
        private XRTableCell xrTableCell26;
        private Parameter the4;
        private ReportFooterBand ReportFooter;
        private XRLabel xrLabel40;
        private Parameter ketoanvp;
        private XRLabel xrLabel123;
        private Parameter xacnhanphim;
        private XRLabel xrLabel122;
        private Parameter tong_nguonkhac;
        private XRLabel xrLabel121;
        private Parameter tong_bntra_tt;
        private XRLabel xrLabel120;
        private Parameter tong_bntra_bh;
        private XRLabel xrLabel119;
        private Parameter tong_bntra;
        private XRLabel xrLabel118;
        private Parameter tong_quybhyt;
        private XRLabel xrLabel117;
        private IContainer components = null;
        private XRLabel xrLabel116;
        private XRLabel xrLabel115;
        private XRLabel xrLabel114;
        private XRLabel xrLabel113;
        private XRLabel xrLabel23;
        private XRLabel xrLabel112;
        private Parameter tongchiphi_chu;
        private XRLabel xrLabel111;
        private XRLabel xrLabel110;
        private Parameter tongchiphi;
        private XRLabel xrLabel108;
        private XRLabel xrLabel107;
        private XRLabel xrLabel106;
        private XRLabel xrLabel105;
        private XRLabel xrLabel104;
        private XRLabel xrLabel103;
        private XRLabel xrLabel102;
        private Parameter ngaythangvp;
        private XRLabel xrLabel18;
        private XRLabel xrLabel13;
        private XRLabel xrLabel12;
        private XRLabel xrLabel21;
        private XRLabel xrLabel19;
        private Parameter ngaythang;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private XRTable xrTable4;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private XRTable xrTable6;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell38;
        private XRLabel xrLabel38;
        private XRLabel xrLabel101;
        private XRLabel xrLabel100;
        private XRLabel xrLabel99;
        private XRLabel xrLabel98;
        private XRLabel xrLabel97;
        private XRLabel xrLabel96;
        private XRLabel xrLabel95;
        private XRLabel xrLabel94;
        private XRLabel xrLabel93;
        private XRLabel xrLabel92;
        private XRLabel xrLabel91;
        private XRLabel xrLabel90;
        private XRLabel xrLabel10;
        private XRLabel xrLabel9;
        private XRLabel xrLabel89;
        private XRLabel xrLabel88;
        private XRLabel xrLabel17;
        private XRLabel xrLabel16;
        private XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRLabel xrLabel6;
        private XRLabel xrLabel5;
        private XRLabel xrLabel87;
        private XRLabel xrLabel86;
        private XRLabel xrLabel85;
        private XRLabel xrLabel83;
        private XRLabel xrLabel84;
        private XRLabel xrLabel77;
        private XRLabel xrLabel11;
        private XRLabel xrLabel22;
        private XRLabel xrLabel82;
        private Parameter ma_lk;
        private Parameter mathe;
        private Parameter muchuong;
        /// <summary>
        /// The watermark handler finds this value by searching Parameters for the name
        /// "chuaxuatvien", not by reading this field.
        /// </summary>
        private Parameter chuaxuatvien;
        private ReceiptDataset receiptData;
        private FormattingRule formattingRule1;
        private Parameter strptthu;
        private XRLabel xrThucThu;
        private Parameter strptns;
        private XRLabel xrLabel79;
        private Parameter dkhac;
        private XRLabel xrLabel37;
        private XRLabel xrLabel132;
        private XRLabel xrLabel131;
        private XRLabel xrLabel130;
        private XRLabel xrLabel129;
        private Parameter nguon_khac;
        private XRLabel xrLabel128;
        private Parameter nguon_coquan;
        private XRLabel xrLabel127;
        private Parameter nguon_nuocngoai;
        private XRLabel xrLabel125;
        private XRLabel xrLabel124;
        private Parameter nguon_nhanuoc;
        private Parameter nguon_nhanuoc_chu;
        private Parameter nguon_khac_chu;
        private Parameter nguon_nuocngoai_chu;
        private Parameter nguon_coquan_chu;
        private XRLabel xrLabel133;
        private Parameter mahongheo;
        private XRTable xrTable7;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.CalculatedField sumkhac;
        private XRLabel xrLabel78;
        private XRLabel xrLabel81;
        private XRLabel xrLabel80;

        public xtraPhieuKBCB01_2The()
        {
            // The fields above start out null, and Group_Phan_BeforePrint and Phantram_BeforePrint
            // dereference GroupHeader2 and xrThucThu, so the layout has to be built here before
            // any printing happens.
            InitializeComponent();
        }

        /// <summary>
        /// Blanks a zero or non-numeric amount and otherwise swaps dot and comma, with the same
        /// steps as ChangeDotToComma; its signature fits a control's BeforePrint event and e is
        /// never read.
        /// </summary>
        void NotPrintValue_backup_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Stays empty when the sender is neither exactly an XRTableCell nor exactly an
            // XRLabel, because the checks below compare exact types, so a subclass of either falls
            // through.
            string str = "";
            if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
            {
                str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            }
            else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
            {
                str = string.Format("{0:#,#.00}", ((DevExpress.XtraReports.UI.XRLabel)sender).Text);
            }
            decimal checkStr = 0;
            try
            {
                // The TryParse result is ignored; a failed parse leaves checkStr at 0, so text
                // that is not a number under the current culture, such as "abc" or an empty
                // string, is treated exactly like zero.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    // The type test is repeated because only the two exact types can be cleared;
                    // any other sender arrives here with an empty str and keeps its text
                    // unchanged.
                    if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
                        ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
                        ((DevExpress.XtraReports.UI.XRLabel)sender).Text = "";
                }
                else
                {
                    // Same three-step exchange as in ChangeDotToComma, e.g. "12.5" becomes "12+5"
                    // and then "12,5"; the result is written through an XRTableCell cast, so a
                    // label sender makes that cast throw, the empty catch absorbs it, and the
                    // label keeps its text.
                    string parked = str.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = swapped;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same routine as NotPrintValue_backup_BeforePrint, except the swapped text is written
        /// through XRControl, so both table cells and labels receive it.
        /// </summary>
        void NotPrintValue_0_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string str = "";
            if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
            {
                str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            }
            else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
            {
                str = string.Format("{0:#,#.00}", ((DevExpress.XtraReports.UI.XRLabel)sender).Text);
            }
            decimal checkStr = 0;
            try
            {
                // A non-numeric or empty text parses to nothing and leaves checkStr at 0, which
                // sends it into the blanking branch below.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
                        ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
                        ((DevExpress.XtraReports.UI.XRLabel)sender).Text = "";
                }
                else
                {
                    // Example under a culture that reads comma as the group separator: "2,000,000"
                    // parses to 2000000, is not zero, and is rewritten as "2.000.000".
                    string parked = str.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((DevExpress.XtraReports.UI.XRControl)sender).Text = swapped;
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs the same blank-or-swap routine as NotPrintValue_0_BeforePrint but is shaped for the
        /// PrintOnPage event; the PrintOnPageEventArgs argument is not used.
        /// </summary>
        void NotPrintValue_0_PrintOnPage_ForGroup(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            string str = "";
            if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
            {
                str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            }
            else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
            {
                str = string.Format("{0:#,#.00}", ((DevExpress.XtraReports.UI.XRLabel)sender).Text);
            }
            decimal checkStr = 0;
            try
            {
                // As in the other copies, a failed parse counts as zero, so unreadable text is
                // blanked rather than swapped.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
                        ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
                        ((DevExpress.XtraReports.UI.XRLabel)sender).Text = "";
                }
                else
                {
                    // Written back through XRControl, so either control type takes the swapped
                    // text; for "1,5" the steps give "1,5", then "1.5", then "1.5" again, because
                    // there is no dot to park.
                    string parked = str.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((DevExpress.XtraReports.UI.XRControl)sender).Text = swapped;
                }
            }
            catch { }
        }

        void DotToComma_ForGroup(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
        }
        /// <summary>
        /// Despite its name, this handler swaps in both directions exactly like
        /// NotPrintValue_0_PrintOnPage_ForGroup, and also blanks zero or non-numeric text.
        /// </summary>
        void CommaToDot_ForGroup(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            string str = "";
            if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
            {
                str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            }
            else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
            {
                str = string.Format("{0:#,#.00}", ((DevExpress.XtraReports.UI.XRLabel)sender).Text);
            }
            decimal checkStr = 0;
            try
            {
                // Zero, empty and unparseable text all land in the blanking branch, since checkStr
                // keeps its initial 0 when parsing fails.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
                        ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
                        ((DevExpress.XtraReports.UI.XRLabel)sender).Text = "";
                }
                else
                {
                    // The swapped text goes back only through an XRTableCell cast; a label sender
                    // makes the cast throw inside the try, and the label's text stays as it was.
                    string parked = str.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = swapped;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same body as CommaToDot_ForGroup: blank on zero or unparseable text, otherwise exchange
        /// separators and write back to a table cell, with e unused.
        /// </summary>
        void NotPrintValue_backup_PrintOnPage_ForGroup(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            string str = "";
            if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
            {
                str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            }
            else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
            {
                str = string.Format("{0:#,#.00}", ((DevExpress.XtraReports.UI.XRLabel)sender).Text);
            }
            decimal checkStr = 0;
            try
            {
                // Parsing follows the current culture's separators, so whether a text such as
                // "1.234" counts as one thousand or as a fraction depends on the machine the
                // report runs on.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
                        ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
                        ((DevExpress.XtraReports.UI.XRLabel)sender).Text = "";
                }
                else
                {
                    // Dots are parked as "+" before commas become dots, e.g. "3.000,25" becomes
                    // "3+000,25", then "3+000.25", then "3,000.25".
                    string parked = str.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = swapped;
                }
            }
            catch { }
        }

        /// <summary>
        /// Puts the text of the parameter named "chuaxuatvien" on the report's watermark; it reads
        /// the Watermark of this report whichever object raised the event.
        /// </summary>
        private void xtraPhieuKBCB01_2The_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            int count = this.Parameters.Count;
            string waterString = "";
            for (int i = 0; i < count; i++)
            {
                // The name match ignores case and surrounding spaces, and the loop does not stop
                // at a match, so if several parameters matched the last one would win.
                if (this.Parameters[i].Name.ToString().ToLower().Trim() == "chuaxuatvien")
                    waterString = this.Parameters[i].Value.ToString();
            }
            // If no parameter matched, waterString is still "" and that empty text is what gets
            // assigned to the watermark.
            this.Watermark.Text = waterString; 
        }
        /// <summary>
        /// Shows or hides GroupHeader2 depending on whether the sending cell holds a non-zero
        /// number.
        /// </summary>
        private void Group_Phan_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
          
            string str = "";
            // The cast sits outside the try, so this handler expects to be attached to a table
            // cell; any other sender type would make the cast throw out of the handler.
            str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            decimal checkStr = 0;
            try
            {
                // TryParse does not throw on bad text; it only leaves checkStr at 0, so empty or
                // non-numeric text hides the group header exactly as "0" does.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    // Visible stays set on the band between prints, which is why the else branch
                    // has to set it back to true; otherwise one zero value would keep GroupHeader2
                    // hidden for every later group.
                    this.GroupHeader2.Visible = false;
                }
                else 
                  this.GroupHeader2.Visible = true;
            }
            catch { }
        }

        /// <summary>
        /// Shows or hides xrThucThu depending on whether the sending label has any text at all.
        /// </summary>
        private void Phantram_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            string str = "";
            // Like the cast in Group_Phan_BeforePrint, this one is outside the try, so the handler
            // expects an XRLabel as sender.
            str = ((DevExpress.XtraReports.UI.XRLabel)sender).Text;
            try
            {
                // Only an exactly empty string hides xrThucThu; text such as "0" or a single space
                // keeps it visible, since no trimming or parsing is done.
                if (str == "")
                {
                    this.xrThucThu.Visible = false;
                }
                else
                    this.xrThucThu.Visible = true;
            }
            catch { }
        }
        /// <summary>
        /// Blanks zero or unparseable amounts and otherwise swaps dot and comma; unlike the
        /// XRTableCell-only copies above, it writes the result through XRControl, so it works on
        /// both labels and table cells.
        /// </summary>
        private void ChangeDotToComma(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string str = "";
            if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
            {
                str = ((DevExpress.XtraReports.UI.XRTableCell)sender).Text;
            }
            else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
            {
                // For a label the text goes through string.Format before parsing, whereas a table
                // cell's text is used as it stands.
                str = string.Format("{0:#,#.00}", ((DevExpress.XtraReports.UI.XRLabel)sender).Text);
            }
            decimal checkStr = 0;
            try
            {
                // The parse outcome is not checked; a failure leaves checkStr at 0, so the zero
                // branch also catches text that does not parse under the current culture.
                decimal.TryParse(str, out checkStr);
                if (checkStr == 0)
                {
                    // Only exact XRTableCell or XRLabel senders are cleared; any other sender
                    // reached this point with an empty str and keeps its text.
                    if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRTableCell))
                        ((DevExpress.XtraReports.UI.XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(DevExpress.XtraReports.UI.XRLabel))
                        ((DevExpress.XtraReports.UI.XRLabel)sender).Text = "";
                }
                else
                {
                    // The dot is first parked as "+" so that the comma-to-dot step cannot also hit
                    // the original dots. For example, "1,234.50" becomes "1,234+50", then
                    // "1.234+50", then "1.234,50". Swapping directly
                    // would turn every separator into the same character.
                    string parked = str.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((DevExpress.XtraReports.UI.XRControl)sender).Text = swapped;
                }
            }
            catch { }
        }
    }
}
