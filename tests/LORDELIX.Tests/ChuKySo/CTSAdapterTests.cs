using System;
using System.Linq;
using LORDELIX.ChuKySo.Adapters;
using Xunit;

namespace LORDELIX.Tests.ChuKySo
{
    public class CTSAdapterTests
    {
        [Fact]
        public void CredentialsAreWrittenUpdatedAndReadWithTheEmployeeName()
        {
            TestDb.Exec("DELETE FROM current.dmcts WHERE manv = 'T009'; DELETE FROM current.dmnhanvien WHERE manv = 'T009';" +
                " INSERT INTO current.dmnhanvien (manv, holot, ten) VALUES ('T009', 'Nguyễn Văn', 'An')");
            using (var c = TestDb.Open())
            {
                var cts = new CTSAdapter(c);
                cts.Insert("T009", "u1", "p1", "SER1", "1111", new DateTime(2024, 1, 2), new DateTime(2025, 1, 2), 1, 0);
                cts.Update("T009", "u2", "p2", "SER2", "2222", new DateTime(2024, 3, 4), new DateTime(2026, 5, 6), 2, 1);

                var row = cts.getCTS().Select("manv = 'T009'").Single();
                Assert.Equal("u2", row["taikhoan"]);
                Assert.Equal("SER2", row["serial"]);
                Assert.Equal(new DateTime(2026, 5, 6), row["ngaykt"]);
                Assert.Equal("Nguyễn Văn An", row["hoten"]);
                Assert.Single(cts.GetNhanVienCTS().Select("manv = 'T009'"));
            }
        }
    }
}
