/*
 * Reacts to package install, removal and change broadcasts for the hosting activity. Each
 * broadcast reloads the app list, reports an addition or removal by package name, then refreshes
 * the taskbar.
 */
using System;
using Android.App;
using Android.Content;
using Com.TalmeRex.Launcher.WinX.Views;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class AppChangeReceiver : BroadcastReceiver
    {
		/// <summary>
		/// Matches the three package actions on the package scheme, for use when this receiver is
		/// registered.
		/// </summary>
		public IntentFilter IntentFilter { get; private set; }

		public AppChangeReceiver()
        {
			IntentFilter = new IntentFilter();
			IntentFilter.AddAction(Intent.ActionPackageAdded);
			IntentFilter.AddAction(Intent.ActionPackageRemoved);
			IntentFilter.AddAction(Intent.ActionPackageChanged);
			IntentFilter.AddDataScheme("package");
		}

		public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                // The context must be MainActivity; any other context, or any later failure, is
                // caught below and the broadcast is dropped.
                var mainActivity = (MainActivity)context;
                mainActivity.AppService.LoadApps();

                // For the package scheme, the scheme-specific part is the package name; a change
                // action only reloads and refreshes.
                var package = intent.Data.SchemeSpecificPart;
                if (intent.Action == Intent.ActionPackageAdded)
                {
                    mainActivity.AppService.AppInstalled(package);
                }
                else
                {
                    if (intent.Action == Intent.ActionPackageRemoved)
                    {
                        mainActivity.AppService.AppUnstalled(package);
                    }
                }

                var taskbar = mainActivity.FindViewById<WindowsTaskBarLayout>(Resource.Id.taskbar_layout);
                taskbar.OnAppInstallOrUninstall();
            }
            catch (Exception)
            {
            }
        }
    }
}
