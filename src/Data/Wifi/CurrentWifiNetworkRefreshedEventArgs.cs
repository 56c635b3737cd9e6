/*
 * Wi-Fi data passed to event handlers: one set of arguments carries the refreshed current network,
 * another carries a populated list of networks. WifiNetwork holds one network's SSID, security
 * type, raw signal level, rank and signal strength category, plus separate flags for Wi-Fi
 * association and internet connectivity. All three types only hold data and contain no logic.
 */
using Com.TalmeRex.Launcher.WinX.Utility;
using System;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.Wifi
{
    public class CurrentWifiNetworkRefreshedEventArgs : EventArgs
    {
        public WifiNetwork CurrentWifiNetwork { get; private set; }

        public CurrentWifiNetworkRefreshedEventArgs(WifiNetwork currentWifiNetwork)
        {
            CurrentWifiNetwork = currentWifiNetwork;
        }
    }

    public class WifiNetworksPopulatedEventArgs : EventArgs
    {
        public List<WifiNetwork> WifiConnections { get; private set; }

        public WifiNetworksPopulatedEventArgs(List<WifiNetwork> connections)
        {
            WifiConnections = connections;
        }
    }

    public class WifiNetwork
    {
        public string Ssid { get; set; }

        public WifiSecurity Security { get; set; }

        public int SignalLevel { get; set; }

        public int Rank { get; set; }

        public WifiSignalStrength SignalStrength { get; set; }

        public bool WifiConnected { get; set; }

        public bool InternetConnected { get; set; }
    }
}
