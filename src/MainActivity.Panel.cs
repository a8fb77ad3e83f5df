/*
 * Keeps the now-playing panel of the main activity in step with the player service and with the
 * shared state in Global. The panel covers title, artist, duration, list position, file
 * attributes, clock, battery, volume, sleep and alarm icons, and play status. startTimer runs a
 * 250 ms timer that posts to the UI thread and calls updateTimeAndProgress and then updatePanel.
 * updatePanel reacts to flags the service raises (MusicChangedForActivity, VolumeChanged,
 * FArtworkChange4UI) by clearing each one and redrawing only the views it affects.
 * OnServiceConnected stores the service in Global and raises MusicChangedForActivity so the next
 * tick fills the panel. Button handlers cover settings, lock, shuffle, alarm, sleep, search, MDX
 * and the queue dropdown, and many of them swallow every exception in an empty catch.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Media;
using Android.Media.Audiofx;
using Android.Media.Session;
using Android.Database.Sqlite;
using Android.Content.Res;
using Android.Runtime;
using Android.Graphics.Drawables.Shapes;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V4.Media.Session;
using Google.Android.Vending.Licensing;

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection,
                                        ViewPager.IOnPageChangeListener,
                                        ColorSettingDialog.IOnColorPatternChangedListener,
                                        View.IOnSystemUiVisibilityChangeListener,
                                        ILicenseCheckerCallback
    {
        #region Method
        #region private
        /// <summary>
        /// Copies the current song's duration into Global.FDuration and shows it. The seek bar
        /// maximum is set in whole seconds to match the seconds that updateTimeAndProgress writes
        /// into Progress; for example, 245300 ms gives a Max of 245.
        /// </summary>
        private void dispDuration()
        {
            // With no current song the duration is reset to 0, so the seek bar maximum also
            // becomes 0.
            if (((Global)Application).FCurrentPlayData == null)
                ((Global)Application).FDuration = 0;
            else
                ((Global)Application).FDuration = ((Global)Application).FCurrentPlayData.Duration;

            FPanel_Duration.Text = Common.getTimeFromMSec(((Global)Application).FDuration);
            // The seek bar may not exist yet, so it is only touched when present; integer division
            // drops the leftover milliseconds.
            if (FSeekBar != null)
                FSeekBar.Max = ((Global)Application).FDuration / 1000;
        }


        /// <summary>
        /// Shows the 1-based position in the current play list as "n/count"; position 0 in a list
        /// of 12 displays "1/12". A null or empty list blanks the text.
        /// </summary>
        private void dispPosition()
        {
            List<MusicData> mlist = ((Global)Application).FCurrentPlayList;
            if (mlist != null && mlist.Count != 0)
                FPanelPlayPosition.Text = (((Global)Application).FCurrentPlayListPosition + 1).ToString() + "/" + mlist.Count.ToString();
            else
                FPanelPlayPosition.Text = "";
        }


        /// <summary>
        /// Called on every timer tick from updatePanel. dispTitleAndArtist arms FMarqueeStart with
        /// MARQUEE_START, and each tick counts it down by one. When it drops below zero the title
        /// switches to marquee scrolling, about (MARQUEE_START + 1) ticks of 250 ms after the title
        /// changed. Once the counter is negative, later ticks return at once until a new title
        /// re-arms it.
        /// </summary>
        private void MarqueeTitle()
        {
            if (!((Global)Application).FMarqueeEnable) return;
            if (FMarqueeStart < 0)
                return;

            FMarqueeStart--;
            if (FMarqueeStart < 0)
            {
                // A TextView only scrolls a marquee while it is selected, so the ellipsize mode, a
                // single repeat and Selected are all set together.
                FPanelTitle.Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
                FPanelTitle.SetMarqueeRepeatLimit(1);
                FPanelTitle.Selected = true;
            }
        }


        /// <summary>
        /// Animates only when the text actually changes, so refreshing with the same title or
        /// artist does not flicker. The new text is assigned between starting the fade-out and
        /// starting the fade-in.
        /// </summary>
        private void TextFadeOutIn(TextView tv, string str)
        {
            if (tv.Text != str)
            {
                tv.StartAnimation(FadeOut);
                tv.Text = str;
                tv.StartAnimation(FadeIn);
            }
        }


        /// <summary>
        /// A negative ID marks MDX data, as dispAttribute shows. For such data the logo is shown
        /// and pitch/speed are hidden, once, with FMDXLogo guarding against repeating this. A
        /// positive ID hides the logo. An ID of 0 leaves the logo as it was but still hides
        /// pitch/speed through the else branch below.
        /// </summary>
        private void DispX68LogoOrSpeedPitch(Int64 MusicDataId)
        {
            // X68000LogoとPitch/Speedの表示
            if (MusicDataId < 0 && !FMDXLogo)
            {
                FMDXLogo = true;
                FX68PanelIcon.Visibility = ViewStates.Visible;
                FPanelPitch.Visibility = ViewStates.Gone;
                FPanelSpeed.Visibility = ViewStates.Gone;
            }
            else if (MusicDataId > 0)
            {
                FMDXLogo = false;
                FX68PanelIcon.Visibility = ViewStates.Gone;
            }
            // Pitch and speed appear only for a positive ID when FEnablePlaybackParams is nonzero.
            // Their texts are filled lazily by SetPanelPitch/SetPanelSpeed the first time the
            // fields are empty.
            if (MusicDataId > 0 && Global.Instance.FEnablePlaybackParams != 0)
            {
                if (FPanelPitch.Visibility == ViewStates.Gone)
                {
                    FPanelPitch.Visibility = ViewStates.Visible;
                    FPanelSpeed.Visibility = ViewStates.Visible;
                    if (FPanelPitch.Text == "") SetPanelPitch();
                    if (FPanelSpeed.Text == "") SetPanelSpeed();
                }
            }
            else
            {
                if (FPanelPitch.Visibility == ViewStates.Visible)
                {
                    FPanelPitch.Visibility = ViewStates.Gone;
                    FPanelSpeed.Visibility = ViewStates.Gone;
                }
            }
        }


        /// <summary>
        /// The title gets two leading spaces. With marquee enabled, ellipsizing is turned off and
        /// the countdown is armed so MarqueeTitle starts scrolling later; otherwise the title is
        /// cut with an end ellipsis. With no current song, both texts keep their previous values.
        /// </summary>
        private void dispTitleAndArtist()
        {
            if (((Global)Application).FCurrentPlayData != null)
            {
                TextFadeOutIn(FPanelTitle, "  " + ((Global)Application).FCurrentPlayData.Title);
                if (((Global)Application).FMarqueeEnable)
                {
                    FPanelTitle.Ellipsize = null;
                    FMarqueeStart = MARQUEE_START; // カウンタ
                }
                else
                    FPanelTitle.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
                TextFadeOutIn(FPanelArtist, ((Global)Application).FCurrentPlayData.Artist);
            }
        }

		/// <summary>
		/// 属性表示を更新
		/// </summary>
        private void dispAttribute()
        {
            // Nothing to describe without a current song, so the previous attribute text stays.
            if (((Global)Application).FCurrentPlayData == null) return;

            DispX68LogoOrSpeedPitch(((Global)Application).FCurrentPlayData.ID);

            // MDX data has no file to probe, so a fixed three-line description is shown instead.
            if (((Global)Application).FCurrentPlayData.ID < 0)
            {
                FPanelAttribute.Text = "MDX\n48.0KHz\n1536kbps";
            }
            else
            {
                // MediaExtractor reads the track formats of the file; the using block releases the
                // extractor when done.
                using (MediaExtractor mx = new MediaExtractor())
                {
                    try
                    {
                        string path = ((Global)Application).FCurrentPlayData.AbsolutePath;
                        mx.SetDataSource(path);
                        MediaFormat mf = null;
                        string mime = "";

                        // Stops at the first track whose mime contains "audio". If none matches,
                        // mf and mime keep the last track's values.
                        for (int i = 0; i < mx.TrackCount; i++)
                        {
                            mf = mx.GetTrackFormat(i);
                            mime = mf.GetString(MediaFormat.KeyMime);

                            if (mime.Contains("audio"))
                            {
                                break;
                            }
                        }

                        // Maps the mime type to a short label; any other type has its "audio/"
                        // prefix removed and is upper-cased, so "audio/flac" becomes "FLAC".
                        switch (mime)
                        {
                            case "audio/mp4a-latm": mime = "AAC"; break;
                            case "audio/mpeg": mime = "MP3"; break;
                            case "audio/vorbis": mime = "OGG"; break;
                            // Raw PCM takes its label from the file extension instead, so
                            // "song.wav" shows "WAV"; a path with no dot shows "RAW".
                            case "audio/raw":
                                mime = "WAV";
                                int i = path.LastIndexOf(".");
                                if (i >= 0)
                                {
                                    mime = path.Substring(i + 1).ToUpper();
                                }
                                else
                                {
                                    mime = "RAW";
                                }
                                break;
                            default: mime = mime.Replace("audio/", "").ToUpper(); break;
                        }

                        string bitrate = "";
                        try
                        {
                            // Rates of 32000 or below are shown as "VBR"; otherwise the rate is
                            // shown in whole kbps, so 320000 becomes "320kbps".
                            int br = mf.GetInteger(MediaFormat.KeyBitRate);
                            if (br <= 32000) // ビットレートが32kbps以下のとき
                            {
                                bitrate = "VBR";
                            }
                            else
                            {
                                bitrate = (br / 1000).ToString() + "kbps";
                            }
                        }
                        catch (Exception)
                        {
                            // GetInteger throws when the format has no bitrate key. In that case
                            // MediaMetadataRetriever is asked instead, and its string loses its
                            // last three characters, so "256000" becomes "256kbps".
                            using (MediaMetadataRetriever mr = new MediaMetadataRetriever())
                            {
                                if (((Global)Application).FCurrentPlayData != null)
                                {
                                    try
                                    {
                                        mr.SetDataSource(path);
                                        bitrate = mr.ExtractMetadata(MetadataKey.Bitrate);
                                        bitrate = bitrate.Substring(0, bitrate.Length - 3) + "kbps";
                                    }
                                    catch
                                    {
                                        FPanelAttribute.Text = "";
                                    }
                                }
                            }
                        }

                        string sampleRate = "";
                        try
                        {
                            // The sample rate in Hz is shown in kHz with one decimal, so 44100
                            // gives "44.1kHz". A missing key leaves this line empty.
                            sampleRate = (mf.GetInteger("sample-rate") / 1000f).ToString("F1") + "kHz";
                        }
                        catch (Exception)
                        {
                        }

                        // The panel shows three lines: format, sample rate and bitrate.
                        FPanelAttribute.Text = mime + "\n" + sampleRate + "\n" + bitrate;
                    }
                    catch
                    {
                        // Any failure opening or reading the file blanks the attribute panel.
                        FPanelAttribute.Text = "";
                    }
                }
            }

        }

        /// <summary>
        /// 再生対象(再生リストの元のタブとキュー名)を表示
        /// </summary>
        private void DispPlayTarget()
        {
            // The place label is empty on layouts without this view.
            if (FPanelPlace == null)
                return;

            string tab;
            switch (((Global)Application).FCurrentPlayListType)
            {
                case Global.PageType.ARTIST_CATEGORY: tab = GetString(Resource.String.ViewpagerTeaxtArtist); break;
                case Global.PageType.ALBUM_CATEGORY: tab = GetString(Resource.String.ViewpagerTeaxtAlbum); break;
                case Global.PageType.DIRECTORY: tab = GetString(Resource.String.ViewpagerTeaxtDirectory); break;
                case Global.PageType.GENRE_CATEGORY: tab = GetString(Resource.String.ViewpagerTeaxtGenre); break;
                case Global.PageType.PLAY: tab = GetString(Resource.String.ViewpagerTeaxtPlaylist); break;
                default: tab = ""; break;
            }
            SolleVelQueue queue = ((Global)Application).FLMZaQueue;
            // The first queue item's name takes priority over FQueName whenever the queue has
            // items.
            string name = (queue != null && queue.Items.Count != 0) ? queue.Items[0].QueueName : ((Global)Application).FQueName;
            // The colon appears only when both parts are present; tab "Album" with an empty name
            // shows just "Album".
            if (tab == "" || string.IsNullOrEmpty(name))
                FPanelPlace.Text = tab + name;
            else
                FPanelPlace.Text = tab + ":" + name;
        }


        /// <summary>
        /// Lボタン長押し→リストキャッシュを再読込み
        /// </summary>
        void BtnUpper_LongClick(object sender, Android.Views.View.LongClickEventArgs e)
        {
            try
            {
                RefeshListCache();
            }
            catch { }
        }


        /// <summary>
        /// Empties every list in the dictionary but keeps the keys and the list objects, so any
        /// code holding those lists sees them empty.
        /// </summary>
        private void ClearListDictionary(Dictionary<string, List<MusicData>> dic)
        {
            foreach (var kv in dic)
            {
                kv.Value.Clear();
            }
        }



        /// <summary>
        /// Returns a fragment to the top level of its page. Category pages drop the song rows
        /// (MediaStoreMusic) and every row whose Level is not 0 from the shared list in place, so
        /// FArtistList/FAlbumList/FGenreList and their FCurrent counterparts stay the same object.
        /// Flag is then cleared on every remaining row.
        /// </summary>
        private void JumpToRoot(FragmentMusicList AFragment)
        {
            switch (AFragment.Type)
            {
                case (int)FragementPage.ByArtist:
                    ((Global)Application).FArtistList.RemoveAll(d => d.DataType == MusicDataType.MediaStoreMusic);
                    ((Global)Application).FArtistList.RemoveAll(d => d.Level != 0);
                    AFragment.CurrentMusicList = ((Global)Application).FArtistList;
                    ((Global)Application).FCurrentArtistList = ((Global)Application).FArtistList;
                    ((Global)Application).FCurrentArtistList.ForEach(m => m.Flag = false);
                    break;
                case (int)FragementPage.ByAlbum:
                    ((Global)Application).FAlbumList.RemoveAll(d => d.DataType == MusicDataType.MediaStoreMusic);
                    ((Global)Application).FAlbumList.RemoveAll(d => d.Level != 0);
                    AFragment.CurrentMusicList = ((Global)Application).FAlbumList;
                    ((Global)Application).FCurrentAlbumList = ((Global)Application).FAlbumList;
                    ((Global)Application).FCurrentAlbumList.ForEach(m => m.Flag = false);
                    break;
                case (int)FragementPage.ByGenre:
                    ((Global)Application).FGenreList.RemoveAll(d => d.DataType == MusicDataType.MediaStoreMusic);
                    ((Global)Application).FGenreList.RemoveAll(d => d.Level != 0);
                    AFragment.CurrentMusicList = ((Global)Application).FGenreList;
                    ((Global)Application).FCurrentGenreList = ((Global)Application).FGenreList;
                    ((Global)Application).FCurrentGenreList.ForEach(m => m.Flag = false);
                    break;
                // The directory list is cleared and refilled from the root entry of FFolderList
                // rather than replaced, so the FDirList object shared with FCurrentDirList stays
                // the same.
                case (int)FragementPage.ByDirectory:
                    ((Global)Application).FDirList.Clear();
                    ((Global)Application).FDirList.AddRange(((Global)Application).FFolderList["/"]);
                    AFragment.CurrentMusicList = ((Global)Application).FDirList;
                    ((Global)Application).FCurrentDirList = ((Global)Application).FDirList;
                    ((Global)Application).FCurrentDirList.ForEach(m => m.Flag = false);
                    break;
                // The playlist page simply shows the current play list again, with no filtering.
                case ((int)FragementPage.ByPlayList):
                    AFragment.CurrentMusicList = ((Global)Application).FCurrentPlayList;
                    break;
            }
            var lv = AFragment.ListView;
            // A CheckedItemPosition of -1 means no row is checked; otherwise the old selection is
            // cleared so the root view starts unselected.
            if (lv.CheckedItemPosition != -1)
            {
                lv.SetItemChecked(lv.CheckedItemPosition, false);
            }
        }

		#region functions of panel

		/// <summary>
		/// 設定ボタンイベント
		/// </summary>
		void BtnSetting_Click(object sender, EventArgs e)
        {
            // Current settings are saved before SettingActivity starts, and FActiveActivity
            // records that the settings screen is active. The result comes back under
            // REQUEST_SETTING.
            try
            {
                saveSetting();
                ((Global)Application).FActiveActivity = ActivityKind.Setting;
                StartActivityForResult(typeof(SettingActivity), REQUEST_SETTING);
            }
            catch { }
        }


        /// <summary>
        /// ロックボタンイベント
        /// </summary>
        void FBtnLock_Click(object sender, EventArgs e)
        {
            // Toggles the global lock flag and swaps the button image to match the new state.
            try
            {
                ((Global)Application).FLock = !((Global)Application).FLock;
                if (((Global)Application).FLock)
                {
                    FBtnLock.SetImageDrawable(FBtnImageLocked);
                }
                else
                {
                    FBtnLock.SetImageDrawable(FBtnImageUnlocked);
                }
            }
            catch { }
        }

        /// <summary>
        /// シャッフルボタン長押しでダイアログ
        /// </summary>
        void BtnRandom_LongClick(object sender, View.LongClickEventArgs e)
        {
            // In lock mode, a long press only shows a hint.
            if (Locked)
            {
                Toast.MakeText(this, Resource.String.hint_lock_mode, ToastLength.Short).Show();
                return;
            }
            try
            {
				// The dialog is created once, registered in FFragmentsToDispose and reused on
				// later long presses.
				if (FShuffleDialog == null)
				{
					FShuffleDialog = new ShuffleDialog();
					Global.Instance.FFragmentsToDispose.Add(FShuffleDialog);
				}
				using (var args = new Bundle())
				{
					// A new arguments bundle is assigned before each Show. The inner catch keeps a
					// failing Show from reaching the outer handler.
					try
					{
						args.PutString("dummy", "");
						FShuffleDialog.Arguments = args;
			            FShuffleDialog.Show(SupportFragmentManager, "ShuffleDialog");
					}
					catch
					{
					}
				}
			}
			catch { }
		}


        /// <summary>
        /// アラームボタンイベント
        /// </summary>
        void BtnAlarm_Click(object sender, EventArgs e)
        {
            // When an alarm is already set, the button turns it off. Otherwise a time picker opens
            // on the last chosen FAlarmHour/FAlarmMinite in 12-hour mode, and the callback builds
            // the alarm time and picks a song.
            LMZaMediaPlayerService player;
            try
            {
                player = ((Global)Application).FLMZaPlayer;
                if (player.AlarmON)
                {
                    player.OffAlarm();
                }
                else
                {
                    using (var dlg = new TimePickerDialog(this, (ev, arg) =>
                       {
                           FAlarmHour = arg.HourOfDay;
                           FAlarmMinite = arg.Minute;
                           DateTime now = DateTime.Now;
                           // Times are compared as minutes since midnight. At 22:30 (1350) a pick
                           // of 07:00 (420) is not later, so the alarm goes to tomorrow; a pick
                           // equal to the current minute also goes to tomorrow.
                           int nowM = now.Hour * 60 + now.Minute;
                           DateTime dt;
                           if (FAlarmHour * 60 + FAlarmMinite > nowM)
                           {   // 今日
                               dt = new DateTime(now.Year, now.Month, now.Day, FAlarmHour, FAlarmMinite, 0);
                           }
                           else
                           {   // 明日
                               dt = new DateTime(now.Year, now.Month, now.Day, FAlarmHour, FAlarmMinite, 0);
                               dt = dt.AddDays(1);
                           }

                           // Mode 0 uses the last played song. Mode 1 picks at random from the
                           // current fragment's list. Mode 2 picks at random from all songs.
                           // rng.Next's upper bound is exclusive, so every index stays within the
                           // list.
                           switch (((Global)Application).FAlarmSongSelectMode)
                           {
                               case 0: // 最後に聴いた曲
                                   // With nothing played yet, a hint is shown and a random song
                                   // from the whole library is used instead.
                                   if (((Global)Application).FCurrentPlayData == null)
                                   {
                                       Toast.MakeText(this, GetString(Resource.String.hint_unplaid), ToastLength.Short).Show();
                                       player.SetAlarm(dt, ((Global)Application).FAllMusicList[rng.Next(0, ((Global)Application).FAllMusicList.Count)]);
                                   }
                                   else
                                   {
                                       player.SetAlarm(dt, ((Global)Application).FCurrentPlayData);
                                   }
                                   break;
                               case 1:    // 選択フォルダから
                                   // A null list ends the callback with no alarm set and no
                                   // settings saved.
                                   List<MusicData> mlist = this.getCurrentFragment().CurrentMusicList;
                                   if (mlist == null)
                                   {
                                       return;
                                   }

                                   List<MusicData> slist = new List<MusicData>();
                                   // Only song rows (directory or media store music) qualify;
                                   // category and folder rows are skipped.
                                   for (int i = 0; i < mlist.Count; i++)
                                   {
                                       if (mlist[i].DataType == MusicDataType.DirectoryMusic ||
                                           mlist[i].DataType == MusicDataType.MediaStoreMusic)
                                       {
                                           slist.Add(mlist[i]);
                                       }
                                   }
                                   // When the visible list has no songs, the whole library is
                                   // used, with the same hint as mode 0.
                                   if (slist.Count == 0)
                                   {
                                       Toast.MakeText(this, GetString(Resource.String.hint_unplaid), ToastLength.Short).Show();
                                       player.SetAlarm(dt, ((Global)Application).FAllMusicList[rng.Next(0, ((Global)Application).FAllMusicList.Count)]);
                                   }
                                   else
                                   {
                                       player.SetAlarm(dt, slist[rng.Next(0, slist.Count)]);
                                   }
                                   break;
                               case 2: // 全フォルダから
                                   player.SetAlarm(dt, ((Global)Application).FAllMusicList[rng.Next(0, ((Global)Application).FAllMusicList.Count)]);
                                   break;
                           }
                           // Settings are saved only after an alarm was actually set.
                           saveSetting();
                       }, FAlarmHour, FAlarmMinite, false))
                    {
                        dlg.Show();
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// 検索ボタンイベント
        /// </summary>
        void BtnSearch_Click(object sender, EventArgs e)
        {
            try
            { dispSearchDialog(""); }
            catch { }
        }


        /// <summary>
        /// MDXボタンイベント
        /// </summary>
        void FBtnMDX_Click(object sender, EventArgs e)
        {
            try
            {
                // On devices below Lollipop, a dialog says the feature needs Lollipop and the MDX
                // dialog is not opened.
                if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
                {
                    using (Android.App.AlertDialog.Builder IndicationDialog = new Android.App.AlertDialog.Builder(this))
                    {
                        IndicationDialog.SetTitle(GetString(Resource.String.dialog_require_lollipop));
                        IndicationDialog.Create().Show();
                    }
                    return;
                }

                dispMDXDialog();
			}
			catch { }
        }

        /// <summary>
        /// 睡眠ボタンイベント
        /// </summary>
        void BtnSleep_Click(object sender, EventArgs e)
        {
            // Without a connected service, the button does nothing.
            LMZaMediaPlayerService player = ((Global)Application).FLMZaPlayer;
            if (player == null)
                return;

            try
            {
                using (Android.App.AlertDialog.Builder dlg = new Android.App.AlertDialog.Builder(this))
                {
                    dlg.SetTitle(GetString(Resource.String.preference_use_sleep_title));
                    string[] items = this.Resources.GetStringArray(Resource.Array.sleep_list);
                    dlg.SetItems(items, (sender2, args) =>
                    {
                        int m;
                        // The first entry stands for 0 minutes. Every other entry is parsed as a
                        // number after the localized minutes word is removed, so an entry of 30
                        // followed by that word gives 30.
                        if (args.Which == 0)
                        {
                            m = 0;
                        }
                        else
                        {
                            m = int.Parse(items[args.Which].Replace(GetString(Resource.String.common_minutes), ""));
                        }
                        player.Sleep(m);
                    });
                    dlg.Create().Show();
                }

            }
            catch { }
        }

        /// <summary>
        /// ダイジェスト情報を更新
        /// </summary>
        private void updateDigestLastTime()
        {
            // The remaining digest seconds are shown only while digest play is active, with the
            // localized seconds suffix.
            if (((Global)Application).FLMZaPlayer.DigestPlay)
                FDigestTime.Text = ((Global)Application).FLMZaPlayer.DigestPlayLastSec.ToString() + GetString(Resource.String.common_seconds);
        }

        /// <summary>
        /// An empty FAlarmPanelTime text marks the alarm as not shown, so the alarm time is read
        /// from the service once per alarm rather than on every tick. Hours have no padding and
        /// minutes have two digits, as in 7:05. Invisible hides the icon but keeps its space in the
        /// layout.
        /// </summary>
        private void updateAlarmIcon()
        {
            LMZaMediaPlayerService player = ((Global)Application).FLMZaPlayer;
            if (player.AlarmON)
            {
                if (FAlarmPanelTime.Text == "")
                {
                    DateTime dt = player.GetAlarm();
                    FAlarmPanelTime.Text = dt.Hour.ToString() + ":" + dt.Minute.ToString("00");
                    FAlarmPanelIcon.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                if (FAlarmPanelTime.Text != "")
                {
                    FAlarmPanelTime.Text = "";
                    FAlarmPanelIcon.Visibility = ViewStates.Invisible;
                }
            }
        }


        /// <summary>
        /// The service reports -1 when no sleep timer runs. Global.FSleepLastMinute caches the last
        /// shown value, so the views change only when the minute count changes. When the timer
        /// ends, the keep-screen-on window flag is also cleared.
        /// </summary>
        private void updateSleepIcon()
        {
            int s = ((Global)Application).FLMZaPlayer.SleepLastMinute;
            if (s == -1)
            {
                if (((Global)Application).FSleepLastMinute != -1)
                {
                    FPanelSleep.Visibility = ViewStates.Invisible;
                    FSleepTime.Text = "";
                    ((Global)Application).FSleepLastMinute = -1;
                    Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                }
            }
            else
            {
                if (((Global)Application).FSleepLastMinute != s)
                {
                    FPanelSleep.Visibility = ViewStates.Visible;
                    FSleepTime.Text = s.ToString();
                    ((Global)Application).FSleepLastMinute = s;
                }
            }
        }

        /// <summary>
        /// ロゴとバージョンの表示（ステータスバーを隠しているときの設定による）
        /// </summary>
        private void DisplayLogo(bool AVisible)
        {
            // The logo and its text appear only when the caller allows it, the status bar is
            // hidden and the logo setting is on; otherwise both become Invisible.
            Global app = (Global)Application;
            ViewStates state = (AVisible && app.FStatusbarHide && app.FDisplaySolleVelLogo) ? ViewStates.Visible : ViewStates.Invisible;
            FLMZaIcon.Visibility = state;
            FPanelLMZaText.Visibility = state;
        }

        /// <summary>
        /// 再生ステータスの表示（一時停止中は点滅）
        /// </summary>
        private void DisplayStatus(bool AVisible)
        {
            // Hidden unless the caller allows it, the status bar is hidden and play-status display
            // is on. While playing, STATUS_PLAY is shown steady; while paused, STATUS_PAUSE
            // blinks.
            Global app = (Global)Application;
            if (!AVisible || !app.FStatusbarHide || !app.FDisplayPlayStatus)
            {
                FPlayStatus.Animation = null;
                FPlayStatus.Visibility = ViewStates.Invisible;
                FPlayStatusTitle.Visibility = ViewStates.Invisible;
                // Blanking the text means the next time the status is shown it differs from the
                // stored text, so the right text and animation are applied again.
                FPlayStatus.Text = "";
                return;
            }
            FPlayStatusTitle.Visibility = ViewStates.Visible;
            FPlayStatus.Visibility = ViewStates.Visible;

            bool playing = app.FLMZaPlayer != null && app.FLMZaPlayer.IsPlaying;
            string status = playing ? STATUS_PLAY : STATUS_PAUSE;
            // The text comparison keeps the blink from restarting on every 250 ms tick; it only
            // changes when playing and paused swap.
            if (FPlayStatus.Text != status)
            {
                FPlayStatus.Text = status;
                if (playing)
                {
                    FPlayStatus.Animation = null;
                }
                else
                {
                    FPlayStatus.StartAnimation(FBlinkAnim);
                }
            }
        }

        /// <summary>
        /// ギャップレス再生のアイコン
        /// </summary>
        private void DispGaplessPanelIcon(bool AVisible)
        {
            FPanelGaplessIcon.Visibility = AVisible ? ViewStates.Visible : ViewStates.Invisible;
        }

        /// <summary>
        /// 音量の表示を用意する
        /// </summary>
        private void InitVolumeView()
        {
            // The volume view is created once, 40 dp wide, and inserted as the first child of the
            // volume panel. Visibility follows FVolumeDisplay on every call, and Gone removes the
            // panel's space when the display is off.
            Global app = (Global)Application;
            if (FVolumePanel == null)
            {
                FVolumePanel = new VolumeView(this, FPanelVolumeValue, FPanelVolumeLabel, app);
                FVolumePanel.FVolumePaint.Color = FOtherTextColor;
                FVolumePanel.FShadowColor = FShadowTextColor;
                FPanelVolume.AddView(FVolumePanel, 0, new LinearLayout.LayoutParams(Common.Dp2Px(40, this), ViewGroup.LayoutParams.MatchParent));
            }
            if (app.FVolumeDisplay)
            {
                FPanelVolume.Visibility = ViewStates.Visible;
                FVolumePanel.DrawVolume(0);
            }
            else
            {
                FPanelVolume.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// バッテリー残量の表示を用意する（ステータスバーを隠しているときの設定による）
        /// </summary>
        private void InitBatteryView()
        {
            // The same VolumeView class draws the battery gauge without labels at 24 dp. It is
            // shown only when the status bar is hidden and battery display is on, and is filled at
            // once with a fresh reading.
            Global app = (Global)Application;
            if (FBatteryPanel == null)
            {
                FBatteryPanel = new VolumeView(this, null, null, app);
                FBatteryPanel.FVolumePaint.Color = FOtherTextColor;
                FBatteryPanel.FShadowColor = FShadowTextColor;
                FPanelBatteryArea.AddView(FBatteryPanel, 0, new LinearLayout.LayoutParams(Common.Dp2Px(24, this), ViewGroup.LayoutParams.MatchParent));
            }
            if (app.FStatusbarHide && app.FBatteryDisplay)
            {
                FPanelBatteryArea.Visibility = ViewStates.Visible;
                updateBattery();
            }
            else
            {
                FPanelBatteryArea.Visibility = ViewStates.Gone;
            }
        }

        private void updateBattery()
        {
            // Registering a null receiver for the sticky battery-changed broadcast returns the
            // last battery intent without subscribing to updates.
            using (Intent battery = RegisterReceiver(null, new IntentFilter(Intent.ActionBatteryChanged)))
            {
                if (battery == null)
                    return;
                int level = battery.GetIntExtra(BatteryManager.ExtraLevel, -1);
                int scale = battery.GetIntExtra(BatteryManager.ExtraScale, 100);
                // A missing level (-1) or a scale of 0 or less leaves the display unchanged and
                // avoids dividing by zero.
                if (level < 0 || scale <= 0)
                    return;
                // The level is scaled to a percentage with integer division; level 37 with scale
                // 50 gives 74.
                int percent = level * 100 / scale;
                FPanelBattery.Text = percent.ToString() + "%";
                FBatteryPanel.DrawBattery(percent);
            }
        }

        /// <summary>
        /// 再生位置、長さ、シークバーを再生サービスから更新
        /// </summary>
        private void updateTimeAndProgress()
        {
            // Runs on every tick before updatePanel and does nothing until the service exists and
            // reports Ready. Position and end position are copied into Global for other code to
            // read.
            Global app = (Global)Application;
            LMZaMediaPlayerService player = app.FLMZaPlayer;
            if (player == null || !player.Ready)
                return;

            int position = player.CurrentPosition;
            int duration = player.Duration;
            app.FCurrentPosition = position;
            app.FEndPosition = player.EndPosition;
            // The service's duration replaces the one dispDuration took from the song data
            // whenever it is positive and different, and the seek bar maximum is reset to match.
            if (duration > 0 && duration != app.FDuration)
            {
                app.FDuration = duration;
                FPanel_Duration.Text = Common.getTimeFromMSec(duration);
                FSeekBar.Max = duration / 1000;
            }
            // While the user drags the seek bar, neither the thumb nor the time text is moved, so
            // the drag is not pulled back. Otherwise the text is reassigned only when the
            // formatted time changes, and a position of 83500 ms sets Progress to 83.
            if (!FSeekbarDragging)
            {
                string playtime = Common.getTimeFromMSec(position);
                if (FPanel_PlaytimeStr != playtime)
                {
                    FPanel_PlaytimeStr = playtime;
                    FPanel_Playtime.Text = playtime;
                }
                FSeekBar.Progress = position / 1000;
            }
            // Lyrics follow the playback position on every tick, even while the user is dragging.
            SyncLyricsPos(position);
        }

        /// <summary>
        /// 曲の変わり目、音量、アイコン、時計などパネルの表示を更新
        /// </summary>
        private void updatePanel()
        {
            // Each service flag is reset before it is handled, so each change is processed exactly
            // once. The clock and play status are refreshed even when the service is missing.
            Global app = (Global)Application;
            LMZaMediaPlayerService player = app.FLMZaPlayer;
            if (player != null)
            {
                if (player.MusicChangedForActivity)
                {
                    player.MusicChangedForActivity = false;
                    // The color change runs only when a different song arrives during playback.
                    if (player.IsPlaying && app.FCurrentPlayData != player.PlayData)
                        ColorChangeNext(2);
                    // The new song and list position go into Global first, because the display
                    // methods that follow read them from there.
                    app.FCurrentPlayData = player.PlayData;
                    app.FCurrentPlayListPosition = player.CurrentPlayListPosition;
                    dispTitleAndArtist();
                    dispDuration();
                    dispPosition();
                    dispAttribute();
                    // The gapless icon is hidden during digest play even when the service plays
                    // gaplessly.
                    DispGaplessPanelIcon(player.GaplessPlay && !FDigestPlayOn);
                    UpdatePanelRepeatIcon();
                    if (app.FLyricsDisplay && app.FCurrentPlayData != null)
                    {
                        LoadLyrics(app.FCurrentPlayData);
                    }
                }
                //アートワークはサービスが読み込むと変わる
                if (app.FArtworkChange4UI)
                {
                    app.FArtworkChange4UI = false;
                    DispAlbumArt();
                }
                if (player.VolumeChanged)
                {
                    player.VolumeChanged = false;
                    if (FVolumePanel != null && app.FVolumeDisplay)
                        FVolumePanel.DrawVolume(0);
                }
                if (player.Ready)
                {
                    //サービスが自分で止めた・始めたときも再生ボタンを合わせる
                    bool playing = player.IsPlaying;
                    // When the service starts or stops playback on its own, FStatus and the
                    // play/pause button are brought back in line with it.
                    if (playing != (app.FStatus == LMZaMediaPlayerService.PlayerStatus.Playing))
                    {
                        app.FStatus = playing ? LMZaMediaPlayerService.PlayerStatus.Playing : LMZaMediaPlayerService.PlayerStatus.Pause;
                        FBtnPlayPause.SetImageDrawable(playing ? FBtnImagePause : FBtnImagePlay);
                    }
                    updateSleepIcon();
                    updateAlarmIcon();
                    updateDigestLastTime();
                }
            }
            DisplayStatus(true);
            MarqueeTitle();

            //時計とバッテリーは分が変わったら
            FPanelClock.Visibility = (app.FStatusbarHide && app.FDisplayClock) ? ViewStates.Visible : ViewStates.Invisible;
            string clock = DateTime.Now.ToString("HH:mm");
            if (FPanelClock.Text != clock)
            {
                FPanelClock.Text = clock;
                if (FPanelBatteryArea.Visibility == ViewStates.Visible)
                    updateBattery();
            }
        }

        /// <summary>
        /// 再生サービスに接続した：サービスを保持して設定を渡し、パネルをサービスの状態に合わせる
        /// </summary>
        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The binder is cast to the service's own binder type to reach the service instance.
            // The service and its equalizer are stored in Global before effects, settings and
            // repeat mode are applied, and the buttons are then updated to match.
            Global app = (Global)Application;
            LMZaMediaPlayerService player = ((LMZaMediaPlayerService.LMZaService)service).GetService();
            app.FLMZaPlayer = player;
            app.FEQ = player.EQ;
            AudioEffectInitialize(true);
            SetServiceSetting(player);
            player.RepeatMode = app.FRepeatMode;
            UpdateDigestPlayButton();
            UpdatePanelRepeatIcon();
            UpdateControlerButton();
            // When the service is already playing, the status and button switch to playing;
            // otherwise both keep their current state.
            if (player.IsPlaying)
            {
                app.FStatus = LMZaMediaPlayerService.PlayerStatus.Playing;
                FBtnPlayPause.SetImageDrawable(FBtnImagePause);
            }
            //再生中の曲は次のタイマーで表示
            if (player.PlayData != null)
                player.MusicChangedForActivity = true;
            ResumeVisualizer();
        }

        /// <summary>
        /// 再生サービスとの接続が切れた
        /// </summary>
        public void OnServiceDisconnected(ComponentName name)
        {
            ((Global)Application).FLMZaPlayer = null;
        }

        /// <summary>
        /// At 250 ms the panel refreshes four times a second.
        /// </summary>
        private const int TIMER_INTERVAL = 250;

        /// <summary>
        /// 表示更新タイマーの開始
        /// </summary>
        private void startTimer()
        {
            // Any running timer is stopped first, so only one timer ever drives the panel.
            stopTimer();
            DisplayLogo(true);
            DisplayStatus(true);
            ((Global)Application).FTimer = new System.Threading.Timer(state =>
            {
                // The System.Threading.Timer callback runs on a pool thread, so the view work is
                // posted to the UI thread. A due time of 0 makes the first tick run at once.
                RunOnUiThread(() =>
                {
                    // A tick posted before stopTimer ran may still arrive later; checking FTimer
                    // lets it return without touching views.
                    if (((Global)Application).FTimer == null)
                        return;
                    try
                    {
                        updateTimeAndProgress();
                        updatePanel();
                    }
                    catch { }
                });
            }, null, 0, TIMER_INTERVAL);
        }

        /// <summary>
        /// 表示更新タイマーの停止
        /// </summary>
        private void stopTimer()
        {
            // The field is cleared before Dispose, so ticks that are already queued see null and
            // skip their work.
            System.Threading.Timer timer = ((Global)Application).FTimer;
            if (timer != null)
            {
                ((Global)Application).FTimer = null;
                timer.Dispose();
            }
        }
		#endregion

		#region Repeat
		/// <summary>
		/// The timer is stopped while the visualizer restarts and then started again, so no tick
		/// runs in between.
		/// </summary>
		private void SpeanaChange()
        {
            stopTimer();
            StopVisualizer();
            StartVisualizer();
            startTimer();
        }
        #endregion

        /// <summary>
        /// The queue text and the queue button open the same dropdown.
        /// </summary>
        public void FTextQueue_Click(object sender, EventArgs e)
            => DispQueueDropDown();

        public void FBtnQueue_Click(object sender, EventArgs e)
            => DispQueueDropDown();

        /// <summary>
        /// On the playlist page this opens a popup list of queues. On every other page it scrolls
        /// down to the next category or folder row instead.
        /// </summary>
        private void DispQueueDropDown()
        {
            if (((Global)base.Application).FragPageList[LMZaViewPager.CurrentItem] == (int)FragementPage.ByPlayList)
            {
                // The popup is built once. Focusable and OutsideTouchable let a tap outside close
                // it. The list is sortable, and its drag listener calls UpdateQueList after a
                // reorder.
                if (FQueueListPopup == null)
                {
                    FQueueListPopup = new PopupWindow();
                    // An alpha of 221 out of 255 keeps the background mostly opaque.
                    FQueueListPopupBackground = new ColorDrawable(Android.Graphics.Color.Argb(221, 0, 1, 17));
                    FQueueListPopup.SetBackgroundDrawable(FQueueListPopupBackground);
                    var popupview = LayoutInflater.Inflate(Resource.Layout.selectqueuelistview, null);
                    FQueueListPopup.ContentView = popupview;
                    FQueueListPopup.Focusable = true;
                    FQueueListPopup.OutsideTouchable = true;
                    FQueueListPopup.Touchable = true;
                    FQueueListView = popupview.FindViewById<SortableListView>(Resource.Id.queuelist);
                    FQueueListView.Sortable = true;
                    FQueueListView.Adapter = new QueueListViewAdapter((Global)base.Application);
                    FQueueListView.OnItemClickListener = new ListviewItemClickListener(this);
                    var l = new QueDragListener(base.Application as Global, this, FQueueListView, (Action)UpdateQueList);
                    FQueueListView.setDragListener(l);
                }
                ((QueueListViewAdapter)FQueueListView.Adapter).NotifyDataSetChanged();
                var b = getFragmentByType(FragementPage.ByPlayList);
                TextView q = null;
                // Without the playlist fragment, nothing is shown. The fragment is first pointed
                // back at the current play list.
                if (b != null)
                {
                    b.CurrentMusicList = ((Global)base.Application).FCurrentPlayList;
                    q = b.TextQueue;
                    // In portrait, the popup height is the selector plus the horizontal button
                    // area. In landscape, it adds the tab bar, the queue text and the vertical
                    // button area. Width matches the fragment's list, and the popup hangs below
                    // the queue text.
                    if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                    {
                        FQueueListPopup.Height = b.Selector.Height + FHorizontalButtonArea.Height;
                    }
                    else
                    {
                        FQueueListPopup.Height = b.Selector.Height + FTabLayout.Height + q.Height + FVerticalButtonArea.Height;
                    }
                    FQueueListPopup.Width = b.ListView.Width;
                    FQueueListPopup.ShowAsDropDown(q);
                    FQueueListView.Invalidate();
                }
            }
            else
            {
                var frag = getCurrentFragment();
                int lastpos = -1;
                var musiclist = frag.CurrentMusicList;
                var lv = frag.ListView;
                // The search starts at the first row below the visible area; with 8 rows visible
                // from row 10, it starts at row 18. When no later category or folder row exists,
                // the list does not move.
                lastpos = lv.FirstVisiblePosition + lv.ChildCount;
                if (lastpos < musiclist.Count)
                {
                    for (int i = lastpos; i < musiclist.Count; i++)
                    {
                        var md = musiclist[i];
                        if (md.DataType == MusicDataType.Category || md.DataType == MusicDataType.Directory)
                        {
                            lv.SetSelection(i);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches upward from the row above the first visible one and scrolls to the nearest
        /// category or folder row. When the first visible row is 0, the loop never runs.
        /// </summary>
        public void FBtnFolderUp_Click(object sender, EventArgs e)
        {
            var frag = getCurrentFragment();
            var musiclist = frag.CurrentMusicList;
            var lv = frag.ListView;
            for (int i = lv.FirstVisiblePosition - 1; i >= 0; i--)
            {
                var md = musiclist[i];
                if (md.DataType == MusicDataType.Category || md.DataType == MusicDataType.Directory)
                {
                    lv.SetSelection(i);
                    return;
                }
            }
        }

        public void DismissQueueDropDown()
        {
            FQueueListPopup.Dismiss();
        }

        public void FQueueListView_ItemClick(int position)
        {
            // The tapped row selects a queue by index, and its playlist is rebuilt from the IDs in
            // FAllMusicIDList.
            MusicQueue queue = ((Global)Application).FLMZaQueue.Items[position];
            List<MusicData> musicList = queue.GetPlaylist(((Global)Application).FAllMusicIDList);
            // A queue with no playable song leaves the popup open and playback unchanged.
            if (IsListHaveNoPlayableSong(musicList)) return;

            if (FQueueListPopup.IsShowing)
                FQueueListPopup.Dismiss();

            // The current page type and queue name are recorded before playback starts;
            // DispPlayTarget reads them to build its label.
            int page = LMZaViewPager.CurrentItem;
            ((Global)Application).FCurrentPlayListType = ((Global)Application).FragPageList[page];
            ((Global)Application).FQueName = queue.QueueName;

            // Playback resumes at the queue's saved index and position. Passing IsPlaying keeps
            // the player's current playing or paused state.
            playCurrentListPosMusic(musicList, queue.PlayIndex, true, queue.PlayPosition,
                ((Global)Application).FLMZaPlayer.IsPlaying);
            getCurrentFragment().Update();

            // A sequence queue hides FPanelIcon2 and turns shuffle off. Any other mode shows the
            // icon and turns shuffle on. PlayFrom is cleared in both cases.
            if (queue.Mode == PlayMode.Sequence)
            {
                FPanelIcon2.Visibility = ViewStates.Invisible;
                ((Global)Application).FPlaylist.PlayedMode = PlayMode.Sequence;
                ((Global)Application).FShufflePlay = false;
            }
            else
            {
                FPanelIcon2.Visibility = ViewStates.Visible;
                ((Global)Application).FPlaylist.PlayedMode = PlayMode.Shuffle;
                ((Global)Application).FShufflePlay = true;
            }
            ((Global)Application).FPlaylist.PlayFrom = null;
        }

        /// <summary>
        /// Called after a drag reorder: the adapter is refreshed first, and then SetClippedPosition
        /// runs on the queue.
        /// </summary>
        public void UpdateQueList()
        {
            ((QueueListViewAdapter)FQueueListView.Adapter).NotifyDataSetChanged();
            Global.Instance.FLMZaQueue.SetClippedPosition();
        }
        #endregion
        #endregion
    }
}
