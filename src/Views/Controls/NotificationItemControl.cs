/*
 * Shows one app's group of notifications. The header has the app icon, app label, merged title and
 * text, time, badge count, optional progress bar, remote view, large image and action buttons, and
 * below it an expandable list of the group's other notifications. The constructors inflate
 * nothing, so the child views must come from the layout this control is inflated from.
 * InitializeAsync fills them from a NotificationData summary and can run again on the same
 * control, while ToggleView and Collapse build or clear the child rows. Clicks send the
 * notification's PendingIntent or launch the app, and closing or dismissing removes the group by
 * package name.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Service.Notification;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class NotificationItemControl : LinearLayout
    {
        /// <summary>
        /// Set by InitializeAsync. PackageName and the handlers dereference it, so they fail before
        /// the first initialization.
        /// </summary>
        NotificationData notificationDataSummary;
        /// <summary>
        /// This survives reinitialization, so the closing ToggleView(false) in InitializeAsync
        /// rebuilds the child rows if the item was expanded.
        /// </summary>
        bool expanded;
        LinearLayout childNotificationsContainer;
        IconTextView expandContractButton;
        /// <summary>
        /// These are computed in InitializeAsync and handed to every child row built when the item
        /// expands.
        /// </summary>
        Android.Graphics.Bitmap bitmapIcon;
        string appLabel;
        bool isAppHidden;

        public string PackageName => notificationDataSummary.PackageName;
        public NotificationItemControl(Context context) : base(context)
        {
        }

        public NotificationItemControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NotificationItemControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected NotificationItemControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Removal is by package name, so the whole group goes, not just the summary.
        /// </summary>
        public void OnDismiss(MainActivity mainActivity)
        {
            mainActivity.NotificationDataList.RemoveNotificationData(notificationDataSummary.PackageName);
        }

        private async Task OnCloseButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0); // Just to allow async call to be awaitable
            mainActivity.NotificationDataList.RemoveNotificationData(notificationDataSummary.PackageName);
        }

        private async Task OnExpandContractButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0); // Just to allow async call to be awaitable
            ToggleView(toggle: true);
        }
        /// <summary>
        /// Header click handler. The control's Context must be the MainActivity.
        /// </summary>
        public void NotificationItemControl_Click(object sender, EventArgs e)
        {
            OnNotificationClick((MainActivity)Context, notificationDataSummary);
        }

        /// <summary>
        /// Falls back to launching the app by package name when there is no content intent or
        /// sending it fails.
        /// </summary>
        public static void OnNotificationClick(MainActivity mainActivity, NotificationData notificationData)
        {
            if (!TryExecutingPendingIntent(mainActivity, notificationData.ContentIntent, notificationData))
            {
                AppControlBase.LaunchApp(string.Empty, notificationData.PackageName, mainActivity);
            }
        }
        public async Task InitializeAsync(NotificationData notificationDataSummary)
        {
            var mainActivity = (MainActivity)Context;
            this.notificationDataSummary = notificationDataSummary;
            LinearLayout headerLayout = FindViewById<LinearLayout>(Resource.Id.notificationItemHeader);
            childNotificationsContainer = FindViewById<LinearLayout>(Resource.Id.appNotificationsContainer);
            ImageView appIconView = FindViewById<ImageView>(Resource.Id.notificationItemAppIcon);
            IconTextView iconTextView = FindViewById<IconTextView>(Resource.Id.NotificationItemIconTextView);
            // Matches on package name only. The result is null when no installed app has that
            // package.
            App? appMatchingPackageName = AppService.FindUniqueItem(MainActivity.MainActivityInstance.AppService.GetAllInstalledApps(), new AppUniqueInfo(notificationDataSummary.PackageName, null));
            isAppHidden = mainActivity.AppService.IsCurrentAppHidden(notificationDataSummary.PackageName);

            LinearLayout actionButtonsContainer = FindViewById<LinearLayout>(Resource.Id.notificationItemActionButtonsContainer);
            // Every container is emptied first so that a reused control keeps none of its previous
            // views.
            actionButtonsContainer.RemoveAllViews();
            LinearLayout remoteViewContainer = FindViewById<LinearLayout>(Resource.Id.notificationItemRemoteViewContainer);
            remoteViewContainer.RemoveAllViews();
            LinearLayout largeBitmapContainer = FindViewById<LinearLayout>(Resource.Id.notificationItemLargeBitmapContainer);
            largeBitmapContainer.RemoveAllViews();
            TextView contentLabel = FindViewById<TextView>(Resource.Id.notificationItemContent);
            contentLabel.Text = string.Empty;
            // Removing before the conditional add leaves exactly one handler for a visible app and
            // none for a hidden one, however often this runs.
            headerLayout.Click -= NotificationItemControl_Click;

            if (!isAppHidden)
            {
                // Set onclicks
                headerLayout.Click += NotificationItemControl_Click;

                // With no matching app, bitmapIcon is null, so SetAppIcon can only use the
                // notification's small icon.
                bitmapIcon = appMatchingPackageName == null ? null : Utilities.ConvertDrawableToBitmap(mainActivity, await mainActivity.AppService.LoadIcon(appMatchingPackageName));
                if (appMatchingPackageName != null)
                {
                    appLabel = appMatchingPackageName.Label;
                }
                else
                {
                    // For example, com.example.mail gives mail. A name with no dots is used whole.
                    var packageNameArr = notificationDataSummary.PackageName.Split('.');
                    appLabel = packageNameArr[packageNameArr.Length - 1]; // Last element -> Probable app name
                }
                // Reason we don't utilize the library Icon here is that its quite possible the target app is not Icon library
                SetAppIcon(appIconView, bitmapIcon, notificationDataSummary.SmallIcon);
                // App or Package Name
                FindViewById<TextView>(Resource.Id.notificationItemAppName).Text = appLabel;
                // Title + Content
                string content = GetContent(notificationDataSummary);
                contentLabel.Text = content;
                // Hide IconTextView
                iconTextView.Visibility = ViewStates.Gone;

                // Show progress if applicable
                if (notificationDataSummary.IsProgressEvent)
                {
                    ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.notificationItemProgressBar);
                    progressBar.Visibility = ViewStates.Visible;
                    // Max is set before Progress because ProgressBar clamps the progress to the
                    // current maximum. With max 500 and progress 250, setting Progress first would
                    // clamp it to the default 100.
                    progressBar.Max = notificationDataSummary.ProgressMax;
                    progressBar.Progress = notificationDataSummary.Progress;
                    progressBar.Indeterminate = notificationDataSummary.ProgressIsIndeterminate;
                }

                // Add Special Content
                ApplyRemoteViewToViewGroup(notificationDataSummary.ContentRemoteView, mainActivity, remoteViewContainer);

                // Add contextual buttons
                AddContextualButtons(notificationDataSummary.ContextualActions, notificationDataSummary.PackageName, mainActivity, actionButtonsContainer);

                if (notificationDataSummary.LargeIcon != null)
                {
                    // The large image is stretched to the container (FitXy) and gets start padding
                    // equal to the device control margin.
                    ImageView iv = new ImageView(mainActivity);
                    iv.SetScaleType(ImageView.ScaleType.FitXy);
                    iv.SetImageBitmap(notificationDataSummary.LargeIcon);
                    iv.SetPaddingRelative(mainActivity.DeviceConstants.ControlMargin, 0, 0, 0); // Add left margin
                    largeBitmapContainer.AddView(iv);
                }
            }
            else
            {
                // For a hidden app, only the generic icon and a placeholder label are shown.
                // Content, actions, images and the header click stay empty.
                appIconView.Visibility = ViewStates.Gone;
                iconTextView.Visibility = ViewStates.Visible;

                appLabel = Context.GetString(Resource.String.application_icon_hidden);
                FindViewById<TextView>(Resource.Id.notificationItemAppName).Text = appLabel;
            }

            string format = "{1}";

            string displayableDateTime = Utilities.DisplayableDateLocalTime(mainActivity, notificationDataSummary.PostTime, format);
            FindViewById<TextView>(Resource.Id.notificationItemTime).Text = displayableDateTime;

            Utilities.SetBadgeColor(FindViewById<LinearLayout>(Resource.Id.notificationItemBadgeCountContainer), ThemeUtilities.UnpressedButtonColor);
            FindViewById<TextView>(Resource.Id.notificationItemBadgeCount).Text = this.notificationDataSummary.GetBadgeCountText();
            expandContractButton = FindViewById<IconTextView>(Resource.Id.expandContractButton);
            // The expand button appears only when the group has more than one notification, since
            // the first one is already in the header.
            expandContractButton.Visibility = this.notificationDataSummary.GetBadgeCount() > 1 ? ViewStates.Visible : ViewStates.Gone;
            Utilities.ConfigureAsyncButtonHandlers((View)expandContractButton, mainActivity, null, OnExpandContractButtonClickedAsync);

            Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconTextView>(Resource.Id.notificationItemCloseIcon), mainActivity, null, OnCloseButtonClickedAsync);

            // Passing false applies the current expanded state without flipping it.
            ToggleView(false);
        }

        public static void AddContextualButtons(IList<global::Android.App.Notification.Action> actions, string notificationPackageName, MainActivity mainActivity, ViewGroup parentViewGroup)
        {
            // Nothing is added for an empty package name or a null or empty list. Actions whose
            // button cannot be built are skipped.
            if (!string.IsNullOrEmpty(notificationPackageName) && actions != null && actions.Count > 0)
            {
                foreach (var action in actions)
                {
                    ViewGroup? actionButton = GenerateActionButton(mainActivity, action, notificationPackageName);
                    if (actionButton != null)
                    {
                        parentViewGroup.AddView(actionButton);
                    }
                }
            }
        }

        public static void ApplyRemoteViewToViewGroup(RemoteViews remoteView, Context context, ViewGroup parentViewGroup)
        {
            if (remoteView != null)
            {
                try
                {
                    // Apply inflates the remote layout with the given context. Any failure is
                    // swallowed, and the container is left without the remote view.
                    global::Android.Views.View view = remoteView.Apply(context, parentViewGroup);
                    parentViewGroup.AddView(view);
                }
                catch (Exception e)
                {
                }
            }
        }
        public static ViewGroup? GenerateActionButton(MainActivity mainActivity, global::Android.App.Notification.Action action, string packageName)
        {
            try
            {
                var intent = action.ActionIntent;
                // Inflated with no parent; the caller adds it to a container.
                ViewGroup? actionButton = (ViewGroup)mainActivity.LayoutInflater.Inflate(Resource.Layout.notification_item_action, null);
                {
                    TextView? tv = actionButton.FindViewById<TextView>(Resource.Id.notificationActionText);
                    if (tv != null)
                    {
                        // A null Title throws here, and the catch turns that into a null result,
                        // so the action gets no button.
                        tv.Text = action.Title.ToString(); // Note: For some reason Title Text is in the action not the text like in XF.NOtif
                        tv.SetTextColor(ThemeUtilities.MyTextColor);
                    }
                    global::Android.Graphics.Drawables.Icon actionIcon = action.Icon;
                    ImageView? iv = actionButton.FindViewById<ImageView>(Resource.Id.notificationActionIcon);
                    if (iv != null)
                    {
                        // The icon is tinted with the theme text color. If it cannot be loaded,
                        // the layout's default image stays.
                        Bitmap newIcon = CreateColoredBitmap(mainActivity, action.Icon, ThemeUtilities.MyTextColor, packageName);
                        if (newIcon != null)
                        {
                            iv.SetImageBitmap(newIcon);
                        }
                    }
                    if (intent != null)
                    {
                        // A tap sends the action's intent, and TryExecutingPendingIntent swallows
                        // any failure.
                        actionButton.Click += (s, e) => TryExecutingPendingIntent(mainActivity, intent);
                    }
                }
                return actionButton;
            }
            catch (Exception e)
            {

            }

            return null;
        }

        /// <summary>
        /// Returns true only when the intent is non-null and Send does not throw; a cancelled
        /// PendingIntent throws and gives false. After a successful send with notification data,
        /// that notification is recorded as removed.
        /// </summary>
        private static bool TryExecutingPendingIntent(MainActivity mainActivity, Android.App.PendingIntent intent, NotificationData? notificationData = null)
        {
            try
            {
                if (intent != null)
                {
                    intent.Send();
                    if (notificationData != null)
                    {
                        mainActivity.NotificationDataList.AddNotificationData(notificationData, NotificationAction.Removed);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }

        public static void SetAppIcon(ImageView? appIconView, Android.Graphics.Bitmap appIconBitmap, Android.Graphics.Bitmap smallIcon)
        {
            try
            {
                // The notification's small icon wins over the app icon. With neither, the view
                // keeps whatever it showed before.
                if (appIconView != null && (smallIcon != null || appIconBitmap != null))
                {
                    if (smallIcon != null)
                    {
                        appIconView.SetImageBitmap(smallIcon);
                    }
                    else
                    {
                        appIconView.SetImageBitmap(appIconBitmap);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public static Bitmap CreateColoredBitmap(MainActivity mainActivity, global::Android.Graphics.Drawables.Icon icon, Android.Graphics.Color? color, string notificationPackageName, double scale = 1.0)
        {
            try
            {
                if (icon != null)
                {
                    Context? packageContext = null;

                    // The drawable is loaded in the notifying package's context, so resource-based
                    // icons resolve against that app's resources.
                    packageContext = mainActivity.CreatePackageContext(notificationPackageName, global::Android.Content.PackageContextFlags.IgnoreSecurity);
                    global::Android.Graphics.Drawables.Drawable? drawable = icon.LoadDrawable(packageContext);
                    if (drawable != null)
                    {
                        // The size is the intrinsic size times scale, truncated: 48 by 48 at scale
                        // 1.5 gives 72 by 72. A drawable without an intrinsic size reports -1,
                        // CreateBitmap rejects the non-positive size, and the catch returns null.
                        var width = (int)(drawable.IntrinsicWidth * scale);
                        var height = (int)(drawable.IntrinsicHeight * scale);
                        Bitmap bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
                        drawable.SetBounds(0, 0, width, height);

                        // Mutate keeps the tint off drawables that share state with this one.
                        // SrcIn keeps the icon's alpha shape and fills it with the given color.
                        if (color != null)
                        {
                            // Source is thr entire body of your icon
                            drawable.Mutate().SetColorFilter(new global::Android.Graphics.PorterDuffColorFilter(color.Value, global::Android.Graphics.PorterDuff.Mode.SrcIn));
                        }

                        var canvas = new global::Android.Graphics.Canvas(bitmap);
                        drawable.Draw(canvas);

                        return bitmap;
                    }
                }
            }
            catch (Exception e)
            {
            }
            return null;
        }

        /// <summary>
        /// Joins title, content and text with " : ". It skips empty parts and any part whose
        /// punctuation-trimmed form already appears in the result (an ordinal, case-sensitive
        /// match). Example: title Alarm, content "Wake up." and text "Wake up" give "Alarm : Wake
        /// up.", because the trimmed text is already contained.
        /// </summary>
        public static string GetContent(NotificationData notificationData)
        {
            string content = string.Empty;
            if (!string.IsNullOrEmpty(notificationData.Title))
            {
                content = notificationData.Title;
            }
            if (!string.IsNullOrEmpty(notificationData.Content) && !content.Contains(notificationData.Content.Trim(',', '.', ':')))
            {
                if (!string.IsNullOrEmpty(content))
                {
                    content += " : ";
                }
                content += notificationData.Content;
            }
            if (!string.IsNullOrEmpty(notificationData.Text) && !content.Contains(notificationData.Text.Trim(',', '.', ':')))
            {
                if (!string.IsNullOrEmpty(content))
                {
                    content += " : ";
                }
                content += notificationData.Text;
            }
            return content;
        }

        private void InitializeChildNotificationsContainer(MainActivity mainActivity)
        {
            // Build the child data list with the valid child data
            childNotificationsContainer.RemoveAllViews();
            // appLabel is empty only before InitializeAsync sets it, or when the label taken from
            // the package name is empty. In either case no rows are built.
            if (string.IsNullOrEmpty(appLabel))
            {
                return;
            }
            bool first = true;
            foreach (NotificationData data in notificationDataSummary.Notifications)
            {
                // Skip the first because it is already displayed in the summary field of the parent item [The item must have at least 1 element in it]
                if (first)
                {
                    first = false;
                    continue;
                }
                // Each row gets the parent's icon, label and hidden flag instead of looking them
                // up again.
                NotificationItemRowControl notificationRowControl = new NotificationItemRowControl(mainActivity);
                notificationRowControl.Initialize(data, bitmapIcon, appLabel, isAppHidden);
                childNotificationsContainer.AddView(notificationRowControl);
            }
        }

        public void ToggleView(bool toggle)
        {
            if (toggle)
            {
                expanded = !expanded;
            }
            MainActivity? mainActivity = (MainActivity)Context;
            ViewStates viewState = ViewStates.Visible;
            // The caret points down when the item is expanded and left when it is collapsed.
            expandContractButton.Text = Context.GetString(expanded ? Resource.String.fa_fa_caret_down : Resource.String.fa_fa_caret_left);
            // Rows are rebuilt on every expand and thrown away on collapse, so an expanded item
            // always shows the current Notifications list.
            if (expanded)
            {
                InitializeChildNotificationsContainer(mainActivity);
            }
            else
            {
                childNotificationsContainer.RemoveAllViews();
                viewState = ViewStates.Gone;
            }
            childNotificationsContainer.Visibility = viewState;
        }

        public void Collapse()
        {
            // Does nothing when the item is already collapsed, so it can be called on every item
            // without opening collapsed ones.
            if (!expanded)
            {
                return;
            }
            ToggleView(toggle: true);
        }
    }
}
