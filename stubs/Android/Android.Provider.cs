// Stand-in for Mono.Android: android.provider and android.database — the device's settings, the calendar and
// media providers answered from the device's state and storage, and cursors over their rows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        void Close();
    }

    /// <summary>A cursor over rows held in memory.</summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] columns;
        private readonly List<object[]> rows = new List<object[]>();
        private int position = -1;

        public MatrixCursor(string[] columnNames) { columns = columnNames ?? Array.Empty<string>(); }

        public void AddRow(object[] columnValues) => rows.Add(columnValues);

        public int Count => rows.Count;

        public bool MoveToFirst() => (position = 0) < rows.Count;

        public bool MoveToNext() => ++position < rows.Count;

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

        private object Value(int column) => rows[position][column];

        public string GetString(int columnIndex) => Value(columnIndex)?.ToString();

        public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex) ?? 0);

        public long GetLong(int columnIndex) => Convert.ToInt64(Value(columnIndex) ?? 0L);

        public void Close() { }
    }
}

namespace Android.Provider
{
    public class AlarmClock : Java.Lang.Object
    {
        public const string ActionShowAlarms = "android.intent.action.SHOW_ALARMS";
    }

    public enum ScreenBrightness
    {
        ModeManual = 0,
        ModeAutomatic = 1,
    }

    public enum ThumbnailKind
    {
        MicroKind = 3,
    }

    public enum VideoThumbnailKind
    {
        MicroKind = 3,
    }

    /// <summary>The device's settings, kept in its state.</summary>
    public class Settings : Java.Lang.Object
    {
        public const string ActionAirplaneModeSettings = "android.settings.AIRPLANE_MODE_SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionBatterySaverSettings = "android.settings.BATTERY_SAVER_SETTINGS";
        public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
        public const string ActionDateSettings = "android.settings.DATE_SETTINGS";
        public const string ActionDisplaySettings = "android.settings.DISPLAY_SETTINGS";
        public const string ActionHomeSettings = "android.settings.HOME_SETTINGS";
        public const string ActionLocaleSettings = "android.settings.LOCALE_SETTINGS";
        public const string ActionManageApplicationsSettings = "android.settings.MANAGE_APPLICATIONS_SETTINGS";
        public const string ActionManageWriteSettings = "android.settings.action.MANAGE_WRITE_SETTINGS";
        public const string ActionNotificationListenerSettings = "android.settings.ACTION_NOTIFICATION_LISTENER_SETTINGS";
        public const string ActionNotificationPolicyAccessSettings = "android.settings.NOTIFICATION_POLICY_ACCESS_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";
        public const string ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS";

        internal static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        public class Global : Java.Lang.Object
        {
            public const string AirplaneModeOn = "airplane_mode_on";
            public const string WifiOn = "wifi_on";

            public static int GetInt(ContentResolver cr, string name, int def) => name switch
            {
                AirplaneModeOn => Device.Current.State.AirplaneMode ? 1 : 0,
                WifiOn => Device.Current.State.WifiEnabled ? 1 : 0,
                _ => def,
            };
        }

        public class Secure : Java.Lang.Object
        {
            public static string GetString(ContentResolver resolver, string name) => name switch
            {
                "enabled_notification_listeners" => Device.Current.State.NotificationAccess ? Device.Current.PackageName + "/" + Device.Current.PackageName + ".LauncherNotificationListenerService" : string.Empty,
                _ => null,
            };
        }

        public class System : Java.Lang.Object
        {
            public const string AccelerometerRotation = "accelerometer_rotation";
            public const string ScreenBrightness = "screen_brightness";
            public const string ScreenBrightnessMode = "screen_brightness_mode";
            public const string UserRotation = "user_rotation";

            public static bool CanWrite(Context context) => Device.Current.State.GrantedPermissions.Contains("android.permission.WRITE_SETTINGS");

            public static int GetInt(ContentResolver cr, string name) => GetInt(cr, name, 0);

            public static int GetInt(ContentResolver cr, string name, int def)
            {
                var state = Device.Current.State;
                return name switch
                {
                    ScreenBrightness => state.Brightness,
                    ScreenBrightnessMode => state.AutoBrightness ? 1 : 0,
                    AccelerometerRotation => state.AutoRotate ? 1 : 0,
                    _ => Values.TryGetValue(name, out int v) ? v : def,
                };
            }

            /// <summary>Writing a system setting needs the user's leave (WRITE_SETTINGS).</summary>
            public static bool PutInt(ContentResolver cr, string name, int value)
            {
                if (!CanWrite(null))
                {
                    throw new Java.Lang.SecurityException("was not granted this permission: android.permission.WRITE_SETTINGS");
                }
                var state = Device.Current.State;
                switch (name)
                {
                    case ScreenBrightness: state.Brightness = value; break;
                    case ScreenBrightnessMode: state.AutoBrightness = value == 1; break;
                    case AccelerometerRotation: state.AutoRotate = value == 1; break;
                    default: Values[name] = value; break;
                }
                Device.Current.Record("setting " + name + "=" + value);
                return true;
            }
        }
    }

    public class CalendarContract : Java.Lang.Object
    {
        public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar");

        public class Calendars : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar/calendars");

            public static class InterfaceConsts
            {
                public const string AccountName = "account_name";
                public const string AccountType = "account_type";
                public const string CalendarDisplayName = "calendar_displayName";
                public const string Id = "_id";
            }
        }

        public class Events : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar/events");
        }

        public class Instances : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar/instances/when");

            public static class InterfaceConsts
            {
                public const string AllDay = "allDay";
                public const string Begin = "begin";
                public const string CalendarDisplayName = "calendar_displayName";
                public const string CalendarId = "calendar_id";
                public const string End = "end";
                public const string EventColor = "eventColor";
                public const string EventId = "event_id";
                public const string Title = "title";
            }
        }
    }

    public class MediaStore : Java.Lang.Object
    {
        public class Audio : Java.Lang.Object
        {
            public class Media : Java.Lang.Object
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/audio/media");
            }
        }

        public class Images : Java.Lang.Object
        {
            public class Media : Java.Lang.Object
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");
            }

            public class Thumbnails : Java.Lang.Object
            {
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, ThumbnailKind kind, BitmapFactory.Options options) =>
                    cr.LoadThumbnail(ContentUris.WithAppendedId(Media.ExternalContentUri, origId), new Size(96, 96), null);
            }
        }

        public class Video : Java.Lang.Object
        {
            public class Media : Java.Lang.Object
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/video/media");
            }

            public class Thumbnails : Java.Lang.Object
            {
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, VideoThumbnailKind kind, BitmapFactory.Options options) =>
                    Bitmap.CreateBitmap(96, 96, Bitmap.Config.Argb8888);
            }
        }
    }
}

namespace Android
{
    /// <summary>The device's content providers: calendars and their events from the device's state, the media store from
    /// the files under the storage root, files by URI.</summary>
    internal sealed class DeviceContentResolver : ContentResolver
    {
        private readonly Device device;

        public DeviceContentResolver(Device device) { this.device = device; }

        public override Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var cursor = new Android.Database.MatrixCursor(projection);
            string text = uri.ToString();
            if (text.StartsWith("content://com.android.calendar/calendars"))
            {
                foreach (var calendar in device.State.Calendars)
                {
                    cursor.AddRow(projection.Select(c => CalendarValue(calendar, c)).ToArray());
                }
            }
            else if (text.StartsWith("content://com.android.calendar/instances/when/"))
            {
                var segments = uri.PathSegments;
                long from = long.Parse(segments[segments.Count - 2]), to = long.Parse(segments[segments.Count - 1]);
                foreach (var e in device.State.CalendarEvents.Where(e => e.Begin < to && e.End > from).OrderBy(e => e.Begin))
                {
                    var calendar = device.State.Calendars.FirstOrDefault(c => c.Id == e.CalendarId);
                    cursor.AddRow(projection.Select(c => c switch
                    {
                        "event_id" => (object)e.Id,
                        "calendar_id" => e.CalendarId,
                        "calendar_displayName" => calendar?.Name,
                        "title" => e.Title,
                        "begin" => e.Begin,
                        "end" => e.End,
                        "allDay" => e.AllDay ? 1 : 0,
                        "eventColor" => e.Color,
                        _ => null,
                    }).ToArray());
                }
            }
            else if (MediaType(uri) != null)
            {
                foreach (var (id, file) in Ordered(Selected(uri, selection, selectionArgs), sortOrder))
                {
                    cursor.AddRow(projection.Select(c => MediaValue(id, file, c)).ToArray());
                }
            }
            return cursor;
        }

        private static object CalendarValue(CalendarState calendar, string column) => column switch
        {
            "_id" => calendar.Id,
            "calendar_displayName" => calendar.Name,
            "account_name" => calendar.Account,
            "account_type" => calendar.AccountType,
            _ => null,
        };

        // The media store: the files under the storage root whose extension gives the collection's type
        // (content://media/external/images|video|audio/media), each with an id that stays while the device runs.
        private readonly Dictionary<string, long> mediaIds = new Dictionary<string, long>();

        private static string MediaType(Android.Net.Uri uri) => uri.Scheme == "content" && uri.Authority == "media" && uri.PathSegments.Count >= 3
            ? uri.PathSegments[1] switch { "images" => "image/", "video" => "video/", "audio" => "audio/", _ => null }
            : null;

        /// <summary>The collection's rows, or the one row a URI ending in an id names.</summary>
        private List<(long id, FileInfo file)> MediaRows(Android.Net.Uri uri)
        {
            string type = MediaType(uri);
            var rows = new List<(long id, FileInfo file)>();
            foreach (var file in new DirectoryInfo(device.StorageRoot).EnumerateFiles("*", SearchOption.AllDirectories))
            {
                string mime = Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(file.Extension.TrimStart('.'));
                if (mime != null && mime.StartsWith(type))
                {
                    lock (mediaIds)
                    {
                        if (!mediaIds.TryGetValue(file.FullName, out long id))
                        {
                            mediaIds[file.FullName] = id = mediaIds.Count + 1;
                        }
                        rows.Add((id, file));
                    }
                }
            }
            if (uri.PathSegments.Count > 3)
            {
                rows.RemoveAll(r => r.id.ToString() != uri.LastPathSegment);
            }
            return rows;
        }

        private static object MediaValue(long id, FileInfo file, string column) => column switch
        {
            "_id" => id,
            "_display_name" => file.Name,
            "_size" => file.Length,
            "datetaken" => new DateTimeOffset(file.LastWriteTimeUtc).ToUnixTimeMilliseconds(),
            "date_added" => new DateTimeOffset(file.LastWriteTimeUtc).ToUnixTimeSeconds(),
            "bucket_display_name" => file.Directory.Name,
            _ => null,
        };

        /// <summary>
        /// The rows the selection picks: conditions joined by AND, each "column = ?" or "column IN (?, …)", whose values
        /// are the selection arguments in order.
        /// </summary>
        private List<(long id, FileInfo file)> Selected(Android.Net.Uri uri, string selection, string[] args)
        {
            var rows = MediaRows(uri);
            if (string.IsNullOrWhiteSpace(selection))
            {
                return rows;
            }
            int next = 0;
            foreach (string condition in System.Text.RegularExpressions.Regex.Split(selection, @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                var match = System.Text.RegularExpressions.Regex.Match(condition, @"^\s*(\w+)\s*(=\s*\?|IN\s*\(\s*\?(\s*,\s*\?)*\s*\))\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (!match.Success)
                {
                    throw new Java.Lang.IllegalArgumentException("Unsupported selection: " + condition);
                }
                var values = (args ?? Array.Empty<string>()).Skip(next).Take(condition.Count(c => c == '?')).ToList();
                next += values.Count;
                rows.RemoveAll(r => !values.Contains(MediaValue(r.id, r.file, match.Groups[1].Value)?.ToString()));
            }
            return rows;
        }

        /// <summary>The rows in the sort order "column ASC|DESC" (numbers by value, text by its characters).</summary>
        private static IEnumerable<(long id, FileInfo file)> Ordered(List<(long id, FileInfo file)> rows, string sortOrder)
        {
            var parts = (sortOrder ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return rows.OrderBy(r => r.id);
            }
            var comparer = Comparer<object>.Create((a, b) => a is string x && b is string y ? string.CompareOrdinal(x, y) : Comparer<object>.Default.Compare(a, b));
            return parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)
                ? rows.OrderByDescending(r => MediaValue(r.id, r.file, parts[0]), comparer)
                : rows.OrderBy(r => MediaValue(r.id, r.file, parts[0]), comparer);
        }

        private string FileOf(Android.Net.Uri uri) => uri.Scheme == "file" ? uri.Path
            : MediaType(uri) != null && uri.PathSegments.Count > 3 && MediaRows(uri).FirstOrDefault() is var row && row.file != null ? row.file.FullName
            : throw new Java.IO.FileNotFoundException(uri.ToString());

        public override Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(FileOf(uri));

        /// <summary>Deletes the media files the selection picks; other providers delete nothing here.</summary>
        public override int Delete(Android.Net.Uri url, string where, string[] selectionArgs)
        {
            if (MediaType(url) == null)
            {
                return 0;
            }
            var rows = Selected(url, where, selectionArgs);
            foreach (var (id, file) in rows)
            {
                file.Delete();
                device.Record("media deleted " + file.FullName);
            }
            return rows.Count;
        }

        public override Bitmap LoadThumbnail(Android.Net.Uri uri, Size size, Java.Lang.Object signal)
        {
            using var stream = OpenInputStream(uri);
            var bitmap = BitmapFactory.DecodeStream(stream) ?? throw new Java.IO.IOException("Not an image: " + uri);
            return Bitmap.CreateScaledBitmap(bitmap, size.Width, size.Height, true);
        }
    }

    public sealed class CalendarState
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Account { get; set; }

        public string AccountType { get; set; } = "LOCAL";
    }

    public sealed class CalendarEventState
    {
        public long Id { get; set; }

        public long CalendarId { get; set; }

        public string Title { get; set; }

        /// <summary>Start and end in milliseconds since 1970 (UTC).</summary>
        public long Begin { get; set; }

        public long End { get; set; }

        public bool AllDay { get; set; }

        public int Color { get; set; } = unchecked((int)0xFF0078D7);
    }
}
