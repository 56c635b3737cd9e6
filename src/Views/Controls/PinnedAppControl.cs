/*
 * Shows a pinned app as a square, label-less button sized from the device constants. A long press
 * inflates pinned_app_control and hides or disables items depending on the app type, whether the
 * app is recently used, tiled or already on the desktop, and the tile lock setting.
 * OnMenuItemClick handles the live-tile and unpin actions through the app service and passes every
 * other item to the base handler.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class PinnedAppControl : DesktopAppControlBase
    {
        #region Constructors

        public PinnedAppControl(MainActivity context) : base(context)
        {
        }

        public PinnedAppControl(MainActivity context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PinnedAppControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PinnedAppControl(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Methods

        protected override void SetCustomConfiguration()
        {
            this.labelTextView.Visibility = ViewStates.Gone;

            // Width and height both use ButtonSize, which makes the button square; RequestLayout
            // below applies the new size and gravity.
            this.LayoutParameters.Width = mainActivity.DeviceConstants.ButtonSize;
            this.LayoutParameters.Height = mainActivity.DeviceConstants.ButtonSize;

            SetAppSize(mainActivity.DeviceConstants.PinnedAppSize);
            SetGravity(GravityFlags.Center);
            RequestLayout();

            (AppControlLayout.LayoutParameters as LinearLayout.LayoutParams).SetMargins(0, 0, 0, 0);
            // Registers this control as its own click and long-click listener so that OnClick and
            // OnLongClick fire.
            this.SetOnLongClickListener(this);
            this.SetOnClickListener(this);
        }

        protected override void OnMenuItemClick(object sender, System.EventArgs e)
        {
            switch (((PopupMenuItemControl)sender).ItemId)
            {
                case Resource.Id.create_live_tile_control_sub_menu:
                    // The create-live-tile item calls MovePinnedAppUp with true instead of
                    // building a tile here.
                    this.mainActivity.AppService.MovePinnedAppUp(this, true);
                    break;
            
                case Resource.Id.unpin_control_sub_menu:
                    // Unpins only this control, passed as a one-item list.
                    this.mainActivity.AppService.UnpinApps(new List<IAppUniqueInfo> { this },true);
                    break;
                default:
                    base.OnMenuItemClick(sender, e);
                    break;
            }
        }

        public override bool OnLongClick(View v)
        {
            var menu = new IconizedMenu(this.mainActivity, this);
            menu.MenuItemClicked += OnMenuItemClick;
            try
            {
                menu.Inflate(Resource.Menu.pinned_app_control);

                // Folders and shortcuts have no uninstall or properties entry, so both items are
                // hidden for them.
                if (this.AppType == AppType.Folder || FileExplorerService.IsShortcut(this.AppType))
                {
                    menu.HideMenuItem(Resource.Id.uninstall_control_sub_menu);
                    menu.HideMenuItem(Resource.Id.properties_control_sub_menu);
                }
                // Remove always starts hidden and is shown again only for recently used apps,
                // which lose the create-tile and unpin items instead.
                menu.HideMenuItem(Resource.Id.remove_control_sub_menu);

                if (this.IsRecentlyUsedApp)
                {
                    menu.UnhideMenuItem(Resource.Id.remove_control_sub_menu);
                    menu.HideMenuItem(Resource.Id.create_live_tile_control_sub_menu);
                    menu.HideMenuItem(Resource.Id.unpin_control_sub_menu);
                }
                if (!mainActivity.AppService.IsAppTiled(this))
                {
                    menu.HideMenuItem(Resource.Id.remove_live_tile_control_sub_menu);
                }

                // When tiles are locked, the remove-tile item stays visible for a tiled app but
                // cannot be chosen.
                if (this.mainActivity.LauncherSettings.LockTiledApps)
                {
                    menu.DisableMenuItem(Resource.Id.remove_live_tile_control_sub_menu);
                }

                // Exactly one of create-shortcut and show-on-desktop remains, depending on whether
                // the app is already on the desktop.
                if (mainActivity.AppService.IsAppOnDesktop(this))
                {
                    menu.HideMenuItem(Resource.Id.create_desktop_shortcut_control_sub_menu);
                }
                else
                {
                    menu.HideMenuItem(Resource.Id.show_desktop_control_sub_menu);
                }
                menu.Show();
            }
            catch (System.Exception)
            {
            }
            // Any exception while building the menu is swallowed, and the long press is still
            // reported as handled.
            return true;
        }
        #endregion
    }
}
