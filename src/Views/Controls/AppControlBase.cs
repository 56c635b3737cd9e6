/*
 * Hosts one app, folder, file, shortcut or widget entry as a launcher tile: the view inflates its
 * layout, then Initialize or InitializeLight copies the App data, badge count and icon into it,
 * and taps or long taps launch the entry or open its context menu. Child views are found by id on
 * every access, so subclasses can point them elsewhere by overriding the properties or Inflater.
 * Icon and TextIcon share one slot: setting a drawable clears the text icon, and LoadImageAsync
 * picks between them in a set order. State from the owning MainActivity (settings, services,
 * notifications) is read throughout, and the right-click subscription made by Initialize lasts
 * until ClearEventListners runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using JoanZapata.XamarinIconify;
using JoanZapata.XamarinIconify.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using AlertDialog = Android.App.AlertDialog;
using JavaLangException = Java.Lang.Exception;
using View = Android.Views.View;
using Exception = System.Exception;
using Toolbar = Android.Widget.Toolbar;
using String = System.String;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    /// <summary>
    /// Abstract base for the launcher's app tiles; it is its own click, long-click and
    /// editor-action listener, and it exposes identity through IAppUniqueInfo.
    /// </summary>
    public abstract class AppControlBase : LinearLayout, View.IOnClickListener, View.IOnLongClickListener, IAppUniqueInfo, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Backing field for IsSecure; it only changes the icon when the entry is a folder.
        /// </summary>
        private bool isSecure;
        /// <summary>
        /// Set by DrawViews from the constructor context; instances built through the JNI handle
        /// constructor never run DrawViews, so this stays null for them.
        /// </summary>
        protected MainActivity mainActivity;
        /// <summary>
        /// Cached label view, used when swapping between the label and the rename field.
        /// </summary>
        protected TextView labelTextView;
        /// <summary>
        /// Backing field for BadgeCount.
        /// </summary>
        private int badgeCount;
        /// <summary>
        /// Filled by Initialize and shown while a rename is in progress, so RenameFolderOrFile
        /// needs Initialize to have run first.
        /// </summary>
        private LinearLayout textEditFrame;
        private EditText editText;

        public bool IsRecentlyUsedApp { get; internal set; }
        public string PackageName { get; protected set; }
        public LauncherActivityInfo LauncherActivityInfo { get; private set; }
        public AppType AppType { get; private set; }
        public string Name { get; protected set; }

        /// <summary>
        /// Reads and writes the label view's text; with no label view, the getter returns an empty
        /// string and the setter does nothing.
        /// </summary>
        public string Label {
            get
            {
                if (LabelTextView != null)
                {
                    return LabelTextView.Text;
                }

                return string.Empty;
            }
            protected set
            {
                var textView = LabelTextView;
                if (textView != null)
                { 
                    textView.Text = value;
                }
            }
        }

        /// <summary>
        /// Forwards to the layout's check box, which subclasses may swap by overriding CheckBox.
        /// </summary>
        public virtual bool Checked
        {
            get => CheckBox.Checked;
            set => CheckBox.Checked = value;
        }

        /// <summary>
        /// Each of these views is looked up by id each time it is read, so a layout without that id
        /// gives null.
        /// </summary>
        protected LinearLayout AppControlLayout => FindViewById<LinearLayout>(Resource.Id.appControlLayout);
        protected virtual CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.checkBox);
        protected virtual ImageView IconView => FindViewById<ImageView>(Resource.Id.iconView);
        protected virtual IconTextView TextIconView => FindViewById<IconTextView>(Resource.Id.textIconView);
        protected virtual LinearLayout BadgeIconView => FindViewById<LinearLayout>(Resource.Id.badgeIconView);
        protected virtual IconTextView ShortcutIconTextView => FindViewById<IconTextView>(Resource.Id.shortcutIconView);
        protected virtual TextView BadgeTextView => FindViewById<TextView>(Resource.Id.badgeTextView);
        protected virtual TextView LabelTextView => FindViewById<TextView>(Resource.Id.labelTextView);
        protected virtual LinearLayout TextEditFrame => FindViewById<LinearLayout>(Resource.Id.textEditFrame);
        protected virtual EditText EditTextView => FindViewById<EditText>(Resource.Id.editText);


        /// <summary>
        /// Produces "package,label", for example "com.example,Mail".
        /// </summary>
        public override string ToString()
        {
            return PackageName + "," + Label;
        }

        /// <summary>
        /// Setting a non-null drawable also clears TextIcon so only one icon shows; setting null
        /// leaves any text icon as it was.
        /// </summary>
        public Drawable Icon
        {
            get => IconView.Drawable;
            private set
            {
                IconView.SetImageDrawable(value);
                if (value != null)
                {
                    TextIcon = string.Empty;
                }
            }
        }

        /// <summary>
        /// Handle these materialdesign and ionicons
        /// {md-check-circle 24dp #f44336}
        /// {ion-checkmark-circled #0ff}
        /// </summary>
        public string TextIcon
        {
            get => TextIconView.Text;
            // Null or whitespace becomes an empty string, which shows no text icon.
            protected set => TextIconView.Text = string.IsNullOrWhiteSpace(value) ? string.Empty : value;
        }

        /// <summary>
        /// For folders, switches between the locked and normal folder icons from the launcher
        /// settings; for other types it only stores the flag.
        /// </summary>
        public bool IsSecure
        {
            get => isSecure;
            set
            {
                isSecure = value;
                if (AppType == AppType.Folder)
                {
                    TextIcon = isSecure ? mainActivity.LauncherSettings.LockedFolderIcon : mainActivity.LauncherSettings.FolderIcon;
                }
            }
        }

        /// <summary>
        /// The unmodified bitmap is stored in ShortcutBitmap before the recycle bin entry swaps in
        /// its own bitmap. A non-null bitmap becomes the icon, themed by the icon pack when one is
        /// returned; a null one leaves the current icon. The small shortcut overlay is shown only
        /// for types the file explorer treats as shortcuts and hidden otherwise.
        /// </summary>
        public void SetShortcutBitmap(Bitmap value)
        {
            ShortcutBitmap = value;

            if(PackageName == mainActivity.MemoryService.RecycleBinFolderPath)
            {
                value = mainActivity.RecycleBinMappingData.RecycleBinBitmap;
            }

            var iconView = ShortcutIconTextView;
            if (value != null)
            {
                var themedbitmap = mainActivity.IconPackService.GetThemedBitmap(value);
                Icon = new BitmapDrawable(mainActivity.Resources, themedbitmap ?? value);
            }

            if (FileExplorerService.IsShortcut(AppType))
            {
                if (iconView != null)
                {
                    iconView.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                if (iconView != null)
                    iconView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Any count other than zero shows the badge; the text comes from
        /// NotificationData.GetBadgeCountText.
        /// </summary>
        public int BadgeCount
        {
            get => badgeCount;
            set
            {
                badgeCount = value;
                BadgeIconView.Visibility = badgeCount == 0 ? ViewStates.Gone : ViewStates.Visible;
                BadgeTextView.Text = NotificationData.GetBadgeCountText(value);
            }
        }

        public Bitmap ShortcutBitmap { get; private set; }

        /// <summary>
        /// Each public constructor inflates the layout straight away; listeners are attached later,
        /// in Initialize.
        /// </summary>
        public AppControlBase(Context context) : base(context)
        {
            DrawViews(context);
        }

        public AppControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public AppControlBase(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        protected AppControlBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Applies the orientation to the inner app control layout as well as to this view, so the
        /// two stay in step.
        /// </summary>
        public override Android.Widget.Orientation Orientation
        {
            get => base.Orientation;
            set
            {
                AppControlLayout.Orientation = value;
                base.Orientation = value;
            }
        }

        /// <summary>
        /// The context must be the MainActivity; the cast throws for any other context. Inflater is
        /// virtual and runs from the base constructor, before any subclass constructor body.
        /// </summary>
        private void DrawViews(Context context)
        {
            mainActivity = (MainActivity)context;

            var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            Inflater(layoutInflater);
            // Wrap-content parameters pinned to the parent's top left; subclasses such as
            // DemoAppControl replace them.
            var layoutParams = new RelativeLayout.LayoutParams(WindowManagerLayoutParams.WrapContent,WindowManagerLayoutParams.WrapContent);
            layoutParams.AddRule(LayoutRules.AlignParentLeft);
            layoutParams.AddRule(LayoutRules.AlignParentTop);
            LayoutParameters = layoutParams;

            Utilities.SetBadgeColor(BadgeIconView, Color.Red);
            Clickable = false;
            labelTextView = LabelTextView;
        }

        /// <summary>
        /// Overridable so subclasses can inflate a different layout into this view.
        /// </summary>
        protected virtual void Inflater(LayoutInflater inflater)
        {
            inflater.Inflate(Resource.Layout.layout_app_control, this);
        }

        /// <summary>
        /// Called from Initialize, not the constructor, so the view only answers clicks after
        /// Initialize has run.
        /// </summary>
        protected virtual void SetCustomConfiguration()
        {
            Orientation = Android.Widget.Orientation.Horizontal;
            SetGravity(GravityFlags.Start);
            SetOnLongClickListener(this);
            SetOnClickListener(this);
        }

        /// <summary>
        /// Copies identity fields from the app and sets the badge. With loadImage false it shows a
        /// placeholder background and clears both icons. A null app returns with nothing changed;
        /// exceptions are reported through the benign-exception handler rather than rethrown.
        /// </summary>
        public virtual void InitializeLight(App app, bool loadImage = true)
        {
            try
            {
                if(app == null)
                {
                    return;
                }
                Label = app.Label;
                Name = app.Name;
                PackageName = app.PackageName;
                LauncherActivityInfo = app.LauncherActivityInfo;
                AppType = app.AppType;

                if(mainActivity != null && mainActivity.NotificationDataList != null)
                {
                    BadgeCount = mainActivity.NotificationDataList.GetBadgeCount(app.PackageName, app.AppType == AppType.Folder);
                }

                if (loadImage)
                {
                    // Not awaited, so the icon arrives after this method returns, and errors
                    // inside it are not caught by the catch below.
                    LoadImageAsync(app);
                }
                else
                {
                    IconView.SetBackgroundColor(ThemeUtilities.DividerMask);
                    Icon = null;
                    TextIcon = null;
                }
            }
            catch (Exception exception)
            {
                Utilities.SendEmailForBenignException(mainActivity, exception, "AppControlBase.InitializeLight");
            }
        }

        /// <summary>
        /// Picks the icon in order: the app's own text icon, then the loaded drawable, then a text
        /// icon generated by the app service. The shortcut bitmap is applied next and can replace
        /// the icon; IsSecure is set last so a folder's locked or normal icon wins.
        /// </summary>
        public async Task LoadImageAsync(App app)
        {
            IconView.SetBackgroundColor(Color.Transparent);

            var drawable = await  mainActivity.AppService.LoadIcon(app);
            if (!string.IsNullOrEmpty(app.TextIcon))
            {
                TextIcon = app.TextIcon;
                Icon = null;
            }
            else if(drawable != null)
            {
                Icon = drawable;
                TextIcon = string.Empty;
            }
            else
            {
                Icon = null;
                TextIcon = await  mainActivity.AppService.GetTextIconAsync(app);
            }
            SetShortcutBitmap(app.ShortcutBitmap);
            IsSecure = app.IsSecure;
        }

        public void SetIcon(Drawable drawable)
        {
            Icon = drawable;
            if(Icon != null)
            {
                TextIcon = string.Empty;
            }
        }

        /// <summary>
        /// Chooses a text icon without loading a drawable. For files, PackageName holds the target,
        /// so a substring match picks the video or store icon and anything else gets a document
        /// icon; files with an empty label get none. Folders only reapply IsSecure.
        /// </summary>
        protected void SetTextIconForFile(App app)
        {
            if (!string.IsNullOrEmpty(app.TextIcon))
            {
                TextIcon = app.TextIcon;
            }
            else if (AppType == AppType.File)
            {
                if (!string.IsNullOrEmpty(Label))
                {
                    if (PackageName.Contains("youtu.be"))
                    {
                        TextIcon = mainActivity.GetString(Resource.String.video_icon);
                    }
                    else if (PackageName.Contains("play.google.com"))
                    {
                        TextIcon = "{entypo_google_play #00D4FF}";
                    }
                    else
                    {
                        TextIcon = "{ic_fluent_document_24_filled #BCC1C5}";
                    }
                }   
            }
            else if(AppType == AppType.Folder)
            {
                IsSecure = app.IsSecure;
            }
        }

        /// <summary>
        /// A metadata icon is used only when no drawable icon is set; errors are ignored.
        /// </summary>
        public virtual void SetMetaData(FileMetadata metadata)
        {
            try
            {
                if (metadata != null && !string.IsNullOrEmpty(metadata.Icon))
                {
                    if(Icon == null)
                    {
                        TextIcon = metadata.Icon;
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Full setup: InitializeLight first, then the rename views, listeners, hover and focus
        /// handlers, and the right-click subscription. ClearEventListners removes only the
        /// right-click handler.
        /// </summary>
        public virtual void Initialize(App app, bool loadImage = true)
        {
            if (app == null)
            {
                return;
            }

            InitializeLight(app, loadImage);

            textEditFrame = TextEditFrame;
            editText = EditTextView;
            editText.SetBackgroundColor(ThemeUtilities.MyTextContrastColor);
            editText.SetOnEditorActionListener(this);
            SetCustomConfiguration();

            Hover += Utilities.OnViewHover;
            FocusChange += Utilities.OnFocusChange;

            mainActivity.KeyboardService.MouseRightClicked += MainActivity_MouseRightClicked;
        }

        /// <summary>
        /// Every initialized control receives this event; only the one that currently has focus
        /// opens its context menu.
        /// </summary>
        private void MainActivity_MouseRightClicked(object sender, EventArgs e)
        {
            var infocus = Utilities.InFocusView;
            if (infocus != null && infocus == this)
            {
                OnLongClick(LabelTextView);
            }
        }

        public void ClearEventListners()
        {
            mainActivity.KeyboardService.MouseRightClicked -= MainActivity_MouseRightClicked;
        }

        /// <summary>
        /// Hides the start view before asking the app service to uninstall the package.
        /// </summary>
        private void UninstallApp()
        {
            WindowsStartViewLayout homeView = mainActivity.FindViewById<WindowsStartViewLayout>(Resource.Id.windowsStartView);
            homeView.Visibility = ViewStates.Gone;

            mainActivity.AppService.UninstallApp(PackageName);
        }

        /// <summary>
        /// Sizes the icon, text icon and shortcut overlay, whose layout parameters must be
        /// FrameLayout ones or the casts throw. For size 100 on a density 2 screen the text icon is
        /// 110 by 100 with text size 123 / 2 = 61.5.
        /// </summary>
        public virtual void SetAppSize(int size)
        {
            View iconView = IconView;
            FrameLayout.LayoutParams iconViewLayoutParams = (FrameLayout.LayoutParams)iconView.LayoutParameters;
            iconViewLayoutParams.Width = iconViewLayoutParams.Height = size;
            iconView.LayoutParameters = iconViewLayoutParams;

            IconTextView textIconView = TextIconView;
            FrameLayout.LayoutParams textIconViewLayoutParams=(FrameLayout.LayoutParams)textIconView.LayoutParameters;
            textIconViewLayoutParams.Width = (int)(size*1.1); //to fit the largest font in apps list panel 
            textIconViewLayoutParams.Height = size;
            textIconView.LayoutParameters = (textIconViewLayoutParams);
            textIconView.TextSize = (size * 1.23f) / mainActivity.DeviceConstants.Density;

            IconTextView shortcutIconTextView = ShortcutIconTextView;
            if (shortcutIconTextView != null)
            {
                FrameLayout.LayoutParams shortcutIconTextViewLayoutParams = (FrameLayout.LayoutParams)shortcutIconTextView.LayoutParameters;
                shortcutIconTextViewLayoutParams.Width = shortcutIconTextViewLayoutParams.Height = size; 
                shortcutIconTextView.LayoutParameters = shortcutIconTextViewLayoutParams;
            }
        }

        public void SetAppLabelSize(int labelSize)
        {
            LabelTextView.SetTextSize(ComplexUnitType.Sp, (float)labelSize);
        }

        /// <summary>
        /// Updates the dynamic views first; widgets stop there and every other type is launched.
        /// </summary>
        public virtual void OnClick(View v)
        {
            Utilities.UpdateDynamicViewsVisibility((MainActivity)Context, null, out _, false);

            if (AppType == AppType.Widget) 
                return;

            LaunchApp(Name, PackageName, mainActivity);
        }

        /// <summary>
        /// Launches a package whose name may carry a dual-app user suffix. For a secondary user it
        /// resolves a missing activity name from the installed apps and starts through LauncherApps
        /// with that user's handle, returning early without touching recents or notifications.
        /// Otherwise it tries the package launch intent, and when there are several installs or
        /// that start fails, it tries an explicit main intent for the named activity. Recents are
        /// then updated and the app's notifications removed. Any exception shows a failure toast.
        /// </summary>
        public static void LaunchApp(string appName, string appPackageName, MainActivity mainActivity)
        {
            try
            {
                string packageName = Utilities.ParsePackageNameForDualApps(appPackageName, out bool isMainUser, out long userId);

                if (!string.IsNullOrEmpty(packageName))
                {
                    Intent intent = null;

                    if (!isMainUser)
                    {
                        if (string.IsNullOrEmpty(appName))
                        {
                            App currentApp = AppService.FindAllItems(mainActivity.AppService.GetAllInstalledApps(), packageName).FirstOrDefault();
                            if (currentApp != null)
                            {
                                appName = currentApp.Name;
                            }
                        }
                        ComponentName currentActivity = appName != null ? new ComponentName(packageName, appName) : null;
                        LauncherApps launcher = (LauncherApps)mainActivity.GetSystemService(Context.LauncherAppsService);
                        var userHandle = mainActivity.AppService.UserHandleDictionary[userId];
                        if (userHandle != null)
                        {
                            launcher.StartMainActivity(currentActivity, userHandle, null, null); 
                            return;
                        }
                    }

                    var installCount = AppService.FindAllItems(mainActivity.AppService.GetAllInstalledApps(), packageName).Count();
                    intent = mainActivity.PackageManager.GetLaunchIntentForPackage(packageName);
                    // With installCount 2 the launch intent is never tried, because the ||
                    // short-circuits; the explicit component intent is used, and only when appName
                    // is known.
                    if (installCount > 1 || !mainActivity.TryStartActivity(intent))
                    {
                        intent = new Intent(Intent.ActionMain);
                        if (!string.IsNullOrEmpty(appName))
                        {
                            intent.SetComponent(new ComponentName(packageName, appName));
                            mainActivity.TryStartActivity(intent, Resource.String.app_start_failure_message_earlier_sdk);
                        }
                    }
                    mainActivity.AppService.UpdateRecentlyUsedAppsList(new AppUniqueInfo(appPackageName, appName));
                    //Clear notification on app launch
                    mainActivity.NotificationDataList.RemoveNotificationData(appPackageName);
                }
            }
            catch
            {
                Utilities.ShowToast(mainActivity, Resource.String.app_start_failure_message);
            }
        }

        /// <summary>
        /// Hides the icon, badge, label and text icon views; the check box and shortcut overlay
        /// keep their visibility.
        /// </summary>
        protected void HideControls()
        {
            IconView.Visibility = ViewStates.Gone;
            BadgeIconView.Visibility = ViewStates.Gone;
            LabelTextView.Visibility = ViewStates.Gone;
            TextIconView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Carries only package, name, type and label; the icon and other App fields are left at
        /// their defaults.
        /// </summary>
        protected App ConvertToApp()
        {
            var app = new App
            {
                PackageName = PackageName,
                Name = Name,
                AppType = AppType,
                Label = Label
            };
            return app;
        }

        /// <summary>
        /// An empty package name consumes the long press without a menu. Menu items are hidden or
        /// disabled to match the tile's state: already tiled, pinned, hidden, locked tiles, on the
        /// desktop or not, and recent-app status for the Close item. Errors while building the menu
        /// are swallowed, and the press is always consumed.
        /// </summary>
        public virtual bool OnLongClick(View v)
        {
            if (string.IsNullOrEmpty(PackageName))
            {
                return true;  
            }

            IconizedMenu iconizedMenu = new IconizedMenu(mainActivity, this);
            iconizedMenu.MenuItemClicked += OnMenuItemClick;
            try
            {
                iconizedMenu.Inflate(Resource.Menu.menu_app_control);

                iconizedMenu.HideMenuItem(Resource.Id.menuClose);
                if (mainActivity.AppService.IsAppTiled(this))
                {
                    iconizedMenu.HideMenuItem(Resource.Id.menuPintoTile);
                }
                if (mainActivity.AppService.IsAppPinned(this))
                {
                    iconizedMenu.HideMenuItem(Resource.Id.menuPintoBottomPanel);
                }

                if (mainActivity.AppService.IsCurrentAppHidden(PackageName))
                {
                    iconizedMenu.HideMenuItem(Resource.Id.menuHideApp);
                }

                if(mainActivity.LauncherSettings.LockTiledApps)
                {
                    iconizedMenu.DisableMenuItem(Resource.Id.menuPintoTile);

                }

                if (mainActivity.AppService.IsAppOnDesktop(this))
                {
                    iconizedMenu.HideMenuItem(Resource.Id.menuAddToDesktop);
                }
                else
                {
                    iconizedMenu.HideMenuItem(Resource.Id.menuLocateApp);
                }

                if (IsRecentlyUsedApp)
                {
                    iconizedMenu.UnhideMenuItem(Resource.Id.menuClose);
                }

                iconizedMenu.Show();
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// Swaps the label for the edit field, preset to the current label, and opens the keyboard
        /// on it.
        /// </summary>
        public void RenameFolderOrFile()
        {
            textEditFrame.Visibility = ViewStates.Visible;
            labelTextView.Visibility = ViewStates.Gone;
            editText.Text = Label;
            editText.RequestFocus();
            Utilities.ShowSoftKeyboard(mainActivity, editText);
        }

        public void UpdateIconForApp()
        {
            mainActivity.IconPackService.ShowIconChangeDialogForIndividualApps(this, LauncherActivityInfo);
        }

        /// <summary>
        /// Finishes the rename on the Done action or an Enter key; every other action is left
        /// unhandled.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if(actionId == ImeAction.Done || (e != null && e.KeyCode == Keycode.Enter))
            {
                return RenameFolderOrFileDone();
            }

            return false;
        }

        /// <summary>
        /// Empty text leaves the edit field open with a toast and consumes the action. Non-empty
        /// text becomes the label, restores the label view, saves the new name and hides the
        /// keyboard; it then returns false so default editor handling still runs.
        /// </summary>
        bool RenameFolderOrFileDone()
        {
            if (!string.IsNullOrEmpty(editText.Text))
            {
                Label = editText.Text;
                textEditFrame.Visibility = ViewStates.Gone;
                labelTextView.Visibility = ViewStates.Visible;
                OnRenameControl(editText.Text);
                Utilities.HideSoftKeyboard(mainActivity, this);
                return false;
            }
            else
            {
                Utilities.ShowToast(mainActivity, mainActivity.GetString(Resource.String.no_text_name));
                return true;
            }
        }

        /// <summary>
        /// Overridable so subclasses can store the new name another way; the default saves it as
        /// custom metadata.
        /// </summary>
        protected virtual void OnRenameControl(string newLabel)
        {
            mainActivity.AppService.UpdateLabelOfCustomMetadata(this, newLabel);
        }

        /// <summary>
        /// Handles the items from OnLongClick's menu. PinApps with true targets the bottom panel
        /// and with false the tiles; sharing passes this control converted with ConvertToApp.
        /// </summary>
        protected virtual void OnMenuItemClick(object sender, EventArgs e)
        {
            var itemControl = ((PopupMenuItemControl)sender);
            switch (itemControl.ItemId)
            {
                case Resource.Id.menuAddToDesktop:
                    mainActivity.AppService.AddAppsToDesktopView(new List<IAppUniqueInfo> { this });
                    break;
                case Resource.Id.menuRename:
                    RenameFolderOrFile();
                    break;
                case Resource.Id.menuChangeIcon:
                    UpdateIconForApp();
                    break;
                case Resource.Id.menuAppInfo:
                    mainActivity.AppService.DisplayAppDetails(PackageName);
                    break;
                case Resource.Id.menuPintoBottomPanel:
                    mainActivity.AppService.PinApps(new List<IAppUniqueInfo> { this }, true);
                    break;
                case Resource.Id.menuHideApp:
                    mainActivity.AppService.HideApp(PackageName);
                    break;
                case Resource.Id.menuLocateApp:
                    mainActivity.AppService.HighlightDesktopApp(this);
                    break;
                case Resource.Id.menuClose:
                    mainActivity.AppService.RemoveRecentApp(this);
                    break;
                case Resource.Id.menuPintoTile:
                    mainActivity.AppService.PinApps(new List<IAppUniqueInfo> { this }, false);
                    break;
                case Resource.Id.menuUninstall:
                    UninstallApp();
                    break;
                case Resource.Id.menuShare:
                    mainActivity.FileExplorerService.ShareAsync(new List<App>() { ConvertToApp() }, StorageMediaType.FolderAppControl);
                    break;
            }
        }
    }
}
