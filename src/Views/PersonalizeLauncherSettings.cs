/*
 * Runs the launcher page of the personalize settings: backup, restore and reset buttons, a switch
 * for using OneDrive for backup and restore, and a switch that turns device admin on or off. The
 * three buttons are wired through Utilities.ConfigureAsyncButtonHandlers to async handlers. Backup
 * and restore each disable both of those buttons while they run, re-enable them in a finally
 * block, and report progress to their own progress bar. Restore and reset only run after the user
 * confirms a dialog.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeLauncherSettings : PersonalizeSettingsBase
    {
        /// <summary>
        /// Progress bars and buttons are kept in fields because the async handlers and progress
        /// callbacks reach them after InitializeView has returned.
        /// </summary>
        private ProgressBar backupProgressBar;
        private ProgressBar restoreProgressBar;
        private IconizedButton backupLauncherSettingsButton;
        private IconizedButton restoreLauncherSettingsButton;

        public PersonalizeLauncherSettings(Context context)
            : base(context)
        {
        }

        public PersonalizeLauncherSettings(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PersonalizeLauncherSettings(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeLauncherSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.personalize_launcher_settings_layout, this);
            LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            Orientation = Android.Widget.Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            backupLauncherSettingsButton = FindViewById<IconizedButton>(Resource.Id.backupLauncherSettingsButton);
            Utilities.ConfigureAsyncButtonHandlers(backupLauncherSettingsButton, MainActivity, null, OnBackupButtonClickedAsync);

            restoreLauncherSettingsButton = FindViewById<IconizedButton>(Resource.Id.restoreLauncherSettingsButton);
            Utilities.ConfigureAsyncButtonHandlers(restoreLauncherSettingsButton, MainActivity, null, OnRestoreButtonClickedAsync);

            Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconizedButton>(Resource.Id.resetLauncherSettingsButton), MainActivity, null, OnResetButtonClickedAsync);

            IconizedSwitch useOneDriveForBackupAndRestoreSwitch = FindViewById<IconizedSwitch>(Resource.Id.useOneDriveForBackupAndRestoreSwitch);
            backupProgressBar = FindViewById<ProgressBar>(Resource.Id.backupProgressBar);
            restoreProgressBar = FindViewById<ProgressBar>(Resource.Id.restoreProgressBar);
            // The switch starts from the stored OneDrive choice; each change is handed, together
            // with the switch itself, to
            // PersonalizePremiumSettings.UpdateOneDriveForBackupAndRestore.
            useOneDriveForBackupAndRestoreSwitch.Checked = LauncherSettings.UseOneDriveForBackup;
            useOneDriveForBackupAndRestoreSwitch.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs e)
            {
                PersonalizePremiumSettings.UpdateOneDriveForBackupAndRestore(MainActivity, useOneDriveForBackupAndRestoreSwitch);
            };

            IconizedSwitch makeMeAdminSwitch = FindViewById<IconizedSwitch>(Resource.Id.makeMeAdminSwitch);
            // The initial state comes from the live device admin status, not from a stored
            // setting.
            makeMeAdminSwitch.Checked = MainActivity.DeviceAdminService.IsAdminActive();
            makeMeAdminSwitch.CheckedChange += (object s, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (e.IsChecked)
                {
                    if (!MainActivity.DeviceAdminService.EnableActiveAdmin())
                    {
                        // If activation reports failure the switch is turned back off; that change
                        // raises CheckedChange again with IsChecked false, which takes the else
                        // branch and calls DisableActiveAdmin.
                        makeMeAdminSwitch.Checked = false;
                    }
                }
                else
                {
                    MainActivity.DeviceAdminService.DisableActiveAdmin();
                }
            };
        }

        private async Task OnBackupButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            // Without write storage permission the method does nothing and leaves both buttons as
            // they are.
            if (MainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestId))
            {
                try
                {
                    // Both buttons are disabled so a restore cannot start while a backup runs; the
                    // finally block turns them back on even if getting the path or the backup
                    // throws, and the exception still reaches the caller.
                    backupLauncherSettingsButton.Enabled = false;
                    restoreLauncherSettingsButton.Enabled = false;
                    // Backup passes true to GetLauncherBackupPathAsync; restore passes false.
                    string backupFolderPath = await this.MainActivity.MemoryService.GetLauncherBackupPathAsync(true);
                    await MainActivity.LocalStorageService.BackupSettingsAsync(backupFolderPath, BackupProgressHander);
                }
                finally
                {
                    backupLauncherSettingsButton.Enabled = true;
                    restoreLauncherSettingsButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Progress callback handed to BackupSettingsAsync; each reported percentage, for example
        /// 40, is forwarded to the backup progress bar.
        /// </summary>
        private void BackupProgressHander(int progressPercentage)
        {
            Utilities.UpdateProgressBarProgress(progressPercentage, this.backupProgressBar);
        }

        private void RestoreProgressHander(int progressPercentage)
        {
            Utilities.UpdateProgressBarProgress(progressPercentage, this.restoreProgressBar);
        }

        private async Task OnRestoreButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            // Task.Delay(0) returns an already completed task, so the method finishes
            // synchronously once the dialog has been shown.
            await Task.Delay(0);
            // Restore does not start here; RestoreSettingsAsync runs only through the confirm
            // callback given to the dialog, along with the restore title and description strings.
            Utilities.ShowDialogForConfirmation(MainActivity, () => RestoreSettingsAsync(), null, Resource.String.restore_launcher_settings, Resource.String.restore_launcher_description);
        }

        /// <summary>
        /// Mirrors the backup flow, using the restore progress bar and skipping the storage
        /// permission check.
        /// </summary>
        private async Task RestoreSettingsAsync()
        {
            try
            {
                restoreLauncherSettingsButton.Enabled = false;
                backupLauncherSettingsButton.Enabled = false;
                string backupFolderPath = await this.MainActivity.MemoryService.GetLauncherBackupPathAsync(false);
                await MainActivity.LocalStorageService.RestoreSettingsAsync(backupFolderPath, RestoreProgressHander);
            }
            finally
            {
                restoreLauncherSettingsButton.Enabled = true;
                backupLauncherSettingsButton.Enabled = true;
            }
        }

        private async Task OnResetButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            // Reset also waits for confirmation and calls LocalStorageService.ResetSettings from
            // the dialog callback; it shows no progress and disables no button.
            Utilities.ShowDialogForConfirmation(MainActivity, () => MainActivity.LocalStorageService.ResetSettings(), null, Resource.String.reset_launcher_settings, Resource.String.reset_launcher_description);
        }
    }
}
