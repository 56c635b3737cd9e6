/*
 * Shows a horizontal row with a widget provider's preview image and label. Tapping it adds that
 * widget to the launcher, provided the provider supports the home screen. The constructors inflate
 * the layout and find the label. InitializeLight, or Initialize, which forwards to it, copies the
 * name, package and label from the LauncherAppWidgetInfo, starts loading the preview image
 * asynchronously and registers the row as its own click listener. Label and Icon read and write
 * the inflated views directly, so the layout must be inflated before they are used.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Widgets
{
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Com.TalmeRex.Launcher.WinX.Utility;
    using Com.TalmeRex.Launcher.WinX.Widgets;
    using System.Threading.Tasks;

    using AView = global::Android.Views.View;
    using Color = global::Android.Graphics.Color;
    using Object = Java.Lang.Object;

    public class WidgetPreviewControl : LinearLayout, AView.IOnClickListener
    {
        protected MainActivity mainActivity;

        public string PackageName { get; protected set; }

        public string Name { get; private set; }

        protected TextView labelTextView;
        public string Label
        {
            get
            {
                return this.labelTextView.Text;
            }

            protected set
            {
                this.labelTextView.Text = value;
            }
        }

        public LauncherAppWidgetInfo WidgetProviderInfo { get; private set; }

        /// <summary>
        /// The icon view is looked up on every access rather than cached.
        /// </summary>
        protected ImageView IconView => FindViewById<ImageView>(Resource.Id.widget_app_icon);

        public override string ToString()
        {
            return string.Format("{0},{1}", this.PackageName, this.Label);
        }

        public Android.Graphics.Drawables.Drawable Icon
        {
            get
            {
                return IconView.Drawable;
            }

            private set
            {
                IconView.SetImageDrawable(value);

                // Drawables with an intrinsic height below 10 are stretched with FitXy; all others
                // use CenterInside. For example, a drawable with no intrinsic size reports -1, so
                // it gets FitXy.
                var scaleType = this.Icon != null && this.Icon.IntrinsicHeight < 10 ? ImageView.ScaleType.FitXy : ImageView.ScaleType.CenterInside;
                IconView.SetScaleType(scaleType);
            }
        }

        public WidgetPreviewControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public WidgetPreviewControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public WidgetPreviewControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        private void DrawViews(Context context)
        {
            // The context must be MainActivity, or this cast throws.
            this.mainActivity = (MainActivity)context;
            var li = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            li.Inflate(Resource.Layout.view_widget_preview, this, true);

            this.LayoutParameters = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            int margin = this.mainActivity.DeviceConstants.ControlMargin;
            // Only bottom padding is set, to separate stacked rows.
            SetPadding(0, 0, 0, margin);
            this.labelTextView = FindViewById<TextView>(Resource.Id.widget_app_name);
            Orientation = Orientation.Horizontal;
        }

        public virtual void InitializeLight(LauncherAppWidgetInfo widgetProviderInfo)
        {
            this.WidgetProviderInfo = widgetProviderInfo;
            this.Label = widgetProviderInfo.Label;
            this.Name = widgetProviderInfo.Name;
            this.PackageName = widgetProviderInfo.PackageName;
            // The task is not awaited, so this method returns at once and the icon appears when
            // the preview has loaded.
            this.SetIconAsync(widgetProviderInfo);
            this.SetOnClickListener(this);
        }

        private async Task SetIconAsync(LauncherAppWidgetInfo widgetProviderInfo)
        {
            this.Icon = await widgetProviderInfo.GetPreviewIcon();
        }

        /// <summary>
        /// Declared virtual so derived rows can extend setup. Here it only forwards to
        /// InitializeLight.
        /// </summary>
        public virtual void Initialize(LauncherAppWidgetInfo widgetProviderInfo)
        {
            this.InitializeLight(widgetProviderInfo);
        }

        public void OnClick(AView v)
        {
            // Providers whose categories lack the HomeScreen flag are ignored. For example, a
            // widget offered only for the lock screen does nothing when tapped.
            if (!this.WidgetProviderInfo.AppWidgetProviderInfo.WidgetCategory.HasFlag(Android.Appwidget.AppWidgetCategory.HomeScreen))
            {
                return;
            }

            Utilities.UpdateDynamicViewsVisibility(this.mainActivity, 79, out bool _);
            this.mainActivity.AppService.AddWidget(this.WidgetProviderInfo);
        }
    }
}
