// Stand-in for Mono.Android's Android.App.Service: a background component started or bound by the stand-in
// (ActivityThread): StartService creates it (OnCreate) and calls OnStartCommand; BindService calls OnBind and
// hands the binder to the connection; it is destroyed when stopped and no longer bound. Foreground state and
// its notification are plain.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public abstract partial class Service : Android.Content.ContextWrapper
	{
		internal bool startedByCommand;
		internal bool stopRequested;
		internal IBinder binder;

		public Service()
		{
		}

		protected Service(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal void Attach(Application application)
		{
			AttachContext(application);
		}

		public Application Application
		{
			get { return ActivityThread.Application; }
		}

		public virtual void OnCreate()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public abstract IBinder OnBind(Intent intent);

		public virtual bool OnUnbind(Intent intent)
		{
			return false;
		}

		[return: Android.Runtime.GeneratedEnum]
		public virtual StartCommandResult OnStartCommand(Intent intent, [Android.Runtime.GeneratedEnum] StartCommandFlags flags, int startId)
		{
			return StartCommandResult.Sticky;
		}

		public void StartForeground(int id, Notification notification)
		{
		}

		public void StopForeground(bool removeNotification)
		{
		}

		public void StopForeground(StopForegroundFlags flags)
		{
		}

		public void StopSelf()
		{
			ActivityThread.StopSelf(this);
		}
	}

	public enum StartCommandResult
	{
		StickyCompatibility = 0,
		Sticky = 1,
		NotSticky = 2,
		RedeliverIntent = 3,
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2,
	}

	[Flags]
	public enum StopForegroundFlags
	{
		Remove = 1,
		Detach = 2,
	}
}
