// Stand-in for the AndroidX / Material bindings.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using AndroidX.Core.Content;
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Core.OS;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Palette.Graphics;
using Google.Android.Material.AppBar;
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
using Android.Views;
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

namespace AndroidX.ViewPager.Widget
{
    public partial class PagerTitleStrip : ViewGroup { }
    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter() { }
        public virtual int Count { get; set; }
        public virtual ICharSequence GetPageTitleFormatted(int position) => default;
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => default;
        public virtual bool IsViewFromObject(View view, Java.Lang.Object @object) => default;
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual void NotifyDataSetChanged() { }
    }
    public partial class PagerTabStrip : PagerTitleStrip
    {
        protected PagerTabStrip() { }
    }
    public partial class ViewPager : ViewGroup
    {
        protected ViewPager() { }
        protected ViewPager(nint javaReference, JniHandleOwnership transfer) { }
        public ViewPager(Context context) { }
        public ViewPager(Context context, IAttributeSet attrs) { }
        public virtual PagerAdapter Adapter { get; set; }
        public virtual void AddOnPageChangeListener(ViewPager.IOnPageChangeListener listener) { }
        public virtual void SetCurrentItem(int item, bool smoothScroll) { }
        public partial interface IOnPageChangeListener : IJavaObject
        {
            public void OnPageScrollStateChanged(int state);
            public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            public void OnPageSelected(int position);
        }
    }
}
