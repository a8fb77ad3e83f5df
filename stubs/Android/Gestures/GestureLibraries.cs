// Stand-in for Mono.Android's Android.Gestures: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Gestures
{
	public sealed partial class GestureLibraries : Java.Lang.Object
	{
	}
}
