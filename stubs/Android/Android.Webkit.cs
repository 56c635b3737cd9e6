// Stand-in for Mono.Android: Android.Webkit.MimeTypeMap, the device's table of file extensions and MIME types.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        private static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["txt"] = "text/plain", ["htm"] = "text/html", ["html"] = "text/html", ["csv"] = "text/csv", ["xml"] = "text/xml",
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif", ["bmp"] = "image/bmp", ["webp"] = "image/webp",
            ["mp4"] = "video/mp4", ["3gp"] = "video/3gpp", ["mkv"] = "video/x-matroska", ["webm"] = "video/webm", ["avi"] = "video/avi",
            ["mp3"] = "audio/mpeg", ["wav"] = "audio/x-wav", ["ogg"] = "audio/ogg", ["m4a"] = "audio/mp4", ["flac"] = "audio/flac",
            ["pdf"] = "application/pdf", ["zip"] = "application/zip", ["apk"] = "application/vnd.android.package-archive", ["json"] = "application/json",
            ["doc"] = "application/msword", ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["ppt"] = "application/vnd.ms-powerpoint", ["pptx"] = "application/vnd.openxmlformats-officedocument.presentationml.presentation",
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public virtual string GetMimeTypeFromExtension(string extension)
        {
            return extension != null && types.TryGetValue(extension, out string type) ? type : null;
        }
    }
}
