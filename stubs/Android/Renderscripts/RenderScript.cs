// Stand-in for Mono.Android's Android.Renderscripts: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Renderscripts
{
	public partial class RenderScript : Java.Lang.Object
	{
	}
}
