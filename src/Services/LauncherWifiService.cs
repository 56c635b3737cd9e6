/*
 * Tracks Wi-Fi and airplane state and lists nearby Wi-Fi networks. GetWifiNetworks clears the list
 * and asks WifiManager to scan. When the system broadcasts that results are ready, WifiReceiver
 * merges them by SSID, marks the one matching GetCurrentNetWork as connected, and sorts them. It
 * then hands them to SetWifiNetworks, which stores them and raises WifiConnectionsRefreshed. The
 * receiver is registered in the constructor and unregistered through OnDestroy.
 */
using Android.Content;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Com.TalmeRex.Launcher.WinX.Data.Wifi;
using Com.TalmeRex.Launcher.WinX.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.TalmeRex.Launcher.WinX.Services
{
	public class LauncherWifiService
	{
		#region member

		private readonly MainActivity mainActivity;

		private readonly WifiReceiver wifiReceiver;

		private readonly ConnectivityManager connectivityManager;

		#endregion

		#region main

		public WifiManager WifiManager { get; private set; }

		public List<WifiNetwork> WiFiNetworks { get; private set; }
		public event WifiConnectionsRefreshedEventHandler WifiConnectionsRefreshed;

		public delegate void WifiConnectionsRefreshedEventHandler(object sender, WifiNetworksPopulatedEventArgs e);

		#endregion

		#region ctor

		public LauncherWifiService(MainActivity mainActivity)
		{
			try
			{
				this.mainActivity = mainActivity;

				WifiManager = (WifiManager)this.mainActivity.GetSystemService(Context.WifiService);
				connectivityManager = (ConnectivityManager)this.mainActivity.GetSystemService(Context.ConnectivityService);

				wifiReceiver = new WifiReceiver(this)
				{
				};

				// Registers only for scan-result broadcasts, so the list fills only after a scan
				// finishes.
				this.mainActivity.RegisterReceiver(wifiReceiver, new IntentFilter(WifiManager.ScanResultsAvailableAction));
			}
			catch (Exception exc)
			{
				// If setup fails, the failure is reported and the manager fields may be left null.
				Utilities.SendEmailForBenignException(mainActivity, exc, "LauncherWifiService construtor.");
			}

		}

		#endregion

		#region wifi methods

		public void GetWifiNetworks()
		{
			try
			{
				// Empties the list at once; the filled list arrives later through the receiver and
				// SetWifiNetworks.
				WiFiNetworks = new List<WifiNetwork>();
				WifiManager.StartScan();
			}
			catch (Exception) { }
		}
		#endregion

		#region public methods

		public bool IsAirplaneModeOn()
		{
			// Reads the global setting, treating a missing value as 0, meaning off.
			return Settings.Global.GetInt(mainActivity.ContentResolver, Settings.Global.AirplaneModeOn, 0) == 1;
		}

		public bool IsWifiOn()
		{
			return Settings.Global.GetInt(mainActivity.ContentResolver, Settings.Global.WifiOn, 0) == 1;
		}

		public void LaunchAirplanModeSettings()
		{
			Intent intent = new Intent(Settings.ActionAirplaneModeSettings);
			intent.SetFlags(ActivityFlags.NewTask);

			// The first attempt shows no error. If it fails, the wireless settings screen is tried
			// instead, and a failure there shows InternetSettingsNotFound.
			if (!mainActivity.TryStartActivity(intent, null, "LaunchAirplanModeSettings", false))
			{
				//Settings might not start if permissions havent been grated. here is an alternative.
				intent = new Intent(Settings.ActionWirelessSettings);
				intent.SetFlags(ActivityFlags.NewTask);

				mainActivity.TryStartActivity(intent, Resource.String.InternetSettingsNotFound, "LaunchAirplanModeSettings", true);
			}
		}

		public void SetWifiSettings(bool turnOn)
		{
			try
			{
				// Wi-Fi is toggled only below Android Q and with system write permission;
				// otherwise the call does nothing.
				if ((int)Build.VERSION.SdkInt < Constants.BuildVersionQ)
				{
					if (mainActivity.PermissionsManager.CheckSystemWritePermission())
					{
						WifiManager.SetWifiEnabled(turnOn);
					}
				}
            }
			catch (Exception) { }
			
		}

		public WifiNetwork GetCurrentNetWork()
		{
			// Returns null unless the active network runs over Wi-Fi. This is checked through
			// network capabilities on M and later, and through network info before M.
			if ((int)Build.VERSION.SdkInt >= Constants.BuildVersionM)
			{
				var activeNetwork = connectivityManager.ActiveNetwork;
				if (activeNetwork == null)
					return null;

				var networkCapabilities = connectivityManager.GetNetworkCapabilities(activeNetwork);
				if (networkCapabilities == null)
					return null;

				if (!networkCapabilities.HasTransport(Android.Net.TransportType.Wifi))
				{
					return null;
				}
			}
			else
			{
				var activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
				if (activeNetworkInfo == null || activeNetworkInfo.Type != ConnectivityType.Wifi)
					return null;
			}

			var wifiInfo = WifiManager.ConnectionInfo;

			WifiNetwork wifiNetwork = null;
			if (wifiInfo != null)
			{
				var ssid = wifiInfo.SSID;
				// Strips one pair of surrounding quotes, so a quoted Home becomes Home; the length
				// check keeps a lone quote from counting as both ends.
				if (!String.IsNullOrEmpty(ssid) && ssid.Length > 1 && ssid.StartsWith("\"") && ssid.EndsWith("\"")) //Some ROMs putting double quote, some not.
				{
					ssid = ssid.Remove(0, 1);
					ssid = ssid.Remove(ssid.Length - 1, 1);
				}

				wifiNetwork = new WifiNetwork()
				{
					Ssid = ssid,
					SignalLevel = wifiInfo.Rssi,
					SignalStrength = Utilities.GetSignalStrength(wifiInfo.Rssi)
				};
			}
			return wifiNetwork;
		}

		public void OnDestroy()
		{
			mainActivity.UnregisterReceiver(wifiReceiver);
		}

		public void SetWifiNetworks(List<WifiNetwork> wiFiNetworks)
		{
			// Replaces the list and passes that same list instance to subscribers.
			WiFiNetworks = wiFiNetworks;
			OnWifiConnectionsRefreshed(WiFiNetworks);
		}

		private void OnWifiConnectionsRefreshed(List<WifiNetwork> WiFiNetworks)
		{
			WifiConnectionsRefreshed?.Invoke(this, new WifiNetworksPopulatedEventArgs(WiFiNetworks));
		}

        #endregion
    }

    /// <summary>
    /// Builds the network list from each scan-results broadcast and passes it back to the owning
    /// service.
    /// </summary>
    internal class WifiReceiver : BroadcastReceiver
	{

		#region member

		private readonly LauncherWifiService wifiService;

		#endregion
		#region ctor

		public WifiReceiver(LauncherWifiService wifiService)
		{
			this.wifiService = wifiService;
		}

        #endregion

        #region broadcast handler

        public override void OnReceive(Context context, Intent intent)
		{
			try
			{
				List<WifiNetwork> toReturnWifies = new List<WifiNetwork>();

				var currentNetWork = wifiService.GetCurrentNetWork();
				IList<ScanResult> scanResultList = new List<ScanResult>();
				try
				{
					// If reading results throws, the list stays empty. When the context is
					// MainActivity, a toast is shown and location permission is requested. The
					// empty list is still published.
					scanResultList = wifiService.WifiManager.ScanResults;
				}
				catch (Exception)
				{
					if (context is MainActivity activity)
					{
						Utilities.ShowToast(context, Resource.String.NotAbleToScanTryRoutingToPermission);
						activity.PermissionsManager.CheckLocationPermission(PermissionsManager.LocationPermissionRequestIdFromWifiView);
					}
				}

				foreach (var scanResults in scanResultList)
				{
					// Entries without an SSID are skipped.
					if (String.IsNullOrEmpty(scanResults.Ssid))
						continue;

					WifiSignalStrength signalStrength = Utilities.GetSignalStrength(scanResults.Level);
					var connected = scanResults.Ssid.Equals(currentNetWork?.Ssid);

					// Access points sharing an SSID collapse into one entry that keeps the
					// strongest level, while Rank and Security stay as set by the first one seen.
					var wifi = toReturnWifies.Find(t => t.Ssid == scanResults.Ssid);
					if (wifi != null)
					{
						wifi.WifiConnected = connected;
						if (wifi.SignalLevel < scanResults.Level)
						{
							wifi.SignalLevel = scanResults.Level;
							wifi.SignalStrength = signalStrength;
						}
					}
					else
					{
						// The connected network gets rank 0 and others get their level, which is
						// normally a negative dBm value. Descending order then puts the connected
						// network first: levels -40, -70 and a connected -60 sort as connected,
						// -40, -70.
						toReturnWifies.Add(new WifiNetwork
						{
							Ssid = scanResults.Ssid,
							Rank = connected ? 0 : scanResults.Level,
							SignalLevel = scanResults.Level,
							WifiConnected = connected,
							SignalStrength = signalStrength,
							Security = Utilities.IsSecure(scanResults.Capabilities)
						});
					}

				}

				List<WifiNetwork> sorted = (from entry in toReturnWifies orderby entry.Rank descending select entry).ToList();
				wifiService.SetWifiNetworks(sorted);

			}
			catch (Exception exc)
			{
				// Other failures are reported only when the context is MainActivity, and no list
				// is published in that case.
				if (context is MainActivity activity)
					Utilities.SendEmailForBenignException(activity, exc, "Error during WifiReceiver.OnReceive");
			}
		}

        #endregion
    }
}
