/*
 * Runs the windows page of the personalize settings. Its switches control double click, the file
 * explorer ribbon, header, footer and checkboxes, the OneDrive shortcut and how windows behave on
 * the home button, and its buttons add or sign out a OneDrive account. Each switch is set from the
 * stored launcher setting and writes its new state back on every change, while several "show" or
 * "move" switches store the inverse of their state in a "hide" or "do not" setting. The
 * minimized-windows switch is enabled only while closing windows on home press is off. The
 * OneDrive section is rebuilt from the registered account at setup and after each register or
 * sign-out.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Microsoft.Identity.Client;
using System;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeWindowsSettings : PersonalizeSettingsBase
    {
        /// <summary>
        /// Kept as a field because the close-windows handler and
        /// VerifyOpenMinimizedWindowsOnDoubleTapOnHomeButtonSwitchEnabledState change its enabled
        /// state after setup.
        /// </summary>
        private IconizedSwitch openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch;

        /// <summary>
        /// Kept as fields because InitializeOneDriveAccountsListAsync switches their visibility
        /// after each account change.
        /// </summary>
        private IconizedButton registerNewOneDriveAccount;
        private IconizedButton signOutOneDriveAccount;

        public PersonalizeWindowsSettings(Context context)
            : base(context)
        {
        }

        public PersonalizeWindowsSettings(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PersonalizeWindowsSettings(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeWindowsSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.personalize_windows_settings_layout, this);
            LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            Orientation = Android.Widget.Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            IconizedSwitch enableDoubleClickSwitch = FindViewById<IconizedSwitch>(Resource.Id.enableDoubleClickSwitch);
            enableDoubleClickSwitch.Checked = LauncherSettings.EnableDoubleClick;
            enableDoubleClickSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateEnableDoubleClickSetting(enableDoubleClickSwitch.Checked);
            };

            IconizedSwitch showRibbonControlSwitch = FindViewById<IconizedSwitch>(Resource.Id.showRibbonControlSwitch);
            // Inverted mapping: the switch shows the ribbon while the setting hides it, so a
            // checked switch stores HideFileExplorerRibbon as false and an unchecked one stores
            // true. The header, footer, OneDrive shortcut, move-freely and minimized-windows
            // switches below follow the same pattern.
            showRibbonControlSwitch.Checked = !LauncherSettings.HideFileExplorerRibbon;
            showRibbonControlSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateHideFileExplorerRibbonSetting(!showRibbonControlSwitch.Checked);
            };

            IconizedSwitch showFilesHeaderSwitch = FindViewById<IconizedSwitch>(Resource.Id.showFilesHeaderSwitch);
            showFilesHeaderSwitch.Checked = !LauncherSettings.HideFileListHeader;
            showFilesHeaderSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateHideFileListHeaderSetting(!showFilesHeaderSwitch.Checked);
            };

            IconizedSwitch showFilesFooterSwitch = FindViewById<IconizedSwitch>(Resource.Id.showFilesFooterSwitch);
            showFilesFooterSwitch.Checked = !LauncherSettings.HideFilesFooter;
            showFilesFooterSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateHideFilesFooterSetting(!showFilesFooterSwitch.Checked);
            };

            IconizedSwitch showOneDriveShortcutSwitch = FindViewById<IconizedSwitch>(Resource.Id.showOneDriveShortcutSwitch);
            showOneDriveShortcutSwitch.Checked = !LauncherSettings.HideOneDriveShortcut;
            showOneDriveShortcutSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateHideOneDriveShortcutSetting(!showOneDriveShortcutSwitch.Checked);
                // The setting is saved before MainActivity.Recreate is called, so the new value is
                // stored by the time the recreate runs.
                MainActivity.Recreate();
            };

            IconizedSwitch showCheckboxesSwitch = FindViewById<IconizedSwitch>(Resource.Id.showCheckboxesSwitch);
            showCheckboxesSwitch.Checked = LauncherSettings.ShowFileExploreCheckBoxes;
            showCheckboxesSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateShowFileExploreCheckBoxesSetting(showCheckboxesSwitch.Checked);
            };

            IconizedSwitch closeWindowsOnHomeButtonPressSwitch = FindViewById<IconizedSwitch>(Resource.Id.closeWindowsOnHomeButtonPressSwitch);
            closeWindowsOnHomeButtonPressSwitch.Checked = LauncherSettings.CloseWindowsOnHomeButtonPress;
            closeWindowsOnHomeButtonPressSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateCloseWindowsOnHomeButtonPressSetting(closeWindowsOnHomeButtonPressSwitch.Checked);
                // Turning close-on-home on disables the minimized-windows switch, and turning it
                // off enables it again; the minimized setting itself is left unchanged.
                VerifyOpenMinimizedWindowsOnDoubleTapOnHomeButtonSwitchEnabledState();
            };

            IconizedSwitch moveWindowsFreelySwitch = FindViewById<IconizedSwitch>(Resource.Id.moveWindowsFreelySwitch);
            moveWindowsFreelySwitch.Checked = !LauncherSettings.DoNotMoveWindowsFreely;
            moveWindowsFreelySwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateDoNotMoveWindowsFreelySetting(!moveWindowsFreelySwitch.Checked);
            };

            openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch);
            // Checked means LeaveWindowsMinimizedOnHomeButtonPress is false.
            openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch.Checked = !LauncherSettings.LeaveWindowsMinimizedOnHomeButtonPress;
            openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch.CheckedChange += delegate (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
            {
                LauncherSettings.UpdateLeaveWindowsMinimizedOnHomeButtonPressSetting(!openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch.Checked);
            };
            // This must run after the field is assigned above; it sets the switch's initial
            // enabled state to match the stored close-on-home setting.
            VerifyOpenMinimizedWindowsOnDoubleTapOnHomeButtonSwitchEnabledState();

            registerNewOneDriveAccount = FindViewById<IconizedButton>(Resource.Id.registerNewOneDriveAccount);
            Utilities.ConfigureAsyncButtonHandlers(registerNewOneDriveAccount, MainActivity, null, OnRegisterNewOneDriveAccountClickAsync);

            signOutOneDriveAccount = FindViewById<IconizedButton>(Resource.Id.signOutOneDriveAccount);
            Utilities.ConfigureAsyncButtonHandlers(signOutOneDriveAccount, MainActivity, null, OnSignoutOneDriveAccountClickAsync);

            // Called after both OneDrive button fields are set, because it changes their
            // visibility. The task is not awaited, so InitializeView returns before the account
            // lookup finishes.
            InitializeOneDriveAccountsListAsync();
        }

        private async Task OnRegisterNewOneDriveAccountClickAsync(MainActivity mainActivity, View button, int? buttonId)
        {
            // Requests a token for the user, then refreshes the list so any account now registered
            // is shown and the buttons match it.
            await MainActivity.OneDriveService.GetTokenForUserAsync();
            await InitializeOneDriveAccountsListAsync();
        }

        private async Task OnSignoutOneDriveAccountClickAsync(MainActivity mainActivity, View button, int? buttonId)
        {
            // After sign-out the refresh redraws the list and shows whichever button matches the
            // account state that is then returned.
            await MainActivity.OneDriveService.SignOutUserAsync();
            await InitializeOneDriveAccountsListAsync();
        }

        /// <summary>
        /// Shows at most one account, the one returned by GetRegisteredOneDriveAccountAsync. With
        /// an account only the sign-out button is visible; with null only the register button is.
        /// </summary>
        private async Task InitializeOneDriveAccountsListAsync()
        {
            LinearLayout registeredOnedriveAccountsLayout = FindViewById<LinearLayout>(Resource.Id.registeredOnedriveAccountsLayout);
            // Clearing the layout first keeps repeated refreshes from stacking duplicate account
            // rows.
            registeredOnedriveAccountsLayout.RemoveAllViews();

            IAccount result = await MainActivity.OneDriveService.GetRegisteredOneDriveAccountAsync();
            if (result != null)
            {
                CreateViewAndAddToLayout(result, registeredOnedriveAccountsLayout);
                registerNewOneDriveAccount.Visibility = ViewStates.Gone;
                signOutOneDriveAccount.Visibility = ViewStates.Visible;
            }
            else
            {
                registerNewOneDriveAccount.Visibility = ViewStates.Visible;
                signOutOneDriveAccount.Visibility = ViewStates.Gone;
            }
        }

        private void CreateViewAndAddToLayout(IAccount oneDriveAccount, LinearLayout oneDriveAccountContainer)
        {
            // Reuses KeyboardSettingControl as a display row, putting the account username in
            // Description and the onedrive_icon string resource in ShortcutIcon.
            KeyboardSettingControl oneDriveAccountView = new KeyboardSettingControl(MainActivity)
            {
                Description = oneDriveAccount.Username,
                ShortcutIcon = MainActivity.GetString(Resource.String.onedrive_icon)
            };
            oneDriveAccountContainer.AddView(oneDriveAccountView);
        }

        private void VerifyOpenMinimizedWindowsOnDoubleTapOnHomeButtonSwitchEnabledState()
        {
            // Example: with CloseWindowsOnHomeButtonPress true the switch is disabled, and with
            // false it is enabled.
            openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch.Enabled = !LauncherSettings.CloseWindowsOnHomeButtonPress;
        }
    }
}
