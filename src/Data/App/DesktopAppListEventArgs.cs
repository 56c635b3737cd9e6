/*
 * Event data carrying DesktopApp entries as an IList, assigned once by the constructor and exposed
 * through a read-only property.
 */
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class DesktopAppListEventArgs : System.EventArgs
    {
        public DesktopAppListEventArgs(IList<DesktopApp> apps)
             : base()
        {
            Apps = apps;
        }

        public IList<DesktopApp> Apps { get; private set; }
    }
}
