// Stand-in for Mono.Android's Android.Telephony: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Telephony
{
	public partial class TelephonyManager : Java.Lang.Object
	{
	}
}
