// Stand-in for Mono.Android: java.util — the calendar on this machine's clock, locales, a line scanner.
using System;
using System.Globalization;
using System.IO;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        DayOfMonth = 5,
    }

    /// <summary>A Gregorian calendar in local time; months count from 0 as in Java.</summary>
    public class Calendar : Java.Lang.Object
    {
        private DateTime time = DateTime.Now;

        public static Calendar Instance => new Calendar();

        public static Calendar GetInstance(Locale aLocale) => new Calendar();

        public static Calendar GetInstance(TimeZone zone) => new Calendar();

        public virtual long TimeInMillis
        {
            get => new DateTimeOffset(time).ToUnixTimeMilliseconds();
            set => time = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        internal DateTime Time => time;

        public virtual int Get(CalendarField field) => field switch
        {
            CalendarField.Year => time.Year,
            CalendarField.Month => time.Month - 1,
            CalendarField.DayOfMonth => time.Day,
            _ => 0,
        };

        public void Set(int year, int month, int date) => Set(year, month, date, time.Hour, time.Minute, time.Second);

        public void Set(int year, int month, int date, int hourOfDay, int minute, int second)
        {
            var first = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Local).AddMonths(month);
            time = first.AddDays(date - 1).AddHours(hourOfDay).AddMinutes(minute).AddSeconds(second);
        }
    }

    public class Locale : Java.Lang.Object
    {
        public Locale(string language, string country)
        {
            Language = language ?? string.Empty;
            Country = country ?? string.Empty;
        }

        public string Language { get; }

        public string Country { get; }

        public string ToLanguageTag() => string.IsNullOrEmpty(Country) ? Language : Language + "-" + Country;

        public override string ToString() => string.IsNullOrEmpty(Country) ? Language : Language + "_" + Country;
    }

    public class TimeZone : Java.Lang.Object
    {
        public static TimeZone Default => new TimeZone();
    }

    public class Scanner : Java.Lang.Object
    {
        private readonly StringReader reader;

        public Scanner(Java.IO.File source) { reader = new StringReader(File.ReadAllText(source.Path)); }

        public bool HasNextLine => reader.Peek() >= 0;

        public string NextLine() => reader.ReadLine();
    }
}
