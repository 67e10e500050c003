#pragma warning disable 1591

namespace ZennoNor {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "13.2.1.111")]
	public partial class Resource {

		public partial class Attribute {

			static Attribute () {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Attribute () {}
		}

		public partial class Boolean {

			// aapt resource value: 0x7f040000
			public const int abc_action_bar_embed_tabs = 2130968576;

			// aapt resource value: 0x7f040001
			public const int abc_config_actionMenuItemAllCaps = 2130968577;

			// aapt resource value: 0x7f040002
			public const int mtrl_btn_textappearance_all_caps = 2130968578;
			
			static Boolean () {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Boolean () {}
		}

		public partial class Id {

			// aapt resource value: 0x7f050008
			public const int barcode_eka_Barcode = 2131034120;

			// aapt resource value: 0x7f050007
			public const int barcode_eka_EKA = 2131034119;

			// aapt resource value: 0x7f05000a
			public const int BCList = 2131034122;

			// aapt resource value: 0x7f050009
			public const int BCSearch = 2131034121;

			// aapt resource value: 0x7f050048
			public const int BCURL = 2131034184;

			// aapt resource value: 0x7f05003c
			public const int btnEditDatum = 2131034172;

			// aapt resource value: 0x7f050001
			public const int btnKameraScan = 2131034113;

			// aapt resource value: 0x7f050014
			public const int btnKill = 2131034132;

			// aapt resource value: 0x7f05004d
			public const int btnSave = 2131034189;

			// aapt resource value: 0x7f05003f
			public const int btnSaveBST = 2131034175;

			// aapt resource value: 0x7f05003e
			public const int btnSaveINV = 2131034174;

			// aapt resource value: 0x7f050026
			public const int btnSavenAE = 2131034150;

			// aapt resource value: 0x7f050042
			public const int btnSavePERS = 2131034178;

			// aapt resource value: 0x7f050040
			public const int btnSaveSLWB = 2131034176;

			// aapt resource value: 0x7f050041
			public const int btnSaveWEG = 2131034177;

			// aapt resource value: 0x7f050013
			public const int btnSpeichern = 2131034131;

			// aapt resource value: 0x7f050002
			public const int btnStatus1 = 2131034114;

			// aapt resource value: 0x7f050003
			public const int btnStatus2 = 2131034115;

			// aapt resource value: 0x7f050004
			public const int btnStatus3 = 2131034116;

			// aapt resource value: 0x7f050005
			public const int btnStatus4 = 2131034117;

			// aapt resource value: 0x7f05005f
			public const int btnSwitch = 2131034207;

			// aapt resource value: 0x7f050056
			public const int chkContScan = 2131034198;

			// aapt resource value: 0x7f050055
			public const int chkEinheit = 2131034197;

			// aapt resource value: 0x7f050054
			public const int chkLOG = 2131034196;

			// aapt resource value: 0x7f050051
			public const int chkScanner = 2131034193;

			// aapt resource value: 0x7f050057
			public const int chkWartungKill = 2131034199;

			// aapt resource value: 0x7f050053
			public const int chkWEB = 2131034195;

			// aapt resource value: 0x7f050052
			public const int chkZertError = 2131034194;

			// aapt resource value: 0x7f05000b
			public const int EditAEToolbar = 2131034123;

			// aapt resource value: 0x7f05003a
			public const int editBemerkung = 2131034170;

			// aapt resource value: 0x7f050022
			public const int editViewMengeEKEH = 2131034146;

			// aapt resource value: 0x7f050024
			public const int editViewMengeREZEH = 2131034148;

			// aapt resource value: 0x7f050015
			public const int ErfassungenToolbar = 2131034133;

			// aapt resource value: 0x7f050019
			public const int erfassungen_list_art = 2131034137;

			// aapt resource value: 0x7f05001b
			public const int erfassungen_list_bemerkung = 2131034139;

			// aapt resource value: 0x7f05001c
			public const int erfassungen_list_datum = 2131034140;

			// aapt resource value: 0x7f05001a
			public const int erfassungen_list_kostenstelle = 2131034138;

			// aapt resource value: 0x7f050018
			public const int erfassungen_list_table4color = 2131034136;

			// aapt resource value: 0x7f05001d
			public const int erfassungen_list_uebertragen = 2131034141;

			// aapt resource value: 0x7f050058
			public const int fldGrenzwert = 2131034200;

			// aapt resource value: 0x7f05004f
			public const int fldhhName = 2131034191;

			// aapt resource value: 0x7f050047
			public const int lblBC = 2131034183;

			// aapt resource value: 0x7f05004b
			public const int lblPass = 2131034187;

			// aapt resource value: 0x7f050049
			public const int lblUser = 2131034185;

			// aapt resource value: 0x7f050045
			public const int lblWS = 2131034181;

			// aapt resource value: 0x7f050044
			public const int listSTD = 2131034180;

			// aapt resource value: 0x7f050028
			public const int listViewKST = 2131034152;

			// aapt resource value: 0x7f050017
			public const int LVErfassungen = 2131034135;

			// aapt resource value: 0x7f050006
			public const int lvLog = 2131034118;

			// aapt resource value: 0x7f050060
			public const int LVVerlauf = 2131034208;

			// aapt resource value: 0x7f05002d
			public const int menuKeyBACKUP = 2131034157;

			// aapt resource value: 0x7f050029
			public const int menuKeyDELETE = 2131034153;

			// aapt resource value: 0x7f05002c
			public const int menuKeyMAIL = 2131034156;

			// aapt resource value: 0x7f05002b
			public const int menuKeyRESET = 2131034155;

			// aapt resource value: 0x7f05002e
			public const int menuKeyRESTORE = 2131034158;

			// aapt resource value: 0x7f05002a
			public const int menuKeySAVE = 2131034154;

			// aapt resource value: 0x7f050063
			public const int menu_auszaehlung = 2131034211;

			// aapt resource value: 0x7f050065
			public const int menu_continue = 2131034213;

			// aapt resource value: 0x7f050064
			public const int menu_ditchErfass = 2131034212;

			// aapt resource value: 0x7f050061
			public const int menu_ErfDelete = 2131034209;

			// aapt resource value: 0x7f050062
			public const int menu_quit = 2131034210;

			// aapt resource value: 0x7f050066
			public const int menu_transfer = 2131034214;

			// aapt resource value: 0x7f050067
			public const int mm_Artikelliste = 2131034215;

			// aapt resource value: 0x7f05006d
			public const int mm_AutoIncrement = 2131034221;

			// aapt resource value: 0x7f05006c
			public const int mm_Booking = 2131034220;

			// aapt resource value: 0x7f05006a
			public const int mm_CloudBooking = 2131034218;

			// aapt resource value: 0x7f050068
			public const int mm_Continue = 2131034216;

			// aapt resource value: 0x7f05006f
			public const int mm_LoeschLog = 2131034223;

			// aapt resource value: 0x7f05006e
			public const int mm_Settings = 2131034222;

			// aapt resource value: 0x7f05006b
			public const int mm_ShowLog = 2131034219;

			// aapt resource value: 0x7f050069
			public const int mm_STDAbgleich = 2131034217;

			// aapt resource value: 0x7f050071
			public const int mm_Update = 2131034225;

			// aapt resource value: 0x7f050070
			public const int mm_ZebraScannerNeuStart = 2131034224;

			// aapt resource value: 0x7f05000f
			public const int numEKEH = 2131034127;

			// aapt resource value: 0x7f050011
			public const int numREZEH = 2131034129;

			// aapt resource value: 0x7f05001e
			public const int prompt = 2131034142;

			// aapt resource value: 0x7f050039
			public const int searchKstAE = 2131034169;

			// aapt resource value: 0x7f050043
			public const int searchSTD = 2131034179;

			// aapt resource value: 0x7f050027
			public const int searchView1 = 2131034151;

			// aapt resource value: 0x7f05004e
			public const int SettingsToolbar = 2131034190;

			// aapt resource value: 0x7f050038
			public const int spinKostenstelle = 2131034168;

			// aapt resource value: 0x7f050050
			public const int spinKSTGLNAktion = 2131034192;

			// aapt resource value: 0x7f05000d
			public const int TextAltBez = 2131034125;

			// aapt resource value: 0x7f050012
			public const int TextDebug = 2131034130;

			// aapt resource value: 0x7f05000c
			public const int TextEKA = 2131034124;

			// aapt resource value: 0x7f05000e
			public const int TextEKEH = 2131034126;

			// aapt resource value: 0x7f050010
			public const int TextREZEH = 2131034128;

			// aapt resource value: 0x7f05001f
			public const int textView1 = 2131034143;

			// aapt resource value: 0x7f050020
			public const int textView12 = 2131034144;

			// aapt resource value: 0x7f050021
			public const int textView4 = 2131034145;

			// aapt resource value: 0x7f050023
			public const int textView6 = 2131034147;

			// aapt resource value: 0x7f050025
			public const int textViewDebug = 2131034149;

			// aapt resource value: 0x7f050030
			public const int textViewKosBe = 2131034160;

			// aapt resource value: 0x7f05002f
			public const int textViewKosKst = 2131034159;

			// aapt resource value: 0x7f050035
			public const int textViewKStkg = 2131034165;

			// aapt resource value: 0x7f050037
			public const int textViewKStkg2 = 2131034167;

			// aapt resource value: 0x7f050033
			public const int textViewKSTUN = 2131034163;

			// aapt resource value: 0x7f050034
			public const int textViewKUVK = 2131034164;

			// aapt resource value: 0x7f050036
			public const int textViewKUVK2 = 2131034166;

			// aapt resource value: 0x7f050032
			public const int textViewVlTyp = 2131034162;

			// aapt resource value: 0x7f050000
			public const int toolbar = 2131034112;

			// aapt resource value: 0x7f05005a
			public const int txtBCode = 2131034202;

			// aapt resource value: 0x7f05003d
			public const int txtCount = 2131034173;

			// aapt resource value: 0x7f05003b
			public const int txtDatum = 2131034171;

			// aapt resource value: 0x7f050031
			public const int txtListTxt = 2131034161;

			// aapt resource value: 0x7f05005c
			public const int txtPASS = 2131034204;

			// aapt resource value: 0x7f050016
			public const int txtTitelE = 2131034134;

			// aapt resource value: 0x7f050059
			public const int txtURL = 2131034201;

			// aapt resource value: 0x7f05005b
			public const int txtUSER = 2131034203;

			// aapt resource value: 0x7f05005e
			public const int txtVerlaufInfo = 2131034206;

			// aapt resource value: 0x7f05005d
			public const int VerlaufToolbar = 2131034205;

			// aapt resource value: 0x7f05004c
			public const int WSPass = 2131034188;

			// aapt resource value: 0x7f050046
			public const int WSURL = 2131034182;

			// aapt resource value: 0x7f05004a
			public const int WSUser = 2131034186;

			static Id () {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Id () {}
		}

		public partial class Layout {

			// aapt resource value: 0x7f020000
			public const int activity_main = 2130837504;

			// aapt resource value: 0x7f020002
			public const int BarcodeListe = 2130837506;

			// aapt resource value: 0x7f020001
			public const int barcode_eka = 2130837505;

			// aapt resource value: 0x7f020003
			public const int EditAE = 2130837507;

			// aapt resource value: 0x7f020004
			public const int Erfassungen = 2130837508;

			// aapt resource value: 0x7f020005
			public const int erfassungen_list = 2130837509;

			// aapt resource value: 0x7f020006
			public const int fragmentcustommessageexception = 2130837510;

			// aapt resource value: 0x7f020007
			public const int InputAEView = 2130837511;

			// aapt resource value: 0x7f020008
			public const int Kostenstellen = 2130837512;

			// aapt resource value: 0x7f020009
			public const int Menu = 2130837513;

			// aapt resource value: 0x7f02000a
			public const int MenuSettings = 2130837514;

			// aapt resource value: 0x7f02000b
			public const int rowlistkostenstellen = 2130837515;

			// aapt resource value: 0x7f02000c
			public const int rowloglv = 2130837516;

			// aapt resource value: 0x7f02000d
			public const int rowverlaufeklv = 2130837517;

			// aapt resource value: 0x7f02000e
			public const int SaveAE = 2130837518;

			// aapt resource value: 0x7f02000f
			public const int SearchSTD = 2130837519;

			// aapt resource value: 0x7f020010
			public const int Settings = 2130837520;

			// aapt resource value: 0x7f020011
			public const int Settings2 = 2130837521;

			// aapt resource value: 0x7f020012
			public const int support_simple_spinner_dropdown_item = 2130837522;

			// aapt resource value: 0x7f020013
			public const int Verlauf = 2130837523;

			static Layout () {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Layout () {}
		}

		public partial class Menu {

			// aapt resource value: 0x7f040000
			public const int ActionErfassungmenu = 2130968576;

			// aapt resource value: 0x7f040001
			public const int actionmenu = 2130968577;

			// aapt resource value: 0x7f040002
			public const int ErfListeActionmenu = 2130968578;

			// aapt resource value: 0x7f040003
			public const int menu_main = 2130968579;

			static Menu () {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Menu () {}
		}
	}
}
#pragma warning restore 1591
