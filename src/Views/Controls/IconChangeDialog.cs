/*
 * Shows a dialog where the user picks a new icon for one app and returns the choice through a
 * callback. OnCreateView inflates the layout, hands the app identity and launcher info to the
 * embedded IconChangeControl, and wires the Cancel and OK buttons. The control gets the dialog
 * itself, so it can switch the OK button on and off through DisableOKButton and EnableOKButton.
 * When the view is destroyed, the control is told through OnDismiss.
 */
using System;

using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Fragment = AndroidX.Fragment.App.DialogFragment;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class IconChangeDialog : LauncherDialogBase
    {
        ScrollView IconChangeDialogView;
        IconChangeControl iconChangeControl;
        readonly IAppUniqueInfo appUniqueInfo;
        readonly Action<IAppUniqueInfo, string, Bitmap> iconChangeResultCallback;
        readonly LauncherActivityInfo launcherActivityInfo;
        /// <summary>
        /// With this constructor the app fields and the callback stay null, so OK only dismisses
        /// the dialog.
        /// </summary>
        public IconChangeDialog()
        {
            
        }
        public IconChangeDialog(IAppUniqueInfo appUniqueInfo, LauncherActivityInfo launcherActivityInfo, Action<IAppUniqueInfo, string, Bitmap> iconChangeResultCallback)
        {
            this.appUniqueInfo = appUniqueInfo;
            this.iconChangeResultCallback = iconChangeResultCallback;
            this.launcherActivityInfo = launcherActivityInfo;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is not attached to the container here, because the fragment attaches the
            // view it returns.
            IconChangeDialogView = (ScrollView)inflater.Inflate(Resource.Layout.IconChangeDialog, container, false);
            iconChangeControl = IconChangeDialogView.FindViewById<IconChangeControl>(Resource.Id.iconChangeControl);
            // This must run before either button is clicked, because the OK handler reads the
            // control's picked package name and bitmap.
            iconChangeControl.Initialize(mainActivity, appUniqueInfo, launcherActivityInfo, this);
            var cancelButton = IconChangeDialogView.FindViewById<IconizedButton>(Resource.Id.cancelButton);
            var okButton = IconChangeDialogView.FindViewById<IconizedButton>(Resource.Id.okButton);
            cancelButton.Click += (sender, args) =>
            {
                Dismiss();
            };
            okButton.Click += (sender, args) =>
            {
                // The values are read when OK is clicked, so the callback gets whatever the
                // control holds at that moment, even if it is null.
                iconChangeResultCallback?.Invoke(appUniqueInfo, iconChangeControl.PickedIconPackPackageName, iconChangeControl.IconBitmapForAppUsingNewIconPack);
                Dismiss();
            };
            var iconChangePage = IconChangeDialogView.FindViewById<RelativeLayout>(Resource.Id.iconChangePage);
            // In legacy mode the corner radius is 0, which gives square corners; otherwise the
            // device's wide radius is used.
            var colorOverride = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.WideRadius;
            SetRoundedViewColorAndRadius(iconChangePage, Utility.ThemeUtilities.WindowColor, colorOverride, Utility.ThemeUtilities.OutlineColor1);
            return IconChangeDialogView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // This runs after the base teardown, so the control releases its own state only once
            // the view is being destroyed.
            iconChangeControl.OnDismiss();
        }

        public void DisableOKButton()
        {
            var okButton = IconChangeDialogView.FindViewById<IconizedButton>(Resource.Id.okButton);
            okButton.Enabled = false;
        }

        public void EnableOKButton()
        {
            var okButton = IconChangeDialogView.FindViewById<IconizedButton>(Resource.Id.okButton);
            okButton.Enabled = true;
        }
    }
}
