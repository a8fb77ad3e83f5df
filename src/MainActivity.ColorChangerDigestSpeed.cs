/*
 * Builds, fills and shows three popups opened from the activity: color-change settings, the digest
 * playback range, and pitch and speed. Each popup and its child views are created on first use and
 * then reused, so handlers are attached once. Each showing reloads the current values from
 * activity fields or the Global application object and tints the controls with the current color
 * pattern, choosing the tint method by SDK level. Control handlers write their values back to
 * those fields, to Global and to the player. ColorChangeNext moves to the next stored color
 * pattern, and the step buttons keep pitch in semitones from -12 to 12 and speed in tenths from 5
 * to 20.
 */
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Google.Android.Vending.Licensing;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace LMZa
{
	public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback
	{
		//音程＆再生速度＆カラーチェンジ　ロングタップ処理　カラーチェンジ
		void FBtnColorEditor_LongClick(object sender, View.LongClickEventArgs e)
		{
			// The popup is built only on the first long tap; later taps skip this block and only
			// refresh values and colors, so each event handler is attached exactly once.
			if (FColorChangerSettingPopup == null)
			{
				//popupウィンドウの作成を行います。
				this.FColorChangerSettingPopup = new PopupWindow();
				// The width is taken from FInfoArea only at creation time; later size changes of
				// the info area do not resize the popup.
				FColorChangerSettingPopup.Width = FInfoArea.Width;
				FColorChangerSettingPopup.Height = ViewGroup.LayoutParams.WrapContent;

				//カラーチェンジモード設定画面の背景色
				FColorChangerPopupBackground = new ColorDrawable(Color.Argb(208, 0, 1, 17));
				FColorChangerSettingPopup.SetBackgroundDrawable(FColorChangerPopupBackground);

				//カラーチェンジモード設定画面の内容を読み込み
				View ContentView = this.LayoutInflater.Inflate(Resource.Layout.ColorChangerSetting, null);
				FColorChangerSettingPopup.ContentView = ContentView;
				// Focusable together with OutsideTouchable lets a tap outside the popup close it.
				FColorChangerSettingPopup.Focusable = true;
				FColorChangerSettingPopup.OutsideTouchable = true;
				FColorChangerSettingPopup.Touchable = true;

				//部品取得
				FColorChangerSeek = ContentView.FindViewById<SeekBar>(Resource.Id.ColorChangerTimes);
				FColorChangerText = ContentView.FindViewById<TextView>(Resource.Id.ColorChangerTimeText);
				FColorChangerNone = ContentView.FindViewById<RadioButton>(Resource.Id.ColorChangerModeDisable);
				FColorChangerStartup = ContentView.FindViewById<RadioButton>(Resource.Id.ColorChangerModeStartup);
				FColorChangerMusic = ContentView.FindViewById<RadioButton>(Resource.Id.ColorChangerModeMusic);
				FColorChangerLine = ContentView.FindViewById<View>(Resource.Id.ColorChangerLine);

				//カラー選択モード変更設定用
				FColorChangerSeek.StopTrackingTouch += FColorChangerSeek_StopTrackingTouch;
				FColorChangerSeek.ProgressChanged += FColorChangerSeek_ProgressChanged;
				FColorChangerNone.Click += FColorChangerNone_Click;
				FColorChangerStartup.Click += FColorChangerStartup_Click;
				FColorChangerMusic.Click += FColorChangerMusic_Click;
			}

			// SeekBar progress starts at zero while FColorChangeTimes starts at 1, so a count of 3
			// shows progress 2 and the label "3" followed by the Times string.
			FColorChangerSeek.Progress = FColorChangeTimes - 1;
			FColorChangerText.Text = (FColorChangerSeek.Progress + 1).ToString() + GetString(Resource.String.Times);

			//変更用モードセレクタテキストボタンカラー
			switch (FColorChangeMode)
			{
				// Mode 0 means no change, 1 means change at startup and 2 means change during
				// playback; any other value leaves the radio buttons checked as they were before.
				case 0:
					FColorChangerNone.Checked = true;
					break;
				case 1:
					FColorChangerStartup.Checked = true;
					break;
				case 2:
					FColorChangerMusic.Checked = true;
					break;
			}

			//======================================================================================
			//設定画面の色設定　前景＝白の継承色
			DrawableCompat.SetTint(FColorChangerSeek.Thumb, Global.Instance.FLMZaColor.ColorButtonOn);
			// The divider uses the tab indicator color, not the button color.
			FColorChangerLine.SetBackgroundColor(Global.Instance.FLMZaColor.ColorTabIndicator);

			// From API 23 the drawables are tinted directly; lower levels use a tint list for the
			// radio buttons and a color filter for the bar.
			if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
			{
				DrawableCompat.SetTint(FColorChangerSeek.ProgressDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
				DrawableCompat.SetTint(FColorChangerNone.ButtonDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
				DrawableCompat.SetTint(FColorChangerStartup.ButtonDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
				DrawableCompat.SetTint(FColorChangerMusic.ButtonDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
			}
			else
			{
				//従来のAPIでのボタンカラー指定
				try
				{
					// The ColorStateList maps button states to the IntButtonOnOff colors; any
					// exception is swallowed, so the popup still opens with default colors.
					using (var states = new ColorStateList(LMZaColor.ButtonOnOffState, Global.Instance.FLMZaColor.IntButtonOnOff))
					{
						CompoundButtonCompat.SetButtonTintList(FColorChangerNone, states);
						CompoundButtonCompat.SetButtonTintList(FColorChangerStartup, states);
						CompoundButtonCompat.SetButtonTintList(FColorChangerMusic, states);
					}
				}
				catch
				{
				}
				//スクロールバーのスレッドバーとポジションポインターのカラー
				if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
				{
					// Between Lollipop and API 23 the progress drawable is cast to
					// StateListDrawable, and below Lollipop to LayerDrawable; if a cast fails, the
					// catch leaves the bar in its default color. SrcIn keeps the drawable's shape
					// but replaces its color.
					try
					{
						var progressDrawable = (StateListDrawable)FColorChangerSeek.ProgressDrawable;
						progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
					}
					catch { }
				}
				else
				{
					try
					{
						var progressDrawable = (LayerDrawable)FColorChangerSeek.ProgressDrawable;
						progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
					}
					catch { }
				}
			}

			// The popup is anchored below FSpeanaArea and then shifted up by that view's height,
			// so its top lines up with the top of FSpeanaArea; the x offset is half of FInfoArea's
			// left position.
			FColorChangerSettingPopup.ShowAsDropDown(FSpeanaArea, FInfoArea.Left / 2, -FSpeanaArea.Height);
		}
		//カラーチェンジ　設定スクロールバー連続変更時
		private void FColorChangerSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			FColorChangerText.Text = (FColorChangerSeek.Progress + 1).ToString() + GetString(Resource.String.Times);
		}
		//カラーチェンジ　設定スクロールバー変更完了時
		private void FColorChangerSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			// Stores the count starting at 1, so progress 0 means a change on every qualifying
			// call of ColorChangeNext.
			FColorChangeTimes = FColorChangerSeek.Progress + 1;
		}
		//カラーチェンジ　再生中に変更ラジオボタン
		private void FColorChangerMusic_Click(object sender, EventArgs e)
		{
			// This only stores the mode; ColorChangeNext reads it when deciding whether to act.
			FColorChangeMode = 2;
		}
		//カラーチェンジ　起動時に変更ラジオボタン
		private void FColorChangerStartup_Click(object sender, EventArgs e)
		{
			FColorChangeMode = 1;
		}
		//カラーチェンジ　変更しないラジオボタン
		private void FColorChangerNone_Click(object sender, EventArgs e)
		{
			FColorChangeMode = 0;
		}
		//カラーチェンジ　モードが AMode なら（再生中に変更は FColorChangeTimes 曲ごとに）登録済みの次の配色パターンへ（カラー設定で選んだときと同じく反映）
		void ColorChangeNext(int AMode)
		{
			// If the mode does not match, the || short-circuits and the counter is not touched. In
			// mode 2 each call pre-increments the counter, and the pattern changes only on
			// multiples of FColorChangeTimes: with 3, the counter goes 1, 2, 3 and the third call
			// changes the pattern, then the sixth.
			if (FColorChangeMode != AMode || (AMode == 2 && ++FColorChangeCount % FColorChangeTimes != 0)) return;
			List<LMZaColor.ClassColorPatternSet> AList = LMZaColor.Load();
			// Takes the pattern after the current one and wraps around: with 4 patterns and the
			// current one at index 3, (3+1)%4 picks index 0. If the current PatternID is not
			// found, FindIndex returns -1 and index 0 is used.
			string APattern = LMZaColor.GetPreferenceString(AList[(AList.FindIndex(m => m.PatternID == Global.Instance.FLMZaColor.PatternID) + 1) % AList.Count]);
			// The new pattern is saved before it is applied, so the stored preference and the
			// shown colors match; Commit writes synchronously.
			Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).Edit().PutString("key_ColorPattern", APattern).Commit();
			OnColorPatternChange(APattern);
		}


		//ダイジェスト再生　ロングタップ処理
		void FBtnDigestPlay_LongClick(object sender, View.LongClickEventArgs e)
		{
			// Like the color popup, this is built once and reused on later long taps.
			if (FDigestSettingPopup == null)
			{
				//popupウィンドウの作成を行います。
				this.FDigestSettingPopup = new PopupWindow();
				FDigestSettingPopup.Width = FInfoArea.Width;
				FDigestSettingPopup.Height = ViewGroup.LayoutParams.WrapContent;

				//ダイジェスト再生エリア指定画面の背景色
				FDigestSettingPopupBackground = new ColorDrawable(Color.Argb(208, 0, 1, 17));
				FDigestSettingPopup.SetBackgroundDrawable(FDigestSettingPopupBackground);

				//ダイジェスト再生エリア指定画面の内容ビュー
				View ContentView = this.LayoutInflater.Inflate(Resource.Layout.DigestPlaySetting, null);
				FDigestSettingPopup.ContentView = ContentView;
				FDigestSettingPopup.Focusable = true;
				FDigestSettingPopup.OutsideTouchable = true;
				FDigestSettingPopup.Touchable = true;

				//ダイジェスト再生エリア指定内容の各ビュー取得
				FDigestPlayFrom = ContentView.FindViewById<SeekBar>(Resource.Id.DigestPlayPositionFrom);
				FDigestPlayTo = ContentView.FindViewById<SeekBar>(Resource.Id.DigestPlayPositionTo);
				FDigestPlayPeriod = ContentView.FindViewById<SeekBar>(Resource.Id.DigestPlayPeriod);
				FDigestPlayFromValue = ContentView.FindViewById<TextView>(Resource.Id.DigestPlayFromText);
				FDigestPlayToValue = ContentView.FindViewById<TextView>(Resource.Id.DigestPlayToText);
				FDigestPlayPeriodValue = ContentView.FindViewById<TextView>(Resource.Id.DigestPlayPeriodText);
				FDigestLine = ContentView.FindViewById<View>(Resource.Id.DigestSettingLine);

				FDigestPlayFrom.ProgressChanged += FDigestPlayFrom_ProgressChanged;
				FDigestPlayTo.ProgressChanged += FDigestPlayTo_ProgressChanged;
				FDigestPlayPeriod.ProgressChanged += FDigestPlayPeriod_ProgressChanged;


				// FDigestItems holds the display labels and FDigestValues holds the parsed
				// periods; they are matched by index, and the period SeekBar's progress is that
				// index, so both arrays must have the same length and order.
				FDigestItems = Android.App.Application.Context.Resources.GetStringArray(Resource.Array.DigestValueArray);
				string[] lValues = Android.App.Application.Context.Resources.GetStringArray(Resource.Array.DigestViewPeriodValueArray);
				// If the list already exists, the parsed values are appended after its current
				// entries.
				if (FDigestValues == null)
				{
					FDigestValues = new List<int>();
				}
				for (int i = 0; i < lValues.Length; i++)
				{
					// int.Parse throws if any entry in the resource array is not an integer.
					FDigestValues.Add(int.Parse(lValues[i]));
				}
			}

			// Start and end are percentages restored from Global; setting Progress to a different
			// value raises ProgressChanged, whose handlers push the same values back to the
			// player.
			FDigestPlayFrom.Progress = ((Global)Application).FDigestPlayStart;
			FDigestPlayTo.Progress = ((Global)Application).FDigestPlayEnd;

			// IndexOf maps the stored period back to its position in the values list, which is
			// also the label index used below.
			FDigestPlayPeriod.Progress = FDigestValues.IndexOf(((Global)Application).FDigestPlayPeriod);

			// {0,-3} left-aligns the number in three characters: 5 gives "5  /100%" and 100 gives
			// "100/100%".
			FDigestPlayFromValue.Text = string.Format("{0,-3}/100%", FDigestPlayFrom.Progress);
			FDigestPlayToValue.Text = string.Format("{0,-3}/100%", FDigestPlayTo.Progress);
			FDigestPlayPeriodValue.Text = FDigestItems[FDigestPlayPeriod.Progress];

			//======================================================================================
			//設定画面の色設定　前景＝白の継承色
			DrawableCompat.SetTint(FDigestPlayFrom.Thumb, Global.Instance.FLMZaColor.ColorButtonOn);
			DrawableCompat.SetTint(FDigestPlayTo.Thumb, Global.Instance.FLMZaColor.ColorButtonOn);
			DrawableCompat.SetTint(FDigestPlayPeriod.Thumb, Global.Instance.FLMZaColor.ColorButtonOn);
			FDigestLine.SetBackgroundColor(Global.Instance.FLMZaColor.ColorTabIndicator);

			//従来のAPIでのボタンカラー指定
			if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
			{
				// This uses the same SDK split as the color popup: direct tint from API 23, and
				// color filters on cast drawables below that.
				DrawableCompat.SetTint(FDigestPlayFrom.ProgressDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
				DrawableCompat.SetTint(FDigestPlayTo.ProgressDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
				DrawableCompat.SetTint(FDigestPlayPeriod.ProgressDrawable, Global.Instance.FLMZaColor.ColorButtonOn);
			}
			else if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				//スクロールバーのスレッドバーとポジションポインターのカラー
				try
				{
					// One try covers all three bars, so a failed cast on the first bar leaves the
					// later bars untinted as well.
					var progressDrawable = (StateListDrawable)FDigestPlayFrom.ProgressDrawable;
					progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
					progressDrawable = (StateListDrawable)FDigestPlayTo.ProgressDrawable;
					progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
					progressDrawable = (StateListDrawable)FDigestPlayPeriod.ProgressDrawable;
					progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
				}
				catch { }
			}
			else
			{
				try
				{
					var progressDrawable = (LayerDrawable)FDigestPlayFrom.ProgressDrawable;
					progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
					progressDrawable = (LayerDrawable)FDigestPlayTo.ProgressDrawable;
					progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
					progressDrawable = (LayerDrawable)FDigestPlayPeriod.ProgressDrawable;
					progressDrawable.SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
				}
				catch { }
			}


			// Uses the same anchoring as the color popup, so this popup opens in the same place.
			FDigestSettingPopup.ShowAsDropDown(FSpeanaArea, FInfoArea.Left / 2, -FSpeanaArea.Height);
		}
		//ダイジェスト再生　再生時間変更
		private void FDigestPlayPeriod_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// e.Progress indexes both the label array and the value list; Global and the player
			// are updated on every drag step, so playback follows the change at once.
			FDigestPlayPeriodValue.Text = FDigestItems[e.Progress];
			((Global)Application).FDigestPlayPeriod = FDigestValues[e.Progress];
			((Global)Application).FLMZaPlayer.DigestPlayPeriod = ((Global)Application).FDigestPlayPeriod;
		}
		//ダイジェスト再生　開始位置変更
		private void FDigestPlayFrom_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// The player gets the new start right away, and Global keeps it so the next opening of
			// the popup restores it.
			FDigestPlayFromValue.Text = string.Format("{0,-3}/100%", FDigestPlayFrom.Progress);
			((Global)Application).FLMZaPlayer.DigestPlayStart = FDigestPlayFrom.Progress;
			((Global)Application).FDigestPlayStart = FDigestPlayFrom.Progress;
		}
		//ダイジェスト再生　終了位置変更
		private void FDigestPlayTo_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// Works like the start handler, but for the end percentage.
			FDigestPlayToValue.Text = string.Format("{0,-3}/100%", FDigestPlayTo.Progress);
			((Global)Application).FLMZaPlayer.DigestPlayEnd = FDigestPlayTo.Progress;
			((Global)Application).FDigestPlayEnd = FDigestPlayTo.Progress;
		}

		//音程・再生速度　再生速度・音程設定ポップアップ表示
		private void DispPlaybackParamsPopup(object sender, EventArgs e)
		{
			// When FEnablePlaybackParams is 0, the popup is never created or shown.
			if (Global.Instance.FEnablePlaybackParams == 0)
			{
				return;
			}
			if (FPlaybackParamsPopup == null)
			{
				//popupウィンドウの作成を行います。
				this.FPlaybackParamsPopup = new PopupWindow();
				// Unlike the other two popups, the width wraps its content instead of matching
				// FInfoArea.
				FPlaybackParamsPopup.Width = ViewGroup.LayoutParams.WrapContent;
				FPlaybackParamsPopup.Height = ViewGroup.LayoutParams.WrapContent;

				//音程・再生速度設定画面の背景色
				FPlaybackParamsPopupBackground = new ColorDrawable(Color.Argb(208, 0, 1, 17));
				FPlaybackParamsPopup.SetBackgroundDrawable(FPlaybackParamsPopupBackground);
				// The dismiss handler is attached only once, when the popup is created.
				FPlaybackParamsPopup.DismissEvent += FPlaybackParamsPopup_DismissEvent1;

				using (View ContentView = this.LayoutInflater.Inflate(Resource.Layout.PlaybackParamsSetting, null))
				{
					FPlaybackParamsPopup.ContentView = ContentView;
					FPlaybackParamsPopup.Focusable = true;
					FPlaybackParamsPopup.OutsideTouchable = true;
					FPlaybackParamsPopup.Touchable = true;

					//音程・再生速度画面の各部品を取得
					FPitchValue = ContentView.FindViewById<TextView>(Resource.Id.PlaybackPitchValue);
					FSpeedValue = ContentView.FindViewById<TextView>(Resource.Id.PlaybackSpeedValue);
					FPitchKeyUp = ContentView.FindViewById<ImageButton>(Resource.Id.PlaybackPitchUp);
					FPitchKeyDown = ContentView.FindViewById<ImageButton>(Resource.Id.PlaybackPitchDown);
					FPitchKeyReset = ContentView.FindViewById<ImageButton>(Resource.Id.PlaybackPitchReset);
					FSpeedKeyUp = ContentView.FindViewById<ImageButton>(Resource.Id.PlaybackSpeedUp);
					FSpeedKeyDown = ContentView.FindViewById<ImageButton>(Resource.Id.PlaybackSpeedDown);
					FSpeedKeyReset = ContentView.FindViewById<ImageButton>(Resource.Id.PlaybackSpeedReset);

					FPitchKeyUp.Click += FPitchKeyUp_Click;
					FPitchKeyDown.Click += FPitchKeyDown_Click;
					FPitchKeyReset.Click += FPitchKeyReset_Click;

					FSpeedKeyUp.Click += FSpeedUp_Click;
					FSpeedKeyDown.Click += FSpeedDown_Click;
					FSpeedKeyReset.Click += FSpeedReset_Click;
				}
			}

			//==========================================================
			//音程・再生速度画面を表示する
			//現在の再生速度を表示部に表示
			FPitchValue.Text = Global.Instance.FPlaybackPitch.ToString();
			// Uses the same text format as the speed shown on the main panel.
			FSpeedValue.Text = GetPanelSpeedText();

			// If the lyrics popup is showing and maximized, its flag is cleared before
			// LyricsPopupMaxMin is called, and only then is this popup shown.
			if ((this.FLyricsPopup != null) && FLyricsPopup.IsShowing && FLyricsPopupMaximize)
			{
				FLyricsPopupMaximize = false;
				LyricsPopupMaxMin();
			}
			// Placed with NoGravity at an x offset of FTabLayout.Left plus 200 and a y offset of
			// FTabLayout.Top.
			FPlaybackParamsPopup.ShowAtLocation(LMZaViewPager, GravityFlags.NoGravity, FTabLayout.Left + 200, FTabLayout.Top);
		}

		//2019/09/23追加　ポップアップ消滅時の処理
		private void FPlaybackParamsPopup_DismissEvent1(object sender, EventArgs e)
		{
			//再生ボタンエリアは必ず表示させる
			SetSystemUIVisibility();
		}

		//音程設定値をパネルに表示
		void SetPanelPitch()
		{
			// At zero pitch a neutral label is shown; it fades out only while a track with a
			// positive ID is loaded. A nonzero pitch keeps its signed label on screen with any
			// animation cleared.
			if (Global.Instance.FPlaybackPitch == 0)
			{
				FPanelPitch.Text = "$&0";
				if ((Global.Instance.FCurrentPlayData != null) && (Global.Instance.FCurrentPlayData.ID > 0))
				{
					FPanelPitch.StartAnimation(FadeOutPitch);
				}
				else
				{
					FPanelPitch.Animation = null;
				}
			}
			else if (Global.Instance.FPlaybackPitch < 0)
			{
				FPanelPitch.Text = "\"" + Global.Instance.FPlaybackPitch.ToString();
				FPanelPitch.Animation = null;
			}
			else
			{
				FPanelPitch.Text = "#+" + Global.Instance.FPlaybackPitch.ToString();
				FPanelPitch.Animation = null;
			}
		}
		//現在の音程から変更値を取得
		private float GetPitchValue()
		{
			// 2 raised to 1/12 is the ratio of one semitone, raised here to the semitone count: 12
			// gives 2.0, -12 gives 0.5 and 7 gives about 1.498.
			return (float)System.Math.Pow(System.Math.Pow(2, 0.0833333358168602), Global.Instance.FPlaybackPitch);
		}



		//現在の再生速度を表示部に表示
		private string GetPanelSpeedText()
		{
			// Speed is stored as an integer in tenths: 10 gives "x1.0" and 15 gives "x1.5".
			// ToString uses the current culture, so the decimal separator may be a comma.
			return "x" + (Global.Instance.FPlaybackSpeed / 10f).ToString("F1");
		}
		void SetPanelSpeed()
		{
			FPanelSpeed.Text = GetPanelSpeedText();
			// The label fades out only at normal speed (10) while a track with a positive ID is
			// loaded; any other speed keeps it visible.
			if ((Global.Instance.FPlaybackSpeed == 10)&& (Global.Instance.FCurrentPlayData != null) && (Global.Instance.FCurrentPlayData.ID > 0))
			{
				FPanelSpeed.StartAnimation(FadeOutSpeed);
			}
			else
			{
				FPanelSpeed.Animation = null;
			}
		}
		//「再生速度」リセット
		private void FSpeedReset_Click(object sender, EventArgs e)
		{
			try
			{
				// Ten tenths matches the player speed of 1.0f that is set next.
				Global.Instance.FPlaybackSpeed = 10;
				Global.Instance.FLMZaPlayer.Speed = 1.0f;
				SetPanelSpeed();
				FSpeedValue.Text = GetPanelSpeedText();
			}
			catch
			{
			}
		}


		//「再生速度」縮小
		private void FSpeedDown_Click(object sender, EventArgs e)
		{
			try
			{
				// The value is decremented first and then clamped, so at 5 it drops to 4 and
				// returns to 5; the range 5 to 20 gives player speeds from 0.5 to 2.0.
				Global.Instance.FPlaybackSpeed -= 1;
				if (Global.Instance.FPlaybackSpeed < 5)
				{
					Global.Instance.FPlaybackSpeed = 5;
				}
				// Dividing by 10f is float division, so 13 becomes 1.3 and not 1.
				Global.Instance.FLMZaPlayer.Speed = Global.Instance.FPlaybackSpeed / 10f;
				SetPanelSpeed();
				FSpeedValue.Text = GetPanelSpeedText();
			}
			catch
			{
			}
		}
		//「再生速度」拡大
		private void FSpeedUp_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FPlaybackSpeed += 1;
				if (Global.Instance.FPlaybackSpeed > 20)
				{
					Global.Instance.FPlaybackSpeed = 20;
				}
				// The upper clamp of 20 limits the player speed to 2.0.
				Global.Instance.FLMZaPlayer.Speed = Global.Instance.FPlaybackSpeed / 10f;
				SetPanelSpeed();
				FSpeedValue.Text = GetPanelSpeedText();
			}
			catch
			{
			}
		}
		//「音程」リセット
		private void FPitchKeyReset_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FPlaybackPitch = 0;
				// A pitch of 0 gives a ratio of exactly 1.0, the original key.
				Global.Instance.FLMZaPlayer.Pitch = GetPitchValue();
				SetPanelPitch();
				FPitchValue.Text = Global.Instance.FPlaybackPitch.ToString();
			}
			catch
			{
			}
		}
		//「音程」ダウン
		private void FPitchKeyDown_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FPlaybackPitch -= 1;
				// The clamp keeps the pitch between -12 and 12 semitones, so the ratio stays
				// between 0.5 and 2.0.
				if (Global.Instance.FPlaybackPitch < -12)
				{
					Global.Instance.FPlaybackPitch = -12;
				}
				Global.Instance.FLMZaPlayer.Pitch = GetPitchValue();
				SetPanelPitch();
				FPitchValue.Text = Global.Instance.FPlaybackPitch.ToString();
			}
			catch
			{
			}
		}
		//「音程」アップ
		private void FPitchKeyUp_Click(object sender, EventArgs e)
		{
			try
			{
				Global.Instance.FPlaybackPitch += 1;
				if (Global.Instance.FPlaybackPitch > 12)
				{
					Global.Instance.FPlaybackPitch = 12;
				}
				// GetPitchValue reads the updated FPlaybackPitch, so it must run after the clamp.
				Global.Instance.FLMZaPlayer.Pitch = GetPitchValue();
				SetPanelPitch();
				FPitchValue.Text = Global.Instance.FPlaybackPitch.ToString();
			}
			catch
			{
			}
		}

		//再生速度操作　スクロール操作後
		private void FPanelSpeedSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			try
			{
				// Unlike the step buttons, this handler sets the player speed directly and stores
				// nothing in Global.FPlaybackSpeed.
				int Value = e.SeekBar.Progress;
				// Progress 49 gives 1.0 and each step adds 0.02: progress 0 gives 0.02 and 99
				// gives 2.0.
				float v = 1 + (Value - 49) * 0.02f;
				// Values below 1.0 are labeled with "-" and the rest with "+", followed by the raw
				// ratio, for example "Speed:-0.9".
				Global.Instance.FLMZaPlayer.Speed = v;
				//再生速度
				FPanelSpeed.Text = "Speed:" + ((v < 1.0) ? "-" : "+") + v.ToString();
			}
			catch
			{
			}
		}
		//音程操作　スクロール操作後
		private void FPanelPitchSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			try
			{
				int Value = e.SeekBar.Progress;
				// Progress 24 gives 1.0 and each step adds 0.01: progress 0 gives 0.76 and 48
				// gives 1.24. The ratio goes straight to the player without GetPitchValue or
				// FPlaybackPitch.
				float v = 1 + (Value - 24) * 0.01f;
				Global.Instance.FLMZaPlayer.Pitch = v;
				//音程
				FPanelPitch.Text = "Pitch:" + ((v < 1.0) ? "-" : "+") + v.ToString();
			}
			catch
			{
			}
		}


	}
}
