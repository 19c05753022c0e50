/*
 * Checks who may cancel a laboratory result in FrmHuyKetQuaXN. The setup adds staff NV07W with
 * account xn07w and a result of 7.1 entered by NV07W. A form opened under another account is
 * refused and leaves the result alone. One opened under xn07w clears the result and reopens the
 * order.
 */
using System;
using Npgsql;
using Utilities.Forms.Subclinical.Laboratory;
using Xunit;

namespace LORDELIX.Tests.Worklists
{
    public class FrmHuyKetQuaXNTests
    {
        /// <summary>Another account without admin rights may not cancel the result; the account that entered it does, and the order is open again.</summary>
        [Fact]
        public void OnlyTheAccountThatEnteredAResultOrAnAdminCancelsIt()
        {
            Worklist.Rows("T7W", "T7W1");
            // The result time is one hour after the visit time Worklist.Ngay.
            var ngayxn = Worklist.Ngay.AddHours(1);
            // dath 1 on the order and dakhoa 1 on pskhamxn give the state the cancel acts on, and
            // nvthuchien ties the result to NV07W, whose taikhoan is xn07w.
            TestDb.Exec("DELETE FROM current.dmnhanvien WHERE manv = 'NV07W';" +
                " INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan) VALUES ('NV07W', 'Lê', 'Xét', 'xn07w');" +
                " UPDATE current.chidinhcls SET dath = 1 WHERE mabn = 'T07W';" +
                " INSERT INTO current.pskhamxn (mabn, makb, ngaykcb, ngayxn, manv, bschidinh, thangkt, namkt, dakhoa) VALUES ('T07W', 'KB7W', @d, @x, 'NV07W', '', '01', '2024', 1);" +
                " INSERT INTO current.psmotaxn (mabn, makb, macls, ngaykcb, ngayxn, ketqua, nvthuchien, maloai) VALUES ('T07W', 'KB7W', 'T7W1', @d, @x, '7.1', 'NV07W', 'T7W')",
                new NpgsqlParameter("d", Worklist.Ngay), new NpgsqlParameter("x", ngayxn));

            using (var w = new Worklist(new FrmHuyKetQuaXN(DateTime.Today, "MAYXN01", "khac", "Người khác", false, false, "79001", "", false)))
            {
                w.Select("dgvDanhSach", "mabn", "T07W");
                w.Click("btnHuy");
                Assert.Contains("chính mình", string.Join("|", w.Boxes));
                Assert.Equal("7.1", TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W'"));
            }
            using (var w = new Worklist(new FrmHuyKetQuaXN(DateTime.Today, "MAYXN01", "xn07w", "Lê Xét", false, false, "79001", "", false)))
            {
                w.Select("dgvDanhSach", "mabn", "T07W");
                w.Click("btnHuy");
                // Cancelling clears ketqua, sets dath back to 0 and clears pskhamxn.manv, and the
                // patient drops off the list.
                Assert.Null(TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W'"));
                Assert.Equal(0m, TestDb.Scalar("SELECT dath FROM current.chidinhcls WHERE mabn = 'T07W'"));
                Assert.Null(TestDb.Scalar("SELECT manv FROM current.pskhamxn WHERE mabn = 'T07W'"));
                Assert.Equal(0, w.Find<System.Windows.Forms.DataGridView>("dgvDanhSach").Rows.Count);
            }
        }
    }
}
