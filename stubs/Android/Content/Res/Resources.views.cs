// Stand-in for Mono.Android's Android.Content.Res.Resources (declared here by the views part for
// BitmapFactory.DecodeResource; its members are the core part's).
namespace Android.Content.Res
{
	public partial class Resources
	{
	}
}
