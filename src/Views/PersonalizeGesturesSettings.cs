/*
 * Builds the gestures page of the personalize settings. DrawViews inflates its layout into this
 * view, and InitializeView finds the switches in that layout, sets each one from the stored
 * launcher settings and saves any change back at once. The details section under the master
 * gestures switch is shown or hidden to follow the gestures setting, both at setup and on each
 * toggle.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeGesturesSettings : PersonalizeSettingsBase
    {
        public PersonalizeGesturesSettings(Context context)
            : base(context)
        {
        }

        public PersonalizeGesturesSettings(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PersonalizeGesturesSettings(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses to wrap an existing Java object; it only passes the
        /// handle and ownership on to the base class.
        /// </summary>
        protected PersonalizeGesturesSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Passing this as the parent attaches the inflated children directly to this view,
            // which is where InitializeView later looks them up by id.
            inflater.Inflate(Resource.Layout.personalize_gestures_settings_layout, this);
            LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            Orientation = Android.Widget.Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            // The details block is looked up first so the gestures switch handler below can
            // capture it and show or hide it.
            LinearLayout gesturesDetails = FindViewById<LinearLayout>(Resource.Id.quickActionsSettingsDetails);
            gesturesDetails.Visibility = MainActivity.LauncherSettings.EnableGestures ? ViewStates.Visible : ViewStates.Gone;

            IconizedSwitch enableGesturesSwitch = FindViewById<IconizedSwitch>(Resource.Id.enableGesturesSwitch);
            enableGesturesSwitch.Checked = LauncherSettings.EnableGestures;
            enableGesturesSwitch.CheckedChange += (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e) =>
            {
                LauncherSettings.UpdateEnableGesturesSetting(enableGesturesSwitch.Checked);
                // Visibility is read back from the setting after the update call rather than from
                // the switch, so the block follows the stored value.
                gesturesDetails.Visibility = MainActivity.LauncherSettings.EnableGestures ? ViewStates.Visible : ViewStates.Gone;
            };

            IconizedSwitch lockDeviceOnDoubleTapSwitch = FindViewById<IconizedSwitch>(Resource.Id.lockDeviceOnDoubleTapSwitch);
            lockDeviceOnDoubleTapSwitch.Checked = LauncherSettings.LockDeviceOnDoubleTap;
            // Like the switch below, this one only saves its new state; no other view on this page
            // depends on it.
            lockDeviceOnDoubleTapSwitch.CheckedChange += (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e) =>
            {
                LauncherSettings.UpdateLockDeviceOnDoubleTapSetting(lockDeviceOnDoubleTapSwitch.Checked);
            };

            IconizedSwitch showQuickActionPanelOnRightSwipeUpSwitch = FindViewById<IconizedSwitch>(Resource.Id.showQuickActionPanelOnRightSwipeUpSwitch);
            showQuickActionPanelOnRightSwipeUpSwitch.Checked = LauncherSettings.ShowQuickActionPanelOnRightSwipeUp;
            showQuickActionPanelOnRightSwipeUpSwitch.CheckedChange += (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e) =>
            {
                LauncherSettings.UpdateShowQuickActionPanelOnRightSwipeUpSetting(showQuickActionPanelOnRightSwipeUpSwitch.Checked);
            };
        }
    }
}
