/*
 * Builds the app personalization settings page, which has three sections: hidden apps behind an
 * optional fingerprint check, apps with custom labels, and apps with custom icon packs.
 * InitializeView looks up the inflated controls, fills each section from AppService data, wires
 * the buttons, and subscribes to service and settings events. Those events rebuild the affected
 * section, until OnViewClosed unsubscribes them. Each customization list keeps a count of checked
 * rows, and that count decides whether its reset button is enabled. The reset handlers delete the
 * checked rows' customizations from AppService and remove their rows.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeAppsSettings : PersonalizeSettingsBase
    {
        /// <summary>
        /// Stays hidden while hidden apps are protected, until the security dialog callback shows
        /// it.
        /// </summary>
        private ListView hiddenAppsListView;
        /// <summary>
        /// Replaced with a new instance on every refresh instead of being updated in place.
        /// </summary>
        private HiddenAppListAdapter hiddenAppListAdapter;
        private TextView hiddenAppsMessageView;
        private IconizedSwitch enableFingerprintProtectionSwitch;
        /// <summary>
        /// Visible only while ProtectHiddenApps is set, and hidden again once the security check
        /// passes.
        /// </summary>
        private IconizedButton showHiddenAppsButton;

        private LinearLayout customizedLabelsAppManageHeaderLayout;
        private TextView customizedLabelsAppNotFoundMessageTextView;
        /// <summary>
        /// Each child is a PreviewAppControl, and the reset and select handlers cast every child to
        /// that type.
        /// </summary>
        private LinearLayout appLabelCustomizationsListLayout;

        private LinearLayout customizedIconPacksAppManageHeaderLayout;
        private TextView customizedIconPacksAppNotFoundMessageTextView;
        /// <summary>
        /// Same child rule as the label list: every child is cast to PreviewAppControl.
        /// </summary>
        private LinearLayout appIconPackCustomizationsListLayout;

        // State
        private int customLabelAppCheckedCount;
        /// <summary>
        /// Number of currently checked rows in the icon-pack list, raised and lowered by each row's
        /// checkbox event, and reset to zero on rebuild, unselect-all and reset.
        /// </summary>
        private int customIconPackAppCheckedCount;


        // Button Ids
        private const int ButtonId_unselectAllCustomLabeledApps = 1;
        /// <summary>
        /// These ids go to ConfigureAsyncButtonHandlers and come back as currentViewId in
        /// OnButtonClicked. All six must stay distinct, or two buttons would run the same switch
        /// case.
        /// </summary>
        private const int ButtonId_selectAllCustomLabeledApps = 2;
        private const int ButtonId_resetSelectedCustomLabeledApps = 3;

        /// <summary>
        /// Ids 4 to 6 mirror 1 to 3 for the icon-pack list.
        /// </summary>
        private const int ButtonId_unselectAllCustomIconPackedApps = 4;
        private const int ButtonId_selectAllCustomIconPackedApps = 5;
        private const int ButtonId_resetSelectedCustomIconPackedApps = 6;

        #region Constructors
        public PersonalizeAppsSettings(Context context)
            : base(context)
        {
        }


        public PersonalizeAppsSettings(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PersonalizeAppsSettings(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeAppsSettings(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
        #endregion

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Passing this as the root attaches the inflated layout to this view, so the later
            // FindViewById calls in InitializeView can find its children.
            var view = inflater.Inflate(Resource.Layout.PersonalizeAppsSettingsLayout, this);
            LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            Orientation = Android.Widget.Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            // Every lookup here relies on the layout that DrawViews inflated. A missing id returns
            // null, and the first use of that field would then throw.
            hiddenAppsMessageView = FindViewById<TextView>(Resource.Id.refresh_hidden_apps_message_textview);
            hiddenAppsListView = FindViewById<ListView>(Resource.Id.hidden_appsList);
            enableFingerprintProtectionSwitch = FindViewById<IconizedSwitch>(Resource.Id.enable_fingerprint_protection_switch);
            showHiddenAppsButton = FindViewById<IconizedButton>(Resource.Id.show_apps_button);
            // Runs before the click and switch handlers are wired, so the adapter exists before
            // the security callback can make the list visible.
            RefreshHiddenAppListView();


            showHiddenAppsButton.Click += (s, e) => { MainActivity.FingerPrintService.ShowSecurityDialog(OnShowAppsButtonCallBack); };

            enableFingerprintProtectionSwitch.CheckedChange += EnableFingerprintProtectionSwitch_CheckedChange;
            // Assigns the switch's Checked state after the handler is attached, so it raises
            // CheckedChange. The handler does nothing because the value already matches the
            // setting.
            UpdateControlsBasedOnLauncherSetting();

            // Get The List View Details
            customizedLabelsAppManageHeaderLayout = FindViewById<LinearLayout>(Resource.Id.customizedLabelsAppManageHeaderLayout);
            customizedLabelsAppNotFoundMessageTextView = FindViewById<TextView>(Resource.Id.customizedLabelsAppNotFoundMessageTextView);
            appLabelCustomizationsListLayout = FindViewById<LinearLayout>(Resource.Id.appLabelCustomizationsListLayout);

            customizedIconPacksAppManageHeaderLayout = FindViewById<LinearLayout>(Resource.Id.customizedIconPacksAppManageHeaderLayout);
            customizedIconPacksAppNotFoundMessageTextView = FindViewById<TextView>(Resource.Id.customizedIconPacksAppNotFoundMessageTextView);
            appIconPackCustomizationsListLayout = FindViewById<LinearLayout>(Resource.Id.appIconPackCustomizationsListLayout);

            // Colors the headers once here; after this, only ThemeColorChanged recolors them.
            ChangeBackgroundColorForHeaderRows();

            InitializeAppWithCustomizedLabelsList();
            InitializeAppWithCustomizedIconPacksList();

            // Must be balanced by OnViewClosed. Until then the services hold these handlers, so
            // they keep this view reachable.
            RegisterOrUnRegisterEvents(true);
        }

        private void ChangeBackgroundColorForHeaderRows()
        {
            customizedLabelsAppManageHeaderLayout.SetBackgroundColor(ThemeUtilities.WindowColorGradient2);
            customizedIconPacksAppManageHeaderLayout.SetBackgroundColor(ThemeUtilities.WindowColorGradient2);
        }

        /// <summary>
        /// Rebuilds the label list from scratch: it clears the rows, resets the checked count and
        /// disables reset, then adds one checkable row per metadata entry with a non-empty Label.
        /// Any exception ends the rebuild silently. It leaves whatever rows were already added, and
        /// the section visibility is not updated.
        /// </summary>
        private void InitializeAppWithCustomizedLabelsList()
        {
            try
            {
                // Init buttons
                Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconTextView>(Resource.Id.labels_unselectAll), MainActivity, ButtonId_unselectAllCustomLabeledApps, OnButtonClicked);
                Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconTextView>(Resource.Id.labels_selectAll), MainActivity, ButtonId_selectAllCustomLabeledApps, OnButtonClicked);
                var labelResetAllButton = FindViewById<IconizedButton>(Resource.Id.labels_resetAll);
                customLabelAppCheckedCount = 0;
                // Starts disabled because the rebuilt rows are all unchecked, matching the count
                // of zero.
                labelResetAllButton.Enabled = false;
                Utilities.ConfigureAsyncButtonHandlers(labelResetAllButton, MainActivity, ButtonId_resetSelectedCustomLabeledApps, OnButtonClicked);

                // Apply customization
                appLabelCustomizationsListLayout.RemoveAllViews();
                // Count() and the foreach below each enumerate this deferred query separately.
                IEnumerable<AppCustomMetadata> customLabels = MainActivity.AppService.GetAppsCustomMetadata().AppCustomMetadataDictionary.Values.Where(t => !string.IsNullOrEmpty(t.Label));

                // With no matching entries no rows are added, and only the visibility update below
                // runs.
                if (customLabels.Count() > 0)
                {
                    foreach (var entry in customLabels)
                    {
                        // The filter above only lets through non-empty labels, so here the custom
                        // label is the one shown.
                        string appLabel = string.IsNullOrEmpty(entry.Label) ? entry.LauncherActivityInfo.Label : entry.Label;
                        var app = new App()
                        {
                            PackageName = entry.PackageName,
                            AppType = AppType.App,
                            Name = entry.Name,
                            Label = appLabel,
                            LauncherActivityInfo = entry.LauncherActivityInfo
                        };
                        var appControl = new PreviewAppControl(MainActivity);
                        appControl.Initialize(app, true);
                        appLabelCustomizationsListLayout.AddView(appControl);
                        // Each row adjusts the shared count by one and enables reset while it is
                        // above zero. Example: check three rows and uncheck one, and the count is
                        // 2, so reset stays enabled.
                        appControl.CheckBockCheckedStateChanged += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
                        {
                            customLabelAppCheckedCount += e.IsChecked ? 1 : -1;
                            labelResetAllButton.Enabled = customLabelAppCheckedCount > 0;
                        };
                    }
                }

                UpdateCustomizedLabelOfAppControlVisibility();
            }
            catch { }
        }

        /// <summary>
        /// Queries AppService again instead of counting rows, so after a reset it reflects the
        /// stored metadata. Either the header and list are shown, or only the not-found message is.
        /// </summary>
        private void UpdateCustomizedLabelOfAppControlVisibility()
        {
            bool any = MainActivity.AppService.GetAppsCustomMetadata().AppCustomMetadataDictionary.Values.Any(t => !string.IsNullOrEmpty(t.Label));
            if (any)
            {
                customizedLabelsAppManageHeaderLayout.Visibility = ViewStates.Visible;
                customizedLabelsAppNotFoundMessageTextView.Visibility = ViewStates.Gone;
                appLabelCustomizationsListLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                customizedLabelsAppManageHeaderLayout.Visibility = ViewStates.Gone;
                customizedLabelsAppNotFoundMessageTextView.Visibility = ViewStates.Visible;
                appLabelCustomizationsListLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Same rebuild as the label list, but it selects entries with a non-empty
        /// IconPackPackageName. The same silent catch applies on failure.
        /// </summary>
        private void InitializeAppWithCustomizedIconPacksList()
        {
            try
            {
                // Init buttons
                Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconTextView>(Resource.Id.iconPacks_unselectAll), MainActivity, ButtonId_unselectAllCustomIconPackedApps, OnButtonClicked);
                Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconTextView>(Resource.Id.iconPacks_selectAll), MainActivity, ButtonId_selectAllCustomIconPackedApps, OnButtonClicked);
                var iconPacksResetAllButton = FindViewById<IconizedButton>(Resource.Id.iconPacks_resetAll);
                customIconPackAppCheckedCount = 0;
                iconPacksResetAllButton.Enabled = false;
                Utilities.ConfigureAsyncButtonHandlers(iconPacksResetAllButton, MainActivity, ButtonId_resetSelectedCustomIconPackedApps, OnButtonClicked);

                // Apply customizations
                appIconPackCustomizationsListLayout.RemoveAllViews();
                IEnumerable<AppCustomMetadata> customIconPacks = MainActivity.AppService.GetAppsCustomMetadata().AppCustomMetadataDictionary.Values.Where(t => !string.IsNullOrEmpty(t.IconPackPackageName));

                if (customIconPacks.Count() > 0)
                {
                    foreach (var entry in customIconPacks)
                    {
                        // Entries here may have no custom label, and then the row shows the label
                        // from LauncherActivityInfo.
                        string appLabel = string.IsNullOrEmpty(entry.Label) ? entry.LauncherActivityInfo.Label : entry.Label;
                        var app = new App()
                        {
                            PackageName = entry.PackageName,
                            AppType = AppType.App,
                            Name = entry.Name,
                            Label = appLabel,
                            LauncherActivityInfo = entry.LauncherActivityInfo
                        };
                        var appControl = new PreviewAppControl(MainActivity);
                        appControl.Initialize(app, true);
                        appIconPackCustomizationsListLayout.AddView(appControl);
                        // Same counting rule as the label list, kept in
                        // customIconPackAppCheckedCount.
                        appControl.CheckBockCheckedStateChanged += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
                        {
                            customIconPackAppCheckedCount += e.IsChecked ? 1 : -1;
                            iconPacksResetAllButton.Enabled = customIconPackAppCheckedCount > 0;
                        };
                    }
                }

                UpdateCustomizedIconPacksOfAppControlVisibility();
            }
            catch { }
        }

        private void UpdateCustomizedIconPacksOfAppControlVisibility()
        {
            bool any = MainActivity.AppService.GetAppsCustomMetadata().AppCustomMetadataDictionary.Values.Any(t => !string.IsNullOrEmpty(t.IconPackPackageName));
            if (any)
            {
                customizedIconPacksAppManageHeaderLayout.Visibility = ViewStates.Visible;
                customizedIconPacksAppNotFoundMessageTextView.Visibility = ViewStates.Gone;
                appIconPackCustomizationsListLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                customizedIconPacksAppManageHeaderLayout.Visibility = ViewStates.Gone;
                customizedIconPacksAppNotFoundMessageTextView.Visibility = ViewStates.Visible;
                appIconPackCustomizationsListLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Runs after the user confirms the dialog started by the reset button. It clears the
        /// custom label of every checked row and removes that row, then refreshes the section
        /// visibility.
        /// </summary>
        private void ResetLabelCustomizationHandler()
        {
            customLabelAppCheckedCount = 0;

            // Get all custom labelled app apps
            appLabelCustomizationsListLayout = FindViewById<LinearLayout>(Resource.Id.appLabelCustomizationsListLayout);
            var childCount = appLabelCustomizationsListLayout.ChildCount;
            var checkedAppControls = new List<PreviewAppControl>();
            // Checked rows are collected first and removed in a separate pass, so removing views
            // does not shift the indexes this loop is still reading.
            for (int i = childCount - 1; i >= 0; i--)
            {
                var appControl = (PreviewAppControl)appLabelCustomizationsListLayout.GetChildAt(i);
                if (appControl.Checked)
                {
                    checkedAppControls.Add(appControl);
                }
            }

            checkedAppControls.ForEach(t =>
            {
                MainActivity.AppService.RemoveLabelToCustomMetadata(t);
                appLabelCustomizationsListLayout.RemoveView(t);
            });

            UpdateCustomizedLabelOfAppControlVisibility();
        }

        /// <summary>
        /// Same as the label reset, but it clears icon-pack customizations and then asks the user
        /// to restart the launcher.
        /// </summary>
        private void ResetIconPackCustomizationHandler()
        {
            customIconPackAppCheckedCount = 0;

            // Get all custom iconpack app apps
            appIconPackCustomizationsListLayout = FindViewById<LinearLayout>(Resource.Id.appIconPackCustomizationsListLayout);
            var childCount = appIconPackCustomizationsListLayout.ChildCount;
            var checkedAppControls = new List<PreviewAppControl>();
            for (int i = childCount - 1; i >= 0; i--)
            {
                var appControl = (PreviewAppControl)appIconPackCustomizationsListLayout.GetChildAt(i);
                if (appControl.Checked)
                {
                    checkedAppControls.Add(appControl);
                }
            }

            checkedAppControls.ForEach(t =>
            {
                MainActivity.AppService.RemoveIconPackToCustomMetadata(t);
                appIconPackCustomizationsListLayout.RemoveView(t);
            });

            UpdateCustomizedIconPacksOfAppControlVisibility();

            // Restart Launcher For Changes To Take Effect
            MainActivity.IconPackService.ShowConfirmationDialogForRestartingLauncher(Resource.String.alert_restart_for_changes_to_take_effect);
        }

        /// <summary>
        /// Handles all six buttons, chosen by the id they were registered with. A null id or an
        /// unknown id matches no case and does nothing.
        /// </summary>
        private async Task OnButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            // Task.Delay(0) returns a task that is already complete, so the rest of the method
            // runs synchronously within the same call.
            await Task.Delay(0);
            switch (currentViewId)
            {
                case ButtonId_unselectAllCustomLabeledApps:
                case ButtonId_selectAllCustomLabeledApps:
                    {
                        var appLabelCustomizationsListLayout = FindViewById<LinearLayout>(Resource.Id.appLabelCustomizationsListLayout);
                        var childCount = appLabelCustomizationsListLayout.ChildCount;
                        for (var i = 0; i < childCount; i++)
                        {
                            var appControl = (PreviewAppControl)appLabelCustomizationsListLayout.GetChildAt(i);
                            // Select-all and unselect-all share this loop, and the id decides the
                            // value. Example: id 2 sets every row to true and id 1 sets every row
                            // to false.
                            appControl.Checked = currentViewId == ButtonId_selectAllCustomLabeledApps;
                        }

                        // Only unselecting forces the count, and it does so after the loop, so the
                        // result is zero whatever checkbox events the loop raised.
                        if (currentViewId == ButtonId_unselectAllCustomLabeledApps)
                        {
                            customLabelAppCheckedCount = 0;
                        }
                    }
                    break;
                case ButtonId_resetSelectedCustomLabeledApps:
                    {
                        var message = Resource.String.alert_message_reset_custom_label_for_all_app_apps;
                        // The reset itself runs only through the confirmation callback. Nothing is
                        // removed until the user confirms.
                        Utilities.ShowDialogForConfirmation(MainActivity, ResetLabelCustomizationHandler, null, Resource.String.alert_title_revert_all_changes, message);
                    }
                    break;

                case ButtonId_unselectAllCustomIconPackedApps:
                case ButtonId_selectAllCustomIconPackedApps:
                    {
                        var appIconPackCustomizationsListLayout = FindViewById<LinearLayout>(Resource.Id.appIconPackCustomizationsListLayout);
                        var childCount = appIconPackCustomizationsListLayout.ChildCount;
                        for (var i = 0; i < childCount; i++)
                        {
                            var appControl = (PreviewAppControl)appIconPackCustomizationsListLayout.GetChildAt(i);
                            appControl.Checked = currentViewId == ButtonId_selectAllCustomIconPackedApps;
                        }

                        if (currentViewId == ButtonId_unselectAllCustomIconPackedApps)
                        {
                            customIconPackAppCheckedCount = 0;
                        }
                    }
                    break;
                case ButtonId_resetSelectedCustomIconPackedApps:
                    {
                        var message = Resource.String.alert_message_reset_custom_icon_for_all_app_apps;
                        Utilities.ShowDialogForConfirmation(MainActivity, ResetIconPackCustomizationHandler, null, Resource.String.alert_title_revert_all_changes, message);
                    }
                    break;
            }
        }

        #region Hidden Apps
        /// <summary>
        /// Rebuilds the adapter from a fresh hidden-app list. The message changes between the list
        /// text and the not-found text depending on whether any apps are hidden. Example: with 0
        /// hidden apps the not-found text is shown over an empty list.
        /// </summary>
        private void RefreshHiddenAppListView()
        {
            List<App> hiddenApps = MainActivity.AppService.GetAllHiddenApps();
            int resourceToSet = 0;
            if (hiddenApps.Count > 0)
            {
                resourceToSet = Resource.String.refresh_hidden_apps_list_message;
            }
            else
            {
                resourceToSet = Resource.String.refresh_hidden_apps_list_message_not_found;
            }

            hiddenAppsMessageView.Text = MainActivity.GetString(resourceToSet);
            hiddenAppListAdapter = new HiddenAppListAdapter(MainActivity, Resource.Layout.HiddenAppListItemLayout, hiddenApps);
            hiddenAppsListView.Adapter = hiddenAppListAdapter;
        }

        /// <summary>
        /// Also subscribed to AppUninstalled, so removing a hidden app refreshes the list as well.
        /// </summary>
        private void AppService_HiddenAppsStatusChanged(object sender, EventArgs e)
        {
            RefreshHiddenAppListView();
        }

        /// <summary>
        /// Passed to the security dialog. It swaps the show button for the message and the list.
        /// </summary>
        private void OnShowAppsButtonCallBack()
        {
            showHiddenAppsButton.Visibility = ViewStates.Gone;
            hiddenAppsMessageView.Visibility = ViewStates.Visible;
            hiddenAppsListView.Visibility = ViewStates.Visible;
        }

        private void RegisterOrUnRegisterEvents(bool register)
        {
            if (register)
            {
                MainActivity.AppService.HiddenAppsStatusChanged += AppService_HiddenAppsStatusChanged;
                // AppUninstalled reuses the hidden-apps handler, because an uninstall can change
                // which hidden apps exist.
                MainActivity.AppService.AppUninstalled += AppService_HiddenAppsStatusChanged; ;
                MainActivity.AppService.AppLabelChanged += AppService_AppLabelChanged;
                MainActivity.IconPackService.AppIconPackChanged += IconPackService_AppIconPackChanged;
                MainActivity.LauncherSettings.ThemeColorChanged += LauncherSettings_ThemeColorChanged;
            }
            else
            {
                MainActivity.AppService.HiddenAppsStatusChanged -= AppService_HiddenAppsStatusChanged;
                // Every subscription above needs a matching removal here with the same handler.
                MainActivity.AppService.AppUninstalled -= AppService_HiddenAppsStatusChanged; ;
                MainActivity.AppService.AppLabelChanged -= AppService_AppLabelChanged;
                MainActivity.IconPackService.AppIconPackChanged -= IconPackService_AppIconPackChanged;
                MainActivity.LauncherSettings.ThemeColorChanged -= LauncherSettings_ThemeColorChanged;
            }
        }

        private void LauncherSettings_ThemeColorChanged(object sender, EventArgs e)
        {
            ChangeBackgroundColorForHeaderRows();
        }

        /// <summary>
        /// Rebuilds both lists, because the icon-pack rows also show each app's label.
        /// </summary>
        private void AppService_AppLabelChanged(object sender, EventArgs e)
        {
            InitializeAppWithCustomizedLabelsList();
            InitializeAppWithCustomizedIconPacksList();
        }

        private void IconPackService_AppIconPackChanged(object sender, EventArgs e)
        {
            InitializeAppWithCustomizedIconPacksList();
        }

        private void EnableFingerprintProtectionSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // By the time this runs, the switch already holds the new value the user picked.
            var enablePrtection = enableFingerprintProtectionSwitch.Checked;
            // This check keeps the reverting assignment below, and the one in
            // UpdateControlsBasedOnLauncherSetting, from opening the dialog a second time. The switch
            // is reverted first, since a recent credential check runs the callback at once.
            if (LauncherSettings.ProtectHiddenApps != enablePrtection)
            {
                enableFingerprintProtectionSwitch.Checked = !enablePrtection;
                MainActivity.FingerPrintService.ShowSecurityDialog(ToggleFingerprintProtectionCallBack);
            }
        }

        /// <summary>
        /// Flips the stored setting, then syncs the controls to it. The switch assignment there
        /// matches the new setting, so the CheckedChange handler does nothing.
        /// </summary>
        private void ToggleFingerprintProtectionCallBack()
        {
            LauncherSettings.UpdateProtectHiddenAppsSetting(!LauncherSettings.ProtectHiddenApps);
            UpdateControlsBasedOnLauncherSetting();
        }

        private void UpdateControlsBasedOnLauncherSetting()
        {
            if (LauncherSettings.ProtectHiddenApps)
            {
                enableFingerprintProtectionSwitch.Checked = true;
                showHiddenAppsButton.Visibility = ViewStates.Visible;
                hiddenAppsMessageView.Visibility = ViewStates.Gone;
                // Invisible, not Gone, so the list keeps its space in the layout while its
                // contents stay hidden.
                hiddenAppsListView.Visibility = ViewStates.Invisible;
            }
            else
            {
                enableFingerprintProtectionSwitch.Checked = false;
                showHiddenAppsButton.Visibility = ViewStates.Gone;
                hiddenAppsMessageView.Visibility = ViewStates.Visible;
                hiddenAppsListView.Visibility = ViewStates.Visible;
            }
        }
        #endregion

        /// <summary>
        /// Only unsubscribes the events. The rows and the adapter are left as they are.
        /// </summary>
        public override void OnViewClosed()
        {
            RegisterOrUnRegisterEvents(false);
        }
    }
}
