// Stand-in for Xamarin.Essentials: battery, browser, flashlight, location and share answer from, or are recorded
// on, the device (the served 1.8.1 is a reference build whose calls all throw on net10.0).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.Content;

namespace Xamarin.Essentials
{
    public enum BatteryState
    {
        Charging = 1,
        Discharging = 2,
        Full = 3,
        NotCharging = 4,
    }

    public enum EnergySaverStatus
    {
        On = 1,
        Off = 2,
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
    }

    public static class Battery
    {
        public static double ChargeLevel => Device.Current.State.BatteryLevel / 100.0;

        public static BatteryState State
        {
            get
            {
                var state = Device.Current.State;
                if (state.BatteryLevel >= 100)
                {
                    return state.Charging ? BatteryState.Full : BatteryState.Discharging;
                }
                return state.Charging ? BatteryState.Charging : BatteryState.Discharging;
            }
        }

        public static EnergySaverStatus EnergySaverStatus => Device.Current.State.PowerSaver ? EnergySaverStatus.On : EnergySaverStatus.Off;
    }

    /// <summary>Opening a page: the device's browser comes to the front with it.</summary>
    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Device.Current.StartActivity(Device.Current.Application, new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)), null);
            return Task.CompletedTask;
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    public static class Flashlight
    {
        private static Task Set(bool on)
        {
            var device = Device.Current;
            if (!device.State.Features.Contains("android.hardware.camera.flash"))
            {
                throw new FeatureNotSupportedException("This device does not have a flashlight.");
            }
            if (!device.State.GrantedPermissions.Contains("android.permission.CAMERA"))
            {
                throw new PermissionException("Camera permission was not granted");
            }
            device.State.Flashlight = on;
            device.Record("flashlight " + (on ? "on" : "off"));
            return Task.CompletedTask;
        }

        public static Task TurnOnAsync() => Set(true);

        public static Task TurnOffAsync() => Set(false);
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? Altitude { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>The device's last known position; it needs a location permission.</summary>
        public static Task<Location> GetLastKnownLocationAsync()
        {
            var state = Device.Current.State;
            if (!state.GrantedPermissions.Contains("android.permission.ACCESS_FINE_LOCATION") && !state.GrantedPermissions.Contains("android.permission.ACCESS_COARSE_LOCATION"))
            {
                throw new PermissionException("Location permission was not granted");
            }
            return Task.FromResult(state.Latitude is double lat && state.Longitude is double lon ? new Location(lat, lon) { Altitude = state.Altitude } : null);
        }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    public abstract class FileBase
    {
        protected FileBase(string fullPath) { FullPath = fullPath; }

        public string FullPath { get; }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath) { }
    }

    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Text { get; set; }
    }

    public class ShareMultipleFilesRequest : ShareRequestBase
    {
        public List<ShareFile> Files { get; set; }
    }

    /// <summary>The share sheet: the device records what is shared.</summary>
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            var intent = new Intent(Intent.ActionSend).SetType("text/plain").PutExtra(Intent.ExtraText, request.Text);
            Device.Current.StartActivity(Device.Current.Application, Intent.CreateChooser(intent, request.Title), null);
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareMultipleFilesRequest request)
        {
            if (request.Files == null || request.Files.Count == 0)
            {
                throw new ArgumentException("No files to share.");
            }
            var files = request.Files.Select(f => (Android.OS.IParcelable)Android.Net.Uri.FromFile(new Java.IO.File(f.FullPath))).ToList();
            var intent = new Intent(Intent.ActionSendMultiple).SetType("*/*").PutParcelableArrayListExtra(Intent.ExtraStream, files);
            Device.Current.StartActivity(Device.Current.Application, Intent.CreateChooser(intent, request.Title), null);
            return Task.CompletedTask;
        }
    }
}
