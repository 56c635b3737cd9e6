using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// A control representing a row in a recent apps view
	/// </summary>
	public class WindowPegControl : LinearLayout
	{
		private IconTextView windowPegIcon;
		private MainActivity mainActivity;
		private WindowsManager windowsManager;
		private bool isActive;

		/// <summary>
		/// If control is selected
		/// </summary>
		public bool Active
		{
			get
			{
				return isActive;
			}
			set
			{
                // These two functions decide if an app box should be highlighted in the companion
                //  view when the window peg is clicked
                isActive = value;

                if (isActive)
                {
                    // Only the background shade changes here; the window itself is shown or hidden
                    // in OnWindowPegClick.
                    Utilities.ModifyBackgroundColor(this, ViewState.ViewMadeActive);
                }
                else
                {
                    Utilities.ModifyBackgroundColor(this, ViewState.ViewMadeInactive);
                }
			}
		}


		/// <summary/>
		public WindowPegControl(Context context) : base(context)
		{
			DrawViews(context);
		}
		/// <summary/>
		public WindowPegControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			DrawViews(context);
		}
		/// <summary/>
		public WindowPegControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			DrawViews(context);
		}

		/// <summary/>
		protected WindowPegControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		private void DrawViews(Context context)
		{
			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			inflater.Inflate(Resource.Layout.WindowPegControl, this);

			LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);

			Focusable = true;
		}

		/// <summary>
		/// Initializes the control at runtime
		/// </summary>
		public void Initialize(WindowsManager windowsManager, string icon, string title)
		{
			// The cast throws unless the peg was created with a MainActivity context.
			mainActivity = (MainActivity)this.Context;
			this.windowsManager = windowsManager;
			// The icon view is looked up here rather than in DrawViews, so UpdateIcon must not be
			// called before Initialize.
			windowPegIcon = FindViewById<IconTextView>(Resource.Id.arg_windowPegIcon);

			UpdateIcon(icon, title);
			Utilities.ConfigureAsyncButtonHandlers(this, mainActivity, null, OnWindowPegClick);
		}

		/// <summary>
		/// Updates the peg's icon and tooltip
		/// </summary>
		public void UpdateIcon(string iconText, string title)
		{
			if (!string.IsNullOrEmpty(iconText))
			{
				windowPegIcon.Text = iconText;
			}

			// This is the text that shows up when hovering over the control (equivalent to ToolTipText in WPF)
			try
			{
				TooltipText = title;
			}
			catch
			{
				// This is only available in API 26, and will cause a crash if used for devices below API 26.
			}
		}

        private async Task OnWindowPegClick(MainActivity context, View button, int? currentView)
        {
            await Task.Delay(0);

            // A click on an inactive peg brings its window forward; a click on the active peg
            // minimizes that window.
            if (!Active)
            {
                windowsManager.MakeCorrespondingWindowViewVisible(this);
            }
            else
            {
                windowsManager.MinimizeView(this);
            }
        }
    }
}
