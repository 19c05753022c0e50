/*
 * Console jobs for LORDELIX.GoiBenh. An HTTP webhook and a websocket client each print every
 * identity-card payload they receive until Enter is pressed. Two calls to DHGoiBenh use the shared
 * connection: one calls a number to a room, the other removes a patient from the waiting screen.
 */
using System;
using LORDELIX.GoiBenh;

namespace LORDELIX.Example
{
    static partial class Program
    {
        [Job("cccd-webhook", "<prefix>: 006 WebhookCCCD listens on the prefix and prints each body it is handed")]
        static void CccdWebhook(string[] a)
        {
            var hook = new WebhookCCCD();
            hook.OnDataReceived += body => Console.WriteLine("CCCD: " + body);
            // Without an argument a fixed local prefix is used.
            hook.Start(a.Length > 0 ? a[0] : "http://127.0.0.1:5098/cccd/");
            Console.WriteLine("listening; Enter stops");
            // Blocking on ReadLine keeps the listener running, and Stop runs only after Enter.
            Console.ReadLine();
            hook.Stop();
        }

        [Job("goi-benh", "<sott> <sophong> [module]: 006 DHGoiBenh.GoiBenh calls the number to the room (current.goibenh; current.monitor when module is \"\")")]
        static void GoiBenh(string[] a)
        {
            // Both numbers go through int.Parse, so a non-numeric argument throws before anything
            // is called.
            var values = new LORDELIX.GoiBenh.Classes.EnumGoiBenh { Sott = int.Parse(a[0]), Sophong = int.Parse(a[1]), Loaphat = 1, Module = a.Length > 2 ? a[2] : "", Tuso = 0, Tiento = "", Hauto = "" };
            DHGoiBenh.GoiBenh(values, LibraryApp.ClsConnection.conn);
            Console.WriteLine("called " + values.Sott + " to room " + values.Sophong);
        }

        [Job("xoa-monitor", "<mabn> <makb> <phankhu> <module>: 006 DHGoiBenh.DelMonitor takes the patient off the waiting screen")]
        static void XoaMonitor(string[] a)
        {
            // The fourth argument must name a DHGoiBenh.Module member exactly, because this
            // Enum.Parse overload is case-sensitive; any other value throws ArgumentException.
            var module = (DHGoiBenh.Module)Enum.Parse(typeof(DHGoiBenh.Module), a[3]);
            Console.WriteLine("deleted: " + DHGoiBenh.DelMonitor(a[0], a[1], a[2], module, LibraryApp.ClsConnection.conn));
        }

        [Job("cccd-ws", "[url]: 006 WsCCCD prints each card the reader's websocket pushes (default: the stand-in's; POST the card to /cccd/push)")]
        static void CccdWs(string[] a)
        {
            // Without a URL argument, the websocket address is downloaded as text from the
            // StubServer's cccd/ws path.
            string url = a.Length > 0 ? a[0] : new System.Net.WebClient().DownloadString(Stubs() + "cccd/ws");
            var ws = new WsCCCD(url, card => Console.WriteLine("CCCD: " + card));
            ws.Connect();
            Console.WriteLine("connected to " + url + "; Enter stops");
            Console.ReadLine();
            ws.Close();
        }
    }
}
