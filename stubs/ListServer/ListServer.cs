// Stand-in for the newsletter's list server (Mailchimp's sign-up form): on loopback, it takes a form post
// with EMAIL and subscribe, adds a valid address to its list and answers 200, or 400 for an invalid one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace ListServer
{
    public class ListServer : IDisposable
    {
        readonly HttpListener _Listener = new HttpListener();
        /// <summary>
        /// Addresses are kept only in this process's memory and added again on every valid post, so
        /// the list is gone once the process ends, unlike a real mailing list, which keeps its
        /// subscribers.
        /// </summary>
        readonly List<string> _Subscribers = new List<string>();

        /// <summary>The address that sign-up forms post to.</summary>
        public string Url { get; }

        public ListServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/subscribe/post";
            _Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string[] Subscribers
        {
            get { lock (_Subscribers) return _Subscribers.ToArray(); }
        }

        void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _Listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var form = new Dictionary<string, string>();
                foreach (var pair in body.Split('&'))
                {
                    var kv = pair.Split('=');
                    if (kv.Length == 2) form[WebUtility.UrlDecode(kv[0])] = WebUtility.UrlDecode(kv[1]);
                }
                form.TryGetValue("EMAIL", out var email);
                bool ok = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/subscribe/post"
                    && form.ContainsKey("subscribe") && email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
                if (ok)
                {
                    lock (_Subscribers) _Subscribers.Add(email);
                }
                Console.WriteLine("[ListServer] " + (ok ? "Subscribed " : "Refused ") + email);
                context.Response.StatusCode = ok ? 200 : 400;
                var answer = System.Text.Encoding.UTF8.GetBytes(ok ? "Subscribed" : "Invalid address");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }
}
