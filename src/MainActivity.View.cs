/*
 * Builds and wires the player's main screen. InitializeView creates its animations, icon drawables
 * and view references only while the fields holding them are still null. On every call it re-reads
 * the per-orientation button counts, rebuilds the vertical row, the horizontal row and the extra
 * popup from a comma-separated list of button type codes, and looks up each typed button field.
 * CreateButton and CreateExtraButtonPopup use the entries of CurrentButtonLocation in list order,
 * and GetButtonList reads the buttons back in the same order, so GetButtonIndex and
 * GetImageButtonFromIndex can map a ButtonType to its ImageButton. Shared state lives in
 * Global.Instance and in the activity fields. The remaining handlers run the extra popup, the
 * playlist drawer, reload, search and the current-track tracking button.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Google.Android.Vending.Licensing;
using HtmlAgilityPack;
using Uri = Android.Net.Uri;
#pragma warning disable 618

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection,
        ViewPager.IOnPageChangeListener,
        ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener,
        ILicenseCheckerCallback
    {
        /// <summary>
        /// Safe to call more than once. Every one-time step is guarded by a null check on a field
        /// it fills, so a later call only redoes the button-count parsing, the button rows, the
        /// visualizer height, the lock and tracking images and the colour pattern. The order
        /// matters. The drawables must exist before the first-run block hands them to views, and
        /// CreateButton must run before the typed button lookups, because GetImageButtonFromIndex
        /// reads the rows it builds. Each ButtonType looked up below must appear in the location
        /// list, otherwise GetButtonIndex gives -1 and GetImageButtonFromIndex gives null.
        /// </summary>
        private void InitializeView()
        {
            // フェードインアウトとパネル部の取得
            //画面の高さをDP単位で算出して保存
            if (Global.Instance.DeviceHeightDP == 0)
            {
                // The DisplayMetrics object is disposed at the end of the using block, after the
                // height has been copied out.
                using (DisplayMetrics displayMetrics = new DisplayMetrics())
                {
                    // GetRealMetrics reports the full physical display, including the areas the
                    // system bars cover, not only the app window.
                    WindowManager.DefaultDisplay.GetRealMetrics(displayMetrics);

                    // Picks the side that is vertical when the device is held upright: the height
                    // in portrait and the width in landscape. The stored value is therefore the
                    // same in either orientation. Example: a 1080 x 2340 px screen gives 2340 px
                    // both ways.
                    int height = Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait ? displayMetrics.HeightPixels : displayMetrics.WidthPixels;
                    // Converts pixels to dp. An int divided by a float density gives a float, so
                    // 2340 px at density 2.75 stores about 850.9 dp, not a truncated integer.
                    float dp = height / displayMetrics.Density;

                    // Heightの更新
                    Global.Instance.DeviceHeightDP = dp;
                }
            }

            // FadeIn is an alpha animation from 0 to 1 over 500 ms, built once and reused for
            // every call.
            if (FadeIn == null)
            {
                FadeIn = new AlphaAnimation(0.0f, 1.0f);
                FadeIn.Duration = 500;
            }

            // FadeOut runs from 1 to 0 over 1000 ms. FillAfter keeps the final alpha of 0 after it
            // ends, so the view stays invisible until another animation replaces it.
            if (FadeOut == null)
            {
                FadeOut = new AlphaAnimation(1.0f, 0.0f);
                FadeOut.Duration = 1000;
                FadeOut.FillAfter = true;
            }

            // StatusFadeIn is the same fade-in as FadeIn, but it waits 750 ms before starting, so
            // it ends 1250 ms after it is started.
            if (StatusFadeIn == null)
            {
                StatusFadeIn = new AlphaAnimation(0.0f, 1.0f);
                StatusFadeIn.StartOffset = 750;
                StatusFadeIn.Duration = 500;
            }

            // The play status text views, the panel clock and the blink animation are set up
            // together under one null check. After this block has run once, none of them is
            // rebuilt.
            if (FPlayStatus == null)
            {
                FPlayStatus = FindViewById<TextView>(Resource.Id.play_status);
                FPlayStatusTitle = FindViewById<TextView>(Resource.Id.play_status_title);
                // The blink animation fades in over 500 ms after a 750 ms delay. With an infinite
                // repeat count and reverse mode it then alternates between fade-out and fade-in
                // indefinitely, which gives a steady pulse until it is cleared or cancelled.
                FBlinkAnim = new AlphaAnimation(0.0f, 1.0f);
                FBlinkAnim.StartOffset = 750;
                FBlinkAnim.Duration = 500;
                FBlinkAnim.RepeatCount = Android.Views.Animations.Animation.Infinite;
                FBlinkAnim.RepeatMode = Android.Views.Animations.RepeatMode.Reverse;
                FPanelClock = FindViewById<TextView>(Resource.Id.panel_clock);
            }

            // The pitch, speed and lyrics fade-outs share one timing: the view stays visible for
            // 5000 ms, then fades over 1000 ms. It is gone 6 seconds after start, and FillAfter
            // keeps it hidden.
            if (FadeOutPitch == null)
            {
                FadeOutPitch = new AlphaAnimation(1.0f, 0.0f);
                FadeOutPitch.Duration = 1000;
                FadeOutPitch.FillAfter = true;
                FadeOutPitch.StartOffset = 5000;
            }
            if (FadeOutSpeed == null)
            {
                FadeOutSpeed = new AlphaAnimation(1.0f, 0.0f);
                FadeOutSpeed.Duration = 1000;
                FadeOutSpeed.FillAfter = true;
                FadeOutSpeed.StartOffset = 5000;
            }
            if (FLyricsFadeOut == null)
            {
                FLyricsFadeOut = new AlphaAnimation(1.0f, 0.0f);
                FLyricsFadeOut.Duration = 1000;
                FLyricsFadeOut.FillAfter = true;
                FLyricsFadeOut.StartOffset = 5000;
            }

            //コントロールボタンすべてにデザインを適用
            if (FPanelBK1== null)
            {
                if ((Build.VERSION.SdkInt) < BuildVersionCodes.Lollipop)
                {
                    // The same switch_on and switch_off drawable objects are reused as the top
                    // layer of every on/off icon pair built below.
                    FBtnImagePlay = Resources.GetDrawable(Resource.Drawable.play_2);
                    FBtnImagePause = Resources.GetDrawable(Resource.Drawable.pause_2);
                    FBtnImageSwitchOn = Resources.GetDrawable(Resource.Drawable.switch_on);
                    FBtnImageSwitchOff = Resources.GetDrawable(Resource.Drawable.switch_off);

                    FBtnImageSpeana = Resources.GetDrawable(Resource.Drawable.ic_equalizer_50);
                    // In a LayerDrawable, later array entries are drawn over earlier ones. The
                    // switch indicator is listed last, so it appears on top of the visualizer
                    // icon.
                    Drawable[] speanaLayers1 = { FBtnImageSpeana, FBtnImageSwitchOn };
                    Drawable[] speanaLayers2 = { FBtnImageSpeana, FBtnImageSwitchOff };
                    FBtnImageSpeanaOn = new LayerDrawable(speanaLayers1);
                    FBtnImageSpeanaOff = new LayerDrawable(speanaLayers2);

                    FBtnImageArtWork = Resources.GetDrawable(Resource.Drawable.ic_local_florist_48px);
                    Drawable[] artworkLayers1 = { FBtnImageArtWork, FBtnImageSwitchOn };
                    Drawable[] artworkLayers2 = { FBtnImageArtWork, FBtnImageSwitchOff };
                    FBtnImageArtWorkOn = new LayerDrawable(artworkLayers1);
                    FBtnImageArtWorkOff = new LayerDrawable(artworkLayers2);

                    FBtnImageLyrics = Resources.GetDrawable(Resource.Drawable.baseline_lyrics_48);
                    Drawable[] lyricsLayers1 = { FBtnImageLyrics, FBtnImageSwitchOn };
                    Drawable[] lyricsLayers2 = { FBtnImageLyrics, FBtnImageSwitchOff };
                    FBtnImageLyricsOn = new LayerDrawable(lyricsLayers1);
                    FBtnImageLyricsOff = new LayerDrawable(lyricsLayers2);

                    FBtnImageTracking = Resources.GetDrawable(Resource.Drawable.files_a);
                    FBtnImageTracking_Current = Resources.GetDrawable(Resource.Drawable.files_b);
                    // The tracking icon stacks three layers: the base file icon, then the
                    // current-file overlay, then the on or off switch on top.
                    Drawable[] trackingLayers1 = { FBtnImageTracking, FBtnImageTracking_Current, FBtnImageSwitchOn };
                    Drawable[] trackingLayers2 = { FBtnImageTracking, FBtnImageTracking_Current, FBtnImageSwitchOff };
                    FBtnImageTrackingOn = new LayerDrawable(trackingLayers1);
                    FBtnImageTrackingOff = new LayerDrawable(trackingLayers2);


                    FBtnImageUnlocked = Resources.GetDrawable(Resource.Drawable.ic_lock_open_50);

                    FBtnImageLockKey = Resources.GetDrawable(Resource.Drawable.key);
                    FBtnImageLockBase = Resources.GetDrawable(Resource.Drawable.lock_base);
                    // The key is listed after the lock base, so it is drawn over it to form the
                    // locked image. The unlocked state uses the single plain icon loaded just
                    // above.
                    Drawable[] lockLayers = { FBtnImageLockBase, FBtnImageLockKey };
                    FBtnImageLocked = new LayerDrawable(lockLayers);

                    FBtnImageFloatCtrl = Resources.GetDrawable(Resource.Drawable.ic_my_location_48);
                    Drawable[] floatCtrlLayers1 = { FBtnImageFloatCtrl, FBtnImageSwitchOn };
                    Drawable[] floatCtrlLayers2 = { FBtnImageFloatCtrl, FBtnImageSwitchOff };
                    FBtnImageFloatCtrlOn = new LayerDrawable(floatCtrlLayers1);
                    FBtnImageFloatCtrlOff = new LayerDrawable(floatCtrlLayers2);

                    FBtnImagePartplay = Resources.GetDrawable(Resource.Drawable.library_music_48);
                    Drawable[] PartplayLayers1 = { FBtnImagePartplay, FBtnImageSwitchOn };
                    Drawable[] PartplayLayers2 = { FBtnImagePartplay, FBtnImageSwitchOff };
                    FBtnImagePartplayOn = new LayerDrawable(PartplayLayers1);
                    FBtnImagePartplayOff = new LayerDrawable(PartplayLayers2);

                    FBtnImageExtra = Resources.GetDrawable(Resource.Drawable.baseline_app_registration_48);

                    //パネルのアイコン類はすべて自作シャドウ付きのレイヤードドローアブルを事前に作っておく
                    FPanelIconRandom = Resources.GetDrawable(Resource.Drawable.ic_shuffle_50);
                    FPanelIconRandomShadow = Resources.GetDrawable(Resource.Drawable.ic_shuffle_shadow_50);
                    Drawable[] dRandomShadow = { FPanelIconRandomShadow, FPanelIconRandom };
                    FPanelIconRandomShadowOn = new LayerDrawable(dRandomShadow);

                    FPanelIconRepeat = Resources.GetDrawable(Resource.Drawable.ic_repeat_50);
                    FPanelIconRepeatShadow = Resources.GetDrawable(Resource.Drawable.ic_repeat_shadow_50);
                    Drawable[] dRepeatShadow = { FPanelIconRepeatShadow, FPanelIconRepeat };
                    FPanelIconRepeatShadowOn = new LayerDrawable(dRepeatShadow);

                    FPanelIconRepeat1 = Resources.GetDrawable(Resource.Drawable.ic_repeat_one_50);
                    FPanelIconRepeat1Shadow = Resources.GetDrawable(Resource.Drawable.ic_repeat_one_shadow_50);
                    Drawable[] dRepeat1Shadow = { FPanelIconRepeat1Shadow, FPanelIconRepeat1 };
                    FPanelIconRepeat1ShadowOn = new LayerDrawable(dRepeat1Shadow);

                    FPanelIconRepeatStop = Resources.GetDrawable(Resource.Drawable.ic_remove_circle_outline_50);
                    FPanelIconRepeatStopShadow = Resources.GetDrawable(Resource.Drawable.ic_remove_circle_outline_shadow_50);
                    Drawable[] dRepeatStopShadow = { FPanelIconRepeatStopShadow, FPanelIconRepeatStop };
                    FPanelIconRepeatStopShadowOn = new LayerDrawable(dRepeatStopShadow);

                    FPanelIconGapless = Resources.GetDrawable(Resource.Drawable.baseline_gapless_48_v);
                    FPanelIconGaplessShadow = Resources.GetDrawable(Resource.Drawable.baseline_gapless_shadow_48_v);
                    Drawable[] dGaplessShadow = { FPanelIconGaplessShadow, FPanelIconGapless };
                    FPanelIconGaplessShadowOn = new LayerDrawable(dGaplessShadow);

                    FPanelIconPartplay = Resources.GetDrawable(Resource.Drawable.twotone_library_music_24);
                    FPanelIconPartplayShadow = Resources.GetDrawable(Resource.Drawable.twotone_library_music_shadow_24);
                    Drawable[] dPartplayShadow = { FPanelIconPartplayShadow, FPanelIconPartplay };
                    FPanelIconPartplayShadowOn = new LayerDrawable(dPartplayShadow);

                    FPanelIconEQ = Resources.GetDrawable(Resource.Drawable.baseline_graphic_eq_24);
                    FPanelIconEQShadow = Resources.GetDrawable(Resource.Drawable.baseline_graphic_eq_shadow_24);
                    Drawable[] dEQShadow = { FPanelIconEQShadow, FPanelIconEQ };
                    FPanelIconEQShadowOn = new LayerDrawable(dEQShadow);

                    FPanelIconEQ2 = Resources.GetDrawable(Resource.Drawable.baseline_graphic_eq_24);
                    FPanelIconEQ2Shadow = Resources.GetDrawable(Resource.Drawable.baseline_graphic_eq_c2_shadow_24);
                    Drawable[] dEQ2Shadow = { FPanelIconEQ2Shadow, FPanelIconEQ2 };
                    FPanelIconEQ2ShadowOn = new LayerDrawable(dEQ2Shadow);

                    FPanelX68 = Resources.GetDrawable(Resource.Drawable.twotone_radio_68k);
                    FPanelX68Shadow = Resources.GetDrawable(Resource.Drawable.twotone_radio_68k_shadow);
                    Drawable[] dX68Shadow = { FPanelX68Shadow, FPanelX68 };
                    FPanelX68ShadowOn = new LayerDrawable(dX68Shadow);

                    FPanelLMZa = Resources.GetDrawable(Resource.Drawable.baseline_old_lmza_24);
                    FPanelLMZaShadow = Resources.GetDrawable(Resource.Drawable.lmza_shadow_24);
                    Drawable[] dLMZaShadow = { FPanelLMZaShadow, FPanelLMZa };
                    FPanelLMZaShadowOn = new LayerDrawable(dLMZaShadow);

                    FPanelIconAlarm = Resources.GetDrawable(Resource.Drawable.twotone_alarm_on_24);
                    FPanelIconAlarmShadow = Resources.GetDrawable(Resource.Drawable.twotone_alarm_on_shadow_24);
                    Drawable[] dAlarmShadow = { FPanelIconAlarmShadow, FPanelIconAlarm };
                    FPanelIconAlarmShadowOn = new LayerDrawable(dAlarmShadow);

                    FPanelIconSleep = Resources.GetDrawable(Resource.Drawable.twotone_hotel_24);
                    FPanelIconSleepShadow = Resources.GetDrawable(Resource.Drawable.twotone_hotel_shadow_24);
                    Drawable[] dSleepShadow = { FPanelIconSleepShadow, FPanelIconSleep };
                    FPanelIconSleepShadowOn = new LayerDrawable(dSleepShadow);

                    FBtnImageSearch = Resources.GetDrawable(Resource.Drawable.ic_search_48);
                    FBtnImageSleep = Resources.GetDrawable(Resource.Drawable.ic_hotel_48);
                    FBtnImageAlarm = Resources.GetDrawable(Resource.Drawable.ic_alarm_on_48);
                    FBtnImageEQ = Resources.GetDrawable(Resource.Drawable.baseline_graphic_eq_48);
                    FBtnImageSetting = Resources.GetDrawable(Resource.Drawable.ic_settings_48);
                    FBtnImageAppExit = Resources.GetDrawable(Resource.Drawable.ic_exit_to_app_48px);
                    FBtnImageReload = Resources.GetDrawable(Resource.Drawable.ic_replay_50);
                    FBtnImagePlayList = Resources.GetDrawable(Resource.Drawable.baseline_library_music_48);
                    FBtnImageHis = Resources.GetDrawable(Resource.Drawable.ic_history_48px);
                    FBtnImageFF = Resources.GetDrawable(Resource.Drawable.ic_fast_forward_50);
                    FBtnImageRW = Resources.GetDrawable(Resource.Drawable.ic_fast_rewind_50);
                    FBtnImageNext = Resources.GetDrawable(Resource.Drawable.ic_next_track_50);
                    FBtnImagePrev = Resources.GetDrawable(Resource.Drawable.ic_prev_track_50);
                    FBtnImageUpper = Resources.GetDrawable(Resource.Drawable.ic_rotate_180_deg_outline_48px);
                    FBtnImageRandom = Resources.GetDrawable(Resource.Drawable.ic_shuffle_50_2);
                    FBtnImageSelectUnchecked = Resources.GetDrawable(Resource.Drawable.ic_select_32px);
                    FBtnImageSelect = Resources.GetDrawable(Resource.Drawable.ic_selected_32px);
                    Drawable[] selectLayers1 = { FBtnImageSelect, FBtnImageSwitchOn };
                    Drawable[] selectLayers2 = { FBtnImageSelect, FBtnImageSwitchOff };
                    FBtnImageSelectOn = new LayerDrawable(selectLayers1);
                    FBtnImageSelectOff = new LayerDrawable(selectLayers2);

                    FBtnImagePlayListImport = Resources.GetDrawable(Resource.Drawable.baseline_library_add_48);
                    FBtnImagePlayListEditName = Resources.GetDrawable(Resource.Drawable.ic_edit_48);
                    FBtnImagePlayListExport = Resources.GetDrawable(Resource.Drawable.baseline_arrow_circle_up_48);
                    FBtnImagePlayListRoot = Resources.GetDrawable(Resource.Drawable.baseline_arrow_up_bold_circle_outline_48);
                    FBtnImagePlaylistAddNew = Resources.GetDrawable(Resource.Drawable.baseline_add_circle_outline_48);
                    FBtnImageDelete = Resources.GetDrawable(Resource.Drawable.baseline_cancel_48);
                    FBtnImageMDX = Resources.GetDrawable(Resource.Drawable.ic_mdx_48);
                    FBtnImageShare = Resources.GetDrawable(Resource.Drawable.ic_share_48);
                    FBtnImageColor = Resources.GetDrawable(Resource.Drawable.ic_color_lens_48px);
                    FBtnImageColorEditor = Resources.GetDrawable(Resource.Drawable.ic_get_color_48);

                    FBtnImageRepeat = Resources.GetDrawable(Resource.Drawable.ic_repeat_48);
                    FBtnImageProperty = Resources.GetDrawable(Resource.Drawable.ic_property_48);

                    // The cast uses `as`, so FButtonBKDrawrable is null if style_a is not a
                    // GradientDrawable, rather than throwing at this point.
                    FButtonBKDrawrable = Resources.GetDrawable(Resource.Drawable.style_a) as GradientDrawable;

                    // The divider resource is expected to be an InsetDrawable that wraps a
                    // GradientDrawable. Both the wrapper and the inner gradient are kept, so the
                    // inner gradient can be reached directly while the inset is kept.
                    FListDividerInsetDrawable = Resources.GetDrawable(Resource.Drawable.decoration) as InsetDrawable;
                    FListDividerGradientDrawable = FListDividerInsetDrawable.Drawable as GradientDrawable;

                    FBtnImageClipOn = Resources.GetDrawable(Resource.Drawable.clip_off);
                    FBtnImageClipOff = Resources.GetDrawable(Resource.Drawable.clip_off);
                }
                else
                {
                    // Same set of fields as the branch above, loaded with the theme-aware
                    // Context.GetDrawable.
                    FBtnImagePlay = GetDrawable(Resource.Drawable.play_2);
                    FBtnImagePause = GetDrawable(Resource.Drawable.pause_2);
                    FBtnImageSwitchOn = GetDrawable(Resource.Drawable.switch_on);
                    FBtnImageSwitchOff = GetDrawable(Resource.Drawable.switch_off);

                    FBtnImageSpeana = GetDrawable(Resource.Drawable.ic_equalizer_50);
                    Drawable[] speanaLayers1 = { FBtnImageSpeana, FBtnImageSwitchOn };
                    Drawable[] speanaLayers2 = { FBtnImageSpeana, FBtnImageSwitchOff };
                    FBtnImageSpeanaOn = new LayerDrawable(speanaLayers1);
                    FBtnImageSpeanaOff = new LayerDrawable(speanaLayers2);

                    FBtnImageArtWork = GetDrawable(Resource.Drawable.ic_local_florist_48px);
                    Drawable[] artworkLayers1 = { FBtnImageArtWork, FBtnImageSwitchOn };
                    Drawable[] artworkLayers2 = { FBtnImageArtWork, FBtnImageSwitchOff };
                    FBtnImageArtWorkOn = new LayerDrawable(artworkLayers1);
                    FBtnImageArtWorkOff = new LayerDrawable(artworkLayers2);

                    FBtnImageLyrics = GetDrawable(Resource.Drawable.baseline_lyrics_48);
                    Drawable[] lyricsLayers1 = { FBtnImageLyrics, FBtnImageSwitchOn };
                    Drawable[] lyricsLayers2 = { FBtnImageLyrics, FBtnImageSwitchOff };
                    FBtnImageLyricsOn = new LayerDrawable(lyricsLayers1);
                    FBtnImageLyricsOff = new LayerDrawable(lyricsLayers2);

                    FBtnImageTracking = GetDrawable(Resource.Drawable.files_a);
                    FBtnImageTracking_Current = GetDrawable(Resource.Drawable.files_b);
                    Drawable[] trackingLayers1 = { FBtnImageTracking, FBtnImageTracking_Current, FBtnImageSwitchOn };
                    Drawable[] trackingLayers2 = { FBtnImageTracking, FBtnImageTracking_Current, FBtnImageSwitchOff };
                    FBtnImageTrackingOn = new LayerDrawable(trackingLayers1);
                    FBtnImageTrackingOff = new LayerDrawable(trackingLayers2);


                    FBtnImageUnlocked = GetDrawable(Resource.Drawable.ic_lock_open_50);

                    FBtnImageLockKey = GetDrawable(Resource.Drawable.key);
                    FBtnImageLockBase = GetDrawable(Resource.Drawable.lock_base);
                    Drawable[] lockLayers = { FBtnImageLockBase, FBtnImageLockKey };
                    FBtnImageLocked = new LayerDrawable(lockLayers);

                    FBtnImageFloatCtrl = GetDrawable(Resource.Drawable.ic_my_location_48);
                    Drawable[] floatCtrlLayers1 = { FBtnImageFloatCtrl, FBtnImageSwitchOn };
                    Drawable[] floatCtrlLayers2 = { FBtnImageFloatCtrl, FBtnImageSwitchOff };
                    FBtnImageFloatCtrlOn = new LayerDrawable(floatCtrlLayers1);
                    FBtnImageFloatCtrlOff = new LayerDrawable(floatCtrlLayers2);

                    FBtnImagePartplay = GetDrawable(Resource.Drawable.library_music_48);
                    Drawable[] PartplayLayers1 = { FBtnImagePartplay, FBtnImageSwitchOn };
                    Drawable[] PartplayLayers2 = { FBtnImagePartplay, FBtnImageSwitchOff };
                    FBtnImagePartplayOn = new LayerDrawable(PartplayLayers1);
                    FBtnImagePartplayOff = new LayerDrawable(PartplayLayers2);

                    FBtnImageExtra = GetDrawable(Resource.Drawable.baseline_app_registration_48);

                    //パネルのアイコン類はすべて自作シャドウ付きのレイヤードドローアブルを事前に作っておく
                    FPanelIconRandom = GetDrawable(Resource.Drawable.ic_shuffle_50);
                    FPanelIconRandomShadow = GetDrawable(Resource.Drawable.ic_shuffle_shadow_50);
                    Drawable[] dRandomShadow = { FPanelIconRandomShadow, FPanelIconRandom };
                    FPanelIconRandomShadowOn = new LayerDrawable(dRandomShadow);

                    FPanelIconRepeat = GetDrawable(Resource.Drawable.ic_repeat_50);
                    FPanelIconRepeatShadow = GetDrawable(Resource.Drawable.ic_repeat_shadow_50);
                    Drawable[] dRepeatShadow = { FPanelIconRepeatShadow, FPanelIconRepeat };
                    FPanelIconRepeatShadowOn = new LayerDrawable(dRepeatShadow);

                    FPanelIconRepeat1 = GetDrawable(Resource.Drawable.ic_repeat_one_50);
                    FPanelIconRepeat1Shadow = GetDrawable(Resource.Drawable.ic_repeat_one_shadow_50);
                    Drawable[] dRepeat1Shadow = { FPanelIconRepeat1Shadow, FPanelIconRepeat1 };
                    FPanelIconRepeat1ShadowOn = new LayerDrawable(dRepeat1Shadow);

                    FPanelIconRepeatStop = GetDrawable(Resource.Drawable.ic_remove_circle_outline_50);
                    FPanelIconRepeatStopShadow = GetDrawable(Resource.Drawable.ic_remove_circle_outline_shadow_50);
                    Drawable[] dRepeatStopShadow = { FPanelIconRepeatStopShadow, FPanelIconRepeatStop };
                    FPanelIconRepeatStopShadowOn = new LayerDrawable(dRepeatStopShadow);

                    FPanelIconPartplay = GetDrawable(Resource.Drawable.twotone_library_music_24);
                    FPanelIconPartplayShadow = GetDrawable(Resource.Drawable.twotone_library_music_shadow_24);
                    Drawable[] dPartplayShadow = { FPanelIconPartplayShadow, FPanelIconPartplay };
                    FPanelIconPartplayShadowOn = new LayerDrawable(dPartplayShadow);

                    FPanelIconEQ = GetDrawable(Resource.Drawable.baseline_graphic_eq_24);
                    FPanelIconEQShadow = GetDrawable(Resource.Drawable.baseline_graphic_eq_shadow_24);
                    Drawable[] dEQShadow = { FPanelIconEQShadow, FPanelIconEQ };
                    FPanelIconEQShadowOn = new LayerDrawable(dEQShadow);

                    FPanelIconEQ2 = GetDrawable(Resource.Drawable.baseline_graphic_eq_c2_24);
                    FPanelIconEQ2Shadow = GetDrawable(Resource.Drawable.baseline_graphic_eq_c2_shadow_24);
                    Drawable[] dEQ2Shadow = { FPanelIconEQ2Shadow, FPanelIconEQ2 };
                    FPanelIconEQ2ShadowOn = new LayerDrawable(dEQ2Shadow);

                    FPanelIconGapless = GetDrawable(Resource.Drawable.baseline_gapless_48_v);
                    FPanelIconGaplessShadow = GetDrawable(Resource.Drawable.baseline_gapless_shadow_48_v);
                    Drawable[] dGaplessShadow = { FPanelIconGaplessShadow, FPanelIconGapless };
                    FPanelIconGaplessShadowOn = new LayerDrawable(dGaplessShadow);

                    FPanelX68 = GetDrawable(Resource.Drawable.twotone_radio_68k);
                    FPanelX68Shadow = GetDrawable(Resource.Drawable.twotone_radio_68k_shadow);
                    Drawable[] dX68Shadow = { FPanelX68Shadow, FPanelX68 };
                    FPanelX68ShadowOn = new LayerDrawable(dX68Shadow);

                    FPanelLMZa = GetDrawable(Resource.Drawable.baseline_old_lmza_24);
                    FPanelLMZaShadow = GetDrawable(Resource.Drawable.lmza_shadow_24);
                    Drawable[] dLMZaShadow = { FPanelLMZaShadow, FPanelLMZa };
                    FPanelLMZaShadowOn = new LayerDrawable(dLMZaShadow);

                    FPanelIconAlarm = GetDrawable(Resource.Drawable.twotone_alarm_on_24);
                    FPanelIconAlarmShadow = GetDrawable(Resource.Drawable.twotone_alarm_on_shadow_24);
                    Drawable[] dAlarmShadow = { FPanelIconAlarmShadow, FPanelIconAlarm };
                    FPanelIconAlarmShadowOn = new LayerDrawable(dAlarmShadow);

                    FPanelIconSleep = GetDrawable(Resource.Drawable.twotone_hotel_24);
                    FPanelIconSleepShadow = GetDrawable(Resource.Drawable.twotone_hotel_shadow_24);
                    Drawable[] dSleepShadow = { FPanelIconSleepShadow, FPanelIconSleep };
                    FPanelIconSleepShadowOn = new LayerDrawable(dSleepShadow);

                    FBtnImageSearch = GetDrawable(Resource.Drawable.ic_search_48);
                    FBtnImageSleep = GetDrawable(Resource.Drawable.ic_hotel_48);
                    FBtnImageAlarm = GetDrawable(Resource.Drawable.ic_alarm_on_48);
                    FBtnImageEQ = GetDrawable(Resource.Drawable.baseline_graphic_eq_48);
                    FBtnImageSetting = GetDrawable(Resource.Drawable.ic_settings_48);
                    FBtnImageAppExit = GetDrawable(Resource.Drawable.ic_exit_to_app_48px);
                    FBtnImageReload = GetDrawable(Resource.Drawable.ic_replay_50);
                    FBtnImagePlayList = GetDrawable(Resource.Drawable.baseline_library_music_48);
                    FBtnImageHis = GetDrawable(Resource.Drawable.ic_history_48px);
                    FBtnImageFF = GetDrawable(Resource.Drawable.ic_fast_forward_50);
                    FBtnImageRW = GetDrawable(Resource.Drawable.ic_fast_rewind_50);
                    FBtnImageNext = GetDrawable(Resource.Drawable.ic_next_track_50);
                    FBtnImagePrev = GetDrawable(Resource.Drawable.ic_prev_track_50);
                    FBtnImageUpper = GetDrawable(Resource.Drawable.ic_rotate_180_deg_outline_48px);
                    FBtnImageRandom = GetDrawable(Resource.Drawable.ic_shuffle_50_2);
                    FBtnImageSelectUnchecked = GetDrawable(Resource.Drawable.ic_select_32px);
                    FBtnImageSelect = GetDrawable(Resource.Drawable.ic_selected_32px);
                    Drawable[] selectLayers1 = { FBtnImageSelect, FBtnImageSwitchOn };
                    Drawable[] selectLayers2 = { FBtnImageSelect, FBtnImageSwitchOff };
                    FBtnImageSelectOn = new LayerDrawable(selectLayers1);
                    FBtnImageSelectOff = new LayerDrawable(selectLayers2);

                    FBtnImagePlayListImport = GetDrawable(Resource.Drawable.baseline_library_add_48);
                    FBtnImagePlayListEditName = GetDrawable(Resource.Drawable.ic_edit_48);
                    FBtnImagePlayListExport = GetDrawable(Resource.Drawable.baseline_arrow_circle_up_48);
                    FBtnImagePlayListRoot = GetDrawable(Resource.Drawable.baseline_arrow_up_bold_circle_outline_48);
                    FBtnImagePlaylistAddNew = GetDrawable(Resource.Drawable.baseline_add_circle_outline_48);
                    FBtnImageDelete = GetDrawable(Resource.Drawable.baseline_cancel_48);
                    FBtnImageColorEditor = GetDrawable(Resource.Drawable.ic_get_color_48);
                    FBtnImageMDX = GetDrawable(Resource.Drawable.ic_mdx_48);
                    FBtnImageShare = GetDrawable(Resource.Drawable.ic_share_48);
                    FBtnImageColor = GetDrawable(Resource.Drawable.ic_color_lens_48px);
                    FBtnImageRepeat = GetDrawable(Resource.Drawable.ic_repeat_48);
                    FBtnImageProperty = GetDrawable(Resource.Drawable.ic_property_48);


                    FButtonBKDrawrable = GetDrawable(Resource.Drawable.style_a) as GradientDrawable;

                    FListDividerInsetDrawable = GetDrawable(Resource.Drawable.decoration) as InsetDrawable;
                    FListDividerGradientDrawable = FListDividerInsetDrawable.Drawable as GradientDrawable;

                    // These two fields are later handed to views as the clip on and clip off
                    // images.
                    FBtnImageClipOn = GetDrawable(Resource.Drawable.clip);
                    FBtnImageClipOff = GetDrawable(Resource.Drawable.clip_off);
                }

                //ルートビューを取得 後でBK画像を適用するために参照を保持
                FRootView = FindViewById<Android.Support.Constraints.ConstraintLayout>(Resource.Id.root_layout);
                // The popup area layout is held here for code elsewhere in the activity. It is not
                // used again in this method.
                FPopupButtonArea = FindViewById<LinearLayout>(Resource.Id.panel_popup);

                FPanelTitle = FindViewById<TextView>(Resource.Id.panel_title);
                FPanelArtist = FindViewById<TextView>(Resource.Id.panel_artist);
                FPanel_Playtime = FindViewById<TextView>(Resource.Id.panel_playtime);
                FPanel_Duration = FindViewById<TextView>(Resource.Id.panel_duration);
                FAlarmPanelTime = FindViewById<TextView>(Resource.Id.panel_alarm_time);
                FPanelVolumeValue = FindViewById<TextView>(Resource.Id.panel_volume_value);
                FPanelVolumeLabel = FindViewById<TextView>(Resource.Id.panel_volume_label);
                FPanelPlace = FindViewById<TextView>(Resource.Id.panel_place);
                FDigestTime = FindViewById<TextView>(Resource.Id.panel_digest_time);
                FSleepTime = FindViewById<TextView>(Resource.Id.panel_sleep_time);
                FPanelAttribute = FindViewById<TextView>(Resource.Id.panel_attribute);
                FPanelSlash = FindViewById<TextView>(Resource.Id.panel_slash);
                FPanelPlayPosition = FindViewById<TextView>(Resource.Id.panel_playposition);

                FPanelIcon1 = FindViewById<ImageView>(Resource.Id.panel_icon1);
                FPanelIcon2 = FindViewById<ImageView>(Resource.Id.panel_icon2);
                FPanelGaplessIcon = FindViewById<ImageView>(Resource.Id.panel_gapless_icon);
                FX68PanelIcon = FindViewById<ImageView>(Resource.Id.panel_x68_icon);
                FAlarmPanelIcon = FindViewById<ImageView>(Resource.Id.panel_alarm_icon);
                FPanelSleep = FindViewById<ImageView>(Resource.Id.panel_sleep_icon);
                FPanelEQ = FindViewById<ImageView>(Resource.Id.panel_eqv_icon);
                FPanelRepeat = FindViewById<ImageView>(Resource.Id.panel_repeat_icon);

                FBtnRepeatHidden = FindViewById<Button>(Resource.Id.repeat_hidden);
                // Tapping the hidden repeat button calls the same handler that the visible repeat
                // button gets further down, so both paths change the repeat mode the same way.
                FBtnRepeatHidden.Click += FPanelRepeat_Click;
                FBtnEvaluateHidden = FindViewById<Button>(Resource.Id.evaluate_hidden);
                FBtnEvaluateHidden.Click += FBtnEvaluateHidden_Click;

                // Runs after FPanelRepeat has been looked up, so the repeat indicator shows the
                // current mode as soon as the screen is first built.
                UpdatePanelRepeatIcon();

                FBtnHelper = FindViewById<Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.helper_button);
                FBtnHelper.Click += FHelper_Click;

                // Gone, unlike Invisible, also removes the helper button from layout, so it takes
                // up no space when the helper is turned off.
                if (Global.Instance.FHelperEnabled)
                {
                    FBtnHelper.Visibility = ViewStates.Visible;
                }
                else
                {
                    FBtnHelper.Visibility = ViewStates.Gone;
                }

                FLMZaIcon = FindViewById<ImageView>(Resource.Id.panel_lmza_icon);
                FPanelLMZaText = FindViewById<TextView>(Resource.Id.panel_lmza);
                FPanelPitch = FindViewById<TextView>(Resource.Id.panel_attribute_pitch);
                FPanelSpeed = FindViewById<TextView>(Resource.Id.panel_attribute_speed);
                // The pitch text, the speed text and the attribute text all open the same
                // playback-parameters popup, so a tap anywhere on that line reaches it.
                FPanelPitch.Click += DispPlaybackParamsPopup;
                FPanelSpeed.Click += DispPlaybackParamsPopup;
                FPanelAttribute.Click += DispPlaybackParamsPopup;

                // Flag 0 asks the package manager for basic package data only. The version name is
                // shown after "Ver." and a line break, so it sits on its own line next to the
                // icon.
                Android.Content.PM.PackageInfo packInfo = PackageManager.GetPackageInfo(PackageName, 0);
                FPanelLMZaText.Text = "Ver.\n " + packInfo.VersionName;

                FPanelLMZaLine = FindViewById<View>(Resource.Id.panel_bottomline);
                FPanelBattery = FindViewById<TextView>(Resource.Id.panel_battery);

                // Sets the default icon for each status slot, using the shadowed layered drawables
                // built above. The repeat icon is not set here; UpdatePanelRepeatIcon already set
                // it.
                FPanelIcon1.SetImageDrawable(FPanelIconPartplayShadowOn);
                FPanelIcon2.SetImageDrawable(FPanelIconRandomShadowOn);
                FPanelGaplessIcon.SetImageDrawable(FPanelIconGaplessShadowOn);
                FX68PanelIcon.SetImageDrawable(FPanelX68ShadowOn);
                FLMZaIcon.SetImageDrawable(FPanelLMZaShadowOn);
                FAlarmPanelIcon.SetImageDrawable(FPanelIconAlarmShadowOn);
                FPanelSleep.SetImageDrawable(FPanelIconSleepShadowOn);

                FViewPager = FindViewById<ViewPager>(Resource.Id.viewPager);
                FTabLayout = FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.tabLayout);

                FHorizontalButtonArea = FindViewById<LinearLayout>(Resource.Id.horizonalbuttons);
                FVerticalButtonArea = FindViewById<LinearLayout>(Resource.Id.vertical_buttons);
                FPanelBK1 = FindViewById<View>(Resource.Id.panel_bk1);
                FPanelTitleArea = FindViewById<LinearLayout>(Resource.Id.panel_titlearea);
                FLeftDrawerLayout = FindViewById<LinearLayout>(Resource.Id.left_drawer);
                FPlaylistLine = FindViewById<View>(Resource.Id.plspace_leftline);

                //プレイリスト(左のドロワー)
                FDrawerTitleText = FindViewById<TextView>(Resource.Id.left_drawer_title);
                FDrawerTitleText.Text = GetString(Resource.String.PlayList_Title);
                FDrawerListTitleText = FindViewById<TextView>(Resource.Id.left_drawer_listtitle);
                FDrawerFromText = FindViewById<TextView>(Resource.Id.left_drawer_from);
                FDrawerModeText = FindViewById<TextView>(Resource.Id.left_drawer_mode);
                FPlayListButtonRoot = FindViewById<ImageButton>(Resource.Id.btnList);
                FPlayListButtonRoot.SetImageDrawable(FBtnImagePlayListRoot);
                FPlayListButtonRoot.Click += FPlayListButtonRoot_Click;
                // The adapter starts without a list; UpdateLeftDrawer fills it in later. Sortable
                // turns on drag reordering. The drag listener gets UpdateLeftDrawer as a callback,
                // cast to Action to pass the method group, so it can refresh the drawer after an
                // item is moved.
                FDrawerListView = FindViewById<SortableListView>(Resource.Id.left_drawer_listview);
                FDrawerListView.Sortable = true;
                FDrawerListView.Adapter = new DrawerListViewAdapter(null, Global.Instance);
                FDrawerListView.ItemClick += FDrawerListView_ItemClick;
                FDrawerListView.setDragListener(new DragListener(Global.Instance, this, FDrawerListView, Global.Instance.FLMZaPlayer, (Action)UpdateLeftDrawer));

                // A long press on the panel background opens the colour pattern dialog.
                FPanelBK1.LongClick += FPanelBK1_LongClick;

                FInfoArea = FindViewById<TextView>(Resource.Id.info);

                FSeekBar = FindViewById<SeekBar>(Resource.Id.progress);
                // Clears the seek bar's built-in padding so the track runs the full width of its
                // slot.
                FSeekBar.SetPadding(0, 0, 0, 0);

                FSeekBar.StopTrackingTouch += FSeekBar_StopTrackingTouch;
                FSeekBar.StartTrackingTouch += FSeekBar_StartTrackingTouch;
                FSeekBar.ProgressChanged += FSeekBar_ProgressChanged;
                // Integer division drops the remainder, so an FDuration of 245678 gives a Max of
                // 245. This is set once here, from the value held when the view is first built.
                FSeekBar.Max = ((Global)Application).FDuration / 1000;

                // The volume and battery areas are kept so other parts of the activity can show or
                // hide them.
                FPanelVolume = FindViewById<LinearLayout>(Resource.Id.panel_volume_area);
                FPanelBatteryArea = FindViewById<LinearLayout>(Resource.Id.panel_battery_area);

            }//if (BK==null) 初回のみコントロールボタンはこの中で生成

            //ボタンエリアを取得
            //内部ストレージから取り出したボタン数をカンマ区切りで 縦ボタン数、横ボタン数、エキストラボタン数 の形で記録されているのをパースする
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                String[] split1 = Global.Instance.FBtnCount.Split(',');
                FVerticalButtonCount = int.Parse(split1[0]);
                FHorizontalButtonCount = int.Parse(split1[1]);
                FExtraButtonCount = int.Parse(split1[2]);
            }
            else
            {
                String[] split1 = Global.Instance.FBtnCountLand.Split(',');
                FVerticalButtonCount = int.Parse(split1[0]);
                FHorizontalButtonCount = int.Parse(split1[1]);
                FExtraButtonCount = int.Parse(split1[2]);
            }

            /*
             * バージョンアップで増えたボタンは補った分がエキストラ扱いになることへの対処
             * 
             * FButtonLocationはViewPagerのボタンも返すので数が合わない。差分はエキストラ(ポップアップ)ボタンと見なせる
             * ただしViewPagerのボタン数は将来増えるとも限らず機種ごと縦横どちらか片方のみの可能性すらあるので注意
             */
            int bonus = Global.Instance.FButtonLocation.Split(',').Length - FVerticalButtonCount - FHorizontalButtonCount - FExtraButtonCount;
            FExtraButtonCount += bonus;

            // The popup toggle button is found and wired only once. CreateButton re-adds it at the
            // end of the horizontal row on every rebuild.
            if (FPopupExtraButton == null)
            {
                FPopupExtraButton = FindViewById<ImageButton>(Resource.Id.extra_popup_button);
                FPopupExtraButton.Click += FPopupExtraButton_Click;
                FPopupExtraButton.LongClick += FPopupExtraButton_LongClick;
            }

            //渡されたボタン数でボタンを作る
            CreateButton(FVerticalButtonCount, FHorizontalButtonCount);
            CreateExtraButtonPopup(FExtraButtonCount);


            if (FBtnHis == null)
            {
                // Each typed button field is looked up once by its type code. A second handler,
                // ClosePopupExtraButton, is attached after the main one, so a button that lives in
                // the extra popup also closes the popup when pressed. The handlers run in the
                // order they were added.
                FBtnHis = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnHistory));
                FBtnHis.SetImageDrawable(FBtnImageHis);
                FBtnHis.Click += BtnHis_Click;
                FBtnHis.Click += ClosePopupExtraButton;
            }
            if (FBtnRW == null)
            {
                FBtnRW = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnRW));
                FBtnRW.SetImageDrawable(FBtnImageRW);
                FBtnRW.Click += BtnRW_Click;
            }
            if (FBtnPlayPause == null)
            {
                // On first setup the play/pause button shows the play image, and the shared status
                // is set to Stop so the two agree.
                FBtnPlayPause = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnPlayPause));
                FBtnPlayPause.SetImageDrawable(FBtnImagePlay);
                ((Global)Application).FStatus = LMZaMediaPlayerService.PlayerStatus.Stop;
                FBtnPlayPause.Click += BtnPlayPause;
            }
            if (FBtnFF == null)
            {
                FBtnFF = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnFF));
                FBtnFF.SetImageDrawable(FBtnImageFF);
                FBtnFF.Click += BtnFF_Click;
            }
            if (FBtnPrev == null)
            {
                FBtnPrev = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnBack));
                FBtnPrev.SetImageDrawable(FBtnImagePrev);
                FBtnPrev.Click += BtnPrev_Click;
            }
            if (FBtnNext == null)
            {
                FBtnNext = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnNext));
                FBtnNext.SetImageDrawable(FBtnImageNext);
                FBtnNext.Click += BtnNext_Click;
            }
            if (FBtnRandom == null)
            {
                FBtnRandom = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnRandom));
                FBtnRandom.SetImageDrawable(FBtnImageRandom);
                FBtnRandom.Click += BtnRandom_Click;
                FBtnRandom.Click += ClosePopupExtraButton;
                FBtnRandom.LongClick += BtnRandom_LongClick;
                FBtnRandom.LongClick += ClosePopupExtraButton;
            }
            if (FBtnUpper == null)
            {
                FBtnUpper = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnRestore));
                FBtnUpper.SetImageDrawable(FBtnImageUpper);
                FBtnUpper.Click += Button_Upper;
                FBtnUpper.Click += ClosePopupExtraButton;
                FBtnUpper.LongClick += BtnUpper_LongClick;
                FBtnUpper.LongClick += ClosePopupExtraButton;
            }
            if (FBtnSpeana == null)
            {
                // The visualizer frame is looked up in this block too, so FSpeanaArea exists for
                // the height code below, which runs on every call.
                FSpeanaArea = FindViewById<LinearLayout>(Resource.Id.visualizer_frame);
                FSpeanaArea.LongClick += FSpeanaArea_LongClick;
                FBtnSpeana = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnSpeana));
                FBtnSpeana.Click += FBtnSpeana_Click;

                // With the visualizer turned off, its frame is set to Gone and the button shows
                // the "off" layered image. Otherwise the frame keeps its layout visibility.
                if (!((Global)Application).FVisualizerFlag)
                {
                    FSpeanaArea.Visibility = ViewStates.Gone;
                    FBtnSpeana.SetImageDrawable(FBtnImageSpeanaOff);
                }
                else
                {
                    FBtnSpeana.SetImageDrawable(FBtnImageSpeanaOn);
                }
            }

            if (FPlaylistSpace == null)
            {
                FPlaylistSpace = FindViewById<LinearLayout>(Resource.Id.plspace);
            }

            // The playlist spacer is always given the same height as the visualizer area. The two
            // are adjusted together so that they stay matched.
            ViewGroup.LayoutParams plSpaceLayoutParam = FPlaylistSpace.LayoutParameters;
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                ViewGroup.LayoutParams speanaLayoutParam = FSpeanaArea.LayoutParameters;
                // The first height read from the layout is saved as the base, and only while the
                // stored value is 0. The user's added height is then applied on top of that base.
                // Example: a base of 300 and an added 120 give 420. The params are reassigned to
                // the view only when the height changes.
                if (((Global)Application).FSpeanaHeight == 0)
                {
                    ((Global)Application).FSpeanaHeight = speanaLayoutParam.Height;
                }
                if (((Global)Application).FSpeanaHeightPlus != 0)
                {
                    int newHeight = ((Global)Application).FSpeanaHeight + ((Global)Application).FSpeanaHeightPlus;
                    if (speanaLayoutParam.Height != newHeight)
                    {
                        speanaLayoutParam.Height = newHeight;
                        FSpeanaArea.LayoutParameters = speanaLayoutParam;
                    }
                }
                plSpaceLayoutParam.Height = speanaLayoutParam.Height;
                // Assigning LayoutParameters back to the view, rather than only changing the
                // object, is what makes the view take the new height.
                FPlaylistSpace.LayoutParameters = plSpaceLayoutParam;
            }
            else
            {
                // The landscape branch does the same thing with its own base and added height, so
                // each orientation keeps its own visualizer size.
                ViewGroup.LayoutParams speanaLayoutParam = FSpeanaArea.LayoutParameters;
                if (((Global)Application).FSpeanaHeightLand == 0)
                {
                    ((Global)Application).FSpeanaHeightLand = speanaLayoutParam.Height;
                }
                if (((Global)Application).FSpeanaHeightPlusLand != 0)
                {
                    int newHeight = ((Global)Application).FSpeanaHeightLand + ((Global)Application).FSpeanaHeightPlusLand;
                    if (speanaLayoutParam.Height != newHeight)
                    {
                        speanaLayoutParam.Height = newHeight;
                        FSpeanaArea.LayoutParameters = speanaLayoutParam;
                    }
                }
                plSpaceLayoutParam.Height = speanaLayoutParam.Height;
                FPlaylistSpace.LayoutParameters = plSpaceLayoutParam;
            }

            if (FBtnArtWork == null)
            {
                FBtnArtWork = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnArtWork));
                FBtnArtWork.Click += FBtnArtWork_Click;
                // The artwork and lyrics buttons start with the layered on/off image that matches
                // their stored display flag.
                if (((Global)Application).FArtworkDisplay)
                {
                    FBtnArtWork.SetImageDrawable(FBtnImageArtWorkOn);
                }
                else
                {
                    FBtnArtWork.SetImageDrawable(FBtnImageArtWorkOff);
                }
            }
            if (FBtnLyrics == null)
            {
                FBtnLyrics = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnLyrics));
                FBtnLyrics.Click += FBtnLyrics_Click;
                if (((Global)Application).FLyricsDisplay)
                {
                    FBtnLyrics.SetImageDrawable(FBtnImageLyricsOn);
                }
                else
                {
                    FBtnLyrics.SetImageDrawable(FBtnImageLyricsOff);
                }
            }
            if (FBtnRemotoCtrl == null)
            {
                // Uses the same type-code lookup as the others. This button closes the extra popup
                // after its own handler runs.
                FBtnRemotoCtrl = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnControl));
                FBtnRemotoCtrl.Click += BtnRemotoCtrl_Click;
                FBtnRemotoCtrl.Click += ClosePopupExtraButton;

                //フローティングコントローラーが前回有効だったとき、次回起動で権限があるかわからない時とりあえず無効にしておく
                if (((Global)Application).FRemoteCtrlOn)
                {
                    //正当な場所でチェックが有効にならなかったとき、もしかすると回避できるかもしれないので先に実行しておく
                    ((Global)Application).FRemoteCtrlOn = CheckOverlayPermission();
                }

                // Runs after the permission check above, so the button image reflects the flag as
                // it has just been corrected.
                UpdateControlerButton();
            }
            if (FBtnDigestPlay == null)
            {
                FBtnDigestPlay = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnDigest));
                FBtnDigestPlay.Click += BtnDigestPlay_Click;
                FBtnDigestPlay.LongClick += FBtnDigestPlay_LongClick;
                FBtnDigestPlay.LongClick += ClosePopupExtraButton;
                // Called once, right after the digest button is found, to give it its first image.
                UpdateDigestPlayButton();
            }
            if (FBtnSearch == null)
            {
                FBtnSearch = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnSearch));
                FBtnSearch.SetImageDrawable(FBtnImageSearch);
                FBtnSearch.Click += BtnSearch_Click;
                FBtnSearch.Click += ClosePopupExtraButton;
                FBtnSearch.LongClick += BtnSearch_LongClick;
                FBtnSearch.LongClick += ClosePopupExtraButton;
            }
            if (FBtnSleep == null)
            {
                FBtnSleep = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnSleep));
                FBtnSleep.SetImageDrawable(FBtnImageSleep);
                FBtnSleep.Click += BtnSleep_Click;
                FBtnSleep.Click += ClosePopupExtraButton;
            }
            if (FBtnAlarm == null)
            {
                FBtnAlarm = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnAlarm));
                FBtnAlarm.SetImageDrawable(FBtnImageAlarm);
                FBtnAlarm.Click += BtnAlarm_Click;
                FBtnAlarm.Click += ClosePopupExtraButton;
            }

            // The lock button is found only once, but its image is set again on every call,
            // outside the null check, from the current lock flag.
            if (FBtnLock == null)
            {
                FBtnLock = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnHold));
                FBtnLock.Click += FBtnLock_Click;
            }
            //たまにフリーズするので念のため
            if (((Global)Application).FLock)
            {
                FBtnLock.SetImageDrawable(FBtnImageLocked);
            }
            else
            {
                FBtnLock.SetImageDrawable(FBtnImageUnlocked);
            }

            if (FBtnEQ == null)
            {
                FBtnEQ = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnEQ));
                FBtnEQ.SetImageDrawable(FBtnImageEQ);
                FBtnEQ.Click += BtnEQ_Click;
                FBtnEQ.Click += ClosePopupExtraButton;
            }

            if (FBtnSetting == null)
            {
                FBtnSetting = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnSetting));
                FBtnSetting.SetImageDrawable(FBtnImageSetting);
                FBtnSetting.Click += BtnSetting_Click;
                FBtnSetting.Click += ClosePopupExtraButton;
            }
            if (FBtnAppExit == null)
            {
                FBtnAppExit = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnExit));
                FBtnAppExit.SetImageDrawable(FBtnImageAppExit);
                FBtnAppExit.Click += FBtnAppExit_Click;
                FBtnAppExit.Click += ClosePopupExtraButton;
            }

            if (FBtnReload == null)
            {
                FBtnReload = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnReload));
                FBtnReload.SetImageDrawable(FBtnImageReload);
                FBtnReload.Click += FBtnReload_Click;
                FBtnReload.Click += ClosePopupExtraButton;
            }

            if (FBtnTracking == null)
            {
                FBtnTracking = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnTracking));
                FBtnTracking.Click += FBtnTracking_Click;
                FBtnTracking.Click += ClosePopupExtraButton;
                FBtnTracking.LongClick += FBtnTracking_LongClick;
            }

            // The tracking image is also refreshed on every call, so it matches FCurrentTracking
            // even after the rows have been rebuilt.
            if (((Global)Application).FCurrentTracking)
            {
                FBtnTracking.SetImageDrawable(FBtnImageTrackingOn);
            }
            else
            {
                FBtnTracking.SetImageDrawable(FBtnImageTrackingOff);
            }

            if (FBtnPlaylist == null)
            {
                FBtnPlaylist = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnPlaylist));
                FBtnPlaylist.SetImageDrawable(FBtnImagePlayList);
                FBtnPlaylist.Click += FBtnPlaylist_Click;
                FBtnPlaylist.Click += ClosePopupExtraButton;
            }

            if (FBtnColorEditor == null)
            {
                FBtnColorEditor = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnEditor));
                FBtnColorEditor.SetImageDrawable(FBtnImageColorEditor);
                FBtnColorEditor.Click += FBtnColorEditor_Click;
                FBtnColorEditor.Click += ClosePopupExtraButton;
                FBtnColorEditor.LongClick += FBtnColorEditor_LongClick;
                FBtnColorEditor.LongClick += ClosePopupExtraButton;
            }

            //重いので拡張部分 520c
            if (FBtnMDX == null)
            {
                FBtnMDX = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnMDX));
                FBtnMDX.SetImageDrawable(FBtnImageMDX);
                FBtnMDX.Click += FBtnMDX_Click;
                FBtnMDX.Click += ClosePopupExtraButton;
            }
            if (FBtnShare == null)
            {
                FBtnShare = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnShare));
                FBtnShare.SetImageDrawable(FBtnImageShare);
                FBtnShare.Click += FBtnShare_Click;
                FBtnShare.Click += ClosePopupExtraButton;
            }
            if (FBtnColor == null)
            {
                FBtnColor = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnColor));
                FBtnColor.SetImageDrawable(FBtnImageColor);
                FBtnColor.Click += FBtnColor_Click;
                FBtnColor.Click += ClosePopupExtraButton;
                // A long press on the colour button goes to the same handler as a long press on
                // the colour editor button.
                FBtnColor.LongClick += FBtnColorEditor_LongClick;
                FBtnColor.LongClick += ClosePopupExtraButton;
            }

            if (FBtnRepeat == null)
            {
                FBtnRepeat = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnRepeat));
                FBtnRepeat.SetImageDrawable(FBtnImageRepeat);
                // The repeat button shares the panel repeat handler with the hidden repeat button
                // wired earlier.
                FBtnRepeat.Click += FPanelRepeat_Click;
                FBtnRepeat.Click += ClosePopupExtraButton;
            }

            if (FBtnProperty == null)
            {
                FBtnProperty = GetImageButtonFromIndex(GetButtonIndex(ButtonType.BtnProperty));
                FBtnProperty.SetImageDrawable(FBtnImageProperty);
                FBtnProperty.Click += FBtnProperty_Click;
                FBtnProperty.Click += ClosePopupExtraButton;
            }

            // Only turns the shuffle indicator on. When shuffle is off the icon keeps whatever
            // visibility it already has, and other code hides it.
            if (((Global)Application).FShufflePlay)
            {
                FPanelIcon2.Visibility = ViewStates.Visible;
            }

            //空の背景画像でもdrawableでセットしたセッティングを読み込む

            ChangeColor(((Global)Application).FColorPattern);

            // This flag is set only after every step above has finished. An exception earlier in
            // the method leaves it unchanged.
            FInitializeViewOK = true;
        }

        //縦持ち・横持ちのボタン配置（ボタン種類の並び）
        private string CurrentButtonLocation
        {
            // Portrait and landscape keep separate button orders. Every builder and lookup below
            // goes through this property, so all of them read the list for the current
            // orientation.
            get { return IsPortrait ? Global.Instance.FButtonLocation : Global.Instance.FButtonLocationLand; }
        }

        //ボタン配置順(縦、横、エキストラ)のボタン一覧。横の末尾のポップアップボタン、エキストラの末尾のダミーは除く
        private System.Collections.Generic.List<ImageButton> GetButtonList()
        {
            var LList = new System.Collections.Generic.List<ImageButton>();
            for (int I = 0; I < FVerticalButtonArea.ChildCount; I++)
            {
                LList.Add(FVerticalButtonArea.GetChildAt(I) as ImageButton);
            }
            for (int I = 0; I < FHorizontalButtonArea.ChildCount; I++)
            {
                ImageButton LButton = FHorizontalButtonArea.GetChildAt(I) as ImageButton;
                if (LButton != FPopupExtraButton)
                {
                    LList.Add(LButton);
                }
            }
            if (FExtraButtonLayout != null)
            {
                for (int I = 0; I < FExtraButtonLayout.ChildCount; I++)
                {
                    ImageButton LButton = FExtraButtonLayout.GetChildAt(I) as ImageButton;
                    if (LButton != FExtraAreaBtnDummy)
                    {
                        LList.Add(LButton);
                    }
                }
            }
            return LList;
        }

        //ボタンの種類からボタン配置順の番号を求める（無ければ-1）
        private int GetButtonIndex(ButtonType AType)
        {
            // Does a linear scan and returns the first button whose Tag matches the type code. If
            // a code appears twice, the earlier position wins.
            var LList = GetButtonList();
            for (int I = 0; I < LList.Count; I++)
            {
                if ((int)LList[I].Tag == (int)AType)
                {
                    return I;
                }
            }
            return -1;
        }

        //ボタン配置順の番号のボタン
        private ImageButton GetImageButtonFromIndex(int AIndex)
        {
            // Builds the button list afresh, so an index taken from GetButtonIndex must be used
            // before the rows are rebuilt. Both -1 and any index past the end give null.
            var LList = GetButtonList();
            if (AIndex < 0 || AIndex >= LList.Count)
            {
                return null;
            }
            return LList[AIndex];
        }

        //ボタン配置の先頭から縦ボタン、横ボタンを作る。残りはエキストラ(CreateExtraButtonPopup)
        private void CreateButton(int AVertCount, int AHorizCount)
        {
            // Uses the first AVertCount + AHorizCount entries of the location list, or fewer if
            // the list is shorter. Example: counts 3 and 4 put entries 0–2 in the vertical column
            // and entries 3–6 in the horizontal row, followed by the popup toggle, for five equal
            // slots in the row.
            string[] LLocation = CurrentButtonLocation.Split(',');

            // Both rows are emptied first, so each rebuild creates fresh ImageButtons instead of
            // adding to the old ones.
            FVerticalButtonArea.RemoveAllViews();
            FHorizontalButtonArea.RemoveAllViews();
            for (int I = 0; I < LLocation.Length && I < AVertCount + AHorizCount; I++)
            {
                ImageButton LButton = new ImageButton(this);
                // The Tag holds the numeric button type from the location list. GetButtonIndex
                // matches on this value, and int.Parse throws on an entry that is not a number.
                LButton.Tag = int.Parse(LLocation[I]);
                if (I < AVertCount)
                {
                    // A height of 0 with weight 1 makes all vertical buttons share the column
                    // height equally. The horizontal ones below do the same along the width.
                    LButton.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1f);
                    FVerticalButtonArea.AddView(LButton);
                }
                else
                {
                    LButton.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, 1f);
                    FHorizontalButtonArea.AddView(LButton);
                }
            }
            //横の末尾はエキストラボタンを開くボタン
            FPopupExtraButton.SetImageDrawable(FBtnImageExtra);
            // The popup toggle gets the same weight as the other horizontal buttons, so it takes
            // exactly one equal slot at the end of the row.
            FPopupExtraButton.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, 1f);
            FHorizontalButtonArea.AddView(FPopupExtraButton);

            // With no vertical buttons the column is set to Gone, so it takes no space at all.
            if (AVertCount == 0)
            {
                FVerticalButtonArea.Visibility = ViewStates.Gone;
            }
            else
            {
                FVerticalButtonArea.Visibility = ViewStates.Visible;
            }
        }

        //縦・横に入らなかった残りのボタンをエキストラボタンのポップアップに作る
        private void CreateExtraButtonPopup(int AExtraCount)
        {
            // LStart is the number of row children minus one, because the popup toggle is a child
            // but has no location entry. Example: 3 vertical plus 4 horizontal plus the toggle
            // gives 8 − 1 = 7, so the popup begins at entry 7. The loop also stops at the end of
            // the list, so an oversized extra count cannot read past it.
            string[] LLocation = CurrentButtonLocation.Split(',');
            int LStart = FVerticalButtonArea.ChildCount + FHorizontalButtonArea.ChildCount - 1;

            if (FExtraButtonLayout == null)
            {
                FExtraButtonLayout = new GridLayout(this);
            }
            // The grid is created once and emptied on each rebuild, so the popup always shows only
            // the current extra entries.
            FExtraButtonLayout.RemoveAllViews();
            for (int I = LStart; I < LLocation.Length && I < LStart + AExtraCount; I++)
            {
                ImageButton LButton = new ImageButton(this);
                LButton.Tag = int.Parse(LLocation[I]);
                FExtraButtonLayout.AddView(LButton);
            }
            //末尾はドラッグで移動先にするためのダミー
            if (FExtraAreaBtnDummy == null)
            {
                FExtraAreaBtnDummy = new ImageButton(this);
                FExtraAreaBtnDummy.Tag = (int)ButtonType.BtnDummy;
            }
            FExtraButtonLayout.AddView(FExtraAreaBtnDummy);

            if (FExtraButtonPopup == null)
            {
                // The popup window is configured only once, with a fully transparent background
                // and a size that wraps the grid. It is non-focusable, so the activity keeps its
                // input focus while the popup is open.
                FExtraButtonPopup = new PopupWindow(this);
                FExtraButtonPopupBackground = new ColorDrawable(Color.Argb(0, 0, 0, 0));
                FExtraButtonPopup.SetBackgroundDrawable(FExtraButtonPopupBackground);
                FExtraButtonPopup.Width = ViewGroup.LayoutParams.WrapContent;
                FExtraButtonPopup.Height = ViewGroup.LayoutParams.WrapContent;
                FExtraButtonPopup.Focusable = false;
                FExtraButtonPopup.OutsideTouchable = true;
                FExtraButtonPopup.Touchable = true;
            }
            // The content view is reassigned on every call, so the popup shows the grid as it has
            // just been rebuilt.
            FExtraButtonPopup.ContentView = FExtraButtonLayout;
            ValidateExtraButtonMargin();
        }

        //エキストラボタンを閉じる（エキストラのボタンを押した後）
        private void ClosePopupExtraButton(object sender, EventArgs e)
        {
            // Does nothing if the popup has not been created or is not showing. The plain
            // EventArgs parameter lets it be subscribed to both Click and LongClick events.
            if (FExtraButtonPopup != null && FExtraButtonPopup.IsShowing)
            {
                FExtraButtonPopup.Dismiss();
            }
        }

        //エキストラボタンの表示・非表示
        private void FPopupExtraButton_Click(object sender, EventArgs e)
        {
            if (FButtonEditMode)
            {
                //ボタン編集中はエキストラボタンが画面に出ている
                return;
            }
            // FExtraButtonPopup must already exist, which CreateExtraButtonPopup ensures during
            // InitializeView. The click toggles the popup: if it is showing it is dismissed,
            // otherwise it is opened.
            if (FExtraButtonPopup.IsShowing)
            {
                FExtraButtonPopup.Dismiss();
            }
            else
            {
                // Bottom and Right gravity anchor the popup to the window's lower right corner.
                // The y offset, equal to the row's height, lifts it so that it sits just above the
                // horizontal button row.
                FExtraButtonPopup.ShowAtLocation(FHorizontalButtonArea, GravityFlags.Bottom | GravityFlags.Right, 0, FHorizontalButtonArea.Height);
            }
        }

        //エキストラボタン長押しでボタンの配置変更の開始・終了
        private void FPopupExtraButton_LongClick(object sender, View.LongClickEventArgs e)
        {
            // The popup is closed before the button layout editing is toggled, so it is not left
            // showing at the same time.
            ClosePopupExtraButton(sender, e);
            ButtonSettingProc();
        }

        //パネル長押しで配色パターンの選択
        private void FPanelBK1_LongClick(object sender, View.LongClickEventArgs e)
        {
            DispColorSettingDialog();
        }

        //検索ボタン長押しで再生中のアーティストを検索
        private void BtnSearch_LongClick(object sender, View.LongClickEventArgs e)
        {
            // Searches with an empty string when nothing is playing. Any exception from the dialog
            // is swallowed, so a long press can never crash the activity.
            MusicData LData = Global.Instance.FCurrentPlayData;
            try
            {
                dispSearchDialog(LData == null ? "" : LData.Artist);
            }
            catch { }
        }

        //終了ボタン
        private void FBtnAppExit_Click(object sender, EventArgs e)
        {
            AppFinish();
        }

        //プレイリストボタン：プレイリスト(左のドロワー)の表示・非表示
        private void FBtnPlaylist_Click(object sender, EventArgs e)
        {
            // The shown/hidden state is kept in Global.Instance rather than read from the view.
            // The drawer is refilled only when it is opened, so it shows current data at that
            // moment.
            if (Global.Instance.FIsPlaylistDisplayed)
            {
                FLeftDrawerLayout.Visibility = ViewStates.Gone;
                Global.Instance.FIsPlaylistDisplayed = false;
            }
            else
            {
                FLeftDrawerLayout.Visibility = ViewStates.Visible;
                Global.Instance.FIsPlaylistDisplayed = true;
                UpdateLeftDrawer();
                //歌詞はプレイリスト表示中は出さない
                if (FLyricsPopup != null && FLyricsPopup.IsShowing)
                {
                    FLyricsPopup.Dismiss();
                }
            }
        }

        //プレイリスト(左のドロワー)の表示：一覧ではプレイリスト、プレイリストの中ではその曲
        private void UpdateLeftDrawer()
        {
            // The drawer has three views. At the root it shows all playlists, after the favourites
            // list has been rebuilt into the playlist collection. With no selection it shows the
            // list that is currently playing. Otherwise it shows the songs of the selected
            // playlist under that playlist's name.
            classPlaylist playlist = Global.Instance.FPlaylist;
            DrawerListViewAdapter adapter = FDrawerListView.Adapter as DrawerListViewAdapter;
            if (IsDrawerListViewRoot)
            {
                Global.Instance.FLMZaFavorites.MakeFavorPlayList(playlist);
                adapter.CurrentPlayList = playlist.PlayListForListView;
                FDrawerListTitleText.Text = GetString(Resource.String.PlayList_Title_List);
            }
            else if (playlist.Selection == null)
            {
                //再生中のリスト
                adapter.CurrentPlayList = playlist.CurrentPlayList;
                FDrawerListTitleText.Text = GetString(Resource.String.txtPlaylist);
            }
            else
            {
                adapter.CurrentPlayList = playlist.Selection.MusicList;
                FDrawerListTitleText.Text = playlist.Selection.Name;
            }
            // The current track is passed to the adapter as the selected item, so the row that is
            // playing can be marked.
            adapter.SelectedItem = Global.Instance.FCurrentPlayData;
            // "%1" in the source label is replaced by the name of the playlist playback came from,
            // or by the generic playlist text when PlayFrom is null.
            FDrawerFromText.Text = GetString(Resource.String.PlayList_From).Replace("%1", playlist.PlayFrom == null ? GetString(Resource.String.txtPlaylist) : playlist.PlayFrom.Name);
            FDrawerModeText.Text = GetString(playlist.PlayedMode == PlayMode.Shuffle ? Resource.String.PlayList_Mode_Shuffle : Resource.String.PlayList_Mode_Continue);
            // NotifyDataSetChanged is called last, once the list, titles and selection are all
            // set, so the list view redraws with all of them at once.
            adapter.NotifyDataSetChanged();
        }

        //プレイリストのタップ：一覧ではプレイリストを開き、プレイリストの中ではその曲から再生する
        private void FDrawerListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            classPlaylist playlist = Global.Instance.FPlaylist;
            DrawerListViewAdapter adapter = FDrawerListView.Adapter as DrawerListViewAdapter;
            if (IsDrawerListViewRoot)
            {
                // At the root, tapping the special "current" entry clears the selection, which
                // makes the drawer show the list now playing. Any other entry becomes the
                // selection. Either way the drawer leaves the root view.
                MusicData item = adapter[e.Position];
                playlist.SetSelection(item.ID == Common.SpecialPlaylist.Current ? null : item);
                IsDrawerListViewRoot = false;
            }
            else
            {
                // Inside a list, a tap starts sequential playback from the tapped position and
                // turns shuffle off, including its indicator. The queue name is updated only for a
                // named playlist. The last argument is true when browsing the list that is already
                // playing.
                if (playlist.Selection != null)
                {
                    Global.Instance.FQueName = playlist.Selection.Name;
                }
                playlist.PlayFrom = playlist.Selection;
                playlist.PlayedMode = PlayMode.Sequence;
                Global.Instance.FShufflePlay = false;
                FPanelIcon2.Visibility = ViewStates.Invisible;
                playCurrentListPosMusic(adapter.CurrentPlayList, e.Position, playlist.Selection == null);
            }
            // Called for both branches, so the drawer reflects the new selection or the newly
            // playing track.
            UpdateLeftDrawer();
        }

        //プレイリスト一覧に戻る
        private void FPlayListButtonRoot_Click(object sender, EventArgs e)
        {
            // Clearing the selection together with the root flag sends the drawer back to the list
            // of playlists.
            Global.Instance.FPlaylist.SetSelection(null);
            IsDrawerListViewRoot = true;
            UpdateLeftDrawer();
        }

        //リロードボタン：曲の情報を読み込み直す
        private void FBtnReload_Click(object sender, EventArgs e)
        {
            ReloadMusicData();
        }

        //カレント選択ボタン：再生中の曲をリストで選択し続けるかどうか
        private void FBtnTracking_Click(object sender, EventArgs e)
        {
            // Turning tracking on selects the playing track in the list straight away. Turning it
            // off only changes the image and leaves the current selection where it is.
            Global.Instance.FCurrentTracking = !Global.Instance.FCurrentTracking;
            if (Global.Instance.FCurrentTracking)
            {
                FBtnTracking.SetImageDrawable(FBtnImageTrackingOn);
                setListViewSelection();
            }
            else
            {
                FBtnTracking.SetImageDrawable(FBtnImageTrackingOff);
            }
        }

        //カレント選択ボタン長押し：再生中の曲のタブへ移って選択する
        private void FBtnTracking_LongClick(object sender, View.LongClickEventArgs e)
        {
            // Does nothing when there is no current list type (negative) or nothing is playing.
            int LType = Global.Instance.FCurrentPlayListType;
            if (LType < 0 || Global.Instance.FCurrentPlayData == null)
            {
                return;
            }
            // The tab is switched only if a fragment exists for that list type. The list selection
            // is attempted either way.
            if (GetFrangmentIndexFromType(LType) >= 0)
            {
                SetTab(LType);
            }
            setListViewSelection();
        }
    }
}
