/*
 * Lists installed icon packs as radio buttons after a "Default" entry whose package name is empty.
 * The button matching the saved package is checked, and the pack the icon service actually uses
 * gets a tinted background, so a saved pack that is not yet in use can be told apart. Tapping a
 * button saves its package and, when that differs from the pack in use, asks to restart the
 * launcher. A long press opens an app menu for real packs. The list is rebuilt whenever one of the
 * listed packs is uninstalled, while the page is open.
 */
using AndroidX.Core.Content;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Android.Runtime;
using Com.TalmeRex.Launcher.WinX.Utility;
using Android.Graphics;
using Android.OS;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Personalize icons settings.
    /// </summary>
    public class PersonalizeIconsSettings : PersonalizeSettingsBase
    {
        #region Private fields

        private TextView iconPacksMessageView;
        private RadioGroup iconPacksRadioGroup;
        private IList<IconPackApp> iconPacks;

        #endregion

        #region Constructor

        public PersonalizeIconsSettings(Context context) : base(context)
        {
        }

        public PersonalizeIconsSettings(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PersonalizeIconsSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeIconsSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Same pattern as the other personalize pages: base drawing first, then this page's layout
        /// is inflated into this view.
        /// </summary>
        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);

            var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            layoutInflater.Inflate(Resource.Layout.settings_personalize_icons, this);

            // Defaults
            LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            // The page fills its parent and lays out its children vertically.
            Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Finds the message label and radio group, builds the list once, and only then subscribes
        /// to uninstall events, because the handler reads the iconPacks field that the build fills.
        /// </summary>
        protected override void InitializeView()
        {
            iconPacksMessageView = FindViewById<TextView>(Resource.Id.personalize_icons_iconpacks_label);
            iconPacksRadioGroup = FindViewById<RadioGroup>(Resource.Id.personalize_icons_iconpacks_container);

            var getIconPacksButton = FindViewById<IconizedButton>(Resource.Id.personalize_icons_geticonpacks_button);
            getIconPacksButton.Click += (sender, e) =>
            {
                // Opens a Play Store search for icon packs through the shared browser helper.
                Utilities.OpenBrowserAsync(MainActivity, "https://play.google.com/store/search?q=icon+packs", false);
            };

            RefreshIconPacksRadioButtonsView();

            RegisterOrUnRegisterEvents(true);
        }

        /// <summary>
        /// Refreshes the icon packs radio buttons view.
        /// </summary>
        private void RefreshIconPacksRadioButtonsView()
        {
            // The installed packs are loaded again on every rebuild; the field keeps them so that
            // AppService_AppUninstalled can check against them.
            iconPacks = MainActivity.IconPackService.LoadInstalledIconPacks();
            // The header text tells whether any packs were found.
            var resId = iconPacks.Count > 0 ? Resource.String.iconpacksvailable_label : Resource.String.noiconpacks_label;
            iconPacksMessageView.Text = MainActivity.GetString(resId);

            // Clearing the group first keeps repeated rebuilds from stacking duplicate buttons.
            iconPacksRadioGroup.RemoveAllViews();

            // A null saved package is replaced by an empty string and written back, so it matches
            // the Default entry's empty package name.
            var selectedButtonIconPack = MainActivity.LauncherSettings.IconAppPackage ?? (MainActivity.LauncherSettings.IconAppPackage = string.Empty);
            var iconPackPackageNameInUse = MainActivity.IconPackService.IconPackPackageNameInUse;

            // The Default entry is created first, so it is the first button and the fallback for
            // both the checked and the tinted button.
            var radioButton = CreateRadioButtonAndAddToRadioGroup(new IconPackApp
            {
                PackageName = string.Empty,
                Label = MainActivity.GetString(Resource.String.Default)
            });

            // Stays on Default unless a listed pack matches the package the icon service reports
            // as in use.
            var radioButtonIconPackInUse = radioButton;

            foreach (var iconPack in iconPacks)
            {
                // Create the icon pack radio buttons with given package and label
                var button = CreateRadioButtonAndAddToRadioGroup(iconPack);

                // if this button is checked we need to select if after all radio buttons are created
                if (iconPack.PackageName == selectedButtonIconPack)
                {
                    // A saved package that is no longer installed matches no button, and Default
                    // remains checked.
                    radioButton = button;
                }

                // Based on actual icon pack in use, we return tint the right radio button appropriately
                if (iconPack.PackageName == iconPackPackageNameInUse)
                {
                    radioButtonIconPackInUse = button;
                }
            }

            // Since we need to select the radio button (if one is selected) to make it work
            // selecting the default radio button (if no radio button is selected) is necessary.
            radioButton.Checked = true;

            // Tint the background for corresponding radio button to show that the package is in use
            radioButtonIconPackInUse.SetBackgroundColor(ThemeUtilities.WindowColorGradient2);
        }

        #endregion

        #region Public Methods

        public override void OnViewClosed()
        {
            // Removes the uninstall subscription added at the end of InitializeView.
            RegisterOrUnRegisterEvents(false);
        }

        /// <summary>
        /// True adds and false removes the one uninstall handler; calls should come in matching
        /// pairs.
        /// </summary>
        private void RegisterOrUnRegisterEvents(bool register)
        {
            if (register)
            {
                MainActivity.AppService.AppUninstalled += AppService_AppUninstalled;
            }
            else
            {
                MainActivity.AppService.AppUninstalled -= AppService_AppUninstalled;
            }
        }

        #endregion

        #region Private Methods

        private void AppService_AppUninstalled(object sender, AppPackageEventArgs e)
        {
            // Rebuilds only when the removed package is one of the listed packs; other uninstalls
            // are ignored.
            if (iconPacks.Any(t => t.PackageName == e.PackageName))
            {
                RefreshIconPacksRadioButtonsView();
            }
        }

        /// <summary>
        /// Creates the radio button and add it to radio group.
        /// </summary>
        /// <returns>The radio button.</returns>
        /// <param name="iconPackApp">Icon Pack App.</param>
        private RadioButton CreateRadioButtonAndAddToRadioGroup(IconPackApp iconPackApp)
        {
            // The Tag holds the package name, which the click and long-click handlers read back;
            // the Default entry's Tag is an empty string.
            var radioButton = new RadioButton(MainActivity)
            {
                Text = iconPackApp.Label,
                LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent),
                Tag = iconPackApp.PackageName,
                TextAlignment = TextAlignment.ViewStart
            };
            radioButton.SetTextColor(ThemeUtilities.MyTextColor);

            var icon = iconPackApp.Icon;
            // Packs without an icon, such as the Default entry, show text only.
            if (icon != null)
            {
                var iconSize = MainActivity.DeviceConstants.AppSize;
                // SetCompoundDrawablesRelative uses the drawable's current bounds, so they are set
                // to the app icon size first.
                icon.SetBounds(0, 0, iconSize, iconSize);
                radioButton.SetCompoundDrawablesRelative(icon, null, null, null);
                radioButton.CompoundDrawablePadding = MainActivity.DeviceConstants.TinyMargin;
            }

            var margin = MainActivity.DeviceConstants.TinyMargin;
            // Vertical padding only, so the rows are spaced out and their start edges stay
            // aligned.
            radioButton.SetPaddingRelative(0, margin, 0, margin);

            radioButton.Click += IconPackRadioButton_Click;
            radioButton.LongClick += IconPackRadioButton_LongClick;

            // Adding the button to the RadioGroup lets the group uncheck the others when one is
            // checked.
            iconPacksRadioGroup.AddView(radioButton);

            return radioButton;
        }

        /// <summary>
        /// Event Handler for Icon Pack radio button long click event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Long click event arguments.</param>
        private void IconPackRadioButton_LongClick(object sender, View.LongClickEventArgs e)
        {
            // Only buttons created by CreateRadioButtonAndAddToRadioGroup carry this handler, so
            // their Tag is a package string.
            var radioButton = (RadioButton)sender;
            var packageName = (string)radioButton.Tag;

            // The Default entry has no package, so a long press on it shows no menu.
            if (string.IsNullOrEmpty(packageName))
            {
                return;
            }

            var popupMenu = new IconizedMenu(MainActivity, radioButton);
            popupMenu.Inflate(Resource.Menu.menu_pincontrol);

            // The uninstall item is hidden for the pack the icon service is actively using.
            if (MainActivity.IconPackService.IsOperational && (MainActivity.IconPackService.IconPackPackageNameInUse == packageName))
            {
                popupMenu.HideMenuItem(Resource.Id.menu_pincontrol_uninstallapp);
            }

            // Each menu item id leads to one action on the pressed pack's package.
            popupMenu.MenuItemClicked += (menuSender, menuArgs) =>
            {
                var itemId = ((PopupMenuItemControl)menuSender).ItemId;
                if (itemId == Resource.Id.menu_pincontrol_appinfo)
                {
                    MainActivity.AppService.DisplayAppDetails(packageName);
                }

                if (itemId == Resource.Id.menu_pincontrol_shareApk)
                {
                    // The share service takes App objects, so the package is wrapped as a plain
                    // app entry.
                    var iconPackApp = new App() { PackageName = packageName, AppType = AppType.App };
                    MainActivity.FileExplorerService.ShareAsync(new List<App> { iconPackApp }, StorageMediaType.FolderAppControl);
                }

                if (itemId == Resource.Id.menu_pincontrol_openapp)
                {
                    AppControlBase.LaunchApp(null, packageName, MainActivity);
                }

                if (itemId == Resource.Id.menu_pincontrol_uninstallapp)
                {
                    MainActivity.AppService.UninstallApp(packageName);
                }
            };

            popupMenu.Show();
        }

        /// <summary>
        /// Event Handler for Icon Pack radio button click event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Click event arguments.</param>
        private void IconPackRadioButton_Click(object sender, EventArgs e)
        {
            // Reads the package name stored in the button's Tag when it was created.
            var radioButton = (RadioButton)sender;
            var packageName = (string)radioButton.Tag;

            // An empty string passes this check, so choosing Default saves an empty package name.
            if (packageName != null)
            {
                // update the selected icon pack package name
                MainActivity.LauncherSettings.SetIconAppPackage(packageName);

                // The restart prompt appears only when the saved pack differs from the one in use;
                // re-selecting the pack in use just saves it.
                if (MainActivity.IconPackService.IconPackPackageNameInUse != packageName)
                {
                    MainActivity.IconPackService.ShowConfirmationDialogForRestartingLauncher(Resource.String.showconfirmationdialogforrestartingiconpack_message);
                }
            }
        }

        #endregion
    }
}
