/*
 * Sort orders for file lists by date, name or size, in either direction.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum FilesSortOption
    {
        DateDescending,
        DateAscending,
        NameAscending,
        NameDescending,
        SizeAscending,
        SizeDescending
    }
}
