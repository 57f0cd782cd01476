/*
 * Runs three test helpers inside the test process: an HTTP listener on a free loopback port served
 * by a background thread, a one-shot SMTP receiver on port 25, and a trace listener that collects
 * trace output. LocalHttpServer's constructor picks the port, starts listening and starts the
 * serving thread; Dispose closes the listener, which ends that thread's loop. ReceiveOne must be
 * called before anything sends mail, because it binds the port right away and only accepts inside
 * the returned task. TraceLog registers itself when built and unregisters on dispose, so it
 * catches only what is written in between.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrileVia.Tests
{
    /// <summary>
    /// An HTTP server on localhost: GET answers with the path, except /missing, which is 404; POST
    /// answers "reply:" and the body, and keeps the body's bytes in Received.
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private HttpListener _Listener = new HttpListener();
        /// <summary>
        /// Each POST body is added here in arrival order; tests call Take, which blocks until a
        /// body is available.
        /// </summary>
        public BlockingCollection<byte[]> Received = new BlockingCollection<byte[]>();
        public string Url;

        public LocalHttpServer()
        {
            // The prefix ends with a slash, which HttpListener requires and which tests rely on
            // when they append paths such as orders or download.
            Url = string.Format("http://localhost:{0}/", FreePort());
            _Listener.Prefixes.Add(Url);
            _Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static int FreePort()
        {
            // Binding port 0 lets the operating system pick an unused port; the listener is
            // stopped at once so HttpListener can bind that number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and that is how this thread
                // exits.
                try { context = _Listener.GetContext(); }
                catch (Exception) { return; }
                // This is the default answer: a GET of /download yields path:/download.
                string answer = "path:" + context.Request.Url.AbsolutePath;
                if ("POST" == context.Request.HttpMethod)
                {
                    // The body is buffered so its exact bytes can be both queued for the test and
                    // echoed back, the echo decoded as UTF-8.
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    Received.Add(body.ToArray());
                    answer = "reply:" + Encoding.UTF8.GetString(body.ToArray());
                }
                else if (context.Request.Url.AbsolutePath == "/missing")
                {
                    // Only non-POST requests to /missing get 404, and their body still reads
                    // path:/missing.
                    context.Response.StatusCode = 404;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it to the client.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }

    /// <summary>
    /// Takes one message on localhost:25 (where SmtpClient(host) sends) and returns its data.
    /// </summary>
    public static class LocalSmtpServer
    {
        public static System.Threading.Tasks.Task<string> ReceiveOne()
        {
            // The port is bound before the task starts, so a sender that runs right after this
            // call finds port 25 listening.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    // The listener stops after the first accept, so only one connection is served.
                    listener.Stop();
                    StreamReader reader = new StreamReader(client.GetStream());
                    // SMTP lines end in CRLF, hence NewLine; AutoFlush sends each reply at once,
                    // because the client waits for it before going on.
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    StringBuilder data = new StringBuilder();
                    writer.WriteLine("220 localhost");
                    for (string line = reader.ReadLine(); null != line; line = reader.ReadLine())
                    {
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            // Message lines are collected until the lone dot that ends DATA; the
                            // dot itself is not kept.
                            for (line = reader.ReadLine(); "." != line; line = reader.ReadLine())
                            {
                                data.AppendLine(line);
                            }
                        }
                        // After DATA the variable holds the ending dot, so the client gets 250 OK;
                        // only a line starting with QUIT gets 221.
                        writer.WriteLine(line.StartsWith("QUIT") ? "221 bye" : "250 OK");
                    }
                    // Reached when the client closes the connection and ReadLine gives null.
                    return data.ToString();
                }
            });
        }
    }

    /// <summary>
    /// Keeps everything written to the trace, where Logger's entries go too, while it is listening.
    /// </summary>
    public sealed class TraceLog : TraceListener
    {
        private StringBuilder _Text = new StringBuilder();

        public TraceLog()
        {
            // Registering here means output is caught from construction until Dispose.
            Trace.Listeners.Add(this);
        }

        public bool Contains(string text)
        {
            // The lock guards against trace writes from threads other than the test's.
            lock (_Text)
            {
                return _Text.ToString().Contains(text);
            }
        }

        public override void Write(string message)
        {
            lock (_Text)
            {
                _Text.Append(message);
            }
        }

        public override void WriteLine(string message)
        {
            // Line ends are always a plain \n here, which is what the tests' Contains patterns
            // match.
            Write(message + "\n");
        }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
