#pragma warning disable 1591

namespace DaltaRen
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int ALT = 2131689532;
			public const int CTRL = 2131689533;
			public const int FUNCTION = 2131689534;
			public const int META = 2131689535;
			public const int QRscancontent_recyclerView = 2131689904;
			public const int SHIFT = 2131689536;
			public const int SYM = 2131689537;
			public const int VideoView = 2131690045;
			public const int _button1 = 2131689918;
			public const int _contentlist_beacon = 2131689730;
			public const int _contents_beacons = 2131689731;
			public const int _friends_image = 2131689818;
			public const int _hr3 = 2131689952;
			public const int _scanb_image = 2131689814;
			public const int _submitbutton1 = 2131689978;
			public const int _textfd = 2131689819;
			public const int _textsb = 2131689815;
			public const int _textw = 2131689811;
			public const int _vendor = 2131689997;
			public const int _video_store_contenttitle = 2131690093;
			public const int _video_storeimage_view = 2131690092;
			public const int _view_1 = 2131690052;
			public const int _walkin_image = 2131689809;
			public const int _welcomeimg = 2131690006;
			public const int accsignin = 2131690032;
			public const int action0 = 2131689869;
			public const int action_bar = 2131689615;
			public const int action_bar_activity_content = 2131689473;
			public const int action_bar_container = 2131689614;
			public const int action_bar_root = 2131689610;
			public const int action_bar_spinner = 2131689474;
			public const int action_bar_subtitle = 2131689582;
			public const int action_bar_title = 2131689581;
			public const int action_container = 2131689866;
			public const int action_context_bar = 2131689616;
			public const int action_divider = 2131689873;
			public const int action_image = 2131689867;
			public const int action_menu_divider = 2131689475;
			public const int action_menu_presenter = 2131689476;
			public const int action_mode_bar = 2131689612;
			public const int action_mode_bar_stub = 2131689611;
			public const int action_mode_close_button = 2131689583;
			public const int action_text = 2131689868;
			public const int actions = 2131689882;
			public const int activity_chooser_view_content = 2131689584;
			public const int activity_main = 2131689915;
			public const int add = 2131689526;
			public const int adjust_height = 2131689505;
			public const int adjust_width = 2131689506;
			public const int admin_avi = 2131689654;
			public const int adminallreview = 2131689647;
			public const int admincardView2 = 2131689648;
			public const int adminfeed_content_image = 2131689632;
			public const int adminfeed_content_title = 2131689634;
			public const int adminlike_favourite = 2131689633;
			public const int adminreview = 2131689638;
			public const int adminsharecontentbutton = 2131689637;
			public const int adminswipeRefreshLayout = 2131689655;
			public const int admintogglebutton_favorite = 2131689636;
			public const int alertTitle = 2131689603;
			public const int all = 2131689563;
			public const int alladminreview = 2131689646;
			public const int always = 2131689538;
			public const int app_version = 2131689938;
			public const int appbar = 2131689693;
			public const int arrow_down = 2131689893;
			public const int arrow_up = 2131689892;
			public const int async = 2131689574;
			public const int auto = 2131689510;
			public const int b_name = 2131689752;
			public const int back = 2131689800;
			public const int background = 2131689803;
			public const int barcodetitle = 2131689895;
			public const int basic = 2131689572;
			public const int beaconallreview = 2131689692;
			public const int beaconbuttonlayout = 2131689678;
			public const int beacondiscoveredrecyclerView = 2131689699;
			public const int beaconlistreview = 2131689691;
			public const int beaconrate = 2131689684;
			public const int beaconratestatus = 2131689686;
			public const int beaconreview = 2131689683;
			public const int beaconreviewbody = 2131689689;
			public const int beaconreviewinput = 2131689688;
			public const int beaconreviewtitle = 2131689687;
			public const int beaconscan_again = 2131689865;
			public const int beaconscan_now = 2131689698;
			public const int beaconstar_rating = 2131689685;
			public const int beaconsubmitreview = 2131689690;
			public const int beginning = 2131689529;
			public const int blocking = 2131689575;
			public const int bottom = 2131689543;
			public const int bottom_separator = 2131689797;
			public const int btnLogin = 2131689992;
			public const int btnScanbarcode = 2131689948;
			public const int btnScanreceipt = 2131689951;
			public const int btnSeeStore = 2131689820;
			public const int btnSignup = 2131689994;
			public const int button = 2131689917;
			public const int buttonBarcode = 2131689788;
			public const int buttonFaceTracker = 2131689786;
			public const int buttonFragment = 2131689908;
			public const int buttonGenerate = 2131689909;
			public const int buttonPanel = 2131689590;
			public const int buttonPhotoFace = 2131689787;
			public const int buttonScanContinuous = 2131689906;
			public const int buttonScanCustomView = 2131689907;
			public const int buttonScanCustomViewfragment = 2131689903;
			public const int buttonScanDefaultView = 2131689905;
			public const int buttonZxingFlash = 2131689911;
			public const int button_layout = 2131690060;
			public const int buttonlayout = 2131689635;
			public const int callstore = 2131690061;
			public const int cameraView = 2131689789;
			public const int campaign_end = 2131689999;
			public const int campaign_start = 2131689998;
			public const int cancel_action = 2131689870;
			public const int cancel_button = 2131689670;
			public const int cardView = 2131690046;
			public const int cardView1 = 2131689957;
			public const int cardView2 = 2131689960;
			public const int card_DOB = 2131689983;
			public const int card_FAQ = 2131689933;
			public const int card_acc_settings = 2131689927;
			public const int card_button_l = 2131690059;
			public const int card_contact_us = 2131689934;
			public const int card_content = 2131689735;
			public const int card_content_imageView = 2131690039;
			public const int card_content_title = 2131689677;
			public const int card_contentdescription = 2131689979;
			public const int card_edit_profile = 2131689928;
			public const int card_email = 2131689981;
			public const int card_friendstut = 2131689817;
			public const int card_imageView = 2131689676;
			public const int card_mylist = 2131689929;
			public const int card_phone = 2131689982;
			public const int card_privacy = 2131689936;
			public const int card_questions = 2131689931;
			public const int card_rules = 2131689932;
			public const int card_scantut = 2131689813;
			public const int card_store_image = 2131690058;
			public const int card_store_location = 2131690057;
			public const int card_store_thumbnail_View = 2131689967;
			public const int card_store_title = 2131689968;
			public const int card_terms = 2131689935;
			public const int card_vendor_barcode = 2131689971;
			public const int card_vendor_email = 2131690076;
			public const int card_vendor_phone = 2131690072;
			public const int card_vendor_physical_address = 2131690066;
			public const int card_vendor_website = 2131690074;
			public const int card_vendor_working_days = 2131690068;
			public const int card_vendor_working_hours = 2131690069;
			public const int card_video_content_body = 2131689710;
			public const int card_video_content_title = 2131689708;
			public const int card_video_content_url = 2131689711;
			public const int card_video_thumbnail_View = 2131689709;
			public const int card_walkintut = 2131689808;
			public const int card_ways = 2131690078;
			public const int cardfav_content_body = 2131689777;
			public const int cardfav_content_category_name = 2131689778;
			public const int cardfavfeed_content_image = 2131689775;
			public const int cardfeed_content_title = 2131689776;
			public const int caret = 2131690054;
			public const int center = 2131689550;
			public const int center_horizontal = 2131689551;
			public const int center_vertical = 2131689552;
			public const int chains = 2131689573;
			public const int checkBoxagreement = 2131690015;
			public const int checkbox = 2131689606;
			public const int chronometer = 2131689878;
			public const int clip_horizontal = 2131689559;
			public const int clip_vertical = 2131689560;
			public const int collapseActionView = 2131689539;
			public const int confirm_button = 2131689671;
			public const int container = 2131689740;
			public const int contentFrame = 2131690096;
			public const int contentPanel = 2131689593;
			public const int content_body_textView = 2131690041;
			public const int content_category_description_textView = 2131690037;
			public const int content_category_name_textView = 2131690038;
			public const int content_randPickButton = 2131689674;
			public const int content_recyclerView = 2131689675;
			public const int content_text = 2131689669;
			public const int content_title_textView = 2131690040;
			public const int contentcheckBox = 2131689736;
			public const int contentmain_backdrop = 2131690043;
			public const int contentrecyclerView = 2131689732;
			public const int contentsettings = 2131689733;
			public const int coordinator = 2131689741;
			public const int custom = 2131689600;
			public const int customPanel = 2131689599;
			public const int custom_image = 2131689658;
			public const int dark = 2131689511;
			public const int decor_content_parent = 2131689613;
			public const int default_activity_button = 2131689587;
			public const int deletecontentbutton = 2131689980;
			public const int description = 2131689782;
			public const int design_bottom_sheet = 2131689743;
			public const int design_menu_item_action_area = 2131689750;
			public const int design_menu_item_action_area_stub = 2131689749;
			public const int design_menu_item_text = 2131689748;
			public const int design_navigation_view = 2131689747;
			public const int detailslayout = 2131690065;
			public const int disableHome = 2131689515;
			public const int distancedemobutton = 2131689753;
			public const int done = 2131689802;
			public const int dot = 2131689702;
			public const int drawer_layout = 2131689672;
			public const int earnmootstxt = 2131689823;
			public const int eddystone_beacon_image = 2131689757;
			public const int eddystone_distance = 2131689758;
			public const int eddystone_mac = 2131689759;
			public const int eddystone_mpower = 2131689763;
			public const int eddystone_rssi = 2131689762;
			public const int eddystonebeaconrecyclerView = 2131689767;
			public const int eddystonebeaconscan_now = 2131689766;
			public const int eddystonecard = 2131689756;
			public const int edit_query = 2131689617;
			public const int emailbtn = 2131690030;
			public const int emailbtnlogin = 2131690036;
			public const int emailstore = 2131690063;
			public const int end = 2131689530;
			public const int end_padder = 2131689884;
			public const int enterAlways = 2131689545;
			public const int enterAlwaysCollapsed = 2131689546;
			public const int error_frame = 2131689659;
			public const int error_x = 2131689660;
			public const int exitUntilCollapsed = 2131689547;
			public const int expand_activities_button = 2131689585;
			public const int expanded_menu = 2131689605;
			public const int fab_play = 2131689712;
			public const int faceOverlay = 2131689785;
			public const int fav_avi = 2131689772;
			public const int fav_content_category_description = 2131689779;
			public const int fav_content_category_name = 2131689780;
			public const int favcardView2 = 2131689771;
			public const int favfeed_content_image = 2131689769;
			public const int favfeed_content_title = 2131689770;
			public const int favfeedcontent_recyclerView = 2131689774;
			public const int favswipeRefreshLayout = 2131689773;
			public const int feedcontent_recyclerView = 2131689656;
			public const int fill = 2131689561;
			public const int fill_horizontal = 2131689562;
			public const int fill_vertical = 2131689553;
			public const int @fixed = 2131689565;
			public const int forever = 2131689576;
			public const int fragment_container = 2131689910;
			public const int frameLayout = 2131689821;
			public const int frameLayout1 = 2131689937;
			public const int frameLayout2 = 2131689825;
			public const int frameLayout3 = 2131689807;
			public const int frameLayout4 = 2131689830;
			public const int fscv_title = 2131689768;
			public const int gender = 2131690012;
			public const int getbeaconcontentbutton = 2131689755;
			public const int ghost_view = 2131689482;
			public const int googlemap = 2131689964;
			public const int headertextview = 2131690053;
			public const int headertotal = 2131690056;
			public const int help_list = 2131689791;
			public const int home = 2131689477;
			public const int homeAsUp = 2131689516;
			public const int hr = 2131690064;
			public const int hr1 = 2131689944;
			public const int hr2 = 2131689947;
			public const int hr_1 = 2131690067;
			public const int hr_2 = 2131690070;
			public const int hr_3 = 2131690071;
			public const int hr_4 = 2131690073;
			public const int hr_5 = 2131690075;
			public const int hybrid = 2131689500;
			public const int icon = 2131689589;
			public const int icon_group = 2131689883;
			public const int icon_only = 2131689507;
			public const int ifRoom = 2131689540;
			public const int image = 2131689586;
			public const int imageBarcode = 2131689902;
			public const int imageView = 2131689885;
			public const int imageView1 = 2131689650;
			public const int imageView2 = 2131689824;
			public const int imgViewHeader = 2131689857;
			public const int indicator_container = 2131689798;
			public const int info = 2131689879;
			public const int invitecode = 2131689806;
			public const int italic = 2131689577;
			public const int item_touch_helper_previous_elevation = 2131689472;
			public const int iv_icon = 2131689630;
			public const int largeLabel = 2131689739;
			public const int left = 2131689554;
			public const int light = 2131689512;
			public const int like_favourite = 2131689680;
			public const int line1 = 2131689495;
			public const int line3 = 2131689496;
			public const int linear1 = 2131689965;
			public const int linearLayout1 = 2131689649;
			public const int linearLayout2 = 2131689804;
			public const int link_login = 2131690016;
			public const int link_signup = 2131689993;
			public const int listMode = 2131689513;
			public const int list_item = 2131689588;
			public const int loading = 2131689657;
			public const int loginimageView = 2131689988;
			public const int loginwelcomeimg = 2131690033;
			public const int main = 2131689781;
			public const int main_backdrop = 2131689985;
			public const int main_collapsing = 2131690042;
			public const int main_Collapsing = 2131689984;
			public const int main_layout = 2131689792;
			public const int mask_left = 2131689663;
			public const int mask_right = 2131689662;
			public const int masked = 2131690098;
			public const int media_actions = 2131689872;
			public const int menu_logout = 2131690099;
			public const int menu_qrscan = 2131690108;
			public const int message = 2131689975;
			public const int messagepoints = 2131689887;
			public const int messagepopupstatus = 2131689888;
			public const int messagetotalpoints = 2131689889;
			public const int middle = 2131689531;
			public const int mini = 2131689564;
			public const int mootpoints = 2131689859;
			public const int mr_art = 2131689843;
			public const int mr_chooser_list = 2131689832;
			public const int mr_chooser_route_desc = 2131689835;
			public const int mr_chooser_route_icon = 2131689833;
			public const int mr_chooser_route_name = 2131689834;
			public const int mr_chooser_title = 2131689831;
			public const int mr_close = 2131689840;
			public const int mr_control_divider = 2131689846;
			public const int mr_control_playback_ctrl = 2131689852;
			public const int mr_control_subtitle = 2131689855;
			public const int mr_control_title = 2131689854;
			public const int mr_control_title_container = 2131689853;
			public const int mr_custom_control = 2131689841;
			public const int mr_default_control = 2131689842;
			public const int mr_dialog_area = 2131689837;
			public const int mr_expandable_area = 2131689836;
			public const int mr_group_expand_collapse = 2131689856;
			public const int mr_media_main_control = 2131689844;
			public const int mr_name = 2131689839;
			public const int mr_playback_control = 2131689845;
			public const int mr_title_bar = 2131689838;
			public const int mr_volume_control = 2131689847;
			public const int mr_volume_group_list = 2131689848;
			public const int mr_volume_item_icon = 2131689850;
			public const int mr_volume_slider = 2131689851;
			public const int msg = 2131690029;
			public const int msg2 = 2131690031;
			public const int msgmethod = 2131690035;
			public const int multiply = 2131689521;
			public const int mycontentrecyclerView = 2131689728;
			public const int mysubscription = 2131689727;
			public const int nav_accountinfo = 2131690104;
			public const int nav_beacondiscovery = 2131690101;
			public const int nav_contentlist = 2131690102;
			public const int nav_logout = 2131690105;
			public const int nav_nearby = 2131690100;
			public const int nav_settings = 2131690103;
			public const int nav_view = 2131689673;
			public const int navigation_header_container = 2131689746;
			public const int nearable_list = 2131689861;
			public const int nearables = 2131689860;
			public const int nearbybeacon = 2131689696;
			public const int nearbybeaconmessage = 2131689863;
			public const int nearbyeddystonebeacon = 2131689764;
			public const int never = 2131689541;
			public const int next = 2131689801;
			public const int nocontentlayout = 2131689862;
			public const int none = 2131689501;
			public const int normal = 2131689502;
			public const int notification_background = 2131689881;
			public const int notification_main_column = 2131689875;
			public const int notification_main_column_container = 2131689874;
			public const int notify = 2131689704;
			public const int notifydemobutton = 2131689754;
			public const int packed = 2131689570;
			public const int parallax = 2131689557;
			public const int parent = 2131689567;
			public const int parentPanel = 2131689592;
			public const int parent_matrix = 2131689483;
			public const int pin = 2131689558;
			public const int play = 2131690094;
			public const int pointslayout = 2131689974;
			public const int popuphr = 2131689954;
			public const int popupmessage = 2131689953;
			public const int popupstore_vendor_barcode = 2131689946;
			public const int popupstore_vendor_receipt = 2131689950;
			public const int popupstorecontentdescription = 2131689942;
			public const int popupstorecontentimageView = 2131689941;
			public const int popupstorecontenttitle = 2131689943;
			public const int popupstoretitle = 2131689955;
			public const int popupstorevendorimageView = 2131689956;
			public const int preview = 2131689784;
			public const int productname = 2131689916;
			public const int profilebutton = 2131689977;
			public const int profileimageView = 2131689976;
			public const int progressBar = 2131689695;
			public const int progressWheel = 2131689667;
			public const int progress_circular = 2131689478;
			public const int progress_dialog = 2131689666;
			public const int progress_horizontal = 2131689479;
			public const int qr_format = 2131689897;
			public const int qr_metadata = 2131689900;
			public const int qr_time = 2131689899;
			public const int qr_type = 2131689898;
			public const int qr_url = 2131689896;
			public const int qrcard = 2131689894;
			public const int radio = 2131689608;
			public const int radioButtonfemale = 2131690013;
			public const int radioButtonmale = 2131690014;
			public const int radioGroupgender = 2131690011;
			public const int rate = 2131689639;
			public const int ratestatus = 2131689641;
			public const int receipt_image = 2131690085;
			public const int receipt_text = 2131690088;
			public const int receiptpoints = 2131689973;
			public const int receipttextView = 2131690087;
			public const int receipttextstatus = 2131689949;
			public const int recent_content_image = 2131689995;
			public const int recent_content_title = 2131689996;
			public const int recentviewcontent_recyclerView = 2131690004;
			public const int recentviewimage = 2131690001;
			public const int recentviewmessage = 2131690002;
			public const int refresh = 2131690106;
			public const int relativeLayout = 2131689940;
			public const int relativeLayout1 = 2131689958;
			public const int relativeLayout3 = 2131690079;
			public const int relcardlayout = 2131689734;
			public const int review_body = 2131689925;
			public const int review_date = 2131689924;
			public const int review_likes = 2131689926;
			public const int reviewbody = 2131689644;
			public const int reviewbuttonlayout = 2131689919;
			public const int reviewinput = 2131689643;
			public const int reviewstar_rating = 2131689923;
			public const int reviewtitle = 2131689642;
			public const int reviewuser_image = 2131689921;
			public const int reviewuser_name = 2131689920;
			public const int right = 2131689555;
			public const int right_icon = 2131689880;
			public const int right_side = 2131689876;
			public const int root = 2131689700;
			public const int satellite = 2131689503;
			public const int save_image_matrix = 2131689484;
			public const int save_non_transition_alpha = 2131689485;
			public const int save_scale_type = 2131689486;
			public const int scan_image = 2131690084;
			public const int scan_now = 2131690003;
			public const int scan_text = 2131690086;
			public const int scanbeaconsagain = 2131689864;
			public const int scanningbeacons = 2131689697;
			public const int scanningeddystonebeacons = 2131689765;
			public const int scantextView = 2131690083;
			public const int screen = 2131689522;
			public const int scroll = 2131689548;
			public const int scrollIndicatorDown = 2131689598;
			public const int scrollIndicatorUp = 2131689594;
			public const int scrollView = 2131689595;
			public const int scrollable = 2131689566;
			public const int scroller = 2131689890;
			public const int search_badge = 2131689619;
			public const int search_bar = 2131689618;
			public const int search_button = 2131689620;
			public const int search_close_btn = 2131689625;
			public const int search_edit_frame = 2131689621;
			public const int search_go_btn = 2131689627;
			public const int search_mag_icon = 2131689622;
			public const int search_plate = 2131689623;
			public const int search_src_text = 2131689624;
			public const int search_voice_btn = 2131689628;
			public const int select_dialog_listview = 2131689629;
			public const int sharecontentbutton = 2131689682;
			public const int sharevideocontentbutton = 2131689716;
			public const int shortcut = 2131689607;
			public const int showCustom = 2131689517;
			public const int showHome = 2131689518;
			public const int showTitle = 2131689519;
			public const int signin_layout = 2131689987;
			public const int signup_layout = 2131690005;
			public const int skip = 2131689799;
			public const int smallLabel = 2131689738;
			public const int snackbar_action = 2131689745;
			public const int snackbar_text = 2131689744;
			public const int snap = 2131689549;
			public const int sonar = 2131689701;
			public const int spacer = 2131689591;
			public const int specificbeaconcontentrecyclerView = 2131690044;
			public const int split_action_bar = 2131689480;
			public const int spread = 2131689568;
			public const int spread_inside = 2131689571;
			public const int src_atop = 2131689523;
			public const int src_in = 2131689524;
			public const int src_over = 2131689525;
			public const int standard = 2131689508;
			public const int star_rating = 2131689640;
			public const int start = 2131689556;
			public const int status = 2131689705;
			public const int status_bar_latest_event_content = 2131689871;
			public const int stop = 2131690107;
			public const int storeVideoView = 2131690095;
			public const int store_avi = 2131689961;
			public const int store_card_content = 2131689939;
			public const int store_vendor_barcode = 2131690049;
			public const int store_vendor_receipt = 2131690051;
			public const int storecontent_recyclerView = 2131689963;
			public const int storecontentimageView = 2131690047;
			public const int storecontenttitle = 2131690048;
			public const int storeitembarcode = 2131689914;
			public const int storeitemimage = 2131689913;
			public const int storeitemname = 2131689912;
			public const int storelistlayout = 2131689966;
			public const int storevideocardView = 2131690090;
			public const int storevideorelativeLayout = 2131690091;
			public const int submenuarrow = 2131689609;
			public const int submit_area = 2131689626;
			public const int submitreview = 2131689645;
			public const int subscription = 2131689729;
			public const int success_frame = 2131689661;
			public const int success_tick = 2131689664;
			public const int swipeRefreshLayout = 2131689962;
			public const int tabMode = 2131689514;
			public const int tableRow1 = 2131689812;
			public const int tableRow2 = 2131689816;
			public const int tableRow3 = 2131689829;
			public const int tabs = 2131689795;
			public const int terrain = 2131689504;
			public const int text = 2131689497;
			public const int text2 = 2131689498;
			public const int textSpacerNoButtons = 2131689597;
			public const int textSpacerNoTitle = 2131689596;
			public const int textView = 2131689886;
			public const int textView1 = 2131689703;
			public const int textView11 = 2131689930;
			public const int textView2 = 2131689805;
			public const int textView3 = 2131689651;
			public const int textView4 = 2131689652;
			public const int textView5 = 2131689653;
			public const int text_input_password_toggle = 2131689751;
			public const int textfd = 2131689828;
			public const int textinput_counter = 2131689492;
			public const int textinput_error = 2131689493;
			public const int textsb = 2131689827;
			public const int textstatus = 2131689945;
			public const int textw = 2131689826;
			public const int time = 2131689877;
			public const int title = 2131689499;
			public const int titleDividerNoCustom = 2131689604;
			public const int title_template = 2131689602;
			public const int title_text = 2131689668;
			public const int togglebutton_favorite = 2131689681;
			public const int togglebutton_reviewlike = 2131689922;
			public const int toolbar = 2131689694;
			public const int toolbar_title = 2131689793;
			public const int top = 2131689544;
			public const int topLayout = 2131689783;
			public const int topPanel = 2131689601;
			public const int totalpoints = 2131690055;
			public const int touch_outside = 2131689742;
			public const int tracks = 2131689891;
			public const int transition_current_scene = 2131689487;
			public const int transition_layout_save = 2131689488;
			public const int transition_position = 2131689489;
			public const int transition_scene_layoutid_cache = 2131689490;
			public const int transition_transform = 2131689491;
			public const int turnonbutton = 2131689959;
			public const int tv_title = 2131689631;
			public const int txtDOB = 2131690010;
			public const int txtEmail = 2131690008;
			public const int txtInputLayoutPassword = 2131689990;
			public const int txtName = 2131690007;
			public const int txtPassword = 2131689991;
			public const int txtPhone = 2131690009;
			public const int txtResult = 2131689790;
			public const int txtusername = 2131689989;
			public const int uniform = 2131689527;
			public const int up = 2131689481;
			public const int update_layout = 2131690017;
			public const int updatebtn = 2131690026;
			public const int updategender = 2131690023;
			public const int updateradioButtonfemale = 2131690024;
			public const int updateradioButtonmale = 2131690025;
			public const int updateradioGroupgender = 2131690022;
			public const int updatetxtDOB = 2131690021;
			public const int updatetxtEmail = 2131690019;
			public const int updatetxtName = 2131690018;
			public const int updatetxtPhone = 2131690020;
			public const int url = 2131689760;
			public const int useLogo = 2131689520;
			public const int usereg = 2131690028;
			public const int userlog = 2131690034;
			public const int username = 2131689858;
			public const int userrecyclerView = 2131689986;
			public const int verticalline1 = 2131690050;
			public const int verticalline2 = 2131689970;
			public const int verticalline3 = 2131689972;
			public const int video_card_content = 2131689706;
			public const int videobeaconallreview = 2131689726;
			public const int videobeaconbuttonlayout = 2131689713;
			public const int videobeaconlistreview = 2131689725;
			public const int videobeaconrate = 2131689718;
			public const int videobeaconratestatus = 2131689720;
			public const int videobeaconreview = 2131689717;
			public const int videobeaconreviewbody = 2131689723;
			public const int videobeaconreviewinput = 2131689722;
			public const int videobeaconreviewtitle = 2131689721;
			public const int videobeaconstar_rating = 2131689719;
			public const int videobeaconsubmitreview = 2131689724;
			public const int videobuttonlayout = 2131689707;
			public const int videolike_favourite = 2131689714;
			public const int videotogglebutton_favorite = 2131689715;
			public const int view1 = 2131689737;
			public const int view_offset_helper = 2131689494;
			public const int view_pager = 2131689796;
			public const int viewcontentbutton = 2131689679;
			public const int viewed_at = 2131690000;
			public const int viewpager = 2131689794;
			public const int viewstorecontentdetailsrecyclerView = 2131690089;
			public const int viewstoredetailsrecyclerView = 2131690077;
			public const int visible = 2131690097;
			public const int visit_button = 2131689901;
			public const int visitwebsitebutton = 2131689761;
			public const int volume_item_container = 2131689849;
			public const int walkin_image = 2131690081;
			public const int walkin_text = 2131690082;
			public const int walkintextView = 2131689810;
			public const int walkpoints = 2131689969;
			public const int warning_frame = 2131689665;
			public const int ways_message = 2131690080;
			public const int websitestore = 2131690062;
			public const int welcomeimg = 2131690027;
			public const int welcomepoints = 2131689822;
			public const int wide = 2131689509;
			public const int withText = 2131689542;
			public const int wrap = 2131689569;
			public const int wrap_content = 2131689528;
			public const int x = 2131689578;
			public const int y = 2131689579;
			public const int z = 2131689580;

			public const int Signin_Zalnolia_Content = 2131690109;

			public const int input_username = 2131690110;

			public const int input_password = 2131690111;

			public const int input_forgot_password = 2131690112;

			public const int btn_signin = 2131690113;

			public const int Mootlogin_toolbar = 2131690114;
			
			public const int NearbyBeaconContentListImageView = 2131690115;
			
			public const int NearbyBeaconContentListScanTextView = 2131690116;
			
			public const int ContentcategoryselectionRecyclerView = 2131690117;
			
			public const int Content_Category = 2131690118;
			
			public const int Content_category_checkbox = 2131690119;
			
			public const int EddystoneData = 2131690120;
			
			public const int anim_toolbar = 2131690121;
			
			public const int beacon_content_button = 2131690122;
			
			public const int beacondistancebutton = 2131690123;
			
			public const int beaconnotificationbutton = 2131690124;
			
			public const int beaconscanbutton = 2131690125;
			
			public const int content_button = 2131690126;
			
			public const int content_highlight = 2131690127;
			
			public const int content_image = 2131690128;
			
			public const int content_like = 2131690129;
			
			public const int content_rating = 2131690130;
			
			public const int content_share = 2131690131;
			
			public const int content_title = 2131690132;
			
			public const int content_video = 2131690133;
			
			public const int content_videobody = 2131690134;
			
			public const int content_videoplay = 2131690135;
			
			public const int content_videotitle = 2131690136;
			
			public const int content_videourl = 2131690137;
			
			public const int eMacAddress = 2131690138;
			
			public const int e_distance = 2131690139;
			
			public const int e_measured_power = 2131690140;
			
			public const int e_rssi = 2131690141;
			
			public const int e_url = 2131690142;
			
			public const int eddystoneBeaconitems = 2131690143;
			
			public const int eddystone_menu_refresh = 2131690144;
			
			public const int eddystone_menu_stop = 2131690145;
			
			public const int mtoolBarview = 2131690146;
			
			public const int mtvsubhead11 = 2131690147;
			
			public const int mtvsubhead33 = 2131690148;
			
			public const int navigationdrawer = 2131690149;
			
			public const int nearbybeaconcontentlistimage = 2131690150;
			
			public const int nearbybeaconcontentlistscan = 2131690151;
			
			public const int nearbybeaconimage = 2131690152;
			
			public const int nearbybeaconname = 2131690153;
			
			public const int nearbybeaconscan = 2131690154;
			
			public const int nearbyeddystonebeaconimage = 2131690155;
			
			public const int nearbyeddystonebeaconscan = 2131690156;
			
			public const int nearbyeddystonescan = 2131690157;
			
			public const int nearbylistrecyclerView = 2131690158;
			
			public const int progress = 2131690159;
			
			public const int rating_status = 2131690160;
			
			public const int recyclerView = 2131690161;
			
			public const int see_all_reviews = 2131690162;
			
			public const int video_highlight = 2131690163;
			
			public const int video_like = 2131690164;
			
			public const int video_rating = 2131690165;
			
			public const int video_ratingstatus = 2131690166;
			
			public const int video_reviewbody = 2131690167;
			
			public const int video_reviewtitle = 2131690168;
			
			public const int video_seeallreviews = 2131690169;
			
			public const int video_share = 2131690170;
			
			public const int video_submitreview = 2131690171;
			
			public const int visitebeacon = 2131690172;
			
			public const int amt = 2131690173;
			
			public const int moots = 2131690174;
			
			public const int grouptitle = 2131690175;
			
			public const int pointstotal = 2131690176;
			
			public const int footerviewtitle = 2131690177;
			
			public const int storeContentTitleTextView = 2131690178;
			
			public const int storeContentBarcodePointsTextView = 2131690179;
			
			public const int storeContentReceiptPointsTextView = 2131690180;
			
			public const int storereceiptpointsimage = 2131690181;
			
			public const int myButton = 2131690182;
			
			public const int submit = 2131690183;
			
			public const int menu_storemap = 2131690184;
			
			public const int sectionheader = 2131690185;
			
			public const int FavContentBody = 2131690186;
			
			public const int FavContentCategory = 2131690187;
			
			public const int FavContentDescription = 2131690188;
			
			public const int FavContentImage = 2131690189;
			
			public const int FavContenttitle = 2131690190;
			
			public const int campaign_end_date = 2131690191;
			
			public const int campaign_start_date = 2131690192;
			
			public const int favfeed_content_image_id = 2131690193;
			
			public const int favfeed_content_title_id = 2131690194;
			
			public const int favfeedlayout_card_view = 2131690195;
			
			public const int favfeedsRecyclerView = 2131690196;
			
			public const int favindicator = 2131690197;
			
			public const int favrefreshLayout = 2131690198;
			
			public const int flashButtonBarcode = 2131690199;
			
			public const int qrRecyclerView = 2131690200;
			
			public const int qrfeed_button = 2131690201;
			
			public const int qrfeed_format = 2131690202;
			
			public const int qrfeed_metadata = 2131690203;
			
			public const int qrfeed_text = 2131690204;
			
			public const int qrfeed_time = 2131690205;
			
			public const int qrfeed_type = 2131690206;
			
			public const int recent_content_button = 2131690207;
			
			public const int recent_content_icon = 2131690208;
			
			public const int recent_content_prompt = 2131690209;
			
			public const int recent_content_vendor = 2131690210;
			
			public const int recentcontentrecycler = 2131690211;
			
			public const int toolbarfavContentView = 2131690212;
			
			public const int recent_view_card = 2131690213;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{			
			}
		}
		
		public partial class Integer
		{
			public const int abc_config_activityDefaultDur = 2131361796;
			public const int abc_config_activityShortDur = 2131361797;
			public const int app_bar_elevation_anim_duration = 2131361801;
			public const int bottom_sheet_slide_duration = 2131361802;
			public const int cancel_button_image_alpha = 2131361798;
			public const int config_tooltipAnimTime = 2131361799;
			public const int design_snackbar_text_max_lines = 2131361800;
			public const int google_play_services_version = 2131361792;
			public const int hide_password_duration = 2131361803;
			public const int mr_controller_volume_group_list_animation_duration_ms = 2131361793;
			public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131361794;
			public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131361795;
			public const int show_password_duration = 2131361804;
			public const int slide_animation_duration = 2131361806;
			public const int status_bar_notification_info_maxnum = 2131361805;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{			
			}
		}
		
		public partial class Interpolator
		{
			public const int mr_fast_out_slow_in = 2131230720;
			public const int mr_linear_out_slow_in = 2131230721;
			
			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator()
			{			
			}
		}
	}
}
#pragma warning restore 1591
