// Stand-in for Mono.Android's Android.Hardware.Fingerprints: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Hardware.Fingerprints
{
	public partial class FingerprintManager : Java.Lang.Object
	{
	}
}
