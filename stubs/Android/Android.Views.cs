// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Security.Keystore;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Android.Views
{
    public partial class ContextThemeWrapper : ContextWrapper { }
    public partial interface IViewManager : IJavaObject { }
    public partial interface IViewParent : IJavaObject { }
    public abstract partial class InputEvent : Java.Lang.Object
    {
        public virtual InputSourceType Source { get; set; }
    }
    public partial class Display : Java.Lang.Object
    {
        protected Display() { }
        public virtual SurfaceOrientation Rotation { get; set; }
    }
    public enum FocusSearchDirection
    {
        Left = 17,
        Right = 66,
    }
    public enum GravityFlags
    {
        Center = 17,
        End = 8388613,
        Start = 8388611,
    }
    public partial interface IWindowInsetsController : IJavaObject
    {
        public int SystemBarsBehavior { get; set; }
        public void Hide(int types);
    }
    public partial interface IWindowManager : IViewManager
    {
        public Display DefaultDisplay { get; }
    }
    public enum InputSourceType
    {
        Keyboard = 257,
        Mouse = 8194,
    }
    public partial class KeyEvent : InputEvent
    {
        protected KeyEvent() { }
        public Keycode KeyCode { get; set; }
        public int RepeatCount { get; set; }
        public override InputSourceType Source { get; set; }
    }
    public enum Keycode
    {
        A = 29,
        Back = 4,
        CtrlLeft = 113,
        CtrlRight = 114,
        DpadLeft = 21,
        DpadRight = 22,
        Enter = 66,
        Escape = 111,
        F = 34,
        H = 36,
        I = 37,
        M = 41,
        N = 42,
        P = 44,
        S = 47,
        T = 48,
        W = 51,
    }
    public abstract partial class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater() { }
        public virtual View Inflate(int resource, ViewGroup root) => default;
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot) => default;
    }
    public partial class MotionEvent : InputEvent
    {
        protected MotionEvent() { }
        public MotionEventActions Action { get; set; }
        public float RawX { get; set; }
        public float RawY { get; set; }
        public float GetY() => default;
    }
    public enum MotionEventActions
    {
        Down = 0,
        HoverEnter = 9,
        HoverExit = 10,
        Move = 2,
        Up = 1,
    }
    public enum SoftInput
    {
        AdjustNothing = 48,
    }
    public enum SoundEffects
    {
        Click = 0,
    }
    public enum StatusBarVisibility
    {
    }
    public enum SystemUiFlags
    {
        Fullscreen = 4,
        HideNavigation = 2,
        ImmersiveSticky = 4096,
        LayoutFullscreen = 1024,
    }
    public enum TextAlignment
    {
        ViewStart = 5,
    }
    public partial class View : Java.Lang.Object
    {
        protected View() { }
        public View(Context context) { }
        public Context Context { get; set; }
        public IViewParent Parent { get; set; }
        public int Height { get; set; }
        public int MeasuredHeight { get; set; }
        public int MeasuredWidth { get; set; }
        public int Width { get; set; }
        public virtual Drawable Background { get; set; }
        public virtual IBinder WindowToken { get; set; }
        public virtual IWindowInsetsController WindowInsetsController { get; set; }
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual StatusBarVisibility SystemUiVisibility { get; set; }
        public virtual TextAlignment TextAlignment { get; set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Clickable { get; set; }
        public virtual bool Enabled { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool HasOnClickListeners { get; set; }
        public virtual bool Selected { get; set; }
        public virtual int Id { get; set; }
        public virtual int NextFocusForwardId { get; set; }
        public virtual string TooltipText { get; set; }
        public event EventHandler Click;
        public event EventHandler<View.FocusChangeEventArgs> FocusChange;
        public event EventHandler<View.HoverEventArgs> Hover;
        public event EventHandler<View.LongClickEventArgs> LongClick;
        public event EventHandler<View.TouchEventArgs> Touch;
        protected virtual void DispatchDraw(Canvas canvas) { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void OnFinishInflate() { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        public T FindViewById<T>(int id) where T : View => default;
        public bool Post(Action action) => default;
        public bool PostDelayed(Action action, long delayMillis) => default;
        public bool RequestFocus() => default;
        public static int GenerateViewId() => default;
        public virtual View FindViewById(int id) => default;
        public virtual bool OnTouchEvent(MotionEvent e) => default;
        public virtual bool PerformClick() => default;
        public virtual float GetX() => default;
        public virtual float GetY() => default;
        public virtual void BringToFront() { }
        public virtual void GetDrawingRect(Rect outRect) { }
        public virtual void PlaySoundEffect(SoundEffects soundConstant) { }
        public virtual void RefreshDrawableState() { }
        public virtual void RequestLayout() { }
        public virtual void SetBackgroundColor(Color color) { }
        public virtual void SetBackgroundResource(int resid) { }
        public virtual void SetOnClickListener(View.IOnClickListener l) { }
        public virtual void SetOnLongClickListener(View.IOnLongClickListener l) { }
        public virtual void SetOnTouchListener(View.IOnTouchListener l) { }
        public virtual void SetPadding(int left, int top, int right, int bottom) { }
        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) { }
        public virtual void SetX(float x) { }
        public virtual void SetY(float y) { }
        public virtual void StartAnimation(Animation animation) { }
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public partial class FocusChangeEventArgs : EventArgs
        {
            protected FocusChangeEventArgs() { }
            public FocusChangeEventArgs(bool hasFocus) { }
            public bool HasFocus { get; set; }
        }
        public partial class HoverEventArgs : EventArgs
        {
            protected HoverEventArgs() { }
            public MotionEvent Event { get; set; }
        }
        public partial interface IOnClickListener : IJavaObject
        {
            public void OnClick(View v);
        }
        public partial interface IOnLongClickListener : IJavaObject
        {
            public bool OnLongClick(View v);
        }
        public partial interface IOnTouchListener : IJavaObject
        {
            public bool OnTouch(View v, MotionEvent e);
        }
        public partial class LongClickEventArgs : EventArgs
        {
            protected LongClickEventArgs() { }
        }
        public partial class TouchEventArgs : EventArgs
        {
            protected TouchEventArgs() { }
            public MotionEvent Event { get; set; }
        }
    }
    public abstract partial class ViewGroup : View, IViewParent, IViewManager
    {
        protected ViewGroup() { }
        public virtual int ChildCount { get; set; }
        public virtual View GetChildAt(int index) => default;
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => default;
        public virtual void AddView(View child) { }
        public virtual void AddView(View child, ViewGroup.LayoutParams @params) { }
        public virtual void RemoveAllViews() { }
        public virtual void RemoveView(View view) { }
        public partial class LayoutParams : Java.Lang.Object
        {
            protected LayoutParams() { }
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public int Height { get; set; }
            public int Width { get; set; }
        }
        public partial class MarginLayoutParams : ViewGroup.LayoutParams
        {
            protected MarginLayoutParams() { }
            public int BottomMargin { get; set; }
            public int LeftMargin { get; set; }
            public int RightMargin { get; set; }
            public virtual int MarginEnd { get; set; }
            public virtual int MarginStart { get; set; }
            public virtual void SetMargins(int left, int top, int right, int bottom) { }
        }
    }
    public enum ViewStates
    {
        Gone = 8,
        Invisible = 4,
        Visible = 0,
    }
    public abstract partial class Window : Java.Lang.Object
    {
        protected Window() { }
        public virtual View DecorView { get; set; }
    }
    public partial class WindowInsets : Java.Lang.Object
    {
        protected WindowInsets() { }
        public partial class Type : Java.Lang.Object
        {
            protected Type() { }
            public static int NavigationBars() => default;
            public static int StatusBars() => default;
        }
    }
    public enum WindowInsetsControllerBehavior
    {
        ShowTransientBarsBySwipe = 2,
    }
    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        protected WindowManagerLayoutParams() { }
    }
    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }
}
