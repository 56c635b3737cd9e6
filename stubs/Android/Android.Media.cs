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
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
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

namespace Android.Media
{
    public partial class AudioManager : Java.Lang.Object
    {
        protected AudioManager() { }
        public virtual RingerMode RingerMode { get; set; }
        public virtual int GetStreamMaxVolume(Android.Media.Stream streamType) => default;
        public virtual int GetStreamVolume(Android.Media.Stream streamType) => default;
        public virtual void SetStreamVolume(Android.Media.Stream streamType, int index, VolumeNotificationFlags flags) { }
    }
    public partial class MediaScannerConnection : Java.Lang.Object
    {
        protected MediaScannerConnection() { }
        public MediaScannerConnection(Context context, MediaScannerConnection.IMediaScannerConnectionClient client) { }
        public static void ScanFile(Context context, string[] paths, string[] mimeTypes, MediaScannerConnection.IOnScanCompletedListener callback) { }
        public virtual void Connect() { }
        public virtual void Disconnect() { }
        public virtual void ScanFile(string path, string mimeType) { }
        public partial interface IMediaScannerConnectionClient : MediaScannerConnection.IOnScanCompletedListener
        {
            public void OnMediaScannerConnected();
        }
        public partial interface IOnScanCompletedListener : IJavaObject
        {
            public void OnScanCompleted(string path, Android.Net.Uri uri);
        }
    }
    public enum RingerMode
    {
        Normal = 2,
        Silent = 0,
        Vibrate = 1,
    }
    public partial class Ringtone : Java.Lang.Object
    {
        protected Ringtone() { }
        public virtual void Play() { }
    }
    public partial class RingtoneManager : Java.Lang.Object
    {
        protected RingtoneManager() { }
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => default;
        public static Ringtone GetRingtone(Context context, Android.Net.Uri ringtoneUri) => default;
    }
    public enum RingtoneType
    {
        Notification = 2,
    }
    public enum Stream
    {
        Music = 3,
        Notification = 5,
        Ring = 2,
        System = 1,
        VoiceCall = 0,
    }
    public partial class ThumbnailUtils : Java.Lang.Object
    {
        protected ThumbnailUtils() { }
        public static System.Threading.Tasks.Task<Bitmap> CreateVideoThumbnailAsync(string filePath, ThumbnailKind kind) => default;
    }
    public enum VolumeNotificationFlags
    {
        PlaySound = 4,
    }
}
