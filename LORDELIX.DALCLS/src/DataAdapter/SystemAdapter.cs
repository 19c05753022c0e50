/*
 * Builds and maintains database objects and a key/value settings table over one PostgreSQL
 * connection. The CreateView_* methods define views under the ClsTableName.Current prefix, and the
 * CreateFuntion_* methods define set-returning functions typed on those views, so each view must
 * exist before the function that returns it. The other methods read and write rows of
 * ClsTableName.System keyed by the tents column. Every write runs in its own Serializable
 * transaction kept in the shared trans field: it commits on success, rolls back on an
 * NpgsqlException, and is always disposed in finally.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Npgsql;
using NpgsqlTypes;
using LORDELIX.DALCLS.Classes;
using LORDELIX.DALCLS.EntityClasses;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Settings and schema adapter. Instances hold no per-call state beyond the reused dt and trans
    /// fields, so two calls running at once on the same instance would overwrite each other's
    /// transaction reference.
    /// </summary>
    public class SystemAdapter : IAdapter
    {
        /// <summary>
        /// Taken from the static ClsConnection.conn when the adapter is built, so every adapter
        /// built from it shares one open connection and any transaction begun on it.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Reused by the read methods as the table they return; each call replaces it with a fresh
        /// table, so a caller holding an earlier result keeps its own reference.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Set at the start of each write method and disposed in its finally block; it is only
        /// meaningful while one of those methods is running.
        /// </summary>
        private NpgsqlTransaction trans;

        public SystemAdapter()
        {
            // Copies the reference once, so a later change to ClsConnection.conn does not reach an
            // adapter that already exists.
            this.conn = ClsConnection.conn;
        }

        public bool CheckColumn(string tableName, string columnName)
        {
            // Counts information_schema rows matching the column, table and schema. The schema
            // name from ClsTableName.Current2 is written into the text, while the column and table
            // names are bound as parameters. The comparison is exact, so names must match the case
            // stored in the catalog, which is usually lower case.
            string sqlcmd = " SELECT COUNT(column_name) " +
                            " FROM information_schema.columns " +
                            " WHERE   column_name = :columnName AND " +
                            "           table_name = :tableName AND " +
                            "           table_schema = '" + ClsTableName.Current2 + "'";
            bool result = false;
            try
            {
                object[,] parameters = new object[,]
                {
                    {"columnName", columnName},
                    {"tableName", tableName},
                };

                // Prefixing "0" turns a null scalar into "0" and so a count of 0. A real count is
                // still read correctly: a scalar of 3 gives "03", which parses to 3.
                int count = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlcmd, CreateParameters.ParamArray(parameters))?.ToString());
                // Any positive count means the column exists. The count can exceed 1 only if
                // several schemas matched, which the schema filter rules out.
                if (count > 0)
                {
                    result = true;
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }
        
        public void CreateView_ListOrder()
        {
            // The view has one row per order line in chidinh with xoa = 0 and dath = 2 whose
            // cls.kho is 'XN'. Because the WHERE tests cls.kho, rows without a matching cls row
            // are dropped despite the LEFT JOIN. namsinh is the birth year as a number. sobhyt
            // uses the dk row's card fields when noitru = 0 and the nt row's otherwise. tinhtrang
            // is true only when chidinh.tinhtrang is 0, and a null counts as 1, which gives false.
            // buong prefers maphong over buong. tenbuong looks the room up by buong when maphong
            // is null or empty, and by maphong otherwise.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_listorder " +
                            " ( " +
                            "        sophieuyeucau, " +
                            "        mabenhnhan, " +
                            "        tenbenhnhan, " +
                            "        namsinh, " +
                            "        gioitinh, " +
                            "        madoituong, " +
                            "        diachi, " +
                            "        mabacsi, " +
                            "        makhoaphong, " +
                            "        machandoan, " +
                            "        chandoan, " +
                            "        madichvu, " +
                            "        ngaychidinh, " +
                            "        sobhyt, " +
                            "        maloai, " +
                            "        tinhtrang, " +
                            "        buong, " +
                            "        giuong, " +
                            "        tenbuong " +
                            "       ) " +
                            "    AS " +
                            "    SELECT  chidinh.makb AS sophieuyeucau, " +
                            "            chidinh.mabn AS mabenhnhan, " +
                            "            (benhnhan.holot || ' ' || benhnhan.ten) AS tenbenhnhan, " +
                            "            to_number(to_char(benhnhan.ngaysinh,'YYYY'),'0000') AS namsinh, " +
                            "            benhnhan.gioitinh, " +
                            "            chidinh.madt AS madoituong, " +
                            "            benhnhan.diachi, " +
                            "            chidinh.manv AS mabacsi, " +
                            "            chidinh.madv AS makhoaphong, " +
                            "            chidinh.maicd AS machandoan, " +
                            "            chidinh.kqcdoan AS chandoan, " +
                            "            chidinh.macls AS madichvu, " +
                            "            chidinh.ngaykcb AS ngaychidinh, " +
                            "            CASE WHEN chidinh.noitru = 0 THEN dk.mathe || '-' || dk.mabvdk " +
                            "            ELSE nt.mathe || '-' || nt.mabvdk END AS sobhyt," +
                            "cls.maloai, " +
                            "            CASE WHEN COALESCE(chidinh.tinhtrang,1) = 0 THEN true ELSE false END AS tinhtrang, " +
                            "            COALESCE(chidinh.maphong, chidinh.buong) AS buong, " +
                            "            COALESCE(chidinh.sogiuong,'') AS giuong, " +
                            "            CASE WHEN COALESCE(chidinh.maphong,'') = '' THEN COALESCE(ph1.tenphong,'') ELSE COALESCE(ph2.tenphong,'') END AS tenbuong " +
                            "    FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh " +
                            "            LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON chidinh.mabn = benhnhan.mabn " +
                            "            LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                            "            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                            "            LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON chidinh.mabn = nt.mabn AND chidinh.maba = nt.maba AND nt.xoa = 0" +
                            "            LEFT JOIN " + ClsTableName.DmPhong + " ph1 ON COALESCE(chidinh.buong,'') = ph1.maphong" +
                            "            LEFT JOIN " + ClsTableName.DmPhong + " ph2 ON COALESCE(chidinh.maphong,'') = ph2.maphong" +
                            "    WHERE 	chidinh.xoa = 0 AND cls.kho = 'XN' AND chidinh.dath = 2" +
                            "    ORDER BY chidinh.mabn, chidinh.makb, chidinh.ngaykcb, cls.stt, cls.sttxn;";

            try
            {
                // CREATE OR REPLACE lets this run again on an existing database. PostgreSQL
                // replaces a view only when the new column list keeps the existing columns' names
                // and types in the same order.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateView_ListBacSi()
        {
            // Lists every row of the staff table as mabacsi with a full name built from holot, a
            // space and ten. If either part is null, the concatenation yields a null name.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_bacsi " +
                            " ( " +
                            "        mabacsi, " +
                            "        tenbacsi) " +
                            "    AS " +
                            "    SELECT  manv AS mabacsi, " +
                            "            (holot || ' ' || ten) AS tenbacsi " +
                            "    FROM 	 " + ClsTableName.DmNhanVien + ";";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public bool CheckThamSo(string tents)
        {
            bool result = false;
            // EXISTS always returns exactly one boolean row, so the scalar is never null for this
            // query.
            string sqlcmd = " SELECT EXISTS " +
                            "    ( " +
                            "        SELECT * " +
                            "        FROM " + ClsTableName.System +
                            "       WHERE tents = :tents " +
                            "    )";

            try
            {
                // The boolean comes back as text "True" or "False", which bool.Parse accepts
                // regardless of case. If the scalar were null, the empty-string fallback would
                // make bool.Parse throw a FormatException, which the NpgsqlException handler does
                // not catch.
                result = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlcmd, new NpgsqlParameter("tents", tents))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        public void CreateView_ListChanDoan()
        {
            // Maps every ICD catalog row to machandoan and tenchandoan, with no filter.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_chandoan " +
                            " ( " +
                            "        machandoan, " +
                            "        tenchandoan) " +
                            "    AS " +
                            "    SELECT  maicd AS machandoan, tenviet AS tenchandoan " +
                            "    FROM 	 " + ClsTableName.DmICD + ";";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateView_ListCLS()
        {
            // Keeps only catalog entries with kho = 'XN', the same filter the order view applies
            // through its cls join.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_cls " +
                            " ( " +
                            "        madichvu, " +
                            "        tendichvu, " +
                            "        donvitinh) " +
                            "    AS " +
                            "    SELECT macls AS madichvu, tencls AS tendichvu, dvt AS donvitinh " +
                            "    FROM 	 " + ClsTableName.DmCLS + "   WHERE   kho = 'XN';";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateView_ListDoiTuong()
        {
            // Exposes every row of the DmDoiTuong table as madoituong and tendoituong;
            // sp_lis_list5 returns this view's row type.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_doituong " +
                            " ( " +
                            "        madoituong, " +
                            "        tendoituong) " +
                            "    AS " +
                            "    SELECT madt AS madoituong, tendt AS tendoituong " +
                            "    FROM 	 " + ClsTableName.DmDoiTuong + ";";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateView_ListKhoa()
        {
            // Only units with loaidv = 1 are listed as makhoaphong.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_khoa " +
                            " ( " +
                            "        makhoaphong, " +
                            "        tenkhoaphong) " +
                            "    AS " +
                            "    SELECT madv AS makhoaphong, tendv AS tenkhoaphong " +
                            "    FROM 	 " + ClsTableName.DmDonVi + "   WHERE loaidv = 1;";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateView_ListLoaiXN()
        {
            // The ORDER BY sits inside the view definition; readers of the view, such as
            // sp_lis_list6, get rows in stt order only because the function loops over the view as
            // it stands.
            string sqlcmd = " CREATE OR REPLACE VIEW " + ClsTableName.Current + "v_loaixn " +
                            " ( " +
                            "        maloai, " +
                            "        tenloai) " +
                            "    AS " +
                            "    SELECT maloai,tenloai " +
                            "    FROM 	 " + ClsTableName.DmLoaiCLS + "   WHERE kho = 'XN' " +
                            "    ORDER BY stt ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_List1()
        {
            // RETURNS SETOF names the v_cls view as the row type, so CreateView_ListCLS must have
            // run first or the CREATE fails. The function loops over the view and returns each row
            // with RETURN NEXT, so sp_lis_list1() yields the same rows as the view.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_list1 () RETURNS SETOF " + ClsTableName.Current + "v_cls AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_cls) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_List2()
        {
            // Same loop pattern as sp_lis_list1, typed on and reading v_bacsi, so
            // CreateView_ListBacSi must run first.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_list2 () RETURNS SETOF " + ClsTableName.Current + "v_bacsi AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_bacsi) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_List3()
        {
            // Same loop pattern, typed on and reading v_khoa, so CreateView_ListKhoa must run
            // first.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_list3 () RETURNS SETOF " + ClsTableName.Current + "v_khoa AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_khoa) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_List4()
        {
            // Same loop pattern, typed on and reading v_chandoan, so CreateView_ListChanDoan must
            // run first.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_list4 () RETURNS SETOF " + ClsTableName.Current + "v_chandoan AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_chandoan) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_List5()
        {
            // Same loop pattern, typed on and reading v_doituong, so CreateView_ListDoiTuong must
            // run first.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_list5 () RETURNS SETOF " + ClsTableName.Current + "v_doituong AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_doituong) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_List6()
        {
            // Same loop pattern, typed on and reading v_loaixn, so CreateView_ListLoaiXN must run
            // first.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_list6 () RETURNS SETOF " + ClsTableName.Current + "v_loaixn AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_loaixn) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_ListOrder1()
        {
            // One-argument sp_lis_order returns the v_listorder rows whose sophieuyeucau equals
            // var. The unquoted SoPhieuYeuCau folds to lower case and so matches that column.
            // PostgreSQL tells functions apart by argument types, so this version and the two- and
            // nine-argument versions below exist side by side rather than replacing one another.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_order (var varchar) RETURNS SETOF " + ClsTableName.Current + "v_listorder AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            " BEGIN " +
                            " FOR abc IN(select * from " + ClsTableName.Current + "v_listorder WHERE SoPhieuYeuCau = var) Loop " +
                            " RETURN NEXT abc; " +
                            " END LOOP; " +
                            " END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_ListOrder2()
        {
            // Two-argument sp_lis_order. An empty var2 returns every row of the order, and
            // otherwise only rows whose maloai equals var2. IN (var2) holds a single value, so
            // passing "A,B" matches only a maloai that is literally "A,B". A null var2 makes the
            // IF test null, which takes the ELSE branch and matches nothing.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_order (var varchar, var2 varchar) RETURNS SETOF " + ClsTableName.Current + "v_listorder AS " +
                            " $body$ " +
                            " DECLARE " +
                            " abc record; " +
                            "  " +
                            " BEGIN " +
                            "        IF var2 = '' THEN " +
                            "            FOR abc IN(select * from " + ClsTableName.Current + "v_listorder WHERE SoPhieuYeuCau = var) Loop " +
                            "              RETURN NEXT abc; " +
                            "              END LOOP; " +
                            "        ELSE " +
                            "            FOR abc IN (select * from " + ClsTableName.Current + "v_listorder WHERE SoPhieuYeuCau = var AND maloai IN (var2)) Loop " +
                            "              RETURN NEXT abc; " +
                            "              END LOOP; " +
                            "        END IF; " +
                            "    END; " +
                            " $body$ " +
                            " LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        public void CreateFuntion_ListOrder3()
        {
            // Nine-argument sp_lis_order. $2 through $9 are the positional forms of hh through cm,
            // so a row is returned when its maloai equals any of those eight values. A null
            // argument never matches, so callers can pass null for unused slots. Example: ('K1',
            // 'A', 'B', null, null, null, null, null, null) returns rows of order K1 with maloai A
            // or B. The body reads current.v_listorder by that literal name rather than through
            // ClsTableName.Current.
            string sqlcmd = " CREATE OR REPLACE FUNCTION " + ClsTableName.Current + "sp_lis_order " +
                            "   ( " +
                            "       var VARCHAR,  " +
                            "       hh VARCHAR, " +
                            "       sh VARCHAR, " +
                            "       nt VARCHAR, " +
                            "       ht VARCHAR, " +
                            "       md VARCHAR, " +
                            "       gu VARCHAR, " +
                            "       kh VARCHAR, " +
                            "       cm VARCHAR " +
                            "   )  " +
                            "    RETURNS SETOF " + ClsTableName.Current + "v_listorder AS " +
                            "   $body$ " +
                            "    DECLARE " +
                            "        abc record; " +
                            "    BEGIN " +
                            "         FOR abc IN  " +
                            "         ( " +
                            "             SELECT * from current.v_listorder  " +
                            "             WHERE 	SoPhieuYeuCau = var AND  " +
                            "                     maloai IN ($2,$3,$4,$5,$6,$7,$8,$9) " +
                            "         ) " +
                            "         Loop " +
                            "                       RETURN NEXT abc; " +
                            "                       END LOOP; " +
                            "            END; " +
                            "    $body$ " +
                            "  LANGUAGE 'plpgsql' VOLATILE CALLED ON NULL INPUT SECURITY INVOKER; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Thêm mới dữ liệu
        /// </summary>
        /// <param name="entity">Dữ liệu cần thêm mới</param>
        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Xóa thông tin
        /// </summary>
        /// <param name="entity">Dữ liệu cần xóa</param>
        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Cập nhật thông tin
        /// </summary>
        /// <param name="entity">Dữ liệu cần cập nhật</param>
        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Update giá trị.
        /// </summary>
        /// <param name="tents">Tên tham số.</param>
        /// <param name="giatri">Giá trị.</param>
        public void UpdateGiaTri(string tents, string giatri)
        {
            // Sets giatri on every row whose tents matches exactly, including case. Zero matching
            // rows is not an error.
            string sqlcmd = " UPDATE " + ClsTableName.System +
                            " SET giatri = :giatri " +
                            " WHERE tents = :tents ";

            try
            {
                // Serializable isolation makes the statement behave as if no other transaction ran
                // at the same time. A conflicting concurrent write surfaces as an NpgsqlException,
                // which leads to the rollback below.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                object[,] parameters = new object[,]
                {
                    {"giatri", giatri},
                    {"tents", tents},
                };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlcmd, CreateParameters.ParamArray(parameters));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Undoes the update so a failed call leaves the table unchanged before the
                // exception is rethrown.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, releasing the transaction so the shared
                // connection can begin the next one.
                trans.Dispose();
            }
        }

        /// <summary>
        /// Update giá trị loại.
        /// </summary>
        /// <param name="tents">Tên tham số.</param>
        /// <param name="loai">Loại.</param>
        public void UpdateLoai(string tents, string loai)
        {
            // Same pattern as UpdateGiaTri, writing the loai column of every row whose tents
            // matches exactly.
            string sqlcmd = " UPDATE " + ClsTableName.System +
                            " SET loai = :loai " +
                            " WHERE tents = :tents ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                object[,] parameters = new object[,]
                {
                    {"loai", loai},
                    {"tents", tents},
                };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlcmd, CreateParameters.ParamArray(parameters));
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
        /// Xóa dữ liệu
        /// </summary>
        ///<param name="tents">Tên tham số.</param>
        public void Delete(string tents)
        {
            // The existence check and the delete share one transaction, so both see the same
            // state. A name that is not present is not an error: nothing is deleted and the empty
            // transaction is committed.
            string sqlcmdCheck = " SELECT EXISTS " +
                                "   ( " +
                                "       SELECT * " +
                                "       FROM " + ClsTableName.System +
                                "      WHERE tents = :tents " +
                                "   )";
            string sqlcmd = " DELETE FROM " + ClsTableName.System + " WHERE tents = :tents ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // EXISTS always returns one boolean row, which bool.Parse reads from its "True" or
                // "False" text.
                bool isExists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlcmdCheck, new NpgsqlParameter("tents", tents))?.ToString() ?? "");

                if (isExists)
                {
                    // Removes every row with this exact tents, not only the first, and uses a
                    // fresh parameter object for this command.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlcmd, new NpgsqlParameter("tents", tents));
                }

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
        /// Update tên tham số.
        /// </summary>
        /// <param name="tentsCU">Tên cũ.</param>
        /// <param name="tentsMOI">Tên mới.</param>
        public bool UpdateTenThamSo(string tentsCU, string tentsMOI)
        {
            bool result = false;
            // The rename is done by copying the old row's values into a new row under the new name
            // and deleting the old row, all in one transaction. The method returns false and
            // changes nothing when any row already has tentsMOI, and true once the copy is
            // written.
            string sqlcmdCheck = " SELECT EXISTS " +
                                "   ( " +
                                "       SELECT * " +
                                "       FROM " + ClsTableName.System +
                                "      WHERE tents = :tentsmoi " +
                                "   )";
            string sqlcmdSelect = " SELECT * FROM " + ClsTableName.System + " WHERE tents = :tentscu ";
            string sqlcmdDelete = " DELETE FROM " + ClsTableName.System + " WHERE tents = :tentscu ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The check is exact and case-sensitive, so a name that differs from an existing
                // one only in case counts as free.
                bool isExists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlcmdCheck, new NpgsqlParameter("tentsmoi", tentsMOI))?.ToString() ?? "");

                if (!isExists)
                {
                    // Only the first row returned is copied, while the delete below removes every
                    // row named tentsCU.
                    DataTable dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sqlcmdSelect, new NpgsqlParameter("tentscu", tentsCU));

                    string sqlcmdID = " SELECT max(id) FROM " + ClsTableName.System;
                    // The new id is the current maximum plus one. A null max on an empty table
                    // becomes "0" and therefore id 1, and a max of 41 gives "041", then 41, then
                    // 42. Reading max(id) inside the serializable transaction keeps two concurrent
                    // renames from committing the same id.
                    int id = Convert.ToInt32("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlcmdID)?.ToString());
                    id++;

                    string sqlcmd = " INSERT INTO " + ClsTableName.System + " (id, tents, diengiai, giatri, loai, module) " +
                                    " VALUES " +
                                    " (:id, :tents, :diengiai, :giatri, :loai, :module)";

                    // Defaults used when no row named tentsCU exists, in which case a new row is
                    // still inserted under tentsMOI and the delete removes nothing.
                    string diengiai = "Liên kết lấy kết quả xét nghiệm. Giá trị:\n- 0: Không sử dụng;\n- 1: Lấy kết quả từ Labconn;\n- 2: Lấy kết quả từ cobasIT";
                    string giatri = "0";
                    string loai = "1";
                    string module = "6";

                    // When the old row exists, its diengiai, giatri, loai and module replace the
                    // defaults. A database null converts to an empty string, since
                    // DBNull.ToString() returns "".
                    if (dt.Rows.Count > 0)
                    {
                        diengiai = dt.Rows[0]["diengiai"]?.ToString() ?? "";
                        giatri = dt.Rows[0]["giatri"]?.ToString() ?? "";
                        loai = dt.Rows[0]["loai"]?.ToString() ?? "";
                        module = dt.Rows[0]["module"]?.ToString() ?? "";
                    }

                    object[,] parameters = new object[,]
                    {
                        {"id", id},
                        {"tents", tentsMOI},
                        {"diengiai", diengiai},
                        {"giatri", giatri},
                        {"loai", loai},
                        {"module", module},
                    };

                    // The delete runs before the insert, so the new row never sits in the table
                    // alongside the old one within this transaction.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlcmdDelete, new NpgsqlParameter("tentscu", tentsCU));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlcmd, CreateParameters.ParamArray(parameters));
                    result = true;
                }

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

            // True only when the new name was free and the copy and delete both ran.
            return result;
        }

        /// <summary>
        /// Update diễn giải.
        /// </summary>
        /// <param name="tents">Tên tham số.</param>
        /// <param name="diengiai">Diễn giải.</param>
        public void UpdateDienGiai(string tents, string diengiai)
        {
            string sqlcmd = " UPDATE " + ClsTableName.System +
                            " SET diengiai = :diengiai " +
                            " WHERE tents = :tents ";
            // The check compares both tents and diengiai ignoring case, while the UPDATE matches
            // tents exactly. If a row already has this name and an equal description, such as
            // "ABC" stored and "abc" given, the update is skipped.
            string sqlcmdCheck = " SELECT EXISTS " +
                                " (" +
                                "      SELECT * " +
                                "      FROM " + ClsTableName.System +
                                "     WHERE  " +
                                "           UPPER(tents) = UPPER(:tents) AND " +
                                "           UPPER(diengiai) = UPPER(:diengiai) " +
                                "  )";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                object[,] parameters = new object[,]
                {
                    {"diengiai", diengiai},
                    {"tents", tents},
                };

                // The same two-value array is turned into parameters twice, once for the check and
                // once for the UPDATE, so each command gets its own parameter objects.
                bool isExists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlcmdCheck, CreateParameters.ParamArray(parameters))?.ToString() ?? "");

                // Commit happens only on this path. When the pair already exists, nothing is
                // written and the finally block disposes the transaction without a commit.
                if (!isExists)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlcmd, CreateParameters.ParamArray(parameters));
                    trans.Commit();
                }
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
        /// Lấy hình ảnh logo.
        /// </summary>
        /// <returns></returns>
        public DataTable GetLogo()
        {
            // Returns every row named exactly 'logo' with only the anh column. The table is empty
            // when no such row exists.
            string sqlcmd = " SELECT anh " +  
                            " FROM " + ClsTableName.System + " WHERE tents = 'logo' ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public byte[] GetLogoToByte()
        {
            string sqlcmd = " SELECT anh " +
                            " FROM " + ClsTableName.System + " WHERE tents = 'logo' ";

            byte[] result = null;
            try
            {
                // ExecuteScalar gives the first column of the first row, so with several logo rows
                // only one is used. It returns null when there is no row.
                object logo = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlcmd);
                // A present row whose anh is SQL NULL arrives as DBNull.Value rather than null, so
                // both cases are tested and the method returns null for each.
                if (logo != null && !logo.Equals(DBNull.Value))
                {
                    // The raw bytea value is cast to byte[] and handed to
                    // ClsOtherMethods.ConvertBytea, whose output becomes the result.
                    result = Classes.ClsOtherMethods.ConvertBytea((byte[])logo);
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// lấy thông tin tham số.
        /// </summary>
        /// <returns></returns>
        public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                // DISTINCT collapses rows that repeat the same tents, giatri and module, so
                // duplicate settings that differ only in other columns appear once.
                string sqlcmd = " SELECT DISTINCT tents,giatri,module " +
                            " FROM " + ClsTableName.System;

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlcmd);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Thêm thông tin tham số.
        /// </summary>
        /// <param name="tents">Tên tham số.</param>
        /// <param name="diengiai">Giải thích.</param>
        /// <param name="giatri">Giá trị.</param>
        /// <param name="loai">loại dữ liệu.</param>
        /// <param name="module">Module áp dụng.</param>
        public void Insert(string tents, string diengiai, string giatri, string loai, string module)
        {
            try
            {
                // Opens the serializable transaction used for the max(id) read so that the id is
                // chosen within a single transaction.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sqlcmdmax = " SELECT max(id) " +
                                   " FROM " + ClsTableName.System;

                // Same id rule as in UpdateTenThamSo: an empty table gives 1, and otherwise the
                // current maximum plus one.
                int id = Convert.ToInt32("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlcmdmax)?.ToString());
                id++;

                string sqlcmd = " INSERT INTO " + ClsTableName.System + " (id, tents, diengiai, giatri, loai, module) " +
                                " VALUES " +
                                " (:id, :tents, :diengiai, :giatri, :loai, :module)";

                object[,] parameters = new object[,]
                {
                    {"id", id},
                    {"tents", tents},
                    {"diengiai", diengiai},
                    {"giatri", giatri},
                    {"loai", loai},
                    {"module", module},
                };

                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlcmd, CreateParameters.ParamArray(parameters));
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
        /// Lấy thông tin thông số..
        /// </summary>
        /// <param name="name">Tên thông số.</param>
        /// <returns></returns>
        public DataRow GetData(string name)
        {
            dt = new DataTable();
            try
            {
                // The name is matched ignoring case, and ORDER BY id makes the row with the lowest
                // id come first when several names match.
                string sqlcmd = " SELECT * " +
                                " FROM " + ClsTableName.System +
                                " WHERE UPPER(tents) = UPPER(:tents) " +
                                " ORDER BY id ASC ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlcmd, new NpgsqlParameter("tents", name));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            // Only the first, lowest-id row is returned. A caller gets null when no setting
            // matches.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lấy giá trị thông số.
        /// </summary>
        /// <param name="name">Tên thông số.</param>
        /// <param name="loai">Kiểu dữ liệu thông số.</param>
        /// <returns></returns>
        public object GetData(string name, int loai)
        {
            object giatri;
            string sqlcmd = "";
            try
            {
                // loai chooses how the server converts the text stored in giatri before returning
                // it, so the result's .NET type depends on loai and a giatri that does not fit the
                // cast makes the server raise an error that reaches the caller as an exception.
                switch (loai)
                {
                    // Numeric cast: a giatri of "1.5" comes back as the number 1.5, and
                    // non-numeric text fails the query.
                    case 1: //số thực
                        sqlcmd = " SELECT giatri::NUMERIC " +
                                " FROM " + ClsTableName.System + " WHERE UPPER(tents) = UPPER(:tents) ";
                        break;
                    // Parsed with the day/month/year pattern DD/MM/YYYY into a date value.
                    case 2://ngày
                        sqlcmd = " SELECT to_date(giatri,'DD/MM/YYYY') " +
                                " FROM " + ClsTableName.System + " WHERE UPPER(tents) = UPPER(:tents) ";
                        break;
                    // Casts the stored text to bytea, which PostgreSQL does by interpreting the
                    // text as a bytea literal.
                    case 3://hình ảnh
                        sqlcmd = " SELECT giatri::bytea " +
                                " FROM " + ClsTableName.System + " WHERE UPPER(tents) = UPPER(:tents) ";
                        break;
                    // Any other loai, including 0 or negative values, returns the text as is.
                    // Concatenating '' keeps the type text, and a null giatri still yields null.
                    default:
                        sqlcmd = " SELECT giatri || '' " +
                                " FROM " + ClsTableName.System + " WHERE UPPER(tents) = UPPER(:tents) ";
                        break;
                }

                // Null comes back when no row matches the name; when several match ignoring case,
                // the first row the server returns is used.
                giatri = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlcmd, new NpgsqlParameter("tents", name));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return giatri;
        }

        /// <summary>
        /// Lấy ngày hiện tại.
        /// </summary>
        /// <returns></returns>
        public DateTime GetCurrentDateTime()
        {
            // LOCALTIMESTAMP is the database server's current date and time in its session time
            // zone, with no zone attached, so clients share the server's clock rather than their
            // own.
            string sqlcmd = " SELECT LOCALTIMESTAMP ";
            DateTime result = new DateTime();
            try
            {
                // The value makes a round trip through text, formatted and parsed with the current
                // culture. A null scalar would become "" and make DateTime.Parse throw a
                // FormatException, which the handler below does not catch.
                result = DateTime.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlcmd)?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Lhấy giá trị tham số.
        /// </summary>
        /// <param name="tents">Tên tham số.</param>
        /// <returns></returns>
        public string GetSystem(string tents, NpgsqlConnection connNew)
        {
            // Reads through the connection the caller passes rather than the adapter's own, so it
            // can be used where the shared conn is busy or not yet set.
            string sqlcmd = " SELECT giatri " +
                            " FROM " + ClsTableName.System + " WHERE tents = :tents ";
            string result = "";
            try
            {
                // Returns "" both when no row has this exact tents and when giatri is null, so
                // callers cannot tell the two apart.
                result = NpgsqlHelper.ExecuteScalar(connNew, CommandType.Text, sqlcmd, new NpgsqlParameter("tents", tents))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Lhấy giá trị tham số.
        /// </summary>
        /// <param name="tents">Tên tham số.</param>
        /// <returns></returns>
        public string GetSystem(string tents, NpgsqlTransaction transaction)
        {
            // Runs inside the caller's transaction, so it sees that transaction's uncommitted
            // changes. Errors are not caught here and pass straight to the caller, who owns the
            // commit or rollback.
            string sqlcmd = " SELECT giatri " +
                            " FROM " + ClsTableName.System + " WHERE tents = :tents ";
            // Same empty-string result as the connection overload when the name is missing or its
            // giatri is null.
            string result = NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, sqlcmd, new NpgsqlParameter("tents", tents))?.ToString() ?? "";

            return result;
        }

        /// <summary>
        /// Lấy dữ liệu theo điều kiện.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Lấy dữ liệu theo khóa chính.
        /// </summary>
        /// <param name="pk">Mảng tham số khóa chính.</param>
        /// <returns></returns>
        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Lấy thông tin bản ghi cha.
        /// </summary>
        /// <param name="child">Thông tin bản ghi con.</param>
        /// <returns></returns>
        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Lấy danh sách bản ghi phụ.
        /// </summary>
        /// <param name="parent">Thông tin bản ghi cha.</param>
        /// <returns></returns>
        public System.Collections.Generic.ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
