// Stand-in for Android.Support.V7.Preferences.PreferenceFragmentCompat and PreferenceDialogFragmentCompat: the
// settings screen made from the app's preference XML, a ListPreference's list dialog, and the dialog fragment of
// a DialogPreference. The list is not drawn (OnCreateView gives no view).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.Support.V7.Preferences
{
	public abstract partial class PreferenceFragmentCompat : Android.Support.V4.App.Fragment
	{
		PreferenceScreen screen;

		public PreferenceScreen PreferenceScreen
		{
			get { return screen; }
			set
			{
				screen = value;
				screen?.Attach(this);
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			OnCreatePreferences(savedInstanceState, null);
		}

		public abstract void OnCreatePreferences(Bundle savedInstanceState, string rootKey);

		public Preference FindPreference(string key)
		{
			return screen?.FindPreference(key);
		}

		// A DialogPreference was tapped: the app shows its own dialog fragments; a ListPreference gets the library's
		// list dialog (its entries, the current one checked): a pick its change listener agrees to becomes its value,
		// Cancel changes nothing. The library's text dialog is not rebuilt.
		public virtual void OnDisplayPreferenceDialog(Preference preference)
		{
			if (!(preference is ListPreference list))
				return;
			Android.App.AlertDialog dialog = new Android.App.AlertDialog.Builder(Activity)
				.SetTitle(list.DialogTitle)
				.SetItems(list.Entries, (s, e) =>
				{
					if (list.CallChangeListener(list.EntryValues[e.Which]))
						list.Value = list.EntryValues[e.Which];
				})
				.SetNegativeButton("Cancel", null)
				.Create();
			dialog.Alert.CheckedItem = Array.IndexOf(list.EntryValues, list.Value);
			dialog.Show();
		}

		// Reads Resources/xml/<name>.xml: elements are preference classes (the library's by short name, the
		// app's by full .NET name), attributes android:key, title, summary, defaultValue, entries, entryValues.
		public void AddPreferencesFromResource(int preferencesResId)
		{
			string name = Android.Views.AppResources.NameOf("Xml", preferencesResId);
			string file = Path.Combine(Android.Views.AppResources.Folder, "xml", name + ".xml");
			if (name == null || !File.Exists(file))
				throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + preferencesResId.ToString("x"));
			PreferenceScreen root = (PreferenceScreen)Inflate(XDocument.Load(file).Root);
			if (screen == null)
			{
				PreferenceScreen = root;
				return;
			}
			for (int i = 0; i < root.PreferenceCount; i++)
				screen.AddPreference(root.GetPreference(i));
		}

		Preference Inflate(XElement e)
		{
			XmlAttributes attrs = new XmlAttributes();
			foreach (XAttribute a in e.Attributes())
				attrs.Values[a.Name.LocalName] = a.Value;
			string typeName = e.Name.LocalName.Contains('.') ? e.Name.LocalName : typeof(Preference).Namespace + "." + e.Name.LocalName;
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(typeName)).FirstOrDefault(t => t != null)
				?? throw new InvalidOperationException("Preference class not found: " + e.Name.LocalName);
			Context context = Activity ?? Android.App.Application.Context;
			ConstructorInfo withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(Android.Util.IAttributeSet) });
			Preference p = (Preference)(withAttrs != null ? withAttrs.Invoke(new object[] { context, attrs })
				: Activator.CreateInstance(type, context));
			if (p is PreferenceGroup group)
				foreach (XElement child in e.Elements())
					group.AddPreference(Inflate(child));
			return p;
		}
	}

	public abstract partial class PreferenceDialogFragmentCompat : Android.Support.V4.App.DialogFragment
	{
		bool positive;

		public PreferenceDialogFragmentCompat()
		{
		}

		// The preference the dialog edits: the one named by the "key" argument in the target fragment.
		public DialogPreference Preference
		{
			get
			{
				string key = Arguments?.GetString("key");
				return (TargetFragment as PreferenceFragmentCompat)?.FindPreference(key) as DialogPreference;
			}
		}

		// An alert dialog with the preference's title, its layout and OK / Cancel.
		public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			positive = false;
			DialogPreference pref = Preference;
			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Activity)
				.SetTitle(pref?.DialogTitle)
				.SetPositiveButton("OK", (s, e) => positive = true)
				.SetNegativeButton("Cancel", (s, e) => positive = false);
			Android.Views.View view = null;
			if (pref != null && pref.DialogLayoutResource != 0)
				view = Android.Views.LayoutInflater.From(Activity).Inflate(pref.DialogLayoutResource, null);
			if (view != null)
			{
				OnBindDialogView(view);
				builder.SetView(view);
			}
			return builder.Create();
		}

		protected virtual void OnBindDialogView(Android.Views.View view)
		{
		}

		public abstract void OnDialogClosed(bool positiveResult);

		public override void OnDismiss(IDialogInterface dialog)
		{
			base.OnDismiss(dialog);
			OnDialogClosed(positive);
		}
	}
}
