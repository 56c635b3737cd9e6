// Stand-in for Syncfusion SfCalendar's enums (Com.Syncfusion.Calendar.Enums).

namespace Com.Syncfusion.Calendar.Enums
{
    public enum InlineViewMode
    {
        Inline = 0,
        Agenda = 1,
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
        ShowDays = 0,
        HideDays = 1,
    }
}
