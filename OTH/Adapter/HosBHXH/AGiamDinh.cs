using System;
using System.Data;
using OTH.ClsPostgres;
using OTH.Entity.Enum.BHXH;

namespace OTH.Adapter.HosBHXH
{
    /// <summary>
    /// The insurance claim (giám định) of one treatment record: its link key MA_LK, its summary row, and its
    /// place in the XML 130 queue (xml130.psxml).
    /// </summary>
    public class AGiamDinh
    {
        readonly string mabn, makb, maba, mabattconbh2, user;
        readonly v_LoaiHoSoKCB loaiHoSoKCB;

        public AGiamDinh(string mabn, string makb, string maba, string mabattconbh2, v_LoaiHoSoKCB loaiHoSoKCB,
            v_LoadBenhNhan loadBenhNhan, v_LoadDataFor loadDataFor, v_QuyetDinh quyetDinh, string user)
        {
            this.mabn = mabn ?? "";
            this.makb = makb ?? "";
            this.maba = maba ?? "";
            this.mabattconbh2 = mabattconbh2 ?? "";
            this.loaiHoSoKCB = loaiHoSoKCB;
            this.user = user ?? "";
        }

        /// <summary>The summary row of the record after loadData (MA_LK, patient, stay, card).</summary>
        public DataTable Data { get; private set; }

        static string Sql(string value)
        {
            return value.Replace("'", "''");
        }

        bool NoiTru
        {
            get { return loaiHoSoKCB != v_LoaiHoSoKCB.KHAM && maba != ""; }
        }

        /// <summary>
        /// SQL giving the record's link key: hospital_month_year_patient_stay from the inpatient row, or
        /// hospital_month_year_patient_visit from the registration of an outpatient visit.
        /// </summary>
        public string xSQLBENHNHAN_Only_MA_LK()
        {
            if (NoiTru)
                return "SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba AS ma_lk"
                    + " FROM current.bnnoitru nt WHERE nt.mabn = '" + Sql(mabn) + "' AND nt.makb = '" + Sql(makb) + "' AND nt.maba = '" + Sql(maba) + "' LIMIT 1";
            return "SELECT dk.mabvkb || '_' || dk.thangkt || '_' || dk.namkt || '_' || dk.mabn || '_' || dk.makb AS ma_lk"
                + " FROM current.psdangky dk WHERE dk.mabn = '" + Sql(mabn) + "' AND dk.makb = '" + Sql(makb) + "' AND COALESCE(dk.xoa,0) = 0 LIMIT 1";
        }

        Npgsql.NpgsqlParameter[] Keys()
        {
            return new[] { new Npgsql.NpgsqlParameter("mabn", mabn), new Npgsql.NpgsqlParameter("makb", makb), new Npgsql.NpgsqlParameter("maba", maba),
                new Npgsql.NpgsqlParameter("mabattconbh2", mabattconbh2), new Npgsql.NpgsqlParameter("loai", loaiHoSoKCB.ToString()) };
        }

        const string WhereQueue = " WHERE mabn = :mabn AND makb = :makb AND COALESCE(maba,'') = :maba AND COALESCE(mabattconbh2,'') = :mabattconbh2 AND loaihosokcb = :loai";

        /// <summary>Reads the record's summary row; a record that is not on file is an error.</summary>
        public void loadData()
        {
            string sql = "SELECT :ma_lk AS ma_lk, x.mabn, x.makb, x.mathe, x.madt, bn.holot || ' ' || bn.ten AS ho_ten FROM "
                + (NoiTru ? "current.bnnoitru" : "current.psdangky") + " x LEFT JOIN current.dmbenhnhan bn ON bn.mabn = x.mabn"
                + " WHERE x.mabn = :mabn AND x.makb = :makb" + (NoiTru ? " AND x.maba = :maba" : "") + " LIMIT 1";
            var ps = new System.Collections.Generic.List<Npgsql.NpgsqlParameter>(Keys());
            ps.Add(new Npgsql.NpgsqlParameter("ma_lk", CmdPgSQL.GetString(xSQLBENHNHAN_Only_MA_LK())));
            Data = LibraryApp.NpgsqlHelper.ExecuteDataTable(CmdPgSQL.conn, CommandType.Text, sql, ps.ToArray());
            if (Data.Rows.Count == 0)
                throw new Exception("Không tìm thấy hồ sơ " + mabn + " - " + makb + " - " + maba);
        }

        /// <summary>
        /// The record is finished (statement 01 complete): its queue row is stamped again so the XML 130 export
        /// takes it up with everything written so far.
        /// </summary>
        public void Print01Finished()
        {
            if (Data == null) loadData();
            LibraryApp.NpgsqlHelper.ExecuteNonQuery(CmdPgSQL.conn, CommandType.Text, "UPDATE xml130.psxml SET ngay_checkin = current_timestamp" + WhereQueue, Keys());
        }

        /// <summary>Takes the record out of the XML 130 queue.</summary>
        public void RemoveXML130()
        {
            LibraryApp.NpgsqlHelper.ExecuteNonQuery(CmdPgSQL.conn, CommandType.Text, "DELETE FROM xml130.psxml" + WhereQueue, Keys());
        }
    }
}
