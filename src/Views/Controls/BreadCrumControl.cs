/*
 * Builds a folder breadcrumb bar. BreadCrumControl.Initialize trims a slash-separated path, splits
 * it into segments, and shows a root label when there are no segments. It then adds one
 * BreadCrumSegment view per non-empty segment into a container inside a horizontal scroll view.
 * Each segment forwards taps to its parent's SegmentClickedAsync, which raises
 * BreadcrumClickedAsync with the segment's index; the root icon raises the same event with a null
 * index. Both classes cast their Context to MainActivity, and Initialize must run before any tap
 * because the click handlers and container references are set there.
 */
using System.Threading.Tasks;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class BreadCrumSegment : LinearLayout
    {
        #region Properties

        private MainActivity mainActivity;
        private BreadCrumControl parentControl;
        private TextView textView;

        public string SegmentName { get; set; }

        /// <summary>
        /// Position in the full Segments array, not in the row of visible segments: skipped empty
        /// entries still use up an index, so subscribers can index Segments with it directly.
        /// </summary>
        public int SegmentIndex { get; private set; }
        #endregion Properties

        #region Constructors

        public BreadCrumSegment(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public BreadCrumSegment(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public BreadCrumSegment(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        protected BreadCrumSegment(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }
        #endregion Constructors

        #region View Launch and Interactions

        private void DrawViews(Context context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.control_bread_crum_segment, this);
            this.Focusable = true;
            // A direct cast, so inflating this view from any context that is not a MainActivity
            // throws InvalidCastException.
            this.mainActivity = (MainActivity)context;
        }

        internal void Initialize(BreadCrumControl parentControl, string segmentName, int segmentIndex)
        {
            // Width wraps the segment text while height fills the bar, so segments of different
            // lengths line up in one row.
            this.LayoutParameters = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
            this.parentControl = parentControl;
            this.SegmentName = segmentName;
            this.SegmentIndex = segmentIndex;

            this.textView = this.FindViewById<TextView>(Resource.Id.breadCrumSegmentText);
            this.textView.Text = segmentName;
            // The handler ignores the view id and the button and only hands this segment to the
            // parent control.
            ConfigureAsyncButtonHandlers(this.textView, this.mainActivity, null, this.OnSegmentClickedAsync);
        }

        private async Task OnSegmentClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            await this.parentControl.SegmentClickedAsync(this);
        }
        #endregion View Interactions
    }

    public class BreadCrumControl : LinearLayout
    {
        #region Event Handlers

        /// <summary>
        /// Handlers return a Task so the control can await them; with several subscribers, invoking
        /// the multicast delegate yields only the last handler's Task.
        /// </summary>
        public delegate Task BreadcrumClickedEventHandlerAsync(object sender, BreadcrumClickedEventArgs e);
        public event BreadcrumClickedEventHandlerAsync BreadcrumClickedAsync;

        #endregion Event Handlers

        #region Properties
        private MainActivity mainActivity;
        private LinearLayout breadCrumContainer;

        /// <summary>
        /// Split path parts in order, or an empty array for the root; set only by Initialize.
        /// </summary>
        public string[] Segments { get; private set; }

        public string CurrentFolderName { get; private set; }

        #endregion Properties

        #region Constructors

        public BreadCrumControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public BreadCrumControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public BreadCrumControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        protected BreadCrumControl(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }
        #endregion Constructors

        #region Controller Launch

        private void DrawViews(Context context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.control_bread_crum, this);
            this.mainActivity = (MainActivity)context;
        }
        #endregion Controller Launch

        #region View Interactions

        /// <summary>
        /// Worked example: "/Documents/Photos/" trims to "Documents/Photos", splits into
        /// ["Documents","Photos"], and CurrentFolderName becomes "Photos". "/" trims to an empty
        /// string and takes the root branch. A null path throws at Trim.
        /// </summary>
        internal void Initialize(string path)
        {
            path = path.Trim('/');

            if (!string.IsNullOrEmpty(path))
            {
                // An interior double slash such as "a//b" produces an empty entry;
                // InflateBreadCrums skips it, but it still takes index 1.
                this.Segments = path.Split("/");
            }
            else
            {
                this.Segments = new string[0];
            }

            this.breadCrumContainer = this.FindViewById<LinearLayout>(Resource.Id.breadCrumContainer);
            var thisPcTextView = this.FindViewById<TextView>(Resource.Id.thisPCText);

            if (this.Segments.Length == 0)
            {
                thisPcTextView.Visibility = ViewStates.Visible;
                // At the root the folder name comes from the file explorer service instead of the
                // path.
                this.CurrentFolderName = this.mainActivity.FileExplorerService.ThisPCFolderName;
            }
            else
            {
                thisPcTextView.Visibility = ViewStates.Gone;
                this.CurrentFolderName = this.Segments[this.Segments.Length - 1];
            }

            var thisPcIcon = this.FindViewById<ImageView>(Resource.Id.breadCrumThisPC);
            ConfigureAsyncButtonHandlers(thisPcIcon, mainActivity, default(int?), this.OnRootFolderButtonClicked);
            this.InflateBreadCrums(this.Segments);
        }

        private async Task OnRootFolderButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            // A null index means the root was tapped. With no subscribers the null-conditional
            // gives null, and the coalesce substitutes a completed task so the await does not
            // throw.
            await (this.BreadcrumClickedAsync?.Invoke(this, new BreadcrumClickedEventArgs(null)) ?? Task.CompletedTask);
        }

        private void InflateBreadCrums(string[] segments)
        {
            // Clearing first makes a repeated Initialize replace the segments rather than append
            // to them.
            this.breadCrumContainer.RemoveAllViews();
            if (segments != null)
            {
                for (int i = 0; i < segments.Length; ++i)
                {
                    if (!string.IsNullOrEmpty(segments[i]))
                    {
                        var breadCrumSegment = new BreadCrumSegment(this.mainActivity);
                        breadCrumSegment.Initialize(this, segments[i], i);
                        this.breadCrumContainer.AddView(breadCrumSegment);
                    }
                }

                this.AlignBreadCrumsToRight();
            }
        }

        /// <summary>
        /// The scroll is posted 10 ms later so that it runs after layout has measured the newly
        /// added segments. It scrolls to the far end, which is left in RTL, so the deepest folder
        /// stays in view.
        /// </summary>
        public void AlignBreadCrumsToRight()
        {
            var scrollView = this.FindViewById<HorizontalScrollView>(Resource.Id.breadCrumScrollView);
            var postDelayAction = new System.Action(() =>
            {
                scrollView.FullScroll(this.mainActivity.DeviceConstants.IsRtl ? FocusSearchDirection.Left : FocusSearchDirection.Right);
            });

            scrollView.PostDelayed(postDelayAction, 10);
        }

        internal async Task SegmentClickedAsync(BreadCrumSegment breadCrumSegment)
        {
            // A null segment gives a null index, which subscribers receive the same way as a root
            // click.
            var segmentIndex = breadCrumSegment?.SegmentIndex;
            await (this.BreadcrumClickedAsync?.Invoke(this, new BreadcrumClickedEventArgs(segmentIndex)) ?? Task.CompletedTask);
        }

        #endregion View Interactions
    }
}
