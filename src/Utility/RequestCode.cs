namespace Com.TalmeRex.Launcher.WinX.Utility
{
    /// <summary>
    /// Request codes of activities started for a result that no handler reads.
    /// </summary>
    public static class RequestCode
    {
        internal const int StartActivityForResult = 0;
    }
}
