// Stand-in for Mono.Android's Android.OS.SystemClock: time since the stand-in device started (this process).
using System.Diagnostics;

namespace Android.OS
{
	public static partial class SystemClock
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static long UptimeMillis()
		{
			return clock.ElapsedMilliseconds;
		}

		public static long ElapsedRealtime()
		{
			return clock.ElapsedMilliseconds;
		}
	}
}
