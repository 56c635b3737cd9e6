/*
 * Builds the date and time personalization panel. It holds calendar display switches that write
 * launcher settings on each toggle, buttons that open the system date settings or return to the
 * date and time view, and a list of the device's calendars. The list is read from the calendar
 * content provider at most once per panel, and only while calendar events are on and calendar read
 * permission is granted. The list's section and two event-related switches are shown or hidden
 * from the stored setting. Enabling calendar events goes through the premium panel's shared check,
 * so it can be refused.
 */
using System;
using System.Runtime;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeTimeSettings : PersonalizeSettingsBase
    {
        public PersonalizeTimeSettings(Context context) : base(context) { }

        public PersonalizeTimeSettings(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PersonalizeTimeSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected PersonalizeTimeSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);

            //  Layout inflater; add the UI contents
            LayoutInflater inflater = (Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater);
            inflater.Inflate(Resource.Layout.PersonalizeTimeSettings, this);

            this.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            this.Orientation = Orientation.Vertical;
        }

        ExpandableControl registeredCalendarExandableControl;
        LinearLayout registeredCalendarLayout;
        /// <summary>
        /// Set once the calendar list has been added without error, so later visibility updates
        /// don't add the rows again.
        /// </summary>
        bool calenderListPopulated;
        IconizedSwitch showEventOriginalColorSwitch;
        /// <summary>
        /// Kept as fields because UpdateRegisteredCalendarSectionVisibility shows and hides them
        /// along with the calendar section.
        /// </summary>
        IconizedSwitch showAgendaViewSwitch;

        protected override void InitializeView()
        {
            IconizedSwitch displayDaysInYearViewSwitch = FindViewById<IconizedSwitch>(Resource.Id.displayDaysInYearViewSwitch);
            // The stored flag is negative, so the switch shows its inverse and writes the inverse
            // back; the weekend switch below works the same way.
            displayDaysInYearViewSwitch.Checked = !LauncherSettings.DoNotDisplayDaysInYearView;
            displayDaysInYearViewSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateDoNotDisplayDaysInYearViewSetting(!displayDaysInYearViewSwitch.Checked);
            };

            IconizedSwitch highlightWeekendColumnsSwitch = FindViewById<IconizedSwitch>(Resource.Id.highlightWeekendColumnsSwitch);
            highlightWeekendColumnsSwitch.Checked = !LauncherSettings.DoNotHighlightWeekendColumns;
            highlightWeekendColumnsSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateDoNotHighlightWeekendColumnsSetting(!highlightWeekendColumnsSwitch.Checked);
            };

            showEventOriginalColorSwitch = FindViewById<IconizedSwitch>(Resource.Id.showEventOriginalColorSwitch);
            showEventOriginalColorSwitch.Checked = LauncherSettings.InheritEventColors;
            showEventOriginalColorSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateInheritEventColorsSetting(showEventOriginalColorSwitch.Checked);
            };

            showAgendaViewSwitch = FindViewById<IconizedSwitch>(Resource.Id.showAgendaViewSwitch);
            showAgendaViewSwitch.Checked = LauncherSettings.ShowEventsAsAgenda;
            showAgendaViewSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateShowEventsAsAgendaSetting(showAgendaViewSwitch.Checked);
            };

            IconizedSwitch makeMondayStartOfTheWeekSwitch = FindViewById<IconizedSwitch>(Resource.Id.makeMondayStartOfTheWeekSwitch);
            makeMondayStartOfTheWeekSwitch.Checked = LauncherSettings.MondayAsFirstCalendarDay;
            makeMondayStartOfTheWeekSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateMondayAsFirstCalendarDaySetting(makeMondayStartOfTheWeekSwitch.Checked);
            };

            IconizedSwitch resetCalendarViewOnCloseSwitch = FindViewById<IconizedSwitch>(Resource.Id.resetCalendarViewOnCloseSwitch);
            resetCalendarViewOnCloseSwitch.Checked = LauncherSettings.ResetCalendarViewOnClose;
            resetCalendarViewOnCloseSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateResetCalendarViewOnCloseSetting(resetCalendarViewOnCloseSwitch.Checked);
            };

            // Opens the system date settings through the async button helper.
            Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconizedButton>(Resource.Id.onDateSettingsButton), MainActivity, default, OnTimeSettingsButtonClickedAsync);


            // Brings back the date and time dynamic view through the visibility helper and
            // forwards a click to it, which requires that view to be a TimeViewLayout.
            FindViewById<IconizedButton>(Resource.Id.dateTimeLayoutBack).Click += (s, e) =>
            {
                ((TimeViewLayout)Utilities.UpdateDynamicViewsVisibility(MainActivity, Resource.Id.dateAndTimeView, out _, true)).OnButtonClicked(MainActivity, null, 3);
            };

            registeredCalendarExandableControl = FindViewById<ExpandableControl>(Resource.Id.registeredCalendarExandableControl);
            registeredCalendarLayout = FindViewById<LinearLayout>(Resource.Id.registeredCalendarLayout);
            IconizedSwitch showEventsInCalendarSwitch = FindViewById<IconizedSwitch>(Resource.Id.showEventsInCalendarSwitch);
            showEventsInCalendarSwitch.Checked = LauncherSettings.ShowEventsInCalendar;
            // The two event switches must already be assigned above, because this visibility
            // update writes to them.
            UpdateRegisteredCalendarSectionVisibility();
            showEventsInCalendarSwitch.CheckedChange += (sender, e) =>
            {
                // The shared check may revert the toggle, and the visibility update reads the
                // stored setting instead of the switch, so a refused toggle leaves the section
                // hidden.
                PersonalizePremiumSettings.ShowEventsInCalendarUpdate(MainActivity, showEventsInCalendarSwitch);
                UpdateRegisteredCalendarSectionVisibility();
            };

            IconizedSwitch swipeVerticallyToChangeMonthSwitch = FindViewById<IconizedSwitch>(Resource.Id.swipeVerticallyToChangeMonthSwitch);
            swipeVerticallyToChangeMonthSwitch.Checked = LauncherSettings.SwipeVerticallyToChangeMonth;
            swipeVerticallyToChangeMonthSwitch.CheckedChange += (sender, e) =>
            {
                LauncherSettings.UpdateSwipeVerticallyToChangeMonthSetting(swipeVerticallyToChangeMonthSwitch.Checked);
            };
        }

        private void UpdateRegisteredCalendarSectionVisibility()
        {
            // Driven by the saved setting, so the section matches what the calendar actually uses
            // and not the switch's momentary state.
            registeredCalendarExandableControl.Visibility = LauncherSettings.ShowEventsInCalendar ? ViewStates.Visible : ViewStates.Gone;
            showEventOriginalColorSwitch.Visibility = registeredCalendarExandableControl.Visibility;
            showAgendaViewSwitch.Visibility = registeredCalendarExandableControl.Visibility;

            // Called every time, but the guard inside stops repeated loads.
            InitializeRegisteredCalendars();
        }

        private void InitializeRegisteredCalendars()
        {
            try
            {
                // Returns early when the list is already loaded, events are off, or permission is
                // missing; turning events off and on again reuses the rows already added.
                if (calenderListPopulated || !LauncherSettings.ShowEventsInCalendar || !MainActivity.PermissionsManager.CheckReadCalendarPermission())
                {
                    return;
                }

                Android.Net.Uri uri = CalendarContract.Calendars.ContentUri;
                // Column order here fixes the cursor indexes read below: 0 id, 1 display name, 2
                // account name, 3 account type.
                string[] projection = new string[]
                {
                    CalendarContract.Calendars.InterfaceConsts.Id,
                    CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName,
                    CalendarContract.Calendars.InterfaceConsts.AccountName,
                    CalendarContract.Calendars.InterfaceConsts.AccountType
                };

                // Rows come sorted by account name, and the using block closes the cursor even if
                // reading fails.
                using (var calCursor = MainActivity.ContentResolver.Query(uri, projection, null, null, CalendarContract.Calendars.InterfaceConsts.AccountName))
                {
                    while (calCursor.MoveToNext())
                    {
                        // Each calendar gets its own item view, appended to the layout in cursor
                        // order.
                        RegisteredCalendarItem item = new RegisteredCalendarItem(MainActivity);
                        long calID = calCursor.GetLong(0);
                        string displayName = calCursor.GetString(1);
                        string accountName = calCursor.GetString(2);
                        string accountType = calCursor.GetString(3);

                        item.Initialize(calID, displayName, accountName, accountType);

                        registeredCalendarLayout.AddView(item);
                    }
                }

                // Set only after the loop ends; an exception jumps to the empty catch instead,
                // leaving the flag false so a later visibility update tries the load again.
                calenderListPopulated = true;
            }
            catch { }
        }

        private async System.Threading.Tasks.Task OnTimeSettingsButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            // The zero delay fits the async handler signature, and the panel's Context must be the
            // main activity for the cast below to succeed.
            await System.Threading.Tasks.Task.Delay(0);
            ((MainActivity)Context).TryStartActivityForResult(new Intent(Android.Provider.Settings.ActionDateSettings), RequestCode.StartActivityForResult, Resource.String.appDetailsSettingsIntentExceptionMsg, "OnDateSettingsButtonClicked");
        }
    }

}
