/*
 * Reads and writes the current.dmxa4750 commune table through CmdPgSQL, quoting each string value
 * with DmDiaphuong4750_2Cap.EscapeSqlLiteral, which doubles single quotes. Every method catches
 * any exception and rethrows the result of PgLogger.ToPGSQL, so callers get that wrapped exception
 * rather than the original one.
 */
using LibraryApp;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using OTH.ClsPostgres;
using OTH.Common;

namespace LORDELIX.XML4750.Adapters
{
    public static class DmDiaPhuong4750Adapter
    {
        public static Boolean CheckDmxa4750(String id)
        {
            try
            {
                String sSQL = "";
                sSQL += "SELECT id FROM current.dmxa4750 WHERE id = '" + DmDiaphuong4750_2Cap.EscapeSqlLiteral(id) + "' ";

                // Any non-null scalar counts as a found row, so a missing id gives false rather
                // than an exception.
                Object obj = CmdPgSQL.ExecuteScalarSQL(sSQL);
                return obj != null;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public static Boolean InsertAndUpdateDmxa4750(String sSQL)
        {
            try
            {
                // The statement runs exactly as given, so callers build and quote it themselves;
                // true comes back only when no exception occurs.
                CmdPgSQL.ExecuteSQL(sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public static DataTable getDmxa4750(int loai = 0)
        {
            try
            {
                String matinh = ClsThamSo.GetThamSo("matinh");
                String sSQL = "";
                sSQL += " SELECT matinh, tentinh, maxa, tenxa, mahuyen, tenhuyen, viettat, ";
                // A row is labelled in-province when its province code matches the "matinh"
                // setting or its province name equals the dmdiaphuong.trongtinh setting, ignoring
                // case; the numeric prefixes let a text sort put in-province rows first.
                sSQL += "        CASE WHEN (matinh = '" + DmDiaphuong4750_2Cap.EscapeSqlLiteral(matinh) + "' OR UPPER(tentinh)=UPPER('" + DmDiaphuong4750_2Cap.EscapeSqlLiteral(DmDiaphuong4750_2Cap.ts_dmdiaphuong_trongtinh) + "')) THEN '1. Trong tỉnh' ELSE '2. Ngoài tỉnh' END AS pvung ";
                sSQL += " FROM current.dmxa4750 ";
                // COALESCE treats a null loai as 0, so the default loai of 0 returns rows whose
                // loai is 0 or null.
                sSQL += String.Format(" WHERE COALESCE(loai,0)={0} ", loai);
                return CmdPgSQL.GetDataTable(sSQL);
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public static Boolean UpdateVietTat(String viettat, String id)
        {
            try
            {
                String sSQL = "UPDATE current.dmxa4750 SET ";
                sSQL += "viettat = '" + DmDiaphuong4750_2Cap.EscapeSqlLiteral(viettat) + "' WHERE id = '" + DmDiaphuong4750_2Cap.EscapeSqlLiteral(id) + "'";
                CmdPgSQL.ExecuteSQL(sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }

        }
    }
}
