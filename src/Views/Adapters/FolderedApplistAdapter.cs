/*
 * Lists the DesktopApp entries of a folder, using a FileExplorerAppControl for FileExplorerApp
 * items and a plain FolderedAppControl otherwise. Each row is initialised at once, then, when
 * AQuery does not ask for a delay, finished asynchronously with metadata from the
 * FileExplorerService; checkbox visibility and state come from the adapter's flag and the
 * FolderView's selection.
 */
using Android.Runtime;
using Android.Widget;
using Com.Androidquery;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Android.Widget.AdapterView;
using Android.Views;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    public class FolderedApplistAdapter(Android.Content.Context context, int resourceId, List<DesktopApp> apps, FolderView folderView, bool showCheckBoxes) : ArrayAdapter<DesktopApp>(context, resourceId, apps), IOnItemClickListener
    {
        private readonly MainActivity mainActivity = (MainActivity)context;
        private FolderView folderView = folderView;
        private bool showCheckBoxes = showCheckBoxes;

        public List<DesktopApp> Apps { get; private set; } = apps;

        public override int Count => Apps.Count;
        
        public override View GetView(int position, View appView, ViewGroup parent)
        {
            var app = Apps[position];

            FolderedAppControl folderedAppControl;
            // A recycled view is reused only when its control kind matches the app kind, so a file
            // explorer item never lands in a plain folder control or the reverse.
            if (appView != null && (appView is FileExplorerAppControl) == (app is FileExplorerApp))
            {
                folderedAppControl = (FolderedAppControl)appView;
                folderedAppControl.Initialize(app, false);
            }
            else
            {
                folderedAppControl = app is FileExplorerApp ? new FileExplorerAppControl(mainActivity) : new FolderedAppControl(mainActivity);
                folderedAppControl.Initialize(app, false);
            }

            folderedAppControl.FolderView = folderView;

            // When ShouldDelay reports a delay, this call skips the metadata load.
            if (!new AQuery(mainActivity, folderedAppControl).ShouldDelay(position, true, folderedAppControl, parent, "dummy"))
            {
                // Do actual initialization at once if it takes no time to do so
                InitializeControlAsync(folderedAppControl.PackageName, app, folderedAppControl);
            }

            folderedAppControl.SetCheckBoxVisibility(showCheckBoxes);
            if (showCheckBoxes)
            {
                // Checked state is set only while checkboxes are shown, and is read from the
                // folder's current selection rather than stored in the adapter.
                folderedAppControl.Checked = folderView.IsAppControlSelected(folderedAppControl);
            }            

            return folderedAppControl;
        }

        /// <summary>
        /// The PackageName at call time arrives as inputPath so it can be compared after the await.
        /// </summary>
        private async Task InitializeControlAsync(string inputPath, DesktopApp app, FolderedAppControl appControl)
        {
            var item = await mainActivity.FileExplorerService.GetMetadataAsync(appControl.PackageName, app, appControl);

            if (inputPath != appControl.PackageName) // Ensure that PackageName in the appControl was not changed while reading MetaData
            {
                return;
            }

            // Only after that check is the control re-initialised for the app; a null metadata
            // result leaves it without metadata.
            appControl.Initialize(app, true);

            if(item != null)
            {
                appControl.SetMetaData(item);
            }
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            if (view is DesktopAppControlBase appControl)
            {
                appControl.OnClick(appControl);
            }
        }
    }
}
