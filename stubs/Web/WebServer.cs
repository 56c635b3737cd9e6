// Stand-in for the servers the code calls over HTTP(S): Bing's wallpaper archive and image host, the launcher's
// version JSON, Google's query suggestions, SendGrid's mail API and the OneDrive content host. A small HTTP server on
// 127.0.0.1 serves a folder as /<host>/<path>; the setting WINX_WEB (its base URL) points the code's URLs at it.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading.Tasks;

namespace Stand.In.Web
{
    public sealed class WebServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        private WebServer(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder);
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public string BaseUrl { get; }

        /// <summary>The server that runs now, if any.</summary>
        public static WebServer Current { get; private set; }

        /// <summary>The folder it serves.</summary>
        public string Folder => folder;

        /// <summary>The folder mail POSTs are stored in, one file each.</summary>
        public string Outbox => Path.Combine(folder, "outbox");

        /// <summary>Serves the folder on a free port of 127.0.0.1 and sets WINX_WEB to it.</summary>
        public static WebServer Start(string folder)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new WebServer(folder, port);
            server.listener.Start();
            Task.Run(server.Serve);
            Environment.SetEnvironmentVariable("WINX_WEB", server.BaseUrl);
            Current = server;
            return server;
        }

        public void Dispose()
        {
            if (Environment.GetEnvironmentVariable("WINX_WEB") == BaseUrl)
            {
                Environment.SetEnvironmentVariable("WINX_WEB", null);
            }
            if (Current == this)
            {
                Current = null;
            }
            listener.Close();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var request = context.Request;
                var segments = request.Url.AbsolutePath.TrimStart('/').Split('/', 2);
                string host = segments[0], path = segments.Length > 1 ? Uri.UnescapeDataString(segments[1]) : string.Empty;
                if (request.HttpMethod == "POST")
                {
                    Directory.CreateDirectory(Outbox);
                    string name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "-" + host + ".txt";
                    using (var file = File.Create(Path.Combine(Outbox, name)))
                    {
                        request.InputStream.CopyTo(file);
                    }
                    response.StatusCode = 202;
                }
                else if (host == "www.bing.com" && path == "HPImageArchive.aspx")
                {
                    Write(response, "application/json", BingArchive(request.QueryString["idx"]));
                }
                else if (host == "suggestqueries.google.com" && path == "complete/search")
                {
                    Write(response, "text/xml", Suggestions(request.QueryString["q"] ?? string.Empty));
                }
                else
                {
                    string file = Path.GetFullPath(Path.Combine(folder, host, path));
                    if (!file.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(file))
                    {
                        response.StatusCode = 404;
                    }
                    else
                    {
                        var bytes = File.ReadAllBytes(file);
                        int offset = 0, length = bytes.Length;
                        string range = request.Headers["Range"];
                        if (range != null && range.StartsWith("bytes="))
                        {
                            var bounds = range.Substring(6).Split('-');
                            offset = int.Parse(bounds[0], CultureInfo.InvariantCulture);
                            int end = bounds[1].Length > 0 ? Math.Min(int.Parse(bounds[1], CultureInfo.InvariantCulture), bytes.Length - 1) : bytes.Length - 1;
                            length = end - offset + 1;
                            response.StatusCode = 206;
                            response.AddHeader("Content-Range", "bytes " + offset + "-" + end + "/" + bytes.Length);
                        }
                        response.ContentLength64 = length;
                        response.OutputStream.Write(bytes, offset, length);
                    }
                }
            }
            catch (Exception)
            {
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        private static void Write(HttpListenerResponse response, string type, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = type + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The archive's entry for a day (idx days ago): one of the images in www.bing.com/images, in turn by date.
        /// An image named name_1366x768.jpg is served under urlBase /images/name.
        /// </summary>
        private string BingArchive(string idx)
        {
            string images = Path.Combine(folder, "www.bing.com", "images");
            var names = Directory.Exists(images)
                ? Directory.GetFiles(images, "*_1366x768.jpg").Select(f => Path.GetFileName(f)).OrderBy(n => n, StringComparer.Ordinal).ToList()
                : new System.Collections.Generic.List<string>();
            if (names.Count == 0)
            {
                return "{\"images\":[]}";
            }
            var day = DateTime.UtcNow.Date.AddDays(-(int.TryParse(idx, out int back) ? back : 0));
            string name = names[(int)(day.Ticks / TimeSpan.TicksPerDay % names.Count)];
            string baseName = name.Substring(0, name.Length - "_1366x768.jpg".Length);
            return "{\"images\":[{\"startdate\":\"" + day.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "\",\"fullstartdate\":\"" +
                day.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "0700\",\"urlBase\":\"/images/" + baseName + "\",\"title\":\"" + baseName +
                "\",\"copyright\":\"" + baseName + " (stand-in image)\"}]}";
        }

        /// <summary>The toolbar suggest feed: the lines of suggestqueries.google.com/words.txt that start with the query.</summary>
        private string Suggestions(string query)
        {
            string words = Path.Combine(folder, "suggestqueries.google.com", "words.txt");
            var lines = File.Exists(words) ? File.ReadAllLines(words) : Array.Empty<string>();
            var sb = new StringBuilder("<?xml version=\"1.0\"?><toplevel>");
            foreach (var line in lines.Where(l => l.Length > 0 && l.StartsWith(query, StringComparison.OrdinalIgnoreCase)).Take(10))
            {
                sb.Append("<CompleteSuggestion><suggestion data=\"").Append(SecurityElement.Escape(line)).Append("\"/></CompleteSuggestion>");
            }
            return sb.Append("</toplevel>").ToString();
        }
    }
}
