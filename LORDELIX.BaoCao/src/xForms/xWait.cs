/*
 * Prints one per-patient summary report for a date range and shows progress on a DevExpress wait
 * form while it runs. A caller passes one patient row at a time to InBangKe, which updates the
 * progress caption and counter and hands the row to InPhieu. InPhieu copies the row's values into
 * instance fields and calls InPhieu1BN. InPhieu1BN fetches the Thuoc and CLS lines through
 * xAdaptersBC, merges duplicate lines into three print tables, fills the three report sections,
 * sets the report parameters, prints, and then calls UpdateTamIn. Patient data and print tables
 * are instance fields, so calls on one instance must not overlap, and Create_Table_In must run
 * before any printing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LORDELIX.Classes;
using LORDELIX.Common;
using DevExpress.XtraWaitForm;
using LORDELIX.BaoCao.xReports;

namespace LORDELIX.BaoCao.xForms
{
    public partial class xWait : WaitForm
    {
        /// <summary>
        /// Source of every database read and of the final UpdateTamIn call.
        /// </summary>
        xAdaptersBC xadaptersbc = new xAdaptersBC();
        /// <summary>
        /// Combined print table, rebuilt from scratch for each patient in InPhieu1BN and passed to
        /// PrintDefault.
        /// </summary>
        DataTable dtIn = new DataTable();
        public DataTable data = new DataTable();
        /// <summary>
        /// Running amounts for the rows whose kho is CV and for the insured and patient shares.
        /// They are instance fields and nothing in this class resets them between patients.
        /// </summary>
        Int64 lTongTienVC = 0;
        Int64 lTienVC_CL = 0;
        Int64 lTienVC_BH = 0;
        Int64 lTienVC_MG = 0;
        Int64 lbhyt = 0;
        Int64 lbntra = 0;
        /// <summary>
        /// Per-section print tables created once by Create_Table_In and cleared for each patient.
        /// They must exist before InPhieu1BN runs, because it calls Clear on them.
        /// </summary>
        DataTable dtPrintThuoc, dtPrintCLS, dtPrintCLSCV;
        DateTime tungay, denngay;
        string tensyt, tenbv, ma_bn, ma_ba, ma_kb, hoten, tuoi, namsinh, gioi_tinh, ngay_vv, kqcdoan, kqcdoanp;
        string mathe, ngaykt, buong, giuong, ma_dv, tendv, ngaythang, tungay_denngay;
        double tienthu = 0;
        string macc = "";
        int tuyen = 0;
        double ptthu = 0;
        int bh = 2;
        /// <summary>
        /// Holds the result of each DataTable.Compute. It is DBNull.Value when the table has no
        /// rows, which is why every use checks for DBNull first.
        /// </summary>
        object sum;
        public xWait()
        {
            InitializeComponent();
            // Lets the progress panel grow in height to fit a long caption or description.
            prgPanel.AutoHeight = true;
            // Builds the three print-table schemas up front, because InPhieu1BN only clears and
            // refills them.
            Create_Table_In();
        }

        /// <summary>
        /// Runs one patient of a batch. item and tong only feed the "item/tong" counter text. The
        /// period and the names are stored in fields, because InPhieu1BN reads tensyt and tenbv
        /// from them.
        /// </summary>
        public async Task InBangKe(int item, int tong, DataRow pRow, DateTime ptungay, DateTime pdenngay, string ptensyt, string ptenbv, string thangkt, string namkt)
        {
            tungay = ptungay;
            denngay = pdenngay;
            tensyt = ptensyt;
            tenbv = ptenbv;
            // This local shadows the hoten field. It is only used for the caption, and InPhieu
            // sets the field from the same columns.
            var hoten = pRow["holot"]?.ToString() + " " + pRow["ten"]?.ToString();
            // When called off the UI thread, the panel update and the printing are posted with
            // BeginInvoke, so the returned task completes as soon as the work is queued, not when
            // InPhieu finishes.
            if (prgPanel.InvokeRequired)
                prgPanel.BeginInvoke(new Action(async () => 
                {
                    prgPanel.Caption = hoten;
                    prgPanel.Description = item + "/" + tong;
                    await InPhieu(pRow, thangkt, namkt, tungay, denngay);
                }));
            else
            {
                prgPanel.Caption = hoten;
                prgPanel.Description = item + "/" + tong;
                await InPhieu(pRow, thangkt, namkt, tungay, denngay);
            }
        }

        /// <summary>
        /// Copies the patient columns of dr into instance fields, which InPhieu1BN reads as report
        /// parameters. The method contains no await, so it runs to completion synchronously before
        /// the returned task finishes.
        /// </summary>
        private async Task InPhieu(DataRow dr, string thangkt, string namkt, DateTime ptungay, DateTime pdenngay)
        {
            ma_bn = dr["mabn"]?.ToString() ?? "";
            ma_ba = dr["maba"]?.ToString() ?? "";
            ma_kb = dr["makb"]?.ToString() ?? "";
            tienthu = Convert.ToDouble(dr["tienthu"]);
            macc = dr["macc"]?.ToString() ?? "";
            // The "0" prefix turns a null or empty value into "0". For example, "1" becomes "01"
            // and parses to 1.
            tuyen = Convert.ToInt16("0" + dr["tuyen"]?.ToString());
            ptthu = Convert.ToDouble(dr["ptthu"]);
            bh = 2;
            hoten = (dr["holot"]?.ToString() + " " + dr["ten"]?.ToString());
            tuoi = dr["tuoi"]?.ToString() + " " + dr["dvttuoi"]?.ToString();
            gioi_tinh = dr["gioitinh"]?.ToString() ?? "";
            // A namsinh of 0 or empty prints the full ngaysinh date. Any other value prints only
            // the year of ngaysinh.
            if (Convert.ToInt16("0" + dr["namsinh"]?.ToString()) == 0)
                namsinh = Convert.ToDateTime(dr["ngaysinh"]).ToString("dd/MM/yyyy");
            else
                namsinh = Convert.ToDateTime(dr["ngaysinh"]).Year.ToString();
            ngay_vv = Common.Common.Ngay2String(Convert.ToDateTime(dr["ngayvv"]), "HMDMY");
            buong = dr["tenphong"]?.ToString() ?? "";
            giuong = dr["sogiuong"]?.ToString() ?? "";
            mathe = dr["mathe"]?.ToString() ?? "";
            // ngaykt is formatted only when a card code exists; otherwise it is left empty so no
            // card date is parsed.
            if (mathe != "")
                ngaykt = Common.Common.Ngay2String(Convert.ToDateTime(dr["ngaykt"]), "dd/MM/yyyy");
            else
                ngaykt = "";
            
            ma_dv = dr["madv"]?.ToString() ?? "";
            // Looks up the display name for ma_dv. It is then printed as the "khoa" parameter.
            tendv = (xadaptersbc.getTen("tendv", "current", "dmdonvi", "madv", ma_dv)).ToString();

            kqcdoan = dr["kqcdoan"]?.ToString() ?? "";
            kqcdoanp = dr["kqcdoanp"]?.ToString() ?? "";
            InPhieu1BN(ma_bn, ma_ba, ma_kb, mathe, tienthu, macc, tuyen, ptthu, bh, ptungay, pdenngay, thangkt, namkt);
        }

        /// <summary>
        /// Several parameters share names with fields, and inside this method they shadow them. The
        /// Thuoc and CLS lookups still use the ma_dv field, and the report parameters use the
        /// fields that InPhieu filled.
        /// </summary>
        private void InPhieu1BN(string mabn, string maba, string makb, string mathe, double tienthu, string macc, int tuyen, double ptthu, int pBH, DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            // Header text for the period, with both dates in dd/MM/yyyy.
            tungay_denngay = ("Tổng hợp từ " + Common.Common.Ngay2String(tungay, "dd/MM/yyyy") + " - " + Common.Common.Ngay2String(denngay, "dd/MM/yyyy"));
            // The dates as eight-digit yyyyMMdd integers, only passed to UpdateTamIn at the end.
            int ntungay = Convert.ToInt32(Common.Common.Ngay2String(tungay, "yyyyMMdd"));
            int ndenngay = Convert.ToInt32(Common.Common.Ngay2String(denngay, "yyyyMMdd"));

            // The same period and the same fixed flags are used for both lookups, so the two
            // tables cover the same patient, stay and unit.
            DataTable dtThuoc = xadaptersbc.getTongHopNgayThuoc(mabn, maba, ma_dv, tungay, denngay, 2, 0, 1, 0);
            DataTable dtCLS = xadaptersbc.getTongHopNgayCLS(mabn, maba, ma_dv, tungay, denngay, 2, 0, 1, 0);

            // Rows with bhthanhtoan "0", or with bhyt 1, 2 or 3, get their insured price and
            // amount set to 0. This changes later merging, which compares giabh, and the giacl and
            // thanhtiencl figures.
            foreach (DataRow rThuoc in dtThuoc.Rows)
            {
                if (rThuoc["bhthanhtoan"]?.ToString() == "0" || rThuoc["bhyt"]?.ToString() == "1" || rThuoc["bhyt"]?.ToString() == "2" || rThuoc["bhyt"]?.ToString() == "3")
                {
                    rThuoc["giabh"] = 0;
                    rThuoc["thanhtienbh"] = 0;
                }
            }
            foreach (DataRow rCLs in dtCLS.Rows)
            {
                if (rCLs["bhthanhtoan"]?.ToString() == "0" || rCLs["bhyt"]?.ToString() == "1" || rCLs["bhyt"]?.ToString() == "2" || rCLs["bhyt"]?.ToString() == "3")
                {
                    rCLs["giabh"] = 0;
                    rCLs["thanhtienbh"] = 0;
                }
            }
            
            // Takes a rounded percentage off the running insured amount. Example: lbhyt 12343 at
            // ptthu 20 gives 2468.6, which rounds away from zero to 2469 and leaves 9874.
            Int64 iTongBHCT = 0;
            if (lbhyt > 0)
            {
                // inhom is fixed at 1, so the inner block always runs whenever lbhyt is positive.
                int inhom = 1;
                double tienthunhom = tienthu;
                double ptlekhoa = 0;
                if (inhom != 0)
                {
                    if (tuyen == 1)
                    {
                        ptlekhoa = ptthu;
                        iTongBHCT = Convert.ToInt64(Math.Round(lbhyt * ptlekhoa / 100, 0, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        // When tuyen is not 1, the rate applies only if lbhyt has reached tienthu
                        // and macc is non-empty. Otherwise the deduction is 0.
                        if (lbhyt >= tienthunhom && macc != "")
                            ptlekhoa = ptthu;
                        else
                            ptlekhoa = 0;
                        iTongBHCT = Convert.ToInt64(Math.Round(lbhyt * ptlekhoa / 100, 0, MidpointRounding.AwayFromZero));
                    }
                }
                lbhyt = lbhyt - iTongBHCT;
            }
            // ToTable copies the CV rows into a separate table. The filter is then cleared so that
            // dtCLS's default view shows all rows again.
            dtCLS.DefaultView.RowFilter = "kho = 'CV'";
            DataTable dtCV = dtCLS.DefaultView.ToTable();
            dtCLS.DefaultView.RowFilter = "";
            // Each sum goes through Convert.ToInt32, which rounds a fractional total to the
            // nearest integer (ties to even) and throws OverflowException past the Int32 range.
            sum = dtCV.Compute("SUM(thanhtien)", "");
            lTongTienVC = Convert.ToInt32(sum == DBNull.Value ? 0 : sum);
            sum = dtCV.Compute("SUM(thanhtiencl)", "");
            lTienVC_CL = Convert.ToInt32(sum == DBNull.Value ? 0 : sum);
            // Insured transport amount is the total less the cl and mg parts. Example: 500000
            // total, 100000 cl and 50000 mg leave 350000.
            lTienVC_BH = (lTongTienVC - lTienVC_CL);
            sum = dtCV.Compute("SUM(thanhtienmg)", "");
            lTienVC_MG = Convert.ToInt32(sum == DBNull.Value ? 0 : sum);
            lTienVC_BH = lTienVC_BH - lTienVC_MG;
            // With a vanchuyen of 0, the patient side takes the whole CV total less mg. Otherwise
            // the patient side takes the cl part and the insured side takes the remainder.
            int iVanChuyen = getVanChuyen(mathe);
            if (iVanChuyen == 0) lbntra = lbntra + lTongTienVC - lTienVC_MG;
            else
            {
                lbntra = lbntra + lTienVC_CL;
                lbhyt = lbhyt + lTienVC_BH;
            }

            // Nothing is printed or marked when the patient has no Thuoc, CLS or CV lines in the
            // period.
            if (dtThuoc.Rows.Count > 0 || dtCLS.Rows.Count > 0 || dtCV.Rows.Count > 0)
            {
                dtPrintThuoc.Clear();
                // Merges Thuoc lines that share mahh (trimmed, case-insensitive), dongia and
                // giabh, summing soluong, thanhtien and thanhtienbh. Example: qty 2 and qty 3 of
                // the same item at 5000 become one line with qty 5 and amount 25000.
                foreach (DataRow dr in dtThuoc.Rows)
                {
                    
                        int iexists = 0;
                        if (dtPrintThuoc.Rows.Count == 0)
                        {
                            dtPrintThuoc.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                            dtPrintThuoc.AcceptChanges();
                        }
                        else
                        {
                            foreach (DataRow dr1 in dtPrintThuoc.Rows)
                            {
                                // Equals compares the boxed values, so a merge also needs the same
                                // runtime type on both sides, not only equal numbers.
                                if (dr1["mahh"].ToString().ToUpper().Trim() == dr["mahh"].ToString().ToUpper().Trim() && dr1["dongia"].Equals(dr["dongia"]) && dr1["giabh"].Equals(dr["giabh"]))
                                {
                                    iexists = 1;
                                    dr1["soluong"] = Convert.ToDouble(dr1["soluong"]) + Convert.ToDouble(dr["soluong"]);
                                    dr1["thanhtien"] = Convert.ToDouble(dr1["thanhtien"]) + Convert.ToDouble(dr["thanhtien"]);
                                    dr1["thanhtienbh"] = Convert.ToDouble(dr1["thanhtienbh"]) + Convert.ToDouble(dr["thanhtienbh"]);
                                    dtPrintThuoc.AcceptChanges();
                                }
                            }
                            if (iexists == 0)
                            {
                                dtPrintThuoc.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                                dtPrintThuoc.AcceptChanges();
                            }
                        }
                    
                }

                // CLS lines merge on mahh and dongia only. Both branches of the bhthanhtoan/bhyt
                // test add and merge the same way, so a giabh difference never splits a CLS line.
                dtPrintCLS.Clear();
                foreach (DataRow dr in dtCLS.Rows)
                {
                    // CV rows are left out here because they are printed from dtCV through
                    // dtPrintCLSCV.
                    if (string.Equals(dr["kho"]?.ToString().Trim(), "CV", StringComparison.OrdinalIgnoreCase)) continue;
                    int iexists = 0;
                    if (dtPrintCLS.Rows.Count == 0)
                    {
                        if (dr["bhthanhtoan"]?.ToString() == "1" && (dr["bhyt"]?.ToString() == "1" || dr["bhyt"]?.ToString() == "2" || dr["bhyt"]?.ToString() == "3"))
                        {
                            dtPrintCLS.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                        }
                        else
                        {
                            dtPrintCLS.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                        }
                        dtPrintCLS.AcceptChanges();
                    }
                    else
                    {
                        foreach (DataRow dr1 in dtPrintCLS.Rows)
                        {
                            if (dr["bhthanhtoan"]?.ToString() == "1" && (dr["bhyt"]?.ToString() == "1" || dr["bhyt"]?.ToString() == "2" || dr["bhyt"]?.ToString() == "3"))
                            {
                                if (dr1["mahh"].ToString().ToUpper().Trim() == dr["mahh"].ToString().ToUpper().Trim() && dr1["dongia"].Equals(dr["dongia"]))
                                {
                                    iexists = 1;
                                    dr1["soluong"] = Convert.ToDouble(dr1["soluong"]) + Convert.ToDouble(dr["soluong"]);
                                    dr1["thanhtien"] = Convert.ToDouble(dr1["thanhtien"]) + Convert.ToDouble(dr["thanhtien"]);
                                    dr1["thanhtienbh"] = Convert.ToDouble(dr1["thanhtienbh"]) + Convert.ToDouble(dr["thanhtienbh"]);
                                    dtPrintCLS.AcceptChanges();
                                }
                            }
                            else
                            {
                                if (dr1["mahh"].ToString().ToUpper().Trim() == dr["mahh"].ToString().ToUpper().Trim() && dr1["dongia"].Equals(dr["dongia"]))
                                {
                                    iexists = 1;
                                    dr1["soluong"] = Convert.ToDouble(dr1["soluong"]) + Convert.ToDouble(dr["soluong"]);
                                    dr1["thanhtien"] = Convert.ToDouble(dr1["thanhtien"]) + Convert.ToDouble(dr["thanhtien"]);
                                    dr1["thanhtienbh"] = Convert.ToDouble(dr1["thanhtienbh"]) + Convert.ToDouble(dr["thanhtienbh"]);
                                    dtPrintCLS.AcceptChanges();
                                }
                            }
                        }
                        if (iexists == 0)
                        {
                            if (dr["bhthanhtoan"]?.ToString() == "1" && (dr["bhyt"]?.ToString() == "1" || dr["bhyt"]?.ToString() == "2" || dr["bhyt"]?.ToString() == "3"))
                            {
                                dtPrintCLS.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                            }
                            else
                            {
                                dtPrintCLS.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                            }
                            dtPrintCLS.AcceptChanges();
                        }
                    }
                }
                // CV lines are copied one to one, with no merging.
                dtPrintCLSCV.Clear();
                foreach (DataRow dr in dtCV.Rows)
                {
                    dtPrintCLSCV.Rows.Add(dr["phan"], dr["tenphan"], dr["mahh"], dr["tenhh"], dr["dvt"], dr["soluong"], dr["dongia"], dr["thanhtien"], dr["giabh"], dr["thanhtienbh"]);
                    dtPrintCLSCV.AcceptChanges();
                }

                // The print tables have no primary key, so each Merge appends its rows and dtIn
                // takes the shared 12-column schema.
                dtIn = new DataTable();
                dtIn.Merge(dtPrintThuoc);
                dtIn.Merge(dtPrintCLS);
                dtIn.Merge(dtPrintCLSCV);
                // Section totals use the same Int32 conversion as the transport sums. The CV total
                // is added to the CLS total, so tongchiphi covers all three tables.
                sum = dtPrintThuoc.Compute("SUM(thanhtien)", "");
                Int64 thanhtienthuoc = Convert.ToInt32(sum == DBNull.Value ? 0 : sum);
                sum = dtPrintCLS.Compute("SUM(thanhtien)", "");
                Int64 thanhtiencls = Convert.ToInt32(sum == DBNull.Value ? 0 : sum);
                
                sum = dtPrintCLSCV.Compute("SUM(thanhtien)", "");
                thanhtiencls += Convert.ToInt32(sum == DBNull.Value ? 0 : sum);
                Int64 tongchiphi = thanhtienthuoc + thanhtiencls;

                string strptthu = "";
                double tongquybhyt = 0;
                double tongquybntra = 0;
                string sotienviet = Common.Common.Number2Vietnam(tongchiphi.ToString());
                // The co-payment split applies only when the total reaches tienthu and ptthu is
                // positive. For example, a total of 1000000 at 20% gives a patient payment of
                // 200000 and an insured share of 800000. Otherwise both stay 0 and the rate text
                // is empty.
                if (tongchiphi >= tienthu && ptthu > 0)
                {
                    strptthu = "Thu " + ptthu + "%";
                    tongquybntra = tongchiphi * (ptthu / 100);
                    tongquybhyt = tongchiphi - tongquybntra;
                }
                // Adds an empty row with a title and a zero amount for any section 1 to 3 that has
                // no lines, so the report always shows all three sections. This also means dtIn
                // always has at least three rows from here on.
                for (int i = 1; i <= 3; i++)
                {
                    DataRow[] drc = dtIn.Select("phan = " + i);
                    if (drc == null || drc.Length == 0)
                    {
                        DataRow der = dtIn.NewRow();
                        der["phan"] = i;
                        switch (i)
                        {
                            case 1:
                                der["phan"]= 1;
                                der["tenphan"] = "1. Thuốc, hóa chất, máu, dịch truyền";
                                der["thanhtien"] = 0;
                                break;
                            case 2:
                                der["phan"] = 2;
                                der["tenphan"] = "2. Dịch vụ kỹ thuật y tế";
                                der["thanhtien"] = 0;
                                break;
                            case 3:
                                der["phan"] = 3;
                                der["tenphan"] = "3. Vật tư tiêu hao";
                                der["thanhtien"] = 0;
                                break;
                        }
                        dtIn.Rows.Add(der);
                    }
                }
                // This orders only dtIn.DefaultView. dtIn.Rows stays in insertion order, with any
                // placeholder rows at the end.
                dtIn.DefaultView.Sort = "phan ASC";

                int ikhong = 0;
                if (ikhong == 0)
                {
                    foreach (DataRow dr in dtIn.Rows)
                    {
                        // The difference columns are filled only when giabh is positive. Example:
                        // dongia 150000 and giabh 100000 give giacl 50000. The "0" prefix turns
                        // DBNull into 0, but a negative value would produce a string like "0-5"
                        // and throw FormatException.
                        dr["giacl"] = Convert.ToDouble("0" + dr["giabh"]?.ToString()) > 0 ? Convert.ToDouble("0" + dr["dongia"]?.ToString()) - Convert.ToDouble("0" + dr["giabh"]?.ToString()) : 0;
                        dr["thanhtiencl"] = Convert.ToDouble("0" + dr["giabh"]?.ToString()) > 0 ? Convert.ToDouble("0" + dr["thanhtien"]?.ToString()) - Convert.ToDouble("0" + dr["thanhtienbh"]?.ToString()) : 0;
                    }
                }
                // The report date is taken from the start of the period, not from denngay.
                ngaythang = Common.Common.Ngay2String(tungay, "NgayThangNam");
                xtraTHHangNgay xtraTH = new xtraTHHangNgay();
                // setNew runs before the setPara calls for this patient, and PrintDefault comes
                // after them.
                rpXtra.setNew();
                rpXtra.setPara("soyt", tensyt.ToUpper());
                rpXtra.setPara("benhvien", tenbv.ToUpper());
                rpXtra.setPara("tungay_denngay", tungay_denngay);
                rpXtra.setPara("mabn", ma_bn);
                rpXtra.setPara("maba", maba);
                rpXtra.setPara("khoa", tendv);
                rpXtra.setPara("hoten", hoten);
                rpXtra.setPara("tuoi", tuoi);
                rpXtra.setPara("namsinh", namsinh);
                rpXtra.setPara("gioitinh", gioi_tinh);
                rpXtra.setPara("buong", buong);
                rpXtra.setPara("giuong", giuong);
                rpXtra.setPara("ngayvv", ngay_vv);
                rpXtra.setPara("mathe", mathe);
                rpXtra.setPara("ngaykt", ngaykt);
                rpXtra.setPara("kqcdoan", kqcdoan);
                rpXtra.setPara("kqcdoanp", kqcdoanp);
                rpXtra.setPara("strptthu", strptthu);
                rpXtra.setPara("tongchiphi", tongchiphi);
                rpXtra.setPara("tong_quybhyt", tongquybhyt);
                rpXtra.setPara("tongchiphi_chu", sotienviet);
                rpXtra.setPara("bntra", tongquybntra);
                rpXtra.setPara("ngaythang", ngaythang);
                // The footer receives UTC time, not local time.
                rpXtra.setPara("footer", DateTime.UtcNow);

                rpXtra.PrintDefault(dtIn, xtraTH);
                // This patient's rows of the period are marked as printed only after PrintDefault
                // returns and dtIn has rows.
                if (dtIn.Rows.Count > 0)
                {
                    // The yyyyMMdd period bounds, thangkt, namkt and the patient keys identify
                    // which rows UpdateTamIn marks.
                    xadaptersbc.UpdateTamIn(ntungay, ndenngay, thangkt, namkt, mabn, maba);
                }
            }
        }

        /// <summary>
        /// Returns the vanchuyen value for the card's prefix, or 0 when the card code is 10
        /// characters or shorter or the lookup returns nothing.
        /// </summary>
        private int getVanChuyen(string mathe)
        {
            int vanchuyen = 0;
            if (mathe.Length > 10)
            {
                // The first two characters and the third character of the card code are the lookup
                // keys. Single quotes are doubled so that each value stays inside its SQL string
                // literal.
                string chucai = mathe.Substring(0, 2).Replace("'", "''");
                string Mql = mathe.Substring(2, 1).Replace("'", "''");
                // The "0" prefix makes a null or empty result parse as 0.
                vanchuyen = Convert.ToInt16("0" + xadaptersbc.getTen("SELECT vanchuyen FROM current.dmchucai cc WHERE cc.macc = '" + chucai + "' AND cc.maql = '" + Mql + "'")?.ToString());
                
            }
            return vanchuyen;
        }
        #region Table In
        /// <summary>
        /// Gives the three print tables identical 12-column schemas. Rows.Add fills columns by
        /// position, so the first ten columns must stay in this order; giacl and thanhtiencl stay
        /// null until InPhieu1BN computes them.
        /// </summary>
        private void Create_Table_In()
        {
            dtPrintThuoc = new DataTable();
            dtPrintThuoc.Columns.Add("phan", Type.GetType("System.Int16"));
            dtPrintThuoc.Columns.Add("tenphan", Type.GetType("System.String"));
            dtPrintThuoc.Columns.Add("mahh", Type.GetType("System.String"));
            dtPrintThuoc.Columns.Add("tenhh", Type.GetType("System.String"));
            dtPrintThuoc.Columns.Add("dvt", Type.GetType("System.String"));
            dtPrintThuoc.Columns.Add("soluong", Type.GetType("System.Decimal"));
            dtPrintThuoc.Columns.Add("dongia", Type.GetType("System.Decimal"));
            dtPrintThuoc.Columns.Add("thanhtien", Type.GetType("System.Decimal"));
            dtPrintThuoc.Columns.Add("giabh", Type.GetType("System.Decimal"));
            dtPrintThuoc.Columns.Add("thanhtienbh", Type.GetType("System.Decimal"));
            dtPrintThuoc.Columns.Add("giacl", Type.GetType("System.Decimal"));
            dtPrintThuoc.Columns.Add("thanhtiencl", Type.GetType("System.Decimal"));
            dtPrintThuoc.AcceptChanges();
            dtPrintCLS = new DataTable();
            dtPrintCLS.Columns.Add("phan", Type.GetType("System.Int16"));
            dtPrintCLS.Columns.Add("tenphan", Type.GetType("System.String"));
            dtPrintCLS.Columns.Add("mahh", Type.GetType("System.String"));
            dtPrintCLS.Columns.Add("tenhh", Type.GetType("System.String"));
            dtPrintCLS.Columns.Add("dvt", Type.GetType("System.String"));
            dtPrintCLS.Columns.Add("soluong", Type.GetType("System.Decimal"));
            dtPrintCLS.Columns.Add("dongia", Type.GetType("System.Decimal"));
            dtPrintCLS.Columns.Add("thanhtien", Type.GetType("System.Decimal"));
            dtPrintCLS.Columns.Add("giabh", Type.GetType("System.Decimal"));
            dtPrintCLS.Columns.Add("thanhtienbh", Type.GetType("System.Decimal"));
            dtPrintCLS.Columns.Add("giacl", Type.GetType("System.Decimal"));
            dtPrintCLS.Columns.Add("thanhtiencl", Type.GetType("System.Decimal"));
            dtPrintCLS.AcceptChanges();
            dtPrintCLSCV = new DataTable();
            dtPrintCLSCV.Columns.Add("phan", Type.GetType("System.Int16"));
            dtPrintCLSCV.Columns.Add("tenphan", Type.GetType("System.String"));
            dtPrintCLSCV.Columns.Add("mahh", Type.GetType("System.String"));
            dtPrintCLSCV.Columns.Add("tenhh", Type.GetType("System.String"));
            dtPrintCLSCV.Columns.Add("dvt", Type.GetType("System.String"));
            dtPrintCLSCV.Columns.Add("soluong", Type.GetType("System.Decimal"));
            dtPrintCLSCV.Columns.Add("dongia", Type.GetType("System.Decimal"));
            dtPrintCLSCV.Columns.Add("thanhtien", Type.GetType("System.Decimal"));
            dtPrintCLSCV.Columns.Add("giabh", Type.GetType("System.Decimal"));
            dtPrintCLSCV.Columns.Add("thanhtienbh", Type.GetType("System.Decimal"));
            dtPrintCLSCV.Columns.Add("giacl", Type.GetType("System.Decimal"));
            dtPrintCLSCV.Columns.Add("thanhtiencl", Type.GetType("System.Decimal"));
            dtPrintCLSCV.AcceptChanges();
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Forwards caption text sent through the WaitForm API to prgPanel, the control this form
        /// actually displays.
        /// </summary>
        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            prgPanel.Caption = caption;
        }
        /// <summary>
        /// Same forwarding for the description line under the caption.
        /// </summary>
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            prgPanel.Description = description;
        }
        /// <summary>
        /// No commands are handled here; each one goes to the base WaitForm.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        #endregion
}
}
