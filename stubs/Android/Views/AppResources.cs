// Stand-in only (no Android counterpart): finds the app's generated Resource class by reflection to turn ids
// into names and back (Resource.Layout.x, Resource.Id.x), and the folder the layout files are copied to.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Views
{
	internal static class AppResources
	{
		static Type FResource;
		static readonly Dictionary<string, Dictionary<string, int>> FByName = new Dictionary<string, Dictionary<string, int>>();
		static readonly Dictionary<string, Dictionary<int, string>> FById = new Dictionary<string, Dictionary<int, string>>();

		public static string Folder => System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		// The app's Resource class: a loaded type named *.Resource with a nested Layout class, outside the stand-in.
		static Type ResourceClass
		{
			get
			{
				if (FResource != null) return FResource;
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (asm == typeof(AppResources).Assembly || asm.IsDynamic) continue;
					Type[] types;
					try { types = asm.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (var t in types)
						if (t != null && t.FullName != null && t.FullName.EndsWith(".Resource") && t.GetNestedType("Layout") != null)
							return FResource = t;
				}
				return null;
			}
		}

		static void Load(string kind)
		{
			lock (FByName) LoadLocked(kind);
		}

		// Tests run on several threads at once: the tables are filled under the lock.
		static void LoadLocked(string kind)
		{
			if (FByName.ContainsKey(kind)) return;
			var byName = new Dictionary<string, int>();
			var byId = new Dictionary<int, string>();
			var nested = ResourceClass?.GetNestedType(kind);
			if (nested != null)
				foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
					if (f.FieldType == typeof(int))
					{
						int v = (int)f.GetValue(null);
						byName[f.Name] = v;
						byId.TryAdd(v, f.Name);
					}
			if (ResourceClass == null) return;
			FByName[kind] = byName;
			FById[kind] = byId;
		}

		// The field name of `id` in Resource.<kind>, or null.
		public static string NameOf(string kind, int id)
		{
			Load(kind);
			lock (FByName) return FById.TryGetValue(kind, out var d) && d.TryGetValue(id, out var n) ? n : null;
		}

		// The value of Resource.<kind>.<name>, or View.NoId.
		public static int IdOf(string kind, string name)
		{
			Load(kind);
			lock (FByName) return FByName.TryGetValue(kind, out var d) && d.TryGetValue(name, out var v) ? v : View.NoId;
		}
	}
}
