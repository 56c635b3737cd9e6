/*
 * Builds the notifications personalization panel by inflating its layout and binding each control
 * either to a launcher setting or to a system settings screen. The hide-when-empty switch saves
 * its setting on every toggle. The listen-to-notifications switch saves nothing: it is seeded from
 * the permission manager, and each toggle opens the system notification-listener screen. That
 * switch lives in a field shared with the icon helper, so InitializeView must assign it before the
 * helper first runs.
 */
using System;
using System.Runtime;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeNotificationsSettings : PersonalizeSettingsBase
    {
        public PersonalizeNotificationsSettings(Context context) : base(context) { }

        public PersonalizeNotificationsSettings(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PersonalizeNotificationsSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected PersonalizeNotificationsSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);

            //  Layout inflater; add the UI contents
            LayoutInflater inflater = (Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater);
            inflater.Inflate(Resource.Layout.PersonalizeNotifcationsSettings, this);

            this.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            this.Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Null until InitializeView assigns it, and SetListenToNotificationsSwitchIcon reads it,
        /// so the helper must not run earlier.
        /// </summary>
        IconizedSwitch listenToNotificationsSwitch;

        protected override void InitializeView()
        {
            IconizedSwitch hideWhenNoNotificationSwitch = FindViewById<IconizedSwitch>(Resource.Id.hideWhenNoNotificationSwitch);
            hideWhenNoNotificationSwitch.Checked = MainActivity.LauncherSettings.HideNotificationCenterWhenEmpty;
            hideWhenNoNotificationSwitch.CheckedChange += (s, e) =>
            {
                MainActivity.LauncherSettings.UpdateHideNotificationCenterWhenEmptySetting(hideWhenNoNotificationSwitch.Checked);
            };

            listenToNotificationsSwitch = FindViewById<IconizedSwitch>(Resource.Id.listenToNotificationsSwitch);
            // Reflects whether the listener service is currently on, not a stored launcher
            // setting.
            listenToNotificationsSwitch.Checked = MainActivity.PermissionsManager.IsNotificationServiceTurnedOn();

            // On devices without the listener settings screen the switch is removed from the
            // layout, since a toggle would have nothing to open.
            if (!MainActivity.PermissionsManager.DoesNotificationListenerIntentExistOnDevice())
                 listenToNotificationsSwitch.Visibility = ViewStates.Gone;

            SetListenToNotificationsSwitchIcon();
            listenToNotificationsSwitch.CheckedChange += (s, e) =>
            {
                // The toggle has already flipped Checked before this opens the system screen, so
                // the icon follows the toggle and not whatever the user then grants or denies
                // there.
                MainActivity.TryStartActivity(new Intent("android.settings.ACTION_NOTIFICATION_LISTENER_SETTINGS"), Resource.String.appDetailsSettingsIntentExceptionMsg, "NotificationListerSettings_Click");
                SetListenToNotificationsSwitchIcon();
            };

            Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconizedButton>(Resource.Id.AppsNotificationsSettings), MainActivity, default, AppsNotificationsSettings_Click);

            Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconizedButton>(Resource.Id.resizeNotificationCenterButton), MainActivity, default, resizeNotificationCenterButton_Click);
        }

        private async Task resizeNotificationCenterButton_Click(MainActivity mainActivity, View button, int? buttonId)
        {
            // The view returned by the visibility update is cast to QuickActionViewLayout, so that
            // id must resolve to that layout type before the resize request is awaited on it.
            await ((QuickActionViewLayout)Utilities.UpdateDynamicViewsVisibility(MainActivity, Resource.Id.quickActionButtonView, out _, true)).OnResizeButtonClicked(mainActivity);
        }

        private async Task AppsNotificationsSettings_Click(MainActivity mainActivity, View button, int? buttonId)
        {
            // Awaiting an already completed zero delay lets the method fit the async handler
            // signature, and the rest runs synchronously.
            await Task.Delay(0);
            MainActivity.TryStartActivity(new Intent("android.settings.APPLICATION_SETTINGS"), Resource.String.appDetailsSettingsIntentExceptionMsg, "NotificationListerSettings_Click");

        }

        private void SetListenToNotificationsSwitchIcon()
        {
            // Checked shows the plain bell glyph and unchecked shows the slashed bell.
            listenToNotificationsSwitch.SwitchIconText = Context.GetString(listenToNotificationsSwitch.Checked ? Resource.String.bellDefined : Resource.String.bellSlashDefined);
        }
    }

}
