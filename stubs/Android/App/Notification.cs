// Stand-in for Mono.Android's Android.App notifications: Notification, NotificationManager, NotificationChannel,
// PendingIntent and their enums. Plain: the manager keeps the notifications posted by id; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
	public partial class Notification : Java.Lang.Object
	{
		public NotificationFlags Flags { get; set; }
	}

	public partial class NotificationManager : Java.Lang.Object
	{
		internal readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();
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
		PendingIntent(Intent intent)
		{
			Intent = intent;
		}

		internal Intent Intent { get; }

		public static PendingIntent GetService(Context context, int requestCode, Intent intent, [Android.Runtime.GeneratedEnum] PendingIntentFlags flags)
		{
			return new PendingIntent(intent);
		}

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, [Android.Runtime.GeneratedEnum] PendingIntentFlags flags)
		{
			return new PendingIntent(intent);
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
