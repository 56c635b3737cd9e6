/*
 * Lets the user choose a new icon for one app, either from an installed icon pack or from an
 * image, and previews the result inside an icon-change dialog. The constructors only inflate the
 * layout. Initialize must be called next: it supplies the activity, app identity, launcher info
 * and owning dialog, and it looks up the child views every other method uses. Picking a pack, or
 * turning the preview switch on, runs FetchBitmapDetailsInBackground. That method loads the bitmap
 * on a BackgroundWorker while the pack buttons, mode buttons and the dialog's OK button are
 * disabled; the completion handler then shows the preview or a "no change" message and re-enables
 * them. The outcome is exposed through PickedIconPackPackageName and
 * IconBitmapForAppUsingNewIconPack.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.Views;
    using Android.Widget;
    using Com.TalmeRex.Launcher.WinX.Data.App;
    using Com.TalmeRex.Launcher.WinX.Utility;

    using System;
    using System.Collections.Generic;
    using static Utility.ThemeUtilities;
    using static Utility.Utilities;

    using AView = Android.Views.View;
    using Color = Android.Graphics.Color;
    using OperationCanceledException = System.OperationCanceledException;

    public class IconChangeControl : LinearLayout
    {
        protected MainActivity mainActivity;

        private IAppUniqueInfo appUniqueInfo;
        private LauncherActivityInfo launcherActivityInfo;
        private IconChangeDialog iconChangeDialog;

        /// <summary>
        /// This is the pack the app was already customized with, or null when the app has no custom
        /// metadata. The click handler compares against it to decide whether OK is enabled, and the
        /// worker compares against it to reuse the stored bitmap.
        /// </summary>
        private string initialIconPackPackageName;
        /// <summary>
        /// This bitmap is returned by the worker in place of a fresh fetch when the initial pack is
        /// picked again. It is null when there is no metadata.
        /// </summary>
        private Bitmap initialIconPackBitmap;

        private RadioGroup iconPacksRadioGroup;
        private TextView warningTextView;
        private LinearLayout previewIconContainer;
        private RadioGroup iconChangeOptionsRadioGroup;
        private LinearLayout iconPackIconChangeConfigContainer;
        private ProgressBar iconPackListLoadingProgress;
        private IList<IconPackApp> iconPackApps;

        public global::Android.BillingClient.Api.SkuDetails SelectedSkuDetails { get; private set; }

        public string PickedIconPackPackageName { get; private set; }

        /// <summary>
        /// Holds the bitmap last loaded for the picked pack. It is set to null when the pack has no
        /// icon for this app.
        /// </summary>
        public Bitmap IconBitmapForAppUsingNewIconPack { get; private set; }

        private RadioButton selectedRadioButton;
        private RadioButton manualIconChangeRadioButton;
        private RadioButton iconPackIconChangeRadioButton;
        private IconizedButton selectAppIconFromImage;
        private IconizedButton iconPackSettingsButton;
        public IconChangeControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public IconChangeControl(Context context, global::Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public IconChangeControl(Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        /// <summary>
        /// This is the JNI wrapping constructor. It does not inflate the layout, so Initialize
        /// would find no child views on an instance created this way.
        /// </summary>
        protected IconChangeControl(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Inflating with attachToRoot true makes the layout's views children of this LinearLayout,
        /// which is why the FindViewById calls in Initialize work on this control itself.
        /// </summary>
        private void DrawViews(Context context)
        {
            var activity = MainActivity.MainActivityInstance;
            var li = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            li.Inflate(Resource.Layout.view_change_app_icon, this, true);
        }

        public void Initialize(MainActivity mainActivity, IAppUniqueInfo appUniqueInfo, LauncherActivityInfo launcherActivityInfo, IconChangeDialog iconChangeDialog)
        {
            this.mainActivity = mainActivity;
            this.appUniqueInfo = appUniqueInfo;
            this.launcherActivityInfo = launcherActivityInfo;
            this.iconChangeDialog = iconChangeDialog;

            // The metadata lookup is keyed by the app's unique info. A missing entry leaves both
            // initial values null, so nothing is reused and any pack other than the one in use
            // enables OK.
            var appCustomMetadata = this.mainActivity.AppService.GetAppsCustomMetadata().GetAppCustomMetadata(this.appUniqueInfo);
            this.initialIconPackPackageName = appCustomMetadata == null ? null : appCustomMetadata.IconPackPackageName;
            this.initialIconPackBitmap = appCustomMetadata == null ? null : appCustomMetadata.IconBitmap;

            this.iconPacksRadioGroup = FindViewById<RadioGroup>(Resource.Id.icon_packs_radio_group);
            this.warningTextView = FindViewById<TextView>(Resource.Id.changeIconInfoTextView);
            this.previewIconContainer = FindViewById<LinearLayout>(Resource.Id.previewIconContainer);

            // Legacy mode gives the preview frame square corners. Otherwise the device's
            // NarrowRadius is used.
            var radius = this.mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : this.mainActivity.DeviceConstants.NarrowRadius;
            SetRoundedViewColorAndRadius(this.previewIconContainer, WindowColorGradient2, radius, OutlineColor1);

            this.iconChangeOptionsRadioGroup = FindViewById<RadioGroup>(Resource.Id.icon_change_options_group);
            this.selectAppIconFromImage = FindViewById<IconizedButton>(Resource.Id.select_app_icon_from_image_button);
            this.iconPackSettingsButton = FindViewById<IconizedButton>(Resource.Id.launch_iconpack_settings_button);

            // Closes this dialog first, then opens the help window.
            this.iconPackSettingsButton.Click += (sender, e) =>
            {
                this.iconChangeDialog.Dismiss();
                this.mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", "HelpPage", 15);
            };

            // When icon packs are not operational, the mode choices are hidden, a button leading
            // to settings is shown, and OK is disabled.
            if (this.mainActivity.IconPackService.IsOperational)
            {
                this.warningTextView.Text = this.mainActivity.GetString(Resource.String.changeIconInfoText);
                this.iconPackSettingsButton.Visibility = ViewStates.Gone;
                this.iconChangeOptionsRadioGroup.Visibility = ViewStates.Visible;
            }
            else
            {
                this.warningTextView.Text = this.mainActivity.GetString(Resource.String.iconPackNotSupportedFormat);
                this.iconPackSettingsButton.Visibility = ViewStates.Visible;
                this.iconChangeOptionsRadioGroup.Visibility = ViewStates.Gone;
                this.iconChangeDialog.DisableOKButton();
            }

            // This must run before any preview fetch, because ChangeActiveStateOfButtons enables
            // and disables the two mode radio buttons found here.
            this.InitializeTopRadioButtons();

            // The progress bar is looked up before the preview switch is wired, since the switch
            // handler and FetchBitmapDetailsInBackground both show or hide it.
            this.iconPackListLoadingProgress = FindViewById<ProgressBar>(Resource.Id.iconPackListLoadingProgress);

            var showAppIconPreviewSwitch = FindViewById<IconizedSwitch>(Resource.Id.show_app_icon_preview);
            // The new switch state is saved to settings on every change. Turning it off hides the
            // preview. Turning it on refetches, and that fetch runs only because the setting was
            // just saved as true.
            showAppIconPreviewSwitch.CheckedChange += (sender, e) =>
            {
                this.mainActivity.LauncherSettings.UpdateShowAppIconPreviewSetting(showAppIconPreviewSwitch.Checked);
                if (!showAppIconPreviewSwitch.Checked)
                {
                    this.previewIconContainer.Visibility = ViewStates.Gone;
                    return;
                }

                this.FetchBitmapDetailsInBackground();
            };

            showAppIconPreviewSwitch.Checked = this.mainActivity.LauncherSettings.ShowAppIconPreview;

            var requestNewIconSetsButton = FindViewById<IconizedButton>(Resource.Id.requestNewIconPacksIconButton);
            requestNewIconSetsButton.Click += (sender, e) =>
            {
                this.iconChangeDialog.Dismiss();
                this.mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", "HelpPage", 7);
            };

            // This call sets PickedIconPackPackageName, which the fetch below hands to the worker.
            // It must therefore come before the fetch.
            this.RefreshIconPacksRadioButtonsView();
            this.RegisterOrUnRegisterEvents(true);

            this.FetchBitmapDetailsInBackground();
        }

        private void InitializeTopRadioButtons()
        {
            this.manualIconChangeRadioButton = FindViewById<RadioButton>(Resource.Id.iconPackIconRadioButton);
            this.iconPackIconChangeRadioButton = FindViewById<RadioButton>(Resource.Id.appIconRadioButton);

            this.manualIconChangeRadioButton.SetTextColor(MyTextColor);
            this.iconPackIconChangeRadioButton.SetTextColor(MyTextColor);

            this.iconPackIconChangeConfigContainer = FindViewById<LinearLayout>(Resource.Id.iconPackIconChangeConfigContainer);

            // set the default choice:
            this.iconPackIconChangeRadioButton.Checked = true;
            // The handler is called directly with null arguments, which it ignores. This applies
            // the default mode's visibility before any click: the icon-pack list is shown and the
            // image button hidden.
            this.OnIconChangeRadioButtonClick(null, null);

            // Both mode buttons share one handler, which reads their Checked states rather than
            // the sender.
            this.iconPackIconChangeRadioButton.Click += this.OnIconChangeRadioButtonClick;
            this.manualIconChangeRadioButton.Click += this.OnIconChangeRadioButtonClick;

            this.selectAppIconFromImage = FindViewById<IconizedButton>(Resource.Id.select_app_icon_from_image_button);

            // Stores the target app on the shared IconPackService before the image picker starts
            // with the PICK_IMAGE_FOR_ICON request code.
            this.selectAppIconFromImage.Click += (s, e) =>
            {
                this.mainActivity.IconPackService.CurrentAppUniqueInfoForIconChange = this.appUniqueInfo;
                this.mainActivity.WinXWallpaperService.SelectImage(ActivityRequestCodes.PICK_IMAGE_FOR_ICON);
            };
        }

        /// <summary>
        /// Each checked mode shows its own controls and hides the other's. If neither button is
        /// checked, visibility is left unchanged.
        /// </summary>
        private void OnIconChangeRadioButtonClick(object sender, global::System.EventArgs e)
        {
            if (this.iconPackIconChangeRadioButton.Checked)
            {
                this.iconPackIconChangeConfigContainer.Visibility = ViewStates.Visible;
                this.selectAppIconFromImage.Visibility = ViewStates.Gone;
            }

            if (this.manualIconChangeRadioButton.Checked)
            {
                this.selectAppIconFromImage.Visibility = ViewStates.Visible;
                this.iconPackIconChangeConfigContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Rebuilds one radio button per installed pack from a fresh service query. It checks the
        /// button for the picked pack and highlights the pack currently in use.
        /// </summary>
        private void RefreshIconPacksRadioButtonsView()
        {
            this.iconPackApps = this.mainActivity.IconPackService.LoadInstalledIconPacks();

            // Clearing the group first means calling this method again replaces the buttons rather
            // than adding duplicates.
            this.iconPacksRadioGroup.RemoveAllViews();

            // Set up the selected radio button to the highlight which groups the app currently uses 
            // Or the initial radio button if that is null
            // Or the default icon pack used by the user if that is null 
            this.PickedIconPackPackageName = this.initialIconPackPackageName;
            // Precedence: the app's initial pack, then the pack in use. For example, with no
            // metadata and pack "A" in use, "A" is picked.
            if (string.IsNullOrEmpty(this.PickedIconPackPackageName))
            {
                this.PickedIconPackPackageName = this.mainActivity.IconPackService.IconPackPackageNameInUse;
            }

            // The pack in use may differ from the picked one, so its button is tracked separately
            // to receive the background highlight.
            RadioButton defaultIconPackRadioButton = null;

            // Setting up the new radio buttons
            foreach (var iconPackApp in this.iconPackApps)
            {
                var radioButton = this.CreateRadioButtonAndAddToRadioGroup(iconPackApp);

                if (iconPackApp.PackageName == this.PickedIconPackPackageName)
                {
                    this.selectedRadioButton = radioButton;
                }

                if (iconPackApp.PackageName == this.mainActivity.IconPackService.IconPackPackageNameInUse)
                {
                    defaultIconPackRadioButton = radioButton;
                }
            }

            // Check the selected radio button
            if (this.selectedRadioButton != null)
            {
                // If no installed pack matches the picked name, this step checks nothing.
                this.selectedRadioButton.Checked = true;
            }

            if (defaultIconPackRadioButton != null)
            {
                defaultIconPackRadioButton.SetBackgroundColor(WindowColorGradient2);
            }
        }

        /// <summary>
        /// The package name is stored in Tag as a Java.Lang.String. IconPackRadioButton_Click casts
        /// it back to string to learn which pack was chosen.
        /// </summary>
        private RadioButton CreateRadioButtonAndAddToRadioGroup(IconPackApp iconPackApp)
        {
            var iconPackRadioButton = new RadioButton(this.mainActivity)
            {
                Text = iconPackApp.Label,
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent),
                Tag = new Java.Lang.String(iconPackApp.PackageName),
                TextAlignment = TextAlignment.ViewStart
            };

            iconPackRadioButton.SetTextColor(MyTextColor);

            var icon = iconPackApp.Icon;
            // SetCompoundDrawablesRelative uses the drawable's existing bounds, so they are set
            // here to an AppSize square. Packs without an icon get a text-only button.
            if (icon != null)
            {
                int iconSize = this.mainActivity.DeviceConstants.AppSize;
                icon.SetBounds(0, 0, iconSize, iconSize);

                // Set the drawable to the left of the radio button
                iconPackRadioButton.SetCompoundDrawablesRelative(icon, null, null, null);
                iconPackRadioButton.CompoundDrawablePadding = this.mainActivity.DeviceConstants.TinyMargin;
            }

            var padding = this.mainActivity.DeviceConstants.TinyMargin;
            iconPackRadioButton.SetPaddingRelative(0, padding, 0, padding);

            iconPackRadioButton.Click += this.IconPackRadioButton_Click;

            this.iconPacksRadioGroup.AddView(iconPackRadioButton);

            return iconPackRadioButton;
        }

        /// <summary>
        /// OK is enabled only when the pick differs from both the pack in use and the initial pack.
        /// For example, with "A" in use and initial null, picking "A" disables OK and picking "B"
        /// enables it.
        /// </summary>
        private void IconPackRadioButton_Click(object sender, global::System.EventArgs e)
        {
            var iconPackRadioButton = (RadioButton)sender;
            this.PickedIconPackPackageName = (string)iconPackRadioButton.Tag;

            // Check whether to allow user to press OK button
            if (this.PickedIconPackPackageName != this.mainActivity.IconPackService.IconPackPackageNameInUse && this.PickedIconPackPackageName != this.initialIconPackPackageName)
            {
                this.iconChangeDialog.EnableOKButton();
            }
            else
            {
                this.iconChangeDialog.DisableOKButton();
            }

            this.FetchBitmapDetailsInBackground();
        }

        /// <summary>
        /// Does nothing while the preview setting is off. Otherwise it clears the old preview,
        /// shows the progress bar, disables the controls and starts a new worker. The worker
        /// receives the picked name as its argument, so it uses the value from the moment of the
        /// call.
        /// </summary>
        public void FetchBitmapDetailsInBackground()
        {
            if (this.mainActivity.LauncherSettings.ShowAppIconPreview)
            {
                this.iconPackListLoadingProgress.Visibility = ViewStates.Visible;
                this.previewIconContainer.Visibility = ViewStates.Gone;
                this.previewIconContainer.RemoveAllViews();

                // A new BackgroundWorker is created on each call. Its completion event is raised
                // on the synchronization context captured when RunWorkerAsync is called.
                var worker = new global::System.ComponentModel.BackgroundWorker();
                worker.DoWork += this.BackgroundWorker_DoWork;
                worker.RunWorkerCompleted += this.BackgroundWorker_RunWorkerCompleted;

                this.ChangeActiveStateOfButtons(false);
                worker.RunWorkerAsync(this.PickedIconPackPackageName);
            }
        }

        /// <summary>
        /// Runs off the calling thread. An exception thrown here reaches the completion handler as
        /// e.Error rather than propagating.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
        {
            var iconPackPackageName = (string)e.Argument;
            // The stored initial bitmap is reused only when the initial pack is picked again and a
            // bitmap was saved. Otherwise the service extracts the icon for this app.
            if (iconPackPackageName == this.initialIconPackPackageName && this.initialIconPackBitmap != null)
            {
                e.Result = this.initialIconPackBitmap;
            }
            else
            {
                var iconBitmap = this.mainActivity.IconPackService.FetchBitmapFromIconPack(iconPackPackageName, this.appUniqueInfo, this.launcherActivityInfo);
                e.Result = iconBitmap;
            }
        }

        /// <summary>
        /// If the work failed or was cancelled, a toast is shown, and then reading e.Result throws.
        /// The catch absorbs that, so the preview frame is left empty. The finally block still
        /// shows the frame and re-enables the controls.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.iconPackListLoadingProgress.Visibility = ViewStates.Gone;

                if (e.Cancelled || e.Error != null)
                {
                    ShowToast(this.mainActivity, Resource.String.applyIconPackError);
                }

                var result = e.Result;
                if (result != null)
                {
                    this.SetIconBitmapAndSetPreviewFromNewBitmap((Bitmap)result);
                    return;
                }

                // A null result means the pack offers no icon for this app. The stored bitmap is
                // cleared and a centered message takes the place of the preview.
                this.IconBitmapForAppUsingNewIconPack = null;

                var textView = new TextView(this.mainActivity)
                {
                    Text = this.mainActivity.GetString(Resource.String.noIconPackChangeForThisApp)
                };

                var padding = this.mainActivity.DeviceConstants.ControlMargin;
                textView.SetPaddingRelative(padding, padding, padding, padding);

                textView.Gravity = GravityFlags.Center;

                this.previewIconContainer.AddView(textView);
            }
            catch
            {
                // Ignore any exceptions to prevent app crash
            }
            finally
            {
                // This runs on every path, including failures, so the controls disabled by
                // FetchBitmapDetailsInBackground are always re-enabled.
                this.previewIconContainer.Visibility = ViewStates.Visible;
                this.ChangeActiveStateOfButtons(true);
            }
        }

        /// <summary>
        /// Builds a temporary App from this app's package, name and launcher label, then shows it
        /// with the new bitmap in a PreviewAppControl without a checkbox.
        /// </summary>
        private void SetIconBitmapAndSetPreviewFromNewBitmap(Bitmap bitmap)
        {
            this.previewIconContainer.RemoveAllViews();
            this.IconBitmapForAppUsingNewIconPack = bitmap;
            var previewAppControl = new PreviewAppControl(this.mainActivity);
            var appPreview = new App()
            {
                PackageName = this.appUniqueInfo.PackageName,
                Name = this.appUniqueInfo.Name,
                AppType = AppType.App,
                Label = this.launcherActivityInfo.Label
            };

            previewAppControl.Initialize(appPreview, this.IconBitmapForAppUsingNewIconPack, false);
            this.previewIconContainer.AddView(previewAppControl);
        }

        /// <summary>
        /// Toggles every pack button, both mode buttons and the dialog's OK button together.
        /// </summary>
        private void ChangeActiveStateOfButtons(bool enabled)
        {
            for (int i = 0, count = this.iconPacksRadioGroup.ChildCount; i < count; i++)
            {
                this.iconPacksRadioGroup.GetChildAt(i).Enabled = enabled;
            }

            this.manualIconChangeRadioButton.Enabled = enabled;
            this.iconPackIconChangeRadioButton.Enabled = enabled;

            if (enabled)
            {
                this.iconChangeDialog.EnableOKButton();
            }
            else
            {
                this.iconChangeDialog.DisableOKButton();
            }
        }

        public void OnDismiss()
        {
            this.RegisterOrUnRegisterEvents(false);
        }

        private void RegisterOrUnRegisterEvents(bool register)
        {
        }
    }
}
