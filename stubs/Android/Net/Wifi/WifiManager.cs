// Stand-in for Mono.Android's Android.Net.Wifi.WifiManager: the app imports the namespace and uses nothing of
// it, so it is plain and empty.
namespace Android.Net.Wifi
{
	public partial class WifiManager : Java.Lang.Object
	{
	}
}
