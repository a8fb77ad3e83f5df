/*
 * Builds and runs a dialog that shuffles either the whole music library or the favourites,
 * filtered by genre, artist and album. When the dialog is created it collects the distinct
 * category values and hands each value list to a CategorySelectAdapter; that same list object is
 * the live filter the adapter rewrites on each toggle, which then calls UpdateDataForAllShuffle or
 * UpdateDataForFavorShuffle. Those methods recompute the matching song IDs. For favourites they
 * also group the entries into score runs that drive the seek bar, whose position sets the minimum
 * score for the custom shuffle. The two buttons turn the current ID lists into MusicData and pass
 * them to the activity to play.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;
using AlertDialog = Android.Support.V7.App.AlertDialog;


namespace LMZa
{
    public class ShuffleDialog : AppCompatDialogFragment
    {

        private AlertDialog dlg;
        private MainActivity act;
        private ImageButton FBtnCustomShuffle, FBtnShuffleAll, FBtnDummyShuffle;
        public SeekBar FSeekTotalScore;
        private TextView FTexCurrenttTotalScore;
        public TextView FTextTotalScore;
        public TextView FTextAllSongs;
        public Spinner FSpinAllGenre, FSpinAllArtist, FSpinAllAlbum;
        public Spinner FSpinFavorGenre, FSpinFavorArtist, FSpinFavorAlbum;
        private List<CategorySelector> AllGenreSpinList;
        private List<CategorySelector> AllArtistSpinList;
        private List<CategorySelector> AllAlbumSpinList;
        private List<CategorySelector> FavorGenreSpinList;
        private List<CategorySelector> FavorArtistSpinList;
        private List<CategorySelector> FavorAlbumSpinList;
        /// <summary>
        /// Number of favourites still present in the library; used as the denominator in the
        /// "selected" labels.
        /// </summary>
        public int FavarDataCount;
        public List<FavorData> FavorDataList;
        /// <summary>
        /// Category values used as filters; each list is shared with its spinner adapter, which
        /// clears and refills it when the user toggles rows.
        /// </summary>
        public List<string> GenreInAllDataList, ArtistInAllDataList, AlbumInAllDataList;
        public List<string> GenreInFavorDataList, ArtistInFavorDataList, AlbumInFavorDataList;
        /// <summary>
        /// Runs of consecutive favourites with the same product of score and user evaluation, in
        /// list order; seek bar index k selects SCList[k].
        /// </summary>
        private List<ScoreCount> SCList = new List<ScoreCount>();
        /// <summary>
        /// IDs of favourites that pass all three category filters; rebuilt by
        /// UpdateDataForFavorShuffle.
        /// </summary>
        private List<Int64> FavorDataIDListWithSelectedCategory = new List<Int64>();
        /// <summary>
        /// IDs of library songs that pass all three category filters; rebuilt by
        /// UpdateDataForAllShuffle.
        /// </summary>
        private List<Int64> AllDataIDListWithSelectedCategory = new List<Int64>();

        /// <summary>
        /// One score value and how many consecutive filtered favourites share it.
        /// </summary>
        private class ScoreCount
        {
            public Int64 score;
            public int count;
        }

        private ScrollView FLayout;

        /// <summary>
        /// Inflates the layout, wires the controls, builds the six category lists and their
        /// adapters, runs both update methods once so the counts are shown on open, then creates
        /// the styled AlertDialog.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            act = Activity as MainActivity;
            AlertDialog.Builder builder;
            // API 21 and newer get the dark alert overlay theme; older versions get the plain
            // dialog overlay.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                builder = new AlertDialog.Builder(Activity, Resource.Style.ThemeOverlay_AppCompat_Dark_AlertDialog);
            }
            else
            {
                builder = new AlertDialog.Builder(Activity, Resource.Style.ThemeOverlay_AppCompat_Dialog);
            }
            // The builder is only needed until Create; the using block releases it once the dialog
            // has been returned.
            using (builder)
            {
                    try
                    {
                        View root = Activity.LayoutInflater.Inflate(Resource.Layout.dlg_shuffle, null);
                        FLayout = root.FindViewById<ScrollView>(Resource.Id.FLayout);
                        FSeekTotalScore = root.FindViewById<SeekBar>(Resource.Id.FSeekTotalScore);
                        FSeekTotalScore.ProgressChanged += FSeekTotalScore_ProgressChanged;
                        FTexCurrenttTotalScore = root.FindViewById<TextView>(Resource.Id.FTexCurrenttTotalScore);
                        FTextTotalScore = root.FindViewById<TextView>(Resource.Id.FTextTotalScore);
                        FTextAllSongs = root.FindViewById<TextView>(Resource.Id.FTextAllSongs);
                        FBtnCustomShuffle = root.FindViewById<ImageButton>(Resource.Id.FBtnCustomShuffle);
                        FBtnCustomShuffle.Click += FBtnCustomShuffle_Click;
                        FBtnShuffleAll = root.FindViewById<ImageButton>(Resource.Id.FBtnShuffleAll);
                        FBtnShuffleAll.Click += FBtnShuffleAll_Click;
                        FBtnDummyShuffle = root.FindViewById<ImageButton>(Resource.Id.FBtnDummyShuffle);
                        FBtnCustomShuffle.Background = act.FButtonBKDrawrable;
                        FBtnShuffleAll.Background = act.FButtonBKDrawrable;
                        FBtnDummyShuffle.Background = act.FButtonBKDrawrable;

                        FSpinAllGenre = root.FindViewById<Spinner>(Resource.Id.FSpinAllGenre);
                        FSpinAllArtist = root.FindViewById<Spinner>(Resource.Id.FSpinAllArtist);
                        FSpinAllAlbum = root.FindViewById<Spinner>(Resource.Id.FSpinAllAlbum);
                        FSpinFavorGenre = root.FindViewById<Spinner>(Resource.Id.FSpinFavorGenre);
                        FSpinFavorArtist = root.FindViewById<Spinner>(Resource.Id.FSpinFavorArtist);
                        FSpinFavorAlbum = root.FindViewById<Spinner>(Resource.Id.FSpinFavorAlbum);
                        AllGenreSpinList = new List<CategorySelector>();
                        AllArtistSpinList = new List<CategorySelector>();
                        AllAlbumSpinList = new List<CategorySelector>();
                        GenreInAllDataList = new List<string>();
                        ArtistInAllDataList = new List<string>();
                        AlbumInAllDataList = new List<string>();
                        var allData = Global.Instance.FAllMusicIDList;
                        // Builds distinct genre, artist and album values from the whole library;
                        // each new value goes both into the filter list and into a new row, which
                        // starts ticked.
                        foreach (KeyValuePair<Int64, MusicData> keyPair in allData)
                        {
                            MusicData mData = keyPair.Value;
                            String genre = mData.Genre;
                            if (!GenreInAllDataList.Contains(genre))
                            {
                                GenreInAllDataList.Add(genre);
                                CategorySelector cS = new CategorySelector();
                                cS.title = genre;
                                AllGenreSpinList.Add(cS);
                            }

                            String Artist = mData.Artist;
                            if (!ArtistInAllDataList.Contains(Artist))
                            {
                                ArtistInAllDataList.Add(Artist);
                                CategorySelector cS = new CategorySelector();
                                cS.title = Artist;
                                AllArtistSpinList.Add(cS);
                            }

                            String Album = mData.Album;
                            if (!AlbumInAllDataList.Contains(Album))
                            {
                                AlbumInAllDataList.Add(Album);
                                CategorySelector cS = new CategorySelector();
                                cS.title = Album;
                                AllAlbumSpinList.Add(cS);
                            }
                        }

                        // Rows are sorted by title with string.Compare; the filter lists keep
                        // their first-seen order, since they are only searched with Contains.
                        AllGenreSpinList.Sort(delegate (CategorySelector a, CategorySelector b)
                        {
                            return (string.Compare(a.title, b.title));
                        });
                        AllArtistSpinList.Sort(delegate (CategorySelector a, CategorySelector b)
                        {
                            return (string.Compare(a.title, b.title));
                        });
                        AllAlbumSpinList.Sort(delegate (CategorySelector a, CategorySelector b)
                        {
                            return (string.Compare(a.title, b.title));
                        });

                        // Headers are inserted after sorting so they stay at index 0; they are not
                        // added to the filter lists, which the adapter also rebuilds from index 1.
                        CategorySelector Dummy = new CategorySelector();
                        Dummy.title = GetString(Resource.String.ml_Genre);
                        AllGenreSpinList.Insert(0, Dummy);
                        Dummy = new CategorySelector();
                        Dummy.title = GetString(Resource.String.ml_Artist);
                        AllArtistSpinList.Insert(0, Dummy);
                        Dummy = new CategorySelector();
                        Dummy.title = GetString(Resource.String.ml_Album);
                        AllAlbumSpinList.Insert(0, Dummy);

                        // Passing false tells these adapters to call UpdateDataForAllShuffle on
                        // changes.
                        FSpinAllGenre.Adapter = new CategorySelectAdapter(act, this, 0, AllGenreSpinList, GenreInAllDataList, false);
                        FSpinAllArtist.Adapter = new CategorySelectAdapter(act, this, 0, AllArtistSpinList, ArtistInAllDataList, false);
                        FSpinAllAlbum.Adapter = new CategorySelectAdapter(act, this, 0, AllAlbumSpinList, AlbumInAllDataList, false);

                        FavorGenreSpinList = new List<CategorySelector>();
                        FavorArtistSpinList = new List<CategorySelector>();
                        FavorAlbumSpinList = new List<CategorySelector>();
                        FavorDataList = Global.Instance.FLMZaFavorites.MakeFavorList(Common.SpecialPlaylist.FavoriteByEvaluation);

                        // Favourites whose ID is not in the library are dropped, so every later
                        // allData[m.ID] lookup finds its key.
                        FavorDataList.RemoveAll(delegate (FavorData m)
                        {
                            return !allData.ContainsKey(m.ID);
                        }
                        );

                        FavarDataCount = FavorDataList.Count;
                        GenreInFavorDataList = new List<string>();
                        ArtistInFavorDataList = new List<string>();
                        AlbumInFavorDataList = new List<string>();
                        FavorDataList.ForEach(delegate (FavorData m)
                        {
                            // Each category has its own try, so a failure reading one field still
                            // lets the other two categories be collected.
                            try
                            {
                                string genre = allData[m.ID].Genre;
                                {
                                    if (!GenreInFavorDataList.Contains(genre))
                                    {
                                        GenreInFavorDataList.Add(genre);
                                        CategorySelector cS = new CategorySelector();
                                        cS.title = genre;
                                        FavorGenreSpinList.Add(cS);
                                    }
                                }
                            }
                            catch { }
                            try
                            {
                                string Artist = allData[m.ID].Artist;
                                {
                                    if (!ArtistInFavorDataList.Contains(Artist))
                                    {
                                        ArtistInFavorDataList.Add(Artist);
                                        CategorySelector cS = new CategorySelector();
                                        cS.title = Artist;
                                        FavorArtistSpinList.Add(cS);
                                    }
                                }
                            }

                            catch { }
                            try
                            {
                                string Album = allData[m.ID].Album;
                                {
                                    if (!AlbumInFavorDataList.Contains(Album))
                                    {
                                        AlbumInFavorDataList.Add(Album);
                                        CategorySelector cS = new CategorySelector();
                                        cS.title = Album;
                                        FavorAlbumSpinList.Add(cS);
                                    }
                                }
                            }
                            catch { }
                        });

                        FavorGenreSpinList.Sort(delegate (CategorySelector a, CategorySelector b)
                        {
                            return (string.Compare(a.title, b.title));
                        });
                        FavorArtistSpinList.Sort(delegate (CategorySelector a, CategorySelector b)
                        {
                            return (string.Compare(a.title, b.title));
                        });
                        FavorAlbumSpinList.Sort(delegate (CategorySelector a, CategorySelector b)
                        {
                            return (string.Compare(a.title, b.title));
                        });

                        Dummy = new CategorySelector();
                        Dummy.title = GetString(Resource.String.ml_Genre);
                        FavorGenreSpinList.Insert(0, Dummy);
                        Dummy = new CategorySelector();
                        Dummy.title = GetString(Resource.String.ml_Artist);
                        FavorArtistSpinList.Insert(0, Dummy);
                        Dummy = new CategorySelector();
                        Dummy.title = GetString(Resource.String.ml_Album);
                        FavorAlbumSpinList.Insert(0, Dummy);

                        // These adapters use the default isFavor of true, so they call
                        // UpdateDataForFavorShuffle.
                        FSpinFavorGenre.Adapter = new CategorySelectAdapter(act, this, 0, FavorGenreSpinList, GenreInFavorDataList);
                        FSpinFavorArtist.Adapter = new CategorySelectAdapter(act, this, 0, FavorArtistSpinList, ArtistInFavorDataList);
                        FSpinFavorAlbum.Adapter = new CategorySelectAdapter(act, this, 0, FavorAlbumSpinList, AlbumInFavorDataList);

                        // Both updates need the filter lists and adapters built above; they fill
                        // the ID lists, SCList and the seek bar range.
                        UpdateDataForFavorShuffle();
                        UpdateDataForAllShuffle();

                        builder.SetView(FLayout);
                        dlg = builder.Create();

                         // The seek bar's track and thumb are tinted with the app's button colour.
                         Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSeekTotalScore.ProgressDrawable,
                         (int)Global.Instance.FLMZaColor.ColorButtonOn);
                         Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(FSeekTotalScore.Thumb,
                             (int)Global.Instance.FLMZaColor.ColorButtonOn);

                        dlg.RequestWindowFeature((int)WindowFeatures.NoTitle);
                        // Argb(224, …) gives the dialog an almost opaque dark background.
                        dlg.Window.SetBackgroundDrawable(new ColorDrawable(Color.Argb(224, 0, 0x01, 0x11)));
                        return dlg;
                    }
                    catch (Exception ex)
                    {
                        Common.Log(ex);
                        return dlg;
                    }
            }
            }

            /// <summary>
            /// Shows the score at the slider position and how many filtered favourites the custom
            /// shuffle would take. With SCList [(12,2),(8,3),(3,1)] and progress 1, the label shows
            /// 8 and the count is 2+3 = 5.
            /// </summary>
            private void FSeekTotalScore_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
            {
                try
                {
                    // With no score runs there is nothing to index, so both labels keep their
                    // current text.
                    if (SCList.Count == 0)
                    {
                        return;
                    }
                    int listCnt = 0;
                    int i = 0;
                    FTexCurrenttTotalScore.Text = GetString(Resource.String.ml_score_under).Replace("%1", SCList[e.Progress].score.ToString());

                    // Adds up the counts of entries 0 through the slider index; the do-while
                    // always counts entry 0.
                    do
                    {
                        listCnt += SCList[i].count;
                        i++;
                    }
                    while (i <= e.Progress);
                    FTextTotalScore.Text = GetString(Resource.String.ml_Selected).Replace("%1", listCnt.ToString() + "/" + FavarDataCount.ToString());
                }
                catch { }

            }

            /// <summary>
            /// Plays the library songs that pass the three category filters; an empty ID list
            /// passes an empty list to the activity.
            /// </summary>
            private void FBtnShuffleAll_Click(object sender, EventArgs e)
            {
                try
                {
                    var SelectedData = new List<MusicData>();
                    var allData = Global.Instance.FAllMusicIDList;
                    AllDataIDListWithSelectedCategory.ForEach(delegate (Int64 m)
                    {
                        SelectedData.Add(allData[m]);
                    });
                    act.playRandomFromShuffleDlg(SelectedData);
                }
                catch { }

            }

            /// <summary>
            /// Plays the filtered favourites whose product of score and user evaluation is at least
            /// the score at the slider position.
            /// </summary>
            private void FBtnCustomShuffle_Click(object sender, EventArgs e)
            {
                try
                {
                    // Shows a not-found toast instead of playing when no favourite passes the
                    // filters.
                    if (SCList.Count == 0)
                    {
                        Common.MakeToast(GetString(Resource.String.ml_msgNotFound), ToastLength.Short, true);
                        return;
                    }
                    var SelectedData = new List<MusicData>();
                    // Threshold is read from SCList at the slider index; with SCList
                    // [(12,2),(8,3),(3,1)] and progress 1, favourites scoring 8 or more qualify.
                    Int64 Score = SCList[FSeekTotalScore.Progress].score;
                    for (int i = 0; i < FavorDataList.Count; i++)
                    {
                        if (FavorDataIDListWithSelectedCategory.Contains(FavorDataList[i].ID))
                        {
                            {
                                if (FavorDataList[i].Score * FavorDataList[i].UserEval >= Score)
                                {
                                    // The library lookup is checked again because the library may
                                    // have changed since the dialog was built.
                                    if (Global.Instance.FAllMusicIDList.ContainsKey(FavorDataList[i].ID))
                                    {
                                        SelectedData.Add(Global.Instance.FAllMusicIDList[FavorDataList[i].ID]);
                                    }
                                }
                            }

                        }
                    }
                    act.playRandomFromShuffleDlg(SelectedData);
                }
                catch { }

            }

            /// <summary>
            /// Adjusts the dialog window after the base class has shown it.
            /// </summary>
            public override void OnStart()
            {
                base.OnStart();
                try
                {
                    var window = Dialog.Window;
                    var x = window.Attributes;
                    // DimBehind with an amount of 0 keeps the dim flag set but leaves the activity
                    // behind undimmed.
                    x.DimAmount = 0.0f;
                    x.Flags |= WindowManagerFlags.DimBehind;
                    window.Attributes = x;
                    // Copies the activity's system UI visibility flags so the status and
                    // navigation bars behave the same while the dialog is up.
                    window.DecorView.SystemUiVisibility = act.Window.DecorView.SystemUiVisibility;
                }
                catch { }
            }


            /// <summary>
            /// Collects the IDs of library songs whose genre, album and artist are all in the
            /// current filter lists, and shows the count out of the library size.
            /// </summary>
            public void UpdateDataForAllShuffle()
            {
                try
                {
                    var allData = Global.Instance.FAllMusicIDList;
                    AllDataIDListWithSelectedCategory.Clear();

                    foreach (KeyValuePair<Int64, MusicData> keyPair in allData)
                    {
                        if (GenreInAllDataList.Contains(keyPair.Value.Genre))
                        {
                            if (AlbumInAllDataList.Contains(keyPair.Value.Album))
                            {
                                if (ArtistInAllDataList.Contains(keyPair.Value.Artist))
                                {
                                    AllDataIDListWithSelectedCategory.Add(keyPair.Value.ID);
                                }
                            }
                        }
                    }
                    // Red text flags that no song matches; otherwise the normal grey is restored.
                    if (AllDataIDListWithSelectedCategory.Count == 0)
                    {
                        FTextAllSongs.SetTextColor(Color.Argb(255, 0xFF, 0x00, 0x00));
                    }
                    else
                    {
                        FTextAllSongs.SetTextColor(Color.Argb(255, 0xCC, 0xCC, 0xCC));
                    }
                    FTextAllSongs.Text = GetString(Resource.String.ml_Selected).Replace("%1", (AllDataIDListWithSelectedCategory.Count.ToString() + "/" + allData.Count.ToString()));

                }
                catch { }

            }

            /// <summary>
            /// Filters the favourites the same way, records the passing IDs, and groups the
            /// products of score and user evaluation into runs for the seek bar.
            /// </summary>
            public void UpdateDataForFavorShuffle()
            {
                try
                {
                    int lastScore = -1;
                    SCList.Clear();
                    ScoreCount item = null;
                    var allData = Global.Instance.FAllMusicIDList;
                    FavorDataIDListWithSelectedCategory.Clear();
                    for (int i = 0; i < FavorDataList.Count; i++)
                    {
                        FavorData fD = FavorDataList[i];
                        // Products are computed in int; ScoreCount.score stores them as Int64.
                        int s = fD.Score * fD.UserEval;
                        if (allData.ContainsKey(fD.ID))
                        {
                            MusicData mD = allData[fD.ID];
                            if (GenreInFavorDataList.Contains(mD.Genre))
                            {
                                if (AlbumInFavorDataList.Contains(mD.Album))
                                {
                                    if (ArtistInFavorDataList.Contains(mD.Artist))
                                    {
                                        FavorDataIDListWithSelectedCategory.Add(fD.ID);
                                        // Only a change from the previous passing favourite starts
                                        // a new run, so the products 12,12,8,8,8,3 give
                                        // [(12,2),(8,3),(3,1)]. A value that recurs after a
                                        // different one starts a separate run.
                                        if (lastScore != s)
                                        {
                                            item = new ScoreCount();
                                            item.score = s;
                                            item.count = 1;
                                            lastScore = s;
                                            SCList.Add(item);
                                        }
                                        else
                                        {
                                            item.count++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // With no matches the slider range collapses to 0, and the label shows zero
                    // selected in red.
                    if (SCList.Count == 0)
                    {
                        FSeekTotalScore.Max = 0;
                        FSeekTotalScore.Progress = 0;
                        FTextTotalScore.Text = GetString(Resource.String.ml_Selected).Replace("%1", "0/" + FavarDataCount.ToString());
                        FTextTotalScore.SetTextColor(Color.Argb(255, 0xFF, 0x00, 0x00));
                    }
                    else
                    {
                        // The slider spans one step per run and starts in the middle; with 3 runs
                        // Max is 2 and Progress is 1. When Progress changes value, the
                        // ProgressChanged handler updates the labels.
                        FSeekTotalScore.Max = SCList.Count - 1;
                        FSeekTotalScore.Progress = FSeekTotalScore.Max / 2;
                        // With a single run the slider sits at 0 and its value may not change, so
                        // the selected count is written directly here.
                        if (FSeekTotalScore.Max == 0)
                        {
                            FTextTotalScore.Text = GetString(Resource.String.ml_Selected).Replace("%1", SCList[0].count.ToString() + "/" + FavarDataCount.ToString());
                        }
                        FTextTotalScore.SetTextColor(Color.Argb(255, 0xCC, 0xCC, 0xCC));
                    }
                }
                catch { }

            }

            /// <summary>
            /// Detaches the handlers this dialog added, releases the adapters and disposes the
            /// views it holds.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    FBtnCustomShuffle.Click -= FBtnCustomShuffle_Click;
                    FBtnShuffleAll.Click -= FBtnShuffleAll_Click;

                    // Each adapter is cleared from its spinner before it is disposed, so the
                    // spinner no longer refers to a disposed adapter; the adapter's own Dispose
                    // detaches its row handlers.
                    if (FSpinFavorGenre.Adapter != null)
                    {
                        var adapter = FSpinFavorGenre.Adapter;
                        FSpinFavorGenre.Adapter = null;
                        adapter.Dispose();
                    }
                    if (FSpinFavorArtist.Adapter != null)
                    {
                        var adapter = FSpinFavorArtist.Adapter;
                        FSpinFavorArtist.Adapter = null;
                        adapter.Dispose();
                    }
                    if (FSpinFavorAlbum.Adapter != null)
                    {
                        var adapter = FSpinFavorAlbum.Adapter;
                        FSpinFavorAlbum.Adapter = null;
                        adapter.Dispose();
                    }
                    if (FSpinAllGenre.Adapter != null)
                    {
                        var adapter = FSpinAllGenre.Adapter;
                        FSpinAllGenre.Adapter = null;
                        adapter.Dispose();
                    }
                    if (FSpinAllArtist.Adapter != null)
                    {
                        var adapter = FSpinAllArtist.Adapter;
                        FSpinAllArtist.Adapter = null;
                        adapter.Dispose();
                    }
                    if (FSpinAllAlbum.Adapter != null)
                    {
                        var adapter = FSpinAllAlbum.Adapter;
                        FSpinAllAlbum.Adapter = null;
                        adapter.Dispose();
                    }

                    FBtnDummyShuffle.Dispose();
                    FBtnDummyShuffle = null;
                    FBtnCustomShuffle.Dispose();
                    FBtnCustomShuffle = null;
                    FBtnShuffleAll.Dispose();
                    FBtnShuffleAll = null;

                    FSpinFavorGenre.Dispose();
                    FSpinFavorGenre = null;
                    FSpinFavorArtist.Dispose();
                    FSpinFavorArtist = null;
                    FSpinFavorAlbum.Dispose();
                    FSpinFavorAlbum = null;

                    FTexCurrenttTotalScore.Dispose();
                    FTexCurrenttTotalScore = null;
                    FTextTotalScore.Dispose();
                    FTextTotalScore = null;
                    FTextAllSongs.Dispose();
                    FTextAllSongs = null;
                    FSeekTotalScore.ProgressChanged -= FSeekTotalScore_ProgressChanged;
                    FSeekTotalScore.Dispose();
                    FSeekTotalScore = null;
                }
                base.Dispose(disposing);
            }
        }
    }
