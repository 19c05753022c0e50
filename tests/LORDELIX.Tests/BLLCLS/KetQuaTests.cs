/*
 * Seeds one visit of one patient with two tests of a made-up type, then checks that the per-type
 * result query and the standard-slip query each return the test the other leaves out, and that
 * PsKhamXN finds the visit only on its own day.
 */
using System;
using LORDELIX.BLLCLS;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.BLLCLS
{
    public class KetQuaTests
    {
        /// <summary>
        /// The result queries the prints of 011 (HOSO.cs) use: tests placed in the standard slip's layout
        /// (cauhinhxn) print there, the others on the slip of their type.
        /// </summary>
        [Fact]
        public void ResultsSplitBetweenTheStandardSlipAndTheSlipOfTheirType()
        {
            var d = new DateTime(2024, 6, 1, 8, 30, 0);
            // Rows an earlier run left under the same codes are deleted first, so the inserts meet
            // no duplicates and the counts below stay at one. Only T7A goes into cauhinhxn, which
            // places it on the standard slip. The same @d is bound to every date, so the lookups
            // below match exactly.
            TestDb.Exec("DELETE FROM current.psmotaxn WHERE mabn = 'T007'; DELETE FROM current.pskhamxn WHERE mabn = 'T007'; DELETE FROM current.chidinhcls WHERE mabn = 'T007';" +
                " DELETE FROM current.dmbenhnhan WHERE mabn = 'T007'; DELETE FROM current.dmcls WHERE macls IN ('T7A', 'T7B'); DELETE FROM current.dmloaicls WHERE maloai = 'T7';" +
                " DELETE FROM current.cauhinhxn WHERE maloai = 'T7';" +
                " INSERT INTO current.dmloaicls (maloai, tenloai, stt, kho) VALUES ('T7', 'Thử', 1, 'XN');" +
                " INSERT INTO current.dmcls (macls, tencls, maloai, kho, dvt, stt) VALUES ('T7A', 'Hồng cầu', 'T7', 'XN', 'T/l', 1), ('T7B', 'Bạch cầu', 'T7', 'XN', 'G/l', 2);" +
                " INSERT INTO current.cauhinhxn (maloai, thutu, macls, macls37) VALUES ('T7', 1, 'T7A', '');" +
                " INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh) VALUES ('T007', 'Lê', 'Cúc', 0);" +
                " INSERT INTO current.pskhamxn (mabn, makb, ngaykcb, ngayxn, manv, thangkt, namkt) VALUES ('T007', 'KB7', @d, @d, 'NV', '06', '2024');" +
                " INSERT INTO current.chidinhcls (mabn, makb, macls, ngaykcb, xoa, dath, noitru) VALUES ('T007', 'KB7', 'T7A', @d, 0, 1, 0), ('T007', 'KB7', 'T7B', @d, 0, 1, 0);" +
                " INSERT INTO current.psmotaxn (mabn, makb, macls, ngaykcb, ketqua, nvthuchien) VALUES ('T007', 'KB7', 'T7A', @d, '4.5', 'NV'), ('T007', 'KB7', 'T7B', @d, '7', 'NV')",
                new NpgsqlParameter("d", d));

            var objKQBN = new KetQuaBenhNhan("");
            // T7A sits in the type's layout, so the per-type query leaves it out and only T7B
            // remains.
            var rieng = objKQBN.GetKetQua("T007", "KB7", d, "T7", "", "");
            Assert.Equal(1, rieng.Rows.Count);
            Assert.Equal("T7B", rieng.Rows[0]["macls"]);
            // The standard-slip query takes its filter as SQL text; with maloai = 'T7' it yields
            // only T7A, the mirror of the query above.
            var chuan = objKQBN.GetKetQuaPhieuChuan("T007", "KB7", "", d, "maloai = 'T7'", "", "");
            Assert.Equal(1, chuan.Rows.Count);
            Assert.Equal("T7A", chuan.Rows[0]["macls"]);

            var objPsKhamXN = new PsKhamXN("");
            Assert.True(objPsKhamXN.CheckKetQua("T007", "KB7", d, ""));
            // A day later nothing is found, so the check depends on the visit date.
            Assert.False(objPsKhamXN.CheckKetQua("T007", "KB7", d.AddDays(1), ""));
            // hoten joins holot and ten with one space.
            Assert.Equal("Lê Cúc", objPsKhamXN.GetXetNghiem("T007", "KB7", d, "T7B")["hoten"]);
        }
    }
}
