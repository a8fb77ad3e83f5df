// Stand-in for Mono.Android's Android.Util.LruCache: a cache bounded by the sum of its entries' sizes (SizeOf),
// dropping the least recently used entries first (EntryRemoved tells which).
using System.Collections.Generic;

namespace Android.Util
{
	public partial class LruCache : Java.Lang.Object
	{
		readonly LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> order = new LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>();
		readonly Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>> map =
			new Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>>();
		readonly int maxSize;
		int size;

		/// <summary>
		/// Android throws for a maxSize below 1, while this accepts any value.
		/// </summary>
		public LruCache(int maxSize)
		{
			this.maxSize = maxSize;
		}

		protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
		{
			return 1;
		}

		protected virtual void EntryRemoved(bool evicted, Java.Lang.Object key, Java.Lang.Object oldValue, Java.Lang.Object newValue)
		{
		}

		public Java.Lang.Object Get(Java.Lang.Object key)
		{
			lock (map)
			{
				if (!map.TryGetValue(key, out var node))
					return null;
				order.Remove(node);
				order.AddFirst(node);
				return node.Value.Value;
			}
		}

		public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			Java.Lang.Object previous = null;
			lock (map)
			{
				if (map.TryGetValue(key, out var old))
				{
					previous = old.Value.Value;
					size -= SizeOf(key, previous);
					order.Remove(old);
				}
				map[key] = order.AddFirst(new KeyValuePair<Java.Lang.Object, Java.Lang.Object>(key, value));
				size += SizeOf(key, value);
			}
			if (previous != null)
				EntryRemoved(false, key, previous, value);
			TrimToSize(maxSize);
			return previous;
		}

		public Java.Lang.Object Remove(Java.Lang.Object key)
		{
			Java.Lang.Object previous;
			lock (map)
			{
				if (!map.TryGetValue(key, out var node))
					return null;
				map.Remove(key);
				order.Remove(node);
				previous = node.Value.Value;
				size -= SizeOf(key, previous);
			}
			EntryRemoved(false, key, previous, null);
			return previous;
		}

		public void TrimToSize(int maxSize)
		{
			while (true)
			{
				KeyValuePair<Java.Lang.Object, Java.Lang.Object> eldest;
				lock (map)
				{
					// Android throws when SizeOf's sizes stop adding up (a negative total, or a
					// nonzero total when empty); this simply stops.
					if (size <= maxSize || order.Count == 0)
						return;
					eldest = order.Last.Value;
					order.RemoveLast();
					map.Remove(eldest.Key);
					size -= SizeOf(eldest.Key, eldest.Value);
				}
				EntryRemoved(true, eldest.Key, eldest.Value, null);
			}
		}

		public void EvictAll()
		{
			TrimToSize(-1);
		}

		public int Size()
		{
			lock (map)
				return size;
		}

		public int MaxSize()
		{
			return maxSize;
		}
	}
}
