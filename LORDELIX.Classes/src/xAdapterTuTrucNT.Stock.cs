/*
 * Records ward-cabinet stock and voucher state on this.Conn within the caller's transaction.
 * AddTonKhoTuTruc inserts a new stock lot holding the received quantity, and CNNhanChungTu sets
 * the received and printed flags on a matching voucher. Neither method commits, so the caller owns
 * commit and rollback, and null string arguments are sent as empty strings.
 */
using System;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xAdapterTuTrucNT
    {
        /// <summary>Opens a new lot of the ward cabinet's stock with the quantity received.</summary>
        public void AddTonKhoTuTruc(string pMahh, decimal pGiaVat, decimal pGiaXuat, decimal pGiaBHYT, string pHandung, decimal pSoLuong,
            string pMaKhoTuTruc, string pthangkt, string pnamkt, NpgsqlTransaction pTrans)
        {
            // The one :soluong value fills both nhap and toncuoi, so the lot starts consistent
            // with toncuoi = tondau + nhap - xuat; for example, 10 received gives 0 + 10 - 0 = 10.
            string sql = " insert into " + xTables.pstonkho
                       + " (mahh, giavat, giaxuat, giabhyt, handung, madv, thangkt, namkt, tondau, nhap, xuat, toncuoi, xoa, khocp) "
                       + " values (:mahh, :giavat, :giaxuat, :giabhyt, :handung, :madv, :thangkt, :namkt, 0, :soluong, 0, :soluong, 0, '') ";
            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn, pTrans);
            cmd.Parameters.AddWithValue("mahh", pMahh ?? "");
            cmd.Parameters.AddWithValue("giavat", pGiaVat);
            cmd.Parameters.AddWithValue("giaxuat", pGiaXuat);
            cmd.Parameters.AddWithValue("giabhyt", pGiaBHYT);
            cmd.Parameters.AddWithValue("handung", pHandung ?? "");
            cmd.Parameters.AddWithValue("madv", pMaKhoTuTruc ?? "");
            cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
            cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
            cmd.Parameters.AddWithValue("soluong", pSoLuong);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Marks the cabinet's voucher received (nhanct 1, userin the receiver) or returned (nhanct 0,
        /// userin cleared), with its printed flag dain.
        /// </summary>
        public void CNNhanChungTu(string pLoaiXN, string pSoHD, int pNhanCT, int pDaIn, string pMaKhoTuTruc, string pUserNhan, string pUserTra,
            string pthangkt, string pnamkt, NpgsqlTransaction pTrans)
        {
            // Only undeleted vouchers count, with a null xoa treated as 0. If no row matches the
            // cabinet, period and number, nothing changes and no error is raised.
            string sql = " update " + xTables.chungtu + " set nhanct = :nhanct, dain = :dain, userin = :userin "
                       + " where sohd = :sohd and lower(loaixn) = :loaixn and makh = :makh and thangkt = :thangkt and namkt = :namkt "
                       + "   and coalesce(xoa,0) = 0 ";
            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn, pTrans);
            cmd.Parameters.AddWithValue("nhanct", pNhanCT);
            cmd.Parameters.AddWithValue("dain", pDaIn);
            // A return (nhanct 0) blanks userin whatever pUserNhan holds.
            cmd.Parameters.AddWithValue("userin", pNhanCT == 0 ? "" : (pUserNhan ?? ""));
            // The number is trimmed first, so " 123 " matches "123".
            cmd.Parameters.AddWithValue("sohd", (pSoHD ?? "").Trim());
            // loaixn is compared with lower(loaixn), so pLoaiXN must already be lower case to
            // match.
            cmd.Parameters.AddWithValue("loaixn", pLoaiXN ?? "");
            cmd.Parameters.AddWithValue("makh", pMaKhoTuTruc ?? "");
            cmd.Parameters.AddWithValue("thangkt", pthangkt ?? "");
            cmd.Parameters.AddWithValue("namkt", pnamkt ?? "");
            cmd.ExecuteNonQuery();
        }
    }
}
