/*
 * Reads and updates a cabinet's stock in PostgreSQL through Npgsql, all on the one connection
 * taken from Adapters when the object is built. The voucher checks and lists read chungtu and
 * pshdxn rows for a month and year. NhanChungTu and TraChungTu walk a voucher's detail rows inside
 * one transaction: they add quantities to, or take them off, the matching pstonkho lot rows, then
 * call CNNhanChungTu and write a log entry before committing. The report methods group pstonkho by
 * product, expiry and price. The listing methods filter by a minute-level time window built by
 * convertDate2Decimal. Most queries are keyed by the cabinet code together with the thangkt and
 * namkt strings.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xAdapterTuTrucNT : Functions
    {
        // Using singeleton partent
        private static xAdapterTuTrucNT instance;
        /// <summary>
        /// Built on the first read of Instance and reused for later reads. The constructor stays
        /// public, so other code can still create separate instances, each taking Conn from a new
        /// Adapters.
        /// </summary>
        public static xAdapterTuTrucNT Instance
        {
            get
            {
                if (instance == null) instance = new xAdapterTuTrucNT();
                return instance;
            }

            private set { instance = value; }
        }

        /// <summary>
        /// Supplies the connection that every command of this object runs on (see the constructor).
        /// </summary>
        Adapters dhadapters = new Adapters();
        /// <summary>
        /// Used only to write the log entry inside the receive and return transactions.
        /// </summary>
        xAdaptersBC xAdaptersBC = new xAdaptersBC();
        /// <summary>
        /// Decimal places the three prices are rounded to in NhanChungTu and TraChungTu, so they
        /// can equal the stored pstonkho prices in the exact-match WHERE clauses; e.g. 12.3456785
        /// rounds away from zero to 12.345679.
        /// </summary>
        int sole = 6;


        /// <summary>
        /// Every command in this class runs on this.Conn. That is why the transaction begun on it
        /// in NhanChungTu and TraChungTu covers the stock updates, the voucher call and the log
        /// write together.
        /// </summary>
        public xAdapterTuTrucNT()
        {
            this.Conn = this.dhadapters.Conn;
        }

        #region checkChungTu

        /// <summary>
        /// Returns the dakhoa flag of the thangkt row for the month and year. A NULL flag reads as
        /// false, and when no row matches ExecuteScalar gives null, which Convert.ToBoolean also
        /// turns into false.
        /// </summary>
        public bool checkKhoaThang(string pthangkt, string pnamkt)
        {
            bool ret = false;
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT COALESCE(dakhoa,false) as dakhoa ";
                sql += " FROM current.thangkt ";
                sql += " where thangkt = :thangkt";
                sql += "   and namkt   = :namkt";
                sql += " ";
                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                ret = Convert.ToBoolean(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Kiểm tra chứng từ từ tủ trực thuộc nhà thuốc này đã chuyển nhận hay chưa
        /// </summary>
        public bool checkNhapTuTruc(string psohd, string pthangkt, string pnamkt)
        {
            string sql = "";
            // True only when nhanct of the non-deleted 'xtt' voucher reads as the text "1"; no
            // row, NULL or any other value gives false. If several rows match, ExecuteScalar uses
            // the first one returned.
            sql = " select nhanct from " + xTables.chungtu + " where sohd = :sohd and loaixn = 'xtt' AND thangkt =:thangkt AND namkt =:namkt AND coalesce(xoa,0) = 0";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            cmd.Parameters.Add("sohd", NpgsqlTypes.NpgsqlDbType.Varchar).Value = psohd;
            cmd.Parameters.Add("thangkt", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pthangkt; ;
            cmd.Parameters.Add("namkt", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pnamkt;

            return ((cmd.ExecuteScalar()?.ToString() ?? "") == "1");
        }

        public bool checkDaIn(string psohd, string pthangkt, string pnamkt)
        {
            string sql = "";
            // Same lookup as checkNhapTuTruc but on the dain column: true only when it reads as
            // "1", and false when the voucher is missing.
            sql = " select dain from " + xTables.chungtu + " where sohd = :sohd and loaixn = 'xtt' AND thangkt =:thangkt AND namkt =:namkt AND coalesce(xoa,0) = 0";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            cmd.Parameters.Add("sohd", NpgsqlTypes.NpgsqlDbType.Varchar).Value = psohd;
            cmd.Parameters.Add("thangkt", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pthangkt; ;
            cmd.Parameters.Add("namkt", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pnamkt;

            return ((cmd.ExecuteScalar()?.ToString() ?? "") == "1");
        }

        /// <summary>
        /// Kiểm tra xem chứng từ đã được chính toa hay chưa
        /// </summary>
        public bool checkDangChinh(string pSoHD, string pThangKT, string pNamKT)
        {
            string sql = "";
            // True only when ttchinhtoa reads as "1"; a missing or deleted voucher counts as
            // false.
            sql = " select ttchinhtoa from " + xTables.chungtu + " where sohd = :sohd and loaixn = 'xtt' AND thangkt =:thangkt AND namkt =:namkt AND coalesce(xoa,0) = 0";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            cmd.Parameters.Add("sohd", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pSoHD;
            cmd.Parameters.Add("thangkt", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pThangKT; ;
            cmd.Parameters.Add("namkt", NpgsqlTypes.NpgsqlDbType.Varchar).Value = pNamKT;

            return ((cmd.ExecuteScalar()?.ToString() ?? "") == "1");
        }

        #endregion

        #region Get Danh Sách và chi tiết chứng từ bán xuất

        /// <summary>
        /// Lists the non-deleted voucher headers of one cabinet, matched on makh, for a month.
        /// loaixn is compared through lower(), so ploaixn must be passed in lower case to match
        /// anything. kyhieutt joins sohd and kyhieu, and a NULL kyhieu gives just sohd. Null
        /// arguments are sent as empty strings.
        /// </summary>
        public DataTable getDanhSachCT(string ploaixn, string pmatutruc, string pthangkt, string pnamkt)
        {
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                strSQL = "";
                strSQL += " SELECT a.sohd, a. ngaylap, a.ngayhd, a.thanhtien, a.toatutruc, ";
                strSQL += "  	a.sohd || coalesce(a.kyhieu,'') as kyhieutt, a.dain, a.nhanct, ";
                strSQL += "       a.userin as nguoinhan, a.khole, a.khochan ";
                strSQL += " FROM " + xTables.chungtu + " a ";
                strSQL += " WHERE COALESCE(a.xoa,0) = 0 ";
                strSQL += " AND lower(a.loaixn) = :loaixn ";
                strSQL += " AND a.makh = :makh ";
                strSQL += " AND a.thangkt = :thangkt ";
                strSQL += " AND a.namkt = :namkt ";

                NpgsqlCommand cmd = new NpgsqlCommand(strSQL, this.Conn);
                cmd.Parameters.AddWithValue("loaixn", ploaixn ?? "");
                cmd.Parameters.AddWithValue("makh", pmatutruc ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                dt = this.fillTable(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the detail lines of one voucher, with tenhh and dvt taken from dmthuoc by a left
        /// join, so a line whose mahh is missing there still appears with a NULL name and unit. The
        /// same lower-case rule on ploaixn applies as in getDanhSachCT.
        /// </summary>
        public DataTable getChiTietCT(string ploaixn, string psohd, string pmatutruc, string pthangkt, string pnamkt)
        {
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                strSQL = "";
                strSQL += " SELECT a.sohd, a.kyhieu, a.mahh,b.tenhh, b.dvt, a.giavat, a.giaban, a.giabhyt, ";
                strSQL += "  a.handung, a.visa, a.solo, a.soluong, a.thanhtien, a.tutruc, a.toatutruc, a.khochan, a.khole ";
                strSQL += " FROM " + xTables.pshdxn + " a ";
                strSQL += "  LEFT OUTER JOIN " + xTables.dmthuoc + " b on a.mahh = b.mahh ";
                strSQL += " WHERE COALESCE(a.xoa,0) = 0 ";
                strSQL += " AND lower(a.loaixn) = :loaixn ";
                strSQL += " AND a.sohd = :sohd ";
                strSQL += " AND a.makh = :makh ";
                strSQL += " AND a.thangkt = :thangkt ";
                strSQL += " AND a.namkt = :namkt ";

                NpgsqlCommand cmd = new NpgsqlCommand(strSQL, this.Conn);
                cmd.Parameters.AddWithValue("loaixn", ploaixn ?? "");
                cmd.Parameters.AddWithValue("sohd", psohd ?? "");
                cmd.Parameters.AddWithValue("makh", pmatutruc ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                dt = this.fillTable(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        #endregion

        #region Nhận Trả Chứng Từ

        /// <summary>
        /// Runs each detail row into the cabinet's stock, calls CNNhanChungTu, and writes a log
        /// line, all in one transaction. Any exception rolls everything back and is rethrown.
        /// pchitiet must carry the columns mahh, giavat, giaban, giabhyt, soluong, handung and
        /// khole, or the indexers throw.
        /// </summary>
        public bool NhanChungTu(
            string psohd,
            string pmatutruc,
            DataTable pchitiet,
            string pusername,
            string ptenmay,
            string pmodule,
            string pthangkt,
            string pnamkt
        )
        {
            bool ret = false;
            NpgsqlTransaction trans = null;

            try
            {
                // Everything from here to Commit belongs to this transaction, so a failure on any
                // row keeps none of the earlier rows' changes.
                trans = Conn.BeginTransaction();

                foreach (DataRow r in pchitiet.Rows)
                {
                    // DBNull.ToString() gives an empty string, so a missing mahh becomes "" and
                    // the later ToUpper call in CNTonKhoNhanCT still works.
                    string mahh = r["mahh"]?.ToString() ?? "";
                    // DBNull prices become 0 and are rounded to sole places before use, because
                    // KiemTraLo and the update both match rows on exact price equality.
                    decimal giavat = Math.Round(Convert.ToDecimal(r["giavat"] == DBNull.Value ? 0 : r["giavat"]), sole, MidpointRounding.AwayFromZero);
                    decimal giaban = Math.Round(Convert.ToDecimal(r["giaban"] == DBNull.Value ? 0 : r["giaban"]), sole, MidpointRounding.AwayFromZero);
                    decimal giabhyt = Math.Round(Convert.ToDecimal(r["giabhyt"] == DBNull.Value ? 0 : r["giabhyt"]), sole, MidpointRounding.AwayFromZero);
                    // Quantity is not rounded; a DBNull quantity becomes 0, which leaves nhap and
                    // toncuoi unchanged when added.
                    decimal soluong = Convert.ToDecimal(r["soluong"] == DBNull.Value ? 0 : r["soluong"]);
                    string handung = r["handung"]?.ToString() ?? "";
                    string khole = r["khole"]?.ToString() ?? "";

                    // A lot is one pstonkho row of the cabinet keyed by product, the three prices
                    // and expiry. When one exists its quantities are raised; otherwise
                    // AddTonKhoTuTruc is called with the same values and the transaction.
                    if (KiemTraLo(mahh, giavat, giaban, giabhyt, handung, pmatutruc, pthangkt, pnamkt))
                    {
                        CNTonKhoNhanCT(psohd, mahh, giavat, giaban, giabhyt, handung, soluong, pmatutruc, pthangkt, pnamkt, trans);
                    }
                    else
                    {
                        AddTonKhoTuTruc(mahh, giavat, giaban, giabhyt, handung, soluong, pmatutruc, pthangkt, pnamkt, trans);
                    }
                }

                // Runs after the stock loop, so a failing row means this call never happens. It
                // passes 1 with the user name in the first user position, while TraChungTu passes
                // 0 with the user in the second.
                this.CNNhanChungTu("xtt", psohd, 1, 0, pmatutruc, pusername, "", pthangkt, pnamkt, trans);
                // The log write joins the same transaction, so a failed log write also undoes the
                // stock changes.
                this.xAdaptersBC.GhiNhatKy(pusername, System.DateTime.Now, ptenmay, "Nhận bù tủ trực nhà thuốc", "Nhận bù tủ trực nhà thuốc: " + psohd, pmodule, trans);

                trans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Undoes a receipt. It subtracts each detail row's quantity from its matching lot, calls
        /// CNNhanChungTu with 0, and logs, in one transaction with rollback and rethrow on failure.
        /// Unlike NhanChungTu it does no lot lookup, so a row with no matching lot updates nothing
        /// and raises no error.
        /// </summary>
        public bool TraChungTu(
            string psohd,
            string pmatutruc,
            DataTable pchitiet,
            string pusername,
            string ptenmay,
            string pmodule,
            string pthangkt,
            string pnamkt
        )
        {
            bool ret = false;
            NpgsqlTransaction trans = null;

            try
            {
                trans = Conn.BeginTransaction();

                //hủy tồn kho tủ trực
                foreach (DataRow r in pchitiet.Rows)
                {
                    string mahh = r["mahh"]?.ToString() ?? "";
                    // Prices are rounded exactly as in NhanChungTu, so the return finds the same
                    // lot row that the receipt updated.
                    decimal giavat = Math.Round(Convert.ToDecimal(r["giavat"] == DBNull.Value ? 0 : r["giavat"]), sole, MidpointRounding.AwayFromZero);
                    decimal giaban = Math.Round(Convert.ToDecimal(r["giaban"] == DBNull.Value ? 0 : r["giaban"]), sole, MidpointRounding.AwayFromZero);
                    decimal giabhyt = Math.Round(Convert.ToDecimal(r["giabhyt"] == DBNull.Value ? 0 : r["giabhyt"]), sole, MidpointRounding.AwayFromZero);
                    // CNTonKhoTraCT takes the line's quantity off the cabinet's receipts and stock.
                    decimal soluong = Convert.ToDecimal(r["soluong"] == DBNull.Value ? 0 : r["soluong"]);
                    string handung = r["handung"]?.ToString() ?? "";
                    string khole = r["khole"]?.ToString() ?? "";

                    CNTonKhoTraCT(psohd, mahh, giavat, giaban, giabhyt, handung, soluong, pmatutruc, pthangkt, pnamkt, trans);
                }

                this.CNNhanChungTu("xtt", psohd, 0, 0, pmatutruc, "", pusername, pthangkt, pnamkt, trans);
                this.xAdaptersBC.GhiNhatKy(pusername, System.DateTime.Now, ptenmay, "Trả bù tủ trực nhà thuốc", "Trả bù tủ trực nhà thuốc: " + psohd, pmodule, trans);
                trans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns whether a non-deleted lot row exists for this cabinet (madv), product, month and
        /// year, with exact giavat, giaxuat (given as giaban) and giabhyt, matching expiry, and
        /// khocp empty or NULL. Rows whose xoa is NULL are not matched, since xoa is compared
        /// without coalesce.
        /// </summary>
        private bool KiemTraLo(string mahh, decimal giavat, decimal giaban, decimal giabhyt, string handung, string pmatutruc, string pthangkt, string pnamkt)
        {
            bool ret = false;
            string sql = "";

            try
            {
                sql = "";
                sql += " SELECT EXISTS(";
                sql += " SELECT * FROM " + xTables.pstonkho;
                sql += " WHERE mahh = :mahh ";
                sql += "     and giavat = :giavat ";
                sql += "     and giaxuat = :giaxuat ";
                sql += "     and giabhyt = :giabhyt ";
                // NULL expiry and NULL madv count as empty strings, so an empty handung matches a
                // lot with no expiry.
                sql += "     and coalesce(handung, '') = :handung ";
                sql += "     and coalesce(madv, '') = :madv ";
                sql += "     and xoa  = 0 ";
                sql += "     and coalesce(khocp, '') = '' ";
                sql += "     and thangkt = :thangkt ";
                sql += "     and namkt   = :namkt ";
                sql += " ) ";

                NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);

                cmd.Parameters.AddWithValue("mahh", mahh);
                cmd.Parameters.AddWithValue("giavat", giavat);
                cmd.Parameters.AddWithValue("giaxuat", giaban);
                cmd.Parameters.AddWithValue("giabhyt", giabhyt);
                cmd.Parameters.AddWithValue("handung", handung);
                cmd.Parameters.AddWithValue("madv", pmatutruc);
                cmd.Parameters.AddWithValue("thangkt", pthangkt);
                cmd.Parameters.AddWithValue("namkt", pnamkt);

                ret = Convert.ToBoolean(cmd.ExecuteScalar());
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Adds pSoLuong to nhap and toncuoi of every matching lot row inside pTrans; e.g. nhap 10,
        /// toncuoi 4, soluong 3 gives nhap 13 and toncuoi 7. mahh and madv are upper-cased on both
        /// sides, so pMahh and pMaKhoTuTruc must not be null, since ToUpper is called on them. Null
        /// prices or quantity are sent as DBNull, and when no row matches nothing changes.
        /// </summary>
        public void CNTonKhoNhanCT(string pSoHD, string pMahh, object pGiaVat, object pGiaXuat, object pGiaBhyt, string pHandung, object pSoLuong, string pMaKhoTuTruc, string pthangkt, string pnamkt, NpgsqlTransaction pTrans)
        {
            string sql = "";
            sql = " update " + xTables.pstonkho + " set " +
                   "    nhap        =  coalesce(nhap,0)    + (:soluong), " +
                   "   toncuoi     =  coalesce(toncuoi,0) + (:soluong) where upper(mahh)  = :mahh " +
                   "   and giavat       =  :giavat " +
                   "   and giaxuat      =  :giaxuat " +
                   "   and giabhyt      =  :giabhyt " +
                   "   and coalesce(khocp,'') = '' " +
                   "   and coalesce(handung,'') = :handung " +
                   "   and thangkt = :thangkt " +
                   "   and namkt   = :namkt " +
                   "   and xoa = 0  " +
                   "   and upper(madv)   = :madv";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            cmd.Transaction = pTrans;
            cmd.Parameters.AddWithValue("soluong", pSoLuong ?? DBNull.Value);
            cmd.Parameters.AddWithValue("mahh", pMahh.ToUpper());
            cmd.Parameters.AddWithValue("giavat", pGiaVat ?? DBNull.Value);
            cmd.Parameters.AddWithValue("giaxuat", pGiaXuat ?? DBNull.Value);
            cmd.Parameters.AddWithValue("giabhyt", pGiaBhyt ?? DBNull.Value);
            cmd.Parameters.AddWithValue("handung", pHandung ?? "");
            cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
            cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
            cmd.Parameters.AddWithValue("madv", pMaKhoTuTruc.ToUpper());
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Mirror of CNTonKhoNhanCT that subtracts pSoLuong from nhap and toncuoi with the same row
        /// match; e.g. nhap 13, toncuoi 7, soluong 3 gives 10 and 4. No lower bound is checked, so
        /// the results can go below zero.
        /// </summary>
        public void CNTonKhoTraCT(string pSoHD, string pMahh, object pGiaVat, object pGiaXuat, object pGiaBhyt, string pHandung, object pSoLuong, string pMaKhoTuTruc, string pthangkt, string pnamkt, NpgsqlTransaction pTrans)
        {
            string sql = "";
            sql = " update " + xTables.pstonkho + " set " +
                   "    nhap        =  coalesce(nhap,0)    - (:soluong), " +
                   "   toncuoi     =  coalesce(toncuoi,0) - (:soluong) where upper(mahh)  = :mahh " +
                   "   and giavat       =  :giavat " +
                   "   and giaxuat      =  :giaxuat " +
                   "   and giabhyt      =  :giabhyt " +
                   "   and coalesce(khocp,'') = '' " +
                   "   and coalesce(handung,'') = :handung " +
                   "   and thangkt = :thangkt " +
                   "   and namkt   = :namkt " +
                   "   and xoa = 0  " +
                   "   and upper(madv)   = :madv";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            cmd.Transaction = pTrans;
            cmd.Parameters.AddWithValue("soluong", pSoLuong ?? DBNull.Value);
            cmd.Parameters.AddWithValue("mahh", pMahh.ToUpper());
            cmd.Parameters.AddWithValue("giavat", pGiaVat ?? DBNull.Value);
            cmd.Parameters.AddWithValue("giaxuat", pGiaXuat ?? DBNull.Value);
            cmd.Parameters.AddWithValue("giabhyt", pGiaBhyt ?? DBNull.Value);
            cmd.Parameters.AddWithValue("handung", pHandung ?? "");
            cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
            cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
            cmd.Parameters.AddWithValue("madv", pMaKhoTuTruc.ToUpper());
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Cập nhật thông tin tồn kho cho trường hợp bán xuất
        /// </summary>
        public void CNTonKhoTuTruc(string pSoHD, string pMahh, object pGiaVat, object pGiaXuat, string pHandung,
            object pSoLuong, string pMaKhoTuTruc, string pthangkt, string pnamkt, NpgsqlTransaction pTrans)
        {
            // Raises xuat and lowers toncuoi by pSoLuong; e.g. xuat 2, toncuoi 8, soluong 5 gives
            // 7 and 3. Unlike the receive and return updates, the match ignores giabhyt and khocp.
            // Every non-deleted row of the cabinet with that product, giavat, giaxuat and expiry
            // in the month is changed.
            string sql = "";
            sql = " update " + xTables.pstonkho + " set " +
                   "    xuat        =  coalesce(xuat,0)    + (:soluong), " +
                   "   toncuoi     =  coalesce(toncuoi,0) - (:soluong) where upper(mahh)  = :mahh " +
                   "   and giavat       =  :giavat " +
                   "   and giaxuat      =  :giaxuat " +
                   "   and coalesce(handung,'') = :handung " +
                   "   and thangkt = :thangkt " +
                   "   and namkt   = :namkt " +
                   "   and xoa = 0  " +
                   "   and upper(madv)   = :madv";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            cmd.Transaction = pTrans;
            cmd.Parameters.AddWithValue("soluong", pSoLuong ?? DBNull.Value);
            cmd.Parameters.AddWithValue("mahh", pMahh.ToUpper());
            cmd.Parameters.AddWithValue("giavat", pGiaVat ?? DBNull.Value);
            cmd.Parameters.AddWithValue("giaxuat", pGiaXuat ?? DBNull.Value);
            cmd.Parameters.AddWithValue("handung", pHandung ?? "");
            cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
            cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
            cmd.Parameters.AddWithValue("madv", pMaKhoTuTruc.ToUpper());
            cmd.ExecuteNonQuery();
        }

        #endregion

        #region Get báo cáo NXT tủ trực

        /// <summary>
        /// Builds the receipt, issue and stock report for a cabinet and month. It first rewrites
        /// toncuoi through CapNhatTonKho, so calling this report changes pstonkho. Rows are summed
        /// per product, name, unit, expiry, giavat and giaxuat, and thanhtien values the closing
        /// stock at giaxuat.
        /// </summary>
        public DataTable getNXT_TuTruc(string pmatutruc, string pthangkt, string pnamkt)
        {
            string sql = "";

            this.CapNhatTonKho(pmatutruc, pthangkt, pnamkt);

            DataTable dt = new DataTable();
            try
            {
                sql = "";
                sql += " SELECT tk.mahh, th.tenhh, th.dvt, tk.handung, tk.giavat, tk.giaxuat, ";
                sql += "     sum(tk.tondau) as tondau, sum(tk.nhap) as nhap, sum(tk.xuat) as xuat, ";
                sql += "     sum(tk.toncuoi) as toncuoi, sum(tk.toncuoi * tk.giaxuat)  as thanhtien ";
                sql += " FROM current.pstonkho tk ";
                sql += "   LEFT JOIN current.dmthuoc th ON tk.mahh = th.mahh ";
                sql += " WHERE madv = :madv ";
                sql += "   AND thangkt = :thangkt ";
                sql += "   AND namkt = :namkt ";
                sql += "   AND COALESCE(tk.xoa, 0) = 0 ";
                sql += " GROUP BY tk.mahh, th.tenhh, th.dvt, tk.handung, tk.giavat, tk.giaxuat ";
                // Keeps only groups whose four totals add up to more than zero, so all-zero and
                // net-negative groups are dropped.
                sql += " HAVING sum(tk.tondau + tk.nhap + tk.xuat + tk.toncuoi) > 0";
                sql += " ORDER BY tk.mahh ";

                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                cmd.Parameters.AddWithValue("madv", pmatutruc ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                dt = this.fillTable(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Stock listing for a cabinet and month, built from toncuoi as stored without recomputing
        /// it. dongia repeats giavat. thanhtien rounds each row's toncuoi × giavat to a whole
        /// number before summing; e.g. 3 × 1234.5 = 3703.5 becomes 3704.
        /// </summary>
        public DataTable getTonKho_TuTruc(string pmatutruc, string pthangkt, string pnamkt)
        {
            string sql = "";
            DataTable dt = new DataTable();

            try
            {
                sql = "";
                sql += " SElECT tk.mahh, hh.tenhh, hh.tenhc, hh.dvt, tk.handung, ";
                sql += "   tk.giavat, tk.giavat as dongia, tk.giaxuat, ";
                sql += "   sum(case when tk.tondau = 0 then 0 else tk.tondau end) as tondau, ";
                sql += "   sum(case when tk.nhap = 0 then 0 else tk.nhap end) as nhap, ";
                sql += "   sum(case when tk.xuat = 0 then 0 else tk.xuat end) as xuat, ";
                sql += "   sum(case when tk.toncuoi = 0 then 0 else tk.toncuoi end) as toncuoi, ";
                sql += "   sum(round(tk.toncuoi * tk.giavat, 0)) as thanhtien ";
                sql += " FROM current.pstonkho tk ";
                sql += "   LEFT JOIN current.dmthuoc hh ON tk.mahh = hh.mahh ";
                sql += " WHERE coalesce(tk.xoa, 0) = 0 ";
                sql += "   AND tk.thangkt = :thangkt ";
                sql += "   AND tk.namkt = :namkt ";
                sql += "   AND tk.madv = :madv ";
                sql += " GROUP BY tk.mahh, hh.tenhh, hh.tenhc, hh.dvt, tk.handung,tk.giavat, tk.giaxuat ";
                // Unlike getNXT_TuTruc, groups with a negative total are kept; only an exact zero
                // total is dropped.
                sql += " HAVING sum(tk.tondau + tk.nhap + tk.xuat + tk.toncuoi) != 0 ";
                sql += " ORDER BY tk.mahh ";

                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                cmd.Parameters.AddWithValue("madv", pmatutruc ?? "");
                dt = this.fillTable(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Runs directly on Conn with no transaction, so the new values are stored at once for
        /// every non-deleted row of the cabinet in the month. NULL columns count as 0; e.g. tondau
        /// 5, nhap 10, xuat 4 gives toncuoi 11.
        /// </summary>
        private void CapNhatTonKho(string pmatutruc, string pthangkt, string pnamkt)
        {
            string sql = "";
            DataTable dt = new DataTable();
            try
            {
                // Closing stock of each lot of the cabinet in the month: opening + received - issued.
                sql = " update current.pstonkho set toncuoi = coalesce(tondau,0) + coalesce(nhap,0) - coalesce(xuat,0) "
                    + " where madv = :madv and thangkt = :thangkt and namkt = :namkt and coalesce(xoa,0) = 0 ";
                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                cmd.Parameters.AddWithValue("madv", pmatutruc ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Turns a DateTime into a number made of the year followed by a two-digit month, day,
        /// 24-hour hour and minute. These are the same digits that to_char(..., 'yyyyMMddHH24mi')
        /// gives on the server, so later instants give larger numbers. Seconds are dropped, so a
        /// bound takes in every row of the minute it falls in.
        /// </summary>
        private decimal convertDate2Decimal(DateTime pngay)
        {
            decimal ret = 0;
            try
            {
                ret = Convert.ToDecimal(pngay.Year.ToString() + pngay.Month.ToString().PadLeft(2, '0') + pngay.Day.ToString().PadLeft(2, '0') + pngay.Hour.ToString().PadLeft(2, '0') + pngay.Minute.ToString().PadLeft(2, '0'));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Fills a new DataTable from the command's result set; the adapter is disposed afterwards
        /// but the command is not.
        /// </summary>
        private DataTable fillTable(NpgsqlCommand cmd)
        {
            DataTable dt = new DataTable();
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Copies the first result row into a Hashtable keyed by column name, keeping NULLs as
        /// DBNull. An empty result gives an empty Hashtable, so callers must allow for missing
        /// keys.
        /// </summary>
        private Hashtable fillRow(NpgsqlCommand cmd)
        {
            Hashtable ret = new Hashtable();
            DataTable dt = fillTable(cmd);
            if (dt.Rows.Count > 0)
            {
                foreach (DataColumn c in dt.Columns) ret[c.ColumnName] = dt.Rows[0][c];
            }
            return ret;
        }

        /// <summary>
        /// Returns thangkt, namkt, ngaybd and ngaykt of the month as a Hashtable, or an empty one
        /// when the month has no row. ngaybd is moved on by one second and ngaykt by 23 hours 59
        /// minutes, so an ngaykt at midnight becomes 23:59 of that same day.
        /// </summary>
        public Hashtable getNgayBD_NgayKT(string pthangkt, string pnamkt)
        {
            string sql = "";
            NpgsqlCommand cmd = null;
            try
            {
                sql = "";
                sql += " SELECT thangkt, namkt, ngaybd + '1 second'::INTERVAL as ngaybd, ";
                sql += " ngaykt + ' 23 hours 59 minute'::INTERVAL as ngaykt ";
                sql += " FROM current.thangkt ";
                sql += " WHERE thangkt = :thangkt ";
                sql += "     AND namkt = :namkt ";

                cmd = new NpgsqlCommand(sql, this.Conn);
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return this.fillRow(cmd);
        }

        /// <summary>
        /// Product summary of one cabinet's pshdxn lines of type ploaixn in a month, with giolap
        /// inside the inclusive minute range from ptungngay to pdengnay. Lines join their header on
        /// sohd, loaixn, month and year. Rows are grouped per product, giaban and loaixn, and
        /// quantity and amount are summed only for 'xtt' and 'xbt'; other types show 0.
        /// </summary>
        public DataTable getBangKeNhap_SanPham(string pmatutruc, string ploaixn, string pthangkt, string pnamkt, DateTime ptungngay, DateTime pdengnay, int pnhanct)
        {
            DataTable dt = new DataTable();
            string strSQL = "";
            decimal vtungngay = convertDate2Decimal(ptungngay);
            decimal vdenngay = convertDate2Decimal(pdengnay);
            try
            {

                strSQL = "";
                strSQL += " SELECT hd.mahh, hh.tenhh, hh.tenhc, hh.dvt,  hh.manhom, nh.tennhom, ";
                strSQL += "        hh.kho,  hh.khoql, khoql.diengiai AS tenkhoql, ";
                strSQL += "        CASE WHEN hd.loaixn = 'xtt' OR hd.loaixn = 'xbt' THEN Sum(hd.soluong) ELSE 0.0 END AS soluong, ";
                strSQL += "        hd.giaban AS dongia, ";
                strSQL += "        CASE WHEN hd.loaixn = 'xtt' OR hd.loaixn = 'xbt' THEN Sum(hd.thanhtien) ELSE 0  END AS thanhtien, ";
                strSQL += "        '' AS tmo ";
                strSQL += " FROM CURRENT.pshdxn hd ";
                strSQL += "        LEFT JOIN CURRENT.chungtu ct ON hd.sohd = ct.sohd AND hd.loaixn = ct.loaixn AND hd.thangkt = ct.thangkt AND hd.namkt = ct.namkt AND COALESCE(ct.xoa,0) = 0 ";
                strSQL += "        LEFT JOIN CURRENT.dmthuoc hh ON hd.mahh = hh.mahh ";
                strSQL += "        LEFT JOIN CURRENT.dmloaikhoql khoql ON hh.kho = khoql.kho ";
                strSQL += "        LEFT JOIN CURRENT.dmnhomsp nh ON hh.manhom = nh.manhom ";
                strSQL += " WHERE hd.xoa = 0 ";
                // The header must have nhanct equal to pnhanct. Since this test sits in WHERE,
                // lines with no live header are left out despite the left join. pnhanct and the
                // two decimal time bounds are written straight into the SQL text instead of being
                // sent as parameters.
                strSQL += "        AND ct.nhanct = " + pnhanct;
                strSQL += "        AND hd.loaixn = :loaixn ";
                strSQL += "        AND hd.thangkt = :thangkt ";
                strSQL += "        AND hd.namkt = :namkt ";
                strSQL += "        AND hd.makh = :makh ";
                strSQL += "        AND Cast(To_char(hd.giolap, 'yyyyMMddHH24mi') AS NUMERIC) >= " + vtungngay;
                strSQL += "        AND Cast(To_char(hd.giolap, 'yyyyMMddHH24mi') AS NUMERIC) <= " + vdenngay;
                strSQL += " GROUP BY hd.mahh, hh.tenhh,  hh.tenhc, hh.dvt, ";
                strSQL += "           hh.manhom, nh.tennhom, hh.kho, hh.khoql, ";
                strSQL += "           khoql.diengiai, hd.giaban, hd.loaixn ";
                strSQL += " ORDER  BY hh.khoql, hh.tenhh ";

                NpgsqlCommand cmd = new NpgsqlCommand(strSQL, this.Conn);
                cmd.Parameters.AddWithValue("loaixn", ploaixn ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                cmd.Parameters.AddWithValue("makh", pmatutruc ?? "");
                dt = this.fillTable(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Voucher header list with the same cabinet, type, month, nhanct and minute-range filters
        /// as getBangKeNhap_SanPham, ordered by ngayhd then sohd. The unit name comes from dmdonvi
        /// rows with loaidv 3 matched on makh, and ghichu is returned as lydo. xoa is compared
        /// without coalesce, so headers with a NULL xoa are left out.
        /// </summary>
        public DataTable getBangKeNhap_ChungTu(string pmatutruc, string ploaixn, string pthangkt, string pnamkt, DateTime ptungngay, DateTime pdengnay, int pnhanct)
        {
            DataTable dt = new DataTable();
            string strSQL = "";
            decimal vtungngay = convertDate2Decimal(ptungngay);
            decimal vdenngay = convertDate2Decimal(pdengnay);
            try
            {
                strSQL = "";
                strSQL += " SElECT ps.sohd, ps.ngayhd, ps.giolap, ps.madv, dv.tendv, ps.ghichu as lydo, ps.thanhtien ";
                strSQL += " FROM current.chungtu ps ";
                strSQL += "      LEFT JOIN current.dmdonvi dv ON ps.makh = dv.madv and dv.loaidv = 3 ";
                strSQL += "  WHERE ps.loaixn = :loaixn ";
                strSQL += "     AND ps.nhanct = " + pnhanct;
                strSQL += "     AND ps.xoa = 0 ";
                strSQL += "     AND ps.thangkt = :thangkt ";
                strSQL += "     AND ps.namkt = :namkt ";
                strSQL += "     AND ps.makh = :makh ";
                strSQL += "     AND Cast(To_char(ps.giolap, 'yyyyMMddHH24mi') AS NUMERIC) >= " + vtungngay;
                strSQL += "     AND Cast(To_char(ps.giolap, 'yyyyMMddHH24mi') AS NUMERIC) <= " + vdenngay;
                strSQL += "  ORDER BY ps.ngayhd, ps.sohd ";

                NpgsqlCommand cmd = new NpgsqlCommand(strSQL, this.Conn);
                cmd.Parameters.AddWithValue("loaixn", ploaixn ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                cmd.Parameters.AddWithValue("makh", pmatutruc ?? "");
                dt = this.fillTable(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
    }
}
