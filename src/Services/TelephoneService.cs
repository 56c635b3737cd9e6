/*
 * Listens to the telephony service for call, data connection, service and signal-strength changes.
 * It turns the latest state into icon text and localized labels. Callbacks update CallState,
 * SignalLevel and Roaming, and only call-state changes raise OnPhoneCallStateChanged. The icon and
 * signal label methods check airplane mode through the activity's LauncherWifiService before
 * reading those properties.
 */
using Android.Runtime;
using Android.Telephony;
using System;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class TelephoneService : PhoneStateListener
    {
		#region member

		private readonly MainActivity mainActivity;
        private readonly TelephonyManager telephonyManager;

        #endregion

        #region main

        public event EventHandler OnPhoneCallStateChanged;

        #endregion

        #region ctor

        public TelephoneService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;

			telephonyManager = (TelephonyManager)this.mainActivity.GetSystemService(Android.Content.Context.TelephonyService);
			// Registering here makes the system call the overrides below; the data connection flag
			// has no override in this class.
			telephonyManager.Listen(this, PhoneStateListenerFlags.CallState |
									   PhoneStateListenerFlags.DataConnectionState |
                                       PhoneStateListenerFlags.ServiceState |
                                       PhoneStateListenerFlags.SignalStrengths);

		}

		#endregion

		#region public properties

		/// <summary>
		/// Read from the telephony manager on each access rather than cached.
		/// </summary>
		public string CarrierName { get { return telephonyManager.NetworkOperatorName; } }

		public int SignalLevel { get; private set; }

		public bool Roaming { get; private set; }

		public CallState CallState { get; private set; }

        #endregion

        #region on call handlers

        /// <summary>
        /// The state is stored before the event is raised, so handlers reading CallState see the
        /// new value.
        /// </summary>
        public override void OnCallStateChanged([GeneratedEnum] CallState state, string phoneNumber)
		{
			CallState = state;
            OnPhoneCallStateChanged?.Invoke(this, new EventArgs()); 
		}

		public override void OnSignalStrengthsChanged(SignalStrength signalStrength)
		{
			try
			{
				// If reading the level throws, level 3 is used instead.
				SignalLevel = signalStrength.Level;
			}
			catch (Exception)
			{
				SignalLevel = 3;
			}
		}

        public override void OnServiceStateChanged(ServiceState serviceState)
        {
            Roaming = serviceState.Roaming;
        }

        #endregion

        #region public methods

        public string GetIconTextForCellSignal()
        {
            if (mainActivity.LauncherWifiService.IsAirplaneModeOn())
                return mainActivity.GetString(Resource.String.WifiAirplaneOnIcon);

			// Any call state other than Idle returns a call icon; only Idle falls through to the
			// signal-level icon.
			switch (CallState)
			{
				case CallState.Idle:
					break;

				case CallState.Offhook:
					return "{ic_fluent_call_24_regular}";

				case CallState.Ringing:
					return "{ic_fluent_call_inbound_24_regular}";

				default:
					return "{ic_fluent_call_inbound_24_regular}";
			}

			// Levels run opposite to the icon suffix: level 1 shows data_5 and level 5 shows
			// data_1, and any level outside 0 to 5 shares the data_1 icon.
			switch (SignalLevel)
			{
				case 0:
					return "{ic_fluent_cellular_data_cellular_off_24_regular}";
				case 1:
					return "{ic_fluent_cellular_data_5_24_regular}";
				case 2:
					return "{ic_fluent_cellular_data_4_24_regular}";
				case 3:
					return "{ic_fluent_cellular_data_3_24_regular}";
                case 4:
                    return "{ic_fluent_cellular_data_2_24_regular}";
                case 5:
					return "{ic_fluent_cellular_data_1_24_regular}";
				default:
					return "{ic_fluent_cellular_data_1_24_regular}";
			}
		}

		public string GetCellSignalLabel()
		{
			// In airplane mode the WifiOnAndConnected string is returned instead of a cell label.
			if (mainActivity.LauncherWifiService.IsAirplaneModeOn())
				return mainActivity.GetString(Resource.String.WifiOnAndConnected);

			int resourceID;
			// Levels 4 and 5 share the Excellent label, and unknown levels read as Fair.
			switch (SignalLevel)
			{
				case 0:
					resourceID = Resource.String.CellSignalNone;
					break;
				case 1:
					resourceID = Resource.String.CellSignalPoor;
					break;
				case 2:
					resourceID = Resource.String.CellSignalFair;
					break;
				case 3:
					resourceID = Resource.String.CellSignalGood;
					break;
				case 4:
					resourceID = Resource.String.CellSignalExcellent;
					break;
                case 5:
                    resourceID = Resource.String.CellSignalExcellent;
					break;
                default:
					resourceID = Resource.String.CellSignalFair;
					break;
			}

			return mainActivity.GetString(resourceID);
		}

        public string GetCallStateLabel()
        {
            int resourceID;
            // Unknown call states are labeled as idle.
            switch (CallState)
            {
                case CallState.Idle:
                    resourceID = Resource.String.CellCallIdle;
                    break;
                case CallState.Offhook:
                    resourceID = Resource.String.CellCallOffHook;
                    break;
                case CallState.Ringing:
                    resourceID = Resource.String.CellCallRinging;
                    break;
                default:
					resourceID = Resource.String.CellCallIdle;
					break;
            }

            return mainActivity.GetString(resourceID);
        }
        #endregion
    }
}
