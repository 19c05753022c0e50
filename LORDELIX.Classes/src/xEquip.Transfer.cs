/*
 * Records the transfer of an asset as one transaction. A voucher row in equip.hdxnct takes its
 * value from equip.dmtaisan, the asset is reassigned to the receiving department, and the voucher
 * counter in equip.capsoct is set to pstt. The counter row is updated if it exists for that month,
 * year and type, and inserted otherwise.
 */
using System;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xEquip
    {
        /// <summary>
        /// Saves a transfer voucher (equip.hdxnct, loaixn as given) moving the asset from the using
        /// department to the receiving one, takes its number in equip.capsoct and moves the asset.
        /// </summary>
        public void insertDieuChuyenTS(string psohd, string pstt, string pmats, string pmadvsd, string pmadvcd, string pghichu, string psonb,
            string pthangkt, string pnamkt, string ploaixn, string ptenmay, string ptaikhoan)
        {
            NpgsqlTransaction trans = this.Conn.BeginTransaction();
            try
            {
                // Both madv and madvbd receive the using department. The asset's value fills both
                // giavat and thanhtien, with soluong fixed at 1.
                string sql = " INSERT INTO equip.hdxnct (sohd, sonb, ngaylap, loaixn, mats, madv, madvbd, makh, ghichu, soluong, giavat, thanhtien, xoa, thangkt, namkt, tenmay, taikhoan) "
                           + " SELECT :sohd, :sonb, LOCALTIMESTAMP, :loaixn, :mats, :madvbd, :madvbd, :makh, :ghichu, 1, giavat, giavat, 0, :thangkt, :namkt, :tenmay, :taikhoan "
                           + " FROM equip.dmtaisan WHERE mats = :mats ; "
                           + " UPDATE equip.dmtaisan SET madv = :makh WHERE mats = :mats ; ";
                // The check runs inside trans, so it sees the same state as the statements it
                // chooses between.
                if (SelectCapsoCT(pthangkt, pnamkt, ploaixn, trans))
                    sql += " UPDATE equip.capsoct SET stt = :stt WHERE thangkt = :thangkt AND namkt = :namkt AND loaixn = :loaixn ; ";
                else
                    sql += " INSERT INTO equip.capsoct (thangkt, namkt, loaixn, stt) VALUES (:thangkt, :namkt, :loaixn, :stt) ; ";
                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn, trans);
                // Null arguments are sent as empty strings.
                cmd.Parameters.AddWithValue("sohd", psohd ?? "");
                cmd.Parameters.AddWithValue("sonb", psonb ?? "");
                cmd.Parameters.AddWithValue("loaixn", ploaixn ?? "");
                cmd.Parameters.AddWithValue("mats", pmats ?? "");
                cmd.Parameters.AddWithValue("madvbd", pmadvsd ?? "");
                // makh holds the receiving department; it also becomes the asset's new madv.
                cmd.Parameters.AddWithValue("makh", pmadvcd ?? "");
                cmd.Parameters.AddWithValue("ghichu", pghichu ?? "");
                cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
                cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
                cmd.Parameters.AddWithValue("tenmay", ptenmay ?? "");
                cmd.Parameters.AddWithValue("taikhoan", ptaikhoan ?? "");
                // Prefixing "0" turns null or "" into 0 and "15" into 15; text like "-3" becomes
                // "0-3" and throws here, inside the try.
                cmd.Parameters.AddWithValue("stt", Convert.ToDecimal("0" + pstt));
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Undoes the voucher, the asset move and the counter together before rethrowing.
                trans.Rollback();
                throw ex;
            }
        }
    }
}
