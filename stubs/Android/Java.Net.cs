// Stand-in for Mono.Android: java.net.URL. The setting WINX_WEB (the web stand-in's base URL) turns
// https://host/path into $WINX_WEB/host/path, so the code's servers are reached on this machine.
using System;
using System.IO;
using System.Net.Http;

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string spec;

        public URL(string spec) { this.spec = spec; }

        /// <summary>The address this URL is fetched from on this machine.</summary>
        internal static string Resolve(string url)
        {
            string web = System.Environment.GetEnvironmentVariable("WINX_WEB");
            if (string.IsNullOrEmpty(web) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || (uri.Scheme != "https" && uri.Scheme != "http"))
            {
                return url;
            }
            return web.TrimEnd('/') + "/" + uri.Host + uri.PathAndQuery;
        }

        public Stream OpenStream()
        {
            var response = client.GetAsync(Resolve(spec)).GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                throw new Java.IO.FileNotFoundException(spec);
            }
            var copy = new MemoryStream();
            response.Content.ReadAsStream().CopyTo(copy);
            copy.Position = 0;
            return copy;
        }

        public override string ToString() => spec;
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}
