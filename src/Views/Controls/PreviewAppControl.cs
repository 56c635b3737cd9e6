/*
 * Shows a single app with a caller-supplied bitmap as its icon, for use in icon previews. The
 * Initialize overload runs the base initialization, then replaces the icon image and sets checkbox
 * visibility. SetCustomConfiguration removes the label's width cap, lays the text out as in
 * landscape and fills the parent's width. A long press opens an options menu, and a plain click
 * does nothing.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    using Android.Content;
    using Android.Graphics;
    using Android.Widget;
    using Com.TalmeRex.Launcher.WinX.Data.App;

    using AView = global::Android.Views.View;
    using Color = global::Android.Graphics.Color;
    using Object = Java.Lang.Object;

    public class PreviewAppControl : DemoAppControl
    {
        public PreviewAppControl(Context context) : base(context)
        {
        }

        public PreviewAppControl(Context context, global::Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PreviewAppControl(Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PreviewAppControl(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void SetCustomConfiguration()
        {
            base.SetCustomConfiguration();

            // A maximum of int.MaxValue lets the label grow to the full row width.
            this.labelTextView.SetMaxWidth(int.MaxValue);
            this.SetTextViewGravity(global::Android.Content.Res.Orientation.Landscape);
            this.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

            this.SetCheckBoxVisibility(true);
        }

        public void Initialize(App app, Bitmap bitmapIcon, bool showCheckbox)
        {
            this.Initialize(app, true);
            // The bitmap is set after the base Initialize so that it replaces any icon set during
            // that call.
            this.IconView.SetImageBitmap(bitmapIcon);
            this.SetCheckBoxVisibility(showCheckbox);
        }

        public override bool OnLongClick(AView v)
        {
            var dropDownMenu = new IconizedMenu(this.mainActivity, this);
            // The item handler is attached before inflating. Menu errors are swallowed, and
            // returning true always consumes the long press.
            dropDownMenu.MenuItemClicked += this.OnMenuItemClick;

            try
            {
                dropDownMenu.Inflate(Resource.Menu.menu_app_options_preview);
                dropDownMenu.Show();
            }
            catch (global::System.Exception)
            {
            }

            return true;
        }

        public override void OnClick(AView v)
        {
        }

        protected override void OnCheckBoxCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            base.OnCheckBoxCheckedChange(sender, e);
        }
    }
}
