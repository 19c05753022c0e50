/*
 * Writes queue-call records to PostgreSQL tables in the current schema over an open connection
 * supplied by the caller. DelMonitor deletes monitor rows that match mabn, makb, phankhu and a
 * module name. GoiBenh unpacks an EnumGoiBenh into InsGoiBenh. InsGoiBenh inserts a goibenh row
 * inside its own transaction, and when the module string is empty it also updates monitor status
 * in the same command. Failures reach the caller as exceptions, and InsGoiBenh rolls back first.
 */
using Npgsql;
using System;

namespace LORDELIX.GoiBenh
{
    public class DHGoiBenh
    {
        /// <summary>
        /// Members are matched as text: DelMonitor binds pModule.ToString(), so Module.Fees matches
        /// "Fees", not 2, and renaming a member changes which rows match.
        /// </summary>
        public enum Module
        {
            Register = 0,
            Prescription = 1,
            Fees = 2,
            Laboratory = 3,
            Diagnose = 4,
            Printer = 5,
            Treatment = 6
        }
        public static NpgsqlCommand cmd;
        public static NpgsqlTransaction trans;
        public static bool DelMonitor(string pMabn, string pMakb, string pPhanKhu, Module pModule, NpgsqlConnection pConn)
        {
            bool result = false;
            try
            {
                string pSQL = "";
                pSQL += " delete from current.monitor";
                pSQL += " where mabn = :mabn";
                pSQL += " and makb = :makb";
                pSQL += " and phankhu = :phankhu";
                pSQL += " and module = :module";
                NpgsqlCommand cmd = new NpgsqlCommand(pSQL, pConn);
                // Null arguments become empty strings, so a null matches only rows whose column is
                // '' and never rows holding SQL NULL.
                cmd.Parameters.Add(new NpgsqlParameter("mabn", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pMabn ?? "";
                cmd.Parameters.Add(new NpgsqlParameter("makb", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pMakb ?? "";
                cmd.Parameters.Add(new NpgsqlParameter("phankhu", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pPhanKhu ?? "";
                cmd.Parameters.Add(new NpgsqlParameter("module", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pModule.ToString();
                // The affected-row count is ignored, so true comes back even when no row matched;
                // a failure throws rather than returning false.
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        public static void GoiBenh(Classes.EnumGoiBenh values, NpgsqlConnection conn)
        {
            int sott = values.Sott, sophong = values.Sophong, loaphat = values.Loaphat;
            string module = values.Module;
            int tuso = values.Tuso;
            string tiento = values.Tiento, hauto = values.Hauto;
            // The bool result is discarded here; errors still reach the caller as exceptions.
            InsGoiBenh(sott, sophong, loaphat, module, tuso, tiento, hauto, conn);
        }
        public static bool InsGoiBenh(int pSott, int pSoPhong, int pLoaPhat, string pModule, int pTuso, string pTiento, string pHauto, NpgsqlConnection pConn)
        {
            bool result = false;
            // The connection must already be open with no other active transaction; the insert and
            // any monitor updates commit or roll back together.
            NpgsqlTransaction trans = pConn.BeginTransaction();
            try
            {
                string pSQL = " insert into current.goibenh (sott, sophong, loaphat, module, tuso, tiento, hauto) " +
                                " values (:sott, :sophong, :loaphat, :module, :tuso, :tiento, :hauto)";
                // Only an empty string, not null, appends the monitor updates. Example: with sott
                // 12 and sophong 3, the row with sott 12 is set to '1' at ban 3, and then any
                // earlier sott still at '1' for ban 3 becomes '2'.
                if (pModule == "")
                {
                    pSQL += "; update current.monitor set trangthai = '1', ban = :sophong WHERE sott = :sott AND phankhu = :phankhu;";
                    pSQL += "  update current.monitor set trangthai = '2' WHERE trangthai = '1' AND ban = :sophong AND phankhu = :phankhu AND sott < :sott ";
                }
                NpgsqlCommand cmd = new NpgsqlCommand(pSQL, pConn, trans);
                cmd.Parameters.Add(new NpgsqlParameter("sott", NpgsqlTypes.NpgsqlDbType.Integer)).Value = pSott;
                cmd.Parameters.Add(new NpgsqlParameter("sophong", NpgsqlTypes.NpgsqlDbType.Integer)).Value = pSoPhong;
                cmd.Parameters.Add(new NpgsqlParameter("loaphat", NpgsqlTypes.NpgsqlDbType.Integer)).Value = pLoaPhat;
                // phankhu is the text of pLoaPhat, so loaphat 2 matches monitor rows whose phankhu
                // is '2'.
                cmd.Parameters.Add(new NpgsqlParameter("phankhu", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pLoaPhat.ToString();
                cmd.Parameters.Add(new NpgsqlParameter("module", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pModule;
                // A tuso of 0 is stored as SQL NULL, so 0 cannot be told apart from no value in
                // the table.
                if (pTuso == 0)
                {
                    cmd.Parameters.Add(new NpgsqlParameter("tuso", NpgsqlTypes.NpgsqlDbType.Integer)).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add(new NpgsqlParameter("tuso", NpgsqlTypes.NpgsqlDbType.Integer)).Value = pTuso;
                }
                cmd.Parameters.Add(new NpgsqlParameter("tiento", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pTiento;
                cmd.Parameters.Add(new NpgsqlParameter("hauto", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pHauto;
                cmd.ExecuteNonQuery();
                trans.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // Rolls back the insert and both updates as one unit before the exception
                // continues to the caller.
                trans.Rollback();
                throw ex;
            }
            return result;
        }
    }
}
