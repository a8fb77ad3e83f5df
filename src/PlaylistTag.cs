/*
 * Holds one playlist's ID, name, total length and track count, and loads its tracks on first use.
 * For the RecentAdded ID, tracks come from a media store query matched against the ID-to-track
 * dictionary passed in; every other ID is read through the app's playlist object. The loaded list
 * stays in FMusicList until ClearMusicList drops it, and the next read loads it again.
 */
using Android.Graphics;
using System;
using Android.Runtime;
using Android.App;
using Android.Support.V4.Content;
using Android.OS;
using Java.IO;
using Android.Media;
using Android.Provider;
using Java.Lang;
using System.Collections.Generic;
using Android.Widget;

namespace LMZa
{
    /// <summary>
    /// プレイリストタグ情報
    /// </summary>
    public class PlaylistTag
    {
        /// <summary>
        /// プレイリスト番号
        /// </summary>
        public int ID;

        /// <summary>
        /// ラベル名
        /// </summary>
        public string Name;

        /// <summary>
        /// プレイリスト
        /// </summary>
        public List<MusicData> FMusicList;

        /// <summary>
        /// 再生時間
        /// </summary>
        public long Duration;

        /// <summary>
        /// トラック数
        /// </summary>
        public int MusicCount;

        /// <summary>
        /// 音楽ID list
        /// </summary>
        private Dictionary<long, MusicData> AllMusicIDList;

        /// <summary>
        /// 表示動画
        /// </summary>
        private bool VideoFlag;

        /// <summary>
        /// プレイリスト
        /// </summary>
        private classPlaylist playlist => app.FPlaylist;

        /// <summary>
        /// アプリ情報
        /// </summary>
        private Global app;

        /// <summary>
        /// 更新有無
        /// </summary>
        public bool Update = true;

        /// <summary>
        /// The dictionary maps media IDs to tracks and is used only for RecentAdded; the flag adds
        /// videos to that query.
        /// </summary>
        public PlaylistTag(Dictionary<long, MusicData> AIDList, bool AVideoFlag, Global app)
        {
            AllMusicIDList = AIDList;
            VideoFlag = AVideoFlag;
            this.app = app;
        }

        public PlaylistTag()
        {

        }

        /// <summary>
        /// プレイリストプロパティ
        /// </summary>
        public List<MusicData> MusicList
        {
            get
            {
                // Loads only when nothing is cached, so setting MusicList directly skips loading.
                // Only the RecentAdded path updates Duration and MusicCount here.
                if (FMusicList == null)
                {
                    if (ID == Common.SpecialPlaylist.RecentAdded)
                    {
                        //最近追加された項目
                        MusicList = getRecentAddedContents();
                    } else
                    {
                        //通常プレイリスト
                        MusicList = playlist.LoadUserPlaylistFile(ID);
                    } 
                }
                return FMusicList;
            }
            set { FMusicList = value; }
        }

        /// <summary>
        /// メモリ中のプレイリストを削除する
        /// </summary>
        public void ClearMusicList()
        {
            FMusicList = null;
        }

        /// <summary>
        /// 最近追加された項目を生成する
        /// </summary>
        /// <returns></returns>
        private List<MusicData> getRecentAddedContents()
        {
            Android.Net.Uri orgUri = MediaStore.Files.GetContentUri("external");

            string[] selectColumns = new string[] {
                MediaStore.Files.FileColumns.Id
            };

            // Filters on media type: audio only, or audio OR video when VideoFlag is set. Results
            // are sorted newest first by DateAdded.
            string selectWhere = MediaStore.Files.FileColumns.MediaType + "=" + ((int)MediaType.Audio).ToString();

            if (VideoFlag)
            {
                selectWhere = selectWhere + " OR " + MediaStore.Files.FileColumns.MediaType + "=" + ((int)MediaType.Video).ToString();
            }

            Android.Database.ICursor cursor =
                Application.Context.ContentResolver.Query(
                    orgUri,
                    selectColumns,
                    selectWhere,
                    null,
                    MediaStore.Files.FileColumns.DateAdded + " DESC");

            int i = 0;

            Duration = 0;

            List<MusicData> LResult = new List<MusicData>();
            if (cursor != null)
            {
                int columnIndex = cursor.GetColumnIndex(MediaStore.Files.FileColumns.Id);

                if (cursor.MoveToFirst())
                {
                    do
                    {
                        int id = cursor.GetInt(columnIndex);

                        try
                        {
                            // i counts rows read, not tracks added. The loop stops after 100 rows
                            // even if some IDs are missing from AllMusicIDList, so the result can
                            // be shorter than 100.
                            i++;
                            // An ID missing from the dictionary throws KeyNotFoundException, which
                            // is caught, so that row is skipped.
                            MusicData data = AllMusicIDList[id];

                            // Track durations are in milliseconds and are summed as whole seconds,
                            // so 185,400 ms adds 185.
                            Duration += data.Duration / 1000;

                            LResult.Add(data);

                        } catch (System.Exception)
                        {
                            //なにもしない
                        }

                    } while (!(i == 100) && cursor.MoveToNext());

                    cursor.Close();
                }
            }

            MusicCount = LResult.Count;

            return LResult;
        }

    }

}
