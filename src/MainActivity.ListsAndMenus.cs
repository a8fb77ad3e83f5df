/*
 * Connects the tab fragments' music lists to the shared play queue held in Global.Instance. Row
 * taps and long taps arrive at ListviewClickProc and FListView_ItemLongClick, which do one of
 * three things: expand category or directory nodes, toggle rows in a playlist selection, or pass
 * songs to playCurrentListPosMusic, AddCurrentPlayList or InsertCurrentPlayList. Each of those
 * paths ends in SetCurrentPlayList, which stores the list in FCurrentPlayList, recomputes its
 * duration and pushes it to FLMZaQueue and the playlist fragment. The song, group, history and
 * search dialogs are created on first use and given a Bundle of arguments, and they call back here
 * with numbered actions. Shuffle play builds a Fisher–Yates shuffled copy of the songs before
 * starting the player service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Android;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Telephony;
using Android.Text;
using Android.Text.Util;
using Android.Views;
using Android.Widget;

// Visualizer
using static Android.Media.Audiofx.Visualizer;

using Fragment = Android.Support.V4.App.Fragment;
using ShareCompat = Android.Support.V4.App.ShareCompat;
using Android.Support.V4.View;

using Android.Net;
using Android.Media;

using HtmlAgilityPack;
using Android.Content.PM;
using Android.Preferences;
using Android.Text.Style;
using Android.Graphics;
using Android.Support.V4.Graphics.Drawable;

using Java.Lang;

namespace LMZa {
	public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, Google.Android.Vending.Licensing.ILicenseCheckerCallback {

		/// <summary>
		/// Returns the FragmentMusicList whose Type equals the page type of the selected ViewPager
		/// item. If no type matches, the loop ends and the last FragmentMusicList seen is returned.
		/// Null comes back only when the manager has no fragments or none of them is a
		/// FragmentMusicList.
		/// </summary>
		private FragmentMusicList getCurrentFragment() {
			// ViewPager Selected
			var item = LMZaViewPager.CurrentItem;
			// CurrentFragment
			FragmentMusicList CurrentFragment = null;
			if (SupportFragmentManager.Fragments == null) {
				return null;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				if (SupportFragmentManager.Fragments[i] is FragmentMusicList) {
					CurrentFragment = SupportFragmentManager.Fragments[i] as FragmentMusicList;
					// FragPageList maps a ViewPager index to a page type, so the lookup stops at
					// the fragment that belongs to the visible tab.
					if (Global.Instance.FragPageList[item] == CurrentFragment.Type) {
						break;
					}
				}
			}
			return CurrentFragment;
		}

		/// <summary>
		/// Compares against the enum cast to int, so FragementPage values must equal the integer
		/// page types stored in each fragment's Type.
		/// </summary>
		private FragmentMusicList getFragmentByType(FragementPage AType) {
			if (SupportFragmentManager.Fragments == null) {
				return null;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				var Fragment = SupportFragmentManager.Fragments[i] as FragmentMusicList;
				if (Fragment != null && Fragment.Type == (int)AType) {
					return Fragment;
				}
			}
			return null;
		}

		// リストの表示中の曲(再生中の曲)を合わせる
		public void setListViewSelection() {
			// Runs over every list fragment, not just the visible one, so each tab with an adapter
			// marks the currently playing song.
			if (SupportFragmentManager.Fragments == null) {
				return;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				var Fragment = SupportFragmentManager.Fragments[i] as FragmentMusicList;
				if (Fragment != null && Fragment.ListView != null && Fragment.ListView.Adapter != null) {
					Fragment.SelectedItem = Global.Instance.FCurrentPlayData;
				}
			}
		}

		// 現在のタブで指定の曲を表示する(カテゴリ・フォルダを開いてスクロール)
		private void SelectData(MusicData AData) {
			// Does nothing when there is no visible list fragment or no song to show.
			var CurrentFragment = getCurrentFragment();
			if (AData == null || CurrentFragment == null) return;
			List<MusicData> list = null;
			int start = 0;
			switch (CurrentFragment.Type) {
				case Global.PageType.PLAY:
					list = Global.Instance.FCurrentPlayList;
					break;
				case Global.PageType.DIRECTORY:
					list = Global.Instance.FDirList;
					// Splits the song path into the folders leading to it. For
					// "/sdcard/Music/a.mp3" the parts are "", "sdcard", "Music" and "a.mp3". The
					// loop skips the empty first part and the file name, and builds "/sdcard" and
					// then "/sdcard/Music".
					string[] dirs = AData.AbsolutePath.Split('/');
					string DirPath = "";
					for (int i = 1; i < dirs.Length - 1; i++) {
						DirPath = DirPath + "/" + dirs[i];
						// The search starts just after the parent row found on the previous step,
						// so each subfolder is looked for below its parent. A missing level stops
						// the descent.
						int pos = list.FindIndex(start, m => m.DataType == MusicDataType.Directory && m.AbsolutePath == DirPath);
						if (pos < 0) break;
						// Only a directory row whose Flag is false goes through the node click
						// handler. Rows with Flag set are left as they are, and the next search
						// starts after them either way.
						if (!list[pos].Flag) DirectoryNodeClickProc(pos, false);
						start = pos + 1;
					}
					break;
				case Global.PageType.ARTIST_CATEGORY:
				case Global.PageType.ALBUM_CATEGORY:
				case Global.PageType.GENRE_CATEGORY:
					list = GetCategoryList(CurrentFragment.Type);
					// The category path is tab-separated, one name per tree level. "Artist\tAlbum"
					// matches a level-0 row "Artist" and then a level-1 row "Artist\tAlbum".
					string[] names = GetCategoryPath(CurrentFragment.Type, AData).Split('\t');
					string CategoryPath = "";
					for (int i = 0; i < names.Length; i++) {
						CategoryPath = (i == 0) ? names[0] : CategoryPath + "\t" + names[i];
						int level = i;
						int pos = list.FindIndex(start, m => m.DataType == MusicDataType.Category && m.Level == level && m.AbsolutePath == CategoryPath);
						if (pos < 0) break;
						// The last argument is the ExpandOnly flag, so each matched category row
						// is opened rather than toggled.
						CategoryNodeClickProc(CurrentFragment.Type, pos, false, true);
						start = pos + 1;
					}
					break;
			}
			// Any other page type leaves list null, so nothing is selected or scrolled.
			if (list == null) return;
			CurrentFragment.CurrentMusicList = list;
			// Scrolls only if the song is now present in the opened list; otherwise the list stays
			// where it was.
			int index = list.IndexOf(AData);
			if (index < 0) return;
			CurrentFragment.SelectedItem = AData;
			CurrentFragment.ListView.SetSelection(index);
		}

		/// <summary>
		/// Any exception, including a null current fragment, is swallowed and the button does
		/// nothing.
		/// </summary>
		private void Button_Upper(object sender, System.EventArgs e) {
			try {
				FragmentMusicList CurrentFragment = getCurrentFragment();
				JumpToRoot(CurrentFragment);
				return;
			} catch {
				return;
			}
		}
        /// <summary>
        /// Looks up the DATA column of the MediaStore audio row with this id. Any failure, such as
        /// no matching row, returns an empty string instead of throwing.
        /// </summary>
        private string getPathFromMediaStoreID(int AId) {
            try {
                Android.Net.Uri URITemp = ContentUris.WithAppendedId(
                    MediaStore.Audio.Media.ExternalContentUri, AId);
                string[] Proj = { MediaStore.Audio.AudioColumns.Data };
                ICursor cur = ContentResolver.Query(URITemp,
                    Proj, null, null, null);
                int indexTemp = cur.GetColumnIndex(
                    MediaStore.Audio.AudioColumns.Data);
                cur.MoveToFirst();
                return cur.GetString(indexTemp);
            } catch {
                return "";
            }
        }
		/// <summary>
		/// Shuffles the visible tab's list and starts playing it from the first shuffled song at
		/// seek 0. A null current fragment throws inside the try and is ignored.
		/// </summary>
		private void BtnRandom_Click(object sender, System.EventArgs e) {
			try {
				if (Locked) {
					Toast.MakeText(this, Resource.String.str_messageIfLocked, ToastLength.Short).Show();
					return;
				}
				List<MusicData> CurrentFragmentList = getCurrentFragment().CurrentMusicList;
				if (CurrentFragmentList == null) return;
				// makeShuffleList returns null after showing a toast when the list holds no songs,
				// only category or directory rows.
				var store = makeShuffleList(CurrentFragmentList, false);
				if (store == null) return;
				ResumeVisualizer();
				Global.Instance.FLMZaPlayer.PlayList(store, 0, 0, true);
				FPanelIcon2.Visibility = ViewStates.Visible;
				// The tab type has to be recorded before SetQueueName, which picks the queue name
				// from it.
				Global.Instance.FCurrentPlayListType = Global.Instance.FragPageList[LMZaViewPager.CurrentItem];
				Global.Instance.FShufflePlay = true;
				Global.Instance.FPlaylist.PlayFrom = null;
				Global.Instance.FPlaylist.PlayedMode = PlayMode.Shuffle;
				// SetQueueName must run before SetCurrentPlayList, because the latter passes
				// FQueName to the queue.
				SetQueueName(store);
				SetCurrentPlayList(store);
				DispPlayTarget();
			} catch {
			}
		}
		/// <summary>
		/// Unlike the shuffle button, this marks the list type as PLAY and uses the caller's queue
		/// name instead of deriving one.
		/// </summary>
		public void playRandomFromSearch(List<MusicData> AList, string quename) {
			var store = makeShuffleList(AList, false);
			if (store == null) return;
			ResumeVisualizer();
			Global.Instance.FLMZaPlayer.PlayList(store, 0, 0, true);
			FPanelIcon2.Visibility = ViewStates.Visible;
			Global.Instance.FShufflePlay = true;
			Global.Instance.FCurrentPlayListType = Global.PageType.PLAY;
			Global.Instance.FQueName = quename;
			SetCurrentPlayList(store);
		}
		/// <summary>
		/// Same sequence as playRandomFromSearch, but the queue name comes from the HistQueueTab
		/// resource string.
		/// </summary>
		public void playRandomFromShuffleDlg(List<MusicData> AList) {
			var store = makeShuffleList(AList, false);
			if (store == null) return;
			ResumeVisualizer();
			Global.Instance.FLMZaPlayer.PlayList(store, 0, 0, true);
			FPanelIcon2.Visibility = ViewStates.Visible;
			Global.Instance.FShufflePlay = true;
			Global.Instance.FCurrentPlayListType = Global.PageType.PLAY;
			Global.Instance.FQueName = Resources.GetString(Resource.String.HistQueueTab);
			SetCurrentPlayList(store);
		}
		/// <summary>
		/// Shuffles the whole library list and names the queue with the AllMusic resource string.
		/// </summary>
		private void playRandomAll() {
			var store = makeShuffleList(Global.Instance.FAllMusicList, false);
			if (store == null) return;
			ResumeVisualizer();
			Global.Instance.FLMZaPlayer.PlayList(store, 0, 0, true);
			FPanelIcon2.Visibility = ViewStates.Visible;
			Global.Instance.FShufflePlay = true;
			Global.Instance.FCurrentPlayListType = Global.PageType.PLAY;
			Global.Instance.FQueName = Resources.GetString(Resource.String.AllMusic);
			SetCurrentPlayList(store);
		}
		/// <summary>
		/// -1L means "no stop-after song". The value is written to both Global and the player
		/// service so the two agree, and the repeat icon is then redrawn.
		/// </summary>
		private void ClearPlayStopIndexAt() {
			Global.Instance.FPlayStopID = -1L;
			if(Global.Instance.FLMZaPlayer != null) {
				Global.Instance.FLMZaPlayer.PlayStopID = -1L;
			}
			UpdatePanelRepeatIcon();
		}
		/// <summary>
		/// Installs AList as the current play list and refreshes everything derived from it.
		/// DontMakePlaylist keeps the list object as given, which callers that edit
		/// FCurrentPlayList in place rely on. DontUpdate skips saving the outgoing queue's
		/// positions.
		/// </summary>
		private void SetCurrentPlayList(List<MusicData> AList, bool DontMakePlaylist = false, bool DontUpdate = false) {
			if (Global.Instance.FLMZaPlayer != null) {
				Global.Instance.FLMZaPlayer.CheckGaplessPlayback();
				if (FPanelRepeat != null && FPanelRepeat.Visibility == ViewStates.Invisible)
					FPanelRepeat.Visibility = ViewStates.Visible;
			}
			// Saves the current list position and seek position into the outgoing queue before it
			// is replaced. Callers that set new positions must do so after this call.
			if (!DontUpdate) {
				Global.Instance.FLMZaQueue.Update(Global.Instance.FCurrentPlayListPosition, Global.Instance.FCurrentPosition);
            }
            List<MusicData> WorkList;

            // By default, entries with an empty AbsolutePath are dropped, and the filtered copy
            // replaces AList.
            if (!DontMakePlaylist) {
                WorkList = new List<MusicData>();
                for (var i = 0; i < AList.Count; i++) {
                    var Data = AList[i];
                    if (Data.AbsolutePath != "") {
                        WorkList.Add(Data);
                    }
                }
                AList = WorkList;
            }

			Global.Instance.FCurrentPlayList = AList;
			FragmentMusicList FragPlaylist = getFragmentByType(FragementPage.ByPlayList);
			// The playlist tab shows the same list object that is now stored in FCurrentPlayList.
			if (FragPlaylist != null) FragPlaylist.CurrentMusicList = Global.Instance.FCurrentPlayList;
				
			// Recomputes the total length in seconds and flags the list as needing to be saved.
			CalcFCurrentPlayListDuration();
			Global.Instance.FCurrentPlayListNeedSave = true;
			PlayMode Mode;
			if (Global.Instance.FShufflePlay) {
				Mode = PlayMode.Shuffle;
			} else {
				Mode = PlayMode.Sequence;
			}
			// A single-song queue is named "Artist Title". TrimStart removes the leading space
			// when the artist is empty, so an empty artist and title "Song" gives "Song".
			if (AList.Count == 1) {
				Global.Instance.FQueName = (AList[0].Artist + " " + AList[0].Title).TrimStart();
			}
			Global.Instance.FLMZaQueue.SetList(Global.Instance.FCurrentPlayList, Global.Instance.FCurrentPlayListDuration, Mode, Global.Instance.FQueName);
			// The playlist tab's caption shows the name of queue item 0 after SetList.
			if (FragPlaylist != null) FragPlaylist.TextQueue.Text = Global.Instance.FLMZaQueue.Items[0].QueueName;
			dispPosition();
		}

		/// <summary>
		/// Appends one song to the end of the queue. A duplicate is rejected with a toast and
		/// nothing changes.
		/// </summary>
		private void AddCurrentPlayList(MusicData AData) {
			if (Global.Instance.FCurrentPlayList.Contains(AData)) {
				// すでに存在しています
				Common.MakeToast(Resources.GetString(Resource.String.str_AlreadyHas), ToastLength.Short);
				return;
			}
			Global.Instance.FCurrentPlayList.Add(AData);
			// Passing true keeps FCurrentPlayList as the same object instead of a filtered copy.
			SetCurrentPlayList(Global.Instance.FCurrentPlayList, true);
		}
		/// <summary>
		/// Appends only songs not already queued, with no toast for duplicates. The queue is
		/// refreshed only if at least one song was added.
		/// </summary>
		private void AddCurrentPlayList(List<MusicData> AList) {
			var AddMode = false;
			for (var i = 0; i < AList.Count; i++) {
				var Data = AList[i];
				if (!Global.Instance.FCurrentPlayList.Contains(Data)) {
					Global.Instance.FCurrentPlayList.Add(Data);
					AddMode = true;
				}
			}
			if (AddMode) {
				SetCurrentPlayList(Global.Instance.FCurrentPlayList, true);
			}
		}

		/// <summary>
		/// Moves or inserts AData to just after the current list position. It can then start that
		/// song, either with doNext or by replaying the list at that index with a seek position.
		/// </summary>
		private void InsertCurrentPlayList(MusicData AData, int APlayPosition, bool ADoPlay) {
			// The playing song is never moved, so the current position stays valid.
			if (Global.Instance.FCurrentPlayData == AData) {
				// 再生中の楽曲は挿入しない
				return;
			}
			// An existing copy is removed first so the song appears once. If it sat before the
			// current position, the position is decremented so it still points at the playing
			// song. Example: [A,B,C,D] playing C at 2, inserting A gives [B,C,D] at 1, then
			// [B,C,A,D].
			if (Global.Instance.FCurrentPlayList.Contains(AData)) {
				var Position = Global.Instance.FCurrentPlayList.IndexOf(AData);
				Global.Instance.FCurrentPlayList.RemoveAt(Position);
                if (Position < Global.Instance.FCurrentPlayListPosition) { // 2017-03-27 ADoPlay and PlayListPositionChanged
                    Global.Instance.FCurrentPlayListPosition--;
                    Global.Instance.FLMZaPlayer.CurrentPlayListPosition = Global.Instance.FCurrentPlayListPosition;
                }
            }

			Global.Instance.FCurrentPlayList.Insert(Global.Instance.FCurrentPlayListPosition + 1, AData);
			SetCurrentPlayList(Global.Instance.FCurrentPlayList, true);
			if (ADoPlay) {
				// APlayPosition 0 means skip straight to the inserted song with doNext. -1 means
				// play it from the start. Any other value is used as the seek position passed to
				// PlayList.
				if (APlayPosition == 0) {
					doNext();
					return;
				} else if (APlayPosition == -1) {	// 2017-03-27 ADoPlay and PlayListPositionChanged
					APlayPosition = 0;
				}
				if (Global.Instance.FLMZaPlayer != null) {
					// Digest play is switched off, with a toast, before the list is restarted at
					// the inserted song.
					if (FDigestPlayOn) {
						FDigestPlayOn = !FDigestPlayOn;
						UpdateDigestPlayButton();
						Toast.MakeText(this, Resource.String.str_messageIfResetQueueValue, ToastLength.Short).Show();
					}

					// Index FCurrentPlayListPosition + 1 is where AData was just inserted.
					Global.Instance.FLMZaPlayer.PlayList(Global.Instance.FCurrentPlayList, Global.Instance.FCurrentPlayListPosition + 1, APlayPosition, true);

					// Called without DontMakePlaylist, so the list is rebuilt as a filtered copy
					// and the queue positions are saved.
					SetCurrentPlayList(Global.Instance.FCurrentPlayList);
		        }
			}
		}
		/// <summary>
		/// Walks AList backwards and inserts each song at position + 1. The block ends up in its
		/// original order: inserting [X,Y] after P places Y first, then X in front of it, giving
		/// P,X,Y.
		/// </summary>
		private void InsertCurrentPlayList(List<MusicData> AList) {
			for (var i = AList.Count - 1; i >= 0; i--) {
				var Data = AList[i];
				if (Global.Instance.FCurrentPlayData == Data) {
					// 再生中の楽曲は挿入しない
					continue;
				}
				if (Global.Instance.FCurrentPlayList.Contains(Data)) {
					var Position = Global.Instance.FCurrentPlayList.IndexOf(Data);
					Global.Instance.FCurrentPlayList.RemoveAt(Position);
                    if (Position < Global.Instance.FCurrentPlayListPosition) { // 2017-03-27 ADoPlay and PlayListPositionChanged
                        Global.Instance.FCurrentPlayListPosition--;
                        Global.Instance.FLMZaPlayer.CurrentPlayListPosition = Global.Instance.FCurrentPlayListPosition;
                    }
                }
				 Global.Instance.FCurrentPlayList.Insert(Global.Instance.FCurrentPlayListPosition + 1, Data);
			}
			SetCurrentPlayList(Global.Instance.FCurrentPlayList, true);
		}

		// リストのAPosition番目の曲から再生する
		// ADontMakePlaylist: AListをそのまま再生リストにする(falseならカテゴリ・フォルダを除いた曲のリストを作る)
		private void playCurrentListPosMusic(List<MusicData> AList, int APosition, bool ADontMakePlaylist = false, int ASeekPosition = 0, bool ADoPlay = true) {
			// Invalid arguments or a missing player service make this a no-op.
			if (AList == null || APosition < 0 || APosition >= AList.Count) return;
			var LMZaService = Global.Instance.FLMZaPlayer;
			if (LMZaService == null) return;
			List<MusicData> WorkList = AList;
			int Position = APosition;
			// Unless told otherwise, category and directory rows are removed and the tapped index
			// is remapped. For [Dir, s1, s2] with APosition 2, WorkList is [s1, s2] and Position
			// is 1. A tapped non-song row gets -1 and nothing plays.
			if (!ADontMakePlaylist) {
				var Data = AList[APosition];
				WorkList = AList.FindAll(m => IsPlayableSong(m));
				Position = WorkList.IndexOf(Data);
			}
			if (Position < 0 || IsListHaveNoPlayableSong(WorkList)) return;

			ResumeVisualizer();
			// Playback starts before the queue is refreshed. SetCurrentPlayList receives true
			// because WorkList is already filtered.
			LMZaService.PlayList(WorkList, Position, ASeekPosition, ADoPlay);
			SetCurrentPlayList(WorkList, true);
			// Positions are assigned after SetCurrentPlayList, so its queue Update saves the
			// previous list's positions, not the new ones.
			Global.Instance.FCurrentPlayListPosition = Position;
			Global.Instance.FCurrentPosition = ASeekPosition;
			dispPosition();
			DispPlayTarget();
		}

		/// <summary>
		/// Only MediaStore and directory songs with a non-empty path count as playable; category
		/// and directory rows do not.
		/// </summary>
		private bool IsPlayableSong(MusicData AData) {
			return (AData.DataType == MusicDataType.MediaStoreMusic || AData.DataType == MusicDataType.DirectoryMusic) && !string.IsNullOrEmpty(AData.AbsolutePath);
		}

		// 再生できる曲が一曲もなければtrue(メッセージを出す)
		private bool IsListHaveNoPlayableSong(List<MusicData> AList) {
			// Besides returning true, this shows the "no item" toast, so callers do not show their
			// own message.
			if (AList != null && AList.Exists(m => IsPlayableSong(m))) {
				return false;
			}
			Toast.MakeText(this, Resource.String.str_messageIfItemIsNull, ToastLength.Short).Show();
			return true;
		}

		// 再生リストの全長(秒)
		private void CalcFCurrentPlayListDuration() {
			int Duration = 0;
			if (Global.Instance.FCurrentPlayList != null) {
				for (var i = 0; i < Global.Instance.FCurrentPlayList.Count; i++) {
					// Each song's milliseconds are truncated to seconds before summing. Two songs
					// of 1999 ms add up to 2, not 3.
					Duration += Global.Instance.FCurrentPlayList[i].Duration / 1000;
				}
			}
			Global.Instance.FCurrentPlayListDuration = Duration;
		}

		// リストの曲からキュー名を決める(全曲が同じアーティスト等ならその名前)
		private void SetQueueName(List<MusicData> AList) {
			// An empty or null list leaves the previous FQueName in place.
			if (AList == null || AList.Count == 0) return;
			var First = AList[0];
			string Name;
			switch (Global.Instance.FCurrentPlayListType) {
				case Global.PageType.ARTIST_CATEGORY:
					// If every song shares the first song's artist, that artist names the queue.
					// Otherwise the SongTypeAllDir text is used with "%1" replaced by the word for
					// artist. The album and genre cases below follow the same rule.
					Name = AList.TrueForAll(m => m.Artist == First.Artist) ? First.Artist : Resources.GetString(Resource.String.SongTypeAllDir).Replace("%1", Resources.GetString(Resource.String.SongTypeArtist));
					break;
				case Global.PageType.ALBUM_CATEGORY:
					Name = AList.TrueForAll(m => m.Album == First.Album) ? First.Album : Resources.GetString(Resource.String.SongTypeAllDir).Replace("%1", Resources.GetString(Resource.String.SongTypeAlbum));
					break;
				case Global.PageType.GENRE_CATEGORY:
					Name = AList.TrueForAll(m => m.Genre == First.Genre) ? First.Genre : Resources.GetString(Resource.String.SongTypeAllDir).Replace("%1", Resources.GetString(Resource.String.SongTypeGenre));
					break;
				case Global.PageType.DIRECTORY:
					string Dir = System.IO.Path.GetDirectoryName(First.AbsolutePath);
					// Songs that share one folder use that folder's last name:
					// "/sdcard/Music/a.mp3" gives Dir "/sdcard/Music" and the name "Music". Mixed
					// folders fall back to a generic label.
					Name = AList.TrueForAll(m => System.IO.Path.GetDirectoryName(m.AbsolutePath) == Dir) ? System.IO.Path.GetFileName(Dir) : Resources.GetString(Resource.String.ViewpagerTeaxtDirectory);
					break;
				default:
					Name = Resources.GetString(Resource.String.HistQueueTab);
					break;
			}
			Global.Instance.FQueName = Name;
		}

		// キューの曲で新しいプレイリストを作る
		public void MakePlaylistFromQueue(List<MusicData> AList, int ADuration, int ACount, string AQueueName) {
			var Playlist = Global.Instance.FPlaylist;
			if (Playlist == null || IsListHaveNoPlayableSong(AList)) return;
			PlaylistTag Tag = Playlist.MakeNewPlaylist();
			if (!string.IsNullOrEmpty(AQueueName)) {
				Tag.Name = AQueueName;
			}
			Tag.MusicList.AddRange(AList);
			Tag.Duration = ADuration;
			Tag.MusicCount = ACount;
			Tag.Update = true;
			// The playlist is added and saved before the drawer adapter is told to redraw, so the
			// drawer shows the new entry.
			Playlist.AddPlaylist(Tag);
			Playlist.Save();
			(FDrawerListView.Adapter as BaseAdapter).NotifyDataSetChanged();
		}

		/// <summary>
		/// Returns a shuffled list of only the songs in ASrcList. A null source returns an empty
		/// list without a toast. A source with no songs returns null after a toast.
		/// </summary>
		public List<MusicData> makeShuffleList(List<MusicData> ASrcList, bool AUseParam = false) {
			var InnerList = new List<MusicData>();
			if (ASrcList == null) return InnerList;
			for (var i = 0; i < ASrcList.Count; i++) {
				// Uses the non-short-circuit |, but both operands are plain comparisons, so the
				// result equals ||.
				if (ASrcList[i].DataType == MusicDataType.DirectoryMusic | ASrcList[i].DataType == MusicDataType.MediaStoreMusic) {
					InnerList.Add(ASrcList[i]);
				}
			}
			if (InnerList.Count == 0) {
				Toast.MakeText(this, LMZa.Resource.String.str_messageIfItemIsNull, ToastLength.Short).Show();
				return null;
			}
			// Fisher–Yates shuffle: n runs down from Count - 1 to 1, and each step swaps position
			// n with an index k drawn by rng.Next(n + 1). Each song is swapped into its final slot
			// once.
			int n = InnerList.Count;
			while (n > 1) {
				n--;
				var k = rng.Next(n + 1);
				MusicData value = InnerList[k];
				InnerList[k] = InnerList[n];
				InnerList[n] = value;
			}
			// With AUseParam, the caller's list is overwritten in place with the shuffled order
			// and returned. The temporary list is emptied.
			if (AUseParam) {
				ASrcList.Clear();
				for (var i = 0; i < InnerList.Count; i++) {
					ASrcList.Add(InnerList[i]);
				}
				InnerList.Clear();
				return ASrcList;
			} else {
				return InnerList;
			}
		}

		/// <summary>
		/// Handles a long tap. Place 0 and other values choose between a quick action and a menu:
		/// folders and categories expand or show the group menu, and songs are enqueued or get the
		/// song menu. Any exception is swallowed.
		/// </summary>
		public void FListView_ItemLongClick(int Position, byte Place) {
			try {		
				var item = LMZaViewPager.CurrentItem;
                FragmentMusicList currentFragment = getCurrentFragment();
				int ItemIndex = Position;
                List<MusicData> CurrentView = currentFragment.CurrentMusicList;
				if (CurrentView == null) return;
				// Ignores positions past the end of the list shown in the visible tab.
				if (CurrentView.Count - 1 < ItemIndex) return;
				var data = CurrentView[ItemIndex];
				if (data == null) return;
				var PageType = Global.Instance.FragPageList[item];
				if (PageType == Global.PageType.DIRECTORY && data.DataType == MusicDataType.Directory) {
					if (Place == 0) {
						// Passing true to the directory handler differs from a plain tap. The
						// directory tab is then pointed back at the full directory list and every
						// list is redrawn.
						DirectoryNodeClickProc(ItemIndex, true);

						Global.Instance.FCurrentDirList = Global.Instance.FDirList;
						currentFragment.CurrentMusicList = Global.Instance.FCurrentDirList;
						AllListViewUpdate();
					} else {
						DispGroupMenuList(PageType, data);
					}
				} else if (data.DataType == MusicDataType.Category) {
					if (Place == 0) {
						// Category rows are handled on any tab, then that tab's full category list
						// becomes its current list.
						CategoryNodeClickProc(Global.Instance.FragPageList[item], ItemIndex, true, false);
						switch (Global.Instance.FragPageList[item]) {
							case Global.PageType.ARTIST_CATEGORY:
								Global.Instance.FCurrentArtistList = Global.Instance.FArtistList;
								currentFragment.CurrentMusicList = Global.Instance.FCurrentArtistList;
								break;
							case Global.PageType.ALBUM_CATEGORY:
								Global.Instance.FCurrentAlbumList = Global.Instance.FAlbumList;
								currentFragment.CurrentMusicList = Global.Instance.FCurrentAlbumList;
								break;
							case Global.PageType.GENRE_CATEGORY:
								Global.Instance.FCurrentGenreList = Global.Instance.FGenreList;
								currentFragment.CurrentMusicList = Global.Instance.FCurrentGenreList;
								break;
						}
						AllListViewUpdate();
					} else {
						DispGroupMenuList(PageType, data);
					}
				} else if (Global.Instance.FPlaylist.Selection == null) {
					if (Place == 0 && PageType != Global.PageType.PLAY) {
						// "Enqueue"とする
						AddCurrentPlayList(data);
					} else if (PageType == Global.PageType.PLAY) {
						// On the play tab the menu receives the song's ID as DispPlayStopID, which
						// enables the stop-after entries. Other tabs pass the default -1.
						DispMenuList(data, data.ID);
					} else {
						DispMenuList(data);
					}
				}
			} catch {
				return;
			}
		}
		private void Dispose_GourpMenuList() {
			try {
				FGroupMenuDialog?.Dispose();
				FGroupMenuDialog = null;
			} catch {
				return;
			}
		}
		/// <summary>
		/// Action numbers mean different things by tab. Directories use 0–5, covering this folder
		/// or this folder with subfolders. Categories use 0–2.
		/// </summary>
		public void doGroupMenuItem(int action, int AType, string AName, string APath) {
			List<MusicData> list;
			if (AType == Global.PageType.DIRECTORY)	// Directory
			{
				// FragementPage.ByDirectory は 2
				switch (action)
				{
					case 0: // EnqueueThis
						list = GetDirMusicList(APath, false);
						AddCurrentPlayList(list);
						break;
					case 1: // EnqueueThisAndSub
						list = GetDirMusicList(APath, true);
						AddCurrentPlayList(list);
						break;
					case 2: // HereToPlay
						list = GetDirMusicList(APath, false);
						InsertCurrentPlayList(list);
						break;
					case 3: // HereToPlaySub
						list = GetDirMusicList(APath, true);
						InsertCurrentPlayList(list);
						break;
					case 4: // Play
						list = GetDirMusicList(APath, false);
						if (list.Count == 0) {
							Common.MakeToast(Resources.GetString(Resource.String.str_messageIfNoMedia), ToastLength.Short);
							break;
						}
						FPanelIcon2.Visibility = ViewStates.Invisible;
						Global.Instance.FShufflePlay = false;
						Global.Instance.FPlaylist.PlayedMode = PlayMode.Sequence;
						Global.Instance.FCurrentPlayListType = Global.PageType.DIRECTORY;
						// The queue is named after the last path segment: "/sdcard/Music" becomes
						// "Music".
						Global.Instance.FQueName = APath.Substring(APath.LastIndexOf('/')+1);
						// true keeps GetDirMusicList's result as the play list without filtering,
						// starting at song 0.
						playCurrentListPosMusic(list, 0, true, 0, true);
						break;
                    case 5: // Play(Sub)
                        list = GetDirMusicList(APath, true);
                        if (list.Count == 0) break;
                        Global.Instance.FShufflePlay = false;
                        Global.Instance.FPlaylist.PlayedMode = PlayMode.Sequence;
                        Global.Instance.FCurrentPlayListType = Global.PageType.DIRECTORY;
                        Global.Instance.FQueName = APath.Substring(APath.LastIndexOf('/') + 1);
                        playCurrentListPosMusic(list, 0, true, 0, true);
                        break;
                }
			} else {
				list = GetCategoryMusicList(AType, AName);
				switch (action)
				{
					case 0: // Enqueue
						list = GetCategoryMusicList(AType, AName);
						AddCurrentPlayList(list);
						break;
					case 1: // HereToPlay
						list = GetCategoryMusicList(AType, AName);
						InsertCurrentPlayList(list);
						break;
					case 2: // Play
						list = GetCategoryMusicList(AType, AName);
						if (list.Count != 0) {
							Global.Instance.FShufflePlay = false;
							Global.Instance.FPlaylist.PlayedMode = PlayMode.Sequence;
							Global.Instance.FCurrentPlayListType = AType;
							Global.Instance.FQueName = AName;
							playCurrentListPosMusic(list, 0, true, 0, true);
						}
						break;
				}
			}
		}
		/// <summary>
		/// Reuses one group-menu dialog and hands it the tab type, row title and path through the
		/// Bundle.
		/// </summary>
		public void DispGroupMenuList(int AType, MusicData AData) {
			if (FGroupMenuDialog == null) {
				FGroupMenuDialog = new GroupMenuList();
			}
			using (var args = new Bundle()) {
				args.PutInt("TabType", AType);
				args.PutString("CategoryName", AData.Title);
				args.PutString("AbsolutePath", AData.AbsolutePath);
				FGroupMenuDialog.Arguments = args;
				FGroupMenuDialog.Show(this.SupportFragmentManager, "menuGroupDialog");
			}
		}
		/// <summary>
		/// The song menu gets the media ID, the stop-after ID (-1L when unused) and the visible
		/// tab's type.
		/// </summary>
		public void DispMenuList(MusicData AData, long DispPlayStopID = -1L) {
			if (FMenuDialog == null) {
				FMenuDialog = new MenuList();
			}
			using (var args = new Bundle()) {
				args.PutLong("MediaID", AData.ID);
				args.PutLong("DispPlayStopID", DispPlayStopID);
				args.PutInt("FragType", getCurrentFragment().Type);
				FMenuDialog.Arguments = args;
				FMenuDialog.Show(this.SupportFragmentManager, "menuDialog");
			}
		}
		// 検索ダイアログ AKeyword が "" でなければすぐに検索する
		public void dispSearchDialog(string AKeyword) {
			if (Global.Instance.FSearchDialog == null) {
				Global.Instance.FSearchDialog = new SearchDialog();
			}
			using (var args = new Bundle()) {
				args.PutString("keyword", AKeyword ?? "");
				Global.Instance.FSearchDialog.Arguments = args;
				Global.Instance.FSearchDialog.Show(this.SupportFragmentManager, "searchDialog");
			}
		}
		// 検索結果のタップ (Global.FSearchAction 0:今すぐ再生 1:次に再生 2:キューの最後に追加)
		public void SelectedFromSearch(MusicData AData) {
			if (AData == null) return;
			if (Locked) {
				Toast.MakeText(this, Resource.String.str_messageIfLocked, ToastLength.Short).Show();
				return;
			}
			// Records a search hit in the favorite scores before any queue change. It runs only
			// after the lock check has passed.
			Global.Instance.FLMZaFavorites?.CalcScore(AData.ID, FavorEvalAction.Search);
			if (Global.Instance.FCurrentPlayList == null || Global.Instance.FCurrentPlayList.Count == 0) {
				var list = new List<MusicData>();
				list.Add(AData);
				playCurrentListPosMusic(list, 0, true, 0, Global.Instance.FSearchAction == 0);
				return;
			}
			switch (Global.Instance.FSearchAction) {
				case 0:
					InsertCurrentPlayList(AData, 0, true);
					break;
				case 1:
					InsertCurrentPlayList(AData, 0, false);
					break;
				default:
					AddCurrentPlayList(AData);
					break;
			}
		}
		private void Dispose_MenuList() {
			try {
				FMenuDialog?.Dispose();
				FMenuDialog = null;
			} catch {
				return;
			}
		}

		/// <summary>
		/// Runs a song-menu action by number. Actions 0 and 1 both insert after the current song,
		/// but only 0 starts it. Action 2 appends and 3 plays the song alone.
		/// </summary>
		public void doMenuItem(int action, MusicData AData, long index = -1L) {
			var LMZaService = Global.Instance.FLMZaPlayer;
			var FragPlaylist = getFragmentByType(FragementPage.ByPlayList);
			List<MusicData> list = new List<MusicData>(); // 20190217 warning measure
			switch (action)
			{
				case 0: // choice to "Enqueue"
					Global.Instance.FLMZaFavorites.CalcScore(AData.ID, FavorEvalAction.AddQueue);
					InsertCurrentPlayList(AData, 0, true);
					break;
				case 1: // HereToPlay
					Global.Instance.FLMZaFavorites.CalcScore(AData.ID, FavorEvalAction.AddQueue);
					InsertCurrentPlayList(AData, 0, false);
					break;
				case 2: // Enqueue
					Global.Instance.FLMZaFavorites.CalcScore(AData.ID, FavorEvalAction.AddQueue);
					AddCurrentPlayList(AData);
					break;
				case 3: // Play
					list.Add(AData);
					playCurrentListPosMusic(list, 0, true, 0, true);
					break;
				case 4: // Play Artist|Genre|All
					var FragCurrent = getCurrentFragment();
					List<MusicData> store = null;
					int pos;
					string SongType = "";

					// On the play tab, action 4 removes the song from the queue instead, unless it
					// is the song playing now, and returns.
					switch (FragCurrent.Type) {
						case Global.PageType.ALBUM_CATEGORY: SongType = Android.App.Application.Context.GetString(Resource.String.SongTypeAlbum); store = Global.Instance.FAlbumList; break;
						case Global.PageType.ARTIST_CATEGORY: SongType = Android.App.Application.Context.GetString(Resource.String.SongTypeArtist); store = Global.Instance.FArtistList; break;
						case Global.PageType.GENRE_CATEGORY: SongType = Android.App.Application.Context.GetString(Resource.String.SongTypeGenre); store = Global.Instance.FGenreList; break;
						case Global.PageType.PLAY:	// PlayListFragment ... リストから削除
							if (AData == Global.Instance.FCurrentPlayData) return;
							var TempPlaylist = Global.Instance.FCurrentPlayList;
							TempPlaylist.Remove(AData);
							SetCurrentPlayList(TempPlaylist, true);
							return;
					}

					switch (FragCurrent.Type) {
						case Global.PageType.PLAY: break;	// do nothing
						case Global.PageType.DIRECTORY:
							// On the directory tab, every song under "/" including subfolders is
							// played in order, starting at the chosen song. Nothing happens if the
							// song is not in that list.
							list = GetDirMusicList("/", true);
							pos = list.IndexOf(AData);
							if (pos >= 0) {
								FPanelIcon2.Visibility = ViewStates.Invisible;
								Global.Instance.FShufflePlay = false;
								Global.Instance.FPlaylist.PlayedMode = PlayMode.Sequence;
								Global.Instance.FQueName = Resources.GetString(Resource.String.SongTypeAllDir).Replace("%1", SongType);
								playCurrentListPosMusic(list, pos);
							}
							break;
						default:
							// Dir を除外した Category, etc
							for (var i = 0; i < store.Count; i++) {
								// Category tabs build one list from every top-level (Level 0)
								// category in display order, then start at the chosen song's index
								// in it.
								if (store[i].DataType == MusicDataType.Category && store[i].Level == 0) {
									list.AddRange(GetCategoryMusicList(FragCurrent.Type, store[i].AbsolutePath));
								}
							}
							pos = list.IndexOf(AData);
							if (pos >= 0) {
								FPanelIcon2.Visibility = ViewStates.Invisible;
								Global.Instance.FShufflePlay = false;
								Global.Instance.FPlaylist.PlayedMode = PlayMode.Sequence;
								Global.Instance.FQueName = Resources.GetString(Resource.String.SongTypeAllDir).Replace("%1", SongType);
								playCurrentListPosMusic(list, pos);
							}
							break;
					}
					break;
				case 5: // Search Artist
					dispSearchDialog(AData.Artist);
					break;
				case 6: // Search Album
					dispSearchDialog(AData.Album);
					break;
			    case 7:	// 20190629 Prop
					DispMusicProperty(AData);
					break;
			    case 8:	// 20191008 DigestStop
					// Sets this song as the stop-after song. A Repeat1 mode is remembered as
					// NoRepeat, and the repeat icon and playlist tab are refreshed. Nothing
					// happens without a service or when index is -1L.
					if (LMZaService == null || index == -1L) return;
					LMZaService.PlayStopID = AData.ID;
					Global.Instance.FRepeatModeWhenStopThisSong = LMZaService.RepeatMode;
					if (Global.Instance.FRepeatModeWhenStopThisSong == LMZaMediaPlayerService.RepeatType.Repeat1) Global.Instance.FRepeatModeWhenStopThisSong = LMZaMediaPlayerService.RepeatType.NoRepeat;
					Global.Instance.FPlayStopID = LMZaService.PlayStopID;
					UpdatePanelRepeatIcon();
					if (FragPlaylist != null) FragPlaylist.Update();
					break;
			    case 9:	// 20191008 CancelDigestStop
					// Clears the stop-after song in both the service and Global, with the same
					// guard as action 8.
					if (LMZaService == null || index == -1L) return;
					LMZaService.PlayStopID = -1L;
					Global.Instance.FPlayStopID = -1L;
					UpdatePanelRepeatIcon();
					FragPlaylist = getFragmentByType(FragementPage.ByPlayList);
					if (FragPlaylist != null) FragPlaylist.Update();
					break;
			}
		}

		private void ReleaseMenuListForHistory() {
			if (FMenuDialogForHistory != null) {
				FMenuDialogForHistory.Dispose();
				FMenuDialogForHistory = null;
			}
		}
		/// <summary>
		/// The history menu gets the play position cast to int, which becomes the seek position
		/// passed back to doMenuItemForHistory.
		/// </summary>
		private void dispMenuListForHistory(MusicData AData, long APosition) {
			if (FMenuDialogForHistory == null) {
				FMenuDialogForHistory = new MenuListForHistory();
			}
			using (var args = new Bundle()) {
				args.PutLong("MediaID", AData.ID);
				args.PutInt("PlayPosition", (int)APosition);
				FMenuDialogForHistory.Arguments = args;
				FMenuDialogForHistory.Show(this.SupportFragmentManager, "menuDialogForHistory");
			}
		}
		public void doMenuItemForHistory(int action, MusicData AData, int APosition) {
			switch(action)
			{
			// The history position is passed as the seek position. A position of 0 takes the
			// doNext path in InsertCurrentPlayList instead.
			case 0: // here to play
				InsertCurrentPlayList(AData, APosition, true);
				break;
			case 1: // here to play next
				// -1 makes InsertCurrentPlayList play the inserted song from its start.
				InsertCurrentPlayList(AData, -1, true);
				break;
			case 2: // enqueue
				AddCurrentPlayList(AData);
				break;
			case 3: // insert next without playing
				// Inserts the song after the current one without starting it.
				InsertCurrentPlayList(AData, 0, false);
				break;
			}
		}

		/// <summary>
		/// Any exception during tap handling is swallowed so the tap just does nothing.
		/// </summary>
		public void Lv_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e) {
			try {
				ListviewClickProc(e.Position);
				return;
			} catch {
				return;
			}
		}
		/// <summary>
		/// Category and directory rows are expanded, or toggled when ExpandOnly is false, and never
		/// played. Song rows either start playback or, while a playlist selection is open, are
		/// added to or removed from it.
		/// </summary>
		private void ListviewClickProc(int Position, bool ExpandOnly = false) {	
				var item = LMZaViewPager.CurrentItem;
				FragmentMusicList CurrentFragment = getCurrentFragment();
			int ItemIndex = Position;
			
			List<MusicData> CurrentView = CurrentFragment.CurrentMusicList;
			if (CurrentView == null) return;
			if (CurrentView.Count - 1 < ItemIndex) return;
			var data = CurrentView[ItemIndex];
			if (data == null) return;
			if (data.DataType == MusicDataType.Category | data.DataType == MusicDataType.Directory) {
			List<MusicData> tabList = null;
			switch (Global.Instance.FragPageList[item]) {
					case Global.PageType.ARTIST_CATEGORY:
						// A category row whose Duration is 0 is ignored. This assumes CurrentView
						// and the tab's category list share indexes.
						if (Global.Instance.FArtistList[ItemIndex].Duration == 0) {
							return;
						}
						CategoryNodeClickProc(Global.Instance.FragPageList[item], ItemIndex, false, ExpandOnly);
						tabList = Global.Instance.FArtistList;
						Global.Instance.FCurrentArtistList = tabList;
					break;
					case Global.PageType.ALBUM_CATEGORY:
						if (Global.Instance.FAlbumList[ItemIndex].Duration == 0) {
						return;
					}
						CategoryNodeClickProc(Global.Instance.FragPageList[item], ItemIndex, false, ExpandOnly);
						tabList = Global.Instance.FAlbumList;
						Global.Instance.FCurrentAlbumList = tabList;
						break;
					case Global.PageType.GENRE_CATEGORY:
						if (Global.Instance.FGenreList[ItemIndex].Duration == 0) {
						return;
					}
						CategoryNodeClickProc(Global.Instance.FragPageList[item], ItemIndex, false, ExpandOnly);
						tabList = Global.Instance.FGenreList;
						Global.Instance.FCurrentGenreList = tabList;
						break;
					case Global.PageType.DIRECTORY:
						var dr = Global.Instance.FDirList[ItemIndex];
						DirectoryNodeClickProc(ItemIndex, false);
						tabList = Global.Instance.FDirList;
						Global.Instance.FCurrentDirList = tabList;
						break;
				    default: // DialogList, etc ... do nothing
					    break;
			}

                // プレイリスト操作のため、カレントビューを更新
             CurrentFragment.CurrentMusicList = tabList;
             return;
}
			// The lock blocks both playback and selection changes, but not expanding nodes, which
			// returned above.
			if (Locked) {
				Toast.MakeText(this, LMZa.Resource.String.str_messageIfLocked, ToastLength.Short).Show();
				return;
			}

			// リストアイテムクリック
			if (Global.Instance.FPlaylist.Selection == null) { // selectモードでないとき
				Global.Instance.FCurrentPlayListType = Global.Instance.FragPageList[item];
				Global.Instance.FPlaylist.PlayFrom = null;
				Global.Instance.FLMZaFavorites.CalcScore(data.ID, FavorEvalAction.AddQueue);
				// The play tab replays its own list unchanged at the tapped index. Other tabs turn
				// off shuffle and name the queue from their playable songs before
				// playCurrentListPosMusic filters the list.
				if (Global.Instance.FragPageList[item] == Global.PageType.PLAY) {
					playCurrentListPosMusic(CurrentView, Position, true);
				} else {
					// シャッフル用表示切替
					FPanelIcon2.Visibility = ViewStates.Invisible;
					Global.Instance.FShufflePlay = false;
					Global.Instance.FPlaylist.PlayedMode = PlayMode.Sequence;
					SetQueueName(CurrentView.FindAll(m => IsPlayableSong(m)));
					playCurrentListPosMusic(CurrentView, Position);
				}
				CurrentFragment.Update();
				return;
			}
			// セレクトモード
			var work = Global.Instance.FPlaylist.Selection.MusicList;
			Global.Instance.FPlaylist.Selection.Update = true;
			var node = CurrentView[Position];
			if (!work.Contains(node)) {
				work.Add(node);
				Global.Instance.FPlaylist.Selection.Duration += node.Duration / 1000;
				Global.Instance.FPlaylist.Selection.MusicCount += 1;
				node.Flag = true;
			} else {
				work.Remove(node);
				Global.Instance.FPlaylist.Selection.Duration -= node.Duration / 1000;
				Global.Instance.FPlaylist.Selection.MusicCount -= 1;
				node.Flag = false;
			}
			AllListViewUpdate();
		}


		/// <summary>
		/// Refreshes dividers and selectors in every list fragment, not just the visible tab.
		/// </summary>
		private void AllListviewDividerUpdate() {
			if (SupportFragmentManager.Fragments == null) {
				return;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				if (SupportFragmentManager.Fragments[i] is FragmentMusicList) {
					(SupportFragmentManager.Fragments[i] as FragmentMusicList)?.UpdateDividerAndSelector();
				}
			}
		}
		/// <summary>
		/// Redraws every list fragment's rows and then the drawer list, so changes in shared lists
		/// and flags appear everywhere.
		/// </summary>
		private void AllListViewUpdate() {
			var item = LMZaViewPager.CurrentItem;
			if (SupportFragmentManager.Fragments == null) {
				return;
			}
			for (int i = 0; i < SupportFragmentManager.Fragments.Count; i++) {
				if (SupportFragmentManager.Fragments[i] is FragmentMusicList) {
					(SupportFragmentManager.Fragments[i] as FragmentMusicList).ListView.InvalidateViews();
				}
			}
			(FDrawerListView.Adapter as BaseAdapter).NotifyDataSetChanged();
		}
	}
}
