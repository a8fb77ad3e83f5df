// Stand-in for Mono.Android's Android.Media.Audiofx.AudioEffect: the base of the audio effects, and the
// intent actions and extras of the system's effect panel. Plain: keeps whether it is enabled.
namespace Android.Media.Audiofx
{
	public partial class AudioEffect : Java.Lang.Object
	{
		public const string ActionOpenAudioEffectControlSession = "android.media.action.OPEN_AUDIO_EFFECT_CONTROL_SESSION";
		public const string ActionCloseAudioEffectControlSession = "android.media.action.CLOSE_AUDIO_EFFECT_CONTROL_SESSION";
		public const string ActionDisplayAudioEffectControlPanel = "android.media.action.DISPLAY_AUDIO_EFFECT_CONTROL_PANEL";
		public const string ExtraAudioSession = "android.media.extra.AUDIO_SESSION";
		public const string ExtraPackageName = "android.media.extra.PACKAGE_NAME";
		public const string ExtraContentType = "android.media.extra.CONTENT_TYPE";
		public const int ContentTypeMusic = 0;

		bool released;

		internal AudioEffect()
		{
		}

		public bool Enabled { get; private set; }

		public int SetEnabled(bool enabled)
		{
			CheckAlive();
			Enabled = enabled;
			return 0;
		}

		public void Release()
		{
			released = true;
		}

		internal void CheckAlive()
		{
			if (released)
				throw new System.InvalidOperationException("the effect has been released");
		}
	}
}
