/*
 * Event data carrying one DesktopApp, set once in the constructor and read-only afterwards.
 */
using System;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class DesktopAppEventArgs : EventArgs
    {
        public DesktopAppEventArgs(DesktopApp app)
            : base()
        {
            App = app;
        }

        public DesktopApp App { get; private set; }
    }
}
