/*
 * Builds the premium personalization panel, where each control edits a launcher setting that only
 * subscribers may change. Switches and radio buttons are seeded from the stored settings. They
 * then go through static update methods that compare the control with the stored value, put the
 * control back when the billing service reports no active subscription, and otherwise save the new
 * value. Each radio group runs its update once at start with null event args, which only enforces
 * the free defaults, and again on each click with real args, which also saves. The static methods
 * take the main activity and the controls as arguments so that other panels can reuse them.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using IME = Android.Views.InputMethods;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Android.Content.Res;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizePremiumSettings : PersonalizeSettingsBase
    {
        public PersonalizePremiumSettings(Context context) : base(context) { }

        public PersonalizePremiumSettings(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PersonalizePremiumSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected PersonalizePremiumSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);

            //  Layout inflater; add the UI contents
            LayoutInflater inflater = (Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater);
            inflater.Inflate(Resource.Layout.PersonalizePremiumSettings, this);

            this.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            this.Orientation = Android.Widget.Orientation.Vertical;
        }

        /// <summary>
        /// Held as fields because the click handlers receive only sender and args, yet the static
        /// update methods need every button in the group.
        /// </summary>
        RadioButton radioWin10LegacyStyle;
        RadioButton radioWin10ModernStyle;
        RadioButton colorSchemeRadioDarkMode;
        RadioButton colorSchemeRadioLightMode;
        RadioButton colorSchemeRadioSystemMode;

        protected override void InitializeView()
        {
            IconizedSwitch showEventsInCalendarSwitch = FindViewById<IconizedSwitch>(Resource.Id.showEventsInCalendarSwitch);
            showEventsInCalendarSwitch.Checked = this.LauncherSettings.ShowEventsInCalendar;
            showEventsInCalendarSwitch.CheckedChange += (sender, e) =>
            {
                // Routed through the shared static check, which can undo the toggle when the
                // subscription or calendar permission is missing.
                ShowEventsInCalendarUpdate(MainActivity, showEventsInCalendarSwitch);
            };

            IconizedButton riceUpCommunity = FindViewById<IconizedButton>(Resource.Id.riceUpCommunity);
            riceUpCommunity.SetBackgroundColor(ThemeUtilities.WindowColorGradient2);

            riceUpCommunity.Click += (s, e) =>
            {
                // This button saves nothing; it only opens the payment dialog.
                MainActivity.BillingService.ShowPaymentDialog();
            };

            IconizedSwitch useOneDriveForBackupAndRestoreSwitch = FindViewById<IconizedSwitch>(Resource.Id.useOneDriveForBackupAndRestoreSwitch);
            useOneDriveForBackupAndRestoreSwitch.Checked = this.LauncherSettings.UseOneDriveForBackup;
            useOneDriveForBackupAndRestoreSwitch.CheckedChange += (sender, e) =>
            {
                UpdateOneDriveForBackupAndRestore(MainActivity, useOneDriveForBackupAndRestoreSwitch);
            };

            InitializeRadioButtons();
        }

        /// <summary>
        /// Gated on both an active subscription and calendar read permission. Example: the stored
        /// value is false and the user checks the switch; with no subscription the switch is put
        /// back to false. If that raises CheckedChange again, the second pass finds the switch
        /// equal to the stored value and stops, so there is no loop. The time settings panel also
        /// calls this for its own copy of the switch.
        /// </summary>
        public static void ShowEventsInCalendarUpdate(MainActivity mainActivity, IconizedSwitch showEventsInCalendarSwitch)
        {
            bool showEventsInCalendar = showEventsInCalendarSwitch.Checked;

            if (mainActivity.LauncherSettings.ShowEventsInCalendar != showEventsInCalendar)
            {
                if (!mainActivity.BillingService.DoesUserHaveActiveSubscription() || !mainActivity.PermissionsManager.CheckReadCalendarPermission())
                {
                    // Reverting instead of saving leaves the stored setting as it was.
                    showEventsInCalendarSwitch.Checked = !showEventsInCalendar;
                }
                else
                {
                    mainActivity.LauncherSettings.UpdateShowEventsInCalendarSetting(showEventsInCalendar);
                }
            }
        }

        /// <summary>
        /// Same compare, revert-or-save pattern as the calendar switch, but gated only on an active
        /// subscription.
        /// </summary>
        internal static void UpdateOneDriveForBackupAndRestore(MainActivity mainActivity, IconizedSwitch useOneDriveForBackupAndRestoreSwitch)
        {
            bool useOneDriveForBackupAndRestore = useOneDriveForBackupAndRestoreSwitch.Checked;

            if (mainActivity.LauncherSettings.UseOneDriveForBackup != useOneDriveForBackupAndRestore)
            {
                if (!mainActivity.BillingService.DoesUserHaveActiveSubscription())
                {
                    useOneDriveForBackupAndRestoreSwitch.Checked = !useOneDriveForBackupAndRestore;
                }
                else
                {
                    mainActivity.LauncherSettings.UpdateOneDriveForBackupSetting(useOneDriveForBackupAndRestore);
                }
            }
        }

        /// <summary>
        /// Same pattern for super dark mode, called from the switch handler set up in
        /// InitializeDarknessModeRadioButtons.
        /// </summary>
        internal static void SuperDarkModeUpdate(MainActivity mainActivity, IconizedSwitch superDarkModeSwitch)
        {
            bool superDarkModeIsEnaledSetting = superDarkModeSwitch.Checked;

            if (mainActivity.LauncherSettings.SuperDarkMode != superDarkModeIsEnaledSetting)
            {
                if (!mainActivity.BillingService.DoesUserHaveActiveSubscription())
                {
                    superDarkModeSwitch.Checked = !superDarkModeIsEnaledSetting;
                }
                else
                {
                    mainActivity.LauncherSettings.UpdateSuperDarkModeSetting(superDarkModeIsEnaledSetting);
                }
            }
        }

        public void InitializeRadioButtons()
        {
            radioWin10LegacyStyle = FindViewById<RadioButton>(Resource.Id.radioWin10LegacyStyle);
            radioWin10ModernStyle = FindViewById<RadioButton>(Resource.Id.radioWin10ModernStyle);
            
            radioWin10LegacyStyle.SetTextColor(ThemeUtilities.MyTextColor);
            radioWin10ModernStyle.SetTextColor(ThemeUtilities.MyTextColor);

            // A stored style matching neither case leaves both buttons unchecked, and the call
            // below then checks legacy only when there is no subscription.
            switch (this.LauncherSettings.LauncherStyle)
            {
                case LauncherStyle.Win10Legacy:
                    radioWin10LegacyStyle.Checked = true;
                    break;
                case LauncherStyle.Win10Modern:
                    radioWin10ModernStyle.Checked = true;
                    break;
                default:
                    break;
            }

            // Null args make updateSettings false, so this start-up pass only forces the free
            // default on non-subscribers and saves nothing. For example, a stored Win10Modern with
            // no subscription ends with legacy checked while the stored style stays unchanged.
            OnWindowsStyleRadioButtonClicked(null, null);

            // Attached only after seeding; clicks pass non-null args, so each later pass saves the
            // choice.
            radioWin10LegacyStyle.Click += OnWindowsStyleRadioButtonClicked;
            radioWin10ModernStyle.Click += OnWindowsStyleRadioButtonClicked;

            InitializeDarknessModeRadioButtons();
        }

        private void InitializeDarknessModeRadioButtons()
        {
            colorSchemeRadioDarkMode = FindViewById<RadioButton>(Resource.Id.colorSchemeRadioDarkMode);
            colorSchemeRadioLightMode = FindViewById<RadioButton>(Resource.Id.colorSchemeRadioLightMode);
            colorSchemeRadioSystemMode = FindViewById<RadioButton>(Resource.Id.colorSchemeRadioSystemMode);

            colorSchemeRadioDarkMode.SetTextColor(ThemeUtilities.MyTextColor);
            colorSchemeRadioLightMode.SetTextColor(ThemeUtilities.MyTextColor);
            colorSchemeRadioSystemMode.SetTextColor(ThemeUtilities.MyTextColor);

            switch (this.LauncherSettings.ColorScheme)
            {
                case ColorScheme.Dark:
                    colorSchemeRadioDarkMode.Checked = true;
                    break;
                case ColorScheme.Light:
                    colorSchemeRadioLightMode.Checked = true;
                    break;
                case ColorScheme.System:
                    colorSchemeRadioSystemMode.Checked = true;
                    break;
                default:
                    break;
            }

            // As with the style group, null args make this a check-only pass that forces dark mode
            // for non-subscribers.
            OnColorSchemeRadioButtonClicked(null, null);

            colorSchemeRadioDarkMode.Click += OnColorSchemeRadioButtonClicked;
            colorSchemeRadioLightMode.Click += OnColorSchemeRadioButtonClicked;
            colorSchemeRadioSystemMode.Click += OnColorSchemeRadioButtonClicked;


            IconizedSwitch superDarkModeSwitch = FindViewById<IconizedSwitch>(Resource.Id.superDarkModeSwitch);
            // The super dark switch is wired alongside the colour scheme controls and follows the
            // same subscription gate through SuperDarkModeUpdate.
            superDarkModeSwitch.Checked = this.LauncherSettings.SuperDarkMode;

            superDarkModeSwitch.CheckedChange += (sender, e) =>
            {
                SuperDarkModeUpdate(MainActivity, superDarkModeSwitch);
            };

        }

        private void OnColorSchemeRadioButtonClicked(object sender, EventArgs e)
        {
            // Using e != null tells a real click, which saves, from the start-up pass, which only
            // checks.
            LauncheColorSchemeUpdate(MainActivity, this.colorSchemeRadioDarkMode, this.colorSchemeRadioLightMode, this.colorSchemeRadioSystemMode, e != null);
        }

        private void OnWindowsStyleRadioButtonClicked(object sender, EventArgs e)
        {
            LauncherThemeStyleUpdate(MainActivity, radioWin10LegacyStyle, radioWin10ModernStyle, e != null);
        }

        public static void LauncherThemeStyleUpdate(MainActivity mainActivity, RadioButton radioWin10LegacyStyle, RadioButton radioWin10ModernStyle, bool updateSettings)
        {
            // Without a subscription only the legacy style is allowed, so any other choice is
            // reverted to it and nothing is saved.
            if (!mainActivity.BillingService.DoesUserHaveActiveSubscription(updateSettings))
            {
                if (!radioWin10LegacyStyle.Checked)
                {
                    radioWin10LegacyStyle.Checked = true;
                }
            }
            else
            {
                // With a subscription the checked button decides the saved style; if neither is
                // checked nothing is saved.
                if (radioWin10LegacyStyle.Checked)
                {
                    if (updateSettings)
                    {
                        mainActivity.LauncherSettings.UpdateLauncherStyleSetting(LauncherStyle.Win10Legacy);
                    }
                }
                else if (radioWin10ModernStyle.Checked)
                {
                    if (updateSettings)
                    {
                        mainActivity.LauncherSettings.UpdateLauncherStyleSetting(LauncherStyle.Win10Modern);
                    }
                }
            }
        }

        

        internal static void LauncheColorSchemeUpdate(MainActivity mainActivity, RadioButton colorSchemeRadioDarkMode, RadioButton colorSchemeRadioLightMode, RadioButton colorSchemeRadioSystemMode, bool updateSettings)
        {
            // Non-subscribers are held to the dark scheme: the choice is reverted and not saved.
            if (!mainActivity.BillingService.DoesUserHaveActiveSubscription(updateSettings))
            {
                if (!colorSchemeRadioDarkMode.Checked)
                {
                    colorSchemeRadioDarkMode.Checked = true;
                }
            }
            else
            {
                if (colorSchemeRadioDarkMode.Checked)
                {
                    if (updateSettings)
                    {
                        mainActivity.LauncherSettings.UpdateColorSchemeSetting(ColorScheme.Dark);
                    }
                }
                else if (colorSchemeRadioLightMode.Checked)
                {
                    if (updateSettings)
                    {
                        mainActivity.LauncherSettings.UpdateColorSchemeSetting(ColorScheme.Light);
                    }
                }
                else if (colorSchemeRadioSystemMode.Checked)
                {
                    if (updateSettings)
                    {
                        mainActivity.LauncherSettings.UpdateColorSchemeSetting(ColorScheme.System);
                    }
                }

                // Every saving click by a subscriber shows the restart confirmation, even one that
                // re-selects the current scheme or matches no checked button.
                if (updateSettings)
                {
                    mainActivity.IconPackService.ShowConfirmationDialogForRestartingLauncher(Resource.String.invokeThemeChanged);
                }
            }
        }
    }
}
