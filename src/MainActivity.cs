/*
 * The home-screen activity for the launcher: it starts every service the rest of the program uses
 * and exposes each one through a public property and the static MainActivityInstance. OnCreate
 * sets things up in a fixed order: exception handler, culture, icon fonts, base creation,
 * broadcast receivers, services, layout inflation, then the taskbar and window manager. Later
 * lifecycle callbacks reuse that shared state: widget listening follows OnStart/OnStop, and the
 * receivers registered in OnCreate are removed in OnDestroy. Activity results, permission results
 * and system alerts are passed on to subscribers. TryStartActivity and TryStartActivityForResult
 * wrap launches so failures become toasts or error reports instead of crashes.
 */
using System;
using System.Globalization;
using System.Linq;

using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views;
using JoanZapata.XamarinIconify;
using JoanZapata.XamarinIconify.Fonts;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Widgets;
using Android.Views;
using Android.Appwidget;
using Android.Net;
using Android.Provider;
using Android.Webkit;
using Android.Bluetooth;
using Android.Speech.Tts;
using Android.Views.InputMethods;
using Android.Views.Animations;
using static Android.Views.View;
using Java.Text;
using Android.Telephony;
using Android.Database;
using Encoding = System.Text.Encoding;
using Point = Android.Graphics.Point;
using Uri = Android.Net.Uri;
using AndroidX.Palette.Graphics;
using Syncfusion.Licensing;

namespace Com.TalmeRex.Launcher.WinX
{
	/// <summary>
	/// The HOME and DEFAULT categories make this activity a home-screen candidate. The listed
	/// ConfigurationChanges, such as orientation, screen size and UI mode, are handled without
	/// recreating the activity, and SingleTask keeps one instance in its task.
	/// </summary>
	[IntentFilter(new[] { Intent.ActionMain }, Categories = new[] { Intent.CategoryHome, Intent.CategoryDefault })]
	[Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Wallpaper", MainLauncher = true, LaunchMode = LaunchMode.SingleTask, WindowSoftInputMode= Android.Views.SoftInput.AdjustNothing, StateNotNeeded = true, ClearTaskOnLaunch = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenLayout | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.LayoutDirection | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Navigation | Android.Content.PM.ConfigChanges.UiMode)]
	public class MainActivity : AppCompatActivity
	{
		// Raised by OnActivityResult for every request code, so each subscriber has to filter by
		// the code it used.
		public delegate void ActivityResultEventHandler(object sender, ActivityResultEventArgs e);
		public delegate void SystemAlertsEventHandler(object sender, SystemAlertsEventArgs e);

		// Log tag built from the class name, used by the debug log in OnCreate.
		private static readonly string TAG = typeof(MainActivity).Name;

		MainLayout mainLayout;

		public LauncherAppWidgetHost AppWidgetHost { get; private set; }

		// Subscribers get requestCode, resultCode and data unchanged, through
		// ActivityResultEventArgs.
		public event ActivityResultEventHandler ActivityResultCalled;
		public event SystemAlertsEventHandler SystemAlertsReceived;

		// Assigned in OnCreate only after InitializeServices runs, so code inside service
		// constructors that reads it still sees the earlier value, which is null on first launch.
		public static MainActivity MainActivityInstance { get; private set; }

		public WindowsTaskBarLayout WindowsTaskBarLayout { get; private set; }

		public event EventHandler DoubleClickOnHomeButton; 

		AppChangeReceiver appChangeReceiver;

		public AppService AppService { get; private set; }

		public MemoryService MemoryService { get; private set; }

		public TelephoneService TelephoneService { get; private set; }

		public LauncherWifiService LauncherWifiService { get; private set; }

		public LauncherAudioService LauncherAudioService { get; private set; }

		public SecurityService FingerPrintService { get; private set; }

		public KeyboardService KeyboardService { get; private set; }

		public BillingService BillingService { get; private set; }

		public GooglePlayCoreService GooglePlayCoreService { get; private set; }

		internal OneDriveService OneDriveService { get; private set; }

		public FileExplorerService FileExplorerService { get; private set; }

		public LauncherClipboardService LauncherClipboardService { get; private set; }

		public DeviceConstants DeviceConstants { get; private set; }

		public DeviceAdminService DeviceAdminService { get; private set; }

		public WindowsManager WindowsManager { get; private set; }

		public LauncherSettings LauncherSettings { get; private set; }

		public RecycleBinSerializableData RecycleBinMappingData { get; private set; }

		public NotificationSerializableData NotificationDataList { get; private set; }

		public IconPackService IconPackService { get; private set; }

		public LocalStorageService LocalStorageService { get; private set; }

		public SystemAlertsReceiver AlertsReceiver { get; private set; }

		public CultureInfo CurrentCulture { get; private set; }

		public PermissionsManager PermissionsManager { get; private set; }

		public Android.Views.Animations.Animation SlideUpAnimation { get; private set; }

		public Android.Views.Animations.Animation SlideDownAnimation { get; private set; }

		public Android.Views.Animations.Animation ShakeAnimation { get; private set; }
		public WallpaperService WinXWallpaperService { get; private set; }

		private ExceptionHandler UnhandledExceptionHandler;


		protected override void OnCreate(Bundle savedInstanceState)
		{
			Android.Util.Log.Debug(TAG, "Calling OnCrete");


			// Registers the component license before any of that library's controls can be
			// inflated by SetContentView.
			SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

			// Must run before InitializeServices, which calls
			// CheckLastLoadCrashMessageAndAskEmailPermission on this handler.
			SetUncaughtExceptionHandler();

			SetCurrentCulture();
			// The icon font modules are registered before the layout is inflated, so icon views in
			// activity_main can resolve their glyphs.
			Iconify
				.With(new FontAwesomeModule())
				.With(new EntypoModule())
				.With(new TypiconsModule())
				.With(new MaterialModule())
				.With(new MaterialCommunityModule())
				.With(new WeathericonsModule())
				.With(new SimpleLineIconsModule())
				.With(new MeteoconsModule())
				.With(new IonIconsModule())
				.With(new FluentRegularFontModule())
				.With(new FluentFilledFontModule())
				.With(new WinXFontModule());

			base.OnCreate(savedInstanceState);


			// Receivers are registered once per creation and released in OnDestroy through
			// UnregisterBroadcastReceivers.
			RegisterBroadcastReceivers();


			InitializeServices();

			MainActivityInstance = this;

			FullScreenImmersive();

			ThemeUtilities.OnActivityCreateSetTheme(this);

			// Layout inflation has to come after the services and theme, and InitializeLayouts
			// needs the inflated views from here.
			SetContentView(Resource.Layout.activity_main);

			InitializeLayouts();

			PopulateLatestFeatureVersion();

			// An empty VmPolicy replaces whatever VM policy was active, so no VM-level StrictMode
			// checks apply from here on.
			StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			try
			{
				// Any exception from saving state is swallowed, and the activity goes on without
				// saved state.
				base.OnSaveInstanceState(outState);
			}
			catch { }
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			try
			{
				// QuickActionViewLayout events are switched off while the base class restores view
				// state, so restoration runs with them silenced.
				QuickActionViewLayout.DisableEvents();
				base.OnRestoreInstanceState(savedInstanceState);
				QuickActionViewLayout.EnableEvents();
			}
			catch { }
		}

		private void PopulateLatestFeatureVersion()
		{
			// Each creation stamps the stored feature version with Constants.LatestFeatureVersion.
			LocalStorageService.FeatureVersion = Constants.LatestFeatureVersion;
		}

		private void SetUncaughtExceptionHandler() => UnhandledExceptionHandler = new ExceptionHandler(this);

        public void FullScreenImmersive() => Utilities.FullScreenImmersive(this, this.Window);

		private void SetCurrentCulture()
		{
			try
			{
				string language = Utilities.DeviceLocale(this).ToLanguageTag();

				// Note: in-ID is used in Indonesian to identify bahasa
				// https://en.wikipedia.org/wiki/Indonesian_language#Standardisation
				// https://forums.xamarin.com/discussion/72701/how-can-i-support-the-indonesian-language-code-in
                language = language.Replace("in-", "id-");
				
				// If the tag can't become a culture, the catch leaves CurrentCulture unset (null
				// on first creation) and reports the exception instead of stopping OnCreate.
				this.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
			}
			catch (Exception ex)
			{
				Utilities.SendEmailForBenignException(this, ex, "SetCurrentCulture threw exception");
			}
		}

		private void InitializeServices()
		{
			SlideUpAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_from_bottom);
			SlideDownAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_to_bottom);
			ShakeAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.shake);
			KeyboardService = new KeyboardService(this);
			BillingService = new BillingService(this);
			GooglePlayCoreService = new GooglePlayCoreService(this);

			DeviceConstants = new DeviceConstants(this);
			// LocalStorageService has to exist before LauncherSettings, RecycleBinMappingData and
			// NotificationDataList, which all take it as an argument.
			LocalStorageService = new LocalStorageService(this);
			LocalStorageService.GetDateOfInstallInUtc();
			LauncherSettings = LauncherSettings.GetInstance(LocalStorageService);
			OneDriveService = new OneDriveService(this);
			FileExplorerService = new FileExplorerService(this);
			LauncherClipboardService = new LauncherClipboardService(this);
			DeviceAdminService = new DeviceAdminService(this);
			WinXWallpaperService = new WallpaperService(this);
			RecycleBinMappingData = RecycleBinSerializableData.GetInstance(this, LocalStorageService);
			NotificationDataList = NotificationSerializableData.GetInstance(this, LocalStorageService);

			MemoryService = new MemoryService(this);
			AppService = new AppService(this);
			IconPackService = new IconPackService(this);
			TelephoneService = new TelephoneService(this);
			LauncherWifiService = new LauncherWifiService(this);
			LauncherAudioService = new LauncherAudioService(this);
			FingerPrintService = new SecurityService(this);
			PermissionsManager = new PermissionsManager(this);
			try
			{
				// A failure to start the notification listener service is ignored, and the
				// launcher continues without it.
				StartService(new Intent(this, typeof(LauncherNotificationListenerService)));
			}
			catch (Exception)
			{
			}

			// One widget host per activity; OnStart and OnStop start and stop its listening.
			AppWidgetHost = new LauncherAppWidgetHost(this, 2131296257);

			UnhandledExceptionHandler.CheckLastLoadCrashMessageAndAskEmailPermission();

			// Reapplies immersive mode whenever the navigation-bar setting changes, so the new
			// choice takes effect at once.
			LauncherSettings.ShowAndroidNavigationBarSettingChanged += LauncherSettings_ShowAndroidNavigationBarSettingChanged;
		}



		void LauncherSettings_ShowAndroidNavigationBarSettingChanged(object sender, EventArgs e)
		{
			FullScreenImmersive();
		}

		public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			// KeyboardService gets the key first, and the base handler runs only if it returns
			// false.
			return KeyboardService.OnKeyDown(keyCode, e) || base.OnKeyDown(keyCode, e);
		}

		public override bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			return KeyboardService.OnKeyUp(keyCode, e) || base.OnKeyUp(keyCode, e);
		}

		private void InitializeLayouts()
		{
			this.mainLayout = FindViewById<MainLayout>(Resource.Id.main_layout);
			// The main layout is initialized before the taskbar, and WindowsManager is created
			// last, after both views exist.
			mainLayout.Initialize();

			WindowsTaskBarLayout = FindViewById<WindowsTaskBarLayout>(Resource.Id.taskbar_layout);
			WindowsTaskBarLayout.Initialize();

			WindowsManager = new WindowsManager(this);
		}

		protected override void OnStart()
		{
			base.OnStart();
			FullScreenImmersive();

			try
			{
				// A null host is skipped, and an exception while starting to listen is swallowed.
				AppWidgetHost?.StartListening();
			}
			catch { }

			// Fires the wallpaper refresh event on every start, including a return from another
			// app.
			LocalStorageService.RaiseWallPaperRefreshedEvent();
		}

		protected override void OnStop()
		{
			base.OnStop();

			try
			{
				AppWidgetHost?.StopListening();
			}
			catch { }
		}

        protected override void OnPause()
        {
            base.OnPause();
            // Each pause, such as leaving for another app, runs the taskbar's home-button action.
            WindowsTaskBarLayout.OnHomeButtonClick();
        }

        protected override void OnDestroy()
		{
			// Receivers are unregistered and the Wi-Fi service is torn down before the base class
			// destroys the activity.
			UnregisterBroadcastReceivers();
			base.OnDestroy();
		}

		public void OnDoubleClickOnHomeButton()
		{
			DoubleClickOnHomeButton?.Invoke(this, new EventArgs());
		}

		private void RegisterBroadcastReceivers()
		{
			// An existing receiver instance is reused if one is already set.
			if (appChangeReceiver == null)
			{
				appChangeReceiver = new AppChangeReceiver();
			}

			RegisterReceiver(appChangeReceiver, appChangeReceiver.IntentFilter);

			if (AlertsReceiver == null)
			{
				AlertsReceiver = new SystemAlertsReceiver();
			}

			RegisterReceiver(AlertsReceiver, AlertsReceiver.IntentFilter);

			// Re-raises each system alert with this activity as the sender, so listeners subscribe
			// here rather than to the receiver.
			AlertsReceiver.SystemAlertsReceived += (object sender, SystemAlertsEventArgs e) =>
			{
				SystemAlertsReceived?.Invoke(this, e);
			};
		}

		private void UnregisterBroadcastReceivers()
		{
			UnregisterReceiver(appChangeReceiver);
			UnregisterReceiver(AlertsReceiver);
			LauncherWifiService.OnDestroy();
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			ActivityResultCalled?.Invoke(this, new ActivityResultEventArgs(requestCode, resultCode, data));
		}

		public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			// The permissions manager decides what to do for each requestCode and awaits its
			// handling.
			await PermissionsManager.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}



		// Returns true once StartActivityForResult returns without throwing. On any exception it
		// optionally shows the toast resource, optionally reports the exception with the extra
		// message, and returns false.
		public bool TryStartActivityForResult(Intent intent, int requestCode, int? errorMessageResource = null, string additionalMessageToLog = null, bool sendEmailForError = true)
		{
			try
			{
				StartActivityForResult(intent, requestCode);

				return true;
			}
			catch (Exception ex)
			{
				if (errorMessageResource!=null)
					Utilities.ShowToast(this, errorMessageResource.Value);

				if (sendEmailForError)
					Utilities.SendEmailForBenignException(this, ex, additionalMessageToLog);

				return false;
			}
		}


		// Returns true only when a non-null intent starts. A null intent returns false with no
		// toast and no report. Every failure path also returns false.
		public bool TryStartActivity(Intent intent, int? errorMessageResource = null, string additionalMessageToLog = null, bool sendEmailForError = true)
		{
			Exception permissionException = null;
			try
			{
				if (intent != null)
				{
					StartActivity(intent);

					return true;
				}
			}
			catch (Java.Lang.SecurityException ex)
			{
				// The permission is identified by searching the exception message. For CALL_PHONE,
				// if CheckPhoneCallPermission returns false the user gets a toast naming the
				// permission and nothing is reported; if it returns true the exception falls
				// through to the generic reporting below.
				if(ex.Message.Contains("android.permission.CALL_PHONE"))
				{
					if (!PermissionsManager.CheckPhoneCallPermission(PermissionsManager.CallPermissionRequestId))
					{
						string message = string.Format(GetString(Resource.String.launcher_permissions_access_alert_message), "'Make and manage phone calls'");

						Utilities.ShowToast(this, message);
					}
					else
						permissionException = ex;
				}
				else if(ex.Message.Contains("android.permission.WRITE_EXTERNAL_STORAGE") || ex.Message.Contains("android.permission.READ_EXTERNAL_STORAGE"))
                {
					// Same pattern for either storage permission, checked through
					// CheckWriteStoragePermission with the storage request id.
					if (!PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestId))
					{
						string message = string.Format(GetString(Resource.String.launcher_permissions_access_alert_message), "'Storage'");

						Utilities.ShowToast(this, message);
					}
					else
						permissionException = ex;
				}
				else if (ex.Message.Contains("android.permission.DEVICE_POWER"))
				{
						// Device power is never reported as an error; the user only sees the
						// toast.
						string message = string.Format(GetString(Resource.String.launcher_permissions_access_alert_message), "'Device Power'");

						Utilities.ShowToast(this, message);
				}
                else if (ex.Message.Contains("com.huawei.contacts.permission.CHOOSE_SUBSCRIPTION_HUAWEI"))
                {
                    // This vendor subscription permission also only shows a toast and isn't
                    // reported.
                    Utilities.ShowToast(this, string.Format(GetString(Resource.String.launcher_permissions_access_alert_message), "com.huawei.contacts.permission.CHOOSE_SUBSCRIPTION_HUAWEI"));
                }
                else
                {
                    // Any other security exception, and any non-security exception from the catch
                    // below, goes to the shared error handling.
                    permissionException = ex;
                }
            }
			catch (Exception ex)
			{
				permissionException = ex;
			}
			// Example: an unmatched SecurityException with errorMessageResource set and
			// sendEmailForError true shows that toast, sends the report, and returns false.
			if (permissionException != null)
			{
				if (errorMessageResource != null)
					Utilities.ShowToast(this, errorMessageResource.Value);

				if (sendEmailForError)
					Utilities.SendEmailForBenignException(this, permissionException, additionalMessageToLog);
			}
			return false;
		}
	}
}
