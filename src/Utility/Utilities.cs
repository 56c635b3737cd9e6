/*
 * Static helpers used throughout the launcher's main activity. They cover confirmation and
 * progress dialogs, hover and focus highlighting, and color arithmetic done through clamped hex
 * strings. They also convert between Unix milliseconds and DateTime, read device state such as
 * battery, Wi-Fi, ringer and brightness, and toggle one visible "dynamic view" at a time. Shared
 * static state ties these together: semaphoreSlim serialises press effects, inFocusViews tracks
 * highlighted views, and currentVisibleViewId records the open dynamic view read by
 * IsAnyDynamicViewVisible. Many methods swallow exceptions and return fixed fallbacks, such as 50
 * for battery or brightness, DarkGray for colors and 0 for settings, so callers rarely see a
 * failure.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.Provider;
using Android.Text.Format;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Wifi;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Java.Util;
using Java.Util.Concurrent.Locks;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Color = Android.Graphics.Color;
using ProgressDialog = Com.TalmeRex.Launcher.WinX.Views.Controls.ProgressDialog;
using Task = System.Threading.Tasks.Task;
using View = Android.Views.View;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
	public static class Utilities
	{
		/// <summary>
		/// A single slot, so only one press effect runs at a time across every button; overlapping
		/// clicks wait their turn instead of interleaving alpha changes on shared colors.
		/// </summary>
		private static readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
		/// <summary>
		/// Views currently hovered or focused, added on hover enter or stored focus gain and
		/// removed on exit or loss. Being a set, a view is held at most once.
		/// </summary>
		private static readonly HashSet<View> inFocusViews = new HashSet<View>();

		//Note: Order matters as it will define the back hierarchy. Higher in the array will go back before lower
		// e.g. Link screen will be hidden before homescreen is reached
		public static int[] DynamicViews = new int[]
		{
			Resource.Id.windowsStartView
			, Resource.Id.cortanaView
			, Resource.Id.batteryView
			, Resource.Id.cellSignalView
			, Resource.Id.volumeView
			, Resource.Id.wifiView
			, Resource.Id.dateAndTimeView
			, Resource.Id.quickActionButtonView
			, Resource.Id.newWidgetDynamicView
			, Resource.Id.clockWidget
			, Resource.Id.textViewWidget
			, Resource.Id.timeWidgetContainer
			, Resource.Id.appInfoLayout
		};

		/// <summary>
		/// Id of the dynamic view that UpdateDynamicViewsVisibility last made visible, or null when
		/// none is recorded; at most one id is held at a time.
		/// </summary>
		private static int? currentVisibleViewId = null;

		/// <summary>
		/// Raised by UpdateDynamicViewsVisibility with the resolved view as sender, which is null
		/// when a call only closed the open view.
		/// </summary>
		public static event EventHandler DynamicViewVisibilityChanged;

		/// <summary>
		/// Whichever stored view enumeration yields first, or null when nothing is highlighted.
		/// </summary>
		public static View InFocusView => inFocusViews.FirstOrDefault();

		public static void SetBadgeColor(LinearLayout badge, Android.Graphics.Color color)
		{
			// Mutate gives this badge its own drawable state so the new color does not spread to
			// other views built from the same resource; the cast throws if the background is not a
			// GradientDrawable.
			var background = (GradientDrawable)badge.Background.Mutate();
			background.SetColor(color);
			badge.Background = background;
		}

		public static StorageMediaType GetStorageMediaType(string storageMediaType)
		{
			// Null or unrecognised names give None. The default TryParse is case-sensitive and
			// also accepts numeric strings.
			return Enum.TryParse(storageMediaType, out StorageMediaType result) ? result : StorageMediaType.None;
		}

		/// <summary>
		/// Same dialog with the parameters reordered into the main overload's order.
		/// </summary>
		public static void ShowDialogForConfirmation(MainActivity context, int titleResource, int messageResource, int posButtonResource, int negButtonResource, Action okCallback, Action cancelCallback) => ShowDialogForConfirmation(context, okCallback, cancelCallback, titleResource, messageResource, posButtonResource, negButtonResource);

		/// <summary>
		/// Resource ids of zero or less mean "not supplied": the message then comes from
		/// messageString and button texts become empty strings for ConfirmationDialog to handle. If
		/// showing the fragment throws, a plain AlertDialog is built instead, which always uses the
		/// standard OK and cancel labels rather than the custom button resources.
		/// </summary>
		public static void ShowDialogForConfirmation(MainActivity mainActivity, Action okAction, Action cancelAction, int titleResource, int messageResource, int okButtonResource = 0, int cancelButtonResource = 0, string messageString = null)
		{
			string tag = "confirmationDialog_fragment";
			string title = mainActivity.GetString(titleResource);
			string message = messageResource > 0 ? mainActivity.GetString(messageResource) : messageString;
			string okButtonResourceString = okButtonResource > 0 ? mainActivity.GetString(okButtonResource) : string.Empty;
			string cancelButtonResourceString = cancelButtonResource > 0 ? mainActivity.GetString(cancelButtonResource) : string.Empty;

			ConfirmationDialog confirmationDialog = new ConfirmationDialog(title, message, okButtonResourceString, cancelButtonResourceString, okAction, cancelAction);
			try
			{
				confirmationDialog.Show(mainActivity.SupportFragmentManager, tag);
			}
			catch
			{
				AlertDialog.Builder builder = new AlertDialog.Builder(mainActivity);
				builder.SetTitle(titleResource);

				// Resolved text wins; only when it is empty is the raw message resource id handed
				// to the builder.
				if (string.IsNullOrEmpty(message))
					builder.SetMessage(messageResource);
				else
					builder.SetMessage(message);

				// Dismissing by back or outside tap invokes neither action, because no cancel
				// listener is attached.
				builder.SetCancelable(true);

				builder.SetNegativeButton(Resource.String.cancel, (s, e) =>
				{
					cancelAction?.Invoke();
				});

				builder.SetPositiveButton(Resource.String.ok, (s, e) =>
				{
					okAction?.Invoke();
				});

				ShowAlertDialog(builder.Create());
			}
		}

		public static ProgressDialog ShowProgressDialog(MainActivity mainActivity, Action cancelAction, string title, int messageResource, int maxProgressValue)
		{
			string tag = "progressDialog_fragment";

			// Shown under a fixed fragment tag and returned so the caller can update its progress
			// and dismiss it.
			ProgressDialog progressDialog = new ProgressDialog(title, messageResource, maxProgressValue, cancelAction);
			progressDialog.Show(mainActivity.SupportFragmentManager, tag);
			return progressDialog;
		}

		public static void ShowAlertDialog(AlertDialog dialog)
		{
			try
			{
				// Any exception from Show is swallowed, so a dialog that cannot be displayed fails
				// silently.
				dialog.Show();
			}
			catch { }
		}

		public static void UpdateProgressBarProgress(int progressPercentage, ProgressBar progressBar)
		{
			progressBar.Progress = progressPercentage;
			// Only exactly 100 hides the bar; any other value, including one above 100, leaves it
			// visible.
			progressBar.Visibility = progressPercentage == 100 ? ViewStates.Gone : ViewStates.Visible;
		}

		/// <summary>
		/// The click handler is attached only when the view has no click listener yet, so repeated
		/// calls do not stack clicks. Hover and focus handlers are removed before being added,
		/// leaving exactly one subscription each. Enabled is checked at click time, then the press
		/// effect finishes before the callback is awaited.
		/// </summary>
		public static void ConfigureAsyncButtonHandlers(View button, MainActivity activity, int? parentButtonId = null, Func<MainActivity, View, int?, Task> clickCallbackAsync = null)
		{
			if (!button.HasOnClickListeners)
			{
				button.Click += async (sender, e) =>
				{
					var view = (View)sender;

					if (button.Enabled)
					{
						await ShowPressEffectAsync(view);
						await clickCallbackAsync(activity, button, parentButtonId);
					}
				};
			}

			button.Hover -= OnViewHover;
			button.Hover += OnViewHover;
			button.FocusChange -= OnFocusChange;
			button.FocusChange += OnFocusChange;
		}

		/// <summary>
		/// Press then Unpress shifts alpha up and back down by the same step after a 1 ms delay.
		/// Because each step clamps to 0–255, the round trip is exact only away from the limits:
		/// with alpha 250 and a step of 20, press clamps to 255 and unpress leaves 235. Release
		/// sits in finally so a thrown exception never leaves the semaphore held.
		/// </summary>
		public static async Task ShowPressEffectAsync(View button)
		{
			await semaphoreSlim.WaitAsync();
			try
			{
				ModifyBackgroundColor(button, ViewState.Press);
				await Task.Delay(1);
				ModifyBackgroundColor(button, ViewState.Unpress);
			}
			catch { }
			finally
			{
				_ = semaphoreSlim.Release();
			}
		}

		public static bool SearchAppsFilterPredicate(App app, string filterString)
		{
			// An empty filter matches every app. Labels compare case-insensitively under the
			// current culture and package names ordinally, so "cam" matches a label "Camera" or a
			// package containing "CAM".
			return string.IsNullOrEmpty(filterString)
				|| app.Label.Contains(filterString, StringComparison.CurrentCultureIgnoreCase)
				|| app.PackageName.Contains(filterString, StringComparison.OrdinalIgnoreCase);
		}

		public static void OnFocusChange(object sender, View.FocusChangeEventArgs e)
		{
			// Plain focus changes recolor the view but neither add it to nor remove it from
			// inFocusViews.
			OnHighlightChange((View)sender, true, e.HasFocus, storeIt: false);
		}

		public static void OnFocusChange(object sender, View.FocusChangeEventArgs e, bool storeIt)
		{
			// Lets a caller choose to record the change; UpdateDynamicViewsVisibility uses it with
			// storeIt true to clear the stored highlight.
			OnHighlightChange((View)sender, true, e.HasFocus, storeIt);
		}

		internal static void OnViewHover(object sender, View.HoverEventArgs e)
		{
			OnHover((View)sender, e);
		}

		internal static void OnViewHoverNoColorChange(object sender, View.HoverEventArgs e)
		{
			// Tracks hover in inFocusViews without touching the background.
			OnHover((View)sender, e, colorChange: false);
		}

		private static void OnHover(View view, View.HoverEventArgs e, bool colorChange = true)
		{
			// Only enter and exit matter; hover move events fall through and change nothing.
			if (e.Event.Action == MotionEventActions.HoverEnter)
			{
				OnHighlightChange(view, colorChange, true, storeIt: true);
			}
			else if (e.Event.Action == MotionEventActions.HoverExit)
			{
				OnHighlightChange(view, colorChange, false, storeIt: true);
			}
		}

		public static int BatteryCharge
		{
			get
			{
				// Fallback of 50 when the Xamarin.Essentials read throws.
				var batteryCharge = 50;

				try
				{
					// ChargeLevel is a 0–1 fraction scaled to percent and truncated, so 0.987
					// becomes 98.
					batteryCharge = (int)(Battery.ChargeLevel * 100);
				}
				catch { }

				return batteryCharge;
			}
		}

		public static BatteryState BatteryState
		{
			get
			{
				// Fallback of Charging when reading the state throws.
				var batteryState = BatteryState.Charging;

				try
				{
					batteryState = Battery.State;
				}
				catch { }

				return batteryState;
			}
		}

		public static void ChangeButtonState(TextView button, bool enable)
		{
			button.Enabled = enable;
			// Disabled buttons use the dull contrast color so the state is visible.
			button.SetTextColor(enable ? ThemeUtilities.MyTextColor : ThemeUtilities.MyDullTextContrastColor);
		}

		private static void OnHighlightChange(View view, bool colorChange, bool hasFocus, bool storeIt = true)
		{
			// A null view is ignored, which covers InFocusView returning null when called from
			// UpdateDynamicViewsVisibility.
			if (view is null)
				return;

			// Recoloring and storing are independent: either can happen without the other,
			// depending on colorChange and storeIt.
			if (hasFocus)
			{
				if (colorChange)
					ModifyBackgroundColor(view, ViewState.HoverEnter);

				if (storeIt && !inFocusViews.Contains(view))
					inFocusViews.Add(view);
			}
			else
			{
				if (colorChange)
					ModifyBackgroundColor(view, ViewState.HoverExit);

				if (storeIt && inFocusViews.Contains(view))
					inFocusViews.Remove(view);
			}

		}
		internal static void SendEmailForBenignException(MainActivity mainActivity, Exception ex, string additionalMessageToLog)
		{
			string emailSubject = "Benign Exception report";
			// Fixed subject and the primary account.
			SendEmailForException(mainActivity, emailSubject, ex, additionalMessageToLog, secondAccount: false);
		}

		internal static void SendEmailForException(MainActivity mainActivity, string emailSubject, Exception ex, string additionalMessageToLog, bool secondAccount = false)
		{
			try
			{
				// Frame 1 is the direct caller of this method. When reached through
				// SendEmailForBenignException, the name recorded is therefore
				// SendEmailForBenignException itself.
				var callingMethod = new StackTrace().GetFrame(1).GetMethod().Name;

				string hintText = !string.IsNullOrEmpty(additionalMessageToLog) ? $" Hint: {additionalMessageToLog}," : string.Empty;

				// For caller "Load" and hint "x" this gives "Method: Load, Hint: x, Error: "
				// followed by ex.ToString(); with no hint the Hint part is left out entirely.
				string messageToLog = $"Method: {callingMethod},{hintText} Error: {ex}";
				SendgridEmailService.SendReportEmailAsync(mainActivity, emailSubject, messageToLog, false, secondAccount);
			}
			catch { }
		}

		internal static void SendEmailForInfo(MainActivity mainActivity, string emailSubject, string messageToLog, bool usePermanentKey, bool secondAccount = false)
		{
			try
			{
				// Null messages are sent as an empty string; usePermanentKey and secondAccount are
				// passed through to SendgridEmailService unchanged.
				var infoMessage = !string.IsNullOrEmpty(messageToLog) ? $"{messageToLog}" : string.Empty;
				SendgridEmailService.SendReportEmailAsync(mainActivity, emailSubject, infoMessage, usePermanentKey, secondAccount);
			}
			catch { }
		}

		/// <summary>
		/// Reads the current background color and changes only its alpha, by +HoverAlpha for Press
		/// and HoverEnter, −HoverAlpha for Unpress and HoverExit, or ±ActiveAlpha for active and
		/// inactive. Any other state writes Transparent. Because each call works relative to the
		/// current alpha, enter and exit calls must pair up; two enters in a row raise alpha twice.
		/// </summary>
		internal static void ModifyBackgroundColor(View view, ViewState viewState)
		{
			Color backgroundColor = view.GetBackgroundColor();
			var newColor = Color.Transparent;
			switch (viewState)
			{
				case ViewState.Press:
				case ViewState.HoverEnter:
					newColor = AddAlphaToColor(backgroundColor, Constants.HoverAlpha);
					break;
				case ViewState.ViewMadeActive:
					newColor = AddAlphaToColor(backgroundColor, Constants.ActiveAlpha);
					break;
				case ViewState.Unpress:
				case ViewState.HoverExit:
					newColor = AddAlphaToColor(backgroundColor, -Constants.HoverAlpha);
					break;
				case ViewState.ViewMadeInactive:
					newColor = AddAlphaToColor(backgroundColor, -Constants.ActiveAlpha);
					break;
				default:
					break;
			}
			view.SetBackgroundColor(newColor);
		}

		public static Color ConvertColorResourceToColor(Context context, int colorResource)
		{
			// Resolves the theme-aware color int and wraps it as an ARGB Color.
			return new Color(ContextCompat.GetColor(context, colorResource));
		}

		/// <summary>
		/// Milliseconds since 1970-01-01 are taken from raw ticks, ignoring DateTime.Kind, so a
		/// local time is counted as if it were UTC. For example, 1970-01-02 00:00 gives 86,400,000.
		/// Integer division drops sub-millisecond ticks, and times before 1970 give negative
		/// values.
		/// </summary>
		public static long DateTimeInLong(DateTime date)
		{
			var dateVal = date.Ticks;
			var start = new DateTime(1970, 1, 1).Ticks; // Date conversion 
								    // ticks are 100 nanosecond.
								    // so converting it into mili seconds

			return (dateVal - start) / TimeSpan.TicksPerMillisecond;
		}

		public static DateTime ConvertLongToDateTime(long dateNum, bool utc = false)
		{
			// Zero and negative values mean "no date" and map to DateTime.MinValue.
			if (dateNum <= 0)
			{
				return DateTime.MinValue;
			}

			var start = new DateTime(1970, 1, 1).Ticks;
			// The value is read as UTC milliseconds, so 86,400,000 becomes 1970-01-02 00:00 UTC,
			// which is then converted to local time unless utc is set.
			var dateTime = new DateTime(start + (dateNum * TimeSpan.TicksPerMillisecond), DateTimeKind.Utc);

			if (!utc)
			{
				dateTime = dateTime.ToLocalTime();
			}

			return dateTime;
		}

		public static string DisplayableDateLocalTime(MainActivity mainActivity, long dateNum, string format)
		{
			// Only zero maps to empty; negative values pass through as DateTime.MinValue and are
			// formatted.
			if (dateNum == 0)
			{
				return string.Empty;
			}

			DateTime dateTime = ConvertLongToDateTime(dateNum);

			return DateTimeToLocalString(mainActivity, dateTime, format);
		}

		/// <summary>
		/// timeFormat is a composite format string where {0} is the short date and {1} the short
		/// time, so "{0} {1}" yields date, a space, then time.
		/// </summary>
		public static string DateTimeToLocalString(MainActivity mainActivity, DateTime dateAndTime, string timeFormat)
		{
			string formattedTimeString = TimeToLocalString(mainActivity, dateAndTime, "t");
			string formattedDateString = DateToLocalString(mainActivity, dateAndTime, "d");

			return string.Format(timeFormat, formattedDateString, formattedTimeString);
		}

		//Note: The 't' returns 4:00 PM if time was 16:00 and device is not in 24 hour mode.
		public static string TimeToLocalString(MainActivity mainActivity, DateTime dateAndTime, string format)
		{
			// In 24-hour mode the caller's format is replaced: "t" becomes "HH:mm" and any other
			// format becomes "HH:mm:ss".
			bool is24Hour = DateFormat.Is24HourFormat(mainActivity);
			var formatString = format;
			if (is24Hour)
			{
				formatString = format == "t" ? "HH:mm": "HH:mm:ss";
			}

			var formattedTimeString = string.Empty;

			// If formatting with the activity's culture throws, the thread's current culture is
			// used instead.
			try
			{
				formattedTimeString = dateAndTime.ToString(formatString, mainActivity.CurrentCulture);
			}
			catch
			{
				formattedTimeString = dateAndTime.ToString(formatString);
			}

			return formattedTimeString;
		}

		public static string DateToLocalString(MainActivity mainActivity, DateTime dateAndTime, string format)
		{
			var formattedDateString = string.Empty;
			try
			{
				// Same fallback to the thread culture as TimeToLocalString.
				formattedDateString = dateAndTime.ToString(format, mainActivity.CurrentCulture);
			}
			catch
			{
				formattedDateString = dateAndTime.ToString(format);
			}

			return formattedDateString;
		}

		public static string DisplayableBytes(long sizeInBytes)
		{
			// Each larger unit is used only once it reaches 10, and integer division truncates.
			// For example, 5,000 KB gives 4 MB, which stays under 10, so the result is "5000 KB";
			// 20,480 KB gives 20 MB and 0 GB, so the result is "20 MB".
			if (sizeInBytes <= Constants.OneKB)
				return $"{sizeInBytes} Bytes";

			var sizeInKB = sizeInBytes / Constants.OneKB;
			var sizeInMB = sizeInKB / 1024;

			if (sizeInMB < 10)
				return $"{sizeInKB} KB";

			var sizeInGB = sizeInMB / 1024;

			if (sizeInGB < 10)
				return $"{sizeInMB} MB";

			var sizeInTB = sizeInGB / 1024;

			if (sizeInTB < 10)
				return $"{sizeInGB} GB";

			return $"{sizeInTB} TB";
		}

		/// <summary>
		/// The handler is passed by ref so that the replacement, created on the main looper after a
		/// disposal, is written back to the caller's field for later posts. Only
		/// ObjectDisposedException is caught, and the retry post is not guarded.
		/// </summary>
		public static void TriggerRunnableAfterDelay(ref Android.OS.Handler handler, Action runnable, int respondAfterMilliSeconds)
		{
			try
			{
				handler.PostDelayed(runnable, respondAfterMilliSeconds);
			}
			catch (ObjectDisposedException)
			{
				handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
				handler.PostDelayed(runnable, respondAfterMilliSeconds);
			}
		}

		public static Android.Content.Res.Orientation GetCurrentScreenOrientation(Context context)
		{
			return context.Resources.Configuration.Orientation;
		}

		public static string GetIconTextForWifiSignal(MainActivity mainActivity)
		{
			var launcherWifiService = mainActivity.LauncherWifiService;
			WifiSignalStrength signalStrength = WifiSignalStrength.NoSignal;
			try
			{
				// Airplane mode takes precedence over network strength. A null service, a null
				// current network or any exception leaves NoSignal.
				if (launcherWifiService != null)
				{
					if (launcherWifiService.IsAirplaneModeOn())
					{
						signalStrength = WifiSignalStrength.AirplaneMode;
					}
					else
					{
						var wiFiNetwork = launcherWifiService.GetCurrentNetWork();
						signalStrength = wiFiNetwork == null ? WifiSignalStrength.NoSignal : wiFiNetwork.SignalStrength;
					}
				}
			}
			catch { }

			return GetIconTextForWifiSignal(signalStrength);
		}
		public static Java.Util.Locale DeviceLocale(MainActivity mainActivity)
		{
			// Up to Constants.BuildVersionN the single Locale property is used; newer versions
			// take the first, highest-priority entry of the Locales list.
			if ((int)Android.OS.Build.VERSION.SdkInt <= Constants.BuildVersionN)
				return mainActivity.Resources.Configuration.Locale;

			return mainActivity.Resources.Configuration.Locales.Get(0);
		}

		public static string GetIconTextForWifiSignal(WifiSignalStrength signalStrength)
		{
			// Returns icon markup in braces with an optional color after a space, the same shape
			// UpdateIconWithColor extends. Airplane mode instead returns localized text. Unlisted
			// values share the NoSignal markup.
			string iconText;
			switch (signalStrength)
			{
				case WifiSignalStrength.AirplaneMode:
					iconText = MainActivity.MainActivityInstance.GetString(Resource.String.airplane_mode);
					break;
				case WifiSignalStrength.Good:
					iconText = "{ic_fluent_wifi_1_24_regular}";
					break;
				case WifiSignalStrength.Medium:
					iconText = "{ic_fluent_wifi_2_24_regular}";
					break;
				case WifiSignalStrength.Week:
					iconText = "{ic_fluent_wifi_3_24_regular}";
					break;
				case WifiSignalStrength.NoSignal:
					iconText = "{ic_fluent_wifi_warning_20_regular #86888A}";
					break;
				default:
					iconText = "{ic_fluent_wifi_warning_20_regular #86888A}";
					break;
			}

			return iconText;
		}

		/// <summary>
		/// Splits the "package:id" form: "com.example.app:10" gives "com.example.app",
		/// isCurrentUser false and userAgentId 10. Without a colon the input is returned unchanged
		/// with isCurrentUser true and id 0. If the id fails to parse, the failure is reported and
		/// the whole input is returned with id 0 and isCurrentUser still false. A null packageName
		/// throws before the try.
		/// </summary>
		public static string ParsePackageNameForDualApps(string packageName, out bool isCurrentUser, out long userAgentId)
		{
			userAgentId = 0;
			var packageNameOnly = packageName;
			isCurrentUser = !packageName.Contains(':');
			try
			{
				if (!isCurrentUser)
				{
					var parts = packageName.Split(':');
					userAgentId = long.Parse(parts[1], CultureInfo.InvariantCulture);
					packageNameOnly = parts[0];
				}
			}
			catch (Exception ex)
			{
				SendEmailForBenignException(MainActivity.MainActivityInstance, ex, $"ParsePackageNameForDualApps. packageName: '{packageName}'");
			}
			return packageNameOnly;
		}

		public static string GetIconTextForVolumeButton(MainActivity mainActivity)
		{
			try
			{
				// The interruption filter is checked first; when it is None, do_not_disturb_off
				// text is returned before the ringer mode is considered.
				if (mainActivity.PermissionsManager.DoesChangeLauncherIntentExistOnDevice())
				{
					var notificationManager = (NotificationManager)mainActivity.GetSystemService(Context.NotificationService);
					var interruptionFilter = notificationManager.CurrentInterruptionFilter;
					if (interruptionFilter == InterruptionFilter.None)
					{
						return mainActivity.GetString(Resource.String.do_not_disturb_off);
					}
				}
			}
			catch { }

			// A missing audio service or a failed read leaves Normal, and any unlisted ringer mode
			// also maps to the regular-mode text.
			var ringerMode = RingerMode.Normal;
			try
			{
				if (mainActivity.LauncherAudioService != null)
				{
					ringerMode = mainActivity.LauncherAudioService.RingerMode;
				}
			}
			catch { }

			var volumeRingerTextResource = ringerMode switch
			{
				RingerMode.Normal => Resource.String.volume_regular_mode,
				RingerMode.Silent => Resource.String.volume_silent_mode,
				RingerMode.Vibrate => Resource.String.volume_vibrate_mode,
				_ => Resource.String.volume_regular_mode
			};
			return mainActivity.GetString(volumeRingerTextResource);
		}

		internal static MemoryDetails ConvertToMemoryDetails(int totalMemoryInMB, int availableMemoryInMB)
		{
			var usedMemoryInMB = totalMemoryInMB - availableMemoryInMB;
			// Integer percent, truncated, with 100 when the total is zero. A total of 4096 and
			// 1024 available gives 3072 used, 75%, "4.00 GB" and "1.00 GB".
			var fillPercentage = totalMemoryInMB == 0 ? 100 : usedMemoryInMB * 100 / totalMemoryInMB;
			// The unit depends on the total alone, so available memory is shown in GB even below
			// 1024 MB, and a total of exactly 1024 stays "1024 MB"; decimals follow the current
			// culture's separator.
			var total = totalMemoryInMB > 1024 ? $"{totalMemoryInMB / 1024f:0.00} GB" : $"{totalMemoryInMB} MB";
			var available = totalMemoryInMB > 1024 ? $"{availableMemoryInMB / 1024f:0.00} GB" : $"{availableMemoryInMB} MB";
			return new MemoryDetails
			{
				Available = available,
				Total = total,
				TotalInMB = totalMemoryInMB,
				AvailableInMB = availableMemoryInMB,
				FillPercentage = fillPercentage,
			};
		}

		public static Bitmap ConvertDrawableToBitmap(MainActivity mainActivity, Drawable drawable)
		{
			//  See this link: http://stackoverflow.com/questions/7863393/convert-stateslistdrawableholo-dark-button-pressed-into-a-bitmap
			//  (which led me to the next link)
			//  https://android.googlesource.com/platform/frameworks/base/+/refs/heads/main/graphics/java/android/graphics/drawable/StateListDrawable.java

			if (drawable is StateListDrawable stateListDrawable)
			{
				// The current state's drawable is cast to BitmapDrawable, which throws if that
				// state holds another drawable type.
				return ((BitmapDrawable)(stateListDrawable).Current).Bitmap;
			}

			if (drawable is BitmapDrawable bitmapDrawable)
			{
				return bitmapDrawable.Bitmap;
			}

			if (drawable is AdaptiveIconDrawable)
			{
				return CreateBitmapFromAdaptiveIconDrawable(mainActivity, drawable);
			}

			// Drawable types other than the three handled give null.
			return null;
		}

		public static void OrganizeGridLayoutColumns(GridLayout gridLayout, int availableWidth, int columnWidth)
		{
			if (availableWidth <= 0 || columnWidth <= 0)
			{
				//  Exception? ViewGroup.GetChildMeasureSpec() Returned a MeasureSpec with a mode that is not EXACTLY, AT_MOST, or UNSPECIFIED, 
				//  so the argument value is ignored, and the returned MeasureSpec is undefined
				return;
			}

			// The column count is floor(width / columnWidth) and at least 1, so 1000 / 240 gives
			// 4.
			var numberOfColumns = availableWidth / columnWidth;
			numberOfColumns = Math.Max(1, numberOfColumns);

			if (numberOfColumns == gridLayout.ColumnCount)
			{
				return;
			}

			// When growing, ColumnCount is raised before children are moved; when shrinking, it is
			// lowered only at the end, after every child has been placed within the new count.
			if (numberOfColumns > gridLayout.ColumnCount)
			{
				//  Layout explodes if going from a smaller number of columns to a bigger one.
				gridLayout.ColumnCount = numberOfColumns;
			}

			var childCount = gridLayout.ChildCount;
			for (var i = 0; i < childCount; i++)
			{
				// Children are placed row-major: with 4 columns, child 5 goes to column 1 of row
				// 1.
				var columnAdjust = i % numberOfColumns;
				var rowAdjust = i / numberOfColumns;
				var view = gridLayout.GetChildAt(i);
				var layoutParams = view.LayoutParameters as GridLayout.LayoutParams;
				layoutParams.ColumnSpec = GridLayout.InvokeSpec(columnAdjust);
				layoutParams.RowSpec = GridLayout.InvokeSpec(rowAdjust);
				view.LayoutParameters = layoutParams;
			}

			gridLayout.RequestLayout();

			//  Finally set the ColumnCount to the width calculated.
			//  This 'fakes' out GridLayout so it does not create any additional rows.
			gridLayout.ColumnCount = numberOfColumns;
		}

		internal static string GetFolderAppBreadcrumPath(MainActivity mainActivity, string label, bool appendToDesktopFolder)
		{
			var homeFolderFriendlyName = mainActivity.GetString(Resource.String.home);
			// With appendToDesktopFolder, "Games" becomes the localized home name, a slash, then
			// "Games"; otherwise the label is returned as is.
			return !appendToDesktopFolder ? label : $"{homeFolderFriendlyName}/{label}";
		}

		public static void SetRoundedViewColorAndRadius(ViewGroup viewLayout, Color? color, int radius, Color? strokeColor = null)
		{
			try
			{
				// A null color keeps the existing fill, a negative radius keeps the existing
				// corners, and a null stroke color removes the stroke by setting width 0. If the
				// background is not a GradientDrawable the cast throws and only the flat fill is
				// applied.
				var background = (GradientDrawable)viewLayout.Background.Mutate();
				if (color != null) background.SetColor(color.Value);
				if (radius >= 0) background.SetCornerRadius(radius);
				if (strokeColor != null)
					background.SetStroke(2, strokeColor.Value);
				else
					background.SetStroke(0, Color.Transparent);
				viewLayout.Background = background;
			}
			catch
			{
				//Fallback if above fails. Older androids that dont support above.
				if (color != null) viewLayout.SetBackgroundColor(color.Value);
			}
		}

		/// <summary>
		/// Renders an adaptive icon by drawing it onto a new ARGB canvas the size of the bitmap. A
		/// zero intrinsic size falls back to DeviceConstants.AppDefaultSize, and the 1.0 factor
		/// leaves the size unchanged.
		/// </summary>
		private static Bitmap CreateBitmapFromAdaptiveIconDrawable(MainActivity mainActivity, Drawable drawable)
		{
			float resizeFactorForAAMultipleSizes = 1.0f;

			//  See https://stackoverflow.com/a/48167394
			int width = drawable.IntrinsicWidth == 0 ? mainActivity.DeviceConstants.AppDefaultSize : drawable.IntrinsicWidth;
			int height = drawable.IntrinsicHeight == 0 ? mainActivity.DeviceConstants.AppDefaultSize : drawable.IntrinsicWidth;

			Bitmap bitmap = Bitmap.CreateBitmap((int)(width * resizeFactorForAAMultipleSizes), (int)(height * resizeFactorForAAMultipleSizes), Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(bitmap);

			drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
			drawable.Draw(canvas);
			return bitmap;
		}

		public static int GetScreenBrightnessPercentage(MainActivity mainActivity)
		{
			try
			{
				var brightness = GetSystemInt(mainActivity, Settings.System.ScreenBrightness);
				// Scales the raw setting to a percent with integer division. GetSystemInt returns
				// 0 on failure, giving 0%; 50 is returned only if this calculation itself throws.
				return brightness * 100 / Constants.MaxBrightnessScale;
			}
			catch
			{
				return 50;
			}
		}

		public static int GetSystemInt(MainActivity mainActivity, string sysetmSetingValue, int mode)
		{
			try
			{
				// The mode argument is passed as GetInt's default value, returned when the setting
				// does not exist; any other exception gives 0.
				return Settings.System.GetInt(mainActivity.ContentResolver, sysetmSetingValue, mode);
			}
			catch
			{
				return 0;
			}
		}

		public static int GetSystemInt(MainActivity mainActivity, string sysetmSetingValue)
		{
			try
			{
				// This GetInt form throws when the setting is missing, and that case is turned
				// into 0.
				return Settings.System.GetInt(mainActivity.ContentResolver, sysetmSetingValue);
			}
			catch
			{

			}

			return 0;
		}

		public static WifiSecurity IsSecure(string capabilities)
		{
			// Matching is on lowercase substrings, so "[WPA2-PSK-CCMP][ESS]" gives WPA. WPA and
			// PSK are checked before WEP, anything else counts as open, and a null input throws.
			capabilities = capabilities.ToLower();

			if (capabilities.Contains("wpa") || capabilities.Contains("psk"))
			{
				return WifiSecurity.WPA;
			}

			if (capabilities.Contains("wep"))
			{
				return WifiSecurity.WEP;
			}

			return WifiSecurity.Open;
		}

		public static WifiSignalStrength GetSignalStrength(int rssi)
		{
			// RSSI is in dBm: below −80 gives Week, −80 to −72 gives Medium, and −71 or higher
			// gives Good, so −75 is Medium.
			return rssi switch
			{
				var n when n < -80 => WifiSignalStrength.Week,
				var n when n < -71 => WifiSignalStrength.Medium,
				_ => WifiSignalStrength.Good
			};
		}

		public static bool IsQualifiedForMotion(Point lastTouchLocation, Point currentTouchLocation, int distanceThresholdForMotion)
		{
			try
			{
				if (currentTouchLocation != null && lastTouchLocation != null)
				{
					// Manhattan distance, strictly greater than the threshold: moving from (0,0)
					// to (3,4) is 7, which does not qualify at a threshold of 7. A null point
					// gives false.
					int distance = Math.Abs(currentTouchLocation.X - lastTouchLocation.X) + Math.Abs(currentTouchLocation.Y - lastTouchLocation.Y);
					return distance > distanceThresholdForMotion;
				}
			}
			catch { }

			return false;
		}

		public static bool IsTimeWithinThreshold(DateTime initialTime, int thresholdInMS, bool isUtc = false)
		{
			// Converts milliseconds to a TimeSpan; large values carry over into seconds and
			// minutes.
			var timeSpanThreshold = new TimeSpan(0, 0, 0, 0, thresholdInMS);
			return IsTimeWithinThreshold(initialTime, timeSpanThreshold, isUtc);
		}

		public static bool IsTimeWithinThreshold(DateTime initialTime, TimeSpan threshholdTimeSpan, bool isUtc = false)
		{
			var now = isUtc ? DateTime.UtcNow : DateTime.Now;
			// isUtc must match how initialTime was taken, since subtraction ignores Kind. A future
			// initialTime gives a negative span, which counts as within the threshold.
			return now - initialTime < threshholdTimeSpan;
		}

		public static void PlaySound(Context context)
		{
			try
			{
				// Plays the default notification sound; any failure, such as no sound being
				// configured, is ignored.
				Android.Net.Uri notification = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
				Ringtone r = RingtoneManager.GetRingtone(context, notification);
				r.Play();
			}
			catch { }
		}

		public static void ShowToast(Context context, int stringResource)
		{
			// Resource ids of zero or less show nothing.
			if (stringResource > 0)
				ShowToast(context, context.GetString(stringResource));
		}
		public static void ShowToast(Context context, string message)
		{
			try
			{
				if (!string.IsNullOrEmpty(message))
				{
					// Null or empty messages are skipped, and any failure while showing is
					// swallowed.
					Toast.MakeText(context, message, ToastLength.Long).Show();
				}
			}
			catch { }
		}

		public static Rect ViewToRectangle(View view)
		{
			var rect = new Rect();
			int x = (int)view.GetX();
			int y = (int)view.GetY();

			// The drawing rect is in the view's own coordinates. When it starts at (0,0), it is
			// shifted by the view's X and Y in its parent, so a 200×80 view at (100,50) gives
			// (100,50,300,130). A scrolled view with a non-zero origin is returned unshifted.
			view.GetDrawingRect(rect);

			if (rect.Left == 0 && rect.Top == 0)
			{
				rect.Left = x;
				rect.Top = y;
				rect.Right = x + rect.Right;
				rect.Bottom = y + rect.Bottom;
			}
			return rect;
		}

		public static void HideSoftKeyboard(MainActivity context, View currentFocus)
		{
			try
			{
				if (currentFocus != null)
				{
					var inMethMan = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
					inMethMan.HideSoftInputFromWindow(currentFocus.WindowToken, 0);
				}
			}
			catch { }
			finally
			{
				// Immersive mode is reapplied whether or not hiding succeeded, and even when there
				// was no focused view.
				context.FullScreenImmersive();
			}
		}

		public static void ShowSoftKeyboard(MainActivity context, View view)
		{
			try
			{
				// The keyboard is forced open only if the view actually took focus.
				if (view.RequestFocus())
				{
					var inMethMan = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
					inMethMan.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
				}
			}
			catch
			{
			}
		}

		public static bool IsAnyDynamicViewVisible(MainActivity mainActivity)
		{
			// Answers from the static id alone; a view hidden by other means still counts until
			// the id is cleared.
			return currentVisibleViewId != null;
		}
		public static void FullScreenImmersive(MainActivity mainActivity, Window window)
		{
			// Returns at once unless the settings ask to hide the status bar or the navigation
			// bar.
			if (window == null || !(mainActivity.LauncherSettings.HideAndroidStatusBar || !mainActivity.LauncherSettings.ShowAndroidNavigationBar))
				return;

			try
			{
				if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.R)
				{
					var controller = window.DecorView.WindowInsetsController;
					if (controller != null)
					{
						// Builds a mask of bar types to hide, for example only StatusBars() when
						// the navigation bar is shown but the status bar is hidden; a swipe shows
						// hidden bars temporarily.
						var flags = (mainActivity.LauncherSettings.ShowAndroidNavigationBar ? 0 : WindowInsets.Type.NavigationBars())
														| (mainActivity.LauncherSettings.HideAndroidStatusBar ? WindowInsets.Type.StatusBars() : 0);

						controller.Hide(flags);

						controller.SystemBarsBehavior = (int)WindowInsetsControllerBehavior.ShowTransientBarsBySwipe;
					}
				}
				else
				{
					// Adds to the existing visibility flags rather than replacing them, and always
					// includes ImmersiveSticky.
					var flags = (int)window.DecorView.SystemUiVisibility
														| (mainActivity.LauncherSettings.ShowAndroidNavigationBar ? 0 : (int)SystemUiFlags.HideNavigation)
														| (mainActivity.LauncherSettings.HideAndroidStatusBar ? (int)SystemUiFlags.LayoutFullscreen | (int)SystemUiFlags.Fullscreen : 0)
														| (int)SystemUiFlags.ImmersiveSticky;
					window.DecorView.SystemUiVisibility = (StatusBarVisibility)flags;
				}
			}
			catch { }
		}

		/// <summary>
		/// First clears the stored highlight. It then hides the recorded view if a different one is
		/// requested, and toggles the requested view: shown if hidden, hidden if visible, or kept
		/// visible without a refresh when show is set. Opening the cortana view while the start
		/// view is open hides start, shows cortana, hides the keyboard and raises the event. A null
		/// request only closes the open view. wasAnythingVisible is true whenever the recorded view
		/// was found, even if it is the one requested.
		/// </summary>
		public static View UpdateDynamicViewsVisibility(MainActivity context, int? currentViewId, out bool wasAnythingVisible, bool show = false)
		{
			bool hasFrameLayout = false;
			wasAnythingVisible = false;

			// A false focus event with storeIt removes the highlighted view from the set and fades
			// its background.
			OnFocusChange(InFocusView, new View.FocusChangeEventArgs(false), true);

			//  Out variable would be true if something was visible, but we were just returning a visibility refresh.

			//  Turn off the current visible one first. If nothing is there, it wont run.
			if (currentVisibleViewId != null)
			{
				DynamicViewLayoutBase currentVisibleDynamicViewLayout = context.FindViewById<DynamicViewLayoutBase>((int)currentVisibleViewId);

				if (currentVisibleDynamicViewLayout != null)
				{
					wasAnythingVisible = true;
					if (currentViewId != currentVisibleViewId)
					{
						currentVisibleDynamicViewLayout.ChangeVisibility(ViewStates.Gone);
						currentVisibleViewId = null;
						hasFrameLayout = true;
					}
				}
			}

			DynamicViewLayoutBase dynamicViewLayout = null;

			//  UI controls for which views that should be shown
			if (currentViewId != null)
			{
				dynamicViewLayout = context.FindViewById<DynamicViewLayoutBase>((int)currentViewId);

				if (dynamicViewLayout != null)
				{
					hasFrameLayout = true;

					//  Toggle itself on/off
					if (dynamicViewLayout.Visibility == ViewStates.Visible)
					{
						if (show)
						{
							dynamicViewLayout.ChangeVisibility(ViewStates.Visible);
							currentVisibleViewId = currentViewId;
							// Keeping an already visible view open skips the keyboard hide and the
							// event.
							hasFrameLayout = false; //  Fast track the refresh if visibility is being updated
						}
						else
						{
							dynamicViewLayout.ChangeVisibility(ViewStates.Gone);

							//  Current visible is set to none here (Improvement)
							currentVisibleViewId = null;
						}
					}
					else
					{
						dynamicViewLayout.ChangeVisibility(ViewStates.Visible);
						currentVisibleViewId = currentViewId;
					}
				}
			}

			// Only changes that opened or closed a view hide the keyboard and notify listeners.
			if (hasFrameLayout)
			{
				HideSoftKeyboard(context, context.CurrentFocus);
				DynamicViewVisibilityChanged?.Invoke(dynamicViewLayout, new EventArgs());
			}
			return dynamicViewLayout;
		}

		/// <summary>
		/// A failed open shows a localized toast containing the uri, if displayToast is set, and is
		/// always reported as a benign exception.
		/// </summary>
		public static async Task OpenBrowserAsync(MainActivity mainActivity, string uri, bool displayToast = true)
		{
			try
			{
				await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
			}
			catch (Exception exception)
			{
				if (displayToast)
				{
					var formatString = string.Format(mainActivity.GetString(Resource.String.could_not_open_uri), uri);
					Utilities.ShowToast(mainActivity, formatString);
				}

				Utilities.SendEmailForBenignException(mainActivity, exception, $"Uri:{uri}");
			}
		}

		public static decimal GetLauncherCodeVersion(MainActivity mainActivity)
		{
			var packInfo = mainActivity.ApplicationContext.PackageManager.GetPackageInfo(mainActivity.ApplicationContext.PackageName, 0);
			var versionNumberString = packInfo.VersionName;
			// Only digits and a decimal point are accepted, read with the en-US culture: "2.5"
			// gives 2.5, while "2.5.1" or a name with letters gives zero.
			if (decimal.TryParse(versionNumberString, NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out var versionNumber))
			{
				return versionNumber;
			}
			return decimal.Zero;
		}

		/// <summary>
		/// Charging or full shows the charging icon. Otherwise the percent is rounded to the
		/// nearest ten, with exact fives rounding up: 4 gives the 0 icon, 47 gives 50, and 95 or
		/// more gives 100.
		/// </summary>
		public static int GetIconResourceForBatteryPercent()
		{
			var batteryStatus = BatteryState; ;
			var isCharging = batteryStatus == BatteryState.Charging || batteryStatus == BatteryState.Full;
			var percentage = BatteryCharge;
			return isCharging
				? (Resource.String.battery_icon_charging)
				: (percentage switch
				{
					var n when n < 5 => Resource.String.battery_icon_0,
					var n when n < 15 => Resource.String.battery_icon_10,
					var n when n < 25 => Resource.String.battery_icon_20,
					var n when n < 35 => Resource.String.battery_icon_30,
					var n when n < 45 => Resource.String.battery_icon_40,
					var n when n < 55 => Resource.String.battery_icon_50,
					var n when n < 65 => Resource.String.battery_icon_60,
					var n when n < 75 => Resource.String.battery_icon_70,
					var n when n < 85 => Resource.String.battery_icon_80,
					var n when n < 95 => Resource.String.battery_icon_90,
					_ => Resource.String.battery_icon_100
				});
		}

		/// <summary>
		/// Adds to alpha only, then clamps through the hex helper: alpha 200 plus 30 gives 230, and
		/// plus 80 gives 255.
		/// </summary>
		internal static Color AddAlphaToColor(Color color, int alphaNumber)
		{
			var red = color.R;
			var green = color.G;
			var blue = color.B;
			var alpha = color.A + alphaNumber;
			return GetColorFromRGBA(red, green, blue, alpha);
		}

		/// <summary>
		/// In additive mode the weight is added to each channel, so 200 plus 80 clamps to 255. In
		/// multiplying mode the weight is a percent, so 200 at 80 gives 160. Alpha is kept.
		/// </summary>
		internal static Color ChangeColorWeight(Color color, int colorWeight, bool byMultiplying = false)
		{
			//  Problem with byMultiplying - black colors are still black.
			var red = byMultiplying ? color.R * colorWeight / 100 : color.R + colorWeight;
			var green = byMultiplying ? color.G * colorWeight / 100 : color.G + colorWeight;
			var blue = byMultiplying ? color.B * colorWeight / 100 : color.B + colorWeight;
			var alpha = color.A;
			return GetColorFromRGBA(red, green, blue, alpha);
		}

		public static Color GetColorFromRGBA(int red, int green, int blue, int alpha, bool skipAlpha = false)
		{
			try
			{
				// Round-trips through a hex string so every channel is clamped; DarkGray is
				// returned if parsing fails.
				return Color.ParseColor(GetHexColorStringFromRGBA(red, green, blue, alpha, skipAlpha));
			}
			catch
			{
				return Color.DarkGray;
			}
		}

		/// <summary>
		/// Each channel is clamped to 0–255 and written as two uppercase hex digits in Android's
		/// AARRGGBB order: r 300, g −5, b 16, a 128 gives "#80FF0010". With skipAlpha the output is
		/// "#RRGGBB", which parses as opaque.
		/// </summary>
		public static string GetHexColorStringFromRGBA(int red, int green, int blue, int alpha, bool skipAlpha)
		{
			red = Math.Max(0, red);
			red = Math.Min(255, red);
			green = Math.Max(0, green);
			green = Math.Min(255, green);
			blue = Math.Max(0, blue);
			blue = Math.Min(255, blue);
			alpha = Math.Max(0, alpha);
			alpha = Math.Min(255, alpha);

			//  See https://stackoverflow.com/a/309612 regarding HEX.
			return !skipAlpha ? $"#{alpha:X2}{red:X2}{green:X2}{blue:X2}" : $"#{red:X2}{green:X2}{blue:X2}";
		}

		public static string GetHexString(Color color, bool skipAlpha = true)
		{
			var red = color.R;
			var green = color.G;
			var blue = color.B;
			var alpha = color.A;
			// skipAlpha defaults to true here, so by default the result drops alpha, as in
			// "#FF0010".
			return GetHexColorStringFromRGBA(red, green, blue, alpha, skipAlpha);
		}

		public static string UpdateIconWithColor(int iconResource, string color)
		{
			var icon = MainActivity.MainActivityInstance.GetString(iconResource);
			// Inserts the color before the final character, so "{icon}" with "#FFFFFF" becomes
			// "{icon #FFFFFF}", the same markup shape used for the Wi-Fi icons; an empty string
			// throws.
			return icon.Insert(icon.Length - 1, $" {color}");
		}
	}
}
