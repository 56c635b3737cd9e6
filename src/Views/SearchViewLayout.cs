/*
 * Builds the launcher's search panel. Typing in the SearchView filters the installed-app list
 * through an AppsFilterableAdapter and shows a row of web-search-engine buttons. After a delay
 * posted on a main-looper Handler, it fetches query suggestions on a BackgroundWorker and renders
 * them as clickable rows. The current query lives in searchQuery: OnQueryTextChange writes it, the
 * suggestion fetch and engine buttons read it, and suggestion clicks overwrite it. Initialize
 * wires the adapter, handler and callback that the query callbacks rely on. As an
 * IResizableControl, the panel grows or shrinks by a fixed step per arrow press and saves each new
 * size to the launcher settings.
 */
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
namespace Com.TalmeRex.Launcher.WinX.Views
{
    public partial class SearchViewLayout : DynamicViewLayoutBase, SearchView.IOnQueryTextListener, IResizableControl
    {
        /// <summary>
        /// The {0} slot receives searchQuery as OnQueryTextChange stored it; the XML the service
        /// returns is parsed in BackgroundWorker_RunWorkerCompleted.
        /// </summary>
        private const string QuerySuggestionUrlFormat = "https://suggestqueries.google.com/complete/search?output=toolbar&q={0}";
        private LinearLayout extraSearchOptions;
        private SearchView searchTextView;
        private ListView resultListView;
        private LinearLayout querySuggestionsLayout;
        private LinearLayout verticalDivider;
        private List<App> apps;
        private ArrayAdapter<App> adapter;
        private string searchQuery;
        private Intent googleNowIntent;
        private Handler delayHandler;
        private Action callbackRunnable;
        /// <summary>
        /// Stamped on every text change; OnQueryForSuggestionCallback compares it with the current
        /// time to decide whether typing has settled.
        /// </summary>
        private DateTime queryChangeDateTime;
        /// <summary>
        /// Floor for both width and height in the arrow handlers; sizeChangeStep is the pixel
        /// change applied per arrow press.
        /// </summary>
        private int minSearchViewSize;
        private int sizeChangeStep;

        /// <summary>
        /// Tells the resize dialog that this panel allows smooth resizing, width changes and a size
        /// reset; the arrow and reset handlers below carry these out.
        /// </summary>
        bool IResizableControl.SupportSmoothResize => true;
        bool IResizableControl.IsWidthChangeable => true;
        bool IResizableControl.SupportsResettingSize => true;

        public SearchViewLayout(Context context) : base(context)
        {
        }

        public SearchViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SearchViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected SearchViewLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            verticalDivider = FindViewById<LinearLayout>(Resource.Id.verticalDivider);

            minSearchViewSize = mainActivity.DeviceConstants.MinSearchViewSize;
            sizeChangeStep = mainActivity.DeviceConstants.ResizeStep;

            // AppLabelChanged reuses the hidden-apps handler because both cases need the same
            // adapter rebuild.
            mainActivity.AppService.HiddenAppsStatusChanged += AppService_HiddenAppsStatusChanged;
            mainActivity.AppService.AppLabelChanged += AppService_HiddenAppsStatusChanged;
            mainActivity.AppService.AppsRemovedOrAddedAsync += AppService_AppsRemovedOrAddedAsync;

            // Must come after verticalDivider is found, because this call ends with
            // WinXSettingsChanged, which styles the divider as well as the new buttons.
            InitializeExtraSearchButtons();

            searchTextView = FindViewById<SearchView>(Resource.Id.searchBox);

            IconTextView buttonClose = FindViewById<IconTextView>(Resource.Id.buttonCloseSearch);
            Utilities.ConfigureAsyncButtonHandlers(FindViewById<View>(Resource.Id.resizeButton), mainActivity, clickCallbackAsync: OnResizeButtonClicked);

            buttonClose.Click += (sender, e) => Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out _, false);

            FindViewById<IconTextView>(Resource.Id.helpButton).Click += (sender, e) => _ = mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", "HelpPage", 16);

            // The voice button is wired only when some activity can handle this intent; otherwise
            // it is hidden, so a tap never tries to launch an unresolvable intent.
            googleNowIntent = new Intent("android.intent.action.VOICE_COMMAND");
            IconTextView btnVoiceSearch = FindViewById<IconTextView>(Resource.Id.btnVoiceSearch);
            if (mainActivity.PermissionsManager.IsIntentCallableForDevice(googleNowIntent))
            {
                Utilities.ConfigureAsyncButtonHandlers(btnVoiceSearch, (MainActivity)Context, clickCallbackAsync: OnVoiceSearchButtonClick);
            }
            else
            {
                btnVoiceSearch.Visibility = ViewStates.Gone;
            }

            searchTextView.SetOnQueryTextListener(this);
            
            resultListView = FindViewById<ListView>(Resource.Id.resultListView);
            querySuggestionsLayout = FindViewById<LinearLayout>(Resource.Id.querySuggestionsLayout);

            // Runs after resultListView is found, since InitializeAdapter assigns the adapter and
            // click listener to it.
            InitializeAdapter();

            // Tied to the main looper so the delayed suggestion callback runs on the UI thread,
            // where it may change view visibility.
            delayHandler = new Handler(Looper.MainLooper);

            // A single delegate instance, passed again by every text change to
            // TriggerRunnableAfterDelay.
            callbackRunnable = () => OnQueryForSuggestionCallback();
        }

        /// <summary>
        /// Adds one bordered parent holding one IconTextView for each entry of
        /// Constants.searchEngineIconResources. The loop index i is passed as parentButtonId, so
        /// OnSearchButtonClick receives it as buttonId and selects
        /// Constants.searchEngineUriFormat[i]. Each button's NextFocusForwardId points at the next
        /// one, so forward focus steps through the row in order.
        /// </summary>
        public void InitializeExtraSearchButtons()
        {
            int btnSize = mainActivity.DeviceConstants.ButtonSize;
            extraSearchOptions = FindViewById<LinearLayout>(Resource.Id.extraSearchOptions);
            string[] descriptions = mainActivity.Resources.GetTextArray(Resource.Array.searchEngines);
            IconTextView lastView = null;
            Drawable bg = mainActivity.GetDrawable(Resource.Drawable.outline1dp);
            for (int i = 0; i < Constants.searchEngineIconResources.Length; i++)
            {
                LinearLayout.LayoutParams searchButton_layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                {
                    MarginEnd = mainActivity.DeviceConstants.ControlMargin
                };
                LinearLayout searchButtonParent = new LinearLayout(mainActivity)
                {
                    LayoutParameters = searchButton_layoutParams,
                    Background = bg
                };
                IconTextView searchButton = new IconTextView(mainActivity)
                {
                    Id = View.GenerateViewId(),
                    LayoutParameters = new LinearLayout.LayoutParams(btnSize, btnSize),
                    Gravity = GravityFlags.Center,
                    TextSize = mainActivity.DeviceConstants.LargeTextSize,
                    Text = mainActivity.GetString(Constants.searchEngineIconResources[i]),
                    Focusable = true //not always granted - https://stackoverflow.com/questions/8611616/can-focus-be-set-to-false-to-all-the-views-with-viewgroup/8612422
                };
                if (lastView is not null)
                {
                    lastView.NextFocusForwardId = searchButton.Id;
                }
                lastView = searchButton;
                // The description array can be shorter than the icon array; an index past its end
                // leaves that button without a tooltip instead of aborting the loop.
                try
                {
                    searchButton.TooltipText = descriptions[i];
                }
                catch
                {
                }
                Utilities.ConfigureAsyncButtonHandlers(searchButton, (MainActivity)Context, parentButtonId: i, clickCallbackAsync: OnSearchButtonClick);

                searchButtonParent.AddView(searchButton);

                extraSearchOptions.AddView(searchButtonParent);
            }

            // Applies the current theme to the newly built buttons; the null arguments stand for
            // no real settings event.
            WinXSettingsChanged(null, null);
        }

        /// <summary>
        /// Opens the resize dialog under a fixed fragment tag and hands the ResizeControl this
        /// panel. Any failure shows a navigation-error toast, is reported, and is not rethrown.
        /// </summary>
        public async Task OnResizeButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            
            try
            {
                string fragmentId = "SearchViewResize_fragment";
                ResizeControl control = new ResizeControl(mainActivity);
                TransparentDialogFragment dialogFragment = new TransparentDialogFragment(control);
                control.Initialize(mainActivity, dialogFragment, this);
                dialogFragment.Show(mainActivity.SupportFragmentManager, fragmentId);
            }
            catch (Exception ex)
            {
                Utilities.ShowToast(mainActivity, Resource.String.NavigationError);
                Utilities.SendEmailForBenignException(mainActivity, ex, "Error during SearchViewResizeButtonClick");
            }
        }

        /// <summary>
        /// Runs on the main looper after the delay set in OnQueryTextChange. It acts only when
        /// queryChangeDateTime is no longer within the threshold checked by
        /// Utilities.IsTimeWithinThreshold. If another keystroke restamps the time first, this run
        /// does nothing, and the callback scheduled by that later keystroke decides instead.
        /// </summary>
        private void OnQueryForSuggestionCallback()
        {
            if (mainActivity.LauncherSettings.HideSuggestions)
            {
                return; //hide alerts to avoid undesired behaviors
            }

            if (!Utilities.IsTimeWithinThreshold(queryChangeDateTime, 950, false))
            {
                if (!string.IsNullOrEmpty(this.searchQuery))
                {
                    Log.Debug("SearchDebug", $"Starting query suggestion search for {this.searchQuery}");

                    // A new worker is created for each request. searchQuery is passed as the
                    // argument, so editing the box later does not change a request already
                    // running.
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += BackgroundWorker_DoWork;
                    worker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                    worker.RunWorkerAsync(this.searchQuery);
                }
                else
                {
                    // An empty query hides the suggestion column and its divider together.
                    querySuggestionsLayout.Visibility = ViewStates.Gone;
                    verticalDivider.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread: downloads the suggest feed (toolbar XML) for the query passed
        /// as the worker argument (already URL-encoded), and hands its text on as the result.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string url = string.Format(QuerySuggestionUrlFormat, (string)e.Argument);
            using (var reader = new System.IO.StreamReader(new Java.Net.URL(url).OpenStream()))
            {
                e.Result = reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The early return matters: reading e.Result after the worker failed would throw. On a
        /// failed download the rows from the previous query stay on screen.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error is not null)
            {
                return;
            }

            try
            {
                var suggestionsView = FindViewById<LinearLayout>(Resource.Id.suggestionsLayout);
                // Old rows are removed before parsing, so a malformed response leaves the list
                // empty while the layout keeps its earlier visibility.
                suggestionsView.RemoveAllViews();
                XmlDocument xmlResponse = new XmlDocument();
                // With no resolver, external DTDs or entities named in the response are not
                // fetched.
                xmlResponse.XmlResolver = null;
                xmlResponse.LoadXml(e.Result as string);
                bool hasSuggestions = false;
                // Matches suggestion elements under each CompleteSuggestion child of the root;
                // each one's data attribute holds the text, and an empty value adds no row.
                foreach (XmlElement xmlnode in xmlResponse.DocumentElement.SelectNodes("CompleteSuggestion/suggestion"))
                {
                    string text = xmlnode.GetAttribute("data");
                    if (!string.IsNullOrEmpty(text))
                    {
                        hasSuggestions = true;

                        KeyboardSettingControl searchQueryView = new KeyboardSettingControl(mainActivity)
                        {
                            Description = text,
                            ShortcutIcon = mainActivity.GetString(Resource.String.SearchIcon)
                        };

                        suggestionsView.AddView(searchQueryView);

                        // The parameters exist once AddView has run, and the cast holds because
                        // LinearLayout's parameters derive from MarginLayoutParams.
                        ViewGroup.MarginLayoutParams layoutParams = (ViewGroup.MarginLayoutParams)searchQueryView.LayoutParameters;
                        layoutParams.BottomMargin = mainActivity.DeviceConstants.MediumMargin;

                        Utilities.ConfigureAsyncButtonHandlers(searchQueryView, mainActivity, clickCallbackAsync: SearchQueryView_ClickAsync);
                    }
                }

                querySuggestionsLayout.Visibility = hasSuggestions ? ViewStates.Visible : ViewStates.Gone;
                // The divider always follows the suggestion column, so it is never shown next to
                // an empty column.
                verticalDivider.Visibility = querySuggestionsLayout.Visibility;
            }
            catch
            {
                //bad format? - do nothing
            }
        }

        /// <summary>
        /// SetQuery with false fills the box without submitting. Setting the text fires
        /// OnQueryTextChange, which re-derives searchQuery, refilters the apps and schedules
        /// suggestions for the chosen text.
        /// </summary>
        private async Task SearchQueryView_ClickAsync(MainActivity mainActivity, View button, int? buttonId)
        {
            await Task.Delay(0);
            this.searchQuery = ((KeyboardSettingControl)button).Description;
            searchTextView.SetQuery(this.searchQuery, false);
        }

        public async Task OnVoiceSearchButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            await Task.Delay(0);
            this.mainActivity.TryStartActivity(googleNowIntent, Resource.String.SearchErrorText, "Error during OnVoiceSearchButtonClick", true);
        }

        /// <summary>
        /// buttonId is the engine index assigned in InitializeExtraSearchButtons. searchQuery is
        /// already escaped, so "cat videos" is inserted into the engine URI as "cat%20videos".
        /// </summary>
        public async Task OnSearchButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            string searchUri = string.Format(Constants.searchEngineUriFormat[buttonId.Value], this.searchQuery);
            await Utilities.OpenBrowserAsync(mainActivity, searchUri, true);
        }

        private void AppService_HiddenAppsStatusChanged(object sender, EventArgs e)
        {
            InitializeAdapter();
        }

        private async Task AppService_AppsRemovedOrAddedAsync(object sender, EventArgs e)
        {
            await Task.Delay(0);
            InitializeAdapter();
        }

        /// <summary>
        /// The package list is kept in apps so OnQueryTextSubmit can test it. The new adapter
        /// serves as both the list's data source and its item-click listener.
        /// </summary>
        private void InitializeAdapter()
        {
            apps = mainActivity.AppService.GetUnsecuredAppPackages();
            var appsAdapter = new AppsFilterableAdapter(mainActivity, Resource.Layout.apps_grid_cell, apps);
            resultListView.OnItemClickListener = appsAdapter;
            resultListView.Adapter = appsAdapter;
            adapter = appsAdapter;
        }

        /// <summary>
        /// No recurring interval; RecurringPopulationWorkAsync also just returns false.
        /// </summary>
        protected override int RecurringIntervalInMilliSeconds => 0;

        /// <summary>
        /// Runs only while the panel is visible. Unless KeepQueryText is set, it clears the box,
        /// and the resulting OnQueryTextChange with empty text resets the filter and hides the
        /// engine row. It then raises the keyboard and hides stale suggestions.
        /// </summary>
        protected async override Task OneTimePopulationWorkAsync()
        {
            if (Visibility == ViewStates.Visible)
            {
                if (!mainActivity.LauncherSettings.KeepQueryText)
                {
                    this.searchQuery = string.Empty;
                    searchTextView.SetQuery(this.searchQuery, false);
                }
                Utilities.ShowSoftKeyboard(mainActivity, searchTextView);
                querySuggestionsLayout.Visibility = ViewStates.Gone;
                await Task.Delay(0);
            }
        }

        protected async override Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);
            return false;
        }

        /// <summary>
        /// Every edit filters the app list, stores the escaped text and shows the engine row when
        /// there is text. It then stamps the time and posts the suggestion callback. Example: "cat
        /// videos" ends as searchQuery "cat%20videos". Any exception, such as a missing adapter,
        /// shows the not-loaded toast. Returning false leaves the SearchView's default handling in
        /// place.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            try
            {
                adapter.Filter.InvokeFilter(newText);

                if (!string.IsNullOrEmpty(newText))
                {
                    //translated for search engines
                    this.searchQuery = newText.Replace(" ", "+");

                    //url encoded for q= param
                    this.searchQuery = Uri.EscapeDataString(newText);

                    extraSearchOptions.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Clearing searchQuery makes the next suggestion callback hide the suggestion
                    // column instead of fetching.
                    this.searchQuery = string.Empty;
                    extraSearchOptions.Visibility = ViewStates.Gone;
                }

                queryChangeDateTime = DateTime.Now;
                Utilities.TriggerRunnableAfterDelay(ref delayHandler, callbackRunnable, Constants.TRIGGER_QUERY_SUGGESTION_WEB_CALL_THREASHOLD_MS);
            }
            catch
            {
                Utilities.ShowToast(mainActivity, Resource.String.ApplicationsNotLoadedError);
            }

            return false;
        }

        /// <summary>
        /// The filter is reapplied only when at least one app matches the query, so submitting text
        /// that matches nothing leaves the current list as it is.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            if (apps.Any(app => Utilities.SearchAppsFilterPredicate(app, query)))
            {
                adapter.Filter.InvokeFilter(query);
            }
            return false;
        }

        protected override void WinXSettingsChanged(object sender, EventArgs e)
        {
            //during initialize, views will be null, so check for any view and return
            if (extraSearchOptions is null) { return; }

            base.WinXSettingsChanged(sender, e);

            LauncherSettings settings = mainActivity.LauncherSettings;
            LinearLayout appsmatchingViewParent = FindViewById<LinearLayout>(Resource.Id.appsWithMatchLayout);

            // Legacy Windows 10 mode uses radius 0, giving square corners; other modes use the
            // device's narrow and wide radii.
            int bgSmallerRadius = settings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.NarrowRadius;
            int bgLargerRadius = settings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.WideRadius;

            this.SetRoundedViewColorAndRadius(ThemeUtilities.WindowColor, bgLargerRadius, ThemeUtilities.OutlineColor1);
            verticalDivider.SetBackgroundColor(ThemeUtilities.OutlineColor1);
            // An outline is drawn only in super-dark mode or light mode; plain dark mode passes
            // null for the outline.
            appsmatchingViewParent.SetRoundedViewColorAndRadius(ThemeUtilities.WindowContentColor, bgSmallerRadius, settings.IsSuperDarkModeActive || !settings.IsDarkMode ? ThemeUtilities.OutlineColor1 : null);

            // Restyles each engine-button parent built in InitializeExtraSearchButtons with the
            // same outline rule as the app list.
            for (int i = 0; i < extraSearchOptions.ChildCount; i++)
            {
                ViewGroup v = (ViewGroup)extraSearchOptions.GetChildAt(i);
                if (v is not null)
                {
                    v.SetRoundedViewColorAndRadius(ThemeUtilities.WindowColorGradient1, bgSmallerRadius, settings.IsSuperDarkModeActive || !settings.IsDarkMode ? ThemeUtilities.OutlineColor1 : null);
                }
            }
        }

        public void OnDialogLaunch()
        {
        }

        public void OnDialogDismiss()
        {
        }

        /// <summary>
        /// Each size is computed from the stored setting, not the current layout, then applied and
        /// saved. Example with a stored height of 600, step 40 and minimum 500: the result is 560;
        /// from 520 it is clamped to 500.
        /// </summary>
        public void OnPressDownArrow()
        {
            ViewGroup.LayoutParams layoutParams = LayoutParameters;
            int newHeight = Math.Max(minSearchViewSize, mainActivity.LauncherSettings.SearchViewHeight - sizeChangeStep);
            layoutParams.Height = newHeight;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateSearchViewHeight(newHeight);
        }

        public void OnPressRightArrow()
        {
            ViewGroup.LayoutParams layoutParams = LayoutParameters;
            // Growing is clamped only from below, by minSearchViewSize; there is no upper limit
            // here.
            int newWidth = Math.Max(minSearchViewSize, mainActivity.LauncherSettings.SearchViewWidth + sizeChangeStep);
            layoutParams.Width = newWidth;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateSearchViewWidth(newWidth);
        }

        public void OnPressLeftArrow()
        {
            ViewGroup.LayoutParams layoutParams = LayoutParameters;
            int newWidth = Math.Max(minSearchViewSize, mainActivity.LauncherSettings.SearchViewWidth - sizeChangeStep);
            layoutParams.Width = newWidth;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateSearchViewWidth(newWidth);
        }

        public void OnPressUpArrow()
        {
            ViewGroup.LayoutParams layoutParams = LayoutParameters;
            int newHeight = Math.Max(minSearchViewSize, mainActivity.LauncherSettings.SearchViewHeight + sizeChangeStep);
            layoutParams.Height = newHeight;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateSearchViewHeight(newHeight);
        }

        /// <summary>
        /// Restores the device default width and height and saves both, so later arrow steps start
        /// from the defaults.
        /// </summary>
        public void OnResetSize()
        {
            ViewGroup.LayoutParams layoutParams = LayoutParameters;
            int height = mainActivity.DeviceConstants.DefaultSearchViewHeight, width = mainActivity.DeviceConstants.DefaultSearchViewWidth;
            layoutParams.Height = height;
            layoutParams.Width = width;
            LayoutParameters = layoutParams;
            mainActivity.LauncherSettings.UpdateSearchViewHeight(height);
            mainActivity.LauncherSettings.UpdateSearchViewWidth(width);
        }
    }
}
