// Stand-in for Mono.Android's Android.OS.BaseBundle and Bundle: typed values by key (fragment arguments, saved
// state, intent extras). Parcelables are kept as they are, as within one process.
using System.Collections.Generic;

namespace Android.OS
{
	public partial class BaseBundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public bool IsEmpty
		{
			get { return map.Count == 0; }
		}

		public int Size()
		{
			return map.Count;
		}

		public bool ContainsKey(string key)
		{
			return map.ContainsKey(key);
		}

		public void Remove(string key)
		{
			map.Remove(key);
		}

		public void Clear()
		{
			map.Clear();
		}

		internal T Get<T>(string key, T defaultValue)
		{
			return key != null && map.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		/// <summary>
		/// A null key makes these Put methods throw ArgumentNullException, since the dictionary
		/// takes none, whereas Android's Bundle stores a null key.
		/// </summary>
		public void PutString(string key, string value) { map[key] = value; }
		public void PutInt(string key, int value) { map[key] = value; }
		public void PutLong(string key, long value) { map[key] = value; }
		public void PutBoolean(string key, bool value) { map[key] = value; }

		public string GetString(string key) { return Get<string>(key, null); }
		public string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public int GetInt(string key) { return Get(key, 0); }
		public int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public long GetLong(string key) { return Get(key, 0L); }
		public long GetLong(string key, long defaultValue) { return Get(key, defaultValue); }
		public bool GetBoolean(string key) { return Get(key, false); }
		public bool GetBoolean(string key, bool defaultValue) { return Get(key, defaultValue); }
	}

	public sealed partial class Bundle : BaseBundle
	{
		public Bundle()
		{
		}

		public Bundle(int capacity)
		{
		}

		public Bundle(Bundle b)
		{
			PutAll(b);
		}

		public void PutAll(Bundle bundle)
		{
			if (bundle != null)
				foreach (KeyValuePair<string, object> e in bundle.map)
					map[e.Key] = e.Value;
		}

		public void PutParcelable(string key, IParcelable value) { map[key] = value; }

		public Java.Lang.Object GetParcelable(string key) { return Get<IParcelable>(key, null) as Java.Lang.Object; }
	}
}
