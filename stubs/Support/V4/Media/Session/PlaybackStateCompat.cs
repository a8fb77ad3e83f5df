// Stand-in for the support library's Android.Support.V4.Media.Session.PlaybackStateCompat and its Builder: the
// playback state a media session shows. Plain: keeps what is set.
namespace Android.Support.V4.Media.Session
{
	public sealed partial class PlaybackStateCompat : Java.Lang.Object
	{
		public const long ActionStop = 1;
		public const long ActionPause = 2;
		public const long ActionPlay = 4;
		public const long ActionSkipToPrevious = 16;
		public const long ActionSkipToNext = 32;
		public const long ActionSeekTo = 256;
		public const long ActionPlayPause = 512;

		public int State { get; private set; }

		public long Position { get; private set; }

		public float PlaybackSpeed { get; private set; }

		public long LastPositionUpdateTime { get; private set; }

		public long Actions { get; private set; }

		public sealed partial class Builder : Java.Lang.Object
		{
			int state;
			long position;
			float speed;
			long updateTime;
			long actions;

			public Builder()
			{
			}

			public Builder SetActions(long capabilities)
			{
				actions = capabilities;
				return this;
			}

			public Builder SetState(int state, long position, float playbackSpeed)
			{
				// In this stub the update time is 0, unlike the support library, where this
				// overload stamps the current SystemClock.elapsedRealtime().
				return SetState(state, position, playbackSpeed, 0);
			}

			public Builder SetState(int state, long position, float playbackSpeed, long updateTime)
			{
				this.state = state;
				this.position = position;
				speed = playbackSpeed;
				this.updateTime = updateTime;
				return this;
			}

			public PlaybackStateCompat Build()
			{
				return new PlaybackStateCompat
				{
					State = state, Position = position, PlaybackSpeed = speed, LastPositionUpdateTime = updateTime, Actions = actions,
				};
			}
		}
	}
}
