// Stand-in for the outside servers the code calls (insurance portal, signing service, PACS, EMR server,
// e-prescription portal, analyser middleware ...): one HttpListener on 127.0.0.1 that hands each request
// to the static method whose [Route] matches its method and path. Each service lives in its own file here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace StubServices
{
    /// <summary>Marks a static method string M(StubRequest) as the handler of METHOD path (a path ending in * matches by prefix).</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RouteAttribute : Attribute
    {
        public string Method, Path;
        public RouteAttribute(string method, string path) { Method = method; Path = path; }
    }

    public class StubRequest
    {
        public HttpListenerRequest Raw;
        public string Path, Body;
        /// <summary>The body as sent (files in a multipart form).</summary>
        public byte[] BodyBytes;
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public string Header(string name) { return Raw.Headers[name]; }
        public string Query(string name) { return Raw.QueryString[name]; }
    }

    public static class StubServer
    {
        /// <summary>5099, or LORDELIX_STUB_PORT when several copies run side by side.</summary>
        public static readonly int DefaultPort = int.TryParse(Environment.GetEnvironmentVariable("LORDELIX_STUB_PORT"), out var p) ? p : 5099;
        static HttpListener listener;
        static readonly List<KeyValuePair<RouteAttribute, MethodInfo>> routes = new List<KeyValuePair<RouteAttribute, MethodInfo>>();

        /// <summary>Where the services keep what they were sent; a test may point it at its own folder.</summary>
        public static string DataDir = Path.Combine(Path.GetTempPath(), "lordelix-stubs");

        public static string BaseUrl { get; private set; }

        public static void Start(int port = 0)
        {
            if (port == 0) port = DefaultPort;
            if (listener != null) return;
            Directory.CreateDirectory(DataDir);
            foreach (var m in typeof(StubServer).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static)))
                foreach (RouteAttribute r in m.GetCustomAttributes(typeof(RouteAttribute), false))
                    routes.Add(new KeyValuePair<RouteAttribute, MethodInfo>(r, m));
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public static void Stop()
        {
            if (listener == null) return;
            listener.Stop(); listener.Close(); listener = null; routes.Clear();
        }

        static void Loop()
        {
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            var req = new StubRequest { Raw = ctx.Request, Path = ctx.Request.Url.AbsolutePath };
            using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); req.BodyBytes = ms.ToArray(); }
            req.Body = Encoding.UTF8.GetString(req.BodyBytes);
            string answer;
            var route = routes.FirstOrDefault(r => string.Equals(r.Key.Method, ctx.Request.HttpMethod, StringComparison.OrdinalIgnoreCase)
                && (r.Key.Path.EndsWith("*") ? req.Path.StartsWith(r.Key.Path.TrimEnd('*'), StringComparison.OrdinalIgnoreCase)
                                             : string.Equals(r.Key.Path, req.Path, StringComparison.OrdinalIgnoreCase)));
            try
            {
                if (route.Value == null) { req.Status = 404; answer = "{\"error\":\"no route " + req.Path + "\"}"; }
                else answer = (string)route.Value.Invoke(null, new object[] { req });
            }
            catch (Exception ex) { req.Status = 500; answer = "{\"error\":" + Newtonsoft.Json.JsonConvert.ToString((ex.InnerException ?? ex).Message) + "}"; }
            var bytes = Encoding.UTF8.GetBytes(answer ?? "");
            ctx.Response.StatusCode = req.Status;
            ctx.Response.ContentType = req.ContentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            Start(port);
            CobasLink.Start(port + 1);
            Console.WriteLine("stub services on " + BaseUrl + " (data in " + DataDir + "); Enter or Ctrl+C stops");
            if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite); else Console.ReadLine();
        }
    }
}
