/*
 * Wraps Android runtime-permission checks, probes for whether settings screens exist, and system
 * feature queries for the launcher's main activity. Most Check methods go through CheckPermission.
 * It returns true at once when the API level is outside a given range or the first permission is
 * already granted; otherwise it starts a request, sometimes after a rationale dialog, and returns
 * false. When the result later reaches OnRequestPermissionsResult, the request code is mapped back
 * to a taskbar view id and passed to WindowsTaskBarLayout.OnButtonClick. The integer request codes
 * are the shared key between the check methods, the justification-text lookup and that result
 * handler.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views;
using System;
using System.Text;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class PermissionsManager
    {
        /// <summary>
        /// Used as the Context for permission checks, PackageManager queries, dialogs, toasts and
        /// starting settings activities.
        /// </summary>
        private readonly MainActivity mainActivity;

        /// <summary>
        /// Each code is handed to RequestPermissions and comes back as requestCode, so values must
        /// stay distinct: both switches below branch on them. Codes 107, 109, 110, 111, 113, 115
        /// and 116 have justification text but no case in OnRequestPermissionsResult, so granting
        /// them triggers nothing from there.
        /// </summary>
        internal const int LocationPermissionRequestIdFromLocationView = 101;
        internal const int LocationPermissionRequestIdFromWifiView = 102;
        internal const int LocationPermissionRequestIdFromCellInfoView = 103;
        internal const int LocationPermissionRequestIdFromQuickActionView = 104;
        internal const int LocationPermissionRequestIdFromVolumeView = 105;
        internal const int DoNotDisturbPermissionRequestIdFromVolumeView = 106;

        internal const int DoNotDisturbPermissionRequestId = 107;
        internal const int CallPermissionRequestId = 108;
        internal const int CameraPermissionRequestIdFromFlashlightQuickAction = 109;

        internal const int StoragePermissionRequestIdFromFileExplorer = 110;
        internal const int AccessMediaLocationPermissionRequestIdFromFileExplorer = 111;
        internal const int StoragePermissionRequestIdFromMemoryView = 112;

        internal const int StoragePermissionRequestId = 113;
        internal const int ReadPhoneStatePermissionRequestIdFromCellView = 114;
        internal const int StoragePermissionRequestIdToReadWallpaperThemeColor = 115;
        internal const int ReadCalendarPermissionRequestIdFromTimeSettings = 116;

        /// <summary>
        /// Built once in the constructor; DoesChangeLauncherIntentExistOnDevice resolves this same
        /// instance.
        /// </summary>
        public Intent ChangeLauncherIntent { get; }

        /// <summary>
        /// CheckPermission tests only the first entry for self-permission and rationale, but
        /// requests the whole array. For location that means fine location decides whether a
        /// request is made, and coarse is requested alongside it.
        /// </summary>
        private readonly string[] LocationPermissions = new string[]
        {
            Android.Manifest.Permission.AccessFineLocation,
            Android.Manifest.Permission.AccessCoarseLocation
        };

        private readonly string[] WriteStoragePermissions = new string[]
        {
            Android.Manifest.Permission.WriteExternalStorage
        };

        private readonly string[] CallPermissions = new string[]
        {
            Android.Manifest.Permission.CallPhone
        };

        private readonly string[] AccessMediaLocationPermissions = new string[]
        {
            Android.Manifest.Permission.ReadExternalStorage
        };

        private readonly string[] ReadPhoneStatePermissions = new string[]
        {
            Android.Manifest.Permission.ReadPhoneState
        };

        private readonly string[] CameraPermissions = new string[]
        {
            Android.Manifest.Permission.Camera
        };

        private readonly string[] ReadCalendarPermissions = new string[]
        {
            Android.Manifest.Permission.ReadCalendar
        };

        private readonly string[] AccessNotificatonPermissions = new string[]
        {
            Android.Manifest.Permission.AccessNotificationPolicy
        };

        public PermissionsManager(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            ChangeLauncherIntent = new Intent(Android.Provider.Settings.ActionHomeSettings);
        }

        /// <summary>
        /// Only grantResults[0] is read, matching CheckPermission's reliance on the first
        /// permission; an empty, null or denied result does nothing. Example: codes 103 and 114
        /// both map to cellSignalView, so either grant leads to the same click call.
        /// </summary>
        public async Task OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (grantResults != null && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                // Zero is the "nothing to click" marker; any request code not listed below leaves
                // it at zero.
                int btnViewId = 0;
                switch (requestCode)
                {
                    case LocationPermissionRequestIdFromLocationView:
                        btnViewId = Resource.Id.clockWidget;
                        break;
                    case LocationPermissionRequestIdFromWifiView:
                        btnViewId = Resource.Id.wifiView;
                        break;
                    case LocationPermissionRequestIdFromQuickActionView:
                        btnViewId = Resource.Id.quickActionButtonView;
                        break;
                    case LocationPermissionRequestIdFromCellInfoView:
                    case ReadPhoneStatePermissionRequestIdFromCellView:
                        btnViewId = Resource.Id.cellSignalView;
                        break;
                    case LocationPermissionRequestIdFromVolumeView:
                    case DoNotDisturbPermissionRequestIdFromVolumeView:
                        btnViewId = Resource.Id.volumeView;
                        break;
                    case StoragePermissionRequestIdFromMemoryView:
                        btnViewId = Resource.Id.timeWidgetContainer;
                        break;
                    case CallPermissionRequestId:
                        // The call-permission grant opens mobile hotspot settings directly and
                        // leaves btnViewId at zero, so no taskbar click follows.
                        QuickActionViewLayout.OpenMobileHotSpotSettings(mainActivity);
                        break;
                }

                if (btnViewId != 0)
                {
                    // Passes the view id of the control whose feature asked for the permission to
                    // the taskbar's click handling.
                    await WindowsTaskBarLayout.OnButtonClick(mainActivity, null, btnViewId);
                }
            }

        }

        /// <summary>
        /// A minimum of M (API 23) with -1 as the maximum means devices below 23 return true
        /// without any check, and there is no upper bound.
        /// </summary>
        internal bool CheckPhoneCallPermission(int permisisonRequestId)
        {
            return CheckPermission(CallPermissions, (int)BuildVersionCodes.M, -1, permisisonRequestId);
        }
        internal bool CheckCameraPermission(int permisisonRequestId)
        {
            return CheckPermission(CameraPermissions, (int)BuildVersionCodes.M, -1, permisisonRequestId);
        }

        internal bool CheckReadCalendarPermission(int permisisonRequestId = ReadCalendarPermissionRequestIdFromTimeSettings)
        {
            return CheckPermission(ReadCalendarPermissions, (int)BuildVersionCodes.M, -1, permisisonRequestId);
        }

        /// <summary>
        /// With R (API 30) as the minimum, lower API levels return true with no check or request;
        /// from 30 on, the read storage permission is checked.
        /// </summary>
        internal bool CheckAccessMediaLocationPermission(int permisisonRequestId)
        {
            return CheckPermission(AccessMediaLocationPermissions, (int)BuildVersionCodes.R, -1, permisisonRequestId); /* Permission needs to be requested on ALL versions of pre Android 30 else some files cannot be accessed. */
        }

        internal bool CheckReadPhoneStatePermission(int permisisonRequestId)
        {
            return CheckPermission(ReadPhoneStatePermissions, (int)BuildVersionCodes.M, -1, permisisonRequestId);
        }

        public bool CheckLocationPermission(int permisisonRequestId)
        {
            return CheckPermission(LocationPermissions, (int)BuildVersionCodes.M, -1, permisisonRequestId);
        }

        internal bool CheckDontDisurbPermission(int permisisonRequestId)
        {
            // && short-circuits, so the do-not-disturb policy check and its dialog run only after
            // the runtime permission check has returned true.
            return CheckPermission(AccessNotificatonPermissions, (int)BuildVersionCodes.M, -1, permisisonRequestId) && mainActivity.PermissionsManager.DoNotDisturbPermissionsEnabled();
        }
        /// <summary>
        /// Returns false after sending the user to the write-settings screen, so the caller should
        /// not proceed this time. Any exception, for example from a platform lacking CanWrite,
        /// yields true.
        /// </summary>
        internal bool CheckSystemWritePermission()
        {
            try
            {
                if (!Android.Provider.Settings.System.CanWrite(mainActivity))
                {
                    var warningMessage = string.Format(mainActivity.GetString(Resource.String.mustbeallowedtousethissetting), "'Write Settings'");

                    Utilities.ShowToast(mainActivity, warningMessage);

                    // The "package:" data URI opens the write-settings screen for this app's
                    // package rather than a general list.
                    Intent intent = new Intent(Android.Provider.Settings.ActionManageWriteSettings).SetData(IntentDataPackageFilter(mainActivity));

                    mainActivity.TryStartActivity(intent, null, "CheckSystemWritePermission", false);

                    return false;
                }
                return true;
            }
            catch
            {
                return true; /* Assume main device to compatible to support accent color functionality etc., Dont annoy user for old versions of sdk. */
            }
        }

        private static Android.Net.Uri IntentDataPackageFilter(MainActivity mainActivity)
        {
            return Android.Net.Uri.Parse("package:" + mainActivity.PackageName);
        }
        /// <summary>
        /// The range M..Q (23..29) means this returns true without asking on API 22 or lower and on
        /// API 30 or higher. Example: on API 30, 30 &gt; 29 hits the max-version test.
        /// </summary>
        internal bool CheckWriteStoragePermission(int permisisonRequestId)
        {
            return CheckPermission(WriteStoragePermissions, (int)BuildVersionCodes.M, (int)BuildVersionCodes.Q, permisisonRequestId);
        }
        internal bool DoesWritePermissionIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionManageWriteSettings);
        }

        internal bool DoesMemoryCardSettingsIntentExistOnDevice()
        {
            // The action is written as a raw string and resolved the same way as the
            // constant-based probes.
            return IsIntentCallableForDevice("android.settings.MEMORY_CARD_SETTINGS"); /* There is no Android.Provider.Settings.MemoryCardSettings is API. */
        }

        internal bool DoesChangeLauncherIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(ChangeLauncherIntent);
        }

        internal bool DoesShowAlarmsIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.AlarmClock.ActionShowAlarms);
        }

        internal bool DoesDisplaySettingsIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionDisplaySettings);
        }

        internal bool DoesNotificationListenerSettingsIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionNotificationListenerSettings);
        }

        internal bool DoesLanguageSettingsIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionLocaleSettings);
        }

        internal bool DoesWirelessIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionWirelessSettings);
        }

        /// <summary>
        /// Probes the same action as DoesNotificationListenerSettingsIntentExistOnDevice.
        /// </summary>
        internal bool DoesNotificationListenerIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionNotificationListenerSettings);
        }
        internal bool DoesPickShortcutIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Content.Intent.ActionPickActivity);
        }
        internal bool DoesPickWidgetIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.AppWidgets.AppWidgetManager.ActionAppwidgetPick);
        }
        internal bool DoesDoNotDisturbIntentExistOnDevice()
        {
            return IsIntentCallableForDevice(Android.Provider.Settings.ActionNotificationPolicyAccessSettings);
        }
        internal bool IsBluetoothFeatureAvailable()
        {
            return mainActivity.PackageManager.HasSystemFeature(PackageManager.FeatureBluetooth);
        }

        internal bool IsTelephonyFeatureAvailable()
        {
            // Telephony counts as available only if the hardware feature is present and a wireless
            // settings screen also resolves.
            return mainActivity.PackageManager.HasSystemFeature(PackageManager.FeatureTelephony) && DoesWirelessIntentExistOnDevice();
        }
        /// <summary>
        /// ResolveActivity returns null when no installed activity can handle the intent, which is
        /// treated as "not callable".
        /// </summary>
        internal bool IsIntentCallableForDevice(Android.Content.Intent intent)
        {
            return intent.ResolveActivity(mainActivity.PackageManager) != null;
        }

        private bool IsIntentCallableForDevice(string intentString)
        {
            var intent = new Intent(intentString);
            return IsIntentCallableForDevice(intent);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the maximum-version test applies only when the
        /// maximum is positive; -1 disables it. Example: on API 28 checking location without a
        /// grant, 28 ≥ 23, the max test is skipped and the grant test fails, so a request is made
        /// and false is returned.
        /// </summary>
        private bool CheckPermission(string[] permissions, int qualifiedMinVersion, int qualifiedMaxVersionInclusive, int permisisonRequestId)
        {
            if ((int)Build.VERSION.SdkInt < qualifiedMinVersion || qualifiedMaxVersionInclusive > 0 && (int)Build.VERSION.SdkInt > qualifiedMaxVersionInclusive ||
                mainActivity.CheckSelfPermission(permissions[0]) == Permission.Granted)
            {
                return true;
            }

            // When a rationale is due, the request fires only if the user confirms the dialog.
            // Either way the method returns false immediately, and the outcome arrives later in
            // OnRequestPermissionsResult.
            if (mainActivity.ShouldShowRequestPermissionRationale(permissions[0]))
            {
                Utilities.ShowDialogForConfirmation(mainActivity, () =>
                {
                    RequestPermissionFromMainActivity(permissions, permisisonRequestId);
                }, null, Resource.String.permissions_are_needed, GetJustificationMessageResourceId(permisisonRequestId));
            }
            else
            {
                RequestPermissionFromMainActivity(permissions, permisisonRequestId);
            }

            return false;
        }
        /// <summary>
        /// Chooses the dialog message per request code; several storage codes share one text.
        /// Unknown codes return -1, which is then passed on as the message id.
        /// </summary>
        private int GetJustificationMessageResourceId(int permissionRequestId)
        {
            switch (permissionRequestId)
            {
                case LocationPermissionRequestIdFromLocationView:
                    return Resource.String.locationMessage;
                case LocationPermissionRequestIdFromWifiView:
                    return Resource.String.wifiSSIDMessage;
                case LocationPermissionRequestIdFromQuickActionView:
                    return Resource.String.quickActionStatusMessage;
                case LocationPermissionRequestIdFromCellInfoView:
                    return Resource.String.cellPhoneInfoStatusMessage;
                case LocationPermissionRequestIdFromVolumeView:
                    return Resource.String.volumeMessage;
                case DoNotDisturbPermissionRequestIdFromVolumeView:
                    return Resource.String.doNotDisturbMessage;
                case DoNotDisturbPermissionRequestId:
                    return Resource.String.notificationReadAccessMessage;
                case ReadPhoneStatePermissionRequestIdFromCellView:
                    return Resource.String.readPhoneState;
                case CallPermissionRequestId:
                    return Resource.String.jsutificationToShowHotspotQuickActionToast;
                case CameraPermissionRequestIdFromFlashlightQuickAction:
                    return Resource.String.jsutificationToOpenFlashlightQuickActionToast;
                case StoragePermissionRequestIdFromFileExplorer:
                case StoragePermissionRequestIdFromMemoryView:
                case StoragePermissionRequestId:
                    return Resource.String.permissionReasonForSDCardReadWrite;
                case AccessMediaLocationPermissionRequestIdFromFileExplorer:
                    return Resource.String.MediaLocationPermission;
                case StoragePermissionRequestIdToReadWallpaperThemeColor:
                    return Resource.String.permissionToSelectWallpaperThemeColor;
                case ReadCalendarPermissionRequestIdFromTimeSettings:
                    return Resource.String.ReadCalendarPermission;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Any exception from RequestPermissions is reported through SendEmailForBenignException
        /// and swallowed, so CheckPermission still returns false as if a request were pending.
        /// </summary>
        private void RequestPermissionFromMainActivity(string[] permissions, int requestCode)
        {
            try
            {
                mainActivity.RequestPermissions(permissions, requestCode);
            }
            catch (Exception exc)
            {
                Utilities.SendEmailForBenignException(mainActivity, exc, $"Requesting permission={permissions[0]}");
            }
        }

        /// <summary>
        /// The secure setting holds the enabled notification listener components as one string.
        /// Here it is searched by plain substring for this listener class's simple name. A null
        /// value means none is enabled and gives false.
        /// </summary>
        public bool IsNotificationServiceTurnedOn()
        {
            var ENABLED_NOTIFICATION_LISTENERS_STRING = "enabled_notification_listeners";
            var notitificationListenerName = typeof(LauncherNotificationListenerService).Name;
            var flat = Settings.Secure.GetString(mainActivity.ContentResolver, ENABLED_NOTIFICATION_LISTENERS_STRING);
            return flat != null && flat.Contains(notitificationListenerName);
        }

        /// <summary>
        /// Returns true when the policy-access settings screen does not resolve, when the API level
        /// is below M, or when access is already granted. Otherwise it shows a confirmation dialog
        /// and returns false.
        /// </summary>
        private bool DoNotDisturbPermissionsEnabled()
        {
            try
            {
                if (DoesDoNotDisturbIntentExistOnDevice())
                {
                    var notificationManager = (Android.App.NotificationManager)mainActivity.GetSystemService(Context.NotificationService);
                    if ((int)Android.OS.Build.VERSION.SdkInt >= Constants.BuildVersionM && !notificationManager.IsNotificationPolicyAccessGranted)
                    {
                        // The dialog text always uses the volume-view do-not-disturb
                        // justification, whatever request code the caller used; confirming opens
                        // the policy-access settings screen.
                        Utilities.ShowDialogForConfirmation(mainActivity, () =>
                        {
                            Intent intent = new Intent(Android.Provider.Settings.ActionNotificationPolicyAccessSettings);
                            mainActivity.TryStartActivity(intent, null, $"{nameof(PermissionsManager)}.{nameof(DoNotDisturbPermissionsEnabled)}", true);
                        }, null, Resource.String.permissions_are_needed, GetJustificationMessageResourceId(DoNotDisturbPermissionRequestIdFromVolumeView));
                        return false;
                    }

                }
                return true;
            }
            catch
            {
                /* API does not exist before 23. */
                return true;
            }
        }
    }
}
