// Stand-in for Mono.Android's Android.Hardware.Display: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Hardware.Display
{
	public sealed partial class DisplayManager : Java.Lang.Object
	{
	}
}
