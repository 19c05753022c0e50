/*
 * Checks DHGoiBenh.InsGoiBenh, which records a call for a ticket in a room and moves the
 * waiting-screen rows. Three monitor rows are seeded in one zone. The call is made for ticket 12
 * in room 63 over a connection the test opens and disposes, and each row's state is then read
 * back.
 */
using LORDELIX.GoiBenh;
using Xunit;

namespace LORDELIX.Tests.GoiBenh
{
    public class DHGoiBenhTests
    {
        [Fact]
        public void CallIsRecordedAndMovesTheScreenRows()
        {
            // Ticket 9 is earlier than the called ticket 12 and ticket 14 is later. Both already
            // sit in room 63 with state 1, so the assertions can tell which rows the call changes.
            TestDb.Exec("DELETE FROM current.goibenh WHERE sophong = 63; DELETE FROM current.monitor WHERE mabn LIKE 'T006%';" +
                " INSERT INTO current.monitor (mabn, makb, phankhu, module, sott, trangthai, ban) VALUES" +
                " ('T006A', 'K1', '2', '', 12, '0', NULL), ('T006B', 'K2', '2', '', 9, '1', 63), ('T006C', 'K3', '2', '', 14, '1', 63)");
            using (var c = TestDb.Open())
                Assert.True(DHGoiBenh.InsGoiBenh(12, 63, 2, "", 0, "A", "", c));

            Assert.Equal("1/63", TestDb.Scalar("SELECT trangthai || '/' || ban FROM current.monitor WHERE mabn = 'T006A'"));   // the called ticket
            Assert.Equal("2", TestDb.Scalar("SELECT trangthai FROM current.monitor WHERE mabn = 'T006B'"));   // an earlier ticket of the room
            Assert.Equal("1", TestDb.Scalar("SELECT trangthai FROM current.monitor WHERE mabn = 'T006C'"));   // a later one stays
            // The call row is looked up by the room, the ticket number and the prefix "A" passed
            // to InsGoiBenh.
            Assert.Null(TestDb.Scalar("SELECT tuso FROM current.goibenh WHERE sophong = 63 AND sott = 12 AND tiento = 'A'"));
        }
    }
}
