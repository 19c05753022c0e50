/*
 * Normalizes semicolon-joined diagnosis names and ICD codes, parses comma-separated address
 * strings, and builds PostgreSQL queries over inpatient, prescription, transfer and death tables.
 * Each read method concatenates its arguments into SQL after escaping quotes with quoteSqlValue,
 * then passes the text to getTable for a DataTable or getOneRow for a single row as a Hashtable.
 * updateChandoanXML is the one writer: it binds parameters and runs inside a transaction opened on
 * the shared Conn. The diagnosis helpers split on the first character of pcchandoan, trim, drop
 * duplicates and rejoin with ";". The fixed lists (yes/no, death place, death form, age units) are
 * built from literal SELECT … UNION statements rather than tables.
 */
using System;
using System.Data;
using System.Linq;
using Npgsql;
using System.Collections;

namespace LORDELIX.Classes
{
    /// <summary>
    /// Với BC: có xử lý ý nghĩa trường ngayhd, kyhieu: (TMO, TMA, TMD, TTC...)
    /// </summary>
    public partial class xAdaptersBC : Functions 
    {
        /// <summary>
        /// Mục đích: xử lý lưu giảng bệnh, kết quả ch hoặc yhct
        /// </summary>
        /// <param name="cdchinh"></param>
        /// <param name="ten_benh"></param>
        /// <param name="ma"></param>
        /// <param name="pcchandoan"></param>
        private String gomTenBenh(String cdchinh, String ten_benh, bool ma, string pcchandoan)
        {
            // Joins secondary diagnoses after taking out the main one. For example, with cdchinh
            // "A", ten_benh "A;B; C;B", ma false and separator ";": removing "A;" gives "B; C;B",
            // which splits and trims to B, C, B, deduplicates to B, C and is returned as "B;C".
            // When ma is true, every space is removed instead of trimming each entry. A null
            // ten_benh or an empty pcchandoan throws.
            string r = "";
            // Only occurrences of cdchinh followed by a literal ";" are removed, whatever
            // pcchandoan is, so a main diagnosis at the very end with no trailing ";" stays in the
            // list.
            var temp = (cdchinh == "" ? ten_benh : ten_benh.Replace(cdchinh + ";", ""));
            if (ma)
                temp = temp.Replace(" ", "");

            // Split always returns at least one element, so the branch below always runs, even
            // when temp is empty.
            var arr = temp.Split(pcchandoan[0]);
            if (!ma)
            {
                arr = arr.Select(e => e.Trim()).ToArray();
            }
            if (arr.GetLength(0) > 0)
            {
                temp = "";
                string[] result = arr.Distinct().ToArray();
                // The first entry is kept even if it is empty. In that case the loop produces a
                // leading ";" (for example ";B"), and the check below removes it.
                temp = result[0];

                for (int i = 1; i < result.GetLength(0); i++)
                {
                    // Empty entries after the first are skipped, so "B;;C" collapses to "B;C".
                    if (!result[i].Trim().Equals(""))
                    {
                        temp = temp.Trim() + ";" + result[i].Trim();
                    }
                }
            }

            string vTemp = "";
            // A result of a single character is never stripped; only strings of two or more
            // characters lose a leading ";".
            if (temp.Length > 1)
                vTemp = temp.Substring(0, 1);

            string vkq = "";
            if (vTemp == ";")
                vkq = temp.Substring(1, temp.Length - 1);
            else
                vkq = temp;

            r = vkq;

            return r;
        }       

        private Tuple<String, String, String, String> gomBenhChinhOld(String pmabenhchinh,  String cdchinh, String cdyhct, String ten_benh, String ma_benh, string pcchandoan)
        {
            // Returns the tuple (codes, names, codes without main code, names without the YHCT
            // diagnosis). Removals here use String.Replace, so a code or name is also removed
            // wherever it appears inside a longer entry.
            string _ten_benh = ten_benh;
            string _ma_benh = ma_benh;
            _ma_benh = _ma_benh.Replace(" ", "");

            string temp = "", cdyhct_chinh = "", kqcdoan = "", maicdppxml = "";

            // The codes have all spaces removed before the split, so each entry is compared
            // without spaces, for example "A00; B01;A00" becomes A00 and B01.
            var arr_temp = _ma_benh.Split(pcchandoan[0]);
            arr_temp = arr_temp.Select(e => e.Trim()).ToArray();
            if (arr_temp.GetLength(0) > 0)
            {
                _ma_benh = "";
                string[] _result = arr_temp.Distinct().ToArray();
                _ma_benh = _result[0];
                for (int i = 1; i < _result.GetLength(0); i++)
                {
                    if (!_result[i].Trim().Equals(""))
                    {
                        _ma_benh = _ma_benh.Trim() + ";" + _result[i].Trim();
                    }
                }
                // maicdppxml is joined from the deduplicated array directly, so an empty entry is
                // kept: "A00;;B01" yields "A00;;B01" here, not "A00;B01".
                maicdppxml = string.Join(";", _result);
            }

            var arr_temp_ten_benh = _ten_benh.Split(pcchandoan[0]);
            arr_temp_ten_benh = arr_temp_ten_benh.Select(e => e.Trim()).ToArray();
            if (arr_temp_ten_benh.GetLength(0) > 0)
            {
                _ten_benh = "";
                string[] _result = arr_temp_ten_benh.Distinct().ToArray();
                _ten_benh = _result[0];
                for (int i = 1; i < _result.GetLength(0); i++)
                {
                    if (!_result[i].Trim().Equals(""))
                    {
                        _ten_benh = _ten_benh.Trim() + ";" + _result[i].Trim();
                    }
                }
                temp = string.Join(";", _result);
            }

            // If there are no names, the YHCT diagnosis stands in as the name list, and removing
            // it again below then leaves an empty kqcdoan.
            temp = temp == "" ? cdyhct : temp;
            //ket qua doan
            String vTemp = cdyhct == "" ? temp : temp.Replace(cdyhct, "");
            // A single Replace pass merges non-overlapping pairs only, so ";;;" becomes ";;" and
            // not ";".
            var V2 = vTemp.Replace(";;", ";");
            String vTemp2 = "";
            if (V2.Length > 1)
                vTemp2 = V2.Substring(0, 1);
            if (vTemp2 == ";")
                V2 = V2.Substring(1, V2.Length - 1);
            kqcdoan = V2;

            //ma benh
            cdyhct_chinh = pmabenhchinh == "" ? maicdppxml : maicdppxml.Replace(pmabenhchinh, "");
            String vTemp3 = "";
            if (cdyhct_chinh.Length > 1)
                vTemp3 = cdyhct_chinh.Substring(0, 1);
            if (vTemp3 == ";") 
                cdyhct_chinh = cdyhct_chinh.Substring(1, cdyhct_chinh.Length - 1);
            
            return Tuple.Create(maicdppxml, temp, cdyhct_chinh, kqcdoan);
        }

        private Tuple<String, String, String, String> gomBenhChinh(String pmabenhchinh, String cdchinh, String cdyhct, String ten_benh, String ma_benh, string pcchandoan)
        {
            // Returns the tuple (all codes, all names, codes without the main code, names without
            // main and YHCT diagnosis); the second and third items are in a different order from
            // gomBenhChinhOld. Removal here compares whole entries, so a code that only contains
            // pmabenhchinh is kept.
            string _ten_benh = ten_benh;
            string _ma_benh = ma_benh;
            _ma_benh = _ma_benh.Replace(" ", "");

            string temp = "", cdyhct_chinh = "", kqcdoan = "", kqcdoanp = "", maicdppxml = "";



            // Example: ma_benh "A00; B01;;A00" with main code "A00" becomes "A00;B01;;A00", splits
            // to A00, B01, "", A00, deduplicates to A00, B01, "" and loses the empty entry, giving
            // maicdppxml "A00;B01" and kqcdoanp "B01".
            var arr_temp = _ma_benh.Split(pcchandoan[0]);
            arr_temp = arr_temp.Select(e => e.Trim()).ToArray();
            if (arr_temp.GetLength(0) > 0)
            {
                _ma_benh = "";
                string[] _result = arr_temp.Distinct().ToArray();
                //maicdppxml
                _result = _result.Where(x => !String.IsNullOrEmpty(x)).ToArray();
                maicdppxml = string.Join(";", _result);
                //maicdp
                string[] _result_ = _result.Where(e => e != pmabenhchinh).ToArray();
                kqcdoanp = string.Join(";", _result_);
            }

            // Example: names "Fever; Cough; Fever" with cdchinh "Fever" and empty cdyhct give
            // kqcdoan "Fever;Cough" and cdyhct_chinh "Cough"; an empty cdyhct removes nothing
            // because empty entries are already gone.
            var arr_temp_ten_benh = _ten_benh.Split(pcchandoan[0]);
            arr_temp_ten_benh = arr_temp_ten_benh.Select(e => e.Trim()).ToArray();
            if (arr_temp_ten_benh.GetLength(0) > 0)
            {
                _ten_benh = "";
                string[] _result = arr_temp_ten_benh.Distinct().ToArray();
                _result = _result.Where(x => !String.IsNullOrEmpty(x)).ToArray();
                //kqcsoan
                kqcdoan = string.Join(";", _result);
                string[] _result_ = _result.Where(e => e != cdchinh).ToArray();
                _result_ = _result_.Where(e => e != cdyhct).ToArray();
                //cdyhct_chinh
                cdyhct_chinh = string.Join(";", _result_);
            }

            return Tuple.Create (maicdppxml, kqcdoan, kqcdoanp, cdyhct_chinh);
        }
        

        /// <summary>
        /// list mau thong tin toa mo dua vao ngay
        /// </summary>
        /// <param name="pmaBn">ma benh nhan</param>
        /// <param name="pmaBa">ma ho so benh an</param>
        /// <param name="pmaKhoa">ma khoa lay</param>
        /// <param name="pTungay">tu ngay</param>
        /// <param name="pDenngay">den ngay</param>
        public DataTable getToaMo(string pMaBN, string pMaBA, string pMaCon, int pToaCon, string pMaKhoa, int pTuNgay, int pDenNgay)
        {
            // Returns the net quantity and amount for each drug issued under kyhieu 'TMO' for one
            // patient and record. Issues are rows with loaixn 'xbb', returns are rows with 'ttt',
            // 'tto' or 'nkt', and drugs whose net quantity is zero are left out.
            DataTable _dt = new DataTable();
            try
            {
                string _strMaCon;
                int _SDToaCon;

                // An empty pMaCon selects the main prescription (toacon 0) with no macon filter;
                // any other value restricts to that macon and requires toacon 1.
                if (pMaCon.Equals(string.Empty))
                {
                    _strMaCon = "";
                    _SDToaCon = 0;
                }
                else
                {
                    // pMaCon is placed inside a quoted literal, so it goes through quoteSqlValue
                    // to double any single quote.
                    _strMaCon = " AND COALESCE(hd.macon,'') = '" + quoteSqlValue(pMaCon) + "' ";
                    _SDToaCon = 1;
                }

                string strSql = "";
                //Neu khonng chi ra ngay
                if (pMaKhoa == "")
                {
                    // The inner query groups by price and line amount as well, and the outer query
                    // adds those groups back together per drug and rounded price. Prices that
                    // differ only beyond two decimals therefore merge into one row. This branch
                    // names the price column dongia, while the other branch keeps giaban, so
                    // callers see different column names.
                    strSql = "" +
                        " SELECT mahh, tenhh, dvt, giaban as dongia, sum(xuat-tra) as soluong, sum(txuat-ttra) as thanhtien, '' as ghichu" +
                        "    FROM (" +
                        "    SELECT hd.mahh, th.tenhh, th.dvt, round(hd.giaban,2) as giaban, " +
                        "        SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.thanhtien ELSE 0 END) as txuat, " +
                        "        SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.thanhtien ELSE 0 END) as ttra, " +
                        "        SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.soluong ELSE 0 END) as xuat, " +
                        "        SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.soluong ELSE 0 END) as tra" +
                        "    FROM current.pshdxn hd " +
                        "        LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh" +
                        "    WHERE mabn ='" + quoteSqlValue(pMaBN) + "' " +
                        "        AND makh ='" + quoteSqlValue(pMaBA) + "' " + _strMaCon +
                        "       AND COALESCE(hd.xoa,0) = 0 " +
                        "        AND COALESCE(hd.kyhieu,'') = 'TMO'" +
                        "        AND COALESCE(hd.toacon,0) = " + _SDToaCon.ToString() +
                        "   GROUP BY hd.mahh, th.tenhh, th.dvt, hd.giaban, hd.thanhtien " +
                        "        ) as tam " +
                        "    GROUP BY mahh, tenhh, dvt, giaban" +
                        "    HAVING sum(xuat-tra) <> 0 ";
                }
                else
                {
                    // Dates are compared as yyyyMMdd integers built from ngayhd, inclusive at both
                    // ends, so pTuNgay and pDenNgay must use that same eight-digit form.
                    strSql = "" +
                        " SELECT mahh, tenhh, dvt, giaban, sum(xuat-tra) as soluong, sum(txuat-ttra) as thanhtien, '' as ghichu" +
                        "    FROM (" +
                        "    SELECT hd.mahh, th.tenhh, th.dvt, round(hd.giaban,2) as giaban, " +
                        "        SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.thanhtien ELSE 0 END) as txuat, " +
                        "        SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.thanhtien ELSE 0 END) as ttra, " +
                        "        SUM(CASE WHEN hd.loaixn = 'xbb' THEN hd.soluong ELSE 0 END) as xuat, " +
                        "        SUM(CASE WHEN hd.loaixn IN ('ttt','tto','nkt')  THEN hd.soluong ELSE 0 END) as tra" +
                        "    FROM current.pshdxn hd " +
                        "        LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh" +
                        "    WHERE mabn ='" + quoteSqlValue(pMaBN) + "' " +
                        "        AND makh ='" + quoteSqlValue(pMaBA) + "' " + _strMaCon +
                        "       AND COALESCE(hd.xoa,0) = 0 " +
                        "        AND COALESCE(hd.kyhieu,'') ='TMO'" +
                        "        AND COALESCE(hd.toacon,0) = " + _SDToaCon.ToString() +
                        "       AND hd.madv = '" + quoteSqlValue(pMaKhoa) + "' " +
                        "       AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) >= " + pTuNgay.ToString() +
                        "       AND cast(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) <= " + pDenNgay.ToString() +
                        "   GROUP BY hd.mahh, th.tenhh, th.dvt, hd.giaban, hd.thanhtien " +
                        "        ) as tam " +
                        "    GROUP BY mahh, tenhh, dvt, giaban" +
                        "    HAVING sum(xuat-tra) <> 0 ";
                }
                // A query failure is not handled here; the catch below passes it on to the caller.
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        /// <summary>
        /// Cap nhat lai chan doan sau khi them phieu xuat vien trong noi tru
        /// </summary>        
        /// <param name="mabn">ma benh nhan</param>
        /// <param name="maba">mah ho so benh an</param>
        /// <param name="makb">ma vao vien</param>
        /// <param name="maicdp">ma icd khi chuyen tuyen</param>
        /// <param name="kqcdoanp">Ket luan khi chuyen tuyen</param>
        /// <param name="maicdpxml">Ma icd neu co nhieu than benh</param>
        public bool updateChandoanXML(string mabn, string maba, string makb, string maicdp, string kqcdoanp, string maicdpxml)
        {
            // Writes the transfer diagnosis fields only on a record that is still inpatient
            // (namvien 1) and already discharged (ravien non-zero). Returns true after commit even
            // when no row matched, because the count from ExecuteNonQuery is not checked.
            string strSql = "";
            bool result = false;
            // BeginTransaction needs Conn to be open already; the command must be tied to this
            // transaction below, otherwise Npgsql rejects it while a transaction is in progress.
            NpgsqlTransaction Trans = Conn.BeginTransaction();
            try
            {
                strSql = "";
                // Values are bound as parameters here, so unlike the read methods they do not go
                // through quoteSqlValue.
                strSql += " UPDATE current.bnnoitru set maicdp = :maicdp, kqcdoanp = :kqcdoanp, maicdpxml = :maicdpxml ";
                strSql += " WHERE mabn = :mabn ";
                strSql += "   AND maba = :maba ";
                strSql += "   AND makb = :makb ";
                strSql += "   AND COALESCE(namvien,0) = 1 ";
                strSql += "   AND COALESCE(ravien,0) != 0 ";
                strSql += " ";

                NpgsqlCommand cmd = new NpgsqlCommand(strSql, Conn);
                cmd.Parameters.AddWithValue(":mabn", mabn);
                cmd.Parameters.AddWithValue(":maba", maba);
                cmd.Parameters.AddWithValue(":makb", makb);
                cmd.Parameters.AddWithValue(":maicdp", maicdp);
                cmd.Parameters.AddWithValue(":kqcdoanp", kqcdoanp);
                cmd.Parameters.AddWithValue(":maicdpxml", maicdpxml);
                cmd.Transaction = Trans;
                cmd.ExecuteNonQuery();

                Trans.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // Rollback runs before the exception is passed on, so a failed update leaves
                // bnnoitru unchanged.
                Trans.Rollback();
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Lay thong tin kiem tra da xuat vien hay chua, co moi xuat moi cho them thong tin
        /// </summary>
        /// <param name="mabn">Ma benh nhan kiem tra</param>
        /// <param name="maba">Ma ho so benh an</param>
        /// <returns></returns>
        public bool checkXuatvien(string mabn, string maba, string makb)
        {
            // Returns true only when getOneRow finds a row for this patient, record and admission
            // that is inpatient (namvien 1) and has ravien other than zero, treating a null ravien
            // as not discharged.
            bool result = false;
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT mabn, maba, makb, mscovid ";
                strSql += " FROM current.bnnoitru ";
                strSql += " WHERE COALESCE(namvien,0) = 1 ";
                strSql += "    AND COALESCE(ravien,0) != 0 ";
                strSql += "    AND mabn = '" + quoteSqlValue(mabn) + "' ";
                strSql += "    AND maba = '" + quoteSqlValue(maba) + "' ";
                strSql += "    AND makb = '" + quoteSqlValue(makb) + "' ";

                Hashtable temp = getOneRow(strSql);
                if (temp.Count > 0)
                    result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// lay thong tin 
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="maba"></param>
        /// <returns></returns>
        public Hashtable getChuyenvienSXH(string mabn, string maba, string makb)
        {
            // Gathers one row for a transfer summary from the inpatient record with patient,
            // registration, history, admitting doctor, transfer and hospital data. Every join is
            // LEFT, so missing related rows come back as null columns.
            Hashtable tb = new Hashtable();
            try
            {
                string strSql = "";

                strSql = "";
                strSql += " SELECT DISTINCT nt.mabn, nt.makb, nt.maba, ";
                strSql += "          bn.holot || ' ' || bn.ten AS hoten, tuoi, bn.ngaysinh, COALESCE(nt.namsinh, 0) AS namsinh, ";
                // Any gioitinh other than 1, including null, is shown as 'Nữ'.
                strSql += "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh, nt.maicd, nt.kqcdoan, ";
                // dvttuoi 1 gives an empty unit, 2 gives 'Tháng', and every other value, null
                // included, gives 'Ngày'.
                strSql += "          CASE WHEN dvttuoi = 1 THEN '' WHEN dvttuoi = 2 THEN 'Tháng' ELSE 'Ngày' END AS dvttuoi, ";
                strSql += "          nt.mathe, nt.ngaybd, nt.ngaykt, ";
                strSql += "          nt.ngayvv, nt.madvvv, nt.sogiuong, nt.noigt,  nt.cdoantd, ";
                strSql += "    loaiqh, hotenqh, diachiqh, dienthoaiqh, NT.manvvv, (NV.holot || ' ' || NV.ten) AS hotenbs, ";
                strSql += "     nt.lydovv, nt.maicdvv, nt.kqcdoanvv, nt.maicdpvv, nt.kqcdoanpvv, nt.mahsba, nt.tinhtrangvv,  ";
                strSql += "    NT.loidan, BN.maqg, BN.noict, PS.madt AS madtuong, " ;
                // When noict is null the comparison is not true, so the ELSE branch falls back to
                // diachi, the same as for an empty noict.
                strSql += "    CASE WHEN bn.noict != '' THEN bn.noict ELSE bn.diachi END AS diachi, " ;
                strSql += "     cv.mabv, bv.tenbv, " ;
                strSql += "    ts.qtbenhly, ts.tsbanthan, ts.tsgiadinh,  " ;
                // trigiac_vv and sp02_vv are constant empty columns; pulse, blood pressure and
                // breathing rate come from the registration row.
                strSql += "    '' trigiac_vv, PS.mach as mach_vv, PS.huyetap as huyetap_vv, PS.nhiptho as nhiptho_vv, '' sp02_vv ";
                strSql += " FROM current.bnnoitru AS nt ";
                strSql += "     LEFT JOIN current.psdangky AS PS ON(NT.mabn = PS.mabn AND NT.makb = PS.makb AND NT.maba = PS.maba) ";
                strSql += "     LEFT JOIN current.hbtsbenh AS TS ON(NT.mabn = TS.mabn AND NT.makb = TS.makb AND NT.maba = TS.maba) ";
                strSql += "     LEFT JOIN current.dmnhanvien AS NV ON NT.manvvv = NV.manv ";
                strSql += "     LEFT JOIN current.dmbenhnhan AS bn ON NT.mabn = bn.mabn ";
                strSql += "     LEFT JOIN current.chuyenvien AS cv ON nt.mabn = cv.mabn AND nt.maba = cv.maba AND nt.makb = cv.makb ";
                strSql += "     LEFT JOIN current.dmbenhvien AS bv ON cv.mabv = bv.mabv ";
                strSql += " WHERE nt.mabn = '" + quoteSqlValue(mabn) + "' ";
                strSql += "       AND nt.maba = '" + quoteSqlValue(maba) + "' ";
                strSql += "       AND nt.makb = '" + quoteSqlValue(makb) + "' ";
                strSql += "       AND COALESCE(nt.namvien,0) = 1 ";
                // COALESCE makes a missing transfer row count as not deleted, so patients with no
                // chuyenvien row are still returned.
                strSql += "       AND COALESCE(cv.xoa,0) = 0 ";

                tb = getOneRow(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tb;
        }

        /// <summary>
        /// lay danh sach dien bien, 
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="maba"></param>
        /// <param name="makb"></param>
        /// <returns></returns>
        public DataTable getDienbienSXH(string mabn, string maba, string makb)
        {
            // Returns items marked sdnguonkhac 1 for an inpatient stay from two sources: treatment
            // entries in qtdieutri and issue rows in pshdxn. Both halves return the same five
            // columns so they can be combined.
            DataTable dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                // macls is renamed mahh so that service codes line up with the drug codes of the
                // second SELECT.
                strSql += " SELECT mabn, maba, makb, macls as mahh, COALESCE(sdnguonkhac,0) as sdnguonkhac ";
                strSql += " FROM current.qtdieutri ";
                strSql += " WHERE mabn = '" + quoteSqlValue(mabn) + "' ";
                strSql += "     AND maba = '" + quoteSqlValue(maba) + "' ";
                strSql += "     AND makb = '" + quoteSqlValue(makb) + "' ";
                strSql += "     AND COALESCE(xoa,0) = 0 ";
                strSql += "     AND COALESCE(noitru,0) = 1 ";
                strSql += "     AND COALESCE(sdnguonkhac,0) = 1 ";
                // UNION ALL keeps duplicate rows, so an item present in both tables, or twice in
                // one, appears more than once.
                strSql += " UNION ALL ";
                // pshdxn is matched on makh in place of maba and has no makb filter, so rows from
                // every admission of the record are included and get an empty makb.
                strSql += " SELECT mabn, makh as maba, '' as makb,  mahh, COALESCE(sdnguonkhac, 0) as sdnguonkhac ";
                strSql += " FROM current.pshdxn ";
                strSql += " WHERE mabn = '" + quoteSqlValue(mabn) + "' ";
                strSql += "     AND makh = '" + quoteSqlValue(maba) + "' ";
                strSql += "     AND COALESCE(xoa,0) = 0 ";
                strSql += "     AND COALESCE(noitru,0) = 1 ";
                strSql += "     AND COALESCE(sdnguonkhac,0) = 1 ";

                dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public Hashtable getTTTV(string mabn, string maba, string makb)
        {
            // Builds the death report header for an inpatient record, with names for the record
            // type, department, registered hospital, nationality, ethnicity, occupation, religion
            // and administrative area. Only the string building is inside the try; the query
            // itself runs in getOneRow at the return.
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT nt.mabn, nt.maba, nt.makb, bn.holot || ' ' || bn.ten as hoten, bn.iddinhdanh, bn.ngaysinh, bn.gioitinh, ";
                strSql += "        nt.ngayvv, nt.ngayrv, nt.ngaytv, nt.mahsba, hs.tenhsba, nt.mathe, nt.ngaybd, nt.ngaykt, nt.mienchitra, nt.ngaymienct, nt.ngay5nam, ";
                strSql += "        dk.tuoi, dk.dvttuoi,  ";
                // The hospital name is read as a scalar subquery from the system settings row
                // whose tents is 'tenbv'.
                strSql += "        (SELECT giatri FROM current.system WHERE tents = 'tenbv') as tenbv,  ";
                strSql += "        nt.madv, dv.tendv, nt.mabvdk, bv.tenbv as tenbvdk, ";
                strSql += "        bn.maxa, px.tenxa, px.mahuyen, px.tenhuyen, px.matinh, px.tentinh, bn.diachi, ";
                strSql += "        bn.maqg, qg.tenqg, bn.madt AS madtoc, dtoc.tendt AS tendtoc, bn.manghe, ng.tennghe, bn.matg, tg.tentg AS tongiao, ";
                strSql += "        nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, nt.quyen, nt.so ";
                strSql += " FROM current.bnnoitru nt ";
                strSql += "     LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                strSql += "     LEFT JOIN current.psdangky dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                strSql += "     LEFT JOIN current.dmhsba hs ON nt.mahsba = hs.mahsba ";
                strSql += "     LEFT JOIN current.dmdonvi dv ON nt.madv = dv.madv ";
                strSql += "     LEFT JOIN current.dmbenhvien bv ON nt.mabvdk = bv.mabv ";
                strSql += "     LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                strSql += "     LEFT JOIN current.dmdantoc dtoc ON bn.madt = dtoc.madt ";
                strSql += "     LEFT JOIN current.dmnghe ng ON bn.manghe = ng.manghe ";
                strSql += "     LEFT JOIN current.dmtongiao tg ON bn.matg = tg.matg ";
                strSql += "     LEFT JOIN ";
                // The derived table links each commune to its district and province, so one join
                // on bn.maxa brings in all three names.
                strSql += "         ( SELECT xa.viettat, xa.maxa, xa.tenxa, hu.mahuyen, hu.tenhuyen, ti.matinh, ti.tentinh ";
                strSql += "           FROM current.dmxa xa ";
                strSql += "             LEFT JOIN current.dmhuyen hu ON xa.mahuyen = hu.mahuyen ";
                strSql += "             LEFT JOIN current.dmtinh ti ON hu.matinh = ti.matinh ";
                strSql += "           ORDER BY  xa.maxa, xa.viettat ";
                strSql += "         ) px ON bn.maxa = px.maxa ";
                strSql += " WHERE nt.mabn = '" + quoteSqlValue(mabn) + "' ";
                strSql += "     AND nt.maba = '" + quoteSqlValue(maba) + "' ";
                strSql += "     AND nt.makb = '" + quoteSqlValue(makb) + "' ";
                strSql += "     AND COALESCE(nt.namvien,0) = 1 ";
                strSql += " ORDER BY nt.mabn, nt.maba ";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return getOneRow(strSql);
        }

        public Hashtable getThongtinTV(string mabn, string maba, string makb)
        {
            // Returns every column of the death record in pstuvong for this patient, record and
            // admission, or whatever getOneRow gives when there is none.
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT * ";
                strSql += " FROM current.pstuvong tv ";
                strSql += " WHERE mabn = '" + quoteSqlValue(mabn) + "' ";
                strSql += "     AND maba = '" + quoteSqlValue(maba) + "' ";
                strSql += "     AND makb = '" + quoteSqlValue(makb) + "' ";
                strSql += " ORDER BY mabn, maba ";

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return getOneRow(strSql);
        }

        public DataTable getPSNguyenNhanTV(int ploai, string pmabn, string pmaba, string pmakb)
        {
            // Lists the death cause rows of one kind for this stay in id order; a null loai counts
            // as 0, so ploai 0 also matches rows with no kind set.
            DataTable dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT * ";
                strSql += " FROM current.psnguyennhantv ";
                strSql += " WHERE COALESCE(loai,0) = " + ploai.ToString();
                strSql += "   AND mabn = '" + quoteSqlValue(pmabn) + "' ";
                strSql += "   AND maba = '" + quoteSqlValue(pmaba) + "' ";
                strSql += "   AND makb = '" + quoteSqlValue(pmakb) + "' ";
                strSql += " ORDER BY id  ";
                dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }


        /// <summary>
        /// Mục đích: lay dia chi benh nhan trong db
        /// </summary>
        /// <param name="pdiachi: dia chi trong db"></param>
        /// <param name="tinh"></param>
        /// <param name="huyen"></param>
        /// <param name="xa"></param>
        public string getDiaChi(string pdiachi, string tinh, string huyen, string xa)
        {
            // Splits the stored address on commas and returns only the street part counted from
            // the end, where the last part is the province, then district, then commune. Parts are
            // not trimmed. For "12,Street A,Ward 1,District 2,City" the five parts give sonha
            // "Street A 12", with the two leading parts swapped. tinh, huyen and xa are not read.
            string _result = "";
            try
            {
                String[] arr;
                var diachi = pdiachi;
                String tinhtp = "", quanhuyen = "", phuongxa = "", dulieutra = "", sonha = "";

                arr = diachi.Split(',');
                // Split always returns at least one part, so the default case only handles more
                // than five parts. It keeps the fourth part from the end as the street and drops
                // everything before it.
                int _sluong = arr.Count();
                
                switch (_sluong)
                {
                    case 5:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        dulieutra = arr[_sluong - 4];
                        sonha = dulieutra + " " + arr[_sluong - 5];
                        break;
                    case 4:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        sonha = arr[_sluong - 4];
                        break;
                    case 3:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        sonha = "";
                        break;
                    case 2:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        sonha = "";
                        break;
                    // With no comma the whole string is taken as the street part.
                    case 1:
                        tinhtp = "";
                        sonha = arr[_sluong - 1];
                        break;
                    default:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        sonha = arr[_sluong - 4];
                        break;
                }
                _result = sonha;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _result;
        }

        public Tuple<String, String, String, String> getDiachi(string pdiachi)
        {
            // Returns (province, district, commune, street) from one address string after treating
            // '-' the same as ','. "Ward 1-District 2-City" gives ("City", "District 2", "Ward 1",
            // ""). With more than five parts no case matches, and all four values stay empty.
            string tinhtp = "", quanhuyen = "", phuongxa = "", sonha = "";
            try
            {
                String[] arr;
                var diachi = pdiachi.Replace('-', ',');

                arr = diachi.Split(',');
                int _sluong = arr.Count();

                switch (_sluong)
                {
                    case 5:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        string dulieutra = arr[_sluong - 4];
                        // For five parts the street is built from the second part, a space, then
                        // the first part, the same order as getDiaChi.
                        string dulieutra2 = arr[_sluong - 5];
                        sonha = dulieutra + " " + dulieutra2;
                        break;
                    case 4:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        sonha = arr[_sluong - 4];
                        break;
                    case 3:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = arr[_sluong - 3];
                        sonha = "";
                        break;
                    case 2:
                        tinhtp = arr[_sluong - 1];
                        quanhuyen = arr[_sluong - 2];
                        phuongxa = "";
                        sonha = "";
                        break;
                    case 1:
                        tinhtp = "";
                        quanhuyen = "";
                        phuongxa = "";
                        sonha = arr[_sluong - 1];
                        break;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Tuple.Create(tinhtp, quanhuyen, phuongxa, sonha);
        }

        public DataTable getDMTVTai()
        {
            // Returns the fixed death location type list with codes 1 to 3 and an empty ghichu
            // column.
            DataTable _dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT 1 as maso, 'Cơ sở khám chữa bệnh' as ten, '' as ghichu ";
                strSql += " UNION ";
                strSql += " SELECT 2 as maso, 'Tiên lượng nặng xin về' as ten, '' as ghichu ";
                strSql += " UNION ";
                strSql += " SELECT 3 as maso, 'Trên đường đến cơ sở KCB' as ten, '' as ghichu ";
                strSql += " ORDER BY maso ";
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public DataTable getDMCoKhong(int khongbiet)
        {
            // khongbiet 0 gives only 'Không' (0) and 'Có' (1); any other value adds 'Không biết'
            // as code 2.
            DataTable _dt = new DataTable();
            string strSql = "";
            try
            {
                if (khongbiet.Equals(0))
                {
                    strSql = "";
                    strSql += " SELECT 0 as maso, 'Không' as ten";
                    strSql += " UNION ";
                    strSql += " SELECT 1 as maso, 'Có' as ten ";
                    strSql += " ORDER BY maso ";
                }
                else
                {
                    strSql = "";
                    strSql += " SELECT 0 as maso, 'Không' as ten";
                    strSql += " UNION ";
                    strSql += " SELECT 1 as maso, 'Có' as ten ";
                    strSql += " UNION ";
                    strSql += " SELECT 2 as maso, 'Không biết' as ten ";
                    strSql += " ORDER BY maso ";
                }
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public DataTable getDMHinhThucTuVong()
        {
            // Returns the fixed death form list with codes 0 to 8, where code 0 is 'Không biết'.
            DataTable _dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT 0 as maso, 'Không biết' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 1 as maso, 'Bệnh tật' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 2 as maso, 'Tai nạn' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 3 as maso, 'Cố tình tự hại (tự tử)' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 4 as maso, 'Bị tấn công, đánh nhau' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 5 as maso, 'Can thiệp pháp lý' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 6 as maso, 'Chiến tranh' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 7 as maso, 'Không thể xác định' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 8 as maso, 'Chờ điều tra' as ten ";
                strSql += " ORDER BY maso ";
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public DataTable getDMNoiTV()
        {
            // Returns the fixed place of death list with codes 0 to 9, where code 9 is 'Khác'.
            DataTable _dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT 0 as maso, 'Không biết' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 1 as maso, 'Tại nhà' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 2 as maso, 'Trên đường đi' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 3 as maso, 'Nông trại' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 4 as maso, 'Khu dân cư' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 5 as maso, 'Khu thương mại, dịch vụ' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 6 as maso, 'Trường học, khu hành chánh' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 7 as maso, 'Khu công nghiệp hoặc công trường xây dựng' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 8 as maso, 'Khu thể thao, luyện tập' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 9 as maso, 'Khác' as ten ";
                strSql += " ORDER BY maso ";
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public DataTable getCoTVKhiMangThai()
        {
            // Returns the fixed list for death during pregnancy with codes 0 to 3.
            DataTable _dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT 0 as maso, 'Không biết' as ten ";
                strSql += " UNION ";
                strSql += " SELECT 1 as maso, 'Tại thời điểm tử vong' as ten ";
                strSql += " UNION ";
                // This SELECT has no alias, but a UNION takes its column names from the first
                // SELECT, so the text still lands in the ten column.
                strSql += " SELECT 2 as maso, 'Trong vòng 42 ngày trước khi tử vong' ";
                strSql += " UNION ";
                strSql += " SELECT 3 as maso, 'Từ ngày thứ 43 đến 1 năm trước khi tử vong' as ten ";
                strSql += " ORDER BY maso ";
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public DataTable getDVT()
        {
            // Codes are two-digit text, so ORDER BY sorts them as strings; the zero padding keeps
            // that order the same as 1 to 7.
            DataTable _dt = new DataTable();
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT '01' as maso, 'Năm' as ten";
                strSql += " UNION ";
                strSql += " SELECT '02' as maso, 'Tháng' as ten";
                strSql += " UNION ";
                strSql += " SELECT '03' as maso, 'Tuần' as ten ";
                strSql += " UNION ";
                strSql += " SELECT '04' as maso, 'Ngày' as ten ";
                strSql += " UNION ";
                strSql += " SELECT '05' as maso, 'Giờ' as ten";
                strSql += " UNION ";
                strSql += " SELECT '06' as maso, 'Phút' as ten ";
                strSql += " UNION ";
                strSql += " SELECT '07' as maso, 'Không gõ' as ten ";
                strSql += " ORDER BY maso ";
                _dt = getTable(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        //Lay chan doan theo icd
        public Hashtable getICD(string maicd)
        {
            // Looks up an ICD code case-insensitively through lower() on both sides, skipping rows
            // marked xoa; only the single row from getOneRow is returned.
            string strSql = "";
            try
            {
                strSql = "";
                strSql += " SELECT * ";
                strSql += " FROM current.dmicd ";
                strSql += " WHERE lower(maicd) = lower('" + quoteSqlValue(maicd) + "')";
                strSql += " \tAND COALESCE(xoa,0) = 0";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return getOneRow(strSql);
        }

        //Lay loai benh an
        public Hashtable getLoai(string maloai)
        {
            string strSql = "";
            try
            {
                // Matches maloai case-insensitively in current.loai and returns one row through
                // getOneRow.
                strSql = "";
                strSql += " SELECT * ";
                strSql += " FROM current.loai ";
                strSql += " WHERE lower(maloai) = lower('" + quoteSqlValue(maloai) + "')";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return getOneRow(strSql);
        }

        //Lay loai chuyen vien
        public Hashtable getLoaiVV(string maloaivv)
        {
            string strSql = "";
            try
            {
                // Reads current.loaivv but compares against its maloai column, case-insensitively.
                strSql = "";
                strSql += " SELECT * ";
                strSql += " FROM current.loaivv ";
                strSql += " WHERE lower(maloai) = lower('" + quoteSqlValue(maloaivv) + "')";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return getOneRow(strSql);
        }

        /// <summary>
        /// Nhan doi dau nhay don de dua gia tri chuoi vao cau lenh SQL
        /// </summary>
        /// <param name="value">gia tri can dua vao</param>
        private static string quoteSqlValue(string value)
        {
            // Doubling each single quote keeps the value inside the surrounding SQL literal, so
            // O'Neil becomes O''Neil. A null returns null, and C# concatenation turns that into an
            // empty string, so the query compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
