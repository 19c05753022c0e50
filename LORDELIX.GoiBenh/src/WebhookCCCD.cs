/*
 * Runs an HTTP listener that accepts any request on the given prefix, reads the body as text,
 * replies 200 with a fixed message and raises OnDataReceived with the body. Start builds the
 * listener and launches Listen on a thread-pool task. Stop clears the flag, stops the listener and
 * cancels the token. Requests are handled one at a time, and handler errors are written to the
 * console.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LORDELIX.GoiBenh
{
    public class WebhookCCCD
    {
        private HttpListener _httpListener;
        private bool _isListening;
        private CancellationTokenSource _cancellationTokenSource;

        public event Action<string> OnDataReceived;

        public void Start(string prefix)
        {
            _httpListener = new HttpListener();
            _httpListener.Prefixes.Add(prefix);
            _httpListener.Start();
            _isListening = true;
            _cancellationTokenSource = new CancellationTokenSource();

            // The task is not kept, so Stop cannot wait for the loop to finish.
            Task.Run(() => Listen(_cancellationTokenSource.Token));
        }

        public void Stop()
        {
            _isListening = false;
            _httpListener.Stop();
            _cancellationTokenSource.Cancel();
        }

        private async Task Listen(CancellationToken cancellationToken)
        {
            try
            {
                while (_isListening)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    // The wait does not take the token, so a pending call ends only when Stop
                    // halts the listener and the call throws.
                    var context = await _httpListener.GetContextAsync();
                    try
                    {
                        // The request is handled inline, so a slow body read or a slow subscriber
                        // delays the next accept.
                        ProcessRequest(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error: " + ex.Message);
                    }
                }
            }
            catch (HttpListenerException ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        private void ProcessRequest(HttpListenerContext context)
        {
            string responseString = "Webhook received!";

            // Đọc dữ liệu từ request
            string data;
            // The body is decoded with the encoding the request reports and is read to the end
            // before any reply is sent.
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
            {
                data = reader.ReadToEnd();
            }

            // Gán StatusCode
            context.Response.StatusCode = (int)HttpStatusCode.OK;

            // Chuyển chuỗi responseString thành byte array để trả về
            byte[] buffer = Encoding.UTF8.GetBytes(responseString);

            // Trả về responseString
            context.Response.ContentLength64 = buffer.Length;
            context.Response.OutputStream.Write(buffer, 0, buffer.Length);

            // Đóng outputStream để hoàn thành phản hồi
            context.Response.OutputStream.Close();

            // Raise the event with the received data
            OnDataReceived?.Invoke(data);
        }

    }
}
