/*
 * Tests of the xfrmCLS ordering screen. Each test seeds its own inpatient through Inpatient, so
 * every code it uses ends in a fresh suffix. It then opens the screen inside Screen, which answers
 * message boxes and records their texts. Most tests order the two catalogue tests through Order
 * and then check the detail grid, the current.chidinhcls rows or the line written to the EMR
 * channel file. The sort-order test instead edits the saved rows in the database and reopens the
 * screen to see them read back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using LORDELIX.CLS;
using Screen = LORDELIX.Tests.BaoCao.Screen;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.CLS
{
    public class CLSTests
    {
        /// <summary>An inpatient with a progress note, and two tests of the catalogue (kinds 'HH' and 'SA').</summary>
        static string Inpatient()
        {
            // The low digits of the tick count give each test its own patient. The record, staff,
            // unit and catalogue codes are all built from it, so tests and reruns do not see each
            // other's rows.
            string bn = "BN" + DateTime.Now.Ticks.ToString().Substring(9);
            // The kinds HH and SA are inserted only when HH is not already there, so repeated runs
            // add them once. The amounts the tests expect, 45000 and 50000, are the giadan07
            // prices given here.
            TestDb.Exec("INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh) VALUES (:bn, 'Phạm Văn', 'Dũng', 1);" +
                " INSERT INTO current.bnnoitru (mabn, maba, makb, madv, namvien, madt, mathe, ngayvv, xoa) VALUES (:bn, 'BA' || :bn, 'KB' || :bn, 'K' || :bn, 1, 'BH', 'DN479', '2026-12-12', 0);" +
                " INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan) VALUES ('NV' || :bn, 'Trần Thị', 'Bình', 'NV' || :bn);" +
                " INSERT INTO current.dmdonvi (madv, tendv, loaidv) VALUES ('K' || :bn, 'Khoa Nội', 1);" +
                " INSERT INTO current.qtdieutri (mabn, maba, makb, iddienbien, manv, madv, maphong, buong, sogiuong, thangkt, namkt, ngaygio)" +
                "  VALUES (:bn, 'BA' || :bn, 'KB' || :bn, 'DB' || :bn, 'NV' || :bn, 'K' || :bn, 'P01', 'Phòng 101', '07', '12', '2026', now());" +
                " INSERT INTO current.dmloaicls (maloai, tenloai) SELECT * FROM (VALUES ('HH', 'Huyết học'), ('SA', 'Siêu âm')) v WHERE NOT EXISTS (SELECT 1 FROM current.dmloaicls WHERE maloai = 'HH');" +
                " INSERT INTO current.dmcls (macls, tencls, maloai, macha, sudung, tt37, giabh07, giadan07, stt, bhyt, kho) VALUES" +
                "  ('X' || :bn, 'Tổng phân tích tế bào máu', 'HH', '', 1, 1, 40000, 45000, 0, 1, 'XN'), ('S' || :bn, 'Siêu âm ổ bụng', 'SA', '', 1, 1, 43000, 50000, 0, 1, 'HA')",
                new NpgsqlParameter("bn", bn));
            return bn;
        }

        /// <summary>Adds the patient's two tests with the screen (Add, a double-click on each, Save).</summary>
        static void Order(Screen s, xfrmCLS form, string bn)
        {
            s.Click("btnAdd");
            var catalogue = s.Field<GridView>(form, "gvDMCLS");
            foreach (string macls in new[] { "X" + bn, "S" + bn })
            {
                // Single throws unless the code is in the catalogue exactly once. The row is
                // focused because the double-click handler is raised directly, with no mouse, so
                // the focus is all it has to go by.
                catalogue.FocusedRowHandle = Enumerable.Range(0, catalogue.RowCount).Single(i => (string)catalogue.GetRowCellValue(i, "macls") == macls);
                s.Raise(form, "dgDMCLS_DoubleClick");
            }
            s.Click("btnAdd");
        }

        [Fact]
        public void OrdersAreSavedAndReadBack()
        {
            string bn = Inpatient();
            var form = new xfrmCLS(bn, "BA" + bn);
            using (var s = new Screen(form))
            {
                // The exact text is checked, trailing space included.
                Assert.Equal("Dũng ", s.Find<TextBox>("txtTen").Text);
                Order(s, form, bn);
                DataTable saved = (DataTable)s.Find<DevExpress.XtraGrid.GridControl>("dgChiTiet").DataSource;
                // Rows are sorted by their text so the grid's order does not matter. The "0"
                // format drops decimals, so an amount of 45000.00 prints as "45000".
                Assert.Equal(new[] { "Siêu âm ổ bụng 50000", "Tổng phân tích tế bào máu 45000" },
                    saved.Rows.Cast<DataRow>().Select(r => r["tencls"] + " " + Convert.ToDecimal(r["thanhtien"]).ToString("0")).OrderBy(x => x).ToArray());
                // This expects the progress note's makb, madv and buong to be copied into the
                // order, and idchidinh to be iddienbien, a dot and the test code, for example
                // "DB…" + "." + "X…".
                Assert.Equal("KB" + bn + " K" + bn + " Phòng 101 DB" + bn + ".X" + bn, TestDb.Scalar("SELECT makb || ' ' || madv || ' ' || buong || ' ' || idchidinh" +
                    " FROM current.chidinhcls WHERE macls = :x", new NpgsqlParameter("x", "X" + bn)));
            }
        }

        [Fact]
        public void ATestWithoutInsuranceFlagOrStoreIsOrdered()
        {
            string bn = Inpatient();
            // Clearing bhyt and kho for the ultrasound only; count(*) is a bigint in PostgreSQL,
            // which Npgsql returns as long, hence 2L.
            TestDb.Exec("UPDATE current.dmcls SET bhyt = NULL, kho = NULL WHERE macls = :s", new NpgsqlParameter("s", "S" + bn));
            var form = new xfrmCLS(bn, "BA" + bn);
            using (var s = new Screen(form))
            {
                Order(s, form, bn);
                Assert.Equal(2L, TestDb.Scalar("SELECT count(*) FROM current.chidinhcls WHERE mabn = :bn", new NpgsqlParameter("bn", bn)));
            }
        }

        [Fact]
        public void ADoubleClickOnAnEmptyCatalogueAddsNothing()
        {
            string bn = Inpatient();
            var form = new xfrmCLS(bn, "BA" + bn);
            using (var s = new Screen(form))
            {
                // The first Add loads the catalogue; emptying its table then leaves the
                // double-click no row to take.
                s.Click("btnAdd");
                ((DataTable)s.Find<DevExpress.XtraGrid.GridControl>("dgDMCLS").DataSource).Rows.Clear();
                s.Raise(form, "dgDMCLS_DoubleClick");
                Assert.Equal(0, s.Field<GridView>(form, "gvChiDinhCLS").RowCount);
            }
        }

        [Fact]
        public void OrdersOfOneDayAreListedOldestFirst()
        {
            string bn = Inpatient();
            var form = new xfrmCLS(bn, "BA" + bn);
            using (var s = new Screen(form))
                Order(s, form, bn);
            // Order adds X before S. Moving X to 14:10 and S to 09:30 on the same day means the
            // reopened screen, if it sorts by time, lists S first, against the order of entry.
            TestDb.Exec("UPDATE current.chidinhcls SET ngaykcb = CASE WHEN macls = :x THEN timestamp '2026-12-12 14:10' ELSE timestamp '2026-12-12 09:30' END WHERE mabn = :bn",
                new NpgsqlParameter("x", "X" + bn), new NpgsqlParameter("bn", bn));
            form = new xfrmCLS(bn, "BA" + bn);
            using (var s = new Screen(form))
            {
                DataTable saved = (DataTable)s.Find<DevExpress.XtraGrid.GridControl>("dgChiTiet").DataSource;
                Assert.Equal(new[] { "S" + bn, "X" + bn }, saved.Rows.Cast<DataRow>().Select(r => (string)r["macls"]).ToArray());
            }
        }

        [Fact]
        public void ChosenOrdersAreSentToTheEmrChannel()
        {
            // A channel folder per patient, set for the whole process, so the file holds only this
            // test's line and Single() can require exactly one.
            string bn = Inpatient(), ipc = Path.Combine(Path.GetTempPath(), "lordelix-ipc-" + bn);
            Environment.SetEnvironmentVariable("LORDELIX_IPC_DIR", ipc);
            var form = new xfrmCLS(bn, "BA" + bn);
            using (var s = new Screen(form))
            {
                Order(s, form, bn);
                var grid = s.Find<DevExpress.XtraGrid.GridControl>("dgChiTiet");
                foreach (DataGridViewRow row in grid.Rows) row.Cells["\u0001select"].Value = true;
                s.Click("btnToEMR");
                // Each line is JSON whose "message" field is itself a JSON string, so it is parsed
                // a second time.
                JObject line = JObject.Parse(File.ReadAllLines(Path.Combine(ipc, "HIS-TO-EMR-CHANNEL.jsonl")).Single());
                JObject message = JObject.Parse((string)line["message"]);
                Assert.Equal(bn, (string)message["patientno"]);
                Assert.Equal(new[] { "Siêu âm ổ bụng", "Tổng phân tích tế bào máu" }, message["data"]["danhsachphieuchidinh"]
                    .SelectMany(p => p["phieuchidinh"]["danhsachchidinh"]).Select(c => (string)c["tenchidinh"]).OrderBy(x => x).ToArray());
                // The spacing after the colon matches indented JSON as shown in a message box that
                // Screen's timer recorded.
                Assert.Contains(s.Boxes, b => b.Contains("\"patientno\": \"" + bn + "\""));
            }
        }
    }
}
