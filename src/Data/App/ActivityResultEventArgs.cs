/*
 * Wraps the outcome of an activity result as event data: the request code, the Result code and the
 * returned Intent, each set once by the constructor and read-only afterwards.
 */
using Android.App;
using Android.Content;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class ActivityResultEventArgs : System.EventArgs
    {
        public ActivityResultEventArgs(
            int requestCode,
            Result resultCode,
            Intent data):
            base()
        {
            RequestCode = requestCode;
            ResultCode = resultCode;
            Data = data;
        }

        public int RequestCode { get; private set; }
        public Result ResultCode { get; private set; }
        public Intent Data { get; private set; }
    }
}
