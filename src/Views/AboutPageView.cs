/*
 * Builds the About page: a version label, a device-info line, and buttons that open external
 * pages, share the app, or open help. Initialize fills the texts and connects each button to a
 * handler with the signature (MainActivity, View, int?) returning Task, which
 * ConfigureAsyncButtonHandlers expects. WinXSettingsChanged restyles the padding and the two
 * rounded panels whenever the launcher settings change. The population overrides do no work, so
 * the page's content is set once in Initialize.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class AboutPageView : DynamicViewLayoutBase
    {
        public AboutPageView(Context context) : base(context)
        {
        }

        public AboutPageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AboutPageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AboutPageView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #region IPageView
        /// <summary>
        /// The interval is 0 here, while the battery page uses a refresh constant.
        /// </summary>
        protected override int RecurringIntervalInMilliSeconds => 0;
        public override void Initialize()
        {
            base.Initialize();
            // mainActivity is read right after base.Initialize, so it has to be available by then.
            FindViewById<KeyboardSettingControl>(Resource.Id.rateUsKeyboardSettingControl).ConfigureAsyncButtonHandlers(mainActivity, null, OnReviewButtonClick);
            var versionText = FindViewById<TextView>(Resource.Id.versionText);
            // The label is version, device size, and culture name. For example, version "1.2",
            // size "Large" and culture "en-US" give "1.2:Large (en-US)".
            string myLabel = $"{Utilities.GetLauncherCodeVersion(mainActivity)}:{mainActivity.DeviceConstants.DeviceSize} ({mainActivity.CurrentCulture.Name})";
            // The label is passed as the only format argument, so the localized resource places it
            // through {0}.
            string versionStringWithContent = string.Format(((Context)mainActivity).GetString(Resource.String.version), myLabel);
            versionText.Text = versionStringWithContent;
            // Casting SdkInt to int prints the numeric API level instead of the enum name. For
            // example, API 30 and identifier "abc" give "30-abc".
            FindViewById<KeyboardSettingControl>(Resource.Id.redditStatsKeyboardSettingControl).Description = string.Format(((Context)mainActivity).GetString(Resource.String.deviceInfo),
                $"{(int)Android.OS.Build.VERSION.SdkInt}-{mainActivity.LocalStorageService.GetDeviceIdentifer()}");
            FindViewById<KeyboardSettingControl>(Resource.Id.shareTheLoveKeyboardSettingControl).ConfigureAsyncButtonHandlers(mainActivity, null, OnShareButtonClick);
            FindViewById<KeyboardSettingControl>(Resource.Id.helpKeyboardSettingControl).ConfigureAsyncButtonHandlers(mainActivity, null, OnHelpButtonClickAsync);

            InitializeExternalLinks();
        }

        private void InitializeExternalLinks()
        {
            KeyboardSettingControl twitterButton = FindViewById<KeyboardSettingControl>(Resource.Id.twitterSettingControl);
            KeyboardSettingControl redditButton = FindViewById<KeyboardSettingControl>(Resource.Id.redditSettingControl);
            twitterButton.ConfigureAsyncButtonHandlers(mainActivity, null, OnTwitterButtonClick);
            redditButton.ConfigureAsyncButtonHandlers(mainActivity, null, OnRedditButtonClick);
        }

        /// <summary>
        /// The handler is static and ignores the button and ViewToOpen; it only opens the profile
        /// page in the browser.
        /// </summary>
        public static async Task OnTwitterButtonClick(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            string url = "https://twitter.com/TalmeRex";
            await Utilities.OpenBrowserAsync(mainActivity, url, false);
        }

        public static async Task OnRedditButtonClick(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            string url = "https://www.reddit.com/r/TalmeRex/";
            await Utilities.OpenBrowserAsync(mainActivity, url, false);
        }

        /// <summary>
        /// The defaults let code call this directly without a button. Dynamic views are updated
        /// first, then a window is created under the id "HelpPage".
        /// </summary>
        public static async Task OnHelpButtonClickAsync(MainActivity mainActivity, View button = null, int? ViewToOpen = null)
        {
            Utilities.UpdateDynamicViewsVisibility(mainActivity, ViewToOpen, out _, false);
            await mainActivity.WindowsManager.CreateNewWindowAsync("HelpPage", "HelpPage");
        }

        /// <summary>
        /// Xamarin.Essentials Share shows the system share sheet. The message is the localized
        /// text, a newline, and the store link.
        /// </summary>
        private async Task OnShareButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            string shareMessage = ((Context)mainActivity).GetString(Resource.String.check_this_desktop) +
                Environment.NewLine + "https://play.google.com/store/apps/details?id=com.TalmeRex.Launcher.WinX";
            string shareTitle = ((Context)mainActivity).GetString(Resource.String.check_this_desktop_quick);

            await Share.RequestAsync(new ShareTextRequest
            {
                Text = shareMessage,
                Title = shareTitle
            });
        }

        /// <summary>
        /// This opens the app's store page so the user can leave a rating.
        /// </summary>
        private async Task OnReviewButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            await Utilities.OpenBrowserAsync(mainActivity, "https://play.google.com/store/apps/details?id=com.TalmeRex.Launcher.WinX", false);
        }

        protected override async Task OneTimePopulationWorkAsync()
        {
            // The await only satisfies the async signature; there is nothing to populate.
            await Task.Delay(0);
        }

        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);
            // This returns false, while the battery page returns true from the same override.
            return false;
        }

        protected override void WinXSettingsChanged(object sender = null, EventArgs e = null)
        {
            bool useLegacyModeForMargins = mainActivity.LauncherSettings.IsLegacyWindows10Mode;

            // Legacy mode drops the side margins and rounded corners
            int modifiedSideMargin = useLegacyModeForMargins ? 0 : mainActivity.DeviceConstants.SideMargin;
            // Padding is the same on all four sides. For example, SideMargin 16 gives 16 on every
            // side, and legacy mode gives 0.
            this.SetPaddingRelative(modifiedSideMargin, modifiedSideMargin, modifiedSideMargin, modifiedSideMargin);
            ((RelativeLayout.LayoutParams)this.LayoutParameters).BottomMargin = mainActivity.DeviceConstants.ButtonSize;
            int radius = useLegacyModeForMargins ? 0 : mainActivity.DeviceConstants.WideRadius;

            var bgColor = ThemeUtilities.ThemeColorWithTransparency;
            var outline = ThemeUtilities.DynamicViewOutlineColor;

            // Both panels get the same theme color, radius and outline, so they stay visually
            // matched.
            FindViewById<LinearLayout>(Resource.Id.topView).SetRoundedViewColorAndRadius(bgColor, radius, outline);
            FindViewById<LinearLayout>(Resource.Id.bottomView).SetRoundedViewColorAndRadius(bgColor, radius, outline);
        }
        #endregion
    }
}
