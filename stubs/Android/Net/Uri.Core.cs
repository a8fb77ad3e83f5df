// Stand-in for Mono.Android's Android.Net.Uri (a part of it): Android.Content.Intent carries one. The members
// are the media part's.
namespace Android.Net
{
	public partial class Uri
	{
	}
}
