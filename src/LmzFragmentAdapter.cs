/*
 * Supplies the pages of a view pager: one FragmentMusicList for each entry in a list of page
 * types, plus a tab title per page. Each fragment receives its page type and the main font size
 * through its arguments bundle. Titles are taken from string resources chosen by page type.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Support.V4.App;

namespace LMZa
{
    public class LmzFragmentAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// Page-type values in tab order; its length is the page count and its indexes are the page
        /// positions.
        /// </summary>
        private List<int> FPages;
        private Context context;
        private int FFontSize;
        public LmzFragmentAdapter(FragmentManager fm, List<int> APages, Context AContext, int AFontSize) : base(fm)
        {
            FPages = APages;
            context = AContext;
            FFontSize = AFontSize;
        }

        public override int Count { get => FPages.Count; }

        /// <summary>
        /// Builds a new fragment for the position, so the position must be below Count.
        /// </summary>
        public override Fragment GetItem(int position)
        {
            using (Bundle bundle = new Bundle())
            {
                FragmentMusicList frag = new FragmentMusicList();
                // The keys "Type" and "MainFontSize" are what the fragment's arguments are read
                // by.
                bundle.PutInt("Type", FPages[position]);
                bundle.PutInt("MainFontSize", FFontSize);
                frag.Arguments = bundle;
                return frag;
            }
        }
        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // Chooses the title resource by page-type constant; for example, a DIRECTORY page gets
            // the tab_recent string.
            switch (FPages[position])
            {
                case Global.PageType.ARTIST_CATEGORY:
                    return new Java.Lang.String(context.Resources.GetString(Resource.String.tab_storage));
                case Global.PageType.ALBUM_CATEGORY:
                    return new Java.Lang.String(context.Resources.GetString(Resource.String.tab_sdcard));
                case Global.PageType.DIRECTORY:
                    return new Java.Lang.String(context.Resources.GetString(Resource.String.tab_recent));
                case Global.PageType.GENRE_CATEGORY:
                    return new Java.Lang.String(context.Resources.GetString(Resource.String.tab_artist));
                case Global.PageType.PLAY:
                    return new Java.Lang.String(context.Resources.GetString(Resource.String.tab_playlist));
            }
            // Any page type without a case above gets a null title.
            return null;
        }
    }
}
