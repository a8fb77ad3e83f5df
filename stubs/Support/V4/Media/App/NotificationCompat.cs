// Stand-in for the support library's Android.Support.V4.Media.App.NotificationCompat.MediaStyle: the media
// layout of a notification (compact actions, the session it controls). Plain: keeps what is set.
namespace Android.Support.V4.Media.App
{
	public partial class NotificationCompat : Java.Lang.Object
	{
		public partial class MediaStyle : Android.Support.V4.App.NotificationCompat.Style
		{
			public MediaStyle()
			{
			}

			public int[] ActionsInCompactView { get; private set; }

			public Session.MediaSessionCompat.Token MediaSession { get; private set; }

			public MediaStyle SetShowActionsInCompactView(params int[] actions)
			{
				ActionsInCompactView = actions;
				return this;
			}

			public MediaStyle SetMediaSession(Session.MediaSessionCompat.Token token)
			{
				MediaSession = token;
				return this;
			}
		}
	}
}
