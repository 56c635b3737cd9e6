// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Runtime;
using Android.Security.Keystore;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Android.Provider
{
    public partial class AlarmClock : Java.Lang.Object
    {
        protected AlarmClock() { }
        public const string ActionShowAlarms = "android.intent.action.SHOW_ALARMS";
    }
    public partial class CalendarContract : Java.Lang.Object
    {
        protected CalendarContract() { }
        public static Android.Net.Uri ContentUri { get; set; }
        public partial class Calendars : Java.Lang.Object
        {
            protected Calendars() { }
            public static Android.Net.Uri ContentUri { get; set; }
            public static partial class InterfaceConsts
            {
                public const string AccountName = "account_name";
                public const string AccountType = "account_type";
                public const string CalendarDisplayName = "calendar_displayName";
                public const string Id = "_id";
            }
        }
        public partial class Events : Java.Lang.Object
        {
            protected Events() { }
            public static Android.Net.Uri ContentUri { get; set; }
        }
        public partial class Instances : Java.Lang.Object
        {
            protected Instances() { }
            public static Android.Net.Uri ContentUri { get; set; }
            public static partial class InterfaceConsts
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
    public partial class MediaStore : Java.Lang.Object
    {
        protected MediaStore() { }
        public partial class Audio : Java.Lang.Object
        {
            protected Audio() { }
            public partial class Media
            {
                protected Media() { }
                public static Android.Net.Uri ExternalContentUri { get; set; }
            }
        }
        public partial class Images : Java.Lang.Object
        {
            protected Images() { }
            public partial class Media
            {
                protected Media() { }
                public static Android.Net.Uri ExternalContentUri { get; set; }
            }
            public partial class Thumbnails
            {
                protected Thumbnails() { }
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, ThumbnailKind kind, BitmapFactory.Options options) => default;
            }
        }
        public partial class Video : Java.Lang.Object
        {
            protected Video() { }
            public partial class Media
            {
                protected Media() { }
                public static Android.Net.Uri ExternalContentUri { get; set; }
            }
            public partial class Thumbnails
            {
                protected Thumbnails() { }
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, VideoThumbnailKind kind, BitmapFactory.Options options) => default;
            }
        }
    }
    public enum ScreenBrightness
    {
        ModeAutomatic = 1,
        ModeManual = 0,
    }
    public partial class Settings : Java.Lang.Object
    {
        protected Settings() { }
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
        public partial class Global : Java.Lang.Object
        {
            protected Global() { }
            public const string AirplaneModeOn = "airplane_mode_on";
            public const string WifiOn = "wifi_on";
            public static int GetInt(ContentResolver cr, string name, int def) => default;
        }
        public partial class Secure : Java.Lang.Object
        {
            protected Secure() { }
            public static string GetString(ContentResolver resolver, string name) => default;
        }
        public partial class System : Java.Lang.Object
        {
            protected System() { }
            public const string AccelerometerRotation = "accelerometer_rotation";
            public const string ScreenBrightness = "screen_brightness";
            public const string ScreenBrightnessMode = "screen_brightness_mode";
            public const string UserRotation = "user_rotation";
            public static bool CanWrite(Context context) => default;
            public static bool PutInt(ContentResolver cr, string name, int value) => default;
            public static int GetInt(ContentResolver cr, string name) => default;
            public static int GetInt(ContentResolver cr, string name, int def) => default;
        }
    }
    public enum ThumbnailKind
    {
        MicroKind = 3,
    }
    public enum VideoThumbnailKind
    {
        MicroKind = 3,
    }
}
