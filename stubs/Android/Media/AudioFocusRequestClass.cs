// Stand-in for Mono.Android's Android.Media.AudioFocusRequestClass (AudioFocusRequest in Java) and its Builder:
// a request for audio focus, given to AudioManager.RequestAudioFocus. Plain: keeps what is set.
namespace Android.Media
{
	public sealed partial class AudioFocusRequestClass : Java.Lang.Object
	{
		public AudioFocus FocusGain { get; private set; }

		public AudioAttributes AudioAttributes { get; private set; }

		internal AudioManager.IOnAudioFocusChangeListener Listener { get; private set; }

		public sealed partial class Builder : Java.Lang.Object
		{
			readonly AudioFocus focusGain;
			AudioAttributes attributes;
			AudioManager.IOnAudioFocusChangeListener listener;

			public Builder(AudioFocus focusGain)
			{
				this.focusGain = focusGain;
			}

			public Builder SetAudioAttributes(AudioAttributes attributes)
			{
				this.attributes = attributes;
				return this;
			}

			public Builder SetOnAudioFocusChangeListener(AudioManager.IOnAudioFocusChangeListener listener)
			{
				this.listener = listener;
				return this;
			}

			public AudioFocusRequestClass Build()
			{
				return new AudioFocusRequestClass { FocusGain = focusGain, AudioAttributes = attributes, Listener = listener };
			}
		}
	}
}
