/*
 * Shows storage usage for one local drive or for OneDrive as a title, an optional icon, usage text
 * and a progress bar. Every constructor except the JNI one inflates memory_control and caches the
 * child views. Initialize must run before RefreshMemoryDetailsAsync, because the refresh reads
 * MemoryControlData to choose between the OneDrive quota query and local memory details for
 * DrivePath.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Services;
using JoanZapata.XamarinIconify.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class MemoryControl : LinearLayout
    {
        #region Fields
        private MainActivity mainActivity;
        private TextView memoryTitle;
        private IconTextView memoryImage;
        private TextView memoryUsageInfo;
        private ProgressBar memoryConsumptionProgress;

        #endregion

        #region Properties    

        public MemoryControlData MemoryControlData { get; private set; }

        #endregion

        #region Constructors

        public MemoryControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public MemoryControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public MemoryControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        /// <summary>
        /// Wraps an existing Java object and skips DrawViews, so the cached view fields are not set
        /// on this path.
        /// </summary>
        protected MemoryControl(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Methods
        private void DrawViews(Context context)
        {
            // The context must be a MainActivity; any other type makes this cast throw.
            mainActivity = (MainActivity)context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.memory_control, this);
            Orientation = Orientation.Horizontal;
            LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

            this.memoryTitle = FindViewById<TextView>(Resource.Id.memoryTitle);
            this.memoryImage = FindViewById<IconTextView>(Resource.Id.memoryImage);
            this.memoryUsageInfo = FindViewById<TextView>(Resource.Id.memoryUsageInfo);
            this.memoryConsumptionProgress = FindViewById<ProgressBar>(Resource.Id.memoryConsumptionProgress);
        }

        internal void Initialize(MemoryControlData memoryControlData)
        {
            this.MemoryControlData = memoryControlData;
            this.memoryTitle.Text = memoryControlData.MemoryControlTitle;

            // A resource id of zero or less means no icon, so the icon view is removed from the
            // layout rather than left empty.
            if(memoryControlData.TextIconResource <= 0)
            {
                this.memoryImage.Visibility = ViewStates.Gone;
            }
            else
            {
                this.memoryImage.Text = this.mainActivity.GetString(memoryControlData.TextIconResource);
            }
            
            // Started without being awaited, so Initialize returns before the usage text and
            // progress bar are filled in.
            this.RefreshMemoryDetailsAsync();
        }

        internal async Task RefreshMemoryDetailsAsync()
        {
            MemoryDetails memoryDetails;
            if (MemoryControlData.StorageMediaType == Utility.StorageMediaType.OneDrive)
            {
                memoryDetails = await mainActivity.OneDriveService.GetOneDriveQuotaAsync();
            }
            else
            {
                memoryDetails = mainActivity.MemoryService.GetMomoryDetails(MemoryControlData.DrivePath);
            }

            // A local drive with no details hides the whole control, while OneDrive stays visible
            // even when its quota is null and keeps whatever text it already had.
            base.Visibility = MemoryControlData.StorageMediaType != Utility.StorageMediaType.OneDrive && memoryDetails == null
                ? ViewStates.Gone : ViewStates.Visible;

            if (memoryDetails != null)
            {
                string memoryUsageFormat = this.mainActivity.Resources.GetString(Resource.String.memory_usage_format);
                // The format string receives the available amount first and the total second.
                memoryUsageInfo.Text = string.Format(memoryUsageFormat, memoryDetails.Available, memoryDetails.Total);
                memoryConsumptionProgress.Progress = memoryDetails.FillPercentage;
            }
        }

        #endregion
    }
}
