/*
 * Shows an app entry as a row that fills its parent's width and is as tall as its content, built
 * on AppControlBase. Its one override runs the base configuration first, so the layout and label
 * settings here are applied last and replace any the base set.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// Represents a standard image-text app control view
	/// </summary>
	public class StartViewAppControl : AppControlBase
	{
		/// <summary/>
		public StartViewAppControl(MainActivity context) : base(context) { }

		/// <summary/>
		public StartViewAppControl(MainActivity context, IAttributeSet attrs) : base(context, attrs) { }

		/// <summary/>
		public StartViewAppControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		/// <summary/>
		protected StartViewAppControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }


		protected override void SetCustomConfiguration()
		{
			base.SetCustomConfiguration();

			LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			// Keeps the label on a single line instead of wrapping, so the end ellipsis below can
			// cut off a long app name.
			labelTextView.SetHorizontallyScrolling(true);
			labelTextView.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
		}
	}
}
