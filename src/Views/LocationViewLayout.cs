namespace Com.TalmeRex.Launcher.WinX.Views
{
    using System;
    using System.Threading.Tasks;

    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    using Com.TalmeRex.Launcher.WinX.Services;
    using Com.TalmeRex.Launcher.WinX.Utility;
    using Com.TalmeRex.Launcher.WinX.Views.Controls;

    using Xamarin.Essentials;

    /// <summary>
    /// Class LocationViewLayout.
    /// Implements the <see cref="DynamicViewLayoutBase" />
    /// </summary>
    /// <seealso cref="DynamicViewLayoutBase" />
    public class LocationViewLayout : DynamicViewLayoutBase
    {
        /// <summary>
        /// The latitude view
        /// </summary>
        private KeyboardSettingControl latitudeView;

        /// <summary>
        /// The longitude view
        /// </summary>
        private KeyboardSettingControl longitudeView;

        /// <summary>
        /// The altitude view
        /// </summary>
        private KeyboardSettingControl altitudeView;

        /// <summary>
        /// The location progress text view
        /// </summary>
        private TextView locationProgressTextView;

        /// <summary>
        /// The location progress
        /// </summary>
        private ProgressBar locationProgress;

        /// <summary>
        /// The updated time stamp text view
        /// </summary>
        private KeyboardSettingControl updatedTimeStampTextView;

        /// <summary>
        /// The location data service
        /// </summary>
        private LocationDataService locationDataService;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public LocationViewLayout(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        public LocationViewLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationViewLayout" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        /// <param name="defStyleAttr">The definition style attribute.</param>
        public LocationViewLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationViewLayout" /> class.
        /// </summary>
        /// <param name="javaReference">The java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected LocationViewLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
        
        /// <summary>
        /// Gets the recurring interval in milli seconds.
        /// </summary>
        /// <value>The recurring interval in milli seconds.</value>
        protected override int RecurringIntervalInMilliSeconds => Constants.GPS_LOCATION_REFRESH_DURATION_MS;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The child views are looked up before base.Initialize, because that call runs
            // WinXSettingsChanged and sets up the refresh, and later work uses these fields.
            this.latitudeView = this.FindViewById<KeyboardSettingControl>(Resource.Id.latitudeView);
            this.longitudeView = this.FindViewById<KeyboardSettingControl>(Resource.Id.longitudeView);
            this.altitudeView = this.FindViewById<KeyboardSettingControl>(Resource.Id.altitudeView);

            this.locationProgressTextView = this.FindViewById<TextView>(Resource.Id.locationProgressTextView);
            this.locationProgress = this.FindViewById<ProgressBar>(Resource.Id.locationProgress);

            this.updatedTimeStampTextView = this.FindViewById<KeyboardSettingControl>(Resource.Id.updatedTimeStampTextView);

            base.Initialize();

            // The service is created after base.Initialize; nothing touches it until the first
            // refresh, which runs after PopulateViewAsync.
            this.locationDataService = new LocationDataService();
        }

        /// <summary>
        /// Gets the location asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task GetLocationAsync()
        {
            try
            {
                // Duplicating code as the first one is to show old values first
                this.PopulateLocationCoordinates(this.locationDataService.LocationData, this.locationDataService.LastUpdated);

                // A new fix is requested only when the cached data is stale; otherwise the cached
                // values shown above stand.
                if (!this.locationDataService.IsLocationDataFresh())
                {
                    this.locationProgressTextView.Text = this.Context.GetString(Resource.String.location_fetching);
                    this.locationProgress.Visibility = Android.Views.ViewStates.Visible;
                    // LastUpdated is read after the await, so the timestamp shown belongs to the
                    // newly fetched position.
                    this.PopulateLocationCoordinates(await this.locationDataService.GetFreshLocationAsync(), this.locationDataService.LastUpdated);
                }
            }
            catch (Exception exception)
            {
                // On failure the spinner is hidden and a not-available message shown; the values
                // shown earlier are not cleared.
                Android.Util.Log.Error("Location", "Unable to get Location" + exception);
                this.locationProgress.Visibility = Android.Views.ViewStates.Gone;
                this.locationProgressTextView.Text = this.Context.GetString(Resource.String.location_not_available);
            }
        }

        /// <summary>
        /// Populates the location coordinates.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="updatedTimestamp">The updated timestamp.</param>
        private void PopulateLocationCoordinates(Location position, DateTime updatedTimestamp)
        {
            // A null position leaves every field and the progress indicator unchanged.
            if (position != null)
            {
                this.latitudeView.Description = string.Format(this.Context.GetString(Resource.String.location_latitude_and_longitude), position.Latitude);
                this.longitudeView.Description = string.Format(this.Context.GetString(Resource.String.location_longitude_and_longitude), position.Longitude);

                if (position.Altitude.HasValue)
                {
                    // Altitude is shown to four decimals in the current culture; for example
                    // 123.456789 is shown as 123.4568.
                    this.altitudeView.Description = string.Format(this.Context.GetString(Resource.String.location_altitude_and_longitude), position.Altitude.Value.ToString("N4"));
                }
                else
                {
                    // The altitude row is hidden once no altitude arrives, and nothing here shows
                    // it again when a later fix has one.
                    this.altitudeView.Visibility = Android.Views.ViewStates.Gone;
                }

                // The "t" format is the short time pattern of the activity's culture, for example
                // 14:05 or 2:05 PM.
                this.updatedTimeStampTextView.Description = string.Format(this.Context.GetString(Resource.String.location_updated_on_format), updatedTimestamp.ToString("t", this.mainActivity.CurrentCulture));
                this.locationProgressTextView.Text = string.Empty;
                this.locationProgress.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// One time population work as an asynchronous operation.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OneTimePopulationWorkAsync()
        {
            await Task.Delay(0);
        }

        /// <summary>
        /// Recurrings the population work asynchronous.
        /// </summary>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);

            // Without location permission the refresh does nothing, yet still returns true so the
            // 30-second timer keeps running.
            if (this.mainActivity.PermissionsManager.CheckLocationPermission(PermissionsManager.LocationPermissionRequestIdFromLocationView))
            {
                await this.GetLocationAsync();
            }

            return true;
        }
    }
}
