// Stand-in for Mono.Android: android.widget — the framework widgets (layouts that measure and place their
// children, text, buttons, lists built from their adapters), adapters, filters, toasts and popups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
        StartOf = 16,
        EndOf = 17,
        AlignParentStart = 20,
        AlignParentEnd = 21,
    }

    public enum ToastLength
    {
        Long = 1,
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            internal LayoutParams(Context context, XmlAttributeSet attrs) : base(context, attrs) { Gravity = GravityOf(attrs.Get("layout_gravity")); }

            public GravityFlags Gravity { get; set; }
        }

        internal static GravityFlags GravityOf(string text)
        {
            var gravity = GravityFlags.NoGravity;
            foreach (var part in (text ?? string.Empty).Split('|'))
            {
                gravity |= part.Trim() switch
                {
                    "center" => GravityFlags.Center,
                    "center_horizontal" => GravityFlags.CenterHorizontal,
                    "center_vertical" => GravityFlags.CenterVertical,
                    "top" => GravityFlags.Top,
                    "bottom" => GravityFlags.Bottom,
                    "left" or "start" => GravityFlags.Left,
                    "right" or "end" => GravityFlags.Right,
                    _ => GravityFlags.NoGravity,
                };
            }
            return gravity;
        }
    }

    public class LinearLayout : ViewGroup
    {
        private Orientation orientation;

        public LinearLayout(Context context) : base(context) { }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributeSet xml)
            {
                orientation = xml.Get("orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
                Gravity = FrameLayout.GravityOf(xml.Get("gravity"));
            }
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Orientation Orientation
        {
            get => orientation;
            set
            {
                orientation = value;
                RequestLayout();
            }
        }

        public GravityFlags Gravity { get; private set; }

        public virtual void SetGravity(GravityFlags gravity)
        {
            Gravity = gravity;
            RequestLayout();
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            orientation == Orientation.Vertical ? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool vertical = orientation == Orientation.Vertical;
            int mainSpec = vertical ? heightMeasureSpec : widthMeasureSpec;
            int crossSpec = vertical ? widthMeasureSpec : heightMeasureSpec;
            int mainPadding = vertical ? paddingTop + paddingBottom : paddingLeft + paddingRight;
            int crossPadding = vertical ? paddingLeft + paddingRight : paddingTop + paddingBottom;
            int used = 0, cross = 0;
            float totalWeight = 0;
            var visible = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();
            foreach (var child in visible)
            {
                var lp = child.LayoutParameters as LayoutParams;
                var (ml, mt, mr, mb) = Margins(child);
                int mainMargins = vertical ? mt + mb : ml + mr, crossMargins = vertical ? ml + mr : mt + mb;
                totalWeight += lp?.Weight ?? 0;
                int mainSize = vertical ? child.LayoutParameters.Height : child.LayoutParameters.Width;
                int childMainSpec = (lp?.Weight ?? 0) > 0 && mainSize == 0
                    ? MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified)
                    : GetChildMeasureSpec(Remaining(mainSpec, used + mainPadding), mainMargins, mainSize);
                int childCrossSpec = GetChildMeasureSpec(crossSpec, crossPadding + crossMargins, vertical ? child.LayoutParameters.Width : child.LayoutParameters.Height);
                if (vertical) child.Measure(childCrossSpec, childMainSpec); else child.Measure(childMainSpec, childCrossSpec);
                used += (vertical ? child.MeasuredHeight : child.MeasuredWidth) + mainMargins;
                cross = System.Math.Max(cross, (vertical ? child.MeasuredWidth : child.MeasuredHeight) + crossMargins);
            }
            if (totalWeight > 0 && MeasureSpec.GetMode(mainSpec) != MeasureSpec.Unspecified)
            {
                int extra = MeasureSpec.GetSize(mainSpec) - mainPadding - used;
                if (extra > 0)
                {
                    used = 0;
                    foreach (var child in visible)
                    {
                        var (ml, mt, mr, mb) = Margins(child);
                        int mainMargins = vertical ? mt + mb : ml + mr, crossMargins = vertical ? ml + mr : mt + mb;
                        float weight = (child.LayoutParameters as LayoutParams)?.Weight ?? 0;
                        int size = vertical ? child.MeasuredHeight : child.MeasuredWidth;
                        if (weight > 0)
                        {
                            size += (int)(extra * weight / totalWeight);
                            int exact = MeasureSpec.MakeMeasureSpec(size, MeasureSpec.Exactly);
                            int childCrossSpec = GetChildMeasureSpec(crossSpec, crossPadding + crossMargins, vertical ? child.LayoutParameters.Width : child.LayoutParameters.Height);
                            if (vertical) child.Measure(childCrossSpec, exact); else child.Measure(exact, childCrossSpec);
                        }
                        used += size + mainMargins;
                    }
                }
            }
            int mainResult = Resolve(used + mainPadding, mainSpec);
            int crossResult = Resolve(cross + crossPadding, crossSpec);
            if (vertical) SetMeasuredDimension(crossResult, mainResult); else SetMeasuredDimension(mainResult, crossResult);
            // Children that match the parent across are measured again at the final size.
            foreach (var child in visible)
            {
                int crossSize = vertical ? child.LayoutParameters.Width : child.LayoutParameters.Height;
                if (crossSize == ViewGroup.LayoutParams.MatchParent && MeasureSpec.GetMode(crossSpec) != MeasureSpec.Exactly)
                {
                    var (ml, mt, mr, mb) = Margins(child);
                    int exactCross = MeasureSpec.MakeMeasureSpec(System.Math.Max(0, (vertical ? MeasuredWidth : MeasuredHeight) - crossPadding - (vertical ? ml + mr : mt + mb)), MeasureSpec.Exactly);
                    int exactMain = MeasureSpec.MakeMeasureSpec(vertical ? child.MeasuredHeight : child.MeasuredWidth, MeasureSpec.Exactly);
                    if (vertical) child.Measure(exactCross, exactMain); else child.Measure(exactMain, exactCross);
                }
            }
        }

        private static int Remaining(int spec, int used) =>
            MeasureSpec.GetMode(spec) == MeasureSpec.Unspecified ? spec : MeasureSpec.MakeMeasureSpec(System.Math.Max(0, MeasureSpec.GetSize(spec) - used), MeasureSpec.GetMode(spec));

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = orientation == Orientation.Vertical;
            var visible = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();
            int total = visible.Sum(c =>
            {
                var (ml, mt, mr, mb) = Margins(c);
                return vertical ? c.MeasuredHeight + mt + mb : c.MeasuredWidth + ml + mr;
            });
            int pos = vertical
                ? Align(Gravity, false, paddingTop, b - t - paddingBottom, total)
                : Align(Gravity, true, paddingLeft, r - l - paddingRight, total);
            foreach (var child in visible)
            {
                var (ml, mt, mr, mb) = Margins(child);
                var childGravity = (child.LayoutParameters as LayoutParams)?.Gravity ?? GravityFlags.NoGravity;
                if (childGravity == GravityFlags.NoGravity)
                {
                    childGravity = Gravity;
                }
                if (vertical)
                {
                    int x = Align(childGravity, true, paddingLeft + ml, r - l - paddingRight - mr, child.MeasuredWidth);
                    pos += mt;
                    child.Layout(x, pos, x + child.MeasuredWidth, pos + child.MeasuredHeight);
                    pos += child.MeasuredHeight + mb;
                }
                else
                {
                    int y = Align(childGravity, false, paddingTop + mt, b - t - paddingBottom - mb, child.MeasuredHeight);
                    pos += ml;
                    child.Layout(pos, y, pos + child.MeasuredWidth, y + child.MeasuredHeight);
                    pos += child.MeasuredWidth + mr;
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams l)
                {
                    Weight = l.Weight;
                    Gravity = l.Gravity;
                }
            }

            internal LayoutParams(Context context, XmlAttributeSet attrs) : base(context, attrs)
            {
                Weight = float.TryParse(attrs.Get("layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float w) ? w : 0;
                Gravity = FrameLayout.GravityOf(attrs.Get("layout_gravity"));
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int width = r - l, height = b - t;
            var placed = new Dictionary<int, (int l, int t, int r, int b)>();
            var pending = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();
            for (int pass = 0; pass < 3 && pending.Count > 0; pass++)
            {
                foreach (var child in pending.ToList())
                {
                    var lp = child.LayoutParameters as LayoutParams;
                    var (ml, mt, mr, mb) = Margins(child);
                    int w = child.MeasuredWidth, h = child.MeasuredHeight;
                    int x = paddingLeft + ml, y = paddingTop + mt;
                    bool ready = true;
                    int Anchor(LayoutRules rule, Func<(int l, int t, int r, int b), int> edge, int fallback)
                    {
                        int anchor = lp?.Rule(rule) ?? 0;
                        if (anchor == 0)
                        {
                            return fallback;
                        }
                        if (placed.TryGetValue(anchor, out var box))
                        {
                            return edge(box);
                        }
                        if (pass < 2 && Children.Any(c => c.Id == anchor && c.Visibility != ViewStates.Gone))
                        {
                            ready = false;
                        }
                        return fallback;
                    }
                    if (lp != null)
                    {
                        if (lp.Has(LayoutRules.CenterInParent) || lp.Has(LayoutRules.CenterHorizontal)) x = (width - w) / 2;
                        if (lp.Has(LayoutRules.CenterInParent) || lp.Has(LayoutRules.CenterVertical)) y = (height - h) / 2;
                        if (lp.Has(LayoutRules.AlignParentRight) || lp.Has(LayoutRules.AlignParentEnd)) x = width - paddingRight - mr - w;
                        if (lp.Has(LayoutRules.AlignParentBottom)) y = height - paddingBottom - mb - h;
                        if (lp.Has(LayoutRules.AlignParentLeft) || lp.Has(LayoutRules.AlignParentStart)) x = paddingLeft + ml;
                        if (lp.Has(LayoutRules.AlignParentTop)) y = paddingTop + mt;
                        y = Anchor(LayoutRules.Below, box => box.b + mt, y);
                        y = Anchor(LayoutRules.Above, box => box.t - mb - h, y);
                        x = Anchor(LayoutRules.EndOf, box => box.r + ml, Anchor(LayoutRules.RightOf, box => box.r + ml, x));
                        x = Anchor(LayoutRules.StartOf, box => box.l - mr - w, Anchor(LayoutRules.LeftOf, box => box.l - mr - w, x));
                    }
                    if (!ready)
                    {
                        continue;
                    }
                    if (lp != null && lp.Height == LayoutParams.MatchParent && (lp.Rule(LayoutRules.Below) != 0 || lp.Rule(LayoutRules.Above) != 0))
                    {
                        // As Android's RelativeLayout measures it: a match_parent child below (or above) another fills only the room left.
                        y = Anchor(LayoutRules.Below, box => box.b + mt, paddingTop + mt);
                        h = System.Math.Max(0, Anchor(LayoutRules.Above, box => box.t - mb, height - paddingBottom - mb) - y);
                        child.Measure(MeasureSpec.MakeMeasureSpec(w, MeasureSpec.Exactly), MeasureSpec.MakeMeasureSpec(h, MeasureSpec.Exactly));
                    }
                    child.Layout(x, y, x + w, y + h);
                    if (child.Id > 0)
                    {
                        placed[child.Id] = (x, y, x + w, y + h);
                    }
                    pending.Remove(child);
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams r)
                {
                    foreach (var rule in r.rules)
                    {
                        rules[rule.Key] = rule.Value;
                    }
                }
            }

            internal LayoutParams(Context context, XmlAttributeSet attrs) : base(context, attrs)
            {
                var booleans = new Dictionary<string, LayoutRules>
                {
                    ["layout_alignParentTop"] = LayoutRules.AlignParentTop, ["layout_alignParentBottom"] = LayoutRules.AlignParentBottom,
                    ["layout_alignParentLeft"] = LayoutRules.AlignParentLeft, ["layout_alignParentRight"] = LayoutRules.AlignParentRight,
                    ["layout_alignParentStart"] = LayoutRules.AlignParentStart, ["layout_alignParentEnd"] = LayoutRules.AlignParentEnd,
                    ["layout_centerInParent"] = LayoutRules.CenterInParent, ["layout_centerHorizontal"] = LayoutRules.CenterHorizontal,
                    ["layout_centerVertical"] = LayoutRules.CenterVertical,
                };
                foreach (var b in booleans)
                {
                    if (attrs.Get(b.Key) == "true")
                    {
                        rules[b.Value] = -1;
                    }
                }
                var anchors = new Dictionary<string, LayoutRules>
                {
                    ["layout_below"] = LayoutRules.Below, ["layout_above"] = LayoutRules.Above, ["layout_toLeftOf"] = LayoutRules.LeftOf,
                    ["layout_toRightOf"] = LayoutRules.RightOf, ["layout_toStartOf"] = LayoutRules.StartOf, ["layout_toEndOf"] = LayoutRules.EndOf,
                };
                foreach (var a in anchors)
                {
                    string value = attrs.Get(a.Key);
                    if (value != null)
                    {
                        rules[a.Value] = context.Resources.IdOfReference(value);
                    }
                }
            }

            public virtual void AddRule(LayoutRules verb) => rules[verb] = -1;

            internal bool Has(LayoutRules verb) => rules.ContainsKey(verb);

            internal int Rule(LayoutRules verb) => rules.TryGetValue(verb, out int v) && v != -1 ? v : 0;
        }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributeSet xml && int.TryParse(xml.Get("columnCount"), out int columns))
            {
                ColumnCount = columns;
            }
        }

        public virtual int ColumnCount { get; set; } = 1;

        public class Spec : Java.Lang.Object
        {
            internal Spec(int start) { Start = start; }

            internal int Start { get; }
        }

        public static Spec InvokeSpec(int start) => new Spec(start);

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams();

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet attrs) => new LayoutParams(new MarginLayoutParams(Context, attrs));

        private IEnumerable<(View child, int row, int column)> Cells()
        {
            int index = 0;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                var lp = child.LayoutParameters as LayoutParams;
                int columns = System.Math.Max(1, ColumnCount);
                int row = lp?.RowSpec?.Start ?? index / columns;
                int column = lp?.ColumnSpec?.Start ?? index % columns;
                index++;
                yield return (child, row, column);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var widths = new Dictionary<int, int>();
            var heights = new Dictionary<int, int>();
            foreach (var (child, row, column) in Cells())
            {
                MeasureChildWithMargins(child, MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified), 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified), 0);
                var (ml, mt, mr, mb) = Margins(child);
                widths[column] = System.Math.Max(widths.GetValueOrDefault(column), child.MeasuredWidth + ml + mr);
                heights[row] = System.Math.Max(heights.GetValueOrDefault(row), child.MeasuredHeight + mt + mb);
            }
            SetMeasuredDimension(Resolve(widths.Values.Sum() + paddingLeft + paddingRight, widthMeasureSpec), Resolve(heights.Values.Sum() + paddingTop + paddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var cells = Cells().ToList();
            var widths = new Dictionary<int, int>();
            var heights = new Dictionary<int, int>();
            foreach (var (child, row, column) in cells)
            {
                var (ml, mt, mr, mb) = Margins(child);
                widths[column] = System.Math.Max(widths.GetValueOrDefault(column), child.MeasuredWidth + ml + mr);
                heights[row] = System.Math.Max(heights.GetValueOrDefault(row), child.MeasuredHeight + mt + mb);
            }
            foreach (var (child, row, column) in cells)
            {
                var (ml, mt, mr, mb) = Margins(child);
                int x = paddingLeft + widths.Where(w => w.Key < column).Sum(w => w.Value) + ml;
                int y = paddingTop + heights.Where(h => h.Key < row).Sum(h => h.Value) + mt;
                child.Layout(x, y, x + child.MeasuredWidth, y + child.MeasuredHeight);
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams() : base(WrapContent, WrapContent) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams g)
                {
                    RowSpec = g.RowSpec;
                    ColumnSpec = g.ColumnSpec;
                }
            }

            public Spec RowSpec { get; set; }

            public Spec ColumnSpec { get; set; }
        }
    }

    /// <summary>A scrolling frame: its child is as long as it needs to be.</summary>
    public class ScrollView : FrameLayout, ScrollingParent
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ScrollOffsetX => 0;

        public int ScrollOffsetY => ScrollY;

        public int ScrollY { get; set; }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                var (ml, mt, mr, mb) = Margins(child);
                child.Measure(GetChildMeasureSpec(widthMeasureSpec, paddingLeft + paddingRight + ml + mr, child.LayoutParameters.Width), MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified));
            }
        }
    }

    public class HorizontalScrollView : FrameLayout, ScrollingParent
    {
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ScrollOffsetX => ScrollX;

        public int ScrollOffsetY => 0;

        public int ScrollX { get; set; }

        public virtual bool FullScroll(FocusSearchDirection direction)
        {
            var child = GetChildAt(0);
            ScrollX = direction == FocusSearchDirection.Right && child != null ? System.Math.Max(0, child.MeasuredWidth - Width) : 0;
            return true;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                var (ml, mt, mr, mb) = Margins(child);
                child.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified), GetChildMeasureSpec(heightMeasureSpec, paddingTop + paddingBottom + mt + mb, child.LayoutParameters.Height));
            }
        }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
    }

    public class TextView : View
    {
        private string text = string.Empty;
        private float textSizePx;
        private int maxWidth = int.MaxValue;
        private IOnEditorActionListener editorActionListener;

        public TextView(Context context) : base(context) { textSizePx = 14 * Device.Current.DisplayMetrics.ScaledDensity; }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            textSizePx = 14 * Device.Current.DisplayMetrics.ScaledDensity;
            if (attrs is XmlAttributeSet xml)
            {
                var res = context.Resources;
                text = xml.Get("text") is string t ? res.ResolveText(t) : string.Empty;
                Hint = xml.Get("hint") is string h ? res.ResolveText(h) : null;
                if (xml.Get("textSize") is string size)
                {
                    textSizePx = Resources.ParseDimension(res.ResolveText(size));
                }
                if (xml.Get("textColor") is string color && !color.StartsWith("?"))
                {
                    CurrentTextColor = res.ResolveColor(color);
                }
                Gravity = FrameLayout.GravityOf(xml.Get("gravity"));
                if (int.TryParse(xml.Get("maxLines"), out int lines))
                {
                    MaxLines = lines;
                }
                if (xml.Get("singleLine") == "true")
                {
                    MaxLines = 1;
                }
                Clickable = Bool(xml.Get("clickable"), this is Button || this is EditText);
            }
        }

        public virtual string Text
        {
            get => text;
            set
            {
                string before = text;
                text = value ?? string.Empty;
                if (before != text)
                {
                    OnTextChanged(before, text);
                    RequestLayout();
                }
            }
        }

        public string Hint { get; set; }

        public int MaxLines { get; set; } = int.MaxValue;

        public virtual GravityFlags Gravity { get; set; }

        public virtual TextUtils.TruncateAt Ellipsize { get; set; }

        /// <summary>In pixels when read; set in sp, as Xamarin's property does.</summary>
        public virtual float TextSize
        {
            get => textSizePx;
            set
            {
                textSizePx = value * Device.Current.DisplayMetrics.ScaledDensity;
                RequestLayout();
            }
        }

        public virtual void SetTextSize(ComplexUnitType unit, float size)
        {
            textSizePx = unit == ComplexUnitType.Px ? size : unit == ComplexUnitType.Dip ? size * Device.Current.DisplayMetrics.Density : size * Device.Current.DisplayMetrics.ScaledDensity;
            RequestLayout();
        }

        public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);

        public virtual void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        public virtual int CompoundDrawablePadding { get; set; }

        public virtual void SetCompoundDrawablesRelative(Drawable start, Drawable top, Drawable end, Drawable bottom) { }

        public virtual void SetHorizontallyScrolling(bool whether) { }

        public virtual void SetMaxWidth(int maxPixels) => maxWidth = maxPixels;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        protected virtual void OnTextChanged(string before, string after)
        {
            TextChanged?.Invoke(this, new TextChangedEventArgs(after, 0, before.Length, after.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(after));
        }

        public virtual void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        /// <summary>The keyboard's action key: the listener may take it.</summary>
        internal bool OnEditorAction(ImeAction action) => editorActionListener?.OnEditorAction(this, action, new KeyEvent(KeyEventActions.Down, Keycode.Enter)) ?? false;

        internal override (int width, int height) ContentSize(int widthSpec, int heightSpec)
        {
            var lines = text.Split('\n');
            int lineCount = System.Math.Min(lines.Length, MaxLines);
            int w = (int)(lines.Max(line => line.Length) * textSizePx * 0.55f);
            w = System.Math.Min(w, maxWidth);
            return (w, (int)(System.Math.Max(1, lineCount) * textSizePx * 1.25f));
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class TextChangedEventArgs : EventArgs
        {
            public TextChangedEventArgs(string text, int start, int beforeCount, int afterCount)
            {
                Text = text;
                Start = start;
                BeforeCount = beforeCount;
                AfterCount = afterCount;
            }

            public string Text { get; }
            public int Start { get; }
            public int BeforeCount { get; }
            public int AfterCount { get; }
        }

        public class AfterTextChangedEventArgs : EventArgs
        {
            public AfterTextChangedEventArgs(string editable) { Editable = editable; }

            public string Editable { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = true;
            FocusableInTouchMode = true;
        }

        public override void SetOnEditorActionListener(IOnEditorActionListener l) => base.SetOnEditorActionListener(l);
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public abstract class CompoundButton : Button
    {
        private bool isChecked;
        private bool broadcasting;

        protected CompoundButton(Context context) : base(context) { }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributeSet xml)
            {
                isChecked = xml.Get("checked") == "true";
            }
            Clickable = true;
        }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    Invalidate();
                    // As on Android, a change made by a change handler is not raised again.
                    if (broadcasting)
                    {
                        return;
                    }
                    broadcasting = true;
                    try
                    {
                        CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                        OnCheckedChanged();
                    }
                    finally
                    {
                        broadcasting = false;
                    }
                }
            }
        }

        internal virtual void OnCheckedChanged() { }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { Clickable = true; }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>A checked radio button cannot be unchecked by a tap.</summary>
        public override void Toggle()
        {
            if (!Checked)
            {
                Checked = true;
            }
        }

        internal override void OnCheckedChanged()
        {
            if (Checked && Parent is RadioGroup group)
            {
                group.OnChildChecked(this);
            }
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal void OnChildChecked(RadioButton checkedButton)
        {
            foreach (var r in Children.OfType<RadioButton>().Where(r => r != checkedButton))
            {
                r.Checked = false;
            }
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(checkedButton.Id));
        }

        public new event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }

            public int CheckedId { get; }
        }
    }

    public class ImageView : View
    {
        private Drawable drawable;

        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributeSet xml && xml.Get("src") is string src && context.Resources.IdOfReference(src) != 0)
            {
                drawable = context.Resources.GetDrawable(context.Resources.IdOfReference(src));
            }
        }

        public virtual Drawable Drawable => drawable;

        public virtual void SetImageDrawable(Drawable drawable)
        {
            this.drawable = drawable;
            RequestLayout();
        }

        public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));

        public virtual void SetImageResource(int resId) => SetImageDrawable(resId == 0 ? null : Resources.GetDrawable(resId));

        public virtual void SetScaleType(ScaleType scaleType) { }

        internal override (int width, int height) ContentSize(int widthSpec, int heightSpec) => (System.Math.Max(0, drawable?.IntrinsicWidth ?? 0), System.Math.Max(0, drawable?.IntrinsicHeight ?? 0));

        public class ScaleType : Java.Lang.Object
        {
            private ScaleType() { }

            public static ScaleType CenterInside { get; } = new ScaleType();

            public static ScaleType FitXy { get; } = new ScaleType();
        }
    }

    public class ProgressBar : View
    {
        private int progress;

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributeSet xml)
            {
                Max = int.TryParse(xml.Get("max"), out int max) ? max : 100;
                progress = int.TryParse(xml.Get("progress"), out int p) ? p : 0;
                Indeterminate = xml.Get("indeterminate") == "true";
            }
        }

        public virtual bool Indeterminate { get; set; }

        public virtual int Max { get; set; } = 100;

        public virtual int Progress
        {
            get => progress;
            set => SetProgress(value, false);
        }

        internal virtual void SetProgress(int value, bool fromUser)
        {
            progress = System.Math.Max(0, System.Math.Min(Max, value));
            Invalidate();
        }
    }

    public class AbsSeekBar : ProgressBar
    {
        public AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal override void SetProgress(int value, bool fromUser)
        {
            int before = Progress;
            if (fromUser)
            {
                StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            }
            base.SetProgress(value, fromUser);
            if (Progress != before)
            {
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
            }
            if (fromUser)
            {
                StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
            }
        }

        /// <summary>The user drags the bar to a value.</summary>
        internal void UserSetProgress(int value) => SetProgress(value, true);

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;

        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }

            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }

            public SeekBar SeekBar { get; }
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter { }

    public interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }

        int GetChildrenCount(int groupPosition);

        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

        long GetGroupId(int groupPosition);

        long GetChildId(int groupPosition, int childPosition);
    }

    public interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }

    /// <summary>What the adapters share: the lists that show them are told when their data changes.</summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal readonly List<WeakReference<AdapterView>> Observers = new List<WeakReference<AdapterView>>();

        public virtual int Count => 0;

        public virtual Java.Lang.Object GetItem(int position) => null;

        public virtual long GetItemId(int position) => position;

        public virtual View GetView(int position, View convertView, ViewGroup parent) => null;

        public virtual void NotifyDataSetChanged() => Notify();

        public virtual void NotifyDataSetInvalidated() => Notify();

        internal void Notify()
        {
            foreach (var reference in Observers.ToList())
            {
                if (reference.TryGetTarget(out var view))
                {
                    view.DataChanged();
                }
            }
        }
    }

    public class ArrayAdapter : BaseAdapter, IFilterable
    {
        private readonly Context context;
        private readonly int resource;
        internal readonly System.Collections.IList Items;

        public ArrayAdapter(Context context, int resource, System.Collections.IList objects)
        {
            this.context = context;
            this.resource = resource;
            Items = objects ?? new List<object>();
        }

        public Context Context => context;

        public override int Count => Items.Count;

        public virtual Filter Filter => null;

        /// <summary>The item's text in a TextView inflated from the adapter's layout.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            if (view is TextView text)
            {
                text.Text = Items[position]?.ToString();
            }
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, (System.Collections.IList)(objects ?? new List<T>())) { }
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal readonly List<WeakReference<ExpandableListView>> Observers = new List<WeakReference<ExpandableListView>>();

        public virtual bool HasStableIds => false;

        public virtual int GroupCount => 0;

        public virtual Java.Lang.Object GetGroup(int groupPosition) => null;

        public virtual Java.Lang.Object GetChild(int groupPosition, int childPosition) => null;

        public virtual int GetChildrenCount(int groupPosition) => 0;

        public virtual long GetGroupId(int groupPosition) => groupPosition;

        public virtual long GetChildId(int groupPosition, int childPosition) => childPosition;

        public virtual View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent) => null;

        public virtual View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent) => null;

        public virtual bool IsChildSelectable(int groupPosition, int childPosition) => true;

        public virtual void NotifyDataSetChanged() => Notify();

        public virtual void NotifyDataSetInvalidated() => Notify();

        private void Notify()
        {
            foreach (var reference in Observers.ToList())
            {
                if (reference.TryGetTarget(out var view))
                {
                    view.DataChanged();
                }
            }
        }
    }

    /// <summary>Filtering runs off the UI thread; its results are published on it.</summary>
    public abstract class Filter : Java.Lang.Object
    {
        protected virtual FilterResults PerformFiltering(ICharSequence constraint) => new FilterResults();

        protected virtual void PublishResults(ICharSequence constraint, FilterResults results) { }

        public void InvokeFilter(string constraint)
        {
            var text = constraint == null ? null : new Java.Lang.String(constraint);
            var looper = Looper.MainLooper;
            Task.Run(() =>
            {
                var results = PerformFiltering(text);
                looper.Enqueue(() => PublishResults(text, results), 0);
            });
        }

        public class FilterResults : Java.Lang.Object
        {
            public FilterResults() { }

            public Java.Lang.Object Values { get; set; }

            public int Count { get; set; }
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        private IOnItemClickListener itemClickListener;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal bool DataDirty { get; set; } = true;

        internal void DataChanged()
        {
            DataDirty = true;
            RequestLayout();
        }

        public IOnItemClickListener OnItemClickListener
        {
            get => itemClickListener;
            set => itemClickListener = value;
        }

        public virtual int FirstVisiblePosition => 0;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>A tap on the item at the position.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (itemClickListener != null)
            {
                itemClickListener.OnItemClick(this, view, position, id);
                handled = true;
            }
            if (ItemClick != null)
            {
                ItemClick.Invoke(this, new ItemClickEventArgs(this, view, position, id));
                handled = true;
            }
            return handled;
        }

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
    }

    /// <summary>A list: its rows are the adapter's views, built again when the data changes, one under another.</summary>
    public class ListView : AbsListView
    {
        internal const int MaxRows = 500;
        private IListAdapter adapter;
        private readonly List<View> footers = new List<View>();

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public virtual IListAdapter Adapter
        {
            get => adapter;
            set
            {
                (adapter as BaseAdapter)?.Observers.RemoveAll(r => !r.TryGetTarget(out var v) || v == this);
                adapter = value;
                (adapter as BaseAdapter)?.Observers.Add(new WeakReference<AdapterView>(this));
                DataChanged();
            }
        }

        public virtual void AddFooterView(View v)
        {
            footers.Add(v);
            DataChanged();
        }

        private int firstVisible;

        /// <summary>The row at the top of the list: rows above it are scrolled out.</summary>
        public override int FirstVisiblePosition => firstVisible;

        public virtual void SetSelectionFromTop(int position, int y)
        {
            firstVisible = System.Math.Max(0, position);
            RequestLayout();
        }

        internal virtual void Populate()
        {
            RemoveAllViews();
            int count = adapter == null ? 0 : System.Math.Min(adapter.Count, MaxRows);
            for (int i = 0; i < count; i++)
            {
                var row = adapter.GetView(i, null, this);
                if (row != null)
                {
                    if (row.Parent is ViewGroup old)
                    {
                        old.RemoveView(row);
                    }
                    AddRow(row, i);
                }
            }
            foreach (var footer in footers)
            {
                if (footer.Parent is ViewGroup old)
                {
                    old.RemoveView(footer);
                }
                AddRow(footer, -1);
            }
            DataDirty = false;
        }

        internal void AddRow(View row, int position)
        {
            row.Tag ??= null;
            Rows[row] = position;
            AddView(row, new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, row.LayoutParameters?.Height ?? ViewGroup.LayoutParams.WrapContent));
        }

        internal readonly Dictionary<View, int> Rows = new Dictionary<View, int>();

        public override void RemoveAllViews()
        {
            Rows.Clear();
            base.RemoveAllViews();
        }

        /// <summary>The position of the row that holds the view, or -1.</summary>
        internal int PositionOf(View view)
        {
            while (view != null && view.Parent != this)
            {
                view = view.Parent as View;
            }
            return view != null && Rows.TryGetValue(view, out int position) ? position : -1;
        }

        /// <summary>A tap on a row that does not take it itself is an item click.</summary>
        public override bool OnTouchEvent(MotionEvent e) => e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Move;

        internal bool ClickRowOf(View view)
        {
            int position = PositionOf(view);
            if (position < 0)
            {
                return false;
            }
            var row = view;
            while (row.Parent != this)
            {
                row = (View)row.Parent;
            }
            return OnRowClick(row, position);
        }

        internal virtual bool OnRowClick(View row, int position) => PerformItemClick(row, position, position);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (DataDirty)
            {
                Populate();
            }
            int used = 0, width = 0;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                child.Measure(GetChildMeasureSpec(widthMeasureSpec, paddingLeft + paddingRight, child.LayoutParameters.Width), MeasureSpec.MakeMeasureSpec(0, MeasureSpec.Unspecified));
                used += child.MeasuredHeight;
                width = System.Math.Max(width, child.MeasuredWidth);
            }
            SetMeasuredDimension(Resolve(width + paddingLeft + paddingRight, widthMeasureSpec), Resolve(used + paddingTop + paddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var shown = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();
            int y = paddingTop - shown.Take(firstVisible).Sum(c => c.MeasuredHeight);
            foreach (var child in shown)
            {
                child.Layout(paddingLeft, y, paddingLeft + child.MeasuredWidth, y + child.MeasuredHeight);
                y += child.MeasuredHeight;
            }
        }
    }

    public class ExpandableListView : ListView
    {
        private IExpandableListAdapter expandableAdapter;
        private readonly HashSet<int> expanded = new HashSet<int>();
        private IOnGroupClickListener groupClickListener;
        private IOnChildClickListener childClickListener;
        private readonly Dictionary<View, (int group, int child)> positions = new Dictionary<View, (int, int)>();

        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public virtual void SetAdapter(IExpandableListAdapter adapter)
        {
            expandableAdapter = adapter;
            (adapter as BaseExpandableListAdapter)?.Observers.Add(new WeakReference<ExpandableListView>(this));
            DataChanged();
        }

        public virtual bool ExpandGroup(int groupPos)
        {
            bool added = expanded.Add(groupPos);
            DataChanged();
            return added;
        }

        /// <summary>Scrolls the list so the group's header is the top row.</summary>
        public virtual void SetSelectedGroup(int groupPosition)
        {
            int row = 0;
            for (int g = 0; g < groupPosition; g++)
            {
                row += 1 + (expanded.Contains(g) ? expandableAdapter.GetChildrenCount(g) : 0);
            }
            SetSelectionFromTop(row, 0);
        }

        public virtual void SetOnGroupClickListener(IOnGroupClickListener onGroupClickListener) => groupClickListener = onGroupClickListener;

        public virtual void SetOnChildClickListener(IOnChildClickListener onChildClickListener) => childClickListener = onChildClickListener;

        internal override void Populate()
        {
            RemoveAllViews();
            positions.Clear();
            int groups = expandableAdapter?.GroupCount ?? 0;
            int rows = 0;
            for (int g = 0; g < groups && rows < MaxRows; g++)
            {
                bool isExpanded = expanded.Contains(g);
                var groupView = expandableAdapter.GetGroupView(g, isExpanded, null, this);
                if (groupView != null)
                {
                    (groupView.Parent as ViewGroup)?.RemoveView(groupView);
                    positions[groupView] = (g, -1);
                    AddRow(groupView, rows++);
                }
                if (!isExpanded)
                {
                    continue;
                }
                int children = expandableAdapter.GetChildrenCount(g);
                for (int c = 0; c < children && rows < MaxRows; c++)
                {
                    var childView = expandableAdapter.GetChildView(g, c, c == children - 1, null, this);
                    if (childView != null)
                    {
                        (childView.Parent as ViewGroup)?.RemoveView(childView);
                        positions[childView] = (g, c);
                        AddRow(childView, rows++);
                    }
                }
            }
            DataDirty = false;
        }

        internal override bool OnRowClick(View row, int position)
        {
            if (!positions.TryGetValue(row, out var p))
            {
                return false;
            }
            if (p.child < 0)
            {
                if (groupClickListener?.OnGroupClick(this, row, p.group, expandableAdapter.GetGroupId(p.group)) == true)
                {
                    return true;
                }
                if (!expanded.Remove(p.group))
                {
                    expanded.Add(p.group);
                }
                DataChanged();
                return true;
            }
            return childClickListener?.OnChildClick(this, row, p.group, p.child, expandableAdapter.GetChildId(p.group, p.child)) ?? false;
        }

        public interface IOnGroupClickListener : IJavaObject
        {
            bool OnGroupClick(ExpandableListView parent, View v, int groupPosition, long id);
        }

        public interface IOnChildClickListener : IJavaObject
        {
            bool OnChildClick(ExpandableListView parent, View v, int groupPosition, int childPosition, long id);
        }
    }

    /// <summary>A search box: typed text goes to the query listener; the keyboard's search key submits it.</summary>
    public class SearchView : LinearLayout
    {
        private IOnQueryTextListener listener;
        private string query = string.Empty;

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            Clickable = true;
            if (attrs is XmlAttributeSet xml && xml.Get("queryHint") is string hint)
            {
                QueryHint = context.Resources.ResolveText(hint);
            }
        }

        public string Query => query;

        public string QueryHint { get; set; }

        public virtual void SetOnQueryTextListener(IOnQueryTextListener listener) => this.listener = listener;

        public virtual void SetQuery(string query, bool submit)
        {
            string text = query ?? string.Empty;
            if (text != this.query)
            {
                this.query = text;
                listener?.OnQueryTextChange(text);
            }
            if (submit)
            {
                listener?.OnQueryTextSubmit(text);
            }
        }

        internal void Submit() => listener?.OnQueryTextSubmit(query);

        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);

            bool OnQueryTextSubmit(string query);
        }
    }

    /// <summary>A popup shown over the screen until dismissed.</summary>
    public class PopupWindow : Java.Lang.Object
    {
        private readonly View contentView;

        public PopupWindow(View contentView) { this.contentView = contentView; }

        public virtual bool OutsideTouchable { get; set; }

        public virtual bool Touchable { get; set; } = true;

        public virtual int AnimationStyle { get; set; }

        public virtual int Width { get; set; } = ViewGroup.LayoutParams.WrapContent;

        public virtual int Height { get; set; } = ViewGroup.LayoutParams.WrapContent;

        public bool IsShowing { get; private set; }

        public event EventHandler DismissEvent;

        public virtual void SetBackgroundDrawable(Drawable background) { }

        public virtual void ShowAsDropDown(View anchor) => ShowAsDropDown(anchor, 0, 0);

        public void ShowAsDropDown(View anchor, int xoff, int yoff)
        {
            var (x, y) = anchor.LocationOnScreen();
            ShowAtLocation(anchor, GravityFlags.NoGravity, x + xoff, y + anchor.Height + yoff);
        }

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
        {
            IsShowing = true;
            Device.Current.ShowWindow(this, contentView, x, y, Width, Height);
        }

        public virtual void Dismiss()
        {
            if (IsShowing)
            {
                IsShowing = false;
                Device.Current.CloseWindow(this);
                DismissEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class RemoteViews : Java.Lang.Object, IParcelable
    {
        public virtual View Apply(Context context, ViewGroup parent) => new TextView(context);
    }

    /// <summary>A short message; the device records it.</summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text) { this.text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public virtual void Show() => Device.Current.Toast(text);
    }
}

namespace Android.Text
{
    public class TextUtils : Java.Lang.Object
    {
        public sealed class TruncateAt : Java.Lang.Object
        {
            private TruncateAt() { }

            public static TruncateAt End { get; } = new TruncateAt();
        }
    }
}
