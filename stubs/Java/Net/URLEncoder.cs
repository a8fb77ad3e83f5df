// Stand-in for Mono.Android's Java.Net: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Java.Net
{
	public partial class URLEncoder : Java.Lang.Object
	{
	}
}
