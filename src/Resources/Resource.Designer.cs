#pragma warning disable 1591

namespace LMZa {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public class Dimension {
			
			// aapt resource value: 0x7f070000
			public const int abc_action_bar_content_inset_material = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int abc_action_bar_content_inset_with_nav = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int abc_action_bar_default_height_material = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int abc_action_bar_default_padding_end_material = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int abc_action_bar_default_padding_start_material = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int abc_action_bar_elevation_material = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int abc_action_bar_icon_vertical_padding_material = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int abc_action_bar_overflow_padding_end_material = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int abc_action_bar_overflow_padding_start_material = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int abc_action_bar_progress_bar_size = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int abc_action_bar_stacked_max_height = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int abc_action_bar_stacked_tab_max_width = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int abc_action_bar_subtitle_top_margin_material = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int abc_action_button_min_height_material = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int abc_action_button_min_width_material = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int abc_action_button_min_width_overflow_material = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int abc_alert_dialog_button_bar_height = 2131165201;
			
			// aapt resource value: 0x7f070012
			public const int abc_button_inset_horizontal_material = 2131165202;
			
			// aapt resource value: 0x7f070013
			public const int abc_button_inset_vertical_material = 2131165203;
			
			// aapt resource value: 0x7f070014
			public const int abc_button_padding_horizontal_material = 2131165204;
			
			// aapt resource value: 0x7f070015
			public const int abc_button_padding_vertical_material = 2131165205;
			
			// aapt resource value: 0x7f070016
			public const int abc_cascading_menus_min_smallest_width = 2131165206;
			
			// aapt resource value: 0x7f070017
			public const int abc_config_prefDialogWidth = 2131165207;
			
			// aapt resource value: 0x7f070018
			public const int abc_control_corner_material = 2131165208;
			
			// aapt resource value: 0x7f070019
			public const int abc_control_inset_material = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int abc_control_padding_material = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public const int abc_dialog_fixed_height_major = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public const int abc_dialog_fixed_height_minor = 2131165212;
			
			// aapt resource value: 0x7f07001d
			public const int abc_dialog_fixed_width_major = 2131165213;
			
			// aapt resource value: 0x7f07001e
			public const int abc_dialog_fixed_width_minor = 2131165214;
			
			// aapt resource value: 0x7f07001f
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131165215;
			
			// aapt resource value: 0x7f070020
			public const int abc_dialog_list_padding_top_no_title = 2131165216;
			
			// aapt resource value: 0x7f070021
			public const int abc_dialog_min_width_major = 2131165217;
			
			// aapt resource value: 0x7f070022
			public const int abc_dialog_min_width_minor = 2131165218;
			
			// aapt resource value: 0x7f070023
			public const int abc_dialog_padding_material = 2131165219;
			
			// aapt resource value: 0x7f070024
			public const int abc_dialog_padding_top_material = 2131165220;
			
			// aapt resource value: 0x7f070025
			public const int abc_dialog_title_divider_material = 2131165221;
			
			// aapt resource value: 0x7f070026
			public const int abc_disabled_alpha_material_dark = 2131165222;
			
			// aapt resource value: 0x7f070027
			public const int abc_disabled_alpha_material_light = 2131165223;
			
			// aapt resource value: 0x7f070028
			public const int abc_dropdownitem_icon_width = 2131165224;
			
			// aapt resource value: 0x7f070029
			public const int abc_dropdownitem_text_padding_left = 2131165225;
			
			// aapt resource value: 0x7f07002a
			public const int abc_dropdownitem_text_padding_right = 2131165226;
			
			// aapt resource value: 0x7f07002b
			public const int abc_edit_text_inset_bottom_material = 2131165227;
			
			// aapt resource value: 0x7f07002c
			public const int abc_edit_text_inset_horizontal_material = 2131165228;
			
			// aapt resource value: 0x7f07002d
			public const int abc_edit_text_inset_top_material = 2131165229;
			
			// aapt resource value: 0x7f07002e
			public const int abc_floating_window_z = 2131165230;
			
			// aapt resource value: 0x7f07002f
			public const int abc_list_item_padding_horizontal_material = 2131165231;
			
			// aapt resource value: 0x7f070030
			public const int abc_panel_menu_list_width = 2131165232;
			
			// aapt resource value: 0x7f070031
			public const int abc_progress_bar_height_material = 2131165233;
			
			// aapt resource value: 0x7f070032
			public const int abc_search_view_preferred_height = 2131165234;
			
			// aapt resource value: 0x7f070033
			public const int abc_search_view_preferred_width = 2131165235;
			
			// aapt resource value: 0x7f070034
			public const int abc_seekbar_track_background_height_material = 2131165236;
			
			// aapt resource value: 0x7f070035
			public const int abc_seekbar_track_progress_height_material = 2131165237;
			
			// aapt resource value: 0x7f070036
			public const int abc_select_dialog_padding_start_material = 2131165238;
			
			// aapt resource value: 0x7f070037
			public const int abc_switch_padding = 2131165239;
			
			// aapt resource value: 0x7f070038
			public const int abc_text_size_body_1_material = 2131165240;
			
			// aapt resource value: 0x7f070039
			public const int abc_text_size_body_2_material = 2131165241;
			
			// aapt resource value: 0x7f07003a
			public const int abc_text_size_button_material = 2131165242;
			
			// aapt resource value: 0x7f07003b
			public const int abc_text_size_caption_material = 2131165243;
			
			// aapt resource value: 0x7f07003c
			public const int abc_text_size_display_1_material = 2131165244;
			
			// aapt resource value: 0x7f07003d
			public const int abc_text_size_display_2_material = 2131165245;
			
			// aapt resource value: 0x7f07003e
			public const int abc_text_size_display_3_material = 2131165246;
			
			// aapt resource value: 0x7f07003f
			public const int abc_text_size_display_4_material = 2131165247;
			
			// aapt resource value: 0x7f070040
			public const int abc_text_size_headline_material = 2131165248;
			
			// aapt resource value: 0x7f070041
			public const int abc_text_size_large_material = 2131165249;
			
			// aapt resource value: 0x7f070042
			public const int abc_text_size_medium_material = 2131165250;
			
			// aapt resource value: 0x7f070043
			public const int abc_text_size_menu_header_material = 2131165251;
			
			// aapt resource value: 0x7f070044
			public const int abc_text_size_menu_material = 2131165252;
			
			// aapt resource value: 0x7f070045
			public const int abc_text_size_small_material = 2131165253;
			
			// aapt resource value: 0x7f070046
			public const int abc_text_size_subhead_material = 2131165254;
			
			// aapt resource value: 0x7f070047
			public const int abc_text_size_subtitle_material_toolbar = 2131165255;
			
			// aapt resource value: 0x7f070048
			public const int abc_text_size_title_material = 2131165256;
			
			// aapt resource value: 0x7f070049
			public const int abc_text_size_title_material_toolbar = 2131165257;
			
			// aapt resource value: 0x7f07004a
			public const int compat_button_inset_horizontal_material = 2131165258;
			
			// aapt resource value: 0x7f07004b
			public const int compat_button_inset_vertical_material = 2131165259;
			
			// aapt resource value: 0x7f07004c
			public const int compat_button_padding_horizontal_material = 2131165260;
			
			// aapt resource value: 0x7f07004d
			public const int compat_button_padding_vertical_material = 2131165261;
			
			// aapt resource value: 0x7f07004e
			public const int compat_control_corner_material = 2131165262;
			
			// aapt resource value: 0x7f07004f
			public const int design_appbar_elevation = 2131165263;
			
			// aapt resource value: 0x7f070050
			public const int design_bottom_navigation_active_item_max_width = 2131165264;
			
			// aapt resource value: 0x7f070051
			public const int design_bottom_navigation_active_text_size = 2131165265;
			
			// aapt resource value: 0x7f070052
			public const int design_bottom_navigation_elevation = 2131165266;
			
			// aapt resource value: 0x7f070053
			public const int design_bottom_navigation_height = 2131165267;
			
			// aapt resource value: 0x7f070054
			public const int design_bottom_navigation_item_max_width = 2131165268;
			
			// aapt resource value: 0x7f070055
			public const int design_bottom_navigation_item_min_width = 2131165269;
			
			// aapt resource value: 0x7f070056
			public const int design_bottom_navigation_margin = 2131165270;
			
			// aapt resource value: 0x7f070057
			public const int design_bottom_navigation_shadow_height = 2131165271;
			
			// aapt resource value: 0x7f070058
			public const int design_bottom_navigation_text_size = 2131165272;
			
			// aapt resource value: 0x7f070059
			public const int design_bottom_sheet_modal_elevation = 2131165273;
			
			// aapt resource value: 0x7f07005a
			public const int design_bottom_sheet_peek_height_min = 2131165274;
			
			// aapt resource value: 0x7f07005b
			public const int design_fab_border_width = 2131165275;
			
			// aapt resource value: 0x7f07005c
			public const int design_fab_elevation = 2131165276;
			
			// aapt resource value: 0x7f07005d
			public const int design_fab_image_size = 2131165277;
			
			// aapt resource value: 0x7f07005e
			public const int design_fab_size_mini = 2131165278;
			
			// aapt resource value: 0x7f07005f
			public const int design_fab_size_normal = 2131165279;
			
			// aapt resource value: 0x7f070060
			public const int design_fab_translation_z_pressed = 2131165280;
			
			// aapt resource value: 0x7f070061
			public const int design_navigation_elevation = 2131165281;
			
			// aapt resource value: 0x7f070062
			public const int design_navigation_icon_padding = 2131165282;
			
			// aapt resource value: 0x7f070063
			public const int design_navigation_icon_size = 2131165283;
			
			// aapt resource value: 0x7f070064
			public const int design_navigation_max_width = 2131165284;
			
			// aapt resource value: 0x7f070065
			public const int design_navigation_padding_bottom = 2131165285;
			
			// aapt resource value: 0x7f070066
			public const int design_navigation_separator_vertical_padding = 2131165286;
			
			// aapt resource value: 0x7f070067
			public const int design_snackbar_action_inline_max_width = 2131165287;
			
			// aapt resource value: 0x7f070068
			public const int design_snackbar_background_corner_radius = 2131165288;
			
			// aapt resource value: 0x7f070069
			public const int design_snackbar_elevation = 2131165289;
			
			// aapt resource value: 0x7f07006a
			public const int design_snackbar_extra_spacing_horizontal = 2131165290;
			
			// aapt resource value: 0x7f07006b
			public const int design_snackbar_max_width = 2131165291;
			
			// aapt resource value: 0x7f07006c
			public const int design_snackbar_min_width = 2131165292;
			
			// aapt resource value: 0x7f07006d
			public const int design_snackbar_padding_horizontal = 2131165293;
			
			// aapt resource value: 0x7f07006e
			public const int design_snackbar_padding_vertical = 2131165294;
			
			// aapt resource value: 0x7f07006f
			public const int design_snackbar_padding_vertical_2lines = 2131165295;
			
			// aapt resource value: 0x7f070070
			public const int design_snackbar_text_size = 2131165296;
			
			// aapt resource value: 0x7f070071
			public const int design_tab_max_width = 2131165297;
			
			// aapt resource value: 0x7f070072
			public const int design_tab_scrollable_min_width = 2131165298;
			
			// aapt resource value: 0x7f070073
			public const int design_tab_text_size = 2131165299;
			
			// aapt resource value: 0x7f070074
			public const int design_tab_text_size_2line = 2131165300;
			
			// aapt resource value: 0x7f070075
			public const int disabled_alpha_material_dark = 2131165301;
			
			// aapt resource value: 0x7f070076
			public const int disabled_alpha_material_light = 2131165302;
			
			// aapt resource value: 0x7f070077
			public const int fastscroll_default_thickness = 2131165303;
			
			// aapt resource value: 0x7f070078
			public const int fastscroll_margin = 2131165304;
			
			// aapt resource value: 0x7f070079
			public const int fastscroll_minimum_range = 2131165305;
			
			// aapt resource value: 0x7f07007a
			public const int highlight_alpha_material_colored = 2131165306;
			
			// aapt resource value: 0x7f07007b
			public const int highlight_alpha_material_dark = 2131165307;
			
			// aapt resource value: 0x7f07007c
			public const int highlight_alpha_material_light = 2131165308;
			
			// aapt resource value: 0x7f07007d
			public const int hint_alpha_material_dark = 2131165309;
			
			// aapt resource value: 0x7f07007e
			public const int hint_alpha_material_light = 2131165310;
			
			// aapt resource value: 0x7f07007f
			public const int hint_pressed_alpha_material_dark = 2131165311;
			
			// aapt resource value: 0x7f070080
			public const int hint_pressed_alpha_material_light = 2131165312;
			
			// aapt resource value: 0x7f070081
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131165313;
			
			// aapt resource value: 0x7f070082
			public const int item_touch_helper_swipe_escape_max_velocity = 2131165314;
			
			// aapt resource value: 0x7f070083
			public const int item_touch_helper_swipe_escape_velocity = 2131165315;
			
			// aapt resource value: 0x7f070084
			public const int notification_action_icon_size = 2131165316;
			
			// aapt resource value: 0x7f070085
			public const int notification_action_text_size = 2131165317;
			
			// aapt resource value: 0x7f070086
			public const int notification_big_circle_margin = 2131165318;
			
			// aapt resource value: 0x7f070087
			public const int notification_content_margin_start = 2131165319;
			
			// aapt resource value: 0x7f070088
			public const int notification_large_icon_height = 2131165320;
			
			// aapt resource value: 0x7f070089
			public const int notification_large_icon_width = 2131165321;
			
			// aapt resource value: 0x7f07008a
			public const int notification_main_column_padding_top = 2131165322;
			
			// aapt resource value: 0x7f07008b
			public const int notification_media_narrow_margin = 2131165323;
			
			// aapt resource value: 0x7f07008c
			public const int notification_right_icon_size = 2131165324;
			
			// aapt resource value: 0x7f07008d
			public const int notification_right_side_padding_top = 2131165325;
			
			// aapt resource value: 0x7f07008e
			public const int notification_small_icon_background_padding = 2131165326;
			
			// aapt resource value: 0x7f07008f
			public const int notification_small_icon_size_as_large = 2131165327;
			
			// aapt resource value: 0x7f070090
			public const int notification_subtext_size = 2131165328;
			
			// aapt resource value: 0x7f070091
			public const int notification_top_pad = 2131165329;
			
			// aapt resource value: 0x7f070092
			public const int notification_top_pad_large_text = 2131165330;
			
			// aapt resource value: 0x7f070093
			public const int preference_icon_minWidth = 2131165331;
			
			// aapt resource value: 0x7f070094
			public const int preference_seekbar_padding_end = 2131165332;
			
			// aapt resource value: 0x7f070095
			public const int preference_seekbar_padding_start = 2131165333;
			
			// aapt resource value: 0x7f070096
			public const int preference_seekbar_value_width = 2131165334;
			
			// aapt resource value: 0x7f070097
			public const int tooltip_corner_radius = 2131165335;
			
			// aapt resource value: 0x7f070098
			public const int tooltip_horizontal_padding = 2131165336;
			
			// aapt resource value: 0x7f070099
			public const int tooltip_margin = 2131165337;
			
			// aapt resource value: 0x7f07009a
			public const int tooltip_precise_anchor_extra_offset = 2131165338;
			
			// aapt resource value: 0x7f07009b
			public const int tooltip_precise_anchor_threshold = 2131165339;
			
			// aapt resource value: 0x7f07009c
			public const int tooltip_vertical_padding = 2131165340;
			
			// aapt resource value: 0x7f07009d
			public const int tooltip_y_offset_non_touch = 2131165341;
			
			// aapt resource value: 0x7f07009e
			public const int tooltip_y_offset_touch = 2131165342;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f080006
			public const int abc_ab_share_pack_mtrl_alpha = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int abc_action_bar_item_background_material = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int abc_btn_borderless_material = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int abc_btn_check_material = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int abc_btn_check_to_on_mtrl_000 = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int abc_btn_check_to_on_mtrl_015 = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int abc_btn_colored_material = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int abc_btn_default_mtrl_shape = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int abc_btn_radio_material = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int abc_btn_radio_to_on_mtrl_000 = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int abc_btn_radio_to_on_mtrl_015 = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int abc_cab_background_internal_bg = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int abc_cab_background_top_material = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int abc_cab_background_top_mtrl_alpha = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int abc_control_background_material = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int abc_dialog_material_background = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int abc_edit_text_material = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int abc_ic_ab_back_material = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int abc_ic_arrow_drop_right_black_24dp = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int abc_ic_clear_material = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int abc_ic_go_search_api_material = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int abc_ic_menu_cut_mtrl_alpha = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int abc_ic_menu_overflow_material = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int abc_ic_menu_share_mtrl_alpha = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int abc_ic_search_api_material = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int abc_ic_star_black_16dp = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int abc_ic_star_black_36dp = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int abc_ic_star_black_48dp = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int abc_ic_star_half_black_16dp = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int abc_ic_star_half_black_36dp = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int abc_ic_star_half_black_48dp = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int abc_ic_voice_search_api_material = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int abc_item_background_holo_dark = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int abc_item_background_holo_light = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int abc_list_divider_mtrl_alpha = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int abc_list_focused_holo = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int abc_list_longpressed_holo = 2131230768;
			
			// aapt resource value: 0x7f080031
			public const int abc_list_pressed_holo_dark = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int abc_list_pressed_holo_light = 2131230770;
			
			// aapt resource value: 0x7f080033
			public const int abc_list_selector_background_transition_holo_dark = 2131230771;
			
			// aapt resource value: 0x7f080034
			public const int abc_list_selector_background_transition_holo_light = 2131230772;
			
			// aapt resource value: 0x7f080035
			public const int abc_list_selector_disabled_holo_dark = 2131230773;
			
			// aapt resource value: 0x7f080036
			public const int abc_list_selector_disabled_holo_light = 2131230774;
			
			// aapt resource value: 0x7f080037
			public const int abc_list_selector_holo_dark = 2131230775;
			
			// aapt resource value: 0x7f080038
			public const int abc_list_selector_holo_light = 2131230776;
			
			// aapt resource value: 0x7f080039
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131230777;
			
			// aapt resource value: 0x7f08003a
			public const int abc_popup_background_mtrl_mult = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int abc_ratingbar_indicator_material = 2131230779;
			
			// aapt resource value: 0x7f08003c
			public const int abc_ratingbar_material = 2131230780;
			
			// aapt resource value: 0x7f08003d
			public const int abc_ratingbar_small_material = 2131230781;
			
			// aapt resource value: 0x7f08003e
			public const int abc_scrubber_control_off_mtrl_alpha = 2131230782;
			
			// aapt resource value: 0x7f08003f
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int abc_scrubber_primary_mtrl_alpha = 2131230785;
			
			// aapt resource value: 0x7f080042
			public const int abc_scrubber_track_mtrl_alpha = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int abc_seekbar_thumb_material = 2131230787;
			
			// aapt resource value: 0x7f080044
			public const int abc_seekbar_tick_mark_material = 2131230788;
			
			// aapt resource value: 0x7f080045
			public const int abc_seekbar_track_material = 2131230789;
			
			// aapt resource value: 0x7f080046
			public const int abc_spinner_mtrl_am_alpha = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int abc_spinner_textfield_background_material = 2131230791;
			
			// aapt resource value: 0x7f080048
			public const int abc_switch_thumb_material = 2131230792;
			
			// aapt resource value: 0x7f080049
			public const int abc_switch_track_mtrl_alpha = 2131230793;
			
			// aapt resource value: 0x7f08004a
			public const int abc_tab_indicator_material = 2131230794;
			
			// aapt resource value: 0x7f08004b
			public const int abc_tab_indicator_mtrl_alpha = 2131230795;
			
			// aapt resource value: 0x7f080053
			public const int abc_textfield_activated_mtrl_alpha = 2131230803;
			
			// aapt resource value: 0x7f080054
			public const int abc_textfield_default_mtrl_alpha = 2131230804;
			
			// aapt resource value: 0x7f080055
			public const int abc_textfield_search_activated_mtrl_alpha = 2131230805;
			
			// aapt resource value: 0x7f080056
			public const int abc_textfield_search_default_mtrl_alpha = 2131230806;
			
			// aapt resource value: 0x7f080057
			public const int abc_textfield_search_material = 2131230807;
			
			// aapt resource value: 0x7f08004c
			public const int abc_text_cursor_material = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int abc_text_select_handle_left_mtrl_dark = 2131230797;
			
			// aapt resource value: 0x7f08004e
			public const int abc_text_select_handle_left_mtrl_light = 2131230798;
			
			// aapt resource value: 0x7f08004f
			public const int abc_text_select_handle_middle_mtrl_dark = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int abc_text_select_handle_middle_mtrl_light = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int abc_text_select_handle_right_mtrl_dark = 2131230801;
			
			// aapt resource value: 0x7f080052
			public const int abc_text_select_handle_right_mtrl_light = 2131230802;
			
			// aapt resource value: 0x7f080058
			public const int abc_vector_test = 2131230808;
			
			// aapt resource value: 0x7f080059
			public const int @add = 2131230809;
			
			// aapt resource value: 0x7f08005a
			public const int addnew = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int alarm = 2131230811;
			
			// aapt resource value: 0x7f08005c
			public const int alarmpanel = 2131230812;
			
			// aapt resource value: 0x7f08005d
			public const int alarmpanelshadow = 2131230813;
			
			// aapt resource value: 0x7f08005e
			public const int alarmsetting = 2131230814;
			
			// aapt resource value: 0x7f08005f
			public const int app_exit = 2131230815;
			
			// aapt resource value: 0x7f080060
			public const int artwork = 2131230816;
			
			// aapt resource value: 0x7f080061
			public const int avd_hide_password = 2131230817;
			
			// aapt resource value: 0x7f080062
			public const int avd_show_password = 2131230818;
			
			// aapt resource value: 0x7f080063
			public const int back = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int back_fc = 2131230820;
			
			// aapt resource value: 0x7f080065
			public const int btop = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int btopall = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int buttonsample = 2131230823;
			
			// aapt resource value: 0x7f080068
			public const int clipoff = 2131230824;
			
			// aapt resource value: 0x7f080069
			public const int clipon = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int coloreditor = 2131230826;
			
			// aapt resource value: 0x7f08006b
			public const int colorlistbg = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int colorsample = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int colorselect = 2131230829;
			
			// aapt resource value: 0x7f08006e
			public const int delete = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int design_bottom_navigation_item_background = 2131230831;
			
			// aapt resource value: 0x7f080070
			public const int design_fab_background = 2131230832;
			
			// aapt resource value: 0x7f080071
			public const int design_ic_visibility = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int design_ic_visibility_off = 2131230834;
			
			// aapt resource value: 0x7f080073
			public const int design_password_eye = 2131230835;
			
			// aapt resource value: 0x7f080074
			public const int design_snackbar_background = 2131230836;
			
			// aapt resource value: 0x7f080075
			public const int dropdown = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int dropdownbutton = 2131230838;
			
			// aapt resource value: 0x7f080077
			public const int dropup = 2131230839;
			
			// aapt resource value: 0x7f080078
			public const int edit = 2131230840;
			
			// aapt resource value: 0x7f080079
			public const int eq = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int eqback = 2131230842;
			
			// aapt resource value: 0x7f08007b
			public const int export = 2131230843;
			
			// aapt resource value: 0x7f08007c
			public const int extra = 2131230844;
			
			// aapt resource value: 0x7f08007d
			public const int ff = 2131230845;
			
			// aapt resource value: 0x7f08007f
			public const int ffspan = 2131230847;
			
			// aapt resource value: 0x7f08007e
			public const int ff_fc = 2131230846;
			
			// aapt resource value: 0x7f080080
			public const int floatctrl = 2131230848;
			
			// aapt resource value: 0x7f080081
			public const int gaplesspanel = 2131230849;
			
			// aapt resource value: 0x7f080082
			public const int gaplesspanelshadow = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int helper = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int history = 2131230852;
			
			// aapt resource value: 0x7f08008c
			public const int Icon = 2131230860;
			
			// aapt resource value: 0x7f08008d
			public const int iconDirectory = 2131230861;
			
			// aapt resource value: 0x7f08008e
			public const int iconFolder = 2131230862;
			
			// aapt resource value: 0x7f08008f
			public const int iconFolder2 = 2131230863;
			
			// aapt resource value: 0x7f080090
			public const int iconMusic = 2131230864;
			
			// aapt resource value: 0x7f080091
			public const int iconStop = 2131230865;
			
			// aapt resource value: 0x7f080085
			public const int ic_lmza_ff = 2131230853;
			
			// aapt resource value: 0x7f080086
			public const int ic_lmza_next = 2131230854;
			
			// aapt resource value: 0x7f080087
			public const int ic_lmza_pause = 2131230855;
			
			// aapt resource value: 0x7f080088
			public const int ic_lmza_play = 2131230856;
			
			// aapt resource value: 0x7f080089
			public const int ic_lmza_prev = 2131230857;
			
			// aapt resource value: 0x7f08008a
			public const int ic_lmza_quit = 2131230858;
			
			// aapt resource value: 0x7f08008b
			public const int ic_lmza_rw = 2131230859;
			
			// aapt resource value: 0x7f080092
			public const int importpl = 2131230866;
			
			// aapt resource value: 0x7f080093
			public const int jump = 2131230867;
			
			// aapt resource value: 0x7f080094
			public const int listedit = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int ListviewDivider = 2131230869;
			
			// aapt resource value: 0x7f080096
			public const int locked = 2131230870;
			
			// aapt resource value: 0x7f080097
			public const int locked_key = 2131230871;
			
			// aapt resource value: 0x7f080098
			public const int lyrics = 2131230872;
			
			// aapt resource value: 0x7f080099
			public const int LyricsCharsetButtonBack = 2131230873;
			
			// aapt resource value: 0x7f08009a
			public const int main_panel = 2131230874;
			
			// aapt resource value: 0x7f08009b
			public const int max = 2131230875;
			
			// aapt resource value: 0x7f08009c
			public const int mdxbutton = 2131230876;
			
			// aapt resource value: 0x7f08009d
			public const int mdxbuttondisable = 2131230877;
			
			// aapt resource value: 0x7f08009e
			public const int mdxbuttonpress = 2131230878;
			
			// aapt resource value: 0x7f08009f
			public const int mdxbuttonstate = 2131230879;
			
			// aapt resource value: 0x7f0800a0
			public const int mdxicon = 2131230880;
			
			// aapt resource value: 0x7f0800a1
			public const int min = 2131230881;
			
			// aapt resource value: 0x7f0800a2
			public const int minus = 2131230882;
			
			// aapt resource value: 0x7f0800a3
			public const int MusicListDivider = 2131230883;
			
			// aapt resource value: 0x7f0800a4
			public const int navigation_empty_icon = 2131230884;
			
			// aapt resource value: 0x7f0800a5
			public const int next = 2131230885;
			
			// aapt resource value: 0x7f0800a6
			public const int next_fc = 2131230886;
			
			// aapt resource value: 0x7f0800a7
			public const int noartwork = 2131230887;
			
			// aapt resource value: 0x7f0800a8
			public const int notifbuttondisable = 2131230888;
			
			// aapt resource value: 0x7f0800a9
			public const int notifbuttonenable = 2131230889;
			
			// aapt resource value: 0x7f0800aa
			public const int notification_action_background = 2131230890;
			
			// aapt resource value: 0x7f0800ab
			public const int notification_bg = 2131230891;
			
			// aapt resource value: 0x7f0800ac
			public const int notification_bg_low = 2131230892;
			
			// aapt resource value: 0x7f0800ad
			public const int notification_bg_low_normal = 2131230893;
			
			// aapt resource value: 0x7f0800ae
			public const int notification_bg_low_pressed = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int notification_bg_normal = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int notification_bg_normal_pressed = 2131230896;
			
			// aapt resource value: 0x7f0800b1
			public const int notification_icon_background = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int notification_template_icon_bg = 2131230898;
			
			// aapt resource value: 0x7f0800b3
			public const int notification_template_icon_low_bg = 2131230899;
			
			// aapt resource value: 0x7f0800b4
			public const int notification_tile_bg = 2131230900;
			
			// aapt resource value: 0x7f0800b5
			public const int notify_panel_notification_icon_bg = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int padbutton = 2131230902;
			
			// aapt resource value: 0x7f0800b7
			public const int paneleq = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int paneleq2 = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int paneleq2shadow = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int paneleqshadow = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int panellogo = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int panellogoshadow = 2131230908;
			
			// aapt resource value: 0x7f0800bd
			public const int partplay = 2131230909;
			
			// aapt resource value: 0x7f0800be
			public const int partplaypanel = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int partplaypanelshadow = 2131230911;
			
			// aapt resource value: 0x7f0800c0
			public const int partslist = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int patternlist = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int pause = 2131230914;
			
			// aapt resource value: 0x7f0800c3
			public const int pause_fc = 2131230915;
			
			// aapt resource value: 0x7f0800c4
			public const int play = 2131230916;
			
			// aapt resource value: 0x7f0800c6
			public const int playlist = 2131230918;
			
			// aapt resource value: 0x7f0800c5
			public const int play_fc = 2131230917;
			
			// aapt resource value: 0x7f0800c7
			public const int prev = 2131230919;
			
			// aapt resource value: 0x7f0800c8
			public const int prev_fc = 2131230920;
			
			// aapt resource value: 0x7f0800c9
			public const int property = 2131230921;
			
			// aapt resource value: 0x7f0800ca
			public const int ptob = 2131230922;
			
			// aapt resource value: 0x7f0800cb
			public const int ptoball = 2131230923;
			
			// aapt resource value: 0x7f0800cc
			public const int random = 2131230924;
			
			// aapt resource value: 0x7f0800cd
			public const int randompanel = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int randompanelshadow = 2131230926;
			
			// aapt resource value: 0x7f0800cf
			public const int redo = 2131230927;
			
			// aapt resource value: 0x7f0800d0
			public const int reload = 2131230928;
			
			// aapt resource value: 0x7f0800d1
			public const int rename = 2131230929;
			
			// aapt resource value: 0x7f0800d2
			public const int repeat = 2131230930;
			
			// aapt resource value: 0x7f0800d3
			public const int repeat1 = 2131230931;
			
			// aapt resource value: 0x7f0800d4
			public const int repeat1shadow = 2131230932;
			
			// aapt resource value: 0x7f0800d5
			public const int repeatbutton = 2131230933;
			
			// aapt resource value: 0x7f0800d6
			public const int repeatshadow = 2131230934;
			
			// aapt resource value: 0x7f0800d7
			public const int repeatstop = 2131230935;
			
			// aapt resource value: 0x7f0800d8
			public const int repeatstopshadow = 2131230936;
			
			// aapt resource value: 0x7f0800d9
			public const int reset = 2131230937;
			
			// aapt resource value: 0x7f0800da
			public const int resize = 2131230938;
			
			// aapt resource value: 0x7f0800db
			public const int resize2 = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int rw = 2131230940;
			
			// aapt resource value: 0x7f0800de
			public const int rwspan = 2131230942;
			
			// aapt resource value: 0x7f0800dd
			public const int rw_fc = 2131230941;
			
			// aapt resource value: 0x7f0800df
			public const int sample = 2131230943;
			
			// aapt resource value: 0x7f0800e0
			public const int search = 2131230944;
			
			// aapt resource value: 0x7f0800e1
			public const int seekbar = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int seekbar_thumb = 2131230946;
			
			// aapt resource value: 0x7f0800e3
			public const int selectmode = 2131230947;
			
			// aapt resource value: 0x7f0800e4
			public const int selectmodeunchecked = 2131230948;
			
			// aapt resource value: 0x7f0800e5
			public const int selectok = 2131230949;
			
			// aapt resource value: 0x7f0800e6
			public const int setting = 2131230950;
			
			// aapt resource value: 0x7f0800e7
			public const int share = 2131230951;
			
			// aapt resource value: 0x7f0800e8
			public const int sleepbtn = 2131230952;
			
			// aapt resource value: 0x7f0800e9
			public const int sleeptimer = 2131230953;
			
			// aapt resource value: 0x7f0800ea
			public const int sleeptimershadow = 2131230954;
			
			// aapt resource value: 0x7f0800eb
			public const int smallicon = 2131230955;
			
			// aapt resource value: 0x7f0800ec
			public const int smallicon4 = 2131230956;
			
			// aapt resource value: 0x7f0800ed
			public const int speana = 2131230957;
			
			// aapt resource value: 0x7f0800ee
			public const int star_off = 2131230958;
			
			// aapt resource value: 0x7f0800ef
			public const int star_on = 2131230959;
			
			// aapt resource value: 0x7f0800f0
			public const int switchoff = 2131230960;
			
			// aapt resource value: 0x7f0800f1
			public const int switchon = 2131230961;
			
			// aapt resource value: 0x7f0800f2
			public const int textviewframe = 2131230962;
			
			// aapt resource value: 0x7f0800f3
			public const int thumb_shape = 2131230963;
			
			// aapt resource value: 0x7f0800f4
			public const int tooltip_frame_dark = 2131230964;
			
			// aapt resource value: 0x7f0800f5
			public const int tooltip_frame_light = 2131230965;
			
			// aapt resource value: 0x7f0800f6
			public const int topbar = 2131230966;
			
			// aapt resource value: 0x7f0800f7
			public const int tracking = 2131230967;
			
			// aapt resource value: 0x7f0800f8
			public const int tracking_current = 2131230968;
			
			// aapt resource value: 0x7f0800f9
			public const int undo = 2131230969;
			
			// aapt resource value: 0x7f0800fa
			public const int unlocked = 2131230970;
			
			// aapt resource value: 0x7f0800fb
			public const int upper = 2131230971;
			
			// aapt resource value: 0x7f0800fc
			public const int x68000 = 2131230972;
			
			// aapt resource value: 0x7f0800fd
			public const int x68000shadow = 2131230973;
			
			// aapt resource value: 0x7f0800fe
			public const int FF = 2131230974;
			
			// aapt resource value: 0x7f0800ff
			public const int HelpMark = 2131230975;
			
			// aapt resource value: 0x7f080100
			public const int LMZaIcon = 2131230976;
			
			// aapt resource value: 0x7f080101
			public const int Next = 2131230977;
			
			// aapt resource value: 0x7f080102
			public const int Pause = 2131230978;
			
			// aapt resource value: 0x7f080103
			public const int Play = 2131230979;
			
			// aapt resource value: 0x7f080104
			public const int Prev = 2131230980;
			
			// aapt resource value: 0x7f080105
			public const int RW = 2131230981;
			
			// aapt resource value: 0x7f080106
			public const int Stop = 2131230982;
			
			// aapt resource value: 0x7f080107
			public const int baseline_add_circle_outline_48 = 2131230983;
			
			// aapt resource value: 0x7f080108
			public const int baseline_app_registration_48 = 2131230984;
			
			// aapt resource value: 0x7f080109
			public const int baseline_arrow_circle_up_48 = 2131230985;
			
			// aapt resource value: 0x7f08010a
			public const int baseline_arrow_up_bold_circle_outline_48 = 2131230986;
			
			// aapt resource value: 0x7f08010b
			public const int baseline_cancel_48 = 2131230987;
			
			// aapt resource value: 0x7f08010c
			public const int baseline_gapless_48_v = 2131230988;
			
			// aapt resource value: 0x7f08010d
			public const int baseline_gapless_shadow_48_v = 2131230989;
			
			// aapt resource value: 0x7f08010e
			public const int baseline_graphic_eq_24 = 2131230990;
			
			// aapt resource value: 0x7f08010f
			public const int baseline_graphic_eq_48 = 2131230991;
			
			// aapt resource value: 0x7f080110
			public const int baseline_graphic_eq_c2_24 = 2131230992;
			
			// aapt resource value: 0x7f080111
			public const int baseline_graphic_eq_c2_shadow_24 = 2131230993;
			
			// aapt resource value: 0x7f080112
			public const int baseline_graphic_eq_shadow_24 = 2131230994;
			
			// aapt resource value: 0x7f080113
			public const int baseline_library_add_48 = 2131230995;
			
			// aapt resource value: 0x7f080114
			public const int baseline_library_music_48 = 2131230996;
			
			// aapt resource value: 0x7f080115
			public const int baseline_lyrics_48 = 2131230997;
			
			// aapt resource value: 0x7f080116
			public const int baseline_old_lmza_24 = 2131230998;
			
			// aapt resource value: 0x7f080117
			public const int btn_default_disable = 2131230999;
			
			// aapt resource value: 0x7f080118
			public const int btn_default_enable = 2131231000;
			
			// aapt resource value: 0x7f080119
			public const int button_sample = 2131231001;
			
			// aapt resource value: 0x7f08011a
			public const int button_switch_off = 2131231002;
			
			// aapt resource value: 0x7f08011b
			public const int button_switch_on = 2131231003;
			
			// aapt resource value: 0x7f08011c
			public const int checkbox_chk = 2131231004;
			
			// aapt resource value: 0x7f08011d
			public const int checkbox_unchk = 2131231005;
			
			// aapt resource value: 0x7f08011e
			public const int clip = 2131231006;
			
			// aapt resource value: 0x7f08011f
			public const int clip_off = 2131231007;
			
			// aapt resource value: 0x7f080120
			public const int decoration = 2131231008;
			
			// aapt resource value: 0x7f080121
			public const int files_a = 2131231009;
			
			// aapt resource value: 0x7f080122
			public const int files_b = 2131231010;
			
			// aapt resource value: 0x7f080123
			public const int folder2 = 2131231011;
			
			// aapt resource value: 0x7f080124
			public const int folder_open2 = 2131231012;
			
			// aapt resource value: 0x7f080125
			public const int ic_add_white_24dp = 2131231013;
			
			// aapt resource value: 0x7f080126
			public const int ic_alarm_on_48 = 2131231014;
			
			// aapt resource value: 0x7f080127
			public const int ic_color_lens_48px = 2131231015;
			
			// aapt resource value: 0x7f080128
			public const int ic_edit_48 = 2131231016;
			
			// aapt resource value: 0x7f080129
			public const int ic_equalizer_50 = 2131231017;
			
			// aapt resource value: 0x7f08012a
			public const int ic_exit_to_app_48px = 2131231018;
			
			// aapt resource value: 0x7f08012b
			public const int ic_fast_forward_50 = 2131231019;
			
			// aapt resource value: 0x7f08012c
			public const int ic_fast_rewind_50 = 2131231020;
			
			// aapt resource value: 0x7f08012d
			public const int ic_get_color_48 = 2131231021;
			
			// aapt resource value: 0x7f08012e
			public const int ic_history_48px = 2131231022;
			
			// aapt resource value: 0x7f08012f
			public const int ic_hotel_48 = 2131231023;
			
			// aapt resource value: 0x7f080130
			public const int ic_local_florist_48px = 2131231024;
			
			// aapt resource value: 0x7f080131
			public const int ic_lock_open_50 = 2131231025;
			
			// aapt resource value: 0x7f080132
			public const int ic_mdx_48 = 2131231026;
			
			// aapt resource value: 0x7f080133
			public const int ic_my_location_48 = 2131231027;
			
			// aapt resource value: 0x7f080134
			public const int ic_next_track_50 = 2131231028;
			
			// aapt resource value: 0x7f080135
			public const int ic_notor = 2131231029;
			
			// aapt resource value: 0x7f080136
			public const int ic_notors = 2131231030;
			
			// aapt resource value: 0x7f080137
			public const int ic_prev_track_50 = 2131231031;
			
			// aapt resource value: 0x7f080138
			public const int ic_property_48 = 2131231032;
			
			// aapt resource value: 0x7f080139
			public const int ic_remove_circle_outline_50 = 2131231033;
			
			// aapt resource value: 0x7f08013a
			public const int ic_remove_circle_outline_shadow_50 = 2131231034;
			
			// aapt resource value: 0x7f08013b
			public const int ic_repeat_48 = 2131231035;
			
			// aapt resource value: 0x7f08013c
			public const int ic_repeat_50 = 2131231036;
			
			// aapt resource value: 0x7f08013d
			public const int ic_repeat_one_50 = 2131231037;
			
			// aapt resource value: 0x7f08013e
			public const int ic_repeat_one_shadow_50 = 2131231038;
			
			// aapt resource value: 0x7f08013f
			public const int ic_repeat_shadow_50 = 2131231039;
			
			// aapt resource value: 0x7f080140
			public const int ic_replay_50 = 2131231040;
			
			// aapt resource value: 0x7f080141
			public const int ic_rotate_180_deg_outline_48px = 2131231041;
			
			// aapt resource value: 0x7f080142
			public const int ic_search_48 = 2131231042;
			
			// aapt resource value: 0x7f080143
			public const int ic_select_32px = 2131231043;
			
			// aapt resource value: 0x7f080144
			public const int ic_selected_32px = 2131231044;
			
			// aapt resource value: 0x7f080145
			public const int ic_settings_48 = 2131231045;
			
			// aapt resource value: 0x7f080146
			public const int ic_share_48 = 2131231046;
			
			// aapt resource value: 0x7f080147
			public const int ic_shuffle_50 = 2131231047;
			
			// aapt resource value: 0x7f080148
			public const int ic_shuffle_50_2 = 2131231048;
			
			// aapt resource value: 0x7f080149
			public const int ic_shuffle_shadow_50 = 2131231049;
			
			// aapt resource value: 0x7f08014a
			public const int ic_singleclip_outline_24dp = 2131231050;
			
			// aapt resource value: 0x7f08014b
			public const int iconCheckbox = 2131231051;
			
			// aapt resource value: 0x7f08014c
			public const int iconCheckboxUnchecked = 2131231052;
			
			// aapt resource value: 0x7f08014d
			public const int key = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int library_music_48 = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int list_driver = 2131231055;
			
			// aapt resource value: 0x7f080150
			public const int lmza_shadow_24 = 2131231056;
			
			// aapt resource value: 0x7f080151
			public const int lock_base = 2131231057;
			
			// aapt resource value: 0x7f080152
			public const int maximize = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int minimize = 2131231059;
			
			// aapt resource value: 0x7f080154
			public const int pause_2 = 2131231060;
			
			// aapt resource value: 0x7f080155
			public const int play_2 = 2131231061;
			
			// aapt resource value: 0x7f080156
			public const int runa = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int shapeimgbtn = 2131231063;
			
			// aapt resource value: 0x7f080158
			public const int song2 = 2131231064;
			
			// aapt resource value: 0x7f080159
			public const int stop2 = 2131231065;
			
			// aapt resource value: 0x7f08015a
			public const int style_a = 2131231066;
			
			// aapt resource value: 0x7f08015b
			public const int switch_off = 2131231067;
			
			// aapt resource value: 0x7f08015c
			public const int switch_on = 2131231068;
			
			// aapt resource value: 0x7f08015d
			public const int twotone_alarm_on_24 = 2131231069;
			
			// aapt resource value: 0x7f08015e
			public const int twotone_alarm_on_shadow_24 = 2131231070;
			
			// aapt resource value: 0x7f08015f
			public const int twotone_hotel_24 = 2131231071;
			
			// aapt resource value: 0x7f080160
			public const int twotone_hotel_shadow_24 = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int twotone_library_music_24 = 2131231073;
			
			// aapt resource value: 0x7f080162
			public const int twotone_library_music_shadow_24 = 2131231074;
			
			// aapt resource value: 0x7f080163
			public const int twotone_radio_68k = 2131231075;
			
			// aapt resource value: 0x7f080164
			public const int twotone_radio_68k_shadow = 2131231076;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Font {
			
			// aapt resource value: 0x7f090000
			public const int digitalfont = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int smallfont = 2131296257;
			
			static Font() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Font() {
			}
		}
	}
}
#pragma warning restore 1591
