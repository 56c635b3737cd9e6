// Stand-in for Syncfusion SfCalendar and Syncfusion.Licensing.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Syncfusion.Licensing;
using Com.Syncfusion.Calendar;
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

namespace Com.Syncfusion.Calendar.Enums
{
    public enum InlineViewMode
    {
        Agenda = 1,
        Inline = 0,
    }
    public enum NavigationDirection
    {
        Horizontal = 0,
        Vertical = 1,
    }
    public enum ViewMode
    {
        MonthView = 0,
    }
    public enum YearViewMode
    {
        HideDays = 1,
        ShowDays = 0,
    }
}
