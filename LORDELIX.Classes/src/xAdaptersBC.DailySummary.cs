/*
 * Builds PostgreSQL text over service orders (chidinhcls), slip lines (pshdxn), document headers
 * (chungtu) and patient rows (bnnoitru), and runs it through the inherited getTable and getOneRow
 * helpers or a raw NpgsqlCommand on Conn. Day ranges travel as eight-digit yyyyMMdd integers and
 * are compared with to_char of the stored timestamp, so both ends include whole days. UpdateTamIn
 * sets tamin = 1 across three tables inside one transaction. getTuyenXML4210 turns one patient row
 * into four 0/1 flags. getCLS_ChiPhiNT passes its IN-list through SqlNumberList before putting it
 * into the SQL.
 */
using System;
using System.Collections;
using System.Linq;
using System.Globalization;
using Npgsql;
using System.Data;
using LORDELIX.Common;

namespace LORDELIX.Classes
{
   public partial class xAdaptersBC : Functions
    {
        /// <summary>
        /// Returns chidinhcls rows for one mabn/maba/madv within a day range, each joined to its
        /// object-type row (dmdoituong) and to a catalogue subset of dmcls that tags every line
        /// with phan 2. Only pMaBN, pMaBA, pMaDV and the two dates shape the query.
        /// </summary>
        public DataTable getTongHopNgayCLS(string pMaBN, string pMaBA, string pMaDV,
            DateTime pTuNgay, DateTime pDenNgay,
            int pBH, int pPhieuIn, int pTheoKhoa, int pToaCon)
        {
            DataTable dtResult = new DataTable();
            // Ngay2String with "yyyyMMdd" yields eight digits, and Convert.ToInt32 makes them a
            // number whose order matches calendar order. This conversion runs before the try
            // block.
            int iNgayTu = Convert.ToInt32(Common.Common.Ngay2String(pTuNgay, "yyyyMMdd"));
            int iNgayDen = Convert.ToInt32(Common.Common.Ngay2String(pDenNgay, "yyyyMMdd"));
            string strviewdienbien = "";
            try
            {
                strviewdienbien = "";
                strviewdienbien += " ";
                strviewdienbien += " SELECT ls.macls as mahh, dm.tenhh, dm.tenhc, dm.dvt, ";
                strviewdienbien += "       dm.phan, dm.tenphan , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , dm.maloai, ";
                strviewdienbien += "       ls.dongia as giavat , ls.dongia , ls.giabh, '' as handung, ";
                strviewdienbien += "       ls.madt, ls.mathe, ls.ngaykcb as ngaylap, ";
                strviewdienbien += "       cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                strviewdienbien += "       ls.soluong, coalesce(ls.thanhtien, 0) as thanhtien, ls.soluong* ls.giabh as thanhtienbh, ";
                strviewdienbien += "       coalesce(ls.chenhlech, 0) as chenhlech , coalesce(ls.chenhlech, 0) * ls.soluong as thanhtiencl, coalesce(ls.miengiam, 0) as miengiam, ";
                strviewdienbien += "       coalesce(ls.ptmiengiam, 0.00) as ptmiengiam , coalesce(ls.dichvu, 0) as dichvu, ";
                strviewdienbien += "       coalesce(ls.thanhtienmg, 0) as thanhtienmg ";
                // DISTINCT * removes rows that are identical in every column before the joins, so
                // exact duplicate orders are counted once.
                strviewdienbien += "  FROM ( SELECT DISTINCT * FROM  current.chidinhcls as cls) as ls ";
                strviewdienbien += "  LEFT JOIN  current.dmdoituong dt ON ls.madt = dt.madt ";
                strviewdienbien += "  LEFT JOIN ";
                strviewdienbien += "       (select ha.maloai, ha.macls as mahh, ha.macha, ha.tencls as tenhh, '' as tenhc, ha.dvt, ha.bhyt as bhthanhtoan, ha.kho, ";
                strviewdienbien += "              2 as phan, '2. Dịch vụ kỹ thuật y tế' as tenphan ";
                strviewdienbien += "        from current.dmcls ha ";
                strviewdienbien += "       ) as dm ON ls.macls = dm.mahh ";
                strviewdienbien += "  WHERE ls.mabn = '" + SqlText(pMaBN) + "' ";
                strviewdienbien += "       AND ls.maba = '" + SqlText(pMaBA) + "' ";
                strviewdienbien += "       AND ls.madv = '" + SqlText(pMaDV) + "' ";
                // A service with no dmcls match has a null macha, which COALESCE turns into '', so
                // it stays in the result with null catalogue columns. Matched services stay only
                // when their macha is empty.
                strviewdienbien += "       AND COALESCE(dm.macha,'') = '' ";
                strviewdienbien += "       AND COALESCE(ls.xoa,0) = 0 ";
                strviewdienbien += "       AND ls.noitru = 1 ";
                strviewdienbien += "       AND COALESCE(ls.toacon,0) = 0 ";
                // to_char drops the time of day, so an order at any hour on either boundary day
                // passes both comparisons.
                strviewdienbien += "       AND cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) >= " + iNgayTu.ToString() ;
                strviewdienbien += "       AND cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) <= " + iNgayDen.ToString() ;
                strviewdienbien += " ";

                // The string is only built inside the try block, so an exception from getTable is
                // rethrown unchanged by the catch.
                dtResult = this.getTable(strviewdienbien);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return dtResult;

        }
        /// <summary>
        /// Runs the three tamin updates of the private overload as one unit. They are all committed
        /// together, or all rolled back if any one of them fails.
        /// </summary>
        public void UpdateTamIn(int pTuNgay, int pDenNgay, string pThang, string pNam, string pMaBN, string pMaBA)
        {
            // BeginTransaction needs Conn to be open already. The same transaction is handed to
            // every command in the overload.
            NpgsqlTransaction tran = this.Conn.BeginTransaction();
            try
            {
                this.UpdateTamIn(pTuNgay, pDenNgay, pThang, pNam, pMaBN, pMaBA, tran);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Undoes any updates that ran before the failing one, then rethrows so the caller
                // still sees the error.
                tran.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Sets tamin = 1 on chungtu, pshdxn and chidinhcls in that order. It must be given a live
        /// transaction on Conn, so it is reached only through the public overload.
        /// </summary>
        private void UpdateTamIn(int pTuNgay, int pDenNgay, string pThang, string pNam, string pMaBN, string pMaBA,
            NpgsqlTransaction pTrans)
        {
            string strupdate = "";
            // The two day bounds are integers and are concatenated into the text. The month, year
            // and codes go in as parameters. Here the record code is matched against the makh
            // column, and only 'xbb' rows with noitru = 1 and xoa = 0 are touched.
            strupdate = "update current.chungtu "
                     + " set  tamin = 1 "
                     + " where cast(to_char(ngaylap, 'yyyyMMdd') as numeric) >= " + pTuNgay.ToString()
                     + "    and   cast(to_char(ngaylap, 'yyyyMMdd') as numeric) <= " + pDenNgay.ToString()
                     + "    and   thangkt = @thang"
                     + "    and   namkt   = @nam"
                     + "    and   loaixn = 'xbb'"
                     + "    and   mabn = @mabn and makh = @maba"
                     + "    and   noitru = 1 "
                     + "    and   xoa = 0 ";

            NpgsqlCommand myCommand = new NpgsqlCommand(strupdate, Conn);
            myCommand.Transaction = pTrans;
            // A null argument is bound as an empty string rather than as a database null.
            myCommand.Parameters.AddWithValue("@thang", pThang ?? "");
            myCommand.Parameters.AddWithValue("@nam", pNam ?? "");
            myCommand.Parameters.AddWithValue("@mabn", pMaBN ?? "");
            myCommand.Parameters.AddWithValue("@maba", pMaBA ?? "");
            myCommand.ExecuteNonQuery();
            //
            strupdate = "update current.pshdxn"
                    + " set  tamin = 1 "
                    + " where cast(to_char(ngaylap, 'yyyyMMdd') as numeric) >= " + pTuNgay.ToString()
                    + "    and   cast(to_char(ngaylap, 'yyyyMMdd') as numeric) <= " + pDenNgay.ToString()
                    + "    and   thangkt = @thang"
                    + "    and   namkt   = @nam"
                    + "    and   loaixn = 'xbb'"
                    + "    and   mabn = @mabn and makh = @maba"
                    + "    and   noitru = 1 "
                    + "    and   xoa = 0 ";

            // Uses the same filter on pshdxn. A fresh command is built because the previous one
            // already holds its own parameter set.
            myCommand = new NpgsqlCommand(strupdate, Conn);
            myCommand.Transaction = pTrans;
            myCommand.Parameters.AddWithValue("@thang", pThang ?? "");
            myCommand.Parameters.AddWithValue("@nam", pNam ?? "");
            myCommand.Parameters.AddWithValue("@mabn", pMaBN ?? "");
            myCommand.Parameters.AddWithValue("@maba", pMaBA ?? "");
            myCommand.ExecuteNonQuery();

            //
            strupdate = "update current.chidinhcls "
                        + " set  tamin = 1 "
                        + " where cast(to_char(ngaykcb, 'yyyyMMdd') as numeric) >= " + pTuNgay.ToString()
                        + "        and   cast(to_char(ngaykcb, 'yyyyMMdd') as numeric) <= " + pDenNgay.ToString()
                        + "        and   thangkt = @thang"
                        + "        and   namkt   = @nam"
                        + "        and   mabn = @mabn and maba = @maba"
                        + "        and   noitru = 1 "
                        + "        and   xoa = 0 ";

            // chidinhcls is filtered by ngaykcb instead of ngaylap, by maba instead of makh, and
            // has no loaixn condition. Every non-deleted noitru row in the range is marked.
            myCommand = new NpgsqlCommand(strupdate, Conn);
            myCommand.Transaction = pTrans;
            myCommand.Parameters.AddWithValue("@thang", pThang ?? "");
            myCommand.Parameters.AddWithValue("@nam", pNam ?? "");
            myCommand.Parameters.AddWithValue("@mabn", pMaBN ?? "");
            myCommand.Parameters.AddWithValue("@maba", pMaBA ?? "");
            myCommand.ExecuteNonQuery();


        }
        /// <summary>
        /// Loads one patient row through getTuyenXML4210Private and reduces it to the keys capcuu,
        /// dungtuyen, traituyen and thongtuyen, each 0 or 1.
        /// </summary>
        public Hashtable getTuyenXML4210(string mabn, string maba, string makb)
        {
            Hashtable result = new Hashtable();


            try
            {
                Hashtable tuyen114 = getTuyenXML4210Private(mabn, maba, makb);

                // The branches below are tried in order and only the first that matches sets the
                // flags, so moving a branch changes the result. For example, with tinhtrangvv 2,
                // tuyen 0, giayxacnhancutru 0, tuyenxml 0 and a tuyenbv setting of 3, the fourth
                // branch gives dungtuyen 1 and the other three flags 0.
                int capcuu = 0;
                int dungtuyen = 0;
                int traituyen = 0;
                int thongtuyen = 0;
                //Kiểm tra là case cấp cứu
                //Cấp cứu: có kèm theo chi phí vận chuyển

                if (tuyen114["tinhtrangvv"].ToString() == "1")//cấp cứu
                {
                    capcuu = 1;
                    dungtuyen = 1;
                    traituyen = 0;
                    thongtuyen = 0;
                    // When the checkcapcuu setting is 0, an emergency row keeps capcuu 1 but all
                    // other flags are cleared, including dungtuyen.
                    if (Convert.ToInt16(tuyen114["checkcapcuu"]) == 0) dungtuyen = 0;


                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && Convert.ToInt16(tuyen114["giayxacnhancutru"]) == 1)//giấy báo cấp cứu
                {
                    // Comes after the emergency test, so it applies only when tinhtrangvv is not
                    // "1".
                    capcuu = 0;
                    dungtuyen = 1;
                    traituyen = 0;
                    thongtuyen = 0;
                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && Convert.ToInt16(tuyen114["tuyenxml"]) == 1)//XML tuyến 1
                {
                    // A tuyenxml value of 1 outranks every later test, including a match between
                    // mabvdk and mabvkb.
                    capcuu = 0;
                    dungtuyen = 0;
                    traituyen = 1;
                    thongtuyen = 0;
                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && Convert.ToInt16(tuyen114["tuyenbv"]) == 3)
                {
                    // tuyenbv comes from the system table rather than from the patient row, so
                    // this setting applies the same way to every patient with tuyen 0.
                    capcuu = 0;
                    dungtuyen = 1;
                    traituyen = 0;
                    thongtuyen = 0;
                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && tuyen114["mabvdk"].ToString().Trim() == tuyen114["mabvkb"].ToString().Trim())//đúng tuyến
                {
                    // The two hospital codes are trimmed before comparing, so codes that differ
                    // only by padding count as equal.
                    capcuu = 0;
                    dungtuyen = 1;
                    traituyen = 0;
                    thongtuyen = 0;
                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && Convert.ToInt16(tuyen114["cunghuyen"]) == 1)//cùng huyện
                {
                    capcuu = 0;
                    dungtuyen = 1;
                    traituyen = 0;
                    thongtuyen = 0;
                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && tuyen114["mabvdk"] != tuyen114["mabvkb"]
                    && (Convert.ToInt16(tuyen114["trangthaichuyentuyen"]) == 2
                    || Convert.ToInt16(tuyen114["trangthaichuyentuyen"]) == 3
                    || Convert.ToInt16(tuyen114["trangthaichuyentuyen"]) == 4
                    || Convert.ToInt16(tuyen114["trangthaichuyentuyen"]) == 5))//BN giấy báo cấp cứu từ cơ sở khác/đúng đến BV/trái tuyến nhưng đa khoa xử lý điều trị.
                {
                    // Applies to rows with tuyen 0 whose trangthaichuyentuyen from psdangky is 2,
                    // 3, 4 or 5. Rows without a registration read 0 here and fall through.
                    capcuu = 0;
                    dungtuyen = 1;
                    traituyen = 0;
                    thongtuyen = 0;
                }
                else if (Convert.ToInt16(tuyen114["tuyen"]) == 0 && tuyen114["mabvdk"].ToString().Trim() != tuyen114["mabvkb"].ToString().Trim())//trái tuyến 
                {
                    // Any tuyen-0 row that reaches this point with differing trimmed codes gets
                    // thongtuyen 1.
                    capcuu = 0;
                    dungtuyen = 0;
                    traituyen = 0;
                    thongtuyen = 1;
                }
                else
                {
                    // Reached only when tuyen is nonzero. traituyen becomes 1 and the other three
                    // flags keep their initial 0.
                    traituyen = 1;
                }

                // Hashtable.Add throws on a duplicate key. Each key is added exactly once, on a
                // fresh table.
                result.Add("capcuu", capcuu);
                result.Add("dungtuyen", dungtuyen);
                result.Add("traituyen", traituyen);
                result.Add("thongtuyen", thongtuyen);


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
        /// <summary>
        /// Builds the single-row query that feeds getTuyenXML4210. The column names it selects are
        /// the keys that method reads.
        /// </summary>
        private Hashtable getTuyenXML4210Private(string mabn, string maba, string makb)
        {



            string strsql = "";
            try
            {



                strsql = strsql + "";
                strsql = strsql + " SELECT nt.mabn, nt.maba, nt.makb, nt.tinhtrangvv, ";
                strsql = strsql + "       nt.tuyen, nt.tuyenxml, ";
                // Each setting is a scalar subquery on current.system keyed by tents. It gives
                // null if no row matches, and PostgreSQL raises an error if more than one does.
                strsql = strsql + "       (SELECT giatri as tuyenbv FROM current.system WHERE tents = 'tuyenbv'), ";
                strsql = strsql + "       (SELECT giatri as checkcapcuu FROM current.system WHERE tents = 'nt.checkcapcuu'), ";
                strsql = strsql + "       COALESCE(dk.giayxacnhancutru,0) giayxacnhancutru, COALESCE(dk.trangthaichuyentuyen, 0) as trangthaichuyentuyen, ";
                strsql = strsql + "       nt.mabvdk, nt.mabvkb, COALESCE(ch.cunghuyen, 0) as cunghuyen ";
                strsql = strsql + " FROM current.bnnoitru nt ";
                // The registration is joined on all three codes. Because the later test is
                // COALESCE(dk.xoa,0) = 0, patients with no registration row are still returned.
                strsql = strsql + "    LEFT JOIN current.psdangky dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                // cunghuyen is 0 when the registering hospital code is not listed in
                // dmbvcunghuyen.
                strsql = strsql + "    LEFT JOIN current.dmbvcunghuyen ch ON nt.mabvdk = ch.mabv ";
                strsql = strsql + " WHERE COALESCE(nt.xoa,0) = 0 ";
                // Only rows with namvien = 1 and not deleted qualify.
                strsql = strsql + "    AND COALESCE(nt.namvien,0) = 1 ";
                strsql = strsql + "    AND COALESCE(dk.xoa,0) = 0 ";
                strsql = strsql + "    AND nt.mabn = '" + SqlText(mabn) + "' ";
                strsql = strsql + "    AND nt.maba = '" + SqlText(maba) + "' ";
                strsql = strsql + "    AND nt.makb = '" + SqlText(makb) + "' ";
                strsql = strsql + "";

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The query runs after the try block, so database errors reach the caller straight
            // from getOneRow.
            return getOneRow(strsql);



        }
        /// <summary>
        /// Runs two SQL strings supplied by the caller, one after the other, on Conn. It returns
        /// their results as Item1 (SQLX into dtXUAT) and Item2 (SQLT into dtTRA).
        /// </summary>
        public Tuple<DataTable, DataTable> getThuoc_Xuat_Tra(string SQLX, string SQLT)
        {
            DataTable dtXUAT = new DataTable();
            DataTable dtTRA = new DataTable();
            try
            {
                NpgsqlCommand cmdX = new NpgsqlCommand(SQLX, Conn);
                NpgsqlDataAdapter daX = new NpgsqlDataAdapter();
                daX.SelectCommand = cmdX;
                // Fill adds rows and columns to the empty table. If the first query fails, the
                // second one never runs.
                daX.Fill(dtXUAT);

                //
                NpgsqlCommand cmdT = new NpgsqlCommand(SQLT, Conn);
                NpgsqlDataAdapter daT = new NpgsqlDataAdapter();
                daT.SelectCommand = cmdT;
                daT.Fill(dtTRA);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return new Tuple<DataTable, DataTable>(dtXUAT, dtTRA);
        }
        /// <summary>
        /// Returns the dtXuat rows whose xuat column is greater than 0, as a separate table. dtXuat
        /// needs the columns mahh, kho, bhyt, sohd, slxuat and xuat, and dtTra needs mahh, kho,
        /// bhyt, sohdx and sltra.
        /// </summary>
        public DataTable GetDataTable(DataTable dtXuat, DataTable dtTra)
        {
            try
            {

            foreach (DataRow r in dtXuat.Rows)
            {
                string mahh = r["mahh"].ToString();
                string kho = r["kho"].ToString();
                string bhyt = r["bhyt"].ToString();
                string sohd = r["sohd"].ToString();
                double slx = Convert.ToDouble(r["slxuat"]);
                // Visits every pair of issue row and return row, so the work grows as the product
                // of the two row counts.
                foreach (DataRow tr in dtTra.Rows)
                {
                    string mahht = tr["mahh"].ToString();
                    string khot = tr["kho"].ToString();
                    string bhytt = tr["bhyt"].ToString();
                    string sohdx = tr["sohdx"].ToString();
                    double slt = Convert.ToDouble(tr["sltra"]);
                }

            }
            // This sets the filter on the caller's own DefaultView, so the filter stays in place
            // on dtXuat after the method returns.
            dtXuat.DefaultView.RowFilter = " xuat > 0";
            // ToTable builds a new table from the filtered view, so later edits to the result do
            // not touch dtXuat.
            return dtXuat.DefaultView.ToTable().Copy();
            }
            catch (Exception ex)
            {
                throw ex;
                
            }
        }

        #region Mẫu Thuốc TMO
        /// <summary>
        /// Lấy DL mẫu thuốc tủ mo
        /// </summary>
        public DataTable getDulieuTMO(string pMaBN, string pMaBA, int pToaCon, string pMaKhoa, int pTuNgay, int pDenNgay)
        {
            // Returns the net quantity and net amount per drug for slips with the TMO symbol on
            // one patient record and toacon value. The department and the date range apply only
            // when pMaKhoa is not empty.
            DataTable dtTMO = new DataTable();
            try
            {
                string strTMO = "";
                // Only the empty string takes this branch. A null pMaKhoa goes to the
                // department-filtered query.
                if (pMaKhoa == "")
                {
                    // The inner query sums issues ('xbb') and returns ('ttt','tto','nkt')
                    // separately per drug, price and thanhtien. The outer query merges those
                    // groups by rounded price and subtracts. For example, 10 issued and 3 returned
                    // gives soluong 7, while 10 returned gives 0 and the HAVING clause drops the
                    // drug.
                    strTMO = " SELECT mahh, tenhh, dvt, giaban, sum(xuat-tra) as soluong, sum(txuat-ttra) as thanhtien "+
       " FROM ("+
       " SELECT hd.mahh, th.tenhh, th.dvt, round(hd.giaban,2) as giaban,"+
       "      SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.thanhtien ELSE 0 END) as txuat,"+
       "      SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.thanhtien ELSE 0 END) as ttra,"+
       "      SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.soluong ELSE 0 END) as xuat,"+
       "      SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.soluong ELSE 0 END) as tra"+
       " FROM current.pshdxn hd"+
       "      LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh"+
       " WHERE mabn ='" + SqlText(pMaBN) + "'"+
       "      AND makh ='" + SqlText(pMaBA) + "'"+
       "      AND COALESCE(hd.xoa,0) = 0"+
       "      AND COALESCE(hd.kyhieu,'') ='TMO'"+
       "      AND COALESCE(hd.toacon,0) = " + pToaCon.ToString() +
       "  GROUP BY hd.mahh, th.tenhh, th.dvt, hd.giaban, hd.thanhtien "+
       "          "+    
       " ) as tam"+
       " GROUP BY mahh, tenhh, dvt, giaban"+
       " HAVING sum(xuat-tra) <> 0 "+
       "";
                }
                else
                {
                    // Same aggregation as the branch above, with madv equal to pMaKhoa and ngayhd
                    // limited to the inclusive yyyyMMdd range pTuNgay to pDenNgay.
                    strTMO = " SELECT mahh, tenhh, dvt, giaban, sum(xuat-tra) as soluong, sum(txuat-ttra) as thanhtien " +
                          " FROM (" +
                          " SELECT hd.mahh, th.tenhh, th.dvt, round(hd.giaban,2) as giaban," +
                          "      SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.thanhtien ELSE 0 END) as txuat," +
                          "      SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.thanhtien ELSE 0 END) as ttra," +
                          "      SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.soluong ELSE 0 END) as xuat," +
                          "      SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.soluong ELSE 0 END) as tra" +
                          " FROM current.pshdxn hd" +
                          "      LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh" +
                          " WHERE mabn ='" + SqlText(pMaBN) + "'" +
                          "      AND makh ='" + SqlText(pMaBA) + "'" +
                          "      AND COALESCE(hd.xoa,0) = 0" +
                          "      AND COALESCE(hd.kyhieu,'') ='TMO'" +
                          "      AND COALESCE(hd.toacon,0) = " + pToaCon.ToString() +
                          "      AND hd.madv = '" + SqlText(pMaKhoa) + "' "+
                          "      AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) >= " + pTuNgay.ToString() +
                          "      AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) <= " + pDenNgay.ToString() +
                          "  GROUP BY hd.mahh, th.tenhh, th.dvt, hd.giaban, hd.thanhtien " +
                          "          " +
                          " ) as tam" +
                          " GROUP BY mahh, tenhh, dvt, giaban" +
                          " HAVING sum(xuat-tra) <> 0 " +
                          "";
                }

                // The bare throw in the catch keeps the original stack trace.
                dtTMO = this.getTable(strTMO);

            }
            catch (Exception)
            {
                throw;
            }

            return dtTMO;
        }


        #endregion

        #region Các CLS Có Chi phí Nằm Trong
        /// <summary>
        /// Returns chidinhcls lines whose chiphint value is in the pChiPhiNT list, for one patient
        /// record and toacon value. Each line is tagged phan '10' and shaped with the column set
        /// used for billing, where the columns not taken from the order read 0.
        /// </summary>
        public DataTable getCLS_ChiPhiNT(string pMaBN, string pMaBA, string pMaDV, int pToaCon,
            string pMaCon, string pChiPhiNT, int pTuNgay, int pDenNgay)
        {
            string strtoacon = "";
            string strChiPhi = "";
            // With pToaCon 1, rows must also carry macon equal to pMaCon. Any other pToaCon relies
            // only on the toacon comparison.
            if (pToaCon == 1) strtoacon = " AND coalesce(macon,'') = '" + SqlText(pMaCon) + "' ";
            // Normalises the list before it is put into the SQL. For example, "('1', 2)" becomes
            // "(1,2)". An empty or non-numeric entry throws here, before any query runs.
            pChiPhiNT = SqlNumberList(pChiPhiNT);
            string pBangTam_cls = "current.chidinhcls";
            string pBangDM_cls = "current.dmcls";
            string pDMDOITUONG = "current.dmdoituong";


            // An empty pMaDV selects every department and ignores pTuNgay and pDenNgay. A null
            // pMaDV takes the filtered branch.
            if (pMaDV == "")
            {
                // muc is '13' only for catalogue rows with kho 'CV' and ktcao 0, and null
                // otherwise. The condition ls.xoa != 1 is not true when xoa is null, so rows with
                // a null xoa are excluded, and dongia > 0 drops zero-priced lines.
                strChiPhi = " SELECT ls.macls as mahh, dm.tenhh, dm.tenhc, dm.dvt, "+
       "      dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , "+
       "      dm.maloai, "+
       "      ls.dongia as giavat , ls.dongia , ls.giabh, '' as handung, ls.madt, ls.mathe, "+
       "      cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, "+
       "      cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, "+
       "      cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, "+
       "      cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, "+
       "      cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, coalesce(ls.soluong,0) as soluong, "+
       "      cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, current.isnull(ls.thanhtien,0) as thanhtien, cast(0 as numeric) as tienxuatbh, " +
       " cast(0 as numeric) as tientrabh, coalesce(ls.soluong* ls.giabh,0) as thanhtienbh, "+
       "      current.isnull(ls.chenhlech,0) as chenhlech , current.isnull(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, current.isnull(ls.miengiam,0) as miengiam, "+
       "      current.isnull(ls.ptmiengiam,0.00) as ptmiengiam , current.isnull(ls.dichvu,0) as dichvu , " +
       "       current.isnull(ls.thanhtienmg,0) as thanhtienmg, "+
       "      cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh " +
       " FROM (SELECT DISTINCT * FROM " + pBangTam_cls + " as cls WHERE COALESCE(chiphint,0) IN " + pChiPhiNT + ") as ls " +
       " LEFT JOIN " + pDMDOITUONG + " dt ON ls.madt = dt.madt " +
       " LEFT JOIN " +
       "      (select ha.maloai, ha.macls as mahh, ha.tencls as tenhh, '' as tenhc, ha.dvt, ha.bhyt as bhthanhtoan, ha.kho, " +
       "             '10' as phan, '10. Vận chuyển:' as tenphan , " +
       "             CASE WHEN ha.kho = 'CV' and coalesce(ha.ktcao,0) = 0 THEN '13' " +
       "             END  as muc , " +
       "             CASE WHEN ha.kho = 'CV' and coalesce(ha.ktcao,0) = 0 THEN '" + "" + "' " +
       "             END  as tenmuc " +
       "       from " + pBangDM_cls + " ha " +
       "      ) as dm ON ls.macls = dm.mahh " +
       " WHERE ls.mabn = '" + SqlText(pMaBN) + "' " +
       "     AND ls.maba ='" + SqlText(pMaBA) + "' " +
       "     AND ls.dongia > 0 " +
       "     AND ls.xoa != 1 " +
       "     AND ls.noitru = 1 " +
       "     AND coalesce(toacon,0) = " + pToaCon.ToString() + strtoacon + " ";
               
            }
            else
            {
                // Adds the madv filter and the inclusive ngaykcb range in yyyyMMdd form to the
                // same select as the branch above.
                strChiPhi = " SELECT ls.macls as mahh, dm.tenhh, dm.tenhc, dm.dvt, "+
       "      dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , "+
       "      dm.maloai, "+
       "      ls.dongia as giavat , ls.dongia , ls.giabh, '' as handung, ls.madt, ls.mathe, "+
       "      cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, "+
       "      cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, "+
       "      cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, "+
       "      cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, "+
       "      cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, coalesce(ls.soluong,0) as soluong, "+
       "      cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, current.isnull(ls.thanhtien,0) as thanhtien, cast(0 as numeric) as tienxuatbh, " +
       " cast(0 as numeric) as tientrabh, coalesce(ls.soluong* ls.giabh,0) as thanhtienbh, "+
       "      current.isnull(ls.chenhlech,0) as chenhlech , current.isnull(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, current.isnull(ls.miengiam,0) as miengiam, "+
       "      current.isnull(ls.ptmiengiam,0.00) as ptmiengiam , current.isnull(ls.dichvu,0) as dichvu , " +
       "       current.isnull(ls.thanhtienmg,0) as thanhtienmg, "+
       "      cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh " +
       " FROM (SELECT DISTINCT * FROM " + pBangTam_cls + " as cls WHERE COALESCE(chiphint,0) IN " + pChiPhiNT + ") as ls " +
       " LEFT JOIN " + pDMDOITUONG + " dt ON ls.madt = dt.madt " +
       " LEFT JOIN " +
       "      (select ha.maloai, ha.macls as mahh, ha.tencls as tenhh, '' as tenhc, ha.dvt, ha.bhyt as bhthanhtoan, ha.kho, " +
       "             '10' as phan, '10. Vận chuyển:' as tenphan , " +
       "             CASE WHEN ha.kho = 'CV' and coalesce(ha.ktcao,0) = 0 THEN '13' " +
       "             END  as muc , " +
       "             CASE WHEN ha.kho = 'CV' and coalesce(ha.ktcao,0) = 0 THEN ''" +
       "             END  as tenmuc " +
       "       from " + pBangDM_cls + " ha " +
       "      ) as dm ON ls.macls = dm.mahh " +
       " WHERE ls.mabn = '" + SqlText(pMaBN) + "' " +
       "     AND ls.maba ='" + SqlText(pMaBA) + "' " +
       "     AND ls.madv = '" + SqlText(pMaDV) + "' " +
       "     AND ls.dongia > 0 " +
       "     AND ls.xoa != 1 " +
       "     AND ls.noitru = 1 " +
       "     AND cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) >= " + pTuNgay.ToString() +
       "     AND cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) <= " + pDenNgay.ToString() +
       "     AND coalesce(toacon,0) = " + pToaCon.ToString() + strtoacon + " ";
            }


            // There is no try block here, so any error from getTable reaches the caller directly.
            DataTable dtChiPhi = this.getTable(strChiPhi);

            return dtChiPhi;
        }

        #endregion

        /// <summary>
        /// Rebuilds a parenthesised list in which every item has been parsed as a decimal. This
        /// means only numeric text goes into the IN clause.
        /// </summary>
        private static string SqlNumberList(string value)
        {
            // A null value is treated as empty. An empty list then splits into one blank item,
            // which decimal.Parse rejects with a FormatException.
            string list = (value ?? "").Trim();
            // Strips one outer pair of parentheses, so both "(1,2)" and "1,2" are accepted.
            if (list.StartsWith("(") && list.EndsWith(")")) list = list.Substring(1, list.Length - 2);
            // Each item is trimmed of spaces and of single quotes and parsed with the invariant
            // culture. The parsed value is then written back out, keeping its scale, so "'2.50'"
            // comes out as 2.50.
            string[] items = list.Split(',')
                .Select(s => s.Trim().Trim('\'').Trim())
                .Select(s => decimal.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture))
                .ToArray();
            // The result is always wrapped in parentheses, ready to follow IN.
            return "(" + string.Join(",", items) + ")";
        }
    }
}
