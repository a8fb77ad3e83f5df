// Stand-in for Android.Support.V7.Preferences (support library): preferences and their screen, made from the
// app's preference XML (Resources/xml, see PreferenceFragmentCompat.AddPreferencesFromResource). Values persist in
// the default shared preferences. The list is not drawn; PerformClick is what a tap on a row does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;

namespace Android.Support.V7.Preferences
{
	public partial class Preference : Java.Lang.Object
	{
		internal readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
		internal PreferenceFragmentCompat fragment;
		bool attached;

		public Preference(Context context)
		{
			Context = context;
		}

		public Preference(Context context, IAttributeSet attrs) : this(context)
		{
			if (attrs is XmlAttributes a)
				foreach (KeyValuePair<string, string> e in a.Values)
					attributes[e.Key] = e.Value;
			Key = Attribute("key");
			Title = Attribute("title");
			Summary = Attribute("summary");
			Enabled = Attribute("enabled") != "false";
		}

		public Preference(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		public Preference(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
		{
		}

		// An attribute of the preference's XML element, with "@string/x" resolved.
		internal string Attribute(string name)
		{
			if (!attributes.TryGetValue(name, out string v))
				return null;
			if (v.StartsWith("@string/", StringComparison.Ordinal))
			{
				int id = Context.Resources.GetIdentifier(v.Substring(8), "string", null);
				return id == 0 ? v : Context.GetString(id);
			}
			return v;
		}

		internal string[] ArrayAttribute(string name)
		{
			string v = Attribute(name);
			if (v == null || !v.StartsWith("@array/", StringComparison.Ordinal))
				return null;
			return Context.Resources.GetStringArray(Context.Resources.GetIdentifier(v.Substring(7), "array", null));
		}

		public Context Context { get; }

		public string Key { get; set; }

		public string Title { get; set; }

		public virtual string Summary { get; set; }

		public bool Enabled { get; set; } = true;

		public ISharedPreferences SharedPreferences
		{
			get { return PreferenceManager.GetDefaultSharedPreferences(Context); }
		}

		public event EventHandler<PreferenceClickEventArgs> PreferenceClick;

		public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;

		// The preference joins its screen: its persisted value, or else its default, becomes its value.
		internal virtual void Attach(PreferenceFragmentCompat fragment)
		{
			this.fragment = fragment;
			if (attached)
				return;
			attached = true;
			if (Key != null && SharedPreferences.Contains(Key))
				OnSetInitialValue(true, null);
			else if (Attribute("defaultValue") != null)
				OnSetInitialValue(false, DefaultValue(Attribute("defaultValue")));
		}

		internal virtual Java.Lang.Object DefaultValue(string value)
		{
			return new Java.Lang.String(value);
		}

		protected virtual void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
		{
		}

		public virtual void OnBindViewHolder(PreferenceViewHolder holder)
		{
		}

		// What a tap on the preference's row does.
		public void PerformClick()
		{
			if (!Enabled)
				return;
			OnClick();
			PreferenceClickEventArgs e = new PreferenceClickEventArgs(false);
			PreferenceClick?.Invoke(this, e);
		}

		protected virtual void OnClick()
		{
		}

		public bool CallChangeListener(Java.Lang.Object newValue)
		{
			PreferenceChangeEventArgs e = new PreferenceChangeEventArgs(true, this, newValue);
			PreferenceChange?.Invoke(this, e);
			return e.Handled;
		}

		protected bool PersistString(string value)
		{
			if (Key == null)
				return false;
			// In this stub the value is written on every call and the persistent attribute is
			// ignored, unlike the support library, which returns early when persisting is off and
			// skips a value equal to the stored one.
			SharedPreferences.Edit().PutString(Key, value).Commit();
			return true;
		}

		protected string GetPersistedString(string defaultReturnValue)
		{
			return Key == null ? defaultReturnValue : SharedPreferences.GetString(Key, defaultReturnValue);
		}

		protected bool PersistBoolean(bool value)
		{
			if (Key == null)
				return false;
			SharedPreferences.Edit().PutBoolean(Key, value).Commit();
			return true;
		}

		protected bool GetPersistedBoolean(bool defaultReturnValue)
		{
			return Key == null ? defaultReturnValue : SharedPreferences.GetBoolean(Key, defaultReturnValue);
		}

		public partial class PreferenceClickEventArgs : EventArgs
		{
			public PreferenceClickEventArgs(bool handled)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}

		public partial class PreferenceChangeEventArgs : EventArgs
		{
			public PreferenceChangeEventArgs(bool handled, Preference preference, Java.Lang.Object newValue)
			{
				Handled = handled;
				Preference = preference;
				NewValue = newValue;
			}

			public bool Handled { get; set; }

			public Preference Preference { get; }

			public Java.Lang.Object NewValue { get; }
		}
	}

	public partial class PreferenceGroup : Preference
	{
		readonly List<Preference> children = new List<Preference>();

		public PreferenceGroup(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public int PreferenceCount
		{
			get { return children.Count; }
		}

		public Preference GetPreference(int index)
		{
			return children[index];
		}

		public bool AddPreference(Preference preference)
		{
			// In this stub a preference that is already in the group is added again, unlike the
			// support library, which keeps a single entry and returns true.
			children.Add(preference);
			if (fragment != null)
				preference.Attach(fragment);
			return true;
		}

		internal override void Attach(PreferenceFragmentCompat fragment)
		{
			base.Attach(fragment);
			foreach (Preference p in children)
				p.Attach(fragment);
		}

		public Preference FindPreference(string key)
		{
			foreach (Preference p in children)
			{
				if (p.Key == key)
					return p;
				Preference found = (p as PreferenceGroup)?.FindPreference(key);
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public sealed partial class PreferenceScreen : PreferenceGroup
	{
		public PreferenceScreen(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public partial class PreferenceCategory : PreferenceGroup
	{
		public PreferenceCategory(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	// A checkbox or switch: Checked, persisted as a boolean; a tap toggles it.
	public abstract partial class TwoStatePreference : Preference
	{
		bool isChecked;

		protected TwoStatePreference(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				PersistBoolean(value);
			}
		}

		internal override Java.Lang.Object DefaultValue(string value)
		{
			return new Java.Lang.Boolean(value == "true");
		}

		protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
		{
			Checked = restorePersistedValue ? GetPersistedBoolean(isChecked) : (bool)(Java.Lang.Boolean)defaultValue;
		}

		protected override void OnClick()
		{
			bool value = !Checked;
			if (CallChangeListener(value))
				Checked = value;
		}
	}

	public partial class CheckBoxPreference : TwoStatePreference
	{
		public CheckBoxPreference(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public partial class SwitchPreferenceCompat : TwoStatePreference
	{
		public SwitchPreferenceCompat(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	// A preference whose tap opens a dialog: the fragment's OnDisplayPreferenceDialog shows it.
	public abstract partial class DialogPreference : Preference
	{
		protected DialogPreference(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			DialogTitle = Attribute("dialogTitle") ?? Title;
		}

		public int DialogLayoutResource { get; set; }

		public string DialogTitle { get; set; }

		protected override void OnClick()
		{
			fragment?.OnDisplayPreferenceDialog(this);
		}
	}

	// A choice among entries: Value (one of EntryValues) persisted as a string; Entry is its label.
	public partial class ListPreference : DialogPreference
	{
		string value;

		public ListPreference(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Entries = ArrayAttribute("entries");
			EntryValues = ArrayAttribute("entryValues");
		}

		public string[] Entries { get; set; }

		public string[] EntryValues { get; set; }

		public string Value
		{
			get { return value; }
			set
			{
				this.value = value;
				PersistString(value);
			}
		}

		public string Entry
		{
			get
			{
				int i = EntryValues == null ? -1 : Array.IndexOf(EntryValues, value);
				return i >= 0 && Entries != null && i < Entries.Length ? Entries[i] : null;
			}
		}

		protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
		{
			Value = restorePersistedValue ? GetPersistedString(value) : defaultValue?.ToString();
		}
	}

	// A text: Text persisted as a string.
	public partial class EditTextPreference : DialogPreference
	{
		string text;

		public EditTextPreference(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				PersistString(value);
			}
		}

		protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
		{
			Text = restorePersistedValue ? GetPersistedString(text) : defaultValue?.ToString();
		}
	}

	public partial class PreferenceViewHolder : Java.Lang.Object
	{
		readonly Android.Views.View itemView;

		public PreferenceViewHolder(Android.Views.View itemView)
		{
			this.itemView = itemView;
		}

		public Android.Views.View ItemView
		{
			get { return itemView; }
		}

		public Android.Views.View FindViewById(int id)
		{
			return itemView.FindViewById(id);
		}
	}

	public partial class PreferenceManager : Java.Lang.Object
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
		}
	}

	// The attributes of a preference XML element, by local name ("key", "title", "entries", ...).
	internal sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
	{
		public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
	}
}
