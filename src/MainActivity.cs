/*
 * Declares the MainActivity launcher activity and the fields its partial parts share: views and
 * drawables of the panel and buttons, the equalizer panel, the info, lyrics and setting popups,
 * spectrum analyzer settings, request codes and layout constants. The attribute makes it the
 * launcher entry, not resizable and without picture-in-picture, leaves the layout unchanged when
 * the soft keyboard appears, and has the activity handle keyboard-hidden configuration changes
 * itself instead of being recreated. Most fields start null or at a default and are filled
 * elsewhere in the class, so code that uses them has to run after view setup.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Database;
using Android.Provider;
using Android.Content.PM;
using Android.Runtime;
using Android.Media;
using Android.Views;
using Android.Views.Animations;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.Constraints;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Java.IO;
using Java.Nio.Channels;
using HtmlAgilityPack;
using Google.Android.Vending.Licensing;

namespace LMZa
{
    [Activity(Label = "LMZa", MainLauncher = true, Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_launcher_round",
        ResizeableActivity = false, SupportsPictureInPicture = false,
         WindowSoftInputMode = SoftInput.AdjustNothing, ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public partial class MainActivity : AppCompatActivity,
		IServiceConnection, ViewPager.IOnPageChangeListener,
		ColorSettingDialog.IOnColorPatternChangedListener,
        View.IOnSystemUiVisibilityChangeListener,
		ILicenseCheckerCallback
	{
        /// <summary>
        /// Popup for choosing how many buttons sit in the vertical and horizontal areas, with its
        /// background, count labels and up and down buttons.
        /// </summary>
        private PopupWindow FDispButtonSettingPopup = null;
        private ColorDrawable FDispButtonSettingPopupBackground = null;
        private TextView FVertBtnCnt = null;
        private TextView FHorizBtnCnt = null;
        private ImageButton FVertBtnUp = null;
        private ImageButton FVertBtnDown = null;
        private ImageButton FHorizBtnUp = null;
        private ImageButton FHorizBtnDown = null;
        private LinearLayout FTopBar = null;
        /// <summary>
        /// Current button counts per area; the initial 3, 13 and 13 equal BTN_COUNT_DEFAULT_LAND.
        /// </summary>
        private int FVerticalButtonCount = 3;
        private int FHorizontalButtonCount = 13;
        private int FExtraButtonCount = 13;
        /// <summary>
        /// Default counts as three comma-separated numbers, one string for portrait and one for
        /// landscape.
        /// </summary>
        private const string BTN_COUNT_DEFAULT = "8,8,13";
        private const string BTN_COUNT_DEFAULT_LAND = "3,13,13";
        /// <summary>
        /// Default button orders for portrait and landscape; each lists every index from 0 to 28
        /// once, and the two differ only in their first seven places.
        /// </summary>
        private const string BUTTON_LOCATION = "0,1,2,3,4,5,6,7,8,9,10,11,12,13,15,16,14,17,18,19,20,21,22,23,24,25,26,27,28";
        private const string BUTTON_LOCATION_LAND = "4,2,5,0,6,1,3,7,8,9,10,11,12,13,15,16,14,17,18,19,20,21,22,23,24,25,26,27,28";
        /// <summary>
        /// Lower and upper bounds of the vertical and horizontal button counts, with a separate set
        /// for landscape.
        /// </summary>
        private const int VERT_BTN_MIN = 5;
        private const int VERT_BTN_MAX = 14;
        private const int HORIZ_BTN_MIN = 5;
        private const int HORIZ_BTN_MAX = 9;
        private const int VERT_BTN_MIN_LAND = 1;
        private const int VERT_BTN_MAX_LAND = 6;
        private const int HORIZ_BTN_MIN_LAND = 5;
        private const int HORIZ_BTN_MAX_LAND = 18;
        private int FBtnSettingPopupDx = 0;
        private int FBtnSettingPopupDy = 0;

        private LMZaBtnDragListener FLMZaBtnDragListener;

        /// <summary>
        /// True while the equalizer panel is shown; ChangeEQPopupColor recolors only then, and
        /// DismissEqualizer clears it.
        /// </summary>
        private bool FEqualizerIsShowing = false;
        private View FEqualizerLayoutView = null;
        private ColorDrawable FEqualizerLayoutBackground = null;
        /// <summary>
        /// Preference string of the pattern last applied to the equalizer panel; it starts null, so
        /// the first recolor always runs.
        /// </summary>
        private string FEQCurrentColor = null;

        private Spinner FEQSpinner = null;
        private LinearLayout FAreaEQ = null;
        /// <summary>
        /// Per-band arrays of the equalizer panel: seek bar, level label, band label and reset
        /// button share the band index, which the seek bars and reset buttons also carry in their
        /// Tag.
        /// </summary>
        private SeekBar[] FSeekBars;
        private TextView[] FSeekValues;
        private TextView[] FSeekBands;
        private ImageButton[] FSeekResets;
        private TextView FEQPopupTitle = null;
        private ImageButton FEQAddNew = null;
        private ImageButton FEQRename = null;
        private ImageButton FEQDelete = null;
        private Android.Support.V7.Widget.SwitchCompat FEQSwitch = null;

        /// <summary>
        /// Root of the equalizer panel; null until it is built and again after
        /// DisposeEQPopupResouces, and DismissEqualizer checks it before touching the views.
        /// </summary>
        private LinearLayout FEqulizerPopupArea = null;

        /// <summary>
        /// Star views of the info popup, wired to their click handlers when the popup is first
        /// built.
        /// </summary>
        private ImageView FViewStar1, FViewStar2, FViewStar3, FViewStar4, FViewStar5;
        /// <summary>
        /// Value, column-name and icon views of the info popup rows, looked up once in
        /// DispMusicProperty.
        /// </summary>
        private TextView Eval_Title, Eval_Artist, Eval_Album, Eval_Genre, Eval_AlbumArtist, Eval_Composer,
            Eval_Filename, Eval_Filesize, Eval_Playtimes, Eval_Score, Eval_Filepath;
        private TextView Eval_Title_ColName, Eval_Artist_ColName, Eval_Album_ColName,
            Eval_Genre_ColName, Eval_AlbumArtist_ColName, Eval_Filepath_ColName;
        private ImageView Eval_Title_Image, Eval_Artist_Image, Eval_Album_Image, Eval_Genre_Image, Eval_AlbumArtist_Image, Eval_Filepath_Image;

        /// <summary>
        /// Track shown in the info popup, read by the title and path click handlers.
        /// </summary>
        private MusicData FEvalData;

        private PopupWindow FLyricsPopup = null;
        private ColorDrawable FLyricsPopupBackground = null;
        private ImageView FLyricsTopBar = null;
        private ImageView FLyricsBottomRightResize = null;
        private ImageView FLyricsBottomLeftResize = null;
        private ImageButton FLyricsButtonMaxMin = null;
        private TextView FLyricsCharset = null;
        private ListView FLyricsListView = null;
        private int FLyricsPopupWidth = 500;
        private int FLyricsPopupHeight = 500;
        private int FLyricsPopupStartX_Abs = 0;
        private int FLyricsPopupStartY_Abs = 0;
        private int FLyricsPopupDx = 0;
        private int FLyricsPopupDy = 0;
        private int FLylicsNextPos = -1;
        private int FLyricsPopupX = -1;
        private int FLyricsPopupY = -1;
        private List<LyricData> FLyrics = new List<LyricData>();
        /// <summary>
        /// Starts at LYRICS_ASYNC_DISABLE; the two negative markers, -1 and -2, stay apart from
        /// list positions, which start at 0.
        /// </summary>
        private int FLyricsCurPos = LYRICS_ASYNC_DISABLE;
        private bool FNoLyricsSync = false;

        private int OffSet;
        public bool FUserUsingListview;
        private const int LYRICS_RESET = -1;
        private const int LYRICS_ASYNC_DISABLE = -2;

        /// <summary>
        /// Starts true; DispMusicProperty clears it and calls LyricsPopupMaxMin before opening the
        /// info popup over a maximized lyrics popup.
        /// </summary>
        private bool FLyricsPopupMaximize = true;

        private bool FMDXAlbumEnable = false;
        private bool FMDXArtistEnable = false;
        private bool FMDXGenreEnable = false;

        private SortableListView FDrawerListView = null;
        private DrawerLayout FDrawereLayout = null;
        private TextView FDrawerListTitleText = null;
        private TextView FDrawerTitleText = null;
        private TextView FDrawerFromText = null;
        private TextView FDrawerModeText = null;
        private ImageButton FSelectModeButton = null;
        private ImageButton FPlayListDeleteButton = null;
        private ImageButton FPlayListEditImportButton = null;
        private ImageButton FPlayListEditNameExportButton = null;
        private ImageButton FPlayListButtonNew = null;
        private ImageButton FPlayListButtonRandom = null;
        private ImageButton FPlayListButtonRoot = null;
        /// <summary>
        /// Static, so the value is shared by every instance of the activity.
        /// </summary>
        private static int FDraggingPosition = -1;
        /// <summary>
        /// Reads and writes Global.Instance.FDrawerListViewRoot, so the flag lives in the shared
        /// Global object instead of in this activity.
        /// </summary>
        private bool IsDrawerListViewRoot { get { return Global.Instance.FDrawerListViewRoot; } set { Global.Instance.FDrawerListViewRoot = value; } }

        private bool FEnterSelectMode = false;
        /// <summary>
        /// Request codes for permission and activity results; each value is distinct, so the result
        /// callbacks can tell the requests apart.
        /// </summary>
        private const int PERMISSION_REQUEST_AT_START = 9997;
        private const int PERMISSION_REQUEST_RecordAudio = 9998;
        public const int PERMISSION_REQUEST_WriteExternalStorage = 9996;
        private const int PERMISSION_REQUEST_SAVE = 9995;
        private const int REQUEST_COLORSETTING = 9994;
        private const int PERMISSION_REQUEST_MDXREAD = 9993;
        private const int REQUEST_SETTING = 9992;

        private Java.IO.File FCurDir;
        private Java.IO.File FSDRootDir;
        private Java.IO.File FMusicDir;

        private TextView FPanelTitle;
        private TextView FPanelArtist;
        private TextView FPanel_Playtime;
        private TextView FPanel_Duration;
        private TextView FPanelAttribute;
        private TextView FPanelSlash;
        private TextView FPanelPlayPosition;
        private TextView FPanelLMZaText;
        private View FPanelLMZaLine;
        private TextView FPanelClock;
        private TextView FPlayStatusTitle;
        private TextView FPlayStatus;
        private ImageButton FBtnLock;
        private ImageButton FBtnSpeana;
        private ImageButton FBtnPlayPause;
        private ImageButton FBtnHis;
        private ImageButton FBtnRW;
        private ImageButton FBtnFF;
        private ImageButton FBtnPrev;
        private ImageButton FBtnNext;
        private ImageButton FBtnRandom;
        private ImageButton FBtnUpper;
        private ImageButton FBtnRemotoCtrl;
        private ImageButton FBtnDigestPlay;
        private ImageButton FBtnSearch;
        private ImageButton FBtnSleep;
        private ImageButton FBtnAlarm;
        private ImageButton FBtnEQ;
        private ImageButton FBtnSetting;
        private ImageButton FBtnAppExit;
        private ImageButton FBtnReload;
        private ImageButton FBtnTracking;
        private ImageButton FBtnPlaylist;
        private ImageButton FBtnColorEditor;
        private ImageButton FBtnArtWork;
        private ImageButton FBtnMDX;
        private ImageButton FBtnLyrics;
        private ImageButton FPopupExtraButton;
        private ImageButton FExtraAreaBtnDummy;
        private ImageButton FBtnShare;
        private ImageButton FBtnColor;
        private ImageButton FBtnRepeat;
        private ImageButton FBtnProperty;

        private LinearLayout FPanelVolume;
        private TextView FPanelVolumeValue;
        private TextView FPanelVolumeLabel;
        private VolumeView FBatteryPanel;
        private LinearLayout FPanelBatteryArea;
        private TextView FPanelBattery;
        private LinearLayout FPanelTitleArea;
        private LinearLayout FLeftDrawerLayout;
        private LinearLayout FPlaylistSpace;
        private View FPlaylistLine;
        private TabLayout FTabLayout;
        private ViewPager FViewPager;
        private LinearLayout FHorizontalButtonArea;
        private LinearLayout FVerticalButtonArea;

        private TextView FInfoArea;

        /// <summary>
        /// Panel text colors, set from the pattern in ChangeColor.
        /// </summary>
        private Color FTitleTextColor;
        private Color FOtherTextColor;
        private Color FShadowTextColor;

        private View FPanelBK1;
        private SeekBar FSeekBar;
        private TextView FPanelPlace;
        private ImageView FPanelIcon1;
        private ImageView FPanelIcon2;
        private ImageView FPanelGaplessIcon;
        private ImageView FPanelSleep;
        private TextView FSleepTime;
        private TextView FDigestTime;
        private TextView FAlarmPanelTime;
        private ImageView FAlarmPanelIcon;
        private ImageView FX68PanelIcon;
        private ImageView FLMZaIcon;
        private ImageView FPanelRepeat;

        private Button FBtnRepeatHidden;
        private PopupWindow FEvaluatePopup = null;
        private ColorDrawable FEvaluatePopupBackground = null;
        private Button FBtnEvaluateHidden;

        private TextView FPanelPitch;
        private TextView FPanelSpeed;
        private FloatingActionButton FBtnHelper;

        private MenuList FMenuDialog;
        private GroupMenuList FGroupMenuDialog;

        private VolumeView FVolumePanel;

        /// <summary>
        /// Shared button background, created on the first ChangeColor and recolored with each
        /// pattern; from Android N every button uses this one instance, while FButtonBKDrawrable2
        /// is a plain fill in the pressed color.
        /// </summary>
        public GradientDrawable FButtonBKDrawrable;
        public GradientDrawable FButtonBKDrawrable2;
        /// <summary>
        /// Button images, tinted with the button fore color in ChangeColor; the switch on and off
        /// images get ColorButtonOn and ColorButtonOff instead.
        /// </summary>
        private Drawable FBtnImageSwitchOn;
        private Drawable FBtnImageSwitchOff;
        private Drawable FBtnImageSpeana;
        private Drawable FBtnImagePartplay;
        private Drawable FBtnImageTracking;
        private Drawable FBtnImageTracking_Current;
        private Drawable FBtnImageFloatCtrl;
        private Drawable FBtnImageLockBase;
        private Drawable FBtnImageLockKey;
        private Drawable FBtnImagePlay;
        private Drawable FBtnImagePause;
        private Drawable FBtnImageSpeanaOn;
        private Drawable FBtnImageSpeanaOff;
        private Drawable FBtnImageTrackingOn;
        private Drawable FBtnImageTrackingOff;
        private Drawable FBtnImageLocked;
        private Drawable FBtnImageUnlocked;
        private Drawable FBtnImageFloatCtrlOn;
        private Drawable FBtnImageFloatCtrlOff;
        private Drawable FBtnImagePartplayOff;
        private Drawable FBtnImagePartplayOn;
        private Drawable FBtnImageExtra;
        private Drawable FBtnImageSearch;
        private Drawable FBtnImageSleep;
        private Drawable FBtnImageAlarm;
        private Drawable FBtnImageEQ;
        private Drawable FBtnImageSetting;
        private Drawable FBtnImageAppExit;
        private Drawable FBtnImageReload;
        private Drawable FBtnImagePlayList;
        private Drawable FBtnImageHis;
        private Drawable FBtnImageFF;
        private Drawable FBtnImageRW;
        private Drawable FBtnImageNext;
        private Drawable FBtnImagePrev;
        private Drawable FBtnImageUpper;
        private Drawable FBtnImageRandom;
        private Drawable FBtnImageSelectOn;
        private Drawable FBtnImageSelectOff;
        private Drawable FBtnImageColorEditor;
        private Drawable FBtnImageMDX;
        private Drawable FBtnImageShare;
        private Drawable FBtnImageColor;
        private Drawable FBtnImageRepeat;
        private Drawable FBtnImageProperty;

        private ImageView FPanelEQ;
        /// <summary>
        /// Panel status icons come in groups of three: the icon, its shadow layer and an On
        /// variant; ChangeColor tints the first two, with the shadow made transparent when text
        /// shadow is off.
        /// </summary>
        private Drawable FPanelIconEQ;
        private Drawable FPanelIconEQShadow;
        private Drawable FPanelIconEQShadowOn;
        private Drawable FPanelIconEQ2;
        private Drawable FPanelIconEQ2Shadow;
        private Drawable FPanelIconEQ2ShadowOn;
        private Drawable FPanelIconRepeat;
        private Drawable FPanelIconRepeatShadow;
        private Drawable FPanelIconRepeatShadowOn;
        private Drawable FPanelIconRepeat1;
        private Drawable FPanelIconRepeat1Shadow;
        private Drawable FPanelIconRepeat1ShadowOn;
        private Drawable FPanelIconRepeatStop;
        private Drawable FPanelIconRepeatStopShadow;
        private Drawable FPanelIconRepeatStopShadowOn;
        private Drawable FPanelIconRandom;
        private Drawable FPanelIconRandomShadow;
        private Drawable FPanelIconRandomShadowOn;
        private Drawable FPanelIconGapless;
        private Drawable FPanelIconGaplessShadow;
        private Drawable FPanelIconGaplessShadowOn;
        private Drawable FPanelIconPartplay;
        private Drawable FPanelIconPartplayShadow;
        private Drawable FPanelIconPartplayShadowOn;
        private Drawable FPanelX68;
        private Drawable FPanelX68Shadow;
        private Drawable FPanelX68ShadowOn;
        private Drawable FPanelLMZa;
        private Drawable FPanelLMZaShadow;
        private Drawable FPanelLMZaShadowOn;
        private Drawable FPanelIconAlarm;
        private Drawable FPanelIconAlarmShadow;
        private Drawable FPanelIconAlarmShadowOn;
        private Drawable FPanelIconSleep;
        private Drawable FPanelIconSleepShadow;
        private Drawable FPanelIconSleepShadowOn;

        private Drawable FBtnImagePlayListImport;
        private Drawable FBtnImagePlayListEditName;
        private Drawable FBtnImagePlayListExport;
        private Drawable FBtnImagePlayListRoot;
        private Drawable FBtnImagePlaylistAddNew;
        private Drawable FBtnImageSelect;
        private Drawable FBtnImageDelete;
        private Drawable FBtnImageSelectUnchecked;
        private Drawable FBtnImageArtWork;
        private Drawable FBtnImageArtWorkOn;
        private Drawable FBtnImageArtWorkOff;
        private Drawable FBtnImageLyrics;
        private Drawable FBtnImageLyricsOn;
        private Drawable FBtnImageLyricsOff;
        public Drawable FBtnImageClipOn;
        public Drawable FBtnImageClipOff;

        /// <summary>
        /// The extra button popup background is recolored in ChangeColor when it exists.
        /// </summary>
        private PopupWindow FExtraButtonPopup;
        private ColorDrawable FExtraButtonPopupBackground;
        private GridLayout FExtraButtonLayout;

        private InsetDrawable FListDividerInsetDrawable;
        /// <summary>
        /// Divider drawable recolored with ColorSelectorDivider before the list dividers are
        /// refreshed.
        /// </summary>
        private GradientDrawable FListDividerGradientDrawable;

        private PopupWindow FAlbumArtPopup;
        private Bitmap FAlbumArtBitmap;

        private int FVolumeMax = 0;
        private int FVolumeOld = 0;

		private ConstraintLayout FRootView;

        private LinearLayout FPopupButtonArea;
        private ImageView FAlbumArt;

        private ColorDrawable FMusicInfoPopupBackground;

        private PopupWindow FPlaybackParamsPopup;
        private ColorDrawable FPlaybackParamsPopupBackground;
        private TextView FPitchValue, FSpeedValue;
        private ImageButton FPitchKeyUp, FPitchKeyDown, FPitchKeyReset, FSpeedKeyUp, FSpeedKeyDown, FSpeedKeyReset;

        private PopupWindow FSpeanaSettingPopup;
        private SeekBar FSpeanaSpeedSeek, FSpeanaBarNumberSeek, FSpeanaBarWidthSeek,
            FSpeanaPeakHoldTimeSeek, FSpeanaPeakHoldSpeedSeek, FSpeanaBarHeightSeek;
        private TextView FSpeanaSpeedText, FSpeanaBarNumberText, FSpeanaBarWidthText,
            FSpeanaPeakHoldTimeText, FSpeanaPeakHoldSpeedText, FSpeanaBarHeightText;
        private CheckBox FSpeanaMonochrome;
        private RadioButton FSpeanaNormal, FSpeanaReverse, FSpeanaRain;
        private RadioButton FPeakHoldOff, FPeakHoldFix, FPeakHoldVar;
        private ColorDrawable FSpeanaSettingPopupBackground;

        private int FColorChangeMode = 0;
        private int FColorChangeTimes = 1;
        private int FColorChangeCount = 0;
        private PopupWindow FColorChangerSettingPopup;
        private SeekBar FColorChangerSeek;
        private TextView FColorChangerText;
        private RadioButton FColorChangerNone, FColorChangerStartup, FColorChangerMusic;
        private ColorDrawable FColorChangerPopupBackground;

        private PopupWindow FQueueListPopup;
        private ColorDrawable FQueueListPopupBackground;
        private SortableListView FQueueListView;
        private static int FQueDraggingPosition = -1;

        /// <summary>
        /// ChangeColor resets this flag to false each time a pattern is applied.
        /// </summary>
        private bool FChangePanelFlag = false;
        private bool FInitializeViewOK = false;
        /// <summary>
        /// Default tab order as five comma-separated page indices, with the directory page as the
        /// default tab.
        /// </summary>
        private const string DEFAULT_TAB_ORDER = "2,1,0,3,4";
        private const FragementPage DEFAULT_TAB = FragementPage.ByDirectory;
        public ViewPager LMZaViewPager;

        private int FFloatingCtrlX;
        private int FFloatingCtrlY;

        private bool FDigestPlayOn;

        private bool FGaplessPlay;

        private int FAlarmHour;
        private int FAlarmMinite;

        /// <summary>
        /// FadeIn goes from transparent to opaque; the other animations, StatusFadeIn included, go
        /// from opaque to transparent.
        /// </summary>
        private AlphaAnimation FadeIn = new AlphaAnimation(0.0f, 1.0f);
        private AlphaAnimation FadeOut = new AlphaAnimation(1.0f, 0.0f);
        private AlphaAnimation StatusFadeIn = new AlphaAnimation(1.0f, 0.0f);

        private AlphaAnimation FBlinkAnim = new AlphaAnimation(1.0f, 0.0f);
        private AlphaAnimation FadeOutPitch = new AlphaAnimation(1.0f, 0.0f);
        private AlphaAnimation FadeOutSpeed = new AlphaAnimation(1.0f, 0.0f);
        private AlphaAnimation FLyricsFadeOut = new AlphaAnimation(1.0f, 0.0f);

        public bool FMDXLogo = false;
        public ShuffleDialog FShuffleDialog;
        /// <summary>
        /// One Random instance reused for every draw.
        /// </summary>
        private System.Random rng = new System.Random();

        private bool FStartWithCheckDangerousPermission = false;

        private PopupWindow FHelperPopup = null;
        private RelativeLayout FHelperPopupLayout = null;
        private ColorDrawable FHelperPopupBackground = null;
        private List<ImageView> HelperImageViewList = null;

        private PopupWindow FHelperContentsPopup = null;
        private ColorDrawable FHelperContentsPopupBackground = null;
        private TextView FHelpText = null;

        private string FColorSettingCache;

        private LinearLayout FSpeanaArea;
        private SpectrumAnalyzerSurfaceView FSpeAna;
        private OnDataCaptureListener FCaptureListener;
        /// <summary>
        /// Spectrum analyzer settings with portrait and landscape variants; ChangeColor overwrites
        /// them from the pattern's panel setting when a setting store exists, so these defaults
        /// hold only until then.
        /// </summary>
        private bool FSpeanaTransparent = false;
        private int FSpeanaPeakHold = 0;
        private int FSpeanaPeakHoldSpeed = 8;
        private int FSpeanaPeakHoldSpeedLand = 12;
        private int FSpeanaPeakHoldTime = 128;
        private int FSpeanaPeakHoldTimeLand = 64;
        private int FSpeanaBarWidth = 16;
        private int FSpeanaBarWidthLand = 32;
        private int FSpeanaBarNumber = 13;
        private int FSpeanaBarNumberLand = 24;
        private int FSpeanaType = 0;

        private long FStopTimeCheck;
        private const string STATUS_PLAY = ">PLAY";
        private const string STATUS_PAUSE = "=PAUSE";

        private int FAlbumArtX = 0;
        private int FAlbumArtY = 0;
        private int FAlbumArtWidth = 0;
        private int FAlbumArtHeight = 0;
        private int FDx = 0;
        private int FDy = 0;
        private int FImageWidth = 0;
        private int FImageHeight = 0;
        private int FStartX_Abs = 0;
        private int FStartY_Abs = 0;
        private Matrix FMatrix = new Matrix();

        private TouchMode FTouchMode = TouchMode.NONE;

        private string FPanel_PlaytimeStr;
        private const int MARQUEE_START = 4;
        private int FMarqueeStart = MARQUEE_START;
        private View FColorChangerLine;
        private PopupWindow FDigestSettingPopup;
        private ColorDrawable FDigestSettingPopupBackground;
        private SeekBar FDigestPlayFrom;
        private SeekBar FDigestPlayTo;
        private TextView FDigestPlayFromValue;
        private TextView FDigestPlayToValue;
        private SeekBar FDigestPlayPeriod;
        private TextView FDigestPlayPeriodValue;
        private List<int> FDigestValues = null;
        private string[] FDigestItems = null;
        private View FDigestLine;

        /// <summary>
        /// Full scale of the equalizer seek bars: progress 0 is the lowest band level and 100 the
        /// highest, as mapped in UpdateAllSeekBars and EQSeekbar_ProgressChanged.
        /// </summary>
        private const int EQ_SEEKBAR_MAX = 100;

        /// <summary>
        /// Request code for the overlay permission result.
        /// </summary>
        private const int RequersctCode_OverlayPermission = 5469;

        private bool FSeekbarDragging = false;

        private bool FLMZRebootFlag = false;
        private bool FLMZShutdownFlag = false;

        private LMZaAppFlag LoadSettingResult = LMZaAppFlag.Success;

        private bool FShowHistoryMenu = false;
        private long FShowHistoryPosition = 0;
        private MusicData FShowHistoryData;
        private MenuListForHistory FMenuDialogForHistory;

        private const string Base64PublicKey = "YOUR_LICENSE_PUBLIC_KEY";
        /// <summary>
        /// License checker; its results arrive through the ILicenseCheckerCallback that the
        /// activity implements.
        /// </summary>
        private LicenseChecker FLC;
    }
}
