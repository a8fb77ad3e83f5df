// How the media stand-ins deliver their callbacks (Prepared, Completion, SeekComplete, Error, focus changes,
// the licence answer): posted to the main loop, as Android posts them to the thread that made the player.
using System;
using Android.OS;

namespace Android.Media
{
	internal static class MainThread
	{
		sealed class Pending : IDisposable
		{
			public Handler Handler;
			public Action Action;

			public void Dispose()
			{
				Handler.RemoveCallbacks(Action);
			}
		}

		internal static void Post(Action action)
		{
			new Handler(Looper.MainLooper).Post(action);
		}

		// Runs the action on the main loop after delayMillis; disposing the result before then cancels it.
		internal static IDisposable PostDelayed(Action action, long delayMillis)
		{
			var pending = new Pending { Handler = new Handler(Looper.MainLooper), Action = action };
			pending.Handler.PostDelayed(action, Math.Max(0, delayMillis));
			return pending;
		}
	}
}
