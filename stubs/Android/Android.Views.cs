// Stand-in for Mono.Android: android.view — views that keep their state, measure and lay themselves out, fire
// their events when the device touches them, and the inflater that builds them from layout XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        Start = 8388611,
        End = 8388613,
    }

    public enum FocusSearchDirection
    {
        Left = 17,
        Right = 66,
    }

    public enum SoundEffects
    {
        Click = 0,
    }

    [Flags]
    public enum StatusBarVisibility
    {
    }

    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutFullscreen = 1024,
        ImmersiveSticky = 4096,
    }

    public enum TextAlignment
    {
        ViewStart = 5,
    }

    public enum SoftInput
    {
        AdjustNothing = 48,
    }

    public enum InputSourceType
    {
        Keyboard = 257,
        Touchscreen = 4098,
        Mouse = 8194,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        HoverEnter = 9,
        HoverExit = 10,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public enum Keycode
    {
        Unknown = 0,
        Home = 3,
        Back = 4,
        DpadUp = 19,
        DpadDown = 20,
        DpadLeft = 21,
        DpadRight = 22,
        A = 29, B = 30, C = 31, D = 32, E = 33, F = 34, G = 35, H = 36, I = 37, J = 38, K = 39, L = 40, M = 41,
        N = 42, O = 43, P = 44, Q = 45, R = 46, S = 47, T = 48, U = 49, V = 50, W = 51, X = 52, Y = 53, Z = 54,
        Tab = 61,
        Space = 62,
        Enter = 66,
        Del = 67,
        Menu = 82,
        Escape = 111,
        CtrlLeft = 113,
        CtrlRight = 114,
        MetaLeft = 117,
        MetaRight = 118,
    }

    public abstract class InputEvent : Java.Lang.Object
    {
        public virtual InputSourceType Source { get; internal set; }
    }

    public class KeyEvent : InputEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
            Source = InputSourceType.Keyboard;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        public int RepeatCount { get; internal set; }

        public bool IsCtrlPressed { get; internal set; }

        public override InputSourceType Source { get; internal set; }
    }

    /// <summary>A touch: the screen position (raw) and the position in the view it is delivered to.</summary>
    public sealed class MotionEvent : InputEvent
    {
        private float x, y;

        internal MotionEvent(MotionEventActions action, float rawX, float rawY, long downTime)
        {
            Action = action;
            RawX = rawX;
            RawY = rawY;
            x = rawX;
            y = rawY;
            DownTime = downTime;
            EventTime = SystemClock.UptimeMillis();
            Source = InputSourceType.Touchscreen;
        }

        public MotionEventActions Action { get; internal set; }

        public float RawX { get; }

        public float RawY { get; }

        public long DownTime { get; }

        public long EventTime { get; }

        public float GetY() => y;

        /// <summary>The same event in a view's own coordinates.</summary>
        internal MotionEvent For(View view)
        {
            var location = view.LocationOnScreen();
            return new MotionEvent(Action, RawX, RawY, DownTime) { x = RawX - location.X, y = RawY - location.Y, Source = Source };
        }
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestLayout();
    }

    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);

        void RemoveView(View view);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
    }

    /// <summary>The attributes of one element of a layout file, as the view's constructor reads them.</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        internal static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";

        internal XmlAttributeSet(XElement element) { Element = element; }

        internal XElement Element { get; }

        /// <summary>An android: attribute.</summary>
        internal string Get(string name) => (string)Element.Attribute(Android + name);

        /// <summary>A custom attribute: any namespace but android's, or none.</summary>
        internal string GetCustom(string name) => Element.Attributes().FirstOrDefault(a => a.Name.LocalName == name && a.Name.Namespace != Android && !a.IsNamespaceDeclaration)?.Value;
    }

    public class View : Java.Lang.Object
    {
        private static int nextGeneratedId = 1;

        private Context context;
        private ViewStates visibility;
        private bool enabled = true;
        private bool clickable;
        private bool longClickable;
        private bool focusable;
        private bool selected;
        private bool pressed;
        private bool hasPerformedLongPress;
        private Action longPressCheck;
        private Drawable background;
        private ViewGroup.LayoutParams layoutParams;
        private float translationX, translationY;
        private IOnClickListener clickListener;
        private IOnLongClickListener longClickListener;
        private IOnTouchListener touchListener;
        internal int left, top, right, bottom;
        internal int measuredWidth, measuredHeight;
        internal int paddingLeft, paddingTop, paddingRight, paddingBottom;
        internal IViewParent parent;
        internal bool attached;
        internal Animation animation;

        public View(Context context) { this.context = context; }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs is XmlAttributeSet xml)
            {
                ReadAttributes(xml);
            }
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }

        private void ReadAttributes(XmlAttributeSet xml)
        {
            var res = context.Resources;
            string id = xml.Get("id");
            if (id != null)
            {
                Id = res.IdOfReference(id);
            }
            switch (xml.Get("visibility"))
            {
                case "gone": visibility = ViewStates.Gone; break;
                case "invisible": visibility = ViewStates.Invisible; break;
            }
            string padding = xml.Get("padding");
            if (padding != null)
            {
                paddingLeft = paddingTop = paddingRight = paddingBottom = (int)Resources.ParseDimension(res.ResolveText(padding));
            }
            paddingLeft = Dimension(xml.Get("paddingStart") ?? xml.Get("paddingLeft") ?? xml.Get("paddingHorizontal"), paddingLeft);
            paddingRight = Dimension(xml.Get("paddingEnd") ?? xml.Get("paddingRight") ?? xml.Get("paddingHorizontal"), paddingRight);
            paddingTop = Dimension(xml.Get("paddingTop") ?? xml.Get("paddingVertical"), paddingTop);
            paddingBottom = Dimension(xml.Get("paddingBottom") ?? xml.Get("paddingVertical"), paddingBottom);
            string bg = xml.Get("background");
            if (bg != null)
            {
                background = bg.StartsWith("#") || bg.StartsWith("@color/") || bg.StartsWith("?")
                    ? new ColorDrawable(new Color(bg.StartsWith("?") ? ThemeColor(bg) : res.ResolveColor(bg)))
                    : bg.StartsWith("@") && res.IdOfReference(bg) != 0 ? res.GetDrawable(res.IdOfReference(bg)) : null;
            }
            clickable = Bool(xml.Get("clickable"), clickable);
            longClickable = Bool(xml.Get("longClickable"), longClickable);
            focusable = Bool(xml.Get("focusable"), focusable);
            enabled = Bool(xml.Get("enabled"), enabled);
            string tooltip = xml.Get("tooltipText");
            if (tooltip != null)
            {
                TooltipText = res.ResolveText(tooltip);
            }
        }

        private int ThemeColor(string reference)
        {
            string value = Context.Theme.Attribute(Resources.SplitReference(reference).name);
            return value == null ? 0 : Context.Resources.ResolveColor(value);
        }

        internal int Dimension(string text, int defValue) => text == null ? defValue : (int)Resources.ParseDimension(Context.Resources.ResolveText(text));

        internal static bool Bool(string text, bool defValue) => text == null ? defValue : text == "true";

        public Context Context => context;

        public IViewParent Parent => parent;

        public Resources Resources => context.Resources;

        public virtual int Id { get; set; } = -1;

        public virtual Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    RequestLayout();
                }
            }
        }

        public bool IsShown
        {
            get
            {
                View v = this;
                while (v != null)
                {
                    if (v.visibility != ViewStates.Visible)
                    {
                        return false;
                    }
                    if (v.parent == null)
                    {
                        return v.attached;
                    }
                    v = v.parent as View;
                }
                return false;
            }
        }

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public virtual bool Clickable
        {
            get => clickable;
            set => clickable = value;
        }

        public virtual bool Focusable
        {
            get => focusable;
            set => focusable = value;
        }

        public bool FocusableInTouchMode { get; set; }

        public virtual bool Selected
        {
            get => selected;
            set => selected = value;
        }

        public bool IsFocused => Device.Current.FocusedView == this;

        public virtual int NextFocusForwardId { get; set; }

        public virtual string TooltipText { get; set; }

        public virtual TextAlignment TextAlignment { get; set; }

        public virtual StatusBarVisibility SystemUiVisibility { get; set; }

        public virtual Drawable Background
        {
            get => background;
            set
            {
                background = value;
                Invalidate();
            }
        }

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public virtual void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);

        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParams;
            set
            {
                layoutParams = value;
                RequestLayout();
            }
        }

        public virtual IBinder WindowToken => attached ? Device.Current.WindowTokenOf(this) : null;

        public virtual IWindowInsetsController WindowInsetsController => Device.Current.InsetsController;

        #region Geometry

        public int Width => right - left;

        public int Height => bottom - top;

        public int MeasuredWidth => measuredWidth;

        public int MeasuredHeight => measuredHeight;

        public float TranslationX
        {
            get => translationX;
            set
            {
                translationX = value;
                Invalidate();
            }
        }

        public float TranslationY
        {
            get => translationY;
            set
            {
                translationY = value;
                Invalidate();
            }
        }

        public virtual float GetX() => left + translationX;

        public virtual float GetY() => top + translationY;

        public virtual void SetX(float x) => TranslationX = x - left;

        public virtual void SetY(float y) => TranslationY = y - top;

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            paddingLeft = left;
            paddingTop = top;
            paddingRight = right;
            paddingBottom = bottom;
            RequestLayout();
        }

        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

        public virtual void GetDrawingRect(Rect outRect)
        {
            outRect.Left = 0;
            outRect.Top = 0;
            outRect.Right = Width;
            outRect.Bottom = Height;
        }

        public void GetLocationOnScreen(int[] location)
        {
            var p = LocationOnScreen();
            location[0] = p.X;
            location[1] = p.Y;
        }

        /// <summary>The view's top-left corner on the screen.</summary>
        internal (int X, int Y) LocationOnScreen()
        {
            float x = 0, y = 0;
            View v = this;
            while (v != null)
            {
                x += v.GetX();
                y += v.GetY();
                if (v.parent is ScrollingParent s)
                {
                    x -= s.ScrollOffsetX;
                    y -= s.ScrollOffsetY;
                }
                v = v.parent as View ?? (v.parent as WindowRoot)?.Owner;
                if (v is WindowRootView w)
                {
                    x += w.WindowX;
                    y += w.WindowY;
                    break;
                }
            }
            return ((int)x, (int)y);
        }

        #endregion

        #region Measure, layout and draw

        public static class MeasureSpec
        {
            public const int Unspecified = 0;
            public const int Exactly = 1 << 30;
            public const int AtMost = 2 << 30;
            private const int ModeMask = 3 << 30;

            public static int MakeMeasureSpec(int size, int mode) => (size & ~ModeMask) | (mode & ModeMask);

            public static int GetMode(int spec) => spec < 0 && spec > -3 ? Unspecified : spec & ModeMask;

            public static int GetSize(int spec) => spec < 0 && spec > -3 ? 0 : spec & ~ModeMask;
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            this.measuredWidth = Math.Max(0, measuredWidth);
            this.measuredHeight = Math.Max(0, measuredHeight);
        }

        /// <summary>The size of the view's own content, without padding.</summary>
        internal virtual (int width, int height) ContentSize(int widthSpec, int heightSpec) => (0, 0);

        internal static int Resolve(int desired, int spec)
        {
            int size = MeasureSpec.GetSize(spec);
            return MeasureSpec.GetMode(spec) switch
            {
                MeasureSpec.Exactly => size,
                MeasureSpec.AtMost => Math.Min(desired, size),
                _ => desired,
            };
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var (w, h) = ContentSize(widthMeasureSpec, heightMeasureSpec);
            SetMeasuredDimension(Resolve(w + paddingLeft + paddingRight, widthMeasureSpec), Resolve(h + paddingTop + paddingBottom, heightMeasureSpec));
        }

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != left || t != top || r != right || b != bottom;
            int oldW = Width, oldH = Height;
            left = l;
            top = t;
            right = r;
            bottom = b;
            if (changed && (oldW != Width || oldH != Height))
            {
                OnSizeChanged(Width, Height, oldW, oldH);
            }
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        public virtual void RequestLayout() => Device.Current?.ScheduleFrame();

        public void Invalidate() => Device.Current?.ScheduleFrame();

        public void Draw(Canvas canvas)
        {
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        protected virtual void OnDraw(Canvas canvas) { }

        protected virtual void DispatchDraw(Canvas canvas) { }

        protected virtual void OnFinishInflate() { }

        internal void FinishInflate() => OnFinishInflate();

        protected virtual void OnAttachedToWindow() { }

        protected virtual void OnDetachedFromWindow() { }

        internal virtual void DispatchAttached(bool attach)
        {
            if (attached == attach)
            {
                return;
            }
            attached = attach;
            if (attach)
            {
                OnAttachedToWindow();
            }
            else
            {
                OnDetachedFromWindow();
            }
        }

        #endregion

        #region Finding views

        public virtual View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View
        {
            var view = FindViewById(id);
            return view == null ? null : view as T ?? throw new InvalidCastException("View " + Device.Current.IdName(id) + " is a " + view.GetType().FullName + ", not a " + typeof(T).FullName);
        }

        internal virtual View FindViewTraversal(int id) => id == Id && id != -1 && id != 0 ? this : null;

        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => Equals(Tag, tag) ? this : null;

        public static int GenerateViewId() => 0x00100000 + nextGeneratedId++;

        #endregion

        #region Events and listeners

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled, View view)
            {
                Handled = handled;
                View = view;
            }

            public bool Handled { get; set; }

            public View View { get; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

            public bool HasFocus { get; }
        }

        public class HoverEventArgs : EventArgs
        {
            public HoverEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        // As in Xamarin, an event is a listener object in the one listener slot, so setting a listener replaces the handlers.
        private sealed class ClickImplementor : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handler;
            public void OnClick(View v) => Handler?.Invoke(v, EventArgs.Empty);
        }

        private sealed class LongClickImplementor : Java.Lang.Object, IOnLongClickListener
        {
            public EventHandler<LongClickEventArgs> Handler;
            public bool OnLongClick(View v)
            {
                var args = new LongClickEventArgs(true, v);
                Handler?.Invoke(v, args);
                return args.Handled;
            }
        }

        private sealed class TouchImplementor : Java.Lang.Object, IOnTouchListener
        {
            public EventHandler<TouchEventArgs> Handler;
            public bool OnTouch(View v, MotionEvent e)
            {
                var args = new TouchEventArgs(true, e);
                Handler?.Invoke(v, args);
                return args.Handled;
            }
        }

        public event EventHandler Click
        {
            add
            {
                if (!(clickListener is ClickImplementor impl))
                {
                    impl = new ClickImplementor();
                    SetOnClickListener(impl);
                }
                impl.Handler += value;
            }
            remove
            {
                if (clickListener is ClickImplementor impl)
                {
                    impl.Handler -= value;
                }
            }
        }

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add
            {
                if (!(longClickListener is LongClickImplementor impl))
                {
                    impl = new LongClickImplementor();
                    SetOnLongClickListener(impl);
                }
                impl.Handler += value;
            }
            remove
            {
                if (longClickListener is LongClickImplementor impl)
                {
                    impl.Handler -= value;
                }
            }
        }

        public event EventHandler<TouchEventArgs> Touch
        {
            add
            {
                if (!(touchListener is TouchImplementor impl))
                {
                    impl = new TouchImplementor();
                    SetOnTouchListener(impl);
                }
                impl.Handler += value;
            }
            remove
            {
                if (touchListener is TouchImplementor impl)
                {
                    impl.Handler -= value;
                }
            }
        }

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<HoverEventArgs> Hover;

        public virtual bool HasOnClickListeners => clickListener != null;

        public virtual void SetOnClickListener(IOnClickListener l)
        {
            if (l != null)
            {
                clickable = true;
            }
            clickListener = l;
        }

        public virtual void SetOnLongClickListener(IOnLongClickListener l)
        {
            if (l != null)
            {
                longClickable = true;
            }
            longClickListener = l;
        }

        public virtual void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        public virtual bool PerformClick()
        {
            PlaySoundEffect(SoundEffects.Click);
            if (clickListener == null)
            {
                return false;
            }
            clickListener.OnClick(this);
            return true;
        }

        public virtual bool PerformLongClick() => longClickListener?.OnLongClick(this) ?? false;

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (enabled && touchListener != null && touchListener.OnTouch(this, e))
            {
                return true;
            }
            return OnTouchEvent(e);
        }

        /// <summary>Android's own press handling: a click on release, a long click after the long-press timeout.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            bool clickableNow = clickable || longClickable;
            if (!enabled)
            {
                return clickableNow;
            }
            if (!clickableNow)
            {
                return false;
            }
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    pressed = true;
                    hasPerformedLongPress = false;
                    if (longClickable)
                    {
                        longPressCheck = () =>
                        {
                            if (pressed && !hasPerformedLongPress)
                            {
                                hasPerformedLongPress = PerformLongClick();
                            }
                        };
                        Looper.MainLooper.Enqueue(longPressCheck, Device.LongPressTimeout);
                    }
                    break;
                case MotionEventActions.Up:
                    if (longPressCheck != null)
                    {
                        Looper.MainLooper.Remove(longPressCheck);
                    }
                    if (pressed && !hasPerformedLongPress)
                    {
                        if (!IsFocused && focusable && FocusableInTouchMode)
                        {
                            RequestFocus();
                        }
                        PerformClick();
                    }
                    pressed = false;
                    break;
                case MotionEventActions.Cancel:
                    if (longPressCheck != null)
                    {
                        Looper.MainLooper.Remove(longPressCheck);
                    }
                    pressed = false;
                    break;
            }
            return true;
        }

        /// <summary>A hover of the mouse pointer; true when the view listens for hovers (and so takes it).</summary>
        internal bool DispatchHover(MotionEvent e)
        {
            Hover?.Invoke(this, new HoverEventArgs(true, e));
            return Hover != null;
        }

        public bool RequestFocus()
        {
            var device = Device.Current;
            var old = device.FocusedView;
            if (old == this)
            {
                return true;
            }
            device.FocusedView = this;
            old?.OnFocusChanged(false);
            OnFocusChanged(true);
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused)
            {
                Device.Current.FocusedView = null;
                OnFocusChanged(false);
            }
        }

        internal void OnFocusChanged(bool gained) => FocusChange?.Invoke(this, new FocusChangeEventArgs(gained));

        #endregion

        public bool Post(Action action)
        {
            Looper.MainLooper.Enqueue(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.MainLooper.Enqueue(action, delayMillis);
            return true;
        }

        public virtual void BringToFront()
        {
            if (parent is ViewGroup group)
            {
                group.MoveToFront(this);
            }
        }

        public virtual void PlaySoundEffect(SoundEffects soundConstant) { }

        public virtual void RefreshDrawableState() { }

        public virtual void StartAnimation(Animation animation)
        {
            this.animation = animation;
            animation?.Run(this);
        }

        public override string ToString() => GetType().Name + (Id > 0 ? "#" + Device.Current?.IdName(Id) : string.Empty);
    }

    /// <summary>A parent that scrolls its content.</summary>
    internal interface ScrollingParent
    {
        int ScrollOffsetX { get; }

        int ScrollOffsetY { get; }
    }

    public abstract class ViewGroup : View, IViewParent, IViewManager
    {
        private readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        IViewParent IViewParent.Parent => Parent;

        public virtual int ChildCount => children.Count;

        public virtual View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        internal IReadOnlyList<View> Children => children;

        public virtual void AddView(View child) => AddView(child, -1);

        public void AddView(View child, int index)
        {
            var lp = child.LayoutParameters;
            if (lp == null || !CheckLayoutParams(lp))
            {
                lp = lp == null ? GenerateDefaultLayoutParams() : GenerateLayoutParams(lp);
            }
            AddView(child, index, lp);
        }

        public virtual void AddView(View child, ViewGroup.LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            if (child.parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            if (!CheckLayoutParams(@params))
            {
                @params = GenerateLayoutParams(@params);
            }
            child.LayoutParameters = @params;
            child.parent = this;
            if (index < 0 || index > children.Count)
            {
                children.Add(child);
            }
            else
            {
                children.Insert(index, child);
            }
            if (attached)
            {
                child.DispatchAttached(true);
            }
            RequestLayout();
        }

        void IViewManager.AddView(View view, LayoutParams @params) => AddView(view, @params);

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
            {
                Detach(view);
            }
        }

        public virtual void RemoveAllViews()
        {
            var old = children.ToList();
            children.Clear();
            foreach (var view in old)
            {
                Detach(view);
            }
        }

        private void Detach(View view)
        {
            view.parent = null;
            if (view.IsFocused)
            {
                view.ClearFocus();
            }
            if (view.attached)
            {
                view.DispatchAttached(false);
            }
            RequestLayout();
        }

        internal void MoveToFront(View child)
        {
            if (children.Remove(child))
            {
                children.Add(child);
                RequestLayout();
            }
        }

        internal override void DispatchAttached(bool attach)
        {
            base.DispatchAttached(attach);
            foreach (var child in children.ToList())
            {
                child.DispatchAttached(attach);
            }
        }

        internal override View FindViewTraversal(int id)
        {
            if (id == Id && id != -1 && id != 0)
            {
                return this;
            }
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            if (Equals(Tag, tag))
            {
                return this;
            }
            foreach (var child in children)
            {
                var found = child.FindViewWithTagTraversal(tag);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        internal bool DisallowIntercept { get; private set; }

        protected override void DispatchDraw(Canvas canvas)
        {
            foreach (var child in children.ToList())
            {
                if (child.Visibility == ViewStates.Visible)
                {
                    child.Draw(canvas);
                }
            }
        }

        #region Layout params and the default (frame) layout

        protected virtual bool CheckLayoutParams(LayoutParams p) => p is MarginLayoutParams;

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => new MarginLayoutParams(p);

        /// <summary>The layout params for a child from its XML attributes.</summary>
        internal virtual LayoutParams GenerateLayoutParams(XmlAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            int specMode = MeasureSpec.GetMode(spec);
            int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            if (childDimension >= 0)
            {
                return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpec.Exactly);
            }
            if (childDimension == LayoutParams.MatchParent)
            {
                return specMode == MeasureSpec.Unspecified ? MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified) : MeasureSpec.MakeMeasureSpec(size, specMode == MeasureSpec.Exactly ? MeasureSpec.Exactly : MeasureSpec.AtMost);
            }
            return specMode == MeasureSpec.Unspecified ? MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified) : MeasureSpec.MakeMeasureSpec(size, MeasureSpec.AtMost);
        }

        internal static (int l, int t, int r, int b) Margins(View child) => child.LayoutParameters is MarginLayoutParams m ? (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin) : (0, 0, 0, 0);

        protected void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var lp = child.LayoutParameters;
            var (ml, mt, mr, mb) = Margins(child);
            child.Measure(
                GetChildMeasureSpec(parentWidthMeasureSpec, paddingLeft + paddingRight + ml + mr + widthUsed, lp.Width),
                GetChildMeasureSpec(parentHeightMeasureSpec, paddingTop + paddingBottom + mt + mb + heightUsed, lp.Height));
        }

        /// <summary>Frame layout: children stacked at the top-left (or as their gravity says), the group as big as the biggest.</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int maxW = 0, maxH = 0;
            foreach (var child in children)
            {
                if (child.Visibility == ViewStates.Gone)
                {
                    continue;
                }
                MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var (ml, mt, mr, mb) = Margins(child);
                maxW = Math.Max(maxW, child.MeasuredWidth + ml + mr);
                maxH = Math.Max(maxH, child.MeasuredHeight + mt + mb);
            }
            SetMeasuredDimension(Resolve(maxW + paddingLeft + paddingRight, widthMeasureSpec), Resolve(maxH + paddingTop + paddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in children)
            {
                if (child.Visibility == ViewStates.Gone)
                {
                    continue;
                }
                var (ml, mt, mr, mb) = Margins(child);
                var gravity = (child.LayoutParameters as Android.Widget.FrameLayout.LayoutParams)?.Gravity ?? GravityFlags.NoGravity;
                int x = Align(gravity, true, paddingLeft + ml, r - l - paddingRight - mr, child.MeasuredWidth);
                int y = Align(gravity, false, paddingTop + mt, b - t - paddingBottom - mb, child.MeasuredHeight);
                child.Layout(x, y, x + child.MeasuredWidth, y + child.MeasuredHeight);
            }
        }

        /// <summary>The start position of a child of the given size in [start, end] by its gravity.</summary>
        internal static int Align(GravityFlags gravity, bool horizontal, int start, int end, int size)
        {
            int g = (int)gravity;
            if (horizontal)
            {
                if ((g & 0x7) == (int)GravityFlags.CenterHorizontal) return start + (end - start - size) / 2;
                if ((g & 0x7) == 5) return end - size;
                return start;
            }
            if ((g & 0x70) == (int)GravityFlags.CenterVertical) return start + (end - start - size) / 2;
            if ((g & 0x70) == (int)GravityFlags.Bottom) return end - size;
            return start;
        }

        #endregion

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

            internal LayoutParams(Context context, XmlAttributeSet attrs)
            {
                Width = Size(context, attrs.Get("layout_width"));
                Height = Size(context, attrs.Get("layout_height"));
            }

            private static int Size(Context context, string text) => text switch
            {
                null => WrapContent,
                "match_parent" or "fill_parent" => MatchParent,
                "wrap_content" => WrapContent,
                _ => (int)Resources.ParseDimension(context.Resources.ResolveText(text)),
            };

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m)
                {
                    SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
                }
            }

            internal MarginLayoutParams(Context context, XmlAttributeSet attrs) : base(context, attrs)
            {
                int Dim(string name, int def)
                {
                    string text = attrs.Get(name);
                    return text == null ? def : (int)Resources.ParseDimension(context.Resources.ResolveText(text));
                }
                int all = Dim("layout_margin", 0);
                int horizontal = Dim("layout_marginHorizontal", all), vertical = Dim("layout_marginVertical", all);
                LeftMargin = Dim("layout_marginStart", Dim("layout_marginLeft", horizontal));
                RightMargin = Dim("layout_marginEnd", Dim("layout_marginRight", horizontal));
                TopMargin = Dim("layout_marginTop", vertical);
                BottomMargin = Dim("layout_marginBottom", vertical);
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public virtual int MarginStart
            {
                get => LeftMargin;
                set => LeftMargin = value;
            }

            public virtual int MarginEnd
            {
                get => RightMargin;
                set => RightMargin = value;
            }

            public virtual void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>The root of a window (the activity's, a dialog's or a popup's) on the screen.</summary>
    internal interface WindowRoot : IViewParent
    {
        View Owner { get; }
    }

    internal sealed class WindowRootView : Android.Widget.FrameLayout, WindowRoot
    {
        public WindowRootView(Context context, string title) : base(context) { Title = title; }

        public string Title { get; }

        public int WindowX { get; set; }

        public int WindowY { get; set; }

        public View Owner => this;

        IViewParent IViewParent.Parent => null;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly string[] frameworkNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var res = context.Resources;
            var (kind, name) = res.Table.NameOf(resource);
            string file = res.Table.FileOf(kind, name) ?? throw new Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + " (" + kind + "/" + name + ")");
            var element = XDocument.Load(file).Root;
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }
                InflateChildren(element, root);
                return root;
            }
            var view = CreateView(element);
            if (root != null)
            {
                var lp = root.GenerateLayoutParams(new XmlAttributeSet(element));
                if (attachToRoot)
                {
                    root.AddView(view, lp);
                }
                else
                {
                    view.LayoutParameters = lp;
                }
            }
            InflateChildren(element, view as ViewGroup);
            view.FinishInflate();
            return attachToRoot && root != null ? root : view;
        }

        private void InflateChildren(XElement parentElement, ViewGroup parent)
        {
            foreach (var element in parentElement.Elements())
            {
                if (element.Name.LocalName == "include")
                {
                    string layout = (string)element.Attribute("layout");
                    var included = XDocument.Load(context.Resources.Table.FileOf("layout", Resources.SplitReference(layout).name)).Root;
                    if (included.Name.LocalName == "merge")
                    {
                        InflateChildren(included, parent);
                        continue;
                    }
                    foreach (var a in element.Attributes().Where(a => a.Name.Namespace == XmlAttributeSet.Android))
                    {
                        included.SetAttributeValue(a.Name, a.Value);
                    }
                    AddChild(included, parent);
                    continue;
                }
                AddChild(element, parent);
            }
        }

        private void AddChild(XElement element, ViewGroup parent)
        {
            if (parent == null)
            {
                throw new InflateException("Children in a view that is not a ViewGroup: " + element.Name);
            }
            var view = CreateView(element);
            var lp = parent.GenerateLayoutParams(new XmlAttributeSet(element));
            InflateChildren(element, view as ViewGroup);
            parent.AddView(view, lp);
            view.FinishInflate();
        }

        /// <summary>The view for an element: a framework tag, or a class by its full name.</summary>
        private View CreateView(XElement element)
        {
            string tag = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = FindType(tag) ?? throw new InflateException("Binary XML: Error inflating class " + tag);
            var attrs = new XmlAttributeSet(element);
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                if (ps.Length == 2 && ps[0].ParameterType.IsInstanceOfType(context) && ps[1].ParameterType == typeof(IAttributeSet))
                {
                    try
                    {
                        return (View)ctor.Invoke(new object[] { context, attrs });
                    }
                    catch (System.Reflection.TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            throw new InflateException("Binary XML: " + tag + " has no (Context, IAttributeSet) constructor");
        }

        internal static Type FindType(string tag)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(tag, out Type cached))
                {
                    return cached;
                }
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                Type found = null;
                if (!tag.Contains('.'))
                {
                    found = frameworkNamespaces.Select(ns => typeof(View).Assembly.GetType(ns + tag)).FirstOrDefault(t => t != null);
                }
                else
                {
                    foreach (var assembly in assemblies.Where(a => !a.IsDynamic))
                    {
                        try
                        {
                            found = assembly.GetType(tag, false, true);
                        }
                        catch (System.Reflection.ReflectionTypeLoadException) { }
                        if (found != null)
                        {
                            break;
                        }
                    }
                }
                if (found != null)
                {
                    typeCache[tag] = found;
                }
                return found;
            }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    public class Display : Java.Lang.Object
    {
        public virtual SurfaceOrientation Rotation => Device.Current.Landscape ? SurfaceOrientation.Rotation90 : SurfaceOrientation.Rotation0;
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();

        public void AddView(View view, ViewGroup.LayoutParams @params) { }

        public void RemoveView(View view) { }
    }

    public interface IWindowInsetsController : IJavaObject
    {
        int SystemBarsBehavior { get; set; }

        void Hide(int types);
    }

    internal sealed class InsetsController : Java.Lang.Object, IWindowInsetsController
    {
        public int SystemBarsBehavior { get; set; }

        public int HiddenTypes { get; private set; }

        public void Hide(int types) => HiddenTypes |= types;
    }

    public enum WindowInsetsControllerBehavior
    {
        ShowTransientBarsBySwipe = 2,
    }

    public sealed class WindowInsets : Java.Lang.Object
    {
        public sealed class Type : Java.Lang.Object
        {
            public static int StatusBars() => 1;

            public static int NavigationBars() => 2;
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
    }

    /// <summary>A window of the screen: the activity's or a dialog's.</summary>
    public abstract class Window : Java.Lang.Object
    {
        public abstract View DecorView { get; }
    }

    internal sealed class PhoneWindow : Window
    {
        private readonly View decor;

        public PhoneWindow(View decor) { this.decor = decor; }

        public override View DecorView => decor;
    }
}

namespace Android.Views.Animations
{
    /// <summary>An animation from anim/; it runs at once, since nothing is drawn.</summary>
    public class Animation : Java.Lang.Object
    {
        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationStart(Animation animation);
            void OnAnimationEnd(Animation animation);
        }

        public event EventHandler AnimationStart;

        public event EventHandler AnimationEnd;

        private IAnimationListener Listener { get; set; }

        internal void Run(View view)
        {
            Listener?.OnAnimationStart(this);
            AnimationStart?.Invoke(this, EventArgs.Empty);
            Listener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AnimationUtils : Java.Lang.Object
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            context.Resources.Table.NameOf(id);
            return new Animation();
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public enum ShowFlags
    {
        Forced = 2,
    }

    public enum ImeAction
    {
        Done = 6,
    }

    /// <summary>The soft keyboard: only whether it is shown.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            bool wasShown = Device.Current.SoftKeyboardShown;
            Device.Current.SoftKeyboardShown = false;
            return wasShown;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => Device.Current.SoftKeyboardShown = !Device.Current.SoftKeyboardShown;
    }
}
