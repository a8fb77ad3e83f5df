// Stand-in for Mono.Android's Android.Media.Session.MediaSession: the app imports this namespace and uses the
// support library's MediaSessionCompat instead, so the class is plain and empty.
namespace Android.Media.Session
{
	public sealed partial class MediaSession : Java.Lang.Object
	{
	}
}
