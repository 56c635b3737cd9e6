/*
 * Shows a wallpaper thumbnail image that can be selected. After construction, a caller passes a
 * wallpaper id and its two image resources to Initialize. Initialize sets up the base selector,
 * stores those values in a WallpaperThumbnail, sizes the control from device constants and shows
 * the thumbnail image.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// Represents a control which shows a thumbnail of an image
	/// </summary>
	public class ThumbnailImageControl : ThumbnailControl
	{
		/// <summary>
		/// Stays null until Initialize runs.
		/// </summary>
		public WallpaperThumbnail WallpaperThumbnail { get; private set; }

		public ThumbnailImageControl(Context context) : base(context) { }

		public ThumbnailImageControl(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public ThumbnailImageControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		protected ThumbnailImageControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public void Initialize(int id, int wallpaperResource, int wallpaperThumbnailResource)
		{
			// Must run first so the selector is found and hidden before this control is sized and
			// filled.
			Initialize();

			WallpaperThumbnail = new WallpaperThumbnail { Id = id, WallpaperResource = wallpaperResource, WallpaperThumbnailResource = wallpaperThumbnailResource };

			int wp_width = mainActivity.DeviceConstants.ThumbnailImageWidth;
			int wp_height = mainActivity.DeviceConstants.ThumbnailImageHeight;

			// Replaces any earlier layout parameters with a fixed size taken from the device
			// constants.
			this.LayoutParameters = new LinearLayout.LayoutParams(wp_width, wp_height);
			FindViewById<ImageView>(Resource.Id.arg_thumbnailImage).SetImageResource(wallpaperThumbnailResource);
		}
	}
}
