// Stand-in for Mono.Android's Android.OS.Environment: the stand-in device's external storage, a folder under
// ANDROID_DEVICE_ROOT (see Android.App.Host); it is built in, not removable.
namespace Android.OS
{
	public partial class Environment : Java.Lang.Object
	{
		public const string MediaMounted = "mounted";

		public static Java.IO.File ExternalStorageDirectory
		{
			get { return new Java.IO.File(Android.App.Host.ExternalStorage); }
		}

		public static string ExternalStorageState
		{
			get { return MediaMounted; }
		}

		/// <summary>
		/// Path ignored, unlike on Android.
		/// </summary>
		public static bool InvokeIsExternalStorageRemovable(Java.IO.File path)
		{
			return false;
		}
	}
}
