/*
 * A TcpListener bound to port 0 picks a free loopback port and is stopped again, and an
 * HttpListener then takes that port as its prefix. A background thread answers requests one at a
 * time from Files, keyed by the URL path without its leading slash. Dispose closes the listener,
 * which ends that thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AeroTimer.Tests
{
    /// <summary>An HTTP server on 127.0.0.1 that serves the bodies a test puts in; any other path answers 404.</summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly string Root;

        public LocalServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        public void Put(string path, string text)
        {
            Files[path] = Encoding.UTF8.GetBytes(text);
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, GetContext throws, and the thread returns.
                try { context = listener.GetContext(); }
                catch { return; }
                byte[] body;
                // AbsolutePath drops any query, so a request for "/update.xml?x" still finds the
                // key "update.xml".
                if (Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body))
                {
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    // Nothing is written for a missing path, so the response carries only the 404
                    // status.
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
