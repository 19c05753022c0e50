using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// The layout of the standard result slips (cauhinhxn): for each test type (maloai) numbered places (thutu),
    /// each holding a test (macls, or macls37 for the slips of circular 37); and the antibiotics of the
    /// microbiology slip (cauhinhvisinh), one per place 1..34 of psvisinh.
    /// </summary>
    public class CauHinhXNAdapter
    {
        private NpgsqlConnection conn;
        private NpgsqlTransaction trans;
        private string mabvbh;
        private const int SoKhangSinh = 34;

        public CauHinhXNAdapter(string mabvbh)
        {
            this.mabvbh = mabvbh;
            conn = ClsConnection.conn;
        }

        private object Scalar(string sql, params NpgsqlParameter[] ps)
        {
            return NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, ps);
        }

        /// <summary>Without a LIS the analyser software's order functions (SystemAdapter.CreateFuntion_ListOrder*) are dropped.</summary>
        public void DeleteFunction(bool lis)
        {
            if (lis) return;
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " DROP FUNCTION IF EXISTS " + ClsTableName.Current + "sp_lis_order(varchar); " +
                " DROP FUNCTION IF EXISTS " + ClsTableName.Current + "sp_lis_order(varchar,varchar); " +
                " DROP FUNCTION IF EXISTS " + ClsTableName.Current + "sp_lis_order(varchar,varchar,varchar,varchar,varchar,varchar,varchar,varchar,varchar); ");
        }

        /// <summary>Whether the layout table has the macls37 column.</summary>
        public bool CheckMaCLS37()
        {
            return Convert.ToBoolean(Scalar(" SELECT EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = :schema AND table_name = 'cauhinhxn' AND column_name = 'macls37') ",
                new NpgsqlParameter("schema", ClsTableName.Current2)));
        }

        public void CreateTableViSinh()
        {
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " CREATE TABLE IF NOT EXISTS " + ClsTableName.CauHinhViSinh + " ( thutu NUMERIC(3,0) NOT NULL PRIMARY KEY, tenkhangsinh VARCHAR(255) ) ");
        }

        /// <summary>Gives the microbiology slip its places 1..34 that are still missing.</summary>
        public void InsertCauHinhViSinh()
        {
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " INSERT INTO " + ClsTableName.CauHinhViSinh + " (thutu, tenkhangsinh) " +
                " SELECT i, '' FROM generate_series(1, :n) i WHERE i NOT IN (SELECT thutu FROM " + ClsTableName.CauHinhViSinh + ") ",
                new NpgsqlParameter("n", SoKhangSinh));
        }

        public DataTable GetCauHinhViSinh()
        {
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, " SELECT thutu, tenkhangsinh FROM " + ClsTableName.CauHinhViSinh + " ORDER BY thutu ");
        }

        /// <summary>The place (thutu) of test macls in the layout of maloai; "" when it has none.</summary>
        public string Exists(string macls, string maloai)
        {
            return Scalar(" SELECT thutu FROM " + ClsTableName.CauHinhXN + " WHERE UPPER(macls) = UPPER(:macls) AND maloai = :maloai LIMIT 1 ",
                new NpgsqlParameter("macls", macls ?? ""), new NpgsqlParameter("maloai", maloai ?? "")) + "";
        }

        public string Exists37(string macls37, string maloai)
        {
            return Scalar(" SELECT thutu FROM " + ClsTableName.CauHinhXN + " WHERE UPPER(macls37) = UPPER(:macls37) AND maloai = :maloai LIMIT 1 ",
                new NpgsqlParameter("macls37", macls37 ?? ""), new NpgsqlParameter("maloai", maloai ?? "")) + "";
        }

        public bool ExistsSTT(string maloai, int thutu)
        {
            return Convert.ToBoolean(Scalar(" SELECT EXISTS (SELECT 1 FROM " + ClsTableName.CauHinhXN + " WHERE maloai = :maloai AND thutu = :thutu) ",
                new NpgsqlParameter("maloai", maloai ?? ""), new NpgsqlParameter("thutu", thutu)));
        }

        /// <summary>Gives the layout of maloai its places 1..soluong that are still missing, empty.</summary>
        public void Insert(string maloai, int soluong)
        {
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " INSERT INTO " + ClsTableName.CauHinhXN + " (maloai, thutu, macls, macls37) " +
                " SELECT :maloai, i, '', '' FROM generate_series(1, :soluong) i " +
                " WHERE i NOT IN (SELECT thutu FROM " + ClsTableName.CauHinhXN + " WHERE maloai = :maloai) ",
                new NpgsqlParameter("maloai", maloai ?? ""), new NpgsqlParameter("soluong", soluong));
        }

        /// <summary>Adds one empty place thutu to the layout of maloai.</summary>
        public void AddKhac(string maloai, int thutu)
        {
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " INSERT INTO " + ClsTableName.CauHinhXN + " (maloai, thutu, macls, macls37) VALUES (:maloai, :thutu, '', '') ",
                new NpgsqlParameter("maloai", maloai ?? ""), new NpgsqlParameter("thutu", thutu));
        }

        /// <summary>Empties every place of the layout of maloai.</summary>
        public void Update(string maloai)
        {
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " UPDATE " + ClsTableName.CauHinhXN + " SET macls = '', macls37 = '' WHERE maloai = :maloai ",
                new NpgsqlParameter("maloai", maloai ?? ""));
        }

        /// <summary>Writes the rows of dt (maloai, thutu, macls) into their places; with tt37 = 1 into macls37.</summary>
        public void Update(DataTable dt, int tt37)
        {
            Update(dt, null, tt37);
        }

        /// <summary>As Update(dt, tt37), and the antibiotics of dtViSinh (thutu, tenkhangsinh), in one transaction.</summary>
        public void Update(DataTable dt, DataTable dtViSinh, int tt37)
        {
            string cot = tt37 == 1 ? "macls37" : "macls";
            string sql = " UPDATE " + ClsTableName.CauHinhXN + " SET " + cot + " = :macls WHERE maloai = :maloai AND thutu = :thutu ";
            string sqlViSinh = " UPDATE " + ClsTableName.CauHinhViSinh + " SET tenkhangsinh = :tenkhangsinh WHERE thutu = :thutu ";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    object[,] param = { { "macls", dr["macls"] + "" }, { "maloai", dr["maloai"] + "" }, { "thutu", Convert.ToDecimal(dr["thutu"]) } };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
                if (dtViSinh != null)
                    foreach (DataRow dr in dtViSinh.Rows)
                    {
                        object[,] param = { { "tenkhangsinh", dr["tenkhangsinh"] + "" }, { "thutu", Convert.ToDecimal(dr["thutu"]) } };
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlViSinh, CreateParameters.ParamArray(param));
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

        /// <summary>
        /// Creates the layout table when it is missing and gives each slip its places: hematology (HH),
        /// biochemistry (SH), urine (NT), coagulation (CM), microbiology (VS1) and the other (ND).
        /// </summary>
        public void CreateTable(int nHH, int nSH, int nNT, int nCM, int nVS, int nND)
        {
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                " CREATE TABLE IF NOT EXISTS " + ClsTableName.CauHinhXN + " ( maloai VARCHAR(20) NOT NULL, thutu NUMERIC(5,0) NOT NULL, " +
                " macls VARCHAR(20), macls37 VARCHAR(20), PRIMARY KEY (maloai, thutu) ) ");
            Insert("HH", nHH);
            Insert("SH", nSH);
            Insert("NT", nNT);
            Insert("CM", nCM);
            Insert("VS1", nVS);
            Insert("ND", nND);
        }

        /// <summary>The tests of type maloai that have no place in its layout yet.</summary>
        public DataTable GetChuaCauHinhXN(string maloai)
        {
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                " SELECT cls.macls, cls.tencls FROM current.dmcls cls WHERE cls.maloai = :maloai AND " +
                " UPPER(cls.macls) NOT IN (SELECT UPPER(COALESCE(macls,'')) FROM " + ClsTableName.CauHinhXN + " WHERE maloai = :maloai) ORDER BY cls.macls ",
                new NpgsqlParameter("maloai", maloai ?? ""));
        }

        /// <summary>As GetChuaCauHinhXN, for the tests of circular 37 (dmcls.tt37 = 1) and their macls37 places.</summary>
        public DataTable GetChuaCauHinhXN37(string maloai)
        {
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                " SELECT cls.macls, cls.tencls FROM current.dmcls cls WHERE cls.maloai = :maloai AND COALESCE(cls.tt37,0) = 1 AND " +
                " UPPER(cls.macls) NOT IN (SELECT UPPER(COALESCE(macls37,'')) FROM " + ClsTableName.CauHinhXN + " WHERE maloai = :maloai) ORDER BY cls.macls ",
                new NpgsqlParameter("maloai", maloai ?? ""));
        }

        public DataTable GetData()
        {
            return GetDataBy(null);
        }

        /// <summary>The places of the layout of maloai (every layout for null), with the tests' names, in order.</summary>
        public DataTable GetDataBy(object filter)
        {
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                " SELECT ch.maloai, ch.thutu, ch.macls, ch.macls37, cls.tencls, cls37.tencls AS tencls37 " +
                " FROM " + ClsTableName.CauHinhXN + " ch LEFT JOIN current.dmcls cls ON UPPER(ch.macls) = UPPER(cls.macls) " +
                "      LEFT JOIN current.dmcls cls37 ON UPPER(ch.macls37) = UPPER(cls37.macls) " +
                " WHERE :maloai IS NULL OR ch.maloai = :maloai ORDER BY ch.maloai, ch.thutu ",
                new NpgsqlParameter("maloai", NpgsqlTypes.NpgsqlDbType.Varchar) { Value = filter == null ? (object)DBNull.Value : filter.ToString() });
        }
    }
}
