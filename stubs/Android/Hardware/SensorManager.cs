// Stand-in for Mono.Android's Android.Hardware: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Hardware
{
	public abstract partial class SensorManager : Java.Lang.Object
	{
	}
}
