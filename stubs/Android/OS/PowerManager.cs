// Stand-in for Mono.Android's Android.OS.PowerManager and its WakeLock: the stand-in device's screen is on;
// a wake lock is plain.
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

		public sealed partial class WakeLock : Java.Lang.Object
		{
			public void Release()
			{
			}
		}
	}
}
