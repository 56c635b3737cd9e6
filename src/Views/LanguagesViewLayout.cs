/*
 * Builds a languages settings page. On initialization it hides the language-settings button when
 * the device has no system locale settings screen, and wires the button to open that screen. It
 * also lists every entry of the locales array, sorted, as a padded text label. The population
 * hooks from the base class do no work here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
	public class LanguagesViewLayout : DynamicViewLayoutBase
	{
		// These constructors are needed because the Android platform looks for them when inflating the Layout from XML

		public LanguagesViewLayout(Context context)
			: base(context)
		{
		}

		public LanguagesViewLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public LanguagesViewLayout(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected LanguagesViewLayout(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public override void Initialize()
		{
			// Runs the base setup before this view looks up its own controls.
			base.Initialize();

			CompoundButtonControl languageSettingsControl = FindViewById<CompoundButtonControl>(Resource.Id.languageSettingsControl);
			if (!mainActivity.PermissionsManager.DoesLanguageSettingsIntentExistOnDevice())
			{
				// Gone rather than Invisible, so the hidden button takes no layout space; its
				// click handler is still attached below.
				languageSettingsControl.Visibility = Android.Views.ViewStates.Gone;
			}
			Utilities.ConfigureAsyncButtonHandlers(languageSettingsControl, mainActivity, null, OnButtonClick);

			LinearLayout languageSettingsControlLayout = FindViewById<LinearLayout>(Resource.Id.languageSettingsControlLayout);
			// Entries are sorted with the default string comparison, so the list shows
			// alphabetically whatever order the resource array uses.
			var languagesList = mainActivity.Resources.GetTextArray(Resource.Array.locales).OrderBy(t => t);
			// GetDimension returns a screen-scaled pixel value; the cast drops its fraction.
			int dynamicLabelPaddingInDp = (int)Context.Resources.GetDimension(Resource.Dimension.dynamicLabelPaddingInDp);
			foreach (string option in languagesList)
			{
				TextView languageOption = new TextView(mainActivity)
				{
					Text = option,
					TextAlignment = Android.Views.TextAlignment.ViewStart
				};
				// Bottom padding is zero, so stacked labels are spaced only by each label's top
				// padding.
				languageOption.SetPaddingRelative(dynamicLabelPaddingInDp, dynamicLabelPaddingInDp, dynamicLabelPaddingInDp, 0);
				languageSettingsControlLayout.AddView(languageOption);
			}
		}

		async Task OnButtonClick(MainActivity mainActivity, Android.Views.View button, int? buttonId)
		{
			// Completes at once; awaiting it only gives the async method an await.
			await Task.Delay(0);
			mainActivity.TryStartActivityForResult(new Intent(Android.Provider.Settings.ActionLocaleSettings), RequestCode.StartActivityForResult, Resource.String.DefaultLanguageDisplaySettingsFailure, "Displaying languages setting", true);
		}

		protected override int RecurringIntervalInMilliSeconds => 0;

		protected override async Task OneTimePopulationWorkAsync()
		{
			await Task.Delay(0);
		}

		/// <summary>
		/// Returns false without doing any work.
		/// </summary>
		protected override async Task<bool> RecurringPopulationWorkAsync()
		{
			await Task.Delay(0);
			return false;
		}
	}
}
