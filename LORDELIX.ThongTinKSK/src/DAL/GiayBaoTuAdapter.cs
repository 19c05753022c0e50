/*
 * Creates, edits and lists rows of current.dmthongtingbt for current.bnnoitru rows that pass
 * namvien = 1, ravien = 3 and xoa = 0. All calls go through the NpgsqlConnection given to the
 * constructor and the NpgsqlHelper and CreateParameters helpers. Insert and InsertMotBenhNhan add
 * rows keyed by a code made from so, '.GBT.', the mabvbh system value and namrv. UpdateSua edits a
 * row and resets trangthai to 0. The listing methods split rows by trangthai 0 or 1;
 * UpdateTrangThai sets 1 and UpdateGuiLai sets 0 again. Small MD5 and Base64 helpers work on UTF-8
 * text.
 */
using System;
using System.Data;
using Npgsql;

namespace LORDELIX.ThongTinKSK.DAL
{
    class GiayBaoTuAdapter
    {
        /// <summary>
        /// Only stored here, never opened or closed by this class, so the caller must open it
        /// before any method that calls BeginTransaction or runs a query.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the transaction of the write in progress; every writing method overwrites it, so
        /// one instance must not run two writes at once.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Scratch table that each method replaces with a new DataTable at its start; a table
        /// already returned to a caller is not touched by later calls.
        /// </summary>
        private DataTable dt;

        public GiayBaoTuAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        /// <summary>
        /// Returns the rows for one maba and mabn pair; taikhoan is used only to look up the
        /// nguoighigiay name in dmnhanvien. Because every join is LEFT, a patient with no
        /// dmthongtingbt row still comes back, with the bt columns NULL and cbngaycapgiaybt falling
        /// back to the current date.
        /// </summary>
        public DataTable LoadMotBenhNhan(string maba, string mabn, string taikhoan)
        {
            dt = new DataTable();
            try
            {
                // magbt example: nt.so = 42 gives RIGHT('0000042',5) = '00042', then '.GBT.', the
                // mabvbh value, a dot and the last two characters of namrv. An so longer than five
                // digits keeps only its last five. If the mabvbh lookup finds no row, PostgreSQL
                // concatenation with NULL makes the whole magbt NULL. nu gets 'X' when gioitinh is
                // 0 or NULL, nam gets 'X' when it is 1, and any other value leaves both empty.
                string sql = @" SELECT RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2) "
                + @" magbt, "
                + @"    nt.mabn, nt.maba as mahsba, bn.holot || ' ' || bn.ten as hoten, false as checkbox, bt.signdata, "
                + @" (SELECT (holot || ' ' || ten) as tennv FROM current.dmnhanvien WHERE taikhoan = :taikhoan) as nguoighigiay, "
                + @"    CAST(to_char(bn.ngaysinh, 'yyyyMMdd') as varchar) as ngay_sinh, bn.ngaysinh as cbngaysinh, nt.ngayvv as cbngayvv , nt.ngaytv as cbngaytv, "
                + @" CAST(to_char(bt.ngaycapgiaybt, 'yyyyMMdd') as varchar) as ngay_capgiaybt, CAST(to_char(bn.ngaycap, 'yyyyMMdd') as varchar) as " + "\r\n"
                + @" ngaycap, "
                + @"    bn.gioitinh, nt.mathe, dt.ma_medisoft as madantoc, qg.ma_medisoft as maquoctich, bn.diachi as dchithuongtru , "
                + @"    xa.matinh as matinhthuongtru, xa.mahuyen as mahuyenthuongtru, xa.maxa as maxathuongtru, "
                + @"    bn.diachi as diachihientai,  xa.matinh as matinhhientai, xa.mahuyen as mahuyenhientai, xa.maxa as maxahientai, "
                + @"    bt.loaigiayto, bn.cmnd as sogiayto, bn.ngaycap as cbngaycap, bn.noicap as noicap, "
                + @"    CAST(to_char(nt.ngayvv, 'yyyyMMddHH24MI') as varchar) as ngaygiovv, "
                + @"    CAST(to_char(nt.ngaytv, 'yyyyMMddHH24MI') as varchar) as ngaytv,  "
                + @"      CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu,  "
                + @"      CASE WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, "
                + @"    bt.tinhtrangtv, nt.nguyennhantv, dk.hotenqh as nguoithanthich, "
                + @"    bt.ttruongdvi, nt.so as sobaotu, nt.quyen as quyenso,  "
                + @"    COALESCE(bt.ngaycapgiaybt,LOCALTIMESTAMP::date) as cbngaycapgiaybt, bt.sobaotubd, bt.quyensobd, "
                + @"    nt.mabvkb as macskcb, (SELECT giatri FROM current.system WHERE tents = 'ma_diachibv') as diachicskcb "
            + @" FROM current.bnnoitru nt "
            + @"   LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn "
            + @"   LEFT JOIN current.dmthongtingbt bt ON nt.mabn = bt.mabn "
            + @"   LEFT JOIN current.dmxa4750 xa ON bn.maxa = xa.id "
            + @"   LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt "
            + @"   LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg "
            + @"   LEFT JOIN current.psdangky dk ON dk.maba = nt.maba "
            + @" WHERE COALESCE(nt.namvien,0) = 1 "
            + @" AND COALESCE(nt.ravien,0) = 3 "
            + @" AND COALESCE(nt.xoa,0) = 0 "
             + @" AND nt.maba = :maba AND nt.mabn = :mabn";

                // Each pair binds a name to the matching :placeholder in the SQL text; the order
                // of the pairs does not matter.
                object[,] param = { { "maba", maba }, {"mabn",mabn }, {"taikhoan", taikhoan} };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Adds a dmthongtingbt row for one maba, with ttruongdvi taken from the giamdoc system
        /// value. The NOT IN check on mahsba makes a repeat call insert nothing, so calling it
        /// twice for the same maba does not add a second row. The work runs in one serializable
        /// transaction.
        /// </summary>
        public decimal InsertMotBenhNhan(string ma_ba)
        {
            decimal id;
            id = 0;
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            dt = new DataTable();
            try
            {
                string sql = @"INSERT INTO current.dmthongtingbt (mabn, magbt, mahsba, ttruongdvi) "
                + @" SELECT nt.mabn "
                + @" ,RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2) "
                + @" , nt.maba,(select giatri from current.system where tents = 'giamdoc') "
                + @" FROM current.bnnoitru as nt "
                + @" WHERE COALESCE(nt.namvien,0) = 1 "
                + @" AND COALESCE(nt.ravien,0) = 3 "
                + @" AND COALESCE(nt.xoa,0) = 0 "
                + @" AND "
                + @"  nt.maba NOT IN (SELECT mahsba FROM current.dmthongtingbt)"
                + @" AND nt.maba = :maba";

                object[,] param = { { "maba", ma_ba} };

                // The INSERT ... SELECT adds zero rows when the maba fails the bnnoitru filters or
                // is already present, and that is not reported as an error.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException is caught here: the insert is rolled back and the error
                // rethrown, while finally disposes the transaction on both paths.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }

            return id;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of txt. The 16-byte digest is written as two lowercase hex digits
        /// per byte, giving 32 characters. A null txt throws from GetBytes.
        /// </summary>
        public string GetMD5(string txt)
        {
            string result = "";

            var data = System.Text.Encoding.UTF8.GetBytes(txt);
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            data = md5.ComputeHash(data);
            foreach (var item in data)
            {
                result += item.ToString("x2");
            }
            return result;

        }

        /// <summary>
        /// Expects thangkt as month/year separated by '/', the same shape GetThangKT returns in its
        /// kt column. A string without '/' makes thang_nam[1] throw IndexOutOfRangeException before
        /// the try block, and any parts after a second '/' are ignored.
        /// </summary>
        public DataTable GetThongTinGBT(string thangkt)
        {
            dt = new DataTable();
            string[] thang_nam = thangkt.Split('/');
            
            
            string thang = thang_nam[0];
            string nam = thang_nam[1];
            try
            {
                // Same column set as LoadMotBenhNhan, except that nguoighigiay is read from bt and
                // magiaodich is added. Filtering uses thangrv and namrv instead of one record.
                string sql = @" SELECT RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2) "
                + @" magbt, bt.magiaodich, "
                + @"    nt.mabn, nt.maba as mahsba, bn.holot || ' ' || bn.ten as hoten, false as checkbox, bt.signdata, "
                + @"    CAST(to_char(bn.ngaysinh, 'yyyyMMdd') as varchar) as ngay_sinh, bn.ngaysinh as cbngaysinh, nt.ngayvv as cbngayvv, nt.ngaytv as cbngaytv, "
                + @" CAST(to_char(bt.ngaycapgiaybt, 'yyyyMMdd') as varchar) as ngay_capgiaybt, CAST(to_char(bn.ngaycap, 'yyyyMMdd') as varchar) as " + "\r\n"
                + @" ngaycap, "
                + @"    bn.gioitinh, nt.mathe, dt.ma_medisoft as madantoc, qg.ma_medisoft as maquoctich, bn.diachi as dchithuongtru , "
                + @"    xa.matinh as matinhthuongtru, xa.mahuyen as mahuyenthuongtru, xa.maxa as maxathuongtru, "
                + @"    bn.diachi as diachihientai,  xa.matinh as matinhhientai, xa.mahuyen as mahuyenhientai, xa.maxa as maxahientai, "
                + @"    bt.loaigiayto, bn.cmnd as sogiayto, bn.ngaycap as cbngaycap, bn.noicap as noicap, "
                + @"    CAST(to_char(nt.ngayvv, 'yyyyMMddHH24MI') as varchar) as ngaygiovv, "
                + @"    CAST(to_char(nt.ngaytv, 'yyyyMMddHH24MI') as varchar) as ngaytv,  "
                + @"      CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu,  "
                + @"      CASE WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, "
                + @"    bt.tinhtrangtv, nt.nguyennhantv, bt.nguoighigiay,dk.hotenqh as nguoithanthich, "
                + @"    bt.ttruongdvi, nt.so as sobaotu, nt.quyen as quyenso,  "
                + @"    COALESCE(bt.ngaycapgiaybt,LOCALTIMESTAMP::date) as cbngaycapgiaybt, bt.sobaotubd, bt.quyensobd, "
                + @"    nt.mabvkb as macskcb, (SELECT giatri FROM current.system WHERE tents = 'ma_diachibv') as diachicskcb "
            + @" FROM current.bnnoitru nt "
            + @"   LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn "
            + @"   LEFT JOIN current.dmthongtingbt bt ON nt.mabn = bt.mabn "
            + @"   LEFT JOIN current.dmxa4750 xa ON bn.maxa = xa.id "
            + @"   LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt "
            + @"   LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg "
            + @"   LEFT JOIN current.psdangky dk ON dk.maba = nt.maba "
            + @" WHERE COALESCE(nt.namvien,0) = 1 "
            + @" AND COALESCE(nt.ravien,0) = 3 "
            + @" AND COALESCE(nt.xoa,0) = 0 "
            + @" AND nt.thangrv = :thangkt AND nt.namrv = :namkt "
            + @" AND bt.trangthai = 0 ";


            object[,] param = { { "thangkt", thang }, {"namkt",nam } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }



        /// <summary>
        /// Mirror of GetThongTinGBT that lists rows with trangthai = 1, the state UpdateTrangThai
        /// sets. The same month/year splitting rule applies, and the same exclusion of unmatched bt
        /// rows.
        /// </summary>
        public DataTable GetThongTinGBTDaGui(string thangkt)
        {
            dt = new DataTable();
            string[] thang_nam = thangkt.Split('/');
            
            string thang = thang_nam[0];
            string nam = thang_nam[1];
            try
            {
                string sql = @" SELECT RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2) "
                + @" magbt, bt.magiaodich, "
                + @"    nt.mabn, nt.maba as mahsba, bn.holot || ' ' || bn.ten as hoten, false as checkbox, bt.signdata, "
                + @"    CAST(to_char(bn.ngaysinh, 'yyyyMMdd') as varchar) as ngay_sinh, bn.ngaysinh as cbngaysinh, nt.ngayvv as cbngayvv, nt.ngaytv as cbngaytv, "
                + @" CAST(to_char(bt.ngaycapgiaybt, 'yyyyMMdd') as varchar) as ngay_capgiaybt, CAST(to_char(bn.ngaycap, 'yyyyMMdd') as varchar) as " + "\r\n"
                + @" ngaycap, "
                + @"    bn.gioitinh, nt.mathe, dt.ma_medisoft as madantoc, qg.ma_medisoft as maquoctich, bn.diachi as dchithuongtru , "
                + @"    xa.matinh as matinhthuongtru, xa.mahuyen as mahuyenthuongtru, xa.maxa as maxathuongtru, "
                + @"    bn.diachi as diachihientai,  xa.matinh as matinhhientai, xa.mahuyen as mahuyenhientai, xa.maxa as maxahientai, "
                + @"    bt.loaigiayto, bn.cmnd as sogiayto, bn.ngaycap as cbngaycap, bn.noicap as noicap, "
                + @"    CAST(to_char(nt.ngayvv, 'yyyyMMddHH24MI') as varchar) as ngaygiovv, "
                + @"    CAST(to_char(nt.ngaytv, 'yyyyMMddHH24MI') as varchar) as ngaytv,  "
                + @"      CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu,  "
                + @"      CASE WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, "
                + @"    bt.tinhtrangtv, nt.nguyennhantv, bt.nguoighigiay,dk.hotenqh as nguoithanthich, "
                + @"    bt.ttruongdvi, nt.so as sobaotu, nt.quyen as quyenso,  "
                + @"    COALESCE(bt.ngaycapgiaybt,LOCALTIMESTAMP::date) as cbngaycapgiaybt, bt.sobaotubd, bt.quyensobd, "
                + @"    nt.mabvkb as macskcb, (SELECT giatri FROM current.system WHERE tents = 'ma_diachibv') as diachicskcb "
            + @" FROM current.bnnoitru nt "
            + @"   LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn "
            + @"   LEFT JOIN current.dmthongtingbt bt ON nt.mabn = bt.mabn "
            + @"   LEFT JOIN current.dmxa4750 xa ON bn.maxa = xa.id "
            + @"   LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt "
            + @"   LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg "
            + @"   LEFT JOIN current.psdangky dk ON dk.maba = nt.maba "
            + @" WHERE COALESCE(nt.namvien,0) = 1 "
            + @" AND COALESCE(nt.ravien,0) = 3 "
            + @" AND COALESCE(nt.xoa,0) = 0 "
            + @" AND nt.thangrv = :thangkt AND nt.namrv = :namkt "
            + @" AND bt.trangthai = 1 ";


                object[,] param = { { "thangkt", thang }, {"namkt",nam } };

                // The statement text and its binding are identical to GetThongTinGBT apart from
                // the trangthai value in the last condition.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }
        /// <summary>
        /// Encodes the UTF-8 bytes of the text. Base64Decode reverses it, so a round trip returns
        /// the original string.
        /// </summary>
        public string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        public string Base64Decode(string base64EncodedData)
        {
            // Input that is not valid Base64 throws FormatException here.
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
        /// <summary>
        /// Reads trangthai from the first dmthongtingbt row for mabn; other rows for the same mabn
        /// are ignored.
        /// </summary>
        public string GetTrangThai(string mabn)
        {
            dt = new DataTable();
            try
            {
                string sql = @" SELECT trangthai "
                    + @" FROM current.dmthongtingbt "
                    + @" WHERE mabn = :mabn";


                object[,] param = { { "mabn", mabn } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            // At least one row is required, because Rows[0] throws on an empty table. A NULL
            // trangthai comes back as DBNull, whose ToString gives an empty string, so the ??
            // fallback only covers a true null.
            return dt.Rows[0]["trangthai"]?.ToString() ?? "";
        }

        /// <summary>
        /// Removes dmthongtingbt rows whose mabn has no entry in pstuvong. It first reads those
        /// mabn values, then deletes by mabn one statement at a time, without a transaction.
        /// Deletes that ran before a failure stay done.
        /// </summary>
        public void DeleteGBT()
        {
            dt = new DataTable();
            try
            {
                string sql = @" select mabn "
                    + @" from current.dmthongtingbt "
                + @" where mabn NOT IN  " +
                " (SELECT mabn from current.pstuvong )";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string mabn = dt.Rows[i]["mabn"]?.ToString() ?? "";


                    string sqlDelete = @" Delete "
                                    + @" FROM current.dmthongtingbt "
                                    + @" where mabn = :mabn";
                    object[,] param = { { "mabn", mabn } };
                    // Each delete removes every row with that mabn, so a mabn listed twice deletes
                    // nothing on its second pass.
                    NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlDelete, CreateParameters.ParamArray(param));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Recomputes the code for each matching bnnoitru row of a month and writes it back to
        /// dmthongtingbt. The month and year come from the DateTime as zero-padded text, for
        /// example July gives "07" and the year gives four digits.
        /// </summary>
        public void UpdateGBT(DateTime thangkt)
        {
            dt = new DataTable();
            string thang = thangkt.ToString("MM");
            string nam = thangkt.ToString("yyyy");
            try
            {
                // Unlike the other queries, this one filters on thangkt and namkt, not thangrv and
                // namrv.
                string sql = @" SELECT RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2) "
                + @" ma_gbt, "
                + @"   nt.mabn, nt.maba " +
            @" FROM CURRENT.bnnoitru nt "
            + @" WHERE thangkt = :thangkt "
            + @" AND namkt = :namkt "
            + @" AND COALESCE(nt.namvien,0) = 1 "
            + @" AND COALESCE(nt.ravien,0) = 3 "
            + @" AND COALESCE(nt.xoa,0) = 0 ";
                object[,] param = { { "thangkt", thang }, {"namkt",nam } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string ma_gbt = dt.Rows[i]["ma_gbt"]?.ToString() ?? "";
                    string mabn = dt.Rows[i]["mabn"]?.ToString() ?? "";
                    string maba = dt.Rows[i]["maba"]?.ToString() ?? "";

                    // Each row gets its own serializable transaction committed at once, so rows
                    // handled before a failure stay committed. The catch can roll back only the
                    // current one.
                    trans = conn.BeginTransaction(IsolationLevel.Serializable);


                    // mabn and mahsba are set to the same values the WHERE matches, so in effect
                    // only magbt changes; a pair with no dmthongtingbt row updates nothing.
                    string sqlUpdate = @" UPDATE current.dmthongtingbt "
                    + @" SET "
                    + @" magbt = :magbt,"
                    + @" mabn = :mabn,"
                    + @" mahsba = :mahsba "
                    + @" WHERE mabn = :mabn"
                    + @" AND mahsba = :mahsba "
                    ;

                    object[,] paramUpdate = { { "magbt", ma_gbt }, { "mabn", mabn }, { "mahsba", maba } };

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlUpdate, CreateParameters.ParamArray(paramUpdate));
                    trans.Commit();

                }
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            

        }
        /// <summary>
        /// Bulk form of InsertMotBenhNhan. It adds dmthongtingbt rows for every bnnoitru row of the
        /// given thangkt and namkt that passes the filters, skipping any maba already stored as
        /// mahsba. The whole batch is one serializable transaction, so a failure inserts none of
        /// it.
        /// </summary>
        public decimal Insert(DateTime thangkt)
        {
            decimal id;
            id = 0;
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            dt = new DataTable();
            string thang = thangkt.ToString("MM");
            string nam = thangkt.ToString("yyyy");
            try
            {
                string sql = @"INSERT INTO current.dmthongtingbt (mabn, magbt, mahsba, ttruongdvi) "
                + @" SELECT nt.mabn "
                + @" ,RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2) "
                + @" , nt.maba, (select giatri from current.system where tents = 'giamdoc') FROM current.bnnoitru as nt "
                + @" WHERE COALESCE(nt.namvien,0) = 1 "
                + @" AND nt.thangkt = :thangkt "
                + @" AND nt.namkt = :namkt "
                + @" AND COALESCE(nt.ravien,0) = 3 "
                + @" AND COALESCE(nt.xoa,0) = 0 "
                + @" AND "
                + @"  nt.maba NOT IN (SELECT mahsba FROM current.dmthongtingbt)";

                object[,] param = { { "thangkt", thang }, {"namkt",nam }   };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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

            return id;
        }

        /// <summary>
        /// Overwrites the editable fields of every dmthongtingbt row with this mabn. Setting
        /// trangthai to 0 puts the row back in the GetThongTinGBT list, and clearing signdata drops
        /// any signature stored by UpdateSignData.
        /// </summary>
        public void UpdateSua(string mabn, string loaigiayto, string tinhtrangtv, string nguoighigiay, string nguoithanthich, string ttruongdvi, string sobaotubd, string soquyenbd,DateTime ngaycapgbt)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);


                string sql = @" UPDATE current.dmthongtingbt "
                + @" SET "
                + @" loaigiayto = :loaigiayto,"
                + @" tinhtrangtv = :tinhtrangtv,"
                + @" nguoighigiay = :nguoighigiay,"
                + @" nguoithanthich = :nguoithanthich ,"
                + @" ttruongdvi = :ttruongdvi,"
                + @" sobaotubd = :sobaotubd,"
                + @" quyensobd = :soquyenbd,"
                + @" ngaycapgiaybt = :ngaycapgbt ,"
                + @" trangthai = 0,"
                + @" signdata = ''"
                + @" WHERE mabn = :mabn ";

                // The "0" prefix makes an empty string parse as 0, while "3" becomes "03" and then
                // 3. Leading zeros are also dropped, so "007" is passed as "7". Non-numeric text
                // throws FormatException, which the NpgsqlException handler does not catch;
                // finally still disposes the transaction.
                object[,] param = { { "mabn", mabn }, {"loaigiayto",int.Parse("0"+loaigiayto 
                ).ToString() }, { "tinhtrangtv",int.Parse("0"+tinhtrangtv).ToString() },{ "nguoighigiay", nguoighigiay }, { "nguoithanthich", nguoithanthich }, { "ttruongdvi", ttruongdvi }, { "sobaotubd", sobaotubd },
                {"soquyenbd", soquyenbd },{"ngaycapgbt",ngaycapgbt } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,CreateParameters.ParamArray(param));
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
        /// Stores the given Base64 text as signdata for every row with this mabn. It returns true
        /// whenever no exception is thrown, even if no row matched.
        /// </summary>
        public bool UpdateSignData(string mabn, string base64)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = @" UPDATE current.dmthongtingbt "
                + @" SET "
                + @" signdata = :signdata "
                + @" WHERE mabn = :mabn ";

                object[,] param = { { "mabn", mabn },{ "signdata", base64}  };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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
            return true;
        }

        /// <summary>
        /// Matches by magbt, not mabn, then sets trangthai to 1 and records magiaodich. That moves
        /// the row from the GetThongTinGBT list to the GetThongTinGBTDaGui list. Zero matching rows
        /// is not an error.
        /// </summary>
        public bool UpdateTrangThai(string ma_gbt, string magd)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = @" UPDATE current.dmthongtingbt "
                + @" SET "
                + @" trangthai = 1, "
                + @" magiaodich = :magiaodich "
                + @" WHERE magbt = :magbt ";

                object[,] param = { { "magbt", ma_gbt }, { "magiaodich", magd } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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
            return true;
        }

        /// <summary>
        /// Sets dagui on bnnoitru rather than on dmthongtingbt. It rebuilds the code from so,
        /// mabvbh and namrv for each row and compares the result with ma_gbt, so it matches the
        /// same format that the queries above produce.
        /// </summary>
        public bool UpdateDaGui(string ma_gbt)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = @" UPDATE current.bnnoitru nt"
                + @" SET dagui = 1 "
                + @" WHERE (RIGHT('00000' || nt.so,5) || '.GBT.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT(nt.namrv,2)) = :ma_gbt";

                object[,] param = { { "ma_gbt", ma_gbt } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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
            return true;
        }

        /// <summary>
        /// Returns one column, kt, built as thangkt/namkt and sorted newest year first and then
        /// newest month. This is the string shape that GetThongTinGBT and GetThongTinGBTDaGui split
        /// on '/'.
        /// </summary>
        public DataTable GetThangKT()
        {
            dt = new DataTable();
            try
            {
                string sql = "SELECT (thangkt || '/' || namkt) as kt FROM current.thangkt ORDER BY namkt DESC, thangkt DESC";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Resets trangthai to 0 for the matching magbt so the row shows again in GetThongTinGBT.
        /// magiaodich and signdata are left as they were, unlike UpdateSua, which clears signdata.
        /// </summary>
        public bool UpdateGuiLai(string ma_gbt)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = @" UPDATE current.dmthongtingbt "
                + @" SET "
                + @" trangthai = 0 "
                + @" WHERE magbt = :ma_gbt " ;

                object[,] param = { { "ma_gbt", ma_gbt } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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
            return true;
        }
    }
}
