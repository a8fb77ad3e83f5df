// Stand-in for Mono.Android's Android.OS.Process: the app's process. Killing it ends the app at once, as on
// Android: no more callbacks, the main loop empties and stops (the host's process goes on).
namespace Android.OS
{
	public partial class Process : Java.Lang.Object
	{
		public static int MyPid()
		{
			return System.Environment.ProcessId;
		}

		public static void KillProcess(int pid)
		{
			if (pid == MyPid())
				Android.App.ActivityThread.Kill();
		}
	}
}
