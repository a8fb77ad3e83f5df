// Stand-in for Mono.Android's Android.Wallpapers: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Wallpapers
{
	public abstract partial class WallpaperService : Java.Lang.Object
	{
	}
}
