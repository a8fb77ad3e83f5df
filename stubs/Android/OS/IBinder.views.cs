// Stand-in for Mono.Android's Android.OS.IBinder (declared here by the views part for View.WindowToken; its
// members are the core part's).
namespace Android.OS
{
	public partial interface IBinder
	{
	}
}
