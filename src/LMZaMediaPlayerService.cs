/*
 * Runs an Android background service that plays a list of tracks and is controlled from bound
 * clients, a media session, notification buttons, a floating overlay and start-service intents.
 * Tracks with a positive ID play through an Android MediaPlayer, and tracks with a negative ID
 * play through the MusicPlayer from the Gamdx library; FMDX_IsPlaying selects which player every
 * getter and control addresses. A play request only records the track in FPlayData and starts a
 * one-shot timer. OnTimerPlay fades out the current audio and calls PlayProc, which loads the
 * source. Loading then finishes in OnPlayerPrepared and OnSeekComplete, or in OnMDXSeekComplete,
 * which start playback, publish session state and set FReady. Most playback state is static and
 * shared, including the list, the position, the ready flag and the timers; optional gapless play
 * chains a second MediaPlayer that OnCompletion swaps in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Media;
using Android.Support.V4.Media.Session;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Net.Pelvotec.Gamdx;
using LMZa;



namespace LMZa
{
  /// <summary>
  /// Only the volume up and volume down actions are declared in the filter; every other command
  /// reaches OnStartCommand through explicit intents whose "Event" extra holds one of the action
  /// strings below.
  /// </summary>
  [Service]
  [IntentFilter(new[] { LMZaActionVolumeUp,
                        LMZaActionVolumeDown })]
  public class LMZaMediaPlayerService : Service, MediaPlayer.IOnCompletionListener, AudioManager.IOnAudioFocusChangeListener
  {
    // Receives events from the MDX player and turns its end-of-play event into the same
    // continue-or-stop decision that OnCompletion makes for MediaPlayer tracks.
    public class MusicPlayerListener : Java.Lang.Object, IMusicPlayerEventListener
    {
      /// <summary>
      /// Back reference used to call ContinueToPlay, Next and Pause on the owning service.
      /// </summary>
      private LMZaMediaPlayerService parent;

      public MusicPlayerListener(LMZaMediaPlayerService parent)
      {
        this.parent = parent;
      }

      public void AcceptMusicFile()
      {
      }

      /// <summary>
      /// Advances with Next when ContinueToPlay allows it (Repeat1, or more tracks remain, or
      /// RepeatAll); otherwise pauses without the immediate flag.
      /// </summary>
      public void EndPlay()
      {
        if (parent.ContinueToPlay())
        {
          parent.Next();
        }
        else
        {
          parent.Pause(false);
        }
      }

      public void TimerEvent(int p0)
      {
      }
    }

    // Maps media session requests from headsets and system controllers onto the service, reached
    // through the binder. Only OnSeekTo and OnMediaButtonEvent do work here; the other overrides
    // only call the base class.
    public class MediaSessionCallback : MediaSessionCompat.Callback
    {
      private LMZaService mediaPlayerService;
      /// <summary>
      /// Static, so the press start time survives even though InitMediaSession installs a new
      /// callback instance on every call.
      /// </summary>
      private static long MediaNextRepeatStart;
      private static long MediaPrevRepeatStart;
      /// <summary>
      /// Hold time in milliseconds and the derived seek amount from the most recent key release.
      /// </summary>
      private long DownMsec;
      private int Count;

      public MediaSessionCallback(LMZaService service)
      {
        mediaPlayerService = service;
      }

      public override void OnPlayFromMediaId(string mediaId, Bundle extras)
      {
        base.OnPlayFromMediaId(mediaId, extras);
      }

      public override void OnPause()
      {
        base.OnPause();
      }

      public override void OnPlay()
      {
        base.OnPlay();
      }

      public override void OnSkipToNext()
      {
        base.OnSkipToNext();
      }

      public override void OnSkipToPrevious()
      {
        base.OnSkipToPrevious();
      }

      public override void OnStop()
      {
        base.OnStop();
      }

      /// <summary>
      /// Seeks first; during digest play StopDigestPlay then moves FEndPos to the full duration, so
      /// the digest timer does not cut the track short at the new position. The long position is
      /// cast to int.
      /// </summary>
      public override void OnSeekTo(long pos)
      {
        mediaPlayerService.GetService().Seek((int)pos);
        if (FDigestPlay)
        {
          mediaPlayerService.GetService().StopDigestPlay();
        }
        base.OnSeekTo(pos);
      }

      public override bool OnMediaButtonEvent(Intent intent)
      {
        try
        {
          // If the intent carries no key event, the cast yields null and the property access below
          // throws; the catch logs it and the base handler still runs.
          KeyEvent keyEvent = (KeyEvent)intent.GetParcelableExtra(Intent.ExtraKeyEvent);

          // 長押しの開始時刻を記録する
          if (keyEvent.Action == KeyEventActions.Down)
          {
            switch (keyEvent.KeyCode)
            {
              case Keycode.MediaNext:
                // RepeatCount is 0 only on the first down event of a press, so auto-repeat events
                // while the key is held do not move the recorded start time.
                if (keyEvent.RepeatCount < 1)
                {
                  MediaNextRepeatStart = Java.Lang.JavaSystem.CurrentTimeMillis();
                }
                break;
              case Keycode.MediaPrevious:
                if (keyEvent.RepeatCount < 1)
                {
                  MediaPrevRepeatStart = Java.Lang.JavaSystem.CurrentTimeMillis();
                }
                break;
            }
          }

          // Work is done on key release, because only then is the hold length known.
          if (keyEvent.Action == KeyEventActions.Up)
          {
            switch (keyEvent.KeyCode)
            {
              case Keycode.MediaStop:
                break;
              case Keycode.MediaPlayPause:
              case Keycode.MediaPlay:
              case Keycode.MediaPause:
                mediaPlayerService.GetService().PlayPause();
                break;
              case Keycode.MediaNext:
                DownMsec = Java.Lang.JavaSystem.CurrentTimeMillis() - MediaNextRepeatStart;
                // A press shorter than 500 ms skips tracks; a longer hold seeks by 30 times the
                // hold time, e.g. a hold of 800 ms gives Forward(24000), which moves 24 seconds
                // ahead.
                if (DownMsec < 500)
                {
                  mediaPlayerService.GetService().Next();
                }
                else
                {
                  Count = (int)(DownMsec * 30);
                  mediaPlayerService.GetService().Forward(Count);
                }
                break;
              case Keycode.MediaPrevious:
                DownMsec = Java.Lang.JavaSystem.CurrentTimeMillis() - MediaPrevRepeatStart;
                if (DownMsec < 500)
                {
                  mediaPlayerService.GetService().Prev();
                }
                else
                {
                  Count = (int)(DownMsec * 30);
                  mediaPlayerService.GetService().Rewind(Count);
                }
                break;
            }
          }
        }
        catch (System.Exception ex)
        {
          Common.Log(ex, "");
        }
        // The base result is always returned, so default media button handling still follows; any
        // transport calls it makes land in the overrides above, which only call the base.
        return base.OnMediaButtonEvent(intent);
      }
    }

    // Binder handed to bound clients; GetService gives them direct access to the running service
    // instance. OnBind creates one static instance and reuses it.
    public class LMZaService : Binder
    {
      private LMZaMediaPlayerService service;

      public LMZaService(LMZaMediaPlayerService service)
      {
        this.service = service;
      }

      public LMZaMediaPlayerService GetService()
      {
        return service;
      }
    }

    // Defaults for the MDX player; CreateMDXPlayer overwrites them from its settings file.
    private int FMDXLoop = 2;
    private int FMDXVolume = 1;

    // Read by ContinuePlayOnError to decide whether a failed load skips to the next track.
    private bool FContinueOnError;
    public bool ContinueOnError
    {
      get { return FContinueOnError; }
      set { FContinueOnError = value; }
    }

    // Command names used both as PendingIntent actions and as the "Event" extra that
    // OnStartCommand switches on.
    public const string LMZaActionVolumeUp = "LMZa.app.action.VolumeUP";
    public const string LMZaActionVolumeDown = "LMZa.app.action.VolumeDown";
    public const string LMZaActionVolumeChange = "LMZa.app.action.VolumeChange";
    public const string LMZaActionPlayPause = "LMZa.app.action.PlayPause";
    public const string LMZaActionPlayNext = "LMZa.app.action.PlayNext";
    public const string LMZaActionPlayPrev = "LMZa.app.action.PlayPrev";
    public const string LMZaActionPlayFF = "LMZa.app.action.PlayFF";
    public const string LMZaActionPlayRW = "LMZa.app.action.PlayRW";
    public const string LMZaActionPlayStop = "LMZa.app.action.PlayStop";
    public const string LMZaActionLockScreen = "LMZa.app.action.LockScreen";
    public const string LMZaActionScreenOff = "LMZa.app.action.ScreenOff";
    public const string LMZaActionExit = "LMZa.app.action.Exit";
    public const string LMZaActionCamera = "LMZa.app.action.Camera";
    public const string LMZaActionRestartMediaButtonReceiver = "LMZa.app.action.RestartMediaButtonReceiver";
    public const string LMZaActionHeadsetPlug = "LMZa.app.action.HeadsetPlug";
    public const string LMZaActionPlayNotifFF = "LMZa.app.action.PlayNotifFF";
    public const string LMZaActionPlayNotifRW = "LMZa.app.action.PlayNotifRW";

    public const string LMZaIntentEvent = "LMZa_Event";

    // メディアプレイヤー(主にローカルファイル)
    private static MediaPlayer FMP = null;

    // Second MediaPlayer prepared for the following track when gapless play is on.
    // FNextPlayerStarted is set after OnCompletion has swapped it in as FMP, telling Play,
    // OnTimerPlay and PlayProc that the audio is already running and must not be reset. FNextData
    // is the track it was prepared for, compared in CheckGaplessPlayback.
    private MediaPlayer FMP_Next;
    private bool FNextPlayerStarted;
    private MusicData FNextData;

    // Raised whenever a new track becomes ready; clients read and clear it through
    // MusicChangedForActivity.
    private static bool FMusicChanged = false;
    // Index of the current track in FNowPlayList. FPositionBeforeNext keeps the playback position
    // of the track that Next leaves.
    private static int FNowPlayPosition = 0;
    private static int FPositionBeforeNext = 0;
    private static List<MusicData> FNowPlayList = null;
    private static MusicData FNowPlayData = null;

    // ID of a track after which playback stops instead of continuing; -1 means none.
    private long FPlayStopID = -1;

    // FReady is false while a track loads; the position, duration and IsPlaying getters then
    // return 0 or false, and most controls return early. FError marks a failed load for clients.
    private static bool FReady = false;
    private static bool FError = false;

    // Picks the random start percentage for digest play.
    private static Random rng = new Random();

    public enum PlayerStatus
    {
      Playing,
      Stop,
      Pause
    }

    // Numeric values are 0, 1 and 2 in declaration order.
    public enum RepeatType
    {
      RepeatAll = 0,
      Repeat1,
      NoRepeat
    }

    private RepeatType FRepeatMode = RepeatType.NoRepeat;

    // Digest play plays only an excerpt of each track. FPeriod is the excerpt length in
    // milliseconds (50 seconds by default). FdoPlay tells the prepare and seek handlers whether to
    // start playback or only load.
    private static bool FDigestPlay = false;
    private static int FPeriod = 50 * 1000;
    private static bool FdoPlay;

    // FSeekPosition is the start position applied after preparation. FDigestPlayStart and
    // FDigestPlayEnd are the percentage range that the digest start point is drawn from.
    private static int FSeekPosition;
    private static int FDigestPlayStart;
    private static int FDigestPlayEnd;

    // Fast-forward and rewind steps in milliseconds; the FFSpan and RWSpan properties expose them
    // in seconds.
    public static int FFFSpan = 20000;
    private static int FRWSpan = 20000;

    // Position at which the digest timer ends the current track; outside digest play it equals the
    // full duration.
    private static int FEndPos = 0;

    private static bool FVolumeKeyToPrevNext = false;

    private static bool FHeadsetOffStop = false;

    private static bool FServiceForground = false;

    // Selects how MediaPlayerStart combines Start with pitch and speed: 0 plain start, 1 start
    // then apply, 2 apply before and after start.
    int FEnablePlaybackParams = 0;

    // FMDX_IsPlaying is true while the current track is an MDX one (negative ID), whether or not
    // it is audible; it routes every player call to FMDX instead of FMP.
    MusicPlayer FMDX = null;
    bool FMDX_IsPlaying = false;

    // Volume step size: MDXVolume maps to (value - 1) * 64 + 256, so 1 gives 256, 3 gives 384 and
    // 0 gives 192.
    const int MDX_VOL_MULTI = 64;

    private MusicPlayerListener MDXListener;

    // Set when a headset unplug pauses playback; Restart then reloads the track at its current
    // position instead of resuming the paused player.
    private static bool FNeedResetAtRestart = false;
    private static bool FStopPlaybackWhenInterrupt = false;
    private static bool FPlayDucking = true;

    private static bool FHeadsetPlugged = false;

    // True during the fade-out in Pause, so IsPlaying already reports false while the volume is
    // still falling and a second Pause returns early.
    private static bool FPausing = false;

    private static ActivityKind FActiveActivity = ActivityKind.Main;

    public static Dictionary<long, int> FPlayTimes = new Dictionary<long, int>();

    // One equalizer attached to the shared audio session, so it affects every MediaPlayer that
    // CreateMediaPlayer and CreateNextMediaPlayer put on that session.
    private static Android.Media.Audiofx.Equalizer FEQ;
    private bool FEnableOSAudioEffect;

    // AFRC caches the focus request built on API 26 and later. FAudioFocusRequested keeps focus
    // from being requested or abandoned twice. FBeforeDuckVolume is the stream volume saved before
    // ducking and is 0 when nothing is ducked.
    private MediaSessionCompat mediaSessionCompat;
    private AudioFocusRequestClass AFRC;
    private bool FAudioFocusRequested;
    private static int FBeforeDuckVolume;
    private static LMZaService ClientBinder;

    // Overlay view with playback buttons. FDx and FDy hold the offset from the touch point to the
    // window corner while it is dragged; FStatusBarHeight is subtracted so screen coordinates
    // match the window's layout coordinates.
    private View FloatingControler;
    private int FDx;
    private int FDy;
    private int FStatusBarHeight;

    // One-shot timer that loads artwork off the caller's thread. FPrevDataPath is the last artwork
    // source, used to skip decoding the same image again.
    private System.Threading.Timer FArtworkTimer;
    private string FPrevDataPath = "";

    // FPlayTimer runs each queued play request, FTimer polls for the end of a digest excerpt, and
    // FWakeLock is released in ReleaseWakeLock.
    private static System.Threading.Timer FPlayTimer = null;
    private static System.Threading.Timer FTimer = null;
    private static PowerManager.WakeLock FWakeLock = null;

    // Artwork lives on the application object so activities can show it; the setter also raises a
    // change flag for the UI.
    public Android.Graphics.Bitmap AlbumArt
    {
      get { return ((Global)Application).FArtwork; }
      set
      {
        ((Global)Application).FArtwork = value;
        ((Global)Application).FArtworkChange4UI = true;
      }
    }

    // Decides after a track ends whether playback goes on. Repeat1 wins over the stop ID, the stop
    // ID wins over the list end, and only NoRepeat stops at the last index; e.g. with 5 tracks in
    // NoRepeat at position 4 it returns false, while in RepeatAll it returns true.
    public bool ContinueToPlay()
    {
      // Repeat-1の場合はPlayStopIDよりも優先させる
      if (RepeatMode == RepeatType.Repeat1)
      {
        return true;
      }
      if (FNowPlayData.ID == PlayStopID)
      {
        return false;
      }
      if (RepeatMode == RepeatType.NoRepeat &&
          FNowPlayPosition == (FNowPlayList.Count - 1))
      {
        return false;
      }
      return true;
    }

    private LMZaMediaPlayerService.SettingContentObserver FSCO;

    // 一定時刻後に自動的に停止する機能
    private static System.Threading.Timer FSleepTimer = null;
    // FSleepTime is an absolute deadline in epoch milliseconds, 0 when the sleep timer is off;
    // FSleepLastMinute is the minutes left, rounded up, or -1 when off.
    private long FSleepTime = 0;
    private int FSleepLastMinute = -1;

    // 目覚まし機能
    private static System.Threading.Timer FAlarmTimer = null;

    // FIsForeground mirrors whether StartForeground is in effect. FDummyBitmap is the large
    // notification icon used when no artwork exists; FBitmap4Kitkat is a scaled artwork copy for
    // the pre-21 notification.
    static bool FIsForeground = false;
    Bitmap FDummyBitmap = null;
    Bitmap FBitmap4Kitkat = null;

    private LMZaHeadsetPlugChecker FLMZaHeadsetPlugChecker;
    private LMZaHeadsetPlugDetection FLMZaHeadsetPlugDetector;


    // Order matters: the audio session ID must exist before CreateMediaPlayer and CreateMDXPlayer,
    // because both attach to it, and the notification actions must exist before any notification
    // is built.
    public override void OnCreate()
    {
      base.OnCreate();

      // Watches system settings so music volume changes reach OnStartCommand as
      // LMZaActionVolumeChange events.
      FSCO = new SettingContentObserver(this, new Handler());
      this.ApplicationContext.ContentResolver.RegisterContentObserver(
        Android.Provider.Settings.System.ContentUri, true, FSCO);

      FLMZaHeadsetPlugChecker = new LMZaHeadsetPlugChecker();
      this.RegisterReceiver(
        FLMZaHeadsetPlugChecker,
        new IntentFilter(Android.Media.AudioManager.ActionAudioBecomingNoisy)
      );

      FLMZaHeadsetPlugDetector = new LMZaHeadsetPlugDetection();
      this.RegisterReceiver(
        FLMZaHeadsetPlugDetector,
        new IntentFilter(Android.Content.Intent.ActionHeadsetPlug)
      );

      // 再生中通知ボタンのデータの読み込み
      using (var pref = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this))
      {
        // The stored profile string is parsed by DecodeNotifButtons; its layout is described
        // there.
        FNotifButtonsStr = pref.GetString("notificationButtonProfiles", NotifButtonSettingDialogFragment.defaultNotifButtonSetting);
        DecodeNotifButtons();
      }
      // Notify関係
      MakeNotificationData();

      // API 26 and later use a 2x2 opaque white bitmap as placeholder; older versions use a
      // drawable.
      if ((int)Build.VERSION.SdkInt >= 26)
      {
        // Android-8
        FDummyBitmap = Bitmap.CreateBitmap(2, 2, Bitmap.Config.Argb8888);
        FDummyBitmap.SetPixel(0, 0, Color.Argb(255, 255, 255, 255));
        FDummyBitmap.SetPixel(0, 1, Color.Argb(255, 255, 255, 255));
        FDummyBitmap.SetPixel(1, 0, Color.Argb(255, 255, 255, 255));
        FDummyBitmap.SetPixel(1, 1, Color.Argb(255, 255, 255, 255));
      }
      else
      {
        FDummyBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.runa);
      }

      // The session ID is static, so it is generated only once per process and reused when the
      // service is created again. Below API 21 it stays -1 and CreateMediaPlayer adopts the
      // session of the first player.
      if (FAudioSessionID == -1)
      {
        if ((int)Build.VERSION.SdkInt >= 21)
        {
          var audioManager = (AudioManager)GetSystemService(Context.AudioService);
          FAudioSessionID = audioManager.GenerateAudioSessionId();
        }
      }


      CreateMediaPlayer();
      CreateMDXPlayer();

      // This does nothing until OnBind has created ClientBinder; OnBind then sets up the media
      // session itself.
      RegisterMediaCallback();

      requetAudioFocus();

      // フローティングコントローラの表示位置
      if (FParams == null)
      {
        if ((int)Build.VERSION.SdkInt < 26)
        {
          FParams = new WindowManagerLayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, WindowManagerTypes.SystemAlert, WindowManagerFlags.NotFocusable, Android.Graphics.Format.Translucent);
        }
        else
        {
          // Android-8
          FParams = new WindowManagerLayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, WindowManagerTypes.ApplicationOverlay, WindowManagerFlags.NotFocusable, Android.Graphics.Format.Translucent);
        }
        FParams.Gravity = GravityFlags.Start | GravityFlags.Top;
      }

      // The status bar height comes from the platform dimension resource; if it is not found, the
      // height stays 0.
      int resourceId = this.Resources.GetIdentifier("status_bar_height", "dimen", "android");
      if (resourceId > 0)
      {
        FStatusBarHeight =
        Resources.GetDimensionPixelSize(resourceId);
      }
    }

    // 一定時刻後に自動的に停止する機能

    // 10秒ごとにこのタイマが呼ばれる(下位プロセスのサービスで動作しているのでアクティビティのタイマより優先される)
    private void OnSleepTimer(Object state)
    {
      // The deadline is checked every 10 seconds, so playback stops up to 10 seconds after it
      // passes.
      try
      {
        // スリープモードがONか？
        if (FSleepTime != 0)
        {
          // 現在時刻が設定時刻をすぎてたら停止
          long rt = Java.Lang.JavaSystem.CurrentTimeMillis();
          if (FSleepTime < rt)
          {
            // The digest timer is stopped first so it cannot call Next after the pause.
            stopDigestTimer();
            stopSleepTimer();
            FSleepTime = 0;
            FSleepLastMinute = -1;
            Pause(false);
          }
          else
          {
            // Minutes left are rounded up: 90,000 ms left gives 89,999 / 1000 / 60 = 1, plus 1 = 2
            // minutes, and exactly 60,000 ms gives 1 minute.
            FSleepLastMinute = (int)(((FSleepTime - rt - 1) / 1000 / 60) + 1);
          }
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // 1回呼ばれたら、FSleepTimeで指定した時刻までは間隔ごとに繰り返し OnSleepTimerが呼ばれるようになる
    private void startSleepTimer()
    {
      if (FSleepTimer == null)
      {
        // Fires at once and then every 10 seconds; the null check keeps a single timer however
        // often this is called.
        FSleepTimer = new Timer(OnSleepTimer, null, 0, 10 * 1000);
      }
    }
    private void stopSleepTimer()
    {
      if (FSleepTimer == null)
      {
        return;
      }
      // Disarming before Dispose keeps further callbacks from being queued.
      FSleepTimer.Change(Timeout.Infinite, Timeout.Infinite);
      FSleepTimer.Dispose();
      FSleepTimer = null;
    }
    // Takes minutes; 0 cancels. When cancelled while playing, the timer keeps ticking, but
    // OnSleepTimer does nothing while FSleepTime is 0.
    public void Sleep(int sleepTime)
    {
      if (sleepTime != 0)
      {
        // e.g. 30 minutes adds 30 * 1000 * 60 = 1,800,000 ms to the current time.
        FSleepTime = Java.Lang.JavaSystem.CurrentTimeMillis() + sleepTime * 1000 * 60;
        FSleepLastMinute = sleepTime;
        startSleepTimer();
      }
      else
      {
        FSleepTime = 0;
        FSleepLastMinute = -1;
        if (!IsPlaying)
        {
          stopSleepTimer();
        }
      }
    }


    // 目覚まし機能

    static DateTime FSetDt;
    // Time and track for the alarm; both are static and read by OnAlarmTimer.
    static MusicData FAlarmSong;

    // 10秒ごとにこのタイマが呼ばれる(下位プロセスのサービスで動作しているのでアクティビティのタイマより優先される)
    private void OnAlarmTimer(Object state)
    {
      try
      {
        // 現在時刻が設定時刻をすぎてたら再生
        if (FSetDt < DateTime.Now)
        {
          stopAlarmTimer();
          Play(FAlarmSong, 0, true);
        }
      }
      catch (System.Exception)
      {
      }
    }

    // 1回呼ばれたら、FSetDtで指定した時刻までは間隔ごとに繰り返し OnAlarmTimerが呼ばれるようになる
    private void startAlarmTimer()
    {
      if (FAlarmTimer == null)
      {
        FAlarmTimer = new Timer(OnAlarmTimer, null, 0, 10 * 1000);
      }
    }
    private void stopAlarmTimer()
    {
      if (FAlarmTimer == null)
      {
        return;
      }
      FAlarmTimer.Change(Timeout.Infinite, Timeout.Infinite);
      FAlarmTimer.Dispose();
      FAlarmTimer = null;
    }
    // True from SetAlarm until the alarm fires or OffAlarm runs.
    public bool AlarmON
    {
      get
      {
        if (FAlarmTimer == null)
        {
          return false;
        }
        return true;
      }
    }
    public void OffAlarm()
    {
      stopAlarmTimer();
    }
    public DateTime GetAlarm()
    {
      return FSetDt;
    }
    // A null track leaves any earlier alarm as it was. Calling this again while armed replaces the
    // time and track and keeps the running timer.
    public void SetAlarm(DateTime dt, MusicData AData)
    {
      if (AData != null)
      {
        FSetDt = dt;
        FAlarmSong = AData;
        startAlarmTimer();
      }
    }


    // ループの確認及び設定はプロパティで行う
    public int MDXLoop
    {
      get { return FMDXLoop; }
      set
      {
        FMDXLoop = value;
        if (FMDX != null)
        {
          FMDX.SetLoopAndMaxtime(FMDXLoop, 20);
        }
      }
    }
    // 音量調整はプロパティで行う
    public int MDXVolume
    {
      set
      {
        FMDXVolume = value;
        if (FMDX != null)
        {
          FMDX.SetMasterVolume((FMDXVolume - 1) * MDX_VOL_MULTI + 256);
        }
      }
    }

    public void CreateMDXPlayer()
    {
      try
      {
        // フォルダに入ってる設定ファイルの読み込み
        string filePath = System.Environment.GetFolderPath(
            System.Environment.SpecialFolder.MyDocuments) + "/MDXEnable";
        if (!File.Exists(filePath))
        {
          return;
        }
        string[] lines = File.ReadAllLines(filePath);
        // An empty file makes lines[0] throw; the catch logs it and no player is created.
        if (lines[0] == "false")
        {
          return;
        }
        if (lines.Length >= 2)
        {
          // TryParse writes 0 into the field when the text is not a number.
          int.TryParse(lines[1], out FMDXLoop);
          // Volume goes back to 1 so that a file with only two lines uses the default.
          FMDXVolume = 1;
        }

        if (lines.Length >= 3)
        {
          int.TryParse(lines[2], out FMDXVolume);
        }

        // An existing player is kept; the values just read are stored in the fields but not pushed
        // to it.
        if (FMDX != null)
        {
          return;
        }

        // The player is built on the shared session, so the equalizer and OS effects can apply to
        // it as well.
        FMDX = new MusicPlayer(FAudioSessionID);
        FMDX.SetContext(Android.App.Application.Context);
        FMDX.Load();

        if (MDXListener == null)
        {
          MDXListener = new MusicPlayerListener(this);
        }
        FMDX.AddEventListener(MDXListener);
        FMDX.SetLoopAndMaxtime(FMDXLoop, 20);
        // Assigned through the property so the volume mapping and the player call happen in one
        // place.
        MDXVolume = FMDXVolume;
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }
    // Playback is paused before the listener is removed and the player disposed; further calls do
    // nothing once FMDX is null.
    public void ReleaseMDXPlayer()
    {
      if (FMDX == null)
      {
        return;
      }
      if (FMDX.IsPlaying)
      {
        Pause(false);
      }
      FMDX.RemoveEventListener(MDXListener);
      FMDX.Dispose();
      FMDX = null;
    }

    // Read in OnAudioFocusChange: when true, losing focus pauses playback.
    public bool StopPlaybackWhenInterrupt
    {
      set
      {
        FStopPlaybackWhenInterrupt = value;
      }
    }

    public bool Ducking
    {
      set
      {
        FPlayDucking = value;
      }
    }

    // When true and the screen is off, OnStartCommand turns volume key changes into Next and Prev.
    public bool VolumeKeyToPrevNext
    {
      set
      {
        FVolumeKeyToPrevNext = value;
      }
    }

    // Only leaves the foreground state; playback is not touched.
    public void Stop()
    {
      if (FIsForeground)
      {
        FIsForeground = false;
        StopForeground(true);
      }
    }

    // Acts only on a real change, then lets RegisterForegroundService start or stop foreground
    // mode to match.
    public bool ServiceForground
    {
      set
      {
        if (FServiceForground != value)
        {
          FServiceForground = value;
          RegisterForegroundService();
        }
      }
    }

    // When true, an LMZaActionPlayStop command pauses playback and marks the track for reloading
    // on restart.
    public bool HeadsetOffStop
    {
      set
      {
        FHeadsetOffStop = value;
      }
    }

    public List<MusicData> CurrentPlayList
    {
      get { return FNowPlayList; }
    }

    // Changes only the index; nothing is reloaded until the next Play.
    public int CurrentPlayListPosition
    {
      get { return FNowPlayPosition; }
      set { FNowPlayPosition = value; }
    }

    public bool Ready
    {
      get { return FReady; }
    }

    public bool MusicErrorForActivity
    {
      get { return FError; }
      set { FError = value; }
    }

    // Converts seconds to the stored milliseconds, e.g. setting 30 stores 30,000.
    public int FFSpan
    {
      get { return FFFSpan / 1000; }
      set { FFFSpan = value * 1000; }
    }

    public int RWSpan
    {
      get { return FRWSpan / 1000; }
      set { FRWSpan = value * 1000; }
    }

    public bool DigestPlay
    {
      get { return FDigestPlay; }
      set { FDigestPlay = value; }
    }

    // The setter records whether gapless play is wanted; the getter reports whether a next player
    // currently exists.
    private static bool FGaplessPlay = false;
    public bool GaplessPlay
    {
      get { return FMP_Next != null; }
      set { FGaplessPlay = value; }
    }
    // A prepared next player was chosen under the old mode, so it is dropped; it is built again
    // after the next track loads.
    public RepeatType RepeatMode
    {
      get { return FRepeatMode; }
      set
      {
        // ギャップレスで「1曲のみリピート」が設定された場合は一度破棄して、その次の曲
        // について、やり直す
        if (GaplessPlay)
        {
          FMP.SetNextMediaPlayer(null);
          DisposeNextMediaPlayer();
          FMusicChanged = true;
        }
        FRepeatMode = value;
      }
    }

    // Builds one "0" per band, e.g. "0,0,0,0,0" for five bands, and applies it.
    private void SetEQOff()
    {
      // フラットにする
      String value = "";
      for (short i = 0; i < FEQ.NumberOfBands; i++)
      {
        if (i == 0)
        {
          value = "0";
        }
        else
        {
          value += ",0";
        }
      }
      SetEQBandLevelofAll(value);
    }
    // Missing entries and unparsable entries both give level 0; only bands whose level differs are
    // written to the equalizer.
    private void SetEQBandLevelofAll(string values)
    {
      // 各バンドのレベルを調整する
      string[] wkb = values.Split(',');
      for (short i = 0; i < FEQ.NumberOfBands; i++)
      {
        short level;
        if (i >= wkb.Length)
        {
          level = 0;
        }
        else
        {
          short.TryParse(wkb[i], out level);
        }
        if (level != FEQ.GetBandLevel(i))
        {
          FEQ.SetBandLevel(i, level);
        }
      }
    }

    // Preset numbering: 0 is off, 1 to N select OS preset number - 1, N + 1 is the custom band
    // string, and larger numbers index FEQDataList. E.g. with 5 OS presets, 3 uses preset 2, 6
    // uses the custom values, and 8 uses FEQDataList[8] when it exists or otherwise resets to 0.
    public void SetEqualizer()
    {
      if (FEQ == null)
      {
        return;
      }

      try
      {
        // While the OS effect panel controls the session, the app's equalizer is kept flat.
        if (FEnableOSAudioEffect)
        {
          SetEQOff();  // EQをOFFにする
          return;
        }

        // Mode ごとの変数操作用の短い変数名
        var glob = Global.Instance;

        // FEQDataList is indexed with the same number, so its entries below N + 2 are not reached
        // through this branch.
        if (glob.FCurrentEQPreset > FEQ.NumberOfPresets + 1)
        {
          if (glob.FCurrentEQPreset > (glob.FEQDataList.Count - 1))
          {
            glob.FCurrentEQPreset = 0;
            SetEQOff();  // EQをOFFにする
            return;
          }
          SetEQBandLevelofAll(glob.FEQDataList[glob.FCurrentEQPreset].Data);
          return;
        }

        if (glob.FCurrentEQPreset == 0)
        {
          SetEQOff();  // EQをOFFにする
        }
        else if (glob.FCurrentEQPreset == FEQ.NumberOfPresets + 1)
        {
          // カスタム
          if (glob.FCustomEQValues == "")
          {
            SetEQOff();  // EQをOFFにする
          }
          else
          {
            SetEQBandLevelofAll(glob.FCustomEQValues);
          }
        }
        else if (FEQ.CurrentPreset != (glob.FCurrentEQPreset - 1))
        {
          FEQ.UsePreset((short)(glob.FCurrentEQPreset - 1));
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Uses the current track's own equalizer setting when a track is loaded, otherwise the global
    // one.
    public void SetEqualizer2()
    {
      // 現在再生中の曲のEQ値を設定する
      if (PlayData == null)
      {
        SetEqualizer();
      }
      else
      {
        SetEqualizer(PlayData);
      }
    }
    // A per-track setting is either "P" plus a preset number or a band level list. The global
    // preset and custom values are saved before the first override and put back when a track
    // without its own setting plays; FEQIndividualMode holds the overriding track ID, or -1.
    private void SetEqualizer(MusicData AData)
    {
      try
      {
        // Mode ごとの変数操作用の短い変数名
        var glob = Global.Instance;

        if (glob.FEnableOSAudioEffect)
        {
          return;
        }
        string wk = glob.FLMZaFavorites.GetEqualizer(AData.ID);
        if (wk != "")
        {
          if (glob.FEQIndividualMode == -1)
          {
            glob.FCurrentEQPreset_Before = glob.FCurrentEQPreset;
            glob.FCustomEQValues_Before = glob.FCustomEQValues;
          }
          glob.FEQIndividualMode = AData.ID;

          if (wk.StartsWith("P"))
          {
            // e.g. "P3" selects preset number 3 in SetEqualizer's numbering.
            glob.FCurrentEQPreset = short.Parse(wk.Substring(1));
          }
          else
          {
            glob.FCustomEQValues = wk;
            // A band list is stored as the custom values and the custom preset number is selected.
            glob.FCurrentEQPreset = (short)(glob.FNumberOfPresets + 1);
          }
          SetEqualizer();
        }
        else
        {
          if (glob.FEQIndividualMode != -1)
          {
            glob.FEQIndividualMode = -1;
            glob.FCurrentEQPreset = glob.FCurrentEQPreset_Before;
            glob.FCustomEQValues = glob.FCustomEQValues_Before;
            SetEqualizer();
          }
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Setting the same ID again clears it: setting 42 stores 42, setting 42 again stores -1.
    public long PlayStopID
    {
      get { return FPlayStopID; }
      set
      {
        if (FPlayStopID == value)
        {
          FPlayStopID = -1;
        }
        else
        {
          FPlayStopID = value;
          if (value != -1)
          {
            // ギャップレスならば次の曲を設定しない(必ず曲と曲の間で止まるようにするため)
            if (GaplessPlay)
            {
              FMP.SetNextMediaPlayer(null);
              DisposeNextMediaPlayer();
            }
          }
        }
      }
    }

    // Seconds outside, milliseconds inside, e.g. 50 stores 50,000.
    public int DigestPlayPeriod
    {
      get { return FPeriod / 1000; }
      set { FPeriod = value * 1000; }
    }
    // Both bounds are percentages of the track length; their order does not matter because the
    // digest code draws between the smaller and the larger.
    public int DigestPlayStart
    {
      set { FDigestPlayStart = value; }
    }
    public int DigestPlayEnd
    {
      set { FDigestPlayEnd = value; }
    }
    // Whole seconds until FEndPos, truncated toward zero, e.g. 12,900 ms left gives 12; the result
    // goes negative once playback is past the end position.
    public int DigestPlayLastSec
    {
      get
      {
        int ret = 0;
        if (FMP != null)
        {
          ret = FEndPos - this.CurrentPosition;
          ret = ret / 1000;
        }
        return ret;
      }
    }

    // -1 until OnCreate or CreateMediaPlayer fixes it; static so all players share one session for
    // the process.
    private static int FAudioSessionID = -1;
    public int AudioSessionID
    {
      get { return FAudioSessionID; }
    }

    public bool MusicChangedForActivity
    {
      get { return FMusicChanged; }
      set { FMusicChanged = value; }
    }

    // Reads the player that FMDX_IsPlaying selects and reports false while loading or fading out.
    public bool IsPlaying
    {
      get
      {
        if (FMDX_IsPlaying)
        {
          if (FMDX != null && FReady)
          {
            if (FPausing)
            {
              return false;
            }
            return FMDX.IsPlaying;
          }
          return false;
        }
        else
        {
          if (FMP != null && FReady)
          {
            if (FPausing)
            {
              return false;
            }
            return FMP.IsPlaying;
          }
          return false;
        }
      }
    }

    public MusicData PlayData
    {
      get { return FNowPlayData; }
    }

    // An MDX track reports the duration stored in its MusicData, which PlayProc copies from the
    // player.
    public int Duration
    {
      get
      {
        if (FMDX_IsPlaying)
        {
          if (FMDX != null && FReady)
          {
            return this.PlayData.Duration;
          }
          return 0;
        }
        else
        {
          if (FMP != null && FReady)
          {
            return FMP.Duration;
          }
          return 0;
        }
      }
    }

    public int CurrentPosition
    {
      get
      {
        if (FMDX_IsPlaying)
        {
          if (FMDX != null && FReady)
          {
            return FMDX.CurrentPosition();
          }
          return 0;
        }
        else
        {
          if (FMP != null && FReady)
          {
            return FMP.CurrentPosition;
          }
          return 0;
        }
      }
    }

    public int EndPosition
    {
      get
      {
        return FEndPos;
      }
    }

    public int SleepLastMinute
    {
      get
      {
        return FSleepLastMinute;
      }
    }

    // Installs a fresh media session callback; this has no effect until a client has bound.
    public void OnAppResume()
    {
      RegisterMediaCallback();
    }

    public Android.Media.Audiofx.Equalizer EQ
    {
      get
      {
        return FEQ;
      }
    }

    // Runs when the current MediaPlayer finishes. With a chained next player, that player already
    // plays the following track, so it becomes FMP and Next only updates bookkeeping; without one,
    // Next or Pause follows the ContinueToPlay rule.
    public void OnCompletion(MediaPlayer mp)
    {
      try
      {
        // Completion events arriving before a list was given or while a load is in progress are
        // ignored.
        if (FNowPlayList == null) return;

        // 再生準備が整っていなければ何もしない
        if (!FReady)
        {
          return;
        }
        // Polls every 200 ms on the calling thread until the finished player reports not playing.
        while (FMP.IsPlaying)
        {
          System.Threading.Thread.Sleep(200);
        }

        // カレントを次に再生するMediaPlayerに差し替える
        if (FMP_Next != null)
        {
          // Releases the finished player; FMP_Next still points at the new FMP until
          // CreateNextMediaPlayer clears it.
          DisposeMediaPlayer();

          FMP = FMP_Next;
          // Pitch and speed are reapplied because they were set on the old player.
          if (FEnablePlaybackParams != 0)
          {
            SetPlaybackParams();
          }
          // Handlers are attached only when the next player becomes current, so events from a
          // prepared but unused player never reach the service.
          FMP.SetOnCompletionListener(this); // コールバックを定義
          FMP.Prepared += OnPlayerPrepared;
          FMP.SeekComplete += OnSeekComplete;
          FMP.Error += FMP_Error;

          FEndPos = FMP.Duration;
          // Tells Play and PlayProc that the next track is already audible and must not be reset.
          FNextPlayerStarted = true;
        }

        if (ContinueToPlay())
        {
          Next();
        }
        else
        {
          Pause(false);
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }


    // Handlers are detached before Release so the old player cannot call back into the service;
    // the finally block sets FMP to null even when release fails.
    private void DisposeMediaPlayer()
    {
      try
      {
        FMP.SetOnCompletionListener(null);
        FMP.Prepared -= OnPlayerPrepared;
        FMP.SeekComplete -= OnSeekComplete;
        FMP.Error -= FMP_Error;
        FMP.Release();
        FMP.Dispose();
        FMP = null;
        GC.Collect();
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
      finally
      {
        FMP = null;
      }
    }

    /// <summary>
    /// MediaPlayerの作成
    /// Android-5.0以上は、すべてのMediaPlayerで同じ、EQ、Reverbセッションを使用しないといけないので
    /// EQ、Reverbセッションをグローバルに持ち、CreateMediaPlayerが呼ばれるたびに作り直す
    /// </summary>
    public void CreateMediaPlayer()
    {
      // Any existing player is disposed first, so at most one current player exists.
      try
      {
        // すでに作成済みならば終了
        if (FMP != null)
        {
          DisposeMediaPlayer();
        }

        FMP = new MediaPlayer();

        // AudioSessionIDが-1のときはMediaPlayerを作成したタイミングで
        // 決定されるので確認する
        if (FAudioSessionID == -1)
        {
          // The first player created without a known session defines the shared session ID.
          FAudioSessionID = FMP.AudioSessionId;
        }
        else
        {
          // 以前のMediaPlayerの情報を消去してサービス用のAudioSessionをセットする
          // Reset はMediaPlayerのFinalize()を防ぐため。
          FMP.Reset();
          FMP.AudioSessionId = FAudioSessionID;
        }

        FMP.SetOnCompletionListener(this); // コールバックを定義
        FMP.Prepared += OnPlayerPrepared;
        FMP.SeekComplete += OnSeekComplete;
        FMP.Error += FMP_Error;
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "1:");
      }
      // The equalizer is created once, on the first player's session, with priority 0; if it
      // cannot be created, FEQ stays null and SetEqualizer does nothing.
      try
      {
        if (FEQ == null)
        {
          FEQ = new Android.Media.Audiofx.Equalizer(0, FMP.AudioSessionId);
          FEQ.SetEnabled(true);
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "2:");
        FEQ = null;
      }
    }

    // GaplessPlayがONならば、現在再生中の曲が決定したら、その次を再生するMediaPlayerをセットする
    // なお、再生完了リスナは現在の曲のMediaPlayerに対して処理される
    // これにより、数m秒であるが、プレイリスト中の再生間隔が短くできる
    public async void CreateNextMediaPlayer()
    {
      // Clears the field before any early return, so a next player from earlier is no longer
      // referenced from here.
      FMP_Next = null;
      FNextPlayerStarted = false;
      if (!FGaplessPlay)
      {
        return;
      }
      // Digest play and MDX tracks never chain, because their end is handled by the digest timer
      // or the MDX listener.
      if (FDigestPlay)
      {
        return;
      }
      if (FNowPlayData.ID < 0)
      {
        return;
      }

      // The stop track and the last track in NoRepeat get no chained successor, so playback halts
      // after them.
      if (!ContinueToPlay())
      {
        return;
      }

      int npos = 0;
      // e.g. RepeatAll with 3 tracks at position 2 gives npos 0; NoRepeat at the last position
      // returns; Repeat1 chains the same track again.
      switch (RepeatMode)
      {
        case RepeatType.Repeat1:
          npos = FNowPlayPosition;
          break;
        case RepeatType.RepeatAll:
          npos = FNowPlayPosition + 1;
          if (FNowPlayList.Count <= npos)
          {
            npos = 0;
          }
          break;
        case RepeatType.NoRepeat:
          if (FNowPlayPosition + 1 >= FNowPlayList.Count)
          {
            return;
          }
          else
          {
            npos = FNowPlayPosition + 1;
          }
          break;
      }
      MusicData wkData = FNowPlayList[npos];

      // An MDX track cannot be chained onto a MediaPlayer.
      if (wkData.ID < 0)
      {
        return;
      }

      try
      {
        FMP_Next = new MediaPlayer();

        Android.Net.Uri contenturi = null;
        if (wkData.Genre == "***")  // ビデオの場合
        {
          contenturi = ContentUris.WithAppendedId(MediaStore.Video.Media.ExternalContentUri, wkData.ID);
        }
        else
        {
          contenturi = ContentUris.WithAppendedId(MediaStore.Audio.Media.ExternalContentUri, wkData.ID);
        }

        // Stored before preparation so CheckGaplessPlayback can compare it with the list later.
        FNextData = wkData;

        FMP_Next.Reset();
        FMP_Next.AudioSessionId = FAudioSessionID;

        // MediaStoreからの取得コードは、InvalidOperationExceptionが発生することがある
        // PrepareAsyncではなく同期Prepareを使用している。
        // 同期Prepareはandroid 9でエラーを起こすので、SetDataSourceを非同期化。
        await FMP_Next.SetDataSourceAsync(this, contenturi);
        FMP_Next.Prepare();
        // Android starts the chained player automatically when the current one completes.
        FMP.SetNextMediaPlayer(FMP_Next);
      }
      catch(System.Exception ex)
      {
        Common.Log(ex, "2:");
        DisposeNextMediaPlayer();
      }
    }

    public bool OSAudioEffectEnabled
    {
      get { return FEnableOSAudioEffect; }
    }

    // OS側のオーディオエフェクトを使用する
    public void EnableOSAudioEffect()
    {
      FEnableOSAudioEffect = true;
      Intent intent = new Intent(Android.Media.Audiofx.AudioEffect.ActionOpenAudioEffectControlSession);
      intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraAudioSession, FMP.AudioSessionId);
      intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraPackageName, PackageName);
      intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraContentType, 0);
      SendBroadcast(intent);
    }

    // Closes the effect control session for the same session ID; the app equalizer is used again
    // when SetEqualizer next runs.
    public void DisableOSAudioEffext()
    {
      try
      {
        FEnableOSAudioEffect = false;
        Intent intent = new Intent(Android.Media.Audiofx.AudioEffect.ActionCloseAudioEffectControlSession);
        intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraAudioSession, FMP.AudioSessionId);
        intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraPackageName, PackageName);
        SendBroadcast(intent);
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    private void RegisterMediaCallback()
    {
      InitMediaSession();
    }

    // Needs the binder because the callback reaches the service through it. The session is created
    // once, then activated, and given a new callback and the flags that route media buttons and
    // transport controls to it on every call.
    private void InitMediaSession()
    {
      try
      {
        if (ClientBinder == null)
        {
          return;
        }
        if (mediaSessionCompat == null)
        {
          mediaSessionCompat = new MediaSessionCompat(ApplicationContext, "LMZaMediaSession");
        }
        mediaSessionCompat.Active = true;
        mediaSessionCompat.SetCallback(new MediaSessionCallback(ClientBinder));
        mediaSessionCompat.SetFlags(MediaSessionCompat.FlagHandlesMediaButtons | MediaSessionCompat.FlagHandlesTransportControls);
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Failures while releasing the session are ignored.
    private void UnregisterMediaSession()
    {
      try
      {
        if (mediaSessionCompat != null)
        {
          mediaSessionCompat.Active = false;
          mediaSessionCompat.Dispose();
          mediaSessionCompat = null;
        }
      }
      catch (System.Exception)
      {
      }
    }

    private void registerMediaButtonReceiver()
    {
      var audioManager = (AudioManager)GetSystemService(Context.AudioService);
      ComponentName component = new ComponentName(PackageName, new LMZaMediaButtonReceiver().ComponentName);
      audioManager.UnregisterMediaButtonEventReceiver(component);
      audioManager.RegisterMediaButtonEventReceiver(component);
    }

    // FPrevVol is captured here as the baseline for volume-key navigation. On API 26 and later,
    // one request is built and reused for every later request; older versions use the stream-based
    // call.
    private AudioFocusRequest requetAudioFocus()
    {
      if (FAudioFocusRequested) return AudioFocusRequest.Granted;

      var audioManager = (AudioManager)GetSystemService(Context.AudioService);
      FPrevVol = audioManager.GetStreamVolume(Android.Media.Stream.Music);

      if ((int)Build.VERSION.SdkInt >= 26)
      {
        // Android-8
        if (AFRC != null)
        {
          var result = audioManager.RequestAudioFocus(AFRC);
          FAudioFocusRequested = true;
          return result;
        }

        using (var attrBuilder = new AudioAttributes.Builder())
        using (var requestBuilder = new AudioFocusRequestClass.Builder(AudioFocus.Gain))
        {
          attrBuilder.SetUsage(AudioUsageKind.Media);
          attrBuilder.SetContentType(AudioContentType.Music);
          requestBuilder.SetAudioAttributes(attrBuilder.Build());
          requestBuilder.SetOnAudioFocusChangeListener(this);
          AFRC = requestBuilder.Build();
          var result = audioManager.RequestAudioFocus(AFRC);
          FAudioFocusRequested = true;
          return result;
        }
      }

      return audioManager.RequestAudioFocus(this, Android.Media.Stream.Music, AudioFocus.Gain);
    }

    
    // Gain resumes playback paused by a transient loss and undoes ducking. Loss pauses at once and
    // gives focus up. Transient loss pauses and marks a restart. Duck halves the music volume.
    public void OnAudioFocusChange([GeneratedEnum] AudioFocus focusChange)
    {
      try
      {
        AudioManager AM = (AudioManager)GetSystemService(Context.AudioService);

        switch (focusChange)
        {
          case AudioFocus.Gain: // -- 1
            // PlayPause resumes here because the transient loss left the player paused.
            if (FNeedPlayRestart)
            {
              PlayPause();
              FNeedPlayRestart = false;
            }
            RestoreDuckVolume();
            break;
          case AudioFocus.Loss: // -- -1
            if (FStopPlaybackWhenInterrupt)
            {
              if (IsPlaying)
              {
                Pause(true);
                abandonAudioFocus();
              }
            }
            break;
          case AudioFocus.LossTransient: // -- -2
            if (FStopPlaybackWhenInterrupt)
            {
              if (IsPlaying)
              {
                Pause(true);
                FNeedPlayRestart = true;
              }
            }
            break;
          case AudioFocus.LossTransientCanDuck: // -- -3
            if (FPlayDucking)
            {
              // ダック(音量を下げる)
              int currVol = AM.GetStreamVolume(Android.Media.Stream.Music);
              // e.g. at volume 10 it saves 10 and sets 5; a repeated duck event while the volume
              // is 5 equals 10 / 2, so the saved value is kept.
              if (currVol != (FBeforeDuckVolume / 2))
              {
                FBeforeDuckVolume = currVol;
                AM.SetStreamVolume(Android.Media.Stream.Music, FBeforeDuckVolume / 2, 0);
              }
            }
            break;
          default:
            break;
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Uses the same request object that requetAudioFocus registered on API 26 and later.
    private void abandonAudioFocus()
    {
      if (!FAudioFocusRequested) return;

      var mgr = (AudioManager)GetSystemService(Context.AudioService);

      if ((int)Build.VERSION.SdkInt >= 26)
      {
        // Android-8
        mgr.AbandonAudioFocusRequest(AFRC);
      }
      else
      {
        mgr.AbandonAudioFocus(this);
      }

      FAudioFocusRequested = false;
    }

    // Builds the overlay once, hidden, with semi-transparent buttons wired to the service
    // controls. If any step fails, the field stays null and DispFloatingCtrl does nothing.
    public void CreateFloatingCtrl()
    {
      if (FloatingControler != null)
      {
        return;
      }

      try
      {
        IWindowManager windowManager = GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
        LayoutInflater layoutInflater = LayoutInflater.From(this);
        FloatingControler = layoutInflater.Inflate(Resource.Layout.Floating_Ctrl, null);
        FloatingControler.Visibility = ViewStates.Invisible;

        windowManager.AddView(FloatingControler, FParams);
        FloatingControler.Touch += View_Touch;
        FloatingControler.SetBackgroundColor(Color.Argb(100, 128, 128, 128));

        ImageButton btnRW = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnRW);
        btnRW.SetImageResource(Resource.Drawable.RW);
        btnRW.SetAlpha(150);
        btnRW.Click += BtnRW_Click;

        ImageButton btnPlayPause = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnPlayPause);
        btnPlayPause.Click += BtnPlayPause_Click;
        btnPlayPause.SetAlpha(150);
        UpdatePlayStatusDisp();

        ImageButton btnFF = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnFF);
        btnFF.SetAlpha(150);
        btnFF.SetImageResource(Resource.Drawable.FF);
        btnFF.Click += BtnFF_Click;

        ImageButton btnPrev = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnPrev);
        btnPrev.SetAlpha(150);
        btnPrev.SetImageResource(Resource.Drawable.Prev);
        btnPrev.Click += BtnPrev_Click;

        ImageButton btnNext = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnNext);
        btnNext.SetAlpha(150);
        btnNext.SetImageResource(Resource.Drawable.Next);
        btnNext.Click += BtnNext_Click;

        ImageButton btnLMZa = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnLMZa);
        btnLMZa.SetAlpha(150);
        btnLMZa.SetImageResource(Resource.Drawable.LMZaIcon);
        btnLMZa.Click += BtnLMZa_Click;
      }
      catch(System.Exception)
      {
        FloatingControler = null;
      }
    }

    // for FloatingControler
    private void View_Touch(object sender, View.TouchEventArgs e)
    {
      int X = (int)e.Event.RawX;
      int Y = (int)e.Event.RawY;

      switch (e.Event.Action)
      {
        // ドラッグ開始点の記録
        case MotionEventActions.Down:
          int[] locationOnScreen = new int[2];
          // フローティングボタンの位置取得
          FloatingControler.GetLocationOnScreen(locationOnScreen);
          int locationOnScreenX = locationOnScreen[0];
          int locationOnScreenY = locationOnScreen[1] - FStatusBarHeight;
          // ボタンの場所＋現在のドラッグ位置
          FDx = locationOnScreenX - X;
          FDy = locationOnScreenY - Y;
          break;
        case MotionEventActions.Move:
          FParams.X = X + FDx;
          FParams.Y = Y + FDy;
          // フローティングボタンの表示位置の更新
          IWindowManager WM = GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
          WM.UpdateViewLayout(FloatingControler, FParams);
          break;
      }
    }
    // Static so the position persists across service instances; FloatingCtrlX and FloatingCtrlY
    // read and write it directly.
    private static WindowManagerLayoutParams FParams = null;
    public int FloatingCtrlX
    {
      get { return FParams.X; }
      set { FParams.X = value; }
    }
    public int FloatingCtrlY
    {
      get { return FParams.Y; }
      set { FParams.Y = value; }
    }
    // Creates the overlay on first use, then only toggles visibility when it differs from the
    // request.
    public void DispFloatingCtrl(bool AVisible)
    {
      CreateFloatingCtrl();
      if (FloatingControler == null)
      {
        return;
      }
      if (AVisible)
      {
        if (FloatingControler.Visibility == ViewStates.Invisible)
        {
          FloatingControler.Visibility = ViewStates.Visible;
        }
      }
      else
      {
        if (FloatingControler.Visibility == ViewStates.Visible)
        {
          FloatingControler.Visibility = ViewStates.Invisible;
        }
      }
    }

    private void BtnNext_Click(object sender, EventArgs e)
    {
      Next();
    }

    private void BtnPrev_Click(object sender, EventArgs e)
    {
      Prev();
    }

    bool FRWFF = false;
    private void BtnFF_Click(object sender, EventArgs e)
    {
      Forward();
    }

    private void BtnRW_Click(object sender, EventArgs e)
    {
      Rewind();
    }

    private void BtnPlayPause_Click(object sender, EventArgs e)
    {
      PlayPause();
    }

    // Called for any change under system settings; only a changed music stream volume starts the
    // service with a volume change event, and previousVolume tracks the last value seen.
    public class SettingContentObserver : ContentObserver
    {
      private int previousVolume;
      Context FContext;

      public SettingContentObserver(Context context, Handler handler) : base(handler)
      {
        this.FContext = context;
        AudioManager audio = (AudioManager)context.GetSystemService(Context.AudioService);
        previousVolume = audio.GetStreamVolume(Android.Media.Stream.Music);
      }

      public override void OnChange(bool selfChange)
      {
        base.OnChange(selfChange);

        try
        { 
          AudioManager audio = (AudioManager)FContext.GetSystemService(Context.AudioService);
          int currentVolume = audio.GetStreamVolume(Android.Media.Stream.Music);
          int delta = previousVolume - currentVolume;

          if (delta != 0)
          {
            previousVolume = currentVolume;

            Intent intent = new Intent(FContext, typeof(LMZaMediaPlayerService));

            intent.PutExtra("Event", LMZaActionVolumeChange);
            intent.PutExtra("Count", 0);

            // The command reaches OnStartCommand of the running service instance.
            FContext.StartService(intent);
          }
        }
        catch { }
      }
    }

    // Every bind returns the same static binder; the media session is (re)initialized on each bind
    // because it needs the binder to exist.
    public override IBinder OnBind(Intent intent)
    {
      if (ClientBinder == null)
      {
        ClientBinder = new LMZaService(this);
        InitMediaSession();
        return ClientBinder;
      }
      else
      {
        InitMediaSession();
        return ClientBinder;
      }
    }

    // Releases focus, ducking, the session and the notification before the players, effects,
    // observers and receivers; exceptions while releasing players are ignored so the rest of the
    // cleanup still runs.
    public override void OnDestroy()
    {
      abandonAudioFocus();
      RestoreDuckVolume();
      ReleaseWakeLock();

      UnregisterMediaSession();

      ClearNotification();

      if (FDummyBitmap != null)
      {
        FDummyBitmap.Dispose();
        FDummyBitmap = null;
      }
      if (FBitmap4Kitkat != null)
      {
        FBitmap4Kitkat.Dispose();
        FBitmap4Kitkat = null;
      }

      try
      {
        if (FEQ != null)
        {
          FEQ.Release();
          FEQ = null;
        }
      }
      catch { }

      try
      {
        if (FMP != null)
        {
          FMP.Reset();
          FMP.Release();
          FMP = null;
        }
      }
      catch { }

      try
      {
        if (FMP_Next != null)
        {
          FMP_Next.Reset();
          FMP_Next.Release();
          FMP_Next = null;
        }
      }
      catch { }

      try
      {
        if (FMDX != null)
        {
          FMDX.Dispose();
          FMDX = null;
        }
      }
      catch { }

      ApplicationContext.ContentResolver.UnregisterContentObserver(FSCO);
      this.UnregisterReceiver(FLMZaHeadsetPlugChecker);
      this.UnregisterReceiver(FLMZaHeadsetPlugDetector);

      try
      {
        if (AlbumArt != null)
        {
          AlbumArt.Dispose();
          AlbumArt = null;
        }
      }
      catch { }

      base.OnDestroy();
    }

    // Requires a list, a MediaPlayer and a finished load. A playing track is paused with a fade. A
    // stopped stop-track that reached its end advances to the next track; otherwise playback
    // resumes and focus is requested again.
    public void PlayPause()
    {
      if (FNowPlayList == null) return;

      if (FMP == null) return;

      if (!FReady) return;

      if (FMDX_IsPlaying)
      {
        if (FMDX.IsPlaying)
        {
          UpdatePlaybackState(2);
          Pause(false);
        }
        else
        {
          if ((PlayStopID == FNowPlayData.ID) && 
              (FMDX.CurrentPosition() >= FEndPos))
          {
            Next();
          }
          else
          {
            Restart();
            requetAudioFocus();
          }
        }
      }
      else
      {
        if (FMP.IsPlaying)
        {
          UpdatePlaybackState(2);
          Pause(false);
        }
        else
        {
          if ((PlayStopID == FNowPlayData.ID) && 
              (FMP.CurrentPosition >= FEndPos))
          {
            Next();
          }
          else
          {
            Restart();
            requetAudioFocus();
          }
        }
      }
    }

    // Returns at the first await during a fade; callers continue while the fade runs on the thread
    // pool. The MDX branch pauses at once whatever Immediate says.
    public async void Pause(bool Immediate = false)
    {
      if (FMDX_IsPlaying)
      {
        if (!IsPlaying)
        {
          UpdatePlayStatusDisp();
          return;
        }
        FMDX.SetPause(true);
        FPausing = false;
      }
      else
      {
        FPausing = false;
        if (!IsPlaying)
        {
          UpdatePlayStatusDisp();
          return;
        }

        if (Immediate)
        {
          FMP.Pause();
        }
        else
        {
          FPausing = true;
          // Five 0.2 volume steps at 100 ms give a fade of about half a second before the pause.
          await FadeOutTask(100, 0.2f, FMP);
          FPausing = false;
        }
      }
      UpdatePlaybackState(2);

      UpdatePlayStatusDisp();
    }

    // A position at or beyond FEndPos means the excerpt or track is over, so Next is played
    // instead of resuming.
    public void Restart()
    {
      WakeLock();
      RestoreDuckVolume();

      if (FMDX_IsPlaying)
      {
        if (FMDX.CurrentPosition() >= FEndPos)
        {
          Next();
          return;
        }

        UpdatePlaybackState(3);
        FMDX.SetPause(false);

        if (FDigestPlay)
        {
          startDigestTimer();
        }

        UpdatePlayStatusDisp();
        UpdateMediaMetadata();
      }
      else
      {
        if (FMP.CurrentPosition >= FEndPos)
        {
          Next();
          return;
        }
        // After a headset unplug the track is loaded again from the current position instead of
        // resuming the paused player.
        if (FNeedResetAtRestart)
        {
          Play(FNowPlayData, FMP.CurrentPosition, true);
        }
        else
        {
          UpdatePlaybackState(3);
          MediaPlayerStart(FMP);

          if (FDigestPlay)
          {
            startDigestTimer();
          }

          UpdatePlayStatusDisp();
          UpdateMediaMetadata();
        }
      }
    }
    // Records a skip score, then moves forward; Repeat1 stays on the same index. The index always
    // wraps, e.g. 4 tracks at index 3 go to 4 and then to 0, since this is also used for user
    // skips.
    public void Next()
    {
      if (FNowPlayList == null) return;

      if (FNowPlayData != null)
      {
        if (FNowPlayData != null)
        {
          Global.Instance.FLMZaFavorites.CalcScore(FNowPlayData.ID, FavorEvalAction.Next);
        }
      }

      if (RepeatMode != RepeatType.Repeat1)
      {
        FNowPlayPosition++;
      }
      if (FNowPlayList.Count <= FNowPlayPosition)
      {
        FNowPlayPosition = 0;
      }

      if (FMDX_IsPlaying)
      {
        // The position of the track being left is kept in FPositionBeforeNext.
        FPositionBeforeNext = FMDX.CurrentPosition();
      }
      else
      {
        FPositionBeforeNext = FMP.CurrentPosition;
      }
      Play(FNowPlayList[FNowPlayPosition], 0, true);
    }

    // Restores the saved volume only if the stream is still at the halved level, so a volume the
    // user changed in the meantime is kept; the saved value is cleared in every case.
    private void RestoreDuckVolume()
    {
      // ダック(音量を下げる)を戻す
      if (FBeforeDuckVolume != 0)
      {
        AudioManager audioManager = (AudioManager)GetSystemService(Context.AudioService);
        if (audioManager.GetStreamVolume(Android.Media.Stream.Music) == (FBeforeDuckVolume / 2))
        {
          audioManager.SetStreamVolume(Android.Media.Stream.Music, FBeforeDuckVolume, 0);
        }
        FBeforeDuckVolume = 0;
      }
    }

    // Clamps to [0, duration]. For a MediaPlayer track, clearing FdoPlay makes OnSeekComplete only
    // refresh the displayed state instead of starting playback with a fade-in. Returns early when
    // FMP is null, even for MDX tracks.
    public void Seek(int APosition)
    {
      if (FMP == null) return;

      if (FMDX_IsPlaying)
      {
        if (APosition > FMDX.CurrentDuration)
        {
          APosition = FMDX.CurrentDuration;
        }
        if (APosition < 0)
        {
          APosition = 0;
        }
        FMDX.SeekTo(APosition);
        if (FMDX.IsPlaying)
        {
          UpdatePlaybackState(3);
        }
        else
        {
          UpdatePlaybackState(2);
        }
      }
      else
      {
        if (APosition > FMP.Duration)
        {
          APosition = FMP.Duration;
        }
        if (APosition < 0)
        {
          APosition = 0;
        }
        FMP.SeekTo(APosition);
        FdoPlay = false;
      }
    }

    // フェードアウトタスク
    private Task FadeOutTask(int ASleep, float AStep, MediaPlayer AMP)
    {
      // Runs the blocking fade on the thread pool so callers can await it.
      return Task.Run(() =>
      {
        FadeOut(ASleep, AStep, AMP);
      });
    }
    // Lowers the volume step by step, pauses, then sets full volume again so the next start is not
    // silent.
    public void FadeOut(int ASleep, float AStep, MediaPlayer AMP)
    {
      if (AMP != null)
      {
        float x = 1;
        while (x > 0)
        {
          x = x - AStep;
          if (x < 0)
          {
            x = 0;
          }
          AMP.SetVolume(x, x);
          Thread.Sleep(ASleep);
        }
        AMP.Pause();

        AMP.SetVolume(1, 1);
      }
    }

    /// <summary>
    /// デバイス操作用の音量を割合で取得する。
    /// </summary>
    /// <returns>0-1</returns>
    public float getDeviceVolume()
    {
      AudioManager audioManager = (AudioManager)GetSystemService(Context.AudioService);
      var currVol = audioManager.GetStreamVolume(Android.Media.Stream.Music);
      var maxVol = audioManager.GetStreamMaxVolume(Android.Media.Stream.Music);
      return ((float)currVol) / ((float)maxVol);
    }

    // フェードアウトタスク
    private Task FadeOutTask(int ASleep, float AStep, MusicPlayer AMDX)
    {
      return Task.Run(() =>
      {
        FadeOut(ASleep, AStep, AMDX);
      });
    }
    // Same fade for the MDX player, ending in its pause state at full volume.
    public void FadeOut(int ASleep, float AStep, MusicPlayer AMDX)
    {
      if (AMDX != null)
      {
        float x = 1;
        while (x > 0)
        {
          x = x - AStep;
          if (x < 0)
          {
            x = 0;
          }
          AMDX.SetVolume(x);
          Thread.Sleep(ASleep);
        }
        AMDX.SetPause(true);
        AMDX.SetVolume(1);
      }
    }

    // フェードインタスク
    private Task FadeInTask(int ASleep, float AStep, MediaPlayer AMP)
    {
      return Task.Run(() =>
      {
        FadeIn(ASleep, AStep, AMP);
      });
    }
    // Rises from silence; with step 0.08 and 50 ms it takes 13 steps, about 650 ms, because the
    // 13th step clamps 1.04 to 1.
    private void FadeIn(int ASleep, float AStep, MediaPlayer AMP)
    {
      AMP.SetVolume(0, 0);
      if (AMP != null)
      {
        float x = 0;
        while (x < 1)
        {
          x = x + AStep;
          if (x > 1)
          {
            x = 1;
          }
          AMP.SetVolume(x, x);
          Thread.Sleep(ASleep);
        }
        AMP.SetVolume(1, 1);
      }
    }

    // フェードインタスク
    private Task FadeInTask(int ASleep, float AStep, MusicPlayer AMP)
    {
      return Task.Run(() =>
      {
        FadeIn(ASleep, AStep, AMP);
      });
    }
    // Holds silence for 200 ms before the MDX fade-in begins.
    private void FadeIn(int ASleep, float AStep, MusicPlayer AMP)
    {
      AMP.SetVolume(0);
      Thread.Sleep(200);
      if (AMP != null)
      {
        float x = 0;
        while (x < 1)
        {
          x = x + AStep;
          if (x > 1)
          {
            x = 1;
          }
          AMP.SetVolume(x);
          Thread.Sleep(ASleep);
        }
        AMP.SetVolume(1);
      }
    }

    // Returns true only when digest play is on and the end position was not yet the full length;
    // it then extends the end position so the track plays to its end. Prev uses this: the first
    // press during digest play extends, and a later press skips back.
    public bool StopDigestPlay()
    {
      if (FNowPlayList == null) return false;

      if (FDigestPlay)
      {
        if (FNowPlayData != null)
        {
          if (FNowPlayData != null)
          {
            Global.Instance.FLMZaFavorites.CalcScore(FNowPlayData.ID, FavorEvalAction.StopDigest);
          }
        }

        if (FEndPos != this.Duration)
        {
          FEndPos = this.Duration;
          return true;
        }
      }
      return false;
    }

    // Within the first 2.5 seconds, goes to the previous track, wrapping from 0 to the last index;
    // later, restarts the current track and records a replay score. E.g. at 1,800 ms on index 0
    // with 6 tracks, index 5 plays.
    public void Prev()
    {
      if (FNowPlayList == null) return;

      // ダイジェスト再生中のダイジェスト再生おわり
      if (StopDigestPlay())
      {
        return;
      }

      int nowpos;
      if (FMDX_IsPlaying)
      {
        nowpos = FMDX.CurrentPosition();
      }
      else
      {
        nowpos = FMP.CurrentPosition;
      }
      if (nowpos < 2500)
      {
        FNowPlayPosition--;
        if (-1 == FNowPlayPosition)
        {
          FNowPlayPosition = FNowPlayList.Count - 1;
        }
        Play(FNowPlayList[FNowPlayPosition], 0, true);
      }
      else
      {
        Seek(0);

        if (FNowPlayData != null)
        {
          if (FNowPlayData != null)
          {
            Global.Instance.FLMZaFavorites.CalcScore(FNowPlayData.ID, FavorEvalAction.Replay);
          }
        }
      }
    }

    public void Forward()
    {
      Forward(FFFSpan);
    }
    // Clamps to [0, duration] before seeking; Count may be negative. FdoPlay is cleared so the
    // seek does not restart playback.
    public void Forward(int Count)
    {
      if (!FReady) return;

      int Duration;

      int nowpos;
      if (FMDX_IsPlaying)
      {
        Duration = FMDX.CurrentDuration;
        nowpos = FMDX.CurrentPosition();
      }
      else
      {
        Duration = FMP.Duration;
        nowpos = FMP.CurrentPosition;
      }
      nowpos += Count;
      if (nowpos < 0)
      {
        nowpos = 0;
      }
      if (Duration < nowpos)
      {
        nowpos = Duration;
      }
      FdoPlay = false;
      Seek(nowpos);
    }

    // Clamps at 0; Seek also clamps against the duration.
    public void Rewind(int Count)
    {
      if (!FReady) return;

      int nowpos;
      if (FMDX_IsPlaying)
      {
        nowpos = FMDX.CurrentPosition();
      }
      else
      {
        nowpos = FMP.CurrentPosition;
      }
      nowpos -= Count;
      if (nowpos < 0)
      {
        nowpos = 0;
      }
      FdoPlay = false;
      Seek(nowpos);
    }

    public void Rewind()
    {
      Rewind(FRWSpan);
    }

    // Reposts the notification with an artwork reload.
    public ActivityKind ActiveActivity
    {
      set
      {
        FActiveActivity = value;

        NotificationManager NM = (NotificationManager)GetSystemService(Context.NotificationService);

        Notification notification = GetNotification(true);

        using (notification)
        {
          NM.Notify(LMZa_SERVICE_RUNNING_NOTIFICATIONID, notification);
        }
      }
    }

    public bool HeadsetPlugged
    {
      get { return FHeadsetPlugged; }
      set { FHeadsetPlugged = value; }
    }

    // Runs after the list changes. If the entry that follows now is a different object than the
    // one prepared, the chained player is dropped; this always wraps, whatever the repeat mode.
    public void CheckGaplessPlayback()
    {
      if (FMP_Next != null)
      {
        int npos = FNowPlayPosition + 1;
        if (npos >= FNowPlayList.Count)
        {
          npos = 0;
        }
        MusicData wkData = FNowPlayList[npos];
        if (FNextData != wkData)
        {
          FMP.SetNextMediaPlayer(null);
          DisposeNextMediaPlayer();
        }
        FMusicChanged = true;
      }
    }

    // The entry is read before the list and position are stored, so an out-of-range index throws
    // first, leaves the state as it was, and is only logged.
    public void PlayList(List<MusicData> AList, int AListPosition, int ASeekPosition, bool doPlay = true)
    {
      try
      {
        MusicData AData = AList[AListPosition];
        FNowPlayList = AList;
        FNowPlayPosition = AListPosition;

        Play(AData, ASeekPosition, doPlay);
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Releases the chained player and clears the gapless started flag; errors are logged.
    private void DisposeNextMediaPlayer()
    {
      if (FMP_Next == null) return;

      try
      {
        FMP_Next.Release();
        FMP_Next.Dispose(); // IDisposableインターフェースのため
        FMP_Next = null;

        FNextPlayerStarted = false;

        GC.Collect();
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // One-shot timer that fires at once; while it exists, new requests only overwrite FPlayData,
    // so quick repeated requests collapse into the latest one.
    private void StartPlayTimer()
    {
      if (FPlayTimer == null)
      {
        FPlayTimer = new Timer(OnTimerPlay, null, 0, Timeout.Infinite);
      }
    }
    // Called by the loader once a load finishes or fails. If another request arrived meanwhile, a
    // new timer is started for it at once.
    private void StopPlayTimer()
    {
      try
      {
        if (FPlayTimer == null)
        {
          return;
        }
        FPlayTimer.Change(Timeout.Infinite, Timeout.Infinite);
        FPlayTimer.Dispose();
        FPlayTimer = null;
        // 準備中に次の曲を頼まれていたら、それを再生する
        if (FPlayData != null)
        {
          StartPlayTimer();
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Set on a transient focus loss that paused playback; cleared on focus gain or by a stop
    // command.
    static bool FNeedPlayRestart = false;

    // FNowPlayDataで再生 FNowPlayListのFNowPlayPosition番目
    private void Play(MusicData AData, int position, bool doPlay = true)
    {
      if (FMP == null) return;
      if (AData == null) return;

      FError = false;
      FPausing = false;

      if (FMP_Next != null)
      {
        if (!FNextPlayerStarted)
        {
          DisposeNextMediaPlayer();
        }
      }

      // プレイヤがリセットされるまで待つ時間があるので、タイマで再生する
      FPlayData = AData;
      FPlayPosition = position;
      FPlaydoPlay = doPlay;

      stopDigestTimer();
      StartPlayTimer();
    }
    // The queued request that PlayProc takes and clears.
    private MusicData FPlayData;
    private int FPlayPosition;
    private bool FPlaydoPlay;

    private void CancelPlay()
    {
      StopPlayTimer();
      FPlayData = null;
    }

    // Runs on the timer thread. It fades out and pauses the current MediaPlayer unless a gapless
    // player already carries the new track, waits a second before an MDX track, stops MDX output,
    // and then loads the request.
    private async void OnTimerPlay(Object state)
    {
      if (FPlayData == null)
      {
        return;
      }

      FReady = false;
      // 再生状態/ロード済みフラグをリセットする

      try
      {
        if (!FMDX_IsPlaying)
        {
          if (!FNextPlayerStarted)
          {
            // 次の曲を再生済みでないときリセットする
            if (FMP.IsPlaying)
            {
              await FadeOutTask(100, 0.2f, FMP);
              FMP.Pause();
            }

            if (FPlayData.ID < 0)
            {
              // MDXのときは、演奏停止から1秒待ってから演奏を開始する
              Thread.Sleep(1000);
            }
          }
        }
        else
        {
          // FMDXは曲終わりで自動的に止まるにしてもその間にコールバックが
          // 動いているかもしれないので止めておく
          FMDX.Play = false;
        }

        await PlayProc();
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Takes the queued request and clears FPlayData, so a request arriving later can be told
    // apart. Positive IDs load through the MediaPlayer and negative IDs through the MDX player.
    public async Task PlayProc()
    {
      if (FPlayData == null)
      {
        StopPlayTimer();
        return;
      }
      MusicData AData = FPlayData;
      FPlayData = null;
      int position = FPlayPosition;
      bool doPlay = FPlaydoPlay;

      // Records a play score before loading.
      Global.Instance.FLMZaFavorites.CalcScore(AData.ID, FavorEvalAction.Play);

      FNowPlayData = AData;

      stopDigestTimer();

      if (!FNextPlayerStarted)
      {
        if (FMP.IsPlaying)
        {
          FMP.Pause();
        }
      }

      FReady = false;
      // AudioFocusの取得
      requetAudioFocus();

      if (AData.ID > 0)
      {
        if (!FNextPlayerStarted)
        {
          // The player is reset before the new source is set; on API 21 and later it is also
          // replaced through CreateMediaPlayer.
          FMP.Reset();

          if ((int)Build.VERSION.SdkInt >= 21)
          {
            CreateMediaPlayer();
          }
        }
      }

      try
      {
        // The codes are PlaybackStateCompat states: 1 stopped, 2 paused, 3 playing.
        UpdatePlaybackState(1);

        FdoPlay = doPlay;
        FSeekPosition = position;

        SetEqualizer(AData);

        if (AData.ID > 0)
        {
          FMDX_IsPlaying = false;

          // エラーチェックファイルが存在する場合は削除
          string filePath = System.Environment.GetFolderPath(
                          System.Environment.SpecialFolder.MyDocuments) + "/MDXError";
          try
          {
            if (File.Exists(filePath))
            {
              File.Delete(filePath);
            }
          }
          catch
          {
          }

          // The chained player already plays this track, so only bookkeeping runs and the
          // following track is prepared.
          if (FNextPlayerStarted)
          {
            StopPlayTimer();
            UpdatePlayStatusDisp();
            UpdateMediaMetadata();

            FReady = true;
            FMusicChanged = true;

            CreateNextMediaPlayer();
            return;
          }

          if (AData.DataType == MusicDataType.MediaStoreMusic)
          {
            Android.Net.Uri contenturi = null;
            if (AData.Genre == "***")  // ビデオの場合
            {
              contenturi = ContentUris.WithAppendedId(MediaStore.Video.Media.ExternalContentUri, AData.ID);
            }
            else
            {
              contenturi = ContentUris.WithAppendedId(MediaStore.Audio.Media.ExternalContentUri, AData.ID);
            }

            await FMP.SetDataSourceAsync(this, contenturi);
          }
          else
          {
            // Path-based entries are also enriched with media store and tag metadata.
            FMP.SetDataSource(AData.AbsolutePath);
            GetMusicData(AData);
          }

          // Preparation continues in OnPlayerPrepared; the next player is prepared without
          // waiting, since CreateNextMediaPlayer is async void.
          FMP.PrepareAsync();
          CreateNextMediaPlayer();
        }
        else
        {
          if (AData.ID < 0)
          {
            string[] path = new string[1];
            path[0] = AData.AbsolutePath;

            // LMComponent経由では、エラーが取れないので、ファイルに書く。
            // エラーチェックファイル名の取得
            string filePath = System.Environment.GetFolderPath(
                            System.Environment.SpecialFolder.MyDocuments) + "/MDXError";
            // The ID is negated back to a positive number, and commas inside text fields become
            // spaces so the line stays comma separated; e.g. ID -17 starts the line with "17,".
            string content = (-AData.ID).ToString() + "," +
                             AData.AbsolutePath + "," +
                             AData.Title.Replace(",", " ") + "," +
                             AData.Artist.Replace(",", " ") + "," +
                             AData.Album.Replace(",", " ") + "," +
                             "MDX," + AData.Duration.ToString();
            try
            {
              if (File.Exists(filePath))
              {
                File.Delete(filePath);
              }
            }
            catch
            {
            }
            try
            {
              File.WriteAllText(filePath, content);
            }
            catch
            {
            }

            FMDX.SetPlayList(path);
            // The player's duration is copied into the track so Duration and FEndPos use it.
            AData.Duration = FMDX.CurrentDuration;

            FMDX_IsPlaying = true;

            FNeedResetAtRestart = false;
            FEndPos = FNowPlayData.Duration;

            if (FDigestPlay && !FNeedResetAtRestart)
            {
              int wkP;
              if (FDigestPlayStart < FDigestPlayEnd)
              {
                wkP = rng.Next(FDigestPlayStart, FDigestPlayEnd);
              }
              else
              {
                wkP = rng.Next(FDigestPlayEnd, FDigestPlayStart);
              }
              // e.g. 240,000 ms with wkP 35 starts at 2,400 * 35 = 84,000 and ends at 134,000 with
              // a 50 s period; a start less than 5 s before the end moves to 5 s, or to 0 for
              // tracks shorter than 5 s. rng.Next excludes the upper bound and returns the bound
              // when both are equal.
              FSeekPosition = (FNowPlayData.Duration / 100) * wkP;
              if ((FNowPlayData.Duration - FSeekPosition) < 5000)
              {
                if (FNowPlayData.Duration < 5000)
                {
                  FSeekPosition = 0;
                }
                else
                {
                  FSeekPosition = 5000;
                }
              }
              // A period of 0 or less plays from the random start to the end.
              if (FPeriod <= 0)
              {
                FEndPos = FNowPlayData.Duration;
              }
              else
              {
                FEndPos = FSeekPosition + FPeriod;
              }

              OnMDXSeekComplete(FSeekPosition);
            }
            else
            {
              FNeedResetAtRestart = false;
              FEndPos = FNowPlayData.Duration;
              // Both branches finish through OnMDXSeekComplete; only playback restores ducked
              // volume first.
              if (FdoPlay)
              {
                RestoreDuckVolume();

                OnMDXSeekComplete(FSeekPosition);
              }
              else
              {
                OnMDXSeekComplete(FSeekPosition);
              }
            }

            FMusicChanged = true;

            // The MDX load finishes synchronously, so the play timer is released here.
            StopPlayTimer();
          }
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");

        FError = true;
        FReady = false;

        FMP.Reset();
        UpdatePlaybackState(1);

        StopPlayTimer();

        ContinuePlayOnError();
      }
    }

    // Seeks when the start is not 0. A mid-track start fades in from silence, and a start at 0
    // simply sets Play. FReady is set last, so controls stay blocked until the state and metadata
    // have been published.
    private async void OnMDXSeekComplete(int ASeekPosition)
    {
      if (ASeekPosition != 0)
      {
        FMDX.SeekTo(ASeekPosition);
      }

      if (FdoPlay)
      {
        if (ASeekPosition != 0)
        {
          FMDX.SetVolume(0);
          FMDX.SetPause(false);
          await FadeInTask(50, 0.08f, FMDX);
        }
        else
        {
          FMDX.Play = true;
        }

        if (FDigestPlay)
        {
          startDigestTimer();
        }
      }

      if (FMDX.IsPlaying)
      {
        UpdatePlaybackState(3);
      }
      else
      {
        UpdatePlaybackState(1);
      }

      UpdatePlayStatusDisp();
      UpdateMediaMetadata();

      FReady = true;
    }

    // Runs when PrepareAsync finishes. Digest play picks a random start as in PlayProc but uses
    // the player's duration. A start of 0 with playback begins at once and marks the track ready;
    // any other case seeks and lets OnSeekComplete finish the load.
    private void OnPlayerPrepared(object sender, EventArgs e)
    {
      // CPU WakeLockが解除されて再生が中断されるのを防ぐため
      WakeLock();

      try
      {
        // The real duration replaces whatever the track data held.
        FNowPlayData.Duration = FMP.Duration;

        if (FDigestPlay && !FNeedResetAtRestart)
        {
          int wkP;
          if (FDigestPlayStart < FDigestPlayEnd)
          {
            wkP = rng.Next(FDigestPlayStart, FDigestPlayEnd);
          }
          else
          {
            wkP = rng.Next(FDigestPlayEnd, FDigestPlayStart);
          }
          FSeekPosition = (FMP.Duration / 100) * wkP;
          if ((FMP.Duration - FSeekPosition) < 5000)
          {
            if (FMP.Duration < 5000)
            {
              FSeekPosition = 0;
            }
            else
            {
              FSeekPosition = 5000;
            }
          }
          if (FPeriod <= 0)
          {
            FEndPos = FNowPlayData.Duration;
          }
          else
          {
            FEndPos = FSeekPosition + FPeriod;
          }

          if (FSeekPosition == 0)
          {
            if (FdoPlay)
            {
              MediaPlayerStart(FMP);

              if (FDigestPlay)
              {
                startDigestTimer();
              }

              UpdatePlaybackState(3);
            }
            else
            {
              UpdatePlaybackState(1);
            }

            UpdatePlayStatusDisp();
            UpdateMediaMetadata();

            FReady = true;
            FMusicChanged = true;
          }
          else
          {
            FMP.SeekTo(FSeekPosition);
          }
        }
        else
        {
          FNeedResetAtRestart = false;
          FEndPos = FNowPlayData.Duration;
          if (FdoPlay)
          {
            RestoreDuckVolume();
            if (FSeekPosition == 0)
            {
              MediaPlayerStart(FMP);

              UpdateMediaMetadata();
              UpdatePlayStatusDisp();

              UpdatePlaybackState(3);

              FReady = true;
              FMusicChanged = true;
            }
            else
            {
              FMP.SeekTo(FSeekPosition);
            }
          }
          else
          {
            // Even a start of 0 is sought when not playing, so OnSeekComplete still runs and marks
            // the track ready.
            FMP.SeekTo(FSeekPosition);
          }
        }

        // The load is handed over to OnSeekComplete or already finished, so a queued request may
        // start now.
        StopPlayTimer();
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");

        FError = true;
        FReady = false;

        UpdatePlaybackState(1);

        StopPlayTimer();

        ContinuePlayOnError();
      }
    }

    // Mode 2 applies the parameters before starting, nudging a speed of exactly 1 to 1.01 for that
    // first application and then applying the real value after Start; e.g. speed 1 goes 1.01,
    // start, 1.
    private void MediaPlayerStart(MediaPlayer AMP)
    {
      try
      {
        switch (FEnablePlaybackParams)
        {
          case 0:
            AMP.Start();
            break;
          case 1:
            // Start -> setPlaybackParams(効果小)
            AMP.Start();
            SetPlaybackParams();
            break;
          case 2:
            float keep = FSpeed;
            if (FSpeed == 1)
            {
              FSpeed = 1.01f;
            }
            SetPlaybackParams();
            AMP.Start();
            FSpeed = keep;
            SetPlaybackParams();
            break;
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // Static, so pitch and speed persist across tracks.
    static float FPitch = 1;
    static float FSpeed = 1;
    public float Pitch
    {
      get { return FPitch; }
      // Applied at once only on API 23 and later while playing; otherwise the value is only stored
      // and reaches the player when MediaPlayerStart runs in mode 1 or 2, or at a gapless swap
      // with a non-zero mode.
      set
      {
        FPitch = value;
        if ((int)Build.VERSION.SdkInt >= 23)
        {
          if (FMP.IsPlaying)
          {
            try
            {
              PlaybackParams wk = FMP.PlaybackParams;
              wk.SetPitch(FPitch);
              wk.SetSpeed(FSpeed);
              FMP.PlaybackParams = wk;
            }
            catch (System.Exception)
            {
            }
          }
        }
      }
    }
    public float Speed
    {
      get { return FSpeed; }
      // Same rule as Pitch; both values are always written together.
      set
      {
        FSpeed = value;
        if ((int)Build.VERSION.SdkInt >= 23)
        {
          if (FMP.IsPlaying)
          {
            try
            {
              PlaybackParams wk = FMP.PlaybackParams;
              wk.SetPitch(FPitch);
              wk.SetSpeed(FSpeed);
              FMP.PlaybackParams = wk;
            }
            catch (System.Exception)
            {
            }
          }
        }
      }
    }
    public int EnablePlaybackParams
    {
      get { return FEnablePlaybackParams; }
      set { FEnablePlaybackParams = value; }
    }

    // Set on every volume change event in OnStartCommand; clients read and reset it through the
    // property.
    static bool FVolumeChanged = false;
    public bool VolumeChanged
    {
      get { return FVolumeChanged; }
      set { FVolumeChanged = value; }
    }

    // Fires for load seeks and user seeks alike. Only a load leaves FdoPlay true, so only then
    // does playback start at volume 0 and fade in; user seeks only refresh the state. The first
    // completion after a load sets FReady and the music-changed flag.
    private async void OnSeekComplete(object sender, EventArgs e)
    {
      try
      {
        if (FdoPlay)
        {
          FMP.SetVolume(0, 0);

          MediaPlayerStart(FMP);
          await FadeInTask(50, 0.08f, FMP);

          if (FDigestPlay)
          {
            startDigestTimer();
          }
        }
        if (FMP.IsPlaying)
        {
          UpdatePlaybackState(3);
        }
        else
        {
          UpdatePlaybackState(2);
        }

        UpdatePlayStatusDisp();
        UpdateMediaMetadata();

        if (!FReady)
        {
          FReady = true;
          FMusicChanged = true;
        }

        StopPlayTimer();
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");

        FError = true;
        FReady = false;

        StopPlayTimer();

        ContinuePlayOnError();
      }
    }

    // Releases the play timer so the next request can load; the error is not reported further
    // here.
    private void FMP_Error(object sender, MediaPlayer.ErrorEventArgs e)
    {
      StopPlayTimer();
    }

    /// <summary>
    /// 再開時は再生状態にするので、一時停止メソッドで使用可能。
    /// また、TVやスピーカーに切り替わった場合にPAUSEが外れるので、一時停止→再開にして
    /// 再生再開している。
    /// </summary>
    private void UpdatePlaybackState(int state)
    {
      if (mediaSessionCompat == null)
      {
        return;
      }

      // PlaybackStateCompat
      using (PlaybackStateCompat.Builder stateBuilder = new PlaybackStateCompat.Builder()
              .SetActions(PlaybackStateCompat.ActionStop |
                          PlaybackStateCompat.ActionPause |
                          PlaybackStateCompat.ActionPlay |
                          PlaybackStateCompat.ActionSkipToPrevious |
                          PlaybackStateCompat.ActionSkipToNext |
                          PlaybackStateCompat.ActionSeekTo |
                          PlaybackStateCompat.ActionPlayPause))
      {
        try
        {
          if (FNowPlayData.ID > 0)
          {
            if (state == 2 || state == 3)
            {
              stateBuilder.SetState(state, FMP.CurrentPosition, FSpeed, SystemClock.ElapsedRealtime());
            }
            else
            {
              stateBuilder.SetState(state, -1, FSpeed);
            }
          }
          else
          {
            stateBuilder.SetState(state, FMDX.CurrentPosition(), FSpeed, SystemClock.ElapsedRealtime());
          }
          mediaSessionCompat.SetPlaybackState(stateBuilder.Build());
        }
        catch(System.Exception ex)
        {
          Common.Log(ex, "");
        }
      }
    }

    // Publishes title, artist, album, genre and the duration read from the player that matches the
    // track type.
    private void UpdateMediaMetadata()
    {
      if (mediaSessionCompat == null)
      {
        return;
      }
      if (FNowPlayData == null)
      {
        return;
      }

      using (MediaMetadataCompat.Builder metadataBuilder = new MediaMetadataCompat.Builder())
      {
        try
        {
          metadataBuilder.PutString(MediaMetadata.MetadataKeyTitle, FNowPlayData.Title);
          metadataBuilder.PutString(MediaMetadata.MetadataKeyArtist, FNowPlayData.Artist);
          metadataBuilder.PutString(MediaMetadata.MetadataKeyAlbum, FNowPlayData.Album);
          metadataBuilder.PutString(MediaMetadata.MetadataKeyGenre, FNowPlayData.Genre);

          if (FNowPlayData.ID > 0)
          {
            metadataBuilder.PutLong(MediaMetadata.MetadataKeyDuration, FMP.Duration);
          }
          else
          {
            metadataBuilder.PutLong(MediaMetadata.MetadataKeyDuration, FMDX.CurrentDuration);
          }

          using (MediaMetadataCompat metadata = metadataBuilder.Build())
          {
            mediaSessionCompat.SetMetadata(metadata);
          }
        }
        catch (System.Exception ex)
        {
          Common.Log(ex, "");
        }
      }
    }

    // Used only for path-based entries: looks the file up in the media store by path to fill
    // title, artist, ID and album; nothing happens if the file does not exist.
    private void GetMusicData(MusicData AData)
    {
      var path = AData.AbsolutePath;
      using (Java.IO.File file = new Java.IO.File(path))
      {
        if (file.Exists())
        {
          ICursor c = this.ContentResolver.Query(MediaStore.Audio.Media.ExternalContentUri, null, MediaStore.MediaColumns.Data + " LIKE ?", new String[] { path }, null);
          int artist_col = c.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Artist);
          int title_col = c.GetColumnIndex(MediaStore.MediaColumns.Title);
          int id_col = c.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Id);
          int durationColumnIndex = c.GetColumnIndex(MediaStore.Audio.AudioColumns.Duration);
          int col_album = c.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Album);
          if (c.MoveToFirst() == true)
          {
            AData.Title = c.GetString(title_col);
            AData.Artist = c.GetString(artist_col);
            AData.ID = c.GetInt(id_col);
            AData.Album = c.GetString(col_album);
            AData.Genre = "";
            c.Close();
          }

          // Tags read from the file are set after the media store values, so they take precedence
          // for title and album.
          using (MediaMetadataRetriever mmr = new MediaMetadataRetriever())
          {
            mmr.SetDataSource(path);
            AData.Title = mmr.ExtractMetadata(MetadataKey.Title);
            AData.Album = mmr.ExtractMetadata(MetadataKey.Album);
            AData.Artist = AData.AbsolutePath.Substring(AData.AbsolutePath.LastIndexOf("/") + 1);
          }
        }
      }
    }

    // Skips a failed track only when ContinueOnError is on and the track is not the last; e.g.
    // with 5 tracks a failure at index 4 stops.
    void ContinuePlayOnError()
    {
      if (ContinueOnError && FNowPlayPosition != FNowPlayList.Count - 1)
      {
        Next();
      }
    }

    // Polls every 2 seconds, so an excerpt ends up to about 2 seconds after FEndPos.
    private void startDigestTimer()
    {
      if (FTimer == null)
      {
        FTimer = new Timer(OnTimer, null, 0, 2000);
      }
    }
    private void stopDigestTimer()
    {
      if (FTimer == null)
      {
        return;
      }
      FTimer.Change(Timeout.Infinite, Timeout.Infinite);
      FTimer.Dispose();
      FTimer = null;
    }

    // When the excerpt end is reached, FReady is cleared first so later ticks skip while the
    // one-second fade (10 steps of 0.1 at 100 ms) runs; then Next plays or playback pauses and
    // FReady is set again.
    private async void OnTimer(Object state)
    {
      try
      {
        if (!FReady)
        {
          return;
        }

        if (!FDigestPlay)
        {
          return;
        }

        if (FMDX_IsPlaying)
        {
          if (FMDX.CurrentPosition() >= FEndPos)
          {
            FReady = false;

            await FadeOutTask(100, 0.1f, FMDX);

            if (ContinueToPlay())
            {
              Next();
            }
            else
            {
              stopDigestTimer();
              Pause(false);

              FReady = true;
            }
          }
        }
        else
        {
          if (FMP.CurrentPosition >= FEndPos)
          {
            FReady = false;

            await FadeOutTask(100, 0.1f, FMP);

            // The index that Next is expected to use, with the same wrap, to check whether an MDX
            // track follows.
            int njmp = FNowPlayPosition + 1;
            if (FNowPlayList.Count <= njmp)
            {
              njmp = 0;
            }
            if (FNowPlayList[njmp].ID < 0)
            {
              // 次がMDXのときは、演奏停止から1秒待ってから演奏を開始する
              Thread.Sleep(1000);
            }

            if (ContinueToPlay())
            {
              Next();
            }
            else
            {
              stopDigestTimer();
              Pause(false);

              FReady = true;
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    // アートワークの読み込みはタイマで非同期に行う
    private void StartArtworkTimer()
    {
      if (FArtworkTimer == null)
      {
        FArtworkTimer = new Timer(GetArtworkAsync, null, 0, Timeout.Infinite);
      }
    }
    private void StopArtworkTimer()
    {
      if (FArtworkTimer == null)
      {
        return;
      }
      FArtworkTimer.Change(Timeout.Infinite, Timeout.Infinite);
      FArtworkTimer.Dispose();
      FArtworkTimer = null;
    }

    private async void GetArtworkAsync(Object state)
    {
      StopArtworkTimer();
      await DoGetArtwork();
    }

    private Task DoGetArtwork()
    {
      return Task.Run(() =>
      {
        GetArtWork();
      });
    }

    // For MDX tracks, looks next to the file for BASE.PNG, BASE.JPG, FOLDER.PNG, FOLDER.JPG, then
    // any PNG or JPG in the folder; e.g. /music/Game/TRACK.MDX tries /music/Game/TRACK.PNG,
    // TRACK.JPG, Game.PNG and Game.JPG. Other tracks use their embedded picture. The notification
    // is then reposted without another load.
    private void GetArtWork()
    {
      try
      {
        if (FNowPlayData == null)
        {
          AlbumArt = null;
          return;
        }

        if (FNowPlayData.ID < 0)
        {
          // MDXの場合は同じフォルダにある画像ファイルを探す
          string path = FNowPlayData.AbsolutePath;
          string fileName = path.Substring(path.LastIndexOf('/') + 1);
          // The base name keeps its trailing dot, so adding "PNG" yields "TRACK.PNG".
          string baseName = fileName.Substring(0, fileName.LastIndexOf('.') + 1);
          string folder = path.Substring(0, path.LastIndexOf('/'));
          string folderName = folder.Substring(folder.LastIndexOf('/') + 1);
          folder += "/";
          string imagePath = "";

          using (Java.IO.File dir = new Java.IO.File(folder))
          {
            imagePath = folder + baseName + "PNG";
            if (!File.Exists(imagePath))
            {
              imagePath = folder + baseName + "JPG";
              if (!File.Exists(imagePath))
              {
                imagePath = folder + folderName + ".PNG";
                if (!File.Exists(imagePath))
                {
                  imagePath = folder + folderName + ".JPG";
                  if (!File.Exists(imagePath))
                  {
                    imagePath = "";
                    // The first match in directory listing order wins.
                    foreach (Java.IO.File file in dir.ListFiles())
                    {
                      if (file.IsDirectory)
                      {
                        continue;
                      }
                      string name = file.Name;
                      int dot = name.LastIndexOf(".");
                      if (dot > 0 && dot + 1 != name.Length)
                      {
                        string ext = name.Substring(dot + 1).ToUpper();
                        if (ext == "PNG" || ext == "JPG")
                        {
                          imagePath = file.Path;
                          break;
                        }
                      }
                    }
                  }
                }
              }
            }
          }

          // The image is decoded only when its path differs from the last one, so tracks in the
          // same folder reuse the bitmap.
          if (imagePath == "")
          {
            if (AlbumArt != null)
            {
              AlbumArt.Dispose();
            }
            AlbumArt = null;
            FPrevDataPath = imagePath;
          }
          else if (FPrevDataPath != imagePath)
          {
            FPrevDataPath = imagePath;
            byte[] data = File.ReadAllBytes(imagePath);
            if (AlbumArt != null)
            {
              AlbumArt.Dispose();
            }
            AlbumArt = BitmapFactory.DecodeByteArray(data, 0, data.Length);
          }
        }
        else
        {
          if (FPrevDataPath != FNowPlayData.AbsolutePath)
          {
            FPrevDataPath = FNowPlayData.AbsolutePath;
          }
          using (MediaMetadataRetriever mmr = new MediaMetadataRetriever())
          {
            mmr.SetDataSource(FNowPlayData.AbsolutePath);
            byte[] picture = mmr.GetEmbeddedPicture();
            if (AlbumArt != null)
            {
              AlbumArt.Dispose();
            }
            if (picture != null)
            {
              AlbumArt = BitmapFactory.DecodeByteArray(picture, 0, picture.Length);
            }
            else
            {
              AlbumArt = null;
            }
          }
        }

        // Posted with image loading off, so this cannot start another artwork load.
        Notification notification = GetNotification(false);
        if (notification != null)
        {
          using (notification)
          {
            NotificationManager NM = (NotificationManager)GetSystemService(Context.NotificationService);
            notification.Flags = NotificationFlags.AutoCancel;
            NM.Notify(LMZa_SERVICE_RUNNING_NOTIFICATIONID, notification);
          }
        }
      }
      catch (System.Exception ex)
      {
        Common.Log(ex, "");
      }
    }

    public void WakeLock()
    {
    }

    // Releases and forgets the held lock, if there is one.
    public void ReleaseWakeLock()
    {
      if (FWakeLock == null)
      {
        return;
      }
      FWakeLock.Release();
      FWakeLock = null;
    }

    // Pauses at once and brings the main activity to the front with an extra asking it to finish;
    // ClearTop reuses an existing instance.
    public void ApplicationExit()
    {
      Pause(true);

      using (Intent intent = new Intent(this, typeof(MainActivity)))
      {
        intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
        intent.PutExtra("LMZaFinish", true);
        this.StartActivity(intent);
      }
    }

    private string FNotifButtonsStr = "";
    private int[] FNotifCompactButtons;
    private int[] FNotifButtons;
    // Ignores an unchanged value; otherwise decodes it and reposts the notification.
    public string NotifButtons
    {
      set
      {
        if (FNotifButtonsStr == value) return;

        FNotifButtonsStr = value;
        DecodeNotifButtons();
        UpdatePlayStatusDisp();
      }
    }
    
    // Layout: field 0 is the button count n and fields 1 to n are button IDs; field 7 is the
    // compact count m and fields 8 onward are compact button IDs, turned into indexes in
    // FNotifButtons. E.g. "3,1,2,3,0,0,0,2,2,3" gives buttons [1,2,3] and compact indexes [1,2];
    // an ID that is not found becomes index n.
    private void DecodeNotifButtons()
    {
      string[] wk = FNotifButtonsStr.Split(',');
      int wki = int.Parse(wk[0]);
      FNotifButtons = new int[wki];
      for (int i = 0; i < wki; i++)
      {
        FNotifButtons[i] = int.Parse(wk[i + 1]);
      }
      int wkj = int.Parse(wk[7]);
      FNotifCompactButtons = new int[wkj];
      for(int i=0; i < wkj; i++)
      {
        int wkb = int.Parse(wk[i + 8]);
        int cnt = 0;
        for( cnt=0; cnt < FNotifButtons.Length; cnt++)
        {
          if (wkb == FNotifButtons[cnt])
          {
            break;
          }
        }
        FNotifCompactButtons[i] = cnt;
      }
    }
    
    public Android.Support.V4.App.NotificationCompat.Action actionPlay;
    public Android.Support.V4.App.NotificationCompat.Action actionPause;
    public Android.Support.V4.App.NotificationCompat.Action actionPrev;
    public Android.Support.V4.App.NotificationCompat.Action actionNext;
    public Android.Support.V4.App.NotificationCompat.Action actionExit;
    public Android.Support.V4.App.NotificationCompat.Action actionRW;
    public Android.Support.V4.App.NotificationCompat.Action actionFF;

    // Play and Pause send the same PlayPause command; GetNotification picks the one matching the
    // current state.
    private void MakeNotificationData()
    {
      actionPrev = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.Prev,
        GetString(Resource.String.ButtonPrev),
        GetLMZaPendingIntent(LMZaActionPlayPrev)
      );
      
      actionPlay = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.Play,
        GetString(Resource.String.ButtonPlay),
        GetLMZaPendingIntent(LMZaActionPlayPause)
      );
      
      actionPause = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.Pause,
        GetString(Resource.String.ButtonPause),
        GetLMZaPendingIntent(LMZaActionPlayPause)
      );
      
      actionNext = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.Next,
        GetString(Resource.String.ButtonNext),
        GetLMZaPendingIntent(LMZaActionPlayNext)
      );
      
      actionExit = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.Stop,
        GetString(Resource.String.Notif_Exit),
        GetLMZaPendingIntent(LMZaActionExit)
      );

      actionRW = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.RW,
        GetString(Resource.String.ButtonRW),
        GetLMZaPendingIntent(LMZaActionPlayNotifRW)
      );
      
      actionFF = new Android.Support.V4.App.NotificationCompat.Action(
        Resource.Drawable.FF,
        GetString(Resource.String.ButtonFF),
        GetLMZaPendingIntent(LMZaActionPlayNotifFF)
      );
    }

    // Returns null when building fails; some callers check for that. With LoadImage true it starts
    // an artwork load, which later reposts the notification with LoadImage false.
    private Notification GetNotification(bool LoadImage=true)
    {
      try
      {
        string title;
        string artist;
        if (FNowPlayData == null)
        {
          title = "";
          artist = "";
        }
        else
        {
          title = FNowPlayData.Title;
          artist = FNowPlayData.Artist;
        }

        StopArtworkTimer();
        
        // Read directly from the players, without the FReady and FPausing checks that IsPlaying
        // applies.
        bool _isPlaying;
        if (FMDX_IsPlaying)
        {
          if (FMDX == null || !FMDX.IsPlaying)
          {
            _isPlaying = false;
          }
          else
          {
            _isPlaying = true;
          }
        }
        else
        {
          if (FMP == null || !FMP.IsPlaying)
          {
            _isPlaying = false;
          }
          else
          {
            _isPlaying = true;
          }
        }
        
        if (LoadImage)
        {
          StartArtworkTimer();
        }
        
        if ((int)Build.VERSION.SdkInt >= 21)
        {
          // android L以上
          Android.Graphics.Bitmap Artwork;
          if (AlbumArt == null)
          {
            Artwork = FDummyBitmap;
          }
          else
          {
            Artwork = AlbumArt;
          }

          var mediaStyle = new Android.Support.V4.Media.App.NotificationCompat.MediaStyle();
          if (FNotifCompactButtons.Length > 0)
          {
            // 0-4のうち、5を超える設定はせず、5(exit)で終了とする
            mediaStyle.SetShowActionsInCompactView(FNotifCompactButtons);
          }
          // Needs the media session; if it was not created, the exception handler returns null.
          mediaStyle.SetMediaSession(mediaSessionCompat.SessionToken);

          // Create a new Notification.Builder object.
          var builder = new Android.Support.V4.App.NotificationCompat.Builder(this, CHANNEL_ID)
            .SetVisibility((int)NotificationVisibility.Public)
            .SetColorized(true)
            .SetSmallIcon(Resource.Drawable.ic_notor)
            // Set the intent that will fire when the user taps the notification.
            .SetContentIntent(BuildIntentToShowActivity())
            // Set the large icon, which appears on the left of the notification.
            .SetLargeIcon(Artwork)
            // 通知時刻を非表示にする
            .SetShowWhen(false)
            // トラックの名前 As Title Text
            .SetContentTitle(title)
            // Set the Notification's secondary activity line text.
            .SetContentText(artist);

          // Buttons appear in the configured order, which is the order the compact indexes refer
          // to.
          for (int i = 0; i < FNotifButtons.Length; i++)
          {
            switch (FNotifButtons[i])
            {
              case (int)NotifButtonSettingDialogFragment.NOTIF_BUTTON.FF:
                builder.AddAction(actionFF);
                break;
              case (int)NotifButtonSettingDialogFragment.NOTIF_BUTTON.Next:
                builder.AddAction(actionNext);
                break;
              case (int)NotifButtonSettingDialogFragment.NOTIF_BUTTON.PlayPause:
                if (_isPlaying)
                {
                  builder.AddAction(actionPause);
                }
                else
                {
                  builder.AddAction(actionPlay);
                }
                break;
              case (int)NotifButtonSettingDialogFragment.NOTIF_BUTTON.Prev:
                builder.AddAction(actionPrev);
                break;
              case (int)NotifButtonSettingDialogFragment.NOTIF_BUTTON.Quit:
                builder.AddAction(actionExit);
                break;
              case (int)NotifButtonSettingDialogFragment.NOTIF_BUTTON.RW:
                builder.AddAction(actionRW);
                break;
            }
          }

          // Use MediaStyle to set the remote view.
          builder.SetStyle(mediaStyle);

          Notification notification = builder.Build();
          mediaStyle.Dispose();
          return notification;
        }

        // Android-L以下
        // アートワーク(ビットマップ)をリサイズする。Kitkatの呼び出し可能最大がMAX_IMAGE_WIDTH*MAX_IMAGE_HEIGHT
        if (FBitmap4Kitkat != null)
        {
          FBitmap4Kitkat.Dispose();
          FBitmap4Kitkat = null;
        }
        if (AlbumArt != null)
        {
          int MAX_IMAGE_WIDTH = Resources.GetDimensionPixelSize(Android.Resource.Dimension.NotificationLargeIconWidth);
          int MAX_IMAGE_HEIGHT = Resources.GetDimensionPixelSize(Android.Resource.Dimension.NotificationLargeIconHeight);
          FBitmap4Kitkat = Bitmap.CreateScaledBitmap(AlbumArt, MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT, false);
        }

        Android.Support.V4.App.NotificationCompat.Builder builder2 =
               new Android.Support.V4.App.NotificationCompat.Builder(this)
            .SetContentTitle(title)
            .SetContentText(artist)
            .SetSmallIcon(Resource.Drawable.ic_notors)
            .SetContentIntent(BuildIntentToShowActivity())
            .SetLargeIcon(FBitmap4Kitkat);
        builder2.AddAction(actionPrev);

        if (_isPlaying)
        {
          builder2.AddAction(actionPause);
        }
        else
        {
          builder2.AddAction(actionPlay);
        }
        builder2.AddAction(actionNext);

        return builder2.Build();
      }
      catch
      {
        return null;
      }
    }
    
    // A foreground notification is removed by StopForeground, so only the ordinary one is
    // cancelled here, together with the channel on API 26 and later.
    public void ClearNotification()
    {
      if(!FIsForeground)
      {
        NotificationManager nm = (NotificationManager)GetSystemService(Context.NotificationService);
        nm.Cancel(LMZa_SERVICE_RUNNING_NOTIFICATIONID);
        if ((int)Build.VERSION.SdkInt >= 26)
        {
          // Android-8から必要だがその前は不要(ただし、サポートを入れているので呼んでもよい)
          nm.DeleteNotificationChannel(CHANNEL_ID);
        }
      }
    }

    
    // Android-8から必要(8のみならず9も)
    const string CHANNEL_ID = "LMZaChannel";
    const string CHANNEL_Name = "Play music.";
    // Low importance with vibration off; public visibility lets the controls show on the lock
    // screen.
    private void CreateNotificationCannel()
    {
      if ((int)Build.VERSION.SdkInt >= 26)
      {
        var channel = new NotificationChannel(CHANNEL_ID, CHANNEL_Name, NotificationImportance.Low);
        channel.EnableVibration(false);
        channel.LockscreenVisibility = NotificationVisibility.Public;  // コンパクト表示に必要

        var notificationManager = (NotificationManager)this.GetSystemService(Context.NotificationService);
        notificationManager.CreateNotificationChannel(channel);
      }
    }
    
    // Each command uses its own action string, which keeps the PendingIntents distinct, since
    // request code 0 is shared and extras do not count when PendingIntents are matched.
    private PendingIntent GetLMZaPendingIntent(string action)
    {
      Intent aIntent = new Intent(this, typeof(LMZaMediaPlayerService));
      aIntent.SetAction(action);
      aIntent.PutExtra("Event", action);
      aIntent.PutExtra("Count", 0);
      return PendingIntent.GetService(this, 0, aIntent, 0);
    }

    // Launcher-style intent that brings the main activity forward from a service context.
    private Intent GetStartLMZaIntent()
    {
      var intent = new Intent(this, typeof(MainActivity));
      intent.SetFlags(ActivityFlags.NewTask);
      intent.SetAction(Intent.ActionMain);
      intent.AddCategory(Intent.CategoryLauncher);
      return intent;
    }
    
    /// <summary>
    /// 通知をタップしたときのActivityをセットする。
    /// </summary>
    private PendingIntent BuildIntentToShowActivity()
    {
      var intent = GetStartLMZaIntent();
      return PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent);
    }

    // フローティングコントローラのLMZaボタン
    private void BtnLMZa_Click(object sender, EventArgs e)
    {
      FloatingControler.Visibility = ViewStates.Invisible;
      StartActivity(GetStartLMZaIntent());
    }
    
    // Brings foreground mode in line with FServiceForground. Starting uses the current
    // notification; stopping removes it and posts an ordinary auto-cancel notification in its
    // place.
    private void RegisterForegroundService()
    {
      try
      {
        if (FServiceForground)
        {
          if (FIsForeground)
          {
            return;
          }
          
          FIsForeground = true;

          if ((int)Build.VERSION.SdkInt >= 26)
          {
            CreateNotificationCannel();
          }

          var notification = GetNotification();
          using (notification)
          {
            StartForeground(LMZa_SERVICE_RUNNING_NOTIFICATIONID, notification);
          }
        }
        else
        {
          if (FIsForeground)
          {
            if ((int)Build.VERSION.SdkInt >= 24)
            {
              // Nougat-7
              StopForeground(StopForegroundFlags.Remove);
            }
            else
            {
              StopForeground(true);
            }

            FIsForeground = false;
            
            NotificationManager NM = (NotificationManager)GetSystemService(Context.NotificationService);
            
            Notification notification = GetNotification();
            if (notification != null)
            {
              using (notification)
              {
                notification.Flags = NotificationFlags.AutoCancel;
                NM.Notify(LMZa_SERVICE_RUNNING_NOTIFICATIONID, notification);
              }
            }
          }
        }
      }
      catch(System.Exception)
      {
      }
    }
    // Reposts the notification with an artwork reload, then sets the overlay's play or pause icon
    // from the player that matches the sign of the track ID.
    private void UpdatePlayStatusDisp()
    {
      NotificationManager NM = (NotificationManager)GetSystemService(Context.NotificationService);

      Notification notification = GetNotification();
      using (notification)
      {
        NM.Notify(LMZa_SERVICE_RUNNING_NOTIFICATIONID, notification);
      }

      if (FloatingControler == null)
      {
        return;
      }

      ImageButton btnPlayPause = FloatingControler.FindViewById<ImageButton>(Resource.Id.BtnPlayPause);
      if (FNowPlayData.ID<0)
      {
        if (FMDX.IsPlaying)
        {
          btnPlayPause.SetImageResource(Resource.Drawable.pause);
        }
        else
        {
          btnPlayPause.SetImageResource(Resource.Drawable.play);
        }
      }
      else
      {
        if (FMP?.IsPlaying == true)
        {
          btnPlayPause.SetImageResource(Resource.Drawable.pause);
        }
        else
        {
          btnPlayPause.SetImageResource(Resource.Drawable.play);
        }
      }
    }

    // Shared ID, so the foreground and ordinary notifications replace each other.
    public const int LMZa_SERVICE_RUNNING_NOTIFICATIONID = 10000;

    // Pitch and speed parameters exist from API 23; any failure is ignored.
    private void SetPlaybackParams()
    {
      try
      {
        PlaybackParams wk = FMP.PlaybackParams;
        wk.SetPitch(FPitch);
        wk.SetSpeed(FSpeed);
        FMP.PlaybackParams = wk;
      }
      catch (System.Exception)
      {
      }
    }

    // Each command first brings the foreground state in line, then dispatches on the "Event"
    // extra; unknown or missing events do nothing. A null intent throws, and the exception is
    // logged.
    [return: GeneratedEnum]
    public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
      try
      {
        RegisterForegroundService();

        String Command = intent.GetStringExtra("Event");

        switch (Command)
        {
          case LMZaActionHeadsetPlug:
            FHeadsetPlugged = true;
            break;
          // With HeadsetOffStop on, a playing track pauses at once and will reload on restart; a
          // pending focus restart is cancelled either way.
          case LMZaActionPlayStop:
            if(FHeadsetOffStop)
            {
              if(IsPlaying)
              {
                Pause(true);
                FNeedResetAtRestart = true;
              }
            }
            FNeedPlayRestart = false;
            break;
          // With the screen off and volume navigation on, a lower volume plays Next and a higher
          // one plays Prev, and the volume is set back. FResetFlag makes the event caused by that
          // restore only resync FPrevVol; e.g. 8 to 7 plays Next, and the restore to 8 is
          // absorbed.
          case LMZaActionVolumeChange:
            {
              AudioManager audioManager = (AudioManager)GetSystemService(Context.AudioService);
              int CurrentVol = audioManager.GetStreamVolume(Android.Media.Stream.Music);
              PowerManager pwrMgr = (PowerManager)GetSystemService(Context.PowerService);

              VolumeChanged = true;
              if (!FVolumeKeyToPrevNext || pwrMgr.IsScreenOn)
              {
                FPrevVol = CurrentVol;
              }
              else
              {
                if (FResetFlag)
                {
                  FResetFlag = false;
                  FPrevVol = CurrentVol;
                }
                else
                {
                  if (!pwrMgr.IsScreenOn)
                  {
                    if (CurrentVol != FPrevVol)
                    {
                      if (CurrentVol < FPrevVol)
                      {
                        Next();
                      }
                      else
                      {
                        Prev();
                      }
                      //システム音量を戻しておく
                      audioManager.SetStreamVolume(Android.Media.Stream.Music, FPrevVol, 0);
                      FResetFlag = true;
                    }
                  }
                }
              }
            }
            break;
          case LMZaActionVolumeUp:
            Prev();
            break;
          case LMZaActionVolumeDown:
            Next();
            break;
          case LMZaActionPlayPause:
            if (FNowPlayList == null) break;
            PlayPause();
            break;
          case LMZaActionPlayNext:
            Next();
            break;
          case LMZaActionPlayNotifFF:
            Forward();
            break;
          case LMZaActionPlayNotifRW:
            Rewind();
            break;
          // Count is the seek amount in milliseconds; a missing extra gives 0.
          case LMZaActionPlayFF:
            {
              int Count = intent.GetIntExtra("Count", 0);
              Forward(Count);
            }
            break;
          case LMZaActionPlayPrev:
            Prev();
            break;
          case LMZaActionPlayRW:
            {
              int Count = intent.GetIntExtra("Count", 0);
              Rewind(Count);
            }
            break;
          case LMZaActionExit:
            ApplicationExit();
            break;
        }
      }
      catch(System.Exception ex)
      {
        Common.Log(ex, "");
      }
      return StartCommandResult.NotSticky;
    }
    // FPrevVol is the music volume baseline for volume navigation; FResetFlag marks that the next
    // change event comes from the service's own restore.
    int FPrevVol = 0;
    bool FResetFlag = false;
  }
}
