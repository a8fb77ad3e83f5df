/*
 * Holds a group of MainActivity features that share the app-wide Global.Instance state: sharing
 * the playing track with its artwork, cycling the repeat mode, a help overlay, and toggles for
 * lyrics and artwork. It also runs a draggable, resizable artwork popup, controls the status bar
 * and full-screen mode, and stores panel settings. The help overlay works in a fixed order.
 * FHelper_Click moves the extra buttons into view, prepares the overlay popup, and then posts
 * DispHelper. DispHelper places one tinted mark per control through AddHelper. Tapping a mark
 * opens Help_Click's text popup, and dismissing the overlay undoes the extra-button move and
 * restores the status bar setting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.InputMethodServices;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using PopupMenu = Android.Widget.PopupMenu;
using Java.Nio.FileNio;
using Google.Android.Vending.Licensing;
using Android.Database;
using Android.Graphics.Drawables.Shapes;
using Android.Webkit;
using Android.Service.Notification;
using Android.Media.Session;
using HtmlAgilityPack;

namespace LMZa{
    /// <summary>メインアクティビティクラス</summary>
    public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback{
        /// <summary>
        /// Portrait value passed through UpdatePanelSetting to the panel setting store; the field
        /// below is its counterpart with the Land suffix.
        /// </summary>
        private int FSpeanaDownSpeed;
        private int FSpeanaDownSpeedLand;


        #region "プロパティ"

        private void FBtnProperty_Click(object sender, System.EventArgs e) {
            DispProperty();
        }

        private void FBtnColor_Click(object sender, System.EventArgs e) {
            DispColorSettingDialog();
        }

        /// <summary>
        /// Async void because it is an event handler. The chooser only opens after the artwork PNG
        /// has been written, since the stream must already be attached to the builder when the
        /// chooser starts.
        /// </summary>
        private async void FBtnShare_Click(object sender, System.EventArgs e) {
            var bmp = Global.Instance.FArtwork;

            // The builder is disposed when the using block ends, which is after the await and
            // after StartChooser.
            using (var builder = Android.Support.V4.App.ShareCompat.IntentBuilder.From(this)) {
                MusicData TempPlayData = Global.Instance.FCurrentPlayData;
                // With nothing playing, the method returns before any chooser is shown, and the
                // builder is still disposed.
                if (TempPlayData == null) return;
                // The share text is "Title - Artist", then a resource string, then two hashtags,
                // with one item per line.
                builder.SetText(TempPlayData.Title + " - " + TempPlayData.Artist + "\n" + GetString(Resource.String.SupportBilling) + "\n#NowPlaying\n#LMZa");
                if (bmp != null) {
                    // On failure ShareImageProc switches the type back to text/plain, so the
                    // chooser still opens with just the text.
                    await ShareImageProc(bmp, builder);
                }
                else {
                    builder.SetType("text/plain");
                }
                builder.StartChooser();
            }
        }

        /// <summary>
        /// Runs the file work on a thread-pool thread. It compresses the bitmap, attaches it as a
        /// content URI and sets the MIME type on the shared builder. Any exception leaves a
        /// text-only share.
        /// </summary>
        private Task ShareImageProc(Bitmap image, Android.Support.V4.App.ShareCompat.IntentBuilder builder) {
            return Task.Run(() => {
                try {
                    // The image type is set before anything can throw, so the catch below can
                    // override it.
                    builder.SetType("image/png");
                    using (var cacheDir = CacheDir) {
                        // The same cache file name is used on every share, so each share
                        // overwrites the previous image.
                        var filePath = cacheDir.AbsolutePath + "/image.png";
                        var sz = image.AllocationByteCount;
                        using (FileStream fileStream = new FileStream(filePath, FileMode.Create)) {
                            // PNG is lossless, so the quality argument of 100 has no effect on the
                            // output.
                            image.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, fileStream);
                            fileStream.Close();
                        }
                        using (Java.IO.File shareFile = new Java.IO.File(filePath)) {
                            // The FileProvider authority is the package name plus ".provider",
                            // which must match the provider declared for this app. The URI grants
                            // access to the cached file without exposing its path.
                            using (var uri = FileProvider.GetUriForFile(this, this.PackageName + ".provider", shareFile)) {
                                builder.AddStream(uri);
                            }
                        }
                    }
                }
                catch {
                    builder.SetType("text/plain");
                }
            });
        }

        /// <summary>
        /// The cycle depends on whether the player has a stop point. With no stop ID (-1) the modes
        /// go RepeatAll → Repeat1 → NoRepeat → RepeatAll. Otherwise the button toggles between
        /// Repeat1 and the mode kept in FRepeatModeWhenStopThisSong.
        /// </summary>
        private void FPanelRepeat_Click(object sender, System.EventArgs e) {
            LMZaMediaPlayerService.RepeatType NMode = Global. Instance.FLMZaPlayer.RepeatMode;
            if (Global.Instance.FLMZaPlayer.PlayStopID == -1) {
                switch (NMode) {
                    case LMZaMediaPlayerService.RepeatType.RepeatAll:
                        NMode = LMZaMediaPlayerService.RepeatType.Repeat1;
                        break;
                    case LMZaMediaPlayerService.RepeatType.Repeat1:
                        NMode = LMZaMediaPlayerService.RepeatType.NoRepeat;
                        break;
                    case LMZaMediaPlayerService.RepeatType.NoRepeat:
                        NMode = LMZaMediaPlayerService.RepeatType.RepeatAll;
                        break;
                }
            }
            else {
                if (NMode == LMZaMediaPlayerService.RepeatType.Repeat1) {
                    NMode = Global.Instance.FRepeatModeWhenStopThisSong;
                }
                else {
                    NMode = LMZaMediaPlayerService.RepeatType.Repeat1;
                }
            }
            // The new mode is written to both the player and Global so the two stay in sync before
            // the icon is redrawn.
            Global. Instance.FLMZaPlayer.RepeatMode = NMode;
            Global.Instance.FRepeatMode = NMode;
            UpdatePanelRepeatIcon();
        }

        /// <summary>
        /// Picks the repeat icon. Repeat1 takes priority. A stop ID shows the stop icon whatever
        /// the other mode is, RepeatAll shows the plain repeat icon, and NoRepeat shows nothing.
        /// </summary>
        private void UpdatePanelRepeatIcon() {
            if (Global.Instance.FLMZaPlayer == null) {
                FPanelRepeat.SetImageDrawable(null);
                return;
            }

            LMZaMediaPlayerService.RepeatType RM = Global.Instance.FLMZaPlayer.RepeatMode;
            var stopid   = Global.Instance.FLMZaPlayer.PlayStopID;

            if (RM == LMZaMediaPlayerService.RepeatType.Repeat1) {
                if (Global.Instance.FLMZaPlayer.PlayData != null) {
                    // Each redraw while Repeat1 is active adds a Repeat1 favour score for the
                    // current track, so the score depends on how often this method runs.
                    Global.Instance.FLMZaFavorites.CalcScore(Global.Instance.FLMZaPlayer.PlayData.ID, FavorEvalAction.Repeat1);
                }
                FPanelRepeat.SetImageDrawable(FPanelIconRepeat1ShadowOn);
            }
            else {
                if (stopid != -1) {
                    FPanelRepeat.SetImageDrawable(FPanelIconRepeatStopShadowOn);
                    return;
                }

                if (RM == LMZaMediaPlayerService.RepeatType.RepeatAll) {
                    FPanelRepeat.SetImageDrawable(FPanelIconRepeatShadowOn);
                }
                else {
                    FPanelRepeat.SetImageDrawable(null);
                }
            }
        }

        #endregion

        #region "ヘルプ機能"

        /// <summary>
        /// Places a help mark over a control. Any existing mark with the same HelperID is removed
        /// and disposed first, so calling this again for an id replaces its mark rather than adding
        /// a second one.
        /// </summary>
        public void AddHelper(HelperID id, View view, HelperLayout layout = HelperLayout.TopCenter, int OffsetX = 0, int OffsetY = 0) {
            if (HelperImageViewList == null) HelperImageViewList = new List<ImageView>();
            int index = HelperImageViewList.FindIndex(m => (int)m.Tag == (int)id);
            if (index >= 0) {
                ImageView imgview = HelperImageViewList[index];
                FHelperPopupLayout.RemoveView(imgview);
                HelperImageViewList.RemoveAt(index);
                imgview.Dispose();
            }

            // A null or non-visible control gets no mark. Because removal happens before this
            // check, such a call still clears any earlier mark for that id.
            if (view == null) return;
            if (view.Visibility != ViewStates.Visible) return;

            int[] points = new int[2];
            view.GetLocationOnScreen(points);

            int width    = view.Width;
            int height   = view.Height;
            var newImage = new ImageView(this);

            newImage.SetImageResource(Resource.Drawable.HelpMark);
            // The mark is 25dp square with 5dp padding on each side, so the visible icon is about
            // 15dp.
            var lp = new ViewGroup.LayoutParams(Common.Dp2Px(25, this), Common.Dp2Px(25, this));
            var padding = Common.Dp2Px(5, this);
            newImage.SetPadding(padding, padding, padding, padding);
            newImage.LayoutParameters = lp;
            newImage.SetScaleType(ImageView.ScaleType.FitXy);

            // Positions are absolute screen coordinates, shifted by the dp offsets and pulled back
            // by the padding. For example, with the view at (100,300), width 200, no offset and
            // 10px padding, TopCenter gives x=100+100−10=190 and y=300−10=290.
            switch (layout) {
                case HelperLayout.TopCenter:
                    newImage.SetX(points[0] + width / 2 + Common.Dp2Px(OffsetX, this) - padding);
                    newImage.SetY(points[1] + Common.Dp2Px(OffsetY, this) - padding);
                    break;
                case HelperLayout.MiddleCenter:
                    newImage.SetX(points[0] + width / 2 + Common.Dp2Px(OffsetX, this) - padding);
                    newImage.SetY(points[1] + height / 2 + Common.Dp2Px(OffsetY, this) - padding);
                    break;
                case HelperLayout.TopLeft:
                    newImage.SetX(points[0] + Common.Dp2Px(OffsetX, this) - padding);
                    newImage.SetY(points[1] + Common.Dp2Px(OffsetY, this) - padding);
                    break;
            }


            newImage.Click   += Help_Click;
            // The tag stores the HelperID as an int. Help_Click uses it both as the string-array
            // index and as the key for replacing marks.
            newImage.Tag      = (int)id;
            HelperImageViewList.Add(newImage);
            FHelperPopupLayout.AddView(newImage);
        }

        /// <summary>
        /// On the first call this builds the translucent full-screen overlay popup and its dismiss
        /// handler. On later calls it only strips the previous marks so DispHelper can place a
        /// fresh set.
        /// </summary>
        private void CreateHelperPopup() {
            if (FHelperPopup == null) {
                FHelperPopup           = new PopupWindow(this);
                FHelperPopupBackground = new ColorDrawable(Color.Argb(170, 9, 9, 9));
                FHelperPopup.SetBackgroundDrawable(FHelperPopupBackground);
                FHelperPopup.Focusable       = true;
                FHelperPopup.OutsideTouchable = true;
                FHelperPopup.Touchable       = true;
                FHelperPopup.WindowLayoutType = WindowManagerTypes.ApplicationSubPanel;

                View viewPopup = LayoutInflater.Inflate(Resource.Layout.HelperFragment, null);
                FHelperPopup.ContentView = viewPopup;

                // Dismissing the overlay leaves help mode, puts the extra buttons back in their
                // own popup and reapplies the user's status bar setting, which undoes what
                // FHelper_Click and DispHelper changed.
                FHelperPopup.DismissEvent += delegate(object args1, EventArgs args2) {
                    Global.Instance. FHelperMode = false;
                    Window.ClearFlags(WindowManagerFlags.Fullscreen);
                    DismissPopupExtraArea();
                    SetSystemUIVisibility();
                };

                // The overlay takes the display size. Help_Click also compares the mark position
                // against this height.
                Display display = GetSystemService(WindowService).JavaCast<IWindowManager>().DefaultDisplay;
                Android.Graphics.Point point = new Android.Graphics.Point();
                display.GetSize(point);
                FHelperPopup.Width  = point.X;
                FHelperPopup.Height = point.Y;
                FHelperPopupLayout  = viewPopup.FindViewById<RelativeLayout>(Resource.Id.PopLayout);
            }
            else {
                FHelperPopupLayout.RemoveAllViews();
                HelperImageViewList.ForEach(m => {
                    m.Click -= Help_Click;
                    m.Dispose();
                });
                HelperImageViewList.Clear();
            }
        }

        /// <summary>
        /// A view can have only one parent. The extra-button layout is detached from its popup
        /// before it is added to the button area, so its buttons are on screen and can carry help
        /// marks.
        /// </summary>
        private void DispPopupExtraArea() {
            FExtraButtonPopup.ContentView = null;
            FPopupButtonArea.AddView(FExtraButtonLayout);
        }

        /// <summary>
        /// Reverses DispPopupExtraArea by emptying the area first and then handing the layout back
        /// to the popup.
        /// </summary>
        private void DismissPopupExtraArea() {
            FPopupButtonArea.RemoveAllViews();
            FExtraButtonPopup.ContentView = FExtraButtonLayout;
        }

        private void FHelper_Click(object sender, System.EventArgs e) {
            if (Global.Instance.FHelperEnabled == false) return;

            Common.MakeToast(GetString(Resource.String.HelpNotice), ToastLength.Long, true);
            DispPopupExtraArea();

            CreateHelperPopup();

            using (Handler handler = new Handler()) {
                // DispHelper is queued rather than called directly. This lets the button area that
                // was just populated be laid out before screen locations and sizes are read.
                handler.Post(() => DispHelper());
            }
        }

        private void DispHelper() {

            AddHelper(HelperID.速度とピッチ          , FPanelAttribute);
            AddHelper(HelperID.カラー選択            , FPanelBK1, HelperLayout.TopCenter, -70, 45);
            AddHelper(HelperID.再生位置              , FPanelPlayPosition, HelperLayout.TopLeft);
            AddHelper(HelperID.ボリューム            , FVolumePanel, HelperLayout.TopLeft);
            AddHelper(HelperID.スペアナ設定          , FSpeAna, HelperLayout.MiddleCenter);
            AddHelper(HelperID.ロゴ                  , FLMZaIcon, HelperLayout.TopLeft);
            AddHelper(HelperID.時計                  , FPanelClock);
            AddHelper(HelperID.再生ステータス        , FPlayStatusTitle);

            FragmentMusicList FrgMusic = getCurrentFragment();
            // Type 4 is the queue tab. It gets the queue-specific marks, and other tabs get the
            // category navigation marks.
            if (FrgMusic.Type == 4) {
                AddHelper(HelperID.キュー名表示          , FrgMusic.TextQueue, HelperLayout.TopLeft);
                AddHelper(HelperID.キュー履歴            , FrgMusic.ButtonDown, HelperLayout.TopLeft);
                AddHelper(HelperID.再生タブ              , FrgMusic.ListView);
            } else {
                AddHelper(HelperID.前のカテゴリ          , FrgMusic.ButtonUp);
                AddHelper(HelperID.後のカテゴリ          , FrgMusic.ButtonDown);
                AddHelper(HelperID.その他タブ            , FrgMusic.ListView);
            }
            AddHelper(HelperID.ルート表示            , FBtnUpper, HelperLayout.TopLeft);
            AddHelper(HelperID.ロック                , FBtnLock, HelperLayout.TopLeft);
            AddHelper(HelperID.スペアナ              , FBtnSpeana, HelperLayout.TopLeft);

            AddHelper(HelperID.再生停止              , FBtnPlayPause, HelperLayout.TopLeft);
            AddHelper(HelperID.再生履歴              , FBtnHis, HelperLayout.TopLeft);
            AddHelper(HelperID.巻き戻し              , FBtnRW, HelperLayout.TopLeft);
            AddHelper(HelperID.早送り                , FBtnFF, HelperLayout.TopLeft);
            AddHelper(HelperID.前の曲                , FBtnPrev, HelperLayout.TopLeft);
            AddHelper(HelperID.次の曲                , FBtnNext, HelperLayout.TopLeft);
            AddHelper(HelperID.シャッフル            , FBtnRandom, HelperLayout.TopLeft);
            AddHelper(HelperID.リモコン              , FBtnRemotoCtrl, HelperLayout.TopLeft);
            AddHelper(HelperID.ダイジェスト          , FBtnDigestPlay, HelperLayout.TopLeft);

            AddHelper(HelperID.検索                  , FBtnSearch, HelperLayout.TopLeft);
            AddHelper(HelperID.スリープ              , FBtnSleep, HelperLayout.TopLeft);
            AddHelper(HelperID.アラーム              , FBtnAlarm, HelperLayout.TopLeft);
            AddHelper(HelperID.イコライザ            , FBtnEQ, HelperLayout.TopLeft);
            AddHelper(HelperID.設定                  , FBtnSetting, HelperLayout.TopLeft);
            AddHelper(HelperID.終了                  , FBtnAppExit, HelperLayout.TopLeft);
            AddHelper(HelperID.リロード              , FBtnReload, HelperLayout.TopLeft);
            AddHelper(HelperID.カレント選択          , FBtnTracking, HelperLayout.TopLeft);
            AddHelper(HelperID.プレイリスト          , FBtnPlaylist, HelperLayout.TopLeft);
            AddHelper(HelperID.カラー編集            , FBtnColorEditor, HelperLayout.TopLeft);
            AddHelper(HelperID.アートワーク          , FBtnArtWork, HelperLayout.TopLeft);
            AddHelper(HelperID.MDX                 , FBtnMDX, HelperLayout.TopLeft);
            AddHelper(HelperID.歌詞                  , FBtnLyrics, HelperLayout.TopLeft);
            AddHelper(HelperID.その他                , FPopupExtraButton, HelperLayout.TopLeft);

            AddHelper(HelperID.リピート              , FPanelRepeat, HelperLayout.TopLeft);


            AddHelper(HelperID.ツイッター      , FBtnShare, HelperLayout.TopLeft);
            AddHelper(HelperID.プロパティ      , FBtnProperty, HelperLayout.TopLeft);

            AddHelper(HelperID.リピートボタン      , FBtnRepeat, HelperLayout.TopLeft);
            AddHelper(HelperID.カラー選択ボタン      , FBtnColor, HelperLayout.TopLeft);
            AddHelper(HelperID.評価レベル            , FPanelTitle, HelperLayout.TopLeft, 20, 20);
            AddHelper(HelperID.評価レベル            , FPanelTitle, HelperLayout.TopLeft, 20, 20);

            // Help mode is set only after all marks exist. Full-screen mode hides the bars so the
            // overlay covers the whole display.
            Global.Instance.FHelperMode = true;
            SetFullScreen();

            // Every mark gets the same blue tint.
            HelperImageViewList.ForEach(m => m.SetColorFilter(Color.Argb(255, 0, 177, 255)));   //177,255

            FHelperPopup.ShowAtLocation(LMZaViewPager, GravityFlags.NoGravity, 0, 0);
        }

        /// <summary>
        /// Lazily builds the help text popup once and reuses it. Tapping the text closes it, and
        /// the help text is looked up by the tapped mark's tag.
        /// </summary>
        private void Help_Click(object sender, System.EventArgs e) {
            if (FHelperContentsPopup == null) {
                FHelperContentsPopup           = new PopupWindow(this);
                FHelperContentsPopupBackground = new ColorDrawable(Color.Argb(255, 32, 32, 32));
                FHelperContentsPopup.SetBackgroundDrawable(FHelperContentsPopupBackground);

                FHelperContentsPopup.Focusable       = true;
                FHelperContentsPopup.OutsideTouchable = true;
                FHelperContentsPopup.Touchable       = true;
                FHelperContentsPopup.WindowLayoutType    = WindowManagerTypes.ApplicationSubPanel;

                var viewPopup            = LayoutInflater.Inflate(Resource.Layout.HelperContentsFragment, null);
                FHelperContentsPopup.ContentView = viewPopup;
                FHelperContentsPopup.Width  = ViewGroup.LayoutParams.WrapContent;
                FHelperContentsPopup.Height = ViewGroup.LayoutParams.WrapContent;

                FHelpText                   = viewPopup.FindViewById<TextView>(Resource.Id.HelpText);
                FHelpText.Click += (arg1, arg2) => FHelperContentsPopup.Dismiss();
            }

            string buf = "";
            FHelpText. SetTextSize(ComplexUnitType.Sp, Global.Instance.FListviewTextMainFontSize);
            string[] array = Android.App.Application.Context.Resources.GetStringArray(Resource.Array.Helpers);

            try {
                // The tag indexes the Helpers string array, and "%1" is replaced with the current
                // pager page title. Any failure, such as a tag past the end of the array or a
                // missing adapter, falls back to a fixed message.
                buf = array[(int)(sender as ImageView).Tag];
                var actname = LMZaViewPager.Adapter.GetPageTitleFormatted(LMZaViewPager.CurrentItem).ToString();
                buf = buf.Replace("%1", actname);
            }
            catch {
                buf = "Not defined!!";
            }

            // From API 24 the HTML overload needs an explicit mode, and legacy mode matches the
            // older single-argument parsing.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 24) {
                FHelpText.TextFormatted = Android.Text.Html.FromHtml(buf, FromHtmlOptions.ModeLegacy);
            }
            else {
                FHelpText.TextFormatted = Android.Text.Html.FromHtml(buf);
            }
            // LinkMovementMethod lets links in the parsed HTML be tapped.
            FHelpText.MovementMethod = LinkMovementMethod.Instance;

            SetFullScreen();

            //Popupの位置を調整する
            //画面の縦位置と、表示位置が一定値超えていたらセンタリング表示、そうでなければ上に重ねる
            var imageview  = sender as ImageView;
            int[] points   = new int[2];
            imageview.GetLocationOnScreen(points);

            int px              = points[0];
            int py              = points[1];
            GravityFlags align;
            // The text height is estimated as the font size in pixels times the line count. For
            // example, with a screen height of 1920, a mark at y=1700 that is 50px tall, and 5
            // lines at 32px, the sum is 1910. That fits, so the popup is shown under the mark. If
            // the sum exceeded 1920, the popup would be centred instead.
            if (FHelperPopup.Height < py + imageview.Height + Common.Sp2Px(Global.Instance.FListviewTextMainFontSize, this) * FHelpText.LineCount) {
                align = GravityFlags.Center;
            }
            else {
                align = GravityFlags.NoGravity;
            }

            if ((int)Android.OS.Build.VERSION.SdkInt >= 26) {
                FHelperContentsPopup.ShowAtLocation(LMZaViewPager, align, px, (py + imageview.Height));
            }
            else {
                FHelperContentsPopup.ShowAtLocation(LMZaViewPager, align, px, (py + imageview.Height));
            }
        }

        /// <summary>
        /// Does nothing unless the help overlay was ever created. FBtnHelper is set to null even if
        /// detaching or disposing it throws. The text popup parts are null-checked because they
        /// exist only after a mark has been tapped.
        /// </summary>
        private void Dispose_HelperResources() {
            if (FHelperPopup == null) { return; }
            try {
                FBtnHelper.Click    -= FHelper_Click;
                FBtnHelper.Dispose();
            }
            catch { } finally {
                FBtnHelper           = null;
            }

            FHelperPopup.ContentView = null;
            FHelperPopupLayout.Dispose();
            HelperImageViewList.ForEach(m => {
                m.Click -= Help_Click;
                m.Dispose();
            });
            HelperImageViewList.Clear();
            FHelperPopupBackground.Dispose();
            FHelperPopup.Dispose();

            FHelpText?.Dispose();
            FHelperContentsPopupBackground?.Dispose();
            FHelperContentsPopup?.Dispose();
        }

        #endregion

        //歌詞表示

        private void FBtnLyrics_Click(object sender, EventArgs e) {
            // Toggles lyrics display. Turning it off dismisses a visible lyrics popup, and turning
            // it on loads lyrics for the current track if one exists.
            if (((Global)this.Application).FLyricsDisplay) {
                ((Global)this.Application).FLyricsDisplay = false;
                FBtnLyrics.SetImageDrawable(FBtnImageLyricsOff);
                if (FLyricsPopup != null){
                    if (FLyricsPopup.IsShowing) {
                        FLyricsPopup.Dismiss();
                    }
                }
            }
            else {
                ((Global)this.Application).FLyricsDisplay = true;
                FBtnLyrics.SetImageDrawable(FBtnImageLyricsOn);
                if (((Global) this.Application).FCurrentPlayData != null) {
                    LoadLyrics(((Global)this.Application).FCurrentPlayData);
                }
            }
        }

        #region "再生画像"

        /// <summary>
        /// After flipping the flag and icon, DispAlbumArt decides whether to show or close the
        /// popup, so both directions go through one path.
        /// </summary>
        private void FBtnArtWork_Click(object sender, System.EventArgs e) {
            if (((Global)this.Application).FArtworkDisplay) {
                ((Global)this.Application).FArtworkDisplay = false;
                FBtnArtWork.SetImageDrawable(FBtnImageArtWorkOff);
            }
            else {
                ((Global)this.Application).FArtworkDisplay = true;
                FBtnArtWork.SetImageDrawable(FBtnImageArtWorkOn);
            }
            DispAlbumArt();
        }

        //再生中の曲のアートワークをポップアップで表示する（表示オフ・アートワーク無しなら閉じる）
        private void DispAlbumArt() {
            // The popup and image view are created once and reused. Size and position are kept in
            // fields, so the popup keeps where the user moved or resized it.
            Bitmap bmp = Global.Instance.FArtwork;
            if (!Global.Instance.FArtworkDisplay || bmp == null) {
                if (FAlbumArtPopup != null && FAlbumArtPopup.IsShowing) {
                    FAlbumArtPopup.Dismiss();
                }
                return;
            }

            if (FAlbumArtPopup == null) {
                FAlbumArt = new ImageView(this);
                FAlbumArt.SetScaleType(ImageView.ScaleType.FitCenter);
                FAlbumArt.Touch += FAlbumArt_Touch;

                // A width of 0 means no placement has been made yet. The first placement is a
                // square of the spectrum area's height or 80dp, whichever is larger, at the area's
                // top-right corner. For example, an area 1080px wide and 120px tall with
                // 80dp=240px gives a 240px square at x=840.
                if (FAlbumArtWidth == 0) {
                    //初めはスペアナの右上に、スペアナの高さで
                    FAlbumArtWidth = System.Math.Max(FSpeanaArea.Height, Common.Dp2Px(80, this));
                    FAlbumArtHeight = FAlbumArtWidth;
                    int[] location = new int[2];
                    FSpeanaArea.GetLocationOnScreen(location);
                    FAlbumArtX = location[0] + FSpeanaArea.Width - FAlbumArtWidth;
                    FAlbumArtY = location[1];
                }
                FAlbumArtPopup = new PopupWindow(FAlbumArt, FAlbumArtWidth, FAlbumArtHeight);
                FAlbumArtPopup.Touchable = true;
                FAlbumArtPopup.WindowLayoutType = WindowManagerTypes.ApplicationPanel;
            }

            // The bitmap is reassigned only when the reference changes, which avoids redundant
            // image updates on repeated calls.
            if (FAlbumArtBitmap != bmp) {
                FAlbumArtBitmap = bmp;
                FAlbumArt.SetImageBitmap(bmp);
            }
            if (!FAlbumArtPopup.IsShowing) {
                FAlbumArtPopup.ShowAtLocation(FRootView, GravityFlags.NoGravity, FAlbumArtX, FAlbumArtY);
            }
        }

        //アートワークのドラッグで移動、右下の角のドラッグで大きさを変える
        private void FAlbumArt_Touch(object sender, View.TouchEventArgs e) {
            // Uses raw screen coordinates because the popup itself moves during the drag, which
            // would shift view-relative coordinates.
            int abs_x = (int)e.Event.RawX;
            int abs_y = (int)e.Event.RawY;
            switch (e.Event.Action) {
                case MotionEventActions.Down:
                    int[] location = new int[2];
                    FAlbumArt.GetLocationOnScreen(location);
                    FAlbumArtX = location[0];
                    FAlbumArtY = location[1];
                    FAlbumArtWidth = FAlbumArtPopup.Width;
                    FAlbumArtHeight = FAlbumArtPopup.Height;
                    FStartX_Abs = abs_x;
                    FStartY_Abs = abs_y;
                    // FDx and FDy keep the offset between the finger and the popup's corner, so
                    // the grab point stays under the finger while moving.
                    FDx = FAlbumArtX - abs_x;
                    FDy = FAlbumArtY - abs_y;
                    //右下の1/4は大きさの変更
                    int corner = FAlbumArtWidth / 4;
                    // The hit zone is a square of a quarter of the width at the bottom-right. For
                    // a 240px popup that is the last 60px in both directions. Touches there resize
                    // the popup, and touches elsewhere move it.
                    if (abs_x > FAlbumArtX + FAlbumArtWidth - corner && abs_y > FAlbumArtY + FAlbumArtHeight - corner) {
                        FTouchMode = TouchMode.Right;
                    }
                    else {
                        FTouchMode = TouchMode.Move;
                    }
                    break;

                case MotionEventActions.Move:
                    if (FTouchMode == TouchMode.Move) {
                        FAlbumArtX = abs_x + FDx;
                        FAlbumArtY = abs_y + FDy;
                        // Passing −1 for width and height keeps the current size while moving.
                        FAlbumArtPopup.Update(FAlbumArtX, FAlbumArtY, -1, -1);
                    }
                    else if (FTouchMode == TouchMode.Right) {
                        //正方形のまま大きさを変える
                        int size = FAlbumArtWidth + System.Math.Max(abs_x - FStartX_Abs, abs_y - FStartY_Abs);
                        // The size grows by the larger of the two drag distances and is clamped
                        // between 50dp and the root view width. For example, width 240 dragged by
                        // +30 and +50 gives 290.
                        size = System.Math.Max(Common.Dp2Px(50, this), System.Math.Min(size, FRootView.Width));
                        FAlbumArtPopup.Update(FAlbumArtX, FAlbumArtY, size, size);
                    }
                    break;

                case MotionEventActions.Up:
                    // The final size is stored on release so the next drag and any recreated popup
                    // start from it.
                    FAlbumArtWidth = FAlbumArtPopup.Width;
                    FAlbumArtHeight = FAlbumArtPopup.Height;
                    FTouchMode = TouchMode.NONE;
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region "画面"

        //ステータスバーの表示・非表示を設定どおりにする
        private void SetSystemUIVisibility() {
            // Sets both the window flag and the decor view flags, so the status bar follows the
            // FStatusbarHide setting whichever mechanism the platform honours.
            if (Global.Instance.FStatusbarHide) {
                Window.AddFlags(WindowManagerFlags.Fullscreen);
                Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.Fullscreen | SystemUiFlags.LayoutStable);
            }
            else {
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
                Window.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.Visible;
            }
        }

        //ステータスバーが表示されたら、隠す設定のときは隠し直す
        public void OnSystemUiVisibilityChange(StatusBarVisibility visibility) {
            // When the system brings the status bar back, for example after a swipe, it is hidden
            // again if the setting asks for that. When the bar is already hidden, nothing is
            // reapplied.
            if (Global.Instance.FStatusbarHide && ((SystemUiFlags)visibility & SystemUiFlags.Fullscreen) == 0) {
                SetSystemUIVisibility();
            }
        }

        //ヘルプ表示中などは全画面（ステータスバーもナビゲーションバーも隠す）
        private void SetFullScreen() {
            // Immersive sticky means swiped-in bars hide again automatically. LayoutStable keeps
            // the content from jumping as the bars come and go.
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation
                | SystemUiFlags.ImmersiveSticky | SystemUiFlags.LayoutStable);
        }

        #endregion

        #region "任意カラー設定機能"

        private void FBtnColorEditor_Click(object sender, System.EventArgs e) {
            ((Global)this.Application).FActiveActivity = ActivityKind.ColorEditor;
            // The result comes back through the activity result callback tagged with
            // REQUEST_COLORSETTING.
            StartActivityForResult(typeof(ColorEditorActivity), REQUEST_COLORSETTING);    //2016-04-01 元に戻す
        }


        /// <summary>
        /// Saves the current text shadow and spectrum settings against the active colour pattern
        /// ID. The fields with and without the Land suffix are stored separately. Nothing is saved
        /// until both the panel store and the colour object exist.
        /// </summary>
        private void UpdatePanelSetting() {
            //2020-07-20
            //パネルセッティングに、FSpeanaPeakHoldSpeed,FSpeanaPeakHoldTimeを加えた。その設定を追加する
            if (((Global)this.Application).FLMZaPanelSetting == null) {
                return;
            }
            if (((Global)this.Application).FLMZaColor == null) {
                return;
            }

            var panelmng  = ((Global)this.Application).FLMZaPanelSetting;
            var colorid   = ((Global)this.Application).FLMZaColor.PatternID;
            panelmng.Update(colorid,
                            ((Global)this.Application).FTextDropshadow,
                            FSpeanaTransparent,
                            FSpeanaPeakHold,
                            FSpeanaType,
                            FSpeanaBarNumber,
                            FSpeanaPeakHoldSpeed,
                            FSpeanaPeakHoldTime,
                            FSpeanaBarWidth,
                            FSpeanaDownSpeed,
                            FSpeanaBarNumberLand,
                            FSpeanaPeakHoldSpeedLand,
                            FSpeanaPeakHoldTimeLand,
                            FSpeanaBarWidthLand,
                            FSpeanaDownSpeedLand);
        }

        /// <summary>
        /// State lists match the first entry that fits. The negative attribute means "not pressed",
        /// so normal and pressed backgrounds are chosen without overlap.
        /// </summary>
        private void SetButtonBK4LolipopKitkat(ImageButton btn) {
            using (var drawable = new StateListDrawable()) {
                drawable.AddState(new int[] { -Android.Resource.Attribute.StatePressed }, FButtonBKDrawrable);
                drawable.AddState(new int[] { Android.Resource.Attribute.StatePressed }, FButtonBKDrawrable2);
                btn.Background = drawable;
            }
        }

        private void SetColorFilter(Drawable drawable, Color color) {
            // BlendModeColorFilter is used above API 29 and the PorterDuff overload below. Both
            // use SrcIn, which keeps the drawable's shape and alpha and replaces its colour.
            if((int)Android.OS.Build.VERSION.SdkInt > 29) {
                using (var brendcolfilter = new BlendModeColorFilter(color, BlendMode.SrcIn)) {
                    drawable.SetColorFilter(brendcolfilter);
                }
            } else {
                drawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            }
        }

        #endregion
    }
}
