// Stand-in for the support library's Android.Support.V4.Content.Res: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Support.V4.Content.Res
{
	public sealed partial class ResourcesCompat : Java.Lang.Object
	{
	}
}
