/*
 * Drives the laboratory program's main form FrmMain2 through the Lab harness, as a user would.
 * Each test calls Lab.Reset, sometimes with group rights, and adds its own database changes. It
 * then queues credentials with SignIn and opens the program with Show inside a using block.
 * Commands are clicked by their handler names, and the checks use Boxes, the recorded message
 * texts, together with Enabled, static session classes such as ClsDangNhap and ClsCauHinhMay, and
 * database rows. Because that session state is static, some tests restore it in finally. Two tests
 * start real processes and kill those they added.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LibraryApp;
using Npgsql;
using Utilities.Classes;
using Xunit;

namespace LORDELIX.Tests.Laboratory
{
    /// <summary>The laboratory program's start, sign-in, session and the commands of FrmMain2 that hold their own logic.</summary>
    public class FrmMain2Tests
    {
        static int Count(string sql)
        {
            return Convert.ToInt32(TestDb.Scalar(sql, new NpgsqlParameter("may", Environment.MachineName)));
        }

        /// <summary>A wrong password is refused and asked again; the right one signs in and sets the session.</summary>
        [Fact]
        public void SignInRefusesAWrongPasswordThenSetsTheSession()
        {
            Lab.Reset();
            // The two SignIn calls are chained. The first pair is refused, and the second pair
            // answers when sign-in asks again.
            using (var lab = new Lab().SignIn("admin", "sai").SignIn("admin", "admin").Show())
            {
                Assert.Contains(lab.Boxes, b => b.Contains("mật khẩu không đúng"));
                Assert.Equal("admin", ClsDangNhap.Taikhoan);
                Assert.Equal("NV001", ClsDangNhap.Manv);
                Assert.Equal("79001", ClsDangNhap.MaBVBH);
                // The working date and month are compared with today, so these checks hold on
                // whatever day the test runs.
                Assert.Equal(DateTime.Today, ClsDangNhap.NgayLV);
                Assert.Equal(DateTime.Today.ToString("MM"), ClsDangNhap.ThangKT);
                Assert.Equal("Bệnh viện Thử", ClsSystemInfo.TenBV);
                Assert.Equal("MAYXN01", ClsCauHinhMay.Tenmay);
                Assert.Equal("Phòng xét nghiệm", ClsCauHinhMay.Tenphong);
                Assert.Equal("3", ClsDangNhap.xnHomTruoc);
                Assert.True(lab.Enabled("dcCauHinhMay") && lab.Enabled("bcXetNghiem") && lab.Enabled("bcCapNhatCauTruc"));
                // Single confirms that the refusal was the only message shown during the whole
                // start.
                Assert.Single(lab.Boxes);
            }
        }

        /// <summary>An account outside the admin groups gets the commands its group holds rights on, and no configuration.</summary>
        [Fact]
        public void TheRibbonFollowsTheAccountsRights()
        {
            // Reset receives the rights held by the non-admin account's group; only the commands
            // named there are expected to be enabled.
            Lab.Reset("XetNghiem", "NhatKy");
            using (var lab = new Lab().SignIn("xn", "xn").Show())
            {
                Assert.True(lab.Enabled("bcXetNghiem"));
                Assert.True(lab.Enabled("bcNhatKy"));
                Assert.False(lab.Enabled("bcNhapKho"));
                Assert.False(lab.Enabled("bcSoXetNghiem"));
                Assert.False(lab.Enabled("dcCauHinhMay"));
                Assert.False(lab.Enabled("dcPhanQuyen"));
                Assert.Empty(lab.Boxes);
            }
        }

        /// <summary>The account db/seed.sql gives is in an admin group: "Tồn kho" lets it save the counted stock.</summary>
        [Fact]
        public void TheSeedsAdminMaySaveTheCountedStock()
        {
            // The path climbs from the test output folder to the folder that holds db/seed.sql.
            string seed = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "db", "seed.sql"));
            // The tables the seed fills are emptied first so its inserts do not clash. The seed's
            // :'tenmayw' placeholder becomes @may, bound to this machine's name, so the seeded
            // workstation row matches the machine running the test.
            TestDb.Exec("DELETE FROM current.system; DELETE FROM current.dmnhanvien; DELETE FROM current.dmdonvi; DELETE FROM current.dmphong;" +
                " DELETE FROM current.cauhinhmay; DELETE FROM current.psndnhom; DELETE FROM current.psquyennhom; DELETE FROM current.dmnhomnd;" +
                seed.Replace(":'tenmayw'", "@may"), new NpgsqlParameter("may", Environment.MachineName));
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("bcTonKho_Click");
                // The form is read from the main form's objFrmTonKho field after the click, and
                // its save button must be enabled.
                Assert.True(Lab.Find<Button>((Form)lab["objFrmTonKho"], "btnLuu").Enabled);
            }
        }

        /// <summary>Giving up at sign-in closes the program, home page included.</summary>
        [Fact]
        public void GivingUpTheSignInClosesTheProgram()
        {
            Lab.Reset();
            // Null credentials make the sign-in give up. Both the main form and the home page must
            // end up disposed.
            using (var lab = new Lab().SignIn(null, null).Show())
            {
                Assert.True(lab.Main.IsDisposed);
                Assert.True(((Form)lab["objFrmHome2"]).IsDisposed);
            }
        }

        /// <summary>A workstation not configured leaves only help, logout and exit; configuring it opens the ribbon.</summary>
        [Fact]
        public void AWorkstationIsConfiguredFromTheProgram()
        {
            Lab.Reset();
            // With no workstation rows, the program must show the not-configured message and lock
            // every command but those listed.
            TestDb.Exec("DELETE FROM current.cauhinhmay");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                Assert.Contains(lab.Boxes, b => b.Contains("Chưa cấu hình hệ thống"));
                Assert.False(lab.Enabled("bcXetNghiem"));
                Assert.True(lab.Enabled("bcGioiThieu") && lab.Enabled("dcDangXuat") && lab.Enabled("dcKetThuc") && lab.Enabled("dcCauHinhMay"));

                // The handler returns false for forms other than FrmCauHinhMay. For that form it
                // fills the room and name fields and returns the result of pressing the save
                // button.
                lab.Answers.Add(f =>
                {
                    if (f.Name != "FrmCauHinhMay") return false;
                    Lab.Find<ComboBox>(f, "cboKhoa").SelectedValue = "XN";
                    Lab.Find<ComboBox>(f, "cboPhong").SelectedValue = "XN02";
                    Lab.Find<TextBox>(f, "txtTenMay").Text = "MAYVS";
                    return Lab.Press(f, "btnLuu");
                });
                lab.Click("dcCauHinhMay_Click");
                // The saved row must carry this machine's name, the module 'Laboratory', the
                // chosen room and the typed name. The session must take up the room and its name
                // at once.
                Assert.Equal(1, Count("SELECT count(*) FROM current.cauhinhmay WHERE tenmayw = @may AND module = 'Laboratory' AND maphong = 'XN02' AND tenmay = 'MAYVS'"));
                Assert.Equal("XN02", ClsCauHinhMay.Maphong);
                Assert.Equal("Phòng vi sinh", ClsCauHinhMay.Tenphong);
                Assert.True(lab.Enabled("bcXetNghiem"));
            }
        }

        /// <summary>Logout closes the open screens but the home page, takes the user off duty and signs in the next one.</summary>
        [Fact]
        public void LogoutSignsInTheNextUser()
        {
            Lab.Reset("XetNghiem");
            // The admin gets a macc_hanhnghe_cv2348 value before sign-in; the test then expects it
            // on lichtruc_laboratory for this workstation.
            TestDb.Exec("UPDATE current.dmnhanvien SET macc_hanhnghe_cv2348 = 'CC1' WHERE taikhoan = 'admin'");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                Assert.Equal(1, Count("SELECT count(*) FROM current.lichtruc_laboratory WHERE tenmay = 'MAYXN01' AND manv = 'NV001'"));
                Assert.Equal("NV001", ClsBacSiTruc.Manv);
                lab.Click("bcNhatKy_Click");
                var nhatKy = (Form)lab["objFrmNhatKyThaoTac"];
                Assert.True(nhatKy.Visible);

                // The next credentials are queued before the logout click, because that command is
                // expected to sign in again.
                lab.SignIn("xn", "xn");
                lab.Click("dcDangXuat_Click");
                Assert.True(nhatKy.IsDisposed);
                Assert.False(((Form)lab["objFrmHome2"]).IsDisposed);
                // After logout, no roster row remains for NV001. With xn signed in, whose DuocKham
                // is false, the roster holds no rows at all.
                Assert.Equal(0, Count("SELECT count(*) FROM current.lichtruc_laboratory WHERE manv = 'NV001'"));
                Assert.Equal("xn", ClsDangNhap.Taikhoan);
                Assert.False(ClsDangNhap.DuocKham);
                Assert.Equal(0, Count("SELECT count(*) FROM current.lichtruc_laboratory"));
                Assert.False(lab.Enabled("dcCauHinhMay"));
            }
        }

        /// <summary>Exit asks, takes the workstation off duty and off the cobas link, and closes the window.</summary>
        [Fact]
        public void ExitCleansUpAndCloses()
        {
            Lab.Reset();
            TestDb.Exec("UPDATE current.dmnhanvien SET macc_hanhnghe_cv2348 = 'CC1' WHERE taikhoan = 'admin'");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                // com is set to '1' after sign-in, so the final check can see that exit put it
                // back to '0'.
                TestDb.Exec("UPDATE current.cauhinhmay SET com = '1'");
                lab.Click("dcKetThuc_Click");
                Assert.Contains(lab.Boxes, b => b.Contains("Kết thúc chương trình?"));
                Assert.True(lab.Main.IsDisposed);
                Assert.Equal(0, Count("SELECT count(*) FROM current.lichtruc_laboratory WHERE tenmay = 'MAYXN01'"));
                Assert.Equal(1, Count("SELECT count(*) FROM current.cauhinhmay WHERE com = '0'"));
            }
        }

        /// <summary>Closing the window asks with the program's own message and cleans up the same way.</summary>
        [Fact]
        public void ClosingTheWindowAsksAndCleansUp()
        {
            Lab.Reset();
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                TestDb.Exec("UPDATE current.cauhinhmay SET com = '1'");
                // Closing the form directly, rather than through the command, must still ask. The
                // last recorded message is that question.
                lab.Main.Close();
                Assert.Equal("Bạn có muốn kết thúc chương trình không?", lab.Boxes.Last());
                Assert.True(lab.Main.IsDisposed);
                Assert.Equal(1, Count("SELECT count(*) FROM current.cauhinhmay WHERE com = '0'"));
            }
        }

        /// <summary>"Cập nhật cấu trúc" makes the pathology catalogue, the views and functions without an error.</summary>
        [Fact]
        public void SchemaUpdateMakesTheStructures()
        {
            Lab.Reset();
            // CASCADE also drops views that depend on the table, so the structure update has to
            // make them again.
            TestDb.Exec("DROP TABLE IF EXISTS current.dmchandoangiaiphau CASCADE");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("bcCapNhatCauTruc_Click");
                Assert.Empty(lab.Boxes);
                Assert.Equal(1, Count("SELECT count(*) FROM information_schema.tables WHERE table_schema = 'current' AND table_name = 'dmchandoangiaiphau'"));
                Assert.Equal(1, Count("SELECT count(*) FROM information_schema.columns WHERE table_name = 'cauhinhmay' AND column_name = 'test_cls'"));
                // The pathology screen is opened after the update and must also show no message.
                lab.Click("bcSinhThiet_Click");
                Assert.Empty(lab.Boxes);
            }
        }

        /// <summary>
        /// Rights set in "Phân quyền", whose controls all lie on the screen, and an account put in the group
        /// there are what the next sign-in of that account gets.
        /// </summary>
        [Fact]
        public void PermissionsEditedAreAppliedAtSignIn()
        {
            Lab.Reset();
            // Clearing psndnhom removes every account's group membership, so xn's rights at the
            // next sign-in come only from what this form saves.
            TestDb.Exec("DELETE FROM current.psndnhom");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("dcPhanQuyen_Click");
                var frm = (Form)lab["frmPhanQuyenND"];
                // Every control's bounds must lie within the form's client area. The failure text
                // names the control and its bounds.
                Assert.All(frm.Controls.Cast<Control>(), c => Assert.True(frm.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds));
                Lab.Find<ComboBox>(frm, "cboNhom").SelectedValue = "XN";
                var grid = Lab.Find<DataGridView>(frm, "dgvQuyen");
                var tb = (DataTable)grid.DataSource;
                // The grid for group XN must not offer the ThongTin function. TonKho's xem flag is
                // set directly on the bound DataTable before saving.
                Assert.DoesNotContain(tb.Rows.Cast<DataRow>(), r => r["chucnang"].Equals("ThongTin"));
                tb.Rows.Cast<DataRow>().First(r => r["chucnang"].Equals("TonKho"))["xem"] = true;
                var clb = Lab.Find<CheckedListBox>(frm, "clbTaiKhoan");
                // Checking xn in the account list is what places it in group XN when the form
                // saves.
                clb.SetItemChecked(clb.Items.IndexOf("xn"), true);
                Lab.Find<Button>(frm, "btnLuu").PerformClick();
                Assert.Contains(lab.Boxes, b => b.Contains("Đã lưu phân quyền"));

                lab.SignIn("xn", "xn");
                lab.Click("dcDangXuat_Click");
                // After the switch to xn, TonKho is enabled while XetNghiem, which was never
                // granted, stays off.
                Assert.True(lab.Enabled("bcTonKho"));
                Assert.False(lab.Enabled("bcXetNghiem"));
            }
        }

        /// <summary>A sign-in date after the system's working date locks the ribbon but help: its tab opens, about and remote support work.</summary>
        [Fact]
        public void HelpStaysUsableAfterTheDateLock()
        {
            Lab.Reset();
            // Sets the stored working date to yesterday as DD/MM/YYYY text, so the sign-in date is
            // later than it.
            TestDb.Exec("UPDATE current.system SET giatri = to_char(CURRENT_DATE - 1, 'DD/MM/YYYY') WHERE tents = 'ngaylv'");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                Assert.Contains(lab.Boxes, b => b.Contains("lớn hơn ngày làm việc"));
                Assert.False(lab.Enabled("rtXetNghiem") || lab.Enabled("bcXetNghiem"));
                Assert.True(lab.Enabled("rtTroGiup") && lab.Enabled("bcRemote"));
                string text = null;
                lab.Answers.Add(f =>
                {
                    if (f.Name != "FrmBanQuyen4") return false;
                    text = Lab.Find<Label>(f, "lblThongTin").Text;
                    f.Close();
                    return true;
                });
                ((Janus.Windows.Ribbon.CommandBase)lab["bcGioiThieu"]).PerformClick();
                Assert.Contains("Bệnh viện Thử", text);
            }
        }

        /// <summary>The operation log shows the module's entries of the working day, newest day's only.</summary>
        [Fact]
        public void OperationLogShowsTheModulesEntriesOfTheDay()
        {
            Lab.Reset();
            var nk = new LORDELIX.DALCLS.DataAdapter.NhatKyAdapter();
            nk.Insert("admin", "MAYXN01", "", "Thêm chẩn đoán", "dmchandoangiaiphau", "", "", "", "5", "GP01");
            nk.Insert("admin", "MAYXN01", "", "Sửa phim", "dmphim", "", "", "", "4", "P01");
            // This row is dated two days back. Of the two entries written today, only the first
            // must appear in the grid, and the old row must not.
            TestDb.Exec("INSERT INTO current.nhatky (taikhoan, ngaygio, tacvu, module) VALUES ('admin', CURRENT_DATE - 2, 'Cũ', '5')");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("bcNhatKy_Click");
                var grid = Lab.Find<DataGridView>((Form)lab["objFrmNhatKyThaoTac"], "dgvNhatKy");
                var tb = (DataTable)grid.DataSource;
                Assert.Equal(1, tb.Rows.Count);
                Assert.Equal("Thêm chẩn đoán", tb.Rows[0]["Tác vụ"]);
            }
        }

        /// <summary>The about box opens from its command.</summary>
        [Fact]
        public void AboutBoxOpens()
        {
            Lab.Reset();
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                string text = null;
                lab.Answers.Add(f =>
                {
                    if (f.Name != "FrmBanQuyen4") return false;
                    text = Lab.Find<Label>(f, "lblThongTin").Text;
                    f.Close();
                    return true;
                });
                lab.Click("bcGioiThieu_Click");
                Assert.Contains("Bệnh viện Thử", text);
            }
        }

        /// <summary>The cobas worklist opens on one workstation only, and in file mode only with both exchange folders writable.</summary>
        [Fact]
        public void CobasChecksComeBeforeItsWorklist()
        {
            Lab.Reset("cobas");
            // A new folder under the temp path is writable. A path inside it that is never created
            // fails the folder check.
            string dir = Path.Combine(Path.GetTempPath(), "lordelix-cobas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Another workstation row with com '1' must make the first click refuse to open the
            // worklist here.
            TestDb.Exec("INSERT INTO current.cauhinhmay (madv, maphong, tenmay, tenmayw, module, com) VALUES ('XN', 'XN02', 'MAYKHAC', 'KHAC', 'Laboratory', '1')");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("bcCobasIT_Click");
                Assert.Contains("đã được mở ở máy khác", lab.Boxes.Last());
                // Resetting com to '0' releases the link, so the next click gets as far as the
                // folder checks.
                TestDb.Exec("UPDATE current.cauhinhmay SET com = '0'");

                // With the result mode set to "3" and the OUT folder on a missing path, the click
                // must name the [xn.folder_cobas_out] setting and leave the worklist unopened.
                ClsDangNhap.xnLayKetQua = "3";
                ClsDangNhap.xnFolder_cobas_IN = dir;
                ClsDangNhap.xnFolder_cobas_OUT = Path.Combine(dir, "khong-co");
                lab.Click("bcCobasIT_Click");
                Assert.Contains("[xn.folder_cobas_out]", lab.Boxes.Last());
                Assert.Null(lab["objFrmDanhSachCobas"]);

                ClsDangNhap.xnFolder_cobas_OUT = dir;
                int boxes = lab.Boxes.Count;
                lab.Click("bcCobasIT_Click");
                // No new message after both folders are made writable shows the checks passed and
                // the worklist opened.
                Assert.Equal(boxes, lab.Boxes.Count);
                Assert.True(((Form)lab["objFrmDanhSachCobas"]).Visible);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>A cobas socket address that is no address is told at sign-in and at the worklist; put right, the worklist connects.</summary>
        [Fact]
        public void AWrongCobasAddressIsToldAndALaterOpenConnects()
        {
            Lab.Reset();
            StubServices.CobasLink.Start();
            // Settings ids 20 and 21 give a result mode of '2' and the address 'cobas:5100'.
            // Sign-in is expected to report that address by its key.
            TestDb.Exec("INSERT INTO current.system (id, tents, giatri, loai, module) VALUES (20, 'xn.layketqua', '2', '0', '6'), (21, 'xn.ip_port_cobas', 'cobas:5100', '0', '6')");
            try
            {
                using (var lab = new Lab().SignIn("admin", "admin").Show())
                {
                    Assert.Contains("[xn.ip_port_cobas]", lab.Boxes.Last());
                    lab.Click("bcCobasIT_Click");
                    Assert.Contains("không hợp lệ", lab.Boxes.Last());
                    // The static address is set directly to the stub link's loopback address and
                    // default port, bypassing the settings table.
                    ClsDangNhap.xnIP_Port_cobas = "127.0.0.1:" + StubServices.CobasLink.DefaultPort;
                    lab.Click("bcCobasIT_Click");
                    // The check is handed to Lab.Wait because the socket may connect after the
                    // click returns.
                    Assert.True(Lab.Wait(() => ClsCauHinhMay.ClientSocket.Connected));
                    Assert.True(((Form)lab["objFrmDanhSachCobas"]).Visible);
                }
            }
            finally
            {
                // The socket and the settings live in static fields that later tests share, so
                // they are closed and cleared whatever the outcome.
                ClsCauHinhMay.ClientSocket?.Close();
                ClsCauHinhMay.ClientSocket = null;
                ClsDangNhap.xnLayKetQua = ClsDangNhap.xnIP_Port_cobas = "";
            }
        }

        /// <summary>"Hỗ trợ từ xa" starts the remote-support program beside the laboratory program.</summary>
        [Fact]
        public void RemoteStartsTheRemoteSupportProgram()
        {
            Lab.Reset();
            // The remote-support executable is expected beside FrmMain2's assembly, and its start
            // is detected when its log file appears.
            string dir = Path.GetDirectoryName(typeof(LORDELIX.Laboratory.Forms.FrmMain2).Assembly.Location);
            string log = Path.Combine(dir, "TeamViewerQS.log");
            File.Delete(log);
            // Process ids present before the test are kept, so only the copies this test started
            // are killed at the end.
            int[] before = Lab.Pids("TeamViewerQS.exe");
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                // fileRemoteSupport is overwritten on the form so that the command starts the
                // executable in the output folder.
                lab["fileRemoteSupport"] = dir + "\\TeamViewerQS.exe";
                lab.Click("bcRemote_Click");
                Assert.True(Lab.Wait(() => File.Exists(log)));
            }
            foreach (int id in Lab.Pids("TeamViewerQS.exe").Except(before)) Process.GetProcessById(id).Kill();
        }

        /// <summary>"Chọn nhân viên thực hiện" puts the chosen staff member on duty at this workstation.</summary>
        [Fact]
        public void ChosenStaffGoesOnDuty()
        {
            Lab.Reset();
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Answers.Add(f =>
                {
                    if (f.Name != "FrmDSBacSi") return false;
                    var grid = Lab.Find<DataGridView>(f, "dgvNhanVien");
                    grid.ClearSelection();
                    // The selection is cleared first, so NV002 is the only selected row when
                    // btnChon is pressed.
                    grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["manv"].Value.Equals("NV002")).Selected = true;
                    return Lab.Press(f, "btnChon");
                });
                lab.Click("bcChonNhanVien_Click");
                Assert.Equal("NV002", ClsBacSiTruc.Manv);
                Assert.Equal("Lê An", ClsBacSiTruc.Hoten);
                // Exactly one roster row exists for this workstation, and it is NV002, so choosing
                // replaces whoever was on duty instead of adding a row.
                Assert.Equal(1, Count("SELECT count(*) FROM current.lichtruc_laboratory WHERE tenmay = 'MAYXN01'"));
                Assert.Equal(1, Count("SELECT count(*) FROM current.lichtruc_laboratory WHERE tenmay = 'MAYXN01' AND manv = 'NV002'"));
            }
        }

        /// <summary>Started without arguments, the program runs its update launcher, which starts it again with an argument.</summary>
        [Fact]
        public void StartWithoutArgumentsGoesThroughTheUpdateLauncher()
        {
            Lab.Reset();
            string dir = Path.GetDirectoryName(typeof(LORDELIX.Laboratory.Forms.FrmMain2).Assembly.Location);
            string exe = Path.Combine(dir, "LORDELIX.Laboratory.exe");
            string config = File.ReadAllText(exe + ".config");
            // The config's DataBase value is replaced with the test database's name so the
            // launched program finds the test data. The original text is written back in finally.
            File.WriteAllText(exe + ".config", System.Text.RegularExpressions.Regex.Replace(config, "key=\"DataBase\" value=\"[^\"]*\"",
                "key=\"DataBase\" value=\"" + new NpgsqlConnectionStringBuilder(TestDb.ConnectionString).Database + "\""));
            // The update launcher is deleted first, so its presence after the first process exits
            // shows that the start without arguments produced it.
            File.Delete(Path.Combine(dir, "DH_ModuleClient.exe"));
            int[] before = Lab.Pids("LORDELIX.Laboratory.exe");
            try
            {
                // The program runs under mono with no arguments, and this first process must exit
                // within 30 seconds.
                var first = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
                Assert.True(first.WaitForExit(30000));
                Assert.True(File.Exists(Path.Combine(dir, "DH_ModuleClient.exe")));
                // A new process whose command line carries the Laboratory argument shows that the
                // relaunch happened.
                Assert.True(Lab.Wait(() => Lab.Pids("LORDELIX.Laboratory.exe Laboratory").Except(before).Any()));
            }
            finally
            {
                // Every process started during the test is killed and the config restored, even
                // when an assertion failed.
                foreach (int id in Lab.Pids("LORDELIX.Laboratory.exe").Except(before)) Process.GetProcessById(id).Kill();
                File.WriteAllText(exe + ".config", config);
            }
        }
    }
}
