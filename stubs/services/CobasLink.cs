// Stand-in for the analysers' middleware (cobas IT) that the laboratory program links to: by socket
// (xn.layketqua 2, xn.ip_port_cobas = 127.0.0.1:PORT) or by two exchange folders (xn.layketqua 3). It takes
// an ASTM order message (H, P, O records; in a socket frame STX 1 ... CR ETX checksum CR LF) and answers its
// sample with one R record per ordered test the analyser has a value for. The values the analyser "measures"
// are POSTed to /cobas/values as code=value lines and kept under DataDir/cobas; each order received is
// appended to DataDir/cobas/orders.txt. The socket listens on 127.0.0.1, port LORDELIX_STUB_PORT + 1 (5100).
// POST /cobas/folders with "in" and "out" lines (folder paths) starts the folder exchange: an order file put in
// the first folder is answered by a file of the same name in the second.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StubServices
{
    public static class CobasLink
    {
        public static readonly int DefaultPort = StubServer.DefaultPort + 1;
        static TcpListener listener;
        static int listening;
        static string folderIn, folderOut;

        static string Dir { get { var d = Path.Combine(StubServer.DataDir, "cobas"); Directory.CreateDirectory(d); return d; } }

        public static void Start(int port = 0)
        {
            if (listener != null) return;
            listening = port == 0 ? DefaultPort : port;
            listener = new TcpListener(IPAddress.Loopback, listening);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public static void Stop()
        {
            if (listener == null) return;
            listener.Stop();
            listener = null;
            folderIn = folderOut = null;
        }

        static void Loop()
        {
            while (listener != null)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers each order frame the program sends on its connection.</summary>
        static void Serve(TcpClient client)
        {
            using (client)
            {
                var s = client.GetStream();
                var frame = new List<byte>();
                var buf = new byte[4096];
                int n;
                try
                {
                    while ((n = s.Read(buf, 0, buf.Length)) > 0)
                        for (int i = 0; i < n; i++)
                        {
                            frame.Add(buf[i]);
                            int etx = frame.LastIndexOf(3);
                            if (buf[i] == 10 && etx >= 0 && frame.Count >= etx + 4)
                            {
                                byte[] answer = Answer(frame.ToArray());
                                s.Write(answer, 0, answer.Length);
                                frame.Clear();
                            }
                        }
                }
                catch (IOException) { }
            }
        }

        /// <summary>The result message of an order message, framed as the order was.</summary>
        public static byte[] Answer(byte[] order)
        {
            string text = Encoding.GetEncoding(1252).GetString(order);
            lock (typeof(CobasLink)) File.AppendAllText(Path.Combine(Dir, "orders.txt"), text.Replace("\r", "\n") + "\n");
            bool framed = text.Length > 0 && text[0] == '\x02';
            string[] records = text.Split('\r').Select(r => r.TrimStart('\x02', '\n', '1')).ToArray();
            string[] p = (records.FirstOrDefault(r => r.StartsWith("P|")) ?? "P|1").Split('|');
            string[] o = (records.FirstOrDefault(r => r.StartsWith("O|")) ?? "O|1|").Split('|');
            string soid = o.Length > 2 ? o[2] : "";
            string[] tests = (o.Length > 4 ? o[4] : "").Split('\\').Select(t => t.Trim('^')).Where(t => t != "").ToArray();
            var values = Values();
            var answer = new List<string>
            {
                "H|\\^&|||CobasIT|||||DHG.Hospital||P||" + DateTime.Now.ToString("yyyyMMddHHmmss"),
                "P|1||" + (p.Length > 3 ? p[3] : ""),
                "O|1|" + soid + "||" + (o.Length > 4 ? o[4] : "") + "|R||||||||||||||||||||F"
            };
            int i = 0;
            foreach (string t in tests)
                if (values.ContainsKey(t))
                    answer.Add("R|" + (++i) + "|^^^" + t + "|" + values[t] + "|||N||F");
            answer.Add("L|1|N");
            if (!framed) return Encoding.GetEncoding(1252).GetBytes(string.Join("\r", answer) + "\r");
            byte[] body = Encoding.GetEncoding(1252).GetBytes("1" + string.Join("\r", answer) + "\r\x03");
            int sum = body.Sum(b => (int)b) % 256;
            return new byte[] { 2 }.Concat(body).Concat(Encoding.ASCII.GetBytes(sum.ToString("X2") + "\r\n")).ToArray();
        }

        static Dictionary<string, string> Values()
        {
            string f = Path.Combine(Dir, "values.txt");
            return (File.Exists(f) ? File.ReadAllLines(f) : new string[0]).Select(l => l.Split(new[] { '=' }, 2)).Where(a => a.Length == 2)
                .GroupBy(a => a[0].Trim()).ToDictionary(g => g.Key, g => g.Last()[1].Trim());
        }

        /// <summary>The values the analyser gives, code=value a line; they replace those of the same code.</summary>
        [Route("POST", "/cobas/values")]
        public static string SetValues(StubRequest r)
        {
            lock (typeof(CobasLink))
                File.AppendAllText(Path.Combine(Dir, "values.txt"), r.Body.Replace("\r", "").TrimEnd('\n') + "\n");
            r.ContentType = "text/plain; charset=utf-8";
            return "port " + listening;
        }

        /// <summary>Starts answering the order files of folder "in" into folder "out".</summary>
        [Route("POST", "/cobas/folders")]
        public static string SetFolders(StubRequest r)
        {
            var kv = r.Body.Replace("\r", "").Split('\n').Select(l => l.Split(new[] { '=' }, 2)).Where(a => a.Length == 2).ToDictionary(a => a[0].Trim(), a => a[1].Trim());
            bool start = folderIn == null;
            folderIn = kv["in"];
            folderOut = kv["out"];
            if (start) new Thread(Watch) { IsBackground = true }.Start();
            r.ContentType = "text/plain; charset=utf-8";
            return folderIn + " -> " + folderOut;
        }

        static void Watch()
        {
            while (folderIn != null)
            {
                try
                {
                    foreach (string f in Directory.GetFiles(folderIn))
                    {
                        byte[] answer = Answer(File.ReadAllBytes(f));
                        File.WriteAllBytes(Path.Combine(folderOut, Path.GetFileName(f)), answer);
                        File.Delete(f);
                    }
                }
                catch (IOException) { }
                Thread.Sleep(500);
            }
        }
    }
}
