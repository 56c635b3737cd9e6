namespace Com.TalmeRex.Launcher.WinX.Views
{
    using System;
    using System.Threading.Tasks;

    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;

    using Com.TalmeRex.Launcher.WinX.Data.Wifi;
    using Com.TalmeRex.Launcher.WinX.Services;
    using Com.TalmeRex.Launcher.WinX.Utility;
    using Com.TalmeRex.Launcher.WinX.Views.Adapters;
    using Com.TalmeRex.Launcher.WinX.Views.Controls;

    /// <summary>
    /// Class WifiViewLayout.
    /// Implements the <see cref="DynamicViewLayoutBase" />
    /// </summary>
    /// <seealso cref="DynamicViewLayoutBase" />
    public class WifiViewLayout : DynamicViewLayoutBase
    {
        /// <summary>
        /// The wifi list control
        /// </summary>
        private ListView wifiListControl;

        /// <summary>
        /// The airplane mode button
        /// </summary>
        private CompoundButtonControl airplaneModeButton;

        /// <summary>
        /// The wifi toggle button
        /// </summary>
        private CompoundButtonControl wifiToggleButton;

        /// <summary>
        /// The current selected network
        /// </summary>
        private WifiNetworkLayout currentSelectedNetwork;

        /// <summary>
        /// Gets the wifi service.
        /// </summary>
        /// <value>The wifi service.</value>
        public LauncherWifiService WifiService { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public WifiViewLayout(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        public WifiViewLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        /// <param name="defStyleAttr">The definition style attribute.</param>
        public WifiViewLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiViewLayout" /> class.
        /// </summary>
        /// <param name="javaReference">The java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected WifiViewLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
        
        /// <summary>
        /// Gets the recurring interval in milli seconds.
        /// </summary>
        /// <value>The recurring interval in milli seconds.</value>
        protected override int RecurringIntervalInMilliSeconds => Constants.WIFI_REFRESH_DURATION_MS;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The base call must run first: it sets mainActivity, which every line below reads,
            // and builds the refresh runnable.
            base.Initialize();

            // Item clicks only move the checked highlight between rows; connecting is not handled
            // here.
            this.wifiListControl = this.FindViewById<ListView>(Resource.Id.wifiListControl);
            this.wifiListControl.ItemClick += this.WifiListView_ItemClick;
            this.WifiService = this.mainActivity.LauncherWifiService;
            // The list is rebuilt only when the service raises this event, so GetWifiNetworks in
            // the recurring work fills the list indirectly.
            this.WifiService.WifiConnectionsRefreshed += this.WifiService_WifiConnectionsRefreshed;

            // Clears any highlight left from an earlier selection so no stale row stays checked
            // after initialization.
            if (this.currentSelectedNetwork != null)
            {
                this.currentSelectedNetwork.Checked = false;
                this.currentSelectedNetwork = null;
            }

            this.airplaneModeButton = this.FindViewById<CompoundButtonControl>(Resource.Id.airplaneModeButton);
            this.airplaneModeButton.ConfigureAsyncButtonHandlers(this.mainActivity, buttonClickAction: this.OnAirplaneModeButtonClicked);
            // Hides the airplane-mode button on devices with no wireless-settings screen to open,
            // since its only action is to launch that screen.
            if (!this.mainActivity.PermissionsManager.DoesWirelessIntentExistOnDevice())
            {
                this.airplaneModeButton.Visibility = Android.Views.ViewStates.Gone;
            }

            this.wifiToggleButton = this.FindViewById<CompoundButtonControl>(Resource.Id.wifiControl);
            this.wifiToggleButton.ConfigureAsyncButtonHandlers(this.mainActivity, buttonClickAction: this.OnWifiToggleButtonClicked);
        }

        /// <summary>
        /// Called when [airplane mode button clicked].
        /// </summary>
        /// <param name="mainActivity">The main activity.</param>
        /// <param name="button">The button.</param>
        /// <param name="currentViewId">The current view identifier.</param>
        /// <returns>Task.</returns>
        private async Task OnAirplaneModeButtonClicked(MainActivity mainActivity, Android.Views.View button, int? currentViewId)
        {
            // Completes synchronously; it only gives the method the async signature the button
            // handler expects.
            await Task.Delay(0);
            this.WifiService.LaunchAirplanModeSettings();
        }

        /// <summary>
        /// Called when [wifi toggle button clicked].
        /// </summary>
        /// <param name="mainActivity">The main activity.</param>
        /// <param name="button">The button.</param>
        /// <param name="currentViewId">The current view identifier.</param>
        /// <returns>Task.</returns>
        private async Task OnWifiToggleButtonClicked(MainActivity mainActivity, Android.Views.View button, int? currentViewId)
        {
            // Toggling Wi-Fi directly is used only below API 29; on 29 and above the user gets a
            // toast instead and the state is left unchanged.
            if ((int)Build.VERSION.SdkInt < Constants.BuildVersionQ)
            {
                await Task.Delay(0);
                // Reads the current state at click time rather than trusting the button, so the
                // toggle flips whatever the device reports.
                if (this.WifiService.IsWifiOn())
                {
                    this.WifiService.SetWifiSettings(false);
                    // The latch is set right away instead of waiting for the next 10-second
                    // refresh, which later corrects it from IsWifiOn.
                    this.wifiToggleButton.Latched = false;
                }
                else
                {
                    this.WifiService.SetWifiSettings(true);
                    this.wifiToggleButton.Latched = true;
                }
            }
            else
            {
                mainActivity.ShowToast(Resource.String.setting_not_supported_in_api_level29);
            }
        }

        /// <summary>
        /// Wifis the List view item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AdapterView.ItemClickEventArgs"/> instance containing the event data.</param>
        private void WifiListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Only one row is checked at a time: the previous one is unchecked before the new one
            // is recorded.
            if (this.currentSelectedNetwork != null)
            {
                this.currentSelectedNetwork.Checked = false;
            }

            // The cast assumes every row view the adapter supplies is a WifiNetworkLayout; any
            // other row type would throw here.
            this.currentSelectedNetwork = (WifiNetworkLayout)e.View;
            this.currentSelectedNetwork.Checked = true;
        }

        /// <summary>
        /// Wifis the service wifi connections refreshed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WifiNetworksPopulatedEventArgs"/> instance containing the event data.</param>
        private void WifiService_WifiConnectionsRefreshed(object sender, WifiNetworksPopulatedEventArgs e)
        {
            // A new adapter is made on each refresh, so the list always shows exactly the networks
            // from the latest event.
            var adapter = new WifiConnectionListAdapter(this.mainActivity, Resource.Layout.wifi_network_layout1, e.WifiConnections);
            this.wifiListControl.Adapter = adapter;
        }

        /// <summary>
        /// One time population work as an asynchronous operation.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OneTimePopulationWorkAsync()
        {
            await Task.Delay(0);

            // Without location permission the panel hides itself, and PopulateViewAsync then
            // returns early on every later call, so the refresh timer is not started from there.
            if (!this.mainActivity.PermissionsManager.CheckLocationPermission(PermissionsManager.LocationPermissionRequestIdFromWifiView))
            {
                // The permission name is inserted into the format string's first placeholder.
                var message = string.Format(this.mainActivity.GetString(Resource.String.essential_permission_string), "'Access Location'");
                this.mainActivity.ShowToast(message);
                this.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Sets the airplane mode button toggle status.
        /// </summary>
        private void SetAirplaneModeButtonToggleStatus()
        {
            var networkListHeadingTextView = this.FindViewById<TextView>(Resource.Id.networkListHeadingTextView);
            // In airplane mode the network list is replaced by the heading text, and the button
            // latch mirrors the mode.
            if (this.WifiService.IsAirplaneModeOn())
            {
                this.airplaneModeButton.Latched = true;
                this.wifiListControl.Visibility = Android.Views.ViewStates.Gone;
                networkListHeadingTextView.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                this.airplaneModeButton.Latched = false;
                this.wifiListControl.Visibility = Android.Views.ViewStates.Visible;
                networkListHeadingTextView.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Sets the wifi button toggle status.
        /// </summary>
        private void SetWifiButtonToggleStatus()
        {
            this.wifiToggleButton.Latched = this.WifiService.IsWifiOn();
        }

        /// <summary>
        /// Recurrings the population work asynchronous.
        /// </summary>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            // Runs every 10 seconds while the panel is visible; returning true asks the base to
            // schedule the next run.
            await Task.Delay(0);
            this.SetAirplaneModeButtonToggleStatus();
            this.SetWifiButtonToggleStatus();
            this.WifiService.GetWifiNetworks();

            return true;
        }
    }
}
