// Stand-in for Mono.Android's Android.Provider.SyncStateContract: the app imports it (using static) and uses
// nothing of it, so it is plain and empty.
namespace Android.Provider
{
	public partial class SyncStateContract : Java.Lang.Object
	{
	}
}
