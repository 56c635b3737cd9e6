/*
 * Request codes for activity results, spaced by 100 and all distinct, so a result handler can tell
 * which request a returned result belongs to.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public static class ActivityRequestCodes
    {
        internal const int ADD_DEVICE_ADMIN = 500;
        internal const int PICK_APPWIDGET = 600;
        internal const int PICK_SHORTCUT = 700;
        internal const int CREATE_SHORTCUT = 800;
        internal const int CONFIGURE_APPWIDGET = 900;
        internal const int PICK_IMAGE_FOR_WALLPAPER = 1000;
        internal const int PICK_IMAGE_FOR_ICON = 1100;
        internal const int REQUEST_BIND_APPWIDGET = 1200;
        internal const int CONFIRM_DEVICE_CREDENTIALS = 1300;
    }
}
