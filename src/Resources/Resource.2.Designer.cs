#pragma warning disable 1591

namespace LMZa {
    public partial class Resource {
        
        public class Id {
            
            // aapt resource value: 0x7f090078
            public const int action0 = 2131361912;
            
            // aapt resource value: 0x7f09008a
            public const int actions = 2131361930;
            
            // aapt resource value: 0x7f090079
            public const int action_bar = 2131361913;
            
            // aapt resource value: 0x7f09007a
            public const int action_bar_activity_content = 2131361914;
            
            // aapt resource value: 0x7f09007b
            public const int action_bar_container = 2131361915;
            
            // aapt resource value: 0x7f09007c
            public const int action_bar_root = 2131361916;
            
            // aapt resource value: 0x7f09007d
            public const int action_bar_spinner = 2131361917;
            
            // aapt resource value: 0x7f09007e
            public const int action_bar_subtitle = 2131361918;
            
            // aapt resource value: 0x7f09007f
            public const int action_bar_title = 2131361919;
            
            // aapt resource value: 0x7f090080
            public const int action_container = 2131361920;
            
            // aapt resource value: 0x7f090081
            public const int action_context_bar = 2131361921;
            
            // aapt resource value: 0x7f090082
            public const int action_divider = 2131361922;
            
            // aapt resource value: 0x7f090083
            public const int action_image = 2131361923;
            
            // aapt resource value: 0x7f090084
            public const int action_menu_divider = 2131361924;
            
            // aapt resource value: 0x7f090085
            public const int action_menu_presenter = 2131361925;
            
            // aapt resource value: 0x7f090086
            public const int action_mode_bar = 2131361926;
            
            // aapt resource value: 0x7f090087
            public const int action_mode_bar_stub = 2131361927;
            
            // aapt resource value: 0x7f090088
            public const int action_mode_close_button = 2131361928;
            
            // aapt resource value: 0x7f090089
            public const int action_text = 2131361929;
            
            // aapt resource value: 0x7f09008b
            public const int activity_chooser_view_content = 2131361931;
            
            // aapt resource value: 0x7f09008d
            public const int add = 2131361933;
            
            // aapt resource value: 0x7f09008c
            public const int adView = 2131361932;
            
            // aapt resource value: 0x7f09008e
            public const int alertTitle = 2131361934;
            
            // aapt resource value: 0x7f09008f
            public const int all = 2131361935;
            
            // aapt resource value: 0x7f090001
            public const int AllAlbumSpinner = 2131361793;
            
            // aapt resource value: 0x7f090002
            public const int AllArtistSpinner = 2131361794;
            
            // aapt resource value: 0x7f090003
            public const int AllGenreSpinner = 2131361795;
            
            // aapt resource value: 0x7f090000
            public const int ALT = 2131361792;
            
            // aapt resource value: 0x7f090090
            public const int always = 2131361936;
            
            // aapt resource value: 0x7f090004
            public const int Area = 2131361796;
            
            // aapt resource value: 0x7f090005
            public const int Area2 = 2131361797;
            
            // aapt resource value: 0x7f090091
            public const int areaBattery = 2131361937;
            
            // aapt resource value: 0x7f090092
            public const int areaQueue = 2131361938;
            
            // aapt resource value: 0x7f090093
            public const int areaSpeAna = 2131361939;
            
            // aapt resource value: 0x7f090094
            public const int areaVisualizer = 2131361940;
            
            // aapt resource value: 0x7f090095
            public const int areaVolume = 2131361941;
            
            // aapt resource value: 0x7f090096
            public const int @async = 2131361942;
            
            // aapt resource value: 0x7f090097
            public const int auto = 2131361943;
            
            // aapt resource value: 0x7f090098
            public const int basic = 2131361944;
            
            // aapt resource value: 0x7f090099
            public const int beginning = 2131361945;
            
            // aapt resource value: 0x7f09009a
            public const int blocking = 2131361946;
            
            // aapt resource value: 0x7f09009b
            public const int body = 2131361947;
            
            // aapt resource value: 0x7f09009c
            public const int bottom = 2131361948;
            
            // aapt resource value: 0x7f09009d
            public const int btn0 = 2131361949;
            
            // aapt resource value: 0x7f09009e
            public const int btn1 = 2131361950;
            
            // aapt resource value: 0x7f09009f
            public const int btn2 = 2131361951;
            
            // aapt resource value: 0x7f0900a0
            public const int btn3 = 2131361952;
            
            // aapt resource value: 0x7f0900a1
            public const int btn4 = 2131361953;
            
            // aapt resource value: 0x7f0900a2
            public const int btn5 = 2131361954;
            
            // aapt resource value: 0x7f0900a3
            public const int btn6 = 2131361955;
            
            // aapt resource value: 0x7f0900a4
            public const int btn7 = 2131361956;
            
            // aapt resource value: 0x7f0900a5
            public const int btn8 = 2131361957;
            
            // aapt resource value: 0x7f0900a6
            public const int btn9 = 2131361958;
            
            // aapt resource value: 0x7f0900a7
            public const int btnA = 2131361959;
            
            // aapt resource value: 0x7f0900a8
            public const int btnAllShuffle = 2131361960;
            
            // aapt resource value: 0x7f0900a9
            public const int btnB = 2131361961;
            
            // aapt resource value: 0x7f0900aa
            public const int btnBS = 2131361962;
            
            // aapt resource value: 0x7f0900ab
            public const int btnBtoP = 2131361963;
            
            // aapt resource value: 0x7f0900ac
            public const int btnBtoPall = 2131361964;
            
            // aapt resource value: 0x7f0900ad
            public const int btnC = 2131361965;
            
            // aapt resource value: 0x7f090006
            public const int BtnClearCache = 2131361798;
            
            // aapt resource value: 0x7f0900ae
            public const int btnClose = 2131361966;
            
            // aapt resource value: 0x7f0900af
            public const int btnColorExport = 2131361967;
            
            // aapt resource value: 0x7f0900b0
            public const int btnColorImport = 2131361968;
            
            // aapt resource value: 0x7f0900b1
            public const int btnColorPatternAdd = 2131361969;
            
            // aapt resource value: 0x7f0900b2
            public const int btnColorPatternDelete = 2131361970;
            
            // aapt resource value: 0x7f0900b3
            public const int btnColorPatternEdit = 2131361971;
            
            // aapt resource value: 0x7f0900b4
            public const int btnColorPatternEditorCancel = 2131361972;
            
            // aapt resource value: 0x7f0900b5
            public const int btnColorPatternEditorOK = 2131361973;
            
            // aapt resource value: 0x7f0900b6
            public const int btnColorPatternName = 2131361974;
            
            // aapt resource value: 0x7f0900b7
            public const int btnColorPatternReset = 2131361975;
            
            // aapt resource value: 0x7f0900b8
            public const int btnColorSample = 2131361976;
            
            // aapt resource value: 0x7f0900b9
            public const int btnCustomShuffle = 2131361977;
            
            // aapt resource value: 0x7f0900ba
            public const int btnD = 2131361978;
            
            // aapt resource value: 0x7f0900bb
            public const int btnDeletePlaylist = 2131361979;
            
            // aapt resource value: 0x7f0900bc
            public const int btnDrawerNext = 2131361980;
            
            // aapt resource value: 0x7f0900bd
            public const int btnDrawerPrev = 2131361981;
            
            // aapt resource value: 0x7f0900be
            public const int btnDrawerShuffle = 2131361982;
            
            // aapt resource value: 0x7f0900bf
            public const int btnDummyShuffle = 2131361983;
            
            // aapt resource value: 0x7f0900c0
            public const int btnE = 2131361984;
            
            // aapt resource value: 0x7f0900c5
            public const int btnEditName = 2131361989;
            
            // aapt resource value: 0x7f0900c1
            public const int btnEQAdd = 2131361985;
            
            // aapt resource value: 0x7f0900c2
            public const int btnEQDelete = 2131361986;
            
            // aapt resource value: 0x7f0900c3
            public const int btnEQRename = 2131361987;
            
            // aapt resource value: 0x7f0900c4
            public const int btnEQReset = 2131361988;
            
            // aapt resource value: 0x7f0900c6
            public const int btnErrorMDXData = 2131361990;
            
            // aapt resource value: 0x7f090007
            public const int BtnEvaluate = 2131361799;
            
            // aapt resource value: 0x7f0900c7
            public const int btnExtra = 2131361991;
            
            // aapt resource value: 0x7f0900c8
            public const int btnExtraBtn = 2131361992;
            
            // aapt resource value: 0x7f0900c9
            public const int btnF = 2131361993;
            
            // aapt resource value: 0x7f0900ca
            public const int btnFDCancel = 2131361994;
            
            // aapt resource value: 0x7f0900cb
            public const int btnFDOk = 2131361995;
            
            // aapt resource value: 0x7f0900cc
            public const int btnFloatingFF = 2131361996;
            
            // aapt resource value: 0x7f0900cd
            public const int btnFloatingNext = 2131361997;
            
            // aapt resource value: 0x7f0900ce
            public const int btnFloatingPlayPause = 2131361998;
            
            // aapt resource value: 0x7f0900cf
            public const int btnFloatingPrev = 2131361999;
            
            // aapt resource value: 0x7f0900d0
            public const int btnFloatingRW = 2131362000;
            
            // aapt resource value: 0x7f0900d1
            public const int btnFolderUp = 2131362001;
            
            // aapt resource value: 0x7f0900d2
            public const int btnImgSelectDir = 2131362002;
            
            // aapt resource value: 0x7f0900d4
            public const int btnList = 2131362004;
            
            // aapt resource value: 0x7f0900d3
            public const int btnLMZa = 2131362003;
            
            // aapt resource value: 0x7f0900d7
            public const int btnMakeMDXData = 2131362007;
            
            // aapt resource value: 0x7f0900d8
            public const int btnMaxMin = 2131362008;
            
            // aapt resource value: 0x7f0900d5
            public const int btnMDXRestore = 2131362005;
            
            // aapt resource value: 0x7f0900d6
            public const int btnMDXSelectDir = 2131362006;
            
            // aapt resource value: 0x7f0900d9
            public const int btnMinus = 2131362009;
            
            // aapt resource value: 0x7f0900da
            public const int btnNewPlaylist = 2131362010;
            
            // aapt resource value: 0x7f0900db
            public const int btnNotifCompactFF = 2131362011;
            
            // aapt resource value: 0x7f0900dc
            public const int btnNotifCompactNext = 2131362012;
            
            // aapt resource value: 0x7f0900dd
            public const int btnNotifCompactPlayPause = 2131362013;
            
            // aapt resource value: 0x7f0900de
            public const int btnNotifCompactPrev = 2131362014;
            
            // aapt resource value: 0x7f0900df
            public const int btnNotifCompactQuit = 2131362015;
            
            // aapt resource value: 0x7f0900e0
            public const int btnNotifCompactRW = 2131362016;
            
            // aapt resource value: 0x7f0900e1
            public const int btnNotifFF = 2131362017;
            
            // aapt resource value: 0x7f0900e2
            public const int btnNotifNext = 2131362018;
            
            // aapt resource value: 0x7f0900e3
            public const int btnNotifPlayPause = 2131362019;
            
            // aapt resource value: 0x7f0900e4
            public const int btnNotifPrev = 2131362020;
            
            // aapt resource value: 0x7f0900e5
            public const int btnNotifQuit = 2131362021;
            
            // aapt resource value: 0x7f0900e6
            public const int btnNotifRW = 2131362022;
            
            // aapt resource value: 0x7f0900e7
            public const int btnOK = 2131362023;
            
            // aapt resource value: 0x7f0900e8
            public const int btnPatternList = 2131362024;
            
            // aapt resource value: 0x7f0900e9
            public const int btnPlaylist = 2131362025;
            
            // aapt resource value: 0x7f0900ea
            public const int btnPlus = 2131362026;
            
            // aapt resource value: 0x7f0900eb
            public const int btnPtoB = 2131362027;
            
            // aapt resource value: 0x7f0900ec
            public const int btnPtoBall = 2131362028;
            
            // aapt resource value: 0x7f0900ed
            public const int btnQueueList = 2131362029;
            
            // aapt resource value: 0x7f0900ee
            public const int btnRedo = 2131362030;
            
            // aapt resource value: 0x7f090008
            public const int BtnRepeat = 2131361800;
            
            // aapt resource value: 0x7f0900ef
            public const int btnSample = 2131362031;
            
            // aapt resource value: 0x7f0900f0
            public const int btnSearch = 2131362032;
            
            // aapt resource value: 0x7f0900f1
            public const int btnSearchClip = 2131362033;
            
            // aapt resource value: 0x7f0900f2
            public const int btnSearchClose = 2131362034;
            
            // aapt resource value: 0x7f0900f3
            public const int btnSearchDummy = 2131362035;
            
            // aapt resource value: 0x7f0900f4
            public const int btnSearchEdit = 2131362036;
            
            // aapt resource value: 0x7f0900f5
            public const int btnSearchHistory = 2131362037;
            
            // aapt resource value: 0x7f0900f6
            public const int btnSearchSetting = 2131362038;
            
            // aapt resource value: 0x7f0900f7
            public const int btnSearchShuffle = 2131362039;
            
            // aapt resource value: 0x7f0900f8
            public const int btnSelectMode = 2131362040;
            
            // aapt resource value: 0x7f090009
            public const int BtnSettingTopBar = 2131361801;
            
            // aapt resource value: 0x7f0900f9
            public const int btnUndo = 2131362041;
            
            // aapt resource value: 0x7f0900fa
            public const int buttonBK = 2131362042;
            
            // aapt resource value: 0x7f0900fb
            public const int buttonIcon = 2131362043;
            
            // aapt resource value: 0x7f0900fc
            public const int buttonPanel = 2131362044;
            
            // aapt resource value: 0x7f0900fd
            public const int cancel_action = 2131362045;
            
            // aapt resource value: 0x7f0900fe
            public const int cbMDXAlbum = 2131362046;
            
            // aapt resource value: 0x7f0900ff
            public const int cbMDXArtist = 2131362047;
            
            // aapt resource value: 0x7f090100
            public const int cbMDXEnabled = 2131362048;
            
            // aapt resource value: 0x7f090101
            public const int cbMDXGenre = 2131362049;
            
            // aapt resource value: 0x7f090102
            public const int cbMonochrome = 2131362050;
            
            // aapt resource value: 0x7f090103
            public const int center = 2131362051;
            
            // aapt resource value: 0x7f090104
            public const int center_horizontal = 2131362052;
            
            // aapt resource value: 0x7f090105
            public const int center_vertical = 2131362053;
            
            // aapt resource value: 0x7f090106
            public const int chains = 2131362054;
            
            // aapt resource value: 0x7f090107
            public const int checkbox = 2131362055;
            
            // aapt resource value: 0x7f09000b
            public const int CheckboxSelect = 2131361803;
            
            // aapt resource value: 0x7f090108
            public const int chkFileSelect = 2131362056;
            
            // aapt resource value: 0x7f090109
            public const int chkRestore = 2131362057;
            
            // aapt resource value: 0x7f09010a
            public const int chronometer = 2131362058;
            
            // aapt resource value: 0x7f09010b
            public const int clip_horizontal = 2131362059;
            
            // aapt resource value: 0x7f09010c
            public const int clip_vertical = 2131362060;
            
            // aapt resource value: 0x7f09010d
            public const int clock = 2131362061;
            
            // aapt resource value: 0x7f09000c
            public const int CloseButton = 2131361804;
            
            // aapt resource value: 0x7f09010e
            public const int collapseActionView = 2131362062;
            
            // aapt resource value: 0x7f09010f
            public const int colorButton1 = 2131362063;
            
            // aapt resource value: 0x7f090110
            public const int colorButtonBack = 2131362064;
            
            // aapt resource value: 0x7f09000d
            public const int ColorChangerLine = 2131361805;
            
            // aapt resource value: 0x7f090111
            public const int colorInfoArea = 2131362065;
            
            // aapt resource value: 0x7f090112
            public const int colorInticator = 2131362066;
            
            // aapt resource value: 0x7f090113
            public const int colorInticatorBack = 2131362067;
            
            // aapt resource value: 0x7f090114
            public const int colorItem = 2131362068;
            
            // aapt resource value: 0x7f090115
            public const int colorPartsTitle = 2131362069;
            
            // aapt resource value: 0x7f09000e
            public const int ColorPatternBody = 2131361806;
            
            // aapt resource value: 0x7f09000f
            public const int ColorPatternEditorBody = 2131361807;
            
            // aapt resource value: 0x7f090010
            public const int ColorPatternEditorFooter = 2131361808;
            
            // aapt resource value: 0x7f090011
            public const int ColorPatternEditorHeader = 2131361809;
            
            // aapt resource value: 0x7f090012
            public const int ColorPatternFooter = 2131361810;
            
            // aapt resource value: 0x7f090013
            public const int ColorPatternHeader = 2131361811;
            
            // aapt resource value: 0x7f090116
            public const int colorPatternName = 2131362070;
            
            // aapt resource value: 0x7f090117
            public const int colorPatternOther = 2131362071;
            
            // aapt resource value: 0x7f090118
            public const int colorPatternPanel = 2131362072;
            
            // aapt resource value: 0x7f090119
            public const int colorPatternSelect = 2131362073;
            
            // aapt resource value: 0x7f09011a
            public const int colorPatternTitle = 2131362074;
            
            // aapt resource value: 0x7f09011b
            public const int colorPickerView = 2131362075;
            
            // aapt resource value: 0x7f09011c
            public const int colorProgressLeft = 2131362076;
            
            // aapt resource value: 0x7f09011d
            public const int colorProgressRight = 2131362077;
            
            // aapt resource value: 0x7f09011e
            public const int colorProgressThumb = 2131362078;
            
            // aapt resource value: 0x7f09011f
            public const int colorSelectorBk = 2131362079;
            
            // aapt resource value: 0x7f090120
            public const int colorSelectorDirectory = 2131362080;
            
            // aapt resource value: 0x7f090121
            public const int colorSelectorDivider = 2131362081;
            
            // aapt resource value: 0x7f090122
            public const int colorSelectorMain = 2131362082;
            
            // aapt resource value: 0x7f090123
            public const int colorSelectorMainSelected = 2131362083;
            
            // aapt resource value: 0x7f090124
            public const int colorSelectorSub = 2131362084;
            
            // aapt resource value: 0x7f090125
            public const int colorTab = 2131362085;
            
            // aapt resource value: 0x7f090126
            public const int colorTabText = 2131362086;
            
            // aapt resource value: 0x7f090127
            public const int colorTabTextUnselect = 2131362087;
            
            // aapt resource value: 0x7f090128
            public const int colorTabTextUnselect2 = 2131362088;
            
            // aapt resource value: 0x7f090129
            public const int constraintLayout = 2131362089;
            
            // aapt resource value: 0x7f09012a
            public const int container = 2131362090;
            
            // aapt resource value: 0x7f09012b
            public const int contentPanel = 2131362091;
            
            // aapt resource value: 0x7f09012c
            public const int coordinator = 2131362092;
            
            // aapt resource value: 0x7f09000a
            public const int CTRL = 2131361802;
            
            // aapt resource value: 0x7f09012d
            public const int custom = 2131362093;
            
            // aapt resource value: 0x7f09012e
            public const int customPanel = 2131362094;
            
            // aapt resource value: 0x7f09012f
            public const int decor_content_parent = 2131362095;
            
            // aapt resource value: 0x7f090130
            public const int default_activity_button = 2131362096;
            
            // aapt resource value: 0x7f090131
            public const int design_bottom_sheet = 2131362097;
            
            // aapt resource value: 0x7f090132
            public const int design_menu_item_action_area = 2131362098;
            
            // aapt resource value: 0x7f090133
            public const int design_menu_item_action_area_stub = 2131362099;
            
            // aapt resource value: 0x7f090134
            public const int design_menu_item_text = 2131362100;
            
            // aapt resource value: 0x7f090135
            public const int design_navigation_view = 2131362101;
            
            // aapt resource value: 0x7f090014
            public const int DigestSettingLine = 2131361812;
            
            // aapt resource value: 0x7f090136
            public const int disableHome = 2131362102;
            
            // aapt resource value: 0x7f090137
            public const int duration = 2131362103;
            
            // aapt resource value: 0x7f090138
            public const int editColor = 2131362104;
            
            // aapt resource value: 0x7f090139
            public const int editColorAlpha = 2131362105;
            
            // aapt resource value: 0x7f09013a
            public const int editColorB = 2131362106;
            
            // aapt resource value: 0x7f09013b
            public const int editColorG = 2131362107;
            
            // aapt resource value: 0x7f09013c
            public const int editColorH = 2131362108;
            
            // aapt resource value: 0x7f09013d
            public const int editColorR = 2131362109;
            
            // aapt resource value: 0x7f09013e
            public const int editColorS = 2131362110;
            
            // aapt resource value: 0x7f09013f
            public const int editColorV = 2131362111;
            
            // aapt resource value: 0x7f090140
            public const int edit_query = 2131362112;
            
            // aapt resource value: 0x7f09001c
            public const int EnableAlbumArt = 2131361820;
            
            // aapt resource value: 0x7f09001d
            public const int EnableArtistArt = 2131361821;
            
            // aapt resource value: 0x7f09001e
            public const int EnableArtworkFadeIn = 2131361822;
            
            // aapt resource value: 0x7f09001f
            public const int EnableGenreArt = 2131361823;
            
            // aapt resource value: 0x7f090020
            public const int EnableImageDirectory = 2131361824;
            
            // aapt resource value: 0x7f090021
            public const int EnableSongArt = 2131361825;
            
            // aapt resource value: 0x7f090141
            public const int end = 2131362113;
            
            // aapt resource value: 0x7f090142
            public const int end_padder = 2131362114;
            
            // aapt resource value: 0x7f090143
            public const int enterAlways = 2131362115;
            
            // aapt resource value: 0x7f090144
            public const int enterAlwaysCollapsed = 2131362116;
            
            // aapt resource value: 0x7f090015
            public const int EQRoot = 2131361813;
            
            // aapt resource value: 0x7f090016
            public const int EQTitle = 2131361814;
            
            // aapt resource value: 0x7f090017
            public const int EQ_BandArea = 2131361815;
            
            // aapt resource value: 0x7f090018
            public const int EQ_ButtonArea = 2131361816;
            
            // aapt resource value: 0x7f090019
            public const int EQ_PopupTitle = 2131361817;
            
            // aapt resource value: 0x7f09001a
            public const int EQ_Spinner = 2131361818;
            
            // aapt resource value: 0x7f09001b
            public const int EQ_switchSongEQ = 2131361819;
            
            // aapt resource value: 0x7f090022
            public const int EvalLine = 2131361826;
            
            // aapt resource value: 0x7f090023
            public const int EvalStarArea = 2131361827;
            
            // aapt resource value: 0x7f090024
            public const int EvalTitle = 2131361828;
            
            // aapt resource value: 0x7f090025
            public const int EvalVertGuideline = 2131361829;
            
            // aapt resource value: 0x7f090026
            public const int Eval_Album = 2131361830;
            
            // aapt resource value: 0x7f090027
            public const int Eval_AlbumArtist = 2131361831;
            
            // aapt resource value: 0x7f090028
            public const int Eval_AlbumArtist_ColName = 2131361832;
            
            // aapt resource value: 0x7f090029
            public const int Eval_AlbumArtist_Image = 2131361833;
            
            // aapt resource value: 0x7f09002a
            public const int Eval_Album_ColName = 2131361834;
            
            // aapt resource value: 0x7f09002b
            public const int Eval_Album_Image = 2131361835;
            
            // aapt resource value: 0x7f09002c
            public const int Eval_Artist = 2131361836;
            
            // aapt resource value: 0x7f09002d
            public const int Eval_Artist_ColName = 2131361837;
            
            // aapt resource value: 0x7f09002e
            public const int Eval_Artist_Image = 2131361838;
            
            // aapt resource value: 0x7f09002f
            public const int Eval_Composer = 2131361839;
            
            // aapt resource value: 0x7f090030
            public const int Eval_Composer_ColName = 2131361840;
            
            // aapt resource value: 0x7f090031
            public const int Eval_Filename = 2131361841;
            
            // aapt resource value: 0x7f090032
            public const int Eval_Filename_ColName = 2131361842;
            
            // aapt resource value: 0x7f090033
            public const int Eval_Filepath = 2131361843;
            
            // aapt resource value: 0x7f090034
            public const int Eval_Filepath_ColName = 2131361844;
            
            // aapt resource value: 0x7f090035
            public const int Eval_Filepath_Image = 2131361845;
            
            // aapt resource value: 0x7f090036
            public const int Eval_Filesize = 2131361846;
            
            // aapt resource value: 0x7f090037
            public const int Eval_Filesize_ColName = 2131361847;
            
            // aapt resource value: 0x7f090038
            public const int Eval_Genre = 2131361848;
            
            // aapt resource value: 0x7f090039
            public const int Eval_Genre_ColName = 2131361849;
            
            // aapt resource value: 0x7f09003a
            public const int Eval_Genre_Image = 2131361850;
            
            // aapt resource value: 0x7f09003b
            public const int Eval_Playtimes = 2131361851;
            
            // aapt resource value: 0x7f09003c
            public const int Eval_Playtimes_ColName = 2131361852;
            
            // aapt resource value: 0x7f09003d
            public const int Eval_Score = 2131361853;
            
            // aapt resource value: 0x7f09003e
            public const int Eval_Score_ColName = 2131361854;
            
            // aapt resource value: 0x7f09003f
            public const int Eval_Title = 2131361855;
            
            // aapt resource value: 0x7f090040
            public const int Eval_Title_ColName = 2131361856;
            
            // aapt resource value: 0x7f090041
            public const int Eval_Title_Image = 2131361857;
            
            // aapt resource value: 0x7f090145
            public const int exitUntilCollapsed = 2131362117;
            
            // aapt resource value: 0x7f090147
            public const int expanded_menu = 2131362119;
            
            // aapt resource value: 0x7f090146
            public const int expand_activities_button = 2131362118;
            
            // aapt resource value: 0x7f090042
            public const int ExtraArea = 2131361858;
            
            // aapt resource value: 0x7f090148
            public const int fab = 2131362120;
            
            // aapt resource value: 0x7f090045
            public const int FavoAlbumSpinner = 2131361861;
            
            // aapt resource value: 0x7f090046
            public const int FavoArtistSpinner = 2131361862;
            
            // aapt resource value: 0x7f090047
            public const int FavoGenreSpinner = 2131361863;
            
            // aapt resource value: 0x7f090048
            public const int FavorShuffleHorizontalLine = 2131361864;
            
            // aapt resource value: 0x7f090049
            public const int FavorShuffleTitle = 2131361865;
            
            // aapt resource value: 0x7f090043
            public const int FDIcon = 2131361859;
            
            // aapt resource value: 0x7f09004a
            public const int FilenameArea = 2131361866;
            
            // aapt resource value: 0x7f090149
            public const int fill = 2131362121;
            
            // aapt resource value: 0x7f09014a
            public const int fill_horizontal = 2131362122;
            
            // aapt resource value: 0x7f09014b
            public const int fill_vertical = 2131362123;
            
            // aapt resource value: 0x7f09014c
            public const int @fixed = 2131362124;
            
            // aapt resource value: 0x7f09014d
            public const int footer1 = 2131362125;
            
            // aapt resource value: 0x7f09014e
            public const int footer2 = 2131362126;
            
            // aapt resource value: 0x7f09014f
            public const int forever = 2131362127;
            
            // aapt resource value: 0x7f090150
            public const int fragmentMusicList = 2131362128;
            
            // aapt resource value: 0x7f090044
            public const int FUNCTION = 2131361860;
            
            // aapt resource value: 0x7f090151
            public const int gridColorGrid = 2131362129;
            
            // aapt resource value: 0x7f090152
            public const int gridLayout2 = 2131362130;
            
            // aapt resource value: 0x7f090153
            public const int gridLayoutCompactButton = 2131362131;
            
            // aapt resource value: 0x7f090154
            public const int gridLayoutWideButton = 2131362132;
            
            // aapt resource value: 0x7f090155
            public const int guideline2 = 2131362133;
            
            // aapt resource value: 0x7f090156
            public const int guidelinePanel = 2131362134;
            
            // aapt resource value: 0x7f090157
            public const int header = 2131362135;
            
            // aapt resource value: 0x7f09004b
            public const int HelpCanvas = 2131361867;
            
            // aapt resource value: 0x7f090158
            public const int histLayout = 2131362136;
            
            // aapt resource value: 0x7f090159
            public const int histView = 2131362137;
            
            // aapt resource value: 0x7f09015a
            public const int home = 2131362138;
            
            // aapt resource value: 0x7f09015b
            public const int homeAsUp = 2131362139;
            
            // aapt resource value: 0x7f09004c
            public const int HorizBtnDown = 2131361868;
            
            // aapt resource value: 0x7f09004d
            public const int HorizBtnUp = 2131361869;
            
            // aapt resource value: 0x7f09015c
            public const int icon = 2131362140;
            
            // aapt resource value: 0x7f09015d
            public const int iconSleep = 2131362141;
            
            // aapt resource value: 0x7f09015e
            public const int icon_frame = 2131362142;
            
            // aapt resource value: 0x7f09015f
            public const int icon_group = 2131362143;
            
            // aapt resource value: 0x7f090160
            public const int ifRoom = 2131362144;
            
            // aapt resource value: 0x7f090161
            public const int image = 2131362145;
            
            // aapt resource value: 0x7f09004e
            public const int ImageSampleArt = 2131361870;
            
            // aapt resource value: 0x7f090162
            public const int imageView1 = 2131362146;
            
            // aapt resource value: 0x7f090163
            public const int imgAlbumArt = 2131362147;
            
            // aapt resource value: 0x7f090164
            public const int info = 2131362148;
            
            // aapt resource value: 0x7f090165
            public const int italic = 2131362149;
            
            // aapt resource value: 0x7f090166
            public const int itemAlbumArt = 2131362150;
            
            // aapt resource value: 0x7f090167
            public const int itemCheckBox = 2131362151;
            
            // aapt resource value: 0x7f090168
            public const int item_touch_helper_previous_elevation = 2131362152;
            
            // aapt resource value: 0x7f090169
            public const int largeLabel = 2131362153;
            
            // aapt resource value: 0x7f09016a
            public const int layout_root = 2131362154;
            
            // aapt resource value: 0x7f09016b
            public const int left = 2131362155;
            
            // aapt resource value: 0x7f09016c
            public const int left_drawer = 2131362156;
            
            // aapt resource value: 0x7f09016d
            public const int left_drawer_buttonarea = 2131362157;
            
            // aapt resource value: 0x7f09016e
            public const int left_drawer_from = 2131362158;
            
            // aapt resource value: 0x7f09016f
            public const int left_drawer_layout = 2131362159;
            
            // aapt resource value: 0x7f090170
            public const int left_drawer_line = 2131362160;
            
            // aapt resource value: 0x7f090171
            public const int left_drawer_listtitle = 2131362161;
            
            // aapt resource value: 0x7f090172
            public const int left_drawer_listview = 2131362162;
            
            // aapt resource value: 0x7f090173
            public const int left_drawer_mode = 2131362163;
            
            // aapt resource value: 0x7f090174
            public const int left_drawer_title = 2131362164;
            
            // aapt resource value: 0x7f090175
            public const int left_drawer_titlearea = 2131362165;
            
            // aapt resource value: 0x7f090176
            public const int left_drawer_titlearea2 = 2131362166;
            
            // aapt resource value: 0x7f090177
            public const int line1 = 2131362167;
            
            // aapt resource value: 0x7f090178
            public const int line3 = 2131362168;
            
            // aapt resource value: 0x7f090179
            public const int lineLMZaLogo = 2131362169;
            
            // aapt resource value: 0x7f09017a
            public const int linearLayout = 2131362170;
            
            // aapt resource value: 0x7f09017b
            public const int linearLayout1 = 2131362171;
            
            // aapt resource value: 0x7f09017c
            public const int linearLayout2 = 2131362172;
            
            // aapt resource value: 0x7f09017d
            public const int linearLayout3 = 2131362173;
            
            // aapt resource value: 0x7f09017e
            public const int linearLayout4 = 2131362174;
            
            // aapt resource value: 0x7f09017f
            public const int list = 2131362175;
            
            // aapt resource value: 0x7f090180
            public const int listIcon = 2131362176;
            
            // aapt resource value: 0x7f090181
            public const int listMode = 2131362177;
            
            // aapt resource value: 0x7f090182
            public const int list_item = 2131362178;
            
            // aapt resource value: 0x7f090183
            public const int lvColorPattern = 2131362179;
            
            // aapt resource value: 0x7f090184
            public const int lvColorPatternEditor = 2131362180;
            
            // aapt resource value: 0x7f090185
            public const int lvColorTitle = 2131362181;
            
            // aapt resource value: 0x7f090186
            public const int lvErroMDXList = 2131362182;
            
            // aapt resource value: 0x7f090187
            public const int lvFDDirectory = 2131362183;
            
            // aapt resource value: 0x7f090188
            public const int lvResult = 2131362184;
            
            // aapt resource value: 0x7f09004f
            public const int LyricsBottomLeftResize = 2131361871;
            
            // aapt resource value: 0x7f090050
            public const int LyricsBottomRightResize = 2131361872;
            
            // aapt resource value: 0x7f090051
            public const int LyricsCharset = 2131361873;
            
            // aapt resource value: 0x7f090189
            public const int lyricsListView = 2131362185;
            
            // aapt resource value: 0x7f090052
            public const int LyricsTopBar = 2131361874;
            
            // aapt resource value: 0x7f09018a
            public const int mainPanel = 2131362186;
            
            // aapt resource value: 0x7f09018b
            public const int masked = 2131362187;
            
            // aapt resource value: 0x7f09018c
            public const int mdxbody = 2131362188;
            
            // aapt resource value: 0x7f09018d
            public const int mdxfooter1 = 2131362189;
            
            // aapt resource value: 0x7f09018e
            public const int mdxheader = 2131362190;
            
            // aapt resource value: 0x7f090053
            public const int MDXScanProgress = 2131361875;
            
            // aapt resource value: 0x7f090054
            public const int MDXSettingRoot = 2131361876;
            
            // aapt resource value: 0x7f09018f
            public const int media_actions = 2131362191;
            
            // aapt resource value: 0x7f090190
            public const int menuItem = 2131362192;
            
            // aapt resource value: 0x7f090191
            public const int message = 2131362193;
            
            // aapt resource value: 0x7f090055
            public const int META = 2131361877;
            
            // aapt resource value: 0x7f090192
            public const int middle = 2131362194;
            
            // aapt resource value: 0x7f090193
            public const int mini = 2131362195;
            
            // aapt resource value: 0x7f090194
            public const int multiply = 2131362196;
            
            // aapt resource value: 0x7f090195
            public const int musicListHeader = 2131362197;
            
            // aapt resource value: 0x7f090196
            public const int musicListHeaderText = 2131362198;
            
            // aapt resource value: 0x7f090197
            public const int musicListView = 2131362199;
            
            // aapt resource value: 0x7f090198
            public const int navigation_header_container = 2131362200;
            
            // aapt resource value: 0x7f090199
            public const int never = 2131362201;
            
            // aapt resource value: 0x7f09019a
            public const int none = 2131362202;
            
            // aapt resource value: 0x7f09019b
            public const int normal = 2131362203;
            
            // aapt resource value: 0x7f09019c
            public const int notification_background = 2131362204;
            
            // aapt resource value: 0x7f09019d
            public const int notification_main_column = 2131362205;
            
            // aapt resource value: 0x7f09019e
            public const int notification_main_column_container = 2131362206;
            
            // aapt resource value: 0x7f09019f
            public const int numberInput = 2131362207;
            
            // aapt resource value: 0x7f0901a0
            public const int packed = 2131362208;
            
            // aapt resource value: 0x7f0901a1
            public const int pager = 2131362209;
            
            // aapt resource value: 0x7f0901a3
            public const int panelAlarm = 2131362211;
            
            // aapt resource value: 0x7f0901a4
            public const int panelBK = 2131362212;
            
            // aapt resource value: 0x7f0901a5
            public const int panelEQ = 2131362213;
            
            // aapt resource value: 0x7f0901a6
            public const int panelGapless = 2131362214;
            
            // aapt resource value: 0x7f0901a7
            public const int panelIcon1 = 2131362215;
            
            // aapt resource value: 0x7f0901a8
            public const int panelIcon2 = 2131362216;
            
            // aapt resource value: 0x7f0901a9
            public const int panelLogo = 2131362217;
            
            // aapt resource value: 0x7f0901aa
            public const int panelRepeat = 2131362218;
            
            // aapt resource value: 0x7f0901a2
            public const int paneX68 = 2131362210;
            
            // aapt resource value: 0x7f0901ab
            public const int parallax = 2131362219;
            
            // aapt resource value: 0x7f0901ac
            public const int parent = 2131362220;
            
            // aapt resource value: 0x7f0901ad
            public const int parentPanel = 2131362221;
            
            // aapt resource value: 0x7f0901ae
            public const int pin = 2131362222;
            
            // aapt resource value: 0x7f090056
            public const int PitchKeyDown = 2131361878;
            
            // aapt resource value: 0x7f090057
            public const int PitchKeyReset = 2131361879;
            
            // aapt resource value: 0x7f090058
            public const int PitchKeyUp = 2131361880;
            
            // aapt resource value: 0x7f090059
            public const int PlaybackParamsLayout = 2131361881;
            
            // aapt resource value: 0x7f09005a
            public const int PopupButtonArea = 2131361882;
            
            // aapt resource value: 0x7f09005b
            public const int PopupEqualizerArea = 2131361883;
            
            // aapt resource value: 0x7f09005c
            public const int ProgressUsedCacheSize = 2131361884;
            
            // aapt resource value: 0x7f0901af
            public const int progress_circular = 2131362223;
            
            // aapt resource value: 0x7f0901b0
            public const int progress_horizontal = 2131362224;
            
            // aapt resource value: 0x7f09005d
            public const int QueueClipOff = 2131361885;
            
            // aapt resource value: 0x7f09005e
            public const int QueueClipOn = 2131361886;
            
            // aapt resource value: 0x7f09005f
            public const int QueueIcon = 2131361887;
            
            // aapt resource value: 0x7f090060
            public const int QueueListView = 2131361888;
            
            // aapt resource value: 0x7f090061
            public const int QueueShuffle = 2131361889;
            
            // aapt resource value: 0x7f090062
            public const int QueueTitle = 2131361890;
            
            // aapt resource value: 0x7f0901b1
            public const int radio = 2131362225;
            
            // aapt resource value: 0x7f0901b2
            public const int rbMusic = 2131362226;
            
            // aapt resource value: 0x7f0901b3
            public const int rbNone = 2131362227;
            
            // aapt resource value: 0x7f0901b4
            public const int rbNormal = 2131362228;
            
            // aapt resource value: 0x7f0901b5
            public const int rbNotif0 = 2131362229;
            
            // aapt resource value: 0x7f0901b6
            public const int rbNotif1 = 2131362230;
            
            // aapt resource value: 0x7f0901b7
            public const int rbNotif2 = 2131362231;
            
            // aapt resource value: 0x7f0901b8
            public const int rbNotif3 = 2131362232;
            
            // aapt resource value: 0x7f0901b9
            public const int rbNotif4 = 2131362233;
            
            // aapt resource value: 0x7f0901ba
            public const int rbNotif5 = 2131362234;
            
            // aapt resource value: 0x7f0901bb
            public const int rbNotifCompact0 = 2131362235;
            
            // aapt resource value: 0x7f0901bc
            public const int rbNotifCompact1 = 2131362236;
            
            // aapt resource value: 0x7f0901bd
            public const int rbNotifCompact2 = 2131362237;
            
            // aapt resource value: 0x7f0901be
            public const int rbNotifCompact3 = 2131362238;
            
            // aapt resource value: 0x7f0901bf
            public const int rbPeakHoldFixed = 2131362239;
            
            // aapt resource value: 0x7f0901c0
            public const int rbPeakHoldGradient = 2131362240;
            
            // aapt resource value: 0x7f0901c1
            public const int rbPeakHoldOff = 2131362241;
            
            // aapt resource value: 0x7f0901c2
            public const int rbRain = 2131362242;
            
            // aapt resource value: 0x7f0901c3
            public const int rbReverse = 2131362243;
            
            // aapt resource value: 0x7f0901c4
            public const int rbStartup = 2131362244;
            
            // aapt resource value: 0x7f0901c5
            public const int rgColor = 2131362245;
            
            // aapt resource value: 0x7f0901c6
            public const int rgNotifCompactNum = 2131362246;
            
            // aapt resource value: 0x7f0901c7
            public const int rgNotifNum = 2131362247;
            
            // aapt resource value: 0x7f0901c8
            public const int rgPeakHold = 2131362248;
            
            // aapt resource value: 0x7f0901c9
            public const int rgSpeana = 2131362249;
            
            // aapt resource value: 0x7f0901ca
            public const int right = 2131362250;
            
            // aapt resource value: 0x7f0901cb
            public const int right_icon = 2131362251;
            
            // aapt resource value: 0x7f0901cc
            public const int right_side = 2131362252;
            
            // aapt resource value: 0x7f0901cd
            public const int screen = 2131362253;
            
            // aapt resource value: 0x7f0901ce
            public const int scroll = 2131362254;
            
            // aapt resource value: 0x7f0901d2
            public const int scrollable = 2131362258;
            
            // aapt resource value: 0x7f0901cf
            public const int scrollIndicatorDown = 2131362255;
            
            // aapt resource value: 0x7f0901d0
            public const int scrollIndicatorUp = 2131362256;
            
            // aapt resource value: 0x7f0901d1
            public const int scrollView = 2131362257;
            
            // aapt resource value: 0x7f090065
            public const int SearchAction = 2131361893;
            
            // aapt resource value: 0x7f090066
            public const int SearchDialogBody = 2131361894;
            
            // aapt resource value: 0x7f090067
            public const int SearchDialogFooter = 2131361895;
            
            // aapt resource value: 0x7f090068
            public const int SearchDialogHeader = 2131361896;
            
            // aapt resource value: 0x7f0901d3
            public const int search_badge = 2131362259;
            
            // aapt resource value: 0x7f0901d4
            public const int search_bar = 2131362260;
            
            // aapt resource value: 0x7f0901d5
            public const int search_button = 2131362261;
            
            // aapt resource value: 0x7f0901d6
            public const int search_close_btn = 2131362262;
            
            // aapt resource value: 0x7f0901d7
            public const int search_edit_frame = 2131362263;
            
            // aapt resource value: 0x7f0901d8
            public const int search_go_btn = 2131362264;
            
            // aapt resource value: 0x7f0901d9
            public const int search_mag_icon = 2131362265;
            
            // aapt resource value: 0x7f0901da
            public const int search_plate = 2131362266;
            
            // aapt resource value: 0x7f0901db
            public const int search_src_text = 2131362267;
            
            // aapt resource value: 0x7f0901dc
            public const int search_voice_btn = 2131362268;
            
            // aapt resource value: 0x7f090069
            public const int SeekArtworkSize = 2131361897;
            
            // aapt resource value: 0x7f0901e1
            public const int seekbar = 2131362273;
            
            // aapt resource value: 0x7f0901dd
            public const int seekBar = 2131362269;
            
            // aapt resource value: 0x7f0901e2
            public const int seekbarColorChange = 2131362274;
            
            // aapt resource value: 0x7f0901e3
            public const int seekbarDialog = 2131362275;
            
            // aapt resource value: 0x7f0901e4
            public const int seekbarDigestFrom = 2131362276;
            
            // aapt resource value: 0x7f0901e5
            public const int seekbarDigestPeriod = 2131362277;
            
            // aapt resource value: 0x7f0901e6
            public const int seekbarDigestTo = 2131362278;
            
            // aapt resource value: 0x7f0901e7
            public const int seekbarEQ = 2131362279;
            
            // aapt resource value: 0x7f0901e8
            public const int seekbarSpeana = 2131362280;
            
            // aapt resource value: 0x7f0901e9
            public const int seekbarSpeanaBarHeight = 2131362281;
            
            // aapt resource value: 0x7f0901ea
            public const int seekbarSpeanaBarNumber = 2131362282;
            
            // aapt resource value: 0x7f0901eb
            public const int seekbarSpeanaBarWidth = 2131362283;
            
            // aapt resource value: 0x7f0901ec
            public const int seekbarSpeanaPeakHoldSpeed = 2131362284;
            
            // aapt resource value: 0x7f0901ed
            public const int seekbarSpeanaPeakHoldTime = 2131362285;
            
            // aapt resource value: 0x7f0901ee
            public const int seekbarText = 2131362286;
            
            // aapt resource value: 0x7f0901ef
            public const int seekbar_value = 2131362287;
            
            // aapt resource value: 0x7f09006a
            public const int SeekMaxCacheSize = 2131361898;
            
            // aapt resource value: 0x7f0901de
            public const int seekMDXLoop = 2131362270;
            
            // aapt resource value: 0x7f0901df
            public const int seekMDXVolume = 2131362271;
            
            // aapt resource value: 0x7f0901e0
            public const int seekTotalScore = 2131362272;
            
            // aapt resource value: 0x7f0901f0
            public const int select_dialog_listview = 2131362288;
            
            // aapt resource value: 0x7f090063
            public const int SHIFT = 2131361891;
            
            // aapt resource value: 0x7f0901f1
            public const int shortcut = 2131362289;
            
            // aapt resource value: 0x7f0901f2
            public const int showCustom = 2131362290;
            
            // aapt resource value: 0x7f0901f3
            public const int showHome = 2131362291;
            
            // aapt resource value: 0x7f0901f4
            public const int showTitle = 2131362292;
            
            // aapt resource value: 0x7f09006b
            public const int ShuffleDialogView = 2131361899;
            
            // aapt resource value: 0x7f09006c
            public const int ShuffleTitle = 2131361900;
            
            // aapt resource value: 0x7f0901f5
            public const int slash = 2131362293;
            
            // aapt resource value: 0x7f0901f6
            public const int smallLabel = 2131362294;
            
            // aapt resource value: 0x7f0901f7
            public const int snackbar_action = 2131362295;
            
            // aapt resource value: 0x7f0901f8
            public const int snackbar_text = 2131362296;
            
            // aapt resource value: 0x7f0901f9
            public const int snap = 2131362297;
            
            // aapt resource value: 0x7f0901fa
            public const int spacer = 2131362298;
            
            // aapt resource value: 0x7f09006d
            public const int SpeanaSample = 2131361901;
            
            // aapt resource value: 0x7f09006e
            public const int SpeedDown = 2131361902;
            
            // aapt resource value: 0x7f09006f
            public const int SpeedReset = 2131361903;
            
            // aapt resource value: 0x7f090070
            public const int SpeedUp = 2131361904;
            
            // aapt resource value: 0x7f0901fb
            public const int spinFDEncode = 2131362299;
            
            // aapt resource value: 0x7f0901fc
            public const int spinner = 2131362300;
            
            // aapt resource value: 0x7f0901fd
            public const int split_action_bar = 2131362301;
            
            // aapt resource value: 0x7f0901fe
            public const int spread = 2131362302;
            
            // aapt resource value: 0x7f0901ff
            public const int spread_inside = 2131362303;
            
            // aapt resource value: 0x7f090200
            public const int src_atop = 2131362304;
            
            // aapt resource value: 0x7f090201
            public const int src_in = 2131362305;
            
            // aapt resource value: 0x7f090202
            public const int src_over = 2131362306;
            
            // aapt resource value: 0x7f090203
            public const int star1 = 2131362307;
            
            // aapt resource value: 0x7f090204
            public const int star2 = 2131362308;
            
            // aapt resource value: 0x7f090205
            public const int star3 = 2131362309;
            
            // aapt resource value: 0x7f090206
            public const int star4 = 2131362310;
            
            // aapt resource value: 0x7f090207
            public const int star5 = 2131362311;
            
            // aapt resource value: 0x7f090208
            public const int start = 2131362312;
            
            // aapt resource value: 0x7f090209
            public const int status_bar_latest_event_content = 2131362313;
            
            // aapt resource value: 0x7f090064
            public const int SYM = 2131361892;
            
            // aapt resource value: 0x7f09020a
            public const int submenuarrow = 2131362314;
            
            // aapt resource value: 0x7f09020b
            public const int submit_area = 2131362315;
            
            // aapt resource value: 0x7f09020c
            public const int switchWidget = 2131362316;
            
            // aapt resource value: 0x7f09020d
            public const int tabEnable = 2131362317;
            
            // aapt resource value: 0x7f09020e
            public const int tabLayout = 2131362318;
            
            // aapt resource value: 0x7f09020f
            public const int tabMode = 2131362319;
            
            // aapt resource value: 0x7f090210
            public const int text = 2131362320;
            
            // aapt resource value: 0x7f090211
            public const int text2 = 2131362321;
            
            // aapt resource value: 0x7f090212
            public const int textAlarmTime = 2131362322;
            
            // aapt resource value: 0x7f090213
            public const int textArtist = 2131362323;
            
            // aapt resource value: 0x7f090071
            public const int TextArtworkSize = 2131361905;
            
            // aapt resource value: 0x7f090214
            public const int textAttribute = 2131362324;
            
            // aapt resource value: 0x7f090215
            public const int textBattery = 2131362325;
            
            // aapt resource value: 0x7f090216
            public const int textBuffer = 2131362326;
            
            // aapt resource value: 0x7f090217
            public const int textColor = 2131362327;
            
            // aapt resource value: 0x7f090218
            public const int textColorA = 2131362328;
            
            // aapt resource value: 0x7f090219
            public const int textColorB = 2131362329;
            
            // aapt resource value: 0x7f09021a
            public const int textColorBank1 = 2131362330;
            
            // aapt resource value: 0x7f09021b
            public const int textColorBank2 = 2131362331;
            
            // aapt resource value: 0x7f09021c
            public const int textColorBank3 = 2131362332;
            
            // aapt resource value: 0x7f09021d
            public const int textColorBank4 = 2131362333;
            
            // aapt resource value: 0x7f09021e
            public const int textColorBank5 = 2131362334;
            
            // aapt resource value: 0x7f09021f
            public const int textColorBank6 = 2131362335;
            
            // aapt resource value: 0x7f090220
            public const int textColorChange = 2131362336;
            
            // aapt resource value: 0x7f090221
            public const int textColorG = 2131362337;
            
            // aapt resource value: 0x7f090222
            public const int textColorH = 2131362338;
            
            // aapt resource value: 0x7f090223
            public const int textColorPalet1 = 2131362339;
            
            // aapt resource value: 0x7f090224
            public const int textColorPalet2 = 2131362340;
            
            // aapt resource value: 0x7f090225
            public const int textColorPalet3 = 2131362341;
            
            // aapt resource value: 0x7f090226
            public const int textColorPalet4 = 2131362342;
            
            // aapt resource value: 0x7f090227
            public const int textColorPalet5 = 2131362343;
            
            // aapt resource value: 0x7f090228
            public const int textColorPalet6 = 2131362344;
            
            // aapt resource value: 0x7f090229
            public const int textColorR = 2131362345;
            
            // aapt resource value: 0x7f09022a
            public const int textColorS = 2131362346;
            
            // aapt resource value: 0x7f09022b
            public const int textColorV = 2131362347;
            
            // aapt resource value: 0x7f09022c
            public const int textDigestFrom = 2131362348;
            
            // aapt resource value: 0x7f09022d
            public const int textDigestFromValue = 2131362349;
            
            // aapt resource value: 0x7f09022e
            public const int textDigestPeriod = 2131362350;
            
            // aapt resource value: 0x7f09022f
            public const int textDigestTime = 2131362351;
            
            // aapt resource value: 0x7f090230
            public const int textDigestTitle = 2131362352;
            
            // aapt resource value: 0x7f090231
            public const int textDigestTo = 2131362353;
            
            // aapt resource value: 0x7f090232
            public const int textDigestToValue = 2131362354;
            
            // aapt resource value: 0x7f090234
            public const int textDirectory = 2131362356;
            
            // aapt resource value: 0x7f090233
            public const int textDirFileName = 2131362355;
            
            // aapt resource value: 0x7f090235
            public const int textDuration = 2131362357;
            
            // aapt resource value: 0x7f090236
            public const int textHelperContents = 2131362358;
            
            // aapt resource value: 0x7f090237
            public const int textHorizBtnCount = 2131362359;
            
            // aapt resource value: 0x7f090072
            public const int TextImageDirectory = 2131361906;
            
            // aapt resource value: 0x7f090238
            public const int textInputType = 2131362360;
            
            // aapt resource value: 0x7f09026b
            public const int textinput_counter = 2131362411;
            
            // aapt resource value: 0x7f09026c
            public const int textinput_error = 2131362412;
            
            // aapt resource value: 0x7f090073
            public const int TextItem = 2131361907;
            
            // aapt resource value: 0x7f090239
            public const int textItem = 2131362361;
            
            // aapt resource value: 0x7f09023a
            public const int textLMZaTitle = 2131362362;
            
            // aapt resource value: 0x7f09023b
            public const int textLyric = 2131362363;
            
            // aapt resource value: 0x7f090240
            public const int textMain = 2131362368;
            
            // aapt resource value: 0x7f090074
            public const int TextMaxCacheSize = 2131361908;
            
            // aapt resource value: 0x7f09023d
            public const int textMDXDirectory = 2131362365;
            
            // aapt resource value: 0x7f09023c
            public const int textMDXDirTitle = 2131362364;
            
            // aapt resource value: 0x7f09023e
            public const int textMDXLoop = 2131362366;
            
            // aapt resource value: 0x7f090241
            public const int textMdxTitle = 2131362369;
            
            // aapt resource value: 0x7f09023f
            public const int textMDXVolume = 2131362367;
            
            // aapt resource value: 0x7f090242
            public const int textNo = 2131362370;
            
            // aapt resource value: 0x7f090243
            public const int textPanelArtist = 2131362371;
            
            // aapt resource value: 0x7f090244
            public const int textPanelTitle = 2131362372;
            
            // aapt resource value: 0x7f090245
            public const int textPitch = 2131362373;
            
            // aapt resource value: 0x7f090246
            public const int textPitchValue = 2131362374;
            
            // aapt resource value: 0x7f090247
            public const int textPlace = 2131362375;
            
            // aapt resource value: 0x7f090248
            public const int textPlayPosition = 2131362376;
            
            // aapt resource value: 0x7f090249
            public const int textPlayStatus = 2131362377;
            
            // aapt resource value: 0x7f09024a
            public const int textPlayStatusTitle = 2131362378;
            
            // aapt resource value: 0x7f09024b
            public const int textQueSub1 = 2131362379;
            
            // aapt resource value: 0x7f09024c
            public const int textQueSub2 = 2131362380;
            
            // aapt resource value: 0x7f09024d
            public const int textQueSub3 = 2131362381;
            
            // aapt resource value: 0x7f09024e
            public const int textQueueTitle = 2131362382;
            
            // aapt resource value: 0x7f09024f
            public const int textSelectorAttribute = 2131362383;
            
            // aapt resource value: 0x7f090250
            public const int textSelectorTitle = 2131362384;
            
            // aapt resource value: 0x7f090251
            public const int textSelectorTitleFocused = 2131362385;
            
            // aapt resource value: 0x7f090252
            public const int textSleepTime = 2131362386;
            
            // aapt resource value: 0x7f090253
            public const int textSpacerNoButtons = 2131362387;
            
            // aapt resource value: 0x7f090254
            public const int textSpacerNoTitle = 2131362388;
            
            // aapt resource value: 0x7f090255
            public const int textSpeed = 2131362389;
            
            // aapt resource value: 0x7f090256
            public const int textSpeedValue = 2131362390;
            
            // aapt resource value: 0x7f090257
            public const int textSub1 = 2131362391;
            
            // aapt resource value: 0x7f090258
            public const int textSub2 = 2131362392;
            
            // aapt resource value: 0x7f090259
            public const int textSub3 = 2131362393;
            
            // aapt resource value: 0x7f09025a
            public const int textSub4 = 2131362394;
            
            // aapt resource value: 0x7f09025b
            public const int textSubItem = 2131362395;
            
            // aapt resource value: 0x7f09025c
            public const int textTab1 = 2131362396;
            
            // aapt resource value: 0x7f09025d
            public const int textTab2 = 2131362397;
            
            // aapt resource value: 0x7f09025e
            public const int textTabFocused = 2131362398;
            
            // aapt resource value: 0x7f09025f
            public const int textTabName = 2131362399;
            
            // aapt resource value: 0x7f090260
            public const int textTarget = 2131362400;
            
            // aapt resource value: 0x7f090261
            public const int textTime = 2131362401;
            
            // aapt resource value: 0x7f090262
            public const int textTitle = 2131362402;
            
            // aapt resource value: 0x7f090263
            public const int textTitleArea = 2131362403;
            
            // aapt resource value: 0x7f090075
            public const int TextUsedCacheSize = 2131361909;
            
            // aapt resource value: 0x7f090264
            public const int textVertBtnCount = 2131362404;
            
            // aapt resource value: 0x7f090265
            public const int textView = 2131362405;
            
            // aapt resource value: 0x7f090266
            public const int textView2 = 2131362406;
            
            // aapt resource value: 0x7f090267
            public const int textView3 = 2131362407;
            
            // aapt resource value: 0x7f090268
            public const int textVolTitle = 2131362408;
            
            // aapt resource value: 0x7f090269
            public const int textVolume = 2131362409;
            
            // aapt resource value: 0x7f09026a
            public const int text_input_password_toggle = 2131362410;
            
            // aapt resource value: 0x7f09026d
            public const int time = 2131362413;
            
            // aapt resource value: 0x7f09026e
            public const int title = 2131362414;
            
            // aapt resource value: 0x7f09026f
            public const int titleDividerNoCustom = 2131362415;
            
            // aapt resource value: 0x7f090270
            public const int title_template = 2131362416;
            
            // aapt resource value: 0x7f090271
            public const int top = 2131362417;
            
            // aapt resource value: 0x7f090272
            public const int topPanel = 2131362418;
            
            // aapt resource value: 0x7f090273
            public const int touch_outside = 2131362419;
            
            // aapt resource value: 0x7f090274
            public const int txtCurrentTotalScore = 2131362420;
            
            // aapt resource value: 0x7f090275
            public const int txtEQBand = 2131362421;
            
            // aapt resource value: 0x7f090276
            public const int txtEQValue = 2131362422;
            
            // aapt resource value: 0x7f090277
            public const int txtFDPath = 2131362423;
            
            // aapt resource value: 0x7f090278
            public const int txtFDTitle = 2131362424;
            
            // aapt resource value: 0x7f090279
            public const int txtMDXErrTitle = 2131362425;
            
            // aapt resource value: 0x7f09027a
            public const int txtMDXFilename = 2131362426;
            
            // aapt resource value: 0x7f09027b
            public const int txtMDXTitle = 2131362427;
            
            // aapt resource value: 0x7f09027c
            public const int txtSearchWord = 2131362428;
            
            // aapt resource value: 0x7f09027d
            public const int txtShuffleAll = 2131362429;
            
            // aapt resource value: 0x7f09027e
            public const int txtSpeanaBarHeight = 2131362430;
            
            // aapt resource value: 0x7f09027f
            public const int txtSpeanaBarNumber = 2131362431;
            
            // aapt resource value: 0x7f090280
            public const int txtSpeanaBarWidth = 2131362432;
            
            // aapt resource value: 0x7f090281
            public const int txtSpeanaPeakHoldSpeed = 2131362433;
            
            // aapt resource value: 0x7f090282
            public const int txtSpeanaPeakHoldTime = 2131362434;
            
            // aapt resource value: 0x7f090283
            public const int txtSpeanaSpeed = 2131362435;
            
            // aapt resource value: 0x7f090284
            public const int txtTotalScore = 2131362436;
            
            // aapt resource value: 0x7f090285
            public const int uniform = 2131362437;
            
            // aapt resource value: 0x7f090286
            public const int up = 2131362438;
            
            // aapt resource value: 0x7f090287
            public const int useLogo = 2131362439;
            
            // aapt resource value: 0x7f090076
            public const int VertBtnDown = 2131361910;
            
            // aapt resource value: 0x7f090077
            public const int VertBtnUp = 2131361911;
            
            // aapt resource value: 0x7f090288
            public const int vertical_guideline = 2131362440;
            
            // aapt resource value: 0x7f090289
            public const int viewBank1 = 2131362441;
            
            // aapt resource value: 0x7f09028a
            public const int viewBank2 = 2131362442;
            
            // aapt resource value: 0x7f09028b
            public const int viewBank3 = 2131362443;
            
            // aapt resource value: 0x7f09028c
            public const int viewBank4 = 2131362444;
            
            // aapt resource value: 0x7f09028d
            public const int viewBank5 = 2131362445;
            
            // aapt resource value: 0x7f09028e
            public const int viewBank6 = 2131362446;
            
            // aapt resource value: 0x7f09028f
            public const int viewDelete = 2131362447;
            
            // aapt resource value: 0x7f090290
            public const int viewListDivider = 2131362448;
            
            // aapt resource value: 0x7f0902a1
            public const int viewpagerDescText = 2131362465;
            
            // aapt resource value: 0x7f0902a2
            public const int viewpagerTabList = 2131362466;
            
            // aapt resource value: 0x7f090291
            public const int viewPalet1 = 2131362449;
            
            // aapt resource value: 0x7f090292
            public const int viewPalet2 = 2131362450;
            
            // aapt resource value: 0x7f090293
            public const int viewPalet3 = 2131362451;
            
            // aapt resource value: 0x7f090294
            public const int viewPalet4 = 2131362452;
            
            // aapt resource value: 0x7f090295
            public const int viewPalet5 = 2131362453;
            
            // aapt resource value: 0x7f090296
            public const int viewPalet6 = 2131362454;
            
            // aapt resource value: 0x7f090297
            public const int viewPlaylist = 2131362455;
            
            // aapt resource value: 0x7f090298
            public const int viewRename = 2131362456;
            
            // aapt resource value: 0x7f090299
            public const int viewSelector = 2131362457;
            
            // aapt resource value: 0x7f09029a
            public const int viewSelectorBK1 = 2131362458;
            
            // aapt resource value: 0x7f09029b
            public const int viewSplit = 2131362459;
            
            // aapt resource value: 0x7f09029c
            public const int viewTab = 2131362460;
            
            // aapt resource value: 0x7f09029d
            public const int viewTabIndicator = 2131362461;
            
            // aapt resource value: 0x7f09029e
            public const int viewTabIndicatorBkLeft = 2131362462;
            
            // aapt resource value: 0x7f09029f
            public const int viewTabIndicatorBkRight = 2131362463;
            
            // aapt resource value: 0x7f0902a0
            public const int view_offset_helper = 2131362464;
            
            // aapt resource value: 0x7f0902a3
            public const int visible = 2131362467;
            
            // aapt resource value: 0x7f0902a4
            public const int webView1 = 2131362468;
            
            // aapt resource value: 0x7f0902a5
            public const int withText = 2131362469;
            
            // aapt resource value: 0x7f0902a6
            public const int wrap = 2131362470;
            
            // aapt resource value: 0x7f0902a7
            public const int wrap_content = 2131362471;
            
            // aapt resource value: 0x7f0a02a8
            public const int AreaEQ = 2131362472;
            
            // aapt resource value: 0x7f0a02a9
            public const int Attribute = 2131362473;
            
            // aapt resource value: 0x7f0a02aa
            public const int Bcolor1 = 2131362474;
            
            // aapt resource value: 0x7f0a02ab
            public const int Bcolor2 = 2131362475;
            
            // aapt resource value: 0x7f0a02ac
            public const int Bcolor3 = 2131362476;
            
            // aapt resource value: 0x7f0a02ad
            public const int Bcolor4 = 2131362477;
            
            // aapt resource value: 0x7f0a02ae
            public const int Bcolor5 = 2131362478;
            
            // aapt resource value: 0x7f0a02af
            public const int Bcolor6 = 2131362479;
            
            // aapt resource value: 0x7f0a02b0
            public const int BtnErrorMDX = 2131362480;
            
            // aapt resource value: 0x7f0a02b1
            public const int BtnFF = 2131362481;
            
            // aapt resource value: 0x7f0a02b2
            public const int BtnLMZa = 2131362482;
            
            // aapt resource value: 0x7f0a02b3
            public const int BtnNext = 2131362483;
            
            // aapt resource value: 0x7f0a02b4
            public const int BtnPlayPause = 2131362484;
            
            // aapt resource value: 0x7f0a02b5
            public const int BtnPrev = 2131362485;
            
            // aapt resource value: 0x7f0a02b6
            public const int BtnRW = 2131362486;
            
            // aapt resource value: 0x7f0a02b7
            public const int ButtonDisplay = 2131362487;
            
            // aapt resource value: 0x7f0a02b8
            public const int ColorChangerModeDisable = 2131362488;
            
            // aapt resource value: 0x7f0a02b9
            public const int ColorChangerModeMusic = 2131362489;
            
            // aapt resource value: 0x7f0a02ba
            public const int ColorChangerModeStartup = 2131362490;
            
            // aapt resource value: 0x7f0a02bb
            public const int ColorChangerTimeText = 2131362491;
            
            // aapt resource value: 0x7f0a02bc
            public const int ColorChangerTimes = 2131362492;
            
            // aapt resource value: 0x7f0a02bd
            public const int ColorIndicatorAttribute = 2131362493;
            
            // aapt resource value: 0x7f0a02be
            public const int ColorIndicatorBK = 2131362494;
            
            // aapt resource value: 0x7f0a02bf
            public const int ColorIndicatorButton1 = 2131362495;
            
            // aapt resource value: 0x7f0a02c0
            public const int ColorIndicatorButtonBack = 2131362496;
            
            // aapt resource value: 0x7f0a02c1
            public const int ColorIndicatorDirectory = 2131362497;
            
            // aapt resource value: 0x7f0a02c2
            public const int ColorIndicatorIndicator = 2131362498;
            
            // aapt resource value: 0x7f0a02c3
            public const int ColorIndicatorInfo = 2131362499;
            
            // aapt resource value: 0x7f0a02c4
            public const int ColorIndicatorRB = 2131362500;
            
            // aapt resource value: 0x7f0a02c5
            public const int ColorIndicatorSelector = 2131362501;
            
            // aapt resource value: 0x7f0a02c6
            public const int ColorIndicatorSelectorDivider = 2131362502;
            
            // aapt resource value: 0x7f0a02c7
            public const int ColorIndicatorTab = 2131362503;
            
            // aapt resource value: 0x7f0a02c8
            public const int ColorIndicatorTabText = 2131362504;
            
            // aapt resource value: 0x7f0a02c9
            public const int ColorIndicatorTitle = 2131362505;
            
            // aapt resource value: 0x7f0a02ca
            public const int ColorIndicatorTitleFocused = 2131362506;
            
            // aapt resource value: 0x7f0a02cb
            public const int ColorPanelBK2 = 2131362507;
            
            // aapt resource value: 0x7f0a02cc
            public const int ColorPanelBKIndicatorPanel1 = 2131362508;
            
            // aapt resource value: 0x7f0a02cd
            public const int ColorPanelText1 = 2131362509;
            
            // aapt resource value: 0x7f0a02ce
            public const int ColorPanelText2 = 2131362510;
            
            // aapt resource value: 0x7f0a02cf
            public const int ColorPatternEditTextEntryName = 2131362511;
            
            // aapt resource value: 0x7f0a02d0
            public const int ColorPicker = 2131362512;
            
            // aapt resource value: 0x7f0a02d1
            public const int ColorSamplePickerGridView1ItemColorSample = 2131362513;
            
            // aapt resource value: 0x7f0a02d2
            public const int ColorSeekbarLeft = 2131362514;
            
            // aapt resource value: 0x7f0a02d3
            public const int ColorSeekbarRight = 2131362515;
            
            // aapt resource value: 0x7f0a02d4
            public const int ColorSeekbarThumb = 2131362516;
            
            // aapt resource value: 0x7f0a02d5
            public const int ColorpatternSelectorTextPatternName = 2131362517;
            
            // aapt resource value: 0x7f0a02d6
            public const int CompactNotifLayout = 2131362518;
            
            // aapt resource value: 0x7f0a02d7
            public const int DigestPlayFromText = 2131362519;
            
            // aapt resource value: 0x7f0a02d8
            public const int DigestPlayPeriod = 2131362520;
            
            // aapt resource value: 0x7f0a02d9
            public const int DigestPlayPeriodText = 2131362521;
            
            // aapt resource value: 0x7f0a02da
            public const int DigestPlayPositionFrom = 2131362522;
            
            // aapt resource value: 0x7f0a02db
            public const int DigestPlayPositionTo = 2131362523;
            
            // aapt resource value: 0x7f0a02dc
            public const int DigestPlayToText = 2131362524;
            
            // aapt resource value: 0x7f0a02dd
            public const int Directory = 2131362525;
            
            // aapt resource value: 0x7f0a02de
            public const int EQAddNew = 2131362526;
            
            // aapt resource value: 0x7f0a02df
            public const int EQBandName = 2131362527;
            
            // aapt resource value: 0x7f0a02e0
            public const int EQDelete = 2131362528;
            
            // aapt resource value: 0x7f0a02e1
            public const int EQDisplayValue = 2131362529;
            
            // aapt resource value: 0x7f0a02e2
            public const int EQPopupTitle = 2131362530;
            
            // aapt resource value: 0x7f0a02e3
            public const int EQRename = 2131362531;
            
            // aapt resource value: 0x7f0a02e4
            public const int EQSeekBar = 2131362532;
            
            // aapt resource value: 0x7f0a02e5
            public const int EQSeekBarReset = 2131362533;
            
            // aapt resource value: 0x7f0a02e6
            public const int EQSpinner = 2131362534;
            
            // aapt resource value: 0x7f0a02e7
            public const int EQSwitch = 2131362535;
            
            // aapt resource value: 0x7f0a02e8
            public const int EqulizerPopupArea = 2131362536;
            
            // aapt resource value: 0x7f0a02e9
            public const int FBtnCustomShuffle = 2131362537;
            
            // aapt resource value: 0x7f0a02ea
            public const int FBtnDummyShuffle = 2131362538;
            
            // aapt resource value: 0x7f0a02eb
            public const int FBtnShuffleAll = 2131362539;
            
            // aapt resource value: 0x7f0a02ec
            public const int FCheckBox = 2131362540;
            
            // aapt resource value: 0x7f0a02ed
            public const int FCheckText = 2131362541;
            
            // aapt resource value: 0x7f0a02ee
            public const int FLayout = 2131362542;
            
            // aapt resource value: 0x7f0a02ef
            public const int FSeekTotalScore = 2131362543;
            
            // aapt resource value: 0x7f0a02f0
            public const int FSpinAllAlbum = 2131362544;
            
            // aapt resource value: 0x7f0a02f1
            public const int FSpinAllArtist = 2131362545;
            
            // aapt resource value: 0x7f0a02f2
            public const int FSpinAllGenre = 2131362546;
            
            // aapt resource value: 0x7f0a02f3
            public const int FSpinFavorAlbum = 2131362547;
            
            // aapt resource value: 0x7f0a02f4
            public const int FSpinFavorArtist = 2131362548;
            
            // aapt resource value: 0x7f0a02f5
            public const int FSpinFavorGenre = 2131362549;
            
            // aapt resource value: 0x7f0a02f6
            public const int FTexCurrenttTotalScore = 2131362550;
            
            // aapt resource value: 0x7f0a02f7
            public const int FTextAllSongs = 2131362551;
            
            // aapt resource value: 0x7f0a02f8
            public const int FTextTotalScore = 2131362552;
            
            // aapt resource value: 0x7f0a02f9
            public const int HelpText = 2131362553;
            
            // aapt resource value: 0x7f0a02fa
            public const int IndicatorBackLinearLayout = 2131362554;
            
            // aapt resource value: 0x7f0a02fb
            public const int IndicatorView = 2131362555;
            
            // aapt resource value: 0x7f0a02fc
            public const int InformationView = 2131362556;
            
            // aapt resource value: 0x7f0a02fd
            public const int LayoutEq = 2131362557;
            
            // aapt resource value: 0x7f0a02fe
            public const int No = 2131362558;
            
            // aapt resource value: 0x7f0a02ff
            public const int No2 = 2131362559;
            
            // aapt resource value: 0x7f0a0300
            public const int NoTab = 2131362560;
            
            // aapt resource value: 0x7f0a0301
            public const int PanelBK = 2131362561;
            
            // aapt resource value: 0x7f0a0302
            public const int Panel_SpeanaSetting_BarNumber = 2131362562;
            
            // aapt resource value: 0x7f0a0303
            public const int Panel_SpeanaSetting_BarNumber_Text = 2131362563;
            
            // aapt resource value: 0x7f0a0304
            public const int Panel_SpeanaSetting_BarWidth = 2131362564;
            
            // aapt resource value: 0x7f0a0305
            public const int Panel_SpeanaSetting_BarWidth_Text = 2131362565;
            
            // aapt resource value: 0x7f0a0306
            public const int Panel_SpeanaSetting_Height = 2131362566;
            
            // aapt resource value: 0x7f0a0307
            public const int Panel_SpeanaSetting_Height_Text = 2131362567;
            
            // aapt resource value: 0x7f0a0308
            public const int Panel_SpeanaSetting_Monochrome = 2131362568;
            
            // aapt resource value: 0x7f0a0309
            public const int Panel_SpeanaSetting_Normal = 2131362569;
            
            // aapt resource value: 0x7f0a030a
            public const int Panel_SpeanaSetting_PeakHoldFix = 2131362570;
            
            // aapt resource value: 0x7f0a030b
            public const int Panel_SpeanaSetting_PeakHoldOff = 2131362571;
            
            // aapt resource value: 0x7f0a030c
            public const int Panel_SpeanaSetting_PeakHoldSpeed = 2131362572;
            
            // aapt resource value: 0x7f0a030d
            public const int Panel_SpeanaSetting_PeakHoldSpeed_Text = 2131362573;
            
            // aapt resource value: 0x7f0a030e
            public const int Panel_SpeanaSetting_PeakHoldTime = 2131362574;
            
            // aapt resource value: 0x7f0a030f
            public const int Panel_SpeanaSetting_PeakHoldTime_Text = 2131362575;
            
            // aapt resource value: 0x7f0a0310
            public const int Panel_SpeanaSetting_PeakHoldVar = 2131362576;
            
            // aapt resource value: 0x7f0a0311
            public const int Panel_SpeanaSetting_Rain = 2131362577;
            
            // aapt resource value: 0x7f0a0312
            public const int Panel_SpeanaSetting_Reverse = 2131362578;
            
            // aapt resource value: 0x7f0a0313
            public const int Panel_SpeanaSetting_Speed = 2131362579;
            
            // aapt resource value: 0x7f0a0314
            public const int Panel_SpeanaSetting_Speed_Text = 2131362580;
            
            // aapt resource value: 0x7f0a0315
            public const int ParamSelectorCancelBtn = 2131362581;
            
            // aapt resource value: 0x7f0a0316
            public const int ParamSelectorOKBtn = 2131362582;
            
            // aapt resource value: 0x7f0a0317
            public const int ParamSelectorTitle = 2131362583;
            
            // aapt resource value: 0x7f0a0318
            public const int Pcolor1 = 2131362584;
            
            // aapt resource value: 0x7f0a0319
            public const int Pcolor2 = 2131362585;
            
            // aapt resource value: 0x7f0a031a
            public const int Pcolor3 = 2131362586;
            
            // aapt resource value: 0x7f0a031b
            public const int Pcolor4 = 2131362587;
            
            // aapt resource value: 0x7f0a031c
            public const int Pcolor5 = 2131362588;
            
            // aapt resource value: 0x7f0a031d
            public const int Pcolor6 = 2131362589;
            
            // aapt resource value: 0x7f0a031e
            public const int PlayTab = 2131362590;
            
            // aapt resource value: 0x7f0a031f
            public const int PlaybackPitchDown = 2131362591;
            
            // aapt resource value: 0x7f0a0320
            public const int PlaybackPitchReset = 2131362592;
            
            // aapt resource value: 0x7f0a0321
            public const int PlaybackPitchUp = 2131362593;
            
            // aapt resource value: 0x7f0a0322
            public const int PlaybackPitchValue = 2131362594;
            
            // aapt resource value: 0x7f0a0323
            public const int PlaybackSpeedDown = 2131362595;
            
            // aapt resource value: 0x7f0a0324
            public const int PlaybackSpeedReset = 2131362596;
            
            // aapt resource value: 0x7f0a0325
            public const int PlaybackSpeedUp = 2131362597;
            
            // aapt resource value: 0x7f0a0326
            public const int PlaybackSpeedValue = 2131362598;
            
            // aapt resource value: 0x7f0a0327
            public const int PopLayout = 2131362599;
            
            // aapt resource value: 0x7f0a0328
            public const int ProgressBackLinearLayout = 2131362600;
            
            // aapt resource value: 0x7f0a0329
            public const int Redo = 2131362601;
            
            // aapt resource value: 0x7f0a032a
            public const int ScanProgress = 2131362602;
            
            // aapt resource value: 0x7f0a032b
            public const int SeekLoop = 2131362603;
            
            // aapt resource value: 0x7f0a032c
            public const int SeekVolume = 2131362604;
            
            // aapt resource value: 0x7f0a032d
            public const int SelectBD = 2131362605;
            
            // aapt resource value: 0x7f0a032e
            public const int SelectBack = 2131362606;
            
            // aapt resource value: 0x7f0a032f
            public const int SelectBamd = 2131362607;
            
            // aapt resource value: 0x7f0a0330
            public const int SelectorTab = 2131362608;
            
            // aapt resource value: 0x7f0a0331
            public const int SelectorTab0 = 2131362609;
            
            // aapt resource value: 0x7f0a0332
            public const int SettingPanelLinearTab = 2131362610;
            
            // aapt resource value: 0x7f0a0333
            public const int SettingPanelTextViewTab = 2131362611;
            
            // aapt resource value: 0x7f0a0334
            public const int SolleVelMdxChk = 2131362612;
            
            // aapt resource value: 0x7f0a0335
            public const int SolleVelMdxErr = 2131362613;
            
            // aapt resource value: 0x7f0a0336
            public const int SolleVelMdxErrBtn = 2131362614;
            
            // aapt resource value: 0x7f0a0337
            public const int SolleVelMdxPath = 2131362615;
            
            // aapt resource value: 0x7f0a0338
            public const int SolleVelMdxTitle = 2131362616;
            
            // aapt resource value: 0x7f0a0339
            public const int StartUpColorPartsSelectorListView1 = 2131362617;
            
            // aapt resource value: 0x7f0a033a
            public const int StartUpColorSamplePickerGridView1 = 2131362618;
            
            // aapt resource value: 0x7f0a033b
            public const int Tab = 2131362619;
            
            // aapt resource value: 0x7f0a033c
            public const int TabButtonListView = 2131362620;
            
            // aapt resource value: 0x7f0a033d
            public const int TextPanel = 2131362621;
            
            // aapt resource value: 0x7f0a033e
            public const int TextPanel2 = 2131362622;
            
            // aapt resource value: 0x7f0a033f
            public const int Undo = 2131362623;
            
            // aapt resource value: 0x7f0a0340
            public const int View1 = 2131362624;
            
            // aapt resource value: 0x7f0a0341
            public const int View2 = 2131362625;
            
            // aapt resource value: 0x7f0a0342
            public const int View3 = 2131362626;
            
            // aapt resource value: 0x7f0a0343
            public const int View4 = 2131362627;
            
            // aapt resource value: 0x7f0a0344
            public const int View5 = 2131362628;
            
            // aapt resource value: 0x7f0a0345
            public const int View6 = 2131362629;
            
            // aapt resource value: 0x7f0a0346
            public const int ViewpagerEditorTitle = 2131362630;
            
            // aapt resource value: 0x7f0a0347
            public const int WideNotifLayout = 2131362631;
            
            // aapt resource value: 0x7f0a0348
            public const int a2dp_name = 2131362632;
            
            // aapt resource value: 0x7f0a0349
            public const int aguainfo_album = 2131362633;
            
            // aapt resource value: 0x7f0a034a
            public const int aguainfo_album_colname = 2131362634;
            
            // aapt resource value: 0x7f0a034b
            public const int aguainfo_album_image = 2131362635;
            
            // aapt resource value: 0x7f0a034c
            public const int aguainfo_albumartist = 2131362636;
            
            // aapt resource value: 0x7f0a034d
            public const int aguainfo_albumartist_colname = 2131362637;
            
            // aapt resource value: 0x7f0a034e
            public const int aguainfo_albumartist_image = 2131362638;
            
            // aapt resource value: 0x7f0a034f
            public const int aguainfo_artist = 2131362639;
            
            // aapt resource value: 0x7f0a0350
            public const int aguainfo_artist_colname = 2131362640;
            
            // aapt resource value: 0x7f0a0351
            public const int aguainfo_artist_image = 2131362641;
            
            // aapt resource value: 0x7f0a0352
            public const int aguainfo_composer = 2131362642;
            
            // aapt resource value: 0x7f0a0353
            public const int aguainfo_filename = 2131362643;
            
            // aapt resource value: 0x7f0a0354
            public const int aguainfo_filepath = 2131362644;
            
            // aapt resource value: 0x7f0a0355
            public const int aguainfo_filepath_colname = 2131362645;
            
            // aapt resource value: 0x7f0a0356
            public const int aguainfo_filepath_image = 2131362646;
            
            // aapt resource value: 0x7f0a0357
            public const int aguainfo_filesize = 2131362647;
            
            // aapt resource value: 0x7f0a0358
            public const int aguainfo_genre = 2131362648;
            
            // aapt resource value: 0x7f0a0359
            public const int aguainfo_genre_colname = 2131362649;
            
            // aapt resource value: 0x7f0a035a
            public const int aguainfo_genre_image = 2131362650;
            
            // aapt resource value: 0x7f0a035b
            public const int aguainfo_playtimes = 2131362651;
            
            // aapt resource value: 0x7f0a035c
            public const int aguainfo_score = 2131362652;
            
            // aapt resource value: 0x7f0a035d
            public const int aguainfo_star1 = 2131362653;
            
            // aapt resource value: 0x7f0a035e
            public const int aguainfo_star2 = 2131362654;
            
            // aapt resource value: 0x7f0a035f
            public const int aguainfo_star3 = 2131362655;
            
            // aapt resource value: 0x7f0a0360
            public const int aguainfo_star4 = 2131362656;
            
            // aapt resource value: 0x7f0a0361
            public const int aguainfo_star5 = 2131362657;
            
            // aapt resource value: 0x7f0a0362
            public const int aguainfo_title = 2131362658;
            
            // aapt resource value: 0x7f0a0363
            public const int aguainfo_title_colname = 2131362659;
            
            // aapt resource value: 0x7f0a0364
            public const int aguainfo_title_image = 2131362660;
            
            // aapt resource value: 0x7f0a0365
            public const int albumArt = 2131362661;
            
            // aapt resource value: 0x7f0a0366
            public const int area_visualizer = 2131362662;
            
            // aapt resource value: 0x7f0a0367
            public const int btnAddNew = 2131362663;
            
            // aapt resource value: 0x7f0a0368
            public const int btnDelete = 2131362664;
            
            // aapt resource value: 0x7f0a0369
            public const int btnEdit = 2131362665;
            
            // aapt resource value: 0x7f0a036a
            public const int btnReloadMDX = 2131362666;
            
            // aapt resource value: 0x7f0a036b
            public const int btnReset = 2131362667;
            
            // aapt resource value: 0x7f0a036c
            public const int btnSelectDir = 2131362668;
            
            // aapt resource value: 0x7f0a036d
            public const int btnSelectMDXDir = 2131362669;
            
            // aapt resource value: 0x7f0a036e
            public const int btnSelectorClearCache = 2131362670;
            
            // aapt resource value: 0x7f0a036f
            public const int btn_BtoP = 2131362671;
            
            // aapt resource value: 0x7f0a0370
            public const int btn_BtoPall = 2131362672;
            
            // aapt resource value: 0x7f0a0371
            public const int btn_ColorSample = 2131362673;
            
            // aapt resource value: 0x7f0a0372
            public const int btn_Pattern = 2131362674;
            
            // aapt resource value: 0x7f0a0373
            public const int btn_PtoB = 2131362675;
            
            // aapt resource value: 0x7f0a0374
            public const int btn_PtoBall = 2131362676;
            
            // aapt resource value: 0x7f0a0375
            public const int btn_Sample = 2131362677;
            
            // aapt resource value: 0x7f0a0376
            public const int btn_ShowList = 2131362678;
            
            // aapt resource value: 0x7f0a0377
            public const int btn_colorEditorBack = 2131362679;
            
            // aapt resource value: 0x7f0a0378
            public const int btn_colorEditorOK = 2131362680;
            
            // aapt resource value: 0x7f0a0379
            public const int btn_folder_up = 2131362681;
            
            // aapt resource value: 0x7f0a037a
            public const int btn_queue = 2131362682;
            
            // aapt resource value: 0x7f0a037b
            public const int buffer = 2131362683;
            
            // aapt resource value: 0x7f0a037c
            public const int button0 = 2131362684;
            
            // aapt resource value: 0x7f0a037d
            public const int button1 = 2131362685;
            
            // aapt resource value: 0x7f0a037e
            public const int button2 = 2131362686;
            
            // aapt resource value: 0x7f0a037f
            public const int button3 = 2131362687;
            
            // aapt resource value: 0x7f0a0380
            public const int button4 = 2131362688;
            
            // aapt resource value: 0x7f0a0381
            public const int button5 = 2131362689;
            
            // aapt resource value: 0x7f0a0382
            public const int button6 = 2131362690;
            
            // aapt resource value: 0x7f0a0383
            public const int button7 = 2131362691;
            
            // aapt resource value: 0x7f0a0384
            public const int button8 = 2131362692;
            
            // aapt resource value: 0x7f0a0385
            public const int button9 = 2131362693;
            
            // aapt resource value: 0x7f0a0386
            public const int buttonA = 2131362694;
            
            // aapt resource value: 0x7f0a0387
            public const int buttonB = 2131362695;
            
            // aapt resource value: 0x7f0a0388
            public const int buttonBS = 2131362696;
            
            // aapt resource value: 0x7f0a0389
            public const int buttonC = 2131362697;
            
            // aapt resource value: 0x7f0a038a
            public const int buttonD = 2131362698;
            
            // aapt resource value: 0x7f0a038b
            public const int buttonE = 2131362699;
            
            // aapt resource value: 0x7f0a038c
            public const int buttonF = 2131362700;
            
            // aapt resource value: 0x7f0a038d
            public const int buttonMinus = 2131362701;
            
            // aapt resource value: 0x7f0a038e
            public const int buttonOK = 2131362702;
            
            // aapt resource value: 0x7f0a038f
            public const int buttonPlus = 2131362703;
            
            // aapt resource value: 0x7f0a0390
            public const int check = 2131362704;
            
            // aapt resource value: 0x7f0a0391
            public const int checkFadeIn = 2131362705;
            
            // aapt resource value: 0x7f0a0392
            public const int checkSelectorAlbum = 2131362706;
            
            // aapt resource value: 0x7f0a0393
            public const int checkSelectorArtist = 2131362707;
            
            // aapt resource value: 0x7f0a0394
            public const int checkSelectorDir = 2131362708;
            
            // aapt resource value: 0x7f0a0395
            public const int checkSelectorGenre = 2131362709;
            
            // aapt resource value: 0x7f0a0396
            public const int checkSelectorSong = 2131362710;
            
            // aapt resource value: 0x7f0a0397
            public const int chkMDXAlbumEnable = 2131362711;
            
            // aapt resource value: 0x7f0a0398
            public const int chkMDXArtistEnable = 2131362712;
            
            // aapt resource value: 0x7f0a0399
            public const int chkMDXEnable = 2131362713;
            
            // aapt resource value: 0x7f0a039a
            public const int chkMDXGenreEnable = 2131362714;
            
            // aapt resource value: 0x7f0a039b
            public const int clipbtn = 2131362715;
            
            // aapt resource value: 0x7f0a039c
            public const int closeSearch = 2131362716;
            
            // aapt resource value: 0x7f0a039d
            public const int colorsetRadioButton = 2131362717;
            
            // aapt resource value: 0x7f0a039e
            public const int delete = 2131362718;
            
            // aapt resource value: 0x7f0a03a4
            public const int dummyBtn = 2131362724;
            
            // aapt resource value: 0x7f0a03a5
            public const int editA = 2131362725;
            
            // aapt resource value: 0x7f0a03a6
            public const int editB = 2131362726;
            
            // aapt resource value: 0x7f0a03a7
            public const int editG = 2131362727;
            
            // aapt resource value: 0x7f0a03a8
            public const int editH = 2131362728;
            
            // aapt resource value: 0x7f0a03a9
            public const int editR = 2131362729;
            
            // aapt resource value: 0x7f0a03aa
            public const int editS = 2131362730;
            
            // aapt resource value: 0x7f0a03ab
            public const int editType = 2131362731;
            
            // aapt resource value: 0x7f0a03ac
            public const int editV = 2131362732;
            
            // aapt resource value: 0x7f0a03ad
            public const int editpanel1 = 2131362733;
            
            // aapt resource value: 0x7f0a03ae
            public const int evaluate_hidden = 2131362734;
            
            // aapt resource value: 0x7f0a03af
            public const int extra_popup_button = 2131362735;
            
            // aapt resource value: 0x7f0a03b0
            public const int file_dml_cancelbtn = 2131362736;
            
            // aapt resource value: 0x7f0a03b1
            public const int file_dml_okbtn = 2131362737;
            
            // aapt resource value: 0x7f0a03b2
            public const int file_dmllistview = 2131362738;
            
            // aapt resource value: 0x7f0a03b3
            public const int file_dmlpath = 2131362739;
            
            // aapt resource value: 0x7f0a03b4
            public const int file_dmlspinner1 = 2131362740;
            
            // aapt resource value: 0x7f0a03b5
            public const int file_dmltitle = 2131362741;
            
            // aapt resource value: 0x7f0a03b6
            public const int file_layoutview_checkbox = 2131362742;
            
            // aapt resource value: 0x7f0a03b7
            public const int file_layoutview_filename = 2131362743;
            
            // aapt resource value: 0x7f0a03b8
            public const int file_layoutview_imageview = 2131362744;
            
            // aapt resource value: 0x7f0a03b9
            public const int freemem = 2131362745;
            
            // aapt resource value: 0x7f0a03ba
            public const int helper_button = 2131362746;
            
            // aapt resource value: 0x7f0a03bb
            public const int history_lv = 2131362747;
            
            // aapt resource value: 0x7f0a03bc
            public const int history_path = 2131362748;
            
            // aapt resource value: 0x7f0a03bd
            public const int history_position = 2131362749;
            
            // aapt resource value: 0x7f0a03be
            public const int history_title = 2131362750;
            
            // aapt resource value: 0x7f0a03bf
            public const int horizonalbuttons = 2131362751;
            
            // aapt resource value: 0x7f0a03c0
            public const int imageSelector = 2131362752;
            
            // aapt resource value: 0x7f0a03c1
            public const int info_area = 2131362753;
            
            // aapt resource value: 0x7f0a03c2
            public const int layoutButtonArea = 2131362754;
            
            // aapt resource value: 0x7f0a03c3
            public const int lib1 = 2131362755;
            
            // aapt resource value: 0x7f0a03c4
            public const int lib2 = 2131362756;
            
            // aapt resource value: 0x7f0a03c5
            public const int lib3 = 2131362757;
            
            // aapt resource value: 0x7f0a03c6
            public const int lib4 = 2131362758;
            
            // aapt resource value: 0x7f0a03c7
            public const int lib5 = 2131362759;
            
            // aapt resource value: 0x7f0a03c8
            public const int lib6 = 2131362760;
            
            // aapt resource value: 0x7f0a03c9
            public const int linearLayoutPanelBackSetting = 2131362761;
            
            // aapt resource value: 0x7f0a03ca
            public const int linearLayoutPanelButtonWork = 2131362762;
            
            // aapt resource value: 0x7f0a03cb
            public const int linearLayoutSettingSelector = 2131362763;
            
            // aapt resource value: 0x7f0a03cc
            public const int listCheck = 2131362764;
            
            // aapt resource value: 0x7f0a03cd
            public const int listView_colorEdit = 2131362765;
            
            // aapt resource value: 0x7f0a03ce
            public const int list_icon = 2131362766;
            
            // aapt resource value: 0x7f0a03cf
            public const int lv = 2131362767;
            
            // aapt resource value: 0x7f0a03d0
            public const int noTextView = 2131362768;
            
            // aapt resource value: 0x7f0a03d1
            public const int panel_alarm_icon = 2131362769;
            
            // aapt resource value: 0x7f0a03d2
            public const int panel_alarm_time = 2131362770;
            
            // aapt resource value: 0x7f0a03d3
            public const int panel_artist = 2131362771;
            
            // aapt resource value: 0x7f0a03d4
            public const int panel_attribute = 2131362772;
            
            // aapt resource value: 0x7f0a03d5
            public const int panel_attribute_pitch = 2131362773;
            
            // aapt resource value: 0x7f0a03d6
            public const int panel_attribute_speed = 2131362774;
            
            // aapt resource value: 0x7f0a03d7
            public const int panel_battery = 2131362775;
            
            // aapt resource value: 0x7f0a03d8
            public const int panel_battery_area = 2131362776;
            
            // aapt resource value: 0x7f0a03d9
            public const int panel_bk1 = 2131362777;
            
            // aapt resource value: 0x7f0a03da
            public const int panel_bottomline = 2131362778;
            
            // aapt resource value: 0x7f0a03db
            public const int panel_clock = 2131362779;
            
            // aapt resource value: 0x7f0a03dc
            public const int panel_digest_time = 2131362780;
            
            // aapt resource value: 0x7f0a03dd
            public const int panel_duration = 2131362781;
            
            // aapt resource value: 0x7f0a03de
            public const int panel_eqv_icon = 2131362782;
            
            // aapt resource value: 0x7f0a03df
            public const int panel_gapless_icon = 2131362783;
            
            // aapt resource value: 0x7f0a03e0
            public const int panel_icon1 = 2131362784;
            
            // aapt resource value: 0x7f0a03e1
            public const int panel_icon2 = 2131362785;
            
            // aapt resource value: 0x7f0a03e2
            public const int panel_lmza = 2131362786;
            
            // aapt resource value: 0x7f0a03e3
            public const int panel_lmza_icon = 2131362787;
            
            // aapt resource value: 0x7f0a03e4
            public const int panel_place = 2131362788;
            
            // aapt resource value: 0x7f0a03e5
            public const int panel_playposition = 2131362789;
            
            // aapt resource value: 0x7f0a03e6
            public const int panel_playtime = 2131362790;
            
            // aapt resource value: 0x7f0a03e7
            public const int panel_popup = 2131362791;
            
            // aapt resource value: 0x7f0a03e8
            public const int panel_repeat_icon = 2131362792;
            
            // aapt resource value: 0x7f0a03e9
            public const int panel_slash = 2131362793;
            
            // aapt resource value: 0x7f0a03ea
            public const int panel_sleep_icon = 2131362794;
            
            // aapt resource value: 0x7f0a03eb
            public const int panel_sleep_time = 2131362795;
            
            // aapt resource value: 0x7f0a03ec
            public const int panel_title = 2131362796;
            
            // aapt resource value: 0x7f0a03ed
            public const int panel_titlearea = 2131362797;
            
            // aapt resource value: 0x7f0a03ee
            public const int panel_volume_area = 2131362798;
            
            // aapt resource value: 0x7f0a03ef
            public const int panel_volume_label = 2131362799;
            
            // aapt resource value: 0x7f0a03f0
            public const int panel_volume_value = 2131362800;
            
            // aapt resource value: 0x7f0a03f1
            public const int panel_x68_icon = 2131362801;
            
            // aapt resource value: 0x7f0a03f2
            public const int play_status = 2131362802;
            
            // aapt resource value: 0x7f0a03f3
            public const int play_status_title = 2131362803;
            
            // aapt resource value: 0x7f0a03f4
            public const int playlist = 2131362804;
            
            // aapt resource value: 0x7f0a03f5
            public const int plspace = 2131362805;
            
            // aapt resource value: 0x7f0a03f6
            public const int plspace_leftline = 2131362806;
            
            // aapt resource value: 0x7f0a03f7
            public const int popup_bottomleft_resize = 2131362807;
            
            // aapt resource value: 0x7f0a03f8
            public const int popup_bottomright_resize = 2131362808;
            
            // aapt resource value: 0x7f0a03f9
            public const int popup_charset = 2131362809;
            
            // aapt resource value: 0x7f0a03fa
            public const int popup_lyrics_main = 2131362810;
            
            // aapt resource value: 0x7f0a03fb
            public const int popup_maxmin = 2131362811;
            
            // aapt resource value: 0x7f0a03fc
            public const int popup_topbar = 2131362812;
            
            // aapt resource value: 0x7f0a03fd
            public const int progress = 2131362813;
            
            // aapt resource value: 0x7f0a03fe
            public const int progressSelUsedCacheSize = 2131362814;
            
            // aapt resource value: 0x7f0a03ff
            public const int queuearea = 2131362815;
            
            // aapt resource value: 0x7f0a0400
            public const int queuelist = 2131362816;
            
            // aapt resource value: 0x7f0a0401
            public const int rb_compact0 = 2131362817;
            
            // aapt resource value: 0x7f0a0402
            public const int rb_compact1 = 2131362818;
            
            // aapt resource value: 0x7f0a0403
            public const int rb_compact2 = 2131362819;
            
            // aapt resource value: 0x7f0a0404
            public const int rb_compact3 = 2131362820;
            
            // aapt resource value: 0x7f0a0405
            public const int rb_wide0 = 2131362821;
            
            // aapt resource value: 0x7f0a0406
            public const int rb_wide1 = 2131362822;
            
            // aapt resource value: 0x7f0a0407
            public const int rb_wide2 = 2131362823;
            
            // aapt resource value: 0x7f0a0408
            public const int rb_wide3 = 2131362824;
            
            // aapt resource value: 0x7f0a0409
            public const int rb_wide4 = 2131362825;
            
            // aapt resource value: 0x7f0a040a
            public const int rb_wide5 = 2131362826;
            
            // aapt resource value: 0x7f0a040b
            public const int rename = 2131362827;
            
            // aapt resource value: 0x7f0a040c
            public const int repeat_hidden = 2131362828;
            
            // aapt resource value: 0x7f0a040d
            public const int root_layout = 2131362829;
            
            // aapt resource value: 0x7f0a040e
            public const int row_del_cancel_icon = 2131362830;
            
            // aapt resource value: 0x7f0a040f
            public const int row_del_icon = 2131362831;
            
            // aapt resource value: 0x7f0a0410
            public const int row_icon = 2131362832;
            
            // aapt resource value: 0x7f0a0411
            public const int row_random_icon = 2131362833;
            
            // aapt resource value: 0x7f0a0412
            public const int rowtext = 2131362834;
            
            // aapt resource value: 0x7f0a0413
            public const int rowtext_sub1 = 2131362835;
            
            // aapt resource value: 0x7f0a0414
            public const int rowtext_sub2 = 2131362836;
            
            // aapt resource value: 0x7f0a0415
            public const int rowtext_sub3 = 2131362837;
            
            // aapt resource value: 0x7f0a0416
            public const int sb_eq = 2131362838;
            
            // aapt resource value: 0x7f0a0417
            public const int searchAction = 2131362839;
            
            // aapt resource value: 0x7f0a0418
            public const int searchHistory = 2131362840;
            
            // aapt resource value: 0x7f0a0419
            public const int searchInput = 2131362841;
            
            // aapt resource value: 0x7f0a041a
            public const int searchResultList = 2131362842;
            
            // aapt resource value: 0x7f0a041b
            public const int searchSetting = 2131362843;
            
            // aapt resource value: 0x7f0a041c
            public const int searchShuffle = 2131362844;
            
            // aapt resource value: 0x7f0a041d
            public const int searchText = 2131362845;
            
            // aapt resource value: 0x7f0a041e
            public const int searchbtn = 2131362846;
            
            // aapt resource value: 0x7f0a041f
            public const int seekMaxCache = 2131362847;
            
            // aapt resource value: 0x7f0a0420
            public const int seekMaxSelector = 2131362848;
            
            // aapt resource value: 0x7f0a0421
            public const int settingButton1 = 2131362849;
            
            // aapt resource value: 0x7f0a0422
            public const int sp_eqPreset = 2131362850;
            
            // aapt resource value: 0x7f0a0423
            public const int subTextView1 = 2131362851;
            
            // aapt resource value: 0x7f0a0424
            public const int subTextView2 = 2131362852;
            
            // aapt resource value: 0x7f0a0425
            public const int subTextView3 = 2131362853;
            
            // aapt resource value: 0x7f0a0426
            public const int subValueSeekbar = 2131362854;
            
            // aapt resource value: 0x7f0a0427
            public const int subValueText = 2131362855;
            
            // aapt resource value: 0x7f0a0428
            public const int text1 = 2131362856;
            
            // aapt resource value: 0x7f0a0429
            public const int text3 = 2131362857;
            
            // aapt resource value: 0x7f0a042a
            public const int text4 = 2131362858;
            
            // aapt resource value: 0x7f0a042b
            public const int text5 = 2131362859;
            
            // aapt resource value: 0x7f0a042c
            public const int textCount = 2131362860;
            
            // aapt resource value: 0x7f0a042d
            public const int textDir = 2131362861;
            
            // aapt resource value: 0x7f0a042e
            public const int textImageSize = 2131362862;
            
            // aapt resource value: 0x7f0a042f
            public const int textLoop = 2131362863;
            
            // aapt resource value: 0x7f0a0430
            public const int textMaxCacheSize = 2131362864;
            
            // aapt resource value: 0x7f0a0431
            public const int textSelectorDir = 2131362865;
            
            // aapt resource value: 0x7f0a0432
            public const int textUsedCacheSize = 2131362866;
            
            // aapt resource value: 0x7f0a0433
            public const int textViewLeadAttribute = 2131362867;
            
            // aapt resource value: 0x7f0a0434
            public const int textViewLeadAttributeDivider = 2131362868;
            
            // aapt resource value: 0x7f0a0435
            public const int textViewLeadDirectory = 2131362869;
            
            // aapt resource value: 0x7f0a0436
            public const int textViewLeadTitle = 2131362870;
            
            // aapt resource value: 0x7f0a0437
            public const int textViewLeadTitleFocused = 2131362871;
            
            // aapt resource value: 0x7f0a0438
            public const int textViewPanelTextFilename = 2131362872;
            
            // aapt resource value: 0x7f0a0439
            public const int textViewPanelTextSetting = 2131362873;
            
            // aapt resource value: 0x7f0a043a
            public const int textViewPatternName = 2131362874;
            
            // aapt resource value: 0x7f0a043b
            public const int text_main = 2131362875;
            
            // aapt resource value: 0x7f0a043c
            public const int text_menu = 2131362876;
            
            // aapt resource value: 0x7f0a043d
            public const int text_no = 2131362877;
            
            // aapt resource value: 0x7f0a043e
            public const int text_sub1 = 2131362878;
            
            // aapt resource value: 0x7f0a043f
            public const int text_sub2 = 2131362879;
            
            // aapt resource value: 0x7f0a0440
            public const int text_sub3 = 2131362880;
            
            // aapt resource value: 0x7f0a0441
            public const int textqueue = 2131362881;
            
            // aapt resource value: 0x7f0a0442
            public const int thumb = 2131362882;
            
            // aapt resource value: 0x7f0a0443
            public const int titleTextView = 2131362883;
            
            // aapt resource value: 0x7f0a0444
            public const int tvBandName = 2131362884;
            
            // aapt resource value: 0x7f0a0445
            public const int vertical_buttons = 2131362885;
            
            // aapt resource value: 0x7f0a0446
            public const int viewPager = 2131362886;
            
            // aapt resource value: 0x7f0a0447
            public const int viewPanelSeekLeftParam = 2131362887;
            
            // aapt resource value: 0x7f0a0448
            public const int viewPanelSeekRightParam = 2131362888;
            
            // aapt resource value: 0x7f0a0449
            public const int viewPanelSeekThumb = 2131362889;
            
            // aapt resource value: 0x7f0a044a
            public const int visualizer_frame = 2131362890;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            
            // aapt resource value: 0x7f0a0000
            public const int abc_config_activityDefaultDur = 2131427328;
            
            // aapt resource value: 0x7f0a0001
            public const int abc_config_activityShortDur = 2131427329;
            
            // aapt resource value: 0x7f0a0002
            public const int app_bar_elevation_anim_duration = 2131427330;
            
            // aapt resource value: 0x7f0a0003
            public const int bottom_sheet_slide_duration = 2131427331;
            
            // aapt resource value: 0x7f0a0004
            public const int cancel_button_image_alpha = 2131427332;
            
            // aapt resource value: 0x7f0a0005
            public const int config_tooltipAnimTime = 2131427333;
            
            // aapt resource value: 0x7f0a0006
            public const int design_snackbar_text_max_lines = 2131427334;
            
            // aapt resource value: 0x7f0a0007
            public const int hide_password_duration = 2131427335;
            
            // aapt resource value: 0x7f0a0008
            public const int show_password_duration = 2131427336;
            
            // aapt resource value: 0x7f0a0009
            public const int status_bar_notification_info_maxnum = 2131427337;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
    }
}
#pragma warning restore 1591
