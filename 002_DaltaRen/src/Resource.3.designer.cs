#pragma warning disable 1591

namespace DaltaRen
{
	public partial class Resource
	{
		
		public class Layout
		{
			public const int abc_action_bar_title_item = 2131034112;
			
			public const int abc_action_bar_up_container = 2131034113;
			
			public const int abc_action_bar_view_list_nav_layout = 2131034114;
			
			public const int abc_action_menu_item_layout = 2131034115;
			
			public const int abc_action_menu_layout = 2131034116;
			
			public const int abc_action_mode_bar = 2131034117;
			
			public const int abc_action_mode_close_item_material = 2131034118;
			
			public const int abc_activity_chooser_view = 2131034119;
			
			public const int abc_activity_chooser_view_list_item = 2131034120;
			
			public const int abc_alert_dialog_button_bar_material = 2131034121;
			
			public const int abc_alert_dialog_material = 2131034122;
			
			public const int abc_alert_dialog_title_material = 2131034123;
			
			public const int abc_dialog_title_material = 2131034124;
			
			public const int abc_expanded_menu_layout = 2131034125;
			
			public const int abc_list_menu_item_checkbox = 2131034126;
			
			public const int abc_list_menu_item_icon = 2131034127;
			
			public const int abc_list_menu_item_layout = 2131034128;
			
			public const int abc_list_menu_item_radio = 2131034129;
			
			public const int abc_popup_menu_header_item_layout = 2131034130;
			
			public const int abc_popup_menu_item_layout = 2131034131;
			
			public const int abc_screen_content_include = 2131034132;
			
			public const int abc_screen_simple = 2131034133;
			
			public const int abc_screen_simple_overlay_action_mode = 2131034134;
			
			public const int abc_screen_toolbar = 2131034135;
			
			public const int abc_search_dropdown_item_icons_2line = 2131034136;
			
			public const int abc_search_view = 2131034137;
			
			public const int abc_select_dialog_material = 2131034138;
			
			public const int action_item_horizontal = 2131034139;
			
			public const int action_item_vertical = 2131034140;
			
			public const int actionbar_indeterminate_progress = 2131034141;
			
			public const int adminfeedsdetailslayout = 2131034142;
			
			public const int adminfeedsfragmentlayout = 2131034143;
			
			public const int alert_dialog = 2131034144;
			
			public const int Allofferfragmentlayout = 2131034145;
			
			public const int AllOffersrecyclerviewlayout = 2131034146;
			
			public const int BeaconContentlayout = 2131034147;
			
			public const int Beacondevicelayout = 2131034148;
			
			public const int Beacondistance_viewlayout = 2131034149;
			
			public const int BeaconNotificationlayout = 2131034150;
			
			public const int BeaconVideoContentlayout = 2131034151;
			
			public const int Contentcategoryrecyclerviewlayout = 2131034152;
			
			public const int ContentListLayout = 2131034153;
			
			public const int default_indicator = 2131034154;
			
			public const int design_bottom_navigation_item = 2131034155;
			
			public const int design_bottom_sheet_dialog = 2131034156;
			
			public const int design_layout_snackbar = 2131034157;
			
			public const int design_layout_snackbar_include = 2131034158;
			
			public const int design_layout_tab_icon = 2131034159;
			
			public const int design_layout_tab_text = 2131034160;
			
			public const int design_menu_item_action_area = 2131034161;
			
			public const int design_navigation_item = 2131034162;
			
			public const int design_navigation_item_header = 2131034163;
			
			public const int design_navigation_item_separator = 2131034164;
			
			public const int design_navigation_item_subheader = 2131034165;
			
			public const int design_navigation_menu = 2131034166;
			
			public const int design_navigation_menu_item = 2131034167;
			
			public const int design_text_input_password_icon = 2131034168;
			
			public const int device_item = 2131034169;
			
			public const int eddystonedevice = 2131034170;
			
			public const int eddystonelistlayout = 2131034171;
			
			public const int fancy_showcase_view_layout_title = 2131034172;
			
			public const int favouritedetailslayout = 2131034173;
			
			public const int favouritefeedfragmentlayout = 2131034174;
			
			public const int FavouriteViewContentLayout = 2131034175;
			
			public const int fragment_intro = 2131034176;
			
			public const int fragment_intro2 = 2131034177;
			
			public const int fragment_intro_content = 2131034178;
			
			public const int googlefacetracker = 2131034179;
			
			public const int googlemain = 2131034180;
			
			public const int Googleqrscanlayout = 2131034181;
			
			public const int HelpLayout = 2131034182;
			
			public const int horiz_separator = 2131034183;
			
			public const int include_list_viewpager = 2131034184;
			
			public const int intro_layout = 2131034185;
			
			public const int intro_layout2 = 2131034186;
			
			public const int Mootinvitefragmentlayout = 2131034187;
			
			public const int ZalnoliaScanTutLayout = 2131034188;
			
			public const int MootsCentreLayout = 2131034189;
			
			public const int MootsEarningLayout = 2131034190;
			
			public const int MootsWalkinEarningLayout = 2131034191;
			
			public const int mr_chooser_dialog = 2131034192;
			
			public const int mr_chooser_list_item = 2131034193;
			
			public const int mr_controller_material_dialog_b = 2131034194;
			
			public const int mr_controller_volume_item = 2131034195;
			
			public const int mr_playback_control = 2131034196;
			
			public const int mr_volume_control = 2131034197;
			
			public const int nav_header = 2131034198;
			
			public const int nearableslistlayout = 2131034199;
			
			public const int NoContentFoundlayout = 2131034200;
			
			public const int notification_action = 2131034201;
			
			public const int notification_action_tombstone = 2131034202;
			
			public const int notification_media_action = 2131034203;
			
			public const int notification_media_cancel_action = 2131034204;
			
			public const int notification_template_big_media = 2131034205;
			
			public const int notification_template_big_media_custom = 2131034206;
			
			public const int notification_template_big_media_narrow = 2131034207;
			
			public const int notification_template_big_media_narrow_custom = 2131034208;
			
			public const int notification_template_custom_big = 2131034209;
			
			public const int notification_template_icon_group = 2131034210;
			
			public const int notification_template_lines_media = 2131034211;
			
			public const int notification_template_media = 2131034212;
			
			public const int notification_template_media_custom = 2131034213;
			
			public const int notification_template_part_chronometer = 2131034214;
			
			public const int notification_template_part_time = 2131034215;
			
			public const int PhotoCardView = 2131034216;
			
			public const int pointspopuplayout = 2131034217;
			
			public const int popup_horizontal = 2131034218;
			
			public const int popup_vertical = 2131034219;
			
			public const int progress_indicator = 2131034220;
			
			public const int QRcontentlayout = 2131034221;
			
			public const int QRImageActivity = 2131034222;
			
			public const int QRscanfragmentlayout = 2131034223;
			
			public const int QRScanmain = 2131034224;
			
			public const int QRscannerfragment = 2131034225;
			
			public const int QRScannerOverlay = 2131034226;
			
			public const int receiptcameralayout = 2131034227;
			
			public const int ReviewLayout = 2131034228;
			
			public const int select_dialog_item_material = 2131034229;
			
			public const int select_dialog_multichoice_material = 2131034230;
			
			public const int select_dialog_singlechoice_material = 2131034231;
			
			public const int SettingsLayout = 2131034232;
			
			public const int StoreContentDetailsLayout = 2131034233;
			
			public const int storefragmentlayout = 2131034234;
			
			public const int storemaplocation = 2131034235;
			
			public const int storesdetailslayout = 2131034236;
			
			public const int support_simple_spinner_dropdown_item = 2131034237;
			
			public const int tooltip = 2131034238;
			
			public const int Updateprofileimagelayout = 2131034239;
			
			public const int UserDetailsContent = 2131034240;
			
			public const int Userdetailslayout = 2131034241;
			
			public const int Userdetailsrecyclerviewlayout = 2131034242;
			
			public const int userloginlayout = 2131034243;
			
			public const int UserRecentViewdetailslayout = 2131034244;
			
			public const int UserRecentviewfragmentlayout = 2131034245;
			
			public const int userregistrationlayout = 2131034246;
			
			public const int userupdatelayout = 2131034247;
			
			public const int userwelcomelayout = 2131034248;
			
			public const int userwelcomeloginlayout = 2131034249;
			
			public const int ViewSpecificBeaconContentPhotoCardview = 2131034250;
			
			public const int ViewSpecificBeaconContentRecyclerViewLayout = 2131034251;
			
			public const int ViewSpecificBeaconVideoContent = 2131034252;
			
			public const int viewstorecontent = 2131034253;
			
			public const int viewstorecontentfooter = 2131034254;
			
			public const int viewstorecontentheader = 2131034255;
			
			public const int Viewstoredetails = 2131034256;
			
			public const int Viewstorelocationdetails = 2131034257;
			
			public const int Viewstorerecyclerviewlayout = 2131034258;
			
			public const int Viewstorevideocontent = 2131034259;
			
			public const int ViewStoreVideoLayout = 2131034260;
			
			public const int zxingscanneractivitylayout = 2131034261;
			
			public const int zxingscannerfragmentlayout = 2131034262;

			public const int SigninActivityView = 2131034263;
			
			public const int content_categorylistcontent = 2131034264;
			
			public const int content_selectcategories = 2131034265;
			
			public const int activity_nearby_beacons = 2131034266;
			
			public const int beacon_content_items = 2131034267;
			
			public const int beacon_content_video_items = 2131034268;
			
			public const int errordialog = 2131034269;
			
			public const int mainbeaconscan = 2131034270;
			
			public const int nearbybeaconiteminfo = 2131034271;
			
			public const int progress = 2131034272;
			
			public const int Store_Vendor_Layout = 2131034273;
			
			public const int StoreMapLayout = 2131034274;
			
			public const int StoreContentVideoPlayer = 2131034275;
			
			public const int SectionFooterLayout = 2131034276;
			
			public const int StoreListViewholder = 2131034277;
			
			public const int HeaderLayout = 2131034278;
			
			public const int ThumbsAnimationlayout = 2131034279;
			
			public const int FavContentView = 2131034280;
			
			public const int favourie_feedpage_view = 2131034281;
			
			public const int fragment_allOffers = 2131034282;
			
			public const int fragment_favourites = 2131034283;
			
			public const int fragment_invitecode = 2131034284;
			
			public const int fragment_qraction = 2131034285;
			
			public const int offerphotocard_view = 2131034286;
			
			public const int qr_feedpage_view = 2131034287;
			
			public const int user_recent_frag_view = 2131034288;
			
			public const int user_single_recent_view = 2131034289;
			
			public const int zxing_overlay_activity_custom = 2131034290;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			public const int fragment_menu = 2131820544;
			
			public const int menu = 2131820545;
			
			public const int scan_menu = 2131820546;
			
			public const int store_menu = 2131820547;
			
			public const int beaconscan = 2131820548;
			
			public const int eddystone = 2131820549;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Mipmap
		{
			
			public const int ic_launcher = 2130903040;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class String
		{
			
			public const int ApplicationName = 2131427435;
			
			public const int EstimoteAppID = 2131427437;
			
			public const int EstimoteAppToken = 2131427438;
			
			public const int GoogleMapKey = 2131427436;
			
			public const int LOADING = 2131427417;
			
			public const int abc_action_bar_home_description = 2131427375;
			
			public const int abc_action_bar_home_description_format = 2131427376;
			
			public const int abc_action_bar_home_subtitle_description_format = 2131427377;
			
			public const int abc_action_bar_up_description = 2131427378;
			
			public const int abc_action_menu_overflow_description = 2131427379;
			
			public const int abc_action_mode_done = 2131427380;
			
			public const int abc_activity_chooser_view_see_all = 2131427381;
			
			public const int abc_activitychooserview_choose_application = 2131427382;
			
			public const int abc_capital_off = 2131427383;
			
			public const int abc_capital_on = 2131427384;
			
			public const int abc_font_family_body_1_material = 2131427396;
			
			public const int abc_font_family_body_2_material = 2131427397;
			
			public const int abc_font_family_button_material = 2131427398;
			
			public const int abc_font_family_caption_material = 2131427399;
			
			public const int abc_font_family_display_1_material = 2131427400;
			
			public const int abc_font_family_display_2_material = 2131427401;
			
			public const int abc_font_family_display_3_material = 2131427402;
			
			public const int abc_font_family_display_4_material = 2131427403;
			
			public const int abc_font_family_headline_material = 2131427404;
			
			public const int abc_font_family_menu_material = 2131427405;
			
			public const int abc_font_family_subhead_material = 2131427406;
			
			public const int abc_font_family_title_material = 2131427407;
			
			public const int abc_search_hint = 2131427385;
			
			public const int abc_searchview_description_clear = 2131427386;
			
			public const int abc_searchview_description_query = 2131427387;
			
			public const int abc_searchview_description_search = 2131427388;
			
			public const int abc_searchview_description_submit = 2131427389;
			
			public const int abc_searchview_description_voice = 2131427390;
			
			public const int abc_shareactionprovider_share_with = 2131427391;
			
			public const int abc_shareactionprovider_share_with_application = 2131427392;
			
			public const int abc_toolbar_collapse_description = 2131427393;
			
			public const int app_intro_done_button = 2131427434;
			
			public const int app_intro_skip_button = 2131427433;
			
			public const int app_name = 2131427416;
			
			public const int appbar_scrolling_view_behavior = 2131427408;
			
			public const int bottom_sheet_behavior = 2131427409;
			
			public const int character_counter_pattern = 2131427410;
			
			public const int common_google_play_services_enable_button = 2131427329;
			
			public const int common_google_play_services_enable_text = 2131427330;
			
			public const int common_google_play_services_enable_title = 2131427331;
			
			public const int common_google_play_services_install_button = 2131427332;
			
			public const int common_google_play_services_install_text = 2131427333;
			
			public const int common_google_play_services_install_title = 2131427334;
			
			public const int common_google_play_services_notification_ticker = 2131427335;
			
			public const int common_google_play_services_unknown_issue = 2131427328;
			
			public const int common_google_play_services_unsupported_text = 2131427336;
			
			public const int common_google_play_services_update_button = 2131427337;
			
			public const int common_google_play_services_update_text = 2131427338;
			
			public const int common_google_play_services_update_title = 2131427339;
			
			public const int common_google_play_services_updating_text = 2131427340;
			
			public const int common_google_play_services_wear_update_text = 2131427341;
			
			public const int common_open_on_phone = 2131427342;
			
			public const int common_signin_button_text = 2131427343;
			
			public const int common_signin_button_text_long = 2131427344;
			
			public const int default_progressbar = 2131427421;
			
			public const int define_appintro = 2131427422;
			
			public const int dialog_cancel = 2131427418;
			
			public const int dialog_default_title = 2131427419;
			
			public const int dialog_ok = 2131427420;
			
			public const int error_no_bluetooth_enabled = 2131427345;
			
			public const int error_no_bluetooth_le = 2131427346;
			
			public const int error_no_location_permission = 2131427347;
			
			public const int library_appintro_author = 2131427423;
			
			public const int library_appintro_authorWebsite = 2131427424;
			
			public const int library_appintro_classPath = 2131427431;
			
			public const int library_appintro_isOpenSource = 2131427429;
			
			public const int library_appintro_libraryDescription = 2131427426;
			
			public const int library_appintro_libraryName = 2131427425;
			
			public const int library_appintro_libraryVersion = 2131427428;
			
			public const int library_appintro_libraryWebsite = 2131427427;
			
			public const int library_appintro_licenseId = 2131427432;
			
			public const int library_appintro_repositoryLink = 2131427430;
			
			public const int mr_button_content_description = 2131427354;
			
			public const int mr_cast_button_connected = 2131427355;
			
			public const int mr_cast_button_connecting = 2131427356;
			
			public const int mr_cast_button_disconnected = 2131427357;
			
			public const int mr_chooser_searching = 2131427358;
			
			public const int mr_chooser_title = 2131427359;
			
			public const int mr_controller_album_art = 2131427360;
			
			public const int mr_controller_casting_screen = 2131427361;
			
			public const int mr_controller_close_description = 2131427362;
			
			public const int mr_controller_collapse_group = 2131427363;
			
			public const int mr_controller_disconnect = 2131427364;
			
			public const int mr_controller_expand_group = 2131427365;
			
			public const int mr_controller_no_info_available = 2131427366;
			
			public const int mr_controller_no_media_selected = 2131427367;
			
			public const int mr_controller_pause = 2131427368;
			
			public const int mr_controller_play = 2131427369;
			
			public const int mr_controller_stop = 2131427370;
			
			public const int mr_controller_stop_casting = 2131427371;
			
			public const int mr_controller_volume_slider = 2131427372;
			
			public const int mr_system_route_name = 2131427373;
			
			public const int mr_user_route_category_name = 2131427374;
			
			public const int password_toggle_content_description = 2131427411;
			
			public const int path_password_eye = 2131427412;
			
			public const int path_password_eye_mask_strike_through = 2131427413;
			
			public const int path_password_eye_mask_visible = 2131427414;
			
			public const int path_password_strike_through = 2131427415;
			
			public const int requesting_location_access = 2131427348;
			
			public const int requesting_location_access_cancel = 2131427349;
			
			public const int requesting_location_access_ok = 2131427350;
			
			public const int requesting_location_access_rationale = 2131427351;
			
			public const int requesting_location_permission = 2131427352;
			
			public const int requesting_location_permission_rationale = 2131427353;
			
			public const int search_menu_title = 2131427394;
			
			public const int status_bar_notification_info_overflow = 2131427395;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
