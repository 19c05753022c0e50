// Stand-in for the ID-card (CCCD) reader's websocket server that 006 WsCCCD listens to. It is a websocket-sharp
// server on a free local port (Mono's HttpListener takes no websockets); GET /cccd/ws answers its address
// (ws://127.0.0.1:PORT/cccd). Whatever is POSTed to /cccd/push (the card data as the reader sends it) is pushed to
// every connected client as one text message, and kept under DataDir/cccd.
using System.IO;
using System.Net;
using System.Net.Sockets;
using WebSocketSharp.Server;

namespace StubServices
{
    public static class CccdSocket
    {
        static WebSocketServer server;
        static string url;

        class Reader : WebSocketBehavior { }

        /// <summary>The websocket server's address, started at first use.</summary>
        public static string Url
        {
            get
            {
                lock (typeof(CccdSocket))
                {
                    if (server == null)
                    {
                        var probe = new TcpListener(IPAddress.Loopback, 0);
                        probe.Start();
                        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                        probe.Stop();
                        server = new WebSocketServer(IPAddress.Loopback, port);
                        server.AddWebSocketService<Reader>("/cccd");
                        server.Start();
                        url = "ws://127.0.0.1:" + port + "/cccd";
                    }
                    return url;
                }
            }
        }

        [Route("GET", "/cccd/ws")]
        public static string Address(StubRequest r)
        {
            r.ContentType = "text/plain; charset=utf-8";
            return Url;
        }

        [Route("POST", "/cccd/push")]
        public static string Push(StubRequest r)
        {
            var d = Path.Combine(StubServer.DataDir, "cccd");
            Directory.CreateDirectory(d);
            File.WriteAllText(Path.Combine(d, "last.txt"), r.Body);
            var host = server == null ? null : server.WebSocketServices["/cccd"];
            int sent = host == null ? 0 : host.Sessions.Count;
            if (sent > 0) host.Sessions.Broadcast(r.Body);
            return "{\"sent\":" + sent + "}";
        }
    }
}
