using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// A control that shows in the "All apps" section and looks like a pinned app tile, and can also be pinned to the start window.
	/// </summary>
	public class TiledAppControl : DesktopAppControlBase
	{
		#region Construction
		/// <summary/>
		public TiledAppControl(MainActivity context) : base(context) { }

		/// <summary/>
		public TiledAppControl(MainActivity context, IAttributeSet attrs) : base(context, attrs) { }

		/// <summary/>
		public TiledAppControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		/// <summary/>
		protected TiledAppControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        #endregion


        #region Public methods
        /// <summary>
        /// Calculates the size of a tile
        /// </summary>
        /// <param name="mainActivity"></param>
        /// <returns></returns>
        public static Point GetSizeOfTile(MainActivity mainActivity)
        {
            var settings = mainActivity.LauncherSettings;

            int width = settings.TileWidth;
            // When labels are hidden, tiles are square. Otherwise the height is at least the
            // device tile height. For example, with TileWidth 80 and TileControlTileHeight 96, a
            // labelled tile is 80×96.
            int height = settings.HidePinnedAppsLabel ? settings.TileWidth : Math.Max(settings.TileWidth, mainActivity.DeviceConstants.TileControlTileHeight);

            return new Point(width, height);
        }

        /// <summary>
        /// Initializes the control for the start tiles; this control is always laid out as a tile.
        /// </summary>
        public void Initialize(App app, bool isTile) => Initialize(app, loadImage: true);
        #endregion


        #region Overrides
        /// <summary>
        /// Configures the control as a tile
        /// </summary>
        protected override void SetCustomConfiguration()
		{
			var settings = mainActivity.LauncherSettings;
            bool hideLabel = settings.HidePinnedAppsLabel;

            Orientation = Orientation.Vertical;
			SetBackgroundResource(Resource.Drawable.TileBackground);
            // The rounded background set here replaces the TileBackground resource set on the line
            // above.
            SetTileBackgroundColor();

            int marginSize = mainActivity.DeviceConstants.TinyMargin;

            if (hideLabel)
            {
                labelTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                // Single-line horizontal scrolling combined with end ellipsizing keeps long app
                // names on one line that ends in an ellipsis.
                labelTextView.SetHorizontallyScrolling(true);
                labelTextView.SetPaddingRelative(marginSize, 0, marginSize, 0);
                labelTextView.Ellipsize = TextUtils.TruncateAt.End;
            }

            // The tile size comes from the same static helper that callers use, so the layout
            // params match any grid sized with GetSizeOfTile.
            var tileSize = GetSizeOfTile(mainActivity);

            var viewParams = new LinearLayout.LayoutParams(tileSize.X, tileSize.Y);
			viewParams.SetMargins(marginSize, marginSize, marginSize, marginSize);
			LayoutParameters = viewParams;
			SetGravity(GravityFlags.Center);

			RequestLayout();     // This is needed since I manually change the control properties after its created
								  // I'm not very sure when this method needs to be called so there might be other spots as well

			SetOnLongClickListener(this);
			SetOnClickListener(this);
		}

		/// <summary>
		/// Tiled apps do not show pressed effect
		/// </summary>
		public override bool ShowPressEffect
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Sets the tile background color, or uses the Windows 10 theme if no tile color was specified
		/// </summary>
		/// <param name="tileColor"></param>
		public void SetTileBackgroundColor(Color? tileColor = null)
		{
            // When no color is given, the theme's tile color is used. Legacy mode draws square
            // corners; otherwise the narrow radius is used.
            tileColor = tileColor ?? ThemeUtilities.TileColor;
            int radius = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.NarrowRadius;
            Utilities.SetRoundedViewColorAndRadius(this, tileColor, radius, null);
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
		{
			int menuItemId = ((PopupMenuItemControl)sender).ItemId;

			switch (menuItemId)
			{
				case Resource.Id.Unpin_menu:
					// Only this tile is unpinned. The sender's ItemId is the menu item's resource
					// id from the XML.
					mainActivity.AppService.UnpinApps(new List<IAppUniqueInfo> { this }, false);
					break;
				case Resource.Id.Move_left_menu:
					mainActivity.AppService.MovePinnedAppUp(this, false);
					break;
				// Menu ids not handled here fall through to the base class's shared app actions.
				default:
					base.OnMenuItemClick(sender, e);
					break;
			}
		}

        public override bool OnLongClick(View v)
        {
            var menu = new IconizedMenu(mainActivity, this);
            menu.MenuItemClicked += OnMenuItemClick;
            // The menu must be inflated before items are disabled or hidden, because those calls
            // look up controls created by Inflate.
            menu.Inflate(Resource.Xml.TiledAppMenu);

            if (mainActivity.LauncherSettings.LockTiledApps)
            {
                // With tiles locked, Unpin stays visible but is only greyed out; its click handler
                // is still attached.
                menu.DisableMenuItem(Resource.Id.Unpin_menu);
            }

            // For Taskbar apps, disable menu items not applicable to them
            if (AppType == AppType.Folder || FileExplorerService.IsShortcut(AppType))
            {
                menu.HideMenuItem(Resource.Id.Move_left_menu);
                menu.HideMenuItem(Resource.Id.Pin_to_start_as_tile_menu);
                menu.HideMenuItem(Resource.Id.Pin_to_taskbar_menu);
                menu.HideMenuItem(Resource.Id.Edit_Shortcut_Menu);
            }

            menu.Show();

            return true;
        }
        #endregion
    }
}
