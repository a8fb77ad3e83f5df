// Stand-in for Mono.Android's Java.Nio.FileNio: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Java.Nio.FileNio
{
	public sealed partial class Files : Java.Lang.Object
	{
	}
}
