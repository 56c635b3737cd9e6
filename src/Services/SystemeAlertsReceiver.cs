/*
 * Broadcast receiver whose IntentFilter lists battery low, power connected, power disconnected and
 * volume changed actions for the caller to register with. On a battery or power broadcast it shows
 * a toast, also playing a sound for low battery, and it forwards every received intent to
 * SystemAlertsReceived subscribers.
 */
using Android.Content;
using Android.Runtime;
using Android.OS;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Services
{
	public class SystemAlertsReceiver : BroadcastReceiver
	{
		public IntentFilter IntentFilter { get; private set; }

		public SystemAlertsReceiver()
		{
			this.IntentFilter = new IntentFilter();

            this.IntentFilter.AddAction(Intent.ActionBatteryLow);
            this.IntentFilter.AddAction(Intent.ActionPowerConnected);
            this.IntentFilter.AddAction(Intent.ActionPowerDisconnected);
            // Volume changes produce no toast; they reach the app only through the
            // SystemAlertsReceived event.
            this.IntentFilter.AddAction("android.media.VOLUME_CHANGED_ACTION");
        }

		public override void OnReceive(Context context, Intent intent)
		{
			// Zero means no toast, since generated resource ids are positive; actions not listed
			// in the switch leave it at zero.
			int toastMessage = 0;
			switch (intent.Action)
			{
				case Intent.ActionBatteryLow:
					Utilities.PlaySound(context);
					toastMessage = Resource.String.message_about_low_battery;
					break;

				case Intent.ActionPowerConnected:
					toastMessage = Resource.String.message_about_battery_charge_on;
					break;

				case Intent.ActionPowerDisconnected:
					toastMessage = Resource.String.message_about_battery_charge_off;
					break;
			}

			if (toastMessage > 0)
			{
				Utilities.ShowToast(context, toastMessage);
			}

			// Raised for every intent after any toast, including those the switch ignores.
			this.SystemAlertsReceived?.Invoke(this, new SystemAlertsEventArgs(intent));
		}

		public event SystemAlertsEventHandler SystemAlertsReceived;

		/// <summary>
		/// Handlers receive the received broadcast intent wrapped in SystemAlertsEventArgs.
		/// </summary>
		public delegate void SystemAlertsEventHandler(object sender, SystemAlertsEventArgs e);
	}

	public class SystemAlertsEventArgs
	{
		public Intent Intent { get; }

		public SystemAlertsEventArgs(Intent intent)
		{
			this.Intent = intent;
		}
	}
}
