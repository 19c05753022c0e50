/*
 * Checks that the schema upkeep run at sign-in can build four tables and one extra column from an
 * empty state, and can then run a second time without failing. The test drops those objects first
 * and runs the same sequence of create calls twice. It then asks information_schema whether each
 * expected column exists. The finally block puts back two pscobas columns, because the drop
 * removed the table that held them.
 */
using DataHelper.Books;
using DataHelper.Configuration;
using LORDELIX.BLLCLS;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.DALCLS
{
    public class SignInUpkeepTests
    {
        static bool HasColumn(string table, string column)
        {
            // Counts rows in information_schema.columns for the current schema. The cast to long
            // matches the bigint that count(*) returns, and a count of 1 means the column exists.
            return (long)TestDb.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_schema = 'current' AND table_name = @t AND column_name = @c",
                new NpgsqlParameter("t", table), new NpgsqlParameter("c", column)) == 1;
        }

        /// <summary>The tables and columns FrmMain2 makes at every sign-in (FrmMain2.SignIn.cs:44-95), made from nothing, then again.</summary>
        [Fact]
        public void SignInMakesItsTablesAndColumnsAndRunsAgain()
        {
            // Dropping first means the create calls below have to build the tables, rather than
            // find them already there from an earlier run.
            TestDb.Exec("DROP TABLE IF EXISTS current.pssoidcobas, current.pscobas, current.cauhinhloaixn, current.cauhinhvisinh;" +
                " ALTER TABLE current.chidinhcls DROP COLUMN IF EXISTS idcobas");
            try
            {
                // The second pass is the point of the test: each create call must accept objects
                // that already exist, as a repeated sign-in would find them.
                for (int i = 0; i < 2; i++)
                {
                    new SoCobasAdapter("").CreateTable(false);
                    var objPsCobas = new PsCobas();
                    objPsCobas.CreateTable();
                    objPsCobas.CreateColumnIdCobas();
                    objPsCobas.CreateColumnSoLuong();
                    new CauHinhLoaiXNAdapter().CreateTable(false);
                    new CauHinhXN("").CreateTableViSinh();
                }
                // There is one check per object built above. The chidinhcls check also covers
                // idcobas, which was dropped at the start, so finding it proves the column upkeep
                // ran.
                Assert.True(HasColumn("pssoidcobas", "idcobas"));
                Assert.True(HasColumn("pscobas", "soid"));
                Assert.True(HasColumn("pscobas", "soluong"));
                Assert.True(HasColumn("chidinhcls", "idcobas"));
                Assert.True(HasColumn("cauhinhloaixn", "maloai"));
                Assert.True(HasColumn("cauhinhvisinh", "tenkhangsinh"));
            }
            finally
            {
                // columns other tools add to pscobas (db/schema.sql)
                TestDb.Exec("ALTER TABLE current.pscobas ADD COLUMN IF NOT EXISTS astm_tam bytea, ADD COLUMN IF NOT EXISTS tenmay_tam text");
            }
        }
    }
}
