// Stand-in for Android.Support.V4.App.FragmentPagerAdapter: the pages of a ViewPager as fragments. A page is
// made by GetItem once and kept in the FragmentManager under its tag; its view goes into the pager. Count and
// the page titles are PagerAdapter's.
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

		public override Java.Lang.Object InstantiateItem(Android.Views.ViewGroup container, int position)
		{
			string tag = "android:switcher:" + container.Id + ":" + position;
			Fragment f = manager.FindFragmentByTag(tag);
			if (f == null)
			{
				f = GetItem(position);
				f.container = container;
				manager.BeginTransaction().Add(container.Id, f, tag).CommitNow();
			}
			return f;
		}

		public override void DestroyItem(Android.Views.ViewGroup container, int position, Java.Lang.Object @object)
		{
			manager.BeginTransaction().Remove((Fragment)@object).CommitNow();
		}

		public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object)
		{
			return ((Fragment)@object).View == view;
		}
	}
}
