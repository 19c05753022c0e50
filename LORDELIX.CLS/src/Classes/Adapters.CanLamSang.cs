/*
 * Writes one current.chidinhcls row for each row of pdata, and all of them share a single
 * transaction on this.Conn. Fields that apply to the whole stay, such as the diagnosis, the dates
 * and the doctor, come from the arguments and are the same on every row. The columns named in cot
 * are read from the current DataRow. If any insert or value conversion fails, every row inserted
 * so far is rolled back and the exception goes to the caller.
 */
using System;
using System.Data;
using Npgsql;

namespace LORDELIX.CLS.Classes
{
    public partial class Adapters
    {
        /// <summary>
        /// Saves the pending orders (rows of xfrmCLS's order list) of one inpatient stay in current.chidinhcls,
        /// in one transaction: the stay, diagnosis, dates and doctor come from the arguments, the test,
        /// quantity, prices and flags from each row. Each order's idchidinh is pidchidinh.macls.
        /// </summary>
        public void insertCanLamSang(string pmabn, string pmaba, string pmakb, int pnoitru, string pmadt, string pmadv, string pmadv_dichvu,
            string pmaphong, DateTime pngaylap, string pmanv, string ptaikhoan, string ptenmay, string pthangkt, string pnamkt,
            string pmaicd, string pkqcdoan, string pmaicdp, string pkqcdoanp, string pmathe, string piddienbien, int pdathu,
            DateTime pngayth, string pbuong, string pgiuong, int ptoacon, string pmacon, string pidchidinh, DataTable pdata)
        {
            // The column list and the placeholder list are both built from this array, so they
            // stay in the same order. A name added here also needs a matching pdata column, unless
            // the code that reads the values maps it to another column.
            string[] cot = { "macls", "soluong", "dongia", "giabh", "thanhtien", "thanhtienmg", "miengiam", "ptmiengiam", "dichvu",
                "bhyt", "thuphi", "chenhlech", "ktcao", "ldanh", "pttraituyen", "chiphint", "tile", "dath" };
            // ngaylap fills both ngaykcb and ngaycd, and tinhtrang and xoa are always written as
            // 0. The leading ':' plus Join(", :") turns the names into placeholders, for example
            // :macls, :soluong.
            string sql = " INSERT INTO current.chidinhcls (mabn, maba, makb, noitru, madt, madv, madv_dichvu, maphong, ngaykcb, ngaycd, ngayth, "
                       + "   manv, taikhoan, tenmay, thangkt, namkt, maicd, kqcdoan, maicdp, kqcdoanp, mathe, iddienbien, dathu, buong, sogiuong, "
                       + "   toacon, macon, idchidinh, giabhdm, tinhtrang, xoa, " + string.Join(", ", cot) + ") "
                       + " VALUES (:mabn, :maba, :makb, :noitru, :madt, :madv, :madv_dichvu, :maphong, :ngaylap, :ngaylap, :ngayth, "
                       + "   :manv, :taikhoan, :tenmay, :thangkt, :namkt, :maicd, :kqcdoan, :maicdp, :kqcdoanp, :mathe, :iddienbien, :dathu, :buong, :sogiuong, "
                       + "   :toacon, :macon, :idchidinh, :giabhdm, 0, 0, :" + string.Join(", :", cot) + ") ";
            NpgsqlTransaction trans = this.Conn.BeginTransaction();
            try
            {
                // When pdata has no rows, nothing is inserted and the empty transaction is
                // committed.
                foreach (DataRow r in pdata.Rows)
                {
                    // Each row gets a new command, but every command is bound to trans.
                    NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn, trans);
                    cmd.Parameters.AddWithValue("mabn", pmabn ?? "");
                    cmd.Parameters.AddWithValue("maba", pmaba ?? "");
                    cmd.Parameters.AddWithValue("makb", pmakb ?? "");
                    cmd.Parameters.AddWithValue("noitru", pnoitru);
                    // Only madt and mathe are trimmed, and any null argument is sent as "".
                    cmd.Parameters.AddWithValue("madt", (pmadt ?? "").Trim());
                    cmd.Parameters.AddWithValue("madv", pmadv ?? "");
                    cmd.Parameters.AddWithValue("madv_dichvu", pmadv_dichvu ?? "");
                    cmd.Parameters.AddWithValue("maphong", pmaphong ?? "");
                    cmd.Parameters.AddWithValue("ngaylap", pngaylap);
                    cmd.Parameters.AddWithValue("ngayth", pngayth);
                    cmd.Parameters.AddWithValue("manv", pmanv ?? "");
                    cmd.Parameters.AddWithValue("taikhoan", ptaikhoan ?? "");
                    cmd.Parameters.AddWithValue("tenmay", ptenmay ?? "");
                    cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                    cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                    cmd.Parameters.AddWithValue("maicd", pmaicd ?? "");
                    cmd.Parameters.AddWithValue("kqcdoan", pkqcdoan ?? "");
                    cmd.Parameters.AddWithValue("maicdp", pmaicdp ?? "");
                    cmd.Parameters.AddWithValue("kqcdoanp", pkqcdoanp ?? "");
                    cmd.Parameters.AddWithValue("mathe", (pmathe ?? "").Trim());
                    cmd.Parameters.AddWithValue("iddienbien", piddienbien ?? "");
                    cmd.Parameters.AddWithValue("dathu", pdathu);
                    cmd.Parameters.AddWithValue("buong", pbuong ?? "");
                    cmd.Parameters.AddWithValue("sogiuong", pgiuong ?? "");
                    cmd.Parameters.AddWithValue("toacon", ptoacon);
                    cmd.Parameters.AddWithValue("macon", pmacon ?? "");
                    // A null pidchidinh gives an id such as ".XN01".
                    cmd.Parameters.AddWithValue("idchidinh", (pidchidinh ?? "") + "." + r["macls"]);
                    // A DBNull giabhdm becomes "" through DBNull.ToString, and the value is sent
                    // as text.
                    cmd.Parameters.AddWithValue("giabhdm", r["giabhdm"]?.ToString() ?? "");
                    foreach (string c in cot)
                    {
                        // tile is read from column tile2 and dongia from giadan. Every other name
                        // reads the column of the same name, and a column that does not exist
                        // throws.
                        object v = c == "tile" ? r["tile2"] : c == "dongia" ? r["giadan"] : r[c];
                        // macls is sent as text, and everything else as decimal. A bool becomes 1
                        // or 0 and DBNull becomes 0. A value that cannot be converted throws.
                        if (c == "macls") cmd.Parameters.AddWithValue(c, v?.ToString() ?? "");
                        else cmd.Parameters.AddWithValue(c, v is bool ? ((bool)v ? 1m : 0m) : Convert.ToDecimal(v == DBNull.Value ? 0 : v));
                    }
                    cmd.ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back undoes the rows already inserted, so no part of the order list is
                // saved.
                trans.Rollback();
                throw ex;
            }
        }
    }
}
