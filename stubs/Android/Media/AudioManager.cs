// Stand-in for Mono.Android's Android.Media.AudioManager: the device's stream volumes and audio focus, one set
// for the whole device. Volumes are kept (music: 0..15); audio focus has one holder: a new request from another
// listener posts the loss its hint means to the one before (Loss; LossTransient, LossTransientCanDuck for a
// transient request), and when a transient holder abandons the focus, the one before gets it back (Gain); a
// volume change is told to the observers of Settings.System.ContentUri. Plain otherwise.
using System.Collections.Generic;
using System.Threading;

namespace Android.Media
{
	public partial class AudioManager : Java.Lang.Object
	{
		public const string ActionAudioBecomingNoisy = "android.media.AUDIO_BECOMING_NOISY";

		public partial interface IOnAudioFocusChangeListener : Android.Runtime.IJavaObject
		{
			void OnAudioFocusChange(AudioFocus focusChange);
		}

		static readonly object gate = new object();
		static readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();
		static IOnAudioFocusChangeListener focusHolder;
		static IOnAudioFocusChangeListener focusLent;
		static int lastSessionId;

		// The stand-in's Context.GetSystemService(Context.AudioService) makes one.
		internal AudioManager()
		{
		}

		internal static int NewAudioSessionId()
		{
			return Interlocked.Increment(ref lastSessionId);
		}

		public int GenerateAudioSessionId()
		{
			return NewAudioSessionId();
		}

		public int GetStreamMaxVolume(Stream streamType)
		{
			return streamType == Stream.Music ? 15 : 7;
		}

		public int GetStreamVolume(Stream streamType)
		{
			lock (gate)
				return volumes.TryGetValue(streamType, out int v) ? v : GetStreamMaxVolume(streamType) / 2;
		}

		// A change is written to the system settings, whose observers are told (Settings.System.ContentUri).
		public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags)
		{
			int before = GetStreamVolume(streamType);
			lock (gate)
				volumes[streamType] = System.Math.Max(0, System.Math.Min(index, GetStreamMaxVolume(streamType)));
			if (GetStreamVolume(streamType) != before)
				Android.App.Application.Context.ContentResolver.NotifyChange(Android.Provider.Settings.System.ContentUri, null);
		}

		// Media buttons go to the media session; the stand-in has no buttons to route.
		public void RegisterMediaButtonEventReceiver(Android.Content.ComponentName eventReceiver)
		{
		}

		public void UnregisterMediaButtonEventReceiver(Android.Content.ComponentName eventReceiver)
		{
		}

		public AudioFocusRequest RequestAudioFocus(AudioFocusRequestClass focusRequest)
		{
			return Take(focusRequest.Listener, focusRequest.FocusGain);
		}

		public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener l, Stream streamType, AudioFocus durationHint)
		{
			return Take(l, durationHint);
		}

		public AudioFocusRequest AbandonAudioFocusRequest(AudioFocusRequestClass focusRequest)
		{
			return AbandonAudioFocus(focusRequest.Listener);
		}

		public AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener l)
		{
			IOnAudioFocusChangeListener back = null;
			lock (gate)
				if (focusHolder == l)
				{
					back = focusLent;
					focusHolder = focusLent;
					focusLent = null;
				}
			if (back != null)
				MainThread.Post(() => back.OnAudioFocusChange(AudioFocus.Gain));
			return AudioFocusRequest.Granted;
		}

		static AudioFocusRequest Take(IOnAudioFocusChangeListener l, AudioFocus hint)
		{
			IOnAudioFocusChangeListener before;
			bool transient = hint == AudioFocus.GainTransient || hint == AudioFocus.GainTransientMayDuck;
			lock (gate)
			{
				before = focusHolder;
				focusHolder = l;
				focusLent = transient && before != l ? before : null;
			}
			AudioFocus loss = hint == AudioFocus.GainTransient ? AudioFocus.LossTransient
				: hint == AudioFocus.GainTransientMayDuck ? AudioFocus.LossTransientCanDuck : AudioFocus.Loss;
			if (before != null && before != l)
				MainThread.Post(() => before.OnAudioFocusChange(loss));
			return AudioFocusRequest.Granted;
		}
	}
}
