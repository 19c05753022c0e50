/*
 * Static helpers that build PostgreSQL statements as text, with single quotes doubled by Sql, and
 * run them through CmdPgSQL. They check, insert and update rows of xml130.psxml keyed by the
 * identifiers in a HoSoInfo. They also record signing events in badt_dhs.signs, read back the
 * newest file path, and send pg_notify messages. Insert and update first pass each code through
 * GetMaHasBHYT1, so a code is stored only when its catalogue row has bhyt = 1. The database
 * methods wrapped in try/catch log any failure through PgLogger.ToPGSQL and then throw the
 * exception it returns.
 */
using LORDELIX.DALCLS.image;
using LORDELIX.PublicCLS;
using OTH;
using OTH.ClsPostgres;
using OTH.Common;
using OTH.Entity.Enum.BHXH;
using OTH.Entity.HosBHXH.EGiamDinh;
using OTH.Entity.HosBHXH.GDHS;
using System;
using System.Data;
using System.Text;

namespace LORDELIX.XML4750
{
    public static class HOSODataAccess
    {
        /// <summary>
        /// Channel name for pg_notify; it is lowercased where it is used.
        /// </summary>
        private static string CHANEL = "xml4750";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null stays null and interpolates as empty text, giving ''.
        /// </summary>
        private static string Sql(string value) => value?.Replace("'", "''");

        public static void pg_notify(HoSoInfo HoSoInfo,FunctionName functionName)
        {
            try
            {
                // The function name and the whole record are serialized together as JSON and sent
                // as the notification payload. Sql escapes the payload because it is embedded as
                // the second quoted argument.
                string payload = new { functionName = functionName, hoso = HoSoInfo }.ToJsonNewtonSerialize();
                var sql = "";
                sql += $" SELECT pg_notify('{CHANEL.ToLower()}', '{Sql(payload)}')";
                CmdPgSQL.ExecuteSQL(sql);
            }
            catch (Exception ex)
            {

                // ToPGSQL writes the log row and returns the same exception, so the error is
                // recorded before it is thrown again.
                throw PgLogger.ToPGSQL(ex);
            }
        }
        public static bool CheckRowsPsxml(HoSoInfo HoSoInfo)
        {
            try
            {
                var sql = "";
                sql += $"SELECT mabn FROM xml130.psxml WHERE mabn = '{Sql(HoSoInfo.mabn)}' AND makb = '{Sql(HoSoInfo.makb)}'";
                // A non-null scalar means at least one row matches both mabn and makb.
                var maba = CmdPgSQL.ExecuteScalarSQL(sql);
                return (maba != null);
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public static bool InsertPsxml(HoSoInfo HoSoInfo, string macls = "", string mahh_thuoc = "", string mahh_vtyt = "")
        {
            try
            {
                // Codes without bhyt = 1 become empty here, so the insert stores '' for them.
                // macls is checked against current.dmcls, and drug and supply codes against
                // current.dmkho.
                macls = GetMaHasBHYT1(macls);
                mahh_thuoc = GetMaHasBHYT1(mahh_thuoc, "current.dmkho");
                mahh_vtyt = GetMaHasBHYT1(mahh_vtyt, "current.dmkho");
                var sql = $"INSERT INTO xml130.psxml (mabn, makb, maba, mabattconbh2, loaihosokcb, macls, mahh_thuoc, mahh_vtyt, ngay_checkin) VALUES";

                // ngay_checkin takes the server's current_timestamp. Success returns true, and
                // failure throws instead of returning false.
                sql += $"('{Sql(HoSoInfo.mabn)}', '{Sql(HoSoInfo.makb)}', '{Sql(HoSoInfo.maba)}', '{Sql(HoSoInfo.mabattconbh2)}', '{HoSoInfo.LoaiHoSoKCB}', '{Sql(macls)}','{Sql(mahh_thuoc)}','{Sql(mahh_vtyt)}', current_timestamp)"; // Ngày tạo
                CmdPgSQL.ExecuteSQL(sql);
                return true;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }


        /// <summary>
        /// Returns an empty input unchanged. Otherwise it returns the code only when its flag reads
        /// exactly "1". A missing row or a flag of 0 or NULL gives "", e.g. a macls whose bhyt is 0
        /// yields "".
        /// </summary>
        private static string GetMaHasBHYT1(string maclsORmahh, string table = "current.dmcls")
        {
            if (maclsORmahh.IsEmpty()) return maclsORmahh;

            string colum = "macls";
            if (table == "current.dmkho") colum = "mahh";
            // The lookup column is mahh for current.dmkho and macls for any other table. COALESCE
            // makes a NULL flag count as 0, and LIMIT 1 picks a single row if a code repeats.
            if (CmdPgSQL.GetString($"SELECT COALESCE(bhyt,0) FROM {table} WHERE {colum}='{Sql(maclsORmahh)}' LIMIT 1;") == "1") return maclsORmahh;
            else return "";
        }

        public static bool UpdatePsxml(HoSoInfo HoSoInfo, string macls = "", string mahh_thuoc = "", string mahh_vtyt = "")
        {
            try
            {
                macls = GetMaHasBHYT1(macls);
                mahh_thuoc = GetMaHasBHYT1(mahh_thuoc, "current.dmkho");
                mahh_vtyt = GetMaHasBHYT1(mahh_vtyt, "current.dmkho");

                // When all three codes end up empty, no statement is sent and the method still
                // reports success.
                if (macls + mahh_thuoc + mahh_vtyt == "") return true;
                var sql = "";
                sql += $" UPDATE xml130.psxml SET ";
                // Each column is filled only while it is NULL or empty, and a stored value is
                // kept. For example, existing 'A' with new 'B' stays 'A'.
                sql += $"      macls = CASE WHEN COALESCE(macls,'')='' THEN '{Sql(macls)}' ELSE macls END, ";
                sql += $"      mahh_thuoc = CASE WHEN COALESCE(mahh_thuoc,'')='' THEN '{Sql(mahh_thuoc)}' ELSE mahh_thuoc END, ";
                sql += $"      mahh_vtyt = CASE WHEN COALESCE(mahh_vtyt,'')='' THEN '{Sql(mahh_vtyt)}' ELSE mahh_vtyt END ";
                // COALESCE on the key columns lets a NULL column match a null or empty property.
                // Every row that matches all five keys is updated.
                sql += $" WHERE    COALESCE(mabn,'') = '{Sql(HoSoInfo.mabn)}' ";
                sql += $"      AND COALESCE(makb,'') = '{Sql(HoSoInfo.makb)}' ";
                sql += $"      AND COALESCE(maba,'') = '{Sql(HoSoInfo.maba)}' ";
                sql += $"      AND COALESCE(mabattconbh2,'') = '{Sql(HoSoInfo.mabattconbh2)}' ";
                sql += $"      AND COALESCE(loaihosokcb,'') = '{HoSoInfo.LoaiHoSoKCB}' ";
                CmdPgSQL.ExecuteSQL(sql);
                return true;

            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        /// <summary>
        /// Only for a maba starting with "N": bant = 1 in current.bnnoitru sets Y_lenh, and
        /// anything else, including no row, sets Y_lenh_NgoaiTru. Any other maba leaves LoaiHoSoKCB
        /// unchanged. There is no try/catch here, so errors reach the caller without being logged.
        /// </summary>
        public static void CheckBANT_TheoDot(HoSoInfo hoSoInfo)
        {
            if (hoSoInfo.IsNull()) return;
            if (hoSoInfo.maba.IsNotEmpty() && hoSoInfo.maba.startsWith("N"))
            {
                var bant = CmdPgSQL.GetString($"SELECT COALESCE(bant,0) FROM current.bnnoitru WHERE mabn='{Sql(hoSoInfo.mabn)}' AND makb='{Sql(hoSoInfo.makb)}' AND maba='{Sql(hoSoInfo.maba)}' LIMIT 1;");
                if (bant == "1") hoSoInfo.LoaiHoSoKCB = v_LoaiHoSoKCB.Y_lenh;
                else hoSoInfo.LoaiHoSoKCB = v_LoaiHoSoKCB.Y_lenh_NgoaiTru;
            }

        }

        public static bool InsertSignLog(HoSoInfo HoSoInfo, string module, string loaikyso, string trangthai, string taikhoan, string manv, string filepath, string response, string filedoctypecode, string request, string filename)
        {
            try
            {
                var sql = "INSERT INTO badt_dhs.signs (mabn, maba, makb, module, loaikyso, trangthai, taikhoan, manv, filepath, response, filedoctypecode, request, filename) VALUES";

                // Every text value is escaped with Sql before concatenation.
                sql += "('" + Sql(HoSoInfo.mabn) + "', '" + Sql(HoSoInfo.maba) + "', '" + Sql(HoSoInfo.makb) + "', '" + Sql(module) + "', '" + Sql(loaikyso) + "', '" + Sql(trangthai) + "'," +
                    "'" + Sql(taikhoan) + "','" + Sql(manv) + "', '" + Sql(filepath) + "','" + Sql(response) + "','" + Sql(filedoctypecode) + "','" + Sql(request) + "','" + Sql(filename) + "')";
                CmdPgSQL.ExecuteSQL(sql);
                return true;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public static string GetFilePath(HoSoInfo HoSoInfo, string loaikyso, string filename)
        {
            try
            {
                // Filters on patient, record, visit, signing type and file name, not module. It
                // returns the file path of the newest match by thoigianphatsinh.
                return CmdPgSQL.GetString("SELECT filepath FROM badt_dhs.signs WHERE mabn ='" + Sql(HoSoInfo.mabn) + "' AND maba = '" + Sql(HoSoInfo.maba) + "' AND makb = '" + Sql(HoSoInfo.makb)
                + "' AND loaikyso = '" + Sql(loaikyso) + "' AND filename = '" + Sql(filename) + "' ORDER BY thoigianphatsinh DESC LIMIT 1;");
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }
    }
}
