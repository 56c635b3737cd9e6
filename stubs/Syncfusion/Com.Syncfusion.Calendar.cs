// Stand-in for Syncfusion SfCalendar and Syncfusion.Licensing.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Syncfusion.Licensing;
using Com.Syncfusion.Calendar.Enums;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Security.Keystore;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Com.Syncfusion.Calendar
{
    public partial class CalendarEventCollection : Java.Lang.Object
    {
        public CalendarEventCollection() { }
        public virtual bool Add(CalendarInlineEvent item) => default;
    }
    public partial class CalendarInlineEvent : Java.Lang.Object
    {
        public CalendarInlineEvent() { }
        public virtual Java.Util.Calendar EndTime { get; set; }
        public virtual Java.Util.Calendar StartTime { get; set; }
        public virtual Color Color { get; set; }
        public virtual string Subject { get; set; }
    }
    public partial class InlineItemTappedEventArgs : EventArgs
    {
        protected InlineItemTappedEventArgs() { }
        public CalendarInlineEvent InlineEvent { get; set; }
    }
    public partial class MonthChangedEventArgs : EventArgs
    {
        protected MonthChangedEventArgs() { }
    }
    public partial class MonthViewLabelSetting : Java.Lang.Object
    {
        public MonthViewLabelSetting() { }
        public virtual string DayFormat { get; set; }
    }
    public partial class MonthViewSettings : Java.Lang.Object
    {
        public MonthViewSettings() { }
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
    public partial class SfCalendar : FrameLayout
    {
        protected SfCalendar() { }
        public SfCalendar(Context context) { }
        public virtual Java.Util.Calendar DisplayDate { get; set; }
        public virtual Java.Util.Calendar MoveToDate { get; set; }
        public virtual Java.Util.Calendar SelectedDate { get; set; }
        public virtual CalendarEventCollection DataSource { get; set; }
        public virtual Color HeaderBackgroundColor { get; set; }
        public virtual Color HeaderTextColor { get; set; }
        public virtual InlineViewMode InlineViewMode { get; set; }
        public virtual Java.Util.Locale Locale { get; set; }
        public virtual MonthViewSettings MonthViewSettings { get; set; }
        public virtual NavigationDirection NavigationDirection { get; set; }
        public virtual ViewMode ViewMode { get; set; }
        public virtual YearViewMode YearViewMode { get; set; }
        public virtual YearViewSettings YearViewSettings { get; set; }
        public virtual bool ShowEventsInline { get; set; }
        public virtual bool ShowLeadingAndTrailingDays { get; set; }
        public virtual bool ShowNavigationButtons { get; set; }
        public virtual double HeaderHeight { get; set; }
        public virtual int FirstDayOfWeek { get; set; }
        public event EventHandler<InlineItemTappedEventArgs> InlineItemTapped;
        public event EventHandler<MonthChangedEventArgs> MonthChanged;
    }
    public partial class YearViewSettings : Java.Lang.Object
    {
        public YearViewSettings() { }
        public virtual Color DateTextColor { get; set; }
        public virtual Color MonthHeaderBackground { get; set; }
        public virtual Color MonthHeaderTextColor { get; set; }
        public virtual Color YearHeaderBackground { get; set; }
        public virtual Color YearHeaderTextColor { get; set; }
        public virtual Color YearLayoutBackground { get; set; }
    }
}
