// Stand-in for Android.Support.V4.App.NotificationCompat: the notification builder, its actions and styles.
// The builder keeps what it is given and builds a Notification with its title, text and buttons (nothing is
// drawn).
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
	public partial class NotificationCompat : Java.Lang.Object
	{
		public partial class Action : Java.Lang.Object
		{
			public Action(int icon, string title, PendingIntent intent)
			{
				Icon = icon;
				Title = title;
				ActionIntent = intent;
			}

			public int Icon { get; }

			public string Title { get; }

			public PendingIntent ActionIntent { get; }
		}

		public partial class Builder : Java.Lang.Object
		{
			readonly System.Collections.Generic.List<Action> actions = new System.Collections.Generic.List<Action>();
			string title;
			string text;
			PendingIntent contentIntent;

			public Builder(Context context)
			{
			}

			public Builder(Context context, string channelId)
			{
			}

			public Builder SetContentTitle(string title) { this.title = title; return this; }
			public Builder SetContentText(string text) { this.text = text; return this; }
			/// <summary>
			/// This stub ignores the icon, as it does the large icon, visibility, colorizing,
			/// show-when and style setters below; the support library sets each of them on the
			/// built notification.
			/// </summary>
			public Builder SetSmallIcon(int icon) { return this; }
			public Builder SetLargeIcon(Android.Graphics.Bitmap icon) { return this; }
			public Builder SetContentIntent(PendingIntent intent) { contentIntent = intent; return this; }
			public Builder SetVisibility(int visibility) { return this; }
			public Builder SetColorized(bool colorize) { return this; }
			public Builder SetShowWhen(bool show) { return this; }
			public Builder SetStyle(Style style) { return this; }
			public Builder AddAction(Action action) { actions.Add(action); return this; }

			public Notification Build()
			{
				Notification n = new Notification();
				n.Extras.PutString(Notification.ExtraTitle, title);
				n.Extras.PutString(Notification.ExtraText, text);
				n.ContentIntent = contentIntent;
				n.Actions = actions.ConvertAll(a => new Notification.Action(a.Icon, a.Title, a.ActionIntent)).ToArray();
				return n;
			}
		}
	}
}
