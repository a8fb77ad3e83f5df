/*
 * Holds process-wide app state in one Application subclass: settings, loaded music lists, playback
 * state and references to live dialogs, services and caches. Android creates the instance, and
 * OnCreate stores it in a static field so any code can reach it through Global.Instance. Most
 * members are public fields, and the list properties only wrap private fields without adding
 * logic. Nothing is locked, so every reader and writer shares the same mutable objects. Several
 * lists and dictionaries start out null and stay null until other code assigns them.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Media.Audiofx;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Net;
using Android.Provider;
using Android.Runtime;
using Android.Text;

using Android.Support.V4.App;

using Java.IO;

namespace LMZa
{
	/// <summary>
	/// The Application attribute registers this class as the app's Application, so Android builds
	/// it once per process before any activity starts.
	/// </summary>
	[Application( Icon="@drawable/icon" )]
	public class Global : Android.App.Application
	{
		//Playlist File Name
		public string FQueName = "";

		//Playlist File Max
		public int FQueClipped = -1;

		//表示フラグメント格納リスト Artist,Album,Genre
		public string FFragPageList = "";
		//フラグメントの種類 (FragmentMusicListの"Type"、FragementPageと同じ値)
		public static class PageType
		{
			/// <summary>
			/// Integer codes for the page kinds, used as the fragment "Type" value.
			/// </summary>
			public const int ARTIST_CATEGORY = 0, ALBUM_CATEGORY = 1, DIRECTORY = 2, GENRE_CATEGORY = 3, PLAY = 4;
		}
		/// <summary>
		/// These constants use the same numbers as PageType: Artist 0, Album 1, Folder 2, Genre 3
		/// and All 4.
		/// </summary>
		public static class CurrentMusicType
		{
			public const int Artist = 0, Album = 1, Folder = 2, Genre = 3, All = 4;
		}

		//ステータスバー非表示
		public bool FStatusbarHide = true;

		//LMZaロゴ
		public bool FDisplaySolleVelLogo = true;

		//ポーズステータス
		public bool FDisplayPlayStatus = true;

		//クロックを表示
		public bool FDisplayClock = true;
		//ステータスバーが非表示マージン用
		public int  FStatusbarNeedHide = -1;
        
		//Visulaizer visible
		public bool FVisualizerFlag = true;

		//-1:sleepでない
		public int FSleepLastMinute = -1;

		//再生中止する曲のID
		public long FPlayStopID = -1;

		//FuncPlayタイマーダッキング
		public bool FPlayDucking = true;

		//指定曲で再生中止 (0)無効 (1)最終曲で再生中止 (2)指定曲で再生中止
		public string FPlayTarget = "";

		//表示のみで残バッテリー表示
		public bool FBatteryDisplay = true;
        
		//テキストドロップシャドウ
		public bool FTextDropshadow = true;

		//Helper機能
		public bool FHelperEnabled = true;

		//選択した曲で再生中止時のリピートモード
		public LMZaMediaPlayerService.RepeatType FRepeatModeWhenStopThisSong = LMZaMediaPlayerService.RepeatType.NoRepeat;

		//再生速度(0.5x ～ 2.0x)
		public int FPlaybackSpeed = 10;

		//通知用パネルボタン　Priv,Play,Next,Stop
		public string FNotificationButtons = "";

		//PatternKey
		public string FColorPattern = "";

		//6 Bank Bank[0] = Current
		public Color[] FBankPalet = new Color[6];

		//処理前の色味アイテムの一時保存　戻る・進むで使うのでクラスで
		public List<LMZaColor.ClassColorData> FColorHistory = new List<LMZaColor.ClassColorData>();
		//FColorHistoryの位置
		public int FColorHistoryPosition = -1;

		//ArtworkPictureboxを表示する
		public bool FArtworkDisplay = true;

		//選択時にArtworkの色味アイテムを自動セット（全ての色味アイテムかUIだけセットか）
		public bool FArtworkChange4UI = true;

		//歌詞サイズの項目の選択位置
		public int FLyricsFontSize = 10;

		//EQプリセットの選択位置 当初データはCustomの最終登録EQ
		public short FCurrentEQPreset = -1;

		//通常EQー>個別EQ時の itemID
		public long FEQIndividualMode = -1;

		//EQ画面Openしたときの選択位置。CancelされたときこのPresetに戻す
		public short FCurrentEQPreset_Before = -1;

		//Artist, Album, Genre, Current Font Size
		public int FListviewTextMainFontSize = 12;

		//FF 可変本数 最小
		public int FFFSpan = 10;
		//RW 可変本数 最小
		public int FRWSpan = 10;

		/// <summary>
		/// Off by default; unlike the commented settings around it, it starts false.
		/// </summary>
		public bool FEnableAlbumArtist = false;

		//Orientation (-1): 取得しない (0): Portrait (1): Landscape
		public int FOrientation = -1;

		//ボタン配置の回転を記録 Default @0=Priv,1=FF,2=RW,3=Play,4=Next,5=Stop,6=Shuffle,7=Repeat,8=L_Pitch,9=Display
		public string FButtonLocation = "";
		//横持ちボタン配置
		public string FButtonLocationLand = "";
		//ボタン配置数：初期配置で表示するボタンの数を指定する。10個設定可
		public string FBtnCount = "";
		//横持ちボタン配置数
		public string FBtnCountLand = "";


		//Artist, Album, Genre Levelカウント 0=Artist,1=Album,2=Genre
		public string FArtistLevel;
		/// <summary>
		/// Like FArtistLevel, these have no initializer, so they are null rather than an empty
		/// string until assigned.
		/// </summary>
		public string FAlbumLevel;
		public string FGenreLevel;

		//Depth でLevelがフォルダパス
		public int FArtistDepth = 0;
		/// <summary>
		/// The depth counterparts of the level strings; all three start at 0.
		/// </summary>
		public int FAlbumDepth = 0;
		public int FGenreDepth = 0;

		//PlayStatus
		public LMZaMediaPlayerService.PlayerStatus FStatus = LMZaMediaPlayerService.PlayerStatus.Stop;

		//FCurrentPlayListType; Now = -1, Artist = 0, Album = 1, Genre = 2, Dir = 3
		public int FCurrentPlayListType = -1;

		//表示中止項目
		public int FSavedViewPagerType = PageType.PLAY;

		//ドロワーを最上位Dirにするかどうか
		public bool FDrawerListViewRoot = true;

		//選択画像
		public string FSelectorImageSetting = "";
		//選択画像 AllSet
		public bool FSelectorImage = true;
		//選択画像 Album
		public bool FSelectorAlbumImage = true;
		//選択画像 Artist
		public bool FSelectorArtistImage = true;
		//選択画像 Genre
		public bool FSelectorGenreImage = true;
		//選択画像 Song
		public bool FSelectorSongImage = true;

        //フォルダを選択したとき、画像をさがすフォルダ名
        public string FSearchImageDir = "";

		//選択画像サイズ
		public int FSelectorImageDP = 50;

		//SolleVelQueue
		public SolleVelQueue FLMZaQueue = null;

		//簡易打上再生時間 0:Off 1～60秒 簡易打上開始位置(Offset) 再生終了位置は開始位置+期間で計算
		public int FDigestPlayPeriod = 0;
		public int FDigestPlayStart = 0;
		public int FDigestPlayEnd = 0;

		//ArtistList/AlbumList/GenreList Y Position (無しは 0)
		public int FArtistViewPrevPosition = 0;
		/// <summary>
		/// Saved list positions for each category; 0 means none is stored.
		/// </summary>
		public int FAlbumViewPrevPosition = 0;
		public int FGenreViewPrevPosition = 0;
		public int FDirViewPrevPosotion = 0;
		//ArtistList/AlbumList/GenreList 戻り用 Y Position
		public int FArtistViewPrevY = 0;
		/// <summary>
		/// The Y values used when returning to each list, kept apart from the positions above.
		/// </summary>
		public int FAlbumViewPrevY = 0;
		public int FGenreViewPrevY = 0;
		public int FDirViewPrevY = 0;

		//CurrentListView First Position
		public int FCurrentViewPrevPosotion = 0;
		//CurrentListView Last Position
		public int FCurrentViewPrevY = 0;

		//Activityの種類
		public ActivityKind FActiveActivity;

		//SpeanaHeightの最大値
		public int FSpeanaHeightMax = 0;
		/// <summary>
		/// Landscape counterpart of FSpeanaHeightMax; each of these height values comes as a
		/// portrait and landscape pair.
		/// </summary>
		public int FSpeanaHeightMaxLand = 0;
		
		//SpeanaHeight
		public int FSpeanaHeight = 0;
		/// <summary>
		/// Landscape counterpart of FSpeanaHeight.
		/// </summary>
		public int FSpeanaHeightLand = 0;
		
		//SpeanaHeight+
		public int FSpeanaHeightPlus = 0;
		/// <summary>
		/// Landscape counterpart of FSpeanaHeightPlus.
		/// </summary>
		public int FSpeanaHeightPlusLand = 0;

		//"Shift+ボリュームDown/Up"で Back/Next可能
		public bool FVolumeKeyToPrevNext = false;

		//ForegroundService可能か Preference でかえたとき変化を監視する
		public bool FForegroundService = false;

		//検索アクション
		public int FSearchAction;

		//全データ
		private  List<MusicData> AllMusicList = null;
		/// <summary>
		/// Plain pass-through to AllMusicList with no validation; it stays null until a load
		/// assigns it, so readers must check for null.
		/// </summary>
		public List<MusicData> FAllMusicList
		{
			set
			{
	            AllMusicList = value;
			}
			get
			{
				return AllMusicList;
			}
		}
		
		//ID用
		private Dictionary<long, MusicData> AllMusicIDList = null;
		/// <summary>
		/// Lookup of the same tracks by long ID; it is null until assigned and is not built from
		/// FAllMusicList here.
		/// </summary>
		public Dictionary<long, MusicData> FAllMusicIDList
		{
			set
			{
				AllMusicIDList = value;
			}
			get
			{
				return AllMusicIDList;
			}
		}
		
		//アーティスト
		private List<MusicData> ArtistList = new List<MusicData>();
		/// <summary>
		/// Starts as an empty list rather than null, so reading it before any load gives zero
		/// items.
		/// </summary>
		public List<MusicData> FArtistList
		{
			set
			{
				ArtistList = value;
			}
			get
			{
				return ArtistList;
			}
		}
		
		//アーティスト別プレーリスト
		private Dictionary<string, List<MusicData>> MusicByArtistList = null;
		/// <summary>
		/// Keyed by string and null until assigned; each value holds the tracks for that key.
		/// </summary>
		public Dictionary<string, List<MusicData>> FMusicByArtistList
		{
			set
			{
				MusicByArtistList = value;
			}
			get
			{
				return MusicByArtistList;
			}
		}
		
		//アルバム
		private List<MusicData> AlbumList = new List<MusicData>();
		/// <summary>
		/// Like FArtistList, it starts as an empty list.
		/// </summary>
		public List<MusicData> FAlbumList
		{
			set
			{
				AlbumList = value;
			}
			get
			{
				return AlbumList;
			}
		}
		
		//アルバム別プレーリスト
		private Dictionary<string, List<MusicData>> MusicByAlbumList = null;
		/// <summary>
		/// Null until assigned, like the other per-key dictionaries.
		/// </summary>
		public Dictionary<string, List<MusicData>> FMusicByAlbumList
		{
			set
			{
				MusicByAlbumList = value;
			}
			get
			{
				return MusicByAlbumList;
			}
		}
		
		//ジャンル
		private List<MusicData> GenreList = new List<MusicData>();
		/// <summary>
		/// Starts as an empty list.
		/// </summary>
		public List<MusicData> FGenreList
		{
			set
			{
				GenreList = value;
			}
			get
			{
				return GenreList;
			}
		}
		
		//ジャンル別プレーリスト
		private Dictionary<string, List<MusicData>> MusicByGenreList = null;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public Dictionary<string, List<MusicData>> FMusicByGenreList
		{
			set
			{
				MusicByGenreList = value;
			}
			get
			{
				return MusicByGenreList;
			}
		}
		
		//ディレクトリ
		private List<MusicData> DirList = new List<MusicData>();
		/// <summary>
		/// Starts as an empty list.
		/// </summary>
		public List<MusicData> FDirList
		{
			set
			{
				DirList = value;
			}
			get
			{
				return DirList;
			}
		}
		
		//フォルダ別プレーリスト
		private Dictionary<string, List<MusicData>> FolderList = null;
		/// <summary>
		/// Folder-keyed track lists; null until assigned.
		/// </summary>
		public Dictionary<string, List<MusicData>> FFolderList
		{
			set
			{
				FolderList = value;
			}
			get
			{
				return FolderList;
			}
		}

		//共通再生リスト
		public List<MusicData> FCurrentPlayList = null;
		//Artist Album Genre Dir別プレーリスト
		public List<MusicData>  FCurrentArtistList = null;
		/// <summary>
		/// Like FCurrentArtistList, these per-category play lists start null.
		/// </summary>
		public List<MusicData>  FCurrentAlbumList = null;
		public List<MusicData>  FCurrentGenreList = null;
		public List<MusicData>  FCurrentDirList = null;

		//Favorites Artist,Album,Genre Favorite画面から表示のため
		public Favorites FLMZaFavorites;

		//HistoryList
		public List<HistoryData> FHistoryList = null;

		//FragmentのページIndexリスト
		public List<int> FragPageList;

		//リピートモード
		public LMZaMediaPlayerService.RepeatType FRepeatMode;

		//シャッフル再生
		public bool FShufflePlay = false;

		// プレイバックパラメータ
		public int FEnablePlaybackParams = 0;

		//再生ピッチ
		public int FPlaybackPitch;

		//ヘッドセットを外したら停止
		public bool FHeadsetOffStop = false;
		//ビデオを曲として追加
		public bool FAddVideoAsSong = false;

		//OSのオーディオエフェクトを使う
		public bool FEnableOSAudioEffect = false;

		/// <summary>
		/// Plain flag, off by default, with no F prefix unlike most fields here.
		/// </summary>
		public bool DontUseAudioMix = false;

		//イコライザ
		public Equalizer FEQ = null;

		//EQのプリセット数
		public short FNumberOfPresets = 0;

		//Custom Equalizer 値
		public string FCustomEQValues;

		//EQデータリスト
		public List<EQData> FEQDataList = null;

		//Eq画面OKを押しても変更でなかったらセーブしない
		public bool FEQNeedSave = false;

		//キャンセル時に戻すための Custom Equalizer 値
		public string FCustomEQValues_Before;

		//SearchDialog
		public SearchDialog FSearchDialog;

		//プレイリスト全長
		public int FCurrentPlayListDuration = 0;

		//Edit OnならScanノーチェック
		private bool EditMode;
		/// <summary>
		/// Wraps the private EditMode flag without extra logic; it defaults to false.
		/// </summary>
		public bool GEditMode
		{
			set
			{
				EditMode = value;
			}
			get
			{
				return EditMode;
			}
		}

		//プレイリストを表示中か
		public bool FIsPlaylistDisplayed = false;

		//リスト画面の更新が必要か
		public bool FNeedAllListviewUpdate = false;

		//CurrentListView 変更時保存する必要ある Save = True
		public bool FCurrentPlayListNeedSave = false;

		//曲が追加・削除された場合ミュージック DB Scan から読み直すフラグ
		public bool FNeedReloadMusicList = false;

		//リモコンボタン 使用 = True;
		public bool FRemoteCtrlOn = false;

		//ボタン配置間隔幅
		public int FBtnVerticalMargin = 0;
		/// <summary>
		/// Button spacing in pixels or units set elsewhere; portrait and landscape values are
		/// stored apart and all start at 0.
		/// </summary>
		public int FBtnHorizontalMargin = 0;
		public int FBtnVerticalMarginLand = 0;
		public int FBtnHorizontalMarginLand = 0;
		/// <summary>
		/// Left-margin pair, kept apart from the horizontal margins above.
		/// </summary>
		public int FBtnHorizontalLeftMargin = 0;
		public int FBtnHorizontalLeftMarginLand = 0;

		/// <summary>
		/// Two separate flags with similar names; each starts false, and setting one never changes
		/// the other.
		/// </summary>
		public bool FCotinueOnError;

		public bool FContinueOnError = false;

		//再生リストのポジションを記録する
		public int FCurrentPlayListPosition = 0;
		//現在のMusicData
		public MusicData FCurrentPlayData = null;
		//Lockがつかえないので Boolean で管理
		public bool FLock = false;

		/// <summary>
		/// End position and duration of the current track, both 0 before playback.
		/// </summary>
		public int FEndPosition = 0;
		public int FDuration = 0;
		/// <summary>
		/// Null until a timer is started and assigned here.
		/// </summary>
		public Timer FTimer = null;

		//サービス
		public LMZaMediaPlayerService FLMZaPlayer = null;

		//現在再生中の曲の位置
		public int FCurrentPosition = 0;

		//通知バーよりアプリを完全終了させる
		public bool FPlayStop = false;

		//自動でLyrics区切り ON/OFF
		public bool FLyricsDisplay = false;

		//歌詞文字コード
		public LyricsCharset FLyricsCharset;

		//アラームの曲・プレイリストの選択方式 0=現在の再生リスト使う, 1=曲リストで選択, 2=Playlistで選択
		public int FAlarmSongSelectMode = 0;

		//Visualizer
		public Visualizer FVS = null;

		//最終の色味アイテム
		public LMZaColor.ColorSet FPrevColorSet;
		/// <summary>
		/// Index paired with FPrevColorSet; it starts at 0.
		/// </summary>
		public int FPrevColorPalet = 0;

		//スペアナ
		public SpectrumAnalyzerSurfaceView FSpeAna = null;

		/// <summary>
		/// Plain flag, false by default.
		/// </summary>
		public bool FCurrentTracking = false;

		//ボリューム表示 ON＝表示する Off＝非表示
		public bool FVolumeDisplay = false;

		//再生表示でマーキー効果を有効にするは true
		public bool FMarqueeEnable = false;

		//プレイリスト取得インスタンス
		public classPlaylist FPlaylist = null;

		//Playlist情報
		public List<PlaylistTag> FUserPlaylists;

		//タスク削除時のアプリ終了を有効にするは true
		public bool FFinishWhenTaskRemove = false;

		/// <summary>
		/// Null until a panel setting manager is created and stored here.
		/// </summary>
		public PanelSettingManage FLMZaPanelSetting = null;

		/// <summary>
		/// Plain flag, false by default.
		/// </summary>
		public bool FNotSleep = false;

		//画像表示/非表示 ON/OFF
		public bool FSearchImage = false;
		
		//画像読込フォルダ設定
		public MainActivity.FileDialog FImageDirFileDialog = null;

		//ColorSettingDialog
		public ColorSettingDialog FColorSettingDialog = null;

		//ColorPartsDialog
		public ColorPartsSelector FColorPartsDialog = null;

		//ColorSamplePicker
		public ColorSamplePicker FColorSamplePicker = null;

		//デバイスが11:10か
		public bool F11to10Mode = false;

		//LMZa配色パターン
		public LMZaColor.ClassColorPatternSet FLMZaColor = null;

		//配色パターンセットの選択中のインデックス
		public int FSelectorImagePx = 0;

		//ビットマップ展開のキャッシュ
		public LMZaBitmapCache FBitmapCache = null;

		//ビットマップキャッシュのリスト
		public Dictionary<string, string> FBitmapCacheList = new Dictionary<string, string>();

		//メモリのおよそ1/8程度をキャッシュ領域として利用
		public int FBitmapCacheSize = (int)Java.Lang.Runtime.GetRuntime().MaxMemory() / 1024 / 1024 / 8;

		//画像読込時のフェードイン
		public bool FImageLoadFadeIn = false;

		//No Artwork向けDummy用Bitmap
		public Bitmap FNoArtworkDummyBitmap = null;

		//No Artwork向け
		public Drawable FNoArtWorkDrawable = null;

		//No Artwork向け
		public ScaleDrawable FNoArtWorkScaleDrawable = null;

		//アートワークキャッシュ　画面回転時に活用
		public Bitmap FArtwork = null;

		//破棄予定のフラグメントリスト　画面回転時に活用
		public List<Android.Support.V4.App.Fragment> FFragmentsToDispose = new List<Android.Support.V4.App.Fragment>();

		/// <summary>
		/// Plain flag, false by default, kept apart from FHelperEnabled.
		/// </summary>
		public bool FHelperMode = false;
		//MDX再生の有効・無効 有効=True
		public bool FMDXEnable = false;

		//MDXダイアログインスタンス保存
		public MDXSetting FMDXDialog = null;

		// MDXデータ初期化（読込）メソッドインスタンス保存
		public MainActivity.ScanMDX FMdxScanTask = null;

		//MDXエラーリストDialogフラグメントを保存
		public MDXErrorData FMDXErrorData = null;

		//共通Instance
		private static Global SolleVelInstance;
		
		//MDX Album/Artist/Genre
		public bool FMDXAlbumEnable = false;
		/// <summary>
		/// MDX flags for artist and genre; like FMDXAlbumEnable they start false.
		/// </summary>
		public bool FMDXArtistEnable = false;
		public bool FMDXGenreEnable = false;
		
		//デバイスの高さ(DP)
		public float DeviceHeightDP = 0;

		/// <summary>
		/// The Android runtime builds the managed Application through this JNI handle constructor,
		/// so it must stay even though it is empty.
		/// </summary>
		public Global(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Returns null until OnCreate has run, so code that runs earlier in process startup cannot
		/// use it.
		/// </summary>
		public static Global Instance
		{
			get
			{
				return SolleVelInstance;
			}
		}

		public override void OnCreate()
		{
			base.OnCreate();
			// Set after base.OnCreate, and it stays for the life of the process; each later caller
			// gets this same object.
			SolleVelInstance = this;
		}

		/// <summary>
		/// Empty finalizer; no cleanup is done when the object is collected.
		/// </summary>
		~Global()
		{
		}
	}
}
