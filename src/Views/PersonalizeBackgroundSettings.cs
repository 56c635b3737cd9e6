/*
 * Builds the desktop background page of the personalize settings: four radio buttons choose
 * between a built-in wallpaper, a solid colour, the system wallpaper and the Bing wallpaper, and
 * each choice shows only its own panel. DrawViews inflates the layout, and InitializeView then
 * looks up its views, restores the saved state from LauncherSettings and attaches handlers that
 * write user changes back. The same InitializeView subscribes to Bing wallpaper, theme colour and
 * wallpaper refresh events so the date labels stay current, and OnViewClosed removes those
 * subscriptions. The slideshow switch and the thumbnail selection are kept consistent: a slideshow
 * that is on clears the thumbnail highlight, and picking a thumbnail turns the slideshow off.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Collections.Generic;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Utility;

using AndroidX.Core.Graphics;
using Android.Graphics;
using Android.Runtime;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Personalize background settings.
    /// </summary>
    public class PersonalizeBackgroundSettings : PersonalizeSettingsBase
    {
        #region Private Fields

        private ColorPickerManager colorPickerService;
        private RadioButton radioWinXWallpaper;
        private RadioButton radioColor;
        private RadioButton radioSystemWallpaper;
        private RadioButton radioBingWallpaper;
        private LinearLayout winXWallpapersContainer;
        private LinearLayout bingWallpapersContainer;
        private ColorSettingControl desktopColorSettingControl;
        private IconizedSwitch startSlideshowSwitch;
        private TextView slideshowTimerHoursLabel;
        private TextView lastRefreshTimeLabel;
        private SeekBar slideshowTimerHoursBar;
        private ThumbnailImageControl selectedWallpaperThumbnailView;
        private TextView bingWallPaperTitle;
        private TextView bingWallPaperCopyright;
        private TextView bingWallpaperChangeTimeLabel;
        private TextView themeColorChangeTimeLabel;

        #endregion

        #region Constructor

        /// <summary>
        /// Each constructor only forwards to the base; the layout and handlers are set up by the
        /// DrawViews and InitializeView overrides.
        /// </summary>
        public PersonalizeBackgroundSettings(Context context) : base(context)
        {
        }

        public PersonalizeBackgroundSettings(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PersonalizeBackgroundSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// JNI constructor used when the Android runtime creates the managed peer for an existing
        /// Java object.
        /// </summary>
        protected PersonalizeBackgroundSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Protected Methods

        protected override void DrawViews(Context context)
        {
            // Base drawing runs first, and then this page's layout is added as children of this
            // view.
            base.DrawViews(context);

            var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with this view as the root attaches the layout's views directly, so the
            // FindViewById calls in InitializeView can find them.
            layoutInflater.Inflate(Resource.Layout.settings_personalize_background, this);

            // Defaults
            LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            // The page fills its parent and stacks its sections vertically.
            Orientation = Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            // The colour picker manager is bound to the hosting activity.
            colorPickerService = new ColorPickerManager(MainActivity);
            radioWinXWallpaper = FindViewById<RadioButton>(Resource.Id.personalize_background_radio_winxwallpaper);
            radioColor = FindViewById<RadioButton>(Resource.Id.personalize_background_radio_color);
            radioSystemWallpaper = FindViewById<RadioButton>(Resource.Id.personalize_background_radio_systemwallpaper);
            radioBingWallpaper = FindViewById<RadioButton>(Resource.Id.personalize_background_radio_bingwallpaper);

            // All four radio labels use the theme text colour so they stay readable on the current
            // theme.
            radioWinXWallpaper.SetTextColor(ThemeUtilities.MyTextColor);
            radioSystemWallpaper.SetTextColor(ThemeUtilities.MyTextColor);
            radioBingWallpaper.SetTextColor(ThemeUtilities.MyTextColor);
            radioColor.SetTextColor(ThemeUtilities.MyTextColor);

            var changeBingWallpaperDailySwitch = FindViewById<IconizedSwitch>(Resource.Id.personalize_background_changebingwallpaperdaily_switch);
            // The Bing daily switch starts from the stored setting, and every later toggle saves
            // the new value straight away.
            changeBingWallpaperDailySwitch.Checked = MainActivity.LauncherSettings.ChangeBingWallpaperDaily;
            changeBingWallpaperDailySwitch.CheckedChange += (s, e) =>
            {
                MainActivity.LauncherSettings.UpdateChangeBingWallpaperDailySetting(changeBingWallpaperDailySwitch.Checked);
            };

            bingWallPaperTitle = FindViewById<TextView>(Resource.Id.personalize_background_bingwallpapertitle_label);
            bingWallPaperCopyright = FindViewById<TextView>(Resource.Id.personalize_background_bingwallpapercopyright_label);
            bingWallpaperChangeTimeLabel = FindViewById<TextView>(Resource.Id.personalize_background_bingwallpaperchangedatetime_label);
            themeColorChangeTimeLabel = FindViewById<TextView>(Resource.Id.personalize_background_themecolorchangedatetime_label);

            winXWallpapersContainer = FindViewById<LinearLayout>(Resource.Id.personalize_background_winxwallpapers_container);
            bingWallpapersContainer = FindViewById<LinearLayout>(Resource.Id.personalize_background_bingwallpapers_container);
            desktopColorSettingControl = FindViewById<ColorSettingControl>(Resource.Id.personalize_background_desktopcolor_control);
            // The colour control starts with the preset desktop colours and the saved colour, and
            // it reports each new pick through DesktopColorSelectionChangeCallBack.
            desktopColorSettingControl.Initialize(new ColorSettingData
            {
                InitialColorList = PersonalizeSettingsData.DesktopColors,
                SelectedColor = LauncherSettings.DesktopColor,
                CallbackFunction = DesktopColorSelectionChangeCallBack
            });

            // Restores the saved background type. Any value other than the three wallpaper types,
            // colour included, falls to the default branch and checks the colour button.
            switch (LauncherSettings.DesktopBackgroundType)
            {
                case DesktopBackgroundType.WinXWallpaper:
                    radioWinXWallpaper.Checked = true;
                    break;
                case DesktopBackgroundType.SystemWallpaper:
                    radioSystemWallpaper.Checked = true;
                    break;
                case DesktopBackgroundType.BingWallPaper:
                    radioBingWallpaper.Checked = true;
                    break;
                default:
                    radioColor.Checked = true;
                    break;
            }

            // Null arguments mark this as the initial sync: OnRadioButtonClicked only shows the
            // matching panel (and fills the Bing labels) without writing any setting back. The
            // click handlers are attached afterwards, so only real user clicks save a choice.
            OnRadioButtonClicked(null, null);

            radioWinXWallpaper.Click += OnRadioButtonClicked;
            radioColor.Click += OnRadioButtonClicked;
            radioSystemWallpaper.Click += OnRadioButtonClicked;
            radioBingWallpaper.Click += OnRadioButtonClicked;

            ConfigureWallpaperSelectionSettingBasedOnSlideShowSetting(); // This ensures that if start slideshow is selected, no wallpaper is selected to give a visual clue
            // Fills the last-refresh label once at startup, using the same handler that the
            // refresh event calls later.
            OnWallpaperRefreshed(null, null);

            // Builds the built-in wallpaper thumbnails and returns the one at the saved index
            // through the out field, so that later clicks can clear its highlight.
            PopulateWallPaperThumbnails(Resource.Id.personalize_background_winxwallpaperthumbnails_container,
                                        PersonalizeSettingsData.WallPaperDrawables,
                                        PersonalizeSettingsData.WallPaperThumbnails,
                                        LauncherSettings.WinXWallpaperIndex,
                                        WallPaperThumbnailView_Click,
                                        out selectedWallpaperThumbnailView);

            var buttonAddWinXWallpaper = FindViewById<IconizedButton>(Resource.Id.personalize_background_addwinxwallpaper_button);
            buttonAddWinXWallpaper.Click += (s, e) =>
            {
                // Starts image picking with the wallpaper request code, which identifies this
                // request when the result comes back.
                MainActivity.WinXWallpaperService.SelectImage(ActivityRequestCodes.PICK_IMAGE_FOR_WALLPAPER);
            };

            var buttonConfigureWallpaper = FindViewById<IconizedButton>(Resource.Id.personalize_background_configurewallpaper_button);
            buttonConfigureWallpaper.Click += ConfigureWallpaperButton_Click;

            // The slideshow switch reflects the stored setting before its handler is attached.
            startSlideshowSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalize_background_startslideshow_switch);
            startSlideshowSwitch.Checked = LauncherSettings.StartSlideshow;
            startSlideshowSwitch.CheckedChange += (s, e) =>
            {
                // The setting is saved first, because
                // ConfigureWallpaperSelectionSettingBasedOnSlideShowSetting reads
                // LauncherSettings.StartSlideshow rather than the switch.
                LauncherSettings.UpdateStartSlideshowSetting(startSlideshowSwitch.Checked);
                SetSlideshowTimerHoursVisibility();
                ConfigureWallpaperSelectionSettingBasedOnSlideShowSetting();
            };

            slideshowTimerHoursLabel = FindViewById<TextView>(Resource.Id.personalize_background_slideshowtimerhours_label);
            slideshowTimerHoursBar = FindViewById<SeekBar>(Resource.Id.personalize_background_slideshowtimerhours_bar);
            SetSlideshowTimerHoursLabel(LauncherSettings.SlideshowTimerHours);
            // Progress 0 to 23 maps to 1 to 24 hours in SlideshowTimerHoursBar_ProgressChanged; a
            // stored value of 6 hours gives progress 5.
            slideshowTimerHoursBar.Max = 23; // Not an inclusive range limit, so add one to get 24 hours
            slideshowTimerHoursBar.Progress = LauncherSettings.SlideshowTimerHours - 1; // setting the progress should be after setting the max value
            slideshowTimerHoursBar.ProgressChanged += SlideshowTimerHoursBar_ProgressChanged;

            // Subscribes only after every label field has been assigned, because the event
            // handlers write straight into those labels.
            RegisterOrUnRegisterEvents(true);

            // Shows or hides the timer controls to match the initial switch state.
            SetSlideshowTimerHoursVisibility();
        }

        /// <summary>
        /// Shows when the theme colour last changed, converted from UTC to local time, and makes
        /// the label visible. It is also called directly with null arguments to fill the label on
        /// first display.
        /// </summary>
        private void LauncherSettings_ThemeColorChanged(object sender, EventArgs e)
        {
            var changeDateTime = ConvertUtcDateTimeToLocalString(MainActivity.LauncherSettings.ThemeColorChangeDateTimeUtc);
            var message = string.Format(MainActivity.GetString(Resource.String.changed_colour_on_string), changeDateTime);
            themeColorChangeTimeLabel.Visibility = ViewStates.Visible;
            themeColorChangeTimeLabel.Text = message;
        }

        private void LauncherSettings_BingWallpaperChanged(object sender, EventArgs e)
        {
            // Bing Wallpaper Title and Copyright
            if (string.IsNullOrEmpty(MainActivity.LauncherSettings.BingWallpaperTitle))
            {
                bingWallPaperTitle.Visibility = ViewStates.Gone;
            }
            else
            {
                bingWallPaperTitle.Visibility = ViewStates.Visible;
                var message = string.Format(MainActivity.GetString(Resource.String.wallpapertitle_string), MainActivity.LauncherSettings.BingWallpaperTitle);
                bingWallPaperTitle.Text = message;
            }

            if (string.IsNullOrEmpty(MainActivity.LauncherSettings.BingCopyright))
            {
                bingWallPaperCopyright.Visibility = ViewStates.Gone;
            }
            else
            {
                bingWallPaperCopyright.Visibility = ViewStates.Visible;
                var message = MainActivity.LauncherSettings.BingCopyright;
                bingWallPaperCopyright.Text = message;
            }

            // Bing Wallpaper Change Time
            var changeDateTime = ConvertUtcDateTimeToLocalString(MainActivity.LauncherSettings.BingWallpaperToChangeAtDateTimeUtc);
            var changeTimeMessage = string.Format(MainActivity.GetString(Resource.String.wallpapertochangeon_string), changeDateTime);
            bingWallpaperChangeTimeLabel.Visibility = ViewStates.Visible;
            bingWallpaperChangeTimeLabel.Text = changeTimeMessage;
        }

        /// <summary>
        /// Sets the slideshow timer hours label.
        /// </summary>
        /// <param name="hours">Hours.</param>
        private void SetSlideshowTimerHoursLabel(int hours)
        {
            // The label's resource string is a format pattern that takes the hour count as its
            // argument.
            slideshowTimerHoursLabel.Text = string.Format(Context.GetString(Resource.String.slideshowtimerhours_label), hours);
        }

        /// <summary>
        /// Desktop Color selection changed callback.
        /// </summary>
        /// <param name="selectedColor">Selected color.</param>
        private void DesktopColorSelectionChangeCallBack(int id, string selectedColor)
        {
            // Only the colour string is stored; the control's id argument is not used here.
            LauncherSettings.SetDesktopColor(selectedColor);
        }

        /// <summary>
        /// Slideshow timer hours bar progress changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void SlideshowTimerHoursBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Progress index is zero based and so we need to add one to get right slideshow timer hours
            var slideshowTimeHours = e.Progress + 1;

            // Save the slideshow timer hours setting
            LauncherSettings.SetSlideshowTimerHours(slideshowTimeHours);

            // Display the label with right hours count
            SetSlideshowTimerHoursLabel(slideshowTimeHours);
        }

        /// <summary>
        /// Event handler for radio button events.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event parameters.</param>
        private void OnRadioButtonClicked(object sender, EventArgs e)
        {
            // The system wallpaper preferences panel is looked up on every call rather than kept
            // in a field.
            var winXWallpaperPrefsContainer = FindViewById<LinearLayout>(Resource.Id.personalize_background_winxwallpaperprefs_container);

            // This check stands apart from the else-if chain that follows, so the colour, system
            // and Bing checks are still evaluated after it.
            if (radioWinXWallpaper.Checked)
            {
                winXWallpapersContainer.Visibility = ViewStates.Visible;
                desktopColorSettingControl.Visibility = ViewStates.Gone;
                winXWallpaperPrefsContainer.Visibility = ViewStates.Gone;
                bingWallpapersContainer.Visibility = ViewStates.Gone;

                if (e != null)
                {
                    LauncherSettings.SetBackgroundWallpaper(DesktopBackgroundType.WinXWallpaper);
                }
            }

            if (radioColor.Checked)
            {
                winXWallpapersContainer.Visibility = ViewStates.Gone;
                desktopColorSettingControl.Visibility = ViewStates.Visible;
                winXWallpaperPrefsContainer.Visibility = ViewStates.Gone;
                bingWallpapersContainer.Visibility = ViewStates.Gone;

                if (e != null)
                {
                    // Choosing colour mode is saved by re-applying the current desktop colour
                    // instead of calling SetBackgroundWallpaper.
                    LauncherSettings.SetDesktopColor(LauncherSettings.DesktopColor);
                }
            }
            else if (radioSystemWallpaper.Checked)
            {
                winXWallpapersContainer.Visibility = ViewStates.Gone;
                desktopColorSettingControl.Visibility = ViewStates.Gone;
                winXWallpaperPrefsContainer.Visibility = ViewStates.Visible;
                bingWallpapersContainer.Visibility = ViewStates.Gone;

                if (e != null)
                {
                    LauncherSettings.SetBackgroundWallpaper(DesktopBackgroundType.SystemWallpaper);
                }
            }
            else if (radioBingWallpaper.Checked)
            {
                winXWallpapersContainer.Visibility = ViewStates.Gone;
                desktopColorSettingControl.Visibility = ViewStates.Gone;
                winXWallpaperPrefsContainer.Visibility = ViewStates.Gone;
                bingWallpapersContainer.Visibility = ViewStates.Visible;

                if (e != null)
                {
                    LauncherSettings.SetBackgroundWallpaper(DesktopBackgroundType.BingWallPaper);
                }
                else
                {
                    // On the initial sync the Bing and theme colour labels are filled here,
                    // because their change events may not fire while the page is open.
                    LauncherSettings_BingWallpaperChanged(null, null);
                    LauncherSettings_ThemeColorChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Configures the wallpaper selection setting based on slide show setting.
        /// If start slideshow is selected, no wallpaper is selected.
        /// </summary>
        private void ConfigureWallpaperSelectionSettingBasedOnSlideShowSetting()
        {
            // The field is null until PopulateWallPaperThumbnails runs, or when the saved index
            // matched no thumbnail, and then nothing changes.
            if (selectedWallpaperThumbnailView != null)
            {
                // With slideshow on, the highlight is removed; with it off, the saved wallpaper's
                // highlight returns.
                selectedWallpaperThumbnailView.Selected = !LauncherSettings.StartSlideshow;
            }
        }

        /// <summary>
        /// Event handler for configure wallpaper button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event parameters.</param>
        private void ConfigureWallpaperButton_Click(object sender, EventArgs e)
        {
            // If the user clicks this while in the application, open the native settings
            ((MainActivity)Context).TryStartActivityForResult(new Intent(Android.Provider.Settings.ActionSettings), RequestCode.StartActivityForResult, Resource.String.ResetWallpaper_errorMessage, "ConfigureWallpaperButton_Click", true);
        }

        /// <summary>
        /// Event handler for wallpaper thumbnail view click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event parameters.</param>
        private void WallPaperThumbnailView_Click(object sender, EventArgs e)
        {
            // Only ThumbnailImageControl instances are wired to this handler, in
            // PopulateWallPaperThumbnails.
            var view = (ThumbnailImageControl)sender;

            // Deselect currently selected wall paper
            if (selectedWallpaperThumbnailView != null)
            {
                selectedWallpaperThumbnailView.Selected = false;
            }

            // Now select the clicked wall paper
            selectedWallpaperThumbnailView = view;
            selectedWallpaperThumbnailView.Selected = true;

            // Switch off the start slideshow switch as user has clicked on a wall paper
            startSlideshowSwitch.Checked = false;
            // Saves the slideshow state from the switch, which was just set to off.
            LauncherSettings.UpdateStartSlideshowSetting(startSlideshowSwitch.Checked);

            // Set the Default Desktop Background Index in the shared preferences
            LauncherSettings.SetDefaultWallpaperIndex(view.WallpaperThumbnail.Id);
        }

        /// <summary>
        /// On wallpaper refreshed callback method.
        /// </summary>
        private void OnWallpaperRefreshed(object sender, EventArgs e)
        {
            // The label is looked up again on every call, so this handler works even before
            // InitializeView would otherwise assign the field.
            lastRefreshTimeLabel = FindViewById<TextView>(Resource.Id.personalize_background_lastrefresh_label);
            var recentlyChangedString = ConvertUtcDateTimeToLocalString(MainActivity.LauncherSettings.WinXWallpaperLastRefreshDateTimeInUtc);
            lastRefreshTimeLabel.Text = string.Format(MainActivity.GetString(Resource.String.recentlychanged_label), recentlyChangedString);
        }

        /// <summary>
        /// Converts the UTC date time to local time and returns the time string value.
        /// </summary>
        /// <param name="utcDateTime">UTC date time.</param>
        /// <returns>Local time for the given UTC date time.</returns>
        private string ConvertUtcDateTimeToLocalString(DateTime utcDateTime)
        {
            var format = "{0} {1}";
            // ToLocalTime treats a DateTime of unspecified kind as UTC. The local value and a
            // two-placeholder pattern are passed to the shared formatter.
            return Utilities.DateTimeToLocalString(MainActivity, utcDateTime.ToLocalTime(), format);
        }

        /// <summary>
        /// Sets the visibility of the slideshow timer hours controls.
        /// </summary>
        private void SetSlideshowTimerHoursVisibility()
        {
            // Both timer controls follow the switch itself, so they hide together when the
            // slideshow is off.
            slideshowTimerHoursLabel.Visibility = startSlideshowSwitch.Checked ? ViewStates.Visible : ViewStates.Gone;
            slideshowTimerHoursBar.Visibility = startSlideshowSwitch.Checked ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Populates the wall paper thumbnails in the designated container.
        /// </summary>
        private void PopulateWallPaperThumbnails(int containerId,
                                                 IList<int> wallPapersDrawableList,
                                                 IList<int> wallPapersThumbnailList,
                                                 int selectedWallpaperPosition,
                                                 Action<object, EventArgs> action,
                                                 out ThumbnailImageControl selectedWallpaperView)
        {
            // Stays null when no thumbnail's position equals selectedWallpaperPosition, for
            // example when the saved index is out of range.
            selectedWallpaperView = null;
            // This local container is found by containerId and is separate from the
            // winXWallpapersContainer field.
            var winXWallpapersContainer = FindViewById<LinearLayout>(containerId);
            // The drawable list sets the count, and each index is also used on the thumbnail list,
            // so that list must be at least as long.
            var arrayLength = wallPapersDrawableList.Count;

            for (int i = 0; i < arrayLength; i++)
            {
                var wallPaperThumbnailView = new ThumbnailImageControl(MainActivity);
                // The loop position is passed as the first argument along with that index's
                // drawable and thumbnail resources.
                wallPaperThumbnailView.Initialize(i, wallPapersDrawableList[i], wallPapersThumbnailList[i]);
                winXWallpapersContainer.AddView(wallPaperThumbnailView);
                // Every thumbnail raises the same supplied handler, which gets the thumbnail
                // itself as sender.
                wallPaperThumbnailView.Click += action.Invoke;

                // if the wallpaper index is equal to current index then thumbnail view should be selected
                if (selectedWallpaperPosition == i)
                {
                    // Same rule as ConfigureWallpaperSelectionSettingBasedOnSlideShowSetting: the
                    // saved wallpaper is highlighted only when the slideshow is off.
                    wallPaperThumbnailView.Selected = !LauncherSettings.StartSlideshow;
                    selectedWallpaperView = wallPaperThumbnailView;
                }
            }
        }

        #endregion

        #region Public Methods

        public override void OnViewClosed()
        {
            // Removes the subscriptions added at the end of InitializeView, so the settings and
            // storage services no longer call into this closed page.
            RegisterOrUnRegisterEvents(false);
        }

        /// <summary>
        /// True adds and false removes the same three handlers; each register call should be
        /// matched by one unregister call, or the handlers run twice or stay attached.
        /// </summary>
        private void RegisterOrUnRegisterEvents(bool register)
        {
            if (register)
            {
                MainActivity.LauncherSettings.BingWallpaperChanged += LauncherSettings_BingWallpaperChanged;
                MainActivity.LauncherSettings.ThemeColorChanged += LauncherSettings_ThemeColorChanged;
                MainActivity.LocalStorageService.WallpaperRefreshed += OnWallpaperRefreshed;
            }
            else
            {
                MainActivity.LauncherSettings.BingWallpaperChanged -= LauncherSettings_BingWallpaperChanged;
                MainActivity.LauncherSettings.ThemeColorChanged -= LauncherSettings_ThemeColorChanged;
                MainActivity.LocalStorageService.WallpaperRefreshed -= OnWallpaperRefreshed;
            }
        }

        #endregion
    }
}
