/*
 * Runs the contract health-check flow against the test database: a doctor's in-progress mark on a
 * visit is set and cleared around saving the conclusion, and a room's queue number is kept while
 * dated today and dropped once its date is cleared.
 */
using System;
using LORDELIX.BLLCLS;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.BLLCLS
{
    public class KhamSucKhoeHDTests
    {
        /// <summary>
        /// A contract check: the doctor marks the visit as being concluded, writes the conclusion, which the unit's
        /// list shows; the room's queue number counts for today and starts afresh once its day is gone.
        /// </summary>
        [Fact]
        public void ConclusionAndRoomQueueNumber()
        {
            // The registration sits at eight today, so the list range from a day earlier up to it
            // includes it.
            var d = DateTime.Today.AddHours(8);
            TestDb.Exec("DELETE FROM current.khamsuckhoehd WHERE mabn = 'TK07'; DELETE FROM current.khamsuckhoehd_stt WHERE maphong = 'PK7';" +
                " DELETE FROM current.psdangky WHERE mabn = 'TK07'; DELETE FROM current.dmbenhnhan WHERE mabn = 'TK07'; DELETE FROM current.dmnhanvien WHERE manv = 'NK7';" +
                " INSERT INTO current.dmbenhnhan (mabn, holot, ten) VALUES ('TK07', 'Trần', 'An');" +
                " INSERT INTO current.dmnhanvien (manv, holot, ten) VALUES ('NK7', 'Phạm', 'Bình');" +
                " INSERT INTO current.psdangky (mabn, makb, madvhd, ngaydk, xoa) VALUES ('TK07', 'KB7', 'HD7', @d, 0)", new NpgsqlParameter("d", d));

            var ksk = new KhamSucKhoeHD();
            // A flag of 1 marks NK7 as concluding now; 0 later clears the mark, after which the
            // code reads back as an empty string, not null.
            ksk.UpdateDangKetLuan("TK07", "KB7", "NK7", 1);
            Assert.Equal("NK7", ksk.GetMaNVDangKetLuan("TK07", "KB7"));
            Assert.Equal("Phạm Bình", ksk.GetBacSiDangKetLuan("TK07", "KB7"));
            // Saving the conclusion records NK7 as its doctor as well, and that outlasts clearing
            // the in-progress mark below.
            ksk.UpdateKetLuan("TK07", "KB7", "NK7", "Đủ sức khỏe làm việc", "II");
            ksk.UpdateDangKetLuan("TK07", "KB7", "NK7", 0);
            Assert.Equal("", ksk.GetMaNVDangKetLuan("TK07", "KB7"));
            Assert.Equal("Đủ sức khỏe làm việc", ksk.GetKetLuan("TK07", "KB7"));
            Assert.Equal("II", ksk.GetPhanLoaiKSK("TK07", "KB7"));
            Assert.Equal("NK7", ksk.GetMaNVKetLuan("TK07", "KB7"));
            Assert.Equal("Phạm Bình", ksk.GetBacSiKetLuan("TK07", "KB7"));
            var ds = ksk.GetData(d.AddDays(-1), d, "HD7");
            Assert.Equal(1, ds.Rows.Count);
            Assert.Equal("Trần An", ds.Rows[0]["hoten"]);
            Assert.Equal("II", ds.Rows[0]["phanloai_ksk"]);

            // A room with no queue row reads as an empty string.
            Assert.Equal("", ksk.GetSTT("PK7"));
            ksk.UpdateSTT("PK7", 5);
            // Stamping today's date keeps the number through DeleteKhacNgay.
            ksk.UpdateNgaySTT("PK7");
            ksk.DeleteKhacNgay("PK7");
            Assert.Equal(5, int.Parse(ksk.GetSTT("PK7")));
            Assert.Equal(DateTime.Today, DateTime.Parse(ksk.GetNgaySTT("PK7")).Date);
            // With its date cleared the row no longer counts as today's, so the next
            // DeleteKhacNgay removes it and the number reads empty again.
            ksk.UpdateNgaySTT_NULL("PK7");
            Assert.Equal("", ksk.GetNgaySTT("PK7"));
            ksk.DeleteKhacNgay("PK7");
            Assert.Equal("", ksk.GetSTT("PK7"));
        }
    }
}
