// Stand-in for Mono.Android's Android.Util.DisplayMetrics (declared here by the views part for
// Display.GetMetrics; its members are the core part's).
namespace Android.Util
{
	public partial class DisplayMetrics
	{
	}
}
