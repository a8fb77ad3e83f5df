// Stand-in for Mono.Android's Android.Widget AdapterView, AdapterView<T>, the adapter interfaces and the
// item events. PerformItemClick raises the item-click listener and ItemClick; a long click on a row (its
// PerformLongClick, when the row itself does not take it) raises the item-long-click listener and ItemLongClick.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial interface IAdapter : Android.Runtime.IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public partial interface IListAdapter : IAdapter
	{
	}

	public partial interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView(int position, View convertView, ViewGroup parent);
	}

	public abstract partial class AdapterView : ViewGroup
	{
		public const int InvalidPosition = -1;
		public const long InvalidRowId = long.MinValue;

		IAdapter FAdapter;

		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

		public IOnItemClickListener OnItemClickListener { get; set; }
		public IOnItemLongClickListener OnItemLongClickListener { get; set; }
		public IOnItemSelectedListener OnItemSelectedListener { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public event EventHandler<NothingSelectedEventArgs> NothingSelected;

		internal IAdapter RawAdapter => FAdapter;

		// Takes a new adapter: follows its changes (BaseAdapter.NotifyDataSetChanged) and lays out from it.
		internal void SetRawAdapter(IAdapter adapter)
		{
			if (FAdapter is BaseAdapter oldAdapter) oldAdapter.Changed -= OnDataSetChanged;
			FAdapter = adapter;
			if (FAdapter is BaseAdapter newAdapter) newAdapter.Changed += OnDataSetChanged;
			OnAdapterChanged();
		}

		internal virtual void OnAdapterChanged() { }
		internal virtual void OnDataSetChanged() { }

		public int Count => FAdapter?.Count ?? 0;
		public virtual int FirstVisiblePosition => 0;
		public virtual int SelectedItemPosition { get; protected set; } = InvalidPosition;
		public virtual Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? GetItemAtPosition(SelectedItemPosition) : null;
		public virtual View SelectedView => GetChildAt(SelectedItemPosition - FirstVisiblePosition);

		/// <summary>
		/// In this stub a position at or past the adapter's count gives null; Android's AdapterView
		/// checks only for no adapter or a negative position, and otherwise asks the adapter, which
		/// may throw.
		/// </summary>
		public Java.Lang.Object GetItemAtPosition(int position) => FAdapter == null || position < 0 || position >= FAdapter.Count ? null : FAdapter.GetItem(position);
		/// <summary>
		/// In this stub a position at or past the count gives InvalidRowId; Android's AdapterView
		/// passes any non-negative position to the adapter's GetItemId.
		/// </summary>
		public long GetItemIdAtPosition(int position) => FAdapter == null || position < 0 || position >= FAdapter.Count ? InvalidRowId : FAdapter.GetItemId(position);

		public abstract void SetSelection(int position);

		// The position of the row holding `view` (the row itself or a view inside it), or InvalidPosition.
		public int GetPositionForView(View view)
		{
			View v = view;
			while (v != null && v.Parent != this) v = v.Parent as View;
			if (v == null) return InvalidPosition;
			int i = IndexOfChild(v);
			return i < 0 ? InvalidPosition : FirstVisiblePosition + i;
		}

		public virtual bool PerformItemClick(View view, int position, long id)
		{
			bool handled = false;
			if (OnItemClickListener != null)
			{
				OnItemClickListener.OnItemClick(this, view, position, id);
				handled = true;
			}
			if (ItemClick != null)
			{
				ItemClick(this, new ItemClickEventArgs(this, view, position, id));
				handled = true;
			}
			return handled;
		}

		internal bool PerformItemLongClick(View view, int position, long id)
		{
			if (OnItemLongClickListener != null && OnItemLongClickListener.OnItemLongClick(this, view, position, id)) return true;
			if (ItemLongClick != null)
			{
				var e = new ItemLongClickEventArgs(true, this, view, position, id);
				ItemLongClick(this, e);
				return e.Handled;
			}
			return false;
		}

		public override bool ShowContextMenuForChild(View originalView)
		{
			int position = GetPositionForView(originalView);
			if (position >= 0)
			{
				View row = GetChildAt(position - FirstVisiblePosition);
				if (PerformItemLongClick(row, position, GetItemIdAtPosition(position))) return true;
			}
			return base.ShowContextMenuForChild(originalView);
		}

		internal void RaiseItemSelected(int position)
		{
			if (position < 0)
			{
				OnItemSelectedListener?.OnNothingSelected(this);
				NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
				return;
			}
			View view = SelectedView;
			long id = GetItemIdAtPosition(position);
			OnItemSelectedListener?.OnItemSelected(this, view, position, id);
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
		}

		public partial interface IOnItemClickListener : Android.Runtime.IJavaObject
		{
			void OnItemClick(AdapterView parent, View view, int position, long id);
		}

		public partial interface IOnItemLongClickListener : Android.Runtime.IJavaObject
		{
			bool OnItemLongClick(AdapterView parent, View view, int position, long id);
		}

		public partial interface IOnItemSelectedListener : Android.Runtime.IJavaObject
		{
			void OnItemSelected(AdapterView parent, View view, int position, long id);
			void OnNothingSelected(AdapterView parent);
		}

		public partial class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class ItemLongClickEventArgs : EventArgs
		{
			public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
			public bool Handled { get; set; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class NothingSelectedEventArgs : EventArgs
		{
			public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
			public AdapterView Parent { get; }
		}
	}

	public abstract partial class AdapterView<T> : AdapterView where T : IAdapter
	{
		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

		public virtual T Adapter
		{
			get => RawAdapter is T a ? a : default;
			set => SetRawAdapter(value);
		}
	}
}
