/*
 * Extends the Syncfusion calendar inline event with event and calendar ids, plus start and end
 * times that only this assembly can set.
 */
using System;
using Com.Syncfusion.Calendar;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    class LauncherCalendarInlineEvent : CalendarInlineEvent
    {
        public long EventId { get; set; }

        public long CalendarId { get; set; }

        public DateTime StartDateTime { get; internal set; }

        public DateTime EndDateTime { get; internal set; }
    }
}
