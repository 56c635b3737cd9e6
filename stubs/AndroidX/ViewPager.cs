// Stand-in for AndroidX ViewPager: pages from a PagerAdapter, one shown at a time, changed by a horizontal swipe
// or SetCurrentItem; and the tab strip of page titles. Palette: the dominant and vibrant colours of a bitmap.
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal readonly List<ViewPager> Observers = new List<ViewPager>();

        public virtual int Count => 0;

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }

        public virtual bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;

        public virtual ICharSequence GetPageTitleFormatted(int position) => null;

        public virtual void NotifyDataSetChanged()
        {
            foreach (var pager in Observers.ToList())
            {
                pager.Populate();
            }
        }
    }

    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;
        private readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        private readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();
        private int currentItem;
        private float downX, downY;
        private bool dragging;

        public ViewPager(Context context) : base(context) { }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter?.Observers.Remove(this);
                adapter = value;
                adapter?.Observers.Add(this);
                currentItem = 0;
                Populate();
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, false);
        }

        public virtual void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count == 0)
            {
                return;
            }
            item = System.Math.Max(0, System.Math.Min(adapter.Count - 1, item));
            bool changed = item != currentItem;
            currentItem = item;
            Populate();
            if (changed)
            {
                foreach (var l in listeners.ToList())
                {
                    l.OnPageSelected(item);
                }
            }
        }

        /// <summary>Asks the adapter for the current page and its neighbours.</summary>
        internal void Populate()
        {
            if (adapter == null)
            {
                return;
            }
            int count = adapter.Count;
            if (currentItem >= count)
            {
                currentItem = System.Math.Max(0, count - 1);
            }
            for (int i = System.Math.Max(0, currentItem - 1); i <= System.Math.Min(count - 1, currentItem + 1); i++)
            {
                if (!items.ContainsKey(i) || items[i] == null)
                {
                    items[i] = adapter.InstantiateItem(this, i);
                }
            }
            foreach (var key in items.Keys.Where(k => k >= count).ToList())
            {
                items.Remove(key);
            }
            RequestLayout();
        }

        private bool IsPage(View child) => !(child is PagerTitleStrip);

        private View PageAt(int position) =>
            adapter == null || !items.TryGetValue(position, out var item) ? null : Children.FirstOrDefault(c => IsPage(c) && adapter.IsViewFromObject(c, item));

        /// <summary>What is on the screen: the current page and the strip of titles.</summary>
        internal IEnumerable<View> ShownChildren => Children.Where(c => !IsPage(c) || c == PageAt(currentItem));

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(Resolve(0, widthMeasureSpec), Resolve(0, heightMeasureSpec));
            int width = MeasuredWidth - paddingLeft - paddingRight;
            int height = MeasuredHeight - paddingTop - paddingBottom;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                child.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpec.Exactly),
                    IsPage(child) ? MeasureSpec.MakeMeasureSpec(height, MeasureSpec.Exactly) : MeasureSpec.MakeMeasureSpec(height, MeasureSpec.AtMost));
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int width = r - l;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                if (!IsPage(child))
                {
                    child.Layout(paddingLeft, paddingTop, paddingLeft + child.MeasuredWidth, paddingTop + child.MeasuredHeight);
                    continue;
                }
                int position = items.FirstOrDefault(i => adapter.IsViewFromObject(child, i.Value)).Key;
                int x = paddingLeft + (position - currentItem) * width;
                child.Layout(x, paddingTop, x + child.MeasuredWidth, paddingTop + child.MeasuredHeight);
            }
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    downX = ev.RawX;
                    downY = ev.RawY;
                    dragging = false;
                    break;
                case MotionEventActions.Move:
                    dragging = System.Math.Abs(ev.RawX - downX) > TouchSlop && System.Math.Abs(ev.RawX - downX) > System.Math.Abs(ev.RawY - downY);
                    break;
            }
            return dragging;
        }

        private float TouchSlop => 8 * Device.Current.DisplayMetrics.Density;

        /// <summary>A horizontal swipe of a third of the width turns the page.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    downX = e.RawX;
                    downY = e.RawY;
                    return true;
                case MotionEventActions.Up:
                    float dx = e.RawX - downX;
                    if (System.Math.Abs(dx) > Width / 3f && System.Math.Abs(dx) > System.Math.Abs(e.RawY - downY))
                    {
                        SetCurrentItem(currentItem + (dx < 0 ? 1 : -1), true);
                    }
                    return true;
            }
            return true;
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }
    }

    /// <summary>The titles of the pages around the current one.</summary>
    public class PagerTitleStrip : LinearLayout
    {
        public PagerTitleStrip(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (Parent is ViewPager pager && pager.Adapter != null)
            {
                string title = pager.Adapter.GetPageTitleFormatted(pager.CurrentItem)?.ToString();
                if (ChildCount == 0)
                {
                    AddView(new TextView(Context));
                }
                ((TextView)GetChildAt(0)).Text = title ?? string.Empty;
            }
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
    }

    public class PagerTabStrip : PagerTitleStrip
    {
        public PagerTabStrip(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.Palette.Graphics
{
    /// <summary>Colours of a bitmap: the most common (dominant) and the most common saturated, bright one (vibrant).</summary>
    public class Palette : Java.Lang.Object
    {
        private Palette(Swatch dominant, Swatch vibrant)
        {
            DominantSwatch = dominant;
            VibrantSwatch = vibrant;
        }

        public Swatch DominantSwatch { get; }

        public Swatch VibrantSwatch { get; }

        public static Builder From(Bitmap bitmap) => new Builder(bitmap);

        public class Builder : Java.Lang.Object
        {
            private readonly Bitmap bitmap;

            internal Builder(Bitmap bitmap) { this.bitmap = bitmap; }

            public Palette Generate()
            {
                var counts = new Dictionary<int, int>();
                int stepX = System.Math.Max(1, bitmap.Width / 64), stepY = System.Math.Max(1, bitmap.Height / 64);
                for (int y = 0; y < bitmap.Height; y += stepY)
                {
                    for (int x = 0; x < bitmap.Width; x += stepX)
                    {
                        int argb = bitmap.GetPixel(x, y);
                        if (((argb >> 24) & 0xFF) < 128)
                        {
                            continue;
                        }
                        int bucket = (argb & unchecked((int)0xFFF0F0F0)) | unchecked((int)0xFF000000);
                        counts[bucket] = counts.GetValueOrDefault(bucket) + 1;
                    }
                }
                if (counts.Count == 0)
                {
                    return new Palette(null, null);
                }
                var dominant = counts.OrderByDescending(c => c.Value).First();
                var vibrant = counts.Where(c => Saturation(c.Key) >= 0.35f && Brightness(c.Key) >= 0.3f).OrderByDescending(c => c.Value).FirstOrDefault();
                return new Palette(new Swatch(dominant.Key, dominant.Value), vibrant.Value == 0 ? null : new Swatch(vibrant.Key, vibrant.Value));
            }

            private static float Saturation(int argb)
            {
                int r = (argb >> 16) & 0xFF, g = (argb >> 8) & 0xFF, b = argb & 0xFF;
                int max = System.Math.Max(r, System.Math.Max(g, b)), min = System.Math.Min(r, System.Math.Min(g, b));
                return max == 0 ? 0 : (max - min) / (float)max;
            }

            private static float Brightness(int argb) => System.Math.Max((argb >> 16) & 0xFF, System.Math.Max((argb >> 8) & 0xFF, argb & 0xFF)) / 255f;
        }

        public class Swatch : Java.Lang.Object
        {
            internal Swatch(int rgb, int population)
            {
                Rgb = rgb;
                Population = population;
            }

            public int Rgb { get; }

            public int Population { get; }
        }
    }
}
