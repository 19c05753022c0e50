using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace OTH.Common
{
    /// <summary>Who is running: the program, the machine and its address (written to the error log).</summary>
    public static class ClsAppRun
    {
        public static string nameExeRunning
        {
            get { return Process.GetCurrentProcess().ProcessName; }
        }

        public static string machineName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>The first IPv4 address of this machine, or "" when it has none.</summary>
        public static string LocalIP
        {
            get
            {
                try
                {
                    var ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                    return ip == null ? "" : ip.ToString();
                }
                catch { return ""; }
            }
        }
    }
}
