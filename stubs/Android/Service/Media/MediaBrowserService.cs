// Stand-in for Mono.Android's Android.Service.Media: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Service.Media
{
	public abstract partial class MediaBrowserService : Java.Lang.Object
	{
	}
}
