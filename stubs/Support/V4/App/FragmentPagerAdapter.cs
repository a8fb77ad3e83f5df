// Stand-in for Android.Support.V4.App.FragmentPagerAdapter: the pages of a ViewPager as fragments (GetItem);
// Count and the page titles are PagerAdapter's (the views part's).
using System;

namespace Android.Support.V4.App
{
	public abstract partial class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		readonly FragmentManager manager;

		public FragmentPagerAdapter(FragmentManager fm)
		{
			manager = fm;
		}

		public abstract Fragment GetItem(int position);

		// The page at a position: made by GetItem once, then kept in the FragmentManager under its tag.
		internal Fragment Page(int containerViewId, int position)
		{
			string tag = "android:switcher:" + containerViewId + ":" + position;
			Fragment f = manager.FindFragmentByTag(tag);
			if (f == null)
			{
				f = GetItem(position);
				manager.BeginTransaction().Add(containerViewId, f, tag).CommitNow();
			}
			return f;
		}
	}
}
