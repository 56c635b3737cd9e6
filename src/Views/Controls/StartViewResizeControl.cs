/*
 * Dialog content with press-and-hold buttons that resize the start view and its tile width through
 * LauncherSettings. A Down touch records the button, applies a step and starts a loop on a
 * main-looper Handler. The loop repeats the step every 100 ms until Up or Cancel sets the pressed
 * button back to NoButton. Each step clamps the new value against device constants or the desktop
 * size. Initialize must run before any touch, since it creates the handler and the runnable that
 * the loop posts.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Utility;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class StartViewResizeControl : LinearLayout, IDialogInnerControl
    {
        private MainActivity mainActivity;
        private TransparentDialogFragment resizeDialogFragment;
        private Handler handler;
        /// <summary>
        /// Created once in Initialize and reused for every repeated post.
        /// </summary>
        private Action runnable;

        private const int NoButton = -1;
        private const int CloseButtonId = 0;
        private const int UpButtonId = 1;
        private const int DownButtonId = 2;
        private const int LeftButtonId = 3;
        private const int RightButtonId = 4;
        private const int TileLeftButtonId = 5;
        private const int TileRightButtonId = 6;
        /// <summary>
        /// Amount added or removed per step: 5 for height, 3 for start view and tile width.
        /// </summary>
        private const int HeightChangeStep = 5;
        private const int WidthChangeStep = 3;
        private const int RecurringCallBackTimerInMS = 100;

        /// <summary>
        /// Holds NoButton or a button id. Its default of 0 equals CloseButtonId, which
        /// OnButtonClicked's switch ignores.
        /// </summary>
        private int CurrentButtonPressed { get; set; }

        #region Constructors
        public StartViewResizeControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public StartViewResizeControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public StartViewResizeControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        protected StartViewResizeControl(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }
        #endregion Constructors

        #region View Launch and Interactions

        private void DrawViews(Context context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.control_start_view_resize, this);
        }

        public void Initialize(MainActivity mainActivity, TransparentDialogFragment resizeDialogFragment)
        {
            this.mainActivity = mainActivity;
            this.resizeDialogFragment = resizeDialogFragment;

            var closeButton = FindViewById<RoundedIcon>(Resource.Id.startview_resize_close_button);
            Utilities.ConfigureAsyncButtonHandlers(closeButton, mainActivity, CloseButtonId, OnCloseButtonClicked);

            var leftButton = FindViewById<RoundedIcon>(Resource.Id.startview_move_left_arrow_button);
            leftButton.Touch += (sender, e) => this.OnTouch(LeftButtonId, e);

            var rightButton = FindViewById<RoundedIcon>(Resource.Id.startview_move_right_arrow_button);
            rightButton.Touch += (sender, e) => this.OnTouch(RightButtonId, e);

            var upButton = FindViewById<RoundedIcon>(Resource.Id.startview_move_up_arrow_button);
            upButton.Touch += (sender, e) => this.OnTouch(UpButtonId, e);

            var downButton = FindViewById<RoundedIcon>(Resource.Id.startview_move_down_arrow_button);
            downButton.Touch += (sender, e) => this.OnTouch(DownButtonId, e);

            var tileLeftButton = FindViewById<RoundedIcon>(Resource.Id.startview_move_tile_left_button);
            tileLeftButton.Touch += (sender, e) => this.OnTouch(TileLeftButtonId, e);

            var tileRightButton = FindViewById<RoundedIcon>(Resource.Id.startview_move_tile_right_button);
            tileRightButton.Touch += (sender, e) => this.OnTouch(TileRightButtonId, e);

            FindViewById<TextView>(Resource.Id.startview_resize_default_button).Click += this.ResetToDefaultButton_Click;

            // The main looper makes the repeated steps run on the UI thread, where the settings
            // and views are changed.
            this.handler = new Handler(Looper.MainLooper);
            this.runnable = () => this.RecurringCallback();
        }

        private async Task OnCloseButtonClicked(MainActivity mainActivity, View button, int? buttonId)
        {
            await Task.Delay(0);
            // Dismissing the fragment leads to its OnDismiss, which calls this control's
            // OnDialogDismiss.
            this.resizeDialogFragment.Dismiss();
        }

        /// <summary>
        /// Only Down, Up and Cancel are handled; a Move event leaves CurrentButtonPressed set, so
        /// the repeat loop keeps going until an Up or Cancel arrives.
        /// </summary>
        private void OnTouch(int buttonId, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                this.CurrentButtonPressed = buttonId;
                // This step and the immediate RecurringCallback after it each apply one step, so
                // even a quick tap moves twice; for example, Up raises the height by 10.
                this.OnButtonClicked(this.mainActivity, buttonId);
                this.RecurringCallback();
            }
            else if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
            {
                this.CurrentButtonPressed = NoButton;
            }
        }

        private void RecurringCallback()
        {
            // After release, the last scheduled run sees NoButton: the switch does nothing and no
            // further post is made.
            this.OnButtonClicked(this.mainActivity, this.CurrentButtonPressed);

            if (this.CurrentButtonPressed != NoButton)
            {
                Utilities.TriggerRunnableAfterDelay(ref this.handler, this.runnable, RecurringCallBackTimerInMS);
            }
        }

        private void ResetToDefaultButton_Click(object sender, EventArgs e)
        {
            var currentSetting = this.mainActivity.LauncherSettings;
            // Resets height, start view width and tile width to device defaults at once, with no
            // clamping.
            currentSetting.SetStartViewHeight(this.mainActivity.DeviceConstants.StartViewDefaultHeight);
            currentSetting.SetStartViewWidth(this.mainActivity.DeviceConstants.StartViewDefaultWidth);
            currentSetting.SetTileWidth(this.mainActivity.DeviceConstants.TileControlTileWidth);
        }

        private void OnButtonClicked(MainActivity mainActivity, int buttonId)
        {
            var currentSetting = this.mainActivity.LauncherSettings;
            // The lowest height is four button sizes; for example, a ButtonSize of 48 gives 192.
            var minHeight = this.mainActivity.DeviceConstants.ButtonSize * 4;
                
            switch (buttonId)
            {
                case UpButtonId:
                    // The height may grow to the desktop height plus one button size.
                    currentSetting.SetStartViewHeight(Math.Min(currentSetting.StartViewHeight + HeightChangeStep, this.mainActivity.WindowsManager.DesktopHeight + this.mainActivity.DeviceConstants.ButtonSize));
                    break;
                case DownButtonId:
                    currentSetting.SetStartViewHeight(Math.Max(currentSetting.StartViewHeight - HeightChangeStep, minHeight));
                    break;
                case LeftButtonId:
                    // Start view width stays between AppDefaultSize and the desktop width.
                    currentSetting.SetStartViewWidth(Math.Max(currentSetting.StartViewWidth - WidthChangeStep, this.mainActivity.DeviceConstants.AppDefaultSize));
                    break;
                case RightButtonId:
                    currentSetting.SetStartViewWidth(Math.Min(currentSetting.StartViewWidth + WidthChangeStep, this.mainActivity.WindowsManager.DesktopWidth));
                    break;
                case TileLeftButtonId:
                    currentSetting.SetTileWidth(Math.Max(currentSetting.TileWidth - WidthChangeStep, this.mainActivity.DeviceConstants.AppDefaultSize));
                    break;
                case TileRightButtonId:
                    // In this method only decreases of the tile width are clamped (against
                    // AppDefaultSize); increases add the step directly.
                    currentSetting.SetTileWidth(currentSetting.TileWidth + WidthChangeStep);
                    break;
            }
        }

        public void OnDialogDismiss()
        {

        }
        #endregion View Interactions
    }
}
