#pragma warning disable 1591

namespace Com.TalmeRex.Launcher.WinX {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource

    {
        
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
            
            // aapt resource value: 0x7f100033
            public const int action_settings = 2131755059;
            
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
            
            // aapt resource value: 0x7f10005d
            public const int authentication_failed_message = 2131755101;
            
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
            
            // aapt resource value: 0x7f100063
            public const int bottom_sheet_behavior = 2131755107;
            
            // aapt resource value: 0x7f100064
            public const int bottomsheet_action_expand_halfway = 2131755108;
            
            // aapt resource value: 0x7f100065
            public const int cancel = 2131755109;
            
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
            
            // aapt resource value: 0x7f100070
            public const int character_counter_content_description = 2131755120;
            
            // aapt resource value: 0x7f100071
            public const int character_counter_overflowed_content_description = 2131755121;
            
            // aapt resource value: 0x7f100072
            public const int character_counter_pattern = 2131755122;
            
            // aapt resource value: 0x7f100073
            public const int chip_text = 2131755123;
            
            // aapt resource value: 0x7f100074
            public const int clear_text_end_icon_content_description = 2131755124;
            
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
            
            // aapt resource value: 0x7f10007b
            public const int copy_toast_msg = 2131755131;
            
            // aapt resource value: 0x7f10007c
            public const int couldNotOpenUriErrorFormat = 2131755132;
            
            // aapt resource value: 0x7f100000
            public const int CrashReportDialogMessage = 2131755008;
            
            // aapt resource value: 0x7f100001
            public const int CrashReportDialogTitle = 2131755009;
            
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
            
            // aapt resource value: 0x7f10008a
            public const int download_progress = 2131755146;
            
            // aapt resource value: 0x7f10008b
            public const int emptyFileError_message = 2131755147;
            
            // aapt resource value: 0x7f10008c
            public const int errorMessage_actionFailed = 2131755148;
            
            // aapt resource value: 0x7f100002
            public const int ErrorOnDoNotDisturbToggleMessage = 2131755010;
            
            // aapt resource value: 0x7f100003
            public const int ErrorOnRotationLockToggleMessage = 2131755011;
            
            // aapt resource value: 0x7f10008d
            public const int error_icon_content_description = 2131755149;
            
            // aapt resource value: 0x7f10008e
            public const int exposed_dropdown_menu_content_description = 2131755150;
            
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
            
            // aapt resource value: 0x7f1000ab
            public const int fingerprintService_errorDuringAuthentication = 2131755179;
            
            // aapt resource value: 0x7f1000ac
            public const int fingerprint_description = 2131755180;
            
            // aapt resource value: 0x7f1000ad
            public const int fingerprint_hint = 2131755181;
            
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
            
            // aapt resource value: 0x7f1000d7
            public const int helpPage_introduction_videos = 2131755223;
            
            // aapt resource value: 0x7f1000d8
            public const int hide_bottom_view_on_scroll_behavior = 2131755224;
            
            // aapt resource value: 0x7f1000d9
            public const int iconChangeControl_errorFetchingBitmap = 2131755225;
            
            // aapt resource value: 0x7f1000da
            public const int iconChangeControl_iconPackListTitle = 2131755226;
            
            // aapt resource value: 0x7f1000db
            public const int iconChangeControl_iconPackSetting = 2131755227;
            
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
            
            // aapt resource value: 0x7f1001b3
            public const int item_view_role_description = 2131755443;
            
            // aapt resource value: 0x7f1001b4
            public const int keyguard_disabled = 2131755444;
            
            // aapt resource value: 0x7f1001b5
            public const int languagesView_languageSettings = 2131755445;
            
            // aapt resource value: 0x7f1001b6
            public const int languagesView_supportedLanguages = 2131755446;
            
            // aapt resource value: 0x7f1001b7
            public const int launcherVersionOldDialog_description = 2131755447;
            
            // aapt resource value: 0x7f1001b8
            public const int launcherVersionOldDialog_title = 2131755448;
            
            // aapt resource value: 0x7f1001b9
            public const int library_name = 2131755449;
            
            // aapt resource value: 0x7f1001ba
            public const int locationAltitudeFormat = 2131755450;
            
            // aapt resource value: 0x7f1001bb
            public const int locationError = 2131755451;
            
            // aapt resource value: 0x7f1001bc
            public const int locationLatitudeFormat = 2131755452;
            
            // aapt resource value: 0x7f1001bd
            public const int locationLongitudeFormat = 2131755453;
            
            // aapt resource value: 0x7f100004
            public const int MakeDefaultLauncher = 2131755012;
            
            // aapt resource value: 0x7f1001be
            public const int material_clock_display_divider = 2131755454;
            
            // aapt resource value: 0x7f1001bf
            public const int material_clock_toggle_content_description = 2131755455;
            
            // aapt resource value: 0x7f1001c0
            public const int material_hour_selection = 2131755456;
            
            // aapt resource value: 0x7f1001c1
            public const int material_hour_suffix = 2131755457;
            
            // aapt resource value: 0x7f1001c2
            public const int material_minute_selection = 2131755458;
            
            // aapt resource value: 0x7f1001c3
            public const int material_minute_suffix = 2131755459;
            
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
            
            // aapt resource value: 0x7f1001f7
            public const int no = 2131755511;
            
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
            
            // aapt resource value: 0x7f100005
            public const int Ok = 2131755013;
            
            // aapt resource value: 0x7f1001fd
            public const int onedriveAccount_SignOut = 2131755517;
            
            // aapt resource value: 0x7f1001fe
            public const int onedrive_cacheClearedMessage = 2131755518;
            
            // aapt resource value: 0x7f1001ff
            public const int operation_retry = 2131755519;
            
            // aapt resource value: 0x7f100200
            public const int password_toggle_content_description = 2131755520;
            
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
            
            // aapt resource value: 0x7f1002cd
            public const int pinnedApp_menu_movePositionLeft = 2131755725;
            
            // aapt resource value: 0x7f1002ce
            public const int power_menu_lockDevice = 2131755726;
            
            // aapt resource value: 0x7f1002cf
            public const int power_menu_restartLauncher = 2131755727;
            
            // aapt resource value: 0x7f1002d0
            public const int power_menu_uninstallLauncher = 2131755728;
            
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
            
            // aapt resource value: 0x7f1002e5
            public const int register_fingerprint = 2131755749;
            
            // aapt resource value: 0x7f1002e6
            public const int resizeDialog_error = 2131755750;
            
            // aapt resource value: 0x7f1002e7
            public const int reviewService_reviewCanceled = 2131755751;
            
            // aapt resource value: 0x7f1002e8
            public const int search_menu_title = 2131755752;
            
            // aapt resource value: 0x7f1002e9
            public const int search_view_cortana = 2131755753;
            
            // aapt resource value: 0x7f1002ea
            public const int search_view_search_hint = 2131755754;
            
            // aapt resource value: 0x7f1002eb
            public const int search_view_suggestions = 2131755755;
            
            // aapt resource value: 0x7f1002ec
            public const int sfcalendar_inlineviewalldaytext = 2131755756;
            
            // aapt resource value: 0x7f1002ed
            public const int sfcalendar_inlineviewnoappointmenttext = 2131755757;
            
            // aapt resource value: 0x7f1002ee
            public const int shareMessage = 2131755758;
            
            // aapt resource value: 0x7f1002ef
            public const int shareMessageTitle = 2131755759;
            
            // aapt resource value: 0x7f1002f0
            public const int shortcutCreationErrorMessage = 2131755760;
            
            // aapt resource value: 0x7f1002f1
            public const int shortcutLaunchErrorMessage = 2131755761;
            
            // aapt resource value: 0x7f1002f2
            public const int shortcut_label = 2131755762;
            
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
            
            // aapt resource value: 0x7f100301
            public const int status_bar_notification_info_overflow = 2131755777;
            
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
            
            // aapt resource value: 0x7f10030e
            public const int tile_menu_movePositionUp = 2131755790;
            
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
            
            // aapt resource value: 0x7f100315
            public const int unknownErrorDuringReadingFromFileFormat = 2131755797;
            
            // aapt resource value: 0x7f100316
            public const int unknownErrorDuringWritingToFileFormat = 2131755798;
            
            // aapt resource value: 0x7f100317
            public const int unknownError_message = 2131755799;
            
            // aapt resource value: 0x7f100010
            public const int UpdatedTimeFormat = 2131755024;
            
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
            
            // aapt resource value: 0x7f10031d
            public const int volume_ringer_label = 2131755805;
            
            // aapt resource value: 0x7f10031e
            public const int volume_system_label = 2131755806;
            
            // aapt resource value: 0x7f10031f
            public const int volume_voicecall_label = 2131755807;
            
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
            
            // aapt resource value: 0x7f100327
            public const int wifi_disconnect = 2131755815;
            
            // aapt resource value: 0x7f100328
            public const int wifi_enableError = 2131755816;
            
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
        }
    }
}
#pragma warning restore 1591
