// Stand-in for Mono.Android's Android.App.ActivityManager: the app's task. It exists from the first activity
// started until FinishAndRemoveTask (or the process's end); its base intent is the first activity's.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
	public partial class ActivityManager : Java.Lang.Object
	{
		public IList<AppTask> AppTasks
		{
			get { return ActivityThread.TaskIntent == null ? new List<AppTask>() : new List<AppTask> { new AppTask() }; }
		}

		public IList<RecentTaskInfo> GetRecentTasks(int maxNum, [Android.Runtime.GeneratedEnum] RecentTaskFlags flags)
		{
			List<RecentTaskInfo> list = new List<RecentTaskInfo>();
			if (ActivityThread.TaskIntent != null && maxNum > 0)
				list.Add(new RecentTaskInfo { BaseIntent = ActivityThread.TaskIntent });
			return list;
		}

		public partial class AppTask : Java.Lang.Object
		{
		}

		public partial class RecentTaskInfo : Java.Lang.Object
		{
			public Intent BaseIntent { get; set; }
		}
	}

	[Flags]
	public enum RecentTaskFlags
	{
		WithExcluded = 1,
		IgnoreUnavailable = 2,
	}
}
