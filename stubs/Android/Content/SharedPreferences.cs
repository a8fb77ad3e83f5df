// Stand-in for Mono.Android's Android.Content.ISharedPreferences, its editor and change listener: key-value
// settings persisted as Android does, one XML file per name under <device>/data/data/<package>/shared_prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
	public partial interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains(string key);
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		float GetFloat(string key, float defValue);
		ISharedPreferencesEditor Edit();
		void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public partial interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
		bool Commit();
		void Apply();
	}

	public partial interface ISharedPreferencesOnSharedPreferenceChangeListener : Android.Runtime.IJavaObject
	{
		void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
	}

	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> opened = new Dictionary<string, SharedPreferences>();

		readonly string file;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

		SharedPreferences(string file)
		{
			this.file = file;
			if (!System.IO.File.Exists(file))
				return;
			foreach (XElement e in XDocument.Load(file).Root.Elements())
			{
				string name = (string)e.Attribute("name");
				string v = (string)e.Attribute("value");
				switch (e.Name.LocalName)
				{
					case "string": values[name] = e.Value; break;
					case "boolean": values[name] = v == "true"; break;
					case "int": values[name] = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "long": values[name] = long.Parse(v, CultureInfo.InvariantCulture); break;
					case "float": values[name] = float.Parse(v, CultureInfo.InvariantCulture); break;
				}
			}
		}

		// The one object per name for the process, as Android keeps it.
		internal static SharedPreferences Open(string name)
		{
			string file = Path.Combine(Android.App.Host.DataDir, "shared_prefs", name + ".xml");
			lock (opened)
			{
				if (!opened.TryGetValue(file, out SharedPreferences p))
					opened[file] = p = new SharedPreferences(file);
				return p;
			}
		}

		public IDictionary<string, object> All
		{
			get { lock (values) return new Dictionary<string, object>(values); }
		}

		public bool Contains(string key)
		{
			lock (values) return values.ContainsKey(key);
		}

		/// <summary>
		/// A key holding a value of another type gives the default here, where Android's getters
		/// throw ClassCastException.
		/// </summary>
		T Get<T>(string key, T defValue)
		{
			lock (values)
				return values.TryGetValue(key, out object v) && v is T t ? t : defValue;
		}

		public string GetString(string key, string defValue) { return Get(key, defValue); }
		public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }
		public int GetInt(string key, int defValue) { return Get(key, defValue); }
		public long GetLong(string key, long defValue) { return Get(key, defValue); }
		public float GetFloat(string key, float defValue) { return Get(key, defValue); }

		public ISharedPreferencesEditor Edit()
		{
			return new Editor(this);
		}

		public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			// Listeners are held strongly here and called on the committing thread; Android keeps
			// them only through weak references, so there an unreferenced listener can be
			// collected and stop hearing changes.
			if (!listeners.Contains(listener))
				listeners.Add(listener);
		}

		public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			listeners.Remove(listener);
		}

		// Applies an editor's changes, writes the file, then tells the listeners each changed key.
		void Apply(bool clear, Dictionary<string, object> changes)
		{
			List<string> changed = new List<string>();
			lock (values)
			{
				if (clear)
				{
					changed.AddRange(values.Keys);
					values.Clear();
				}
				foreach (KeyValuePair<string, object> c in changes)
				{
					if (c.Value == null)
						values.Remove(c.Key);
					else
						values[c.Key] = c.Value;
					// Every key that was put or removed is reported, even when its value did not
					// change, and after Clear each old key is reported one by one. Android skips
					// values equal to the stored ones and does not report the cleared keys one at
					// a time.
					changed.Add(c.Key);
				}
				Write();
			}
			foreach (string key in changed.Distinct())
				foreach (ISharedPreferencesOnSharedPreferenceChangeListener l in listeners.ToArray())
					l.OnSharedPreferenceChanged(this, key);
		}

		void Write()
		{
			XElement map = new XElement("map");
			foreach (KeyValuePair<string, object> v in values)
			{
				XAttribute name = new XAttribute("name", v.Key);
				switch (v.Value)
				{
					case string s: map.Add(new XElement("string", name, s)); break;
					case bool b: map.Add(new XElement("boolean", name, new XAttribute("value", b ? "true" : "false"))); break;
					default:
						map.Add(new XElement(v.Value is int ? "int" : v.Value is long ? "long" : "float", name,
							new XAttribute("value", Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
						break;
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(file);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			bool clear;

			public Editor(SharedPreferences prefs)
			{
				this.prefs = prefs;
			}

			ISharedPreferencesEditor Put(string key, object value)
			{
				changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutString(string key, string value) { return Put(key, value); }
			public ISharedPreferencesEditor PutBoolean(string key, bool value) { return Put(key, value); }
			public ISharedPreferencesEditor PutInt(string key, int value) { return Put(key, value); }
			public ISharedPreferencesEditor PutLong(string key, long value) { return Put(key, value); }
			public ISharedPreferencesEditor PutFloat(string key, float value) { return Put(key, value); }
			public ISharedPreferencesEditor Remove(string key) { return Put(key, null); }

			public ISharedPreferencesEditor Clear()
			{
				clear = true;
				return this;
			}

			public bool Commit()
			{
				prefs.Apply(clear, changes);
				changes.Clear();
				clear = false;
				return true;
			}

			public void Apply()
			{
				// The file is written at once on the calling thread, where Android's apply updates
				// memory right away and writes to disk in the background.
				Commit();
			}
		}
	}
}
