/*
 * Runs the main player screen's lifecycle and its controls. On creation it reads saved preferences
 * and builds the view and the library tab pager. It then starts and binds the playback service,
 * starts a license check, and fills the tabs once the layout pass has been posted. Button and
 * seek-bar handlers send commands to the shared playback service held in Global.Instance, behind
 * the lock flag and null checks, and swap icons to match. Settings move in a loop: loadSetting
 * reads SharedPreferences into Global.Instance and activity fields and reports Finish or Reboot,
 * saveSetting writes the screen-changed part back, and SetServiceSetting copies values into the
 * service. Pause, stop and destroy save state, and destroy decides whether to kill the process or
 * relaunch the screen.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Media;
using Android.Content;
using Android.Widget;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Gestures;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.Design.Widget;
using Android.Preferences;
using Android.Runtime;
using Android.Provider;
using Android.Net;
using Android.Hardware.Display;
using Android.Support.V7.App;
using HtmlAgilityPack;
using Android.Runtime;

//ライセンスチェック
using Google.Android.Vending.Licensing;
using Java.Lang;


namespace LMZa
{
	public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, Android.Views.View.IOnSystemUiVisibilityChangeListener, Google.Android.Vending.Licensing.ILicenseCheckerCallback
	{

		//スピアナ幅変更
		void FSpeanaBarWidthSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// The bar is zero-based, so the label shows progress plus one over max plus one. For
			// example, progress 0 on a bar with max 9 reads "1/10". Only the label is updated
			// here.
			FSpeanaBarWidthText.Text = (e.Progress + 1).ToString() + "/" + (FSpeanaBarWidthSeek.Max + 1).ToString();
		}

		//スピアナピークホールド時間変更
		void FSpeanaPeakHoldTimeSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// The live analyzer takes the new value at once. The stored copy goes to the portrait
			// or the landscape field according to the current orientation, so each orientation
			// keeps its own value. saveSetting writes these under separate keys.
			FSpeAna.PeakHoldTime = e.Progress;
			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait) {
				FSpeanaPeakHoldTime = e.Progress;
				FSpeanaPeakHoldTimeText.Text = FSpeanaPeakHoldTime.ToString() + "/" + FSpeanaPeakHoldTimeSeek.Max.ToString();
			} else {
				FSpeanaPeakHoldTimeLand = e.Progress;
				FSpeanaPeakHoldTimeText.Text = FSpeanaPeakHoldTimeLand.ToString() + "/" + FSpeanaPeakHoldTimeSeek.Max.ToString();
			}
		}

		//スピアナピークホールド移動速度変更
		void FSpeanaPeakHoldSpeedSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// Same split as the peak hold time: the analyzer is updated at once, and the value is
			// kept per orientation for saveSetting.
			FSpeAna.PeakHoldSpeed = e.Progress;
			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait) {
				FSpeanaPeakHoldSpeed = e.Progress;
				FSpeanaPeakHoldSpeedText.Text = FSpeanaPeakHoldSpeed.ToString() + "/" + FSpeanaPeakHoldSpeedSeek.Max.ToString();
			} else {
				FSpeanaPeakHoldSpeedLand = e.Progress;
				FSpeanaPeakHoldSpeedText.Text = FSpeanaPeakHoldSpeedLand.ToString() + "/" + FSpeanaPeakHoldSpeedSeek.Max.ToString();
			}
		}

		//スピアナ速度変更
		void FSpeanaSpeedSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// The fall speed follows the same pattern: it is applied live and stored in the
			// portrait or landscape field.
			FSpeAna.DownSpeed = e.Progress;
			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait) {
				FSpeanaDownSpeed = e.Progress;
				FSpeanaSpeedText.Text = FSpeanaDownSpeed.ToString() + "/" + FSpeanaSpeedSeek.Max.ToString();
			} else {
				FSpeanaDownSpeedLand = e.Progress;
				FSpeanaSpeedText.Text = FSpeanaDownSpeedLand.ToString() + "/" + FSpeanaSpeedSeek.Max.ToString();
			}
		}

		//スペアナ起動・終了
		void FBtnSpeana_Click(object sender, EventArgs e)
		{
			try{
				// Recording permission is checked only when switching the analyzer on. If it is
				// missing, CheckDangerousPermissions has either shown the system request or found
				// a permanent refusal, and ShowSettingWhenRecordPermissionPermanentReject tells
				// those two cases apart.
				if (!Global.Instance.FVisualizerFlag) {
					if (!CheckDangerousPermissions(new string[] { Android.Manifest.Permission.RecordAudio }, PERMISSION_REQUEST_RecordAudio)) {
						ShowSettingWhenRecordPermissionPermanentReject();
						return;
					}
				}
				// The flag flips first and is flipped back if StartVisualizer or StopVisualizer
				// returns false. This keeps the flag and the button image matching the result of
				// the call.
				Global.Instance.FVisualizerFlag = !Global.Instance.FVisualizerFlag;
				if (Global.Instance.FVisualizerFlag) {
					if (!StartVisualizer()) {
						Global.Instance.FVisualizerFlag = !Global.Instance.FVisualizerFlag;
					} else {
						FBtnSpeana.SetImageDrawable(FBtnImageSpeanaOn);
					}
				} else {
					if (!StopVisualizer()) {
						Global.Instance.FVisualizerFlag = !Global.Instance.FVisualizerFlag;
					} else {
						FBtnSpeana.SetImageDrawable(FBtnImageSpeanaOff);
					}
				}
				// The flag is stored under "visualizer", and loadSetting restores it on the next
				// start.
				saveSetting();
				// The layout check runs on a later turn of the message queue, after this click
				// handler has returned.
				using (Android.OS.Handler handler = new Android.OS.Handler()) {
					handler.Post(() => {
						ValidateButtonAreaLayout(false);
					});
				}
			}catch{
			}
		}

		/// <summary>
		/// Toggles the floating mini-controller option. It does nothing until the playback service
		/// is bound.
		/// </summary>
		void BtnRemotoCtrl_Click(object sender, EventArgs e)
		{
			if (Global.Instance.FLMZaPlayer == null) {
				return;
			}
			try {
				if (Global.Instance.FRemoteCtrlOn) {
					Global.Instance.FRemoteCtrlOn = false;
				} else {
					// CheckPermission may show the overlay-permission dialog. The flag is set on
					// right after, and OnPause and OnStop read it to show the controller.
					CheckPermission();
					Global.Instance.FRemoteCtrlOn = true;
				}
				UpdateControlerButton();
			} catch {
			}
		}

		/// <summary>
		/// Overlay permission is a runtime grant only from API 23. Below that level, true is
		/// returned without asking.
		/// </summary>
		bool CheckOverlayPermission() {
			if ((int)Android.OS.Build.VERSION.SdkInt < 23) {
				//API 22以下
				return true;
			} else {
				//API 23以上
				return Android.Provider.Settings.CanDrawOverlays(this);
			}
		}

		/// <summary>
		/// Returns true only when overlay permission is already held. Otherwise it shows a dialog
		/// whose Yes button opens the system overlay screen for this package, using request code
		/// RequersctCode_OverlayPermission, and returns false at once without waiting for the
		/// answer. Any exception also gives false.
		/// </summary>
		bool CheckPermission() {
			//ミニコンの表示権限をチェックして、ない場合は警告表示後に画面遷移する。
			try {
				if (CheckOverlayPermission()) {
					return true;
				}
				using (var dlg = new Android.App.AlertDialog.Builder(this)) {
					dlg.SetMessage(GetString(Resource.String.str_NeedOverlayPermission));
					dlg.SetPositiveButton(GetString(Resource.String.str_yes), (sender2, arg) => {
						using (var intent = new Intent(Android.Provider.Settings.ActionManageOverlayPermission, Android.Net.Uri.Parse("package:" + PackageName))) {
							StartActivityForResult(intent, RequersctCode_OverlayPermission);
							return;
						}
					});
					dlg.Create().Show();
				}
				return false;
			} catch {
				return false;
			}
		}


		/// <summary>
		/// Shows the floating-controller icon that matches the FRemoteCtrlOn flag.
		/// </summary>
		void UpdateControlerButton() {
			if (Global.Instance.FRemoteCtrlOn) {
				FBtnRemotoCtrl.SetImageDrawable(FBtnImageFloatCtrlOn);
			} else {
				FBtnRemotoCtrl.SetImageDrawable(FBtnImageFloatCtrlOff);
			}
		}

		//イコライザー起動・終了
		void BtnEQ_Click(object sender, EventArgs e)
		{
			// With the OS audio effect option on, the system effect panel is opened for the
			// player's audio session. FActiveActivity becomes OSEqSetting, so the Main checks in
			// OnPause and OnStop keep the floating controller hidden while that panel is open.
			if (Global.Instance.FEnableOSAudioEffect) {
				if (Global.Instance.FLMZaPlayer == null) {
					return;
				}
				Global.Instance.FActiveActivity = ActivityKind.OSEqSetting;
				using (var intent = new Intent(Android.Media.Audiofx.AudioEffect.ActionDisplayAudioEffectControlPanel)) {
					intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraAudioSession, Global.Instance.FLMZaPlayer.AudioSessionID);
					intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraPackageName, this.PackageName);
					intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraContentType, Android.Media.Audiofx.AudioEffect.ContentTypeMusic);		
					StartActivityForResult(intent, 0);
				}
			} else {
				// With the option off, the in-app equalizer toggles. If playlist edit mode is
				// active, it is switched off and EnterPlaylistEdit runs before the equalizer is
				// shown.
				if (FEqualizerIsShowing) {
					DismissEqualizer();
				} else {
					if (Global.Instance.GEditMode) {
						Global.Instance.GEditMode = false;
						EnterPlaylistEdit();
					}
					DispEqualizer();
				}
			}
		}

		//スキップ再生開始・終了
		void BtnDigestPlay_Click(object sender, EventArgs e)
		{
			if (Global.Instance.FLMZaPlayer == null) {
				return;
			}
			// The flag is persisted by saveSetting under "digestPlay" and pushed into the service
			// by UpdateDigestPlayButton.
			FDigestPlayOn = !FDigestPlayOn;
			UpdateDigestPlayButton();
		}

		/// <summary>
		/// Makes the service, the button icon and the panel icons match FDigestPlayOn. Service
		/// calls are skipped while the service is not bound, but the icons still change.
		/// </summary>
		void UpdateDigestPlayButton() {
			LMZaMediaPlayerService AService = Global.Instance.FLMZaPlayer;
			if (FDigestPlayOn) {
				// While skip play is on, the gapless icon is hidden whatever the gapless setting
				// is.
				if (AService != null) {
					AService.DigestPlay = true;
				}
				FBtnDigestPlay.SetImageDrawable(FBtnImagePartplayOn);
				FPanelIcon1.Visibility = ViewStates.Visible;
				//スキップ再生中はガッチャ再生アイコン無効
				DispGaplessPanelIcon(false);
			} else {
				// When skip play turns off, the gapless icon is restored from the service's
				// GaplessPlay. This happens only if the service exists.
				if (AService != null) {
					AService.DigestPlay = false;
					DispGaplessPanelIcon(AService.GaplessPlay);
				}
				FBtnDigestPlay.SetImageDrawable(FBtnImagePartplayOff);
				FPanelIcon1.Visibility = ViewStates.Invisible;
				// The remaining-time text used during skip play is cleared.
				FDigestTime.Text = "";
			}			
		}

		/// <summary>
		/// Stops skip play only when the service exists, is ready, and is actually in skip play.
		/// Otherwise it does nothing. It is called when the user starts dragging the seek bar.
		/// </summary>
		void CancelDigestPlay() {
			LMZaMediaPlayerService AService = Global.Instance.FLMZaPlayer;
			if (AService != null) {
				if (AService.Ready) {
					if (AService.DigestPlay) {
						AService.StopDigestPlay();
					}
				}
			}
		}

		//再生ポイント変更
		void FSeekBar_StartTrackingTouch(object sender, SeekBar.StartTrackingTouchEventArgs e)
		{
			// Stays true while the thumb is held down, and StopTrackingTouch clears it.
			FSeekbarDragging = true;
			CancelDigestPlay();
		}

		void FSeekBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			try {
				// Only drags by the user update the time label; progress set by code is ignored.
				// Progress is read as seconds by Common.getTimeFromSec.
				if (!e.FromUser) {
					return;
				}
				FPanel_Playtime.Text = Common.getTimeFromSec(e.Progress);
			} catch {
			}
		}

		void FSeekBar_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			LMZaMediaPlayerService AService = Global.Instance.FLMZaPlayer;
			try {
				FSeekbarDragging = false;
				// Seek-bar progress is in seconds and the service seeks in milliseconds. For
				// example, progress 95 becomes 95000.
				int position = e.SeekBar.Progress * 1000;
				if (AService != null) {
					AService.Seek(position);
				}
				// After a jump, lyric tracking is reset to search again from the new position,
				// unless async lyrics are disabled.
				if (FLyricsCurPos != LYRICS_ASYNC_DISABLE) {
					FLyricsCurPos = LYRICS_RESET;
				}
			} catch {
			}

		}

		/// <summary>
		/// Reads the shared lock flag. While it is set, the transport handlers show a "locked"
		/// toast and do nothing.
		/// </summary>
		bool Locked {
			get {
				return Global.Instance.FLock;
			}
		}

		//次の曲へ
		void BtnNext_Click(object sender, EventArgs e)
		{
			try {
				if (Locked) {
					Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
					return;
				}
				// Any exception from the player, including the case of no bound service, is caught
				// here and dropped.
				doNext();
			}catch {
			}
		}

		/// <summary>
		/// Calls the service directly with no null check. Callers run it inside a catch.
		/// </summary>
		void doNext() {
			Global.Instance.FLMZaPlayer.Next();
		}


		/// <summary>
		/// Same as doNext, in the other direction. BtnPrev_Click catches any failure.
		/// </summary>
		void doPrev() {
			Global.Instance.FLMZaPlayer.Prev();
		}

		void BtnPrev_Click(object sender, EventArgs e)
		{
			try {
				if (Locked) {
					Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
					return;
				}			
				doPrev();
			}catch {
			}
		}
		#region コンテキストメニュー操作

		//リスト項目の文字サイズを設定値に変更する。
		void UpdateListviewFont() {
			// Goes through every attached FragmentMusicList and rebuilds only those whose font
			// size differs from the setting. After that, the drawer adapter gets the same size. If
			// there are no fragments, it returns before the drawer is touched.
			FragmentMusicList AFragmentMusicList = null;
			if (SupportFragmentManager.Fragments == null) {
				return;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				if (SupportFragmentManager.Fragments[i] is FragmentMusicList) {
					AFragmentMusicList = SupportFragmentManager.Fragments[i] as FragmentMusicList;
					if (AFragmentMusicList.MainFontSize != Global.Instance.FListviewTextMainFontSize) {
						AFragmentMusicList.MainFontSize = Global.Instance.FListviewTextMainFontSize;
						AFragmentMusicList.Update();
					}
				}
			}
			(FDrawerListView.Adapter as DrawerListViewAdapter).MainFontSize = Global.Instance.FListviewTextMainFontSize;
		}

		//リスト項目の階層情報を指定された数値に変更する。
		void UpdateListviewCategoryDepth() {
			// For each music list fragment, the scroll listener is refreshed, and then the depth
			// for its type is set. Only artist, album and genre lists take a depth; other types
			// are left alone.
			FragmentMusicList AFragmentMusicList = null;
			if (SupportFragmentManager.Fragments == null) {
				return;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				if (SupportFragmentManager.Fragments[i] is FragmentMusicList) {
					AFragmentMusicList = SupportFragmentManager.Fragments[i] as FragmentMusicList;
					AFragmentMusicList.UpdateScrollListener();
					switch (AFragmentMusicList.Type) {
					case Global.CurrentMusicType.Artist:
						if (AFragmentMusicList.CategoryDepth != Global.Instance.FArtistDepth) {
							AFragmentMusicList.CategoryDepth = Global.Instance.FArtistDepth;
						}
						break;
					case Global.CurrentMusicType.Album:
						if (AFragmentMusicList.CategoryDepth != Global.Instance.FAlbumDepth) {
							AFragmentMusicList.CategoryDepth = Global.Instance.FAlbumDepth;
						}
						break;
					case Global.CurrentMusicType.Genre:
						if (AFragmentMusicList.CategoryDepth != Global.Instance.FGenreDepth) {
							AFragmentMusicList.CategoryDepth = Global.Instance.FGenreDepth;
						}
						break;
					}
				}
			}
		}
		#endregion


		protected override void OnCreate(Bundle savedInstanceState)
		{
			// The "LMZaFinish" extra is checked before anything is built, so a finish request
			// exits without building the UI.
			base.OnCreate(savedInstanceState);

			//サービス（通知の終了ボタン）から終了を指示された
			if (Intent.GetBooleanExtra("LMZaFinish", false)) {
				AppFinish();
				return;
			}

			//設定の読み込み
			LoadSettingResult = loadSetting();
			// The result is also kept in LoadSettingResult, because OnResume reads it again to act
			// on Finish or Reboot.
			if (LoadSettingResult == LMZaAppFlag.Finish) {
				AppFinish();
				return;
			}

			// Global.Instance outlives a recreated activity. Favorites and the queue are created
			// only when missing, so a recreated screen reuses the existing objects.
			StorageData.MakeRootDirsList(this);
			if (Global.Instance.FLMZaFavorites == null) {
				Global.Instance.FLMZaFavorites = new Favorites();
			}
			SetContentView(Resource.Layout.main);
			InitializeView();
			//起動時のカラーチェンジ（画面の作り直しではキューができている）
			if (Global.Instance.FLMZaQueue == null) {
				ColorChangeNext(1);
			}

			//ライブラリのタブ
			LMZaViewPager = FViewPager;
			// The adapter uses FragPageList, which loadSetting has just filled. The saved tab is
			// restored only if its type is still in the list, because SetTab would otherwise set
			// index -1.
			LMZaViewPager.Adapter = new LmzFragmentAdapter(SupportFragmentManager, Global.Instance.FragPageList, this, Global.Instance.FListviewTextMainFontSize);
			LMZaViewPager.AddOnPageChangeListener(this);
			if (GetFrangmentIndexFromType(Global.Instance.FSavedViewPagerType) >= 0) {
				SetTab(Global.Instance.FSavedViewPagerType);
			}
			// This activity is its own listener for system UI visibility changes, and the bars are
			// then set from the current settings.
			Window.DecorView.SetOnSystemUiVisibilityChangeListener(this);
			SetSystemUIVisibility();

			if (Global.Instance.FLMZaQueue == null) {
				Global.Instance.FLMZaQueue = new SolleVelQueue();
			}

			//再生サービスを開始して接続する（接続できたら OnServiceConnected）
			using (var intent = new Intent(this, typeof(LMZaMediaPlayerService))) {
				StartService(intent);
				BindService(intent, this, Bind.AutoCreate);
			}

			//ライセンスチェック（結果は Allow / DontAllow / ApplicationError）
			FLC = new LicenseChecker(this, new StrictPolicy(), Base64PublicKey);
			FLC.CheckAccess(this);

			//曲リストが空なら読み込む（タブのリストができてから）
			using (Handler AHandler = new Handler()) {
				// Posted so the work runs after the pager has attached its fragments. Each music
				// list gets the play list for PLAY, the directory list for DIRECTORY, and
				// otherwise its category list.
				AHandler.Post(() => {
					if (Global.Instance.FAllMusicList == null || Global.Instance.FAllMusicList.Count == 0) {
						ReloadMusicData();
					} else {
						//画面を作り直した：新しいタブに今のリストを出す
						foreach (var AFragment in SupportFragmentManager.Fragments) {
							if (AFragment is FragmentMusicList APage) {
								APage.CurrentMusicList = APage.Type == Global.PageType.PLAY ? Global.Instance.FCurrentPlayList : APage.Type == Global.PageType.DIRECTORY ? Global.Instance.FCurrentDirList : GetCategoryList(APage.Type);
							}
						}
					}
					// The playlist object is created once per process, from whatever library lists
					// exist at this point.
					if (Global.Instance.FPlaylist == null) {
						Global.Instance.FPlaylist = new classPlaylist(Global.Instance.FAllMusicList, Global.Instance.FAllMusicIDList, Global.Instance);
					}
				});
			}
		}

		//ライセンスを確認できた
		public void Allow(PolicyResponse response)
		{
		}

		//ライセンスを確認できなかった：知らせて、ボタンで終了する
		public void DontAllow(PolicyResponse response)
		{
			DispLicenceError();
		}

		/// <summary>
		/// An error from the license service is handled the same way as a denial.
		/// </summary>
		public void ApplicationError(CallbackErrorCode errorCode)
		{
			DispLicenceError();
		}

		/// <summary>
		/// License callbacks may arrive off the UI thread, so the dialog is built through
		/// RunOnUiThread, and it is skipped if the activity is already finishing. The dialog cannot
		/// be cancelled, so its only way out is OK, which calls AppFinish.
		/// </summary>
		void DispLicenceError() {
			RunOnUiThread(() => {
				if (IsFinishing) {
					return;
				}
				using (var dlg = new Android.App.AlertDialog.Builder(this)) {
					dlg.SetTitle(GetString(Resource.String.LicenceTitle));
					dlg.SetMessage(GetString(Resource.String.LicenceMsg));
					dlg.SetCancelable(false);
					dlg.SetPositiveButton(GetString(Resource.String.BtnOk), (sender, arg) => {
						AppFinish();
					});
					dlg.Create().Show();
				}
			});
		}

		protected override void OnDestroy ()
		{
			// The license checker and visualizer are released first, and then the other resources.
			// After that, shared state is reset and the play list is saved, before the shutdown
			// decision below.
			FLC?.OnDestroy();
			StopVisualizer();

			//スレッド停止
			Dispose_AllResources();

			Global.Instance.FActiveActivity = ActivityKind.Main;
			Global.Instance.FSleepLastMinute = -1;

			SavePlaylist();

			// Swipe-to-finish check: if no task of this app remains, the screen was destroyed by
			// removing the task, so a full shutdown is flagged.
			if (Global.Instance.FFinishWhenTaskRemove && !FLMZShutdownFlag) {
				//シャットダウンフラグ立っていない＆スワイプで終了オプションが有効の場合

				//最近使ったアプリから起動している？
				var AActivityManager = (ActivityManager)GetSystemService(Activity.ActivityService);
				// From Lollipop, an empty AppTasks list means the task is gone. Before that, up to
				// 9999 recent tasks are scanned for one whose base intent resolves to this
				// activity class.
				if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) {
					//Lollipop以降はAppTasksが使える
					if (AActivityManager.AppTasks.Count == 0) {
						FLMZShutdownFlag = true;
					}
				} else {
					//Lollipop以前
					var ATaskInfoList = AActivityManager.GetRecentTasks(9999, RecentTaskFlags.IgnoreUnavailable);
					bool AFlag = false;
					foreach (var ATaskInfo in ATaskInfoList) {
						if (ATaskInfo.BaseIntent.ResolveActivity(PackageManager).ClassName == this.ComponentName.ClassName) {
							AFlag = true;
							break;
						}
					}
					if (!AFlag) {
						FLMZShutdownFlag = true;
					}
				}

				// The service leaves the foreground before it is stopped.
				if (FLMZShutdownFlag) {
					if (Global.Instance.FLMZaPlayer != null) {
						Global.Instance.FLMZaPlayer.ServiceForground = false;
					}
					using (var intent = new Intent(this, typeof(LMZaMediaPlayerService))) {
						StopService(intent);
					}
				}
			}

			// On shutdown, the notification is cleared and the service is unbound. base.OnDestroy
			// is called before KillProcess, because the process ends there.
			if (FLMZShutdownFlag) {
				if (Global.Instance.FLMZaPlayer != null) {
					Global.Instance.FLMZaPlayer.ClearNotification();
				}

				//アンバインド
				try {
					UnbindService(this);
				}catch {
				}

				//プロセスキル
				base.OnDestroy();
				AppFinishProc();
				Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
				return;
			}

			//アンバインド
			try {
				UnbindService(this);
			} catch {
			}

			// The flag was set in OnResume when loadSetting returned Reboot. It is cleared, and
			// the same activity class is started again so the screen is rebuilt with the new tab
			// order or button layout.
			if (FLMZRebootFlag) {
				FLMZRebootFlag = false;
				using (var intent = new Intent()) {
					intent.SetClass(this, this.Class);
					intent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.NewTask);
					this.StartActivity(intent);
				}

			}
			base.OnDestroy();
		}

		/// <summary>
		/// Full exit. It stops the timer, hides the floating controller, takes the service out of
		/// the foreground and stops it. It also sets FLMZShutdownFlag, so the OnDestroy that
		/// follows clears the notification, unbinds and kills the process. From Lollipop,
		/// FinishAndRemoveTask also removes the entry from recent apps.
		/// </summary>
		void AppFinish() {
			//終了

			//タイマー停止
			stopTimer();

			if (Global.Instance.FLMZaPlayer != null) {
				//フローティングコントローラを消す
				Global.Instance.FLMZaPlayer.DispFloatingCtrl(false);
			}

			if (Global.Instance.FLMZaPlayer != null) {
				//バックで動くサービスをやめる
				Global.Instance.FLMZaPlayer.ServiceForground = false;
			}

			//バックで動くサービスを殺す
			using (var intent = new Intent(this, typeof(LMZaMediaPlayerService))) {
				StopService(intent);
			}

			FLMZShutdownFlag = true;

			AppFinishProc();
			DisposeDestroyedFragments();
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) {
				FinishAndRemoveTask();
			} else {
				Finish();
			}

		}
		/// <summary>
		/// Deletes the error file, drops the library list, and disposes the shared dialogs,
		/// equalizer, visualizer and scan task. Each try/finally sets the reference to null even if
		/// Dispose throws. Because of that, the second call made by OnDestroy after AppFinish finds
		/// everything null and the ?. calls skip.
		/// </summary>
		void AppFinishProc() {
			string AErrFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"/MDXError";
			if (File.Exists(AErrFileName)) {
				File.Delete(AErrFileName);
			}
			Global.Instance.FAllMusicList?.Clear();
			Global.Instance.FAllMusicList = null;
			try {
				Global.Instance.FEQ?.Dispose();
			} finally {
				Global.Instance.FEQ = null;
			}
			try {
				Global.Instance.FVS?.Dispose();
			} finally {
				Global.Instance.FVS = null;
			}
			try {
				Global.Instance.FColorSettingDialog?.Dispose();
			} finally {
				Global.Instance.FColorSettingDialog = null;
			}
			try {
				Global.Instance.FColorPartsDialog?.Dispose();				
			} finally {
				Global.Instance.FColorPartsDialog = null;
			}
			try {
				Global.Instance.FSearchDialog?.Dispose();				
			} finally {
				Global.Instance.FSearchDialog = null;
			}
			if (Global.Instance.FMdxScanTask != null) {
				try {
					// A scan that has not finished is cancelled before it is disposed.
					if (!Global.Instance.FMdxScanTask.ScanFinished) {
						Global.Instance.FMdxScanTask.Cancel(true);
					}
					Global.Instance.FMdxScanTask.Dispose();
				} finally {
					Global.Instance.FMdxScanTask = null;	
				}	
				
			}
			try {
				Global.Instance.FMDXDialog?.Dispose();				
			} finally {
				Global.Instance.FMDXDialog = null;
			}
		}


		protected override void OnStart ()
		{
			base.OnStart ();
		}

		protected override void OnResume()
		{
			base.OnResume();
			try {
				// If view setup did not complete, the rest is skipped. Any exception below is
				// swallowed.
				if (!FInitializeViewOK) {
					return;
				}

				// Holds the value from OnCreate, or from OnActivityResult after the settings
				// screen, whichever ran last.
				LMZaAppFlag AResult = LoadSettingResult;

				//画面の向きが変更されていたら反映
				RequestedOrientation = GetOrientation();

				if (FChangePanelFlag) {
					ChangeColor(Global.Instance.FColorPattern);
				}

				InitVolumeView();
				InitBatteryView();

				// Finish is acted on only after the volume and battery views are set up.
				if (AResult == LMZaAppFlag.Finish) {
					AppFinish();
					return;
				}

				// On Reboot, the flag is set here, and the Finish call further down leads to
				// OnDestroy, which starts the activity again.
				FLMZRebootFlag = (AResult == LMZaAppFlag.Reboot);

				// The bitmap cache is replaced only when its size setting changed. A change of
				// item size only empties it.
				SetupBitmapCache();

				//フォームのグラフィックスを再開する
				if (Global.Instance.FLMZaPlayer != null) {
					Global.Instance.FLMZaPlayer.OnAppResume();
				}

				UpdateListviewFont();
				UpdateLyricsFont();
				ResumeVisualizer();

				startTimer();
				Global.Instance.FActiveActivity = ActivityKind.Main;

				// While this screen is visible the floating controller is hidden. OnPause and
				// OnStop show it again.
				if (Global.Instance.FLMZaPlayer != null) {
					Global.Instance.FLMZaPlayer.DispFloatingCtrl(false);
				}

				saveHistory();

				if (FLMZRebootFlag) {
					Finish();
				}

				// These flags are set by loadSetting, for example when the video option or a tab
				// level changed, or by other screens. Each is cleared before its work runs, so the
				// work happens once.
				if (Global.Instance.FNeedReloadMusicList) {
					Global.Instance.FNeedReloadMusicList = false;
					ReloadMusicData();
				}
				if (Global.Instance.FNeedAllListviewUpdate) {
					Global.Instance.FNeedAllListviewUpdate = false;
					AllListViewUpdate();
				}
				if (Global.Instance.FHelperEnabled) {
					FBtnHelper.Visibility = ViewStates.Visible;
				} else {
					FBtnHelper.Visibility = ViewStates.Gone;
				}
			} catch {
			}
		}

		protected override void OnStop()
		{
			base.OnStop();
			try {
				// Each save step runs every time the screen stops. Favorites and the user EQ each
				// have their own try, so a failure there does not skip the other. Any other
				// failure is shown as a toast.
				DisplayLogo(false);
				DisplayStatus(false);

				saveHistory();

				if (Global.Instance.FPlaylist != null) {
					Global.Instance.FPlaylist.Save();
				}

				// The controller is shown only when leaving from the main screen itself with the
				// option on. Going to History or the OS equalizer changes FActiveActivity and
				// keeps it hidden.
				if (Global.Instance.FLMZaPlayer != null && Global.Instance.FActiveActivity == ActivityKind.Main && Global.Instance.FRemoteCtrlOn) {
					//ミニコンを表示するかどうか
					Global.Instance.FLMZaPlayer.DispFloatingCtrl(true);
				}

				Global.Instance.FLMZaQueue?.Save();

				try {
					Global.Instance.FLMZaFavorites.Save();			
				} catch {
				}
				try {
					SaveUserEQ();
				} catch {
				}
			} catch (System.Exception ex) {
				Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
			}
		}

		protected override void OnPause()
		{
			base.OnPause();
			try {
				// The timer and analyzer are paused, and screen state is saved every time the
				// activity pauses.
				stopTimer();
				PauseVisualizer();
				saveSetting();

				if (Global.Instance.FLMZaPlayer != null && Global.Instance.FActiveActivity == ActivityKind.Main && Global.Instance.FRemoteCtrlOn) {
					//ミニコンを表示するかどうか
					Global.Instance.FLMZaPlayer.DispFloatingCtrl(true);
				}
			} catch (System.Exception ex) {
				Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
			}
		}

		public override void OnMultiWindowModeChanged(bool isInMultiWindowMode, Android.Content.Res.Configuration newConfig)
		{
			base.OnMultiWindowModeChanged(isInMultiWindowMode, newConfig);

		}


		void BtnHis_Click(object sender, EventArgs e)
		{
			// History is saved first, so HistoryActivity reads the current track and position.
			// FActiveActivity set to History keeps the floating controller hidden.
			saveHistory();
			PlayData APlayData = new PlayData(new MusicData());
			Global.Instance.FActiveActivity = ActivityKind.History;
			StartActivityForResult(typeof(HistoryActivity), PlayData.REQUEST_CONST_PLAYDATA);
		}

		protected override void OnResumeFragments()
		{
			base.OnResumeFragments();

			// The menu for a track picked in history is shown here, once fragments have resumed.
			// OnActivityResult only records the pick.
			if (FShowHistoryMenu) {
				FShowHistoryMenu = false;
				dispMenuListForHistory(FShowHistoryData, FShowHistoryPosition);
			}
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Android.Content.Intent data)
		{
			// Request codes above 16 bits come from fragments through the support library. They
			// are passed to the base class so the fragment receives its result.
			if (requestCode > 65535) {
				base.OnActivityResult(requestCode, resultCode, data);
				return;
			}

			switch (requestCode) {
				case PlayData.REQUEST_CONST_PLAYDATA:
				if (Locked) {
					Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
					return;					
				}
				if (resultCode == Android.App.Result.Ok && data.HasExtra("returned_data")) {
					//履歴から戻ってきた
					PlayData APlayData = (PlayData)data.GetParcelableExtra("returned_data");
					long APos = APlayData.Data.ID;
					MusicData AMusic = Global.Instance.FAllMusicList.Find(m => m.AbsolutePath == APlayData.Data.AbsolutePath);
					if (AMusic != null) {
						FShowHistoryData = AMusic;
						FShowHistoryPosition = APos;
						FShowHistoryMenu = true;
					} else {
						Toast.MakeText(this, GetString(Resource.String.str_no_music), ToastLength.Short).Show();
					}
				}
				break;
				case REQUEST_COLORSETTING:
				// The new pattern is read back from preferences, with the first built-in pattern
				// as the default. It is applied, and then the analyzer is updated to it.
				string ANewPattern = PreferenceManager.GetDefaultSharedPreferences(this).GetString("key_ColorPattern", LMZaColor.LMZaColorSetting[0]);
				ChangeColor(ANewPattern);
				Global.Instance.FColorPattern = ANewPattern;
				try {
					SpeanaChange();
				} catch {
				}
				break;
				case PERMISSION_REQUEST_SAVE:
				//ライブラリファイルフォルダの選択から戻ってきた
				if (resultCode == Android.App.Result.Ok) {
					Android.Net.Uri AFile = data.Data;
					// The read and write grant is kept as persistable, so the chosen document
					// stays usable after the app restarts.
					this.ContentResolver.TakePersistableUriPermission(AFile, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
					ExportPlaylistBySAF(AFile);
				}
				break;
				case REQUEST_SETTING:
				//イコライザー設定から戻ってきた

				//設定を読み直して反映する
				LoadSettingResult = loadSetting();
				AudioEffectInitialize();
				break;
				case 9993:
				//プリセットの選択画面から戻ってきた
				break;
			}
		}

		void BtnRW_Click(object sender, EventArgs e)
		{
			try{
				doRW();
			}catch{
			}
		}

		/// <summary>
		/// The service rewinds by the span passed in SetServiceSetting. Time and progress are
		/// redrawn at once, and lyric tracking is reset.
		/// </summary>
		void doRW(){
			if (Locked) {
				Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
				return;
			}
			if (Global.Instance.FLMZaPlayer != null) {
				Global.Instance.FLMZaPlayer.Rewind();
			}
			updateTimeAndProgress();
			if (FLyricsCurPos != LYRICS_ASYNC_DISABLE) {
				FLyricsCurPos = LYRICS_RESET;
			}
		}

		void BtnFF_Click(object sender, EventArgs e)
		{
			try {
				doFF();
			}catch {
			}
		}

		/// <summary>
		/// The forward twin of doRW, with the same lock check, redraw and lyric reset.
		/// </summary>
		void doFF() {
			if (Locked) {
				Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
				return;
			}
			if (Global.Instance.FLMZaPlayer != null) {
				Global.Instance.FLMZaPlayer.Forward();
			}
			updateTimeAndProgress();
			if (FLyricsCurPos != LYRICS_ASYNC_DISABLE) {
				FLyricsCurPos = LYRICS_RESET;
			}
		}
		//再生・一時停止
		void BtnPlayPause(object sender, EventArgs e)
		{
			try {
				doPausePlay();
			}catch {
			}
		}

		void doPausePlay(){
			if (Locked) {
				Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
				return;
			}
			// The choice is made from the shared FStatus, not by asking the service. Status and
			// icon change before the service call, and FStopTimeCheck records the pause moment in
			// milliseconds.
			if (Global.Instance.FStatus == LMZaMediaPlayerService.PlayerStatus.Playing) {
				FBtnPlayPause.SetImageDrawable(this.FBtnImagePlay);
				Global.Instance.FStatus = LMZaMediaPlayerService.PlayerStatus.Pause;
				Global.Instance.FLMZaPlayer.Pause(false);
				FStopTimeCheck = JavaSystem.CurrentTimeMillis();
			} else {
				// Resuming restarts the visualizer before playback restarts.
				FBtnPlayPause.SetImageDrawable(this.FBtnImagePause);
				Global.Instance.FStatus = LMZaMediaPlayerService.PlayerStatus.Playing;
				ResumeVisualizer();
				Global.Instance.FLMZaPlayer.Restart();
			}
		}

		/// <summary>
		/// 音楽リストの中から指定されたIDに対応するインデックス値を探す。見つからなければ-1を返す。
		/// </summary>
		/// <returns></returns>
		/// <param name="AList">リストデータ</param>
		/// <param name="AId">IDデータ</param>
		int getIndex(List<MusicData> AList, int AId) {
			// Linear search that returns the first match. For example, IDs [7, 3, 3] with AId 3
			// give 1, and an ID that is absent gives -1.
			int ret = -1;
			for (int i = 0; i < AList.Count; i++) {
				if (AList[i].ID == AId) {
					ret = i;
					break;
				}
			}
			return ret;
		}

		//スレッドを殺す前にリストビューのスクロール位置を保存する
		void getListViewScrollPos() {
			// For each list type, the first visible row and the top offset of its first child are
			// stored. The offset is negative when that row is partly scrolled off. Lists with no
			// child views are skipped by continue, so their earlier saved values stay.
			FragmentMusicList AFragmentMusicList = null;
			if (SupportFragmentManager.Fragments == null) {
				return;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				if (SupportFragmentManager.Fragments[i] is FragmentMusicList) {
					AFragmentMusicList = SupportFragmentManager.Fragments[i] as FragmentMusicList;
					switch (AFragmentMusicList.Type) {
					case Global.CurrentMusicType.Artist:
						if (AFragmentMusicList.ListView.ChildCount == 0) {
							continue;
						}
						Global.Instance.FArtistViewPrevPosition = AFragmentMusicList.ListView.FirstVisiblePosition;
						Global.Instance.FArtistViewPrevY = AFragmentMusicList.ListView.GetChildAt(0).Top;							
						break;
					case Global.CurrentMusicType.Album:
						if (AFragmentMusicList.ListView.ChildCount == 0) {
							continue;
						}
						Global.Instance.FAlbumViewPrevPosition = AFragmentMusicList.ListView.FirstVisiblePosition;
						Global.Instance.FAlbumViewPrevY = AFragmentMusicList.ListView.GetChildAt(0).Top;							
						break;
					case Global.CurrentMusicType.Genre:
						if (AFragmentMusicList.ListView.ChildCount == 0) {
							continue;
						}
						Global.Instance.FGenreViewPrevPosition = AFragmentMusicList.ListView.FirstVisiblePosition;
						Global.Instance.FGenreViewPrevY = AFragmentMusicList.ListView.GetChildAt(0).Top;							
						break;
					case Global.CurrentMusicType.Folder:
						if (AFragmentMusicList.ListView.ChildCount == 0) {
							continue;
						}
						Global.Instance.FDirViewPrevPosotion = AFragmentMusicList.ListView.FirstVisiblePosition;
						Global.Instance.FDirViewPrevY = AFragmentMusicList.ListView.GetChildAt(0).Top;							
						break;
					case Global.CurrentMusicType.All:
						if (AFragmentMusicList.ListView.ChildCount == 0) {
							continue;
						}
						Global.Instance.FCurrentViewPrevPosotion = AFragmentMusicList.ListView.FirstVisiblePosition;
						Global.Instance.FCurrentViewPrevY = AFragmentMusicList.ListView.GetChildAt(0).Top;					
						break;
					}
				}
			}
		}

		void SetTab(int AType) {
			// Gives index -1 if AType is not in FragPageList. OnCreate checks for that first.
			LMZaViewPager.CurrentItem = GetFrangmentIndexFromType(AType);
		}

		//ライブラリのタブが切り替わった：表示中のタブを覚えておく（OnCreate で戻す）
		public void OnPageSelected(int position) {
			// The pager position maps straight to the tab type through FragPageList.
			Global.Instance.FSavedViewPagerType = Global.Instance.FragPageList[position];
		}

		public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) {
		}

		public void OnPageScrollStateChanged(int state) {
		}

		int GetFrangmentIndexFromType(int AType) {
			// Returns the first index with the given tab type, or -1 if none has it.
			for (int i = 0; i < Global.Instance.FragPageList.Count; i++) {
				if (Global.Instance.FragPageList[i] == AType) {
					return i;
				}
			}
			return -1;
		}

		#region 設定

		//画面の向き (key_orientation  -1:指定しない 0:縦 1:横)
		ScreenOrientation GetOrientation() {
			switch (Global.Instance.FOrientation) {
			case 0:
				return ScreenOrientation.Portrait;
			case 1:
				return ScreenOrientation.Landscape;
			default:
				return ScreenOrientation.Unspecified;
			}
		}

		//アートワークのビットマップキャッシュ（大きさは設定のMB）とリストの画像の大きさ
		void SetupBitmapCache() {
			Global AApp = Global.Instance;
			// The item size is converted from dp to pixels, and the cache size from MB to bytes.
			// For example, 8 gives 8388608.
			AApp.FSelectorImagePx = Common.Dp2Px(AApp.FSelectorImageDP, this);
			int ASize = AApp.FBitmapCacheSize * 1024 * 1024;
			LMZaBitmapCache ACache = AApp.FBitmapCache;
			// With an unchanged size the cache is kept, and only emptied if the item size changed.
			// A new size replaces it with a new cache. The list alongside it is cleared whenever
			// entries are evicted.
			if (ACache != null && ACache.MaxSize() == ASize) {
				if (ACache.SelectorImageDP != AApp.FSelectorImageDP) {
					//大きさが変わったら作り直す
					ACache.EvictAll();
					AApp.FBitmapCacheList.Clear();
					ACache.SelectorImageDP = AApp.FSelectorImageDP;
				}
				return;
			}
			if (ACache != null) {
				ACache.EvictAll();
				AApp.FBitmapCacheList.Clear();
			}
			AApp.FBitmapCache = new LMZaBitmapCache(ASize);
			AApp.FBitmapCache.SelectorImageDP = AApp.FSelectorImageDP;
		}

		//設定を読み込む。設定画面で「LMZaを終了」が押されていたら Finish、画面を作り直す変更があれば Reboot を返す
		LMZaAppFlag loadSetting() {
			Global AApp = Global.Instance;
			ISharedPreferences APref = PreferenceManager.GetDefaultSharedPreferences(this);

			if (APref.GetBoolean("Key_LMZaExit", false)) {
				//次の起動で終わらないように戻しておく
				APref.Edit().PutBoolean("Key_LMZaExit", false).Commit();
				return LMZaAppFlag.Finish;
			}

			//ListPreference と ProgressDialog の値は文字列で保存される
			int GetIntString(string AKey, int ADefault) {
				int AValue;
				// A missing or non-numeric entry returns the default. Callers pass the current
				// value, so a bad entry leaves the setting unchanged.
				return int.TryParse(APref.GetString(AKey, null), out AValue) ? AValue : ADefault;
			}
			//タブの並び "2,1,0,3,4" の種類番号（読めないものは除く）
			List<int> GetPageList(string AList) {
				// Entries that are not numbers are dropped. For example, "2,1,x,3" gives [2, 1,
				// 3].
				List<int> APages = new List<int>();
				foreach (string APage in AList.Split(',')) {
					int AType;
					if (int.TryParse(APage, out AType)) {
						APages.Add(AType);
					}
				}
				return APages;
			}
			//階層の設定 "1,3" の深さ（カテゴリ自身が 1）
			int GetDepth(string ALevel) {
				// An empty string gives 1, and "1,3" gives 3.
				return ALevel == "" ? 1 : ALevel.Split(',').Length + 1;
			}

			LMZaAppFlag AResult = LMZaAppFlag.Success;
			//起動時は前の値が無いので比べない
			bool ALoaded = AApp.FFragPageList != "";

			//表示
			AApp.FStatusbarHide = APref.GetBoolean("key_hideStatusbar", AApp.FStatusbarHide);
			AApp.FDisplaySolleVelLogo = APref.GetBoolean("key_chkDisplayLMZaLogo", AApp.FDisplaySolleVelLogo);
			AApp.FDisplayPlayStatus = APref.GetBoolean("key_chkDisplayPlayStatus", AApp.FDisplayPlayStatus);
			AApp.FDisplayClock = APref.GetBoolean("key_chkDisplayClock", AApp.FDisplayClock);
			AApp.FBatteryDisplay = APref.GetBoolean("key_chkDisplayBattery", AApp.FBatteryDisplay);
			AApp.FTextDropshadow = APref.GetBoolean("key_chkTextDropshadow", AApp.FTextDropshadow);
			AApp.FVolumeDisplay = APref.GetBoolean("key_chkVolumeDisp", AApp.FVolumeDisplay);
			AApp.FMarqueeEnable = APref.GetBoolean("key_chkTitleScroll", AApp.FMarqueeEnable);
			AApp.FHelperEnabled = APref.GetBoolean("key_chkEnableHelper", AApp.FHelperEnabled);
			AApp.FOrientation = GetIntString("key_orientation", AApp.FOrientation);
			AApp.FListviewTextMainFontSize = GetIntString("key_MainTextSize", AApp.FListviewTextMainFontSize);
			AApp.FLyricsFontSize = GetIntString("key_LyricsTextSize", AApp.FLyricsFontSize);
			AApp.FColorPattern = APref.GetString("key_ColorPattern", LMZaColor.LMZaColorSetting[0]);

			//再生
			AApp.FForegroundService = APref.GetBoolean("key_chkForegroundService", AApp.FForegroundService);
			//フォアグラウンドサービスでなければタスクを消したら終了する（設定画面と同じ）
			AApp.FFinishWhenTaskRemove = !AApp.FForegroundService || APref.GetBoolean("key_chkFinishWhenTaskRemove", true);
			FGaplessPlay = APref.GetBoolean("key_gapless", FGaplessPlay);
			AApp.FHeadsetOffStop = APref.GetBoolean("key_chkHeadsetOffStop", AApp.FHeadsetOffStop);
			AApp.FPlayDucking = APref.GetBoolean("key_chkDucking", AApp.FPlayDucking);
			AApp.FVolumeKeyToPrevNext = APref.GetBoolean("key_chkVolumePrevNext", AApp.FVolumeKeyToPrevNext);
			AApp.FContinueOnError = APref.GetBoolean("key_chkContOnPlay", AApp.FContinueOnError);
			AApp.FEnableOSAudioEffect = APref.GetBoolean("key_chkUseOSAudioEffect", AApp.FEnableOSAudioEffect);
			//動画を加える・除くときはライブラリを読み直す
			bool AOldVideo = AApp.FAddVideoAsSong;
			AApp.FAddVideoAsSong = APref.GetBoolean("key_chkAddVideoAsSong", AApp.FAddVideoAsSong);
			// The |= keeps a reload that was already pending. A reload is requested only on a real
			// change after the first load.
			AApp.FNeedReloadMusicList |= ALoaded && AOldVideo != AApp.FAddVideoAsSong;
			AApp.FEnablePlaybackParams = GetIntString("key_playbackOption", AApp.FEnablePlaybackParams);
			AApp.FRWSpan = GetIntString("key_rewindSec", AApp.FRWSpan);
			AApp.FFFSpan = GetIntString("key_forwardSec", AApp.FFFSpan);
			AApp.FAlarmSongSelectMode = GetIntString("key_AlarmMode", AApp.FAlarmSongSelectMode);
			AApp.FDigestPlayPeriod = GetIntString("key_DigestPlayPeriod", AApp.FDigestPlayPeriod);
			AApp.FDigestPlayStart = GetIntString("key_DigestPlayStart", AApp.FDigestPlayStart);
			AApp.FDigestPlayEnd = GetIntString("key_DigestPlayEnd", AApp.FDigestPlayEnd);
			AApp.FSearchAction = GetIntString("key_SearchAction", AApp.FSearchAction);
			AApp.FNotificationButtons = APref.GetString("notificationButtonProfiles", NotifButtonSettingDialogFragment.defaultNotifButtonSetting);

			//アートワーク "アーティスト,アルバム,ジャンル,曲,大きさ(DP),フォルダ使用,フォルダ,キャッシュ(MB)[,フェードイン]"
			AApp.FSelectorImageSetting = APref.GetString("key_SelectorImageSetting", ArtworkSettingDialogFragment.defaultSelectorImageSetting);
			string[] AArtwork = ArtworkSettingDialogFragment.SplitProfile(AApp.FSelectorImageSetting);
			// With fewer than eight fields, all artwork values keep their previous values. The
			// size and cache fields change only when they parse, and the cache size only when it
			// is positive. Fade-in is on only if a ninth field exists and is not "0".
			if (AArtwork.Length >= 8) {
				AApp.FSelectorArtistImage = AArtwork[0] != "0";
				AApp.FSelectorAlbumImage = AArtwork[1] != "0";
				AApp.FSelectorGenreImage = AArtwork[2] != "0";
				AApp.FSelectorSongImage = AArtwork[3] != "0";
				int ADP;
				if (int.TryParse(AArtwork[4], out ADP)) {
					AApp.FSelectorImageDP = ADP;
				}
				AApp.FSearchImage = AArtwork[5] != "0";
				AApp.FSearchImageDir = AArtwork[6];
				int ACacheSize;
				if (int.TryParse(AArtwork[7], out ACacheSize) && ACacheSize > 0) {
					AApp.FBitmapCacheSize = ACacheSize;
				}
				AApp.FImageLoadFadeIn = AArtwork.Length >= 9 && AArtwork[8] != "0";
			}
			// The overall artwork flag is on when any one of the four list kinds shows artwork.
			AApp.FSelectorImage = AApp.FSelectorArtistImage || AApp.FSelectorAlbumImage || AApp.FSelectorGenreImage || AApp.FSelectorSongImage;

			//タブの並び
			string AOldPageList = AApp.FFragPageList;
			AApp.FFragPageList = APref.GetString("pageList", DEFAULT_TAB_ORDER);
			AApp.FragPageList = GetPageList(AApp.FFragPageList);
			// A list where nothing parsed falls back to the default order, in both the string and
			// the parsed form.
			if (AApp.FragPageList.Count == 0) {
				AApp.FFragPageList = DEFAULT_TAB_ORDER;
				AApp.FragPageList = GetPageList(DEFAULT_TAB_ORDER);
			}
			// A new tab order needs a rebuilt screen, so Reboot is reported.
			if (ALoaded && AOldPageList != AApp.FFragPageList) {
				AResult = LMZaAppFlag.Reboot;
			}

			//アーティスト・アルバム・ジャンルの階層
			string AOldLevel = AApp.FArtistLevel + "|" + AApp.FAlbumLevel + "|" + AApp.FGenreLevel;
			AApp.FArtistLevel = APref.GetString("artistTabLevel", "");
			AApp.FAlbumLevel = APref.GetString("albumTabLevel", "");
			AApp.FGenreLevel = APref.GetString("genreTabLevel", "");
			AApp.FArtistDepth = GetDepth(AApp.FArtistLevel);
			AApp.FAlbumDepth = GetDepth(AApp.FAlbumLevel);
			AApp.FGenreDepth = GetDepth(AApp.FGenreLevel);
			if (ALoaded && AOldLevel != AApp.FArtistLevel + "|" + AApp.FAlbumLevel + "|" + AApp.FGenreLevel) {
				//ツリーを作り直す
				AApp.FNeedReloadMusicList = true;
				// The new depths reach the existing fragments at once. The tree reload itself
				// waits for FNeedReloadMusicList in OnResume.
				UpdateListviewCategoryDepth();
			}

			//ボタンの配置と数（縦持ち・横持ち）
			string AOldButton = AApp.FButtonLocation + "|" + AApp.FButtonLocationLand + "|" + AApp.FBtnCount + "|" + AApp.FBtnCountLand;
			// The values go through ValidateButtonLocation and ValidateButtonCount, each given its
			// own default.
			AApp.FButtonLocation = ValidateButtonLocation(APref.GetString("buttonLocation", BUTTON_LOCATION), BUTTON_LOCATION);
			AApp.FButtonLocationLand = ValidateButtonLocation(APref.GetString("buttonLocationLand", BUTTON_LOCATION_LAND), BUTTON_LOCATION_LAND);
			AApp.FBtnCount = ValidateButtonCount(APref.GetString("buttonCount", BTN_COUNT_DEFAULT), BTN_COUNT_DEFAULT);
			AApp.FBtnCountLand = ValidateButtonCount(APref.GetString("buttonCountLand", BTN_COUNT_DEFAULT_LAND), BTN_COUNT_DEFAULT_LAND);
			if (ALoaded && AOldButton != AApp.FButtonLocation + "|" + AApp.FButtonLocationLand + "|" + AApp.FBtnCount + "|" + AApp.FBtnCountLand) {
				//ボタンは画面を作るときに並べる
				AResult = LMZaAppFlag.Reboot;
			}

			//スペアナ（配色パターンごとのパネル設定の既定値）
			string AOldSpeana = SpeanaSettingString();
			// Bar count is stored minus 8 and width minus 1. For example, a stored "4" gives 12
			// bars and "0" gives width 1. The default passed is offset the same way, so a missing
			// key leaves the current value. saveSetting writes with the same offsets.
			FSpeanaBarNumber = GetIntString("key_speanaBarNumber2", FSpeanaBarNumber - 8) + 8;
			FSpeanaBarWidth = GetIntString("key_speanaBarWidth2", FSpeanaBarWidth - 1) + 1;
			FSpeanaDownSpeed = GetIntString("key_speanaBarDownSpeed", FSpeanaDownSpeed);
			FSpeanaPeakHoldTime = GetIntString("key_speanaPeakHoldTime", FSpeanaPeakHoldTime);
			FSpeanaPeakHoldSpeed = GetIntString("key_speanaPeakHoldSpeed", FSpeanaPeakHoldSpeed);
			FSpeanaBarNumberLand = GetIntString("key_speanaBarNumber2_land", FSpeanaBarNumberLand - 8) + 8;
			FSpeanaBarWidthLand = GetIntString("key_speanaBarWidth2_land", FSpeanaBarWidthLand - 1) + 1;
			FSpeanaDownSpeedLand = GetIntString("key_speanaBarDownSpeed_land", FSpeanaDownSpeedLand);
			FSpeanaPeakHoldTimeLand = GetIntString("key_speanaPeakHoldTime_land", FSpeanaPeakHoldTimeLand);
			FSpeanaPeakHoldSpeedLand = GetIntString("key_speanaPeakHoldSpeed_land", FSpeanaPeakHoldSpeedLand);
			// The panel settings manager is created once. It is seeded from these analyzer values
			// only if it holds no entries.
			if (AApp.FLMZaPanelSetting == null) {
				AApp.FLMZaPanelSetting = new PanelSettingManage();
				if (AApp.FLMZaPanelSetting.Count == 0) {
					AApp.FLMZaPanelSetting.SetDefault(AApp.FTextDropshadow, FSpeanaTransparent, FSpeanaPeakHold, FSpeanaType,
						FSpeanaBarNumber, FSpeanaPeakHoldSpeed, FSpeanaPeakHoldTime, FSpeanaBarWidth, FSpeanaDownSpeed,
						FSpeanaBarNumberLand, FSpeanaPeakHoldSpeedLand, FSpeanaPeakHoldTimeLand, FSpeanaBarWidthLand, FSpeanaDownSpeedLand);
				}
			}
			if (ALoaded && AOldSpeana != SpeanaSettingString()) {
				//設定画面で変えた値を今の配色パターンのパネル設定にする
				UpdatePanelSetting();
			}

			//前回の画面の状態
			AApp.FVisualizerFlag = APref.GetBoolean("visualizer", AApp.FVisualizerFlag);
			AApp.FArtworkDisplay = APref.GetBoolean("artworkDisplay", AApp.FArtworkDisplay);
			AApp.FLyricsDisplay = APref.GetBoolean("lyricsDisplay", AApp.FLyricsDisplay);
			AApp.FLyricsCharset = (LyricsCharset)APref.GetInt("lyricsCharset", (int)AApp.FLyricsCharset);
			AApp.FShufflePlay = APref.GetBoolean("shufflePlay", AApp.FShufflePlay);
			AApp.FRepeatMode = (LMZaMediaPlayerService.RepeatType)APref.GetInt("repeatMode", (int)AApp.FRepeatMode);
			AApp.FCurrentTracking = APref.GetBoolean("currentTracking", AApp.FCurrentTracking);
			AApp.FRemoteCtrlOn = APref.GetBoolean("remoteCtrl", AApp.FRemoteCtrlOn);
			AApp.FPlaybackPitch = APref.GetInt("playbackPitch", AApp.FPlaybackPitch);
			AApp.FPlaybackSpeed = APref.GetInt("playbackSpeed", AApp.FPlaybackSpeed);
			// Unlike its neighbours, the EQ preset falls back to 0 rather than to the current
			// value.
			AApp.FCurrentEQPreset = (short)APref.GetInt("currentEQPreset", 0);
			AApp.FCustomEQValues = APref.GetString("customEQValues", AApp.FCustomEQValues);
			AApp.FSpeanaHeightPlus = APref.GetInt("speanaHeightPlus", AApp.FSpeanaHeightPlus);
			AApp.FSpeanaHeightPlusLand = APref.GetInt("speanaHeightPlusLand", AApp.FSpeanaHeightPlusLand);
			FColorChangeMode = APref.GetInt("colorChangeMode", FColorChangeMode);
			FColorChangeTimes = APref.GetInt("colorChangeTimes", FColorChangeTimes);
			FAlarmHour = APref.GetInt("alarmHour", FAlarmHour);
			FAlarmMinite = APref.GetInt("alarmMinute", FAlarmMinite);
			FDigestPlayOn = APref.GetBoolean("digestPlay", FDigestPlayOn);
			FLyricsPopupX = APref.GetInt("lyricsPopupX", FLyricsPopupX);
			FLyricsPopupY = APref.GetInt("lyricsPopupY", FLyricsPopupY);
			FLyricsPopupWidth = APref.GetInt("lyricsPopupWidth", FLyricsPopupWidth);
			FLyricsPopupHeight = APref.GetInt("lyricsPopupHeight", FLyricsPopupHeight);
			FLyricsPopupMaximize = APref.GetBoolean("lyricsPopupMaximize", FLyricsPopupMaximize);

			//再生サービスが動いていれば設定を渡す
			if (AApp.FLMZaPlayer != null) {
				SetServiceSetting(AApp.FLMZaPlayer);
			}
			return AResult;
		}

		//設定を再生サービスに渡す（loadSetting、OnServiceConnected）
		void SetServiceSetting(LMZaMediaPlayerService AService) {
			Global AApp = Global.Instance;
			AService.FFSpan = AApp.FFFSpan;
			AService.RWSpan = AApp.FRWSpan;
			AService.DigestPlayPeriod = AApp.FDigestPlayPeriod;
			AService.DigestPlayStart = AApp.FDigestPlayStart;
			AService.DigestPlayEnd = AApp.FDigestPlayEnd;
			AService.GaplessPlay = FGaplessPlay;
			AService.HeadsetOffStop = AApp.FHeadsetOffStop;
			AService.EnablePlaybackParams = AApp.FEnablePlaybackParams;
			AService.ServiceForground = AApp.FForegroundService;
			AService.Ducking = AApp.FPlayDucking;
			AService.VolumeKeyToPrevNext = AApp.FVolumeKeyToPrevNext;
			AService.ContinueOnError = AApp.FContinueOnError;
			// This value is read straight from preferences rather than from Global.Instance.
			AService.StopPlaybackWhenInterrupt = PreferenceManager.GetDefaultSharedPreferences(this).GetBoolean("key_chkStopPlay", false);
			try {
				// Setting the notification buttons runs in its own try, so a failure does not
				// affect the values already copied.
				AService.NotifButtons = AApp.FNotificationButtons;
			} catch {
			}
		}

		//スペアナの設定値（変更の検出用）
		string SpeanaSettingString() {
			// The ten analyzer values joined with commas. A change to any one of them gives a
			// different string, which loadSetting compares.
			return FSpeanaBarNumber + "," + FSpeanaBarWidth + "," + FSpeanaDownSpeed + "," + FSpeanaPeakHoldTime + "," + FSpeanaPeakHoldSpeed + ","
				+ FSpeanaBarNumberLand + "," + FSpeanaBarWidthLand + "," + FSpeanaDownSpeedLand + "," + FSpeanaPeakHoldTimeLand + "," + FSpeanaPeakHoldSpeedLand;
		}

		//画面で変わる設定を保存する（loadSetting で読む）
		void saveSetting() {
			Global AApp = Global.Instance;
			ISharedPreferencesEditor AEdit = PreferenceManager.GetDefaultSharedPreferences(this).Edit();

			// Numeric settings are written as strings because loadSetting reads them through
			// GetIntString. State values use ints and booleans to match GetInt and GetBoolean.
			AEdit.PutString("key_ColorPattern", AApp.FColorPattern);
			AEdit.PutBoolean("key_chkTextDropshadow", AApp.FTextDropshadow);
			AEdit.PutString("key_SearchAction", AApp.FSearchAction.ToString());
			AEdit.PutString("key_DigestPlayPeriod", AApp.FDigestPlayPeriod.ToString());
			AEdit.PutString("key_DigestPlayStart", AApp.FDigestPlayStart.ToString());
			AEdit.PutString("key_DigestPlayEnd", AApp.FDigestPlayEnd.ToString());
			AEdit.PutString("key_speanaBarNumber2", (FSpeanaBarNumber - 8).ToString());
			AEdit.PutString("key_speanaBarWidth2", (FSpeanaBarWidth - 1).ToString());
			AEdit.PutString("key_speanaBarDownSpeed", FSpeanaDownSpeed.ToString());
			AEdit.PutString("key_speanaPeakHoldTime", FSpeanaPeakHoldTime.ToString());
			AEdit.PutString("key_speanaPeakHoldSpeed", FSpeanaPeakHoldSpeed.ToString());
			AEdit.PutString("key_speanaBarNumber2_land", (FSpeanaBarNumberLand - 8).ToString());
			AEdit.PutString("key_speanaBarWidth2_land", (FSpeanaBarWidthLand - 1).ToString());
			AEdit.PutString("key_speanaBarDownSpeed_land", FSpeanaDownSpeedLand.ToString());
			AEdit.PutString("key_speanaPeakHoldTime_land", FSpeanaPeakHoldTimeLand.ToString());
			AEdit.PutString("key_speanaPeakHoldSpeed_land", FSpeanaPeakHoldSpeedLand.ToString());

			AEdit.PutBoolean("visualizer", AApp.FVisualizerFlag);
			AEdit.PutBoolean("artworkDisplay", AApp.FArtworkDisplay);
			AEdit.PutBoolean("lyricsDisplay", AApp.FLyricsDisplay);
			AEdit.PutInt("lyricsCharset", (int)AApp.FLyricsCharset);
			AEdit.PutBoolean("shufflePlay", AApp.FShufflePlay);
			AEdit.PutInt("repeatMode", (int)AApp.FRepeatMode);
			AEdit.PutBoolean("currentTracking", AApp.FCurrentTracking);
			AEdit.PutBoolean("remoteCtrl", AApp.FRemoteCtrlOn);
			AEdit.PutInt("playbackPitch", AApp.FPlaybackPitch);
			AEdit.PutInt("playbackSpeed", AApp.FPlaybackSpeed);
			AEdit.PutInt("currentEQPreset", AApp.FCurrentEQPreset);
			AEdit.PutString("customEQValues", AApp.FCustomEQValues);
			AEdit.PutInt("speanaHeightPlus", AApp.FSpeanaHeightPlus);
			AEdit.PutInt("speanaHeightPlusLand", AApp.FSpeanaHeightPlusLand);
			AEdit.PutInt("colorChangeMode", FColorChangeMode);
			AEdit.PutInt("colorChangeTimes", FColorChangeTimes);
			AEdit.PutInt("alarmHour", FAlarmHour);
			AEdit.PutInt("alarmMinute", FAlarmMinite);
			AEdit.PutBoolean("digestPlay", FDigestPlayOn);
			AEdit.PutInt("lyricsPopupX", FLyricsPopupX);
			AEdit.PutInt("lyricsPopupY", FLyricsPopupY);
			AEdit.PutInt("lyricsPopupWidth", FLyricsPopupWidth);
			AEdit.PutInt("lyricsPopupHeight", FLyricsPopupHeight);
			AEdit.PutBoolean("lyricsPopupMaximize", FLyricsPopupMaximize);
			// Commit writes synchronously before the button layout and panel settings are saved.
			AEdit.Commit();

			SaveButtonSetting();
			AApp.FLMZaPanelSetting?.Save();
		}

		/// <summary>
		/// Maximum number of history entries kept in memory and in the file.
		/// </summary>
		const int HISTORY_MAX = 100;

		//再生中の曲と再生位置を履歴の先頭に記録する（HistoryActivity が Common.loadHistory で読む）
		void saveHistory() {
			MusicData AData = Global.Instance.FCurrentPlayData;
			// Each history line is split on commas, so a track whose path contains a comma is not
			// recorded.
			if (AData == null || string.IsNullOrEmpty(AData.AbsolutePath) || AData.AbsolutePath.Contains(",")) {
				return;
			}
			List<HistoryData> AList = Global.Instance.FHistoryList;
			if (AList == null) {
				// The history is loaded from the file on first use and then kept in
				// Global.Instance.
				AList = Common.loadHistory();
				Global.Instance.FHistoryList = AList;
			}

			HistoryData AHistory = new HistoryData();
			AHistory.path = AData.AbsolutePath;
			//区切りの「,」は使えない
			AHistory.title = (AData.Title ?? "").Replace(",", " ");
			AHistory.artist = (AData.Artist ?? "").Replace(",", " ");
			// Uses the live position from the service when it is bound, and otherwise the last
			// known position.
			AHistory.position = Global.Instance.FLMZaPlayer != null ? Global.Instance.FLMZaPlayer.CurrentPosition : Global.Instance.FCurrentPosition;
			AHistory.duration = AData.Duration;

			// Any entry with the same path is removed before inserting, so replaying a track moves
			// it to the top rather than adding it twice.
			AList.RemoveAll(m => m.path == AHistory.path);
			AList.Insert(0, AHistory);
			// For example, 103 entries lose the 3 from index 100 onward.
			if (AList.Count > HISTORY_MAX) {
				AList.RemoveRange(HISTORY_MAX, AList.Count - HISTORY_MAX);
			}

			string[] ALines = new string[AList.Count];
			for (int i = 0; i < AList.Count; i++) {
				HistoryData AItem = AList[i];
				ALines[i] = AItem.path + "," + AItem.title + "," + AItem.artist + "," + AItem.position.ToString() + "," + AItem.duration.ToString();
			}
			try {
				// Write errors are ignored, and the in-memory list still holds the update.
				System.IO.File.WriteAllLines(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/PlayData.txt", ALines);
			} catch {
			}
		}

		//再生リスト（キューの先頭、LMZa自身の再生リスト）を変わったときだけ保存する。形式はキューのファイルと同じ（曲IDの行）
		void SavePlaylist() {
			List<MusicData> AList = Global.Instance.FCurrentPlayList;
			// Writes only when the list is marked as changed.
			if (!Global.Instance.FCurrentPlayListNeedSave || AList == null) {
				return;
			}
			string[] ALines = new string[AList.Count];
			for (int i = 0; i < AList.Count; i++) {
				ALines[i] = AList[i].ID.ToString();
			}
			try {
				System.IO.File.WriteAllLines(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/" + Common.QUEUE_INFOFILENAME + "0", ALines);
				// The changed mark is cleared only after a successful write, so a failed save is
				// tried again on the next call.
				Global.Instance.FCurrentPlayListNeedSave = false;
			} catch {
			}
		}

		//危険な権限があるか調べ、無ければ要求する。すべてあれば true
		bool CheckDangerousPermissions(string[] APermissions, int ARequestCode) {
			// Below API 23, permissions are granted at install, so true is returned.
			if ((int)Build.VERSION.SdkInt < 23) {
				return true;
			}
			ISharedPreferences APref = PreferenceManager.GetDefaultSharedPreferences(this);
			List<string> ARequest = new List<string>();
			bool AGranted = true;
			foreach (string APermission in APermissions) {
				if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, APermission) == Permission.Granted) {
					continue;
				}
				AGranted = false;
				//一度要求して「今後表示しない」で拒否されていたら、要求しても何も出ない
				if (APref.GetBoolean("permissionRequested_" + APermission, false) && !ActivityCompat.ShouldShowRequestPermissionRationale(this, APermission)) {
					// A permission refused for good is left out of the request, but it still
					// counts as not granted.
					continue;
				}
				ARequest.Add(APermission);
			}
			//許可のダイアログを出したかどうか（ShowSettingWhenRecordPermissionPermanentReject が見る）
			FStartWithCheckDangerousPermission = ARequest.Count != 0;
			if (ARequest.Count != 0) {
				ISharedPreferencesEditor AEdit = APref.Edit();
				foreach (string APermission in ARequest) {
					// Each permission is marked as requested before asking. A later false from
					// ShouldShowRequestPermissionRationale therefore means a permanent refusal.
					AEdit.PutBoolean("permissionRequested_" + APermission, true);
				}
				AEdit.Commit();
				ActivityCompat.RequestPermissions(this, ARequest.ToArray(), ARequestCode);
			}
			// Returns false whenever any permission is missing, even after showing the request.
			// The user's answer arrives later through the permission result callback.
			return AGranted;
		}

		//録音の権限が「今後表示しない」で拒否されているとき、アプリの設定画面を開くか尋ねる
		void ShowSettingWhenRecordPermissionPermanentReject() {
			if (FStartWithCheckDangerousPermission) {
				//許可のダイアログを出しているところ
				FStartWithCheckDangerousPermission = false;
				return;
			}
			// If permission was granted meanwhile, no dialog is needed.
			if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.RecordAudio) == Permission.Granted) {
				return;
			}
			// Yes opens this app's system details page, where the permission can be turned on.
			// Cancel only closes the dialog.
			using (var dlg = new Android.App.AlertDialog.Builder(this)) {
				dlg.SetMessage(GetString(Resource.String.Permission_RecordAudio));
				dlg.SetPositiveButton(GetString(Resource.String.str_yes), (sender2, arg) => {
					using (var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse("package:" + PackageName))) {
						StartActivity(intent);
					}
				});
				dlg.SetNegativeButton(GetString(Resource.String.BtnCancel), delegate {
				});
				dlg.Create().Show();
			}
		}

		#endregion

	}
}
