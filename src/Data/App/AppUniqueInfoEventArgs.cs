/*
 * Event data carrying one IAppUniqueInfo, so either an App or a bare AppUniqueInfo can be passed;
 * set once at construction.
 */
using System;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppUniqueInfoEventArgs : EventArgs
    {
        public AppUniqueInfoEventArgs(IAppUniqueInfo appUniqueInfo)
            : base()
        {
            AppUniqueInfo = appUniqueInfo;
        }
        public IAppUniqueInfo AppUniqueInfo { get; private set; }
    }
}
