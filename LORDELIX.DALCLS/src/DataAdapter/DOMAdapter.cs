/*
 * Reads and writes rows of the table named by ClsTableName.PsDOM and keeps the matching chidinhcls
 * order rows in step with them, all over the connection taken from ClsConnection.conn. GetChiTiet
 * lists the DOM-type orders for one mabn, makb and visit day, narrowed to a thangkt/namkt window.
 * CheckExists, GetNgayTH and GetDaTH look up one psdom row by mabn, makb, macls and ngaykcb;
 * GetDaTH also adds columns from many joined tables. Insert and Update each write the psdom row
 * and then mark the order row done, inside one serializable transaction held in the trans field,
 * so both changes land or neither does.
 */
using LORDELIX.DALCLS.Entity;
using LibraryApp;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DOMAdapter : IAdapter
    {
        // Biến khai báo
        NpgsqlConnection conn;
        /// <summary>
        /// Transaction of the write in progress: Insert and Update each replace it with a new one
        /// and dispose it in their finally block, so it only means something during one of those
        /// calls.
        /// </summary>
        NpgsqlTransaction trans;
        /// <summary>
        /// Result table shared by GetChiTiet and GetDaTH; each call assigns a new table before
        /// returning it.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Used by Insert and Update to turn manv_nguoithuchien into the MaCCHN value that is
        /// written to nguoi_thuc_hien on the order row.
        /// </summary>
        DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();

        public DOMAdapter()
        {
            // Every query and transaction of this instance runs on the connection read here. The
            // adapter never opens or closes it, and BeginTransaction in Insert and Update needs it
            // to be open already.
            conn = ClsConnection.conn;
        }

        #region Methods

        // Kiem tra table co ton tai trong db eHospital
        public bool CheckTable()
        {
            // Asks information_schema.tables how many tables named psdom exist in the current
            // schema; any count above zero means the table is there.
            bool check = false;

            string sqlComm = " SELECT COUNT(table_name) "
                             + " FROM information_schema.tables "
                             + " WHERE table_name = 'psdom' and table_schema = 'current';";

            try
            {
                // The "0" prefix turns a null scalar into "0" and a count such as 1 into "01", so
                // int.Parse yields 0 or the count instead of failing.
                int iCount = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlComm));

                if (iCount > 0)
                {
                    check = true; // con ton tai
                }

            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }
            return check;
        }

        /// <summary>
        /// Returns the non-deleted orders of CLS type DOM for one mabn and makb whose ngaykcb falls
        /// on the same calendar day as the one given, since both sides are cast to date. The rows
        /// are ordered by maloai and then ngaykcb. The month filter uses only the given thangkt and
        /// namkt when the tknoitru setting reads "0" or when the ngaylv check fails. Otherwise it
        /// covers the given month and the one before it.
        /// </summary>
        public DataTable GetChiTiet(string mabn, string makb, DateTime ngaykcb, DateTime ngaylv, string thangkt, string namkt)
        {
            dt = new DataTable();

            // Check nội trú + ngày kho hợp lệ

            string thangIn = "(";
            string namIn = "";

            SystemAdapter objSystemAdapter = new SystemAdapter();
            // Number of months in the window, counting the given month; the loop below counts it
            // down to zero.
            int sothang = 2; // 2 tháng

            // noitru = 1 ; ngoaitru =0
            string noitru = objSystemAdapter.GetData("tknoitru", 4)?.ToString() ?? "";
            // The setting "0" leaves :thangkt and :namkt as bound parameters. Any other value,
            // including a missing setting (read as an empty string), builds literal lists covering
            // two months.
            if (noitru.Trim().Equals("0"))
            {
                thangIn = thangIn + ":thangkt)";
                namIn = "(:namkt)";
            }
            else
            {
                // The "0" prefix makes an empty thangkt or namkt parse as 0 instead of throwing.
                // "05" becomes "005", which still parses as 5.
                int month = Convert.ToInt32("0" + thangkt);
                int year = Convert.ToInt32("0" + namkt);
                // Tracks the year of the oldest month in the window; it only differs from year
                // when the walk back crosses January.
                int earliestYear = year;

                // Lùi ngày
                while (sothang > 0)
                {
                    // Each pass appends the current month as a quoted two-digit literal and steps
                    // back one month, wrapping from 1 to 12 and lowering the year. For thangkt
                    // "01", pass one adds '01' and wraps to month 12 of the year before. Pass two
                    // adds '12', which leaves "('01','12'," with earliestYear one below year.
                    string monthText = month + "";
                    monthText = monthText.PadLeft(2, '0');
                    thangIn = thangIn + "'" + monthText + "',";
                    month = month - 1;
                    if (month == 0)
                    {
                        month = 12;
                        earliestYear = earliestYear - 1;
                    }
                    sothang--;
                }

                if (thangIn.Length > 0)
                {
                    // Drops the comma left after the last month and closes the list. For thangkt
                    // "05" the result is "('05','04')".
                    thangIn = thangIn.Substring(0, thangIn.Length - 1) + ")";
                }

                // With thangkt "05" both months lie in the same year, so the year list has a
                // single entry. After a January wrap it lists both year and earliestYear.
                if (year == earliestYear)
                {
                    namIn = "('" + year + "')";
                }
                else
                {
                    namIn = "('" + year + "','" + earliestYear + "')";
                }
            }


            // Check giới hạn ngày lấy văn bản giữ lại
            NgayLVAdapter objNgayLV = new NgayLVAdapter();
            // In the window branch both lists are pasted into the SQL as literals. In the "0"
            // branch the lists still hold :thangkt and :namkt, which are bound below.
            string like = " AND chidinh.thangkt IN " + thangIn + " AND chidinh.namkt IN " + namIn;
            // When NgayLVAdapter.CheckNgay2Thang rejects ngaylv, the built window is discarded and
            // only the exact thangkt and namkt match, whatever tknoitru says.
            if (!objNgayLV.CheckNgay2Thang(ngaylv))
            {
                // Không đúng ngày hợp lệ
                like = " AND chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt";
            }

            // check
            string sqlComm = " SELECT   chidinh.mabn,chidinh.makb,chidinh.macls,cls.tencls,chidinh.ngaykcb,chidinh.dichvu, "
                           + "          chidinh.makb || to_char(chidinh.ngaykcb,'DDMMYYYY') AS ma, "
                           + "          CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '' ELSE chidinh.manv END as manv,chidinh.id, "
                           + "          CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'BỆNH NHÂN YÊU CẦU' ELSE (nhanvien.holot || ' ' || nhanvien.ten) END as tennv, "
                           + "          loaicls.maloai,loaicls.tenloai,chidinh.dath,chidinh.miengiam,chidinh.dathu,chidinh.thanhtien, "
                           + "          CASE "
                           + "               WHEN doituong.bhyt = 0 THEN 'Thu phí' "
                           + "               WHEN doituong.bhyt = 1 THEN 'Bảo hiểm y tế' "
                           + "               WHEN doituong.bhyt = 2 THEN 'Trẻ em' "
                           + "               WHEN doituong.bhyt = 3 THEN 'Miễn phí' "
                           + "               WHEN doituong.bhyt = 4 THEN 'Khám sức khoẻ' "
                           + "          END as doituong, "
                           + "          CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan, "
                           + "          donvi.tendv,chidinh.sogiuong,doituong.bhyt,chidinh.noitru, "
                           + "          (CASE WHEN chidinh.noitru = 0 THEN chidinh.maphong ELSE chidinh.buong END) AS maphong "

                           + " FROM " + ClsTableName.ChiDinhCLS + " chidinh "
                           + "      LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls "
                           + "      LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai "
                           + "      LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv "
                           + "      LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt "
                           + "      LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv "
                           + " WHERE "
                           + "   chidinh.ngaykcb::date = :ngaykcb::date AND "
                           + "          cls.maloai = 'DOM' AND "
                           + "          chidinh.mabn = :mabn AND "
                           + "          chidinh.makb = :makb AND "
                           + "          chidinh.xoa = 0 "
                           + like
                           + " ORDER BY loaicls.maloai,chidinh.ngaykcb ASC ";
            // In the query above, ma joins makb with ngaykcb formatted as DDMMYYYY. Rows without
            // manv get an empty manv and a fixed tennv label, and bhyt values 0 to 4 map to text
            // labels; any other value gives NULL. kqcdoanp is appended after "; " only when it is
            // non-empty. maphong comes from maphong for noitru 0 and from buong otherwise. Because
            // WHERE tests cls.maloai, orders with no matching dmcls row drop out even though that
            // join is LEFT.
            try
            {
                // Each name pairs with a :name placeholder in the query; thangkt and namkt are
                // bound as the strings received.
                object[,] array = new object[,] {
                    {"ngaykcb",  ngaykcb},
                    {"mabn",  mabn},
                    {"makb",  makb},
                    {"thangkt",  thangkt},
                    {"namkt",  namkt}
                };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlComm, CreateParameters.ParamArray(array));

            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }

            return dt;
        }

        // Insert du lieu

        public void Insert(IEntity entity)
        {
            throw new NotImplementedException();

        }

        // Insert du lieu
        public void Insert(
            string mabn, string makb, string maba, decimal noitru, string macls, DateTime ngaykcb,
            string soxetnghiem, DateTime ngaynhan1, bool nullNgay1, DateTime ngaynhan2, bool nullNgay2, DateTime ngaynhan3, bool nullNgay3,
            string trangthai1, string trangthai2, string trangthai3, decimal am1, decimal am2, decimal am3, string afb1, string afb2, string afb3,
            decimal mot_cong1, decimal mot_cong2, decimal mot_cong3, decimal hai_cong1, decimal hai_cong2, decimal hai_cong3, decimal ba_cong1,
            decimal ba_cong2, decimal ba_cong3, string manv_th, string thangkt, string namkt, string mamay, DateTime ngayth,
            string manv_nguoithuchien, DateTime ngayth_yl   )
        {
            // Câu truy vấn 
            string sqlNgay1 = ":ngaynhan1,"; if (nullNgay1) { sqlNgay1 = "null,"; }
            // A true nullNgay flag puts a literal null in that column's VALUES slot, so the
            // statement does not read the matching ngaynhan argument. A false flag binds the
            // argument. The same rule holds for all three dates.
            string sqlNgay2 = ":ngaynhan2,"; if (nullNgay2) { sqlNgay2 = "null,"; }
            string sqlNgay3 = ":ngaynhan3,"; if (nullNgay3) { sqlNgay3 = "null,"; }

            // Inserts one psdom row. ngayth_yl is not stored here; it goes to giolaymau on the
            // order row through sqlPhieu below.
            string sqlComm = " INSERT INTO " + ClsTableName.PsDOM
                                   + " (mabn,makb,maba,noitru,macls,ngaykcb,soxetnghiem,ngaynhan1,ngaynhan2,ngaynhan3,trangthai1,trangthai2,trangthai3, "
                                   + " am1,am2,am3,afb1,afb2,afb3,mot_cong1,mot_cong2,mot_cong3,hai_cong1,hai_cong2,hai_cong3,ba_cong1,ba_cong2,ba_cong3, "
                                   + " ngayth,manv_th,thangkt,namkt,mamay, manv_nguoithuchien) "

                                   + " VALUES (:mabn,:makb,:maba,:noitru,:macls,:ngaykcb,:soxetnghiem," + sqlNgay1 + sqlNgay2 + sqlNgay3 + ":trangthai1,:trangthai2,:trangthai3, "
                                   + " :am1,:am2,:am3,:afb1,:afb2,:afb3,:mot_cong1,:mot_cong2,:mot_cong3,:hai_cong1,:hai_cong2,:hai_cong3,:ba_cong1,:ba_cong2,:ba_cong3, "
                                   + " :ngayth,:manv_th,:thangkt,:namkt,:mamay, :manv_nguoithuchien) ";

            // Đánh dấu đã thực hiện
            string sqlPhieu = " UPDATE " + ClsTableName.ChiDinhCLS
                                 + " SET dath = 1, ngaykq = :ngayth, nguoi_thuc_hien = :nguoi_thuc_hien,giolaymau = :ngayth_yl "
                                 + " WHERE "
                                 + " mabn = :mabn AND "
                                 + "        makb = :makb AND "
                                 + "        macls = :macls AND "
                                 + "        ngaykcb = :ngaykcb AND "
                                 + "        xoa = 0 ";

            // sqlPhieu marks the order row with the same mabn, makb, macls and ngaykcb as done. It
            // sets dath to 1, ngaykq to ngayth, nguoi_thuc_hien to the MaCCHN of
            // manv_nguoithuchien and giolaymau to ngayth_yl. Rows with xoa other than 0 are left
            // alone. ngaykcb must match exactly, time included, unlike the date-only match in
            // GetChiTiet.
            try
            {
                // Under serializable isolation, PostgreSQL rejects this transaction with a
                // serialization error if a concurrent one conflicts with it. That error is an
                // NpgsqlException, so it takes the rollback path below.
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable); // SOMTHING - START CRITICAL SESSION

                // INSERT bang thong tin
                object[,] array = new object[,] {
                    {"mabn", mabn}, {"makb", makb}, {"maba", maba},  {"noitru", noitru}, {"macls", macls}, {"ngaykcb", ngaykcb},
                    {"soxetnghiem", soxetnghiem},  {"ngaynhan1", ngaynhan1}, {"ngaynhan2", ngaynhan2}, {"ngaynhan3", ngaynhan3},
                    {"trangthai1", trangthai1}, {"trangthai2", trangthai2}, {"trangthai3", trangthai3}, {"am1", am1}, {"am2", am2}, {"am3", am3},
                    {"afb1", afb1}, {"afb2", afb2}, {"afb3", afb3}, {"mot_cong1", mot_cong1}, {"mot_cong2", mot_cong2}, {"mot_cong3", mot_cong3},
                    {"hai_cong1", hai_cong1}, {"hai_cong2", hai_cong2}, {"hai_cong3", hai_cong3}, {"ba_cong1", ba_cong1}, {"ba_cong2", ba_cong2},
                    {"ba_cong3", ba_cong3}, {"ngayth", ngayth}, {"manv_th", manv_th},{"thangkt", thangkt}, {"namkt", namkt}, {"mamay", mamay},
                    { "manv_nguoithuchien",manv_nguoithuchien}
                };

                // cập nhật người thực hiện
                string MaCCHN = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);

                // Cập nhật bảng thực hiện
                object[,] arrayPhieu = new object[,] {
                    {"mabn", mabn}, {"makb", makb}, {"macls", macls}, {"ngayth", ngayth}, {"ngaykcb", ngaykcb}, { "nguoi_thuc_hien", MaCCHN }
                    , { "ngayth_yl", ngayth_yl }
                };

                // The insert runs first and the order update second, both on the same transaction,
                // so after a rollback neither change remains.
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlComm, CreateParameters.ParamArray(array)); // Insert dong moi    

               
                // An update that matches no order row raises no error, and the psdom insert still
                // commits.
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlPhieu, CreateParameters.ParamArray(arrayPhieu));  // Update da thuc hien


                this.trans.Commit(); // SOMTHING - DONE
            }
            catch (NpgsqlException ex)
            {
                // Only an NpgsqlException is rolled back explicitly before it is rethrown. Other
                // exceptions go straight to the finally block, where disposing the uncommitted
                // transaction ends it without committing.
                this.trans.Rollback(); // AN ERROR - ROLLBACK TO QUIP SAVEPOINT

                throw (ex);
            }
            finally
            {
                // Runs on every path, so after the call the trans field holds a disposed
                // transaction.
                this.trans.Dispose(); // ENTIRE - END SESSION
            }
        }

        public void Delete(IEntity entity)
        {
            throw new NotImplementedException();
        }

        public void Update(IEntity entity)
        {
            throw new NotImplementedException();
        }

        // Update du lieu
        public void Update(
            string mabn, string makb, string macls, DateTime ngaykcb, string soxetnghiem,
          DateTime ngaynhan1, bool nullNgay1, DateTime ngaynhan2, bool nullNgay2, DateTime ngaynhan3, bool nullNgay3,
          string trangthai1, string trangthai2, string trangthai3, decimal am1, decimal am2, decimal am3, string afb1, string afb2, string afb3,
          decimal mot_cong1, decimal mot_cong2, decimal mot_cong3, decimal hai_cong1, decimal hai_cong2, decimal hai_cong3, decimal ba_cong1,
          decimal ba_cong2, decimal ba_cong3, string manv_th, string thangkt, string namkt, string mamay, DateTime ngayth ,string manv_nguoithuchien ,
          DateTime ngayth_yl )
        {
            // Câu truy vấn
            string sqlNgay1 = "ngaynhan1 = :ngaynhan1,"; if (nullNgay1) { sqlNgay1 = "ngaynhan1 = null,"; }
            // As in Insert, a true flag writes null to that ngaynhan column and a false flag binds
            // the argument.
            string sqlNgay2 = "ngaynhan2 = :ngaynhan2,"; if (nullNgay2) { sqlNgay2 = "ngaynhan2 = null,"; }
            string sqlNgay3 = "ngaynhan3 = :ngaynhan3,"; if (nullNgay3) { sqlNgay3 = "ngaynhan3 = null,"; }

            // Overwrites the result columns of the psdom row keyed by mabn, makb, macls and
            // ngaykcb. The key columns, maba, noitru, manv_th, thangkt and namkt are not in the
            // SET list, and this WHERE has no xoa condition.
            string sqlComm = " UPDATE " + ClsTableName.PsDOM
                             + " SET "
                             + "      soxetnghiem = :soxetnghiem, "
                             + sqlNgay1 + sqlNgay2 + sqlNgay3
                             + "      trangthai1 = :trangthai1, "
                             + "      trangthai2 = :trangthai2, "
                             + "      trangthai3 = :trangthai3, "
                             + "      am1 = :am1,am2 = :am2,am3 = :am3, "
                             + "      afb1 = :afb1,afb2 = :afb2,afb3 = :afb3, "
                             + "      mot_cong1 = :mot_cong1,mot_cong2 = :mot_cong2,mot_cong3 = :mot_cong3, "
                             + "      hai_cong1 = :hai_cong1,hai_cong2 = :hai_cong2,hai_cong3 = :hai_cong3, "
                             + "      ba_cong1 = :ba_cong1,ba_cong2 = :ba_cong2,ba_cong3 = :ba_cong3, mamay = :mamay, ngayth = :ngayth, manv_nguoithuchien = :manv_nguoithuchien "

                             + " WHERE "
                             + "   mabn = :mabn AND "
                             + "          makb = :makb AND "
                             + "          macls = :macls AND "
                             + "          ngaykcb = :ngaykcb ";
            
            // đánh dấu đã thực hiện, Cập nhật người thực hiện và ngày thực hiện cho PhieuCongKhai
            string sqlPhieu = " UPDATE " + ClsTableName.ChiDinhCLS
                                 + " SET dath = 1, ngaykq = :ngayth, nguoi_thuc_hien = :nguoi_thuc_hien, giolaymau = :ngayth_yl "
                                 + " WHERE "
                                 + " mabn = :mabn AND "
                                 + "        makb = :makb AND "
                                 + "        macls = :macls AND "
                                 + "        ngaykcb = :ngaykcb AND "
                                 + "        xoa = 0 ";

            // The order-row statement is the same one Insert uses, so Update also marks the order
            // done and refreshes ngaykq, nguoi_thuc_hien and giolaymau.
            try
            {
                // The same serializable pattern as Insert: the psdom update and the order update
                // commit together or not at all.
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable); // SOMTHING - START CRITICAL SESSION

                // Cap nhat bang thong tin
                object[,] array = new object[,] {
                    {"mabn", mabn}, {"makb", makb}, {"macls", macls}, {"ngaykcb", ngaykcb},
                    {"soxetnghiem", soxetnghiem},  {"ngaynhan1", ngaynhan1}, {"ngaynhan2", ngaynhan2}, {"ngaynhan3", ngaynhan3},
                    {"trangthai1", trangthai1}, {"trangthai2", trangthai2}, {"trangthai3", trangthai3}, {"am1", am1}, {"am2", am2}, {"am3", am3},
                    {"afb1", afb1}, {"afb2", afb2}, {"afb3", afb3}, {"mot_cong1", mot_cong1}, {"mot_cong2", mot_cong2}, {"mot_cong3", mot_cong3},
                    {"hai_cong1", hai_cong1}, {"hai_cong2", hai_cong2}, {"hai_cong3", hai_cong3}, {"ba_cong1", ba_cong1}, {"ba_cong2", ba_cong2},
                    {"ba_cong3", ba_cong3}, {"manv_th", manv_th}, {"thangkt", thangkt}, {"namkt", namkt}, {"mamay", mamay}, {"ngayth", ngayth},
                    { "manv_nguoithuchien",manv_nguoithuchien}
                };

                // Here the psdom update runs before the MaCCHN lookup, the reverse of Insert. An
                // update that matches zero rows raises no error, and the order row is still
                // updated.
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlComm, CreateParameters.ParamArray(array)); // Cap nhat dong                                               

                // cập nhật người thực hiện
                string MaCCHN = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);
                object[,] arrayPhieu = new object[,] {
                    {"mabn", mabn}, {"makb", makb}, {"macls", macls},{"ngaykcb", ngaykcb}, {"ngayth", ngayth}, { "nguoi_thuc_hien", MaCCHN }
                    , { "ngayth_yl", ngayth_yl }
                };
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlPhieu, CreateParameters.ParamArray(arrayPhieu));  // Update da thuc hien


                this.trans.Commit(); // SOMTHING - DONE
            }
            catch (NpgsqlException ex)
            {
                // As in Insert, only an NpgsqlException triggers the explicit rollback; any other
                // exception ends the transaction through Dispose in finally.
                this.trans.Rollback(); // AN ERROR - ROLLBACK TO QUIP SAVEPOINT
                 
                throw (ex);
            }
            finally
            {
                this.trans.Dispose(); // ENTIRE - END SESSION
            }
        }

        /// <summary>
        /// Lấy ngày thực hiện
        /// </summary>

        public DateTime GetNgayTH(string mabn, string makb, DateTime ngaykcb, string macls)
        {
            // Callers get this default DateTime, the minimum value, when no psdom row matches.
            DateTime result = new DateTime();

            // Uses the same four key columns as CheckExists; only the first row returned is read.
            string sqlComm = " SELECT ngayth FROM " + ClsTableName.PsDOM
                         + " WHERE "
                         + "    mabn = :mabn AND "
                         + "           makb = :makb AND "
                         + "           ngaykcb = :ngaykcb AND "
                         + "           macls = :macls ";

            try
            {
                object[,] array = new object[,] {
                    { "mabn", mabn }, { "makb", makb }, { "ngaykcb", ngaykcb }, { "macls",macls }
                };

                DataTable dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlComm, CreateParameters.ParamArray(array));

                // Trả lại
                if (dt.Rows.Count > 0)
                {
                    // The value is turned into a string and parsed back. A NULL ngayth becomes an
                    // empty string, and Convert.ToDateTime then throws a FormatException, which is
                    // not an NpgsqlException.
                    result = Convert.ToDateTime(dt.Rows[0]["ngayth"]?.ToString() ?? "");
                }
            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }

            return result;
        }

        public DataTable GetData()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the psdom row for one mabn, makb, macls and ngaykcb with columns from the joined
        /// bn, nv, dk, ls, hb, nt, ttcon, nv2, dv, cls and mm tables. Because every join is LEFT,
        /// the psdom row is kept when a joined table has no match, and that table's columns come
        /// back NULL.
        /// </summary>
        public DataTable GetDaTH(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            dt = new DataTable();
            // soid is maba for noitru 1 and makb otherwise. tuoi is the plain number for dvttuoi
            // 1, adds a unit for 2 and 3, and is NULL for any other value. gioitinh 0 gives 'Nữ'
            // and any other value, NULL included, gives 'Nam'. diachi uses noict unless noict is
            // empty.
            string sqlComm = " SELECT   dom.*, "
                           + "          CASE WHEN ls.noitru = 1 THEN ls.maba ELSE ls.makb END AS soid, "
                           + "          (bn.holot || ' ' || bn.ten) AS hoten_bn, "
                           + "          (nv.holot || ' ' || nv.ten) AS hoten_th,"
                           + "          (nv2.holot || ' ' || nv2.ten) AS hoten_cd, "
                           + "          CASE "
                           + "              WHEN dk.dvttuoi=1 THEN dk.tuoi || '' "
                           + "              WHEN dk.dvttuoi=2 THEN dk.tuoi || ' tháng' "
                           + "              WHEN dk.dvttuoi=3 THEN dk.tuoi || ' ngày' "
                           + "          END AS tuoi, "
                           + "          CASE WHEN bn.gioitinh=0 THEN 'Nữ' ELSE 'Nam' END AS gioitinh, "
                           + "          CASE WHEN COALESCE(bn.noict,'') = '' THEN bn.diachi ELSE bn.noict END AS diachi, "
                           + "          dv.tendv,ls.sogiuong, "
                           + "          (CASE WHEN ls.noitru = 0 THEN ls.maphong ELSE ls.buong END) AS maphong, "
                           + "          CASE WHEN COALESCE(ls.kqcdoanp,'') != '' THEN ls.kqcdoan || '; ' || ls.kqcdoanp ELSE ls.kqcdoan END AS chandoan, "
                           + "          cls.tencls AS yeucau, "
                           + "          ( "
                           + "             CASE WHEN ls.noitru=0 THEN "
                           + "                  CASE WHEN COALESCE(ls.maba,'') = '' THEN "
                           + "                      CASE WHEN COALESCE(ls.mathe,'') != '' THEN "
                           + "                          CASE WHEN COALESCE(dk.mabvdk,'') != '' THEN COALESCE(ls.mathe,'') || '-' || dk.mabvdk ELSE ls.mathe END "
                           + "                      ELSE '' END "
                           + "                  ELSE "
                           + "                      CASE WHEN COALESCE(ls.mathe,'') != '' THEN "
                           + "                          CASE WHEN COALESCE(nt.mabvdk,'') != '' THEN COALESCE(ls.mathe,'') || '-' || nt.mabvdk ELSE ls.mathe END "
                           + "                      ELSE '' END "
                           + "                  END "
                           + "              ELSE "
                           + "                  CASE WHEN COALESCE(ls.mathe,'') != '' THEN "
                           + "                      CASE WHEN COALESCE(ls.macon,'') != '' THEN COALESCE(ls.mathe,'') || '-' || ttcon.mabvdk "
                           + "                      ELSE COALESCE(ls.mathe,'') || '-' || nt.mabvdk END "
                           + "                  ELSE '' END "
                           + "              END "
                           + "          ) AS sobhyt,ls.manv,ls.noitru,ls.tinhtrang,mm.tenmay,COALESCE(hb.lydo,'') AS trieuchung," 
                            + " ls.giolaymau "
                           + " FROM " + ClsTableName.PsDOM + " dom "
                           + "      LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON dom.mabn = bn.mabn "
                           + "      LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON dom.manv_th = nv.manv "
                           + "      LEFT JOIN " + ClsTableName.PsDangKy + " dk ON dom.mabn = dk.mabn AND dom.makb = dk.makb AND dk.xoa = 0 "
                           + "      LEFT JOIN " + ClsTableName.ChiDinhCLS + " ls ON dom.mabn = ls.mabn AND dom.makb = ls.makb AND dom.macls = ls.macls AND dom.ngaykcb = ls.ngaykcb AND ls.xoa = 0 "
                           + "      LEFT JOIN "
                           + "      ( "
                           + "       		   SELECT mabn,makb,madv,maphong,lydo "
                           + "       		   FROM current.khambenh "
                           + "       		   WHERE "
                           + "       			   mabn = :mabn AND "
                           + "       			   makb = :makb "
                           + "       ) hb ON ls.mabn = hb.mabn AND ls.makb = hb.makb AND ls.madv = hb.madv AND ls.maphong = hb.maphong "
                           + "      LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND nt.xoa = 0 "
                           + "      LEFT JOIN " + ClsTableName.TTCon + " ttcon ON ls.mabn = ttcon.mabnme AND ls.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0 "
                           + "      LEFT JOIN " + ClsTableName.DmNhanVien + " nv2 ON ls.manv = nv2.manv "
                           + "      LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv "
                           + "      LEFT JOIN " + ClsTableName.DmCLS + " cls ON dom.macls = cls.macls "
                           + "      LEFT JOIN current.dmmamay mm ON COALESCE(dom.mamay,'') = COALESCE(mm.mamay,'') "
                            + " WHERE "
                           + "    dom.mabn = :mabn AND "
                           + "           dom.makb = :makb AND "
                           + "           dom.macls = :macls AND "
                           + "           dom.ngaykcb = :ngaykcb ";

            

            // sobhyt is mathe plus '-' and an mabvdk. For noitru 0 the mabvdk comes from dk when
            // maba is empty and from nt otherwise. For other noitru it comes from ttcon when macon
            // is set and from nt otherwise. An empty mathe gives an empty string in every branch.
            try
            {

                // :mabn and :makb appear both in the hb subquery over current.khambenh and in the
                // outer WHERE, so one binding serves both. hb matches the order row's madv and
                // maphong and supplies trieuchung, defaulting to ''. NULL and empty mamay are
                // treated alike on both sides of the mm join.
                object[,] array = new object[,] {
                    {"mabn",  mabn},
                    {"makb",  makb},
                    {"macls",  macls},
                    {"ngaykcb",  ngaykcb}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlComm, CreateParameters.ParamArray(array));

            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }

            return dt;
        }

        public DataTable GetDataBy(object filter)
        {
            throw new NotImplementedException();
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new NotImplementedException();
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new NotImplementedException();
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        ///  Check tồn tại bảng chỉ định dịch vụ kỹ thuật
        /// </summary>
        public bool CheckExists(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            bool result = false;
            // EXISTS yields a PostgreSQL boolean. Its string form is "True" or "False", which
            // bool.Parse accepts. Here the table is named directly as current.psdom rather than
            // through ClsTableName.
            string sqlCall = " SELECT EXISTS "
                                + "       ( "
                                + "          SELECT * "
                                + "          FROM current.psdom "
                                + "          WHERE "
                                + "              mabn = :mabn AND "
                                + "              makb = :makb AND "
                                + "              macls = :macls AND"
                                + "              ngaykcb = :ngaykcb "
                                + "       ) ";
            try
            {
                object[,] array = new object[,] {
                    {"mabn", mabn }, {"makb", makb }, {"macls", macls }, {"ngaykcb", ngaykcb }
                };

                result = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlCall, CreateParameters.ParamArray(array))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }

            return result;
        }

        #endregion
    }
}
