/*
 * Manages the user's playlists: the shared PlaylistTag list held on the Global instance, and a
 * parallel list of MusicData rows used to show them in a list view. The constructor adds the
 * current-playlist row and a virtual playlist, and passes itself to the favorites object. It then
 * loads saved playlists from a manage file that holds one line per playlist. Each playlist's
 * tracks live in their own file with one music ID per line; LoadUserPlaylistFile resolves those
 * IDs, and Save writes back only changed playlists before rewriting the manage file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LMZa
{
	public class classPlaylist
	{
		List<MusicData> AllMusicList;
		Dictionary<long, MusicData> AllMusicIDList;
		PlaylistTag FSelectData;
		PlaylistTag FPlayFromPlaylist;
		PlayMode FMode;
		Global app;

		public PlayMode PlayedMode
		{
			get { return FMode; }
			set { FMode = value; }
		}

		public PlaylistTag PlayFrom
		{
			get { return FPlayFromPlaylist; }
			set { FPlayFromPlaylist = value; }
		}

		public PlaylistTag Selection
		{
			get { return (FSelectData); }
		}


		public List<MusicData> CurrentPlayList
        {
			get => app.FCurrentPlayList;
        }

		public void Refresh()
        {
			foreach (PlaylistTag AData in app.FUserPlaylists)
            {
				AData.ClearMusicList();
            }
		}



		/// <summary>
		/// Refreshes Duration and Track on each row before returning it: the current-playlist row
		/// takes them from the Global current list, and other rows from the tag with the same ID.
		/// The same list object is returned, so callers that edit it change these rows.
		/// </summary>
		public List<MusicData> PlayListForListView
		{
			get
			{
				//直接編集出来ないので置き換える
				foreach (MusicData item in FListViewPlayList)
				{
					if (item.ID == Common.SpecialPlaylist.Current)
					{
						item.Duration = app.FCurrentPlayListDuration;
						if(app.FCurrentPlayList != null)
						item.Track = app.FCurrentPlayList.Count;
					}
					else
					{
						List<PlaylistTag> tl = app.FUserPlaylists;
						int i = tl.FindIndex(m => m.ID == item.ID);
						if (i >= 0)
						{
							item.Duration = (int)tl[i].Duration;
							item.Track = tl[i].MusicCount;
						}
					}
				}
				return FListViewPlayList;
			}
		}

		List<MusicData> FListViewPlayList;

		public classPlaylist(List<MusicData> AList, Dictionary<long, MusicData> AIDList, Global App)
		{
			app = App;
			AllMusicList = AList;
			AllMusicIDList = AIDList;

			app.FUserPlaylists = new List<PlaylistTag>();
			FListViewPlayList = new List<MusicData>();

			//仮想リスト未登録
			MusicData item;
			item = new MusicData();
			item.ID = Common.SpecialPlaylist.Current;
			item.DataType = MusicDataType.Playlist;
			item.Title = Android.App.Application.Context.GetString(Resource.String.txtPlaylist);
			item.Duration = app.FCurrentPlayListDuration;
			FListViewPlayList.Add(item);
			//仮想リスト　納得いかない楽曲
			PlaylistTag AData = new PlaylistTag(AllMusicIDList, app.FAddVideoAsSong, app);
			AData.ID = Common.SpecialPlaylist.RecentAdded;
			AData.Name = Android.App.Application.Context.GetString(Resource.String.txtUnknownMusic);
			AData.MusicCount = AData.MusicList.Count;
			AData.Update = false;
			AddPlaylist(AData);

			Global.Instance.FLMZaFavorites.MakeFavorPlayList(this);

			// Load runs last and removes only entries with non-negative IDs, so rows added above
			// survive it only if their IDs are negative.
			Load();
		}

		public List<PlaylistTag> TagList
		{
			get { return app.FUserPlaylists; }		}

		/// <summary>
		/// Writes one absolute path per line, as UTF-8 with \n endings, into a new .M3U document in
		/// the picked folder. A missing tag or any failure ends in the catch and returns false.
		/// </summary>
		public bool ExportBySAF(MusicData playlist, Android.Support.V4.Provider.DocumentFile pickedDir)
		{
			try
			{
				PlaylistTag tag;
				tag = app.FUserPlaylists.Find(m => m.ID == playlist.ID);

				string fn = Common.SafeFilename(playlist.Title, "_") + ".M3U";
				string mimeType = Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension("M3U");
				Android.Support.V4.Provider.DocumentFile AFile = pickedDir.CreateFile(mimeType, fn);

				System.IO.Stream os = Android.App.Application.Context.ContentResolver.OpenOutputStream(AFile.Uri);
				for (int i = 0; i < tag.MusicList.Count; i++)
				{
					byte[] b = System.Text.Encoding.UTF8.GetBytes(tag.MusicList[i].AbsolutePath + "\n");
					os.Write(b, 0, b.Length);
				}
				os.Close();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool Export(MusicData playlist, String dir)
		{
			try
			{
				PlaylistTag tag;
				tag = app.FUserPlaylists.Find(m => m.ID == playlist.ID);
				if (tag == null) return false;

				string[] strList = new string[tag.MusicList.Count];
				for (int i = 0; i < strList.Length; i++)
				{
					strList[i] = tag.MusicList[i].AbsolutePath;
				}
				// Same content as ExportBySAF, written straight to a file path; a playlist with no
				// matching tag returns false.
				System.IO.File.WriteAllLines(dir + "/" + Common.SafeFilename(playlist.Title, "_") + ".M3U", strList);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Save()
		{
			try
			{
				string folderName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/";

				foreach (PlaylistTag AData in app.FUserPlaylists)
				{
					// Only user playlists with a non-negative ID and the Update flag set are
					// rewritten. Each gets its own file named PlayList plus its ID, such as
					// PlayList7.M3U, holding one music ID per line.
					if (AData.ID >= 0 && AData.Update)
					{
						string[] strList = new string[AData.MusicList.Count];
						for (int i = 0; i < strList.Length; i++)
						{
							strList[i] = AData.MusicList[i].ID.ToString();
						}
						System.IO.File.WriteAllLines(folderName + PLAYLIST_FILENAME + AData.ID.ToString() + ".M3U", strList);
					}
				}

				SavePlaylistManageFile();
			}
			catch (Exception)
			{ }
		}

		//曲ではない
		public void SavePlaylistManageFile()
		{
			try
			{
				string fn = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/" + PLAYLIST_FILENAME;
				// The array is sized by the tag count but filled only from rows with non-negative
				// IDs. Unfilled slots are null and are written as empty lines, which Load skips
				// because they split into one field.
				string[] strList = new string[app.FUserPlaylists.Count];
				int j = 0;
				List<MusicData> srl = PlayListForListView;
				for (int i = 0; i < srl.Count; i++)
				{
					MusicData AData = srl[i];
					if (AData.ID >= 0)
					{
						// Commas in titles become underscores so that each line splits back into
						// ID, title, duration and track count.
						string title = AData.Title.Replace(",", "_");
						string s = AData.ID.ToString() + "," + title + "," + AData.Duration.ToString() + ","
								+ AData.Track.ToString();
						strList[j] = s;
						j++;
					}
				}
				System.IO.File.WriteAllLines(fn, strList);
			} catch (System.Exception) { }
		}

		public const String PLAYLIST_FILENAME = "PlayList";
		//プレイリストを作成

		public void Load()
		{
			string fn = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/" + PLAYLIST_FILENAME;
			using (Java.IO.File file = new Java.IO.File(fn))
			{
				// Without a manage file nothing is cleared, so the playlists already held stay as
				// they are.
				if (!file.Exists()) return;
			}

			app.FUserPlaylists.RemoveAll(m => m.ID >= 0);
			PlayListForListView.RemoveAll(m => m.ID >= 0);
			string[] l = System.IO.File.ReadAllLines(fn);
			foreach (string s in l)
			{
				string[] f = s.Split(',');
				if (f.Length >= 2 && int.TryParse(f[0], out int ID))
				{
					PlaylistTag apsData = new PlaylistTag(AllMusicIDList, app.FAddVideoAsSong, app);
					apsData.ID = ID;
					apsData.Name = f[1];
					if (f.Length >= 3)
					{
						long.TryParse(f[2], out apsData.Duration);
					}
					// The track count is read only when the line has exactly four fields.
					if (f.Length == 4)
					{
						int.TryParse(f[3], out apsData.MusicCount);
					}
					apsData.Update = false;
					AddPlaylist(apsData);
				}
			}
		}


		//配置しない楽曲との比較はないがＩＤで比較が必要。配置納得いかない楽曲はそのままファイルパスで戻している
		public List<MusicData> LoadUserPlaylistFile(int AID)
		{
			List<MusicData> playlist = new List<MusicData>();

			string fn = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/" + PLAYLIST_FILENAME + AID.ToString() + ".M3U";
			int TotalDuration = 0;
			bool NeedUppdate = false;

			using (Java.IO.File file = new Java.IO.File(fn))
			{
				// The file must exist, since ReadAllLines throws if it does not.
				string[] l = System.IO.File.ReadAllLines(fn);
				for (int i = 0; i < l.Length; i ++)
				{
					// A line that is not a number is treated as a file path and matched against
					// the library by path. It also marks the playlist for rewriting, so the next
					// Save stores IDs instead.
					if (!long.TryParse(l[i], out long ID))		//パスなら
					{
						NeedUppdate = true;

						int j = AllMusicList.FindIndex(m => m.AbsolutePath == l[i]);		//見つからなかったら-1
						if (j >= 0)
						{
							playlist.Add(AllMusicList[j]);
							// Durations are summed after dividing each by 1000; for example,
							// 215000 adds 215.
							TotalDuration += AllMusicList[j].Duration / 1000;
						}
						else
						{
							MusicData adata = new MusicData();
							adata.ID = 0;
							adata.DataType = MusicDataType.MediaStoreMusic;
							adata.AbsolutePath = "";
							adata.Title = Android.App.Application.Context.GetString(Resource.String.NotRegMusic) + l[i];
							playlist.Add(adata);
						}
					}
					else
						if (AllMusicIDList.ContainsKey(ID))
					{
						playlist.Add(AllMusicIDList[ID]);
						TotalDuration += AllMusicIDList[ID].Duration / 1000;
					}
					else
					{
						// An ID not in the library still gets a placeholder row, titled by whether
						// the ID is negative, so the track count matches the file.
						MusicData adata = new MusicData();
						adata.ID = ID;
						adata.DataType = MusicDataType.MediaStoreMusic;
						adata.AbsolutePath = "";
						if (ID < 0)
						{
							adata.Title = Android.App.Application.Context.GetString(Resource.String.NotValidMusic);
						}
						else
						{
							adata.Title = Android.App.Application.Context.GetString(Resource.String.NotRegMusic);
						}
						playlist.Add(adata);
					}
				}
			}

			PlaylistTag pST;
			pST = TagList.Find(m => m.ID == AID);
			if (pST != null)
			{
				pST.Update = (NeedUppdate);
				pST.Duration = (TotalDuration);
				pST.MusicCount = (playlist.Count);
			}

			return (playlist);
		}

		//ビューのアイテムセレクト
		public void SetSelection(MusicData AData)
		{
			if (AData == null)
			{
				FSelectData = null;
			}
			else
			{
				// AData must match an existing tag; with no match, FindIndex gives -1 and the
				// indexer throws.
				List<PlaylistTag> tl = app.FPlaylist.TagList;
				int i = tl.FindIndex(m => m.ID == AData.ID);
				FSelectData = (tl[i]);
			}
		}

		public void deletePlaylist(MusicData AData)
		{
			//削除
			FListViewPlayList.Remove(AData);

			int n = app.FUserPlaylists.FindIndex(m => m.ID == AData.ID);
			app.FUserPlaylists.RemoveAt(n);
		}

		public MusicData AddPlaylist(PlaylistTag APSData)
        {
			app.FUserPlaylists.Add(APSData);

			MusicData AData = new MusicData();
			AData.DataType = MusicDataType.Playlist;
			AData.ID = (APSData.ID);
			AData.Title = (APSData.Name);
			// Duration starts at 0 and is filled in by PlayListForListView on its next read.
			AData.Duration = (0);
			FListViewPlayList.Add(AData);

			return AData;
		}

		/// <summary>
		/// The new tag is not registered here; the caller still has to pass it to AddPlaylist.
		/// </summary>
		public PlaylistTag MakeNewPlaylist()
		{
			PlaylistTag apsData = new PlaylistTag(AllMusicIDList, app.FAddVideoAsSong, app);
			apsData.ID = getNewID();
			apsData.Name = Android.App.Application.Context.GetString(Resource.String.txtPlaylist) + " " + apsData.ID.ToString();
			apsData.MusicList = new List<MusicData>();
			return (apsData);
		}

		/// <summary>
		/// プレイリストのIDに欠番がないか確認します。(削除操作をすると新規作成しても以前の番号が再生成させます。)
		/// </summary>
		/// <returns></returns>
		private int getNewID()
		{
			List<int> list = new List<int>();
			foreach (PlaylistTag PlaylistData in app.FUserPlaylists)
			{
				list.Add(PlaylistData.ID);
			}
			list.Sort();

			// Finds the lowest free positive ID and ignores IDs below 1. Sorted [1, 2, 4] gives 3
			// when the gap after 2 is found, [1, 2, 3] gives 4 from the last element, and an empty
			// list or one starting at 2 gives 1.
			int id = 1;
			int cur = 0;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] >= 1)
				{
					if (list[i] - cur > 1)
					{
						id = cur + 1;
						break;
					}
					else
					{
						cur = list[i];
						if (i == list.Count - 1)
						{
							id = cur + 1;
						}
					}
				}
			}

			return id;
		}

	}
}
