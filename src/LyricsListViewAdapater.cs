/*
 * List adapter for lyric lines. It draws the line at CurrentPosition in the focused title color
 * and the others in the plain title color, at FontSize in sp. Setting CurrentPosition triggers a
 * redraw, while FontSize takes effect on the next one. Rows are reused through a holder in each
 * view's Tag, and every holder created is kept so Dispose can release its TextView wrapper.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LMZa
{
    public class LyricsListViewAdapater : BaseAdapter<LyricData>
    {
        private LayoutInflater inflater;
        private List<LyricData> items;

        private List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
        private class MyViewHolder : Java.Lang.Object
        {
            public TextView textLyric;
        }



        private Global global;
        private int fontsize;
        private int curPos;
        public LyricsListViewAdapater(Global App, List<LyricData> AList, int AFontSize)
        {
            fontsize = AFontSize;
            items = AList;
            global = App;
            inflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);

        }

        public List<LyricData> Lyrics
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Returns null when there is no list; a position past the end still throws.
        /// </summary>
        public override LyricData this[int position]
        {
            get
            {
                if (items == null)
                {
                    return null;
                }
                return items[position];
            }
        }

        /// <summary>
        /// Assigning notifies the list view, so the highlight moves at once.
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                return curPos;
            }
            set
            {
                curPos = value;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// A null list counts as empty.
        /// </summary>
        public override int Count
        {
            get
            {
                if (items == null)
                {
                    return 0;
                }
                return items.Count;
            }
        }

        public int FontSize
        {
            get
            {
                return fontsize;
            }
            // Sets no notification; the new size shows as rows are next drawn.
            set
            {
                fontsize = value;
            }

        }


        /// <summary>
        /// The row position doubles as the ID.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var holder in ViewHolderList)
                {
                    holder.textLyric?.Dispose();
                    holder.textLyric = null;
                    holder.Dispose();
                }
                ViewHolderList?.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns null when there is no list. A position past the end is treated as 0, so the
        /// first line is drawn instead.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (items == null)
            {
                return null;
            }
            if(position>= items.Count) { position = 0; }

            LyricData LyricPos = items[position];

            View Row = convertView;

            MyViewHolder Holder;

            if (Row == null)
            {
                Row = inflater.Inflate(Resource.Layout.lyrics_list_row, null);

				Holder = new MyViewHolder();
                Holder.textLyric = Row.FindViewById<TextView>(Resource.Id.textLyric);
                Row.Tag = Holder;
                // Only newly inflated rows add a holder.
                ViewHolderList.Add(Holder);


            } else
            {
                Holder = Row.Tag as MyViewHolder;
            }

            // The color is set on every call because a reused row keeps the color it last had.
            if (position == curPos)
            {
                Holder.textLyric.SetTextColor(LMZaColor.AdjustColor(global.FLMZaColor.ColorTitleFocused));
            } else
            {
                Holder.textLyric.SetTextColor(LMZaColor.AdjustColor(global.FLMZaColor.ColorTitle));
            }

            Holder.textLyric.SetTextSize(ComplexUnitType.Sp, FontSize);

            Holder.textLyric.Text = items[position].Lyric;

            return Row;
        }
    }
}
