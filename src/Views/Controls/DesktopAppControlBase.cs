/*
 * Holds the shared behaviour of an app, file, folder or shortcut icon shown on the launcher
 * desktop. A click is dispatched by AppType: to the inherited app launch, a shortcut handler, a
 * folder window or the browser. A long click builds a context menu whose items depend on AppType,
 * IsSecure and tile or pin state. The chosen item returns through OnMenuItemClick, which handles
 * removal, rename, security, cut and paste here and passes any other item to the base class.
 * Opening or removing a secure folder goes through
 * mainActivity.FingerPrintService.ShowSecurityDialog first, and any security change is saved
 * together with Label and ParentId by PersistToLocalStorage.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Graphics;
using System;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.FileExplorer;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public abstract class DesktopAppControlBase : AppControlBase
    {

        /// <summary>
        /// Raised from OnCheckBoxCheckedChange after the highlight has been updated, with the
        /// checkbox's own sender and arguments.
        /// </summary>
        public event EventHandler<CompoundButton.CheckedChangeEventArgs> CheckBockCheckedStateChanged;
        /// <summary>
        /// Static, so one value is shared by every desktop icon; OnLongClick sets it to true.
        /// </summary>
        public static bool CanAppBeMovedWithTouch
        {
            get;
            set;
        }

        /// <summary>
        /// Menu built by the most recent long click, replaced on each one; subclasses can adjust it
        /// in CustomMenuSetup before it is shown.
        /// </summary>
        protected IconizedMenu menu;

        /// <summary>
        /// Id of the folder that contains this icon, copied from a DesktopApp during initialization
        /// and stored again by PersistToLocalStorage.
        /// </summary>
        public string ParentId
        {
            get;
            set;
        }

        public DesktopAppControlBase(Context context):base(context)
        {

        }
        public DesktopAppControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DesktopAppControlBase(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected DesktopAppControlBase(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Registers the control as its own click and long-click listener, so the OnClick and
        /// OnLongClick overrides below receive the events.
        /// </summary>
        protected override void SetCustomConfiguration()
        {
            SetGravity(GravityFlags.Start);
            var screenOrientation = Utilities.GetCurrentScreenOrientation(mainActivity);
            SetTextViewGravity(screenOrientation);
            SetOnLongClickListener(this);
            SetOnClickListener(this);
        }

        /// <summary>
        /// In landscape the label aligns to the reading start (End on RTL devices, Start
        /// otherwise); in any other orientation it is centred. For example, an RTL device in
        /// landscape gets End, and the same device in portrait gets Center.
        /// </summary>
        protected void SetTextViewGravity(Android.Content.Res.Orientation orientation)
        {
            var portraitGravity = mainActivity.DeviceConstants.IsRtl ? GravityFlags.End : GravityFlags.Start;   
            labelTextView.Gravity = orientation == Android.Content.Res.Orientation.Landscape ? portraitGravity : GravityFlags.Center;
        }

        public void SetCheckBoxVisibility(bool visible)
        {
            CheckBox.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
            // Removing the handler before adding it keeps exactly one subscription, however often
            // visibility is toggled, so each checkbox change raises the event once.
            CheckBox.CheckedChange -= OnCheckBoxCheckedChange;
            CheckBox.CheckedChange += OnCheckBoxCheckedChange;
        }

        /// <summary>
        /// Virtual so FolderedAppControl can also notify its FolderView after the highlight and
        /// event have run.
        /// </summary>
        protected virtual void OnCheckBoxCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateHighlightColor(e.IsChecked);
            CheckBockCheckedStateChanged?.Invoke(sender, e);
        }

        internal void ChangeLabelColor(bool darkColor)
        {
            var labelColor = darkColor ? Android.Graphics.Color.Black : Android.Graphics.Color.White;
            labelTextView.SetTextColor(labelColor);
        }

        /// <summary>
        /// A checked icon gets the solid theme colour; unchecking restores the drawable background,
        /// which replaces that colour.
        /// </summary>
        public void UpdateHighlightColor(bool checkedState)
        {
            if (checkedState)
            {
                SetBackgroundColor(ThemeUtilities.WindowColorGradient1);
            }
            else
            {
                SetBackgroundResource(Resource.Drawable.no_border_background);
            }
        }

        internal void UpdateLabelVisibility(bool isVisible)
        {
            labelTextView.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        public override void InitializeLight(App app, bool loadImage = true)
        {
            // ParentId is copied only when app is a DesktopApp; for any other App it keeps its
            // previous value.
            if ((app as DesktopApp) is DesktopApp desktopApp)
            {
                ParentId = desktopApp.ParentId;
            }
            base.InitializeLight(app, loadImage);
            // When loadImage is false the file text icon is skipped as well as the image.
            if (loadImage)
            {
                SetTextIconForFile(app);
            }
        }

        /// <summary>
        /// Same steps as InitializeLight, plus IsSecure is taken from app, so the long-click menu
        /// and OpenFolder reflect the stored security state.
        /// </summary>
        public override void Initialize(App app, bool loadImage = true)
        {
            if ((app as DesktopApp) is DesktopApp desktopApp)
            {
                ParentId = desktopApp.ParentId;
            }
            base.Initialize(app, loadImage);
            IsSecure = app.IsSecure;
            if (loadImage)
            {
                SetTextIconForFile(app);
            }
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            var popupMenuItemControl = (PopupMenuItemControl)sender;
            switch (popupMenuItemControl.ItemId)
            {
                case Resource.Id.button_remove_from_desktop:

                    // Removal happens only if the user confirms; RequestRemoveFromDesktop is the
                    // confirm callback and no callback is given for the other choice.
                    Utilities.ShowDialogForConfirmation(mainActivity, RequestRemoveFromDesktop, null, Resource.String.dialog_uninstall, Resource.String.dialog_uninstall_message_fullscreen);
                    break;
                case Resource.Id.uninstall:

                    // Uninstall skips the confirmation but still goes through the fingerprint
                    // check for a secure item.
                    RequestRemoveFromDesktop();
                    break;
                case Resource.Id.item_rename:
                    RenameFolderOrFile();
                    break;
                case Resource.Id.menu_folder_security_add:
                    AddFolderSecurity();
                    break;
                case Resource.Id.menu_folder_security_remove:
                    RemoveFolderSecurity();
                    break;
                case Resource.Id.menu_item_cut:
                    // The clipboard gets a new DesktopApp carrying only these four values, not
                    // this control.
                    var shortcut = new DesktopApp
                    {
                        PackageName = PackageName,
                        AppType = AppType,
                        Name = Name,
                        Label = Label,
                    };
                    mainActivity.LauncherClipboardService.SaveToClipboard(shortcut, ClipboardExpectedAction.Cut, StorageMediaType.FolderAppControl);
                    break;
                case Resource.Id.menu_item_put_in_folder:
                    // This control's PackageName names the folder that receives the clipboard
                    // contents.
                    mainActivity.LauncherClipboardService.ExecuteDesktopAppPasteAsync(PackageName, StorageMediaType.FolderAppControl, false, false, null);
                    break;
                default:
                    base.OnMenuItemClick(sender, e);
                    break;
            }
        }

        /// <summary>
        /// An item that is not secure is removed at once; a secure one is removed only from the
        /// fingerprint dialog's callback.
        /// </summary>
        protected void RequestRemoveFromDesktop()
        {
            if (!IsSecure)
            {
                DeleteSecureFolderCallBack();
                return;

            }
            mainActivity.FingerPrintService.ShowSecurityDialog(DeleteSecureFolderCallBack);
        }

        private void DeleteSecureFolderCallBack()
        {
            // The control itself is passed as the IAppUniqueInfo, wrapped in a one-element list.
            mainActivity.AppService.RemoveAppsFromDesktopView(new List<IAppUniqueInfo> { this });
        }

        private void AddFolderSecurity()
        {
            // The flag changes only in the callback, so nothing is stored unless
            // ShowSecurityDialog invokes it.
            mainActivity.FingerPrintService.ShowSecurityDialog(AddFolderSecurityCallBack);
        }

        private void AddFolderSecurityCallBack()
        {
            IsSecure = true;
            // Persisting right after the flag change stores the new security state along with
            // Label and ParentId.
            PersistToLocalStorage();
        }

        private void RemoveFolderSecurity()
        {
            mainActivity.FingerPrintService.ShowSecurityDialog(RemoveFolderFingerPrintSecurityCallBack);
        }

        private void RemoveFolderFingerPrintSecurityCallBack()
        {
            IsSecure = false;
            PersistToLocalStorage();
        }


        /// <summary>
        /// Opens a new FolderView window for this folder: the breadcrumb is built from Label, and
        /// the window id from PackageName, the FolderAppControl storage type and Label.
        /// FolderedAppControl overrides this to navigate inside its own view.
        /// </summary>
        protected virtual void LaunchFolderView()
        {
            var folderName = Label;
            var breadcrumbPath = Utilities.GetFolderAppBreadcrumPath(mainActivity, folderName, true);
            var storageMediaType = StorageMediaType.FolderAppControl;

            var windowViewId = FolderView.GetWindowViewId(PackageName, storageMediaType.ToString(), folderName);
            var navigationStep = new NavigationStep(storageMediaType, windowViewId, breadcrumbPath, folderName);
            mainActivity.WindowsManager.CreateNewWindowAsync("FolderView", windowViewId, navigationStep);
        }

        protected virtual void PersistToLocalStorage()
        {
            mainActivity.AppService.UpdateAppLocationToLocalStorage(Label, this, ParentId, IsSecure);
        }

        /// <summary>
        /// Only plain apps use the base rename; folders, files and shortcuts skip it and just
        /// persist their current state.
        /// </summary>
        protected override void OnRenameControl(string newLabel)
        {
            if (AppType == AppType.App)
            {
                base.OnRenameControl(newLabel);
                return;
            }
            PersistToLocalStorage();
        }

        public override void OnClick(View v)
        {
            // Runs before any dispatch, so dynamic views are updated even for types that then do
            // nothing, such as Widget.
            Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out _, false);
            this.PlaySoundEffect(SoundEffects.Click);
            if (ShowPressEffect)
            {
                Utilities.ShowPressEffectAsync(this);
            }
            
            // Shortcut, system-file and system-folder shortcuts share one handler that tells them
            // apart again by AppType.
            switch (AppType)
            {
                case AppType.App:
                    base.OnClick(v);
                    break;
                case AppType.Shortcut:
                case AppType.SystemFileShortcut:
                case AppType.SystemFolderShortcut:
                    OnClickShortCut();
                    break;
                case AppType.Folder:
                    OpenFolder();
                    break;
                case AppType.File:
                    // For the File type PackageName holds a URL, which is opened in the browser.
                    OpenWebLink();
                    break;
                default:
                    break;
            }
                      
        }

        /// <summary>
        /// Subclasses override this to turn off the press effect shown in OnClick.
        /// </summary>
        public virtual bool ShowPressEffect
        {
            get { return true; }
        }

        /// <summary>
        /// The PackageName check comes first, so that id opens This PC even when the type is a
        /// system folder shortcut.
        /// </summary>
        private void OnClickShortCut()
        {
            // Open This PC
            if (PackageName == "{F67CAE96-D637-4048-819C-34C51DED1E9F}") 
            {
                var navigationStep = new NavigationStep(StorageMediaType.None, string.Empty, string.Empty, mainActivity.FileExplorerService.ThisPCFolderName);
                mainActivity.WindowsManager.CreateNewWindowAsync("FolderView", string.Empty, navigationStep);
                return;
            }

            // Open directories
            if (AppType == AppType.SystemFolderShortcut)
            {
                // The storage type comes from Name; None leaves the method without opening
                // anything.
                var storageMediaType = Utilities.GetStorageMediaType(Name);
                if (storageMediaType == StorageMediaType.None)
                {
                    return;
                    
                }
                var pathOrFolderId = mainActivity.FileExplorerService.GetBreadCrumPathForSystemFolder(storageMediaType, PackageName);
                var windowViewId = FolderView.GetWindowViewId(PackageName, Name, Label);
                // PackageName is passed as the folder name, and the window id is built from
                // PackageName, Name and Label.
                var navigationStep = new NavigationStep(storageMediaType, windowViewId, pathOrFolderId, PackageName);
                mainActivity.WindowsManager.CreateNewWindowAsync("FolderView", windowViewId, navigationStep);
                return;
            }
            // Open files
            if (AppType == AppType.SystemFileShortcut)
            {
                // OneDrive files are opened through OneDriveService, files on any other storage
                // type through FileExplorerService.
                if (Utilities.GetStorageMediaType(Name) == StorageMediaType.OneDrive)
                {
                    mainActivity.OneDriveService.OpenFileAsync(PackageName, Label);
                }
                else
                {
                    mainActivity.FileExplorerService.OpenFile(PackageName, Label);
                }
                return;
            }
            // Open shortcuts
            if (AppType == AppType.Shortcut)
            {
                // For a plain shortcut PackageName holds an intent URI; when parsing returns null
                // nothing is started.
                var intent = Intent.ParseUri(PackageName, IntentUriType.None);
                if (intent != null)
                {
                    // TryStartActivity gets a message resource for a failed launch and a text
                    // naming this method and the package.
                    mainActivity.TryStartActivity(intent, Resource.String.message_unable_to_open_app, $"DesktopAppControlBase.OnClickShortCut. Package: {PackageName}", false);
                }
            }
        }

        private void OpenWebLink()
        {
            var url = PackageName;
            Utilities.OpenBrowserAsync(mainActivity, url);
        }

        /// <summary>
        /// Uses the same gate as RequestRemoveFromDesktop: a folder that is not secure opens at
        /// once, a secure one only from the fingerprint dialog's callback.
        /// </summary>
        protected void OpenFolder()
        {
            if (!IsSecure)
            {
                OpenSecureFolderCallback();
                return;
            }
            mainActivity.FingerPrintService.ShowSecurityDialog(OpenSecureFolderCallback);
           
        }

        private void OpenSecureFolderCallback()
        {
            LaunchFolderView();
        }

        public override bool OnLongClick(View v)
        {
            Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out _, false);
            CanAppBeMovedWithTouch = true;
            // A new menu anchored to the clicked view is built on every long click.
            menu = new IconizedMenu(mainActivity, v);
            menu.MenuItemClicked += OnMenuItemClick;
            menu.Inflate(Resource.Menu.context_desktop_app);
            // The items below are hidden first and shown again only for the types they fit, so
            // later blocks can override earlier ones. For example, a folder that is not secure
            // ends with Remove from desktop and Add security visible and Open, Run and Cut hidden.
            menu.HideMenuItem(Resource.Id.menu_item_put_in_folder);
            if (AppType == AppType.Widget)
            {
                menu.HideMenuItem(Resource.Id.item_rename);                
            }
            menu.HideMenuItem(Resource.Id.menu_folder_security_add);
            menu.HideMenuItem(Resource.Id.menu_folder_security_remove);
            menu.HideMenuItem(Resource.Id.button_remove_from_desktop);

            // The tile item is hidden once the app is tiled; when LockTiledApps is on, it stays
            // visible but disabled.
            if (mainActivity.AppService.IsAppTiled(this))
            {
                menu.HideMenuItem(Resource.Id.menu_item_tile);
            }
            if (mainActivity.AppService.IsAppPinned(this))
            {
                menu.HideMenuItem(Resource.Id.menu_start_unpin);
            }
            if (mainActivity.LauncherSettings.LockTiledApps)
            {
                menu.DisableMenuItem(Resource.Id.menu_item_tile);
            }

            if (AppType == AppType.Folder)
            {
                menu.HideMenuItem(Resource.Id.uninstall);
                menu.HideMenuItem(Resource.Id.menu_item_permissions);
                menu.HideMenuItem(Resource.Id.menu_item_properties);
                menu.UnhideMenuItem(Resource.Id.button_remove_from_desktop);
                if (!IsSecure)
                {
                    menu.UnhideMenuItem(Resource.Id.menu_folder_security_add);
                }

                if (IsSecure)
                {
                    menu.UnhideMenuItem(Resource.Id.menu_folder_security_remove);
                }
            }
            // A file keeps Rename and Cut but loses Tile, Open, Run and the app-only items.
            if (AppType == AppType.File)
            {
                menu.HideMenuItem(Resource.Id.uninstall);
                menu.HideMenuItem(Resource.Id.menu_item_properties);
                menu.HideMenuItem(Resource.Id.menu_item_permissions);
                menu.HideMenuItem(Resource.Id.menu_item_open);
                menu.UnhideMenuItem(Resource.Id.button_remove_from_desktop);
                menu.HideMenuItem(Resource.Id.menu_item_run);
                menu.HideMenuItem(Resource.Id.menu_item_tile);
            }

            // Covers every type that FileExplorerService.IsShortcut accepts and gives them the
            // same reduced menu.
            if (FileExplorerService.IsShortcut(AppType))
            {
                menu.HideMenuItem(Resource.Id.uninstall);
                menu.HideMenuItem(Resource.Id.menu_item_properties);
                menu.HideMenuItem(Resource.Id.menu_item_open);
                menu.HideMenuItem(Resource.Id.menu_item_permissions);
                menu.HideMenuItem(Resource.Id.menu_item_run);
                menu.UnhideMenuItem(Resource.Id.button_remove_from_desktop);
            }

            if (AppType == AppType.Folder || AppType == AppType.Widget)
            {
                menu.HideMenuItem(Resource.Id.menu_item_open);
                menu.HideMenuItem(Resource.Id.menu_item_run);
                menu.HideMenuItem(Resource.Id.menu_item_cut);
            }


            // Put in folder shows only for a folder, and only when the clipboard holds data that
            // can be pasted into a desktop folder.
            if (AppType == AppType.Folder && mainActivity.LauncherClipboardService.IsDataWorthyOfPastingInsideDesktopFolder())
            {
                menu.UnhideMenuItem(Resource.Id.menu_item_put_in_folder);
            }

            // Runs after all the built-in rules and before Show, so subclasses get the last word
            // on the menu.
            CustomMenuSetup();

            menu.Show();
            return true;
        }

        protected virtual void CustomMenuSetup()
        {
        }
    }
}
