namespace Com.TalmeRex.Launcher.WinX.Views
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;

    using Com.TalmeRex.Launcher.WinX.Utility;
    using Com.TalmeRex.Launcher.WinX.Views.Controls;

    /// <summary>
    /// Class DynamicViewLayoutBase.
    /// Implements the <see cref="LinearLayout" />
    /// </summary>
    /// <seealso cref="LinearLayout" />
    public abstract class DynamicViewLayoutBase : LinearLayout
    {
        /// <summary>
        /// The main activity
        /// </summary>
        protected MainActivity mainActivity;

        /// <summary>
        /// The handler
        /// </summary>
        protected Handler handler;

        /// <summary>
        /// The runnable
        /// </summary>
        protected Action runnable;

        /// <summary>
        /// The timer started
        /// </summary>
        protected bool timerStarted;

        /// <summary>
        /// The initialized
        /// </summary>
        protected bool initialized = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicViewLayoutBase" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DynamicViewLayoutBase(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicViewLayoutBase" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        public DynamicViewLayoutBase(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicViewLayoutBase" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        /// <param name="defStyleAttr">The definition style attribute.</param>
        public DynamicViewLayoutBase(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicViewLayoutBase" /> class.
        /// </summary>
        /// <param name="javaReference">The java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected DynamicViewLayoutBase(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Gets the recurring interval in milli seconds.
        /// </summary>
        /// <value>The recurring interval in milli seconds.</value>
        protected abstract int RecurringIntervalInMilliSeconds { get; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
            // The flag is set here, but nothing shown in these files reads it.
            this.initialized = true;
            this.mainActivity = (MainActivity)this.Context;

            // A zero or negative interval means no handler or runnable is created, and
            // PopulateViewAsync never schedules refreshes.
            if (this.RecurringIntervalInMilliSeconds > 0)
            {
                this.handler = new Handler(Looper.MainLooper);
                // Each run schedules the next one only while the panel is visible and the work
                // returns true; otherwise timerStarted is cleared so a later PopulateViewAsync can
                // restart the loop.
                this.runnable = async () =>
                    {
                        var shouldContinue = await this.RecurringPopulationWorkAsync();
                        if (this.Visibility == Android.Views.ViewStates.Visible && shouldContinue)
                        {
                            Utilities.TriggerRunnableAfterDelay(ref this.handler, this.runnable, this.RecurringIntervalInMilliSeconds);
                        }
                        else
                        {
                            this.timerStarted = false;
                        }
                    };
            }

            // Attach for required events
            this.WinXSettingsChanged();
            // These handlers are added on every Initialize call, so initializing twice makes each
            // settings change apply twice.
            this.mainActivity.LauncherSettings.TransparencyChanged += this.WinXSettingsChanged;
            this.mainActivity.LauncherSettings.ThemeColorChanged += this.WinXSettingsChanged;
            this.mainActivity.LauncherSettings.LauncherStyleChanged += this.WinXSettingsChanged;
        }

        /// <summary>
        /// Called when [winx settings changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void WinXSettingsChanged(object sender = null, EventArgs e = null)
        {
            bool isLegacyMode = this.mainActivity.LauncherSettings.IsLegacyWindows10Mode;
            // The cast assumes the parent is a RelativeLayout; any other parent would throw here.
            var layoutParams = (RelativeLayout.LayoutParams)this.LayoutParameters;
            var innerMarigins = isLegacyMode ? 0 : this.mainActivity.DeviceConstants.SideMargin;
            // For example, with ButtonSize 48 and SideMargin 8, legacy mode gives side 0 and
            // bottom 48, while other modes give side 8 and bottom 56.
            var totalMargin = isLegacyMode ? this.mainActivity.DeviceConstants.ButtonSize : (this.mainActivity.DeviceConstants.ButtonSize + innerMarigins);

            layoutParams.MarginEnd = innerMarigins;
            layoutParams.RightMargin = innerMarigins;
            layoutParams.MarginStart = innerMarigins;
            layoutParams.LeftMargin = innerMarigins;
            layoutParams.BottomMargin = totalMargin;

            int radius = isLegacyMode ? 0 : this.mainActivity.DeviceConstants.WideRadius;
            var themeColorWithTransparency = ThemeUtilities.ThemeColorWithTransparency;
            this.SetRoundedViewColorAndRadius(themeColorWithTransparency, radius, ThemeUtilities.DynamicViewOutlineColor);
        }

        /// <summary>
        /// Populates the view from settings asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        internal async Task PopulateViewAsync()
        {
            // A hidden panel does no population and starts no timer; showing it again requires
            // another call here.
            if (this.Visibility != Android.Views.ViewStates.Visible)
            {
                return;
            }

            await this.OneTimePopulationWorkAsync();

            // timerStarted stops a second loop from starting when this runs while one is already
            // active.
            if (!this.timerStarted && this.RecurringIntervalInMilliSeconds > 0)
            {
                // A zero delay makes the first refresh run almost at once, not one interval later.
                Utilities.TriggerRunnableAfterDelay(ref this.handler, this.runnable, 0);
                this.timerStarted = true;
            }
        }

        /// <summary>
        /// Changes the visibility.
        /// </summary>
        /// <param name="visibilityState">State of the visibility.</param>
        public virtual void ChangeVisibility(Android.Views.ViewStates visibilityState)
        {
            try
            {
                switch (visibilityState)
                {
                    case Android.Views.ViewStates.Visible:
                        {
                            // The slide-up animation plays only on a real change, so showing an
                            // already visible panel does nothing.
                            if (this.Visibility != visibilityState)
                            {
                                this.Visibility = visibilityState;
                                this.BringToFront();
                                this.StartAnimation(this.mainActivity.SlideUpAnimation);
                            }

                            break;
                        }

                    case Android.Views.ViewStates.Invisible:
                    // Invisible is treated as Gone, so the panel gives up its layout space as
                    // well.
                    case Android.Views.ViewStates.Gone:
                        {
                            if (this.Visibility != Android.Views.ViewStates.Gone)
                            {
                                this.Visibility = Android.Views.ViewStates.Gone;
                                this.StartAnimation(this.mainActivity.SlideDownAnimation);
                            }

                            break;
                        }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ones the time population work asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        protected abstract Task OneTimePopulationWorkAsync();

        /// <summary>
        /// Recurrings the population work asynchronous.
        /// </summary>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        protected abstract Task<bool> RecurringPopulationWorkAsync();
    }
}
