// Stand-in for Mono.Android's Android.OS.PowerManager and its WakeLock: the stand-in device's screen is on;
// wake locks are kept, plain.
namespace Android.OS
{
	public sealed partial class PowerManager : Java.Lang.Object
	{
		public bool IsScreenOn
		{
			get { return true; }
		}

		public bool IsInteractive
		{
			get { return true; }
		}

		public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag)
		{
			return new WakeLock();
		}

		public sealed partial class WakeLock : Java.Lang.Object
		{
			public bool IsHeld { get; private set; }

			public void Acquire()
			{
				IsHeld = true;
			}

			public void Release()
			{
				IsHeld = false;
			}
		}
	}

	[System.Flags]
	public enum WakeLockFlags
	{
		Partial = 1,
	}
}
