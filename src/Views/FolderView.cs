/*
 * Shows one file-explorer window whose contents come from the current NavigationStep: desktop
 * folders, device files, media categories, OneDrive and the recycle bin, listed through a
 * FolderedApplistAdapter with a breadcrumb, back/forward/up buttons, an action ribbon, sortable
 * columns and a select-all footer. InitializeWindowAsync wires the controls and service events,
 * and every later location change runs through NavigateToNewLocationAsync, which switches
 * navigationStep, records history, reloads folderApps and recomputes button states. The fields
 * navigationStep, folderApps, selectedFiles and sortOption are shared by all handlers. Ribbon and
 * context-menu actions find their targets through GetSelectedAppsOrOneAppControl, and OnViewClosed
 * detaches the service events.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Constructors only inflate the layout; nothing that uses MainActivity, Shell or
    /// navigationStep works until InitializeWindowAsync has assigned them, and OnViewClosed undoes
    /// the event subscriptions made there.
    /// </summary>
    public class FolderView : RelativeLayout, IWindow
    {
        #region Member definitions

        /// <summary>
        /// Navigation button ids equal the loop index used when the buttons are created, so they
        /// must follow the order of Constants.FolderNavigationButtonIcons and the tooltip array;
        /// UpdateNavigationButtonsVisibility also treats each child index of the container as the
        /// button id.
        /// </summary>
        private const int NavigationButtonId_Back = 0;
        private const int NavigationButtonId_Forward = 1;
        private const int NavigationButtonId_Up = 2;
        private TextView emptyFolderMessageTextView;
        /// <summary>
        /// Current location; replaced only by NavigateToNewLocationAsync, and it also carries the
        /// scroll position saved by StoreCurrentScrollPosition.
        /// </summary>
        private NavigationStep navigationStep;
        private ProgressBar progressBar;
        private ListView resultListView;
        private BreadCrumControl breadCrumControl;
        private LinearLayout navigationButtonsContainer;
        /// <summary>
        /// Back/forward history; steps are appended only when a navigation asks to register itself,
        /// so Back, Forward and refresh do not grow it.
        /// </summary>
        private NavigationManager navigationManager;

        // RibbonButtonIds
        private const int RibbonDivider = -1;
        /// <summary>
        /// Ribbon ids are the keys of both ribbon dictionaries and the buttonId passed to
        /// OnRibbonButtonClick; RibbonDivider only marks divider slots in the layout list and is
        /// never a dictionary key.
        /// </summary>
        private const int RibbonButtonId_Refresh = 1;
        private const int RibbonButtonId_New = 2;
        private const int RibbonButtonId_Rename = 4;
        private const int RibbonButtonId_Delete = 5;
        private const int RibbonButtonId_Cut = 6;
        private const int RibbonButtonId_Copy = 7;
        private const int RibbonButtonId_Paste = 8;
        private const int RibbonButtonId_Pin = 9;
        private const int RibbonButtonId_UnPin = 10;
        private const int RibbonButtonId_Uninstall = 11;
        private const int RibbonButtonId_Details = 12;
        private const int RibbonButtonId_CreateDesktopShortcut = 13;
        private const int RibbonButtonId_FindDesktopShortcut = 14;
        private const int RibbonButtonId_Zip= 15;
        private const int RibbonButtonId_Unzip= 16;
        private const int RibbonButtonId_Restore = 17;
        private const int RibbonButtonId_EmptyRecycleBin = 18;
        private const int RibbonButtonId_OriginalLocation = 19;
        private const int RibbonButtonId_share = 20;
        private const int RibbonButtonId_signout = 21;
        
        private ExpandableControl expandableMemoryContainer;
        private LinearLayout nameHeaderLayout;
        private FrameLayout sizeHeaderLayout;
        private FrameLayout dateHeaderLayout;
        private IconTextView nameHeaderSortButton;
        private IconTextView sizeHeaderSortButton;
        private IconTextView dateHeaderSortButton;
        private TextView bottomBarStatusTextBox;
        /// <summary>
        /// Number of items in folderApps, zero when nothing is loaded; OnFileCheckedStateChanged
        /// compares selectedFiles.Count with it to tick the header checkbox.
        /// </summary>
        private int totalItemsCount;
        /// <summary>
        /// Static name and icon resources per ribbon id, read once while the ribbon is built.
        /// </summary>
        private Dictionary<int, ButtonData> ribbonButtonsDataDictionary;
        private LinearLayout ribbonContainer;
        /// <summary>
        /// Live ribbon button views per id; every visibility rule writes through this dictionary,
        /// so each id it indexes must have been created by InitializeRibbonButtons.
        /// </summary>
        private Dictionary<int, RibbonButtonControl> ribbonButtonViewDictionary;
        private List<LinearLayout> dividersView;
        /// <summary>
        /// Current selection; it holds the same objects as folderApps, is cleared on every reload,
        /// and GetSelectedAppsOrOneAppControl hands out this very list rather than a copy.
        /// </summary>
        private readonly List<DesktopApp> selectedFiles = new List<DesktopApp>();
        /// <summary>
        /// Last list returned by the file service; kept so that header clicks can re-sort it
        /// without reloading. It is null until the first load finishes.
        /// </summary>
        private List<DesktopApp> folderApps;
        private IconTextView selectAllButton;
        private IconTextView unselectAllButton;
        private LinearLayout bottomBarContainer;
        private RelativeLayout bottomBar;
        private Color mediumGrayColor;
        private LinearLayout navigationStrip;
        private View footerView;
        private LinearLayout folderViewListHeader;
        /// <summary>
        /// Target kept for the confirmation dialog callbacks, which take no arguments; null there
        /// means the ribbon selection, a value means one context-menu item.
        /// </summary>
        private IAppUniqueInfo appUniqueInfoToDelete;
        private IAppUniqueInfo appUniqueInfoToRestore;
        /// <summary>
        /// Starts at the enum's default value; each column header click toggles it between that
        /// column's ascending and descending option.
        /// </summary>
        private FilesSortOption sortOption;
        private CheckBox headerCheckBox;
        /// <summary>
        /// Last checkbox state given to the adapter, reused when a header click rebuilds the list.
        /// </summary>
        private bool showCheckBoxes;

        #endregion Member definitions

        #region Properties

        public MainActivity MainActivity { get; private set; }

        public WindowsViewLayout Shell { get; private set; }

        /// <summary>
        /// Empty before the first navigation; it is also compared with deleted package names to
        /// decide whether to close the window.
        /// </summary>
        public string WindowViewId
        {
            get
            {
                if (navigationStep != null)
                {
                    return navigationStep.WindowViewId;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// True when the breadcrumb path starts with the recycle bin folder name (IndexOf returns
        /// 0); a path that merely contains the name later on gives a positive index and false. It
        /// reads navigationStep, so it needs a current step.
        /// </summary>
        public bool IsRecycleBinFolder => navigationStep.BreadCrumPath.IndexOf(MainActivity.FileExplorerService.RecycleBinFolderName) == 0;

        #endregion Properties

        #region Normal methods

        /// <summary>
        /// All public constructors do the same layout inflation; event wiring and data loading wait
        /// for InitializeWindowAsync.
        /// </summary>
        public FolderView(Context context) : base(context)
        {
            DrawViews(context);
        }

        public FolderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public FolderView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java object, so no layout is inflated
        /// here.
        /// </summary>
        protected FolderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Inflating with this view as root attaches folder_view's children directly to this
        /// RelativeLayout, then the view fills its parent in both directions.
        /// </summary>
        private void DrawViews(Context context)
        {
            LayoutInflater layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            layoutInflater.Inflate(Resource.Layout.folder_view, this);
            LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        /// <summary>
        /// Selection membership uses AppService.FindUniqueItem against selectedFiles, the same
        /// lookup OnFileCheckedStateChanged uses to avoid duplicates.
        /// </summary>
        internal bool IsAppControlSelected(FolderedAppControl appControl)
        {
            return AppService.FindUniqueItem(selectedFiles, appControl) != null;
        }

        /// <summary>
        /// Order matters: MainActivity must be set before any helper runs, resultListView before
        /// the footer is added, and navigationStep before the ribbon is built, because building
        /// ends with a visibility pass that reads the step. The initial location is loaded last,
        /// once every control it updates exists.
        /// </summary>
        public async Task InitializeWindowAsync(WindowsViewLayout shell, string windowId, object input)
        {
            Shell = shell;
            MainActivity = (MainActivity)Context;

            mediumGrayColor = Utilities.ConvertColorResourceToColor(MainActivity, Resource.Color.material_grey_600);
            navigationManager = new NavigationManager();
            bottomBarContainer = FindViewById<LinearLayout>(Resource.Id.file_view_footer_buttons_container);
            bottomBar = FindViewById<RelativeLayout>(Resource.Id.file_view_footer_container);
            bottomBarStatusTextBox = FindViewById<TextView>(Resource.Id.file_view_footer_text_box);
            resultListView = FindViewById<ListView>(Resource.Id.result_list_view);

            // The header setup triggers an initial name sort, but navigationStep is still null at
            // this point, so InitializeAdapter returns early and only the sort option and its icon
            // are set.
            InitializeHeaderAndFooter();

            // The input must be a NavigationStep; any other object makes this cast throw.
            navigationStep = (NavigationStep)input;
            emptyFolderMessageTextView = FindViewById<TextView>(Resource.Id.empty_folder_message);
            progressBar = FindViewById<ProgressBar>(Resource.Id.progress_bar);

            // Subscriptions made here stay active until OnViewClosed passes false.
            RegisterOrUnRegisterEvents(true);

            // Clicking anywhere on the window body raises it above other windows.
            Click += FolderRootLayout_Click;

            // Navigation buttoms
            InitializeNavigationButtons();

            // Ribbon buttons
            InitializeRibbonButtons();

            breadCrumControl = FindViewById<BreadCrumControl>(Resource.Id.brad_crum_container);
            // Breadcrumb clicks go through OnBredcrumSegmentChange, the same path the Up button
            // uses.
            breadCrumControl.BreadcrumClickedAsync += BreadCrumControl_BreadcrumClickedAsync;

            selectAllButton = FindViewById<IconTextView>(Resource.Id.file_view_footer_select_all_button);
            // Select-all and unselect-all share one handler shape; the null id is unused by their
            // handlers.
            Utilities.ConfigureAsyncButtonHandlers(selectAllButton, MainActivity, null, OnSelectAllButtonClick);
            unselectAllButton = FindViewById<IconTextView>(Resource.Id.file_view_footer_unselect_all_button);
            Utilities.ConfigureAsyncButtonHandlers(unselectAllButton, MainActivity, null, OnUnselectAllButtonClick);

            // Applies theme colours once now, since the theme events only fire on later changes;
            // every control it colours is assigned above.
            OnThemeColorChanged(null, null);

            // Reach the navigation step at very last
            await NavigateToNewLocationAsync(navigationStep, true, true);
        }

        public async Task UpdateWindowInputAsync(object input)
        {
            await Task.Delay(0);
        }

        /// <summary>
        /// The column header lives in the window layout, while the footer (holding the storage
        /// panel) is added to the ListView, so the footer scrolls with the rows.
        /// </summary>
        private void InitializeHeaderAndFooter()
        {
            LayoutInflater layoutInflater = (LayoutInflater)MainActivity.GetSystemService(Context.LayoutInflaterService);

            folderViewListHeader = FindViewById<LinearLayout>(Resource.Id.folder_view_list_header);
            // Applies the current header visibility setting; the same handler later reacts to
            // setting changes.
            LauncherSettings_HideFileListHeaderSettingChanged(null, null);

            footerView = layoutInflater.Inflate(Resource.Layout.folder_view_list_footer, null);
            // The footer must be added before an adapter is set, which is why this runs before any
            // list is loaded.
            resultListView.AddFooterView(footerView);

            expandableMemoryContainer = footerView.FindViewById<ExpandableControl>(Resource.Id.storage_memory_info_container);

            // Header  Name Column
            nameHeaderLayout = folderViewListHeader.FindViewById<LinearLayout>(Resource.Id.file_view_list_header_name_section);
            Utilities.ConfigureAsyncButtonHandlers(nameHeaderLayout, MainActivity, null, OnNameHeaderLayoutClick);

            // Header Size Column
            sizeHeaderLayout = folderViewListHeader.FindViewById<FrameLayout>(Resource.Id.file_view_list_header_size_section);
            Utilities.ConfigureAsyncButtonHandlers(sizeHeaderLayout, MainActivity, null, OnSizeHeaderLayoutClick);

            // Header Date Column
            dateHeaderLayout = folderViewListHeader.FindViewById<FrameLayout>(Resource.Id.file_view_list_header_date_section);
            Utilities.ConfigureAsyncButtonHandlers(dateHeaderLayout, MainActivity, null, OnDateHeaderLayoutClick);

            // Sort Headers
            nameHeaderSortButton = folderViewListHeader.FindViewById<IconTextView>(Resource.Id.file_view_list_header_name_section_sort_buton);
            sizeHeaderSortButton = folderViewListHeader.FindViewById<IconTextView>(Resource.Id.file_view_list_header_size_section_sort_buton);
            dateHeaderSortButton = folderViewListHeader.FindViewById<IconTextView>(Resource.Id.file_view_list_header_date_section_sort_buton);

            // Task.Delay(0) returns an already completed task, so this handler runs to the end
            // synchronously even though its task is not awaited.
            OnNameHeaderLayoutClick(MainActivity, null, null);  // Sort by name on the beginning

            // CheckBox
            headerCheckBox = folderViewListHeader.FindViewById<CheckBox>(Resource.Id.file_view_list_header_header_check_box);
            // ProgrammaticallyUpdateCheckStateOfHeaderCheckbox detaches this handler while it sets
            // the box, so only user taps reach SelectOrUnselectAll.
            headerCheckBox.CheckedChange += HeaderCheckBox_CheckedChange;

            // HideFilesFooter depends on CheckedBox for SelectionAll
            LauncherSettings_HideFilesFooterSettingChanged(null, null);

            // Memory controls
            PopulateMemoryControls();
        }

        /// <summary>
        /// A user tap already changed the checkbox, so the header is not updated again (false).
        /// </summary>
        private void HeaderCheckBox_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            SelectOrUnselectAll(e.IsChecked, false);
        }

        /// <summary>
        /// Clicking Date switches to DateAscending unless it already is, so from NameAscending one
        /// click gives DateAscending and a second gives DateDescending; only the active column
        /// shows a chevron, and the cached list is re-sorted without reloading.
        /// </summary>
        private async Task OnDateHeaderLayoutClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // Make UI nice
            await Task.Delay(0);

            sortOption = sortOption == FilesSortOption.DateAscending ? FilesSortOption.DateDescending : FilesSortOption.DateAscending;
            nameHeaderSortButton.Visibility = ViewStates.Gone;
            sizeHeaderSortButton.Visibility = ViewStates.Gone;
            dateHeaderSortButton.Visibility = ViewStates.Visible;
            dateHeaderSortButton.Text = GetSortTextIcon(MainActivity, sortOption);

            InitializeAdapter(null, showCheckBoxes);
        }

        /// <summary>
        /// Same toggle as the date column: any option other than SizeAscending becomes
        /// SizeAscending, and SizeAscending becomes SizeDescending.
        /// </summary>
        private async Task OnSizeHeaderLayoutClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // Make UI nice
            await Task.Delay(0);

            sortOption = sortOption == FilesSortOption.SizeAscending ? FilesSortOption.SizeDescending : FilesSortOption.SizeAscending;
            nameHeaderSortButton.Visibility = ViewStates.Gone;
            sizeHeaderSortButton.Visibility = ViewStates.Visible;
            dateHeaderSortButton.Visibility = ViewStates.Gone;
            sizeHeaderSortButton.Text = GetSortTextIcon(MainActivity, sortOption);

            InitializeAdapter(null, showCheckBoxes);
        }

        /// <summary>
        /// Same toggle for names; the first call at startup sets the initial sort from sortOption's
        /// default value.
        /// </summary>
        private async Task OnNameHeaderLayoutClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // Make UI nice
            await Task.Delay(0);

            sortOption = sortOption == FilesSortOption.NameAscending ? FilesSortOption.NameDescending : FilesSortOption.NameAscending;
            nameHeaderSortButton.Visibility = ViewStates.Visible;
            sizeHeaderSortButton.Visibility = ViewStates.Gone;
            dateHeaderSortButton.Visibility = ViewStates.Gone;
            nameHeaderSortButton.Text = GetSortTextIcon(MainActivity, sortOption);

            InitializeAdapter(null, showCheckBoxes);
        }

        /// <summary>
        /// Any of the three Ascending options gives the up chevron; every other option, including
        /// descending ones, gives the down chevron.
        /// </summary>
        private static string GetSortTextIcon(MainActivity mainActivity, FilesSortOption sortOption)
        {
            bool isAscending = sortOption == FilesSortOption.DateAscending ||
                                sortOption == FilesSortOption.NameAscending ||
                                sortOption == FilesSortOption.SizeAscending;
            return mainActivity.GetString(isAscending ? Resource.String.material_icon_chevron_up : Resource.String.material_icon_chevron_down);
        }

        /// <summary>
        /// The file service fills the footer's memory container with one control per storage entry
        /// and routes each click to OnMemoryControlClick.
        /// </summary>
        private void PopulateMemoryControls()
        {
            LinearLayout memoryContainer = footerView.FindViewById<LinearLayout>(Resource.Id.memory_container);
            MainActivity.FileExplorerService.InitializeMemoryControls(memoryContainer, OnMemoryControlClick);
        }

        /// <summary>
        /// One square IconTextView per icon; the loop index becomes the button id, so the icon
        /// array order defines Back, Forward and Up.
        /// </summary>
        private void InitializeNavigationButtons()
        {
            navigationStrip = FindViewById<LinearLayout>(Resource.Id.file_view_header);
            int buttonSize = MainActivity.DeviceConstants.ButtonSize;
            navigationButtonsContainer = FindViewById<LinearLayout>(Resource.Id.file_view_header_icon_buttons);

            string[] buttonTooltips = MainActivity.Resources.GetTextArray(Resource.Array.folder_navigation_buttons_tool_tips);
            IconTextView previousButton = null;
            for (int i = 0; i < Constants.FolderNavigationButtonIcons.Length; i++)
            {
                IconTextView button = new IconTextView(MainActivity)
                {
                    Id = View.GenerateViewId(),
                    LayoutParameters = new LayoutParams(buttonSize, buttonSize),
                    Gravity = GravityFlags.Center,
                    TextSize = MainActivity.DeviceConstants.LargeTextSize,
                    Text = MainActivity.GetString(Constants.FolderNavigationButtonIcons[i]),
                    Focusable = true
                };
                // Chains keyboard focus: each earlier button's forward focus points to the next
                // one created.
                if (previousButton != null)
                {
                    previousButton.NextFocusForwardId = button.Id;
                }

                previousButton = button;
                // The empty catch lets the button be added without a tooltip when setting it
                // fails, for example when the tooltip array has fewer entries than the icon array.
                try
                {
                    button.TooltipText = buttonTooltips[i];
                }
                catch
                {
                }
                // The index i is handed back as buttonId, which OnNavigationButtonClick maps to
                // Back, Forward or Up.
                Utilities.ConfigureAsyncButtonHandlers(button, MainActivity, i, OnNavigationButtonClick);
                navigationButtonsContainer.AddView(button);
            }
        }

        /// <summary>
        /// The ribbonDefs order is the left-to-right order of the ribbon; each RibbonDivider entry
        /// inserts a divider, every other id must have an entry in ribbonButtonsDataDictionary or
        /// the indexer throws. Buttons start hidden and the final call decides which appear.
        /// </summary>
        private void InitializeRibbonButtons()
        {
            int[] ribbonDefs = {
                RibbonButtonId_Details,
                RibbonButtonId_Refresh, RibbonButtonId_New, RibbonDivider,
                RibbonButtonId_Rename, RibbonButtonId_Cut, RibbonButtonId_Copy, RibbonButtonId_Paste,
                RibbonButtonId_Zip, RibbonButtonId_Unzip,
                RibbonButtonId_Pin, RibbonButtonId_UnPin, RibbonButtonId_EmptyRecycleBin, RibbonButtonId_Delete, RibbonButtonId_OriginalLocation,
                RibbonButtonId_Restore, RibbonButtonId_Uninstall, RibbonButtonId_CreateDesktopShortcut, RibbonButtonId_FindDesktopShortcut,
                RibbonButtonId_share, RibbonButtonId_signout
            };
            ribbonButtonsDataDictionary = new Dictionary<int, ButtonData>
            {
                { RibbonButtonId_Refresh, new ButtonData() { Id = RibbonButtonId_Refresh, NameResource = Resource.String.refresh, IconResource = Resource.String.material_icon_name_refresh } },
                { RibbonButtonId_New, new ButtonData() { Id = RibbonButtonId_New, NameResource = Resource.String.create, IconResource = Resource.String.material_icon_name_create_new_file } },
                { RibbonButtonId_Details, new ButtonData() { Id = RibbonButtonId_Details, NameResource = Resource.String.details, IconResource = Resource.String.material_icon_name_details } },
                { RibbonButtonId_Rename, new ButtonData() { Id = RibbonButtonId_Rename, NameResource = Resource.String.rename, IconResource = Resource.String.material_icon_name_details } },
                { RibbonButtonId_Cut, new ButtonData() { Id = RibbonButtonId_Cut, NameResource = Resource.String.cut, IconResource = Resource.String.material_icon_name_cut } },
                { RibbonButtonId_Copy, new ButtonData() { Id = RibbonButtonId_Copy, NameResource = Resource.String.copy, IconResource = Resource.String.material_icon_name_copy } },
                { RibbonButtonId_Paste, new ButtonData() { Id = RibbonButtonId_Paste, NameResource = Resource.String.paste, IconResource = Resource.String.material_icon_name_paste } },
                { RibbonButtonId_Zip, new ButtonData() { Id = RibbonButtonId_Zip, NameResource = Resource.String.zip_file, IconResource = Resource.String.material_icon_name_folder_zip } },
                { RibbonButtonId_Unzip, new ButtonData() { Id = RibbonButtonId_Unzip, NameResource = Resource.String.unzip_file, IconResource = Resource.String.material_icon_name_folder_zip_upside_down } },
                { RibbonButtonId_Pin, new ButtonData() { Id = RibbonButtonId_Pin, NameResource = Resource.String.pin, IconResource = Resource.String.material_icon_name_pin } },
                { RibbonButtonId_UnPin, new ButtonData() { Id = RibbonButtonId_UnPin, NameResource = Resource.String.unpin, IconResource = Resource.String.material_icon_name_pin_remove } },
                { RibbonButtonId_Delete, new ButtonData() { Id = RibbonButtonId_Delete, NameResource = Resource.String.delete, IconResource = Resource.String.material_icon_name_delete } },
                { RibbonButtonId_Uninstall, new ButtonData() { Id = RibbonButtonId_Uninstall, NameResource = Resource.String.uninstall, IconResource = Resource.String.material_icon_name_uninstall } },
                { RibbonButtonId_CreateDesktopShortcut, new ButtonData() { Id = RibbonButtonId_CreateDesktopShortcut, NameResource = Resource.String.create_desktop_shortcut, IconResource = Resource.String.material_icon_create_new_shortcut } },
                { RibbonButtonId_FindDesktopShortcut, new ButtonData() { Id = RibbonButtonId_FindDesktopShortcut, NameResource = Resource.String.find_desktop_shortcut, IconResource = Resource.String.material_icon_name_desktop_shortcut } },
                { RibbonButtonId_Restore, new ButtonData() { Id = RibbonButtonId_Restore, NameResource = Resource.String.restore, IconResource = Resource.String.material_icon_name_restore } },
                { RibbonButtonId_OriginalLocation, new ButtonData() { Id = RibbonButtonId_OriginalLocation, NameResource = Resource.String.original_location, IconResource = Resource.String.material_icon_name_open_folder } },
                { RibbonButtonId_EmptyRecycleBin, new ButtonData() { Id = RibbonButtonId_EmptyRecycleBin, NameResource = Resource.String.empty_recycle_bin, IconResource = Resource.String.material_icon_name_delete_sweep } },
                { RibbonButtonId_share, new ButtonData() { Id = RibbonButtonId_share, NameResource = Resource.String.share, IconResource = Resource.String.material_icon_name_share } },
                { RibbonButtonId_signout, new ButtonData() { Id = RibbonButtonId_signout, NameResource = Resource.String.sign_out, IconResource = Resource.String.material_icon_name_logout } }
            };

            ribbonContainer = FindViewById<LinearLayout>(Resource.Id.file_view_ribbon_container);

            ribbonButtonViewDictionary = new Dictionary<int, RibbonButtonControl>();
            dividersView = new List<LinearLayout>();

            // Initial divider colour; OnThemeColorChanged later recolours dividers with
            // OutlineColor1.
            Color color = ThemeUtilities.ThemeColorWithTransparency;

            foreach (int ribbonDef in ribbonDefs)
            {
                if (ribbonDef == RibbonDivider)
                {
                    // Add a divider
                    LinearLayout divider = new LinearLayout(MainActivity);
                    // Dividers are one pixel wide and full height, inset top and bottom by
                    // ControlMargin.
                    LinearLayout.LayoutParams dividerLayoutParam = new LinearLayout.LayoutParams(1, ViewGroup.LayoutParams.MatchParent);
                    int controlMargin = MainActivity.DeviceConstants.ControlMargin;
                    dividerLayoutParam.SetMargins(0, controlMargin, 0, controlMargin);
                    divider.SetBackgroundColor(color);
                    ribbonContainer.AddView(divider, dividerLayoutParam);
                    dividersView.Add(divider);
                }
                else
                {
                    // Copy Button
                    ButtonData buttonData = ribbonButtonsDataDictionary[ribbonDef];
                    RibbonButtonControl ribbonButtonView = new RibbonButtonControl(MainActivity)
                    {
                        Orientation = Orientation.Vertical,
                        ButtonIcon = MainActivity.GetString(buttonData.IconResource),
                        ButtonText = MainActivity.GetString(buttonData.NameResource),
                        Visibility = ViewStates.Gone
                    };
                    // The ribbon id is passed back as buttonId, which OnRibbonButtonClick switches
                    // on.
                    Utilities.ConfigureAsyncButtonHandlers(ribbonButtonView, MainActivity, buttonData.Id, OnRibbonButtonClick);
                    ribbonContainer.AddView(ribbonButtonView);
                    // Dictionary.Add throws on a repeated id, so each ribbon id may appear only
                    // once in ribbonDefs.
                    ribbonButtonViewDictionary.Add(ribbonDef, ribbonButtonView);
                }
            }

            // Shows or hides the whole ribbon per setting and runs the first visibility pass for
            // the current step.
            LauncherSettings_HideFileExplorerRibbonSettingChanged(null, null);
        }

        /// <summary>
        /// The null check covers draws that happen after inflation but before InitializeWindowAsync
        /// has found the breadcrumb control.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // We want to align the breadcrum to the right most 
            if (breadCrumControl != null)
            {
                breadCrumControl.AlignBreadCrumsToRight();
            }
        }

        /// <summary>
        /// Storage entries open as a fresh step: the control title becomes the breadcrumb path and
        /// the root folder path the building block, and the window id is the media type name
        /// followed by that path, so for Files and a root path P it is "Files" + P.
        /// </summary>
        private async Task OnMemoryControlClick(MainActivity mainActivity, View button, int? buttonId)
        {
            MemoryControlData memoryControlData = ((MemoryControl)button).MemoryControlData;

            string relativePath = memoryControlData.RootFolderPath;
            StorageMediaType storageMediaType = memoryControlData.StorageMediaType;
            string name = memoryControlData.MemoryControlTitle;
            string windowViewId = GetWindowViewId(relativePath, storageMediaType.ToString(), null);

            await NavigateToNewLocationAsync(new NavigationStep(
                storageMediaType,
                windowViewId,
                name,
                relativePath), true, true);
        }

        /// <summary>
        /// Unlike the header checkbox, the footer buttons also set the header checkbox to match.
        /// </summary>
        private async Task OnUnselectAllButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // Make UI nice
            await Task.Delay(0);

            SelectOrUnselectAll(false, true);
        }

        private async Task OnSelectAllButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // Make UI nice
            await Task.Delay(0);

            SelectOrUnselectAll(true, true);
        }

        /// <summary>
        /// Rebuilds the selection from scratch: cleared, then filled with every loaded item when
        /// selecting. Checkboxes are forced on so the new selection is visible, and the scroll
        /// position is saved first so the rebuilt adapter returns to it. Any exception is
        /// swallowed, which can leave selectedFiles cleared while later steps did not run.
        /// </summary>
        private void SelectOrUnselectAll(bool selected, bool updateHeaderCheckbox)
        {
            try
            {
                selectedFiles.Clear();

                if (selected)
                {
                    // Adds the same objects held in folderApps, so identity lookups against either
                    // list match.
                    folderApps.ForEach(file => { selectedFiles.Add(file); });
                }

                StoreCurrentScrollPosition();
                InitializeAdapter(null, true);
                UpdateRibbonButtonsVisibility();

                if (updateHeaderCheckbox)
                {
                    ProgrammaticallyUpdateCheckStateOfHeaderCheckbox(selected);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing when the box already shows the wanted state; otherwise the handler is
        /// detached around the assignment so setting it does not re-run SelectOrUnselectAll and
        /// rebuild the list.
        /// </summary>
        private void ProgrammaticallyUpdateCheckStateOfHeaderCheckbox(bool selected)
        {
            if (headerCheckBox.Checked != selected)
            {
                headerCheckBox.CheckedChange -= HeaderCheckBox_CheckedChange;
                headerCheckBox.Checked = selected;
                headerCheckBox.CheckedChange += HeaderCheckBox_CheckedChange;
            }
        }

        /// <summary>
        /// Disabled buttons are only greyed out, not disabled, so the click is ignored here when
        /// the action is unavailable. buttonId.Value requires a value, and every shown caller
        /// passes one.
        /// </summary>
        private async Task OnNavigationButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            // Make UI nice
            await Task.Delay(0);

            int selectedButtonId = buttonId.Value;
            if (!IsNavigationButtonEnabled(selectedButtonId))
            {
                return;
            }

            // Saves the scroll of the step being left before any navigation replaces
            // navigationStep.
            StoreCurrentScrollPosition();

            NavigationStep navigationStep;
            switch (selectedButtonId)
            {
                case NavigationButtonId_Back:
                    // Back and Forward pass false so that replaying history does not append to it;
                    // a null step from the manager is ignored by NavigateToNewLocationAsync.
                    navigationStep = navigationManager.MoveBack();
                    await NavigateToNewLocationAsync(navigationStep, false, true);
                    break;

                case NavigationButtonId_Forward:
                    navigationStep = navigationManager.MoveForward();
                    await NavigateToNewLocationAsync(navigationStep, false, true);
                    break;

                case NavigationButtonId_Up:

                    int? breadCrumSegmentIndex;
                    string[] segements = breadCrumControl.Segments;
                    // Up targets the parent segment: for segments A, B, C the index is 1, giving
                    // path A/B; with one segment or none the index is null, which means the root.
                    breadCrumSegmentIndex = segements.Length <= 1 ? (int?)null : segements.Length - 2;

                    await OnBredcrumSegmentChange(breadCrumSegmentIndex);
                    break;
            }
        }

        /// <summary>
        /// Unavailable buttons are recoloured medium grey rather than hidden; the child index
        /// doubles as the button id.
        /// </summary>
        private void UpdateNavigationButtonsVisibility()
        {
            int n = navigationButtonsContainer.ChildCount;
            for (int i = 0; i < n; i++)
            {
                View button = navigationButtonsContainer.GetChildAt(i);
                if (button != null)
                {
                    Color enabledColor = ThemeUtilities.MyTextColor;
                    Color color = IsNavigationButtonEnabled(i) ? enabledColor : mediumGrayColor;
                    ((IconTextView)button).SetTextColor(color);
                }
            }
        }

        /// <summary>
        /// Up is enabled whenever the breadcrumb has at least one segment, that is, anywhere but
        /// the root.
        /// </summary>
        private bool IsNavigationButtonEnabled(int buttenId)
        {
            switch (buttenId)
            {
                case NavigationButtonId_Back:
                    return navigationManager.CanMoveBack;

                case NavigationButtonId_Forward:
                    return navigationManager.CanMoveForward;

                case NavigationButtonId_Up:
                    string[] folderSegments = breadCrumControl.Segments;
                    return folderSegments != null && folderSegments.Length != 0;

                default:
                    return false;
            }
        }

        private async Task BreadCrumControl_BreadcrumClickedAsync(object sender, BreadcrumClickedEventArgs e)
        {
            await OnBredcrumSegmentChange(e.BreadCrumSegmentIndex);
        }

        /// <summary>
        /// A null index means the root: empty path and media type None. Otherwise the current media
        /// type is kept and the path is rebuilt up to the chosen segment; choosing the last segment
        /// is the current folder and returns without navigating (with segments A, B, index 1 gives
        /// 2 == 1 + 1).
        /// </summary>
        private async Task OnBredcrumSegmentChange(int? breadCrumSegmentIndex)
        {
            string breadCrumPath;
            StorageMediaType storageMediaType = this.navigationStep.MediaType;

            if (!breadCrumSegmentIndex.HasValue)
            {
                breadCrumPath = string.Empty;
                storageMediaType = StorageMediaType.None;
            }
            else
            {
                int segmentIndex = breadCrumSegmentIndex.Value;
                if (breadCrumControl.Segments.Length == segmentIndex + 1)
                {
                    // same folder - no need to update window
                    return;
                }

                breadCrumPath = GetNewBreadCrumPath(breadCrumControl.Segments, segmentIndex);
            }

            string buildingBlockPath = breadCrumPath;
            // For quick-access media types, picking the first segment empties the building block
            // path while the breadcrumb path keeps that segment's name.
            if (FileExplorerService.AreQuickAccessFilesOrFolders(storageMediaType))
            {
                if (breadCrumSegmentIndex == 0)
                {
                    buildingBlockPath = string.Empty;
                }
            }

            // GetWindowViewId prefers the path over the label, so the root gives "None" plus an
            // empty string, and Files at A/B gives "FilesA/B".
            string windowViewId = GetWindowViewId(breadCrumPath, storageMediaType.ToString(), buildingBlockPath);

            NavigationStep navigationStep = new NavigationStep(
                storageMediaType,
                windowViewId,
                breadCrumPath,
                buildingBlockPath);

            await NavigateToNewLocationAsync(navigationStep, true, true);
        }

        /// <summary>
        /// Joins the first segmentIndex + 1 segments with "/", clamped to the last segment: for A,
        /// B, C index 1 gives A/B and index 5 gives A/B/C. An empty array or a negative index
        /// yields an empty string.
        /// </summary>
        private string GetNewBreadCrumPath(string[] fullPath, int segmentIndex)
        {
            int maxSegmentIndex = Math.Min(segmentIndex, fullPath.Length - 1);

            if (maxSegmentIndex < 0)
            {
                return string.Empty;
            }

            string result = fullPath[0];
            for (int i = 1; i <= maxSegmentIndex; i++)
            {
                result += "/" + fullPath[i];
            }

            return result;
        }

        /// <summary>
        /// Badge counts are updated only in desktop-folder windows and only on rows currently on
        /// screen, because FindViewFromApp searches the ListView's visible children.
        /// </summary>
        private async Task NotificationDataList_NotificationDataChangedAsync(object sender, AppPackageListEventArgs e)
        {
            await Task.Delay(0);

            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                e.PackageNames.ForEach(t =>
                {
                    // We only need to update the badges, if this window is for the desktop folder
                    DesktopAppControlBase appControl = FindViewFromApp(new AppUniqueInfo(t));
                    if (appControl != null)
                    {
                        appControl.BadgeCount = MainActivity.NotificationDataList.GetBadgeCount(t);
                    }
                });
            }
        }

        private void FolderRootLayout_Click(object sender, EventArgs e)
        {
            // No matter user clicks on which part of the window, we want to keep it on top
            MainActivity.WindowsManager.BringWindowToFront(Shell);
        }

        /// <summary>
        /// Closes this window when any deleted item's package name equals this window's id.
        /// </summary>
        private void AppService_DesktopFoldersDeleted(object sender, DesktopAppListEventArgs e)
        {
            if (e.Apps.Any(t => t.PackageName == WindowViewId))
            {
                Shell.CloseView();
            }
        }

        /// <summary>
        /// Builds "total" alone when nothing is selected, and "total | selected" otherwise; for 12
        /// items with 3 selected both formatted resource strings appear, joined by " | ".
        /// </summary>
        private void UpdateBottomStatusBarText()
        {
            int numberOfSelectedItems = selectedFiles.Count;

            string totalItemsMessage = string.Format(MainActivity.GetString(Resource.String.file_view_footer_status_total_items), totalItemsCount);
            string seperatorMessage = numberOfSelectedItems > 0 ? " | " : string.Empty;
            string selectedItemsTemplateMessage = MainActivity.GetString(Resource.String.file_view_footer_status_selected_items);
            string selectedItemsMessage =
                numberOfSelectedItems > 0 ?
                    string.Format(selectedItemsTemplateMessage, numberOfSelectedItems) :
                    string.Empty;

            string statusText = totalItemsMessage + seperatorMessage + selectedItemsMessage;

            bottomBarStatusTextBox.Text = statusText;
        }

        /// <summary>
        /// App changes affect only desktop-folder windows; the full reload also clears the current
        /// selection. The next three handlers follow the same rule.
        /// </summary>
        private async Task AppService_AppsRemovedOrAddedAsync(object sender, EventArgs e)
        {
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                await InitializeFolderViewAsync();
            }
        }

        private async Task AppService_DesktopAppAddedAsync(object sender, AppListEventArgs e)
        {
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                await InitializeFolderViewAsync();
            }
        }

        private async Task AppService_DesktopAppsRemovedAsync(object sender, AppUniqueInfoListEventArgs e)
        {
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                await InitializeFolderViewAsync();
            }
        }

        private async Task AppService_DesktopAppChangedAsync(object sender, AppUniqueInfoEventArgs e)
        {
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                await InitializeFolderViewAsync();
            }
        }

        /// <summary>
        /// Hides list and empty message and shows progress while loading, clears the selection
        /// before fetching, and asks the service for the list already sorted by the current
        /// sortOption; the local folderApps shadows the field until InitializeAdapter stores it.
        /// </summary>
        private async Task InitializeFolderViewAsync()
        {
            progressBar.Visibility = ViewStates.Visible;
            emptyFolderMessageTextView.Visibility = ViewStates.Gone;
            resultListView.Visibility = ViewStates.Gone;

            // Clearn selection
            selectedFiles.Clear();

            List<DesktopApp> folderApps = await MainActivity.FileExplorerService.GetListOfFoldersOrFilesAsync(navigationStep.MediaType,
                navigationStep.FolderName, WindowViewId, sortOption);

            InitializeAdapter(folderApps);
        }

        /// <summary>
        /// A non-null list is stored as delivered; a null list means re-sort the cached folderApps
        /// with sortOption. Checkboxes show when the caller forces them or the setting is on, and
        /// the result is remembered for later rebuilds. With no navigationStep only that flag is
        /// stored.
        /// </summary>
        private void InitializeAdapter(List<DesktopApp> folderApps = null, bool showCheckBoxes = false)
        {
            showCheckBoxes = showCheckBoxes || MainActivity.LauncherSettings.ShowFileExploreCheckBoxes;
            this.showCheckBoxes = showCheckBoxes;

            if (navigationStep == null)
            {
                return;
            }

            if (folderApps != null)
            {
                // Save the list for sorting
                this.folderApps = folderApps;
            }
            else
            {
                // Sort files again, when the header sort option is changes
                folderApps = FileExplorerService.Sort(this.folderApps, sortOption);
                this.folderApps = folderApps;
            }

            totalItemsCount = folderApps == null ? 0 : folderApps.Count;
            UpdateBottomStatusBarText();

            // Updating the logo
            SetWindowLogoAsync();

            // Here it comes
            if (folderApps != null)
            {
                UpdateEmptyFolderMessageTextView();

                resultListView.Visibility = folderApps.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
                // A new adapter is created on every call and also serves as the item click
                // listener.
                FolderedApplistAdapter applist = new FolderedApplistAdapter(MainActivity, Resource.Layout.applist_element, folderApps, this, showCheckBoxes);
                resultListView.OnItemClickListener = applist;
                resultListView.Adapter = applist;

                progressBar.Visibility = ViewStates.Gone;
                resultListView.Visibility = ViewStates.Visible;

                // Re-applies the scroll position stored on the current step, so refreshes and
                // re-sorts keep the user's place.
                RestoreCurrentScrollPosition();
            }
        }

        /// <summary>
        /// Asks for the media type's SystemFolder metadata; when it has no icon, the open-folder
        /// icon from settings is used and written back onto that metadata object. The title is the
        /// breadcrumb's current folder name, and any failure leaves the logo unchanged.
        /// </summary>
        private async Task SetWindowLogoAsync()
        {
            try
            {
                FileMetadata fileMetadata = await MainActivity.FileExplorerService.GetFileOrFolderMetaDataAsync(navigationStep.MediaType, AppType.SystemFolder, null, null, false);
                string base64Image = fileMetadata.Icon ?? (fileMetadata.Icon = MainActivity.LauncherSettings.FolderOpenIcon);
                Shell.SetWindowLogo(base64Image, breadCrumControl.CurrentFolderName);
            }
            catch
            {
                // No logo file for this folder
            }
        }

        /// <summary>
        /// The message appears only for an empty list, with a separate text inside the recycle bin.
        /// </summary>
        private void UpdateEmptyFolderMessageTextView()
        {
            // Toggle empty folder message
            emptyFolderMessageTextView.Visibility = folderApps.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
            int resourceId = IsRecycleBinFolder ? Resource.String.recyclebin_empty_window_message : Resource.String.foldered_items_empty_window_message;
            emptyFolderMessageTextView.Text = MainActivity.GetString(resourceId);
        }

        /// <summary>
        /// Runs from the confirmation dialog. Deletes every loaded item in the recycle bin, not
        /// just the selection, and only clears the stored original-path mappings when the result is
        /// not Failed; exceptions produce the same failure toast.
        /// </summary>
        private void EmptyRecycleBinHandler()
        {
            if (IsRecycleBinFolder)
            {
                try
                {
                    FileActionState result = MainActivity.FileExplorerService.DeleteFilesOrFolders(folderApps, navigationStep.MediaType, false);
                    if (result == FileActionState.Failed)
                    {
                        Utilities.ShowToast(MainActivity, Resource.String.file_action_failed);
                    }
                    else
                    {
                        MainActivity.RecycleBinMappingData.ClearRecycleBinEntryData();
                    }
                }
                catch
                {
                    Utilities.ShowToast(MainActivity, Resource.String.file_action_failed);
                }
            }
        }

        /// <summary>
        /// Synchronous wrapper so the handler fits the dialog callback; the task is not awaited and
        /// handles its own exceptions.
        /// </summary>
        private void RestoreSelectedItemsHandler()
        {
            RestoreSelectedItemsHandlerAsync();
        }

        /// <summary>
        /// Only acts on Files inside the recycle bin. Each target is cut to the clipboard on its
        /// own, then pasted into the parent of its recorded original path under the original file
        /// name, so /a/b/c.txt goes back into /a/b as c.txt. Targets without a recorded path are
        /// skipped.
        /// </summary>
        private async Task RestoreSelectedItemsHandlerAsync()
        {
            // Store scroll
            StoreCurrentScrollPosition();

            if (navigationStep.MediaType == StorageMediaType.Files && IsRecycleBinFolder)
            {
                try
                {
                    progressBar.Visibility = ViewStates.Visible;

                    // ToArray takes a snapshot, since the helper may return the live selectedFiles
                    // list, which can change during the awaited pastes.
                    DesktopApp[] itemsToRestore = GetSelectedAppsOrOneAppControl(appUniqueInfoToRestore).ToArray();

                    foreach (DesktopApp itemToRestore in itemsToRestore)
                    {
                        // Put the item into clipboard
                        MainActivity.LauncherClipboardService.SaveToClipboard(new List<DesktopApp>() { itemToRestore }, ClipboardExpectedAction.Cut, navigationStep.MediaType);

                        string originalFullName = MainActivity.RecycleBinMappingData.GetOriginalFilePath(itemToRestore.PackageName);
                        if (!string.IsNullOrEmpty(originalFullName))
                        {
                            // Java.IO.File splits the stored full path into Parent and Name for
                            // the paste call.
                            Java.IO.File originalFile = new Java.IO.File(originalFullName);
                            await MainActivity.LauncherClipboardService.ExecuteDesktopAppPasteAsync(
                                originalFile.Parent,
                                navigationStep.MediaType,
                                true,
                                false,
                                originalFile.Name);
                        }
                    }

                    // Refereshing the list
                    MainActivity.FileExplorerService.InvokeConventionalFolderUpdated();
                }
                catch
                {
                    // Items restored before a failure stay restored; the toast covers the whole
                    // batch.
                    Utilities.ShowToast(MainActivity, Resource.String.file_action_failed);
                }
                finally
                {
                    progressBar.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Synchronous wrapper for the dialog callback; the async body is not awaited.
        /// </summary>
        private void DeleteSelectedItemsHandler()
        {
            DeleteSelectedItemsHandlerAsync();
        }

        /// <summary>
        /// Three paths: desktop-folder items are removed from desktop data after an optional
        /// fingerprint check; Files outside the recycle bin are cut and pasted into the recycle
        /// bin; everything else, including items already in the recycle bin, is deleted
        /// permanently, through OneDrive or the file service.
        /// </summary>
        private async Task DeleteSelectedItemsHandlerAsync()
        {
            // Store scroll
            StoreCurrentScrollPosition();

            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                // The secure check covers the items that are deleted: the context-menu target or
                // the ribbon selection.
                if (GetSelectedAppsOrOneAppControl(appUniqueInfoToDelete).Any(t => t.IsSecure))
                {
                    // When any target is secure, the delete waits for the security dialog, which
                    // is given DeleteDesktopItemsCallBack.
                    MainActivity.FingerPrintService.ShowSecurityDialog(DeleteDesktopItemsCallBack);
                }
                else
                {
                    DeleteDesktopItemsCallBack();
                }
            }
            else
            {
                if (navigationStep.MediaType == StorageMediaType.Files && !IsRecycleBinFolder)
                {
                    try
                    {
                        progressBar.Visibility = ViewStates.Visible;
                        // The returns inside try still run the finally block, so progress is
                        // hidden on success and failure alike.
                        SaveSelectedItemsToClipboard(ClipboardExpectedAction.Cut, appUniqueInfoToDelete);
                        await MainActivity.LauncherClipboardService.PasteToRecycleBinAsync();
                        return;
                    }
                    catch
                    {
                        Utilities.ShowToast(MainActivity, Resource.String.file_action_failed);
                        return;
                    }
                    finally
                    {
                        progressBar.Visibility = ViewStates.Gone;
                    }
                }

                FileActionState result = FileActionState.NA;

                List<DesktopApp> itemsToDelete = GetSelectedAppsOrOneAppControl(appUniqueInfoToDelete);
                progressBar.Visibility = ViewStates.Visible;
                if (navigationStep.MediaType == StorageMediaType.OneDrive)
                {
                    // OneDrive deletions are followed by an explicit refresh of this view.
                    result = await MainActivity.OneDriveService.DeleteFilesOrFoldersAsync(itemsToDelete);
                    await RefreshCurrentViewAsync();
                }
                else
                {
                    // The recycle bin flag is passed along so the service knows the items already
                    // sit in the recycle bin.
                    result = MainActivity.FileExplorerService.DeleteFilesOrFolders(itemsToDelete, navigationStep.MediaType, IsRecycleBinFolder);
                }

                if (result == FileActionState.Failed)
                {
                    Utilities.ShowToast(MainActivity, Resource.String.file_action_failed);
                }

                progressBar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Targets are resolved when the callback runs, from appUniqueInfoToDelete as it is at that
        /// moment.
        /// </summary>
        private void DeleteDesktopItemsCallBack()
        {
            // We want the apps to be removed from data source only. This will ensure that the changes are propagated across the whole application
            MainActivity.AppService.RemoveAppsFromDesktopView(GetSelectedAppsOrOneAppControl(appUniqueInfoToDelete));
            UpdateRibbonButtonsVisibility();
        }

        /// <summary>
        /// Detaches every service and setting event so closed windows stop receiving updates and
        /// are no longer referenced by those services.
        /// </summary>
        public void OnViewClosed()
        {
            RegisterOrUnRegisterEvents(false);
        }

        /// <summary>
        /// The first visible row is saved on the step itself; refresh navigates to the same step
        /// object, so its position survives.
        /// </summary>
        private void StoreCurrentScrollPosition()
        {
            if (navigationStep != null)
            {
                navigationStep.ScrollPosition = resultListView.FirstVisiblePosition;
            }
        }

        private void RestoreCurrentScrollPosition()
        {
            if (navigationStep != null)
            {
                // Puts the saved row at the top with no pixel offset, so a partly scrolled row is
                // snapped to its top edge.
                resultListView.SetSelectionFromTop(navigationStep.ScrollPosition, 0);
            }
        }

        /// <summary>
        /// A null step is ignored. The header checkbox is cleared because the reload empties the
        /// selection, and the old step's scroll is saved before navigationStep is replaced. History
        /// is recorded only after the breadcrumb accepts the path and only when registerNavigation
        /// is true.
        /// </summary>
        private async Task NavigateToNewLocationAsync(NavigationStep navigationStep, bool registerNavigation, bool bringToFocus = true)
        {
            if (navigationStep == null)
            {
                return;
            }

            ProgrammaticallyUpdateCheckStateOfHeaderCheckbox(false);
            StoreCurrentScrollPosition();

            this.navigationStep = navigationStep;

            try
            {
                // This will validate user permission
                breadCrumControl.Initialize(navigationStep.BreadCrumPath);

                // Druing the Back and Forwad, skip listing steps
                if (registerNavigation)
                {
                    navigationManager.AddNavigationStep(navigationStep);
                }

                await InitializeFolderViewAsync();

                UpdateVisualElementsOnNavigationChange(bringToFocus);
            }
            catch (PermissionException)
            {
                // Adding the filerin operation and move up back
                string message = string.Format(MainActivity.GetString(Resource.String.cannot_create_files_folders), navigationStep.BreadCrumPath);
                Utilities.ShowToast(MainActivity, message);
                await Task.Delay(1000);
                // After a permission failure the window waits a second and then moves up one level
                // from the breadcrumb's segments.
                await OnNavigationButtonClick(MainActivity, null, NavigationButtonId_Up);
            }
        }

        /// <summary>
        /// The storage panel in the footer appears only at the root, where the breadcrumb path is
        /// empty.
        /// </summary>
        private void UpdateVisualElementsOnNavigationChange(bool bringToFocus)
        {
            if (string.IsNullOrEmpty(navigationStep.BreadCrumPath))
            {
                expandableMemoryContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                expandableMemoryContainer.Visibility = ViewStates.Gone;
            }

            UpdateNavigationButtonsVisibility();
            // Reads folderApps.Count, so it must run after the reload has stored a list.
            UpdateBottomCheckBoxButtonsVisibility();
            UpdateRibbonButtonsVisibility();

            if (bringToFocus)
            {
                MainActivity.WindowsManager.BringWindowToFront(Shell);
            }
        }

        /// <summary>
        /// When the ribbon is hidden nothing is recomputed and buttons keep their last state. Each
        /// rule is called without an item, so it judges the ribbon selection in selectedFiles; the
        /// public rules also accept one item so a context menu can reuse them.
        /// </summary>
        private void UpdateRibbonButtonsVisibility()
        {
            if (!MainActivity.LauncherSettings.HideFileExplorerRibbon)
            {
                ribbonButtonViewDictionary[RibbonButtonId_Refresh].Visibility = ViewStates.Visible;
                ribbonButtonViewDictionary[RibbonButtonId_Cut].Visibility = this.IsCutButtonVisible() ?
                    ViewStates.Visible : (ViewStates.Gone);
                ribbonButtonViewDictionary[RibbonButtonId_Copy].Visibility = this.IsCopyButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;
                ribbonButtonViewDictionary[RibbonButtonId_Delete].Visibility = this.IsDeleteButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Restore button
                ribbonButtonViewDictionary[RibbonButtonId_Restore].Visibility = this.IsRestoreBackButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                ribbonButtonViewDictionary[RibbonButtonId_OriginalLocation].Visibility = this.IsOriginalLocationButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Empty Recylebin
                ribbonButtonViewDictionary[RibbonButtonId_EmptyRecycleBin].Visibility = this.IsEmptyRecyclebinButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Paste
                ribbonButtonViewDictionary[RibbonButtonId_Paste].Visibility = this.IsPasteButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Rename
                ribbonButtonViewDictionary[RibbonButtonId_Rename].Visibility = this.IsRenameButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Create New File or folder
                UpdateCreateButtonsZipAndUnZipButtonVisibility(out bool createButtonVisible, out bool zipButtonVisible, out bool unzipButtonVisible);
                ribbonButtonViewDictionary[RibbonButtonId_New].Visibility = createButtonVisible ? ViewStates.Visible : ViewStates.Gone;
                ribbonButtonViewDictionary[RibbonButtonId_Zip].Visibility = zipButtonVisible ? ViewStates.Visible : ViewStates.Gone;
                ribbonButtonViewDictionary[RibbonButtonId_Unzip].Visibility = unzipButtonVisible ? ViewStates.Visible : ViewStates.Gone;

                UpdatePinButtonVisibility();
                UpdateUnPinButtonVisibility();
                UpdateUninstallButtonVisibility();
                // Must run before the column update at the end, which reads the Details button's
                // visibility.
                UpdateDetailsButtonVisibility();
                UpdateDesktopShortcutsButtonVisibility(out bool createShortcutButtonVisibility, out bool findShortcutButtonVisibility);
                ribbonButtonViewDictionary[RibbonButtonId_CreateDesktopShortcut].Visibility = createShortcutButtonVisibility ? ViewStates.Visible : ViewStates.Gone;
                ribbonButtonViewDictionary[RibbonButtonId_FindDesktopShortcut].Visibility = findShortcutButtonVisibility ? ViewStates.Visible : ViewStates.Gone;
                ribbonButtonViewDictionary[RibbonButtonId_share].Visibility = this.IsShareButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Signout
                ribbonButtonViewDictionary[RibbonButtonId_signout].Visibility = this.IsSignoutButtonVisible() ?
                    ViewStates.Visible : ViewStates.Gone;

                // Columns
                UpdateFilesListHeaderColumnsVisibility();
            }
        }

        /// <summary>
        /// Both flags stay false in the recycle bin or unless exactly one target exists; then
        /// exactly one becomes true: Find when the item is already on the desktop, Create
        /// otherwise.
        /// </summary>
        public void UpdateDesktopShortcutsButtonVisibility(out bool createShortcutButtonVisibility, out bool findShortcutButtonVisibility, IAppUniqueInfo appUniqueInfo = null)
        {
            createShortcutButtonVisibility = false;
            findShortcutButtonVisibility = false;

            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            if (IsRecycleBinFolder || selectedAppsOrOneAppControl.Count != 1)
            {
                return;
            }

            if (MainActivity.AppService.IsAppOnDesktop(selectedAppsOrOneAppControl[0]))
            {
                // It is already on desktop and user may like to Find
                findShortcutButtonVisibility = true;
                return;
            }
            else
            {
                // Now, we can create a shortcut for it any time we are at desktop
                // Actually, we can create on desktop a shortcut to desktop, whose position is defined in database, independent of desktop folder
                createShortcutButtonVisibility = true;
                return;
            }
        }

        /// <summary>
        /// Size and date columns show only when the Details button is visible and the details
        /// setting is on; since this runs only inside the ribbon pass, a hidden ribbon leaves the
        /// columns as they were.
        /// </summary>
        private void UpdateFilesListHeaderColumnsVisibility()
        {
            if (ribbonButtonViewDictionary[RibbonButtonId_Details].Visibility == ViewStates.Visible && MainActivity.LauncherSettings.ShowFilesDetailsInFolderView)
            {
                // Show columns
                sizeHeaderLayout.Visibility = ViewStates.Visible;
                dateHeaderLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                // hide columns
                sizeHeaderLayout.Visibility = ViewStates.Gone;
                dateHeaderLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The latch always mirrors the details setting. The button is hidden in desktop folders
        /// and at the root (None); at the top level of a quick-access media type it appears only
        /// for Audio with the old-style audio database; everywhere else it is shown.
        /// </summary>
        private void UpdateDetailsButtonVisibility()
        {
            RibbonButtonControl ribbonButtonView = ribbonButtonViewDictionary[RibbonButtonId_Details];
            ribbonButtonView.Latched = MainActivity.LauncherSettings.ShowFilesDetailsInFolderView;
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl || navigationStep.MediaType == StorageMediaType.None)
            {
                ribbonButtonView.Visibility = ViewStates.Gone;
            }
            else
            {
                if (FileExplorerService.AreQuickAccessFilesOrFolders(navigationStep.MediaType) && navigationStep.FolderName == string.Empty)
                {
                    ribbonButtonView.Visibility = FileExplorerService.IsAudioDatabaseOldStyle() && navigationStep.MediaType == StorageMediaType.Audio ? ViewStates.Visible : ViewStates.Gone;
                }
                else
                {
                    ribbonButtonView.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// All three flags stay false in the recycle bin and for media types other than desktop
        /// folders, Files and OneDrive. OneDrive offers only Create.
        /// </summary>
        public void UpdateCreateButtonsZipAndUnZipButtonVisibility(out bool createButtonVisible, out bool zipButtonVisible, out bool unzipButtonVisible, IAppUniqueInfo appUniqueInfo = null)
        {
            createButtonVisible = false;
            zipButtonVisible = false;
            unzipButtonVisible = false;

            if (IsRecycleBinFolder)
            {
                return;
            }

            // Create visible
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                // In a desktop folder, Create is offered only when the package name derived from
                // the window id does not parse as a GUID.
                if (!Guid.TryParse(FileExplorerService.GetPackageNameFromWindowIdForDesktopFolder(StorageMediaType.FolderAppControl, navigationStep.WindowViewId), out Guid result))
                {
                    createButtonVisible = true;
                }
            }
            else if (navigationStep.MediaType == StorageMediaType.Files)
            {
                // In Files everything depends on the folder being writable; Zip needs one selected
                // SystemFolder, Unzip one item whose label contains ".zip" anywhere, for example
                // "b.zip".
                if (MainActivity.FileExplorerService.CanWriteToConventionFolder(navigationStep.BreadCrumPath))
                {
                    createButtonVisible = true;

                    List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);

                    if (selectedAppsOrOneAppControl.Count == 1)
                    {
                        if (selectedAppsOrOneAppControl[0].AppType == AppType.SystemFolder)
                        {
                            zipButtonVisible = true;
                        }
                        else if (selectedAppsOrOneAppControl[0].Label.Contains(".zip"))
                        {
                            unzipButtonVisible = true;
                        }
                    }
                }
            }
            else if (navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                createButtonVisible = true;
                zipButtonVisible = false;
                unzipButtonVisible = false;
            }
        }

        /// <summary>
        /// Needs exactly one target, since only one original path can be shown.
        /// </summary>
        public bool IsOriginalLocationButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            return GetSelectedAppsOrOneAppControl(appUniqueInfo).Count == 1 && IsRecycleBinFolder;
        }

        /// <summary>
        /// Restore works on any number of targets, but only inside the recycle bin.
        /// </summary>
        public bool IsRestoreBackButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            return GetSelectedAppsOrOneAppControl(appUniqueInfo).Count > 0 && IsRecycleBinFolder;
        }

        /// <summary>
        /// Offered only when the recycle bin has loaded, non-empty contents; the selection plays no
        /// part.
        /// </summary>
        public bool IsEmptyRecyclebinButtonVisible()
        {
            return folderApps != null && folderApps.Count > 0 && IsRecycleBinFolder;
        }

        /// <summary>
        /// No targets means hidden. Desktop folders and OneDrive always allow delete; Files depend
        /// on write access, which also decides inside the recycle bin; media folders are judged by
        /// the first target alone, which must be a SystemFile.
        /// </summary>
        public bool IsDeleteButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            if (selectedAppsOrOneAppControl.Count == 0)
            {
                return false;
            }

            // At the root level
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl || navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                return true;
            }
            else if (navigationStep.MediaType == StorageMediaType.Files)
            {
                return MainActivity.FileExplorerService.CanWriteToConventionFolder(navigationStep.BreadCrumPath);
            }
            else if (FileExplorerService.IsMediaRelatedFoldersOrFiles(navigationStep.MediaType))
            {
                return selectedAppsOrOneAppControl[0].AppType == AppType.SystemFile;
            }
            return false;
        }

        /// <summary>
        /// In a OneDrive window the button follows the sign-in state regardless of selection;
        /// elsewhere it needs a signed-in user and exactly one target that is a FileExplorerApp for
        /// OneDrive.
        /// </summary>
        public bool IsSignoutButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            bool isSignedIn = MainActivity.OneDriveService.IsUserSignedIn();

            if (navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                return isSignedIn;
            }
            else if (selectedAppsOrOneAppControl != null && selectedAppsOrOneAppControl.Count == 1 && isSignedIn)
            {
                if (selectedAppsOrOneAppControl[0] is FileExplorerApp fileExplorerApp)
                {
                    return fileExplorerApp.StorageMediaType == StorageMediaType.OneDrive;
                }
            }
            return false;
        }
        /// <summary>
        /// Hidden in the recycle bin and without targets; desktop folders, Files and OneDrive allow
        /// any targets, media folders need the first target to be a SystemFile.
        /// </summary>
        public bool IsShareButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            if (IsRecycleBinFolder)
            {
                return false;
            }
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            // Visible if at least one item is selected
            if (selectedAppsOrOneAppControl.Count == 0)
            {
                return false;
            }

            // At the root level
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl ||
                navigationStep.MediaType == StorageMediaType.Files||
                navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                return true;
            }
            else if (FileExplorerService.IsMediaRelatedFoldersOrFiles(navigationStep.MediaType))
            {
                return selectedAppsOrOneAppControl[0].AppType == AppType.SystemFile;
            }
            return false;
        }

        /// <summary>
        /// Needs exactly one target outside the recycle bin; desktop folders allow only App, File,
        /// Folder and Shortcut types, Files need write access, OneDrive always allows it.
        /// </summary>
        public bool IsRenameButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            if (IsRecycleBinFolder)
            {
                return false;
            }

            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            // Visible if
            // 1. One control (file or folder or shortcut) is selected
            if (selectedAppsOrOneAppControl.Count != 1)
            {
                return false;
            }

            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                // Donnot allow to rename system foldered apps
                DesktopApp selectedDesktopApp = selectedAppsOrOneAppControl[0];
                return selectedDesktopApp.AppType == AppType.App || selectedDesktopApp.AppType == AppType.File || selectedDesktopApp.AppType == AppType.Folder || selectedDesktopApp.AppType == AppType.Shortcut;
            }
            else if (navigationStep.MediaType == StorageMediaType.Files)
            {
                return MainActivity.FileExplorerService.CanWriteToConventionFolder(navigationStep.BreadCrumPath);
            }
            else if (navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copy exists only for Files and OneDrive, with at least one target outside the recycle
        /// bin.
        /// </summary>
        public bool IsCopyButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            if (IsRecycleBinFolder)
            {
                return false;
            }

            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            return (navigationStep.MediaType == StorageMediaType.Files || navigationStep.MediaType == StorageMediaType.OneDrive) && selectedAppsOrOneAppControl.Count > 0;
        }

        /// <summary>
        /// Desktop folders allow cutting any non-empty set without Folder items; Files need write
        /// access as well; OneDrive needs only a target.
        /// </summary>
        public bool IsCutButtonVisible(IAppUniqueInfo appUniqueInfo = null)
        {
            if (IsRecycleBinFolder)
            {
                return false;
            }

            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                // no folder included
                if (selectedAppsOrOneAppControl.Count > 0)
                {
                    return !selectedAppsOrOneAppControl.Any(t => t.AppType == AppType.Folder);
                }

                return false;
            }
            else if (navigationStep.MediaType == StorageMediaType.Files)
            {
                return selectedAppsOrOneAppControl.Count > 0 && MainActivity.FileExplorerService.CanWriteToConventionFolder(navigationStep.BreadCrumPath);
            }
            
            else if (navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                return selectedAppsOrOneAppControl.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// The optional path lets a caller test another destination; write access is checked on
        /// that path, while the recycle bin test still uses the current step. Allowed pairs of
        /// clipboard source and this window: desktop to desktop, OneDrive to OneDrive, Files to
        /// OneDrive, and Files or OneDrive to a writable Files path; every other pair, or an empty
        /// clipboard, hides Paste.
        /// </summary>
        public bool IsPasteButtonVisible(string breadCrumPath = null)
        {
            if (breadCrumPath == null)
            {
                breadCrumPath = navigationStep.BreadCrumPath;
            }

            if (IsRecycleBinFolder)
            {
                return false;
            }

            // Desktop to desktop folder
            if (MainActivity.LauncherClipboardService.Apps.Count == 0)
            {
                return false;
            }
            else if (MainActivity.LauncherClipboardService.StorageMediaType == StorageMediaType.FolderAppControl && navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                return true;
            }
            else if (MainActivity.LauncherClipboardService.StorageMediaType == StorageMediaType.OneDrive && navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                return true;
            }
            else if (MainActivity.LauncherClipboardService.StorageMediaType == StorageMediaType.Files && navigationStep.MediaType == StorageMediaType.Files)
            {
                return MainActivity.FileExplorerService.CanWriteToConventionFolder(breadCrumPath);
            }
            else if (MainActivity.LauncherClipboardService.StorageMediaType == StorageMediaType.Files && navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                // Files app to OneDrive
                return true;
            }
            else if (MainActivity.LauncherClipboardService.StorageMediaType == StorageMediaType.OneDrive && navigationStep.MediaType == StorageMediaType.Files)
            {
                // OneDrive app to Files
                return MainActivity.FileExplorerService.CanWriteToConventionFolder(breadCrumPath);
            }
            return false;
        }

        /// <summary>
        /// A context-menu item yields a new list with its matching entry from folderApps, or an
        /// empty list if it is no longer loaded. Without one, the live selectedFiles list itself is
        /// returned, so changes to the selection show through.
        /// </summary>
        private List<DesktopApp> GetSelectedAppsOrOneAppControl(IAppUniqueInfo appUniqueInfo)
        {
            List<DesktopApp> selectedAppsOrOneAppControl;
            if (appUniqueInfo != null)
            {
                // Invoked from RightClickMenu
                selectedAppsOrOneAppControl = new List<DesktopApp>();
                DesktopApp desktopApp = GetDesktopApp(appUniqueInfo);
                if (desktopApp != null)
                {
                    selectedAppsOrOneAppControl.Add(desktopApp);
                }
            }
            else
            {
                // Invoked from ribbon menu
                selectedAppsOrOneAppControl = selectedFiles;
            }

            return selectedAppsOrOneAppControl;
        }

        /// <summary>
        /// selectedFiles.ToList() copies the list before taking its first element, which is the
        /// only one when Count is 1.
        /// </summary>
        private void UpdateUninstallButtonVisibility()
        {
            // Uninstall is offered only for a single item of AppType App in a desktop folder.
            ribbonButtonViewDictionary[RibbonButtonId_Uninstall].Visibility = navigationStep.MediaType == StorageMediaType.FolderAppControl && selectedFiles.Count == 1 && selectedFiles.ToList()[0].AppType == AppType.App ?
                ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Needs a desktop folder, at least one selected item, unlocked tiles, and at least one
        /// selected item already tiled; a mixed selection shows both Pin and Unpin.
        /// </summary>
        private void UpdateUnPinButtonVisibility()
        {
            ribbonButtonViewDictionary[RibbonButtonId_UnPin].Visibility = navigationStep.MediaType == StorageMediaType.FolderAppControl && selectedFiles.Count > 0 && !MainActivity.LauncherSettings.LockTiledApps && selectedFiles.Any(t => MainActivity.AppService.IsAppTiled(t)) ?
                ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Mirrors Unpin: shown when at least one selected item is not yet tiled.
        /// </summary>
        private void UpdatePinButtonVisibility()
        {
            ribbonButtonViewDictionary[RibbonButtonId_Pin].Visibility = navigationStep.MediaType == StorageMediaType.FolderAppControl && selectedFiles.Count > 0 && !MainActivity.LauncherSettings.LockTiledApps && selectedFiles.Any(t => !MainActivity.AppService.IsAppTiled(t)) ?
                ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Select-all and unselect-all are shown together, only when the list has items; folderApps
        /// must already be loaded.
        /// </summary>
        private void UpdateBottomCheckBoxButtonsVisibility()
        {
            bool visible = folderApps.Count > 0;
            selectAllButton.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
            unselectAllButton.Visibility = selectAllButton.Visibility;
        }

        /// <summary>
        /// After any action the ribbon is recomputed and the window raised, except for Find, which
        /// leaves window order alone. Exceptions are reported and shown as a toast, but actions
        /// started without await, such as paste, finish later and their failures do not reach this
        /// catch.
        /// </summary>
        private async Task OnRibbonButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            try
            {
                int selectedActionButtonId = buttonId.Value;

                switch (selectedActionButtonId)
                {
                    case RibbonButtonId_New:
                        CreateNew();
                        break;

                    case RibbonButtonId_Details:
                        ToggleDetailsViewForTheFolder();
                        break;

                    case RibbonButtonId_Cut:
                        SaveSelectedItemsToClipboard(ClipboardExpectedAction.Cut);
                        break;

                    case RibbonButtonId_Copy:
                        SaveSelectedItemsToClipboard(ClipboardExpectedAction.Copy);
                        break;

                    case RibbonButtonId_Paste:
                        PasteClipboardItemsAsync();
                        break;

                    case RibbonButtonId_Delete:
                        DeleteSelectedItems();
                        break;

                    case RibbonButtonId_Rename:
                        RenameSelectedItem();
                        break;

                    case RibbonButtonId_CreateDesktopShortcut:
                        CreateDesktopShortcutForSelectedItem();
                        break;

                    case RibbonButtonId_share:
                        await MainActivity.FileExplorerService.ShareAsync(selectedFiles.Select(t => (App)t).ToList(),navigationStep.MediaType);
                        break;

                    case RibbonButtonId_signout:
                        await MainActivity.OneDriveService.SignOutUserAsync();
                        break;

                    case RibbonButtonId_FindDesktopShortcut:
                        // Find is offered only with exactly one target, so the first selected item
                        // is the one.
                        MainActivity.AppService.HighlightDesktopApp(selectedFiles[0]);
                        break;

                    case RibbonButtonId_Uninstall:
                        // Each selected package gets its own uninstall request.
                        selectedFiles.ForEach(app => MainActivity.AppService.UninstallApp(app.PackageName));
                        break;

                    case RibbonButtonId_Refresh:
                        await RefreshCurrentViewAsync();
                        Utilities.ShowToast(MainActivity, Resource.String.file_explorer_refreshed);
                        break;

                    case RibbonButtonId_Pin:
                        MainActivity.AppService.PinApps(selectedFiles);
                        break;

                    case RibbonButtonId_UnPin:
                        MainActivity.AppService.UnpinApps(selectedFiles);
                        break;

                    case RibbonButtonId_Zip:
                    case RibbonButtonId_Unzip:
                        // Zip and Unzip share one call; comparing buttonId with the Zip id chooses
                        // the direction, applied to the single selected item.
                        MainActivity.FileExplorerService.ZipOrUnzipFile(selectedFiles[0], buttonId == RibbonButtonId_Zip);
                        break;

                    case RibbonButtonId_Restore:
                        RestoreSelectedItems();
                        break;

                    case RibbonButtonId_OriginalLocation:
                        DisplayOriginalLocation();
                        break;

                    case RibbonButtonId_EmptyRecycleBin:
                        EmptyRecycleBin();
                        break;
                }

                UpdateRibbonButtonsVisibility();
                if (buttonId != RibbonButtonId_FindDesktopShortcut)
                {
                    MainActivity.WindowsManager.BringWindowToFront(Shell);
                }
            }
            catch (Exception ex)
            {
                Utilities.SendEmailForBenignException(MainActivity, ex, $"FolderView.OnRibbonButtonClick, buttonId={buttonId}");
                Utilities.ShowToast(MainActivity, Resource.String.internal_launcher_error);
            }
        }

        /// <summary>
        /// The destination is the package name derived from the window id. Progress is hidden in
        /// finally, so an exception still clears it before propagating, and the folder-updated
        /// event, which refreshes open views, is raised only on Succeeded.
        /// </summary>
        private async Task PasteClipboardItemsAsync()
        {
            // Open the Busy window
            FileActionState result = FileActionState.NA;
            try
            {
                progressBar.Visibility = ViewStates.Visible;
                string reletiveFolderPath = FileExplorerService.GetPackageNameFromWindowIdForDesktopFolder(navigationStep.MediaType, navigationStep.WindowViewId);
                result = await MainActivity.LauncherClipboardService.ExecuteDesktopAppPasteAsync(reletiveFolderPath, navigationStep.MediaType);
            }
            finally
            {
                // Close the busy window
                progressBar.Visibility = ViewStates.Gone;
            }

            if (result == FileActionState.Succeeded)
            {
                // Refereshing the list
                MainActivity.FileExplorerService.InvokeConventionalFolderUpdated();
            }
        }

        /// <summary>
        /// appUniqueInfo is not null for the context menu. It is possible that appUniqueInfo is no the selected items at all.
        /// If appUniqueInfo is null, then the action appies to the selected items
        /// </summary>
        /// <param name="clipboardExpectedAction"></param>
        /// <param name="appUniqueInfo"></param>
        public void SaveSelectedItemsToClipboard(ClipboardExpectedAction clipboardExpectedAction, IAppUniqueInfo appUniqueInfo = null)
        {
            // The source media type is stored with the items; IsPasteButtonVisible later compares
            // it with the destination window's media type.
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            MainActivity.LauncherClipboardService.SaveToClipboard(selectedAppsOrOneAppControl, clipboardExpectedAction, navigationStep.MediaType);
        }

        /// <summary>
        /// The target is stashed for the dialog callback. Files outside the recycle bin get the
        /// send-to-recycle-bin wording, everything else the permanent-delete wording, each plural
        /// above one target; for example three selected files give the multiple recycle-bin
        /// message.
        /// </summary>
        public void DeleteSelectedItems(IAppUniqueInfo appUniqueInfo = null)
        {
            appUniqueInfoToDelete = appUniqueInfo;
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);

            int messageId = -1;
            if (navigationStep.MediaType == StorageMediaType.Files && !IsRecycleBinFolder)
            {
                // Put files into recycle bin
                messageId = selectedAppsOrOneAppControl.Count > 1 ?
                    Resource.String.send_multiple_to_recycle_bin_confirmation_message :
                    Resource.String.send_single_to_recycle_bin_confirmation_message;
            }
            else
            {
                // Permenantly delete files
                messageId = selectedAppsOrOneAppControl.Count > 1 ?
                    Resource.String.delete_multiple_selected_item_confirmation_message :
                    Resource.String.delete_selected_item_confirmation_message;
            }

            Utilities.ShowDialogForConfirmation(MainActivity, DeleteSelectedItemsHandler, null, Resource.String.delete_selected_item_confirmation_title,
                messageId, 0, 0, null);
        }

        /// <summary>
        /// Only the first target is looked up: its package name maps to a stored full path, which
        /// is converted to breadcrumb form and shown in a text-only dialog. No target or no stored
        /// path gives the not-found toast.
        /// </summary>
        public void DisplayOriginalLocation(IAppUniqueInfo appUniqueInfo = null)
        {
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);
            int messageId = -1;

            if (selectedAppsOrOneAppControl != null && selectedAppsOrOneAppControl.Count > 0)
            {
                string originalFullName = MainActivity.RecycleBinMappingData.GetOriginalFilePath(selectedAppsOrOneAppControl[0].PackageName);
                originalFullName = MainActivity.FileExplorerService.GetBreadCrumPathForSystemFolder(StorageMediaType.Files, originalFullName);
                if (!string.IsNullOrEmpty(originalFullName))
                {
                    Utilities.ShowDialogForConfirmation(MainActivity, null, null, Resource.String.original_location, -1, -1, -1, originalFullName);
                }
                else
                {
                    messageId = Resource.String.original_location_not_found;
                }
            }
            else
            {
                messageId = Resource.String.original_location_not_found;
            }

            if (messageId != -1)
            {
                Utilities.ShowToast(MainActivity, messageId);
            }
        }

        /// <summary>
        /// The target is stashed for RestoreSelectedItemsHandlerAsync, and the message is plural
        /// above one target.
        /// </summary>
        public void RestoreSelectedItems(IAppUniqueInfo appUniqueInfo = null)
        {
            appUniqueInfoToRestore = appUniqueInfo;
            List<DesktopApp> selectedAppsOrOneAppControl = GetSelectedAppsOrOneAppControl(appUniqueInfo);

            int messageId = -1;
            messageId = selectedAppsOrOneAppControl.Count > 1 ?
                Resource.String.restore_selected_item_multiple_confirmation_message :
                Resource.String.restore_selected_item_confirmation_message;

            Utilities.ShowDialogForConfirmation(MainActivity, RestoreSelectedItemsHandler, null, Resource.String.restore_selected_item_confirmation_title,
                messageId, 0, 0, null);
        }

        /// <summary>
        /// Confirmation only; EmptyRecycleBinHandler does the work after the user agrees.
        /// </summary>
        public void EmptyRecycleBin()
        {
            int messageId = Resource.String.empty_recycle_bin_confirmation_message;
            Utilities.ShowDialogForConfirmation(MainActivity, EmptyRecycleBinHandler, null, Resource.String.empty_recycle_bin_confirmation_title,
                messageId, 0, 0, null);
        }

        /// <summary>
        /// Flips the stored setting and sets the latch to the new value.
        /// </summary>
        private void ToggleDetailsViewForTheFolder()
        {
            RibbonButtonControl ribbonButtonView = ribbonButtonViewDictionary[RibbonButtonId_Details];
            MainActivity.LauncherSettings.UpdateShowFilesDetailsInFolderViewSetting(!MainActivity.LauncherSettings.ShowFilesDetailsInFolderView);
            ribbonButtonView.Latched = MainActivity.LauncherSettings.ShowFilesDetailsInFolderView;
        }

        /// <summary>
        /// Desktop folders create a new folder directly; Files and OneDrive open a menu anchored on
        /// the New button, where OneDrive keeps only the items not hidden below, the folder and
        /// text file entries.
        /// </summary>
        private void CreateNew()
        {
            if (navigationStep.MediaType == StorageMediaType.FolderAppControl)
            {
                MainActivity.AppService.CreateNewFolder();
            }
            else if (navigationStep.MediaType == StorageMediaType.Files || navigationStep.MediaType == StorageMediaType.OneDrive)
            {
                RibbonButtonControl ribbonButtonView = ribbonButtonViewDictionary[RibbonButtonId_New];
                IconizedMenu menu = new IconizedMenu(MainActivity, ribbonButtonView);
                menu.MenuItemClicked += Menu_MenuItemClicked;
                menu.Inflate(Resource.Menu.new_file_or_folder);
                if (navigationStep.MediaType == StorageMediaType.OneDrive)
                {
                    menu.HideMenuItem(Resource.Id.createNewWordFileMenuItem);
                    menu.HideMenuItem(Resource.Id.createNewExcelFileMenuItem);
                    menu.HideMenuItem(Resource.Id.createNewPowerpointFileMenuItem);
                    menu.HideMenuItem(Resource.Id.createCustomExt);
                }
                menu.Show();
            }
        }

        /// <summary>
        /// Unknown menu ids leave CreateOption.None, which is still passed on. The creation task is
        /// not awaited.
        /// </summary>
        private void Menu_MenuItemClicked(object sender, EventArgs e)
        {
            PopupMenuItemControl menuItem = (PopupMenuItemControl)sender;
            CreateOption createType = CreateOption.None;
            switch (menuItem.ItemId)
            {
                case Resource.Id.createNewFolderMenuItem:
                    createType = CreateOption.Folder;
                    break;

                case Resource.Id.createNewTextFileMenuItem:
                    createType = CreateOption.TxtFile;
                    break;

                case Resource.Id.createNewWordFileMenuItem:
                    createType = CreateOption.WordFile;
                    break;

                case Resource.Id.createNewExcelFileMenuItem:
                    createType = CreateOption.ExcelFile;
                    break;

                case Resource.Id.createNewPowerpointFileMenuItem:
                    createType = CreateOption.PowerpointFile;
                    break;

                case Resource.Id.createCustomExt:
                    createType = CreateOption.CustomFile;
                    break;
            }

            CreateNewFileOrFolderAsync(navigationStep.MediaType, navigationStep.FolderName, createType);
        }

        /// <summary>
        /// Only OneDrive creations are followed by an explicit refresh here.
        /// </summary>
        private async Task CreateNewFileOrFolderAsync(StorageMediaType mediaType, string relativePath, CreateOption createType)
        {
            FileActionState result = await MainActivity.FileExplorerService.CreateNewFileOrFolderAsync(mediaType, relativePath, createType);

            if (mediaType == StorageMediaType.OneDrive && result == FileActionState.Succeeded)
            {
                await RefreshCurrentViewAsync();
            }
        }

        /// <summary>
        /// Rename acts on the row control of the first selected item; when that row is scrolled off
        /// screen no control is found and nothing happens.
        /// </summary>
        private void RenameSelectedItem()
        {
            DesktopAppControlBase appControl = FindViewFromApp(selectedFiles[0]);
            if (appControl != null)
            {
                appControl.RenameFolderOrFile();
            }
        }

        /// <summary>
        /// Same lookup as rename: the shortcut is built from the visible row control of the first
        /// selected item.
        /// </summary>
        private void CreateDesktopShortcutForSelectedItem()
        {
            DesktopAppControlBase appControl = FindViewFromApp(selectedFiles[0]);
            if (appControl != null)
            {
                MainActivity.AppService.CreateDesktopShortcut(appControl);
            }
        }

        /// <summary>
        /// Searches only rows the ListView currently has as children. Package names must match;
        /// names are compared only when the lookup carries a non-empty name, so a package-only
        /// lookup matches the first row with that package.
        /// </summary>
        private DesktopAppControlBase FindViewFromApp(IAppUniqueInfo appUniqueInfo)
        {
            int n = resultListView.ChildCount;

            for (int i = 0; i < n; i++)
            {
                View view = resultListView.GetChildAt(i);
                if (view is DesktopAppControlBase)
                {
                    DesktopAppControlBase appControl = (DesktopAppControlBase)view;
                    if (appControl.PackageName == appUniqueInfo.PackageName)
                    {
                        // In the Desktop Folder we don't check name
                        if (string.IsNullOrEmpty(appUniqueInfo.Name) || appControl.Name == appUniqueInfo.Name)
                        {
                            return appControl;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Re-navigates to the same step without adding history; the scroll saved on that step
        /// brings the list back to the same row.
        /// </summary>
        private async Task RefreshCurrentViewAsync(bool bringToFocus = true)
        {
            await NavigateToNewLocationAsync(navigationStep, false, bringToFocus);
        }

        /// <summary>
        /// Checking adds the matching loaded item once and ticks the header when every item is
        /// selected, as when the fifth of five is checked. Unchecking removes entries with that
        /// package name (and name, when the control has one) and clears the header. Status text and
        /// ribbon follow either way.
        /// </summary>
        public void OnFileCheckedStateChanged(FolderedAppControl appControl)
        {
            if (appControl.Checked)
            {
                DesktopApp desktopApp = GetDesktopApp(appControl);
                if (desktopApp != null)
                {
                    if (AppService.FindUniqueItem(selectedFiles, appControl) == null)
                    {
                        selectedFiles.Add(desktopApp);
                    }
                }

                if (selectedFiles.Count == totalItemsCount)
                {
                    ProgrammaticallyUpdateCheckStateOfHeaderCheckbox(true);
                }
            }
            else
            {
                selectedFiles.RemoveAll(t => t.PackageName == appControl.PackageName && (string.IsNullOrEmpty(appControl.Name) || t.Name == appControl.Name));
                ProgrammaticallyUpdateCheckStateOfHeaderCheckbox(false);
            }

            UpdateBottomStatusBarText();
            UpdateRibbonButtonsVisibility();
        }

        /// <summary>
        /// Resolves against the loaded list, so items absent from folderApps give null.
        /// </summary>
        private DesktopApp GetDesktopApp(IAppUniqueInfo appUniqueInfo)
        {
            if (appUniqueInfo != null)
            {
                return AppService.FindUniqueItem(folderApps, appUniqueInfo);
            }

            return null;
        }

        /// <summary>
        /// FileExplorerAppControl rows carry their own media type and use their package name as
        /// path. Desktop folders extend the breadcrumb by the label, so segments Work, Docs and
        /// label Old give Work/Docs/Old; other types get their breadcrumb from the file service.
        /// The navigation task is not awaited.
        /// </summary>
        public void OnFolderClicked(FolderedAppControl appControl)
        {
            string buildingBlockPath = appControl.Label;
            StorageMediaType mediaType = navigationStep.MediaType;

            if (appControl is FileExplorerAppControl fileExplorerAppControl)
            {
                mediaType = fileExplorerAppControl.StorageMediaType;
                buildingBlockPath = appControl.PackageName;
            }

            string breadCrumPath = string.Empty;
            if (mediaType == StorageMediaType.FolderAppControl)
            {
                breadCrumPath = breadCrumControl.Segments.Length == 0 ? appControl.Label : breadCrumControl.Segments.Aggregate(
                   (a, b) => a + "/" + b) + "/" + appControl.Label;
            }
            else
            {
                breadCrumPath = MainActivity.FileExplorerService.GetBreadCrumPathForSystemFolder(mediaType, appControl.PackageName);
            }

            string windowViewId = GetWindowViewId(appControl.PackageName, mediaType.ToString(), appControl.Label);

            _ = NavigateToNewLocationAsync(new NavigationStep(
                mediaType,
                windowViewId,
                breadCrumPath,
                buildingBlockPath), true, true);
        }

        /// <summary>
        /// Refreshes without raising the window, so updates started elsewhere leave window order
        /// alone.
        /// </summary>
        private async Task FileExplorerService_ConventionalFolderCreatedAsync(object sender, EventArgs e)
        {
            await RefreshCurrentViewAsync(false);
        }

        /// <summary>
        /// Clipboard changes affect Paste and other button states.
        /// </summary>
        private void ClipboardService_OnClipboardDataChanged(object sender, EventArgs e)
        {
            UpdateRibbonButtonsVisibility();
        }

        /// <summary>
        /// Only windows showing the Details button react: the latch follows the setting and the
        /// list reloads for the new columns.
        /// </summary>
        private void OnShowFilesDetailsInFolderViewChanged(object sender, EventArgs e)
        {
            RibbonButtonControl ribbonButtonView = ribbonButtonViewDictionary[RibbonButtonId_Details];
            if (ribbonButtonView.Visibility == ViewStates.Visible)
            {
                ribbonButtonView.Latched = MainActivity.LauncherSettings.ShowFilesDetailsInFolderView;
                _ = RefreshCurrentViewAsync(false);
            }
        }

        /// <summary>
        /// Also runs on transparency changes; dividers get OutlineColor1 here, replacing the colour
        /// given at creation.
        /// </summary>
        private void OnThemeColorChanged(object sender, EventArgs e)
        {
            FindViewById<LinearLayout>(Resource.Id.folder_view_left_border).SetBackgroundColor(ThemeUtilities.OutlineColor1);
            FindViewById<LinearLayout>(Resource.Id.folder_view_right_border).SetBackgroundColor(ThemeUtilities.OutlineColor1);
            FindViewById<LinearLayout>(Resource.Id.folder_view_top_border).SetBackgroundColor(ThemeUtilities.OutlineColor1);
            FindViewById<LinearLayout>(Resource.Id.folder_view_bottom_border).SetBackgroundColor(ThemeUtilities.OutlineColor1);

            if (dividersView != null)
            {
                dividersView.ForEach(t => t.SetBackgroundColor(ThemeUtilities.OutlineColor1));
            }

            ribbonContainer.SetBackgroundColor(ThemeUtilities.WindowColorGradient1);
            navigationStrip.SetBackgroundColor(ThemeUtilities.WindowColorGradient1);
            bottomBar.SetBackgroundColor(ThemeUtilities.WindowColorGradient1);
            folderViewListHeader.SetBackgroundColor(ThemeUtilities.WindowColorGradient2);
        }

        /// <summary>
        /// Only the active, non-minimized window handles Back; with no earlier step the manager's
        /// null result makes navigation a no-op.
        /// </summary>
        private async Task KeyboardService_BackKeyPressedAsync(object sender, EventArgs e)
        {
            WindowsManager windowsManager = MainActivity.WindowsManager;
            if (windowsManager.IsActiveView(Shell) && !windowsManager.IsViewMinimized(Shell))
            {
                NavigationStep backNavigationStep = navigationManager.MoveBack();
                await NavigateToNewLocationAsync(backNavigationStep, false, true);
            }
        }

        /// <summary>
        /// The id is the name followed by the package name, or by the label when the package name
        /// is empty: ("/x", "Files", null) gives "Files/x", and ("", "None", "") gives "None".
        /// </summary>
        public static string GetWindowViewId(string packageName, string name, string label)
        {
             return name + (string.IsNullOrEmpty(packageName) ? label : packageName);
        }

        /// <summary>
        /// Rebuilds from the cached list with the setting alone deciding checkboxes, so checkboxes
        /// forced on by select-all disappear when the setting is off.
        /// </summary>
        private void LauncherSettings_ShowFileExploreCheckBoxesSettingChanged(object sender, EventArgs e)
        {
            InitializeAdapter();
        }

        /// <summary>
        /// While the footer is shown the list is padded at the bottom by one button size; hiding
        /// the footer removes that padding.
        /// </summary>
        private void LauncherSettings_HideFilesFooterSettingChanged(object sender, EventArgs e)
        {
            bottomBarContainer.Visibility = MainActivity.LauncherSettings.HideFilesFooter ? ViewStates.Gone : ViewStates.Visible;
            int footerSize = MainActivity.LauncherSettings.HideFilesFooter ? 0 : MainActivity.DeviceConstants.ButtonSize;
            resultListView.SetPaddingRelative(0, 0, 0, footerSize);
        }

        private void LauncherSettings_HideFileListHeaderSettingChanged(object sender, EventArgs e)
        {
            // Header visibility follows the setting only; its columns are handled separately.
            folderViewListHeader.Visibility = MainActivity.LauncherSettings.HideFileListHeader ? ViewStates.Gone : ViewStates.Visible;
        }

        private void LauncherSettings_HideFileExplorerRibbonSettingChanged(object sender, EventArgs e)
        {
            // Hiding only collapses the container; the following pass returns early in that case
            // and leaves button states untouched.
            ribbonContainer.Visibility = MainActivity.LauncherSettings.HideFileExplorerRibbon ? ViewStates.Gone : ViewStates.Visible;
            UpdateRibbonButtonsVisibility();
        }

        /// <summary>
        /// The cached root folder list is cleared first so the reload fetches it again; the reload
        /// is not awaited.
        /// </summary>
        private void OnFolderColorChanged(object sender, EventArgs e)
        {
            // Force reloading
            MainActivity.FileExplorerService.ResetRootLevelFolderList();
            _ = InitializeFolderViewAsync();
        }
        /// <summary>
        /// Both branches must list the same handlers so every subscription made at init is removed
        /// on close; OnThemeColorChanged is attached to two events and must be detached from both.
        /// </summary>
        private void RegisterOrUnRegisterEvents(bool register)
        {
            if (register)
            {
                MainActivity.AppService.DesktopFoldersOrShortcutsDeleted += AppService_DesktopFoldersDeleted;
                MainActivity.AppService.AppsRemovedOrAddedAsync += AppService_AppsRemovedOrAddedAsync;
                MainActivity.NotificationDataList.NotificationDataChangedAsync += NotificationDataList_NotificationDataChangedAsync;
                MainActivity.AppService.DesktopAppsRemovedAsync += AppService_DesktopAppsRemovedAsync;
                MainActivity.AppService.DesktopAppChangedAsync += AppService_DesktopAppChangedAsync;
                MainActivity.AppService.DesktopAppsAddedAsync += AppService_DesktopAppAddedAsync;
                MainActivity.KeyboardService.BackKeyPressedAsync += KeyboardService_BackKeyPressedAsync;
                MainActivity.LauncherSettings.ThemeColorChanged += OnThemeColorChanged;
                MainActivity.LauncherSettings.TransparencyChanged += OnThemeColorChanged;
                MainActivity.LauncherSettings.FolderColorChanged += OnFolderColorChanged;
                MainActivity.LauncherSettings.ShowFilesDetailsInFolderViewChanged += OnShowFilesDetailsInFolderViewChanged;
                MainActivity.LauncherClipboardService.OnClipboardDataChanged += ClipboardService_OnClipboardDataChanged;
                MainActivity.FileExplorerService.ConventionalFolderUpdated += FileExplorerService_ConventionalFolderCreatedAsync;
                MainActivity.LauncherSettings.HideFileExplorerRibbonSettingChanged += LauncherSettings_HideFileExplorerRibbonSettingChanged;
                MainActivity.LauncherSettings.HideFileListHeaderSettingChanged += LauncherSettings_HideFileListHeaderSettingChanged;
                MainActivity.LauncherSettings.ShowFileExploreCheckBoxesSettingChanged += LauncherSettings_ShowFileExploreCheckBoxesSettingChanged;
                MainActivity.LauncherSettings.HideFilesFooterSettingChanged += LauncherSettings_HideFilesFooterSettingChanged;
            }
            else
            {
                MainActivity.AppService.DesktopFoldersOrShortcutsDeleted -= AppService_DesktopFoldersDeleted;
                MainActivity.AppService.AppsRemovedOrAddedAsync -= AppService_AppsRemovedOrAddedAsync;
                MainActivity.NotificationDataList.NotificationDataChangedAsync -= NotificationDataList_NotificationDataChangedAsync;
                MainActivity.AppService.DesktopAppsRemovedAsync -= AppService_DesktopAppsRemovedAsync;
                MainActivity.AppService.DesktopAppChangedAsync -= AppService_DesktopAppChangedAsync;
                MainActivity.AppService.DesktopAppsAddedAsync -= AppService_DesktopAppAddedAsync;
                MainActivity.KeyboardService.BackKeyPressedAsync -= KeyboardService_BackKeyPressedAsync;

                MainActivity.LauncherSettings.ThemeColorChanged -= OnThemeColorChanged;
                MainActivity.LauncherSettings.TransparencyChanged -= OnThemeColorChanged;
                MainActivity.LauncherSettings.FolderColorChanged -= OnFolderColorChanged;
                MainActivity.LauncherSettings.ShowFilesDetailsInFolderViewChanged -= OnShowFilesDetailsInFolderViewChanged;
                MainActivity.LauncherClipboardService.OnClipboardDataChanged -= ClipboardService_OnClipboardDataChanged;
                MainActivity.FileExplorerService.ConventionalFolderUpdated -= FileExplorerService_ConventionalFolderCreatedAsync;
                MainActivity.LauncherSettings.HideFileExplorerRibbonSettingChanged -= LauncherSettings_HideFileExplorerRibbonSettingChanged;
                MainActivity.LauncherSettings.HideFileListHeaderSettingChanged -= LauncherSettings_HideFileListHeaderSettingChanged;
                MainActivity.LauncherSettings.ShowFileExploreCheckBoxesSettingChanged -= LauncherSettings_ShowFileExploreCheckBoxesSettingChanged;
                MainActivity.LauncherSettings.HideFilesFooterSettingChanged -= LauncherSettings_HideFilesFooterSettingChanged;
            }
        }

        #endregion Normal methods
    }
}
