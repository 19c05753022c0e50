using System;
using System.Globalization;
using System.Windows.Forms;
using LORDELIX.ThongTinKSK.FORMS;

namespace LORDELIX.Example
{
    static partial class Program
    {
        // 003's screens as the modules that open them do: with the open connection, the staff code and the signing flag
        // (1 = may sign; 0 = signing off). The portal (url_api_ksk) and signing services (cks.url, vnpt.url) are the
        // stand-ins, started here when nothing listens on the port.
        static void Open003(Func<Npgsql.NpgsqlConnection, Form> screen)
        {
            try { StubServices.StubServer.Start(); } catch (Exception) { }
            Application.Run(screen(LibraryApp.ClsConnection.conn));
        }

        static DateTime Ngaylv(string[] a, int i)
        {
            return a.Length > i ? DateTime.ParseExact(a[i], "yyyy-MM-dd", CultureInfo.InvariantCulture) : DateTime.Today;
        }

        [Job("giay-bao-tu", "<manv> [kyso]: 003 death notices (FrmGiayBaoTu): list a closing month, edit, sign, send to the portal, back to unsent")]
        static void GiayBaoTu(string[] a)
        {
            Open003(conn => new FrmGiayBaoTu(a[0], conn, a.Length > 1 ? int.Parse(a[1]) : 1));
        }

        [Job("giay-chung-sinh", "<manv> [kyso] [yyyy-mm-dd]: 003 birth certificates (FrmGiayChungSinh) of the working date's month")]
        static void GiayChungSinh(string[] a)
        {
            Open003(conn => new FrmGiayChungSinh(Ngaylv(a, 2), a[0], conn, a.Length > 1 ? int.Parse(a[1]) : 1));
        }

        [Job("kham-suc-khoe", "<manv> [kyso] [yyyy-mm-dd]: 003 driving-licence health checks (FrmThongTinKhamSucKhoe) of the working date")]
        static void KhamSucKhoe(string[] a)
        {
            Open003(conn => new FrmThongTinKhamSucKhoe(Ngaylv(a, 2), a[0], conn, a.Length > 1 ? int.Parse(a[1]) : 1));
        }
    }
}
