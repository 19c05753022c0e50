/*
 * Reads and shapes the inpatient record data the EMR screens show, plus the login checks that gate
 * them. Nearly every method concatenates a PostgreSQL statement, inserting caller values between
 * quotes after SqlText doubles any single quote. The statement goes to the base class's getTable,
 * getOneRow or getOneValue on the Conn taken from an InputUtilities.Adapters in the constructor.
 * Per-record readers share the key mabn, maba, makb (some also mahsba), and most skip rows whose
 * xoa is set. Fixed pick lists come from literal UNION queries; getKQDieuTri's ids 0–6 cover every
 * value of getThongTinKQDT, and getXuTriRaVien's 0–4 every value of getThongTinXTRV.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using InputUtilities.Classes;
using Npgsql;
using System.Linq;

namespace InputUtilities.EMR.Classes
{
    /// <summary>
    /// Mostly used through Instance, but the constructor is public, so each new Adapters also
    /// creates its own InputUtilities.Adapters.
    /// </summary>
    public class Adapters : Functions
    {
        private NpgsqlTransaction trans;
        private static Adapters instance;
        /// <summary>
        /// Source of Conn and of getName, which the treatment-sheet readers use to read system
        /// parameters.
        /// </summary>
        readonly InputUtilities.Adapters objAdapter = new InputUtilities.Adapters();

        /// <summary>
        /// Created on first read; later reads return that same object and its connection.
        /// </summary>
        public static Adapters Instance
        {
            get
            {
                if (null == instance) instance = new Adapters();
                return instance;
            }
            private set { instance = value; }
        }
        public Adapters()
            : base()
        {
            // Takes the connection object of objAdapter, so both adapters issue their commands on
            // the same connection.
            Conn = objAdapter.Conn;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so O'Hara becomes O''Hara. A
        /// null stays null, and the surrounding '...' + null + '...' concatenation then yields '',
        /// so a null key is compared as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("'", "''");
        }
        //-----------------------  Basic -----------------------

        //Check thông tin đăng nhập
        public string checkUser(string pUsername, string pPassword)
        {
            // Result codes: 3 means no such account, 2 means the account exists but trangthai is
            // not 1, 1 means the password matches and 0 means it does not. -1 is only the starting
            // value, since every branch assigns one of the four.
            string ret = "-1", sql = "";
            bool bExist = false;
            string mnv = "", strQuery = "";
            try
            {
                mnv = "";
                strQuery = "";
                //Check user có tồn tại hay không
                strQuery = strQuery + " SELECT EXISTS(SELECT taikhoan FROM " + clsTables.dmnhanvien + " WHERE UPPER(taikhoan) = UPPER(:taikhoan)) ";
                sql = sql + strQuery;
                // Unlike the other readers, this runs ExecuteScalar directly on Conn with a named
                // parameter.
                NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
                // Both sides are upper-cased, so the account name matches regardless of case.
                cmd.Parameters.AddWithValue(":taikhoan", pUsername.ToUpper());

                // EXISTS always yields one boolean row, so the scalar is true or false.
                bool exist = Convert.ToBoolean(cmd.ExecuteScalar());
                if (exist == true)
                {
                    strQuery = "";
                    strQuery = strQuery + " SELECT trangthai FROM " + clsTables.dmnhanvien + " WHERE UPPER(taikhoan) = UPPER(:taikhoan) ";

                    NpgsqlCommand cmd1 = new NpgsqlCommand(strQuery, Conn);
                    cmd1.Parameters.AddWithValue(":taikhoan", pUsername.ToUpper());
                    // trangthai is read as a number, and only 1 lets the password check run.
                    int trangthai = Convert.ToInt16(cmd1.ExecuteScalar());

                    if (trangthai == 1)
                    {
                        //Kiểm tra tài khoản có tồn tại trong dmnhanvien hay không
                        strQuery = "";
                        strQuery = strQuery + " select exists(select taikhoan from " + clsTables.dmnhanvien;
                        strQuery = strQuery + " where upper(taikhoan) =  upper(:taikhoan) ";
                        // The password is sent as typed, and PostgreSQL's md5 hashes it for
                        // comparison with the stored matkhau.
                        strQuery = strQuery + "   and       matkhau   = md5(:matkhau) ";
                        strQuery = strQuery + "   and       trangthai   = :trangthai ";
                        strQuery = strQuery + " ) ";

                        NpgsqlCommand cmd2 = new NpgsqlCommand(strQuery, Conn);
                        cmd2.Parameters.AddWithValue(":taikhoan", pUsername.ToUpper());
                        cmd2.Parameters.AddWithValue(":matkhau", pPassword);
                        // The status is tested again alongside the password, so a status change
                        // between the two queries yields 0 rather than 2.
                        cmd2.Parameters.AddWithValue(":trangthai", '1');
                        bool ok = Convert.ToBoolean(cmd2.ExecuteScalar());
                        if (ok)
                        {
                            ret = "1";
                        }
                        else
                        {
                            ret = "0";
                        }
                    }
                    else
                    {
                        //Tài khoản đã bị khóa
                        ret = "2";
                    }
                }
                else
                {
                    //Không có thông tin tài khoản
                    ret = "3";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Returns true only when an active account (trangthai '1') exists, its duockham is
        /// non-zero, and checkNhapBenhAn lets this account work on the record. Each refusal shows
        /// its own Msg.Warn before returning false.
        /// </summary>
        public bool checkUSER(string pMaBN, string pMaBA, string pMaKB, string pTaiKhoan)
        {
            string strQuery = "";
            bool valReturn = false;
            bool valCheckNhapLieu = false;
            try
            {
                strQuery += " SELECT * FROM current.dmnhanvien ";
                // The account name is inlined and matched case-insensitively; COALESCE makes a
                // null trangthai fail the '1' test.
                strQuery += " WHERE upper(taikhoan) =  upper('" + SqlText(pTaiKhoan) + "') ";
                strQuery += " AND coalesce(trangthai,'') =  '1' ";

                NpgsqlCommand cmd = new NpgsqlCommand(strQuery, Conn);
                ((DbParameter)cmd.Parameters.Add("taikhoan", NpgsqlTypes.NpgsqlDbType.Varchar)).Value = pTaiKhoan;

                Hashtable listKQ = new Hashtable();
                // The query runs through getOneRow as plain text with the account already inlined.
                listKQ = getOneRow(strQuery);

                // With no matching row, taikhoan is absent from the Hashtable, reads as null and
                // becomes "", which gives the warning.
                if ((listKQ["taikhoan"]?.ToString() ?? "") == "")
                {
                    Msg.Warn("Tài khoản không tồn tại !");
                    valReturn = false;
                }
                else if (Convert.ToInt16("0" + listKQ["duockham"]?.ToString()) == 0)
                {
                    Msg.Warn("Tài khoản này không có quyền khám bệnh !");
                    valReturn = false;
                }
                else
                {
                    //Kiểm tra người nhập liệu
                    valCheckNhapLieu = checkNhapBenhAn(pMaBN, pMaBA, pMaKB, pTaiKhoan);

                    if (!valCheckNhapLieu)
                    {
                        Msg.Warn("Bệnh nhân này đã được nhân viên khác nhập liệu !");
                        valReturn = false;
                    }
                    else
                    {
                        valReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return valReturn;
        }

        /// <summary>
        /// With admin 1, the row comes back only if one of the account's user groups has admin 1.
        /// Otherwise any active account's row is returned, with the admin value of whichever group
        /// was joined. LIMIT 1 keeps a single row when the account belongs to several groups, and
        /// with no ORDER BY the database picks which.
        /// </summary>
        public Hashtable checkAdmin(string taikhoan, int admin)
        {
            Hashtable ret = new Hashtable();
            string sql = "";

            try
            {
                if (admin == 1)
                {
                    sql = "";
                    sql += " SELECT nv.taikhoan, nv.trangthai, nv.holot || ' ' || nv.ten as tennv, nnd.admin:: integer as admin ";
                    sql += " FROM current.dmnhanvien nv ";
                    sql += " LEFT JOIN current.psndnhom psn ON nv.taikhoan = psn.taikhoan ";
                    sql += " LEFT JOIN current.dmnhomnd nnd ON psn.manhom = nnd.manhom ";
                    // Matching is case-insensitive through lower().
                    sql += " WHERE lower(nv.taikhoan) = lower('" + SqlText(taikhoan) + "') ";
                    sql += " AND nnd.admin::integer = 1 ";
                    sql += " AND nv.trangthai::integer = 1 ";
                    sql += " LIMIT 1 ";
                }
                else
                {
                    sql = "";
                    sql += " SELECT nv.taikhoan, nv.trangthai, nv.holot || ' ' || nv.ten as tennv, nnd.admin:: integer as admin ";
                    sql += " FROM current.dmnhanvien nv ";
                    sql += " LEFT JOIN current.psndnhom psn ON nv.taikhoan = psn.taikhoan ";
                    sql += " LEFT JOIN current.dmnhomnd nnd ON psn.manhom = nnd.manhom ";
                    sql += " WHERE lower(nv.taikhoan) = lower('" + SqlText(taikhoan) + "') ";
                    sql += " AND nv.trangthai::integer = 1 ";
                    sql += " LIMIT 1 ";

                }

                // Both branches return the account, status, full name and admin flag as one
                // Hashtable.
                ret = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Decides whether pTaiKhoan may enter this record. It returns true when no live benhan row
        /// exists, when the row's manv is empty, or when manv equals pTaiKhoan exactly; any other
        /// staff code gives false.
        /// </summary>
        public bool checkNhapBenhAn(string pMaBN, string pMaBA, string pMaKB, string pTaiKhoan)
        {
            string strQuery = "";
            bool valReturn = false;
            try
            {
                strQuery += " SELECT manv ";
                strQuery += "      FROM current.benhan ba ";
                strQuery += " WHERE ba.mabn = '" + SqlText(pMaBN) + "' ";
                strQuery += "  AND ba.maba = '" + SqlText(pMaBA) + "' ";
                strQuery += "  AND ba.makb = '" + SqlText(pMaKB) + "' ";
                strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";

                Hashtable listKQTemp = getOneRow(strQuery);

                // An empty result means no live benhan row exists yet, so any account may enter
                // it.
                if (listKQTemp.Count > 0)
                {
                    // Unlike the SQL lookups, this comparison is case- and space-sensitive: manv
                    // ABC against pTaiKhoan abc gives false.
                    if ((listKQTemp["manv"]?.ToString() ?? "") == "")
                        valReturn = true;
                    else if ((listKQTemp["manv"]?.ToString() ?? "") == pTaiKhoan)
                        valReturn = true;
                    else
                        valReturn = false;
                }
                else
                    valReturn = true;


                return valReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts hospital days between two timestamps and returns the number boxed as object. A
        /// stay at or under a threshold of hours counts as 1 day. Otherwise the result is 1 when
        /// both ends fall on the same date, else whole calendar days plus 1.
        /// </summary>
        public object tinhNgay(DateTime pNgayBD, DateTime pNgayKT)
        {
            object ret = new object();
            try
            {

                DateTime y1, y2;
                // span uses the exact times for the hour threshold, while span1 uses the two dates
                // at midnight for the day count.
                TimeSpan span = pNgayKT - pNgayBD;
                y1 = new DateTime(pNgayBD.Year, pNgayBD.Month, pNgayBD.Day);
                y2 = new DateTime(pNgayKT.Year, pNgayKT.Month, pNgayKT.Day);
                TimeSpan span1 = y2 - y1;
                //Số giờ nằm viện
                double dNumHour = span.TotalHours;
                // Convert.ToInt16 throws OverflowException beyond 32767 days.
                int dNumDay = Convert.ToInt16(span1.Days);
                //kết quả = số ngày + 1
                if (Convert.ToInt16("0" + getThamSo("thongtu7117")?.ToString()) == 0)
                {
                    //2022.11.05
                    //bổ sung thêm trường hợp Số giờ nằm viện
                    if (dNumHour <= 8)
                        ret = 1;
                    else
                    {
                        //Tổng ngày nằm viện
                        if (DateTime.Compare(y1, y2) == 0)
                            ret = 1;
                        else
                            ret = dNumDay + 1;
                    }
                }
                else
                {
                    // Example: 1 Mar 20:00 to 3 Mar 09:00 is 37 hours on different dates, so
                    // either threshold gives 2 + 1 = 3. 1 Mar 20:00 to 2 Mar 06:00 is 10 hours,
                    // giving 2 under the 8-hour rule and 1 under the 24-hour rule. An end before
                    // the start gives negative hours and thus 1.
                    if (dNumHour <= 24)
                        ret = 1;
                    else
                    {
                        //Tổng ngày nằm viện
                        if (DateTime.Compare(y1, y2) == 0)
                            ret = 1;
                        else
                            ret = dNumDay + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Runs the caller's SQL text as given through getTable.
        /// </summary>
        public DataTable getDanhMuc(string pSQL)
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                sql += pSQL;
                sql = sql ?? "";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }
        /// <summary>
        /// Finds the staff member who made the record: benhan.manv is matched to
        /// dmnhanvien.taikhoan after both are trimmed and lower-cased. tenhsba comes back
        /// upper-cased.
        /// </summary>
        public Hashtable getNhanVienLapHS(string mabn, string maba, string makb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                sql += "SELECT nt.mabn, nt.maba, nt.makb, nt.mahsba, UPPER(hs.tenhsba) as tenhsba, ";
                sql += "     trim(nv.taikhoan) as taikhoan, nv.holot || ' ' || nv.ten as tennv ";
                sql += " FROM current.bnnoitru nt ";
                sql += "     LEFT JOIN current.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += "     LEFT JOIN current.dmhsba hs ON nt.mahsba = hs.mahsba ";
                sql += "   LEFT JOIN current.dmnhanvien nv ON lower(trim(ba.manv)) = lower(trim(nv.taikhoan)) ";
                // The admission key goes in as three quoted literals; COALESCE(xoa,0) keeps rows
                // whose xoa is null.
                sql += "WHERE nt.mabn = '" + SqlText(mabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(maba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(makb) + "' ";
                sql += "   AND COALESCE(nt.xoa,0) = 0 ";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }
        public DataTable getDSBenhAn()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                sql += " SELECT ba.mahsba, ba.tenhsba, ";
                // Pads a one-character mahsba with a leading 0, so the text sort places 2 (as 02)
                // before 10.
                sql += "   case when length(trim(ba.mahsba)) = 1 then '0' || ba.mahsba else ba.mahsba end as stt ";
                sql += " FROM " + clsTables.dmhsba + " as ba ";
                sql += " ORDER BY stt ";
                sql = sql ?? "";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }

        public DataTable getDMNhanvien()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                
                sql += " SELECT taikhoan, holot || ' ' || ten as tennv ";
                sql += " FROM current.dmnhanvien ";
                // Only active staff (trangthai 1) who may examine (duockham 1) are listed, ordered
                // by the given name ten.
                sql += " WHERE trangthai::integer = 1 ";
                sql += "   AND duockham::integer = 1 ";
                sql += " ORDER BY ten ";
                sql = sql ?? "";

              
                
                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }
        /// <summary>
        /// Reads giatri of the system parameter named pthamso; COALESCE lets a null tents match an
        /// empty name. Whatever getOneValue returns is passed back unchanged, which is why tinhNgay
        /// prefixes "0" before converting.
        /// </summary>
        public object getThamSo(string pthamso)
        {
            object ret = new object();
            string strsql = "";
            try
            {
                strsql = "";
                strsql += " SELECT st.giatri";
                strsql += " FROM " + clsTables.system + " as st ";
                strsql += " WHERE  COALESCE(st.tents,'') = '" + SqlText(pthamso) + "'";
                strsql = strsql ?? "";

                ret = getOneValue(strsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Lists patients for the picker. With pnoitru, it returns inpatients with namvien 1,
        /// limited by ravien to 0 when pdieutri is set and to 1–4 otherwise. Without pnoitru, three
        /// sources are stacked, and pdieutri then has no effect: inpatient rows with namvien 0 or 1
        /// whatever their ravien, newborns from ttcon shown under the mother's keys, and psdangky
        /// registrations that have no maba yet.
        /// </summary>
        public DataTable getDSBenhNhan(string pthangkt, string pnamkt, bool pnoitru, bool pdieutri)
        {
            DataTable res = new DataTable();
            string szravien = "0";
            if (pdieutri)
                szravien = "0";
            else
                szravien = "1,2,3,4";
            string sql = "";
            try
            {
                if (pnoitru)
                {
                    sql = "";
                    sql += " SELECT nt.mabn, nt.maba, nt.makb, '' as mabacon, bn.holot, bn.ten, bn.ngaysinh, nt.madt, nt.mahsba, hs.tenhsba, nt.ravien, nt.madv, dv.tendv as khoa, nt.thangkt, nt.namkt ";
                    sql += " FROM " + clsTables.bnnoitru + " as nt ";
                    sql += "   LEFT JOIN  " + clsTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                    sql += "   LEFT JOIN  " + clsTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                    sql += "   LEFT JOIN  " + clsTables.dmdonvi + " dv ON nt.madv = dv.madv ";

                    // COALESCE lets a null namvien or ravien count as 0.
                    sql += " WHERE  COALESCE(nt.namvien,0) IN (1) ";
                    // szravien is built from constants only, so it goes into the IN list unquoted.
                    sql += "        AND  COALESCE(nt.ravien,0) IN (" + szravien + ") ";
                    sql += " ORDER BY nt.madv, nt.mahsba ";

                }
                else
                {
                    sql = "";
                    sql += " SELECT nt.mabn, nt.maba, nt.makb, '' as mabacon, bn.holot, bn.ten, bn.ngaysinh, nt.madt, nt.mahsba, hs.tenhsba, nt.ravien, nt.madv, dv.tendv as khoa, nt.thangkt, nt.namkt ";
                    sql += " FROM " + clsTables.bnnoitru + " as nt ";
                    sql += "   LEFT JOIN  " + clsTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                    sql += "   LEFT JOIN  " + clsTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                    sql += "   LEFT JOIN  " + clsTables.dmdonvi + " dv ON nt.madv = dv.madv ";

                    sql += " WHERE  COALESCE(nt.namvien,0) IN (0,1) ";

                    sql += " UNION ALL ";

                    // UNION ALL matches columns by position. Here the child's hoten fills holot,
                    // ten is empty, the child's maba lands in mabacon, and tt.namsinh fills the
                    // ravien slot.
                    sql += " SELECT tt.mabnme as mabn, tt.mabame as maba, tt.makbme as makb, tt.maba as mabacon, tt.hoten, '' as ten, tt.ngaysinh, tt.madt, ";
                    sql += "  nt.mahsba, hs.tenhsba, tt.namsinh, nt.madv, dv.tendv as khoa, nt.thangkt, nt.namkt ";
                    sql += " FROM " + clsTables.ttcon + " as tt ";
                    sql += "   LEFT JOIN  " + clsTables.bnnoitru + " nt ON tt.mabnme = nt.mabn AND tt.mabame = nt.maba ";
                    sql += "   LEFT JOIN  " + clsTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                    sql += "   LEFT JOIN  " + clsTables.dmdonvi + " dv ON nt.madv = dv.madv ";

                    // Through the left join, a newborn whose mother has no bnnoitru row gets a
                    // null namvien, which COALESCE turns into 0, so the newborn is kept.
                    sql += " WHERE  COALESCE(nt.namvien,0) IN (0,1) ";

                    sql += " UNION ALL ";

                    // Registrations get empty mahsba and tenhsba and a ravien of 0.
                    sql += "   SELECT nt.mabn, nt.maba, nt.makb, '' as mabacon, bn.holot, bn.ten, bn.ngaysinh, nt.madt, '' mahsba, '' tenhsba, 0 ravien, nt.madv, dv.tendv as khoa, nt.thangkt, nt.namkt ";
                    sql += " FROM " + clsTables.psdangky + " as nt ";
                    sql += "   LEFT JOIN  " + clsTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                    sql += "   LEFT JOIN  " + clsTables.dmdonvi + " dv ON nt.madv = dv.madv ";
                    
                    // Only registrations with an empty or null maba are added.
                    sql += " WHERE  COALESCE(nt.maba,'') = '' ";
                }

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            return res;
        }

        /// <summary>
        /// Returns one inpatient row (namvien 1) with display-ready fields for the record header.
        /// </summary>
        public Hashtable getThongTin(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                sql += " SELECT nt.mabn, nt.maba, nt.makb, bn.holot, bn.ten, nt.namsinh, nt.maphong as buong, nt.sogiuong as giuong, ";
                // A namsinh of 0 or null shows the full birth date as DD/MM/YYYY; any other value
                // shows only the year.
                sql += " CASE WHEN COALESCE(nt.namsinh,0) = 0 THEN ";
                sql += "      CAST(to_char(bn.ngaysinh,'DD/MM/YYYY') as varchar)";
                sql += "      ELSE CAST(to_char(bn.ngaysinh,'YYYY') as varchar) END as ngaysinh,";
                // A gioitinh of 0 or null reads Nữ and anything else Nam. A dvttuoi of 1 gives an
                // empty unit, 2 Tháng, 3 Ngày, and other values Sai tuổi.
                sql += " case when COALESCE(bn.gioitinh,0) = 0 then 'Nữ' else 'Nam' end as gioitinh, dk.tuoi, ";
                sql += " case when COALESCE(dk.dvttuoi,0) = 1 then '' ";
                sql += "      when COALESCE(dk.dvttuoi,0) = 2 then 'Tháng' ";
                sql += "      when COALESCE(dk.dvttuoi,0) = 3 then 'Ngày' ";
                sql += "      else 'Sai tuổi' end as dvttuoi, ";
                sql += " nt.mahsba, hs.tenhsba, nt.madt, dt.tendt, nt.mathe, nt.mabvdk, bv.tenbv as tenbvdk,";
                sql += " case when nt.ngaybd::date is NULL then null else nt.ngaybd end ngaybd, ";
                sql += " case when nt.ngaykt::date is NULL then null else nt.ngaykt end ngaykt, ";
                sql += " nt.ngayvv, nt.ngayrv, nt.soluu, bn.diachi, nt.madv, dv.tendv, nt.madvvv,";
                // An empty namrv falls back to the current year.
                sql += " CASE WHEN COALESCE(nt.namrv,'') = '' then ";
                sql += "      CAST(to_char(LOCALTIMESTAMP,'YYYY') as varchar) ";
                sql += "      ELSE cast(to_char(nt.ngayrv,'YYYY') as varchar) end as namrv, ";
                // chieucao is multiplied by 100 under the same name, so 1.65 comes back as 165.
                sql += " dvv.tendv as tendvvv, nt.lydovv, nt.mach, nt.nhietdo, nt.nhiptho, nt.huyetap, nt.chieucao*100 as chieucao, nt.cannang,  ";
                sql += " dk.loaiqh, dk.hotenqh, dk.diachiqh, dk.dienthoaiqh, COALESCE(nt.bangay,0) as bangay";
                sql += " FROM " + clsTables.bnnoitru + " as nt ";
                sql += "       LEFT JOIN  " + clsTables.psdangky + " dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                sql += "       LEFT JOIN  " + clsTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                sql += "       LEFT JOIN  " + clsTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                sql += "       LEFT JOIN  " + clsTables.dmdoituong + " dt ON nt.madt = dt.madt ";
                sql += "       LEFT JOIN  " + clsTables.dmdonvi + " dv ON nt.madv = dv.madv ";
                sql += "       LEFT JOIN  " + clsTables.dmdonvi + " dvv ON nt.madvvv = dvv.madv ";
                sql += "       LEFT JOIN  " + clsTables.dmbenhvien + " bv ON nt.mabvdk = bv.mabv ";
                // namvien must be 1; an admission of the patient without it returns no row.
                sql += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                sql += "   AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(pmakb) + "' ";
                sql = sql ?? "";
                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// The two branches build the same columns. mahsba 25 joins the staff list on manv =
        /// taikhoan exactly, while every other value compares them trimmed and lower-cased.
        /// </summary>
        public Hashtable getThongTinChung(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                switch (pmahsba)
                {
                    case "25":
                        strQuery += " SELECT ba.mabn, ba.maba, ba.makb, COALESCE(nt.lydovv, '') AS lydovv, ";
                        strQuery += " nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao,";
                        // bmi is cannang / chieucao² rounded to 2 places, so 60 and 1.6 give 60 /
                        // 2.56 = 23.44. A chieucao of 0 gives 0 instead of dividing by zero, and a
                        // null chieucao makes bmi null.
                        strQuery += " nt.chieucao*100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang/(nt.chieucao*nt.chieucao),2) end as bmi,";
                        strQuery += " ba.benhsu, ba.ruou, ba.tsmota, tsbanthan, tsgiadinh, ";
                        strQuery += "  ddbenhtat, toanthan, tuanhoan, hohap, tieuhoa, ";
                        strQuery += "  tietnieu, thankinh, coxuongkhop, tmh, rhm,";
                        strQuery += "  mat, noitiet, ba.tomtatbenhan, ba.canlamsang, ";
                        strQuery += "  nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ba.phanbiet,";
                        // taikhoan comes back trimmed from both branches.
                        strQuery += "  trim(nv.taikhoan) as taikhoan, nv.holot || ' ' || nv.ten as tennv, nt.ngayvv, nt.ngayrv, COALESCE(nt.tructiepvao,0) as tructiepvao, COALESCE(nt.noigioithieu,0) as noigioithieu ";
                        strQuery += " FROM current.benhan ba ";
                        strQuery += "   LEFT JOIN current.dmnhanvien nv ON ba.manv = nv.taikhoan ";
                        strQuery += "   LEFT JOIN current.bnnoitru nt ON ba.mabn = nt.mabn AND ba.maba = nt.maba AND ba.makb = nt.makb";
                        strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                        strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                        strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                        strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                        // Only records whose xoa is 0 or null count. mahsba must match too, so the
                        // same admission under another form code returns nothing.
                        strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";

                        break;
                    default:
                        strQuery += " SELECT ba.mabn, ba.maba, ba.makb, COALESCE(nt.lydovv, '') AS lydovv, ";
                        strQuery += " nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao,";
                        strQuery += " nt.chieucao*100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang/(nt.chieucao*nt.chieucao),2) end as bmi,";
                        strQuery += " ba.benhsu, ba.ruou, ba.tsmota, tsbanthan, tsgiadinh, ";
                        strQuery += "  ddbenhtat, toanthan, tuanhoan, hohap, tieuhoa, ";
                        strQuery += "  tietnieu, thankinh, coxuongkhop, tmh, rhm,";
                        strQuery += "  mat, noitiet, ba.tomtatbenhan, ba.canlamsang, ";
                        strQuery += "  nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ba.phanbiet,";
                        strQuery += "  trim(nv.taikhoan) as taikhoan, nv.holot || ' ' || nv.ten as tennv, nt.ngayvv, nt.ngayrv, COALESCE(nt.tructiepvao,0) as tructiepvao, COALESCE(nt.noigioithieu,0) as noigioithieu ";
                        strQuery += " FROM current.benhan ba ";
                        strQuery += "   LEFT JOIN current.dmnhanvien nv ON lower(trim(ba.manv)) = lower(trim(nv.taikhoan)) ";
                        strQuery += "   LEFT JOIN current.bnnoitru nt ON ba.mabn = nt.mabn AND ba.maba = nt.maba AND ba.makb = nt.makb";
                        strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                        strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                        strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                        strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                        strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";
                        break;
                }

                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        /// <summary>
        /// Reads vitals and diagnoses straight from bnnoitru, with the same chieucaocm and bmi
        /// rules as getThongTinChung; the row must also carry the given mahsba.
        /// </summary>
        public Hashtable getSinhHieu(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                strQuery += "  SELECT nt.mabn, nt.maba, nt.makb, COALESCE(nt.lydovv, '') AS lydovv, nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ";
                strQuery += "   nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao, ";
                strQuery += "   nt.chieucao * 100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang / (nt.chieucao * nt.chieucao), 2) end as bmi ";
                strQuery += " FROM current.bnnoitru nt";
                strQuery += " WHERE nt.mabn = '" + SqlText(pmabn) + "'";
                strQuery += "  AND nt.maba = '" + SqlText(pmaba) + "'";
                strQuery += "  AND nt.makb = '" + SqlText(pmakb) + "'";
                strQuery += "  AND nt.mahsba = '" + SqlText(pmahsba) + "'";
                strQuery += "  AND COALESCE(nt.xoa,0) = 0";

                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        /// <summary>
        /// Picks the record query by mahsba. The code 1 and any unlisted code run the same query
        /// with the co_* flags and tg_* columns. The code 2 swaps those for conthu, para,
        /// cannang_khisinh and related columns. The code 25 matches getThongTinChung's 25 query
        /// except that taikhoan is not trimmed.
        /// </summary>
        public Hashtable getBenhAn(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                switch (pmahsba)
                {
                    case "1":
                        strQuery += "  SELECT ba.mabn, ba.maba, ba.makb, COALESCE(nt.lydovv, '') AS lydovv, ";
                        strQuery += "   nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao, ";
                        strQuery += "   nt.chieucao * 100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang / (nt.chieucao * nt.chieucao), 2) end as bmi, ";
                        // A missing hbtsbenh or psdangky row leaves its columns null; the benhan
                        // row still comes back.
                        strQuery += "   ts.qtbenhly, ts.tsbanthan, ts.tsgiadinh, COALESCE(ts.ngaybenh, null) as ngaybenh, COALESCE(ba.lanthu, 0) as lanthu,";
                        strQuery += "   COALESCE(ba.co_diung,0) as co_diung, COALESCE(ba.co_matuy,0) as co_matuy, COALESCE(ba.co_ruoubia,0) as co_ruoubia,  ";
                        strQuery += "   COALESCE(ba.co_thuocla,0) as co_thuocla, COALESCE(ba.co_thuoclao,0) as co_thuoclao, COALESCE(ba.co_khac,0) as co_khac, ";
                        strQuery += "   ba.tg_diung, ba.tg_matuy, ba.tg_ruoubia,  ";
                        strQuery += "   ba.tg_thuocla, ba.tg_thuoclao, ba.tg_khac, ";
                        strQuery += "   ba.toanthan, ba.tuanhoan, ba.hohap, ba.tieuhoa, ba.tietnieu, ";
                        strQuery += "   ba.thankinh, ba.coxuongkhop, ba.tmh, ba.rhm, ba.mat, ";
                        strQuery += "   ba.noitiet, ba.tomtatbenhan, ba.canlamsang, ";
                        strQuery += "   ba.phanbiet, ba.tienluong, ba.huongdt, ";
                        strQuery += "   nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp,";
                        strQuery += "   nv.taikhoan, nv.holot || ' ' || nv.ten as tennv, nt.ngayvv, nt.ngayrv,";
                        strQuery += "   COALESCE(nt.tructiepvao, 0) as tructiepvao, COALESCE(nt.noigioithieu, 0) as noigioithieu, ";
                        strQuery += "   dk.loaiqh, dk.hotenqh, dk.diachiqh, dk.dienthoaiqh";
                        strQuery += " FROM current.benhan ba ";
                        strQuery += "   LEFT JOIN current.dmnhanvien nv ON ba.manv = nv.taikhoan";
                        strQuery += "   LEFT JOIN current.bnnoitru nt ON ba.mabn = nt.mabn AND ba.maba = nt.maba AND ba.makb = nt.makb";
                        strQuery += "   LEFT JOIN current.hbtsbenh ts ON ba.mabn = ts.mabn AND ba.maba = ts.maba AND ba.makb = ts.makb";
                        strQuery += "   LEFT JOIN current.psdangky dk ON ba.mabn = dk.mabn AND ba.maba = dk.maba AND ba.makb = dk.makb";
                        strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "'";
                        strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "'";
                        strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "'";
                        strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "'";
                        strQuery += "  AND COALESCE(ba.xoa,0) = 0";
                        break;
                    case "2":
                        strQuery += "  SELECT ba.mabn, ba.maba, ba.makb, COALESCE(nt.lydovv, '') AS lydovv, ";
                        strQuery += "   nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao, ";
                        strQuery += "   nt.chieucao * 100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang / (nt.chieucao * nt.chieucao), 2) end as bmi, ";
                        strQuery += "   ts.qtbenhly, ts.tsbanthan, ts.tsgiadinh, COALESCE(ts.ngaybenh, null) as ngaybenh, COALESCE(ba.lanthu, 0) as lanthu,";
                        // conthu, cannang_khisinh and, further on, ba's chieucao, vongnguc and
                        // vongdau default to 0 when null.
                        strQuery += "   COALESCE(ba.conthu,0) as conthu, ba.para, ba.tinhtrang_khisinh,  ";
                        strQuery += "   COALESCE(ba.cannang_khisinh,0) as cannang_khisinh, ba.ditat_bamsinh, ";
                        strQuery += "   ba.cuthe_ditat_bamsinh, ba.phattrien_tinhthan, ba.phattrien_vandong, ";
                        strQuery += "   ba.benhly_khac, ba.nuoiduong, ba.chamsoc, ba.tiemchung, ";
                        strQuery += "   ba.tiemchung_khac, COALESCE(ba.chieucao,0) as chieucao, ";
                        strQuery += "   COALESCE(ba.vongnguc,0) as vongnguc, COALESCE(ba.vongdau,0) as vongdau, ";
                        strQuery += "   ba.toanthan, ba.tuanhoan, ba.hohap, ba.tieuhoa, ba.tietnieu, ";
                        strQuery += "   ba.thankinh, ba.coxuongkhop, ba.tmh, ba.rhm, ba.mat, ";
                        strQuery += "   ba.noitiet, ba.tomtatbenhan, ba.canlamsang, ";
                        strQuery += "   ba.phanbiet, ba.tienluong, ba.huongdt, ";
                        strQuery += "   nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp,";
                        strQuery += "   nv.taikhoan, nv.holot || ' ' || nv.ten as tennv, nt.ngayvv, nt.ngayrv,";
                        strQuery += "   COALESCE(nt.tructiepvao, 0) as tructiepvao, COALESCE(nt.noigioithieu, 0) as noigioithieu, ";
                        strQuery += "   dk.loaiqh, dk.hotenqh, dk.diachiqh, dk.dienthoaiqh";
                        strQuery += " FROM current.benhan ba ";
                        strQuery += "   LEFT JOIN current.dmnhanvien nv ON ba.manv = nv.taikhoan";
                        strQuery += "   LEFT JOIN current.bnnoitru nt ON ba.mabn = nt.mabn AND ba.maba = nt.maba AND ba.makb = nt.makb";
                        strQuery += "   LEFT JOIN current.hbtsbenh ts ON ba.mabn = ts.mabn AND ba.maba = ts.maba AND ba.makb = ts.makb";
                        strQuery += "   LEFT JOIN current.psdangky dk ON ba.mabn = dk.mabn AND ba.maba = dk.maba AND ba.makb = dk.makb";
                        strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "'";
                        strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "'";
                        strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "'";
                        strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "'";
                        strQuery += "  AND COALESCE(ba.xoa,0) = 0";


                        break;
                    case "25":
                        strQuery += " SELECT ba.mabn, ba.maba, ba.makb, COALESCE(nt.lydovv, '') AS lydovv, ";
                        strQuery += " nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao,";
                        strQuery += " nt.chieucao*100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang/(nt.chieucao*nt.chieucao),2) end as bmi,";
                        strQuery += " ba.benhsu, ba.ruou, ba.tsmota, tsbanthan, tsgiadinh, ";
                        strQuery += "  ddbenhtat, toanthan, tuanhoan, hohap, tieuhoa, ";
                        strQuery += "  tietnieu, thankinh, coxuongkhop, tmh, rhm,";
                        strQuery += "  mat, noitiet, ba.tomtatbenhan, ba.canlamsang, ";
                        strQuery += "  nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ba.phanbiet,";
                        strQuery += "  nv.taikhoan, nv.holot || ' ' || nv.ten as tennv, nt.ngayvv, nt.ngayrv, COALESCE(nt.tructiepvao,0) as tructiepvao, COALESCE(nt.noigioithieu,0) as noigioithieu ";
                        strQuery += " FROM current.benhan ba ";
                        strQuery += "   LEFT JOIN current.dmnhanvien nv ON ba.manv = nv.taikhoan ";
                        strQuery += "   LEFT JOIN current.bnnoitru nt ON ba.mabn = nt.mabn AND ba.maba = nt.maba AND ba.makb = nt.makb";
                        strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                        strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                        strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                        strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                        strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";
                        break;
                    default:
                        strQuery += "  SELECT ba.mabn, ba.maba, ba.makb, COALESCE(nt.lydovv, '') AS lydovv, ";
                        strQuery += "   nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.chieucao, ";
                        strQuery += "   nt.chieucao * 100 as chieucaocm,case when nt.chieucao = 0 then 0 else round(nt.cannang / (nt.chieucao * nt.chieucao), 2) end as bmi, ";
                        strQuery += "   ts.qtbenhly, ts.tsbanthan, ts.tsgiadinh, COALESCE(ts.ngaybenh, null) as ngaybenh, COALESCE(ba.lanthu, 0) as lanthu,";
                        strQuery += "   COALESCE(ba.co_diung,0) as co_diung, COALESCE(ba.co_matuy,0) as co_matuy, COALESCE(ba.co_ruoubia,0) as co_ruoubia,  ";
                        strQuery += "   COALESCE(ba.co_thuocla,0) as co_thuocla, COALESCE(ba.co_thuoclao,0) as co_thuoclao, COALESCE(ba.co_khac,0) as co_khac, ";
                        strQuery += "   ba.tg_diung, ba.tg_matuy, ba.tg_ruoubia,  ";
                        strQuery += "   ba.tg_thuocla, ba.tg_thuoclao, ba.tg_khac, ";
                        strQuery += "   ba.toanthan, ba.tuanhoan, ba.hohap, ba.tieuhoa, ba.tietnieu, ";
                        strQuery += "   ba.thankinh, ba.coxuongkhop, ba.tmh, ba.rhm, ba.mat, ";
                        strQuery += "   ba.noitiet, ba.tomtatbenhan, ba.canlamsang, ";
                        strQuery += "   ba.phanbiet, ba.tienluong, ba.huongdt, ";
                        strQuery += "   nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp,";
                        strQuery += "   nv.taikhoan, nv.holot || ' ' || nv.ten as tennv, nt.ngayvv, nt.ngayrv,";
                        strQuery += "   COALESCE(nt.tructiepvao, 0) as tructiepvao, COALESCE(nt.noigioithieu, 0) as noigioithieu, ";
                        strQuery += "   dk.loaiqh, dk.hotenqh, dk.diachiqh, dk.dienthoaiqh";
                        strQuery += " FROM current.benhan ba ";
                        strQuery += "   LEFT JOIN current.dmnhanvien nv ON ba.manv = nv.taikhoan";
                        strQuery += "   LEFT JOIN current.bnnoitru nt ON ba.mabn = nt.mabn AND ba.maba = nt.maba AND ba.makb = nt.makb";
                        strQuery += "   LEFT JOIN current.hbtsbenh ts ON ba.mabn = ts.mabn AND ba.maba = ts.maba AND ba.makb = ts.makb";
                        strQuery += "   LEFT JOIN current.psdangky dk ON ba.mabn = dk.mabn AND ba.maba = dk.maba AND ba.makb = dk.makb";
                        strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "'";
                        strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "'";
                        strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "'";
                        strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "'";
                        strQuery += "  AND COALESCE(ba.xoa,0) = 0";
                        break;
                }

                // A null mahsba matches no case label and runs the default query.
                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        //Tổng hợp vong chan
        public Hashtable getVongChan(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            // getVongChan, getVanChan, getVansChan, getThietChan_ChanDoan_DieuTri and getDieuTri
            // each read one slice of the same benhan row. All use the same key of mabn, maba, makb
            // and mahsba and skip deleted rows; only the column lists differ.
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                strQuery += " SELECT ba.mabn, ba.maba, ba.makb, ba.hinhthai, ba.than,";
                strQuery += "  ba.sac, ba.trach, ba.hinhthai_luoi, ba.chatluoi,ba.reuluoi, ba.motavongchan ";
                strQuery += " FROM current.benhan ba ";
                strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";
                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        public Hashtable getVanChan(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                // Same key and filter as getVongChan, with a different benhan column set.
                strQuery += " SELECT ba.mabn, ba.maba, ba.makb, ba.tiengnoi, ba.hoitho,";
                strQuery += "  ba.coho, ba.ho, ba.o, ba.nac, ba.comui,ba.mui, ";
                strQuery += "  ba.co_chatthai, ba.bl_chatthai,  ba.motavanchan ";
                strQuery += " FROM current.benhan ba ";
                strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";
                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        public Hashtable getVansChan(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                // The widest of the benhan slices; the same key and xoa filter apply.
                strQuery += " SELECT ba.mabn, ba.maba, ba.makb, ba.cohannhiet, ba.bl_hannhiet,";
                strQuery += "  ba.mohoi, ba.daumat, ba.daudau, ba.hoamat, ba.dau_mat, ";
                strQuery += "  ba.dautai, ba.daumui, ba.dauhong, ba.covai, ba.lung, ba.bl_lung, ";
                strQuery += "  ba.bl_nguc, ba.nguc, ba.bl_bung, ba.bung, ba.bl_chantay, ba.chantay, ";
                strQuery += "  ba.bl_an, ba.an, ba.bl_uong, ba.uong, ba.daitieutien, ba.tieutien, ba.daitien,";
                strQuery += "  ba.bl_ngu, ba.ngu, ba.bl_sinhduc, ba.bl_sinhducnam, ba.bl_sinhducnu, ";
                strQuery += "  ba.kinhnguyet, ba.bl_roiloankinhnguyet, ba.bl_thongkinh, ba.doiha, ba.bl_doiha, ";
                strQuery += "  ba.dieukien, ba.mota_vanchan ";
                strQuery += " FROM current.benhan ba ";
                strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";
                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        public Hashtable getThietChan_ChanDoan_DieuTri(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                // Includes the treatment columns that getDieuTri reads on its own.
                strQuery += " SELECT ba.mabn, ba.maba, ba.makb, ba.bl_xucchan, ba.xc_da, ";
                strQuery += "   ba.xc_coxuongkhop,ba.xc_blcoxuongkhop, ba.xc_bung,ba.xc_blbung, ba.xc_mohoi, ba.xc_blmohoi,  ";
                strQuery += "   ba.machchan, ba.tongkhan_phai, ba.tongkhan_trai, ba.vikhantrai_thon,ba.vikhantrai_quan,ba.vikhantrai_xich,  ";
                strQuery += "   ba.vikhanphai_thon, ba.vikhanphai_quan, ba.vikhanphai_xich, ba.mota_thietchan, ";
                strQuery += "   ba.tomtat_tuchan,ba.bienchung_luantri, ba.benhdanh, ba.batcuong,ba.blbatcuong, ";
                strQuery += "   ba.nguyennhan, ba.tangphu, ba.kinhmach, ba.dinhvibenh, ba.chedo_chamsoc, ";
                strQuery += "   ba.ppdieutri_yhct, ba.phuongduoc,ba.ppdieutri_khongthuoc, ba.ppkhac, ba.huongdt, ba.tienluong ";
                strQuery += " FROM current.benhan ba ";
                strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";

                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listKQTemp;
        }

        public Hashtable getDieuTri(string pmabn, string pmaba, string pmakb, string pmahsba)
        {
            Hashtable listKQTemp = new Hashtable();
            string strQuery = "";
            try
            {
                // Holds only the treatment-plan subset of the columns that
                // getThietChan_ChanDoan_DieuTri also returns.
                strQuery += " SELECT ba.mabn, ba.maba, ba.makb, ba.ppdieutri_yhct, ba.phuongduoc, ";
                strQuery += "  ba.ppdieutri_khongthuoc, ba.ppkhac, ba.huongdt, ba.tienluong ";
                strQuery += " FROM current.benhan ba ";
                strQuery += " WHERE ba.mabn = '" + SqlText(pmabn) + "' ";
                strQuery += "  AND ba.maba = '" + SqlText(pmaba) + "' ";
                strQuery += "  AND ba.makb = '" + SqlText(pmakb) + "' ";
                strQuery += "  AND ba.mahsba = '" + SqlText(pmahsba) + "' ";
                strQuery += "  AND COALESCE(ba.xoa,0) = 0 ";

                listKQTemp = getOneRow(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listKQTemp;
        }

        public Hashtable getPhanChung(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";

            try
            {
                // Returns the record's administrative data in one row, joined from bnnoitru, the
                // patient, the registration, the code lists and the xã → huyện → tỉnh address
                // chain.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.soluu, dk.ngaydk, nt.ngayvv, nt.ngayrv, bn.holot, bn.ten, ";
                sql += "      bn.ngaysinh::date, cast(to_char(bn.ngaysinh, 'ddMMyyyy') as varchar) as ngsinh, dk.tuoi, dk.dvttuoi, ";
                sql += "      bn.gioitinh,  bn.diachi, ";
                sql += "      gt.gioitinh as tengioitinh , ";
                // A missing ngaycap is replaced by today's date.
                sql += "      bn.dienthoai, bn.cmnd, case when ngaycap::date is NULL then LOCALTIMESTAMP::date else ngaycap::date end ngaycap, ";
                sql += "      bn.noicap, bn.giayks, bn.maqg, qg.tenqg, qg.ma_medisoft as maqg_med, ";
                sql += "      bn.madt as madtoc, dtoc.tendt as tendtoc, dtoc.ma_medisoft as madt_med, ";
                sql += "      bn.matg, bn.manghe, ng.tennghe, ";
                sql += "      bn.noict, nt.manoigt, nt.noigt, nt.cdoantd, nt.madt, dt.tendt, dt.bhyt, nt.mathe, ";
                sql += "      nt.ngaybd::date, nt.ngaykt::date,nt.mabvkb, nt.mabvdk, bv.tenbv as tenbvdk, ";
                // In PostgreSQL, || yields null when either part is null, so hotenqh becomes name
                // (loaiqh) only when both are set.
                sql += "      dk.loaiqh, dk.hotenqh || ' (' || dk.loaiqh || ')' hotenqh, dk.diachiqh, dk.dienthoaiqh, ";
                sql += "      bn.maxa, px.tenxa, px.mahuyen, px.tenhuyen, px.matinh, px.tentinh, ";
                sql += "      nt.ghichu, nt.tinhtrangvv, COALESCE(nt.namsinh,0) as namsinh, ";
                sql += "      COALESCE(nt.tuyen,0) as tuyen, COALESCE(nt.hangbv,0) as hangbv, ";
                sql += "      nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, nt.maicdvv, nt.kqcdoanvv, nt.maicdpvv, nt.kqcdoanpvv, nt.mayhct, nt.tenyhct, ";
                // chandoanrvyhct is [mayhct] tenyhct, and the same null rule applies.
                sql += "      nt.mayhct, nt.tenyhct, '[' || nt.mayhct || '] ' || nt.tenyhct as chandoanrvyhct, ";
                sql += "      kb1.tenyhct as tenyhct_kb, kb1.mayhct as mayhct_kb,";
                sql += "      nt.madv, dv.tendv, ";
                sql += "      nt.makq, nt.maxt, COALESCE(nt.lydovv,'') as lydovv, ";
                sql += "      nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.sogiuong, nt.maphong as buong, ";
                sql += "      nt.matttv, nt.matgtv, nt.nguyennhantv, nt.maicdgp, nt.kqcdoangp, nt.taibien, nt.bienchung,";
                sql += "      nt.giaiphau, COALESCE(nt.khamnghiemtt,0) as khamnghiemtt , nt.tuvong, nt.maicdtv, nt.mahsba, hs.tenhsba,";
                sql += "      case when nt.ngaytv::date is NULL then null else nt.ngaytv end ngaytv ";
                sql += " FROM current.bnnoitru nt ";
                sql += " LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn  ";
                // psdangky is joined on mabn and makb only. The WHERE's COALESCE(dk.xoa,0) = 0
                // still keeps records that have no registration row, whose dk columns are null.
                sql += " LEFT JOIN current.psdangky dk ON nt.mabn = dk.mabn and nt.makb = dk.makb ";
                sql += " LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                sql += " LEFT JOIN current.dmdantoc dtoc ON bn.madt = dtoc.madt ";
                sql += " LEFT JOIN current.dmnghe ng ON bn.manghe = ng.manghe ";
                sql += " LEFT JOIN current.dmdoituong dt ON nt.madt = dt.madt ";
                sql += " LEFT JOIN current.dmbenhvien bv ON dk.mabvdk = bv.mabv ";
                sql += " LEFT JOIN current.dmgioitinh gt ON bn.gioitinh = gt.id ";
                sql += " LEFT JOIN current.dmdonvi dv ON nt.madv = dv.madv ";
                sql += " LEFT JOIN " + clsTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                sql += " LEFT JOIN ( ";
                sql += "     SELECT xa.viettat, xa.maxa, xa.tenxa, hu.mahuyen,  hu.tenhuyen, ti.matinh, ti.tentinh ";
                sql += "     FROM current.dmxa xa  ";
                sql += "      LEFT JOIN current.dmhuyen hu ON xa.mahuyen = hu.mahuyen ";
                sql += "      LEFT JOIN current.dmtinh ti ON hu.matinh = ti.matinh ";
                sql += "     ORDER BY xa.maxa, xa.viettat) px ON bn.maxa = px.maxa ";
                // kb1 brings the examination's mayhct and tenyhct from khambenh rows with dakham
                // 5; if those rows carry different codes, the join returns more than one row.
                sql += " LEFT JOIN (SELECT DISTINCT kb.mabn, kb.makb, kb.maba, kb.mayhct, kb.tenyhct ";
                sql += "                from current.khambenh kb ";
                sql += "                WHERE kb.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "                    and kb.maba = '" + SqlText(pMaBA) + "' ";
                sql += "                    and kb.makb = '" + SqlText(pMaKB) + "' ";
                sql += "                and COALESCE(kb.dakham, 0) = 5) kb1 ON nt.mabn = kb1.mabn AND nt.maba = kb1.maba AND nt.makb = kb1.makb ";
                sql += " WHERE nt.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "  AND nt.maba = '" + SqlText(pMaBA) + "' ";
                sql += "  AND nt.makb = '" + SqlText(pMaKB) + "' ";
                // Both the inpatient row and its registration must not be marked deleted.
                sql += "  AND COALESCE(nt.xoa,0) = 0 ";
                sql += "  AND COALESCE(dk.xoa,0) = 0 ";



                return getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable getPhan1_PhanChung(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";

            try
            {
                // Uses the same joins and filters as getPhanChung, returned as a DataTable with
                // print-ready columns. hoten is upper-cased, buong reads Buồng <maphong> giường
                // <sogiuong>, and kqcdoanvv is followed by its code in parentheses.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.soluu, upper(bn.holot || ' ' || bn.ten) as hoten, ";
                sql += "      nt.soluu, nt.madv, dv.tendv as khoa, 'Buồng ' || nt.maphong || ' giường ' || nt.sogiuong as buong, ";
                // A namsinh of 1 prints only the year; anything else prints ddMMyyyy, for example
                // 05031990.
                sql += "      CASE WHEN COALESCE(nt.namsinh,0) = 1 THEN CAST(to_char(bn.ngaysinh,'yyyy') as varchar) ";
                sql += "           ELSE CAST(to_char(bn.ngaysinh,'ddMMyyyy') as varchar) END as ngaysinh, ";
                sql += "      dk.tuoi, dk.dvttuoi, ";
                // nu is 1 for a gioitinh of 0 or null, and nam is 1 for a gioitinh of 1; any other
                // value leaves both at 0.
                sql += "      CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 1 ELSE 0 END as nu, ";
                sql += "      CASE WHEN COALESCE(bn.gioitinh,0) = 1 THEN 1 ELSE 0 END as nam,";
                sql += "      bn.gioitinh,  bn.diachi, ";
                sql += "      gt.gioitinh as tengioitinh , ";
                sql += "      bn.dienthoai, bn.cmnd, case when ngaycap::date is NULL then LOCALTIMESTAMP::date else ngaycap::date end ngaycap, ";
                sql += "      bn.noicap, bn.giayks, bn.maqg, qg.tenqg, qg.ma_medisoft as maqg_med, ";
                sql += "      bn.madt as madtoc, dtoc.tendt as tendtoc, dtoc.ma_medisoft as madt_med, ";
                sql += "      bn.matg, bn.manghe, ng.tennghe, ";
                sql += "      bn.noict, nt.manoigt, nt.noigt, nt.cdoantd, nt.madt, dt.tendt, dt.bhyt, nt.mathe, ";
                sql += "      nt.ngaybd::date, nt.ngaykt::date,nt.mabvkb, nt.mabvdk, bv.tenbv as tenbvdk, ";
                sql += "      dk.loaiqh, dk.hotenqh || ' (' || dk.loaiqh || ')' hotenqh, dk.diachiqh, dk.dienthoaiqh, ";
                sql += "      bn.maxa, px.tenxa, px.mahuyen, px.tenhuyen, px.matinh, px.tentinh, ";
                sql += "      nt.ghichu, nt.tinhtrangvv, COALESCE(nt.namsinh,0) as namsinh, ";
                sql += "      COALESCE(nt.tuyen,0) as tuyen, COALESCE(nt.hangbv,0) as hangbv, ";
                sql += "      nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, nt.maicdvv, nt.kqcdoanvv || ' (' || nt.maicdvv || ')' as kqcdoanvv , nt.maicdpvv, nt.kqcdoanpvv, nt.mayhct, nt.tenyhct, ";
                sql += "      nt.mayhct, nt.tenyhct, '[' || nt.mayhct || '] ' || nt.tenyhct as chandoanrvyhct, ";
                // tenyhct_kb is [code] name when the examination has a code, and empty text rather
                // than null otherwise.
                sql += "      CASE WHEN COALESCE(kb1.mayhct, '') != '' THEN '[' || kb1.mayhct || '] ' || kb1.tenyhct ELSE '' END as tenyhct_kb, kb1.mayhct as mayhct_kb,";
                sql += "      nt.madv, dv.tendv, ";
                sql += "      nt.makq, nt.maxt, COALESCE(nt.lydovv,'') as lydovv, ";
                sql += "      nt.mach, nt.nhietdo, nt.huyetap, nt.nhiptho, nt.cannang, nt.sogiuong, nt.maphong as buong, ";
                sql += "      nt.matttv, nt.matgtv, nt.nguyennhantv, nt.maicdgp, nt.kqcdoangp, nt.taibien, nt.bienchung,";
                sql += "      nt.giaiphau, COALESCE(nt.khamnghiemtt,0) as khamnghiemtt , nt.tuvong, nt.maicdtv, nt.mahsba, hs.tenhsba,";
                sql += "      case when nt.ngaytv::date is NULL then null else nt.ngaytv end ngaytv ";
                sql += " FROM current.bnnoitru nt ";
                sql += " LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn  ";
                sql += " LEFT JOIN current.psdangky dk ON nt.mabn = dk.mabn and nt.makb = dk.makb ";
                sql += " LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                sql += " LEFT JOIN current.dmdantoc dtoc ON bn.madt = dtoc.madt ";
                sql += " LEFT JOIN current.dmnghe ng ON bn.manghe = ng.manghe ";
                sql += " LEFT JOIN current.dmdoituong dt ON nt.madt = dt.madt ";
                sql += " LEFT JOIN current.dmbenhvien bv ON dk.mabvdk = bv.mabv ";
                sql += " LEFT JOIN current.dmgioitinh gt ON bn.gioitinh = gt.id ";
                sql += " LEFT JOIN current.dmdonvi dv ON nt.madv = dv.madv ";
                sql += " LEFT JOIN " + clsTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                sql += " LEFT JOIN ( ";
                sql += "     SELECT xa.viettat, xa.maxa, xa.tenxa, hu.mahuyen,  hu.tenhuyen, ti.matinh, ti.tentinh ";
                sql += "     FROM current.dmxa xa  ";
                sql += "      LEFT JOIN current.dmhuyen hu ON xa.mahuyen = hu.mahuyen ";
                sql += "      LEFT JOIN current.dmtinh ti ON hu.matinh = ti.matinh ";
                sql += "     ORDER BY xa.maxa, xa.viettat) px ON bn.maxa = px.maxa ";
                sql += " LEFT JOIN (SELECT DISTINCT kb.mabn, kb.makb, kb.maba, kb.mayhct, kb.tenyhct ";
                sql += "                from current.khambenh kb ";
                sql += "                WHERE kb.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "                    and kb.maba = '" + SqlText(pMaBA) + "' ";
                sql += "                    and kb.makb = '" + SqlText(pMaKB) + "' ";
                sql += "                and COALESCE(kb.dakham, 0) = 5) kb1 ON nt.mabn = kb1.mabn AND nt.maba = kb1.maba AND nt.makb = kb1.makb ";
                sql += " WHERE nt.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "  AND nt.maba = '" + SqlText(pMaBA) + "' ";
                sql += "  AND nt.makb = '" + SqlText(pMaKB) + "' ";
                sql += "  AND COALESCE(nt.xoa,0) = 0 ";
                sql += "  AND COALESCE(dk.xoa,0) = 0 ";

                return getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Maps the discharge code maxt to a number: 03, 05 and 06 give 1, 09 gives 2 and 08 gives
        /// 3. Any other code, null included, gives 0, and so does 3 without the leading zero.
        /// </summary>
        public int getThongTinXTRV(string pMaXT)
        {
            int thongtinrv = 0;

            try
            {

                switch (pMaXT)
                {
                    case "03":
                    case "05":
                    case "06":
                        thongtinrv = 1;
                        break;
                    case "08":
                        thongtinrv = 3;
                        break;

                    case "09":
                        thongtinrv = 2;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return thongtinrv;
        }

        public DataTable getKQDieuTri()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Builds a fixed result list with ids 0–6 from literal SELECTs joined by UNION,
                // with no table involved; ORDER BY id fixes the order.
                sql += " SELECT 0 as id, '-- Chưa có kết quả --' as ten ";
                sql += " UNION ";
                sql += " SELECT 1 as id, 'Khỏi' as ten ";
                sql += " UNION ";
                sql += " SELECT 2 as id, 'Đỡ' as ten ";
                sql += " UNION ";
                sql += " SELECT 3 as id, 'Nặng hơn' as ten ";
                sql += " UNION ";
                sql += " SELECT 4 as id, 'Chuyển viện' as ten ";
                sql += " UNION ";
                sql += " SELECT 5 as id, 'Tử vong' as ten ";
                sql += " UNION ";
                sql += " SELECT 6 as id, 'Tiên lượng nặng gia đình xin về' as ten ";
                sql += " ORDER BY id ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// Computes the treatment result id. makq 01, 02, 04 and 05 give 1, 2, 3 and 5. The maxt
        /// switch runs second and overrides them: 03 gives 4 and 09 gives 6. For example, makq 01
        /// with maxt 03 gives 4, and makq 03 with maxt 01 gives 0.
        /// </summary>
        public int getThongTinKQDT(string pMaXT, string pMaKQ)
        {
            int thongtinkqdt = 0;

            try
            {
                switch (pMaKQ)
                {
                    case "01":
                        thongtinkqdt = 1;
                        break;
                    case "02":
                        thongtinkqdt = 2;
                        break;
                    case "04":
                        thongtinkqdt = 3;
                        break;
                    case "05":
                        thongtinkqdt = 5;
                        break;
                }

                switch (pMaXT)
                {
                    case "03":
                        thongtinkqdt = 4;
                        break;
                    case "09":
                        thongtinkqdt = 6;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return thongtinkqdt;
        }

        public DataTable getChuyenVien()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Fixed list with ids 0–3, where id 0 has a blank caption.
                sql += " SELECT 0 as id, ' ' as ten ";
                sql += " UNION ";
                sql += " SELECT 1 as id, 'Tuyến trên' as ten ";
                sql += " UNION ";
                sql += " SELECT 2 as id, 'Tuyến dưới' as ten ";
                sql += " UNION ";
                sql += " SELECT 3 as id, 'Chuyên khoa' as ten ";
                sql += " ORDER BY id ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// Returns the record's unit transfers, the earliest two by ngaychuyen. madv is the
        /// receiving unit madvn, madvc carries the sending unit's name, and check is a constant 0.
        /// </summary>
        public DataTable getChuyenKhoa(string pMaBN, string pMaBA, string pMaKB)
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = " ";
                sql += " SELECT ck.madvn as madv, dv.tendv, ngaychuyen, ngayvao, mapn as maphong,   0 as check, dv2.tendv as madvc ";
                sql += " FROM current.chuyenphong ck ";
                sql += "  LEFT join current.dmdonvi dv  on ck.madvn = dv.madv  ";
                sql += "  LEFT join current.dmdonvi dv2  on ck.madvc = dv2.madv  ";
                sql += " WHERE ck.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "  AND ck.maba = '" + SqlText(pMaBA) + "' ";
                sql += "  AND ck.makb = '" + SqlText(pMaKB) + "' ";
                sql += " ORDER BY ngaychuyen ASC ";
                sql += " LIMIT 2 ";
                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// Returns the first progress note by iddienbien with all its columns, plus maicd1 and
        /// kqcdoan1, which copy its diagnosis.
        /// </summary>
        public Hashtable getChanDoanDauTien(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";

            try
            {
                sql += " SELECT *, ";
                sql += "      dt.maicd as maicd1, CASE WHEN COALESCE(dt.kqcdoanp, '') = '' ";
                sql += "      THEN dt.kqcdoan ";
                sql += "      ELSE dt.kqcdoan ";
                sql += "      END as kqcdoan1 ";
                sql += " FROM current.qtdieutri dt ";
                sql += " WHERE dt.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "  AND dt.maba = '" + SqlText(pMaBA) + "' ";
                sql += "  AND dt.makb = '" + SqlText(pMaKB) + "' ";
                sql += " ORDER BY dt.iddienbien ASC ";
                sql += " LIMIT 1 ";

                return getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable getNoiGioiThieu()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Fixed list with ids 0–3, where id 0 reads Chưa xác định.
                sql += " SELECT 0 as id, 'Chưa xác định' as ten ";
                sql += " UNION ";
                sql += " SELECT 1 as id, 'Cơ quan y tế' as ten ";
                sql += " UNION ";
                sql += " SELECT 2 as id, 'Tự đến' as ten ";
                sql += " UNION ";
                sql += " SELECT 3 as id, 'Khác' as ten ";
                sql += " ORDER BY id ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getTrucTiepVao()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {

                sql = "";
                // Same shape as getNoiGioiThieu: ids 0–3 from literal SELECTs.
                sql += " SELECT 0 as id, 'Chưa xác định' as ten ";
                sql += " UNION ";
                sql += " SELECT 1 as id, 'Cấp cứu' as ten ";
                sql += " UNION ";
                sql += " SELECT 2 as id, 'Khoa khám bệnh' as ten ";
                sql += " UNION ";
                sql += " SELECT 3 as id, 'Khoa điều trị' as ten ";
                sql += " ORDER BY id ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getXuTriRaVien()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Ids 0–4, covering every value getThongTinXTRV returns.
                sql += " SELECT 0 as id, '-- Chưa có kết quả -- ' as ten ";
                sql += " UNION ";
                sql += " SELECT 1 as id, 'Ra viện' as ten ";
                sql += " UNION ";
                sql += " SELECT 2 as id, 'Xin về' as ten ";
                sql += " UNION ";
                sql += " SELECT 3 as id, 'Bỏ về' as ten ";
                sql += " UNION ";
                sql += " SELECT 4 as id, 'Đưa về' as ten ";
                sql += " ORDER BY id ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getThoiGian()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Fixed list with ids 0–3, where id 0 has a blank caption.
                sql += " SELECT 0 as id, ' ' as ten ";
                sql += " UNION ";
                sql += " SELECT 1 as id, 'Trước' as ten ";
                sql += " UNION ";
                sql += " SELECT 2 as id, 'Trong' as ten ";
                sql += " UNION ";
                sql += " SELECT 3 as id, 'Sau' as ten ";
                sql += " ORDER BY id ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public Hashtable getThongTinCV(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";

            try
            {
                // Returns the record's transfer row with the hospital name; chuyenvien defaults to
                // 0 and deleted rows are skipped.
                sql += " SELECT mabn, maba, makb, cv.mabv, bv.tenbv, COALESCE(cv.chuyenvien,0) as chuyenvien, cv.ngaycv ";
                sql += " FROM current.chuyenvien cv ";
                sql += "   LEFT JOIN current.dmbenhvien bv ON cv.mabv = bv.mabv  ";
                sql += " WHERE cv.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "  AND cv.maba = '" + SqlText(pMaBA) + "' ";
                sql += "  AND cv.makb = '" + SqlText(pMaKB) + "' ";
                sql += "  AND COALESCE(cv.xoa,0) = 0 ";

                return getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable getTGTuVong()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Renames dmtgtv's codes to id and ten, the shape of the fixed lists above.
                sql += " SELECT matgtv as id, diengiai as ten ";
                sql += " FROM current.dmtgtv ";
                sql += " ORDER BY matgtv ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getNNTuVong()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Same renaming for dmtttv.
                sql += " SELECT matttv as id, diengiai as ten ";
                sql += " FROM current.dmtttv ";
                sql += " ORDER BY matttv ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getHanhChanh()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getQuanLyNguoiBenh()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getChuanDoan()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getTinhTrangRaVien()
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public Hashtable getPhauThuat(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";

            try
            {
                // Returns one surgery for the record, with its diagnoses, biopsy and complication
                // names and 0/1 flags. dophauthuat, dogayme and donhiemkhuan are set for matb 02,
                // 03 and 04, and lanhtinh, actinh and nghingo for mast 01, 02 and 03.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, pt.macls, ls.tencls, ls.dvt, ";
                sql += "        pt.maicdt, pt.kqcdoant,pt.maicds, pt.kqcdoans, ";
                sql += " \t     pt.mast, st.diengiai as tenst, pt.matb, tb.tentb, ";
                // taibien is 0 only when matb equals empty text.
                sql += "        CASE WHEN pt.matb = '' THEN 0 ELSE 1 END as taibien, ";
                sql += "        CASE WHEN pt.matb = '02' THEN 1 ELSE 0 END as dophauthuat, ";
                sql += "        CASE WHEN pt.matb = '03' THEN 1 ELSE 0 END as dogayme, ";
                sql += "        CASE WHEN pt.matb = '04' THEN 1 ELSE 0 END as donhiemkhuan, ";
                sql += "        0 as dokhac, ";
                sql += "        nt.bienchung,  ";
                sql += "        CASE WHEN pt.mast = '01' THEN 1 ELSE 0 END as lanhtinh, ";
                sql += "        CASE WHEN pt.mast = '02' THEN 1 ELSE 0 END as actinh, ";
                sql += "        CASE WHEN pt.mast = '03' THEN 1 ELSE 0 END as nghingo ";
                sql += " FROM current.bnnoitru nt ";
                sql += " \tLEFT JOIN current.phauthuat pt ON nt.mabn = pt.mabn AND nt.maba = pt.maba AND nt.makb = pt.makb ";
                sql += "   LEFT JOIN current.dmcls ls ON pt.macls = ls.macls ";
                sql += "   LEFT JOIN current.dmsinhthiet st ON pt.mast = st.mast ";
                sql += "   LEFT JOIN current.dmtaibien tb ON pt.matb = tb.matb ";
                sql += " WHERE nt.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pMaBA) + "'  ";
                sql += "   AND nt.makb = '" + SqlText(pMaKB) + "' ";
                // Filtering on ls.kho in WHERE drops rows where the left joins found nothing, so a
                // record without a PT surgery returns no row.
                sql += "   AND ls.kho = 'PT' ";
                sql += " LIMIT 1 ";

                return getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public Hashtable getTuVong(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";

            try
            {

                // Returns death details from bnnoitru with 0/1 flags for matttv 01–03 and matgtv
                // 01–03; this query does not filter on xoa.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.ngaytv, ";
                sql += "        nt.matttv, tttv.diengiai, ";
                sql += "        CASE WHEN nt.matttv = '01' THEN 1 ELSE 0 END as dobenh, ";
                sql += "        CASE WHEN nt.matttv = '02' THEN 1 ELSE 0 END as dotaibien, ";
                sql += "        CASE WHEN nt.matttv = '03' THEN 1 ELSE 0 END as dokhac, ";
                sql += " \t   nt.matgtv, tgtv.diengiai as tgtuvong, ";
                sql += "        CASE WHEN nt.matgtv = '01' THEN 1 ELSE 0 END as tv24, ";
                sql += "        CASE WHEN nt.matgtv = '02' THEN 1 ELSE 0 END as tv48, ";
                sql += "        CASE WHEN nt.matgtv = '03' THEN 1 ELSE 0 END as tv72, ";
                sql += "        nt.nguyennhantv, ";
                sql += "        nt.khamnghiemtt, ";
                sql += "        nt.maicdgp, ";
                sql += "        nt.kqcdoangp, ";
                sql += "        nt.tvtruoc24h ";
                sql += " FROM current.bnnoitru nt ";
                sql += " \tLEFT JOIN current.dmtttv tttv ON nt.matttv = tttv.matttv ";
                sql += "   LEFT JOIN current.dmtgtv tgtv ON nt.matgtv = tgtv.matgtv ";
                sql += " WHERE nt.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pMaBA) + "'  ";
                sql += "   AND nt.makb = '" + SqlText(pMaKB) + "' ";

                return getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Hashtable getHoiBenh(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Reads selected benhan history columns through bnnoitru with namvien 1; with no
                // benhan row, the keys still come back and the ba columns are null.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, ";
                sql += "     ba.qtbenhly, ba.tsbanthan, ba.tsgiadinh, ba.tknam, ba.tktuoi, ";
                sql += "     ba.tckinhnguyet, ba.chukykinh, ba.ngaythaykinh, ba.luongkinh, ";
                sql += "     ba.kinhcuoingay, ba.daubung, ba.thoigian, ba.laychongnam, ba.laychongtuoi, ";
                sql += "     ba.hknam, ba.hktuoi, ba.benhphukhoa, ba.sinh, ba.som, ba.say, ba.song ";
                sql += " FROM current.bnnoitru nt ";
                sql += "     LEFT JOIN current.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                sql += "   AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(pmakb) + "' ";
                sql = sql ?? "";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return res;
        }

        public Hashtable getKhamBenh(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Same shape as getHoiBenh, with the general examination columns.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, ";
                sql += "     ba.daniemmac, ba.hach, ba.vu, ba.tuanhoan, ba.hohap, ";
                sql += "     ba.tieuhoa, ba.thankinh, ba.coxuongkhop, ba.tietnieu, ba.khac ";
                sql += " FROM current.bnnoitru nt ";
                sql += "     LEFT JOIN current.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                sql += "   AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(pmakb) + "' ";
                sql = sql ?? "";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return res;
        }

        public Hashtable getKhamChuyenKhoa(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Same shape again, adding the admission diagnoses from bnnoitru.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, ";
                sql += "     ba.sinhducthuphat, ba.moilon, ba.moibe, ba.amvat, ba.amho, ";
                sql += "     ba.mangtrinh, ba.tangsinhmon, ba.amdao, ba.cotucung, ";
                sql += "     ba.thantucung, ba.phanphu, ba.tuicung, ba.canlamsang, ba.tomtatbenhan, ";
                sql += "     nt.maicdvv, nt.kqcdoanvv, nt.maicdpvv, nt.kqcdoanpvv,  ba.phanbiet, ";
                sql += "     ba.tienluong, ba.huongdt ";
                sql += " FROM current.bnnoitru nt ";
                sql += "     LEFT JOIN current.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                sql += "   AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(pmakb) + "' ";
                sql = sql ?? "";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return res;
        }

        public Hashtable getTongKetBA(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {

                sql = "";
                // Builds the discharge summary row from bnnoitru diagnoses and result codes,
                // benhan summary text and counts. mayhctvv and tenyhctvv come from khambenh rows
                // with dakham 5, while mayhctp, tenyhctp, mayhctpvv and tenyhctpvv are literal
                // empty text.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.mahsba,  COALESCE(nt.lydovv, '') AS lydovv,nt.maxt, nt.makq, ";
                sql += "       CASE WHEN nt.ngayrv IS NULL THEN NULL ELSE nt.ngayrv END ngayrv, ";
                sql += "       ba.dienbiencls,ba.tomtatkq,ba.ppdieutri_yhhd, ba.ppdieutri_yhct,  ";
                sql += "       ba.tinhtrang,ba.huongdt_tongket, ";
                sql += "       nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ";
                sql += "       nt.maicdvv, nt.kqcdoanvv, nt.maicdpvv, nt.kqcdoanpvv, ";
                sql += "       nt.mayhct, nt.tenyhct, '' as mayhctp, '' as tenyhctp, ";
                sql += "       kb1.mayhct as mayhctvv, kb1.tenyhct as tenyhctvv, '' as mayhctpvv, '' as tenyhctpvv, ";
                sql += "       ba.numxquang,ba.numctscanner,ba.nummri,ba.numsieuam,ba.numxetnghiem,ba.numkhac ";
                sql += " FROM   CURRENT.bnnoitru nt ";
                sql += "       LEFT JOIN CURRENT.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += "       LEFT JOIN (SELECT DISTINCT kb.mabn, kb.makb, kb.maba, kb.mayhct, kb.tenyhct  "; 
                sql += "                  FROM current.khambenh kb  "; 
                // kb1 is limited to the same admission before the join.
                sql += "                  WHERE kb.mabn = '" + SqlText(pmabn) + "' "; 
                sql += "                      AND kb.maba = '" + SqlText(pmaba) + "' "; 
                sql += "                      AND kb.makb = '" + SqlText(pmakb) + "' "; 
                sql += "                      AND COALESCE(kb.dakham, 0) = 5) kb1 ON nt.mabn = kb1.mabn AND nt.maba = kb1.maba AND nt.makb = kb1.makb ";
                sql += " WHERE  COALESCE(nt.namvien, 0) = 1 ";
                sql += "       AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "       AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "       AND nt.makb = '" + SqlText(pmakb) + "'  ";
                sql = sql ?? "";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public Hashtable getTongKetBA_NOITRU(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Same columns as getTongKetBA without the khambenh join and its extra YHCT
                // columns; get_03TongKetBA runs an identical query.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.mahsba,  COALESCE(nt.lydovv, '') AS lydovv,nt.maxt, nt.makq, ";
                sql += "       CASE WHEN nt.ngayrv IS NULL THEN NULL ELSE nt.ngayrv END ngayrv, ";
                sql += "       ba.dienbiencls,ba.tomtatkq,ba.ppdieutri_yhhd, ba.ppdieutri_yhct,  ";
                sql += "       ba.tinhtrang,ba.huongdt_tongket, ";
                sql += "       nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ";
                sql += "       nt.maicdvv, nt.kqcdoanvv, nt.maicdpvv, nt.kqcdoanpvv, ";
                sql += "       nt.mayhct, nt.tenyhct, ";
                sql += "       ba.numxquang,ba.numctscanner,ba.nummri,ba.numsieuam,ba.numxetnghiem,ba.numkhac ";
                sql += " FROM   CURRENT.bnnoitru nt ";
                sql += "       LEFT JOIN CURRENT.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += " WHERE  COALESCE(nt.namvien, 0) = 1 ";
                sql += "       AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "       AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "       AND nt.makb = '" + SqlText(pmakb) + "'  ";
                sql = sql ?? "";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public Hashtable get_03TongKetBA(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Identical to getTongKetBA_NOITRU apart from spacing.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, nt.mahsba,  COALESCE(nt.lydovv, '') AS lydovv,nt.maxt, nt.makq, ";
                sql += "       CASE WHEN nt.ngayrv IS NULL THEN NULL ELSE nt.ngayrv END ngayrv, ";
                sql += "       ba.dienbiencls, ba.tomtatkq, ba.ppdieutri_yhhd, ba.ppdieutri_yhct,  ";
                sql += "       ba.tinhtrang, ba.huongdt_tongket, ";
                sql += "       nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, ";
                sql += "       nt.maicdvv, nt.kqcdoanvv, nt.maicdpvv, nt.kqcdoanpvv, ";
                sql += "       nt.mayhct, nt.tenyhct, ";
                sql += "       ba.numxquang, ba.numctscanner, ba.nummri, ba.numsieuam, ba.numxetnghiem, ba.numkhac ";
                sql += " FROM   CURRENT.bnnoitru nt ";
                sql += "       LEFT JOIN CURRENT.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sql += " WHERE  COALESCE(nt.namvien, 0) = 1 ";
                sql += "       AND nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "       AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "       AND nt.makb = '" + SqlText(pmakb) + "'  ";
                sql = sql ?? "";

                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public Hashtable getHINHANH_NOITRU(string pmabn, string pmaba, string pmakb)
        {
            Hashtable res = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Counts the record's ordered inpatient services by category, using soluong. HA
                // with maloai XQ or XQKTS goes to xquang, CCT to ct and SA to sieuam; kho XN goes
                // to xetnghiem; kho CN plus any other HA goes to khac; tong is all of them. For
                // example, 2 XQ, 1 SA and 3 XN give xquang 2, sieuam 1, xetnghiem 3 and tong 6.
                sql += " SELECT sum(xquang) as xquang, ";
                sql += "       sum(ct) as ct, ";
                sql += "       sum(sieuam) as sieuam, ";
                sql += "       sum(xetnghiem) as xetnghiem, ";
                sql += "       sum(khac1 + khac2) as khac, ";
                sql += "       sum(xquang + ct + sieuam + xetnghiem + khac1 + khac2) as tong ";
                sql += " FROM ( ";
                sql += "      SELECT CASE WHEN TRIM(UPPER(dm.kho)) IN('HA') AND TRIM(UPPER(dm.maloai)) IN('XQ', 'XQKTS') THEN cd.soluong ELSE 0 END xquang, ";
                sql += "             CASE WHEN TRIM(UPPER(dm.kho)) IN('HA') AND TRIM(UPPER(dm.maloai)) IN('CCT') THEN cd.soluong ELSE 0 END ct, ";
                sql += "             CASE WHEN TRIM(UPPER(dm.kho)) IN('HA') AND TRIM(UPPER(dm.maloai)) IN('SA') THEN cd.soluong ELSE 0 END sieuam, ";
                sql += "             CASE WHEN TRIM(UPPER(dm.kho)) IN('XN') THEN cd.soluong ELSE 0 END xetnghiem, ";
                sql += "             CASE WHEN TRIM(UPPER(dm.kho)) IN('CN') THEN cd.soluong ELSE 0 END khac1, ";
                sql += "             CASE WHEN TRIM(UPPER(dm.kho)) IN('HA') AND TRIM(UPPER(dm.maloai)) NOT IN('XQ', 'XQKTS', 'CCT', 'SA') THEN cd.soluong ELSE 0 END khac2 ";
                sql += "      FROM current.chidinhcls cd ";
                sql += "          LEFT JOIN current.dmcls dm ON cd.macls = dm.macls ";
                sql += "      WHERE ";
                sql += "        COALESCE(cd.xoa, 0) = 0 ";
                sql += "        AND COALESCE(cd.noitru, 0) = 1 ";
                // Keeps only items without a parent code macha.
                sql += "        AND COALESCE(dm.macha, '') = '' ";
                sql += "        AND cd.mabn = '" + SqlText(pmabn) + "' ";
                sql += "        AND cd.maba = '" + SqlText(pmaba) + "' ";
                sql += "        AND cd.makb = '" + SqlText(pmakb) + "' ";
                sql += "        AND upper(dm.kho) IN ('CN', 'HA', 'XN') ";
                sql += "      ) as chidinh ";

                // With no matching orders, the aggregates still return one row, with null sums
                // rather than 0.
                res = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return res;
        }

        public bool getCheckPT(string pmabn, string pmaba, string pmakb)
        {
            bool res = false;
            Hashtable kq = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // EXISTS always yields one row, so phauthuat is true or false: true when any
                // surgery of kho PT is linked to the record.
                sql += " SELECT EXISTS ( ";
                sql += "              SELECT pt.macls ";
                sql += "              FROM current.phauthuat pt ";
                sql += "                   LEFT JOIN current.dmcls cls ON pt.macls = cls.macls ";
                sql += "              WHERE pt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "                AND pt.maba = '" + SqlText(pmaba) + "' ";
                sql += "                AND pt.makb = '" + SqlText(pmakb) + "' ";
                sql += "                AND upper(cls.kho) = 'PT' ";
                sql += "              ) as phauthuat";
                kq = getOneRow(sql);
                res = Convert.ToBoolean(kq["phauthuat"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public bool getCheckTT(string pmabn, string pmaba, string pmakb)
        {
            bool res = false;
            Hashtable kq = new Hashtable();
            string sql = "";

            try
            {
                sql = "";
                // Same test for kho TT; the column keeps the name phauthuat.
                sql += " SELECT EXISTS ( ";
                sql += "              SELECT pt.macls ";
                sql += "              FROM current.phauthuat pt";
                sql += "                   LEFT JOIN current.dmcls cls ON pt.macls = cls.macls";
                sql += "              WHERE pt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "                AND pt.maba = '" + SqlText(pmaba) + "' ";
                sql += "                AND pt.makb = '" + SqlText(pmakb) + "' ";
                sql += "                AND upper(cls.kho) = 'TT' ";
                sql += "              ) as phauthuat";
                kq = getOneRow(sql);
                res = Convert.ToBoolean(kq["phauthuat"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        public DataTable getPhauThuatTongKetBA(string pmabn, string pmaba, string pmakb)
        {
            DataTable res = new DataTable();
            string sql = "";

            try
            {
                sql = "";
                // Lists the record's PT and TT procedures with their method and team. Per
                // operation id, names of ekippt members with phauthuat 1 go to bsphauthuat and
                // those with 2 to bsgayme; each name ends in "; " and they are joined by
                // current.sumtext.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, ";
                sql += " \tcast(to_char(pt.ngaygiobd,'HH:mm dd/MM/yyyy') as varchar) as ngaygio, ";
                sql += "     pt.mappvc, vc.diengiai as phuongphap, ";
                sql += " \tpt.macls, cls.tencls, cls.kho, pt.id, ek2.bsphauthuat, ek2.bsgayme ";
                sql += " FROM current.bnnoitru nt ";
                sql += " \tLEFT JOIN current.phauthuat pt ON nt.mabn = pt.mabn  AND nt.maba = pt.maba AND nt.makb = pt.makb ";
                sql += "     LEFT JOIN current.dmcls cls ON pt.macls = cls.macls ";
                sql += "     LEFT JOIN current.dmppvc vc ON pt.mappvc = vc.mappvc ";
                sql += "     LEFT JOIN ( ";
                sql += "               SELECT id, current.sumtext(bsphauthuat) as bsphauthuat, current.sumtext(bsgayme) as bsgayme ";
                sql += "               FROM (  ";
                sql += "     \t\t\t        SELECT ek.id, ";
                sql += "                            case when COALESCE(ek.phauthuat,0) = 1 THEN nv.holot ||' '|| nv.ten || '; ' else '' end bsphauthuat, ";
                sql += "                            case when COALESCE(ek.phauthuat,0) = 2 THEN nv.holot ||' '|| nv.ten || '; ' else '' end bsgayme ";
                sql += "                       FROM current.ekippt ek ";
                sql += "                           LEFT JOIN current.dmnhanvien nv ON nv.manv = ek.manv ";
                sql += "                       WHERE ek.mabn = '" + SqlText(pmabn) + "' ";
                sql += "                       AND ek.maba = '" + SqlText(pmaba) + "' ";
                sql += "                       AND ek.makb = '" + SqlText(pmakb) + "' ";
                sql += "                   ) as pt";
                // Rows with neither text are dropped before grouping by operation id.
                sql += "              WHERE COALESCE(bsphauthuat,'') != ''  OR COALESCE(bsgayme,'') != '' ";
                sql += "              GROUP BY id";
                sql += "              ) ek2 ON pt.id = ek2.id ";
                sql += " WHERE nt.mabn = '" + SqlText(pmabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(pmaba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(pmakb) + "' ";
                // This filter on cls.kho also drops records that have no procedure at all.
                sql += "   AND UPPER(cls.kho) IN('PT', 'TT') ";
                sql = sql ?? "";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        //-----------------------  Điều trị -----------------------

        public DataTable getQTDieuTri(string pMaBN, string pMaBA)
        {
            DataTable res;
            string sql = "";

            try
            {
                sql = "";
                // Returns all progress notes of the admission with staff name, tenxt and unit
                // name. ngay2 renders ngaygio as yyyyMMddHH24MISS text, so 7 Jun 2021 14:05:09
                // gives 20210607140509, which sorts chronologically as text.
                sql += "  SELECT qt.*, nv.holot || ' ' || nv.ten as hoten, xt.tenxt, dv.tendv, ";
                sql += "   CAST(to_char(qt.ngaygio, 'yyyyMMddHH24MISS') AS varchar) AS ngay2 ";
                sql += "  FROM " + clsTables.qtdieutri + " qt ";
                sql += "  LEFT JOIN " + clsTables.dmnhanvien + " nv ON qt.manv = nv.manv ";
                sql += "  LEFT JOIN " + clsTables.dmxutri + " xt ON qt.maxt = xt.maxt ";
                sql += "  LEFT JOIN " + clsTables.dmdonvi + " dv ON qt.madv = dv.madv ";
                sql += "  LEFT JOIN " + clsTables.bnnoitru + " nt ON qt.maba = nt.maba AND qt.mabn = nt.mabn ";
                sql += "  WHERE qt.maba ='" + SqlText(pMaBA) + "'";
                sql += "  AND qt.mabn ='" + SqlText(pMaBN) + "'";
                sql += "  ORDER BY ngay2 ";

                res = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;

        }

        public DataTable getThuoc(string pMaBN, string pMaBA, DateTime pNgay, string pIDDienBien)
        {

            string exe;
            string wh = "";
            //Thêm điều kiện kiểm tra xem có hiển thị thuốc tiêm không (07/6/2021)
            string temp = "";
            // Reads the nt.qtdieutritmo system row: giatri 1 keeps lines with kyhieu TMO, and
            // anything else, empty included, excludes them.
            Hashtable ret = objAdapter.getName(clsTables.system, "nt.qtdieutritmo", "tents");
            if (Convert.ToInt16("0" + ret["giatri"]?.ToString()) == 1)
                temp = "";
            else
                temp = " AND coalesce(hd.kyhieu,'') != 'TMO' ";

            // Returns the medicine and supply lines (pshdxn) of one progress note under the same
            // column names as getCLS rows. Stores 01, 02, 04, 05 and 06 go to phan 1 with muc 6 or
            // 4, and anything else goes to phan 3 with muc 7. Lines with loaixn nkt get nhaptra 1
            // and a negated soluong, so a return of 2 shows as -2. hd.makh is compared with pMaBA.
            exe = " SElECT hd.mahh, hh.tenhh, hh.tenhc, hh.dvt, "+
             "  CASE WHEN hd.loaixn = 'nkt'    THEN  1    ELSE 0 "+
             "  END  as nhaptra , "+
             "  CASE WHEN hd.loaixn = 'nkt'    THEN  -hd.soluong    ELSE hd.soluong "+
             "  END  as soluong , "+
             "  CASE WHEN hh.kho = '01' or hh.kho = '02' or hh.kho = '04' "+
             "          or hh.kho = '05' or hh.kho = '06'  "+
             "      THEN  1   "+
             "      ELSE 3 "+
             "  END  as phan , "+
             " CASE WHEN hh.kho = '01' or hh.kho = '02' or hh.kho = '04' "+
             "          or hh.kho = '05' or hh.kho = '06'  "+
             "      THEN   'I. THUỐC, HÓA CHẤT, MÁU, DỊCH TRUYỀN :'  "+
             "      ELSE 'III. VẬT TƯ TIÊU HAO :' "+
             "  END  as tenphan , "+
             "  CASE WHEN hh.kho = '01' or hh.kho = '04' "+
             "          or hh.kho = '06'  "+
             "      THEN  6   "+
             "      WHEN hh.kho = '02' or hh.kho = '05'  "+
             "      THEN 4   "+
             "  ELSE 7 "+
             "  END  as muc , "+
             "  CASE WHEN hh.kho = '01' or hh.kho = '04' "+
             "          or hh.kho = '06'  "+
             "      THEN  '6. Thuốc:'   "+
             "      WHEN hh.kho = '02' or hh.kho = '05'  "+
             "      THEN '4. Dịch truyền, máu, đạm:' "+
             "  ELSE '7. Vật tư tiêu hao:' "+
             "  END  as tenmuc , "+
             "  hh.kho, cast(9 as numeric) as bhcls, dt.bhyt as bhyt, '' as maloai, hd.theodon,  "+
             "  hd.giavat, hd.giaban as dongia , hd.giaban as giabh, hd.solo, hd.handung,  "+
             "  cast(0 as numeric) as chenhlech, cast(0 as numeric) as thanhtiencl,  cast(0 as numeric) as miengiam, cast(0.00 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu,  "+
             "  coalesce(hd.thanhtien,0) as thanhtien , coalesce(hd.thanhtien,0) as thanhtienbh , 0.0 as thanhtienmg, cast(0 as numeric) as dath, cast(0 as numeric) as dathu,  "+
             "  cast(0 as numeric) as dain, hd.cachuong, hd.madt, hd.mathe, '' as manv,  hd.khochan, hd.khole, hd.ngayhd, hd.ngaylap, hd.madv,hd.maphong, hd.khoaso " +
             " FROM " + clsTables.pshdxn + " hd " +
             " LEFT JOIN " + clsTables.dmthuoc + " hh ON hd.mahh = hh.mahh " +
             " LEFT JOIN " + clsTables.dmdoituong + " dt ON hd.madt= dt.madt " +
             " WHERE " + wh + " coalesce(hd.xoa,0) = 0 "+
             "       AND coalesce(hd.dain,0) IN (0,1) "+
             "       AND hd.mabn = '" + SqlText(pMaBN) + "'" +
             "      AND hd.makh = '" + SqlText(pMaBA) + "'" +
             "      AND hd.iddienbien = '" + SqlText(pIDDienBien) + "'"+ temp +
             " ORDER BY hd.sohd, hd.ngayhd, hd.stt " +
            "";


            // Has no try block, so a failing query throws straight to the caller.
            return getTable(exe);

        }

        public DataTable getCLS(string pMaBN, string pMaBA, DateTime pNgay, string pIDDienBien)
        {
            string sql;

            try
            {
                sql = "";
                // Returns the ordered services of one progress note for the same sheet, all under
                // phan 2. muc groups them: XN is 1, HA with XQ or SA is 2, other HA is 3, and PT,
                // TT or DV is 5. Anything else is 8, including an HA item whose maloai is null.
                sql += " SELECT ls.macls as mahh, ha.tencls as tenhh, '' as tenhc, ha.dvt, ";
                sql += "  0 as nhaptra, ";
                sql += "  2 as phan, 'II. DỊCH VỤ KỸ THUẬT Y TẾ :' as tenphan , ";
                sql += " CASE WHEN ha.kho = 'XN' THEN  1 ";
                sql += "  WHEN ha.kho = 'HA' AND (ha.maloai ='XQ' OR ha.maloai ='SA' ) THEN 2";
                sql += "  WHEN ha.kho = 'HA' AND ha.maloai !='XQ' AND ha.maloai !='SA' THEN 3";
                sql += "  WHEN ha.kho = 'PT' OR ha.kho ='TT' OR ha.kho ='DV' THEN 5";
                sql += "  ELSE 8 ";
                sql += " END  as muc , ";
                sql += " CASE WHEN ha.kho = 'XN' THEN  '1. Xét nghiệm:' ";
                sql += "  WHEN ha.kho = 'HA' AND (ha.maloai ='XQ' OR ha.maloai ='SA' ) THEN '2. Chẩn đoán hình ảnh:'";
                sql += "  WHEN ha.kho = 'HA' AND ha.maloai !='XQ' AND ha.maloai !='SA' THEN '3. Nội soi, thăm dò:'";
                sql += "  WHEN ha.kho = 'PT' OR ha.kho ='TT' OR ha.kho ='DV' THEN '5. Thủ thuật, phẫu thuật, dịch vụ:'";
                sql += "  ELSE '8. Giường bệnh, chuyển viện và dịch vụ khác:' ";
                sql += " END  as tenmuc , ";
                sql += " ha.kho, coalesce(ha.bhyt,0) as bhcls, dt.bhyt , ha.maloai, ls.soluong, ls.soluong as theodon, ";
                sql += " ls.dongia as giavat , ls.dongia , ls.giabh, '' as solo, '' as handung, ";
                // thanhtiencl is chenhlech × soluong and thanhtienbh is soluong × giabh, so 2 ×
                // 50000 gives 100000.
                sql += " coalesce(ls.chenhlech,0) as chenhlech , coalesce(ls.chenhlech,0)*ls.soluong as thanhtiencl, coalesce(ls.miengiam,0) as miengiam, ";
                sql += " coalesce(ls.ptmiengiam,0.00) as ptmiengiam , coalesce(ls.dichvu,0) as dichvu ,  ";
                sql += " coalesce(ls.thanhtien,0) as thanhtien, ls.soluong*ls.giabh as thanhtienbh, coalesce(ls.thanhtienmg,0) as thanhtienmg, ";
                sql += " ls.dath, ls.dathu, ls.dain, '' as cachuong, ls.madt, ls.mathe, ls.manv, ";
                sql += " '' as khochan, '' as khole, ls.ngaykcb as ngayhd, ls.ngaykcb as ngaylap, ";
                sql += " ls.madv, ls.maphong, ls.dain as khoaso ";
                // SELECT DISTINCT * first collapses chidinhcls rows that are identical in every
                // column.
                sql += " FROM (SELECT DISTINCT * FROM " + clsTables.chidinhcls + " as cls) as ls ";
                sql += " LEFT JOIN " + clsTables.dmcls + " ha ON ls.macls = ha.macls ";
                sql += " LEFT JOIN " + clsTables.dmdoituong + " dt ON ls.madt = dt.madt ";
                sql += " WHERE ls.maba = '" + SqlText(pMaBA) + "'";
                sql += "      AND ls.mabn = '" + SqlText(pMaBN) + "'";
                // Only priced (dongia above 0) inpatient orders are returned, excluding kho GB and
                // macls SA11. xoa is compared without COALESCE, so a null xoa is left out as well.
                sql += "      AND ls.dongia > 0 ";
                sql += "      AND upper(ha.kho) != 'GB' ";
                sql += "      AND upper(ls.macls) != 'SA11' ";
                sql += "      AND ls.xoa = 0 AND ls.noitru = 1 ";
                sql += "      AND ls.iddienbien ='" + SqlText(pIDDienBien) + "'";

                return getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //Lay TO ĐIỀU TRỊ  TỐI THIỂU
        public DataTable getInToDieuTriNew(string pMaBN, string pMaBA)
        {
            // Returns one row per progress note for the treatment sheet: the note, care text,
            // signer and ylenh, which joins the note's medicine lines and service lines. Two
            // system parameters gate lines by kyhieu: nt.qtdieutritmo for TMO and nt.qtdieutritmn
            // for TMN, where 1 keeps them.
            string exe = "";
            Hashtable ret = objAdapter.getName(clsTables.system, "nt.qtdieutritmo", "tents"); 
            Hashtable retmn = objAdapter.getName(clsTables.system, "nt.qtdieutritmn", "tents");
            //lấy các thuốc TMO tiêm (07/6/2021)
            string temp = "";
            if (Convert.ToInt16("0" + ret["giatri"]?.ToString()) == 1)
                temp = "";
            else
                temp = " AND coalesce(kyhieu,'') != 'TMO' ";
            //lấy các thuốc TMN cấp theo yêu cầu nhân viên y tế (07/6/2021)
            //nếu "" là cấp theo yêu cầu nvyt đến một ngày nhất định.
            //nếu TMN là lấy tất cả y lệnh
            string temp1 = "";
            if (Convert.ToInt16("0" + retmn["giatri"]?.ToString()) == 1)
                temp1 = "";
            else
                temp1 = " AND UPPER(coalesce(kyhieu,'')) != 'TMN' ";
            // strNhanVien holds the ylenh expression: medicine text, a space, then service text.
            // Each part is COALESCEd, so a note with only one kind of order still gets text.
            string strNhanVien = @" current.sumtext(COALESCE(th.ylenh_thuoc,'') || ' ' || COALESCE(ls.ylenh_cls,'')) as ylenh ";
            exe = "";
            exe += " SELECT qt.iddienbien, qt.ngaygio, nv.holot || ' ' || nv.ten AS nhanvien, nv.chuky, ";
            exe += "     CAST(to_char(qt.ngaygio, 'dd/MM/yyyy') AS varchar) AS ngay,  ";
            exe += "     CAST(to_char(qt.ngaygio, 'yyyyMMddHH24MISS') AS varchar) AS ngay2, ";
            exe += "     CAST(to_char(qt.ngaygio, 'HH24:MI:SS') AS varchar) AS gio,  ";
            // The C# \n is a real newline inside the SQL literal, so dienbien ends with a line
            // break and a dot.
            exe += "     coalesce(qt.dienbien,'') || ' \n' || '.' AS dienbien,  ";
            exe += "     coalesce(qt.chamsoc,'') AS chamsoc, ";
            exe += " \t" + strNhanVien;
            exe += " FROM current.qtdieutri qt ";
            exe += "   LEFT JOIN (  ";
            exe += "               SELECT mabn, makh, iddienbien, CURRENT.sumtext(tenhh) as ylenh_thuoc ";
            exe += "               FROM ( ";
            exe += "                       SELECT hd.mabn, hd.makh, hd.iddienbien, ";
            exe += "                           '- ' || (";
            // Each medicine becomes - name qty unit, with - replacing the space before the
            // quantity for nkt returns. cachuong follows on its own line when present.
            exe += @"                           COALESCE(hh.tenhh, '') || CASE WHEN hd.loaixn = 'nkt' THEN '-' ELSE ' ' END || COALESCE(to_char(hd.soluong, '99D99'), '') || ' ' || COALESCE(hh.dvt, '') || ";

            exe += "                               CASE WHEN COALESCE(hd.cachuong, '') = '' THEN '\n' ELSE '\n' || COALESCE(hd.cachuong) || '\n' END ";
            exe += @"                           ) as tenhh ";
            exe += @"                       FROM current.pshdxn hd, current.dmthuoc hh ";
            exe += @"                       WHERE hd.mahh = hh.mahh ";
            exe += @"                           AND coalesce(hd.xoa, 0) = 0 ";
            exe += @"                           AND hd.mabn = '" + SqlText(pMaBN) + "' ";
            exe += @"                           AND hd.makh = '" + SqlText(pMaBA) + "' "+temp;
            exe += @"                           " + temp1;
            exe += @"                       ORDER BY hd.iddienbien, hd.sohd, hd.stt ";
            exe += @"                   ) as th ";
            exe += @"               GROUP BY mabn, makh, iddienbien ";
            exe += @"               ";
            // Both sides are COALESCEd, so notes with a null iddienbien also receive lines whose
            // iddienbien is null.
            exe += @"              ) as th ON COALESCE(qt.iddienbien,'') = COALESCE(th.iddienbien,'') ";
            exe += @"   LEFT JOIN (  ";
            exe += "               SELECT ls.mabn,ls.maba AS makh, ls.iddienbien, ";
            exe += "                   current.sumtext('- ' || dm.tencls || ' ' || coalesce(ls.ppcham, '') || '\n') AS ylenh_cls ";
            exe += @"               FROM current.chidinhcls ls, current.dmcls dm ";
            exe += @"               WHERE ls.macls = dm.macls ";
            exe += @"                   AND ls.noitru = 1 ";
            exe += @"                   AND coalesce(ls.xoa,0) = 0 ";
            // Only services with thanhtien above 0 appear here, whereas getCLS tests dongia.
            exe += @"                   AND ls.thanhtien > 0 ";
            exe += @"                   AND upper(dm.kho) != 'GB' ";
            exe += @"                   AND upper(ls.macls) != 'SA11' ";
            exe += @"                   AND ls.mabn = '" + SqlText(pMaBN) + "' ";
            exe += @"                   AND ls.maba = '" + SqlText(pMaBA) + "' ";
            exe += @"               GROUP BY ls.mabn, ls.maba, ls.iddienbien ";
            exe += @"               ORDER BY iddienbien ";
            exe += @"               ";
            exe += @"              ) as ls ON COALESCE(qt.iddienbien,'') = COALESCE(ls.iddienbien,'') ";
            exe += "   LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv ";
            exe += " WHERE qt.maba ='" + SqlText(pMaBA) + "' ";
            exe += " \tAND qt.mabn ='" + SqlText(pMaBN) + "' ";
            // Grouping by the note's own columns lets current.sumtext gather each note's ylenh
            // into a single row.
            exe += " GROUP BY qt.iddienbien, qt.ngaygio, nv.holot, nv.ten, nv.chuky, qt.dienbien, qt.chamsoc ";
            exe += " ORDER BY date_part('year',ngaygio) ASC, date_part('month',ngaygio) ASC, date_part('day',ngaygio) ASC ";
            return base.getTable(exe);

        }

        /// <summary>
        /// Another form of the treatment sheet. Medicines and services are first concatenated per
        /// note and kind, then per note into ylenh, and only the TMO parameter is applied.
        /// </summary>
        public DataTable getInToDieuTri(string pMaBN, string pMaBA)
        {
            string wh = "";
            string exe = "";
            //lấy các thuốc TMO tiêm (07/6/2021)
            Hashtable ret = objAdapter.getName(clsTables.system, "nt.qtdieutritmo", "tents");
            string temp = "";
            if (Convert.ToInt16("0" + ret["giatri"]?.ToString()) == 1)
                temp = "";
            else
                temp = " AND coalesce(kyhieu,'') != 'TMO' ";
            // st tags each kind, 1 for services and 2 for medicines, and the union is sorted on it
            // before the per-note concatenation.
            int intThuoc = 2;
            int intCLS = 1;

            exe = "";
            exe += " SELECT CAST(to_char(qt.ngaygio, 'dd/MM/yyyy') as varchar) as ngay,CAST(to_char(qt.ngaygio, 'yyyyMMdd') AS varchar) AS ngay3, CAST(to_char(qt.ngaygio, 'yyyyMMddHH24MISS') AS varchar) AS ngay2, cast(to_char(qt.ngaygio, 'HH24:MI:SS') as varchar) as gio, ";
            exe += @" nv.holot || ' ' || nv.ten as nhanvien, nv.chuky , ";
            exe += " coalesce(qt.dienbien,'') || ' \n' || '.' as dienbien , ";
            exe += @" coalesce(ylcls.ylenh,'')  as ylenh, coalesce(qt.chamsoc,'') as chamsoc ";
            exe += @" FROM current.qtdieutri  qt ";
            exe += @" LEFT JOIN ( ";
            exe += @"           SELECT tam.mabn, tam.makh, tam.iddienbien, current.sumtext(ylenh) as ylenh ";
            exe += @"           FROM ( ";
            exe += @"                   SELECT ttt.mabn, ttt.makh, ttt.iddienbien, ";
            exe += @"                       current.sumtext('- '|| coalesce(ttt.tenhh,'') || '   ' || ";
            // COALESCE keeps a missing part from turning the whole line null.
            exe += @"                       coalesce(ttt.tra,'') || coalesce(ttt.soluong,'') ||' ' || coalesce(ttt.dvt,'') || ";
            exe += "                       case when coalesce(ttt.cachuong,'')= '' then '' else '\n' end || coalesce(ttt.cachuong,'') || '\n') as ylenh, st ";
            exe += @"                    FROM ( ";
            exe += @"                         SELECT hd.sohd, hd.ngayhd, hd.mabn, hd.makh, hd.iddienbien, hh.tenhh, ";
            exe += @"                         CASE WHEN hd.loaixn = 'nkt' THEN '-' ELSE '' END AS tra, ";
            exe += @"                         to_char(hd.soluong,'99D99') as soluong, hh.dvt, hd.cachuong, " + intThuoc.ToString() + @" as st ";
            exe += @"                         FROM  current.pshdxn hd, current.dmthuoc hh ";
            exe += @"                         WHERE " + wh + @" hd.mahh= hh.mahh  AND coalesce(hd.xoa,0) = 0 ";
            exe += @"                           AND hd.mabn = '" + SqlText(pMaBN) + "' ";
            exe += @"                           AND hd.makh = '" + SqlText(pMaBA) + "' "+temp;
            exe += @"                         order by hd.sohd, hd.stt ";
            exe += @"                        ) as ttt ";
            exe += @"                   group by ttt.mabn, ttt.makh, ttt.iddienbien, st ";
            exe += @"                   UNION ALL ";
            exe += @"                   SELECT ttt.mabn, ttt.makh, ttt.iddienbien, current.sumtext('- '|| tenhh || '') as ylenh, st ";
            exe += @"                    FROM ( ";
            exe += @"                         SELECT ls.mabn, ls.maba as makh, ls.iddienbien, ";
            exe += "                             dm.tencls || '\n' ||  coalesce(ls.ppcham,'') as tenhh, '' as soluong, '' as dvt, ";
            exe += @"                             '' as cachuong, " + intCLS.ToString() + @" as st ";
            exe += @"                         FROM current.chidinhcls ls, current.dmcls dm ";
            exe += @"                         WHERE ls.macls = dm.macls ";
            exe += @"                          AND ls.noitru = 1 and coalesce(ls.xoa,0) = 0 ";
            exe += @"                          AND ls.thanhtien > 0 ";
            exe += @"                          AND upper(dm.kho) != 'GB' ";
            exe += @"                          AND upper(ls.macls) != 'SA11' ";
            exe += @"                          AND ls.mabn = '" + SqlText(pMaBN) + "' ";
            exe += @"                          AND ls.maba = '" + SqlText(pMaBA) + "' ";
            exe += @"                          ORDER BY iddienbien ";
            exe += @"                        ) as ttt ";
            exe += @"                   GROUP BY ttt.mabn, ttt.makh, ttt.iddienbien, st ";
            exe += @"                   ORDER BY st ASC ";
            exe += @"           ) tam ";
            exe += @"           GROUP BY tam.mabn, tam.makh, tam.iddienbien ";
            // A plain equality join, so notes with a null iddienbien match nothing and get an
            // empty ylenh through the outer COALESCE.
            exe += @") ylcls ON qt.iddienbien = ylcls.iddienbien ";
            exe += @" LEFT JOIN  current.dmnhanvien  nv ON qt.manv = nv.manv ";
            exe += @" LEFT JOIN  current.bnnoitru  nt ON qt.maba = nt.maba AND qt.mabn = nt.mabn ";
            exe += @" WHERE qt.maba ='" + SqlText(pMaBA) + "' ";
            exe += @" AND qt.mabn ='" + SqlText(pMaBN) + "' ";
            // ngay3 holds the date and ngay2 the full timestamp text, so notes come out in time
            // order.
            exe += @" ORDER BY ngay3, ngay2 ";


            return base.getTable(exe);

        }

        public DataTable getDatabase()
        {
            // Lists every database on the server from pg_database, by name.
            string sql = " SELECT datname FROM pg_database ORDER BY datname ";
            return base.getTable(sql);
        }

        public DataTable getChamSoc(string mabn, string maba, string makb)
        {
            string sql = "";

            try
            {

                // Returns the record's care-sheet rows that are not deleted, with the staff name
                // joined by manv.
                sql += " SELECT cs.* , nv.holot ||' '|| nv.ten as tennv ";
                sql += " FROM " + clsTables.chamsoc + " cs ";
                sql += "   LEFT OUTER JOIN " + clsTables.dmnhanvien + " nv ON cs.manv = nv.manv ";
                sql += " WHERE mabn='" + SqlText(mabn) + "'";
                sql += "   AND maba ='" + SqlText(maba) + "'";
                sql += "   AND makb ='" + SqlText(makb) + "'";
                sql += "   AND COALESCE(cs.xoa,0) = 0 ";

                return base.getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable getCNSong(string mabn, string maba, string makb)
        {
            string sql = "";

            try
            {

                // Same for cnsong, ordered by the year, month and day of ngay.
                sql += " SELECT cn.* , nv.holot ||' '|| nv.ten as tennv ";
                sql += " FROM " + clsTables.cnsong + " cn ";
                sql += "   LEFT OUTER JOIN " + clsTables.dmnhanvien + " nv ON cn.manv = nv.manv ";
                sql += " WHERE mabn='" + SqlText(mabn) + "'";
                sql += "   AND maba ='" + SqlText(maba) + "'";
                sql += "   AND makb ='" + SqlText(makb) + "'";
                sql += "   AND COALESCE(cn.xoa,0) = 0 ";
                sql += " ORDER BY date_part('year',ngay) ASC, date_part('month',ngay) ASC, date_part('day',ngay) ASC ";

                return base.getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Hashtable getThongTinCNSong(string mabn, string maba, string makb)
        {
            string sql = "";

            try
            {
                // Returns header data for the cnsong form: patient, age with unit text, bed and
                // diagnoses, plus vitals with chieucaocm as chieucao × 100.
                sql += " SELECT nt.mabn, nt.maba, nt.makb, bn.holot, bn.ten, bn.ngaysinh, ";
                sql += "      CASE WHEN COALESCE(bn.gioitinh, 0) = 0 THEN 'Nữ ' ELSE 'Nam' END as gioitinh, ";
                sql += "      dk.tuoi,  ";
                sql += "      CASE WHEN COALESCE(dk.dvttuoi, 0) = 1 THEN '' ";
                sql += "           WHEN COALESCE(dk.dvttuoi, 0) = 2 THEN 'Tháng' ";
                sql += "           WHEN COALESCE(dk.dvttuoi, 0) = 3 THEN 'Ngày' ";
                sql += "          ELSE 'Sai tuổi' END AS dvttuoi,  ";
                sql += "      nt.maphong as buong, nt.sogiuong, nt.namsinh, nt.soluu, ";
                sql += "      nt.maicd, nt.kqcdoan, ";
                sql += "      nt.maicdp, nt.kqcdoanp, ";
                sql += "      nt.huyetap, nt.nhietdo, nt.mach, nt.nhiptho, nt.chieucao, nt.chieucao * 100 as chieucaocm, nt.cannang ";
                sql += " FROM current.bnnoitru nt ";
                sql += "    LEFT OUTER JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                sql += "    LEFT OUTER JOIN current.psdangky dk ON nt.mabn = dk.mabn AND nt.makb = dk.makb ";
                sql += " WHERE nt.mabn = '" + SqlText(mabn) + "' ";
                sql += "   AND nt.maba = '" + SqlText(maba) + "' ";
                sql += "   AND nt.makb = '" + SqlText(makb) + "' ";
                sql += "   AND COALESCE(nt.namvien,0) = 1";

                Hashtable dt = base.getOneRow(sql);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies rows in order into tables of batchSize rows named Table_1, Table_2 and so on,
        /// adding each batch as it fills. The batch still open at the end, possibly empty, is added
        /// only when fewer than numTables tables exist. For example, 20 rows with batchSize 10 and
        /// numTables 3 give Table_1 and Table_2 full and an empty Table_3.
        /// </summary>
        public List<DataTable> SplitTable(DataTable originalTable, int batchSize, int numTables)
        {
            List<DataTable> ret = new List<DataTable>();

            int i = 0;
            int j = 1;

            // Clone copies the schema only, so each batch starts with the original columns and no
            // rows.
            DataTable batchTable = originalTable.Clone();
            batchTable.TableName = "Table_" + j;
            batchTable.Clear();
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = batchTable.NewRow();
                // ItemArray copies the values into a new row of the batch's own table, since a
                // DataRow can belong to only one table.
                newRow.ItemArray = row.ItemArray;
                batchTable.Rows.Add(newRow);

                i++;

                if (i == batchSize)
                {
                    ret.Add(batchTable);
                    j++;
                    batchTable = originalTable.Clone();
                    batchTable.TableName = "Table_" + j;
                    batchTable.Clear();
                    i = 0;
                }
            }

            if (ret.Count < numTables) //chưa đủ số lượng thì add thêm vào
            {
                ret.Add(batchTable);

                j++;
                batchTable = originalTable.Clone();
                batchTable.TableName = "Table_" + j;
                batchTable.Clear();
                i = 0;
            }
            return ret;
        }

        /// <summary>
        /// Builds one summary text from imaging conclusions (pskhamha) followed by test results
        /// (psmotaxn), one line each as - name: result (unit). Child items with a macha drop the
        /// dash, and line breaks inside a result are removed.
        /// </summary>
        public Hashtable getTomKQ_CLS(string pMaBN, string pMaBA, string pMaKB)
        {
            string sql = "";
            Hashtable ret = new Hashtable();

            try
            {
                sql = "";
                sql += " SELECT  COALESCE(ha1.ketqua,'') || COALESCE(xn.ketqua,'') AS tomtatkq ";
                sql += " FROM ( ";
                sql += "       SELECT mabn, maba, makb, COALESCE(CURRENT.sumtext(tomtat || E'\n'),'') AS ketqua ";
                sql += "       FROM ( ";
                sql += "         SELECT ha.mabn, ha.maba, ha.makb, ha.macls, ha.ketluan_plaintext, ";
                sql += "             ls.tencls, ha.ketluan, ";
                sql += "         CASE WHEN ls.macha = '' THEN '- ' ELSE '' END || ls.tencls || ': ' || REPLACE(REPLACE(ha.ketluan_plaintext, E'\n', ''), E'\r', '') ";
                sql += "         || CASE WHEN ls.dvt = '' THEN '' ELSE  ' ('||ls.dvt||') ' END AS tomtat ";
                sql += "         FROM CURRENT.pskhamha ha ";
                sql += "             LEFT JOIN CURRENT.dmcls ls ON ha.macls = ls.macls ";
                sql += "         WHERE ha.mabn = '" + SqlText(pMaBN) + "' ";
                sql += "             AND ha.maba = '" + SqlText(pMaBA) + "' ";
                sql += "             AND ha.makb = '" + SqlText(pMaKB) + "' ";
                // Imaging items without a conclusion text are skipped.
                sql += "             AND COALESCE(ha.ketluan_plaintext,'') != '' ";
                sql += "         ORDER BY ha.ngaycd ";
                sql += "         ) AS tt ";
                sql += "       GROUP BY mabn, maba, makb ";
                sql += "       ) AS ha1 ";
                sql += " \t   FULL JOIN ( SELECT mabn, maba, makb, CURRENT.sumtext(tomtat || E'\n') AS ketqua ";
                sql += "                   FROM ( ";
                sql += "                           SELECT xn.mabn, xn.maba, xn.makb, xn.macls, ls.tencls, ls.dvt, xn.ketqua, ls.macha, ls.sttxn, ls.stt, ";
                sql += "                               CASE WHEN ls.macha = '' THEN '- ' ELSE '' END || ls.tencls || ': ' || REPLACE(REPLACE(xn.ketqua, E'\n', ''), E'\r', '') ";
                sql += "                               || CASE WHEN ls.dvt = '' THEN '' ELSE  ' ('||ls.dvt||') ' END AS tomtat ";
                sql += "                           FROM CURRENT.psmotaxn xn ";
                sql += "                               LEFT JOIN CURRENT.dmcls ls ON xn.macls = ls.macls ";
                sql += "                           WHERE xn.mabn = '" + SqlText(pMaBN) + "' ";
                // The test part is keyed by mabn and makb only.
                sql += "                               AND xn.makb = '" + SqlText(pMaKB) + "' ";
                // Parent items always come in; child items come in only when they have a result.
                sql += "                               AND (ls.macha = '' OR (ls.macha != '' AND xn.ketqua != '')) ";
                sql += "                           ORDER BY ls.stt, ls.sttxn ";
                sql += "                     ) AS tt ";
                sql += "                   GROUP BY mabn, maba, makb ";
                // The FULL JOIN on mabn lets either part exist alone, and the COALESCE on both
                // then gives just that part.
                sql += "              ) AS xn ON ha1.mabn = xn.mabn ";

                ret = getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        public int countString(string input)
        {
            int value = 0;

            try
            {
                // Returns the length after trimming, so "  ab " gives 2; a null input throws
                // NullReferenceException, which is rethrown.
                value = input.Trim().Length;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return value;
        }
    }
}
