/*
 * Walks one patient through FrmDanhSach. Saving before the sample is refused, then btnLayMau
 * records the sample. A result is then entered, saved and read back, and a later edit is refused
 * until btnMoKhoa unlocks it. Open builds the form with one fixed set of arguments.
 */
using System;
using Utilities.Executable.Forms.Laboratory;
using Xunit;

namespace LORDELIX.Tests.Worklists
{
    public class FrmDanhSachTests
    {
        static FrmDanhSach Open()
        {
            return new FrmDanhSach(false, DateTime.Today, Worklist.Thang, Worklist.Nam, "XN", "Khoa Xét nghiệm", "XN01", "Phòng xét nghiệm", "",
                "MAYXN01", Environment.MachineName, false, "NV001", "Quản trị", "", "", "", "", "admin", "Laboratory", "79001", false, false);
        }

        /// <summary>Sample taken, a result entered and saved, read back from the list; a second save while approved is refused.</summary>
        [Fact]
        public void ResultEnteredAfterTheSampleIsSavedAndReadBack()
        {
            Worklist.Rows("T7W", "T7W1", "T7W2");
            using (var w = new Worklist(Open()))
            {
                w.Select("dgvDanhSach", "mabn", "T07W");
                w.Click("btnLuu");
                Assert.Contains("lấy mẫu trước", string.Join("|", w.Boxes));
                w.Click("btnLayMau");
                // Taking the sample sets dath to 2 and a giolaymau on the order; the saved result
                // later turns dath to 1.
                Assert.Equal(2m, TestDb.Scalar("SELECT dath FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                Assert.NotNull(TestDb.Scalar("SELECT giolaymau FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W1'"));

                // Selecting the patient again reloads dgvChiTiet with the orders as they now
                // stand.
                w.Select("dgvDanhSach", "mabn", "T07W");
                w.Enter("dgvChiTiet", "macls", "T7W1", "ketqua", "5.2");
                w.Enter("dgvChiTiet", "macls", "T7W2", "batthuong", true);
                w.Click("btnLuu");
                Assert.Equal("5.2", TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                // Ticking batthuong on T7W2 without entering a result stores no ketqua for it.
                Assert.Null(TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W' AND macls = 'T7W2'"));
                w.Select("dgvDanhSach", "mabn", "T07W");
                Assert.Equal("5.2", w.Cell("dgvChiTiet", "macls", "T7W1", "ketqua"));
                Assert.Equal(1m, w.Cell("dgvChiTiet", "macls", "T7W1", "dath"));
                Assert.Equal("Đã duyệt (khóa)", w.Find<System.Windows.Forms.Label>("lblKhoa").Text);

                w.Enter("dgvChiTiet", "macls", "T7W1", "ketqua", "6");
                w.Click("btnLuu");
                // The result is locked after the save, as lblKhoa showed, so this save is refused
                // and the stored value stays 5.2 until btnMoKhoa.
                Assert.Contains("mở khóa", string.Join("|", w.Boxes));
                w.Click("btnMoKhoa");
                w.Enter("dgvChiTiet", "macls", "T7W1", "ketqua", "6");
                w.Click("btnLuu");
                Assert.Equal("6", TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                // Exactly two windows were recorded over the whole run: the ones carrying the two
                // refusals checked above.
                Assert.Equal(2, w.Boxes.Count);
            }
        }
    }
}
