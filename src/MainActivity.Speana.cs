/*
 * Drives the spectrum analyzer panel of the main screen: a settings popup opened by long-pressing
 * the analyzer area, the handlers behind its controls, and the start, stop, pause and resume of an
 * Android Visualizer. Each control handler writes an activity field, often with separate portrait
 * and landscape values, then calls UpdatePanelSetting and usually SpeanaChange so the change
 * reaches the drawing view. StartVisualizer creates the SpectrumAnalyzerSurfaceView and the
 * Visualizer once and shares them through the Global application object (FSpeAna, FVS). Capture
 * only runs while Global.FVisualizerFlag is set and the player has an audio session ID of 0 or
 * more. Pause and Resume act on the Visualizer that StartVisualizer stored.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Support.V7.App;
using Android.Content.Res;
using Android.Views;
using Android.Graphics;
using Android.Support.V4.View;
using Android;
using Android.Content;
using System;
using Java.IO;
using HtmlAgilityPack;
using static Android.Provider.MediaStore;
using static Java.Util.Jar.Attributes;
using Android.Database;
using Android.Webkit;
using Google.Android.Vending.Licensing;
using Android.Graphics.Drawables;
using Android.Media;
using static Android.Preferences.PreferenceManager;
using AndroidGraphics = Android.Graphics;
using static Android.Icu.Util.ULocale;
using Android.Graphics.Drawables.Shapes;
using Android.Views.Animations;
using static Android.Support.V4.Media.App.NotificationCompat;
using Android.Gestures;
using static Android.Icu.Text.ListFormatter;
using static Android.Media.Audiofx.Visualizer;
using Android.Media.Audiofx;
using static Android.Provider.SyncStateContract;
using System.Runtime.CompilerServices;
using Android.Icu.Text;
using static Android.Content.ClipData;
using static Android.Graphics.BitmapFactory;
using static Android.Icu.Text.CaseMap;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using Android.Service.Media;


namespace LMZa
{
    public partial class MainActivity : AppCompatActivity,
        Android.Content.IServiceConnection,
        ViewPager.IOnPageChangeListener,
        ColorSettingDialog.IOnColorPatternChangedListener,
        View.IOnSystemUiVisibilityChangeListener,
        ILicenseCheckerCallback
    {
        /// <summary>
        /// Opens the analyzer settings popup, building it only on first use. On every call it loads
        /// the controls from the current fields for the current orientation, tints them with the
        /// app's button colour and shows the popup over FInfoArea. Any exception is swallowed, so a
        /// failure anywhere simply leaves the popup unshown.
        /// </summary>
        private void FSpeanaArea_LongClick(object sender, View.LongClickEventArgs e)
        {
            try
            {
                // The popup, its child controls and their event handlers are created once and then
                // reused, so the handlers are never subscribed twice.
                if (FSpeanaSettingPopup == null)
                {
                    FSpeanaSettingPopup = new PopupWindow();
                    // The popup matches FInfoArea's width as measured at creation time. It is not
                    // resized on later calls.
                    FSpeanaSettingPopup.Width = FInfoArea.Width;
                    FSpeanaSettingPopup.Height = ViewGroup.LayoutParams.WrapContent;
                    // Alpha 208 of 255 leaves the background slightly see-through.
                    FSpeanaSettingPopupBackground = new ColorDrawable(AndroidGraphics.Color.Argb(208, 0, 1, 17));
                    FSpeanaSettingPopup.SetBackgroundDrawable(FSpeanaSettingPopupBackground);
                    View popupView = LayoutInflater.Inflate(Resource.Layout.Panel_SpeanaSetting, null);
                    FSpeanaSettingPopup.ContentView = popupView;
                    FSpeanaSettingPopup.Focusable = true;
                    FSpeanaSettingPopup.OutsideTouchable = true;
                    FSpeanaSettingPopup.Touchable = true;
                    FSpeanaSpeedText = popupView.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_Speed_Text);
                    FSpeanaSpeedSeek = popupView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_Speed);
                    FSpeanaBarNumberSeek = popupView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber);
                    FSpeanaBarNumberText = popupView.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_BarNumber_Text);
                    FSpeanaBarWidthSeek = popupView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarWidth);
                    FSpeanaBarWidthText = popupView.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_BarWidth_Text);
                    FSpeanaBarHeightSeek = popupView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_Height);
                    FSpeanaBarHeightText = popupView.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_Height_Text);
                    FSpeanaPeakHoldTimeSeek = popupView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_PeakHoldTime);
                    FSpeanaPeakHoldTimeText = popupView.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_PeakHoldTime_Text);
                    FSpeanaPeakHoldSpeedSeek = popupView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_PeakHoldSpeed);
                    FSpeanaPeakHoldSpeedText = popupView.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_PeakHoldSpeed_Text);
                    FPeakHoldOff = popupView.FindViewById<RadioButton>(Resource.Id.Panel_SpeanaSetting_PeakHoldOff);
                    FPeakHoldFix = popupView.FindViewById<RadioButton>(Resource.Id.Panel_SpeanaSetting_PeakHoldFix);
                    FPeakHoldVar = popupView.FindViewById<RadioButton>(Resource.Id.Panel_SpeanaSetting_PeakHoldVar);
                    FSpeanaMonochrome = popupView.FindViewById<CheckBox>(Resource.Id.Panel_SpeanaSetting_Monochrome);
                    FSpeanaNormal = popupView.FindViewById<RadioButton>(Resource.Id.Panel_SpeanaSetting_Normal);
                    FSpeanaReverse = popupView.FindViewById<RadioButton>(Resource.Id.Panel_SpeanaSetting_Reverse);
                    FSpeanaRain = popupView.FindViewById<RadioButton>(Resource.Id.Panel_SpeanaSetting_Rain);
                    // Only the managed wrapper is released here. The popup still holds the
                    // inflated view as its content, and the child controls found above stay
                    // usable.
                    popupView.Dispose();

                    FSpeanaNormal.Click += FSpeanaNormal_Click;
                    FSpeanaReverse.Click += FSpeanaReverse_Click;
                    FSpeanaRain.Click += FSpeanaRain_Click;
                    FSpeanaMonochrome.Click += FSpeanaMonochrome_Click;
                    FPeakHoldOff.Click += FPeakHoldOff_Click;
                    FPeakHoldFix.Click += FPeakHoldFix_Click;
                    FPeakHoldVar.Click += FPeakHoldVar_Click;

                    FSpeanaSpeedSeek.ProgressChanged += FSpeanaSpeedSeek_ProgressChanged;
                    FSpeanaBarNumberSeek.ProgressChanged += FSpeanaBarNumberSeek_ProgressChanged;
                    FSpeanaBarWidthSeek.ProgressChanged += FSpeanaBarWidthSeek_ProgressChanged;
                    FSpeanaPeakHoldTimeSeek.ProgressChanged += FSpeanaPeakHoldTimeSeek_ProgressChanged;
                    FSpeanaPeakHoldSpeedSeek.ProgressChanged += FSpeanaPeakHoldSpeedSeek_ProgressChanged;

                    FSpeanaSpeedSeek.StopTrackingTouch += FSpeanaSpeedSeek_StopTrackingTouch;
                    FSpeanaBarNumberSeek.StopTrackingTouch += FSpeanaBarNumberSeek_StopTrackingTouch;
                    FSpeanaBarWidthSeek.StopTrackingTouch += FSpeanaBarWidthSeek_StopTrackingTouch;
                    FSpeanaPeakHoldTimeSeek.StopTrackingTouch += FSpeanaPeakHoldTimeSeek_StopTrackingTouch;
                    FSpeanaPeakHoldSpeedSeek.StopTrackingTouch += FSpeanaPeakHoldSpeedSeek_StopTrackingTouch;

                    FSpeanaBarHeightSeek.StopTrackingTouch += FSpeanaBarHeightSeek_StopTrackingTouch;
                    FSpeanaBarHeightSeek.ProgressChanged += FSpeanaBarHeightSeek_ProgressChanged;
                }

                // The type codes here match the click handlers: 0 is Normal, 1 is Reverse and 2 is
                // Rain. Any other value checks no button and leaves the radios as they were.
                switch (FSpeanaType)
                {
                    case 0:
                        FSpeanaNormal.Checked = true;
                        break;
                    case 1:
                        FSpeanaReverse.Checked = true;
                        break;
                    case 2:
                        FSpeanaRain.Checked = true;
                        break;
                }
                // FSpeanaTransparent is the state the Monochrome check box edits. Its label swaps
                // between the Monochrome and Multicolor strings to match.
                FSpeanaMonochrome.Checked = FSpeanaTransparent;
                if (FSpeanaTransparent == true)
                {
                    FSpeanaMonochrome.Text = GetString(Resource.String.Monochrome);
                }
                else
                {
                    FSpeanaMonochrome.Text = GetString(Resource.String.Multicolor);
                }

                // The peak hold codes match the click handlers: 0 is Off, 1 is Fix and 2 is Var.
                switch (FSpeanaPeakHold)
                {
                    case 0:
                        FPeakHoldOff.Checked = true;
                        break;
                    case 1:
                        FPeakHoldFix.Checked = true;
                        break;
                    case 2:
                        FPeakHoldVar.Checked = true;
                        break;
                }

                // Portrait and landscape keep separate values for speed, bar number, bar width,
                // peak hold time, peak hold speed and height. Only the set for the current
                // orientation is loaded into the sliders.
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    // When no maximum extra height is known yet, ValidateButtonAreaLayout(true) is
                    // queued to run after this handler returns. The height slider below is still
                    // given the current value of 0 or less in this call.
                    if (((Global)Application).FSpeanaHeightMax <= 0)
                    {
                        Handler handler = new Handler();
                        handler.Post(
                            delegate ()
                            {
                                ValidateButtonAreaLayout(true);
                            }
                        );
                        handler.Dispose();
                    }
                    // The bar number slider is offset by 8 and the bar width slider by 1, so
                    // progress 0 means 8 bars or width 1. For example, 32 bars gives progress 24.
                    FSpeanaSpeedSeek.Progress = FSpeanaDownSpeed;
                    FSpeanaBarNumberSeek.Progress = FSpeanaBarNumber - 8;
                    FSpeanaBarWidthSeek.Progress = FSpeanaBarWidth - 1;
                    FSpeanaPeakHoldTimeSeek.Progress = FSpeanaPeakHoldTime;
                    FSpeanaPeakHoldSpeedSeek.Progress = FSpeanaPeakHoldSpeed;

                    // Labels show value/maximum, with the same offsets added to the slider
                    // maximum. For example, a bar number Max of 56 gives "32/64" for 32 bars.
                    FSpeanaBarNumberText.Text = FSpeanaBarNumber.ToString() + "/" + (FSpeanaBarNumberSeek.Max + 8).ToString();
                    FSpeanaBarWidthText.Text = FSpeanaBarWidth.ToString() + "/" + (FSpeanaBarWidthSeek.Max + 1).ToString();
                    FSpeanaPeakHoldTimeText.Text = FSpeanaPeakHoldTime.ToString() + "/" + FSpeanaPeakHoldTimeSeek.Max.ToString();
                    FSpeanaPeakHoldSpeedText.Text = FSpeanaPeakHoldSpeed.ToString() + "/" + FSpeanaPeakHoldSpeedSeek.Max.ToString();
                    FSpeanaSpeedText.Text = FSpeanaDownSpeed.ToString() + "/" + FSpeanaSpeedSeek.Max.ToString();

                    // The height slider edits only the extra height added to the base analyzer
                    // height. Its maximum and current extra both come from Global.
                    FSpeanaBarHeightSeek.Max = ((Global)Application).FSpeanaHeightMax;
                    FSpeanaBarHeightSeek.Progress = ((Global)Application).FSpeanaHeightPlus;
                }
                else
                {
                    if (((Global)Application).FSpeanaHeightMaxLand <= 0)
                    {
                        Handler handler = new Handler();
                        handler.Post(
                            delegate ()
                            {
                                ValidateButtonAreaLayout(true);
                            }
                        );
                        handler.Dispose();
                    }
                    FSpeanaSpeedSeek.Progress = FSpeanaDownSpeedLand;
                    FSpeanaBarNumberSeek.Progress = FSpeanaBarNumberLand - 8;
                    FSpeanaBarWidthSeek.Progress = FSpeanaBarWidthLand - 1;
                    FSpeanaPeakHoldTimeSeek.Progress = FSpeanaPeakHoldTimeLand;
                    FSpeanaPeakHoldSpeedSeek.Progress = FSpeanaPeakHoldSpeedLand;

                    FSpeanaBarNumberText.Text = FSpeanaBarNumberLand.ToString() + "/" + (FSpeanaBarNumberSeek.Max + 8).ToString();
                    FSpeanaBarWidthText.Text = FSpeanaBarWidthLand.ToString() + "/" + (FSpeanaBarWidthSeek.Max + 1).ToString();
                    FSpeanaPeakHoldTimeText.Text = FSpeanaPeakHoldTimeLand.ToString() + "/" + FSpeanaPeakHoldTimeSeek.Max.ToString();
                    FSpeanaPeakHoldSpeedText.Text = FSpeanaPeakHoldSpeedLand.ToString() + "/" + FSpeanaPeakHoldSpeedSeek.Max.ToString();
                    FSpeanaSpeedText.Text = FSpeanaDownSpeedLand.ToString() + "/" + FSpeanaSpeedSeek.Max.ToString();

                    FSpeanaBarHeightSeek.Max = ((Global)Application).FSpeanaHeightMaxLand;
                    FSpeanaBarHeightSeek.Progress = ((Global)Application).FSpeanaHeightPlusLand;
                }
                // The height label counts from 1. With Max 100 and progress 0 it reads "1/101".
                FSpeanaBarHeightText.Text = (FSpeanaBarHeightSeek.Progress + 1).ToString() + "/" + (FSpeanaBarHeightSeek.Max + 1).ToString();

                // A maximized lyrics popup is switched back before the settings popup appears. The
                // flag is cleared first, so LyricsPopupMaxMin runs with FLyricsPopupMaximize
                // already false.
                if (FLyricsPopup != null && FLyricsPopup.IsShowing == true)
                {
                    if (FLyricsPopupMaximize == true)
                    {
                        FLyricsPopupMaximize = false;
                        LyricsPopupMaxMin();
                    }
                }



                // Slider thumbs are tinted on every API level. How the progress track is tinted
                // depends on the version checks below.
                Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaSpeedSeek.Thumb, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaBarNumberSeek.Thumb, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaBarWidthSeek.Thumb, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaPeakHoldTimeSeek.Thumb, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaPeakHoldSpeedSeek.Thumb, (int)Global.Instance.FLMZaColor.ColorButtonOn);

                Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaBarHeightSeek.Thumb, (int)Global.Instance.FLMZaColor.ColorButtonOn);

                // From API 23 the track drawables are tinted directly.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaSpeedSeek.ProgressDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaBarNumberSeek.ProgressDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaBarWidthSeek.ProgressDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaPeakHoldTimeSeek.ProgressDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaPeakHoldSpeedSeek.ProgressDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaBarHeightSeek.ProgressDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                }
                else if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // On API 21 and 22 the track is cast to StateListDrawable and recoloured with
                    // a SrcIn filter. A failed cast is swallowed and leaves the default colours.
                    try
                    {
                        ((StateListDrawable)FSpeanaSpeedSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((StateListDrawable)FSpeanaBarNumberSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((StateListDrawable)FSpeanaBarWidthSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((StateListDrawable)FSpeanaPeakHoldTimeSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((StateListDrawable)FSpeanaPeakHoldSpeedSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((StateListDrawable)FSpeanaBarHeightSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Below API 21 the track is treated as a LayerDrawable instead, with the same
                    // SrcIn filter and the same silent fallback.
                    try
                    {
                        ((LayerDrawable)FSpeanaSpeedSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((LayerDrawable)FSpeanaBarNumberSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((LayerDrawable)FSpeanaBarWidthSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((LayerDrawable)FSpeanaPeakHoldTimeSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((LayerDrawable)FSpeanaPeakHoldSpeedSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                        ((LayerDrawable)FSpeanaBarHeightSeek.ProgressDrawable).SetColorFilter(Global.Instance.FLMZaColor.ColorButtonOn, PorterDuff.Mode.SrcIn);
                    }
                    catch
                    {
                    }
                }

                // Check box and radio button marks are tinted through their button drawables on
                // API 23 and above. Older levels use a shared on/off ColorStateList instead.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaMonochrome.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FPeakHoldOff.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FPeakHoldFix.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FPeakHoldVar.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaNormal.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaReverse.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSpeanaRain.ButtonDrawable, (int)Global.Instance.FLMZaColor.ColorButtonOn);
                }
                else
                {
                    try
                    {
                        // One state list built from LMZaColor.ButtonOnOffState and the app's
                        // on/off colours is applied to all seven buttons. The using block then
                        // disposes its managed wrapper.
                        using (ColorStateList csl = new ColorStateList(LMZaColor.ButtonOnOffState, Global.Instance.FLMZaColor.IntButtonOnOff))
                        {
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FSpeanaMonochrome, csl);
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FPeakHoldOff, csl);
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FPeakHoldFix, csl);
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FPeakHoldVar, csl);
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FSpeanaNormal, csl);
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FSpeanaReverse, csl);
                            Android.Support.V4.Widget.CompoundButtonCompat.SetButtonTintList(FSpeanaRain, csl);
                        }
                    }
                    catch
                    {
                    }
                }

                // The vertical offset of minus the anchor's height moves the drop-down up so its
                // top lines up with the top of FInfoArea.
                FSpeanaSettingPopup.ShowAsDropDown(FInfoArea, 0, -FInfoArea.Height);
            }
            catch
            {
            }
        }

        //スペアナの開始：Visualizer の FFT を OnDataCaptureListener でスペアナに渡す
        private bool StartVisualizer()
        {
            // Returns true only when capture was set up and enabled. It returns false when the
            // visualizer flag is off, when there is no player or valid audio session, or when any
            // step throws.
            Global app = (Global)Application;
            if (!app.FVisualizerFlag)
            {
                return false;
            }
            LMZaMediaPlayerService player = app.FLMZaPlayer;
            // An AudioSessionID below 0 is treated as "no session to attach to".
            if (player == null || player.AudioSessionID < 0)
            {
                return false;
            }
            try
            {
                // The drawing view is created and added to FSpeanaArea only once, filling the
                // area. It is also published as Global.FSpeAna for other code to reach.
                if (FSpeAna == null)
                {
                    FSpeAna = new SpectrumAnalyzerSurfaceView(this);
                    FSpeanaArea.AddView(FSpeAna, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                    app.FSpeAna = FSpeAna;
                }
                // The view gets the portrait or landscape set of parameters according to the
                // current orientation. The remaining settings below are shared by both
                // orientations.
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    FSpeAna.PeakHoldTime = FSpeanaPeakHoldTime;
                    FSpeAna.PeakHoldSpeed = FSpeanaPeakHoldSpeed;
                    FSpeAna.DownSpeed = FSpeanaDownSpeed;
                    FSpeAna.BarNumber = FSpeanaBarNumber;
                    FSpeAna.BarWidth = FSpeanaBarWidth;
                }
                else
                {
                    FSpeAna.PeakHoldTime = FSpeanaPeakHoldTimeLand;
                    FSpeAna.PeakHoldSpeed = FSpeanaPeakHoldSpeedLand;
                    FSpeAna.DownSpeed = FSpeanaDownSpeedLand;
                    FSpeAna.BarNumber = FSpeanaBarNumberLand;
                    FSpeAna.BarWidth = FSpeanaBarWidthLand;
                }
                FSpeAna.SpeanaType = FSpeanaType;
                FSpeAna.PeakHold = FSpeanaPeakHold;
                FSpeAna.Transparent = FSpeanaTransparent;
                // The area is made visible here. StopVisualizer hides it again only when the
                // visualizer flag is off.
                FSpeanaArea.Visibility = ViewStates.Visible;

                // The capture listener is created once, bound to FSpeAna, and reused on later
                // starts.
                if (FCaptureListener == null)
                {
                    FCaptureListener = new OnDataCaptureListener(FSpeAna);
                }
                // An existing Global.FVS is reused as is. A new Visualizer on the player's session
                // is built only after StopVisualizer has cleared it.
                Android.Media.Audiofx.Visualizer vs = app.FVS;
                if (vs == null)
                {
                    vs = new Android.Media.Audiofx.Visualizer(player.AudioSessionID);
                    // GetCaptureSizeRange returns the minimum and the maximum, and index 1 selects
                    // the largest capture size.
                    int[] range = Android.Media.Audiofx.Visualizer.GetCaptureSizeRange();
                    vs.SetCaptureSize(range[1]);
                    app.FVS = vs;
                }
                // Captures at half the platform's maximum rate, which is given in millihertz. The
                // false and true arguments request FFT data only, with no waveform.
                vs.SetDataCaptureListener(FCaptureListener, Android.Media.Audiofx.Visualizer.MaxCaptureRate / 2, false, true);
                // Capture stays off until this call. PauseVisualizer and ResumeVisualizer toggle
                // this same flag later.
                vs.SetEnabled(true);
                return true;
            }
            catch
            {
                // Any failure is swallowed and reported only as false. A Visualizer already stored
                // in Global.FVS before the failure stays there.
                return false;
            }
        }

        //スペアナの終了：Visualizer を解放する（スペアナを消したときは表示エリアも隠す）
        private bool StopVisualizer()
        {
            // Releases the shared Visualizer but keeps FSpeAna and FCaptureListener for the next
            // StartVisualizer.
            Global app = (Global)Application;
            Android.Media.Audiofx.Visualizer vs = app.FVS;
            // The Global reference is cleared before release is attempted. Even if release throws,
            // the next start or resume builds a fresh Visualizer.
            app.FVS = null;
            try
            {
                if (vs != null)
                {
                    // Capture is disabled and the listener detached before Release and Dispose.
                    vs.SetEnabled(false);
                    vs.SetDataCaptureListener(null, 0, false, false);
                    vs.Release();
                    vs.Dispose();
                }
            }
            catch
            {
                return false;
            }
            // The area is hidden only when the user has turned the visualizer off. When the method
            // returns false, the area's visibility is left unchanged.
            if (!app.FVisualizerFlag && FSpeanaArea != null)
            {
                FSpeanaArea.Visibility = ViewStates.Gone;
            }
            return true;
        }

        //画面が隠れている間は取り込みを止める
        private void PauseVisualizer()
        {
            // Disables capture but keeps the instance, so ResumeVisualizer can re-enable it
            // cheaply. The null-conditional makes this a no-op when none exists.
            try
            {
                ((Global)Application).FVS?.SetEnabled(false);
            }
            catch { }
        }

        //取り込みを再開する（まだ無ければ開始）
        private void ResumeVisualizer()
        {
            // Does nothing while the visualizer flag is off. Errors, including a false result from
            // StartVisualizer, are ignored.
            Global app = (Global)Application;
            if (!app.FVisualizerFlag)
            {
                return;
            }
            try
            {
                // With no stored Visualizer the full start path runs. Otherwise the existing
                // capture is just re-enabled.
                if (app.FVS == null)
                {
                    StartVisualizer();
                }
                else
                {
                    app.FVS.SetEnabled(true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Only updates the label while the height slider is dragged. The layout change waits for
        /// StopTrackingTouch.
        /// </summary>
        private void FSpeanaBarHeightSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Uses the same 1-based value/maximum format as the label set when the popup opens.
            FSpeanaBarHeightText.Text = (e.Progress + 1).ToString() + "/" + (FSpeanaBarHeightSeek.Max + 1).ToString();
        }

        /// <summary>
        /// Applies the chosen extra height when the user lets go of the height slider. It resizes
        /// both the analyzer area and the playlist spacer, then stores the extra height in Global
        /// for the current orientation.
        /// </summary>
        private void FSpeanaBarHeightSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            try
            {
                // FSpeanaArea's layout parameters are changed in place and assigned back so the
                // new height takes effect.
                ViewGroup.LayoutParams lp = FSpeanaArea.LayoutParameters;
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    // Height is the orientation's base height plus the slider progress. For
                    // example, a base of 200 with progress 50 gives 250.
                    lp.Height = ((Global)Application).FSpeanaHeight + e.SeekBar.Progress;
                    ((Global)Application).FSpeanaHeightPlus = e.SeekBar.Progress;
                }
                else
                {
                    lp.Height = ((Global)Application).FSpeanaHeightLand + e.SeekBar.Progress;
                    ((Global)Application).FSpeanaHeightPlusLand = e.SeekBar.Progress;
                }
                FSpeanaArea.LayoutParameters = lp;
                // FPlaylistSpace is kept at the same height as the analyzer area.
                ViewGroup.LayoutParams lpp = FPlaylistSpace.LayoutParameters;
                lpp.Height = lp.Height;
                FPlaylistSpace.LayoutParameters = lpp;
                // UpdatePanelSetting runs before SpeanaChange, and SpeanaChange has its own try. A
                // failure in SpeanaChange therefore does not stop the queued layout check.
                UpdatePanelSetting();
                try
                {
                    SpeanaChange();
                }
                catch { }

                // ValidateButtonAreaLayout(false) is queued so it runs after this handler returns
                // and the new heights are in place.
                Handler handler = new Handler();
                handler.Post(
                    delegate ()
                    {
                        ValidateButtonAreaLayout(false);
                    }
                );
                handler.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three peak hold handlers act only when their radio ends up checked. They store codes
        /// 2, 1 and 0, the values the popup maps back to these buttons.
        /// </summary>
        private void FPeakHoldVar_Click(object sender, EventArgs e)
        {
            // A click that leaves this radio unchecked changes nothing.
            if (FPeakHoldVar.Checked == true)
            {
                FSpeanaPeakHold = 2;
                UpdatePanelSetting();

                try
                {
                    SpeanaChange();
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores code 1, the value the popup maps back to the Fix radio.
        /// </summary>
        private void FPeakHoldFix_Click(object sender, EventArgs e)
        {
            if (FPeakHoldFix.Checked == true)
            {
                FSpeanaPeakHold = 1;
                UpdatePanelSetting();

                try
                {
                    SpeanaChange();
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores code 0, the value the popup maps back to the Off radio.
        /// </summary>
        private void FPeakHoldOff_Click(object sender, EventArgs e)
        {
            if (FPeakHoldOff.Checked == true)
            {
                FSpeanaPeakHold = 0;
                UpdatePanelSetting();

                try
                {
                    SpeanaChange();
                }
                catch { }
            }
        }

        /// <summary>
        /// Copies the check box state into FSpeanaTransparent and relabels the box, then saves and
        /// redraws. It does this on both checking and unchecking.
        /// </summary>
        private void FSpeanaMonochrome_Click(object sender, EventArgs e)
        {
            bool Checked = FSpeanaMonochrome.Checked;
            FSpeanaTransparent = Checked;
            if (Checked == true)
            {
                FSpeanaMonochrome.Text = GetString(Resource.String.Monochrome);
            }
            else
            {
                FSpeanaMonochrome.Text = GetString(Resource.String.Multicolor);
            }

            UpdatePanelSetting();
            try
            {
                SpeanaChange();
            }
            catch { }
        }

        /// <summary>
        /// Stores code 2, the value the popup maps back to the Rain radio.
        /// </summary>
        private void FSpeanaRain_Click(object sender, EventArgs e)
        {
            if (FSpeanaRain.Checked == true)
            {
                FSpeanaType = 2;
                UpdatePanelSetting();

                try
                {
                    SpeanaChange();
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores code 1, the value the popup maps back to the Reverse radio.
        /// </summary>
        private void FSpeanaReverse_Click(object sender, EventArgs e)
        {
            if (FSpeanaReverse.Checked == true)
            {
                FSpeanaType = 1;
                UpdatePanelSetting();

                try
                {
                    SpeanaChange();
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores code 0, the value the popup maps back to the Normal radio.
        /// </summary>
        private void FSpeanaNormal_Click(object sender, EventArgs e)
        {
            if (FSpeanaNormal.Checked == true)
            {
                FSpeanaType = 0;
                UpdatePanelSetting();

                try
                {
                    SpeanaChange();
                }
                catch { }
            }
        }

        /// <summary>
        /// Calls only UpdatePanelSetting and not SpeanaChange. No speed field is written in this
        /// method.
        /// </summary>
        private void FSpeanaSpeedSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            UpdatePanelSetting();
        }

        /// <summary>
        /// Writes the bar count for the current orientation only. The other orientation keeps its
        /// own value.
        /// </summary>
        private void FSpeanaBarNumberSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                // Adds back the slider's offset of 8, so progress 0 gives 8 bars and progress 24
                // gives 32.
                FSpeanaBarNumber = e.SeekBar.Progress + 8;
            }
            else
            {
                FSpeanaBarNumberLand = e.SeekBar.Progress + 8;
            }

            UpdatePanelSetting();
            try
            {
                SpeanaChange();
            }
            catch { }
        }

        /// <summary>
        /// Writes the bar width for the current orientation only, then saves and redraws.
        /// </summary>
        private void FSpeanaBarWidthSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                // Adds back the offset of 1, so progress 0 gives width 1.
                FSpeanaBarWidth = e.SeekBar.Progress + 1;
            }
            else
            {
                FSpeanaBarWidthLand = e.SeekBar.Progress + 1;
            }

            UpdatePanelSetting();
            try
            {
                SpeanaChange();
            }
            catch { }
        }

        /// <summary>
        /// Calls only UpdatePanelSetting, with no SpeanaChange. No peak hold time field is written
        /// in this method.
        /// </summary>
        private void FSpeanaPeakHoldTimeSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            UpdatePanelSetting();
        }

        /// <summary>
        /// Calls only UpdatePanelSetting, with no SpeanaChange. No peak hold speed field is written
        /// in this method.
        /// </summary>
        private void FSpeanaPeakHoldSpeedSeek_StopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            UpdatePanelSetting();
        }

        /// <summary>
        /// Updates only the label while dragging, using the same offset of 8. FSpeanaBarNumber or
        /// FSpeanaBarNumberLand changes only when the user lets go.
        /// </summary>
        private void FSpeanaBarNumberSeek_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            FSpeanaBarNumberText.Text = (e.Progress + 8).ToString() + "/" + (FSpeanaBarNumberSeek.Max + 8).ToString();
        }
    }
}
