#pragma warning disable 1591

namespace LMZa {
	
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0c0000
			public const int abc_action_bar_title_item = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int abc_action_bar_up_container = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int abc_action_bar_view_list_nav_layout = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int abc_action_menu_item_layout = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int abc_action_menu_layout = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int abc_action_mode_bar = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int abc_action_mode_close_item_material = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int abc_activity_chooser_view = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int abc_activity_chooser_view_list_item = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int abc_alert_dialog_button_bar_material = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int abc_alert_dialog_material = 2131492874;
			
			// aapt resource value: 0x7f0c000b
			public const int abc_alert_dialog_title_material = 2131492875;
			
			// aapt resource value: 0x7f0c000c
			public const int abc_dialog_title_material = 2131492876;
			
			// aapt resource value: 0x7f0c000d
			public const int abc_expanded_menu_layout = 2131492877;
			
			// aapt resource value: 0x7f0c000e
			public const int abc_list_menu_item_checkbox = 2131492878;
			
			// aapt resource value: 0x7f0c000f
			public const int abc_list_menu_item_icon = 2131492879;
			
			// aapt resource value: 0x7f0c0010
			public const int abc_list_menu_item_layout = 2131492880;
			
			// aapt resource value: 0x7f0c0011
			public const int abc_list_menu_item_radio = 2131492881;
			
			// aapt resource value: 0x7f0c0012
			public const int abc_popup_menu_header_item_layout = 2131492882;
			
			// aapt resource value: 0x7f0c0013
			public const int abc_popup_menu_item_layout = 2131492883;
			
			// aapt resource value: 0x7f0c0014
			public const int abc_screen_content_include = 2131492884;
			
			// aapt resource value: 0x7f0c0015
			public const int abc_screen_simple = 2131492885;
			
			// aapt resource value: 0x7f0c0016
			public const int abc_screen_simple_overlay_action_mode = 2131492886;
			
			// aapt resource value: 0x7f0c0017
			public const int abc_screen_toolbar = 2131492887;
			
			// aapt resource value: 0x7f0c0018
			public const int abc_search_dropdown_item_icons_2line = 2131492888;
			
			// aapt resource value: 0x7f0c0019
			public const int abc_search_view = 2131492889;
			
			// aapt resource value: 0x7f0c001a
			public const int abc_select_dialog_material = 2131492890;
			
			// aapt resource value: 0x7f0c001b
			public const int ArtWorkSetting = 2131492891;
			
			// aapt resource value: 0x7f0c001c
			public const int ButtonSetting = 2131492892;
			
			// aapt resource value: 0x7f0c001d
			public const int CheckBoxSpinnerItem = 2131492893;
			
			// aapt resource value: 0x7f0c001e
			public const int ColorChangerSetting = 2131492894;
			
			// aapt resource value: 0x7f0c001f
			public const int ColorEditor = 2131492895;
			
			// aapt resource value: 0x7f0c0020
			public const int ColorPartsListViewTemplate = 2131492896;
			
			// aapt resource value: 0x7f0c0021
			public const int ColorPatternEditor = 2131492897;
			
			// aapt resource value: 0x7f0c0022
			public const int ColorPatternListViewTemplate = 2131492898;
			
			// aapt resource value: 0x7f0c0023
			public const int ColorPatternSettingLayout = 2131492899;
			
			// aapt resource value: 0x7f0c0024
			public const int ColorPicker = 2131492900;
			
			// aapt resource value: 0x7f0c0025
			public const int ColorPickerItemLayout = 2131492901;
			
			// aapt resource value: 0x7f0c0026
			public const int ColorSamplePanel = 2131492902;
			
			// aapt resource value: 0x7f0c0027
			public const int ColorSampleProgress = 2131492903;
			
			// aapt resource value: 0x7f0c0028
			public const int ColorSampleSelector = 2131492904;
			
			// aapt resource value: 0x7f0c0029
			public const int ColorSampleSpeana = 2131492905;
			
			// aapt resource value: 0x7f0c002a
			public const int ColorSampleTabstrip = 2131492906;
			
			// aapt resource value: 0x7f0c002b
			public const int design_bottom_navigation_item = 2131492907;
			
			// aapt resource value: 0x7f0c002c
			public const int design_bottom_sheet_dialog = 2131492908;
			
			// aapt resource value: 0x7f0c002d
			public const int design_layout_snackbar = 2131492909;
			
			// aapt resource value: 0x7f0c002e
			public const int design_layout_snackbar_include = 2131492910;
			
			// aapt resource value: 0x7f0c002f
			public const int design_layout_tab_icon = 2131492911;
			
			// aapt resource value: 0x7f0c0030
			public const int design_layout_tab_text = 2131492912;
			
			// aapt resource value: 0x7f0c0031
			public const int design_menu_item_action_area = 2131492913;
			
			// aapt resource value: 0x7f0c0032
			public const int design_navigation_item = 2131492914;
			
			// aapt resource value: 0x7f0c0033
			public const int design_navigation_item_header = 2131492915;
			
			// aapt resource value: 0x7f0c0034
			public const int design_navigation_item_separator = 2131492916;
			
			// aapt resource value: 0x7f0c0035
			public const int design_navigation_item_subheader = 2131492917;
			
			// aapt resource value: 0x7f0c0036
			public const int design_navigation_menu = 2131492918;
			
			// aapt resource value: 0x7f0c0037
			public const int design_navigation_menu_item = 2131492919;
			
			// aapt resource value: 0x7f0c0038
			public const int design_text_input_password_icon = 2131492920;
			
			// aapt resource value: 0x7f0c0039
			public const int DigestSetting = 2131492921;
			
			// aapt resource value: 0x7f0c003a
			public const int EQDropdownItem = 2131492922;
			
			// aapt resource value: 0x7f0c003b
			public const int Equalizer = 2131492923;
			
			// aapt resource value: 0x7f0c003c
			public const int EqualizerBand = 2131492924;
			
			// aapt resource value: 0x7f0c003d
			public const int Evaluate = 2131492925;
			
			// aapt resource value: 0x7f0c003e
			public const int FavorShuffle = 2131492926;
			
			// aapt resource value: 0x7f0c003f
			public const int fileDialog = 2131492927;
			
			// aapt resource value: 0x7f0c0040
			public const int fileDialogLVTemplate = 2131492928;
			
			// aapt resource value: 0x7f0c0041
			public const int FloatingCtrl = 2131492929;
			
			// aapt resource value: 0x7f0c0042
			public const int FragMusicList = 2131492930;
			
			// aapt resource value: 0x7f0c0043
			public const int FragMusicListHeader = 2131492931;
			
			// aapt resource value: 0x7f0c0044
			public const int HelperContentsLayout = 2131492932;
			
			// aapt resource value: 0x7f0c0045
			public const int HelperLayout = 2131492933;
			
			// aapt resource value: 0x7f0c0046
			public const int HexKeypad = 2131492934;
			
			// aapt resource value: 0x7f0c0047
			public const int History = 2131492935;
			
			// aapt resource value: 0x7f0c0048
			public const int HistoryListViewTemplate = 2131492936;
			
			// aapt resource value: 0x7f0c0049
			public const int layoutMDXError = 2131492937;
			
			// aapt resource value: 0x7f0c004a
			public const int layoutMDXErrorLV = 2131492938;
			
			// aapt resource value: 0x7f0c004b
			public const int layoutMDXSetting = 2131492939;
			
			// aapt resource value: 0x7f0c004c
			public const int layoutTab = 2131492940;
			
			// aapt resource value: 0x7f0c004d
			public const int license = 2131492941;
			
			// aapt resource value: 0x7f0c004e
			public const int listViewItemTemplate = 2131492942;
			
			// aapt resource value: 0x7f0c004f
			public const int LyricsListViewTemplate = 2131492943;
			
			// aapt resource value: 0x7f0c0050
			public const int LyricsPopupLayout = 2131492944;
			
			// aapt resource value: 0x7f0c0051
			public const int Main = 2131492945;
			
			// aapt resource value: 0x7f0c0052
			public const int menuTemplate = 2131492946;
			
			// aapt resource value: 0x7f0c0053
			public const int MusicInfo = 2131492947;
			
			// aapt resource value: 0x7f0c0054
			public const int NotifButtonSetting = 2131492948;
			
			// aapt resource value: 0x7f0c0055
			public const int notification_action = 2131492949;
			
			// aapt resource value: 0x7f0c0056
			public const int notification_action_tombstone = 2131492950;
			
			// aapt resource value: 0x7f0c0057
			public const int notification_media_action = 2131492951;
			
			// aapt resource value: 0x7f0c0058
			public const int notification_media_cancel_action = 2131492952;
			
			// aapt resource value: 0x7f0c0059
			public const int notification_template_big_media = 2131492953;
			
			// aapt resource value: 0x7f0c005a
			public const int notification_template_big_media_custom = 2131492954;
			
			// aapt resource value: 0x7f0c005b
			public const int notification_template_big_media_narrow = 2131492955;
			
			// aapt resource value: 0x7f0c005c
			public const int notification_template_big_media_narrow_custom = 2131492956;
			
			// aapt resource value: 0x7f0c005d
			public const int notification_template_custom_big = 2131492957;
			
			// aapt resource value: 0x7f0c005e
			public const int notification_template_icon_group = 2131492958;
			
			// aapt resource value: 0x7f0c005f
			public const int notification_template_lines_media = 2131492959;
			
			// aapt resource value: 0x7f0c0060
			public const int notification_template_media = 2131492960;
			
			// aapt resource value: 0x7f0c0061
			public const int notification_template_media_custom = 2131492961;
			
			// aapt resource value: 0x7f0c0062
			public const int notification_template_part_chronometer = 2131492962;
			
			// aapt resource value: 0x7f0c0063
			public const int notification_template_part_time = 2131492963;
			
			// aapt resource value: 0x7f0c0064
			public const int numberPicker = 2131492964;
			
			// aapt resource value: 0x7f0c0065
			public const int PlaybackParams = 2131492965;
			
			// aapt resource value: 0x7f0c0066
			public const int preference = 2131492966;
			
			// aapt resource value: 0x7f0c0070
			public const int Preferences = 2131492976;
			
			// aapt resource value: 0x7f0c0067
			public const int preference_category = 2131492967;
			
			// aapt resource value: 0x7f0c0068
			public const int preference_dialog_edittext = 2131492968;
			
			// aapt resource value: 0x7f0c0069
			public const int preference_dropdown = 2131492969;
			
			// aapt resource value: 0x7f0c006a
			public const int preference_information = 2131492970;
			
			// aapt resource value: 0x7f0c006b
			public const int preference_list_fragment = 2131492971;
			
			// aapt resource value: 0x7f0c006c
			public const int preference_recyclerview = 2131492972;
			
			// aapt resource value: 0x7f0c006d
			public const int preference_widget_checkbox = 2131492973;
			
			// aapt resource value: 0x7f0c006e
			public const int preference_widget_seekbar = 2131492974;
			
			// aapt resource value: 0x7f0c006f
			public const int preference_widget_switch_compat = 2131492975;
			
			// aapt resource value: 0x7f0c0071
			public const int progressDialog = 2131492977;
			
			// aapt resource value: 0x7f0c0072
			public const int QueueDropdown = 2131492978;
			
			// aapt resource value: 0x7f0c0073
			public const int QueueDropdownItem = 2131492979;
			
			// aapt resource value: 0x7f0c0074
			public const int searchDialog = 2131492980;
			
			// aapt resource value: 0x7f0c0075
			public const int searchListViewTemplate = 2131492981;
			
			// aapt resource value: 0x7f0c0076
			public const int select_dialog_item_material = 2131492982;
			
			// aapt resource value: 0x7f0c0077
			public const int select_dialog_multichoice_material = 2131492983;
			
			// aapt resource value: 0x7f0c0078
			public const int select_dialog_singlechoice_material = 2131492984;
			
			// aapt resource value: 0x7f0c0079
			public const int SpeanaSpeed = 2131492985;
			
			// aapt resource value: 0x7f0c007a
			public const int SpinnerDropDown = 2131492986;
			
			// aapt resource value: 0x7f0c007b
			public const int SpinnerItem = 2131492987;
			
			// aapt resource value: 0x7f0c007c
			public const int support_simple_spinner_dropdown_item = 2131492988;
			
			// aapt resource value: 0x7f0c007d
			public const int tabListviewTemplate = 2131492989;
			
			// aapt resource value: 0x7f0c007e
			public const int tooltip = 2131492990;
			
			// aapt resource value: 0x7f0c007f
			public const int view_custom_preference_category = 2131492991;
			
			// aapt resource value: 0x7f0c0080
			public const int viewpagerEditor = 2131492992;
			
			// aapt resource value: 0x7f0c0081
			public const int AguaInfo = 2131492993;
			
			// aapt resource value: 0x7f0c0082
			public const int ColorEditorActivity = 2131492994;
			
			// aapt resource value: 0x7f0c0083
			public const int ColorPatternEditorListItem = 2131492995;
			
			// aapt resource value: 0x7f0c0084
			public const int ColorPopupLayout = 2131492996;
			
			// aapt resource value: 0x7f0c0085
			public const int DigestPlaySetting = 2131492997;
			
			// aapt resource value: 0x7f0c0086
			public const int EqBar = 2131492998;
			
			// aapt resource value: 0x7f0c0087
			public const int EqScreen = 2131492999;
			
			// aapt resource value: 0x7f0c0088
			public const int EqualizerPopup = 2131493000;
			
			// aapt resource value: 0x7f0c0089
			public const int EqualizerSlider = 2131493001;
			
			// aapt resource value: 0x7f0c008a
			public const int Floating_Ctrl = 2131493002;
			
			// aapt resource value: 0x7f0c008b
			public const int HelperContentsFragment = 2131493003;
			
			// aapt resource value: 0x7f0c008c
			public const int HelperFragment = 2131493004;
			
			// aapt resource value: 0x7f0c008d
			public const int ListItems = 2131493005;
			
			// aapt resource value: 0x7f0c008e
			public const int ListRow = 2131493006;
			
			// aapt resource value: 0x7f0c008f
			public const int ListRowMDXError = 2131493007;
			
			// aapt resource value: 0x7f0c0090
			public const int Lyrics = 2131493008;
			
			// aapt resource value: 0x7f0c0091
			public const int MDXErrorData = 2131493009;
			
			// aapt resource value: 0x7f0c0092
			public const int MenuList = 2131493010;
			
			// aapt resource value: 0x7f0c0093
			public const int Panel_SpeanaSetting = 2131493011;
			
			// aapt resource value: 0x7f0c0094
			public const int PlaybackParamsSetting = 2131493012;
			
			// aapt resource value: 0x7f0c0095
			public const int ProgressDialog = 2131493013;
			
			// aapt resource value: 0x7f0c0096
			public const int StartUpColorPartsSelector = 2131493014;
			
			// aapt resource value: 0x7f0c0097
			public const int StartUpColorSamplePicker = 2131493015;
			
			// aapt resource value: 0x7f0c0098
			public const int StartUpColorSamplePickerGridItem = 2131493016;
			
			// aapt resource value: 0x7f0c0099
			public const int colorsetting = 2131493017;
			
			// aapt resource value: 0x7f0c009a
			public const int custom_spinnerlayout = 2131493018;
			
			// aapt resource value: 0x7f0c009b
			public const int dlg_shuffle = 2131493019;
			
			// aapt resource value: 0x7f0c009c
			public const int eq_spinner = 2131493020;
			
			// aapt resource value: 0x7f0c009d
			public const int eq_spinner_dropdown = 2131493021;
			
			// aapt resource value: 0x7f0c009e
			public const int file_list_dialog_inside = 2131493022;
			
			// aapt resource value: 0x7f0c009f
			public const int file_list_dialog_under = 2131493023;
			
			// aapt resource value: 0x7f0c00a0
			public const int history = 2131493024;
			
			// aapt resource value: 0x7f0c00a1
			public const int history_item = 2131493025;
			
			// aapt resource value: 0x7f0c00a2
			public const int item_list_view_adapter = 2131493026;
			
			// aapt resource value: 0x7f0c00a3
			public const int listview = 2131493027;
			
			// aapt resource value: 0x7f0c00a4
			public const int lyrics_list_row = 2131493028;
			
			// aapt resource value: 0x7f0c00a5
			public const int main = 2131493029;
			
			// aapt resource value: 0x7f0c00a6
			public const int mdxsetting = 2131493030;
			
			// aapt resource value: 0x7f0c00a7
			public const int music_item = 2131493031;
			
			// aapt resource value: 0x7f0c00a8
			public const int notif_button_settings = 2131493032;
			
			// aapt resource value: 0x7f0c00a9
			public const int result_dialog_item = 2131493033;
			
			// aapt resource value: 0x7f0c00aa
			public const int search_layout = 2131493034;
			
			// aapt resource value: 0x7f0c00ab
			public const int selector_image_setting = 2131493035;
			
			// aapt resource value: 0x7f0c00ac
			public const int selectqueuelistview = 2131493036;
			
			// aapt resource value: 0x7f0c00ad
			public const int service_bluetooth_select_spinner = 2131493037;
			
			// aapt resource value: 0x7f0c00ae
			public const int spin_favor_category = 2131493038;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f0d0000
			public const int ic_launcher = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int ic_launcher_background = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int ic_launcher_foreground = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int ic_launcher_round = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int icons8_download_white = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int icons8_eq_white = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int icons8_expand_white = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int icons8_fast_forward_white = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int icons8_grid_layout_white = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int icons8_info_white = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int icons8_list_white = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int icons8_loop_white = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int icons8_menu_white = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int icons8_noteventrail1_green_eye_centered = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int icons8_noteventrail2_yellow_eye_centered = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int icons8_pause_button_white = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int icons8_ppt_white = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int icons8_previous_white = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int icons8_regular_playback_white = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int icons8_renew_white = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int icons8_repeat_white = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int icons8_rewind_white = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int icons8_rich_text_white = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int icons8_rptrail1 = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int icons8_rptrail1_grey = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int icons8_scan_white = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int icons8_skip_button_white = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int icons8_stop_white = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int notification_icon_kuchipaku = 2131558428;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0e0100
			public const int abc_action_bar_home_description = 2131624192;
			
			// aapt resource value: 0x7f0e0101
			public const int abc_action_bar_home_description_format = 2131624193;
			
			// aapt resource value: 0x7f0e0102
			public const int abc_action_bar_home_subtitle_description_format = 2131624194;
			
			// aapt resource value: 0x7f0e0103
			public const int abc_action_bar_up_description = 2131624195;
			
			// aapt resource value: 0x7f0e0104
			public const int abc_action_menu_overflow_description = 2131624196;
			
			// aapt resource value: 0x7f0e0105
			public const int abc_action_mode_done = 2131624197;
			
			// aapt resource value: 0x7f0e0106
			public const int abc_activity_chooser_view_see_all = 2131624198;
			
			// aapt resource value: 0x7f0e0107
			public const int abc_activitychooserview_choose_application = 2131624199;
			
			// aapt resource value: 0x7f0e0108
			public const int abc_capital_off = 2131624200;
			
			// aapt resource value: 0x7f0e0109
			public const int abc_capital_on = 2131624201;
			
			// aapt resource value: 0x7f0e010a
			public const int abc_font_family_body_1_material = 2131624202;
			
			// aapt resource value: 0x7f0e010b
			public const int abc_font_family_body_2_material = 2131624203;
			
			// aapt resource value: 0x7f0e010c
			public const int abc_font_family_button_material = 2131624204;
			
			// aapt resource value: 0x7f0e010d
			public const int abc_font_family_caption_material = 2131624205;
			
			// aapt resource value: 0x7f0e010e
			public const int abc_font_family_display_1_material = 2131624206;
			
			// aapt resource value: 0x7f0e010f
			public const int abc_font_family_display_2_material = 2131624207;
			
			// aapt resource value: 0x7f0e0110
			public const int abc_font_family_display_3_material = 2131624208;
			
			// aapt resource value: 0x7f0e0111
			public const int abc_font_family_display_4_material = 2131624209;
			
			// aapt resource value: 0x7f0e0112
			public const int abc_font_family_headline_material = 2131624210;
			
			// aapt resource value: 0x7f0e0113
			public const int abc_font_family_menu_material = 2131624211;
			
			// aapt resource value: 0x7f0e0114
			public const int abc_font_family_subhead_material = 2131624212;
			
			// aapt resource value: 0x7f0e0115
			public const int abc_font_family_title_material = 2131624213;
			
			// aapt resource value: 0x7f0e0116
			public const int abc_search_hint = 2131624214;
			
			// aapt resource value: 0x7f0e0117
			public const int abc_searchview_description_clear = 2131624215;
			
			// aapt resource value: 0x7f0e0118
			public const int abc_searchview_description_query = 2131624216;
			
			// aapt resource value: 0x7f0e0119
			public const int abc_searchview_description_search = 2131624217;
			
			// aapt resource value: 0x7f0e011a
			public const int abc_searchview_description_submit = 2131624218;
			
			// aapt resource value: 0x7f0e011b
			public const int abc_searchview_description_voice = 2131624219;
			
			// aapt resource value: 0x7f0e011c
			public const int abc_shareactionprovider_share_with = 2131624220;
			
			// aapt resource value: 0x7f0e011d
			public const int abc_shareactionprovider_share_with_application = 2131624221;
			
			// aapt resource value: 0x7f0e011e
			public const int abc_toolbar_collapse_description = 2131624222;
			
			// aapt resource value: 0x7f0e0001
			public const int AddVideoAsSong = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int AlarmDialogTitle = 2131623938;
			
			// aapt resource value: 0x7f0e011f
			public const int alarmDlgTitle = 2131624223;
			
			// aapt resource value: 0x7f0e0003
			public const int AlarmTitle = 2131623939;
			
			// aapt resource value: 0x7f0e0120
			public const int alarmTitle = 2131624224;
			
			// aapt resource value: 0x7f0e0004
			public const int AlbumLevelEditor = 2131623940;
			
			// aapt resource value: 0x7f0e0000
			public const int AM = 2131623936;
			
			// aapt resource value: 0x7f0e0121
			public const int appbar_scrolling_view_behavior = 2131624225;
			
			// aapt resource value: 0x7f0e0005
			public const int AppFinish = 2131623941;
			
			// aapt resource value: 0x7f0e0006
			public const int AppFinishMsg = 2131623942;
			
			// aapt resource value: 0x7f0e0007
			public const int ApplicationName = 2131623943;
			
			// aapt resource value: 0x7f0e0008
			public const int ArtistLevelEditor = 2131623944;
			
			// aapt resource value: 0x7f0e0009
			public const int ArtworkSetting = 2131623945;
			
			// aapt resource value: 0x7f0e0122
			public const int bottom_sheet_behavior = 2131624226;
			
			// aapt resource value: 0x7f0e000a
			public const int BtnSettingDesc = 2131623946;
			
			// aapt resource value: 0x7f0e000b
			public const int BtnSettingMode = 2131623947;
			
			// aapt resource value: 0x7f0e000c
			public const int ButtonCancel = 2131623948;
			
			// aapt resource value: 0x7f0e000d
			public const int ButtonEditor = 2131623949;
			
			// aapt resource value: 0x7f0e000e
			public const int ButtonEditorDesc = 2131623950;
			
			// aapt resource value: 0x7f0e000f
			public const int ButtonEditorLand = 2131623951;
			
			// aapt resource value: 0x7f0e0010
			public const int ButtonExport = 2131623952;
			
			// aapt resource value: 0x7f0e0011
			public const int ButtonOK = 2131623953;
			
			// aapt resource value: 0x7f0e0012
			public const int ButtonStart = 2131623954;
			
			// aapt resource value: 0x7f0e0013
			public const int CacheRefresh = 2131623955;
			
			// aapt resource value: 0x7f0e0014
			public const int CacheRefreshMsg = 2131623956;
			
			// aapt resource value: 0x7f0e0123
			public const int categoryPanelSetting = 2131624227;
			
			// aapt resource value: 0x7f0e0124
			public const int categoryPlayerSetting = 2131624228;
			
			// aapt resource value: 0x7f0e0125
			public const int categorySelector = 2131624229;
			
			// aapt resource value: 0x7f0e0126
			public const int categorySetting = 2131624230;
			
			// aapt resource value: 0x7f0e0127
			public const int categorySpeana = 2131624231;
			
			// aapt resource value: 0x7f0e0128
			public const int character_counter_pattern = 2131624232;
			
			// aapt resource value: 0x7f0e0129
			public const int chk11to10Mode = 2131624233;
			
			// aapt resource value: 0x7f0e012a
			public const int chk11to10ModeSummary = 2131624234;
			
			// aapt resource value: 0x7f0e012b
			public const int chkDontUseAudioMix = 2131624235;
			
			// aapt resource value: 0x7f0e012c
			public const int chkDontUseAudioMixSummary = 2131624236;
			
			// aapt resource value: 0x7f0e012d
			public const int chkDucking = 2131624237;
			
			// aapt resource value: 0x7f0e012e
			public const int chkDuckingSummaryy = 2131624238;
			
			// aapt resource value: 0x7f0e012f
			public const int chkFinishWhenTaskRemove = 2131624239;
			
			// aapt resource value: 0x7f0e0130
			public const int chkFinishWhenTaskRemoveSummary = 2131624240;
			
			// aapt resource value: 0x7f0e0131
			public const int chkForegroundService = 2131624241;
			
			// aapt resource value: 0x7f0e0132
			public const int chkForegroundServiceSummery = 2131624242;
			
			// aapt resource value: 0x7f0e0133
			public const int chkHeadsetOffStop = 2131624243;
			
			// aapt resource value: 0x7f0e0134
			public const int chkHeadsetOffStopSummery = 2131624244;
			
			// aapt resource value: 0x7f0e0135
			public const int chkNotSleep = 2131624245;
			
			// aapt resource value: 0x7f0e0136
			public const int chkNotSleepSummery = 2131624246;
			
			// aapt resource value: 0x7f0e0137
			public const int chkPanelTextShadow = 2131624247;
			
			// aapt resource value: 0x7f0e0138
			public const int chkStopPlay = 2131624248;
			
			// aapt resource value: 0x7f0e0139
			public const int chkStopPlaySummary = 2131624249;
			
			// aapt resource value: 0x7f0e013a
			public const int chkTitleScroll = 2131624250;
			
			// aapt resource value: 0x7f0e013b
			public const int chkVolumeDisp = 2131624251;
			
			// aapt resource value: 0x7f0e013c
			public const int chkVolumeDispSummery = 2131624252;
			
			// aapt resource value: 0x7f0e013d
			public const int chkVolumePrevNext = 2131624253;
			
			// aapt resource value: 0x7f0e013e
			public const int chkVolumePrevNextSummery = 2131624254;
			
			// aapt resource value: 0x7f0e0015
			public const int ColorAddNew = 2131623957;
			
			// aapt resource value: 0x7f0e0016
			public const int ColorBank = 2131623958;
			
			// aapt resource value: 0x7f0e0017
			public const int ColorChangerMusic = 2131623959;
			
			// aapt resource value: 0x7f0e0018
			public const int ColorChangerNone = 2131623960;
			
			// aapt resource value: 0x7f0e0019
			public const int ColorChangerStartup = 2131623961;
			
			// aapt resource value: 0x7f0e001a
			public const int ColorChangerTitle = 2131623962;
			
			// aapt resource value: 0x7f0e001b
			public const int ColorChangerUnit = 2131623963;
			
			// aapt resource value: 0x7f0e001c
			public const int ColorConfirm = 2131623964;
			
			// aapt resource value: 0x7f0e001d
			public const int ColorConfirm2 = 2131623965;
			
			// aapt resource value: 0x7f0e001e
			public const int ColorConfirmTitle = 2131623966;
			
			// aapt resource value: 0x7f0e001f
			public const int ColorDeleteError = 2131623967;
			
			// aapt resource value: 0x7f0e0020
			public const int ColorDeleteError2 = 2131623968;
			
			// aapt resource value: 0x7f0e0021
			public const int ColorInputError1 = 2131623969;
			
			// aapt resource value: 0x7f0e0022
			public const int ColorInputError2 = 2131623970;
			
			// aapt resource value: 0x7f0e0023
			public const int ColorInputError3 = 2131623971;
			
			// aapt resource value: 0x7f0e0024
			public const int ColorInputError4 = 2131623972;
			
			// aapt resource value: 0x7f0e0025
			public const int ColorInputError5 = 2131623973;
			
			// aapt resource value: 0x7f0e0026
			public const int ColorNewName = 2131623974;
			
			// aapt resource value: 0x7f0e0027
			public const int ColorPalet = 2131623975;
			
			// aapt resource value: 0x7f0e0028
			public const int ColorPaletList = 2131623976;
			
			// aapt resource value: 0x7f0e0029
			public const int ColorPartsDialogTitle = 2131623977;
			
			// aapt resource value: 0x7f0e002a
			public const int ColorRename = 2131623978;
			
			// aapt resource value: 0x7f0e013f
			public const int colorSettingDesc = 2131624255;
			
			// aapt resource value: 0x7f0e002b
			public const int CompareLocale = 2131623979;
			
			// aapt resource value: 0x7f0e0140
			public const int contOnPlay = 2131624256;
			
			// aapt resource value: 0x7f0e002c
			public const int CustomShuffleTitle = 2131623980;
			
			// aapt resource value: 0x7f0e002d
			public const int CustomShuffleTotalScore = 2131623981;
			
			// aapt resource value: 0x7f0e002e
			public const int DeleteFromQueue = 2131623982;
			
			// aapt resource value: 0x7f0e002f
			public const int DigestPlayTitle = 2131623983;
			
			// aapt resource value: 0x7f0e0030
			public const int DirInternal = 2131623984;
			
			// aapt resource value: 0x7f0e0031
			public const int DirRecently = 2131623985;
			
			// aapt resource value: 0x7f0e0032
			public const int DirRoot = 2131623986;
			
			// aapt resource value: 0x7f0e0033
			public const int DirSDCard = 2131623987;
			
			// aapt resource value: 0x7f0e0034
			public const int DisplayBattery = 2131623988;
			
			// aapt resource value: 0x7f0e0035
			public const int DisplayClock = 2131623989;
			
			// aapt resource value: 0x7f0e0036
			public const int DisplayLMZaLogo = 2131623990;
			
			// aapt resource value: 0x7f0e0037
			public const int DisplayPlayStatus = 2131623991;
			
			// aapt resource value: 0x7f0e003f
			public const int EnableAlbumArtist = 2131623999;
			
			// aapt resource value: 0x7f0e0040
			public const int EnableHelper = 2131624000;
			
			// aapt resource value: 0x7f0e0141
			public const int enableMDX = 2131624257;
			
			// aapt resource value: 0x7f0e003d
			public const int EQ_bass_boost = 2131623997;
			
			// aapt resource value: 0x7f0e0038
			public const int EQ_Customized = 2131623992;
			
			// aapt resource value: 0x7f0e003e
			public const int EQ_dlg_title = 2131623998;
			
			// aapt resource value: 0x7f0e0039
			public const int EQ_Individual = 2131623993;
			
			// aapt resource value: 0x7f0e003a
			public const int EQ_Off = 2131623994;
			
			// aapt resource value: 0x7f0e003b
			public const int EQ_UserPresetName = 2131623995;
			
			// aapt resource value: 0x7f0e003c
			public const int EQ_UserPresetNameDefault = 2131623996;
			
			// aapt resource value: 0x7f0e0051
			public const int FaboColAlbum = 2131624017;
			
			// aapt resource value: 0x7f0e0052
			public const int FaboColAlbumArtist = 2131624018;
			
			// aapt resource value: 0x7f0e0053
			public const int FaboColArtist = 2131624019;
			
			// aapt resource value: 0x7f0e0054
			public const int FaboColComposer = 2131624020;
			
			// aapt resource value: 0x7f0e0055
			public const int FaboColFileName = 2131624021;
			
			// aapt resource value: 0x7f0e0056
			public const int FaboColFilePath = 2131624022;
			
			// aapt resource value: 0x7f0e0057
			public const int FaboColGenre = 2131624023;
			
			// aapt resource value: 0x7f0e0058
			public const int FaboColPlaytimes = 2131624024;
			
			// aapt resource value: 0x7f0e0059
			public const int FaboColScore = 2131624025;
			
			// aapt resource value: 0x7f0e005a
			public const int FaboColSize = 2131624026;
			
			// aapt resource value: 0x7f0e005b
			public const int FaboColTitle = 2131624027;
			
			// aapt resource value: 0x7f0e005c
			public const int FavoDeletePlaytime = 2131624028;
			
			// aapt resource value: 0x7f0e005d
			public const int FavoDeleteScore = 2131624029;
			
			// aapt resource value: 0x7f0e005e
			public const int FavoNull = 2131624030;
			
			// aapt resource value: 0x7f0e005f
			public const int FavoPlaytimeUnit = 2131624031;
			
			// aapt resource value: 0x7f0e0063
			public const int FavorAllNone = 2131624035;
			
			// aapt resource value: 0x7f0e0064
			public const int FavorFilter = 2131624036;
			
			// aapt resource value: 0x7f0e0065
			public const int FavorShuffle = 2131624037;
			
			// aapt resource value: 0x7f0e0060
			public const int FavoScore = 2131624032;
			
			// aapt resource value: 0x7f0e0061
			public const int FavoUnit = 2131624033;
			
			// aapt resource value: 0x7f0e0062
			public const int FavoUserEval = 2131624034;
			
			// aapt resource value: 0x7f0e0041
			public const int FDColorExportTitle = 2131624001;
			
			// aapt resource value: 0x7f0e0042
			public const int FDColorImportTitle = 2131624002;
			
			// aapt resource value: 0x7f0e0043
			public const int FDExportButton = 2131624003;
			
			// aapt resource value: 0x7f0e0044
			public const int FDExportTitle = 2131624004;
			
			// aapt resource value: 0x7f0e0045
			public const int FDImageDirTitle = 2131624005;
			
			// aapt resource value: 0x7f0e0046
			public const int FDImportButton = 2131624006;
			
			// aapt resource value: 0x7f0e0047
			public const int FDImportTitle = 2131624007;
			
			// aapt resource value: 0x7f0e0048
			public const int FDLogOutputMsg = 2131624008;
			
			// aapt resource value: 0x7f0e0049
			public const int FDLogOutputTitle = 2131624009;
			
			// aapt resource value: 0x7f0e004a
			public const int FDMdxDirTitle = 2131624010;
			
			// aapt resource value: 0x7f0e004b
			public const int FDMsgError1 = 2131624011;
			
			// aapt resource value: 0x7f0e004c
			public const int FDMsgError2 = 2131624012;
			
			// aapt resource value: 0x7f0e004d
			public const int FDMsgError3 = 2131624013;
			
			// aapt resource value: 0x7f0e004e
			public const int FDMsgError4 = 2131624014;
			
			// aapt resource value: 0x7f0e004f
			public const int FDMsgError5 = 2131624015;
			
			// aapt resource value: 0x7f0e0050
			public const int FDSelectButton = 2131624016;
			
			// aapt resource value: 0x7f0e0142
			public const int fontSize = 2131624258;
			
			// aapt resource value: 0x7f0e0143
			public const int forwardSecDlgTitle = 2131624259;
			
			// aapt resource value: 0x7f0e0144
			public const int forwardSecTitle = 2131624260;
			
			// aapt resource value: 0x7f0e0145
			public const int gaplessDesc = 2131624261;
			
			// aapt resource value: 0x7f0e0146
			public const int gaplessTitle = 2131624262;
			
			// aapt resource value: 0x7f0e0066
			public const int GenreLevelEditor = 2131624038;
			
			// aapt resource value: 0x7f0e0147
			public const int hideStatusbar = 2131624263;
			
			// aapt resource value: 0x7f0e0067
			public const int Hello = 2131624039;
			
			// aapt resource value: 0x7f0e0068
			public const int Help_Description = 2131624040;
			
			// aapt resource value: 0x7f0e006f
			public const int LabelArtworkSize = 2131624047;
			
			// aapt resource value: 0x7f0e0070
			public const int LabelCacheClear = 2131624048;
			
			// aapt resource value: 0x7f0e0071
			public const int LabelDispArtwork = 2131624049;
			
			// aapt resource value: 0x7f0e0072
			public const int LabelEnableAlbumArt = 2131624050;
			
			// aapt resource value: 0x7f0e0073
			public const int LabelEnableArtistArt = 2131624051;
			
			// aapt resource value: 0x7f0e0074
			public const int LabelEnableArtworkFadein = 2131624052;
			
			// aapt resource value: 0x7f0e0075
			public const int LabelEnableGenreArt = 2131624053;
			
			// aapt resource value: 0x7f0e0076
			public const int LabelEnableSongArt = 2131624054;
			
			// aapt resource value: 0x7f0e0077
			public const int LabelHorizBtn = 2131624055;
			
			// aapt resource value: 0x7f0e0078
			public const int LabelImgDirectory = 2131624056;
			
			// aapt resource value: 0x7f0e0079
			public const int LabelImgDirectoryDesc = 2131624057;
			
			// aapt resource value: 0x7f0e007a
			public const int LabelMaxCacheSize = 2131624058;
			
			// aapt resource value: 0x7f0e007b
			public const int LabelPitch = 2131624059;
			
			// aapt resource value: 0x7f0e007c
			public const int LabelSpeed = 2131624060;
			
			// aapt resource value: 0x7f0e007d
			public const int LabelUsedCacheSize = 2131624061;
			
			// aapt resource value: 0x7f0e007e
			public const int LabelVertBtn = 2131624062;
			
			// aapt resource value: 0x7f0e007f
			public const int LevelEditorDesc = 2131624063;
			
			// aapt resource value: 0x7f0e0080
			public const int LicenceMsg = 2131624064;
			
			// aapt resource value: 0x7f0e0081
			public const int LicenceTitle = 2131624065;
			
			// aapt resource value: 0x7f0e0148
			public const int licenseSummery = 2131624264;
			
			// aapt resource value: 0x7f0e0149
			public const int licenseTitle = 2131624265;
			
			// aapt resource value: 0x7f0e0069
			public const int LMZaSNSPlayerName = 2131624041;
			
			// aapt resource value: 0x7f0e006a
			public const int LMZa_GooglePlay = 2131624042;
			
			// aapt resource value: 0x7f0e006b
			public const int LMZa_Shutdown = 2131624043;
			
			// aapt resource value: 0x7f0e006c
			public const int LMZa_SupportPage = 2131624044;
			
			// aapt resource value: 0x7f0e006d
			public const int LMZa_Title = 2131624045;
			
			// aapt resource value: 0x7f0e006e
			public const int LMZa_Version = 2131624046;
			
			// aapt resource value: 0x7f0e0082
			public const int LyricsTextSize = 2131624066;
			
			// aapt resource value: 0x7f0e0094
			public const int MainTextSize = 2131624084;
			
			// aapt resource value: 0x7f0e0083
			public const int MDXError = 2131624067;
			
			// aapt resource value: 0x7f0e0084
			public const int MDXErrorButton = 2131624068;
			
			// aapt resource value: 0x7f0e0085
			public const int MDXErrorTitle = 2131624069;
			
			// aapt resource value: 0x7f0e0086
			public const int MDXNeedScan = 2131624070;
			
			// aapt resource value: 0x7f0e0087
			public const int MDXOSError = 2131624071;
			
			// aapt resource value: 0x7f0e0088
			public const int MDXRestore = 2131624072;
			
			// aapt resource value: 0x7f0e0089
			public const int MDXScanComplete = 2131624073;
			
			// aapt resource value: 0x7f0e008a
			public const int MDXScanComplete2 = 2131624074;
			
			// aapt resource value: 0x7f0e008b
			public const int MDXScanComplete3 = 2131624075;
			
			// aapt resource value: 0x7f0e008c
			public const int MDXScanComplete4 = 2131624076;
			
			// aapt resource value: 0x7f0e008d
			public const int MDXScanning = 2131624077;
			
			// aapt resource value: 0x7f0e008e
			public const int MDXSettingButton = 2131624078;
			
			// aapt resource value: 0x7f0e008f
			public const int MDXSettingRoot = 2131624079;
			
			// aapt resource value: 0x7f0e0090
			public const int MDXSettingTitle = 2131624080;
			
			// aapt resource value: 0x7f0e0091
			public const int MDXSleep = 2131624081;
			
			// aapt resource value: 0x7f0e0092
			public const int MDXTabDisp = 2131624082;
			
			// aapt resource value: 0x7f0e0093
			public const int MDXVolume = 2131624083;
			
			// aapt resource value: 0x7f0e0095
			public const int Minute = 2131624085;
			
			// aapt resource value: 0x7f0e0096
			public const int MsgCantPlay = 2131624086;
			
			// aapt resource value: 0x7f0e0097
			public const int MsgDefaultCantEdit = 2131624087;
			
			// aapt resource value: 0x7f0e0098
			public const int MsgDeleteConfirm = 2131624088;
			
			// aapt resource value: 0x7f0e0099
			public const int MsgDigestOff = 2131624089;
			
			// aapt resource value: 0x7f0e009a
			public const int MsgExportNG = 2131624090;
			
			// aapt resource value: 0x7f0e009b
			public const int MsgExportOK = 2131624091;
			
			// aapt resource value: 0x7f0e009c
			public const int MsgImportNG = 2131624092;
			
			// aapt resource value: 0x7f0e009d
			public const int MsgImportOK = 2131624093;
			
			// aapt resource value: 0x7f0e009e
			public const int MsgListHaveNoPlayableSong = 2131624094;
			
			// aapt resource value: 0x7f0e009f
			public const int MsgLock = 2131624095;
			
			// aapt resource value: 0x7f0e00a0
			public const int MsgMaxQueueClip = 2131624096;
			
			// aapt resource value: 0x7f0e00a1
			public const int MsgNoMusic = 2131624097;
			
			// aapt resource value: 0x7f0e00a2
			public const int MsgNoMusicForAlarm = 2131624098;
			
			// aapt resource value: 0x7f0e00a3
			public const int MsgNoPlaylistSelected = 2131624099;
			
			// aapt resource value: 0x7f0e00a4
			public const int MsgNoSelected = 2131624100;
			
			// aapt resource value: 0x7f0e00a5
			public const int MsgSelectPlaylist = 2131624101;
			
			// aapt resource value: 0x7f0e00a6
			public const int MsgSongAlreadyExist = 2131624102;
			
			// aapt resource value: 0x7f0e00a7
			public const int MsgUserEQDelete = 2131624103;
			
			// aapt resource value: 0x7f0e00a8
			public const int NoMDXFile = 2131624104;
			
			// aapt resource value: 0x7f0e00a9
			public const int NotifButtonCompactDesc = 2131624105;
			
			// aapt resource value: 0x7f0e00aa
			public const int NotifButtonCompactTitle = 2131624106;
			
			// aapt resource value: 0x7f0e00ab
			public const int NotifButtonDragDesc = 2131624107;
			
			// aapt resource value: 0x7f0e00ac
			public const int NotifButtonNumDesc = 2131624108;
			
			// aapt resource value: 0x7f0e00ad
			public const int NotifButtonWideDesc = 2131624109;
			
			// aapt resource value: 0x7f0e00ae
			public const int NotifButtonWideTitle = 2131624110;
			
			// aapt resource value: 0x7f0e00af
			public const int NotifSettingTitle = 2131624111;
			
			// aapt resource value: 0x7f0e00b0
			public const int Notif_Exit = 2131624112;
			
			// aapt resource value: 0x7f0e00b1
			public const int Notif_FF = 2131624113;
			
			// aapt resource value: 0x7f0e00b2
			public const int Notif_Next = 2131624114;
			
			// aapt resource value: 0x7f0e00b3
			public const int Notif_Play = 2131624115;
			
			// aapt resource value: 0x7f0e00b4
			public const int Notif_Prev = 2131624116;
			
			// aapt resource value: 0x7f0e00b5
			public const int Notif_RW = 2131624117;
			
			// aapt resource value: 0x7f0e00b6
			public const int Notif_Stop = 2131624118;
			
			// aapt resource value: 0x7f0e00b7
			public const int OrientationTitle = 2131624119;
			
			// aapt resource value: 0x7f0e00b8
			public const int PM = 2131624120;
			
			// aapt resource value: 0x7f0e00b9
			public const int PanelColorSetting = 2131624121;
			
			// aapt resource value: 0x7f0e00ba
			public const int PanelSettingSampleOther = 2131624122;
			
			// aapt resource value: 0x7f0e00bb
			public const int PanelSettingSampleTitle = 2131624123;
			
			// aapt resource value: 0x7f0e00bc
			public const int PartPlayEnd = 2131624124;
			
			// aapt resource value: 0x7f0e00bd
			public const int PartPlayStart = 2131624125;
			
			// aapt resource value: 0x7f0e00be
			public const int PartPlayTitle = 2131624126;
			
			// aapt resource value: 0x7f0e014a
			public const int password_toggle_content_description = 2131624266;
			
			// aapt resource value: 0x7f0e014b
			public const int path_password_eye = 2131624267;
			
			// aapt resource value: 0x7f0e014c
			public const int path_password_eye_mask_strike_through = 2131624268;
			
			// aapt resource value: 0x7f0e014d
			public const int path_password_eye_mask_visible = 2131624269;
			
			// aapt resource value: 0x7f0e014e
			public const int path_password_strike_through = 2131624270;
			
			// aapt resource value: 0x7f0e00bf
			public const int Permission_Overlay = 2131624127;
			
			// aapt resource value: 0x7f0e00c0
			public const int Permission_Overlay2 = 2131624128;
			
			// aapt resource value: 0x7f0e00c1
			public const int Permission_RecordAudio = 2131624129;
			
			// aapt resource value: 0x7f0e00c2
			public const int PlayAllFromThis = 2131624130;
			
			// aapt resource value: 0x7f0e00c3
			public const int PlayAllFromThisQueueName = 2131624131;
			
			// aapt resource value: 0x7f0e014f
			public const int playbackOption = 2131624271;
			
			// aapt resource value: 0x7f0e00c4
			public const int PlayList_Confirm = 2131624132;
			
			// aapt resource value: 0x7f0e00c5
			public const int PlayList_Confirm2 = 2131624133;
			
			// aapt resource value: 0x7f0e00c6
			public const int PlayList_ConfirmTitle = 2131624134;
			
			// aapt resource value: 0x7f0e00c7
			public const int PlayList_DeletedFile = 2131624135;
			
			// aapt resource value: 0x7f0e00c8
			public const int PlayList_DeletedMDX = 2131624136;
			
			// aapt resource value: 0x7f0e00c9
			public const int PlayList_Editing = 2131624137;
			
			// aapt resource value: 0x7f0e00ca
			public const int PlayList_Explain = 2131624138;
			
			// aapt resource value: 0x7f0e00cb
			public const int PlayList_ExplainTitle = 2131624139;
			
			// aapt resource value: 0x7f0e00cc
			public const int PlayList_Favorites = 2131624140;
			
			// aapt resource value: 0x7f0e00cd
			public const int PlayList_From = 2131624141;
			
			// aapt resource value: 0x7f0e00ce
			public const int PlayList_From_User = 2131624142;
			
			// aapt resource value: 0x7f0e00cf
			public const int PlayList_Histiry = 2131624143;
			
			// aapt resource value: 0x7f0e00d0
			public const int PlayList_MakeNew = 2131624144;
			
			// aapt resource value: 0x7f0e00d1
			public const int PlayList_Mode_Continue = 2131624145;
			
			// aapt resource value: 0x7f0e00d2
			public const int PlayList_Mode_Shuffle = 2131624146;
			
			// aapt resource value: 0x7f0e00d3
			public const int PlayList_MostPlayed = 2131624147;
			
			// aapt resource value: 0x7f0e00d4
			public const int PlayList_NameEditing = 2131624148;
			
			// aapt resource value: 0x7f0e00d5
			public const int PlayList_RecentAdd = 2131624149;
			
			// aapt resource value: 0x7f0e00d6
			public const int PlayList_RecentPlayed = 2131624150;
			
			// aapt resource value: 0x7f0e00d7
			public const int PlayList_System = 2131624151;
			
			// aapt resource value: 0x7f0e00d8
			public const int PlayList_Title = 2131624152;
			
			// aapt resource value: 0x7f0e00d9
			public const int PlayList_Title_List = 2131624153;
			
			// aapt resource value: 0x7f0e00da
			public const int PlayList_User = 2131624154;
			
			// aapt resource value: 0x7f0e00db
			public const int PlayStopIndexAtReset = 2131624155;
			
			// aapt resource value: 0x7f0e00dc
			public const int PlayStopIndexAtSet = 2131624156;
			
			// aapt resource value: 0x7f0e00dd
			public const int QueueName_Shuffle = 2131624157;
			
			// aapt resource value: 0x7f0e00de
			public const int RandomMessage = 2131624158;
			
			// aapt resource value: 0x7f0e00df
			public const int RandomTitle = 2131624159;
			
			// aapt resource value: 0x7f0e0150
			public const int rewindSecDlgTitle = 2131624272;
			
			// aapt resource value: 0x7f0e0151
			public const int rewindSecTitle = 2131624273;
			
			// aapt resource value: 0x7f0e00e0
			public const int SearchAction = 2131624160;
			
			// aapt resource value: 0x7f0e00e1
			public const int SearchMenu = 2131624161;
			
			// aapt resource value: 0x7f0e00e2
			public const int SearchMenu2 = 2131624162;
			
			// aapt resource value: 0x7f0e00e3
			public const int Search_Clear = 2131624163;
			
			// aapt resource value: 0x7f0e0152
			public const int search_menu_title = 2131624274;
			
			// aapt resource value: 0x7f0e00e4
			public const int Search_Title = 2131624164;
			
			// aapt resource value: 0x7f0e00e5
			public const int Search_Title2 = 2131624165;
			
			// aapt resource value: 0x7f0e00e6
			public const int Second = 2131624166;
			
			// aapt resource value: 0x7f0e00e7
			public const int SelectorAttribute = 2131624167;
			
			// aapt resource value: 0x7f0e00e8
			public const int SelectorFolder = 2131624168;
			
			// aapt resource value: 0x7f0e00e9
			public const int SelectorInfo = 2131624169;
			
			// aapt resource value: 0x7f0e00ea
			public const int SelectorTab = 2131624170;
			
			// aapt resource value: 0x7f0e00eb
			public const int SelectorTitle = 2131624171;
			
			// aapt resource value: 0x7f0e00ec
			public const int SelectorTitleFocused = 2131624172;
			
			// aapt resource value: 0x7f0e00ed
			public const int SetPlaylistOnlyThis = 2131624173;
			
			// aapt resource value: 0x7f0e00ee
			public const int ShuffleTarget = 2131624174;
			
			// aapt resource value: 0x7f0e00ef
			public const int SleepTimerTitle = 2131624175;
			
			// aapt resource value: 0x7f0e00f0
			public const int Song = 2131624176;
			
			// aapt resource value: 0x7f0e00f1
			public const int Song2 = 2131624177;
			
			// aapt resource value: 0x7f0e0153
			public const int speanaBarDownSpeed = 2131624275;
			
			// aapt resource value: 0x7f0e0154
			public const int speanaBarDownSpeed2 = 2131624276;
			
			// aapt resource value: 0x7f0e0155
			public const int speanaBarHeight = 2131624277;
			
			// aapt resource value: 0x7f0e0156
			public const int speanaBarNumber = 2131624278;
			
			// aapt resource value: 0x7f0e0157
			public const int speanaBarNumber2 = 2131624279;
			
			// aapt resource value: 0x7f0e0158
			public const int speanaBarWidth = 2131624280;
			
			// aapt resource value: 0x7f0e0159
			public const int speanaBarWidth2 = 2131624281;
			
			// aapt resource value: 0x7f0e015a
			public const int speanaNameFalse = 2131624282;
			
			// aapt resource value: 0x7f0e015b
			public const int speanaNameTrue = 2131624283;
			
			// aapt resource value: 0x7f0e015c
			public const int speanaPeakHold = 2131624284;
			
			// aapt resource value: 0x7f0e015d
			public const int speanaPeakHoldFixed = 2131624285;
			
			// aapt resource value: 0x7f0e015e
			public const int speanaPeakHoldOff = 2131624286;
			
			// aapt resource value: 0x7f0e015f
			public const int speanaPeakHoldSpeed = 2131624287;
			
			// aapt resource value: 0x7f0e0160
			public const int speanaPeakHoldSpeed2 = 2131624288;
			
			// aapt resource value: 0x7f0e0161
			public const int speanaPeakHoldTime = 2131624289;
			
			// aapt resource value: 0x7f0e0162
			public const int speanaPeakHoldTime2 = 2131624290;
			
			// aapt resource value: 0x7f0e0163
			public const int speanaPeakHoldType = 2131624291;
			
			// aapt resource value: 0x7f0e0164
			public const int speanaPeakHoldVariable = 2131624292;
			
			// aapt resource value: 0x7f0e0165
			public const int speanaTransparent = 2131624293;
			
			// aapt resource value: 0x7f0e00f2
			public const int SpeanaType = 2131624178;
			
			// aapt resource value: 0x7f0e0166
			public const int status_bar_notification_info_overflow = 2131624294;
			
			// aapt resource value: 0x7f0e00f3
			public const int TabAlbum = 2131624179;
			
			// aapt resource value: 0x7f0e00f4
			public const int TabArtist = 2131624180;
			
			// aapt resource value: 0x7f0e00f5
			public const int TabDirectory = 2131624181;
			
			// aapt resource value: 0x7f0e00f6
			public const int TabGenre = 2131624182;
			
			// aapt resource value: 0x7f0e00f7
			public const int TabPlaylist = 2131624183;
			
			// aapt resource value: 0x7f0e00f8
			public const int Test_Link1 = 2131624184;
			
			// aapt resource value: 0x7f0e00f9
			public const int Test_Link2 = 2131624185;
			
			// aapt resource value: 0x7f0e00fa
			public const int Test_Message = 2131624186;
			
			// aapt resource value: 0x7f0e00fb
			public const int Test_Message2 = 2131624187;
			
			// aapt resource value: 0x7f0e00fc
			public const int Test_Message3 = 2131624188;
			
			// aapt resource value: 0x7f0e00fd
			public const int Test_Title = 2131624189;
			
			// aapt resource value: 0x7f0e00fe
			public const int UseOSAudioEffect = 2131624190;
			
			// aapt resource value: 0x7f0e00ff
			public const int UseOSAudioEffectSummary = 2131624191;
			
			// aapt resource value: 0x7f0e0167
			public const int v7_preference_off = 2131624295;
			
			// aapt resource value: 0x7f0e0168
			public const int v7_preference_on = 2131624296;
			
			// aapt resource value: 0x7f0e0169
			public const int viewpagaerEditorDesc = 2131624297;
			
			// aapt resource value: 0x7f0e016a
			public const int viewpagaerEditorTitle = 2131624298;
			
			// aapt resource value: 0x7f0e016b
			public const int AllMusic = 2131624299;
			
			// aapt resource value: 0x7f0e016c
			public const int BtnCancel = 2131624300;
			
			// aapt resource value: 0x7f0e016d
			public const int BtnOk = 2131624301;
			
			// aapt resource value: 0x7f0e016e
			public const int ButtonEditMode = 2131624302;
			
			// aapt resource value: 0x7f0e016f
			public const int ButtonFF = 2131624303;
			
			// aapt resource value: 0x7f0e0170
			public const int ButtonNext = 2131624304;
			
			// aapt resource value: 0x7f0e0171
			public const int ButtonPause = 2131624305;
			
			// aapt resource value: 0x7f0e0172
			public const int ButtonPlay = 2131624306;
			
			// aapt resource value: 0x7f0e0173
			public const int ButtonPrev = 2131624307;
			
			// aapt resource value: 0x7f0e0174
			public const int ButtonRW = 2131624308;
			
			// aapt resource value: 0x7f0e0175
			public const int Common_ButtonLabelClose = 2131624309;
			
			// aapt resource value: 0x7f0e0176
			public const int Common_ButtonLabelSave = 2131624310;
			
			// aapt resource value: 0x7f0e0177
			public const int Common_InternalStorage = 2131624311;
			
			// aapt resource value: 0x7f0e0178
			public const int Common_SDCardStorage = 2131624312;
			
			// aapt resource value: 0x7f0e0179
			public const int CustomEqAction = 2131624313;
			
			// aapt resource value: 0x7f0e017a
			public const int EQDeleteQue = 2131624314;
			
			// aapt resource value: 0x7f0e017b
			public const int EQDeleteTitle = 2131624315;
			
			// aapt resource value: 0x7f0e017c
			public const int EQName = 2131624316;
			
			// aapt resource value: 0x7f0e017d
			public const int EQNewName = 2131624317;
			
			// aapt resource value: 0x7f0e017e
			public const int ExportedLogFile = 2131624318;
			
			// aapt resource value: 0x7f0e017f
			public const int HelpNotice = 2131624319;
			
			// aapt resource value: 0x7f0e0180
			public const int HistQueueTab = 2131624320;
			
			// aapt resource value: 0x7f0e0181
			public const int Januke4 = 2131624321;
			
			// aapt resource value: 0x7f0e0182
			public const int Loading = 2131624322;
			
			// aapt resource value: 0x7f0e0183
			public const int MDXRootDir = 2131624323;
			
			// aapt resource value: 0x7f0e0184
			public const int Monochrome = 2131624324;
			
			// aapt resource value: 0x7f0e0185
			public const int Multicolor = 2131624325;
			
			// aapt resource value: 0x7f0e0186
			public const int NoListning = 2131624326;
			
			// aapt resource value: 0x7f0e0187
			public const int NoMetadata = 2131624327;
			
			// aapt resource value: 0x7f0e0188
			public const int NoSelectedImageDir = 2131624328;
			
			// aapt resource value: 0x7f0e0189
			public const int NoSelectedMDXDir = 2131624329;
			
			// aapt resource value: 0x7f0e018a
			public const int NotRegMusic = 2131624330;
			
			// aapt resource value: 0x7f0e018b
			public const int NotValidMusic = 2131624331;
			
			// aapt resource value: 0x7f0e018c
			public const int OK = 2131624332;
			
			// aapt resource value: 0x7f0e018d
			public const int PleaseSelectExportDir = 2131624333;
			
			// aapt resource value: 0x7f0e018e
			public const int PleaseSelectExportDir_Color = 2131624334;
			
			// aapt resource value: 0x7f0e018f
			public const int SEARCH2 = 2131624335;
			
			// aapt resource value: 0x7f0e0190
			public const int SEARCH3 = 2131624336;
			
			// aapt resource value: 0x7f0e0191
			public const int SelectColor = 2131624337;
			
			// aapt resource value: 0x7f0e0192
			public const int SelectImageDirTitle = 2131624338;
			
			// aapt resource value: 0x7f0e0193
			public const int SelectLogDir = 2131624339;
			
			// aapt resource value: 0x7f0e0194
			public const int SelectOrMakeFolder = 2131624340;
			
			// aapt resource value: 0x7f0e0195
			public const int SelectPlaylist = 2131624341;
			
			// aapt resource value: 0x7f0e0196
			public const int SongTypeAlbum = 2131624342;
			
			// aapt resource value: 0x7f0e0197
			public const int SongTypeAllDir = 2131624343;
			
			// aapt resource value: 0x7f0e0198
			public const int SongTypeArtist = 2131624344;
			
			// aapt resource value: 0x7f0e0199
			public const int SongTypeGenre = 2131624345;
			
			// aapt resource value: 0x7f0e019a
			public const int SupportBilling = 2131624346;
			
			// aapt resource value: 0x7f0e019b
			public const int TD1 = 2131624347;
			
			// aapt resource value: 0x7f0e019c
			public const int TD10 = 2131624348;
			
			// aapt resource value: 0x7f0e019d
			public const int TD2 = 2131624349;
			
			// aapt resource value: 0x7f0e019e
			public const int TD21 = 2131624350;
			
			// aapt resource value: 0x7f0e019f
			public const int Times = 2131624351;
			
			// aapt resource value: 0x7f0e01a0
			public const int ViewpagerTeaxtAlbum = 2131624352;
			
			// aapt resource value: 0x7f0e01a1
			public const int ViewpagerTeaxtArtist = 2131624353;
			
			// aapt resource value: 0x7f0e01a2
			public const int ViewpagerTeaxtButton = 2131624354;
			
			// aapt resource value: 0x7f0e01a3
			public const int ViewpagerTeaxtDirectory = 2131624355;
			
			// aapt resource value: 0x7f0e01a4
			public const int ViewpagerTeaxtGenre = 2131624356;
			
			// aapt resource value: 0x7f0e01a5
			public const int ViewpagerTeaxtPageOrder = 2131624357;
			
			// aapt resource value: 0x7f0e01a6
			public const int ViewpagerTeaxtPlaylist = 2131624358;
			
			// aapt resource value: 0x7f0e01a7
			public const int alert_cancel = 2131624359;
			
			// aapt resource value: 0x7f0e01a8
			public const int alert_ok = 2131624360;
			
			// aapt resource value: 0x7f0e01a9
			public const int btnCancel = 2131624361;
			
			// aapt resource value: 0x7f0e01aa
			public const int btn_cancel = 2131624362;
			
			// aapt resource value: 0x7f0e01ab
			public const int btn_ok = 2131624363;
			
			// aapt resource value: 0x7f0e01ac
			public const int cancel = 2131624364;
			
			// aapt resource value: 0x7f0e01ad
			public const int color_edit_export_ng = 2131624365;
			
			// aapt resource value: 0x7f0e01ae
			public const int color_edit_export_ok = 2131624366;
			
			// aapt resource value: 0x7f0e01af
			public const int color_edit_import_ng = 2131624367;
			
			// aapt resource value: 0x7f0e01b0
			public const int color_edit_import_ok = 2131624368;
			
			// aapt resource value: 0x7f0e01b1
			public const int color_edit_item_add = 2131624369;
			
			// aapt resource value: 0x7f0e01b2
			public const int color_edit_item_delete = 2131624370;
			
			// aapt resource value: 0x7f0e01b3
			public const int color_edit_item_delete_cannot = 2131624371;
			
			// aapt resource value: 0x7f0e01b4
			public const int color_edit_item_delete_error = 2131624372;
			
			// aapt resource value: 0x7f0e01b5
			public const int color_edit_item_new = 2131624373;
			
			// aapt resource value: 0x7f0e01b6
			public const int color_edit_item_rename = 2131624374;
			
			// aapt resource value: 0x7f0e01b7
			public const int color_edit_item_reset = 2131624375;
			
			// aapt resource value: 0x7f0e01b8
			public const int color_edit_item_reset_message = 2131624376;
			
			// aapt resource value: 0x7f0e01b9
			public const int common_minutes = 2131624377;
			
			// aapt resource value: 0x7f0e01ba
			public const int common_seconds = 2131624378;
			
			// aapt resource value: 0x7f0e01bb
			public const int custom = 2131624379;
			
			// aapt resource value: 0x7f0e01bc
			public const int dialog_refreshmusic = 2131624380;
			
			// aapt resource value: 0x7f0e01bd
			public const int dialog_require_lollipop = 2131624381;
			
			// aapt resource value: 0x7f0e01be
			public const int favorite = 2131624382;
			
			// aapt resource value: 0x7f0e01bf
			public const int favorite_evalLevel = 2131624383;
			
			// aapt resource value: 0x7f0e01c0
			public const int favorite_favorite = 2131624384;
			
			// aapt resource value: 0x7f0e01c1
			public const int favorite_playtimes = 2131624385;
			
			// aapt resource value: 0x7f0e01c2
			public const int favorite_score = 2131624386;
			
			// aapt resource value: 0x7f0e01c3
			public const int hint_lock_mode = 2131624387;
			
			// aapt resource value: 0x7f0e01c4
			public const int hint_unplaid = 2131624388;
			
			// aapt resource value: 0x7f0e01c5
			public const int item_tracks = 2131624389;
			
			// aapt resource value: 0x7f0e01c6
			public const int label_reload = 2131624390;
			
			// aapt resource value: 0x7f0e01c7
			public const int lastplayed = 2131624391;
			
			// aapt resource value: 0x7f0e01c8
			public const int less_bass = 2131624392;
			
			// aapt resource value: 0x7f0e01c9
			public const int maximum_clip_position_limit_exceeded = 2131624393;
			
			// aapt resource value: 0x7f0e01ca
			public const int mdx_compleat = 2131624394;
			
			// aapt resource value: 0x7f0e01cb
			public const int mdx_load_complete = 2131624395;
			
			// aapt resource value: 0x7f0e01cc
			public const int mdx_no_enable = 2131624396;
			
			// aapt resource value: 0x7f0e01cd
			public const int mdx_no_file = 2131624397;
			
			// aapt resource value: 0x7f0e01ce
			public const int mdx_reload = 2131624398;
			
			// aapt resource value: 0x7f0e01cf
			public const int mdx_scan_complete = 2131624399;
			
			// aapt resource value: 0x7f0e01d0
			public const int mdx_set_root = 2131624400;
			
			// aapt resource value: 0x7f0e01d1
			public const int mdx_stop = 2131624401;
			
			// aapt resource value: 0x7f0e01d2
			public const int menu_vSHAll = 2131624402;
			
			// aapt resource value: 0x7f0e01d3
			public const int message_export_done = 2131624403;
			
			// aapt resource value: 0x7f0e01d4
			public const int ml_Album = 2131624404;
			
			// aapt resource value: 0x7f0e01d5
			public const int ml_Artist = 2131624405;
			
			// aapt resource value: 0x7f0e01d6
			public const int ml_Genre = 2131624406;
			
			// aapt resource value: 0x7f0e01d7
			public const int ml_Selected = 2131624407;
			
			// aapt resource value: 0x7f0e01d8
			public const int ml_msgNotFound = 2131624408;
			
			// aapt resource value: 0x7f0e01d9
			public const int ml_noinfo = 2131624409;
			
			// aapt resource value: 0x7f0e01da
			public const int ml_score_under = 2131624410;
			
			// aapt resource value: 0x7f0e01db
			public const int msgHue = 2131624411;
			
			// aapt resource value: 0x7f0e01dc
			public const int msgHue2 = 2131624412;
			
			// aapt resource value: 0x7f0e01dd
			public const int msgNotSelectedImageDir = 2131624413;
			
			// aapt resource value: 0x7f0e01de
			public const int msgRGB = 2131624414;
			
			// aapt resource value: 0x7f0e01df
			public const int msgSV = 2131624415;
			
			// aapt resource value: 0x7f0e01e0
			public const int msgSV2 = 2131624416;
			
			// aapt resource value: 0x7f0e01e1
			public const int ok = 2131624417;
			
			// aapt resource value: 0x7f0e01e2
			public const int playranking = 2131624418;
			
			// aapt resource value: 0x7f0e01e3
			public const int preference_use_sleep_title = 2131624419;
			
			// aapt resource value: 0x7f0e01e4
			public const int queue_rename = 2131624420;
			
			// aapt resource value: 0x7f0e01e5
			public const int searchShuffleTarget = 2131624421;
			
			// aapt resource value: 0x7f0e01e6
			public const int song = 2131624422;
			
			// aapt resource value: 0x7f0e01e7
			public const int song2 = 2131624423;
			
			// aapt resource value: 0x7f0e01e8
			public const int song_str = 2131624424;
			
			// aapt resource value: 0x7f0e01e9
			public const int str_AlreadyHas = 2131624425;
			
			// aapt resource value: 0x7f0e01ea
			public const int str_NeedOverlayPermission = 2131624426;
			
			// aapt resource value: 0x7f0e01eb
			public const int str_locked = 2131624427;
			
			// aapt resource value: 0x7f0e01ec
			public const int str_messageIfItemIsNull = 2131624428;
			
			// aapt resource value: 0x7f0e01ed
			public const int str_messageIfLocked = 2131624429;
			
			// aapt resource value: 0x7f0e01ee
			public const int str_messageIfNoMedia = 2131624430;
			
			// aapt resource value: 0x7f0e01ef
			public const int str_messageIfResetQueueValue = 2131624431;
			
			// aapt resource value: 0x7f0e01f0
			public const int str_no_music = 2131624432;
			
			// aapt resource value: 0x7f0e01f1
			public const int str_yes = 2131624433;
			
			// aapt resource value: 0x7f0e01f2
			public const int tab_artist = 2131624434;
			
			// aapt resource value: 0x7f0e01f3
			public const int tab_playlist = 2131624435;
			
			// aapt resource value: 0x7f0e01f4
			public const int tab_recent = 2131624436;
			
			// aapt resource value: 0x7f0e01f5
			public const int tab_sdcard = 2131624437;
			
			// aapt resource value: 0x7f0e01f6
			public const int tab_storage = 2131624438;
			
			// aapt resource value: 0x7f0e01f7
			public const int tile_file_internal = 2131624439;
			
			// aapt resource value: 0x7f0e01f8
			public const int tile_file_phone = 2131624440;
			
			// aapt resource value: 0x7f0e01f9
			public const int tile_file_sdcard = 2131624441;
			
			// aapt resource value: 0x7f0e01fa
			public const int titleSearchAction = 2131624442;
			
			// aapt resource value: 0x7f0e01fb
			public const int titleSearchHistory = 2131624443;
			
			// aapt resource value: 0x7f0e01fc
			public const int txtPlaylist = 2131624444;
			
			// aapt resource value: 0x7f0e01fd
			public const int txtUnknownMusic = 2131624445;
			
			// aapt resource value: 0x7f0e01fe
			public const int SpeanaTypeNormal = 2131624446;
			
			// aapt resource value: 0x7f0e01ff
			public const int SpeanaTypeRain = 2131624447;
			
			// aapt resource value: 0x7f0e0200
			public const int SpeanaTypeReverse = 2131624448;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f020000
			public const int ButtonTypeValueDirection = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int CollerSetting = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int DigestValueArray = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int DigestViewPeriodValueArray = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int FileErrorMenu = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int GroupMenu = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Helpers = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int MenuString1 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int MenuStringHistoryPopUp = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int SearchActionItems = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int file_items = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int sleep_list = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int AlarmModeItems = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int AlarmModeValues = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int OrientationItems = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int OrientationValues = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int PlaybackOptionItems = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int PlaybackOptionValues = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int SearchActionValues = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int SecItems = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int SecValues = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int TextSizeItems = 2130837525;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f0f0000
			public const int AppCompatAlertDialogStyle = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int AppCompatAlertDialogStyleOld = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int DialogAlert = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int LMZaTheme = 2131689475;
			
			// aapt resource value: 0x7f0f0004
			public const int MyAlertDialogStyle = 2131689476;
			
			// aapt resource value: 0x7f0f0005
			public const int MyAlertDialogStyleHistory = 2131689477;
			
			// aapt resource value: 0x7f0f0006
			public const int MyAlertDialogTheme = 2131689478;
			
			// aapt resource value: 0x7f0f0007
			public const int SolleVelDialog = 2131689479;
			
			// aapt resource value: 0x7f0f0008
			public const int ThemeOverlay_AppCompat_Dark_AlertDialog = 2131689480;
			
			// aapt resource value: 0x7f0f0009
			public const int ThemeOverlay_AppCompat_Dialog = 2131689481;
			
			// aapt resource value: 0x7f0f000a
			public const int ThemeOverlay_AppCompat_Dialog_Alert = 2131689482;
			
			// aapt resource value: 0x7f0f000b
			public const int Theme_AppCompat_Dialog_Alert = 2131689483;
			
			// aapt resource value: 0x7f0f000c
			public const int Theme_Custom_Dialog = 2131689484;
			
			// aapt resource value: 0x7f0f000d
			public const int Theme_Dialog = 2131689485;
			
			// aapt resource value: 0x7f0f000e
			public const int Theme_Dialog_NoFrame = 2131689486;
			
			// aapt resource value: 0x7f0f000f
			public const int Theme_Dialog_Translucent = 2131689487;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f100000
			public const int preferences = 2131755008;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
