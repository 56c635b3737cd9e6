/*
 * Hosts the arrow, close and reset buttons of a resize dialog and forwards presses to an
 * IResizableControl. Initialize wires everything up and must run before any button does anything.
 * It calls OnDialogLaunch and hides the horizontal arrows when the width is fixed. It then
 * attaches either plain click handlers or, for smooth resizing, touch handlers that repeat the
 * step on the main looper while an arrow is held. The touch handlers and the repeating callback
 * share CurrentButtonPressed.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using System;
using System.Runtime;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class ResizeControl : LinearLayout, IDialogInnerControl
    {
        MainActivity mainActivity;
        TransparentDialogFragment resizeDialogFragment;
        IResizableControl resizableControl;
        /// <summary>
        /// These ids are used only inside this class. Close and NoButton have no step in
        /// OnButtonClicked.
        /// </summary>
        private const int NoButton = -1;
        private const int CloseButtonId = 0;
        private const int UpButtonId = 1;
        private const int DownButtonId = 2;
        private const int LeftButtonId = 3;
        private const int RightButtonId = 4;
        /// <summary>
        /// Set on touch down and reset to NoButton on up or cancel. It starts at 0, the close id,
        /// which also produces no step.
        /// </summary>
        private int CurrentButtonPressed { get; set; }
        private const int RecurringCallBackTimerInMS = 100;
        /// <summary>
        /// Created only for smooth resize; both stay null for click-based controls.
        /// </summary>
        Handler handler;
        Action runnable;
        public ResizeControl(Context context) : base(context)
        {
            DrawViews(context);
        }

        public ResizeControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public ResizeControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        protected ResizeControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void DrawViews(Context context)
        {
            // The inflater comes from the static activity instance rather than the passed context.
            var layoutInflator = (LayoutInflater)MainActivity.MainActivityInstance.GetSystemService(Context.LayoutInflaterService);
            layoutInflator.Inflate(Resource.Layout.control_resize, this);
        }
        public void Initialize(MainActivity mainActivity, TransparentDialogFragment resizeDialogFragment, IResizableControl resizableControl)
        {
            this.mainActivity = mainActivity;
            this.resizeDialogFragment = resizeDialogFragment;
            this.resizableControl = resizableControl;
            // Called before any handler is attached, so the control learns of the dialog first.
            resizableControl.OnDialogLaunch();
            Utilities.ConfigureAsyncButtonHandlers(FindViewById<RoundedIcon>(Resource.Id.resizeButtonClose), mainActivity, CloseButtonId, OnCloseButtonClicked);

            RoundedIcon left = FindViewById<RoundedIcon>(Resource.Id.resizeButtonLeftArrow);
            RoundedIcon right = FindViewById<RoundedIcon>(Resource.Id.resizeButtonRightArrow);
            RoundedIcon up = FindViewById<RoundedIcon>(Resource.Id.resizeButtonUpArrow);
            RoundedIcon down = FindViewById<RoundedIcon>(Resource.Id.resizeButtonDownArrow);

            if (!resizableControl.IsWidthChangeable)
            {
                left.Visibility = ViewStates.Gone;
                right.Visibility = ViewStates.Gone;
            }
            if (resizableControl.SupportSmoothResize)
            {
                left.Touch += (object sender, View.TouchEventArgs e) => OnTouch(LeftButtonId, e);
                right.Touch += (object sender, View.TouchEventArgs e) => OnTouch(RightButtonId, e);
                up.Touch += (object sender, View.TouchEventArgs e) => OnTouch(UpButtonId, e);
                down.Touch += (object sender, View.TouchEventArgs e) => OnTouch(DownButtonId, e);
                // The main looper is used so repeated steps run on the UI thread that owns the
                // views.
                handler = new Handler(Looper.MainLooper);
                runnable = new Action(() => RecurringCallback());
            }
            else
            {
                left.Click += (object sender, EventArgs e) => OnClick(LeftButtonId);
                right.Click += (object sender, EventArgs e) => OnClick(RightButtonId);
                up.Click += (object sender, EventArgs e) => OnClick(UpButtonId);
                down.Click += (object sender, EventArgs e) => OnClick(DownButtonId);
            }

            View resetToDefaultButton = FindViewById<View>(Resource.Id.resizeButtonResetToDefault);
            if (resizableControl.SupportsResettingSize)
            {
                resetToDefaultButton.Visibility = ViewStates.Visible;
                // Resetting is left to the resizable control.
                resetToDefaultButton.Click += delegate
                {
                    resizableControl.OnResetSize();
                };
            }
            else
            {
                resetToDefaultButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// On press, the step fires once immediately, and RecurringCallback fires a second step
        /// before scheduling more. A single tap therefore moves two steps. Up or Cancel stops
        /// the repeat.
        /// </summary>
        private void OnTouch(int buttonId, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                // Stored before the first steps so that RecurringCallback repeats this button.
                CurrentButtonPressed = buttonId;
                OnButtonClicked(mainActivity, buttonId);
                RecurringCallback();
            }
            else if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
            {
                CurrentButtonPressed = NoButton;
            }
        }

        private void RecurringCallback()
        {
            // After release, this call gets NoButton, which matches no case, so the pending
            // callback adds no step and schedules nothing more.
            OnButtonClicked(mainActivity, CurrentButtonPressed);
            if (CurrentButtonPressed != NoButton)
            {
                // Reschedules itself with the 100 ms interval while the button is still held.
                Utilities.TriggerRunnableAfterDelay(ref handler, runnable, RecurringCallBackTimerInMS);
            }
        }

        private async System.Threading.Tasks.Task OnCloseButtonClicked(MainActivity mainActivity, View button, int? buttonId)
        {
            await System.Threading.Tasks.Task.Delay(0); // Just to allow async call to be awaitable
            // Closing only dismisses the fragment.
            resizeDialogFragment.Dismiss();
        }
        private void OnClick(int buttonId)
        {
            OnButtonClicked(mainActivity, buttonId);
        }

        /// <summary>
        /// Writes the device default start view height, start view width and tile width into the
        /// launcher settings.
        /// </summary>
        private void ResetToDefaultButton_Click(object sender, EventArgs e)
        {
            LauncherSettings launcherSettings = mainActivity.LauncherSettings;
            launcherSettings.SetStartViewHeight(mainActivity.DeviceConstants.StartViewDefaultHeight);
            launcherSettings.SetStartViewWidth(mainActivity.DeviceConstants.StartViewDefaultWidth);
            launcherSettings.SetTileWidth(mainActivity.DeviceConstants.TileControlTileWidth);
        }

        /// <summary>
        /// Maps each arrow id to one call on the resizable control; any other id does nothing.
        /// </summary>
        private void OnButtonClicked(MainActivity mainActivity, int buttonId)
        {
            LauncherSettings launcherSettings = this.mainActivity.LauncherSettings;
            switch (buttonId)
            {
                case UpButtonId:
                    resizableControl.OnPressUpArrow();
                    break;
                case DownButtonId:
                    resizableControl.OnPressDownArrow();
                    break;
                case LeftButtonId:
                    resizableControl.OnPressLeftArrow();
                    break;
                case RightButtonId:
                    resizableControl.OnPressRightArrow();
                    break;
            }
        }

        /// <summary>
        /// Pairs with the OnDialogLaunch call in Initialize.
        /// </summary>
        public void OnDialogDismiss()
        {
            resizableControl.OnDialogDismiss();
        }
    }
}
