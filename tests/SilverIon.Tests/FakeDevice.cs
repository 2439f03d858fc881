using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SilverIon.Tests
{
    /// <summary>Plays the device on a free port of 127.0.0.1: every request to /services/*.ion is logged and
    /// answered by Handler, which returns the reply body (text/xml) or null when it wrote the reply itself.</summary>
    public sealed class FakeDevice : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        public readonly ManualResetEventSlim Closing = new ManualResetEventSlim();
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        public readonly Uri BaseUri;
        public Func<HttpListenerContext, string, string> Handler = (c, body) => Ok("");

        public FakeDevice()
        {
            // Binding port 0 makes the OS pick a free port. The probe is stopped right away so
            // that HttpListener can take that port under the prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BaseUri = new Uri("http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
            probe.Stop();
            m_Listener.Prefixes.Add(BaseUri.ToString());
            m_Listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    // GetContext throws once Dispose has closed the listener, and that ends the
                    // accept loop and its thread.
                    try { context = m_Listener.GetContext(); } catch (Exception) { return; }
                    // Each request is served on the pool, so a handler that blocks in Stream or on
                    // Closing does not stop later requests from being accepted.
                    ThreadPool.QueueUserWorkItem(_ => Serve(context));
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                // Each log entry is "METHOD /path?query", a newline, then the raw body. The tests
                // split on the first newline to get the body back.
                Requests.Enqueue(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + "\n" + body);
                string reply = Handler(context, body);
                // With a null reply only Close runs, so whatever status, headers or streamed bytes
                // the handler set make up the whole response.
                if (reply != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "text/xml";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
            catch (Exception) { context.Response.Abort(); }
        }

        public static string Ok(string content)
        {
            return Reply("ok", content);
        }

        public static string Reply(string stat, string content)
        {
            // Wraps content in an ionrsp element whose stat attribute is "ok" for Ok. Tests pass
            // other values to build a failing reply.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><ionrsp stat=\"" + stat + "\" timestamp=\"2024-05-01T10:00:00Z\">" + content + "</ionrsp>";
        }

        /// <summary>Answers with a multipart/x-mixed-replace stream of the given parts, then holds it open until Dispose.</summary>
        public void Stream(HttpListenerContext context, string boundary, params byte[][] parts)
        {
            context.Response.ContentType = "multipart/x-mixed-replace; boundary=" + boundary;
            // Chunked transfer is used because the stream has no known total length.
            context.Response.SendChunked = true;
            foreach (byte[] part in parts)
            {
                // Each part is framed by a "--boundary" line and a Content-Length header with a
                // blank line after it, and is followed by CRLF.
                byte[] head = Encoding.ASCII.GetBytes("--" + boundary + "\r\nContent-Length: " + part.Length + "\r\n\r\n");
                context.Response.OutputStream.Write(head, 0, head.Length);
                context.Response.OutputStream.Write(part, 0, part.Length);
                context.Response.OutputStream.Write(new byte[] { 13, 10 }, 0, 2);
                context.Response.OutputStream.Flush();
            }
            // Keeps the response open without closing it until Dispose sets Closing or 10 s pass,
            // so the client sees a live stream; the caller then closes it.
            Closing.Wait(10000);
        }

        public void Dispose()
        {
            // Closing is set first so that waiting handlers return before the listener closes
            // under them.
            Closing.Set();
            m_Listener.Close();
        }
    }
}
