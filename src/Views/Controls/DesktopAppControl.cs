/*
 * Places an app icon or a hosted widget on a grid-based desktop page and turns raw touch events
 * into dragging, clicking, double-clicking and long-clicking. The grid and span properties turn
 * cell indices into pixel position and size using the cell dimensions from DesktopViewReference,
 * so that reference must be set before Initialize assigns them. A Down event records the position
 * and time and schedules the long-click callback. Move events drag the control freely. Up either
 * snaps the control to the nearest free cell and saves it, or treats the gesture as a click. The
 * resize dialog drives the arrow handlers, which grow spans only where the desktop reports free
 * space.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Widgets;
using Com.TalmeRex.Launcher.WinX.Utility;
using AndroidX.Fragment.App;
using Android.Content.Res;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    /// <summary>
    /// Touch handling is attached to the inner app layout for icons and to the whole control for
    /// widgets (see SetCustomConfiguration).
    /// </summary>
    public class DesktopAppControl : DesktopAppControlBase, View.IOnTouchListener, IResizableControl
    {
        private static readonly string TAG = typeof(DesktopAppControl).Name;
        /// <summary>
        /// Time of the last Down event. OnUp compares it with the long-click threshold to tell a
        /// click from a hold, and OnLongClick uses it to confirm a long click.
        /// </summary>
        private DateTime timeOfClickingDown;
        /// <summary>
        /// True from Down until Up. OnLongClick refuses to fire when the delayed callback arrives
        /// after the finger has lifted.
        /// </summary>
        private bool touchDownHappened;
        /// <summary>
        /// Screen position at Down. The distance from here to later positions decides whether a
        /// gesture counts as motion.
        /// </summary>
        private Point rawLocationAtDown;
        private bool isMoving;
        protected Handler handler;
        protected System.Action runnable;
        /// <summary>
        /// Last raw cursor position seen by Move. It is null until the first Move of a gesture, so
        /// that call only records a starting point and moves nothing.
        /// </summary>
        private int? oldCurserX;
        private int? oldCurserY;
        private FrameLayout widgetFramelayout;
        private int gridX;
        private int gridY;
        private int spanY;
        private int spanX;
        /// <summary>
        /// Latest raw position during a drag, or null when no Move has happened since the last Up.
        /// OnLongClick passes it to IsQualifiedForMotion.
        /// </summary>
        private Android.Graphics.Point rawLocationDuringMove;
        /// <summary>
        /// Time of the previous single click when double-click is enabled. It is set to
        /// DateTime.MinValue after a double click, so a third tap starts a new pair.
        /// </summary>
        private DateTime clickTime;

        public DesktopAppControl(Context context) : base(context)
        {
        }

        public DesktopAppControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DesktopAppControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected DesktopAppControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public View WidgetHostView { get; private set; }

        public int DesktopId { get; set; }

        public DesktopView DesktopViewReference { get; set; }

        /// <summary>
        /// Resizing happens in whole cells, and OnResetSize has an empty body to match
        /// SupportsResettingSize being false.
        /// </summary>
        public bool SupportSmoothResize => false;

        public bool IsWidthChangeable => true;

        public bool SupportsResettingSize => false;

        public int GridX
        {
            get
            {
                return gridX;
            }
            set
            {
                // A column past the grid is clamped to the last column, and the clamped value is
                // saved at once. For example, with 6 columns a stored 8 becomes 5. Only the upper
                // bound is checked.
                if (mainActivity.LauncherSettings.CellsCountX <= value)
                {
                    value = mainActivity.LauncherSettings.CellsCountX - 1;
                    gridX = value;
                    // PersistToLocalStorage reads GridX, which already returns the clamped gridX
                    // at this point.
                    PersistToLocalStorage();
                }

                gridX = value;
                // Pixel position is the column times the cell width. For example, column 3 with
                // 120-pixel cells puts the control at X 360.
                int changedX = DesktopViewReference.GetCellWidth() * value;
                this.SetX(changedX);
            }
        }

        public int GridY
        {
            get
            {
                return gridY;
            }
            set
            {
                // Same clamping and saving as GridX, using the row count and cell height.
                if (mainActivity.LauncherSettings.CellsCountY <= value)
                {
                    value = mainActivity.LauncherSettings.CellsCountY - 1;
                    gridY = value;
                    PersistToLocalStorage();
                }

                gridY = value;
                int changedY = DesktopViewReference.GetCellHeight() * value;
                this.SetY(changedY);
            }
        }

        public virtual int SpanX
        {
            get
            {
                return spanX;
            }
            set
            {
                // Any span below 1, including 0 or negative values, becomes 1.
                spanX = Math.Max(1, value);
                int baseWidth = DesktopViewReference.GetCellWidth();
                int width = SpanX * baseWidth;

                this.LayoutParameters.Width = width;
                RequestLayout();

                // With the label under the icon, the label may use the full width. Side by side,
                // it loses the icon size and the margin; for example, 240 - 8 - 96 leaves 136
                // pixels.
                if (Orientation == Android.Widget.Orientation.Vertical)
                {
                    labelTextView.SetMaxWidth(width);
                }
                else
                {
                    int textViewWidth = width - mainActivity.DeviceConstants.ControlMargin - mainActivity.LauncherSettings.DesktopAppSize;
                    labelTextView.SetMaxWidth(textViewWidth);
                }
            }
        }

        public int SpanY
        {
            get
            {
                return spanY;
            }
            set
            {
                spanY = Math.Max(1, value);
                // Only widgets take their height from SpanY. Icon controls keep their existing
                // layout height.
                if (AppType == AppType.Widget)
                {
                    int baseHeight = DesktopViewReference.GetCellHeight();
                    this.LayoutParameters.Height = SpanY * baseHeight;
                    this.RequestLayout();
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0},DesktopId:{1}, GridX:{2}, GridY:{3}", base.ToString(), DesktopId, gridX, gridY);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Widgets use the normal view handling. Icons pass the event to the parent view's
            // OnTouchEvent and return its result.
            return AppType == AppType.Widget ? base.OnTouchEvent(e) : ((View)Parent).OnTouchEvent(e);
        }

        protected override void SetCustomConfiguration()
        {
            base.SetCustomConfiguration();
            if (AppType != AppType.Widget)
            {
                AppControlLayout.SetOnTouchListener(this);
            }
            else
            {
                this.SetOnTouchListener(this);
            }
        }

        /// <summary>
        /// Copies the placement from a DesktopApp and, for widgets, builds the hosted widget view.
        /// The Handler and long-click action are created last and must exist before OnTouch
        /// schedules anything.
        /// </summary>
        public override void Initialize(Data.App.App app, bool loadImage = true)
        {
            base.Initialize(app, loadImage);
            if (app is DesktopApp desktopApp)
            {
                DesktopId = desktopApp.DesktopId;
                // Assigned through the property setters, so pixel position and size are applied
                // and clamped immediately.
                GridX = desktopApp.GridX;
                GridY = desktopApp.GridY;
                SpanX = desktopApp.SpanX;
                SpanY = desktopApp.SpanY;
                if (AppType == AppType.Widget)
                {
                    // Widgets hide the icon controls and host the widget view in a full-size
                    // FrameLayout.
                    HideControls();
                    widgetFramelayout = new FrameLayout(mainActivity) { LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
                    this.AddView(widgetFramelayout);
                    LauncherAppWidgetHostView widgetView = mainActivity.AppWidgetHost.CreateView(desktopApp.PackageName);
                    if (widgetView != null)
                    {
                        // Both spans at 0 mark a widget that has never been sized. Its spans are
                        // derived from the provider's minimum size and written back to desktopApp,
                        // even though the setters above already raised the control's own spans to
                        // 1.
                        if (widgetView.AppWidgetInfo != null && desktopApp.SpanX == 0 && desktopApp.SpanY == 0)
                        {
                            int minWidth = widgetView.AppWidgetInfo.MinWidth;
                            int minHeight = widgetView.AppWidgetInfo.MinHeight;
                            // Cells are sized from the smaller of the usable width and the desktop
                            // height. For example, 1080 usable width, 1800 height and 6 columns
                            // give 180-pixel columns, so a 250-pixel minimum width yields
                            // 250/180+1 = 2 columns, capped at the column count.
                            int screenCellSize = Math.Min(DesktopViewReference.GetDesktopWidth() - DesktopViewReference.GetScreenBottomOffsets(), DesktopViewReference.GetDesktopHeight());
                            int desktopColCount = mainActivity.LauncherSettings.CellsCountX;
                            int desktopRowCount = mainActivity.LauncherSettings.CellsCountY;
                            int cellWidth = screenCellSize / desktopColCount;
                            int cellHeight = screenCellSize / desktopRowCount;
                            SpanX = desktopApp.SpanX = Math.Min(desktopColCount, (minWidth / cellWidth) + 1);
                            SpanY = desktopApp.SpanY = Math.Min(desktopRowCount, (minHeight / cellHeight) + 1);
                        }

                        WidgetHostView = widgetView;
                        // The host view keeps a back reference to this control.
                        widgetView.DesktopAppControl = this;
                        widgetFramelayout.AddView(WidgetHostView);
                    }
                }
            }

            // This Handler on the main looper runs the long-click action that OnTouch schedules at
            // Down.
            handler = new Handler(Looper.MainLooper);
            runnable = new System.Action(() => { OnTouchCallback(); });
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            switch (((PopupMenuItemControl)sender).ItemId)
            {
                case Resource.Id.Resize:
                    const string resizeDialogFragmentTag = "widgetResize_fragment";
                    var resizeControl = new ResizeControl(mainActivity);
                    var transparentDialogFragment = new TransparentDialogFragment(resizeControl);
                    // This control is passed to ResizeControl as the target of the resize dialog.
                    resizeControl.Initialize(mainActivity, transparentDialogFragment, this);
                    transparentDialogFragment.Show(mainActivity.SupportFragmentManager, resizeDialogFragmentTag);
                    break;
                case Resource.Id.MoveToNextDesktop:
                    // Moving to the next desktop is refused, with a toast, when this is the only
                    // app on its desktop.
                    if (DesktopViewReference.CountOfApps(DesktopId) > 1)
                    {
                        TryChangingDesktopId(DesktopId + 1, persistToStorage: true, incrementDesktopIdIfNeeded: true);

                        break;
                    }
                    else
                    {
                        Utilities.ShowToast(mainActivity, Resource.String.LastIcon_To_NextDesktop_ErrorMessage);
                        break;
                    }
                case Resource.Id.MoveToPreviousDesktop:
                    var isDesktopChanged = false;
                    // Desktop 0 has no predecessor. The same toast also covers a move that the
                    // desktop view rejects.
                    if (DesktopId > 0)
                    {
                        isDesktopChanged = TryChangingDesktopId(DesktopId - 1, persistToStorage: true, incrementDesktopIdIfNeeded: false);
                    }

                    if (!isDesktopChanged)
                    {
                        Utilities.ShowToast(mainActivity, Resource.String.FirstIcon_To_PreviousDesktop_ErrorMessage);
                    }

                    break;
                default:
                    base.OnMenuItemClick(sender, e);
                    break;
            }
        }

        private bool TryChangingDesktopId(int newDesktopId, bool persistToStorage = true, bool incrementDesktopIdIfNeeded = false)
        {
            var oldId = DesktopId;
            // Short-circuits to false without asking the desktop view when the id is unchanged.
            // Otherwise the desktop view decides on the move and performs it.
            var isChanged = oldId != newDesktopId && DesktopViewReference.TryUpdateAppDesktopId(this, oldId, newDesktopId, persistToStorage, incrementDesktopIdIfNeeded);
            return isChanged;
        }

        protected override void PersistToLocalStorage()
        {
            // Saves the current label, cell, spans, desktop, parent and secure flag together.
            mainActivity.AppService.UpdateDesktopAppLocationToLocalStorage(Label, this, GridX, GridY, SpanX, SpanY, DesktopId, ParentId, IsSecure);
        }

        public override void SetAppSize(int size)
        {
            base.SetAppSize(size);
            // Reassigning SpanX recomputes the label's maximum width, which depends on the app
            // size in horizontal layout.
            SpanX = spanX;
        }
                
        /// <summary>
        /// Handles Down, Move and Up; other actions fall through to the final return. Icons return
        /// true to consume the event. Widgets return false, so the view's own touch handling still
        /// runs.
        /// </summary>
        public virtual bool OnTouch(View v, MotionEvent e)
        {
            int currTouchX = (int)e.RawX;
            int currTouchY = (int)e.RawY;

            switch (e.Action)
            {
                case MotionEventActions.Move:
                    rawLocationDuringMove = new Point(currTouchX, currTouchY);
                    Android.Util.Log.Debug(TAG, $"Inside OnTouch: Move motion detected, rawLocationDuringMove: {rawLocationDuringMove}");
                    // A move drags the control only when CanAppBeMovedWithTouch is already true.
                    // The first such event enters move mode and shows the grid marks.
                    if (CanAppBeMovedWithTouch)
                    {
                        if (!isMoving)
                        {
                            isMoving = true;
                            EnableMoveMode();
                            DesktopViewReference.ChangeGridMarksVisibility(true);
                        }

                        // Drags without snapping or saving; the final cell is settled on Up.
                        Move(currTouchX, currTouchY, snap: false, persistToLocalStorage: false);

                        // Once the finger has travelled past the device's motion threshold, any
                        // open context menu is closed.
                        if (Utilities.IsQualifiedForMotion(rawLocationAtDown, rawLocationDuringMove, mainActivity.DeviceConstants.DistanceThresholdForAppMotion))
                        {
                            if (menu != null)
                            {
                                menu.DismissMenu();
                                menu = null;
                            }
                        }
                    }

                    break;
                case MotionEventActions.Down:
                    rawLocationAtDown = new Point(currTouchX, currTouchY);
                    Android.Util.Log.Debug(TAG, $"Inside OnTouch: Down motion detected, rawLocationAtDown: {rawLocationAtDown}");
                    timeOfClickingDown = DateTime.Now;
                    touchDownHappened = true;
                    // Schedules OnTouchCallback after the long-click threshold. OnLongClick
                    // re-checks the gesture state when it fires.
                    Utilities.TriggerRunnableAfterDelay(ref handler, runnable, respondAfterMilliSeconds: Constants.DurationThresholdForLongClickInMilliSeconds);
                    break;
                case MotionEventActions.Up:
                    return OnUp(currTouchX, currTouchY, v);
            }

            return AppType != AppType.Widget;
        }

        /// <summary>
        /// Ends a gesture by leaving move mode and clearing the desktop's MovingAppControl. The
        /// gesture then counts as a move if it travelled past the threshold, or as a click if
        /// released within the long-click time. A longer hold without motion does nothing here.
        /// </summary>
        private bool OnUp(int currX, int currY, View v)
        {
            touchDownHappened = false;
            CancelMoveMode();
            Point rawLocationDuringUp = new Point(currX, currY);
            Android.Util.Log.Debug(TAG, $"Inside OnTouch: Up motion detected, rawLocationDuringUp: {rawLocationDuringUp}");
            DesktopViewReference.MovingAppControl = null;

            // This is a move
            if (Utilities.IsQualifiedForMotion(rawLocationAtDown, rawLocationDuringUp, mainActivity.DeviceConstants.DistanceThresholdForAppMotion))
            {
                // Snaps the control to the nearest cell and saves it if the desktop accepts the
                // spot.
                Move(currX, currY, true, true);
            }
            // This is a click
            else if (Utilities.IsTimeWithinThreshold(timeOfClickingDown, Constants.DurationThresholdForLongClickInMilliSeconds, isUtc: false))
            {
                if (AppType != AppType.Widget)
                {
                    OnClick(v);
                }
                else
                {
                    // Widget taps return false so the view's own handling processes them.
                    return false;
                }
            }

            // Clearing the cursor means the next gesture's first Move only records a starting
            // point.
            oldCurserX = null;
            oldCurserY = null;
            rawLocationDuringMove = null;
            return true;
        }

        private void OnTouchCallback()
        {
            // A widget uses its label view as the long-click target, and an icon uses its icon
            // view.
            if (AppType == AppType.Widget)
            {
                OnLongClick(labelTextView);
            }
            else
            {
                OnLongClick(IconView);
            }
        }

        protected override void CustomMenuSetup()
        {
            // Hides entries that cannot apply: previous desktop on desktop 0, next desktop when
            // this is the only app, app-only actions for widgets, and resize for icons.
            if (DesktopId <= 0)
            {
                menu.HideMenuItem(Resource.Id.MoveToPreviousDesktop);
            }

            if (DesktopViewReference.CountOfApps(DesktopId) <= 1)
            {
                menu.HideMenuItem(Resource.Id.MoveToNextDesktop);
            }

            if (AppType == AppType.Widget)
            {
                menu.HideMenuItem(Resource.Id.Launch);
                menu.HideMenuItem(Resource.Id.Uninstall);
                menu.HideMenuItem(Resource.Id.Edit);
                menu.HideMenuItem(Resource.Id.EditName);
                menu.HideMenuItem(Resource.Id.OpenFolderLocation);
                menu.HideMenuItem(Resource.Id.MoveToSecureFolder);
                menu.HideMenuItem(Resource.Id.RemoveFromSecureFolder);
                menu.UnhideMenuItem(Resource.Id.Delete);
            }
            else
            {
                menu.HideMenuItem(Resource.Id.Resize);
            }
        }

        public void ChangeOrientation(Android.Content.Res.Orientation orientation)
        {
            // KeepLabelAlwaysBelowIcon forces a vertical layout with portrait label gravity,
            // whatever the device orientation.
            if (mainActivity.LauncherSettings.KeepLabelAlwaysBelowIcon)
            {
                Orientation = Android.Widget.Orientation.Vertical;
                SetTextViewGravity(Android.Content.Res.Orientation.Portrait);
            }
            else
            {
                Orientation = orientation == Android.Content.Res.Orientation.Landscape ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal;
                Orientation = orientation == Android.Content.Res.Orientation.Landscape ? Android.Widget.Orientation.Horizontal : Android.Widget.Orientation.Vertical;
                SetTextViewGravity(orientation);
            }

            // Reassigning each property to itself recomputes pixel position, size and label width
            // from the current cell dimensions.
            GridX = GridX;
            GridY = GridY;
            SpanX = SpanX;
            SpanY = SpanY;
            if (AppType == AppType.Widget && WidgetHostView != null)
            {
                WidgetHostView.RefreshDrawableState();
            }
        }

        public override void OnClick(View v)
        {
            // A null view, as passed by CompleteUnfinishedMove, does nothing.
            if (v != null)
            {
                // With double-click disabled, a single click launches at once.
                if (!mainActivity.LauncherSettings.EnableDoubleClick)
                {
                    ExecuteOnDoubleClick(v);
                    return;
                }

                // A click within 600 ms of the previous one launches the app. A slower click only
                // records its time and moves focus from the focused view to this control.
                if (Utilities.IsTimeWithinThreshold(clickTime, 600, false))
                {

                    clickTime = DateTime.MinValue;
                    ExecuteOnDoubleClick(v);
                }
                else
                {
                    clickTime = DateTime.Now;
                    Utilities.OnFocusChange(Utilities.InFocusView, new View.FocusChangeEventArgs(false), true);
                    Utilities.OnFocusChange(this, new View.FocusChangeEventArgs(true), true);
                }
            }
        }

        /// <summary>
        /// Runs the base click action and, for widgets, also clicks the hosted view.
        /// </summary>
        private void ExecuteOnDoubleClick(View v)
        {
            base.OnClick(v);
            if (AppType == AppType.Widget)
            {
                WidgetHostView.PerformClick();
            }
        }

        protected virtual void Move(int newRawX, int newRawY, bool snap, bool persistToLocalStorage)
        {
            // The control moves by the finger's change since the last call. For example, a finger
            // going from 500 to 530 moves a control at X 200 to 230.
            if (oldCurserX != null && oldCurserY != null)
            {
                // Adding oldCurserX/oldCurserY as we want the app to move proportional to the distance of fingure motion.
                int newX = (newRawX - (int)oldCurserX) + (int)this.GetX();
                int newY = (newRawY - (int)oldCurserY) + (int)this.GetY();

                SetNewAppPosition(newX, newY, snap, persistToLocalStorage);
            }

            oldCurserX = newRawX;
            oldCurserY = newRawY;
        }

        /// <summary>
        /// Resets isMoving, then hands off to the base long click only if the desktop is not
        /// scrolling, the finger is still down, the long-click threshold has passed since Down, and
        /// the finger has not travelled past the motion threshold. Otherwise it returns false.
        /// </summary>
        public override bool OnLongClick(View v)
        {
            isMoving = false;
            bool isQualifiedforLongClick = !Utilities.IsTimeWithinThreshold(timeOfClickingDown, Constants.DurationThresholdForLongClickInMilliSeconds, false);
            bool isItASwipe = Utilities.IsQualifiedForMotion(rawLocationAtDown, rawLocationDuringMove, mainActivity.DeviceConstants.DistanceThresholdForAppMotion);
            Android.Util.Log.Debug(TAG, $"isItASwipe: {isItASwipe}, rawLocationAtDown: {rawLocationAtDown} rawLocationDuringMove: {rawLocationDuringMove}");
            if (!DesktopViewReference.IsInScrollMode() && touchDownHappened && isQualifiedforLongClick && !isItASwipe)
            {
                Android.Util.Log.Debug(TAG, $"Triggering long click. touchDownHappened{touchDownHappened},isQualifiedforLongClick:{isQualifiedforLongClick}, isItASwipe:{isItASwipe}");
                return base.OnLongClick(v);
            }

            return false;
        }

        private void SetNewAppPosition(int rawX, int rawY, bool snap, bool persistToLocalStorage)
        {
            var isValidMove = true;
            // Move it smoothly, without snapping it to any of the grids.
            if (!snap)
            {
                this.SetX(rawX);
                this.SetY(rawY);
            }
            else // Move it to its nearest available grid.
            {
                int cellWidth = DesktopViewReference.GetCellWidth();
                int cellHeight = DesktopViewReference.GetCellHeight();
                // Adding halfHeight so that the new occupying cell will be the nearest, not the one we are in.
                rawX += cellWidth / 2;
                rawY += cellHeight / 2;
                int newGridXForCurrentControl = rawX / cellWidth;
                int newGridYForCurrentControl = rawY / cellHeight;
                // The desktop view checks the target cell area and places the control there. A
                // false result leaves storage untouched.
                isValidMove = DesktopViewReference.ValidateSurrpoundingLocationsForEmptySpaceAndSetIt(this,
                                                                                        newGridXForCurrentControl,
                                                                                        newGridYForCurrentControl);
            }

            // Smooth moves are always valid, so whether they are saved depends only on the flag.
            if (persistToLocalStorage && isValidMove)
            {
                PersistToLocalStorage();
            }
        }

        /// <summary>
        /// Marks this control as the desktop's moving control and tints its background.
        /// </summary>
        private void EnableMoveMode()
        {
            isMoving = true;
            CanAppBeMovedWithTouch = true;
            this.SetBackgroundColor(ThemeUtilities.UnpressedButtonColor);
            DesktopViewReference.MovingAppControl = this;
        }

        /// <summary>
        /// Resets the flags, background and grid marks. MovingAppControl is cleared by OnUp, not
        /// here.
        /// </summary>
        public void CancelMoveMode()
        {
            isMoving = false;
            CanAppBeMovedWithTouch = false;
            this.SetBackgroundColor(Color.Transparent);
            DesktopViewReference.ChangeGridMarksVisibility(false);
        }

        public void CompleteUnfinishedMove()
        {
            // Finishes a drag at the last recorded cursor, or at (0,0) if none was recorded.
            // Passing no view means no click runs.
            OnUp(oldCurserX == null ? 0 : (int)oldCurserX, oldCurserY == null ? 0 : (int)oldCurserY, null);
        }

        private void IncreaseWidgetWidth()
        {
            // Width grows only if the desktop reports the wider rectangle at the current cell as
            // available.
            if (DesktopViewReference.IsRectangularSpaceAvailable(gridX, gridY, spanX + 1, spanY, DesktopId, this, out _))
            {
                SpanX = (SpanX + 1);
                PersistToLocalStorage();
            }
        }

        private void DecreaseWidgetWidth()
        {
            // Shrinking needs no space check; the SpanX setter keeps the width at one cell or
            // more.
            SpanX = SpanX - 1;
            PersistToLocalStorage();
        }

        private void DecreaseWidgetHeight()
        {
            // The SpanY setter keeps the height at one cell or more.
            SpanY -= 1;
            PersistToLocalStorage();
        }

        private void IncreaseWidgetHeight()
        {
            if (DesktopViewReference.IsRectangularSpaceAvailable(gridX, gridY, spanX, spanY + 1, DesktopId, this, out _))
            {
                SpanY += 1;
                PersistToLocalStorage();
            }
        }

        public void OnDialogLaunch()
        {
            // Tints the control while the resize dialog is open, and OnDialogDismiss clears the
            // tint.
            this.SetBackgroundColor(ThemeUtilities.UnpressedButtonColor);
        }

        public void OnDialogDismiss()
        {
            this.SetBackgroundColor(Color.Transparent);
        }

        public void OnPressUpArrow()
        {
            // Up and down change the height; left and right change the width.
            DecreaseWidgetHeight();
        }

        public void OnPressDownArrow()
        {
            IncreaseWidgetHeight();
        }

        public void OnPressLeftArrow()
        {
            DecreaseWidgetWidth();
        }

        public void OnPressRightArrow()
        {
            IncreaseWidgetWidth();
        }

        public void OnResetSize()
        { }
    }
}
