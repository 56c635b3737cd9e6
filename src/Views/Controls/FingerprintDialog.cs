/*
 * A dialog that shows a fingerprint prompt and runs the scan through the activity's
 * SecurityService. OnCreate fetches the service and sets its ScanForFingerprintsInOnResume flag to
 * true; OnResume starts a scan with a fresh CancellationSignal only while that flag is set.
 * OnPause stops a running scan and asks for it to start again on the next resume, while the Cancel
 * button marks the scan as cancelled by the user and does not. A non-null signal is what marks a
 * scan as running.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using AndroidX.Core.OS;
using CancellationSignal = AndroidX.Core.OS.CancellationSignal;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class FingerprintDialog : LauncherDialogBase
    {
        private static readonly string TAG = $"X:{typeof(FingerprintDialog).Name}";
        private CancellationSignal cancellationSignal;
        public SecurityService FingerPrintService { get; private set; }

        private bool IsScanningForFingerprints
        {
            get
            {
                return cancellationSignal != null;
            }
        }

        public static FingerprintDialog NewInstance()
        {
            var dialog = new FingerprintDialog();
            return dialog;
        }

        /// <summary>
        /// FingerPrintService is assigned in OnCreate, so this needs OnCreate to have run first,
        /// and OnCreate resets the flag to true.
        /// </summary>
        public void Init(bool startScanning = true)
        {
            FingerPrintService.ScanForFingerprintsInOnResume = startScanning;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                FingerPrintService = mainActivity.FingerPrintService;
                FingerPrintService.UserCancelledScan = false;
                FingerPrintService.ScanForFingerprintsInOnResume = true;
            }
            catch (Exception ex)
            {
                // An error during creation is sent through SendEmailForBenignException instead of
                // being rethrown.
                Utilities.SendEmailForBenignException(mainActivity, ex, $"FingerprintDialogFragment.OnCreate");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View layout = inflater.Inflate(Resource.Layout.fingerprintDialogFragment, container, false);
            layout.FindViewById<IconizedButton>(Resource.Id.button_cancel).Click += delegate (object sender, EventArgs args)
            {                
                // The user flag is set before stopping so the service can tell a user cancel from
                // a pause.
                FingerPrintService.UserCancelledScan = true;
                StopListeningForFingerprints(butStartListeningAgainInOnResume: false);
            };

            layout.FindViewById<TextView>(Resource.Id.textview_description).SetTextColor(ThemeUtilities.MyDullTextColor);
            RelativeLayout relativeLayout = (RelativeLayout)layout.FindViewById(Resource.Id.background);
            // Legacy Windows 10 mode uses square corners (radius 0); otherwise the device's wide
            // radius is used.
            var secondsRadius = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.WideRadius;
            Utilities.SetRoundedViewColorAndRadius(relativeLayout, ThemeUtilities.WindowColor,  secondsRadius, ThemeUtilities.OutlineColor1);
            return layout;
        }

        public override void OnResume()
        {
            try
            {
                base.OnResume();
                // Returning early leaves cancellationSignal null, so OnPause will not try to stop
                // anything.
                if (!FingerPrintService.ScanForFingerprintsInOnResume)
                {
                    return;
                }

                FingerPrintService.UserCancelledScan = false;
                // A new signal is made for each scan, because a cancelled one cannot be reused.
                cancellationSignal = new CancellationSignal();
                FingerPrintService.FingerprintAuthenticate(cancellationSignal);
            }
            catch
            {
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            if (IsScanningForFingerprints)
            {
                // Asking to resume in OnResume lets the scan start again when the dialog comes
                // back to the front.
                StopListeningForFingerprints(butStartListeningAgainInOnResume: true);
            }
        }

        void StopListeningForFingerprints(bool butStartListeningAgainInOnResume = false)
        {
            if (cancellationSignal != null)
            {
                try
                {
                    // A failure to cancel is ignored; the signal is cleared either way so the
                    // dialog no longer counts as scanning.
                    cancellationSignal.Cancel();
                }
                catch
                {

                }
                cancellationSignal= null;
            }

            FingerPrintService.ScanForFingerprintsInOnResume = butStartListeningAgainInOnResume;
        }
    }
}
