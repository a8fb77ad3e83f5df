// Stand-in for Mono.Android's Android.Bluetooth: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Bluetooth
{
	public sealed partial class BluetoothAdapter : Java.Lang.Object
	{
	}
}
