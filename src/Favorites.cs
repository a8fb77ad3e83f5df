/*
 * Keeps per-track listening statistics in a dictionary keyed by track ID: play count, a score that
 * plays and other actions raise and quick skips lower, last play time in ticks, a user rating and
 * an equalizer name. The data is read from a comma-separated file at construction and written back
 * by Save. MakeFavorPlayList turns it into three special playlists sorted by last play, by play
 * count and by score times rating, and rebuilds them only after DataChanged is set. Entries whose
 * IDs are missing from the global music list are dropped while building.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LMZa
{
    /// <summary>
    /// A new entry starts with score 1, rating 3 and no equalizer.
    /// </summary>
    public class FavorData
    {
        public int Playtimes;
        public long LastDateTime;
        public long ID;
        public int Score = 1;
        public byte UserEval = 3;
        public string Equalizer = "";

        /// <summary>
        /// Used when loading, so LastDateTime comes from the file rather than the current time.
        /// </summary>
        public FavorData(long id, int score, long lastdatetime, int playtimes, byte usereval)
        {
            this.ID = id;
            this.Score = score;
            this.Playtimes = playtimes;
            this.LastDateTime = lastdatetime;
            this.UserEval = usereval;
        }

        /// <summary>
        /// A new entry is stamped with the current time, so it sorts as just played in the
        /// latest-playback list.
        /// </summary>
        public FavorData()
        {
            LastDateTime = DateTime.Now.Ticks;
        }
    }
    public class Favorites
    {
        public void MakeFavorPlayList(classPlaylist cPl)
        {
            // Nothing is rebuilt when no change was recorded and the latest-playback list already
            // exists; the first call builds all three.
            if (DataChanged == false && cPl.TagList.Exists(m => m.ID == Common.SpecialPlaylist.FavoriteLatestPlayback)) { return; }
            DataChanged = false;

            makeFavorList(cPl, Common.SpecialPlaylist.FavoriteLatestPlayback);
            makeFavorList(cPl, Common.SpecialPlaylist.FavoriteByPlaytimes);
            makeFavorList(cPl, Common.SpecialPlaylist.FavoriteByEvaluation);

        }
        /// <summary>
        /// Set by Load, CalcScore and the Set and Reset methods; DisableAllUserPresetEQ and GetData
        /// change data without setting it.
        /// </summary>
        bool DataChanged;

        /// <summary>
        /// Clears the equalizer from every entry that uses the given one.
        /// </summary>
        public void DisableAllUserPresetEQ(string target)
        {
            foreach (var Favor in FavoritesData)
            {
                if (Favor.Value.Equalizer == target)
                {
                    Favor.Value.Equalizer = "";
                }
            }
        }
        /// <summary>
        /// Copies all entries and sorts the copy with larger values first; an unknown type leaves
        /// dictionary order. For the evaluation sort, score 4 with rating 3 gives 12 and ranks
        /// above score 5 with rating 2, which gives 10.
        /// </summary>
        public List<FavorData> MakeFavorList(int type)
        {
            List<FavorData> newList = new List<FavorData>();

            try
            {
                foreach (var Favor in FavoritesData)
                {
                    newList.Add(Favor.Value);
                }

                switch (type)
                {
                    case Common.SpecialPlaylist.FavoriteLatestPlayback:
                        newList.Sort(delegate (FavorData a, FavorData b)
                        {
                            return CompareDescending(a.LastDateTime, b.LastDateTime);
                            });
                        break;
                    case Common.SpecialPlaylist.FavoriteByPlaytimes:
                        newList.Sort(delegate (FavorData a, FavorData b)
                        {
                            return CompareDescending(a.Playtimes, b.Playtimes);
                        });
                        break;
                    case Common.SpecialPlaylist.FavoriteByEvaluation:
                        newList.Sort(delegate (FavorData a, FavorData b)
                        {
                            return CompareDescending(a.Score * a.UserEval, b.Score * b.UserEval);
                        });
                        break;
                }
                
            }
            catch
            {

            }
            return newList;
        }

		/// <summary>
		/// Builds one special playlist from the sorted entries, resolving each ID against the
		/// global music dictionary and summing durations. A tag with the same ID is updated in
		/// place; otherwise a new one is added.
		/// </summary>
		private void makeFavorList(classPlaylist cPl, int type)
		{
            try
            {
                var NextPlayList = cPl.PlayListForListView;
                PlaylistTag Favorite;
                List<MusicData> Musics = new List<MusicData>();
                int durations = 0;



                var List = MakeFavorList(type);

                string TagName = "";
                switch (type)
                {
                    case Common.SpecialPlaylist.FavoriteLatestPlayback:
                        TagName = Android.App.Application.Context.GetString(Resource.String.lastplayed);
                        break;
                    case Common.SpecialPlaylist.FavoriteByPlaytimes:
                        TagName = Android.App.Application.Context.GetString(Resource.String.playranking);
                        break;
                    case Common.SpecialPlaylist.FavoriteByEvaluation:
                        TagName = Android.App.Application.Context.GetString(Resource.String.favorite);
                        break;
                }
                var dict = Global.Instance.FAllMusicIDList;

                for (int i = 0; i < List.Count; i++)
                {
                    // Unknown positive IDs are deleted from the statistics, unknown negative IDs
                    // only when MDX is enabled, and ID 0 never. Deleting does not disturb the
                    // loop, because List is a copy.
                    bool IsMDXInstalled = Global.Instance.FMDXEnable;
                    if (!dict.ContainsKey(List[i].ID))
                    {
                        var Fav = List[i];
                        if ((Fav.ID<0) && (IsMDXInstalled) || (Fav.ID > 0))
                        {
                            try
                            {
                                Data.Remove(Fav.ID);
                            }
                            catch
                            {

                            }

                        }
                    }
                    else
                    {
                        var temp = dict[List[i].ID];

                        Musics.Add(temp);
                        // Integer division per track, so durations of 2999 and 2001 each add 2.
                        durations += (temp.Duration / 1000);
                    }
                }

                // The tag's ID is the special type, which is how MakeFavorPlayList finds the
                // existing playlist.
                Favorite = cPl.TagList.Find(m => m.ID == type);
                if (Favorite == null)
                {
                    Favorite = new PlaylistTag();
                    Favorite.ID = type;
                    Favorite.Name = TagName;
                    Favorite.MusicList = Musics;
                    Favorite.MusicCount = Musics.Count;
                    Favorite.Update = false;
                    Favorite.Duration = durations;

                    cPl.AddPlaylist(Favorite);
                }
                else
                {
                    Favorite.MusicList = Musics;
                    Favorite.MusicCount = Musics.Count;
                    Favorite.Update = false;
                    Favorite.Duration = durations;
                }
                
            } catch
            {

            }


        }
        Dictionary<long, FavorData> FavoritesData = new Dictionary<long, FavorData>();

        /// <summary>
        /// A failed load leaves an empty collection.
        /// </summary>
        public Favorites()
        {
            try
            {
                Load();

            }
            catch
            {

            }
        }

        /// <summary>
        /// An unknown ID is ignored and no entry is created.
        /// </summary>
        public void ResetPlaytimes(long id)
        {
            try
            {
                if (Data.ContainsKey(id) == false)
                {
                    return;
                }
                Data[id].Playtimes = 0;
                DataChanged = true;
            } catch {

            }
        }

        public void ResetScore(long id)
        {
            try
            {
                if (Data.ContainsKey(id) == false)
                {
                    return;
                }
                Data[id].Score = 0;
                DataChanged = true;
            } catch
            {

            }

        }

        /// <summary>
        /// Exposes the live dictionary; callers that change it directly do not set DataChanged.
        /// </summary>
        public Dictionary<long, FavorData> Data
        {
            get
            {
                return FavoritesData;
            }
        }

        public byte GetUserEval(long id)
        {
            return GetData(id).UserEval;
        }


        public void SetUserEval(long id, byte score)
        {
            try
            {
                if (Data.ContainsKey(id) == false)
                {

                    FavorData data = new FavorData();

                    data.ID = id;
                    data.UserEval = score;
                    Data.Add(id, data);
                }
                else
                {
                    Data[id].UserEval = score;
                }

                DataChanged = true;

            } catch
            {

            }
        }

        /// <summary>
        /// Returns the stored entry or adds a default one, without setting DataChanged.
        /// GetUserEval, GetPlaytimes and GetScore go through here, so asking about an unknown track
        /// yields rating 3, plays 0 and score 1, and leaves that entry in the data to be saved.
        /// </summary>
        private FavorData GetData(long id)
        {
            FavorData result = null;
            try
            {
                if (Data.ContainsKey(id) == false)
                {
                    result = new FavorData();
                    result.ID = id;
                    Data.Add(id, result);
                }
                else
                {
                    result = Data[id];
                }
            } catch
            {
                
            }
			return result;


		}

		public int GetPlaytimes(long id)
		{
            return GetData(id).Playtimes;
		}

        public int GetScore(long id)
        {
            return GetData(id).Score;
        }

        /// <summary>
        /// Unlike the other getters, adds no entry and answers "" for an unknown ID.
        /// </summary>
        public string GetEqualizer(long id)
        {
			try
			{
				if (Data.ContainsKey(id) == false)
				{
					return "";
				}

				FavorData result = Data[id];
				return result.Equalizer;

			}
			catch
			{
				return "";
			}
		}

        
        public void SetEqualizer(long id, string equalizer)
        {
            try
            {
                FavorData dat;
                if (Data.ContainsKey(id) == false)
                {

                    dat = new FavorData();
                    dat.ID = id;
                    Data.Add(id, dat);
                }
                else
                {
                    dat = Data[id];
                }
                dat.Equalizer = equalizer;
                DataChanged = true;
            } catch
            {

            }
            
        }
        

        /// <summary>
        /// Uses an LMZa folder under internal storage, creating it when missing, and falls back to
        /// the personal folder if that throws.
        /// </summary>
        private string filename
        {
            get
            {
                try
                {
                    string dir = StorageData.GetInternalStoragePath() + "/LMZa";
                    if (dir == "")
                    {
                        return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/MusicData";
                    }
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    return dir + "/MusicData";
                } catch(Exception e)
                {
                    Common.Log(e, "");
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/MusicData";
                }
            }
        }
		/// <summary>
		/// Each line holds six fields: ID, score, last play ticks, play count, rating and
		/// equalizer, with commas in the equalizer stored as colons. Lines with another field
		/// count, or whose numbers fail to parse, are skipped. A missing file leaves the current
		/// data untouched; otherwise the data is cleared first. A repeated ID makes Add throw,
		/// which ends the load with the entries read so far.
		/// </summary>
		public void Load()
		{
            try
            {
                string fn = filename;
                if (File.Exists(fn) == false)
                {
                    return;
                }
                string[] lines = File.ReadAllLines(fn);
                FavoritesData.Clear();
                for (int l = 0; l < lines.Length; l++)
                {
                    var line = lines[l];
                    if (line == null || line == "") { continue; }

                    string[] fields = line.Split(',');
                    if (fields.Length == 6)
                    {
                        long id;
                        if (long.TryParse(fields[0], out id))
                        {
                            FavorData favdata;
                            try
                            {
                                favdata = new FavorData(id, int.Parse(fields[1]), long.Parse(fields[2]), int.Parse(fields[3]), byte.Parse(fields[4]));
                            }
                            catch
                            {
                                continue;
                            }


                            favdata.Equalizer = fields[5].Replace(":", ",");
                            Data.Add(id, favdata);
                        }

                    }
                }
                // Makes the next MakeFavorPlayList rebuild from the loaded data.
                DataChanged = true;

            }
            catch
            {

            }
        }


        /// <summary>
        /// Writes the format Load reads; an equalizer "a,b" is stored as "a:b" so the line still
        /// splits into six fields.
        /// </summary>
        public void Save()
        {
            try
            {
                string fn = filename;
                List<string> SaveLines = new List<string>();

                foreach (var Fav in FavoritesData)
                {
                    FavorData f = Fav.Value;
                    SaveLines.Add(Fav.Key.ToString() + "," + f.Score.ToString() + "," + f.LastDateTime.ToString() + "," + f.Playtimes.ToString() + "," + f.UserEval.ToString() + "," + f.Equalizer.Replace(",", ":") );

                }

                File.WriteAllLines(fn, SaveLines);

            }
            catch (Exception e)
            {
                Common.Log(e, "");

            }
        }

        /// <summary>
        /// Finds or adds the entry, then adjusts it by action. A play raises score and count and
        /// stamps the time. A skip within 8 seconds of that stamp lowers the score, never below 0.
        /// Queueing, replay, digest stop, search and repeat-one each add one point. For example, a
        /// track played and skipped 5 seconds later ends with the score it started with.
        /// </summary>
        public void CalcScore(long id, FavorEvalAction action)
        {
            try
            {
                FavorData data;
                if (Data.ContainsKey(id))
                {
                    data = Data[id];
                }
                else
                {
                    data = new FavorData();
                    Data.Add(id, data);
                }
                data.ID = id;
                switch (action)
                {
                    case FavorEvalAction.Play:
                        data.Score++;
                        data.Playtimes++;
                        data.LastDateTime = DateTime.Now.Ticks;
                        break;
                    case FavorEvalAction.Next:
                        DateTime d;
                        try
                        {
                            // Out-of-range ticks make the constructor throw; falling back to now
                            // gives an elapsed time near zero, so the skip penalty applies.
                            d = new DateTime(data.LastDateTime);
                        }
                        catch
                        {
                            d = DateTime.Now;
                        }
                        TimeSpan ts = DateTime.Now - d;
                        if (ts.TotalSeconds < 8)
                        {
                            data.Score--;
                            if (data.Score < 0)
                            {
                                data.Score = 0;
                            }
                        }
                        break;
                    case FavorEvalAction.AddQueue:
                        data.Score++;
                        break;
                    case FavorEvalAction.Replay:
                    case FavorEvalAction.StopDigest:
                        data.Score++;
                        break;
                    case FavorEvalAction.Search:
                    case FavorEvalAction.Repeat1:
                        data.Score++;
                        break;
                }
                // Set for any action, including ones the switch does not handle.
                DataChanged = true;
            } catch
            {

            }
        }

        /// <summary>
        /// Orders larger values first: a = 10, b = 3 gives -1, so a sorts before b.
        /// </summary>
        internal static int CompareDescending(long a, long b)
        {
            if (b - a == 0) return 0;
            if (b - a < 0)
                return -1;
            return 1;
        }

    }

}
