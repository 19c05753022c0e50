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
            hook.Start(a.Length > 0 ? a[0] : "http://127.0.0.1:5098/cccd/");
            Console.WriteLine("listening; Enter stops");
            Console.ReadLine();
            hook.Stop();
        }
    }
}
