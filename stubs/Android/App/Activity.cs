// Stand-in for Mono.Android's Android.App.Activity: a screen, its lifecycle driven by the stand-in
// (ActivityThread): StartActivity creates it and runs OnCreate/OnStart/OnResume, Finish runs OnPause/OnStop/
// OnDestroy and hands the result set by SetResult to the caller's OnActivityResult.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public partial class Activity : Android.Views.ContextThemeWrapper
	{
		internal bool started;
		internal bool resumed;
		internal bool finishing;
		internal Activity caller;
		internal int requestCode = -1;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		Intent intent;

		public Activity()
		{
		}

		internal void Attach(Application application, Intent intent, Activity caller, int requestCode)
		{
			AttachContext(application);
			this.intent = intent;
			this.caller = caller;
			this.requestCode = requestCode;
		}

		public virtual Intent Intent
		{
			get { return intent; }
			set { intent = value; }
		}

		public Application Application
		{
			get { return ActivityThread.Application; }
		}

		public ComponentName ComponentName
		{
			get { return new ComponentName(PackageName, GetType().FullName); }
		}

		/// <summary>
		/// The orientation is only stored in this stub: setting it neither rotates the screen nor
		/// recreates the activity as Android does.
		/// </summary>
		public virtual Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }

		public virtual bool IsFinishing
		{
			get { return finishing; }
		}

		// --- lifecycle, called by the stand-in ---

		internal virtual void PerformCreate()
		{
			// The saved state is always null in this stub, unlike Android, which hands a recreated
			// activity the Bundle it saved.
			OnCreate(null);
		}

		internal virtual void PerformStart()
		{
			started = true;
			OnStart();
		}

		internal virtual void PerformRestart()
		{
			OnRestart();
			PerformStart();
		}

		internal virtual void PerformResume()
		{
			resumed = true;
			OnResume();
		}

		internal virtual void PerformPause()
		{
			resumed = false;
			OnPause();
		}

		internal virtual void PerformStop()
		{
			// The Bundle the app fills is dropped in this stub and never given back to a later
			// OnCreate, as Android would on recreation.
			if (!finishing)
				OnSaveInstanceState(new Bundle());
			started = false;
			OnStop();
		}

		internal virtual void PerformDestroy()
		{
			OnDestroy();
		}

		internal virtual void DeliverResult(int code, Result result, Intent data)
		{
			OnActivityResult(code, result, data);
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		protected virtual void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
		}

		public virtual void OnMultiWindowModeChanged(bool isInMultiWindowMode, Android.Content.Res.Configuration newConfig)
		{
		}

		// --- what the app asks ---

		public virtual void Finish()
		{
			ActivityThread.Finish(this);
		}

		public virtual void FinishAndRemoveTask()
		{
			ActivityThread.RemoveTask();
		}

		public virtual void StartActivityForResult(Intent intent, int requestCode)
		{
			ActivityThread.StartActivity(this, intent, requestCode);
		}

		public void StartActivityForResult(Type activityType, int requestCode)
		{
			StartActivityForResult(new Intent(this, activityType), requestCode);
		}

		public void SetResult([Android.Runtime.GeneratedEnum] Result resultCode)
		{
			SetResult(resultCode, null);
		}

		public void SetResult([Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		// Runs at once on the main thread, else posts to the main loop.
		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread)
				action();
			else
				ActivityThread.H.Post(action);
		}

		// The stand-in device grants every permission: the answer comes through the main loop.
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			Android.Content.PM.Permission[] results = new Android.Content.PM.Permission[permissions.Length];
			ActivityThread.H.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
		}
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}
}
