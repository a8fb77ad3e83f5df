using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;
using Xunit;

namespace LMZa.Tests
{
	// The main loop: posted work runs in order, on the thread that runs the loop.
	[Collection("Device")]
	public class MainLoopTests
	{
		sealed class Count : AsyncTask<int, int, string>
		{
			public readonly List<string> Seen = new List<string>();
			public int MainThread = Thread.CurrentThread.ManagedThreadId;

			protected override string RunInBackground(params int[] n)
			{
				PublishProgress(n[0]);
				return Thread.CurrentThread.ManagedThreadId == MainThread ? "on main" : "in background";
			}

			protected override void OnProgressUpdate(params int[] values) { Seen.Add("progress " + values[0]); }
			protected override void OnPostExecute(string result) { Seen.Add(result); }
		}

		[Fact]
		public void PostedWorkRunsInOrderAndDelayedWorkWhenItIsDue()
		{
			List<int> order = new List<int>();
			Handler h = new Handler();
			Action removed = () => order.Add(9);
			h.PostDelayed(() => order.Add(3), 50);
			h.Post(() => order.Add(1));
			h.Post(() => order.Add(2));
			h.PostDelayed(removed, 10);
			h.RemoveCallbacks(removed);

			Looper.MainLooper.RunUntilIdle();
			Assert.Equal(new[] { 1, 2 }, order);
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(150));

			Assert.Equal(new[] { 1, 2, 3 }, order);
		}

		[Fact]
		public void AsyncTaskRunsInTheBackgroundAndReportsOnTheMainLoop()
		{
			Count task = new Count();

			task.Execute(5);
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(300));

			Assert.Equal(new[] { "progress 5", "in background" }, task.Seen);
		}
	}
}
