// Stand-in for Mono.Android's Android.Content.Res.ColorStateList (declared here by the views part for the
// tints; its members are the core part's).
namespace Android.Content.Res
{
	public partial class ColorStateList
	{
	}
}
