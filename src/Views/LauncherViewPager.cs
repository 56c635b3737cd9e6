/*
 * Extends ViewPager for the desktop and turns touches into long presses, double taps and vertical
 * swipes. A Down event records the position and time and schedules a callback after the long-click
 * threshold. Move events update the current position, and Up clears the pressed flag. When the
 * callback fires, it reads these fields to choose a long click, a tap or a swipe, so taps and
 * swipes are judged at that moment rather than at Up. Both run on the main looper. The adapter is
 * cast to DesktopView.DesktopPagerAdapter; a failed cast is swallowed.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
	class LauncherViewPager : ViewPager
	{
		MainActivity mainActivity;
		protected Handler handler;
		protected Action runnable;
		/// <summary>
		/// These are raw screen coordinates from the Down event.
		/// </summary>
		Point locationBeforeMove;
		DateTime timeOfClickingDown;
		bool moveHappened = false;
		bool touchDownHappened = false;
		Point locationDuringMove;
		/// <summary>
		/// MinValue means there is no pending first tap.
		/// </summary>
		DateTime tapTime = DateTime.MinValue;

		public LauncherViewPager(Context context) : base(context)
		{
			Initialize(context);
		}
		public LauncherViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(context);
		}
		/// <summary>
		/// The JNI constructor skips Initialize, so mainActivity and handler stay unset.
		/// </summary>
		protected LauncherViewPager(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		void Initialize(Context context)
		{
			mainActivity = (MainActivity)context;
			locationBeforeMove = new Point(0, 0);
			// Binding to the main looper runs the delayed callback on the UI thread.
			handler = new Handler(Looper.MainLooper);
			runnable = delegate
			{
				OnTouchCallback();
			};

			mainActivity.KeyboardService.MouseRightClicked += MainActivity_MouseRightClicked;
			base.Hover += Utilities.OnViewHoverNoColorChange;
		}

		void MainActivity_MouseRightClicked(object sender, EventArgs e)
		{
			try
			{
				var view = Utilities.InFocusView;
				// This acts only when this pager holds focus. The menu opens at a quarter of the
				// desktop size; for example, 1080x1920 gives (270, 480).
				if (view != null && view == this)
				{
					Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out _, false);
					var desktopView = ((DesktopView.DesktopPagerAdapter)Adapter).DesktopView;
					Point location = new Point(desktopView.GetDesktopWidth() / 4, desktopView.GetDesktopHeight() / 4);
					desktopView.OnLongClick(location);
				}
			}
			catch { }
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			// While an app control can be dragged, the pager does not intercept, so the drag
			// reaches the child.
			if (DesktopAppControlBase.CanAppBeMovedWithTouch)
			{
				return false;
			}
			try
			{
				return base.OnInterceptTouchEvent(ev);
			}
			catch { return false; }
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Down:
					// Each new press resets the drag flag, so the pager handles touches again
					// until something else sets the flag.
					DesktopAppControlBase.CanAppBeMovedWithTouch = false;
					locationBeforeMove = new Point((int)e.RawX, (int)e.RawY);
					locationDuringMove = locationBeforeMove;
					timeOfClickingDown = DateTime.Now;
					moveHappened = false;
					touchDownHappened = true;
					// The callback fires once per press after the threshold, whether or not the
					// finger is still down.
					Utilities.TriggerRunnableAfterDelay(ref handler, runnable, Constants.DurationThresholdForLongClickInMilliSeconds);
					break;

				case MotionEventActions.Move:
					moveHappened = true;
					locationDuringMove = new Point((int)e.RawX, (int)e.RawY);
					break;

				case MotionEventActions.Up:
					touchDownHappened = false;
					break;

				default:
					break;
			}

			// OnClick runs for every event passed to the base, not only for Down.
			if (!DesktopAppControlBase.CanAppBeMovedWithTouch)
			{
				try
				{
					OnClick();
					return base.OnTouchEvent(e);
				}
				catch { }
			}

			return false;
		}

		public void OnClick()
		{
			try
			{
				Utilities.UpdateDynamicViewsVisibility((MainActivity)Context, null, out _, false);
				var desktopView = ((DesktopView.DesktopPagerAdapter)Adapter).DesktopView;

				if (desktopView?.MovingAppControl != null)
				{
					desktopView.MovingAppControl.CompleteUnfinishedMove();
				}
			}
			catch { }
		}
		void OnTouchCallback()
		{
			try
			{
				if (Adapter == null)
					return;

				// Together with the pressed flag, a press that is still held past the threshold
				// without a qualifying move becomes a long click at the Down position.
				bool tooLongSincePress = !Utilities.IsTimeWithinThreshold(timeOfClickingDown, Constants.DurationThresholdForLongClickInMilliSeconds, false);
				bool longEnoughMove = moveHappened && Utilities.IsQualifiedForMotion(locationBeforeMove, locationDuringMove, mainActivity.DeviceConstants.DistanceThresholdForAppMotion);

				if (touchDownHappened && tooLongSincePress && !longEnoughMove)
				{
					((DesktopView.DesktopPagerAdapter)Adapter).DesktopView.OnLongClick(locationBeforeMove);
				}
				else
				{
					// A released press or a real move falls through to swipe and tap detection.
					EvaluateSwipeUpOrDownOrClick();
				}
			}
			catch { }
		}

		void OnTap()
		{
			// Taps are timed when the callback fires, which is a fixed delay after each Down. The
			// gap between two Downs therefore decides a double tap: at 0 ms and 400 ms it counts,
			// at 0 ms and 700 ms it does not.
			if(Utilities.IsTimeWithinThreshold(tapTime, 600, false))
			{
				// Second tap came within .6 seconds of the first one
				tapTime = DateTime.MinValue;
				ExecuteOnDoubleClick();
				return;
			}
			else
			{
				// Don't have a tap before. Mark this as a starting point
				tapTime = DateTime.Now;
			}
		}

		void ExecuteOnDoubleClick()
		{
			// Locking needs both gestures and the double-tap lock setting on.
			if(mainActivity.LauncherSettings.EnableGestures && mainActivity.LauncherSettings.LockDeviceOnDoubleTap)
			{
				mainActivity.DeviceAdminService.LockDevice();
			}
		}
		void EvaluateSwipeUpOrDownOrClick()
		{
			// With gestures off, this returns before tap detection, so double tap is disabled too.
			if (locationDuringMove == null || locationBeforeMove == null || !mainActivity.LauncherSettings.EnableGestures || Adapter == null)
			{
				return;
			}

			var desktopView = ((DesktopView.DesktopPagerAdapter)Adapter).DesktopView;
			if (desktopView == null)
			{
				return;
			}

			int desktopWidth = desktopView.GetDesktopWidth();

			int deltaX = locationDuringMove.X - locationBeforeMove.X;
			// The side is decided from where the touch started, relative to half the desktop
			// width.
			bool fromLeft = locationBeforeMove.X < desktopWidth / 2;
			int deltaY = locationDuringMove.Y - locationBeforeMove.Y;

			int threshold = mainActivity.DeviceConstants.MinDistanceToTriggerMove;

			// Treat it as a click if we didn't move that much
			if (Math.Abs(deltaX) < threshold && Math.Abs(deltaY) < threshold)
			{
				OnTap();
				return;
			}

			// Check if our movement is mostly vertical and on one side of the screen
			if (Math.Abs(deltaY) > 3 * Math.Abs(deltaX))
			{
				if (deltaY < 0)
				{
					if (fromLeft)
					{
						mainActivity.KeyboardService.OnSwipeUpFromLeft();
					}
					else
					{
						mainActivity.KeyboardService.OnSwipeUpFromRight();
					}
				}
				else
				{
					// A swipe down is handled the same way from either side. A mostly horizontal
					// move past the threshold does nothing here.
					mainActivity.KeyboardService.OnSwipeDown();
				}
			}
		}
	}
}
