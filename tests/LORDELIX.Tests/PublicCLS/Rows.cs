using Npgsql;

namespace LORDELIX.Tests.PublicCLS
{
    /// <summary>The rows the 005/009 tests set up: system parameters and signing credentials.</summary>
    static class Rows
    {
        public static void System(string tents, string giatri)
        {
            TestDb.Exec("DELETE FROM current.system WHERE tents = @t", new NpgsqlParameter("t", tents));
            TestDb.Exec("INSERT INTO current.system(tents, diengiai, giatri, loai, module) VALUES (@t, @t, @g, '0', '0')",
                new NpgsqlParameter("t", tents), new NpgsqlParameter("g", giatri));
        }

        /// <summary>A staff member's signing account; an empty serial is an account without a token.</summary>
        public static void Signer(string manv, string serial)
        {
            TestDb.Exec("DELETE FROM current.dmcts WHERE manv = @m", new NpgsqlParameter("m", manv));
            TestDb.Exec("INSERT INTO current.dmcts(manv, taikhoan, matkhau, serial, pin, loai, xml) VALUES (@m, @u, 'pw', @s, '1234', 1, 0)",
                new NpgsqlParameter("m", manv), new NpgsqlParameter("u", "u." + manv), new NpgsqlParameter("s", serial));
        }
    }
}
