/*
 * Builds a personalization window with a ribbon of buttons on the left and one settings page at a
 * time on the right. The constructors only inflate the layout. InitializeWindowAsync must run
 * next: it finds the containers, creates the ribbon buttons, opens a first page from the input,
 * and subscribes to theme changes. Each button's handler, OnRibbonButtonClick, either toggles the
 * left panel's width or swaps the page. Swapping unlatches the old button, closes the old page and
 * builds a new one. The fields currentSettingsView, selectedPageId and the two id-keyed
 * dictionaries carry that state between calls, and OnViewClosed undoes the theme subscription and
 * closes the open page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// A window hosted by WindowsViewLayout through IWindow, whose lifecycle runs through
    /// InitializeWindowAsync, UpdateWindowInputAsync and OnViewClosed.
    /// </summary>
    public class PersonalizeView : LinearLayout, IWindow
    {
        /// <summary>
        /// Public page ids, so code outside the class can name a page, for example as the int input
        /// to UpdateWindowInputAsync; each id is also the key into both button dictionaries.
        /// </summary>
        public const int RibbonButtonId_Apps = 7;
        public const int RibbonButtonId_Windows = 8;
        public const int RibbonButtonId_Launcher = 10;
        public const int RibbonButtonId_Time = 11;
        public const int RibbonButtonId_notification = 13;
        public const int RibbonButtonId_premium = 14;
        public const int RibbonButtonId_Icons = 15;
        public const int RibbonButtonId_Search = 16;

        /// <summary>
        /// Id 0 never maps to a settings page; OnRibbonButtonClick handles it before any page
        /// lookup.
        /// </summary>
        private const int HamburgerButtonId = 0; // This is the hamburger button that will expand or contract the page.
        private const int RibbonButtonId_Theme = 1;
        private const int RibbonButtonId_BackGround = 2;
        private const int RibbonButtonId_Desktop = 4;
        private const int RibbonButtonId_StartPanel = 5;
        private const int RibbonButtonId_Taskbar = 6;
        private const int RibbonButtonId_Gestures = 9;
        private const int RibbonButtonId_Keyboard = 12;
        /// <summary>
        /// Icon and label string resources per button id, read once while the buttons are created.
        /// </summary>
        private Dictionary<int, ButtonData> ribbonButtonsDataDictionary;
        public MainActivity MainActivity { get; private set; }
        public WindowsViewLayout Shell { get; private set; }
        public string WindowViewId { get; private set; }
        private LinearLayout ribbonContainer;
        private LinearLayout hamburgerButtonContainer;
        private LinearLayout leftContainer;
        /// <summary>
        /// The created button controls keyed by id, used to set and clear the Latched state when
        /// the page changes.
        /// </summary>
        private Dictionary<int, RibbonButtonControl> ribbonButtonViewDictionary;
        /// <summary>
        /// The page now shown in the right container; null until the first page opens.
        /// </summary>
        private PersonalizeSettingsBase currentSettingsView;
        /// <summary>
        /// Kept across UpdateWindowInputAsync calls, so a null input keeps showing the last page
        /// instead of resetting it.
        /// </summary>
        private int? selectedPageId;
        /// <summary>
        /// Starts false; the single toggle at the end of InitializeRibbonButtons flips it to true,
        /// so the panel opens narrow.
        /// </summary>
        private bool leftPanelShrunk;

        /// <summary>
        /// Each public constructor only inflates the layout; fields such as MainActivity stay null
        /// until InitializeWindowAsync runs.
        /// </summary>
        public PersonalizeView(Context context) : base(context)
        {
            DrawViews(context);
        }

        public PersonalizeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public PersonalizeView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; nothing is inflated here.
        /// </summary>
        protected PersonalizeView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void DrawViews(Context context)
        {
            LayoutInflater layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with this as the root attaches the layout's views as children of this
            // LinearLayout.
            layoutInflater.Inflate(Resource.Layout.PersonalizeView, this);

            // Fills the parent, and horizontal orientation lays the inflated children side by
            // side.
            LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            this.Orientation = Android.Widget.Orientation.Horizontal;
        }
#pragma warning disable CS1998
        /// <summary>
        /// Order matters here: MainActivity and the containers must be set before
        /// InitializeRibbonButtons uses them, and the button dictionary must exist before
        /// UpdateWindowInputAsync looks up a page. Casting Context throws InvalidCastException if
        /// it is not a MainActivity.
        /// </summary>
        public async Task InitializeWindowAsync(WindowsViewLayout shell, string windowId, object input)
        {
            WindowViewId = windowId;
            Shell = shell;
            MainActivity = (MainActivity)Context;

            ribbonContainer = FindViewById<LinearLayout>(Resource.Id.personalize_view_ribbon_container);
            hamburgerButtonContainer = FindViewById<LinearLayout>(Resource.Id.personalize_hamburger_button_container);
            leftContainer = FindViewById<LinearLayout>(Resource.Id.personalize_settings_left_container);

            InitializeRibbonButtons();
            await UpdateWindowInputAsync(input);

            // Taps on the window or on empty ribbon space bring this window to the front.
            this.Click += PersonalizeView_Click;
            ribbonContainer.Click += PersonalizeView_Click;

            // Subscribes first, then calls the handler directly with nulls so the current theme
            // colors are applied once without waiting for a change.
            RegisterOrUnRegisterEvents(true);
            OnThemeColorChanged(null, null);            
        }

        /// <summary>
        /// The input must be null or a boxed int; any other type throws InvalidCastException when
        /// unboxed. For example, input 4 opens the Desktop page, and null keeps the current page
        /// (or Theme on first use).
        /// </summary>
        public async Task UpdateWindowInputAsync(object input)
        {
            // A zero delay returns an already completed task, so the method carries on without
            // yielding.
            await Task.Delay(0);
            int? selectedPage = null;

            if (input != null)
            {
                selectedPage = (int)input;
            }

            InitializeRightContainer(selectedPage);
        }
#pragma warning restore CS1998
        private void InitializeRibbonButtons()
        {
            // This array alone sets the on-screen order; the dictionary's order is never used.
            // Every id listed must have an entry in ribbonButtonsDataDictionary, or the lookup in
            // the loop throws KeyNotFoundException.
            int[] buttonCreationOrder = new int[]
            {
             HamburgerButtonId,
             RibbonButtonId_Theme,
             RibbonButtonId_BackGround,
             RibbonButtonId_Desktop,
             RibbonButtonId_StartPanel,
             RibbonButtonId_Taskbar,
             RibbonButtonId_Search,
             RibbonButtonId_Apps,
             RibbonButtonId_Windows,
             RibbonButtonId_Time,
             RibbonButtonId_notification,
             RibbonButtonId_Gestures,
             RibbonButtonId_Icons,
             RibbonButtonId_Keyboard,
             RibbonButtonId_Launcher,
             RibbonButtonId_premium,

            };

            // Ids 7 through 16 use the public constants, the rest the private ones; each entry's
            // Id repeats its key, and that Id is what the click handler receives.
            ribbonButtonsDataDictionary = new Dictionary<int, ButtonData>()
            {
                {
                    HamburgerButtonId,
                    new ButtonData()
                    {
                        Id = HamburgerButtonId,
                        NameResource = Resource.String.personalize_gears_settings_label_append,
                        IconResource = Resource.String.icon_expand_material_community
                    }
                },
                {
                    RibbonButtonId_premium,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_premium,
                        NameResource = Resource.String.upgrade_label,
                        IconResource = Resource.String.icon_crown_cut
                    }
                },
                {
                    RibbonButtonId_Icons,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Icons,
                        NameResource = Resource.String.main_menu_icon_label_append,
                        IconResource = Resource.String.icon_application_grid
                    }
                },
                {
                    RibbonButtonId_Theme,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Theme,
                        NameResource = Resource.String.personalize_theme_settings_label_append,
                        IconResource = Resource.String.icon_palette
                    }
                },
                {
                    RibbonButtonId_BackGround,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_BackGround,
                        NameResource = Resource.String.personalize_background_settings_label_append,
                        IconResource = Resource.String.icon_image
                    }
                },
                {
                    RibbonButtonId_Desktop,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Desktop,
                        NameResource = Resource.String.personalize_desktop_settings_label_append,
                        IconResource = Resource.String.icon_hand_cursor
                    }
                },
                {
                    RibbonButtonId_StartPanel, 
                    new ButtonData()
                    {
                        Id = RibbonButtonId_StartPanel,
                        NameResource = Resource.String.personalize_start_panel_settings_label_append,
                        IconResource = Resource.String.icon_menu
                    }
                },
                {
                    RibbonButtonId_Taskbar,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Taskbar,
                        NameResource = Resource.String.personalize_taskbar_settings_label_append,
                        IconResource = Resource.String.icon_ic_horizontal_rule
                    }
                },
               {
                    RibbonButtonId_Search,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Search,
                        NameResource = Resource.String.Jobs_Search_search,
                        IconResource = Resource.String.icon_search
                    }
                },
                {
                    RibbonButtonId_Apps,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Apps,
                        NameResource = Resource.String.op_options_menu_item_apps,
                        IconResource = Resource.String.icon_monitor_screenshot
                    }
                },
                {
                    RibbonButtonId_Windows,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Windows,
                        NameResource = Resource.String.personalize_windows_settings_label_append,
                        IconResource = Resource.String.icon_select_window_outline_material_community
                    }
                },
                {
                    RibbonButtonId_Time,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Time,
                        NameResource = Resource.String.personalize_time_settings_label_append,
                        IconResource = Resource.String.icon_widgets
                    }
                },
                {
                    RibbonButtonId_notification,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_notification,
                        NameResource = Resource.String.notifications_notifications,
                        IconResource = Resource.String.icon_bell
                    }
                },
                {
                    RibbonButtonId_Gestures,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Gestures,
                        NameResource = Resource.String.personalize_gestures_label_append,
                        IconResource = Resource.String.icon_gestures
                    }
                },              
                {
                    RibbonButtonId_Keyboard,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Keyboard,
                        NameResource = Resource.String.message_window_show_keyboard_label,
                        IconResource = Resource.String.icon_keyboard
                    }
                },
                {
                    RibbonButtonId_Launcher,
                    new ButtonData()
                    {
                        Id = RibbonButtonId_Launcher,
                        NameResource = Resource.String.options_menu_item_launcher,
                        IconResource = Resource.String.icon_ic_launcher
                    }
                },               
            };

            ribbonButtonViewDictionary = new Dictionary<int, RibbonButtonControl>();

            // Creates one control per id, places it, records it and wires its click handler.
            foreach (int buttonId in buttonCreationOrder)
            {
                ButtonData buttonData = ribbonButtonsDataDictionary[buttonId];
                RibbonHorizontalButtonControl buttonControl = new RibbonHorizontalButtonControl(MainActivity)
                {
                    ButtonIcon = MainActivity.GetString(buttonData.IconResource),
                    ButtonText = MainActivity.GetString(buttonData.NameResource)
                };
                // Equal top and bottom padding; the start and end padding stay zero.
                int ribbonButtonVerticalMargin = MainActivity.DeviceConstants.TinyMargin;
                buttonControl.SetPaddingRelative(0, ribbonButtonVerticalMargin, 0, ribbonButtonVerticalMargin);

                // The hamburger sits in its own container, apart from the ribbonContainer that
                // holds the other buttons.
                if (buttonId == HamburgerButtonId) //Hamburger Button
                {                    
                    hamburgerButtonContainer.AddView(buttonControl);
                }
                else
                {
                    ribbonContainer.AddView(buttonControl);
                }
                // Dictionary.Add throws ArgumentException if an id appears twice in
                // buttonCreationOrder.
                ribbonButtonViewDictionary.Add(buttonId, buttonControl);
                // The click handler is called with buttonData.Id, so the id decides the action and
                // not the control.
                Utilities.ConfigureAsyncButtonHandlers(buttonControl, (MainActivity)Context, buttonData.Id, OnRibbonButtonClick);
            }
            
            // Flips leftPanelShrunk from false to true, so the left panel starts ButtonSize wide.
            ExpandOrContractLeftPanel();
        }

        /// <summary>
        /// A non-null argument replaces the stored page; null keeps it; with nothing stored it
        /// falls back to 1. Example: first call with null opens 1 (Theme), a later call with 6
        /// opens Taskbar, and a following null call opens Taskbar again. An id missing from the
        /// dictionary throws KeyNotFoundException here, outside the click handler's catch.
        /// </summary>
        private void InitializeRightContainer(int? selectedPageId)
        {
            if (selectedPageId != null)
            {
                this.selectedPageId = selectedPageId;
            }

            if (this.selectedPageId == null)
            {
                this.selectedPageId = 1; //Page that represents RibbonButtonId_Theme 
            }

            RibbonButtonControl button = ribbonButtonViewDictionary[this.selectedPageId.Value];
            // Reuses the click path so opening a page from input and from a tap behave the same;
            // passing 0 would toggle the panel instead.
            OnRibbonButtonClick(this.MainActivity, button, this.selectedPageId);
        }

        /// <summary>
        /// Ignores sender and e, which is why initialization can call it with nulls; it reads the
        /// current colors from ThemeUtilities each time.
        /// </summary>
        private void OnThemeColorChanged(object sender, EventArgs e)
        {
            leftContainer.SetBackgroundColor(ThemeUtilities.WindowColorGradient1);
            FindViewById<LinearLayout>(Resource.Id.personalize_view_divider).SetBackgroundColor(ThemeUtilities.OutlineColor1);
        }

        /// <summary>
        /// Every step sits inside the try, so any exception is reported and swallowed rather than
        /// passed back through the returned task.
        /// </summary>
        private async Task OnRibbonButtonClick(MainActivity mainActivity, View button, int? buttonId)
        {
            await Task.Delay(0);
            try
            {
                // A null buttonId makes .Value throw InvalidOperationException, which the catch
                // reports. The hamburger only resizes the panel and leaves the page, latch state
                // and selectedPageId untouched.
                if (buttonId.Value == HamburgerButtonId) //Hamburger Button
                {
                    ExpandOrContractLeftPanel();
                    return;
                }

                // The old page is captured before currentSettingsView is replaced, so it can be
                // unlatched and closed below.
                PersonalizeSettingsBase existingSelectedView = currentSettingsView;
                // The indexer throws KeyNotFoundException for an id without a button, and the
                // catch reports it.
                var selectedButton = ribbonButtonViewDictionary[buttonId.Value];
                if (selectedButton == null)
                {
                    return;
                }               

                // The old page's AssociatedRibbonButtonId finds which button to unlatch, then the
                // page gets its close callback before its view is removed.
                if (existingSelectedView != null)
                {
                    ribbonButtonViewDictionary[existingSelectedView.AssociatedRibbonButtonId].Latched = false;
                    existingSelectedView.OnViewClosed();
                }
                // The new button is latched before the old views are cleared. If building the new
                // page later throws, the container stays empty with the new button latched.
                selectedButton.Latched = true;
                LinearLayout viewContainer = FindViewById<LinearLayout>(Resource.Id.personalize_settings_right_container);
                viewContainer.RemoveAllViews();

                PersonalizeSettingsBase selectedView = null;
                // Each case builds a new page, so tapping the button of the open page rebuilds it
                // from scratch.
                switch (buttonId.Value)
                {
                    case RibbonButtonId_premium:
                        selectedView = new PersonalizePremiumSettings(this.MainActivity); break;
                    case RibbonButtonId_Icons:
                        selectedView = new PersonalizeIconsSettings(this.MainActivity); break;
                    case RibbonButtonId_Theme:
                        selectedView = new PersonalizeThemeSettings(this.MainActivity); break;
                    case RibbonButtonId_BackGround:
                        selectedView = new PersonalizeBackgroundSettings(this.MainActivity); break;
                    case RibbonButtonId_Desktop:
                        selectedView = new PersonalizeDesktopSettings(this.MainActivity); break;
                    case RibbonButtonId_StartPanel:
                        selectedView = new PersonalizeStartPanelSettings(this.MainActivity); break;
                    case RibbonButtonId_Taskbar:
                        selectedView = new PersonalizeTaskbarSettings(this.MainActivity); break;
                    case RibbonButtonId_Search:
                        selectedView = new PersonalizeSearchSettings(this.MainActivity); break;
                    case RibbonButtonId_Apps:
                        selectedView = new PersonalizeAppsSettings(this.MainActivity); break;
                    case RibbonButtonId_Windows:
                        selectedView = new PersonalizeWindowsSettings(this.MainActivity); break;
                    case RibbonButtonId_Keyboard:
                        selectedView = new PersonalizeKeyboardSettings(this.MainActivity); break;
                    case RibbonButtonId_Gestures:
                        selectedView = new PersonalizeGesturesSettings(this.MainActivity); break;                    
                    case RibbonButtonId_Launcher:
                        selectedView = new PersonalizeLauncherSettings(this.MainActivity); break;
                    case RibbonButtonId_Time:
                        selectedView = new PersonalizeTimeSettings(this.MainActivity); break;
                    case RibbonButtonId_notification:
                        selectedView = new PersonalizeNotificationsSettings(this.MainActivity); break;
                }

                // Recorded even when no view was built, so a later null input reopens this id.
                selectedPageId = buttonId;
                if (selectedView != null)
                {
                    // The page is told its own id before it is shown. It becomes
                    // currentSettingsView only once it is in the container.
                    selectedView.Initialize(buttonId.Value);
                    viewContainer.AddView(selectedView);
                    this.currentSettingsView = selectedView;
                }

                // Any page change also raises this window above the others.
                this.MainActivity.WindowsManager.BringWindowToFront(Shell);

            }
            catch (Exception e)
            {
                // The failing button id goes into the message so the report shows which page
                // failed.
                Utilities.SendEmailForBenignException(MainActivity,
                    e,
                    string.Format("PersonalizeView.OnRibbonButtonClick, buttonId={0}", buttonId));
            }
        }

        /// <summary>
        /// Toggles between a fixed ButtonSize width and WrapContent. From false, the first call
        /// sets ButtonSize and the next sets WrapContent. The LayoutParams object is read, changed
        /// and assigned back so the new width takes effect.
        /// </summary>
        private void ExpandOrContractLeftPanel()
        {
            leftPanelShrunk = !leftPanelShrunk;
            ViewGroup.LayoutParams layoutParams = leftContainer.LayoutParameters;
            int shrinkWidth = this.MainActivity.DeviceConstants.ButtonSize;
            layoutParams.Width = leftPanelShrunk ? shrinkWidth : LayoutParams.WrapContent;
            leftContainer.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Calls UpdateDynamicViewsVisibility with a null argument and discards its out value, then
        /// brings this window to the front.
        /// </summary>
        private void PersonalizeView_Click(object sender, EventArgs e)
        {
            Utilities.UpdateDynamicViewsVisibility(this.MainActivity, null, out bool _);
            this.MainActivity.WindowsManager.BringWindowToFront(this.Shell);
        }

        /// <summary>
        /// Must follow InitializeWindowAsync, because MainActivity is null before it and the
        /// unsubscribe would throw NullReferenceException. It also closes the open page so the page
        /// can run its own close step.
        /// </summary>
        public void OnViewClosed()
        {
            RegisterOrUnRegisterEvents(register: false);

            if (currentSettingsView != null)
            {
                currentSettingsView.OnViewClosed();
            }
        }

        /// <summary>
        /// The same method group is added and removed, so removal matches the delegate added during
        /// initialization.
        /// </summary>
        private void RegisterOrUnRegisterEvents(bool register)
        {
            if (register)
            {
                MainActivity.LauncherSettings.ThemeColorChanged += OnThemeColorChanged;
            }
            else
            {
                MainActivity.LauncherSettings.ThemeColorChanged -= OnThemeColorChanged;
            }
        }
    }
}
