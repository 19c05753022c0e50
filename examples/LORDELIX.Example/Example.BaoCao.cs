/*
 * Command-line jobs that open report and equipment screens of LORDELIX.BaoCao. Each job reads
 * positional arguments from a and uses "admin" as the user when the optional last argument is
 * absent. The last job prints a daily cost summary for every patient returned for a unit, one
 * patient after another.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LORDELIX.BaoCao.xForms;
using LORDELIX.Classes;

namespace LORDELIX.Example
{
    static partial class Program
    {
        /// <summary>
        /// Looks up tendv in current.dmdonvi for madv; when no value comes back, the ?. and ?? give
        /// an empty string, so the name shows blank instead of throwing.
        /// </summary>
        static string TenKhoa(string madv) { return new xAdaptersBC().getTen("tendv", "current", "dmdonvi", "madv", madv)?.ToString() ?? ""; }

        [Job("tutruc-nhan", "<makhoa> <matutruc> <thangkt> <namkt> [user]: 010 receive or return the cabinet's vouchers, print the goods-received slip")]
        static void TuTrucNhan(string[] a)
        {
            xEquip e = new xEquip();
            // a[0] and a[1] are each passed twice, once as a code and once resolved to a name; the
            // optional user is at index 4, after the month and year.
            Application.Run(new xfrmTT_NhapTuTruc(e.SoYT, e.TenBV, TenKhoa(a[0]), DateTime.Now, a[0], a[1], TenKhoa(a[1]),
                a.Length > 4 ? a[4] : "admin", Environment.MachineName, a[2], a[3]));
        }

        [Job("mo-khoa", "<madv> <thangkt> <namkt> <dain> <matutruc> [user]: 010 unlock conversion summaries and other-issue vouchers")]
        static void MoKhoa(string[] a)
        {
            Application.Run(new xfrmDanhSachCDDaIn(a[0], a[1], a[2], a[3], a.Length > 5 ? a[5] : "admin", Environment.MachineName, 0, a[4]));
        }

        [Job("dieu-chuyen-tb", "<makhoa> <thangkt> <namkt> [user]: 010 transfer equipment from the department to another")]
        static void DieuChuyen(string[] a)
        {
            // The equipment transfer view is added to a plain form and filled into it, because
            // Application.Run takes a Form.
            Form host = new Form { Text = "Điều chuyển thiết bị", Width = 1000, Height = 640 };
            host.Controls.Add(new xfrmEQUIP_DieuChuyen(a[0], a.Length > 3 ? a[3] : "admin", Environment.MachineName, "xdc", a[1], a[2]) { Dock = DockStyle.Fill });
            Application.Run(host);
        }

        [Job("toa-thuoc", "010 send the day's outpatient prescriptions to the e-prescription portal (settings donthuoc.url/taikhoan/matkhau)")]
        static void ToaThuoc(string[] a)
        {
            Application.Run(new xfrmDSToaThuoc());
        }

        [Job("bang-ke-ngay", "<madv> <tungay yyyy-MM-dd> <denngay> <thangkt> <namkt>: 010 print each inpatient's daily cost summary (print folder)")]
        static void BangKeNgay(string[] a)
        {
            // Both dates are parsed with the current culture. The patient list is taken as of
            // denngay, and each summary covers tungay to denngay.
            DateTime tungay = DateTime.Parse(a[1]), denngay = DateTime.Parse(a[2]);
            xEquip e = new xEquip();
            DataTable ds = new xAdaptersBC().getDanhSachBenhNhan(a[0], denngay);
            xWait wait = new xWait();
            for (int i = 0; i < ds.Rows.Count; i++)
            {
                // Wait() prints the summaries strictly one at a time, and a patient's console line
                // appears only after its summary has finished, e.g. "3/40 …" for the third of
                // forty.
                wait.InBangKe(i + 1, ds.Rows.Count, ds.Rows[i], tungay, denngay, e.SoYT, e.TenBV, a[3], a[4]).Wait();
                Console.WriteLine((i + 1) + "/" + ds.Rows.Count + " " + ds.Rows[i]["mabn"] + " " + ds.Rows[i]["holot"] + " " + ds.Rows[i]["ten"]);
            }
        }
    }
}
