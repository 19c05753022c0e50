// Stand-in for the Clas EMR IPC library (Clas.Emr.Ipc.Net; not served by any registry). A broadcast goes to a
// receiver on this machine that a reader can see: one JSON line per message appended to <folder>/<channel>.jsonl,
// where the folder is the environment variable LORDELIX_IPC_DIR, else appSettings "IpcFolder", else <temp>/LORDELIX-ipc.
using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace Clas.Emr.Ipc.Net.Messaging
{
    public static class IpcBroadcast
    {
        private static readonly object gate = new object();

        private static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("LORDELIX_IPC_DIR");
                if (string.IsNullOrEmpty(folder)) folder = ConfigurationManager.AppSettings["IpcFolder"];
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "LORDELIX-ipc") : folder;
            }
        }

        public static void SendToChannel(string channel, string message, string format)
        {
            var line = JsonConvert.SerializeObject(new { time = DateTime.Now, channel, format, message });
            lock (gate)
            {
                Directory.CreateDirectory(Folder);
                File.AppendAllText(Path.Combine(Folder, channel + ".jsonl"), line + Environment.NewLine);
            }
        }
    }
}

// 012 imports these namespaces and uses nothing from them.
namespace Clas.Emr.Ipc.Net.Commands { internal class Namespace { } }
namespace Clas.Emr.Ipc.Net.Samples { internal class Namespace { } }
