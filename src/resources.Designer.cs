[assembly: global::Android.Runtime.ResourceDesignerAttribute("Com.TalmeRex.Launcher.WinX.Resource", IsApplication=true)]

#pragma warning disable 1591

namespace Com.TalmeRex.Launcher.WinX {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource

    {
        
        public partial class Animation
        {
            
            // aapt resource value: 0x7f010000
            public const int shake = 2130771968;
            
            // aapt resource value: 0x7f010001
            public const int slide_from_bottom = 2130771969;
            
            // aapt resource value: 0x7f010002
            public const int slide_to_bottom = 2130771970;
            
        }
        
        public partial class Array
        {
            
            // aapt resource value: 0x7f030000
            public const int folder_navigation_buttons_tool_tips = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int locales = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int searchEngines = 2130903042;
            
        }
        
        public partial class Attribute
        {
            
            // aapt resource value: 0x7f040000
            public const int buttonColor = 2130968576;
            
            // aapt resource value: 0x7f040001
            public const int buttonIcon = 2130968577;
            
            // aapt resource value: 0x7f040002
            public const int buttonLatched = 2130968578;
            
            // aapt resource value: 0x7f040003
            public const int buttonText = 2130968579;
            
            // aapt resource value: 0x7f040004
            public const int buttonTextSize = 2130968580;
            
            // aapt resource value: 0x7f040005
            public const int compound_button_icon = 2130968581;
            
            // aapt resource value: 0x7f040006
            public const int compound_button_text = 2130968582;
            
            // aapt resource value: 0x7f040007
            public const int compound_button_text_size = 2130968583;
            
            // aapt resource value: 0x7f040008
            public const int description = 2130968584;
            
            // aapt resource value: 0x7f040009
            public const int icon = 2130968585;
            
            // aapt resource value: 0x7f04000a
            public const int icon_size = 2130968586;
            
            // aapt resource value: 0x7f04000b
            public const int my_divider = 2130968587;
            
            // aapt resource value: 0x7f04000c
            public const int my_expanded = 2130968588;
            
            // aapt resource value: 0x7f04000d
            public const int my_iconSize = 2130968589;
            
            // aapt resource value: 0x7f04000e
            public const int my_text = 2130968590;
            
            // aapt resource value: 0x7f04000f
            public const int my_textSize = 2130968591;
            
            // aapt resource value: 0x7f040010
            public const int myDullTextColor = 2130968592;
            
            // aapt resource value: 0x7f040011
            public const int myDullTextContrastColor = 2130968593;
            
            // aapt resource value: 0x7f040012
            public const int myTextColor = 2130968594;
            
            // aapt resource value: 0x7f040013
            public const int myTextContrastColor = 2130968595;
            
            // aapt resource value: 0x7f040014
            public const int shortcut = 2130968596;
            
            // aapt resource value: 0x7f040015
            public const int SwitchIconText = 2130968597;
            
            // aapt resource value: 0x7f040016
            public const int SwitchText = 2130968598;
            
        }
        
        public partial class Color
        {
            
            // aapt resource value: 0x7f060000
            public const int dark_gray = 2131099648;
            
            // aapt resource value: 0x7f060001
            public const int divider_mask = 2131099649;
            
            // aapt resource value: 0x7f060002
            public const int gray = 2131099650;
            
            // aapt resource value: 0x7f060003
            public const int launcher_black = 2131099651;
            
            // aapt resource value: 0x7f060004
            public const int launcher_navbar_button_underlay = 2131099652;
            
            // aapt resource value: 0x7f060005
            public const int light_gray = 2131099653;
            
            // aapt resource value: 0x7f060006
            public const int material_grey_600 = 2131099654;
            
            // aapt resource value: 0x7f060007
            public const int pressed_dark = 2131099655;
            
            // aapt resource value: 0x7f060008
            public const int pressed_light = 2131099656;
            
            // aapt resource value: 0x7f060009
            public const int searchViewBackgroundDark = 2131099657;
            
            // aapt resource value: 0x7f06000a
            public const int searchViewBackgroundLight = 2131099658;
            
            // aapt resource value: 0x7f06000b
            public const int unpressed_dark = 2131099659;
            
            // aapt resource value: 0x7f06000c
            public const int unpressed_light = 2131099660;
            
        }
        
        public partial class Dimension
        {
            
            // aapt resource value: 0x7f070000
            public const int app_default_size = 2131165184;
            
            // aapt resource value: 0x7f070001
            public const int app_label_default_size = 2131165185;
            
            // aapt resource value: 0x7f070002
            public const int app_label_max_size = 2131165186;
            
            // aapt resource value: 0x7f070003
            public const int app_label_min_size = 2131165187;
            
            // aapt resource value: 0x7f070004
            public const int app_label_size_increment = 2131165188;
            
            // aapt resource value: 0x7f070005
            public const int app_max_size = 2131165189;
            
            // aapt resource value: 0x7f070006
            public const int app_min_size = 2131165190;
            
            // aapt resource value: 0x7f070007
            public const int app_size = 2131165191;
            
            // aapt resource value: 0x7f070008
            public const int app_size_increment = 2131165192;
            
            // aapt resource value: 0x7f070009
            public const int app_view_label_top_padding = 2131165193;
            
            // aapt resource value: 0x7f07000a
            public const int button_size = 2131165194;
            
            // aapt resource value: 0x7f07000b
            public const int calendar_default_height = 2131165195;
            
            // aapt resource value: 0x7f07000c
            public const int calendar_default_width = 2131165196;
            
            // aapt resource value: 0x7f07000d
            public const int calendar_MinWidth = 2131165197;
            
            // aapt resource value: 0x7f07000e
            public const int control_margin = 2131165198;
            
            // aapt resource value: 0x7f07000f
            public const int date_default_height = 2131165199;
            
            // aapt resource value: 0x7f070010
            public const int date_default_width = 2131165200;
            
            // aapt resource value: 0x7f070011
            public const int date_MinHeight = 2131165201;
            
            // aapt resource value: 0x7f070012
            public const int default_size = 2131165202;
            
            // aapt resource value: 0x7f070013
            public const int distance_threshold_for_app_motion = 2131165203;
            
            // aapt resource value: 0x7f070014
            public const int divider_thickness = 2131165204;
            
            // aapt resource value: 0x7f070015
            public const int dynamicLabelPaddingInDp = 2131165205;
            
            // aapt resource value: 0x7f070016
            public const int extra_wide_margin = 2131165206;
            
            // aapt resource value: 0x7f070017
            public const int large_text_size = 2131165207;
            
            // aapt resource value: 0x7f070018
            public const int larger_size = 2131165208;
            
            // aapt resource value: 0x7f070019
            public const int medium_margin = 2131165209;
            
            // aapt resource value: 0x7f07001a
            public const int medium_text_size = 2131165210;
            
            // aapt resource value: 0x7f07001b
            public const int min_distance = 2131165211;
            
            // aapt resource value: 0x7f07001c
            public const int min_size = 2131165212;
            
            // aapt resource value: 0x7f07001d
            public const int narrow_radius = 2131165213;
            
            // aapt resource value: 0x7f07001e
            public const int resize_step = 2131165214;
            
            // aapt resource value: 0x7f07001f
            public const int search_view_default_width = 2131165215;
            
            // aapt resource value: 0x7f070020
            public const int side_margin = 2131165216;
            
            // aapt resource value: 0x7f070021
            public const int small_text_size = 2131165217;
            
            // aapt resource value: 0x7f070022
            public const int start_height = 2131165218;
            
            // aapt resource value: 0x7f070023
            public const int start_width = 2131165219;
            
            // aapt resource value: 0x7f070024
            public const int text_size = 2131165220;
            
            // aapt resource value: 0x7f070025
            public const int thumbnail_image_height = 2131165221;
            
            // aapt resource value: 0x7f070026
            public const int thumbnail_image_width = 2131165222;
            
            // aapt resource value: 0x7f070027
            public const int thumbnail_palatte_size = 2131165223;
            
            // aapt resource value: 0x7f070028
            public const int tile_control_tile_height = 2131165224;
            
            // aapt resource value: 0x7f070029
            public const int tile_control_tile_width = 2131165225;
            
            // aapt resource value: 0x7f07002a
            public const int tiny_margin = 2131165226;
            
            // aapt resource value: 0x7f07002b
            public const int tiny_text_size = 2131165227;
            
            // aapt resource value: 0x7f07002c
            public const int wide_margin = 2131165228;
            
            // aapt resource value: 0x7f07002d
            public const int wide_radius = 2131165229;
            
            // aapt resource value: 0x7f07002e
            public const int widget_view_default_height = 2131165230;
            
            // aapt resource value: 0x7f07002f
            public const int window_thickness = 2131165231;
            
            // aapt resource value: 0x7f070030
            public const int xx_wide_margin = 2131165232;
            
        }
        
        public partial class Drawable
        {
            
            // aapt resource value: 0x7f080000
            public const int borderless_button = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int button_style = 2131230721;
            
            // aapt resource value: 0x7f080002
            public const int buttonshape = 2131230722;
            
            // aapt resource value: 0x7f080003
            public const int ic_recycle_bin_files = 2131230723;
            
            // aapt resource value: 0x7f080004
            public const int ic_recycle_bin_files_empty = 2131230724;
            
            // aapt resource value: 0x7f080005
            public const int no_border_background = 2131230725;
            
            // aapt resource value: 0x7f080006
            public const int outline1dp = 2131230726;
            
            // aapt resource value: 0x7f080007
            public const int OutlineRoundedRectangleForPopup = 2131230727;
            
            // aapt resource value: 0x7f080008
            public const int recycle_bin_empty_with_bg = 2131230728;
            
            // aapt resource value: 0x7f080009
            public const int recycle_bin_full_with_bg = 2131230729;
            
            // aapt resource value: 0x7f08000a
            public const int ribbon_button_background = 2131230730;
            
            // aapt resource value: 0x7f08000b
            public const int this_pc_icon_white = 2131230731;
            
            // aapt resource value: 0x7f08000c
            public const int this_pc_thumb = 2131230732;
            
            // aapt resource value: 0x7f08000d
            public const int TileBackground = 2131230733;
            
            // aapt resource value: 0x7f08000e
            public const int user_avtar = 2131230734;
            
            // aapt resource value: 0x7f08009d
            public const int wallpaper_1 = 2131230877;
            
            // aapt resource value: 0x7f08009e
            public const int wallpaper_1_thumb = 2131230878;
            
            // aapt resource value: 0x7f08009f
            public const int wallpaper_2 = 2131230879;
            
            // aapt resource value: 0x7f0800a0
            public const int wallpaper_2_thumb = 2131230880;
            
            // aapt resource value: 0x7f0800a1
            public const int wallpaper_3 = 2131230881;
            
            // aapt resource value: 0x7f0800a2
            public const int wallpaper_3_thumb = 2131230882;
            
        }
        
        public partial class Id
        {
            
            // aapt resource value: 0x7f0a0000
            public const int action_add_shortcut = 2131361792;
            
            // aapt resource value: 0x7f0a0001
            public const int action_add_widget = 2131361793;
            
            // aapt resource value: 0x7f0a0002
            public const int action_create_folder = 2131361794;
            
            // aapt resource value: 0x7f0a0003
            public const int action_hide_taskbar = 2131361795;
            
            // aapt resource value: 0x7f0a0004
            public const int action_paste_file = 2131361796;
            
            // aapt resource value: 0x7f0a0005
            public const int action_personalize = 2131361797;
            
            // aapt resource value: 0x7f0a0006
            public const int action_show_taskbar = 2131361798;
            
            // aapt resource value: 0x7f0a0007
            public const int add_quickActions_layout = 2131361799;
            
            // aapt resource value: 0x7f0a0008
            public const int addQuickActionsButton = 2131361800;
            
            // aapt resource value: 0x7f0a0009
            public const int addShortcutThisPCButton = 2131361801;
            
            // aapt resource value: 0x7f0a000a
            public const int airplaneModeButton = 2131361802;
            
            // aapt resource value: 0x7f0a000b
            public const int allPaymentsLoadingProgress = 2131361803;
            
            // aapt resource value: 0x7f0a000c
            public const int altitudeView = 2131361804;
            
            // aapt resource value: 0x7f0a000d
            public const int appClearButton = 2131361805;
            
            // aapt resource value: 0x7f0a000e
            public const int appControlLayout = 2131361806;
            
            // aapt resource value: 0x7f0a000f
            public const int appIconPackCustomizationsListLayout = 2131361807;
            
            // aapt resource value: 0x7f0a0010
            public const int appIconRadioButton = 2131361808;
            
            // aapt resource value: 0x7f0a0011
            public const int appInfoLayout = 2131361809;
            
            // aapt resource value: 0x7f0a0012
            public const int appLabelCustomizationsListLayout = 2131361810;
            
            // aapt resource value: 0x7f0a0013
            public const int appListLabelTextView = 2131361811;
            
            // aapt resource value: 0x7f0a0014
            public const int appNotificationsContainer = 2131361812;
            
            // aapt resource value: 0x7f0a0015
            public const int AppsNotificationsSettings = 2131361813;
            
            // aapt resource value: 0x7f0a0016
            public const int appsWithMatchLayout = 2131361814;
            
            // aapt resource value: 0x7f0a0017
            public const int appText = 2131361815;
            
            // aapt resource value: 0x7f0a0018
            public const int appTilesLayout = 2131361816;
            
            // aapt resource value: 0x7f0a0019
            public const int arg_menuIcon = 2131361817;
            
            // aapt resource value: 0x7f0a001a
            public const int arg_menuLabel = 2131361818;
            
            // aapt resource value: 0x7f0a001b
            public const int arg_menuView = 2131361819;
            
            // aapt resource value: 0x7f0a001c
            public const int arg_selectorLayout = 2131361820;
            
            // aapt resource value: 0x7f0a001d
            public const int arg_thumbnailImage = 2131361821;
            
            // aapt resource value: 0x7f0a001e
            public const int arg_volumeBar = 2131361822;
            
            // aapt resource value: 0x7f0a001f
            public const int arg_volumeIcon = 2131361823;
            
            // aapt resource value: 0x7f0a0020
            public const int arg_volumeLabel = 2131361824;
            
            // aapt resource value: 0x7f0a0021
            public const int arg_windowPegIcon = 2131361825;
            
            // aapt resource value: 0x7f0a0022
            public const int autoBrightnessOnOffSwitch = 2131361826;
            
            // aapt resource value: 0x7f0a0023
            public const int background = 2131361827;
            
            // aapt resource value: 0x7f0a0024
            public const int backupLauncherSettingsButton = 2131361828;
            
            // aapt resource value: 0x7f0a0025
            public const int backupProgressBar = 2131361829;
            
            // aapt resource value: 0x7f0a0026
            public const int badgeIconView = 2131361830;
            
            // aapt resource value: 0x7f0a0027
            public const int badgeTextView = 2131361831;
            
            // aapt resource value: 0x7f0a0028
            public const int batteryButton = 2131361832;
            
            // aapt resource value: 0x7f0a0029
            public const int batteryIconUpdate = 2131361833;
            
            // aapt resource value: 0x7f0a002a
            public const int batteryPercentIcon = 2131361834;
            
            // aapt resource value: 0x7f0a002b
            public const int batteryPercentView = 2131361835;
            
            // aapt resource value: 0x7f0a002c
            public const int batteryTextUpdate = 2131361836;
            
            // aapt resource value: 0x7f0a002d
            public const int batteryView = 2131361837;
            
            // aapt resource value: 0x7f0a002e
            public const int bigIconContainer = 2131361838;
            
            // aapt resource value: 0x7f0a002f
            public const int bluetoothButton = 2131361839;
            
            // aapt resource value: 0x7f0a0030
            public const int bottomView = 2131361840;
            
            // aapt resource value: 0x7f0a0031
            public const int brad_crum_container = 2131361841;
            
            // aapt resource value: 0x7f0a0032
            public const int breadCrumContainer = 2131361842;
            
            // aapt resource value: 0x7f0a0033
            public const int breadCrumScrollView = 2131361843;
            
            // aapt resource value: 0x7f0a0034
            public const int breadCrumSegmentText = 2131361844;
            
            // aapt resource value: 0x7f0a0035
            public const int breadCrumThisPC = 2131361845;
            
            // aapt resource value: 0x7f0a0036
            public const int brightnessBar = 2131361846;
            
            // aapt resource value: 0x7f0a0037
            public const int brightnessBarContainer = 2131361847;
            
            // aapt resource value: 0x7f0a0038
            public const int brightnessButton = 2131361848;
            
            // aapt resource value: 0x7f0a0039
            public const int brightnessPercentageTextView = 2131361849;
            
            // aapt resource value: 0x7f0a003a
            public const int btnVoiceSearch = 2131361850;
            
            // aapt resource value: 0x7f0a003b
            public const int button_cancel = 2131361851;
            
            // aapt resource value: 0x7f0a003c
            public const int button_remove_from_desktop = 2131361852;
            
            // aapt resource value: 0x7f0a003d
            public const int button_text = 2131361853;
            
            // aapt resource value: 0x7f0a003e
            public const int buttonCloseSearch = 2131361854;
            
            // aapt resource value: 0x7f0a003f
            public const int CalendarResizeButton = 2131361855;
            
            // aapt resource value: 0x7f0a0040
            public const int calendarText = 2131361856;
            
            // aapt resource value: 0x7f0a0041
            public const int cancel_button = 2131361857;
            
            // aapt resource value: 0x7f0a0042
            public const int cancelButton = 2131361858;
            
            // aapt resource value: 0x7f0a0043
            public const int cellSignalButton = 2131361859;
            
            // aapt resource value: 0x7f0a0044
            public const int cellSignalView = 2131361860;
            
            // aapt resource value: 0x7f0a0045
            public const int changeColorButton = 2131361861;
            
            // aapt resource value: 0x7f0a0046
            public const int changeIconInfoTextView = 2131361862;
            
            // aapt resource value: 0x7f0a0047
            public const int changeLauncher_menuItem = 2131361863;
            
            // aapt resource value: 0x7f0a0048
            public const int chargingView = 2131361864;
            
            // aapt resource value: 0x7f0a0049
            public const int checkBox = 2131361865;
            
            // aapt resource value: 0x7f0a004a
            public const int clearAllNotificationsButton = 2131361866;
            
            // aapt resource value: 0x7f0a004b
            public const int clockWidget = 2131361867;
            
            // aapt resource value: 0x7f0a004c
            public const int close_end_icon = 2131361868;
            
            // aapt resource value: 0x7f0a004d
            public const int closeButton = 2131361869;
            
            // aapt resource value: 0x7f0a004e
            public const int closeWindowsOnHomeButtonPressSwitch = 2131361870;
            
            // aapt resource value: 0x7f0a004f
            public const int collapseExpandButton = 2131361871;
            
            // aapt resource value: 0x7f0a0050
            public const int color = 2131361872;
            
            // aapt resource value: 0x7f0a0051
            public const int colorPickerBlueCurr = 2131361873;
            
            // aapt resource value: 0x7f0a0052
            public const int colorPickerCancelButton = 2131361874;
            
            // aapt resource value: 0x7f0a0053
            public const int colorPickerControlView = 2131361875;
            
            // aapt resource value: 0x7f0a0054
            public const int colorPickerDialogBackground = 2131361876;
            
            // aapt resource value: 0x7f0a0055
            public const int colorPickerDoneButton = 2131361877;
            
            // aapt resource value: 0x7f0a0056
            public const int colorPickerGreenCurr = 2131361878;
            
            // aapt resource value: 0x7f0a0057
            public const int colorPickerMainPalette = 2131361879;
            
            // aapt resource value: 0x7f0a0058
            public const int colorPickerRedCurr = 2131361880;
            
            // aapt resource value: 0x7f0a0059
            public const int colorSchemeRadioDarkMode = 2131361881;
            
            // aapt resource value: 0x7f0a005a
            public const int colorSchemeRadioLightMode = 2131361882;
            
            // aapt resource value: 0x7f0a005b
            public const int colorSchemeRadioSystemMode = 2131361883;
            
            // aapt resource value: 0x7f0a005c
            public const int colorSettingHeaderText = 2131361884;
            
            // aapt resource value: 0x7f0a005d
            public const int colorSettingIconPalette = 2131361885;
            
            // aapt resource value: 0x7f0a005e
            public const int colorSettingSelectedColorPalette = 2131361886;
            
            // aapt resource value: 0x7f0a005f
            public const int colorSettingsLayout = 2131361887;
            
            // aapt resource value: 0x7f0a0060
            public const int compoundButtonContainer = 2131361888;
            
            // aapt resource value: 0x7f0a0061
            public const int compoundButtonControlDragIndicator = 2131361889;
            
            // aapt resource value: 0x7f0a0062
            public const int CompoundButtonControlIconTextView = 2131361890;
            
            // aapt resource value: 0x7f0a0063
            public const int CompoundButtonControlRoot = 2131361891;
            
            // aapt resource value: 0x7f0a0064
            public const int compoundButtonControlRootLayout = 2131361892;
            
            // aapt resource value: 0x7f0a0065
            public const int CompoundButtonControlTextView = 2131361893;
            
            // aapt resource value: 0x7f0a0066
            public const int compressExpandButton = 2131361894;
            
            // aapt resource value: 0x7f0a0067
            public const int confirmation_dialog_container = 2131361895;
            
            // aapt resource value: 0x7f0a0068
            public const int container = 2131361896;
            
            // aapt resource value: 0x7f0a0069
            public const int containerLinearLayout = 2131361897;
            
            // aapt resource value: 0x7f0a006a
            public const int contentRemoteViewContainer = 2131361898;
            
            // aapt resource value: 0x7f0a006b
            public const int controlColorPickerBlueSlider = 2131361899;
            
            // aapt resource value: 0x7f0a006c
            public const int controlColorPickerCustomColorCode = 2131361900;
            
            // aapt resource value: 0x7f0a006d
            public const int controlColorPickerGreenSlider = 2131361901;
            
            // aapt resource value: 0x7f0a006e
            public const int controlColorPickerRedSlider = 2131361902;
            
            // aapt resource value: 0x7f0a006f
            public const int controlColorPickerUserPalette = 2131361903;
            
            // aapt resource value: 0x7f0a0070
            public const int copy_control_sub_menu = 2131361904;
            
            // aapt resource value: 0x7f0a0071
            public const int cortanaButton = 2131361905;
            
            // aapt resource value: 0x7f0a0072
            public const int cortanaView = 2131361906;
            
            // aapt resource value: 0x7f0a0073
            public const int create_desktop_shortcut_control_sub_menu = 2131361907;
            
            // aapt resource value: 0x7f0a0074
            public const int create_live_tile_control_sub_menu = 2131361908;
            
            // aapt resource value: 0x7f0a0075
            public const int create_shortcut_control_sub_menu = 2131361909;
            
            // aapt resource value: 0x7f0a0076
            public const int createCustomExt = 2131361910;
            
            // aapt resource value: 0x7f0a0077
            public const int createNewExcelFileMenuItem = 2131361911;
            
            // aapt resource value: 0x7f0a0078
            public const int createNewFolderMenuItem = 2131361912;
            
            // aapt resource value: 0x7f0a0079
            public const int createNewPowerpointFileMenuItem = 2131361913;
            
            // aapt resource value: 0x7f0a007a
            public const int createNewTextFileMenuItem = 2131361914;
            
            // aapt resource value: 0x7f0a007b
            public const int createNewWordFileMenuItem = 2131361915;
            
            // aapt resource value: 0x7f0a007c
            public const int customizedIconPacksAppManageHeaderLayout = 2131361916;
            
            // aapt resource value: 0x7f0a007d
            public const int customizedIconPacksAppNotFoundMessageTextView = 2131361917;
            
            // aapt resource value: 0x7f0a007e
            public const int customizedLabelsAppManageHeaderLayout = 2131361918;
            
            // aapt resource value: 0x7f0a007f
            public const int customizedLabelsAppNotFoundMessageTextView = 2131361919;
            
            // aapt resource value: 0x7f0a0080
            public const int cut_control_sub_menu = 2131361920;
            
            // aapt resource value: 0x7f0a0081
            public const int darkAppLabelsSwitch = 2131361921;
            
            // aapt resource value: 0x7f0a0082
            public const int dateAndTimeButton = 2131361922;
            
            // aapt resource value: 0x7f0a0083
            public const int dateAndTimeView = 2131361923;
            
            // aapt resource value: 0x7f0a0084
            public const int dateTimeLayoutBack = 2131361924;
            
            // aapt resource value: 0x7f0a0085
            public const int DateTimeViewCurrentDateTextView = 2131361925;
            
            // aapt resource value: 0x7f0a0086
            public const int decreaseIconLabelSizeButton = 2131361926;
            
            // aapt resource value: 0x7f0a0087
            public const int decreaseIconSizeButton = 2131361927;
            
            // aapt resource value: 0x7f0a0088
            public const int Delete = 2131361928;
            
            // aapt resource value: 0x7f0a0089
            public const int delete_control_sub_menu = 2131361929;
            
            // aapt resource value: 0x7f0a008a
            public const int desktop_page_strip = 2131361930;
            
            // aapt resource value: 0x7f0a008b
            public const int desktopPager = 2131361931;
            
            // aapt resource value: 0x7f0a008c
            public const int desktopView = 2131361932;
            
            // aapt resource value: 0x7f0a008d
            public const int dialog_header_description = 2131361933;
            
            // aapt resource value: 0x7f0a008e
            public const int dialog_header_title = 2131361934;
            
            // aapt resource value: 0x7f0a008f
            public const int displayDaysInYearViewSwitch = 2131361935;
            
            // aapt resource value: 0x7f0a0090
            public const int divider_line = 2131361936;
            
            // aapt resource value: 0x7f0a0091
            public const int dnd_menuItem = 2131361937;
            
            // aapt resource value: 0x7f0a0092
            public const int doneEditingQuickActionsButton = 2131361938;
            
            // aapt resource value: 0x7f0a0093
            public const int doNotDisturbSwitch = 2131361939;
            
            // aapt resource value: 0x7f0a0094
            public const int Edit = 2131361940;
            
            // aapt resource value: 0x7f0a0095
            public const int Edit_Shortcut_Menu = 2131361941;
            
            // aapt resource value: 0x7f0a0096
            public const int EditName = 2131361942;
            
            // aapt resource value: 0x7f0a0097
            public const int editQuickActionsButton = 2131361943;
            
            // aapt resource value: 0x7f0a0098
            public const int editText = 2131361944;
            
            // aapt resource value: 0x7f0a0099
            public const int empty_folder_message = 2131361945;
            
            // aapt resource value: 0x7f0a009a
            public const int enable_fingerprint_protection_switch = 2131361946;
            
            // aapt resource value: 0x7f0a009b
            public const int enableDoubleClickSwitch = 2131361947;
            
            // aapt resource value: 0x7f0a009c
            public const int enableGesturesSwitch = 2131361948;
            
            // aapt resource value: 0x7f0a009d
            public const int expandableControl = 2131361949;
            
            // aapt resource value: 0x7f0a009e
            public const int expandableListView = 2131361950;
            
            // aapt resource value: 0x7f0a009f
            public const int expandContractButton = 2131361951;
            
            // aapt resource value: 0x7f0a00a0
            public const int extraSearchOptions = 2131361952;
            
            // aapt resource value: 0x7f0a00a1
            public const int file_explorer_date = 2131361953;
            
            // aapt resource value: 0x7f0a00a2
            public const int file_explorer_size = 2131361954;
            
            // aapt resource value: 0x7f0a00a3
            public const int file_view_footer_buttons_container = 2131361955;
            
            // aapt resource value: 0x7f0a00a4
            public const int file_view_footer_container = 2131361956;
            
            // aapt resource value: 0x7f0a00a5
            public const int file_view_footer_select_all_button = 2131361957;
            
            // aapt resource value: 0x7f0a00a6
            public const int file_view_footer_text_box = 2131361958;
            
            // aapt resource value: 0x7f0a00a7
            public const int file_view_footer_unselect_all_button = 2131361959;
            
            // aapt resource value: 0x7f0a00a8
            public const int file_view_header = 2131361960;
            
            // aapt resource value: 0x7f0a00a9
            public const int file_view_header_icon_buttons = 2131361961;
            
            // aapt resource value: 0x7f0a00aa
            public const int file_view_list_header_date_section = 2131361962;
            
            // aapt resource value: 0x7f0a00ab
            public const int file_view_list_header_date_section_sort_buton = 2131361963;
            
            // aapt resource value: 0x7f0a00ac
            public const int file_view_list_header_header_check_box = 2131361964;
            
            // aapt resource value: 0x7f0a00ad
            public const int file_view_list_header_name_section = 2131361965;
            
            // aapt resource value: 0x7f0a00ae
            public const int file_view_list_header_name_section_sort_buton = 2131361966;
            
            // aapt resource value: 0x7f0a00af
            public const int file_view_list_header_size_section = 2131361967;
            
            // aapt resource value: 0x7f0a00b0
            public const int file_view_list_header_size_section_sort_buton = 2131361968;
            
            // aapt resource value: 0x7f0a00b1
            public const int file_view_ribbon_container = 2131361969;
            
            // aapt resource value: 0x7f0a00b2
            public const int folder_view_bottom_border = 2131361970;
            
            // aapt resource value: 0x7f0a00b3
            public const int folder_view_left_border = 2131361971;
            
            // aapt resource value: 0x7f0a00b4
            public const int folder_view_list_header = 2131361972;
            
            // aapt resource value: 0x7f0a00b5
            public const int folder_view_right_border = 2131361973;
            
            // aapt resource value: 0x7f0a00b6
            public const int folder_view_top_border = 2131361974;
            
            // aapt resource value: 0x7f0a00b7
            public const int folderSecurityDemoAppControl = 2131361975;
            
            // aapt resource value: 0x7f0a00b8
            public const int generalBackground = 2131361976;
            
            // aapt resource value: 0x7f0a00b9
            public const int gridXCellCountBar = 2131361977;
            
            // aapt resource value: 0x7f0a00ba
            public const int gridXCellCountTitle = 2131361978;
            
            // aapt resource value: 0x7f0a00bb
            public const int gridYCellCountBar = 2131361979;
            
            // aapt resource value: 0x7f0a00bc
            public const int gridYCellCountTitle = 2131361980;
            
            // aapt resource value: 0x7f0a00bd
            public const int headerBar = 2131361981;
            
            // aapt resource value: 0x7f0a00be
            public const int helpButton = 2131361982;
            
            // aapt resource value: 0x7f0a00bf
            public const int helpKeyboardSettingControl = 2131361983;
            
            // aapt resource value: 0x7f0a00c0
            public const int hidden_appsList = 2131361984;
            
            // aapt resource value: 0x7f0a00c1
            public const int hiddenApps = 2131361985;
            
            // aapt resource value: 0x7f0a00c2
            public const int hideWhenNoNotificationSwitch = 2131361986;
            
            // aapt resource value: 0x7f0a00c3
            public const int highlightWeekendColumnsSwitch = 2131361987;
            
            // aapt resource value: 0x7f0a00c4
            public const int homeButton = 2131361988;
            
            // aapt resource value: 0x7f0a00c5
            public const int ic_Icon = 2131361989;
            
            // aapt resource value: 0x7f0a00c6
            public const int icon = 2131361990;
            
            // aapt resource value: 0x7f0a00c7
            public const int icon_change_options_group = 2131361991;
            
            // aapt resource value: 0x7f0a00c8
            public const int icon_packs_radio_group = 2131361992;
            
            // aapt resource value: 0x7f0a00c9
            public const int iconChangeControl = 2131361993;
            
            // aapt resource value: 0x7f0a00ca
            public const int iconChangePage = 2131361994;
            
            // aapt resource value: 0x7f0a00cb
            public const int iconLabelSizeTextView = 2131361995;
            
            // aapt resource value: 0x7f0a00cc
            public const int iconPackIconChangeConfigContainer = 2131361996;
            
            // aapt resource value: 0x7f0a00cd
            public const int iconPackIconRadioButton = 2131361997;
            
            // aapt resource value: 0x7f0a00ce
            public const int iconPackListLoadingProgress = 2131361998;
            
            // aapt resource value: 0x7f0a00cf
            public const int iconPacks_resetAll = 2131361999;
            
            // aapt resource value: 0x7f0a00d0
            public const int iconPacks_selectAll = 2131362000;
            
            // aapt resource value: 0x7f0a00d1
            public const int iconPacks_unselectAll = 2131362001;
            
            // aapt resource value: 0x7f0a00d2
            public const int iconSizeTextView = 2131362002;
            
            // aapt resource value: 0x7f0a00d3
            public const int iconView = 2131362003;
            
            // aapt resource value: 0x7f0a00d4
            public const int increaseIconLabelSizeButton = 2131362004;
            
            // aapt resource value: 0x7f0a00d5
            public const int increaseIconSizeButton = 2131362005;
            
            // aapt resource value: 0x7f0a00d6
            public const int innerLayout = 2131362006;
            
            // aapt resource value: 0x7f0a00d7
            public const int item_rename = 2131362007;
            
            // aapt resource value: 0x7f0a00d8
            public const int keyboardMouseDemoAppControl = 2131362008;
            
            // aapt resource value: 0x7f0a00d9
            public const int labels_resetAll = 2131362009;
            
            // aapt resource value: 0x7f0a00da
            public const int labels_selectAll = 2131362010;
            
            // aapt resource value: 0x7f0a00db
            public const int labels_unselectAll = 2131362011;
            
            // aapt resource value: 0x7f0a00dc
            public const int labelTextView = 2131362012;
            
            // aapt resource value: 0x7f0a00dd
            public const int languageSettingsControl = 2131362013;
            
            // aapt resource value: 0x7f0a00de
            public const int languageSettingsControlLayout = 2131362014;
            
            // aapt resource value: 0x7f0a00df
            public const int latitudeView = 2131362015;
            
            // aapt resource value: 0x7f0a00e0
            public const int Launch = 2131362016;
            
            // aapt resource value: 0x7f0a00e1
            public const int launch_iconpack_settings_button = 2131362017;
            
            // aapt resource value: 0x7f0a00e2
            public const int leftSideView = 2131362018;
            
            // aapt resource value: 0x7f0a00e3
            public const int listenToNotificationsSwitch = 2131362019;
            
            // aapt resource value: 0x7f0a00e4
            public const int locationProgress = 2131362020;
            
            // aapt resource value: 0x7f0a00e5
            public const int locationProgressTextView = 2131362021;
            
            // aapt resource value: 0x7f0a00e6
            public const int lockDevice_menuItem = 2131362022;
            
            // aapt resource value: 0x7f0a00e7
            public const int lockDeviceOnDoubleTapSwitch = 2131362023;
            
            // aapt resource value: 0x7f0a00e8
            public const int longitudeView = 2131362024;
            
            // aapt resource value: 0x7f0a00e9
            public const int low_warning_label = 2131362025;
            
            // aapt resource value: 0x7f0a00ea
            public const int main_layout = 2131362026;
            
            // aapt resource value: 0x7f0a00eb
            public const int makeMeAdminSwitch = 2131362027;
            
            // aapt resource value: 0x7f0a00ec
            public const int makeMondayStartOfTheWeekSwitch = 2131362028;
            
            // aapt resource value: 0x7f0a00ed
            public const int manageSubscriptionsButton = 2131362029;
            
            // aapt resource value: 0x7f0a00ee
            public const int memory_container = 2131362030;
            
            // aapt resource value: 0x7f0a00ef
            public const int memory_control_layout = 2131362031;
            
            // aapt resource value: 0x7f0a00f0
            public const int memoryConsumptionProgress = 2131362032;
            
            // aapt resource value: 0x7f0a00f1
            public const int memoryImage = 2131362033;
            
            // aapt resource value: 0x7f0a00f2
            public const int memoryTitle = 2131362034;
            
            // aapt resource value: 0x7f0a00f3
            public const int memoryUsageInfo = 2131362035;
            
            // aapt resource value: 0x7f0a00f4
            public const int menu_folder_security_add = 2131362036;
            
            // aapt resource value: 0x7f0a00f5
            public const int menu_folder_security_remove = 2131362037;
            
            // aapt resource value: 0x7f0a00f6
            public const int menu_item_cut = 2131362038;
            
            // aapt resource value: 0x7f0a00f7
            public const int menu_item_open = 2131362039;
            
            // aapt resource value: 0x7f0a00f8
            public const int menu_item_permissions = 2131362040;
            
            // aapt resource value: 0x7f0a00f9
            public const int menu_item_properties = 2131362041;
            
            // aapt resource value: 0x7f0a00fa
            public const int menu_item_put_in_folder = 2131362042;
            
            // aapt resource value: 0x7f0a00fb
            public const int menu_item_remove_from_directory = 2131362043;
            
            // aapt resource value: 0x7f0a00fc
            public const int menu_item_run = 2131362044;
            
            // aapt resource value: 0x7f0a00fd
            public const int menu_item_tile = 2131362045;
            
            // aapt resource value: 0x7f0a00fe
            public const int menu_pincontrol_appinfo = 2131362046;
            
            // aapt resource value: 0x7f0a00ff
            public const int menu_pincontrol_openapp = 2131362047;
            
            // aapt resource value: 0x7f0a0100
            public const int menu_pincontrol_shareApk = 2131362048;
            
            // aapt resource value: 0x7f0a0101
            public const int menu_pincontrol_uninstallapp = 2131362049;
            
            // aapt resource value: 0x7f0a0102
            public const int menu_start_unpin = 2131362050;
            
            // aapt resource value: 0x7f0a0103
            public const int menuAddToDesktop = 2131362051;
            
            // aapt resource value: 0x7f0a0104
            public const int menuAppInfo = 2131362052;
            
            // aapt resource value: 0x7f0a0105
            public const int menuChangeIcon = 2131362053;
            
            // aapt resource value: 0x7f0a0106
            public const int menuClose = 2131362054;
            
            // aapt resource value: 0x7f0a0107
            public const int menuHideApp = 2131362055;
            
            // aapt resource value: 0x7f0a0108
            public const int menuLocateApp = 2131362056;
            
            // aapt resource value: 0x7f0a0109
            public const int menuPintoBottomPanel = 2131362057;
            
            // aapt resource value: 0x7f0a010a
            public const int menuPintoTile = 2131362058;
            
            // aapt resource value: 0x7f0a010b
            public const int menuRename = 2131362059;
            
            // aapt resource value: 0x7f0a010c
            public const int menuShare = 2131362060;
            
            // aapt resource value: 0x7f0a010d
            public const int menuUninstall = 2131362061;
            
            // aapt resource value: 0x7f0a010e
            public const int middleListViewLayout = 2131362062;
            
            // aapt resource value: 0x7f0a010f
            public const int minimizeButton = 2131362063;
            
            // aapt resource value: 0x7f0a0110
            public const int Move_left_menu = 2131362064;
            
            // aapt resource value: 0x7f0a0111
            public const int moveAppLabelOnReorientationSwitch = 2131362065;
            
            // aapt resource value: 0x7f0a0112
            public const int MoveToNextDesktop = 2131362066;
            
            // aapt resource value: 0x7f0a0113
            public const int MoveToPreviousDesktop = 2131362067;
            
            // aapt resource value: 0x7f0a0114
            public const int MoveToSecureFolder = 2131362068;
            
            // aapt resource value: 0x7f0a0115
            public const int moveWindowsFreelySwitch = 2131362069;
            
            // aapt resource value: 0x7f0a0116
            public const int networkListHeadingTextView = 2131362070;
            
            // aapt resource value: 0x7f0a0117
            public const int neutral_action = 2131362071;
            
            // aapt resource value: 0x7f0a0118
            public const int newWidgetDynamicView = 2131362072;
            
            // aapt resource value: 0x7f0a0119
            public const int normalRadioButton = 2131362073;
            
            // aapt resource value: 0x7f0a011a
            public const int notificationActionIcon = 2131362074;
            
            // aapt resource value: 0x7f0a011b
            public const int notificationActionText = 2131362075;
            
            // aapt resource value: 0x7f0a011c
            public const int notificationEmptyMessage = 2131362076;
            
            // aapt resource value: 0x7f0a011d
            public const int notificationItemActionButtonsContainer = 2131362077;
            
            // aapt resource value: 0x7f0a011e
            public const int notificationItemAppIcon = 2131362078;
            
            // aapt resource value: 0x7f0a011f
            public const int notificationItemAppName = 2131362079;
            
            // aapt resource value: 0x7f0a0120
            public const int notificationItemBadgeCount = 2131362080;
            
            // aapt resource value: 0x7f0a0121
            public const int notificationItemBadgeCountContainer = 2131362081;
            
            // aapt resource value: 0x7f0a0122
            public const int notificationItemCloseIcon = 2131362082;
            
            // aapt resource value: 0x7f0a0123
            public const int notificationItemContent = 2131362083;
            
            // aapt resource value: 0x7f0a0124
            public const int notificationItemHeader = 2131362084;
            
            // aapt resource value: 0x7f0a0125
            public const int NotificationItemIconTextView = 2131362085;
            
            // aapt resource value: 0x7f0a0126
            public const int notificationItemLargeBitmapContainer = 2131362086;
            
            // aapt resource value: 0x7f0a0127
            public const int notificationItemProgressBar = 2131362087;
            
            // aapt resource value: 0x7f0a0128
            public const int notificationItemRemoteViewContainer = 2131362088;
            
            // aapt resource value: 0x7f0a0129
            public const int notificationItemTime = 2131362089;
            
            // aapt resource value: 0x7f0a012a
            public const int notificationsContainer = 2131362090;
            
            // aapt resource value: 0x7f0a012b
            public const int notificationSettingsButton = 2131362091;
            
            // aapt resource value: 0x7f0a012c
            public const int notificationsList = 2131362092;
            
            // aapt resource value: 0x7f0a012d
            public const int notificationTime = 2131362093;
            
            // aapt resource value: 0x7f0a012e
            public const int okay_button = 2131362094;
            
            // aapt resource value: 0x7f0a012f
            public const int okButton = 2131362095;
            
            // aapt resource value: 0x7f0a0130
            public const int onDateSettingsButton = 2131362096;
            
            // aapt resource value: 0x7f0a0131
            public const int open_diskspace_settings = 2131362097;
            
            // aapt resource value: 0x7f0a0132
            public const int OpenFolderLocation = 2131362098;
            
            // aapt resource value: 0x7f0a0133
            public const int openMinimizedWindowsOnDoubleTapOnHomeButtonSwitch = 2131362099;
            
            // aapt resource value: 0x7f0a0134
            public const int optionsButton = 2131362100;
            
            // aapt resource value: 0x7f0a0135
            public const int paste_control_sub_menu = 2131362101;
            
            // aapt resource value: 0x7f0a0136
            public const int paymentControl = 2131362102;
            
            // aapt resource value: 0x7f0a0137
            public const int paymentPage = 2131362103;
            
            // aapt resource value: 0x7f0a0138
            public const int personalize_background_addwinxwallpaper_button = 2131362104;
            
            // aapt resource value: 0x7f0a0139
            public const int personalize_background_bingwallpaperchangedatetime_label = 2131362105;
            
            // aapt resource value: 0x7f0a013a
            public const int personalize_background_bingwallpapercopyright_label = 2131362106;
            
            // aapt resource value: 0x7f0a013b
            public const int personalize_background_bingwallpapers_container = 2131362107;
            
            // aapt resource value: 0x7f0a013c
            public const int personalize_background_bingwallpapertitle_label = 2131362108;
            
            // aapt resource value: 0x7f0a013d
            public const int personalize_background_changebingwallpaperdaily_switch = 2131362109;
            
            // aapt resource value: 0x7f0a013e
            public const int personalize_background_configurewallpaper_button = 2131362110;
            
            // aapt resource value: 0x7f0a013f
            public const int personalize_background_desktopcolor_control = 2131362111;
            
            // aapt resource value: 0x7f0a0140
            public const int personalize_background_lastrefresh_label = 2131362112;
            
            // aapt resource value: 0x7f0a0141
            public const int personalize_background_radio_bingwallpaper = 2131362113;
            
            // aapt resource value: 0x7f0a0142
            public const int personalize_background_radio_color = 2131362114;
            
            // aapt resource value: 0x7f0a0143
            public const int personalize_background_radio_systemwallpaper = 2131362115;
            
            // aapt resource value: 0x7f0a0144
            public const int personalize_background_radio_winxwallpaper = 2131362116;
            
            // aapt resource value: 0x7f0a0145
            public const int personalize_background_slideshowtimerhours_bar = 2131362117;
            
            // aapt resource value: 0x7f0a0146
            public const int personalize_background_slideshowtimerhours_label = 2131362118;
            
            // aapt resource value: 0x7f0a0147
            public const int personalize_background_startslideshow_switch = 2131362119;
            
            // aapt resource value: 0x7f0a0148
            public const int personalize_background_themecolorchangedatetime_label = 2131362120;
            
            // aapt resource value: 0x7f0a0149
            public const int personalize_background_winxwallpaperprefs_container = 2131362121;
            
            // aapt resource value: 0x7f0a014a
            public const int personalize_background_winxwallpapers_container = 2131362122;
            
            // aapt resource value: 0x7f0a014b
            public const int personalize_background_winxwallpaperthumbnails_container = 2131362123;
            
            // aapt resource value: 0x7f0a014c
            public const int personalize_hamburger_button_container = 2131362124;
            
            // aapt resource value: 0x7f0a014d
            public const int personalize_icons_geticonpacks_button = 2131362125;
            
            // aapt resource value: 0x7f0a014e
            public const int personalize_icons_iconpacks_container = 2131362126;
            
            // aapt resource value: 0x7f0a014f
            public const int personalize_icons_iconpacks_label = 2131362127;
            
            // aapt resource value: 0x7f0a0150
            public const int personalize_settings_left_container = 2131362128;
            
            // aapt resource value: 0x7f0a0151
            public const int personalize_settings_right_container = 2131362129;
            
            // aapt resource value: 0x7f0a0152
            public const int personalize_view_divider = 2131362130;
            
            // aapt resource value: 0x7f0a0153
            public const int personalize_view_ribbon_container = 2131362131;
            
            // aapt resource value: 0x7f0a0154
            public const int personalizestart_adjustvisibletilesorder_columnscount = 2131362132;
            
            // aapt resource value: 0x7f0a0155
            public const int personalizestart_adjustvisibletilesorder_columnscount_view = 2131362133;
            
            // aapt resource value: 0x7f0a0156
            public const int personalizestart_lazyloadicons = 2131362134;
            
            // aapt resource value: 0x7f0a0157
            public const int personalizestart_lockTiledApps = 2131362135;
            
            // aapt resource value: 0x7f0a0158
            public const int personalizestart_recentviewapps_count = 2131362136;
            
            // aapt resource value: 0x7f0a0159
            public const int personalizestart_recentviewapps_count_view = 2131362137;
            
            // aapt resource value: 0x7f0a015a
            public const int personalizestart_resize_button = 2131362138;
            
            // aapt resource value: 0x7f0a015b
            public const int personalizestart_showAppIndex = 2131362139;
            
            // aapt resource value: 0x7f0a015c
            public const int personalizestart_showAppSearchView = 2131362140;
            
            // aapt resource value: 0x7f0a015d
            public const int personalizestart_showHiddenAppsButton = 2131362141;
            
            // aapt resource value: 0x7f0a015e
            public const int personalizestart_showPinningAppsLabel = 2131362142;
            
            // aapt resource value: 0x7f0a015f
            public const int personalizetaskbar_hidetaskbar = 2131362143;
            
            // aapt resource value: 0x7f0a0160
            public const int personalizetaskbar_showBatteryButton = 2131362144;
            
            // aapt resource value: 0x7f0a0161
            public const int personalizetaskbar_showBluetoothButton = 2131362145;
            
            // aapt resource value: 0x7f0a0162
            public const int personalizetaskbar_showCellSignalButton = 2131362146;
            
            // aapt resource value: 0x7f0a0163
            public const int personalizetaskbar_showCortanaButton = 2131362147;
            
            // aapt resource value: 0x7f0a0164
            public const int personalizetaskbar_showDateTimeButton = 2131362148;
            
            // aapt resource value: 0x7f0a0165
            public const int personalizetaskbar_showHomeButton = 2131362149;
            
            // aapt resource value: 0x7f0a0166
            public const int personalizetaskbar_showRecentApps = 2131362150;
            
            // aapt resource value: 0x7f0a0167
            public const int personalizetaskbar_showVolumeButton = 2131362151;
            
            // aapt resource value: 0x7f0a0168
            public const int personalizetaskbar_showWifiButton = 2131362152;
            
            // aapt resource value: 0x7f0a0169
            public const int Pin_to_start_as_tile_menu = 2131362153;
            
            // aapt resource value: 0x7f0a016a
            public const int Pin_to_taskbar_menu = 2131362154;
            
            // aapt resource value: 0x7f0a016b
            public const int pinnedAppsView = 2131362155;
            
            // aapt resource value: 0x7f0a016c
            public const int powerSaverButton = 2131362156;
            
            // aapt resource value: 0x7f0a016d
            public const int powerSaverPercentIcon = 2131362157;
            
            // aapt resource value: 0x7f0a016e
            public const int previewIconContainer = 2131362158;
            
            // aapt resource value: 0x7f0a016f
            public const int programIcon = 2131362159;
            
            // aapt resource value: 0x7f0a0170
            public const int programName = 2131362160;
            
            // aapt resource value: 0x7f0a0171
            public const int progress_bar = 2131362161;
            
            // aapt resource value: 0x7f0a0172
            public const int progress_dialog_container = 2131362162;
            
            // aapt resource value: 0x7f0a0173
            public const int progressDialogHeaderTextView = 2131362163;
            
            // aapt resource value: 0x7f0a0174
            public const int progressDialogProgressBar = 2131362164;
            
            // aapt resource value: 0x7f0a0175
            public const int properties_control_sub_menu = 2131362165;
            
            // aapt resource value: 0x7f0a0176
            public const int providerTitle = 2131362166;
            
            // aapt resource value: 0x7f0a0177
            public const int querySuggestionsLayout = 2131362167;
            
            // aapt resource value: 0x7f0a0178
            public const int quickActionButtonView = 2131362168;
            
            // aapt resource value: 0x7f0a0179
            public const int quickActionOptionsButton = 2131362169;
            
            // aapt resource value: 0x7f0a017a
            public const int quickActionsContainer = 2131362170;
            
            // aapt resource value: 0x7f0a017b
            public const int quickActionsSettingsDetails = 2131362171;
            
            // aapt resource value: 0x7f0a017c
            public const int radioWin10LegacyStyle = 2131362172;
            
            // aapt resource value: 0x7f0a017d
            public const int radioWin10ModernStyle = 2131362173;
            
            // aapt resource value: 0x7f0a017e
            public const int rateUsKeyboardSettingControl = 2131362174;
            
            // aapt resource value: 0x7f0a017f
            public const int redditSettingControl = 2131362175;
            
            // aapt resource value: 0x7f0a0180
            public const int redditStatsKeyboardSettingControl = 2131362176;
            
            // aapt resource value: 0x7f0a0181
            public const int refresh_hidden_apps_message_textview = 2131362177;
            
            // aapt resource value: 0x7f0a0182
            public const int registeredCalendarExandableControl = 2131362178;
            
            // aapt resource value: 0x7f0a0183
            public const int registeredCalendarLayout = 2131362179;
            
            // aapt resource value: 0x7f0a0184
            public const int registeredOnedriveAccountsLayout = 2131362180;
            
            // aapt resource value: 0x7f0a0185
            public const int registerNewOneDriveAccount = 2131362181;
            
            // aapt resource value: 0x7f0a0186
            public const int remove_control_sub_menu = 2131362182;
            
            // aapt resource value: 0x7f0a0187
            public const int remove_live_tile_control_sub_menu = 2131362183;
            
            // aapt resource value: 0x7f0a0188
            public const int RemoveFromSecureFolder = 2131362184;
            
            // aapt resource value: 0x7f0a0189
            public const int rename_control_sub_menu = 2131362185;
            
            // aapt resource value: 0x7f0a018a
            public const int requestNewIconPacksIconButton = 2131362186;
            
            // aapt resource value: 0x7f0a018b
            public const int resetCalendarViewOnCloseSwitch = 2131362187;
            
            // aapt resource value: 0x7f0a018c
            public const int resetLauncherSettingsButton = 2131362188;
            
            // aapt resource value: 0x7f0a018d
            public const int resetSearchWindowSize = 2131362189;
            
            // aapt resource value: 0x7f0a018e
            public const int Resize = 2131362190;
            
            // aapt resource value: 0x7f0a018f
            public const int resizeButton = 2131362191;
            
            // aapt resource value: 0x7f0a0190
            public const int resizeButtonClose = 2131362192;
            
            // aapt resource value: 0x7f0a0191
            public const int resizeButtonDownArrow = 2131362193;
            
            // aapt resource value: 0x7f0a0192
            public const int resizeButtonLeftArrow = 2131362194;
            
            // aapt resource value: 0x7f0a0193
            public const int resizeButtonResetToDefault = 2131362195;
            
            // aapt resource value: 0x7f0a0194
            public const int resizeButtonRightArrow = 2131362196;
            
            // aapt resource value: 0x7f0a0195
            public const int resizeButtonUpArrow = 2131362197;
            
            // aapt resource value: 0x7f0a0196
            public const int resizeControlWrapper = 2131362198;
            
            // aapt resource value: 0x7f0a0197
            public const int resizeNotificationCenterButton = 2131362199;
            
            // aapt resource value: 0x7f0a0198
            public const int restart_menuItem = 2131362200;
            
            // aapt resource value: 0x7f0a0199
            public const int restore_control_sub_menu = 2131362201;
            
            // aapt resource value: 0x7f0a019a
            public const int restoreLauncherSettingsButton = 2131362202;
            
            // aapt resource value: 0x7f0a019b
            public const int restoreProgressBar = 2131362203;
            
            // aapt resource value: 0x7f0a019c
            public const int result_list_view = 2131362204;
            
            // aapt resource value: 0x7f0a019d
            public const int resultListView = 2131362205;
            
            // aapt resource value: 0x7f0a019e
            public const int ribbonAbout = 2131362206;
            
            // aapt resource value: 0x7f0a019f
            public const int ribbonHamburger = 2131362207;
            
            // aapt resource value: 0x7f0a01a0
            public const int ribbonHorizontalButtonIconView = 2131362208;
            
            // aapt resource value: 0x7f0a01a1
            public const int ribbonHorizontalButtonTextView = 2131362209;
            
            // aapt resource value: 0x7f0a01a2
            public const int ribbonNotifications = 2131362210;
            
            // aapt resource value: 0x7f0a01a3
            public const int ribbonPayment = 2131362211;
            
            // aapt resource value: 0x7f0a01a4
            public const int ribbonPersonalize = 2131362212;
            
            // aapt resource value: 0x7f0a01a5
            public const int ribbonPower = 2131362213;
            
            // aapt resource value: 0x7f0a01a6
            public const int ribbonResize = 2131362214;
            
            // aapt resource value: 0x7f0a01a7
            public const int ribbonSettings = 2131362215;
            
            // aapt resource value: 0x7f0a01a8
            public const int riceUpCommunity = 2131362216;
            
            // aapt resource value: 0x7f0a01a9
            public const int search_result = 2131362217;
            
            // aapt resource value: 0x7f0a01aa
            public const int search_textview = 2131362218;
            
            // aapt resource value: 0x7f0a01ab
            public const int searchBox = 2131362219;
            
            // aapt resource value: 0x7f0a01ac
            public const int select_app_icon_from_image_button = 2131362220;
            
            // aapt resource value: 0x7f0a01ad
            public const int share_control_sub_menu = 2131362221;
            
            // aapt resource value: 0x7f0a01ae
            public const int shareTheLoveKeyboardSettingControl = 2131362222;
            
            // aapt resource value: 0x7f0a01af
            public const int shortcutIconView = 2131362223;
            
            // aapt resource value: 0x7f0a01b0
            public const int shortcutKey = 2131362224;
            
            // aapt resource value: 0x7f0a01b1
            public const int shortcutKeyIcon = 2131362225;
            
            // aapt resource value: 0x7f0a01b2
            public const int show_app_icon_preview = 2131362226;
            
            // aapt resource value: 0x7f0a01b3
            public const int show_apps_button = 2131362227;
            
            // aapt resource value: 0x7f0a01b4
            public const int show_desktop_control_sub_menu = 2131362228;
            
            // aapt resource value: 0x7f0a01b5
            public const int showAgendaViewSwitch = 2131362229;
            
            // aapt resource value: 0x7f0a01b6
            public const int showAndroidNavigationBarSwitch = 2131362230;
            
            // aapt resource value: 0x7f0a01b7
            public const int showAndroidStatusBarSwitch = 2131362231;
            
            // aapt resource value: 0x7f0a01b8
            public const int showCheckboxesSwitch = 2131362232;
            
            // aapt resource value: 0x7f0a01b9
            public const int showDesktopAppsLabelSwitch = 2131362233;
            
            // aapt resource value: 0x7f0a01ba
            public const int showDesktopFoldersLabelSwitch = 2131362234;
            
            // aapt resource value: 0x7f0a01bb
            public const int showEventOriginalColorSwitch = 2131362235;
            
            // aapt resource value: 0x7f0a01bc
            public const int showEventsInCalendarSwitch = 2131362236;
            
            // aapt resource value: 0x7f0a01bd
            public const int showFilesFooterSwitch = 2131362237;
            
            // aapt resource value: 0x7f0a01be
            public const int showFilesHeaderSwitch = 2131362238;
            
            // aapt resource value: 0x7f0a01bf
            public const int showOneDriveShortcutSwitch = 2131362239;
            
            // aapt resource value: 0x7f0a01c0
            public const int showQuickActionPanelOnRightSwipeUpSwitch = 2131362240;
            
            // aapt resource value: 0x7f0a01c1
            public const int showRibbonControlSwitch = 2131362241;
            
            // aapt resource value: 0x7f0a01c2
            public const int showTilesInThemeColorSwitch = 2131362242;
            
            // aapt resource value: 0x7f0a01c3
            public const int sign_out_control_sub_menu = 2131362243;
            
            // aapt resource value: 0x7f0a01c4
            public const int signal_status_value = 2131362244;
            
            // aapt resource value: 0x7f0a01c5
            public const int signOutOneDriveAccount = 2131362245;
            
            // aapt resource value: 0x7f0a01c6
            public const int silentRadioButton = 2131362246;
            
            // aapt resource value: 0x7f0a01c7
            public const int skuDescription = 2131362247;
            
            // aapt resource value: 0x7f0a01c8
            public const int skuRadioGroup = 2131362248;
            
            // aapt resource value: 0x7f0a01c9
            public const int startButtonIcon = 2131362249;
            
            // aapt resource value: 0x7f0a01ca
            public const int startview_move_down_arrow_button = 2131362250;
            
            // aapt resource value: 0x7f0a01cb
            public const int startview_move_left_arrow_button = 2131362251;
            
            // aapt resource value: 0x7f0a01cc
            public const int startview_move_right_arrow_button = 2131362252;
            
            // aapt resource value: 0x7f0a01cd
            public const int startview_move_tile_left_button = 2131362253;
            
            // aapt resource value: 0x7f0a01ce
            public const int startview_move_tile_right_button = 2131362254;
            
            // aapt resource value: 0x7f0a01cf
            public const int startview_move_up_arrow_button = 2131362255;
            
            // aapt resource value: 0x7f0a01d0
            public const int startview_resize_close_button = 2131362256;
            
            // aapt resource value: 0x7f0a01d1
            public const int startview_resize_default_button = 2131362257;
            
            // aapt resource value: 0x7f0a01d2
            public const int storage_memory_info_container = 2131362258;
            
            // aapt resource value: 0x7f0a01d3
            public const int suggestionsLayout = 2131362259;
            
            // aapt resource value: 0x7f0a01d4
            public const int superDarkModeSwitch = 2131362260;
            
            // aapt resource value: 0x7f0a01d5
            public const int swipeVerticallyToChangeMonthSwitch = 2131362261;
            
            // aapt resource value: 0x7f0a01d6
            public const int switch_keep_query_text = 2131362262;
            
            // aapt resource value: 0x7f0a01d7
            public const int switch_show_suggestions = 2131362263;
            
            // aapt resource value: 0x7f0a01d8
            public const int switchView = 2131362264;
            
            // aapt resource value: 0x7f0a01d9
            public const int takeThemeColorFromWallpaperSwitch = 2131362265;
            
            // aapt resource value: 0x7f0a01da
            public const int taskbar_layout = 2131362266;
            
            // aapt resource value: 0x7f0a01db
            public const int taskbarAppMenuButtonFrameLayout = 2131362267;
            
            // aapt resource value: 0x7f0a01dc
            public const int taskbarFileExplorerButtonFrameLayout = 2131362268;
            
            // aapt resource value: 0x7f0a01dd
            public const int taskbarWindowsHelpFrameLayout = 2131362269;
            
            // aapt resource value: 0x7f0a01de
            public const int telephony_call_mode = 2131362270;
            
            // aapt resource value: 0x7f0a01df
            public const int telephony_carrier_value = 2131362271;
            
            // aapt resource value: 0x7f0a01e0
            public const int telephony_roaming_value = 2131362272;
            
            // aapt resource value: 0x7f0a01e1
            public const int textEditFrame = 2131362273;
            
            // aapt resource value: 0x7f0a01e2
            public const int textIconView = 2131362274;
            
            // aapt resource value: 0x7f0a01e3
            public const int textview_description = 2131362275;
            
            // aapt resource value: 0x7f0a01e4
            public const int textViewDescription = 2131362276;
            
            // aapt resource value: 0x7f0a01e5
            public const int textViewWidget = 2131362277;
            
            // aapt resource value: 0x7f0a01e6
            public const int thisPCText = 2131362278;
            
            // aapt resource value: 0x7f0a01e7
            public const int tilesLayout = 2131362279;
            
            // aapt resource value: 0x7f0a01e8
            public const int tilesRootContainer = 2131362280;
            
            // aapt resource value: 0x7f0a01e9
            public const int TimeTextView = 2131362281;
            
            // aapt resource value: 0x7f0a01ea
            public const int TimeViewSettingsButton = 2131362282;
            
            // aapt resource value: 0x7f0a01eb
            public const int timeWidgetContainer = 2131362283;
            
            // aapt resource value: 0x7f0a01ec
            public const int TodayTextView = 2131362284;
            
            // aapt resource value: 0x7f0a01ed
            public const int topView = 2131362285;
            
            // aapt resource value: 0x7f0a01ee
            public const int transarencyScoreView = 2131362286;
            
            // aapt resource value: 0x7f0a01ef
            public const int transparencyBar = 2131362287;
            
            // aapt resource value: 0x7f0a01f0
            public const int tv_Text = 2131362288;
            
            // aapt resource value: 0x7f0a01f1
            public const int twitterSettingControl = 2131362289;
            
            // aapt resource value: 0x7f0a01f2
            public const int unhide_control_sub_menu = 2131362290;
            
            // aapt resource value: 0x7f0a01f3
            public const int Uninstall = 2131362291;
            
            // aapt resource value: 0x7f0a01f4
            public const int uninstall = 2131362292;
            
            // aapt resource value: 0x7f0a01f5
            public const int uninstall_control_sub_menu = 2131362293;
            
            // aapt resource value: 0x7f0a01f6
            public const int unpin_control_sub_menu = 2131362294;
            
            // aapt resource value: 0x7f0a01f7
            public const int Unpin_menu = 2131362295;
            
            // aapt resource value: 0x7f0a01f8
            public const int unzip_control_sub_menu = 2131362296;
            
            // aapt resource value: 0x7f0a01f9
            public const int updatedTimeStampTextView = 2131362297;
            
            // aapt resource value: 0x7f0a01fa
            public const int useOneDriveForBackupAndRestoreSwitch = 2131362298;
            
            // aapt resource value: 0x7f0a01fb
            public const int versionText = 2131362299;
            
            // aapt resource value: 0x7f0a01fc
            public const int verticalDivider = 2131362300;
            
            // aapt resource value: 0x7f0a01fd
            public const int vibrateRadioButton = 2131362301;
            
            // aapt resource value: 0x7f0a01fe
            public const int view_original_location_control_sub_menu = 2131362302;
            
            // aapt resource value: 0x7f0a01ff
            public const int volumeButton = 2131362303;
            
            // aapt resource value: 0x7f0a0200
            public const int volumeRadioGroup = 2131362304;
            
            // aapt resource value: 0x7f0a0201
            public const int volumeView = 2131362305;
            
            // aapt resource value: 0x7f0a0202
            public const int whyWindowsXSupportButton = 2131362306;
            
            // aapt resource value: 0x7f0a0203
            public const int widget_app_icon = 2131362307;
            
            // aapt resource value: 0x7f0a0204
            public const int widget_app_name = 2131362308;
            
            // aapt resource value: 0x7f0a0205
            public const int widget_view_resize_parent = 2131362309;
            
            // aapt resource value: 0x7f0a0206
            public const int widgetIconizedButtonIconColumnIconField = 2131362310;
            
            // aapt resource value: 0x7f0a0207
            public const int widgetIconizedButtonTextColumnTextField = 2131362311;
            
            // aapt resource value: 0x7f0a0208
            public const int wifiButton = 2131362312;
            
            // aapt resource value: 0x7f0a0209
            public const int wifiControl = 2131362313;
            
            // aapt resource value: 0x7f0a020a
            public const int wifiListControl = 2131362314;
            
            // aapt resource value: 0x7f0a020b
            public const int WifiSettingsDisconnectButton = 2131362315;
            
            // aapt resource value: 0x7f0a020c
            public const int WifiSettingsImageView = 2131362316;
            
            // aapt resource value: 0x7f0a020d
            public const int WifiSettingsLayoutAdditionalInformationTextView = 2131362317;
            
            // aapt resource value: 0x7f0a020e
            public const int WifiSettingsLayoutItemsTitleTextView = 2131362318;
            
            // aapt resource value: 0x7f0a020f
            public const int WifiSignalStrengthImageView = 2131362319;
            
            // aapt resource value: 0x7f0a0210
            public const int wifiView = 2131362320;
            
            // aapt resource value: 0x7f0a0211
            public const int winButtonDemoAppControl = 2131362321;
            
            // aapt resource value: 0x7f0a0212
            public const int windowIconsTray = 2131362322;
            
            // aapt resource value: 0x7f0a0213
            public const int windowLogo = 2131362323;
            
            // aapt resource value: 0x7f0a0214
            public const int windowOptionsAlignment = 2131362324;
            
            // aapt resource value: 0x7f0a0215
            public const int windowOptionsCloseOption = 2131362325;
            
            // aapt resource value: 0x7f0a0216
            public const int windowOptionsExpandOption = 2131362326;
            
            // aapt resource value: 0x7f0a0217
            public const int windowOptionsHelpOption = 2131362327;
            
            // aapt resource value: 0x7f0a0218
            public const int windowOptionsMaximizeOption = 2131362328;
            
            // aapt resource value: 0x7f0a0219
            public const int windowOptionsMinimize = 2131362329;
            
            // aapt resource value: 0x7f0a021a
            public const int windows10StyleStartView_alphabetGridLayout = 2131362330;
            
            // aapt resource value: 0x7f0a021b
            public const int windows10StyleStartView_alphabetGridScrollView = 2131362331;
            
            // aapt resource value: 0x7f0a021c
            public const int windows10StyleStartView_alphabetRowLayout = 2131362332;
            
            // aapt resource value: 0x7f0a021d
            public const int windows10StyleStartView_alphabetRowScrollView = 2131362333;
            
            // aapt resource value: 0x7f0a021e
            public const int windows10StyleStartView_leftLinearLayout = 2131362334;
            
            // aapt resource value: 0x7f0a021f
            public const int windows10StyleStartView_search_layout = 2131362335;
            
            // aapt resource value: 0x7f0a0220
            public const int windows10StyleStartView_searchView = 2131362336;
            
            // aapt resource value: 0x7f0a0221
            public const int windowSpace = 2131362337;
            
            // aapt resource value: 0x7f0a0222
            public const int windowsStartView = 2131362338;
            
            // aapt resource value: 0x7f0a0223
            public const int WinXCalendarLayout = 2131362339;
            
            // aapt resource value: 0x7f0a0224
            public const int wirelessMenuItem = 2131362340;
            
            // aapt resource value: 0x7f0a0225
            public const int zip_control_sub_menu = 2131362341;
            
        }
        
        public partial class Integer
        {
            
            // aapt resource value: 0x7f0b0000
            public const int desktop_max_cells = 2131427328;
            
            // aapt resource value: 0x7f0b0001
            public const int desktop_min_cells = 2131427329;
            
            // aapt resource value: 0x7f0b0002
            public const int is_rtl = 2131427330;
            
            // aapt resource value: 0x7f0b0003
            public const int max_cells_y = 2131427331;
            
            // aapt resource value: 0x7f0b0004
            public const int max_transparency_percentage = 2131427332;
            
            // aapt resource value: 0x7f0b0005
            public const int min_cell_x = 2131427333;
            
            // aapt resource value: 0x7f0b0006
            public const int pinned_apps_columns_count_default = 2131427334;
            
            // aapt resource value: 0x7f0b0007
            public const int pinned_apps_columns_count_max = 2131427335;
            
            // aapt resource value: 0x7f0b0008
            public const int pinned_apps_columns_count_min = 2131427336;
            
            // aapt resource value: 0x7f0b0009
            public const int screen_size = 2131427337;
            
        }
        
        public partial class Layout
        {
            
            // aapt resource value: 0x7f0d0000
            public const int activity_main = 2131558400;
            
            // aapt resource value: 0x7f0d0001
            public const int app_list_header = 2131558401;
            
            // aapt resource value: 0x7f0d0002
            public const int applist_element = 2131558402;
            
            // aapt resource value: 0x7f0d0003
            public const int apps_grid_cell = 2131558403;
            
            // aapt resource value: 0x7f0d0004
            public const int control_bread_crum = 2131558404;
            
            // aapt resource value: 0x7f0d0005
            public const int control_bread_crum_segment = 2131558405;
            
            // aapt resource value: 0x7f0d0006
            public const int control_color_picker = 2131558406;
            
            // aapt resource value: 0x7f0d0007
            public const int control_color_setting = 2131558407;
            
            // aapt resource value: 0x7f0d0008
            public const int control_horizontal_ribbon_button = 2131558408;
            
            // aapt resource value: 0x7f0d0009
            public const int control_resize = 2131558409;
            
            // aapt resource value: 0x7f0d000a
            public const int control_start_view_resize = 2131558410;
            
            // aapt resource value: 0x7f0d000b
            public const int dialog_color_picker = 2131558411;
            
            // aapt resource value: 0x7f0d000c
            public const int dialog_confirmation = 2131558412;
            
            // aapt resource value: 0x7f0d000d
            public const int dialog_progress = 2131558413;
            
            // aapt resource value: 0x7f0d000e
            public const int dialog_startview_resize = 2131558414;
            
            // aapt resource value: 0x7f0d000f
            public const int expandable_control = 2131558415;
            
            // aapt resource value: 0x7f0d0010
            public const int file_explorer_single_control = 2131558416;
            
            // aapt resource value: 0x7f0d0011
            public const int fingerprintDialogFragment = 2131558417;
            
            // aapt resource value: 0x7f0d0012
            public const int folder_view = 2131558418;
            
            // aapt resource value: 0x7f0d0013
            public const int folder_view_list_footer = 2131558419;
            
            // aapt resource value: 0x7f0d0014
            public const int HelpPage = 2131558420;
            
            // aapt resource value: 0x7f0d0015
            public const int helpPageView = 2131558421;
            
            // aapt resource value: 0x7f0d0016
            public const int HiddenAppListItemLayout = 2131558422;
            
            // aapt resource value: 0x7f0d0017
            public const int IconChangeDialog = 2131558423;
            
            // aapt resource value: 0x7f0d0018
            public const int IconizedMenu = 2131558424;
            
            // aapt resource value: 0x7f0d0019
            public const int IconizedSwitch = 2131558425;
            
            // aapt resource value: 0x7f0d001a
            public const int layout_app_control = 2131558426;
            
            // aapt resource value: 0x7f0d001b
            public const int layout_desktop_page = 2131558427;
            
            // aapt resource value: 0x7f0d001c
            public const int layout_desktopview = 2131558428;
            
            // aapt resource value: 0x7f0d001d
            public const int layout_keyboard_setting_control = 2131558429;
            
            // aapt resource value: 0x7f0d001e
            public const int memory_control = 2131558430;
            
            // aapt resource value: 0x7f0d001f
            public const int notification_item_action = 2131558431;
            
            // aapt resource value: 0x7f0d0020
            public const int notification_view_item = 2131558432;
            
            // aapt resource value: 0x7f0d0021
            public const int NotificationItemRowControl = 2131558433;
            
            // aapt resource value: 0x7f0d0022
            public const int PaymentControl = 2131558434;
            
            // aapt resource value: 0x7f0d0023
            public const int PaymentDialog = 2131558435;
            
            // aapt resource value: 0x7f0d0024
            public const int personalise_theme_settings = 2131558436;
            
            // aapt resource value: 0x7f0d0025
            public const int personalize_desktop_settings_view = 2131558437;
            
            // aapt resource value: 0x7f0d0026
            public const int personalize_gestures_settings_layout = 2131558438;
            
            // aapt resource value: 0x7f0d0027
            public const int personalize_launcher_settings_layout = 2131558439;
            
            // aapt resource value: 0x7f0d0028
            public const int personalize_windows_settings_layout = 2131558440;
            
            // aapt resource value: 0x7f0d0029
            public const int PersonalizeAppsSettingsLayout = 2131558441;
            
            // aapt resource value: 0x7f0d002a
            public const int PersonalizeKeyboardSettings = 2131558442;
            
            // aapt resource value: 0x7f0d002b
            public const int PersonalizeNotifcationsSettings = 2131558443;
            
            // aapt resource value: 0x7f0d002c
            public const int PersonalizePremiumSettings = 2131558444;
            
            // aapt resource value: 0x7f0d002d
            public const int PersonalizeSearchSettingsLayout = 2131558445;
            
            // aapt resource value: 0x7f0d002e
            public const int PersonalizeTimeSettings = 2131558446;
            
            // aapt resource value: 0x7f0d002f
            public const int PersonalizeView = 2131558447;
            
            // aapt resource value: 0x7f0d0030
            public const int popupcontrol = 2131558448;
            
            // aapt resource value: 0x7f0d0031
            public const int PopupMenuItemControl = 2131558449;
            
            // aapt resource value: 0x7f0d0032
            public const int RegisteredCalendarItem = 2131558450;
            
            // aapt resource value: 0x7f0d0033
            public const int ribbon_button = 2131558451;
            
            // aapt resource value: 0x7f0d0034
            public const int rounded_icon = 2131558452;
            
            // aapt resource value: 0x7f0d0035
            public const int settings_personalize_background = 2131558453;
            
            // aapt resource value: 0x7f0d0036
            public const int settings_personalize_icons = 2131558454;
            
            // aapt resource value: 0x7f0d0037
            public const int settings_personalize_taskbar = 2131558455;
            
            // aapt resource value: 0x7f0d0038
            public const int settings_personalize_windows_start_panel = 2131558456;
            
            // aapt resource value: 0x7f0d0039
            public const int view_change_app_icon = 2131558457;
            
            // aapt resource value: 0x7f0d003a
            public const int view_widget_preview = 2131558458;
            
            // aapt resource value: 0x7f0d003b
            public const int VolumeControl = 2131558459;
            
            // aapt resource value: 0x7f0d003c
            public const int WallpaperThumbnail = 2131558460;
            
            // aapt resource value: 0x7f0d003d
            public const int widget_compound_button = 2131558461;
            
            // aapt resource value: 0x7f0d003e
            public const int widget_iconized_button = 2131558462;
            
            // aapt resource value: 0x7f0d003f
            public const int WidgetListItem = 2131558463;
            
            // aapt resource value: 0x7f0d0040
            public const int wifi_network_item = 2131558464;
            
            // aapt resource value: 0x7f0d0041
            public const int wifi_network_layout1 = 2131558465;
            
            // aapt resource value: 0x7f0d0042
            public const int WindowPegControl = 2131558466;
            
            // aapt resource value: 0x7f0d0043
            public const int WindowsViewLayout = 2131558467;
            
        }
        
        public partial class Menu
        {
            
            // aapt resource value: 0x7f0e0000
            public const int context_desktop_app = 2131623936;
            
            // aapt resource value: 0x7f0e0001
            public const int context_folderedappview = 2131623937;
            
            // aapt resource value: 0x7f0e0002
            public const int file_explorer_control = 2131623938;
            
            // aapt resource value: 0x7f0e0003
            public const int hidden_app_control = 2131623939;
            
            // aapt resource value: 0x7f0e0004
            public const int menu_app_control = 2131623940;
            
            // aapt resource value: 0x7f0e0005
            public const int menu_app_options_preview = 2131623941;
            
            // aapt resource value: 0x7f0e0006
            public const int menu_pincontrol = 2131623942;
            
            // aapt resource value: 0x7f0e0007
            public const int new_file_or_folder = 2131623943;
            
            // aapt resource value: 0x7f0e0008
            public const int pinned_app_control = 2131623944;
            
            // aapt resource value: 0x7f0e0009
            public const int ribbon_power = 2131623945;
            
            // aapt resource value: 0x7f0e000a
            public const int window_options_menu = 2131623946;
            
        }
        
        public partial class String
        {
            // aapt resource value: 0x7f100011
            public const int abc_action_bar_home_description = 2131755025;
            
            // aapt resource value: 0x7f100012
            public const int abc_action_bar_up_description = 2131755026;
            
            // aapt resource value: 0x7f100013
            public const int abc_action_menu_overflow_description = 2131755027;
            
            // aapt resource value: 0x7f100014
            public const int abc_action_mode_done = 2131755028;
            
            // aapt resource value: 0x7f100016
            public const int abc_activitychooserview_choose_application = 2131755030;
            
            // aapt resource value: 0x7f100015
            public const int abc_activity_chooser_view_see_all = 2131755029;
            
            // aapt resource value: 0x7f100017
            public const int abc_capital_off = 2131755031;
            
            // aapt resource value: 0x7f100018
            public const int abc_capital_on = 2131755032;
            
            // aapt resource value: 0x7f100019
            public const int abc_menu_alt_shortcut_label = 2131755033;
            
            // aapt resource value: 0x7f10001a
            public const int abc_menu_ctrl_shortcut_label = 2131755034;
            
            // aapt resource value: 0x7f10001b
            public const int abc_menu_delete_shortcut_label = 2131755035;
            
            // aapt resource value: 0x7f10001c
            public const int abc_menu_enter_shortcut_label = 2131755036;
            
            // aapt resource value: 0x7f10001d
            public const int abc_menu_function_shortcut_label = 2131755037;
            
            // aapt resource value: 0x7f10001e
            public const int abc_menu_meta_shortcut_label = 2131755038;
            
            // aapt resource value: 0x7f10001f
            public const int abc_menu_shift_shortcut_label = 2131755039;
            
            // aapt resource value: 0x7f100020
            public const int abc_menu_space_shortcut_label = 2131755040;
            
            // aapt resource value: 0x7f100021
            public const int abc_menu_sym_shortcut_label = 2131755041;
            
            // aapt resource value: 0x7f100022
            public const int abc_prepend_shortcut_label = 2131755042;
            
            // aapt resource value: 0x7f100024
            public const int abc_searchview_description_clear = 2131755044;
            
            // aapt resource value: 0x7f100025
            public const int abc_searchview_description_query = 2131755045;
            
            // aapt resource value: 0x7f100026
            public const int abc_searchview_description_search = 2131755046;
            
            // aapt resource value: 0x7f100027
            public const int abc_searchview_description_submit = 2131755047;
            
            // aapt resource value: 0x7f100028
            public const int abc_searchview_description_voice = 2131755048;
            
            // aapt resource value: 0x7f100023
            public const int abc_search_hint = 2131755043;
            
            // aapt resource value: 0x7f100029
            public const int abc_shareactionprovider_share_with = 2131755049;
            
            // aapt resource value: 0x7f10002a
            public const int abc_shareactionprovider_share_with_application = 2131755050;
            
            // aapt resource value: 0x7f10002b
            public const int abc_toolbar_collapse_description = 2131755051;
            
            // aapt resource value: 0x7f10002c
            public const int aboutPage_appVersionNameFormat = 2131755052;
            
            // aapt resource value: 0x7f10002d
            public const int aboutPage_deviceIdentifierFormat = 2131755053;
            
            // aapt resource value: 0x7f10002e
            public const int aboutPage_getInTouch = 2131755054;
            
            // aapt resource value: 0x7f10002f
            public const int aboutPage_reddit = 2131755055;
            
            // aapt resource value: 0x7f100030
            public const int aboutPage_reviewAndRate = 2131755056;
            
            // aapt resource value: 0x7f100031
            public const int aboutPage_share = 2131755057;
            
            // aapt resource value: 0x7f100032
            public const int aboutPage_twitter = 2131755058;
            
            // aapt resource value: 0x7f10033a
            public const int action_location_settings = 2131755834;
            
            // aapt resource value: 0x7f100033
            public const int action_settings = 2131755059;
            
            // aapt resource value: 0x7f10033b
            public const int actionFailed = 2131755835;
            
            // aapt resource value: 0x7f10033c
            public const int actionRequiredPermissionFormat = 2131755836;
            
            // aapt resource value: 0x7f10033d
            public const int AddWidgetError = 2131755837;
            
            // aapt resource value: 0x7f10033e
            public const int AdsSupportExpiryText = 2131755838;
            
            // aapt resource value: 0x7f10033f
            public const int airplane_mode = 2131755839;
            
            // aapt resource value: 0x7f100340
            public const int airplaneModeDescription = 2131755840;
            
            // aapt resource value: 0x7f100341
            public const int alert_message_reset_custom_icon_for_all_app_apps = 2131755841;
            
            // aapt resource value: 0x7f100342
            public const int alert_message_reset_custom_label_for_all_app_apps = 2131755842;
            
            // aapt resource value: 0x7f100343
            public const int alert_restart_for_changes_to_take_effect = 2131755843;
            
            // aapt resource value: 0x7f100344
            public const int alert_title_revert_all_changes = 2131755844;
            
            // aapt resource value: 0x7f100345
            public const int AlreadyInFolder = 2131755845;
            
            // aapt resource value: 0x7f100346
            public const int androidStatusBarDescription = 2131755846;
            
            // aapt resource value: 0x7f100347
            public const int app_dropped_twice = 2131755847;
            
            // aapt resource value: 0x7f100348
            public const int app_start_failure_message = 2131755848;
            
            // aapt resource value: 0x7f100349
            public const int app_start_failure_message_earlier_sdk = 2131755849;
            
            // aapt resource value: 0x7f10034a
            public const int app_this_pc = 2131755850;
            
            // aapt resource value: 0x7f10034b
            public const int app_untitled = 2131755851;
            
            // aapt resource value: 0x7f10034c
            public const int app_untitled_folder = 2131755852;
            
            // aapt resource value: 0x7f10005c
            public const int appbar_scrolling_view_behavior = 2131755100;
            
            // aapt resource value: 0x7f100034
            public const int appControl_appLaunchError = 2131755060;
            
            // aapt resource value: 0x7f100035
            public const int appControl_appsDetailsErrorMessage = 2131755061;
            
            // aapt resource value: 0x7f100036
            public const int appControl_deleteDialogTitle = 2131755062;
            
            // aapt resource value: 0x7f100037
            public const int appControl_emptyFolderNameError = 2131755063;
            
            // aapt resource value: 0x7f100038
            public const int appControl_fileClickMessageToRestore = 2131755064;
            
            // aapt resource value: 0x7f100039
            public const int appControl_multipleItemsDeleteDialogMessage = 2131755065;
            
            // aapt resource value: 0x7f10003a
            public const int appControl_multipleItemsRecycleDialogMessage = 2131755066;
            
            // aapt resource value: 0x7f10003b
            public const int appControl_multipleItemsRestoreDialogMessage = 2131755067;
            
            // aapt resource value: 0x7f10003c
            public const int appControl_resetDialogTitle = 2131755068;
            
            // aapt resource value: 0x7f10003d
            public const int appControl_restoreDialogTitle = 2131755069;
            
            // aapt resource value: 0x7f10003e
            public const int appControl_singleItemDeleteDialogMessage = 2131755070;
            
            // aapt resource value: 0x7f10003f
            public const int appControl_singleItemRecycleDialogMessage = 2131755071;
            
            // aapt resource value: 0x7f100040
            public const int appControl_singleItemRestoreDialogMessage = 2131755072;
            
            // aapt resource value: 0x7f10034d
            public const int appDetailsSettingsIntentExceptionMsg = 2131755853;
            
            // aapt resource value: 0x7f100041
            public const int appLaunchErrorMessage = 2131755073;
            
            // aapt resource value: 0x7f100042
            public const int app_inflate_errorMessage = 2131755074;
            
            // aapt resource value: 0x7f100043
            public const int app_menu_add_folder_security = 2131755075;
            
            // aapt resource value: 0x7f100044
            public const int app_menu_add_to_desktop = 2131755076;
            
            // aapt resource value: 0x7f100045
            public const int app_menu_add_to_tile = 2131755077;
            
            // aapt resource value: 0x7f100046
            public const int app_menu_appInfo = 2131755078;
            
            // aapt resource value: 0x7f100047
            public const int app_menu_change_icon = 2131755079;
            
            // aapt resource value: 0x7f100048
            public const int app_menu_delete = 2131755080;
            
            // aapt resource value: 0x7f100049
            public const int app_menu_go_to_desktop_location = 2131755081;
            
            // aapt resource value: 0x7f10004a
            public const int app_menu_hide = 2131755082;
            
            // aapt resource value: 0x7f10004b
            public const int app_menu_move_out_of_folder = 2131755083;
            
            // aapt resource value: 0x7f10004c
            public const int app_menu_move_to_next_desktop = 2131755084;
            
            // aapt resource value: 0x7f10004d
            public const int app_menu_move_to_previous_desktop = 2131755085;
            
            // aapt resource value: 0x7f10004e
            public const int app_menu_pin = 2131755086;
            
            // aapt resource value: 0x7f10004f
            public const int app_menu_removeRecentApp = 2131755087;
            
            // aapt resource value: 0x7f100050
            public const int app_menu_remove_folder_security = 2131755088;
            
            // aapt resource value: 0x7f100051
            public const int app_menu_remove_from_desktop = 2131755089;
            
            // aapt resource value: 0x7f100052
            public const int app_menu_remove_tile = 2131755090;
            
            // aapt resource value: 0x7f100053
            public const int app_menu_rename = 2131755091;
            
            // aapt resource value: 0x7f100054
            public const int app_menu_unhide = 2131755092;
            
            // aapt resource value: 0x7f100055
            public const int app_menu_uninstall = 2131755093;
            
            // aapt resource value: 0x7f100056
            public const int app_menu_unpin = 2131755094;
            
            // aapt resource value: 0x7f100057
            public const int app_name = 2131755095;
            
            // aapt resource value: 0x7f100058
            public const int app_service_appsTiledFormat = 2131755096;
            
            // aapt resource value: 0x7f100059
            public const int app_service_appsUnTiledFormat = 2131755097;
            
            // aapt resource value: 0x7f10005a
            public const int app_service_movingTosameLocationMessage = 2131755098;
            
            // aapt resource value: 0x7f10005b
            public const int app_service_shortcut_launch_failed = 2131755099;
            
            // aapt resource value: 0x7f10034e
            public const int application_icon_hidden = 2131755854;
            
            // aapt resource value: 0x7f10034f
            public const int ApplicationsNotLoadedError = 2131755855;
            
            // aapt resource value: 0x7f100350
            public const int applyIconPackError = 2131755856;
            
            // aapt resource value: 0x7f100351
            public const int AppsInSecureFolder = 2131755857;
            
            // aapt resource value: 0x7f100352
            public const int AppsTiledOrUnpinnedShortFormat = 2131755858;
            
            // aapt resource value: 0x7f100353
            public const int AppsTiledShortFormat = 2131755859;
            
            // aapt resource value: 0x7f100354
            public const int audio_folder_color = 2131755860;
            
            // aapt resource value: 0x7f10005d
            public const int authentication_failed_message = 2131755101;
            
            // aapt resource value: 0x7f100355
            public const int autoBrightnessDescription = 2131755861;
            
            // aapt resource value: 0x7f100356
            public const int baseline_desktop_windows_white_24 = 2131755862;
            
            // aapt resource value: 0x7f100357
            public const int baseline_documents_white_24 = 2131755863;
            
            // aapt resource value: 0x7f100358
            public const int baseline_download_white_24 = 2131755864;
            
            // aapt resource value: 0x7f100359
            public const int baseline_folder_locked_empty_white_24 = 2131755865;
            
            // aapt resource value: 0x7f10035a
            public const int baseline_folder_locked_white_24 = 2131755866;
            
            // aapt resource value: 0x7f10035b
            public const int baseline_folder_open_white_24 = 2131755867;
            
            // aapt resource value: 0x7f10035c
            public const int baseline_folder_white_24 = 2131755868;
            
            // aapt resource value: 0x7f10035d
            public const int baseline_image_white_24 = 2131755869;
            
            // aapt resource value: 0x7f10035e
            public const int baseline_music_note_white_24 = 2131755870;
            
            // aapt resource value: 0x7f10035f
            public const int baseline_ondemand_video_white_24 = 2131755871;
            
            // aapt resource value: 0x7f100360
            public const int battery_icon_0 = 2131755872;
            
            // aapt resource value: 0x7f100361
            public const int battery_icon_10 = 2131755873;
            
            // aapt resource value: 0x7f100362
            public const int battery_icon_100 = 2131755874;
            
            // aapt resource value: 0x7f100363
            public const int battery_icon_20 = 2131755875;
            
            // aapt resource value: 0x7f100364
            public const int battery_icon_30 = 2131755876;
            
            // aapt resource value: 0x7f100365
            public const int battery_icon_40 = 2131755877;
            
            // aapt resource value: 0x7f100366
            public const int battery_icon_50 = 2131755878;
            
            // aapt resource value: 0x7f100367
            public const int battery_icon_60 = 2131755879;
            
            // aapt resource value: 0x7f100368
            public const int battery_icon_70 = 2131755880;
            
            // aapt resource value: 0x7f100369
            public const int battery_icon_80 = 2131755881;
            
            // aapt resource value: 0x7f10036a
            public const int battery_icon_90 = 2131755882;
            
            // aapt resource value: 0x7f10036b
            public const int battery_icon_charging = 2131755883;
            
            // aapt resource value: 0x7f10005e
            public const int batterySaverSettingShowError = 2131755102;
            
            // aapt resource value: 0x7f10005f
            public const int battery_batterysaver = 2131755103;
            
            // aapt resource value: 0x7f100060
            public const int battery_charging = 2131755104;
            
            // aapt resource value: 0x7f100061
            public const int battery_full = 2131755105;
            
            // aapt resource value: 0x7f100062
            public const int battery_notcharging = 2131755106;
            
            // aapt resource value: 0x7f10036c
            public const int bellDefined = 2131755884;
            
            // aapt resource value: 0x7f10036d
            public const int bellSlashDefined = 2131755885;
            
            // aapt resource value: 0x7f10036e
            public const int benign_exception = 2131755886;
            
            // aapt resource value: 0x7f10036f
            public const int bluetoothSettingsDescription = 2131755887;
            
            // aapt resource value: 0x7f100063
            public const int bottom_sheet_behavior = 2131755107;
            
            // aapt resource value: 0x7f100064
            public const int bottomsheet_action_expand_halfway = 2131755108;
            
            // aapt resource value: 0x7f100065
            public const int cancel = 2131755109;
            
            // aapt resource value: 0x7f100370
            public const int cannot_create_files_folders = 2131755888;
            
            // aapt resource value: 0x7f100371
            public const int cannotAccessDisplaySettings = 2131755889;
            
            // aapt resource value: 0x7f100372
            public const int cantChangeDoNotDisturbMessage = 2131755890;
            
            // aapt resource value: 0x7f100373
            public const int cantChangeRotationSettingsMessage = 2131755891;
            
            // aapt resource value: 0x7f100374
            public const int CellCallIdle = 2131755892;
            
            // aapt resource value: 0x7f100375
            public const int CellCallOffHook = 2131755893;
            
            // aapt resource value: 0x7f100376
            public const int CellCallRinging = 2131755894;
            
            // aapt resource value: 0x7f100066
            public const int cellInfo_cell0barLabel = 2131755110;
            
            // aapt resource value: 0x7f100067
            public const int cellInfo_cell1barLabel = 2131755111;
            
            // aapt resource value: 0x7f100068
            public const int cellInfo_cell2barLabel = 2131755112;
            
            // aapt resource value: 0x7f100069
            public const int cellInfo_cell3barLabel = 2131755113;
            
            // aapt resource value: 0x7f10006a
            public const int cellInfo_cell4barLabel = 2131755114;
            
            // aapt resource value: 0x7f10006b
            public const int cellInfo_inRoaming = 2131755115;
            
            // aapt resource value: 0x7f10006c
            public const int cellInfo_phoneIdle = 2131755116;
            
            // aapt resource value: 0x7f10006d
            public const int cellInfo_phoneOffhook = 2131755117;
            
            // aapt resource value: 0x7f10006e
            public const int cellInfo_phoneRinging = 2131755118;
            
            // aapt resource value: 0x7f10006f
            public const int cellInfo_titleLabel = 2131755119;
            
            // aapt resource value: 0x7f100377
            public const int cellInfoTitle = 2131755895;
            
            // aapt resource value: 0x7f100378
            public const int cellPhoneInfoStatusMessage = 2131755896;
            
            // aapt resource value: 0x7f100379
            public const int CellSignalExcellent = 2131755897;
            
            // aapt resource value: 0x7f10037a
            public const int CellSignalFair = 2131755898;
            
            // aapt resource value: 0x7f10037b
            public const int CellSignalGood = 2131755899;
            
            // aapt resource value: 0x7f10037c
            public const int CellSignalNone = 2131755900;
            
            // aapt resource value: 0x7f10037d
            public const int CellSignalPoor = 2131755901;
            
            // aapt resource value: 0x7f10037e
            public const int changed_colour_on_string = 2131755902;
            
            // aapt resource value: 0x7f10037f
            public const int changeIconInfoText = 2131755903;
            
            // aapt resource value: 0x7f100380
            public const int changeLauncher_toast = 2131755904;
            
            // aapt resource value: 0x7f100070
            public const int character_counter_content_description = 2131755120;
            
            // aapt resource value: 0x7f100071
            public const int character_counter_overflowed_content_description = 2131755121;
            
            // aapt resource value: 0x7f100072
            public const int character_counter_pattern = 2131755122;
            
            // aapt resource value: 0x7f100381
            public const int charging = 2131755905;
            
            // aapt resource value: 0x7f100382
            public const int check_this_desktop = 2131755906;
            
            // aapt resource value: 0x7f100383
            public const int check_this_desktop_quick = 2131755907;
            
            // aapt resource value: 0x7f100073
            public const int chip_text = 2131755123;
            
            // aapt resource value: 0x7f100074
            public const int clear_text_end_icon_content_description = 2131755124;
            
            // aapt resource value: 0x7f100384
            public const int collapse = 2131755908;
            
            // aapt resource value: 0x7f100075
            public const int colorPickerDialog_blueTintFormat = 2131755125;
            
            // aapt resource value: 0x7f100076
            public const int colorPickerDialog_error = 2131755126;
            
            // aapt resource value: 0x7f100077
            public const int colorPickerDialog_greenTintFormat = 2131755127;
            
            // aapt resource value: 0x7f100078
            public const int colorPickerDialog_redTintFormat = 2131755128;
            
            // aapt resource value: 0x7f100079
            public const int colorPickerDialog_selectedColorFormat = 2131755129;
            
            // aapt resource value: 0x7f10007a
            public const int colorPickerDialog_title = 2131755130;
            
            // aapt resource value: 0x7f100385
            public const int confirm_restart_after_desktop_settings_changed = 2131755909;
            
            // aapt resource value: 0x7f100386
            public const int controlColorPickerCurrentBlueValueFormatString = 2131755910;
            
            // aapt resource value: 0x7f100387
            public const int controlColorPickerCurrentGreenValueFormatString = 2131755911;
            
            // aapt resource value: 0x7f100388
            public const int controlColorPickerCurrentRedValueFormatString = 2131755912;
            
            // aapt resource value: 0x7f100389
            public const int controlColorPickerCustomColorCodeFormatString = 2131755913;
            
            // aapt resource value: 0x7f10038a
            public const int copy = 2131755914;
            
            // aapt resource value: 0x7f10007b
            public const int copy_toast_msg = 2131755131;
            
            // aapt resource value: 0x7f10038b
            public const int could_not_open_uri = 2131755915;
            
            // aapt resource value: 0x7f10007c
            public const int couldNotOpenUriErrorFormat = 2131755132;
            
            // aapt resource value: 0x7f10038c
            public const int couldntPerformCompression = 2131755916;
            
            // aapt resource value: 0x7f100000
            public const int CrashReportDialogMessage = 2131755008;
            
            // aapt resource value: 0x7f100001
            public const int CrashReportDialogTitle = 2131755009;
            
            // aapt resource value: 0x7f10038d
            public const int create = 2131755917;
            
            // aapt resource value: 0x7f10038e
            public const int create_desktop_shortcut = 2131755918;
            
            // aapt resource value: 0x7f10038f
            public const int cut = 2131755919;
            
            // aapt resource value: 0x7f100390
            public const int Default = 2131755920;
            
            // aapt resource value: 0x7f100391
            public const int default_folder_color = 2131755921;
            
            // aapt resource value: 0x7f100392
            public const int DefaultLanguageDisplaySettingsFailure = 2131755922;
            
            // aapt resource value: 0x7f100393
            public const int delete = 2131755923;
            
            // aapt resource value: 0x7f100394
            public const int delete_multiple_selected_item_confirmation_message = 2131755924;
            
            // aapt resource value: 0x7f100395
            public const int delete_selected_item_confirmation_message = 2131755925;
            
            // aapt resource value: 0x7f100396
            public const int delete_selected_item_confirmation_title = 2131755926;
            
            // aapt resource value: 0x7f100397
            public const int desktop_folder_color = 2131755927;
            
            // aapt resource value: 0x7f100398
            public const int desktop_page_name = 2131755928;
            
            // aapt resource value: 0x7f10007d
            public const int desktopView_appAlreadyExists = 2131755133;
            
            // aapt resource value: 0x7f10007e
            public const int desktopView_menu_create_folder = 2131755134;
            
            // aapt resource value: 0x7f10007f
            public const int desktopView_menu_hideTaskbar = 2131755135;
            
            // aapt resource value: 0x7f100080
            public const int desktopView_menu_showRecentApps = 2131755136;
            
            // aapt resource value: 0x7f100081
            public const int desktopView_menu_showTaskbar = 2131755137;
            
            // aapt resource value: 0x7f100082
            public const int desktopView_pageTitleFormat = 2131755138;
            
            // aapt resource value: 0x7f100083
            public const int desktopView_showBingWallpaperError = 2131755139;
            
            // aapt resource value: 0x7f100084
            public const int desktopView_showWallpaperError = 2131755140;
            
            // aapt resource value: 0x7f100399
            public const int details = 2131755929;
            
            // aapt resource value: 0x7f100085
            public const int deviceAdminService_adminAddError = 2131755141;
            
            // aapt resource value: 0x7f100086
            public const int deviceAdminService_deviceLockNoAdminWarning = 2131755142;
            
            // aapt resource value: 0x7f100087
            public const int deviceAdminService_deviceLockUnknownError = 2131755143;
            
            // aapt resource value: 0x7f100088
            public const int device_memory_low_message = 2131755144;
            
            // aapt resource value: 0x7f100089
            public const int device_memory_low_title = 2131755145;
            
            // aapt resource value: 0x7f10039a
            public const int deviceInfo = 2131755930;
            
            // aapt resource value: 0x7f10039b
            public const int dialog_message_buy_subscription_for_more_features = 2131755931;
            
            // aapt resource value: 0x7f10039c
            public const int dialog_message_installation_is_outdated = 2131755932;
            
            // aapt resource value: 0x7f10039d
            public const int dialog_title_installation_is_outdated = 2131755933;
            
            // aapt resource value: 0x7f10039e
            public const int dialog_title_unable_to_enable_device_admin = 2131755934;
            
            // aapt resource value: 0x7f10039f
            public const int dialog_uninstall = 2131755935;
            
            // aapt resource value: 0x7f1003a0
            public const int dialog_uninstall_message_fullscreen = 2131755936;
            
            // aapt resource value: 0x7f1003a1
            public const int discharging = 2131755937;
            
            // aapt resource value: 0x7f1003a2
            public const int disk_usage_something_wrong = 2131755938;
            
            // aapt resource value: 0x7f1003a3
            public const int dnd_toast_message = 2131755939;
            
            // aapt resource value: 0x7f1003a4
            public const int do_not_disturb_off = 2131755940;
            
            // aapt resource value: 0x7f1003a5
            public const int documents_folder_color = 2131755941;
            
            // aapt resource value: 0x7f1003a6
            public const int doNotDisturbDescription = 2131755942;
            
            // aapt resource value: 0x7f1003a7
            public const int doNotDisturbMessage = 2131755943;
            
            // aapt resource value: 0x7f10008a
            public const int download_progress = 2131755146;
            
            // aapt resource value: 0x7f1003a8
            public const int DownloadingTitle = 2131755944;
            
            // aapt resource value: 0x7f1003a9
            public const int downloads_folder_color = 2131755945;
            
            // aapt resource value: 0x7f1003aa
            public const int empty_recycle_bin = 2131755946;
            
            // aapt resource value: 0x7f1003ab
            public const int empty_recycle_bin_confirmation_message = 2131755947;
            
            // aapt resource value: 0x7f1003ac
            public const int empty_recycle_bin_confirmation_title = 2131755948;
            
            // aapt resource value: 0x7f10008b
            public const int emptyFileError_message = 2131755147;
            
            // aapt resource value: 0x7f1003ad
            public const int Entypo_cloud = 2131755949;
            
            // aapt resource value: 0x7f1003ae
            public const int entypo_Directions = 2131755950;
            
            // aapt resource value: 0x7f1003af
            public const int entypo_HandHoldingPhone = 2131755951;
            
            // aapt resource value: 0x7f1003b0
            public const int entypo_WindowsMenu = 2131755952;
            
            // aapt resource value: 0x7f1003b1
            public const int error_message = 2131755953;
            
            // aapt resource value: 0x7f1003b2
            public const int error_reading_file = 2131755954;
            
            // aapt resource value: 0x7f1003b3
            public const int error_selecting_wallpaper = 2131755955;
            
            // aapt resource value: 0x7f1003b4
            public const int error_selecting_wallpaper_storage = 2131755956;
            
            // aapt resource value: 0x7f1003b5
            public const int error_writing_string_to_file = 2131755957;
            
            // aapt resource value: 0x7f10008c
            public const int errorMessage_actionFailed = 2131755148;
            
            // aapt resource value: 0x7f100002
            public const int ErrorOnDoNotDisturbToggleMessage = 2131755010;
            
            // aapt resource value: 0x7f100003
            public const int ErrorOnRotationLockToggleMessage = 2131755011;
            
            // aapt resource value: 0x7f10008d
            public const int error_icon_content_description = 2131755149;
            
            // aapt resource value: 0x7f1003b6
            public const int errorOpeningXViewSettings = 2131755958;
            
            // aapt resource value: 0x7f1003b7
            public const int essential_permission_string = 2131755959;
            
            // aapt resource value: 0x7f1003b8
            public const int exception_message = 2131755960;
            
            // aapt resource value: 0x7f1003b9
            public const int expand = 2131755961;
            
            // aapt resource value: 0x7f10008e
            public const int exposed_dropdown_menu_content_description = 2131755150;
            
            // aapt resource value: 0x7f1003ba
            public const int FA_BatteryTwo = 2131755962;
            
            // aapt resource value: 0x7f1003bb
            public const int FA_BellO = 2131755963;
            
            // aapt resource value: 0x7f1003bc
            public const int FA_BellSlashO = 2131755964;
            
            // aapt resource value: 0x7f1003bd
            public const int fa_fa_caret_down = 2131755965;
            
            // aapt resource value: 0x7f1003be
            public const int fa_fa_caret_left = 2131755966;
            
            // aapt resource value: 0x7f1003bf
            public const int FA_Language = 2131755967;
            
            // aapt resource value: 0x7f1003c0
            public const int FA_MapMarker = 2131755968;
            
            // aapt resource value: 0x7f1003c1
            public const int fa_plus = 2131755969;
            
            // aapt resource value: 0x7f10008f
            public const int fab_transformation_scrim_behavior = 2131755151;
            
            // aapt resource value: 0x7f100090
            public const int fab_transformation_sheet_behavior = 2131755152;
            
            // aapt resource value: 0x7f100091
            public const int fallback_menu_item_copy_link = 2131755153;
            
            // aapt resource value: 0x7f100092
            public const int fallback_menu_item_open_in_browser = 2131755154;
            
            // aapt resource value: 0x7f100093
            public const int fallback_menu_item_share_link = 2131755155;
            
            // aapt resource value: 0x7f1003c2
            public const int Feather_download = 2131755970;
            
            // aapt resource value: 0x7f1003c3
            public const int Feather_file_text = 2131755971;
            
            // aapt resource value: 0x7f1003c4
            public const int Feather_Folder = 2131755972;
            
            // aapt resource value: 0x7f1003c5
            public const int file_action_failed = 2131755973;
            
            // aapt resource value: 0x7f1003c6
            public const int file_explorer_refreshed = 2131755974;
            
            // aapt resource value: 0x7f1003c7
            public const int file_not_exists = 2131755975;
            
            // aapt resource value: 0x7f1003c8
            public const int file_view_footer_status_selected_items = 2131755976;
            
            // aapt resource value: 0x7f1003c9
            public const int file_view_footer_status_total_items = 2131755977;
            
            // aapt resource value: 0x7f100094
            public const int fileExplorer_audioFolder = 2131755156;
            
            // aapt resource value: 0x7f100095
            public const int fileExplorer_desktopFolder = 2131755157;
            
            // aapt resource value: 0x7f100096
            public const int fileExplorer_documentsFolder = 2131755158;
            
            // aapt resource value: 0x7f100097
            public const int fileExplorer_downloadFolder = 2131755159;
            
            // aapt resource value: 0x7f100098
            public const int fileExplorer_emptyRecycleBinDialogMessage = 2131755160;
            
            // aapt resource value: 0x7f100099
            public const int fileExplorer_onedriveAccount = 2131755161;
            
            // aapt resource value: 0x7f10009a
            public const int fileExplorer_onedriveFile = 2131755162;
            
            // aapt resource value: 0x7f10009b
            public const int fileExplorer_onedriveFolder = 2131755163;
            
            // aapt resource value: 0x7f10009c
            public const int fileExplorer_recycleBin = 2131755164;
            
            // aapt resource value: 0x7f10009d
            public const int fileExplorer_showOriginalLocation = 2131755165;
            
            // aapt resource value: 0x7f10009e
            public const int fileExplorer_thisPC = 2131755166;
            
            // aapt resource value: 0x7f10009f
            public const int fileExplorer_videoFolder = 2131755167;
            
            // aapt resource value: 0x7f1000a0
            public const int file_explorer_duplicateRenameError = 2131755168;
            
            // aapt resource value: 0x7f1000a1
            public const int file_explorer_fileNotExistentError = 2131755169;
            
            // aapt resource value: 0x7f1000a2
            public const int file_explorer_fileNotExistentErrorFormat = 2131755170;
            
            // aapt resource value: 0x7f1000a3
            public const int file_explorer_folderCantBeShared = 2131755171;
            
            // aapt resource value: 0x7f1000a4
            public const int file_explorer_moveToSubfolderError = 2131755172;
            
            // aapt resource value: 0x7f1000a5
            public const int file_explorer_onlyAppsCanBeShared = 2131755173;
            
            // aapt resource value: 0x7f1000a6
            public const int file_explorer_unkownRenameError = 2131755174;
            
            // aapt resource value: 0x7f1000a7
            public const int file_label = 2131755175;
            
            // aapt resource value: 0x7f1000a8
            public const int file_menu_createDesktopShortcut = 2131755176;
            
            // aapt resource value: 0x7f1000a9
            public const int file_menu_emptyRecycleBin = 2131755177;
            
            // aapt resource value: 0x7f1000aa
            public const int file_menu_restoreBack = 2131755178;
            
            // aapt resource value: 0x7f1003ca
            public const int find_desktop_shortcut = 2131755978;
            
            // aapt resource value: 0x7f1000ab
            public const int fingerprintService_errorDuringAuthentication = 2131755179;
            
            // aapt resource value: 0x7f1000ac
            public const int fingerprint_description = 2131755180;
            
            // aapt resource value: 0x7f1000ad
            public const int fingerprint_hint = 2131755181;
            
            // aapt resource value: 0x7f1003cb
            public const int FirstIcon_To_PreviousDesktop_ErrorMessage = 2131755979;
            
            // aapt resource value: 0x7f1003cc
            public const int flashLight_prop_Desc = 2131755980;
            
            // aapt resource value: 0x7f1003cd
            public const int FockShortcutErrorMessage = 2131755981;
            
            // aapt resource value: 0x7f1003ce
            public const int folder_audio_name = 2131755982;
            
            // aapt resource value: 0x7f1003cf
            public const int folder_documents_name = 2131755983;
            
            // aapt resource value: 0x7f1003d0
            public const int folder_downloads_name = 2131755984;
            
            // aapt resource value: 0x7f1003d1
            public const int folder_folderapp_name = 2131755985;
            
            // aapt resource value: 0x7f1003d2
            public const int folder_onedrive_name = 2131755986;
            
            // aapt resource value: 0x7f1003d3
            public const int folder_pictures_name = 2131755987;
            
            // aapt resource value: 0x7f1003d4
            public const int folder_recyclebin_name = 2131755988;
            
            // aapt resource value: 0x7f1003d5
            public const int folder_videos_name = 2131755989;
            
            // aapt resource value: 0x7f1003d6
            public const int folderActionSelectionContextMenuShareText = 2131755990;
            
            // aapt resource value: 0x7f1003d7
            public const int foldered_items_empty_window_message = 2131755991;
            
            // aapt resource value: 0x7f1000ae
            public const int folderView_menu_createCustomFile = 2131755182;
            
            // aapt resource value: 0x7f1000af
            public const int folderView_menu_createExcelFile = 2131755183;
            
            // aapt resource value: 0x7f1000b0
            public const int folderView_menu_createFolder = 2131755184;
            
            // aapt resource value: 0x7f1000b1
            public const int folderView_menu_createPowerPointFile = 2131755185;
            
            // aapt resource value: 0x7f1000b2
            public const int folderView_menu_createTxtFile = 2131755186;
            
            // aapt resource value: 0x7f1000b3
            public const int folderView_menu_createWordFile = 2131755187;
            
            // aapt resource value: 0x7f1000b4
            public const int folder_label = 2131755188;
            
            // aapt resource value: 0x7f1000b5
            public const int folder_view_ExpandableControlText = 2131755189;
            
            // aapt resource value: 0x7f1000b6
            public const int folder_view_actionFailedDueToPermissions = 2131755190;
            
            // aapt resource value: 0x7f1000b7
            public const int folder_view_copy = 2131755191;
            
            // aapt resource value: 0x7f1000b8
            public const int folder_view_createDesktopShortcut = 2131755192;
            
            // aapt resource value: 0x7f1000b9
            public const int folder_view_createdShortcutOnDesktop = 2131755193;
            
            // aapt resource value: 0x7f1000ba
            public const int folder_view_cut = 2131755194;
            
            // aapt resource value: 0x7f1000bb
            public const int folder_view_details = 2131755195;
            
            // aapt resource value: 0x7f1000bc
            public const int folder_view_emptyFolderMessage = 2131755196;
            
            // aapt resource value: 0x7f1000bd
            public const int folder_view_emptyRecycleBinMessage = 2131755197;
            
            // aapt resource value: 0x7f1000be
            public const int folder_view_fileAlreadyExists = 2131755198;
            
            // aapt resource value: 0x7f1000bf
            public const int folder_view_new = 2131755199;
            
            // aapt resource value: 0x7f1000c0
            public const int folder_view_paste = 2131755200;
            
            // aapt resource value: 0x7f1000c1
            public const int folder_view_readPermissionErrorFormat = 2131755201;
            
            // aapt resource value: 0x7f1000c2
            public const int folder_view_refresh = 2131755202;
            
            // aapt resource value: 0x7f1000c3
            public const int folder_view_sdCardPathNull = 2131755203;
            
            // aapt resource value: 0x7f1000c4
            public const int folder_view_selectAllTooltip = 2131755204;
            
            // aapt resource value: 0x7f1000c5
            public const int folder_view_selectedItemsCountFormat = 2131755205;
            
            // aapt resource value: 0x7f1000c6
            public const int folder_view_shareFilesUpperLimitFormat = 2131755206;
            
            // aapt resource value: 0x7f1000c7
            public const int folder_view_sortHeader_date = 2131755207;
            
            // aapt resource value: 0x7f1000c8
            public const int folder_view_sortHeader_name = 2131755208;
            
            // aapt resource value: 0x7f1000c9
            public const int folder_view_sortHeader_size = 2131755209;
            
            // aapt resource value: 0x7f1000ca
            public const int folder_view_totalItemsCountFormat = 2131755210;
            
            // aapt resource value: 0x7f1000cb
            public const int folder_view_unSelectAllTooltip = 2131755211;
            
            // aapt resource value: 0x7f1000cc
            public const int folder_view_unzip = 2131755212;
            
            // aapt resource value: 0x7f1000cd
            public const int folder_view_viewRefreshed = 2131755213;
            
            // aapt resource value: 0x7f1000ce
            public const int folder_view_zip = 2131755214;
            
            // aapt resource value: 0x7f1003d8
            public const int FontAwesomeCloud = 2131755992;
            
            // aapt resource value: 0x7f1003d9
            public const int FontAwesomeDesktop = 2131755993;
            
            // aapt resource value: 0x7f1003da
            public const int FontAwesomeMicrochip = 2131755994;
            
            // aapt resource value: 0x7f1003db
            public const int FontAwesomeServer = 2131755995;
            
            // aapt resource value: 0x7f1003dc
            public const int freshly_installed_apps = 2131755996;
            
            // aapt resource value: 0x7f1003dd
            public const int genericError_errorTryingToBuyProduct = 2131755997;
            
            // aapt resource value: 0x7f1000cf
            public const int gettingLocation = 2131755215;
            
            // aapt resource value: 0x7f1000d0
            public const int googlePay_inapp_donation_summary = 2131755216;
            
            // aapt resource value: 0x7f1000d1
            public const int googlePay_inapp_donation_title = 2131755217;
            
            // aapt resource value: 0x7f1000d2
            public const int googlePay_inapp_professional_summary = 2131755218;
            
            // aapt resource value: 0x7f1000d3
            public const int googlePay_inapp_professional_title = 2131755219;
            
            // aapt resource value: 0x7f1000d4
            public const int googlePay_subscription_professional_summary = 2131755220;
            
            // aapt resource value: 0x7f1000d5
            public const int googlePay_subscription_professional_title = 2131755221;
            
            // aapt resource value: 0x7f1000d6
            public const int gpsLocationLabel = 2131755222;
            
            // aapt resource value: 0x7f1003de
            public const int grid_x_cell_count_description = 2131755998;
            
            // aapt resource value: 0x7f1003df
            public const int grid_y_cell_count_description = 2131755999;
            
            // aapt resource value: 0x7f1000d7
            public const int helpPage_introduction_videos = 2131755223;
            
            // aapt resource value: 0x7f1000d8
            public const int hide_bottom_view_on_scroll_behavior = 2131755224;
            
            // aapt resource value: 0x7f1003e0
            public const int home = 2131756000;
            
            // aapt resource value: 0x7f1003e1
            public const int ic_onedrive_white_24px = 2131756001;
            
            // aapt resource value: 0x7f1003e2
            public const int ic_open_in_browser_w_24px = 2131756002;
            
            // aapt resource value: 0x7f1003e3
            public const int ic_quick_action_had_notification = 2131756003;
            
            // aapt resource value: 0x7f1003e4
            public const int ic_quick_action_no_notification = 2131756004;
            
            // aapt resource value: 0x7f1003e5
            public const int ic_that_much_memory_is_needed_to_perform_this_operation_ = 2131756005;
            
            // aapt resource value: 0x7f1003e6
            public const int icon_application_grid = 2131756006;
            
            // aapt resource value: 0x7f1003e7
            public const int icon_bell = 2131756007;
            
            // aapt resource value: 0x7f1003e8
            public const int icon_crown_cut = 2131756008;
            
            // aapt resource value: 0x7f1003e9
            public const int icon_expand_material_community = 2131756009;
            
            // aapt resource value: 0x7f1003ea
            public const int icon_gestures = 2131756010;
            
            // aapt resource value: 0x7f1003eb
            public const int icon_hand_cursor = 2131756011;
            
            // aapt resource value: 0x7f1003ec
            public const int icon_ic_horizontal_rule = 2131756012;
            
            // aapt resource value: 0x7f1003ed
            public const int icon_ic_launcher = 2131756013;
            
            // aapt resource value: 0x7f1003ee
            public const int icon_label_size_description = 2131756014;
            
            // aapt resource value: 0x7f1003ef
            public const int icon_menu = 2131756015;
            
            // aapt resource value: 0x7f1003f0
            public const int icon_monitor_screenshot = 2131756016;
            
            // aapt resource value: 0x7f1003f1
            public const int icon_palette = 2131756017;
            
            // aapt resource value: 0x7f1003f2
            public const int icon_select_window_outline_material_community = 2131756018;
            
            // aapt resource value: 0x7f1003f3
            public const int icon_size_description = 2131756019;
            
            // aapt resource value: 0x7f1003f4
            public const int icon_toggle_close = 2131756020;
            
            // aapt resource value: 0x7f1003f5
            public const int icon_toggle_open = 2131756021;
            
            // aapt resource value: 0x7f1003f6
            public const int icon_widgets = 2131756022;
            
            // aapt resource value: 0x7f1000d9
            public const int iconChangeControl_errorFetchingBitmap = 2131755225;
            
            // aapt resource value: 0x7f1003f7
            public const int iconChangeControl_iconChanged = 2131756023;
            
            // aapt resource value: 0x7f1000da
            public const int iconChangeControl_iconPackListTitle = 2131755226;
            
            // aapt resource value: 0x7f1000db
            public const int iconChangeControl_iconPackSetting = 2131755227;
            
            // aapt resource value: 0x7f1003f8
            public const int iconChangeControl_iconPackUninstalled = 2131756024;
            
            // aapt resource value: 0x7f1000dc
            public const int iconChangeControl_memoryWarningText = 2131755228;
            
            // aapt resource value: 0x7f1000dd
            public const int iconChangeControl_noIconPacksInstalledText = 2131755229;
            
            // aapt resource value: 0x7f1000de
            public const int iconChangeControl_noIconpackOperationalWarningText = 2131755230;
            
            // aapt resource value: 0x7f1000df
            public const int iconChangeControl_showAppIconPreview = 2131755231;
            
            // aapt resource value: 0x7f1000e0
            public const int iconChangeControl_title = 2131755232;
            
            // aapt resource value: 0x7f1000e1
            public const int iconChangeControl_toResetGoHereText = 2131755233;
            
            // aapt resource value: 0x7f1003f9
            public const int iconic_refresh = 2131756025;
            
            // aapt resource value: 0x7f1001b2
            public const int iconizedMenu_showError = 2131755442;
            
            // aapt resource value: 0x7f1000e2
            public const int iconPack_openApp = 2131755234;
            
            // aapt resource value: 0x7f1000e3
            public const int icon_1 = 2131755235;
            
            // aapt resource value: 0x7f1000e4
            public const int icon_2 = 2131755236;
            
            // aapt resource value: 0x7f1000e5
            public const int icon_3 = 2131755237;
            
            // aapt resource value: 0x7f1000e6
            public const int icon_addEvent = 2131755238;
            
            // aapt resource value: 0x7f1000e7
            public const int icon_addToDesktop = 2131755239;
            
            // aapt resource value: 0x7f1000e8
            public const int icon_addToTile = 2131755240;
            
            // aapt resource value: 0x7f1000e9
            public const int icon_admin = 2131755241;
            
            // aapt resource value: 0x7f1000ea
            public const int icon_airplaneMode = 2131755242;
            
            // aapt resource value: 0x7f1000eb
            public const int icon_alignBottom = 2131755243;
            
            // aapt resource value: 0x7f1000ec
            public const int icon_alignBottomLeft = 2131755244;
            
            // aapt resource value: 0x7f1000ed
            public const int icon_alignBottomRight = 2131755245;
            
            // aapt resource value: 0x7f1000ee
            public const int icon_alignCenter = 2131755246;
            
            // aapt resource value: 0x7f1000ef
            public const int icon_alignLeft = 2131755247;
            
            // aapt resource value: 0x7f1000f0
            public const int icon_alignRight = 2131755248;
            
            // aapt resource value: 0x7f1000f1
            public const int icon_alignTop = 2131755249;
            
            // aapt resource value: 0x7f1000f2
            public const int icon_alignTopLeft = 2131755250;
            
            // aapt resource value: 0x7f1000f3
            public const int icon_alignTopRight = 2131755251;
            
            // aapt resource value: 0x7f1000f4
            public const int icon_amazon = 2131755252;
            
            // aapt resource value: 0x7f1000f5
            public const int icon_androidNavigationBar = 2131755253;
            
            // aapt resource value: 0x7f1000f6
            public const int icon_androidStatusBar = 2131755254;
            
            // aapt resource value: 0x7f1000f7
            public const int icon_appIndex = 2131755255;
            
            // aapt resource value: 0x7f1000f8
            public const int icon_appLabel = 2131755256;
            
            // aapt resource value: 0x7f1000f9
            public const int icon_apps = 2131755257;
            
            // aapt resource value: 0x7f1000fa
            public const int icon_batteryCharging = 2131755258;
            
            // aapt resource value: 0x7f1000fb
            public const int icon_batteryFull = 2131755259;
            
            // aapt resource value: 0x7f1000fc
            public const int icon_batteryWarning = 2131755260;
            
            // aapt resource value: 0x7f1000fd
            public const int icon_battery_1 = 2131755261;
            
            // aapt resource value: 0x7f1000fe
            public const int icon_battery_2 = 2131755262;
            
            // aapt resource value: 0x7f1000ff
            public const int icon_battery_3 = 2131755263;
            
            // aapt resource value: 0x7f100100
            public const int icon_battery_4 = 2131755264;
            
            // aapt resource value: 0x7f100101
            public const int icon_battery_5 = 2131755265;
            
            // aapt resource value: 0x7f100102
            public const int icon_battery_6 = 2131755266;
            
            // aapt resource value: 0x7f100103
            public const int icon_battery_7 = 2131755267;
            
            // aapt resource value: 0x7f100104
            public const int icon_battery_8 = 2131755268;
            
            // aapt resource value: 0x7f100105
            public const int icon_battery_9 = 2131755269;
            
            // aapt resource value: 0x7f100106
            public const int icon_bing = 2131755270;
            
            // aapt resource value: 0x7f100107
            public const int icon_bluetooth = 2131755271;
            
            // aapt resource value: 0x7f100108
            public const int icon_blur = 2131755272;
            
            // aapt resource value: 0x7f100109
            public const int icon_border = 2131755273;
            
            // aapt resource value: 0x7f10010a
            public const int icon_borderThickBottom = 2131755274;
            
            // aapt resource value: 0x7f10010b
            public const int icon_brightness = 2131755275;
            
            // aapt resource value: 0x7f10010c
            public const int icon_bulletPoint = 2131755276;
            
            // aapt resource value: 0x7f10010d
            public const int icon_calendarEvents = 2131755277;
            
            // aapt resource value: 0x7f10010e
            public const int icon_calendarLtr = 2131755278;
            
            // aapt resource value: 0x7f10010f
            public const int icon_calendarSettings = 2131755279;
            
            // aapt resource value: 0x7f100110
            public const int icon_calendarToday = 2131755280;
            
            // aapt resource value: 0x7f100111
            public const int icon_cellData_1 = 2131755281;
            
            // aapt resource value: 0x7f100112
            public const int icon_checkMark = 2131755282;
            
            // aapt resource value: 0x7f100113
            public const int icon_cheveronDown = 2131755283;
            
            // aapt resource value: 0x7f100114
            public const int icon_cheveronUp = 2131755284;
            
            // aapt resource value: 0x7f100115
            public const int icon_circledSelect = 2131755285;
            
            // aapt resource value: 0x7f100116
            public const int icon_cloudDownload = 2131755286;
            
            // aapt resource value: 0x7f100117
            public const int icon_collapsed = 2131755287;
            
            // aapt resource value: 0x7f100118
            public const int icon_colorBackground = 2131755288;
            
            // aapt resource value: 0x7f100119
            public const int icon_comment = 2131755289;
            
            // aapt resource value: 0x7f10011a
            public const int icon_connect = 2131755290;
            
            // aapt resource value: 0x7f10011b
            public const int icon_content_description = 2131755291;
            
            // aapt resource value: 0x7f10011c
            public const int icon_copy = 2131755292;
            
            // aapt resource value: 0x7f10011d
            public const int icon_cortana = 2131755293;
            
            // aapt resource value: 0x7f10011e
            public const int icon_cut = 2131755294;
            
            // aapt resource value: 0x7f10011f
            public const int icon_darkTheme = 2131755295;
            
            // aapt resource value: 0x7f100120
            public const int icon_delete = 2131755296;
            
            // aapt resource value: 0x7f100121
            public const int icon_desktop = 2131755297;
            
            // aapt resource value: 0x7f100122
            public const int icon_desktop_empty = 2131755298;
            
            // aapt resource value: 0x7f100123
            public const int icon_details = 2131755299;
            
            // aapt resource value: 0x7f100124
            public const int icon_dialpad = 2131755300;
            
            // aapt resource value: 0x7f100125
            public const int icon_dismiss = 2131755301;
            
            // aapt resource value: 0x7f100126
            public const int icon_displayDays = 2131755302;
            
            // aapt resource value: 0x7f100127
            public const int icon_doNotDisturbOff = 2131755303;
            
            // aapt resource value: 0x7f100128
            public const int icon_doNotDisturbOn = 2131755304;
            
            // aapt resource value: 0x7f100129
            public const int icon_document = 2131755305;
            
            // aapt resource value: 0x7f10012a
            public const int icon_document_onePage = 2131755306;
            
            // aapt resource value: 0x7f10012b
            public const int icon_documentsFolder = 2131755307;
            
            // aapt resource value: 0x7f10012c
            public const int icon_doubleSwipeUp = 2131755308;
            
            // aapt resource value: 0x7f10012d
            public const int icon_doubleTap = 2131755309;
            
            // aapt resource value: 0x7f10012e
            public const int icon_downArrow = 2131755310;
            
            // aapt resource value: 0x7f10012f
            public const int icon_downloadFolder = 2131755311;
            
            // aapt resource value: 0x7f100130
            public const int icon_emptyRecycleBin = 2131755312;
            
            // aapt resource value: 0x7f100131
            public const int icon_erase = 2131755313;
            
            // aapt resource value: 0x7f100132
            public const int icon_eventAsAgenda = 2131755314;
            
            // aapt resource value: 0x7f100133
            public const int icon_eventColor = 2131755315;
            
            // aapt resource value: 0x7f100134
            public const int icon_facebook = 2131755316;
            
            // aapt resource value: 0x7f100135
            public const int icon_findOnDesktop = 2131755317;
            
            // aapt resource value: 0x7f100136
            public const int icon_fingerprint = 2131755318;
            
            // aapt resource value: 0x7f100137
            public const int icon_firstCalendarColumn = 2131755319;
            
            // aapt resource value: 0x7f100138
            public const int icon_flashlight = 2131755320;
            
            // aapt resource value: 0x7f100139
            public const int icon_flashlightOff = 2131755321;
            
            // aapt resource value: 0x7f10013a
            public const int icon_folder = 2131755322;
            
            // aapt resource value: 0x7f10013b
            public const int icon_folderEmpty = 2131755323;
            
            // aapt resource value: 0x7f10013c
            public const int icon_folderPlus = 2131755324;
            
            // aapt resource value: 0x7f10013d
            public const int icon_footer = 2131755325;
            
            // aapt resource value: 0x7f10013e
            public const int icon_freshUpdates = 2131755326;
            
            // aapt resource value: 0x7f10013f
            public const int icon_gesture = 2131755327;
            
            // aapt resource value: 0x7f100140
            public const int icon_google = 2131755328;
            
            // aapt resource value: 0x7f100141
            public const int icon_googlePlay = 2131755329;
            
            // aapt resource value: 0x7f100142
            public const int icon_greenLeaf = 2131755330;
            
            // aapt resource value: 0x7f100143
            public const int icon_hamburger = 2131755331;
            
            // aapt resource value: 0x7f100144
            public const int icon_hardDisk = 2131755332;
            
            // aapt resource value: 0x7f100145
            public const int icon_header = 2131755333;
            
            // aapt resource value: 0x7f100146
            public const int icon_help = 2131755334;
            
            // aapt resource value: 0x7f100147
            public const int icon_hideEye = 2131755335;
            
            // aapt resource value: 0x7f100148
            public const int icon_highlightWeekend = 2131755336;
            
            // aapt resource value: 0x7f100149
            public const int icon_homeButton = 2131755337;
            
            // aapt resource value: 0x7f10014a
            public const int icon_iconPackWand = 2131755338;
            
            // aapt resource value: 0x7f10014b
            public const int icon_image = 2131755339;
            
            // aapt resource value: 0x7f10014c
            public const int icon_image_filled = 2131755340;
            
            // aapt resource value: 0x7f10014d
            public const int icon_info = 2131755341;
            
            // aapt resource value: 0x7f10014e
            public const int icon_renvarexEmail = 2131755342;
            
            // aapt resource value: 0x7f10014f
            public const int icon_renvarexWebsite = 2131755343;
            
            // aapt resource value: 0x7f100150
            public const int icon_keyboard = 2131755344;
            
            // aapt resource value: 0x7f100151
            public const int icon_languages = 2131755345;
            
            // aapt resource value: 0x7f100152
            public const int icon_launcher = 2131755346;
            
            // aapt resource value: 0x7f100153
            public const int icon_launcherSettings = 2131755347;
            
            // aapt resource value: 0x7f100154
            public const int icon_leaf = 2131755348;
            
            // aapt resource value: 0x7f100155
            public const int icon_leftArrow = 2131755349;
            
            // aapt resource value: 0x7f100156
            public const int icon_location = 2131755350;
            
            // aapt resource value: 0x7f100157
            public const int icon_lockedFolder = 2131755351;
            
            // aapt resource value: 0x7f100158
            public const int icon_lockedFolderEmpty = 2131755352;
            
            // aapt resource value: 0x7f100159
            public const int icon_maximize = 2131755353;
            
            // aapt resource value: 0x7f10015a
            public const int icon_memoryRam = 2131755354;
            
            // aapt resource value: 0x7f10015b
            public const int icon_microphone = 2131755355;
            
            // aapt resource value: 0x7f10015c
            public const int icon_minimize = 2131755356;
            
            // aapt resource value: 0x7f10015d
            public const int icon_mobileHotspot = 2131755357;
            
            // aapt resource value: 0x7f10015e
            public const int icon_move = 2131755358;
            
            // aapt resource value: 0x7f10015f
            public const int icon_moveOutOfFolder = 2131755359;
            
            // aapt resource value: 0x7f100160
            public const int icon_musicNote = 2131755360;
            
            // aapt resource value: 0x7f100161
            public const int icon_newWindow = 2131755361;
            
            // aapt resource value: 0x7f100162
            public const int icon_notification = 2131755362;
            
            // aapt resource value: 0x7f100163
            public const int icon_notificationOff = 2131755363;
            
            // aapt resource value: 0x7f100164
            public const int icon_notificationOn = 2131755364;
            
            // aapt resource value: 0x7f100165
            public const int icon_oneDrive = 2131755365;
            
            // aapt resource value: 0x7f100166
            public const int icon_openApp = 2131755366;
            
            // aapt resource value: 0x7f100167
            public const int icon_openFolder = 2131755367;
            
            // aapt resource value: 0x7f100168
            public const int icon_originalLocation = 2131755368;
            
            // aapt resource value: 0x7f100169
            public const int icon_paste = 2131755369;
            
            // aapt resource value: 0x7f10016a
            public const int icon_payment = 2131755370;
            
            // aapt resource value: 0x7f10016b
            public const int icon_person = 2131755371;
            
            // aapt resource value: 0x7f10016c
            public const int icon_personalizeOptions = 2131755372;
            
            // aapt resource value: 0x7f10016d
            public const int icon_pin = 2131755373;
            
            // aapt resource value: 0x7f10016e
            public const int icon_pinOff = 2131755374;
            
            // aapt resource value: 0x7f10016f
            public const int icon_plus = 2131755375;
            
            // aapt resource value: 0x7f100170
            public const int icon_powerSwitch = 2131755376;
            
            // aapt resource value: 0x7f100171
            public const int icon_premium = 2131755377;
            
            // aapt resource value: 0x7f100172
            public const int icon_questionMark = 2131755378;
            
            // aapt resource value: 0x7f100173
            public const int icon_quickAction = 2131755379;
            
            // aapt resource value: 0x7f100174
            public const int icon_quickAction_note = 2131755380;
            
            // aapt resource value: 0x7f100176
            public const int icon_reddit = 2131755382;
            
            // aapt resource value: 0x7f100175
            public const int icon_recent = 2131755381;
            
            // aapt resource value: 0x7f100177
            public const int icon_refresh = 2131755383;
            
            // aapt resource value: 0x7f100178
            public const int icon_removeFromDesktop = 2131755384;
            
            // aapt resource value: 0x7f100179
            public const int icon_removeFromList = 2131755385;
            
            // aapt resource value: 0x7f10017a
            public const int icon_removeFromTile = 2131755386;
            
            // aapt resource value: 0x7f10017b
            public const int icon_rename = 2131755387;
            
            // aapt resource value: 0x7f10017c
            public const int icon_resize = 2131755388;
            
            // aapt resource value: 0x7f10017d
            public const int icon_resizeWindowMarker = 2131755389;
            
            // aapt resource value: 0x7f10017e
            public const int icon_restore = 2131755390;
            
            // aapt resource value: 0x7f10017f
            public const int icon_ribbonBar = 2131755391;
            
            // aapt resource value: 0x7f100180
            public const int icon_rightArrow = 2131755392;
            
            // aapt resource value: 0x7f100181
            public const int icon_rightSwipeUp = 2131755393;
            
            // aapt resource value: 0x7f100182
            public const int icon_roationLock = 2131755394;
            
            // aapt resource value: 0x7f100183
            public const int icon_roationUnlock = 2131755395;
            
            // aapt resource value: 0x7f100184
            public const int icon_save = 2131755396;
            
            // aapt resource value: 0x7f100185
            public const int icon_sdCard = 2131755397;
            
            // aapt resource value: 0x7f100186
            public const int icon_search = 2131755398;
            
            // aapt resource value: 0x7f100187
            public const int icon_selectAll = 2131755399;
            
            // aapt resource value: 0x7f100188
            public const int icon_settings = 2131755400;
            
            // aapt resource value: 0x7f100189
            public const int icon_share = 2131755401;
            
            // aapt resource value: 0x7f10018a
            public const int icon_shortcut = 2131755402;
            
            // aapt resource value: 0x7f10018b
            public const int icon_showCheckboxes = 2131755403;
            
            // aapt resource value: 0x7f10018c
            public const int icon_showEye = 2131755404;
            
            // aapt resource value: 0x7f10018d
            public const int icon_shrink = 2131755405;
            
            // aapt resource value: 0x7f10018e
            public const int icon_signout = 2131755406;
            
            // aapt resource value: 0x7f10018f
            public const int icon_singleTap = 2131755407;
            
            // aapt resource value: 0x7f100190
            public const int icon_startButton = 2131755408;
            
            // aapt resource value: 0x7f100191
            public const int icon_startMenuIcons = 2131755409;
            
            // aapt resource value: 0x7f100192
            public const int icon_storage = 2131755410;
            
            // aapt resource value: 0x7f100193
            public const int icon_suggestions = 2131755411;
            
            // aapt resource value: 0x7f100194
            public const int icon_swipeRight = 2131755412;
            
            // aapt resource value: 0x7f100195
            public const int icon_swipeUp = 2131755413;
            
            // aapt resource value: 0x7f100196
            public const int icon_sync = 2131755414;
            
            // aapt resource value: 0x7f100197
            public const int icon_tabDesktop = 2131755415;
            
            // aapt resource value: 0x7f100198
            public const int icon_taskbar = 2131755416;
            
            // aapt resource value: 0x7f100199
            public const int icon_themeColor = 2131755417;
            
            // aapt resource value: 0x7f10019a
            public const int icon_timeSettings = 2131755418;
            
            // aapt resource value: 0x7f10019b
            public const int icon_twitter = 2131755419;
            
            // aapt resource value: 0x7f10019c
            public const int icon_unSelectAll = 2131755420;
            
            // aapt resource value: 0x7f10019d
            public const int icon_uninstall = 2131755421;
            
            // aapt resource value: 0x7f10019e
            public const int icon_unlock = 2131755422;
            
            // aapt resource value: 0x7f10019f
            public const int icon_unpinFilled = 2131755423;
            
            // aapt resource value: 0x7f1001a0
            public const int icon_unzip = 2131755424;
            
            // aapt resource value: 0x7f1001a1
            public const int icon_upArrow = 2131755425;
            
            // aapt resource value: 0x7f1001a2
            public const int icon_videoClip = 2131755426;
            
            // aapt resource value: 0x7f1001a3
            public const int icon_volume_2 = 2131755427;
            
            // aapt resource value: 0x7f1001a4
            public const int icon_volume_full = 2131755428;
            
            // aapt resource value: 0x7f1001a5
            public const int icon_volume_half = 2131755429;
            
            // aapt resource value: 0x7f1001a6
            public const int icon_volume_mute = 2131755430;
            
            // aapt resource value: 0x7f1001a7
            public const int icon_volume_vibrate = 2131755431;
            
            // aapt resource value: 0x7f1001a8
            public const int icon_wallpaper = 2131755432;
            
            // aapt resource value: 0x7f1001a9
            public const int icon_warning = 2131755433;
            
            // aapt resource value: 0x7f1001aa
            public const int icon_widget = 2131755434;
            
            // aapt resource value: 0x7f1001ab
            public const int icon_wifi_1 = 2131755435;
            
            // aapt resource value: 0x7f1001ac
            public const int icon_window = 2131755436;
            
            // aapt resource value: 0x7f1001ad
            public const int icon_windowMultiple = 2131755437;
            
            // aapt resource value: 0x7f1001ae
            public const int icon_windowsSettings = 2131755438;
            
            // aapt resource value: 0x7f1001af
            public const int icon_youtube = 2131755439;
            
            // aapt resource value: 0x7f1001b0
            public const int icon_youtubeExtension = 2131755440;
            
            // aapt resource value: 0x7f1001b1
            public const int icon_zip = 2131755441;
            
            // aapt resource value: 0x7f1003fa
            public const int iconPackNotSupportedFormat = 2131756026;
            
            // aapt resource value: 0x7f1003fb
            public const int iconpacksvailable_label = 2131756027;
            
            // aapt resource value: 0x7f1003fc
            public const int icons8_more = 2131756028;
            
            // aapt resource value: 0x7f1003fd
            public const int icons8_thin_left = 2131756029;
            
            // aapt resource value: 0x7f1003fe
            public const int icons8_thin_right = 2131756030;
            
            // aapt resource value: 0x7f1003ff
            public const int Images = 2131756031;
            
            // aapt resource value: 0x7f100400
            public const int intent_data_write_failed_message = 2131756032;
            
            // aapt resource value: 0x7f100401
            public const int internal_launcher_error = 2131756033;
            
            // aapt resource value: 0x7f100402
            public const int InternetSettingsNotFound = 2131756034;
            
            // aapt resource value: 0x7f100403
            public const int invalidSearch = 2131756035;
            
            // aapt resource value: 0x7f100404
            public const int invokeThemeChanged = 2131756036;
            
            // aapt resource value: 0x7f100405
            public const int ion_battery_charging = 2131756037;
            
            // aapt resource value: 0x7f1001b3
            public const int item_view_role_description = 2131755443;
            
            // aapt resource value: 0x7f100406
            public const int Jobs_Search_search = 2131756038;
            
            // aapt resource value: 0x7f100407
            public const int jsutificationToOpenFlashlightQuickActionToast = 2131756039;
            
            // aapt resource value: 0x7f100408
            public const int jsutificationToShowHotspotQuickActionToast = 2131756040;
            
            // aapt resource value: 0x7f1001b4
            public const int keyguard_disabled = 2131755444;
            
            // aapt resource value: 0x7f100409
            public const int language_selection_title = 2131756041;
            
            // aapt resource value: 0x7f1001b5
            public const int languagesView_languageSettings = 2131755445;
            
            // aapt resource value: 0x7f1001b6
            public const int languagesView_supportedLanguages = 2131755446;
            
            // aapt resource value: 0x7f10040a
            public const int LastIcon_To_NextDesktop_ErrorMessage = 2131756042;
            
            // aapt resource value: 0x7f10040b
            public const int later = 2131756043;
            
            // aapt resource value: 0x7f10040c
            public const int launcher_permissions_access_alert_message = 2131756044;
            
            // aapt resource value: 0x7f1001b7
            public const int launcherVersionOldDialog_description = 2131755447;
            
            // aapt resource value: 0x7f1001b8
            public const int launcherVersionOldDialog_title = 2131755448;
            
            // aapt resource value: 0x7f1001b9
            public const int library_name = 2131755449;
            
            // aapt resource value: 0x7f10040d
            public const int list_header_fresh_apps = 2131756045;
            
            // aapt resource value: 0x7f10040e
            public const int list_header_recently_used_apps = 2131756046;
            
            // aapt resource value: 0x7f10040f
            public const int location_altitude_and_longitude = 2131756047;
            
            // aapt resource value: 0x7f100410
            public const int location_fetching = 2131756048;
            
            // aapt resource value: 0x7f100411
            public const int location_latitude_and_longitude = 2131756049;
            
            // aapt resource value: 0x7f100412
            public const int location_longitude_and_longitude = 2131756050;
            
            // aapt resource value: 0x7f100413
            public const int location_not_available = 2131756051;
            
            // aapt resource value: 0x7f100414
            public const int location_updated_on_format = 2131756052;
            
            // aapt resource value: 0x7f1001ba
            public const int locationAltitudeFormat = 2131755450;
            
            // aapt resource value: 0x7f1001bb
            public const int locationError = 2131755451;
            
            // aapt resource value: 0x7f1001bc
            public const int locationLatitudeFormat = 2131755452;
            
            // aapt resource value: 0x7f1001bd
            public const int locationLongitudeFormat = 2131755453;
            
            // aapt resource value: 0x7f100415
            public const int locationMessage = 2131756053;
            
            // aapt resource value: 0x7f100416
            public const int main_menu_icon_label_append = 2131756054;
            
            // aapt resource value: 0x7f100417
            public const int main_theme_color = 2131756055;
            
            // aapt resource value: 0x7f100004
            public const int MakeDefaultLauncher = 2131755012;
            
            // aapt resource value: 0x7f1001be
            public const int material_clock_display_divider = 2131755454;
            
            // aapt resource value: 0x7f1001bf
            public const int material_clock_toggle_content_description = 2131755455;
            
            // aapt resource value: 0x7f100418
            public const int Material_headset = 2131756056;
            
            // aapt resource value: 0x7f1001c0
            public const int material_hour_selection = 2131755456;
            
            // aapt resource value: 0x7f1001c1
            public const int material_hour_suffix = 2131755457;
            
            // aapt resource value: 0x7f100419
            public const int material_icon_chevron_down = 2131756057;
            
            // aapt resource value: 0x7f10041a
            public const int material_icon_chevron_up = 2131756058;
            
            // aapt resource value: 0x7f10041b
            public const int material_icon_create_new_shortcut = 2131756059;
            
            // aapt resource value: 0x7f10041c
            public const int material_icon_name_copy = 2131756060;
            
            // aapt resource value: 0x7f10041d
            public const int material_icon_name_create_new_file = 2131756061;
            
            // aapt resource value: 0x7f10041e
            public const int material_icon_name_cut = 2131756062;
            
            // aapt resource value: 0x7f10041f
            public const int material_icon_name_delete = 2131756063;
            
            // aapt resource value: 0x7f100420
            public const int material_icon_name_delete_sweep = 2131756064;
            
            // aapt resource value: 0x7f100421
            public const int material_icon_name_desktop_shortcut = 2131756065;
            
            // aapt resource value: 0x7f100422
            public const int material_icon_name_details = 2131756066;
            
            // aapt resource value: 0x7f100423
            public const int material_icon_name_folder_zip = 2131756067;
            
            // aapt resource value: 0x7f100424
            public const int material_icon_name_folder_zip_upside_down = 2131756068;
            
            // aapt resource value: 0x7f100425
            public const int material_icon_name_logout = 2131756069;
            
            // aapt resource value: 0x7f100426
            public const int material_icon_name_open_folder = 2131756070;
            
            // aapt resource value: 0x7f100427
            public const int material_icon_name_paste = 2131756071;
            
            // aapt resource value: 0x7f100428
            public const int material_icon_name_pin = 2131756072;
            
            // aapt resource value: 0x7f100429
            public const int material_icon_name_pin_remove = 2131756073;
            
            // aapt resource value: 0x7f10042a
            public const int material_icon_name_refresh = 2131756074;
            
            // aapt resource value: 0x7f10042b
            public const int material_icon_name_restore = 2131756075;
            
            // aapt resource value: 0x7f10042c
            public const int material_icon_name_share = 2131756076;
            
            // aapt resource value: 0x7f10042d
            public const int material_icon_name_uninstall = 2131756077;
            
            // aapt resource value: 0x7f10042e
            public const int Material_image = 2131756078;
            
            // aapt resource value: 0x7f1001c2
            public const int material_minute_selection = 2131755458;
            
            // aapt resource value: 0x7f1001c3
            public const int material_minute_suffix = 2131755459;
            
            // aapt resource value: 0x7f10042f
            public const int Material_monitor = 2131756079;
            
            // aapt resource value: 0x7f1001c4
            public const int material_slider_range_end = 2131755460;
            
            // aapt resource value: 0x7f1001c5
            public const int material_slider_range_start = 2131755461;
            
            // aapt resource value: 0x7f1001c6
            public const int material_timepicker_am = 2131755462;
            
            // aapt resource value: 0x7f1001c7
            public const int material_timepicker_clock_mode_description = 2131755463;
            
            // aapt resource value: 0x7f1001c8
            public const int material_timepicker_hour = 2131755464;
            
            // aapt resource value: 0x7f1001c9
            public const int material_timepicker_minute = 2131755465;
            
            // aapt resource value: 0x7f1001ca
            public const int material_timepicker_pm = 2131755466;
            
            // aapt resource value: 0x7f1001cb
            public const int material_timepicker_select_time = 2131755467;
            
            // aapt resource value: 0x7f1001cc
            public const int material_timepicker_text_input_mode_description = 2131755468;
            
            // aapt resource value: 0x7f100430
            public const int Material_video_camera = 2131756080;
            
            // aapt resource value: 0x7f100431
            public const int MediaLabel = 2131756081;
            
            // aapt resource value: 0x7f100432
            public const int MediaLocationPermission = 2131756082;
            
            // aapt resource value: 0x7f100433
            public const int memory_low_topic = 2131756083;
            
            // aapt resource value: 0x7f100434
            public const int memory_usage_format = 2131756084;
            
            // aapt resource value: 0x7f100435
            public const int memoryMeterDescription = 2131756085;
            
            // aapt resource value: 0x7f100436
            public const int memorymeterEDisk = 2131756086;
            
            // aapt resource value: 0x7f100437
            public const int memorymeterLDisk = 2131756087;
            
            // aapt resource value: 0x7f100438
            public const int memorymeterRam = 2131756088;
            
            // aapt resource value: 0x7f1001cd
            public const int memoryView_availableLabel = 2131755469;
            
            // aapt resource value: 0x7f1001ce
            public const int memoryView_diskSpace = 2131755470;
            
            // aapt resource value: 0x7f1001cf
            public const int memoryView_externalMemory = 2131755471;
            
            // aapt resource value: 0x7f1001d0
            public const int memoryView_internalMemory = 2131755472;
            
            // aapt resource value: 0x7f1001d1
            public const int memoryView_memoryLowWarning = 2131755473;
            
            // aapt resource value: 0x7f1001d2
            public const int memoryView_memoryUsageFormat = 2131755474;
            
            // aapt resource value: 0x7f1001d3
            public const int memoryView_ram = 2131755475;
            
            // aapt resource value: 0x7f100439
            public const int menu_recentlyUsed = 2131756089;
            
            // aapt resource value: 0x7f10043a
            public const int MenuFailedToAppearError = 2131756090;
            
            // aapt resource value: 0x7f10043b
            public const int message_about_battery_charge_off = 2131756091;
            
            // aapt resource value: 0x7f10043c
            public const int message_about_battery_charge_on = 2131756092;
            
            // aapt resource value: 0x7f10043d
            public const int message_about_low_battery = 2131756093;
            
            // aapt resource value: 0x7f10043e
            public const int message_about_memory_low = 2131756094;
            
            // aapt resource value: 0x7f10043f
            public const int message_about_raise_memory = 2131756095;
            
            // aapt resource value: 0x7f100440
            public const int message_clipboard_empty_file = 2131756096;
            
            // aapt resource value: 0x7f100441
            public const int message_default_set_warning = 2131756097;
            
            // aapt resource value: 0x7f100442
            public const int message_make_this_default_launcher = 2131756098;
            
            // aapt resource value: 0x7f100443
            public const int message_no_valid_shortcut_exists = 2131756099;
            
            // aapt resource value: 0x7f100444
            public const int message_paste_failure = 2131756100;
            
            // aapt resource value: 0x7f100445
            public const int message_unable_to_open_app = 2131756101;
            
            // aapt resource value: 0x7f100446
            public const int message_window_show_keyboard_label = 2131756102;
            
            // aapt resource value: 0x7f100447
            public const int messageCanNotShareMoreThanXFileAtOnce = 2131756103;
            
            // aapt resource value: 0x7f100448
            public const int messageFileOrFolderNotFound = 2131756104;
            
            // aapt resource value: 0x7f100449
            public const int messageFileSelfCopy = 2131756105;
            
            // aapt resource value: 0x7f10044a
            public const int messageFolderAlreadyExists = 2131756106;
            
            // aapt resource value: 0x7f10044b
            public const int messageLinksToDownloadApplications = 2131756107;
            
            // aapt resource value: 0x7f10044c
            public const int messageNoAppFound = 2131756108;
            
            // aapt resource value: 0x7f10044d
            public const int messageSelfSubfolderCopy = 2131756109;
            
            // aapt resource value: 0x7f10044e
            public const int messageSharingFoldersNotSupported = 2131756110;
            
            // aapt resource value: 0x7f10044f
            public const int messageSomeOfTheFilesAreNotAvailableAnymore = 2131756111;
            
            // aapt resource value: 0x7f100450
            public const int mobileHotspotSettingsDescription = 2131756112;
            
            // aapt resource value: 0x7f1001d4
            public const int mtrl_badge_numberless_content_description = 2131755476;
            
            // aapt resource value: 0x7f1001d5
            public const int mtrl_chip_close_icon_content_description = 2131755477;
            
            // aapt resource value: 0x7f1001d6
            public const int mtrl_exceed_max_badge_number_content_description = 2131755478;
            
            // aapt resource value: 0x7f1001d7
            public const int mtrl_exceed_max_badge_number_suffix = 2131755479;
            
            // aapt resource value: 0x7f1001d8
            public const int mtrl_picker_a11y_next_month = 2131755480;
            
            // aapt resource value: 0x7f1001d9
            public const int mtrl_picker_a11y_prev_month = 2131755481;
            
            // aapt resource value: 0x7f1001da
            public const int mtrl_picker_announce_current_selection = 2131755482;
            
            // aapt resource value: 0x7f1001db
            public const int mtrl_picker_cancel = 2131755483;
            
            // aapt resource value: 0x7f1001dc
            public const int mtrl_picker_confirm = 2131755484;
            
            // aapt resource value: 0x7f1001dd
            public const int mtrl_picker_date_header_selected = 2131755485;
            
            // aapt resource value: 0x7f1001de
            public const int mtrl_picker_date_header_title = 2131755486;
            
            // aapt resource value: 0x7f1001df
            public const int mtrl_picker_date_header_unselected = 2131755487;
            
            // aapt resource value: 0x7f1001e0
            public const int mtrl_picker_day_of_week_column_header = 2131755488;
            
            // aapt resource value: 0x7f1001e1
            public const int mtrl_picker_invalid_format = 2131755489;
            
            // aapt resource value: 0x7f1001e2
            public const int mtrl_picker_invalid_format_example = 2131755490;
            
            // aapt resource value: 0x7f1001e3
            public const int mtrl_picker_invalid_format_use = 2131755491;
            
            // aapt resource value: 0x7f1001e4
            public const int mtrl_picker_invalid_range = 2131755492;
            
            // aapt resource value: 0x7f1001e5
            public const int mtrl_picker_navigate_to_year_description = 2131755493;
            
            // aapt resource value: 0x7f1001e6
            public const int mtrl_picker_out_of_range = 2131755494;
            
            // aapt resource value: 0x7f1001e7
            public const int mtrl_picker_range_header_only_end_selected = 2131755495;
            
            // aapt resource value: 0x7f1001e8
            public const int mtrl_picker_range_header_only_start_selected = 2131755496;
            
            // aapt resource value: 0x7f1001e9
            public const int mtrl_picker_range_header_selected = 2131755497;
            
            // aapt resource value: 0x7f1001ea
            public const int mtrl_picker_range_header_title = 2131755498;
            
            // aapt resource value: 0x7f1001eb
            public const int mtrl_picker_range_header_unselected = 2131755499;
            
            // aapt resource value: 0x7f1001ec
            public const int mtrl_picker_save = 2131755500;
            
            // aapt resource value: 0x7f1001ed
            public const int mtrl_picker_text_input_date_hint = 2131755501;
            
            // aapt resource value: 0x7f1001ee
            public const int mtrl_picker_text_input_date_range_end_hint = 2131755502;
            
            // aapt resource value: 0x7f1001ef
            public const int mtrl_picker_text_input_date_range_start_hint = 2131755503;
            
            // aapt resource value: 0x7f1001f0
            public const int mtrl_picker_text_input_day_abbr = 2131755504;
            
            // aapt resource value: 0x7f1001f1
            public const int mtrl_picker_text_input_month_abbr = 2131755505;
            
            // aapt resource value: 0x7f1001f2
            public const int mtrl_picker_text_input_year_abbr = 2131755506;
            
            // aapt resource value: 0x7f1001f3
            public const int mtrl_picker_toggle_to_calendar_input_mode = 2131755507;
            
            // aapt resource value: 0x7f1001f4
            public const int mtrl_picker_toggle_to_day_selection = 2131755508;
            
            // aapt resource value: 0x7f1001f5
            public const int mtrl_picker_toggle_to_text_input_mode = 2131755509;
            
            // aapt resource value: 0x7f1001f6
            public const int mtrl_picker_toggle_to_year_selection = 2131755510;
            
            // aapt resource value: 0x7f100451
            public const int MU_Airplane = 2131756113;
            
            // aapt resource value: 0x7f100452
            public const int MU_BluetoothDisabled = 2131756114;
            
            // aapt resource value: 0x7f100453
            public const int MU_DeveloperModeFlashlight = 2131756115;
            
            // aapt resource value: 0x7f100454
            public const int MU_DeveloperModeFlashlight_shape = 2131756116;
            
            // aapt resource value: 0x7f100455
            public const int MU_NetworkCell = 2131756117;
            
            // aapt resource value: 0x7f100456
            public const int MU_ScreenLockRotation = 2131756118;
            
            // aapt resource value: 0x7f100457
            public const int MU_ScreenRotation = 2131756119;
            
            // aapt resource value: 0x7f100458
            public const int MU_SettingsBrightness = 2131756120;
            
            // aapt resource value: 0x7f100459
            public const int MU_SettingsInputHdmi = 2131756121;
            
            // aapt resource value: 0x7f10045a
            public const int mustbeallowedtousethissetting = 2131756122;
            
            // aapt resource value: 0x7f10045b
            public const int NavigationError = 2131756123;
            
            // aapt resource value: 0x7f10045c
            public const int NeedShortcutAppError = 2131756124;
            
            // aapt resource value: 0x7f10045d
            public const int NewFolder = 2131756125;
            
            // aapt resource value: 0x7f1001f7
            public const int no = 2131755511;
            
            // aapt resource value: 0x7f10045e
            public const int no_text_name = 2131756126;
            
            // aapt resource value: 0x7f10045f
            public const int noIconPackChangeForThisApp = 2131756127;
            
            // aapt resource value: 0x7f100460
            public const int noiconpacks_label = 2131756128;
            
            // aapt resource value: 0x7f100461
            public const int NotAbleToScanTryRoutingToPermission = 2131756129;
            
            // aapt resource value: 0x7f100462
            public const int NothingFoundMessage = 2131756130;
            
            // aapt resource value: 0x7f100463
            public const int Notification = 2131756131;
            
            // aapt resource value: 0x7f1001f8
            public const int notification_appNotifications_buttonText = 2131755512;
            
            // aapt resource value: 0x7f1001f9
            public const int notification_hiddenApp = 2131755513;
            
            // aapt resource value: 0x7f1001fa
            public const int notification_hideWhenNoNotification = 2131755514;
            
            // aapt resource value: 0x7f1001fb
            public const int notification_listenToNotifications_buttonText = 2131755515;
            
            // aapt resource value: 0x7f1001fc
            public const int notification_notificationEmptyMessageString = 2131755516;
            
            // aapt resource value: 0x7f100464
            public const int notificationReadAccessMessage = 2131756132;
            
            // aapt resource value: 0x7f100465
            public const int notifications_notifications = 2131756133;
            
            // aapt resource value: 0x7f100466
            public const int notLaunchApppErrorFormat = 2131756134;
            
            // aapt resource value: 0x7f100005
            public const int Ok = 2131755013;
            
            // aapt resource value: 0x7f100467
            public const int ok = 2131756135;
            
            // aapt resource value: 0x7f100468
            public const int onedrive_folder_color = 2131756136;
            
            // aapt resource value: 0x7f100469
            public const int onedrive_icon = 2131756137;
            
            // aapt resource value: 0x7f1001fd
            public const int onedriveAccount_SignOut = 2131755517;
            
            // aapt resource value: 0x7f1001fe
            public const int onedrive_cacheClearedMessage = 2131755518;
            
            // aapt resource value: 0x7f10046a
            public const int op_options_menu_item_apps = 2131756138;
            
            // aapt resource value: 0x7f1001ff
            public const int operation_retry = 2131755519;
            
            // aapt resource value: 0x7f10046b
            public const int options_menu_item_launcher = 2131756139;
            
            // aapt resource value: 0x7f10046c
            public const int original_location = 2131756140;
            
            // aapt resource value: 0x7f10046d
            public const int original_location_not_found = 2131756141;
            
            // aapt resource value: 0x7f100200
            public const int password_toggle_content_description = 2131755520;
            
            // aapt resource value: 0x7f10046e
            public const int paste = 2131756142;
            
            // aapt resource value: 0x7f100201
            public const int path_password_eye = 2131755521;
            
            // aapt resource value: 0x7f100202
            public const int path_password_eye_mask_strike_through = 2131755522;
            
            // aapt resource value: 0x7f100203
            public const int path_password_eye_mask_visible = 2131755523;
            
            // aapt resource value: 0x7f100204
            public const int path_password_strike_through = 2131755524;
            
            // aapt resource value: 0x7f100205
            public const int paymentControl_headerText = 2131755525;
            
            // aapt resource value: 0x7f100206
            public const int paymentControl_managePurchases = 2131755526;
            
            // aapt resource value: 0x7f100207
            public const int paymentControl_nextDonationDateDisplayFormat = 2131755527;
            
            // aapt resource value: 0x7f100208
            public const int paymentControl_noSkuListFound = 2131755528;
            
            // aapt resource value: 0x7f100209
            public const int paymentControl_purchasedDateFormat = 2131755529;
            
            // aapt resource value: 0x7f10020a
            public const int paymentControl_purchasedOrderIdFormat = 2131755530;
            
            // aapt resource value: 0x7f10020b
            public const int paymentControl_purchasedStatusFormat = 2131755531;
            
            // aapt resource value: 0x7f10020c
            public const int paymentControl_viewPremiumFeatures = 2131755532;
            
            // aapt resource value: 0x7f10020d
            public const int paymentDialog_alreadyOwned = 2131755533;
            
            // aapt resource value: 0x7f10020e
            public const int paymentDialog_buy = 2131755534;
            
            // aapt resource value: 0x7f10020f
            public const int paymentDialog_noActiveSubscription = 2131755535;
            
            // aapt resource value: 0x7f100210
            public const int paymentDialog_purchaseCancelled = 2131755536;
            
            // aapt resource value: 0x7f100211
            public const int paymentDialog_purchaseError = 2131755537;
            
            // aapt resource value: 0x7f100212
            public const int paymentDialog_purchaseSucceeded = 2131755538;
            
            // aapt resource value: 0x7f100213
            public const int permissionErrorFormat = 2131755539;
            
            // aapt resource value: 0x7f100006
            public const int Permission_justification_doNotDisturb = 2131755014;
            
            // aapt resource value: 0x7f100007
            public const int Permission_justification_doNotDisturb_from_volumeView = 2131755015;
            
            // aapt resource value: 0x7f100008
            public const int Permission_justification_location_from_cellInfoView = 2131755016;
            
            // aapt resource value: 0x7f100009
            public const int Permission_justification_location_from_locationView = 2131755017;
            
            // aapt resource value: 0x7f10000a
            public const int Permission_justification_location_from_quickActionView = 2131755018;
            
            // aapt resource value: 0x7f10000b
            public const int Permission_justification_location_from_volumeView = 2131755019;
            
            // aapt resource value: 0x7f10000c
            public const int Permission_justification_location_from_wifiView = 2131755020;
            
            // aapt resource value: 0x7f10000d
            public const int Permission_justification_readPhoneState_from_cellView = 2131755021;
            
            // aapt resource value: 0x7f100214
            public const int permission_manager_accessMediaLocationPermission_justification = 2131755540;
            
            // aapt resource value: 0x7f100215
            public const int permission_manager_callPermission_justification = 2131755541;
            
            // aapt resource value: 0x7f100216
            public const int permission_manager_cameraPermission_justification = 2131755542;
            
            // aapt resource value: 0x7f100217
            public const int permission_manager_permission_required = 2131755543;
            
            // aapt resource value: 0x7f100218
            public const int permission_manager_readCalendarPermission_justification = 2131755544;
            
            // aapt resource value: 0x7f100219
            public const int permission_manager_storagePermission_justification = 2131755545;
            
            // aapt resource value: 0x7f10021a
            public const int permission_manager_storagePermission_wallpaperThemeColorRead_justification = 2131755546;
            
            // aapt resource value: 0x7f10046f
            public const int permissionReasonForSDCardReadWrite = 2131756143;
            
            // aapt resource value: 0x7f100470
            public const int permissions_are_needed = 2131756144;
            
            // aapt resource value: 0x7f100471
            public const int permissionToSelectWallpaperThemeColor = 2131756145;
            
            // aapt resource value: 0x7f100472
            public const int personalize_background_settings_label_append = 2131756146;
            
            // aapt resource value: 0x7f100473
            public const int personalize_desktop_settings_label_append = 2131756147;
            
            // aapt resource value: 0x7f100474
            public const int personalize_gears_settings_label_append = 2131756148;
            
            // aapt resource value: 0x7f100475
            public const int personalize_gestures_label_append = 2131756149;
            
            // aapt resource value: 0x7f100476
            public const int personalize_start_panel_settings_label_append = 2131756150;
            
            // aapt resource value: 0x7f100477
            public const int personalize_taskbar_settings_label_append = 2131756151;
            
            // aapt resource value: 0x7f100478
            public const int personalize_theme_settings_label_append = 2131756152;
            
            // aapt resource value: 0x7f100479
            public const int personalize_time_settings_label_append = 2131756153;
            
            // aapt resource value: 0x7f10047a
            public const int personalize_windows_settings_label_append = 2131756154;
            
            // aapt resource value: 0x7f10021b
            public const int personalizeTime_calendarSettings = 2131755547;
            
            // aapt resource value: 0x7f10021c
            public const int personalizeTime_displayDaysInYearView = 2131755548;
            
            // aapt resource value: 0x7f10021d
            public const int personalizeTime_highlightWeekendColumns = 2131755549;
            
            // aapt resource value: 0x7f10021e
            public const int personalizeTime_makeMondayStartOfTheWeek = 2131755550;
            
            // aapt resource value: 0x7f10021f
            public const int personalizeTime_registeredCalendars = 2131755551;
            
            // aapt resource value: 0x7f100220
            public const int personalizeTime_resetCalendarViewOnClose = 2131755552;
            
            // aapt resource value: 0x7f100221
            public const int personalizeTime_showAgendaView = 2131755553;
            
            // aapt resource value: 0x7f100222
            public const int personalizeTime_showEventOriginalColor = 2131755554;
            
            // aapt resource value: 0x7f100223
            public const int personalizeTime_showEventsInCalendar = 2131755555;
            
            // aapt resource value: 0x7f100224
            public const int personalizeTime_swipeVerticallyToChangeMonth = 2131755556;
            
            // aapt resource value: 0x7f100225
            public const int personalizeTime_timeSettings = 2131755557;
            
            // aapt resource value: 0x7f100226
            public const int personalize_LockTiles = 2131755558;
            
            // aapt resource value: 0x7f100229
            public const int personalize_add_recyclebin_shortcut = 2131755561;
            
            // aapt resource value: 0x7f10022a
            public const int personalize_add_this_pc_shortcut = 2131755562;
            
            // aapt resource value: 0x7f10022b
            public const int personalize_administrator = 2131755563;
            
            // aapt resource value: 0x7f10022c
            public const int personalize_administratorDescription = 2131755564;
            
            // aapt resource value: 0x7f10022d
            public const int personalize_app_iconPackCustomizationsExpandableText = 2131755565;
            
            // aapt resource value: 0x7f10022e
            public const int personalize_app_iconPackCustomizationsNotFoundMessageText = 2131755566;
            
            // aapt resource value: 0x7f10022f
            public const int personalize_app_labelCustomizationsExpandableText = 2131755567;
            
            // aapt resource value: 0x7f100230
            public const int personalize_app_labelCustomizationsNotFoundMessageText = 2131755568;
            
            // aapt resource value: 0x7f100231
            public const int personalize_app_resetIconPacksDialogMessage = 2131755569;
            
            // aapt resource value: 0x7f100232
            public const int personalize_app_resetIconPacksDialogTitle = 2131755570;
            
            // aapt resource value: 0x7f100233
            public const int personalize_app_resetLabelsDialogMessage = 2131755571;
            
            // aapt resource value: 0x7f100234
            public const int personalize_app_resetLabelsDialogTitle = 2131755572;
            
            // aapt resource value: 0x7f100235
            public const int personalize_apps = 2131755573;
            
            // aapt resource value: 0x7f100236
            public const int personalize_appsCustomization = 2131755574;
            
            // aapt resource value: 0x7f100237
            public const int personalize_apps_changeIcons_description = 2131755575;
            
            // aapt resource value: 0x7f100238
            public const int personalize_audio_folder_color_label = 2131755576;
            
            // aapt resource value: 0x7f100239
            public const int personalize_background = 2131755577;
            
            // aapt resource value: 0x7f10023a
            public const int personalize_backupAndRestoreSettings = 2131755578;
            
            // aapt resource value: 0x7f10023b
            public const int personalize_backupFailedError = 2131755579;
            
            // aapt resource value: 0x7f10023c
            public const int personalize_backupLauncherNote = 2131755580;
            
            // aapt resource value: 0x7f10023d
            public const int personalize_backupToOneDriveNote = 2131755581;
            
            // aapt resource value: 0x7f10023e
            public const int personalize_bingWallpaper = 2131755582;
            
            // aapt resource value: 0x7f10023f
            public const int personalize_bingWallpaper_changeTime_format = 2131755583;
            
            // aapt resource value: 0x7f100240
            public const int personalize_bingWallpaper_title_format = 2131755584;
            
            // aapt resource value: 0x7f100241
            public const int personalize_calendarSettingsText = 2131755585;
            
            // aapt resource value: 0x7f100242
            public const int personalize_changeBingWallPaperDaily = 2131755586;
            
            // aapt resource value: 0x7f100243
            public const int personalize_change_color = 2131755587;
            
            // aapt resource value: 0x7f100244
            public const int personalize_closeWindowsOnHomeButtonPress = 2131755588;
            
            // aapt resource value: 0x7f100245
            public const int personalize_configureBingWallpaper = 2131755589;
            
            // aapt resource value: 0x7f100246
            public const int personalize_configure_taskBar = 2131755590;
            
            // aapt resource value: 0x7f100247
            public const int personalize_darkAppLabels = 2131755591;
            
            // aapt resource value: 0x7f100248
            public const int personalize_darknessMode_label = 2131755592;
            
            // aapt resource value: 0x7f100249
            public const int personalize_darknessSettingDescription = 2131755593;
            
            // aapt resource value: 0x7f10024a
            public const int personalize_decreaseSize = 2131755594;
            
            // aapt resource value: 0x7f10024b
            public const int personalize_desktopAppsLabel_sizeFormat = 2131755595;
            
            // aapt resource value: 0x7f10024c
            public const int personalize_desktopApps_sizeFormat = 2131755596;
            
            // aapt resource value: 0x7f10024d
            public const int personalize_desktopWindowsSettings = 2131755597;
            
            // aapt resource value: 0x7f10024e
            public const int personalize_desktop_folder_color_label = 2131755598;
            
            // aapt resource value: 0x7f10024f
            public const int personalize_documents_folder_color_label = 2131755599;
            
            // aapt resource value: 0x7f100250
            public const int personalize_downlaodIconPacksButtonText = 2131755600;
            
            // aapt resource value: 0x7f100251
            public const int personalize_download_folder_color_label = 2131755601;
            
            // aapt resource value: 0x7f100252
            public const int personalize_enableDoubleClick = 2131755602;
            
            // aapt resource value: 0x7f100253
            public const int personalize_enableGestures = 2131755603;
            
            // aapt resource value: 0x7f100254
            public const int personalize_fileExplorer = 2131755604;
            
            // aapt resource value: 0x7f100255
            public const int personalize_files = 2131755605;
            
            // aapt resource value: 0x7f100256
            public const int personalize_folder_color_label = 2131755606;
            
            // aapt resource value: 0x7f100257
            public const int personalize_gestureSettings = 2131755607;
            
            // aapt resource value: 0x7f100258
            public const int personalize_gestures = 2131755608;
            
            // aapt resource value: 0x7f100259
            public const int personalize_gridcell_x_label_format = 2131755609;
            
            // aapt resource value: 0x7f10025a
            public const int personalize_gridcell_y_label_format = 2131755610;
            
            // aapt resource value: 0x7f10025b
            public const int personalize_hiddenApps = 2131755611;
            
            // aapt resource value: 0x7f10025c
            public const int personalize_hiddenAppsEmptyNote = 2131755612;
            
            // aapt resource value: 0x7f10025d
            public const int personalize_hiddenAppsNote = 2131755613;
            
            // aapt resource value: 0x7f10025e
            public const int personalize_iconPackIconChange = 2131755614;
            
            // aapt resource value: 0x7f10025f
            public const int personalize_iconPacks = 2131755615;
            
            // aapt resource value: 0x7f100260
            public const int personalize_iconPacksEmptyNote = 2131755616;
            
            // aapt resource value: 0x7f100261
            public const int personalize_iconPacksNote = 2131755617;
            
            // aapt resource value: 0x7f100262
            public const int personalize_iconPacks_favorNeededMessage = 2131755618;
            
            // aapt resource value: 0x7f100263
            public const int personalize_increaseSize = 2131755619;
            
            // aapt resource value: 0x7f100264
            public const int personalize_keyboard_shortcuts = 2131755620;
            
            // aapt resource value: 0x7f100265
            public const int personalize_launcher = 2131755621;
            
            // aapt resource value: 0x7f100266
            public const int personalize_launcherBackUpPartiallyMessageFormat = 2131755622;
            
            // aapt resource value: 0x7f100267
            public const int personalize_launcherBackUpPathMessageFormat = 2131755623;
            
            // aapt resource value: 0x7f100268
            public const int personalize_launcherBackup = 2131755624;
            
            // aapt resource value: 0x7f100269
            public const int personalize_launcherResetSettings = 2131755625;
            
            // aapt resource value: 0x7f10026a
            public const int personalize_launcherResetSettingsNote = 2131755626;
            
            // aapt resource value: 0x7f10026b
            public const int personalize_launcherRestore = 2131755627;
            
            // aapt resource value: 0x7f10026c
            public const int personalize_launcherRestoreDirectoryNotFoundFormat = 2131755628;
            
            // aapt resource value: 0x7f10026d
            public const int personalize_launcherSettingsImportDialogMessage = 2131755629;
            
            // aapt resource value: 0x7f10026e
            public const int personalize_launcherSettingsResetDialogMessage = 2131755630;
            
            // aapt resource value: 0x7f10026f
            public const int personalize_launcher_settings = 2131755631;
            
            // aapt resource value: 0x7f100270
            public const int personalize_lazyLoadIconsFoAppList = 2131755632;
            
            // aapt resource value: 0x7f100271
            public const int personalize_leftDoubleSwipeUpDescription = 2131755633;
            
            // aapt resource value: 0x7f100272
            public const int personalize_leftSwipeUpDescription = 2131755634;
            
            // aapt resource value: 0x7f100273
            public const int personalize_lockDeviceOnDoubleTap = 2131755635;
            
            // aapt resource value: 0x7f100274
            public const int personalize_lockDeviceOnDoubleTapDisclaimer = 2131755636;
            
            // aapt resource value: 0x7f100275
            public const int personalize_makeAdminJustification = 2131755637;
            
            // aapt resource value: 0x7f100276
            public const int personalize_makeAdminSettings = 2131755638;
            
            // aapt resource value: 0x7f100277
            public const int personalize_manualIconChange = 2131755639;
            
            // aapt resource value: 0x7f100278
            public const int personalize_moveAppLabelOnReorientation = 2131755640;
            
            // aapt resource value: 0x7f100279
            public const int personalize_moveWindowsFreely = 2131755641;
            
            // aapt resource value: 0x7f10027a
            public const int personalize_next_desktop = 2131755642;
            
            // aapt resource value: 0x7f10027b
            public const int personalize_notification = 2131755643;
            
            // aapt resource value: 0x7f10027c
            public const int personalize_onedrive_description = 2131755644;
            
            // aapt resource value: 0x7f10027d
            public const int personalize_onedrive_folder_color_label = 2131755645;
            
            // aapt resource value: 0x7f10027e
            public const int personalize_openMinimizedWindowsOnHomeButtonPress = 2131755646;
            
            // aapt resource value: 0x7f10027f
            public const int personalize_or = 2131755647;
            
            // aapt resource value: 0x7f100280
            public const int personalize_picture_folder_color_label = 2131755648;
            
            // aapt resource value: 0x7f100281
            public const int personalize_premiumSettings = 2131755649;
            
            // aapt resource value: 0x7f100282
            public const int personalize_premiumSettingsDisclaimer = 2131755650;
            
            // aapt resource value: 0x7f100283
            public const int personalize_premium_label = 2131755651;
            
            // aapt resource value: 0x7f100284
            public const int personalize_previous_desktop = 2131755652;
            
            // aapt resource value: 0x7f100285
            public const int personalize_radio_color = 2131755653;
            
            // aapt resource value: 0x7f100286
            public const int personalize_radio_darkMode = 2131755654;
            
            // aapt resource value: 0x7f100287
            public const int personalize_radio_defaultIcons = 2131755655;
            
            // aapt resource value: 0x7f100288
            public const int personalize_radio_lightMode = 2131755656;
            
            // aapt resource value: 0x7f100289
            public const int personalize_radio_systemMode = 2131755657;
            
            // aapt resource value: 0x7f10028a
            public const int personalize_radio_systemWallpaper = 2131755658;
            
            // aapt resource value: 0x7f10028b
            public const int personalize_radio_win10LegacyStyle = 2131755659;
            
            // aapt resource value: 0x7f10028c
            public const int personalize_radio_win10ModernStyle = 2131755660;
            
            // aapt resource value: 0x7f10028d
            public const int personalize_radio_winXWallPaper = 2131755661;
            
            // aapt resource value: 0x7f10028e
            public const int personalize_recentview_appsCount_format = 2131755662;
            
            // aapt resource value: 0x7f10028f
            public const int personalize_resetAllSelectedButtonText = 2131755663;
            
            // aapt resource value: 0x7f100290
            public const int personalize_resizeCalendarButtonText = 2131755664;
            
            // aapt resource value: 0x7f100291
            public const int personalize_resizeNotificationsButtonText = 2131755665;
            
            // aapt resource value: 0x7f100292
            public const int personalize_resizeSearchButtonText = 2131755666;
            
            // aapt resource value: 0x7f100293
            public const int personalize_resizeStartPanelButtonText = 2131755667;
            
            // aapt resource value: 0x7f100294
            public const int personalize_restartLauncherCancelButtonText = 2131755668;
            
            // aapt resource value: 0x7f100295
            public const int personalize_restartLauncherOkButtonText = 2131755669;
            
            // aapt resource value: 0x7f100296
            public const int personalize_restartLauncherOnUninstallMessage = 2131755670;
            
            // aapt resource value: 0x7f100297
            public const int personalize_restartLauncherToChangeThemeMessage = 2131755671;
            
            // aapt resource value: 0x7f100298
            public const int personalize_restartLauncherToShowStatusbar = 2131755672;
            
            // aapt resource value: 0x7f100299
            public const int personalize_restartLauncherToUpdateIconPackMessage = 2131755673;
            
            // aapt resource value: 0x7f10029a
            public const int personalize_restoreLauncherNote = 2131755674;
            
            // aapt resource value: 0x7f10029b
            public const int personalize_rightSwipeUpDescription = 2131755675;
            
            // aapt resource value: 0x7f10029c
            public const int personalize_searchView = 2131755676;
            
            // aapt resource value: 0x7f100227
            public const int personalize_SearchView_keepQueryText = 2131755559;
            
            // aapt resource value: 0x7f100228
            public const int personalize_SearchView_showSuggestionsText = 2131755560;
            
            // aapt resource value: 0x7f10029d
            public const int personalize_selectBackGround = 2131755677;
            
            // aapt resource value: 0x7f10029e
            public const int personalize_select_image = 2131755678;
            
            // aapt resource value: 0x7f10029f
            public const int personalize_shortcut_added = 2131755679;
            
            // aapt resource value: 0x7f1002a0
            public const int personalize_shortcuts_note = 2131755680;
            
            // aapt resource value: 0x7f1002a1
            public const int personalize_showAndroidNavigationBar = 2131755681;
            
            // aapt resource value: 0x7f1002a2
            public const int personalize_showAndroidStatusBar = 2131755682;
            
            // aapt resource value: 0x7f1002a3
            public const int personalize_showAppIndex = 2131755683;
            
            // aapt resource value: 0x7f1002a4
            public const int personalize_showAppSearchView = 2131755684;
            
            // aapt resource value: 0x7f1002a5
            public const int personalize_showAppsButtonText = 2131755685;
            
            // aapt resource value: 0x7f1002a6
            public const int personalize_showBatteryButton = 2131755686;
            
            // aapt resource value: 0x7f1002a7
            public const int personalize_showBluetoothButton = 2131755687;
            
            // aapt resource value: 0x7f1002a8
            public const int personalize_showCellSignalButton = 2131755688;
            
            // aapt resource value: 0x7f1002a9
            public const int personalize_showCheckboxes = 2131755689;
            
            // aapt resource value: 0x7f1002aa
            public const int personalize_showCortanaButton = 2131755690;
            
            // aapt resource value: 0x7f1002ab
            public const int personalize_showDateTimeButton = 2131755691;
            
            // aapt resource value: 0x7f1002ac
            public const int personalize_showDesktopAppsLabel = 2131755692;
            
            // aapt resource value: 0x7f1002ad
            public const int personalize_showDesktopFoldersLabel = 2131755693;
            
            // aapt resource value: 0x7f1002ae
            public const int personalize_showFileListHeader = 2131755694;
            
            // aapt resource value: 0x7f1002af
            public const int personalize_showFilesFooter = 2131755695;
            
            // aapt resource value: 0x7f1002b0
            public const int personalize_showHiddenAppsButton = 2131755696;
            
            // aapt resource value: 0x7f1002b1
            public const int personalize_showHomeButton = 2131755697;
            
            // aapt resource value: 0x7f1002b2
            public const int personalize_showOneDriveShortcut = 2131755698;
            
            // aapt resource value: 0x7f1002b3
            public const int personalize_showRibbonControl = 2131755699;
            
            // aapt resource value: 0x7f1002b4
            public const int personalize_showTilesInThemeColor = 2131755700;
            
            // aapt resource value: 0x7f1002b5
            public const int personalize_showTilesLabel = 2131755701;
            
            // aapt resource value: 0x7f1002b6
            public const int personalize_showVolumeButton = 2131755702;
            
            // aapt resource value: 0x7f1002b7
            public const int personalize_showWifiButton = 2131755703;
            
            // aapt resource value: 0x7f1002b8
            public const int personalize_slideshowTimerHours_format = 2131755704;
            
            // aapt resource value: 0x7f1002b9
            public const int personalize_standardAndroidGestureDisclaimer = 2131755705;
            
            // aapt resource value: 0x7f1002ba
            public const int personalize_startSlideshow = 2131755706;
            
            // aapt resource value: 0x7f1002bb
            public const int personalize_superDarkMode = 2131755707;
            
            // aapt resource value: 0x7f1002bc
            public const int personalize_takeThemeColorFromWallpaper = 2131755708;
            
            // aapt resource value: 0x7f1002be
            public const int personalize_theme_color_label = 2131755710;
            
            // aapt resource value: 0x7f1002bf
            public const int personalize_theme_label = 2131755711;
            
            // aapt resource value: 0x7f1002c0
            public const int personalize_theme_styleLabel = 2131755712;
            
            // aapt resource value: 0x7f1002bd
            public const int personalize_themeColor_changeTime_format = 2131755709;
            
            // aapt resource value: 0x7f1002c1
            public const int personalize_tile_color_label = 2131755713;
            
            // aapt resource value: 0x7f1002c2
            public const int personalize_tiledApps_columns_format = 2131755714;
            
            // aapt resource value: 0x7f1002c3
            public const int personalize_transparency_label_format = 2131755715;
            
            // aapt resource value: 0x7f1002c4
            public const int personalize_useHomeButtonForTaskbar = 2131755716;
            
            // aapt resource value: 0x7f1002c5
            public const int personalize_useOneDriveForBackupAndRestore = 2131755717;
            
            // aapt resource value: 0x7f1002c6
            public const int personalize_video_folder_color_label = 2131755718;
            
            // aapt resource value: 0x7f1002c7
            public const int personalize_wallpaper_lastrefreshedTimeFormat = 2131755719;
            
            // aapt resource value: 0x7f1002c8
            public const int personalize_wallpaper_settings = 2131755720;
            
            // aapt resource value: 0x7f1002c9
            public const int personalize_wallpapers_copyrightInfo = 2131755721;
            
            // aapt resource value: 0x7f1002ca
            public const int personalize_win10LegacyStyle_description = 2131755722;
            
            // aapt resource value: 0x7f1002cb
            public const int personalize_win10ModernStyle_description = 2131755723;
            
            // aapt resource value: 0x7f1002cc
            public const int personalize_windows = 2131755724;
            
            // aapt resource value: 0x7f10047b
            public const int pick_shortcut_prop_Desc = 2131756155;
            
            // aapt resource value: 0x7f10047c
            public const int pick_widget_prop_Desc = 2131756156;
            
            // aapt resource value: 0x7f10047d
            public const int pictures_folder_color = 2131756157;
            
            // aapt resource value: 0x7f10047e
            public const int pin = 2131756158;
            
            // aapt resource value: 0x7f1002cd
            public const int pinnedApp_menu_movePositionLeft = 2131755725;
            
            // aapt resource value: 0x7f10047f
            public const int plugged = 2131756159;
            
            // aapt resource value: 0x7f1002ce
            public const int power_menu_lockDevice = 2131755726;
            
            // aapt resource value: 0x7f1002cf
            public const int power_menu_restartLauncher = 2131755727;
            
            // aapt resource value: 0x7f1002d0
            public const int power_menu_uninstallLauncher = 2131755728;
            
            // aapt resource value: 0x7f100480
            public const int PurchaseDateText = 2131756160;
            
            // aapt resource value: 0x7f100481
            public const int PurchaseStatusText = 2131756161;
            
            // aapt resource value: 0x7f1002d1
            public const int quick_action_add_quickActions = 2131755729;
            
            // aapt resource value: 0x7f1002d2
            public const int quick_action_autoAdjustBrightness = 2131755730;
            
            // aapt resource value: 0x7f1002d3
            public const int quick_action_bluetooth = 2131755731;
            
            // aapt resource value: 0x7f1002d4
            public const int quick_action_brightness = 2131755732;
            
            // aapt resource value: 0x7f1002d5
            public const int quick_action_cell_signal = 2131755733;
            
            // aapt resource value: 0x7f1002d6
            public const int quick_action_clearAll = 2131755734;
            
            // aapt resource value: 0x7f1002d7
            public const int quick_action_doNotDisturb = 2131755735;
            
            // aapt resource value: 0x7f1002d8
            public const int quick_action_done_edit_quickActions = 2131755736;
            
            // aapt resource value: 0x7f1002d9
            public const int quick_action_editQuickActions = 2131755737;
            
            // aapt resource value: 0x7f1002da
            public const int quick_action_errorMessage = 2131755738;
            
            // aapt resource value: 0x7f1002db
            public const int quick_action_flashlight = 2131755739;
            
            // aapt resource value: 0x7f1002dc
            public const int quick_action_languages = 2131755740;
            
            // aapt resource value: 0x7f1002dd
            public const int quick_action_memory = 2131755741;
            
            // aapt resource value: 0x7f1002de
            public const int quick_action_mobile_hotspot = 2131755742;
            
            // aapt resource value: 0x7f1002df
            public const int quick_action_notificationCenter = 2131755743;
            
            // aapt resource value: 0x7f1002e0
            public const int quick_action_notificationConfigure = 2131755744;
            
            // aapt resource value: 0x7f1002e1
            public const int quick_action_notificationSettings = 2131755745;
            
            // aapt resource value: 0x7f1002e2
            public const int quick_action_rotaionLock = 2131755746;
            
            // aapt resource value: 0x7f1002e3
            public const int quick_action_showAndroidStatusBar = 2131755747;
            
            // aapt resource value: 0x7f1002e4
            public const int quick_action_switch_launcher = 2131755748;
            
            // aapt resource value: 0x7f100482
            public const int quickAccess_battery_prop_Desc = 2131756162;
            
            // aapt resource value: 0x7f100483
            public const int quickAccess_volume_prop_Desc = 2131756163;
            
            // aapt resource value: 0x7f100484
            public const int quickActionStatusMessage = 2131756164;
            
            // aapt resource value: 0x7f100485
            public const int ReadCalendarPermission = 2131756165;
            
            // aapt resource value: 0x7f100486
            public const int readPhoneState = 2131756166;
            
            // aapt resource value: 0x7f100487
            public const int recentlychanged_label = 2131756167;
            
            // aapt resource value: 0x7f100488
            public const int recycle_bin_hint = 2131756168;
            
            // aapt resource value: 0x7f100489
            public const int recyclebin_empty_window_message = 2131756169;
            
            // aapt resource value: 0x7f10048a
            public const int refresh = 2131756170;
            
            // aapt resource value: 0x7f10048b
            public const int refresh_hidden_apps_list_message = 2131756171;
            
            // aapt resource value: 0x7f10048c
            public const int refresh_hidden_apps_list_message_not_found = 2131756172;
            
            // aapt resource value: 0x7f1002e5
            public const int register_fingerprint = 2131755749;
            
            // aapt resource value: 0x7f10048d
            public const int rename = 2131756173;
            
            // aapt resource value: 0x7f10048e
            public const int reset_launcher_description = 2131756174;
            
            // aapt resource value: 0x7f10048f
            public const int reset_launcher_settings = 2131756175;
            
            // aapt resource value: 0x7f100490
            public const int ResetWallpaper_errorMessage = 2131756176;
            
            // aapt resource value: 0x7f1002e6
            public const int resizeDialog_error = 2131755750;
            
            // aapt resource value: 0x7f100491
            public const int restart = 2131756177;
            
            // aapt resource value: 0x7f100492
            public const int restartappToTakeEffect = 2131756178;
            
            // aapt resource value: 0x7f100493
            public const int restartNeeded = 2131756179;
            
            // aapt resource value: 0x7f100494
            public const int restore = 2131756180;
            
            // aapt resource value: 0x7f100495
            public const int restore_launcher_description = 2131756181;
            
            // aapt resource value: 0x7f100496
            public const int restore_launcher_settings = 2131756182;
            
            // aapt resource value: 0x7f100497
            public const int restore_selected_item_confirmation_message = 2131756183;
            
            // aapt resource value: 0x7f100498
            public const int restore_selected_item_confirmation_title = 2131756184;
            
            // aapt resource value: 0x7f100499
            public const int restore_selected_item_multiple_confirmation_message = 2131756185;
            
            // aapt resource value: 0x7f1002e7
            public const int reviewService_reviewCanceled = 2131755751;
            
            // aapt resource value: 0x7f10049a
            public const int Ringer = 2131756186;
            
            // aapt resource value: 0x7f10049b
            public const int rotationLockDescription = 2131756187;
            
            // aapt resource value: 0x7f10049c
            public const int row_name_subscription = 2131756188;
            
            // aapt resource value: 0x7f10049d
            public const int search_icon_amazon = 2131756189;
            
            // aapt resource value: 0x7f10049e
            public const int search_icon_bing = 2131756190;
            
            // aapt resource value: 0x7f10049f
            public const int search_icon_facbeook = 2131756191;
            
            // aapt resource value: 0x7f1004a0
            public const int search_icon_google = 2131756192;
            
            // aapt resource value: 0x7f1004a1
            public const int search_icon_google_play = 2131756193;
            
            // aapt resource value: 0x7f1004a2
            public const int search_icon_youtube = 2131756194;
            
            // aapt resource value: 0x7f1002e8
            public const int search_menu_title = 2131755752;
            
            // aapt resource value: 0x7f1002e9
            public const int search_view_cortana = 2131755753;
            
            // aapt resource value: 0x7f1002ea
            public const int search_view_search_hint = 2131755754;
            
            // aapt resource value: 0x7f1002eb
            public const int search_view_suggestions = 2131755755;
            
            // aapt resource value: 0x7f1004a3
            public const int SearchErrorText = 2131756195;
            
            // aapt resource value: 0x7f1004a4
            public const int SearchIcon = 2131756196;
            
            // aapt resource value: 0x7f1004a5
            public const int secure_lock_not_set = 2131756197;
            
            // aapt resource value: 0x7f1004a6
            public const int security_fingerprint_invalid_key = 2131756198;
            
            // aapt resource value: 0x7f1004a7
            public const int security_invalid_key = 2131756199;
            
            // aapt resource value: 0x7f1004a8
            public const int select_image = 2131756200;
            
            // aapt resource value: 0x7f1004a9
            public const int send_multiple_to_recycle_bin_confirmation_message = 2131756201;
            
            // aapt resource value: 0x7f1004aa
            public const int send_single_to_recycle_bin_confirmation_message = 2131756202;
            
            // aapt resource value: 0x7f1004ab
            public const int setting_not_supported_in_api_level29 = 2131756203;
            
            // aapt resource value: 0x7f1004ac
            public const int settings_adjust_visible_tiles_order_columns_count_value = 2131756204;
            
            // aapt resource value: 0x7f1004ad
            public const int settings_folder_not_found_message = 2131756205;
            
            // aapt resource value: 0x7f1004ae
            public const int settings_recent_view_apps_value = 2131756206;
            
            // aapt resource value: 0x7f1004af
            public const int settings_saved_partially_successfully_message = 2131756207;
            
            // aapt resource value: 0x7f1004b0
            public const int settings_saved_successfully_message = 2131756208;
            
            // aapt resource value: 0x7f1004b1
            public const int SettingsNotFoundContacting = 2131756209;
            
            // aapt resource value: 0x7f1002ec
            public const int sfcalendar_inlineviewalldaytext = 2131755756;
            
            // aapt resource value: 0x7f1002ed
            public const int sfcalendar_inlineviewnoappointmenttext = 2131755757;
            
            // aapt resource value: 0x7f1004b2
            public const int share = 2131756210;
            
            // aapt resource value: 0x7f1002ee
            public const int shareMessage = 2131755758;
            
            // aapt resource value: 0x7f1002ef
            public const int shareMessageTitle = 2131755759;
            
            // aapt resource value: 0x7f1004b3
            public const int Shortcut = 2131756211;
            
            // aapt resource value: 0x7f1004b4
            public const int shortcut_added_to_desktop_toast = 2131756212;
            
            // aapt resource value: 0x7f1002f0
            public const int shortcutCreationErrorMessage = 2131755760;
            
            // aapt resource value: 0x7f1002f1
            public const int shortcutLaunchErrorMessage = 2131755761;
            
            // aapt resource value: 0x7f1002f2
            public const int shortcut_label = 2131755762;
            
            // aapt resource value: 0x7f1004b5
            public const int ShortcutNotFound = 2131756213;
            
            // aapt resource value: 0x7f1004b6
            public const int showconfirmationdialogforrestartingiconpack_message = 2131756214;
            
            // aapt resource value: 0x7f1004b7
            public const int sign_out = 2131756215;
            
            // aapt resource value: 0x7f1004b8
            public const int slideshowtimerhours_label = 2131756216;
            
            // aapt resource value: 0x7f1004b9
            public const int some_error_occurred_message = 2131756217;
            
            // aapt resource value: 0x7f1004ba
            public const int some_error_occurred_message_while_backup = 2131756218;
            
            // aapt resource value: 0x7f1004bb
            public const int SpeakerHighIcon = 2131756219;
            
            // aapt resource value: 0x7f1004bc
            public const int SpeakerLowIcon = 2131756220;
            
            // aapt resource value: 0x7f1004bd
            public const int SpeakerMutedIcon = 2131756221;
            
            // aapt resource value: 0x7f1004be
            public const int star_icon = 2131756222;
            
            // aapt resource value: 0x7f10000e
            public const int StartViewResizeControl_reset = 2131755022;
            
            // aapt resource value: 0x7f1002f3
            public const int startView_about_page = 2131755763;
            
            // aapt resource value: 0x7f10000f
            public const int StartView_changeLauncher = 2131755023;
            
            // aapt resource value: 0x7f1002f4
            public const int startView_configure = 2131755764;
            
            // aapt resource value: 0x7f1002f5
            public const int startView_dismissButtonText = 2131755765;
            
            // aapt resource value: 0x7f1002f6
            public const int startView_documentsButtonText = 2131755766;
            
            // aapt resource value: 0x7f1002f7
            public const int startView_imagesButtonText = 2131755767;
            
            // aapt resource value: 0x7f1002f8
            public const int startView_paymentButtonText = 2131755768;
            
            // aapt resource value: 0x7f1002f9
            public const int startView_pinnedApps_SecureAppAddWarning = 2131755769;
            
            // aapt resource value: 0x7f1002fa
            public const int startView_power = 2131755770;
            
            // aapt resource value: 0x7f1002fb
            public const int startView_recentlyUsedApps_Label = 2131755771;
            
            // aapt resource value: 0x7f1002fc
            public const int startView_tiles_Label = 2131755772;
            
            // aapt resource value: 0x7f1002fd
            public const int startView_tooltip_android_settings = 2131755773;
            
            // aapt resource value: 0x7f1002fe
            public const int startView_tooltip_help = 2131755774;
            
            // aapt resource value: 0x7f1002ff
            public const int startView_tooltip_personalize = 2131755775;
            
            // aapt resource value: 0x7f100300
            public const int startView_updatedApps_Label = 2131755776;
            
            // aapt resource value: 0x7f1004bf
            public const int startViewResizeError = 2131756223;
            
            // aapt resource value: 0x7f100301
            public const int status_bar_notification_info_overflow = 2131755777;
            
            // aapt resource value: 0x7f1004c0
            public const int SuccessfulCreateShortcut = 2131756224;
            
            // aapt resource value: 0x7f1004c1
            public const int System = 2131756225;
            
            // aapt resource value: 0x7f100302
            public const int systemAlerts_batteryLow = 2131755778;
            
            // aapt resource value: 0x7f100303
            public const int systemAlerts_deviceCharging = 2131755779;
            
            // aapt resource value: 0x7f100304
            public const int systemAlerts_powerDisconnected = 2131755780;
            
            // aapt resource value: 0x7f100305
            public const int taskbar_menu_choose_shortcut = 2131755781;
            
            // aapt resource value: 0x7f100306
            public const int taskbar_menu_choose_widget = 2131755782;
            
            // aapt resource value: 0x7f100307
            public const int taskbar_menu_show_desktop = 2131755783;
            
            // aapt resource value: 0x7f100308
            public const int taskbar_tooltip_battery = 2131755784;
            
            // aapt resource value: 0x7f100309
            public const int taskbar_tooltip_dateAndTime = 2131755785;
            
            // aapt resource value: 0x7f10030a
            public const int taskbar_tooltip_home_button = 2131755786;
            
            // aapt resource value: 0x7f10030b
            public const int taskbar_tooltip_quick_actions = 2131755787;
            
            // aapt resource value: 0x7f10030c
            public const int taskbar_tooltip_start = 2131755788;
            
            // aapt resource value: 0x7f10030d
            public const int taskbar_tooltip_volume = 2131755789;
            
            // aapt resource value: 0x7f1004c2
            public const int text_choose_default_launcher = 2131756226;
            
            // aapt resource value: 0x7f10030e
            public const int tile_menu_movePositionUp = 2131755790;
            
            // aapt resource value: 0x7f1004c3
            public const int tiles_color = 2131756227;
            
            // aapt resource value: 0x7f10030f
            public const int time_datesettings = 2131755791;
            
            // aapt resource value: 0x7f100310
            public const int time_view_goToToday_hint = 2131755792;
            
            // aapt resource value: 0x7f100311
            public const int time_view_showAlarm_hint = 2131755793;
            
            // aapt resource value: 0x7f100312
            public const int time_view_showSystemCalendar_hint = 2131755794;
            
            // aapt resource value: 0x7f100313
            public const int toast_error_during_move_next = 2131755795;
            
            // aapt resource value: 0x7f100314
            public const int toast_error_during_move_previous = 2131755796;
            
            // aapt resource value: 0x7f1004c4
            public const int toast_message_billing_acknowledge_success = 2131756228;
            
            // aapt resource value: 0x7f1004c5
            public const int toast_message_billing_already_bought_product = 2131756229;
            
            // aapt resource value: 0x7f1004c6
            public const int toast_message_billing_cancelled = 2131756230;
            
            // aapt resource value: 0x7f1004c7
            public const int toast_message_billing_error = 2131756231;
            
            // aapt resource value: 0x7f1004c8
            public const int toast_message_error_while_opening_color_dialog = 2131756232;
            
            // aapt resource value: 0x7f1004c9
            public const int toast_message_should_enable_lock_while_beginning = 2131756233;
            
            // aapt resource value: 0x7f1004ca
            public const int toggle_off_icon = 2131756234;
            
            // aapt resource value: 0x7f1004cb
            public const int toggle_on_icon = 2131756235;
            
            // aapt resource value: 0x7f1004cc
            public const int total_items = 2131756236;
            
            // aapt resource value: 0x7f1004cd
            public const int transparency_score_format = 2131756237;
            
            // aapt resource value: 0x7f1004ce
            public const int Typcn_VolumeIcon = 2131756238;
            
            // aapt resource value: 0x7f1004cf
            public const int unable_to_set_wallpaper = 2131756239;
            
            // aapt resource value: 0x7f1004d0
            public const int uninstall = 2131756240;
            
            // aapt resource value: 0x7f100315
            public const int unknownErrorDuringReadingFromFileFormat = 2131755797;
            
            // aapt resource value: 0x7f100316
            public const int unknownErrorDuringWritingToFileFormat = 2131755798;
            
            // aapt resource value: 0x7f100317
            public const int unknownError_message = 2131755799;
            
            // aapt resource value: 0x7f1004d1
            public const int unpin = 2131756241;
            
            // aapt resource value: 0x7f1004d2
            public const int unzip_file = 2131756242;
            
            // aapt resource value: 0x7f100010
            public const int UpdatedTimeFormat = 2131755024;
            
            // aapt resource value: 0x7f1004d3
            public const int upgrade_label = 2131756243;
            
            // aapt resource value: 0x7f1004d4
            public const int version = 2131756244;
            
            // aapt resource value: 0x7f1004d5
            public const int video_icon = 2131756245;
            
            // aapt resource value: 0x7f1004d6
            public const int videos_folder_color = 2131756246;
            
            // aapt resource value: 0x7f1004d7
            public const int VoiceCall = 2131756247;
            
            // aapt resource value: 0x7f100318
            public const int volume_media_label = 2131755800;
            
            // aapt resource value: 0x7f100319
            public const int volume_notification_label = 2131755801;
            
            // aapt resource value: 0x7f10031a
            public const int volume_radio_normal = 2131755802;
            
            // aapt resource value: 0x7f10031b
            public const int volume_radio_silent = 2131755803;
            
            // aapt resource value: 0x7f10031c
            public const int volume_radio_vibrate = 2131755804;
            
            // aapt resource value: 0x7f1004d8
            public const int volume_regular_mode = 2131756248;
            
            // aapt resource value: 0x7f10031d
            public const int volume_ringer_label = 2131755805;
            
            // aapt resource value: 0x7f1004d9
            public const int volume_silent_mode = 2131756249;
            
            // aapt resource value: 0x7f10031e
            public const int volume_system_label = 2131755806;
            
            // aapt resource value: 0x7f1004da
            public const int volume_vibrate_mode = 2131756250;
            
            // aapt resource value: 0x7f10031f
            public const int volume_voicecall_label = 2131755807;
            
            // aapt resource value: 0x7f1004db
            public const int volumeMessage = 2131756251;
            
            // aapt resource value: 0x7f1004dc
            public const int wallpapertitle_string = 2131756252;
            
            // aapt resource value: 0x7f1004dd
            public const int wallpapertochangeon_string = 2131756253;
            
            // aapt resource value: 0x7f1004de
            public const int wi_wifi_3_bar_shape = 2131756254;
            
            // aapt resource value: 0x7f100320
            public const int widgetCreationErrorMessage = 2131755808;
            
            // aapt resource value: 0x7f100321
            public const int widgetCreationErrorMessage_NotForHomeScreen = 2131755809;
            
            // aapt resource value: 0x7f100322
            public const int widgets_picker_search_hint = 2131755810;
            
            // aapt resource value: 0x7f100323
            public const int widgets_picker_title = 2131755811;
            
            // aapt resource value: 0x7f100324
            public const int wifi_airplanemode = 2131755812;
            
            // aapt resource value: 0x7f100325
            public const int wifi_connect = 2131755813;
            
            // aapt resource value: 0x7f100326
            public const int wifi_connected = 2131755814;
            
            // aapt resource value: 0x7f1004df
            public const int wifi_connected_state = 2131756255;
            
            // aapt resource value: 0x7f100327
            public const int wifi_disconnect = 2131755815;
            
            // aapt resource value: 0x7f100328
            public const int wifi_enableError = 2131755816;
            
            // aapt resource value: 0x7f1004e0
            public const int wifi_layout_description_connect = 2131756256;
            
            // aapt resource value: 0x7f1004e1
            public const int wifi_layout_description_disconnect = 2131756257;
            
            // aapt resource value: 0x7f1004e2
            public const int wifi_network_layout_description_encrypted = 2131756258;
            
            // aapt resource value: 0x7f1004e3
            public const int wifi_network_layout_description_unencrypted = 2131756259;
            
            // aapt resource value: 0x7f100329
            public const int wifi_noInternet = 2131755817;
            
            // aapt resource value: 0x7f10032a
            public const int wifi_noSignal = 2131755818;
            
            // aapt resource value: 0x7f10032b
            public const int wifi_open = 2131755819;
            
            // aapt resource value: 0x7f10032c
            public const int wifi_secure = 2131755820;
            
            // aapt resource value: 0x7f10032d
            public const int wifi_secured = 2131755821;
            
            // aapt resource value: 0x7f10032e
            public const int wifi_unsecure = 2131755822;
            
            // aapt resource value: 0x7f10032f
            public const int wifi_wifi = 2131755823;
            
            // aapt resource value: 0x7f1004e4
            public const int WifiAirplaneOnIcon = 2131756260;
            
            // aapt resource value: 0x7f1004e5
            public const int wifiDescription = 2131756261;
            
            // aapt resource value: 0x7f1004e6
            public const int WifiOnAndConnected = 2131756262;
            
            // aapt resource value: 0x7f1004e7
            public const int wifiSSIDMessage = 2131756263;
            
            // aapt resource value: 0x7f1004e8
            public const int win10_frame_move_icon = 2131756264;
            
            // aapt resource value: 0x7f1004e9
            public const int win10_frame_resize_icon = 2131756265;
            
            // aapt resource value: 0x7f1004ea
            public const int win10_top_bar_compress_icon = 2131756266;
            
            // aapt resource value: 0x7f1004eb
            public const int win10_top_bar_expand_at_left_icon = 2131756267;
            
            // aapt resource value: 0x7f1004ec
            public const int win10_top_bar_expand_at_right_icon = 2131756268;
            
            // aapt resource value: 0x7f1004ed
            public const int win10_top_bar_expand_center_icon = 2131756269;
            
            // aapt resource value: 0x7f1004ee
            public const int win10_top_bar_expand_icon = 2131756270;
            
            // aapt resource value: 0x7f1004ef
            public const int win10_top_bar_expand_left_icon = 2131756271;
            
            // aapt resource value: 0x7f1004f0
            public const int win10_top_bar_expand_right_icon = 2131756272;
            
            // aapt resource value: 0x7f1004f1
            public const int win10_top_bar_expand_to_bottom_icon = 2131756273;
            
            // aapt resource value: 0x7f1004f2
            public const int win10_top_bar_expand_to_bottom_left_icon = 2131756274;
            
            // aapt resource value: 0x7f1004f3
            public const int win10_top_bar_expand_to_bottom_right_icon = 2131756275;
            
            // aapt resource value: 0x7f1004f4
            public const int win10_top_bar_expand_to_top_icon = 2131756276;
            
            // aapt resource value: 0x7f1004f5
            public const int win_icon_personalize = 2131756277;
            
            // aapt resource value: 0x7f1004f6
            public const int window_title_help = 2131756278;
            
            // aapt resource value: 0x7f1004f7
            public const int window_title_personalize = 2131756279;
            
            // aapt resource value: 0x7f100330
            public const int windowsView_collapse = 2131755824;
            
            // aapt resource value: 0x7f100331
            public const int windowsView_expand = 2131755825;
            
            // aapt resource value: 0x7f100332
            public const int windowsView_menu_align_or_resize = 2131755826;
            
            // aapt resource value: 0x7f100333
            public const int windowsView_menu_options = 2131755827;
            
            // aapt resource value: 0x7f100334
            public const int windowsView_shrink = 2131755828;
            
            // aapt resource value: 0x7f100335
            public const int windowsView_tooltip_alignOptions = 2131755829;
            
            // aapt resource value: 0x7f100336
            public const int windowsView_tooltip_close = 2131755830;
            
            // aapt resource value: 0x7f100337
            public const int windowsView_tooltip_minimize = 2131755831;
            
            // aapt resource value: 0x7f100338
            public const int windowsView_tooltip_resize = 2131755832;
            
            // aapt resource value: 0x7f100339
            public const int yes = 2131755833;
            
            // aapt resource value: 0x7f1004f8
            public const int zip_file = 2131756280;
        }
        
        public partial class Style
        {
            
            // aapt resource value: 0x7f110000
            public const int Animation_IconizedMenu = 2131820544;
            
            // aapt resource value: 0x7f110001
            public const int AppTheme_Wallpaper = 2131820545;
            
            // aapt resource value: 0x7f110002
            public const int Theme_Launcher_Dark = 2131820546;
            
            // aapt resource value: 0x7f1101d7
            public const int Theme_Launcher_Dialog = 2131821015;
            
            // aapt resource value: 0x7f110003
            public const int Theme_Launcher_Light = 2131820547;
            
        }
        
        public partial class Styleable
        {
            
            // aapt resource value: { 0x7F040005,0x7F040006,0x7F040007 }
            public static int[] compound_button = new int[] {
                    2130968581,
                    2130968582,
                    2130968583};
            
            // aapt resource value: 0
            public const int compound_button_compound_button_icon = 0;
            
            // aapt resource value: 1
            public const int compound_button_compound_button_text = 1;
            
            // aapt resource value: 2
            public const int compound_button_compound_button_text_size = 2;
            
            // aapt resource value: { 0x7F04000B,0x7F04000C,0x7F04000D,0x7F04000E,0x7F04000F }
            public static int[] expandable_control = new int[] {
                    2130968587,
                    2130968588,
                    2130968589,
                    2130968590,
                    2130968591};
            
            // aapt resource value: 0
            public const int expandable_control_my_divider = 0;
            
            // aapt resource value: 1
            public const int expandable_control_my_expanded = 1;
            
            // aapt resource value: 2
            public const int expandable_control_my_iconSize = 2;
            
            // aapt resource value: 3
            public const int expandable_control_my_text = 3;
            
            // aapt resource value: 4
            public const int expandable_control_my_textSize = 4;
            
            // aapt resource value: { 0x7F040015,0x7F040016 }
            public static int[] iconized_switch = new int[] {
                    2130968597,
                    2130968598};
            
            // aapt resource value: 0
            public const int iconized_switch_SwitchIconText = 0;
            
            // aapt resource value: 1
            public const int iconized_switch_SwitchText = 1;
            
            // aapt resource value: { 0x7F040008,0x7F040009,0x7F04000A,0x7F040014 }
            public static int[] keyboard_setting = new int[] {
                    2130968584,
                    2130968585,
                    2130968586,
                    2130968596};
            
            // aapt resource value: 0
            public const int keyboard_setting_description = 0;
            
            // aapt resource value: 1
            public const int keyboard_setting_icon = 1;
            
            // aapt resource value: 2
            public const int keyboard_setting_icon_size = 2;
            
            // aapt resource value: 3
            public const int keyboard_setting_shortcut = 3;
            
            // aapt resource value: { 0x7F040001,0x7F040002,0x7F040003,0x7F040004 }
            public static int[] ribbon_button = new int[] {
                    2130968577,
                    2130968578,
                    2130968579,
                    2130968580};
            
            // aapt resource value: 0
            public const int ribbon_button_buttonIcon = 0;
            
            // aapt resource value: 1
            public const int ribbon_button_buttonLatched = 1;
            
            // aapt resource value: 2
            public const int ribbon_button_buttonText = 2;
            
            // aapt resource value: 3
            public const int ribbon_button_buttonTextSize = 3;
            
            // aapt resource value: { 0x7F040000,0x7F040001 }
            public static int[] rounded_icon = new int[] {
                    2130968576,
                    2130968577};
            
            // aapt resource value: 0
            public const int rounded_icon_buttonColor = 0;
            
            // aapt resource value: 1
            public const int rounded_icon_buttonIcon = 1;
            
        }
        
        public partial class Xml
        {
            
            // aapt resource value: 0x7f120000
            public const int helpTextsAndQuestions = 2131886080;
            
            // aapt resource value: 0x7f120001
            public const int policies = 2131886081;
            
            // aapt resource value: 0x7f120002
            public const int TiledAppMenu = 2131886082;
            
        }
    }
}
#pragma warning restore 1591
