// Stand-in for Mono.Android's Android.OS.Looper: the main thread's message loop. Work posted through Handler,
// Activity.RunOnUiThread and AsyncTask waits in one queue and runs in order (by due time, then by posting) on
// the thread that runs the loop. Android runs it for ever; here the host (the example, a test) runs it:
// Looper.MainLooper.RunFor(time) or Looper.MainLooper.RunUntilIdle().
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
	public sealed partial class Looper : Java.Lang.Object
	{
		sealed class Message
		{
			public long When;
			public long Seq;
			public Action Callback;
			public Handler Owner;
		}

		static readonly Looper main = new Looper();

		readonly SortedSet<Message> queue = new SortedSet<Message>(Comparer<Message>.Create((a, b) =>
			a.When != b.When ? a.When.CompareTo(b.When) : a.Seq.CompareTo(b.Seq)));
		long seq;
		System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
		volatile bool quit;

		Looper()
		{
		}

		public static Looper MainLooper
		{
			get { return main; }
		}

		// Makes the calling thread the main thread (the host calls it where it runs the loop).
		public static void PrepareMainLooper()
		{
			main.thread = System.Threading.Thread.CurrentThread;
		}

		internal bool IsCurrentThread
		{
			get { return thread == System.Threading.Thread.CurrentThread; }
		}

		internal void Enqueue(Handler owner, Action callback, long delayMillis)
		{
			lock (queue)
			{
				if (quit)
					return;
				queue.Add(new Message
				{
					When = SystemClock.UptimeMillis() + Math.Max(0, delayMillis),
					Seq = ++seq,
					Callback = callback,
					Owner = owner,
				});
				Monitor.PulseAll(queue);
			}
		}

		// Drops the handler's waiting messages: those of the callback, or all of them (callback null).
		internal void Remove(Handler owner, Action callback)
		{
			lock (queue)
				queue.RemoveWhere(m => m.Owner == owner && (callback == null || Equals(m.Callback, callback)));
		}

		// Takes the next message due by now, or waits for one until the deadline (uptime millis; -1: no wait).
		Message Next(long deadline)
		{
			lock (queue)
			{
				while (true)
				{
					long now = SystemClock.UptimeMillis();
					if (!quit && queue.Count > 0 && queue.Min.When <= now)
					{
						Message m = queue.Min;
						queue.Remove(m);
						return m;
					}
					if (quit || deadline < 0 || now >= deadline)
						return null;
					long until = queue.Count > 0 ? Math.Min(queue.Min.When, deadline) : deadline;
					Monitor.Wait(queue, (int)Math.Max(1, until - now));
				}
			}
		}

		// Runs the loop on the calling thread (which becomes the main thread) for the given time.
		public int RunFor(TimeSpan time)
		{
			thread = System.Threading.Thread.CurrentThread;
			long deadline = SystemClock.UptimeMillis() + (long)time.TotalMilliseconds;
			int n = 0;
			Message m;
			while ((m = Next(deadline)) != null)
			{
				m.Callback();
				n++;
			}
			return n;
		}

		// Runs, on the calling thread (which becomes the main thread), every message due now, including those
		// they post without delay; returns how many ran.
		public int RunUntilIdle()
		{
			thread = System.Threading.Thread.CurrentThread;
			int n = 0;
			Message m;
			while ((m = Next(-1)) != null)
			{
				m.Callback();
				n++;
			}
			return n;
		}

		// Drops every waiting message (the host's stop).
		public void Clear()
		{
			lock (queue)
				queue.Clear();
		}

		// Stops the loop for good: what waits is dropped, nothing posted later runs.
		public void Quit()
		{
			lock (queue)
			{
				quit = true;
				queue.Clear();
				Monitor.PulseAll(queue);
			}
		}

		internal void Restart()
		{
			quit = false;
		}
	}
}
