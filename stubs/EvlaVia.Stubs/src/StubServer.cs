// Stand-in plumbing: a small HTTP server on 127.0.0.1 that the stand-ins of outside web APIs build on.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EvlaVia.Stubs
{
    public abstract class StubServer : IDisposable
    {
        private HttpListener listener;
        private Thread thread;

        public int Port { get; private set; }
        public string BaseUrl => $"http://127.0.0.1:{Port}/";

        public StubServer Start(int port = 0)
        {
            Port = port != 0 ? port : FreePort();
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
            return this;
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void Loop()
        {
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8))
                    body = reader.ReadToEnd();
                Handle(ctx, body);
            }
            catch (Exception ex)
            {
                try { Reply(ctx, 500, "text/plain", ex.Message); } catch { }
            }
        }

        /// <summary>Answers one request; <paramref name="body"/> holds the request body as text.</summary>
        protected abstract void Handle(HttpListenerContext ctx, string body);

        protected static void Reply(HttpListenerContext ctx, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        /// <summary>The fields of a form-encoded body. Read without System.Web: under Mono, System.Web in an app domain that has its
        /// own configuration file replaces that domain's appSettings with its own (empty) ones.</summary>
        protected static System.Collections.Specialized.NameValueCollection Form(string body)
        {
            var fields = new System.Collections.Specialized.NameValueCollection();
            foreach (var pair in (body ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                fields.Add(WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals)), equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1)));
            }
            return fields;
        }

        protected static void ReplyJson(HttpListenerContext ctx, int status, object value) =>
            Reply(ctx, status, "application/json", value as string ?? Newtonsoft.Json.JsonConvert.SerializeObject(value));

        public void Dispose()
        {
            var l = listener;
            listener = null;
            try { l?.Stop(); l?.Close(); } catch { }
        }
    }
}
