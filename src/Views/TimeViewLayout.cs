/*
 * Drives a launcher panel that shows a live clock, today's date and a Syncfusion month calendar,
 * which can list device calendar events inline. Initialize wires the panel's buttons and
 * subscribes to settings events. OnCalendarSettingsChanged rebuilds the calendar control from
 * scratch and attaches a MonthChanged handler. That handler queries the displayed month's events
 * on a background worker, which hands the finished collection back to the UI thread. The recurring
 * work rewrites the clock text, and the IResizableControl arrow and reset methods change the
 * calendar's layout size and save it to the launcher settings.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Com.Syncfusion.Calendar;
using Com.Syncfusion.Calendar.Enums;
using Java.Util;
using static System.Net.Mime.MediaTypeNames;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Subclass of DynamicViewLayoutBase. sfCalendar stays null until OnCalendarSettingsChanged
    /// first runs, and the resize methods and PopulateCalendarEventsForMonth dereference it without
    /// a check, so that method must have run before they are called.
    /// </summary>
    public class TimeViewLayout : DynamicViewLayoutBase, IResizableControl
    {
        private SfCalendar sfCalendar;
        private global::Android.Graphics.Color defaultEventColor;
        /// <summary>
        /// Pixel amount each arrow press adds to or removes from the calendar width or height.
        /// </summary>
        private int sizeChangeStep;
        /// <summary>
        /// Lower bound for both calendar width and height in the arrow handlers. The up and left
        /// arrows have no matching upper bound.
        /// </summary>
        private int minCalendarSize;
        private LinearLayout sfCalendarLayout;
        /// <summary>
        /// First day of the month, in local time, whose events were last requested.
        /// DateTime.MinValue means none, so the next populate call always queries.
        /// </summary>
        private DateTime currentMonthWithEventsPopulated;
        private TextView timeTextView;
        private TextView dateView;

        /// <summary>
        /// Ids passed to ConfigureAsyncButtonHandlers and switched on in OnButtonClicked. Each id
        /// must stay distinct.
        /// </summary>
        private const int SettingsButtonId = 1;
        private const int TodayButtonId = 2;
        public const int ResizeButtonId = 3;
        public const int TimeButtonId = 4;
        public const int CalenderButtonId = 5;

        public TimeViewLayout(Context context) : base(context) { }
        public TimeViewLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TimeViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TimeViewLayout(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void Initialize()
        {
            sfCalendarLayout = FindViewById<LinearLayout>(Resource.Id.WinXCalendarLayout);

            base.Initialize();

            // Device-specific sizing read once here and reused by every arrow press.
            sizeChangeStep = mainActivity.DeviceConstants.ResizeStep;
            minCalendarSize = mainActivity.DeviceConstants.MinCalendarSize;

            var settingsButton = FindViewById<View>(Resource.Id.TimeViewSettingsButton);
            Utilities.ConfigureAsyncButtonHandlers(settingsButton, mainActivity, SettingsButtonId, OnButtonClicked);

            var todayButton = FindViewById<View>(Resource.Id.TodayTextView);
            Utilities.ConfigureAsyncButtonHandlers(todayButton, mainActivity, TodayButtonId, OnButtonClicked);

            var resizeButton = FindViewById<View>(Resource.Id.CalendarResizeButton);
            Utilities.ConfigureAsyncButtonHandlers(resizeButton, mainActivity, ResizeButtonId, OnButtonClicked);

            timeTextView = FindViewById<TextView>(Resource.Id.TimeTextView);
            var permissionManager = mainActivity.PermissionsManager; ;
            // The clock text becomes clickable only when an alarms screen can be launched.
            // Otherwise it gets no handler and TimeButtonId is never raised.
            if (permissionManager.DoesShowAlarmsIntentExistOnDevice())
            {
                Utilities.ConfigureAsyncButtonHandlers(timeTextView, mainActivity, TimeButtonId, OnButtonClicked);
            }

            dateView = FindViewById<TextView>(Resource.Id.DateTimeViewCurrentDateTextView);
            Utilities.ConfigureAsyncButtonHandlers(dateView, mainActivity, CalenderButtonId, OnButtonClicked);

            // Calendar setting changes rebuild the whole control, while the show-events toggle
            // only updates the existing one and repopulates.
            mainActivity.LauncherSettings.CalendarSettingChanged += OnCalendarSettingsChanged;
            mainActivity.LauncherSettings.ShowEventsInCalendarSettingChanged += LauncherSettings_ShowEventsInCalendarSettingChanged;
        }

        /// <summary>
        /// Unlike the null check here, PopulateCalendarEventsForMonth reads sfCalendar unguarded,
        /// so this handler relies on the calendar already existing. Turning events off clears
        /// DataSource; turning them on forces a query for the displayed month.
        /// </summary>
        private void LauncherSettings_ShowEventsInCalendarSettingChanged(object sender, EventArgs e)
        {
            if (sfCalendar != null)
            {
                sfCalendar.ShowEventsInline = mainActivity.LauncherSettings.ShowEventsInCalendar;
            }

            PopulateCalendarEventsForMonth();
        }

        protected override int RecurringIntervalInMilliSeconds => Constants.CLOCK_REFRESH_DURATION_MS;

        public bool SupportSmoothResize => true;
        public bool IsWidthChangeable => true;
        public bool SupportsResettingSize => true;

        /// <summary>
        /// When the reset setting is on, this reuses the Today button branch to jump back to the
        /// current month. It then writes today's date with the long date pattern "D".
        /// </summary>
        protected override async Task OneTimePopulationWorkAsync()
        {
            if (mainActivity.LauncherSettings.ResetCalendarViewOnClose)
            {
                await OnButtonClicked(mainActivity, null, TodayButtonId);
            }

            var today = DateTime.Now.Date;
            dateView.Text = Utilities.DateToLocalString(mainActivity, today, "D");
        }

        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0); // await usage to suppress warnings

            // "T" is the long time pattern, so seconds are shown. The text is refreshed every
            // CLOCK_REFRESH_DURATION_MS.
            timeTextView.Text = Utilities.TimeToLocalString(mainActivity, DateTime.Now, "T");
            return true;
        }

        /// <summary>
        /// The mainActivity parameter shadows the field. The settings, today and resize branches
        /// use the parameter, while the time and calendar branches use this.mainActivity. No branch
        /// reads button, and an unknown id does nothing.
        /// </summary>
        public async Task OnButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);

            switch (currentViewId)
            {
                case SettingsButtonId:
                    // Opens the Personalize window on its Time ribbon tab.
                    mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", Services.WindowsManager.HelpPageWindow, PersonalizeView.RibbonButtonId_Time);
                    break;
                case TodayButtonId:
                    try
                    {
                        DateTime today = DateTime.Now;
                        Calendar calendar = Calendar.GetInstance(Java.Util.TimeZone.Default);
                        // Java Calendar months are zero-based, so 15 March becomes Set(year, 2,
                        // 15). The hour and minute fields keep the instance's current values.
                        calendar.Set(today.Year, today.Month - 1, today.Day);
                        // Forces month view first, so a calendar left in year view also returns to
                        // the current month.
                        sfCalendar.ViewMode = ViewMode.MonthView;
                        sfCalendar.MoveToDate = calendar;
                        sfCalendar.SelectedDate = calendar;
                    }
                    catch { }

                    break;

                case ResizeButtonId:
                    try
                    {
                        // ref: https://github.com/xamarin/monodroid-samples/blob/main/android10/FragmentDialog/Application/AndroidOS10/Resources/layout/fragment_edit_name_dialog.xml#L3
                        var resizeDialogTag = "TimeViewResize_fragment";
                        // The dialog wraps the resize control, and this view is passed in as the
                        // resizable target. The tag names the fragment in the support fragment
                        // manager.
                        ResizeControl resizeControl = new ResizeControl(mainActivity);
                        TransparentDialogFragment transparentDialogFragment = new TransparentDialogFragment(resizeControl);
                        resizeControl.Initialize(mainActivity, transparentDialogFragment, this);
                        transparentDialogFragment.Show(mainActivity.SupportFragmentManager, resizeDialogTag);
                    }
                    catch (Exception ex)
                    {
                        // A failure only shows a toast and sends a report; the panel keeps
                        // working.
                        Utilities.ShowToast(mainActivity, Resource.String.benign_exception);
                        Utilities.SendEmailForBenignException(mainActivity, ex, "Error during TimeViewResizeButtonClick");
                    }
                    break;
                case TimeButtonId:
                    // Standard intent action that opens the device clock app's alarm list.
                    var alarmIntent = new Intent("android.intent.action.SHOW_ALARMS");
                    alarmIntent.SetFlags(ActivityFlags.NewTask);
                    this.mainActivity.TryStartActivity(alarmIntent);
                    break;
                case CalenderButtonId:
                    // Builds the calendar provider's time URI followed by the current time in
                    // milliseconds, which calendar apps open at that moment.
                    var builder = CalendarContract.ContentUri.BuildUpon();
                    builder.AppendPath("time");
                    ContentUris.AppendId(builder, Java.Util.Calendar.GetInstance(Utilities.DeviceLocale(this.mainActivity)).TimeInMillis);
                    var calendarIntent = new Intent(Intent.ActionView);
                    calendarIntent.SetData(builder.Build());
                    this.mainActivity.TryStartActivity(calendarIntent);
                    break;
            }
        }

        private void OnCalendarSettingsChanged(object sender, EventArgs e)
        {
            try
            {
                // Cached for GetEventColor, which falls back to it for uncoloured events and on
                // conversion errors.
                defaultEventColor = Utilities.ChangeColorWeight(ThemeUtilities.ThemeColorWithNoTransparency, 80, false);
                var settings = mainActivity.LauncherSettings;

                // A fresh control is created on every settings change rather than updating the old
                // one.
                sfCalendar = new SfCalendar(mainActivity)
                {
                };
                // Reset so the first populate call on the new control queries events instead of
                // treating the month as already loaded.
                this.currentMonthWithEventsPopulated = DateTime.MinValue;
                // Removing the old instance leaves exactly one calendar in the layout, and only
                // the new instance gets the handlers below.
                this.sfCalendarLayout.RemoveAllViews();
                this.sfCalendarLayout.AddView(sfCalendar);

                sfCalendar.ShowNavigationButtons = true;
                sfCalendar.NavigationDirection = settings.SwipeVerticallyToChangeMonth ? NavigationDirection.Vertical : NavigationDirection.Horizontal;
                sfCalendar.InlineViewMode = settings.ShowEventsAsAgenda ? InlineViewMode.Agenda : InlineViewMode.Inline;

                // Read after AddView because the parent LinearLayout assigns LayoutParameters when
                // the view is added.
                var layoutParams = sfCalendar.LayoutParameters;
                layoutParams.Width = settings.CalendarWidth;
                layoutParams.Height = settings.CalendarHeight;
                sfCalendar.LayoutParameters = layoutParams;

                var uiLocale = mainActivity.CurrentCulture;
                var languageISO = uiLocale.TwoLetterISOLanguageName;
                // Combines the UI culture's language with its region name, for example "en" and
                // "US" give Locale("en", "US").
                var country = new System.Globalization.RegionInfo(uiLocale.LCID).Name;
                sfCalendar.Locale = new Java.Util.Locale(languageISO, country);

                sfCalendar.YearViewMode = settings.DoNotDisplayDaysInYearView ? YearViewMode.HideDays : YearViewMode.ShowDays;

                if (settings.MondayAsFirstCalendarDay)
                {
                    // 2 matches Java's Calendar.MONDAY. When the setting is off, the control keeps
                    // its own default first day.
                    sfCalendar.FirstDayOfWeek = 2; // MONDAY
                }

                sfCalendar.ShowLeadingAndTrailingDays = true;

                // INLINE ITEMS
                sfCalendar.ShowEventsInline = settings.ShowEventsInCalendar;
                var todaySelectionBackgroundColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.launcher_navbar_button_underlay);

                #region COLOR SETTINGS
                // Variants of the opaque theme colour at weights 10, 20, 40 and 60 give header,
                // weekday and weekend shades a graded look.
                var palette = ThemeUtilities.ThemeColorWithNoTransparency;
                var titleBackground = Utilities.ChangeColorWeight(palette, 60, false);
                var deTransparentPalette10 = Utilities.ChangeColorWeight(palette, 10, false);
                var deTransparentPalette20 = Utilities.ChangeColorWeight(palette, 20, false);
                var deTransparentPalette40 = Utilities.ChangeColorWeight(palette, 40, false);
                var yearViewSetting = new YearViewSettings()
                {
                    YearHeaderTextColor = ThemeUtilities.MyTextColor,
                    YearHeaderBackground = deTransparentPalette20,
                    YearLayoutBackground = palette,
                    MonthHeaderTextColor = ThemeUtilities.MyTextColor,
                    DateTextColor = ThemeUtilities.MyTextColor,
                    MonthHeaderBackground = deTransparentPalette40,

                };
                sfCalendar.YearViewSettings = yearViewSetting;

                // "EEE" is the Java pattern for abbreviated weekday names such as "Mon".
                var labelSettings = new MonthViewLabelSetting()
                {
                    DayFormat = "EEE"
                };

                var monthViewSettings = new MonthViewSettings()
                {
                    TodayTextColor = ThemeUtilities.MyTextColor,
                    TodayBorderColor = ThemeUtilities.MyTextColor,
                    WeekDayTextColor = ThemeUtilities.MyTextColor,
                    DayHeight = mainActivity.DeviceConstants.ButtonSize,
                    WeekEndBackgroundColor = (settings.DoNotHighlightWeekendColumns) ? palette : deTransparentPalette10,
                    CurrentMonthBackgroundColor = palette,
                    DisabledBackgroundColor = palette,
                    PreviousMonthBackgroundColor = palette,
                    PreviousMonthTextColor = ThemeUtilities.MyDullTextColor,
                    WeekDayBackgroundColor = deTransparentPalette40,
                    TodaySelectionBackgroundColor = todaySelectionBackgroundColor,
                    TodaySelectionTextColor = ThemeUtilities.MyTextColor,
                    SelectedDayTextColor = ThemeUtilities.MyTextColor,
                    MonthViewLabelSetting = labelSettings,
                    CurrentMonthTextColor = ThemeUtilities.MyTextColor,
                    DateSelectionColor = titleBackground,
                    AgendaSelectedDateColor = mainActivity.DeviceConstants.LauncherBlack,
                    InlineTextColor = ThemeUtilities.MyTextColor,
                };

                sfCalendar.SetBackgroundColor(palette);
                sfCalendar.MonthViewSettings = monthViewSettings;
                sfCalendar.HeaderBackgroundColor = deTransparentPalette20;
                sfCalendar.HeaderHeight = (double)mainActivity.DeviceConstants.ButtonSize;
                sfCalendar.HeaderTextColor = ThemeUtilities.MyTextColor;
                #endregion

                // The handlers are attached to the new instance only. Older instances were removed
                // from the layout above.
                sfCalendar.MonthChanged += SfCalendar_MonthChanged;
                sfCalendar.InlineItemTapped += SfCalendar_InlineItemTapped;
            }
            catch (Exception ex)
            {
                Utilities.SendEmailForBenignException(mainActivity, ex, "OnCalendarSettingsChanged");
            }
        }

        private void SfCalendar_MonthChanged(object sender, MonthChangedEventArgs e)
        {
            this.PopulateCalendarEventsForMonth();
        }

        /// <summary>
        /// Reached from MonthChanged and the show-events toggle.
        /// </summary>
        private void PopulateCalendarEventsForMonth()
        {
            // With events disabled, clearing DataSource removes any shown events. Resetting the
            // marker makes re-enabling the setting load events again.
            if (!mainActivity.LauncherSettings.ShowEventsInCalendar)
            {
                this.currentMonthWithEventsPopulated = DateTime.MinValue;
                sfCalendar.DataSource = null;
                return;
            }

            var displayDate = sfCalendar.DisplayDate;
            var year = displayDate.Get(CalendarField.Year);
            // Converts the zero-based Java month to .NET's one-based month. For a display date of
            // 17 March, Get returns 2 and this gives 3.
            var month = displayDate.Get(CalendarField.Month) + 1;
            var day = 1;
            // Always normalised to day 1, so any date inside a month maps to the same key.
            var dateTimeMonth = new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Local);
            // Returns without querying when the control has inline events off or the read-calendar
            // permission check fails.
            if (!sfCalendar.ShowEventsInline || !mainActivity.PermissionsManager.CheckReadCalendarPermission(PermissionsManager.ReadCalendarPermissionRequestIdFromTimeSettings))
                return;

            // Skips the query when this month was already requested, for example when MonthChanged
            // fires again for the same month.
            if (currentMonthWithEventsPopulated == dateTimeMonth)
                return;

            // The marker is set before the background query starts, so a second call for the same
            // month does not start another worker.
            this.currentMonthWithEventsPopulated = dateTimeMonth;
            this.PopulateEventsForMonth(dateTimeMonth);
        }

        private void PopulateEventsForMonth(DateTime month)
        {
            // BackgroundWorker runs DoWork on a thread-pool thread, so the content-provider query
            // stays off the UI thread. The month is passed as its argument.
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
            bw.RunWorkerAsync(month);
        }

        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                var defaultPalette = ThemeUtilities.ThemeColorWithNoTransparency;
                var events = new CalendarEventCollection();
                var month = (DateTime)e.Argument;

                // The column order here fixes the indexes used by the cursor reads below; index 7
                // is the event colour.
                string[] INSTANCE_PROJECTION = {
                  CalendarContract.Instances.InterfaceConsts.EventId,       // 0
                  CalendarContract.Instances.InterfaceConsts.CalendarId,    // 1
                  CalendarContract.Instances.InterfaceConsts.CalendarDisplayName, // 2
                  CalendarContract.Instances.InterfaceConsts.Title,         // 3
                  CalendarContract.Instances.InterfaceConsts.Begin,         // 4
                  CalendarContract.Instances.InterfaceConsts.End,           // 5
                  CalendarContract.Instances.InterfaceConsts.AllDay,        // 6
                  CalendarContract.Instances.InterfaceConsts.EventColor
                 };

                // Covers leading and trailing days around the month. For a month starting 1 March
                // in a non-leap year, the range runs from 23 February to 14 April.
                var monthBefore = month.Subtract(TimeSpan.FromDays(6));
                var monthAfter = monthBefore.AddDays(50);
                var fromLong = Utilities.DateTimeInLong(monthBefore);
                var toLong = Utilities.DateTimeInLong(monthAfter);

                // Construct the query with the desired date range.
                Android.Net.Uri.Builder builder = Android.Provider.CalendarContract.Instances.ContentUri.BuildUpon();
                // The Instances URI takes begin and end millis as path segments and returns one
                // row per occurrence, so recurring events appear on each of their days.
                ContentUris.AppendId(builder, fromLong);
                ContentUris.AppendId(builder, toLong);
                Android.Net.Uri instanceUri = builder.Build();

                using (var cur = mainActivity.ContentResolver.Query(instanceUri, INSTANCE_PROJECTION, null, null, "startDay ASC"))
                {
                    while (cur.MoveToNext())
                    {
                        long eventId = cur.GetLong(0);
                        long calendarId = cur.GetLong(1);
                        string calendarDisplayName = cur.GetString(2);
                        string title = cur.GetString(3);
                        long beginVal = cur.GetLong(4);
                        long endVal = cur.GetLong(5);
                        // The provider stores AllDay as 1 or 0.
                        var allDay = cur.GetLong(6) == 1;
                        var colorRgb = cur.GetInt(7);
                        var startDateTime = Utilities.ConvertLongToDateTime(beginVal, allDay);
                        var endDateTime = Utilities.ConvertLongToDateTime(endVal, allDay);
                        // Subject joins event title and calendar name, for example "Standup /
                        // Work".
                        var calEvent = new LauncherCalendarInlineEvent()
                        {
                            EventId = eventId,
                            CalendarId = 5,
                            StartTime = ConvertDateTimeToCalender(startDateTime, allDay),
                            EndTime = ConvertDateTimeToCalender(endDateTime, allDay),
                            Subject = $"{title} / {calendarDisplayName}",
                            StartDateTime = startDateTime,
                            EndDateTime = endDateTime,
                            Color = GetEventColor(colorRgb)
                        };
                        events.Add(calEvent);
                    }
                }

                // DataSource is assigned on the UI thread.
                mainActivity.RunOnUiThread(() => sfCalendar.DataSource = events);
            }
            catch { }
        }

        /// <summary>
        /// A colour of 0 or a disabled inherit setting gives the theme-based default. Otherwise
        /// only the red, green and blue channels are kept; for 0xFF3366CC that is 0x33, 0x66 and
        /// 0xCC, rebuilt through GetColorFromRGBA.
        /// </summary>
        private global::Android.Graphics.Color GetEventColor(int colorRgb)
        {
            if (colorRgb == 0 || !this.mainActivity.LauncherSettings.InheritEventColors)
            {
                // calender default color is black; ignore those colors and use theme color
                return this.defaultEventColor;
            }
            try
            {
                var r = global::Android.Graphics.Color.GetRedComponent(colorRgb);
                var g = global::Android.Graphics.Color.GetGreenComponent(colorRgb);
                var b = global::Android.Graphics.Color.GetBlueComponent(colorRgb);
                return Utilities.GetColorFromRGBA(r, g, b, 100, true);
            }
            catch { }
            return this.defaultEventColor;
        }

        /// <summary>
        /// Opens the tapped event in the calendar app through its Events content URI plus EventId.
        /// This relies on every inline event being a LauncherCalendarInlineEvent; any failure is
        /// ignored.
        /// </summary>
        private void SfCalendar_InlineItemTapped(object sender, InlineItemTappedEventArgs a)
        {
            try
            {
                var calendarEvent = (LauncherCalendarInlineEvent)a.InlineEvent;
                var intent = new Intent(Intent.ActionView);
                var data = $"{CalendarContract.Events.ContentUri}/{calendarEvent.EventId}";
                intent.SetData(global::Android.Net.Uri.Parse(data));
                intent.SetFlags(ActivityFlags.NewTask);
                mainActivity.TryStartActivity(intent);
            }
            catch { }
        }

        /// <summary>
        /// Starts from Calendar.Instance and overwrites date and time fields, with the month made
        /// zero-based. The milliseconds field keeps its value from the current time.
        /// </summary>
        private Java.Util.Calendar ConvertDateTimeToCalender(DateTime dateTime, bool allday)
        {
            Calendar dateTimeCal = Calendar.Instance;
            dateTimeCal.Set(dateTime.Year, dateTime.Month - 1, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
            return dateTimeCal;
        }

        /// <summary>
        /// Base handling runs first, then the calendar is rebuilt so theme colours and layout
        /// settings apply.
        /// </summary>
        protected override void WinXSettingsChanged(object sender, EventArgs e)
        {
            base.WinXSettingsChanged(sender, e);
            this.OnCalendarSettingsChanged(sender, e);
        }

        public void OnDialogLaunch() { }
        public void OnDialogDismiss() { }

        /// <summary>
        /// Shrinks height by one step, clamped to the minimum. For height 300, step 50 and minimum
        /// 280, 250 becomes 280. The result is applied and persisted.
        /// </summary>
        public void OnPressDownArrow()
        {
            var layoutParams = sfCalendar.LayoutParameters;
            var newHeight = Math.Max(this.minCalendarSize, mainActivity.LauncherSettings.CalendarHeight - this.sizeChangeStep);
            layoutParams.Height = newHeight;
            sfCalendar.LayoutParameters = layoutParams;

            mainActivity.LauncherSettings.UpdateCalendarHeight(newHeight);
        }

        /// <summary>
        /// Left arrow widens the calendar by one step. The Math.Max only matters when the stored
        /// width is below the minimum.
        /// </summary>
        public void OnPressLeftArrow()
        {
            var layoutParams = sfCalendar.LayoutParameters;
            var newWidth = Math.Max(this.minCalendarSize, mainActivity.LauncherSettings.CalendarWidth + this.sizeChangeStep);
            layoutParams.Width = newWidth;
            sfCalendar.LayoutParameters = layoutParams;

            mainActivity.LauncherSettings.UpdateCalendarWidth(newWidth);
        }

        /// <summary>
        /// Right arrow narrows the calendar by one step, never below minCalendarSize.
        /// </summary>
        public void OnPressRightArrow()
        {
            var layoutParams = sfCalendar.LayoutParameters;
            var newWidth = Math.Max(this.minCalendarSize, mainActivity.LauncherSettings.CalendarWidth - this.sizeChangeStep);
            layoutParams.Width = newWidth;
            sfCalendar.LayoutParameters = layoutParams;

            mainActivity.LauncherSettings.UpdateCalendarWidth(newWidth);
        }

        /// <summary>
        /// Grows height by one step and persists it; only the lower bound is enforced.
        /// </summary>
        public void OnPressUpArrow()
        {
            var layoutParams = sfCalendar.LayoutParameters;
            var newHeight = Math.Max(this.minCalendarSize, mainActivity.LauncherSettings.CalendarHeight + this.sizeChangeStep);
            layoutParams.Height = newHeight;
            sfCalendar.LayoutParameters = layoutParams;

            mainActivity.LauncherSettings.UpdateCalendarHeight(newHeight);
        }

        /// <summary>
        /// Restores both dimensions to the device defaults and saves both to the settings.
        /// </summary>
        public void OnResetSize()
        {
            var layoutParams = sfCalendar.LayoutParameters;
            var newHeight = mainActivity.DeviceConstants.DefaultCalendarHeight;
            layoutParams.Height = newHeight;
            var newWidth = mainActivity.DeviceConstants.DefaultCalendarWidth;
            layoutParams.Width = newWidth;
            sfCalendar.LayoutParameters = layoutParams;

            mainActivity.LauncherSettings.UpdateCalendarHeight(newHeight);
            mainActivity.LauncherSettings.UpdateCalendarWidth(newWidth);
        }
    }
}
