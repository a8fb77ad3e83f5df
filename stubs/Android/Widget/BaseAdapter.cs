// Stand-in for Mono.Android's Android.Widget BaseAdapter, BaseAdapter<T>, ArrayAdapter and ArrayAdapter<T>.
// NotifyDataSetChanged makes the list views showing the adapter lay out their rows again. ArrayAdapter's rows
// are its layout (or a TextView for Android's own layouts) showing each item's text.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		internal event Action Changed;

		protected BaseAdapter() { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual int ViewTypeCount => 1;
		public virtual int GetItemViewType(int position) => 0;
		public virtual bool AreAllItemsEnabled() => true;
		public virtual bool IsEnabled(int position) => true;

		public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
		/// <summary>
		/// In this stub, invalidation raises the same Changed event as a data change, so lists just
		/// lay out again; Android tells its observers separately that the data is invalid.
		/// </summary>
		public virtual void NotifyDataSetInvalidated() { Changed?.Invoke(); }
	}

	public abstract partial class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter() { }

		public abstract T this[int position] { get; }

		// The item as a Java object: itself when it is one, else none (as Xamarin's wrapper has nothing to give).
		public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
	}

	public partial class ArrayAdapter : BaseAdapter
	{
		readonly IList FObjects;
		readonly int FResource, FFieldId;
		int FDropDownResource;

		public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, new List<object>()) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, new List<object>()) { }
		public ArrayAdapter(Context context, int textViewResourceId, IList objects) : this(context, textViewResourceId, 0, objects) { }

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
		{
			Context = context;
			FResource = FDropDownResource = resource;
			FFieldId = textViewResourceId;
			FObjects = objects ?? new List<object>();
		}

		public Context Context { get; }
		public override int Count => FObjects.Count;
		public override Java.Lang.Object GetItem(int position) => FObjects[position] as Java.Lang.Object;
		public override long GetItemId(int position) => position;

		public void SetDropDownViewResource(int resource) { FDropDownResource = resource; }

		public void Add(Java.Lang.Object item) { FObjects.Add(item); NotifyDataSetChanged(); }
		public void Clear() { FObjects.Clear(); NotifyDataSetChanged(); }

		public override View GetView(int position, View convertView, ViewGroup parent) => Row(position, convertView, parent, FResource);

		public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Row(position, convertView, parent, FDropDownResource);

		View Row(int position, View convertView, ViewGroup parent, int resource)
		{
			View view = convertView;
			if (view == null)
			{
				view = AppResources.NameOf("Layout", resource) != null
					? LayoutInflater.From(Context).Inflate(resource, parent, false)
					: new TextView(Context);
			}
			var text = FFieldId != 0 ? view.FindViewById<TextView>(FFieldId) : view as TextView;
			// Android throws a Java exception here, IllegalStateException when the row itself is
			// not a TextView, rather than InvalidOperationException.
			if (text == null) throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
			text.Text = FObjects[position]?.ToString();
			return view;
		}
	}

	public partial class ArrayAdapter<T> : ArrayAdapter
	{
		readonly IList<T> FItems;

		public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, new List<T>()) { }
		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : this(context, textViewResourceId, 0, objects) { }
		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, 0, new List<T>(objects)) { }

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
			: base(context, resource, textViewResourceId, (IList)(objects as IList ?? new List<T>(objects)))
		{
			FItems = objects;
		}

		public new T GetItem(int position) => FItems[position];
		public void Add(T item) { FItems.Add(item); NotifyDataSetChanged(); }
		public void Insert(T item, int index) { FItems.Insert(index, item); NotifyDataSetChanged(); }
		public void Remove(T item) { FItems.Remove(item); NotifyDataSetChanged(); }
		public new void Clear() { FItems.Clear(); NotifyDataSetChanged(); }
	}
}
