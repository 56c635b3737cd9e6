/*
 * Shows a searchable list, sorted by label, of every installed widget provider in a panel the user
 * can resize. Initialize reads the minimum size and the resize step from DeviceConstants,
 * registers this class as the SearchView's listener, builds the adapter and wires the resize
 * button and the close icon. OneTimePopulationWorkAsync rebuilds the adapter, so the provider list
 * is read from the platform again. The resize button opens a ResizeControl dialog that can call
 * the IResizableControl arrow and reset methods; each of these changes the panel's layout size and
 * stores the new value in LauncherSettings. Theme changes reapply the panel's corner radii and
 * colors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views;
using System.Threading.Tasks;
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;

namespace Com.TalmeRex.Launcher.WinX.Widgets
{
    public class WidgetsPickerLayout : DynamicViewLayoutBase,
        SearchView.IOnQueryTextListener, 
        IResizableControl
    {
        private SearchView searchTextView;
        private ListView resultListView;
        /// <summary>
        /// Kept apart from the adapter so that OnQueryTextSubmit can test labels against the full,
        /// unfiltered list.
        /// </summary>
        private IList<LauncherAppWidgetInfo> widgetInfoList;
        private ArrayAdapter<LauncherAppWidgetInfo> adapter;

        /// <summary>
        /// The arrow handlers use this as the lower bound for both width and height.
        /// </summary>
        private int minWidgetsPickerViewSize;
        private int sizeChangeStep;

        public WidgetsPickerLayout(Context context) : base(context)
        {
        }

        public WidgetsPickerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WidgetsPickerLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected WidgetsPickerLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            minWidgetsPickerViewSize = mainActivity.DeviceConstants.MinSearchViewSize;
            sizeChangeStep = mainActivity.DeviceConstants.ResizeStep;

            searchTextView = FindViewById<SearchView>(Resource.Id.search_textview);
            searchTextView.SetOnQueryTextListener(this);

            resultListView = FindViewById<ListView>(Resource.Id.search_result);
            InitializeAdapter();

            IconTextView closeIcon = (IconTextView)FindViewById(Resource.Id.close_end_icon);
            Utilities.ConfigureAsyncButtonHandlers
            (
                FindViewById(Resource.Id.widget_view_resize_parent),
                mainActivity,
                null,
                OnResizeButtonClicked
            );
            closeIcon.Click += (sender, e) =>
            {
                Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out _);
            };
        }

        private void InitializeAdapter()
        {
            widgetInfoList = new List<LauncherAppWidgetInfo>();
            foreach (var item in mainActivity.AppWidgetHost.AppWidgetManager.InstalledProviders) 
            {
                widgetInfoList.Add(new LauncherAppWidgetInfo(mainActivity, item));
            }
            // Sorting uses the default string comparer on each label, which gives an alphabetical
            // list.
            widgetInfoList = widgetInfoList.OrderBy((t) => t.Label).ToList();
            var adapter = new WidgetsFilterableAdapter(mainActivity, Resource.Layout.WidgetListItem, widgetInfoList);

            // The adapter serves as both the list adapter and the item-click listener, so it also
            // handles taps on widget rows.
            resultListView.OnItemClickListener = adapter;
            resultListView.Adapter = adapter;
            this.adapter = adapter;
        }

        protected override int RecurringIntervalInMilliSeconds { get => 0; }

        bool IResizableControl.SupportSmoothResize => true;
        bool IResizableControl.IsWidthChangeable => true;
        bool IResizableControl.SupportsResettingSize => true;

        protected async override Task OneTimePopulationWorkAsync()
        {
            InitializeAdapter();
            await Task.Delay(0);
        }

        protected async override Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);
            // There is no periodic work; the list is filled only by InitializeAdapter and narrowed
            // only by search.
            return false;
        }

        public bool OnQueryTextChange(string newText)
        {
            // Filters on every keystroke; returning false leaves the SearchView's default handling
            // in place.
            adapter.Filter.InvokeFilter(newText);
            return false;
        }

        public bool OnQueryTextSubmit(string query)
        {
            // Filters only when some label contains the query, ignoring case; otherwise the
            // current filter stays as it is. An empty query matches every label, so it reaches the
            // filter whenever the list has any entry.
            if (widgetInfoList.Any(widgetInfo => widgetInfo.Label.Contains(query, StringComparison.OrdinalIgnoreCase)))
            {
                adapter.Filter.InvokeFilter(query);
            }
            return false;
        }

        protected override void WinXSettingsChanged(object sender, EventArgs e)
        {
            base.WinXSettingsChanged(sender, e);
            var settings = mainActivity.LauncherSettings;
            var parentView = FindViewById<LinearLayout>(Resource.Id.widget_view_resize_parent);
            // Legacy Windows 10 mode makes every corner square. Otherwise the outer panel gets the
            // wide radius and the inner content gets the narrow one.
            int parentRadius = settings.IsLegacyWindows10Mode
                ? 0
                : mainActivity.DeviceConstants.NarrowRadius;
            int topRadius = settings.IsLegacyWindows10Mode 
                ? 0
                : mainActivity.DeviceConstants.WideRadius;
            Utilities.SetRoundedViewColorAndRadius(this, ThemeUtilities.WindowColor, topRadius, ThemeUtilities.OutlineColor1);
            // The inner outline is dropped (null) only in ordinary dark mode; light mode and super
            // dark mode both keep OutlineColor1.
            Utilities.SetRoundedViewColorAndRadius(parentView, ThemeUtilities.WindowContentColor, parentRadius,
                (!settings.IsSuperDarkModeActive && settings.IsDarkMode) 
                    ? null
                    : ThemeUtilities.OutlineColor1);
        }

        public async Task OnResizeButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            try
            {
                String fragmentName = "WidgetsPickerViewResize_fragment";
                var resizeControl = new ResizeControl(mainActivity);
                TransparentDialogFragment dialog = new TransparentDialogFragment(resizeControl);
                // Gives ResizeControl the dialog and this layout before Show; this layout is the
                // IResizableControl whose arrow and reset methods the control can call.
                resizeControl.Initialize(mainActivity, dialog, this);
                dialog.Show(mainActivity.SupportFragmentManager, fragmentName);
            }
            catch (Exception e)
            {
                // A failure shows a generic toast and is reported instead of escaping the click
                // handler.
                Utilities.ShowToast(mainActivity, Resource.String.exception_message);
                Utilities.SendEmailForBenignException(mainActivity, e, "Error during WidgetViewResizeButtonClick");
            }
        }

        void IResizableControl.OnDialogLaunch()
        {
        }

        void IResizableControl.OnDialogDismiss()
        {
        }

        public void OnPressDownArrow()
        {
            var layoutParams = LayoutParameters;
            // The new size is worked out from the stored setting rather than the current layout,
            // then clamped. With height 600, step 50 and minimum 400, down gives 550; from 420 it
            // gives max(400, 370) = 400.
            int newHeight = Math.Max(minWidgetsPickerViewSize, mainActivity.LauncherSettings.WidgetViewHeight - sizeChangeStep);
            layoutParams.Height = newHeight;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateWidgetViewHeight(newHeight);
        }

        public void OnPressLeftArrow()
        {
            var layoutParams = LayoutParameters;
            // Left widens the panel by one step and right narrows it by one step; only the lower
            // bound is applied, with no upper clamp.
            int newWidth = Math.Max(minWidgetsPickerViewSize, mainActivity.LauncherSettings.WidgetViewWidth + sizeChangeStep);
            layoutParams.Width = newWidth;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateWidgetViewWidth(newWidth);
        }

        public void OnPressRightArrow()
        {
            var layoutParams = LayoutParameters;
            int newWidth = Math.Max(minWidgetsPickerViewSize, mainActivity.LauncherSettings.WidgetViewWidth - sizeChangeStep);
            layoutParams.Width = newWidth;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateWidgetViewWidth(newWidth);
        }

        public void OnPressUpArrow()
        {
            var layoutParams = LayoutParameters;
            // Up grows the height by one step, with the same lower bound and no upper clamp.
            int newHeight = Math.Max(minWidgetsPickerViewSize, mainActivity.LauncherSettings.WidgetViewHeight + sizeChangeStep);
            layoutParams.Height = newHeight;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateWidgetViewHeight(newHeight);
        }

        public void OnResetSize()
        {
            var layoutParams = LayoutParameters;
            // Reset skips the minimum and applies the DeviceConstants defaults to both dimensions,
            // storing the height first and then the width.
            int newHeight = mainActivity.DeviceConstants.DefaultWidgetViewHeight;
            layoutParams.Height = newHeight;
            int newWidth = mainActivity.DeviceConstants.DefaultWidgetViewWidth;
            layoutParams.Width = newWidth;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateWidgetViewHeight(newHeight);
            mainActivity.LauncherSettings.UpdateWidgetViewWidth(newWidth);
        }
    }
}
