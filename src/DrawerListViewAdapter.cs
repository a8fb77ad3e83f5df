/*
 * Adapter that turns a list of MusicData into ListView rows of two kinds. Track rows show
 * secondary lines that depend on which playlist is shown; playlist rows show track count and total
 * length. Setting CurrentPlayList also resets each item's Flag and records the selected playlist's
 * ID, which GetView reads together with the shared favourites data and the app colours whenever a
 * row is drawn. SelectMode toggles the checkbox column, SelectedItem picks the highlighted track
 * and DragPosition hides the row being dragged. Rows are reused through a holder kept in each
 * view's Tag, and every inflated view and holder is remembered so Dispose can release them.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace LMZa
{
    /// <summary>
    /// ListView のリスト表示アダプタ
    /// </summary>
    public class DrawerListViewAdapter : BaseAdapter<MusicData>
    {
        /// <summary>
        /// LayoutInflater
        /// </summary>
        LayoutInflater inflater;

        /// <summary>
        /// MusicData List
        /// </summary>
        private List<MusicData> items;

        /// <summary>
        /// 選択曲
        /// </summary>
        private MusicData selectedItem;

        /// <summary>
        /// リスト表示のフォントサイズ
        /// </summary>
        private int TitleFontSize;

        /// <summary>
        /// 選択モード
        /// </summary>
        private bool seleceMode;

        /// <summary>
        /// チェックボックス選択図
        /// </summary>
        private Drawable iconCheckbox;

        /// <summary>
        /// チェックボックス非選択図
        /// </summary>
        private Drawable iconCheckboxUnchecked;

        /// <summary>
        /// アプリ共通
        /// </summary>
        private Global LMZaGlobal;

        /// <summary>
        /// お気に入り
        /// </summary>
        private Favorites LMZaFavorites;

        /// <summary>
        /// 再生回数の単位表示テキスト
        /// </summary>
        private string PlaytimesUnit;

        /// <summary>
        /// お気に入り度の単位表示テキスト
        /// </summary>
        private string FavorUnit;

        /// <summary>
        /// EvalLevel 表示テキスト
        /// </summary>
        private string EvalLevel;

        /// <summary>
        /// Score 表示テキスト
        /// </summary>
        private string Score;

        /// <summary>
        /// プレイリストのID管理、-1通常、-2最近追加された曲、-3お気に入り曲、-4お気に入りー再生回数、-5お気に入りーお気に入り度
        /// </summary>
        private int PlaylistID;

        /// <summary>
        /// No. を取得する
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetNumber(int pos, long id)
        {
            // Builds the number label, so position 4 gives "5.". For the two favourite-ranking
            // playlists it adds a second line with the ranking value when the track has favourite
            // data. UserEval 3 and Score 4 give "5.\n12:" under FavoriteByEvaluation, and
            // Playtimes 12 gives "5.\n12:" under FavoriteByPlaytimes. Any other playlist, or a
            // track without data, gets only "5.".
            string Result = (pos + 1).ToString() + ".";

            //お気に入り表示
            switch (PlaylistID)
            {
                case Common.SpecialPlaylist.FavoriteByEvaluation:
                case Common.SpecialPlaylist.FavoriteByPlaytimes:
                    //通常モードの場合
                    FavorData data;
                    // Looks up favourite data by the id argument; a missing entry falls back to
                    // the plain number.
                    if (!LMZaFavorites.Data.TryGetValue(id, out data))
                    {
                        return Result;
                    }
                    else
                    {
                        if (PlaylistID == Common.SpecialPlaylist.FavoriteByEvaluation)
                        {
                            //お気に入り度の場合
                            return Result + "\n" + (data.UserEval * data.Score).ToString() + ":";
                        } else
                        {
                            //再生回数の場合
                            return Result + "\n" + data.Playtimes.ToString() + ":";
                        }
                    }
                default: return Result;
            }
        }

        /// <summary>
        /// ViewHolder
        /// </summary>
        private int dragPosition = -1;
        /// <summary>
        /// Holds every holder and view created in GetView until Dispose. Recycled rows are not
        /// added again, so these lists grow only with the number of inflated rows.
        /// </summary>
        private List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
        private List<View> ViewList = new List<View>();

        /// <summary>
        /// Caches the localized unit labels once; the first three end with a space and Score does
        /// not. It takes the favourites store from Global and loads both checkbox drawables with
        /// the call available on the running API level: Resources.GetDrawable below 21,
        /// Context.GetDrawable from 21 on. PlaylistID is not set here, so it stays 0 until
        /// CurrentPlayList is assigned.
        /// </summary>
        public DrawerListViewAdapter(List<MusicData> AList, Global LMZaGlobal) : base()
        {
            items = AList;
            this.LMZaGlobal = LMZaGlobal;
            TitleFontSize = LMZaGlobal.FListviewTextMainFontSize;

            PlaytimesUnit = (Application.Context.GetString(Resource.String.favorite_playtimes) + " ");
            FavorUnit = (Application.Context.GetString(Resource.String.favorite_favorite) + " ");
            EvalLevel = (Application.Context.GetString(Resource.String.favorite_evalLevel) + " ");
            Score = (Application.Context.GetString(Resource.String.favorite_score));

            LMZaFavorites = LMZaGlobal.FLMZaFavorites;

            inflater = (Android.Views.LayoutInflater)Android.App.Application.Context.GetSystemService(Android.Content.Context.LayoutInflaterService);

            if ((int)Build.VERSION.SdkInt < 21)
            {
                iconCheckbox = Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.iconCheckbox);
                iconCheckboxUnchecked = Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.iconCheckboxUnchecked);
            }
            else
            {
                iconCheckbox = Android.App.Application.Context.GetDrawable(Resource.Drawable.iconCheckbox);
                iconCheckboxUnchecked = Android.App.Application.Context.GetDrawable(Resource.Drawable.iconCheckboxUnchecked);
            }

            // Mutate gives these drawables their own state, so the colour filters applied in
            // GetView do not change other drawables loaded from the same resources.
            iconCheckbox.Mutate();
            iconCheckboxUnchecked.Mutate();
        }

        /// <summary>
        /// DragPosition を設定する
        /// </summary>
        public int DragPosition { set { dragPosition = value; } }

        /// <summary>
        /// 選択曲番号を設定する
        /// </summary>
        public MusicData SelectedItem { set { selectedItem = value; } }

        /// <summary>
        /// 選択モードの取得/設定
        /// </summary>
        public bool SelectMode { get { return seleceMode; } set { seleceMode = value; } }

        /// <summary>
        /// プレイリストを取得/設定する
        /// </summary>
        public List<MusicData> CurrentPlayList
        {
            get
            {
                return items;
            }
            // Assigning a list clears Flag on every non-null item and takes PlaylistID from the
            // playlist selection, using Current when nothing is selected. Assigning null returns
            // early and leaves PlaylistID at its previous value.
            set
            {
                items = value;

                if (items == null) { return; }

                foreach (MusicData m in items)
                {
                    if(m != null)
                    {
                        m.Flag = false;
                    }
                }

                if(LMZaGlobal.FPlaylist.Selection == null)
                {
                    PlaylistID = Common.SpecialPlaylist.Current;
                } else
                {
                    // This ID decides which texts GetView shows on track rows.
                    PlaylistID = LMZaGlobal.FPlaylist.Selection.ID;
                }

            }
        }

        /// <summary>
        /// フォントサイズを設定する
        /// </summary>
        public int MainFontSize
        {
            set { TitleFontSize = value; }
        }

        public override MusicData this[int position]
        {
            get
            {
                // A null list reads as empty: the indexer returns null and Count returns 0.
                if (items == null)
                {
                    return null;
                }
                else
                {
                    return items[position];
                }
            }
        }

        public override int Count
        {
            get
            {
                if (items == null)
                {
                    return 0;
                }
                else
                {
                    return items.Count;
                }
            }
        }

        public override long GetItemId(int position)
        {
            // The row position doubles as the item ID.
            return position;
        }

        /// <summary>
        /// Releases each remembered holder's views and the holder itself, then the shared checkbox
        /// drawables and every inflated row view, before the base class disposes the adapter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (MyViewHolder holder in ViewHolderList)
                {
                    holder.textNo?.Dispose();
                    holder.textNo = null;

                    holder.textMain?.Dispose();
                    holder.textMain = null;

                    holder.textSub1?.Dispose();
                    holder.textSub1 = null;

                    holder.textSub2?.Dispose();
                    holder.textSub2 = null;

                    holder.textSub3?.Dispose();
                    holder.textSub3 = null;

                    holder.listIcon?.Dispose();
                    holder.listIcon = null;

                    holder.check?.Dispose();
                    holder.check = null;

                    holder.Dispose();
                }
                iconCheckbox?.Dispose();
                iconCheckbox = null;

                iconCheckboxUnchecked?.Dispose();
                iconCheckboxUnchecked = null;

                ViewHolderList?.Clear();

                ViewList?.ForEach(m => { m?.Dispose(); m = null; });
                ViewList?.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds or refreshes one row. A new row is inflated without a parent, and its child views
        /// are looked up once into a MyViewHolder stored in Tag; a recycled row gets its holder
        /// back from Tag. Every visible property is then set again, because a recycled row still
        /// carries the values of the item it showed last.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            MusicData item = items[position];
            View view = convertView;

            MyViewHolder holder;
            if (view == null)
            {
                view = inflater.Inflate(Resource.Layout.ListItems, null);
                holder = new MyViewHolder();      //カスタムクラスをインスタンス化

                holder.textNo = view.FindViewById<TextView>(Resource.Id.text_no);
                holder.textMain = view.FindViewById<TextView>(Resource.Id.text_main);
                holder.textSub1 = view.FindViewById<TextView>(Resource.Id.text_sub1);
                holder.textSub2 = view.FindViewById<TextView>(Resource.Id.text_sub2);
                holder.textSub3 = view.FindViewById<TextView>(Resource.Id.text_sub3);
                holder.listIcon = view.FindViewById<ImageView>(Resource.Id.list_icon);
                holder.check = view.FindViewById<ImageView>(Resource.Id.check);

                view.Tag = holder;

                ViewHolderList.Add(holder);
                ViewList.Add(view);
            }
            else
            {
                holder = view.Tag as MyViewHolder;
            }

            //アイコンとチェックボックスの表示OFF/ON
            if (seleceMode) { holder.check.Visibility = ViewStates.Visible; } else { holder.check.Visibility = ViewStates.Gone; }
            // The list icon is always hidden and the number always shown.
            holder.listIcon.Visibility = ViewStates.Gone;
            holder.textNo.Visibility = ViewStates.Visible;

            //タイトル色
            Color ColorMain = LMZaColor.AdjustColor(LMZaGlobal.FLMZaColor.ColorTitle);

            Color ColorSub1;
            Color DividerColor;
            // Colour priority runs in three steps. An item with Flag set uses the title colour and
            // the checked box. Otherwise the item that is the same object as selectedItem uses the
            // focused title colour. Everything else uses the title colour with an empty box. A
            // flagged item that is also selectedItem therefore shows as checked.
            if (item.Flag)
            {
                //選択されているものは強調表示
                holder.textMain.SetTextColor((ColorMain));
                holder.textNo.SetTextColor((ColorMain));
                // iconCheckbox and iconCheckboxUnchecked are single instances set on every row, so
                // the filter set here applies wherever that drawable is shown.
                iconCheckbox.SetColorFilter(ColorMain, PorterDuff.Mode.SrcIn);
                holder.check.SetImageDrawable(iconCheckbox);
            }
            else if (item == selectedItem)
            {
                //再生中のものは強調表示

                ColorMain = LMZaColor.AdjustColor(LMZaGlobal.FLMZaColor.ColorTitleFocused);
                holder.textMain.SetTextColor((ColorMain));
                holder.textNo.SetTextColor((ColorMain));
                iconCheckboxUnchecked.SetColorFilter(ColorMain, PorterDuff.Mode.SrcIn);
                holder.check.SetImageDrawable(iconCheckboxUnchecked);
            }
            else
            {
                //通常表示
                holder.textMain.SetTextColor((ColorMain));
                holder.textNo.SetTextColor((ColorMain));
                iconCheckboxUnchecked.SetColorFilter(ColorMain, PorterDuff.Mode.SrcIn);
                holder.check.SetImageDrawable(iconCheckboxUnchecked);
            }

            //属性色
            ColorSub1 = LMZaColor.AdjustColor((LMZaGlobal.FLMZaColor.ColorAttribute));
            // All three attribute lines share one colour.
            holder.textSub1.SetTextColor(ColorSub1);
            holder.textSub2.SetTextColor(ColorSub1);
            holder.textSub3.SetTextColor(ColorSub1);
            DividerColor = LMZaColor.AdjustColor(LMZaGlobal.FLMZaColor.ColorSelectorDivider);

            //リストの項目
            holder.textMain.Text = item.Title;

            FavorData f;

            // Track rows use the title font size, a 30-pixel left padding and a position number.
            // Playlist rows use a fixed 18 sp title, a 15-pixel padding and no number. Any other
            // data type keeps the size, padding and texts the view already had.
            switch (item.DataType)
            {
                case MusicDataType.File:
                    //タイトルのフォントサイズと位置調整
                    holder.textNo.SetTextSize(ComplexUnitType.Sp, TitleFontSize);
                    holder.textMain.SetTextSize(ComplexUnitType.Sp, TitleFontSize);

                    view.SetPadding(30, 0, 0, 0);

                    //順番と属性
                    holder.textNo.Text = (position + 1).ToString() + ".";

                    switch(PlaylistID)
                    {
                        case Common.SpecialPlaylist.FavoriteByEvaluation:
                            //お気に入りモード

                            if(!LMZaFavorites.Data.TryGetValue(item.ID, out f))
                            {
                                holder.textSub1.Text = "";
                            } else
                            {
                                // The favour value is UserEval times Score, so 3 × 4 gives "12"
                                // followed by FavorUnit.
                                holder.textSub1.Text = (f.UserEval * f.Score).ToString() + FavorUnit;
                            }

                            // TryGetValue leaves f null when the track has no favourite entry, so
                            // both lines are blank in that case.
                            holder.textSub2.Text = (f == null) ? "" : (EvalLevel + "=" + f.UserEval.ToString());
                            holder.textSub3.Text = (f == null) ? "" : (Score + "=" + f.Score.ToString());

                            break;
                        case Common.SpecialPlaylist.FavoriteByPlaytimes:

                            if (!LMZaFavorites.Data.TryGetValue(item.ID, out f))
                            {
                                holder.textSub1.Text = "";
                            }
                            else
                            {
                                // Shows the play count with its unit, for example 12 followed by
                                // PlaytimesUnit; the other two lines are cleared.
                                holder.textSub1.Text = f.Playtimes.ToString() + PlaytimesUnit;
                            }

                            holder.textSub2.Text = "";
                            holder.textSub3.Text = "";

                            break;

                        case Common.SpecialPlaylist.FavoriteLatestPlayback:

                            if (!LMZaFavorites.Data.TryGetValue(item.ID, out f))
                            {
                                holder.textSub1.Text = "";
                            }
                            else
                            {
                                DateTime datetime;
                                try
                                {
                                    // LastDateTime is taken as a tick count. A value outside
                                    // DateTime's range throws, and the current time is shown
                                    // instead.
                                    datetime = new DateTime(f.LastDateTime);
                                }
                                catch
                                {
                                    datetime = DateTime.Now;
                                }

                                holder.textSub1.Text = datetime.ToString("yyyy/MM/dd HH:mm:ss");
                            }

                            holder.textSub2.Text = "";
                            holder.textSub3.Text = "";
                            break;


                        // Any other playlist ID, including Current, RecentAdded and ordinary user
                        // playlists, shows duration formatted from milliseconds, then artist and
                        // album.
                        default:
                            //通常モード

                            holder.textSub1.Text = Common.getTimeFromMSec(item.Duration);
                            holder.textSub2.Text = item.Artist;
                            holder.textSub3.Text = item.Album;
                            break;
                    }

                    break;
                case MusicDataType.Playlist:
                    //プレイリスト一覧

                    holder.textMain.SetTextSize(ComplexUnitType.Sp, 18f);

                    view.SetPadding(15, 0, 0, 0);
                    holder.textNo.Text = "";
                    // For playlist rows, Track holds the track count and Duration is formatted as
                    // seconds.
                    holder.textSub1.Text = item.Track.ToString() + Application.Context.GetString(Resource.String.item_tracks);
                    holder.textSub2.Text = Common.getTimeFromSec(item.Duration);
                    holder.textSub3.Text = "";
                    break;
                default:
                    break;
            }

            //ドラッグ処理
            if (position == dragPosition)
            {
                // The dragged row is made Invisible so it keeps its space in the list.
                // dragPosition starts at -1, which matches no row.
                view.Visibility = ViewStates.Invisible;
            }
            else
            {
                view.Visibility = ViewStates.Visible;
            }

            return view;
        }

        /// <summary>
        /// プローペティ保持クラス
        /// </summary>
        class MyViewHolder : Java.Lang.Object
        {
            /// <summary>
            /// The holder derives from Java.Lang.Object because View.Tag takes a Java object.
            /// </summary>
            public TextView textNo;
            public TextView textMain;
            public TextView textSub1;
            public TextView textSub2;
            public TextView textSub3;
            public ImageView listIcon;
            public ImageView check;
        }


    }
}
