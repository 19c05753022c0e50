/*
 * Wraps a WebSocketSharp client that passes each incoming message's text to a callback given at
 * construction. Nothing connects until Connect is called, and Close ends the socket.
 */
using System;
using WebSocketSharp;

namespace LORDELIX.GoiBenh
{
    public class WsCCCD
    {
        private WebSocket ws;
        private Action<string> onDocumentNumberReceived;

        public WsCCCD(string url, Action<string> onDocumentNumberReceived)
        {
            this.onDocumentNumberReceived = onDocumentNumberReceived;

            ws = new WebSocket(url);
            ws.OnMessage += (sender, e) =>
            {
                try
                {
                    // Callback exceptions are swallowed, so one failing message leaves the socket
                    // and later messages unaffected.
                    onDocumentNumberReceived?.Invoke(e.Data);
                }
                catch (Exception)
                {
                }
            };

            ws.OnOpen += (sender, e) =>
            {
            };

            ws.OnClose += (sender, e) =>
            {
            };
        }

        public void Connect()
        {
            ws.Connect();
        }

        public void Close()
        {
            ws.Close();
        }
    }
}
