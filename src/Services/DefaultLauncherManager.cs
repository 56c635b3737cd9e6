/*
 * Asks the user, at most once as recorded by a flag in local storage, whether to open the system
 * chooser that makes this launcher the default. The dialog appears only on an SDK level above
 * Android M when the change-launcher intent exists on the device, and the flag is set even when
 * the dialog is skipped.
 */
using Android.OS;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class DefaultLauncherManager : Java.Lang.Object
    {
        public readonly MainActivity mainActivity;

        public DefaultLauncherManager(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;

        }
        public void MakeThisLauncherDefault()
        {
            if (!this.mainActivity.LocalStorageService.AskedQuestionAboutLauncherChange)
            {
                // The comparison is strict, so devices running exactly M are excluded along with
                // older ones.
                if ((int)Android.OS.Build.VersionCodes.M < (int)Build.VERSION.SdkInt
                    && this.mainActivity.PermissionsManager.DoesChangeLauncherIntentExistOnDevice())
                {
                    // Only confirming starts the change-launcher intent, with request code 0; the
                    // null argument means nothing runs when the user declines.
                    Utilities.ShowDialogForConfirmation(this.mainActivity, () =>
                    {
                        this.mainActivity.TryStartActivityForResult(this.mainActivity.PermissionsManager.ChangeLauncherIntent, 0, Resource.String.text_choose_default_launcher, "Method:DefaultLauncherManager.OnClick", true);
                    }
                    ,
                    null, Resource.String.message_make_this_default_launcher, Resource.String.message_default_set_warning, 0, 0, null);
                }

                // This is set whether or not the dialog was shown or accepted, so neither a
                // skipped nor a declined question is ever repeated.
                this.mainActivity.LocalStorageService.AskedQuestionAboutLauncherChange = true;
            }

        }

        private void DisplayMessageAboutMemoryLow()
        {
            // The threshold is in megabytes, so 768 MB of total RAM shows the message and exactly
            // 1024 MB does not.
            if (this.mainActivity.MemoryService.GetRamInfo().TotalInMB < 1024)
                Utilities.ShowDialogForConfirmation(this.mainActivity, null, null, Resource.String.message_about_memory_low, Resource.String.message_about_raise_memory, 0, 0, null);
        }
    }
}
