// Stand-in for Mono.Android's Android.App notifications: Notification (its texts in Extras, its buttons in
// Actions), NotificationManager, NotificationChannel, PendingIntent and their enums. The device's notifications
// posted by id are kept (Host.Notifications, not in Mono.Android); nothing is drawn. A PendingIntent's Send does
// what tapping a notification or its button does: it starts the service or activity of its intent.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
	public partial class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";

		public NotificationFlags Flags { get; set; }

		public Android.OS.Bundle Extras { get; set; } = new Android.OS.Bundle();

		public Action[] Actions { get; set; }

		public PendingIntent ContentIntent { get; set; }

		public partial class Action : Java.Lang.Object
		{
			public Action(int icon, string title, PendingIntent intent)
			{
				Icon = icon;
				Title = title;
				ActionIntent = intent;
			}

			public int Icon { get; set; }

			public string Title { get; set; }

			public PendingIntent ActionIntent { get; set; }
		}
	}

	public partial class NotificationManager : Java.Lang.Object
	{
		internal static readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

		public void Notify(int id, Notification notification)
		{
			posted[id] = notification;
		}

		public void Cancel(int id)
		{
			posted.Remove(id);
		}

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			channels[channel.Id] = channel;
		}

		public void DeleteNotificationChannel(string channelId)
		{
			channels.Remove(channelId);
		}
	}

	public sealed partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, [Android.Runtime.GeneratedEnum] NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }

		public string Name { get; }

		public NotificationImportance Importance { get; }

		public NotificationVisibility LockscreenVisibility { get; set; }

		public void EnableVibration(bool vibration)
		{
		}
	}

	// What a notification's button or tap starts: the intent, kept.
	public sealed partial class PendingIntent : Java.Lang.Object
	{
		readonly Context context;
		readonly bool service;

		PendingIntent(Context context, Intent intent, bool service)
		{
			this.context = context;
			Intent = intent;
			this.service = service;
		}

		internal Intent Intent { get; }

		public static PendingIntent GetService(Context context, int requestCode, Intent intent, [Android.Runtime.GeneratedEnum] PendingIntentFlags flags)
		{
			return new PendingIntent(context, intent, true);
		}

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, [Android.Runtime.GeneratedEnum] PendingIntentFlags flags)
		{
			return new PendingIntent(context, intent, false);
		}

		public void Send()
		{
			if (service)
				context.StartService(Intent);
			else
				context.StartActivity(Intent);
		}
	}

	public static partial class Host
	{
		// The notifications the app has posted and not cancelled, by id.
		public static IReadOnlyDictionary<int, Notification> Notifications
		{
			get { return new Dictionary<int, Notification>(NotificationManager.posted); }
		}
	}

	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	public enum NotificationImportance
	{
		Low = 2,
		Default = 3,
	}

	public enum NotificationVisibility
	{
		Secret = -1,
		Private = 0,
		Public = 1,
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
	}
}
