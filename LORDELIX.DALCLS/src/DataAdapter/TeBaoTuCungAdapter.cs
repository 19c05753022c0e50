/*
 * Stores one result record per ordered test in the table named by ClsTableName.PsTeBaoTuCung and
 * keeps the matching order rows in ClsTableName.ChiDinhCLS in step, matching them in most
 * statements on mabn, makb, macls and ngaykcb. A record moves through the write methods. Insert
 * creates it and sets the order's dath to 4. Update changes its request fields, and Update2 or
 * UpdatePhuSanCT fill in the result and set dath to 1. HuyKetQua clears the result fields or
 * Delete removes the row, and both set dath back to 0. The read methods run on the same connection
 * without a transaction and return a string, a bool or a DataTable built by joining these two
 * tables with the patient, registration, staff, unit and ICD tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Every write method opens its own Serializable transaction on the shared connection from
    /// ClsConnection. The trans field is overwritten on each call, so one instance must not run two
    /// writes at the same time.
    /// </summary>
    public class TeBaoTuCungAdapter : IAdapter
    {
        /// <summary>
        /// Taken once from ClsConnection.conn in the constructor. Every command and every
        /// transaction of this instance runs on this one connection, and nothing in this class
        /// closes or replaces it.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the transaction of the write now running. Each write assigns it, ends it with
        /// Commit or Rollback and disposes it in finally, so once a write has passed its finally
        /// block the field refers to a finished, disposed transaction. Before the first write it is
        /// null.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Reassigned by GetThongTin, GetTeBao, GetChiTiet and GetChiTietTC2. Each returns the
        /// table it just stored, so the next of those calls replaces the field while earlier
        /// callers keep the table they were given.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Used only by HuyKetQua, to write its log row.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Used by Update2 and UpdatePhuSanCT to turn manv_nguoithuchien into the value written to
        /// nguoi_thuc_hien on the order row.
        /// </summary>
        private DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();

        public TeBaoTuCungAdapter()
        {
            // The two adapter fields above are created per instance, while the connection is the
            // one exposed by the static ClsConnection.conn at the moment this constructor runs.
            conn = ClsConnection.conn;
        }

        public void Insert(IEntity entity)
        {
            // Every call throws a general Exception. Rows are created only through the typed
            // Insert overload below.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Creates the result row for one order and moves the order to dath = 4 in one transaction,
        /// but only when no result row exists yet for the four-part key. A second call with the
        /// same key writes nothing and raises no error. bNgayKinhChot, bNgayGoi and bNgayNhan
        /// decide whether the matching DateTime is stored or null. maba, noitru, sotebao, the ICD
        /// codes, manv_dt, thangkt and namkt go only to the result row, never to the order.
        /// </summary>
        public void Insert(string mabn, string makb, string maba, decimal noitru,
            string macls, DateTime ngaykcb, string sotebao, string para, int vitri,
            bool bNgayKinhChot, DateTime ngaykinhchot, int thai, int dieutrinoitietto,
            string maicd_tc, string maicd_gp, string maicd1, string maicd2, string maicd3,
            bool bNgayGoi, DateTime ngaygoi, bool bNgayNhan, DateTime ngaynhan,
            string manv_dt, string thangkt, string namkt)
        {
            // The three optional dates are written as literal null when their flag is false. Their
            // parameters are still passed, so the parameter list stays fixed whatever the flags
            // are.
            string ngaykinhchot2 = ",null";
            if (bNgayKinhChot)
            {
                ngaykinhchot2 = ",:ngaykinhchot";
            }
            string ngaygoi2 = ",null";
            if (bNgayGoi)
            {
                ngaygoi2 = ",:ngaygoi";
            }
            string ngaynhan2 = ",null";
            if (bNgayNhan)
            {
                ngaynhan2 = ",:ngaynhan";
            }
            // The three fragments are spliced after :vitri and after :maicd3 so the VALUES list
            // lines up with the column list. With every flag false the values read
            // ...,:vitri,null,:thai,... and ...,:maicd3,null,null,:manv_dt,.... With every flag
            // true they read ...,:vitri,:ngaykinhchot,:thai,... and
            // ...,:maicd3,:ngaygoi,:ngaynhan,:manv_dt,....
            string sql = " INSERT INTO " + ClsTableName.PsTeBaoTuCung +
                        " (mabn,makb,maba,noitru,macls,ngaykcb,sotebao,para,vitri,ngaykinhchot,thai,dieutrinoitietto," +
                        "  maicd_tc, " +
                        "  maicd_gp,maicd1,maicd2,maicd3,ngaygoi,ngaynhan,manv_dt,thangkt,namkt) " +
                        " VALUES (:mabn,:makb,:maba,:noitru,:macls,:ngaykcb,:sotebao,:para,:vitri" + ngaykinhchot2 + ",:thai,:dieutrinoitietto,:maicd_tc, " +
                        "  :maicd_gp,:maicd1,:maicd2,:maicd3" + ngaygoi2 + ngaynhan2 + ",:manv_dt,:thangkt,:namkt) ";
            try
            {
                // The pair names match the placeholders in sql without their colon, and each of
                // the twenty-two placeholders in the VALUES list has exactly one pair here.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"maba",maba},
                                    {"noitru",noitru},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"sotebao",sotebao},
                                    {"para",para},
                                    {"vitri",vitri},
                                    {"ngaykinhchot",ngaykinhchot},
                                    {"thai",thai},
                                    {"dieutrinoitietto",dieutrinoitietto},
                                    {"maicd_tc",maicd_tc},
                                    {"maicd_gp",maicd_gp},
                                    {"maicd1",maicd1},
                                    {"maicd2",maicd2},
                                    {"maicd3",maicd3},
                                    {"ngaygoi",ngaygoi},
                                    {"ngaynhan",ngaynhan},
                                    {"manv_dt",manv_dt},
                                    {"thangkt",thangkt},
                                    {"namkt",namkt},
                                  };

                // Serializable isolation covers the existence check and the insert, so two
                // concurrent saves for the same key cannot both pass the check without one of them
                // failing.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The check reuses the open transaction so it sees the same snapshot as the
                // insert. If a row already exists, nothing is written and the commit is empty.
                bool bExists = Exists(mabn, makb, macls, ngaykcb, trans);
                // When bExists is true, neither the insert nor the order update runs. An existing
                // result row and its order's dath stay as they were, and the caller gets no sign
                // that nothing was written.
                if (!bExists)
                {
                    // The insert runs before the order update, so dath = 4 is set only after the
                    // result row has been written in the same transaction. If the insert throws,
                    // the order update never runs.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

                    // dath = 4 is set only on order rows that are not deleted (xoa = 0) and match
                    // the same four-part key as the result row.
                    string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS +
                                  " SET dath = 4 " +
                                  " WHERE  mabn = :mabn AND         makb = :makb AND         macls = :macls AND         ngaykcb = :ngaykcb AND         xoa = 0 ";
                    // Carries only the four key values, matching the four placeholders of sql2.
                    object[,] param2 = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                  };
                    // If no live order row matches, this changes nothing and raises no error, and
                    // the new result row is still committed.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));
                }

                // Commit runs on both branches, so it also closes the transaction when the
                // existence check found a row and nothing was written.
                trans.Commit();

            }
            catch (NpgsqlException ex)
            {
                // Undoes the insert and the order update together. Only NpgsqlException is caught
                // here, so any other exception type leaves through finally without this Rollback
                // call.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on every exit from the try block, whether after Commit or after Rollback.
                trans.Dispose();
            }
        }

        /// <summary>
        /// Returns manv_th of the result row with the given key as text. It reads directly on the
        /// shared connection, without a transaction, and writes nothing.
        /// </summary>
        public string GetNhanVienThucHien(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string strNhanVienThucHien = "";
            string sql = " SELECT manv_th " +
                         " FROM " + ClsTableName.PsTeBaoTuCung +
                         " WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";
            try
            {
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                  };
                // This returns an empty string both when no row matches and when manv_th is null.
                strNhanVienThucHien = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return strNhanVienThucHien;
        }

        /// <summary>
        /// Every call throws a general Exception. Removal goes through the four-key Delete overload
        /// further down.
        /// </summary>
        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Every call throws a general Exception. Result rows change only through Update, Update2,
        /// UpdatePhuSanCT and HuyKetQua.
        /// </summary>
        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Removes the result row for the key and returns the matching live order rows to dath = 0
        /// in one transaction. Unlike HuyKetQua, it writes no log entry and leaves nguoi_thuc_hien
        /// on the order as it was.
        /// </summary>
        public void Delete(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // The result row is deleted first. The order is then reset to dath = 0 with no result
            // date, and both changes commit or roll back together.
            string sql = " DELETE FROM " + ClsTableName.PsTeBaoTuCung +
                         " WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";
            // The xoa = 0 filter limits the reset to order rows not marked deleted, which are the
            // same rows that Insert moved to dath = 4.
            string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS +
                          " SET dath = 0, ngaykq = null " +
                          " WHERE  mabn = :mabn AND         makb = :makb AND         macls = :macls AND         ngaykcb = :ngaykcb AND         xoa = 0 ";
            try
            {
                // One array serves both statements, because each uses exactly the same four key
                // placeholders.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                  };
                // The transaction starts inside the try block. If BeginTransaction itself throws,
                // trans in the catch and finally may be null or left over from an earlier call.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Deleting zero rows is not an error. The order reset below still runs and
                // commits, so this call also sets dath = 0 and clears ngaykq on an order that
                // never had a result row.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Undoes the delete and the order reset together, so neither change is kept after
                // an NpgsqlException from either statement or from Commit.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Rewrites the request fields of an existing result row: sotebao, para, vitri, thai,
        /// dieutrinoitietto, the five ICD codes and the three optional dates. It does not touch the
        /// result fields or the order row. maba, noitru, manv_dt, thangkt and namkt keep the values
        /// Insert wrote, because they are not in the SET list.
        /// </summary>
        public void Update(string mabn, string makb, string macls, DateTime ngaykcb,
            string sotebao, string para, int vitri, bool bNgayKinhChot, DateTime ngaykinhchot, int thai, int dieutrinoitietto,
            string maicd_tc, string maicd_gp, string maicd1, string maicd2, string maicd3,
            bool bNgayGoi, DateTime ngaygoi, bool bNgayNhan, DateTime ngaynhan)
        {
            // Each optional date becomes either "= null" or a parameter. The trailing commas are
            // part of these fragments, so ngaynhan2 must stay last with no comma before the WHERE.
            string ngaykinhchot2 = "ngaykinhchot = null,";
            if (bNgayKinhChot)
            {
                ngaykinhchot2 = "ngaykinhchot = :ngaykinhchot,";
            }
            string ngaygoi2 = "ngaygoi = null,";
            if (bNgayGoi)
            {
                ngaygoi2 = "ngaygoi = :ngaygoi,";
            }
            string ngaynhan2 = "ngaynhan = null";
            if (bNgayNhan)
            {
                ngaynhan2 = "ngaynhan = :ngaynhan";
            }
            // With bNgayKinhChot false and the other two flags true, the SET reads ...vitri =
            // :vitri,ngaykinhchot = null, thai = :thai,... maicd3 = :maicd3, ngaygoi =
            // :ngaygoi,ngaynhan = :ngaynhan WHERE .... The key columns appear only in the WHERE
            // clause, so they are never changed.
            string sql = " UPDATE " + ClsTableName.PsTeBaoTuCung +
                        " SET  sotebao = :sotebao," +
                                "para = :para," +
                                "vitri = :vitri," +
                                ngaykinhchot2 +
                          "      thai = :thai," +
                                "dieutrinoitietto = :dieutrinoitietto," +
                          "      maicd_tc = :maicd_tc," +
                                "maicd_gp = :maicd_gp," +
                                "maicd1 = :maicd1, " +
                          "      maicd2 = :maicd2," +
                                "maicd3 = :maicd3, " +
                             ngaygoi2 + ngaynhan2 +
                         " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";
            try
            {
                // ngaykinhchot, ngaygoi and ngaynhan are always supplied, even when the SET clause
                // writes null instead of using them.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"sotebao",sotebao},
                                    {"para",para},
                                    {"vitri",vitri},
                                    {"thai",thai},
                                    {"ngaykinhchot",ngaykinhchot},
                                    {"dieutrinoitietto",dieutrinoitietto},
                                    {"maicd_tc",maicd_tc},
                                    {"maicd_gp",maicd_gp},
                                    {"maicd1",maicd1},
                                    {"maicd2",maicd2},
                                    {"maicd3",maicd3},
                                    {"ngaygoi",ngaygoi},
                                    {"ngaynhan",ngaynhan},
                                  };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The affected-row count is discarded, so the caller cannot tell whether any row
                // matched the key. A missing row simply commits an empty transaction.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                trans.Commit();

            }
            catch (NpgsqlException ex)
            {
                // Only the single update is undone. This method changes no order row, so there is
                // nothing else to roll back.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Thực hiện CLS
        /// </summary>
        public void Update2(string mabn, string makb, string macls, DateTime ngaykcb,
            decimal danhgiaphet, string danhgiaphetdo,
            decimal motachandoan1, decimal motachandoan2,
            decimal biendoitebao_nhiemtrung1, decimal biendoitebao_nhiemtrung2,
            decimal biendoitebao_nhiemtrung3, decimal biendoitebao_nhiemtrung4,
            decimal biendoitebao_nhiemtrung5, decimal biendoitebao_nhiemtrung6,
            decimal biendoitebao_phanungtudo1, decimal biendoitebao_phanungtudo2,
            decimal biendoitebao_phanungtudo3, decimal biendoitebao_phanungtudo4,
            decimal biendoitebao_phanungtudo5, decimal batthuong1, decimal batthuong2,
            decimal batthuong3, decimal batthuong4, decimal batthuong5, decimal batthuong6,
            decimal batthuong7, decimal batthuong8, decimal batthuong9, decimal batthuong10,
            decimal batthuong11, decimal batthuong12,
            string manv_th, string mamay, string manv_nguoithuchien)
        {
            // Writes danhgiaphet, danhgiaphetdo, motachandoan1 and 2, the nhiemtrung and
            // phanungtudo columns, batthuong1 to batthuong12, the timestamp, manv_th, mamay and
            // manv_nguoithuchien. It leaves the visinh, khac, phetnhungdich, khongtonthuong and
            // sample columns written by UpdatePhuSanCT as they were. Every listed column is
            // overwritten, so the caller must pass the full set of values, not only the changed
            // ones.
            string sql = " UPDATE " + ClsTableName.PsTeBaoTuCung +
                        " SET  danhgiaphet = :danhgiaphet," +
                            "   danhgiaphetdo = :danhgiaphetdo," +
                            "   motachandoan1 = :motachandoan1," +
                            "   motachandoan2 = :motachandoan2," +
                            "   biendoitebao_nhiemtrung1 = :biendoitebao_nhiemtrung1," +
                            "   biendoitebao_nhiemtrung2 = :biendoitebao_nhiemtrung2," +
                            "   biendoitebao_nhiemtrung3 = :biendoitebao_nhiemtrung3," +
                            "   biendoitebao_nhiemtrung4 = :biendoitebao_nhiemtrung4," +
                            "   biendoitebao_nhiemtrung5 = :biendoitebao_nhiemtrung5," +
                            "   biendoitebao_nhiemtrung6 = :biendoitebao_nhiemtrung6," +
                            "   biendoitebao_phanungtudo1 = :biendoitebao_phanungtudo1," +
                            "   biendoitebao_phanungtudo2 = :biendoitebao_phanungtudo2," +
                            "   biendoitebao_phanungtudo3 = :biendoitebao_phanungtudo3," +
                            "   biendoitebao_phanungtudo4 = :biendoitebao_phanungtudo4," +
                            "   biendoitebao_phanungtudo5 = :biendoitebao_phanungtudo5," +
                            "   batthuong1 = :batthuong1," +
                            "   batthuong2 = :batthuong2," +
                            "   batthuong3 = :batthuong3," +
                            "   batthuong4 = :batthuong4," +
                            "   batthuong5 = :batthuong5," +
                            "   batthuong6 = :batthuong6," +
                            "   batthuong7 = :batthuong7," +
                            "   batthuong8 = :batthuong8," +
                            "   batthuong9 = :batthuong9," +
                            "   batthuong10 = :batthuong10," +
                            "   batthuong11 = :batthuong11," +
                            "   batthuong12 = :batthuong12," +
                            "   ngayth = :ngayth," +
                            "   manv_th = :manv_th," +
                            "   mamay = :mamay," +
                            "   manv_nguoithuchien = :manv_nguoithuchien " +
                         " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";

            // Unlike the update in Insert, this order update has no xoa = 0 filter, so every order
            // row with the key gets dath = 1, the same ngaykq and the same nguoi_thuc_hien.
            string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS +
                          " SET dath = 1, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien " +
                          " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";
            try
            {
                // ngayth here comes from ClsOtherMethods.GetDateTimeSystem, not from the database
                // clock as in UpdatePhuSanCT. The same value is stored as ngaykq on the order.
                DateTime ngayth = ClsOtherMethods.GetDateTimeSystem();
                // Holds all values for the result update. The order update gets its own param2
                // inside the branch below, once the result update is known to have matched.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"danhgiaphet",danhgiaphet},
                                    {"danhgiaphetdo",danhgiaphetdo},
                                    {"motachandoan1",motachandoan1},
                                    {"motachandoan2",motachandoan2},
                                    {"biendoitebao_nhiemtrung1",biendoitebao_nhiemtrung1},
                                    {"biendoitebao_nhiemtrung2",biendoitebao_nhiemtrung2},
                                    {"biendoitebao_nhiemtrung3",biendoitebao_nhiemtrung3},
                                    {"biendoitebao_nhiemtrung4",biendoitebao_nhiemtrung4},
                                    {"biendoitebao_nhiemtrung5",biendoitebao_nhiemtrung5},
                                    {"biendoitebao_nhiemtrung6",biendoitebao_nhiemtrung6},
                                    {"biendoitebao_phanungtudo1",biendoitebao_phanungtudo1},
                                    {"biendoitebao_phanungtudo2",biendoitebao_phanungtudo2},
                                    {"biendoitebao_phanungtudo3",biendoitebao_phanungtudo3},
                                    {"biendoitebao_phanungtudo4",biendoitebao_phanungtudo4},
                                    {"biendoitebao_phanungtudo5",biendoitebao_phanungtudo5},
                                    {"batthuong1",batthuong1},
                                    {"batthuong2",batthuong2},
                                    {"batthuong3",batthuong3},
                                    {"batthuong4",batthuong4},
                                    {"batthuong5",batthuong5},
                                    {"batthuong6",batthuong6},
                                    {"batthuong7",batthuong7},
                                    {"batthuong8",batthuong8},
                                    {"batthuong9",batthuong9},
                                    {"batthuong10",batthuong10},
                                    {"batthuong11",batthuong11},
                                    {"batthuong12",batthuong12},
                                    {"manv_th",manv_th},
                                    {"ngayth",ngayth},
                                    {"mamay",mamay},
                                    {"manv_nguoithuchien",manv_nguoithuchien},


                                  };

                // Begun after ngayth and param are ready, so only the two updates and the staff
                // lookup run while the transaction is open.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The order is marked dath = 1 only when the result row was updated. A missing
                // result row commits with nothing changed.
                int result = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                if (result > 0)
                {
                    // This lookup runs through the other adapter and is not passed the open
                    // transaction.
                    string maccshn = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);
                    object[,] param2 = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    { "ngaykq",ngayth},
                                    {"nguoi_thuc_hien",maccshn}
                                  };
                    // The count returned here is not checked, so the result update still commits
                    // when no order row matches.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));
                }


                trans.Commit();

            }
            catch (NpgsqlException ex)
            {
                // Undoes the result update and, if it ran, the order update.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Thực hiện CLS
        /// </summary>
        public bool UpdatePhuSanCT(string mabn, string makb, string macls, DateTime ngaykcb,
            decimal danhgiaphet, string danhgiaphetdo, decimal phetnhungdich,
            decimal khongtonthuong, decimal biendoitebao_visinh1, decimal biendoitebao_visinh2,
            decimal biendoitebao_visinh3, decimal biendoitebao_visinh4,
            decimal biendoitebao_visinh5, decimal biendoitebao_visinh6,
            decimal biendoitebao_khac1, decimal biendoitebao_khac2,
            decimal biendoitebao_khac3, decimal biendoitebao_khac4,
            decimal biendoitebao_khac5, decimal batthuongtebaobieumo,
            decimal batthuong0, decimal batthuong1, decimal batthuong2,
            decimal batthuong3, decimal batthuong5, decimal batthuong6,
            decimal batthuong7, decimal batthuong8, decimal batthuong9,
            decimal batthuong12, decimal batthuong13, decimal batthuong14, decimal batthuong15,
            string manv_th, string mamay, DateTime ngaylaymau, DateTime ngaynhanmau,
            string manv_laymau, string ketluan,
            string denghi, string thangkt, string namkt,
            string tenmay, string masolame, string manv_nguoithuchien)
        {
            // The method never returns false. It either returns true after Commit or throws.
            bool bResult = false;
            // The transaction begins outside the try block. Only the statements inside the try are
            // rolled back on NpgsqlException.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // The result timestamp comes from the database clock inside the transaction. That same
            // value is written as ngayth, as ngaykq on the order, and passed to the image insert,
            // so the three agree. This runs before the try block, so an exception here leaves the
            // transaction open and never disposes it.
            DateTime ngayth = DateTime.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, " SELECT LOCALTIMESTAMP ")?.ToString() ?? "");
            // Compared with Update2, this writes phetnhungdich, khongtonthuong, the visinh and
            // khac columns, batthuongtebaobieumo, batthuong0 and 13 to 15, ngaylaymau,
            // ngaynhanmau, manv_laymau, ketluan, denghi and masolame. It leaves the nhiemtrung and
            // phanungtudo columns, motachandoan1 and 2, and batthuong4, 10 and 11 untouched.
            string sql = " UPDATE " + ClsTableName.PsTeBaoTuCung +
                        " SET  danhgiaphet = :danhgiaphet," +
                            "   danhgiaphetdo = :danhgiaphetdo," +
                            "   phetnhungdich = :phetnhungdich," +
                            "   khongtonthuong = :khongtonthuong," +
                            "   biendoitebao_visinh1 = :biendoitebao_visinh1," +
                            "   biendoitebao_visinh2 = :biendoitebao_visinh2," +
                            "   biendoitebao_visinh3 = :biendoitebao_visinh3," +
                            "   biendoitebao_visinh4 = :biendoitebao_visinh4," +
                            "   biendoitebao_visinh5 = :biendoitebao_visinh5," +
                            "   biendoitebao_visinh6 = :biendoitebao_visinh6," +
                            "   biendoitebao_khac1 = :biendoitebao_khac1," +
                            "   biendoitebao_khac2 = :biendoitebao_khac2," +
                            "   biendoitebao_khac3 = :biendoitebao_khac3," +
                            "   biendoitebao_khac4 = :biendoitebao_khac4," +
                            "   biendoitebao_khac5 = :biendoitebao_khac5," +
                            "   batthuongtebaobieumo = :batthuongtebaobieumo," +
                            "   batthuong0 = :batthuong0," +
                            "   batthuong1 = :batthuong1," +
                            "   batthuong2 = :batthuong2," +
                            "   batthuong3 = :batthuong3," +
                            "   batthuong5 = :batthuong5," +
                            "   batthuong6 = :batthuong6," +
                            "   batthuong7 = :batthuong7," +
                            "   batthuong8 = :batthuong8," +
                            "   batthuong9 = :batthuong9," +
                            "   batthuong12 = :batthuong12," +
                            "   batthuong13 = :batthuong13," +
                            "   batthuong14 = :batthuong14," +
                            "   batthuong15 = :batthuong15," +
                            "   ngayth = :ngayth," +
                            "   manv_th = :manv_th," +
                            "   mamay = :mamay," +
                            "   ngaylaymau = :ngaylaymau," +
                            "   ngaynhanmau = :ngaynhanmau," +
                            "   manv_laymau = :manv_laymau," +
                            "   ketluan = :ketluan," +
                            "   denghi = :denghi," +
                            "   masolame = :masolame," +
                            "   manv_nguoithuchien = :manv_nguoithuchien " +
                         " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";

            // Same order update as in Update2, also without an xoa filter.
            string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS +
                          " SET dath = 1, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien " +
                          " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";
            try
            {
                // ngaylaymau and ngaynhanmau are plain DateTime values with no flag, so unlike the
                // optional dates of Insert and Update they are always stored as given.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"danhgiaphet",danhgiaphet},
                                    {"danhgiaphetdo",danhgiaphetdo},
                                    {"phetnhungdich",phetnhungdich},
                                    {"khongtonthuong",khongtonthuong},
                                    {"biendoitebao_visinh1",biendoitebao_visinh1},
                                    {"biendoitebao_visinh2",biendoitebao_visinh2},
                                    {"biendoitebao_visinh3",biendoitebao_visinh3},
                                    {"biendoitebao_visinh4",biendoitebao_visinh4},
                                    {"biendoitebao_visinh5",biendoitebao_visinh5},
                                    {"biendoitebao_visinh6",biendoitebao_visinh6},
                                    {"biendoitebao_khac1",biendoitebao_khac1},
                                    {"biendoitebao_khac2",biendoitebao_khac2},
                                    {"biendoitebao_khac3",biendoitebao_khac3},
                                    {"biendoitebao_khac4",biendoitebao_khac4},
                                    {"biendoitebao_khac5",biendoitebao_khac5},
                                    {"batthuongtebaobieumo",batthuongtebaobieumo},
                                    {"batthuong0",batthuong0},
                                    {"batthuong1",batthuong1},
                                    {"batthuong2",batthuong2},
                                    {"batthuong3",batthuong3},
                                    {"batthuong5",batthuong5},
                                    {"batthuong6",batthuong6},
                                    {"batthuong7",batthuong7},
                                    {"batthuong8",batthuong8},
                                    {"batthuong9",batthuong9},
                                    {"batthuong12",batthuong12},
                                    {"batthuong13",batthuong13},
                                    {"batthuong14",batthuong14},
                                    {"batthuong15",batthuong15},
                                    {"manv_th",manv_th},
                                    { "mamay",mamay},
                                    {"ngaylaymau",ngaylaymau},
                                    {"ngaynhanmau",ngaynhanmau},
                                    {"ngayth",ngayth},
                                    {"manv_laymau",manv_laymau},
                                    {"ketluan",ketluan},
                                    {"denghi",denghi},
                                    { "masolame",masolame},
                                    {"manv_nguoithuchien",manv_nguoithuchien}
                                  };

                // The practising-certificate code is looked up outside the shared transaction,
                // through the other adapter, before any update runs.
                string maccshn = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);

                // Built before the result update, so the branch below only has to run statements.
                object[,] param2 = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    { "ngaykq",ngayth},
                                    {"nguoi_thuc_hien",maccshn}
                                  };



                // The order row and the image row are written only when the result update matched
                // a row. If no result row exists for the key, the transaction still commits and
                // the method returns true.
                int result = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                if (result > 0)
                {
                    // Runs before the image insert. thangkt, namkt and tenmay are not written by
                    // either update and are used only by that insert.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));

                    /// Thêm
                    PsHinhAnhAdapter objHinhAnhAdapter = new PsHinhAnhAdapter();
                    // The image insert joins this transaction, so a failure there also rolls back
                    // both updates.
                    objHinhAnhAdapter.Insert(trans, mabn, makb, macls, ngayth, thangkt, namkt, tenmay);

                }

                trans.Commit();
                // Set only after Commit returns. A commit that throws NpgsqlException goes to the
                // catch instead.
                bResult = true;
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
            return bResult;
        }

        /// <summary>
        /// Hủy kết quả
        /// </summary>
        public bool HuyKetQua(string mabn, string makb, string hoten, string macls, string tencls, DateTime ngaykcb,
            DateTime ngayth, string taikhoan, string tenmay)
        {
            // bResult becomes true only after Commit. On NpgsqlException the method throws, so
            // false is never returned.
            bool bResult = false;
            // The transaction starts before the try block, the same pattern as UpdatePhuSanCT.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            // Every result field is reset to 0, an empty string or null, but the request fields
            // from Insert are kept, so the row can be filled in again later.
            string sql = " UPDATE " + ClsTableName.PsTeBaoTuCung +
                        " SET  danhgiaphet = 0," +
                            "   danhgiaphetdo = ''," +
                            "   motachandoan1 = 0," +
                            "   motachandoan2 = 0," +
                            "   phetnhungdich = 0," +
                            "   khongtonthuong = 0," +
                            "   batthuongkhac = 0," +
                            "   tebaonoimactucung = 0," +
                            "   biendoitebao_visinh1 = 0," +
                            "   biendoitebao_visinh2 = 0," +
                            "   biendoitebao_visinh3 = 0," +
                            "   biendoitebao_visinh4 = 0," +
                            "   biendoitebao_visinh5 = 0," +
                            "   biendoitebao_visinh6 = 0," +
                            "   biendoitebao_nhiemtrung1 = 0," +
                            "   biendoitebao_nhiemtrung2 = 0," +
                            "   biendoitebao_nhiemtrung3 = 0," +
                            "   biendoitebao_nhiemtrung4 = 0," +
                            "   biendoitebao_nhiemtrung5 = 0," +
                            "   biendoitebao_nhiemtrung6 = 0," +
                            "   biendoitebao_phanungtudo1 = 0," +
                            "   biendoitebao_phanungtudo2 = 0," +
                            "   biendoitebao_phanungtudo3 = 0," +
                            "   biendoitebao_phanungtudo4 = 0," +
                            "   biendoitebao_phanungtudo5 = 0," +
                            "   biendoitebao_khac1 = 0," +
                            "   biendoitebao_khac2 = 0," +
                            "   biendoitebao_khac3 = 0," +
                            "   biendoitebao_khac4 = 0," +
                            "   biendoitebao_khac5 = 0," +
                            "   batthuongtebaobieumo = 0," +
                            "   batthuong0 = 0," +
                            "   batthuong1 = 0," +
                            "   batthuong2 = 0," +
                            "   batthuong3 = 0," +
                            "   batthuong4 = 0," +
                            "   batthuong5 = 0," +
                            "   batthuong6 = 0," +
                            "   batthuong7 = 0," +
                            "   batthuong8 = 0," +
                            "   batthuong9 = 0," +
                            "   batthuong10 = 0," +
                            "   batthuong11 = 0," +
                            "   batthuong12 = 0," +
                            "   batthuong13 = 0," +
                            "   batthuong14 = 0," +
                            "   batthuong15 = 0," +
                            "   ngayth = null," +
                            "   manv_th = ''," +
                            "   mamay = ''," +
                            "   ngaylaymau = null," +
                            "   ngaynhanmau = null," +
                            "   manv_laymau = ''," +
                            "   ketluan = ''," +
                            "   denghi = ''," +
                            "   masolame = '', " +
                            "   manv_nguoithuchien = ''," +
                            "   api = ''" +
                         " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";

            // Unlike Delete, this reset does not filter on xoa = 0, so deleted order rows with the
            // same key are reset too.
            string sql2 = " UPDATE " + ClsTableName.ChiDinhCLS +
                          " SET dath = 0, ngaykq = null, nguoi_thuc_hien = '' " +
                          " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";
            try
            {
                // One key array feeds both updates. hoten, tencls, ngayth, taikhoan and tenmay
                // appear in no SQL statement here and are used only in the log call below.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                  };

                // The reset covers the result columns of both Update2 and UpdatePhuSanCT. It also
                // covers batthuongkhac, tebaonoimactucung and api, which no method in this class
                // writes otherwise. Text columns become empty strings rather than null, while the
                // date columns become null.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                // Sets ngaykq to null and nguoi_thuc_hien to an empty string, clearing what
                // Update2 and UpdatePhuSanCT wrote on the order. It also sets dath to 0, the same
                // value Delete uses, but keeps the result row in place.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param));

                /// Ghi nhat ky
                string noidung = "Hủy kết quả xét nghiệm tế bào tử cung";
                // The log entry joins patient, test and both dates into one text so the
                // cancellation can be traced. The dates are formatted with the current culture's
                // short date and time patterns.
                string giatoanbo = "MaKB:[" + makb + "] - " + hoten + "; CLS [" + macls + "] " + tencls +
                                   "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString() +
                                   "; Ngày thực hiện: " + ngayth.ToShortDateString() + " " + ngayth.ToShortTimeString();
                // The log insert runs in the same transaction, so the cancellation is saved only
                // if the log entry is saved too.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", noidung, "", "", "", "", "5", giatoanbo, trans);


                trans.Commit();
                bResult = true;
            }
            catch (NpgsqlException ex)
            {
                // Rolls back both resets and the log row as one unit.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
            return bResult;
        }

        /// <summary>
        /// This member and the four IEntity-based members below throw a general Exception on every
        /// call. Reads go through the typed methods further down.
        /// </summary>
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Lấy dữ liệu theo phiếu CLS
        /// </summary>
        public DataTable GetThongTin(string mabn, string makb, string macls,
            DateTime ngaykcb)
        {
            // Returns one row per order row matching the key, with patient, registration, test,
            // staff and unit details joined in. The LEFT JOINs give null columns when a lookup row
            // is missing instead of dropping the order row. The registration join keeps only
            // registration rows with xoa = 0.
            SystemAdapter objSystemAdapter = new SystemAdapter();
            // The system value is put straight into SQL as a string literal. Doubling single
            // quotes keeps it a valid literal, and "[" is removed from it.
            string strTextBS = objSystemAdapter.GetSystem("tuden", conn);
            strTextBS = strTextBS.Replace("'", "''");
            strTextBS = strTextBS.Replace("[", "");
            dt = new DataTable();
            // This reads from the order table, not the result table, so it returns rows even
            // before any result has been saved.
            string sql = " SELECT   ls.mabn,ls.makb,ls.macls,ls.ngaykcb,COALESCE(ls.maba) AS maba, " +
                        "          bn.holot,bn.ten,dk.tuoi,cls.tencls,ls.noitru, " +
                        "          (CASE " +
                        "              WHEN dvttuoi = 2 THEN 'tháng' " +
                        "              WHEN dvttuoi = 3 THEN 'ngày' " +
                        "              ELSE '' " +
                        "          END) AS dvtuoi,ls.tenmay,ls.kqcdoan,ls.manv, " +
                        "          CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + strTextBS + "' ELSE (nv.holot || ' ' || nv.ten) END AS bacsi, " +
                        "          CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh,ls.tinhtrang, " +
                        "          (CASE WHEN COALESCE(ls.maphong,'') != '' THEN ls.maphong ELSE ls.buong END) AS buong, " +
                        "          ls.sogiuong AS giuong,bn.diachi,dv.tendv AS khoa,ls.thangkt,ls.namkt,ls.id " +
                        " FROM " + ClsTableName.ChiDinhCLS + " ls " +
                        "      LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0 " +
                        "      LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn " +
                        "      LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls " +
                        "      LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON ls.manv = nv.manv " +
                        "      LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv " +
                        " WHERE    ls.mabn = :mabn AND           ls.makb = :makb AND           ls.macls = :macls AND           ls.ngaykcb = :ngaykcb ";

            try
            {
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                  };

                // bacsi is strTextBS when ls.manv is null or empty; otherwise it is holot and ten
                // of the joined staff row, joined with a space. dvtuoi is 'tháng' for dvttuoi 2,
                // 'ngày' for 3 and an empty string otherwise. buong takes ls.maphong when that is
                // non-empty, else ls.buong. gioitinh is 'Nam' only for 1, so a null value shows
                // 'Nữ'.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Kiem tra trung
        /// </summary>
        public bool Exists(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Same check as the transaction overload below, but run directly on the connection.
            // Insert uses the other overload, so its check shares the insert's transaction.
            string sql = " SELECT EXISTS " +
                         "   ( " +
                         "       SELECT * " +
                         "       FROM " + ClsTableName.PsTeBaoTuCung +
                         "      WHERE   mabn = :mabn AND               makb = :makb AND               macls = :macls AND               ngaykcb = :ngaykcb " +
                         "   ) ";
            bool bResult = false;
            try
            {
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                  };

                // bool.Parse needs the text "True" or "False". A null scalar becomes "" and throws
                // FormatException, which the catch does not handle.
                bResult = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// Kiem tra trung
        /// </summary>
        public bool Exists(string mabn, string makb, string macls, DateTime ngaykcb, NpgsqlTransaction transaction)
        {
            // Differs from the overload above only in passing transaction to ExecuteScalar, so the
            // check reads inside the caller's transaction.
            string sql = " SELECT EXISTS " +
                        "   ( " +
                        "       SELECT * " +
                        "       FROM " + ClsTableName.PsTeBaoTuCung +
                        "      WHERE   mabn = :mabn AND               makb = :makb AND               macls = :macls AND               ngaykcb = :ngaykcb " +
                        "   ) ";
            bool bResult = false;

            object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                             };

            // This overload has no try/catch, so the caller's rollback handles any failure. Insert
            // relies on it running inside its own transaction.
            bResult = bool.Parse(NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, sql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            return bResult;
        }

        /// <summary>
        /// Lấy te bào
        /// </summary>
        public DataTable GetTeBao(string mabn, string makb, string macls, DateTime ngaykcb, bool bLicense)
        {
            // Without a license the printout shows a fixed notice in place of the patient's name.
            string tenbenhnhan = "          (UPPER(bn.holot) || ' ' || UPPER(bn.ten)) AS hoten, ";
            if (!bLicense) tenbenhnhan = " '***PHIÊN BẢN KHÔNG HỖ TRỢ***' AS hoten, ";
            // vitri drives three mark columns. 1, 2 and 3 each mark one column; 4 marks
            // vitri_amdao and vitri_congoai; 5 marks vitri_amdao and vitri_cotrong; 6 marks
            // vitri_congoai and vitri_cotrong; 7 marks all three; any other value marks none. thai
            // 0, 1 and 2 and dieutrinoitietto 0 and 1 each put 'X' in one column.
            string sql =
                        "SELECT   tc.*, " +
                        tenbenhnhan +
                        "          CASE " +
                        "               WHEN dk.dvttuoi = 1 THEN dk.tuoi || '' " +
                        "               WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' tháng' " +
                        "               WHEN dk.dvttuoi = 3 THEN dk.tuoi || ' ngày' " +
                        "           END AS tuoi, " +
                        "           bn.diachi,dv.tendv AS khoa, " +
                        "           CASE WHEN COALESCE(ls.maphong,'') != '' THEN ls.maphong ELSE ls.buong END AS phong, " +
                        "           CASE WHEN tc.vitri IN (1,4,5,7) THEN 'X' ELSE '' END AS vitri_amdao, " +
                        "           CASE WHEN tc.vitri IN (2,4,6,7) THEN 'X' ELSE '' END AS vitri_congoai, " +
                        "           CASE WHEN tc.vitri IN (3,5,6,7) THEN 'X' ELSE '' END AS vitri_cotrong, " +
                        "           CASE WHEN tc.thai = 0 THEN 'X' ELSE '' END AS thai_khong, " +
                        "           CASE WHEN tc.thai = 1 THEN 'X' ELSE '' END AS thai_co, " +
                        "           CASE WHEN tc.thai = 2 THEN 'X' ELSE '' END AS thai_khongro, " +
                        "           CASE WHEN tc.dieutrinoitietto = 0 THEN 'X' ELSE '' END AS dieutri_khong, " +
                        "           CASE WHEN tc.dieutrinoitietto = 1 THEN 'X' ELSE '' END AS dieutri_co, " +
                        "           icd_tc.tenviet AS tenicd_tc, " +
                        "           icd_gp.tenviet AS tenicd_gp, " +
                        "           icd1.tenviet AS tenicd1, " +
                        "           icd2.tenviet AS tenicd2, " +
                        "           icd3.tenviet AS tenicd3, " +
                        "           (nv_dt.holot || ' ' || nv_dt.ten) AS tennv_dt, " +
                        "           (nv_th.holot || ' ' || nv_th.ten) AS tennv_th, " +
                        "           (nv_lm.holot || ' ' || nv_lm.ten) AS bslaymau, " +
                        "           mm.tenmay, " +
                        "           CASE WHEN COALESCE(ls.kqcdoanp,'') = '' THEN COALESCE(ls.kqcdoan,'') ELSE COALESCE(ls.kqcdoan,'') || '; ' || COALESCE(ls.kqcdoanp,'') END AS chandoan, " +
                        "           to_char(bn.ngaysinh,'YYYY') AS namsinh, " +
                        "           CASE " +
                        "               WHEN COALESCE(tc.phetnhungdich,0) = 1 THEN 'Phết nhúng dịch ThinPrep®' " +
                        "               WHEN COALESCE(tc.phetnhungdich,0) = 2 THEN 'Phết nhúng dịch Cyprep (CY-100 Processor)' " +
                        "               ELSE 'Pap smear' " +
                        "           END AS loaibenhpham, " +
                        "           CASE WHEN COALESCE(tc.phetnhungdich,0) = 1 THEN 'X' ELSE '' END AS phetnhungdich_thinprep, " +
                        "           CASE WHEN COALESCE(tc.phetnhungdich,0) = 2 THEN 'X' ELSE '' END AS phetnhungdich_cyprep, " +
                        "           CASE WHEN COALESCE(tc.phetnhungdich,0) = 4 THEN 'X' ELSE '' END AS phetnhungdich_pathtezt, " +
                        "           CASE WHEN COALESCE(tc.phetnhungdich,0) = 5 THEN 'X' ELSE '' END AS phetnhungdich_cytopath " +
                        " FROM " + ClsTableName.PsTeBaoTuCung + " tc " +
                        "       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON tc.mabn = bn.mabn     " +
                        "       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON tc.mabn = dk.mabn AND tc.makb = dk.makb AND dk.xoa = 0 " +
                        "       LEFT JOIN " + ClsTableName.ChiDinhCLS + " ls ON tc.id = ls.id AND ls.xoa = 0 AND tc.mabn = ls.mabn AND tc.makb = ls.makb " +
                        "       LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv " +
                        "       LEFT JOIN " + ClsTableName.DmICD + " icd_tc ON tc.maicd_tc = icd_tc.maicd " +
                        "       LEFT JOIN " + ClsTableName.DmICD + " icd_gp ON tc.maicd_gp = icd_gp.maicd " +
                        "       LEFT JOIN " + ClsTableName.DmICD + " icd1 ON tc.maicd1 = icd1.maicd" +
                        "       LEFT JOIN " + ClsTableName.DmICD + " icd2 ON tc.maicd2 = icd2.maicd" +
                        "       LEFT JOIN " + ClsTableName.DmICD + " icd3 ON tc.maicd3 = icd3.maicd" +
                        "       LEFT JOIN " + ClsTableName.DmNhanVien + " nv_dt ON tc.manv_dt = nv_dt.manv " +
                        "       LEFT JOIN " + ClsTableName.DmNhanVien + " nv_th ON tc.manv_th = nv_th.manv " +
                        "       LEFT JOIN " + ClsTableName.DmNhanVien + " nv_lm ON COALESCE(ls.manv,'') = nv_lm.manv " +
                        "       LEFT JOIN current.dmmamay mm ON COALESCE(tc.mamay,'') = COALESCE(mm.mamay,'') " +
                        " WHERE    tc.mabn = :mabn AND           tc.makb = :makb AND           tc.macls = :macls AND           tc.ngaykcb = :ngaykcb ";
            // tuoi is the bare number for dvttuoi 1, gets ' tháng' for 2 and ' ngày' for 3, and is
            // null otherwise. chandoan is kqcdoan alone when kqcdoanp is empty, else both joined
            // by '; '. loaibenhpham names phetnhungdich 1 and 2 and falls back to 'Pap smear' for
            // every other value, including 4 and 5, which still mark their own columns.
            dt = new DataTable();
            try
            {
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                  };

                // The order row is joined on tc.id = ls.id as well as mabn and makb, not on macls
                // and ngaykcb. bslaymau comes from the order's manv, not from the result's
                // manv_laymau. A result with no mamay matches machine rows whose mamay is null or
                // empty, because both sides pass through COALESCE.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Kiem tra da thuc hien
        /// </summary>
        public bool CheckDaTH(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Reads the order table, not the result table. It has no xoa filter, so any order row
            // with the key and dath = 1 counts, whether marked deleted or not.
            bool bResult = false;
            string sql = " SELECT EXISTS " +
                      "  ( " +
                      "      SELECT * " +
                      "      FROM " + ClsTableName.ChiDinhCLS +
                      "     WHERE   mabn = :mabn AND               makb = :makb AND               macls = :macls AND               ngaykcb = :ngaykcb AND               dath = 1 " +
                      " )";
            try
            {
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                  };

                // This returns true only when an order row with dath = 1 exists. The state 4 set
                // by Insert counts as not yet done.
                bResult = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// Lấy chi tiết tb tử cung
        /// </summary>
        public DataTable GetChiTiet(string mabn, string makb, DateTime ngaylv, string thangkt, string namkt)
        {
            // Lists the orders of type 'TC' for one patient visit on the calendar day of ngaylv
            // that have a result row, limited to the accounting months chosen below. Which months
            // apply depends on two checks made before the query runs: the system setting read here
            // and CheckNgay2Thang.
            dt = new DataTable();
            string thangin = "(";
            string namin = "";
            SystemAdapter systemAdapter = new SystemAdapter();
            // Size of the month window. The loop below counts it down to 0, so the window always
            // holds exactly two months.
            int sothang = 2;
            // The setting is read as text and trimmed. Null, empty or any value other than "0"
            // takes the window branch.
            string tknoitru = systemAdapter.GetData("tknoitru", 4)?.ToString() ?? "";

            if (tknoitru.Trim().Equals("0"))
            {
                // Here the lists are only placeholders, so the filter keeps the one month and year
                // the caller passed, in whatever text form they were passed.
                thangin = thangin + ":thangkt)";
                namin = "(:namkt)";
            }
            else
            {
                // thangkt and namkt get a leading "0" so that an empty string parses as 0 instead
                // of throwing; a non-numeric value still throws FormatException, which the catch
                // below does not handle.
                int thang = Convert.ToInt32("0" + thangkt);
                int nam = Convert.ToInt32("0" + namkt);
                int namtruoc = nam;
                // The loop walks back two months from thangkt and zero-pads each one. For example,
                // thangkt "01" and namkt "2024" give thangin ('01','12') and namin
                // ('2024','2023'); thangkt "05" gives ('05','04') with the single year ('2024').
                while (sothang > 0)
                {
                    string sthang = thang + "";
                    // Months are zero-padded in the list, so thangkt "1" is written as '01'. The
                    // placeholder branches instead pass "1" unchanged.
                    sthang = sthang.PadLeft(2, '0');
                    thangin = thangin + "'" + sthang + "',";
                    thang--;
                    // When the month steps below January it wraps to 12 and namtruoc drops by one, so
                    // the year list below covers both years.
                    if (thang == 0)
                    {
                        thang = 12;
                        namtruoc--;
                    }
                    sothang--;
                }
                if (thangin.Length > 0)
                {
                    // Drops the trailing comma left by the loop and closes the list. For example,
                    // ('05','04', becomes ('05','04').
                    thangin = thangin.Substring(0, thangin.Length - 1) + ")";
                }
                // namtruoc differs from nam only when the loop wrapped below January. Years are
                // not padded, so namkt "2024" is written as '2024' exactly as parsed.
                if (nam == namtruoc)
                {
                    namin = "('" + nam + "')";
                }
                else
                {
                    namin = "('" + nam + "','" + namtruoc + "')";
                }
            }

            NgayLVAdapter objNgayLVAdapter = new NgayLVAdapter();
            // The month and year lists are built from the parsed numbers and pasted into the SQL
            // text, not passed as parameters. When the setting read above is "0", the lists hold
            // only the :thangkt and :namkt placeholders.
            string sql2 = " AND chidinh.thangkt IN " + thangin + " AND chidinh.namkt IN " + namin + "";
            // When CheckNgay2Thang is false, the single month and year in the parameters replace
            // the two-month window built above.
            if (!objNgayLVAdapter.CheckNgay2Thang(ngaylv))
            {
                // This replaces the whole window, including the placeholder lists of the "0"
                // branch, which filter on the same single month and year.
                sql2 = " AND chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt";
            }
            try
            {
                // dichvu, manv, dath and the payment columns come from the order row. doituong
                // maps bhyt 0 to 4 to text and gives null for any other value. maphong is the
                // order's maphong when noitru is 0 and its buong otherwise.
                string sql = " SELECT   chidinh.mabn,chidinh.makb,chidinh.macls,cls.tencls,chidinh.ngaykcb,chidinh.dichvu, " +
                            "          CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '' ELSE chidinh.manv END as manv,chidinh.id, " +
                            "          CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'BỆNH NHÂN YÊU CẦU' ELSE (nhanvien.holot || ' ' || nhanvien.ten) END as tennv, " +
                            "          loaicls.maloai,loaicls.tenloai,chidinh.dath,chidinh.miengiam,chidinh.dathu,chidinh.thanhtien, " +
                            "          CASE " +
                            "               WHEN doituong.bhyt = 0 THEN 'Thu phí' " +
                            "               WHEN doituong.bhyt = 1 THEN 'Bảo hiểm y tế' " +
                            "               WHEN doituong.bhyt = 2 THEN 'Trẻ em' " +
                            "               WHEN doituong.bhyt = 3 THEN 'Miễn phí' " +
                            "               WHEN doituong.bhyt = 4 THEN 'Khám sức khoẻ' " +
                            "           END as doituong,chidinh.kqcdoan,donvi.tendv,chidinh.sogiuong,doituong.bhyt,chidinh.noitru, " +
                            "          (CASE WHEN chidinh.noitru = 0 THEN chidinh.maphong ELSE chidinh.buong END) AS maphong " +
                            " FROM " + ClsTableName.PsTeBaoTuCung + " tc " +
                            "       LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh ON tc.mabn = chidinh.mabn AND tc.makb = chidinh.makb AND tc.macls = chidinh.macls AND tc.ngaykcb = chidinh.ngaykcb " +
                            "       LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
                            "       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai " +
                            "       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv " +
                            "       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
                            "       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                            " WHERE    chidinh.ngaykcb::date = :ngaylv::date AND           cls.maloai = 'TC' AND           chidinh.mabn = :mabn AND           chidinh.makb = :makb AND           chidinh.xoa = 0 " + sql2 + " ORDER BY loaicls.maloai,chidinh.ngaykcb ASC ";
                // thangkt and namkt are passed even when sql2 holds no placeholder for them.
                object[,] param = {
                                    {"ngaylv",ngaylv},
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"thangkt",thangkt},
                                    {"namkt",namkt}
                                  };
                // The WHERE conditions on chidinh columns drop result rows without a matching
                // order, so each returned row pairs a result row with its order. ngaylv is
                // compared by calendar day only through the ::date casts, and rows come back
                // sorted by type code, then by ngaykcb ascending.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lấy chi tiết tb tử cung 2
        /// </summary>
        public DataTable GetChiTietTC2(string mabn, string makb, DateTime ngaylv, string thangkt, string namkt)
        {
            // Repeats GetChiTiet step for step for the second result table. The window logic and
            // the parameters are identical; only the query source and the type filter differ.
            dt = new DataTable();
            string thangin = "(";
            string namin = "";
            SystemAdapter systemAdapter = new SystemAdapter();
            int sothang = 2;
            string tknoitru = systemAdapter.GetData("tknoitru", 4)?.ToString() ?? "";

            if (tknoitru.Trim().Equals("0"))
            {
                thangin = thangin + ":thangkt)";
                namin = "(:namkt)";
            }
            else
            {
                // Same two-month window as in GetChiTiet. The leading "0" lets an empty thangkt or
                // namkt parse as 0.
                int thang = Convert.ToInt32("0" + thangkt);
                int nam = Convert.ToInt32("0" + namkt);
                int namtruoc = nam;
                // thangkt "12" with namkt "2023" gives thangin ('12','11') and namin ('2023'),
                // because the loop never reaches month 0.
                while (sothang > 0)
                {
                    string sthang = thang + "";
                    sthang = sthang.PadLeft(2, '0');
                    thangin = thangin + "'" + sthang + "',";
                    thang--;
                    if (thang == 0)
                    {
                        thang = 12;
                        namtruoc--;
                    }
                    sothang--;
                }
                if (thangin.Length > 0)
                {
                    thangin = thangin.Substring(0, thangin.Length - 1) + ")";
                }
                if (nam == namtruoc)
                {
                    namin = "('" + nam + "')";
                }
                else
                {
                    namin = "('" + nam + "','" + namtruoc + "')";
                }
            }

            NgayLVAdapter objNgayLVAdapter = new NgayLVAdapter();
            // As in GetChiTiet, the lists are part of the SQL text, and the parameters below are
            // used only when the lists are placeholders or the single-month filter applies.
            string sql2 = " AND chidinh.thangkt IN " + thangin + " AND chidinh.namkt IN " + namin + "";
            if (!objNgayLVAdapter.CheckNgay2Thang(ngaylv))
            {
                // Same single-month replacement as in GetChiTiet, taking precedence over either
                // list form built above.
                sql2 = " AND chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt";
            }
            try
            {
                // Unlike GetChiTiet, this query reads current.pstebaotucung2 and filters on loai
                // 'TC2'.
                string sql = " SELECT   chidinh.mabn,chidinh.makb,chidinh.macls,cls.tencls,chidinh.ngaykcb,chidinh.dichvu, " +
                            "          CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '' ELSE chidinh.manv END as manv,chidinh.id, " +
                            "          CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'BỆNH NHÂN YÊU CẦU' ELSE (nhanvien.holot || ' ' || nhanvien.ten) END as tennv, " +
                            "          loaicls.maloai,loaicls.tenloai,chidinh.dath,chidinh.miengiam,chidinh.dathu,chidinh.thanhtien, " +
                            "          CASE " +
                            "               WHEN doituong.bhyt = 0 THEN 'Thu phí' " +
                            "               WHEN doituong.bhyt = 1 THEN 'Bảo hiểm y tế' " +
                            "               WHEN doituong.bhyt = 2 THEN 'Trẻ em' " +
                            "               WHEN doituong.bhyt = 3 THEN 'Miễn phí' " +
                            "               WHEN doituong.bhyt = 4 THEN 'Khám sức khoẻ' " +
                            "           END as doituong,chidinh.kqcdoan,donvi.tendv,chidinh.sogiuong,doituong.bhyt,chidinh.noitru, " +
                            "          (CASE WHEN chidinh.noitru = 0 THEN chidinh.maphong ELSE chidinh.buong END) AS maphong " +
                            " FROM current.pstebaotucung2 tc " +
                            "       LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh ON tc.mabn = chidinh.mabn AND tc.makb = chidinh.makb AND tc.macls = chidinh.macls AND tc.ngaykcb = chidinh.ngaykcb " +
                            "       LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
                            "       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai " +
                            "       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv " +
                            "       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
                            "       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                            " WHERE    chidinh.ngaykcb::date = :ngaylv::date AND           cls.maloai = 'TC2' AND           chidinh.mabn = :mabn AND           chidinh.makb = :makb AND           chidinh.xoa = 0 " + sql2 + " ORDER BY loaicls.maloai,chidinh.ngaykcb ASC ";
                object[,] param = {
                                    {"ngaylv",ngaylv},
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"thangkt",thangkt},
                                    {"namkt",namkt}
                                  };
                // Returns the same columns as GetChiTiet, in the same order.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Kiểm tra bảng current.pstebaotucung có tồn tại không
        /// </summary>
        public bool CheckTable()
        {
            // Counts rows in information_schema.tables for the name pstebaotucung in schema
            // current. The name is written literally in the query rather than taken from
            // ClsTableName.
            bool bRs = false;

            string sql = " SELECT COUNT(table_name) " +
                         " FROM information_schema.tables " +
                         " WHERE table_name = 'pstebaotucung' and table_schema = 'current';";

            try
            {
                // A leading "0" is added so a null scalar parses as 0 instead of throwing. Only
                // the table in the current schema is counted.
                int count = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql));
                // Any count above zero gives true. PostgreSQL's information_schema.tables lists
                // only tables the current user has some privilege on, so a table the user cannot
                // access reads as missing.
                if (count > 0)
                {
                    bRs = true;
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return bRs;
        }
    }
}
