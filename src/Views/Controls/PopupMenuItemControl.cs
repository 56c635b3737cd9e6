using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// Represents a menu item inside an iconized menu
	/// </summary>
	public class PopupMenuItemControl : LinearLayout
	{
		private IconTextView menuIcon;
		private TextView menuLabel;
		private string label;
		private string shortcut;

		public event EventHandler MenuItemClicked;


		public PopupMenuItemControl(MainActivity context) : base(context)
		{
			DrawViews(context);
		}

		public PopupMenuItemControl(MainActivity context, IAttributeSet attrs) : base(context, attrs)
		{
			DrawViews(context);
		}

		public PopupMenuItemControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			DrawViews(context);
		}

		protected PopupMenuItemControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }


		/// <summary>
		/// Text displayed in the control
		/// </summary>
		public string Label
		{
			set
			{
				label = value;
				// Label and Shortcut each rebuild the full text, so they can be set in any order.
				menuLabel.Text = GetLabelText();
			}
		}

		/// <summary>
		/// Keyboard shortcut to show to the right of the label
		/// </summary>
		public string Shortcut
		{
			set
			{
				shortcut = value;
				menuLabel.Text = GetLabelText();
			}
		}

		/// <summary>
		/// The icon in the icon font library
		/// </summary>
		public string Icon
		{
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					// A null or empty icon keeps whatever text the layout gives the icon view.
					menuIcon.Text = value;
				}
			}
		}

		/// <summary>
		/// The resource id of the menu item
		/// </summary>
		public int ItemId { get; set; }


		private void DrawViews(MainActivity context)
		{
			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			inflater.Inflate(Resource.Layout.PopupMenuItemControl, this);

			menuIcon = FindViewById<IconTextView>(Resource.Id.arg_menuIcon);
			menuLabel = FindViewById<TextView>(Resource.Id.arg_menuLabel);

			// Clicks go through the shared async button handler; only the click callback is given
			// here.
			Utilities.ConfigureAsyncButtonHandlers(this, context, null, OnPopupMenuItemControlClickAsync);
		}

		private string GetLabelText()
		{
			string value = !string.IsNullOrEmpty(label) ? label : string.Empty;
			// The shortcut is appended after a single space. For example, label "Copy" with
			// shortcut "Ctrl+C" shows "Copy Ctrl+C", and a missing shortcut adds nothing.
			string shortcutValue = !string.IsNullOrEmpty(shortcut) ? $" {shortcut}" : string.Empty;

			return value + shortcutValue;
		}

		private async Task OnPopupMenuItemControlClickAsync(MainActivity mainActivity, View button, int? currentViewId)
		{
			// Task.Delay(0) completes at once, so the method returns an already-finished task.
			await Task.Delay(0);

			MenuItemClicked?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Disable the icon and label items
		/// </summary>
		internal void Disable()
		{
			// This only dims the colors: the click handler stays attached, so a disabled item
			// still raises MenuItemClicked.
			menuLabel.SetTextColor(ThemeUtilities.MyDullTextColor);
			menuIcon.SetTextColor(ThemeUtilities.MyDullTextColor);
		}
	}
}
