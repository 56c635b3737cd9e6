namespace Com.TalmeRex.Launcher.WinX.Views
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;

    using Com.TalmeRex.Launcher.WinX.Utility;

    /// <summary>
    /// Class MainLayout.
    /// Implements the <see cref="RelativeLayout" />
    /// </summary>
    /// <seealso cref="RelativeLayout" />
    public class MainLayout : RelativeLayout, MainLayout.IListener
    {
        /// <summary>
        /// The listener
        /// </summary>
        private IListener listener;

        /// <summary>
        /// Gets a value indicating whether this instance is soft keyboard showing.
        /// </summary>
        /// <value><c>true</c> if this instance is soft keyboard showing; otherwise, <c>false</c>.</value>
        public bool IsSoftKeyboardShowing { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public MainLayout(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        public MainLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        /// <param name="defStyleAttr">The definition style attribute.</param>
        public MainLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainLayout" /> class.
        /// </summary>
        /// <param name="javaReference">The java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected MainLayout(System.IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // The layout registers itself as its own listener; SetListener can replace it with
            // another one.
            this.SetListener(this);
        }

        /// <summary>
        /// Sets the listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        public void SetListener(IListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Implements the on measure event
        /// </summary>
        /// <param name="widthMeasureSpec">Width measure spec.</param>
        /// <param name="heightMeasureSpec">Height measure spec.</param>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Measuring failures are caught and reported instead of being rethrown, so a layout
            // error does not end the activity.
            try
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
            catch (System.Exception exception)
            {
                Utilities.SendEmailForBenignException((MainActivity)this.Context, exception, $"{nameof(MainLayout)}.{nameof(this.OnMeasure)}");
            }
        }

        /// <summary>
        /// Called when [soft keyboard shown].
        /// </summary>
        /// <param name="isShowing">if set to <c>true</c> [is showing].</param>
        public void OnSoftKeyboardShown(bool isShowing)
        {
            // Only records the state; other code reads IsSoftKeyboardShowing when it needs to
            // know.
            this.IsSoftKeyboardShowing = isShowing;
        }

        /// <summary>
        /// Interface IListener
        /// </summary>
        public interface IListener
        {
            /// <summary>
            /// Called when [soft keyboard shown].
            /// </summary>
            /// <param name="isShowing">if set to <c>true</c> [is showing].</param>
            void OnSoftKeyboardShown(bool isShowing);
        }
    }
}
