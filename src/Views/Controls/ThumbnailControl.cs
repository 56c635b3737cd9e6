/*
 * Base for selectable thumbnail tiles: each constructor inflates the wallpaper thumbnail layout
 * into the control, stacks it vertically and keeps the context as the MainActivity for subclasses.
 * A subclass must call Initialize after construction. Initialize finds the selector view that the
 * Selected setter shows or hides. Setting Selected before that would use a null selectorLayout.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using JoanZapata.XamarinIconify.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// Represents an individual thumbnail item
	/// </summary>
	public abstract class ThumbnailControl : LinearLayout
	{
		/// <summary/>
		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				base.Selected = value;
				selectorLayout.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		/// <summary/>
		protected MainActivity mainActivity { get; private set; }
		/// <summary/>
		protected IconTextView selectorLayout;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public ThumbnailControl(Context context) : base(context)
		{
			DrawViews(context);
		}
		/// <summary/>
		public ThumbnailControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			DrawViews(context);
		}
		/// <summary/>
		public ThumbnailControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			DrawViews(context);
		}

		/// <summary/>
		protected ThumbnailControl(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		private void DrawViews(Context context)
		{
			// The cast fails if the control is built with any context other than MainActivity. The
			// JNI constructor skips this method, so mainActivity stays null there.
			mainActivity = (MainActivity)context;

			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			inflater.Inflate(Resource.Layout.WallpaperThumbnail, this);

			Orientation = Orientation.Vertical;
		}

		/// <summary>
		/// Configures the button at runtime
		/// </summary>
		protected void Initialize()
		{
			selectorLayout = FindViewById<IconTextView>(Resource.Id.arg_selectorLayout);
			// Goes through the overriding setter, so every thumbnail starts with its selector
			// hidden (Gone).
			Selected = false;
		}
	}
}
