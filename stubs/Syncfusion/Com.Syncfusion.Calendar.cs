// Stand-in for Syncfusion SfCalendar (Com.Syncfusion.Calendar): a plain calendar view holding its settings, events and shown month;
// it shows the month, buttons to the previous and next month, and its inline events, which the user can tap.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Com.Syncfusion.Calendar.Enums;

namespace Com.Syncfusion.Calendar
{
    public class CalendarInlineEvent : Java.Lang.Object
    {
        public CalendarInlineEvent() { }
        public virtual string Subject { get; set; }
        public virtual global::Java.Util.Calendar StartTime { get; set; }
        public virtual global::Java.Util.Calendar EndTime { get; set; }
        public virtual Color Color { get; set; }
    }

    public class CalendarEventCollection : Java.Lang.Object, IEnumerable<CalendarInlineEvent>
    {
        private readonly List<CalendarInlineEvent> items = new List<CalendarInlineEvent>();

        public CalendarEventCollection() { }

        public virtual bool Add(CalendarInlineEvent item)
        {
            items.Add(item);
            return true;
        }

        public bool Contains(CalendarInlineEvent item) => items.Contains(item);

        public IEnumerator<CalendarInlineEvent> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class InlineItemTappedEventArgs : EventArgs
    {
        internal InlineItemTappedEventArgs(CalendarInlineEvent inlineEvent) { InlineEvent = inlineEvent; }
        public CalendarInlineEvent InlineEvent { get; }
    }

    public class MonthChangedEventArgs : EventArgs
    {
        internal MonthChangedEventArgs() { }
    }

    public class MonthViewLabelSetting : Java.Lang.Object
    {
        public virtual string DayFormat { get; set; }
    }

    public class MonthViewSettings : Java.Lang.Object
    {
        public virtual Color AgendaSelectedDateColor { get; set; }
        public virtual Color CurrentMonthBackgroundColor { get; set; }
        public virtual Color CurrentMonthTextColor { get; set; }
        public virtual Color DateSelectionColor { get; set; }
        public virtual Color DisabledBackgroundColor { get; set; }
        public virtual Color InlineTextColor { get; set; }
        public virtual Color PreviousMonthBackgroundColor { get; set; }
        public virtual Color PreviousMonthTextColor { get; set; }
        public virtual Color SelectedDayTextColor { get; set; }
        public virtual Color TodayBorderColor { get; set; }
        public virtual Color TodaySelectionBackgroundColor { get; set; }
        public virtual Color TodaySelectionTextColor { get; set; }
        public virtual Color TodayTextColor { get; set; }
        public virtual Color WeekDayBackgroundColor { get; set; }
        public virtual Color WeekDayTextColor { get; set; }
        public virtual Color WeekEndBackgroundColor { get; set; }
        public virtual MonthViewLabelSetting MonthViewLabelSetting { get; set; }
        public virtual int DayHeight { get; set; }
    }

    public class YearViewSettings : Java.Lang.Object
    {
        public virtual Color DateTextColor { get; set; }
        public virtual Color MonthHeaderBackground { get; set; }
        public virtual Color MonthHeaderTextColor { get; set; }
        public virtual Color YearHeaderBackground { get; set; }
        public virtual Color YearHeaderTextColor { get; set; }
        public virtual Color YearLayoutBackground { get; set; }
    }

    public class SfCalendar : FrameLayout
    {
        private global::Java.Util.Calendar moveToDate;
        private readonly TextView monthHeader;
        private readonly TextView previousButton;
        private readonly TextView nextButton;
        private readonly LinearLayout inlineEvents;
        private CalendarEventCollection dataSource;
        private bool showEventsInline;

        /// <summary>Shows the month of today.</summary>
        public SfCalendar(Context context) : base(context)
        {
            DisplayDate = global::Java.Util.Calendar.Instance;
            var header = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Horizontal };
            previousButton = new TextView(context) { Text = "<", Visibility = Android.Views.ViewStates.Gone };
            previousButton.Click += (s, e) => ShowOtherMonth(-1);
            monthHeader = new TextView(context);
            nextButton = new TextView(context) { Text = ">", Visibility = Android.Views.ViewStates.Gone };
            nextButton.Click += (s, e) => ShowOtherMonth(1);
            header.AddView(previousButton);
            header.AddView(monthHeader);
            header.AddView(nextButton);
            inlineEvents = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
            var column = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
            column.AddView(header);
            column.AddView(inlineEvents);
            AddView(column);
            ShowMonth();
        }

        /// <summary>The navigation buttons: the first day of the month before or after the one shown.</summary>
        private void ShowOtherMonth(int months)
        {
            var date = global::Java.Util.Calendar.Instance;
            date.Set(DisplayDate.Get(global::Java.Util.CalendarField.Year), DisplayDate.Get(global::Java.Util.CalendarField.Month) + months, 1);
            MoveToDate = date;
        }

        private void ShowMonth() => monthHeader.Text = DisplayDate.Time.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture);

        /// <summary>The inline events shown, in order of their start; redrawn on the UI thread, as the control draws.</summary>
        private void ShowInlineEvents() => Android.OS.Looper.MainLooper.Enqueue(() =>
        {
            inlineEvents.RemoveAllViews();
            if (!showEventsInline || dataSource == null)
            {
                return;
            }
            foreach (var inlineEvent in dataSource.OrderBy(e => e.StartTime?.TimeInMillis ?? 0).ToList())
            {
                var item = new TextView(Context) { Text = (inlineEvent.StartTime == null ? string.Empty : inlineEvent.StartTime.Time.ToString("d MMM HH:mm ", System.Globalization.CultureInfo.CurrentCulture)) + inlineEvent.Subject };
                item.Click += (s, e) => TapInlineEvent(inlineEvent);
                inlineEvents.AddView(item);
            }
        }, 0);

        /// <summary>A date of the month shown.</summary>
        public virtual global::Java.Util.Calendar DisplayDate { get; private set; }

        /// <summary>Shows the month of this date; raises MonthChanged when that is another month than the one shown.</summary>
        public virtual global::Java.Util.Calendar MoveToDate
        {
            get => moveToDate;
            set
            {
                moveToDate = value;
                if (value == null) return;
                bool otherMonth = DisplayDate == null
                    || value.Get(global::Java.Util.CalendarField.Year) != DisplayDate.Get(global::Java.Util.CalendarField.Year)
                    || value.Get(global::Java.Util.CalendarField.Month) != DisplayDate.Get(global::Java.Util.CalendarField.Month);
                DisplayDate = value;
                ShowMonth();
                if (otherMonth)
                {
                    MonthChanged?.Invoke(this, new MonthChangedEventArgs());
                }
            }
        }

        public virtual global::Java.Util.Calendar SelectedDate { get; set; }
        public virtual CalendarEventCollection DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                ShowInlineEvents();
            }
        }

        public virtual ViewMode ViewMode { get; set; }
        public virtual YearViewMode YearViewMode { get; set; }
        public virtual InlineViewMode InlineViewMode { get; set; }
        public virtual NavigationDirection NavigationDirection { get; set; }
        public virtual global::Java.Util.Locale Locale { get; set; }
        public virtual int FirstDayOfWeek { get; set; }
        public virtual bool ShowEventsInline
        {
            get => showEventsInline;
            set
            {
                showEventsInline = value;
                ShowInlineEvents();
            }
        }

        public virtual bool ShowLeadingAndTrailingDays { get; set; }
        public virtual bool ShowNavigationButtons
        {
            get => nextButton.Visibility == Android.Views.ViewStates.Visible;
            set => previousButton.Visibility = nextButton.Visibility = value ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
        }

        public virtual MonthViewSettings MonthViewSettings { get; set; }
        public virtual YearViewSettings YearViewSettings { get; set; }
        public virtual Color HeaderBackgroundColor { get; set; }
        public virtual Color HeaderTextColor { get; set; }
        public virtual double HeaderHeight { get; set; }

        public event EventHandler<InlineItemTappedEventArgs> InlineItemTapped;
        public event EventHandler<MonthChangedEventArgs> MonthChanged;

        /// <summary>
        /// The user taps an inline event shown by the calendar (one of its DataSource, with inline events shown):
        /// raises InlineItemTapped and returns true; otherwise nothing happens and it returns false.
        /// </summary>
        public bool TapInlineEvent(CalendarInlineEvent inlineEvent)
        {
            if (inlineEvent == null || !ShowEventsInline || DataSource == null || !DataSource.Contains(inlineEvent))
            {
                return false;
            }
            InlineItemTapped?.Invoke(this, new InlineItemTappedEventArgs(inlineEvent));
            return true;
        }
    }
}
