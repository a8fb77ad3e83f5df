// Stand-in for Mono.Android's Android.Media.PlaybackParams: the speed and pitch a MediaPlayer plays at. The
// stand-in MediaPlayer's play clock runs at Speed.
namespace Android.Media
{
	public sealed partial class PlaybackParams : Java.Lang.Object
	{
		public PlaybackParams()
		{
		}

		public float Speed { get; private set; } = 1f;

		public float Pitch { get; private set; } = 1f;

		public PlaybackParams SetSpeed(float speed)
		{
			Speed = speed;
			return this;
		}

		public PlaybackParams SetPitch(float pitch)
		{
			Pitch = pitch;
			return this;
		}
	}
}
