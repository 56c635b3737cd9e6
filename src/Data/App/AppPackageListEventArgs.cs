/*
 * Event data carrying several package names as a List of strings, assigned once by the
 * constructor; the property has only a private setter.
 */
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppPackageListEventArgs : System.EventArgs
    {
        public AppPackageListEventArgs(List<string> packageNames)
           : base()
        {
            PackageNames = packageNames;
        }

        public List<string> PackageNames { get; private set; }
    }
}
