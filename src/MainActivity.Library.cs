/*
 * Builds the in-memory music library that the Global application object holds, and opens and
 * closes its tree views. getMusicContentsTask is the entry point. It reads MediaStore audio, and
 * optionally MDXData entries and videos, into FAllMusicList and FAllMusicIDList. It then runs
 * makeCategoryList, makeGenreTree, makeArtistTree, makeAlbumTree and makeFolderList in that order,
 * because each step reads what earlier steps produced. The comma-separated FArtistLevel,
 * FAlbumLevel and FGenreLevel codes ("0" artist, "1" album, "2" genre) add sub-levels keyed by
 * tab-joined paths. CategoryNodeClickProc, DirectoryNodeClickProc and ExpandNode splice dictionary
 * children into the displayed flat lists, and ReloadMusicData clears all of this state and
 * rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Vending.Licensing;
using Java.Util;
using Uri = Android.Net.Uri;

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection , ViewPager.IOnPageChangeListener , ColorSettingDialog.IOnColorPatternChangedListener , View.IOnSystemUiVisibilityChangeListener , ILicenseCheckerCallback
    {
        /// <summary>
        /// Groups every entry of FAllMusicList by Artist and by Album into newly created
        /// FMusicByArtistList and FMusicByAlbumList dictionaries. For each name seen for the first
        /// time it appends one Category node to FArtistList or FAlbumList. A second pass then gives
        /// every node its song count and its total length in seconds, and both lists are sorted
        /// with nulls first. The node lists are appended to, not recreated, so a rebuild relies on
        /// them being cleared beforehand, as ReloadMusicData does.
        /// </summary>
        private void makeCategoryList()
        {
            ((Global)this.Application).FMusicByArtistList = new Dictionary<string, List<MusicData>>();
            ((Global)this.Application).FMusicByAlbumList = new Dictionary<string, List<MusicData>>();
            // These locals are the same dictionary objects now stored on Global, so everything
            // added through them is visible to the rest of the app.
            Dictionary<string, List<MusicData>> artistmMusic = ((Global)this.Application).FMusicByArtistList;
            Dictionary<string, List<MusicData>> albummMusic = ((Global)this.Application).FMusicByAlbumList;
            // albumDataList is the same object as FAlbumList, so adding nodes to it and sorting it
            // changes Global's album list directly.
            List<MusicData> albumDataList = ((Global)this.Application).FAlbumList;

            foreach (MusicData AData in ((Global)this.Application).FAllMusicList)
            {
                try
                {
                    // GetMDXFiles stores each MDXData ID negated, and those entries are the ones
                    // with a negative ID here. They join the artist grouping only when
                    // FMDXArtistEnable is set, while entries with non-negative IDs always join.
                    if (AData.ID >= 0 || FMDXArtistEnable)
                    {
                        // If Artist is null, ContainsKey throws. The catch below logs the error
                        // and the song is left out of the artist grouping, but the song is still
                        // tried for the album grouping because that part has its own try.
                        if (artistmMusic.ContainsKey(AData.Artist))
                        {
                            artistmMusic[AData.Artist].Add(AData);
                        }
                        else
                        {
                            List<MusicData> list = new List<MusicData>();
                            MusicData data = new MusicData();
                            // Code "0" copies the name into the node's Artist field, which the
                            // totals pass below, CompareByArtist and makeArtistTree all look up.
                            setMusicDataDefault(data, AData.Artist, "0");
                            ((Global)this.Application).FArtistList.Add(data);
                            list.Add(AData);
                            artistmMusic.Add(AData.Artist, list);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The numeric prefixes 1 to 4 in these log messages tell the four stages of
                    // this method apart; the path and name identify the song that failed.
                    Common.Log(e,"1:"+ AData.AbsolutePath+":"+AData.Artist);
                }
                try
                {
                    // The same rule as for artists: negated-ID entries are grouped by album only
                    // when FMDXAlbumEnable is set.
                    if (AData.ID >= 0 || FMDXAlbumEnable)
                    {
                        if (albummMusic.ContainsKey(AData.Album))
                        {
                            albummMusic[AData.Album].Add(AData);
                        }
                        else
                        {
                            List<MusicData> list = new List<MusicData>();
                            MusicData data = new MusicData();
                            // Code "1" sets the node's Album field, which the album totals pass,
                            // CompareByAlbum and makeAlbumTree use as the lookup key.
                            setMusicDataDefault(data, AData.Album, "1");
                            albumDataList.Add(data);
                            list.Add(AData);
                            albummMusic.Add(AData.Album, list);
                        }
                    }
                }
                catch (Exception e)
                {
                    Common.Log(e,"2:"+ AData.AbsolutePath + ":" + AData.Album);
                }
            }
            // data1 is declared outside the try blocks so that the catch handlers can report which
            // node was being totalled when the failure happened.
            MusicData data1=null;
            try
            { 
                // Totals are computed only after every song has been grouped. Example: two songs
                // by artist X lasting 180900 ms and 200500 ms give Duration 180 + 200 = 380
                // seconds and Track 2.
                for (int num = 0; num < ((Global)this.Application).FArtistList.Count; num++)
                    {
                        data1 = ((Global)this.Application).FArtistList[num];
                        if (artistmMusic.ContainsKey(data1.Artist))
                        {
                            foreach (MusicData AData in artistmMusic[data1.Artist])
                            {
                                // Song durations are in milliseconds and node durations are in
                                // whole seconds. Each song is truncated separately before it is
                                // added, so a node total can fall slightly below the true sum.
                                data1.Duration += AData.Duration / 1000;
                            }
                            data1.Track = artistmMusic[data1.Artist].Count;
                        }
                    }
            }
            catch (Exception e)
            {
                // The try wraps the whole loop, so one failure leaves all the later artist nodes
                // without totals.
                Common.Log(e,"3:"+ (data1 != null ? data1.Artist : null));
            }
            try
            {
                // The same totals pass for album nodes, reading the song lists from the album
                // dictionary.
                for (int num = 0; num < albumDataList.Count; num++)
                    {
                        data1 = albumDataList[num];
                        if (albummMusic.ContainsKey(data1.Album))
                        {
                            foreach (MusicData AData in albummMusic[data1.Album])
                            {
                                data1.Duration += AData.Duration / 1000;
                            }
                            data1.Track = albummMusic[data1.Album].Count;
                        }
                    }
            }
            catch (Exception e)
            {
                Common.Log(e, "4:" + (data1 != null ? data1.Album : null));
            }
            ((Global)this.Application).FArtistList.Sort(CompareByArtist);
            // Sorting happens after the totals pass because the totals pass reads nodes by name,
            // not by position, so their order does not matter there; the sort fixes the display
            // order.
            albumDataList.Sort(CompareByAlbum);
        }

        /// <summary>
        /// Turns each artist's flat song list in FMusicByArtistList into a tree shaped by
        /// FArtistLevel. For each song it walks the level codes in order. At each level it finds or
        /// creates a node for the song's album ("1") or genre ("2") in the current list, adds the
        /// song to that node's totals, and moves down to the list stored under the tab-joined path.
        /// Example: with FArtistLevel "1", a song by A on album B makes node B under key "A", and
        /// the song is stored under key "A\tB".
        /// </summary>
        private void makeArtistTree()
        {
            // An empty level setting keeps the flat lists that makeCategoryList built.
            if (((Global)this.Application).FArtistLevel == "")
            {
                return;
            }
            string[] strArray1 = ((Global)this.Application).FArtistLevel.Split(',');
            MusicData AData = null;
            List<MusicData> list = null;
            byte num2;
            // This alias is Global's artist dictionary, so the new path keys added below land in
            // the shared dictionary that ExpandNode and GetCategoryMusicList read.
            Dictionary<string, List<MusicData>> dictionary = ((Global) this.Application).FMusicByArtistList;
            List<MusicData> dataList;

            for (int i=0;i<((Global)this.Application).FArtistList.Count;i++)
            {
                // Every FArtistList node has a key here, because makeCategoryList created the node
                // and the key together.
                dataList = dictionary[((Global)this.Application).FArtistList[i].Artist];
                // list2 collects this artist's new top-level children; at the end it replaces the
                // artist's flat song list.
                List<MusicData> list2 = new List<MusicData>();
                foreach (MusicData AData2 in dataList)
                {
                    try
                    {
                        // apath starts at the artist name and gains "\t" plus the level value at
                        // each step, which yields the dictionary key for that level's children.
                        string apath = ((Global)this.Application).FArtistList[i].Artist;
                        for (num2 = 0; num2 < strArray1.Length; num2++)
                        {
                            if (num2 == 0)
                            {
                                // Every song restarts at the artist's top-level list before it
                                // descends through the levels.
                                list = list2;
                            }
                            string s = strArray1[num2];
                            switch (s)
                            {
                                case "1":
                                    apath = apath + "\t" + AData2.Album;
                                    // Find only searches the current level, so the same album
                                    // under two different artists becomes two separate nodes with
                                    // separate totals.
                                    AData = list.Find(m => m.Album == AData2.Album);
                                    if (AData == null)
                                    {
                                        AData = new MusicData();
                                        setMusicDataDefault(AData, AData2.Album, strArray1[num2]);
                                        // Level counts category depth starting at 1 just below the
                                        // artist, which sits at 0; CategoryNodeClickProc compares
                                        // this value when it closes a node.
                                        AData.Level = (byte)(num2 + 1);
                                        // The full tab-joined key is stored in AbsolutePath so
                                        // that ExpandNode and GetCategoryMusicList can find this
                                        // node's children in the dictionary.
                                        AData.AbsolutePath = apath;
                                        list.Add(AData);
                                    }
                                    break;
                                case "2":
                                    apath = apath + "\t" + AData2.Genre;
                                    AData = list.Find(m => m.Genre == AData2.Genre);
                                    if (AData == null)
                                    {
                                        AData = new MusicData();
                                        setMusicDataDefault(AData, AData2.Genre, strArray1[num2]);
                                        AData.Level = (byte)(num2 + 1);
                                        AData.AbsolutePath = apath;
                                        list.Add(AData);
                                    }
                                    break;
                            }
                            // Each song is added to every node on its path, so each node's Track
                            // and Duration cover all the songs below it.
                            AData.Duration += AData2.Duration / 1000;
                            AData.Track++;
                            // The entry for apath holds the children of the node just passed. It
                            // is created the first time a song reaches this path and reused by
                            // later songs on the same path.
                            if (!dictionary.ContainsKey(apath))
                            {
                                list = new List<MusicData>();
                                dictionary.Add(apath, list);
                            }
                            else
                            {
                                list = dictionary[apath];
                            }
                        }
                        // After the level loop, list is the child list of the deepest node, so the
                        // song lands under its last category. Any exception inside this try is
                        // swallowed, and then only that song is missing from the tree.
                        list.Add(AData2);
                    }
                    catch
                    {
                    }
                }
                // Removing and re-adding the key replaces the artist's flat song list with the
                // tree's top level; the songs stay reachable through the deeper path keys.
                dictionary.Remove(((Global)this.Application).FArtistList[i].Artist);
                dictionary.Add(((Global)this.Application).FArtistList[i].Artist, list2);
            }
        }

        /// <summary>
        /// Does for FMusicByAlbumList what makeArtistTree does for artists, using the FAlbumLevel
        /// codes: "0" builds artist nodes and "2" builds genre nodes under each album. An empty
        /// setting leaves the flat album lists in place.
        /// </summary>
        private void makeAlbumTree()
        {
            if (((Global)this.Application).FAlbumLevel == "")
            {
                return;
            }
            string[] strArray1 = ((Global)this.Application).FAlbumLevel.Split(',');
            MusicData AData = null;
            List<MusicData> list = null;
            byte num2;
            List<MusicData> list3 = ((Global) this.Application).FAlbumList;
            Dictionary<string, List<MusicData>> dictionary = ((Global) this.Application).FMusicByAlbumList;
            List<MusicData> dataList;

            for (int i = 0; i < list3.Count; i++)
            {
                // Every FAlbumList node has a key here, because makeCategoryList added the node
                // and the key together.
                dataList = dictionary[list3[i].Album];
                List<MusicData> list4 = new List<MusicData>();
                foreach (MusicData AData2 in dataList)
                {
                    try
                    {
                        string apath = list3[i].Album;
                        for (num2 = 0; num2 < strArray1.Length; num2++)
                        {
                            if (num2 == 0)
                            {
                                // Each song restarts at the album's top-level list, list4.
                                list = list4;
                            }
                            string s = strArray1[num2];
                            switch (s)
                            {
                                case "0":
                                    apath = apath + "\t" + AData2.Artist;
                                    // Artist nodes are matched only within the current level of
                                    // this album's tree.
                                    AData = list.Find(m => m.Artist == AData2.Artist);
                                    if (AData == null)
                                    {
                                        AData = new MusicData();
                                        setMusicDataDefault(AData, AData2.Artist, strArray1[num2]);
                                        // The level depth starts at 1 under the album node, which
                                        // sits at Level 0.
                                        AData.Level = (byte)(num2 + 1);
                                        AData.AbsolutePath = apath;
                                        list.Add(AData);
                                    }
                                    break;
                                case "2":
                                    apath = apath + "\t" + AData2.Genre;
                                    AData = list.Find(m => m.Genre == AData2.Genre);
                                    if (AData == null)
                                    {
                                        AData = new MusicData();
                                        setMusicDataDefault(AData, AData2.Genre, strArray1[num2]);
                                        AData.Level = (byte)(num2 + 1);
                                        AData.AbsolutePath = apath;
                                        list.Add(AData);
                                    }
                                    break;
                            }
                            AData.Duration += AData2.Duration / 1000;
                            AData.Track++;
                            // The path key creates or reuses the child list of the node just
                            // passed, exactly as in makeArtistTree.
                            if (!dictionary.ContainsKey(apath))
                            {
                                list = new List<MusicData>();
                                dictionary.Add(apath, list);
                            }
                            else
                            {
                                list = dictionary[apath];
                            }
                        }
                        // The song is stored in the deepest list on its path; a failure anywhere
                        // inside this try drops only this song.
                        list.Add(AData2);
                    }
                    catch
                    {
                    }
                }
                dictionary.Remove(list3[i].Album);
                // The album's flat list is replaced by the top level of its tree.
                dictionary.Add(list3[i].Album, list4);
            }
        }

        /// <summary>
        /// Runs the whole library build on a thread-pool thread. The returned Task finishes when
        /// the build ends, and any exception the build does not catch itself faults that Task.
        /// </summary>
        private Task getMusicContentsAsync()
        {
            return Task.Run(() =>
            {
                getMusicContentsTask();
            });
        }

        /// <summary>
        /// Does nothing if FAllMusicList is already set, so the library is built once until
        /// ReloadMusicData sets the list back to null. The list is assigned first, and every later
        /// step adds to it or reads from it.
        /// </summary>
        private void getMusicContentsTask()
        {
            if (((Global)this.Application).FAllMusicList!=null)
            {
                return;
            }
            ((Global)this.Application).FAllMusicList =  getMusicContents();

            string astrPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)+"/MDXEnable";
            bool mdxEnabled = false;
            if (File.Exists(astrPath))
            {
                string [] strs=File.ReadAllLines(astrPath);
                mdxEnabled = strs[0] == "true";
                if (strs.Length > 3)
                {
                    FMDXAlbumEnable = strs[3] == "1";
                    FMDXArtistEnable = strs[4] == "1";
                    FMDXGenreEnable = strs[5] == "1";
                }
                else
                {
                    FMDXAlbumEnable = true;
                    FMDXArtistEnable = true;
                    FMDXGenreEnable = true;
                }
                // The flags are also copied onto the Global instance, so code outside this
                // activity can see the same settings.
                Global.Instance.FMDXAlbumEnable = FMDXAlbumEnable;
                Global.Instance.FMDXArtistEnable = FMDXArtistEnable;
                Global.Instance.FMDXGenreEnable = FMDXGenreEnable;
            }
            // FMDXEnable is written even when the settings file is missing, and in that case it
            // becomes false.
            Global.Instance.FMDXEnable = mdxEnabled;

            List<MusicData> FMdxDataList=null;
            if (mdxEnabled)
            {
                FMdxDataList = new List<MusicData>();
                // GetMDXFiles adds its entries to FAllMusicList and FAllMusicIDList as well as to
                // FMdxDataList. It has to run before makeCategoryList so that these entries are
                // grouped.
                GetMDXFiles(FMdxDataList);
            }

            if (((Global) this.Application).FAddVideoAsSong)
            {
                // Videos are added to the master list before grouping so that they appear in the
                // artist, album and folder views.
                getVideoContents();
            }

            // This runs only after all sources have been added, because it groups whatever
            // FAllMusicList holds at this point.
            makeCategoryList();

            ((Global)this.Application).FMusicByGenreList = new Dictionary<string, List<MusicData>>();
            if (mdxEnabled && FMDXGenreEnable)
            {
                MusicData data = new MusicData();
                // All MDX entries form a single "MDX" genre node. setMusicDataDefault gives it ID
                // -1, so makeGenreTree does not query MediaStore for it and keeps the song list
                // prepared here.
                setMusicDataDefault(data, "MDX","2");
                ((Global)this.Application).FGenreList.Add(data);
                ((Global)this.Application).FMusicByGenreList.Add("MDX", FMdxDataList);
            }
            // Each builder runs in its own try, so a failure in one leaves that view partly built
            // while the others still run.
            try
            {
                // The genre tree runs first because it writes the Genre of each song, and the
                // artist and album trees read that field for their "2" levels.
                makeGenreTree();
            }
            catch
            {
            }
            try
            {
                makeArtistTree();
            }
            catch
            {
            }
            try
            {
                makeAlbumTree();
            }
            catch
            {
            }
            try
            {
                // The folder list is built from FAllMusicList, so it covers MediaStore songs, MDX
                // entries and videos alike.
                makeFolderList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds FFolderList, keyed by directory path, with "/" as the root. Each list holds the
        /// Directory nodes of its subfolders first, then the songs directly in that folder.
        /// Example: "/storage/emulated/0/Music/a.mp3" creates nodes "/storage" at Level 0 through
        /// "/storage/emulated/0/Music" at Level 3, and the song at Level 4 goes into the list of
        /// the last node.
        /// </summary>
        private void makeFolderList()
        {
            ((Global)this.Application).FFolderList = new Dictionary<string, List<MusicData>>();
            Dictionary<string, List<MusicData>> dictionary = ((Global)this.Application).FFolderList;
            string DirPath = "/";
            dictionary.Add(DirPath, new List<MusicData>());
            List<MusicData> list2 = null;

            foreach (MusicData AData in ((Global)this.Application).FAllMusicList)
            {
                try
                {
                    DirPath = "/";
                    // The leading "/" makes dirs[0] empty, which is why the loop starts at 1; the
                    // last element is the file name.
                    string[] dirs = AData.AbsolutePath.Split('/');
                    for (byte num2 = 1; num2 < dirs.Length; num2++)
                    {
                        // The song's Level is one greater than the Level of its folder node, which
                        // lets DirectoryNodeClickProc close a folder by comparing Levels.
                        if (num2 == dirs.Length - 1)
                        {
                            AData.Level = (byte)(num2 - 1);
                            dictionary[DirPath].Add(AData);
                        }
                        else
                        {
                            // list2 is the parent folder's list, where a newly seen subfolder node
                            // is placed.
                            list2 = dictionary[DirPath];
                            string CurDir;

                            // At the root, the child key is "/" plus the name, which avoids a
                            // double slash.
                            if (DirPath == "/")
                            {
                                CurDir = ("/" + dirs[num2]);
                            }
                            else
                            {
                                CurDir = DirPath + "/" + dirs[num2];
                            }

                            if (!dictionary.ContainsKey(CurDir))
                            {
                                dictionary.Add(CurDir, new List<MusicData>());
                                MusicData data2 = new MusicData();
                                data2.DataType = MusicDataType.Directory;
                                data2.Title = dirs[num2];
                                data2.Level = (byte)(num2 - 1);
                                data2.AbsolutePath = CurDir;
                                // A new folder node starts with this song as its only track; later
                                // songs in the same folder are added to its totals in the branch
                                // below.
                                data2.Track = 1;
                                data2.Duration = AData.Duration/1000;
                                // New folders are inserted before the first song in the parent
                                // list, so subfolders always come ahead of files there.
                                int num3 = list2.FindIndex(m => m.DataType == MusicDataType.MediaStoreMusic);
                                if (num3 == -1)
                                {
                                    list2.Add(data2);
                                }
                                else
                                {
                                    list2.Insert(num3, data2);
                                }
                            }
                            else
                            {
                                // The node exists because it was added to the parent list when
                                // this key was first created; its totals grow by one track and by
                                // this song's seconds.
                                MusicData dirData = list2.Find(m => m.AbsolutePath == CurDir);
                                dirData.Track = dirData.Track + 1;
                                dirData.Duration = dirData.Duration + AData.Duration / 1000;
                            }
                            // Each step moves down one folder, so the next segment is looked up
                            // under the path built so far.
                            DirPath = CurDir;
                        }
                    }
                }
                catch
                {
                }
            }

            try
            {
                // The first root entry is titled with the phone label. If the root list is empty,
                // this throws, and the storage labels below are skipped as well.
                dictionary["/"][0].Title = GetString(Resource.String.tile_file_phone);
                // For each storage root with at least two path segments, the node named by the
                // second segment is found in the first segment's list and prefixed with the
                // internal or SD-card label. Example: "/storage/emulated/0" looks for "emulated"
                // in the list of "/storage".
                foreach (KeyValuePair<string, RootType> pair in StorageData.RootDirs)
                {
                    string[] dirs = pair.Key.Split('/');
                    if (dirs.Length>=3)
                    {
                        MusicData mdir1 = dictionary["/" + dirs[1]].Find(m => m.Title == dirs[2]);
                        switch(pair.Value)
                        {
                            case RootType.Internal:
                                mdir1.Title = GetString(Resource.String.tile_file_internal) + "-" + mdir1.Title;
                                break;
                            case RootType.SDCard:
                                mdir1.Title = GetString(Resource.String.tile_file_sdcard) + "-" + mdir1.Title;
                                break;
                        }
                    }
                }
            }
            catch
            {
            }

            ((Global)this.Application).FDirList.AddRange(dictionary["/"]);
            ((Global)this.Application).FCurrentDirList = ((Global)this.Application).FDirList;
        }

        /// <summary>
        /// Reads every genre row from MediaStore into FGenreList nodes. It fills FMusicByGenreList
        /// with the matching FAllMusicIDList songs, querying by the "genre" column above API 29 and
        /// through Genres.Members below that, and writes the genre name into each song. It then
        /// drops empty genres, totals the rest, and builds sub-levels from FGenreLevel ("0" artist,
        /// "1" album). It is called by getMusicContentsTask and by getMetaDataAsync.
        /// </summary>
        public void makeGenreTree()
        {
            string[] projection = new string[] { "_id", "name" };
            ICursor cursor = ContentResolver.Query(MediaStore.Audio.Genres.ExternalContentUri, projection, null, null, null);
            int iID = cursor.GetColumnIndex(projection[0]);
            int iName = cursor.GetColumnIndex(projection[1]);
            List<MusicData> list = ((Global)this.Application).FGenreList;
            if (cursor.MoveToFirst())
            {
                do
                {
                    try
                    {
                        int ID = cursor.GetInt(iID);
                        string name = cursor.GetString(iName);
                        MusicData data = new MusicData();
                        setMusicDataDefault(data, name, "2");
                        data.ID = ID;
                        // Genre rows whose ID is 0 are not added.
                        if (data.ID != 0)
                        {
                            list.Add(data);
                        }
                    }
                    catch
                    {
                    }
                }
                while (cursor.MoveToNext());
                cursor.Close();
            }
            Dictionary<string, List<MusicData>> genreMusic = ((Global)this.Application).FMusicByGenreList;

            // SDK 30 and later take this branch and read the genre from the audio table's "genre"
            // column instead of from genre membership.
            if ((int)Android.OS.Build.VERSION.SdkInt > 29)
            {
                string[] projection2 = new string[] { "_id" };
                for (int i = 0; i < list.Count; i++)
                {
                    // Only nodes with a non-negative ID are queried; the "MDX" node has ID -1 and
                    // keeps its prepared list.
                    if (list[i].ID >= 0)
                    {
                        // The genre name is passed as a selection argument, so quotes in the name
                        // need no escaping.
                        cursor = ContentResolver.Query(Android.Provider.MediaStore.Audio.Media.ExternalContentUri, projection2, "genre= ? ", new string[] { list[i].Genre }, null, null);
                        if (cursor.MoveToFirst())
                        {
                            List<MusicData> list2 = new List<MusicData>();
                            do
                            {
                                try
                                {
                                    int id = cursor.GetInt(0);
                                    MusicData FAllMusicData;
                                    // IDs that are not in FAllMusicIDList, such as rows that are
                                    // not music, are ignored.
                                    if (((Global)this.Application).FAllMusicIDList.ContainsKey(id))
                                    {
                                        FAllMusicData = (((Global)this.Application).FAllMusicIDList[id]);
                                        // The genre overwrites the song's Genre field, so a song
                                        // that belongs to several genres ends up with the last one
                                        // processed.
                                        FAllMusicData.Genre = (list[i].Genre);
                                        list2.Add(FAllMusicData);
                                    }
                                }
                                catch
                                {
                                }
                            } while (cursor.MoveToNext());
                            cursor.Close();
                            // A genre whose query returns no rows gets no key here, and the
                            // cleanup loop below removes its node.
                            genreMusic.Add(list[i].Genre, list2);
                        }
                    }
                }
            }
            else
            {
                string[] projection2 = new string[] { "audio_id" };
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].ID >= 0)
                    {
                        // Before SDK 30, members are read per genre ID, limited to music rows and
                        // ordered by track.
                        Uri contentUri = MediaStore.Audio.Genres.Members.GetContentUri("external", list[i].ID);
                        cursor = ContentResolver.Query(contentUri, projection2, "is_music = 1", null, "track");
                        if (cursor.MoveToFirst())
                        {
                            List<MusicData> list2 = new List<MusicData>();
                            do
                            {
                                try
                                {
                                    int id = cursor.GetInt(0);
                                    MusicData FAllMusicData;
                                    if (((Global)this.Application).FAllMusicIDList.ContainsKey(id))
                                    {
                                        FAllMusicData = (((Global)this.Application).FAllMusicIDList[id]);
                                        FAllMusicData.Genre = (list[i].Genre);
                                        list2.Add(FAllMusicData);
                                    }
                                }
                                catch
                                {
                                }
                            } while (cursor.MoveToNext());
                            cursor.Close();
                            genreMusic.Add(list[i].Genre, list2);
                        }
                    }
                }
            }

            // The loop runs backwards so that List.Remove does not shift entries that are still to
            // be visited. Genres with no key or an empty song list are dropped; the rest receive
            // Track and Duration totals.
            for (int i = (list.Count - 1); i >= 0; i--)
            {
                MusicData genreData = list[i];
                if (genreMusic.ContainsKey(genreData.Genre))
                {
                    if (genreMusic[genreData.Genre].Count == 0)
                    {
                        list.Remove(genreData);
                        genreMusic.Remove(genreData.Genre);
                        continue;
                    }
                    foreach (MusicData AData in genreMusic[genreData.Genre])
                    {
                        genreData.Duration += AData.Duration / 1000;
                    }
                    genreData.Track = genreMusic[genreData.Genre].Count;
                }
                else
                {
                    list.Remove(genreData);
                }
            }

            // With no level setting the genre lists stay flat, and makeArtistTree and
            // makeAlbumTree still see the Genre values written above.
            if (((Global)this.Application).FGenreLevel == "")
            {
                return;
            }
            string[] strArray1 = ((Global)this.Application).FGenreLevel.Split(',');
            MusicData AData1 = null;
            List<MusicData> list4 = null;
            byte num3;

            // The same tree construction as makeArtistTree, with codes "0" and "1". There is no
            // try around each song, so one failure ends the whole method.
            for (int i =0;i<list.Count;i++)
            {
                // Every remaining genre has a key, because the cleanup loop removed the nodes that
                // had none.
                List<MusicData> list3 = genreMusic[list[i].Genre];
                List<MusicData> list5 = new List<MusicData>();
                foreach (MusicData AData in list3)
                {
                    string apath = list[i].Genre;
                    for (num3 = 0; num3 < strArray1.Length; num3++)
                    {
                        if (num3 == 0)
                        {
                            list4 = list5;
                        }
                        string s = strArray1[num3];
                        switch (s)
                        {
                            case "0":
                                apath = apath + "\t" + AData.Artist;
                                AData1 = list4.Find(m => m.Artist == AData.Artist);
                                if (AData1 == null)
                                {
                                    AData1 = new MusicData();
                                    setMusicDataDefault(AData1, AData.Artist, strArray1[num3]);
                                    AData1.Level = (byte)(num3 + 1);
                                    AData1.AbsolutePath = apath;
                                    list4.Add(AData1);
                                }
                                break;
                            case "1":
                                apath = apath + "\t" + AData.Album;
                                AData1 = list4.Find(m => m.Album == AData.Album);
                                if (AData1 == null)
                                {
                                    AData1 = new MusicData();
                                    setMusicDataDefault(AData1, AData.Album, strArray1[num3]);
                                    AData1.Level = (byte)(num3 + 1);
                                    AData1.AbsolutePath = apath;
                                    list4.Add(AData1);
                                }
                                break;
                        }
                        AData1.Duration += AData.Duration / 1000;
                        AData1.Track++;
                        if (!genreMusic.ContainsKey(apath))
                        {
                            list4 = new List<MusicData>();
                            genreMusic.Add(apath, list4);
                        }
                        else
                        {
                            list4 = genreMusic[apath];
                        }
                    }
                    // The song goes under its deepest category node; the genre's flat list is then
                    // replaced by list5.
                    list4.Add(AData);
                }
                genreMusic.Remove(list[i].Genre);
                genreMusic.Add(list[i].Genre, list5);
            }
        }

        /// <summary>
        /// Returns the dictionary key under which a song sits in a category tab's tree: the
        /// top-level name followed by "\t" plus the value for each level code. Example: with
        /// FAlbumLevel "0,2", a song on album B by artist A in genre G gives "B\tA\tG", the same
        /// key makeAlbumTree stores that song under. APageType must be one of the three category
        /// pages.
        /// </summary>
        private string GetCategoryPath(int APageType,MusicData AData)
        {
            string ret = "";
            string[] Level=null;
            switch (APageType)
            {
                case Global.PageType.ARTIST_CATEGORY:
                    if (((Global)this.Application).FArtistLevel == "")
                    {
                        return AData.Artist;
                    }
                    Level = ((Global)this.Application).FArtistLevel.Split(',');
                    ret = AData.Artist;
                    break;
                case Global.PageType.ALBUM_CATEGORY:
                    if (((Global)this.Application).FAlbumLevel == "") 
                    {
                        return AData.Album;
                    }
                    Level = ((Global)this.Application).FAlbumLevel.Split(',');
                    ret = AData.Album;
                    break;
                case Global.PageType.GENRE_CATEGORY:
                    if (((Global)this.Application).FGenreLevel == "") 
                    {
                        return AData.Genre;
                    }
                    Level = ((Global)this.Application).FGenreLevel.Split(',');
                    ret = AData.Genre;
                    break;
            }
            for (int i = 0; i < Level.Length; i++)
            {
                switch (Level[i])
                {
                    case "0":
                        ret = ret + "\t" + AData.Artist;
                        break;
                    case "1":
                        ret = ret + "\t" + AData.Album;
                        break;
                    case "2":
                        ret = ret + "\t" + AData.Genre;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Resets a MusicData to an empty Category node with ID -1, Level 0 and zero totals, and
        /// uses Name as both Title and AbsolutePath, which makes Name its top-level dictionary key.
        /// AType "0", "1" or "2" also copies Name into Artist, Album or Genre so that lookups and
        /// comparers by that field find it; any other code sets none of them.
        /// </summary>
        private void setMusicDataDefault(MusicData AData,String Name,String AType)
        {
            AData.DataType = MusicDataType.Category;
            AData.Level = 0;
            AData.ID = -1;
            AData.Title = Name;
            AData.Track = 0;
            AData.Duration = 0;
            AData.AbsolutePath = Name;
            switch (AType)
            {
                case "0":
                    AData.Artist = Name;
                    break;
                case "1":
                    AData.Album = Name;
                    break;
                case "2":
                    AData.Genre = Name;
                    break;
            }
        }

        /// <summary>
        /// Runs makeGenreTree on its own on a thread-pool thread. It adds to the existing
        /// FGenreList and FMusicByGenreList rather than replacing them.
        /// </summary>
        public Task getMetaDataAsync()
        {
            return Task.Run(() =>
            {
                makeGenreTree();
            });
        }

        /// <summary>
        /// Queries MediaStore audio rows where is_music is 1, ordered by file path. It makes one
        /// MediaStoreMusic entry per row with an empty Genre, adds it to the returned list and
        /// indexes it by ID in a newly created FAllMusicIDList. If the cursor is null, it returns
        /// an empty list.
        /// </summary>
        private List<MusicData> getMusicContents()
        {
            ICursor cursor = ContentResolver.Query(Android.Provider.MediaStore.Audio.Media.ExternalContentUri, null, "is_music = 1", null, "_data");
            List<MusicData> list = new List<MusicData>();
            ((Global)this.Application).FAllMusicIDList = new Dictionary<long, MusicData>();
            if (cursor!=null)
            {
                int iArtist = cursor.GetColumnIndex("artist");
                int iTitle = cursor.GetColumnIndex("title");
                int iID = cursor.GetColumnIndex("_id");
                int iDuration = cursor.GetColumnIndex("duration");
                int iAlbum = cursor.GetColumnIndex("album");
                int iPath = cursor.GetColumnIndex("_data");
                int iArtistId = 0;
                try
                {
                    // A missing album_artist column, for which GetColumnIndex returns -1, or an
                    // exception turns FEnableAlbumArtist off, and the loop below then reads the
                    // plain artist column.
                    iArtistId = cursor.GetColumnIndex("album_artist");
                    if (iArtistId < 0)
                    {
                        Global.Instance.FEnableAlbumArtist = false;
                    }
                }
                catch
                {
                    Global.Instance.FEnableAlbumArtist = false;
                }

                if (cursor.MoveToFirst())
                {
                    if (Global.Instance.FEnableAlbumArtist)
                    {
                        do
                        {
                            try
                            {
                                MusicData data = new MusicData();
                                data.DataType = MusicDataType.MediaStoreMusic;
                                data.Title = cursor.GetString(iTitle);
                                // The album artist is preferred, and a null value falls back to
                                // the track artist.
                                data.Artist = cursor.GetString(iArtistId);
                                if (data.Artist == null)
                                {
                                    data.Artist = cursor.GetString(iArtist);
                                }
                                data.ID = cursor.GetInt(iID);
                                // Duration is kept in milliseconds as MediaStore reports it; the
                                // category and folder totals divide by 1000.
                                data.Duration = cursor.GetInt(iDuration);
                                data.Album = cursor.GetString(iAlbum);
                                data.AbsolutePath = cursor.GetString(iPath);
                                data.Genre = "";
                                list.Add(data);
                                ((Global)this.Application).FAllMusicIDList.Add(data.ID, data);
                            }
                            catch
                            {
                            }
                        }
                        while (cursor.MoveToNext());
                    }
                    else
                    {
                     do
                    {
                        try
                        {
                            // A row that throws while being read is skipped and the loop goes on
                            // with the next row.
                            MusicData data = new MusicData();
                            data.DataType = MusicDataType.MediaStoreMusic;
                            data.Title = cursor.GetString(iTitle);
                            data.Artist = cursor.GetString(iArtist);
                            data.ID = cursor.GetInt(iID);
                            data.Duration = cursor.GetInt(iDuration);
                            data.Album = cursor.GetString(iAlbum);
                            data.AbsolutePath = cursor.GetString(iPath);
                            data.Genre = "";
                            list.Add(data);
                            ((Global)this.Application).FAllMusicIDList.Add(data.ID, data);
                        }
                        catch
                        {
                        }
                    }
                    while (cursor.MoveToNext());
                    }
                    cursor.Close();
                }
            }
            return list;
        }

        /// <summary>
        /// Reads the MDXData file, one comma-separated entry per line: id, path, title, artist,
        /// album, genre and duration. Each entry gets its ID negated, which the ID &gt;= 0 checks
        /// elsewhere use to tell MDX entries apart. Entries go into FAllMusicList, FAllMusicIDList
        /// and the given list. An entry named in the MDXError file is removed from MDXData and
        /// logged to MDXErrorData instead.
        /// </summary>
        private void GetMDXFiles(List<MusicData> FMdxDataList)
        {
            string DirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string MDXDataPath = DirPath + "/MDXData";
            using (var mdxdatafile = new Java.IO.File(MDXDataPath))
            {
                // Without the MDXData file there is nothing to load, and the lists are left as
                // they are.
                if (!mdxdatafile.Exists())
                {
                    return;
                }
            }

            string[] mdxfiles=File.ReadAllLines(MDXDataPath);

            string errorfilepath = DirPath + "/MDXError";
            string error = "";
            string[] _error = null;
            //前回再生しているMDXでハングアップした場合
            try
            {
                if (File.Exists(errorfilepath))
                {
                    error = File.ReadAllText(errorfilepath);
                    _error = error.Split(',');
                    // If the player's current playlist entry is the file named in MDXError, error
                    // is emptied and that entry is loaded normally instead of being removed.
                    List<MusicData> list = ((Global)this.Application).FLMZaPlayer?.CurrentPlayList;
                    if(list!=null)
                    {
                        int playlistpos = ((Global)Application).FLMZaPlayer.CurrentPlayListPosition;
                        if((-list[playlistpos].ID).ToString()==_error[0])
                        {
                            error = "";
                        }
                    }
                }
            }
            catch
            {
            }

            //エラーがあるファイルをスキップして、
            //MDXErrorDataファイルに記録し、errorfileを削除
            for (int i = 0; i < mdxfiles.Length; i++)
            {
                string[] mdx = mdxfiles[i].Split(',');
                // The first field of the MDXError text is the id that is compared with each line's
                // first field; only the first matching line is removed, because error is cleared
                // afterwards.
                if (error != "" && mdx[0] ==_error[0])
                {
                    string errorDataPath = DirPath+"/MDXErrorData";
                    try
                    {
                        File.AppendAllText(errorDataPath, error + "\n");
                    }
                    catch
                    {
                    }

                    if (((Global)this.Application).FCurrentPlayData != null)
                    {
                        // If the currently playing entry is the removed one, it is cleared so that
                        // nothing keeps pointing at it.
                        if ((-(((Global)this.Application).FCurrentPlayData.ID)).ToString() == _error[0])
                        {
                            ((Global)this.Application).FCurrentPlayData = null;
                        }
                    }

                    error = "";
                    mdxfiles[i] = "";
                    // The new array is one shorter and leaves out the blanked line. Example: with
                    // five lines and a match on the third, four lines are written back.
                    string[] mdxfiles2 = new string[mdxfiles.Length - 1];
                    int j = 0;
                    for (int l = 0; l < mdxfiles.Length; l++)
                    {
                        if (mdxfiles[l] != "")
                        {
                            mdxfiles2[j] = mdxfiles[l];
                            j++;
                        }
                    }
                    try
                    {
                        File.WriteAllLines(MDXDataPath, mdxfiles2);
                    }
                    catch
                    {
                    }
                    try
                    {
                        File.Delete(errorfilepath);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    MusicData mdxdata = new MusicData();
                    // A line with fewer than seven fields, or with a non-numeric id or duration,
                    // throws here, and nothing in this method catches it.
                    mdxdata.ID = -long.Parse(mdx[0]);
                    mdxdata.AbsolutePath = mdx[1];
                    mdxdata.Title = mdx[2];
                    mdxdata.DataType = MusicDataType.MediaStoreMusic;
                    mdxdata.Artist = mdx[3];
                    mdxdata.Album = mdx[4];
                    mdxdata.Genre = mdx[5];
                    mdxdata.Duration = int.Parse(mdx[6]);
                    ((Global)this.Application).FAllMusicList.Add(mdxdata);
                    ((Global)this.Application).FAllMusicIDList.Add(mdxdata.ID, mdxdata);
                    FMdxDataList.Add(mdxdata);
                }
            }
        }

        /// <summary>
        /// Adds every MediaStore video as a MediaStoreMusic entry with Genre "***", appending it to
        /// FAllMusicList and FAllMusicIDList; it runs only when FAddVideoAsSong is set. A null
        /// cursor adds nothing.
        /// </summary>
        private void getVideoContents()
        {
            ICursor cursor = ContentResolver.Query(Android.Provider.MediaStore.Video.Media.ExternalContentUri, null, null, null, "_data");
            if (cursor != null)
            {
                int iArtist = cursor.GetColumnIndex("artist");
                int iTitle = cursor.GetColumnIndex("title");
                int iID = cursor.GetColumnIndex("_id");
                int iDuration = cursor.GetColumnIndex("duration");
                int iAlbum = cursor.GetColumnIndex("album");
                int iPath = cursor.GetColumnIndex("_data");
                if (cursor.MoveToFirst())
                {
                    do
                    {
                        MusicData data = new MusicData();
                        data.DataType = MusicDataType.MediaStoreMusic;
                        data.Title = cursor.GetString(iTitle);
                        data.Artist = cursor.GetString(iArtist);
                        data.ID = cursor.GetInt(iID);
                        data.Duration = cursor.GetInt(iDuration);
                        data.Album = cursor.GetString(iAlbum);
                        data.AbsolutePath = cursor.GetString(iPath);
                        data.Genre= "***";
                        ((Global)this.Application).FAllMusicList.Add(data);
                        ((Global)this.Application).FAllMusicIDList.Add(data.ID, data);
                    }
                    while (cursor.MoveToNext());
                    cursor.Close();
                }
            }
        }

        /// <summary>
        /// Orders by Title with null titles first and two nulls equal; non-null titles use
        /// string.CompareTo, which compares by the current culture.
        /// </summary>
        public int CompareByTitle(MusicData x, MusicData y)
        {
            if (x.Title == null)
            {
                if (y.Title == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y.Title == null)
                {
                    return 1;
                }
                else
                {
                    return x.Title.CompareTo(y.Title);
                }
            }
        }

        /// <summary>
        /// The same null-first ordering by Artist; makeCategoryList uses it to sort FArtistList.
        /// </summary>
        public int CompareByArtist(MusicData x, MusicData y)
        {
            if (x.Artist == null)
            {
                if (y.Artist == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y.Artist == null)
                {
                    return 1;
                }
                else
                {
                    return x.Artist.CompareTo(y.Artist);
                }
            }
        }
        /// <summary>
        /// The same null-first ordering by Album; makeCategoryList uses it to sort FAlbumList.
        /// </summary>
        public int CompareByAlbum(MusicData x, MusicData y)
        {
            if (x.Album == null)
            {
                if (y.Album == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y.Album == null)
                {
                    return 1;
                }
                else
                {
                    return x.Album.CompareTo(y.Album);
                }
            }
        }


        //メディアストアとMDXフォルダから曲リストを作り直す
        public void ReloadMusicData()
        {
            // Runs the whole rebuild synchronously on the calling thread; RefeshListCache calls it
            // from a dialog button.
            Global app = (Global)this.Application;

            // The list is cleared before the reference is dropped, so any other holder of the same
            // list object sees it empty. Setting it to null lets the guard in getMusicContentsTask
            // run the build again.
            app.FAllMusicList?.Clear();
            app.FAllMusicList = null;
            // These node lists are appended to during the build, so they have to be emptied first
            // or every node would appear twice.
            app.FArtistList.Clear();
            app.FAlbumList.Clear();
            app.FGenreList.Clear();
            app.FDirList.Clear();
            // Each dictionary that exists goes to ClearListDictionary; they are null before the
            // first build and are then skipped.
            foreach (Dictionary<string, List<MusicData>> dic in new Dictionary<string, List<MusicData>>[] { app.FMusicByArtistList, app.FMusicByAlbumList, app.FMusicByGenreList, app.FFolderList })
            {
                if (dic != null)
                {
                    ClearListDictionary(dic);
                }
            }

            // The build creates new dictionaries for artist, album, genre and folder, so the old
            // dictionary objects are replaced.
            getMusicContentsTask();

            // The current-view references are pointed back at the full lists, so the tabs show the
            // rebuilt top levels.
            app.FCurrentArtistList = app.FArtistList;
            app.FCurrentAlbumList = app.FAlbumList;
            app.FCurrentGenreList = app.FGenreList;
            app.FCurrentDirList = app.FDirList;

            //プレイリストは曲データを参照しているので作り直す
            if (app.FPlaylist != null)
            {
                // The playlist is saved before a new instance is created over the rebuilt
                // FAllMusicList and FAllMusicIDList.
                app.FPlaylist.Save();
                app.FPlaylist = new classPlaylist(app.FAllMusicList, app.FAllMusicIDList, app);
            }

            // Each FragmentMusicList that has a ListView is passed to JumpToRoot.
            if (SupportFragmentManager.Fragments != null)
            {
                foreach (Android.Support.V4.App.Fragment fragment in SupportFragmentManager.Fragments)
                {
                    FragmentMusicList frag = fragment as FragmentMusicList;
                    if (frag != null && frag.ListView != null)
                    {
                        JumpToRoot(frag);
                    }
                }
            }
        }

        //カテゴリ(APageType: 0=Artist,1=Album,3=Genre)のANameの曲を下の階層まで含めて返す
        private List<MusicData> GetCategoryMusicList(int APageType, string AName)
        {
            // The result starts empty and is returned empty for an unknown page type or a null
            // name.
            List<MusicData> list = new List<MusicData>();
            Dictionary<string, List<MusicData>> dictionary = GetCategoryDictionary(APageType);
            if (dictionary == null || AName == null)
            {
                return list;
            }
            // For a name that is not a key, every key ending in "\t" plus the name is collected.
            // Example: with FArtistLevel "1", the name "B" matches "A\tB" and "C\tB", giving the
            // songs of album B under each artist.
            if (!dictionary.ContainsKey(AName))
            {
                //下の階層のカテゴリ名だけのときは、その名前で終わるパスを集める
                foreach (string key in new List<string>(dictionary.Keys))
                {
                    if (key.EndsWith("\t" + AName))
                    {
                        list.AddRange(GetCategoryMusicList(APageType, key));
                    }
                }
                return list;
            }
            // Category nodes are followed through their AbsolutePath keys, so songs come out in
            // tree order, depth first.
            foreach (MusicData AData in dictionary[AName])
            {
                if (AData.DataType == MusicDataType.Category)
                {
                    list.AddRange(GetCategoryMusicList(APageType, AData.AbsolutePath));
                }
                else
                {
                    list.Add(AData);
                }
            }
            return list;
        }

        //フォルダAPathの曲を返す。ASubDirがtrueならサブフォルダの曲も含める
        private List<MusicData> GetDirMusicList(string APath, bool ASubDir)
        {
            List<MusicData> list = new List<MusicData>();
            Dictionary<string, List<MusicData>> dictionary = ((Global)this.Application).FFolderList;
            if (dictionary == null || APath == null || !dictionary.ContainsKey(APath))
            {
                return list;
            }
            foreach (MusicData AData in dictionary[APath])
            {
                if (AData.DataType == MusicDataType.Directory)
                {
                    if (ASubDir)
                    {
                        list.AddRange(GetDirMusicList(AData.AbsolutePath, true));
                    }
                }
                else
                {
                    list.Add(AData);
                }
            }
            return list;
        }

        /// <summary>
        /// Maps a category page type to its song dictionary and returns null for any other page;
        /// GetCategoryMusicList and ExpandNode treat null as empty.
        /// </summary>
        private Dictionary<string, List<MusicData>> GetCategoryDictionary(int APageType)
        {
            switch (APageType)
            {
                case Global.PageType.ARTIST_CATEGORY:
                    return ((Global)this.Application).FMusicByArtistList;
                case Global.PageType.ALBUM_CATEGORY:
                    return ((Global)this.Application).FMusicByAlbumList;
                case Global.PageType.GENRE_CATEGORY:
                    return ((Global)this.Application).FMusicByGenreList;
            }
            return null;
        }

        //カテゴリのタブ(APageType)に表示するツリーのリスト
        private List<MusicData> GetCategoryList(int APageType)
        {
            switch (APageType)
            {
                case Global.PageType.ARTIST_CATEGORY:
                    return ((Global)this.Application).FArtistList;
                case Global.PageType.ALBUM_CATEGORY:
                    return ((Global)this.Application).FAlbumList;
                case Global.PageType.GENRE_CATEGORY:
                    return ((Global)this.Application).FGenreList;
            }
            return null;
        }

        //カテゴリのノードを開く・閉じる
        //AAllLevel: 下の階層もすべて開く  AExpandOnly: 開いているときは閉じない
        private void CategoryNodeClickProc(int APageType, int AIndex, bool AAllLevel, bool AExpandOnly)
        {
            List<MusicData> list = GetCategoryList(APageType);
            if (list == null || AIndex < 0 || AIndex >= list.Count || list[AIndex].DataType != MusicDataType.Category)
            {
                return;
            }
            MusicData node = list[AIndex];
            // Flag marks a node as open. ExpandNode sets it, and this branch clears it after
            // removing the rows.
            if (node.Flag)
            {
                if (AExpandOnly)
                {
                    return;
                }
                //次の同じ階層か上の階層のカテゴリまでを消す（曲のLevelはフォルダの階層なので見ない）
                int count = 0;
                while (AIndex + 1 + count < list.Count)
                {
                    MusicData AData = list[AIndex + 1 + count];
                    // Only category rows end the range, because song Levels come from folder depth
                    // and cannot be compared with category depth.
                    if (AData.DataType == MusicDataType.Category && AData.Level <= node.Level)
                    {
                        break;
                    }
                    count++;
                }
                list.RemoveRange(AIndex + 1, count);
                node.Flag = false;
            }
            else
            {
                ExpandNode(list, GetCategoryDictionary(APageType), AIndex, AAllLevel);
            }
        }

        //フォルダのノードを開く・閉じる AAllLevel: サブフォルダもすべて開く
        private void DirectoryNodeClickProc(int AIndex, bool AAllLevel)
        {
            List<MusicData> list = ((Global)this.Application).FDirList;
            if (AIndex < 0 || AIndex >= list.Count || list[AIndex].DataType != MusicDataType.Directory)
            {
                return;
            }
            MusicData node = list[AIndex];
            if (node.Flag)
            {
                //フォルダの中身は下の階層
                int count = 0;
                while (AIndex + 1 + count < list.Count && list[AIndex + 1 + count].Level > node.Level)
                {
                    count++;
                }
                list.RemoveRange(AIndex + 1, count);
                node.Flag = false;
            }
            else
            {
                ExpandNode(list, ((Global)this.Application).FFolderList, AIndex, AAllLevel);
            }
        }

        //AIndexのノードの中身をその下に入れる。入れた数を返す
        private int ExpandNode(List<MusicData> AList, Dictionary<string, List<MusicData>> ADictionary, int AIndex, bool AAllLevel)
        {
            MusicData node = AList[AIndex];
            node.Flag = true;
            if (ADictionary == null || !ADictionary.ContainsKey(node.AbsolutePath))
            {
                return 0;
            }
            List<MusicData> children = ADictionary[node.AbsolutePath];
            // The inserted rows are the same objects as in the dictionary, so any Flag change on
            // them is also seen by other lists that hold them.
            AList.InsertRange(AIndex + 1, children);
            int count = children.Count;
            for (int i = AIndex + 1; i <= AIndex + count; i++)
            {
                MusicData AData = AList[i];
                if (AData.DataType == node.DataType)
                {
                    // Children are marked closed first; the recursive call marks them open again
                    // when AAllLevel expands them.
                    AData.Flag = false;
                    if (AAllLevel)
                    {
                        int added = ExpandNode(AList, ADictionary, i, true);
                        count += added;
                        // The loop bound grows by the rows just added, and the index skips past
                        // them so that the next direct child is reached.
                        i += added;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Shows a confirmation dialog. OK calls ReloadMusicData, and because the handler contains
        /// no await it runs to completion on the UI thread; Cancel does nothing.
        /// </summary>
        private void RefeshListCache()
        {
            using (Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this))
            {
                dialog.SetTitle(Resource.String.label_reload);
                dialog.SetMessage(Resource.String.dialog_refreshmusic);
                dialog.SetPositiveButton(Resource.String.alert_ok,async delegate (Object sender, DialogClickEventArgs arg)
                {
                    ReloadMusicData();
                });
                dialog.SetNegativeButton(Resource.String.alert_cancel, delegate (Object sender, DialogClickEventArgs arg)
                {
                    return;
                });
                dialog.Create().Show();
            }
        }
    }
}
