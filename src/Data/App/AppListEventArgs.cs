/*
 * Event data carrying a List of App entries, assigned once by the constructor and exposed
 * read-only.
 */
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppListEventArgs : System.EventArgs
    {
        public AppListEventArgs(List<App> apps)
           : base()
        {
            Apps = apps;
        }

        public List<App> Apps { get; private set; }
    }
}
