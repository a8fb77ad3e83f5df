// Stand-in for Mono.Android's Java.Lang.JavaSystem, Runtime and Thread: the clock, the memory limit, sleeping.
// The clock and sleeping come from the host.
using System;

namespace Java.Lang
{
	public static partial class JavaSystem
	{
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}

	public partial class Runtime : Object
	{
		static readonly Runtime runtime = new Runtime();

		public static Runtime GetRuntime()
		{
			return runtime;
		}

		// The heap limit of the stand-in device: 256 MB, a common Android per-app limit (the app sizes its caches
		// from it and casts it to int).
		public long MaxMemory()
		{
			return 256L * 1024 * 1024;
		}
	}

	public partial class Thread : Object
	{
		public static void Sleep(long millis)
		{
			System.Threading.Thread.Sleep((int)millis);
		}
	}
}
