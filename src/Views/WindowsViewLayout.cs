namespace Com.TalmeRex.Launcher.WinX.Views
{
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Com.TalmeRex.Launcher.WinX.Data;
    using Com.TalmeRex.Launcher.WinX.Utility;
    using Com.TalmeRex.Launcher.WinX.Views.Controls;
    using JoanZapata.XamarinIconify.Widget;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// The WindowsViewLayout class is a custom layout for a Relative Layout in an Android Windows view.
    /// </summary>
    /// <seealso cref="Android.Widget.RelativeLayout" />
    public class WindowsViewLayout : RelativeLayout
    {
        /// <summary>
        /// The resize marker identifier
        /// </summary>
        private const int ResizeMarkerId = 0;

        /// <summary>
        /// The move marker identifier
        /// </summary>
        private const int MoveMarkerId = 1;

        /// <summary>
        /// The align top left identifier
        /// </summary>
        private const int AlignTopLeftId = 2;

        /// <summary>
        /// The align left identifier
        /// </summary>
        private const int AlignLeftId = 3;

        /// <summary>
        /// The align bottom left identifier
        /// </summary>
        private const int AlignBottomLeftId = 4;

        /// <summary>
        /// The align bottom identifier
        /// </summary>
        private const int AlignBottomId = 5;

        /// <summary>
        /// The align bottom right identifier
        /// </summary>
        private const int AlignBottomRightId = 6;

        /// <summary>
        /// The align right identifier
        /// </summary>
        private const int AlignRightId = 7;

        /// <summary>
        /// The align top right identifier
        /// </summary>
        private const int AlignTopRightId = 8;

        /// <summary>
        /// The align top identifier
        /// </summary>
        private const int AlignTopId = 9;

        /// <summary>
        /// The align center identifier
        /// </summary>
        private const int AlignCenterId = 10;

        /// <summary>
        /// The child view
        /// </summary>
        private View childView;

        /// <summary>
        /// The window logo
        /// </summary>
        private IconTextView windowLogo;

        /// <summary>
        /// The compress expand button
        /// </summary>
        private IconTextView compressExpandButton;

        /// <summary>
        /// The minimize button
        /// </summary>
        private IconTextView minimizeButton;

        /// <summary>
        /// The close button
        /// </summary>
        private IconTextView closeButton;

        /// <summary>
        /// The options button
        /// </summary>
        private IconTextView optionsButton;

        /// <summary>
        /// The header bar
        /// </summary>
        private LinearLayout headerBar;

        /// <summary>
        /// The window space
        /// </summary>
        private LinearLayout windowSpace;

        /// <summary>
        /// The main activity
        /// </summary>
        private MainActivity mainActivity;

        /// <summary>
        /// The old curser x
        /// </summary>
        private int? oldCurserX;

        /// <summary>
        /// The old curser y
        /// </summary>
        private int? oldCurserY;

        /// <summary>
        /// The existing touch location
        /// </summary>
        private WindowTouchIntent existingTouchLocation;

        /// <summary>
        /// The window alignment data list
        /// </summary>
        private IList<WindowAlignmentData> windowAlignmentDataList;

        /// <summary>
        /// The marker identifier to marker view dictionary
        /// </summary>
        private Dictionary<int, RoundedIcon> markerIdToMarkerViewDictionary;

        /// <summary>
        /// The left side view
        /// </summary>
        private HorizontalScrollView leftSideView;

        /// <summary>
        /// The old location
        /// </summary>
        private WindowViewLocation oldLocation = WindowViewLocation.Default(WindowLocation.Center);

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsViewLayout"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public WindowsViewLayout(Context context) : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsViewLayout"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        public WindowsViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsViewLayout"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        /// <param name="defStyleAttr">The definit style attribute.</param>
        public WindowsViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsViewLayout"/> class.
        /// </summary>
        /// <param name="javaReference">The java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected WindowsViewLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Occurs when [window resized].
        /// </summary>
        public event EventHandler WindowResized;

        /// <summary>
        /// Gets or sets the start position.
        /// </summary>
        /// <value>
        /// The start position.
        /// </value>
        public Point StartPosition { get; private set; }

        /// <summary>
        /// Gets or sets the end position.
        /// </summary>
        /// <value>
        /// The end position.
        /// </value>
        public Point EndPosition { get; private set; }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public int Width => EndPosition.X - StartPosition.X;

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public int Height => (EndPosition.Y - StartPosition.Y) - 20;

        /// <summary>
        /// Gets the type of the window.
        /// </summary>
        /// <value>
        /// The type of the window.
        /// </value>
        public string WindowType { get; private set; }

        /// <summary>
        /// Gets the child window.
        /// </summary>
        /// <value>
        /// The child window.
        /// </value>
        public IWindow ChildWindow => this.childView as IWindow;

        /// <summary>
        /// Gets or sets the peg view.
        /// </summary>
        /// <value>
        /// The peg view.
        /// </value>
        public WindowPegControl PegView { get; set; }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public string Icon { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the current location.
        /// </summary>
        /// <value>
        /// The current location.
        /// </value>
        private WindowViewLocation CurrentLocation { get; set; }

        /// <summary>
        /// Gets or sets the old location.
        /// </summary>
        /// <value>
        /// The old location.
        /// </value>
        private WindowViewLocation OldLocation
        {
            get
            {
                return this.oldLocation;
            }

            set
            {
                // A null assignment is ignored, so OldLocation is never null and keeps its
                // previous value; restore paths can read it without a null check.
                if (value != null)
                {
                    this.oldLocation = value;
                }
            }
        }

        /// <summary>
        /// Sets the window logo.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <param name="name">The name.</param>
        public void SetWindowLogo(string icon, string name)
        {
            if (!string.IsNullOrEmpty(icon))
            {
                this.Icon = icon;
            }

            this.Name = name;
            this.windowLogo.Text = $"{this.Icon} {name}";
            if (this.PegView != null)
            {
                this.PegView.UpdateIcon(icon, name);
            }
        }

        /// <summary>
        /// Res the orient window.
        /// </summary>
        public void ReOrientWindow()
        {
            WindowViewLocation old = this.CurrentLocation;
            WindowViewLocation previous = this.OldLocation;
            // Switching to FreeFlow first makes CurrentLocation differ from the saved location, so
            // the second call does not hit the equality early return and actually re-applies the
            // layout for the current desktop size.
            this.SetLocation(this.CurrentLocation.CloneAndUpdate(WindowLocation.FreeFlow), true);
            this.SetLocation(old, true);
            this.OldLocation = previous;
        }

        /// <summary>
        /// Sets the location.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetLocation(WindowLocation value)
        {
            this.SetLocation(WindowViewLocation.Default(value), true);
        }

        /// <summary>
        /// Sets the location.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="saveLocation">if set to <c>true</c> [save location].</param>
        public void SetLocation(WindowViewLocation value, bool saveLocation = true)
        {
            if (saveLocation)
            {
                this.ValidatePositionAndUpdateIfOutOfBound(value);
                this.mainActivity.LauncherSettings.SetWindowViewLocation(this.WindowType, value);
            }

            this.RemoveWindowAlignmentMarkers();

            // Markers are removed and the location is saved before this check, so repeating the
            // current location still clears markers and persists, but skips the layout and the
            // resize event.
            if (this.CurrentLocation == value)
            {
                return;
            }

            // The previous location is kept so the compress/expand button and the default case can
            // return to it; OldLocation ignores null, so the first call, with no current location
            // yet, leaves the initial Center default in place.
            this.OldLocation = this.CurrentLocation;
            this.CurrentLocation = value;

            int desktopWidth = this.mainActivity.WindowsManager.DesktopWidth;
            int desktopHeight = this.mainActivity.WindowsManager.DesktopHeight;

            if (this.CurrentLocation.WindowLocation == WindowLocation.FullScreen)
            {
                this.TrySetPosition(new Point(0, 0), new Point(desktopWidth, desktopHeight));
                this.compressExpandButton.Text = this.mainActivity.GetString(Resource.String.win10_top_bar_compress_icon);
            }
            else
            {
                this.compressExpandButton.Text = this.mainActivity.GetString(Resource.String.win10_top_bar_expand_icon);
                switch (this.CurrentLocation.WindowLocation)
                {
                    case WindowLocation.Center:
                        // Center uses the middle two thirds of the desktop: on a 1200 x 1800
                        // desktop this is (200, 300) to (1000, 1500).
                        this.TrySetPosition(new Point(desktopWidth / 6, desktopHeight / 6), new Point((desktopWidth * 5) / 6, (desktopHeight * 5) / 6));
                        break;

                    case WindowLocation.TopLeft:
                        this.TrySetPosition(new Point(0, 0), new Point(desktopWidth / 2, desktopHeight / 2));
                        break;

                    case WindowLocation.Top:
                        this.TrySetPosition(new Point(0, 0), new Point(desktopWidth, desktopHeight / 2));
                        break;

                    case WindowLocation.BottomLeft:
                        this.TrySetPosition(new Point(0, desktopHeight / 2), new Point(desktopWidth / 2, desktopHeight));
                        break;

                    case WindowLocation.Bottom:
                        this.TrySetPosition(new Point(0, desktopHeight / 2), new Point(desktopWidth, desktopHeight));
                        break;

                    case WindowLocation.TopRight:
                        this.TrySetPosition(new Point(desktopWidth / 2, 0), new Point(desktopWidth, desktopHeight / 2));
                        break;

                    case WindowLocation.BottomRight:
                        this.TrySetPosition(new Point(desktopWidth / 2, desktopHeight / 2), new Point(desktopWidth, desktopHeight));
                        break;

                    case WindowLocation.Left:
                        this.TrySetPosition(new Point(0, 0), new Point(desktopWidth / 2, desktopHeight));
                        break;

                    case WindowLocation.Right:
                        this.TrySetPosition(new Point(desktopWidth / 2, 0), new Point(desktopWidth, desktopHeight));
                        break;

                    case WindowLocation.FreeFlow:
                        this.TrySetPosition(this.CurrentLocation.StartPosition, this.CurrentLocation.EndPosition);
                        break;

                    default:
                        // Any location without a case of its own falls back to the previous
                        // bounds, and leaves the window where it is if those are missing.
                        if (this.OldLocation.StartPosition != null && this.OldLocation.EndPosition != null)
                        {
                            this.TrySetPosition(this.OldLocation.StartPosition, this.OldLocation.EndPosition);
                        }

                        break;
                }
            }

            // Raised on every location change, including full screen, so listeners can re-measure
            // the child content.
            this.InvokeResizedEvent();
        }

        /// <summary>
        /// Sets the window title.
        /// </summary>
        /// <param name="newTitle">The new title.</param>
        internal void SetWindowTitle(string newTitle)
        {
            this.SetWindowLogo(null, newTitle);
        }

        /// <summary>
        /// Validates the position and update if out of bound.
        /// </summary>
        /// <param name="value">The value.</param>
        private void ValidatePositionAndUpdateIfOutOfBound(WindowViewLocation value)
        {
            if (value.WindowLocation == WindowLocation.FreeFlow)
            {
                int windowWidth = this.mainActivity.WindowsManager.DesktopWidth;
                int windowHeight = this.mainActivity.WindowsManager.DesktopHeight;
                // The smallest window side is one and a half times AppMaxSize; with AppMaxSize 100
                // a free window is at least 150 wide and 150 high.
                int minSize = (int)(this.mainActivity.DeviceConstants.AppMaxSize * 1.5);
                Point startPosition = value.StartPosition;
                Point endPosition = value.EndPosition;

                // Clamp order matters: first keep the start inside the desktop, then pull it back
                // so a minimum-sized window still fits, then push the end out to at least the
                // minimum size. Example, desktop 1080 wide, minSize 150, start X 1000, end X 1020:
                // start X becomes 930 and end X becomes 1080.
                startPosition.X = Math.Max(0, startPosition.X);
                startPosition.Y = Math.Max(0, startPosition.Y);

                // When the desktop is narrower than minSize the upper bound is negative, and this
                // line can take the start below zero again.
                startPosition.X = Math.Min(startPosition.X, windowWidth - minSize);
                startPosition.Y = Math.Min(startPosition.Y, windowHeight - minSize);

                endPosition.X = Math.Max(startPosition.X + minSize, endPosition.X);
                endPosition.Y = Math.Max(startPosition.Y + minSize, endPosition.Y);

                // The clamped points are written back into the given location, so the caller's
                // object is changed and the clamped bounds are what gets saved.
                value.StartPosition = startPosition;
                value.EndPosition = endPosition;
            }
        }

        /// <summary>
        /// Tries the set position.
        /// </summary>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        /// <returns><c>true</c> if position has been set successfully, <c>false</c> otherwise.</returns>
        /// <exception cref="ArgumentNullException">
        /// startPosition
        /// or
        /// endPosition
        /// </exception>
        public bool TrySetPosition(Point startPosition, Point endPosition)
        {
            // Returns false and changes nothing when either point is null; the null-coalescing
            // throws below can never fire because of this guard.
            if (startPosition != null && endPosition != null)
            {
                this.StartPosition = startPosition ?? throw new ArgumentNullException(nameof(startPosition));
                this.EndPosition = endPosition ?? throw new ArgumentNullException(nameof(endPosition));

                // Size comes from the two corners; an end left of or above the start gives a
                // negative width or height.
                int width = endPosition.X - startPosition.X;
                int height = endPosition.Y - startPosition.Y;

                // The layout is pinned to the parent's top-left and placed with SetX/SetY, so the
                // translation alone decides where the window sits.
                var layout = new RelativeLayout.LayoutParams(width, height);
                layout.AddRule(LayoutRules.AlignParentLeft);
                layout.AddRule(LayoutRules.AlignParentTop);

                this.SetX(startPosition.X);
                this.SetY(startPosition.Y);

                this.LayoutParameters = layout;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Initializes the specified window type.
        /// </summary>
        /// <param name="windowType">Type of the window.</param>
        internal void Initialize(string windowType)
        {
            this.WindowType = windowType;
            // Initialize requires the context to be a MainActivity and must run after the layout
            // is inflated, because every child lookup below relies on it.
            this.mainActivity = (MainActivity)this.Context;

            this.windowSpace = this.FindViewById<LinearLayout>(Resource.Id.windowSpace);
            this.windowLogo = this.FindViewById<IconTextView>(Resource.Id.windowLogo);
            this.compressExpandButton = this.FindViewById<IconTextView>(Resource.Id.compressExpandButton);
            this.minimizeButton = this.FindViewById<IconTextView>(Resource.Id.minimizeButton);
            this.closeButton = this.FindViewById<IconTextView>(Resource.Id.closeButton);
            this.optionsButton = this.FindViewById<IconTextView>(Resource.Id.optionsButton);
            this.headerBar = this.FindViewById<LinearLayout>(Resource.Id.headerBar);

            Utilities.ConfigureAsyncButtonHandlers(this.compressExpandButton, this.mainActivity, null, this.OnCompressExpandButtonClick);
            Utilities.ConfigureAsyncButtonHandlers(this.closeButton, this.mainActivity, null, this.OnCloseButtonClick);
            Utilities.ConfigureAsyncButtonHandlers(this.minimizeButton, this.mainActivity, null, this.OnMinimizeButtonClickAsync);
            Utilities.ConfigureAsyncButtonHandlers(this.optionsButton, this.mainActivity, null, this.OnOptionsButtonClickAsync);

            this.leftSideView = this.FindViewById<HorizontalScrollView>(Resource.Id.leftSideView);
            this.leftSideView.Touch += this.WindowsViewLayout_Touch;
            this.Touch += this.WindowsViewLayout_Touch;

            // Setting up windows color first time
            this.WinXSettingsChanged();

            // Sscribe event for window color change
            this.mainActivity.LauncherSettings.TransparencyChanged += this.WinXSettingsChanged;
            // These handlers are removed in CloseView; a window closed another way stays
            // subscribed to the settings events.
            this.mainActivity.LauncherSettings.ThemeColorChanged += this.WinXSettingsChanged;
            this.mainActivity.LauncherSettings.LauncherStyleChanged += this.WinXSettingsChanged;
        }

        private void WinXSettingsChanged(object sender = null, EventArgs e = null)
        {
            // Legacy Windows 10 mode draws square corners; other styles use the device's wide
            // radius.
            int corner = this.mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : this.mainActivity.DeviceConstants.WideRadius;

            Utilities.SetRoundedViewColorAndRadius(this, ThemeUtilities.WindowColor, corner, ThemeUtilities.OutlineColor1);
            this.windowSpace.SetBackgroundColor(ThemeUtilities.WindowContentColor);
        }

        /// <summary>
        /// Windowses the view layout touch.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="View.TouchEventArgs"/> instance containing the event data.</param>
        private void WindowsViewLayout_Touch(object sender, View.TouchEventArgs e)
        {
            this.OnTouch(sender, e, false);
        }

        /// <summary>
        /// Called when [touch resize marker].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="View.TouchEventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        private void OnTouchResizeMarker(object sender, View.TouchEventArgs e)
        {
            this.OnTouch(sender, e, true);
        }

        /// <summary>
        /// Called when [touch].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="View.TouchEventArgs"/> instance containing the event data.</param>
        /// <param name="resizeMarkersTouched">if set to <c>true</c> [resize markers touched].</param>
        private void OnTouch(object sender, View.TouchEventArgs e, bool resizeMarkersTouched)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                // when any window view is touched, bring that view before all windows
                int currX = (int)e.Event.RawX, currY = (int)e.Event.RawY;

                Android.Util.Log.Debug("Jordan", $"Inside OnTouch, currX: {currX}, currY: {currY}");

                // A touch low enough to miss the top bar starts a move unless free movement is
                // turned off; marker touches pass true and keep the intent their marker set.
                if (!resizeMarkersTouched && !this.mainActivity.LauncherSettings.DoNotMoveWindowsFreely && currY > this.mainActivity.DeviceConstants.MinDistanceToTriggerMove)
                {
                    // Not a touch on resize marker, and not a touch detected near top bar, it means either its an intended touch for inside controls, else, its a intended to move the window clicked in somewhere on transparent area other than on top bar or resize markers, hence if this is the case, handle the event of start moving the app in such case.
                    this.existingTouchLocation = WindowTouchIntent.Move;
                }

                // Runs on every touch-down before the window is raised, so dynamic views are
                // updated whichever part of the window was touched.
                Utilities.UpdateDynamicViewsVisibility(this.mainActivity, null, out _, false);

                this.mainActivity.WindowsManager.BringWindowToFront(this);
            }
            else if (e.Event.Action == MotionEventActions.Move)
            {
                if (this.existingTouchLocation != WindowTouchIntent.None)
                {
                    this.MoveOrResize((int)e.Event.RawX, (int)e.Event.RawY);
                }

                // Markers are dismissed on every move event not coming from a marker, even one
                // that neither moves nor resizes.
                if (!resizeMarkersTouched)
                {
                    this.RemoveWindowAlignmentMarkers();
                }
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                if (this.existingTouchLocation != WindowTouchIntent.None)
                {
                    // After a move or resize the final bounds are saved as a free-flow location,
                    // which also clamps them to the desktop and minimum size.
                    this.SetLocation(new WindowViewLocation()
                    {
                        WindowLocation = WindowLocation.FreeFlow,
                        StartPosition = this.StartPosition,
                        EndPosition = this.EndPosition
                    });
                    // SetLocation has usually raised the resize event already, so listeners can
                    // get it twice for one gesture.
                    this.InvokeResizedEvent();
                }

                this.BringToFront();
                // Clearing the last cursor makes the next drag start with no jump, because the
                // first move event only records a position.
                this.oldCurserX = null;

                this.oldCurserY = null;
                this.existingTouchLocation = WindowTouchIntent.None;
            }
        }

        /// <summary>
        /// Removes the window alignment markers.
        /// </summary>
        private void RemoveWindowAlignmentMarkers()
        {
            WindowsViewLayout.RemoveWindowAlignmentMarkers(this.windowAlignmentDataList, this.markerIdToMarkerViewDictionary);
        }

        /// <summary>
        /// Called when [marker touch].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="View.TouchEventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        private void OnMarkerTouch(object sender, View.TouchEventArgs e)
        {
            if (sender is RoundedIcon imageView)
            {
                // The tag holds the marker identifier set in ShowWindowAlignmentMarkers; a marker
                // created without an int tag would fail this cast.
                switch ((int)imageView.Tag)
                {
                    case MoveMarkerId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            // The move and resize markers set the intent on touch-down and then
                            // share the normal touch handler; passing true stops the default move
                            // intent from overwriting it.
                            this.existingTouchLocation = WindowTouchIntent.Move;
                        }

                        this.OnTouchResizeMarker(sender, e);
                        break;

                    case ResizeMarkerId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.existingTouchLocation = WindowTouchIntent.Resize;
                        }

                        this.OnTouchResizeMarker(sender, e);
                        break;

                    case AlignTopLeftId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            // Alignment markers act on touch-down only; later move and up events
                            // on them are ignored.
                            this.SetLocation(WindowLocation.TopLeft);
                        }

                        break;

                    case AlignLeftId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.Left);
                        }

                        break;

                    case AlignBottomLeftId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.BottomLeft);
                        }

                        break;

                    case AlignBottomId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.Bottom);
                        }

                        break;

                    case AlignBottomRightId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.BottomRight);
                        }

                        break;

                    case AlignRightId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.Right);
                        }

                        break;

                    case AlignTopRightId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.TopRight);
                        }

                        break;

                    case AlignTopId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.Top);
                        }

                        break;

                    case AlignCenterId:
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            this.SetLocation(WindowLocation.Center);
                        }

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the or resize.
        /// </summary>
        /// <param name="newX">The new x.</param>
        /// <param name="newY">The new y.</param>
        private void MoveOrResize(int newX, int newY)
        {
            switch (this.existingTouchLocation)
            {
                case WindowTouchIntent.Move:
                    int currX = newX, currY = newY;
                    if (this.oldCurserX.HasValue && this.oldCurserY.HasValue)
                    {
                        // The new start is the old start plus how far the finger moved since the
                        // last event: start X 100, cursor 300 then 320, new start X 120.
                        int dx = (newX - this.oldCurserX.Value) + this.StartPosition.X;
                        int dy = (newY - this.oldCurserY.Value) + this.StartPosition.Y;

                        // The size is taken from the view's actual measured size, not from the
                        // stored corners, so moving keeps the size the view has on screen.
                        this.TrySetPosition(new Point(dx, dy), new Point(dx + base.Width, dy + base.Height));
                    }

                    // The cursor is recorded after each move, so every step is relative to the
                    // last event and not to where the drag began.
                    this.oldCurserX = currX;
                    this.oldCurserY = currY;
                    break;
                case WindowTouchIntent.Resize:
                    // A resize keeps the start corner and puts the end corner under the finger, in
                    // raw screen coordinates.
                    this.TrySetPosition(this.StartPosition, new Point(newX, newY));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Brings to front.
        /// </summary>
        public override void BringToFront()
        {
            base.BringToFront();
            this.ChangeButtonsFocusColor(true);
        }

        /// <summary>
        /// Changes the buttons focus color.
        /// </summary>
        /// <param name="bringToFront">if set to <c>true</c> [bring to front].</param>
        private void ChangeButtonsFocusColor(bool bringToFront)
        {
            // The window in front shows normal text colour; windows sent back use the dull
            // contrast colour.
            Color color = bringToFront ? ThemeUtilities.MyTextColor : ThemeUtilities.MyDullTextContrastColor;

            this.optionsButton.SetTextColor(color);
            this.windowLogo.SetTextColor(color);
            this.closeButton.SetTextColor(color);
            this.compressExpandButton.SetTextColor(color);
            this.minimizeButton.SetTextColor(color);
            this.windowLogo.SetTextColor(color);
        }

        /// <summary>
        /// Adds the scenario view asynchronous.
        /// </summary>
        /// <param name="childViewType">Type of the child view.</param>
        /// <param name="windowId">The window identifier.</param>
        /// <returns></returns>
        /// <param name="childViewType">
        /// Please see <see cref="OpenableAppsAndFilesViewType"/> for all
        /// supported strings.
        /// </param>
        /// <param name="windowId">A unique Id for this window type, its sufficient
        /// to have it distinct what so ever the caller is. </param>
        /// <param name="input">The input is an object which can come along while opening a window, and will be send to
        /// the new window. If window cant handle it, it can simply ignore this parameter.</param>
        /// <returns>
        ///   <br />
        /// </returns>
        public async Task AddScenarioViewAsync(string childViewType, string windowId, object input)
        {
            // FolderView receives the empty title; an unknown type adds no child and leaves the
            // window empty.
            string title = string.Empty;

            switch (childViewType)
            {
                case "Personalize":
                    var personalizeView = new PersonalizeView(this.mainActivity);
                    title = this.mainActivity.GetString(Resource.String.window_title_personalize);
                    var icon = Utilities.UpdateIconWithColor(Resource.String.win_icon_personalize, "#FF2800");

                    await this.ConfigureChildViewAsync(personalizeView, title, icon, windowId, input);

                    break;

                case "HelpPage":
                    var helpPageView = new HelpPageView(this.mainActivity);
                    title = this.mainActivity.GetString(Resource.String.window_title_help);
                    await this.ConfigureChildViewAsync(helpPageView, title, "{ic_fluent_question_circle_24_regular #FF2800}", windowId, input);

                    break;

                case "FolderView":
                    var folderView = new FolderView(this.mainActivity);
                    await this.ConfigureChildViewAsync(folderView, title, this.mainActivity.LauncherSettings.FolderOpenIcon, windowId, input);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Configures the child view asynchronous.
        /// </summary>
        /// <param name="childView">The child view.</param>
        /// <param name="windowTitle">The window title.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="windowId">The window identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        private async Task ConfigureChildViewAsync(IWindow childView, string windowTitle, string icon, string windowId, object input)
        {
            // The child must implement IWindow and be a View; it is shown before
            // InitializeWindowAsync runs, and the logo is set before it so the window can change
            // its title while initialising.
            this.windowSpace.AddView((View)childView);
            this.childView = (View)childView;

            this.SetWindowLogo(icon, windowTitle);
            await childView.InitializeWindowAsync(this, windowId, input);
        }

        /// <summary>
        /// Brings the back.
        /// </summary>
        public void BringBack()
        {
            this.ChangeButtonsFocusColor(false);
        }

        /// <summary>
        /// Invokes the resized event.
        /// </summary>
        private void InvokeResizedEvent()
        {
            this.WindowResized?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Called when [compress expand button click].
        /// </summary>
        /// <param name="mainActivity">The main activity.</param>
        /// <param name="button">The button.</param>
        /// <param name="currentViewId">The current view identifier.</param>
        /// <returns></returns>
        private async Task OnCompressExpandButtonClick(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            // The old location is copied before SetLocation replaces it, because SetLocation moves
            // the current location into OldLocation.
            WindowViewLocation targetLocation = this.OldLocation.Clone();
            this.mainActivity.WindowsManager.BringWindowToFront(this);
            // Full screen toggles back to the previous location; any other state goes to full
            // screen.
            this.SetLocation(this.CurrentLocation.WindowLocation == WindowLocation.FullScreen ? this.OldLocation : WindowViewLocation.Default(WindowLocation.FullScreen));
            // Restoring to a free-flow location puts back the bounds copied above.
            if (this.CurrentLocation.WindowLocation == WindowLocation.FreeFlow)
            {
                this.TrySetPosition(targetLocation.StartPosition, targetLocation.EndPosition);
            }
        }

        /// <summary>
        /// Called when [close button click].
        /// </summary>
        /// <returns></returns>
        /// <param name="mainActivity">The main activity.</param>
        /// <param name="button">The button.</param>
        /// <param name="currentViewId">The current view identifier.</param>
        private async Task OnCloseButtonClick(MainActivity mainActivity, View button, int? currentViewId)
        {
            this.CloseView();
            await Task.Delay(0);
        }

        /// <summary>
        /// Closes the view.
        /// </summary>
        public void CloseView()
        {
            if (this.childView != null)
            {
                // The child is hidden before the frame is removed, so it does not show while the
                // window is being taken down.
                this.childView.Visibility = ViewStates.Gone;
            }

            this.mainActivity.WindowsManager.RemoveView(this);
            this.RemoveWindowAlignmentMarkers();
            // The child is told about the close after the frame has been removed from the window
            // manager.
            this.ChildWindow?.OnViewClosed();

            // Unsubscribe event for window color change
            this.mainActivity.LauncherSettings.TransparencyChanged -= this.WinXSettingsChanged;
            this.mainActivity.LauncherSettings.ThemeColorChanged -= this.WinXSettingsChanged;
            this.mainActivity.LauncherSettings.LauncherStyleChanged -= this.WinXSettingsChanged;
        }

        /// <summary>
        /// Called when [minimize button click asynchronous].
        /// </summary>
        /// <returns></returns>
        /// <param name="mainActivity">The main activity.</param>
        /// <param name="button">The button.</param>
        /// <param name="currentViewId">The current view identifier.</param>
        private async Task OnMinimizeButtonClickAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            this.mainActivity.WindowsManager.MinimizeView(this);
            // The window manager is told first, then the frame is hidden; the view stays attached,
            // so it can be shown again.
            this.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Called when [options button click asynchronous].
        /// </summary>
        /// <returns></returns>
        /// <param name="mainActivity">The main activity.</param>
        /// <param name="button">The button.</param>
        /// <param name="currentViewId">The current view identifier.</param>
        private async Task OnOptionsButtonClickAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);

            this.mainActivity.WindowsManager.BringWindowToFront(this);
            var menu = new IconizedMenu(this.mainActivity, this.optionsButton);
            // A new menu and handler are created on each click, and this menu is the only source
            // of its item events.
            menu.MenuItemClicked += this.Menu_MenuItemClick;

            menu.Inflate(Resource.Menu.window_options_menu);

            // hide or dehide the options far one window based on its state
            this.DisablePopupMenuItemBasedOnCurrentLocation(menu);

            menu.Show();
        }

        /// <summary>
        /// Disables the popup menu item based on current location.
        /// </summary>
        /// <param name="menu">The menu.</param>
        private void DisablePopupMenuItemBasedOnCurrentLocation(IconizedMenu menu)
        {
            // hide maximize option initially
            menu.HideMenuItem(Resource.Id.windowOptionsMaximizeOption);

            if (this.CurrentLocation.WindowLocation == WindowLocation.FullScreen)
            {
                // and since window is expanded already
                menu.HideMenuItem(Resource.Id.windowOptionsExpandOption);

                // and dehide "Restore"
                menu.UnhideMenuItem(Resource.Id.windowOptionsMaximizeOption);
            }
        }

        /// <summary>
        /// Handles the MenuItemClick event of the Menu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Menu_MenuItemClick(object sender, EventArgs e)
        {
            switch (((PopupMenuItemControl)sender).ItemId)
            {
                case Resource.Id.windowOptionsAlignment:
                    this.ShowWindowAlignmentMarkers();
                    break;

                case Resource.Id.windowOptionsMinimize:
                    // The returned tasks are not awaited; each handler awaits Task.Delay(0) or
                    // runs synchronously, so the work is done at once.
                    this.OnMinimizeButtonClickAsync(this.mainActivity, null, null);
                    break;

                case Resource.Id.windowOptionsExpandOption:
                case Resource.Id.windowOptionsMaximizeOption:
                    this.OnCompressExpandButtonClick(this.mainActivity, null, null);
                    break;

                case Resource.Id.windowOptionsHelpOption:
                    // Help is opened as a new window of the Personalize type with the HelpPage
                    // identifier.
                    this.mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", "HelpPage", 8);
                    break;

                case Resource.Id.windowOptionsCloseOption:
                    this.OnCloseButtonClick(this.mainActivity, null, null);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the window alignment data list.
        /// </summary>
        /// <returns></returns>
        private IList<WindowAlignmentData> GetWindowAlignmentDataList()
        {
            // Requires the parent to be a DesktopView; the desktop markers are added to it and the
            // move and resize markers to this window.
            DesktopView desktopView = (DesktopView)this.Parent;
            // One button size is taken off so the bottom and right markers stay fully on the
            // desktop.
            var width = this.mainActivity.WindowsManager.DesktopWidth - this.mainActivity.DeviceConstants.ButtonSize;
            var height = this.mainActivity.WindowsManager.DesktopHeight - this.mainActivity.DeviceConstants.ButtonSize;
            var list = new List<WindowAlignmentData>
            {
                new WindowAlignmentData
                {
                    Id = ResizeMarkerId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentRight, LayoutRules.AlignParentBottom },
                    Parent = this,
                    Position = new Point(0, 0),
                    TextIconResource = Resource.String.win10_frame_resize_icon,
                    BackGroundColor = Color.Red,
                    WindowLocation = WindowLocation.FreeFlow
                },
                new WindowAlignmentData
                {
                    Id = MoveMarkerId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = this,
                    Position = new Point(this.GetMoveMarkerPositionToSet(), 0),
                    TextIconResource = Resource.String.win10_frame_move_icon,
                    BackGroundColor = Color.Red,
                    WindowLocation = WindowLocation.FreeFlow
                },
                new WindowAlignmentData
                {
                    Id = AlignTopLeftId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(0, 0),
                    TextIconResource = Resource.String.win10_top_bar_expand_at_left_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.TopLeft
                },
                new WindowAlignmentData
                {
                    Id = AlignLeftId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(0, height / 2),
                    TextIconResource = Resource.String.win10_top_bar_expand_left_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.Left
                },
                new WindowAlignmentData
                {
                    Id = AlignBottomLeftId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(0, height),
                    TextIconResource = Resource.String.win10_top_bar_expand_to_bottom_left_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.BottomLeft
                },
                new WindowAlignmentData
                {
                    Id = AlignBottomId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(width / 2, height),
                    TextIconResource = Resource.String.win10_top_bar_expand_to_bottom_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.Bottom
                },
                new WindowAlignmentData
                {
                    Id = AlignBottomRightId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentRight, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(0, height),
                    TextIconResource = Resource.String.win10_top_bar_expand_to_bottom_right_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.BottomRight
                },
                new WindowAlignmentData
                {
                    Id = AlignRightId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentRight, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(0, height / 2),
                    TextIconResource = Resource.String.win10_top_bar_expand_right_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.Right
                },
                new WindowAlignmentData
                {
                    Id = AlignTopRightId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentRight, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(0, 0),
                    TextIconResource = Resource.String.win10_top_bar_expand_at_right_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.TopRight
                },
                new WindowAlignmentData
                {
                    Id = AlignTopId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(width / 2, 0),
                    TextIconResource = Resource.String.win10_top_bar_expand_to_top_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.Top
                },
                new WindowAlignmentData
                {
                    Id = AlignCenterId,
                    LayoutRules = new LayoutRules[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentTop },
                    Parent = desktopView,
                    Position = new Point(width / 2, height / 2),
                    TextIconResource = Resource.String.win10_top_bar_expand_center_icon,
                    BackGroundColor = Color.Black,
                    WindowLocation = WindowLocation.Center
                }
            };

            return list;
        }

        /// <summary>
        /// Gets the move marker position to set.
        /// </summary>
        /// <returns></returns>
        private int GetMoveMarkerPositionToSet()
        {
            // Centres the move marker over the window's width: width 800 and button size 100 give
            // 350.
            return (this.Width - this.mainActivity.DeviceConstants.ButtonSize) / 2;
        }

        /// <summary>
        /// Shows the window alignment markers.
        /// </summary>
        private void ShowWindowAlignmentMarkers()
        {
            try
            {
                // Old markers are removed first so a second call does not leave duplicate views or
                // duplicate dictionary keys.
                this.RemoveWindowAlignmentMarkers();
                this.windowAlignmentDataList = this.GetWindowAlignmentDataList();
                this.markerIdToMarkerViewDictionary = new Dictionary<int, RoundedIcon>();

                // Iterating a copy keeps the loop safe if the list changes while views are added.
                foreach (WindowAlignmentData data in new List<WindowAlignmentData>(this.windowAlignmentDataList))
                {
                    // The marker for the location the window already has is left out; in free flow
                    // every marker is shown.
                    if (this.CurrentLocation.WindowLocation == WindowLocation.FreeFlow || this.CurrentLocation.WindowLocation != data.WindowLocation)
                    {
                        RoundedIcon overlayView = new RoundedIcon(this.mainActivity)
                        {
                            ButtonIcon = this.mainActivity.GetString(data.TextIconResource),
                            Tag = data.Id,
                        };

                        overlayView.Touch += this.OnMarkerTouch;
                        data.Parent.AddView(overlayView);

                        overlayView.SetX(data.Position.X);
                        overlayView.SetY(data.Position.Y);

                        overlayView.SetRoundedBackgroundColor(data.BackGroundColor);

                        // Layout rules are added after AddView, because the parent only creates
                        // these layout parameters when the view is added.
                        RelativeLayout.LayoutParams layout = (RelativeLayout.LayoutParams)overlayView.LayoutParameters;

                        foreach (LayoutRules rule in data.LayoutRules)
                        {
                            layout.AddRule(rule);
                        }

                        this.markerIdToMarkerViewDictionary.Add(data.Id, overlayView);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure shows only some of the markers and is reported instead of thrown, so
                // the touch or menu handler does not crash.
                Utilities.SendEmailForBenignException(this.mainActivity, ex, $"from {nameof(this.ShowWindowAlignmentMarkers)}");
            }
        }

        /// <summary>
        /// Removes the window alignment markers.
        /// </summary>
        /// <param name="windowAlignmentDataList">The window alignment data list.</param>
        /// <param name="markerIdToMarkerViewDictionary">The marker identifier to marker view dictionary.</param>
        public static void RemoveWindowAlignmentMarkers(IList<WindowAlignmentData> windowAlignmentDataList, Dictionary<int, RoundedIcon> markerIdToMarkerViewDictionary)
        {
            // Does nothing until markers have been shown once; both collections are cleared
            // afterwards, so a second call finds nothing to remove.
            if (windowAlignmentDataList != null && markerIdToMarkerViewDictionary != null)
            {
                foreach (WindowAlignmentData data in new List<WindowAlignmentData>(windowAlignmentDataList))
                {
                    if (markerIdToMarkerViewDictionary.ContainsKey(data.Id))
                    {
                        RoundedIcon overlayView = markerIdToMarkerViewDictionary[data.Id];
                        // Each marker is removed from the parent it was added to, either this
                        // window or the desktop.
                        data.Parent.RemoveView(overlayView);
                    }
                }

                markerIdToMarkerViewDictionary.Clear();
                windowAlignmentDataList.Clear();
            }
        }
    }
}
