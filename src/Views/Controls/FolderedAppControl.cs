/*
 * A desktop-app control drawn as a full-width list row that can sit inside a FolderView. When
 * FolderView is set, opening a folder navigates that view and checkbox changes are reported to it;
 * otherwise the base behaviour of opening a new window applies. A click may need a second click
 * within a threshold, depending on EnableDoubleClick, before it acts. Its long-click menu comes
 * from its own menu resource, with every optional item hidden first and then restored by AppType
 * and ParentId.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using System.Collections.Generic;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Android.Content.Res;
using Android.Views;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using DateTime = System.DateTime;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class FolderedAppControl : DesktopAppControlBase
    {
        public FolderedAppControl(Context context) : base(context)
        {
        }
        public FolderedAppControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FolderedAppControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FolderedAppControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public WindowsStartViewLayout WindowsStartViewReference{get;set;}
         
        /// <summary>
        /// Set only inside this assembly; null means the control is not inside a file explorer
        /// view.
        /// </summary>
        public FolderView FolderView { get;internal set; }

        private bool IsInsideFileExplorer
        {
            get
            {
                return FolderView != null;
            }
        }

        /// <summary>
        /// Keeps the background highlight in step when the checked state is set from code, not only
        /// from the checkbox.
        /// </summary>
        public override bool Checked
        {
            get => base.Checked;
            set
            {
                base.Checked = value;
                UpdateHighlightColor(value);
            }
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            var popupMenuItemControl = (PopupMenuItemControl)sender;
            switch (popupMenuItemControl.ItemId)
            {
                case Resource.Id.menu_item_remove_from_directory:
                    {
                        // The control itself is passed, as the single entry of the list, to
                        // MoveAppsToNewFolder.
                        var list = new List<IAppUniqueInfo>();
                        list.Add(this);
                        mainActivity.AppService.MoveAppsToNewFolder(list);
                        break;
                    }
                default:
                    base.OnMenuItemClick(sender, e);
                    break;
            }
        }

        protected override void SetCustomConfiguration()
        {
            base.SetCustomConfiguration();
            // Unlimited width and forced landscape gravity put the label at the reading start
            // whatever the real orientation; AbsListView layout params match the list that hosts
            // the row.
            labelTextView.SetMaxWidth(int.MaxValue);
            SetTextViewGravity(Android.Content.Res.Orientation.Landscape);
            LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        /// <summary>
        /// FolderView must be set before the checkbox changes; the base runs first so the highlight
        /// and event come before the view is told.
        /// </summary>
        protected override void OnCheckBoxCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            base.OnCheckBoxCheckedChange(sender, e);
            FolderView.OnFileCheckedStateChanged(this);
        }

        /// <summary>
        /// The base long click is not called, so CanAppBeMovedWithTouch and the menu field stay
        /// untouched, and the menu is anchored to this control instead of v.
        /// </summary>
        public override bool OnLongClick(View v)
        {
            var popupMenu = new IconizedMenu(mainActivity, this);
            popupMenu.MenuItemClicked += OnMenuItemClick;

            popupMenu.Inflate(Resource.Menu.context_folderedappview);

            // Every optional item starts hidden; the AppType blocks below show only those that
            // fit.
            popupMenu.HideMenuItem(Resource.Id.menu_item_cut);
            popupMenu.HideMenuItem(Resource.Id.menu_item_put_in_folder);
            popupMenu.HideMenuItem(Resource.Id.button_remove_from_desktop);
            popupMenu.HideMenuItem(Resource.Id.item_rename);
            popupMenu.HideMenuItem(Resource.Id.menu_item_open);
            popupMenu.HideMenuItem(Resource.Id.menu_item_run);
            popupMenu.HideMenuItem(Resource.Id.menu_folder_security_add);
            popupMenu.HideMenuItem(Resource.Id.menu_folder_security_remove);
            popupMenu.HideMenuItem(Resource.Id.uninstall);

            if (mainActivity.AppService.IsAppTiled(this))
            {
                popupMenu.HideMenuItem(Resource.Id.menu_item_tile);
            }

            if (mainActivity.LauncherSettings.LockTiledApps)
            {
                popupMenu.DisableMenuItem(Resource.Id.menu_item_tile);
            }

            if (mainActivity.AppService.IsAppPinned(this))
            {
                popupMenu.HideMenuItem(Resource.Id.menu_start_unpin);
            }

            // A file loses tile, unpin, permissions and properties but can be removed, renamed and
            // cut.
            if (AppType == AppType.File)
            {
                popupMenu.HideMenuItem(Resource.Id.menu_item_tile);
                popupMenu.HideMenuItem(Resource.Id.menu_start_unpin);
                popupMenu.HideMenuItem(Resource.Id.menu_item_permissions);
                popupMenu.HideMenuItem(Resource.Id.menu_item_properties);
                popupMenu.UnhideMenuItem(Resource.Id.button_remove_from_desktop);
                popupMenu.UnhideMenuItem(Resource.Id.item_rename);
                popupMenu.UnhideMenuItem(Resource.Id.menu_item_cut);
            }

            if (FileExplorerService.IsShortcut(AppType))
            {
                popupMenu.HideMenuItem(Resource.Id.menu_item_permissions);
                popupMenu.HideMenuItem(Resource.Id.menu_item_properties);
                popupMenu.UnhideMenuItem(Resource.Id.button_remove_from_desktop);
                popupMenu.UnhideMenuItem(Resource.Id.menu_item_cut);
                // Among shortcut types, only a plain Shortcut can be renamed.
                if (AppType == AppType.Shortcut)
                {
                    popupMenu.UnhideMenuItem(Resource.Id.item_rename);
                }
            }

            if (AppType == AppType.App)
            {
                popupMenu.UnhideMenuItem(Resource.Id.menu_item_open);
                popupMenu.UnhideMenuItem(Resource.Id.uninstall);
                popupMenu.UnhideMenuItem(Resource.Id.menu_item_cut);
                popupMenu.UnhideMenuItem(Resource.Id.menu_item_run);
                popupMenu.UnhideMenuItem(Resource.Id.item_rename);
            }

            // Without a parent folder there is no directory to remove the item from.
            if (string.IsNullOrEmpty(ParentId))
            {
                popupMenu.HideMenuItem(Resource.Id.menu_item_remove_from_directory);
            }

            // A folder also hides Remove from directory, whatever its ParentId, and shows the
            // security item that matches IsSecure.
            if (AppType == AppType.Folder)
            {
                popupMenu.UnhideMenuItem(Resource.Id.button_remove_from_desktop);
                popupMenu.UnhideMenuItem(Resource.Id.item_rename);
                popupMenu.HideMenuItem(Resource.Id.menu_item_remove_from_directory);
                popupMenu.HideMenuItem(Resource.Id.menu_item_permissions);
                popupMenu.HideMenuItem(Resource.Id.menu_item_properties);
                if (!IsSecure)
                {
                    popupMenu.UnhideMenuItem(Resource.Id.menu_folder_security_add);
                }

                if (IsSecure)
                {
                    popupMenu.UnhideMenuItem(Resource.Id.menu_folder_security_remove);
                }
                if (mainActivity.LauncherClipboardService.IsDataWorthyOfPastingInsideDesktopFolder())
                {
                    popupMenu.UnhideMenuItem(Resource.Id.menu_item_put_in_folder);
                }
            }

            popupMenu.Show();
            return true;
        }

        protected override void LaunchFolderView()
        {
            if (IsInsideFileExplorer)
            {
                FolderView.OnFolderClicked(this);
            }
            else
            {
                base.LaunchFolderView();
            }
        }

        /// <summary>
        /// Time of the last single click; reset to MinValue after a double click, so a third click
        /// counts as a new first click.
        /// </summary>
        DateTime clickTime;

        /// <summary>
        /// A null view is ignored. With double click off, every click opens; with it on, a click
        /// within the 600 threshold of the last one opens and resets clickTime, and any other click
        /// only records the time and moves focus here.
        /// </summary>
        public override void OnClick(View v)
        {
            if (v != null)
            {
                if (!mainActivity.LauncherSettings.EnableDoubleClick)
                {
                    ExecuteOnDoubleClick(v);
                }
                else if (Utilities.IsTimeWithinThreshold(clickTime, 600, false))
                {
                    clickTime = DateTime.MinValue;
                    ExecuteOnDoubleClick(v);
                }
                else
                {
                    clickTime = DateTime.Now;
                    // Focus leaves the previously focused view before this control takes it.
                    Utilities.OnFocusChange(Utilities.InFocusView, new View.FocusChangeEventArgs(false), true);
                    Utilities.OnFocusChange(this, new View.FocusChangeEventArgs(true), true);
                }
            }
        }

        private void ExecuteOnDoubleClick(View v)
        {
            // Runs the inherited dispatch by AppType: launch, shortcut, folder or web link.
            base.OnClick(v);
        }
    }
}
