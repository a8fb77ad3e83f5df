// How the media stand-ins deliver their callbacks (Prepared, Completion, SeekComplete, Error, focus changes):
// posted to the main loop, as Android posts them to the thread that made the player.
using System;
using System.Threading;

namespace Android.Media
{
	internal static class MainThread
	{
		internal static void Post(Action action)
		{
			PostDelayed(action, 0);
		}

		// Runs the action after delayMillis; disposing the result before then cancels it.
		internal static IDisposable PostDelayed(Action action, long delayMillis)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			Timer timer = null;
			timer = new Timer(_ =>
			{
				timer.Dispose();
				if (context != null)
					context.Post(__ => action(), null);
				else
					action();
			}, null, Timeout.Infinite, Timeout.Infinite);
			timer.Change(Math.Max(0, delayMillis), Timeout.Infinite);
			return timer;
		}
	}
}
