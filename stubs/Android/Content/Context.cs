// Stand-in for Mono.Android's Android.Content.Context and ContextWrapper: the app's view of the device. Every
// context of the process shares the one app: its resources, storage under ANDROID_DEVICE_ROOT (see
// Android.App.Host), shared preferences, and the component machinery (Android.App.ActivityThread).
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;

namespace Android.Content
{
	public abstract partial class Context : Java.Lang.Object
	{
		public const string ActivityService = "activity";
		public const string AudioService = "audio";
		public const string ClipboardService = "clipboard";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string StorageService = "storage";
		public const string WindowService = "window";

		static ContentResolver contentResolver;
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();

		protected Context()
		{
		}

		protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual Android.Content.Res.Resources Resources
		{
			get { return Android.Content.Res.Resources.App; }
		}

		public virtual Context ApplicationContext
		{
			get { return ActivityThread.Application; }
		}

		public virtual string PackageName
		{
			get { return Host.PackageName; }
		}

		public virtual Android.Content.PM.PackageManager PackageManager
		{
			get { return Android.Content.PM.PackageManager.Instance; }
		}

		public virtual ContentResolver ContentResolver
		{
			get { return contentResolver ?? (contentResolver = new ContentResolver(ActivityThread.Application)); }
		}

		public virtual Java.IO.File CacheDir
		{
			get { return Folder(Path.Combine(Host.DataDir, "cache")); }
		}

		static Java.IO.File Folder(string path)
		{
			Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		// The app's folders on each external storage: the primary one only.
		public virtual Java.IO.File[] GetExternalFilesDirs(string type)
		{
			string path = Path.Combine(Host.ExternalStorage, "Android", "data", PackageName, "files");
			if (type != null)
				path = Path.Combine(path, type);
			return new[] { Folder(path) };
		}

		public Android.Graphics.Drawables.Drawable GetDrawable(int id)
		{
			return Resources.GetDrawable(id);
		}

		public string GetString(int resId)
		{
			return Resources.GetString(resId);
		}

		public string GetString(int resId, params Java.Lang.Object[] formatArgs)
		{
			return Resources.GetString(resId, formatArgs);
		}

		// The system's services: one object per name for the process; those of the views and media parts come
		// through their partial methods.
		public virtual Java.Lang.Object GetSystemService(string name)
		{
			Java.Lang.Object service = null;
			GetViewsService(name, ref service);
			if (service == null)
				GetMediaService(name, ref service);
			if (service != null)
				return service;
			lock (services)
			{
				if (services.TryGetValue(name, out service))
					return service;
				switch (name)
				{
					case ActivityService: service = new ActivityManager(); break;
					case ClipboardService: service = new ClipboardManager(); break;
					case NotificationService: service = new NotificationManager(); break;
					case PowerService: service = new Android.OS.PowerManager(); break;
					case StorageService: service = new Android.OS.Storage.StorageManager(); break;
				}
				if (service != null)
					services[name] = service;
				return service;
			}
		}

		partial void GetViewsService(string name, ref Java.Lang.Object service);

		partial void GetMediaService(string name, ref Java.Lang.Object service);

		public virtual void StartActivity(Intent intent)
		{
			ActivityThread.StartActivity(this, intent, -1);
		}

		public void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}

		public virtual ComponentName StartService(Intent service)
		{
			return ActivityThread.StartService(service);
		}

		public virtual bool StopService(Intent name)
		{
			return ActivityThread.StopService(name);
		}

		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
		{
			return ActivityThread.BindService(this, service, conn, flags);
		}

		public virtual void UnbindService(IServiceConnection conn)
		{
			ActivityThread.UnbindService(conn);
		}

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			return ActivityThread.RegisterReceiver(this, receiver, filter);
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver)
		{
			ActivityThread.UnregisterReceiver(receiver);
		}

		public virtual void SendBroadcast(Intent intent)
		{
			ActivityThread.SendBroadcast(this, intent);
		}

		// The stand-in device grants every permission (the user's "allow").
		public virtual Android.Content.PM.Permission CheckSelfPermission(string permission)
		{
			return Android.Content.PM.Permission.Granted;
		}
	}

	public partial class ContextWrapper : Context
	{
		Context baseContext;

		public ContextWrapper()
		{
		}

		public ContextWrapper(Context @base)
		{
			baseContext = @base;
		}

		protected ContextWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Context BaseContext
		{
			get { return baseContext; }
		}

		protected virtual void AttachBaseContext(Context @base)
		{
			// Here a base context that is already set is simply replaced, unlike Android's
			// ContextWrapper, which throws IllegalStateException when a second base context is
			// attached.
			baseContext = @base;
		}

		internal void AttachContext(Context @base)
		{
			AttachBaseContext(@base);
		}
	}

	[Flags]
	public enum Bind
	{
		None = 0,
		AutoCreate = 1,
	}
}
