/*
 * Drives two laboratory catalogue forms through Worklist against the test database. In
 * FrmTamNgungXN a test's tamngung cell is ticked and saved, and the check covers its sudung, a log
 * row and the reloaded grid. In FrmChanDoanGiaiPhau a diagnosis code is added and then added
 * again. Each test first clears the rows it will check, so its assertions see only what this run
 * wrote.
 */
using System.Windows.Forms;
using Utilities.Executable.Forms.Laboratory;
using Xunit;

namespace LORDELIX.Tests.Worklists
{
    public class CatalogueTests
    {
        /// <summary>A test ticked and saved is suspended (dmcls.sudung 2), logged, and shows ticked when the form reads it again.</summary>
        [Fact]
        public void ATestTickedIsSuspended()
        {
            Worklist.Rows("T7W", "T7W1", "T7W2");
            // Clears the account's earlier log rows, so the tacvu read at the end comes from this
            // save.
            TestDb.Exec("DELETE FROM current.nhatky WHERE taikhoan = 'xn07w'");
            using (var w = new Worklist(new FrmTamNgungXN("xn07w", "MAYXN01", "79001")))
            {
                w.Enter("dgvXetNghiem", "macls", "T7W2", "tamngung", true);
                w.Click("btnLuu");
                Assert.Equal(2m, TestDb.Scalar("SELECT sudung FROM current.dmcls WHERE macls = 'T7W2'"));
                // T7W1 was not ticked, so it keeps the sudung 1 that Worklist.Rows gave it.
                Assert.Equal(1m, TestDb.Scalar("SELECT sudung FROM current.dmcls WHERE macls = 'T7W1'"));
                Assert.Equal("Tạm ngưng xét nghiệm", TestDb.Scalar("SELECT tacvu FROM current.nhatky WHERE taikhoan = 'xn07w'"));
                Assert.Equal(true, w.Cell("dgvXetNghiem", "macls", "T7W2", "tamngung"));
            }
        }

        /// <summary>A diagnosis added to the catalogue, then one with the same code refused.</summary>
        [Fact]
        public void APathologyDiagnosisIsAddedOnce()
        {
            TestDb.Exec("DELETE FROM current.dmchandoangiaiphau WHERE macd = 'GP7W'");
            using (var w = new Worklist(new FrmChanDoanGiaiPhau("79001")))
            {
                w.Click("btnThem");
                w.Find<TextBox>("txtMaCD").Text = "GP7W";
                w.Find<TextBox>("txtTenCD").Text = "Viêm mạn tính";
                w.Click("btnLuu");
                Assert.Equal("Viêm mạn tính", TestDb.Scalar("SELECT tencd FROM current.dmchandoangiaiphau WHERE macd = 'GP7W'"));
                Assert.Equal("Viêm mạn tính", w.Cell("dgvChanDoan", "macd", "GP7W", "tencd"));
                w.Click("btnThem");
                w.Find<TextBox>("txtMaCD").Text = "GP7W";
                w.Find<TextBox>("txtTenCD").Text = "Khác";
                w.Click("btnLuu");
                Assert.Contains("đã có", string.Join("|", w.Boxes));
                // COUNT(*) is bigint and comes back as a long, hence 1L; a single row means the
                // refused save wrote nothing.
                Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM current.dmchandoangiaiphau WHERE macd = 'GP7W'"));
            }
        }
    }
}
