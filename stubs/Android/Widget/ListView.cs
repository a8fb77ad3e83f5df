// Stand-in for Mono.Android's Android.Widget AbsListView, ListView, GridView, Spinner and their enums. A list
// lays out one row per adapter position (GetView, the old row passed back as convertView) whenever its adapter
// is set or notified, from its first visible position (SetSelection scrolls it there) down to its height
// (every row while it has none), so ChildCount/GetChildAt give the rows and a row's Parent is the list. Rows
// stand one under another (their height, or 48dp), so PointToPosition finds the row at a point. Choice modes keep the
// checked positions; a Spinner reports its selection to ItemSelected.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum ChoiceMode
	{
		None = 0,
		Single = 1,
		Multiple = 2,
		MultipleModal = 3,
	}

	public enum ScrollState
	{
		Idle = 0,
		TouchScroll = 1,
		Fling = 2,
	}

	public abstract partial class AbsListView : AdapterView<IListAdapter>
	{
		internal const int DefaultRowHeight = 144;

		readonly HashSet<int> FChecked = new HashSet<int>();
		IOnScrollListener FScrollListener;
		int FFirst;

		protected AbsListView(Context context) : base(context) { }
		protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

		public virtual ChoiceMode ChoiceMode { get; set; }
		public Drawable Selector { get; set; }
		public bool FastScrollEnabled { get; set; }
		public bool SmoothScrollbarEnabled { get; set; } = true;
		public bool ScrollingCacheEnabled { get; set; }
		public bool TextFilterEnabled { get; set; }
		public virtual ScrollState ScrollState { get; private set; }

		public event EventHandler<ScrollEventArgs> Scroll;
		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		public void SetSelector(int resID) { }

		public int CheckedItemPosition
		{
			get
			{
				if (ChoiceMode != ChoiceMode.Single) return InvalidPosition;
				foreach (var p in FChecked) return p;
				return InvalidPosition;
			}
		}

		public bool IsItemChecked(int position) => FChecked.Contains(position);

		public void SetItemChecked(int position, bool value)
		{
			if (ChoiceMode == ChoiceMode.None) return;
			if (value && ChoiceMode == ChoiceMode.Single) FChecked.Clear();
			if (value) FChecked.Add(position);
			else FChecked.Remove(position);
		}

		public override bool PerformItemClick(View view, int position, long id)
		{
			if (ChoiceMode == ChoiceMode.Single) SetItemChecked(position, true);
			else if (ChoiceMode == ChoiceMode.Multiple || ChoiceMode == ChoiceMode.MultipleModal) SetItemChecked(position, !IsItemChecked(position));
			return base.PerformItemClick(view, position, id) || ChoiceMode != ChoiceMode.None;
		}

		public override int FirstVisiblePosition => FFirst;

		internal override void OnAdapterChanged()
		{
			FChecked.Clear();
			FFirst = 0;
			RemoveAllViews();
			LayoutRows();
		}

		internal override void OnDataSetChanged() { LayoutRows(); }

		public void InvalidateViews() { LayoutRows(); }

		// A new size lays the rows out again (their width is the list's).
		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			if (changed) LayoutRows();
		}

		// One row per position from the first visible one, reusing the rows that stood there before.
		void LayoutRows()
		{
			var adapter = RawAdapter;
			int count = adapter?.Count ?? 0;
			var old = new List<View>();
			for (int i = 0; i < ChildCount; i++) old.Add(GetChildAt(i));
			RemoveAllViews();
			FFirst = Math.Max(0, Math.Min(FFirst, count - 1));
			int top = 0;
			for (int position = FFirst; position < count && (Height <= 0 || top < Height); position++)
			{
				var convert = position - FFirst < old.Count ? old[position - FFirst] : null;
				var row = adapter.GetView(position, convert, this);
				if (row == null) continue;
				if (row.Parent is ViewGroup g) g.RemoveView(row);
				AddView(row, row.LayoutParameters ?? GenerateDefaultLayoutParams());
				int h = row.LayoutParameters.Height > 0 ? row.LayoutParameters.Height : DefaultRowHeight;
				row.Layout(0, top, Math.Max(Width, 0), top + h);
				top += h;
			}
			FScrollListener?.OnScroll(this, FirstVisiblePosition, ChildCount, count);
			Scroll?.Invoke(this, new ScrollEventArgs(this, FirstVisiblePosition, ChildCount, count));
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
			=> new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

		// The position of the row under (x, y) of this list, or InvalidPosition.
		public int PointToPosition(int x, int y)
		{
			if (Width > 0 && (x < 0 || x >= Width)) return InvalidPosition;
			for (int i = 0; i < ChildCount; i++)
			{
				var row = GetChildAt(i);
				if (row.Visibility == ViewStates.Visible && y >= row.Top && y < row.Bottom) return FirstVisiblePosition + i;
			}
			return InvalidPosition;
		}

		public void SetOnScrollListener(IOnScrollListener l)
		{
			FScrollListener = l;
			l?.OnScroll(this, FirstVisiblePosition, ChildCount, Count);
		}

		public override void SetSelection(int position)
		{
			FFirst = position;
			LayoutRows();
		}

		public void SmoothScrollBy(int distance, int duration) { }
		public void SmoothScrollToPosition(int position) { }
		public void SmoothScrollToPositionFromTop(int position, int offset) { }
		public void SmoothScrollToPositionFromTop(int position, int offset, int duration) { }

		public partial interface IOnScrollListener : Android.Runtime.IJavaObject
		{
			void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
		}

		public partial class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount;
			}
			public AbsListView View { get; }
			public int FirstVisibleItem { get; }
			public int VisibleItemCount { get; }
			public int TotalItemCount { get; }
		}

		public partial class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
			public AbsListView View { get; }
			public ScrollState ScrollState { get; }
		}

		public new partial class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int w, int h) : base(w, h) { }
		}
	}

	public partial class ListView : AbsListView
	{
		public ListView(Context context) : base(context) { }
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public override IListAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
		public int HeaderViewsCount => 0;
		public int FooterViewsCount => 0;

		public void SetSelectionFromTop(int position, int y) { SetSelection(position); }
	}

	public partial class GridView : AbsListView
	{
		public GridView(Context context) : base(context) { }
		public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public GridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public override IListAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
		public int NumColumns { get; set; } = 1;
		public void SetNumColumns(int numColumns) { NumColumns = numColumns; }
	}

	public abstract partial class AbsSpinner : AdapterView<ISpinnerAdapter>
	{
		protected AbsSpinner(Context context) : base(context) { }
		protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsSpinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public override ISpinnerAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
		public override View SelectedView => GetChildAt(0);

		// A new adapter with items selects its first item, and says so on the next layout.
		internal override void OnAdapterChanged() { Reselect(true); }

		internal override void OnDataSetChanged() { Reselect(false); }

		// Keeps the selected position within the adapter's items (none when it has none).
		void Reselect(bool always)
		{
			int count = Count;
			Select(count > 0 ? Math.Clamp(SelectedItemPosition, 0, count - 1) : InvalidPosition, always);
		}

		public override void SetSelection(int position) { Select(position, false); }
		public void SetSelection(int position, bool animate) { Select(position, false); }

		int FNotifiedPosition = InvalidPosition;
		bool FNotifyPending, FNotifyAlways;

		// Selects a position. As on Android, the listeners hear of it on the next layout pass (posted to the main
		// loop), once for the position selected by then, when it is not the one they last heard of (or always,
		// when forced).
		void Select(int position, bool always)
		{
			if (position >= Count) position = Count - 1;
			SelectedItemPosition = position;
			RemoveAllViews();
			if (position >= 0) AddView(RawAdapter.GetView(position, null, this));
			FNotifyAlways |= always;
			if (FNotifyPending) return;
			FNotifyPending = true;
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
			{
				FNotifyPending = false;
				bool notify = FNotifyAlways || SelectedItemPosition != FNotifiedPosition;
				FNotifyAlways = false;
				FNotifiedPosition = SelectedItemPosition;
				if (notify) RaiseItemSelected(SelectedItemPosition);
			});
		}
	}

	public partial class Spinner : AbsSpinner
	{
		public Spinner(Context context) : base(context) { }
		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public string Prompt { get; set; }
		public int DropDownWidth { get; set; }
		public Drawable PopupBackground { get; private set; }
		public void SetPopupBackgroundDrawable(Drawable background) { PopupBackground = background; }
	}
}
