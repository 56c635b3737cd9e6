/*
 * Shows one file, folder or storage entry inside a folder view and handles taps and long presses
 * on it. InitializeLight stores the entry's storage type name in Name and copies its PackageName.
 * When the launcher's file-details setting is on, it also fills the size and modified-date views,
 * and that same setting picks the layout in Inflater. A long press builds a popup menu whose items
 * are hidden according to FolderView checks on this control. Menu_MenuItemClicked then sends the
 * chosen item to FolderView or to the file explorer, OneDrive, clipboard or app services. Clicks
 * open the item at once or only on a quick second click, depending on the double-click setting.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Utility;
using System;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    /// <summary>
    /// StorageMediaType is parsed back from Name, so rename, paste, share and open routing only
    /// work after InitializeLight has stored a FileExplorerApp's storage type there.
    /// </summary>
    public class FileExplorerAppControl : FolderedAppControl
    {
        #region Fields

        /// <summary>
        /// Looked up by id on every read, and may be null when Inflater used the base layout
        /// instead of file_explorer_single_control.
        /// </summary>
        protected global::Android.Widget.TextView SizeTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.file_explorer_size);
        protected global::Android.Widget.TextView DateTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.file_explorer_date);

        /// <summary>
        /// Time of the last single click, used only when double-click is enabled, and reset to
        /// DateTime.MinValue after a double click fires.
        /// </summary>
        private DateTime clickTime;

        #endregion

        #region Constructors

        public FileExplorerAppControl(Context context) : base(context)
        {
        }

        public FileExplorerAppControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FileExplorerAppControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FileExplorerAppControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Overriden 

        public override void InitializeLight(App app, bool loadImage = true)
        {
            // A null app leaves the control unchanged and also skips the base initialisation.
            if (app == null)
            {
                return;
            }
            try
            {
                // Only FileExplorerApp entries get the file-specific fields; any other App goes
                // straight to the base initialisation.
                if (app is FileExplorerApp)
                {
                    var fileExplorerApp = app as FileExplorerApp;
                    // Name holds the enum name of the storage type, which the StorageMediaType
                    // property later converts back into the enum.
                    Name = fileExplorerApp.StorageMediaType.ToString();
                    PackageName = fileExplorerApp.PackageName;

                    if (mainActivity.LauncherSettings.ShowFilesDetailsInFolderView)
                    {
                        // Folders get no size here; SetMetaData later reuses this view to show
                        // their child count.
                        if (SizeTextView != null && !FileExplorerService.IsFolder(fileExplorerApp))
                        {
                            SizeTextView.Text = Utilities.DisplayableBytes(fileExplorerApp.SizeInBytes);
                        }

                        if (DateTextView != null)
                        {
                            // Format string with two placeholders split across two lines, passed
                            // to the local-time display helper.
                            var format = "{0}\r\n{1}";
                            DateTextView.Text = Utilities.DisplayableDateLocalTime(this.mainActivity, fileExplorerApp.ModifiedDate, format);
                        }
                    }
                }
            }
            catch
            { }
            // Any exception while filling the details is swallowed, so the base initialisation
            // still runs.
            base.InitializeLight(app, loadImage);
        }

        /// <summary>
        /// Recomputed from Name on every read rather than stored, so it always follows whatever
        /// Name currently holds.
        /// </summary>
        public StorageMediaType StorageMediaType => Utilities.GetStorageMediaType(Name);

        protected override void Inflater(LayoutInflater inflater)
        {
            // The same setting gates the detail views in InitializeLight and SetMetaData, and the
            // return keeps the base layout from also being inflated into this control.
            if (mainActivity.LauncherSettings.ShowFilesDetailsInFolderView)
            {
                inflater.Inflate(Resource.Layout.file_explorer_single_control, this);
                return;
            }
            base.Inflater(inflater);
        }

        public override void SetMetaData(Com.TalmeRex.Launcher.WinX.FileExplorer.FileMetadata metadata)
        {
            try
            {
                // For folders with details shown, the size view is reused for the child count
                // formatted with the total_items string.
                if (metadata.IsFolder && mainActivity.LauncherSettings.ShowFilesDetailsInFolderView)
                {
                    SizeTextView.Text = string.Format(mainActivity.GetString(Resource.String.total_items), metadata.ChildCount);
                }
                // The bitmap and the drawable are each applied when present before the base call;
                // an exception at any step silently skips everything after it, including the base
                // call.
                if (metadata.Bitmap != null)
                {
                    SetShortcutBitmap(metadata.Bitmap);
                }
                if (metadata.BitmapDrawable != null)
                {
                    SetIcon(metadata.BitmapDrawable);
                }
                base.SetMetaData(metadata);
            }
            catch
            {
            }
        }

        public override bool OnLongClick(View v)
        {
            // A new menu is built on each long press: the whole menu file is inflated, then items
            // are hidden one by one from FolderView's checks.
            var menu = new IconizedMenu(mainActivity, this);
            menu.MenuItemClicked += Menu_MenuItemClicked;
            menu.Inflate(Resource.Menu.file_explorer_control);
            
            if (!FolderView.IsCutButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.cut_control_sub_menu);
            }

            // Both calls report capabilities through out parameters, which the hide checks below
            // read.
            FolderView.UpdateCreateButtonsZipAndUnZipButtonVisibility(out var canCreateFolder, out var canCreateZip, out var canUnzip, this);
            FolderView.UpdateDesktopShortcutsButtonVisibility(out var canCreateShorcut, out var canRemoveShorcut, this);

            if (!canCreateZip)
            {
                menu.HideMenuItem(Resource.Id.zip_control_sub_menu);
            }

            if (!canUnzip)
            {
                menu.HideMenuItem(Resource.Id.unzip_control_sub_menu);
            }

            if (!FolderView.IsCopyButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.copy_control_sub_menu);
            }

            if (!FolderView.IsRenameButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.rename_control_sub_menu);
            }

            if (!FolderView.IsShareButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.share_control_sub_menu);
            }

            if (!FolderView.IsSignoutButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.sign_out_control_sub_menu);
            }

            // Unlike the other checks, paste visibility is decided from the package name rather
            // than from this control.
            if (!FolderView.IsPasteButtonVisible(PackageName))
            {
                menu.HideMenuItem(Resource.Id.paste_control_sub_menu);
            }

            if (!FolderView.IsDeleteButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.delete_control_sub_menu);
            }

            if (!FolderView.IsRestoreBackButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.restore_control_sub_menu);
            }

            if (!FolderView.IsOriginalLocationButtonVisible(this))
            {
                menu.HideMenuItem(Resource.Id.view_original_location_control_sub_menu);
            }

            if (!canCreateShorcut)
            {
                menu.HideMenuItem(Resource.Id.create_shortcut_control_sub_menu);
            }

            // The show-on-desktop item follows the remove-shortcut capability rather than a
            // separate check.
            if (!canRemoveShorcut)
            {
                menu.HideMenuItem(Resource.Id.show_desktop_control_sub_menu);
            }

            menu.Show();
            // Returning true consumes the long press.
            return true;
        }

        protected override void OnRenameControl(string newFileName)
        {
            // Folder app controls keep the base rename; plain files and OneDrive items are renamed
            // through their services with PackageName as the target, and any other storage type
            // does nothing.
            if (StorageMediaType == global::Com.TalmeRex.Launcher.WinX.Utility.StorageMediaType.FolderAppControl)
            {
                base.OnRenameControl(newFileName);
                return;
            }
            else if (StorageMediaType == global::Com.TalmeRex.Launcher.WinX.Utility.StorageMediaType.Files)
            {
                mainActivity.FileExplorerService.RenameConventionalFileOrFolder(PackageName, newFileName);
            }
            else if (StorageMediaType == Utility.StorageMediaType.OneDrive)
            {
                mainActivity.OneDriveService.RenameFileOrFolderAsync(PackageName, newFileName);
            }
        }
        
        /// <summary>
        /// Pastes the clipboard into the target and asks the file explorer service to refresh
        /// conventional folder views only when the result is Succeeded.
        /// </summary>
        private async System.Threading.Tasks.Task ExecuteDesktopAppPasteAsync(string packageName, Com.TalmeRex.Launcher.WinX.Utility.StorageMediaType storageMediaType)
        {
            var fileActionState = await mainActivity.LauncherClipboardService.ExecuteDesktopAppPasteAsync(packageName, storageMediaType, false, false);
            if (fileActionState == FileActionState.Succeeded)
            {
                //Update app system folder view
                mainActivity.FileExplorerService.InvokeConventionalFolderUpdated();
            }
        }

        private void Menu_MenuItemClicked(object sender, EventArgs e)
        {
            switch (((PopupMenuItemControl)sender).ItemId)
            {
                case Resource.Id.cut_control_sub_menu:
                    // Cut and copy pass this control to FolderView, which saves the selected items
                    // to the clipboard with the chosen action.
                    FolderView.SaveSelectedItemsToClipboard(ClipboardExpectedAction.Cut, this);
                    break;
                case Resource.Id.copy_control_sub_menu:
                    FolderView.SaveSelectedItemsToClipboard(ClipboardExpectedAction.Copy, this);
                    break;
                case Resource.Id.paste_control_sub_menu:
                    // Started without being awaited, so the handler returns before the paste
                    // finishes.
                    ExecuteDesktopAppPasteAsync(this.PackageName, this.StorageMediaType);
                    break;
                case Resource.Id.share_control_sub_menu:
                    // Shares just this control, converted to an App, in a one-item list.
                    this.mainActivity.FileExplorerService.ShareAsync(new List<Data.App.App> { this.ConvertToApp() }, this.StorageMediaType);
                    break;
                case Resource.Id.sign_out_control_sub_menu:
                    this.mainActivity.OneDriveService.SignOutUserAsync();
                    break;
                case Resource.Id.rename_control_sub_menu:
                    RenameFolderOrFile();
                    break;
                case Resource.Id.delete_control_sub_menu:
                    FolderView.DeleteSelectedItems(this);
                    break;
                case Resource.Id.restore_control_sub_menu:
                    FolderView.RestoreSelectedItems(this);
                    break;
                case Resource.Id.view_original_location_control_sub_menu:
                    FolderView.DisplayOriginalLocation(this);
                    break;
                case Resource.Id.zip_control_sub_menu:
                    mainActivity.FileExplorerService.ZipOrUnzipFile(this);
                    break;
                case Resource.Id.unzip_control_sub_menu:
                    // The same service call handles both menu items; the false argument is what
                    // the unzip item passes.
                    mainActivity.FileExplorerService.ZipOrUnzipFile(this, false);
                    break;
                case Resource.Id.create_shortcut_control_sub_menu:
                    mainActivity.AppService.CreateDesktopShortcut(this);
                    break;
                case Resource.Id.show_desktop_control_sub_menu:
                    mainActivity.AppService.HighlightDesktopApp(this);
                    break;
            }
        }

        public override void OnClick(View v)
        {
            // With double-click disabled, every click opens at once. Otherwise a click within the
            // 600 threshold of the stored time opens the item, and any other click records the
            // time and moves focus to this control.
            if (v != null)
            {
                if (!mainActivity.LauncherSettings.EnableDoubleClick)
                {
                    this.ExecuteOnDoubleClick(v);
                    return;
                }
                if (Utilities.IsTimeWithinThreshold(this.clickTime, 600, false))
                {
                    // Clearing the stored time makes the next click start a new pair instead of
                    // opening again.
                    this.clickTime = DateTime.MinValue;
                    this.ExecuteOnDoubleClick(v);
                    return;
                }

                this.clickTime = DateTime.Now;
                // Focus is cleared from the previously focused view before this control is marked
                // as focused.
                Utilities.OnFocusChange(Utilities.InFocusView, new View.FocusChangeEventArgs(false));
                Utilities.OnFocusChange(this, new View.FocusChangeEventArgs(true));
            }
        }

        private void ExecuteOnDoubleClick(View v)
        {
            // Inside the recycle bin, items are never opened; a hint toast is shown instead.
            if (FolderView.IsRecycleBinFolder)
            {
                Utilities.ShowToast(mainActivity, Resource.String.recycle_bin_hint);
                return;
            }
            // Folders open in place, system files go to the OneDrive or local file service by
            // storage type using PackageName and Label, and every other type falls back to the
            // base click.
            switch (AppType)
            {
                case AppType.SystemFolder:
                case AppType.RecycleBinFolder:
                    this.OpenFolder();
                    break;
                case AppType.SystemFile:
                    if (StorageMediaType == Utility.StorageMediaType.OneDrive)
                    {
                        mainActivity.OneDriveService.OpenFileAsync(this.PackageName, this.Label);
                    }
                    else
                    {
                        mainActivity.FileExplorerService.OpenFile(this.PackageName, this.Label);
                    }
                    break;
                default:
                    base.OnClick(v);
                    break;
            }
        }
        #endregion
    }
}
