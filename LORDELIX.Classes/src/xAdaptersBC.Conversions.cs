/*
 * Reads and flags drug-dispensing rows in PostgreSQL through the class's shared Conn, returning
 * DataTable results from hand-built SQL over current.pshdxn detail lines, current.chungtu document
 * headers and the dmthuoc, psspkemtheo, dmbenhnhan and dmphong lookups. Text filters are bound as
 * Npgsql parameters, while numeric filters (noitru, dacd, day and time numbers) are spliced into
 * the SQL text. The conversion flow runs in steps. The ranged getCTChuyenDoi selects lines and
 * sets dacd = 1 on their chungtu and pshdxn rows inside one serializable transaction, and
 * Update_Reset_ChuyenDoi can later write another dacd value for the same rows. Locking is kept in
 * dain for 'xkh' documents and in chungtu.ghichu for conversion documents, so the paired update,
 * list and check methods must agree on those columns, while splitLoaiXN feeds every ANY(:loaixn)
 * filter.
 */
using System;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        /// <summary>
        /// Builds per-item totals for one soctnb on one day. The inner query filters pshdxn and
        /// sums soluong, theodon and thanhtien per mabn, makh, item, price, handung and room. The
        /// outer query joins the catalog, store, group and patient lookups and sums again under a
        /// key that adds the catalog name columns. The shape of the name column comes from the
        /// "duoc.tenthuoc" setting, which is read on every call.
        /// </summary>
        public DataTable getChiTietTHThuoc_NguoiBenh(string pMaDV, string pLoaiXN, string pSoCTNB, string pThangKT, string pNamKT, double pNgayTH, int pNoiTru)
        {
            DataTable data = new DataTable();

            string tenhh = "";
            string selecttenhh = "";
            // Prefixing "0" lets an empty setting parse as 0, and a null from getThamSo also gives
            // "0" by string concatenation; "3" becomes "03" and yields 3. A non-numeric setting
            // makes Convert.ToInt16 throw FormatException before any SQL runs, and a value beyond
            // Int16 range throws OverflowException.
            int tenthuoc = Convert.ToInt16("0" + getThamSo("duoc.tenthuoc"));
            // Settings 1 and 3, and any value outside 0..9 through the default branch, all produce
            // "tenhh hamluong". Only 0 keeps the bare name, and 2 and 4 to 9 mix in tenhc.
            switch (tenthuoc)
            {
                case 0:
                    // Tên hàng
                    tenhh += " coalesce(b.tenhh,'') as tenhh, b.hamluong ";
                    // selecttenhh must list every b column that tenhh uses, because the outer query
                    // groups by it; leaving one out makes PostgreSQL reject the statement.
                    selecttenhh += " b.tenhh, b.hamluong ";
                    break;
                case 1:
                case 3:
                    // Tên hàng + Hàm lượng
                    tenhh += " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') as tenhh ";
                    selecttenhh += " b.tenhh, b.hamluong ";
                    break;
                case 2:
                    // Tên hóa chất (Tên hàng)
                    tenhh += " coalesce(b.tenhc,'') || ' (' || coalesce(b.tenhh,'') || ') ' as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 4:
                    // Tên hóa chất Hàm Lượng (Tên hàng)
                    tenhh += " coalesce(b.tenhc,'') || ' ' || coalesce(b.hamluong,'') || ' (' || coalesce(b.tenhh,'') || ') ' as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 5:
                    // Tên hóa chất (Tên hàng Hàm lượng)
                    tenhh += " coalesce(b.tenhc,'') || ' (' || coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') || ') ' as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 6:
                    // Tên hàng (Tên hóa chất)
                    tenhh += " coalesce(b.tenhh,'') || ' (' || coalesce(b.tenhc,'') || ') ' as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 7:
                    // Tên hàng Hàm lượng (Tên hóa chất)
                    tenhh += " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') || ' (' || coalesce(b.tenhc,'') || ') ' as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 8:
                    // Tên hàng (Tên hóa chất Hàm lượng)
                    tenhh += " coalesce(b.tenhh,'') || ' (' || coalesce(b.tenhc,'') || ' ' || coalesce(b.hamluong,'') || ') ' as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 9:
                    // (tenhc tenhh) hamluong
                    tenhh += " '(' || coalesce(b.tenhc,'') ||  coalesce(b.tenhh,'') || ') ' || coalesce(b.hamluong,'')  as tenhh ";
                    selecttenhh += " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                default:
                    tenhh += " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') as tenhh ";
                    selecttenhh += " b.tenhh, b.hamluong ";
                    break;
            }

            string _sql = "";
            try
            {
                _sql = "";
                // With the || operator any null part makes the whole string null, so diengiai and
                // tenloaikho come out null when the item has no dmloaikhoql match.
                _sql += " SELECT COALESCE(b.maloai,'') as maloai,b.kho,'['||b.kho||'] ' || e.diengiai as diengiai, ";
                _sql += "   giavat as dongia, handung, '['||b.kho||'] ' || e.diengiai as tenloaikho,a.soctnb, ";
                // When the setting is 0, hamluong is selected both inside tenhh and again here, so
                // the result holds two hamluong columns.
                _sql += "   a.mahh," + tenhh + ", b.hamluong ,b.dvt,a.giavat, '' as tennhom, ";
                // The same null rule applies here: tenbn is null when the patient is missing from
                // dmbenhnhan or either name part is null.
                _sql += "   a.maphong, a.tenphong, a.maba, a.mabn, bn.holot || ' ' || bn.ten as tenbn, ";
                _sql += "   sum(a.soluong) as soluong, sum(a.theodon) as theodon, sum(a.thanhtien) as thanhtien, ";
                _sql += "   b.ghichu,'' as ghichu2 ";
                _sql += " FROM ( ";
                _sql += "       SELECT a.mabn, a.makh as maba, a.soctnb,a.mahh,a.giavat, a.handung,a.maphong,ph.tenphong, sum(a.soluong) as soluong,sum(a.theodon) as theodon, ";
                _sql += "               sum(a.thanhtien) as thanhtien ";
                _sql += "       FROM  current.pshdxn  a ";
                _sql += "             LEFT JOIN current.dmphong ph ON a.maphong = ph.maphong ";
                // loaixn is compared here without COALESCE, so rows with a null loaixn never
                // match; the other queries in this class wrap it in COALESCE(...,'').
                _sql += "       WHERE a.loaixn = ANY(:loaixn) and COALESCE(a.xoa,0) = 0 ";
                _sql += "           AND a.thangkt    = :thangkt ";
                _sql += "           AND a.namkt = :namkt ";
                _sql += "           AND a.madv = :madv ";
                _sql += "           AND COALESCE(a.toatutruc,0) = 0 ";
                _sql += "           AND a.soctnb     = :soctnb ";
                // pNgayTH is spliced in as text and must be the eight-digit yyyyMMdd form so it
                // can equal the numeric cast of ngayth_khoa. A fractional double matches no whole
                // day number.
                _sql += "           AND cast(to_char(a.ngayth_khoa,'yyyyMMdd') as numeric) = " + pNgayTH.ToString() + " ";
                // A line qualifies when dain is 1 or ttchinhtoa is 5. A null in either column
                // counts as 0 and fails that test.
                _sql += "           AND (COALESCE(a.dain,0) = 1 OR COALESCE(a.ttchinhtoa,0) = 5) ";
                // Rows with a null noitru are treated as 0, so pNoiTru 0 also picks them up.
                _sql += "           AND COALESCE(a.noitru,0) = " + pNoiTru;
                // ph.tenphong must be in the key because it is selected. The inner sums collapse
                // repeated lines of the same item at the same price, handung and room into one row
                // per patient and record.
                _sql += "       GROUP BY a.mabn, a.makh, a.soctnb,a.mahh,a.giavat, a.handung ,a.maphong,ph.tenphong";
                _sql += "       ) a ";
                _sql += "       LEFT JOIN current.dmthuoc b on a.mahh   = b.mahh ";
                _sql += "       LEFT JOIN current.dmloaikhoql e on b.kho    = e.kho ";
                _sql += "       LEFT JOIN current.dmnhomsp    g on b.manhom = g.manhom ";
                _sql += "       LEFT JOIN current.dmbenhnhan  bn on a.mabn = bn.mabn ";
                _sql += " GROUP BY b.maloai,b.kho,e.diengiai,a.soctnb,a.mahh," + selecttenhh + ", b.dvt,a.giavat, a.handung, b.ghichu,  ";
                _sql += "          a.mabn, a.maba, a.maphong, a.tenphong , bn.holot, bn.ten ";
                // Rows sort by the catalog column b.tenhh, not by the composed tenhh alias, so
                // settings that lead with tenhc still list items in tenhh order.
                _sql += " ORDER BY b.tenhh  ";
                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                // The loaixn string becomes a string[] that Npgsql sends as a text array, which
                // ANY(:loaixn) tests element by element.
                cmdSelect.Parameters.AddWithValue(":loaixn", splitLoaiXN(pLoaiXN));
                cmdSelect.Parameters.AddWithValue(":thangkt", pThangKT);
                cmdSelect.Parameters.AddWithValue(":namkt", pNamKT);
                cmdSelect.Parameters.AddWithValue(":madv", pMaDV);
                cmdSelect.Parameters.AddWithValue(":soctnb", pSoCTNB);
                // The command is not given a transaction; it runs directly on Conn.
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Lists dispensed lines whose catalog item names a replacement code mahhtt, with that
        /// replacement's name and unit taken from a second dmthuoc join. Totals are per item, price
        /// and patient, and thanhtien is recomputed as soluong times giavat instead of being read
        /// from the stored column. Items without mahhtt are covered by getThuocChuyenDoi instead.
        /// </summary>
        public DataTable getThuocThayThe(double pTungay, double pDenngay, string pLoaiXN, string pMaDV, string pThangKT, string pNamKT, int pNoiTru)
        {
            DataTable data = new DataTable();

            string _sql = "";
            try
            {
                _sql = "";
                // Here the name is always tenhh plus hamluong; the duoc.tenthuoc setting is not
                // consulted.
                _sql += " SELECT hd.mahh, coalesce(th.tenhh,'') || ' ' || coalesce(th.hamluong,'') as tenhh, th.dvt, hd.giavat as dongia,  ";
                _sql += "        th.mahhtt, th2.tenhh as tenhhtt, th2.dvt as dvttt, ";
                _sql += "        hd.mabn, hd.makh as maba, bn.holot || ' ' || bn.ten as tenbn, ";
                _sql += "        sum(hd.soluong) as soluong, sum(hd.soluong*hd.giavat) as thanhtien ";
                _sql += " FROM current.pshdxn hd ";
                _sql += "     LEFT JOIN current.dmbenhnhan bn ON hd.mabn = bn.mabn ";
                _sql += "     LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                _sql += "     LEFT JOIN current.dmthuoc th2 ON th.mahhtt = th2.mahh ";
                _sql += " WHERE hd.madv = :madv ";
                _sql += "     AND COALESCE(hd.noitru,0) = " + pNoiTru;
                _sql += "     AND COALESCE(hd.loaixn,'') = ANY(:loaixn) ";
                _sql += "     AND hd.thangkt = :thangkt ";
                _sql += "     AND hd.namkt = :namkt ";
                // Both bounds are inclusive yyyyMMdd numbers compared against ngayhd, so passing
                // the same value twice selects a single day.
                _sql += "     AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) >= " + pTungay.ToString();
                _sql += "     AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) <= " + pDenngay.ToString();
                // This comparison drops rows whose item has no catalog match or a null mahhtt,
                // because NULL != '' is not true in SQL. The left join to th therefore acts as an
                // inner join.
                _sql += "     AND th.mahhtt != '' ";
                _sql += " GROUP BY hd.mahh, th.tenhh, th.hamluong, th.dvt, hd.giavat, ";
                _sql += "        hd.mabn, hd.makh, bn.holot, bn.ten, ";
                _sql += "        th.mahhtt, th.mahh, th2.tenhh, th2.dvt ";
                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":madv", pMaDV);
                cmdSelect.Parameters.AddWithValue(":loaixn", splitLoaiXN(pLoaiXN));
                cmdSelect.Parameters.AddWithValue(":thangkt", pThangKT);
                cmdSelect.Parameters.AddWithValue(":namkt", pNamKT);
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }
        /// <summary>
        /// Lists dispensed lines per invoice (sohd) for items with no replacement code, expanding
        /// each into the companion items psspkemtheo gives for it. soluongtt is the sum of
        /// soluongkt times soluong; for example, 3 units with a soluongkt of 2 give 6.
        /// </summary>
        public DataTable getThuocChuyenDoi(double pTungay, double pDenngay, string pLoaiXN, string pMaDV, string pThangKT, string pNamKT, int pNoiTru)
        {
            DataTable data = new DataTable();

            string _sql = "";
            try
            {
                _sql = "";
                _sql += " SELECT hd.mahh, hd.sohd, coalesce(th.tenhh,'') || ' ' || coalesce(th.hamluong,'') as tenhh, th.dvt, hd.giavat,  ";
                _sql += "        kt.mahhkem as mahhtt, th2.tenhh as tenhhtt, th2.dvt as dvttt, ";
                _sql += "        hd.mabn, hd.makh as maba, bn.holot || ' ' || bn.ten as tenbn, ";
                _sql += "        sum(hd.soluong) as soluong, sum(kt.soluongkt *hd.soluong) as soluongtt ";
                _sql += " FROM current.pshdxn hd ";
                _sql += "     LEFT JOIN current.dmbenhnhan bn ON hd.mabn =  bn.mabn ";
                _sql += "     LEFT JOIN current.psspkemtheo kt ON hd.mahh = kt.mahh ";
                _sql += "     LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                _sql += "     LEFT JOIN current.dmthuoc th2 ON kt.mahhkem = th2.mahh ";
                _sql += " WHERE hd.madv = :madv ";
                _sql += "     AND COALESCE(hd.noitru,0) = " + pNoiTru;
                _sql += "     AND COALESCE(hd.loaixn,'') = ANY(:loaixn) ";
                _sql += "     AND hd.thangkt = :thangkt ";
                _sql += "     AND hd.namkt = :namkt ";
                _sql += "     AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) >= " + pTungay.ToString();
                _sql += "     AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) <= " + pDenngay.ToString();
                // COALESCE makes a null mahhtt and an empty one count alike, so this set and the
                // one from getThuocThayThe do not overlap.
                _sql += "     AND COALESCE(th.mahhtt,'') = '' ";
                _sql += "     AND COALESCE(kt.keotheo,0) = 0 ";
                _sql += " GROUP BY hd.mahh, hd.sohd, th.tenhh, th.hamluong, th.dvt, hd.giavat, ";
                _sql += "        hd.mabn, hd.makh, bn.holot, bn.ten, ";
                _sql += "        kt.mahhkem, th.mahh, th2.tenhh, th2.dvt ";
                // A line with no psspkemtheo match passes the keotheo test through COALESCE but
                // has a null sum, so this HAVING removes it. A zero or negative product is removed
                // the same way.
                _sql += " HAVING sum(kt.soluongkt *hd.soluong) > 0 ";

                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":madv", pMaDV);
                cmdSelect.Parameters.AddWithValue(":loaixn", splitLoaiXN(pLoaiXN));
                cmdSelect.Parameters.AddWithValue(":thangkt", pThangKT);
                cmdSelect.Parameters.AddWithValue(":namkt", pNamKT);
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }
        /// <summary>
        /// First clears dacd on every chungtu and pshdxn row that is flagged 1 but has no soctcd.
        /// It then lists the distinct soctcd documents of one unit, month and year whose dacd
        /// equals pdacd. The reset runs on every call, before the select, as its own statement
        /// outside any transaction.
        /// </summary>
        public DataTable getDSChuyenDoi(string pmadv, string pthangkt, string pnamkt, int pdacd, int pNoiTru, string pLoaiXN)
        {
            string _sql = "";
            string _sql1 = "";
            DataTable data = new DataTable();
            try
            {
                // Both statements go in one command text separated by a semicolon. They carry no
                // madv, month or year filter, so they touch pending flags across all units and
                // periods.
                _sql1 += " UPDATE current.chungtu SET dacd = 0 WHERE COALESCE(dacd,0) = 1 AND COALESCE(soctcd,'') = ''; ";
                _sql1 += " UPDATE current.pshdxn SET dacd = 0  WHERE COALESCE(dacd,0) = 1 AND COALESCE(soctcd,'') = '' ";
                NpgsqlCommand cmdUpdate = new NpgsqlCommand(_sql1, Conn);
                cmdUpdate.ExecuteNonQuery();

                _sql = "";
                // DISTINCT collapses the many header rows that share a soctcd and its range and
                // tutruc values into one entry each.
                _sql += " SELECT DISTINCT ct.soctcd, ct.ngaythcd, ct.tungay, ct.denngay, COALESCE(ct.tutruc,'') as tutruc ";
                _sql += " FROM current.chungtu ct ";
                _sql += " WHERE ct.madv = :madv";
                _sql += "   AND COALESCE(ct.noitru, 0) = " + pNoiTru;
                _sql += "   AND COALESCE(ct.dacd,0) = " + pdacd;
                _sql += "   AND COALESCE(ct.xoa,0) = 0";
                _sql += "   AND COALESCE(ct.loaixn,'') = ANY(:loaixn)";
                _sql += "   AND ct.thangkt = :thangkt ";
                _sql += "   AND ct.namkt = :namkt ";
                _sql += "   AND COALESCE(ct.xoa,0) = 0 ";
                _sql += " ORDER BY  ct.soctcd ";

                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":madv", pmadv);
                cmdSelect.Parameters.AddWithValue(":loaixn", splitLoaiXN(pLoaiXN));
                cmdSelect.Parameters.AddWithValue(":thangkt", pthangkt);
                cmdSelect.Parameters.AddWithValue(":namkt", pnamkt);
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Lists conversion documents of one unit, month, year and tutruc whose ghichu equals
        /// pdain. Update_Dain_ChuyenDoi writes ghichu, so this returns documents in a given marker
        /// state. tutruc is compared without COALESCE, so rows with a null tutruc never match.
        /// </summary>
        public DataTable getDSChuyenDoi_DaKhoa(string pmadv, string pthangkt, string pnamkt, string pdain, int pNoiTru, string ptutruc)
        {
            string _sql = "";
            DataTable data = new DataTable();
            try
            {
                _sql = "";
                _sql += " SELECT DISTINCT ct.soctcd, ct.ngaythcd, ct.tungay, ct.denngay, ct.ghichu ";
                _sql += " FROM current.chungtu ct ";
                _sql += " WHERE ct.madv = :madv";
                _sql += "   AND COALESCE(ct.noitru, 0) = " + pNoiTru;
                // Because of COALESCE, passing "" matches headers whose ghichu is either null or
                // empty.
                _sql += "   AND COALESCE(ct.ghichu,'') = :ghichu";
                _sql += "   AND ct.thangkt = :thangkt ";
                _sql += "   AND ct.namkt = :namkt ";
                _sql += "   AND ct.tutruc = :tutruc ";
                _sql += "   AND COALESCE(ct.xoa,0) = 0 ";
                _sql += " ORDER BY  ct.soctcd ";

                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":madv", pmadv);
                cmdSelect.Parameters.AddWithValue(":ghichu", pdain);
                cmdSelect.Parameters.AddWithValue(":thangkt", pthangkt);
                cmdSelect.Parameters.AddWithValue(":namkt", pnamkt);
                cmdSelect.Parameters.AddWithValue(":tutruc", ptutruc);
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }
        /// <summary>
        /// Lists distinct 'xkh' documents for one unit, month and year whose dain equals pdain,
        /// ordered by sohd.
        /// </summary>
        public DataTable getDSXuatKhac_DaKhoa(string pmadv, string pthangkt, string pnamkt, int pdain, int pNoiTru)
        {
            string _sql = "";
            DataTable data = new DataTable();
            try
            {
                _sql = "";
                _sql += " SELECT DISTINCT ct.sohd, ct.ngayhd, ct.giolap";
                _sql += " FROM current.chungtu ct ";
                _sql += " WHERE ct.madv = :madv";
                _sql += "   AND COALESCE(ct.noitru, 0) = " + pNoiTru;
                // pdain is spliced in as a quoted literal. PostgreSQL resolves the untyped literal
                // to the type of COALESCE(ct.dain,0), so '1' compares as the number 1.
                _sql += "   AND COALESCE(ct.dain,0) = '" + pdain + "'";
                _sql += "   AND ct.thangkt = :thangkt ";
                _sql += "   AND ct.namkt = :namkt ";
                _sql += "   AND ct.loaixn = 'xkh' ";
                _sql += "   AND COALESCE(ct.xoa,0) = 0 ";
                _sql += " ORDER BY  ct.sohd ";
                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":madv", pmadv);
                cmdSelect.Parameters.AddWithValue(":thangkt", pthangkt);
                cmdSelect.Parameters.AddWithValue(":namkt", pnamkt);
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Writes dain on both the header and the detail rows of one 'xkh' document in a single
        /// transaction. When pdain is 0 it also writes a log entry through GhiNhatKy on the same
        /// transaction, so the unlock and its log commit or roll back together.
        /// </summary>
        public void Update_Dain_XuatKhac(string psohd, int pdain, string pusername, string ptenmay)
        {
            string _sql = "";
            // BeginTransaction requires Conn to be open already.
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                _sql = "";
                _sql += " UPDATE current.chungtu SET dain = :dain ";
                _sql += " WHERE COALESCE(sohd,'') = :sohd ";
                _sql += " AND COALESCE(xoa,0) = 0 ";
                _sql += " AND COALESCE(loaixn,'') = 'xkh' ";
                // The two UPDATE statements travel in one command text, so they share the :dain
                // and :sohd parameters and run in order.
                _sql += " ;";
                _sql += " UPDATE current.pshdxn SET dain = :dain ";
                _sql += " WHERE COALESCE(sohd,'') = :sohd ";
                _sql += " AND COALESCE(xoa,0) = 0 ";
                _sql += " AND COALESCE(loaixn,'') = 'xkh' ";
                _sql += " ";
                NpgsqlCommand cmdUpdate = new NpgsqlCommand(_sql, Conn);
                cmdUpdate.Parameters.AddWithValue(":dain", pdain);
                cmdUpdate.Parameters.AddWithValue(":sohd", psohd);
                cmdUpdate.Transaction = trans;
                cmdUpdate.ExecuteNonQuery();
                // pdain is compared with the int 0, so only an exact 0 triggers the log; any other
                // value changes dain without a log entry.
                if (pdain.Equals(0))
                    GhiNhatKy(pusername, DateTime.Now, ptenmay, "Mở khóa chứng từ xuất khác", "Mở khóa chứng từ xuất khác: " + psohd, "Treatment", trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Sets chungtu.ghichu to pdain on every non-deleted header row of one soctcd and tutruc.
        /// Unlike the five-argument overload it writes no log, and the pshdxn detail rows are left
        /// unchanged.
        /// </summary>
        public void Update_Dain_ChuyenDoi(string psoctcd,string pdain,  string ptutruc)
        {
            string _sql = "";
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                _sql = "";
                _sql += " UPDATE current.chungtu SET ghichu = :ghichu ";
                _sql += " WHERE COALESCE(soctcd,'') = :soctcd ";
                // COALESCE lets an empty ptutruc match rows whose tutruc is null.
                _sql += "   AND COALESCE(tutruc,'') = :tutruc ";
                _sql += "   AND COALESCE(xoa,0) = 0 ";
                NpgsqlCommand cmdUpdate = new NpgsqlCommand(_sql, Conn);
                cmdUpdate.Parameters.AddWithValue(":ghichu", pdain);
                cmdUpdate.Parameters.AddWithValue(":soctcd", psoctcd);
                cmdUpdate.Parameters.AddWithValue(":tutruc", ptutruc);
                cmdUpdate.Transaction = trans;
                cmdUpdate.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Works like the four-argument overload, but the document type is passed in and matched
        /// case-insensitively through LOWER on both sides. The two updates run as separate commands
        /// on one transaction, and no log is written.
        /// </summary>
        public void Update_Dain_XuatKhac(string psohd, int pdain, string ploaixn)
        {
            string _sql = "";
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                _sql = "";
                _sql += " UPDATE current.chungtu SET dain = :dain";
                _sql += " WHERE COALESCE(sohd,'') = :sohd ";
                _sql += " AND LOWER(COALESCE(loaixn,'')) = LOWER(:loaixn) ";
                _sql += " AND COALESCE(xoa,0) = 0 ";
                NpgsqlCommand cmdUpdate = new NpgsqlCommand(_sql, Conn);
                cmdUpdate.Parameters.AddWithValue(":dain", pdain);
                cmdUpdate.Parameters.AddWithValue(":sohd", psohd);
                cmdUpdate.Parameters.AddWithValue(":loaixn", ploaixn);
                cmdUpdate.Transaction = trans;
                cmdUpdate.ExecuteNonQuery();

                _sql = "";
                _sql += " UPDATE current.pshdxn SET dain = :dain";
                _sql += " WHERE COALESCE(sohd,'') = :sohd ";
                _sql += " AND LOWER(COALESCE(loaixn,'')) = LOWER(:loaixn) ";
                _sql += " AND COALESCE(xoa,0) = 0 ";
                NpgsqlCommand cmdUpdate1 = new NpgsqlCommand(_sql, Conn);
                cmdUpdate1.Parameters.AddWithValue(":dain", pdain);
                cmdUpdate1.Parameters.AddWithValue(":sohd", psohd);
                cmdUpdate1.Parameters.AddWithValue(":loaixn", ploaixn);
                cmdUpdate1.Transaction = trans;
                cmdUpdate1.ExecuteNonQuery();

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Does the same update as the three-argument Update_Dain_ChuyenDoi. It also adds a
        /// GhiNhatKy entry on the same transaction when pdain is the empty string, so clearing the
        /// ghichu marker is what gets logged as an unlock.
        /// </summary>
        public void Update_Dain_ChuyenDoi(string psoctcd, string pdain, string pusername, string ptenmay, string ptutruc)
        {
            string _sql = "";
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                _sql = "";
                _sql += " UPDATE current.chungtu SET ghichu = :ghichu ";
                _sql += " WHERE COALESCE(soctcd,'') = :soctcd ";
                _sql += "   AND COALESCE(tutruc,'') = :tutruc ";
                _sql += "   AND COALESCE(xoa,0) = 0 ";
                NpgsqlCommand cmdUpdate = new NpgsqlCommand(_sql, Conn);
                cmdUpdate.Parameters.AddWithValue(":ghichu", pdain);
                cmdUpdate.Parameters.AddWithValue(":soctcd", psoctcd);
                cmdUpdate.Parameters.AddWithValue(":tutruc", ptutruc);
                cmdUpdate.Transaction = trans;
                cmdUpdate.ExecuteNonQuery();
                if (pdain.Equals(""))
                    GhiNhatKy(pusername, DateTime.Now, ptenmay, "Mở khóa tổng hợp chuyển đổi", "Mở khóa sô tổng hợp: " + psoctcd, "Treatment", trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Returns true when at least one non-deleted header row of the given soctcd, tutruc and
        /// noitru has a ghichu equal to pdain. Passing the value Update_Dain_ChuyenDoi writes tells
        /// whether a document carries that marker; a null ghichu counts as empty.
        /// </summary>
        public bool Check_ChuyenDoi_Dain(string psoctcd, string pdain, int pNoiTru, string ptutruc)
        {
            string _sql = "";
            DataTable data = new DataTable();
            bool check = false;
            try
            {
                _sql = "";
                _sql += " SELECT DISTINCT ct.soctcd, ct.ngaythcd, ct.tungay, ct.denngay, ct.ghichu ";
                _sql += " FROM current.chungtu ct ";
                _sql += " WHERE COALESCE(ct.ghichu,'') = :ghichu ";
                _sql += "    AND COALESCE(ct.soctcd,'') = :soctcd ";
                _sql += "    AND COALESCE(ct.tutruc,'') = :tutruc ";
                _sql += "    AND COALESCE(ct.noitru, 0) = " + pNoiTru;
                _sql += "    AND COALESCE(ct.xoa,0) = 0 ";

                var cmdHDCT = new NpgsqlCommand(_sql, Conn);
                var adpHDCT = new NpgsqlDataAdapter();
                cmdHDCT.Parameters.AddWithValue(":ghichu", pdain);
                cmdHDCT.Parameters.AddWithValue(":soctcd", psoctcd);
                cmdHDCT.Parameters.AddWithValue(":tutruc", ptutruc);
                adpHDCT.SelectCommand = cmdHDCT;
                adpHDCT.Fill(data);
                if (data.Rows.Count > 0) check = true;
            }
            catch (Exception er)
            {
                throw er;
            }
            return check;
        }
        /// <summary>
        /// Selects detail lines with dacd equal to pdacd for one unit, month and year within a
        /// giolap window, and expands them through psspkemtheo like getThuocChuyenDoi. It then
        /// stamps dacd = 1 on every returned sohd and mahh through UpdateDaChuyenDoi before
        /// committing. The value written is always 1, whatever pdacd filtered on. The returned
        /// table is exactly the set that was flagged, so a caller can pass it to
        /// Update_Reset_ChuyenDoi to write another dacd.
        /// </summary>
        public DataTable getCTChuyenDoi(string pmadv, string pthangkt, string pnamkt, int pdacd, decimal ptungay, decimal pdenngay, int pNoiTru, string pLoaiXN, string ptutruc, bool checkTuTruc)
        {
            string _sql = "";
            string _tutruc = "";
            // The same flag controls this clause and the :tutruc parameter added below. If the
            // clause is added without its parameter, Npgsql fails at execution.
            if (checkTuTruc)
            {
                _tutruc = " AND COALESCE(hd.tutruc,'') = :tutruc ";
            }
            else
            {
                _tutruc = "";
            }
            // Serializable isolation keeps the read and the flagging as one unit. If another
            // session changes the same rows at the same time, PostgreSQL may abort one transaction
            // with a serialization failure, which lands in the catch and rolls back.
            NpgsqlTransaction trans = Conn.BeginTransaction(IsolationLevel.Serializable);
            DataTable data = new DataTable();
            try
            {
                _sql = "";
                _sql += " SELECT hd.mahh, hd.sohd, coalesce(th.tenhh,'') || ' ' || coalesce(th.hamluong,'') as tenhh, th.dvt, hd.giavat, ";
                _sql += "     kt.mahhkem as mahhcd, th2.tenhh as tenhhcd, th2.dvt as dvttt, ";
                _sql += "     sum(hd.soluong) as soluong, sum(kt.soluongkt * hd.soluong) as soluongcd ";
                _sql += " FROM CURRENT.pshdxn hd ";
                _sql += "        LEFT JOIN CURRENT.psspkemtheo kt ON hd.mahh = kt.mahh ";
                _sql += "        LEFT JOIN CURRENT.dmthuoc th ON hd.mahh = th.mahh ";
                _sql += "        LEFT JOIN CURRENT.dmthuoc th2 ON kt.mahhkem = th2.mahh ";
                _sql += " WHERE hd.madv = :madv ";
                _sql += "        AND COALESCE(hd.noitru, 0) = " + pNoiTru;
                _sql += "        AND COALESCE(hd.loaixn, '') = ANY(:loaixn) ";
                _sql += "        AND COALESCE(hd.xoa, 0) IN (0) ";
                _sql += "        AND COALESCE(hd.dacd,0) = " + pdacd;
                _sql += "        AND hd.thangkt = :thangkt ";
                _sql += "        AND hd.namkt = :namkt ";
                _sql += "        " + _tutruc + "";
                // The bounds are twelve-digit numbers in the yyyyMMddHH24mi form (year, month,
                // day, 24-hour hour, minute), both inclusive. They are compared against giolap,
                // not ngayhd.
                _sql += "        AND Cast(To_char(hd.giolap, 'yyyyMMddHH24mi') AS NUMERIC) >= " + ptungay;
                _sql += "        AND Cast(To_char(hd.giolap, 'yyyyMMddHH24mi') AS NUMERIC) <= " + pdenngay;
                _sql += "        AND COALESCE(th.mahhtt, '') = '' ";
                _sql += "        AND COALESCE(kt.keotheo, 0) = 0 ";
                _sql += " GROUP BY hd.mahh, hd.sohd, th.tenhh,th.hamluong, th.dvt, hd.giavat, ";
                _sql += "     kt.mahhkem, th2.tenhh, th2.dvt ";
                _sql += " HAVING Sum(kt.soluongkt * hd.soluong) > 0 ";

                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":madv", pmadv);
                cmdSelect.Parameters.AddWithValue(":loaixn", splitLoaiXN(pLoaiXN));
                cmdSelect.Parameters.AddWithValue(":thangkt", pthangkt);
                cmdSelect.Parameters.AddWithValue(":namkt", pnamkt);
                if (checkTuTruc)
                    cmdSelect.Parameters.AddWithValue(":tutruc", ptutruc);
                cmdSelect.Transaction = trans;
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
                // With no rows, nothing is updated and the empty transaction simply commits.
                if (data.Rows.Count > 0)
                {
                    UpdateDaChuyenDoi(pmadv, pthangkt, pnamkt, 1, data, pNoiTru, trans);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Returns the expanded lines already assigned to one conversion document psoctcd within
        /// one unit, grouped per invoice. An empty psoctcd skips the query and returns a DataTable
        /// with no columns, so callers that read named columns must allow for that.
        /// </summary>
        public DataTable getCTChuyenDoi(string psoctcd, string pmadv)
        {
            string _sql = "";
            DataTable data = new DataTable();
            try
            {
                if (!psoctcd.Equals(""))
                {
                    _sql = "";
                    _sql += " SELECT hd.mahh, hd.sohd, coalesce(th.tenhh,'') || ' ' || coalesce(th.hamluong,'') as tenhh, th.dvt, hd.giavat, ";
                    _sql += "     kt.mahhkem as mahhcd, th2.tenhh as tenhhcd, th2.dvt as dvttt, ";
                    _sql += "     sum(hd.soluong) as soluong, sum(kt.soluongkt * hd.soluong) as soluongcd ";
                    _sql += " FROM CURRENT.pshdxn hd ";
                    _sql += "        LEFT JOIN CURRENT.psspkemtheo kt ON hd.mahh = kt.mahh ";
                    _sql += "        LEFT JOIN CURRENT.dmthuoc th ON hd.mahh = th.mahh ";
                    _sql += "        LEFT JOIN CURRENT.dmthuoc th2 ON kt.mahhkem = th2.mahh ";
                    _sql += " WHERE COALESCE(hd.soctcd,'') = :soctcd ";
                    _sql += "       AND COALESCE(hd.madv,'') = :madv ";
                    _sql += "       AND COALESCE(hd.xoa,0) = 0 ";
                    _sql += " GROUP BY hd.mahh, hd.sohd, th.tenhh,th.hamluong, th.dvt, hd.giavat, ";
                    _sql += "     kt.mahhkem, th2.tenhh, th2.dvt ";
                    _sql += " HAVING Sum(kt.soluongkt * hd.soluong) > 0 ";

                    NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                    cmdSelect.Parameters.AddWithValue(":soctcd", psoctcd);
                    cmdSelect.Parameters.AddWithValue(":madv", pmadv);
                    new NpgsqlDataAdapter(cmdSelect).Fill(data);
                }
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            return data;
        }
        /// <summary>
        /// Makes the same selection as the soctcd overload of getCTChuyenDoi, but without sohd in
        /// the key. Quantities are therefore summed across invoices into one row per item, price
        /// and companion item, and the companion unit is named dvtcd instead of dvttt.
        /// </summary>
        public DataTable getCTChuyenDoiIn(string psoctcd, string pmadv)
        {
            string _sql = "";
            DataTable data = new DataTable();
            try
            {
                _sql = "";
                _sql += " SELECT hd.mahh, coalesce(th.tenhh,'') || ' ' || coalesce(th.hamluong,'') as tenhh, th.dvt, hd.giavat, ";
                _sql += "     kt.mahhkem as mahhcd, th2.tenhh as tenhhcd, th2.dvt as dvtcd, ";
                _sql += "     sum(hd.soluong) as soluong, sum(kt.soluongkt * hd.soluong) as soluongcd ";
                _sql += " FROM CURRENT.pshdxn hd ";
                _sql += "        LEFT JOIN CURRENT.psspkemtheo kt ON hd.mahh = kt.mahh ";
                _sql += "        LEFT JOIN CURRENT.dmthuoc th ON hd.mahh = th.mahh ";
                _sql += "        LEFT JOIN CURRENT.dmthuoc th2 ON kt.mahhkem = th2.mahh ";
                // Without COALESCE, rows whose soctcd is null never match, even when psoctcd is
                // empty.
                _sql += " WHERE hd.soctcd = :soctcd ";
                _sql += "       AND COALESCE(hd.madv,'') = :madv ";
                _sql += " GROUP BY hd.mahh, th.tenhh,th.hamluong, th.dvt, hd.giavat, ";
                _sql += "     kt.mahhkem, th2.tenhh, th2.dvt ";
                _sql += " HAVING Sum(kt.soluongkt * hd.soluong) > 0 ";

                NpgsqlCommand cmdSelect = new NpgsqlCommand(_sql, Conn);
                cmdSelect.Parameters.AddWithValue(":soctcd", psoctcd);
                cmdSelect.Parameters.AddWithValue(":madv", pmadv);
                new NpgsqlDataAdapter(cmdSelect).Fill(data);
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            return data;
        }
        /// <summary>
        /// Cập nhật đã chuyển đổi hoặc không
        /// </summary>
        public void Update_Reset_ChuyenDoi(string pmadv, string pthangkt, string pnamkt, int pdacd, DataTable pdata, int pNoiTru)
        {
            // The transaction is stored in the class-level trans member, replacing whatever it
            // held. pdacd is applied to every sohd and mahh in pdata (for example 0 to clear the
            // flags getCTChuyenDoi set), and the commit happens only if every row's updates
            // succeed.
            trans = Conn.BeginTransaction();
            try
            {
                UpdateDaChuyenDoi(pmadv, pthangkt, pnamkt, pdacd, pdata, pNoiTru, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// For each row of pdata, sets dacd on the chungtu header matching its sohd, then on the
        /// pshdxn lines matching both sohd and mahh. Everything runs within the caller's
        /// transaction; this method neither commits nor rolls back. pdata must have sohd and mahh
        /// columns, or the DataRow indexer throws ArgumentException.
        /// </summary>
        private void UpdateDaChuyenDoi(string pmadv, string pthangkt, string pnamkt, int pdacd, DataTable pdata, int pNoiTru, NpgsqlTransaction pTrans)
        {
            string _sql = "";
            try
            {
                // Rows that share an sohd repeat the header update with the same value. For
                // example, rows (A, X) and (A, Y) update header A twice and lines X and Y of A
                // once each.
                foreach (DataRow r in pdata.Rows)
                {
                    _sql = "";
                    _sql += " UPDATE current.chungtu SET ";
                    _sql += "   dacd = :dacd ";
                    _sql += " WHERE sohd = :sohd ";
                    _sql += " AND coalesce(noitru,0) = " + pNoiTru;
                    _sql += " AND thangkt = :thangkt ";
                    _sql += " AND coalesce(xoa,0) = 0 ";
                    _sql += " AND namkt = :namkt";
                    _sql += " AND madv = :madv ";
                    NpgsqlCommand cmdUpdate = new NpgsqlCommand(_sql, Conn);
                    cmdUpdate.Parameters.AddWithValue(":dacd", pdacd);
                    // A DBNull cell becomes "" through ToString, so a row with no sohd matches
                    // only headers whose sohd is the empty string.
                    cmdUpdate.Parameters.AddWithValue(":sohd", r["sohd"]?.ToString() ?? "");
                    cmdUpdate.Parameters.AddWithValue(":thangkt", pthangkt);
                    cmdUpdate.Parameters.AddWithValue(":namkt", pnamkt);
                    cmdUpdate.Parameters.AddWithValue(":madv", pmadv);
                    cmdUpdate.Transaction = pTrans;
                    cmdUpdate.ExecuteNonQuery();

                    _sql = "";
                    _sql += " UPDATE current.pshdxn SET ";
                    _sql += "   dacd = :dacd ";
                    _sql += " WHERE sohd = :sohd ";
                    _sql += " AND mahh = :mahh ";
                    _sql += " AND coalesce(xoa,0) = 0 ";
                    _sql += " AND coalesce(noitru,0) = " + pNoiTru;
                    _sql += " AND thangkt = :thangkt ";
                    _sql += " AND namkt = :namkt";
                    _sql += " AND madv = :madv ";
                    NpgsqlCommand cmdUpdate1 = new NpgsqlCommand(_sql, Conn);
                    cmdUpdate1.Parameters.AddWithValue(":dacd", pdacd);
                    cmdUpdate1.Parameters.AddWithValue(":sohd", r["sohd"]?.ToString() ?? "");
                    cmdUpdate1.Parameters.AddWithValue(":mahh", r["mahh"]?.ToString() ?? "");
                    cmdUpdate1.Parameters.AddWithValue(":thangkt", pthangkt);
                    cmdUpdate1.Parameters.AddWithValue(":namkt", pnamkt);
                    cmdUpdate1.Parameters.AddWithValue(":madv", pmadv);
                    cmdUpdate1.Transaction = pTrans;
                    cmdUpdate1.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        /// <summary>
        /// Turns a list written like ('a', 'b') into the array ["a", "b"]. Outer blanks, all
        /// leading '(' and all trailing ')' characters are removed, the rest is split on commas,
        /// and each piece loses surrounding blanks and single quotes. A bare a gives ["a"]. Null or
        /// empty input gives a one-element array holding "", which matches only empty loaixn
        /// values, or null ones where COALESCE wraps the column.
        /// </summary>
        private static string[] splitLoaiXN(string pLoaiXN)
        {
            string[] items = (pLoaiXN ?? "").Trim().TrimStart('(').TrimEnd(')').Split(',');
            for (int i = 0; i < items.Length; i++)
                items[i] = items[i].Trim().Trim('\'');
            return items;
        }
    }
}
