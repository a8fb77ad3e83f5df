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
			FSpeanaBarWidthText.Text = (e.Progress + 1).ToString() + "/" + (FSpeanaBarWidthSeek.Max + 1).ToString();
		}

		//スピアナピークホールド時間変更
		void FSpeanaPeakHoldTimeSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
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
				if (!Global.Instance.FVisualizerFlag) {
					if (!CheckDangerousPermissions(new string[] { Android.Manifest.Permission.RecordAudio }, PERMISSION_REQUEST_RecordAudio)) {
						ShowSettingWhenRecordPermissionPermanentReject();
						return;
					}
				}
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
				saveSetting();
				using (Android.OS.Handler handler = new Android.OS.Handler()) {
					handler.Post(() => {
						ValidateButtonAreaLayout(false);
					});
				}
			}catch{
			}
		}

		void BtnRemotoCtrl_Click(object sender, EventArgs e)
		{
			if (Global.Instance.FLMZaPlayer == null) {
				return;
			}
			try {
				if (Global.Instance.FRemoteCtrlOn) {
					Global.Instance.FRemoteCtrlOn = false;
				} else {
					CheckPermission();
					Global.Instance.FRemoteCtrlOn = true;
				}
				UpdateControlerButton();
			} catch {
			}
		}

		bool CheckOverlayPermission() {
			if ((int)Android.OS.Build.VERSION.SdkInt < 23) {
				//API 22以下
				return true;
			} else {
				//API 23以上
				return Android.Provider.Settings.CanDrawOverlays(this);
			}
		}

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
			if (Global.Instance.FEnableOSAudioEffect) {
				Global.Instance.FActiveActivity = ActivityKind.OSEqSetting;
				using (var intent = new Intent(Android.Media.Audiofx.AudioEffect.ActionDisplayAudioEffectControlPanel)) {
					intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraAudioSession, Global.Instance.FLMZaPlayer.AudioSessionID);
					intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraPackageName, this.PackageName);
					intent.PutExtra(Android.Media.Audiofx.AudioEffect.ExtraContentType, Android.Media.Audiofx.AudioEffect.ContentTypeMusic);		
					StartActivityForResult(intent, 0);
				}
			} else {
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
			FDigestPlayOn = !FDigestPlayOn;
			UpdateDigestPlayButton();
		}

		void UpdateDigestPlayButton() {
			LMZaMediaPlayerService AService = Global.Instance.FLMZaPlayer;
			if (FDigestPlayOn) {
				if (AService != null) {
					AService.DigestPlay = true;
				}
				FBtnDigestPlay.SetImageDrawable(FBtnImagePartplayOn);
				FPanelIcon1.Visibility = ViewStates.Visible;
				//スキップ再生中はガッチャ再生アイコン無効
				DispGaplessPanelIcon(false);
			} else {
				if (AService != null) {
					AService.DigestPlay = false;
					DispGaplessPanelIcon(AService.GaplessPlay);
				}
				FBtnDigestPlay.SetImageDrawable(FBtnImagePartplayOff);
				FPanelIcon1.Visibility = ViewStates.Invisible;
				FDigestTime.Text = "";
			}			
		}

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
			FSeekbarDragging = true;
			CancelDigestPlay();
		}

		void FSeekBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			try {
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
				int position = e.SeekBar.Progress * 1000;
				if (AService != null) {
					AService.Seek(position);
				}
				if (FLyricsCurPos != -2) {
					FLyricsCurPos = -1;
				}
			} catch {
			}

		}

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
				doNext();
			}catch {
			}
		}

		void doNext() {
			Global.Instance.FLMZaPlayer.Next();
		}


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



		protected override void OnDestroy ()
		{
			StopVisualizer();

			//スレッド停止
			Dispose_AllResources();

			Global.Instance.FActiveActivity = ActivityKind.Main;
			Global.Instance.FSleepLastMinute = -1;

			SavePlaylist();

			if (Global.Instance.FFinishWhenTaskRemove && !FLMZShutdownFlag) {
				//シャットダウンフラグ立っていない＆スワイプで終了オプションが有効の場合

				//最近使ったアプリから起動している？
				var AActivityManager = (ActivityManager)GetSystemService(Activity.ActivityService);
				if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) {
					//Lollipop以降はAppTasksが使える
					if (AActivityManager.AppTasks.Count == 0) {
						FLMZShutdownFlag = true;
					}
				} else {
					//Lollipop以前
					var ATaskInfoList = AActivityManager.GetRecentTasks(9999, RecentTaskFlags.IgnoreUnavailable);
					bool AFlag = false;
					foreach (var activityMg in ATaskInfoList) {
						if (activityMg.BaseIntent.ResolveActivity(PackageManager).ClassName == this.ComponentName.ClassName) {
							AFlag = true;
							break;
						}
					}
					if (!AFlag) {
						FLMZShutdownFlag = true;
					}
				}

				if (FLMZShutdownFlag) {
					if (Global.Instance.FLMZaPlayer != null) {
						Global.Instance.FLMZaPlayer.ServiceForground = false;
					}
					using (var intent = new Intent(this, typeof(LMZaMediaPlayerService))) {
						StopService(intent);
					}
				}
			}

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
		void AppFinishProc() {
			string AErrFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"/MDXError";
			if (File.Exists(AErrFileName)) {
				File.Delete(AErrFileName);
			}
			Global.Instance.FAllMusicList?.Clear();
			Global.Instance.FAllMusicList = null;
			try {
				Android.Media.Audiofx.Equalizer AEQ = Global.Instance.FEQ;
				AEQ?.Dispose();
			} finally {
				Global.Instance.FEQ = null;
			}
			try {
				Android.Media.Audiofx.Visualizer AVS = Global.Instance.FVS;
				AVS?.Dispose();
			} finally {
				Global.Instance.FVS = null;
			}
			try {
				ColorSettingDialog AColorSetting = Global.Instance.FColorSettingDialog;
				AColorSetting?.Dispose();
			} finally {
				Global.Instance.FColorSettingDialog = null;
			}
			try {
				ColorPartsSelector AColorParts = Global.Instance.FColorPartsDialog;
				AColorParts?.Dispose();				
			} finally {
				Global.Instance.FColorPartsDialog = null;
			}
			try {
				SearchDialog ASearchDialog = Global.Instance.FSearchDialog;
				ASearchDialog?.Dispose();				
			} finally {
				Global.Instance.FSearchDialog = null;
			}
			if (Global.Instance.FMdxScanTask != null) {
				try {
					if (!Global.Instance.FMdxScanTask.ScanFinished) {
						Global.Instance.FMdxScanTask.Cancel(true);
					}
					Global.Instance.FMdxScanTask.Dispose();
				} finally {
					Global.Instance.FMdxScanTask = null;	
				}	
				
			}
			try {
				MDXSetting AMDXSetting = Global.Instance.FMDXDialog;
				AMDXSetting?.Dispose();				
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
				if (!FInitializeViewOK) {
					return;
				}

				LMZaAppFlag AResult = LoadSettingResult;

				//画面の向きが変更されていたら反映
				RequestedOrientation = GetOrientation();

				if (FChangePanelFlag) {
					ChangeColor(Global.Instance.FColorPattern);
				}

				InitVolumeView();
				InitBatteryView();

				if (AResult == LMZaAppFlag.Finish) {
					AppFinish();
					return;
				}

				FLMZRebootFlag = (AResult == LMZaAppFlag.Reboot);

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

				if (Global.Instance.FLMZaPlayer != null) {
					Global.Instance.FLMZaPlayer.DispFloatingCtrl(false);
				}

				saveHistory();

				if (FLMZRebootFlag) {
					Finish();
				}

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
				DisplayLogo(false);
				DisplayStatus(false);

				saveHistory();

				if (Global.Instance.FPlaylist != null) {
					Global.Instance.FPlaylist.Save();
				}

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
			saveHistory();
			PlayData APlayData = new PlayData(new MusicData());
			Global.Instance.FActiveActivity = ActivityKind.History;
			StartActivityForResult(typeof(HistoryActivity), 1);
		}

		protected override void OnResumeFragments()
		{
			base.OnResumeFragments();

			if (FShowHistoryMenu) {
				FShowHistoryMenu = false;
				dispMenuListForHistory(FShowHistoryData, FShowHistoryPosition);
			}
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Android.Content.Intent data)
		{
			if (requestCode > 65535) {
				base.OnActivityResult(requestCode, resultCode, data);
				return;
			}

			switch (requestCode) {
				case 1:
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
				case 9994:
				string ANewPattern = PreferenceManager.GetDefaultSharedPreferences(this).GetString("key_ColorPattern", LMZaColor.LMZaColorSetting[0]);
				ChangeColor(ANewPattern);
				Global.Instance.FColorPattern = ANewPattern;
				try {
					SpeanaChange();
				} catch {
				}
				break;
				case 9995:
				//ライブラリファイルフォルダの選択から戻ってきた
				if (resultCode == Android.App.Result.Ok) {
					Android.Net.Uri AFile = data.Data;
					this.ContentResolver.TakePersistableUriPermission(AFile, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
					ExportPlaylistBySAF(AFile);
				}
				break;
				case 9992:
				//イコライザー設定から戻ってきた

				//設定を読み直して反映する
				LoadSettingResult = loadSetting();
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

		void doRW(){
			if (Locked) {
				Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
				return;
			}
			if (Global.Instance.FLMZaPlayer != null) {
				Global.Instance.FLMZaPlayer.Rewind();
			}
			updateTimeAndProgress();
			if (FLyricsCurPos != -2) {
				FLyricsCurPos = -1;
			}
		}

		void BtnFF_Click(object sender, EventArgs e)
		{
			try {
				doFF();
			}catch {
			}
		}

		void doFF() {
			if (Locked) {
				Toast.MakeText(this, GetString(Resource.String.str_locked), ToastLength.Short).Show();
				return;
			}
			if (Global.Instance.FLMZaPlayer != null) {
				Global.Instance.FLMZaPlayer.Forward();
			}
			updateTimeAndProgress();
			if (FLyricsCurPos != -2) {
				FLyricsCurPos = -1;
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
			if (Global.Instance.FStatus == LMZaMediaPlayerService.PlayerStatus.Playing) {
				FBtnPlayPause.SetImageDrawable(this.FBtnImagePlay);
				Global.Instance.FStatus = LMZaMediaPlayerService.PlayerStatus.Pause;
				Global.Instance.FLMZaPlayer.Pause(false);
				FStopTimeCheck = JavaSystem.CurrentTimeMillis();
			} else {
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
			int ATabIndex = GetFrangmentIndexFromType(AType);
			LMZaViewPager.CurrentItem = ATabIndex;
		}

		int GetFrangmentIndexFromType(int AType) {
			for (int i = 0; i < Global.Instance.FragPageList.Count; i++) {
				if ((int)Global.Instance.FragPageList[i] == AType) {
					return i;
				}
			}
			return -1;
		}

	}
}
