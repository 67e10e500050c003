#pragma warning disable 1591

namespace ZennoNor {
	
	
	public partial class Resource {
		
		public class String {
			
			// aapt resource value: 0x7f12010c
			public const int abc_action_bar_home_description = 2131755276;
			
			// aapt resource value: 0x7f12010d
			public const int abc_action_bar_up_description = 2131755277;
			
			// aapt resource value: 0x7f12010e
			public const int abc_action_menu_overflow_description = 2131755278;
			
			// aapt resource value: 0x7f12010f
			public const int abc_action_mode_done = 2131755279;
			
			// aapt resource value: 0x7f120111
			public const int abc_activitychooserview_choose_application = 2131755281;
			
			// aapt resource value: 0x7f120110
			public const int abc_activity_chooser_view_see_all = 2131755280;
			
			// aapt resource value: 0x7f120112
			public const int abc_capital_off = 2131755282;
			
			// aapt resource value: 0x7f120113
			public const int abc_capital_on = 2131755283;
			
			// aapt resource value: 0x7f120114
			public const int abc_menu_alt_shortcut_label = 2131755284;
			
			// aapt resource value: 0x7f120115
			public const int abc_menu_ctrl_shortcut_label = 2131755285;
			
			// aapt resource value: 0x7f120116
			public const int abc_menu_delete_shortcut_label = 2131755286;
			
			// aapt resource value: 0x7f120117
			public const int abc_menu_enter_shortcut_label = 2131755287;
			
			// aapt resource value: 0x7f120118
			public const int abc_menu_function_shortcut_label = 2131755288;
			
			// aapt resource value: 0x7f120119
			public const int abc_menu_meta_shortcut_label = 2131755289;
			
			// aapt resource value: 0x7f12011a
			public const int abc_menu_shift_shortcut_label = 2131755290;
			
			// aapt resource value: 0x7f12011b
			public const int abc_menu_space_shortcut_label = 2131755291;
			
			// aapt resource value: 0x7f12011c
			public const int abc_menu_sym_shortcut_label = 2131755292;
			
			// aapt resource value: 0x7f12011d
			public const int abc_prepend_shortcut_label = 2131755293;
			
			// aapt resource value: 0x7f12011f
			public const int abc_searchview_description_clear = 2131755295;
			
			// aapt resource value: 0x7f120120
			public const int abc_searchview_description_query = 2131755296;
			
			// aapt resource value: 0x7f120121
			public const int abc_searchview_description_search = 2131755297;
			
			// aapt resource value: 0x7f120122
			public const int abc_searchview_description_submit = 2131755298;
			
			// aapt resource value: 0x7f120123
			public const int abc_searchview_description_voice = 2131755299;
			
			// aapt resource value: 0x7f12011e
			public const int abc_search_hint = 2131755294;
			
			// aapt resource value: 0x7f120124
			public const int abc_shareactionprovider_share_with = 2131755300;
			
			// aapt resource value: 0x7f120125
			public const int abc_shareactionprovider_share_with_application = 2131755301;
			
			// aapt resource value: 0x7f120126
			public const int abc_toolbar_collapse_description = 2131755302;
			
			// aapt resource value: 0x7f030000
			public const int AenKstErf = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AListwithnumber = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int AllowedCostcentersLoaded = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int AllowedCostcentersNetLoaded = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int alltasksincetrdeleted = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int altebuchungengelöscht = 2130903045;
			
			// aapt resource value: 0x7f120127
			public const int androidx_startup = 2131755303;
			
			// aapt resource value: 0x7f12012a
			public const int appbar_scrolling_view_behavior = 2131755306;
			
			// aapt resource value: 0x7f120128
			public const int app_name = 2131755304;
			
			// aapt resource value: 0x7f120129
			public const int app_version = 2131755305;
			
			// aapt resource value: 0x7f030008
			public const int ArtBuchungStamm = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Articles = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ArticlewithoutBarcodeimported = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int ArtikelIdFehler = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ArtikelNichtGefunden = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int ArtInventur = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int ArtOTHER = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int ArtPERS = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ArtPFL = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int ArtSLWB = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int ArtWEG = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int BarcodeallowedCharacters = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int BarcodeforArticlenotbooked = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int Barcodesimported = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int BarcodesinERPsystemposted = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int BarcodesinERPsystemposted2 = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int batchDELMSG = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int batchDELNO = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int batchDELTITLE = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int batchDELYES = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int batchNO = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int batchYES = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int BCodeWS = 2130903070;
			
			// aapt resource value: 0x7f12012c
			public const int bottomsheet_action_collapse = 2131755308;
			
			// aapt resource value: 0x7f12012d
			public const int bottomsheet_action_expand = 2131755309;
			
			// aapt resource value: 0x7f12012e
			public const int bottomsheet_action_expand_halfway = 2131755310;
			
			// aapt resource value: 0x7f12012f
			public const int bottomsheet_drag_handle_clicked = 2131755311;
			
			// aapt resource value: 0x7f120130
			public const int bottomsheet_drag_handle_content_description = 2131755312;
			
			// aapt resource value: 0x7f12012b
			public const int bottom_sheet_behavior = 2131755307;
			
			// aapt resource value: 0x7f03001f
			public const int btnCancelText = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int btnOkText = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int CAPTION_ABORT = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int CAPTION_BACKUP = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int CAPTION_BARCODE = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int CAPTION_ChargenEntnahme = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int CAPTION_CHARGENENTNAHMEN = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int CAPTION_CREATEDB = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int CAPTION_GLN = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int CAPTION_JA = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int CAPTION_KILLENTRY = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int CAPTION_Kostenstelle = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int CAPTION_LAGERGRUND = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int CAPTION_NEIN = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int CAPTION_NOTCHANGEENTRY = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int CAPTION_PASS = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int CAPTION_QUESTIONKILLENTRY = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int CAPTION_QUESTIONKILLENTRYCHARGE = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int CAPTION_RESET = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int CAPTION_RESETINFO = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int CAPTION_RESETQUESTION = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int CAPTION_RESTORE = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int CAPTION_SENDMAILINITIATED = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int CAPTION_USER = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int CAPTION_Verbrauch = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int CAPTION_VERBUCHUNG = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int CAPTION_WS = 2130903097;
			
			// aapt resource value: 0x7f120131
			public const int character_counter_content_description = 2131755313;
			
			// aapt resource value: 0x7f120132
			public const int character_counter_overflowed_content_description = 2131755314;
			
			// aapt resource value: 0x7f120133
			public const int character_counter_pattern = 2131755315;
			
			// aapt resource value: 0x7f120134
			public const int clear_text_end_icon_content_description = 2131755316;
			
			// aapt resource value: 0x7f03003a
			public const int configurationprinted = 2130903098;
			
			// aapt resource value: 0x7f120135
			public const int copy_toast_msg = 2131755317;
			
			// aapt resource value: 0x7f03003b
			public const int countSTD = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int current_version = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int database = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int databaseERROR = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int DatabaseExpedited = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int Datum = 2130903104;
			
			// aapt resource value: 0x7f12000b
			public const int EditAEActionMenu_Delete = 2131755019;
			
			// aapt resource value: 0x7f12000c
			public const int EditAEAlertAbbrechen = 2131755020;
			
			// aapt resource value: 0x7f12000d
			public const int EditAEAlertKill = 2131755021;
			
			// aapt resource value: 0x7f12000e
			public const int EditAEAlertOK = 2131755022;
			
			// aapt resource value: 0x7f12000f
			public const int EditAEAlertTitle = 2131755023;
			
			// aapt resource value: 0x7f120015
			public const int EditAEbtnKill = 2131755029;
			
			// aapt resource value: 0x7f120016
			public const int EditAEbtnSave = 2131755030;
			
			// aapt resource value: 0x7f120017
			public const int EditAEcsErr1 = 2131755031;
			
			// aapt resource value: 0x7f120018
			public const int EditAEcsErr2 = 2131755032;
			
			// aapt resource value: 0x7f120019
			public const int EditAEcsHint = 2131755033;
			
			// aapt resource value: 0x7f120010
			public const int EditAETextAltBez = 2131755024;
			
			// aapt resource value: 0x7f120012
			public const int EditAETextEka = 2131755026;
			
			// aapt resource value: 0x7f120011
			public const int EditAETextEKEH = 2131755025;
			
			// aapt resource value: 0x7f120013
			public const int EditAETextRezeh = 2131755027;
			
			// aapt resource value: 0x7f120014
			public const int EditAETitel = 2131755028;
			
			// aapt resource value: 0x7f030042
			public const int Einstellungensave = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int EintragLoeschenFrage = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int EintragLoeschenJa = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int EintragLoeschenNein = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int EintragNichtWiederherstellbar = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int EintragUebertragen = 2130903111;
			
			// aapt resource value: 0x7f120000
			public const int EMDKRestart = 2131755008;
			
			// aapt resource value: 0x7f120001
			public const int EMDKRestartFailed = 2131755009;
			
			// aapt resource value: 0x7f120002
			public const int EMDKScannerError = 2131755010;
			
			// aapt resource value: 0x7f120004
			public const int EMDKScannerOff = 2131755012;
			
			// aapt resource value: 0x7f120003
			public const int EMDKScannerOK = 2131755011;
			
			// aapt resource value: 0x7f120005
			public const int EMDKScanning = 2131755013;
			
			// aapt resource value: 0x7f120006
			public const int EMDKStatus = 2131755014;
			
			// aapt resource value: 0x7f120007
			public const int EMDKTrigger = 2131755015;
			
			// aapt resource value: 0x7f120008
			public const int EMDKZebra = 2131755016;
			
			// aapt resource value: 0x7f120009
			public const int EMDKZebraActFailed = 2131755017;
			
			// aapt resource value: 0x7f12000a
			public const int EMDKZebraError = 2131755018;
			
			// aapt resource value: 0x7f030048
			public const int enetrydeleted = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int EntryDelete = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int EntryNoDelete = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int ErfAlleLöschenDaten = 2130903115;
			
			// aapt resource value: 0x7f120020
			public const int Erfassungen = 2131755040;
			
			// aapt resource value: 0x7f120021
			public const int ErfassungenActionMenu_Delete = 2131755041;
			
			// aapt resource value: 0x7f120022
			public const int ErfassungenAlertAbbrechen = 2131755042;
			
			// aapt resource value: 0x7f120023
			public const int ErfassungenAlertContinue = 2131755043;
			
			// aapt resource value: 0x7f120024
			public const int ErfassungenAlertKill = 2131755044;
			
			// aapt resource value: 0x7f120025
			public const int ErfassungenAlertKillAll = 2131755045;
			
			// aapt resource value: 0x7f120026
			public const int ErfassungenAlertOK = 2131755046;
			
			// aapt resource value: 0x7f120027
			public const int ErfassungenAlertTitle = 2131755047;
			
			// aapt resource value: 0x7f120028
			public const int ErfassungenAlertTransfer = 2131755048;
			
			// aapt resource value: 0x7f120029
			public const int ErfassungenAlertTransferAltePeriode = 2131755049;
			
			// aapt resource value: 0x7f12002a
			public const int ErfassungenMenu_Continue = 2131755050;
			
			// aapt resource value: 0x7f12002b
			public const int ErfassungenMenu_Delete = 2131755051;
			
			// aapt resource value: 0x7f12002c
			public const int ErfassungenMenu_Edit = 2131755052;
			
			// aapt resource value: 0x7f12002d
			public const int ErfassungenMenu_Transfer = 2131755053;
			
			// aapt resource value: 0x7f12002e
			public const int ErfassungenWartung = 2131755054;
			
			// aapt resource value: 0x7f03004d
			public const int ErfassungsIdnotfound = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int ErfFortsetzenDaten = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int ErfKorrektVLoadedOK = 2130903119;
			
			// aapt resource value: 0x7f12001a
			public const int ErfLabel = 2131755034;
			
			// aapt resource value: 0x7f030050
			public const int ErfLöschenDaten = 2130903120;
			
			// aapt resource value: 0x7f12001b
			public const int ErfTRArt = 2131755035;
			
			// aapt resource value: 0x7f12001c
			public const int ErfTRBemerkung = 2131755036;
			
			// aapt resource value: 0x7f12001d
			public const int ErfTRDatum = 2131755037;
			
			// aapt resource value: 0x7f12001e
			public const int ErfTRKst = 2131755038;
			
			// aapt resource value: 0x7f12001f
			public const int ErfTRUebertragen = 2131755039;
			
			// aapt resource value: 0x7f030051
			public const int ErfÜbertragenDaten = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int ErfÜbertragNichtPossible = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int ERPReturnCode = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int error = 2130903124;
			
			// aapt resource value: 0x7f120136
			public const int error_a11y_label = 2131755318;
			
			// aapt resource value: 0x7f120137
			public const int error_icon_content_description = 2131755319;
			
			// aapt resource value: 0x7f120138
			public const int exposed_dropdown_menu_content_description = 2131755320;
			
			// aapt resource value: 0x7f120139
			public const int fab_transformation_scrim_behavior = 2131755321;
			
			// aapt resource value: 0x7f12013a
			public const int fab_transformation_sheet_behavior = 2131755322;
			
			// aapt resource value: 0x7f12013b
			public const int fallback_menu_item_copy_link = 2131755323;
			
			// aapt resource value: 0x7f12013c
			public const int fallback_menu_item_open_in_browser = 2131755324;
			
			// aapt resource value: 0x7f12013d
			public const int fallback_menu_item_share_link = 2131755325;
			
			// aapt resource value: 0x7f030055
			public const int FreieAEErf = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int FreieNegativAEErf = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int FrmAE_BestaetigeText = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int FrmAE_BestaetigeTitle = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int FrmAE_MessText1 = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int FrmAE_MessText2 = 2130903130;
			
			// aapt resource value: 0x7f12013e
			public const int hide_bottom_view_on_scroll_behavior = 2131755326;
			
			// aapt resource value: 0x7f03005b
			public const int hintLOGDEL = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int hintNOSTD = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int hintONLINE = 2130903133;
			
			// aapt resource value: 0x7f12013f
			public const int icon_content_description = 2131755327;
			
			// aapt resource value: 0x7f12002f
			public const int InputAeErr1 = 2131755055;
			
			// aapt resource value: 0x7f120030
			public const int InputAlertAbbrechen = 2131755056;
			
			// aapt resource value: 0x7f120031
			public const int InputAlertFrage1 = 2131755057;
			
			// aapt resource value: 0x7f120032
			public const int InputAlertFrage2 = 2131755058;
			
			// aapt resource value: 0x7f120033
			public const int InputAlertOK = 2131755059;
			
			// aapt resource value: 0x7f03005e
			public const int IoConnectionNotOpen = 2130903134;
			
			// aapt resource value: 0x7f120140
			public const int item_view_role_description = 2131755328;
			
			// aapt resource value: 0x7f03005f
			public const int KitchenCostcenterImported = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int Loaded = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int LoadedIn = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int logADDED = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int logADDGROUP = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int logAUTOBOOK = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int logBARCODES = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int logBATCH = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int logBOOKED = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int logBOOKINGWS = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int logBOOKINGWSVERS = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int logCAMFAIL = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int logCATALOG = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int logCLEANDB = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int logDATA = 2130903149;
			
			// aapt resource value: 0x7f03006f
			public const int logDELETED = 2130903151;
			
			// aapt resource value: 0x7f03006e
			public const int logdeleted = 2130903150;
			
			// aapt resource value: 0x7f030070
			public const int logOFFLINE = 2130903152;
			
			// aapt resource value: 0x7f030071
			public const int logERROR = 2130903153;
			
			// aapt resource value: 0x7f030072
			public const int logERRORSTD = 2130903154;
			
			// aapt resource value: 0x7f030073
			public const int logGROUP = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int logGROUPAUTOBOOK = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int logGROUPBOOKED = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int logGROUPOPEN = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int logIGNORECERT = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int logINCOFF = 2130903160;
			
			// aapt resource value: 0x7f030079
			public const int logINCON = 2130903161;
			
			// aapt resource value: 0x7f03007a
			public const int logINTERN = 2130903162;
			
			// aapt resource value: 0x7f03007b
			public const int logLOCALSTOCK = 2130903163;
			
			// aapt resource value: 0x7f03007c
			public const int logLOCKED = 2130903164;
			
			// aapt resource value: 0x7f03007d
			public const int logLOG = 2130903165;
			
			// aapt resource value: 0x7f03007e
			public const int logMESSAGE = 2130903166;
			
			// aapt resource value: 0x7f03007f
			public const int logNEWDB = 2130903167;
			
			// aapt resource value: 0x7f030080
			public const int logNEWGROUP = 2130903168;
			
			// aapt resource value: 0x7f030081
			public const int logNOBARCODE = 2130903169;
			
			// aapt resource value: 0x7f030082
			public const int logNOBOOKED = 2130903170;
			
			// aapt resource value: 0x7f030083
			public const int logNOCATLOG = 2130903171;
			
			// aapt resource value: 0x7f030084
			public const int logNOCONNECTION = 2130903172;
			
			// aapt resource value: 0x7f030085
			public const int logNOMOVEMENTS = 2130903173;
			
			// aapt resource value: 0x7f030086
			public const int logNOTFOUND = 2130903174;
			
			// aapt resource value: 0x7f030087
			public const int logNOTIFYBC = 2130903175;
			
			// aapt resource value: 0x7f030088
			public const int logNOUPDATE = 2130903176;
			
			// aapt resource value: 0x7f030089
			public const int logOK = 2130903177;
			
			// aapt resource value: 0x7f03008a
			public const int logONLINE = 2130903178;
			
			// aapt resource value: 0x7f03008b
			public const int Logpersoatu = 2130903179;
			
			// aapt resource value: 0x7f03008c
			public const int Logpersoatunoatu = 2130903180;
			
			// aapt resource value: 0x7f03008d
			public const int logSENDLOGS = 2130903181;
			
			// aapt resource value: 0x7f03008e
			public const int logSTART = 2130903182;
			
			// aapt resource value: 0x7f03008f
			public const int logUNBOOKED = 2130903183;
			
			// aapt resource value: 0x7f030090
			public const int logUPDATEERROR = 2130903184;
			
			// aapt resource value: 0x7f030091
			public const int logVOUCHER = 2130903185;
			
			// aapt resource value: 0x7f030092
			public const int logVOUCHERDELETED = 2130903186;
			
			// aapt resource value: 0x7f030093
			public const int logWEBSERVICE = 2130903187;
			
			// aapt resource value: 0x7f030094
			public const int logWLAN = 2130903188;
			
			// aapt resource value: 0x7f030095
			public const int logWSVERSION = 2130903189;
			
			// aapt resource value: 0x7f030096
			public const int logZEBRASCAN = 2130903190;
			
			// aapt resource value: 0x7f030097
			public const int logZEBRASCANNER = 2130903191;
			
			// aapt resource value: 0x7f030098
			public const int LongFlagFormatUnknown = 2130903192;
			
			// aapt resource value: 0x7f030099
			public const int Löschen = 2130903193;
			
			// aapt resource value: 0x7f120141
			public const int m3_sys_motion_easing_emphasized = 2131755329;
			
			// aapt resource value: 0x7f120142
			public const int m3_sys_motion_easing_emphasized_accelerate = 2131755330;
			
			// aapt resource value: 0x7f120143
			public const int m3_sys_motion_easing_emphasized_decelerate = 2131755331;
			
			// aapt resource value: 0x7f120144
			public const int m3_sys_motion_easing_emphasized_path_data = 2131755332;
			
			// aapt resource value: 0x7f120145
			public const int m3_sys_motion_easing_legacy = 2131755333;
			
			// aapt resource value: 0x7f120146
			public const int m3_sys_motion_easing_legacy_accelerate = 2131755334;
			
			// aapt resource value: 0x7f120147
			public const int m3_sys_motion_easing_legacy_decelerate = 2131755335;
			
			// aapt resource value: 0x7f120148
			public const int m3_sys_motion_easing_linear = 2131755336;
			
			// aapt resource value: 0x7f120149
			public const int m3_sys_motion_easing_standard = 2131755337;
			
			// aapt resource value: 0x7f12014a
			public const int m3_sys_motion_easing_standard_accelerate = 2131755338;
			
			// aapt resource value: 0x7f12014b
			public const int m3_sys_motion_easing_standard_decelerate = 2131755339;
			
			// aapt resource value: 0x7f03009a
			public const int MailDatabasebodyangehaengtedieDatenbank = 2130903194;
			
			// aapt resource value: 0x7f120034
			public const int MainMenuBottom_Standard = 2131755060;
			
			// aapt resource value: 0x7f120035
			public const int MainMenuBottom_Verlauf = 2131755061;
			
			// aapt resource value: 0x7f120036
			public const int MainMenu_AutoInc = 2131755062;
			
			// aapt resource value: 0x7f120037
			public const int MainMenu_Edit = 2131755063;
			
			// aapt resource value: 0x7f120038
			public const int MainMenu_ErfBuchen = 2131755064;
			
			// aapt resource value: 0x7f120039
			public const int MainMenu_KillLog = 2131755065;
			
			// aapt resource value: 0x7f12003a
			public const int MainMenu_Save = 2131755066;
			
			// aapt resource value: 0x7f12003b
			public const int MainMenu_ScannerReset = 2131755067;
			
			// aapt resource value: 0x7f12003c
			public const int MainMenu_Settings = 2131755068;
			
			// aapt resource value: 0x7f12003d
			public const int MainMenu_Settings2 = 2131755069;
			
			// aapt resource value: 0x7f12003e
			public const int MainMenu_Stdabgleich = 2131755070;
			
			// aapt resource value: 0x7f12003f
			public const int MainMenu_UpdateADError = 2131755071;
			
			// aapt resource value: 0x7f120040
			public const int MainMenu_UpdateADINFO = 2131755072;
			
			// aapt resource value: 0x7f120041
			public const int MainMenu_UpdateADLATER = 2131755073;
			
			// aapt resource value: 0x7f120042
			public const int MainMenu_UpdateADNOW = 2131755074;
			
			// aapt resource value: 0x7f120043
			public const int MainMenu_UpdateADText1 = 2131755075;
			
			// aapt resource value: 0x7f120044
			public const int MainMenu_UpdateADText2 = 2131755076;
			
			// aapt resource value: 0x7f120045
			public const int MainMenu_UpdateDL = 2131755077;
			
			// aapt resource value: 0x7f120046
			public const int MainMenu_UpdateDLError = 2131755078;
			
			// aapt resource value: 0x7f120049
			public const int MainMenu_Updates = 2131755081;
			
			// aapt resource value: 0x7f120047
			public const int MainMenu_UpdateToast = 2131755079;
			
			// aapt resource value: 0x7f120048
			public const int MainMenu_UpdateToast2 = 2131755080;
			
			// aapt resource value: 0x7f12004a
			public const int MainMenu_VerlaufAkt = 2131755082;
			
			// aapt resource value: 0x7f12004b
			public const int MainMenu_VerlaufAlte = 2131755083;
			
			// aapt resource value: 0x7f12004c
			public const int MainPFLDialogBtnNo = 2131755084;
			
			// aapt resource value: 0x7f12004d
			public const int MainPFLDialogBtnVFL = 2131755085;
			
			// aapt resource value: 0x7f12004e
			public const int MainPFLDialogBtnYes = 2131755086;
			
			// aapt resource value: 0x7f12004f
			public const int MainPFLDialogMsg1 = 2131755087;
			
			// aapt resource value: 0x7f120050
			public const int MainPFLDialogMsg2 = 2131755088;
			
			// aapt resource value: 0x7f120051
			public const int MainPFLDialogScanNo = 2131755089;
			
			// aapt resource value: 0x7f120052
			public const int MainPFLDialogScanYes = 2131755090;
			
			// aapt resource value: 0x7f120053
			public const int MainPFLDialogTitel = 2131755091;
			
			// aapt resource value: 0x7f120054
			public const int MainPFLSaving = 2131755092;
			
			// aapt resource value: 0x7f120055
			public const int MainPFLScan1 = 2131755093;
			
			// aapt resource value: 0x7f120056
			public const int MainPFLScan2 = 2131755094;
			
			// aapt resource value: 0x7f120057
			public const int MainTxtAktErf = 2131755095;
			
			// aapt resource value: 0x7f120058
			public const int MainTxtAnmeldeName = 2131755096;
			
			// aapt resource value: 0x7f120059
			public const int MainTxtAnzAE1 = 2131755097;
			
			// aapt resource value: 0x7f12005a
			public const int MainTxtAnzAE2 = 2131755098;
			
			// aapt resource value: 0x7f12005b
			public const int MainTxtAnzBC1 = 2131755099;
			
			// aapt resource value: 0x7f12005c
			public const int MainTxtAnzBC2 = 2131755100;
			
			// aapt resource value: 0x7f12005d
			public const int MainTxtAnzErf = 2131755101;
			
			// aapt resource value: 0x7f12005e
			public const int MainTxtAnzKst = 2131755102;
			
			// aapt resource value: 0x7f12005f
			public const int MainTxtBC1 = 2131755103;
			
			// aapt resource value: 0x7f120060
			public const int MainTxtBC2 = 2131755104;
			
			// aapt resource value: 0x7f120061
			public const int MainTxtDbCreated = 2131755105;
			
			// aapt resource value: 0x7f120062
			public const int MainTxtDbSent = 2131755106;
			
			// aapt resource value: 0x7f120063
			public const int MainTxtInput1 = 2131755107;
			
			// aapt resource value: 0x7f120064
			public const int MainTxtInput2 = 2131755108;
			
			// aapt resource value: 0x7f120065
			public const int MainTxtKeineAnmeldung = 2131755109;
			
			// aapt resource value: 0x7f120066
			public const int MainTxtKeineAnmeldung2 = 2131755110;
			
			// aapt resource value: 0x7f120067
			public const int MainTxtOk = 2131755111;
			
			// aapt resource value: 0x7f12006d
			public const int MainTxtScan1 = 2131755117;
			
			// aapt resource value: 0x7f12006e
			public const int MainTxtScan2 = 2131755118;
			
			// aapt resource value: 0x7f12006f
			public const int MainTxtStart = 2131755119;
			
			// aapt resource value: 0x7f120068
			public const int MainTxtSTD1 = 2131755112;
			
			// aapt resource value: 0x7f120069
			public const int MainTxtSTD2 = 2131755113;
			
			// aapt resource value: 0x7f12006a
			public const int MainTxtSTD3 = 2131755114;
			
			// aapt resource value: 0x7f12006b
			public const int MainTxtSTD4 = 2131755115;
			
			// aapt resource value: 0x7f12006c
			public const int MainTxtSTDBusy = 2131755116;
			
			// aapt resource value: 0x7f120070
			public const int MainTxtToast1 = 2131755120;
			
			// aapt resource value: 0x7f120071
			public const int MainTxtToast2 = 2131755121;
			
			// aapt resource value: 0x7f120072
			public const int MainTxtTransAE = 2131755122;
			
			// aapt resource value: 0x7f120073
			public const int MainTxtTransAE2 = 2131755123;
			
			// aapt resource value: 0x7f120074
			public const int MainTxtTransAE3 = 2131755124;
			
			// aapt resource value: 0x7f120075
			public const int MainTxtTransAeAlle = 2131755125;
			
			// aapt resource value: 0x7f120076
			public const int MainTxtTransBC = 2131755126;
			
			// aapt resource value: 0x7f120077
			public const int MainTxtUnbekannt = 2131755127;
			
			// aapt resource value: 0x7f120078
			public const int MainTxtUserKSTNOK = 2131755128;
			
			// aapt resource value: 0x7f120079
			public const int MainTxtUserKSTOK = 2131755129;
			
			// aapt resource value: 0x7f12007a
			public const int MainTxtWLAN = 2131755130;
			
			// aapt resource value: 0x7f12007b
			public const int MainTxtZebra1 = 2131755131;
			
			// aapt resource value: 0x7f12007c
			public const int MainTxtZebra2 = 2131755132;
			
			// aapt resource value: 0x7f12007d
			public const int MainTxtZertifikat = 2131755133;
			
			// aapt resource value: 0x7f12007e
			public const int MainXBtnScan = 2131755134;
			
			// aapt resource value: 0x7f12007f
			public const int MainXBtnScanNR = 2131755135;
			
			// aapt resource value: 0x7f120080
			public const int MainXKeineVerbindung = 2131755136;
			
			// aapt resource value: 0x7f120081
			public const int MainXLastAct = 2131755137;
			
			// aapt resource value: 0x7f120082
			public const int MainXRechteMldg = 2131755138;
			
			// aapt resource value: 0x7f120083
			public const int MainXRechteTitel = 2131755139;
			
			// aapt resource value: 0x7f120084
			public const int MainXSQLErrorMessage = 2131755140;
			
			// aapt resource value: 0x7f120085
			public const int MainXSQLErrorNo = 2131755141;
			
			// aapt resource value: 0x7f120086
			public const int MainXSQLErrorTitle = 2131755142;
			
			// aapt resource value: 0x7f120087
			public const int MainXSQLErrorYes = 2131755143;
			
			// aapt resource value: 0x7f120088
			public const int MainXStatus = 2131755144;
			
			// aapt resource value: 0x7f120089
			public const int MainXStatus1 = 2131755145;
			
			// aapt resource value: 0x7f12008a
			public const int MainXStatus1Toast = 2131755146;
			
			// aapt resource value: 0x7f12008b
			public const int MainXStatus2 = 2131755147;
			
			// aapt resource value: 0x7f12008c
			public const int MainXStatus2Toast = 2131755148;
			
			// aapt resource value: 0x7f12008d
			public const int MainXStatus3 = 2131755149;
			
			// aapt resource value: 0x7f12008e
			public const int MainXStatus3Toast = 2131755150;
			
			// aapt resource value: 0x7f12008f
			public const int MainXStatus4 = 2131755151;
			
			// aapt resource value: 0x7f120090
			public const int MainXStatus4No = 2131755152;
			
			// aapt resource value: 0x7f120091
			public const int MainXStatus4NoUrl = 2131755153;
			
			// aapt resource value: 0x7f120092
			public const int MainXStatus4Offline = 2131755154;
			
			// aapt resource value: 0x7f120093
			public const int MainXStatus4Online = 2131755155;
			
			// aapt resource value: 0x7f120094
			public const int MainXStatus4SyncMessage = 2131755156;
			
			// aapt resource value: 0x7f120095
			public const int MainXStatus4SyncTitle = 2131755157;
			
			// aapt resource value: 0x7f120096
			public const int MainXStatus4Toast = 2131755158;
			
			// aapt resource value: 0x7f120097
			public const int MainXStatus4ToastOff = 2131755159;
			
			// aapt resource value: 0x7f120098
			public const int MainXStatus4ToastOn = 2131755160;
			
			// aapt resource value: 0x7f120099
			public const int MainXStatus4ToastPending = 2131755161;
			
			// aapt resource value: 0x7f12009a
			public const int MainXStatus4WSV = 2131755162;
			
			// aapt resource value: 0x7f12009b
			public const int MainXStatus4Yes = 2131755163;
			
			// aapt resource value: 0x7f12009c
			public const int Main_dataView_text = 2131755164;
			
			// aapt resource value: 0x7f12009d
			public const int Main_statusView_text = 2131755165;
			
			// aapt resource value: 0x7f12014c
			public const int material_clock_display_divider = 2131755340;
			
			// aapt resource value: 0x7f12014d
			public const int material_clock_toggle_content_description = 2131755341;
			
			// aapt resource value: 0x7f12014e
			public const int material_hour_selection = 2131755342;
			
			// aapt resource value: 0x7f12014f
			public const int material_hour_suffix = 2131755343;
			
			// aapt resource value: 0x7f120150
			public const int material_minute_selection = 2131755344;
			
			// aapt resource value: 0x7f120151
			public const int material_minute_suffix = 2131755345;
			
			// aapt resource value: 0x7f120152
			public const int material_motion_easing_accelerated = 2131755346;
			
			// aapt resource value: 0x7f120153
			public const int material_motion_easing_decelerated = 2131755347;
			
			// aapt resource value: 0x7f120154
			public const int material_motion_easing_emphasized = 2131755348;
			
			// aapt resource value: 0x7f120155
			public const int material_motion_easing_linear = 2131755349;
			
			// aapt resource value: 0x7f120156
			public const int material_motion_easing_standard = 2131755350;
			
			// aapt resource value: 0x7f120157
			public const int material_slider_range_end = 2131755351;
			
			// aapt resource value: 0x7f120158
			public const int material_slider_range_start = 2131755352;
			
			// aapt resource value: 0x7f120159
			public const int material_timepicker_am = 2131755353;
			
			// aapt resource value: 0x7f12015a
			public const int material_timepicker_clock_mode_description = 2131755354;
			
			// aapt resource value: 0x7f12015b
			public const int material_timepicker_hour = 2131755355;
			
			// aapt resource value: 0x7f12015c
			public const int material_timepicker_minute = 2131755356;
			
			// aapt resource value: 0x7f12015d
			public const int material_timepicker_pm = 2131755357;
			
			// aapt resource value: 0x7f12015e
			public const int material_timepicker_select_time = 2131755358;
			
			// aapt resource value: 0x7f12015f
			public const int material_timepicker_text_input_mode_description = 2131755359;
			
			// aapt resource value: 0x7f03009b
			public const int menuatualize = 2130903195;
			
			// aapt resource value: 0x7f03009c
			public const int menuatualizestart = 2130903196;
			
			// aapt resource value: 0x7f120160
			public const int mtrl_badge_numberless_content_description = 2131755360;
			
			// aapt resource value: 0x7f120161
			public const int mtrl_checkbox_button_icon_path_checked = 2131755361;
			
			// aapt resource value: 0x7f120162
			public const int mtrl_checkbox_button_icon_path_group_name = 2131755362;
			
			// aapt resource value: 0x7f120163
			public const int mtrl_checkbox_button_icon_path_indeterminate = 2131755363;
			
			// aapt resource value: 0x7f120164
			public const int mtrl_checkbox_button_icon_path_name = 2131755364;
			
			// aapt resource value: 0x7f120165
			public const int mtrl_checkbox_button_path_checked = 2131755365;
			
			// aapt resource value: 0x7f120166
			public const int mtrl_checkbox_button_path_group_name = 2131755366;
			
			// aapt resource value: 0x7f120167
			public const int mtrl_checkbox_button_path_name = 2131755367;
			
			// aapt resource value: 0x7f120168
			public const int mtrl_checkbox_button_path_unchecked = 2131755368;
			
			// aapt resource value: 0x7f120169
			public const int mtrl_checkbox_state_description_checked = 2131755369;
			
			// aapt resource value: 0x7f12016a
			public const int mtrl_checkbox_state_description_indeterminate = 2131755370;
			
			// aapt resource value: 0x7f12016b
			public const int mtrl_checkbox_state_description_unchecked = 2131755371;
			
			// aapt resource value: 0x7f12016c
			public const int mtrl_chip_close_icon_content_description = 2131755372;
			
			// aapt resource value: 0x7f12016d
			public const int mtrl_exceed_max_badge_number_content_description = 2131755373;
			
			// aapt resource value: 0x7f12016e
			public const int mtrl_exceed_max_badge_number_suffix = 2131755374;
			
			// aapt resource value: 0x7f12016f
			public const int mtrl_picker_a11y_next_month = 2131755375;
			
			// aapt resource value: 0x7f120170
			public const int mtrl_picker_a11y_prev_month = 2131755376;
			
			// aapt resource value: 0x7f120171
			public const int mtrl_picker_announce_current_selection = 2131755377;
			
			// aapt resource value: 0x7f120172
			public const int mtrl_picker_cancel = 2131755378;
			
			// aapt resource value: 0x7f120173
			public const int mtrl_picker_confirm = 2131755379;
			
			// aapt resource value: 0x7f120174
			public const int mtrl_picker_date_header_selected = 2131755380;
			
			// aapt resource value: 0x7f120175
			public const int mtrl_picker_date_header_title = 2131755381;
			
			// aapt resource value: 0x7f120176
			public const int mtrl_picker_date_header_unselected = 2131755382;
			
			// aapt resource value: 0x7f120177
			public const int mtrl_picker_day_of_week_column_header = 2131755383;
			
			// aapt resource value: 0x7f120178
			public const int mtrl_picker_invalid_format = 2131755384;
			
			// aapt resource value: 0x7f120179
			public const int mtrl_picker_invalid_format_example = 2131755385;
			
			// aapt resource value: 0x7f12017a
			public const int mtrl_picker_invalid_format_use = 2131755386;
			
			// aapt resource value: 0x7f12017b
			public const int mtrl_picker_invalid_range = 2131755387;
			
			// aapt resource value: 0x7f12017c
			public const int mtrl_picker_navigate_to_year_description = 2131755388;
			
			// aapt resource value: 0x7f12017d
			public const int mtrl_picker_out_of_range = 2131755389;
			
			// aapt resource value: 0x7f12017e
			public const int mtrl_picker_range_header_only_end_selected = 2131755390;
			
			// aapt resource value: 0x7f12017f
			public const int mtrl_picker_range_header_only_start_selected = 2131755391;
			
			// aapt resource value: 0x7f120180
			public const int mtrl_picker_range_header_selected = 2131755392;
			
			// aapt resource value: 0x7f120181
			public const int mtrl_picker_range_header_title = 2131755393;
			
			// aapt resource value: 0x7f120182
			public const int mtrl_picker_range_header_unselected = 2131755394;
			
			// aapt resource value: 0x7f120183
			public const int mtrl_picker_save = 2131755395;
			
			// aapt resource value: 0x7f120184
			public const int mtrl_picker_text_input_date_hint = 2131755396;
			
			// aapt resource value: 0x7f120185
			public const int mtrl_picker_text_input_date_range_end_hint = 2131755397;
			
			// aapt resource value: 0x7f120186
			public const int mtrl_picker_text_input_date_range_start_hint = 2131755398;
			
			// aapt resource value: 0x7f120187
			public const int mtrl_picker_text_input_day_abbr = 2131755399;
			
			// aapt resource value: 0x7f120188
			public const int mtrl_picker_text_input_month_abbr = 2131755400;
			
			// aapt resource value: 0x7f120189
			public const int mtrl_picker_text_input_year_abbr = 2131755401;
			
			// aapt resource value: 0x7f12018a
			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131755402;
			
			// aapt resource value: 0x7f12018b
			public const int mtrl_picker_toggle_to_day_selection = 2131755403;
			
			// aapt resource value: 0x7f12018c
			public const int mtrl_picker_toggle_to_text_input_mode = 2131755404;
			
			// aapt resource value: 0x7f12018d
			public const int mtrl_picker_toggle_to_year_selection = 2131755405;
			
			// aapt resource value: 0x7f12018e
			public const int mtrl_switch_thumb_group_name = 2131755406;
			
			// aapt resource value: 0x7f12018f
			public const int mtrl_switch_thumb_path_checked = 2131755407;
			
			// aapt resource value: 0x7f120190
			public const int mtrl_switch_thumb_path_morphing = 2131755408;
			
			// aapt resource value: 0x7f120191
			public const int mtrl_switch_thumb_path_name = 2131755409;
			
			// aapt resource value: 0x7f120192
			public const int mtrl_switch_thumb_path_pressed = 2131755410;
			
			// aapt resource value: 0x7f120193
			public const int mtrl_switch_thumb_path_unchecked = 2131755411;
			
			// aapt resource value: 0x7f120194
			public const int mtrl_switch_track_decoration_path = 2131755412;
			
			// aapt resource value: 0x7f120195
			public const int mtrl_switch_track_path = 2131755413;
			
			// aapt resource value: 0x7f120196
			public const int mtrl_timepicker_cancel = 2131755414;
			
			// aapt resource value: 0x7f120197
			public const int mtrl_timepicker_confirm = 2131755415;
			
			// aapt resource value: 0x7f03009d
			public const int NewBarcodesbooked = 2130903197;
			
			// aapt resource value: 0x7f03009e
			public const int newregistration = 2130903198;
			
			// aapt resource value: 0x7f03009f
			public const int no = 2130903199;
			
			// aapt resource value: 0x7f0300a1
			public const int NoConnectiontoDatabase = 2130903201;
			
			// aapt resource value: 0x7f0300a2
			public const int NoConnectiontoDatabase2 = 2130903202;
			
			// aapt resource value: 0x7f0300a3
			public const int NoConnectiontoDatabase3 = 2130903203;
			
			// aapt resource value: 0x7f0300a4
			public const int NoDatabaseFile = 2130903204;
			
			// aapt resource value: 0x7f0300a5
			public const int NoDatabaseExpedited = 2130903205;
			
			// aapt resource value: 0x7f0300a6
			public const int Noentryforbooking = 2130903206;
			
			// aapt resource value: 0x7f0300a7
			public const int NoDatabase = 2130903207;
			
			// aapt resource value: 0x7f0300a8
			public const int NOServerconnection = 2130903208;
			
			// aapt resource value: 0x7f0300a9
			public const int notfound = 2130903209;
			
			// aapt resource value: 0x7f0300aa
			public const int notposted = 2130903210;
			
			// aapt resource value: 0x7f0300a0
			public const int No_WebserviceURL = 2130903200;
			
			// aapt resource value: 0x7f0300ab
			public const int OK = 2130903211;
			
			// aapt resource value: 0x7f0300ac
			public const int OpenConnectiontoDatabase = 2130903212;
			
			// aapt resource value: 0x7f0300ad
			public const int OpenConnectiontoDatabase2 = 2130903213;
			
			// aapt resource value: 0x7f0300ae
			public const int OpenConnectiontoDatabase3 = 2130903214;
			
			// aapt resource value: 0x7f120198
			public const int password_toggle_content_description = 2131755416;
			
			// aapt resource value: 0x7f120199
			public const int path_password_eye = 2131755417;
			
			// aapt resource value: 0x7f12019a
			public const int path_password_eye_mask_strike_through = 2131755418;
			
			// aapt resource value: 0x7f12019b
			public const int path_password_eye_mask_visible = 2131755419;
			
			// aapt resource value: 0x7f12019c
			public const int path_password_strike_through = 2131755420;
			
			// aapt resource value: 0x7f0300af
			public const int permission = 2130903215;
			
			// aapt resource value: 0x7f0300b0
			public const int postet = 2130903216;
			
			// aapt resource value: 0x7f0300b1
			public const int Program_Production_Version = 2130903217;
			
			// aapt resource value: 0x7f0300b2
			public const int registrationtransferagain = 2130903218;
			
			// aapt resource value: 0x7f12009e
			public const int SaveAEAnzNeg = 2131755166;
			
			// aapt resource value: 0x7f12009f
			public const int SaveAEAnzPA = 2131755167;
			
			// aapt resource value: 0x7f1200a9
			public const int SaveAeArt = 2131755177;
			
			// aapt resource value: 0x7f1200a0
			public const int SaveAEDatum = 2131755168;
			
			// aapt resource value: 0x7f1200a1
			public const int SaveAEDotDot = 2131755169;
			
			// aapt resource value: 0x7f1200a2
			public const int SaveAEPWMessage = 2131755170;
			
			// aapt resource value: 0x7f1200a3
			public const int SaveAEPWMessage2 = 2131755171;
			
			// aapt resource value: 0x7f1200a4
			public const int SaveAEPWTitle = 2131755172;
			
			// aapt resource value: 0x7f1200a5
			public const int SaveAESaveAs = 2131755173;
			
			// aapt resource value: 0x7f1200a6
			public const int SaveAESaveFor = 2131755174;
			
			// aapt resource value: 0x7f1200a7
			public const int SaveAESaveKST = 2131755175;
			
			// aapt resource value: 0x7f1200a8
			public const int SaveAEvonKst = 2131755176;
			
			// aapt resource value: 0x7f0300b3
			public const int SaveTitle = 2130903219;
			
			// aapt resource value: 0x7f0300b4
			public const int Scanfehler = 2130903220;
			
			// aapt resource value: 0x7f0300b5
			public const int Scannerfreigabefehler = 2130903221;
			
			// aapt resource value: 0x7f0300b6
			public const int ScannerStartfehler = 2130903222;
			
			// aapt resource value: 0x7f1200aa
			public const int SearchQueryHint = 2131755178;
			
			// aapt resource value: 0x7f12019d
			public const int search_menu_title = 2131755421;
			
			// aapt resource value: 0x7f0300b7
			public const int seconds = 2130903223;
			
			// aapt resource value: 0x7f0300b8
			public const int SetChanged = 2130903224;
			
			// aapt resource value: 0x7f0300b9
			public const int SetconnectionExceptioncantopenDBF = 2130903225;
			
			// aapt resource value: 0x7f12019e
			public const int settings = 2131755422;
			
			// aapt resource value: 0x7f1200ab
			public const int Settings2AlertAbbrechen = 2131755179;
			
			// aapt resource value: 0x7f1200ac
			public const int Settings2AlertOK = 2131755180;
			
			// aapt resource value: 0x7f1200ad
			public const int Settings2AnzMArt = 2131755181;
			
			// aapt resource value: 0x7f1200ae
			public const int Settings2Einheit = 2131755182;
			
			// aapt resource value: 0x7f1200af
			public const int Settings2GLN = 2131755183;
			
			// aapt resource value: 0x7f1200b0
			public const int Settings2Grenzwert = 2131755184;
			
			// aapt resource value: 0x7f1200b1
			public const int Settings2HHName = 2131755185;
			
			// aapt resource value: 0x7f1200b2
			public const int Settings2HHName_Hint = 2131755186;
			
			// aapt resource value: 0x7f1200b4
			public const int Settings2Kamera = 2131755188;
			
			// aapt resource value: 0x7f1200b5
			public const int Settings2KameraCScan = 2131755189;
			
			// aapt resource value: 0x7f1200b3
			public const int Settings2KST = 2131755187;
			
			// aapt resource value: 0x7f1200b6
			public const int Settings2LogLog = 2131755190;
			
			// aapt resource value: 0x7f1200b7
			public const int Settings2LogWS = 2131755191;
			
			// aapt resource value: 0x7f1200b8
			public const int Settings2Menu_KOSTAEBACKUP = 2131755192;
			
			// aapt resource value: 0x7f1200b9
			public const int Settings2Menu_KOSTAEMAILDB = 2131755193;
			
			// aapt resource value: 0x7f1200ba
			public const int Settings2Menu_KOSTAEMAILDBTOAST = 2131755194;
			
			// aapt resource value: 0x7f1200bb
			public const int Settings2Menu_KOSTAEMAILDB_CANCEL = 2131755195;
			
			// aapt resource value: 0x7f1200bc
			public const int Settings2Menu_KOSTAEMAILDB_HINT = 2131755196;
			
			// aapt resource value: 0x7f1200bd
			public const int Settings2Menu_KOSTAEMAILDB_OK = 2131755197;
			
			// aapt resource value: 0x7f1200be
			public const int Settings2Menu_KOSTAEMAILDB_TITLE = 2131755198;
			
			// aapt resource value: 0x7f1200bf
			public const int Settings2Menu_KOSTAERESET = 2131755199;
			
			// aapt resource value: 0x7f1200c0
			public const int Settings2Menu_KOSTAERESTORE = 2131755200;
			
			// aapt resource value: 0x7f1200c1
			public const int Settings2Menu_Save = 2131755201;
			
			// aapt resource value: 0x7f1200c2
			public const int Settings2Reset1 = 2131755202;
			
			// aapt resource value: 0x7f1200c3
			public const int Settings2Reset2 = 2131755203;
			
			// aapt resource value: 0x7f1200c4
			public const int Settings2ResetDB = 2131755204;
			
			// aapt resource value: 0x7f1200ca
			public const int Settings2tab1_text = 2131755210;
			
			// aapt resource value: 0x7f1200cb
			public const int Settings2tab2_text = 2131755211;
			
			// aapt resource value: 0x7f1200c8
			public const int Settings2Wartung = 2131755208;
			
			// aapt resource value: 0x7f1200c9
			public const int Settings2WartungKill = 2131755209;
			
			// aapt resource value: 0x7f1200c5
			public const int Settings2WS = 2131755205;
			
			// aapt resource value: 0x7f1200c6
			public const int Settings2WSSofort = 2131755206;
			
			// aapt resource value: 0x7f1200c7
			public const int Settings2WSZertError = 2131755207;
			
			// aapt resource value: 0x7f1200cc
			public const int SettingsWEB = 2131755212;
			
			// aapt resource value: 0x7f1200cd
			public const int SettingsWSBC = 2131755213;
			
			// aapt resource value: 0x7f1200ce
			public const int SettingsWSBC_Hint = 2131755214;
			
			// aapt resource value: 0x7f1200cf
			public const int SettingsWSPass = 2131755215;
			
			// aapt resource value: 0x7f1200d0
			public const int SettingsWSPass_Hint = 2131755216;
			
			// aapt resource value: 0x7f1200d1
			public const int SettingsWSURL = 2131755217;
			
			// aapt resource value: 0x7f1200d2
			public const int SettingsWSURL_Hint = 2131755218;
			
			// aapt resource value: 0x7f1200d3
			public const int SettingsWSUser = 2131755219;
			
			// aapt resource value: 0x7f1200d4
			public const int SettingsWSUser_Hint = 2131755220;
			
			// aapt resource value: 0x7f0300bb
			public const int StatusNAng = 2130903227;
			
			// aapt resource value: 0x7f0300bc
			public const int StatusUeb = 2130903228;
			
			// aapt resource value: 0x7f12019f
			public const int status_bar_notification_info_overflow = 2131755423;
			
			// aapt resource value: 0x7f0300bd
			public const int syncFAIL1 = 2130903229;
			
			// aapt resource value: 0x7f0300be
			public const int Taskcorrectiondelete = 2130903230;
			
			// aapt resource value: 0x7f0300bf
			public const int tasktransactionis = 2130903231;
			
			// aapt resource value: 0x7f0300c0
			public const int TEXT_NO = 2130903232;
			
			// aapt resource value: 0x7f0300c1
			public const int TEXT_YES = 2130903233;
			
			// aapt resource value: 0x7f0300c2
			public const int Transfer = 2130903234;
			
			// aapt resource value: 0x7f1200d5
			public const int TxtBarcodeListe = 2131755221;
			
			// aapt resource value: 0x7f1200d6
			public const int TxtBestellung = 2131755222;
			
			// aapt resource value: 0x7f1200d7
			public const int TxtDatabase = 2131755223;
			
			// aapt resource value: 0x7f1200d8
			public const int TxtEntriesKilled = 2131755224;
			
			// aapt resource value: 0x7f1200d9
			public const int TxtEntryKilled = 2131755225;
			
			// aapt resource value: 0x7f1200da
			public const int TxtErfassungContinued = 2131755226;
			
			// aapt resource value: 0x7f1200db
			public const int TxtErfassungKilled = 2131755227;
			
			// aapt resource value: 0x7f1200dc
			public const int TxtErfassungKilledAll = 2131755228;
			
			// aapt resource value: 0x7f1200dd
			public const int TxtErfassungTransferAgain = 2131755229;
			
			// aapt resource value: 0x7f1200de
			public const int TxtErrorBC1 = 2131755230;
			
			// aapt resource value: 0x7f1200df
			public const int TxtErrorBCNN = 2131755231;
			
			// aapt resource value: 0x7f1200e0
			public const int TxtErrorDB1 = 2131755232;
			
			// aapt resource value: 0x7f1200e1
			public const int TxtErrorDB2 = 2131755233;
			
			// aapt resource value: 0x7f1200e2
			public const int TxtErrorDB3 = 2131755234;
			
			// aapt resource value: 0x7f1200e3
			public const int TxtErrorDB4 = 2131755235;
			
			// aapt resource value: 0x7f1200e4
			public const int TxtErrorDB5 = 2131755236;
			
			// aapt resource value: 0x7f1200e5
			public const int TxtErrorDB6 = 2131755237;
			
			// aapt resource value: 0x7f1200e6
			public const int TxtErrorDbOpen = 2131755238;
			
			// aapt resource value: 0x7f1200e7
			public const int TxtErrorSendMail = 2131755239;
			
			// aapt resource value: 0x7f1200e8
			public const int TxtGespeichertAm = 2131755240;
			
			// aapt resource value: 0x7f1200e9
			public const int TxtInventur = 2131755241;
			
			// aapt resource value: 0x7f1200ea
			public const int TxtLogKilled = 2131755242;
			
			// aapt resource value: 0x7f1200eb
			public const int TxtMailBody = 2131755243;
			
			// aapt resource value: 0x7f1200ec
			public const int TxtMailSubject = 2131755244;
			
			// aapt resource value: 0x7f1200ed
			public const int TxtNotFound = 2131755245;
			
			// aapt resource value: 0x7f1200ee
			public const int TxtPERS = 2131755246;
			
			// aapt resource value: 0x7f1200ef
			public const int TxtPFL = 2131755247;
			
			// aapt resource value: 0x7f1200f0
			public const int TxtSettingsSaved = 2131755248;
			
			// aapt resource value: 0x7f1200f1
			public const int TxtSettingsSavedOld = 2131755249;
			
			// aapt resource value: 0x7f1200f2
			public const int TxtStdDauer = 2131755250;
			
			// aapt resource value: 0x7f1200f3
			public const int TxtStdSec = 2131755251;
			
			// aapt resource value: 0x7f1200f4
			public const int TxtSyncBC = 2131755252;
			
			// aapt resource value: 0x7f1200f5
			public const int TxtUebertragenAm = 2131755253;
			
			// aapt resource value: 0x7f1200f6
			public const int TxtUnbekannt = 2131755254;
			
			// aapt resource value: 0x7f120102
			public const int TxtWarenbewegung = 2131755266;
			
			// aapt resource value: 0x7f120103
			public const int TxtWareneingang = 2131755267;
			
			// aapt resource value: 0x7f1200f7
			public const int TxtWSAELeer = 2131755255;
			
			// aapt resource value: 0x7f1200f8
			public const int TxtWSAENOK = 2131755256;
			
			// aapt resource value: 0x7f1200f9
			public const int TxtWSAEOK = 2131755257;
			
			// aapt resource value: 0x7f1200fa
			public const int TxtWSAESaved = 2131755258;
			
			// aapt resource value: 0x7f1200fb
			public const int TxtWSBC = 2131755259;
			
			// aapt resource value: 0x7f1200fc
			public const int TxtWSBCk = 2131755260;
			
			// aapt resource value: 0x7f1200fd
			public const int TxtWSError997 = 2131755261;
			
			// aapt resource value: 0x7f1200fe
			public const int TxtWSError998 = 2131755262;
			
			// aapt resource value: 0x7f1200ff
			public const int TxtWSError999 = 2131755263;
			
			// aapt resource value: 0x7f120100
			public const int TxtWSErrorEID = 2131755264;
			
			// aapt resource value: 0x7f120101
			public const int TxtWSErrorNF = 2131755265;
			
			// aapt resource value: 0x7f0300c4
			public const int ueberschBest = 2130903236;
			
			// aapt resource value: 0x7f0300c5
			public const int ueberschInventur = 2130903237;
			
			// aapt resource value: 0x7f0300c6
			public const int ueberschNeu = 2130903238;
			
			// aapt resource value: 0x7f0300c7
			public const int ueberschPers = 2130903239;
			
			// aapt resource value: 0x7f0300c8
			public const int ueberschPflWEG = 2130903240;
			
			// aapt resource value: 0x7f0300c9
			public const int ueberschSLWB = 2130903241;
			
			// aapt resource value: 0x7f0300ca
			public const int ueberschWEG = 2130903242;
			
			// aapt resource value: 0x7f0300cb
			public const int uebertragAm = 2130903243;
			
			// aapt resource value: 0x7f0300cc
			public const int update = 2130903244;
			
			// aapt resource value: 0x7f0300cd
			public const int update1 = 2130903245;
			
			// aapt resource value: 0x7f0300ce
			public const int update2 = 2130903246;
			
			// aapt resource value: 0x7f0300cf
			public const int update3 = 2130903247;
			
			// aapt resource value: 0x7f0300d0
			public const int update4 = 2130903248;
			
			// aapt resource value: 0x7f0300d1
			public const int update5 = 2130903249;
			
			// aapt resource value: 0x7f0300d2
			public const int updateCANCEL = 2130903250;
			
			// aapt resource value: 0x7f0300d3
			public const int updateDOWNLOAD = 2130903251;
			
			// aapt resource value: 0x7f0300d4
			public const int updateOK = 2130903252;
			
			// aapt resource value: 0x7f0300d5
			public const int updateWARNING = 2130903253;
			
			// aapt resource value: 0x7f120104
			public const int UserKSTNotOK = 2131755268;
			
			// aapt resource value: 0x7f120105
			public const int UserKSTOK = 2131755269;
			
			// aapt resource value: 0x7f0300d6
			public const int usernameInEinstellungen = 2130903254;
			
			// aapt resource value: 0x7f120106
			public const int VerlaufAlertKillAll = 2131755270;
			
			// aapt resource value: 0x7f120107
			public const int VerlaufAlertTitle = 2131755271;
			
			// aapt resource value: 0x7f12010a
			public const int VerlaufbtnSwitch1 = 2131755274;
			
			// aapt resource value: 0x7f12010b
			public const int VerlaufbtnSwitch2 = 2131755275;
			
			// aapt resource value: 0x7f120108
			public const int VerlaufHint1 = 2131755272;
			
			// aapt resource value: 0x7f120109
			public const int VerlaufTxtInfo = 2131755273;
			
			// aapt resource value: 0x7f0300d7
			public const int VorGeschLock = 2130903255;
			
			// aapt resource value: 0x7f0300d8
			public const int warning = 2130903256;
			
			// aapt resource value: 0x7f0300d9
			public const int WarnungBuDatum = 2130903257;
			
			// aapt resource value: 0x7f0300da
			public const int WarnungBuDatum2 = 2130903258;
			
			// aapt resource value: 0x7f0300db
			public const int WebPassWS = 2130903259;
			
			// aapt resource value: 0x7f0300dc
			public const int WebUrlWS = 2130903260;
			
			// aapt resource value: 0x7f0300dd
			public const int WebUserWS = 2130903261;
			
			// aapt resource value: 0x7f0300de
			public const int yes = 2130903262;
			
			// aapt resource value: 0x7f0300df
			public const int ZebraScannerNotActive = 2130903263;
			
			// aapt resource value: 0x7f0300e0
			public const int ZebraScannerNotInit = 2130903264;
			
			// aapt resource value: 0x7f0300e1
			public const int ZScannerBereit = 2130903265;
			
			// aapt resource value: 0x7f0300e2
			public const int ZScannerBereit2 = 2130903266;
			
			// aapt resource value: 0x7f0300e3
			public const int ZScannerFehler = 2130903267;
			
			// aapt resource value: 0x7f0300e4
			public const int ZScannerInaktiv = 2130903268;
			
			// aapt resource value: 0x7f0300e5
			public const int ZScannerLiest = 2130903269;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
