/*
 * Builds the search settings page. Two switches are bound to launcher settings and a button resets
 * the search window to its default size. Each switch starts from the stored value and writes back
 * on every change, so the settings follow the switches with no separate save step.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Microsoft.Extensions.Options;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeSearchSettings : PersonalizeSettingsBase
    {
        public PersonalizeSearchSettings(Context context)
            : base(context)
        {
        }


        public PersonalizeSearchSettings(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PersonalizeSearchSettings(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeSearchSettings(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }


        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Passing this as the root attaches the layout, so InitializeView can look up the
            // switches and the button.
            var view = inflater.Inflate(Resource.Layout.PersonalizeSearchSettingsLayout, this);
            LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            Orientation = Android.Widget.Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            var keepQueryTextSwitch = FindViewById<IconizedSwitch>(Resource.Id.switch_keep_query_text);
            // Set before the handler is attached, so loading the stored value does not write it
            // back.
            keepQueryTextSwitch.Checked = MainActivity.LauncherSettings.KeepQueryText;
            keepQueryTextSwitch.CheckedChange += (s, e) =>
            {
                MainActivity.LauncherSettings.UpdateKeepQueryTextSetting(keepQueryTextSwitch.Checked);
            };

            var showSuggestionsSwitch = FindViewById<IconizedSwitch>(Resource.Id.switch_show_suggestions);
            // The switch shows the opposite of HideSuggestions, so both reading and writing negate
            // the value.
            showSuggestionsSwitch.Checked = !MainActivity.LauncherSettings.HideSuggestions;
            showSuggestionsSwitch.CheckedChange += (s, e) =>
            {
                MainActivity.LauncherSettings.UpdateHideSuggestionsSetting(!showSuggestionsSwitch.Checked);
            };

            var resetSizeButton = FindViewById<IconizedButton>(Resource.Id.resetSearchWindowSize);
            resetSizeButton.Click += (s, e) =>
            {
                var resizeMode = 3; // Mode 3 = Reset / Restore to default
                // Looks up the search view through the launcher's dynamic-views helper and casts
                // the result to SearchViewLayout. The out flag is ignored.
                var viewLayout = (SearchViewLayout)Utilities.UpdateDynamicViewsVisibility(MainActivity, Resource.Id.cortanaView, out bool _, true);
                viewLayout.OnResizeButtonClicked(this.MainActivity, null, resizeMode);
            };
        }
    }
}
