/*
 * Event data carrying a sequence of IAppUniqueInfo kept as an IEnumerable, so a lazy query passed
 * in runs again each time it is enumerated.
 */
using System;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppUniqueInfoListEventArgs : EventArgs
    {
        public AppUniqueInfoListEventArgs(IEnumerable<IAppUniqueInfo> AppUniqueInfo)
            : base()
        {
            AppUniqueInfoList = AppUniqueInfo;
        }
        public IEnumerable<IAppUniqueInfo> AppUniqueInfoList { get; private set; }
    }
}
