using Android.Webkit;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
    /// <summary>
    /// Finds a file's MIME type from its extension through the platform's table. An unknown
    /// extension gives "*/*", so callers can match on the result without a null check.
    /// </summary>
    public static class MimeHelper
    {
        public static string GetMimeType(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLowerInvariant();
            return MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension) ?? "*/*";
        }
    }
}
