// Stand-in for the support library's Android.Support.V4.Media.Session.MediaSessionCompat: the session through
// which the system (lock screen, headset buttons) sees and drives the player. Plain: keeps its callback, flags,
// state and metadata; no system controller drives it.
namespace Android.Support.V4.Media.Session
{
	public partial class MediaSessionCompat : Java.Lang.Object
	{
		public const int FlagHandlesMediaButtons = 1;
		public const int FlagHandlesTransportControls = 2;

		public MediaSessionCompat(Android.Content.Context context, string tag)
		{
			SessionToken = new Token();
		}

		public bool Active { get; set; }

		public Token SessionToken { get; }

		public Callback SessionCallback { get; private set; }

		public int Flags { get; private set; }

		public PlaybackStateCompat PlaybackState { get; private set; }

		public MediaMetadataCompat Metadata { get; private set; }

		public void SetCallback(Callback callback)
		{
			SessionCallback = callback;
		}

		public void SetFlags(int flags)
		{
			Flags = flags;
		}

		public void SetPlaybackState(PlaybackStateCompat state)
		{
			PlaybackState = state;
		}

		public void SetMetadata(MediaMetadataCompat metadata)
		{
			Metadata = metadata;
		}

		public void Release()
		{
			Active = false;
		}

		public sealed partial class Token : Java.Lang.Object
		{
		}

		// What the session's controller asks of the player; the app overrides what it handles.
		public abstract partial class Callback : Java.Lang.Object
		{
			protected Callback()
			{
			}

			public virtual void OnPlay()
			{
			}

			public virtual void OnPause()
			{
			}

			public virtual void OnStop()
			{
			}

			public virtual void OnSkipToNext()
			{
			}

			public virtual void OnSkipToPrevious()
			{
			}

			public virtual void OnSeekTo(long pos)
			{
			}

			public virtual void OnPlayFromMediaId(string mediaId, Android.OS.Bundle extras)
			{
			}

			public virtual bool OnMediaButtonEvent(Android.Content.Intent mediaButtonEvent)
			{
				return false;
			}
		}
	}
}
