/*
 * Renders six XtraReports from small in-memory data and parameter values, exports each to PDF and
 * checks the PDF's text for the strings put in. xtraTinhHinhThietBi reads its rows from the
 * database through xEquip, so an asset row is inserted first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DevExpress.XtraReports.UI;
using LORDELIX.BaoCao.xDataset;
using LORDELIX.BaoCao.xReports;
using LORDELIX.Classes;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.BaoCao
{
    public class ReportTests
    {
        /// <summary>
        /// Columns are added without a type, so they hold strings; each row array fills them in the
        /// order named.
        /// </summary>
        static DataTable Table(string name, string columns, params object[][] rows)
        {
            var t = new DataTable(name);
            foreach (string c in columns.Split(',')) t.Columns.Add(c);
            foreach (object[] r in rows) t.Rows.Add(r);
            return t;
        }

        /// <summary>
        /// Names and values alternate, so an odd count runs past the end; the report is returned
        /// for inline use below.
        /// </summary>
        static XtraReport With(XtraReport report, object data, params string[] parameters)
        {
            report.DataSource = data;
            for (int i = 0; i < parameters.Length; i += 2) report.Parameters[parameters[i]].Value = parameters[i + 1];
            return report;
        }

        [Fact]
        public void EachReportPrintsItsData()
        {
            // The low tick digits keep this run's asset, unit and PDF names apart from earlier
            // runs.
            string run = DateTime.Now.Ticks.ToString().Substring(9);
            // getThietBi is asked for unit "R" + run below, so it can only return this asset; its
            // 2020 use date is the "2020" expected.
            TestDb.Exec("INSERT INTO equip.dmtaisan (mats, tents, madv, phanbo, ts, xoa, matt, ngaysd) VALUES (:ts, 'Monitor theo dõi', :dv, 1, 0, 0, '01', '2020-05-01')",
                new NpgsqlParameter("ts", "TS" + run), new NpgsqlParameter("dv", "R" + run));
            var toa = new DataSet();
            toa.Tables.Add(Table("ToaThuoc", "tenhh,dvt,soluong,cachuong", new object[] { "Amoxicillin 500mg", "Viên", "10", "Uống 2 lần/ngày" }));
            var tuvong = new DataSet();
            tuvong.Tables.Add(Table("NguyenNhan", "noidung,maicd,tenicd,thoigian,tendvt", new object[] { "Suy hô hấp cấp", "J96", "Suy hô hấp", "2", "giờ" }));
            var phieu = new ReceiptDataset();
            // Values follow the typed Receipt table's column order; 3150 is 6 × 525, the
            // tongchiphi passed below.
            phieu.Receipt.Rows.Add(1, "1. Thuốc", "T1", "Paracetamol 500mg", "Viên", 6, 525, 500, 100, 3150, 80, 3000, 2400, 600, 0, 150);

            var reports = new Dictionary<XtraReport, string[]>
            {
                { With(new xtraToaDY(), toa, "hotenbn", "Nguyễn Văn An", "chandoan", "Viêm họng cấp"), new[] { "Nguyễn Văn An", "Viêm họng cấp", "Amoxicillin 500mg", "Uống 2 lần/ngày" } },
                { With(new xtraTinhHinhThietBi(), new xEquip().getThietBi("R" + run), "TenBV", "Bệnh viện Thử"), new[] { "Bệnh viện Thử", "TS" + run, "Monitor theo dõi", "2020" } },
                { With(new xtraGiayChuyenVien_tam(), null, "pTenBv", "Bệnh viện Thử", "pBacSi", "Trần Thị Bình"), new[] { "Bệnh viện Thử", "Trần Thị Bình" } },
                { With(new xtraPhieuKBCB01_2The(), phieu, "hoten", "Lê Thị Cúc", "tongchiphi", "3150"), new[] { "Lê Thị Cúc", "1. Thuốc", "Paracetamol 500mg", "Cộng" } },
                { With(new xtraBangkeNhap(), Table("ct", "mahh,tenhh,dvt,solo,handung,soluong,giaban,thanhtien", new object[] { "T1", "Paracetamol 500mg", "Viên", "L01", "2027-12", "20", "525", "10500" }),
                    "tieude", "PHIẾU NHẬP KHO", "sotien_chu", "Mười nghìn năm trăm đồng"), new[] { "PHIẾU NHẬP KHO", "Paracetamol 500mg", "L01", "Mười nghìn năm trăm đồng" } },
                { With(new xtraCDTuVong(tuvong), null, "hoten", "Phạm Văn Dũng", "chandoan", "Viêm phổi nặng"), new[] { "Phạm Văn Dũng", "Viêm phổi nặng", "Suy hô hấp cấp", "J96" } },
            };
            foreach (var r in reports)
            {
                string pdf = Path.Combine(Path.GetTempPath(), r.Key.GetType().Name + run + ".pdf");
                r.Key.ExportToPdf(pdf);
                string text = BaoCaoTests.PdfText(pdf);
                // The first missing string fails the test, naming the report and string; later
                // reports go unchecked.
                foreach (string expected in r.Value) Assert.True(text.Contains(expected), r.Key.GetType().Name + " lacks " + expected);
            }
        }
    }
}
