/*
 * Lists one hidden app as a full-width row whose only own menu action is to unhide it through the
 * app service. SetCustomConfiguration stretches the row and its label. A long press builds a menu
 * from hidden_app_control, and OnMenuItemClick handles unhide and passes any other item to the
 * base handler.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class HiddenAppControl : AppControlBase
    {
        #region Constructors

        public HiddenAppControl(MainActivity context) : base(context)
        {
        }

        public HiddenAppControl(MainActivity context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HiddenAppControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected HiddenAppControl(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Methods

        protected override void SetCustomConfiguration()
        {
            base.SetCustomConfiguration();
            // Removing the width cap and enabling horizontal scrolling keeps the label on one
            // line, with an end ellipsis for names wider than the row.
            labelTextView.SetMaxWidth(int.MaxValue);
            LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            this.labelTextView.SetHorizontallyScrolling(true);
            labelTextView.Ellipsize = TextUtils.TruncateAt.End;
        }

        public override bool OnLongClick(View v)
        {
            var menu = new IconizedMenu(this.mainActivity, this);
            menu.MenuItemClicked += OnMenuItemClick;
            menu.Inflate(Resource.Menu.hidden_app_control);
            menu.Show();
            // Returning true consumes the long press.
            return true;
        }

        protected override void OnMenuItemClick(object sender, System.EventArgs e)
        {
            switch (((PopupMenuItemControl)sender).ItemId)
            {
                case Resource.Id.unhide_control_sub_menu:
                    this.mainActivity.AppService.UnhideApp(this.PackageName);
                    break;
                default:
                    base.OnMenuItemClick(sender, e);
                    break;
            }
        }

        #endregion
    }
}
