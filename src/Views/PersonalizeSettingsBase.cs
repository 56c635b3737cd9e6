/*
 * Provides the shared base for personalization panels, a LinearLayout that holds the hosting
 * activity and its launcher settings. It links each panel to a ribbon button id and leaves the
 * actual view setup to subclasses.
 */
using Android.Content;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.Settings;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public abstract class PersonalizeSettingsBase : LinearLayout
    {
        public int AssociatedRibbonButtonId { get; set; }
        protected MainActivity MainActivity { get; private set; }
        protected LauncherSettings LauncherSettings { get; private set; }

        public PersonalizeSettingsBase(Context context) : base(context) { DrawViews(context); }
        public PersonalizeSettingsBase(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { DrawViews(context); }
        public PersonalizeSettingsBase(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { DrawViews(context); }
        /// <summary>
        /// Unlike the other constructors, this one does not call DrawViews, so MainActivity and
        /// LauncherSettings stay unset on this path.
        /// </summary>
        protected PersonalizeSettingsBase(global::System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Casts the view's context to MainActivity, so these panels can only be created with that
        /// activity as context.
        /// </summary>
        protected virtual void DrawViews(Context context)
        {
            MainActivity = (MainActivity)Context;
            LauncherSettings = MainActivity.LauncherSettings;
        }

        /// <summary>
        /// Stores the ribbon button id, then lets the subclass fill in its views; call it only
        /// after construction has inflated the layout.
        /// </summary>
        public virtual void Initialize(int associatedRibbonButtonId)
        {
            AssociatedRibbonButtonId = associatedRibbonButtonId;
            InitializeView();
        }

        protected abstract void InitializeView();

        public virtual void OnViewClosed() { }
    }
}
