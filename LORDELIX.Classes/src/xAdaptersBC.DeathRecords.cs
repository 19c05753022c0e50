/*
 * Writes two kinds of records through the shared connection Conn, with every statement enlisted in
 * the caller's transaction pTrans so the caller decides whether to commit or roll back. Insert
 * writes a ward-cabinet voucher header to current.chungtu, then one current.pshdxn row per detail
 * line, and can pass each line to CNTonKhoTuTruc. The death-report helpers build their SQL text
 * and parameter names from one column list, cotTuVong, so column order and argument order must
 * stay in step. Cause-of-death rows go to current.psnguyennhantv, and updateBNNoiTruTV records the
 * death on the inpatient row.
 */
using System;
using System.Data;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        #region Chứng từ xuất khác tủ trực

        /// <summary>
        /// Writes a voucher of the ward cabinet: its header in chungtu (when trungchungtu the voucher
        /// may already stand, and its header is then updated) and its lines in pshdxn; with updatehh
        /// each line is also issued from the cabinet's stock. Lines marked trangthai "2" are skipped.
        /// </summary>
        public void Insert(bool trungchungtu, bool updatehh, string stt, string sohd, string loaixn, DateTime ngayhd, string madv, object thanhtien,
            string ghichu, string tutruc, object toatutruc, string tenmay, string taikhoan, string thangkt, string namkt, DataTable chitiet,
            string khocp, string khocpcha, string makh, DateTime giolap, NpgsqlTransaction pTrans)
        {
            // The UPDATE keys the header on sohd, case-insensitive loaixn, thangkt and namkt, and
            // skips rows whose xoa is set, so a logically deleted voucher with the same number is
            // not revived and a new header row is inserted instead.
            string sql = " UPDATE current.chungtu SET ngayhd = :ngayhd, madv = :madv, makh = :makh, thanhtien = :thanhtien, ghichu = :ghichu, "
                       + "   tutruc = :tutruc, toatutruc = :toatutruc, khole = :khole, khochan = :khochan, tenmay = :tenmay, taikhoan = :taikhoan "
                       + " WHERE sohd = :sohd AND lower(loaixn) = lower(:loaixn) AND thangkt = :thangkt AND namkt = :namkt AND coalesce(xoa,0) = 0 ";
            NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn, pTrans);
            cmd.Parameters.AddWithValue("sohd", sohd ?? "");
            cmd.Parameters.AddWithValue("loaixn", loaixn ?? "");
            cmd.Parameters.AddWithValue("ngayhd", ngayhd);
            // giolap is bound although the UPDATE never uses it, because the same command and its
            // parameters are reused for the INSERT below, where giolap fills both ngaylap and
            // giolap.
            cmd.Parameters.AddWithValue("giolap", giolap);
            cmd.Parameters.AddWithValue("madv", madv ?? "");
            cmd.Parameters.AddWithValue("makh", makh ?? "");
            // Prefixing "0" turns a null or empty total into "0", so a missing total is stored as
            // 0; a value of 125.5 becomes "0125.5", which parses as 125.5.
            cmd.Parameters.AddWithValue("thanhtien", Convert.ToDecimal("0" + thanhtien));
            cmd.Parameters.AddWithValue("ghichu", ghichu ?? "");
            cmd.Parameters.AddWithValue("tutruc", tutruc ?? "");
            cmd.Parameters.AddWithValue("toatutruc", toatutruc?.ToString() ?? "");
            cmd.Parameters.AddWithValue("khole", khocp ?? "");
            cmd.Parameters.AddWithValue("khochan", khocpcha ?? "");
            cmd.Parameters.AddWithValue("tenmay", tenmay ?? "");
            cmd.Parameters.AddWithValue("taikhoan", taikhoan ?? "");
            cmd.Parameters.AddWithValue("thangkt", thangkt ?? "");
            cmd.Parameters.AddWithValue("namkt", namkt ?? "");
            // With trungchungtu false the || short-circuits, the UPDATE never runs and the header
            // is inserted directly; with it true, the INSERT runs only when the UPDATE matched no
            // row.
            if (!trungchungtu || cmd.ExecuteNonQuery() == 0)
            {
                // A new header starts with dain, nhanct and xoa all at 0.
                cmd.CommandText = " INSERT INTO current.chungtu (sohd, loaixn, ngayhd, ngaylap, giolap, madv, makh, thanhtien, ghichu, tutruc, toatutruc, "
                                + "   khole, khochan, tenmay, taikhoan, thangkt, namkt, dain, nhanct, xoa) "
                                + " VALUES (:sohd, :loaixn, :ngayhd, :giolap, :giolap, :madv, :makh, :thanhtien, :ghichu, :tutruc, :toatutruc, "
                                + "   :khole, :khochan, :tenmay, :taikhoan, :thangkt, :namkt, 0, 0, 0) ";
                cmd.ExecuteNonQuery();
            }

            // The line INSERT reuses every header parameter still bound on cmd, and only the
            // per-line ones are added in the loop; the line total is bound as thanhtienl so it
            // does not collide with the header's thanhtien parameter.
            cmd.CommandText = " INSERT INTO current.pshdxn (stt, sohd, loaixn, ngayhd, ngaylap, giolap, madv, makh, mahh, giavat, giaban, giabhyt, handung, "
                            + "   visa, solo, soluong, thanhtien, tutruc, toatutruc, khole, khochan, tenmay, taikhoan, thangkt, namkt, dain, nhanct, xoa) "
                            + " VALUES (:sttl, :sohd, :loaixn, :ngayhd, :giolap, :giolap, :madv, :makh, :mahh, :giavat, :giaban, :giabhyt, :handung, "
                            + "   :visa, :solo, :soluong, :thanhtienl, :tutruc, :toatutruc, :khole, :khochan, :tenmay, :taikhoan, :thangkt, :namkt, 0, 0, 0) ";
            foreach (DataRow r in chitiet.Rows)
            {
                // A null or DBNull trangthai yields an empty string, so that line is still
                // written; only the exact string "2" is skipped, and a skipped line also gets no
                // stock update.
                if ((r["trangthai"]?.ToString() ?? "") == "2") continue;
                // soluong, giaban and giavat are converted without the "0" prefix, so these cells
                // must hold values; Convert.ToDecimal throws InvalidCastException on DBNull.
                decimal soluong = Convert.ToDecimal(r["soluong"]);
                decimal giaban = Convert.ToDecimal(r["giaban"]);
                cmd.Parameters.AddWithValue("sttl", Convert.ToDecimal("0" + r["stt"]));
                cmd.Parameters.AddWithValue("mahh", r["mahh"]?.ToString() ?? "");
                cmd.Parameters.AddWithValue("giavat", Convert.ToDecimal(r["giavat"]));
                cmd.Parameters.AddWithValue("giaban", giaban);
                cmd.Parameters.AddWithValue("giabhyt", Convert.ToDecimal("0" + r["giabhyt"]));
                cmd.Parameters.AddWithValue("handung", r["handung"]?.ToString() ?? "");
                cmd.Parameters.AddWithValue("visa", r["visa"]?.ToString() ?? "");
                cmd.Parameters.AddWithValue("solo", r["solo"]?.ToString() ?? "");
                cmd.Parameters.AddWithValue("soluong", soluong);
                // The line total is rounded to two places with midpoints away from zero: 3 × 1.255
                // = 3.765 becomes 3.77, where banker's rounding would give 3.76.
                cmd.Parameters.AddWithValue("thanhtienl", Math.Round(soluong * giaban, 2, MidpointRounding.AwayFromZero));
                cmd.ExecuteNonQuery();
                // The per-line parameters are removed after each insert so the next row can add
                // them again under the same names instead of piling up duplicates in the
                // collection.
                foreach (string p in new[] { "sttl", "mahh", "giavat", "giaban", "giabhyt", "handung", "visa", "solo", "soluong", "thanhtienl" })
                    cmd.Parameters.Remove(cmd.Parameters[p]);
                // The stock call runs after the line row is inserted and receives the raw giavat
                // and giaban cell values, together with the already-converted quantity.
                if (updatehh)
                    CNTonKhoTuTruc(sohd, r["mahh"]?.ToString() ?? "", r["giavat"], r["giaban"], r["handung"]?.ToString() ?? "", soluong, tutruc, thangkt, namkt, pTrans);
            }
        }

        #endregion

        #region Phiếu tử vong TT24

        /// <summary>
        /// This order must match the order of the arguments after makb in addPSTuVong and
        /// updPSTuVong, because tuVongCommand pairs values with these names by position: 24 names
        /// for 24 values.
        /// </summary>
        static readonly string[] cotTuVong = { "loai", "loaivv", "songayvm", "songayicu", "cannang", "tvtai", "cophauthuat", "ngayphauthuat",
            "cogiamdinhpy", "nntv", "hinhthuctv", "noitv", "noitv_khac", "dathai", "sinhnon", "sogiosong", "tuoithai", "cannang_sosinh",
            "tuoime", "tvkhimangthai", "co_tvkhimangthai", "mangthai_gaytv", "lydopt", "tvsosinh" };

        private void addPSTuVong(string mabn, string maba, string makb, string loai, string loaivv, decimal songayvm, decimal songayicu, decimal cannang, decimal tvtai, decimal cophauthuat, DateTime ngayphauthuat, decimal cogiamdinhpy, decimal nntv, decimal hinhthuctv, decimal noitv, string noitv_khac, decimal dathai, decimal sinhnon, decimal sogiosong, decimal tuoithai, decimal cannang_sosinh, decimal tuoime, decimal tvkhimangthai, decimal co_tvkhimangthai, decimal mangthai_gaytv, string lydopt, decimal tvsosinh, NpgsqlTransaction pTrans)
        {
            // The literal ":" before the join prefixes the first name, and joining with ", :"
            // prefixes each later one, giving ":loai, :loaivv, …".
            string sql = " INSERT INTO current.pstuvong (mabn, maba, makb, " + string.Join(", ", cotTuVong) + ") "
                       + " VALUES (:mabn, :maba, :makb, :" + string.Join(", :", cotTuVong) + ") ";
            tuVongCommand(sql, pTrans, mabn, maba, makb, loai, loaivv, songayvm, songayicu, cannang, tvtai, cophauthuat, ngayphauthuat, cogiamdinhpy, nntv, hinhthuctv, noitv, noitv_khac, dathai, sinhnon, sogiosong, tuoithai, cannang_sosinh, tuoime, tvkhimangthai, co_tvkhimangthai, mangthai_gaytv, lydopt, tvsosinh);
        }

        private void updPSTuVong(string mabn, string maba, string makb, string loai, string loaivv, decimal songayvm, decimal songayicu, decimal cannang, decimal tvtai, decimal cophauthuat, DateTime ngayphauthuat, decimal cogiamdinhpy, decimal nntv, decimal hinhthuctv, decimal noitv, string noitv_khac, decimal dathai, decimal sinhnon, decimal sogiosong, decimal tuoithai, decimal cannang_sosinh, decimal tuoime, decimal tvkhimangthai, decimal co_tvkhimangthai, decimal mangthai_gaytv, string lydopt, decimal tvsosinh, NpgsqlTransaction pTrans)
        {
            string sql = " UPDATE current.pstuvong SET ";
            // Builds "loai = :loai, loaivv = :loaivv, …", with a comma before every pair except
            // the first.
            for (int i = 0; i < cotTuVong.Length; i++) sql += (i > 0 ? ", " : "") + cotTuVong[i] + " = :" + cotTuVong[i];
            // Every report row for this patient, record and department key is overwritten; if none
            // exists, nothing changes and no error is raised.
            sql += " WHERE mabn = :mabn AND maba = :maba AND makb = :makb ";
            tuVongCommand(sql, pTrans, mabn, maba, makb, loai, loaivv, songayvm, songayicu, cannang, tvtai, cophauthuat, ngayphauthuat, cogiamdinhpy, nntv, hinhthuctv, noitv, noitv_khac, dathai, sinhnon, sogiosong, tuoithai, cannang_sosinh, tuoime, tvkhimangthai, co_tvkhimangthai, mangthai_gaytv, lydopt, tvsosinh);
        }

        /// <summary>Runs sql with :mabn, :maba, :makb and the values of the first columns of cotTuVong, in that order.</summary>
        private void tuVongCommand(string sql, NpgsqlTransaction pTrans, string mabn, string maba, string makb, params object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn, pTrans);
            cmd.Parameters.AddWithValue("mabn", mabn ?? "");
            cmd.Parameters.AddWithValue("maba", maba ?? "");
            cmd.Parameters.AddWithValue("makb", makb ?? "");
            // values[i] is bound under cotTuVong[i], so more values than names would throw on the
            // index. Fewer values leave the later names unbound, which the DELETE calls rely on by
            // passing none. Null becomes "" rather than DBNull.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue(cotTuVong[i], values[i] ?? "");
            cmd.ExecuteNonQuery();
        }

        private void delPSTuVong(string mabn, string maba, string makb, NpgsqlTransaction pTrans)
        {
            // With no values, only the three key parameters are bound, matching the three
            // placeholders of the DELETE.
            tuVongCommand(" DELETE FROM current.pstuvong WHERE mabn = :mabn AND maba = :maba AND makb = :makb ", pTrans, mabn, maba, makb);
        }

        /// <summary>Adds the causes of death (the rows of data, columns as current.psnguyennhantv) to the report.</summary>
        private void addPSNguyenNhanTV(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction pTrans)
        {
            // These serve as both column names and parameter names, and each is read from data
            // only when that column exists.
            string[] cot = { "id", "loai", "noidung", "maicd", "tenicd", "thoigian", "dvt", "tendvt", "mota", "ngayxr" };
            foreach (DataRow r in data.Rows)
            {
                // Rows marked Deleted are skipped because reading a deleted row's current values
                // throws.
                if (r.RowState == DataRowState.Deleted) continue;
                // A new command for each row keeps each row's parameter set separate.
                NpgsqlCommand cmd = new NpgsqlCommand(" INSERT INTO current.psnguyennhantv (mabn, maba, makb, " + string.Join(", ", cot) + ") "
                    + " VALUES (:mabn, :maba, :makb, :" + string.Join(", :", cot) + ") ", Conn, pTrans);
                cmd.Parameters.AddWithValue("mabn", mabn ?? "");
                cmd.Parameters.AddWithValue("maba", maba ?? "");
                cmd.Parameters.AddWithValue("makb", makb ?? "");
                foreach (string c in cot)
                {
                    // A column that data lacks is written as NULL.
                    object v = data.Columns.Contains(c) ? r[c] : DBNull.Value;
                    // loai is the only numeric column: DBNull turns into "" and then "0", so a
                    // missing type is stored as 0. Every other value is sent as text, including
                    // thoigian and ngayxr.
                    if (c == "loai") cmd.Parameters.AddWithValue(c, Convert.ToDecimal("0" + v));
                    else cmd.Parameters.AddWithValue(c, v == DBNull.Value ? (object)DBNull.Value : v.ToString());
                }
                cmd.ExecuteNonQuery();
            }
        }

        private void delPSNguyenNhanTV(string mabn, string maba, string makb, NpgsqlTransaction pTrans)
        {
            // Removes all cause rows under the same three-part key the insert writes, so a delete
            // followed by addPSNguyenNhanTV replaces the whole set.
            tuVongCommand(" DELETE FROM current.psnguyennhantv WHERE mabn = :mabn AND maba = :maba AND makb = :makb ", pTrans, mabn, maba, makb);
        }

        /// <summary>Writes the death on the inpatient row (the fields deleteTuVong clears).</summary>
        private void updateBNNoiTruTV(string mabn, string maba, string makb, DateTime ngaytv, string matttv, string matgtv, string maicdtv, string nguyennhantv,
            int khamnghiemtt, string maicdgp, string kqcdoangp, string quyen, string so, int tvtdcapcuu, string tvtruoc24h, NpgsqlTransaction pTrans)
        {
            // The table name comes from xTables.bnnoitru, and the row is keyed on mabn, maba and
            // makb; an unmatched key updates nothing, and the affected count is not checked.
            NpgsqlCommand cmd = new NpgsqlCommand(" UPDATE " + xTables.bnnoitru + " SET ngaytv = :ngaytv, matttv = :matttv, matgtv = :matgtv, "
                + " maicdtv = :maicdtv, nguyennhantv = :nguyennhantv, khamnghiemtt = :khamnghiemtt, maicdgp = :maicdgp, kqcdoangp = :kqcdoangp, "
                + " quyen = :quyen, so = :so, tvtdcapcuu = :tvtdcapcuu, tvtruoc24h = :tvtruoc24h "
                + " WHERE mabn = :mabn AND maba = :maba AND makb = :makb ", Conn, pTrans);
            cmd.Parameters.AddWithValue("mabn", mabn ?? "");
            cmd.Parameters.AddWithValue("maba", maba ?? "");
            cmd.Parameters.AddWithValue("makb", makb ?? "");
            // ngaytv, khamnghiemtt and tvtdcapcuu are value types and are bound as given; only the
            // string fields get "" in place of null.
            cmd.Parameters.AddWithValue("ngaytv", ngaytv);
            cmd.Parameters.AddWithValue("matttv", matttv ?? "");
            cmd.Parameters.AddWithValue("matgtv", matgtv ?? "");
            cmd.Parameters.AddWithValue("maicdtv", maicdtv ?? "");
            cmd.Parameters.AddWithValue("nguyennhantv", nguyennhantv ?? "");
            cmd.Parameters.AddWithValue("khamnghiemtt", khamnghiemtt);
            cmd.Parameters.AddWithValue("maicdgp", maicdgp ?? "");
            cmd.Parameters.AddWithValue("kqcdoangp", kqcdoangp ?? "");
            cmd.Parameters.AddWithValue("quyen", quyen ?? "");
            cmd.Parameters.AddWithValue("so", so ?? "");
            cmd.Parameters.AddWithValue("tvtdcapcuu", tvtdcapcuu);
            cmd.Parameters.AddWithValue("tvtruoc24h", tvtruoc24h ?? "");
            cmd.ExecuteNonQuery();
        }

        #endregion
    }
}
