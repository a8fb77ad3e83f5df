// Stand-in for Android.Support.V4.View (support library): ViewPager and PagerAdapter. Setting the adapter
// instantiates every page (StartUpdate, InstantiateItem, FinishUpdate) and makes the current one primary;
// changing CurrentItem tells the page-change listeners (OnPageSelected, then OnPageScrolled).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
	public partial class ViewPager : ViewGroup
	{
		readonly List<IOnPageChangeListener> FListeners = new List<IOnPageChangeListener>();
		readonly List<Java.Lang.Object> FPages = new List<Java.Lang.Object>();
		PagerAdapter FAdapter;
		int FCurrent;

		public ViewPager(Context context) : base(context) { }
		public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<PageSelectedEventArgs> PageSelected;

		public PagerAdapter Adapter
		{
			get => FAdapter;
			set
			{
				if (FAdapter != null)
				{
					FAdapter.Changed -= Populate;
					FAdapter.StartUpdate(this);
					for (int i = 0; i < FPages.Count; i++) FAdapter.DestroyItem(this, i, FPages[i]);
					FAdapter.FinishUpdate(this);
				}
				FPages.Clear();
				FAdapter = value;
				FCurrent = 0;
				if (FAdapter != null)
				{
					FAdapter.Changed += Populate;
					Populate();
				}
			}
		}

		void Populate()
		{
			if (FAdapter == null) return;
			int count = FAdapter.Count;
			FAdapter.StartUpdate(this);
			while (FPages.Count > count)
			{
				FAdapter.DestroyItem(this, FPages.Count - 1, FPages[FPages.Count - 1]);
				FPages.RemoveAt(FPages.Count - 1);
			}
			// In this stub every page is instantiated at once, unlike the support library's
			// ViewPager, which keeps only the current page and its neighbours within the offscreen
			// page limit.
			for (int i = FPages.Count; i < count; i++) FPages.Add(FAdapter.InstantiateItem(this, i));
			if (FCurrent >= count) FCurrent = Math.Max(0, count - 1);
			if (count > 0) FAdapter.SetPrimaryItem(this, FCurrent, FPages[FCurrent]);
			FAdapter.FinishUpdate(this);
		}

		public int CurrentItem
		{
			get => FCurrent;
			set => SetCurrentItem(value, true);
		}

		/// <summary>
		/// In this stub smoothScroll is ignored and the move is immediate, unlike the support
		/// library, which animates the change when it is true.
		/// </summary>
		public void SetCurrentItem(int item, bool smoothScroll)
		{
			int count = FAdapter?.Count ?? 0;
			if (count == 0) return;
			item = Math.Clamp(item, 0, count - 1);
			if (item == FCurrent) return;
			FCurrent = item;
			FAdapter.StartUpdate(this);
			FAdapter.SetPrimaryItem(this, item, FPages[item]);
			FAdapter.FinishUpdate(this);
			foreach (var l in FListeners.ToArray()) l.OnPageSelected(item);
			PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
			foreach (var l in FListeners.ToArray()) l.OnPageScrolled(item, 0f, 0);
		}

		public void AddOnPageChangeListener(IOnPageChangeListener listener) { FListeners.Add(listener); }
		public void ClearOnPageChangeListeners() { FListeners.Clear(); }

		public partial interface IOnPageChangeListener : Android.Runtime.IJavaObject
		{
			void OnPageScrollStateChanged(int state);
			void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
			void OnPageSelected(int position);
		}

		public partial class PageSelectedEventArgs : EventArgs
		{
			public PageSelectedEventArgs(int position) { Position = position; }
			public int Position { get; }
		}
	}

	public abstract partial class PagerAdapter : Java.Lang.Object
	{
		internal event Action Changed;

		protected PagerAdapter() { }

		/// <summary>
		/// Count and IsViewFromObject are abstract in the support library, while this stub gives 0
		/// and a reference comparison.
		/// </summary>
		public virtual int Count => 0;
		public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
		/// <summary>
		/// In this stub an adapter that does not override InstantiateItem or DestroyItem gets null
		/// or nothing, unlike the support library, where these throws.
		/// </summary>
		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;
		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual bool IsViewFromObject(global::Android.Views.View view, Java.Lang.Object @object) => view == @object;
		public virtual void StartUpdate(ViewGroup container) { }
		public virtual void FinishUpdate(ViewGroup container) { }
		public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
	}
}
