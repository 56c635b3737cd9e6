/*
 * Represents one row in a Wi-Fi network list. Initialize fills the title, security text and signal
 * icon from a WifiNetwork and hooks the row's button. Checked shows that button only on the
 * selected row and labels it connect or disconnect according to Connected. Clicking it hides the
 * Wi-Fi panel and opens the system Wi-Fi settings.
 */
using System;
using Android.Content;
using Android.Net.Wifi;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Wifi;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class WifiNetworkLayout : LinearLayout
    {
        public bool Connected { get; set; }

        private bool checkedBool;
        /// <summary>
        /// The setter also drives Selected, and reads Connected at the moment it runs. Connected
        /// must therefore be current before Checked is set for the label to be right.
        /// </summary>
        public bool Checked
        {
            get { return checkedBool; }
            set
            {
                checkedBool = value;
                Selected = value;

                var connectDisconnectButton = FindViewById<IconizedButton>(Resource.Id.WifiSettingsDisconnectButton);
                connectDisconnectButton.ButtonText = Connected ? Context.GetString(Resource.String.wifi_layout_description_disconnect) : Context.GetString(Resource.String.wifi_layout_description_connect);
                connectDisconnectButton.Visibility = checkedBool ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public WifiNetwork WifiConnection { get; internal set; }

        public WifiNetworkLayout(Context context) : base(context) { }
        public WifiNetworkLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WifiNetworkLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected WifiNetworkLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public void ConnectButton_Click(object sender, EventArgs e)
        {
            // Assumes the row was inflated with the MainActivity as its context; any other context
            // makes this cast throw.
            MainActivity mainActivity = (MainActivity)Context;
            WifiViewLayout wifiViewLayout = mainActivity.FindViewById<WifiViewLayout>(Resource.Id.wifiView);
            wifiViewLayout.Visibility = ViewStates.Gone;
            // Connect and disconnect both lead here, and both just open the system Wi-Fi settings.
            mainActivity.TryStartActivityForResult(new Intent(global::Android.Provider.Settings.ActionWifiSettings), RequestCode.StartActivityForResult, Resource.String.intent_data_write_failed_message, nameof(ConnectButton_Click), true);
        }

        public void Initialize(WifiNetwork wifiConnection)
        {
            // Hides the button before Connected is known. The label is refreshed the next time
            // Checked is set.
            Checked = false;

            var networkTitle = FindViewById<TextView>(Resource.Id.WifiSettingsLayoutItemsTitleTextView);
            networkTitle.Text = wifiConnection.Ssid;

            var additionalDescription = string.Empty;
            MainActivity mainActivity = (MainActivity)Context;
            if (wifiConnection.WifiConnected)
            {
                // A connected network gets a prefix, for example "Connected, " followed by the
                // encrypted or unencrypted text.
                additionalDescription = string.Format("{0}, ", mainActivity.GetString(Resource.String.wifi_connected_state));
            }

            Connected = wifiConnection.WifiConnected;
            WifiConnection = wifiConnection;

            if (wifiConnection.Security == WifiSecurity.Open)
            {
                additionalDescription += mainActivity.GetString(Resource.String.wifi_network_layout_description_unencrypted);
            }
            else
            {
                additionalDescription += mainActivity.GetString(Resource.String.wifi_network_layout_description_encrypted);
            }

            // Only open networks get the shield icon glyph; secured networks show no icon.
            FindViewById<IconTextView>(Resource.Id.WifiSettingsImageView).Text = wifiConnection.Security == WifiSecurity.Open ? "{ic_fluent_shield_dismiss_24_regular #FFFFFF}" : string.Empty;
            FindViewById<TextView>(Resource.Id.WifiSettingsLayoutAdditionalInformationTextView).Text = additionalDescription;
            FindViewById<IconTextView>(Resource.Id.WifiSignalStrengthImageView).Text = Utilities.GetIconTextForWifiSignal(wifiConnection.SignalStrength);

            var connectButton = (IconizedButton)FindViewById(Resource.Id.WifiSettingsDisconnectButton);
            connectButton.Click += ConnectButton_Click;
        }
    }
}
