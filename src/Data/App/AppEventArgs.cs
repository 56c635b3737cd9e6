/*
 * Event data that carries one App, set by the constructor and read-only afterwards.
 */
using System;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppEventArgs : EventArgs
    {
        public AppEventArgs(App app)
            : base()
        {
            App = app;
        }

        public App App { get; private set; }
    }
}
