/*
 * Applies the selected color pattern to the main screen, the equalizer panel and their buttons,
 * and runs the in-app equalizer, which has a spinner of entries, one seek bar per band and a file
 * of user-saved band settings. The entries live in Global.Instance.FEQDataList in a fixed order:
 * index 0 is none, indices 1 to FNumberOfPresets are the device presets, FNumberOfPresets + 1 is
 * custom, and later indices are user entries loaded from UserEQData. Band levels pass between the
 * Android Equalizer in Global.Instance.FEQ and the seek bars, and each change is stored as a
 * comma-separated string built by MakeEQValues. It also builds and fills the track information
 * popup, reading artist fields from MediaStore when the track has a MediaStore ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Timers;
using Android;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.Runtime;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Hardware;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Renderscripts;
using Android.Views;
using Android.Widget;
using Google.Android.Vending.Licensing;
using LMZa;

using Java.IO;
using Java.Util.Zip;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V4.View;
using Android.Support.V4.Content.Res;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.Widget;
using Android.Support.V7.Preference;

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection, ColorSettingDialog.IOnColorPatternChangedListener,
        ViewPager.IOnPageChangeListener,
        Android.Views.View.IOnSystemUiVisibilityChangeListener
        , ILicenseCheckerCallback
    {
        // ============================ カラー設定 ==========================
        private void ChangeEQPopupColor()
        {
            // Recolors the equalizer panel from the pattern that ChangeColor has just stored in
            // Global.Instance.FLMZaColor; while the panel is hidden nothing is done, so a hidden
            // panel keeps its old colors until this runs while it is showing.
            LMZaColor.ClassColorPatternSet NewPattern = Global.Instance.FLMZaColor;
            if (FEqualizerIsShowing)
            {
                // The pattern's preference string works as a cache key: FEQCurrentColor holds the
                // string last applied here, so a second call with the same pattern returns at
                // once.
                string wNewPatternString = LMZaColor.GetPreferenceString(NewPattern);
                if (wNewPatternString == FEQCurrentColor)
                {
                    return; // 同じ色なら再設定しない
                }
                else
                {
                    FEQCurrentColor = wNewPatternString;
                }
                FEqualizerLayoutBackground.Color = NewPattern.ColorSelectorBack;
                // From Android N on, the three buttons share the single FButtonBKDrawrable that
                // ChangeColor recolors before calling here; older versions get their background
                // from SetButtonBK4LolipopKitkat instead.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
                {
                    FEQAddNew.Background = FButtonBKDrawrable;
                    FEQRename.Background = FButtonBKDrawrable;
                    FEQDelete.Background = FButtonBKDrawrable;
                    // Turning Enabled off and on again changes the view's state twice, which makes
                    // Android refresh the drawable state so the state-list colors of the new
                    // background take effect at once.
                    FEQDelete.Enabled = false;
                    FEQDelete.Enabled = true;
                }
                else
                {
                    SetButtonBK4LolipopKitkat(FEQAddNew);
                    SetButtonBK4LolipopKitkat(FEQRename);
                    SetButtonBK4LolipopKitkat(FEQDelete);
                }
                SetColorFilter(FEQAddNew.Drawable, NewPattern.ColorButtonFore);
                SetColorFilter(FEQRename.Drawable, NewPattern.ColorButtonFore);
                SetColorFilter(FEQDelete.Drawable, NewPattern.ColorButtonFore);
                // The switch thumb is tinted with a ColorStateList that pairs the
                // LMZaColor.ButtonOnOffState states with IntButtonOnOff, so its color follows
                // those states.
                using (ColorStateList wColorStateList = new ColorStateList(LMZaColor.ButtonOnOffState, NewPattern.IntButtonOnOff))
                {
                    DrawableCompat.SetTintList(FEQSwitch.ThumbDrawable, wColorStateList);
                }
                FEQSwitch.SetTextColor(NewPattern.ColorTitleFocused);
                // BackgroundTintList is used above KitKat; on KitKat and below the spinner
                // background is cast to StateListDrawable and color-filtered, which requires the
                // background to be of that type.
                if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.Kitkat)
                {
                    using (ColorStateList wColorStateList = new ColorStateList(LMZaColor.ButtonState, new int[] { (int)NewPattern.ColorButtonFore, (int)NewPattern.ColorButtonPressed }))
                    {
                        FEQSpinner.BackgroundTintList = wColorStateList;
                    }
                }
                else
                {
                    ((StateListDrawable)FEQSpinner.Background).SetColorFilter(NewPattern.ColorButtonFore, PorterDuff.Mode.SrcIn);
                }
                FEQSpinner.Invalidate();
                FEQPopupTitle.SetTextColor(NewPattern.ColorTitleFocused);
                // FSeekBars, FSeekResets, FSeekValues and FSeekBands are parallel arrays indexed
                // by band, so each of the others must be at least as long as FSeekBars.
                for (short wi = 0; wi < FSeekBars.Length; wi++)
                {
                    SeekBar wSeekBar = FSeekBars[wi];
                    // Each bar gets its own thumb, 30 dp wide and 15 dp tall on devices at least
                    // 800 dp high, 13 dp tall otherwise.
                    using (GradientDrawable wGradientDrawable = new GradientDrawable(GradientDrawable.Orientation.BottomTop, NewPattern.IntSeekBarThumb))
                    {
                        if (Global.Instance.DeviceHeightDP >= 800)
                        {
                            wGradientDrawable.SetSize(Common.Dp2Px(30, Android.App.Application.Context), Common.Dp2Px(15, Android.App.Application.Context));
                        }
                        else
                        {
                            wGradientDrawable.SetSize(Common.Dp2Px(30, Android.App.Application.Context), Common.Dp2Px(13, Android.App.Application.Context));
                        }
                        wSeekBar.SetThumb(wGradientDrawable);
                    }
                    // The 5 dp offset is set after SetThumb, because SetThumb recalculates the
                    // thumb offset from the new thumb's width.
                    wSeekBar.ThumbOffset = Common.Dp2Px(5, Android.App.Application.Context);
                    SetSeekBarProgressColor(wSeekBar, NewPattern);
                    if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
                    {
                        FSeekResets[wi].Background = FButtonBKDrawrable;
                    }
                    else
                    {
                        SetButtonBK4LolipopKitkat(FSeekResets[wi]);
                    }
                    // Same Enabled toggle as for the top buttons, so each band's reset button
                    // shows its new background at once.
                    FSeekResets[wi].Enabled = false;
                    FSeekResets[wi].Enabled = true;
                    SetColorFilter(FSeekResets[wi].Drawable, NewPattern.ColorButtonFore);
                    FSeekValues[wi].SetTextColor(NewPattern.ColorTitle);
                    FSeekBands[wi].SetTextColor(NewPattern.ColorTitle);
                }
            }
        }
        // 配色パターン（プリファレンス文字列）をメイン画面に適用する
        private void ChangeColor(string APattern)
        {
            // Parses APattern into a pattern set; a string that fails with FormatException falls
            // back to the first entry of LMZaColorSetting, so a damaged preference still yields a
            // usable pattern.
            LMZaColor.ClassColorPatternSet wPattern;
            try
            {
                wPattern = LMZaColor.GetClassColorPatternSet(APattern);
            }
            catch (FormatException)
            {
                wPattern = LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[0]);
            }
            // Stored globally before anything else, since ChangeEQPopupColor at the end reads the
            // pattern from Global.Instance.FLMZaColor rather than from this method.
            Global.Instance.FLMZaColor = wPattern;
            FChangePanelFlag = false;

            // 文字の影とスペアナの設定は配色パターンごと
            if (Global.Instance.FLMZaPanelSetting != null)
            {
                // Text shadow and spectrum analyzer settings are looked up by the pattern's
                // PatternID, with separate portrait and landscape values; when no panel setting
                // store exists, the fields keep their previous values.
                PanelSetting wSetting = Global.Instance.FLMZaPanelSetting.GetSetting(wPattern.PatternID);
                Global.Instance.FTextDropshadow = wSetting.TextDropshadow;
                FSpeanaTransparent = wSetting.SpeanaTransparent;
                FSpeanaPeakHold = wSetting.PeakHold;
                FSpeanaType = wSetting.SpeanaType;
                FSpeanaBarNumber = wSetting.SpeanaBarNumber;
                FSpeanaPeakHoldSpeed = wSetting.SpeanaPeakHoldSpeed;
                FSpeanaPeakHoldTime = wSetting.SpeanaPeakHoldTime;
                FSpeanaBarWidth = wSetting.SpeanaBarWidth;
                FSpeanaDownSpeed = wSetting.SpeanaDownSpeed;
                FSpeanaBarNumberLand = wSetting.SpeanaBarNumberLand;
                FSpeanaPeakHoldSpeedLand = wSetting.SpeanaPeakHoldSpeedLand;
                FSpeanaPeakHoldTimeLand = wSetting.SpeanaPeakHoldTimeLand;
                FSpeanaBarWidthLand = wSetting.SpeanaBarWidthLand;
                FSpeanaDownSpeedLand = wSetting.SpeanaDownSpeedLand;
            }
            // Read after the lookup above, so the new pattern's own shadow setting drives all the
            // text and icons below.
            bool wShadow = Global.Instance.FTextDropshadow;

            // パネルの背景
            using (GradientDrawable wPanelBack = new GradientDrawable(GradientDrawable.Orientation.LeftRight, wPattern.IntPanelBack))
            {
                FPanelBK1.Background = wPanelBack;
            }

            // パネルの文字
            FTitleTextColor = wPattern.ColorPanelTitle;
            FOtherTextColor = wPattern.ColorPanelFore;
            FShadowTextColor = wPattern.ColorPanelForeShadow;
            // LMZaColor.SetText takes the fore color, the shadow color and the shadow switch; the
            // title uses the title colors and every other panel label uses the fore colors.
            LMZaColor.SetText(FPanelTitle, wPattern.ColorPanelTitle, wPattern.ColorPanelTitleShadow, wShadow);
            foreach (TextView wText in new TextView[] { FPanelArtist, FPanel_Playtime, FPanel_Duration, FPanelSlash, FPanelPlayPosition,
                FPanelAttribute, FPanelPitch, FPanelSpeed, FPanelPlace, FAlarmPanelTime, FSleepTime, FDigestTime, FPanelVolumeValue,
                FPanelVolumeLabel, FPanelBattery, FPanelClock, FPlayStatus, FPlayStatusTitle, FPanelLMZaText })
            {
                LMZaColor.SetText(wText, wPattern.ColorPanelFore, wPattern.ColorPanelForeShadow, wShadow);
            }
            FPanelLMZaLine.SetBackgroundColor(wPattern.ColorPanelFore);

            // パネルのアイコン（影付きのレイヤー）
            foreach (Drawable wIcon in new Drawable[] { FPanelIconRandom, FPanelIconRepeat, FPanelIconRepeat1, FPanelIconRepeatStop,
                FPanelIconGapless, FPanelIconPartplay, FPanelIconEQ, FPanelIconEQ2, FPanelX68, FPanelLMZa, FPanelIconAlarm, FPanelIconSleep })
            {
                SetColorFilter(wIcon, wPattern.ColorPanelFore);
            }
            // Shadow icons are separate drawables layered under the normal icons; with the shadow
            // off they are filtered to transparent instead of being hidden.
            Color wIconShadow = wShadow ? wPattern.ColorPanelForeShadow : Color.Transparent;
            foreach (Drawable wIcon in new Drawable[] { FPanelIconRandomShadow, FPanelIconRepeatShadow, FPanelIconRepeat1Shadow,
                FPanelIconRepeatStopShadow, FPanelIconGaplessShadow, FPanelIconPartplayShadow, FPanelIconEQShadow, FPanelIconEQ2Shadow,
                FPanelX68Shadow, FPanelLMZaShadow, FPanelIconAlarmShadow, FPanelIconSleepShadow })
            {
                SetColorFilter(wIcon, wIconShadow);
            }

            // 音量・バッテリー
            foreach (VolumeView wVolume in new VolumeView[] { FVolumePanel, FBatteryPanel })
            {
                // Either view may be null and is then skipped; otherwise its paint and shadow
                // color are set directly and Invalidate forces a redraw.
                if (wVolume != null)
                {
                    wVolume.FVolumePaint.Color = wPattern.ColorPanelFore;
                    wVolume.FShadowColor = wPattern.ColorPanelForeShadow;
                    wVolume.Invalidate();
                }
            }

            // シークバー（EQと同じ作り）
            using (GradientDrawable wThumb = new GradientDrawable(GradientDrawable.Orientation.BottomTop, wPattern.IntSeekBarThumb))
            {
                // The main seek bar thumb is 10 by 20 dp, converted with this activity as context
                // rather than the application context used for the equalizer bars.
                wThumb.SetSize(Common.Dp2Px(10, this), Common.Dp2Px(20, this));
                FSeekBar.SetThumb(wThumb);
            }
            SetSeekBarProgressColor(FSeekBar, wPattern);

            // ボタン（背景・アイコン・ON/OFF）
            if (FButtonBKDrawrable == null)
            {
                // Created only once and recolored afterwards, so every view that holds this one
                // instance changes color together.
                FButtonBKDrawrable = new GradientDrawable();
            }
            // ButtonState is paired with ColorButton and ColorButtonPressed in that order, giving
            // one background that changes color when pressed.
            using (ColorStateList wColorStateList = new ColorStateList(LMZaColor.ButtonState, new int[] { (int)wPattern.ColorButton, (int)wPattern.ColorButtonPressed }))
            {
                FButtonBKDrawrable.SetColor(wColorStateList);
            }
            if (FButtonBKDrawrable2 == null)
            {
                FButtonBKDrawrable2 = new GradientDrawable();
            }
            // FButtonBKDrawrable2 is a plain fill in the pressed color.
            FButtonBKDrawrable2.SetColor((int)wPattern.ColorButtonPressed);
            foreach (Drawable wImage in new Drawable[] { FBtnImagePlay, FBtnImagePause, FBtnImageSpeana, FBtnImageArtWork, FBtnImageLyrics,
                FBtnImageTracking, FBtnImageTracking_Current, FBtnImageUnlocked, FBtnImageLockBase, FBtnImageLockKey, FBtnImageFloatCtrl,
                FBtnImagePartplay, FBtnImageExtra, FBtnImageSearch, FBtnImageSleep, FBtnImageAlarm, FBtnImageEQ, FBtnImageSetting,
                FBtnImageAppExit, FBtnImageReload, FBtnImagePlayList, FBtnImageHis, FBtnImageFF, FBtnImageRW, FBtnImageNext, FBtnImagePrev,
                FBtnImageUpper, FBtnImageRandom, FBtnImageColorEditor, FBtnImageMDX, FBtnImageShare, FBtnImageColor, FBtnImageRepeat,
                FBtnImageProperty, FBtnImageSelect, FBtnImagePlayListImport, FBtnImagePlayListEditName, FBtnImagePlayListExport,
                FBtnImagePlayListRoot, FBtnImagePlaylistAddNew, FBtnImageDelete })
            {
                // Entries that are still null are skipped.
                if (wImage != null)
                {
                    SetColorFilter(wImage, wPattern.ColorButtonFore);
                }
            }
            // The on and off switch images take their own colors instead of the button fore color.
            SetColorFilter(FBtnImageSwitchOn, wPattern.ColorButtonOn);
            SetColorFilter(FBtnImageSwitchOff, wPattern.ColorButtonOff);
            // The popup extra button and, when it exists, the dummy extra-area button are added so
            // they get the same background as the other buttons.
            List<ImageButton> wButtons = GetButtonList();
            wButtons.Add(FPopupExtraButton);
            if (FExtraAreaBtnDummy != null)
            {
                wButtons.Add(FExtraAreaBtnDummy);
            }
            foreach (ImageButton wButton in wButtons)
            {
                // Same version split as in ChangeEQPopupColor: the shared drawable from N on,
                // SetButtonBK4LolipopKitkat before that.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
                {
                    wButton.Background = FButtonBKDrawrable;
                }
                else
                {
                    SetButtonBK4LolipopKitkat(wButton);
                }
            }

            // ボタンの並ぶ所
            FVerticalButtonArea.SetBackgroundColor(wPattern.ColorSelectorButtonBack);
            FHorizontalButtonArea.SetBackgroundColor(wPattern.ColorSelectorButtonBack);
            FPopupButtonArea.SetBackgroundColor(wPattern.ColorSelectorButtonBack);
            if (FExtraButtonPopupBackground != null)
            {
                FExtraButtonPopupBackground.Color = wPattern.ColorSelectorButtonBack;
            }

            // セレクタ（リスト・タブ・情報欄・スペアナ）
            FViewPager.SetBackgroundColor(wPattern.ColorSelectorBack);
            // The tab layout may be absent; tab text uses ColorTabText for normal tabs and
            // ColorTitleFocused for the selected tab.
            if (FTabLayout != null)
            {
                FTabLayout.SetBackgroundColor(wPattern.ColorTab);
                FTabLayout.SetSelectedTabIndicatorColor((int)wPattern.ColorTabIndicator);
                FTabLayout.SetTabTextColors((int)wPattern.ColorTabText, (int)wPattern.ColorTitleFocused);
            }
            FInfoArea.SetBackgroundColor(wPattern.ColorInfoArea);
            FInfoArea.SetTextColor(wPattern.ColorInfoText);
            FPlaylistLine.SetBackgroundColor(wPattern.ColorSelectorDivider);
            FLeftDrawerLayout.SetBackgroundColor(wPattern.ColorSelectorBack);
            FSpeanaArea.SetBackgroundColor(wPattern.ColorLEDBack);
            FPlaylistSpace.SetBackgroundColor(wPattern.ColorSelectorBack);
            // The divider drawable is recolored before AllListviewDividerUpdate runs, and the list
            // views are refreshed only when LMZaViewPager exists.
            FListDividerGradientDrawable?.SetColor((int)wPattern.ColorSelectorDivider);
            AllListviewDividerUpdate();
            if (LMZaViewPager != null)
            {
                AllListViewUpdate();
            }

            // EQ表示中ならEQも
            ChangeEQPopupColor();
        }

        // シークバーの進み具合（左は進んだ所、右は残り）を配色パターンの色にする
        private static void SetSeekBarProgressColor(SeekBar ASeekBar, LMZaColor.ClassColorPatternSet APattern)
        {
            // Builds the progress drawable as two layers: the IntSeekBarRight gradient fills the
            // whole track, and the IntSeekBarLeft gradient on top sits in a ClipDrawable cut from
            // the left edge, so only the part up to the current progress shows the left colors.
            using (GradientDrawable wGradientDrawable = new GradientDrawable(GradientDrawable.Orientation.BottomTop, APattern.IntSeekBarLeft))
            {
                using (ClipDrawable wClipDrawable = new ClipDrawable(wGradientDrawable, Android.Views.GravityFlags.Left, ClipDrawableOrientation.Horizontal))
                {
                    using (GradientDrawable wDrawable2 = new GradientDrawable(GradientDrawable.Orientation.BottomTop, APattern.IntSeekBarRight))
                    {
                        using (LayerDrawable wLayerDrawable = new LayerDrawable(new Drawable[] { wDrawable2, wClipDrawable }))
                        {
                            ASeekBar.ProgressDrawable = wLayerDrawable;
                            // SeekBar ignores an assignment equal to its current progress, so it
                            // is set to 0 and back; with progress 40 it goes 40, 0, 40, which
                            // gives the new ClipDrawable the right level.
                            int wPrg = ASeekBar.Progress;
                            ASeekBar.Progress = 0;
                            ASeekBar.Progress = wPrg;
                        }
                    }
                }
            }
        }

        // 配色パターンの選択ダイアログ（選んだ結果は OnColorPatternChange に来る）
        private void DispColorSettingDialog()
        {
            // The dialog instance is kept in Global.Instance and reused, being created only on
            // first use.
            ColorSettingDialog wDialog = Global.Instance.FColorSettingDialog;
            if (wDialog == null)
            {
                wDialog = new ColorSettingDialog();
                Global.Instance.FColorSettingDialog = wDialog;
            }
            using (Bundle wArgs = new Bundle())
            {
                // The current pattern string is passed under the key "ColorSetting", and
                // DisplayButton is cleared before Show.
                wArgs.PutString("ColorSetting", Global.Instance.FColorPattern);
                wDialog.Arguments = wArgs;
                wDialog.DisplayButton = false;
                wDialog.Show(SupportFragmentManager, "ColorSettingDialog");
            }
        }

        // ColorSettingDialog で選ばれた配色パターンを反映する（キャンセルでは空文字）
        public void OnColorPatternChange(string APattern)
        {
            // A null or empty string leaves both the applied colors and the stored pattern
            // untouched.
            if (string.IsNullOrEmpty(APattern))
            {
                return;
            }
            // The raw string is saved before ChangeColor runs; ChangeColor stores the parsed set,
            // which is the fallback pattern if the string does not parse.
            Global.Instance.FColorPattern = APattern;
            ChangeColor(APattern);
            try
            {
                // Any exception from SpeanaChange is swallowed, so the colors already applied stay
                // in place.
                SpeanaChange();
            }
            catch
            {
            }
        }
        // ============================ LMZaイベント ==========================
        private void FEQSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Spinner positions follow the FEQDataList layout; with 5 presets, position 0 is none,
            // 1 to 5 are presets, 6 is custom and 7 is the first user entry.
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            short wNumberOfPresets = Global.Instance.FNumberOfPresets;
            List<EQData> wEQDataList = Global.Instance.FEQDataList;
            // Selections raised while FEQPopupInitializing is set are ignored, so filling the
            // spinner does not change the stored preset.
            if (FEQPopupInitializing == true)
                return; // 初期化中
            // The new index is stored before SetEqualizer is called, so it is in place when the
            // service applies the equalizer.
            Global.Instance.FCurrentEQPreset = (short)e.Position;
            if (e.Position == wNumberOfPresets + 1)    // カスタム
            {
                // Choosing custom copies that entry's saved levels into FCustomEQValues, and only
                // Add New is offered.
                Global.Instance.FCustomEQValues = wEQDataList[e.Position].Data;
                FEQAddNew.Visibility = ViewStates.Visible;
                FEQRename.Visibility = ViewStates.Gone;
                FEQDelete.Visibility = ViewStates.Gone;
            }
            else if (e.Position == 0)  // なし
            {
                FEQAddNew.Visibility = ViewStates.Gone;
                FEQRename.Visibility = ViewStates.Gone;
                FEQDelete.Visibility = ViewStates.Gone;
            }
            else if (e.Position > wNumberOfPresets + 1)    // ユーザー設定
            {
                // A user entry also becomes FCustomEQValues, and Rename and Delete are offered
                // instead of Add New.
                Global.Instance.FCustomEQValues = wEQDataList[e.Position].Data;
                FEQAddNew.Visibility = ViewStates.Gone;
                FEQRename.Visibility = ViewStates.Visible;
                FEQDelete.Visibility = ViewStates.Visible;
            }
            else                                        // プリセット
            {
                FEQAddNew.Visibility = ViewStates.Gone;
                FEQRename.Visibility = ViewStates.Gone;
                FEQDelete.Visibility = ViewStates.Gone;
                // For a preset, the entry's data is overwritten with the band levels the Equalizer
                // holds at this moment, before SetEqualizer runs.
                wEQDataList[e.Position].Data = MakeEQValues();
            }
            // Apply first, then read the levels back into the seek bars, then UpdateIndividualEQ.
            SetEqualizer();
            UpdateAllSeekBars();
            UpdateIndividualEQ();
        }
        // シークバーの表示を対応させる
        private void UpdateAllSeekBars()
        {
            // Maps each band level onto 0 to EQ_SEEKBAR_MAX by adding the absolute lower limit and
            // scaling by the full range; with limits of -1500 and 1500, level 0 gives (0 + 1500) *
            // 100 / 3000 = 50.
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            short wNumberOfBands = wEQ.NumberOfBands;
            short wLowerEQBand = wEQ.GetBandLevelRange()[0];
            int wRange = wEQ.GetBandLevelRange()[1] + Math.Abs(wLowerEQBand);
            // Loops over the Equalizer's band count, so FSeekBars needs at least that many bars; a
            // changed Progress raises ProgressChanged with FromUser false, which only refreshes
            // the value label.
            for (int i = 0; i < wNumberOfBands; i++)
            {
                SeekBar wSeekBar = FSeekBars[i];
                var wProgress = (wEQ.GetBandLevel((short)i) + Math.Abs(wLowerEQBand)) * EQ_SEEKBAR_MAX / wRange;
                wSeekBar.Progress = wProgress;
            }
        }
        /// <summary>
        /// Hides the equalizer panel and shows the ViewPager again; does nothing before the panel
        /// exists or after DisposeEQPopupResouces has cleared it.
        /// </summary>
        private void DismissEqualizer()
        {
            if (FEqulizerPopupArea != null)
            {
                FEqulizerPopupArea.Visibility = ViewStates.Gone;
                FViewPager.Visibility = ViewStates.Visible;
                FEqualizerIsShowing = false;
            }
        }
        /// <summary>
        /// Detaches handlers, then disposes the equalizer panel's views and clears their fields;
        /// each Dispose is wrapped so one failure does not stop the rest, and because
        /// FEqulizerPopupArea ends up null, a second call returns at once.
        /// </summary>
        private void DisposeEQPopupResouces()
        {
            if (FEqulizerPopupArea == null)
                return;
            // Handlers are removed before each view is disposed, so released views no longer call
            // back into this activity.
            FEQAddNew.Click -= FEQAddNew_Click;
            FEQSwitch.CheckedChange -= FEQSwitch_CheckedChange;
            try
            {
                FEQSwitch.Dispose();
                FEQSwitch = null;
            }
            catch { }
            FEQSpinner.ItemSelected -= FEQSpinner_ItemSelected;
            // The adapter is detached from the spinner first and then disposed by the using block.
            using (ISpinnerAdapter wAdapter = FEQSpinner.Adapter)
            {
                FEQSpinner.Adapter = null;
            }
            try
            {
                FEQAddNew.Dispose();
                FEQAddNew = null;
            }
            catch { }
            try
            {
                FEQSpinner.Dispose();
                FEQSpinner = null;
            }
            catch { }
            FEQRename.Click -= FEQRename_Click;
            try
            {
                FEQRename.Dispose();
                FEQRename = null;
            }
            catch { }
            // Per band, the seek bar's handler is removed, then the bar and its value label are
            // disposed.
            for (int wi = 0; wi < FSeekBars.Length; wi++)
            {
                FSeekBars[wi].ProgressChanged -= EQSeekbar_ProgressChanged;
                try
                {
                    FSeekBars[wi].Dispose();
                    FSeekBars[wi] = null;
                }
                catch { }
                try
                {
                    FSeekValues[wi].Dispose();
                    FSeekValues[wi] = null;
                }
                catch { }
            }
            try
            {
                FEqualizerLayoutView.Dispose();
                FEqualizerLayoutView = null;
            }
            catch { }
            try
            {
                FEqulizerPopupArea.Dispose();
                FEqulizerPopupArea = null;
            }
            catch { }
        }
        // ============================ EQ画面ボタン ==========================
        private void EQBtnReset_Click(object sender, EventArgs e)
        {
            // Resets one band, taken from the clicked button's Tag, to level 0; nothing happens
            // when the spinner is on position 0, none.
            int wSelectedItemPosition = FEQSpinner.SelectedItemPosition;
            if (wSelectedItemPosition == 0) return;
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            short wNumberOfPresets = Global.Instance.FNumberOfPresets;
            // For a preset the levels no longer match it, so the selection moves to the custom
            // entry, whose data is rewritten from the Equalizer.
            if (wSelectedItemPosition <= wNumberOfPresets)  // プリセット
            {
                int wBand = (int)((sender as ImageButton).Tag);
                wEQ.SetBandLevel((short)wBand, 0);
                UpdateCustomEQValues();
                Global.Instance.FCurrentEQPreset = (short)(wNumberOfPresets + 1);
                FEQSpinner.SetSelection(Global.Instance.FCurrentEQPreset);
                UpdateAllSeekBars();
            }
            else
            {
                int wBand = (int)((sender as ImageButton).Tag);
                wEQ.SetBandLevel((short)wBand, 0);
                // On custom, the custom entry is rewritten; on a user entry, that entry is
                // rewritten and FEQNeedSave is set so SaveUserEQ writes the file.
                if (wSelectedItemPosition == wNumberOfPresets + 1)  // カスタム
                {
                    UpdateCustomEQValues();
                }
                else
                {
                    Global.Instance.FEQDataList[FEQSpinner.SelectedItemPosition].Data = MakeEQValues();
                    Global.Instance.FCurrentEQPreset = (short)FEQSpinner.SelectedItemPosition;
                    Global.Instance.FEQNeedSave = true;
                }
                UpdateAllSeekBars();
            }
            UpdateIndividualEQ();
        }
        // ============================ シークバー ==========================
        private void EQSeekbar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            short wBandLevel;
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            List<EQData> wEQDataList = Global.Instance.FEQDataList;
            short wNumberOfPresets = Global.Instance.FNumberOfPresets;

            // The bar's Tag holds its band index.
            int wBand = (int)e.SeekBar.Tag;
            // Changes made by code, as in UpdateAllSeekBars, only refresh the label from the
            // Equalizer; levels are in millibels, so 300 is shown as "3db".
            if (e.FromUser == false)
            {
                wBandLevel = wEQ.GetBandLevel((short)wBand);
                FSeekValues[wBand].Text = ((float)wBandLevel / 100).ToString() + "db";
                return;
            }
            short wUpperEQBand = wEQ.GetBandLevelRange()[1];
            short wLowerEQBand = wEQ.GetBandLevelRange()[0];
            int wRange = wUpperEQBand + Math.Abs(wLowerEQBand);
            // Turns progress back into a level: progress * range / EQ_SEEKBAR_MAX minus the upper
            // limit; with limits -1500 and 1500, progress 50 gives 50 * 3000 / 100 - 1500 = 0, and
            // progress 100 gives 1500.
            int wProgress = (e.Progress * wRange / EQ_SEEKBAR_MAX) - wUpperEQBand;
            wBandLevel = (short)wProgress;
            // Positions up to and including custom, that is none, the presets and custom, switch
            // to the custom entry before the band is set; only a user entry is edited in place and
            // marked for saving.
            if (FEQSpinner.SelectedItemPosition <= wNumberOfPresets + 1) // プリセットを選択している場合はカスタムにする。
            {
                Global.Instance.FCurrentEQPreset = (short)(wNumberOfPresets + 1);
                FEQSpinner.SetSelection(Global.Instance.FCurrentEQPreset);
                wEQ.SetBandLevel((short)wBand, wBandLevel);
                UpdateCustomEQValues();
            }
            else
            {
                wEQ.SetBandLevel((short)wBand, wBandLevel);
                wEQDataList[FEQSpinner.SelectedItemPosition].Data = MakeEQValues();
                Global.Instance.FCurrentEQPreset = (short)FEQSpinner.SelectedItemPosition;
                Global.Instance.FEQNeedSave = true;
            }
            UpdateIndividualEQ();
            // The label is read back from the Equalizer rather than taken from wProgress, so it
            // shows the level the Equalizer actually holds.
            wBandLevel = wEQ.GetBandLevel((short)wBand);
            FSeekValues[wBand].Text = ((float)wBandLevel / 100).ToString() + "db";
        }
        // カスタム値を更新
        private void UpdateCustomEQValues()
        {
            // Captures the current levels and writes the same string to FCustomEQValues and to the
            // custom entry at FNumberOfPresets + 1, so FEQDataList must already be built.
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            List<EQData> wEQDataList = Global.Instance.FEQDataList;
            Global.Instance.FCustomEQValues = MakeEQValues();
            wEQDataList[Global.Instance.FNumberOfPresets + 1].Data = Global.Instance.FCustomEQValues;
        }
        private string MakeEQValues()
        {
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            // Joins each band level in millibels with commas, for example "300,0,0,-150,600" for
            // five bands; with no bands the result stays an empty string.
            string result = "";
            for (short wi = 0; wi < wEQ.NumberOfBands; wi++)
            {
                if (wi == 0)
                {
                    result = wEQ.GetBandLevel(wi).ToString();
                }
                else
                {
                    result = result + "," + wEQ.GetBandLevel(wi).ToString();
                }
            }
            return result;
        }
        private void AudioEffectInitialize(bool StartUpInit = false)
        {
            // The entry list is built only once, when it is still null and an Equalizer exists;
            // later calls go straight to the service part.
            if (Global.Instance.FEQDataList == null && Global.Instance.FEQ != null)
            {
                // 初回初期化
                Global.Instance.FEQDataList = new List<EQData>();
                // Entries are added in the fixed order none, presets, custom, user entries, which
                // the spinner handling and the index arithmetic elsewhere rely on.
                Global.Instance.FNumberOfPresets = Global.Instance.FEQ.NumberOfPresets;
                // step1 なし追加
                EQData wEQData = new EQData();
                wEQData.Name = GetString(Resource.String.NoListning);
                Global.Instance.FEQDataList.Add(wEQData);
                // step2 プリセット追加
                for (short wi = 0; wi < Global.Instance.FNumberOfPresets; wi++)
                {
                    wEQData = new EQData();
                    wEQData.Name = Global.Instance.FEQ.GetPresetName(wi);
                    Global.Instance.FEQDataList.Add(wEQData);
                }
                // step3 カスタム追加
                wEQData = new EQData();
                wEQData.Name = GetString(Resource.String.CustomEqAction);
                // The custom entry starts with whatever FCustomEQValues already holds.
                wEQData.Data = Global.Instance.FCustomEQValues;
                Global.Instance.FEQDataList.Add(wEQData);
                // step4 ユーザー設定追加
                LoadUserEQ();
            }
            // Without a running player service nothing is applied.
            LMZaMediaPlayerService wService = ((Global)Application).FLMZaPlayer;
            if (wService == null) return; // サービス開始してたら処理
            // At startup the service is put into the stored mode, either the OS audio effect or
            // the app's own equalizer.
            if (StartUpInit)
            {
                if (Global.Instance.FEnableOSAudioEffect)
                {
                    wService.EnableOSAudioEffect();
                }
                else
                {
                    wService.SetEqualizer();
                }
            }
            else
            { // モード変更時
                // On a mode change, work is done only when the stored setting differs from the
                // service's current state.
                if (((Global)Application).FEnableOSAudioEffect != wService.OSAudioEffectEnabled)
                {
                    if (((Global)Application).FEnableOSAudioEffect == false)
                    {
                        wService.EQ.SetEnabled(false); wService.EQ.SetEnabled(true); // OSアンプがONになるのを防ぐため。
                    }
                    if (((Global)Application).FEnableOSAudioEffect)
                    { // OSアンプを有効にする
                        DismissEqualizer();
                        // The selected preset is saved and FCurrentEQPreset set to 0, none, while
                        // the OS effect is enabled and SetEqualizer runs, then restored, so the
                        // stored selection is unchanged afterwards.
                        short wFCurrentEQPreset = Global.Instance.FCurrentEQPreset;
                        Global.Instance.FCurrentEQPreset = 0;
                        wService.EnableOSAudioEffect();
                        wService.SetEqualizer();
                        Global.Instance.FCurrentEQPreset = wFCurrentEQPreset;
                    }
                    else
                    { // OSアンプを無効にする
                        wService.DisableOSAudioEffext();
                        wService.SetEqualizer();
                        wService.SetEqualizer2();
                    }
                }
            }
        }
        // ============================ 非共通・初期化その他 ==========================
        private void SaveUserEQ()
        {
            // Writes only when FEQNeedSave is set, and clears the flag before the attempt, so a
            // failed write is not tried again until a later change sets the flag.
            if (Global.Instance.FEQNeedSave == false)
                return;
            Global.Instance.FEQNeedSave = false;
            // The file is UserEQData in the Personal folder, with one line per user entry.
            string wFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/UserEQData";
            try
            {
                List<EQData> wDataList = Global.Instance.FEQDataList;
                List<string> wLines = new List<string>();
                // ユーザー設定
                for (int wi = Global.Instance.FNumberOfPresets + 2; wi < wDataList.Count; wi++)
                {
                    // User entries start at index FNumberOfPresets + 2; each line is name|data,
                    // with any | in the name turned into a space so the line always splits
                    // cleanly: "Rock|Live" with data "300,0" becomes "Rock Live|300,0".
                    EQData wData = wDataList[wi];
                    wLines.Add(wData.Name.Replace("|", " ") + "|" + wData.Data);
                }
                // With no user entries left the file is deleted instead of being written empty;
                // any IO exception is swallowed.
                if (wLines.Count > 0)
                {
                    System.IO.File.WriteAllLines(wFilePath, wLines);
                }
                else
                {
                    if (System.IO.File.Exists(wFilePath))
                    {
                        System.IO.File.Delete(wFilePath);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Appends one entry per line of UserEQData to FEQDataList, so it must run after the custom
        /// entry has been added.
        /// </summary>
        private void LoadUserEQ()
        {
            string wFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/UserEQData";
            try
            {
                if (System.IO.File.Exists(wFilePath) == false) return;
                string[] wAllText = System.IO.File.ReadAllLines(wFilePath);
                foreach (string wItem in wAllText)
                {
                    // Field 0 is the name and field 1 the data; a line without | throws on index
                    // 1, and the catch ends loading with the entries read so far kept.
                    string[] wSplitData = wItem.Split('|');
                    EQData wEQData = new EQData();
                    wEQData.Name = wSplitData[0];
                    wEQData.Data = wSplitData[1];
                    Global.Instance.FEQDataList.Add(wEQData);
                }
            }
            catch { }
        }
        // EqualizerDialog から (true: 低音控えめ, false: カスタム) どちらもカスタム値として設定する
        public void EqualizerSetFromEQDialog(bool ALessBass)
        {
            // Without an Equalizer nothing is changed.
            Android.Media.Audiofx.Equalizer wEQ = Global.Instance.FEQ;
            if (wEQ == null)
                return;
            if (ALessBass)
            {
                // 250Hz未満の帯域を下限の半分まで下げる
                short wLowerEQBand = wEQ.GetBandLevelRange()[0];
                for (short wi = 0; wi < wEQ.NumberOfBands; wi++)
                {
                    // GetCenterFreq returns milliHertz, so dividing by 1000 gives Hz; bands
                    // centred below 250 Hz drop to half the lower limit, for example -750
                    // millibels with a limit of -1500, and all others go to 0.
                    if (wEQ.GetCenterFreq(wi) / 1000 < 250)
                        wEQ.SetBandLevel(wi, (short)(wLowerEQBand / 2));
                    else
                        wEQ.SetBandLevel(wi, 0);
                }
            }
            else if (!string.IsNullOrEmpty(Global.Instance.FCustomEQValues))
            {
                // Values are applied in band order up to the shorter of the band count and the
                // value count; a value that does not parse as a short leaves that band as it was.
                string[] wValues = Global.Instance.FCustomEQValues.Split(',');
                for (short wi = 0; wi < wEQ.NumberOfBands && wi < wValues.Length; wi++)
                {
                    short wLevel;
                    if (short.TryParse(wValues[wi], out wLevel))
                        wEQ.SetBandLevel(wi, wLevel);
                }
            }
            // With the entry list built, the custom entry is updated as well; otherwise only
            // FCustomEQValues is set.
            if (Global.Instance.FEQDataList != null)
                UpdateCustomEQValues();
            else
                Global.Instance.FCustomEQValues = MakeEQValues();
            // Selects the custom position, NumberOfPresets + 1, then applies the Equalizer through
            // the service.
            Global.Instance.FCurrentEQPreset = (short)(wEQ.NumberOfPresets + 1);
            SetEqualizer();
        }
        private void SetEqualizer()
        {
            // Does nothing until the player service is connected.
            if (Global.Instance.FLMZaPlayer == null) return;
            Global.Instance.FLMZaPlayer.SetEqualizer();
        }
        // ============================ データ情報 ==========================
        // データ情報
        private void FBtnEvaluateHidden_Click(object sender, EventArgs e)
        {
            DispProperty();
        }
        private void DispProperty()
        {
            try
            {
                // Shows nothing when no track is loaded; exceptions raised while building the
                // popup are swallowed.
                if (Global.Instance.FLMZaPlayer == null || Global.Instance.FLMZaPlayer.PlayData == null)
                {
                    return; //曲を再生していない
                }
                DispMusicProperty(Global.Instance.FLMZaPlayer.PlayData);
            }
            catch { }
        }
        private void DispMusicProperty(MusicData AData)
        {
            // FEvalData holds the shown track for the title and path click handlers.
            FEvalData = AData;
            // 途中でAguaInfoViewの再作成は行わないように。
            if (FEvaluatePopup == null)
            {
                // The popup, its views and their click handlers are created only once; later calls
                // only refill the fields, so handlers are never attached twice.
                FEvaluatePopup = new Android.Widget.PopupWindow();
                FEvaluatePopup.Width = WindowManagerLayoutParams.WrapContent;
                FEvaluatePopup.Height = WindowManagerLayoutParams.WrapContent;
                FEvaluatePopupBackground = new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Argb(0xE0, 0, 0x01, 0x11));
                FEvaluatePopup.SetBackgroundDrawable(FEvaluatePopupBackground);
                using (View wContentView = this.LayoutInflater.Inflate(Resource.Layout.AguaInfo, null))
                {
                    FEvaluatePopup.ContentView = wContentView;
                    // Focusable together with OutsideTouchable lets a touch outside close the
                    // popup, which raises DismissEvent.
                    FEvaluatePopup.Focusable = true;
                    FEvaluatePopup.OutsideTouchable = true;
                    FEvaluatePopup.Touchable = true;
                    FEvaluatePopup.DismissEvent += FEvaluatePopup_DismissEvent;
                    FViewStar1 = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_star1);
                    FViewStar2 = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_star2);
                    FViewStar3 = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_star3);
                    FViewStar4 = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_star4);
                    FViewStar5 = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_star5);
                    FViewStar1.Click += FViewStar1_Click;
                    FViewStar2.Click += FViewStar2_Click;
                    FViewStar3.Click += FViewStar3_Click;
                    FViewStar4.Click += FViewStar4_Click;
                    FViewStar5.Click += FViewStar5_Click;
                    Eval_Title = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_title);
                    Eval_Artist = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_artist);
                    Eval_Album = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_album);
                    Eval_Genre = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_genre);
                    Eval_AlbumArtist = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_albumartist);
                    Eval_Composer = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_composer);
                    Eval_Filename = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_filename);
                    Eval_Filesize = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_filesize);
                    Eval_Playtimes = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_playtimes);
                    Eval_Score = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_score);
                    Eval_Filepath = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_filepath);
                    Eval_Title_ColName = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_title_colname);
                    Eval_Artist_ColName = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_artist_colname);
                    Eval_Album_ColName = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_album_colname);
                    Eval_Genre_ColName = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_genre_colname);
                    Eval_AlbumArtist_ColName = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_albumartist_colname);
                    Eval_Filepath_ColName = wContentView.FindViewById<TextView>(Resource.Id.aguainfo_filepath_colname);
                    Eval_Title_Image = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_title_image);
                    Eval_Artist_Image = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_artist_image);
                    Eval_Album_Image = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_album_image);
                    Eval_Genre_Image = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_genre_image);
                    Eval_AlbumArtist_Image = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_albumartist_image);
                    Eval_Filepath_Image = wContentView.FindViewById<ImageView>(Resource.Id.aguainfo_filepath_image);
                    // The value, column-name and icon views of each row share one handler, so
                    // tapping any part of a row does the same thing.
                    Eval_Title.Click += Eval_Title_Click;
                    Eval_Artist.Click += Eval_Artist_Click;
                    Eval_Album.Click += Eval_Album_Click;
                    Eval_Genre.Click += Eval_Genre_Click;
                    Eval_AlbumArtist.Click += Eval_AlbumArtist_Click;
                    Eval_Filepath.Click += Eval_Filepath_Click;
                    Eval_Title_ColName.Click += Eval_Title_Click;
                    Eval_Artist_ColName.Click += Eval_Artist_Click;
                    Eval_Album_ColName.Click += Eval_Album_Click;
                    Eval_Genre_ColName.Click += Eval_Genre_Click;
                    Eval_AlbumArtist_ColName.Click += Eval_AlbumArtist_Click;
                    Eval_Filepath_ColName.Click += Eval_Filepath_Click;
                    Eval_Title_Image.Click += Eval_Title_Click;
                    Eval_Artist_Image.Click += Eval_Artist_Click;
                    Eval_Album_Image.Click += Eval_Album_Click;
                    Eval_Genre_Image.Click += Eval_Genre_Click;
                    Eval_AlbumArtist_Image.Click += Eval_AlbumArtist_Click;
                    Eval_Filepath_Image.Click += Eval_Filepath_Click;
                }
            }
            // Icons are tinted with ColorButtonOn from the current pattern on every call, so a
            // pattern change shows the next time the popup opens.
            Color wColor = Global.Instance.FLMZaColor.ColorButtonOn;
            Eval_Title_Image.SetColorFilter(wColor);
            Eval_Artist_Image.SetColorFilter(wColor);
            Eval_Album_Image.SetColorFilter(wColor);
            Eval_Title_Image.SetColorFilter(wColor);
            Eval_Genre_Image.SetColorFilter(wColor);
            Eval_AlbumArtist_Image.SetColorFilter(wColor);
            Eval_Filepath_Image.SetColorFilter(wColor);
            Eval_Title.Text = AData.Title;
            Eval_Album.Text = SetText(AData.Album);
            // Album and genre icons are hidden when the value is empty, or when the track has a
            // negative ID and the matching MDX option is off.
            if (AData.Album == "" || (AData.ID < 0 && Global.Instance.FMDXAlbumEnable == false))
                Eval_Album_Image.Visibility = Android.Views.ViewStates.Invisible;
            else
                Eval_Album_Image.Visibility = Android.Views.ViewStates.Visible;
            Eval_Genre.Text = SetText(AData.Genre);
            if (AData.Genre == "" || (AData.ID < 0 && Global.Instance.FMDXGenreEnable == false))
                Eval_Genre_Image.Visibility = Android.Views.ViewStates.Invisible;
            else
                Eval_Genre_Image.Visibility = Android.Views.ViewStates.Visible;
            string wFilename = "";
            // Splits the path at the last slash: "/sdcard/Music/a.mp3" gives "a.mp3" and the
            // folder "/sdcard/Music/"; a path without a slash gives an empty file name and the
            // whole path as folder.
            int wPos = AData.AbsolutePath.LastIndexOf("/");
            if (wPos >= 0)
                wFilename = AData.AbsolutePath.Substring(wPos + 1);
            Eval_Filename.Text = wFilename;
            Eval_Filepath.Text = AData.AbsolutePath.Substring(0, AData.AbsolutePath.Length - wFilename.Length);
            Eval_Playtimes.Text = Global.Instance.FLMZaFavorites.GetPlaytimes(AData.ID).ToString();
            Eval_Score.Text = Global.Instance.FLMZaFavorites.GetScore(AData.ID).ToString();
            long wSize = 0;
            try
            {
                // A file whose length cannot be read leaves the size at 0.
                using (Java.IO.File wJF = new Java.IO.File(AData.AbsolutePath)) { wSize = wJF.Length(); }
            }
            catch { }
            // Integer division truncates to whole MiB: 1572864 bytes shows "1MB", and anything
            // under 1 MiB shows "0MB".
            Eval_Filesize.Text = (wSize / 1024 / 1024).ToString() + "MB";
            // メタデータ再取得
            if (AData.ID < 0)
            {
                // Tracks with a negative ID are not looked up in MediaStore; album artist gets the
                // no-metadata text and the artist comes from the MusicData.
                Eval_AlbumArtist.Text = SetText("");
                Eval_AlbumArtist_Image.Visibility = Android.Views.ViewStates.Invisible;
                Eval_Artist.Text = SetText(AData.Artist);
                if (AData.Artist == "" || (AData.ID < 0 && Global.Instance.FMDXArtistEnable == false))
                    Eval_Artist_Image.Visibility = Android.Views.ViewStates.Invisible;
                else
                    Eval_Artist_Image.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                // MediaStore tracks are looked up by _id; the three fields are cleared first, so a
                // failed or empty query leaves them blank rather than showing the previous track.
                Eval_Artist.Text = "";
                Eval_AlbumArtist.Text = "";
                Eval_Composer.Text = "";
                using (ICursor wCursor = this.ContentResolver.Query(MediaStore.Audio.Media.ExternalContentUri, null, "_id = ?", new string[] { AData.ID.ToString() }, null))
                {
                    try
                    {
                        // A null cursor or no row leaves the blank fields; any exception is
                        // swallowed, and the cursor is closed in finally.
                        if (wCursor != null)
                        {
                            int wArtist = wCursor.GetColumnIndex("artist");
                            int wComposer = wCursor.GetColumnIndex("composer");
                            int wAlbum_Artist = wCursor.GetColumnIndex("album_artist");   // アルバムアーティスト
                            if (wCursor.MoveToFirst())
                            {
                                Eval_Artist.Text = SetText(wCursor.GetString(wArtist));
                                Eval_AlbumArtist.Text = SetText(wCursor.GetString(wAlbum_Artist));
                                Eval_Composer.Text = SetText(wCursor.GetString(wComposer));
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        if (wCursor != null)
                            wCursor.Close();
                    }
                }
                // Icons are hidden only while the field is still blank, which happens when no row
                // was read.
                if (Eval_Artist.Text == "")
                    Eval_Artist_Image.Visibility = Android.Views.ViewStates.Invisible;
                else
                    Eval_Artist_Image.Visibility = Android.Views.ViewStates.Visible;
                if (Eval_AlbumArtist.Text == "")
                    Eval_AlbumArtist_Image.Visibility = Android.Views.ViewStates.Invisible;
                else
                    Eval_AlbumArtist_Image.Visibility = Android.Views.ViewStates.Visible;
            }
            // The stored star rating for this ID is shown through DispUserEval.
            byte wStar = Global.Instance.FLMZaFavorites.GetUserEval(AData.ID);
            DispUserEval(wStar);
            // A maximized lyrics popup that is showing is switched out of maximized mode before
            // the info popup opens.
            if (FLyricsPopup != null && FLyricsPopup.IsShowing == true && FLyricsPopupMaximize == true)
            {
                FLyricsPopupMaximize = false;
                LyricsPopupMaxMin();
            }
            // Anchoring below FInfoArea and shifting up by its height puts the popup's top at the
            // top of the info area.
            FEvaluatePopup.ShowAsDropDown(FInfoArea, 0, -FInfoArea.Height);

            // Substitutes the NoMetadata string for null or empty values.
            string SetText(string text)
            {
                if (text == "" || text == null)
                    return GetString(Resource.String.NoMetadata);
                return text;
            }
        }
        private void FEvaluatePopup_DismissEvent(object sender, EventArgs e)
        {
            // Reapplies the system UI visibility once the popup closes.
            SetSystemUIVisibility();
        }
        private void DismissEvaluatePopup()
        {
            // Does nothing when the popup was never created or is not showing.
            if (FEvaluatePopup == null)
                return;
            if (FEvaluatePopup.IsShowing == true)
                FEvaluatePopup.Dismiss();
        }
        private void Eval_Title_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches to the play tab, selects the shown track there and closes the equalizer
                // panel and this popup; exceptions are swallowed, so a failed jump leaves the
                // screen as it was.
                SetTab(Global.PageType.PLAY);
                SelectData(FEvalData);
                DismissEqualizer();
                DismissEvaluatePopup();
            }
            catch { }
        }
        private void Eval_Filepath_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the title click, but on the directory tab.
                SetTab(Global.PageType.DIRECTORY);
                SelectData(FEvalData);
                DismissEqualizer();
                DismissEvaluatePopup();
            }
            catch { }
        }
    }
}
