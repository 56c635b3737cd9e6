/*
 * Manages in-app windows drawn on the desktop view: each window is a WindowsViewLayout kept in a
 * list for its window type and paired with a peg control in the taskbar tray. Creating a window
 * reuses an existing one with the same type and id instead of opening a duplicate. One window and
 * its peg are marked active at a time, and minimizing hides a window by setting it to Gone.
 * ShowDesktop either closes or minimizes everything, or toggles between hiding all open windows
 * and restoring them from a snapshot, depending on launcher settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class WindowsManager
    {
        #region Window Types

        public const string PersonalizeWindow = "Personalize";
        public const string HelpPageWindow = "HelpPage";
        public const string FolderWindow = "FolderView";
        #endregion

        /// <summary>
        /// windowsList holds one list per entry of windowTypes, filled in the constructor; any
        /// other type string throws KeyNotFoundException when used as a key.
        /// </summary>
        private readonly IList<string> windowTypes;
        private readonly Dictionary<string, List<WindowsViewLayout>> windowsList;
        /// <summary>
        /// Maps each tray peg to its window; windows also keep the reverse link in PegView, and
        /// both links are cleared together in RemoveView.
        /// </summary>
        private readonly Dictionary<WindowPegControl, WindowsViewLayout> pegToWindowDictionary;

        private readonly MainActivity mainActivity;
        private readonly DesktopView desktopView;
        private readonly WindowsTaskBarLayout taskbarView;
        private readonly LinearLayout windowPegsTray;

        public int DesktopWidth => this.desktopView.Width;
        /// <summary>
        /// Usable height excludes the taskbar unless it is hidden: a 1920 px desktop with a 96 px
        /// taskbar gives 1824.
        /// </summary>
        public int DesktopHeight
        {
            get
            {
                int taskbarHeight = this.mainActivity.LauncherSettings.HideTaskBar ? 0 : this.taskbarView.Height;
                return this.desktopView.Height - taskbarHeight;
            }
        }

        /// <summary>
        /// Snapshot of the windows that ShowDesktop hid, kept so a later call can restore them;
        /// null when there is nothing to restore.
        /// </summary>
        public List<WindowsViewLayout> OpenWindowsBeforeDoubleTap { get; private set; }

        public WindowsViewLayout ActiveWindowBeforeDoubleTap { get; private set; }

        public WindowsViewLayout ActiveView { get; set; }

        /// <summary>
        /// The peg currently highlighted as active, kept in step with ActiveView through
        /// SetActiveWindowPeg.
        /// </summary>
        private WindowPegControl activePegView;

        public WindowsManager(MainActivity mainActivity)
        {
            this.windowTypes = new List<string> { PersonalizeWindow, HelpPageWindow, FolderWindow };
            this.mainActivity = mainActivity;

            this.windowsList = new Dictionary<string, List<WindowsViewLayout>>();
            foreach (string windowType in this.windowTypes)
            {
                this.windowsList.Add(windowType, new List<WindowsViewLayout>());
            }

            this.desktopView = this.mainActivity.FindViewById<DesktopView>(Resource.Id.desktopView);
            this.taskbarView = this.mainActivity.FindViewById<WindowsTaskBarLayout>(Resource.Id.taskbar_layout);
            this.windowPegsTray = this.mainActivity.FindViewById<LinearLayout>(Resource.Id.windowIconsTray);
            this.pegToWindowDictionary = new Dictionary<WindowPegControl, WindowsViewLayout>();
        }

        public void ReorientWindows()
        {
            foreach (List<WindowsViewLayout> windowGroup in this.windowsList.Values)
            {
                // All with a lambda that always returns true is used only to visit every window.
                windowGroup.All(t =>
                {
                    t.ReOrientWindow();
                    return true;
                });
            }
        }

        /// <summary>
        /// Opens a window of the given type and id, or when one with that id is already open, shows
        /// it and passes it the new input.
        /// </summary>
        public async Task CreateNewWindowAsync(string windowType, string windowId, object input = null)
        {
            Utilities.UpdateDynamicViewsVisibility(this.mainActivity, null, out _);

            if (this.ShouldCreateNewInstance(windowType, windowId, out WindowsViewLayout windowView))
            {
                WindowViewLocation windowsViewLocation = this.mainActivity.LauncherSettings.GetWindowViewLocation(windowType);
                // The window is placed and added to the desktop before its content is loaded, and
                // is registered in windowsList only after that await finishes.
                windowView = this.mainActivity.LayoutInflater.Inflate(Resource.Layout.WindowsViewLayout, null) as WindowsViewLayout;
                windowView.Initialize(windowType);
                windowView.SetLocation(windowsViewLocation);
                this.desktopView.AddView(windowView);

                await windowView.AddScenarioViewAsync(windowType, windowId, input);
                this.windowsList[windowType].Add(windowView);

                // The peg is built after the content is loaded and takes its icon and name from
                // the window.
                WindowPegControl windowPegLayout = new WindowPegControl(this.mainActivity);
                windowPegLayout.Initialize(this, windowView.Icon, windowView.Name);
                this.windowPegsTray.AddView(windowPegLayout);

                this.pegToWindowDictionary.Add(windowPegLayout, windowView);
                windowView.PegView = windowPegLayout;

                this.BringWindowToFront(windowView);
            }
            else
            {
                this.MakeCorrespondingWindowViewVisible(windowView.PegView);
                await windowView.ChildWindow.UpdateWindowInputAsync(input);
            }
        }

        /// <summary>
        /// Returns true with view null when no window of the type has this id; otherwise false with
        /// the matching window in view.
        /// </summary>
        private bool ShouldCreateNewInstance(string windowType, string windowId, out WindowsViewLayout view)
        {
            List<WindowsViewLayout> windowGroup = this.windowsList[windowType];
            view = null;
            if (windowGroup == null || windowGroup.Count == 0) return true;

            view = windowGroup.Find(t => t.ChildWindow.WindowViewId == windowId);
            return view == null;
        }

        /// <summary>
        /// The previously active window is sent back first, then this one is made visible, raised,
        /// and made active along with its peg.
        /// </summary>
        public void BringWindowToFront(WindowsViewLayout windowView)
        {
            Utilities.UpdateDynamicViewsVisibility(this.mainActivity, null, out _);

            if (this.ActiveView != null && this.ActiveView != windowView)
            {
                this.ActiveView.BringBack();
            }

            windowView.Visibility = Android.Views.ViewStates.Visible;
            windowView.BringToFront();

            this.ActiveView = windowView;
            this.SetActiveWindowPeg(windowView.PegView);
        }

        public bool IsActiveView(WindowsViewLayout shell)
        {
            return shell == this.ActiveView;
        }

        /// <summary>
        /// Only Gone counts as minimized, so a window set to Invisible does not.
        /// </summary>
        public bool IsViewMinimized(WindowsViewLayout shell)
        {
            return shell.Visibility == Android.Views.ViewStates.Gone;
        }

        public void MakeCorrespondingWindowViewVisible(WindowPegControl windowPegLayout)
        {
            if (this.pegToWindowDictionary.ContainsKey(windowPegLayout))
            {
                WindowsViewLayout windowView = this.pegToWindowDictionary[windowPegLayout];
                this.BringWindowToFront(windowView);
            }
        }

        /// <summary>
        /// A peg not in the dictionary is ignored.
        /// </summary>
        internal void RemoveView(WindowPegControl windowPegLayout)
        {
            if (this.pegToWindowDictionary.ContainsKey(windowPegLayout))
            {
                WindowsViewLayout windowView = this.pegToWindowDictionary[windowPegLayout];
                this.RemoveView(windowView);
            }
        }

        /// <summary>
        /// Removes the window from its type list, the desktop, the double-tap snapshot and the peg
        /// tray, clearing the active peg if it belonged to this window.
        /// </summary>
        internal void RemoveView(WindowsViewLayout windowsViewLayout)
        {
            if (windowsViewLayout == null) return;

            this.windowsList[windowsViewLayout.WindowType].Remove(windowsViewLayout);
            this.desktopView.RemoveView(windowsViewLayout);
            this.OpenWindowsBeforeDoubleTap?.Remove(windowsViewLayout);
            if (this.ActiveWindowBeforeDoubleTap == windowsViewLayout)
            {
                this.ActiveWindowBeforeDoubleTap = null;
            }

            var windowPeg = windowsViewLayout.PegView;
            if (windowPeg != null)
            {
                this.pegToWindowDictionary.Remove(windowPeg);
                this.windowPegsTray.RemoveView(windowPeg);

                if (this.activePegView == windowPeg)
                {
                    this.SetActiveWindowPeg(null);
                }
            }
        }

        /// <summary>
        /// Deactivates the old peg before activating the new one; passing null leaves no peg
        /// active.
        /// </summary>
        private void SetActiveWindowPeg(WindowPegControl peg)
        {
            if (this.activePegView != null)
            {
                this.activePegView.Active = false;
            }

            if (peg != null)
            {
                peg.Active = true;
            }

            this.activePegView = peg;
        }

        internal void MinimizeView(WindowPegControl windowPegLayout)
        {
            if (this.pegToWindowDictionary.ContainsKey(windowPegLayout))
            {
                WindowsViewLayout windowView = this.pegToWindowDictionary[windowPegLayout];
                this.MinimizeView(windowView);
            }
        }

        private List<WindowsViewLayout> GetWindowsWhichAreOpen()
        {
            List<WindowsViewLayout> result = new List<WindowsViewLayout>();
            foreach (List<WindowsViewLayout> windowGroup in this.windowsList.Values)
            {
                // Iterates a copy of each list and keeps only windows that are currently Visible.
                windowGroup.ToList().All(t =>
                {
                    if (t.Visibility == Android.Views.ViewStates.Visible)
                    {
                        result.Add(t);
                    }

                    return true;
                });
            }

            return result;
        }

        /// <summary>
        /// closeOnHomeButtonPress is true only when the close setting is on and onlyMinimize is
        /// false. When neither it nor LeaveWindowsMinimizedOnHomeButtonPress applies, calls toggle:
        /// with A and B visible and B active, one call hides both and records [A, B] and B; the
        /// next call, finding nothing visible, brings A then B to the front and then B again, so B
        /// ends on top and active.
        /// </summary>
        private void MinimizeOrCloseAllWindows(bool onlyMinimize, bool disableToggle)
        {
            bool closeOnHomeButtonPress = this.mainActivity.LauncherSettings.CloseWindowsOnHomeButtonPress && !onlyMinimize;
            if (!closeOnHomeButtonPress && !this.mainActivity.LauncherSettings.LeaveWindowsMinimizedOnHomeButtonPress)
            {
                List<WindowsViewLayout> openWindows = this.GetWindowsWhichAreOpen();
                if (openWindows.Count > 0)
                {
                    this.OpenWindowsBeforeDoubleTap = openWindows;
                    this.ActiveWindowBeforeDoubleTap = this.ActiveView;

                    foreach (WindowsViewLayout window in openWindows)
                    {
                        this.MinimizeView(window);
                    }
                }
                else
                {
                    // disableToggle blocks restoring, so the snapshot is kept until a later call
                    // without it.
                    if (this.OpenWindowsBeforeDoubleTap != null && !disableToggle)
                    {
                        foreach (WindowsViewLayout window in this.OpenWindowsBeforeDoubleTap)
                        {
                            this.BringWindowToFront(window);
                        }

                        this.OpenWindowsBeforeDoubleTap = null;
                        if (this.ActiveWindowBeforeDoubleTap != null)
                        {
                            this.BringWindowToFront(this.ActiveWindowBeforeDoubleTap);
                        }

                        this.ActiveWindowBeforeDoubleTap = null;
                        return;
                    }
                }
            }
            else
            {
                // In close or stay-minimized mode every window is closed or minimized and no
                // snapshot is taken.
                foreach (List<WindowsViewLayout> windowGroup in this.windowsList.Values)
                {
                    // Iterates a copy of each group, so changes to the group during the loop do
                    // not disturb the enumeration.
                    windowGroup.ToList().All(t =>
                    {
                        if (closeOnHomeButtonPress)
                        {
                            t.CloseView();
                        }
                        else
                        {
                            this.MinimizeView(t);
                        }

                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// onlyMinimize forces minimizing even when the close-on-home setting is on; disableToggle
        /// prevents restoring a previous snapshot.
        /// </summary>
        public void ShowDesktop(bool onlyMinimize = false, bool disableToggle = false)
        {
            this.MinimizeOrCloseAllWindows(onlyMinimize, disableToggle);
        }

        /// <summary>
        /// Hides the window and clears the active peg and ActiveView if they belonged to it; no
        /// other window becomes active.
        /// </summary>
        internal void MinimizeView(WindowsViewLayout windowView)
        {
            windowView.Visibility = Android.Views.ViewStates.Gone;

            // Searches the peg dictionary by value, so the cost grows with the number of open
            // windows.
            var correspondingPeg = this.pegToWindowDictionary.Where(p => p.Value == windowView).Select(p => p.Key).FirstOrDefault();
            if (correspondingPeg != null && this.activePegView == correspondingPeg)
            {
                this.SetActiveWindowPeg(null);
            }

            if (this.ActiveView == windowView)
            {
                this.ActiveView = null;
            }
        }
    }
}
