/*
 * Checks that TeBaoTuCungAdapter.HuyKetQua, given the patient, visit, test and order date, clears
 * the recorded cytology findings and staff codes. The test seeds one order row and one result row
 * with every finding flag set. It calls the cancel, then reads the result fields and the order's
 * dath back as one string joined with pipes.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.DALCLS
{
    public class TeBaoTuCungTests
    {
        /// <summary>
        /// A cervical cytology reading cancelled ("Hủy kết quả" of FrmDanhSachTC) keeps no finding of the reading
        /// (Update2's and UpdatePhuSanCT's) nor its reader, and the order is open again.
        /// </summary>
        [Fact]
        public void CancelledReadingKeepsNoFindingNorReader()
        {
            var d = new DateTime(2041, 3, 5, 9, 15, 0);
            // The patient's rows are deleted first so the test can run again. The order is seeded
            // with dath = 1 and every finding flag with 1, so each 0 read back afterwards can only
            // come from the cancel.
            TestDb.Exec("DELETE FROM current.pstebaotucung WHERE mabn = 'T8TC'; DELETE FROM current.chidinhcls WHERE mabn = 'T8TC';" +
                " INSERT INTO current.chidinhcls (mabn, makb, macls, ngaykcb, xoa, dath, noitru) VALUES ('T8TC', 'KB8', 'T8T', @d, 0, 1, 0);" +
                " INSERT INTO current.pstebaotucung (mabn, makb, macls, ngaykcb, sotebao, danhgiaphet, motachandoan1, biendoitebao_nhiemtrung2, biendoitebao_phanungtudo4," +
                "   batthuong3, biendoitebao_visinh6, batthuong15, ngayth, manv_th, manv_nguoithuchien)" +
                "   VALUES ('T8TC', 'KB8', 'T8T', @d, 'TB1', 1, 1, 1, 1, 1, 1, 1, @d, 'NV8', 'NV8')",
                new NpgsqlParameter("d", d));

            Assert.True(new TeBaoTuCungAdapter().HuyKetQua("T8TC", "KB8", "Lê Cúc", "T8T", "Tế bào tử cung", d, d, "admin", "MAY"));

            // The expected text keeps sotebao, turns each flag and dath into 0, and ends with two
            // empty fields. In PostgreSQL, text || NULL gives NULL, so the whole string would be
            // NULL if either staff code were NULL. The staff codes are therefore expected as empty
            // strings.
            Assert.Equal("TB1|0|0|0|0|0|0|0|0||", TestDb.Scalar("SELECT sotebao || '|' || danhgiaphet || '|' || motachandoan1 || '|' || biendoitebao_nhiemtrung2 || '|' ||" +
                " biendoitebao_phanungtudo4 || '|' || batthuong3 || '|' || biendoitebao_visinh6 || '|' || batthuong15 || '|' || (SELECT dath FROM current.chidinhcls WHERE mabn = 'T8TC') || '|' ||" +
                " manv_th || '|' || manv_nguoithuchien FROM current.pstebaotucung WHERE mabn = 'T8TC'"));
        }
    }
}
