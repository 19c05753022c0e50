/*
 * Maintains the team rows of a procedure in current.ekippt, keyed by an id that also links a row
 * in current.chidinhcls. Each Insert and Delete comes in two forms. The forms that take a
 * transaction only run their statement and leave commit or rollback to the caller. The other forms
 * open a Serializable transaction on ClsConnection.conn, keep it in the trans field, commit, or on
 * NpgsqlException roll back and rethrow. The full Delete can also clear the id on the request row
 * and call PhauThuatAdapter, and it writes a log entry through NhatKyAdapter, all in the same
 * transaction.
 */
using System;
using System.Data;
using Npgsql;
using LibraryApp;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class EkipAdapter
    {
        private NpgsqlConnection conn;
        private NpgsqlTransaction trans;
        private DataTable dt;

        /// <summary>
        /// Used only to construct the PhauThuatAdapter inside Delete.
        /// </summary>
        private string mabvbh = "";

        /// <summary>
        /// Created together with each EkipAdapter; Delete passes its own transaction to it, so the
        /// log row is committed or rolled back along with the deletion.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public EkipAdapter(string mabvbh)
        {
            conn = ClsConnection.conn;

            this.mabvbh = mabvbh;
        }

        /// <summary>
        /// Runs inside the caller's transaction and neither commits nor disposes it, so several
        /// members can be added with one commit.
        /// </summary>
        public void Insert(NpgsqlTransaction transaction, string manv, string loai, string id, string thangkt, string namkt, string mabn, string makb, string maba, string maloai, decimal phauthuat, decimal noitru, decimal tien)
        {
            string sql = " INSERT INTO current.ekippt " +
                             " (manv,loai,id,thangkt,namkt,mabn,makb,maba,maloai,phauthuat,noitru,tien) " +
                         " VALUES (:manv,:loai,:id,:thangkt,:namkt,:mabn,:makb,:maba,:maloai,:phauthuat,:noitru,:tien) ";

            object[,] param = 
            {
                {"manv",manv},{"loai",loai},{"id",id},{"thangkt",thangkt},{"namkt",namkt},
                {"mabn",mabn},{"makb",makb},{"maba",maba},{"maloai",maloai},
                {"phauthuat",phauthuat},{"noitru",noitru},{"tien",tien}
            };

            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }
        /// <summary>
        /// Same insert as the overload above, but it commits on its own in a new transaction.
        /// </summary>
        public void Insert(string manv, string loai, string id, string thangkt, string namkt, string mabn, string makb, string maba, string maloai, decimal phauthuat, decimal noitru, decimal tien)
        {
            string sql = " INSERT INTO current.ekippt " +
                             " (manv,loai,id,thangkt,namkt,mabn,makb,maba,maloai,phauthuat,noitru,tien) " +
                         " VALUES (:manv,:loai,:id,:thangkt,:namkt,:mabn,:makb,:maba,:maloai,:phauthuat,:noitru,:tien) ";

            object[,] param =
            {
                {"manv",manv},{"loai",loai},{"id",id},{"thangkt",thangkt},{"namkt",namkt},
                {"mabn",mabn},{"makb",makb},{"maba",maba},{"maloai",maloai},
                {"phauthuat",phauthuat},{"noitru",noitru},{"tien",tien}
            };

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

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
        }

        public void UpdateIDChiDinh(string mabn, string makb, string macls, DateTime ngaychidinh, string id)
        {
            // Matches ngaykcb with exact equality, including the time part, whereas the full
            // Delete compares only the date when it clears the id.
            string sql = " UPDATE current.chidinhcls " +
                         " SET id = :id " +
                         " WHERE  mabn = :mabn AND " +
                         "         makb = :makb AND " +
                         "         macls = :macls AND " +
                         "         ngaykcb = :ngaykcb ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] param = { { "id", id }, { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaychidinh } };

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
        }

        public void Delete(NpgsqlTransaction transaction, string id)
        {
            // Removes every team row with this id, whatever its manv, inside the caller's
            // transaction.
            string sql = " DELETE FROM current.ekippt " +
                         " WHERE id = :id ";

            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, new NpgsqlParameter("id", id));
        }

        /// <summary>
        /// Removes one member (id together with manv). When clearChiDinh is true, it also resets
        /// the id on the matching request row and has PhauThuatAdapter delete by id in the same
        /// transaction. The log entry is written in both cases, before the single commit.
        /// </summary>
        public void Delete(string mabn, string makb, string macls, DateTime ngaychidinh, string manv, string id, bool clearChiDinh, string taikhoan, string hotenbn, string tenmay)
        {
            string sql = " DELETE FROM current.ekippt " +
                         " WHERE    id = :id AND " +
                         "           manv = :manv ";

            string sql2 = " UPDATE current.chidinhcls " +
                         " SET id = ''" +
                         " WHERE  id = :id AND " +
                         "         mabn = :mabn AND " +
                         "         makb = :makb AND " +
                         "         macls = :macls AND " +
                         "         ngaykcb::date = :ngaykcb::date ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] param = { { "id", id }, { "manv", manv } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

                if (clearChiDinh)
                {
                    // ngaykcb is compared by date only, so a request saved with any time on that
                    // day and still carrying this id is reset to ''.
                    object[,] param2 = { { "id", id }, { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaychidinh } };

                    // Update EKIP ID
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));

                    // The shared trans is passed in so that this deletion commits or rolls back
                    // together with the team row removal.
                    PhauThuatAdapter phauthuat = new PhauThuatAdapter(mabvbh);
                    phauthuat.DeleteTransaction(id, trans);
                 }

                // Nhật Ký
                string noidung2 = hotenbn + "; MaCLS: " + macls + "; Chỉ định ngày: " + ngaychidinh.ToShortDateString() + " " + ngaychidinh.ToShortTimeString();
                // Records the member's details, the request code and the request date and time;
                // when clearChiDinh is false this is the only statement run after the DELETE.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa Ekip (từ sổ): id = [" + id + "]", "", "", "", "", "6", noidung2, trans);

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


        public DataTable GetData(string id)
        {
            dt = new DataTable();
            // Returns one row per member with the full name, loai in upper case, and tien (NULL
            // becomes 0). When phauthuat is NULL it is treated as 1, so pt is true; gm is true
            // only when phauthuat = 2. Rows are sorted by loai and then by manv.
            string sql = " SELECT   ekip.manv,(nv.holot || ' ' || nv.ten) AS hoten, " +
                          "          UPPER(ekip.loai) AS macv,cv.diengiai AS tencv, " +
                          "          COALESCE(tien,0) AS tien, " +
                          "          CASE WHEN COALESCE(phauthuat,1) = 1 THEN true ELSE false END AS pt, " +
                          "         CASE WHEN COALESCE(phauthuat,1) = 2 THEN true ELSE false END AS gm " +
                          " FROM current.ekippt ekip " +
                          "      LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv " +
                          "      LEFT JOIN current.dmcongviecphauthuat cv ON ekip.loai = cv.macongviec " +
                          " WHERE id = :id " +
                          " ORDER BY ekip.loai,ekip.manv ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("id", id));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

    }
}
