using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.Tests.Laboratory;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.Configuration
{
    /// <summary>The configuration commands of FrmMain2 (Utilities.Configuration.Forms), clicked after sign-in.</summary>
    public class ConfigurationTests
    {
        static readonly DateTime D = new DateTime(2024, 6, 1, 8, 30, 0);

        /// <summary>Two haematology tests with results, one ordered without its own sample type; no sheet layout.</summary>
        static void Rows()
        {
            TestDb.Exec("DELETE FROM current.dmloaicls WHERE maloai IN ('HH', 'ST'); DELETE FROM current.dmcls WHERE macls IN ('T8A', 'T8B');" +
                " DELETE FROM current.cauhinhxn WHERE maloai = 'HH'; DELETE FROM current.cauhinhloaixn;" +
                " DELETE FROM current.psmotaxn WHERE mabn = 'T008'; DELETE FROM current.chidinhcls WHERE mabn = 'T008';" +
                " INSERT INTO current.system (id, tents, giatri, loai, module) VALUES (10, 'xn.sudungmauchuan', '1', '1', '6');" +
                " INSERT INTO current.dmloaicls (maloai, tenloai, stt, kho) VALUES ('HH', 'Huyết học', 1, 'XN'), ('ST', 'Sinh thiết', 9, 'XN');" +
                " INSERT INTO current.dmcls (macls, tencls, maloai, kho, dvt, stt, sttxn, sudung) VALUES" +
                "   ('T8A', 'Hồng cầu', 'HH', 'XN', 'T/l', 1, 1, 1), ('T8B', 'Bạch cầu', 'HH', 'XN', 'G/l', 1, 2, 1);" +
                " INSERT INTO current.chidinhcls (mabn, makb, macls, ngaykcb, xoa, dath, noitru) VALUES ('T008', 'KB8', 'T8A', @d, 0, 1, 0);" +
                " INSERT INTO current.psmotaxn (mabn, makb, macls, ngaykcb, ketqua, nvthuchien) VALUES ('T008', 'KB8', 'T8A', @d, '4.5', 'NV'), ('T008', 'KB8', 'T8B', @d, '7', 'NV')",
                new NpgsqlParameter("d", D));
        }

        /// <summary>
        /// A test put at the first place of the haematology sheet is what the standard print reads for that
        /// sheet; the data configuration switches to the BT variant, which shows the same layout; a sheet form
        /// closed and opened again is registered anew.
        /// </summary>
        [Fact]
        public void TheSheetLayoutSavedIsWhatTheStandardPrintReads()
        {
            Lab.Reset();
            Rows();
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("dcCauHinhHuyetHoc_Click");
                var frm = (Form)lab["objFrmCauHinhPhieuHuyetHoc"];
                Lab.Find<Button>(frm, "btnThem").PerformClick();
                var chua = Lab.Find<DataGridView>(frm, "dgvChuaCauHinh");
                chua.CurrentCell = chua.Rows.Cast<DataGridViewRow>().First(r => r.Cells["macls"].Value.Equals("T8B")).Cells["macls"];
                Lab.Find<Button>(frm, "btnGan").PerformClick();
                Assert.Single(chua.Rows);
                Lab.Find<Button>(frm, "btnLuu").PerformClick();

                DataTable chuan = new KetQuaBenhNhan("").GetKetQuaPhieuChuan("T008", "KB8", "", D, "maloai = 'HH'", "", "");
                Assert.Equal("T8B", chuan.Rows.Cast<DataRow>().Single()["macls"]);
                DataRow viTri = new CauHinhXN("").GetDataBy("HH").Rows.Cast<DataRow>().Single();
                Assert.Equal(1m, viTri["thutu"]);
                Assert.Equal("Bạch cầu", viTri["tencls"]);

                lab.Answers.Add(f =>
                {
                    if (f.Name != "FrmCauHinh") return false;
                    var grid = Lab.Find<DataGridView>(f, "dgvThamSo");
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["tents"].Value.Equals("xn.sudungmauchuan")).Cells["giatri"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "4";
                    return Lab.Press(f, "btnLuu");
                });
                lab.Click("dcCauHinhDuLieu_Click");
                Assert.Equal("4", new LORDELIX.BLLCLS.System().GetSystem("xn.sudungmauchuan", LibraryApp.ClsConnection.conn));
                lab.Click("dcCauHinhHuyetHoc_Click");
                var bt = (Form)lab["objFrmCauHinhPhieuHuyetHocBT"];
                Assert.Equal("T8B", Lab.Find<DataGridView>(bt, "dgvCauHinh").Rows[0].Cells["macls"].Value);

                lab.Click("dcCauHinhHoaSinhMau_Click");
                ((Form)lab["objFrmCauHinhPhieuHoaSinhMauBT"]).Close();
                lab.Click("dcCauHinhHoaSinhMau_Click");
                Assert.True(((Form)lab["objFrmCauHinhPhieuHoaSinhMauBT"]).Visible);
            }
        }

        /// <summary>The test types chosen for this workstation filter its worklists; a biopsy workstation gets the biopsy ribbon.</summary>
        [Fact]
        public void TheWorkstationsTestTypesAreSaved()
        {
            Lab.Reset();
            Rows();
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Answers.Add(f =>
                {
                    if (f.Name != "FrmCauHinhLoaiXN") return false;
                    var grid = Lab.Find<DataGridView>(f, "dgvLoaiXN");
                    ((DataTable)grid.DataSource).Rows.Cast<DataRow>().First(r => r["maloai"].Equals("HH"))["chon"] = true;
                    Lab.Find<CheckBox>(f, "chkSinhThiet").Checked = true;
                    return Lab.Press(f, "btnLuu");
                });
                lab.Click("dcCauHinhThucHien_Click");
                Assert.Equal("'HH'", new KetQuaBenhNhanAdapter("").GetCauHinhLoaiXN("MAYXN01"));
                object rg = lab["rgSinhThiet"];
                Assert.True((bool)rg.GetType().GetProperty("Visible").GetValue(rg));
            }
        }

        /// <summary>The primary sample type given to a test type is the one a request without its own prints.</summary>
        [Fact]
        public void ASampleTypeIsAssignedToATestType()
        {
            Lab.Reset();
            Rows();
            using (var lab = new Lab().SignIn("admin", "admin").Show())
            {
                lab.Click("bcMauXetNghiem_Click");
                var frm = (Form)lab["objFrmCauHinhMauXN"];
                var grid = Lab.Find<DataGridView>(frm, "dgvMauXN");
                grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["maloai"].Value.Equals("HH")).Cells["loaimaubandau"].Value = "Máu tĩnh mạch";
                Lab.Find<Button>(frm, "btnLuu").PerformClick();
                DataTable loai = new KetQuaBenhNhanAdapter("").GetLoaiXN("T008", "KB8", D, "", "", 0, "", "0", "MAYXN01");
                Assert.Equal("Máu tĩnh mạch", loai.Rows.Cast<DataRow>().Single()["loaimaubandau_ghichu"]);
            }
        }
    }
}
