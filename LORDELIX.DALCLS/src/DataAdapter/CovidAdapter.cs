/*
 * Reads and writes Covid-19 test request rows in current.pscovid19 through Npgsql. It keeps the
 * matching row of the ClsTableName.ChiDinhCLS order table in step through its dath flag: 2 after a
 * request is inserted, 1 after a result is saved, and 0 after a request is deleted or a result is
 * cancelled. Every query finds rows by the four-part key mabn, makb, macls and ngaykcb. Each write
 * method opens a serializable transaction on the shared connection, runs its statements and
 * commits. Delete and HuyKetQua pass that same open transaction to the journal adapter. Optional
 * timestamps become SQL null when their matching string argument is blank.
 */
using System.Data;
using Npgsql;
using System;
using System.Collections.Generic;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Only the overloads keyed by mabn, makb, macls and ngaykcb do work. The generic IAdapter
    /// members, those taking an IEntity, an object or no argument at all, throw
    /// NotImplementedException.
    /// </summary>
    public class CovidAdapter : IAdapter
    {
        /// <summary>
        /// Set from ClsConnection.conn in the constructor, so every instance uses that one
        /// connection. Npgsql only begins a transaction on an open connection, so it must be open
        /// before any write method runs.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Reassigned by every write method and disposed in its finally block. Because it is an
        /// instance field, one instance must not run two write methods at the same time.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Holder reused by GetDanhSach and GetData. Each call replaces it before querying, so a
        /// table already returned to a caller is not altered by a later call.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Journal writer used by Delete and HuyKetQua while their transaction is still open.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Used by UpdateKetQua to turn manv_nguoithuchien into the value written to the order
        /// table's nguoi_thuc_hien column.
        /// </summary>
        private DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();

        #region IAdapter Members

        public CovidAdapter()
        {
            conn = ClsConnection.conn;
        }

        public void Insert(IEntity entity)
        {
            throw new NotImplementedException();
        }

        //Lấy danh sách mẫu xét nghiệm
        public DataTable GetDanhSach(DateTime ngaylv, string thangkt, string namkt)
        {
            // Returns one row per pscovid19 record whose ngaykcb falls on the calendar day of
            // ngaylv. Each row is joined with its order, patient, registration, staff and lookup
            // rows. The rows are further filtered by the order row's thangkt/namkt, over either
            // one or two periods, as built below.
            dt = new DataTable();
            string strthangkt = "(";
            string strnamkt = "";

            int thangsau = 2;
            #region tra thang
            string tknoitru = ClsThamSo.GetThamSo("tknoitru");
            if (tknoitru.Trim().Equals("0"))
            {
                strthangkt = strthangkt + "'" + thangkt + "')";
                strnamkt = "('" + namkt + "')";
            }
            else
            {
                //Lấy 2 tháng 1 lần
                int thangtinh = Convert.ToInt32("0" + thangkt);
                int namtinh = Convert.ToInt32("0" + namkt);
                int namtinhtruoc = namtinh;

                if (thangsau > 0)
                {
                    while (thangsau > 0)
                    {
                        string thangstr = thangtinh.ToString();
                        thangstr = thangstr.PadLeft(2, '0');

                        strthangkt = strthangkt + "'" + thangstr + "',";
                        thangtinh--;
                        if (thangtinh == 0)
                        {
                            thangtinh = 12;
                            namtinhtruoc -= 1;
                        }
                        thangsau--;
                    }

                    if (strthangkt.Length > 0)
                    {
                        strthangkt = strthangkt.Substring(0, strthangkt.Length - 1) + ")";
                    }
                }
                else
                {
                    strthangkt = "('" + thangkt + "')";
                }

                if (namtinh == namtinhtruoc)
                {
                    strnamkt = "('" + namtinh.ToString() + "')";
                }
                else
                {
                    strnamkt = "('" + namtinh.ToString() + "','" + namtinhtruoc.ToString() + "')";
                }
            }
            #endregion

            //Lấy tháng 2 đến hiện tại
            int thangtinh2 = int.Parse(thangkt ?? "");
            // thangkt must hold an integer: a null becomes "" and int.Parse then throws
            // FormatException. The previous month wraps, e.g. thangkt "01" goes 1 → 0 → 12, and
            // "05" goes to 4.
            thangtinh2--;
            if (thangtinh2 <= 0)
            {
                thangtinh2 = 12;
            }
            // The "0" prefix lets an empty namkt parse as 0. A null namkt gives "0" as well,
            // because string concatenation treats null as empty.
            int namtinh2 = int.Parse("0" + namkt);
            // Padded to two digits, so 4 becomes "04". thangkt itself is bound exactly as passed.
            string thangtruoc = thangtinh2.ToString().PadLeft(2, '0');
            string strthangkt2 = "(:thangtruoc,:thangkt)";
            string strnamkt2 = "";
            // Only a wrap to 12 reaches into the previous year. For namkt N, namtruoc is bound as
            // N-1 and both years are listed. Any other month keeps the single year N.
            if (thangtinh2 == 12)
            {
                namtinh2--;
                strnamkt2 = "(:namtruoc,:namkt)";
            }
            else
            {
                strnamkt2 = "(:namkt)";
            }

            var objngaycong = new NgayLVAdapter();
            // Two-period filter over the previous and the given period. It is kept only when
            // NgayLVAdapter.CheckNgay2Thang accepts ngaylv; otherwise it is replaced by a
            // single-period filter on thangkt/namkt.
            var dksearch = " AND ls.thangkt IN " + strthangkt2 + " AND ls.namkt IN " + strnamkt2 + "";
            if (!objngaycong.CheckNgay2Thang(ngaylv))
            {
                dksearch = " AND ls.thangkt = :thangkt AND ls.namkt = :namkt";
            }

            // The window covers the whole day of ngaylv from 00:00:00 to 23:59:59, whatever time
            // part ngaylv carries.
            DateTime tungay = new DateTime(ngaylv.Year, ngaylv.Month, ngaylv.Day, 0, 0, 0);
            DateTime denngay = new DateTime(ngaylv.Year, ngaylv.Month, ngaylv.Day, 23, 59, 59);
            try
            {
                // soid prefers maba and falls back to makb. ma is makb followed by ngaykcb as
                // DDMMYYYY. dath is 1 once ketluan is non-empty. gioitinh 0 maps to the female
                // label and any other value to the male one. diachi prefers noict. An empty
                // ls.manv yields the patient-request label as tennv. maphong comes from ls.maphong
                // when noitru is 0 and from ls.buong otherwise. Because the WHERE clause tests
                // ls.thangkt and ls.namkt, a pscovid19 row with no matching non-deleted order row
                // drops out despite the LEFT JOIN.
                string strSQL = " SELECT   cv.mabn,cv.makb,cv.maba,cv.noitru,           (CASE WHEN COALESCE(cv.maba, '') = '' THEN cv.makb ELSE cv.maba END)  AS soid,           cv.makb || to_char(cv.ngaykcb, 'DDMMYYYY') AS ma,           bn.holot,bn.ten,bn.gioitinh,           cv.ngaykcb::date AS ngaykcb1,cv.ngaykcb AS ngaykcb2,           CASE WHEN COALESCE(cv.ketluan, '') != '' THEN 1 ELSE 0 END AS dath,           CASE WHEN bn.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END AS gioitinhc,           CASE WHEN COALESCE(bn.noict, '') = '' THEN bn.diachi ELSE bn.noict END AS diachi,           dk.tuoi,dk.dvttuoi,           COALESCE(dk.cannang, 0) AS cannang,           COALESCE(dk.chieucao, 0) AS chieucao,           CASE               WHEN dk.dvttuoi = 2 THEN 'Tháng'               WHEN dk.dvttuoi = 3 THEN 'Ngày'               ELSE ''           END as dvtuoic,ls.tinhtrang,ls.thangkt,ls.namkt,           CASE WHEN cv.noitru = 0 THEN dk.mathe || (CASE WHEN COALESCE(ls.mathe, '') = '' THEN '' ELSE '-' || dk.mabvdk END) ELSE ls.mathe END AS mathe,           COALESCE(dk.uutien, 0) AS uutien, dk.madvhd,donvihd.tendvhd,           cv.macls,cls.tencls,ls.dichvu,           CASE WHEN COALESCE(ls.manv, '') = '' THEN '' ELSE ls.manv END as manv,           CASE WHEN COALESCE(ls.manv, '') = '' THEN 'BỆNH NHÂN YÊU CẦU' ELSE(nv.holot || ' ' || nv.ten) END as tennv,           loaicls.maloai,loaicls.tenloai,           ls.miengiam,ls.dathu,ls.thanhtien,           dt.tendt AS doituong,           CASE WHEN COALESCE(ls.kqcdoanp, '') = '' THEN ls.kqcdoan ELSE ls.kqcdoan || '; ' || ls.kqcdoanp END AS kqcdoan,           dv.tendv,ls.sogiuong,dt.bhyt,           (CASE WHEN cv.noitru = 0 THEN ls.maphong ELSE ls.buong END) AS maphong,           dk.ngaydk AS ngayvv  FROM     current.pscovid19 cv           LEFT JOIN current.chidinhcls ls ON cv.mabn = ls.mabn AND cv.makb = ls.makb AND cv.macls = ls.macls AND cv.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa, 0) = 0           LEFT JOIN current.dmcls cls ON cv.macls = cls.macls           LEFT JOIN current.dmbenhnhan bn ON cv.mabn = bn.mabn           LEFT JOIN current.psdangky dk ON cv.mabn = dk.mabn AND cv.makb = dk.makb AND COALESCE(dk.xoa, 0) = 0           LEFT JOIN current.dmdonvihd donvihd ON COALESCE(dk.madvhd, '') = donvihd.madvhd AND COALESCE(donvihd.madvhd, '') != ''           LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv           LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai           LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt           LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv  WHERE    (cv.ngaykcb BETWEEN :tungay AND :denngay) " + dksearch + " ORDER BY cv.ngaykcb ";
                // All six values are bound in both filter cases, including thangtruoc and
                // namtruoc, which the single-period filter does not reference.
                object[,] param ={{ "tungay", tungay },
                { "denngay", denngay },
                { "thangtruoc", thangtruoc },
                { "thangkt", thangkt },
                { "namtruoc", namtinh2.ToString() },
                { "namkt", namkt ?? "" }
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        //Insert phiếu yêu cầu xét nghiệm Covid-19
        public void Insert(string mabn, string makb, string maba, int noitru,
            string macls, DateTime ngaykcb, DateTime ngaykhoiphat, string sngaykhoiphat,
            DateTime ngaygiolaymau, string sngaygiolaymau, string nguoilaymau, string nguoilaymau_dienthoai,
            string donvilaymau, string loaimau1, string loaimau2, string loaimau3, int soluong_loaimau1,
            int soluong_loaimau2, int soluong_loaimau3, string donviyeucau, DateTime ngaygionhanmau, string sngaygionhanmau,
            string nguoinhanmau, string tinhtrangmaukhinhan, int tuchoi_chapnhan_mau, string mabn_chapnhanmau, string ghichu,
            string thangkt, string namkt, string taikhoan_lapphieu)
        {

            // Same rule for all three optional timestamps: when the string argument is blank after
            // Trim, the placeholder is swapped for a literal null and the DateTime argument is
            // ignored. A null string throws NullReferenceException before any SQL runs.
            string strngaykhoiphat = " :ngaykhoiphat ";
            if (sngaykhoiphat.Trim().Equals(""))
            {
                strngaykhoiphat = " null ";
            }

            string strngaygiolaymau = " :ngaygiolaymau ";
            if (sngaygiolaymau.Trim().Equals(""))
            {
                strngaygiolaymau = " null ";
            }

            string strngaygionhanmau = " :ngaygionhanmau ";
            if (sngaygionhanmau.Trim().Equals(""))
            {
                strngaygionhanmau = " null ";
            }

            // The column list and the VALUES list are matched by position, so a column added to
            // one must be added at the same place in the other.
            string strSQL = " INSERT INTO current.pscovid19(mabn,makb,maba,noitru,macls,ngaykcb,ngaykhoiphat,ngaygiolaymau,nguoilaymau,nguoilaymau_dienthoai,donvilaymau,           loaimau1,loaimau2,loaimau3,soluong_loaimau1,soluong_loaimau2,soluong_loaimau3,donviyeucau,ngaygionhanmau,nguoinhanmau,tinhtrangmaukhinhan,           tuchoi_chapnhan_mau,mabn_chapnhanmau,ghichu,thangkt,namkt,taikhoan_lapphieu)  VALUES   (:mabn,:makb,:maba,:noitru,:macls,:ngaykcb," + strngaykhoiphat + "," + strngaygiolaymau + ",:nguoilaymau,:nguoilaymau_dienthoai,:donvilaymau,           :loaimau1,:loaimau2,:loaimau3,:soluong_loaimau1,:soluong_loaimau2,:soluong_loaimau3,:donviyeucau," + strngaygionhanmau + ",:nguoinhanmau,:tinhtrangmaukhinhan,           :tuchoi_chapnhan_mau,:mabn_chapnhanmau,:ghichu,:thangkt,:namkt,:taikhoan_lapphieu) ";

            object[,] param ={{ "mabn", mabn },
                {"makb",makb },
                { "maba", maba },
                { "noitru", noitru },
                { "macls", macls },
                { "ngaykcb", ngaykcb },
                { "ngaykhoiphat", ngaykhoiphat },
                { "ngaygiolaymau", ngaygiolaymau },
                { "nguoilaymau", nguoilaymau },
                { "nguoilaymau_dienthoai", nguoilaymau_dienthoai },
                { "donvilaymau", donvilaymau },
                { "loaimau1", loaimau1 },
                {  "loaimau2", loaimau2 },
                { "loaimau3", loaimau3 },
                { "soluong_loaimau1", soluong_loaimau1 },
                { "soluong_loaimau2", soluong_loaimau2 },
                { "soluong_loaimau3", soluong_loaimau3 },
                { "donviyeucau", donviyeucau },
                { "ngaygionhanmau", ngaygionhanmau },
                { "nguoinhanmau", nguoinhanmau },
                { "tinhtrangmaukhinhan", tinhtrangmaukhinhan },
                { "tuchoi_chapnhan_mau", tuchoi_chapnhan_mau },
                { "mabn_chapnhanmau", mabn_chapnhanmau },
                { "ghichu", ghichu },
                {"thangkt",thangkt },
                {"namkt",namkt },
                { "taikhoan_lapphieu", taikhoan_lapphieu },
            };
            try
            {
                // Serializable isolation; the insert and the order-flag update commit together.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                var i = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));

                //Cập nhật trạng thái chỉ định
                if (i > 0)
                {

                    // Runs only when the insert added a row. It sets dath to 2 on every
                    // non-deleted order row with the same four-part key, so an insert that adds
                    // nothing leaves the order untouched.
                    string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET        dath = 2  WHERE      mabn = :mabn AND             makb = :makb AND             macls = :macls AND             ngaykcb = :ngaykcb AND             COALESCE(xoa,0) = 0 ";

                    object[,] param2 ={{ "mabn", mabn },
                    { "makb", makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb }
                    };

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));
                }

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only an NpgsqlException gets an explicit rollback before being rethrown. The
                // finally block disposes the transaction on every path.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

		public void Delete(IEntity entity)
		{
			throw new NotImplementedException();
        }

		/// <summary>
		/// Removes the pscovid19 row for the key and returns the order row's dath to 0 when a row
		/// was removed. It then writes a journal entry with the caller's taikhoan, tenmay and
		/// module. hoten and tencls are used only in the journal text.
		/// </summary>
		public void Delete(string mabn, string makb, string macls, string tencls, DateTime ngaykcb, string hoten, string taikhoan, string tenmay, string module)
		{
            string strSQL = " DELETE FROM current.pscovid19  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";
            object[,] param ={{ "mabn", mabn },
                {"makb",makb },
                { "macls", macls },
                { "ngaykcb", ngaykcb },
            };
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                var i = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));

                if (i > 0)
                {
                    //Cập nhật trạng thái chỉ định
                    string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET        dath = 0  WHERE      mabn = :mabn AND             makb = :makb AND             macls = :macls AND             ngaykcb = :ngaykcb AND             COALESCE(xoa,0) = 0 ";

                    // Reuses the delete's parameter array, since both statements bind the same
                    // four key values.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param));
                }

                #region Ghi Nhat ky
                // The journal entry is written even when the delete removed no row.
                var task = "Xóa phiếu yêu cầu xét nghiệm Covid-19";

                // Example: makb K1, hoten A, macls C1 and tencls T give "MaKB:[K1] - A; CLS [C1]
                // T; Chỉ định ngày: " followed by ngaykcb as the current culture's short date and
                // short time.
                var noidung = "MaKB:[" + makb + "] - " + hoten + "; CLS [" + macls + "] " + tencls
                    + "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString();

                // The open transaction is passed to the journal adapter, and the commit comes
                // after this call. An NpgsqlException from the journal write therefore rolls back
                // the delete and the order reset too.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", task, "", "", "", "", module, noidung, trans);
                #endregion

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
		}

        public void Update(IEntity entity)
        {
            throw new NotImplementedException();
        }

        //Update phiếu yêu cầu xét nghiệm Covid-19
        public void UpdateChiDinh(string mabn, string makb, string macls, DateTime ngaykcb,
            DateTime ngaykhoiphat, string sngaykhoiphat, DateTime ngaygiolaymau, string sngaygiolaymau,
            string nguoilaymau, string nguoilaymau_dienthoai,
            string donvilaymau, string loaimau1, string loaimau2, string loaimau3, int soluong_loaimau1,
            int soluong_loaimau2, int soluong_loaimau3, string donviyeucau, DateTime ngaygionhanmau, string sngaygionhanmau,
            string nguoinhanmau, string tinhtrangmaukhinhan, int tuchoi_chapnhan_mau, string mabn_chapnhanmau, string ghichu,
            string taikhoan_lapphieu)
        {
            // Each optional timestamp fragment turns into "= null" when its string is blank after
            // Trim. Every fragment ends with its own comma because it is spliced in ahead of the
            // fixed assignments.
            string strngaykhoiphat = " ngaykhoiphat = :ngaykhoiphat, ";
            if (sngaykhoiphat.Trim().Equals(""))
            {
                strngaykhoiphat = "ngaykhoiphat = null, ";
            }

            string strngaygiolaymau = " ngaygiolaymau = :ngaygiolaymau, ";
            if (sngaygiolaymau.Trim().Equals(""))
            {
                strngaygiolaymau = " ngaygiolaymau = null, ";
            }

            string strngaygionhanmau2 = " ngaygionhanmau = :ngaygionhanmau, ";
            if (sngaygionhanmau.Trim().Equals(""))
            {
                strngaygionhanmau2 = " ngaygionhanmau = null, ";
            }

            // taikhoan_lapphieu is overwritten only when a non-blank account is given; a blank
            // value keeps the stored one. A null value throws NullReferenceException here.
            string strtaikhoan_lapphieu = "";
            if (!taikhoan_lapphieu.Trim().Equals(""))
            {
                strtaikhoan_lapphieu = " taikhoan_lapphieu = :taikhoan_lapphieu, ";
            }

            // maba, noitru, thangkt and namkt written by Insert are not changed. A key with no
            // matching row updates nothing and still commits without error.
            string strSQL = " UPDATE   current.pscovid19  SET      " + strngaykhoiphat + "          " + strngaygiolaymau + "          " + strtaikhoan_lapphieu + "          nguoilaymau = :nguoilaymau,           nguoilaymau_dienthoai = :nguoilaymau_dienthoai,           donvilaymau = :donvilaymau,           loaimau1 = :loaimau1,           loaimau2 = :loaimau2,           loaimau3 = :loaimau3,           soluong_loaimau1 = :soluong_loaimau1,           soluong_loaimau2 = :soluong_loaimau2,           soluong_loaimau3 = :soluong_loaimau3,           donviyeucau = :donviyeucau,           " + strngaygionhanmau2 + "          nguoinhanmau = :nguoinhanmau,           tinhtrangmaukhinhan = :tinhtrangmaukhinhan,           tuchoi_chapnhan_mau = :tuchoi_chapnhan_mau,           mabn_chapnhanmau = :mabn_chapnhanmau,           ghichu = :ghichu  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";

            object[,] param ={{ "mabn", mabn },
                { "makb", makb },
                { "macls", macls },
                { "ngaykcb", ngaykcb },
                { "ngaykhoiphat", ngaykhoiphat },
                { "ngaygiolaymau", ngaygiolaymau },
                { "taikhoan_lapphieu", taikhoan_lapphieu },
                { "nguoilaymau", nguoilaymau },
                { "nguoilaymau_dienthoai", nguoilaymau_dienthoai },
                { "donvilaymau", donvilaymau },
                { "loaimau1", loaimau1 },
                {  "loaimau2", loaimau2 },
                { "loaimau3", loaimau3 },
                { "soluong_loaimau1", soluong_loaimau1 },
                { "soluong_loaimau2", soluong_loaimau2 },
                { "soluong_loaimau3", soluong_loaimau3 },
                { "donviyeucau", donviyeucau },
                { "ngaygionhanmau", ngaygionhanmau },
                { "nguoinhanmau", nguoinhanmau },
                { "tinhtrangmaukhinhan", tinhtrangmaukhinhan },
                { "tuchoi_chapnhan_mau", tuchoi_chapnhan_mau },
                { "mabn_chapnhanmau", mabn_chapnhanmau },
                { "ghichu", ghichu }
            };
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The order table is not touched, so its dath stays at whatever Insert or a later
                // call set.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Stores the test result on the pscovid19 row and marks the order row as done (dath 1). It
        /// also sets ngaykq from ngaygiotraketqua, clears divat, and fills nguoi_thuc_hien from
        /// objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien).
        /// </summary>
        public void UpdateKetQua(string mabn, string makb, string macls, DateTime ngaykcb, string benhphamthuthap,string lanlaymau,
            DateTime ngaygiolaymau, string sngaygiolaymau, DateTime ngaygionhanmau, string sngaygionhanmau,
            string nguoinhanmau, string tinhtrangmaukhinhan, int tuchoi_chapnhan_mau, string mabn_chapnhanmau, string ghichu, string donviyeucau,
            string benhphamxetnghiem, int kythuatxetnghiem, string lanxetnghiem, DateTime ngaythuchien, string sngaythuchien, int ketquaxetnghiem,
            string ketluan, string ctvalue, int denghi_tieptuclaymau, string denghi_khac, string chuthich,
            string manv_thuchien, string manv_kiemtra, DateTime ngaygiotraketqua, string sngaygiotraketqua, DateTime ngaygiolanhdao, string sngaygiolanhdao,
            string truongkhoaxetnghiem, string lanhdaodonvi, int loaidoituong, string manv_nguoithuchien)
        {
            // These two checks Trim their string before comparing, as in Insert and UpdateChiDinh;
            // a null string throws NullReferenceException.
            string strngaygiolaymau = " ngaygiolaymau = :ngaygiolaymau, ";
            if (sngaygiolaymau.Trim().Equals(""))
            {
                strngaygiolaymau = " ngaygiolaymau = null, ";
            }

            string strngaygionhanmau = " ngaygionhanmau = :ngaygionhanmau, ";
            if (sngaygionhanmau.Trim().Equals(""))
            {
                strngaygionhanmau = " ngaygionhanmau = null, ";
            }

            // Unlike the two checks above, these three compare without Trim. A string of spaces
            // therefore binds the DateTime argument instead of writing null.
            string strngaythuchien = " ngaythuchien = :ngaythuchien, ";
            if (sngaythuchien.Equals(""))
            {
                strngaythuchien = "ngaythuchien = null, ";
            }

            string strngaygiotraketqua = " ngaygiotraketqua = :ngaygiotraketqua, ";
            if (sngaygiotraketqua.Equals(""))
            {
                strngaygiotraketqua = "ngaygiotraketqua = null, ";
            }

            string strngaygiolanhdao = " ngaygiolanhdao = :ngaygiolanhdao, ";
            if (sngaygiolanhdao.Equals(""))
            {
                strngaygiolanhdao = "ngaygiolanhdao = null, ";
            }

            // Every result column is overwritten on each call, so callers must pass the full
            // current values, not only the changed ones.
            string strSQL = " UPDATE current.pscovid19  SET       " + strngaygiolaymau + "           " + strngaygionhanmau + "           " + strngaythuchien + "           " + strngaygiotraketqua + "           " + strngaygiolanhdao + "           benhphamthuthap = :benhphamthuthap,            lanlaymau = :lanlaymau,            nguoinhanmau = :nguoinhanmau,            tinhtrangmaukhinhan = :tinhtrangmaukhinhan,            tuchoi_chapnhan_mau = :tuchoi_chapnhan_mau,            mabn_chapnhanmau = :mabn_chapnhanmau,            ghichu = :ghichu,            donviyeucau = :donviyeucau,            benhphamxetnghiem = :benhphamxetnghiem,            kythuatxetnghiem = :kythuatxetnghiem,            lanxetnghiem = :lanxetnghiem,            ketquaxetnghiem = :ketquaxetnghiem,            ketluan = :ketluan,            ctvalue = :ctvalue,            denghi_tieptuclaymau = :denghi_tieptuclaymau,            denghi_khac = :denghi_khac,            chuthich = :chuthich,            manv_thuchien = :manv_thuchien,            manv_nguoithuchien = :manv_nguoithuchien,            manv_kiemtra = :manv_kiemtra,            truongkhoaxetnghiem = :truongkhoaxetnghiem,            lanhdaodonvi = :lanhdaodonvi,            loaidoituong = :loaidoituong  WHERE     mabn = :mabn AND            makb = :makb AND            macls = :macls AND            ngaykcb = :ngaykcb ";

            string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET        dath = 1, ngaykq = :ngaykq, divat = '', nguoi_thuc_hien = :nguoi_thuc_hien  WHERE      mabn = :mabn AND             makb = :makb AND             macls = :macls AND             ngaykcb = :ngaykcb AND             COALESCE(xoa,0) = 0 ";

            object[,] param ={{ "mabn", mabn },
                { "makb", makb },
                { "macls", macls },
                { "ngaykcb", ngaykcb },
                { "ngaygiolaymau", ngaygiolaymau },
                { "ngaygionhanmau", ngaygionhanmau },
                { "ngaythuchien", ngaythuchien },
                { "ngaygiotraketqua", ngaygiotraketqua },
                { "ngaygiolanhdao", ngaygiolanhdao },
                { "benhphamthuthap", benhphamthuthap },
                { "lanlaymau", lanlaymau },  
                { "nguoinhanmau", nguoinhanmau },
                { "tinhtrangmaukhinhan", tinhtrangmaukhinhan },
                { "tuchoi_chapnhan_mau", tuchoi_chapnhan_mau },
                { "mabn_chapnhanmau", mabn_chapnhanmau },
                { "ghichu", ghichu },
                { "donviyeucau", donviyeucau },
                { "benhphamxetnghiem", benhphamxetnghiem },
                { "kythuatxetnghiem", kythuatxetnghiem },
                { "lanxetnghiem", lanxetnghiem },
                { "ketquaxetnghiem", ketquaxetnghiem },
                { "ketluan", ketluan },
                { "ctvalue", ctvalue },
                { "denghi_tieptuclaymau", denghi_tieptuclaymau },
                { "denghi_khac", denghi_khac },
                { "chuthich", chuthich },
                { "manv_thuchien", manv_thuchien },
                { "manv_nguoithuchien", manv_nguoithuchien },
                { "manv_kiemtra", manv_kiemtra },
                { "truongkhoaxetnghiem", truongkhoaxetnghiem },
                { "lanhdaodonvi", lanhdaodonvi },
                { "loaidoituong", loaidoituong }
            };

            // Looked up before the transaction starts and outside the try block, so a failure here
            // leaves both tables untouched and needs no rollback.
            var ketquaketnay = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);
            object[,] param2 ={{ "mabn", mabn },
                { "makb", makb },
                { "macls", macls },
                { "ngaykcb", ngaykcb },
                { "ngaykq", ngaygiotraketqua },
                { "nguoi_thuc_hien", ketquaketnay }
            };

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The order row is updated first, then the result row. Both run in one
                // serializable transaction, so they commit together, or both roll back on an
                // NpgsqlException.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public DataTable GetData()
        {
            throw new NotImplementedException();
        }

        //Lấy thông tin chi tiết
        public DataTable GetData(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Returns every column of the matching pscovid19 row plus its oid; a key with no row
            // gives an empty table.
            dt = new DataTable();
            string sql = " SELECT   *,oid   FROM     current.pscovid19  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";
            try
            {
                object[,] param = {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb },
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lấy kết luận đã lưu trước đó
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public string GetKetLuan(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // ExecuteScalar's result is concatenated with "", so a missing row and a NULL ketluan
            // both come back as an empty string.
            string kl = "";
            try
            {
                string SQL = " SELECT   ketluan  FROM     current.pscovid19  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";

                object[,] param ={{ "mabn", mabn },
                    {"makb",makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb }
                };
                kl = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, SQL, CreateParameters.ParamArray(param)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return kl;
        }

        /// <summary>
        /// Lấy tài khoản lập phiếu
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public string GetTaiKhoanLapPhieu(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // As in GetKetLuan, a missing row or a NULL account both yield "".
            string taikhoan = "";
            try
            {
                string SQL = " SELECT   taikhoan_lapphieu  FROM     current.pscovid19  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";

                object[,] param ={{ "mabn", mabn },
                    {"makb",makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb }
                };
                taikhoan = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, SQL, CreateParameters.ParamArray(param)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return taikhoan;
        }

		/// <summary>
		/// Clears the result columns that UpdateKetQua fills, text to '', codes to 0 and timestamps
		/// to null, and also resets gui_covid. It resets the order row to dath 0 with ngaykq null
		/// and nguoi_thuc_hien empty, then logs the action. Sample-intake columns such as
		/// ngaygiolaymau, nguoinhanmau and ghichu keep their values.
		/// </summary>
		public bool HuyKetQua(string mabn, string makb, string hoten, string macls, string tencls, DateTime ngaykcb, string taikhoan, string tenmay)
		{
			// Stays false only when an exception escapes the method, so any value actually
			// returned is true.
			var dahuy = false;
            string strsql2 = " UPDATE    current.pscovid19  SET       benhphamthuthap = '',            lanlaymau = '',            benhphamxetnghiem = '',            kythuatxetnghiem = 0,            lanxetnghiem = '',            ngaythuchien = null,            ketquaxetnghiem = 0,            ketluan = '',            ctvalue = '',            denghi_tieptuclaymau = 0,            denghi_khac = '',            chuthich = '',            manv_thuchien = '',            manv_nguoithuchien = '',            manv_kiemtra = '',            ngaygiotraketqua = null,            ngaygiolanhdao = null,            truongkhoaxetnghiem = '',            lanhdaodonvi = '',            loaidoituong = 0,            gui_covid = 0  WHERE     mabn = :mabn AND            makb = :makb AND            macls = :macls AND            ngaykcb = :ngaykcb ";

            string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET        dath = 0, ngaykq = null, divat = '', nguoi_thuc_hien = ''  WHERE      mabn = :mabn AND             makb = :makb AND             macls = :macls AND             ngaykcb = :ngaykcb AND             COALESCE(xoa,0) = 0 ";

            try
            {
                object[,] param ={{ "mabn", mabn },
                    { "makb", makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb }
                };
                // Both updates and the journal entry share this transaction and commit in one
                // step.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql2, CreateParameters.ParamArray(param));

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param));

                #region Ghi Nhat ky
                var task = "Hủy kết quả xét nghiệm Covid-19";

                var noidung = "MaKB:[" + makb + "] - " + hoten + "; CLS [" + macls + "] " + tencls
                    + "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString();

                // The journal module is fixed to "5" here, whereas Delete takes it from its
                // caller.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", task, "", "", "", "", "5", noidung, trans);
                #endregion

                trans.Commit();

                dahuy = true;
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
            return dahuy;
		}

		/// <summary>
		/// The generic lookup members below are not supported and always throw
		/// NotImplementedException.
		/// </summary>
		public DataTable GetDataBy(object filter)
		{
			throw new NotImplementedException();
		}

		public IEntity FindByPrimaryKey(object pk)
		{
			throw new NotImplementedException();
		}

		public IEntity GetParentEntity(IEntity child)
		{
			throw new NotImplementedException();
		}

		public ICollection<IEntity> GetChildren(IEntity parent)
		{
			throw new NotImplementedException();
		}

        /// <summary>
        /// check tồn tại bản ghi chỉ định mẫu
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public bool CheckExists(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // EXISTS yields exactly one boolean, even for an unknown key. Its text form, "True" or
            // "False", is parsed back by bool.Parse.
            var exists = false;
            try
            {
                string sql = " SELECT EXISTS  (       SELECT *       FROM current.pscovid19       WHERE   mabn = :mabn AND               makb = :makb AND               macls = :macls AND               ngaykcb = :ngaykcb  ) ";
                object[,] param ={{ "mabn", mabn },
                    {"makb",makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb }
                };
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }
        #endregion
    }
}
