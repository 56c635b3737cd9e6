// Stand-in for Mono.Android: android.net — URIs and the device's connectivity (Wi-Fi when it is connected).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Net
{
    /// <summary>A URI: scheme, scheme-specific part (authority, path, query) and fragment.</summary>
    public class Uri : Java.Lang.Object, IParcelable
    {
        private readonly string text;

        private Uri(string text) { this.text = text ?? string.Empty; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        public virtual string Scheme
        {
            get
            {
                int colon = text.IndexOf(':');
                return colon > 0 && text.IndexOfAny(new[] { '/', '?', '#' }) is int first && (first < 0 || first > colon) ? text.Substring(0, colon) : null;
            }
        }

        public virtual string SchemeSpecificPart
        {
            get
            {
                string rest = Scheme == null ? text : text.Substring(Scheme.Length + 1);
                int hash = rest.IndexOf('#');
                return System.Uri.UnescapeDataString(hash >= 0 ? rest.Substring(0, hash) : rest);
            }
        }

        public virtual string Authority
        {
            get
            {
                string ssp = Scheme == null ? text : text.Substring(Scheme.Length + 1);
                if (!ssp.StartsWith("//"))
                {
                    return null;
                }
                ssp = ssp.Substring(2);
                int end = ssp.IndexOfAny(new[] { '/', '?', '#' });
                return end < 0 ? ssp : ssp.Substring(0, end);
            }
        }

        public virtual string Path
        {
            get
            {
                string ssp = Scheme == null ? text : text.Substring(Scheme.Length + 1);
                if (ssp.StartsWith("//"))
                {
                    int slash = ssp.IndexOf('/', 2);
                    ssp = slash < 0 ? string.Empty : ssp.Substring(slash);
                }
                int end = ssp.IndexOfAny(new[] { '?', '#' });
                return System.Uri.UnescapeDataString(end < 0 ? ssp : ssp.Substring(0, end));
            }
        }

        public virtual string LastPathSegment => PathSegments.LastOrDefault();

        public virtual IList<string> PathSegments => Path.Split('/', StringSplitOptions.RemoveEmptyEntries);

        public virtual Builder BuildUpon() => new Builder(text);

        public override string ToString() => text;

        public override bool Equals(object obj) => obj is Uri other && other.text == text;

        public override int GetHashCode() => text.GetHashCode();

        public class Builder : Java.Lang.Object
        {
            private string text;

            internal Builder(string text) { this.text = text; }

            public Builder AppendPath(string newSegment)
            {
                text = text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(newSegment);
                return this;
            }

            public Uri Build() => new Uri(text);
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public enum TransportType
    {
        Cellular = 0,
        Wifi = 1,
    }

    public class Network : Java.Lang.Object, IParcelable { }

    public class NetworkCapabilities : Java.Lang.Object, IParcelable
    {
        private readonly TransportType transport;

        internal NetworkCapabilities(TransportType transport) { this.transport = transport; }

        public bool HasTransport(TransportType transportType) => transportType == transport;
    }

    public class NetworkInfo : Java.Lang.Object, IParcelable
    {
        internal NetworkInfo(ConnectivityType type) { Type = type; }

        public virtual ConnectivityType Type { get; }
    }

    /// <summary>The active network: Wi-Fi while connected, else the mobile network while there is a carrier.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        private static ConnectivityType? Active
        {
            get
            {
                var state = Device.Current.State;
                if (state.AirplaneMode)
                {
                    return state.WifiEnabled && state.ConnectedSsid != null ? ConnectivityType.Wifi : null;
                }
                if (state.WifiEnabled && state.ConnectedSsid != null)
                {
                    return ConnectivityType.Wifi;
                }
                return state.Carrier != null ? ConnectivityType.Mobile : null;
            }
        }

        public virtual Network ActiveNetwork => Active == null ? null : new Network();

        public virtual NetworkInfo ActiveNetworkInfo => Active is ConnectivityType type ? new NetworkInfo(type) : null;

        public virtual NetworkCapabilities GetNetworkCapabilities(Network network) =>
            Active is ConnectivityType type ? new NetworkCapabilities(type == ConnectivityType.Wifi ? TransportType.Wifi : TransportType.Cellular) : null;
    }
}

namespace Android.Net.Wifi
{
    public class ScanResult : Java.Lang.Object, IParcelable
    {
        public string Ssid { get; set; }

        public string Bssid { get; set; }

        public int Level { get; set; }

        public string Capabilities { get; set; }
    }

    public class WifiInfo : Java.Lang.Object, IParcelable
    {
        public virtual string SSID { get; internal set; }

        public virtual int Rssi { get; internal set; }
    }

    /// <summary>The device's Wi-Fi: on or off, the networks in reach, the one connected.</summary>
    public class WifiManager : Java.Lang.Object
    {
        public const string ScanResultsAvailableAction = "android.net.wifi.SCAN_RESULTS";

        public virtual IList<ScanResult> ScanResults =>
            Device.Current.State.WifiEnabled
                ? Device.Current.State.WifiNetworks.Select(n => new ScanResult { Ssid = n.Ssid, Bssid = n.Ssid, Level = n.Level, Capabilities = n.Capabilities }).ToList()
                : new List<ScanResult>();

        public virtual WifiInfo ConnectionInfo
        {
            get
            {
                var state = Device.Current.State;
                var network = state.WifiEnabled ? state.WifiNetworks.FirstOrDefault(n => n.Ssid == state.ConnectedSsid) : null;
                return new WifiInfo { SSID = network == null ? "<unknown ssid>" : "\"" + network.Ssid + "\"", Rssi = network?.Level ?? -127 };
            }
        }

        public virtual bool SetWifiEnabled(bool enabled)
        {
            Device.Current.State.WifiEnabled = enabled;
            Device.Current.Record("wifi " + (enabled ? "on" : "off"));
            return true;
        }

        /// <summary>A scan finds the networks in reach and tells the receivers.</summary>
        public virtual bool StartScan()
        {
            if (!Device.Current.State.WifiEnabled)
            {
                return false;
            }
            Device.Current.SendBroadcast(new Android.Content.Intent(ScanResultsAvailableAction));
            return true;
        }
    }
}
