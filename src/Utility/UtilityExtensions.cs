using Android.Content;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using System;
using System.Threading.Tasks;
using Color = Android.Graphics.Color;
using ProgressDialog = Com.TalmeRex.Launcher.WinX.Views.Controls.ProgressDialog;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
	/// <summary>
	/// The extension form of the Utilities helpers that callers invoke on their first argument.
	/// </summary>
	public static class UtilityExtensions
	{
		public static void ShowToast(this Context context, int stringResource) => Utilities.ShowToast(context, stringResource);

		public static void ShowToast(this Context context, string message) => Utilities.ShowToast(context, message);

		internal static void SendEmailForBenignException(this MainActivity mainActivity, Exception ex, string additionalMessageToLog) => Utilities.SendEmailForBenignException(mainActivity, ex, additionalMessageToLog);

		public static decimal GetLauncherCodeVersion(this MainActivity mainActivity) => Utilities.GetLauncherCodeVersion(mainActivity);

		public static ProgressDialog ShowProgressDialog(this MainActivity mainActivity, Action cancelAction, string title, int messageResource, int maxProgressValue) => Utilities.ShowProgressDialog(mainActivity, cancelAction, title, messageResource, maxProgressValue);

		public static View UpdateDynamicViewsVisibility(this MainActivity context, int? currentViewId, out bool wasAnythingVisible, bool show = false) => Utilities.UpdateDynamicViewsVisibility(context, currentViewId, out wasAnythingVisible, show);

		public static void ConfigureAsyncButtonHandlers(this View button, MainActivity activity, int? parentButtonId = null, Func<MainActivity, View, int?, Task> clickCallbackAsync = null) => Utilities.ConfigureAsyncButtonHandlers(button, activity, parentButtonId, clickCallbackAsync);

		public static void ConfigureAsyncButtonHandlers(this View button, MainActivity activity, Func<MainActivity, View, int?, Task> buttonClickAction) => Utilities.ConfigureAsyncButtonHandlers(button, activity, null, buttonClickAction);

		public static void SetRoundedViewColorAndRadius(this ViewGroup viewLayout, Color? color, int cornerRadius, Color? strokeColor = null) => Utilities.SetRoundedViewColorAndRadius(viewLayout, color, cornerRadius, strokeColor);

		public static bool IsTimeWithinThreshold(this DateTime initialTime, int thresholdInMS, bool isUtc = false) => Utilities.IsTimeWithinThreshold(initialTime, thresholdInMS, isUtc);

		internal static MemoryDetails ConvertToMemoryDetails(this int totalMemoryInMB, int availableMemoryInMB) => Utilities.ConvertToMemoryDetails(totalMemoryInMB, availableMemoryInMB);

		public static long DateTimeInLong(this DateTime date) => Utilities.DateTimeInLong(date);

		public static void OrganizeGridLayoutColumns(this GridLayout gridLayout, int availableWidth, int columnWidth) => Utilities.OrganizeGridLayoutColumns(gridLayout, availableWidth, columnWidth);
	}
}
