/*
 * Shows WifiNetwork entries in a list, inflating wifi_network_item rows and binding each to its
 * network through WifiNetworkLayout.Initialize. The base ArrayAdapter gets the same list, so its
 * count and this adapter's lookups use the same entries.
 */
using Android.Content;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Wifi;
using System.Collections.Generic;
using Android.Views;
using Android.Runtime;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    public class WifiConnectionListAdapter : ArrayAdapter<WifiNetwork>
    {
        private readonly MainActivity mainActivity;

        private List<WifiNetwork> WifiNetworks { get; set; }

        public WifiConnectionListAdapter(Context context, int resourceId, List<WifiNetwork> wifiNetworks) : base(context, resourceId, wifiNetworks)
        {
            mainActivity = (MainActivity)context;
            WifiNetworks = wifiNetworks;
        }

        public override View GetView(int position, View wifiNetworkView, ViewGroup parent)
        {
            if (wifiNetworkView == null)
            {
                wifiNetworkView = mainActivity.LayoutInflater.Inflate(Resource.Layout.wifi_network_item, null);
            }

            // The cast expects new and recycled views alike to be WifiNetworkLayout, and the same
            // view is returned after binding.
            var v = (WifiNetworkLayout)wifiNetworkView;
            v.Initialize(WifiNetworks[position]);
            return wifiNetworkView;
        }
    }
}
