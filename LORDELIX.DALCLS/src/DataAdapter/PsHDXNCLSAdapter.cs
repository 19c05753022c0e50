/*
 * Reads and writes rows of current.pshdxncls through NpgsqlHelper, binding named parameters built
 * by CreateParameters.ParamArray. Queries and CreateTable run on the shared ClsConnection.conn.
 * Write methods run on a transaction the caller passes in and never commit it themselves. The
 * InsertXQ overloads spread a requested soluong of one mahh over current.pstonkhoxq rows in oid
 * order: each row drawn from gets its xuat raised and one line written through Insert.
 * DeleteAndNewXQ flags the old lines as deleted, takes their soluong back off xuat, then reissues
 * the new item through InsertXQ under the old sohd, and UpdateXQ decides when that runs.
 */
using System;
using LibraryApp;
using Npgsql;
using System.Data;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PsHDXNCLSAdapter
    {
        /// <summary>
        /// Copied from the static ClsConnection.conn when the adapter is built, so every instance
        /// uses that one connection; GetPhimChuaPhucHoi, GetTheKho, CreateTable and GetMaxSoHD run
        /// on it with no transaction.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Shared by GetPhimChuaPhucHoi and GetTheKho; each call assigns a new table before
        /// returning it, so a table handed out earlier is not changed by a later call.
        /// </summary>
        private DataTable dt;
        public PsHDXNCLSAdapter()
        {
            conn = ClsConnection.conn;
        }
        /// <summary>
        /// Dùng để lấy dữ liệu các xuất Phim chưa phục hồi.
        /// </summary>
        /// <param name="thangkt">tháng kế toán</param>
        /// <param name="namkt">năm kế toán</param>
        /// <returns>dữ liệu</returns>
        public DataTable GetPhimChuaPhucHoi(String thangkt, string namkt)
        {
            dt = new DataTable();
            try
            {
                // Keeps loaixn 'X' lines that are not deleted (xoa null or 0), have a non-empty
                // mabn and a loaicls other than 'XN', in the given period. A line is also dropped
                // when current.pskhamha holds a matching row. The match key joins mabn, makb,
                // maba, mahh and the formatted ngaylap; on the pskhamha side it joins mabn, makb,
                // macls, maphim and ngaycd. Lines with a null ngaylap are kept by the first
                // branch, because a null in the concatenation would make NOT IN yield unknown.
                // maba is also returned as macls and is what joins to dmcls.
                String sql = " SELECT \thd.*, " +
          "          hd.maba AS macls, " +
          "          (bn.holot || ' ' || bn.ten) AS hoten, cls.tencls, " +
          "          th.tenhh  FROM " +
          "    current.pshdxncls hd " +
          "          LEFT JOIN current.dmbenhnhan bn ON hd.mabn = bn.mabn " +
          "          LEFT JOIN current.dmcls cls ON hd.maba = cls.macls " +
          "          LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh " +
          " WHERE COALESCE(hd.mabn, '') != '' AND " +
          "          COALESCE(hd.loaicls, '') != 'XN' AND " +
          "          COALESCE(hd.loaixn, '') = 'X' AND " +
          "          COALESCE(hd.xoa, 0) = 0 AND " +
          "          hd.thangkt = :thangkt AND " +
          "          hd.namkt = :namkt AND " +
          "          ( " +
          "             to_char(hd.ngaylap,'DD-MM-YYYY HH24:mm:ss') IS NULL " +
          "              OR " +
          "              ( " +
          "                  COALESCE(hd.mabn, '') || COALESCE(hd.makb, '') || COALESCE(hd.maba, '') || COALESCE(hd.mahh, '') || to_char(hd.ngaylap,'DD-MM-YYYY HH24:mm:ss') NOT IN " +
          "                  ( " +
          "                      SELECT COALESCE(ha.mabn, '') || COALESCE(ha.makb, '') || COALESCE(ha.macls, '') || COALESCE(ha.maphim, '') || to_char(ha.ngaycd,'DD-MM-YYYY HH24:mm:ss') " +
          "                      FROM current.pskhamha ha " +
          "                  ) " +
          "              ) " +
          "          ) " +
          " ORDER BY hd.mahh,hd.ngaylap ";
                // thangkt and namkt are compared as text against the stored columns, so the
                // caller's format must match exactly: "03" and "3" are different values.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                                                   CreateParameters.ParamArray(new object[,] {
            { "thangkt", thangkt }, 
            { "namkt", namkt }}));
            }
            catch (NpgsqlException ex)
            {

                // Only Npgsql errors are caught, and they are passed straight on; other exception
                // types reach the caller untouched.
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Thêm 1 đối tượng vào database
        /// </summary>
        /// <param name="sohd"></param>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="maba"></param>
        /// <param name="madt"></param>
        /// <param name="noitru"></param>
        /// <param name="ngaylap"></param>
        /// <param name="loaixn"></param>
        /// <param name="loaicls"></param>
        /// <param name="mahh"></param>
        /// <param name="gianhap"></param>
        /// <param name="giaxuat"></param>
        /// <param name="solo"></param>
        /// <param name="handung"></param>
        /// <param name="soluong"></param>
        /// <param name="thanhtien"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="transaction"></param>
        public void Insert(String sohd, String mabn, String makb, String maba, String madt, decimal noitru, DateTime ngaylap, string loaixn, string loaicls, string mahh, decimal gianhap, decimal giaxuat, string solo, string handung, decimal soluong, decimal thanhtien, string taikhoan, string tenmay, String  thangkt,String namkt, NpgsqlTransaction transaction)
        {
            // Writes one line with every column except xoa and ngayxoa, which take their defaults
            // (xoa 0 in CreateTable). Nothing is checked here. A null in any NOT NULL column, such
            // as sohd, ngaylap, loaixn, loaicls, mahh, taikhoan, tenmay, thangkt or namkt, makes
            // the statement fail inside the caller's transaction.
            String sql = " INSERT INTO current.pshdxncls " +
  " (sohd,mabn,makb,maba,madt,noitru,ngaylap,loaixn,loaicls,mahh,gianhap,giaxuat,solo,handung,soluong,thanhtien,taikhoan,tenmay,thangkt,namkt) " +
  " VALUES (:sohd,:mabn,:makb,:maba,:madt,:noitru,:ngaylap,:loaixn,:loaicls,:mahh,:gianhap,:giaxuat,:solo,:handung,:soluong,:thanhtien,:taikhoan,:tenmay,:thangkt,:namkt) ";
            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql,
                                                 CreateParameters.ParamArray(new object[,] {
            { "sohd", sohd }, 
            { "mabn", mabn },
            { "makb", makb },
            { "maba", maba },
            { "madt", madt },
            { "noitru", noitru },
            { "ngaylap", ngaylap },
            { "loaixn", loaixn },
            { "loaicls", loaicls },
            { "mahh", mahh },
            { "gianhap", gianhap },
            { "giaxuat", giaxuat },
            { "solo", solo },
            { "handung", handung },
            { "soluong", soluong },
            { "thanhtien", thanhtien },
            { "taikhoan", taikhoan },
            { "tenmay", tenmay },
            { "thangkt", thangkt },
            { "namkt", namkt }}));
        }
        /// <summary>
        /// Thêm chi tiết phim
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="noitru"></param>
        /// <param name="ngaylap"></param>
        /// <param name="mahh"></param>
        /// <param name="soluong"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        public void InsertXQ(NpgsqlTransaction transaction, string mabn, string makb, string macls, decimal noitru, DateTime ngaylap, string mahh, decimal soluong, string taikhoan, string tenmay, string thangkt, string namkt)
        {
            //tạo số hoa đơn
            String sql = " SELECT " +
  "\tmax(substr(sohd,7)) " +
  " FROM " +
  "\tcurrent.pshdxncls " +
  " WHERE " +
  "   loaixn = 'X' AND " +
  "          thangkt = :thangkt AND " +
  "          namkt = :namkt AND " +
  "          COALESCE(mabn,'') != '' AND " +
  "          xoa = 0";
            // Takes the highest sohd among this period's non-deleted 'X' lines with a non-empty
            // mabn. Everything from character 7 on is the counter, because the first six
            // characters are namkt (4) plus thangkt (2). For example, a maximum of "0041" gives 41
            // + 1 = 42 and the new number "2024030042" for namkt "2024", thangkt "03". max is a
            // text comparison, so it orders counters correctly only while they share the same
            // four-digit width.
            string strSoHD = NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "thangkt", thangkt }, 
            { "namkt", namkt }}))?.ToString() ?? "";
            // The first line of a period gets counter 0001, for example "2024030001".
            if (strSoHD.Trim().Length == 0)
            { strSoHD = namkt + thangkt + "0001"; }
            else
            {
                // int.Parse throws FormatException if the part after the first six characters of
                // the stored maximum is not all digits.
                int soHinhAnh = int.Parse(strSoHD) + 1;
                strSoHD = namkt + thangkt + soHinhAnh.ToString().PadLeft(4, '0');
            }

            object[,] arrObj= new object[,]{
            { "sohd", strSoHD }, 
            { "mabn", mabn },
            { "makb", makb },
            { "noitru", noitru },
            { "ngaylap", ngaylap },
            { "mahh", mahh },
            { "soluong", soluong },
            { "taikhoan", taikhoan },
            { "tenmay", tenmay },
            { "thangkt", thangkt },
            { "namkt", namkt }};
            decimal soLuongXuat = soluong;
            object[,] arrTonKho = new object[,]{
            { "mahh", mahh }, 
            { "thangkt", thangkt },
            { "namkt", namkt }};

            // Every stock row of this item in the period, in oid order, so earlier rows are drawn
            // from first; rows with nothing left are skipped in the loop below rather than in SQL.
            sql = " SELECT *" +
  "  FROM current.pstonkhoxq " +
  " WHERE " +
  " mahh = :mahh AND " +
  "        thangkt = :thangkt AND " +
  "        namkt = :namkt " +
  " ORDER BY oid ASC ";
            DataTable dtTonKhoView = NpgsqlHelper.ExecuteDataTable(transaction, CommandType.Text, sql, CreateParameters.ParamArray(arrTonKho));
            // Identifies the stock row by item, unit price, expiry, lot and period; COALESCE on
            // both sides lets a null handung or solo match an empty one.
            sql = " UPDATE current.pstonkhoxq " +
  " SET xuat = xuat + :xuat " +
  " WHERE " +
  " mahh = :mahh AND " +
  "        dongia = :dongia AND " +
  "        COALESCE(handung,'') = COALESCE(:handung,'') AND " +
  "        COALESCE(solo,'') = COALESCE(:solo,'') AND " +
  "        thangkt = :thangkt AND " +
  "        namkt = :namkt ";
            // Amount still to issue; it shrinks by each row's toncuoi until a row can cover the
            // rest. For example, 10 requested against toncuoi 4, 0, 8: the first row takes 4 and
            // leaves 6, the second row is skipped, and the third takes 6 and the loop stops. If
            // stock runs out first, the loop just ends with the remainder unissued and no error.
            decimal soLuongConLai = soLuongXuat;
            foreach (DataRow dr in dtTonKhoView.Rows)
            {
                // A null toncuoi turns into an empty string, which Convert.ToDecimal rejects with
                // a FormatException.
                decimal toncuoi = Convert.ToDecimal(dr["toncuoi"]?.ToString() ?? "");
                if (toncuoi > 0)
                {
                    //nếu số lượng xuất <= tồn cuối
                    if (soLuongConLai <= toncuoi)
                    {
                        object[,] arrUpdateXuatXQ = new object[7,2] {
            { "xuat", soLuongConLai }, 
            { "mahh", dr["mahh"]?.ToString() ?? "" },
            { "dongia", Convert.ToDecimal(dr["dongia"]?.ToString() ?? "") },
            { "handung", dr["handung"]?.ToString() ?? "" },
            { "solo", dr["solo"]?.ToString() ?? "" },
            { "thangkt", dr["thangkt"]?.ToString() ?? "" },
            { "namkt", dr["namkt"]?.ToString() ?? "" }};
                        // Raises xuat on the matching stock row by the whole remaining amount;
                        // this row covers the rest of the request.
                        NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(arrUpdateXuatXQ));
                        // Both prices come from the stock row's dongia, so the written line has
                        // gianhap equal to giaxuat.
                        decimal dongiaN= Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                        decimal dongiaX = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                        string sloN= dr["solo"]?.ToString() ?? "";
                        string handungN= dr["handung"]?.ToString() ?? "";
                        // Line value is unit price times quantity, for example 12.5 × 4 = 50.
                        decimal tien = dongiaX * soLuongConLai;
                        // Every line from one call shares strSoHD; maba receives macls, madt is
                        // empty, and the line is tagged loaixn "X", loaicls "XQ".
                        Insert(strSoHD, mabn, makb, macls, "", noitru, ngaylap, "X", "XQ", mahh, dongiaN, dongiaX, sloN, handungN, soLuongConLai,tien, taikhoan, tenmay, thangkt, namkt, transaction);
                        // The request is fully covered, so later stock rows are left alone.
                        break;
                    }
                    else //nếu số lượng xuất > tồn cuối
                    {
                        object[,] arrUpdateXuatXQ = new object[7, 2] {
            { "xuat", toncuoi }, 
            { "mahh", dr["mahh"]?.ToString() ?? "" },
            { "dongia", Convert.ToDecimal(dr["dongia"]?.ToString() ?? "") },
            { "handung", dr["handung"]?.ToString() ?? "" },
            { "solo", dr["solo"]?.ToString() ?? "" },
            { "thangkt", dr["thangkt"]?.ToString() ?? "" },
            { "namkt", dr["namkt"]?.ToString() ?? "" }};
                        // Draws the whole of this row's toncuoi and moves on to the next row with
                        // the rest.
                        NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(arrUpdateXuatXQ));
                        decimal dongiaN = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                        decimal dongiaX = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                        string sloN = dr["solo"]?.ToString() ?? "";
                        string handungN = dr["handung"]?.ToString() ?? "";
                        decimal tien = dongiaX * toncuoi;
                        Insert(strSoHD, mabn, makb, macls, "", noitru, ngaylap, "X", "XQ", mahh, dongiaN, dongiaX, sloN, handungN, toncuoi, tien, taikhoan, tenmay, thangkt, namkt, transaction);
                        // The remainder carried into the next stock row; the check below stops the
                        // loop once it reaches zero.
                        soLuongConLai = soLuongConLai - toncuoi;
                        if (soLuongConLai <= 0)
                        { break; }
                    }
                }
            }
            
        }

        /// <summary>
        /// Thêm chi tiết phim
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="noitru"></param>
        /// <param name="ngaylap"></param>
        /// <param name="mahh"></param>
        /// <param name="soluong"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        public void InsertXQ(NpgsqlTransaction transaction, string sohd, string mabn, string makb, string macls, decimal noitru, DateTime ngaylap, string mahh, decimal soluong, string taikhoan, string tenmay, string thangkt, string namkt)
        {
            object[,] arrObj = new object[,]{
            { "sohd", sohd }, 
            { "mabn", mabn },
            { "makb", makb },
            { "noitru", noitru },
            { "ngaylap", ngaylap },
            { "mahh", mahh },
            { "soluong", soluong },
            { "taikhoan", taikhoan },
            { "tenmay", tenmay },
            { "thangkt", thangkt },
            { "namkt", namkt }};
            decimal soLuongXuat = soluong;
            object[,] arrTonKho = new object[,]{
            { "mahh", mahh }, 
            { "thangkt", thangkt },
            { "namkt", namkt }};

            // Unlike the overload above, rows with nothing left are filtered out in SQL with
            // toncuoi > 0, so every row reached in the loop can give something.
            string sql = " SELECT *" +
  "  FROM current.pstonkhoxq " +
  " WHERE " +
  " mahh = :mahh AND " +
  "        thangkt = :thangkt AND " +
  "        namkt = :namkt AND " +
  "        toncuoi > 0 " +
  " ORDER BY oid ASC ";
            DataTable dtTonKhoView = NpgsqlHelper.ExecuteDataTable(transaction, CommandType.Text, sql, CreateParameters.ParamArray(arrTonKho));
            // handung and solo parameters are compared to COALESCE(column, '') without wrapping;
            // the values come from the row through ToString, so a null column arrives as an empty
            // string and still matches.
            sql = " UPDATE current.pstonkhoxq " +
  " SET xuat = xuat + :xuat " +
  " WHERE " +
  " mahh = :mahh AND " +
  "        dongia = :dongia AND " +
  "        COALESCE(handung,'') = :handung AND " +
  "        COALESCE(solo,'') = :solo AND " +
  "        thangkt = :thangkt AND " +
  "        namkt = :namkt ";
            // Same walk as the other overload. The sohd is supplied by the caller instead of being
            // generated, so new lines join an existing number.
            decimal soLuongConLai = soLuongXuat;
            foreach (DataRow dr in dtTonKhoView.Rows)
            {
                decimal toncuoi=Convert.ToDecimal(dr["toncuoi"]?.ToString() ?? "");
                //nếu số lượng xuất <= tồn cuối
                if (soLuongConLai <= toncuoi)
                {
                    // Period values come from the parameters rather than the row; they are equal,
                    // because the SELECT filtered on them.
                    object[,] arrUpdateXuatXQ = new object[7,2] {
            { "xuat", soLuongConLai }, 
            { "mahh", dr["mahh"]?.ToString() ?? "" },
            { "dongia", Convert.ToDecimal(dr["dongia"]?.ToString() ?? "") },
            { "handung", dr["handung"]?.ToString() ?? "" },
            { "solo", dr["solo"]?.ToString() ?? "" },
            { "thangkt", thangkt},
            { "namkt", namkt}};
                    NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(arrUpdateXuatXQ));
                    decimal dongiaN = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                    decimal dongiaX = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                    string sloN = dr["solo"]?.ToString() ?? "";
                    string handungN = dr["handung"]?.ToString() ?? "";
                    decimal tien = dongiaX * soLuongConLai;
                    // Writes a line for the remaining amount under the caller's sohd; the walk
                    // ends here.
                    Insert(sohd, mabn, makb, macls, "", noitru, ngaylap, "X", "XQ", mahh, dongiaN, dongiaX, sloN, handungN, soLuongConLai, tien, taikhoan, tenmay, thangkt, namkt, transaction);
                    break;
                }
                else //nếu số lượng xuất > tồn cuối
                {
                    object[,] arrUpdateXuatXQ = new object[,]{
            { "xuat", toncuoi }, 
            { "mahh", dr["mahh"]?.ToString() ?? "" },
            { "dongia", Convert.ToDecimal(dr["dongia"]?.ToString() ?? "") },
            { "handung", dr["handung"]?.ToString() ?? "" },
            { "solo", dr["solo"]?.ToString() ?? "" },
            { "thangkt", thangkt},
            { "namkt", namkt}};
                    NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(arrUpdateXuatXQ));
                    decimal dongiaN = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                    decimal dongiaX = Convert.ToDecimal(dr["dongia"]?.ToString() ?? "");
                    string sloN = dr["solo"]?.ToString() ?? "";
                    string handungN = dr["handung"]?.ToString() ?? "";
                    decimal tien = dongiaX * toncuoi;
                    // Writes a line for this row's full toncuoi before continuing with the
                    // remainder.
                    Insert(sohd, mabn, makb, macls, "", noitru, ngaylap, "X", "XQ", mahh, dongiaN, dongiaX, sloN, handungN, toncuoi, tien, taikhoan, tenmay, thangkt, namkt, transaction);
                    soLuongConLai = soLuongConLai - toncuoi;
                    if (soLuongConLai <= 0)
                    { break; }
                }
            }

        }
        /// <summary>
        /// Thêm chi tiết phim khi thêm dữ liệu từ file excel
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="sohd"></param>
        /// <param name="makh"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        public void InsertXQ(NpgsqlTransaction transaction,string sohd,string makh, String thangkt, String namkt, String taikhoan, String tenmay)
        {
            // Copies the non-deleted lines of one sohd and makh in current.pshdxn into pshdxncls
            // as loaixn 'N' lines. Only items whose dmthuoc.khoql is 'XQ' or 'CT' are copied, and
            // khoql becomes loaicls. madv becomes mabn, giavat becomes gianhap and giaban becomes
            // giaxuat. makb, maba and madt stay null, and items without a dmthuoc row are left out
            // by the inner join. No stock row is touched here.
            String sql = " INSERT INTO current.pshdxncls " +
  " (sohd,mabn,ngaylap,loaixn,loaicls,mahh,gianhap,giaxuat,solo,handung,soluong,thanhtien,taikhoan,tenmay,thangkt,namkt) " +
  " SELECT " +
  "\thoadon.sohd,hoadon.madv AS mabn,hoadon.ngayhd AS ngaylap,'N' AS loaixn,thuoc.khoql AS loaicls, " +
  "          hoadon.mahh,hoadon.giavat AS gianhap,hoadon.giaban AS giaxuat, " +
  "          hoadon.solo,hoadon.handung,hoadon.soluong,hoadon.thanhtien, " +
  "          :taikhoan AS taikhoan,:tenmay AS tenmay,hoadon.thangkt,hoadon.namkt " +
  " FROM " +
  "\tcurrent.pshdxn hoadon, " +
  "          current.dmthuoc thuoc " +
  " WHERE" +
  "\thoadon.mahh = thuoc.mahh AND " +
  "          thuoc.khoql IN ('XQ','CT') AND " +
  "          hoadon.makh = :makh AND " +
  "          hoadon.sohd = :sohd AND " +
  "          hoadon.thangkt = :thangkt AND " +
  "          hoadon.namkt = :namkt AND " +
  "          hoadon.xoa = 0 ";
            // taikhoan and tenmay are bound as constants, so every copied row gets the caller's
            // values.
            NpgsqlHelper.ExecuteNonQuery(transaction,CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "taikhoan", taikhoan }, 
            { "tenmay", tenmay }, 
            { "makh", makh },
            { "sohd", sohd },
            { "thangkt", thangkt },
            { "namkt", namkt }}));

        }

        /// <summary>
        /// Four separate statements run on conn in order: create the table, add column comments,
        /// add foreign keys, add the index. Each later step needs the table from the first. If the
        /// table already exists, the first statement throws and nothing after it runs.
        /// </summary>
        public void CreateTable()
        {
            // thangkt is limited to 2 characters, namkt to 4, handung to 8, and sohd to 20. The
            // number built by the first InsertXQ overload is 10 characters long with a four-digit
            // counter.
            String sql = " CREATE TABLE current.pshdxncls " +
  " ( " +
  "      sohd VARCHAR(20) NOT NULL, " +
  "      mabn VARCHAR(20), " +
  "      makb VARCHAR(20), " +
  "      maba VARCHAR(20), " +
  "      madt VARCHAR(20), " +
  "      noitru NUMERIC(1,0) DEFAULT 0 NOT NULL, " +
  "      ngaylap TIMESTAMP WITHOUT TIME ZONE NOT NULL, " +
  "      loaixn VARCHAR(10) NOT NULL, " +
  "      loaicls VARCHAR(10) NOT NULL, " +
  "      mahh VARCHAR(20) NOT NULL, " +
  "      gianhap NUMERIC(14,6) DEFAULT 0 NOT NULL, " +
  "      giaxuat NUMERIC(14,6) DEFAULT 0 NOT NULL, " +
  "      solo VARCHAR(20), " +
  "      handung VARCHAR(8), " +
  "      soluong NUMERIC(12,2) DEFAULT 0 NOT NULL, " +
  "      thanhtien NUMERIC(12,2) DEFAULT 0 NOT NULL, " +
  "      taikhoan VARCHAR(20) NOT NULL, " +
  "      tenmay VARCHAR(20) NOT NULL, " +
  "      xoa NUMERIC(1,0) DEFAULT 0 NOT NULL, " +
  "      ngayxoa TIMESTAMP, " +
  "      thangkt VARCHAR(2) NOT NULL, " +
  "      namkt VARCHAR(4) NOT NULL " +
  " ) ";
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                sql = " COMMENT ON COLUMN current.pshdxncls.ngaylap IS 'Ngaynhap/xuat'; " +
  " COMMENT ON COLUMN current.pshdxncls.loaixn IS 'Loai nhap/xuat: X: xuat, N: nhap'; " +
  " COMMENT ON COLUMN current.pshdxncls.loaicls IS 'Phan Loai: XQ: hdxn cua Phim X-Quang, XN: hdxn cua hoa chat XN'; " +
  " COMMENT ON COLUMN current.pshdxncls.xoa IS '0: Khong xoa, 1: Da xoa'; ";
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                // Every mahh, taikhoan and tenmay written later must exist in dmthuoc, dmnhanvien
                // and dmmaytinh, so these tables must already exist with those columns.
                sql = " ALTER TABLE current.pshdxncls " +
  " ADD CONSTRAINT pshdxncls_fk_hh FOREIGN KEY (mahh) " +
  " REFERENCES current.dmthuoc(mahh) " +
  " ON DELETE NO ACTION " +
  " ON UPDATE NO ACTION " +
  " NOT DEFERRABLE, " +
  " ADD CONSTRAINT pshdxncls_fk_tk FOREIGN KEY (taikhoan) " +
  " REFERENCES current.dmnhanvien(taikhoan) " +
  " ON DELETE NO ACTION " +
  " ON UPDATE NO ACTION " +
  " NOT DEFERRABLE, " +
  " ADD CONSTRAINT pshdxncls_fk_may FOREIGN KEY (tenmay) " +
  " REFERENCES current.dmmaytinh(tenmay) " +
  " ON DELETE NO ACTION " +
  " ON UPDATE NO ACTION " +
  " NOT DEFERRABLE; ";
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);

                sql = " CREATE INDEX pshdxncls_idx ON current.pshdxncls " +
  " USING btree (mabn, makb, maba, ngaylap, loaixn, mahh, gianhap, giaxuat, solo, handung, taikhoan, tenmay, xoa, ngayxoa, thangkt, namkt) ";
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Update thêm xóa chi tiết phim khi sửa phiếu
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="maphimOld"></param>
        /// <param name="soluongOld"></param>
        /// <param name="maphimNew"></param>
        /// <param name="soluongNew"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        public void UpdateXQ(NpgsqlTransaction transaction, string mabn, string makb, string macls, string maphimOld, decimal soluongOld, string maphimNew, decimal soluongNew, string thangkt,string namkt)
        {
            // Same item with the same quantity does nothing. Same item with a new quantity calls
            // DeleteAndNewXQ with flag true. A different item calls it with flag false. maphimOld
            // must not be null, or Equals throws.
            if (maphimOld.Equals(maphimNew))
            {
                if (soluongOld != soluongNew)
                {
                    DeleteAndNewXQ(transaction, mabn, makb, macls, maphimOld, soluongOld, maphimNew, soluongNew, thangkt, namkt, true);
                }
            }
            else
            {
                DeleteAndNewXQ(transaction, mabn, makb, macls, maphimOld, soluongOld, maphimNew, soluongNew, thangkt, namkt, false);
            }


        }
        /// <summary>
        /// Hàm xóa chi tiết phim và thêm từ mới (khi sửa Phim)
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="maphimOld"></param>
        /// <param name="soluongOld"></param>
        /// <param name="maphimNew"></param>
        /// <param name="soluongNew"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="flag"></param>
        public void DeleteAndNewXQ(NpgsqlTransaction transaction, string mabn, string makb, string macls, string maphimOld,decimal soluongOld, string maphimNew, decimal soluongNew, string thangkt, string namkt, bool flag)
        {
            // These defaults are what the reissue uses when no old line is found. sohd is then "",
            // noitru 0, taikhoan and tenmay "", and ngaylap is DateTime's default value.
            decimal noitru=0;
            String taikhoan = "";
            String tenmay = "";
            decimal dongia = 0;
            decimal soluong = 0;
            String handung = "";
            String solo = "";
            String sohd = "";
            DateTime ngaylap=default(DateTime);
            // DISTINCT collapses old lines that are identical in all the listed columns; lines
            // that differ in lot, expiry or price each come back as separate rows.
            String sql = " SELECT " +
  "  DISTINCT sohd,ngaylap,noitru,taikhoan,tenmay,giaxuat AS dongia,soluong,handung,solo " +
  " FROM current.pshdxncls " +
  " WHERE " +
  "   mabn = :mabn AND " +
  "          makb = :makb AND " +
  "          mahh = :maphim AND " +
  "          maba = :macls AND " +
  "          thangkt = :thangkt AND " +
  "          namkt = :namkt AND " +
  "          xoa = 0 ";
            DataTable dt = NpgsqlHelper.ExecuteDataTable(transaction, CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "mabn", mabn }, 
            { "makb", makb }, 
            { "maphim", maphimOld }, 
            { "macls", macls },
            { "thangkt", thangkt },
            { "namkt", namkt }}));
            //Lấy thông số chi tiết phim cũ và xóa chi tiết phim cũ
            foreach (DataRow dr in dt.Rows)
            {
                noitru = decimal.Parse(dr["noitru"]?.ToString() ?? "");
                taikhoan = dr["taikhoan"]?.ToString() ?? "";
                tenmay = dr["tenmay"]?.ToString() ?? "";
                sohd = dr["sohd"]?.ToString() ?? "";
                handung = dr["handung"]?.ToString() ?? "";
                solo = dr["solo"]?.ToString() ?? "";
                ngaylap = DateTime.Parse(dr["ngaylap"]?.ToString() ?? "");
                dongia = decimal.Parse(dr["dongia"]?.ToString() ?? "");
                soluong = decimal.Parse(dr["soluong"]?.ToString() ?? "");
                // The WHERE repeats price, quantity, sohd, lot and expiry so that only the lines
                // matching this fetched row get xoa = 1 and a ngayxoa timestamp.
                sql = " UPDATE current.pshdxncls " +
  " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
  " WHERE " +
  "   mabn = :mabn AND " +
  "          makb = :makb AND " +
  "          maba = :maba AND " +
  "          mahh = :maphim AND " +
  "          giaxuat = :dongia AND " +
  "          soluong = :soluong AND " +
  "          sohd = :sohd AND " +
  "          COALESCE(handung,'') = :handung AND " +
  "          COALESCE(solo,'') = :solo AND " +
  "          xoa = 0 AND " +
  "          thangkt = :thangkt AND " +
  "          namkt = :namkt ";
                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "mabn", mabn }, 
            { "makb", makb }, 
            { "maba", macls },
            { "maphim", maphimOld }, 
            { "dongia", dongia }, 
            { "soluong", soluong }, 
            { "sohd", sohd }, 
            { "handung", handung },
            { "solo", solo },
            { "thangkt", thangkt },
            { "namkt", namkt }}));
                // Reverses the earlier issue by subtracting this line's soluong from xuat on the
                // stock row with the same price, lot and expiry.
                sql = " UPDATE current.pstonkhoxq " +
  " SET xuat = xuat - :soluong " +
  " WHERE " +
  "         mahh = :maphim AND " +
  "         dongia = :dongia AND " +
  "         COALESCE(handung,'') = :handung AND " +
  "         COALESCE(solo,'') = :solo AND " +
  "         thangkt = :thangkt AND " +
  "         namkt = :namkt ";
                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "maphim", maphimOld }, 
            { "dongia", dongia }, 
            { "soluong", soluong }, 
            { "handung", handung },
            { "solo", solo },
            { "thangkt", thangkt },
            { "namkt", namkt }}));
            }
            //thêm chi tiết phim mới
            InsertXQ(transaction, sohd, mabn, makb, macls, noitru, ngaylap, maphimNew, soluongNew, taikhoan, tenmay, thangkt, namkt);
        }
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Viết cho chức năng Sổ Kho
        /// </summary>
        /// <param name="thangkt">tháng kế toán</param>
        /// <param name="namkt">năm kế toán</param>
        /// <returns>danh sách thẻ kho</returns>
        public DataTable GetTheKho(String thangkt, string namkt)
        {
            // Builds a stock-card list of XQ and CT lines for the period that are not deleted. 'N'
            // lines take their name from dmdonvi (mabn against madv) and their price from gianhap.
            // 'X' lines take their name from dmbenhnhan and their price from giaxuat. soluong is
            // summed per item, date, mabn, sohd, price and direction. ton is a constant 0 column
            // on every row. UNION never merges an 'N' row with an 'X' row, because loaixn differs.
            String sql = " SELECT *" +
  "  FROM " +
  " ( " +
  "      SELECT " +
  "\thoadon.mabn,hoadon.mahh,hoadon.ngaylap,NHAP.tendv AS tenkh, " +
  "             hoadon.sohd,hoadon.gianhap AS dongia,hoadon.loaixn, 000000000000 AS ton, " +
  "              SUM(hoadon.soluong) AS soluong " +
  "      FROM " +
  "\tcurrent.pshdxncls hoadon " +
  "              LEFT JOIN " +
  "               ( " +
  "                  SELECT madv,tendv " +
  "                  FROM current.dmdonvi " +
  "              ) NHAP " +
  "              ON hoadon.mabn = NHAP.madv " +
  "      WHERE" +
  "\thoadon.thangkt = :thangkt AND " +
  "              hoadon.namkt = :namkt AND " +
  "              hoadon.xoa = 0 AND " +
  "              loaicls IN ('XQ','CT') AND " +
  "              loaixn = 'N' " +
  "      GROUP BY hoadon.mabn,hoadon.mahh,hoadon.ngaylap,tenkh,hoadon.sohd,dongia,hoadon.loaixn,ton " +
  "      UNION " +
  "      SELECT " +
  "\thoadon.mabn,hoadon.mahh,hoadon.ngaylap,XUAT.hoten AS tenkh, " +
  "              hoadon.sohd,hoadon.giaxuat AS dongia,hoadon.loaixn, 000000000000 AS ton, " +
  "              SUM(hoadon.soluong) AS soluong " +
  "      FROM " +
  "\tcurrent.pshdxncls hoadon " +
  "              LEFT JOIN " +
  "               ( " +
  "                  SELECT mabn,(holot || ' ' || ten) AS hoten " +
  "                  FROM current.dmbenhnhan " +
  "              ) XUAT " +
  "              ON hoadon.mabn = XUAT.mabn " +
  "      WHERE" +
  "\thoadon.thangkt = :thangkt AND " +
  "              hoadon.namkt = :namkt AND " +
  "              hoadon.xoa = 0 AND " +
  "              loaicls IN ('XQ','CT') AND " +
  "              loaixn = 'X' " +
  "      GROUP BY hoadon.mabn,hoadon.mahh,hoadon.ngaylap,tenkh,hoadon.sohd,dongia,hoadon.loaixn,ton " +
  " ) ketqua " +
  " ORDER BY mahh,ngaylap,mabn,sohd ASC";
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "thangkt", thangkt }, 
            { "namkt", namkt }}));
            }
            catch (NpgsqlException ex)
            {

                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Hàm dùng để lấy số hóa đơn được tăng thêm 1.
        /// </summary>
        /// <param name="tenmay">Tên máy khoa X-Quang</param>
        /// <param name="thangkt">tháng kế toán</param>
        /// <param name="namkt">năm kế toán</param>
        /// <returns>Số hóa đơn mới</returns>
        public String GetMaxSoHD(String tenmay, String thangkt, String namkt)
        {
            // Numbers have the form tenmay + "." + five digits + "/" + thangkt. Only rows whose
            // text before the first '.' equals tenmay and whose text after '/' equals thangkt are
            // counted, and the five digits after the '.' are the counter.
            String sql = " SELECT " +
  "\tmax(substr(sohd,position('.' in sohd) + 1,5)) " +
  " FROM " +
  "\tcurrent.pshdxncls " +
  " WHERE " +
  "\t(CASE WHEN position('.' in sohd) > 1 THEN substr(sohd,1,position('.' in sohd) - 1) END) = :tenmay AND " +
  "          position('.' in sohd) > 1 AND " +
  "          substr(sohd,position('/' in sohd) + 1,char_length(sohd)-position('.' in sohd)) = :thangkt AND " +
  "          thangkt = :thangkt AND " +
  "          namkt = :namkt ";
            // This starting value is always replaced; on success the result is rebuilt from the
            // query.
            String maxSOHD = "00001";
            try
            {
                maxSOHD = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(new object[,] {
            { "tenmay", tenmay }, 
            { "thangkt", thangkt }, 
            { "namkt", namkt }
        }))?.ToString() ?? "";

                // The "0" prefix makes an empty result parse as 0. For tenmay "MAY1" and thangkt
                // "03", a maximum of "00007" gives 8 and the number "MAY1.00008/03"; no match
                // gives "MAY1.00001/03". A non-numeric counter throws FormatException, which the
                // catch below does not handle.
                decimal tangSoHD = decimal.Parse("0" + maxSOHD);
                tangSoHD = tangSoHD + 1;
                maxSOHD = tangSoHD + "";
                // Padding to five digits keeps the text max in the query in numeric order up to
                // 99999.
                maxSOHD = tenmay + "." + maxSOHD.PadLeft(5, '0') + "/" + thangkt;
            }
            catch (NpgsqlException ex)
            {

                throw ex;
            }
            return maxSOHD;
        }
    }
}
