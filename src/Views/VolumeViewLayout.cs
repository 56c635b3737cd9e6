namespace Com.TalmeRex.Launcher.WinX.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Android.Content;
    using Android.Media;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;

    using Com.TalmeRex.Launcher.WinX.Services;
    using Com.TalmeRex.Launcher.WinX.Utility;
    using Com.TalmeRex.Launcher.WinX.Views.Controls;

    using Xamarin.Essentials;

    /// <summary>
    /// Class VolumeViewLayout.
    /// Implements the <see cref="DynamicViewLayoutBase" />
    /// </summary>
    /// <seealso cref="DynamicViewLayoutBase" />
    public class VolumeViewLayout : DynamicViewLayoutBase
    {
        /// <summary>
        /// The audio service
        /// </summary>
        private LauncherAudioService audioService;

        /// <summary>
        /// The notification manager
        /// </summary>
        private Android.App.NotificationManager notificationManager;

        /// <summary>
        /// The inner layout
        /// </summary>
        private LinearLayout innerLayout;

        /// <summary>
        /// The volume radio group
        /// </summary>
        private RadioGroup volumeRadioGroup;

        /// <summary>
        /// The silent radio button
        /// </summary>
        private RadioButton silentRadioButton;

        /// <summary>
        /// The vibrate radio button
        /// </summary>
        private RadioButton vibrateRadioButton;

        /// <summary>
        /// The normal radio button
        /// </summary>
        private RadioButton normalRadioButton;

        /// <summary>
        /// The volume control dictionary
        /// </summary>
        private Dictionary<AudioType, VolumeControl> volumeControlDictionary;

        /// <summary>
        /// The audio types
        /// </summary>
        private List<AudioType> audioTypes;

        /// <summary>
        /// The do not disturb switch
        /// </summary>
        private IconizedSwitch doNotDisturbSwitch;

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public VolumeViewLayout(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        public VolumeViewLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        /// <param name="defStyleAttr">The definition style attribute.</param>
        public VolumeViewLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeViewLayout" /> class.
        /// </summary>
        /// <param name="javaReference">The java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected VolumeViewLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Gets the recurring interval in milli seconds.
        /// </summary>
        /// <value>The recurring interval in milli seconds.</value>
        protected override int RecurringIntervalInMilliSeconds => Constants.VOLUME_REFRESH_DURATION_MS;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.audioService = this.mainActivity.LauncherAudioService;
            this.notificationManager = (Android.App.NotificationManager)this.mainActivity.GetSystemService(Context.NotificationService);
            this.innerLayout = this.FindViewById<LinearLayout>(Resource.Id.innerLayout);
            this.volumeRadioGroup = this.FindViewById<RadioGroup>(Resource.Id.volumeRadioGroup);
            this.doNotDisturbSwitch = this.FindViewById<IconizedSwitch>(Resource.Id.doNotDisturbSwitch);

            // With no do-not-disturb settings screen on the device, the ringer group and DND
            // switch are hidden and setup stops here, so the radio-button fields stay null;
            // SetRingerModeRadioButtons relies on the hidden group to return before touching them.
            if (!this.mainActivity.PermissionsManager.DoesDoNotDisturbIntentExistOnDevice())
            {
                this.volumeRadioGroup.Visibility = Android.Views.ViewStates.Gone;
                this.doNotDisturbSwitch.Visibility = Android.Views.ViewStates.Gone;
                return;
            }

            // Fires on every checked change, including changes made in code by
            // UpdateLatchingStatusOfDoNotDisturbButton; a state that already matches the current
            // filter is left alone.
            this.doNotDisturbSwitch.CheckedChange += (sender, e) =>
                {
                    if (this.doNotDisturbSwitch.Checked == (this.notificationManager.CurrentInterruptionFilter == Android.App.InterruptionFilter.None))
                    {
                        return;
                    }

                    this.ToggleDoNotDisturbFeature();
                };

            this.silentRadioButton = this.FindViewById<RadioButton>(Resource.Id.silentRadioButton);
            this.vibrateRadioButton = this.FindViewById<RadioButton>(Resource.Id.vibrateRadioButton);
            // The vibrate option is shown only when the audio service reports vibration support.
            if (!this.audioService.IsVibrationSupported)
            {
                this.vibrateRadioButton.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                this.vibrateRadioButton.Visibility = Android.Views.ViewStates.Visible;
            }

            this.normalRadioButton = this.FindViewById<RadioButton>(Resource.Id.normalRadioButton);

            this.silentRadioButton.SetTextColor(ThemeUtilities.MyTextColor);
            this.vibrateRadioButton.SetTextColor(ThemeUtilities.MyTextColor);
            this.normalRadioButton.SetTextColor(ThemeUtilities.MyTextColor);

            // Silent mode goes through the audio service's own method, and only the recurring work
            // runs afterwards, not the one-time work.
            this.silentRadioButton.Click += async (sender, e) =>
                {
                    await this.audioService.MakeDeviceSilentAsync();
                    await this.RecurringPopulationWorkAsync();
                };

            this.vibrateRadioButton.Click += async (sender, e) =>
                {
                    // Vibrate and normal set the mode, repopulate the view, and only then signal
                    // the change through OnRingerSettingChanged.
                    this.audioService.RingerMode = RingerMode.Vibrate;
                    await this.PopulateViewAsync();
                    this.audioService.OnRingerSettingChanged();
                };

            this.normalRadioButton.Click += async (sender, e) =>
                {
                    this.audioService.RingerMode = RingerMode.Normal;
                    await this.PopulateViewAsync();
                    this.audioService.OnRingerSettingChanged();
                };
        }

        /// <summary>
        /// Updates the latching status of do not disturb button.
        /// </summary>
        private void UpdateLatchingStatusOfDoNotDisturbButton()
        {
            // Skipped when the switch is hidden, since Initialize hides it on devices without a
            // DND screen.
            if (this.doNotDisturbSwitch.Visibility == Android.Views.ViewStates.Visible)
            {
                // The switch counts as on only for the None interruption filter; Priority or
                // Alarms-only filters show as off.
                this.doNotDisturbSwitch.Checked = this.notificationManager.CurrentInterruptionFilter == Android.App.InterruptionFilter.None;
                this.doNotDisturbSwitch.SwitchIconText = this.mainActivity.GetString(this.doNotDisturbSwitch.Checked ? Resource.String.toggle_on_icon : Resource.String.toggle_off_icon);
            }
        }

        /// <summary>
        /// Toggles the do not disturb feature.
        /// </summary>
        private void ToggleDoNotDisturbFeature()
        {
            try
            {
                // Without DND permission the switch is left in whatever position the user moved it
                // to; no filter is applied.
                if (!this.mainActivity.PermissionsManager.CheckDontDisurbPermission(PermissionsManager.DoNotDisturbPermissionRequestId))
                {
                    return;
                }

                // The switch's new state decides the filter: off maps to All and on maps to None,
                // matching how the latch is read back.
                if (!this.doNotDisturbSwitch.Checked)
                {
                    this.notificationManager.SetInterruptionFilter(Android.App.InterruptionFilter.All);
                    this.doNotDisturbSwitch.SwitchIconText = this.mainActivity.GetString(Resource.String.toggle_off_icon);
                }
                else
                {
                    this.notificationManager.SetInterruptionFilter(Android.App.InterruptionFilter.None);
                    this.doNotDisturbSwitch.SwitchIconText = this.mainActivity.GetString(Resource.String.toggle_on_icon);
                }
            }
            catch
            {
                this.mainActivity.ShowToast(Resource.String.dnd_toast_message);
            }
        }

        /// <summary>
        /// Sets the ringer mode radio buttons.
        /// </summary>
        private void SetRingerModeRadioButtons()
        {
            try
            {
                // A hidden ringer group means the radio-button fields were never assigned, so they
                // must not be touched.
                if (this.volumeRadioGroup.Visibility == Android.Views.ViewStates.Gone)
                {
                    return;
                }

                RingerMode ringerMode = this.audioService.RingerMode;

                // Each branch writes Checked only when it differs, so a refresh does not raise
                // needless check-change events.
                if (ringerMode == RingerMode.Normal)
                {
                    if (!this.normalRadioButton.Checked)
                    {
                        this.normalRadioButton.Checked = true;
                    }
                }
                else if (ringerMode == RingerMode.Vibrate)
                {
                    if (!this.vibrateRadioButton.Checked)
                    {
                        this.vibrateRadioButton.Checked = true;
                    }
                }
                else if (ringerMode == RingerMode.Silent)
                {
                    if (!this.silentRadioButton.Checked)
                    {
                        this.silentRadioButton.Checked = true;
                    }
                }
            }
            catch (Exception e)
            {
                this.mainActivity.SendEmailForBenignException(e, nameof(this.SetRingerModeRadioButtons));
            }
        }

        /// <summary>
        /// Ones the time population work asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OneTimePopulationWorkAsync()
        {
            await Task.Delay(0);

            // Without DND permission the whole volume panel hides, which also stops the base from
            // starting the refresh timer.
            if (!this.mainActivity.PermissionsManager.CheckDontDisurbPermission(PermissionsManager.DoNotDisturbPermissionRequestIdFromVolumeView))
            {
                this.Visibility = Android.Views.ViewStates.Gone;
                return;
            }

            this.UpdateLatchingStatusOfDoNotDisturbButton();

            // The per-stream controls are built only once; later population calls reuse them
            // instead of adding duplicate views.
            if (this.volumeControlDictionary == null)
            {
                this.volumeControlDictionary = new Dictionary<AudioType, VolumeControl>();
                this.audioTypes = this.audioService.GetAudioTypes();

                foreach (var audioType in this.audioTypes)
                {
                    // One VolumeControl per audio type, in the order GetAudioTypes returns, keyed
                    // so the recurring work can find each one.
                    var volumeControl = new VolumeControl(this.mainActivity) { AudioService = this.audioService, AudioType = audioType };
                    this.volumeControlDictionary.Add(audioType, volumeControl);
                    this.innerLayout.AddView(volumeControl);
                }
            }
        }

        /// <summary>
        /// Recurrings the population work asynchronous.
        /// </summary>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            // Runs every second, so ringer and volume changes made outside the app show up within
            // about a second.
            await Task.Delay(0);

            this.SetRingerModeRadioButtons();
            // audioTypes stays null until the one-time work has built the controls.
            if (this.audioTypes != null)
            {
                foreach (var audioType in this.audioTypes)
                {
                    this.volumeControlDictionary[audioType].Populate();
                }
            }

            return true;
        }
    }
}
