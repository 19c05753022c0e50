/*
 * Records and reverses document postings in PostgreSQL. Each write method opens a serializable
 * transaction on the shared connection, writes or marks one chungtu row, then loops over a
 * caller-supplied DataTable to write per-row lines and move the xuat counter of matching
 * pstonkhoxn or pstonKhoxq rows. Methods come in pairs: a pstonkhoxn path that also keeps psmauxn,
 * and a pstonKhoxq path that also keeps pshdxncls. Updates and deletes set xoa = 1 instead of
 * removing rows, and subtract old quantities before adding new ones. The rest are chungtu queries,
 * a generator for the next sohd, and two routines that undo pshdxncls postings.
 */
using System;
using Npgsql;
using System.Data;
using LibraryApp;
namespace LORDELIX.DALCLS.DataAdapter
{    public class ChungTuAdapter
    {
        /// <summary>
        /// Comes from ClsConnection.conn in the constructor, so every instance works on that one
        /// connection object; the write methods call BeginTransaction on it directly and never open
        /// it, so it must already be open.
        /// </summary>
        NpgsqlConnection conn;
        /// <summary>
        /// Scratch result table for the query methods; each query assigns a fresh table here and
        /// returns it, so a table handed out by an earlier call is not refilled by a later one.
        /// </summary>
        System.Data.DataTable dt;
        /// <summary>
        /// Used by Insert and Update to look up the dongiaxn value written into each psmauxn row.
        /// </summary>
        PsTonKhoXNAdapter objPsTonKhoXNAdapter=new PsTonKhoXNAdapter();
        /// <summary>
        /// Used only by the second PhucHoiPhim overload, which passes it the current transaction so
        /// the log row commits or rolls back with the rest of that work.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Shared by every write method that opens its own transaction: each assigns a new
        /// transaction here and commits, rolls back and disposes it before returning. The
        /// PhucHoiPhim overload that takes a transaction parameter uses that parameter instead and
        /// leaves this field alone.
        /// </summary>
        NpgsqlTransaction trans;
        public ChungTuAdapter()
        {
            // The connection is copied by reference, so opening or closing ClsConnection.conn
            // elsewhere affects this adapter too.
            conn = ClsConnection.conn;
        }
        /// <summary>
        /// Writes one chungtu row and, for each row of dt, a pshdxn line, an increase of
        /// pstonkhoxn.xuat and a psmauxn row, all in one serializable transaction. dt must carry
        /// mahh, solo, handung, soluong, soluongxn, dongia and stt columns. An empty dt still
        /// writes the chungtu row. A serialization conflict or any other NpgsqlException rolls back
        /// everything written so far and is rethrown to the caller.
        /// </summary>
        public void Insert(DataTable dt, string sohd, DateTime ngayhd, DateTime ngaylap, String loaixn, string kyhieu, String makh, string manv, String madv, String maphong, string khochan, string khole, decimal thanhtien, string ghichu, string taikhoan, string tenmay, string thangkt, string namkt)
        {
            // giolap is filled by the server with LOCALTIMESTAMP, not passed from the client, so
            // it records the database's local clock at insert time.
            string strSQL_chungtu = " INSERT INTO current.chungtu " +
                        " (sohd,ngayhd,ngaylap,loaixn,kyhieu,makh,manv,madv,maphong,khochan,khole,thanhtien,ghichu,taikhoan,tenmay,thangkt,namkt,giolap) " +
                        " VALUES (:sohd,:ngayhd,:ngaylap,:loaixn,:kyhieu,:makh,:manv,:madv,:maphong,:khochan,:khole,:thanhtien,:ghichu,:taikhoan,:tenmay,:thangkt,:namkt,LOCALTIMESTAMP) ";
            try
            {
                object[,] param_chungtu ={  {"sohd",sohd},{"ngayhd",ngayhd},{"ngaylap",ngaylap},{"loaixn",loaixn},{"kyhieu",kyhieu},
                                        {"makh",makh},{"manv",manv},{"madv",madv},{"maphong",maphong},{"khochan",khochan},{"khole",khole},
                                        {"thanhtien",thanhtien},{"ghichu",ghichu},{"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt}};
                // Serializable isolation makes PostgreSQL reject a concurrent transaction whose
                // reads and writes would conflict with this one. The loser receives an
                // NpgsqlException, which the catch below turns into a rollback.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The chungtu row goes in first. Every later statement reuses the same
                // transaction, so none of them is visible to other sessions until the Commit
                // below.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_chungtu, CreateParameters.ParamArray(param_chungtu));
                string strSQL_pshdxn = " INSERT INTO current.pshdxn " +
                                        " (sohd,ngayhd,ngaylap,loaixn,makh,khochan,khole,madv,maphong,mahh,giavat,giaban,solo,handung,soluong,tienvat, " +
                                        " thanhtien,stt,taikhoan,tenmay,thangkt,namkt,kyhieu,giolap) " +
                                        " VALUES (:sohd,:ngayhd,:ngaylap,:loaixn,:makh,:khochan,:khole,:madv,:maphong,:mahh,:giavat,:giaban,:solo,:handung,:soluong,:tienvat, " +
                                        " :thanhtien,:stt,:taikhoan,:tenmay,:thangkt,:namkt,:kyhieu,LOCALTIMESTAMP) ";
                // makb and loaixn are fixed to the literal 'X' and ngayth to CURRENT_DATE. The row
                // is tied back to this document only through mabn, which receives sohd, so it is
                // found later with the filter mabn = sohd.
                string strSQL_psmauxn = " INSERT INTO current.psmauxn " +
                                       " (mabn,makb,macls,mahh,sdmau,thangkt,namkt,dongiaxn,ngayth,handung,loaixn,solo) " +
                                       " VALUES (:mabn,'X',:macls,:mahh,:sdmau,:thangkt,:namkt,:dongiaxn,CURRENT_DATE,:handung,'X',:solo) ";
                // COALESCE turns a NULL handung or solo into an empty string. A row whose handung
                // is NULL is therefore matched when the parameter is "". If no row matches all
                // seven conditions, the UPDATE changes nothing and raises no error, and the loop
                // continues.
                string strSQL_pstonxn = " UPDATE current.pstonkhoxn " +
                                           " SET xuat = xuat + :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                // Rows are processed in table order. Every statement in the loop shares the
                // transaction, so a failure on row 3 also undoes rows 1 and 2 and the chungtu row.
                foreach (DataRow dr in dt.Rows)
                {
                    // A DataRow returns DBNull.Value rather than null for an empty cell, and
                    // DBNull.ToString() is "". Either way a missing mahh, solo or handung becomes
                    // "", which the COALESCE comparisons in the pstonkhoxn update then match
                    // against NULL columns.
                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";

                    // Prefixing "0" lets an empty or DBNull cell parse as 0 without changing a
                    // real value. For example "12.5" becomes "012.5", which is 12.5, and ""
                    // becomes "0". A negative value such as "-3" becomes "0-3", and decimal.Parse
                    // throws FormatException on it. That exception is not an NpgsqlException, so
                    // it skips the catch block.
                    decimal sldinhmuc = decimal.Parse("0" + dr["soluong"]);
                    decimal sldayeu = decimal.Parse("0" + dr["soluongxn"]);
                    decimal dongiaban = decimal.Parse("0" + dr["dongia"]);
                   // Called once per row with the same mahh, price, handung, solo and period key
                   // used in the pstonkhoxn update. Its result goes only into the psmauxn row.
                   decimal dongiaxn = objPsTonKhoXNAdapter.GetDonGiaXN(strmahh,dongiaban,strhandung,strsolo,thangkt,namkt);
                    int stt = int.Parse("0" + dr["stt"]);
                    // Two quantities are in play: soluong (sldinhmuc) sizes the pshdxn line, while
                    // soluongxn (sldayeu) drives pstonkhoxn and psmauxn. Both money columns use
                    // dongia × soluong; with dongia 12000 and soluong 3, tienvat and thanhtien are
                    // each 36000. giavat and giaban both receive dongia.
                    object[,] param_pshdxn = { {"sohd",sohd},{"ngayhd",ngayhd},{"ngaylap",ngaylap},{"loaixn",loaixn},
                                               {"makh",makh},{"khochan",khochan},{"khole",khole},{"madv",madv},
                                               {"maphong",maphong},{"mahh",strmahh},{"giavat",dongiaban},{"giaban",dongiaban},{"solo",strsolo},{"handung",strhandung},
                                               {"soluong",sldinhmuc},{"tienvat",dongiaban*sldinhmuc},{"thanhtien",dongiaban*sldinhmuc},{"stt",stt},
                                               {"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt},{"kyhieu",kyhieu}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxn, CreateParameters.ParamArray(param_pshdxn));
                    // Adds soluongxn, not soluong, to xuat. UpdateDelete and Update later subtract
                    // the same soluongxn under the same key, so the two must stay in step.
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongiaban},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",sldayeu},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxn, CreateParameters.ParamArray(param_pstonxn));
                    // mabn carries sohd and macls carries khole, the values psmauxn is later
                    // deleted by in Update and UpdateDelete.
                    object[,] param_psmauxn ={  {"mabn",sohd},{"ngaylap",ngaylap},{"macls",khole},{"mahh",strmahh},{"sdmau",sldayeu},{"thangkt",thangkt},{"namkt",namkt},{"dongiaxn",dongiaxn},
                                                        {"handung",strhandung},{"solo",strsolo}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_psmauxn, CreateParameters.ParamArray(param_psmauxn));
                }
                // Commit happens only after every row succeeded, so either the chungtu row and all
                // lines are stored together or none of them are.
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Rollback undoes every statement issued in this call, including xuat increases
                // already applied to pstonkhoxn, before the exception is rethrown. Non-Npgsql
                // exceptions such as parse failures skip this block and go straight to finally.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();

            }

        }
        /// <summary>
        /// The pstonKhoxq counterpart of Insert: writes the chungtu row, then per row a pshdxn
        /// line, an increase of pstonKhoxq.xuat by soluong and a pshdxncls row, all in one
        /// serializable transaction. Unlike Insert it uses a single quantity column, soluong, for
        /// every table, and it writes no psmauxn rows.
        /// </summary>
        public void InsertXQ(DataTable dt, string sohd, DateTime ngayhd,DateTime ngaylap,String loaixn, string kyhieu,String makh,  string manv, String madv, String maphong, string khochan, string khole,decimal thanhtien, string ghichu,string taikhoan,string tenmay,string thangkt,string namkt)
        {
            string strSQL_chungtu = " INSERT INTO current.chungtu " +
                        " (sohd,ngayhd,ngaylap,loaixn,kyhieu,makh,manv,madv,maphong,khochan,khole,thanhtien,ghichu,taikhoan,tenmay,thangkt,namkt,giolap) " +
                        " VALUES (:sohd,:ngayhd,:ngaylap,:loaixn,:kyhieu,:makh,:manv,:madv,:maphong,:khochan,:khole,:thanhtien,:ghichu,:taikhoan,:tenmay,:thangkt,:namkt,LOCALTIMESTAMP) ";
            // Supplies GetKhoQL, whose result for each mahh is written into the pshdxncls loaicls
            // column.
            ThuocAdapter objThuocAdapter=new ThuocAdapter();
            try
            {
                object[,] param_chungtu ={  {"sohd",sohd},{"ngayhd",ngayhd},{"ngaylap",ngaylap},{"loaixn",loaixn},{"kyhieu",kyhieu},
                                        {"makh",makh},{"manv",manv},{"madv",madv},{"maphong",maphong},{"khochan",khochan},{"khole",khole},
                                        {"thanhtien",thanhtien},{"ghichu",ghichu},{"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt}};
                trans = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_chungtu, CreateParameters.ParamArray(param_chungtu));
                string strSQL_pshdxn = " INSERT INTO current.pshdxn " +
                                        " (sohd,ngayhd,ngaylap,loaixn,makh,khochan,khole,madv,maphong,mahh,giavat,giaban,solo,handung,soluong,tienvat, " +
                                        " thanhtien,stt,taikhoan,tenmay,thangkt,namkt,kyhieu,giolap) " +
                                        " VALUES (:sohd,:ngayhd,:ngaylap,:loaixn,:makh,:khochan,:khole,:madv,:maphong,:mahh,:giavat,:giaban,:solo,:handung,:soluong,:tienvat, " +
                                        " :thanhtien,:stt,:taikhoan,:tenmay,:thangkt,:namkt,:kyhieu,LOCALTIMESTAMP) ";
                // loaixn is fixed to 'X'. The pshdxncls_delete statements in UpdateXQ and the
                // PhucHoiPhim overloads select rows by sohd and that literal.
                string strSQL_pshdxncls = " INSERT INTO current.pshdxncls " +
                                        " (sohd,makb,ngaylap,loaixn,loaicls,mahh,gianhap,giaxuat,solo,handung,soluong,thanhtien,taikhoan,tenmay,thangkt,namkt) " +
                                        " VALUES (:sohd,:makb,:ngaylap,'X',:loaiphim,:mahh,:gianhap,:giaxuat,:solo,:handung,:soluong,:thanhtien,:taikhoan,:tenmay,:thangkt,:namkt) ";
                // Same key shape as the pstonkhoxn update in Insert, but on pstonKhoxq and keyed
                // by the row's dongia. An empty handung or solo matches NULL columns through
                // COALESCE.
                string strSQL_pstonxn = " UPDATE current.pstonKhoxq " +
                                           " SET xuat = xuat + :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                foreach (DataRow dr in dt.Rows)
                {
                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    // This lookup runs once per row and is given neither the transaction nor the
                    // connection used for the statements around it.
                    string loaiphim = objThuocAdapter.GetKhoQL(strmahh);
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";

                    // soluong serves as both the line quantity and the xuat increment here. With
                    // soluong 4 and dongia 2500, the pshdxn tienvat and thanhtien and the
                    // pshdxncls thanhtien are each 10000.
                    decimal soluong = decimal.Parse("0" + dr["soluong"]);
                    decimal dongia = decimal.Parse("0" + dr["dongia"]);
                    int stt = int.Parse("0" + dr["stt"]);
                    object[,] param_pshdxn = { {"sohd",sohd},{"ngayhd",ngayhd},{"ngaylap",ngaylap},{"loaixn",loaixn},
                                               {"makh",makh},{"khochan",khochan},{"khole",khole},{"madv",madv},
                                               {"maphong",maphong},{"mahh",strmahh},{"giavat",dongia},{"giaban",dongia},{"solo",strsolo},{"handung",strhandung},
                                               {"soluong",soluong},{"tienvat",dongia*soluong},{"thanhtien",dongia*soluong},{"stt",stt},
                                               {"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt},{"kyhieu",kyhieu}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxn, CreateParameters.ParamArray(param_pshdxn));
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongia},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",soluong},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxn, CreateParameters.ParamArray(param_pstonxn));
                    // makb receives makh, and gianhap and giaxuat both receive dongia. The second
                    // PhucHoiPhim overload later uses giaxuat as the pstonKhoxq price key, which
                    // therefore matches the dongia used in the increment above.
                    object[,] param_pshdxncls ={  {"sohd",sohd},{"makb",makh},{"ngaylap",ngaylap},{"mahh",strmahh},{"loaiphim",loaiphim},{"gianhap",dongia},
                                                        {"giaxuat",dongia},
                                                        {"solo",strsolo},{"handung",strhandung},{"soluong",soluong},{"thanhtien",(dongia*soluong)},
                                                   {"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxncls, CreateParameters.ParamArray(param_pshdxncls));
                }
                // Commits the chungtu row, all pshdxn and pshdxncls rows and all pstonKhoxq
                // increments together.
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();

            }

        }

        /// <summary>
        /// Replaces the lines of an existing document in one transaction. It refreshes giolap and
        /// ghichu on chungtu, marks all old pshdxn rows xoa = 1, deletes psmauxn rows outright,
        /// subtracts dtOld quantities from pstonkhoxn, then writes dtNew exactly as Insert does.
        /// Only ghichu and sohd are written to chungtu; the other header arguments go into the new
        /// pshdxn rows.
        /// </summary>
        public void Update(DataTable dtNew,DataTable dtOld, String sohd, DateTime ngayhd,DateTime ngaylap, String loaixn, string kyhieu,String makh, string manv,  String madv, String maphong,  string khochan, string khole, decimal thanhtien,  string ghichu, string taikhoan, string tenmay, string thangkt, string namkt)
        {
            // Only ghichu and giolap change. If no chungtu row has this sohd, zero rows are
            // updated and the method still goes on to replace the lines.
            string strSQL_chungtu= " UPDATE current.chungtu " +
                                   " SET giolap=LOCALTIMESTAMP,ghichu=:ghichu " +
                                   " WHERE sohd=:sohd "; 
            try
            {
                object[,] param_chungtu = {  {"sohd",sohd},{"ghichu",ghichu}};
                trans = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_chungtu, CreateParameters.ParamArray(param_chungtu));
                // pshdxn rows are kept but marked xoa = 1 with a deletion time. Readers that
                // filter on xoa = 0, such as the three-argument GetDataBy, then see only the rows
                // inserted below, which reuse the same sohd.
                string strSQL_pshdxn_delete = " UPDATE current.pshdxn " +
                                                " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                                " WHERE sohd = :sohd ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxn_delete,new NpgsqlParameter("sohd",sohd));
                // psmauxn rows are removed rather than marked, matched by mabn, which Insert
                // filled with sohd.
                string strSQL_psmauxn_delete = " DELETE FROM current.psmauxn " +
                                                " WHERE mabn = :sohd ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_psmauxn_delete, new NpgsqlParameter("sohd", sohd));
                string strSQL_pshdxn = " INSERT INTO current.pshdxn " +
                                        " (sohd,ngayhd,ngaylap,loaixn,makh,khochan,khole,madv,maphong,mahh,giavat,giaban,solo,handung,soluong,tienvat, " +
                                        " thanhtien,stt,taikhoan,tenmay,thangkt,namkt,kyhieu,giolap) " +
                                        " VALUES (:sohd,:ngayhd,:ngaylap,:loaixn,:makh,:khochan,:khole,:madv,:maphong,:mahh,:giavat,:giaban,:solo,:handung,:soluong,:tienvat, " +
                                        " :thanhtien,:stt,:taikhoan,:tenmay,:thangkt,:namkt,:kyhieu,LOCALTIMESTAMP) ";
                string strSQL_psmauxn =  " INSERT INTO current.psmauxn " +
                                        " (mabn,makb,macls,mahh,sdmau,thangkt,namkt,dongiaxn,ngayth,handung,loaixn,solo) " +
                                        " VALUES (:mabn,'X',:macls,:mahh,:sdmau,:thangkt,:namkt,:dongiaxn,CURRENT_DATE,:handung,'X',:solo) ";
                // The Insert and Update statements differ only in the sign applied to xuat. The
                // same key is used for both, so a subtraction reverses an earlier addition only
                // when mahh, dongia, handung, solo and period are unchanged.
                string strSQL_pstonxnInsert = " UPDATE current.pstonkhoxn " +
                                           " SET xuat = xuat + :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                string strSQL_pstonxnUpdate = " UPDATE current.pstonkhoxn " +
                                           " SET xuat = xuat - :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                // Reversal runs before re-application. Worked example for one unchanged key: xuat
                // 100, old soluongxn 5, new soluongxn 7 gives 100 − 5 = 95, then 95 + 7 = 102, a
                // net change of +2. dtOld must hold the quantities that were added originally, or
                // the counter drifts.
                foreach (DataRow dr in dtOld.Rows)
                {
                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";

                    decimal sldinhmuc = decimal.Parse("0" + dr["soluong"]);
                    decimal dongiaban = decimal.Parse("0" + dr["dongia"]);
                    // The subtracted amount is the raw soluongxn cell object, passed as is rather
                    // than through the "0"-prefixed parse used for price.
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongiaban},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",dr["soluongxn"]},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxnUpdate, CreateParameters.ParamArray(param_pstonxn));
                }
                    // Each new row is handled exactly as in Insert: a pshdxn line sized by
                    // soluong, an xuat increase by soluongxn and a psmauxn row carrying the
                    // GetDonGiaXN value.
                    foreach (DataRow dr in dtNew.Rows)
                    {
                        String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                        String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                        String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";

                        decimal sldinhmuc = decimal.Parse("0" + dr["soluong"]);
                        decimal sldayeu = decimal.Parse("0" + dr["soluongxn"]);
                        decimal dongiaban = decimal.Parse("0" + dr["dongia"]);
                          decimal dongiaxn = objPsTonKhoXNAdapter.GetDonGiaXN(strmahh,dongiaban,strhandung,strsolo,thangkt,namkt);
                        int stt = int.Parse("0" + dr["stt"]);
                        object[,] param_pshdxn = { {"sohd",sohd},{"ngayhd",ngayhd},{"ngaylap",ngaylap},{"loaixn",loaixn},
                                               {"makh",makh},{"khochan",khochan},{"khole",khole},{"madv",madv},
                                               {"maphong",maphong},{"mahh",strmahh},{"giavat",dongiaban},{"giaban",dongiaban},{"solo",strsolo},{"handung",strhandung},
                                               {"soluong",sldinhmuc},{"tienvat",dongiaban*sldinhmuc},{"thanhtien",dongiaban*sldinhmuc},{"stt",stt},
                                               {"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt},{"kyhieu",kyhieu}};
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxn, CreateParameters.ParamArray(param_pshdxn));
                        // The raw soluongxn cell is added here, matching what the dtOld loop
                        // subtracts for the same key.
                        object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongiaban},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",dr["soluongxn"]},{"thangkt",thangkt},{"namkt",namkt}};
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxnInsert, CreateParameters.ParamArray(param_pstonxn));
                        
                        object[,] param_psmauxn ={  {"mabn",sohd},{"ngaylap",ngaylap},{"macls",khole},{"mahh",strmahh},{"sdmau",sldayeu},{"thangkt",thangkt},{"namkt",namkt},{"dongiaxn",dongiaxn},
                                                        {"handung",strhandung},{"solo",strsolo}};
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_psmauxn, CreateParameters.ParamArray(param_psmauxn));
                    }
                    // Commit covers the chungtu refresh, the marking, the psmauxn deletion, both
                    // loops of xuat changes and all new rows.
                    trans.Commit();
                }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();

            }

        }
        /// <summary>
        /// The pstonKhoxq counterpart of Update: refreshes chungtu, marks old pshdxn and pshdxncls
        /// rows xoa = 1, subtracts each dtOld soluong from pstonKhoxq, then writes dtNew as
        /// InsertXQ does. The soluong column drives both reversal and re-application, so for one
        /// key with old 4 and new 6, xuat 50 becomes 46 and then 52.
        /// </summary>
        public void UpdateXQ(DataTable dtNew, DataTable dtOld, String sohd,  DateTime ngayhd, DateTime ngaylap, String loaixn, string kyhieu,String makh, string manv, String madv, String maphong, string khochan, string khole,decimal thanhtien, string ghichu, string taikhoan, string tenmay, string thangkt, string namkt)
        {
            string strSQL_chungtu = " UPDATE current.chungtu " +
                                   " SET giolap=LOCALTIMESTAMP,ghichu=:ghichu " +
                                   " WHERE sohd=:sohd ";
            ThuocAdapter objThuocAdapter = new ThuocAdapter();
            try
            {
                object[,] param_chungtu = {  {"sohd",sohd},{"ghichu",ghichu}};
                trans = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_chungtu, CreateParameters.ParamArray(param_chungtu));
                string strSQL_pshdxn_delete = " UPDATE current.pshdxn " +
                                                " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                                " WHERE sohd = :sohd ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxn_delete, new NpgsqlParameter("sohd", sohd));
                // pshdxncls rows are marked instead of deleted. This differs from Update, which
                // physically deletes its psmauxn rows.
                string strSQL_pshdxncls_delete = " UPDATE current.pshdxncls " +
                                                " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                                " WHERE sohd = :sohd ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxncls_delete, new NpgsqlParameter("sohd", sohd));
                string strSQL_pshdxn = " INSERT INTO current.pshdxn " +
                                        " (sohd,ngayhd,ngaylap,loaixn,makh,khochan,khole,madv,maphong,mahh,giavat,giaban,solo,handung,soluong,tienvat, " +
                                        " thanhtien,stt,taikhoan,tenmay,thangkt,namkt,kyhieu,giolap) " +
                                        " VALUES (:sohd,:ngayhd,:ngaylap,:loaixn,:makh,:khochan,:khole,:madv,:maphong,:mahh,:giavat,:giaban,:solo,:handung,:soluong,:tienvat, " +
                                        " :thanhtien,:stt,:taikhoan,:tenmay,:thangkt,:namkt,:kyhieu,LOCALTIMESTAMP) ";
                string strSQL_pshdxncls = " INSERT INTO current.pshdxncls " +
                                        " (sohd,makb,ngaylap,loaixn,loaicls,mahh,gianhap,giaxuat,solo,handung,soluong,thanhtien,taikhoan,tenmay,thangkt,namkt) " +
                                        " VALUES (:sohd,:makb,:ngaylap,'X',:loaiphim,:mahh,:gianhap,:giaxuat,:solo,:handung,:soluong,:thanhtien,:taikhoan,:tenmay,:thangkt,:namkt) ";
                string strSQL_pstonxnInsert = " UPDATE current.pstonKhoxq " +
                                           " SET xuat = xuat + :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                // Reversal statement on pstonKhoxq. It must use the same key as the increment, or
                // old quantities are subtracted from a different row than the one they were added
                // to.
                string strSQL_pstonxnUpdate = " UPDATE current.pstonKhoxq " +
                                           " SET xuat = xuat - :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                // dtOld rows supply mahh, solo, handung, dongia and soluong. The raw soluong cell
                // is the amount subtracted.
                foreach (DataRow dr in dtOld.Rows)
                {
                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";

                    decimal soluong = decimal.Parse("0" + dr["soluong"]);
                    decimal dongia = decimal.Parse("0" + dr["dongia"]);
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongia},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",dr["soluong"]},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxnUpdate, CreateParameters.ParamArray(param_pstonxn));
                }
                // Per new row: look up loaicls via GetKhoQL, insert pshdxn, add soluong to
                // pstonKhoxq.xuat, insert pshdxncls, in that order and inside the same
                // transaction.
                foreach (DataRow dr in dtNew.Rows)
                {
                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    string loaiphim = objThuocAdapter.GetKhoQL(strmahh);
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";

                    decimal soluong = decimal.Parse("0" + dr["soluong"]);
                    decimal dongia = decimal.Parse("0" + dr["dongia"]);
                    int stt = int.Parse("0" + dr["stt"]);
                    object[,] param_pshdxn = { {"sohd",sohd},{"ngayhd",ngayhd},{"ngaylap",ngaylap},{"loaixn",loaixn},
                                               {"makh",makh},{"khochan",khochan},{"khole",khole},{"madv",madv},
                                               {"maphong",maphong},{"mahh",strmahh},{"giavat",dongia},{"giaban",dongia},{"solo",strsolo},{"handung",strhandung},
                                               {"soluong",soluong},{"tienvat",dongia*soluong},{"thanhtien",dongia*soluong},{"stt",stt},
                                               {"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt},{"kyhieu",kyhieu}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxn, CreateParameters.ParamArray(param_pshdxn));
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongia},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",dr["soluong"]},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxnInsert, CreateParameters.ParamArray(param_pstonxn));
                    // Same column mapping as in InsertXQ: makb receives makh, and both price
                    // columns receive dongia.
                    object[,] param_pshdxncls ={  {"sohd",sohd},{"makb",makh},{"ngaylap",ngaylap},{"mahh",strmahh},{"loaiphim",loaiphim},{"gianhap",dongia},
                                                        {"giaxuat",dongia},
                                                        {"solo",strsolo},{"handung",strhandung},{"soluong",soluong},{"thanhtien",(dongia*soluong)},
                                                   {"taikhoan",taikhoan},{"tenmay",tenmay},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pshdxncls, CreateParameters.ParamArray(param_pshdxncls));
                }
                // Commits the whole replacement at once. Any NpgsqlException before this point
                // undoes the marking, the reversals and the new rows together.
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();

            }

        }
        /// <summary>
        /// Marks a whole document deleted for one period: chungtu and pshdxn rows get xoa = 1,
        /// psmauxn rows are removed, and each dt row's soluongxn is subtracted from
        /// pstonkhoxn.xuat. This is the inverse of Insert, provided dt describes the same lines
        /// that were inserted. An empty dt marks the rows but changes no counters.
        /// </summary>
        public void UpdateDelete(DataTable dt, string sohd, string thangkt, string namkt)
            {
                // All three statements filter by sohd and by thangkt and namkt, so rows of the
                // same sohd in another period are left untouched.
                string strSQL_delete_chungtu = " UPDATE current.chungtu " +
                                        "           SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                        "           WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";
                string strSQL_delete_hdxn = " UPDATE current.pshdxn " +
                                             "               SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                             "               WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";
                // Hard deletion of the psmauxn rows Insert linked through mabn = sohd, limited to
                // the given period.
                string strSQL_delete_mau = " DELETE FROM current.psmauxn " +
                                            "    WHERE mabn = :sohd AND thangkt = :thangkt AND namkt = :namkt ";
                string strSQL_pstonxnUpdate = " UPDATE current.pstonkhoxn " +
                                           " SET xuat = xuat - :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
                try
                {


                    // The one three-entry parameter set serves all three statements, since each
                    // uses exactly sohd, thangkt and namkt.
                    object[,] param_chungtu = {{"sohd", sohd}, {"thangkt", thangkt}, {"namkt", namkt}
                                          };

                    trans = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_delete_chungtu, CreateParameters.ParamArray(param_chungtu));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_delete_hdxn, CreateParameters.ParamArray(param_chungtu));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_delete_mau, CreateParameters.ParamArray(param_chungtu));
                    // Runs after the marking, inside the same transaction, so a failure here also
                    // restores the marked rows.
                    foreach (DataRow dr in dt.Rows)
                    {
                        String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                        // The price key is read from giavat, not dongia. Insert stores giavat
                        // equal to the row's dongia, so a dt read back from pshdxn rows yields the
                        // same key the original increment used.
                        decimal dongiaban = decimal.Parse("0" + dr["giavat"]);
                        String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";
                        String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                        // Subtracts soluongxn, the same column Insert added. With xuat 40 and
                        // soluongxn 6, the matching pstonkhoxn row drops to 34.
                        decimal sldayeu = decimal.Parse("0" + dr["soluongxn"]);
                        object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongiaban},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",sldayeu},{"thangkt",thangkt},{"namkt",namkt}};
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxnUpdate, CreateParameters.ParamArray(param_pstonxn));
                    }
                    // Marking, deletion and all subtractions become visible together.
                    trans.Commit();
                }
                catch (NpgsqlException ex)
                {
                    trans.Rollback();
                    throw ex;
                }
                finally
                {
                    trans.Dispose();

                }
            }

        /// <summary>
        /// An overload of UpdateXQ that deletes rather than replaces. It marks chungtu, pshdxn and
        /// pshdxncls rows of this sohd and period with xoa = 1, then subtracts each dt row's
        /// soluong from pstonKhoxq.xuat. Because its parameter list differs from the replacing
        /// UpdateXQ, the compiler picks between them by the arguments given.
        /// </summary>
        public void UpdateXQ(DataTable dt, string sohd, string thangkt, string namkt)
        {
            string strSQL_delete_chungtu = " UPDATE current.chungtu " +
                                    "           SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                    "           WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";
            string strSQL_delete_hdxn = " UPDATE current.pshdxn " +
                                         "               SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                         "               WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";
            // pshdxncls rows are marked, not deleted, in line with the other pstonKhoxq-path
            // methods.
            string strSQL_delete_hdxncls = " UPDATE current.pshdxncls " +
                                        "      SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                                        "      WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";
            string strSQL_pstonxnUpdate = " UPDATE current.pstonKhoxq " +
                                           " SET xuat = xuat - :xuat " +
                                           " WHERE   " +
                                           "           mahh = :mahh AND " +
                                           "           dongia = :dongia AND " +
                                           "           COALESCE(handung,'') = :handung AND " +
                                           "           COALESCE(solo,'') = :solo AND " +
                                           "           thangkt = :thangkt AND " +
                                           "           namkt = :namkt ";
            try
            {

                object[,] param_chungtu = {{"sohd", sohd}, {"thangkt", thangkt}, {"namkt", namkt}
                                          };

                trans = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_delete_chungtu, CreateParameters.ParamArray(param_chungtu));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_delete_hdxn, CreateParameters.ParamArray(param_chungtu));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_delete_hdxncls, CreateParameters.ParamArray(param_chungtu));
                // Like UpdateDelete, the price key comes from the giavat column, which InsertXQ
                // sets to the row's dongia.
                foreach (DataRow dr in dt.Rows)
                {
                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    decimal dongiaban = decimal.Parse("0" + dr["giavat"]);
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    // Uses soluong, the same column InsertXQ added to pstonKhoxq. With xuat 20 and
                    // soluong 4, the result is 16.
                    decimal sldayeu = decimal.Parse("0" + dr["soluong"]);
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongiaban},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",sldayeu},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL_pstonxnUpdate, CreateParameters.ParamArray(param_pstonxn));
                }
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();

            }
        }
        public System.Data.DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Returns true when any chungtu row has this sohd. No xoa filter is applied, so rows
        /// marked deleted still count, and a sohd stays taken after UpdateDelete.
        /// </summary>
        public bool CheckSoHD(string sohd)
        {
            string strSQL = " SELECT EXISTS " +
                                " (" +
                                "    SELECT * " +
                                "       FROM current.chungtu " +
                                "       WHERE " +
                                "        sohd = :sohd " +
                                "           )";
            bool bRetVal=false;
                try
                {
                    object[,] paramChungtu = { {"sohd",sohd}        };
                  // EXISTS always yields one boolean row. Its ToString() gives "True" or "False",
                  // which bool.Parse turns back into a bool.
                  bRetVal = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(paramChungtu)).ToString());
                }
                catch (NpgsqlException ex)
                {
                    throw ex;
                }
            return bRetVal;
        }
        /// <summary>
        /// Lists chungtu rows of one makh with the summed thanhtien of their pshdxn rows. filter is
        /// passed straight into the makh parameter. The comma join plus the sohd equality works as
        /// an inner join, so a chungtu row without pshdxn rows is left out. No xoa or period
        /// condition applies, so every pshdxn row with the same sohd is summed.
        /// </summary>
        public System.Data.DataTable GetDataBy(object filter)
        {
            dt = new DataTable();
            // In PostgreSQL, || with a NULL operand yields NULL, so hoten is NULL when either
            // holot or ten is missing. danhanct is 1 only when nhanct = 1; 0, other values and
            // NULL all give 0.
            string strSQL = " SELECT" +
                            "	chungtu.sohd,chungtu.ngayhd,chungtu.ngaylap, " +
                            "           (nhanvien.holot || ' ' || nhanvien.ten) AS hoten, " +
                            "           (CASE WHEN chungtu.nhanct=1 THEN 1 ELSE 0 END ) AS danhanct,donvi.tendv, " +
                            "           SUM(hoadon.thanhtien) AS thanhtien " +
                            "  FROM " +
                            "     current.chungtu chungtu " +
                            "           LEFT JOIN current.dmnhanvien nhanvien " +
                            "           ON chungtu.manvn = nhanvien.manv " +
                            "           LEFT JOIN current.dmdonvi donvi " +
                            "           ON chungtu.madv = donvi.madv" +
                            "          ,current.pshdxn hoadon " +
                            "  WHERE" +
                            "	chungtu.makh = :makh AND" +
                            "           chungtu.sohd = hoadon.sohd " +
                            "  GROUP BY chungtu.sohd,chungtu.ngayhd,chungtu.ngaylap,hoten,chungtu.nhanct,donvi.tendv " +
                            "  ORDER BY chungtu.ngayhd ASC ";
                try
                {
                    // NpgsqlParameter infers the database type from the runtime type of filter, so
                    // a non-string filter compares makh against that type.
                    dt = NpgsqlHelper.ExecuteDataTable(conn, System.Data.CommandType.Text, strSQL, new NpgsqlParameter("makh",filter));
                }
                catch (NpgsqlException ex)
                {
                    throw ex;
                }
            return dt;
        }
        /// <summary>
        /// Period-scoped version of the document list: only chungtu and pshdxn rows with xoa = 0
        /// for this makh, thangkt and namkt, summed per sohd and sorted by ngayhd. The pshdxn rows
        /// must also match the chungtu ngayhd.
        /// </summary>
        public System.Data.DataTable GetDataBy(string makh, string thangkt,string namkt)
        {
            dt = new DataTable();
            // Although pshdxn is LEFT JOINed, the WHERE clause requires chungtu.sohd =
            // hoadon.sohd, which a NULL-extended row cannot satisfy. A chungtu row with no live
            // pshdxn rows in the period is therefore dropped rather than listed with a NULL total.
            string strSQL = " SELECT" +
                            "	chungtu.sohd,chungtu.ngayhd,chungtu.ngaylap, " +
                            "           (nhanvien.holot || ' ' || nhanvien.ten) AS hoten, " +
                            "           (CASE WHEN chungtu.nhanct=1 THEN 1 ELSE 0 END ) AS danhanct,donvi.tendv, " +
                            "           SUM(hoadon.thanhtien) AS thanhtien " +
                            "  FROM " +
                            "     current.chungtu chungtu " +
                            "           LEFT JOIN current.dmnhanvien nhanvien " +
                            "           ON chungtu.manvn = nhanvien.manv " +
                            "           LEFT JOIN current.dmdonvi donvi " +
                            "           ON chungtu.madv = donvi.madv" +
                            "           LEFT JOIN current.pshdxn hoadon " +
                            "           ON  chungtu.sohd = hoadon.sohd AND " +
                            "               chungtu.ngayhd = hoadon.ngayhd AND " +
                            "               hoadon.thangkt = :thangkt AND hoadon.namkt = :namkt AND " +
                            "               hoadon.xoa = 0 " +
                            "  WHERE" +
                            "	chungtu.makh = :makh AND" +
                            "           chungtu.thangkt = :thangkt AND" +
                            "           chungtu.namkt = :namkt AND" +
                            "           chungtu.sohd = hoadon.sohd AND" +
                            "           chungtu.xoa = 0 " +
                            "  GROUP BY chungtu.sohd,chungtu.ngayhd,chungtu.ngaylap,hoten,chungtu.nhanct,donvi.tendv " +
                            "  ORDER BY chungtu.ngayhd ASC ";
            try
            {
                // thangkt and namkt appear twice in the SQL, once in the join and once in WHERE; a
                // single named parameter fills both places.
                object[,] param ={{"makh",makh}, {"thangkt",thangkt}, {"namkt",namkt}};
                dt = NpgsqlHelper.ExecuteDataTable(conn, System.Data.CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Reads nhanct of the chungtu row matching sohd, makh and period and returns it as an int;
        /// it writes nothing.
        /// </summary>
        public int NhanChungTu(  string sohd, string makh, string thangkt, string namkt)
        {
            int result = 0;
            try
            {
                string strScript = " SELECT nhanct " +
                                    " FROM current.chungtu " +
                                    " WHERE " +
                                    "   sohd = :sohd AND " +
                                    "   makh = :makh AND " +
                                    "   thangkt = :thangkt AND " +
                                    "   namkt = :namkt ";
                object[,] param ={{"sohd", sohd}, { "makh", makh }, {"thangkt",thangkt}, {"namkt",namkt}};
               // Prefixing "0" maps a missing row or a NULL nhanct to 0: C# concatenates a null or
               // DBNull scalar as "", giving "0". A stored 1 becomes "01", which Convert.ToInt32
               // reads as 1.
               result = Convert.ToInt32("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strScript,CreateParameters.ParamArray(param)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns every column of the live chungtu rows of one period whose loaixn is the literal
        /// 'nls' and whose kyhieu matches. Passing kyhieu as "" selects rows with a NULL or empty
        /// kyhieu.
        /// </summary>
        public DataTable GetChungTuXuatDieuVe(string thangkt, string namkt, string kyhieu)
        {
            string strSQL =  " SELECT "+
                            " 	* "+
                            " FROM "+
                            " 	current.chungtu "+
                            " WHERE"+
                            "	xoa = 0 AND"+
                            "           thangkt = :thangkt AND"+
                            "           namkt = :namkt AND"+
                            "           COALESCE(kyhieu,'') = :kyhieu AND"+
                            "           loaixn = 'nls'";
            dt = new DataTable();
            try
            {
                object[,] param = { { "thangkt", thangkt }, { "namkt", namkt }, { "kyhieu", kyhieu } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, System.Data.CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Reports whether any live chungtu row in the period still has nhanct = 0. loai selects
        /// which of two checks runs: 0 tests loaixn 'nls' by kyhieu, and any other value tests
        /// loaixn 'xkp' by makh. A NULL nhanct does not satisfy nhanct = 0, so such rows are not
        /// reported.
        /// </summary>
        public bool CheckChuaNhan(string thangkt,string namkt,string kyhieu,string makh,decimal loai)
        {
            string strSQL = " SELECT EXISTS " +
                              " (" +
                              "    SELECT * " +
                              "    FROM current.chungtu " +
                              "    WHERE " +
                        "	xoa = 0 AND"+
                        "   thangkt = :thangkt AND" +
                        "   namkt = :namkt AND" +
                        "   nhanct = 0 AND" +
                        "   loaixn = 'nls' AND" +
                        "   COALESCE(kyhieu,'') = :kyhieu" +
                              "  )";
            // The SQL is swapped here and the matching parameter set is chosen below by the same
            // loai test. The two conditions must stay identical, or a query runs with a parameter
            // it does not name.
            if (loai != 0)
            {
                strSQL = " SELECT EXISTS " +
                             " (" +
                             "    SELECT * " +
                             "    FROM current.chungtu " +
                             "    WHERE " +
                       "  xoa = 0 AND" +
                       "   thangkt = :thangkt AND" +
                       "   namkt = :namkt AND" +
                       "   nhanct = 0 AND" +
                       "   loaixn = 'xkp' AND" +
                       "   COALESCE(makh,'') = :makh" +
                             "  )";
            }

            bool bRetVal = false;
            try
            {
                // Each branch supplies only the parameters its statement uses: kyhieu for the loai
                // == 0 query, makh for the other.
                if (loai == 0)
                {
                    object[,] paramNS = { { "thangkt", thangkt }, { "namkt", namkt }, { "kyhieu", kyhieu } };
                    bRetVal = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(paramNS)).ToString());
                }
                else
                {
                    object[,] paramXQ = { { "thangkt", thangkt }, { "namkt", namkt }, { "makh", makh } };
                    bRetVal = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(paramXQ)).ToString());
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return bRetVal;
        }

        /// <summary>
        /// hàm lấy số giảm dần lớn nhất để tạo số hóa đơn mới trong tháng đang làm
        /// </summary>
        public string GetMaxSoHD(string tenmay, string thangkt, string namkt)
        {
            // Finds the highest five-character run after the '.' among sohd values shaped like
            // tenmay.NNNNN/thangkt in this period. The run is compared as text, so max works
            // numerically only because the numbers are zero-padded to five digits. The text after
            // '/' is taken with a length of char_length minus the position of '.', which reaches
            // to the end of the string.
            string strSQL =   " SELECT "+
                             "	max(substr(sohd,position('.' in sohd) + 1,5)) "+
                             " FROM "+
                             "	current.chungtu "+
                             " WHERE "+
                             "	(CASE WHEN position('.' in sohd) > 1 THEN substr(sohd,1,position('.' in sohd) - 1) END) = :tenmay AND" +
                             "           position('.' in sohd) > 1 AND"+
                             "           substr(sohd,position('/' in sohd) + 1,char_length(sohd)-position('.' in sohd)) = :thangkt AND"+
                             "           thangkt = :thangkt AND"+
                             "           namkt = :namkt ";
            // This default is replaced whenever the query succeeds, and an exception is rethrown,
            // so the value returned is always built at the bottom of the try block.
            string result = "00001";
            try
            {
                object[,] param ={ {"tenmay", tenmay }, { "thangkt", 
                                     thangkt}, { "namkt", namkt} };
                // max over no matching rows returns NULL, so the scalar is DBNull and ToString()
                // gives "".
                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param)).ToString();
                // "0" + "" parses as 0, so the first number of a period is 1. A stored "00041"
                // becomes "000041", which parses as 41.
                decimal value = decimal.Parse("0" + result);
                value = value + 1;
                result = value.ToString();
                // Rebuilds the full sohd. For tenmay "M1", thangkt "03" and a previous maximum of
                // 41, the result is "M1.00042/03". PadLeft only adds zeros, so a number above
                // 99999 is written with six digits.
                result = tenmay  + "." + result.PadLeft(5, '0') + "/"+thangkt;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;

        }
        /// <summary>
        /// Undoes pshdxncls postings inside a transaction owned by the caller. It reads the live
        /// 'X' rows matching mabn, makb, maba, ngaylap and period, then for each one marks every
        /// 'X' row sharing its sohd and period as xoa = 1 and subtracts its soluong from
        /// pstonKhoxq.xuat. It neither commits nor rolls back, so the caller decides whether these
        /// changes persist.
        /// </summary>
        public void PhucHoiPhim(  string mabn,  string makb,  string macls,  DateTime ngaycd,  string thangkt,  string namkt,  NpgsqlTransaction trans)
        {
            // The macls argument is compared with the maba column here. ngaylap must equal ngaycd
            // exactly, including any time part.
            string strSQL =  " SELECT * "+
                             " FROM "+
                             " 	current.pshdxncls " + 
                             " WHERE " +
                             "   mabn = :mabn AND" +
                             "           makb = :makb AND" +
                             "           maba = :macls AND" +
                             "           COALESCE(xoa,0) = 0 AND" +
                             "           ngaylap = :ngaycd AND" +
                             "           loaixn = 'X' AND" +
                             "           thangkt = :thangkt AND" +
                             "           namkt = :namkt ";
            object[,] param = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaycd", ngaycd }, { "thangkt", thangkt }, { "namkt", namkt } };
            // The rows are read once, before any update, so marking rows inside the loop does not
            // change which rows are processed. This local table shadows the dt field.
            DataTable dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL,CreateParameters.ParamArray(param));
            string strSQLHuy = " UPDATE current.pshdxncls " +
                                " SET" +
                                " 	xoa = 1, ngayxoa = LOCALTIMESTAMP "+
                                " WHERE"+
                                "   sohd = :sohd AND"+
                                "          loaixn = 'X' AND"+
                                "          thangkt = :thangkt AND"+
                                "          namkt = :namkt ";
            string strSQLUpdate = " UPDATE current.pstonKhoxq " +
                             " SET " +
                             "      xuat = xuat - :xuat " +
                             " WHERE" +
                             "           mahh = :mahh AND" +
                             "           dongia = :dongia AND" +
                             "           COALESCE(handung,'') = :handung AND" +
                             "           COALESCE(solo,'') = :solo AND" +
                             "           thangkt = :thangkt AND" +
                             "           namkt = :namkt ";
            // An empty result changes nothing. When two read rows share a sohd, the marking
            // statement runs twice for that sohd; the second run only resets ngayxoa.
            foreach (DataRow dr in dt.Rows)
            { 
                    // The marking is by sohd alone, so it reaches every 'X' row of that sohd and
                    // period, including rows for other mabn values.
                    string strsophieu = dr["sohd"] != null ? dr["sohd"].ToString() : "";

                    object[,] param_huy = { { "sohd", strsophieu }, {"thangkt", thangkt }, { "namkt", namkt } };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQLHuy, CreateParameters.ParamArray(param_huy));

                    String strmahh = dr["mahh"] != null ? dr["mahh"].ToString() : "";
                    // giaxuat is the price key here because InsertXQ writes the line price into
                    // giaxuat and uses it as dongia when adding to pstonKhoxq. With giaxuat 50000
                    // and soluong 2, the pstonKhoxq row keyed by 50000 loses 2 from xuat.
                    decimal dongia = decimal.Parse("0" + dr["giaxuat"]);
                    String strhandung = dr["handung"] != null ? dr["handung"].ToString() : "";
                    String strsolo = dr["solo"] != null ? dr["solo"].ToString() : "";
                    decimal soluong = decimal.Parse("0" + dr["soluong"]);
                    object[,] param_pstonxn ={{"mahh",strmahh},{"dongia",dongia},{"handung",strhandung},{"solo",strsolo},
                                                 {"xuat",soluong},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQLUpdate, CreateParameters.ParamArray(param_pstonxn));
            }
        }

        /// <summary>
        /// Undoes one pshdxncls line in its own serializable transaction. It marks the matching row
        /// xoa = 1, subtracts soluong from pstonKhoxq.xuat keyed by giaxuat, handung and solo, and
        /// writes a log entry through NhatKyAdapter, committing all three together. hoten and tenhh
        /// are used only in the log text.
        /// </summary>
        public void PhucHoiPhim(  string mabn,  string makb,  string hoten,  string macls,  string sohd,  string mahh,  string tenhh,  decimal giaxuat, 
                                    string handung,  string solo,    decimal soluong,  string thangkt,  string namkt,  string taikhoan,  string tenmay)
        {
            // The transaction is begun before the try block, so a failure to begin it is thrown
            // straight to the caller without reaching the rollback or dispose steps.
            trans = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);
            try
            {
                // Narrower than the other PhucHoiPhim overload's marking: besides sohd it also
                // requires mabn, makb, mahh and maba. Comparing COALESCE(maba,'') lets an empty
                // macls select rows whose maba is NULL.
                string strSQLHuy = " UPDATE current.pshdxncls " +
                                " SET" +
                                " 	xoa = 1, ngayxoa = LOCALTIMESTAMP "+
                                " WHERE"+
                                "   sohd = :sohd AND"+
                            "          loaixn = 'X' AND" +
                            "          mabn = :mabn AND" +
                            "          makb = :makb AND" +
                            "          COALESCE(maba,'') = :macls AND" +
                            "          mahh = :mahh AND" +
                                "          thangkt = :thangkt AND"+
                                "          namkt = :namkt ";
                string strSQLUpdate = " UPDATE current.pstonKhoxq " +
                                  " SET " +
                                  "      xuat = xuat - :xuat " +
                                  " WHERE" +
                                  "           mahh = :mahh AND" +
                                  "           dongia = :dongia AND" +
                                  "           COALESCE(handung,'') = :handung AND" +
                                  "           COALESCE(solo,'') = :solo AND" +
                                  "           thangkt = :thangkt AND" +
                                  "           namkt = :namkt ";
                

                    // The parameter names match the placeholders in strSQLHuy; the macls value
                    // fills :macls, which is compared with maba.
                    object[,] param_huy = { { "sohd", sohd }, { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "mahh",mahh }, { "thangkt", thangkt }, { "namkt", namkt } };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQLHuy, CreateParameters.ParamArray(param_huy));

               
                    // handung and solo are passed as given. "" matches a NULL column through the
                    // COALESCE in the key, while a null argument would not equal anything.
                    object[,] param_pstonxn ={{"mahh",mahh},{"dongia",giaxuat},{"handung",handung},{"solo",solo},
                                                 {"xuat",soluong},{"thangkt",thangkt},{"namkt",namkt}};
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQLUpdate, CreateParameters.ParamArray(param_pstonxn));
                    // The log call receives the same transaction, so a rollback below also removes
                    // the log row. The detail text is assembled inline; for example, mahh "A1",
                    // tenhh "P", soluong 2, hoten "N", makb "K" and macls "C" produce "Mahh:[A1]
                    // P; Số lượng: 2; Người bệnh: N; Makb: K; MaCLS: C".
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Phục hồi phim đã hủy kết quả", "", "", "", "", "6", "Mahh:["+mahh+"] "+tenhh+"; Số lượng: " + soluong.ToString() + "; Người bệnh: " + hoten + "; Makb: " + makb + "; MaCLS: " + macls, trans);
                    // Commits the marking, the xuat decrease and the log entry together. An
                    // NpgsqlException from any of them rolls all three back.
                    trans.Commit();
                }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();

            }

        }
    }
}
