/*
 * Posts and undoes "other issue" vouchers against a ward-cabinet stock table, applies
 * setting-driven eligibility and order-rule checks, and reads inpatient stay, COVID and diagnosis
 * data. The write methods begin one transaction on the shared Conn, pass it to every helper
 * command, and commit or roll back everything together. Stock moves through CNTonKhoTuTruc, which
 * adds the quantity to xuat and subtracts it from toncuoi, so the delete paths negate quantities
 * to return stock. The read methods build SQL text and hand it to getOneRow or getTable.
 * getChandoan merges one stay-record lookup with one aggregated three-table lookup.
 */
using System;
using System.Data;
using System.Collections;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        /// <summary>
        /// Removes a whole voucher, header rows and line rows, then returns each listed line's
        /// quantity to the cabinet stock and writes a journal entry, all in one transaction.
        /// </summary>
        public void DeleteChungTuXuatKhac(string pSoHD, DateTime pNgayLV, DataTable pData,
                                            string pMaKhoTuTruc, string pthangkt, string pnamkt, int pnoitru, string ploaixn,
                                            string pusername, string ptenmay, string pmodule)
        {
            // The transaction is begun on the shared connection, and every command below is given
            // it. The header and line deletes, every stock update and the journal row therefore
            // commit together or are all rolled back.
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                // The deletes run before the stock loop. The quantities returned to stock come
                // from the caller's pData rows, not from the deleted rows, so pData must list the
                // same lines the voucher held.
                deleteChungTuXuatKhac(pSoHD, pthangkt, pnamkt, pnoitru, ploaixn, trans);

                foreach (DataRow row in pData.Rows)
                {
                    //đổi dấu số lượng sang - trong hàm
                    double sl = -Convert.ToDouble("0" + row["soluong"]?.ToString());
                    // With a negative quantity, the stock update lowers xuat and raises toncuoi.
                    // For example, xuat 10 and toncuoi 40 with sl -5 become 5 and 45. The giavat
                    // and giaban objects go through as stored in the row and must equal the stock
                    // row's prices exactly.
                    CNTonKhoTuTruc(pSoHD, row["mahh"]?.ToString() ?? "", row["giavat"], row["giaban"], row["handung"]?.ToString() ?? "",
                        sl, pMaKhoTuTruc, pthangkt, pnamkt, trans);

                }
                //nhât kí
                GhiNhatKy(pusername, DateTime.Now, ptenmay, "Xóa chứng từ xuất khác tủ trực", "Xóa chứng từ: " + pSoHD, pmodule, trans);
                
                // Commit is reached only if every statement above succeeded. Any exception goes to
                // the catch, which rolls back before rethrowing.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Sends both deletes as one semicolon-separated command. The header rows (chungtu) and
        /// line rows (pshdxn) are matched by the same keys, so both go together. Only live rows are
        /// removed, meaning xoa is null or 0.
        /// </summary>
        private void deleteChungTuXuatKhac(string psohd, string pthangkt, string pnamkt, int pnoitru, string ploaixn, NpgsqlTransaction ptrans)
        {
            string sql = "";
            //Xóa bảng chungtu
            sql = "";
            sql += " DELETE FROM ";
            sql += "   current.chungtu ";
            // pnoitru is an int written straight into the text. A null noitru column counts as 0,
            // so pnoitru 0 also matches rows with no value.
            sql += " WHERE coalesce(noitru,0) = " + pnoitru;
            sql += "   AND coalesce(xoa,0) = 0 ";
            sql += "   AND thangkt = :thangkt ";
            sql += "   AND namkt = :namkt";
            // The voucher type is compared case-insensitively. A row with a null loaixn becomes
            // '', so it matches only when ploaixn is an empty string.
            sql += "   AND lower(coalesce(loaixn,'')) = lower(:loaixn) ";
            sql += "   AND sohd = :sohd ;";

            //Xóa bảng pshdxn
            sql += " ";
            sql += " DELETE FROM ";
            sql += "   current.pshdxn ";
            sql += " WHERE coalesce(noitru,0) = " + pnoitru;
            sql += "   AND coalesce(xoa,0) = 0 ";
            sql += "   AND thangkt = :thangkt ";
            sql += "   AND namkt = :namkt";
            sql += "   AND lower(coalesce(loaixn,'')) = lower(:loaixn) ";
            sql += "   AND sohd = :sohd ;";

            // The parameters carry the leading colon in their names, matching the placeholders in
            // the text. The transaction is attached before execution so the deletes belong to the
            // caller's unit of work.
            NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
            cmd.Parameters.AddWithValue(":sohd", psohd);
            cmd.Parameters.AddWithValue(":thangkt", pthangkt);
            cmd.Parameters.AddWithValue(":namkt", pnamkt);
            cmd.Parameters.AddWithValue(":loaixn", ploaixn);
            cmd.Transaction = ptrans;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Takes one drug line off a voucher: it lowers the header total, deletes the matching line
        /// and returns its quantity to cabinet stock, all in one transaction.
        /// </summary>
        public void DeleteOneThuoc(string psohd, string pmahh, decimal psoluong, decimal pgiavat, decimal pgiaban, string phandung,
                                            string pMaKhoTuTruc, string pthangkt, string pnamkt, int pnoitru, string ploaixn,
                                            string pusername, string ptenmay, string pmodule)
        {
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                // The amount to remove from the header total is recomputed here from quantity
                // times sale price, not read from the line. Example: 3 × 12345.675 = 37037.025,
                // which rounds to 37037.03 because midpoints round away from zero.
                decimal pThanhTien = Math.Round(psoluong * pgiaban, 2, MidpointRounding.AwayFromZero);
                // Neither the update nor the delete checks how many rows it touched. Stock is
                // adjusted below even when no line matched these exact values.
                deleteOneThuoc(psohd, pmahh, psoluong, pgiavat, pgiaban, phandung, pThanhTien, pthangkt, pnamkt, pnoitru, ploaixn, trans);
                
                //đổi dấu số lượng sang - trong hàm
                double sl = -Convert.ToDouble("0" + psoluong.ToString());
                //cập nhật tồn khô tự trực
                CNTonKhoTuTruc(psohd, pmahh, pgiavat, pgiaban, phandung, sl, pMaKhoTuTruc, pthangkt, pnamkt, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// The total is reduced on every live header that matches the voucher keys. The line delete
        /// is also filtered by drug code, batch (VAT price, sale price, expiry) and quantity, so only
        /// the line whose amount and stock are taken back is removed.
        /// </summary>
        private void deleteOneThuoc(string psohd, string pmahh, decimal psoluong, decimal pgiavat, decimal pgiaban, string phandung, decimal pthanhtien, string pthangkt, string pnamkt, int pnoitru, string ploaixn, NpgsqlTransaction ptrans)
        {
            // All statements share one command, so the header update and the line delete run in
            // order inside the caller's transaction.
            string sql = "";
            //Update bảng chungtu
            sql = "";
            // Subtracts the line amount from the stored total. A null thanhtien stays null,
            // because SQL arithmetic with null yields null.
            sql += " UPDATE current.chungtu SET thanhtien = thanhtien - :thanhtien ";
            sql += " WHERE coalesce(noitru,0) = :noitru";
            sql += "   AND coalesce(xoa,0) = 0 ";
            sql += "   AND thangkt = :thangkt ";
            sql += "   AND namkt = :namkt";
            sql += "   AND lower(coalesce(loaixn,'')) = lower(:loaixn) ";
            sql += "   AND sohd = :sohd ";
            sql += " ;";

            //Xóa bảng pshdxn
            sql += " DELETE FROM ";
            sql += "   current.pshdxn ";
            sql += " WHERE coalesce(noitru,0) = :noitru";
            sql += "   AND coalesce(xoa,0) = 0 ";
            sql += "   AND mahh = :mahh ";
            // Prices and quantity must match exactly. If two identical lines exist on the same
            // voucher, this delete removes both, while the total and stock are adjusted for only
            // one.
            sql += "   AND giavat = :giavat AND giaban = :giaban AND coalesce(handung,'') = :handung AND soluong = :soluong ";
            sql += "   AND thangkt = :thangkt ";
            sql += "   AND namkt = :namkt";
            sql += "   AND lower(coalesce(loaixn,'')) = lower(:loaixn) ";
            sql += "   AND sohd = :sohd ;";

            NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
            cmd.Parameters.AddWithValue(":sohd", psohd);
            cmd.Parameters.AddWithValue(":thanhtien", pthanhtien);
            cmd.Parameters.AddWithValue(":mahh", pmahh);
            cmd.Parameters.AddWithValue(":giavat", pgiavat);
            cmd.Parameters.AddWithValue(":giaban", pgiaban);
            // A null expiry is sent as "", which matches rows whose handung is null or empty
            // through the coalesce on the column side.
            cmd.Parameters.AddWithValue(":handung", phandung ?? "");
            cmd.Parameters.AddWithValue(":soluong", psoluong);
            cmd.Parameters.AddWithValue(":noitru", pnoitru);
            cmd.Parameters.AddWithValue(":thangkt", pthangkt);
            cmd.Parameters.AddWithValue(":namkt", pnamkt);
            cmd.Parameters.AddWithValue(":loaixn", ploaixn);
            cmd.Transaction = ptrans;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Applies a signed issue quantity to one stock row of a cabinet. The row is picked by drug
        /// code, VAT price, sale price, expiry, period and cabinet code. A positive pSoLuong
        /// records an issue and a negative one reverses it. If no live row matches, nothing is
        /// changed and no row is created.
        /// </summary>
        public void CNTonKhoTuTruc(string pSoHD, string pMahh, object pGiaVat, object pGiaXuat, string pHandung,
                                        object pSoLuong, string pMaKhoTuTruc, string pthangkt, string pnamkt, NpgsqlTransaction pTrans)
        {
            string sql = "";
            // Null xuat or toncuoi is treated as 0 before adjusting. The drug and cabinet codes
            // are compared upper-cased on both sides. The xoa filter is a plain equality, so rows
            // with a null xoa are not updated.
            sql = " update " + xTables.pstonkho + " set    xuat        =  coalesce(xuat,0)    + (:soluong),"
                  + "   toncuoi     =  coalesce(toncuoi,0) - (:soluong) "
                  + "where upper(mahh)  = :mahh "
                  + "   and giavat       =  :giavat "
                  + "   and giaxuat      =  :giaxuat "
                  + "   and coalesce(handung,'') = :handung "
                  + "   and thangkt = :thangkt "
                  + "   and namkt   = :namkt "
                  + "   and xoa = 0 "
                  + "   and upper(madv)   = :madv";
            NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
            // The quantity and prices are sent as objects, and Npgsql derives the parameter type
            // from each runtime value. The quantity is bound once and used for both columns.
            cmd.Parameters.AddWithValue(":soluong", pSoLuong);
            // ToUpper throws on a null drug or cabinet code. Inside the callers' try block that
            // exception leads to a rollback.
            cmd.Parameters.AddWithValue(":mahh", pMahh.ToUpper());
            cmd.Parameters.AddWithValue(":giavat", pGiaVat);
            cmd.Parameters.AddWithValue(":giaxuat", pGiaXuat);
            cmd.Parameters.AddWithValue(":handung", pHandung ?? "");
            cmd.Parameters.AddWithValue(":thangkt", pthangkt ?? "");
            cmd.Parameters.AddWithValue(":namkt", pnamkt ?? "");
            cmd.Parameters.AddWithValue(":madv", pMaKhoTuTruc.ToUpper());
            cmd.Transaction = pTrans;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Wraps the Insert call in its own transaction and derives two flags from pSTT before
        /// calling it.
        /// </summary>
        public void InsertThuocKhacTT(string pSTT, string pSoHD, string pLoaiXN, DateTime pNgayHD,
                                        string pMaDV, object pThanhTien, string pGhiChu,
                                        string pTuTruc, object pToaTuTruc, DataTable pDtChiTiet, string pKhoCP,
                                        string pKhoCPCha, string pTaiKhoan, string pTenMay,
                                        string pThangKT, string pNamKT, string pMaKH, DateTime pGioLap)
        {
            NpgsqlTransaction trans = Conn.BeginTransaction();
            try
            {
                bool ptrungchungtu = false;
                bool pupdatehh = false;
                // ptrungchungtu ends up true on both branches. pupdatehh is true only when pSTT is
                // anything other than the text "0". A null pSTT throws here, inside the try, so
                // the transaction is rolled back.
                if (pSTT.Equals("0"))
                {
                    ptrungchungtu = true;
                    pupdatehh = false;
                }
                else
                {
                    ptrungchungtu = true;
                    pupdatehh = true;
                }

                // The flags, every argument and the transaction are passed straight through. The
                // commit below runs only if Insert returns without throwing.
                Insert(ptrungchungtu, pupdatehh, pSTT, pSoHD, pLoaiXN, pNgayHD,
                       pMaDV, pThanhTien, pGhiChu, pTuTruc,
                       pToaTuTruc, pTenMay, pTaiKhoan, pThangKT, pNamKT, pDtChiTiet, pKhoCP,
                       pKhoCPCha, pMaKH, pGioLap, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }


        }

        public void deletChungTuXK(string psohd, string ploaixn,string pmatutruc, string pthangkt, string pnamkt,
                                                string pusername, string ptenmay, DataTable ptable)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Returns 0 when no registered hospital code is given. Otherwise it returns the result of
        /// checkTT40 under the numeric tt40 setting.
        /// </summary>
        public int checkThongTuyen(string pmabvkb, string pmabvdk, int tuyen, int tuyenxml, string manoigt)
        {
            int mThongTuyen = 0;

            // The "0" prefix makes a missing or empty setting parse as 0, which sends checkTT40 to
            // its default branch. Non-numeric setting text throws.
            int thetrongtinh = int.Parse("0" + getThamSo("thetrongtinh"));
            int TT40 = int.Parse("0" + getThamSo("tt40"));
            try
            {
                // An empty registration code skips every lookup. A null code throws on Equals,
                // which is outside any guard and is rethrown.
                if (!pmabvdk.Equals(string.Empty))
                    mThongTuyen = checkTT40(TT40, pmabvkb, pmabvdk, tuyen, tuyenxml, manoigt);

            }
            catch (Exception e)
            {
                throw e;
            }

            return mThongTuyen;
        }
        /// <summary>
        /// Returns 1 or 0. The same code for both hospitals gives 0. Both route flags being 0 with
        /// a non-empty manoigt also gives 0. Otherwise the decision uses the tuyencmkt level of
        /// each hospital from dmbenhvien and the first two characters of each code, and the tt40
        /// value chooses which conditions apply.
        /// </summary>
        private int checkTT40(int ptt40, string pmabvkb, string pmabvdk, int tuyen, int tuyenxml, string manoigt)
        {
            int mThongTuyen = 0;
            try
            {

                if (pmabvkb.Equals(pmabvdk))
                {
                    mThongTuyen = 0;
                }
                else if (tuyen == 0 && tuyenxml == 0 && manoigt != "")
                {
                    mThongTuyen = 0;
                }
                else
                {
                    // A missing or empty level reads as 0, so that hospital never counts as level
                    // 3 or 4.
                    int bvdktuyen = int.Parse("0" + getTen("tuyencmkt", "current", "dmbenhvien", "mabv", pmabvdk));
                    int bvkbtuyen = int.Parse("0" + getTen("tuyencmkt", "current", "dmbenhvien", "mabv", pmabvkb));

                    string sobenhviendk = "";
                    string sobenhvienkb = "";

                    // Takes the first two characters of each trimmed code. A trimmed code one
                    // character long makes Substring throw.
                    if (pmabvdk.Trim() != "") sobenhviendk = pmabvdk.Trim().Substring(0, 2);
                    if (pmabvkb.Trim() != "") sobenhvienkb = pmabvkb.Trim().Substring(0, 2);

                    // Example: with tt40 2, exam code "79123" and registration code "79045" share
                    // "79". An exam-hospital level of 4 then gives 1, and a level of 2 gives 0.
                    switch (ptt40)
                    {
                        case 1:
                            // Case 1 also needs the registered hospital to be level 3 or 4. When
                            // the outer condition fails, nothing is assigned and the result stays
                            // 0. The else belongs to the inner if.
                            if (sobenhvienkb == sobenhviendk &&
                                        (bvdktuyen == 3 || bvdktuyen == 4))
                                if (bvkbtuyen == 3 || bvkbtuyen == 4)
                                {
                                    mThongTuyen = 1;
                                }
                                else
                                {
                                    mThongTuyen = 0;
                                }
                            break;

                        case 2:
                            // Case 2 needs only the shared two-character prefix before checking
                            // the examining hospital's level.
                            if (sobenhvienkb == sobenhviendk)
                                if (bvkbtuyen == 3 || bvkbtuyen == 4)
                                {
                                    mThongTuyen = 1;
                                }
                                else
                                {
                                    mThongTuyen = 0;
                                }
                            break;

                        // Case 3 and the default ignore the prefix and the registered hospital's
                        // level. They decide only on whether the examining hospital is level 3 or
                        // 4.
                        case 3:
                            if (bvkbtuyen == 3 || bvkbtuyen == 4)
                            {
                                mThongTuyen = 1;
                            }
                            else
                            {
                                mThongTuyen = 0;
                            }
                            break;

                        default:
                            if (bvkbtuyen == 3 || bvkbtuyen == 4)
                            {
                                mThongTuyen = 1;
                            }
                            else
                            {
                                mThongTuyen = 0;
                            }
                            break;

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return mThongTuyen;
        }

        /// <summary>
        /// Returns the single row of start and end dates for an accounting month and year. Both
        /// values are passed through EscapeSqlLiteral and quoted. The try covers only the building
        /// of the text; the query itself runs in getOneRow.
        /// </summary>
        public Hashtable getNgayThangKT(string pthangkt, string pnamkt)
        {
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT ngaybd, ngaykt ";
                sql += " FROM " + xTables.thangkt + " th ";
                sql += " WHERE th.thangkt = '" + EscapeSqlLiteral(pthangkt) + "'";
                sql += "   AND th.namkt = '" + EscapeSqlLiteral(pnamkt) + "'";

            }
            catch (Exception e)
            {
                throw e;
            }
            return getOneRow(sql);
        }

        /// <summary>
        /// Returns 9 when the check is off, meaning pmabv is not among the listed values or the
        /// kb.chidinh setting is not positive. Returns 0 when the check is on but no rule applies
        /// or nothing matches. Returns 1 when the main or secondary diagnosis code or text equals
        /// any '|'-separated entry stored for the service or drug.
        /// </summary>
        public int kiemtraChiDinh(int ploai, string pmabv, string pmaso, string pmaicd, string pkqcdoan, string pmaicdp, string pkqcdoanp)
        {
            int kq = 9;
            int mkbchand = 0;
            try
            {
                string tencls = "";
                string ktmaicd = "";
                string ktkqcdoan = "";
                switch (pmabv)
                {
                    case "92006":
                    case "92001":
                    case "89002":
                    case "79029":
                        mkbchand = Convert.ToInt16("0" + getThamSo("kb.chidinh"));
                        break;
                    default:
                        mkbchand = 0;
                        break;
                }
                // Type 2 reads the rule from the service catalogue. Any other type reads it from
                // the prescription catalogue, keyed by drug code.
                if (mkbchand > 0)
                {
                    if (ploai == 2)//cls
                    {
                        tencls = getTen("tencls", "current", "dmcls", "macls", pmaso)?.ToString() ?? "";
                        ktmaicd = getTen("ktmaicd", "current", "dmcls", "macls", pmaso)?.ToString() ?? "";
                        ktkqcdoan = getTen("ktkqcdoan", "current", "dmcls", "macls", pmaso)?.ToString() ?? "";
                    }
                    else//thuoc
                    {
                        tencls = getTen("tenhh", "current", "dmthuoc", "mahh", pmaso)?.ToString() ?? "";
                        ktmaicd = getTen("ktmaicd", "current", "dmtoathuoc", "mahh", pmaso)?.ToString() ?? "";
                        ktkqcdoan = getTen("ktkqcdoan", "current", "dmtoathuoc", "mahh", pmaso)?.ToString() ?? "";
                    }
                    // The separator for the secondary lists is a setting that must be exactly one
                    // character, otherwise Convert.ToChar throws.
                    char pcchandoan = Convert.ToChar(getThamSo("pcchandoan"));

                    kq = 0;
                    if (ktmaicd == "" && ktkqcdoan == "")
                        kq = 0;
                    else
                    {
                        if (ktmaicd != "")
                        {
                            // Matches are exact and case-sensitive. An empty main code matches
                            // only an empty entry, such as the one left by a trailing '|' in
                            // "J18|".
                            for (int i = 0; i < ktmaicd.Split('|').Length; i++)
                            {
                                if (pmaicd == (ktmaicd.Split('|')[i] ?? "")) kq = 1;
                            }
                            // Example: a rule of "J18|J20" and secondary codes "I10;J20" with ';'
                            // as the separator give 1 on "J20". A null secondary string throws on
                            // Split.
                            for (int ip = 0; ip < pmaicdp.Split(pcchandoan).Length; ip++)
                            {
                                for (int i = 0; i < ktmaicd.Split('|').Length; i++)
                                {
                                    if ((pmaicdp.Split(pcchandoan)[ip] ?? "") == (ktmaicd.Split('|')[i] ?? "")) kq = 1;
                                }
                            }
                        }
                        // The text rule is tested on its own. A match on either codes or texts
                        // sets the result to 1, and later non-matches never reset it.
                        if (ktkqcdoan != "")
                        {
                            for (int i = 0; i < ktkqcdoan.Split('|').Length; i++)
                            {
                                if (pkqcdoan == (ktkqcdoan.Split('|')[i] ?? "")) kq = 1;
                            }
                            for (int ip = 0; ip < pkqcdoanp.Split(pcchandoan).Length; ip++)
                            {
                                for (int i = 0; i < ktkqcdoan.Split('|').Length; i++)
                                {
                                    if ((pkqcdoanp.Split(pcchandoan)[ip] ?? "") == (ktkqcdoan.Split('|')[i] ?? "")) kq = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return kq;
        }

        /// <summary>
        /// Mirrors kiemtraChiDinh but uses the ccd columns, the kb.chongchidinh setting and a
        /// shorter list of pmabv values. Here a disabled check returns 0, the same as "no match",
        /// so callers cannot tell the two apart.
        /// </summary>
        public int kiemtraChongChiDinh(int ploai, string pmabv, string pmaso, string pmaicd, string pkqcdoan, string pmaicdp, string pkqcdoanp)
        {
            int kq = 0;
            int mkbchand = 0;
            try
            {
                string tencls = "";
                string ccdmaicd = "";
                string ccdkqcdoan = "";
                switch (pmabv)
                {
                    case "92006":
                    case "92001":
                    case "89002":
                        mkbchand = Convert.ToInt16("0" + getThamSo("kb.chongchidinh"));
                        break;
                    default:
                        mkbchand = 0;
                        break;
                }
                if (mkbchand > 0)
                {
                    if (ploai == 2)//cls
                    {
                        tencls = getTen("tencls", "current", "dmcls", "macls", pmaso)?.ToString() ?? "";
                        ccdmaicd = getTen("ccdmaicd", "current", "dmcls", "macls", pmaso)?.ToString() ?? "";
                        ccdkqcdoan = getTen("ccdkqcdoan", "current", "dmcls", "macls", pmaso)?.ToString() ?? "";
                    }
                    else//thuoc
                    {
                        tencls = getTen("tenhh", "current", "dmthuoc", "mahh", pmaso)?.ToString() ?? "";
                        ccdmaicd = getTen("ccdmaicd", "current", "dmtoathuoc", "mahh", pmaso)?.ToString() ?? "";
                        ccdkqcdoan = getTen("ccdkqcdoan", "current", "dmtoathuoc", "mahh", pmaso)?.ToString() ?? "";
                    }
                    char pcchandoan = Convert.ToChar(getThamSo("pcchandoan"));

                    kq = 0;
                    // With both rule columns empty the result stays 0. Otherwise any exact match
                    // on the main or secondary code or text sets 1.
                    if (ccdmaicd == "" && ccdkqcdoan == "")
                        kq = 0;
                    else
                    {
                        if (ccdmaicd != "")
                        {
                            for (int i = 0; i < ccdmaicd.Split('|').Length; i++)
                            {
                                if (pmaicd == (ccdmaicd.Split('|')[i] ?? "")) kq = 1;
                            }
                            for (int ip = 0; ip < pmaicdp.Split(pcchandoan).Length; ip++)
                            {
                                for (int i = 0; i < ccdmaicd.Split('|').Length; i++)
                                {
                                    if ((pmaicdp.Split(pcchandoan)[ip] ?? "") == (ccdmaicd.Split('|')[i] ?? "")) kq = 1;
                                }
                            }
                        }
                        if (ccdkqcdoan != "")
                        {
                            for (int i = 0; i < ccdkqcdoan.Split('|').Length; i++)
                            {
                                if (pkqcdoan == (ccdkqcdoan.Split('|')[i] ?? "")) kq = 1;
                            }
                            for (int ip = 0; ip < pkqcdoanp.Split(pcchandoan).Length; ip++)
                            {
                                for (int i = 0; i < ccdkqcdoan.Split('|').Length; i++)
                                {
                                    if ((pkqcdoanp.Split(pcchandoan)[ip] ?? "") == (ccdkqcdoan.Split('|')[i] ?? "")) kq = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return kq;
        }

        /// <summary>
        /// Returns one row for a stay with namvien = 1, joined to the patient record for the name,
        /// birth date, address and gender text. Gender 0 or null maps to 'Nữ ' with a trailing
        /// space, 1 maps to 'Nam', and any other value maps to 'Chưa xác định'.
        /// </summary>
        public Hashtable getThongtin(string mabn, string maba, string makb)
        {
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.mscovid, bn.holot || ' ' || bn.ten as hoten, bn.ngaysinh, ";
                sql += "     bn.diachi, nt.ytdichte, nt.ngayvv, nt.ngayrv, nt.ravien, nt.ghichucovid, ";
                sql += "     CASE WHEN COALESCE(bn.gioitinh, 0) = 0 THEN 'Nữ ' ";
                sql += "          WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END gioitinh, ";
                sql += "     COALESCE(nt.trieuchungcovid, 0) as trieuchungcovid, ";
                sql += "    nt.nguonlay, nt.doituong, nt.lamsang, nt.tienluong, nt.tsdichte, nt.tsbenhtat, ngayph, noiph ";
                sql += " FROM current.bnnoitru nt ";
                // With a LEFT JOIN, a stay whose patient record is missing still returns, with
                // null patient columns.
                sql += "     LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                sql += " WHERE nt.mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "     AND nt.maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "     AND nt.makb = '" + EscapeSqlLiteral(makb) + "' ";
                sql += "     AND COALESCE(nt.namvien,0) = 1 ";
                sql += " ORDER BY nt.mabn, nt.maba ";

            }
            catch (Exception e)
            {
                throw e;
            }
            return getOneRow(sql);
        }

        /// <summary>
        /// Returns every column of the qtxn rows for one stay, ordered by stt.
        /// </summary>
        public DataTable getQTXN(string mabn, string maba, string makb)
        {
            string sql = "";
            DataTable dt = new DataTable();
            try
            {
                sql = "";
                sql += " SELECT * ";
                sql += " FROM CURRENT.qtxn ";
                sql += " WHERE mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "       AND maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "       AND makb = '" + EscapeSqlLiteral(makb) + "' ";
                sql += " ORDER BY stt ";

                dt = getTable(sql);
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Returns true when another stay already uses this COVID code, ignoring case. A row counts
        /// unless its mabn, maba and makb all equal the given values, and rows with an
        /// empty code are skipped.
        /// </summary>
        public bool checkMscovid(string mabn, string maba, string makb, string mscovid)
        {
            bool kq = false;
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT mabn, maba, makb, mscovid ";
                sql += " FROM current.bnnoitru ";
                // The COVID code is compared upper-cased on both sides. Together with the mscovid
                // != '' filter, an empty or null argument can never match, so it returns false.
                sql += " WHERE upper(COALESCE(mscovid, '')) = upper('" + EscapeSqlLiteral(mscovid) + "') ";
                sql += "    AND NOT (mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "    AND maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "    AND makb = '" + EscapeSqlLiteral(makb) + "') ";
                sql += "    AND mscovid != '' ";   


                // The result is true as soon as the returned table holds any entry.
                Hashtable ht = getOneRow(sql);
                if (ht.Count > 0) kq = true;
            }
            catch (Exception e)
            {
                throw e;
            }
            return kq;
        }

        /// <summary>
        /// Builds a fixed two-row list without reading any table. Each row has the same text as id
        /// and ten.
        /// </summary>
        public DataTable getKQXN()
        {
            DataTable dt = new DataTable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT 'ÂM TÍNH' as id, 'ÂM TÍNH' as ten  ";
                sql += " UNION ALL ";
                sql += " SELECT 'DƯƠNG TÍNH' as id, 'DƯƠNG TÍNH' as ten ";

                dt = getTable(sql);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Lists services and drug lines flagged sdnguonkhac = 1 for an inpatient stay, with live
        /// rows only. Services are renamed from macls to mahh so both halves of the UNION ALL line
        /// up.
        /// </summary>
        public DataTable getSDnguonkhac(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT mabn, maba, makb, macls as mahh, COALESCE(sdnguonkhac,0) as sdnguonkhac ";
                sql += " FROM current.chidinhcls ";
                sql += " WHERE mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "     AND maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "     AND makb = '" + EscapeSqlLiteral(makb) + "' ";
                sql += "     AND COALESCE(xoa,0) = 0 ";
                sql += "     AND COALESCE(noitru,0) = 1 ";
                sql += "     AND COALESCE(sdnguonkhac,0) = 1 ";
                sql += " UNION ALL ";
                // pshdxn holds the record number in makh and has no makb column. This half is
                // filtered on mabn and makh only, and it returns '' as makb.
                sql += " SELECT mabn, makh as maba, '' as makb,  mahh, COALESCE(sdnguonkhac, 0) as sdnguonkhac ";
                sql += " FROM current.pshdxn ";
                sql += " WHERE mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "     AND makh = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "     AND COALESCE(xoa,0) = 0 ";
                sql += "     AND COALESCE(noitru,0) = 1 ";
                sql += "     AND COALESCE(sdnguonkhac,0) = 1 ";
                dt = getTable(sql);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Builds the diagnosis set for a stay. The main code and text come from the stay record,
        /// and the codes and texts from treatment, service and voucher rows are added to the lists
        /// given to gomBenhChinh. Its result fills the secondary and xml entries of the returned
        /// table.
        /// </summary>
        public Hashtable getChandoan(string mabn, string maba, string makb, int xml4210)
        {
            Hashtable ht = new Hashtable();
            try
            {
                // The stay-record lookup only returns a row when maicd is non-empty. If the
                // returned table has no tenyhct entry, the indexer yields null and the ToString
                // calls below throw, and the exception is rethrown.
                Hashtable BNNT = getBenhFromBNNoitru(mabn, maba, makb);
                Hashtable BBCD = getBenhFrom3Bang(mabn, maba, makb);
                //chandoanicd --1 bệnh chính nhiều bệnh kèm theo 
                string maicdkt = "";
                string mayhct = "";
                string cdyhct = "";
                string maicd = "";
                string kqcdoan = "";
               
                // Starts as four empty strings, so the result has defined items even before a case
                // runs. Items 2 to 4 feed the returned table.
                Tuple<string, string, string, string> xmldata = new Tuple<string, string, string, string>("", "", "", "");
                switch (xml4210)
                {
                    // Cases 0 and 1 are identical. A traditional-medicine name produces "name
                    // [text]" in cdyhct, and otherwise cdyhct is the plain diagnosis text.
                    case 0:
                        maicdkt = BNNT["maicd"]?.ToString() ?? "";
                        if (BNNT["tenyhct"].ToString().Trim() != "")
                        {
                            cdyhct = BNNT["tenyhct"].ToString() + " [" + BNNT["kqcdoan"].ToString() + "]";
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        else
                        {
                            cdyhct = BNNT["kqcdoan"].ToString();
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        // The code list joins the stay's main and secondary codes with the
                        // aggregated ones using ';', for example "J18;I10;J18;;". Empty parts stay
                        // as empty segments.
                        string xmlmaicd = BNNT["maicd"]?.ToString() + ";" + BNNT["maicdp"]?.ToString() + ";" + BBCD["maicd"]?.ToString() + ";" + BBCD["maicdp"]?.ToString();
                        string xmlkqcdoan = kqcdoan + ";" + cdyhct + ";" + BNNT["kqcdoan"]?.ToString() + ";" + BNNT["kqcdoanp"]?.ToString() + ";" + BBCD["kqcdoan"]?.ToString() + ";" + BBCD["kqcdoanp"]?.ToString() ;
                        xmldata = gomBenhChinh(maicdkt, kqcdoan, cdyhct, xmlkqcdoan, xmlmaicd, ";"); 
                        break;
                    case 1:
                        maicdkt = BNNT["maicd"]?.ToString() ?? "";
                        if (BNNT["tenyhct"].ToString().Trim() != "")
                        {
                            cdyhct = BNNT["tenyhct"].ToString() + " [" + BNNT["kqcdoan"].ToString() + "]";
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        else
                        {
                            cdyhct = BNNT["kqcdoan"].ToString();
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        // xmlmaicd and xmlkqcdoan are declared in case 0, but C# scopes them to
                        // the whole switch block, so later sections assign them fresh.
                        xmlmaicd = BNNT["maicd"]?.ToString() + ";" + BNNT["maicdp"]?.ToString() + ";" + BBCD["maicd"]?.ToString() + ";" + BBCD["maicdp"]?.ToString();
                        xmlkqcdoan = kqcdoan + ";" + cdyhct + ";" + BNNT["kqcdoan"]?.ToString() + ";" + BNNT["kqcdoanp"]?.ToString() + ";" + BBCD["kqcdoan"]?.ToString() + ";" + BBCD["kqcdoanp"]?.ToString();
                        xmldata = gomBenhChinh(maicdkt, kqcdoan, cdyhct, xmlkqcdoan, xmlmaicd, ";"); 
                        break;
                    // Case 2 never sets maicdkt, so gomBenhChinh receives "" for it. It also
                    // leaves cdyhct empty when there is no traditional-medicine name.
                    case 2:
                        if (BNNT["tenyhct"].ToString().Trim() != "")
                        {
                            mayhct = BNNT["mayhct"]?.ToString() ?? "";
                            cdyhct = BNNT["tenyhct"].ToString() + " [" + BNNT["kqcdoan"].ToString() + "]";
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        else
                        {
                            mayhct = "";
                            cdyhct = "";
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        xmlmaicd = BNNT["maicd"]?.ToString() + ";" + BNNT["maicdp"]?.ToString() + ";" + BBCD["maicd"]?.ToString() + ";" + BBCD["maicdp"]?.ToString();
                        xmlkqcdoan = kqcdoan + ";" + cdyhct + ";" + BNNT["kqcdoan"]?.ToString() + ";" + BNNT["kqcdoanp"]?.ToString() + ";" + BBCD["kqcdoan"]?.ToString() + ";" + BBCD["kqcdoanp"]?.ToString();
                        xmldata = gomBenhChinh(maicdkt, kqcdoan, cdyhct, xmlkqcdoan, xmlmaicd, ";"); 
                        break;
                    // The default sets maicdkt like cases 0 and 1, but it leaves cdyhct empty when
                    // there is no traditional-medicine name.
                    default:
                        maicdkt = BNNT["maicd"]?.ToString() ?? "";
                        if (BNNT["tenyhct"].ToString().Trim() != "")
                        {
                            cdyhct = BNNT["tenyhct"].ToString() + " [" + BNNT["kqcdoan"].ToString() + "]";
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        else
                        {
                            cdyhct = "";
                            maicd = BNNT["maicd"].ToString();
                            kqcdoan = BNNT["kqcdoan"].ToString();
                        }
                        xmlmaicd = BNNT["maicd"]?.ToString() + ";" + BNNT["maicdp"]?.ToString() + ";" + BBCD["maicd"]?.ToString() + ";" + BBCD["maicdp"]?.ToString();
                        xmlkqcdoan = kqcdoan + ";" + cdyhct + ";" + BNNT["kqcdoan"]?.ToString() + ";" + BNNT["kqcdoanp"]?.ToString() + ";" + BBCD["kqcdoan"]?.ToString() + ";" + BBCD["kqcdoanp"]?.ToString();
                        xmldata = gomBenhChinh(maicdkt, kqcdoan, cdyhct, xmlkqcdoan, xmlmaicd, ";"); 
                        break;
                }

                // The main code and text always come straight from the stay record. maicdp and
                // maicdpxml both take Item3, kqcdoanp stays the raw stay value, and Item1 is not
                // stored.
                ht.Add("maicd", BNNT["maicd"].ToString());
                ht.Add("kqcdoan", BNNT["kqcdoan"].ToString());
                ht.Add("maicdp", xmldata.Item3);
                ht.Add("kqcdoanp", BNNT["kqcdoanp"].ToString());
                ht.Add("maicdxml", BNNT["maicd"].ToString());
                ht.Add("kqcdoanxml", xmldata.Item2);
                ht.Add("maicdpxml", xmldata.Item3);
                ht.Add("kqcdoanpxml", xmldata.Item4);
            }
            catch (Exception e)
            {
                throw e;
            }
            return ht;
        }

        /// <summary>
        /// Returns the stay's diagnosis columns with nulls turned into ''. kqcdoandy builds
        /// "tenyhct [kqcdoan]" in SQL, or just kqcdoan when there is no traditional-medicine name.
        /// </summary>
        private Hashtable getBenhFromBNNoitru(string mabn, string maba, string makb)
        {
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT DISTINCT COALESCE(maicd, '') maicd, COALESCE(kqcdoan, '') kqcdoan, ";
                sql += "       CASE WHEN COALESCE(a.tenyhct, '') = '' THEN COALESCE(kqcdoan, '') ";
                sql += " \t         ELSE COALESCE(a.tenyhct, '') || ' [' || COALESCE(kqcdoan, '') ||']' END as kqcdoandy, ";
                sql += "     COALESCE(maicdp, '') maicdp, COALESCE(kqcdoanp, '') kqcdoanp, ";
                sql += "     COALESCE(a.mayhct, '') mayhct, COALESCE(tenyhct, '') tenyhct ";
                sql += " FROM current.bnnoitru a ";
                sql += " WHERE a.mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "     AND a.maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "     AND a.makb = '" + EscapeSqlLiteral(makb) + "' ";
                sql += "     AND COALESCE(maicd,'') != ''  ";

            }
            catch (Exception e)
            {
                throw e;
            }
            return getOneRow(sql);
        }

        /// <summary>
        /// Collects distinct diagnosis tuples from treatment records, live service orders and live
        /// vouchers for the stay. UNION removes duplicates across the three sources. Each column
        /// value gets ';' appended before being passed to current.sumtext, giving one row of four
        /// combined strings.
        /// </summary>
        private Hashtable getBenhFrom3Bang(string mabn, string maba, string makb)
        {
            string sql = "";
            try
            {
                sql += " SELECT current.sumtext(maicd || ';') as maicd,  ";
                sql += "        current.sumtext(kqcdoan || ';') as kqcdoan, ";
                sql += "        current.sumtext(maicdp || ';') as maicdp, ";
                sql += "        current.sumtext(kqcdoanp || ';') as kqcdoanp ";
                sql += " FROM ( ";
                // The inner columns are coalesced to '', so the outer || ';' never meets a null.
                // An empty secondary value still adds a lone ';'.
                sql += "       SELECT DISTINCT COALESCE(maicd, '') maicd, COALESCE(kqcdoan, '') kqcdoan, COALESCE(maicdp, '') maicdp, COALESCE(kqcdoanp, '') kqcdoanp ";
                sql += "       FROM current.qtdieutri a ";
                sql += "       WHERE a.mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "           AND a.maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "           AND a.makb = '" + EscapeSqlLiteral(makb) + "' ";
                sql += "           AND COALESCE(maicd, '') != '' ";
                sql += "       UNION ";
                sql += "       SELECT DISTINCT COALESCE(maicd, '') maicd, COALESCE(kqcdoan, '') kqcdoan, COALESCE(maicdp, '') maicdp, COALESCE(kqcdoanp, '') kqcdoanp ";
                sql += "       FROM current.chidinhcls a ";
                sql += "       WHERE a.mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "           AND a.maba = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "           AND a.makb = '" + EscapeSqlLiteral(makb) + "' ";
                sql += "           AND COALESCE(maicd, '') != '' ";
                sql += "           AND COALESCE(xoa, 0) = 0 ";
                sql += "       UNION ";
                sql += "       SELECT DISTINCT COALESCE(maicd, '') maicd, COALESCE(kqcdoan, '') kqcdoan, COALESCE(maicdp, '') maicdp, COALESCE(kqcdoanp, '') kqcdoanp ";
                // Vouchers store the record number in makh and have no makb column, so this part
                // ignores makb.
                sql += "       FROM current.chungtu a ";
                sql += "       WHERE a.mabn = '" + EscapeSqlLiteral(mabn) + "' ";
                sql += "           AND a.makh = '" + EscapeSqlLiteral(maba) + "' ";
                sql += "           AND COALESCE(maicd, '') != '' ";
                sql += "           AND COALESCE(xoa, 0) = 0 ";
                sql += "       ) as cd ";
            }
            catch (Exception e)
            {
                throw e;
            }
            return getOneRow(sql);
        }
    }
}
