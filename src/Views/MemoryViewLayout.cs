/*
 * Lists the device's storage drives as MemoryControl children, shows a low-memory warning and
 * offers a shortcut to the system storage settings. Initialize caches three child views and wires
 * the settings button only when the device can handle the memory card settings intent; otherwise
 * it hides that button. OneTimePopulationWorkAsync builds the drive controls through MemoryService
 * when write-storage permission is granted, and hides the whole view when it is not. Each
 * recurring pass refreshes every drive and the warning. Tapping a drive opens a FolderView window
 * for it.
 */
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Settings;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class MemoryViewLayout : DynamicViewLayoutBase
    {
        private CompoundButtonControl diskSpaceSettingsButton;
        private LinearLayout memoryControlLayout;
        private IconTextView lowWarningLabel;

        public MemoryViewLayout(Context context) : base(context)
        {
        }

        public MemoryViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MemoryViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected MemoryViewLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            memoryControlLayout = FindViewById<LinearLayout>(Resource.Id.memory_control_layout);
            lowWarningLabel = FindViewById<IconTextView>(Resource.Id.low_warning_label);
            diskSpaceSettingsButton = FindViewById<CompoundButtonControl>(Resource.Id.open_diskspace_settings);
            if (mainActivity.PermissionsManager.DoesMemoryCardSettingsIntentExistOnDevice())
            {
                Utilities.ConfigureAsyncButtonHandlers
                (
                    diskSpaceSettingsButton,
                    mainActivity,
                    null,
                    OnDiskSpaceSettingsButtonClicked
                );
            }
            else
            {
                diskSpaceSettingsButton.Visibility = ViewStates.Gone;
            }
        }

        internal void SetLowMemoryMessage()
        {
            var isLow = mainActivity.MemoryService.IsMemoryLow();
            // The braced token is an Iconify icon name, which the IconTextView draws as a warning
            // glyph in front of the localized text.
            var prefix = "{ic_fluent_warning_24_regular} ";
            var lowMemoryMessage = prefix + mainActivity.Resources.GetString(Resource.String.memory_low_topic);
            // The text is rewritten on every call, but the label is shown only while MemoryService
            // reports low memory.
            lowWarningLabel.Visibility = isLow ? ViewStates.Visible : ViewStates.Gone;
            lowWarningLabel.Text = lowMemoryMessage;
        }

        private async Task OnMemoryControlClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // The cast assumes the clicked view is one of the MemoryControl children built by
            // MemoryService.InitializeMemoryControls.
            var memoryControl = (MemoryControl)button;
            var titleToAppend = memoryControl.MemoryControlData.MemoryControlTitle;
            await OnAParticularDriveClick(mainActivity, titleToAppend, memoryControl.MemoryControlData.StorageMediaType);
        }

        private async Task OnAParticularDriveClick(MainActivity  mainActivity, string breadCrumPath, StorageMediaType mediaType)
        {
            // The window id comes from the drive title and the media type's enum name. The same
            // title is also used as the breadcrumb and as both path arguments of the
            // NavigationStep.
            var viewId = FolderView.GetWindowViewId(breadCrumPath, mediaType.ToString(), null);
            var navigationStep = new NavigationStep(mediaType, viewId, breadCrumPath, breadCrumPath);
            // Makes the same visibility update that the widget picker's close icon makes, and does
            // so before the folder window is created.
            Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out _);
            await mainActivity.WindowsManager.CreateNewWindowAsync(nameof(FolderView), viewId, navigationStep);
        }

        private async Task OnDiskSpaceSettingsButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            // Awaiting Task.Delay(0) completes at once and the method carries on synchronously; it
            // only gives the async handler something to await.
            await Task.Delay(0);
            // Initialize wires this handler only after DoesMemoryCardSettingsIntentExistOnDevice
            // has found a handler for this settings action.
            var intent = new Intent("android.settings.MEMORY_CARD_SETTINGS");
            mainActivity.TryStartActivityForResult(intent, RequestCode.StartActivityForResult, Resource.String.disk_usage_something_wrong, "OnDiskSpaceSettingsButtonClicked", true);
        }

        protected override int RecurringIntervalInMilliSeconds
        {
            get => Constants.MEMORY_REFRESH_DURATION_MS;
        }

        protected async override Task OneTimePopulationWorkAsync()
        {
            // Without this permission no drive controls are built, so memoryControlLayout stays
            // empty.
            if (mainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestIdFromMemoryView))
            {
                await Task.Delay(0);
                MemoryService.InitializeMemoryControls(mainActivity, memoryControlLayout, true, OnMemoryControlClick);
            }
            else
            {
                Visibility = ViewStates.Gone;
            }
        }

        private void PopulationFields()
        {
            var childCount = memoryControlLayout.ChildCount;
            // Every child is cast to MemoryControl and refreshed; with no children the loop does
            // nothing and only the warning is updated.
            for (int i = 0; i < childCount; i++)
            {
                ((MemoryControl)memoryControlLayout.GetChildAt(i)).RefreshMemoryDetailsAsync();
            }
            SetLowMemoryMessage();
        }

        protected async override Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);
            PopulationFields();
            return true;
        }
    }
}
