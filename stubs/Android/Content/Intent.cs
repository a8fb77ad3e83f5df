// Stand-in for Mono.Android's Android.Content.Intent: what to start or broadcast (action, component, data,
// categories, flags) and its extras, kept in a Bundle.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
	public partial class Intent : Java.Lang.Object
	{
		public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionMediaButton = "android.intent.action.MEDIA_BUTTON";
		public const string ActionHeadsetPlug = "android.intent.action.HEADSET_PLUG";
		public const string ActionOpenDocumentTree = "android.intent.action.OPEN_DOCUMENT_TREE";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraKeyEvent = "android.intent.extra.KEY_EVENT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraText = "android.intent.extra.TEXT";

		readonly Bundle extras = new Bundle();
		readonly List<string> categories = new List<string>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			SetClass(packageContext, type);
		}

		public Intent(Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Component = o.Component;
			Flags = o.Flags;
			categories.AddRange(o.categories);
			extras.PutAll(o.extras);
		}

		public virtual string Action { get; set; }

		public virtual Android.Net.Uri Data { get; set; }

		public virtual string Type { get; set; }

		public virtual ComponentName Component { get; set; }

		public virtual ActivityFlags Flags { get; set; }

		/// <summary>
		/// Here the categories are a list, so a category added twice is kept twice, and an intent
		/// with none gives an empty collection; Android keeps categories in a set and gives null
		/// when there are none.
		/// </summary>
		public virtual ICollection<string> Categories
		{
			get { return categories; }
		}

		public virtual Bundle Extras
		{
			get { return extras.IsEmpty ? null : new Bundle(extras); }
		}

		public virtual Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		/// <summary>
		/// Android's setType also clears the data, and its setData clears the type; this stub sets
		/// each one alone, so both can stay set at once.
		/// </summary>
		public virtual Intent SetType(string type)
		{
			Type = type;
			return this;
		}

		public virtual Intent SetData(Android.Net.Uri data)
		{
			Data = data;
			return this;
		}

		public virtual Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public virtual Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public virtual Intent AddCategory(string category)
		{
			categories.Add(category);
			return this;
		}

		public virtual Intent SetClass(Context packageContext, Type type)
		{
			// A null context falls back to the app's package here, where Android's ComponentName
			// constructor throws NullPointerException.
			Component = new ComponentName(packageContext?.PackageName ?? Android.App.Host.PackageName, type.FullName);
			return this;
		}

		public virtual Intent SetClass(Context packageContext, Java.Lang.Class cls)
		{
			return SetClass(packageContext, cls.Type);
		}

		// The activity the intent starts: its component when it names one that exists.
		public virtual ComponentName ResolveActivity(Android.Content.PM.PackageManager pm)
		{
			Type type = Android.App.ActivityThread.Resolve(this);
			return type != null && typeof(Android.App.Activity).IsAssignableFrom(type) ? Component : null;
		}

		public virtual Intent PutExtra(string name, string value) { extras.PutString(name, value); return this; }
		public virtual Intent PutExtra(string name, int value) { extras.PutInt(name, value); return this; }
		public virtual Intent PutExtra(string name, long value) { extras.PutLong(name, value); return this; }
		public virtual Intent PutExtra(string name, bool value) { extras.PutBoolean(name, value); return this; }
		public virtual Intent PutExtra(string name, IParcelable value) { extras.PutParcelable(name, value); return this; }

		public virtual bool HasExtra(string name) { return extras.ContainsKey(name); }
		public virtual string GetStringExtra(string name) { return extras.GetString(name); }
		public virtual int GetIntExtra(string name, int defaultValue) { return extras.GetInt(name, defaultValue); }
		public virtual bool GetBooleanExtra(string name, bool defaultValue) { return extras.GetBoolean(name, defaultValue); }
		public virtual Java.Lang.Object GetParcelableExtra(string name) { return extras.GetParcelable(name); }

		public override string ToString()
		{
			return "Intent { act=" + Action + " cmp=" + Component?.ClassName + " }";
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1,
		GrantWriteUriPermission = 0x2,
		SingleTop = 0x20000000,
		NewTask = 0x10000000,
		ClearTop = 0x4000000,
	}

	public partial class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException(string message) : base(message)
		{
		}
	}
}
