// Stand-in for Xamarin.Essentials.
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

namespace Xamarin.Essentials
{
    public partial class FileBase { }
    public static partial class Battery
    {
        public static BatteryState State { get; set; }
        public static EnergySaverStatus EnergySaverStatus { get; set; }
        public static double ChargeLevel { get; set; }
    }
    public enum BatteryState
    {
        Charging = 1,
        Discharging = 2,
        Full = 3,
        NotCharging = 4,
    }
    public static partial class Browser
    {
        public static System.Threading.Tasks.Task OpenAsync(string uri, BrowserLaunchMode launchMode) => default;
    }
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
    }
    public enum EnergySaverStatus
    {
        On = 1,
    }
    public static partial class Flashlight
    {
        public static System.Threading.Tasks.Task TurnOffAsync() => default;
        public static System.Threading.Tasks.Task TurnOnAsync() => default;
    }
    public static partial class Geolocation
    {
        public static System.Threading.Tasks.Task<Location> GetLastKnownLocationAsync() => default;
    }
    public partial class Location
    {
        protected Location() { }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
    }
    public partial class PermissionException : UnauthorizedAccessException
    {
        protected PermissionException() { }
        public PermissionException(string message) { }
    }
    public static partial class Share
    {
        public static System.Threading.Tasks.Task RequestAsync(ShareMultipleFilesRequest request) => default;
        public static System.Threading.Tasks.Task RequestAsync(ShareTextRequest request) => default;
    }
    public partial class ShareFile : FileBase
    {
        protected ShareFile() { }
        public ShareFile(string fullPath) { }
    }
    public partial class ShareMultipleFilesRequest : ShareRequestBase
    {
        public ShareMultipleFilesRequest() { }
        public List<ShareFile> Files { get; set; }
    }
    public abstract partial class ShareRequestBase
    {
        protected ShareRequestBase() { }
        public string Title { get; set; }
    }
    public partial class ShareTextRequest : ShareRequestBase
    {
        public ShareTextRequest() { }
        public string Text { get; set; }
    }
}
