/*
 * Lets the launcher lock the screen through Android's device administration API.
 * DeviceAdminService checks whether the DeviceAdmin receiver is an active admin, asks the user to
 * activate it through the system's add-admin screen, can remove it, and locks the device when it
 * is active. When it is not active, locking instead opens the launcher page of the personalization
 * window and shows a toast. DeviceAdmin is the receiver the system binds, declared with the
 * policies resource it points to.
 */
using System;
using Android.App.Admin;
using Android.Content;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Java.Lang;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    /// <summary>
    /// Device admin enables the ability to use lockScreen()
    /// </summary>
    public class DeviceAdminService
    {
        private readonly MainActivity mainActivity;
        private readonly DevicePolicyManager deviceManager;
        private readonly ComponentName compName;

        public DeviceAdminService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            // The policy manager and the DeviceAdmin component name are fixed at construction and
            // used by every check below.
            deviceManager = (DevicePolicyManager) this.mainActivity.GetSystemService(MainActivity.DevicePolicyService);
            compName = new ComponentName(mainActivity, Class.FromType(typeof(DeviceAdmin)));
        }

        public bool IsAdminActive()
        {
            return deviceManager.IsAdminActive(compName);
        }

        /// <summary>
        /// Returns true at once when admin is already active. Otherwise it returns what
        /// TryStartActivityForResult reports about launching the system screen, not whether the
        /// user granted admin rights.
        /// </summary>
        public bool EnableActiveAdmin()
        {
            if (!IsAdminActive())
            {
                Intent intent = new Intent(DevicePolicyManager.ActionAddDeviceAdmin);
                intent.PutExtra(DevicePolicyManager.ExtraDeviceAdmin, compName);
                intent.PutExtra(DevicePolicyManager.ExtraAddExplanation, "You should enable the app!");
                return mainActivity.TryStartActivityForResult(intent, ActivityRequestCodes.ADD_DEVICE_ADMIN, Resource.String.dialog_title_unable_to_enable_device_admin, "EnableDevice", false);
            }
            return true;
        }

        public void DisableActiveAdmin()
        {
            if (IsAdminActive())
            {
                deviceManager.RemoveActiveAdmin(compName);
            }
        }

        /// <summary>
        /// Exceptions from locking also end in the enable-lock toast.
        /// </summary>
        public void LockDevice()
        {
            try
            {
                if (IsAdminActive())
                {
                    deviceManager.LockNow();
                }
                else
                {
                    mainActivity.WindowsManager.CreateNewWindowAsync(WindowsManager.PersonalizeWindow,
                        "HelpPage", Views.PersonalizeView.RibbonButtonId_Launcher);
                    Utilities.ShowToast(mainActivity, Resource.String.toast_message_should_enable_lock_while_beginning);
                }
            }
            catch
            {
                Utilities.ShowToast(mainActivity, Resource.String.toast_message_should_enable_lock_while_beginning);
            }
        }
    }

    /// <summary>
    /// DeviceAdmin broadcast receiver
    /// </summary>
    [Android.Content.BroadcastReceiver(Permission = Android.Manifest.Permission.BindDeviceAdmin)]
    [Android.App.IntentFilter(new string[] {"android.app.action.DEVICE_ADMIN_ENABLED", Intent.ActionMain})]
    [Android.App.MetaData("android.app.device_admin", Resource = "@xml/policies")]
    public class DeviceAdmin : DeviceAdminReceiver
    {
        // Empty overrides; IsAdminActive asks DevicePolicyManager on each call, so no state has to
        // be kept here.
        public override void OnEnabled(Context context, Intent intent)
        {          
        }

        public override void OnDisabled(Context context, Intent intent)
        {           
        }
    }
}
