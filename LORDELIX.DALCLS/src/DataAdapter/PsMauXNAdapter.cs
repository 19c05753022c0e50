/*
 * Records reagent stock movements in the PostgreSQL table current.psmauxn and keeps the xuat
 * column of current.pstonkhoxn in step with them. The issue paths (the DataTable overload of
 * Insert, InsertXuatKhac and DuyetXuatKho) work out the quantity needed per mahh and walk the
 * month's stock rows that have toncuoi above zero. For each stock row they draw from, they raise
 * xuat and write one psmauxn row through the parameterised Insert, and CheckHoaChat runs the same
 * walk without writing. UpdateXuatKhac and DeleteXuatKhac delete an issue number's rows and move
 * xuat back or forward inside a serializable transaction of their own, and the remaining methods
 * are reads for lists, stock cards and the next issue number. Insert, InsertXN, the DataTable
 * overload of Insert and DuyetXuatKho use a transaction handed in by the caller, so committing
 * there is the caller's job.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PsMauXNAdapter
    {
        /// <summary>
        /// Holds the transaction begun by UpdateXuatKhac or DeleteXuatKhac. Each of those methods
        /// overwrites it on entry and disposes it in its finally block, so calls to them on the
        /// same instance must not overlap.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Taken from ClsConnection.conn once, when the instance is built, and used for every read
        /// and schema change. None of the methods here opens it, so it must already be open.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Reused as the return value of the patient overloads of GetHoaChat, of both GetTheKho
        /// overloads and of GetXuatKhac. Each call points it at a new table.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Reads the "xuattheohandung" setting, which picks the order in which stock rows are drawn
        /// in the Insert overload and in InsertXuatKhac.
        /// </summary>
        private SystemAdapter objSystem = new SystemAdapter();
        /// <summary>
        /// Writes the log entry that DeleteXuatKhac adds inside its own transaction.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public PsMauXNAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>
        /// Brings current.psmauxn up to the columns the rest of this class reads. It adds handung
        /// and loaixn, then sets empty loaixn values to 'X', so older rows pass every loaixn = 'X'
        /// filter. Each statement sits in its own try with an empty catch, so a failure such as an
        /// already existing column does not stop the next step, and the method can be run
        /// repeatedly.
        /// </summary>
        public void AddColumn()
        {
            string SQLStatement;

            SQLStatement = " ALTER TABLE current.psmauxn  " +
                           " ADD COLUMN handung VARCHAR(20) ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, SQLStatement);
            }
            catch
            {
            }

            SQLStatement = " ALTER TABLE current.psmauxn  " +
                           " ADD COLUMN loaixn VARCHAR(10) ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, SQLStatement);
            }
            catch
            {
            }

            // Must run after the second ALTER because it needs loaixn to exist. COALESCE makes
            // null and empty strings both count as unset.
            SQLStatement = " UPDATE current.psmauxn  " +
                           " SET loaixn = 'X'  " +
                           " WHERE COALESCE(loaixn,'') = '' ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, SQLStatement);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changes sdmau to NUMERIC(20,2). PostgreSQL then rounds stored and later values to two
        /// decimals, so 0.125 is kept as 0.13. Any failure is ignored, as in AddColumn.
        /// </summary>
        public void FixSizeColumnSDMau()
        {
            string SQLStatement;

            SQLStatement = " ALTER TABLE current.psmauxn  " +
                           " ALTER COLUMN sdmau TYPE NUMERIC(20,2) ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, SQLStatement);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes one psmauxn row through the caller's transaction and never commits. Every issue
        /// path in this class ends here. Each value binds to the :name placeholder named in param1,
        /// so a new column has to be added to the column list, the VALUES list and param1 together.
        /// </summary>
        public void Insert(string mabn, string makb,
                           string macls, string mahh,
                           decimal sdmau, decimal dongiaxn,
                           string thangkt, string namkt,
                           DateTime ngayth,
                           string handung, string loaixn, string solo,
                           decimal stt, string lydo, string taikhoan,
                           string mamay, NpgsqlTransaction transaction)
        {
            string SQLStatement = " INSERT INTO current.psmauxn(mabn, makb, macls, mahh, sdmau, dongiaxn," +
                                  " thangkt, namkt, ngayth, handung,loaixn,solo,stt,lydo,taikhoan, mamay)" +
                                  " VALUES " +
                                  "  (:mabn, :makb, :macls, :mahh, :sdmau, :dongiaxn," +
                                  "   :thangkt, :namkt, :ngayth, :handung, :loaixn, :solo, :stt,:lydo,:taikhoan, :mamay) ";

            object[,] param1 = {{"mabn", mabn},  {"makb", makb},
                                {"macls", macls},  {"mahh", mahh},
                                {"sdmau", sdmau}, {"dongiaxn", dongiaxn},
                                {"thangkt", thangkt},  {"namkt", namkt},
                                {"ngayth", ngayth}, {"handung", handung},
                                {"loaixn", loaixn}, {"solo", solo},{"stt",stt},{"lydo",lydo},{"taikhoan",taikhoan},
                                {"mamay", mamay}};

            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                         CreateParameters.ParamArray(param1));
        }

        /// <summary>
        /// Copies every line of one pshdxn invoice into psmauxn as a receipt, matched by makh,
        /// sohd, period and xoa = 0. makb and loaixn are 'N', the invoice number goes into mabn and
        /// khochan into macls. With soluong 2 and dungluong 500, sdmau is 1000, and giaban 150000
        /// gives dongiaxn 150000/500 = 300, rounded to six decimals. Without a quidoimau row the
        /// LEFT JOIN leaves both values null. A zero dungluong fails the whole statement, and
        /// several quidoimau rows for one mahh copy a line once per row.
        /// </summary>
        public void InsertXN(NpgsqlTransaction transaction, string sohd, string makh, string thangkt, string namkt)
        {
            string SQLStatement = " INSERT INTO current.psmauxn " +
                                  " (mabn,makb,macls,mahh,sdmau,thangkt,namkt,ngayth,dongiaxn,handung,loaixn,solo)" +
                                  " SELECT " +
                                  "	hoadon.sohd AS mabn," +
                                  "'N' AS makb," +
                                  "hoadon.khochan AS macls," +
                                  "hoadon.mahh," +
                                  "(quidoi.dungluong*hoadon.soluong) AS sdmau," +
                                  "hoadon.thangkt,hoadon.namkt," +
                                  "hoadon.ngayhd AS ngayth," +
                                  "ROUND((hoadon.giaban/quidoi.dungluong),6) AS dongiaxn," +
                                  "hoadon.handung," +
                                  "'N' AS loaixn,hoadon.solo " +
                                  " FROM " +
                                  "	current.pshdxn hoadon " +
                                  "	LEFT JOIN current.dmthuoc thuoc" +
                                  "	ON hoadon.mahh = thuoc.mahh" +
                                  "	LEFT JOIN current.quidoimau quidoi" +
                                  "	ON hoadon.mahh = quidoi.mahh" +
                                  " WHERE" +
                                  "	hoadon.makh = :makh AND" +
                                  "	hoadon.sohd = :sohd AND" +
                                  "	hoadon.thangkt = :thangkt AND" +
                                  "	hoadon.namkt = :namkt AND" +
                                  "	hoadon.xoa = 0" +
                                  " ORDER BY hoadon.oid";


            object[,] param1 = {{"makh", makh},
                                {"sohd", sohd},
                                {"thangkt", thangkt},
                                {"namkt", namkt}};

            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                         CreateParameters.ParamArray(param1));
        }

        /// <summary>
        /// Issues the reagents that each service row in dtDichVu uses for one mabn/makb visit on
        /// ngaykcb, all inside the caller's transaction. For each row it finds the reagents of that
        /// macls and scales their use by lanthu. It then draws the amount from the month's stock
        /// rows in the chosen order: each row drawn from gets its xuat raised and a matching
        /// psmauxn issue row dated ngaylv.
        /// </summary>
        public void Insert(string mabn, string makb,
                           DateTime ngaykcb, DateTime ngaylv,
                           String thangkt, String namkt,
                           DataTable dtDichVu, Boolean bMaMay,
                           NpgsqlTransaction transaction)
        {
            string SQLStatement;
            string sOrderByStatement;
            DataTable dtSource = new DataTable();

            //Mặc định
            sOrderByStatement = " ORDER BY oid ";

            //Xuất theo thứ tự từng mặt hàng
            //mahh,handung (ASC),oid
            String sXuatTheoHanDung = objSystem.GetSystem("xuattheohandung", conn);

            // When the setting is "1", rows are drawn by a key built from handung instead of by
            // oid. An empty handung gets '0'. Otherwise the part after '/' is left-padded to four
            // characters and passed through current.reverse, and the part before '/', padded to
            // two, is appended; oid breaks ties. For "7/12" the key is current.reverse('0012')
            // followed by '07'. Any other setting value keeps plain oid order.
            if (sXuatTheoHanDung.Trim().Equals("1"))
                sOrderByStatement = " ORDER BY CASE WHEN COALESCE(handung, '') = '' THEN '0' ELSE " +
                                    " (current.reverse(lpad(split_part(handung, '/', 2), 4, '0')) || lpad(split_part(handung, '/', 1), 2, '0')) END,oid ";

            // Each dtDichVu row must carry lanthu and macls, and also mamay when bMaMay is set.
            // All queries and writes below go through the caller's transaction, so they see the
            // updates made for earlier rows of the same call.
            foreach (DataRow dr in dtDichVu.Rows)
            {
                // The "0" prefix turns a null or empty lanthu into 0 and reads "3" as "03", which
                // is 3. A zero lanthu makes every need 0, which the walk below satisfies with a 0
                // draw from the first stock row. A negative value would become text such as "0-2"
                // and fail to parse, so lanthu must not be negative.
                Decimal lanthu = Decimal.Parse("0" + dr["lanthu"]);

                //Danh sách hóa chất có trong dịch vụ
                SQLStatement = " SELECT DISTINCT" +
                               "	chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh," +
                               "mauxn.somau*quidoi.mausd AS sdmau," +
                               "          :thangkt AS thangkt, :namkt AS namkt , mauxn.mamay " +
                               " FROM" +
                               "	    current.dmcls cls," +
                               "          current.quidoimau quidoi," +
                               "          current.chidinhcls chidinh," +
                               "          current.mauxn mauxn" +
                               " WHERE" +
                               "	chidinh.macls = cls.macls AND" +
                               "          cls.macls = mauxn.macls AND" +
                               "          mauxn.mahh = quidoi.mahh AND" +
                               "          chidinh.mabn = :mabn AND" +
                               "          chidinh.makb = :makb AND" +
                               "          chidinh.dath = 2 AND" +
                               "          chidinh.xoa = 0 AND" +
                               "          chidinh.ngaykcb = :ngaykcb AND" +
                               "          chidinh.macls = :macls " +
                               (bMaMay ? "          AND COALESCE(mauxn.mamay,'') = :mamay" : "") +
                               " ORDER BY chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh";

                // The query keeps only orders with dath = 2 and xoa = 0 for this visit, date and
                // macls, and returns each reagent once with sdmau = somau * mausd; somau 2 and
                // mausd 0.5 give 1. Only when bMaMay is set does the SQL carry the mamay filter,
                // so only that branch binds :mamay. COALESCE lets a null mauxn.mamay match a
                // service row whose mamay is null, because ToString on DBNull gives an empty
                // string.
                if (bMaMay)
                {
                    object[,] param1 = {{"mabn", mabn}, {"makb", makb},
                                        {"thangkt", thangkt}, {"namkt", namkt},
                                        {"ngaykcb", ngaykcb},
                                        {"macls", dr["macls"].ToString()}, {"mamay", dr["mamay"].ToString()}
                                       };

                    dtSource = NpgsqlHelper.ExecuteDataTable(transaction, CommandType.Text, SQLStatement,
                                                             CreateParameters.ParamArray(param1));
                }
                else
                {
                    object[,] param1 = {{"mabn", mabn}, {"makb", makb},
                                        {"thangkt", thangkt}, {"namkt", namkt},
                                        {"ngaykcb", ngaykcb},
                                        {"macls", dr["macls"].ToString()}
                                       };

                    dtSource = NpgsqlHelper.ExecuteDataTable(transaction, CommandType.Text, SQLStatement,
                                                             CreateParameters.ParamArray(param1));
                }

                foreach (DataRow drSource in dtSource.Rows)
                {
                    // The visit's need for this reagent is the query's sdmau times lanthu, for
                    // example 1 × 3 = 3. A null sdmau counts as 0 through the "0" prefix.
                    Decimal sdmau = Convert.ToDecimal("0" + drSource["sdmau"]) * lanthu;

                    //Danh sách hóa chất tồn kho (theo thứ tự giá vào)
                    object[,] param1 = new object[3, 2]{{"mahh",drSource["mahh"].ToString()},
                                                        {"thangkt",thangkt},
                                                        {"namkt",namkt}};

                    // Reads every stock row of this mahh in the period that still has toncuoi
                    // above zero, in the order chosen above. The rows are read once, so the walk
                    // below works from these toncuoi values and does not re-read after each
                    // update.
                    SQLStatement = " SELECT *" +
                                   " FROM current.pstonkhoxn" +
                                   " WHERE" +
                                   " mahh = :mahh AND" +
                                   "         thangkt = :thangkt AND" +
                                   "         namkt = :namkt AND" +
                                   "         toncuoi > 0 " +
                                   sOrderByStatement;

                    DataTable dtTonKho = NpgsqlHelper.ExecuteDataTable(transaction,
                                                                       CommandType.Text,
                                                                       SQLStatement,
                                                                       CreateParameters.ParamArray(param1));

                    param1 = null;
                    // Raises xuat on every stock row that shares mahh, dongiaxn, handung, solo and
                    // period with the row being drawn from, so rows that agree on all of these get
                    // the same increase. Null handung and solo compare as empty strings, which
                    // matches the ToString values bound from the stock row.
                    SQLStatement = " UPDATE current.pstonkhoxn" +
                                   " SET" +
                                   "    xuat = xuat + :xuat" +
                                   " WHERE" +
                                   " mahh = :mahh AND" +
                                   "         dongiaxn = :dongiaxn AND" +
                                   "         COALESCE(handung,'') = :handung AND" +
                                   "         COALESCE(solo,'') = :solo AND" +
                                   "         thangkt = :thangkt AND" +
                                   "         namkt = :namkt ";

                    // The need is drawn across stock rows in order. With a need of 10 and toncuoi
                    // of 4, 3 and 8, the first two rows are taken whole (10 → 6 → 3) and the third
                    // gives 3, so three psmauxn rows of 4, 3 and 3 are written. If the rows run
                    // out first, the loop just ends, and the remainder gets no stock update and no
                    // issue row.
                    Decimal soluong_xuat = sdmau;
                    foreach (DataRow drTonKho in dtTonKho.Rows)
                    {
                        Decimal toncuoi = Convert.ToDecimal("0" + drTonKho["toncuoi"]);
                        // A row that covers all of the remaining need gives exactly that amount,
                        // and the walk for this reagent stops there.
                        if (soluong_xuat <= toncuoi)
                        {
                            object[,] param2 = new object[7, 2]{{"xuat",soluong_xuat},
                                                                {"mahh",drTonKho["mahh"].ToString()},
                                                                {"dongiaxn",Convert.ToDecimal("0" + drTonKho["dongiaxn"])},
                                                                {"handung",drTonKho["handung"].ToString()},
                                                                {"solo",drTonKho["solo"].ToString()},
                                                                {"thangkt",thangkt},
                                                                {"namkt",namkt}};

                            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                                         CreateParameters.ParamArray(param2));

                            // macls, mahh and mamay come from the service query, while price,
                            // handung and solo come from the stock row drawn, so each issue row
                            // records the lot it came from. stt is written as 0, and lydo and
                            // taikhoan as empty strings.
                            String g_macls = drSource["macls"].ToString();
                            String g_mahh = drSource["mahh"].ToString();
                            String g_mamay = drSource["mamay"].ToString();
                            Decimal g_dongiaxn = Convert.ToDecimal("0" + drTonKho["dongiaxn"]);
                            String g_handung = drTonKho["handung"].ToString();
                            String g_solo = drTonKho["solo"].ToString();

                            //Tạo phiếu xuất kho
                            this.Insert(mabn, makb, g_macls, g_mahh, soluong_xuat, g_dongiaxn, thangkt, namkt, ngaylv,
                                        g_handung, "X", g_solo, 0, "", "", g_mamay, transaction);

                            break;
                        }
                        else
                        {
                            //Xử lý cập nhật phiếu xuất kho
                            object[,] param2 = new object[7, 2]{{"xuat",toncuoi},
                                                                {"mahh",drTonKho["mahh"].ToString()},
                                                                {"dongiaxn",Convert.ToDecimal("0" + drTonKho["dongiaxn"])},
                                                                {"handung",drTonKho["handung"].ToString()},
                                                                {"solo",drTonKho["solo"].ToString()},
                                                                {"thangkt",thangkt},
                                                                {"namkt",namkt}};

                            // A row too small for the remaining need is drained completely: its
                            // whole toncuoi is added to xuat and written as one issue row.
                            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                                         CreateParameters.ParamArray(param2));

                            String g_macls = drSource["macls"].ToString();
                            String g_mahh = drSource["mahh"].ToString();
                            String g_mamay = drSource["mamay"].ToString();
                            Decimal g_dongiaxn = Convert.ToDecimal("0" + drTonKho["dongiaxn"]);
                            String g_handung = drTonKho["handung"].ToString();
                            String g_solo = drTonKho["solo"].ToString();

                            //Tạo phiếu xuất kho
                            this.Insert(mabn, makb, g_macls, g_mahh, toncuoi, g_dongiaxn, thangkt, namkt, ngaylv,
                                        g_handung, "X", g_solo, 0, "", "", g_mamay, transaction);

                            // Whatever this row could not cover carries over to the next row.
                            soluong_xuat = soluong_xuat - toncuoi;

                            if (soluong_xuat <= 0)
                                break;
                        }
                    }
                }
            }
        }

        //Nhập/Xuất hóa chất khác (cách thức thực hiện tương tự như khi bỏ xung hóa chất có trong dịch vụ)
        public void InsertXuatKhac(string mabn, string makb,
                                   DateTime ngayhd,
                                   string lydo, string taikhoan,
                                   string thangkt, string namkt,
                                   DataTable dtDichVu)
        {
            // Issues each row of dtDichVu (mahh, soluong, dongia, handung, solo, stt) under one
            // mabn/makb, in a serializable transaction this method begins and commits itself, so a
            // failure on any row undoes all of them. Unlike the service path, the stock query here
            // also requires the stock row's dongiaxn, handung and solo to equal the document
            // row's. The walk therefore spreads only across rows that agree on all of those, and
            // the handung ordering matters only among them.
            string SQLStatement;
            string sOrderByStatement;

            //Mặc định
            sOrderByStatement = " ORDER BY oid ";

            // Under serializable isolation, PostgreSQL rejects this transaction with a
            // serialization failure when a concurrent transaction changed rows it depends on,
            // instead of applying both. Such a failure reaches the catch blocks below.
            NpgsqlTransaction transaction = ClsConnection.conn.BeginTransaction(IsolationLevel.Serializable);

            try
            {
                //Xuất theo thứ tự từng mặt hàng
                //mahh,handung (ASC),oid
                String sXuatTheoHanDung = objSystem.GetSystem("xuattheohandung", conn);

                if (sXuatTheoHanDung.Trim().Equals("1"))
                    sOrderByStatement = " ORDER BY CASE WHEN COALESCE(handung, '') = '' THEN '0' ELSE " +
                                        " (current.reverse(lpad(split_part(handung, '/', 2), 4, '0')) || lpad(split_part(handung, '/', 1), 2, '0')) END,oid ";

                foreach (DataRow drSource in dtDichVu.Rows)
                {
                    // Each value goes through the "0" prefix, so a null soluong, dongia or stt
                    // becomes 0. The parsed dongia selects the price of the stock rows, and stt is
                    // written to every psmauxn row this document row produces.
                    Decimal sdmau = Decimal.Parse("0" + drSource["soluong"]);
                    Decimal dongiaxn = Decimal.Parse("0" + drSource["dongia"]);
                    Decimal stt = Decimal.Parse("0" + drSource["stt"]);

                    //Danh sách hóa chất tồn kho (theo thứ tự giá vào)
                    object[,] param1 = new object[6, 2]{{"mahh",drSource["mahh"].ToString()},
                                                        {"thangkt",thangkt},
                                                        {"dongiaxn",dongiaxn},
                                                        {"handung",drSource["handung"].ToString()},
                                                        {"solo",drSource["solo"].ToString()},
                                                        {"namkt",namkt}
                                                       };

                    SQLStatement = " SELECT *" +
                                   " FROM current.pstonkhoxn" +
                                   " WHERE" +
                                   " mahh = :mahh AND" +
                                   "         thangkt = :thangkt AND" +
                                   "         namkt = :namkt AND" +
                                   "         dongiaxn = :dongiaxn AND" +
                                   "         COALESCE(handung,'') = :handung AND" +
                                   "         COALESCE(solo,'') = :solo AND" +
                                   "         toncuoi > 0 " +
                                   sOrderByStatement;

                    // Reads through this method's own transaction, so a later row for the same lot
                    // sees the xuat already raised for an earlier row.
                    DataTable dtTonKho = NpgsqlHelper.ExecuteDataTable(transaction,
                                                                       CommandType.Text,
                                                                       SQLStatement,
                                                                       CreateParameters.ParamArray(param1));

                    param1 = null;
                    SQLStatement = " UPDATE current.pstonkhoxn" +
                                   " SET" +
                                   "    xuat = xuat + :xuat" +
                                   " WHERE" +
                                   " mahh = :mahh AND" +
                                   "         dongiaxn = :dongiaxn AND" +
                                   "         COALESCE(handung,'') = :handung AND" +
                                   "         COALESCE(solo,'') = :solo AND" +
                                   "         thangkt = :thangkt AND" +
                                   "         namkt = :namkt ";

                    Decimal soluong_xuat = sdmau;
                    foreach (DataRow drTonKho in dtTonKho.Rows)
                    {
                        Decimal toncuoi = Convert.ToDecimal("0" + drTonKho["toncuoi"]);
                        if (soluong_xuat <= toncuoi)
                        {
                            object[,] param2 = new object[7, 2]{{"xuat",soluong_xuat},
                                                                {"mahh",drTonKho["mahh"].ToString()},
                                                                {"dongiaxn",Convert.ToDecimal("0" + drTonKho["dongiaxn"])},
                                                                {"handung",drTonKho["handung"].ToString()},
                                                                {"solo",drTonKho["solo"].ToString()},
                                                                {"thangkt",thangkt},
                                                                {"namkt",namkt}
                                                               };

                            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                                         CreateParameters.ParamArray(param2));

                            //Tạo hóa đơn xuất khác
                            String g_mahh = drSource["mahh"].ToString();
                            Decimal g_dongiaxn = Convert.ToDecimal("0" + drTonKho["dongiaxn"]);
                            String g_handung = drTonKho["handung"].ToString();
                            String g_solo = drTonKho["solo"].ToString();

                            // Unlike the service path, macls and mamay are written empty and
                            // ngayth is ngayhd, while stt comes from the document row and lydo and
                            // taikhoan from the arguments.
                            this.Insert(mabn, makb, "", g_mahh, soluong_xuat, g_dongiaxn, thangkt, namkt, ngayhd,
                                        g_handung, "X", g_solo, stt, lydo, taikhoan, "", transaction);

                            break;
                        }
                        else
                        {
                            //Xử lý cập nhật phiếu xuất kho
                            object[,] param2 = new object[7, 2]{{"xuat",toncuoi},
                                                                {"mahh",drTonKho["mahh"].ToString()},
                                                                {"dongiaxn",Convert.ToDecimal("0" + drTonKho["dongiaxn"])},
                                                                {"handung",drTonKho["handung"].ToString()},
                                                                {"solo",drTonKho["solo"].ToString()},
                                                                {"thangkt",thangkt},
                                                                {"namkt",namkt}
                                                               };

                            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                                         CreateParameters.ParamArray(param2));

                            //Tạo hóa đơn xuất khác
                            String g_mahh = drSource["mahh"].ToString();
                            Decimal g_dongiaxn = Convert.ToDecimal("0" + drTonKho["dongiaxn"]);
                            String g_handung = drTonKho["handung"].ToString();
                            String g_solo = drTonKho["solo"].ToString();

                            this.Insert(mabn, makb, "", g_mahh, toncuoi, g_dongiaxn, thangkt, namkt, ngayhd, g_handung,
                                        "X", g_solo, stt, lydo, taikhoan, "", transaction);

                            soluong_xuat = soluong_xuat - toncuoi;

                            if (soluong_xuat <= 0)
                                break;
                        }
                    }
                }

                // Commits only after every document row has been drawn and written.
                transaction.Commit();
            }
            catch (NpgsqlException ex)
            {
                transaction.Dispose();
                throw ex;
            }
            catch (Exception)
            {
                // Any other error, such as a parse failure on a document row, rolls back every
                // update and insert made so far and rethrows with the original stack.
                transaction.Rollback();
                transaction.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Returns true when psmauxn already holds an issue row (makb 'K', loaixn 'X') whose mabn
        /// equals sohd, which is the same key UpdateXuatKhac and DeleteXuatKhac delete by. EXISTS
        /// always yields one boolean; its text, "True" or "False", is parsed back into the result.
        /// </summary>
        public Boolean CheckSoHD(string sohd)
        {
            string SQLStatement = " SELECT EXISTS " +
                                  " (   " +
                                  "     SELECT * " +
                                  "     FROM current.psmauxn " +
                                  "     WHERE" +
                                  " mabn = :sohd AND makb = 'K' AND loaixn = 'X'  " +
                                  " )";

            Boolean Flag = false;

            try
            {
                object[,] param1 = new object[1, 2]{{"sohd",sohd}};

                Flag = Boolean.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, SQLStatement,
                                                                CreateParameters.ParamArray(param1)).ToString());
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return
                Flag;
        }

        /// <summary>
        /// Replaces a whole issue document in one serializable transaction held in the trans field.
        /// Its psmauxn rows are deleted, the stock effect of dtOld is reversed, and dtNew is then
        /// applied and written again. For one lot with 5 in dtOld and 8 in dtNew, xuat goes down by
        /// 5 and up by 8, a net rise of 3. The delete removes only makb 'K' rows while the inserts
        /// use the makb argument, so later updates and deletes find these rows only when makb is
        /// 'K'.
        /// </summary>
        public void UpdateXuatKhac(string mabn, string makb,
                                   DateTime ngayhd,
                                   string lydo, string taikhoan,
                                   string thangkt, string namkt,
                                   DataTable dtNew, DataTable dtOld)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                //Xóa hóa đơn xuất thuốc cũ
                String SQL_Statement = " DELETE FROM current.psmauxn" +
                                       " WHERE mabn = :sohd AND makb = 'K' AND loaixn = 'X' ";

                var colParams = new[]
                    {
                        new NpgsqlParameter("sohd", mabn),
                    };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, SQL_Statement, colParams);

                //Cập nhật tồn kho cũ
                String SQL_UpdateTonKho = " UPDATE current.pstonkhoxn" +
                                          " SET xuat = xuat + :xuat" +
                                          " WHERE" +
                                          "    mahh = :mahh AND" +
                                          "           dongia = :dongia AND" +
                                          "           COALESCE(handung,'') = :handung AND" +
                                          "           COALESCE(solo,'') = :solo AND" +
                                          "           thangkt = :thangkt AND" +
                                          "           namkt = :namkt ";

                //Còn tồn: thêm
                String SQL_Update_Them = " UPDATE current.pstonkhoxn" +
                                         " SET xuat = xuat - :xuat" +
                                         " WHERE" +
                                         "    mahh = :mahh AND" +
                                         "           dongia = :dongia AND" +
                                         "           COALESCE(handung,'') = :handung AND" +
                                         "           COALESCE(solo,'') = :solo AND" +
                                         "           thangkt = :thangkt AND" +
                                         "           namkt = :namkt ";

                // The old rows are reversed first, through SQL_Update_Them, which subtracts each
                // row's soluong from xuat of the lot with the same mahh, dongia, handung, solo and
                // period.
                foreach (DataRow dr in dtOld.Rows)
                {
                    String g_mahh = dr["mahh"].ToString();
                    String g_solo = dr["solo"].ToString();
                    String g_handung = dr["handung"].ToString();
                    Decimal g_soluong = Decimal.Parse("0" + dr["soluong"]);
                    Decimal g_dongia = Decimal.Parse("0" + dr["dongia"]);

                    object[,] param1 = new object[7, 2]{{"mahh",g_mahh},
                                                        {"dongia",g_dongia},
                                                        {"handung",g_handung},
                                                        {"solo",g_solo},
                                                        {"xuat",dr["soluong"]},
                                                        {"thangkt",thangkt},
                                                        {"namkt",namkt}};

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, SQL_Update_Them,
                                                 CreateParameters.ParamArray(param1));
                }

                //Thêm xuất khác
                foreach (DataRow dr in dtNew.Rows)
                {
                    String g_mahh = dr["mahh"].ToString();
                    String g_solo = dr["solo"].ToString();
                    String g_handung = dr["handung"].ToString();
                    Decimal g_soluong = Decimal.Parse("0" + dr["soluong"]);
                    Decimal g_dongia = Decimal.Parse("0" + dr["dongia"]);
                    Decimal g_thanhtien = Decimal.Parse("0" + dr["thanhtien"]);
                    Decimal sdmau = Decimal.Parse("0" + dr["soluong"]);
                    Decimal dongiaxn = Decimal.Parse("0" + dr["dongia"]);

                    int stt = int.Parse("0" + dr["stt"]);

                    object[,] param1 = new object[7, 2]{{"mahh",g_mahh},
                                                        {"dongia",g_dongia},
                                                        {"handung",g_handung},
                                                        {"solo",g_solo},
                                                        {"xuat",dr["soluong"]},
                                                        {"thangkt",thangkt},
                                                        {"namkt",namkt}};

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, SQL_UpdateTonKho,
                                                 CreateParameters.ParamArray(param1));

                    // Each new row is written with its own stt, with dongia from dtNew as dongiaxn
                    // and with ngayhd as ngayth. Because the delete ran first, these inserts are
                    // not removed by it.
                    this.Insert(mabn, makb, "", g_mahh, sdmau, dongiaxn, thangkt, namkt, ngayhd, g_handung, "X", g_solo,
                                stt, lydo, taikhoan, "", trans);
                }

                trans.Commit();
            }
            catch (NpgsqlException err)
            {
                // On a database error, the delete and every stock change are rolled back together.
                // The finally block then disposes the transaction.
                trans.Rollback();
                throw err;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Removes a whole issue document in one serializable transaction. It deletes the
        /// document's makb 'K' rows by number, subtracts each dtDelete row's soluong from xuat of
        /// the matching lot and writes a log entry, so the log entry exists only if the stock
        /// change commits. The amounts given back are taken from dtDelete and not from the deleted
        /// rows. GetXuatKhac returns columns with the names read here.
        /// </summary>
        public void DeleteXuatKhac(string mabn,
                                   DateTime ngayhd,
                                   string taikhoan, string tenmay,
                                   string thangkt, string namkt,
                                   DataTable dtDelete)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                //Xóa hóa đơn xuất thuốc cũ
                String SQL_Statement = " DELETE FROM current.psmauxn" +
                                       " WHERE mabn = :sohd AND makb = 'K' AND loaixn = 'X' ";

                var colParams = new[]
                    {
                        new NpgsqlParameter("sohd", mabn),
                    };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, SQL_Statement, colParams);

                //Cập nhật tồn kho cũ
                String SQL_UpdateTonKho = " UPDATE current.pstonkhoxn" +
                                          " SET xuat = xuat - :xuat" +
                                          " WHERE" +
                                          "    mahh = :mahh AND" +
                                          "           dongia = :dongia AND" +
                                          "           COALESCE(handung,'') = :handung AND" +
                                          "           COALESCE(solo,'') = :solo AND" +
                                          "           thangkt = :thangkt AND" +
                                          "           namkt = :namkt ";

                foreach (DataRow dr in dtDelete.Rows)
                {
                    String g_mahh = dr["mahh"].ToString();
                    String g_solo = dr["solo"].ToString();
                    String g_handung = dr["handung"].ToString();
                    Decimal g_soluong = Decimal.Parse("0" + dr["soluong"]);
                    Decimal g_dongia = Decimal.Parse("0" + dr["dongia"]);

                    object[,] param1 = new object[7, 2]{{"mahh",g_mahh},
                                                        {"dongia",g_dongia},
                                                        {"handung",g_handung},
                                                        {"solo",g_solo},
                                                        {"xuat",dr["soluong"]},
                                                        {"thangkt",thangkt},
                                                        {"namkt",namkt}};

                    // Lowers xuat by soluong for the lot matched by mahh, dongia, handung, solo
                    // and period. With xuat 12 and soluong 5, the row ends at 7.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, SQL_UpdateTonKho,
                                                 CreateParameters.ParamArray(param1));
                }

                //Ghi nhật ký
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa phiếu xuất khác", "", "", "", "", "5",
                                        "Hóa đơn: [" + mabn + "]; Ngày lập: " + ngayhd.ToString("dd/MM/yyyy"),
                                        trans);

                // The log entry is written through trans before this commit. Its text carries the
                // document number and ngayhd formatted as day/month/year.
                trans.Commit();
            }
            catch (NpgsqlException err)
            {
                trans.Rollback();
                throw err;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Marks a visit's psmotaxn rows (matched by mabn, makb and ngaykcb) with xuatkho = 1 and
        /// then issues each reagent in dtHoaChat by its sdmau. It uses the caller's transaction, so
        /// the flag and the stock changes commit or roll back together. There is no service lookup
        /// and no lanthu factor: sdmau is used as given.
        /// </summary>
        public void DuyetXuatKho(string mabn, string makb,
                                 DateTime ngaykcb, DateTime ngaylv,
                                 String thangkt, String namkt,
                                 DataTable dtHoaChat,
                                 NpgsqlTransaction transaction)
        {
            //Cập nhật duyệt xuất kho thành công
            string SQLStatement = " UPDATE current.psmotaxn " +
                                  " SET xuatkho = 1 " +
                                  " WHERE mabn = :mabn AND makb = :makb AND ngaykcb = :ngaykcb ";

            object[,] param1 = {{"mabn", mabn},
                                {"makb", makb},
                                {"ngaykcb", ngaykcb}};

            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                         CreateParameters.ParamArray(param1));

            //Cập nhật xuất hóa chất vào bảng PsMauXN

            foreach (DataRow drSource in dtHoaChat.Rows)
            {
                // GetHoaChat(ngayxn) returns the columns read here (sdmau, mahh, macls) under the
                // same names. A null sdmau becomes 0.
                Decimal sdmau = Convert.ToDecimal("0" + drSource["sdmau"]);

                //Danh sách hóa chất tồn kho (theo thứ tự giá vào)
                object[,] param2 = new object[3, 2]{{"mahh",drSource["mahh"].ToString()},
                                                    {"thangkt",thangkt},
                                                    {"namkt",namkt}};

                // The query has no ORDER BY, and PostgreSQL then returns rows in no fixed order,
                // so which lot is drawn first can vary, and the xuattheohandung setting plays no
                // part on this path.
                SQLStatement = " SELECT *" +
                               " FROM current.pstonkhoxn" +
                               " WHERE" +
                               " mahh = :mahh AND" +
                               "         thangkt = :thangkt AND" +
                               "         namkt = :namkt AND" +
                               "         toncuoi > 0 ";

                DataTable dtTonKho = NpgsqlHelper.ExecuteDataTable(transaction,
                                                                   CommandType.Text,
                                                                   SQLStatement,
                                                                   CreateParameters.ParamArray(param2));

                param2 = null;
                SQLStatement = " UPDATE current.pstonkhoxn" +
                               " SET" +
                               "    xuat = xuat + :xuat" +
                               " WHERE" +
                               " mahh = :mahh AND" +
                               "         dongiaxn = :dongiaxn AND" +
                               "         COALESCE(handung,'') = :handung AND" +
                               "         COALESCE(solo,'') = :solo AND" +
                               "         thangkt = :thangkt AND" +
                               "         namkt = :namkt ";

                // The draw walk is the same as in the Insert overload: rows are taken whole until
                // one covers the rest.
                Decimal soluong_xuat = sdmau;
                foreach (DataRow drTonKho in dtTonKho.Rows)
                {
                    Decimal toncuoi = Convert.ToDecimal("0" + drTonKho["toncuoi"]);
                    if (soluong_xuat <= toncuoi)
                    {
                        object[,] param3 = new object[7, 2]{{"xuat",soluong_xuat},
                                                            {"mahh",drTonKho["mahh"].ToString()},
                                                            {"dongiaxn",Convert.ToDecimal("0" + drTonKho["dongiaxn"])},
                                                            {"handung",drTonKho["handung"].ToString()},
                                                            {"solo",drTonKho["solo"].ToString()},
                                                            {"thangkt",thangkt},
                                                            {"namkt",namkt}};

                        NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                                     CreateParameters.ParamArray(param3));

                        // Issue rows here take macls and mahh from dtHoaChat and price and handung
                        // from the stock row, but solo and mamay are written empty even though the
                        // stock update matched the lot's solo.
                        String g_macls = drSource["macls"].ToString();
                        String g_mahh = drSource["mahh"].ToString();
                        Decimal g_dongiaxn = Convert.ToDecimal("0" + drTonKho["dongiaxn"]);
                        String g_handung = drTonKho["handung"].ToString();

                        //Tạo phiếu xuất kho (chi phí xét nghiệm)
                        this.Insert(mabn, makb, g_macls, g_mahh, soluong_xuat, g_dongiaxn, thangkt, namkt, ngaylv,
                                    g_handung, "X", "", 0, "", "", "", transaction);

                        break;
                    }
                    else
                    {
                        //Xử lý cập nhật phiếu xuất kho
                        object[,] param3 = new object[7, 2]{{"xuat",toncuoi},
                                                            {"mahh",drTonKho["mahh"].ToString()},
                                                            {"dongiaxn",Convert.ToDecimal("0" + drTonKho["dongiaxn"])},
                                                            {"handung",drTonKho["handung"].ToString()},
                                                            {"solo",drTonKho["solo"].ToString()},
                                                            {"thangkt",thangkt},
                                                            {"namkt",namkt}};

                        NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SQLStatement,
                                                     CreateParameters.ParamArray(param3));

                        String g_macls = drSource["macls"].ToString();
                        String g_mahh = drSource["mahh"].ToString();
                        Decimal g_dongiaxn = Convert.ToDecimal("0" + drTonKho["dongiaxn"]);
                        String g_handung = drTonKho["handung"].ToString();

                        //Tạo phiếu xuất kho (chi phí xét nghiệm)
                        this.Insert(mabn, makb, g_macls, g_mahh, toncuoi, g_dongiaxn, thangkt, namkt, ngaylv,
                                    g_handung, "X", "", 0, "", "", "", transaction);

                        soluong_xuat = soluong_xuat - toncuoi;

                        if (soluong_xuat <= 0)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether the month's stock can cover every reagent the visit's services need. It
        /// runs the same draw walk as the Insert overload without any writes, reading on conn and
        /// not in a transaction. Its order query uses dath != 1, with no xoa test and no DISTINCT,
        /// so it can count orders and repeated reagent rows that the issuing query skips, since
        /// that query requires dath = 2 and xoa = 0 and uses DISTINCT.
        /// </summary>
        public Boolean CheckHoaChat(string mabn, string makb,
                                    string thangkt, string namkt,
                                    DateTime ngaykcb, DataTable dtDichVu,
                                    Boolean bMaMay)
        {
            string SQLStatement;
            DataTable dtSource = new DataTable();

            Boolean kq = true;

            foreach (DataRow dr in dtDichVu.Rows)
            {
                // lanthu, macls and mamay come from the service row. A null lanthu becomes 0, and
                // a null mamay becomes an empty string.
                Decimal lanthu = Decimal.Parse("0" + dr["lanthu"]);
                String g_macls = dr["macls"].ToString();
                String g_mamay = dr["mamay"].ToString();

                //Danh sách hóa chất có trong dịch vụ
                SQLStatement = " SELECT" +
                               "	chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh," +
                               "mauxn.somau*quidoi.mausd AS sdmau," +
                               "          :thangkt AS thangkt, :namkt AS namkt " +
                               " FROM" +
                               "	    current.dmcls cls," +
                               "          current.quidoimau quidoi," +
                               "          current.chidinhcls chidinh," +
                               "          current.mauxn mauxn" +
                               " WHERE" +
                               "	chidinh.macls = cls.macls AND" +
                               "          cls.macls = mauxn.macls AND" +
                               "          mauxn.mahh = quidoi.mahh AND" +
                               "          chidinh.mabn = :mabn AND" +
                               "          chidinh.makb = :makb AND" +
                               "          chidinh.dath != 1 AND chidinh.ngaykcb = :ngaykcb AND" +
                               "          chidinh.macls = :macls " +
                               (bMaMay ? "          AND COALESCE(mauxn.mamay,'') = :mamay" : "") +
                               " ORDER BY chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh";

                if (bMaMay)
                {
                    object[,] param1 = {{"mabn", mabn}, {"makb", makb},
                                        {"thangkt", thangkt}, {"namkt", namkt},
                                        {"ngaykcb", ngaykcb},
                                        {"macls", g_macls}, {"mamay", g_mamay}
                                       };

                    dtSource = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQLStatement,
                                                             CreateParameters.ParamArray(param1));
                }
                else
                {
                    object[,] param1 = {{"mabn", mabn}, {"makb", makb},
                                        {"thangkt", thangkt}, {"namkt", namkt},
                                        {"ngaykcb", ngaykcb},
                                        {"macls", g_macls}
                                       };

                    dtSource = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQLStatement,
                                                             CreateParameters.ParamArray(param1));
                }

                foreach (DataRow drSource in dtSource.Rows)
                {
                    // The need is scaled by lanthu, as in the Insert overload. Each reagent is
                    // checked against the full stock on its own, so two services needing the same
                    // mahh are not added together.
                    Decimal sdmau = Convert.ToDecimal("0" + drSource["sdmau"]) * lanthu;

                    //Danh sách hóa chất tồn kho (theo thứ tự giá vào)
                    object[,] param1 = new object[3, 2]{{"mahh",drSource["mahh"].ToString()},
                                                        {"thangkt",thangkt},
                                                        {"namkt",namkt}};

                    SQLStatement = " SELECT *" +
                                   " FROM current.pstonkhoxn" +
                                   " WHERE" +
                                   " mahh = :mahh AND" +
                                   "         thangkt = :thangkt AND" +
                                   "         namkt = :namkt AND" +
                                   "         toncuoi > 0 ";

                    DataTable dtTonKho = NpgsqlHelper.ExecuteDataTable(conn,
                                                                       CommandType.Text,
                                                                       SQLStatement,
                                                                       CreateParameters.ParamArray(param1));

                    // A need of 5 against toncuoi 4 then 8 leaves 1 after the first row; the
                    // second row covers it and sets the marker -1. A need of 10 against 4 and 3
                    // ends the loop at 3, which fails the check. A need of 0 passes even when
                    // there are no stock rows.
                    Decimal soluong_xuat = sdmau;
                    foreach (DataRow drTonKho in dtTonKho.Rows)
                    {
                        Decimal toncuoi = Convert.ToDecimal("0" + drTonKho["toncuoi"]);
                        if (soluong_xuat <= toncuoi)
                        {
                            soluong_xuat = -1;
                            break;
                        }
                        else
                        {
                            soluong_xuat = soluong_xuat - toncuoi;

                            if (soluong_xuat < 0)
                            {
                                kq = false;
                                break;
                            }
                        }
                    }

                    // Any uncovered remainder makes the result false and stops checking this
                    // service's other reagents. Later service rows are still queried, but none of
                    // them can set the result back to true.
                    if (soluong_xuat > 0)
                    {
                        kq = false;
                        break;
                    }
                }
            }

            return kq;
        }

        /// <summary>
        /// Lists the reagents of all a visit's orders that have dath != 1 and xoa = 0, with names,
        /// per-use sdmau, the order type name and tongcong, the sum of toncuoi for that mahh in the
        /// period. The inner join to that sum leaves out a reagent with no stock row at all in the
        /// period, instead of showing it with a null total.
        /// </summary>
        public DataTable GetHoaChat(string mabn, string makb, string thangkt, string namkt)
        {
            dt = new DataTable();

            object[,] param1 = {{"mabn", mabn},
                                {"makb", makb},
                                {"thangkt", thangkt},
                                {"namkt", namkt}};

            string SQL_Statement = " SELECT DISTINCT" +
                                   "	chidinh.mabn,chidinh.makb,mauxn.macls,cls.tencls,mauxn.mahh,thuoc.tenhh," +
                                   "          mauxn.somau*quidoi.mausd AS sdmau,tonkho.tongcong,loaicls.tenloai" +
                                   " FROM" +
                                   "	    current.dmcls cls" +
                                   "  LEFT JOIN current.dmloaicls loaicls" +
                                   "                                           ON cls.maloai = loaicls.maloai," +
                                   "          current.quidoimau quidoi" +
                                   "  LEFT JOIN current.dmthuoc thuoc" +
                                   "                   ON quidoi.mahh = thuoc.mahh," +
                                   "          current.chidinhcls chidinh," +
                                   "          current.mauxn mauxn," +
                                   "          (" +
                                   "               SELECT mahh,sum(toncuoi) AS tongcong" +
                                   "                FROM current.pstonkhoxn" +
                                   "               WHERE   thangkt = :thangkt AND" +
                                   "                       namkt = :namkt" +
                                   "               GROUP BY mahh" +
                                   "           ) tonkho" +
                                   " WHERE" +
                                   "	chidinh.mabn = :mabn AND" +
                                   "          chidinh.makb = :makb AND" +
                                   "          chidinh.macls = cls.macls AND" +
                                   "          cls.macls = mauxn.macls AND" +
                                   "          mauxn.mahh = quidoi.mahh AND" +
                                   "          quidoi.mahh = tonkho.mahh AND" +
                                   "          chidinh.dath != 1 AND" +
                                   "          chidinh.xoa = 0" +
                                   " ORDER BY chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh";

            dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQL_Statement,
                                               CreateParameters.ParamArray(param1));

            return
                dt;
        }

        /// <summary>
        /// Lists reagent needs for every psmotaxn row whose xuatkho is still 0 or null and whose
        /// ngayxn falls on the given day. Both sides are cast to date, so the time of day is
        /// ignored. Rows without a reagent definition are dropped by the mahh test. sdmau is somau
        /// * mausd with no lanthu factor, and each row carries sngaykcb as text and a chon column
        /// set to true.
        /// </summary>
        public DataTable GetHoaChat(DateTime ngayxn)
        {
            //Chưa xuất kho
            DataTable tbl = new DataTable();

            string SQL_Statement = " SELECT " +
                                   "	xn.mabn,xn.makb,xn.macls,xn.ngaykcb,mauxn.mahh,th.tenhh,th.dvt,mauxn.somau," +
                                   "          mauxn.somau* qd.mausd AS sdmau,kho.diengiai," +
                                   "          to_char(xn.ngaykcb,'dd/MM/yyyy HH24:mi:ss') AS sngaykcb,true AS chon" +
                                   " FROM" +
                                   "     current.psmotaxn xn" +
                                   "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn" +
                                   "           LEFT JOIN current.dmcls cls ON xn.macls = cls.macls" +
                                   "           LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                                   "           LEFT JOIN current.psdangky dk ON xn.mabn = dk.mabn AND xn.makb = dk.makb AND COALESCE(dk.xoa, 0) = 0" +
                                   "           LEFT JOIN current.mauxn mauxn ON xn.macls = mauxn.macls" +
                                   "           LEFT JOIN current.quidoimau qd ON mauxn.mahh = qd.mahh" +
                                   "           LEFT JOIN current.dmthuoc th ON mauxn.mahh = th.mahh" +
                                   "           LEFT JOIN current.dmkhoql kho ON th.khoql = kho.khoql" +
                                   " WHERE" +
                                   "    COALESCE(xn.xuatkho, 0) = 0 AND" +
                                   "           xn.ngayxn::date = :ngayxn::date AND" +
                                   "           COALESCE(mauxn.mahh, '') != ''" +
                                   " ORDER BY mauxn.mahh";

            object[,] param1 = {{"ngayxn", ngayxn}};

            try
            {
                tbl = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQL_Statement,
                                                    CreateParameters.ParamArray(param1));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return
                tbl;
        }

        /// <summary>
        /// Builds the stock card lines of a period from psmauxn. Receipts (loaixn 'N') and issues
        /// (loaixn 'X' with sdmau &gt; 0) are summed per document, party, mahh, day and price,
        /// joined with UNION ALL and sorted by mahh, ngayth and makh. Both halves drop rows whose
        /// ngayth is null or not after a fixed cutoff date, because a null is replaced by that
        /// cutoff and the test is strictly greater. ton is always a numeric 0.
        /// </summary>
        public DataTable GetTheKho(string thangkt, string namkt)
        {
            //UNION: Nhập,Xuất khác,Xuất chuyển
            string SQLStatement = " SELECT * " +
                                  " FROM " +
                                  "      (" +
                                  "           SELECT " +
                                  "	hoadon.mabn AS sohd,hoadon.macls AS makh," +
                                  "                   hoadon.mahh,hoadon.ngayth,'[NHẬP KHO]' || NHAP.diengiai AS tenkh," +
                                  "                   hoadon.dongiaxn,hoadon.loaixn, CAST(000000000000 AS NUMERIC) AS ton," +
                                  "                   SUM(hoadon.sdmau) AS soluong" +
                                  "           FROM " +
                                  "	current.psmauxn hoadon" +
                                  "                   LEFT JOIN" +
                                  "                   (" +
                                  "                       SELECT khocp,diengiai" +
                                  "                       FROM current.dmkhocp" +
                                  "                   ) NHAP" +
                                  "                   ON hoadon.macls = NHAP.khocp" +
                                  "           WHERE" +
                                  "	hoadon.thangkt = :thangkt AND" +
                                  "                   hoadon.namkt = :namkt AND" +
                                  "                   hoadon.loaixn = 'N' AND" +
                                  "                   COALESCE(hoadon.ngayth,to_date('01/01/2000','DD/MM/YYYY')) > to_date('01/01/2000','DD/MM/YYYY')" +
                                  "           GROUP BY hoadon.mabn,hoadon.macls,hoadon.mahh,hoadon.ngayth,tenkh,hoadon.dongiaxn,hoadon.loaixn,ton" +
                                  "           UNION ALL" +
                                  "           SELECT " +
                                  "	sohd,makh,mahh,ngayth,tenkh,dongiaxn,loaixn,ton," +
                                  "                   sum(soluong) AS soluong" +
                                  "           FROM (   " +
                                  "          SELECT " +
                                  "	CASE WHEN hoadon.makb = 'K' THEN hoadon.mabn ELSE CAST('' AS TEXT) END AS sohd," +
                                  "                  CASE WHEN hoadon.makb = 'X' THEN hoadon.macls ELSE CASE WHEN hoadon.makb = 'K' THEN '' ELSE hoadon.mabn END END AS makh," +
                                  "                  hoadon.mahh,hoadon.ngayth," +
                                  "                   CASE" +
                                  "                       WHEN hoadon.makb = 'X' THEN '[XUẤT ĐIỀU VỀ] ' || khocp.diengiai" +
                                  "                       WHEN hoadon.makb = 'K' THEN 'Xuất khác'" +
                                  "                       ELSE XUAT.hoten " +
                                  "                   END AS tenkh," +
                                  "                   hoadon.dongiaxn,hoadon.loaixn, CAST(000000000000 AS NUMERIC) AS ton," +
                                  "                   SUM(hoadon.sdmau) AS soluong" +
                                  "           FROM	current.psmauxn hoadon" +
                                  "                   LEFT JOIN" +
                                  "                   (" +
                                  "                       SELECT mabn,(holot || ' ' || ten) AS hoten" +
                                  "                       FROM current.dmbenhnhan" +
                                  "                   ) XUAT" +
                                  "                   ON hoadon.mabn = XUAT.mabn" +
                                  "                   LEFT JOIN current.dmkhocp khocp ON hoadon.macls = khocp.khocp" +
                                  "           WHERE	" +
                                  "	hoadon.thangkt = :thangkt AND" +
                                  "                   hoadon.namkt = :namkt AND" +
                                  "                   hoadon.loaixn = 'X' AND sdmau > 0 AND" +
                                  "                   COALESCE(hoadon.ngayth,to_date('01/01/2000','DD/MM/YYYY')) > to_date('01/01/2000','DD/MM/YYYY')" +
                                  "           GROUP BY hoadon.mabn,hoadon.makb,hoadon.macls,hoadon.mahh,hoadon.ngayth,tenkh,hoadon.dongiaxn,hoadon.loaixn,ton" +
                                  "           ) tam" +
                                  "           GROUP BY sohd,makh,mahh,ngayth,tenkh,dongiaxn,loaixn,ton" +
                                  "       ) ketqua" +
                                  " ORDER BY mahh,ngayth,makh ASC ";

            dt = new DataTable();

            try
            {
                object[,] param1 = {{"thangkt", thangkt}, {"namkt", namkt}};

                // In the issue half, makb 'K' rows show mabn as sohd, an empty makh and the fixed
                // text 'Xuất khác'. makb 'X' rows show macls as makh with the dmkhocp text, and
                // all other rows show mabn as makh with the dmbenhnhan name. The outer GROUP BY
                // merges inner groups that end up with the same output: two makb 'X' rows with
                // different mabn but the same macls, mahh, day and price give one line with their
                // sdmau added. A receipt's tenkh is null when diengiai is null, because || with
                // null yields null.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQLStatement,
                                                   CreateParameters.ParamArray(param1));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return
                dt;
        }

        /// <summary>
        /// Builds stock card lines for one mahh. Receipts show mabn as sohd and macls as makh.
        /// Issues show an empty sohd, mabn as makh and the dmbenhnhan name, whatever their makb is.
        /// dongiaxn and ton are constant zeros, so lines are not split by price, and there is no
        /// ngayth cutoff. The outer GROUP BY adds up issues with different macls for the same mabn
        /// and day, and UNION, unlike UNION ALL, drops lines that are identical.
        /// </summary>
        public DataTable GetTheKho(string mahh, string thangkt, string namkt)
        {
            //UNION: Nhập,Xuất khác,Xuất chuyển
            string SQLStatement = " SELECT * " +
                                  " FROM " +
                                  "      (" +
                                  "           SELECT " +
                                  "	hoadon.mabn AS sohd,hoadon.macls AS makh," +
                                  "                   hoadon.mahh,hoadon.ngayth,NHAP.diengiai AS tenkh," +
                                  "                   0.000000 AS dongiaxn,hoadon.loaixn, 000000000000.00 AS ton," +
                                  "                   SUM(hoadon.sdmau) AS soluong" +
                                  "           FROM " +
                                  "	current.psmauxn hoadon" +
                                  "                   LEFT JOIN" +
                                  "                   (" +
                                  "                       SELECT khocp,diengiai" +
                                  "                       FROM current.dmkhocp" +
                                  "                   ) NHAP" +
                                  "                   ON hoadon.macls = NHAP.khocp" +
                                  "           WHERE" +
                                  "	hoadon.thangkt = :thangkt AND" +
                                  "                   hoadon.namkt = :namkt AND" +
                                  "                   loaixn = 'N' AND" +
                                  "                   hoadon.mahh = :mahh" +
                                  "           GROUP BY hoadon.mabn,hoadon.macls,hoadon.mahh,hoadon.ngayth,tenkh,hoadon.loaixn,ton" +
                                  "           UNION" +
                                  "           SELECT " +
                                  "	sohd,makh,mahh,ngayth,tenkh,dongiaxn,loaixn,ton," +
                                  "                   sum(soluong) AS soluong" +
                                  "           FROM (" +
                                  "          SELECT " +
                                  "	CAST('' AS TEXT) AS sohd,hoadon.mabn AS makh,hoadon.mahh,hoadon.ngayth,XUAT.hoten AS tenkh," +
                                  "                   0 AS dongiaxn,hoadon.loaixn, 000000000000 AS ton," +
                                  "                   SUM(hoadon.sdmau) AS soluong" +
                                  "           FROM        current.psmauxn hoadon" +
                                  "                   LEFT JOIN" +
                                  "                   (" +
                                  "                       SELECT mabn,(holot || ' ' || ten) AS hoten" +
                                  "                       FROM current.dmbenhnhan" +
                                  "                   ) XUAT" +
                                  "                   ON hoadon.mabn = XUAT.mabn" +
                                  "           WHERE	" +
                                  "	hoadon.thangkt = :thangkt AND" +
                                  "                   hoadon.namkt = :namkt AND" +
                                  "                   loaixn = 'X' AND" +
                                  "                   hoadon.mahh = :mahh AND sdmau > 0" +
                                  "           GROUP BY hoadon.mabn,hoadon.macls,hoadon.mahh,hoadon.ngayth,tenkh,hoadon.loaixn,ton" +
                                  "           ) tam" +
                                  "           GROUP BY sohd,makh,mahh,ngayth,tenkh,dongiaxn,loaixn,ton" +
                                  "       ) ketqua" +
                                  " ORDER BY mahh,ngayth,makh ASC ";

            dt = new DataTable();

            try
            {
                object[,] param1 = {{"thangkt", thangkt}, {"namkt", namkt},{"mahh",mahh}};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQLStatement,
                                                   CreateParameters.ParamArray(param1));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return
                dt;
        }

        //daKham: true(đã khám),false(đang khám)
        public DataTable GetHoaChat(string mabn, string makb,
                                    string thangkt, string namkt,
                                    Boolean dakham)
        {
            // Only dakham set to false runs a query; true returns the empty DataTable created
            // here, which has no columns.
            dt = new DataTable();

            object[,] param1 = {{"mabn", mabn},
                                {"makb", makb},
                                {"thangkt", thangkt},
                                {"namkt", namkt}};
            string SQL_Statement = "";

            if (dakham == false)
            {
                // Lists every reagent row of the visit's orders with dath != 1, with no DISTINCT,
                // no xoa test and no date filter, and echoes thangkt and namkt as columns. sdmau
                // is the amount for a single use, with no lanthu factor.
                SQL_Statement = " SELECT" +
                                "	chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh," +
                                "mauxn.somau*quidoi.mausd AS sdmau," +
                                "          :thangkt AS thangkt, :namkt AS namkt " +
                                " FROM" +
                                "	    current.dmcls cls," +
                                "          current.quidoimau quidoi," +
                                "          current.chidinhcls chidinh," +
                                "          current.mauxn mauxn" +
                                " WHERE" +
                                "	chidinh.macls = cls.macls AND" +
                                "          cls.macls = mauxn.macls AND" +
                                "          mauxn.mahh = quidoi.mahh AND" +
                                "          chidinh.mabn = :mabn AND" +
                                "          chidinh.makb = :makb AND" +
                                "          chidinh.dath != 1 " +
                                " ORDER BY chidinh.mabn,chidinh.makb,mauxn.macls,mauxn.mahh";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQL_Statement,
                                                   CreateParameters.ParamArray(param1));
            }

            return
                dt;
        }

        /// <summary>
        /// Lists every makb 'K' issue row of the period line by line, ordered by ngayth, document
        /// number and stt, with thanhtien = sdmau × dongiaxn (2.5 × 40 = 100). The aliases sohd,
        /// soluong, dongia, thanhtien, mahh, solo, handung and stt are the column names that
        /// UpdateXuatKhac and DeleteXuatKhac read from their tables.
        /// </summary>
        public DataTable GetXuatKhac(string thangkt, string namkt)
        {
            //ngayth: ngày lập
            String SQLStatement = " SELECT " +
                                  "	mauxn.mabn AS sohd,mauxn.ngayth AS ngaylap,mauxn.taikhoan,mauxn.dongiaxn AS dongia," +
                                  "          mauxn.lydo,mauxn.stt," +
                                  "          th.tenhh,quidoi.dvt," +
                                  "          mauxn.mahh,mauxn.sdmau AS soluong,mauxn.sdmau* mauxn.dongiaxn AS thanhtien,mauxn.solo,mauxn.handung" +
                                  " FROM 	current.psmauxn mauxn" +
                                  "          LEFT JOIN current.dmthuoc th ON mauxn.mahh = th.mahh" +
                                  "          LEFT JOIN current.quidoimau quidoi ON mauxn.mahh = quidoi.mahh" +
                                  " WHERE 	mauxn.loaixn = 'X' AND" +
                                  "          mauxn.makb = 'K' AND" +
                                  "          mauxn.thangkt = :thangkt AND" +
                                  "          mauxn.namkt = :namkt" +
                                  " ORDER BY mauxn.ngayth,mauxn.mabn,mauxn.stt";


            dt = new DataTable();

            try
            {
                object[,] param1 = {{"thangkt", thangkt}, {"namkt", namkt}};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, SQLStatement,
                                                   CreateParameters.ParamArray(param1));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return
                dt;
        }

        /// <summary>
        /// Returns the next issue number for a machine name and month, in the form tenmay, '.', a
        /// five-digit counter, '/', thangkt. The query looks at makb 'K' rows of the period whose
        /// text before the first '.' equals tenmay and whose text after the first '/' equals
        /// thangkt. From each it takes the five characters after the '.', and keeps the largest as
        /// text; zero padding makes text order match number order.
        /// </summary>
        public String GetMaxSoHD(string tenmay, string thangkt, string namkt)
        {
            string SQL_Statement = " SELECT " +
                                   "	max(substr(mabn,position('.' in mabn) + 1,5))" +
                                   " FROM " +
                                   "	current.psmauxn" +
                                   " WHERE " +
                                   "	(CASE WHEN position('.' in mabn) > 1 THEN substr(mabn,1,position('.' in mabn) - 1) END) = :tenmay AND" +
                                   "          position('.' in mabn) > 1 AND" +
                                   "          substr(mabn,position('/' in mabn) + 1,char_length(mabn)-position('.' in mabn)) = :thangkt AND" +
                                   "          thangkt = :thangkt AND" +
                                   "          namkt = :namkt AND makb = 'K'";

            string SoHD = "00001";

            try
            {
                object[,] param1 = new object[3, 2]{{"tenmay", tenmay},
                                                    {"thangkt", thangkt},
                                                    {"namkt", namkt}};

                SoHD = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, SQL_Statement,
                                                  CreateParameters.ParamArray(param1)).ToString();

                // With tenmay "M1", thangkt "03" and a largest counter of "00041", the result is
                // "M1.00042/03". When no row matches, max is NULL; if the helper hands that back
                // as DBNull, ToString gives "", the "0" prefix parses it as 0 and the first number
                // becomes "M1.00001/03".
                decimal SoHDOld = decimal.Parse("0" + SoHD);
                SoHDOld = SoHDOld + 1;
                SoHD = SoHDOld.ToString();
                SoHD = tenmay + "." + SoHD.PadLeft(5, '0') + "/" + thangkt;
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return
                SoHD;
        }
    }
}
