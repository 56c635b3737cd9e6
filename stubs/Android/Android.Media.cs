// Stand-in for Mono.Android: android.media, android.telephony and the vibrator — the device's audio streams and
// ringer, its media scanner, its phone network, answered from and kept in the device's state.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Provider;

namespace Android.Media
{
    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2,
    }

    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5,
    }

    [Flags]
    public enum VolumeNotificationFlags
    {
        PlaySound = 4,
    }

    public enum RingtoneType
    {
        Notification = 2,
    }

    /// <summary>Stream volumes (0 to 15, alarm and call 0 to 7) and the ringer mode of the device.</summary>
    public class AudioManager : Java.Lang.Object
    {
        public const string VolumeChangedAction = "android.media.VOLUME_CHANGED_ACTION";

        public virtual RingerMode RingerMode
        {
            get => (RingerMode)Device.Current.State.RingerMode;
            set
            {
                Device.Current.State.RingerMode = (int)value;
                Device.Current.Record("ringer " + value);
            }
        }

        public virtual int GetStreamMaxVolume(Stream streamType) => streamType == Stream.VoiceCall || streamType == Stream.Alarm ? 7 : 15;

        public virtual int GetStreamVolume(Stream streamType) =>
            Device.Current.State.Volumes.TryGetValue(streamType.ToString(), out int v) ? v : GetStreamMaxVolume(streamType) / 2;

        public virtual void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags)
        {
            Device.Current.State.Volumes[streamType.ToString()] = Math.Max(0, Math.Min(GetStreamMaxVolume(streamType), index));
            Device.Current.SendBroadcast(new Intent(VolumeChangedAction));
        }
    }

    /// <summary>The media scanner: a scanned file is reported back as scanned.</summary>
    public class MediaScannerConnection : Java.Lang.Object
    {
        private readonly IMediaScannerConnectionClient client;

        public MediaScannerConnection(Context context, IMediaScannerConnectionClient client) { this.client = client; }

        public virtual void Connect() => Android.OS.Looper.MainLooper.Enqueue(() => client.OnMediaScannerConnected(), 0);

        public virtual void Disconnect() { }

        public virtual void ScanFile(string path, string mimeType)
        {
            Device.Current.Record("media scanned " + path);
            client.OnScanCompleted(path, Android.Net.Uri.FromFile(new Java.IO.File(path)));
        }

        public static void ScanFile(Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            foreach (var path in paths)
            {
                Device.Current.Record("media scanned " + path);
                callback?.OnScanCompleted(path, Android.Net.Uri.FromFile(new Java.IO.File(path)));
            }
        }

        public interface IOnScanCompletedListener : Android.Runtime.IJavaObject
        {
            void OnScanCompleted(string path, Android.Net.Uri uri);
        }

        public interface IMediaScannerConnectionClient : IOnScanCompletedListener
        {
            void OnMediaScannerConnected();
        }
    }

    public class Ringtone : Java.Lang.Object
    {
        private readonly Android.Net.Uri uri;

        internal Ringtone(Android.Net.Uri uri) { this.uri = uri; }

        public virtual void Play() => Device.Current.Record("sound played " + uri);
    }

    public class RingtoneManager : Java.Lang.Object
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");

        public static Ringtone GetRingtone(Context context, Android.Net.Uri ringtoneUri) => new Ringtone(ringtoneUri);
    }

    public class ThumbnailUtils : Java.Lang.Object
    {
        /// <summary>A video's first frame; without a decoder here, a blank frame of thumbnail size.</summary>
        public static Task<Bitmap> CreateVideoThumbnailAsync(string filePath, ThumbnailKind kind) =>
            Task.FromResult(System.IO.File.Exists(filePath) ? Bitmap.CreateBitmap(96, 96, Bitmap.Config.Argb8888) : null);
    }
}

namespace Android.Media.Session
{
    public class MediaSession : Java.Lang.Object
    {
        public class Token : Java.Lang.Object, Android.OS.IParcelable { }
    }
}

namespace Android.OS
{
    internal sealed class DeviceVibrator : Vibrator
    {
        public override bool HasVibrator => true;
    }
}

namespace Android.Telephony
{
    public enum CallState
    {
        Idle = 0,
        Ringing = 1,
        Offhook = 2,
    }

    [Flags]
    public enum PhoneStateListenerFlags
    {
        ServiceState = 1,
        CallState = 32,
        DataConnectionState = 64,
        SignalStrengths = 256,
    }

    public class PhoneStateListener : Java.Lang.Object
    {
        public virtual void OnCallStateChanged(CallState state, string phoneNumber) { }

        public virtual void OnServiceStateChanged(ServiceState serviceState) { }

        public virtual void OnSignalStrengthsChanged(SignalStrength signalStrength) { }
    }

    public class ServiceState : Java.Lang.Object, Android.OS.IParcelable
    {
        public virtual bool Roaming { get; internal set; }
    }

    public class SignalStrength : Java.Lang.Object, Android.OS.IParcelable
    {
        public virtual int Level { get; internal set; }
    }

    /// <summary>The phone network of the device: its carrier, signal and call state, told to listeners as they listen.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public virtual string NetworkOperatorName => Device.Current.State.AirplaneMode ? string.Empty : Device.Current.State.Carrier ?? string.Empty;

        public virtual void Listen(PhoneStateListener listener, PhoneStateListenerFlags events)
        {
            var state = Device.Current.State;
            Android.OS.Looper.MainLooper.Enqueue(() =>
            {
                if (events.HasFlag(PhoneStateListenerFlags.ServiceState))
                {
                    listener.OnServiceStateChanged(new ServiceState { Roaming = state.Roaming });
                }
                if (events.HasFlag(PhoneStateListenerFlags.SignalStrengths))
                {
                    listener.OnSignalStrengthsChanged(new SignalStrength { Level = state.Carrier == null || state.AirplaneMode ? 0 : state.SignalLevel });
                }
                if (events.HasFlag(PhoneStateListenerFlags.CallState))
                {
                    listener.OnCallStateChanged(CallState.Idle, string.Empty);
                }
            }, 0);
        }
    }
}

namespace Android.Hardware.Fingerprints
{
    public enum FingerprintState
    {
        ErrorCanceled = 5,
    }
}

namespace Android
{
    /// <summary>The device's other system services by name.</summary>
    internal static class SystemServices
    {
        public static object Create(string name) => name switch
        {
            Context.AudioService => new Android.Media.AudioManager(),
            Context.ConnectivityService => new Android.Net.ConnectivityManager(),
            Context.TelephonyService => new Android.Telephony.TelephonyManager(),
            Context.VibratorService => new Android.OS.DeviceVibrator(),
            Context.WifiService => new Android.Net.Wifi.WifiManager(),
            _ => null,
        };
    }
}
