// Stand-in for Mono.Android's Android.Content.ClipData (declared here by the views part for View.StartDrag;
// its members are the core part's).
namespace Android.Content
{
	public partial class ClipData
	{
	}
}
